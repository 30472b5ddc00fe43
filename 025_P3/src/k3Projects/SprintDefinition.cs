/*
 * Edits all sprints of the user session in a grid bound to one collection. New adds rows to it,
 * and only OK saves them: it saves every sprint in the collection after committing the cell being
 * edited. Cancel closes without saving.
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
    /// Dialog for the sprints (ProjectsSprints): name, period and done flag of each, new sprints
    /// added; saved with OK. A given sprint is focused.
    /// </summary>
    public class SprintDefinition : XtraForm
    {
        private readonly XPCollection<ProjectsSprints> sprints;
        private readonly GridControl gridControlSprints = new GridControl();
        private readonly GridView gridViewSprints = new GridView();
        private readonly SimpleButton btnNew = new SimpleButton { Text = "Neuer Sprint" };
        private readonly SimpleButton btnOK = new SimpleButton { Text = "OK" };
        private readonly SimpleButton btnCancel = new SimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };

        public SprintDefinition(ProjectsSprints selectedSprint)
        {
            Text = "Sprints";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(560, 360);

            sprints = new XPCollection<ProjectsSprints>(AuthProvider.UsedSession);
            gridControlSprints.MainView = gridViewSprints;
            gridControlSprints.Dock = DockStyle.Fill;
            int index = 0;
            // Columns get visible positions 0 to 3 in the order of this array, each pair being
            // field name and caption.
            foreach (string[] column in new[] { new[] { "SprintName", "Sprint" }, new[] { "StartDate", "Beginn" }, new[] { "EndDate", "Ende" }, new[] { "SprintDone", "Abgeschlossen" } })
                gridViewSprints.Columns.Add(new GridColumn { FieldName = column[0], Caption = column[1], VisibleIndex = index++ });
            gridControlSprints.DataSource = sprints;
            if (selectedSprint != null)
                gridViewSprints.FocusedRowHandle = sprints.IndexOf(sprints.FirstOrDefault(s => s.ID == selectedSprint.ID));
            btnNew.Click += btnNew_Click;
            btnOK.Click += btnOK_Click;
            CancelButton = btnCancel;
            // With right-to-left flow the first button added sits rightmost, so the row reads New,
            // OK, Abbrechen from left to right.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            buttons.Controls.Add(btnNew);
            // The fill grid is added before the bottom panel, so docking places the panel first
            // and the grid takes the remaining space above it.
            Controls.Add(gridControlSprints);
            Controls.Add(buttons);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The count is read before the add, so with three sprints the new one is named Sprint
            // 4 and runs from today for 14 days.
            sprints.Add(new ProjectsSprints(AuthProvider.UsedSession) { SprintName = "Sprint " + (sprints.Count + 1), StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(14), CreatedDate = DateTime.Now });
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            gridControlSprints.EndEdit();
            foreach (ProjectsSprints sprint in sprints)
                sprint.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
