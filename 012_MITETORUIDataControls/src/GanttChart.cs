/*
 * Shows one project's tasks as a Gantt chart and writes chart edits back to those tasks. The
 * project constructor filters xpCollection1 to that project's tasks flagged IsInGanttUse, hides
 * baselines and binds the assigned-workers editor to a resource list; Reload reapplies the same
 * filter. A drag runs TaskMoveStarted, which stores the task and its old dates in the shared
 * projectsTask field and in GanttNodeHelper, then TaskMoved writes start, duration and finish.
 * Linking two bars stores the predecessor on the successor, and the context menu takes a task off
 * the chart. Each of these edits commits unitOfWork1 and then calls Reload.
 */
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGantt;
using DevExpress.XtraTreeList.Nodes;
using K3Daten;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MITETOR.UI.DataControls
{
    [ToolboxItem((true))]
    public partial class GanttChart : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set in TaskMoveStarted from the drag's original start and finish; a missing start
        /// becomes MinValue and a missing finish MaxValue.
        /// </summary>
        DateTime start = DateTime.MinValue;
        DateTime end = DateTime.MinValue;
        /// <summary>
        /// Task captured when a drag begins and saved when it ends.
        /// </summary>
        ProjectsTask projectsTask = null;
        public GanttChart()
        {
            InitializeComponent();
            LocalizeExtension.LocalizeNow(this);



        }

        /// <summary>
        /// Project that Reload filters on; only the Guid constructor assigns it.
        /// </summary>
        Guid InternalProjectID = new Guid();

        public GanttChart(Guid ProjectID)
        {
            InitializeComponent();
            LocalizeExtension.LocalizeNow(this);

         


            InternalProjectID = ProjectID;

            // Empty baseline mappings hide baseline bars and override the BaselineDuration mapping
            // set in InitializeComponent.
            setBaselines(false);

            xpCollection1.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("[BaseProject.ProjectID]='" + ProjectID.ToString() + "' AND IsInGanttUse = true");

            ganttControl1.DataSource = xpCollection1;
            repositoryItemCheckedComboBoxEdit1.DataSource = K3Daten.DataHelper.CalendarResourcesProjects;
        }
        /// <summary>
        /// True maps baseline duration, finish and start to the task fields; false clears all
        /// three.
        /// </summary>
        private void setBaselines(bool Activate)
        {
            if (Activate)
            {
                ganttControl1.ChartMappings.BaselineDurationFieldName = "BaselineDuration";
                ganttControl1.ChartMappings.BaselineFinishDateFieldName = "BaselineFinishDate";
                ganttControl1.ChartMappings.BaselineStartDateFieldName = "BaselineStartDate";

            }
            else
            {
                ganttControl1.ChartMappings.BaselineDurationFieldName = "";
                ganttControl1.ChartMappings.BaselineFinishDateFieldName = "";
                ganttControl1.ChartMappings.BaselineStartDateFieldName = "";
            }
        }

        /// <summary>
        /// Rebuilds the criteria and rebinds, so the chart shows saved data again, e.g. a task
        /// whose IsInGanttUse was cleared drops out.
        /// </summary>
        public void Reload()
        {

            XPCollection<ProjectsTask> xPCollection = new XPCollection<ProjectsTask>();
           

            xpCollection1.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("[BaseProject.ProjectID]='" + InternalProjectID.ToString() + "' AND IsInGanttUse = true");

            ganttControl1.DataSource = xpCollection1;
        }

        private void ganttControl1_TaskMoved(object sender, TaskMovedEventArgs e)
        {
            projectsTask.TaskDefiendStartDate = e.ProcessedTask.StartDate;
            projectsTask.Duration = GanttNodeHelper.Duration;
            // Finish is start plus the duration in minutes: a 09:00 start with 90 minutes gives
            // 10:30.
            projectsTask.TaskLatestCompletionDate = projectsTask.TaskDefiendStartDate.AddMinutes(GanttNodeHelper.Duration.TotalMinutes);
            projectsTask.Save();
            unitOfWork1.CommitChanges();

            GanttControlTaskType gt = e.ProcessedTask.Type;

            Reload();

        }



        private void ganttControl1_TaskMoveStarted(object sender, TaskMovingEventArgs e)
        {
            DateTime? dateTime = e.CurrentTaskStart;
            GanttControlNode node = e.ProcessedNode;

            // Without a bound ProjectsTask the handler returns before storing anything.
            ProjectsTask projectsTask = (ProjectsTask)ganttControl1.GetDataRecordByNode(node);

            if (projectsTask == null) return;



            // Dates before the move, kept in GanttNodeHelper.
            GanttNodeHelper.InitEnd = projectsTask.TaskLatestCompletionDate;
            GanttNodeHelper.InitStart = projectsTask.TaskDefiendStartDate;

            // TaskMoved gets no data record, so it saves the task kept here. It relies on this
            // handler having run first; if the dragged node has no record, the field keeps the previous task.
            this.projectsTask = projectsTask;

            GanttControlTask ct = e.ProcessedTask;
            TaskValidationResult vaildationResult = e.ProcessedTask.ValidationResult;

            start = e.OriginalTaskStart ?? DateTime.MinValue;
            end = e.OriginalTaskFinish ?? DateTime.MaxValue;

        }

        private void ganttControl1_TaskDependencyModificationCompleted(object sender, TaskDependencyModificationCancelEventArgs e)
        {
            GanttControlNode predecessorNode = e.PredecessorNode;
            GanttControlNode successorNode = ((TaskDependencyModificationEventArgs)e).SuccessorNode;


            int pred = e.PredecessorNode.Id;
            int succ = e.SuccessorNode.Id;



            ProjectsTask PredecessorTask = (ProjectsTask)ganttControl1.GetDataRecordByNode(predecessorNode);
            ProjectsTask SuccessorTask = (ProjectsTask)ganttControl1.GetDataRecordByNode(successorNode);
            // Replaces any earlier list with this one BaseID plus ";", so a successor keeps only
            // the latest predecessor drawn.
            SuccessorTask.PredecessorIDs = PredecessorTask.BaseID.ToString() + ";";

            SuccessorTask.Save();
            unitOfWork1.CommitChanges();


            Reload();

        }

        private void entfernenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // GetFocusedRow gives the focused task; with none focused nothing changes.
            ProjectsTask projectsTask = (ProjectsTask)ganttControl1.GetFocusedRow();
            if (projectsTask == null) return;

            projectsTask.IsInGanttUse = false;

            // Clearing its predecessors as well leaves no stored link pointing from this task once
            // it is off the chart.
            projectsTask.PredecessorIDs = String.Empty;

            projectsTask.Save();
            unitOfWork1.CommitChanges();
            Reload();

        }

        private void ganttControl1_TaskDependencyModification(object sender, TaskDependencyModificationCancelEventArgs e)
        {
            GanttControlNode predecessorNode = e.PredecessorNode;
            GanttControlNode successorNode = ((TaskDependencyModificationEventArgs)e).SuccessorNode;
        }

        private void chkDescription_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.CheckEdit chk = (DevExpress.XtraEditors.CheckEdit)sender;

            // Checked shows DescriptionPlainText as a preview line under each row; an empty name
            // turns previews off.
            if (chk.Checked)
                ganttControl1.TreeListMappings.PreviewFieldName = "DescriptionPlainText";
            else
            {
                ganttControl1.TreeListMappings.PreviewFieldName = "";
            }
        }
    }
}
