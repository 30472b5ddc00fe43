/*
 * Sets up the main form: it starts the optional SIP call notifier, polls for data changes on a
 * timer, logs the user in, connects XPO to the configured database, and builds module controls on
 * demand. On load, the call toggle is shown only when SIP credentials exist, and spellchecker and
 * font defaults are filled in. Each timer tick compares participant and course-date counters with
 * the last tick, sets flags and calls Notify, which pushes updates to the controls registered in
 * ObserverPatternStore. selectUser fills pLogin and the user properties from the matching
 * tbl_login row, and setdbConnect replaces XpoDefault's session and data layer.
 * windowsUIView1_QueryControl creates each module's control lazily, gated by the user's rights.
 */
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList.Nodes;
using MITETOR;
using K3.ParticipantsExtensions;
using K3ExtendedSearch;
using k3Projects;
using KursOrganizer;
using K3Daten;
using Datenbank.Access;
using Datenbank.MSSQL;
using Datenbank.MySQL;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Datenbank.DBAL;
using Datenbank.Login;
using XmlFiles;
using System.Data;
using DevExpress.Xpo.DB;

using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
using System.Net;
using System.Data.SqlClient;
using IronOcr;
using DevExpress.XtraGrid;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010;
using System.Globalization;
using DevExpress.Utils.Menu;
using System.Net.Mail;
using System.Net.NetworkInformation;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars.FluentDesignSystem;
using P3.Modules;
using Datenbank.WCFServices;
using System.Security.Policy;
using System.ServiceModel;
using P3.Forms;
using MITETOR;

using RalleVia;
using K3Daten;

namespace P3
{
    public partial class P3_MainForm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm, ISubject, Ip3ProjectConnector
    {
        private void P3_MainForm_Load(object sender, EventArgs e)
        {
            // The call toggle is hidden when any of the three SIP settings (user name, server IP,
            // password) is blank in both MainProps and the user properties file. A value in either
            // source counts, so an empty MainProps.SIPserverIP with a server IP in the properties
            // file still counts as present.
            if ((string.IsNullOrWhiteSpace(MainProps.SIPclientUserName) && string.IsNullOrWhiteSpace(MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile.SIPclientUserName))
                || (string.IsNullOrWhiteSpace(MainProps.SIPserverIP) && string.IsNullOrWhiteSpace(MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile.SIPserverIP))
                || (string.IsNullOrWhiteSpace(MainProps.SIPclientPwd) && string.IsNullOrWhiteSpace(MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile.SIPclientPwd)))
            {
                barEditItem1.Visibility = BarItemVisibility.Never;
            }
            else
            {
                // With AnrufInfoAktiv stored, the toggle starts checked and a SIP client is
                // registered asynchronously. The two delegates point incoming calls at this form's
                // address-book and popup methods.
                if (MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile.AnrufInfoAktiv)
                {
                    barEditItem1.EditValue = true;
                    sipclient = new mySIPclient(this);
                    openparticipant = new sipcallincomingDelegate(openParticipantInAdressbook);
                    openpopup = new popupDelegate(openIncomingCallPopUpFromMainWindow);
                    sipclient.RegisterAsync();
                }
                else barEditItem1.EditValue = false;
            }

            MITETOR.Word.InitDictionarySpellchecker.InitSpellChecker();
            // Font family and size get the defaults "Calibri" and "10" only when empty, so values
            // the user has saved are kept.
            if (string.IsNullOrEmpty(MITETOR.classes.publicProperties.Instance().PropertiesClass.DefaultFontFmaily))
                MITETOR.classes.publicProperties.Instance().PropertiesClass.DefaultFontFmaily = "Calibri";

            if (string.IsNullOrEmpty(MITETOR.classes.publicProperties.Instance().PropertiesClass.DefaultFontSize))
                MITETOR.classes.publicProperties.Instance().PropertiesClass.DefaultFontSize = "10";
        }
        /// <summary>
        /// Target of the openpopup delegate: shows a non-modal popup owned by this form for one
        /// call protocol entry.
        /// </summary>
        private void openIncomingCallPopUpFromMainWindow(tblAnrufProtokoll anrufprotokoll)
        {
          
            IncomingCallPopUp incomingcallpopup = new IncomingCallPopUp(anrufprotokoll, this);
            incomingcallpopup.Show(this);
        }

