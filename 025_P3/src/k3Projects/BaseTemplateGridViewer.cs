/*
 * Loads the task list once, in the constructor, through its own unit of work. Tasks reads all
 * items and keeps the tasks and issues whose project is still open and among the user's allowed
 * projects. The checkbox edits change the loaded objects inside that unit of work, and Speichern
 * commits them all. A double-click loads the item again from the shared project session and hands
 * it to the hosting form.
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

namespace k3Projects
{
    /// <summary>
    /// The "Aufgabenliste" tile of the main window: the tasks and issues of the user's open projects. "in Arbeit" and
    /// "erledigt" are checked in the grid and stored with "Speichern"; a double-click opens the item in its
    /// project screen.
    /// </summary>
    public class BaseTemplateGridViewer : XtraUserControl
    {
        /// <summary>The screen that shows the list.</summary>
        public enum Caller { Other }

        private static string TLS_Speichern = "Speichern";

        private readonly UnitOfWork uow;
        private GridControl gridTasks;
        private GridView gridViewTasks;
        private SimpleButton btnSpeichern;

        public BaseTemplateGridViewer(Caller caller)
        {
            InitializeComponent();
            uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            gridTasks.DataSource = Tasks(uow);
        }

        /// <summary>The tasks and issues of the user's projects that are not closed, by project and number.</summary>
        internal static System.Collections.Generic.List<ProjectBaseTemplate> Tasks(Session session)
        {
            // AllowedProjects runs a query on each access, so its IDs are read once into a set for
            // the filter.
            System.Collections.Generic.HashSet<Guid> allowed = new System.Collections.Generic.HashSet<Guid>(AuthProvider.AllowedProjects.Select(x => x.ProjectID));
            // Both spellings of each type value count.
            ProjectBaseTemplate.baseTemplateType[] taskTypes =
            {
                ProjectBaseTemplate.baseTemplateType.task, ProjectBaseTemplate.baseTemplateType.Task,
                ProjectBaseTemplate.baseTemplateType.issue, ProjectBaseTemplate.baseTemplateType.Issue,
            };
            // All items are loaded and then filtered in memory; items without a project are left
            // out.
            return new XPQuery<ProjectBaseTemplate>(session).ToList()
                .Where(x => taskTypes.Contains(x.Type) && x.BaseProject != null && !x.BaseProject.ClosedProject && allowed.Contains(x.BaseProject.ProjectID))
                .OrderBy(x => x.BaseProject.Headline).ThenBy(x => x.RunningNumber).ToList();
        }

        private void InitializeComponent()
        {
            gridTasks = new GridControl { Name = "gridTasks", Dock = DockStyle.Fill };
            gridViewTasks = new GridView { Name = "gridViewTasks" };
            gridTasks.MainView = gridViewTasks;
            AddColumn("TemplateNumber", "Nr.", false);
            AddColumn("BaseProject.Headline", "Projekt", false);
            AddColumn("Headline", "Titel", false);
            AddColumn("Type", "Art", false);
            AddColumn("Creator", "Erstellt von", false);
            AddColumn("CreationDate", "Erstellt am", false);
            AddColumn("AssignedWorkers", "Bearbeiter", false);
            AddColumn("KanbanStatus", "Status", false);
            AddColumn("IsWorkInProgress", "in Arbeit", true);
            AddColumn("IsResolved", "erledigt", true);
            gridViewTasks.DoubleClick += gridViewTasks_DoubleClick;

            btnSpeichern = new SimpleButton { Name = "btnSpeichern", Text = TLS_Speichern, Dock = DockStyle.Left, Width = 100 };
            btnSpeichern.Click += btnSpeichern_Click;
            PanelControl panelButtons = new PanelControl { Dock = DockStyle.Top, Height = 32 };
            panelButtons.Controls.Add(btnSpeichern);

            Controls.Add(gridTasks);
            Controls.Add(panelButtons);
            Name = "BaseTemplateGridViewer";
            Text = "Aufgabenliste";
        }

        private void AddColumn(string fieldName, string caption, bool allowEdit)
        {
            // The dots are dropped from the name, so "BaseProject.Headline" becomes
            // "colBaseProjectHeadline".
            GridColumn column = new GridColumn { FieldName = fieldName, Caption = caption, Name = "col" + fieldName.Replace(".", ""), Visible = true };
            column.OptionsColumn.AllowEdit = allowEdit;
            gridViewTasks.Columns.Add(column);
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            // Commits every checkbox change made in the grid since the last save.
            uow.CommitChanges();
            gridTasks.RefreshDataSource();
        }

        private void gridViewTasks_DoubleClick(object sender, EventArgs e)
        {
            ProjectBaseTemplate task = gridViewTasks.GetFocusedRow() as ProjectBaseTemplate;
            // The item opens only when the hosting form implements Ip3ProjectConnector.
            Ip3ProjectConnector connector = FindForm() as Ip3ProjectConnector;
            if (task == null || connector == null) return;
            // the project screens work in the shared session of the project screens
            connector.OpenProject(AuthProvider.UsedSession.GetObjectByKey<ProjectBaseTemplate>(task.BaseID));
        }
    }
}
