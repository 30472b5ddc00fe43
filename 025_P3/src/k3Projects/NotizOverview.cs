using DevExpress.XtraEditors;

namespace k3Projects
{
    /// <summary>
    /// "Notizen": the notes of the logged-in user. Written under issue 8; here only what the main window calls.
    /// </summary>
    public class NotizOverview : XtraForm
    {
    }
}
