/*
 * Runs a DevExpress MDI window for building and reopening marketing filters. The constructor
 * checks the booking-server license unless GlobalizationMode is set. InitDb then reads the
 * settings profile, prepares the login form, opens an XPO connection chosen by server type, loads
 * the matching login row and its user properties, and configures XpoDefault. Only after that can
 * the DataPool be built on XpoDefault.Session, the stored properties document be written to the
 * xml folder and the accordion be filled from DataPool.MarketingFilterStorage. Clicks on accordion
 * items then open tabs in the filter document manager, each wrapped in InvokeWithSplashScreen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using Datenbank.DBAL;
using Datenbank.Login;
using Datenbank.Access;
using Datenbank.MSSQL;
using Datenbank.MSSQLI;
using Datenbank.MySQL;
using Datenbank.WCFServices;
using MITETOR;
using MITETOR.classes;
using MITETOR.UI.CommonControls;
using K3Daten;
using KursOrganizer;
using KursOrganizer.Common;
using Lokalisierung;
using Lokalisierung.ImportLokal;
using XmlFiles;
using LizenzCheck;
using ServiceReference = LizenzCheck.ServiceReference;
using System.IO;

namespace MITETOR.MarketingTool
    {
    /// <summary>
    /// Keeps the connection objects created in InitDb as instance state, while the XPO session used
    /// by the filters and the data pool lives in the static XpoDefault.
    /// </summary>
    public class MarketingTool : XtraForm
        {
        #region Common Part

        #region Commonly Used Resources

        /// <summary>
        /// Wait-form captions passed to InvokeWithSplashScreen and SetWaitFormDescription;
        /// TLS_InstanzierungFehler is put in front of the exception message when the MySQL
        /// connection cannot be created.
        /// </summary>
        static string TLS_Datenwerdenjetztgeladen = "Die Daten werden jetzt geladen!";
        static string TLS_Datenwerdengeladen = "Daten werden geladen!";
        static string TLS_Benutzeranmeldung = "Benutzeranmeldung vorbereiten...";
        static string TLS_Propertiesladen = "Properties laden";
        static string TLS_InstanzierungFehler = "Bei der Instanzierung der Datenbankklasse ist folgender Fehler aufgetreten: ";

        #endregion Commonly Used Resources
        /// <summary>
        /// Localization source; its ImportGlobals supplies the login form's texts, so it is fetched
        /// first in InitDb.
        /// </summary>
        private Lokalisierung.ImportLokal.CImportLocal _pLocal;
        /// <summary>
        /// Settings of the profile named by _psfReader; InitDb reads server type, server name,
        /// database, credentials, port and paths from it, and the MySQL branch overwrites
        /// GetServerNameAlternative.
        /// </summary>
        private XmlFiles.SettingsFile _settings;
        /// <summary>
        /// Database object created for the MSSQL, MSSQLI, MySQL and Access server types; the WCF
        /// branch does not create one, and the XpoDefault setup at the end of InitDb, which uses
        /// it, is skipped for WCF.
        /// </summary>
        private CDBAL _dbConnectInit = null;
        private PersistentSettingFileReader _psfReader;
        /// <summary>
        /// Assigned only in the constructor branch that passes the license check, so it stays null
        /// in GlobalizationMode.
        /// </summary>
        private readonly DataTable _dtSerial;

        /// <summary>
        /// Session used for the login lookup in InitDb; the rest of the form works with
        /// XpoDefault.Session.
        /// </summary>
        private Session _webSession;

        /// <summary>
        /// PublicationOnly lets concurrent first accesses each run globaleWerte.Instance, but only
        /// one result is stored and returned from then on.
        /// </summary>
        private static readonly Lazy<globaleWerte> GlobalValues = new Lazy<globaleWerte>(globaleWerte.Instance, LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Properties File und Rechte
        /// </summary>
        private UserProperties _userPropertiesFile;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private AccordionControl accordionControlFilterDefintions;
        private LayoutControlItem layoutControlItemForAccordeon;
        private LayoutControlItem layoutControlItemForContentArea;
        /// <summary>
        /// Content area on the right; every accordion click handler ends in a call on it.
        /// </summary>
        internal DocManagerMarketingFilters docManagerMarketingFilters1;
        private SplashScreenManager splashScreenManager1;
        private AccordionControlElement accElementGroupNewFilters;
        private AccordionControlElement accElementNewExcelOutputFilter;
        private AccordionControlElement accElementNewDashboardOutputFilter;
        private AccordionControlElement accElementGroupKnownFilters;
        /// <summary>
        /// Its Checked value is handed to AddNewTab for both new-filter types.
        /// </summary>
        private CheckEdit chkAllData;
        private LayoutControlItem layoutControlItem1;

        #endregion Common Part

        /// <summary>
        /// Statische DataCollections für das das Marketing-Tool. Diese müssen häufig von den Filtern verwendet werden
        /// </summary>
        internal MarketingToolDataPool DataPool { get; }


        /// <summary>
        /// Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Gesamte Datenbankinitialisierung
        /// </summary>
        private void InitDb()
        {
            _pLocal = CImportLocal.Instance();
            try
                {
                // A failure here is only shown and leaves _psfReader null, so the next try then
                // fails on GetProfileName and is shown as well.
                _psfReader = new PersistentSettingFileReader();
                }
            catch (Exception ex)
                {
                MessageBox.Show(ex.Message);
                }

            // SettingsFile für Dev-Express-Skin auslesen
            try
                {
                SettingsFileReader st = new SettingsFileReader();
                // The profile name from the persistent settings file selects which settings file
                // is read.
                _settings = st.GetSettingsFile(_psfReader.GetProfileName());
                var test = _psfReader.GetProfileName();
                }
            catch (Exception ex)
                {
                MessageBox.Show(ex.Message);
                }

            //Login-Fenster
            frm_login pLogin = null;

            // Login form setup and connection creation run through InvokeWithSplashScreen with the
            // user-login caption; pLogin is declared outside so the lambda can assign it.
            this.InvokeWithSplashScreen(TLS_Benutzeranmeldung, () =>
            {
                try
                    {
                    pLogin = frm_login.Instance();

                    // Passes the localized texts for Form_Login, the last user name and the
                    // product name.
                    pLogin.Setup(_pLocal.ImportGlobals("Form_Login"), _pLocal.get_lastName, GlobalValues.Value.Produktname);
                    }
                catch (Exception ex)
                    {
                    MessageBox.Show(ex.Message);
                    }
                pLogin.BackgroundImage = this.BackgroundImage;
                pLogin.setBackgroundImage();
                // Switches the wait-form text before the connection is built.
                splashScreenManager1.SetWaitFormDescription(K3Daten.TranslationStrings.TLS_DatenbankInitialisierung);
                // Selects the connection path by the server type string; a value not listed here
                // leaves both _dbConnectInit and _webSession unset.
                switch (_settings.GetServerType())
                    {
                        case "WCF":
                            // The WCF branch builds the XPO dictionary from this assembly's
                            // persistent classes and assigns XpoDefault.DataLayer and
                            // XpoDefault.Session directly over the data store from EndPointHelper.
                            XPDictionary xpd = new ReflectionDictionary();
                            xpd.GetDataStoreSchema(Assembly.GetExecutingAssembly());
                            XpoDefault.DataLayer = new SimpleDataLayer(EndPointHelper.GetDataStore(_settings.GetServerNameAlternative));
                            XpoDefault.Session = new Session(XpoDefault.DataLayer, new IDisposable[] { });
                            break;
                        // MSSQL, MSSQLI and MySQL each build a database object and open
                        // _webSession on its data layer for the login query.
                        case "MSSQL":
                            if (_settings.GetDbPort() == "1443")
                                _dbConnectInit = new CMSSQL(_settings.GetServerNameAlternative, _settings.GetDatabase(), _settings.GetDbUser(), _settings.GetDbPassword(), _settings.GetMediaDatabase(), _settings.GetDbPort());
                            else
                                _dbConnectInit = new CMSSQL(_settings.GetServerNameAlternative, _settings.GetDatabase(), _settings.GetDbUser(), _settings.GetDbPassword(), _settings.GetMediaDatabase(), _settings.GetDbPort());

                            _webSession = new Session(_dbConnectInit.dbSessionDL(), new IDisposable[] { });
                            break;
                        case "MSSQLI":
                            if (_settings.GetDbPort() == "1443")
                                _dbConnectInit = new CMSSQLI(_settings.GetServerNameAlternative, _settings.GetDatabase(), _settings.GetDbUser(), _settings.GetDbPassword(), _settings.GetMediaDatabase(), _settings.GetDbPort());
                            else
                                _dbConnectInit = new CMSSQLI(_settings.GetServerNameAlternative, _settings.GetDatabase(), _settings.GetDbUser(), _settings.GetDbPassword(), _settings.GetMediaDatabase(), _settings.GetDbPort());

                            _webSession = new Session(_dbConnectInit.dbSessionDL(), new IDisposable[] { });
                            break;
                        case "MySQL":
                            try
                                {
                                // When an alternate address is configured, its host part is
                                // resolved through DNS and the first returned IP address replaces
                                // the server name; otherwise the plain server name from the
                                // settings is used.
                                if (_settings.alternateAdress != null && _settings.alternateAdress != String.Empty)
                                    {
                                    Uri myUri = new Uri(_settings.alternateAdress);
                                    IPHostEntry Entry = Dns.GetHostEntry(myUri.Host);
                                    _settings.GetServerNameAlternative = Entry.AddressList[0].ToString();
                                    }
                                else
                                    {
                                    _settings.GetServerNameAlternative = _settings.GetServerName();
                                    }

                                if (_settings.GetDbPort().StartsWith("33"))
                                    {
                                    _dbConnectInit = new CMySQL(_settings.GetServerNameAlternative, _settings.GetDatabase(), _settings.GetDbUser(), _settings.GetDbPassword(),
                                                                _settings.GetMediaDatabase(), _settings.GetDbPort());
                                    }
                                else
                                    {
                                    _dbConnectInit = new CMySQL(_settings.GetServerNameAlternative, _settings.GetDatabase(), _settings.GetDbUser(), _settings.GetDbPassword(),
                                                                _settings.GetMediaDatabase(), _settings.GetDbPort());
                                    }
                                // Any failure in this branch, DNS resolution included, is reported
                                // with TLS_InstanzierungFehler and leaves _webSession as it was.
                                _webSession = new Session(_dbConnectInit.dbSessionDL(), new IDisposable[] { });
                                }
                            catch (Exception ex)
                                {
                                XtraMessageBox.Show(this, TLS_InstanzierungFehler + ex.Message);
                                }
                            break;
                        case "Access":
                            try
                                {
                                // A configured DB path is passed as a third argument; without it
                                // only the two .mdb file names, for the database and the media
                                // database, are passed.
                                if (!String.IsNullOrEmpty(_settings.GetDBPath()))
                                    _dbConnectInit = new CAccess(_settings.GetDatabase() + ".mdb", _settings.GetMediaDatabase() + ".mdb", _settings.GetDBPath());
                                else
                                    {
                                    _dbConnectInit = new CAccess(_settings.GetDatabase() + ".mdb", _settings.GetMediaDatabase() + ".mdb");
                                    }
                                }
                            catch
                                {
                                // If creating the Access object fails, a message is shown and it
                                // is created again without the path; only this fallback opens
                                // _webSession, over dbSessionDL(true), and only when no connected
                                // session exists yet.
                                XtraMessageBox.Show(this, "Prerequisit Performance... (.mdb)");
                                _dbConnectInit = new CAccess(_settings.GetDatabase() + ".mdb", _settings.GetMediaDatabase() + ".mdb");
                                if (_webSession == null || !_webSession.IsConnected)
                                    _webSession = new Session(_dbConnectInit.dbSessionDL(true), new IDisposable[] { });
                                }
                            break;
                    }
            });

            // Shows the wait form again if it is no longer visible, so the properties caption has
            // a form to appear on.
            if (!splashScreenManager1.IsSplashFormVisible)
                {
                splashScreenManager1.ShowWaitForm();
                }
            splashScreenManager1.SetWaitFormDescription(TLS_Propertiesladen);

            XPQuery<K3Daten.tbl_login> lgn = new XPQuery<K3Daten.tbl_login>(_webSession);

            // The login lookup below matches Loginname and Passwort against these two values.
            string enteredUser = "Admin";
            string enteredPwd = "admin";

            // No matching row, or any exception while loading rights or properties, ends the
            // process with exit code 0 through Application.Exit and Environment.Exit.
            try
                {
                //==Select Login from Database
                K3Daten.tbl_login loginRes = lgn.FirstOrDefault(login => login.Passwort == enteredPwd && login.Loginname == enteredUser);

                // The PropertiesFile bytes feed both Benutzerrechte and the UserProperties object
                // deserialized below.
                if (loginRes != null)
                    {
                    //Take Rights From Database
                    MITETOR.classes.Benutzerrechte.Instance().load(loginRes.PropertiesFile);

                    // The Windows session id of this process is the key under which the login name
                    // is stored in login_helper.UserDictionary.
                    String pid = System.Diagnostics.Process.GetCurrentProcess().SessionId.ToString();

                    login_helper.UserDictionary.Add(pid, loginRes.Loginname);
                    // StoredDataBinder is given typeof(UserProperties), and the result is cast to
                    // UserProperties.
                    _userPropertiesFile = (UserProperties)new BinaryFormatter { Binder = new StoredDataBinder(typeof(UserProperties)) }.Deserialize(new MemoryStream(loginRes.PropertiesFile));
                    globaleWerte k3 = globaleWerte.Instance();

                    // Copies the user's e-mail settings into the global mail account object; a
                    // differing login name is set only when it has non-whitespace content, and
                    // then trimmed.
                    eMailAccountData ema = k3.MailAccount;
                    ema.DisplayName = _userPropertiesFile.EMailAnzeigeName;
                    ema.Password = _userPropertiesFile.EMailPasswort;
                    ema.Smtp = _userPropertiesFile.EMailSMTP;
                    ema.UserName = _userPropertiesFile.EMailAccount;
                    ema.Port = _userPropertiesFile.EMailSMTPPort;
                    ema.useNetWorkCredentials = _userPropertiesFile.EMailNutzeWindowsAnmeldename;
                    if ((string.IsNullOrWhiteSpace(_userPropertiesFile.EMailAbweichenderLoginName) == false))
                        {
                        ema.abweichenerLoginName = _userPropertiesFile.EMailAbweichenderLoginName.Trim();
                        }
                    // SSL is turned on only when EMailSSL equals the enum value
                    // andereMenueRechte.WordDokumente.
                    k3.nutzeSSLBeiEmail = _userPropertiesFile.EMailSSL == UserProperties.andereMenueRechte.WordDokumente;
                    }
                else
                    {
                    //No Login Possible No Verification
                    Application.Exit();
                    Environment.Exit(0);
                    }
                }
            catch
                {
                Application.Exit();
                Environment.Exit(0);
                }

            // For every server type whose name does not contain WCF, XpoDefault is set up here
            // from _dbConnectInit; the WCF branch already assigned it inside the switch.
            if (!_settings.GetServerType().Contains("WCF"))
                {
                // Whether a file named noUpdateSchema exists in the xml folder beside the assembly
                // decides if dbSessionDL is called with true.
                FileInfo tmpFi = new FileInfo(Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), "noUpdateSchema"));
                if (tmpFi.Exists)
                    XpoDefault.DataLayer = _dbConnectInit.dbSessionDL(true);
                else
                    XpoDefault.DataLayer = _dbConnectInit.dbSessionDL();

                XpoDefault.UseFastAccessors = true;
                // XpoDefault.Session is opened on a further dbSessionDL() call, not on
                // XpoDefault.DataLayer. It then gets no locking, reload-on-read for optimistic
                // locking, a strong identity map and property-change tracking.
                XpoDefault.Session = new Session(_dbConnectInit.dbSessionDL(), new IDisposable[] { });
                XpoDefault.Session.LockingOption = LockingOption.None;
                XpoDefault.OptimisticLockingReadBehavior = OptimisticLockingReadBehavior.ReloadObject;
                XpoDefault.Session.IdentityMapBehavior = IdentityMapBehavior.Strong;
                // This is a static switch and affects every SimpleDataLayer in the process.
                SimpleDataLayer.SuppressReentrancyAndThreadSafetyCheck = true;
                XpoDefault.Session.TrackPropertiesModifications = true;
                // If that session is not connected it is replaced by one over
                // XpoDefault.DataLayer; being new, the replacement does not carry the locking,
                // identity-map and tracking settings made just above.
                if (!XpoDefault.Session.IsConnected)
                    {
                    XpoDefault.Session = new Session(XpoDefault.DataLayer, new IDisposable[] { });
                    XpoDefault.UseFastAccessors = true;
                    }
                }
            }

        //Read Global EmailSetting
        public void GetPropertiesFromDb()
            {
            // Reads from XpoDefault.Session, so it must run after InitDb; the constructor calls it
            // after the data pool is built.
            using (XPCollection<centralStorageEngine> xpCol = new XPCollection<centralStorageEngine>(XpoDefault.Session))
                {
                // The pattern has no wildcards, so only rows whose docExt equals prop match; with
                // no match nothing is written.
                CriteriaOperator filter = CriteriaOperator.Parse("docExt like 'prop'");
                xpCol.Criteria = filter;
                xpCol.Load();
                if (xpCol.Count > 0)
                    {
                    // Only the first loaded row is used.
                    centralStorageEngine pObject = xpCol[0];
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new StoredDataBinder(typeof(MemoryStream));
                    using (MemoryStream downStream = new MemoryStream(pObject.doc))
                        {
                        // The stored bytes are decompressed and the result is deserialized as a
                        // MemoryStream, with StoredDataBinder given typeof(MemoryStream). That
                        // stream is then written to the xml folder under the row's DocName.
                        using (MemoryStream decompressed = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(downStream))))
                            {
                            streamHelper.ConvertMemoryStreamToFileStream_1(decompressed, Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), pObject.DocName));
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// With GlobalizationMode true only the designer setup and localization run; the license
        /// check, database setup, DataPool and menus are skipped, so DataPool stays null.
        /// </summary>
        public MarketingTool(System.Boolean GlobalizationMode = false)
            {
            this.InitializeComponent();
            this.LocalizeNow();

            if (!GlobalizationMode)
                {
                var Lic = new ServiceReference();
                // A failed license check for the marketing tool ends the process with exit code 0.
                if (!Lic.BuchungsserverLizenzCheck(LizenzCheck.ToolToVerify.Marketingtool))
                    {
                    Application.Exit();
                    Environment.Exit(0);
                    }
                else
                    {
                    _dtSerial = new DataTable();

                    // Order matters: InitDb sets XpoDefault.Session, the DataPool is built on that
                    // session, and CreateMenuForExistingFilters later reads
                    // DataPool.MarketingFilterStorage.
                    this.InitDb();

                    // Initialisiere das DataPool für dieses Fenster
                    DataPool = new MarketingToolDataPool(XpoDefault.Session);

                    // Legacy.xml from the xml folder is loaded once and shared through the global
                    // values and both variable lists.
                    LegacyData legacy = new LegacyData();
                    legacy.ReadXml(Path.Combine(streamHelper.AssemblyDirectory, @"xml", "Legacy.xml"));
                    GlobalValues.Value.dsLegacy = legacy;
                    VarList.Instance().addCompleteList(legacy);
                    VarListExtended.Instance().addCompleteList(legacy);

                    this.GetPropertiesFromDb();
                    this.CreateMenuForExistingFilters();

                    // Opens the new-filter group; the known-filters group is already set to
                    // expanded in InitializeComponent.
                    this.accElementGroupNewFilters.Expanded = true;

                    DataCollections.LoadData();
                    }
                // Closes the wait form that InitDb may have left open for the properties caption.
                if (this.splashScreenManager1.IsSplashFormVisible )
                    {
                    this.splashScreenManager1.CloseWaitForm();
                    }
                }
            }

        private void MarketingTool_Load(object sender, EventArgs e)
            {

            }

        #region Commonly used Functions

        /// <summary>
        /// Für Testzwecke hab ich mir diese Methode so gemacht, damit ich verschiedene Tests schnell triggern kann
        /// </summary>
        private void TestSerialization()
            {
            // Test helper that walks every entry of DataCollections.XpKursPool and looks at its
            // payment methods.
            var xpKursPool = DataCollections.XpKursPool;

            foreach (var tbl_KursPool in xpKursPool)
                {
                var xxx = tbl_KursPool?.paymentMethods;
                if ((xxx == null) || (xxx.Any() == false))
                    {
                    PaymentMethodList pm = tbl_KursPool?.getPaymentMethods(xxx);
                    var sss = xxx.BinaryDeserializeByteArrayOrDefault<PaymentMethodList>();
                    }
                }
            }

        protected override void Dispose(bool disposing)
            {
            // Releases the components container before the base form disposes its controls.
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }
        #endregion Commonly used Functions

        #region Erstellen neuer Tabpages




        /// <summary>
        /// Builds the layout: the accordion fills the left column, the filter document manager the
        /// right, and the inactive-products checkbox spans the bottom row. It also wires both
        /// new-filter click handlers and makes the form a maximized MDI container.
        /// </summary>
        private void InitializeComponent()
            {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.chkAllData = new DevExpress.XtraEditors.CheckEdit();
            this.docManagerMarketingFilters1 = new DocManagerMarketingFilters();
            this.accordionControlFilterDefintions = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accElementGroupNewFilters = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accElementNewExcelOutputFilter = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accElementNewDashboardOutputFilter = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accElementGroupKnownFilters = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemForAccordeon = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemForContentArea = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::MITETOR.UI.CommonControls.WaitForm1), true, true);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControlFilterDefintions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemForAccordeon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemForContentArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.chkAllData);
            this.layoutControl1.Controls.Add(this.docManagerMarketingFilters1);
            this.layoutControl1.Controls.Add(this.accordionControlFilterDefintions);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1005, 646);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // chkAllData
            // 
            this.chkAllData.Location = new System.Drawing.Point(12, 614);
            this.chkAllData.Name = "chkAllData";
            this.chkAllData.Properties.Caption = "Neuen Filter auch mit Inaktiv gesetzten  Produkten erstellen";
            this.chkAllData.Size = new System.Drawing.Size(981, 20);
            this.chkAllData.StyleController = this.layoutControl1;
            this.chkAllData.TabIndex = 6;
            // 
            // docManagerMarketingFilters1
            // 
            this.docManagerMarketingFilters1.Location = new System.Drawing.Point(253, 12);
            this.docManagerMarketingFilters1.Name = "docManagerMarketingFilters1";
            this.docManagerMarketingFilters1.Size = new System.Drawing.Size(740, 598);
            this.docManagerMarketingFilters1.TabIndex = 5;
            // 
            // accordionControlFilterDefintions
            // 
            this.accordionControlFilterDefintions.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accElementGroupNewFilters,
            this.accElementGroupKnownFilters});
            this.accordionControlFilterDefintions.Location = new System.Drawing.Point(12, 12);
            this.accordionControlFilterDefintions.Name = "accordionControlFilterDefintions";
            this.accordionControlFilterDefintions.Size = new System.Drawing.Size(237, 598);
            this.accordionControlFilterDefintions.StyleController = this.layoutControl1;
            this.accordionControlFilterDefintions.TabIndex = 4;
            this.accordionControlFilterDefintions.Text = "accordionControl1";
            // 
            // accElementGroupNewFilters
            // 
            this.accElementGroupNewFilters.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accElementNewExcelOutputFilter,
            this.accElementNewDashboardOutputFilter});
            this.accElementGroupNewFilters.Name = "accElementGroupNewFilters";
            this.accElementGroupNewFilters.Text = "Neue Filter";
            // 
            // accElementNewExcelOutputFilter
            // 
            this.accElementNewExcelOutputFilter.HeaderTemplate.AddRange(new DevExpress.XtraBars.Navigation.HeaderElementInfo[] {
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.ContextButtons),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Text, DevExpress.XtraBars.Navigation.HeaderElementAlignment.Default),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.HeaderControl),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Image)});
            this.accElementNewExcelOutputFilter.Name = "accElementNewExcelOutputFilter";
            this.accElementNewExcelOutputFilter.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accElementNewExcelOutputFilter.Text = "Neuer Excel-Filter";
            this.accElementNewExcelOutputFilter.Click += new System.EventHandler(this.accNewExcelOutputFilter_Click);
            // 
            // accElementNewDashboardOutputFilter
            // 
            this.accElementNewDashboardOutputFilter.HeaderTemplate.AddRange(new DevExpress.XtraBars.Navigation.HeaderElementInfo[] {
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.ContextButtons),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Text, DevExpress.XtraBars.Navigation.HeaderElementAlignment.Default),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.HeaderControl),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Image)});
            this.accElementNewDashboardOutputFilter.Name = "accElementNewDashboardOutputFilter";
            this.accElementNewDashboardOutputFilter.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accElementNewDashboardOutputFilter.Text = "Neuer Dashboard-Filter";
            this.accElementNewDashboardOutputFilter.Click += new System.EventHandler(this.accNewDashBoard_Click);
            // 
            // accElementGroupKnownFilters
            // 
            this.accElementGroupKnownFilters.Expanded = true;
            this.accElementGroupKnownFilters.Name = "accElementGroupKnownFilters";
            this.accElementGroupKnownFilters.Text = "Konfigurierte Filter";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemForAccordeon,
            this.layoutControlItemForContentArea,
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1005, 646);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemForAccordeon
            // 
            this.layoutControlItemForAccordeon.Control = this.accordionControlFilterDefintions;
            this.layoutControlItemForAccordeon.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemForAccordeon.Name = "layoutControlItemForAccordeon";
            this.layoutControlItemForAccordeon.Size = new System.Drawing.Size(241, 602);
            this.layoutControlItemForAccordeon.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemForAccordeon.TextVisible = false;
            // 
            // layoutControlItemForContentArea
            // 
            this.layoutControlItemForContentArea.Control = this.docManagerMarketingFilters1;
            this.layoutControlItemForContentArea.Location = new System.Drawing.Point(241, 0);
            this.layoutControlItemForContentArea.Name = "layoutControlItemForContentArea";
            this.layoutControlItemForContentArea.Size = new System.Drawing.Size(744, 602);
            this.layoutControlItemForContentArea.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemForContentArea.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.chkAllData;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 602);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(985, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = 500;
            // 
            // MarketingTool
            // 
            this.AllowMdiBar = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1005, 646);
            this.Controls.Add(this.layoutControl1);
            this.IsMdiContainer = true;
            this.Name = "MarketingTool";
            this.ShowMdiChildCaptionInParentTitle = true;
            this.Text = "Marketing Tool";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MarketingTool_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAllData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControlFilterDefintions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemForAccordeon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemForContentArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

            }

        /// <summary>
        /// Diese Methode sorgt dafür dass die Buttons für die vorhandenen Filter erstellt werden
        /// </summary>
        public void CreateMenuForExistingFilters()
            {
            // Clearing first lets the method be called again without duplicating entries.
            this.accElementGroupKnownFilters.Elements.Clear();
            // StackOverflow suggestion - convert an XPCollection to a struct/class before doing ordering
            // cf: http://stackoverflow.com/questions/34782698/sorting-list
            FilterIdAndName<Guid, String>[] alleGefundeneFilter = this.DataPool.MarketingFilterStorage.Select(c => new FilterIdAndName<Guid, String>(c.IdFilter, c.FilterName)).ToArray();
            // Counter that makes each element Name distinct even when filter names repeat.
            var CountMax = 0;
            // und dann mit Linq sortieren, zudem noch ohne Groß/Klein festzulegen
            foreach (FilterIdAndName<Guid, String> item in alleGefundeneFilter.OrderBy(c => c.FilterName, StringComparer.OrdinalIgnoreCase))
                {
                // Filters are ordered by name ignoring case, so for names b, A and c the order is
                // A, b, c. Names that differ only in case keep their order from
                // MarketingFilterStorage.
                var newAccordeonElement = new AccordionControlElement(ElementStyle.Item);
                // The filter's Guid is kept in Tag; OnExistingFilterElementClick parses it back to
                // find the stored filter.
                newAccordeonElement.Tag = item.IDFilter;

                newAccordeonElement.Text = item.FilterName;
                newAccordeonElement.Click += this.OnExistingFilterElementClick;
                // For two filters named Kunden the names become accElementKunden1 and
                // accElementKunden2.
                newAccordeonElement.Name = string.Format("accElement{0}{1}", item.FilterName, ++CountMax);
                this.accElementGroupKnownFilters.Elements.Add(newAccordeonElement);
                }
            }

        /// <summary>
        /// Methode die das Click-Ereigniss des Elements aufnimmt und dann einen entsprechenden Tab im docManager lädt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExistingFilterElementClick(object sender, EventArgs e)
            {
this.InvokeWithSplashScreen(TLS_Datenwerdenjetztgeladen, () =>
{
            // The sender is an accordion element created in CreateMenuForExistingFilters.
            var button = (AccordionControlElement)sender;

            var test = Guid.Parse(button.Tag.ToString());
            // Looks the filter up again by Guid in XpoDefault.Session rather than in the DataPool.
            var lokVar = new XPQuery<MarketingFilterStorage>(XpoDefault.Session);
            MarketingFilterStorage selectedFilter = lokVar.FirstOrDefault(c => c.IdFilter == test);

            // The tab receives the stored filter type, the filter object and its stored
            // UseAllDataFromBasics flag, not the current checkbox state.
            this.docManagerMarketingFilters1.AddOrSelectExistingTab(selectedFilter.FilterType, selectedFilter, selectedFilter.UseAllDataFromBasics);
            });
            }

        /// <summary>
        /// Diese Methode dient als Handler für den Click des Excel-Filters (Neu). Es wird einfach ein neuer Tab geöffnet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void accNewExcelOutputFilter_Click(object sender, EventArgs e)
            {
this.InvokeWithSplashScreen(TLS_Datenwerdengeladen, () =>
{
            // Opens an Excel-output tab; the state of the inactive-products checkbox becomes the
            // all-data flag of the new filter.
            this.docManagerMarketingFilters1.AddNewTab(MarketingFilter.FilterOutputType.Excel, this.chkAllData.Checked);
         });
            }

        /// <summary>
        /// Diese Methode dient als Handler für den Click des Dashboard-Filters (Neu). Es wird einfach ein neuer Tab geöffnet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void accNewDashBoard_Click(object sender, EventArgs e)
            {
this.InvokeWithSplashScreen(TLS_Datenwerdengeladen, () =>
{
            // Same as the Excel handler, but with the Dashboard output type.
            this.docManagerMarketingFilters1.AddNewTab(MarketingFilter.FilterOutputType.Dashboard, this.chkAllData.Checked);
            });
            }
        #endregion Erstellen neuer Tabpages
        }
    }
