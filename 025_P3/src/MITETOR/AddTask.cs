using System;
using DevExpress.XtraEditors;
using K3Daten;

namespace MITETOR
{
    /// <summary>
    /// Dialog that creates a task or an issue. Written under issue 8; here only what the main window calls.
    /// </summary>
    public class AddTask : XtraForm
    {
        public ProjectsTask InternalTask;

        public Guid SelectedBasetemplateOnNew = Guid.Empty;

        public AddTask(ProjectsTask task, Projects project, ProjectBaseTemplate parent)
        {
        }

        public AddTask(ProjectsTask task, bool issue, Projects project, ProjectBaseTemplate parent)
        {
        }
    }
}
