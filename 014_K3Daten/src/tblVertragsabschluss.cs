/*
 * Maps a registration record to a database table through DevExpress XPO. The record holds
 * personal, contact, bank and payment details, two attached files, processing and confirmation
 * flags, and a course reference. Each persisted property keeps its value in a private field and
 * writes it through SetPropertyValue, so the owning session can track changes and save them. The
 * two file properties are loaded only when first read. The remaining course properties are
 * computed and not stored: they resolve the matching timeline entry through the stored course GUID
 * and copy values from it.
 */
using DevExpress.Xpo;
using System;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;

namespace K3Daten
{
    /// <summary>
    /// XPCustomObject supplies no key of its own, so AutoID carries the Key attribute. Every stored
    /// property below becomes a column named after the property.
    /// </summary>
    public class tblVertragsabschluss : XPCustomObject
    {
        /// <summary>
        /// Backing fields for the stored properties. Their setters assign them through
        /// SetPropertyValue rather than directly, so the session sees each change.
        /// </summary>
        string _Zahlart;
        string _BIC;
        string _IBAN;
        bool _Neukunde;
        bool _Newsletter;
        DateTime _Sonderdatum1;
        string _Sonderfeld4;
        string _Sonderfeld3;
        string _Sonderfeld2;
        string _Sonderfeld1;
        bool _AnderesDokument;
        bool _ProcessedBack;
        int _UsedParentTNID;
        int _UsedTNID;
        DateTime _TimeStamp;
        string _UsedIPAdress;
        int _ConfirmedContractID;
        string _DateiformatZusatz;
        string _DateinameZusatz;
        string _Telefon2;
        string _Handy;
        string _Dateiformat;
        string _Dateiname;
        byte[] _Datei;
        byte[] _DateiZusatz;
        bool _AGB;
        string _Mitteilung;
        bool _Familienpass;
        string _Risikentextbox;
        bool _RisikenCheckbox;
        string _Krankenkasse;
        string _Telefon;
        string _Email;
        string _Hausnummer;
        DateTime _Geburtsdatum;
        string _Anrede;
        DateTime _AnmelderGeburtsdatum;
        string _AnmelderAnrede;
        string _AnmelderNachname;
        string _AnmelderVorname;
        string _GuidKurs;
        int _AutoID;
        string _Wohnort;
        string _PLZ;
        string _Strasse;
        string _Nachname;
        string _Vorname;
        string fBank;
        string fBlz;
        string fKonto;
        string fKontoInhaber;
        string fOrt;
        string _Landeskennzeichen;
        string _AnmeldungverarbeitetVon;
        DateTime _AnmeldungverarbeitetAm;
        bool _AnmeldungVerarbeitet;
        bool _AnmeldungGeladen;
        string _AnmeldungGeladenVon;
        /// <summary>
        /// The initializer runs for every instance, so a new record starts with the local time of
        /// its creation. When a record is loaded, the stored value replaces this one.
        /// </summary>
        DateTime _AnmeldungVom = DateTime.Now;
        string _Beziehungsfeld;

