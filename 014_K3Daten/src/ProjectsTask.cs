/*
 * Persisted project task that keeps its dates, durations, progress, category, status, priority and
 * assignee as XPO columns and adds wrapper properties for task lists and the Gantt chart. The
 * DateTime columns use DateTime.MinValue as "no date"; the nullable StartDate, DueDate and
 * CompletedDate wrappers translate between that and null in both directions. PercentComplete and
 * ProgressForGantt both read TaskCompletion, and CreatedDate and TimeDiff read the inherited
 * CreationDate.
 */
using System;
using DevExpress.Xpo;
using System.Collections.Generic;

namespace K3Daten
{
    /// <summary>
    /// Aufgabe eines Projekts, mit geplantem Beginn, spätestem Ende und den Werten für das Gantt-Diagramm.
    /// </summary>
    public class ProjectsTask : ProjectBaseTemplate
    {
        public ProjectsTask(Session session) : base(session) { }
        public ProjectsTask() : base(Session.DefaultSession) { }

        private DateTime fTaskDefiendStartDate;
        public DateTime TaskDefiendStartDate
        {
            get { return fTaskDefiendStartDate; }
            set { SetPropertyValue<DateTime>(nameof(TaskDefiendStartDate), ref fTaskDefiendStartDate, value); }
        }

        private DateTime fTaskLatestCompletionDate;
        public DateTime TaskLatestCompletionDate
        {
            get { return fTaskLatestCompletionDate; }
            set { SetPropertyValue<DateTime>(nameof(TaskLatestCompletionDate), ref fTaskLatestCompletionDate, value); }
        }

        private DateTime fCompletionDate;
        public DateTime CompletionDate
        {
            get { return fCompletionDate; }
            set { SetPropertyValue<DateTime>(nameof(CompletionDate), ref fCompletionDate, value); }
        }

        /// <summary>
        /// Duration and BaselineDuration are stored values of their own; nothing in this class
        /// computes them from the start and finish dates.
        /// </summary>
        private TimeSpan fDuration;
        public TimeSpan Duration
        {
            get { return fDuration; }
            set { SetPropertyValue<TimeSpan>(nameof(Duration), ref fDuration, value); }
        }

        private DateTime fBaselineStartDate;
        public DateTime BaselineStartDate
        {
            get { return fBaselineStartDate; }
            set { SetPropertyValue<DateTime>(nameof(BaselineStartDate), ref fBaselineStartDate, value); }
        }

        private DateTime fBaselineFinishDate;
        public DateTime BaselineFinishDate
        {
            get { return fBaselineFinishDate; }
            set { SetPropertyValue<DateTime>(nameof(BaselineFinishDate), ref fBaselineFinishDate, value); }
        }

        private TimeSpan fBaselineDuration;
        public TimeSpan BaselineDuration
        {
            get { return fBaselineDuration; }
            set { SetPropertyValue<TimeSpan>(nameof(BaselineDuration), ref fBaselineDuration, value); }
        }

        /// <summary>
        /// TaskCompletion keeps the value as a decimal; PercentComplete truncates it, and
        /// ProgressForGantt passes it on unchanged.
        /// </summary>
        private decimal fTaskCompletion;
        public decimal TaskCompletion
        {
            get { return fTaskCompletion; }
            set { SetPropertyValue<decimal>(nameof(TaskCompletion), ref fTaskCompletion, value); }
        }

        /// <summary>
        /// Unlimited, so the joined list of predecessor IDs is not cut off by a column width.
        /// </summary>
        private string fPredecessorIDs;
        [Size(SizeAttribute.Unlimited)]
        public string PredecessorIDs
        {
            get { return fPredecessorIDs; }
            set { SetPropertyValue<string>(nameof(PredecessorIDs), ref fPredecessorIDs, value); }
        }

        private TaskCategory fCategory;
        public TaskCategory Category
        {
            get { return fCategory; }
            set { SetPropertyValue<TaskCategory>(nameof(Category), ref fCategory, value); }
        }

