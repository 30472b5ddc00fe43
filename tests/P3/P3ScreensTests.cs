using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using DevExpress.Xpo;
using K3Daten;
using K3.Tests.DataModel;
using KursOrganizer;
using Xunit;

namespace K3.Tests.P3Screens
{
    /// <summary>
    /// The screens of P3's main window (tiles and title-bar buttons) behind its licence checks: P3Screens.exe
    /// runs the start as P3BehindLicence does, then plays one scenario (Scenarios.cs) in the shown window, in a
    /// program folder of the test's own whose settings profile names a database of the test's own
    /// (ScratchDatabase). Each test makes the records its screen shows, then checks what the screen showed and
    /// what it stored. With the environment variable P3_SCREENSHOTS set to a folder, each scenario leaves a
    /// screenshot and its output there.
    /// </summary>
    [Collection("DataModel")]
    public partial class P3ScreensTests : IDisposable
    {
        private readonly ScratchDatabase database = new ScratchDatabase();
        private readonly string programFolder = Path.Combine(Path.GetTempPath(), "k3p3s-" + Guid.NewGuid().ToString("N"));

        public P3ScreensTests()
        {
            string binFolder = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(programFolder, "xml"));
            foreach (string file in Directory.GetFiles(binFolder).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe") || f.EndsWith(".config") || f.EndsWith(".so")))
                File.Copy(file, Path.Combine(programFolder, Path.GetFileName(file)));
            foreach (string file in new[] { "loc_DE.xml", "settings.xml", "holidays.xml", "Legacy.xml" })
                File.Copy(Path.Combine(binFolder, "xml", file), Path.Combine(programFolder, "xml", file));
            database.WriteProfile(Path.Combine(programFolder, "xml"), "P3Test");
        }

        public void Dispose()
        {
            database.Dispose();
            Directory.Delete(programFolder, true);
        }

        /// <summary>
        /// The user "anna" (password "geheim") with her address-book entry and the rights of the P3 modules, as
        /// an administrator sets them up.
        /// </summary>
        private tblTeilnehmer User(UnitOfWork uow)
        {
            tblTeilnehmer anna = new tblTeilnehmer(uow) { Nachname = "Berger", Vorname = "Anna", internerMitarbeiter = true };
            uow.CommitChanges();
            UserProperties rights = new UserProperties { UserIDAdressbuch = anna.TNID, Adressbuch = UserProperties.Rechte.ZugriffAn, ProjectsCalender = true,
                                                         ProjectsEmail = true, ProjectsAdmin = true, AdminAllgemein = UserProperties.Rechte.ZugriffAn };
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, rights);
                new tbl_login(uow) { Loginname = "anna", Passwort = "geheim", PropertiesFile = stream.ToArray() };
            }
            return anna;
        }

        /// <summary>Runs the scenario of P3Screens.exe as "anna"; its output (screen contents, message boxes).</summary>
        private string Run(string scenario)
        {
            string screenshots = Environment.GetEnvironmentVariable("P3_SCREENSHOTS");
            string arguments = "P3Screens.exe anna geheim " + scenario + (string.IsNullOrEmpty(screenshots) ? "" : " " + Path.Combine(screenshots, scenario + ".png"));
            ProcessStartInfo start = new ProcessStartInfo("mono", arguments)
            {
                WorkingDirectory = programFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["LANG"] = "de_DE.UTF-8";
            using (Process p3 = Process.Start(start))
            {
                string error = p3.StandardError.ReadToEndAsync().Result;
                string output = p3.StandardOutput.ReadToEnd();
                Assert.True(p3.WaitForExit(180000), output + error);
                if (!string.IsNullOrEmpty(screenshots))
                    File.WriteAllText(Path.Combine(screenshots, scenario + ".txt"), output + error);
                Assert.True(p3.ExitCode == 0, output + error);
                return output + error;
            }
        }

        private UnitOfWork NewUnitOfWork() => database.NewUnitOfWork();
    }
}
