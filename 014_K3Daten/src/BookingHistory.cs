/*
 * Holds one booking record as plain in-memory properties with no persistence logic of its own. It
 * ties together a participant reference, a course number and name, dates, invoice numbers,
 * cancellation and a linked contract object. Only UnpaidInvoice is computed; every other property
 * returns what was last set. The empty Dispose lets instances sit in using blocks without
 * releasing anything.
 */
using System;

namespace K3Daten
{
    public class BookingHistory : IDisposable
    {

        public string InternalNote { get; set; }



        int nMUniqueID;
        public int NMUniqueID
        {
            get { return nMUniqueID; }
            set { nMUniqueID = value; }
        }

        ContractState chance;

        public ContractState Chance
        {
            get { return chance; }
            set { chance = value; }
        }

        bool unpaidInvoice;
        /// <summary>
        /// Read-only and derived on each read from LastUnpaidInvoice. Any value above zero gives
        /// true, so 0 (the default) or a negative number gives false. It has no setter, so callers
        /// change it only through LastUnpaidInvoice.
        /// </summary>
        public bool UnpaidInvoice
        {
            get
            {
                if (this.LastUnpaidInvoice > 0)
                    return true;
                else
                    return false;


            }
        }

        public string Description { get; set; }

        int lastPaidInvoice;
        public int LastPaidInvoice
        {
            get { return lastPaidInvoice; }
            set { lastPaidInvoice = value; }
        }

        public int LastUnpaidInvoice { get; set; }

        DateTime _FromDate;
        public DateTime FromDate
        {
            get { return _FromDate; }
            set { _FromDate = value; }
        }

        public DateTime ToDate { get; set; }

        public bool Expired { get; set; }

        int _RefToTeilnehmer;
        public int RefToTeilnehmer
        {
            get { return _RefToTeilnehmer; }
            set { _RefToTeilnehmer = value; }
        }

        string _Kursnummer;
        public string Kursnummer
        {
            get { return _Kursnummer; }
            set { _Kursnummer = value; }
        }


        public string DisplayedKursName { get; set; }
        public bool DurchMitgliedschaftAbgerechnet
        {
            get;
            set;
        }
        public string Beschriftung { get; set; }
        public bool abgelaufen { get; set; }
        public string Beschriftung_neu { get; set; }
        public decimal letzterVerkaufspreis { get; set; }
        public int AutoIDNMTeilnehmerTarife { get; set; } = 0;

        public string LocationCity { get; set; }

        bool _Storno;
        public bool Storno
        {
            get { return _Storno; }
            set { _Storno = value; }
        }
        public bool bestanden { get; set; }
        public languageChoise.languages CustomerLanguage { get; set; }

        public bool AsDefinedByCourse { get; set; }
        public tblTarifeTeilnehmer Contract { get; set; }

        public bool BestaetigungBrief1
        {
            get;
            set;
        }

        public bool InvoiceGenerated
        {
            get;
            set;
        }

        /// <summary>
        /// Empty body, so there are no resources to release and calling it any number of times
        /// changes nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