        private TaskStatus fStatus;
        public TaskStatus Status
        {
            get { return fStatus; }
            set { SetPropertyValue<TaskStatus>(nameof(Status), ref fStatus, value); }
        }

        private TaskPriority fPriority;
        public TaskPriority Priority
        {
            get { return fPriority; }
            set { SetPropertyValue<TaskPriority>(nameof(Priority), ref fPriority, value); }
        }

        /// <summary>
        /// Plain reference to a tblTeilnehmer row without an Association attribute, so this link
        /// gives tblTeilnehmer no collection of its tasks.
        /// </summary>
        private tblTeilnehmer fAssignTo;
        public tblTeilnehmer AssignTo
        {
            get { return fAssignTo; }
            set { SetPropertyValue<tblTeilnehmer>(nameof(AssignTo), ref fAssignTo, value); }
        }


        /// <summary>
        /// Neue Aufgabe mit Betreff, Kategorie und Anlagezeitpunkt (für die Aufgabenliste in DataHelper).
        /// </summary>
        public ProjectsTask(string subject, TaskCategory category, DateTime createdDate, Session session) : base(session)
        {
            Headline = subject;
            Category = category;
            CreationDate = createdDate;
        }

        public DateTime CreatedDate
        {
            get { return CreationDate; }
        }

        /// <summary>
        /// Zeit seit der Anlage der Aufgabe.
        /// </summary>
        public TimeSpan TimeDiff
        {
            // Uses local DateTime.Now, so CreationDate has to be local time as well; a creation
            // date in the future gives a negative span, e.g. created tomorrow 10:00 and read today
            // 10:00 gives minus one day.
            get { return DateTime.Now - CreationDate; }
        }

        public int PercentComplete
        {
            // The cast truncates toward zero: a TaskCompletion of 45.9 reads as 45, while setting
            // 45 stores 45.0, so fractions are lost only when read through this property.
            get { return (int)TaskCompletion; }
            set { TaskCompletion = value; }
        }

        public DateTime? StartDate
        {
            // DateTime.MinValue means no date: reading it yields null and setting null writes
            // MinValue back, so an explicit MinValue and null cannot be told apart.
            get { return TaskDefiendStartDate == DateTime.MinValue ? (DateTime?)null : TaskDefiendStartDate; }
            set { TaskDefiendStartDate = value ?? DateTime.MinValue; }
        }

        public DateTime? DueDate
        {
            // Same MinValue-to-null mapping as StartDate, applied to TaskLatestCompletionDate.
            get { return TaskLatestCompletionDate == DateTime.MinValue ? (DateTime?)null : TaskLatestCompletionDate; }
            set { TaskLatestCompletionDate = value ?? DateTime.MinValue; }
        }

        public DateTime? CompletedDate
        {
            // Same mapping over CompletionDate; a new task, whose CompletionDate still holds the
            // default MinValue, reports null here.
            get { return CompletionDate == DateTime.MinValue ? (DateTime?)null : CompletionDate; }
            set { CompletionDate = value ?? DateTime.MinValue; }
        }

        /// <summary>
        /// BaseIDs der Vorgänger (PredecessorIDs, durch ';' getrennt) für das Gantt-Diagramm.
        /// </summary>
        public List<string> GetRedecessorIDs
        {
            // Converted again on every read; adding to the returned list does not change
            // PredecessorIDs, so that string must be set to change the predecessors.
            get { return Helpers.convertToList(PredecessorIDs); }
        }

        /// <summary>
        /// Fortschritt für das Gantt-Diagramm.
        /// </summary>
        public decimal ProgressForGantt
        {
            get { return TaskCompletion; }
        }

        protected override ProjectInformationStates.propClass InformationStatesClass
        {
            get { return ProjectInformationStates.propClass.ProjectsTask; }
        }
    }
}
