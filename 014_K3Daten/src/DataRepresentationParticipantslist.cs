/*
 * Holds one row of a course participant list as a plain property bag, with no database or UI calls
 * of its own. Callers fill it through the setters, or through FromAnmeldeFormular, which turns a
 * web registration form record into a row flagged as unprocessed and placed on the waiting list,
 * with a SortNR offset by 100000. Most properties read and write their own private field. SortNr
 * and birthday are second names for SortNR and Birthday, and UnpaidInvoice is computed from
 * LastUnpaidInvoice on each read. No state is shared between instances and no call order is
 * required.
 */
using System;
using System.ComponentModel;
using System.Net.Mail;
using System.Data.SqlClient;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraRichEdit;

namespace K3Daten
{
    /// <summary>
    /// Instances are independent. A write through one alias property, such as birthday or Birthday,
    /// is visible through the other because both use the same backing field.
    /// </summary>
    public class DataRepresentationParticipantslist : IDisposable
    {

        private string vorgestellterTitel;
        public string VorgestellterTitel
        {
            get { return vorgestellterTitel; }
            set { vorgestellterTitel = value; }
        }

        private string nachgestellterTitel;
        public string NachgestellterTitel
        {
            get { return nachgestellterTitel; }
            set { nachgestellterTitel = value; }
        }

        private string charkateristika;
        public string Charkateristika
        {
            get { return charkateristika; }
            set { charkateristika = value; }
        }

        private bool unpaidInvoice;
        /// <summary>
        /// There is no setter. The value is true exactly when LastUnpaidInvoice is positive, so 0
        /// or a negative number gives false and 17 gives true. To change it, set LastUnpaidInvoice.
        /// </summary>
        public bool UnpaidInvoice
        {
            get
            {
                if (LastUnpaidInvoice > 0) return true;
                else return false;
            }
        }

        /// <summary>
        /// FromAnmeldeFormular sets this to true. The public setter is the way to change it
        /// afterwards.
        /// </summary>
        private bool isWebAnmeldungUnprocessed;
        public bool IsWebAnmeldungUnprocessed
        {
            get
            {
                return isWebAnmeldungUnprocessed;
            }
            set
            {
                isWebAnmeldungUnprocessed = value;
            }
        }

        private bool nachtraeglicheRechnungslegung;
        public bool NachtraeglicheRechnungslegung
        {
            get { return nachtraeglicheRechnungslegung; }
            set { nachtraeglicheRechnungslegung = value; }
        }
         
        /// <summary>
        /// Builds a row from a web registration form record. Only Anrede, Geburtsdatum, Mitteilung,
        /// GuidKurs, AutoID, Nachname and Vorname are read from the form. Every role flag is set
        /// explicitly, so the result does not depend on field defaults. Properties not assigned
        /// here, such as TNID, Contract, VoucherCode or ErsterKursTag, keep their type defaults (0,
        /// null, DateTime.MinValue).
        /// </summary>
        public static DataRepresentationParticipantslist FromAnmeldeFormular(tblAnmeldeformular anmeldeFormular)
        {
            var x = new DataRepresentationParticipantslist();

            // The check runs after the new instance is created. On a null form the exception is
            // thrown and that instance is dropped, so callers never receive a half-filled row.
            if (anmeldeFormular == null) throw new ArgumentNullException("anmeldeFormular");

            x.Anrede = anmeldeFormular.Anrede;
            // After this block, only Teilnehmer, WarteListe and Warten are true. Assi, Assistent,
            // Int, Leiter, Teamleiter, both Nachholer flags, Teil, Unentschlossen and storno are
            // false.
            x.Assi = false;
            x.Assistent = false;
            x.AutoIDNMTeilnehmerTarife = 0;
            // Geburtsdatum goes straight into the shared _Birthday field, so it is also readable
            // through the lowercase birthday alias.
            x.Birthday = anmeldeFormular.Geburtsdatum;
            x.Buchungsvermerk = anmeldeFormular.Mitteilung;
            // Gender is not taken from the form. Every row built here gets this fixed value, so
            // code that switches on Geschlecht has to accept it.
            x.Geschlecht = "undisclosed";
            x.GuidKursID = anmeldeFormular.GuidKurs;
            x.Int = false;
            x.Leiter = false;
            x.Teamleiter = false;
            x.Nachholer = false;
            x.Nachholer1 = false;
            x.Teil = false;
            x.Teilnehmer = true;
            x.Unentschlossen = false;
            x.WarteListe = true;
            x.Warten = true;
            x.storno = false;

            x.IsWebAnmeldungUnprocessed = true;
            x.Description = "Webbuchung Vorgemerkt";
            // SortNR is the form's AutoID shifted by 100000. For example, AutoID 42 gives 100042,
            // so distinct AutoIDs give distinct SortNR values.
            x.SortNR = 100000 + anmeldeFormular.AutoID;
            x.Nachname = anmeldeFormular.Nachname;
            // Names are copied as given, so a null name on the form stays null on the row.
            x.Vorname = anmeldeFormular.Vorname;

            return x;
        }

