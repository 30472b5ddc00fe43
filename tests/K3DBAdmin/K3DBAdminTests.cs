using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using DevExpress.Xpo;
using K3.Tests.DataModel;
using K3Daten;
using XmlFiles;
using Xunit;

namespace K3.Tests.K3DBAdmin
{
    /// <summary>
    /// K3DBAdmin's window over a source database of the test's own. The program reads its profiles from xml/
    /// beside itself, so the window runs in AdminCheck.exe, copied to a folder whose xml/ holds a profile for that
    /// database and names it in sttg.xml and sttg2.xml.
    /// </summary>
    [Collection("DataModel")]
    public class K3DBAdminTests : IDisposable
    {
        readonly ScratchDatabase db = new ScratchDatabase();
        readonly string binFolder = AppDomain.CurrentDomain.BaseDirectory;
        readonly string appFolder = Path.Combine(Path.GetTempPath(), "k3dbadmin-" + Guid.NewGuid().ToString("N"));
        readonly string profile = "k3dbadmintest" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public K3DBAdminTests()
        {
            SettingsFile shipped = new SettingsFileReader().GetSettingsFile(new PersistentSettingFileReader().GetProfileName());
            string server = string.Format("<Name>{0}</Name><Type>MySQL</Type><DBPath></DBPath><Port>{1}</Port><Database>{2}</Database><MediaDatabase>{3}</MediaDatabase><User>{4}</User><Password>{5}</Password>",
                shipped.GetServerName(), shipped.GetDbPort(), db.Name, shipped.GetMediaDatabase(), shipped.GetDbUser(), shipped.GetDbPassword());
            Directory.CreateDirectory(Path.Combine(appFolder, "xml"));
            File.WriteAllText(Path.Combine(appFolder, "xml", profile + ".sttg.xml"), "<SETTINGS><Localization><Lang>DE</Lang></Localization><DbServer>" + Encrypted(server)
                + "</DbServer><Proxy>" + Encrypted("<Host></Host><Port></Port><User></User><Password></Password>") + "</Proxy></SETTINGS>");
            foreach (string name in new[] { "sttg.xml", "sttg2.xml" })
                File.WriteAllText(Path.Combine(appFolder, "xml", name), "<SETTINGS><Profile>" + profile + "</Profile></SETTINGS>");
            foreach (string file in new[] { "AdminCheck.exe", "AdminCheck.exe.config" })
                File.Copy(Path.Combine(binFolder, file), Path.Combine(appFolder, file));
        }

        public void Dispose()
        {
            Directory.Delete(appFolder, true);
            db.Dispose();
        }

        /// <summary>Content encrypted as 031's SettingsFileReader decrypts it (TripleDES EncryptedData).</summary>
        static string Encrypted(string content)
        {
            var doc = new XmlDocument();
            doc.LoadXml("<x>" + content + "</x>");
            var key = new TripleDESCryptoServiceProvider { KeySize = 128, Key = Encoding.ASCII.GetBytes("PLACEHOLDER_KEY1") };
            var data = new EncryptedData { Type = EncryptedXml.XmlEncElementContentUrl, EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncTripleDESUrl) };
            data.CipherData.CipherValue = new EncryptedXml().EncryptData(doc.DocumentElement, key, true);
            return data.GetXml().OuterXml;
        }

        List<string> RunAdminCheck(string arguments)
        {
            var start = new ProcessStartInfo("mono", "AdminCheck.exe \"" + binFolder + "\" " + arguments)
            {
                WorkingDirectory = appFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process check = Process.Start(start))
            {
                string output = check.StandardOutput.ReadToEnd() + check.StandardError.ReadToEnd();
                Assert.True(check.WaitForExit(120000), output);
                Assert.True(check.ExitCode == 0, output);
                // the program's own console output (loadFieldList lists every field) is left out
                return output.Replace("\r", "").Split('\n').Where(l => l.StartsWith("participants=") || l.StartsWith("projects=")).ToList();
            }
        }

        [Fact]
        public void TheGridsShowTheSourceRowsAndTheNavigatorDeletesTheSelectedOnes()
        {
            int albers, berg;
            using (UnitOfWork uow = db.NewUnitOfWork())
            {
                var a = new tblTeilnehmer(uow) { Nachname = "Albers", Vorname = "Anna" };
                var b = new tblTeilnehmer(uow) { Nachname = "Berg", Vorname = "Ben" };
                new Projects(uow) { Headline = "Umzug" };
                uow.CommitChanges();
                albers = a.TNID;
                berg = b.TNID;
            }

            List<string> shown = RunAdminCheck("Berg");

            Assert.Equal(new[] { "participants=Albers,Berg", "projects=Umzug", "participants=Albers" }, shown);
            using (UnitOfWork uow = db.NewUnitOfWork())
            {
                Assert.Null(uow.GetObjectByKey<tblTeilnehmer>(berg));
                Assert.NotNull(uow.GetObjectByKey<tblTeilnehmer>(albers));
            }
        }
    }
}