        /// <summary>
        /// Target of the openparticipant delegate: it activates the participants document, then has
        /// its control refresh and select the participant. The cast relies on QueryControl
        /// supplying a Participants control for that document.
        /// </summary>
        private void openParticipantInAdressbook(tblTeilnehmer Teilnehmer)
        {
            this.windowsUIView1.ActivateDocument(participantsDocument);
            (participantsDocument.Control as Participants).refreshGridAndSelectTeilnehmer(Teilnehmer, true);
        }

        /// <summary>
        /// The timer is stopped while the tick polls the database and restarted as the last step,
        /// so ticks do not overlap. An exception escaping the tick leaves the timer disabled.
        /// </summary>
        private void OnTimerTickEvent(object sender, EventArgs e)
        {
            timer.Enabled = false;
            // Reloads the participant collection so that Max and Count below reflect the database
            // and not cached objects.
            K3Daten.Data.centralTempDataStore.Instance().xpTeilnehmerIntern.Reload();
            try
            {
                // The highest TNID serves as the change indicator, because a new participant
                // raises it. Max throws on an empty collection, and the catch then stores Count,
                // which is 0 in that case.
                int maxid = K3Daten.Data.centralTempDataStore.Instance().xpTeilnehmerIntern.Max(x => x.TNID);

                K3Daten.Data.centralTempDataStore.Instance().anzTeilnehmerUeberwachung = maxid;
            }
            catch
            {
                K3Daten.Data.centralTempDataStore.Instance().anzTeilnehmerUeberwachung = K3Daten.Data.centralTempDataStore.Instance().xpTeilnehmerIntern.Count;
            }



            // While ObservationCounterP is 0 no notification is sent, so the first recorded value
            // only sets the baseline. For example, a stored 120 and a new maximum of 121 set
            // participantcheck and notify.
            if ((this.ObservationCounterP != 0) && (this.ObservationCounterP != K3Daten.Data.centralTempDataStore.Instance().anzTeilnehmerUeberwachung))
            {
                participantcheck = true;
                this.Notify();
            }

            // Stored after the comparison so that the next tick compares against this tick's
            // value.
            this.ObservationCounterP = K3Daten.Data.centralTempDataStore.Instance().anzTeilnehmerUeberwachung;
            // END: TEILNEHMER DATA OBSERVER

            // BEGIN: KALENDER DATA OBSERVER
            string guid = MITETOR.classes.publicProperties.Instance().PropertiesClass.GuidInternalCourses;
            // Looks up the main course timeline by the GUID kept in the public properties. Its
            // ProjectDates are reloaded so that the count is read fresh from the database.
            tblKursTimelineMainEntry gruppenTimeLineEintrag = dbLookUp.getMaintimelineByGuid(guid, AuthProvider.UsedSession);
            gruppenTimeLineEintrag.ProjectDates.Reload();
            
            // Same baseline rule as for participants, but it compares the number of dates. A
            // change that leaves the count the same is not signalled.
            if ((this.ObservationCounterC != 0) && (this.ObservationCounterC != gruppenTimeLineEintrag.ProjectDates.Count()))
            {
                calendarcheck = true;
                this.Notify();
            }

            // Stored after the comparison so that the next tick compares against this tick's date
            // count.
            this.ObservationCounterC =gruppenTimeLineEintrag.ProjectDates.Count();
            // END: KALENDER DATA OBSERVER


            emailupdate = true;
            // The email observer is notified on every tick. Notify does not clear emailupdate, so
            // the flag is reset right after the call.
            this.Notify();
            emailupdate = false;


            timer.Enabled = true;
        }

