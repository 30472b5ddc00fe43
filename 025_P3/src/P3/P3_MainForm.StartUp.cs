/*
 * Builds the main form and runs the whole startup sequence in its constructor. It checks the
 * licence and serial number, reads the settings profile and opens a login-time session whose kind
 * depends on the configured server type. It then shows the login dialog, loads the user's rights
 * and works out the database profile. With that profile set, it fills the shared data stores,
 * creates the sessions the other modules use, closes the login-time session and starts the
 * background refresh timer. Each failing step either ends the process or shows a message and
 * carries on, so later steps may run on data that did not load.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.FluentDesignSystem;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using IronOcr;
using k3Projects;
using MITETOR;
using MITETOR.classes;
using KursOrganizer;
using K3Daten;
using K3Daten.Data;
using K3ExtendedSearch;
using Lokalisierung.ImportLokal;
using LizenzCheck;
using Obravio;
using OfficeOpenXml;
using P3;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Principal;
using System.ServiceModel;
using System.Timers;
using System.Windows.Forms;
using XmlFiles;
using Timer = System.Windows.Forms.Timer;

namespace P3
{
    public partial class P3_MainForm : FluentDesignForm, K3Daten.ISubject, k3Projects.Ip3ProjectConnector
    {
        /// <summary>
        /// Run only on the MSSQL and MSSQLI paths. ID is an identity primary key, and
        /// OptimisticLockField and GCRecord are the columns XPO uses for optimistic locking and
        /// deferred deletion. A CREATE TABLE on an existing table throws, and the callers swallow
        /// that exception.
        /// </summary>
        private const string CreateToDoListsForCoursesSql = @"CREATE TABLE [ToDoListsForCourses](
    [CourseReference] [varchar](255) NULL,
    [ClosedCase] [bit] NULL,
    [FullFillmentInPercentage] [money] NULL,
    [FixedScheduledDate] [datetime] NULL,
    [UsedOutPut] [int] NULL,
    [DoneBy] [nvarchar](400) NULL,
    [Description] [nvarchar](500) NULL,
    [DescriptionEN] [nvarchar](500) NULL,
    [DescriptionIT] [nvarchar](500) NULL,
    [DescriptionFR] [nvarchar](500) NULL,
    [valueType] [int] NULL,
    [Value] [nvarchar](max) NULL,
    [isRequired] [bit] NULL,
    [isMutliSelectable] [bit] NULL,
    [listItems] [nvarchar](800) NULL,
    [listItemsEN] [nvarchar](800) NULL,
    [listItemsFR] [nvarchar](800) NULL,
    [listItemsIT] [nvarchar](800) NULL,
    [ID] [int] IDENTITY(1,1) NOT FOR REPLICATION NOT NULL,
    [repGuid] [nvarchar](100) NULL,
    [ToDoListDaysBeforeCourseStart] [int] NULL,
    [ToDoListDaysBeforeCourseEnds] [int] NULL,
    [AttachedGroups] [nvarchar](800) NULL,
    [AttachedUsers] [nvarchar](800) NULL,
    [OptimisticLockField] [int] NULL,
    [GCRecord] [int] NULL,
    PRIMARY KEY ([ID])
); ";

        /// <summary>
        /// Runs together with the to-do table script on the same two server paths, keyed by the
        /// BaseID uniqueidentifier. It is not run for WCF, MySQL or Access.
        /// </summary>
        private const string CreateProjectsAppointmentSql = @"CREATE TABLE [ProjectsAppointment] (
    [BaseID] [UNIQUEIDENTIFIER] NOT NULL,
    [EndTime] [DATETIME] NULL DEFAULT NULL,
    [StartTime] [DATETIME] NULL DEFAULT NULL,
    [StatusInternalAppointments] [INT] NULL DEFAULT NULL,
    [ResourceIDs] [NVARCHAR](max) NULL DEFAULT NULL,
    [GuidKursID] [varchar](255) NULL,
    [AppointmentLocation] [NVARCHAR](100) NULL DEFAULT NULL,
    [KursRaumID] [INT] NULL DEFAULT NULL,
    [RecurrenceStore] [NVARCHAR](max) NULL DEFAULT NULL,
    [ReminderStore] [NVARCHAR](max) NULL DEFAULT NULL,
    [AppType] [INT] NULL DEFAULT NULL,
    [Label] [INT] NULL DEFAULT NULL,
    [allDay] [BIT] NULL DEFAULT NULL,
    [Kursnummer] [NVARCHAR](50) NULL DEFAULT NULL,
    [Kursname] [NVARCHAR](255) NULL DEFAULT NULL,
    [KursOrtID] [INT] NULL DEFAULT NULL,
    [isFull] [BIT] NULL DEFAULT NULL,
    [KursIDReftblKursPool] [INT] NULL DEFAULT NULL,
    [Kurskurz] [NVARCHAR](255) NULL DEFAULT NULL,
    [DisplayedKursName] [NVARCHAR](255) NULL DEFAULT NULL,
    [SchedulerMemoPlainText] [NVARCHAR](max) NULL DEFAULT NULL,
    [SchedulerMemo] [NVARCHAR](max) NULL DEFAULT NULL,
    [notContinued] [BIT] NULL DEFAULT NULL,
    PRIMARY KEY([BaseID])
);
";

        /// <summary>
        /// Starts as an empty instance.
        /// </summary>
        public LegacyData dsL = new LegacyData();

        private System.Timers.Timer timer = new System.Timers.Timer();

        public CProperties MainProps = null;

        /// <summary>
        /// Same path that the Legacy.xml error handler further down deletes when the legacy
        /// definitions cannot be read.
        /// </summary>
        readonly string file = Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "xml\\pro.pop");

        KursOrganizer.UserProperties UserPropertiesFile = null;

        public List<string> docsToDeleteOnClose = new List<string>();

        /// <summary>
        /// Copied into globaleWerte.NutzeWebShop after the data files are read, and stays false
        /// unless other code sets it.
        /// </summary>
        public bool useWebShop = false;

        /// <summary>
        /// Login-time session, created per server type. It is used for table creation and the user
        /// lookup, then disconnected, its identity map dropped and disposed near the end of
        /// startup, so it must not be used after that point.
        /// </summary>
        private Session webSession = null;

        private Projects SelectedProjectFromMainMenu = null;

        /// <summary>
        /// Filled by selectUser after the login dialog. A null result ends the process.
        /// </summary>
        private tbl_login selLoginUser = null;

        private readonly WebProxy wp = new WebProxy();

        private DataTable dtSerial = new DataTable();

        /// <summary>
        /// Stays true for the whole constructor and is cleared only after the StyleChanged handler
        /// is attached, so it marks the span of initial setup.
        /// </summary>
        private bool InitLookAndFeelSetting = true;
        
        private int ObservationCounterP = 0;
        
        private int ObservationCounterC = 0;

        private readonly globaleWerte globData = globaleWerte.Instance();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// With GlobalizationMode true, only InitializeComponent runs. The localization instance,
        /// the login, the database and all data loading are skipped, and pLocal stays unset.
        /// </summary>
        public P3_MainForm(bool GlobalizationMode = false)
        {
            if(!GlobalizationMode)
            {
                // Must come before InitializeComponent and before the login setup, which reads its
                // imported globals.
                pLocal = CImportLocal.Instance();
            }

      
            InitializeComponent();

            if (!GlobalizationMode)
            {

                
                IronOcr.Installation.LicenseKey = "IRONOCR-LICENSE-KEY-PLACEHOLDER";
                var licenseValid = IronOcr.Installation.IsValidLicense("IRONOCR-LICENSE-KEY-PLACEHOLDER");
              
                // A failed licence check ends the process at once with exit code 0, before any
                // splash screen or database work.
                LizenzCheck.ServiceReference s = new LizenzCheck.ServiceReference();

                if (!s.BuchungsserverLizenzCheck(LizenzCheck.ToolToVerify.BuchungsserverLizensieren))
                {
                    Application.Exit();
                    Environment.Exit(0);
                    return;
                }
                
                // The guard keeps a second wait form from being opened. The same pattern is used
                // each time the wait form is reshown below.
                if (!splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.ShowWaitForm();

                splashScreenManager1.SetWaitFormCaption(TLS_Systemwirdgeladen);

                try
                {
                    // Errors are only shown. If the reader could not be created, the settings
                    // block below fails on psfReader and shows its own message as well.
                    psfReader = new PersistentSettingFileReader();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                try
                {
                    SettingsFileReader reader = new SettingsFileReader();
                    // The settings file is picked by the profile name stored in the persistent
                    // settings, and later steps read it through settings.
                    settings = reader.GetSettingsFile(psfReader.GetProfileName());
                    profileName = psfReader.GetProfileName();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                try
                {
                    bool connected = XpoDefault.Session.IsConnected;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                splashScreenManager1.SetWaitFormDescription(TLS_Seriennummerpruefen);

                try
                {
                    // A failed serial check calls setEmailData(false) and returns from the
                    // constructor, so the login, the database setup and all data loading are
                    // skipped. An exception here is only shown and startup goes on.
                    if (!checkKOSerial())
                    {
                        setEmailData(false);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                try
                {
                    // The login form is a shared instance. It is set up with the imported
                    // "Form_Login" strings, the last name from the localization instance and the
                    // product name.
                    pLogin = Datenbank.Login.frm_login.Instance();
                    pLogin.Setup(pLocal.ImportGlobals("Form_Login"), pLocal.get_lastName, globaleWerte.Instance().Produktname);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                // In the FENVEVIA branch the form's background image is cleared, so the login form
                // below also gets none.
                if (K3Daten.globaleWerte.Instance().VertriebDurch == K3Daten.globaleWerte.vertrieb.FENVEVIA)
                {
                    Text = K3Daten.globaleWerte.Instance().Produktname;
                    splashScreenManager1.SetWaitFormCaption(K3Daten.globaleWerte.Instance().Produktname + " arbeitet...");
                    BackgroundImage = null;
                }
                else
                {
                    Text = globaleWerte.Instance().Produktname; 
                    splashScreenManager1.SetWaitFormCaption(K3Daten.globaleWerte.Instance().Produktname + " arbeitet...");
                }

                // Runs after the if/else above, so for Professional1 it sets the same title and
                // caption again.
                if (K3Daten.globaleWerte.Instance().VertriebDurch == K3Daten.globaleWerte.vertrieb.Professional1)
                {
                    Text = K3Daten.globaleWerte.Instance().Produktname;
                    splashScreenManager1.SetWaitFormCaption(K3Daten.globaleWerte.Instance().Produktname + " arbeitet...");

                }

                // The login form takes whatever background the main form has now, which is null in
                // the FENVEVIA case.
                pLogin.BackgroundImage = BackgroundImage;
                pLogin.setBackgroundImage();

                splashScreenManager1.SetWaitFormDescription(K3Daten.TranslationStrings.TLS_DatenbankInitialisierung);

                // Picks the login-time data layer from the server type string. A type that matches
                // no case creates no connection and leaves webSession null.
                switch (settings.GetServerType())
                {                   
                    case "WCF":
                        // For WCF an XPO reflection dictionary is built from this assembly, and
                        // the session runs over a data store fetched from the WCF endpoint. No
                        // tables are created on this path.
                        DevExpress.Xpo.Metadata.XPDictionary indictionarymapping = new DevExpress.Xpo.Metadata.ReflectionDictionary();
                        indictionarymapping.GetDataStoreSchema(Assembly.GetExecutingAssembly());
                  
                        dataLayer = new DevExpress.Xpo.SimpleDataLayer(Datenbank.WCFServices.EndPointHelper.GetDataStore(settings.GetServerNameAlternative));
                        webSession = new Session(dataLayer);                       
                        break;
                    case "MSSQL":
                        if (settings.GetDbPort() == "1443")
                            dbConnectInit = new Datenbank.MSSQL.CMSSQL(settings.GetServerNameAlternative, settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(), settings.GetMediaDatabase(), settings.GetDbPort());
                        else
                            dbConnectInit = new Datenbank.MSSQL.CMSSQL(settings.GetServerNameAlternative, settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(), settings.GetMediaDatabase(), settings.GetDbPort());

                        // The session runs on the data layer supplied by the MSSQL connection
                        // object, which is kept in dbConnectInit for the profile step and closed
                        // again in the finally block.
                        webSession = new Session(dbConnectInit.dbSessionDL());

                        // Create the table if it doesn't exist
                        try
                        {
                            // Each script has its own try, so an existing to-do table does not
                            // stop the appointment table from being created.
                            webSession.ExecuteQuery(CreateToDoListsForCoursesSql);
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            webSession.ExecuteQuery(CreateProjectsAppointmentSql);
                        }
                        catch (Exception)
                        {
                        }

                        break;
                    // Same steps as MSSQL, with the MSSQLI connection class.
                    case "MSSQLI":
                        if (settings.GetDbPort() == "1443")
                            dbConnectInit = new Datenbank.MSSQLI.CMSSQLI(settings.GetServerNameAlternative, settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(), settings.GetMediaDatabase(), settings.GetDbPort());
                        else
                            dbConnectInit = new Datenbank.MSSQLI.CMSSQLI(settings.GetServerNameAlternative, settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(), settings.GetMediaDatabase(), settings.GetDbPort());

                        webSession = new Session(dbConnectInit.dbSessionDL());

                        // Create the table if it doesn't exist
                        try
                        {
                            webSession.ExecuteQuery(CreateToDoListsForCoursesSql);
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            webSession.ExecuteQuery(CreateProjectsAppointmentSql);
                        }
                        catch (Exception)
                        {
                        }


                        break;
                    case "MySQL":

                        try
                        {

                            // Null and empty alternate addresses both fall back to the plain
                            // server name.
                            if (settings.alternateAdress != null)
                            {
                                if (settings.alternateAdress != string.Empty)
                                {
                                    // Only the host part of the URI is resolved through DNS. Its
                                    // port and path are discarded, and the first address returned
                                    // replaces the server name used for the connection.
                                    Uri myUri = new Uri(settings.alternateAdress);
                                    IPHostEntry hostInfo = Dns.GetHostEntry(myUri.Host);
                                    settings.GetServerNameAlternative = hostInfo.AddressList[0].ToString();
                                }
                                else
                                {
                                    settings.GetServerNameAlternative = settings.GetServerName();
                                }
                            }
                            else
                            {
                                settings.GetServerNameAlternative = settings.GetServerName();
                            }

                            if (settings.GetDbPort().StartsWith("33"))
                                dbConnectInit = new Datenbank.MySQL.CMySQL(settings.GetServerNameAlternative, settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(), settings.GetMediaDatabase(), settings.GetDbPort());
                            else
                                dbConnectInit = new Datenbank.MySQL.CMySQL(settings.GetServerNameAlternative, settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(), settings.GetMediaDatabase(), settings.GetDbPort());


                            webSession = new Session(dbConnectInit.dbSessionDL());
                        }
                        catch (Exception ex)
                        {

                            // Any failure on the MySQL path, including a DNS lookup that fails, is
                            // only shown with the instance error text, and webSession stays as it
                            // was.
                            XtraMessageBox.Show(TLS_Instanzierungsfehler + ex.Message);

                        }

                        break;
                    case "Access":


                        try
                        {
                            // A configured path is passed to the Access class, and an empty path
                            // uses its constructor without one. In both cases ".mdb" is appended
                            // to the database and media names.
                            if (settings.GetDBPath() != "")
                            {
                                dbConnectInit = new Datenbank.Access.CAccess(settings.GetDatabase() + ".mdb", settings.GetMediaDatabase() + ".mdb", settings.GetDBPath());
                            }
                            else
                            {
                                dbConnectInit = new Datenbank.Access.CAccess(settings.GetDatabase() + ".mdb", settings.GetMediaDatabase() + ".mdb");
                            }
                        }
                        catch
                        {
                            // On failure the connection is made again without a path. Only this
                            // path creates the Access session, and only when there is none or it
                            // is not connected.
                            XtraMessageBox.Show("Prerequisit Performance... (.mdb)");
                            dbConnectInit = new Datenbank.Access.CAccess(settings.GetDatabase() + ".mdb", settings.GetMediaDatabase() + ".mdb");

                            if (webSession == null || !webSession.IsConnected)
                                webSession = new Session(dbConnectInit.dbSessionDL(true));
                        }

                        break;
                    default:
                        break;
                }

                // The wait form is closed first so it does not cover the modal login dialog, which
                // is forced to the front and kept on top.
                splashScreenManager1.CloseWaitForm();
                pLogin.BringToFront();
                pLogin.TopMost = true;

                // Any result other than OK, including closing the dialog, ends the process.
                if (pLogin.ShowDialog(this) == DialogResult.OK)
                {

                }
                else
                {
                    Application.Exit();
                    Environment.Exit(0);
                    return;
                }

                if (!splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.ShowWaitForm();

                splashScreenManager1.SetWaitFormDescription(TLS_Propertiesladen);

                // Localization runs only after a successful login.
                this.LocalizeNow();

                var userToken = new XPQuery<tbl_login>(webSession);

                try
                {
                    var user = userToken.Where(c => c.Passwort == pLogin.get_pwd && c.Loginname == pLogin.get_user).FirstOrDefault();
                }
                catch
                {
                }

                // For any adjusted country code other than German, the project module's language
                // is switched to Source.
                if (K3Daten.LocalizeExtension.AdjustedCountryCode != Obravio.MyLanguage.Deutsch)
                    k3Projects.AuthProvider.Language = k3Projects.AuthProvider.supportedLanguages.Source;

                // Releases the topmost setting that was forced before the dialog, so later windows
                // can cover the login form.
                pLogin.TopMost = false;

                // The user's rights and workspaces come from the selected account. The
                // null-conditional calls pass null when no account was found, before the null
                // check below ends the process.
                selLoginUser = selectUser(selLoginUser, webSession);
                MITETOR.classes.Benutzerrechte.Instance().load(selLoginUser?.PropertiesFile);
                LoadWorkSpaces(selLoginUser?.WorkSpacesP3);
                
                // Stored as 0 when no account was selected.
                StorageHolder.LoggedInUserAccount = selLoginUser?.id_user ?? 0;
                if (selLoginUser != null)
                {
                    setEmailData(true);
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                        if (splashScreenManager1.IsSplashFormVisible)
                            splashScreenManager1.CloseWaitForm();
                    Application.Exit();
                    Environment.Exit(0);
                }

                // Decides the database profile in one of three ways. For the admin login on the
                // listed MAC it is built from the settings. Otherwise it comes from the account's
                // stored DBVerbindung bytes when present, and from the settings when they are
                // absent. Any exception in this block falls to the catch, which also builds the
                // profile from the settings.
                try
                {
                    string x = K3Daten.HelperClassStreamHelper.GetMac();

                    if (selLoginUser.Loginname == "admin" && K3Daten.HelperClassStreamHelper.GetMac() == "00FF1D413E14")
                    {
                        dbconnect = dbConnectInit;
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1 = new MITETOR.classes.CBenutzerkonto();
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.abweichenderPort = settings.GetDbPort();
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Benutzername = settings.GetDbUser();
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Datenbankname = settings.GetDatabase();

                        // These checks run in order and a later match overwrites an earlier one.
                        // For "MSSQLI", the lowercase "mssqli" contains "mssql", so the type is
                        // first set to MSSQL2000 and then to MSSQLI.
                        if (settings.GetServerType().ToLower().Contains("mysql"))
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MySQL;

                        if (settings.GetServerType().ToLower().Contains("mssql"))
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MSSQL2000;

                        if (settings.GetServerType().ToLower().Contains("mssqli"))
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MSSQLI;

                        if (settings.GetServerType().ToLower().Contains("acce"))
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MSAccess;

                        if (settings.GetServerType().ToLower().Contains("postgr"))
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.Postgres;
                        
                        if (settings.GetServerType().ToLower().Contains("wcf"))
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.WCF;

                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.MediaDataBase = settings.GetMediaDatabase();
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Passwort = settings.GetDbPassword();
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.PfadZurDatenbank = settings.GetDBPath();
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.ServerAdresse = settings.GetServerName();
                    }
                    else
                    {
                        if (selLoginUser.DBVerbindung != null)
                        {
                            using (MemoryStream stream = new MemoryStream(selLoginUser.DBVerbindung))
                            {
                                stream.Position = 0;

                                // The binder is given the expected profile type before the stored
                                // bytes are deserialized into the shared profile.
                                bformatter = new BinaryFormatter();
                                bformatter.Binder = new StoredDataBinder(typeof(MITETOR.classes.CBenutzerkonto));

                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1 = (MITETOR.classes.CBenutzerkonto)bformatter.Deserialize(stream);
                                stream.Close();
                                stream.Dispose();


                                // A deserialized Access profile without a database name is thrown
                                // away and rebuilt from the settings. Any other deserialized
                                // profile is kept as it is and dbconnect is not reassigned.
                                if (MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp == CBenutzerkonto.Datenbanken.MSAccess && string.IsNullOrEmpty(MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Datenbankname))
                                {
                                    dbconnect = dbConnectInit;
                                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1 = new MITETOR.classes.CBenutzerkonto();
                                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.abweichenderPort = settings.GetDbPort();
                                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Benutzername = settings.GetDbUser();
                                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Datenbankname = settings.GetDatabase();
                                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.MediaDataBase = settings.GetMediaDatabase();

                                    if (settings.GetServerType().ToLower().Contains("mysql"))
                                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MySQL;

                                    if (settings.GetServerType().ToLower().Contains("mssql"))
                                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MSSQL2000;

                                    if (settings.GetServerType().ToLower().Contains("mssqli"))
                                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MSSQLI;

                                    if (settings.GetServerType().ToLower().Contains("acce"))
                                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MSAccess;

                                    if (settings.GetServerType().ToLower().Contains("sqlite"))
                                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.SQLite;

                                    if (settings.GetServerType().ToLower().Contains("wcf"))
                                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.WCF;

                                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Passwort = settings.GetDbPassword();
                                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.PfadZurDatenbank = settings.GetDBPath();
                                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.ServerAdresse = settings.GetServerName();
                                }
                            }
                        }
                        else
                        {
                            // An account with no stored connection bytes gets a profile built from
                            // the settings, with the same ordered type checks as above.
                            dbconnect = dbConnectInit;
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1 = new MITETOR.classes.CBenutzerkonto();
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.abweichenderPort = settings.GetDbPort();
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Benutzername = settings.GetDbUser();
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Datenbankname = settings.GetDatabase();
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.MediaDataBase = settings.GetMediaDatabase();

                            if (settings.GetServerType().ToLower().Contains("mysql"))
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MySQL;

                            if (settings.GetServerType().ToLower().Contains("mssql"))
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MSSQL2000;

                            if (settings.GetServerType().ToLower().Contains("mssqli"))
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MSSQLI;

                            if (settings.GetServerType().ToLower().Contains("acce"))
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MSAccess;

                            if (settings.GetServerType().ToLower().Contains("postgr"))
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.Postgres;

                            if (settings.GetServerType().ToLower().Contains("sqlite"))
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.SQLite;
                            
                            if (settings.GetServerType().ToLower().Contains("wcf"))
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.WCF;

                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Passwort = settings.GetDbPassword();
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.PfadZurDatenbank = settings.GetDBPath();
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.ServerAdresse = settings.GetServerName();
                        }

                    }
                }
                catch
                {
                    // Fallback for any exception above, including a null account or a
                    // deserialization error. The profile is built from the settings.
                    dbconnect = dbConnectInit;
                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1 = new MITETOR.classes.CBenutzerkonto();
                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.abweichenderPort = settings.GetDbPort();
                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Benutzername = settings.GetDbUser();
                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Datenbankname = settings.GetDatabase();

                    if (settings.GetServerType().ToLower().Contains("mysql"))
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MySQL;

                    if (settings.GetServerType().ToLower().Contains("mssql"))
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MSSQL2000;

                    if (settings.GetServerType().ToLower().Contains("mssqli"))
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MSSQLI;

                    if (settings.GetServerType().ToLower().Contains("acce"))
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.MSAccess;

                    if (settings.GetServerType().ToLower().Contains("postgr"))
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.Postgres;

                    if (settings.GetServerType().ToLower().Contains("sqlite"))
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.SQLite;
                    
                    if (settings.GetServerType().ToLower().Contains("wcf"))
                        MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp = CBenutzerkonto.Datenbanken.WCF;

                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.MediaDataBase = settings.GetMediaDatabase();
                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Passwort = settings.GetDbPassword();
                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.PfadZurDatenbank = settings.GetDBPath();
                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.ServerAdresse = settings.GetServerName();
                }
                finally
                {
                    // Runs on every path, after the shared profile has been decided.
                    setdbConnect();

                    try
                    {
                        // Closes the login-time connection held by dbConnectInit for the SQL
                        // Server types. If the cast gives null or the close throws, the exception
                        // is swallowed. The other types need nothing closed here.
                        switch (MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp.ToString())
                        {
                            case "Postgres":
                                break;
                            case "MSSQL":
                                (dbConnectInit as Datenbank.MSSQL.CMSSQL).g_connect.Close();
                                (dbConnectInit as Datenbank.MSSQL.CMSSQL).g_connect.Dispose();
                                break;
                            case "MSSQLI":
                                (dbConnectInit as Datenbank.MSSQLI.CMSSQLI).g_connect.Close();
                                (dbConnectInit as Datenbank.MSSQLI.CMSSQLI).g_connect.Dispose();
                                break;
                            case "MySQL":
                                break;
                            case "Access":
                                break;
                            default:
                                break;
                        }
                    }
                    catch
                    {
                    }
                }


                // Needs the connection set up by setdbConnect, so it must stay after the profile
                // step.
                K3Daten.Data.centralTempDataStore.loadFieldList();

                getFilesFromDataStore();

                if (HelperClassStreamHelper.WebIsConnected(false))
                {
                    globaleWerte.Instance().NutzeWebShop = useWebShop;
                    globaleWerte.Instance().WebConnect = dbConnectWeb;
                }
                else
                {
                    globaleWerte.Instance().NutzeWebShop = useWebShop;
                    globaleWerte.Instance().WebConnect = dbConnectWeb;
                }

                try
                {
                    // The legacy definitions are read from xml\Legacy.xml next to the assembly and
                    // published through globaleWerte. On failure pro.pop is deleted and a message
                    // is shown, but startup goes on.
                    dsLegacy.ReadXml(Path.Combine(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "xml"), "Legacy.xml"));
                    globaleWerte.Instance().dsLegacy = dsLegacy;
                }
                catch (Exception ex)
                {
                    string pfadPop = Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "xml\\pro.pop");

                    FileInfo fl = new FileInfo(pfadPop);

                    if (fl.Exists)
                        fl.Delete();

                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message + TLS_Fehlerwirdbehoben);
                }

                setProps();

                UserIdent.Company = MITETOR.classes.publicProperties.Instance().PropertiesClass.NameDesKunden;
                UserIdent.User = Datenbank.Login.frm_login.Instance().User;

                // Both variable lists are filled from dsLegacy, so they depend on the read above
                // having worked.
                K3Daten.VarList.Instance().addCompleteList(dsLegacy);
                K3Daten.VarListExtended.Instance().addCompleteList(dsLegacy);
                // GuidInternalCourses is set after load() so the value read from storage does not
                // replace it.
                MITETOR.classes.publicProperties.Instance().load();
                MITETOR.classes.publicProperties.Instance().PropertiesClass.GuidInternalCourses = "7b485d9a-b6d8-40f8-a245-9379043e0095";
                CHelperClasses.setPropsTextEdit(MainProps);
                K3Daten.nations.fillNationsList();

                // K3InternalUse is true only when MainProps.K3InternalPWD equals the constant, and
                // false for any other value.
                if (MainProps.K3InternalPWD != "INTERNAL-PASSWORD-PLACEHOLDER")
                    MITETOR.classes.publicProperties.Instance().PropertiesClass.K3InternalUse = false;
                else
                    MITETOR.classes.publicProperties.Instance().PropertiesClass.K3InternalUse = true;

                // The region used by the booking methods comes from the culture of the thread
                // running the constructor.
                K3Daten.BookingMethods.ri = new System.Globalization.RegionInfo(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);
                
                try
                {
                    // A failure while loading the accounting classes is ignored, and startup goes
                    // on without them.
                    K3Daten.Data.centralTempDataStore.Instance().loadAccountingClasses();
                }
                catch
                {
                }

                splashScreenManager1.SetWaitFormDescription(TLS_Personendatenuebernehmen);
                K3Daten.Data.centralTempDataStore.Instance().xpTeilnehmerLoad();
                K3Daten.Data.SchedulerInitialzer.InitProjectsSchedulerData();
                K3Daten.Data.centralTempDataStore.Instance().loadDebitoren(XpoDefault.Session);

                K3Daten.finanzdatenEntwertungenLaden leFinanz;

                // Only the matching CProperties value selects the Anzeigen variant. Any other
                // value maps to NichtAnzeigen. The year setting below works the same way with
                // Gesamt as the fallback.
                if (MainProps.FinanzdatenEntwertungenAnzeigen == CProperties.finanzdatenEntwertungenLaden.FinanzdatenEntwertungenAnzeigen)
                    leFinanz = K3Daten.finanzdatenEntwertungenLaden.FinanzdatenEntwertungenAnzeigen;
                else
                    leFinanz = K3Daten.finanzdatenEntwertungenLaden.FinanzdatenEntwertungenNichtAnzeigen;

                K3Daten.finanzdatenLadenMitJahresverhalten jahresbetrachtung;

                if (MainProps.FinanzdatenPerJahrAlsStandardLaden == CProperties.finanzdatenLadenMitJahresverhalten.ladenNachJahr)
                    jahresbetrachtung = K3Daten.finanzdatenLadenMitJahresverhalten.ladenNachJahr;
                else
                    jahresbetrachtung = K3Daten.finanzdatenLadenMitJahresverhalten.Gesamt;

                K3Daten.Data.centralTempDataStore.Instance().loadDataTarife(XpoDefault.Session);

                K3Daten.Data.centralTempDataStore.Instance().loadMails();

                K3Daten.Data.centralTempDataStore.Instance().loadMailsForDifferentEMailMethodNames();

                splashScreenManager1.SetWaitFormDescription(TLS_Kontaktdetailsladen);
                
                K3Daten.Data.centralTempDataStore.Instance().LoadContactDetailsList();                         

                // With extended email selection on, the mails are loaded again with the standard
                // send method and the method-name list is rebuilt afterwards.
                if (MainProps.NutzeErweiterteEmailAuswahlBeiVersand)
                {
                    K3Daten.Data.centralTempDataStore.Instance().loadMails(MITETOR.classes.publicProperties.Instance().PropertiesClass.StandardEMailMethodeFuerDenVersand, true);
                    K3Daten.Data.centralTempDataStore.Instance().loadMailsForDifferentEMailMethodNames();
                }

                K3Daten.Data.centralTempDataStore.Instance().loadPLZs();
                this.Cursor = System.Windows.Forms.Cursors.Default;
                  
                if (!splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.ShowWaitForm();
                
                // UseWorker is false both before and after the appointment load, which receives
                // the two finance options chosen above and the splash manager.
                K3Daten.Data.CashLoaders.Instance().UseWorker = false;
                K3Daten.Data.CashLoaders.Instance().loadCashTermine(jahresbetrachtung, leFinanz, 0, splashScreenManager1);
                K3Daten.Data.CashLoaders.Instance().UseWorker = false;

                splashScreenManager1.SetWaitFormDescription(TLS_Emailswerdensynchronisiert);

                // The logged-in person is looked up by the address-book ID from the rights file
                // loaded after login, so that load must come first.
                k3Projects.AuthProvider.LoggedInPerson = XpoDefault.Session.GetObjectByKey<tblTeilnehmer>(MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile.UserIDAdressbuch);

                // The project module and the email processing each get their own new session, and
                // DataHelper shares the project module's session.
                k3Projects.AuthProvider.UsedSession = K3Daten.globaleWerte.Instance().dbConnect.GetNewSession();
                K3Daten.eMailProcessing.SessionToUse = K3Daten.globaleWerte.Instance().dbConnect.GetNewSession();
                K3Daten.DataHelper.UsedSession = k3Projects.AuthProvider.UsedSession;

                // Emails are copied before the login-time session is torn down. Nothing below may
                // use webSession after this.
                K3Daten.eMailProcessing.copyEmailsToDatabase();
                webSession.Disconnect();
                webSession.DropIdentityMap();
                webSession.Dispose();

                splashScreenManager1.SetWaitFormDescription(TLS_VorbereitungDocumentManager);

                // The QueryControl handler is called directly so the calendar and participants
                // documents get their content during startup.
                windowsUIView1_QueryControl(this, new QueryControlEventArgs(Calender));

                windowsUIView1_QueryControl(this, new QueryControlEventArgs(participantsDocument));               

                InitNotifications();
                AdHocCustomizations();

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                WindowState = FormWindowState.Maximized;

                CommonP3Updates();

                string pfad = K3Daten.streamHelper.AssemblyDirectory;

                // The index service is started only when no process named IndexService is running
                // from this assembly's directory. The search index path is set only when it is
                // started here. Errors such as a MainModule that cannot be read are swallowed.
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzeP3Indizierungsservice)
                {
                    try
                    {
                        var runningProcess = Process.GetProcessesByName("IndexService").FirstOrDefault(p => p.MainModule.FileName.StartsWith(pfad));

                        if (runningProcess == null)
                        {
                            Process.Start(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "IndexService.exe"));
                         
                            K3ExtendedSearch.IndexCreator.path = K3Daten.streamHelper.AssemblyDirectory;
                        }
                    }
                    catch{
                    }
                }

            // The refresh timer is a Windows Forms timer, so OnTimerTickEvent runs on the UI
            // thread.
            Timer kalenderUmsonstTimer = new Timer();

            // Interval is in milliseconds. A configured value under 20000 is replaced by 6000000,
            // which is 100 minutes. For example, 15000 gives 6000000, and 30000 stays 30000.
            if(MITETOR.classes.publicProperties.Instance().PropertiesClass.UpdateIntervallMultiUser < 20000)
                {
                    kalenderUmsonstTimer.Interval = 6000000;
                }
                else
                {
                    kalenderUmsonstTimer.Interval = MITETOR.classes.publicProperties.Instance().PropertiesClass.UpdateIntervallMultiUser;
                }
                
                kalenderUmsonstTimer.Enabled = true;
                kalenderUmsonstTimer.Tick += new System.EventHandler(this.OnTimerTickEvent);

                // The style handler is attached only after the initial setup, and then the flag
                // marking that setup is cleared.
                DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;
                InitLookAndFeelSetting = false;


            }
        }
    }
}
