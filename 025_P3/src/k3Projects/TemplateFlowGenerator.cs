/*
 * Lets the user set the planned start and latest completion of a template project's tasks in a
 * grid bound to a list of those tasks. Edits go straight into the task objects. OK commits the
 * open cell edit, recomputes each task's duration from its two dates and saves every task, while
 * Cancel closes without saving.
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
    /// The date flow of a template project (MasterTemplate): the planned start and latest completion
    /// of each of its tasks, edited in a grid and saved with OK.
    /// </summary>
    public class TemplateFlowGenerator : XtraForm
    {
        private readonly System.Collections.Generic.List<ProjectsTask> tasks;
        private readonly GridControl gridControlTasks = new GridControl();
        private readonly GridView gridViewTasks = new GridView();
        private readonly SimpleButton btnOK = new SimpleButton { Text = "OK" };
        private readonly SimpleButton btnCancel = new SimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };

        public TemplateFlowGenerator(Projects template)
        {
            Text = "Template Date Flow Konfiguration: " + template.Headline;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(620, 380);

            // All tasks of the session are loaded and then filtered in memory to those whose base
            // project has the template's ProjectID. Tasks without a base project are skipped, and
            // the rest are ordered by RunningNumber.
            tasks = new XPQuery<ProjectsTask>(template.Session).ToList().Where(t => t.BaseProject != null && t.BaseProject.ProjectID == template.ProjectID).OrderBy(t => t.RunningNumber).ToList();
            gridControlTasks.MainView = gridViewTasks;
            gridControlTasks.Dock = DockStyle.Fill;
            // Number and headline are read-only, so only the two date columns can be changed.
            gridViewTasks.Columns.Add(new GridColumn { FieldName = "TemplateNumber", Caption = "Nr.", VisibleIndex = 0, OptionsColumn = { AllowEdit = false } });
            gridViewTasks.Columns.Add(new GridColumn { FieldName = "Headline", Caption = "Task", VisibleIndex = 1, OptionsColumn = { AllowEdit = false } });
            gridViewTasks.Columns.Add(new GridColumn { FieldName = "TaskDefiendStartDate", Caption = "Beginn", VisibleIndex = 2 });
            gridViewTasks.Columns.Add(new GridColumn { FieldName = "TaskLatestCompletionDate", Caption = "Fertig bis", VisibleIndex = 3 });
            gridControlTasks.DataSource = tasks;
            btnOK.Click += btnOK_Click;
            CancelButton = btnCancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(gridControlTasks);
            Controls.Add(buttons);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            gridControlTasks.EndEdit();
            foreach (ProjectsTask task in tasks)
            {
                // Duration is the difference of the two dates, e.g. a start on the 1st and a
                // completion on the 11th give ten days.
                task.Duration = task.TaskLatestCompletionDate - task.TaskDefiendStartDate;
                task.Save();
            }
            DialogResult = DialogResult.OK;
        }
    }
}
