using DevExpress.XtraEditors;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// Dialog that picks a project. Written under issue 8; here only what the main window calls.
    /// </summary>
    public class Project_Selektor : XtraForm
    {
        public Projects SelectedProject;
    }
}
