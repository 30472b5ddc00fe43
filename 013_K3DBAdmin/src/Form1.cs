/*
 * Opens two database connections, a source and a target, each chosen by the server type in its own
 * settings profile, and wraps each in an XPO session for the admin form. The constructor loads
 * both profiles, calls setDBConnects to build the connections, and only then creates
 * sessionOriginal and sessionZiel from them, so that order must hold. setDBConnects also replaces
 * the process-wide XpoDefault.Session with one built on the source connection. The target
 * connection never touches the XPO defaults.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using Datenbank.DBAL;
using K3Daten;
using Lokalisierung.ImportLokal;
using Datenbank.Login;
using System.Diagnostics;
using XmlFiles;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using Datenbank.MySQL;
using Datenbank.MSSQL;
using Datenbank.MSSQLI;
using Datenbank.Access;
using Datenbank.WCFServices;
using System.Windows.Forms;
using System.Net;

namespace K3DBAdmin
{
    public partial class Form1 : Form
    {
        private CImportLocal pLocal;
        private CImportLocal pLocal2;
        private frm_login pLogin;
        /// <summary>
        /// Source profile, chosen by the profile name in the default persistent settings file. In
        /// the MySQL case setDBConnects overwrites its GetServerNameAlternative.
        /// </summary>
        private SettingsFile settings;
        /// <summary>
        /// Target profile, chosen by the profile name read from xml\sttg2.xml under the startup
        /// folder.
        /// </summary>
        private SettingsFile settingsZiel;
        /// <summary>
        /// Sessions over the source and target connections with locking turned off. They are
        /// separate from XpoDefault.Session.
        /// </summary>
        private Session sessionOriginal;
        private Session sessionZiel;
        private CDBAL dbconnect;
        private CDBAL dbconnectZiel;
        private string profileName;

        public Form1()
        {
            InitializeComponent();
            // The key is the Windows session id of this process, so each logged-on session
            // registers the fixed user name "replikator".
            string sessionId = Process.GetCurrentProcess().SessionId.ToString();
            login_helper.UserDictionary.Add(sessionId, "replikator");

            PersistentSettingFileReader persistentSettingFileReader = new PersistentSettingFileReader();
            // The second reader takes an explicit path relative to Application.StartupPath. Moving
            // that file changes which target profile is loaded.
            PersistentSettingFileReader persistentSettingFileReader2 = new PersistentSettingFileReader(Path.Combine(Application.StartupPath, "xml\\sttg2.xml"));
            SettingsFileReader settingsFileReader = new SettingsFileReader();

            // Both profiles must be loaded before setDBConnects, because it reads settings and
            // settingsZiel.
            settings = settingsFileReader.GetSettingsFile(persistentSettingFileReader.GetProfileName());
            settingsZiel = settingsFileReader.GetSettingsFile(persistentSettingFileReader2.GetProfileName());

            setDBConnects();

            // These sessions need dbconnect and dbconnectZiel, which exist only after
            // setDBConnects has run.
            sessionOriginal = new Session(dbconnect.dbSessionDL(false));
            sessionZiel = new Session(dbconnectZiel.dbSessionDL(false));
            // With LockingOption.None, XPO does not check optimistic-lock fields when saving, so a
            // later save replaces changes made elsewhere.
            sessionOriginal.LockingOption = DevExpress.Xpo.LockingOption.None;
            sessionZiel.LockingOption = DevExpress.Xpo.LockingOption.None;

            K3Daten.Data.centralTempDataStore.loadFieldList();
            gridControl1.RefreshDataSource();
        }

        /// <summary>
        /// Builds dbconnect from settings and dbconnectZiel from settingsZiel, one switch each.
        /// Between the two switches it sets the global XPO defaults from the source connection.
        /// </summary>
        private void setDBConnects()
        {
            // The server type string is matched exactly. A value matching no case leaves dbconnect
            // unassigned by this switch.
            switch (settings.GetServerType())
            {
                case "WCF":
                    {
                        XPDictionary xPDictionary = new ReflectionDictionary();
                        xPDictionary.GetDataStoreSchema(Assembly.GetExecutingAssembly());
                        // The WCF connection receives only the alternative server name; the other
                        // three arguments are empty strings.
                        dbconnect = new WCFService(settings.GetServerNameAlternative, "", "", "");
                        break;
                    }
                case "MSSQL":
                    // The source MSSQL connection passes its configured port, as the target case does.
                    dbconnect = new CMSSQL(settings.GetServerNameAlternative, settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(), settings.GetMediaDatabase(), settings.GetDbPort());
                    break;
                case "MSSQLI":
                    dbconnect = new CMSSQLI(settings.GetServerNameAlternative, settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(), settings.GetMediaDatabase(), settings.GetDbPort());
                    break;
                case "MySQL":
                    // Any exception in this block, including a failed DNS lookup or a null port,
                    // is rethrown to the caller.
                    try
                    {
                        // Both a null and an empty alternate address fall back to GetServerName.
                        // Only a non-empty address goes through the DNS lookup.
                        if (settings.alternateAdress != null)
                        {
                            if (settings.alternateAdress != string.Empty)
                            {
                                // Only the Host part of the URI is resolved. The first
                                // address DNS returns replaces the server name, so whichever
                                // address family comes first is used.
                                Uri uri = new Uri(settings.alternateAdress);

                                IPHostEntry iPHostEntry;
                                iPHostEntry = Dns.GetHostEntry(uri.Host);

                                settings.GetServerNameAlternative = iPHostEntry.AddressList[0].ToString();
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

                        // The port is compared as text. For example "3306" creates the connection,
                        // while "1433" skips it and dbconnect stays unassigned.
                        if (settings.GetDbPort().StartsWith("33"))
                        {
                            dbconnect = new CMySQL(settings.GetServerNameAlternative, settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(), settings.GetMediaDatabase(), settings.GetDbPort());
                        }
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
                    break;
                case "Access":
                    try
                    {
                        // A non-empty DB path is passed to CAccess. In both branches ".mdb" is
                        // appended to the database and media names, so a database "K3" becomes
                        // "K3.mdb".
                        if (settings.GetDBPath() != "")
                        {
                            dbconnect = new CAccess(settings.GetDatabase() + ".mdb", settings.GetMediaDatabase() + ".mdb", settings.GetDBPath());
                        }
                        else
                        {
                            string text = Path.Combine(Application.StartupPath, settings.GetDatabase() + ".mdb");
                            dbconnect = new CAccess(settings.GetDatabase() + ".mdb", settings.GetMediaDatabase() + ".mdb");
                        }
                        // A probe query that opens the participant table. If it throws, control
                        // moves to the catch, which shows a message and rebuilds the connection
                        // without a path.
                        DataTable dataTable = dbconnect.Query("SELECT * FROM tblteilnehmer;", false);
                        break;
                    }
                    catch
                    {
                        MessageBox.Show("Prerequisit Performance... (.mdb)");
                        // The fallback always omits the DB path, even when one was configured.
                        dbconnect = new CAccess(settings.GetDatabase() + ".mdb", settings.GetMediaDatabase() + ".mdb");
                        break;
                    }
            }

            // These defaults come from the source connection only, because they are set after the
            // source switch and before the target switch.
            XpoDefault.UseFastAccessors = true;
            XpoDefault.Session = new Session(dbconnect.dbSessionDL());
            XpoDefault.Session.LockingOption = LockingOption.None;
            XpoDefault.OptimisticLockingReadBehavior = OptimisticLockingReadBehavior.ReloadObject;
            // A strong identity map keeps every loaded object referenced for the life of the
            // session.
            XpoDefault.Session.IdentityMapBehavior = IdentityMapBehavior.Strong;
            bool suppressReentrancyAndThreadSafetyCheck = SimpleDataLayer.SuppressReentrancyAndThreadSafetyCheck;
            // This turns the check off process-wide, for every SimpleDataLayer, not just this
            // session.
            SimpleDataLayer.SuppressReentrancyAndThreadSafetyCheck = true;
            XpoDefault.Session.TrackPropertiesModifications = true;
            // If the new session is not connected, it is replaced by one over
            // XpoDefault.DataLayer.
            if (!XpoDefault.Session.IsConnected)
            {
                XpoDefault.Session = new Session(XpoDefault.DataLayer);
                XpoDefault.UseFastAccessors = true;
            }

            // This mirrors the source switch.
            switch (settingsZiel.GetServerType())
            {
                case "WCF":
                    {
                        XPDictionary xPDictionary = new ReflectionDictionary();
                        xPDictionary.GetDataStoreSchema(Assembly.GetExecutingAssembly());
                        dbconnectZiel = new WCFService(settingsZiel.GetServerNameAlternative, "", "", "");
                        break;
                    }
                case "MSSQL":
                    dbconnectZiel = new CMSSQL(settingsZiel.GetServerNameAlternative, settingsZiel.GetDatabase(), settingsZiel.GetDbUser(), settingsZiel.GetDbPassword(), settingsZiel.GetMediaDatabase(), settingsZiel.GetDbPort());
                    break;
                case "MSSQLI":
                    dbconnectZiel = new CMSSQLI(settingsZiel.GetServerNameAlternative, settingsZiel.GetDatabase(), settingsZiel.GetDbUser(), settingsZiel.GetDbPassword(), settingsZiel.GetMediaDatabase(), settingsZiel.GetDbPort());
                    break;
                case "MySQL":
                    try
                    {
                        if (settingsZiel.alternateAdress != null)
                        {
                            if (settingsZiel.alternateAdress != string.Empty)
                            {
                                Uri uri = new Uri(settingsZiel.alternateAdress);

                                IPHostEntry iPHostEntry;
                                iPHostEntry = Dns.GetHostEntry(uri.Host);

                                settingsZiel.GetServerNameAlternative = iPHostEntry.AddressList[0].ToString();
                            }
                            else
                            {
                                settingsZiel.GetServerNameAlternative = settingsZiel.GetServerName();
                            }
                        }
                        else
                        {
                            settingsZiel.GetServerNameAlternative = settingsZiel.GetServerName();
                        }

                        // As in the source case, a target port not starting with "33" creates no
                        // MySQL connection.
                        if (settingsZiel.GetDbPort().StartsWith("33"))
                        {
                            dbconnectZiel = new CMySQL(settingsZiel.GetServerNameAlternative, settingsZiel.GetDatabase(), settingsZiel.GetDbUser(), settingsZiel.GetDbPassword(), settingsZiel.GetMediaDatabase(), settingsZiel.GetDbPort());
                        }
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
                    break;
                case "Access":
                    try
                    {
                        if (settingsZiel.GetDBPath() != "")
                        {
                            dbconnectZiel = new CAccess(settingsZiel.GetDatabase() + ".mdb", settingsZiel.GetMediaDatabase() + ".mdb", settingsZiel.GetDBPath());
                        }
                        else
                        {
                            string text2 = Path.Combine(Application.StartupPath, settingsZiel.GetDatabase() + ".mdb");
                            dbconnectZiel = new CAccess(settingsZiel.GetDatabase() + ".mdb", settingsZiel.GetMediaDatabase() + ".mdb");
                        }
                        // The same probe as the source case, run against the target Access
                        // database.
                        DataTable dataTable2 = dbconnectZiel.Query("SELECT * FROM tblteilnehmer;", false);
                        break;
                    }
                    catch
                    {
                        MessageBox.Show("Prerequisit Performance... (.mdb)");
                        // The target fallback also drops the configured DB path and opens the
                        // databases by file name alone.
                        dbconnectZiel = new CAccess(settingsZiel.GetDatabase() + ".mdb", settingsZiel.GetMediaDatabase() + ".mdb");
                        break;
                    }
            }
        }
    }
}