        /// <summary>
        /// Dispatches by flag to the controls registered in ObserverPatternStore. The participant
        /// and calendar flags are cleared only when their control is registered. Otherwise the flag
        /// stays set and is delivered by a later Notify once that control exists.
        /// </summary>
        public void Notify()
        {
            // BEGIN: TEILNEHMER OBSERVATION
            if (this.participantcheck)
            {
                if (ObserverPatternStore.ParticipantsUserControl != null)
                {
                    ObserverPatternStore.ParticipantsUserControl.UpdateObserver(this);
                    participantcheck = false;

                }
            }
            // END: TEILNEHMER OBSERVATION

            // BEGIN: KALENDER OBSERVATION
            if (this.calendarcheck)
            {

                if (ObserverPatternStore.CalendarUserControl != null)
                {
                    ObserverPatternStore.CalendarUserControl.UpdateObserver(this);
                    calendarcheck = false;

                }
            }

            if (this.emailupdate)
            {
                if (ObserverPatternStore.EmailUserControl != null)
                {
                    // Email updates are skipped while the splash wait form is visible.
                    if (splashScreenManager1.IsSplashFormVisible == false) ObserverPatternStore.EmailUserControl.UpdateObserver(this);
                }
            }
        }

        /// <summary>
        /// The toggle persists AnrufInfoAktiv. Switching it on builds and registers a new SIP
        /// client each time. Switching it off disconnects both the inner client and the wrapper,
        /// but only if a client was ever created.
        /// </summary>
        private void barEditItem1_EditValueChanged(object sender, EventArgs e)
        {
            var item = sender as BarEditItem;
            var value = item.EditValue;
            if (value is bool b)
            {
                if (b)
                {
                    MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile.AnrufInfoAktiv = true;
                    sipclient = new mySIPclient(this);
                    openparticipant = new sipcallincomingDelegate(openParticipantInAdressbook);
                    openpopup = new popupDelegate(openIncomingCallPopUpFromMainWindow);
                    sipclient.RegisterAsync();
                }
                else
                {
                    MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile.AnrufInfoAktiv = false;
                    if (sipclient != null)
                    {
                        sipclient.client.Disconnect();
                        sipclient.Disconnect();
                    }
                }
            }
        }

        private void barButtonItem1_ItemClick_2(object sender, ItemClickEventArgs e)
        {
            // Shows the shared call protocol viewer instance.
            IncomingCallProtocolViewer.Instance().Show();
        }

        /// <summary>
        /// The popup view ends with exactly two columns, Headline as "Projekt" and
        /// FirstCustomerAttached as "Kunde". The Clear removes the auto-populated columns along
        /// with the first pair.
        /// </summary>
        void setLookupColumns()
        {
            repositoryItemSearchLookUpEdit1.PopulateViewColumns();
            repositoryItemSearchLookUpEdit1.PopupView.Columns.Add(new GridColumn { FieldName = "Headline", Caption = "Projekt" });
            repositoryItemSearchLookUpEdit1.PopupView.Columns.Add(new GridColumn { FieldName = "FirstCustomerAttached", Caption = "Kunde" });
            repositoryItemSearchLookUpEdit1.PopupView.Columns.Clear();
            repositoryItemSearchLookUpEdit1.PopupView.Columns.Add(new GridColumn { FieldName = "Headline", Caption = "Projekt" });
            repositoryItemSearchLookUpEdit1.PopupView.Columns.Add(new GridColumn { FieldName = "FirstCustomerAttached", Caption = "Kunde" });
        }

        /// <summary>
        /// After this call StorageHolder.InternalStorageHolder is never null: a null buffer or a
        /// failed deserialization gives a fresh, empty WorkspaceStorageHolder.
        /// </summary>
        private void LoadWorkSpaces(byte[] workSpacesP3)
        {
            if (workSpacesP3 == null)
                StorageHolder.InternalStorageHolder = new WorkspaceStorageHolder();
            else
            {
                using (MemoryStream stream = new MemoryStream(workSpacesP3))
                {
                    stream.Position = 0;
                    BinaryFormatter formatter = new BinaryFormatter();
                    try
                    {

                        StorageHolder.InternalStorageHolder = (WorkspaceStorageHolder)formatter.Deserialize(stream);
                        stream.Close();
                        stream.Dispose();
                    }
                    catch
                    {
                        StorageHolder.InternalStorageHolder = new WorkspaceStorageHolder();
                    }
                }
            }
        }

