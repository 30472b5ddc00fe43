/*
 * Starts the Windows Forms application and keeps a crash reporter for the rest of the process.
 * Main first routes unhandled exceptions from the UI thread and from other threads to SendReport,
 * then sets up DevExpress look and feel, using a reduced, animation-free setup inside a terminal
 * server session. If a JSON credentials file exists in the "xml" folder beside the assembly, it is
 * exported for Google client libraries. A TCP probe of port 587 on the configured SMTP host
 * chooses the port and SSL flag for the crash reporter, and then the main form's message loop
 * runs. SendReport and SendReportSilently share the one ReportCrash instance and differ only in
 * the Silent flag.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using CrashReporterDotNET;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LizenzCheck;

namespace P3
{
    internal static class Program
    {
        /// <summary>
        /// Shared by both send methods, which overwrite its DeveloperMessage and Silent before each
        /// send.
        /// </summary>
        private static ReportCrash _reportCrash; 

        /// <summary>
        ///     Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // ThreadException catches exceptions raised on the Windows Forms UI thread; the next
            // line covers the rest of the AppDomain, where ExceptionObject is cast to Exception.
            Application.ThreadException += (sender, args) => SendReport(args.Exception);
            AppDomain.CurrentDomain.UnhandledException += (sender, args) => { SendReport((Exception)args.ExceptionObject); };

            // Look And Feel Routing
            //
            // Using the Default User Look & Feel
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Registers the bonus skins so they can be selected; the two Enable calls let skins
            // paint form and MDI child borders and title bars.
            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            SkinManager.EnableMdiFormSkins();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Inside a remote desktop session, skins, fades, hover effects and visual styles are
            // turned off and a flat style is used, which cuts redrawing over the connection.
            if (SystemInformation.TerminalServerSession)
            {
                Animator.AllowFadeAnimation = false;
                SkinManager.DisableFormSkins();
                SkinManager.DisableMdiFormSkins();
                UserLookAndFeel.Default.UseWindowsXPTheme = false;
                UserLookAndFeel.Default.Style = LookAndFeelStyle.Flat;
                BarAndDockingController.Default.PropertiesBar.MenuAnimationType = AnimationType.System;
                BarAndDockingController.Default.PropertiesBar.SubmenuHasShadow = false;
                BarAndDockingController.Default.PropertiesBar.AllowLinkLighting = false;

                // NoneEnabled draws controls without Windows visual styles.
                Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.NoneEnabled;

                WindowsFormsSettings.AnimationMode = AnimationMode.UserPreferred;
                WindowsFormsSettings.AllowHoverAnimation = DefaultBoolean.False;
                WindowsFormsSettings.PopupAnimation = PopupAnimation.Fade;
                WindowsFormsSettings.OptimizeRemoteConnectionPerformance = DefaultBoolean.True;
            }
            else
            {
                // Local session: fade animation, skin style, sliding menus with shadows and full
                // visual styles.
                Animator.AllowFadeAnimation = true;

                UserLookAndFeel.Default.UseWindowsXPTheme = false;
                UserLookAndFeel.Default.Style = LookAndFeelStyle.Skin;
                BarAndDockingController.Default.PropertiesBar.MenuAnimationType = AnimationType.Slide;
                BarAndDockingController.Default.PropertiesBar.SubmenuHasShadow = true;
                BarAndDockingController.Default.PropertiesBar.AllowLinkLighting = false;

                Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled;

                WindowsFormsSettings.AnimationMode = AnimationMode.EnableAll;
                WindowsFormsSettings.AllowHoverAnimation = DefaultBoolean.True;
                WindowsFormsSettings.PopupAnimation = PopupAnimation.Slide;
            }

            // Grid column filters open as an Excel-style popup.
            WindowsFormsSettings.ColumnFilterPopupMode = ColumnFilterPopupMode.Excel;
            WindowsFormsSettings.PopupAnimation = PopupAnimation.Fade;
            // AntiRemotingnCheck aktivieren
            DevExpress.XtraEditors.Popup.SimplePopupBaseForm.ForceRemotingCompatibilityMode = true;

            //Neue Image API
            WindowsFormsSettings.AllowDefaultSvgImages = DefaultBoolean.True;

            //Neue WFS
            WindowsFormsSettings.DefaultSettingsCompatibilityMode = SettingsCompatibilityMode.Default | SettingsCompatibilityMode.Grid | SettingsCompatibilityMode.TreeList;

            // DPI-Skalierung per Code abschalten
            WindowsFormsSettings.AllowDpiScale = false;

            //DevExpress-FindPanel aktivieren (das kann auch in der *.resx eingestellt werden)
            WindowsFormsSettings.FindPanelBehavior = FindPanelBehavior.Filter;

            //to NavigationList
            WindowsFormsSettings.ScrollUIMode = ScrollUIMode.Desktop;

            // Some stupid UI components don't follow the rules
            // like the find panel of the grid
            // By calling this method, a hook will be installant
            // that forces perfect dpi rendering at all times!
            WindowsFormsSettings.ForceDirectXPaint();

            // FluentUI Compact Mode aktivieren
            WindowsFormsSettings.CompactUIMode = DefaultBoolean.True;


            //** Google Api Authentification
            string googleApplicationDataInFile = Path.Combine(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "xml"), "My Project 34717-8f8156c5158d.json");
            // GOOGLE_APPLICATION_CREDENTIALS is the variable Google client libraries read for
            // default credentials; it is set only if the file exists.
            if (File.Exists(googleApplicationDataInFile))
                Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", googleApplicationDataInFile);



            // Defaults are port 25 without SSL, replaced only if the probe succeeds; e.g. if
            // connecting to 587 throws, the reporter sends on port 25 with EnableSSL false.
            int foundport = 25;
            bool sslOK = false;
            // Reads the "SmtpHost" key from the app config and falls back to the built-in host
            // when the key is absent.
            string smtpHost = System.Configuration.ConfigurationManager.AppSettings["SmtpHost"] ?? "smtp.1und1.de";
            using (var tcpClient = new TcpClient())
            {
                try
                {
                    // Connect blocks until it connects or throws; the using block disposes the
                    // client right away, so this only checks reachability.
                    tcpClient.Connect(smtpHost, 587);
                    Console.WriteLine("Port open");
                    foundport = 587;
                    sslOK = true;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Port closed");
                }
            }


            // The crash dialog is shown (Silent false), but no screenshot is captured and no
            // DoctorDump analysis runs; mail goes out through the probed SMTP host, port and SSL
            // setting.
            _reportCrash = new ReportCrash("ticket@support.example")
            {
                Silent = false,
                ShowScreenshotTab = false,
                IncludeScreenshot = false,
                CaptureScreen = false,
                AnalyzeWithDoctorDump = false,
                SmtpHost = smtpHost,
                Port = foundport,
                EnableSSL = sslOK,
                UserName = "ticket@support.example",
                Password = "<SMTP_PASSWORD>",
                ToEmail = "ticket@support.example",
                FromEmail = "ticket@support.example"    
            };

            




            // Blocks on the main form's message loop until the form closes.
            Application.Run(new P3_MainForm(false));
        }

        /// <summary>
        /// Builds the message as UserIdent.Company, " - ", UserIdent.User, a line break, then
        /// developerMessage; with the default "" this is just the company/user line. It forces
        /// Silent false so the user sees the dialog.
        /// </summary>
        public static void SendReport(Exception exception, String developerMessage = "")
        {
            _reportCrash.DeveloperMessage = UserIdent.Company + " - " + UserIdent.User + Environment.NewLine + developerMessage;
            _reportCrash.Silent = false;
            _reportCrash.Send(exception);
        }
        /// <summary>
        /// Same message layout, but Silent true sends without a dialog; each call sets Silent
        /// itself, so one mode never carries over to the next call.
        /// </summary>
        public static void SendReportSilently(Exception exception, String developerMessage = "")
        {
            _reportCrash.DeveloperMessage = UserIdent.Company + " - " + UserIdent.User + Environment.NewLine + developerMessage;
            _reportCrash.Silent = true;
            _reportCrash.Send(exception);
        }
    }
}