        /// <summary>
        /// Read-only second name for SortNR. Both return the same _SortNr field, so only SortNR can
        /// change it.
        /// </summary>
        public int SortNr
        {
            get { return SortNR; }
        }

        private bool _Storno;
        public bool storno
        {
            get { return _Storno; }
            set { _Storno = value; }
        }
        private string _GuidKursID;
        public string GuidKursID
        {
            get { return _GuidKursID; }
            set { _GuidKursID = value; }
        }

        private string _Anrede;
        public string Anrede
        {
            get { return _Anrede; }
            set { _Anrede = value; }
        }

        private string _Nachname;
        public string Nachname
        {
            get { return _Nachname; }
            set { _Nachname = value; }
        }

        private string _Vorname;
        public string Vorname
        {
            get { return _Vorname; }
            set { _Vorname = value; }
        }

        private string voucherCode;
        public string VoucherCode
        {
            get => voucherCode;
            set => voucherCode = value;
        }

        private bool _Teamleiter;
        public bool Teamleiter
        {
            get { return _Teamleiter; }
            set { _Teamleiter = value; }
        }

        /// <summary>
        /// DateTime is a value type, so an unset first course day reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        private DateTime _ErsterKursTag;
        public DateTime ErsterKursTag
        {
            get { return _ErsterKursTag; }
            set { _ErsterKursTag = value; }
        }
        

        private int _SortNr;
        public int SortNR
        {
            get { return _SortNr; }
            set { _SortNr = value; }
        }

        private bool _WarteListe;
        public bool WarteListe
        {
            get { return _WarteListe; }
            set { _WarteListe = value; }
        }

        private bool _Teilnehmer;
        public bool Teilnehmer
        {
            get { return _Teilnehmer; }
            set { _Teilnehmer = value; }
        }

        private bool _Assistent;
        public bool Assistent
        {
            get { return _Assistent; }
            set { _Assistent = value; }
        }

        /// <summary>
        /// The backing field is named coCourseleader. FromAnmeldeFormular does not set it, so rows
        /// built from a web form leave it false.
        /// </summary>
        private bool coCourseleader;
        public bool CoTeamleiter
        {
            get => coCourseleader;
            set => coCourseleader = value;
        }

        private bool _Unentschlossen;
        public bool Unentschlossen
        {
            get { return _Unentschlossen; }
            set { _Unentschlossen = value; }
        }

