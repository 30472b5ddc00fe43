using System;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.XtraBars.FluentDesignSystem;
using K3Daten;
using k3Projects;
using RalleVia;

namespace P3
{
    public partial class P3_MainForm : FluentDesignForm, ISubject, Ip3ProjectConnector, IObserver
    {
        /// <summary>
        /// Customer-specific adjustments of the main window, made once the start-up loads are done. This
        /// delivery holds none.
        /// </summary>
        private void AdHocCustomizations()
        {
        }

        /// <summary>
        /// Told by the SIP client (mySIPclient) of each new caller: the call is written to the call log
        /// (tblAnrufProtokoll) with the persons whose phone number it is, and shown in the call popup.
        /// </summary>
        public void UpdateObserver(ISubject subject)
        {
            mySIPclient sip = subject as mySIPclient;
            if (sip == null || openpopup == null)
                return;

            using (UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
            {
                var phoneMethods = globaleWerte.Instance().vergleichsListenTelefon
                    .Concat(globaleWerte.Instance().vergleichsListenTelefonBusiness)
                    .Concat(globaleWerte.Instance().vergleichsListenMobilTelefon).ToList();
                var callers = new XPQuery<tblContactDetails>(uow)
                    .Where(c => phoneMethods.Contains(c.methodName) && c.RefTotblTeilnehmerCD != null).ToList()
                    .Where(c => new string((c.itemContent ?? string.Empty).Where(char.IsDigit).ToArray()) == sip.LatestCallerNumber)
                    .Select(c => c.RefTotblTeilnehmerCD).Distinct().ToList();

                tblAnrufProtokoll anrufprotokoll = new tblAnrufProtokoll(uow)
                {
                    Telefonnummer = sip.LatestCallerNumber,
                    AnruferSIPName = sip.LatestCallerName,
                    AnrufZeitpunkt = DateTime.Now,
                    AnruferBekannt = callers.Count > 0,
                };
                anrufprotokoll.SerializeAnruferIdentities(callers.ToDictionary(t => t.TNID, t => t.DisplayName));
                uow.CommitChanges();

                tblAnrufProtokoll saved = XpoDefault.Session.GetObjectByKey<tblAnrufProtokoll>(anrufprotokoll.ProtokollID);
                BeginInvoke(openpopup, saved);
            }
        }
    }
}
