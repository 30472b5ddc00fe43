using DevExpress.XtraEditors;

namespace k3ProjectMails
{
    /// <summary>
    /// The "E-Mail" tile of the main window. Written under issue 8; here only what the main window calls.
    /// </summary>
    public class frmMain : XtraUserControl
    {
    }
}
