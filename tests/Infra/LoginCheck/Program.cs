using System;
using System.Linq;
using System.Windows.Forms;
using Datenbank.Login;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using K3Daten;
using Lokalisierung.ImportLokal;

namespace K3.Tests.Infra.LoginCheck
{
    /// <summary>
    /// "login user password": builds the login dialog as P3 and the marketing tool do, types the user
    /// and password and presses OK. "English": the dialog after English was chosen as the language.
    /// "tooltip": TipForm translated to English. "rights": the user may edit users but not user groups;
    /// prints what the dialog answers for each.
    /// Prints the texts of the dialog's controls and what it returns, one "name=value" a line.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args[0] == "login")
            {
                CImportLocal pLocal = CImportLocal.Instance();
                frm_login pLogin = frm_login.Instance();
                pLogin.Setup(pLocal.ImportGlobals("Form_Login"), pLocal.get_lastName, "P3");
                Print(pLogin);

                pLogin.txt_user.Text = args[1];
                pLogin.txt_pwd.Text = args[2];
                pLogin.btnOK_Click(pLogin.btnOK, EventArgs.Empty);
                Console.WriteLine("DialogResult=" + pLogin.DialogResult);
                Console.WriteLine("get_user=" + pLogin.get_user);
                Console.WriteLine("get_pwd=" + pLogin.get_pwd);
            }
            else if (args[0] == "tooltip")
            {
                LocalizeExtension.AdjustedCountryCode = Obravio.MyLanguage.English;
                var form = new TipForm();
                form.LocalizeNow();
                Print(form);
            }
            else if (args[0] == "rights")
            {
                frm_login pLogin = frm_login.Instance();
                pLogin.isUserEditor = true;
                pLogin.isUserGroupEditor = false;
                Console.WriteLine("hasUserEdit=" + pLogin.hasUserEdit());
                Console.WriteLine("hasUserGroupEdit=" + pLogin.hasUserGroupEdit());
            }
            else
            {
                LocalizeExtension.AdjustedCountryCode = Obravio.MyLanguage.English;
                Print(new frm_login());
            }
        }

        static void Print(Control control)
        {
            Console.WriteLine(control.Name + "=" + control.Text);
            if (control is TextEdit edit) Console.WriteLine(control.Name + ".SuperTip=" + string.Join("|", edit.SuperTip.Items.Select(i => i.Text)));
            foreach (Control child in control.Controls) Print(child);
        }
    }

    /// <summary>
    /// Editors whose tool tips hold two titles or two contents, where ObravioFiles/LoginCheck_1_English.json
    /// lists one of each, followed by an editor with a plain text.
    /// </summary>
    class TipForm : XtraForm
    {
        public TipForm()
        {
            var titles = new TextEdit { Name = "txtTitles" };
            titles.SuperTip.Items.Add(new ToolTipTitleItem { Text = "Titel 1" });
            titles.SuperTip.Items.Add(new ToolTipTitleItem { Text = "Titel 2" });
            var contents = new TextEdit { Name = "txtContents" };
            contents.SuperTip.Items.Add(new ToolTipItem { Text = "Inhalt 1" });
            contents.SuperTip.Items.Add(new ToolTipItem { Text = "Inhalt 2" });
            Controls.Add(titles);
            Controls.Add(contents);
            Controls.Add(new TextEdit { Name = "txtLast" });
        }
    }
}
