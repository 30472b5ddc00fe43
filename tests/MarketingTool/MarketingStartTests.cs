/*
 * Runs MarketingBehindLicence.exe in a throwaway program folder that is tied to a scratch
 * database, then checks the exit code and the printed output. Each test seeds logins, stored
 * files, filters and courses through a unit of work before the run, because the process reads them
 * from the database at start. Dispose removes the database and the folder after each test.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using DevExpress.Xpo;
using K3.Tests.DataModel;
using K3Daten;
using KursOrganizer;
using MITETOR.MarketingTool;
using Xunit;

namespace K3.Tests.Marketing
{
    /// <summary>
    /// The marketing tool's start behind its licence check (MarketingBehindLicence.exe, the constructor's steps
    /// after the check) in a program folder of the test's own, whose settings profile names the test's database.
    /// </summary>
    [Collection("DataModel")]
    public class MarketingStartTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so each test gets its own
        /// database and program folder.
        /// </summary>
        private readonly ScratchDatabase db = new ScratchDatabase();
        private readonly ProgramFolder program;

        public MarketingStartTests()
        {
            program = new ProgramFolder(db, "MarketingTest", "loc_DE.xml", "settings.xml", "Legacy.xml");
        }

        public void Dispose()
        {
            db.Dispose();
            program.Dispose();
        }

        /// <summary>
        /// Produces the BinaryFormatter bytes that the login rows carry in PropertiesFile.
        /// </summary>
        private static byte[] Serialized(object value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                return stream.ToArray();
            }
        }

        [Fact]
        public void StartLogsInAsAdminPullsTheSettingsFileAndListsTheStoredFilters()
        {
            var rights = new UserProperties { EMailAccount = "marketing@example.org", EMailSMTP = "127.0.0.1", EMailSMTPPort = 2525 };
            using (UnitOfWork uow = db.NewUnitOfWork())
            {
                new tbl_login(uow) { Loginname = "Admin", Passwort = "admin", PropertiesFile = Serialized(rights) };
                // The settings file is stored compressed. The start is expected to write it back
                // in plain form under its DocName in the folder's xml subfolder.
                new centralStorageEngine(uow) { DocName = "mt-test.prop", docExt = "prop", doc = streamHelper.convertToCompressedByte(new MemoryStream(Encoding.UTF8.GetBytes("<Properties/>"))) };
                new MarketingFilterStorage(uow) { FilterName = "Stammkunden", FilterType = MarketingFilter.FilterOutputType.Teilnehmer_Result };
                new tblKursPool(uow) { KursBezeichung = "Yoga", Aktiv = true };
                uow.CommitChanges();
            }

            string output = program.Run("MarketingBehindLicence.exe", out int exitCode);

            Assert.Equal(0, exitCode);
            // Each Contains looks for one key=value line printed by the start: the login, the mail
            // account, the listed filter and the course.
            Assert.Contains("User=Admin", output);
            Assert.Contains("MailAccount=marketing@example.org 127.0.0.1:2525", output);
            Assert.Contains("Filter=Stammkunden", output);
            Assert.Contains("Courses=Yoga", output);
            // Trailing NUL characters are trimmed before comparing, so zero padding at the end of
            // the written file does not fail the check.
            Assert.Equal("<Properties/>", File.ReadAllText(Path.Combine(program.Folder, "xml", "mt-test.prop")).TrimEnd('\0'));
        }

        [Fact]
        public void StartEndsWithoutTheUserAdmin()
        {
            using (UnitOfWork uow = db.NewUnitOfWork())
            {
                // The only login is not Admin, so the start has no Admin user to sign in as.
                new tbl_login(uow) { Loginname = "anna", Passwort = "geheim", PropertiesFile = Serialized(new UserProperties()) };
                uow.CommitChanges();
            }

            string output = program.Run("MarketingBehindLicence.exe", out int exitCode);

            Assert.Equal(0, exitCode);
            // Exit code 0 together with no User line: without Admin, the start ends normally and
            // logs no one in.
            Assert.DoesNotContain("User=", output);
        }
    }
}
