using DevExpress.XtraEditors;

namespace k3Projects
{
    /// <summary>
    /// "Meine Arbeitszeiten": the window of a user's work times (WorkTimesOverview of that user).
    /// </summary>
    public class WorkTimesOverviewWrapper : XtraForm
    {
        private static string TLS_MeineArbeitszeiten = "Meine Arbeitszeiten";

        private WorkTimesOverview workTimesOverview1;

        public WorkTimesOverviewWrapper(string user)
        {
            workTimesOverview1 = new WorkTimesOverview(user);
            Controls.Add(workTimesOverview1);
            Name = "WorkTimesOverviewWrapper";
            Text = TLS_MeineArbeitszeiten;
            Width = 1000;
            Height = 500;
        }
    }
}
