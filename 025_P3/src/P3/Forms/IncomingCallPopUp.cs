using DevExpress.XtraEditors;
using K3Daten;

namespace P3.Forms
{
    /// <summary>
    /// Shows an incoming call. Written under issue 8; here only what the main window calls.
    /// </summary>
    public class IncomingCallPopUp : XtraForm
    {
        public IncomingCallPopUp(tblAnrufProtokoll anrufprotokoll, P3_MainForm mainForm)
        {
        }
    }
}
