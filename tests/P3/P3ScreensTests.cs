using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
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
        private readonly ProgramFolder program;

        public P3ScreensTests()
        {
            program = new ProgramFolder(database, "P3Test", "loc_DE.xml", "settings.xml", "holidays.xml", "Legacy.xml");
        }

        public void Dispose()
        {
            database.Dispose();
            program.Dispose();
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
            string output = program.Run(arguments, out int exitCode);
            if (!string.IsNullOrEmpty(screenshots))
                File.WriteAllText(Path.Combine(screenshots, scenario + ".txt"), output);
            Assert.True(exitCode == 0, output);
            return output;
        }

        private UnitOfWork NewUnitOfWork() => database.NewUnitOfWork();
    }
}
