/*
 * Shows a read-only grid with one row for each open project whose ID appears in
 * AuthProvider.AllowedProjects, sorted by headline. The rows are built once, in the constructor,
 * from a new unit of work, and nothing in this control reloads them. Each row holds its task and
 * issue counts and the hours booked on its items. A double-click passes the focused row's project
 * to the hosting form, but only if that form implements Ip3ProjectConnector.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;
using k3Projects;

namespace P3.Modules
{
    /// <summary>
    /// The "Dashboard" tile of the main window: per open project of the user its customer, its open and its done tasks
    /// and issues and the hours booked on it; a double-click opens the project in the project screen.
    /// </summary>
    public class P3DashboardWidgets : XtraUserControl
    {
        /// <summary>One line of the dashboard.</summary>
        public class ProjectFigures
        {
            public Projects Project { get; set; }
            public string Headline { get; set; }
            public string Customer { get; set; }
            public int OpenTasks { get; set; }
            public int DoneTasks { get; set; }
            public decimal Hours { get; set; }
        }

        private GridControl gridDashboard;
        private GridView gridViewDashboard;

        public P3DashboardWidgets()
        {
            InitializeComponent();
            UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            // Items of these four types count as tasks. Any other item type, such as
            // ProjectsAppointment, is left out of both counts but still adds to Hours.
            ProjectBaseTemplate.baseTemplateType[] taskTypes =
            {
                ProjectBaseTemplate.baseTemplateType.task, ProjectBaseTemplate.baseTemplateType.Task,
                ProjectBaseTemplate.baseTemplateType.issue, ProjectBaseTemplate.baseTemplateType.Issue,
            };
            // The allowed IDs go into a set so the in-memory filter below can look each one up
            // cheaply.
            System.Collections.Generic.HashSet<Guid> allowed = new System.Collections.Generic.HashSet<Guid>(AuthProvider.AllowedProjects.Select(x => x.ProjectID));
            // XPQuery sends only the ClosedProject test to the database; after ToList, the
            // permission filter, sorting and counts run on the loaded objects. Example: 3
            // unresolved tasks, 2 resolved issues and one appointment with time booked give
            // OpenTasks 3, DoneTasks 2, and Hours summed over all six items. A project with no
            // items gets 0 for each.
            gridDashboard.DataSource = new XPQuery<Projects>(uow).Where(x => x.ClosedProject == false).ToList().Where(x => allowed.Contains(x.ProjectID)).OrderBy(x => x.Headline)
                .Select(x => new ProjectFigures
                {
                    Project = x,
                    Headline = x.Headline,
                    Customer = x.FirstCustomerAttached,
                    OpenTasks = x.ProjectItems.Count(i => taskTypes.Contains(i.Type) && !i.IsResolved),
                    DoneTasks = x.ProjectItems.Count(i => taskTypes.Contains(i.Type) && i.IsResolved),
                    Hours = x.ProjectItems.Sum(i => i.TotalTimeSpent),
                }).ToList();
        }

        /// <summary>
        /// Each column binds by FieldName to a ProjectFigures property, so renaming a property
        /// means renaming its FieldName here. Editing is switched off on every column.
        /// </summary>
        private void InitializeComponent()
        {
            gridDashboard = new GridControl { Name = "gridDashboard", Dock = DockStyle.Fill };
            gridViewDashboard = new GridView { Name = "gridViewDashboard" };
            gridDashboard.MainView = gridViewDashboard;
            foreach (string[] column in new[] { new[] { "Headline", "Projekt" }, new[] { "Customer", "Kunde" }, new[] { "OpenTasks", "offene Aufgaben" }, new[] { "DoneTasks", "erledigte Aufgaben" }, new[] { "Hours", "Stunden" } })
            {
                GridColumn gridColumn = new GridColumn { FieldName = column[0], Caption = column[1], Name = "col" + column[0], Visible = true };
                gridColumn.OptionsColumn.AllowEdit = false;
                gridViewDashboard.Columns.Add(gridColumn);
            }
            gridViewDashboard.DoubleClick += gridViewDashboard_DoubleClick;
            Controls.Add(gridDashboard);
            Name = "P3DashboardWidgets";
            Text = "Dashboard";
        }

        private void gridViewDashboard_DoubleClick(object sender, EventArgs e)
        {
            // The focused row is the ProjectFigures object from the DataSource list. With no
            // focused row, or a host form that cannot open projects, the double-click does
            // nothing.
            ProjectFigures figures = gridViewDashboard.GetFocusedRow() as ProjectFigures;
            Ip3ProjectConnector connector = FindForm() as Ip3ProjectConnector;
            if (figures == null || connector == null) return;
            connector.OpenProjectsSelectedFromChildForms(figures.Project);
        }
    }
}
