/*
 * Builds a product folder and an update-server folder for each test, then runs UpdateBehindCheck
 * in a separate process and checks its console output and the files it leaves behind. The
 * constructor picks a free loopback port, starts UpdateServer on it over serverFolder and puts a
 * Programm.exe into productFolder. Each test then writes version.txt and any zips into
 * serverFolder before it calls RunUpdater. Dispose stops the server and deletes both folders.
 * Message box texts reach the assertions through the process's standard output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Ionic.Zip;
using StubServers;
using Xunit;

namespace K3.Tests.Update
{
    /// <summary>
    /// The updater in a product folder made for each test, against the update server's stand-in on this
    /// machine. The updater works on the folder of its exe, so it runs in a process of its own
    /// (UpdateBehindCheck, which goes on behind the serial check as Update's Main does).
    /// </summary>
    [Collection("WinForms")]
    public class UpdateTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance keeps tests from sharing a folder, since xUnit creates a
        /// new instance for every test.
        /// </summary>
        private readonly string productFolder = Path.Combine(Path.GetTempPath(), "k3update-" + Guid.NewGuid().ToString("N"));
        private readonly string serverFolder = Path.Combine(Path.GetTempPath(), "k3updateserver-" + Guid.NewGuid().ToString("N"));
        private readonly string serverUrl;
        private readonly UpdateServer server;
        private readonly string binFolder = AppDomain.CurrentDomain.BaseDirectory;

        public UpdateTests()
        {
            Directory.CreateDirectory(productFolder);
            Directory.CreateDirectory(serverFolder);
            // Port 0 lets the system choose a free port. The listener is stopped right away so
            // that UpdateServer can bind to the same port number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            serverUrl = "http://127.0.0.1:" + port;
            server = new UpdateServer(serverFolder, port);
            server.Start();
            // The product is an exe whose start does nothing harmful: the stand-in's exe without arguments.
            File.Copy(Path.Combine(binFolder, "StubServers.exe"), Path.Combine(productFolder, "Programm.exe"));
        }

        /// <summary>
        /// The deletes are recursive, so they also remove whatever the updater wrote into
        /// productFolder, including subfolders such as de.
        /// </summary>
        public void Dispose()
        {
            server.Stop();
            Directory.Delete(productFolder, true);
            Directory.Delete(serverFolder, true);
        }

        private Version ProductVersion
        {
            // GetAssemblyName reads the version from the file without loading it into the test's
            // domain. The value therefore follows whatever Programm.exe is currently in
            // productFolder.
            get { return AssemblyName.GetAssemblyName(Path.Combine(productFolder, "Programm.exe")).Version; }
        }

        private string RunUpdater(string mode)
        {
            // The updater works on the folder of its own exe, so the program and its config are
            // copied into productFolder. Copies from an earlier call in the same test are
            // overwritten.
            foreach (string file in new[] { "UpdateBehindCheck.exe", "UpdateBehindCheck.exe.config" })
            {
                File.Copy(Path.Combine(binFolder, file), Path.Combine(productFolder, file), true);
            }
            ProcessStartInfo start = new ProcessStartInfo("mono", "UpdateBehindCheck.exe " + serverUrl + " " + mode);
            start.WorkingDirectory = productFolder;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            // MONO_PATH lets the child process resolve the Update assembly and the other libraries
            // that stay in binFolder.
            start.EnvironmentVariables["MONO_PATH"] = binFolder;
            using (Process updater = Process.Start(start))
            {
                // Output is read to the end before waiting, so a full output pipe cannot block the
                // child. The two-minute wait then fails the test and shows the collected output as
                // the message.
                string output = updater.StandardOutput.ReadToEnd();
                Assert.True(updater.WaitForExit(120000), output);
                return output;
            }
        }

        [Fact]
        public void VersionCheckAnswersAnUpdateForANewerVersionAndNoneForTheSame()
        {
            File.WriteAllText(Path.Combine(serverFolder, "version.txt"), new Version(ProductVersion.Major + 1, 0, 0, 0).ToString());
            Assert.Contains("getUpdateFileList: majorRelase", RunUpdater("check"));

            File.WriteAllText(Path.Combine(serverFolder, "version.txt"), ProductVersion.ToString());
            Assert.Contains("getUpdateFileList: noUpdate", RunUpdater("check"));
        }

        [Fact]
        public void UpdateReplacesTheFilesFromDeployZipAndKeepsDeployAndIonicFiles()
        {
            // Liesmich.txt is replaced by deploy.zip, and Veraltet.txt is in neither zip. The
            // deploy- and Ionic-named files are expected to survive the update.
            File.WriteAllText(Path.Combine(productFolder, "Liesmich.txt"), "Version alt");
            File.WriteAllText(Path.Combine(productFolder, "Veraltet.txt"), "nicht mehr im Update");
            File.WriteAllText(Path.Combine(productFolder, "deploy-Hinweis.txt"), "bleibt");
            File.WriteAllText(Path.Combine(productFolder, "Ionic.Zip.Lizenz.txt"), "bleibt");
            Directory.CreateDirectory(Path.Combine(productFolder, "de"));
            File.WriteAllText(Path.Combine(productFolder, "de", "Programm.resources.txt"), "Sprache alt");

            File.WriteAllText(Path.Combine(serverFolder, "version.txt"), new Version(ProductVersion.Major + 1, 0, 0, 0).ToString());
            using (ZipFile deploy = new ZipFile())
            {
                // The entries sit at the zip root, which maps to the top level of the product
                // folder. The entry in deploySprache.zip is expected to land under de.
                deploy.AddFile(Path.Combine(productFolder, "Programm.exe"), "");
                deploy.AddEntry("Liesmich.txt", "Version neu");
                deploy.Save(Path.Combine(serverFolder, "deploy.zip"));
            }
            using (ZipFile deploySprache = new ZipFile())
            {
                deploySprache.AddEntry("Programm.resources.txt", "Sprache neu");
                deploySprache.Save(Path.Combine(serverFolder, "deploySprache.zip"));
            }

            string output = RunUpdater("update");

            // In update mode, UpdateBehindCheck clicks btnupdateNew once the form is shown.
            // Success is detected only from the message box text.
            Assert.Contains("MessageBox: Das Update wurde erfolgreich beendet", output);
            Assert.Equal("Version neu", File.ReadAllText(Path.Combine(productFolder, "Liesmich.txt")));
            Assert.Equal("Sprache neu", File.ReadAllText(Path.Combine(productFolder, "de", "Programm.resources.txt")));
            Assert.False(File.Exists(Path.Combine(productFolder, "Veraltet.txt")));
            Assert.True(File.Exists(Path.Combine(productFolder, "deploy-Hinweis.txt")));
            Assert.True(File.Exists(Path.Combine(productFolder, "Ionic.Zip.Lizenz.txt")));
            // The downloaded zip itself must not remain in the product folder.
            Assert.False(File.Exists(Path.Combine(productFolder, "deploy.zip")));
        }

        [Fact]
        public void FailedDownloadKeepsTheProgramFiles()
        {
            File.WriteAllText(Path.Combine(productFolder, "Liesmich.txt"), "Version alt");
            Directory.CreateDirectory(Path.Combine(productFolder, "de"));
            // Only deploySprache.zip is served, so fetching deploy.zip fails. UpdateBehindCheck
            // then clicks cancel once the update button is enabled again.
            File.WriteAllText(Path.Combine(serverFolder, "version.txt"), new Version(ProductVersion.Major + 1, 0, 0, 0).ToString());
            using (ZipFile deploySprache = new ZipFile())
            {
                deploySprache.AddEntry("Programm.resources.txt", "Sprache neu");
                deploySprache.Save(Path.Combine(serverFolder, "deploySprache.zip"));
            }

            string output = RunUpdater("update");

            Assert.Contains("MessageBox: Es ist folgender Fehler aufgetreten: ", output);
            Assert.DoesNotContain("erfolgreich", output);
            // The unchanged text shows that the existing program files are left untouched after
            // the error.
            Assert.Equal("Version alt", File.ReadAllText(Path.Combine(productFolder, "Liesmich.txt")));
        }

        [Fact]
        public void SerialCheckRefusesWithoutSerialFile()
        {
            // No serial file is written into productFolder, so getSerial shows the message box and
            // returns false without any update step running.
            string output = RunUpdater("serial");

            Assert.Contains("MessageBox: Es konnte keine Seriennummer gefunden werden", output);
            Assert.Contains("getSerial: False", output);
        }
    }
}
