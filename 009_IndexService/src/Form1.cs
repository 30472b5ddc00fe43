/*
 * Runs as a tray-only background process that rebuilds a Lucene search index through
 * K3ExtendedSearch every ten minutes. The constructor loads the settings for the active profile,
 * builds the database connection object that fits the configured server type, and stores it in the
 * shared globaleWerte instance. It then starts the timer. Each tick switches the timer off while
 * indexing runs and back on afterwards, so each ten-minute wait starts only after the previous run
 * has finished. The tray icon's Exit item hides the icon and ends the application.
 */
using Datenbank.DBAL;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using K3Daten;
using Lokalisierung.ImportLokal;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using XmlFiles;

namespace IndexService
{
    /// <summary>
    /// Derives from ApplicationContext rather than Form, so no window is shown and the tray icon is
    /// the only UI.
    /// </summary>
    public class Form1 : ApplicationContext
    {
        private CImportLocal pLocal;
        private CImportLocal pLocal2;
        private SettingsFile settings;
        private SettingsFile settingsZiel;
        private Session sessionOriginal, sessionZiel;
        private CDBAL dbconnect, dbconnectZiel;
        private string profileName;
        Timer timer = new Timer();
        NotifyIcon trayIcon;

        public Form1()
        {
            InitializeComponent();
            PersistentSettingFileReader persistentSettingReader = new PersistentSettingFileReader();
            SettingsFileReader settingsReader = new SettingsFileReader();
            // The profile name from the persistent settings picks which settings file is loaded;
            // SetDBConnects below reads everything from this object, so it must be loaded first.
            settings = settingsReader.GetSettingsFile(persistentSettingReader.GetProfileName());

            SetDBConnects();
            globaleWerte.EnsureInstance();

            timer.Tick += new EventHandler(Timer_Tick);
            timer.Interval = 600000; // 600000 = 10 Minuten;
            // The first indexing run happens after one full interval, not at startup.
            timer.Enabled = true;
            timer.Start();


            // Create and show the tray icon.
            Bitmap icon = Properties.Resources.Refresh_16x16;
            // NotifyIcon needs an Icon, so the bitmap resource is converted through its native
            // icon handle.
            Icon icoMain = Icon.FromHandle(icon.GetHicon());
            trayIcon = new NotifyIcon()
            {
                Icon = icoMain,
                Text = "P3 Indizierungservice",
                BalloonTipText = "P3 Indizierungservice",
                ContextMenu = new ContextMenu(new MenuItem[] {
                   new MenuItem("Exit", Exit)
                  }),
                Visible = true
            };
        }
               



        void Exit(object sender, EventArgs e)
        {
            // Hide tray icon, otherwise it will remain shown until user mouses over it
            trayIcon.Visible = false;
            // Ends the message loop that keeps this context alive.
            Application.Exit();
        }


        void Timer_Tick(object sender, EventArgs e)
        {
            // Switching the timer off here and back on in finally restarts the ten-minute count
            // after indexing completes.
            timer.Enabled = false;
            //v8.0.2 Umstellung auf K3ExtendedSearch

            try
            {
            // The done flag is cleared before the synchronous index build starts.
            K3ExtendedSearch.IndexCreator.IndexingDone = false;
            K3ExtendedSearch.IndexCreator.CreateLuceneIndexSync(streamHelper.AssemblyDirectory);
            }
            finally
            {
            // Being in finally, this resumes scheduling even if indexing throws; without it, one
            // failed run would stop every later run.
            timer.Enabled = true;
            }

        }

        private void SetDBConnects()
        {
            // Unknown server types hit the default case and leave dbconnect at its previous value,
            // which is null on first call, and that value is still published below.
            switch (settings.GetServerType())
            {

                case "WCF":
                   // Registers the persistent classes of the executing assembly in a new XPO
                   // reflection dictionary.
                   DevExpress.Xpo.Metadata.XPDictionary dictionary = new ReflectionDictionary();
                    dictionary.GetDataStoreSchema(System.Reflection.Assembly.GetExecutingAssembly());
                    // The WCF connection gets only the alternative server name, with empty user,
                    // password and media values.
                    dbconnect = new Datenbank.WCFServices.WCFService(settings.GetServerNameAlternative, "", "", "");
                    break;

                case "MSSQL":
                   
                    // MSSQL always uses the fixed port 1433, whatever port the settings hold.
                    dbconnect = new Datenbank.MSSQL.CMSSQL(settings.GetServerNameAlternative, settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(),
                        settings.GetMediaDatabase(), "1433");
                    break;

                case "MySQL":
                    // Hier geht es nicht nur um die Server-Erreichbarkeit, sondern auch, wenn man sich außerhalb der Lanumgebung in der VPN-Tunnel befindet
                    // Es muss nun nach der HostIP aufgelöst werden.

                    try
                    {
                        // If alternateAdress holds a URI, its host is resolved by DNS and the
                        // first returned address becomes the server name; null or empty falls back
                        // to the configured server name.
                        if (settings.alternateAdress != null)
                        {
                            if (settings.alternateAdress != string.Empty)
                            {
                                Uri uri1 = new Uri(settings.alternateAdress);
                                System.Net.IPHostEntry IPInformation = System.Net.Dns.GetHostEntry(uri1.Host);
                                settings.GetServerNameAlternative = IPInformation.AddressList[0].ToString();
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

                        // A connection is created only for ports beginning with "33", such as
                        // 3306; any other port leaves dbconnect unset.
                        if (settings.GetDbPort().StartsWith("33"))
                        {
                            dbconnect = new Datenbank.MySQL.CMySQL(settings.GetServerNameAlternative, settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(),
                settings.GetMediaDatabase(),settings.GetDbPort());
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure here, such as an invalid URI, a DNS error or an empty
                        // address list, is only shown to the user, and dbconnect stays as it was.
                        MessageBox.Show(e.Message);
                    }
                    break;
                
                case "Access":
                    try
                    {
                        // An empty path uses the constructor without a path argument; otherwise
                        // the database files are looked for under the configured path.
                        if (settings.GetDBPath() != "")
                        {
                            dbconnect = new Datenbank.Access.CAccess(settings.GetDatabase() + ".mdb", settings.GetMediaDatabase() + ".mdb", settings.GetDBPath());
                        }
                        else 
                        {
                            dbconnect = new Datenbank.Access.CAccess(settings.GetDatabase() + ".mdb", settings.GetMediaDatabase() + ".mdb");
                        }

                        // This probe query only checks that the database can be opened and
                        // queried; its result is not used.
                        DataTable testTable = dbconnect.Query("SELECT * FROM tblteilnehmer;", false);
                    }
                    catch
                    {
                        MessageBox.Show("Prerequisit Performance... (.mdb)");
                        // After any failure the connection is rebuilt without the custom path,
                        // using the plain file names.
                        dbconnect = new Datenbank.Access.CAccess(settings.GetDatabase() + ".mdb", settings.GetMediaDatabase() + ".mdb");
                    }
                    break;

                default:
                    break;
            }

            // The connection chosen above is published globally, even when it is null.
            globaleWerte.Instance().dbConnect = dbconnect;
        }

        #region IDispose
        /// <summary>
        /// Methode, um die Ressourcen freizugeben
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Vom Designer generiert

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Erforderliche Methode fr die Designeruntersttzung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor gendert werden.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
