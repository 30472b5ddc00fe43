/*
 * Updates an installed program in the application folder from a configured update server, then
 * restarts it. The form's constructor finds which of three executable names is present and
 * downloads the server's version text file; if that fails twice, it relaunches the program and
 * exits. Pressing Update runs two chained async downloads: first deploySprache.zip, which is
 * unpacked into the "de" subfolder, then deploy.zip, which is unpacked into the startup folder.
 * Before each unpack, old files are deleted. The helper static fields must be set before the form
 * is built, because the constructor reads them at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using Ionic.Zip;
using Update.Properties;

namespace Update
{
    /// <summary>
    /// Static settings shared between the caller and Form1; the server addresses come from app
    /// settings keys and fall back to fixed defaults when a key is absent.
    /// </summary>
    public class helper
    {
        /// <summary>
        /// Only majorRelase makes Form1 use the server root; every other value, noUpdate included,
        /// makes it use the addPath subfolder.
        /// </summary>
        public enum KindOfDownloadVersion { majorRelase, customerRelease, noUpdate };
        /// <summary>
        /// Subfolder under the update server, used for any kind other than majorRelase; for
        /// example, addPath "x" with server "S" gives "S/x/deploy.zip".
        /// </summary>
        public static string addPath;
        /// <summary>
        /// Target version shown in the form title; it must be non-null before the form loads, or
        /// ToString throws inside the version check.
        /// </summary>
        public static Version usedVersion;
        public static string updateServer = System.Configuration.ConfigurationManager.AppSettings["UpdateServer"] ?? "http://updates.example";
        public static string licenseServer = System.Configuration.ConfigurationManager.AppSettings["LicenseServer"] ?? "http://license.example";
    }
    public class Form1 : Form
    {
        private string version;
        private string versionForWeb;
        private string[] fileEntries;
        private helper.KindOfDownloadVersion downloadVersion;
        private string[] fileListDE;
        private string[] fileListHP;

        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Button btnupdateNew;
        private Button cancel;
        private ProgressBar progressBar1;
        private Label lblProcessedFile;
        private LinkLabel linkLabel1;
        /// <summary>
        /// Local copy of the server's version text, written by the synchronous download in
        /// getUpdateFileList.
        /// </summary>
        private string file = Path.Combine(Application.StartupPath, "version.txt");
        private string fileZip = Path.Combine(Application.StartupPath, "deploy.zip");
        private string fileZipSprache = Path.Combine(Application.StartupPath, "deploySprache.zip");
        private string fileManifest = Path.Combine(Application.StartupPath, @"xml\"+ "KursOrganizer.exe.manifest");
        private string fileManifestHistory = Path.Combine(Application.StartupPath, @"xml\" + "History.xml");
        private string fileManifestLoc = Path.Combine(Application.StartupPath, @"xml\" + "loc_DE.xml");
        private string filePath = Application.StartupPath;
        /// <summary>
        /// Target folder for the second archive; clientResourceFiles_DownloadFileCompleted lists
        /// it, so it must already exist.
        /// </summary>
        private string filePathRE = Path.Combine(Application.StartupPath, "de");
        /// <summary>
        /// Placeholder defaults; getUpdateFileList always overwrites both URLs before any download
        /// starts.
        /// </summary>
        private string urlZipFile = "http://demo.example/deploy.zip";
        private string urlZipFileSprache = "http://demo.example/deploySprache.zip";
        Dictionary<string, string> FileList = new Dictionary<string, string>();
        Dictionary<string, string> FileListWeb = new Dictionary<string, string>();
        System.Collections.Generic.List<string> li = new System.Collections.Generic.List<string>();
        System.Collections.Generic.List<string> liRE = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Two clients, one per archive, so each has its own completion handler and the chain knows
        /// which stage finished; a WebClient also cannot run two operations at once.
        /// </summary>
        WebClient client = new WebClient();
        WebClient clientResourceFiles = new WebClient();
        private string nameSW1 = "Kursorganizer.exe";
        private string nameSW2 = "K3.exe";
        private string nameSW3 = "Programm.exe";
        /// <summary>
        /// Executable file name that gets relaunched after update or cancel; an empty value means
        /// none was found.
        /// </summary>
        private string usedDistribution = string.Empty;
        private string usedDistributionPath = string.Empty;
        private string path = string.Empty;
        System.Collections.Generic.List<string> li1 = new System.Collections.Generic.List<string>();
        bool started = false;
        private System.ComponentModel.IContainer components = null;
        public Form1()
        {
            InitializeComponent();
        }
        public Form1(helper.KindOfDownloadVersion _downloadVersion,string _path)
        {
            downloadVersion = _downloadVersion;
            path = _path;
            InitializeComponent();
            LinkLabel.Link link = new LinkLabel.Link();
            link.LinkData = helper.updateServer + "/ReleaseInfos.html";
            this.linkLabel1.Links.Add(link);
            Icon = Resources.K3ICO1;
            // The three checks run in order and a later hit overwrites an earlier one, so if
            // several exist, nameSW3 wins over nameSW2, which wins over nameSW1.
            string pathKursorganizer = Path.Combine(Application.StartupPath, nameSW1);
            FileInfo infoKursorganizer = new FileInfo(pathKursorganizer);
            if (infoKursorganizer.Exists)
            {
                usedDistribution = nameSW1;
                usedDistributionPath = pathKursorganizer;
            }
            string pathK3 = Path.Combine(Application.StartupPath, nameSW2);
            FileInfo infoK3 = new FileInfo(pathK3);
            if (infoK3.Exists)
            {
                usedDistribution = nameSW2;
                usedDistributionPath = pathK3;
            }
            string pathProgramm = Path.Combine(Application.StartupPath, nameSW3);
            FileInfo infoProgramm = new FileInfo(pathProgramm);
            if (infoProgramm.Exists)
            {
                usedDistribution = nameSW3;
                usedDistributionPath = pathProgramm;
            }
            // No known executable means nothing can be relaunched, so construction fails here
            // before any download.
            if(usedDistribution==string.Empty)
            {
                throw new System.ApplicationException();
            }


            getUpdateFileList();
            
        }
        /// <summary>
        /// Picks the archive and version URLs for the chosen kind, sets proxy credentials, fetches
        /// the version file synchronously and then prepares the form.
        /// </summary>
        public void getUpdateFileList()
        {
            string urlAddress1 = string.Empty;
            if (downloadVersion == helper.KindOfDownloadVersion.majorRelase)
            {
                this.urlZipFile = helper.updateServer + "/deploy.zip";
                this.urlZipFileSprache = helper.updateServer + "/deploySprache.zip";
                urlAddress1 = helper.updateServer + "/version.txt";
            }
            else
            {
                this.urlZipFile = string.Format("{1}/{0}/deploy.zip", helper.addPath, helper.updateServer);
                this.urlZipFileSprache = string.Format("{1}/{0}/deploySprache.zip", helper.addPath, helper.updateServer);
                urlAddress1 = string.Format("{1}/{0}/version.txt", helper.addPath, helper.updateServer);
            }
            try
            {
                // This request is never sent; it only asks the system's default proxy which proxy
                // would serve an address.
                var request1 = (HttpWebRequest)WebRequest.Create("http://admin.example");
                var proxy1 = request1.Proxy;
                if (proxy1 != null)
                {
                    var proxyURI = proxy1.GetProxy(request1.RequestUri);
                    // When a proxy host is resolved, both clients send the current Windows
                    // credentials to it.
                    if (!string.IsNullOrEmpty(proxyURI.Host.ToString()))
                    {
                        client.Proxy.Credentials = CredentialCache.DefaultCredentials;
                        clientResourceFiles.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    }
                }
                // Any exception here or in loadForm, such as an unreadable assembly version, lands
                // in the catch and gets exactly one more attempt.
                client.DownloadFile(new Uri(urlAddress1), @file);
                loadForm();
            }
            catch (Exception)
            {

                try
                {
                    client.DownloadFile(new Uri(urlAddress1), @file);
                    loadForm();
                }
                catch (Exception ex1)
                {

                    // After the second failure, the user sees the error, the installed program
                    // starts unchanged, and the updater exits.
                    MessageBox.Show(TLS_Fehleraufgetreten + ex1.Message);
                    string path2 = Path.Combine(Application.StartupPath, this.usedDistribution);
                    Process proc1 = new System.Diagnostics.Process();
                    proc1.StartInfo.FileName = path2;
                    proc1.Start();
                    Application.Exit();

                }
            }
        }
        /// <summary>
        /// Returns the whole file read with the system default encoding, or "" when the file does
        /// not exist.
        /// </summary>
        public string ReadFile(string sFilename)
        {
            string ret = "";

            if (File.Exists(sFilename))
            {
                StreamReader tr2 = new StreamReader(sFilename, System.Text.Encoding.Default);
                ret = tr2.ReadToEnd();
                tr2.Close();
            }

            return ret;
        }

        /// <summary>
        /// Returns the 1-based line iLine; for a two-line file, iLine 3 stops the loop at i = 2, so
        /// it returns "", and iLine 0 or less also gives "".
        /// </summary>
        public string ReadLine(string sFilename, int iLine)
        {
            string ret = "";
            float i = 0;

            if (File.Exists(sFilename))
            {
                StreamReader tr2 = new StreamReader(sFilename, System.Text.Encoding.Default);
                while (!tr2.EndOfStream && i < iLine)
                {
                    i++;
                    ret = tr2.ReadLine();
                }
                tr2.Close();
                if (i < iLine) ret = "";
            }
            return ret;
        }
        private void loadForm()
        {
            // Handlers are attached before any async download starts, so progress and completion
            // of both stages reach the form.
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
            clientResourceFiles.DownloadProgressChanged += new DownloadProgressChangedEventHandler(clientResourceFiles_DownloadProgressChanged);
            clientResourceFiles.DownloadFileCompleted += new AsyncCompletedEventHandler(clientResourceFiles_DownloadFileCompleted);

            string versionWeb = ReadFile(@file);
            string path = Path.Combine(Application.StartupPath, this.usedDistribution);
            // Reads the version from the installed executable's assembly metadata without loading
            // it; the title then shows this version against helper.usedVersion.
            AssemblyName assemblyName1 = AssemblyName.GetAssemblyName(path);
            var version = assemblyName1.Version.ToString();

            bool sw1 = System.Diagnostics.Process.GetProcessesByName(this.usedDistribution).Count() > 1;
            bool sv = false;
            this.Text = "Es liegen Updates vor - von: " + version + " auf: " + helper.usedVersion.ToString();
        }

        private void MyExtract()
        {
            string zipToUnpack = fileZip;
            string unpackDirectory = Application.StartupPath;
            // Every entry overwrites existing files without prompting; exceptions propagate to
            // client_DownloadFileCompleted, which reports them and exits.
            using (ZipFile zip1 = ZipFile.Read(zipToUnpack))
            {
                foreach (ZipEntry e in zip1)
                {
                    e.Extract(unpackDirectory, ExtractExistingFileAction.OverwriteSilently);
                }
            }
        }
        private void MyExtractSprache()
        {
            string zipToUnpack = fileZipSprache;
            using (ZipFile zip1 = ZipFile.Read(zipToUnpack))
            {
                foreach (ZipEntry e in zip1)
                {
                    // Per-entry failures are swallowed, so one unwritable file does not stop the
                    // remaining entries from being unpacked.
                    try
                    {
                        e.Extract(filePathRE, ExtractExistingFileAction.OverwriteSilently);
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// A cancelled or failed download shows its error and enables the buttons again, so
        /// nothing is deleted or extracted.
        /// </summary>
        private bool DownloadFailed(AsyncCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null) return false;
            // A cancellation without an error re-enables the buttons but shows no message.
            if (e.Error != null) MessageBox.Show(TLS_Fehleraufgetreten + e.Error.Message);
            this.btnupdateNew.Enabled = true;
            this.cancel.Enabled = true;
            return true;
        }
        /// <summary>
        /// First stage of the update chain: it clears the subfolder, unpacks the first archive
        /// there, and only then starts the main archive download.
        /// </summary>
        private void clientResourceFiles_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (DownloadFailed(e)) return;
            fileEntries = System.IO.Directory.GetFiles(this.filePathRE);
            foreach (string fileName1 in fileEntries)
            {
                try
                {
                    FileInfo fil1 = new FileInfo(fileName1);
                    // The case-insensitive name filter keeps any file whose name contains "deploy"
                    // or "ionic"; all others are deleted, and files that cannot be deleted are
                    // skipped.
                    if (!fil1.Name.ToLower().Contains("deploy")
                       && !fil1.Name.ToLower().Contains("ionic")
                       )
                        fil1.Delete();
                }
                catch
                {
                }
            }
            MyExtractSprache();
            client.DownloadFileAsync(new Uri(urlZipFile), fileZip);
        }

        private void clientResourceFiles_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Switches the bar to a continuous style and shows the 0–100 percentage of the current
            // file.
            progressBar1.Style = ProgressBarStyle.Continuous;
            progressBar1.Value = e.ProgressPercentage;
        }
        /// <summary>
        /// Final stage: it clears the startup folder, unpacks the main archive, removes both
        /// archives, relaunches the program and exits.
        /// </summary>
        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (DownloadFailed(e)) return;
            fileEntries = System.IO.Directory.GetFiles(Application.StartupPath);
            foreach (string fileName1 in fileEntries)
            {
                try
                {
                    FileInfo fil1 = new FileInfo(fileName1);
                    // Keeping names with "deploy" keeps both downloaded archives, and keeping
                    // "ionic" keeps the zip library that MyExtract needs next; locked files, such
                    // as the running executable, throw and are skipped.
                    if (!fil1.Name.ToLower().Contains("deploy")
                        && !fil1.Name.ToLower().Contains("ionic")
                        )
                        fil1.Delete();
                }
                catch
                {
                }
            }

            try
            {
                MyExtract();
            }
            catch (Exception ex)
            {
                // An extraction error ends the updater without relaunching the program, because
                // its files may already be deleted.
                MessageBox.Show(TLS_Fehleraufgetreten + ex.Message);
                Application.Exit();
                return;
            }
            // Both archives are removed only after a successful extraction.
            MessageBox.Show(TLS_Updateerfolgreich);
            FileInfo file1 = new FileInfo(fileZip);
            if (file1.Exists) file1.Delete();
            FileInfo file2 = new FileInfo(fileZipSprache);
            if (file2.Exists) file2.Delete();
            string path = Path.Combine(Application.StartupPath, this.usedDistribution);
            Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = path;
            proc.Start();
            Application.Exit();
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            progressBar1.Style = ProgressBarStyle.Continuous;
            progressBar1.Value = e.ProgressPercentage;
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Message texts; the second one is a prefix that is joined directly to the exception
        /// message.
        /// </summary>
        private static string TLS_Updateerfolgreich = "Das Update wurde erfolgreich beendet";
        private static string TLS_Fehleraufgetreten = "Es ist folgender Fehler aufgetreten: ";

        /// <summary>
        /// Starts the installed program and exits.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string path1 = Path.Combine(Application.StartupPath, this.usedDistribution);
            Process proc1 = new System.Diagnostics.Process();
            proc1.StartInfo.FileName = path1;
            proc1.Start();
            Application.Exit();
        }

        private void btnupdateNew_Click(object sender, EventArgs e)
        {
            // Both buttons stay disabled while the chain runs, so no second download can start on
            // a busy client; DownloadFailed enables them again.
            this.btnupdateNew.Enabled=false;
            this.cancel.Enabled = false;
            clientResourceFiles.DownloadFileAsync(new Uri(urlZipFileSprache), fileZipSprache);

        }

        /// <summary>
        /// Relaunches the program only while started is false, then exits in either case.
        /// </summary>
        private void cancel_Click(object sender, EventArgs e)
        {
            if(!started)
            {
                string path = Path.Combine(Application.StartupPath, this.usedDistribution);
                Process proc1 = new System.Diagnostics.Process();
                proc1.StartInfo.FileName = path;
                proc1.Start();
                
            }
            Application.Exit();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the release-info address stored on the link in the constructor with the
            // shell's default handler.
            System.Diagnostics.Process.Start(e.Link.LinkData as string);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Update, cancel and link handlers; the title set here is
        /// replaced by loadForm.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnupdateNew = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblProcessedFile = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            // 
            // btnupdateNew
            // 
            this.btnupdateNew.Location = new System.Drawing.Point(103, 72);
            this.btnupdateNew.Name = "btnupdateNew";
            this.btnupdateNew.Size = new System.Drawing.Size(328, 47);
            this.btnupdateNew.TabIndex = 6;
            this.btnupdateNew.Text = "Update";
            this.btnupdateNew.UseVisualStyleBackColor = true;
            this.btnupdateNew.Click += new System.EventHandler(this.btnupdateNew_Click);
            // 
            // cancel
            // 
            this.cancel.Location = new System.Drawing.Point(15, 72);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(82, 47);
            this.cancel.TabIndex = 7;
            this.cancel.Text = "Abbrechen";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new System.EventHandler(this.cancel_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(15, 34);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(416, 23);
            this.progressBar1.TabIndex = 8;
            // 
            // lblProcessedFile
            // 
            this.lblProcessedFile.AutoSize = true;
            this.lblProcessedFile.Location = new System.Drawing.Point(12, 9);
            this.lblProcessedFile.Name = "lblProcessedFile";
            this.lblProcessedFile.Size = new System.Drawing.Size(196, 13);
            this.lblProcessedFile.TabIndex = 9;
            this.lblProcessedFile.Text = "Download Fortschritt der aktuellen Datei";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(12, 141);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(72, 13);
            this.linkLabel1.TabIndex = 10;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Was ist neu...";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(443, 163);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lblProcessedFile);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.btnupdateNew);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.ShowIcon = false;
            this.Text = "Es liegen Updates vor";
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
