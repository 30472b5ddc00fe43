/*
 * Exports course appointments held in schedulerData as iCalendar text, fills a course-leader name
 * map, imports video projects from an HTTP XML feed into tblProducts, and adds two filters over
 * tblCashTermine. All three VKalenderExporter overloads work the same way: they collect
 * AutoIDKursDates values, match them to scheduler appointments through that custom field, and hand
 * the matches to ExportAppointments, which writes into a MemoryStream that is then read back as a
 * string. AddCoursleaderNamesToDictionary always ends by calling GetIMSData, so a caller that
 * refreshes leader names also triggers the product import when the API is enabled. Most fields are
 * shared caches on this store.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using EasyHttp.Http;
using System.Drawing;
using DevExpress.Data;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.VCalendar;
using DevExpress.XtraScheduler.iCalendar;
using DevExpress.Utils;
using System.ComponentModel;
using KursOrganizer;
using DevExpress.XtraRichEdit;
using MITETOR.classes;

namespace K3Daten.Data
{
    /// <summary>
    /// all data that is NOT cashTermine is kept in this storage
    /// so it is possible to refresh only the cashtermine 
    /// </summary>
    public partial class centralTempDataStore: IDisposable
    {
        #region VKalender-Export

        public int anzTermineKalender = 0;
        /// <summary>
        /// Keyed by participant object, so each participant holds at most one string entry.
        /// </summary>
        public Dictionary<tblTeilnehmer, string> mailingList = new Dictionary<tblTeilnehmer, string>();
        public ImageCollection CourseImages = new ImageCollection();


        public ImageCollection LocationImages = new ImageCollection();


        public List<int> KartenAdressen = new List<int>();

        public List<tblKursTimeline> timeLineObjectsTempStore = new List<tblKursTimeline>();

        public Dictionary<int, Image> iconOrte = new Dictionary<int, Image>();
        public Dictionary<int, Image> iconKurs = new Dictionary<int, Image>();

        public int anzKurseAktuell = 0;
        bool entwertungenLaden = true;

        int deepload = 0;

        public List<int> contractFilter = new List<int>();

        public List<Guid> kursKoordinatorenKurse = new List<Guid>();

        /// <summary>
        /// Course main entries keyed by their GuidKursID.
        /// </summary>
        public Dictionary<Guid, tblKursTimelineMainEntry> mainKursliste = new Dictionary<Guid, tblKursTimelineMainEntry>();


        /// <summary>
        /// Participants keyed by an int ID, for lookups without querying the database.
        /// </summary>
        public Dictionary<int, tblTeilnehmer> dictT = new Dictionary<int, tblTeilnehmer>();
        public Dictionary<int, tblTarifeTeilnehmer> dictTarif = new Dictionary<int, tblTarifeTeilnehmer>();
        public Dictionary<tblTeilnehmer, string> DebitorenDictionary = new Dictionary<tblTeilnehmer, string>();

        public Dictionary<int, Object> adresses = new Dictionary<int, Object>();
        /// <summary>
        /// An XPO collection bound to the default session, separate from the plain dictionaries
        /// next to it.
        /// </summary>
        public XPCollection<tblAdresse> xpAdresses = new XPCollection<tblAdresse>();
        public Dictionary<int, tblAdresse> dictAdress = new Dictionary<int, tblAdresse>();

        public BindingList<sonderTermineAbrechnung> SonderterminWrapperList = new BindingList<sonderTermineAbrechnung>();
        public BindingList<terminNichtAbrechnung> NichtAbgerechnetList = new BindingList<terminNichtAbrechnung>();

        public BindingList<cashTermineWrapper> cashWrapperList = new BindingList<cashTermineWrapper>();
        public BindingList<surveyDataStatistics> dataToDisplayFromSurveys = new BindingList<surveyDataStatistics>();
        public BindingList<cashTermineWrapper> cashWrapperListBuchhaltung = new BindingList<cashTermineWrapper>();

        public BindingList<anwesenheitsWrapper> AnwesenheitsList = new BindingList<anwesenheitsWrapper>();
        public BindingList<auslastungsWrapper> AuslastungsList = new BindingList<auslastungsWrapper>();
        public BindingList<auslastungsWrapper> AuslastungsListAbHeute = new BindingList<auslastungsWrapper>();
        public BindingList<auslastungsWrapper> AuslastungsListWarteliste = new BindingList<auslastungsWrapper>();


        public List<tblCashTermine> BMDCashtermineProcessList = new List<tblCashTermine>();

        public int anzTeilnehmerUeberwachung = 0;

        public List<int> listOffenePostenIDs = new List<int>();

        public List<int> personenDesKursesPublic = new List<int>();
        public List<tblTarifeTeilnehmer> tarifeDerKundenVonBuchungsForm = new List<tblTarifeTeilnehmer>(); 

        public CheckEdit reloadCashData = new CheckEdit();

        public Dictionary<tblTeilnehmer, string> mailingListPLZ = new Dictionary<tblTeilnehmer, string>();

        public List<string> contactDetails = new List<string>();
        public List<string> eMailMethodames = new List<string>();

        List<tblContactDetails> internalContactDetailsList = new List<tblContactDetails>();

        public XPCollection<tblNotizen> _xpNotizen = new XPCollection<tblNotizen>();

        public BindingList<abrechnungsWrapper> AbrechnungsList = new BindingList<abrechnungsWrapper>();
        public BindingList<abrechnungsWrapper> AbrechnungsListGebietsleiter = new BindingList<abrechnungsWrapper>();


        public List<lessDatesParticipant> listLessDates = new List<lessDatesParticipant>();

        public List<Guid> TrainerGuidKurse = new List<Guid>();

        public List<tblKursTimelineMainEntry> splitList = new List<tblKursTimelineMainEntry>();

        public BindingList<esrV11Code> ESRV11LeseListe = new BindingList<esrV11Code>();

        public BindingList<NotizCollector> NotizList = new BindingList<NotizCollector>();

        /// <summary>
        /// Filled by AddCoursleaderNamesToDictionary: course guid to the names of all its team
        /// leaders, joined by CRLF.
        /// </summary>
        public Dictionary<Guid, string> CourseleaderNamesByCourseGuid = new Dictionary<Guid, string>();

        /// <summary>
        /// Static, so every instance of the store sees the same list.
        /// </summary>
        public static List<fieldListXPOClasses> fieldsList = new List<fieldListXPOClasses>();

        /// <summary>
        /// creates an iCalendar represenation of a course
        /// </summary>
        /// <param name="teil">tblTeilnehmer</param>
        /// <returns>the exported calendar as a string</returns>
        public string VKalenderExporter(tblTeilnehmer teil)
        {

            // Stays empty when the export fails or matches no appointments, so callers get an
            // empty string rather than null.
            string cal = string.Empty;
            try
            {

            
            //das können wir per schedulerData nicht machen, da wir auf das DataSource des Storages zugreifen müssen
            var tblAutoIDKursDates = from c in new XPQuery<tblNMKurseTeilnehmer>(XpoDefault.Session) where c.RefIDtblTeilnehmer.TNID == teil.TNID && c.RefIDtblKursTimeline.StartTime > DateTime.Today
                                                    select c.RefIDtblKursTimeline.AutoIDKursDates;



            DateTime start = DateTime.Today;

            AppointmentBaseCollection aptColl = schedulerData.GetAppointments(new TimeInterval(start, start.AddDays(730)));
            AppointmentBaseCollection apoCol2 = new AppointmentBaseCollection();

            foreach (int AutoIDKursDate in tblAutoIDKursDates)
            {
                // Searches every appointment in the scheduler storage. Convert.ToInt32 turns a
                // missing (null) custom field into 0, so such appointments match only an
                // AutoIDKursDates of 0.
                Appointment res = schedulerData.Appointments.Items.Find(apt => Convert.ToInt32(apt.CustomFields["AutoIDKursDates"]) == AutoIDKursDate);
                // Course dates that have no appointment in the scheduler are skipped without
                // notice.
                if (res != null)
                {
                    apoCol2.Add(res);
                }
            }


            using (MemoryStream memStream = new MemoryStream())
            {
                // Disposing the reader also disposes the memory stream; the outer using then
                // disposes it again, which MemoryStream allows.
                using (StreamReader sr = new StreamReader(memStream))
                {

                    ExportAppointments(memStream, apoCol2);

                    // The exporter leaves the stream position at the end; without rewinding,
                    // ReadToEnd would return an empty string.
                    memStream.Seek(0, SeekOrigin.Begin);

                    cal = sr.ReadToEnd();
                }
            }

            }
            catch
            {
                // Errors are shown to the user instead of being thrown, and the method still
                // returns whatever cal held, normally empty.
                System.Windows.Forms.MessageBox.Show("Error: could not export appointments");
            }
            return cal;
        }


        /// <summary>
        /// creates an iCalendar represenation of a course
        /// </summary>
        /// <param name="teil">tblTeilnehmer</param>
        /// <param name="main">a tblKursTimelineMainEntry</param>
        /// <returns>the exported calendar as a string</returns>
        public string VKalenderExporter(tblTeilnehmer teil, tblKursTimelineMainEntry main)
        {

            // Same pipeline as the participant overload, but limited to one course and with no
            // date filter, so past sessions of that course are exported too.
            string cal = string.Empty;
            try
            {


                //das können wir per schedulerData nicht machen, da wir auf das DataSource des Storages zugreifen müssen
                var tblAutoIDKursDates = from c in new XPQuery<tblNMKurseTeilnehmer>(XpoDefault.Session)
                                         where c.RefIDtblTeilnehmer.TNID == teil.TNID && c.RefIDtblKursTimeline.GuidKursID.GuidKursID == main.GuidKursID
                                         select c.RefIDtblKursTimeline.AutoIDKursDates;



                DateTime start = DateTime.Today;

                AppointmentBaseCollection aptColl = schedulerData.GetAppointments(new TimeInterval(start, start.AddDays(730)));
                AppointmentBaseCollection apoCol2 = new AppointmentBaseCollection();

                foreach (int AutoIDKursDate in tblAutoIDKursDates)
                {
                    Appointment res = schedulerData.Appointments.Items.Find(apt => Convert.ToInt32(apt.CustomFields["AutoIDKursDates"]) == AutoIDKursDate);
                    if (res != null)
                    {
                        apoCol2.Add(res);
                    }
                }


                using (MemoryStream memStream = new MemoryStream())
                {
                    using (StreamReader sr = new StreamReader(memStream))
                    {

                        ExportAppointments(memStream, apoCol2);

                        memStream.Seek(0, SeekOrigin.Begin);

                        cal = sr.ReadToEnd();
                    }
                }

            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Error: could not export appointments");
            }
            return cal;
        }

        /// <summary>
        /// creates an iCalendar represenation of a course
        /// </summary>
        /// <param name="main">tblKursTimelineMainEntry</param>
        /// <returns>the exported calendar as a string</returns>
        public string VKalenderExporter( tblKursTimelineMainEntry main)
        {

            // Exports every session of a course regardless of who is booked, taking the dates from
            // main.KursTimeLine rather than from a database query.
            string cal = string.Empty;
            try
            {

                DateTime start = DateTime.Today;

                AppointmentBaseCollection aptColl = schedulerData.GetAppointments(new TimeInterval(start, start.AddDays(730)));
                AppointmentBaseCollection apoCol2 = new AppointmentBaseCollection();

                foreach (tblKursTimeline timeline in main.KursTimeLine)
                {
                    // Matching uses the same AutoIDKursDates custom field as the other overloads;
                    // timeline entries with no scheduler appointment are left out.
                    Appointment res = schedulerData.Appointments.Items.Find(apt => Convert.ToInt32(apt.CustomFields["AutoIDKursDates"]) == timeline.AutoIDKursDates);
                    if (res != null)
                    {
                        apoCol2.Add(res);
                    }
                }


                using (MemoryStream memStream = new MemoryStream())
                {
                    using (StreamReader sr = new StreamReader(memStream))
                    {

                        // ExportAppointments returns without writing only for a null stream, which
                        // cannot occur here, so an empty selection still produces a calendar with
                        // no events.
                        ExportAppointments(memStream, apoCol2);

                        memStream.Seek(0, SeekOrigin.Begin);

                        cal = sr.ReadToEnd();
                    }
                }

            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Error: could not export appointments");
            }
            return cal;
        }

        /// <summary>
        /// Shared by all three exporters. It builds an iCalendarExporter over schedulerData
        /// restricted to the given collection and writes into the caller's stream without rewinding
        /// it.
        /// </summary>
        private void ExportAppointments(Stream stream, AppointmentBaseCollection appointmentBaseCollection)
        {
            if (stream == null)
                return;
            iCalendarExporter exporter = new iCalendarExporter(schedulerData, appointmentBaseCollection);
            
            // Written as the PRODID line of the generated calendar.
            exporter.ProductIdentifier = "-//Die Seminarverwaltung//k:3//DE";

            // A fresh exporter is built on each call, so the handler is attached once per export
            // and not stacked across calls.
            exporter.AppointmentExporting += new AppointmentExportingEventHandler(exporter_AppointmentExporting);
            exporter.Export(stream);
           
        }

        /// <summary>
        /// Called once for each appointment being exported; setting e.Cancel removes that
        /// appointment from the output.
        /// </summary>
        void exporter_AppointmentExporting(object sender, AppointmentExportingEventArgs e)
        {
            bool disableExportofOccurrences = false;
            if (disableExportofOccurrences)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Builds the course-guid to leader-names map from team-leader booking rows, then starts
        /// the video product import.
        /// </summary>
        public void AddCoursleaderNamesToDictionary()
        {
            // Grouping by course and participant collapses repeated team-leader rows for the same
            // person in the same course, so each name is added once per course in a single run.
            var source = from c in new XPQuery<tblNMKurseTeilnehmer>(XpoDefault.Session) where c.Teamleiter == true
                     group c by new { c.RefIDtblKursTimeline.GuidKursID, c.RefIDtblTeilnehmer }
                     into g select new { kguid = g.Key };

            // The deferred query runs inside this try, so both query and lookup errors are
            // swallowed and leave the map partly filled.
            try
            {


                foreach (var k in source)
                {
                    // Rows whose timeline has no linked course are ignored.
                    if (k.kguid.GuidKursID != null)
                    {
                        if (CourseleaderNamesByCourseGuid.ContainsKey(k.kguid.GuidKursID.GuidKursID))
                        {
                            // Example: leaders A and B on course G give "A" first and then
                            // "A\r\nB". Existing entries are extended, not replaced, so the map
                            // grows across calls.
                            CourseleaderNamesByCourseGuid[k.kguid.GuidKursID.GuidKursID] = CourseleaderNamesByCourseGuid[k.kguid.GuidKursID.GuidKursID] + "\r\n" + k.kguid.RefIDtblTeilnehmer.DisplayName;
                        }
                        else
                        {
                            CourseleaderNamesByCourseGuid.Add(k.kguid.GuidKursID.GuidKursID, k.kguid.RefIDtblTeilnehmer.DisplayName);
                        }
                    }
                   
                }

            }
            catch
            {
                // not importend
            }

            // Called outside the try, so failures in the HTTP import reach the caller of this
            // method.
            GetIMSData();
        }


        /// <summary>
        /// Downloads an XML project list and creates or updates one tblProducts row per project,
        /// keyed by the project's ID guid.
        /// </summary>
        public void GetIMSData()
        {
            // The import runs only when the video content API is switched on in the properties;
            // otherwise nothing is requested.
            if (!publicProperties.Instance().PropertiesClass.HasVideoContentSourceAPI)
                return;
               
            

            var http = new HttpClient();
            var response = http.Get(publicProperties.Instance().PropertiesClass.VideoContentSourceAPIUrl);

            var result = response.RawText;

            XmlDocument responsedData = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the response are not
            // fetched while the XML is parsed.
            responsedData.XmlResolver = null;
            // Acts as a well-formedness check: malformed XML throws here, before deserialization
            // starts.
            responsedData.LoadXml(result);

            xmlProjects xmlProjects = null;

            XmlSerializer ser = new XmlSerializer(typeof(xmlProjects));
            Encoding encBOM = Encoding.UTF8;

            byte[] enc = Encoding.UTF8.GetBytes(result);
            
            result = Encoding.UTF8.GetString(enc);


            using (TextReader reader = new StringReader(result))
            {
                // Deserializes the raw response into the xmlProjects model; a mismatch with that
                // model throws out of this method.
                xmlProjects = (xmlProjects)ser.Deserialize(reader);
                reader.Close();
            }

            var linqProducts = new XPQuery<tblProducts>(XpoDefault.Session);

            if (xmlProjects != null)
            {
                foreach (xmlProject p in xmlProjects.project)
                {

                    tblProducts obj = null;

                    // An existing product with the same guid is reused, so a repeated import
                    // updates rows instead of duplicating them; a malformed ID makes Guid.Parse
                    // throw and stops the rest of the import.
                    obj = linqProducts.Where(c => c.ID == Guid.Parse(p.ID)).FirstOrDefault();

                    if (obj == null)
                        obj = new tblProducts() { ID = Guid.Parse(p.ID) };


                    obj.Available = true;
                    obj.Categories = p.Category;
                    obj.ChannelID = p.ChannelID;
                    obj.ChannelSet = p.ChannelID;
                    // Only new or never-dated products get the current time; products that already
                    // exist keep their original creation date.
                    if (obj.CreateDate == DateTime.MinValue)
                        obj.CreateDate = DateTime.Now;
                    if (!string.IsNullOrEmpty(p.EndDate))
                        obj.ExpiredDate = DateTime.Parse(p.EndDate);
                    obj.InternalShortCode = p.ProductID;
                    obj.IsWebRessource = true;
                    obj.LinkToRessource = p.URL;
                    
                    // Project names arrive URI-escaped, for example "Intro%20Kurs" becomes "Intro
                    // Kurs".
                    obj.ProductName = Uri.UnescapeDataString(p.ProjectName);
                    obj.ShowAsSingleProductForWarehouse = true;
                    obj.VideoLength = p.Length;

                    // Prices are left unchanged when the feed gives no length.
                    if (!string.IsNullOrEmpty(p.Length))
                    {

                        // The length is read as a time of day and only hours and minutes count:
                        // "01:30:45" gives 1*60+30 = 90 minutes times PricePerVideoMinute, and the
                        // 45 seconds are dropped.
                        DateTime time = DateTime.Parse(p.Length);
                        Int32 minutes = time.Minute;
                        Int32 hours = time.Hour;


                        decimal priceCount = ((hours * 60) + minutes) * publicProperties.Instance().PropertiesClass.PricePerVideoMinute;

                        obj.RetailPrice = priceCount;
                        obj.SalesPrice = priceCount;
                    }



                    // Without a start date the product gets a fixed early date, parsed with the
                    // current culture, so it counts as available from the start.
                    if (string.IsNullOrEmpty(p.StartDate))
                        obj.ProductIsAvailableFrom = DateTime.Parse("01.01.1901");
                    else
                        obj.ProductIsAvailableFrom = DateTime.Parse(p.StartDate);

                    obj.VAT = 19;

                    // Converts the unescaped plain-text description into RTF for
                    // ProductDescription, while TextBaustein1 keeps the text exactly as received.
                    using (RichEditDocumentServer server = new RichEditDocumentServer())
                    {
                        server.CreateNewDocument(false);


                        server.Document.Text = Uri.UnescapeDataString(p.Description);

                        obj.ProductDescription = server.Document.RtfText;
                    }

                    obj.TextBaustein1 = p.Description;

                    obj.CourseleadersRepGuids = p.repGuids;

                    // Each product is saved on its own in the default session, so an exception
                    // part-way leaves earlier projects already stored.
                    obj.Save();

                }
            }
        }

        /// <summary>
        /// Adds a KursleiterIn extension to a VCalendar event, holding the course leaders' full
        /// names of the timeline behind the appointment, found by its AutoIDKursDates custom field.
        /// </summary>
        void OnExportAppointment(object sender, VCalendarAppointmentExportingEventArgs e)
        {
            VCalendarAppointmentExportingEventArgs eventStoring = e;
            Appointment curApt = eventStoring.Appointment;
            VEvent withVEvent = eventStoring.VEvent;
            tblKursTimeline t = dbLookUp.getTimelineByID(curApt.CustomFields["AutoIDKursDates"].ToString());

            VEventExtension kursleiter = new VEventExtension("KursleiterIn", t.getCourseleadersWithFullName);

            // The same leader string is written as the extension value and as both its TYPE and
            // VALUE parameters.
            kursleiter.Parameters.Add(new VCalendarParameter("TYPE", t.getCourseleadersWithFullName));
            kursleiter.Parameters.Add(new VCalendarParameter("VALUE", t.getCourseleadersWithFullName));

            withVEvent.Extensions.Add(kursleiter);
        }

        #endregion

        #region CASH

        /// <summary>
        /// Simplifies to: Ausfuehrungstermin within startTime..endTime, or not yet processed, or
        /// Mahnstufe above 0. Example: a processed entry dated outside the range with Mahnstufe 0
        /// is excluded, but the same entry with Mahnstufe 1 is included.
        /// </summary>
        bool IsPendingOrDunned(tblCashTermine c) { return (!(!(c.Ausfuehrungstermin >= startTime && c.Ausfuehrungstermin <= endTime) && c.isProcessedCashTermine)) || c.Mahnstufe > 0; }
        /// <summary>
        /// Same as IsPendingOrDunned, except that a dunned entry outside the range and already
        /// processed only counts while it is not entwertet.
        /// </summary>
        bool IsDunnedAndNotVoided(tblCashTermine c) { return (!(!(c.Ausfuehrungstermin >= startTime && c.Ausfuehrungstermin <= endTime) && c.isProcessedCashTermine)) || (c.Mahnstufe > 0 && !c.entwertet); }

        #endregion
    }
}
