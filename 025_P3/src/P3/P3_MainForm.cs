/*
 * Holds the main window's state and two start-up steps that copy stored settings into the shared
 * globaleWerte singleton. setEmailData copies the user's mail settings from UserPropertiesFile
 * into the singleton's MailAccount and SSL flag, and appends the same account to the static
 * dtUsers table. setProps loads MainProps by binary deserialization from the path in file. It
 * falls back to a new CProperties, with a message, when the file is missing, or when it is
 * unreadable and MainProps is still null. It then derives the replication flag and two day counts
 * from MainProps.
 */
using Datenbank.DBAL;
using Datenbank.Login;
using DevExpress.Skins;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.FluentDesignSystem;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraScheduler;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using Lokalisierung.ImportLokal;
using K3Daten;
using k3Projects;
using System;
using System.Data;

using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using XmlFiles;
using RalleVia;

namespace P3
{
    public partial class P3_MainForm :  FluentDesignForm, K3Daten.ISubject, k3Projects.Ip3ProjectConnector
    {
        private readonly Lokalisierung.ImportLokal.CImportLocal pLocal;
    
        private Datenbank.Login.frm_login pLogin;
        private readonly XmlFiles.SettingsFile settings;
        private SettingsFile settingsWeb;
 
    
        private DevExpress.Xpo.IDataLayer dataLayer;
        CDBAL dbconnect;
        CDBAL dbConnectInit;
        public static CDBAL dbConnectWeb;
        private readonly string profileName;
        /// <summary>
        /// Static, so the table and its rows are shared by every form instance; it is created on
        /// the first setEmailData call and is not reset here.
        /// </summary>
        public static DataTable dtUsers = null;
        BinaryFormatter bformatter;
        private readonly PersistentSettingFileReader psfReader;
        //Delegate für Anruf
        public sipcallincomingDelegate openparticipant;
        public popupDelegate openpopup;
        mySIPclient sipclient;

        //Attention variables must not be initialized in load-methodes with null
        bool participantcheck;
        bool calendarcheck;
        bool emailupdate;

        private DevExpress.XtraBars.Alerter.AlertControl alertControl;


        private void setEmailData(bool showProfile)
        {
            // Columns are added only once and later calls reuse the existing schema, but each
            // successful call appends another row, so calling twice yields two identical account
            // rows.
            if (dtUsers == null)
            {
                dtUsers = new DataTable();
                dtUsers.Columns.Add("UserName");
                dtUsers.Columns.Add("Password");
                dtUsers.Columns.Add("Smtp");
                dtUsers.Columns.Add("DisplayName");
            }
            DataRow dRow = dtUsers.NewRow();
            // An exception from any property read or assignment skips the rest of the block, so
            // the row is not added and MainAccount keeps whatever fields were already set before
            // the failure.
            try
            {
                K3Daten.globaleWerte.Instance().MailAccount.DisplayName = UserPropertiesFile.EMailAnzeigeName;
                K3Daten.globaleWerte.Instance().MailAccount.Password = UserPropertiesFile.EMailPasswort; 
                K3Daten.globaleWerte.Instance().MailAccount.Smtp =  UserPropertiesFile.EMailSMTP;
                K3Daten.globaleWerte.Instance().MailAccount.UserName =  UserPropertiesFile.EMailAccount;
                K3Daten.globaleWerte.Instance().MailAccount.Port = UserPropertiesFile.EMailSMTPPort;
                K3Daten.globaleWerte.Instance().MailAccount.useNetWorkCredentials = UserPropertiesFile.EMailNutzeWindowsAnmeldename;

                // The alternate login name is overwritten only when one is set, so an empty value
                // leaves any earlier value in place; a set value is trimmed of surrounding
                // whitespace.
                if (!string.IsNullOrEmpty(UserPropertiesFile.EMailAbweichenderLoginName)) K3Daten.globaleWerte.Instance().MailAccount.abweichenerLoginName = UserPropertiesFile.EMailAbweichenderLoginName.Trim();

                // Only the value ja enables SSL; every other value turns it off.
                if (UserPropertiesFile.EMailSSL == KursOrganizer.UserProperties.andereMenueRechte.ja)
                {
                    K3Daten.globaleWerte.Instance().nutzeSSLBeiEmail = true;
                }
                else
                {
                    K3Daten.globaleWerte.Instance().nutzeSSLBeiEmail = false;
                }

                dRow["UserName"] = UserPropertiesFile.EMailAccount;
                dRow["Password"] = UserPropertiesFile.EMailPasswort;
                dRow["Smtp"] = UserPropertiesFile.EMailSMTP;
                dRow["DisplayName"] = UserPropertiesFile.EMailAnzeigeName;
                dtUsers.Rows.Add(dRow);
            }
            catch
            {
                //keine Aktion
            }

            if (UserPropertiesFile == null)
            {
            }
        }



        private void setProps()
        {
            // Makes sure the singleton exists before the Instance() calls below write to it.
            globaleWerte.EnsureInstance();
            FileInfo fi = null;

            fi = new FileInfo(@file);
            if (fi.Exists)
            {
                try
                {
                    using (System.IO.Stream stream = System.IO.File.OpenRead(@file))
                    {
                        // The binder is given CProperties as the target type before deserializing;
                        // if the stream holds another type, the cast throws and the catch below
                        // handles it.
                        this.bformatter = new BinaryFormatter();
                        bformatter.Binder = new StoredDataBinder(typeof(KursOrganizer.CProperties));
                        MainProps =  (KursOrganizer.CProperties)bformatter.Deserialize(stream);
                        stream.Close();
                    }
                }
                catch
                {
                    // On a read or deserialization failure an already loaded MainProps is kept; a
                    // default object is created only if none exists yet.
                    XtraMessageBox.Show(P3_MainForm.TLS_KeineProgrammeinstellungengeladen);
                    if (MainProps == null)
                        MainProps = new KursOrganizer.CProperties();
                }
            }
            else
            {
                XtraMessageBox.Show(P3_MainForm.TLS_KeineProgrammeinstellungengefunden);
                MainProps = new KursOrganizer.CProperties();
            }

            // Replication is turned on only in standard mode; any other mode turns it off.
            if (MainProps.Replikationsmodus == KursOrganizer.CProperties.replikationsmodus.standard)
                globaleWerte.Instance().nutzeReplikation = true;
            else
                globaleWerte.Instance().nutzeReplikation = false;

            globaleWerte.Instance().rueckblickendeTageTermine = MainProps.KursPlanungRueckblickendeAnzeigeAbgelaufenerTerminInTagen;
            globaleWerte.Instance().ZahlungseingangInTagenErwartetNachAusfuehrungstermin = MainProps.ZahlungseingangInTagenErwartetNachAusfuehrungstermin;
        }
    }
}
