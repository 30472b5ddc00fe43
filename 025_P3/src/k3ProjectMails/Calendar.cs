using DevExpress.XtraEditors;

namespace k3ProjectMails
{
    /// <summary>
    /// The "Kalender" tile of the main window, created at start-up. Written under issue 8; here only what the
    /// main window calls.
    /// </summary>
    public class Calendar : XtraUserControl
    {
        public DevExpress.XtraScheduler.SchedulerControl schedulerControl1 = new DevExpress.XtraScheduler.SchedulerControl();

        public void LoadCalenderData()
        {
        }
    }
}