        /// <summary>
        /// Binds the record to the given session. That session loads it, tracks its changes and
        /// commits it.
        /// </summary>
        public tblVertragsabschluss(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// Uses XPO's shared default session. Records created this way belong to a different
        /// session than objects created with an explicit one.
        /// </summary>
        public tblVertragsabschluss()
            : base(Session.DefaultSession)
        {

        }

        /// <summary>
        /// XPO calls this only for newly created records, not for loaded ones. Nothing beyond the
        /// base behaviour is added here.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        [DisplayName("Zahlungsart")]
        public string Zahlart
        {
            get { return _Zahlart; }
            set { SetPropertyValue<string>("Zahlart", ref _Zahlart, value); }
        }

        /// <summary>
        /// The bank-detail fields use the f prefix instead of the underscore used elsewhere. Their
        /// Size attributes set the column length, here 50 characters.
        /// </summary>
        [Size(50), DisplayName("Name der Bank")]
        public string Bank
        {
            get { return fBank; }
            set { SetPropertyValue<string>("Bank", ref fBank, value); }
        }

        /// <summary>
        /// The column is created with a length of 8 characters.
        /// </summary>
        [DisplayName("Bankleitzahl"), Size(8)]
        public string Blz
        {
            get { return fBlz; }
            set { SetPropertyValue<string>("Blz", ref fBlz, value); }
        }

        /// <summary>
        /// The column is created with a length of 10 characters. Strings without a Size attribute
        /// get XPO's default column length.
        /// </summary>
        [DisplayName("Kontonummer"), Size(10)]
        public string Konto
        {
            get { return fKonto; }
            set { SetPropertyValue<string>("Konto", ref fKonto, value); }
        }

        [DisplayName("Kontoinhaber"), Size(50)]
        public string KontoInhaber
        {
            get { return fKontoInhaber; }
            set { SetPropertyValue<string>("KontoInhaber", ref fKontoInhaber, value); }
        }

        [Size(50), DisplayName("Sitz der Bank")]
        public string Ort
        {
            get { return fOrt; }
            set { SetPropertyValue<string>("Ort", ref fOrt, value); }
        }

        /// <summary>
        /// Key(true) lets the database generate the value on first save. A new record therefore has
        /// 0 here until it is committed.
        /// </summary>
        [Key(true)]
        public int AutoID
        {
            get { return _AutoID; }
            set { SetPropertyValue<int>("AutoID", ref _AutoID, value); }
        }

        [DisplayName("Geburtsdatum")]
        public DateTime Geburtsdatum
        {
            get { return _Geburtsdatum; }
            set { SetPropertyValue<DateTime>("Geburtsdatum", ref _Geburtsdatum, value); }
        }

        [DisplayName("Vorname")]
        public string Vorname
        {
            get { return _Vorname; }
            set { SetPropertyValue<string>("Vorname", ref _Vorname, value); }
        }

        [DisplayName("Anrede")]
        public string Anrede
        {
            get { return _Anrede; }
            set { SetPropertyValue<string>("Anrede", ref _Anrede, value); }
        }

        [DisplayName("Nachname")]
        public string Nachname
        {
            get { return _Nachname; }
            set { SetPropertyValue<string>("Nachname", ref _Nachname, value); }
        }

        [DisplayName("Hausnummer")]
        public string Hausnummer
        {
            get { return _Hausnummer; }
            set { SetPropertyValue<string>("Hausnummer", ref _Hausnummer, value); }
        }

        [DisplayName("Telefonnummer")]
        public string Telefon
        {
            get { return _Telefon; }
            set { SetPropertyValue<string>("Telefon", ref _Telefon, value); }
        }

        [DisplayName("Email")]
        public string Email
        {
            get { return _Email; }
            set { SetPropertyValue<string>("Email", ref _Email, value); }
        }

        [DisplayName("Strasse")]
        public string Strasse
        {
            get { return _Strasse; }
            set { SetPropertyValue<string>("Strasse", ref _Strasse, value); }
        }

        [DisplayName("Postleitzahl")]
        public string PLZ
        {
            get { return _PLZ; }
            set { SetPropertyValue<string>("PLZ", ref _PLZ, value); }
        }

        [DisplayName("Wohnort")]
        public string Wohnort
        {
            get { return _Wohnort; }
            set { SetPropertyValue<string>("Wohnort", ref _Wohnort, value); }
        }

        [DisplayName("Krankenkasse")]
        public string Krankenkasse
        {
            get { return _Krankenkasse; }
            set { SetPropertyValue<string>("Krankenkasse", ref _Krankenkasse, value); }
        }

        /// <summary>
        /// The flag and the free-text field below are stored independently. No code here requires
        /// text when the flag is set, or clears the text when it is unset.
        /// </summary>
        [DisplayName("Hat Gesundheitsrisiken")]
        public bool RisikenCheckbox
        {
            get { return _RisikenCheckbox; }
            set { SetPropertyValue<bool>("RisikenCheckbox", ref _RisikenCheckbox, value); }
        }

        [DisplayName("Gesundheitsrisiken")]
        public string Risikentextbox
        {
            get { return _Risikentextbox; }
            set { SetPropertyValue<string>("Risikentextbox", ref _Risikentextbox, value); }
        }

        [DisplayName("Ist Neukunde")]
        public bool Neukunde
        {
            get { return _Neukunde; }
            set { SetPropertyValue<bool>("Neukunde", ref _Neukunde, value); }
        }

        [DisplayName("Familienpass ist aktiv")]
        public bool Familienpass
        {
            get { return _Familienpass; }
            set { SetPropertyValue<bool>("Familienpass", ref _Familienpass, value); }
        }

        [DisplayName("anderes Dokument")]
        public bool AnderesDokument
        {
            get { return _AnderesDokument; }
            set { SetPropertyValue<bool>("AnderesDokument", ref _AnderesDokument, value); }
        }

       
        /// <summary>
        /// Unlimited size maps the message to a memo-type column instead of a fixed-length string.
        /// </summary>
        [DisplayName("Mitteilung"), Size(SizeAttribute.Unlimited)]
        public string Mitteilung
        {
            get { return _Mitteilung; }
            set { SetPropertyValue<string>("Mitteilung", ref _Mitteilung, value); }
        }

        [DisplayName("Newsletter")]
        public bool Newsletter
        {
            get { return _Newsletter; }
            set { SetPropertyValue<bool>("Newsletter", ref _Newsletter, value); }
        }

        [DisplayName("AGBs sind akzeptiert")]
        public bool AGB
        {
            get { return _AGB; }
            set { SetPropertyValue<bool>("AGB", ref _AGB, value); }
        }

        /// <summary>
        /// A length of 38 fits a GUID written with braces and hyphens. mainTimelineEntry compares
        /// this value with GuidKursID to find the course.
        /// </summary>
        [DisplayName("Kurs Guid"), Size(38)]
        public string GuidKurs
        {
            get { return _GuidKurs; }
            set { SetPropertyValue<string>("GuidKurs", ref _GuidKurs, value); }
        }

        [DisplayName("Anmelder Vorname")]
        public string AnmelderVorname
        {
            get { return _AnmelderVorname; }
            set { SetPropertyValue<string>("AnmelderVorname", ref _AnmelderVorname, value); }
        }

        [DisplayName("Anmelder Nachname")]
        public string AnmelderNachname
        {
            get { return _AnmelderNachname; }
            set { SetPropertyValue<string>("AnmelderNachname", ref _AnmelderNachname, value); }
        }

        [DisplayName("Anmelder Anrede")]
        public string AnmelderAnrede
        {
            get { return _AnmelderAnrede; }
            set { SetPropertyValue<string>("AnmelderAnrede", ref _AnmelderAnrede, value); }
        }

        [DisplayName("Anmelder Geburtsdatum")]
        public DateTime AnmelderGeburtsdatum
        {
            get { return _AnmelderGeburtsdatum; }
            set { SetPropertyValue<DateTime>("AnmelderGeburtsdatum", ref _AnmelderGeburtsdatum, value); }
        }

        /// <summary>
        /// Delayed keeps the file bytes out of the normal load. The first read of Datei issues a
        /// separate load for this record, and the setter marks the new value for saving. The value
        /// lives in XPO's delayed-property holder, not in _Datei.
        /// </summary>
        [Delayed]
        public byte[] Datei
        {
            get { return GetDelayedPropertyValue<byte[]>("Datei"); }
            set { SetDelayedPropertyValue("Datei", value); }
        }

        [DisplayName("Dateiname")]
        public string Dateiname
        {
            get { return _Dateiname; }
            set { SetPropertyValue<string>("Dateiname", ref _Dateiname, value); }
        }

        [DisplayName("Dateiformat")]
        public string Dateiformat
        {
            get { return _Dateiformat; }
            set { SetPropertyValue<string>("Dateiformat", ref _Dateiformat, value); }
        }

        /// <summary>
        /// Same delayed loading as Datei, for the second file. Its name and format are kept in the
        /// two string properties that follow.
        /// </summary>
        [DisplayName("Dateizusatz"), Delayed]
        public byte[] DateiZusatz
        {
            get { return GetDelayedPropertyValue<byte[]>("DateiZusatz"); }
            set { SetDelayedPropertyValue("DateiZusatz", value); }
        }

        [DisplayName("Dateiname Zusatz")]
        public string DateinameZusatz
        {
            get { return _DateinameZusatz; }
            set { SetPropertyValue<string>("DateinameZusatz", ref _DateinameZusatz, value); }
        }

        [DisplayName("Dateiformat Zusatz")]
        public string DateiformatZusatz
        {
            get { return _DateiformatZusatz; }
            set { SetPropertyValue<string>("DateiformatZusatz", ref _DateiformatZusatz, value); }
        }

        [DisplayName("Landeskennzeichen")]
        public string Landeskennzeichen
        {
            get { return _Landeskennzeichen; }
            set { SetPropertyValue<string>("Landeskennzeichen", ref _Landeskennzeichen, value); }
        }

        [DisplayName("Anmeldung vom")]
        public DateTime AnmeldungVom
        {
            get { return _AnmeldungVom; }
            set { SetPropertyValue<DateTime>("AnmeldungVom", ref _AnmeldungVom, value); }
        }

        [DisplayName("Anmeldung verarbeitet von")]
        public string AnmeldungverarbeitetVon
        {
            get { return _AnmeldungverarbeitetVon; }
            set { SetPropertyValue<string>("AnmeldungverarbeitetVon", ref _AnmeldungverarbeitetVon, value); }
        }

        [DisplayName("Anmeldung verarbeitet am")]
        public DateTime AnmeldungverarbeitetAm
        {
            get { return _AnmeldungverarbeitetAm; }
            set { SetPropertyValue<DateTime>("AnmeldungverarbeitetAm", ref _AnmeldungverarbeitetAm, value); }
        }

        /// <summary>
        /// The string passed to SetPropertyValue matches this lowercase property name, so change
        /// notifications refer to the right member. A rename must change both, and it also changes
        /// the column name.
        /// </summary>
        [DisplayName("Anmeldung ist verarbeitet")]
        public bool anmeldungVerarbeitet
        {
            get { return _AnmeldungVerarbeitet; }
            set { SetPropertyValue<bool>("anmeldungVerarbeitet", ref _AnmeldungVerarbeitet, value); }
        }

        [DisplayName("Anmeldung ist geladen")]
        public bool anmeldungGeladen
        {
            get { return _AnmeldungGeladen; }
            set { SetPropertyValue<bool>("anmeldungGeladen", ref _AnmeldungGeladen, value); }
        }

        [DisplayName("Anmeldung geladen von")]
        public string anmeldungGeladenVon
        {
            get { return _AnmeldungGeladenVon; }
            set { SetPropertyValue<string>("anmeldungGeladenVon", ref _AnmeldungGeladenVon, value); }
        }
        [DisplayName("Handynummer")]
        public string Handy
        {
            get { return _Handy; }
            set { SetPropertyValue<string>("Handy", ref _Handy, value); }
        }
        [DisplayName("Telefonnummer 2")]
        public string Telefon2
        {
            get { return _Telefon2; }
            set { SetPropertyValue<string>("Telefon2", ref _Telefon2, value); }
        }
        /// <summary>
        /// Stored as given. Nothing here fills in this value, so a record that is never assigned
        /// keeps the default DateTime.
        /// </summary>
        [DisplayName("Zeitstempel")]
        public DateTime timeStamp
        {
            get { return _TimeStamp; }
            set { SetPropertyValue<DateTime>("timeStamp", ref _TimeStamp, value); }

        }
        [DisplayName("genutzte IP Adresse")]
        public string usedIPAdress
        {
            get { return _UsedIPAdress; }
            set { SetPropertyValue<string>("usedIPAdress", ref _UsedIPAdress, value); }
        }

        /// <summary>
        /// This and the ID fields that follow are plain ints, so 0 is their value when nothing was
        /// assigned.
        /// </summary>
        [DisplayName("Bestätigte Kontakt ID")]
        public int confirmedContractID
        {
            get { return _ConfirmedContractID; }
            set { SetPropertyValue<int>("confirmedContractID", ref _ConfirmedContractID, value); }
        }

        [DisplayName("genutzte TNID")]
        public int usedTNID
        {
            get { return _UsedTNID; }
            set { SetPropertyValue<int>("usedTNID", ref _UsedTNID, value); }
        }

        [DisplayName("genutzte Parent TNID")]
        public int usedParentTNID
        {
            get { return _UsedParentTNID; }
            set { SetPropertyValue<int>("usedParentTNID", ref _UsedParentTNID, value); }
        }

        [DisplayName("Sonderdatum 1")]
        public DateTime Sonderdatum1
        {
            get { return _Sonderdatum1; }
            set { SetPropertyValue<DateTime>("Sonderdatum1", ref _Sonderdatum1, value); }
        }

        [DisplayName("Sonderfeld 4")]
        public string Sonderfeld4
        {
            get { return _Sonderfeld4; }
            set { SetPropertyValue<string>("Sonderfeld4", ref _Sonderfeld4, value); }
        }

        [DisplayName("Sonderfeld 3")]
        public string Sonderfeld3
        {
            get { return _Sonderfeld3; }
            set { SetPropertyValue<string>("Sonderfeld3", ref _Sonderfeld3, value); }
        }

        [DisplayName("Sonderfeld 2")]
        public string Sonderfeld2
        {
            get { return _Sonderfeld2; }
            set { SetPropertyValue<string>("Sonderfeld2", ref _Sonderfeld2, value); }
        }

        [DisplayName("Sonderfeld 1")]
        public string Sonderfeld1
        {
            get { return _Sonderfeld1; }
            set { SetPropertyValue<string>("Sonderfeld1", ref _Sonderfeld1, value); }
        }

        [DisplayName("Beziehungsfeld")]
        public string Beziehungsfeld
        {
            get { return _Beziehungsfeld; }
            set { SetPropertyValue<string>("Beziehungsfeld", ref _Beziehungsfeld, value); }
        }

        [DisplayName("IBAN")]
        public string IBAN
        {
            get { return _IBAN; }
            set { SetPropertyValue<string>("IBAN", ref _IBAN, value); }
        }

        [DisplayName("BIC")]
        public string BIC
        {
            get { return _BIC; }
            set { SetPropertyValue<string>("BIC", ref _BIC, value); }
        }

        /// <summary>
        /// A stored flag with the caption "Ist bestätigt". Nothing in this class sets it.
        /// </summary>
        [DisplayName("Ist bestätigt")]
        public bool processedBack
        {
            get { return _ProcessedBack; }
            set { SetPropertyValue<bool>("processedBack", ref _ProcessedBack, value); }
        }

        /// <summary>
        /// Caches the course timeline entry found by mainTimelineEntry. It is not stored and not
        /// cleared when GuidKurs changes afterwards.
        /// </summary>
        private tblKursTimelineMainEntry _main;
        /// <summary>
        /// NonPersistent keeps this reference out of the table. It is only computed on read and has
        /// no setter.
        /// </summary>
        [NonPersistent(), DisplayName("Timeline Entry")]
        public tblKursTimelineMainEntry mainTimelineEntry
        {
            get
            {
                // While XPO is saving or loading this record, the getter returns null without
                // starting a query. The dependent course properties see this null and fall back to
                // empty strings.
                if (IsSaving | IsLoading) return null;
                // The lookup runs only while the cache is empty. If no entry has GuidKursID equal
                // to GuidKurs, _main stays null and the next read searches again. Once an entry is
                // found, later reads reuse it.
                if (_main == null) _main = Session.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("GuidKursID", GuidKurs));
                return _main;
            }
        }
        /// <summary>
        /// These fields are written only by the getters below, as a copy of the last value read,
        /// and are never stored.
        /// </summary>
        private string _Kursnummer;
        private string _DisplayedKursName;
        private string _Kursgruppe;

