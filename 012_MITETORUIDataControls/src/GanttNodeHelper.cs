using System;

namespace MITETOR.UI.DataControls
{
    /// <summary>
    /// Holds the dates of the task whose bar is being dragged in the Gantt chart: TaskMoveStarted
    /// stores its start and finish, TaskMoved keeps its duration for the moved task.
    /// </summary>
    public static class GanttNodeHelper
    {
        public static DateTime InitStart { get; set; }

        public static DateTime InitEnd { get; set; }

        public static TimeSpan Duration
        {
            get { return InitEnd - InitStart; }
        }
    }
}
