using System.Windows.Forms;

namespace K3.Tests.P3Screens
{
    /// <summary>
    /// The scenarios: each opens one screen of the main window as a user does and writes what it shows.
    /// </summary>
    internal static partial class Screens
    {
        private static void Adressbuch()
        {
            Dump(ClickTile("Adressbuch"));
        }
    }
}
