/*
 * Runs AdminCheck.exe under mono as a separate process against a scratch database, then checks
 * that database directly to see what the window's actions stored. Each test instance gets its own
 * database, temporary folder and random profile name. The constructor prepares them, and Dispose
 * deletes the folder before disposing the database. RunAdminCheck passes the test's bin folder so
 * AdminCheck can load the program's assemblies from there, and it returns only the report lines.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DevExpress.Xpo;
using K3.Tests.DataModel;
using K3Daten;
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
        /// <summary>
        /// The profile is "k3dbadmintest" plus the first 8 hex digits of a new Guid, which keeps it
        /// distinct per test instance.
        /// </summary>
        readonly string profile = "k3dbadmintest" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public K3DBAdminTests()
        {
            // The xml folder under appFolder must exist after this call, because the next lines
            // write into it and into appFolder without creating either.
            db.WriteProfile(Path.Combine(appFolder, "xml"), profile);
            File.WriteAllText(Path.Combine(appFolder, "xml", "sttg2.xml"), "<SETTINGS><Profile>" + profile + "</Profile></SETTINGS>");
            // Only the check program and its config are copied; every other assembly is resolved
            // from binFolder, which is passed as the first argument.
            foreach (string file in new[] { "AdminCheck.exe", "AdminCheck.exe.config" })
                File.Copy(Path.Combine(binFolder, file), Path.Combine(appFolder, file));
        }

        public void Dispose()
        {
            Directory.Delete(appFolder, true);
            db.Dispose();
        }

        List<string> RunAdminCheck(string arguments)
        {
            // The bin folder is quoted so a path with spaces stays one argument, and the surname,
            // if given, follows it.
            var start = new ProcessStartInfo("mono", "AdminCheck.exe \"" + binFolder + "\" " + arguments)
            {
                WorkingDirectory = appFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process check = Process.Start(start))
            {
                // Standard output and error are joined so a failed assertion shows everything the
                // process printed.
                string output = check.StandardOutput.ReadToEnd() + check.StandardError.ReadToEnd();
                // The process gets two minutes (120000 ms) to exit.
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
                // The generated keys are read after CommitChanges so the rows can be looked up
                // again after the external process has run.
                albers = a.TNID;
                berg = b.TNID;
            }

            // Passing "Berg" makes AdminCheck select the Berg row and press the navigator's Remove
            // button.
            List<string> shown = RunAdminCheck("Berg");

            // The surnames are sorted by AdminCheck, so the first report lists both people,
            // followed by the project, and the report after removal lists only Albers.
            Assert.Equal(new[] { "participants=Albers,Berg", "projects=Umzug", "participants=Albers" }, shown);
            using (UnitOfWork uow = db.NewUnitOfWork())
            {
                // A fresh unit of work reads from the database, so this shows that the removal
                // made in the other process was stored and that the unselected row was left alone.
                Assert.Null(uow.GetObjectByKey<tblTeilnehmer>(berg));
                Assert.NotNull(uow.GetObjectByKey<tblTeilnehmer>(albers));
            }
        }
    }
}
