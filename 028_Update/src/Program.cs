/*
 * Finds which of three program executables sits next to this updater, checks the customer's serial
 * number and decides whether the update server offers a newer release. Main picks the executable,
 * getSerial reads the serial from a local XML file and validates it with a web service, which may
 * set helper.addPath, and getUpdateFileList then downloads the general and customer-specific
 * version.txt files and compares them with the local assembly version. The chosen executable name
 * is kept in usedDistribution and is used by every step that restarts the program. When no update
 * is chosen, the program is started again and the updater quits; otherwise the update form is
 * shown with the release kind and the customer path.
 */
namespace Update
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using System.Text;
    using System.Windows.Forms;
    using Update.ServiceReference1;

    internal static class Program
    {
        private static bool updateRights = false;

        /// <summary>
        /// Two overloads each of QueryFullProcessImageName and OpenProcess are imported; the calls
        /// below pass an int flag with an out size and a ProcessAccessRights value, so they bind to
        /// the imports declared with EntryPoint further down.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool QueryFullProcessImageName(IntPtr hProcess, uint dwFlags, [Out] [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpExeName, ref uint lpdwSize);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr OpenProcess(int dwDesiredAccess, bool bInheritHandle, int dwProcessId);

        [DllImport("kernel32.dll", EntryPoint = "QueryFullProcessImageName")]
        private static extern bool QueryFullProcessImageName(IntPtr hprocess, int dwFlags, StringBuilder lpExeName, out int size);

        [DllImport("kernel32.dll", EntryPoint = "OpenProcess")]
        private static extern IntPtr OpenProcess(ProcessAccessRights dwDesiredAccess, bool bInheritHandle, int dwProcessId);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hHandle);

        /// <summary>
        /// User messages are German text shown with MessageBox; TLS_Webconnect and
        /// TLS_FolgenderFehler serve as prefixes, so the exception message is appended directly
        /// after them.
        /// </summary>
        public static string TLS_KeineSeriennummergefunden = "Es konnte keine Seriennummer gefunden werden. Bitte wenden Sie sich an den Support!";

        public static string TLS_Webconnect = "Webconnect nicht erfolgreich";

        public static string TLS_FolgenderFehler = "Es ist folgender Fehler aufgetreten: ";

        public static string TLS_Updatenichtmoeglich = "Ein Update ist vielleicht nicht möglich. Möchten Sie es dennoch versuchen? Besser ist es das Programm auf allen Computern zu beenden und das Update anschließend durchzuführen";

        public static string TLS_Namemussgekürztwerden = "Der Name des Unternehmens hat mehr als 50 Zeichen und muss für den Export gekürzt werden. Der Name ist: ";

        // Contains the exe file of the KO
        private static string usedDistribution = string.Empty;

        /// <summary>
        /// Flag values combine with bitwise OR into one access mask for the OpenProcess import that
        /// takes this enum; the path helpers below each request a single right.
        /// </summary>
        [Flags]
        public enum ProcessAccessRights
        {
            PROCESS_CREATE_PROCESS = 0x0080,  // required to create a process
            PROCESS_CREATE_THREAD = 0x0002,  // required to create a thread
            PROCESS_DUP_HANDLE = 0x0040,  // required to duplicate a handle using DuplicateHandle
            PROCESS_QUERY_INFORMATION = 0x0400,  // required to retrieve certain information about a process, such as its token, exit code, and priority class (see OpenProcessToken, GetExitCodeProcess, GetPriorityClass, IsProcessInJob)
            PROCESS_QUERY_LIMITED_INFORMATION = 0x1000,  // required to retrieve certain information about a process (see GetExitCodeProcess, GetPriorityClass, IsProcessInJob, QueryFullProcessImageName). A handle that has the PROCESS_QUERY_INFORMATION access right is automatically granted PROCESS_QUERY_LIMITED_INFORMATION
            PROCESS_SET_INFORMATION = 0x0200,  // required to set certain information about a process, such as its priority class (see SetPriorityClass)
            PROCESS_SET_QUOTA = 0x0100,  // required to set memory limits using SetProcessWorkingSetSize
            PROCESS_SUSPEND_RESUME = 0x0800,  // required to suspend or resume a process
            PROCESS_TERMINATE = 0x0001,  // required to terminate a process using TerminateProcess
            PROCESS_VM_OPERATION = 0x0008,  // required to perform an operation on the address space of a process (see VirtualProtectEx and WriteProcessMemory)
            PROCESS_VM_READ = 0x0010,  // required to read memory in a process using ReadProcessMemory
            PROCESS_VM_WRITE = 0x0020,  // required to write to memory in a process using WriteProcessMemory
            DELETE = 0x00010000,  // required to delete the object
            READ_CONTROL = 0x00020000,  // required to read information in the security descriptor for the object, not including the information in the SACL. To read or write the SACL, you must request the ACCESS_SYSTEM_SECURITY access right. For more information, see SACL Access Right
            SYNCHRONIZE = 0x00000100,
            WRITE_DAC = 0x00040000,  // required to modify the DACL in the security descriptor for the object
            ITE_OWNER = 0x00080000,  // required to change the owner in the security descriptor for the object
            STANDARD_RIGHTS_REQUIRED = 0x000F0000,
            /// <summary>
            /// Equals STANDARD_RIGHTS_REQUIRED (0x000F0000) ORed with the low twelve bits 0x0FFF.
            /// </summary>
            PROCESS_ALL_ACCESS = 0x000F0FFF
        }

        // Contains the serialnumber of the customer
        private static DataTable dtSerial = new DataTable();

        // Main entry point of the Update.exe program
        [STAThread]
        private static void Main()
        {
            // Candidate executables are looked for in the updater's own folder in this order, and
            // each hit overwrites the previous one, so if several exist Programm.exe wins over
            // K3.exe, which wins over Kursorganizer.exe.
            string kasu = "Kursorganizer.exe";
            string vdue = "K3.exe";
            string kork = "Programm.exe";

            string fileName = string.Empty;

            // Both calls must come before any window or message box is created;
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string filePath = Path.Combine(Application.StartupPath, kasu);
            FileInfo fi = new FileInfo(filePath);
            if (fi.Exists)
            {
                usedDistribution = kasu;
                fileName = filePath;
            }

            filePath = Path.Combine(Application.StartupPath, vdue);
            fi = new FileInfo(filePath);
            if (fi.Exists)
            {
                usedDistribution = vdue;
                fileName = filePath;
            }

            filePath = Path.Combine(Application.StartupPath, kork);
            fi = new FileInfo(filePath);
            if (fi.Exists)
            {
                usedDistribution = kork;
                fileName = filePath;
            }

            if (usedDistribution == string.Empty)
            {
                // With none of the three files present there is nothing to update or restart, so
                // the updater stops with an exception that nothing here catches.
                throw new ApplicationException();
            }

            // Exit the program if the right serial number could not be found
            if (!getSerial())
            {
                // The program is started again before the updater quits so the user is left with a
                // running program; Environment.Exit ends the process at once because no message
                // loop is running yet.
                string relaunch = Path.Combine(Application.StartupPath, usedDistribution);
                Process proc = new Process();
                proc.StartInfo.FileName = relaunch;
                proc.Start();

                Application.Exit();
                System.Environment.Exit(0);
            }

            // Get the availible update file list
            var result = getUpdateFileList(helper.addPath);
            // Every noUpdate return from getUpdateFileList has already started the program again,
            // so here the updater only has to quit.
            if (result != helper.KindOfDownloadVersion.noUpdate)
            {
                // Application.Run blocks until the form closes; the form receives the release kind
                // and the customer path that getSerial may have set.
                Application.Run(new Form1(result, helper.addPath));
            }
            else
            {
                Application.Exit();
                System.Environment.Exit(0);
            }
        }

        // The seriennumber of the customer is fetched
        private static bool getSerial()
        {
            // dtSerial is static, so the column is added only on the first call; the table name
            // and column give ReadXml the shape that the rows in sn.sn are mapped onto.
            if (!dtSerial.Columns.Contains("sn"))
            {
                dtSerial.Columns.Add("sn", typeof(string));
                dtSerial.TableName = "serial";
            }

            // First opportunity to prepare the serial number of the customer
            string filePath = Path.Combine(Application.StartupPath, "xml") + "\\sn.sn";
            // The serial file is xml\sn.sn below the startup folder; when it is missing the user
            // is told and false makes Main restart the program and exit.
            FileInfo fi = new FileInfo(filePath);
            if (!fi.Exists)
            {
                MessageBox.Show(TLS_KeineSeriennummergefunden);
                Application.Exit();
                return false;
            }
            else
            {
                // ReadXml adds the file's rows to the table; only the sn value of the first row is
                // used below.
                dtSerial.ReadXml(filePath);

                if (dtSerial.Rows.Count == 0)
                {
                    MessageBox.Show(TLS_KeineSeriennummergefunden);
                    Application.Exit();
                    return false;
                }
                else
                {
                    DataTable dtLizenz = new DataTable();

                    // Check serial number against the database

                    if (WebIsConnected())
                    {
                        // Plain HTTP binding without transport security, aimed at the serial
                        // service below helper.licenseServer.
                        BasicHttpBinding myBinding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                        EndpointAddress myEndpoint = new EndpointAddress(helper.licenseServer + "/Serials/K3Serials.svc");

                        Uri address = new Uri("http://www.license.example");
                        WebProxy myProxy = new WebProxy();
                        IWebProxy proxy = WebRequest.GetSystemWebProxy();

                        try
                        {
                            WebRequest req = WebRequest.Create("http://www.license.example");
                            myProxy = (WebProxy)req.Proxy;
                        }
                        catch
                        {
                        }

                        // The system proxy settings decide the binding: if the proxy would not be
                        // bypassed for the probe address, the binding uses the default web proxy;
                        // otherwise it connects directly.
                        bool isBypassed = proxy.IsBypassed(address);
                        Uri bla = proxy.GetProxy(address);
                        if (!isBypassed)
                        {
                            myBinding.UseDefaultWebProxy = true;
                        }

                        // Service client built from the binding and endpoint above; the
                        // OperationContextScope sets an operation context on its channel for the
                        // validation call.
                        K3SerialsClient client = new K3SerialsClient(myBinding, myEndpoint);

                        using (new OperationContextScope(client.InnerChannel))
                        {
                            // Only row 0 is checked; an empty value skips validation and falls
                            // through to return true with helper.addPath unchanged.
                            string tmpSern = dtSerial.Rows[0]["sn"].ToString();
                            if (!string.IsNullOrEmpty(tmpSern))
                            {
                                // This fixed serial value sets the customer path directly and
                                // skips the service call.
                                if (tmpSern == "norveren")
                                {
                                    helper.addPath = "lehrer";
                                    return true;
                                }

                                // When the service knows the serial (KundenSerial not null), its
                                // specialUpdatePath becomes the customer path and hasUpdateRights
                                // becomes the result; false sends Main to restart the program and
                                // exit.
                                Serial tmpSerial = client.ValidateKundenSerial(tmpSern);
                                if (tmpSerial.KundenSerial != null)
                                {
                                    helper.addPath = tmpSerial.specialUpdatePath;

                                    if (tmpSerial.hasUpdateRights)
                                        return true;
                                    else
                                        return false;
                                }
                            }
                        }

                        // Reached for an empty serial or when the service returned no
                        // KundenSerial, so the update check still goes ahead; a failed
                        // connectivity check instead returns false after WebIsConnected has shown
                        // its message.
                        return true;
                    }
                    else
                        return false;
                }
            }
        }

        /// <summary>
        /// Checks that version.txt on the update server answers a request; the first attempt uses
        /// default settings and the retry sets the proxy's credentials to the current user's
        /// default credentials.
        /// </summary>
        private static bool WebIsConnected()
        {
            WebProxy myProxy = new WebProxy();
            // Both URIs point to the same version.txt; the second one is used only for the retry.
            Uri targetMal1 = new Uri(helper.updateServer + "/version.txt");
            Uri targetMal2 = new Uri(helper.updateServer + "/version.txt");
            WebRequest myReq = WebRequest.Create(targetMal1);

            try
            {
                // GetResponse throws on network or HTTP errors, which moves control to the retry;
                // the response is closed at once because only reachability matters.
                WebResponse resp = myReq.GetResponse();
                resp.Close();
                myReq = null;
                return true;
            }
            catch
            {
                try
                {
                    WebRequest myReq2 = WebRequest.Create(targetMal2);
                    WebResponse resp;
                    bool defCred = myReq2.UseDefaultCredentials;
                    // Proxy credentials are set so that a proxy requiring authentication can
                    // accept the retry.
                    myReq2.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    resp = myReq2.GetResponse();
                    resp.Close();
                    myReq2 = null;
                    return true;
                }
                catch (Exception ex)
                {
                    myReq = null;
                    // The user is told only when both attempts fail, with the exception text
                    // appended, and false is returned.
                    MessageBox.Show(TLS_Webconnect + ex.Message);
                    return false;
                }
            }
        }

        // Gets the update file list from the updater server, read the version.txt and return the result to the caller
        public static helper.KindOfDownloadVersion getUpdateFileList(string customerPath)
        {
            WebProxy myProxy = new WebProxy();
            // Both index files are stored in the startup folder: version.txt for the general
            // release, versionC.txt for the customer-specific one.
            string versionPath = Path.Combine(Application.StartupPath, "version.txt");
            string versionCPath = Path.Combine(Application.StartupPath, "versionC.txt");

            WebClient wc = new System.Net.WebClient();

            string version = helper.updateServer + "/version.txt";
            // The format arguments are swapped, so updateServer U and customerPath P give
            // U/P/version.txt, and an empty path gives U//version.txt.
            string versionC = string.Format("{1}/{0}/version.txt", customerPath, helper.updateServer);

            bool customerPathAvailible = false;

            // Download the update index files (version.txt) to check out what the server has to offer
            string testC;

            // A successful DownloadString of the customer index only marks the customer path as
            // present; any failure leaves the flag false.
            try
            {
                testC = wc.DownloadString(versionC);
                customerPathAvailible = true;
            }
            catch
            {
            }

            try
            {
                wc.DownloadFile(new Uri(version), versionPath);
                // The customer index is saved only when the probe succeeded and the path is not
                // empty, so an empty customerPath never writes versionC.txt.
                if (customerPathAvailible && !(string.IsNullOrEmpty(customerPath)))
                    wc.DownloadFile(new Uri(versionC), versionCPath);
            }
            catch (Exception)
            {
                // Retry with a fresh client whose proxy uses the current user's default
                // credentials; the customer probe is repeated because the first one may have
                // failed for the same reason.
                try
                {
                    WebClient wc2 = new System.Net.WebClient();
                    wc2.Proxy.Credentials = CredentialCache.DefaultCredentials;

                    string testP;
                    try
                    {
                        testP = wc2.DownloadString(versionC);
                        customerPathAvailible = true;
                    }
                    catch
                    {
                        customerPathAvailible = false;
                    }

                    if (customerPathAvailible && !string.IsNullOrEmpty(customerPath))
                        wc2.DownloadFile(new Uri(versionC), versionCPath);
                    wc2.DownloadFile(new Uri(version), versionPath);
                }
                catch (Exception ex)
                {
                    // With both attempts failed, the user sees the error, the program is restarted
                    // and noUpdate ends the update.
                    MessageBox.Show(TLS_FolgenderFehler + ex.Message);

                    string relaunch = Path.Combine(Application.StartupPath, usedDistribution);
                    Process proc = new Process();
                    proc.StartInfo.FileName = relaunch;
                    proc.Start();
                    return helper.KindOfDownloadVersion.noUpdate;
                }
            }

            // ReadFile the downloaded files
            string testFile = ReadFile(versionPath);
            // ReadFile returns an empty string when versionC.txt does not exist, so testFile2 is
            // empty and Version2 below stays null.
            string testFile2 = ReadFile(versionCPath);

            // Try to get version information
            Version Version1 = null;
            Version Version2 = null;
            Version.TryParse(testFile, out Version1);
            Version.TryParse(testFile2, out Version2);

            // Check availiable downloads
            bool majorUpdate = true;
            // The customer release is preferred only when it is strictly newer: Version1 2.0 and
            // Version2 2.1 give majorUpdate false, while equal versions keep the general release.
            if (Version2 > Version1)
                majorUpdate = false;

            // Now get the version of the used KO
            string s = Path.Combine(Application.StartupPath, usedDistribution);
            // GetAssemblyName reads the version from the executable's assembly metadata without
            // loading it, and throws if the file is not a .NET assembly.
            AssemblyName name = AssemblyName.GetAssemblyName(s);

            // Check file and local version and update is necessary
            string localVersion = name.Version.ToString();

            // Try to get version information
            Version Version3 = null;
            Version.TryParse(localVersion, out Version3);

            // Got more than 1 instance of the KO?
            bool update = Process.GetProcessesByName(usedDistribution).Count() > 1;

            string startupPath = Application.StartupPath;
            bool mainRunning = false;
            bool ivRuni = false;
            bool fromVS = false;

            // Each query keeps only processes whose executable lies under this updater's folder;
            // reading MainModule can throw for processes this one may not inspect, and the empty
            // catch then leaves that flag and any later ones false.
            try
            {
                // Is the KO running? Currently pauschal unterstellen, dass das Update nicht funktioniert
                mainRunning = ((from p in Process.GetProcessesByName("Programm")
                                where p.MainModule.FileName.StartsWith(startupPath)
                                select p).FirstOrDefault() != null);

                // Is the KO running? Currently pauschal unterstellen, dass das Update nicht funktioniert
                ivRuni = ((from p in Process.GetProcessesByName("Kursorganizer")
                           where p.MainModule.FileName.StartsWith(startupPath)
                           select p).FirstOrDefault() != null);

                fromVS = ((from p in Process.GetProcessesByName("kursorganizer.vs")
                           where p.MainModule.FileName.StartsWith(startupPath)
                           select p).FirstOrDefault() != null);
            }
            catch
            {
            }

            // This local shadows the static field of the same name; the loop below clears it when
            // any process on the machine has a lower-cased name containing programm, or containing
            // kursorganizer but not kursorganizer.vs.
            bool updateRights = true;

            Process[] processlist = Process.GetProcesses();

            try
            {
                foreach (Process theprocess in processlist)
                {
                    if (theprocess.ProcessName.ToLower().Contains("programm") || (theprocess.ProcessName.ToLower().Contains("kursorganizer") && !theprocess.ProcessName.ToLower().Contains("kursorganizer.vs")))
                    {
                        updateRights = false;
                    }
                }
            }
            catch
            {
                // Try / Catch weil es vereinzelt zu OutOfExceptions bei Client-Rechnern gekommen ist
            }

            // A running instance may prevent the update, so ask the user
            if (mainRunning || ivRuni || fromVS || !updateRights)
            {
                // The single | evaluates both comparisons; the local version counts as outdated
                // when it is older than either the general or the customer version.
                if ((Version3 < Version1) | (Version3 < Version2))
                {
                    // Yes returns the release chosen by majorUpdate and stores its version in
                    // helper.usedVersion; No restarts the program and returns noUpdate.
                    if (MessageBox.Show(TLS_Updatenichtmoeglich, "Frage", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (majorUpdate)
                        {
                            helper.usedVersion = Version1;
                            return helper.KindOfDownloadVersion.majorRelase;
                        }
                        else
                        {
                            helper.usedVersion = Version2;
                            return helper.KindOfDownloadVersion.customerRelease;
                        }
                    }
                    else
                    {
                        string relaunch = Path.Combine(Application.StartupPath, usedDistribution);
                        Process proc = new Process();
                        proc.StartInfo.FileName = relaunch;
                        proc.Start();

                        return helper.KindOfDownloadVersion.noUpdate;
                    }
                }
                else
                {
                    // The local version is not older than the server versions, so the program is
                    // restarted without asking.
                    string relaunch = Path.Combine(Application.StartupPath, usedDistribution);
                    Process proc = new Process();
                    proc.StartInfo.FileName = relaunch;
                    proc.Start();

                    return helper.KindOfDownloadVersion.noUpdate;
                }
            }
            else
            {
                string test1 = string.Empty;
                string test2 = string.Empty;
                string test3 = string.Empty;
                if (Version3 != null)
                    test1 = Version3.ToString();
                if (Version1 != null)
                    test2 = Version1.ToString();
                if (Version2 != null)
                    test3 = Version2.ToString();

                // Is there a update availiable
                if (Version3 < Version1 | Version3 < Version2)
                {
                    if (majorUpdate)
                    {
                        helper.usedVersion = Version1;
                        return helper.KindOfDownloadVersion.majorRelase;
                    }
                    else
                    {
                        helper.usedVersion = Version2;
                        return helper.KindOfDownloadVersion.customerRelease;
                    }
                }
                else
                {
                    // No update is availiable
                    string relaunch = Path.Combine(Application.StartupPath, usedDistribution);
                    // No newer version is offered, so the program is started again and noUpdate
                    // tells Main to exit.
                    Process proc = new Process();
                    proc.StartInfo.FileName = relaunch;
                    proc.Start();
                    return helper.KindOfDownloadVersion.noUpdate;
                }
            }
        }

        // Called to read the version.txt file to a string
        public static string ReadFile(string sFilename)
        {
            // Reads the whole file with Encoding.Default; a missing file gives an empty string
            // instead of an exception.
            string sFile = "";

            if (File.Exists(sFilename))
            {
                StreamReader sr = new StreamReader(sFilename, Encoding.Default);
                sFile = sr.ReadToEnd();
                sr.Close();
            }
            return sFile;
        }

        // Called for read a given line from the downloaded server files
        public static string ReadLine(string sFilename, int iLine)
        {
            // Returns the line with 1-based number iLine: for a two-line file, iLine 2 gives the
            // second line, while iLine 3 reads both lines, leaves c at 2 and returns empty; iLine
            // 0 or less reads nothing and returns empty.
            string sFile = "";
            float c = 0;
            if (File.Exists(sFilename))
            {
                StreamReader sr = new StreamReader(sFilename, Encoding.Default);
                while (!sr.EndOfStream && c < iLine)
                {
                    c++;
                    sFile = sr.ReadLine();
                }
                sr.Close();

                if (c < iLine)
                {
                    sFile = "";
                }
            }
            return sFile;
        }

        /// <summary>
        /// Opens the process with only the limited query right, writes its full executable path
        /// into a 1024-character buffer with flag 0 (Win32 path format) and closes the handle in
        /// finally; if opening or querying fails it throws a Win32Exception built from the last
        /// Win32 error.
        /// </summary>
        private static string GetExecutablePathAboveVista(int ProcessId)
        {
            StringBuilder buffer = new StringBuilder(1024);
            IntPtr hprocess = OpenProcess(ProcessAccessRights.PROCESS_QUERY_LIMITED_INFORMATION, false, ProcessId);
            if (hprocess != IntPtr.Zero)
            {
                try
                {
                    int size = buffer.Capacity;
                    if (QueryFullProcessImageName(hprocess, 0, buffer, out size))
                    {
                        return buffer.ToString();
                    }
                }
                finally
                {
                    CloseHandle(hprocess);
                }
            }
            throw new Win32Exception(Marshal.GetLastWin32Error());
        }

        /// <summary>
        /// Same steps as GetExecutablePathAboveVista, but the handle is opened with PROCESS_VM_READ
        /// instead of the limited query right.
        /// </summary>
        private static string GetExecutablePathAboveVistaRead(int ProcessId)
        {
            StringBuilder buffer = new StringBuilder(1024);
            IntPtr hprocess = OpenProcess(ProcessAccessRights.PROCESS_VM_READ, false, ProcessId);
            if (hprocess != IntPtr.Zero)
            {
                try
                {
                    int size = buffer.Capacity;
                    if (QueryFullProcessImageName(hprocess, 0, buffer, out size))
                    {
                        return buffer.ToString();
                    }
                }
                finally
                {
                    CloseHandle(hprocess);
                }
            }
            throw new Win32Exception(Marshal.GetLastWin32Error());
        }
    }
}
