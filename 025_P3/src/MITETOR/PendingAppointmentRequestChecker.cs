using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace MITETOR
{
    /// <summary>
    /// "Bearbeitungsstatus Seminare". Written under issue 8; here only what the main window calls.
    /// </summary>
    public class PendingAppointmentRequestChecker : XtraForm
    {
        public PendingAppointmentRequestChecker(Form owner)
        {
        }
    }
}
