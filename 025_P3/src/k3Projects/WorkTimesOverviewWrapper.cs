using DevExpress.XtraEditors;

namespace k3Projects
{
    /// <summary>
    /// "Meine Arbeitszeiten": the work times of a user. Written under issue 8; here only what the main window
    /// calls.
    /// </summary>
    public class WorkTimesOverviewWrapper : XtraForm
    {
        public WorkTimesOverviewWrapper(string user)
        {
        }
    }
}
