/*
 * Holds the data objects that a web booking view works with, plus two small static helpers.
 * RegistrierungDaten and KursWithStatus carry registration input. ChannelSetsData holds course and
 * product fields that BookingHistoryForWeb and BookingHistoryForWebWithoutXPORelation both
 * inherit, and each of those two adds its own nearly identical booking members. Almost every
 * member is a plain get/set over a backing field; the only computed ones are DocumentsAvaliable,
 * derived from FromDate and today's date, and UnpaidInvoice, derived from LastUnpaidInvoice.
 * login_helper keeps one static map from session ID strings to user IDs, shared by every caller in
 * the process, which AddUser fills and GetUser reads. TimeCalculations merges separate date and
 * time values and tests two time ranges for overlap using Itenso.TimePeriod.
 */
using GenericParsing;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Reflection.Emit;
using System.Security.Cryptography.X509Certificates;
using MITETOR;
using Microsoft.Extensions.Configuration;
using EasyHttp.Http;
using HtmlAgilityPack;

namespace K3Daten
{
    /// <summary>
    /// Hilfsklasse für die Übertragung von Daten bei der Registrierung
    /// </summary>
    public class RegistrierungDaten
    {
        public String Anrede { get; set; }
        public String Vorname { get; set; }
        public String Nachname { get; set; }
        public String Firma { get; set; }
        public System.String Benutzername { get; set; }
        public System.String Passwort { get; set; }
        public System.String Guid { get; set; }
        public System.String Hausnummer { get; set; }
        public System.String Ort { get; set; }
        public System.String PLZ { get; set; }

        public System.String Strasse { get; set; }
        public System.String Email { get; set; }
        public System.String Fax { get; set; }
        public System.String Telefon { get; set; }
        public System.String Mobil { get; set; }
        public System.String TelefonPrivat { get; set; }
        /// <summary>
        /// A value type, so a birth date that was never set reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public System.DateTime Geburtsdatum { get; set; }
        /// <summary>
        /// KursUndStatus, BookingItems and ContactCollection have no initializer and stay null
        /// until a caller assigns them, so readers must check before iterating.
        /// </summary>
        public List<KursWithStatus> KursUndStatus { get; set; }
        public MITETOR.BookingFormatXML.bookingsBookinbgItem[] BookingItems { get; set; }
        public MITETOR.BookingFormatXML.bookingsInvoiceReceiverDataContact[] ContactCollection { get; set; }
    }

    /// <summary>
    /// Pairs a course name with its status text, both free strings with no fixed set of values
    /// here; it is the element type of RegistrierungDaten.KursUndStatus.
    /// </summary>
    public class KursWithStatus
    {
        public System.String KursName { get; set; }
        public System.String KursStatus { get; set; }
    }

    /// <summary>
    /// One booking row for the web view, built on the course and product fields of ChannelSetsData.
    /// Its members mirror BookingHistoryForWebWithoutXPORelation, but neither class derives from
    /// the other, so a member added to one is absent from the other.
    /// </summary>
    public class BookingHistoryForWeb : ChannelSetsData, IDisposable
    {       
        public string WaitingListidentifier { get; set; }
        public bool WaitingList { get; set; }

        /// <summary>
        /// Starts as a new buchungsStatus instance, so KursStatus is non-null unless a caller
        /// assigns null.
        /// </summary>
        buchungsStatus kursStatus = new buchungsStatus();
        public buchungsStatus KursStatus
        {
            get => kursStatus;
            set => kursStatus = value;
        }

        bool documentsAvaliable = false;
        public bool DocumentsAvaliable
        {
            get
            {
                // True once FromDate lies at least three days before today's midnight. If today is
                // day 10, the cutoff is day 7 at 00:00: a FromDate of day 7 at 00:00 gives true,
                // while day 7 at 09:00 gives false until day 11. An unset FromDate is
                // DateTime.MinValue and so always gives true.
                if (this.FromDate <= DateTime.Today.AddDays(-3))
                    return true;
                else return false;
            }
        }
        string timesForCourses = "";
        public string TimesForCourses
        {
            get { return timesForCourses; }
            set { timesForCourses = value; }
        }
        string locationCity = "";
        public string LocationCity
        {
            get { return locationCity; }
            set { locationCity = value; }
        }

        string standortname = "";
        public string Standortname
        {
            get
            {
                return standortname;
            }
            set
            {
                standortname = value;
            }
        }
       
