using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// The "Projekte" tile of the main window: hosts the projects of a customer as documents. Written under
    /// issue 8; here only what the main window calls.
    /// </summary>
    public class ProjectsWrapper : XtraUserControl
    {
        public DocumentManager documentManager1 = new DocumentManager();

        /// <summary>
        /// The document loaded last by loadDocuments, for the caller to activate; null when none.
        /// </summary>
        public System.Windows.Forms.Control LastLoadedControl;

        public ProjectsWrapper(bool showAllProjects)
        {
        }

        public void loadDocuments(tblTeilnehmer customer, Projects project, bool activate)
        {
        }
    }
}
