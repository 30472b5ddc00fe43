/*
 * Holds one web booking item as a plain data carrier: participant data, an optional invoice
 * receiver, payment details, up to two uploaded files, tariff choices and processing flags. Each
 * value sits in a private field behind a get/set property that carries a Description attribute.
 * Apart from the computed DisplayText and the lazily created customData, no property checks or
 * changes its value; setters store exactly what they receive. CWebanmeldung groups items in a
 * BindingList. XelementExtension turns objects into XElement trees and back with XmlSerializer,
 * which works on public read/write properties and not on the [Serializable]/[NonSerialized]
 * markers that govern runtime serialization.
 */
namespace K3Daten
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>
    /// One instance describes one booked item. Callers fill the properties and hand the object on.
    /// No static state is declared, so instances never share data.
    /// </summary>
    [Serializable] public class webanmeldung : IDisposable {

        #region field declarations - used for serialisation
        /// <summary>
        /// Set from the local clock when the object is constructed, so AnmeldungVom holds the
        /// construction time until a caller or a deserializer overwrites it.
        /// </summary>
        private System.DateTime _AnmeldungVom = System.DateTime.Now;
        private string _TarifGuidID = default(string);
        private bool _IsTarifBuchung = default(bool);
        /// <summary>
        /// Starts null; the customData getter creates the list on its first read, so this field
        /// stays null only until someone reads the property.
        /// </summary>
        private CustomDataExtensionList _CustomData;
        private languageChoise.languages _LanguageSource;
        private string _AnmelderCompanyName = default(string);
        /// <summary>
        /// When true, DisplayText switches from the invoice-receiver marker to the course number
        /// and course name.
        /// </summary>
        private bool _IsMultiCourseBookingItem;
        private string _Zahlart = default(string);
        private string _GutscheinCode = default(string);
        private string _BIC = default(string);
        private string _IBAN = default(string);
        private bool _AnmeldungVerarbeitet = default(bool);
        private bool _BookingProhibited = default(bool);
        private bool _BookingMandatory = default(bool);
        private string _DisplayText = default(string);
        private bool _HasBeenSignedAsParent = default(bool);
        private bool _IstVerarbeitet = default(bool);
        private int _LaufenderDatensatz = default(int);
        /// <summary>
        /// [NonSerialized] keeps the timeline entry out of runtime serialization of this
        /// [Serializable] type. It has no effect on XmlSerializer, which works through the public
        /// mainTimelineEntry property instead.
        /// </summary>
        [NonSerialized] private tblKursTimelineMainEntry _MainTimelineEntry = default(tblKursTimelineMainEntry);
        private string _Kursgruppe = default(string);
        private string _DisplayedKursName = default(string);
        private string _Kursnummer = default(string);
        private string _Beziehungsfeld = default(string);
        private string _Sonderfeld4 = default(string);
        private string _Sonderfeld3 = default(string);
        private string _Sonderfeld2 = default(string);
        private string _Sonderfeld1 = default(string);
        private System.DateTime _Sonderdatum1 = default(System.DateTime);
        private int _TarifBuchungsID = default(int);
        private bool _NutzeTarifBuchung = default(bool);
        private string _Telefon2 = default(string);
        private string _Handy = default(string);
        private string _DateiformatZusatz = default(string);
        private string _DateinameZusatz = default(string);
        /// <summary>
        /// Second file slot, paired with _DateinameZusatz and _DateiformatZusatz and kept apart
        /// from the _Datei trio below.
        /// </summary>
        private byte[] _DateiZusatz = default(byte[]);
        private bool _AnderesDokument = default(bool);
        private string _Landeskennzeichen = default(string);
        private string _Dateiformat = default(string);
        private string _Dateiname = default(string);
        /// <summary>
        /// First file slot, paired with _Dateiname and _Dateiformat; null until a file is set.
        /// </summary>
        private byte[] _Datei = default(byte[]);
        private string _GuidKurs = default(string);
        private bool _AGB = default(bool);
        private bool _Newsletter = default(bool);
        private string _Mitteilung = default(string);
        private bool _Familienpass = default(bool);
        private bool _Neukunde = default(bool);
        private string _Risikentextbox = default(string);
        private bool _RisikenCheckbox = default(bool);
        private string _Krankenkasse = default(string);
        private string _Wohnort = default(string);
        private string _PLZ = default(string);
        private string _Strasse = default(string);
        private string _Email = default(string);
        private string _Telefon = default(string);
        private string _Hausnummer = default(string);
        private string _Anrede = default(string);
        private string _Nachname = default(string);
        private string _Vorname = default(string);
        private System.DateTime _Geburtsdatum = default(System.DateTime);
        private int _AutoID = default(int);
        private string _Ort = default(string);
        private string _KontoInhaber = default(string);
        private string _Konto = default(string);
        private string _Blz = default(string);
        private string _Bank = default(string);
        private string _Name = default(string);
        private int _PersonID = default(int);
        private System.DateTime _AnmelderGeburtsdatum = default(System.DateTime);
        private string _AnmelderAnrede = default(string);
        private string _AnmelderNachname = default(string);
        private string _AnmelderVorname = default(string);
        /// <summary>
        /// Backing store for the lower-case gutscheinCode property. It is separate from
        /// _GutscheinCode, which backs GutscheinCode, so setting one voucher property leaves the
        /// other unchanged. XmlSerializer, which matches names case-sensitively, writes them as two
        /// elements.
        /// </summary>
        private string _gutscheinCode = default(string);
        private string _invRecStrasse = default(string);
        private string _invRecHausnummer = default(string);
        private string _invRecPLZ = default(string);
        private string _invRecLandeskennzeichen = default(string);
        private string _invRecEmail = default(string);
        private string _invRecTelefon = default(string);
        private string _groupName = default(string);
        /// <summary>
        /// Backs ChoosenAmount. A decimal defaults to zero, so an amount that was never set reads
        /// as 0 and cannot be told apart from an explicit zero.
        /// </summary>
        private decimal choosenAmount;
        private string choosenAmountDescription;

        #endregion

        #region properties and events
        public decimal ChoosenAmount { get { return choosenAmount; } set { choosenAmount = value; } }
        public string ChoosenAmountDescription { get { return choosenAmountDescription; } set { choosenAmountDescription = value; } }

        /// <summary>
        /// Excluded from runtime serialization like _MainTimelineEntry; the public Datensatz
        /// property around it is still a read/write property as far as XmlSerializer is concerned.
        /// </summary>
        [NonSerialized] tblAnmeldeformular _Datensatz;
        public tblAnmeldeformular Datensatz {
            get { return _Datensatz; }
            set { _Datensatz = value; }
        }
        [System.ComponentModel.Description("gets or sets the creation date")]
        public System.DateTime AnmeldungVom {
            get {
                return _AnmeldungVom;
            }
            set {
                _AnmeldungVom = value;
            }
        }
        /// <summary>
        /// Declared outside the field region but stored the same way; false until a caller sets it.
        /// </summary>
        bool _AnmeldungGeladen = default(bool);
        [System.ComponentModel.Description("gets or sets a marker that this booking is on the way  - for internal use only")]
        public bool anmeldungGeladen {
            get {
                return _AnmeldungGeladen;
            }
            set {
                _AnmeldungGeladen = value;
            }
        }

        [System.ComponentModel.Description("OPTIONAL - gets or sets a voucher code that was submitted with the order item. Attention: the code has to be preconfigured in desktop app to be recognized as valid")]
        public string gutscheinCode {
            get {
                return _gutscheinCode;
            }
            set {
                _gutscheinCode = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the TNID from a known user")]
        public int PersonID {
            get {
                return _PersonID;
            }
            set {
                _PersonID = value;
            }
        }
        /// <summary>
        /// Stored apart from Nachname. DisplayText reads Nachname, so an item with only Name set
        /// shows an empty surname there.
        /// </summary>
        [System.ComponentModel.Description("gets or sets the Surname of the participant")]
        public string Name {
            get {
                return _Name;
            }
            set {
                _Name = value;
            }
        }
        /// <summary>
        /// Stored verbatim; nothing here compares the text with configured payment methods, so a
        /// misspelling passes through unchanged.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets the choosen payment method. Attention: this payment methods have to be configured in desktop app and the correct spelling is mandatory")]
        public string Zahlart {
            get {
                return _Zahlart;
            }
            set {
                _Zahlart = value;
            }
        }
        /// <summary>
        /// No format check happens in this class; whatever string is set is kept, including null.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets the BIC that should be used in billing process")]
        public string BIC {
            get {
                return _BIC;
            }
            set {
                _BIC = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the IBAN that should be used in billing process")]
        public string IBAN {
            get {
                return _IBAN;
            }
            set {
                _IBAN = value;
            }
        }
        /// <summary>
        /// anmeldungVerarbeitet and istVerarbeitet use separate fields, so setting one processing
        /// flag does not set the other.
        /// </summary>
        [System.ComponentModel.Description("gets or sets a marker that this item has been processed - for internal use only")]
        public bool anmeldungVerarbeitet {
            get {
                return _AnmeldungVerarbeitet;
            }
            set {
                _AnmeldungVerarbeitet = value;
            }
        }
        [System.ComponentModel.Description("OBSOLET")]
        public bool bookingProhibited {
            get {
                return _BookingProhibited;
            }
            set {
                _BookingProhibited = value;
            }
        }
        [System.ComponentModel.Description("OBSOLET")]
        public bool bookingMandatory {
            get {
                return _BookingMandatory;
            }
            set {
                _BookingMandatory = value;
            }
        }
        [System.ComponentModel.Description("gets or sets a marker that this item is has more than one course - to be used in basket scenarios")]
        public  bool isMultiCourseBookingItem {
            get {
                return _IsMultiCourseBookingItem;
            }
            set {
                _IsMultiCourseBookingItem = value;
            }
        }

        /// <summary>
        /// Read-only and computed on every call. Because it has no setter, XmlSerializer does not
        /// write it, and _DisplayText is not involved.
        /// </summary>
        [System.ComponentModel.Description("for internal use only")]
        public string DisplayText {
            get {
                // bil starts empty, so with neither flag set the result ends in " - " directly
                // followed by Beziehungsfeld.
                string bil = string.Empty;
                if (hasBeenSignedAsParent) bil = " als RE-Empfänger markiert";
                // Checked after the parent marker. For an item that is both a multi-course item
                // and signed as parent, the course text replaces the marker.
                if (this.isMultiCourseBookingItem) {
                    bil = Kursnummer + " - " + DisplayedKursName;
                }
                // The company form needs both the parent flag and a non-empty company name.
                // Otherwise the surname form is used. Null parts are concatenated as empty
                // strings. Example: multi-course, Kursnummer "K12", DisplayedKursName "Yoga", not
                // parent, Nachname "Mustermann", Vorname "Max", Beziehungsfeld null yields
                // "Mustermann, Max - K12 - Yoga".
                if (hasBeenSignedAsParent && !string.IsNullOrEmpty(this.AnmelderCompanyName)) {
                    return AnmelderCompanyName + " - " + bil + Beziehungsfeld;
                } else return Nachname + ", " + Vorname + " - " + bil + Beziehungsfeld;
            }
        }

        /// <summary>
        /// Besides marking the item as invoice-receiver data, this flag decides in DisplayText
        /// whether the company name may replace the surname and whether the " als RE-Empfänger
        /// markiert" marker appears.
        /// </summary>
        [System.ComponentModel.Description("gets or sets a marker that this item is containing the data for an invoice receiver")]
        public bool hasBeenSignedAsParent {
            get {
                return _HasBeenSignedAsParent;
            }
            set {
                _HasBeenSignedAsParent = value;
            }
        }

        /// <summary>
        /// Independent of anmeldungVerarbeitet; each flag is read and written on its own field.
        /// </summary>
        [System.ComponentModel.Description("gets or sets a marker that this item has been processed - for internal use only")]
        public bool istVerarbeitet {
            get {
                return _IstVerarbeitet;
            }
            set {
                _IstVerarbeitet = value;
            }
        }
        [System.ComponentModel.Description("OBSOLET")]
        public int laufenderDatensatz {
            get {
                return _LaufenderDatensatz;
            }
            set {
                _LaufenderDatensatz = value;
            }
        }

        /// <summary>
        /// The value is held in the [NonSerialized] field, so a runtime round trip returns this
        /// property as null.
        /// </summary>
        [System.ComponentModel.Description("For internal use only")]
        public tblKursTimelineMainEntry mainTimelineEntry {
            get {
                return _MainTimelineEntry;
            }
            set {
                _MainTimelineEntry = value;
            }
        }
        [System.ComponentModel.Description("gets or sets the coursegrouping text from the booked item. Helps to provide productivity")]
        public string Kursgruppe {
            get {
                return _Kursgruppe;
            }
            set {
                _Kursgruppe = value;
            }
        }
        [System.ComponentModel.Description("gets or sets the course name")]
        public string DisplayedKursName {
            get {
                return _DisplayedKursName;
            }
            set {
                _DisplayedKursName = value;
            }
        }
        [System.ComponentModel.Description("gets or sets the coursenumber")]
        public string Kursnummer {
            get {
                return _Kursnummer;
            }
            set {
                _Kursnummer = value;
            }
        }
        /// <summary>
        /// Appended to DisplayText with no separator in front. Example: bil " als RE-Empfänger
        /// markiert" and Beziehungsfeld "Vater" give "... markiert" immediately followed by
        /// "Vater".
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets the relation description between participant and invoice receiver. Attention: only configured items from desktop app will be recognized")]
        public string Beziehungsfeld {
            get {
                return _Beziehungsfeld;
            }
            set {
                _Beziehungsfeld = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets additional string information")]
        public string Sonderfeld4 {
            get {
                return _Sonderfeld4;
            }
            set {
                _Sonderfeld4 = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets additional string information")]
        public string Sonderfeld3 {
            get {
                return _Sonderfeld3;
            }
            set {
                _Sonderfeld3 = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets additional string information")]
        public string Sonderfeld2 {
            get {
                return _Sonderfeld2;
            }
            set {
                _Sonderfeld2 = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets additional string information")]
        public string Sonderfeld1 {
            get {
                return _Sonderfeld1;
            }
            set {
                _Sonderfeld1 = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets additional string information")]
        public System.DateTime Sonderdatum1 {
            get {
                return _Sonderdatum1;
            }
            set {
                _Sonderdatum1 = value;
            }
        }
        /// <summary>
        /// Defaults to 0 when no tariff item is chosen. It is stored independently of
        /// nutzeTarifBuchung, and nothing here keeps the two consistent.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets the ID of a different product item that can be used for booking like: monthly membership or cards with access for 10 times")]
        public int TarifBuchungsID {
            get {
                return _TarifBuchungsID;
            }
            set {
                _TarifBuchungsID = value;
            }
        }
        /// <summary>
        /// A plain flag; setting it does not check that TarifBuchungsID or TarifGuidID holds a
        /// value.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets a marker that it is mandatory to use TarifBuchungsID")]
        public bool nutzeTarifBuchung {
            get {
                return _NutzeTarifBuchung;
            }
            set {
                _NutzeTarifBuchung = value;
            }
        }
        /// <summary>
        /// Has no Description attribute, unlike most properties; the value is stored as given.
        /// </summary>
        public string TarifGuidID {
            get {
                return _TarifGuidID;
            }
            set {
                _TarifGuidID = value;
            }
        }
        public bool IsTarifBuchung {
            get {
                return _IsTarifBuchung;
            }
            set {
                _IsTarifBuchung = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL: gets or sets phone number 2")]
        public string Telefon2 {
            get {
                return _Telefon2;
            }
            set {
                _Telefon2 = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets mobile device number")]
        public string Handy {
            get {
                return _Handy;
            }
            set {
                _Handy = value;
            }
        }
        /// <summary>
        /// The extension of the second file; it pairs with DateinameZusatz and DateiZusatz rather
        /// than with Dateiformat.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets the extension from a transmitted file")]
        public string DateiformatZusatz {
            get {
                return _DateiformatZusatz;
            }
            set {
                _DateiformatZusatz = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the filename from a transmitted file")]
        public string DateinameZusatz {
            get {
                return _DateinameZusatz;
            }
            set {
                _DateinameZusatz = value;
            }
        }
        /// <summary>
        /// The setter stores the caller's array reference, so later changes to that array show up
        /// here. XmlSerializer writes byte arrays as base64 text.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets the byte stream from a transmitted file")]
        public byte[] DateiZusatz { get { return _DateiZusatz; } set { _DateiZusatz = value; } }
        [System.ComponentModel.Description("OPTIONAL - gets or sets a marker for a transmitted file")]
        public bool AnderesDokument {
            get {
                return _AnderesDokument;
            }
            set {
                _AnderesDokument = value;
            }
        }
        /// <summary>
        /// Free text; no list of codes is enforced in this class.
        /// </summary>
        [System.ComponentModel.Description("gets or sets the country code of the participant - like D, CH, F")]
        public string Landeskennzeichen {
            get {
                return _Landeskennzeichen;
            }
            set {
                _Landeskennzeichen = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the extension from a transmitted file")]
        public string Dateiformat {
            get {
                return _Dateiformat;
            }
            set {
                _Dateiformat = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the name from a transmitted file")]
        public string Dateiname {
            get {
                return _Dateiname;
            }
            set {
                _Dateiname = value;
            }
        }
        /// <summary>
        /// Like DateiZusatz, the array reference is kept as given and is null until set.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets the byte stream from a transmitted file")]
        public byte[] Datei {
            get {
                return _Datei;
            }
            set {
                _Datei = value;
            }
        }
        /// <summary>
        /// Marked mandatory in its description, but the property itself accepts null and starts as
        /// null, so any check must happen where items are processed.
        /// </summary>
        [System.ComponentModel.Description("gets or sets the unique ID of the booked course. MANDATORY")]
        public string GuidKurs { get { return _GuidKurs; }set { _GuidKurs = value; } }
        
        /// <summary>
        /// Defaults to false, so an item built without setting it reads as not accepted.
        /// </summary>
        [System.ComponentModel.Description("gets or sets a marker that the participant read the AGB")]
        public bool AGB { get { return _AGB; }set { _AGB = value; } }
        
        [System.ComponentModel.Description("gets or sets a marker that the participant wants to receive email newsletter")]
        public bool Newsletter { get { return _Newsletter; }set { _Newsletter = value; } }
        
        [System.ComponentModel.Description("OPTIONAL - gets or sets an additional information that the participant wants to commit")]
        public string Mitteilung { get { return _Mitteilung; }set { _Mitteilung = value; } }
        
        [System.ComponentModel.Description("OPTIONAL - gets or sets a marker that a document was transmitted")]
        public bool Familienpass { get { return _Familienpass; }set { _Familienpass = value; } }
        
        [System.ComponentModel.Description("OPTIONAL - gets or sets a marker that the participant never visited a course in that company before")]
        public bool Neukunde { get { return _Neukunde; }set { _Neukunde = value; } }
        
        [System.ComponentModel.Description("OPTIONAL: gets or sets a description about known health risks")]
        public string Risikentextbox { get { return _Risikentextbox; }set { _Risikentextbox = value; } }
        
        [System.ComponentModel.Description("OPTIONAL - gets or sets a marker that health risks are known")]
        public bool RisikenCheckbox { get { return _RisikenCheckbox; }set { _RisikenCheckbox = value; } }
        
        [System.ComponentModel.Description("OPTIONAL - gets or sets the name of the health insurance of the participant")]
        public string Krankenkasse { get { return _Krankenkasse; }set { _Krankenkasse = value; } }
        
        [System.ComponentModel.Description("gets or sets the city name of the participant")]
        public string Wohnort { get { return _Wohnort; }set { _Wohnort = value; } }
        
        [System.ComponentModel.Description("gets or sets the postal code of the participant")]
        public string PLZ { get { return _PLZ; }set { _PLZ = value; } }
        
        [System.ComponentModel.Description("gets or sets the street of the participant")]
        public string Strasse { get { return _Strasse; }set { _Strasse = value; } }
        
        [System.ComponentModel.Description("gets or sets the email of the participant")]
        public string Email { get { return _Email; }set { _Email = value; } }
        
        [System.ComponentModel.Description("gets or sets the phone number of the participant")]
        public string Telefon { get { return _Telefon; }set { _Telefon = value; } }
        
        [System.ComponentModel.Description("gets or sets the housenumber of the participant")]
        public string Hausnummer { get { return _Hausnummer; }set { _Hausnummer = value; } }
        
        [System.ComponentModel.Description("gets or sets the salutation of the participant")]
        public string Anrede { get { return _Anrede; }set { _Anrede = value; } }
        
        [System.ComponentModel.Description("gets or sets the name of the participant")]
        public string Nachname { get { return _Nachname; }set { _Nachname = value; } }
        
        [System.ComponentModel.Description("gets or sets the first name of the participant")]
        public string Vorname { get { return _Vorname; }set { _Vorname = value; } }
        
        /// <summary>
        /// An unset birthday stays at default(DateTime), which is DateTime.MinValue, rather than
        /// being null.
        /// </summary>
        [System.ComponentModel.Description("gets or sets the birthday of the participant")]
        public System.DateTime Geburtsdatum { get { return _Geburtsdatum; }set { _Geburtsdatum = value; } }
        [System.ComponentModel.Description("OBSOLET")]
        public int AutoID {
            get {
                return _AutoID;
            }
            set {
                _AutoID = value;
            }
        }
        /// <summary>
        /// Despite the short name, its description ties it to the bank used for payment; the
        /// participant's city is kept in Wohnort.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets the city of the bank for a payment process")]
        public string Ort {
            get {
                return _Ort;
            }
            set {
                _Ort = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the name of the bank account owner. To be used in payment process")]
        public string KontoInhaber {
            get {
                return _KontoInhaber;
            }
            set {
                _KontoInhaber = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the bank account. To be used in payment process")]
        public string Konto {
            get {
                return _Konto;
            }
            set {
                _Konto = value;
            }
        }
        /// <summary>
        /// Kept next to IBAN and BIC; both sets of bank fields can be filled at once, and nothing
        /// here chooses between them.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets the bank code (old system). To be used in payment process")]
        public string Blz {
            get {
                return _Blz;
            }
            set {
                _Blz = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the bank name. To be used in payment process")]
        public string Bank {
            get {
                return _Bank;
            }
            set {
                _Bank = value;
            }
        }
        /// <summary>
        /// Second voucher property with its own field; see _gutscheinCode for how it differs from
        /// gutscheinCode.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets an additional voucher code")]
        public string GutscheinCode {
            get {
                return _GutscheinCode;
            }
            set {
                _GutscheinCode = value;
            }
        }
        /// <summary>
        /// Read by DisplayText: when hasBeenSignedAsParent is true and this is non-empty, it
        /// replaces "Nachname, Vorname" in the display.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets the name of the company that will be the invoice receiver")]
        public string AnmelderCompanyName {
			get {
				return _AnmelderCompanyName;
			}
			set {
				_AnmelderCompanyName = value;
			}
		}
        [System.ComponentModel.Description("OPTIONAL - gets or sets the first name of the invoice receiver")]
        public string AnmelderVorname {
            get {
                return _AnmelderVorname;
            }
            set {
                _AnmelderVorname = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the name of the invoice receiver")]
        public string AnmelderNachname {
            get {
                return _AnmelderNachname;
            }
            set {
                _AnmelderNachname = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the salutation of the invoice receiver")]
        public string AnmelderAnrede {
            get {
                return _AnmelderAnrede;
            }
            set {
                _AnmelderAnrede = value;
            }
        }
        /// <summary>
        /// Like Geburtsdatum, it reads DateTime.MinValue when unset.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets the date of birth of the invoice receiver")]
        public System.DateTime AnmelderGeburtsdatum {
            get {
                return _AnmelderGeburtsdatum;
            }
            set {
                _AnmelderGeburtsdatum = value;
            }
        }
        /// <summary>
        /// The invoice receiver's contact and address fields are stored apart from the
        /// participant's Telefon, Email, Strasse and so on. Nothing in this class copies values
        /// between the two sets.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets the phone number of the invoice receiver")]
        public string InvRecTelefon {
            get {
                return _invRecTelefon;
            }
            set {
                _invRecTelefon = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the email adress of the invoice receiver")]
        public string InvRecEmail {
            get {
                return _invRecEmail;
            }
            set {
                _invRecEmail = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the country code of the invoice receiver")]
        public string InvRecLandeskennzeichen {
            get {
                return _invRecLandeskennzeichen;
            }
            set {
                _invRecLandeskennzeichen = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the postal code of the invoice receiver")]
        public string InvRecPLZ {
            get {
                return _invRecPLZ;
            }
            set {
                _invRecPLZ = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the housenumber of the invoice receiver")]
        public string InvRecHausnummer {
            get {
                return _invRecHausnummer;
            }
            set {
                _invRecHausnummer = value;
            }
        }
        [System.ComponentModel.Description("OPTIONAL - gets or sets the street of the invoice receiver")]
        public string InvRecStrasse {
            get {
                return _invRecStrasse;
            }
            set {
                _invRecStrasse = value;
            }
        }


        /// <summary>
        /// Plain optional text; null until set.
        /// </summary>
        [System.ComponentModel.Description("OPTIONAL - gets or sets the Groupname of the participant")]
        public string GroupName {
            get {
                return _groupName;
            }
            set {
                _groupName = value;
            }
        }
        #endregion

        [System.ComponentModel.Description("ONLY FOR .NET Use to free memory after processing the class")]
        public void Dispose() {
        }

        /// <summary>
        /// Defaults to the enum's zero value when never set.
        /// </summary>
        public languageChoise.languages languageSource { get {
                return _LanguageSource;
            }
            set {
                _LanguageSource = value;
            }
        }
        /// <summary>
        /// The getter never returns null: a missing list is created and kept on first read.
        /// Assigning null just makes the next read create a fresh, empty list.
        /// </summary>
        public CustomDataExtensionList customData {
            get {
                if (_CustomData == null) _CustomData = new CustomDataExtensionList();
                return _CustomData;
            }
            set {
                _CustomData = value;
            }
        }
    }
    /// <summary>
    /// Wraps a list of booking items in a type of its own so the list can be passed and serialized
    /// as one object.
    /// </summary>
    [Serializable] public class CWebanmeldung
    {
        BindingList<webanmeldung> intern;
        /// <summary>
        /// Created lazily like customData. Using BindingList means adds and removes raise
        /// ListChanged for bound UI controls. The setter replaces the whole list, and a null
        /// assignment is turned into a new empty list on the next read.
        /// </summary>
        public BindingList<webanmeldung> Data { get { if (intern == null) intern = new BindingList<webanmeldung>(); return intern; } set { intern = value; } }
    }
    /// <summary>
    /// Extension helpers that turn an object into an XElement tree and back using XmlSerializer.
    /// </summary>
    public static class XelementExtension
    {
        /// <summary>
        /// The serializer is built for T, not for obj's runtime type, so obj must be a T or a type
        /// the serializer for T knows. Otherwise Serialize throws InvalidOperationException.
        /// Typical call: item.ToXElement&lt;webanmeldung&gt;().
        /// </summary>
        public static System.Xml.Linq.XElement ToXElement<T>(this object obj)
        {
            using (var memoryStream = new MemoryStream())
            {
                // A StreamWriter created without an explicit encoding writes UTF-8, which matches
                // the UTF8 decoding used on the buffered bytes below.
                using (TextWriter streamWriter = new StreamWriter(memoryStream))
                {
                    var xmlSerializer = new XmlSerializer(typeof(T));
                    xmlSerializer.Serialize(streamWriter, obj);
                    return System.Xml.Linq.XElement.Parse(Encoding.UTF8.GetString(memoryStream.ToArray()));
                }
            }
        }
        /// <summary>
        /// The reverse of ToXElement: the element's root name and structure must match what
        /// XmlSerializer expects for T.
        /// </summary>
        public static T FromXElement<T>(this System.Xml.Linq.XElement xElement)
        {
            var xmlSerializer = new XmlSerializer(typeof(T));
            // CreateReader feeds the element straight to the serializer without turning it into
            // text. XmlSerializer reports malformed or mismatched input as
            // InvalidOperationException, and the result is cast to T.
            return (T)xmlSerializer.Deserialize(xElement.CreateReader());
        }
    }
}