        /// <summary>
        /// The incoming selLoginUser value is overwritten by the query. The method returns the
        /// matched row when every step succeeds. With no match it ends the process, and any
        /// exception in the outer block makes it return null.
        /// </summary>
        private tbl_login selectUser(tbl_login selLoginUser, DevExpress.Xpo.Session webSession)
        {
            try
            {
                XPQuery<tbl_login> logins = new XPQuery<tbl_login>(webSession);

                // Requires an exact match of both login name and password from pLogin. If several
                // rows match, FirstOrDefault takes the first one.
                selLoginUser = logins.Where(c => c.Passwort == pLogin.get_pwd && c.Loginname == pLogin.get_user).FirstOrDefault();

                // With no match, the splash is closed, a message is shown and setEmailData(true)
                // is called, then the process is terminated. Environment.Exit ends the process, so
                // the return null is not reached.
                if (selLoginUser == null)
                {
                    if (splashScreenManager1.IsSplashFormVisible)
                        splashScreenManager1.CloseWaitForm();

                    XtraMessageBox.Show(this, TLS_LoginDatenFalsch);
                    setEmailData(true);
                    System.Windows.Forms.Application.Exit();
                    System.Environment.Exit(0);
                    return null;
                }
                // The key is the Windows session id of this process. Should Add throw, the outer
                // catch makes the method return null.
                string sessionKey = Process.GetCurrentProcess().SessionId.ToString();
                login_helper.UserDictionary.Add(sessionKey, selLoginUser.Loginname);

                try
                {
                    // The stored properties blob is deserialized with StoredDataBinder set up for
                    // UserProperties. A null blob (MemoryStream rejects null) or unreadable data
                    // falls back to a new UserProperties.
                    using (MemoryStream stream = new MemoryStream(selLoginUser.PropertiesFile))
                    {
                        stream.Position = 0;
                        bformatter = new BinaryFormatter();
                        bformatter.Binder = new StoredDataBinder(typeof(UserProperties));
                        UserPropertiesFile = ((UserProperties)bformatter.Deserialize(stream));
                        stream.Close();
                        stream.Dispose();
                    }
                }
                catch
                {
                    UserPropertiesFile = new UserProperties();
                }

                globaleWerte.Instance().loggedInUser = selLoginUser.Loginname;

                pLogin.User = selLoginUser.Loginname;
                pLogin.Institut = selLoginUser.InstitutKuerzel;
                // DATEV and Lexware rights both come from BuchhaltungsSchnittstelle, and UserGroup
                // and Group both come from GroupAssociation.
                pLogin.DatevRechte = selLoginUser.BuchhaltungsSchnittstelle;
                pLogin.LexwareRechte = selLoginUser.BuchhaltungsSchnittstelle;
                pLogin.UserGroup = selLoginUser.GroupAssociation;
                pLogin.Group = selLoginUser.GroupAssociation;
                try
                {
                    pLogin.isKursleiter = selLoginUser.isKursleiter;
                }
                catch
                {
                    pLogin.isKursleiter = false;
                }
                // For a user linked to an address, KursleiterID receives the user's TNID plus
                // participants grouped under it. For example, with user TNID 50, a record 51 with
                // GroupIndex 50 and Reference 0 is added, while record 52 with Reference 52 is
                // skipped. The list is appended to and never cleared.
                if (selLoginUser.LinkToAdresses != null)
                {
                    pLogin.LoggedInUserTNID = selLoginUser.LinkToAdresses.TNID;
                    if (pLogin.KursleiterID == null) pLogin.KursleiterID = new List<int>();
                    pLogin.KursleiterID.Add(selLoginUser.LinkToAdresses.TNID);
                    pLogin.KursleiterIDLoggedInUSer = selLoginUser.LinkToAdresses.TNID;
                    XPQuery<tblTeilnehmer> q = new XPQuery<tblTeilnehmer>(webSession);
                    var query = q.Where(c => c.GroupIndex == selLoginUser.LinkToAdresses.TNID && selLoginUser.LinkToAdresses.TNID != c.TNID);
                    foreach (tblTeilnehmer t in query)
                    {
                        if (t.TNID != t.Reference)
                            pLogin.KursleiterID.Add(t.TNID);
                    }
                }

                // If any of these reads throws, isGebietsleiter is reset to false. GebietsSchema
                // and GebietsleiterID keep whatever was assigned before the throw.
                try
                {
                    pLogin.isGebietsleiter = selLoginUser.Gebietsleiter;
                    pLogin.GebietsSchema = selLoginUser.getGebietsList();
                    if (selLoginUser.LinkToAdresses != null)
                    {
                        pLogin.GebietsleiterID = selLoginUser.LinkToAdresses.TNID;
                    }
                    else pLogin.GebietsleiterID = 0;
                }
                catch
                {
                    pLogin.isGebietsleiter = false;
                }

                // A stored skin is applied globally. SVG skins also take the saved SVGPalette.
                if (!string.IsNullOrEmpty(selLoginUser.SkinName))
                {
                    UserLookAndFeel.Default.SkinName = selLoginUser.SkinName;
                    if (UserLookAndFeel.Default.IsSvgSkin())
                    {
                        UserLookAndFeel.Default.SetSkinStyle(selLoginUser.SkinName, selLoginUser.SVGPalette);
                    }
                }

                // The session GUID comes from streamHelper's string, and Guid.Parse throws on a
                // malformed value, which returns null via the outer catch. A loginStates row then
                // records the login name, local time and GUID in webSession.
                Guid sessionGuid = Guid.Parse(K3Daten.streamHelper.getGuid());
                K3Daten.Data.centralTempDataStore.Instance().SessionGuidLoggedInUser = sessionGuid;

                K3Daten.loginStates ender = new K3Daten.loginStates(webSession)
                {
                    LoginName = frm_login.Instance().User,
                    LoginTime = DateTime.Now,
                    UserSession = sessionGuid
                };

                ender.Save();



                return selLoginUser;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Appends the text plus a newline, and File.AppendAllText creates the file if it does not
        /// exist.
        /// </summary>
        public static void WriteFile(String sFilename, String sLines)
        {
            File.AppendAllText(sFilename, sLines + Environment.NewLine);
        }

        /// <summary>
        /// Disconnects the current default session and drops its identity map before any connector
        /// is built. XpoDefault.Session is null until one of the branches below assigns a new
        /// session.
        /// </summary>
        private void setdbConnect()
        {

            DevExpress.Xpo.XpoDefault.Session.Disconnect();
            DevExpress.Xpo.XpoDefault.Session.DropIdentityMap();
            DevExpress.Xpo.XpoDefault.Session = null;
            // The connector type is chosen by the string form of Datenbankprofil1.DatenbankTyp.
            // The connection settings come from the settings object for WCF and MSSQL and from the
            // profile for MySQL.
            switch (MITETOR.classes.PersistentClassStorage.Datenbankprofil1.DatenbankTyp.ToString())
            {
                case "WCF":
                    {
                        ReflectionDictionary aa = new ReflectionDictionary();

                      aa.GetDataStoreSchema(Assembly.GetExecutingAssembly());

                        // The WCF connector gets only the server name. The WCF data layer itself
                        // is built further down from EndPointHelper, not from this connector.
                        dbconnect = new WCFService(settings.GetServerNameAlternative, "", "", "");
                        break;
                    }
                case "MSSQL":
                    {
                        string port = settings.GetDbPort();
                        if (settings.GetDbPort() == "1443")
                        {
                            dbconnect = new CMSSQL(
                                                   settings.GetServerNameAlternative,
                                                   settings.GetDatabase(),
                                                   settings.GetDbUser(),
                                                   settings.GetDbPassword(),
                                                   settings.GetMediaDatabase(),
                                                   settings.GetDbPort());
                            break;
                        }

                        dbconnect = new CMSSQL(
                                               settings.GetServerNameAlternative,
                                               settings.GetDatabase(),
                                               settings.GetDbUser(),
                                               settings.GetDbPassword(),
                                               settings.GetMediaDatabase(),
                                               settings.GetDbPort());
                        break;
                    }
                // When the configured port is "1443", CMSSQLI receives "1433". Any other port is
                // passed through unchanged.
                case "MSSQLI":
                    {
                        if (settings.GetDbPort() == "1443")
                        {
                            dbconnect = new Datenbank.MSSQLI.CMSSQLI(
                                                   settings.GetServerNameAlternative,
                                                   settings.GetDatabase(),
                                                   settings.GetDbUser(),
                                                   settings.GetDbPassword(),
                                                   settings.GetMediaDatabase(),
                                                   "1433");
                            break;
                        }

                        dbconnect = new Datenbank.MSSQLI.CMSSQLI(
                                               settings.GetServerNameAlternative,
                                               settings.GetDatabase(),
                                               settings.GetDbUser(),
                                               settings.GetDbPassword(),
                                               settings.GetMediaDatabase(),
                                               settings.GetDbPort());
                        break;
                    }
                case "MySQL":
                    try
                    {

                        // When an alternative address is set, its host is resolved through DNS and
                        // the first address overwrites ServerAdresse in the profile. Uri needs an
                        // absolute address with a scheme; otherwise it throws, the message is
                        // shown and dbconnect is not reassigned here.
                        if (!string.IsNullOrEmpty(MITETOR.classes.PersistentClassStorage.Datenbankprofil1.AlternativeServerAdresse))
                        {
                            Uri uri = new Uri(MITETOR.classes.PersistentClassStorage.Datenbankprofil1.AlternativeServerAdresse);
                            var ipHostEntry = Dns.GetHostEntry(uri.Host);
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.ServerAdresse = ipHostEntry.AddressList[0].ToString();

                        }

                        if (MITETOR.classes.PersistentClassStorage.Datenbankprofil1.abweichenderPort.StartsWith("33"))
                        {
                            dbconnect = new CMySQL(
                            MITETOR.classes.PersistentClassStorage.Datenbankprofil1.ServerAdresse,
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Datenbankname,
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Benutzername,
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Passwort,
                                 MITETOR.classes.PersistentClassStorage.Datenbankprofil1.MediaDataBase,
                                 MITETOR.classes.PersistentClassStorage.Datenbankprofil1.abweichenderPort);
                        }
                        else
                        {
                            dbconnect = new CMySQL(
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.ServerAdresse,
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Datenbankname,
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Benutzername,
                                MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Passwort,
                                 MITETOR.classes.PersistentClassStorage.Datenbankprofil1.MediaDataBase,
                                 MITETOR.classes.PersistentClassStorage.Datenbankprofil1.abweichenderPort);
                        }

                        
                    }
                    catch (Exception e)
                    {
                        XtraMessageBox.Show(TLS_Instanzierungsfehler + e.Message);
                    }
                    break;
                // With a database path set, the profile's path is passed to CAccess; otherwise
                // only the database name is. Exceptions are swallowed, leaving dbconnect as it
                // was.
                case "Access":
                    {
                        try
                        {
                            if (settings.GetDBPath() != "")
                            {
                                dbconnect = new CAccess(
                                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Datenbankname + ".mdb",
                                    String.Empty + ".mdb",
                                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.PfadZurDatenbank);
                            }
                            else
                            {
                                string source = Path.Combine(streamHelper.AssemblyDirectory, settings.GetDatabase() + ".mdb");

                                dbconnect = new CAccess(
                                    MITETOR.classes.PersistentClassStorage.Datenbankprofil1.Datenbankname + ".mdb",
                                    String.Empty + ".mdb");
                            }
                        }
                        catch
                        {
                            // keine Datenbank gefunden
                        }
                        break;
                    }
                // An unknown type leaves dbconnect unchanged. If it was null, the TypeOf call
                // below throws.
                default:
                    break;
            }

            if (dbconnect.TypeOf().Contains("MySQL"))
            {

                // GetDataLayer is retried as long as the error message contains "Fehler beim
                // Erstellen". Any other error shows the message with the product name and ends the
                // process, and success leaves the loop through the break.
                while (true)
                {
                    try
                    {
                        FileInfo fi = new FileInfo(Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), "noUpdateSchema"));
                        if (fi.Exists)
                            DevExpress.Xpo.XpoDefault.DataLayer = dbconnect.GetDataLayer();
                        else DevExpress.Xpo.XpoDefault.DataLayer = dbconnect.GetDataLayer();
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.Contains("Fehler beim Erstellen"))
                        {
                            continue;
                        }
                        else
                        {
                            XtraMessageBox.Show(string.Format(TLS_FolgenderInstanzierungsFehler,
                         ex.Message, globaleWerte.Instance().Produktname));

                            System.Environment.Exit(0);
                        }
                    }
                    break;
                }
                // The MySQL session uses no locking and reloads objects on optimistic reads. It
                // also has a strong identity map and tracks property modifications.
                DevExpress.Xpo.XpoDefault.UseFastAccessors = true;

                DevExpress.Xpo.XpoDefault.Session = dbconnect.GetNewSession();

                DevExpress.Xpo.XpoDefault.Session.LockingOption = LockingOption.None;
                DevExpress.Xpo.XpoDefault.OptimisticLockingReadBehavior = OptimisticLockingReadBehavior.ReloadObject;
                DevExpress.Xpo.XpoDefault.Session.IdentityMapBehavior = DevExpress.Xpo.IdentityMapBehavior.Strong;
                bool prveryb = DevExpress.Xpo.SimpleDataLayer.SuppressReentrancyAndThreadSafetyCheck;
                DevExpress.Xpo.SimpleDataLayer.SuppressReentrancyAndThreadSafetyCheck = true;

                DevExpress.Xpo.XpoDefault.Session.TrackPropertiesModifications = true;

                // If the session from the connector is not connected, it is replaced by a plain
                // Session over the same data layer and a notice is shown.
                if (DevExpress.Xpo.XpoDefault.Session.IsConnected == false)
                {
                    DevExpress.Xpo.XpoDefault.Session = new DevExpress.Xpo.Session(DevExpress.Xpo.XpoDefault.DataLayer);
                    XtraMessageBox.Show("Not connected - init");
                    DevExpress.Xpo.XpoDefault.UseFastAccessors = true;
                }

            }
            else
            {
                // WCF wraps the endpoint's data store in a ThreadSafeDataLayer. Other types use
                // the connector's own data layer.
                if (dbconnect.TypeOf().Contains("WCF"))
                {
                    DevExpress.Xpo.XpoDefault.DataLayer = new DevExpress.Xpo.ThreadSafeDataLayer(Datenbank.WCFServices.EndPointHelper.GetDataStore(settings.GetServerNameAlternative));
                    DevExpress.Xpo.XpoDefault.Session = new DevExpress.Xpo.Session(DevExpress.Xpo.XpoDefault.DataLayer);
                }
                else
                {
                    DevExpress.Xpo.XpoDefault.DataLayer = dbconnect.GetDataLayer();
                    DevExpress.Xpo.XpoDefault.UseFastAccessors = true;

                    DevExpress.Xpo.XpoDefault.Session = new DevExpress.Xpo.Session(DevExpress.Xpo.XpoDefault.DataLayer);
                }
                DevExpress.Xpo.XpoDefault.Session.LockingOption = LockingOption.None;
                DevExpress.Xpo.XpoDefault.OptimisticLockingReadBehavior = OptimisticLockingReadBehavior.ReloadObject;
                DevExpress.Xpo.SimpleDataLayer.SuppressReentrancyAndThreadSafetyCheck = true;

                DevExpress.Xpo.XpoDefault.Session.TrackPropertiesModifications = true;

                // As in the MySQL branch, an unconnected session is replaced by a new Session over
                // XpoDefault.DataLayer.
                if (DevExpress.Xpo.XpoDefault.Session.IsConnected == false)
                {
                    DevExpress.Xpo.XpoDefault.Session = new DevExpress.Xpo.Session(DevExpress.Xpo.XpoDefault.DataLayer);
                    DevExpress.Xpo.XpoDefault.UseFastAccessors = true;
                }

            }
            // Publishes the connector globally so that other code reaches the same database
            // profile.
            globaleWerte.Instance().dbConnect = dbconnect;
        }