        private int _AutoIDNMTeilnehmerTarife = 0;
        public int AutoIDNMTeilnehmerTarife
        {
            get
            {
                return _AutoIDNMTeilnehmerTarife;
            }
            set
            {
                _AutoIDNMTeilnehmerTarife = value;
            }
        }


        bool isFrom = false;
        string customerName = "";
        public string CustomerName
        {
            get
            {
                return customerName;
            }
            set
            {
                customerName = value;
            }
        }
        string descriptionTextFromCourseBasics = "";
        public string DescriptionTextFromCourseBasics
        {
            get
            {
                return descriptionTextFromCourseBasics;
            }

            set
            {
                descriptionTextFromCourseBasics = value;
            }
        }

        string textbaustein1 = "";
        public string Textbaustein1
        {
            get
            {
                return textbaustein1;
            }
            set
            {
                textbaustein1 = value;
            }
        }

        bool unpaidInvoice = false;


        int lastUnpaidInvoice;
        public bool UnpaidInvoice
        {
            get
            {
                // Derived only from LastUnpaidInvoice: any value above zero, such as 17, gives
                // true, and the default 0 or a negative number gives false. There is no setter,
                // and LastPaidInvoice plays no part.
                if (LastUnpaidInvoice > 0)
                    return true;
                else return false;
            }            
        }
        int lastPaidInvoice;
        /// <summary>
        /// Independent of LastUnpaidInvoice; both can be set, and only the unpaid value affects
        /// UnpaidInvoice.
        /// </summary>
        public int LastPaidInvoice
        {
            get
            {
                return lastPaidInvoice;
            }

            set
            {
                lastPaidInvoice = value;
            }
        }

        public int LastUnpaidInvoice
        {
            get
            {
                return lastUnpaidInvoice;
            }

            set
            {
                lastUnpaidInvoice = value;
            }
        }

        string internalNote = "";
        public string InternalNote
        {
            get
            {
                return internalNote;
            }

            set
            {
                internalNote = value;
            }
        }



        /// <summary>
        /// Every new instance starts with deutsch until a caller sets another language.
        /// </summary>
        languageChoise.languages _CustomerLanguage = languageChoise.languages.deutsch;
        public languageChoise.languages CustomerLanguage
        {
            get => _CustomerLanguage;
            set => _CustomerLanguage = value;
        }

        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }

