/*
 * Persists one contact entry of a participant: a method name with its content and a display Order.
 * The entry is linked to tblTeilnehmer through the TeilnehmerKontaktDetails association. Before
 * each save it gives the row a repGuid if it has none and passes neu or bearbeitet to
 * streamHelper.setReplikationsEintraege; before deletion it passes geloescht. Each of these calls
 * runs in the row's own Session.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Kontaktdetail eines Teilnehmers (E-Mail, Telefon, Funktion ...): Kontaktart (methodName) und Inhalt.
    /// </summary>
    public class tblContactDetails : XPCustomObject
    {
        public tblContactDetails(Session session) : base(session) { }
        public tblContactDetails() : base(Session.DefaultSession) { }

        protected override void OnSaving()
        {
            // The GUID is created on the first save and kept afterwards, so each later replication
            // call for this row carries the same repGuid. It is assigned before the call below, so
            // that call receives it.
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();

            // Session.IsNewObject still reports an unsaved row here, because base.OnSaving and the
            // insert itself have not run yet. That result decides between neu and bearbeitet.
            if (Session.IsNewObject(this))
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblContactDetails, replikationsStatus.repStatus.neu, repGuid, Session);
            else
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblContactDetails, replikationsStatus.repStatus.bearbeitet, repGuid, Session);
            base.OnSaving();
        }

        protected override void OnDeleting()
        {
            // Uses the repGuid the row already holds; no GUID is created on the delete path.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblContactDetails, replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();
        }

        private int fAutoIDKontaktDetails;
        [Key(true)]
        public int AutoIDKontaktDetails
        {
            get { return fAutoIDKontaktDetails; }
            set { SetPropertyValue<int>(nameof(AutoIDKontaktDetails), ref fAutoIDKontaktDetails, value); }
        }

        private string frepGuid;
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get { return frepGuid; }
            set { SetPropertyValue<string>(nameof(repGuid), ref frepGuid, value); }
        }

        private string fmethodName;
        [Size(100)]
        public string methodName
        {
            get { return fmethodName; }
            set { SetPropertyValue<string>(nameof(methodName), ref fmethodName, value); }
        }

        private string fitemContent;
        [Size(500)]
        public string itemContent
        {
            get { return fitemContent; }
            set { SetPropertyValue<string>(nameof(itemContent), ref fitemContent, value); }
        }

        private int fOrder;
        public int Order
        {
            get { return fOrder; }
            set { SetPropertyValue<int>(nameof(Order), ref fOrder, value); }
        }

        private tblTeilnehmer fRefTotblTeilnehmerCD;
        /// <summary>
        /// XPO pairs this reference with the member of tblTeilnehmer that carries the same
        /// association name, so the name must match on both sides.
        /// </summary>
        [Association("TeilnehmerKontaktDetails")]
        public tblTeilnehmer RefTotblTeilnehmerCD
        {
            get { return fRefTotblTeilnehmerCD; }
            set { SetPropertyValue<tblTeilnehmer>(nameof(RefTotblTeilnehmerCD), ref fRefTotblTeilnehmerCD, value); }
        }
    }
}