        /// <summary>
        /// A computed caption for the course, taken from the timeline entry.
        /// </summary>
        [NonPersistent(), DisplayName("Angezeigter Kursname")]

        public string DisplayedKursName
        {
            get
            {
                // Returns an empty string, never null, during save or load and when no entry
                // matches. Display code can therefore use the result directly.
                if (IsSaving | IsLoading)
                    return string.Empty;
                else if (mainTimelineEntry == null)
                    return string.Empty;
                else
                {
                    // Takes the entry's current value on each read, so changes to the entry show
                    // up without reloading this record.
                    _DisplayedKursName = mainTimelineEntry.DisplayedKursName;


                    return _DisplayedKursName;
                }

            }
        }

        /// <summary>
        /// The course number comes from the timeline entry, with the same empty-string fallbacks as
        /// DisplayedKursName.
        /// </summary>
        [NonPersistent(), DisplayName("Kursnummer")]
        public string Kursnummer
        {

            get
            {
                if (IsSaving | IsLoading)
                    return string.Empty;
                else if (mainTimelineEntry == null)
                    return string.Empty;
                else
                {
                    _Kursnummer = mainTimelineEntry.Kursnummer;
                    return _Kursnummer;
                }

            }
        }

        /// <summary>
        /// The course group is read one level further, through the timeline entry's course-pool
        /// reference.
        /// </summary>
        [NonPersistent(), DisplayName("Kursgruppe")]
        public string Kursgruppe
        {

            get
            {
                if (IsSaving | IsLoading)
                    return string.Empty;
                else if (mainTimelineEntry == null)
                    return string.Empty;
                else
                {
                    // Goes from the entry through KursIDReftblKursPool to Kursgruppe. Each read
                    // repeats this navigation and refreshes _Kursgruppe.
                    _Kursgruppe = mainTimelineEntry.KursIDReftblKursPool.Kursgruppe;
                    return _Kursgruppe;
                }

            }
        }

        /// <summary>
        /// Backing field for the tariff-booking flag. Unlike the course values above, the flag and
        /// the tariff booking ID below are stored columns.
        /// </summary>
        private bool _NutzeTarifBuchung;

        /// <summary>
        /// Stored flag marking whether a tariff booking is used. TarifBuchungsID below is a
        /// separate int column, and nothing here ties the two values together.
        /// </summary>
        [DisplayName("Ist Tarifbuchung")]
        public bool nutzeTarifBuchung
        {
            get { return _NutzeTarifBuchung; }
            set { SetPropertyValue<bool>("nutzeTarifBuchung", ref _NutzeTarifBuchung, value); }
        }
        private int _TarifBuchungsID;

        [DisplayName("Tarifbuchungs-ID")]
        public int TarifBuchungsID
        {
            get { return _TarifBuchungsID; }
            set { SetPropertyValue<int>("TarifBuchungsID", ref _TarifBuchungsID, value); }
        }
    }
}
