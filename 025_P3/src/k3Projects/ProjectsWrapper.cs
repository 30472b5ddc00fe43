using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using K3Daten;
using MITETOR;

namespace k3Projects
{
    /// <summary>
    /// The "Projekte" tile of the main window: the project screens (ProjectsP3) as tabs, the first with all the
    /// user's projects, then one per customer whose project was opened.
    /// </summary>
    public class ProjectsWrapper : XtraUserControl
    {
        private static string TLS_AlleProjekte = "Alle Projekte";

        public DocumentManager documentManager1;
        private TabbedView tabbedView1;

        /// <summary>
        /// The project screen loaded last by loadDocuments, for the caller to activate; null when none.
        /// </summary>
        public Control LastLoadedControl;

        private ProjectsP3 allProjects;
        private readonly Dictionary<int, ProjectsP3> customerProjects = new Dictionary<int, ProjectsP3>();

        public ProjectsWrapper(bool GlobalizationMode = false)
        {
            InitializeComponent();
            // In globalization mode no project screen is loaded, so only the tabs are built.
            if (!GlobalizationMode)
            {
                allProjects = new ProjectsP3(false);
                allProjects.Text = TLS_AlleProjekte;
                tabbedView1.AddDocument(allProjects);
                tabbedView1.ActivateDocument(allProjects);
            }
        }

        private void InitializeComponent()
        {
            documentManager1 = new DocumentManager();
            tabbedView1 = new TabbedView();
            documentManager1.View = tabbedView1;
            documentManager1.ViewCollection.Add(tabbedView1);
            documentManager1.ContainerControl = this;
            Name = "ProjectsWrapper";
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Shows the project: a customer's project in that customer's tab (opened the first time), a project
        /// without customer in the tab of all projects. The tab is brought to the front when activate is set.
        /// </summary>
        public void loadDocuments(tblTeilnehmer customer, Projects project, bool activate)
        {
            ProjectsP3 projectsScreen;
            if (customer == null)
            {
                projectsScreen = allProjects;
                if (projectsScreen != null && project != null)
                    projectsScreen.lookUpProjekte.EditValue = project.ProjectID;
            }
            else if (customerProjects.TryGetValue(customer.TNID, out projectsScreen) && !projectsScreen.IsDisposed)
            {
                if (project != null)
                    projectsScreen.lookUpProjekte.EditValue = project.ProjectID;
            }
            else
            {
                projectsScreen = new ProjectsP3(customer, project);
                projectsScreen.Text = customer.DisplayName;
                customerProjects[customer.TNID] = projectsScreen;
                tabbedView1.AddDocument(projectsScreen);
            }

            LastLoadedControl = projectsScreen;
            if (activate && projectsScreen != null)
                tabbedView1.ActivateDocument(projectsScreen);
        }
    }
}