        private void AccCustomerList_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The WindowsUI view asks for a document's control here. Denied rights show a message and
        /// leave e.Control unset. Address book and admin rights are compared to Rechte.keiner,
        /// while calendar and email use boolean flags.
        /// </summary>
        private void windowsUIView1_QueryControl(object sender, QueryControlEventArgs e)
        {

            if (e.Document == this.participantsDocument)
            {
                try
                {
                    if (MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile.Adressbuch == UserProperties.Rechte.keiner)
                    {
                        XtraMessageBox.Show(this, K3Daten.TranslationStrings.TLS_KeineZugriffsrechteaufModul);

                    }
                    else
                    {
                        e.Control = new Participants();
                        // Reselects the participant last opened in the address book. Failures are
                        // ignored so that the module still opens.
                        if (globData.lastTeilnehmerAdressbuch != null)
                        {
                            try
                            {
                                (e.Control as Participants).refreshGridAndSelectTeilnehmer(globData.lastTeilnehmerAdressbuch, true);
                            }
                            catch
                            {
                                //do nothing
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Any other error while building the address book is shown with its stack
                    // trace.
                    System.Windows.Forms.MessageBox.Show(exp.Message + Environment.NewLine + exp.StackTrace);
                }
            }


            else if (e.Document == this.Calender)
            {
                if (MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile.ProjectsCalender == false)
                {
                    XtraMessageBox.Show(this, K3Daten.TranslationStrings.TLS_KeineZugriffsrechteaufModul);

                }
                else
                {
                    // The calendar is created and loaded once, kept in
                    // ProjectTransferInformations.InternalCalender and reused on later queries.
                    if (ProjectTransferInformations.InternalCalender == null)
                    {
                        ProjectTransferInformations.InternalCalender = new k3ProjectMails.Calendar();
                        ProjectTransferInformations.InternalCalender.LoadCalenderData();
                    }

                    e.Control = ProjectTransferInformations.InternalCalender;
                }
            }
            else if (e.Document == this.eMails)
            {
                // Email stays blocked until eMailProcessing reports a complete load. This check
                // comes before the rights check.
                if (eMailProcessing.EMailLoadedComplete == false)
                {
                    XtraMessageBox.Show(TLS_EMailssynchronisiert);
                }
                else if (MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile.ProjectsEmail == false)
                {
                    XtraMessageBox.Show(this, K3Daten.TranslationStrings.TLS_KeineZugriffsrechteaufModul);

                }
                else
                    e.Control = new k3ProjectMails.frmMain();
            }
            else if (e.Document == this.ProjectsMainNav)
            {
                // Projects, tasks, Kanban, dashboard and global search are created without a
                // rights check here.
                e.Control = new ProjectsWrapper(false);
            }
            else if (e.Document == this.AllTasksView)
            {
                e.Control = new BaseTemplateGridViewer(BaseTemplateGridViewer.Caller.Other);
            }
            else if (e.Document == this.KanbanBoard)
            {
                e.Control = new KanbanBoard(false);
            }
            else if (e.Document == this.documentP3Admin)
            {
                // Admin access is denied only when AdminAllgemein is Rechte.keiner.
                if (MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile.AdminAllgemein == UserProperties.Rechte.keiner)
                {
                    XtraMessageBox.Show(this, K3Daten.TranslationStrings.TLS_KeineZugriffsrechteaufModul);

                }
                else
                {


                    P3Admin adm = new P3Admin();
                    e.Control = adm;
                }
            }
            else if (e.Document == this.DashboardDoc)
            {
                e.Control = new P3.Modules.P3DashboardWidgets();
            }
            else if (e.Document == this.GlobalSearch)
            {
                e.Control = new SearchResults();
            }
        }

        private void barButtonItemAdmin_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The user-admin dialog needs the ProjectsAdmin flag. It is shown modally and disposed
            // by the using block.
            if (MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile.ProjectsAdmin == false)
            {
                XtraMessageBox.Show(this, K3Daten.TranslationStrings.TLS_KeineZugriffsrechteaufModul);
            }
            else
            {
                using (P3.ProjectsUserAdmin so = new P3.ProjectsUserAdmin())
                {
                    so.ShowDialog(this);
                }
            }
        }
    }


}
