/*
 * Starts the cleanup form and, when launched with an argument of the form
 * "step;restartCount;skipMarker", resumes a specific cleanup step. Unhandled UI-thread exceptions
 * go to RestartFromLastObject. While the restart count is below the configured limit, it logs the
 * error, finds the failing step in the stack trace and relaunches this executable with an argument
 * in the same format, then exits. The step numbers 0 to 3 written there are what Main casts to
 * CleanUpMethods, so both sides must stay in the same order.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DbCleanupTool
{
    static class Program
    {
        private static PropertiesDbCleanup mainForm;
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Registered before the form exists, so exceptions raised from the form's constructor
            // onward can reach the restart logic.
            Application.ThreadException += RestartFromLastObject;
            mainForm = new PropertiesDbCleanup();
            if (args != null && args.Count() != 0)
            {
                mainForm.restartAfterCrash = true; mainForm.ProgramCsRestartsMethods = true;
                // Expects at least two semicolon-separated parts; with only one, arg[1] throws
                // IndexOutOfRangeException.
                string[] arg = args[0].Split(';');

                // A failed parse leaves enumPart at 0, so a non-numeric first part selects the
                // first step. For example, "3;1;250" gives step 3, restart count 1 and skipMarker
                // 250.
                bool FirstArgumentIsInt = int.TryParse(arg[0], out int enumPart);
                mainForm.StartMethod = (CleanUpMethods)enumPart;
                bool SecondArgumentIsInt = int.TryParse(arg[1], out int skipMarker);
                mainForm.neustartCounter = skipMarker;

                // TryParse on null returns false, so a missing third part leaves the skipMarker at
                // 0.
                bool ThirdArgumentIsInt = int.TryParse(arg.Length > 2 ? arg[2] : null, out int ObjectToStartFrom);
                mainForm.PropertiesClass.skipMarker = ObjectToStartFrom;
            }
            Application.Run(mainForm);
        }

        public static void RestartFromLastObject(object sender, ThreadExceptionEventArgs t)
        {

            // The counter travels to each relaunch in the argument, so the limit applies across
            // all restarts, not per process.
            if (mainForm.neustartCounter < mainForm.PropertiesClass.Neustartversuche)
            {
                mainForm.neustartCounter++;
                mainForm.restartAfterCrash = true;
                System.IO.File.AppendAllText(mainForm.PropertiesClass.LogPath, $"{DateTime.Now}: Es gab einen Error. Neustart Nr.{mainForm.neustartCounter} wird versucht{Environment.NewLine}");

                // The failing step is found by searching the stack trace text for its method name,
                // so renaming a cleanup method silently stops the restart for that step.
                // Mono writes a blank before a frame's parentheses ("CleanUpAudits ()").
                string stackTrace = t.Exception.StackTrace.Replace(" ()", "()");
                if (stackTrace.Contains("CleanUpCashDocuments()"))
                {
                    ProcessStartInfo info = new ProcessStartInfo(Application.ExecutablePath)
                    {
                        Arguments = (0).ToString() + ";" + mainForm.neustartCounter + ";" + mainForm.PropertiesClass.skipMarker
                    };
                    Process.Start(info);
                    // Exiting right after starting the new process leaves only the relaunched
                    // instance running.
                    Environment.Exit(0);
                }
                else if (stackTrace.Contains("CleanUpAnmeldungsDocuments()"))
                {
                    ProcessStartInfo info = new ProcessStartInfo(Application.ExecutablePath)
                    {
                        Arguments = (1).ToString() + ";" + mainForm.neustartCounter + ";" + mainForm.PropertiesClass.skipMarker
                    };
                    Process.Start(info);
                    Environment.Exit(0);
                }
                else if (stackTrace.Contains("CleanUpDocumentsRemoveDocIfPDFAvailable()"))
                {
                    ProcessStartInfo info = new ProcessStartInfo(Application.ExecutablePath)
                    {
                        Arguments = (2).ToString() + ";" + mainForm.neustartCounter + ";" + mainForm.PropertiesClass.skipMarker
                    };
                    Process.Start(info);
                    Environment.Exit(0);
                }
                else if (stackTrace.Contains("CleanUpAudits()"))
                {
                    ProcessStartInfo info = new ProcessStartInfo(Application.ExecutablePath)
                    {
                        Arguments = (3).ToString() + ";" + mainForm.neustartCounter + ";" + mainForm.PropertiesClass.skipMarker
                    };
                    Process.Start(info);
                    Environment.Exit(0);
                }
                // Reached only when no step name matched, because every matching branch has
                // already exited.
                mainForm.ProgramCsRestartsMethods = true;
            }
        }
    }
}
