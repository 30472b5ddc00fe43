using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// The "Kanban" tile of the main window: the tasks and issues of the user's open projects in one column per
    /// KanbanStatus (the usual columns, then any other status the items carry; an item without status stands
    /// in the first). Dragging an item onto another column, or its menu "Verschieben nach", gives it that
    /// status and saves it; a double-click opens it in its project screen.
    /// </summary>
    public class KanbanBoard : XtraUserControl
    {
        private static readonly string[] TLS_Spalten = { "Offen", "In Arbeit", "Erledigt" };
        private static string TLS_VerschiebenNach = "Verschieben nach";

        private readonly UnitOfWork uow;
        private List<ProjectBaseTemplate> tasks = new List<ProjectBaseTemplate>();
        private TableLayoutPanel tableColumns;
        private System.Drawing.Point dragStart;

        public KanbanBoard(bool GlobalizationMode = false)
        {
            InitializeComponent();
            // In globalization mode no data is loaded, so only the board is built.
            if (GlobalizationMode) return;
            uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            LoadBoard();
        }

        private void InitializeComponent()
        {
            tableColumns = new TableLayoutPanel { Name = "tableColumns", Dock = DockStyle.Fill, RowCount = 1 };
            Controls.Add(tableColumns);
            Name = "KanbanBoard";
            Text = "Kanban";
        }

        private void LoadBoard()
        {
            tasks = BaseTemplateGridViewer.Tasks(uow);
            List<string> statuses = TLS_Spalten.Concat(tasks.Select(x => x.KanbanStatus).Where(x => !string.IsNullOrEmpty(x))).Distinct().ToList();

            tableColumns.SuspendLayout();
            foreach (Control old in tableColumns.Controls.Cast<Control>().ToList())
                old.Dispose();
            tableColumns.ColumnStyles.Clear();
            tableColumns.ColumnCount = statuses.Count;
            foreach (string status in statuses)
            {
                tableColumns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / statuses.Count));
                ListBoxControl list = new ListBoxControl { Name = "list" + status, Dock = DockStyle.Fill, FormattingEnabled = true, AllowDrop = true };
                list.Format += (s, e) => e.Value = ((ProjectBaseTemplate)e.ListItem).TemplateNumber + " " + ((ProjectBaseTemplate)e.ListItem).Headline;
                foreach (ProjectBaseTemplate task in tasks.Where(x => (string.IsNullOrEmpty(x.KanbanStatus) ? statuses[0] : x.KanbanStatus) == status))
                    list.Items.Add(task);
                list.MouseDown += (s, e) => dragStart = e.Location;
                list.MouseMove += list_MouseMove;
                list.DragEnter += (s, e) => e.Effect = e.Data.GetDataPresent(typeof(ProjectBaseTemplate).FullName, true) ? DragDropEffects.Move : DragDropEffects.None;
                list.DragDrop += (s, e) => MoveTask((ProjectBaseTemplate)e.Data.GetData(typeof(ProjectBaseTemplate).FullName, true), status);
                list.DoubleClick += list_DoubleClick;
                list.ContextMenuStrip = new ContextMenuStrip();
                ToolStripMenuItem moveTo = new ToolStripMenuItem(TLS_VerschiebenNach);
                foreach (string target in statuses.Where(x => x != status))
                    moveTo.DropDownItems.Add(target, null, (s, e) => { if (list.SelectedItem != null) MoveTask((ProjectBaseTemplate)list.SelectedItem, target); });
                list.ContextMenuStrip.Items.Add(moveTo);
                GroupControl column = new GroupControl { Text = status, Dock = DockStyle.Fill };
                column.Controls.Add(list);
                tableColumns.Controls.Add(column);
            }
            tableColumns.ResumeLayout(true);
        }

        private void MoveTask(ProjectBaseTemplate task, string status)
        {
            if (task == null || task.KanbanStatus == status) return;
            task.KanbanStatus = status;
            task.Save();
            uow.CommitChanges();
            LoadBoard();
        }

        /// <summary>An item pulled with the left button further than the system's drag size is dragged.</summary>
        private void list_MouseMove(object sender, MouseEventArgs e)
        {
            ListBoxControl list = (ListBoxControl)sender;
            int index = list.IndexFromPoint(dragStart);
            if (e.Button != MouseButtons.Left || index < 0
                || (Math.Abs(e.X - dragStart.X) <= SystemInformation.DragSize.Width && Math.Abs(e.Y - dragStart.Y) <= SystemInformation.DragSize.Height))
                return;
            list.DoDragDrop(new DataObject(typeof(ProjectBaseTemplate).FullName, list.Items[index]), DragDropEffects.Move);
        }

        private void list_DoubleClick(object sender, EventArgs e)
        {
            ProjectBaseTemplate task = ((ListBoxControl)sender).SelectedItem as ProjectBaseTemplate;
            Ip3ProjectConnector connector = FindForm() as Ip3ProjectConnector;
            if (task == null || connector == null) return;
            // the project screens work in the shared session of the project screens
            connector.OpenProject(AuthProvider.UsedSession.GetObjectByKey<ProjectBaseTemplate>(task.BaseID));
        }
    }
}
