using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
        private readonly ScratchDatabase db = new ScratchDatabase();
        private readonly string programFolder = Path.Combine(Path.GetTempPath(), "k3marketing-" + Guid.NewGuid().ToString("N"));

        public MarketingStartTests()
        {
            string binFolder = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(programFolder, "xml"));
            foreach (string file in Directory.GetFiles(binFolder).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe") || f.EndsWith(".config") || f.EndsWith(".so")))
                File.Copy(file, Path.Combine(programFolder, Path.GetFileName(file)));
            foreach (string file in new[] { "loc_DE.xml", "settings.xml", "Legacy.xml" })
                File.Copy(Path.Combine(binFolder, "xml", file), Path.Combine(programFolder, "xml", file));
            db.WriteProfile(Path.Combine(programFolder, "xml"), "MarketingTest");
        }

        public void Dispose()
        {
            db.Dispose();
            Directory.Delete(programFolder, true);
        }

        private string Start(out int exitCode)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "MarketingBehindLicence.exe")
            {
                WorkingDirectory = programFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process tool = Process.Start(start))
            {
                string error = tool.StandardError.ReadToEndAsync().Result;
                string output = tool.StandardOutput.ReadToEnd();
                Assert.True(tool.WaitForExit(180000), output + error);
                exitCode = tool.ExitCode;
                return output + error;
            }
        }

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
                new centralStorageEngine(uow) { DocName = "mt-test.prop", docExt = "prop", doc = streamHelper.convertToCompressedByte(new MemoryStream(Encoding.UTF8.GetBytes("<Properties/>"))) };
                new MarketingFilterStorage(uow) { FilterName = "Stammkunden", FilterType = MarketingFilter.FilterOutputType.Teilnehmer_Result };
                new tblKursPool(uow) { KursBezeichung = "Yoga", Aktiv = true };
                uow.CommitChanges();
            }

            string output = Start(out int exitCode);

            Assert.Equal(0, exitCode);
            Assert.Contains("User=Admin", output);
            Assert.Contains("MailAccount=marketing@example.org 127.0.0.1:2525", output);
            Assert.Contains("Filter=Stammkunden", output);
            Assert.Contains("Courses=Yoga", output);
            Assert.Equal("<Properties/>", File.ReadAllText(Path.Combine(programFolder, "xml", "mt-test.prop")).TrimEnd('\0'));
        }

        [Fact]
        public void StartEndsWithoutTheUserAdmin()
        {
            using (UnitOfWork uow = db.NewUnitOfWork())
            {
                new tbl_login(uow) { Loginname = "anna", Passwort = "geheim", PropertiesFile = Serialized(new UserProperties()) };
                uow.CommitChanges();
            }

            string output = Start(out int exitCode);

            Assert.Equal(0, exitCode);
            Assert.DoesNotContain("User=", output);
        }
    }
}
