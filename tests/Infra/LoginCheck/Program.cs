using System;
using System.Windows.Forms;
using Datenbank.Login;
using K3Daten;
using Lokalisierung.ImportLokal;

namespace K3.Tests.Infra.LoginCheck
{
    /// <summary>
    /// "login user password": builds the login dialog as P3 and the marketing tool do, types the user
    /// and password and presses OK. "English": the dialog after English was chosen as the language.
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
            else
            {
                LocalizeExtension.AdjustedCountryCode = Obravio.MyLanguage.English;
                Print(new frm_login());
            }
        }

        static void Print(Control control)
        {
            Console.WriteLine(control.Name + "=" + control.Text);
            foreach (Control child in control.Controls) Print(child);
        }
    }
}