        private int _TNID;
        public int TNID
        {
            get { return _TNID; }
            set { _TNID = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private string _Buchungsvermerk;
        public string Buchungsvermerk
        {
            get { return _Buchungsvermerk; }
            set { _Buchungsvermerk = value; }
        }

        private bool _BestaetigungBrief;
        public bool BestaetigungBrief
        {
            get { return _BestaetigungBrief; }
            set { _BestaetigungBrief = value; }
        }
        private DateTime _Birthday;
        public DateTime Birthday
        {
            get { return _Birthday; }
            set { _Birthday = value; }
        }

        private int _AutoIDNMTeilnehmerTarife;
        public int AutoIDNMTeilnehmerTarife
        {
            get { return _AutoIDNMTeilnehmerTarife; }
            set { _AutoIDNMTeilnehmerTarife = value; }
        }

        private int _Reference;
        public int Reference
        {
            get { return _Reference; }
            set { _Reference = value; }
        }

        private int _GroupIndex;
        public int GroupIndex
        {
            get { return _GroupIndex; }
            set { _GroupIndex = value; }
        }

        private int _Kursgruppenbildung;
        public int Kursgruppenbildung
        {
            get { return _Kursgruppenbildung; }
            set { _Kursgruppenbildung = value; }
        }

        /// <summary>
        /// Lowercase alias of Birthday over the same _Birthday field; setting either one changes
        /// both.
        /// </summary>
        public DateTime birthday
        {
            get { return _Birthday; }
            set { _Birthday = value; }
        }

        private bool _TicketErzeugt;
        public bool ticketErzeugt
        {
            get { return _TicketErzeugt; }
            set { _TicketErzeugt = value; }
        }

        private bool _GlobaleWarteliste;
        public bool globaleWarteliste
        {
            get { return _GlobaleWarteliste; }
            set { _GlobaleWarteliste = value; }
        }

        private bool _Nachholer;
        public bool Nachholer
        {
            get { return _Nachholer; }
            set { _Nachholer = value; }
        }

        private int _IDNMTable;
        public int IDNMTable
        {
            get { return _IDNMTable; }
            set { _IDNMTable = value; }
        }

        private bool _Bestanden;
        public bool bestanden
        {
            get { return _Bestanden; }
            set { _Bestanden = value; }
        }

        private languageChoise.languages _CustomerLanguage;
        public languageChoise.languages CustomerLanguage
        {
            get { return _CustomerLanguage; }
            set { _CustomerLanguage = value; }
        }

        private tblTarifeTeilnehmer _Contract;
        /// <summary>
        /// Holds a reference to a tariff record. It stays null until a caller assigns one, since
        /// FromAnmeldeFormular leaves it unset.
        /// </summary>
        public tblTarifeTeilnehmer Contract
        {
            get { return _Contract; }
            set { _Contract = value; }
        }


        private bool _Teil;
        public bool Teil
        {
            get { return _Teil; }
            set { _Teil = value; }
        }

        private bool _Assi;
        public bool Assi
        {
            get { return _Assi; }
            set { _Assi = value; }
        }

        private bool _Int;
        public bool Int
        {
            get { return _Int; }
            set { _Int = value; }
        }

        private bool _Leiter;
        public bool Leiter
        {
            get { return _Leiter; }
            set { _Leiter = value; }
        }

        private bool _Warten;
        public bool Warten
        {
            get { return _Warten; }
            set { _Warten = value; }
        }

        private int _Nr;
        public int Nr
        {
            get { return _Nr; }
            set { _Nr = value; }
        }

        private string _Vermerk;
        public string Vermerk
        {
            get { return _Vermerk; }
            set { _Vermerk = value; }
        }

        private int _MaxTeilnehmer;
        public int MaxTeilnehmer
        {
            get { return _MaxTeilnehmer; }
            set { _MaxTeilnehmer = value; }
        }

        private bool _BestaetigungBrief1;
        public bool BestaetigungBrief1
        {
            get { return _BestaetigungBrief1; }
            set { _BestaetigungBrief1 = value; }
        }

        private string _Geschlecht;
        public string Geschlecht
        {
            get { return _Geschlecht; }
            set { _Geschlecht = value; }
        }

        private bool _Nachholer1;
        public bool Nachholer1
        {
            get { return _Nachholer1; }
            set { _Nachholer1 = value; }
        }

        private string applicantName;
        public string ApplicantName
        {
            get { return applicantName; }
            set { applicantName = value; }
        }

        private int lastPaidInvoice;
        public int LastPaidInvoice
        {
            get { return lastPaidInvoice; }
            set { lastPaidInvoice = value; }
        }

        /// <summary>
        /// Any positive value here makes UnpaidInvoice true. LastPaidInvoice has no such derived
        /// flag.
        /// </summary>
        private int lastUnpaidInvoice;
        public int LastUnpaidInvoice
        {
            get { return lastUnpaidInvoice; }
            set { lastUnpaidInvoice = value; }
        }

        private bool certificate;
        public bool Certificate { 
            get => certificate; 
            set => certificate = value; 
        }

        #region IDisposable Member

        /// <summary>
        /// The body is empty, so disposing a row frees nothing. Implementing IDisposable only lets
        /// callers wrap rows in using blocks.
        /// </summary>
        public void Dispose()
        {

        }

        #endregion
    }
}  