        /// <summary>
        /// The backing fields for this and the following properties are declared together further
        /// down.
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                return _FromDate;
            }
            set
            {
                _FromDate = value;
            }
        }

        public DateTime ToDate
        {
            get
            {
                return _ToDate;
            }
            set
            {
                _ToDate = value;
            }
        }

        /// <summary>
        /// Expired and abgelaufen are separate flags with separate backing fields, so setting one
        /// leaves the other unchanged.
        /// </summary>
        public bool Expired
        {
            get
            {
                return _Expired;
            }
            set
            {
                _Expired = value;
            }
        }

        public int RefToTeilnehmer
        {
            get
            {
                return _RefToTeilnehmer;
            }
            set
            {
                _RefToTeilnehmer = value;
            }
        }

        public bool AsDefinedByCourse
        {
            get
            {
                return _AsDefinedByCourse;
            }
            set
            {
                _AsDefinedByCourse = value;
            }
        }

        public string Kursnummer
        {
            get => this._Kursnummer;
            set => this._Kursnummer = value;
        }

        public string DisplayedKursName
        {
            get { return _DisplayedKursName; }
            set { _DisplayedKursName = value; }
        }

        public bool DurchMitgliedschaftAbgerechnet
        {
            get { return _DurchMitgliedschaftAbgerechnet; }
            set { _DurchMitgliedschaftAbgerechnet = value; }
        }

        /// <summary>
        /// Beschriftung and Beschriftung_neu are likewise two independent strings, both null until
        /// set.
        /// </summary>
        public string Beschriftung
        {
            get { return _Beschriftung; }
            set { _Beschriftung = value; }
        }
        public bool abgelaufen
        {
            get { return _Abgelaufen; }
            set { _Abgelaufen = value; }
        }

        public string Beschriftung_neu
        {
            get { return _Beschriftung_neu; }
            set { _Beschriftung_neu = value; }
        }


        public decimal letzterVerkaufspreis
        {
            get { return _LetzterVerkaufspreis; }
            set { _LetzterVerkaufspreis = value; }
        }


        public bool Storno
        {
            get { return _Storno; }
            set { _Storno = value; }
        }


        public bool bestanden
        {
            get { return _Bestanden; }
            set { _Bestanden = value; }
        }

        /// <summary>
        /// Backing fields for the properties above. Strings without an initializer start as null
        /// while _Description starts empty, booleans start false, numbers start at zero, and
        /// DateTimes start at DateTime.MinValue.
        /// </summary>
        bool _Bestanden;
        bool _Storno = false;
        decimal _LetzterVerkaufspreis = 0;
        string _Beschriftung_neu;
        bool _Abgelaufen = false;
        string _Beschriftung;
        bool _DurchMitgliedschaftAbgerechnet = false;
        string _DisplayedKursName;
        string _Kursnummer;
        bool _AsDefinedByCourse;
        int _RefToTeilnehmer = 0;
        bool _Expired = false;
        DateTime _ToDate;
        DateTime _FromDate;
        string _Description = "";


        /// <summary>
        /// UID and SeminarNr are plain strings with no format checks, both null until assigned.
        /// </summary>
        public string UID
        {
            get { return _uid; }
            set { _uid = value; }
        }
        string _uid;


        public string SeminarNr
        {
            get { return _seminarNr; }
            set { _seminarNr = value; }
        }
        string _seminarNr;

        bool bestaetigungBrief1;
        public bool BestaetigungBrief1
        {
            get { return bestaetigungBrief1; }
            set { bestaetigungBrief1 = value; }
        }
        bool invoiceGenerated;
        public bool InvoiceGenerated
        {
            get
            {
                return invoiceGenerated;
            }

            set
            {
                invoiceGenerated = value;
            }
        }
        public bool Available { get; set; }

        /// <summary>
        /// Empty; every default comes from the field initializers here and in ChannelSetsData.
        /// </summary>
        public BookingHistoryForWeb()
        {

        }


        public string repTnid { get; set; }

        /// <summary>
        /// UseExternalLinking, DokumentID, AutoIDNMKurseTeilnehmer, repGuidNMKurseTeilnehmer and
        /// ItemPreis exist only on this class, and BookingHistoryForWebWithoutXPORelation has no
        /// counterparts.
        /// </summary>
        public bool UseExternalLinking { get; set; }

        public int DokumentID { get; set; }

        public int AutoIDNMKurseTeilnehmer { get; set; }

        public string repGuidNMKurseTeilnehmer { get; set; }

        public decimal ItemPreis { get; set; }


        /// <summary>
        /// Present only to satisfy IDisposable; the instance holds nothing to release.
        /// </summary>
        public void Dispose()
        {
            
        }
    }

    /// <summary>
    /// Base class for course and product metadata shared by both booking history classes; it has no
    /// logic beyond fields and properties.
    /// </summary>
    public class ChannelSetsData
    {
        /// <summary>
        /// Without explicit values OnlineResources is 0, so an unset ProductType reads as
        /// OnlineResources.
        /// </summary>
        public enum productTypes { OnlineResources, Webinar, PresenceCourse, Abonement, Moodle }

        /// <summary>
        /// Explicit numbers fix the stored values at 0, 1 and 2, and the LocalizedEnumDescription
        /// attribute attaches a display text to each member.
        /// </summary>
        public enum KursFormen
            {
            [LocalizedEnumDescription("Präsenz")] Präsenz = 0, 
            [LocalizedEnumDescription("Online")] Online = 1, 
            [LocalizedEnumDescription("Hybrid")] Hybrid = 2
        }

        /// <summary>
        /// Defaults to Präsenz, the member with value 0.
        /// </summary>
        KursFormen kursForm;
        public KursFormen KursForm
        {
            get { return kursForm; }
            set { kursForm = value; }
        }


        string length;
        public string Length 
        {
            get { return length; }
            set { length = value; }
        }

        

        string guidKurs;
        public string GuidKurs
        {
            get => guidKurs;
            set => guidKurs = value;
        }


        /// <summary>
        /// Backs DescriptionLong and is separate from the Description property that the derived
        /// classes declare.
        /// </summary>
        string descrption;
        public string DescriptionLong
        {
            get { return descrption; }
            set { descrption = value; }
        }

        string titel;
        public string Titel
        {
            get { return titel; }
            set { titel = value; }
        }

        int iD;
        public int ID
        {
            get { return iD; }
            set { iD = value; }
        }

        string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        bool isFromChannelSet;
        public bool IsFromChannelSet
        {
            get
            {
                return isFromChannelSet;
            }
            set
            {
                isFromChannelSet = value;
            }
        }

        string productIDInitialShortCode;
        public string ProductIDInitialShortCode
        {
            get { return productIDInitialShortCode; }
            set { productIDInitialShortCode = value; }
        }

        ChannelSetsData.productTypes productType;
        public productTypes ProductType
        {
            get { return productType; }
            set { productType = value; }
        }

        string uRLWithAuthParameter;
        /// <summary>
        /// URLWithAuthParameter and URL are stored independently, and nothing here builds one from
        /// the other.
        /// </summary>
        public string URLWithAuthParameter
        {
            get { return uRLWithAuthParameter; }
            set { uRLWithAuthParameter = value; }
        }

        string uRL;
        public string URL
        {
            get { return uRL; }
            set { uRL = value; }
        }

        string product;
        public string Product
        {
            get { return product; }
            set { product = value; }
        }


        /// <summary>
        /// Empty; fields keep their defaults, with strings null, numbers zero and enums at their 0
        /// members.
        /// </summary>
        public ChannelSetsData()
        {

        }
    }

    /// <summary>
    /// Same booking row shape as BookingHistoryForWeb, minus UseExternalLinking, DokumentID,
    /// AutoIDNMKurseTeilnehmer, repGuidNMKurseTeilnehmer and ItemPreis. Each duplicated member must
    /// be changed in both classes to keep them in step.
    /// </summary>
    public class BookingHistoryForWebWithoutXPORelation : ChannelSetsData, IDisposable
    {
        public string WaitingListidentifier { get; set; }
        public bool WaitingList { get; set; }

        buchungsStatus kursStatus = new buchungsStatus();
        public buchungsStatus KursStatus
        {
            get => kursStatus;
            set => kursStatus = value;
        }

        bool documentsAvaliable = false;
        public bool DocumentsAvaliable
        {
            get
            {
                // Same three-day rule as in BookingHistoryForWeb: true when FromDate is on or
                // before today minus three days, which includes an unset FromDate.
                if (this.FromDate <= DateTime.Today.AddDays(-3))
                    return true;
                else return false;
            }
        }
        string timesForCourses = "";
        public string TimesForCourses
        {
            get { return timesForCourses; }
            set { timesForCourses = value; }
        }
        string locationCity = "";
        public string LocationCity
        {
            get { return locationCity; }
            set { locationCity = value; }
        }

        string standortname = "";
        public string Standortname
        {
            get
            {
                return standortname;
            }
            set
            {
                standortname = value;
            }
        }

        private int _AutoIDNMTeilnehmerTarife = 0;
        public int AutoIDNMTeilnehmerTarife
        {
            get
            {
                return _AutoIDNMTeilnehmerTarife;
            }
            set
            {
                _AutoIDNMTeilnehmerTarife = value;
            }
        }


        bool isFrom = false;
        string customerName = "";
        public string CustomerName
        {
            get
            {
                return customerName;
            }
            set
            {
                customerName = value;
            }
        }
        string descriptionTextFromCourseBasics = "";
        public string DescriptionTextFromCourseBasics
        {
            get
            {
                return descriptionTextFromCourseBasics;
            }

            set
            {
                descriptionTextFromCourseBasics = value;
            }
        }

        string textbaustein1 = "";
        public string Textbaustein1
        {
            get
            {
                return textbaustein1;
            }
            set
            {
                textbaustein1 = value;
            }
        }

        bool unpaidInvoice = false;


        int lastUnpaidInvoice;
        public bool UnpaidInvoice
        {
            get
            {
                // True only for a positive LastUnpaidInvoice, exactly as in BookingHistoryForWeb.
                if (LastUnpaidInvoice > 0)
                    return true;
                else return false;
            }
        }
        int lastPaidInvoice;
        public int LastPaidInvoice
        {
            get
            {
                return lastPaidInvoice;
            }

            set
            {
                lastPaidInvoice = value;
            }
        }

        public int LastUnpaidInvoice
        {
            get
            {
                return lastUnpaidInvoice;
            }

            set
            {
                lastUnpaidInvoice = value;
            }
        }

        string internalNote = "";
        public string InternalNote
        {
            get
            {
                return internalNote;
            }

            set
            {
                internalNote = value;
            }
        }



        /// <summary>
        /// Defaults to deutsch for each new instance.
        /// </summary>
        languageChoise.languages _CustomerLanguage = languageChoise.languages.deutsch;
        public languageChoise.languages CustomerLanguage
        {
            get => _CustomerLanguage;
            set => _CustomerLanguage = value;
        }

        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }

        public DateTime FromDate
        {
            get
            {
                return _FromDate;
            }
            set
            {
                _FromDate = value;
            }
        }

        

        

        public DateTime ToDate
        {
            get
            {
                return _ToDate;
            }
            set
            {
                _ToDate = value;
            }
        }

        public bool Expired
        {
            get
            {
                return _Expired;
            }
            set
            {
                _Expired = value;
            }
        }

        public int RefToTeilnehmer
        {
            get
            {
                return _RefToTeilnehmer;
            }
            set
            {
                _RefToTeilnehmer = value;
            }
        }

        public bool AsDefinedByCourse
        {
            get
            {
                return _AsDefinedByCourse;
            }
            set
            {
                _AsDefinedByCourse = value;
            }
        }

        public string Kursnummer
        {
            get => this._Kursnummer;
            set => this._Kursnummer = value;
        }

        public string DisplayedKursName
        {
            get { return _DisplayedKursName; }
            set { _DisplayedKursName = value; }
        }

        public bool DurchMitgliedschaftAbgerechnet
        {
            get { return _DurchMitgliedschaftAbgerechnet; }
            set { _DurchMitgliedschaftAbgerechnet = value; }
        }

        public string Beschriftung
        {
            get { return _Beschriftung; }
            set { _Beschriftung = value; }
        }
        public bool abgelaufen
        {
            get { return _Abgelaufen; }
            set { _Abgelaufen = value; }
        }

        public string Beschriftung_neu
        {
            get { return _Beschriftung_neu; }
            set { _Beschriftung_neu = value; }
        }


        public decimal letzterVerkaufspreis
        {
            get { return _LetzterVerkaufspreis; }
            set { _LetzterVerkaufspreis = value; }
        }


        public bool Storno
        {
            get { return _Storno; }
            set { _Storno = value; }
        }


        public bool bestanden
        {
            get { return _Bestanden; }
            set { _Bestanden = value; }
        }

        /// <summary>
        /// Backing fields with the same defaults as in BookingHistoryForWeb: strings null except an
        /// empty _Description, flags false, numbers zero.
        /// </summary>
        bool _Bestanden;
        bool _Storno = false;
        decimal _LetzterVerkaufspreis = 0;
        string _Beschriftung_neu;
        bool _Abgelaufen = false;
        string _Beschriftung;
        bool _DurchMitgliedschaftAbgerechnet = false;
        string _DisplayedKursName;
        string _Kursnummer;
        bool _AsDefinedByCourse;
        int _RefToTeilnehmer = 0;
        bool _Expired = false;
        DateTime _ToDate;
        DateTime _FromDate;
        string _Description = "";


        public string UID
        {
            get { return _uid; }
            set { _uid = value; }
        }
        string _uid;


        public string SeminarNr
        {
            get { return _seminarNr; }
            set { _seminarNr = value; }
        }
        string _seminarNr;

        bool bestaetigungBrief1;
        public bool BestaetigungBrief1
        {
            get { return bestaetigungBrief1; }
            set { bestaetigungBrief1 = value; }
        }
        bool invoiceGenerated;
        public bool InvoiceGenerated
        {
            get
            {
                return invoiceGenerated;
            }

            set
            {
                invoiceGenerated = value;
            }
        }



        /// <summary>
        /// Auto-property, false until set.
        /// </summary>
        public bool Available { get; set; }

        public string repTnid { get; set; }

       

        /// <summary>
        /// Nothing to release; it exists only for IDisposable.
        /// </summary>
        public void Dispose()
        {
            
        }
    }

    /// <summary>
    /// Holds only static state, a process-wide map from session ID to user ID that AddUser writes
    /// and GetUser reads.
    /// </summary>
    public class login_helper
    {
        public static IDictionary<string, string> UserDictionary
        {
            get
            {
                return dict;
            }
            // Because the field is static, replacing the map drops every earlier entry for all
            // callers at once.
            set
            {
                dict = value;
            }
        }

        /// <summary>
        /// The default string comparer is ordinal and case-sensitive, so lookup keys must match
        /// stored keys exactly.
        /// </summary>
        static IDictionary<string, string> dict =
        new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Looks up the user for the operating-system session of the current process, not for a web
        /// request or thread, so all code in one process reads the same entry. With SessionId 1 the
        /// key is "1": after AddUser("1", "u7") it returns "u7", and otherwise it returns the
        /// sentinel "StartMissmatch".
        /// </summary>
        public static System.String GetUser
        {
            get
            {
                
                 var currentSessionId = String.Empty;


                try
                {
                    // SessionId is an int and is turned into its decimal string, so it matches
                    // keys that AddUser received as text.
                    currentSessionId = System.Diagnostics.Process.GetCurrentProcess().SessionId.ToString();

                    // A missing key returns the sentinel instead of throwing, so callers must
                    // compare the result against "StartMissmatch".
                    if (UserDictionary.ContainsKey(currentSessionId))
                        return UserDictionary[currentSessionId];

                    else return "StartMissmatch";
                }


                catch
                {
                    // Any exception while reading the session ID or the map also returns the
                    // sentinel, so a failure cannot be told apart from an unknown session.
                    try
                    {
                        return "StartMissmatch";
                    }
                    catch(System.Exception)
                    {
                        return "StartMissmatch"; 
                    }
                }
            }
        }
        /// <summary>
        /// Inserts or overwrites: two calls with the same sessionID keep only the later userID. A
        /// null sessionID makes the default dictionary throw ArgumentNullException.
        /// </summary>
        public static void AddUser(string sessionID, string userID)
        {
            if (UserDictionary.ContainsKey(sessionID))
            {
                UserDictionary[sessionID] = userID;
            }
            else
            {
                // Reached only when the key is absent, so for a single caller Add does not hit its
                // duplicate-key exception here.
                UserDictionary.Add(sessionID, userID);
            }
        }
    }

    /// <summary>
    /// Timeperiod ist ein Übernommenes nuget package
    /// </summary>
    public class TimeCalculations : Itenso.TimePeriod.TimeRange
    {
        /// <summary>
        /// Joins the calendar date of datePart with the clock time of timePart by formatting both
        /// in the current culture and parsing the text back. For example, datePart on day 5 at
        /// 08:00 and timePart at 14:30 on any day give day 5 at 14:30. Seconds are lost whenever
        /// the culture's short time pattern omits them.
        /// </summary>
        public static DateTime setDateAndTime(DateTime datePart, DateTime timePart)
        {
            try
            {
                return DateTime.Parse(datePart.ToShortDateString() + " " + timePart.ToShortTimeString());
            }
            catch
            {
                // If the text does not parse, datePart comes back unchanged, still carrying its
                // own time part.
                return datePart;
            }
        }


        /// <summary>
        /// Reports whether two time ranges overlap, counting ranges that only meet end to start as
        /// not overlapping. For example, 08:00–10:00 against 10:00–12:00 gives false, while
        /// 08:00–10:00 against 09:00–11:00 gives true.
        /// </summary>
        public static bool checkInterceptionOfTwoPeriodsOfTime(DateTime start1, DateTime end1, DateTime start2,
    DateTime end2, bool withEqual = false)
        {


            try
            {
                // The unshifted values are kept because the relation test below must see the
                // second range exactly as it was passed.
                var originalStart2 = start2;
                var originalEnd2 = end2;

                // When one range's end meets the other's start, the second range is widened by one
                // minute; this shifted copy is used only by OverlapsWith in the default branch.
                if (end1 == start2)
                    start2 = start2.AddMinutes(-1);

                if (start1 == end2)
                    end2 = end2.AddMinutes(-1);


                var firstPeriod = new Itenso.TimePeriod.TimeRange(start1, end1, false);
                var secondPeriod = new Itenso.TimePeriod.TimeRange(start2, end2, false);

                // The relation is computed against a range built from the original second values,
                // so ranges whose ends meet are caught before the minute shift can turn them into
                // an overlap.
                switch (firstPeriod.GetRelation(new Itenso.TimePeriod.TimeRange { Start = originalStart2, End = originalEnd2 }))
                {
                    // Both touching relations, where one range ends exactly where the other
                    // starts, return false whatever the shift did.
                    case Itenso.TimePeriod.PeriodRelation.StartTouching:
                        return false;

                    case Itenso.TimePeriod.PeriodRelation.EndTouching:
                        return false;

                    default:
                        // Every other relation is decided by OverlapsWith on the possibly shifted
                        // ranges.
                        return firstPeriod.OverlapsWith(secondPeriod);
                }
            }
            catch
            {
                // Any exception is reported as no overlap instead of propagating to the caller.
                return false;
            }

        }
    }

}
