/*
 * Tests the login dialog by starting LoginCheck.exe under mono with a mode argument and reading
 * its name=value lines into a dictionary. Each test then checks the control texts and return
 * values printed for its mode. The last-user test instead runs CXMLHandler in process on a
 * temporary settings file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Lokalisierung.XMLHandler;
using Xunit;

namespace K3.Tests.Infra
{
    /// <summary>
    /// The login dialog reads and writes beside the program (Application.StartupPath), so it runs in
    /// LoginCheck.exe in the test's output folder, which holds xml/ and ObravioFiles/ as a program's does.
    /// </summary>
    public class LoginDialogTests
    {
        /// <summary>
        /// Splits at the first '=', so a line "btnOK=Anmelden\r" gives the key btnOK with the value
        /// Anmelden, and any further '=' stays in the value. A later line with the same name
        /// replaces an earlier one, and error output lines with '=' are taken in as well.
        /// </summary>
        static Dictionary<string, string> RunLoginCheck(string arguments)
        {
            string binFolder = AppDomain.CurrentDomain.BaseDirectory;
            var start = new ProcessStartInfo("mono", "LoginCheck.exe " + arguments)
            {
                WorkingDirectory = binFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process check = Process.Start(start))
            {
                string output = check.StandardOutput.ReadToEnd() + check.StandardError.ReadToEnd();
                // Waits at most 60000 ms, one minute; the collected output is the failure message
                // of both checks.
                Assert.True(check.WaitForExit(60000), output);
                Assert.True(check.ExitCode == 0, output);
                var texts = new Dictionary<string, string>();
                foreach (string line in output.Split('\n'))
                    if (line.Contains("=")) texts[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1).TrimEnd('\r');
                return texts;
            }
        }

        [Fact]
        public void SetupFillsTheTextsAndOkReturnsTheTypedUserAndPassword()
        {
            Dictionary<string, string> login = RunLoginCheck("login Anna geheim");

            // Setup was given "P3", which shows in the title as "P3 - Login".
            Assert.Equal("P3 - Login", login["frm_login"]);
            Assert.Equal("Anmeldung", login["gBox_Login"]);
            Assert.Equal("Benutzername", login["lbl_username"]);
            Assert.Equal("Passwort", login["lbl_password"]);
            Assert.Equal("Anmelden", login["btnOK"]);
            Assert.Equal("Abbrechen", login["btnCancel"]);
            // Print runs before the user is typed in, so this is the name Setup filled in from
            // get_lastName, not "Anna".
            Assert.Equal("Administrator", login["txt_user"]);
            // btnOK_Click is called directly, and the dialog must then report OK along with the
            // typed user and password.
            Assert.Equal("OK", login["DialogResult"]);
            Assert.Equal("Anna", login["get_user"]);
            Assert.Equal("geheim", login["get_pwd"]);
        }

        [Fact]
        public void TheUserAndTheUserGroupEditRightsAreEachAnsweredByTheirOwnFlag()
        {
            Dictionary<string, string> rights = RunLoginCheck("rights");

            // In rights mode LoginCheck sets isUserEditor true and isUserGroupEditor false, so
            // each answer must follow its own flag.
            Assert.Equal("True", rights["hasUserEdit"]);
            Assert.Equal("False", rights["hasUserGroupEdit"]);
        }

        [Fact]
        public void TheLastUserIsReadBackAsItWasWritten()
        {
            // A unique name in the temp folder, so no other run's file is touched.
            string settings = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(settings, "<SETTINGS><LastUser><Name>Administrator</Name></LastUser></SETTINGS>");

            // The ampersand must be escaped in the XML and the umlaut encoded. The read goes
            // through a new CXMLHandler, so the value comes from the file.
            Assert.True(new CXMLHandler(settings).WriteString("LastUser", "Müller & Co"));

            Assert.Equal("Müller & Co", new CXMLHandler(settings).ReadString("LastUser"));
            File.Delete(settings);
        }

        [Fact]
        public void LocalizeNowTranslatesTheControlTextsFromTheLexiconFile()
        {
            // "English" falls to LoginCheck's last branch, which prints a new frm_login after
            // choosing English and without Setup.
            Dictionary<string, string> form = RunLoginCheck("English");

            Assert.Equal("Sign in", form["frm_login"]);
            Assert.Equal("Log in", form["btnOK"]);
            Assert.Equal("Language:", form["labelControl1"]);
            // With no Setup in this mode, lbl_username keeps its text "label1".
            Assert.Equal("label1", form["lbl_username"]);
        }

        [Fact]
        public void ToolTipItemsBeyondTheLexiconListsStopNoTranslation()
        {
            Dictionary<string, string> form = RunLoginCheck("tooltip");

            // Print joins the SuperTip item texts with '|', so this value means only one item,
            // "Title 1", is printed.
            Assert.Equal("Title 1", form["txtTitles.SuperTip"]);
            // TipForm sets no text on txtContents or txtLast, so "Contents" and "Last" come from
            // the translation.
            Assert.Equal("Contents", form["txtContents"]);
            Assert.Equal("Content 1", form["txtContents.SuperTip"]);
            Assert.Equal("Last", form["txtLast"]);
        }
    }
}
