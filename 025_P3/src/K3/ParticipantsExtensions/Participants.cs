using DevExpress.XtraEditors;
using K3Daten;

namespace K3.ParticipantsExtensions
{
    /// <summary>
    /// The "Adressbuch" tile of the main window, created at start-up. Written under issue 8; here only what the
    /// main window calls.
    /// </summary>
    public class Participants : XtraUserControl
    {
        public void refreshGridAndSelectTeilnehmer(tblTeilnehmer teilnehmer, bool select)
        {
        }
    }
}
