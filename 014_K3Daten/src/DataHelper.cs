/*
 * Serves as a static hub for the application's shared data. It loads e-mails, contacts, tasks and
 * calendar appointments through XPO queries and keeps them in static fields, so every caller sees
 * the same lists until a Refresh property or Reload method replaces them. Calendar appointments
 * belong to one main timeline entry whose GUID comes from the program settings, and the
 * appointment methods create and save that entry first when it is missing. Selection state such as
 * the selected project and the appointment filter lives in static properties that the
 * project-appointment methods read, so callers set them before asking for appointments.
 * TaskGenerator supplies random sample tasks, which the Tasks getter offers to create when the
 * task list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraScheduler;
using System.Collections;
using DevExpress.Data.Filtering;
using System.IO;
using DevExpress.Xpo;
using K3Daten.Data;
using MITETOR.classes;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MailBee.ImapMail;
using DevExpress.Pdf;


namespace K3Daten
{
    public class DataHelper
    {
        public static bool ShowAllMessageCount = false;
        public static bool ShowUnreadMessageCount = true;
        public enum EMailSelectionMode
        { 
            AllItems,
            AllCustomerIstems,
            AllProjectItems,
        }

        public static string[] ApplicationArguments;

        /// <summary>
        /// Cache shared by Messages and RefreshMessages: RefreshMessages replaces it on every read,
        /// while Messages fills it only when it is null or empty.
        /// </summary>
        static List<tblEMails> messages = null;

        /// <summary>
        /// Cache for Contacts, filled by GetContacts on first access and not reset anywhere in this
        /// class.
        /// </summary>
        static List<tblTeilnehmer> contacts = null;

        /// <summary>
        /// Cache shared by Tasks and RefreshTasks; Tasks may also replace it with GenerateTasks
        /// output when the user accepts sample data.
        /// </summary>
        static List<ProjectsTask> tasks = null;

        /// <summary>
        /// Folder list kept by imapFolders after the first download finishes; it stays null until
        /// then.
        /// </summary>
        private static FolderCollection _imapFolders = null;

        public static DateTime LastMailDate = DateTime.Now;

        public static DateTime CalendarDate = DateTime.Today;

        /// <summary>
        /// Matches each contact-detail row whose itemContent equals one of the given strings
        /// exactly and returns the TNID of its linked participant, skipping rows without a
        /// participant. Nothing removes duplicates, so a participant with two matching entries
        /// appears twice, and an empty input list gives an empty result.
        /// </summary>
        public static List<int> getAllParticpantsByEmail(List<string> eMailList)
        {
            List<int> returnALLParicipants = new List<int>();
            XPQuery<tblContactDetails> kdaten = new XPQuery<tblContactDetails>(DevExpress.Xpo.XpoDefault.Session);
            var result = (from c in kdaten
                          where c.RefTotblTeilnehmerCD != null && 
                          eMailList.Contains(c.itemContent)
                          select c.RefTotblTeilnehmerCD.TNID).ToList();
            returnALLParicipants.AddRange(result);
            return returnALLParicipants;
        }
        /// <summary>
        /// Returns the generated documents linked to any of the given participant IDs, sorted by
        /// document date and then by name; documents without a linked participant are excluded by
        /// the query.
        /// </summary>
        public static List<centralGeneratedDocuments> AllDocumentsByCustomerIDs(List<int> CustomerList)
        {
            XPQuery<centralGeneratedDocuments> docList = new XPQuery<centralGeneratedDocuments>(DevExpress.Xpo.XpoDefault.Session);
            var result_documents = (from c in docList
                                    where c.RefTotblTeilnehmerGD != null && CustomerList.Contains(c.RefTotblTeilnehmerGD.TNID)
                                    select c).OrderBy(c => c.docDate).ThenBy(c=>c.DocName).ToList();
            return result_documents;
        }

        // zeigt die Auswahl im Emailmodul an
        public static EMailSelectionMode EmailFilterValue
        {
            get;
            set;
        }

        /// <summary>
        /// Downloads the IMAP folder list once and serves the cached copy afterwards. If nothing is
        /// cached and the connection check fails, it returns the still-null cache without
        /// contacting the server. With no server configured it shows a hint on the given window and
        /// returns null. The cache is assigned only after DownloadFolders returns, so any call that
        /// ends earlier leaves it null and the next call tries again.
        /// </summary>
        public static FolderCollection imapFolders(IWin32Window window)
        {
            if (_imapFolders != null)
                return _imapFolders;
            else if (!HelperClassStreamHelper.WebIsConnected(false))
                return _imapFolders;

            // The library license key is set globally before the Imap object is created.
            MailBee.Global.LicenseKey = "YOUR-MAILBEE-LICENSE-KEY";
            MailBee.ImapMail.FolderCollection folders = null;
            Imap imap = new Imap();

            if (!string.IsNullOrEmpty(eMailProcessing.IMAPServer))
            {
                imap.Connect(eMailProcessing.IMAPServer);
                imap.Login(eMailProcessing.IMAPUser, eMailProcessing.IMAPpwd);
            }
            else
            {
                XtraMessageBox.Show(window, "Bitte hinterlegen Sie IMAP Daten in den Programmeinstellungen");
                return null;
            }

            _imapFolders = imap.DownloadFolders();

            return _imapFolders;
        }

        /// <summary>
        /// Requeries every tblEMails row from the default session on each read and overwrites the
        /// shared cache, so later reads of Messages return this new list.
        /// </summary>
        public static List<tblEMails> RefreshMessages
        {

            get
            {
                messages = new List<tblEMails>();
                XPQuery<tblEMails> dbE_messages = new XPQuery<tblEMails>(DevExpress.Xpo.XpoDefault.Session);
                IQueryable<tblEMails> resultDocuments = from c in dbE_messages
                                                        select c;
                messages = resultDocuments.ToList();

                return messages;
            }
        }

        /// <summary>
        /// Queries all e-mails only when the cache is null or empty, so an empty table is queried
        /// again on every read. If the query throws, the error is shown in a message box and the
        /// empty list assigned just before the query is returned.
        /// </summary>
        public static List<tblEMails> Messages
        {
            get
            {
                try
                {
                    if (messages == null || messages.Count == 0)
                    {
                        messages = new List<tblEMails>();

                        XPQuery<tblEMails> dbE_messages = new XPQuery<tblEMails>(DevExpress.Xpo.XpoDefault.Session);
                        IQueryable<tblEMails> resultDocuments = from c in dbE_messages
                                                                select c;
                        messages = resultDocuments.ToList();
                    }
                }
                catch (Exception e)
                {
                    XtraMessageBox.Show(e.Message, e.Source);
                }
                return messages;
            }
        }

        /// <summary>
        /// Fills the contact cache through GetContacts on first read; unlike Messages, an empty
        /// result is kept and not loaded again.
        /// </summary>
        public static List<tblTeilnehmer> Contacts
        {
            get
            {
                if (contacts == null)
                    contacts = GetContacts();
                return contacts;
            }
        }

        /// <summary>
        /// Requeries all ProjectsTask rows on each read and replaces the shared cache that Tasks
        /// returns.
        /// </summary>
        public static List<ProjectsTask> RefreshTasks
        {
            get
            {
                XPQuery<ProjectsTask> dbE_messages = new XPQuery<ProjectsTask>(DevExpress.Xpo.XpoDefault.Session);

                tasks = (from c in dbE_messages
                         select c).ToList();
                return tasks;
            }
        }

        /// <summary>
        /// Queries tasks once, when the cache is null. Whenever the cached list is empty, on any
        /// read and not just the first, the user is asked whether to create sample data: Yes
        /// replaces the cache with GenerateTasks output, No returns the empty list and the question
        /// comes again on the next read.
        /// </summary>
        public static List<ProjectsTask> Tasks
        {
            get
            {
                if (tasks == null)
                {
                    XPQuery<ProjectsTask> dbE_messages = new XPQuery<ProjectsTask>(DevExpress.Xpo.XpoDefault.Session);

                    tasks = (from c in dbE_messages
                             select c).ToList();
                }
                if (tasks.Count == 0)
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("Möchten Sie Beispieldaten anlegen?", "FRAGE", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        tasks = GenerateTasks();

                return tasks;
            }
        }
        /// <summary>
        /// Builds sample tasks from the office subjects CustomerCount times, then the house and
        /// shopping subjects once each; with the default count of 10 and three office subjects that
        /// gives 30 office tasks. Each task is created and saved by TaskGenerator.CreateTask on the
        /// default session.
        /// </summary>
        public static List<ProjectsTask> GenerateTasks()
        {
            List<ProjectsTask> taskList = new List<ProjectsTask>();

            // Create tasks
            for (int i = 0; i < TaskGenerator.CustomerCount; i++)
            {
                foreach (string subject in CollectionResources.OfficeTasks)
                    taskList.Add(TaskGenerator.CreateTask(subject, TaskCategory.Office, DevExpress.Xpo.XpoDefault.Session));
            }

            foreach (string subject in CollectionResources.HouseTasks)
                taskList.Add(TaskGenerator.CreateTask(subject, TaskCategory.HouseChores, DevExpress.Xpo.XpoDefault.Session));

            foreach (string subject in CollectionResources.ShoppingTasks)
                taskList.Add(TaskGenerator.CreateTask(subject, TaskCategory.Shopping, DevExpress.Xpo.XpoDefault.Session));

            return taskList;
        }
        /// <summary>
        /// Copies the internal participant collection of centralTempDataStore into a new list,
        /// which Contacts then caches.
        /// </summary>
        public static List<tblTeilnehmer> GetContacts()
        {
            List<tblTeilnehmer> contactList = new List<tblTeilnehmer>();
            contactList = centralTempDataStore.Instance().xpTeilnehmerIntern.ToList();

            return contactList;
        }

        /// <summary>
        /// Returns the first cached contact whose Nachname equals name by ordinal, case-sensitive
        /// comparison, or null when name is null or empty or nothing matches. Reading Contacts here
        /// loads the cache on first use.
        /// </summary>
        public static tblTeilnehmer FindByName(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            return Contacts.Find(delegate(tblTeilnehmer contact)
            {
                return name.Equals(contact.Nachname);
            });
        }

        /// <summary>
        /// Builds an e-mail object holding the About subject and sender from the resources; it is
        /// not saved here.
        /// </summary>
        public static tblEMails CreateMessageAbout()
        {
            tblEMails message = new tblEMails();
            message.Subject = Properties.Resources.AboutSubj;

            message.From = Properties.Resources.AboutFrom;

            return message;
        }
        /// <summary>
        /// Backing field of UseInternalSchedulerData; it is public as well, so both names change
        /// the same value.
        /// </summary>
        public static bool useInternalSchedulerData = false;

        /// <summary>
        /// Set only when one of the appointment methods has to create the main timeline entry; it
        /// stays null when the entry is found in the database.
        /// </summary>
        public static tblKursTimelineMainEntry calenderMainTimeline = null;



        /// <summary>
        /// Last appointment list returned by refreshAppointments or CalenderAppointments.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<tblKursTimeline> calenderAppointments = null;

        /// <summary>
        /// Finds the main timeline entry whose GUID is stored in the settings and returns its
        /// KursTimeLine appointments, also storing them in calenderAppointments. Without a
        /// configured GUID it shows a hint on window and returns null; the cast needs window to be
        /// an IWin32Window or null. When no entry exists, it creates and saves one plus a 15-minute
        /// initial appointment starting now and linked to that entry.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<tblKursTimeline> refreshAppointments(object window)
        {

            string strGuidString = MITETOR.classes.publicProperties.Instance().PropertiesClass.GuidInternalCourses;
            if (string.IsNullOrEmpty(strGuidString))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show((IWin32Window)window, "Bitte hinterlegen Sie eine Guid ID in den Programmeinstellungen. Eine mögliche ID wäre: '7b485d9a-b6d8-40f8-a245-9379043e0095'");
                return null;
            }

            var v = dbLookUp.getMaintimelineByGuid(strGuidString);
            if (v == null)
            {
                v = new tblKursTimelineMainEntry();
                // new Guid(string) throws FormatException when the setting is not a valid GUID.
                v.GuidKursID = new Guid(strGuidString);
                v.BruttoPreis = 0;
                v.DisplayedKursName = "internal Appointments";

                v.KursIDReftblKursPool = null;
                v.Kursname = "internal Appointments";
                v.Kursnummer = "internal001";
                v.KursRaumID = null;
                v.repGuid = new Guid().ToString();
                v.Status = buchungsStatus.geplant;
                v.Save();
                calenderMainTimeline = v;

                tblKursTimeline tl = new tblKursTimeline();
                tl.StartTime = DateTime.Now;
                tl.EndTime = DateTime.Now.AddMinutes(15);
                // Links the initial appointment to the main entry that was just saved.
                tl.GuidKursID = v;
                tl.DisplayedKursName = "Initial Eintrag";
                tl.Kursname = "Initial Eintrag";
                tl.isFull = false;
                tl.KursIDReftblKursPool = null;
                tl.Kurskurz = "intern";
                tl.Kursnummer = "intern";
                tl.Save();
            }
            System.Collections.Generic.IEnumerable<tblKursTimeline> kursliste = v.KursTimeLine;
            calenderAppointments = kursliste;
            return kursliste;
        }
        /// <summary>
        /// Same lookup and creation of the main entry as refreshAppointments, but a newly created
        /// entry gets no initial appointment, so the returned list may be empty. It caches the list
        /// in calenderAppointments and returns KursTimeLine read again from the entry.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<tblKursTimeline> CalenderAppointments(object window)
        {

            string strGuidString = MITETOR.classes.publicProperties.Instance().PropertiesClass.GuidInternalCourses;
            if (string.IsNullOrEmpty(strGuidString))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show((IWin32Window)window, "Bitte hinterlegen Sie eine Guid ID in den Programmeinstellungen. Eine mögliche ID wäre: '7b485d9a-b6d8-40f8-a245-9379043e0095'");
                return null;
            }

            var v = dbLookUp.getMaintimelineByGuid(strGuidString);
            if (v == null)
            {
                v = new tblKursTimelineMainEntry();
                v.GuidKursID = new Guid(strGuidString);
                v.BruttoPreis = 0;
                v.DisplayedKursName = "internal Appointments";

                v.KursIDReftblKursPool = null;
                v.Kursname = "internal Appointments";
                v.Kursnummer = "internal001";
                v.KursRaumID = null;
                v.repGuid = new Guid().ToString();
                v.Status = buchungsStatus.geplant;
                v.Save();
                calenderMainTimeline = v;
            }
            System.Collections.Generic.IEnumerable<tblKursTimeline> kursliste = v.KursTimeLine;
            calenderAppointments = kursliste;
            return v.KursTimeLine;
        }


        #region manageConnectedItems
        // Alte Calenderressourcensteuerung
        private static List<tblTeilnehmer> calendarResourcesTable = null;
        /// <summary>
        /// Fills the resource list on first read with the internal participants who are course
        /// leaders or internal staff. The setter and ReloadCalenderResources replace it, and
        /// assigning null makes the next read rebuild it.
        /// </summary>
        public static List<tblTeilnehmer> CalendarResources
        {
            get
            {
                if (calendarResourcesTable == null)
                {
                    calendarResourcesTable = (from x in centralTempDataStore.Instance().xpTeilnehmerIntern where (x.CourseLeader || x.internerMitarbeiter) select x).ToList();
                }
                return calendarResourcesTable;
            }
            set { calendarResourcesTable = value; }
        }

        /// <summary>
        /// Rebuilds the resource list from the internal participant store, adding to leaders and
        /// staff every participant whose TNID is in GetAllPersonsForProject. That list depends on
        /// SelectedProject, so with no project selected only leaders and staff remain.
        /// </summary>
        public static void ReloadCalenderResources()
        {
            List<int> param = GetAllPersonsForProject;
            calendarResourcesTable = (from x in centralTempDataStore.Instance().xpTeilnehmerIntern where (x.CourseLeader || x.internerMitarbeiter || param.Contains(x.TNID)) select x).ToList();
        }

        /// <summary>
        /// As ReloadCalenderResources(), reading the participants through the given session.
        /// </summary>
        public static void ReloadCalenderResources(Session ses)
        {
            // The project ID list is still built by GetAllPersonsForProject on the default
            // session; only the participant query below uses ses.
            List<int> param = GetAllPersonsForProject;
            calendarResourcesTable = (from x in new XPQuery<tblTeilnehmer>(ses) where (x.CourseLeader || x.internerMitarbeiter || param.Contains(x.TNID)) select x).ToList();
        }


        // Neue Calenderressourcensteuerung
        private static List<tblTeilnehmer> calendarResourcesTableProjects = null;

        private static Projects selectedProject = null;
        /// <summary>
        /// Project chosen for the calendar; read by GetAllPersonsForProject and by the
        /// ProjectsDates filter of the project-appointment methods.
        /// </summary>
        public static Projects SelectedProject
        {
            get { return selectedProject; }
            set { selectedProject = value; }
        }

        private static ProjectBaseTemplate selectedBaseTemplate = null;
        public static ProjectBaseTemplate SelectedBaseTemplate
        {
            get { return selectedBaseTemplate; }
            set { selectedBaseTemplate = value; }
        }

        public static bool UseSelecteBaseTemplateAsParent { get; set; }

        public static Session UsedSession { get; set; }

        public static bool UseInternalSchedulerData
        {
            get { return useInternalSchedulerData; }
            set { useInternalSchedulerData = value; }
        }

        /// <summary>
        /// Loads through ses every participant whose TNID is in the list; IDs without a row are
        /// simply absent, and the result order comes from the query rather than from the input
        /// list.
        /// </summary>
        public static List<tblTeilnehmer> GetAllPersonsFromIdList(List<int> teilnehmerIntList, Session ses)
        {
            List<tblTeilnehmer> returnList = new List<tblTeilnehmer>();
            XPQuery<tblTeilnehmer> teilnehmerListQuery = new XPQuery<tblTeilnehmer>(ses);
            return (from c in teilnehmerListQuery where teilnehmerIntList.Contains(c.TNID) select c).ToList();
        }

        /// <summary>
        /// Erstellt eine Liste von eindeutigen gespeicherten Adressen der in ojekte angeführten Teilnehmer
        /// </summary>
        /// <param name="teilnehmerIntList"></param>
        /// <param name="ses"></param>
        /// <returns>eindeutige Email ADressenliste</returns>
        public static List<string> GetAllEmailAdressesFromIDList(List<int> teilnehmerIntList, Session ses)
        {
            List<string> returnList = new List<string>();
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzeErweiterteEmailAuswahlBeiVersand)
            {
            }
            else
            {
                XPQuery<tblContactDetails> teilnehmerListQuery = new XPQuery<tblContactDetails>(DevExpress.Xpo.XpoDefault.Session);
                IQueryable<string> resault = from c in teilnehmerListQuery where teilnehmerIntList.Contains(c.RefTotblTeilnehmerCD.TNID) && globaleWerte.Instance().vergleichsListeEmails.Contains(c.methodName) && !string.IsNullOrEmpty(c.itemContent) && c.itemContent.Length > 5 select c.itemContent;
                returnList.AddRange(resault);
            }
            return returnList;
        }

        /// <summary>
        /// Erstellt eine Liste von allen Teilnehmenden an Projekten zurück
        /// </summary>
        public static List<int> GetAllPersonsForProject
        {
            get
            {
                List<int> allPersonsInProject = new List<int>();
                // Collects the GroupIndex of every participant attached to the selected project
                // and returns the TNIDs of all participants sharing any of those indexes. For
                // example, attached participants in groups 3 and 7 bring in everyone in group 3 or
                // 7. The list is rebuilt on every read and is empty when no project is selected.
                if (SelectedProject != null)
                {
                    IEnumerable<tblTeilnehmer> gr = SelectedProject.AttachedTeilnehmerForProjectReference.Select(c => c);
                    IEnumerable<int> groupindices = gr.Select(c => c.GroupIndex);

                    XPQuery<tblTeilnehmer> teilnehmerListQuery = new XPQuery<tblTeilnehmer>(DevExpress.Xpo.XpoDefault.Session);

                    IQueryable<int> result = from c in teilnehmerListQuery where groupindices.Contains(c.GroupIndex) select c.TNID;
                    allPersonsInProject.AddRange(result.ToList());
                }
                return allPersonsInProject;
            }
        }

        #endregion

        #region ManageFilter

        /// <summary>
        /// Selects which project appointments refreshAppointmentsProjects and
        /// CalenderAppointmentsProjects return, through FilterAppointments.
        /// </summary>
        public enum AppoinmentsFilter
        {
            AllDates,
            ProjectsDates,
            InternalDates,
        }
       
        /// <summary>
        /// Defaults to AllDates, the enum's first value, until set.
        /// </summary>
        public static AppoinmentsFilter FilterAppointments { get; set; } 
        #endregion

        #region manageThisAppointments


        /// <summary>
        /// Last result of the two project-appointment methods; with a filter it is a deferred Where
        /// sequence, evaluated only when enumerated.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<ProjectsAppointment> calenderAppointmentsProjects = null;


        /// <summary>
        /// Neue Calenderressourcensteuerung
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        public static System.Collections.Generic.IEnumerable<ProjectsAppointment> refreshAppointmentsProjects(object window)
        {

            // Looks up or creates the main entry as refreshAppointments does, but the initial
            // appointment created here is a ProjectsAppointment.
            string strGuidString = MITETOR.classes.publicProperties.Instance().PropertiesClass.GuidInternalCourses;
            if (string.IsNullOrEmpty(strGuidString))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show((IWin32Window)window, "Bitte hinterlegen Sie eine Guid ID in den Programmeinstellungen. Eine mögliche ID wäre: '7b485d9a-b6d8-40f8-a245-9379043e0095'");
                return null;
            }

            var v = dbLookUp.getMaintimelineByGuid(strGuidString);
            if (v == null)
            {
                v = new tblKursTimelineMainEntry();
                v.GuidKursID = new Guid(strGuidString);
                v.BruttoPreis = 0;
                v.DisplayedKursName = "internal Appointments";

                v.KursIDReftblKursPool = null;
                v.Kursname = "internal Appointments";
                v.Kursnummer = "internal001";
                v.KursRaumID = null;
                v.repGuid = new Guid().ToString();
                v.Status = buchungsStatus.geplant;
                v.Save();
                calenderMainTimeline = v;

                ProjectsAppointment tl = new ProjectsAppointment();
                tl.StartTime = DateTime.Now;
                tl.EndTime = DateTime.Now.AddMinutes(15);
                tl.GuidKursID = v;
                tl.DisplayedKursName = "Initial Eintrag";
                tl.Kursname = "Initial Eintrag";
                tl.isFull = false;
                tl.KursIDReftblKursPool = null;
                tl.Kurskurz = "intern";
                tl.Kursnummer = "intern";
                tl.Save();
            }

            // AllDates returns ProjectDates unfiltered. InternalDates looks up a Projects object
            // keyed by the same settings GUID and keeps dates whose BaseProject has its ProjectID.
            // ProjectsDates does the same with SelectedProject. When that project is missing or
            // unselected, both fall back to all dates.
            switch (FilterAppointments)
            {
                case AppoinmentsFilter.AllDates:
                    calenderAppointmentsProjects = v.ProjectDates;
                    break;
                case AppoinmentsFilter.InternalDates:
                    // Guid.Parse throws FormatException when the setting is not a valid GUID.
                    Guid internal_project = Guid.Parse(strGuidString);
                    Projects internalProject = DevExpress.Xpo.XpoDefault.Session.GetObjectByKey<Projects>(internal_project);

                    if (internalProject == null)
                        calenderAppointmentsProjects = v.ProjectDates;
                    else
                        calenderAppointmentsProjects = v.ProjectDates.Where(x => x.BaseProject != null && x.BaseProject.ProjectID == internalProject.ProjectID);
                    break;
                case AppoinmentsFilter.ProjectsDates:
                    // Copied into a local, so the deferred filter keeps using this project even if
                    // SelectedProject changes before the sequence is enumerated.
                    Projects filterProject = SelectedProject;
                    if (filterProject == null)
                        calenderAppointmentsProjects = v.ProjectDates;
                    else
                        calenderAppointmentsProjects = v.ProjectDates.Where(x => x.BaseProject != null && x.BaseProject.ProjectID == filterProject.ProjectID);
                    break;
            }
            return calenderAppointmentsProjects;
        }


        /// <summary>
        /// Same as refreshAppointmentsProjects, except that a newly created main entry gets no
        /// initial appointment.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<ProjectsAppointment> CalenderAppointmentsProjects(object window)
        {

            string strGuidString = MITETOR.classes.publicProperties.Instance().PropertiesClass.GuidInternalCourses;
            if (string.IsNullOrEmpty(strGuidString))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show((IWin32Window)window, "Bitte hinterlegen Sie eine Guid ID in den Programmeinstellungen. Eine mögliche ID wäre: '7b485d9a-b6d8-40f8-a245-9379043e0095'");
                return null;
            }

            var v = dbLookUp.getMaintimelineByGuid(strGuidString);
            if (v == null)
            {
                v = new tblKursTimelineMainEntry();
                v.GuidKursID = new Guid(strGuidString);
                v.BruttoPreis = 0;
                v.DisplayedKursName = "internal Appointments";

                v.KursIDReftblKursPool = null;
                v.Kursname = "internal Appointments";
                v.Kursnummer = "internal001";
                v.KursRaumID = null;
                v.repGuid = new Guid().ToString();
                v.Status = buchungsStatus.geplant;
                v.Save();
                calenderMainTimeline = v;
            }

            switch (FilterAppointments)
            {
                case AppoinmentsFilter.AllDates:
                    calenderAppointmentsProjects = v.ProjectDates;
                    break;
                case AppoinmentsFilter.InternalDates:
                    Guid internal_project = Guid.Parse(strGuidString);
                    Projects internalProject = DevExpress.Xpo.XpoDefault.Session.GetObjectByKey<Projects>(internal_project);

                    if (internalProject == null)
                        calenderAppointmentsProjects = v.ProjectDates;
                    else
                        calenderAppointmentsProjects = v.ProjectDates.Where(x => x.BaseProject != null && x.BaseProject.ProjectID == internalProject.ProjectID);
                    break;
                case AppoinmentsFilter.ProjectsDates:
                    Projects filterProject = SelectedProject;
                    if (filterProject == null)
                        calenderAppointmentsProjects = v.ProjectDates;
                    else
                        calenderAppointmentsProjects = v.ProjectDates.Where(x => x.BaseProject != null && x.BaseProject.ProjectID == filterProject.ProjectID);
                    break;
            }

            return calenderAppointmentsProjects;
        }


        /// <summary>
        /// Neue Calenderressourcensteuerung
        /// </summary>
        public static List<tblTeilnehmer> CalendarResourcesProjects
        {
            get
            {
                // Never returns null: a null backing list, including one assigned through the
                // setter, is replaced by an empty list on the next read.
                if (calendarResourcesTableProjects == null)
                {
                    calendarResourcesTableProjects = new List<tblTeilnehmer>();
                }
                return calendarResourcesTableProjects;
            }
            set { calendarResourcesTableProjects = value; }
        }
        #endregion


        private static System.Data.DataTable calendarAppointmentsTable = null;

        public DataHelper()
        {
        }

        /// <summary>
        /// Searches from the startup path for data\Mail.xml, reads it into a new DataSet and
        /// returns the table with the given name. It returns null when the search yields an empty
        /// name, and DataSet.Tables also gives null when the file has no such table.
        /// </summary>
        private static System.Data.DataTable CreateDataTable(string table)
        {
            System.Data.DataSet dst = new System.Data.DataSet();

            string fileName = DevExpress.Utils.FilesHelper.FindingFileName(System.Windows.Forms.Application.StartupPath, @"data\Mail.xml");
            if (fileName != string.Empty)
            {
                FileInfo fi = new FileInfo(fileName);
                dst.ReadXml(fi.FullName);
                return dst.Tables[table];
            }
            else
                return null;

        }
    }
    /// <summary>
    /// Creates random sample tasks. Its customer list is copied from the internal participant store
    /// once, when the class is first used.
    /// </summary>
    public class TaskGenerator
    {
        /// <summary>
        /// One shared generator, so all tasks draw from a single random sequence.
        /// </summary>
        static Random rndGenerator = new Random();
        /// <summary>
        /// How many times GenerateTasks repeats the office subjects.
        /// </summary>
        public static int CustomerCount = 10;
        static List<tblTeilnehmer> customers = centralTempDataStore.Instance().xpTeilnehmerIntern.ToList();
        public static List<tblTeilnehmer> Customers
        {
            get { return customers; }
        }
        /// <summary>
        /// Returns contacts[index] only if it has a PassbildByte value and is not already in
        /// customers by ==, otherwise null. An index outside contacts throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        static tblTeilnehmer GetCustomer(int index, List<tblTeilnehmer> customers, List<tblTeilnehmer> contacts)
        {
            tblTeilnehmer newCustomer = contacts[index];
            if (newCustomer.PassbildByte == null)
                return null;

            foreach (tblTeilnehmer customer in customers)
                if (customer == newCustomer)
                    return null;

            return newCustomer;
        }


        /// <summary>
        /// Creates a task whose creation time lies 0 to 95 hours before now and derives its status,
        /// dates, priority and assignee from that age and one random number from 0 to 9, then saves
        /// it on the given session.
        /// </summary>
        public static ProjectsTask CreateTask(string subject, TaskCategory category, Session session)
        {
            ProjectsTask task = new ProjectsTask(subject, category, DateTime.Now.AddHours(-rndGenerator.Next(4 * 24)), session);

            // Set the task & progress properties
            int rndStatus = rndGenerator.Next(10);
            // Above 12 hours of TimeDiff the task gets a start date; above 80 hours (3 * 24 + 8)
            // it is completed, otherwise it is in progress with 0 to 80 percent in steps of 10.
            if (task.TimeDiff.TotalHours > 12)
            {
                if (task.TimeDiff.TotalHours > 3 * 24 + 8)
                {
                    task.Status = TaskStatus.Completed;
                }
                else
                {
                    task.Status = TaskStatus.InProgress;
                    task.PercentComplete = rndGenerator.Next(9) * 10;
                }
                // Start date is the creation time plus 0 to 719 minutes, cut to midnight.
                task.StartDate = task.CreatedDate.AddMinutes(rndGenerator.Next(12 * 60)).Date;
            }
            // Every rndStatus except 5 sets a due date 114 - 9 * rndStatus hours after creation,
            // cut to the date: 0 gives 114 hours, 9 gives 33.
            if (rndStatus != 5)
                task.DueDate = task.CreatedDate.AddHours(90 - rndStatus * 9 + 24).Date;
            // A rndStatus of 9 means high priority and 0 to 2 mean low; the other values keep the
            // default.
            if (rndStatus > 8)
                task.Priority = TaskPriority.High;
            if (rndStatus < 3)
                task.Priority = TaskPriority.Low;
            // Only in-progress tasks change here: 6 defers them, and 4 with less than 40 percent
            // done marks them waiting on someone else.
            if (rndStatus == 6 && task.Status == TaskStatus.InProgress)
                task.Status = TaskStatus.Deferred;
            if (rndStatus == 4 && task.Status == TaskStatus.InProgress && task.PercentComplete < 40)
                task.Status = TaskStatus.WaitingOnSomeoneElse;
            // Office tasks get a random customer unless rndStatus is 7 or the customer list is
            // empty.
            if (task.Category == TaskCategory.Office && rndStatus != 7 && Customers.Count > 0)
                task.AssignTo = Customers[rndGenerator.Next(Customers.Count)];

            // Set CompletedDate
            if (task.Status == TaskStatus.Completed)
            {
                // A completed task without a start date gets the creation time plus 12 hours, cut
                // to the date; completion falls 24 to 71 hours after the start.
                if (!task.StartDate.HasValue)
                    task.StartDate = task.CreatedDate.AddHours(12).Date;
                task.CompletedDate = task.StartDate.Value.AddHours(rndGenerator.Next(48) + 24);
            }
            task.Save();
            return task;
        }
    }


}
