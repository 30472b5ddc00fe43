// Stand-in for DevExpress.XtraGantt (a tree list of tasks with a drawn bar chart: dragging a bar moves the task, dragging from a bar's end to another bar links them), written from this repo's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGantt.Options;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraGantt
{
    /// <summary>
    /// Never read in this stub: every predecessor is drawn as a finish-to-start arrow. DevExpress
    /// draws each dependency type from its own bar ends.
    /// </summary>
    public enum DependencyType { FinishToStart, StartToStart, FinishToFinish, StartToFinish }
    public enum GanttZoomMode { Default, FitToZoomChart }
    public enum GanttControlTaskType { Task, Milestone, SummaryTask }
    public enum TaskValidationResult { Valid, Invalid }

    public delegate void TaskMovingEventHandler(object sender, TaskMovingEventArgs e);
    public delegate void TaskMovedEventHandler(object sender, TaskMovedEventArgs e);
    public delegate void TaskDependencyModificationEventHandler(object sender, TaskDependencyModificationCancelEventArgs e);

    /// <summary>A node of the Gantt control's tree.</summary>
    public class GanttControlNode : TreeListNode
    {
        internal GanttControlNode(GanttControl owner, int id, object record) : base(owner, id, record) { }
    }

    /// <summary>The task a node stands for: its dates as the chart shows them.</summary>
    public class GanttControlTask
    {
        internal GanttControlTask(DateTime start, DateTime finish, GanttControlTaskType type)
        {
            StartDate = start;
            FinishDate = finish;
            Type = type;
        }

        public DateTime StartDate { get; }
        public DateTime FinishDate { get; }
        public GanttControlTaskType Type { get; }
        public TaskValidationResult ValidationResult => FinishDate >= StartDate ? TaskValidationResult.Valid : TaskValidationResult.Invalid;
    }

    public class TaskMovingEventArgs : EventArgs
    {
        internal TaskMovingEventArgs(GanttControlNode node, GanttControlTask task, DateTime? currentStart)
        {
            ProcessedNode = node;
            ProcessedTask = task;
            OriginalTaskStart = task.StartDate;
            OriginalTaskFinish = task.FinishDate;
            CurrentTaskStart = currentStart;
        }

        public GanttControlNode ProcessedNode { get; }
        public GanttControlTask ProcessedTask { get; }
        public DateTime? OriginalTaskStart { get; }
        public DateTime? OriginalTaskFinish { get; }
        public DateTime? CurrentTaskStart { get; }
    }

    public class TaskMovedEventArgs : EventArgs
    {
        internal TaskMovedEventArgs(GanttControlNode node, GanttControlTask task, DateTime? originalStart, DateTime? originalFinish)
        {
            ProcessedNode = node;
            ProcessedTask = task;
            OriginalTaskStart = originalStart;
            OriginalTaskFinish = originalFinish;
        }

        public GanttControlNode ProcessedNode { get; }
        /// <summary>The task with its new dates.</summary>
        public GanttControlTask ProcessedTask { get; }
        /// <summary>The start the task had before it was moved.</summary>
        public DateTime? OriginalTaskStart { get; }
        public DateTime? OriginalTaskFinish { get; }
    }

    public class TaskDependencyModificationEventArgs : EventArgs
    {
        internal TaskDependencyModificationEventArgs(GanttControlNode predecessor, GanttControlNode successor) { PredecessorNode = predecessor; SuccessorNode = successor; }
        public GanttControlNode PredecessorNode { get; }
        public GanttControlNode SuccessorNode { get; }
    }

    public class TaskDependencyModificationCancelEventArgs : TaskDependencyModificationEventArgs
    {
        internal TaskDependencyModificationCancelEventArgs(GanttControlNode predecessor, GanttControlNode successor) : base(predecessor, successor) { }
        public bool Cancel { get; set; }
    }

    public class GanttChartMappings
    {
        internal GanttControl Owner;
        private string start, finish, duration, progress, predecessors, text, baselineStart, baselineFinish, baselineDuration;
        public string StartDateFieldName { get => start; set { start = value; Owner?.Invalidate(); } }
        public string FinishDateFieldName { get => finish; set { finish = value; Owner?.Invalidate(); } }
        public string DurationFieldName { get => duration; set { duration = value; Owner?.Invalidate(); } }
        public string ProgressFieldName { get => progress; set { progress = value; Owner?.Invalidate(); } }
        public string PredecessorsFieldName { get => predecessors; set { predecessors = value; Owner?.Invalidate(); } }
        public string TextFieldName { get => text; set { text = value; Owner?.Invalidate(); } }
        public string BaselineStartDateFieldName { get => baselineStart; set { baselineStart = value; Owner?.Invalidate(); } }
        public string BaselineFinishDateFieldName { get => baselineFinish; set { baselineFinish = value; Owner?.Invalidate(); } }
        public string BaselineDurationFieldName { get => baselineDuration; set { baselineDuration = value; Owner?.Invalidate(); } }
    }

    /// <summary>Hands the tree's key, parent and preview members on to the tree list.</summary>
    public class GanttTreeListMappings
    {
        private readonly GanttControl owner;
        internal GanttTreeListMappings(GanttControl owner) { this.owner = owner; }
        public string KeyFieldName { get => owner.KeyFieldName; set => owner.KeyFieldName = value; }
        public string ParentFieldName { get => owner.ParentFieldName; set => owner.ParentFieldName = value; }
        public string PreviewFieldName { get => owner.PreviewFieldName; set => owner.PreviewFieldName = value; }
    }

    public class GanttSplitTaskMappings
    {
        public string StartDateFieldName { get; set; }
    }

    public class GanttControlOptionsBehavior : TreeListOptionsBehavior
    {
        /// <summary>
        /// Stored only. AllowSplitTasks and TaskDateChangeMode change nothing here, and
        /// SplitTaskMappings is never read, so a task always draws as one bar.
        /// </summary>
        public DefaultBoolean AllowSplitTasks { get; set; }
        public TaskDateChangeMode TaskDateChangeMode { get; set; }
    }

    public class GanttControlOptionsView : TreeListOptionsView
    {
        /// <summary>
        /// Stored only: this stub draws no baseline bars, whatever ShowBaselines or the baseline
        /// mappings hold. DevExpress draws baselines with the task bars when this is set.
        /// </summary>
        public bool ShowBaselines { get; set; }
    }

    public class GanttControlOptionsCustomization
    {
        public DefaultBoolean AllowModifyDependencies { get; set; }
        /// <summary>
        /// Ignored in this stub, so no drag changes a task's progress. DevExpress lets the user
        /// drag a bar's progress when this is allowed.
        /// </summary>
        public DefaultBoolean AllowModifyProgress { get; set; }
        public DefaultBoolean AllowModifyTasks { get; set; }
    }

    public class GanttControlAppearanceCollection : TreeListAppearanceCollection
    {
        public AppearanceObject Dependency { get; } = new AppearanceObject();
    }

    /// <summary>
    /// A tree list of tasks with a chart column on the right: a bar per task from its start to its finish (progress filled),
    /// arrows from predecessors. Dragging a bar moves the task (TaskMoveStarted, TaskMoved); dragging from the right end of a
    /// bar onto another bar links the two (TaskDependencyModification, TaskDependencyModificationCompleted).
    /// </summary>
    public class GanttControl : TreeList
    {
        private const int LinkHandle = 6;
        private DataGridViewColumn chartColumn;
        private GanttControlNode dragNode;
        private GanttControlNode linkTarget;
        private bool linking, targetCancelled;
        private int dragStartX, dragX;

        public GanttControl()
        {
            ChartMappings.Owner = this;
            TreeListMappings = new GanttTreeListMappings(this);
        }

        internal override TreeListAppearanceCollection CreateAppearance() => new GanttControlAppearanceCollection();
        internal override TreeListOptionsBehavior CreateOptionsBehavior() => new GanttControlOptionsBehavior();
        internal override TreeListOptionsView CreateOptionsView() => new GanttControlOptionsView();
        internal override TreeListNode CreateNode(int id, object record) => new GanttControlNode(this, id, record);

        public GanttChartMappings ChartMappings { get; } = new GanttChartMappings();
        public GanttTreeListMappings TreeListMappings { get; }
        public GanttSplitTaskMappings SplitTaskMappings { get; } = new GanttSplitTaskMappings();
        public new GanttControlAppearanceCollection Appearance => (GanttControlAppearanceCollection)base.Appearance;
        public new GanttControlOptionsBehavior OptionsBehavior => (GanttControlOptionsBehavior)base.OptionsBehavior;
        public new GanttControlOptionsView OptionsView => (GanttControlOptionsView)base.OptionsView;
        public GanttControlOptionsCustomization OptionsCustomization { get; } = new GanttControlOptionsCustomization();
        /// <summary>
        /// ZoomMode and SplitterPosition are stored only. Here the chart is the grid's last column,
        /// filling the width the other columns leave, with no zoom or splitter of its own.
        /// DevExpress separates the tree and the chart with a movable splitter.
        /// </summary>
        public GanttZoomMode ZoomMode { get; set; }
        public int SplitterPosition { get; set; }

        public event TaskMovingEventHandler TaskMoveStarted;
        public event TaskMovedEventHandler TaskMoved;
        public event TaskDependencyModificationEventHandler TaskDependencyModification;
        public event TaskDependencyModificationEventHandler TaskDependencyModificationCompleted;

        internal override void OnColumnsBuilt()
        {
            chartColumn = new DataGridViewTextBoxColumn
            {
                Name = "GanttChart",
                HeaderText = "",
                ReadOnly = true,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                MinimumWidth = 200,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
            };
            ((DataGridView)this).Columns.Add(chartColumn);
        }

        // ---- task values ----

        private static object Value(object record, string member) => string.IsNullOrEmpty(member) ? null : MemberValue(record, member);

        private static DateTime? AsDate(object value) => value is DateTime d && d != DateTime.MinValue ? d : (DateTime?)null;

        private static TimeSpan? AsDuration(object value)
        {
            switch (value)
            {
                case TimeSpan t: return t;
                case null: return null;
                case IConvertible c: try { return TimeSpan.FromDays(c.ToDouble(CultureInfo.InvariantCulture)); } catch (FormatException) { return null; }
                default: return null;
            }
        }

        /// <summary>Start and finish of a node's task: the finish member, else start plus duration.</summary>
        private GanttControlTask TaskOf(TreeListNode node)
        {
            object record = GetDataRecordByNode(node);
            DateTime? start = AsDate(Value(record, ChartMappings.StartDateFieldName));
            if (start == null) return null;
            DateTime? finish = AsDate(Value(record, ChartMappings.FinishDateFieldName)) ?? start + (AsDuration(Value(record, ChartMappings.DurationFieldName)) ?? TimeSpan.Zero);
            GanttControlTaskType type = node.HasChildren ? GanttControlTaskType.SummaryTask : finish == start ? GanttControlTaskType.Milestone : GanttControlTaskType.Task;
            return new GanttControlTask(start.Value, finish.Value, type);
        }

        private double Progress(TreeListNode node)
        {
            object value = Value(GetDataRecordByNode(node), ChartMappings.ProgressFieldName);
            try { return value is IConvertible c ? Math.Max(0, Math.Min(100, c.ToDouble(CultureInfo.InvariantCulture))) : 0; }
            catch (FormatException) { return 0; }
        }

        /// <summary>The keys of a node's predecessors: a list, or text such as "42;43;".</summary>
        private IEnumerable<string> Predecessors(TreeListNode node)
        {
            object value = Value(GetDataRecordByNode(node), ChartMappings.PredecessorsFieldName);
            IEnumerable items = value is string s ? s.Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries) : value as IEnumerable;
            return items == null ? Enumerable.Empty<string>() : items.Cast<object>().Where(o => o != null).Select(o => Convert.ToString(o, CultureInfo.InvariantCulture).Trim());
        }

        private string KeyText(TreeListNode node) => Convert.ToString(Value(GetDataRecordByNode(node), KeyFieldName), CultureInfo.InvariantCulture);

        // ---- geometry ----

        private void Range(out DateTime from, out DateTime to)
        {
            List<GanttControlTask> tasks = VisibleNodes.Select(TaskOf).Where(t => t != null).ToList();
            from = tasks.Count > 0 ? tasks.Min(t => t.StartDate).Date.AddDays(-1) : DateTime.Today.AddDays(-1);
            to = tasks.Count > 0 ? tasks.Max(t => t.FinishDate).Date.AddDays(2) : DateTime.Today.AddDays(14);
            if ((to - from).TotalDays < 7) to = from.AddDays(7);
        }

        private Rectangle ChartArea(Rectangle cell) => new Rectangle(cell.Left + 6, cell.Top, Math.Max(10, cell.Width - 12), cell.Height);

        private float X(Rectangle area, DateTime from, DateTime to, DateTime time) => area.Left + (float)((time - from).TotalMinutes / (to - from).TotalMinutes * area.Width);

        private RectangleF BarBounds(int rowIndex, TreeListNode node, DateTime from, DateTime to, out GanttControlTask task)
        {
            task = TaskOf(node);
            if (task == null || chartColumn == null || rowIndex < 0 || rowIndex >= RowCount) return RectangleF.Empty;
            Rectangle cell = GetCellDisplayRectangle(chartColumn.Index, rowIndex, false);
            if (cell.IsEmpty) return RectangleF.Empty;
            Rectangle area = ChartArea(cell);
            int barHeight = Math.Min(14, Font.Height);
            float x1 = X(area, from, to, task.StartDate), x2 = Math.Max(x1 + 4, X(area, from, to, task.FinishDate));
            return new RectangleF(x1, cell.Top + (Font.Height + 9 - barHeight) / 2f, x2 - x1, barHeight);
        }

        // ---- painting ----

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (chartColumn == null || e.ColumnIndex != chartColumn.Index) { base.OnCellPainting(e); return; }
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | (e.RowIndex < 0 ? DataGridViewPaintParts.ContentBackground : DataGridViewPaintParts.SelectionBackground));
            Range(out DateTime from, out DateTime to);
            Rectangle area = ChartArea(e.CellBounds);
            if (e.RowIndex < 0)
            {
                // The scale: a date label at every step that leaves room for it.
                int steps = Math.Max(1, area.Width / 70);
                double days = Math.Max(1, Math.Ceiling((to - from).TotalDays / steps));
                for (DateTime t = from; t <= to; t = t.AddDays(days))
                {
                    float x = X(area, from, to, t);
                    e.Graphics.DrawLine(Pens.Gray, x, e.CellBounds.Bottom - 5, x, e.CellBounds.Bottom);
                    TextRenderer.DrawText(e.Graphics, t.ToString("dd.MM.yy"), Font, new Point((int)x + 2, e.CellBounds.Top + 3), SystemColors.ControlText);
                }
            }
            else
            {
                TreeListNode node = VisibleNodes[e.RowIndex];
                RectangleF bar = BarBounds(e.RowIndex, node, from, to, out GanttControlTask task);
                if (task != null)
                {
                    if (dragNode == node && !linking) bar.X += dragX - dragStartX;
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    if (task.Type == GanttControlTaskType.Milestone)
                    {
                        float cx = bar.Left, cy = bar.Top + bar.Height / 2, r = bar.Height / 2;
                        e.Graphics.FillPolygon(Brushes.Black, new[] { new PointF(cx, cy - r), new PointF(cx + r, cy), new PointF(cx, cy + r), new PointF(cx - r, cy) });
                    }
                    else
                    {
                        Brush fill = task.Type == GanttControlTaskType.SummaryTask ? Brushes.DimGray : Brushes.SteelBlue;
                        e.Graphics.FillRectangle(fill, bar);
                        e.Graphics.FillRectangle(Brushes.Navy, bar.X, bar.Y + bar.Height / 3, bar.Width * (float)(Progress(node) / 100), bar.Height / 3);
                        e.Graphics.DrawRectangle(Pens.Black, bar.X, bar.Y, bar.Width, bar.Height);
                    }
                    string text = Convert.ToString(Value(GetDataRecordByNode(node), ChartMappings.TextFieldName));
                    if (!string.IsNullOrEmpty(text))
                        TextRenderer.DrawText(e.Graphics, text, Font, new Point((int)bar.Right + 4, (int)bar.Top), SystemColors.ControlText, TextFormatFlags.NoPrefix);
                }
            }
            e.Handled = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (chartColumn == null || chartColumn.Index < 0) return;
            Range(out DateTime from, out DateTime to);
            Rectangle clip = GetColumnDisplayRectangle(chartColumn.Index, false);
            clip.Y = ColumnHeadersVisible ? ColumnHeadersHeight : 0;
            clip.Height = ClientSize.Height - clip.Y;
            e.Graphics.SetClip(clip);
            Color color = Appearance.Dependency.Options.UseForeColor ? Appearance.Dependency.ForeColor : Color.Black;
            using (Pen pen = new Pen(color.IsEmpty ? Color.Black : color, 1.5f) { CustomEndCap = new AdjustableArrowCap(4, 4) })
            {
                IReadOnlyList<TreeListNode> nodes = VisibleNodes;
                Dictionary<string, int> rowByKey = new Dictionary<string, int>();
                for (int i = 0; i < nodes.Count; i++) { string key = KeyText(nodes[i]); if (key != null && !rowByKey.ContainsKey(key)) rowByKey.Add(key, i); }
                for (int i = 0; i < nodes.Count; i++)
                    foreach (string predecessor in Predecessors(nodes[i]))
                    {
                        if (!rowByKey.TryGetValue(predecessor, out int p)) continue;
                        RectangleF a = BarBounds(p, nodes[p], from, to, out _), b = BarBounds(i, nodes[i], from, to, out _);
                        if (a.IsEmpty || b.IsEmpty) continue;
                        float y1 = a.Top + a.Height / 2, y2 = b.Top + b.Height / 2, xm = Math.Max(a.Right + 6, b.Left - 6);
                        e.Graphics.DrawLines(pen, new[] { new PointF(a.Right, y1), new PointF(xm, y1), new PointF(xm, y2), new PointF(b.Left, y2) });
                    }
                if (linking && dragNode != null)
                {
                    int row = RowIndexOf(dragNode);
                    RectangleF a = row >= 0 ? BarBounds(row, dragNode, from, to, out _) : RectangleF.Empty;
                    Point mouse = PointToClient(MousePosition);
                    if (!a.IsEmpty) e.Graphics.DrawLine(pen, a.Right, a.Top + a.Height / 2, mouse.X, mouse.Y);
                }
            }
            e.Graphics.ResetClip();
        }

        // ---- moving and linking ----

        private TreeListNode NodeAtPoint(Point p, out RectangleF bar)
        {
            bar = RectangleF.Empty;
            HitTestInfo hit = HitTest(p.X, p.Y);
            if (chartColumn == null || hit.ColumnIndex != chartColumn.Index || hit.RowIndex < 0 || hit.RowIndex >= VisibleNodes.Count) return null;
            Range(out DateTime from, out DateTime to);
            TreeListNode node = VisibleNodes[hit.RowIndex];
            bar = BarBounds(hit.RowIndex, node, from, to, out _);
            return node;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            TreeListNode node = NodeAtPoint(e.Location, out RectangleF bar);
            if (node == null || bar.IsEmpty) return;
            RectangleF grip = new RectangleF(bar.Left - 2, bar.Top - 2, bar.Width + LinkHandle + 2, bar.Height + 4);
            if (!grip.Contains(e.Location)) return;
            GanttControlNode ganttNode = (GanttControlNode)node;
            if (e.X >= bar.Right - LinkHandle && OptionsCustomization.AllowModifyDependencies != DefaultBoolean.False)
            {
                dragNode = ganttNode;
                linking = true;
                linkTarget = null;
            }
            else if (OptionsCustomization.AllowModifyTasks != DefaultBoolean.False)
            {
                dragNode = ganttNode;
                linking = false;
                dragStartX = dragX = e.X;
                GanttControlTask task = TaskOf(node);
                TaskMoveStarted?.Invoke(this, new TaskMovingEventArgs(ganttNode, task, task.StartDate));
            }
            Capture = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragNode == null) { base.OnMouseMove(e); return; }
            if (linking)
            {
                GanttControlNode target = NodeAtPoint(e.Location, out RectangleF bar) as GanttControlNode;
                if (target == dragNode || bar.IsEmpty || !bar.Contains(e.Location)) target = null;
                if (target != linkTarget)
                {
                    linkTarget = target;
                    targetCancelled = false;
                    if (target != null)
                    {
                        TaskDependencyModificationCancelEventArgs args = new TaskDependencyModificationCancelEventArgs(dragNode, target);
                        TaskDependencyModification?.Invoke(this, args);
                        targetCancelled = args.Cancel;
                    }
                }
                Cursor = linkTarget != null && !targetCancelled ? Cursors.Hand : Cursors.No;
            }
            else
            {
                dragX = e.X;
                Cursor = Cursors.SizeWE;
            }
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            GanttControlNode node = dragNode;
            dragNode = null;
            Cursor = Cursors.Default;
            Capture = false;
            if (node == null) { base.OnMouseUp(e); return; }
            if (linking)
            {
                linking = false;
                if (linkTarget != null && !targetCancelled)
                    TaskDependencyModificationCompleted?.Invoke(this, new TaskDependencyModificationCancelEventArgs(node, linkTarget));
                linkTarget = null;
            }
            else if (e.X != dragStartX)
                MoveTask(node, e.X - dragStartX);
            Invalidate();
            base.OnMouseUp(e);
        }

        /// <summary>Moves the task by the dragged distance (whole days, or hours on a short scale) and writes start and finish back.</summary>
        private void MoveTask(GanttControlNode node, int pixels)
        {
            GanttControlTask before = TaskOf(node);
            int row = RowIndexOf(node);
            if (before == null || row < 0) return;
            Range(out DateTime from, out DateTime to);
            Rectangle area = ChartArea(GetCellDisplayRectangle(chartColumn.Index, row, false));
            double minutes = pixels * (to - from).TotalMinutes / Math.Max(1, area.Width);
            TimeSpan unit = (to - from).TotalDays > 14 ? TimeSpan.FromDays(1) : TimeSpan.FromHours(1);
            TimeSpan delta = TimeSpan.FromTicks((long)Math.Round(minutes / unit.TotalMinutes) * unit.Ticks);
            if (delta == TimeSpan.Zero) return;
            object record = GetDataRecordByNode(node);
            SetMember(record, ChartMappings.StartDateFieldName, before.StartDate + delta);
            SetMember(record, ChartMappings.FinishDateFieldName, before.FinishDate + delta);
            TaskMoved?.Invoke(this, new TaskMovedEventArgs(node, TaskOf(node), before.StartDate, before.FinishDate));
            Invalidate();
        }

        private static void SetMember(object record, string member, DateTime value)
        {
            if (record == null || string.IsNullOrEmpty(member) || member.Contains('.')) return;
            PropertyInfo pi = record.GetType().GetProperty(member, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (pi != null && pi.CanWrite && (pi.PropertyType == typeof(DateTime) || pi.PropertyType == typeof(DateTime?))) pi.SetValue(record, value, null);
        }
    }
}

namespace DevExpress.XtraGantt.Options
{
    public enum TaskDateChangeMode { Default, Drag }
}

namespace DevExpress.XtraGantt.Ribbon
{
    /// <summary>Connects ribbon commands to a Gantt control; the stand-in keeps the link only.</summary>
    public class GanttBarController : Component, ISupportInitialize
    {
        public GanttControl Control { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
