/*
 * Shows a login dialog that collects a user name and password and lets the user pick a skin and a
 * UI language. After login it holds rights and profile values that callers store on it through
 * properties. The parameterless constructor restores the last skin from a theme file next to the
 * executable, and btnOK_Click and the theme button write that file again. Callers fill the
 * captions through Setup, show the form, and read get_user and get_pwd once DialogResult is OK.
 * The int rights fields are read back through has... predicates that compare the stored value with
 * fixed numbers.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using System.Media;
using System.Threading;
using System.Globalization;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Docking2010;
using System.Xml;
using K3Daten;


namespace Datenbank.Login
{
    /// <summary>
    /// Instance() hands out one shared form, but both constructors are public, so separate
    /// instances can exist. Every rights value lives per instance, so callers must read it from the
    /// same object they wrote it to.
    /// </summary>
    public class frm_login : DevExpress.XtraEditors.XtraForm
    {
        #region private variablies
        
        private int loggedInUserTNID;
        /// <summary>
        /// private DatevRechte Variable
        /// </summary>
        private bool _DatevRechte;
        /// <summary>
        /// private LexwareRechte Variable
        /// </summary>
        private bool _LexwareRechte;

        private int _KursleiterIDLoggedInUSer;
        
        /// <summary>
        /// Private Image Variable
        /// </summary>
        private System.Drawing.Image _BackgroundImage;
        /// <summary>
        /// Private Liste mit Bundesländern die eingesehen werden dürfen
        /// </summary>
        private List<String> _GebietsSchema;
        /// <summary>
        /// _GebietsleiterID and _IsGebietsleiter are only stored and returned through
        /// GebietsleiterID and isGebietsleiter. The flag reads false until a caller sets it.
        /// </summary>
        private int _GebietsleiterID;
        private bool _IsGebietsleiter = false;

        /// <summary>
        /// Backs Instance(). It stays null until the first call and nothing here resets it, so
        /// every later call returns that same object.
        /// </summary>
        private static frm_login _instance = null;
        
        /// <summary>
        /// _user and _pwd are filled only when the dialog is confirmed, either by btnOK_Click or by
        /// Enter in the password box. Until then get_user and get_pwd return null.
        /// </summary>
        private string _user;
        public string _pwd;
        /// <summary>
        /// g_user and g_institut are set and read only through User and Institut. They are separate
        /// from _user, which holds the typed login name.
        /// </summary>
        private string g_user;
        private string g_institut;

        // user:
        /// <summary>
        /// private UserGroupID variable
        /// </summary>
        private int r_usergroup_id;
        /// <summary>
        /// Each editor flag is exposed twice. isUserEditor and hasUserEdit read r_user_editor, and
        /// isUserGroupEditor and hasUserGroupEdit read r_usergroup_editor.
        /// </summary>
        private bool r_user_editor;
        private bool r_usergroup_editor;

        // konfiguration diagnosis:
        private int r_config_diagnosis = 0;
        /// <summary>
        /// Treated as a flag: only the value 1 makes hasConfDiagnosisGeneralRight true.
        /// r_config_diagnosis just above holds a level from 0 to 3 instead.
        /// </summary>
        private int r_config_diagnosis_general = 0;

        // konfiguration nebendiagnosis:
        private int r_config_sidediagnosis = 0;

        // konfiguration therapy:
        private int r_config_therapy = 0;
        private int r_config_therapy_general = 0;

        // faq configuration:
        private int r_faq_config = 0;
        /// <summary>
        /// These FAQ fields start at 0. Allocation, category, sheet and copy-draft count only when
        /// equal to 1, while r_faq_internal and r_faq_external hold levels 0 to 2. r_faq_dateedit
        /// is read by no predicate here, only by FAQDateEditRight.
        /// </summary>
        private int r_faq_alloc = 0;
        private int r_faq_category = 0;
        private int r_faq_sheet = 0;
        private int r_faq_copy_draft = 0;
        private int r_faq_internal = 0;
        private int r_faq_external = 0;
        private int r_faq_dateedit = 0;

        // misc:
        private int r_misc_export = 0;
        /// <summary>
        /// The misc rights are flags that the matching has... methods treat as granted only when
        /// the value is exactly 1.
        /// </summary>
        private int r_misc_import = 0;
        private int r_misc_update = 0;
        private int r_misc_chat = 0;
        private int r_misc_statistic = 0;

        /// <summary>
        /// This field and the next three have no initializer, but as instance ints they still start
        /// at 0, the same "no right" value as the fields above.
        /// </summary>
        private int r_misc_PatientFilterUpload;

        private int r_misc_StartWithPatientFilter;

        private int r_misc_massExport;

        private int r_misc_massImport;

        private int r_misc_WebserviceExchange;

        private string group;
        private string userGroup;

        private bool _IsKursleiter = false;
        /// <summary>
        /// Starts null, so a caller reading KursleiterID before assigning it gets null, not an
        /// empty list.
        /// </summary>
        private List<int> _KursleiterID = null;

        /// <summary>
        /// The fhas... fields hold whatever ints callers assign through the matching has...
        /// properties. This form never interprets them.
        /// </summary>
        int fhasMitgliedschaft = 0;
        int fhasKursgrundlagen = 0;
        int fhasStandorte = 0;
        int fhasPlanung = 0;
        int fhasBooking = 0;
        int fhasTeilnehmerlisten = 0;
        int fhasBWL = 0;
        int fhasAdressbook = 0;
        int fhasVertragsverlaengerung = 0;

        #endregion

        #region private konstanten

        /// <summary>
        /// Starts empty, so if Produktname is never set, the title written by Setup reads " -
        /// Login".
        /// </summary>
        private string pName  = string.Empty;
        /// <summary>
        /// Holds one skin name. It is resolved against the executable's folder, not the current
        /// directory, and every write replaces the whole file.
        /// </summary>
        private string pathTo = Path.Combine(Application.StartupPath, @"xml\theme.theme");
        /// <summary>
        /// Only whether this file exists matters. Setup leaves the user box empty when the file is
        /// present, and its content is never read.
        /// </summary>
        private string pathToDisableLastLogin = Path.Combine(Application.StartupPath, @"xml\disableLastLogin.chk");

        #endregion
        /// <summary>
        /// Called from frm_login_Shown with the form's handle to bring the dialog to the
        /// foreground. The form has no taskbar entry.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetForegroundWindow")]
        public static extern int SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Übersetzungsstrings
        /// </summary>
        static string TLS_Eingabenichtgestattet = "Die Eingabe eines Leeren Benutzernamens ist nicht gestattet.";
        private LabelControl lblAddAccount;
        private System.Windows.Forms.Label lbl_username;
        public DevExpress.XtraEditors.TextEdit txt_user;
        private System.Windows.Forms.Label lbl_password;
        public DevExpress.XtraEditors.TextEdit txt_pwd;
        private System.Windows.Forms.GroupBox gBox_Login;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private SimpleButton btnCancel;
        public System.Windows.Forms.PictureBox pictureBox1;
        private WindowsUIButtonPanel windowsUIButtonPanel1;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel2;
        private DevExpress.XtraBars.Ribbon.RadialMenu radialMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.PopupGalleryEdit popupContainerEdit1;
        private DevExpress.XtraEditors.PopupGalleryEdit popupGalleryEdit1;
        private ComboBoxEdit comboBoxEdit1;
        private LabelControl labelControl1;
        public SimpleButton btnOK;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor below, not to this one,
        /// because C# prefers the overload that needs no default values. This overload only builds
        /// and localizes the controls and does not read the theme file, so the current global skin
        /// stays as it is.
        /// </summary>
        public frm_login(Boolean GlobalizationMode = false)
        {
            InitializeComponent();
            LocalizeExtension.LocalizeNow(this);
        }

        /// <summary>
        /// Restores the saved skin. Every line of the theme file is applied in turn, so when there
        /// are several lines the last one wins. An exception from the image or skin assignment is
        /// swallowed for that line only.
        /// </summary>
        public frm_login()
        {
            InitializeComponent();
            LocalizeExtension.LocalizeNow(this);

            string sLines;
            System.IO.FileInfo fObj = new System.IO.FileInfo(pathTo);
            if (fObj.Exists)
            {
                StreamReader streamReader1 = new StreamReader(pathTo);
                // Fills the hidden gallery with skins before the loop assigns each file line as
                // its EditValue.
                SkinHelper.InitSkinGallery(popupGalleryEdit1);
                while ((sLines = streamReader1.ReadLine()) != null)
                {
                    popupGalleryEdit1.EditValue = sLines;
                    try
                    {
                        // Example: a file containing "Metropolis" gives the Metropolis skin and
                        // the WhiteTheme image. A file containing "Sharp", an empty line or any
                        // other text gives the Sharp skin and the DarkTheme image.
                        if (sLines == "Metropolis")
                        {
                            windowsUIButtonPanel1.Buttons[0].Properties.Image = Properties.Resources.WhiteTheme;
                            UserLookAndFeel.Default.SkinName = "Metropolis";
                        }
                        else
                        {
                            windowsUIButtonPanel1.Buttons[0].Properties.Image = Properties.Resources.DarkTheme;
                            UserLookAndFeel.Default.SkinName = "Sharp";
                        }
                    }
                    catch { }
                }

                streamReader1.Close();
            }
        }

        /// <summary>
        /// InitializeComponent leaves the combo at an empty string, so this assignment raises
        /// comboBoxEdit1_EditValueChanged. That applies the German language and culture before the
        /// dialog is first shown.
        /// </summary>
        private void frm_login_Load(object sender, EventArgs e)
        {
            comboBoxEdit1.EditValue = "Deutsch";
        }

        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEdit ComboSelect = sender as ComboBoxEdit;
            String name = ComboSelect.Text;
            UserLookAndFeel.Default.SkinName = name;
        }

        /// <summary>
        /// Singelton Pattern implementieren
        /// </summary>
        /// <returns></returns>
        public static frm_login Instance()
        {
            // The first call builds the form with the parameterless constructor, so the theme file
            // is read at that moment. Later calls skip construction entirely.
            if (_instance == null) // Aufpassen !!!
            {
                _instance = new frm_login();
            }

            return _instance;
        }

        /// <summary>
        /// Public Method zur Einfügung des Bildes
        /// </summary>
        public System.Drawing.Image BackgroundImage
        {
            get
            {
                return _BackgroundImage;
            }

            set
            {
                _BackgroundImage = value;
            }
        }
        
        /// <summary>
        /// setzt denn Hintergrund nach dem laden einer Ressource
        /// </summary>
        public void setBackgroundImage()
        {
            // The BackgroundImage property only stores the image in _BackgroundImage and does not
            // change the form's own background. This method copies it onto the picture box, and a
            // null stored image clears the picture's background.
            pictureBox1.BackgroundImage = BackgroundImage;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            string selectTheme = defaultLookAndFeel1.LookAndFeel.ActiveSkinName;
            WriteFile(pathTo, selectTheme);

            if (String.IsNullOrEmpty(this.txt_user.Text)) _user = string.Empty;
            else _user = this.txt_user.Text;
            if (String.IsNullOrEmpty(this.txt_pwd.Text)) _pwd = string.Empty;
            else _pwd = this.txt_pwd.Text;

            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// Setter für Produktname Variablie
        /// </summary>
        public string Produktname
        {
            get { return pName; }
            set { pName = value; }
        }
        /// <summary>
        /// Getter für private LexwareRechte
        /// </summary>
        public Boolean LexwareRechte
        {
            get { return _LexwareRechte; }
            set { _LexwareRechte = value; }
        }

        /// <summary>
        /// Getter für private _DatevRechte
        /// </summary>
        public Boolean DatevRechte
        {
            get { return _DatevRechte; }
            set { _DatevRechte = value; }
        }
        
        /// <summary>
        /// Setup Methode nähtigt das Hauptmenü des Login Formulares 
        /// und errechnet aus Produktname die Logo/Kopf anzeige
        /// </summary>
        /// <param name="list"></param>
        /// <param name="_lastName"></param>
        /// <param name="produktname"></param>
        public void Setup(XmlNodeList list, String _lastName, String produktname)
        {
            // Produktname must be set before the two-argument Setup runs, because that overload
            // builds the title from it. The match ignores case through ToLower: for example, "Team
            // Organizer" becomes "team organizer", matches, and the background picture is removed.
            // A null produktname throws at ToLower.
            this.Produktname = produktname;

            if(this.Produktname.ToLower().Contains("organizer")) { this.pictureBox1.BackgroundImage=null; }
            
            this.Setup(list, _lastName);
        }
        
        public void Setup(XmlNodeList list, String _lastName)
        {
            // Reads the first node's children by position: 0 is the title, 1 the group box
            // caption, 2 the user label, 3 the password label, 4 the OK text and 5 the Cancel
            // text. The XmlNodeList indexer returns null for a missing index, so an empty list or
            // fewer than six children makes this throw.
            this.Text = list[0].ChildNodes[0].InnerXml;
            this.gBox_Login.Text = list[0].ChildNodes[1].InnerXml;
            this.lbl_username.Text = list[0].ChildNodes[2].InnerXml;
            this.lbl_password.Text = list[0].ChildNodes[3].InnerXml;
            this.btnOK.Text = list[0].ChildNodes[4].InnerXml;
            this.btnCancel.Text = list[0].ChildNodes[5].InnerXml;
            // When the disable file exists, the box is cleared even if _lastName holds a previous
            // user name.
            if (!System.IO.File.Exists(this.pathToDisableLastLogin))
                this.txt_user.Text = _lastName;
            else
                this.txt_user.Text = string.Empty;
            // Replaces the title read from child node 0, so that node's text never stays visible.
            this.Text = Produktname + " - Login";
        }        

        /// <summary>
        /// UserGroup Getter
        /// </summary>
        /// <returns></returns>
        public int getUserGroupId()
        {
            // Returns the same field as UserGroupID.
            return r_usergroup_id;
        }

        public string DataBaseName { get; set; }

        /// <summary>
        /// CONFIG DIAGNOSIS --------------------------
        /// </summary>
        public Boolean hasConfDiagnosisReadOnly()
        {
            // Each diagnosis level matches exactly one predicate, so the levels are exclusive, not
            // cumulative. ConfDiagnosisRight = 3 makes hasConfDiagnosisEditAll true and ReadOnly,
            // CreateNew and EnterFinishingDate false. A value outside 0 to 3, such as 5, makes all
            // four false.
            return (r_config_diagnosis == 0);
        }
        public Boolean hasConfDiagnosisCreateNew()
        {
            return (r_config_diagnosis == 1);
        }
        public Boolean hasConfDiagnosisEnterFinishingDate()
        {
            return (r_config_diagnosis == 2);
        }
        public Boolean hasConfDiagnosisEditAll()
        {
            return (r_config_diagnosis == 3);
        }

        public Boolean hasConfDiagnosisGeneralRight()
        {
            // Only exactly 1 grants the general right; 2 or -1 both read as no right.
            return (r_config_diagnosis_general == 1);
        }

        /// <summary>
        /// CONFIG SIDE DIAGNOSIS ---------------------
        /// </summary>
        public Boolean hasConfSideDiagnosisReadOnly()
        {
            // Uses the same exclusive 0 to 3 scheme as the diagnosis predicates, applied to
            // r_config_sidediagnosis; the therapy group below does the same with r_config_therapy.
            return (r_config_sidediagnosis == 0);
        }
        public Boolean hasConfSideDiagnosisCreateNew()
        {
            return (r_config_sidediagnosis == 1);
        }
        public Boolean hasConfSideDiagnosisEnterFinishingDate()
        {
            return (r_config_sidediagnosis == 2);
        }
        public Boolean hasConfSideDiagnosisEditAll()
        {
            return (r_config_sidediagnosis == 3);
        }

        /// <summary>
        /// CONFIG THERAPY ----------------------------
        /// </summary>
        public Boolean hasConfTherapyReadOnly()
        {
            return (r_config_therapy == 0);
        }
        public Boolean hasConfTherapyCreateNew()
        {
            return (r_config_therapy == 1);
        }
        public Boolean hasConfTherapyEnterFinishingDate()
        {
            return (r_config_therapy == 2);
        }
        public Boolean hasConfTherapyEditAll()
        {
            return (r_config_therapy == 3);
        }
        public Boolean hasConfTherapyGeneralRight()
        {
            return (r_config_therapy_general == 1);
        }

        /// <summary>
        /// FAQ CONFIG --------------------------------
        /// </summary>
        public Boolean hasFaqConfiguration()
        {
            // Flag check: only 1 grants. The setter accepts any int, so a stored 2 reads as false
            // here.
            return (r_faq_config == 1);
        }
        public Boolean hasFaqAllocation()
        {
            return (r_faq_alloc == 1);
        }
        public Boolean hasFaqCategiories()
        {
            return (r_faq_category == 1);
        }
        public Boolean hasFaqSheets()
        {
            return (r_faq_sheet == 1);
        }
        public Boolean hasFaqCopyDrafts()
        {
            return (r_faq_copy_draft == 1);
        }

        public Boolean hasFaqInternalFaqReadOnly()
        {
            // The internal FAQ levels run from 0 to 2, each matched by one predicate. For example,
            // FAQInternalRight = 2 gives hasFaqInternalFaqCreate true and
            // hasFaqInternalFaqEditNonClosed false.
            return (r_faq_internal == 0);
        }
        public Boolean hasFaqInternalFaqEditNonClosed()
        {
            return (r_faq_internal == 1);
        }
        public Boolean hasFaqInternalFaqCreate()
        {
            return (r_faq_internal == 2);
        }

        public Boolean hasFaqExternalFaqReadOnly()
        {
            // The external FAQ uses the same 0 to 2 scheme, with level 2 meaning
            // hasFaqExternalFaqEditClosed.
            return (r_faq_external == 0);
        }
        public Boolean hasFaqExternalFaqEditNonClosed()
        {
            return (r_faq_external == 1);
        }
        public Boolean hasFaqExternalFaqEditClosed()
        {
            return (r_faq_external == 2);
        }

        /// <summary>
        /// MISC -------------------------------------
        /// </summary>
        public Boolean hasMiscExport()
        {
            // Each misc predicate is true only for exactly 1; 0, the default, and any other value
            // read as false.
            return (r_misc_export == 1);
        }
        public Boolean hasMiscImport()
        {
            return (r_misc_import == 1);
        }
        public Boolean hasMiscUpdate()
        {
            return (r_misc_update == 1);
        }
        public Boolean hasMiscChat()
        {
            return (r_misc_chat == 1);
        }
        public Boolean hasMiscStatistic()
        {
            return (r_misc_statistic == 1);
        }

        public Boolean hasPatientFilterUpload()
        {
            return r_misc_PatientFilterUpload == 1;
        }
        public Boolean hasStartWithFilterList()
        {
            return r_misc_StartWithPatientFilter == 1;
        }        
        public Boolean hasMassExportRights()
        {
            return r_misc_massExport == 1;
        }
        public Boolean hasMassImportRights()
        {
            return r_misc_massImport == 1;
        }
        public Boolean hasWebserviceExchangeRights()
        {
            return r_misc_WebserviceExchange == 1;
        }

        /// <summary>
        /// misc -------------------------------------
        /// </summary>
        public Boolean hasUserGroupEdit()
        {
            // Reads the same field that isUserGroupEditor sets.
            return r_usergroup_editor;
        }
        /// <summary>
        /// Returns the flag stored through isUserEditor.
        /// </summary>
        public Boolean hasUserEdit()
        {
            return r_user_editor;
        }

        /// <summary>
        /// Properties ---------------------------------------------------------
        /// </summary>
        /// <returns></returns>
        public string get_user {
            // Returns the user name exactly as typed, not trimmed, and only after a confirm;
            // before that it is null.
            get 
            { 
                return _user; 
            }
        }
        public string get_pwd
        {
            get
            {
                return _pwd; 
            }
        }


        public string Group
        {
            get { return this.group; }
            set { this.group = value; }
        }

        public string UserGroup
        {
            get
            {
                return userGroup;
            }
            set
            {
                userGroup = value;
            }
        }

        public string User
        {
            get { return g_user; }
            set { g_user = value; }
        }


        public string Institut
        {
            get { return g_institut; }
            set { g_institut=value; }
        }

        public bool isUserEditor
        {
            get { return r_user_editor; }
            set { r_user_editor = value; }
        }
        public bool isUserGroupEditor
        {
            get { return r_usergroup_editor; }
            set { r_usergroup_editor = value; }
        }

        public bool isKursleiter
        {
            get { return _IsKursleiter; }
            set { _IsKursleiter = value; }
        }

        public bool isGebietsleiter
        {
            get { return _IsGebietsleiter; }
            set { _IsGebietsleiter = value; }
        }

        public int GebietsleiterID
        {
            get { return _GebietsleiterID; }
            set { _GebietsleiterID = value; }
        }

        /// <summary>
        /// Returns the stored List itself, so changes a caller makes to it show up in later reads.
        /// </summary>
        public List<int> KursleiterID
        {
            get { return _KursleiterID; }
            set { _KursleiterID = value; }
        }
        
        public int KursleiterIDLoggedInUSer
        {
            get { return _KursleiterIDLoggedInUSer; }
            set { _KursleiterIDLoggedInUSer = value; }
        }
        
        /// <summary>
        /// Like KursleiterID, this hands out the stored list reference; it stays null until a
        /// caller assigns one.
        /// </summary>
        public List<String> GebietsSchema
        {
            get { return _GebietsSchema; }
            set { _GebietsSchema = value; }
        }

        public int UserGroupID
        {
            get { return r_usergroup_id; }
            set { r_usergroup_id = value; }
        }

        /// <summary>
        /// CONFIG DIAGNOSIS --------------------------
        /// </summary>
        public int ConfDiagnosisRight
        {
            // No range check here: any int is stored, and only the has... predicates decide what a
            // value means.
            get { return r_config_diagnosis; }
            set { r_config_diagnosis = value; }
        }
        public int ConfDiagnosisGeneralRight
        {
            get { return r_config_diagnosis_general; }
            set { r_config_diagnosis_general = value; }
        }

        /// <summary>
        /// CONFIG SIDE DIAGNOSIS ---------------------
        /// </summary>
        public int ConfSideDiagnosisRight
        {
            get { return r_config_sidediagnosis; }
            set { r_config_sidediagnosis = value; }
        }

        /// <summary>
        /// CONFIG THERAPY ----------------------------
        /// </summary>
        public int ConfTherapyRight
        {
            get { return r_config_therapy; }
            set { r_config_therapy = value; }
        }
        public int ConfTherapyGeneralRight
        {
            get { return r_config_therapy_general; }
            set { r_config_therapy_general = value; }
        }

        /// <summary>
        /// FAQ CONFIG --------------------------------
        /// </summary>
        public int FAQConfigurationRight
        {
            get { return r_faq_config; }
            set { r_faq_config = value; }
        }
        public int FAQAllocationRight
        {
            get { return r_faq_alloc; }
            set { r_faq_alloc = value; }
        }
        public int FAQCategoryRight
        {
            get { return r_faq_category; }
            set { r_faq_category = value; }
        }
        public int FAQSheetRight
        {
            get { return r_faq_sheet; }
            set { r_faq_sheet = value; }
        }
        public int FAQCopyDraftRight
        {
            get { return r_faq_copy_draft; }
            set { r_faq_copy_draft = value; }
        }

        public int FAQInternalRight
        {
            get { return r_faq_internal; }
            set { r_faq_internal = value; }
        }
        public int FAQExternalRight
        {
            get { return r_faq_external; }
            set { r_faq_external = value; }
        }
        public int FAQDateEditRight
        {
            get { return r_faq_dateedit; }
            set { r_faq_dateedit = value; }
        }

        /// <summary>
        /// MISC -------------------------------------
        /// </summary>
        public int MiscExportRight
        {
            get { return r_misc_export; }
            set { r_misc_export = value; }
        }
        public int MiscImportRight
        {
            get { return r_misc_import; }
            set { r_misc_import = value; }
        }
        public int MiscUpdateRights
        {
            get { return r_misc_update; }
            set { r_misc_update = value; }
        }
        public int MiscChatRights
        {
            get { return r_misc_chat; }
            set { r_misc_chat = value; }
        }
        public int MiscStatisticRights
        {
            get { return r_misc_statistic; }
            set { r_misc_statistic = value; }
        }

        public int MiscUploadPatientFilterList
        {
            get { return r_misc_PatientFilterUpload; }
            set { r_misc_PatientFilterUpload = value; }
        }
        public int MiscStartWithFilterList
        {
            get { return r_misc_StartWithPatientFilter; }
            set { r_misc_StartWithPatientFilter = value; }
        }
        public int MiscMassExport
        {
            get { return r_misc_massExport; }
            set { r_misc_massExport = value; }
        }
        public int MiscMassImport
        {
            get { return r_misc_massImport; }
            set { r_misc_massImport = value; }
        }
        public int MiscWebserviceExchange
        {
            get { return r_misc_WebserviceExchange; }
            set { r_misc_WebserviceExchange = value; }
        }

        public Int32 LoggedInUserTNID
        {
            get => loggedInUserTNID;
            set => loggedInUserTNID = value;
        }

        private void lblAddAccount_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the active skin name first, so the theme file is rewritten even when the user name
        /// is rejected. An empty name shows the message and keeps the dialog open, because btnOK's
        /// DialogResult is None. An empty password is accepted, and a name made only of spaces has
        /// a length above 0 and passes.
        /// </summary>
        public void btnOK_Click(object sender, EventArgs e)
        {
            string selectTheme = defaultLookAndFeel1.LookAndFeel.ActiveSkinName;
            WriteFile(pathTo, selectTheme);

            if (this.txt_user.Text.Length == 0)
            {
                XtraMessageBox.Show(TLS_Eingabenichtgestattet);
            }
            else
            {
                _user = this.txt_user.Text;
                _pwd = this.txt_pwd.Text;

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void txt_pwd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char 13 is the carriage return that Enter produces. This path stores both texts and
            // sets DialogResult to OK directly, without the empty-name check or theme save done in
            // btnOK_Click.
            if (e.KeyChar.ToString() == ((char)13).ToString())
            {
                _user = this.txt_user.Text;
                _pwd = this.txt_pwd.Text;

                this.DialogResult = DialogResult.OK;
                this.Hide();
            }
        }
        public int hasMitgliedschaft
        {
            get { return fhasMitgliedschaft; }
            set { fhasMitgliedschaft = value; }
        }
        public int hasKursGrundlagen
        {
            get { return fhasKursgrundlagen; }
            set { fhasKursgrundlagen = value; }
        }
        public int hasStandorte
        {
            get { return fhasStandorte; }
            set { fhasStandorte = value; }
        }
        public int hasPlanung
        {
            get { return fhasPlanung; }
            set { fhasPlanung = value; }
        }
        public int hasBooking
        {
            get { return fhasBooking; }
            set { fhasBooking = value; }
        }
        public int hasTeilnehmerlisten
        {
            get { return fhasTeilnehmerlisten; }
            set { fhasTeilnehmerlisten = value; }
        }

        public int hasBWL
        {
            get { return fhasBWL; }
            set { fhasBWL = value; }
        }
        public int hasAdressbook
        {
            get { return fhasAdressbook; }
            set { fhasAdressbook = value; }
        }
        public int hasVertragsverlaengerung
        {
            get { return fhasVertragsverlaengerung; }
            set { fhasVertragsverlaengerung = value; }
        }
        

        private void frm_login_Shown(object sender, EventArgs e)
        {
            SetForegroundWindow(this.Handle);
        }
        /// <summary>
        /// Creates the file or truncates it, then writes the text with no trailing newline, and the
        /// using block closes it even if Write throws. StreamWriter throws if the xml folder does
        /// not exist.
        /// </summary>
        private void WriteFile(string sFilename, string sLines)
        {
            using (StreamWriter file = new StreamWriter(sFilename))
            {
                file.Write(sLines);
                file.Close();
            }
        }

        private void windowsUIButtonPanel1_ButtonClick(object sender, ButtonEventArgs e)
        {
            // Matches by the caption "Theme", which is the only button added in
            // InitializeComponent. From Metropolis it saves and applies Sharp with the WhiteTheme
            // image. From any other skin it saves and applies Metropolis with the DarkTheme image.
            // The file is written before the skin changes.
            if (e.Button.Properties.Caption == "Theme")
            {
                if (UserLookAndFeel.Default.SkinName == "Metropolis")
                {
                    WriteFile(pathTo, "Sharp");
                    e.Button.Properties.Image = Properties.Resources.WhiteTheme;
                    UserLookAndFeel.Default.SkinName = "Sharp";
                }
                else
                {
                    WriteFile(pathTo, "Metropolis");
                    e.Button.Properties.Image = Properties.Resources.DarkTheme;
                    UserLookAndFeel.Default.SkinName = "Metropolis";
                }
            }
        }

        private void frm_login_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the close reason is UserClosing and the result is not already OK, the result
            // becomes Cancel. An OK set before Close is kept, and closes for other reasons keep
            // their current result.
            if (e.CloseReason == CloseReason.UserClosing && !DialogResult.Equals(DialogResult.OK))
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void comboBoxEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Each of the four combo items sets LocalizeExtension.AdjustedCountryCode and calls
            // TranslateTLSStringsNow. It then makes the matching culture the UI culture of this
            // thread and the default for new threads; for example, "Englisch" gives en-GB. Any
            // other value changes nothing, and CurrentCulture itself is not replaced, only its
            // cached data cleared.
            if (comboBoxEdit1.EditValue.ToString() == "Deutsch")
            {
                LocalizeExtension.AdjustedCountryCode = Obravio.MyLanguage.German;
                TranslationStrings.Instance().TranslateTLSStringsNow();

                CultureInfo.CurrentCulture.ClearCachedData();
                CultureInfo ci_DE = CultureInfo.GetCultureInfo("de-DE");
                Thread.CurrentThread.CurrentUICulture = ci_DE;
                CultureInfo.DefaultThreadCurrentUICulture = ci_DE;
            }
            else if (comboBoxEdit1.EditValue.ToString() == "Englisch")
            {
                LocalizeExtension.AdjustedCountryCode = Obravio.MyLanguage.English;
                TranslationStrings.Instance().TranslateTLSStringsNow();

                CultureInfo.CurrentCulture.ClearCachedData();
                CultureInfo ci_EN = CultureInfo.GetCultureInfo("en-GB");
                Thread.CurrentThread.CurrentUICulture = ci_EN;
                CultureInfo.DefaultThreadCurrentUICulture = ci_EN;
            }
            else if (comboBoxEdit1.EditValue.ToString() == "Französisch")
            {
                LocalizeExtension.AdjustedCountryCode = Obravio.MyLanguage.French;
                TranslationStrings.Instance().TranslateTLSStringsNow();

                CultureInfo.CurrentCulture.ClearCachedData();
                CultureInfo ci_FR = CultureInfo.GetCultureInfo("fr-FR");
                Thread.CurrentThread.CurrentUICulture = ci_FR;
                CultureInfo.DefaultThreadCurrentUICulture = ci_FR;
            }
            else if (comboBoxEdit1.EditValue.ToString() == "Italienisch")
            {
                LocalizeExtension.AdjustedCountryCode = Obravio.MyLanguage.Italian;
                TranslationStrings.Instance().TranslateTLSStringsNow();

                CultureInfo.CurrentCulture.ClearCachedData();
                CultureInfo ci_IT = CultureInfo.GetCultureInfo("it-IT");
                Thread.CurrentThread.CurrentUICulture = ci_IT;
                CultureInfo.DefaultThreadCurrentUICulture = ci_IT;
            }
        }

        /// <summary>
        /// Releases the components container, then lets the base class dispose the form and its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and wires every control. btnOK keeps DialogResult None, so only
        /// btnOK_Click decides when to close, and btnCancel is created but hidden.
        /// popupGalleryEdit1 is hidden and only carries the skin gallery and the saved skin name.
        /// The combo offers Deutsch, Englisch, Französisch and Italienisch, and the tool window has
        /// no taskbar entry, icon, maximize or minimize box.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions windowsUIButtonImageOptions1 = new DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.txt_user = new DevExpress.XtraEditors.TextEdit();
            this.lbl_username = new System.Windows.Forms.Label();
            this.txt_pwd = new DevExpress.XtraEditors.TextEdit();
            this.lbl_password = new System.Windows.Forms.Label();
            this.gBox_Login = new System.Windows.Forms.GroupBox();
            this.lblAddAccount = new DevExpress.XtraEditors.LabelControl();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.windowsUIButtonPanel1 = new DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel();
            this.defaultLookAndFeel2 = new DevExpress.LookAndFeel.DefaultLookAndFeel();
            this.radialMenu1 = new DevExpress.XtraBars.Ribbon.RadialMenu();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
            this.popupContainerEdit1 = new DevExpress.XtraEditors.PopupGalleryEdit();
            this.popupGalleryEdit1 = new DevExpress.XtraEditors.PopupGalleryEdit();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txt_user.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_pwd.Properties)).BeginInit();
            this.gBox_Login.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGalleryEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // txt_user
            //
            this.txt_user.Location = new System.Drawing.Point(12, 41);
            this.txt_user.Name = "txt_user";
            this.txt_user.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txt_user.Properties.Appearance.Options.UseFont = true;
            this.txt_user.Size = new System.Drawing.Size(150, 28);
            this.txt_user.TabIndex = 0;
            //
            // lbl_username
            //
            this.lbl_username.BackColor = System.Drawing.Color.Transparent;
            this.lbl_username.Location = new System.Drawing.Point(12, 18);
            this.lbl_username.Name = "lbl_username";
            this.lbl_username.Size = new System.Drawing.Size(150, 20);
            this.lbl_username.TabIndex = 1;
            this.lbl_username.Text = "label1";
            //
            // txt_pwd
            //
            this.txt_pwd.Location = new System.Drawing.Point(12, 101);
            this.txt_pwd.Name = "txt_pwd";
            this.txt_pwd.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txt_pwd.Properties.Appearance.Options.UseFont = true;
            this.txt_pwd.Properties.PasswordChar = 'x';
            this.txt_pwd.Properties.UseSystemPasswordChar = true;
            this.txt_pwd.Size = new System.Drawing.Size(150, 28);
            this.txt_pwd.TabIndex = 2;
            this.txt_pwd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_pwd_KeyPress);
            //
            // lbl_password
            //
            this.lbl_password.BackColor = System.Drawing.Color.Transparent;
            this.lbl_password.Location = new System.Drawing.Point(12, 78);
            this.lbl_password.Name = "lbl_password";
            this.lbl_password.Size = new System.Drawing.Size(150, 20);
            this.lbl_password.TabIndex = 3;
            this.lbl_password.Text = "label1";
            //
            // gBox_Login
            //
            this.gBox_Login.BackColor = System.Drawing.Color.Transparent;
            this.gBox_Login.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gBox_Login.Controls.Add(this.lblAddAccount);
            this.gBox_Login.Location = new System.Drawing.Point(28, 346);
            this.gBox_Login.Name = "gBox_Login";
            this.gBox_Login.Size = new System.Drawing.Size(379, 118);
            this.gBox_Login.TabIndex = 7;
            this.gBox_Login.TabStop = false;
            this.gBox_Login.Text = "groupBox1";
            //
            // lblAddAccount
            //
            this.lblAddAccount.Location = new System.Drawing.Point(195, 159);
            this.lblAddAccount.Name = "lblAddAccount";
            this.lblAddAccount.Size = new System.Drawing.Size(112, 13);
            this.lblAddAccount.TabIndex = 6;
            this.lblAddAccount.Text = "Kontodaten hinzufügen";
            this.lblAddAccount.Click += new System.EventHandler(this.lblAddAccount_Click);
            //
            // defaultLookAndFeel1
            //
            this.defaultLookAndFeel1.EnableBonusSkins = true;
            //
            // btnOK
            //
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Location = new System.Drawing.Point(185, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(150, 30);
            this.btnOK.TabIndex = 9;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(185, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(150, 30);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Visible=false;
            this.btnCancel.Click += new System.EventHandler(this.btn_cancel_Click);
            //
            // pictureBox1
            //
            this.pictureBox1.BackgroundImage = global::Datenbank.Login.Properties.Resources.k3ProgrammBackground;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(376, 227);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.WaitOnLoad = true;
            //
            // windowsUIButtonPanel1
            //
            this.windowsUIButtonPanel1.AppearanceButton.Normal.BackColor = System.Drawing.Color.Transparent;
            this.windowsUIButtonPanel1.AppearanceButton.Normal.Options.UseBackColor = true;
            this.windowsUIButtonPanel1.BackColor = System.Drawing.Color.Transparent;
            windowsUIButtonImageOptions1.Image = global::Datenbank.Login.Properties.Resources.DarkTheme;
            toolTipTitleItem1.Text = "Styling Auswahl";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "wählen Sie das Styling des Programms. Sie können zwischen Weiß und Dunkel wählen" +
    "";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.windowsUIButtonPanel1.Buttons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraBars.Docking2010.WindowsUIButton("Theme", true, windowsUIButtonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, superToolTip1, true, false, true, null, -1, false)});
            this.windowsUIButtonPanel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.windowsUIButtonPanel1.Location = new System.Drawing.Point(12, 141);
            this.windowsUIButtonPanel1.Name = "windowsUIButtonPanel1";
            this.windowsUIButtonPanel1.Size = new System.Drawing.Size(83, 71);
            this.windowsUIButtonPanel1.TabIndex = 13;
            this.windowsUIButtonPanel1.ButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.windowsUIButtonPanel1_ButtonClick);
            //
            // radialMenu1
            //
            this.radialMenu1.Manager = this.barManager1;
            this.radialMenu1.Name = "radialMenu1";
            //
            // barManager1
            //
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            //
            // barDockControlTop
            //
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(376, 0);
            //
            // barDockControlBottom
            //
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 227);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(376, 0);
            //
            // barDockControlLeft
            //
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 227);
            //
            // barDockControlRight
            //
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(376, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 227);
            //
            // popupMenu1
            //
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            //
            // popupContainerEdit1
            //
            this.popupContainerEdit1.EditValue = "";
            this.popupContainerEdit1.Location = new System.Drawing.Point(15, 184);
            this.popupContainerEdit1.MenuManager = this.barManager1;
            this.popupContainerEdit1.Name = "popupContainerEdit1";
            this.popupContainerEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupContainerEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.popupContainerEdit1.Size = new System.Drawing.Size(147, 20);
            this.popupContainerEdit1.TabIndex = 20;
            //
            // popupGalleryEdit1
            //
            this.popupGalleryEdit1.EditValue = "";
            this.popupGalleryEdit1.Location = new System.Drawing.Point(12, 184);
            this.popupGalleryEdit1.MenuManager = this.barManager1;
            this.popupGalleryEdit1.Name = "popupGalleryEdit1";
            this.popupGalleryEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupGalleryEdit1.Size = new System.Drawing.Size(147, 20);
            this.popupGalleryEdit1.TabIndex = 25;
            this.popupGalleryEdit1.Visible = false;
            //
            // comboBoxEdit1
            //
            this.comboBoxEdit1.EditValue = "";
            this.comboBoxEdit1.Location = new System.Drawing.Point(101, 184);
            this.comboBoxEdit1.MenuManager = this.barManager1;
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
            "Deutsch",
            "Englisch",
            "Französisch",
            "Italienisch"});
            this.comboBoxEdit1.Size = new System.Drawing.Size(178, 20);
            this.comboBoxEdit1.TabIndex = 30;
            this.comboBoxEdit1.EditValueChanged += new System.EventHandler(this.comboBoxEdit1_EditValueChanged);
            //
            // labelControl1
            //
            this.labelControl1.Location = new System.Drawing.Point(101, 165);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(43, 13);
            this.labelControl1.TabIndex = 31;
            this.labelControl1.Text = "Sprache:";
            //
            // frm_login
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(376, 227);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.comboBoxEdit1);
            this.Controls.Add(this.windowsUIButtonPanel1);
            this.Controls.Add(this.popupGalleryEdit1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gBox_Login);
            this.Controls.Add(this.lbl_password);
            this.Controls.Add(this.txt_user);
            this.Controls.Add(this.lbl_username);
            this.Controls.Add(this.txt_pwd);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.popupContainerEdit1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_login";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_login";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_login_FormClosing);
            this.Load += new System.EventHandler(this.frm_login_Load);
            this.Shown += new System.EventHandler(this.frm_login_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.txt_user.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_pwd.Properties)).EndInit();
            this.gBox_Login.ResumeLayout(false);
            this.gBox_Login.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGalleryEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
