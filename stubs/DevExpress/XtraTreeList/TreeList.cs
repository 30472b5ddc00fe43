// Stand-in for DevExpress.XtraTreeList (tree list over a DataGridView: nodes from KeyFieldName/ParentFieldName of the data source, indented first column), written from this repo's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum FilterMode { Default, Standard, Extended, Matches }
    public enum FindMode { Default, Always }
    public enum LineStyle { None, Solid, Dark, Light }
    public enum NodeCheckBoxStyle { Default, Check, Radio, None }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum TreeListEditingMode { Default, EditForm }
    public enum TreeListEditorShowMode { Default, MouseDown, MouseUp, Click, DoubleClick }
    public enum TreeListViewStyle { Default, TreeList, TreeView }
    public enum HitInfoType { None, Empty, Cell, Column, Button, RowIndicator }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);
    public delegate void CustomColumnDataEventHandler(object sender, TreeListCustomColumnDataEventArgs e);
    public delegate void CalcNodeHeightEventHandler(object sender, CalcNodeHeightEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) { Node = node; Column = column; Appearance = appearance; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public class TreeListCustomColumnDataEventArgs : EventArgs
    {
        public TreeListCustomColumnDataEventArgs(TreeListColumn column, TreeListNode node, object row, bool isGetData, object value)
        { Column = column; Node = node; Row = row; IsGetData = isGetData; Value = value; }
        public TreeListColumn Column { get; }
        public TreeListNode Node { get; }
        public object Row { get; }
        public bool IsGetData { get; }
        public object Value { get; set; }
    }

    public class CalcNodeHeightEventArgs : EventArgs
    {
        public CalcNodeHeightEventArgs(TreeListNode node, int nodeHeight) { Node = node; NodeHeight = nodeHeight; }
        public TreeListNode Node { get; }
        public int NodeHeight { get; set; }
    }

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public HitInfoType HitInfoType { get; internal set; }
    }

    /// <summary>
    /// Only Editable is read in this stub, so EditingMode, EditorShowMode and the other flags
    /// change nothing, while DevExpress uses them to choose the edit form and when editors open.
    /// </summary>
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool PopulateServiceColumns { get; set; }
        public bool AllowRecursiveNodeChecking { get; set; }
        public TreeListEditingMode EditingMode { get; set; }
        public TreeListEditorShowMode EditorShowMode { get; set; }
    }

    /// <summary>
    /// Only ShowPreview, EnableAppearanceEvenRow and EnableAppearanceOddRow are read in this stub,
    /// so tree lines, footers, band headers and root check boxes never appear, unlike DevExpress,
    /// which draws them when these options turn them on.
    /// </summary>
    public class TreeListOptionsView
    {
        public bool AllowBandColumnsMultiRow { get; set; }
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public DefaultBoolean ShowBandsMode { get; set; }
        public DefaultBoolean ShowHierarchyIndentationLines { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowSummaryFooter { get; set; }
        public DefaultBoolean ShowTreeLines { get; set; }
        public bool ShowVertLines { get; set; } = true;
        public LineStyle TreeLineStyle { get; set; }
        public NodeCheckBoxStyle RootCheckBoxStyle { get; set; }
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowRowFooterSummary { get; set; }
        public bool ShowCaption { get; set; }
    }

    /// <summary>
    /// None of these filter options is read in this stub; a find filter always opens every branch
    /// that holds a match.
    /// </summary>
    public class TreeListOptionsFilter
    {
        public bool ExpandNodesOnFiltering { get; set; }
        public FilterMode FilterMode { get; set; }
        public bool FilterEditorUseMenuForOperandsAndOperators { get; set; }
    }

    /// <summary>
    /// Only FindFilterColumns is read in this stub, which shows no find panel at all, so text
    /// reaches the filter only through ApplyFindFilter; DevExpress shows its find panel when
    /// AlwaysVisible is set.
    /// </summary>
    public class TreeListOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public FindPanelBehavior Behavior { get; set; }
        public string FindFilterColumns { get; set; } = "*";
        public FindMode FindMode { get; set; }
        public bool HighlightFindResults { get; set; } = true;
    }

    /// <summary>
    /// This stub shows no context menu, so these settings do nothing; DevExpress uses them for the
    /// menus it opens over the tree.
    /// </summary>
    public class TreeListOptionsMenu
    {
        public DefaultBoolean ShowAddNodeItems { get; set; }
        public bool ShowExpandCollapseItems { get; set; } = true;
        public bool ShowConditionalFormattingItem { get; set; }
        public bool ShowFooterItem { get; set; }
    }

    /// <summary>
    /// UseIndicatorForSelection is ignored in this stub, and the grid is set to single row
    /// selection, so Selection normally holds one node.
    /// </summary>
    public class TreeListOptionsSelection
    {
        public bool UseIndicatorForSelection { get; set; }
    }

    /// <summary>
    /// This stub never opens an edit form, so these settings are not read; DevExpress opens one
    /// when EditingMode is EditForm.
    /// </summary>
    public class TreeListOptionsEditForm
    {
        public int EditFormColumnCount { get; set; }
        public DefaultBoolean ShowOnDoubleClick { get; set; }
    }

    /// <summary>
    /// Only the EvenRow and OddRow back colors are read in this stub; Row is ignored, and preview
    /// text is always drawn in dim gray rather than with Preview.
    /// </summary>
    public class TreeListAppearanceCollection
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes;
        internal TreeListMultiSelection(IEnumerable<TreeListNode> nodes) { this.nodes = nodes.ToList(); }
        public int Count => nodes.Count;
        public IEnumerator<TreeListNode> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A tree of the data source's records shown in a DataGridView: each record is a node, its parent the record whose
    /// KeyFieldName value equals its ParentFieldName value; the first column is indented by level and carries the
    /// expand/collapse box.
    /// </summary>
    public class TreeList : DataGridView, ISupportInitialize, ISearchControlClient
    {
        private const int Glyph = 9;
        private object dataSource;
        private string keyFieldName = "", parentFieldName = "", previewFieldName = "";
        private object rootValue;
        private readonly List<object> records = new List<object>();
        private readonly List<TreeListNode> allNodes = new List<TreeListNode>();
        private List<TreeListNode> rows = new List<TreeListNode>();
        private readonly HashSet<object> expandedKeys = new HashSet<object>();
        private int initLock, updateLock;
        private bool dirty = true, columnsDirty = true;
        private string findText;
        private TreeListNode lastFocused;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Bands = new TreeListBandCollection();
            Nodes = new TreeListNodes();
            Appearance = CreateAppearance();
            OptionsBehavior = CreateOptionsBehavior();
            OptionsView = CreateOptionsView();
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            AutoGenerateColumns = false;
            BackgroundColor = SystemColors.Window;
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
        }

        internal virtual TreeListAppearanceCollection CreateAppearance() => new TreeListAppearanceCollection();
        internal virtual TreeListOptionsBehavior CreateOptionsBehavior() => new TreeListOptionsBehavior();
        internal virtual TreeListOptionsView CreateOptionsView() => new TreeListOptionsView();
        internal virtual TreeListNode CreateNode(int id, object record) => new TreeListNode(this, id, record);
        internal virtual void OnColumnsBuilt() { }

        public new TreeListColumnCollection Columns { get; }
        public TreeListBandCollection Bands { get; }
        public TreeListNodes Nodes { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public TreeListAppearanceCollection Appearance { get; }
        public TreeListOptionsBehavior OptionsBehavior { get; }
        public TreeListOptionsView OptionsView { get; }
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsEditForm OptionsEditForm { get; } = new TreeListOptionsEditForm();
        public string Caption { get; set; }
        public int BandPanelRowHeight { get; set; }
        public int FooterPanelHeight { get; set; }
        public int TreeLevelWidth { get; set; } = 18;
        public int PreviewLineCount { get; set; } = 1;
        public DefaultBoolean UseDirectXPaint { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public TreeListViewStyle ViewStyle { get; set; }

        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default;
            set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new object DataSource
        {
            get => dataSource;
            set
            {
                if (dataSource is IBindingList oldList) oldList.ListChanged -= OnListChanged;
                dataSource = value;
                if (dataSource is IBindingList newList) newList.ListChanged += OnListChanged;
                RefreshDataSource();
            }
        }

        public string KeyFieldName { get => keyFieldName; set { keyFieldName = value ?? ""; RefreshDataSource(); } }
        public string ParentFieldName { get => parentFieldName; set { parentFieldName = value ?? ""; RefreshDataSource(); } }
        public object RootValue { get => rootValue; set { rootValue = value; RefreshDataSource(); } }
        public string PreviewFieldName { get => previewFieldName; set { previewFieldName = value ?? ""; Invalidate(); } }

        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CalcNodeHeightEventHandler CalcNodeHeight;

        void ISupportInitialize.BeginInit() => initLock++;
        void ISupportInitialize.EndInit() { if (--initLock <= 0) { initLock = 0; Rebuild(); } }

        public void BeginUpdate() => updateLock++;
        public void EndUpdate() { if (--updateLock <= 0) { updateLock = 0; Rebuild(); } }

        // A collection that loads while the nodes read it (an XPCollection) reports the load: the nodes being
        // built read the whole list anyway.
        private bool buildingNodes;
        private void OnListChanged(object sender, ListChangedEventArgs e) { if (!buildingNodes) RefreshDataSource(); }

        /// <summary>Reads the data source again and builds the nodes; expanded and focused nodes stay so by key.</summary>
        public void RefreshDataSource()
        {
            dirty = true;
            Rebuild();
        }

        internal void ColumnsChanged()
        {
            columnsDirty = true;
            Rebuild();
        }

        private bool Deferred => initLock > 0 || updateLock > 0;

        private void Rebuild()
        {
            if (Deferred) return;
            if (dirty) BuildNodes();
            if (columnsDirty) BuildColumns();
            ShowRows();
        }

        private void EnsureBuilt()
        {
            if (dirty && !Deferred) Rebuild();
        }

        private void BuildNodes()
        {
            buildingNodes = true;
            try { BuildNodesCore(); }
            finally { buildingNodes = false; }
        }

        private void BuildNodesCore()
        {
            dirty = false;
            object focusedKey = lastFocused != null ? KeyOf(lastFocused) : null;
            records.Clear();
            allNodes.Clear();
            Nodes.Clear();
            IEnumerable source = dataSource is IListSource ls ? ls.GetList() : dataSource as IEnumerable;
            if (source != null)
                foreach (object record in source) records.Add(record);
            for (int i = 0; i < records.Count; i++) allNodes.Add(CreateNode(i, records[i]));

            Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
            if (keyFieldName.Length > 0)
                foreach (TreeListNode node in allNodes)
                {
                    object key = MemberValue(node.Record, keyFieldName);
                    if (key != null && !byKey.ContainsKey(key)) byKey.Add(key, node);
                }
            foreach (TreeListNode node in allNodes)
            {
                object parentKey = parentFieldName.Length > 0 && keyFieldName.Length > 0 ? MemberValue(node.Record, parentFieldName) : null;
                if (parentKey != null && !IsRootValue(parentKey) && byKey.TryGetValue(parentKey, out TreeListNode parent) && parent != node)
                    parent.Nodes.Add(node, parent);
                else
                    Nodes.Add(node, null);
            }
            // Nodes on a parent cycle are reachable from no root; they become roots.
            HashSet<TreeListNode> reached = new HashSet<TreeListNode>();
            void Reach(TreeListNode n) { if (reached.Add(n)) foreach (TreeListNode c in n.Nodes) Reach(c); }
            foreach (TreeListNode root in Nodes) Reach(root);
            foreach (TreeListNode lost in allNodes.Where(n => !reached.Contains(n)).ToList())
            {
                lost.ParentNode?.Nodes.Remove(lost);
                Nodes.Add(lost, null);
                Reach(lost);
            }
            // Each level stands in the order of the sorted column's display text.
            TreeListColumn sorted = Columns.FirstOrDefault(c => c.SortOrder != SortOrder.None);
            void SortLevel(TreeListNodes level)
            {
                // This stub orders each level by display text with a culture string comparison, so
                // numbers sort as text (10 before 9); DevExpress sorts by cell values by default.
                level.Sort(n => DisplayText(n, sorted), sorted.SortOrder == SortOrder.Descending);
                foreach (TreeListNode n in level) SortLevel(n.Nodes);
            }
            if (sorted != null) SortLevel(Nodes);
            lastFocused = focusedKey == null ? null : allNodes.FirstOrDefault(n => Equals(KeyOf(n), focusedKey));
        }

        private bool IsRootValue(object value) =>
            rootValue != null && (Equals(value, rootValue) || string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), Convert.ToString(rootValue, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase));

        private object KeyOf(TreeListNode node) => keyFieldName.Length > 0 ? MemberValue(node.Record, keyFieldName) : node.Id;

        internal bool IsExpanded(TreeListNode node) => expandedKeys.Contains(KeyOf(node) ?? node);

        internal void SetExpanded(TreeListNode node, bool expanded)
        {
            object key = KeyOf(node) ?? node;
            if (expanded ? expandedKeys.Add(key) : expandedKeys.Remove(key)) ShowRows();
        }

        private void BuildColumns()
        {
            columnsDirty = false;
            base.Columns.Clear();
            foreach (TreeListColumn column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                DataGridViewColumn gridColumn = ColumnType(column) == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                gridColumn.Name = string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
                gridColumn.HeaderText = string.IsNullOrEmpty(column.Caption) ? column.FieldName : column.Caption;
                gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
                gridColumn.Width = Math.Max(gridColumn.MinimumWidth, column.Width > 0 ? column.Width : 75);
                if (column.MaxWidth > 0 && gridColumn.Width > column.MaxWidth) gridColumn.Width = column.MaxWidth;
                // Header clicks never sort in this stub, unlike DevExpress, where clicking a
                // column header sorts by it; only a SortOrder set in code orders the nodes.
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                gridColumn.ReadOnly = !OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly || !IsWritable(column);
                gridColumn.ToolTipText = column.ToolTip;
                gridColumn.Tag = column;
                column.GridColumn = gridColumn;
                base.Columns.Add(gridColumn);
            }
            foreach (TreeListColumn hidden in Columns.Where(c => !c.Visible)) hidden.GridColumn = null;
            OnColumnsBuilt();
        }

        private void ShowRows()
        {
            if (Deferred || dirty || columnsDirty) { if (!Deferred) Rebuild(); return; }
            TreeListNode focus = lastFocused;
            List<TreeListNode> visible = new List<TreeListNode>();
            Func<TreeListNode, bool> matches = FindMatcher();
            void Add(TreeListNode node)
            {
                if (matches != null && !SubtreeMatches(node, matches)) return;
                visible.Add(node);
                // While a find filter is active, this stub ignores the expanded state and
                // OptionsFilter.ExpandNodesOnFiltering: it shows every child whose subtree holds a
                // match.
                if (IsExpanded(node) || matches != null)
                    foreach (TreeListNode child in node.Nodes) Add(child);
            }
            foreach (TreeListNode root in Nodes) Add(root);
            rows = visible;
            RowTemplate.Height = RowHeight();
            RowCount = 0;
            RowCount = base.Columns.Count == 0 ? 0 : rows.Count;
            if (base.Columns.Count > 0)
                for (int i = 0; i < rows.Count; i++)
                {
                    CalcNodeHeightEventArgs args = new CalcNodeHeightEventArgs(rows[i], RowTemplate.Height);
                    CalcNodeHeight?.Invoke(this, args);
                    // Only heights above the template height take effect in this stub; DevExpress
                    // also applies a smaller NodeHeight from CalcNodeHeight.
                    if (args.NodeHeight > RowTemplate.Height) base.Rows[i].Height = args.NodeHeight;
                }
            if (focus != null && rows.Contains(focus)) Focus(focus);
            Invalidate();
        }

        private int RowHeight()
        {
            int height = Font.Height + 9;
            if (ShowsPreview) height += Font.Height * Math.Max(1, PreviewLineCount) + 2;
            return height;
        }

        private bool ShowsPreview => OptionsView.ShowPreview && previewFieldName.Length > 0;

        private Func<TreeListNode, bool> FindMatcher()
        {
            if (string.IsNullOrWhiteSpace(findText)) return null;
            string text = findText.Trim();
            string[] fields = (OptionsFind.FindFilterColumns ?? "*").Trim('"', ' ').Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            bool all = fields.Length == 0 || fields.Contains("*");
            List<TreeListColumn> searched = Columns.Where(c => all ? c.Visible : fields.Contains(c.FieldName)).ToList();
            // The find text is matched as a single substring, ignoring case, so quotes and spaces
            // inside it count as text; DevExpress's find panel splits it into words and reads its
            // own search syntax.
            return node => searched.Any(c => (DisplayText(node, c) ?? "").IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0);
        }

        private static bool SubtreeMatches(TreeListNode node, Func<TreeListNode, bool> matches) => matches(node) || node.Nodes.Any(c => SubtreeMatches(c, matches));

        /// <summary>Shows only the nodes whose text contains the given text (with their parents); empty text shows all.</summary>
        public void ApplyFindFilter(string text)
        {
            findText = text;
            ShowRows();
        }

        // ---- values ----

        private static readonly Dictionary<(Type, string), PropertyInfo> PropertyCache = new Dictionary<(Type, string), PropertyInfo>();

        private static PropertyInfo Property(Type type, string name)
        {
            lock (PropertyCache)
            {
                if (!PropertyCache.TryGetValue((type, name), out PropertyInfo pi))
                    PropertyCache[(type, name)] = pi = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                return pi;
            }
        }

        /// <summary>The value of a member path such as "ReferenceToParent.BaseID"; null where a step is null or missing.</summary>
        internal static object MemberValue(object record, string path)
        {
            object value = record;
            foreach (string part in path.Split('.'))
            {
                if (value == null) return null;
                PropertyInfo pi = Property(value.GetType(), part);
                if (pi == null || pi.GetIndexParameters().Length > 0) return null;
                try { value = pi.GetValue(value, null); } catch (TargetInvocationException) { return null; }
            }
            return value;
        }

        private bool IsBound(TreeListColumn column, object record) =>
            column.UnboundType == Data.UnboundColumnType.Bound && record != null && !string.IsNullOrEmpty(column.FieldName) && Property(record.GetType(), column.FieldName.Split('.')[0]) != null;

        private bool IsWritable(TreeListColumn column)
        {
            object record = records.FirstOrDefault();
            if (record == null || string.IsNullOrEmpty(column.FieldName) || column.FieldName.Contains('.')) return record == null;
            PropertyInfo pi = Property(record.GetType(), column.FieldName);
            return pi != null ? pi.CanWrite : CustomUnboundColumnData != null;
        }

        private Type ColumnType(TreeListColumn column)
        {
            switch (column.UnboundType)
            {
                case Data.UnboundColumnType.Boolean: return typeof(bool);
                case Data.UnboundColumnType.Bound:
                    object record = records.FirstOrDefault();
                    PropertyInfo pi = record == null || string.IsNullOrEmpty(column.FieldName) || column.FieldName.Contains('.') ? null : Property(record.GetType(), column.FieldName);
                    return pi?.PropertyType ?? typeof(object);
                default: return typeof(object);
            }
        }

        internal object CellValue(TreeListNode node, TreeListColumn column)
        {
            if (node == null || column == null) return null;
            if (IsBound(column, node.Record)) return MemberValue(node.Record, column.FieldName);
            TreeListCustomColumnDataEventArgs args = new TreeListCustomColumnDataEventArgs(column, node, node.Record, true, null);
            CustomUnboundColumnData?.Invoke(this, args);
            return args.Value;
        }

        internal string DisplayText(TreeListNode node, TreeListColumn column) => Format(CellValue(node, column));

        private static string Format(object value)
        {
            switch (value)
            {
                case null: return "";
                case DateTime d: return d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString("g");
                case string s: return s;
                case Image _: return "";
                case IFormattable f: return f.ToString(null, CultureInfo.CurrentCulture);
            }
            // Pictures (SvgImage) and other objects without text of their own show nothing but their ToString.
            string text = value.ToString();
            return text == value.GetType().FullName ? "" : text;
        }

        private TreeListColumn ColumnAt(int columnIndex) => columnIndex >= 0 && columnIndex < base.Columns.Count ? base.Columns[columnIndex].Tag as TreeListColumn : null;
        private TreeListNode NodeAt(int rowIndex) => rowIndex >= 0 && rowIndex < rows.Count ? rows[rowIndex] : null;

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            TreeListNode node = NodeAt(e.RowIndex);
            TreeListColumn column = ColumnAt(e.ColumnIndex);
            object value = CellValue(node, column);
            e.Value = base.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn ? (object)(value is bool b && b) : Format(value);
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValuePushed(e);
            TreeListNode node = NodeAt(e.RowIndex);
            TreeListColumn column = ColumnAt(e.ColumnIndex);
            if (node == null || column == null) return;
            if (IsBound(column, node.Record))
            {
                PropertyInfo pi = Property(node.Record.GetType(), column.FieldName);
                if (pi == null || !pi.CanWrite) return;
                if (TryConvert(e.Value, pi.PropertyType, out object converted)) pi.SetValue(node.Record, converted, null);
            }
            else
                CustomUnboundColumnData?.Invoke(this, new TreeListCustomColumnDataEventArgs(column, node, node.Record, false, e.Value));
        }

        private static bool TryConvert(object value, Type type, out object result)
        {
            result = null;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || (value is string s0 && s0.Length == 0 && target != typeof(string)))
                return !target.IsValueType || Nullable.GetUnderlyingType(type) != null;
            try
            {
                if (target.IsInstanceOfType(value)) result = value;
                else if (target.IsEnum) result = Enum.Parse(target, value.ToString(), true);
                else if (target == typeof(Guid)) result = Guid.Parse(value.ToString());
                else if (target == typeof(TimeSpan)) result = TimeSpan.Parse(value.ToString(), CultureInfo.CurrentCulture);
                else if (value is IConvertible) result = Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
                else return false;
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
                return false;
            }
        }

        // ---- painting ----

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            TreeListNode node = NodeAt(e.RowIndex);
            TreeListColumn column = ColumnAt(e.ColumnIndex);
            if (node == null || column == null) return;
            AppearanceObject appearance = new AppearanceObject();
            AppearanceObject cell = column.AppearanceCell;
            if (cell.Options.UseFont && cell.Font != null) appearance.Font = cell.Font;
            // This stub applies only the font and fore color of the column's cell appearance, so
            // its back color is dropped, while DevExpress paints it.
            if (cell.Options.UseForeColor) appearance.ForeColor = cell.ForeColor;
            if (OptionsView.EnableAppearanceEvenRow && e.RowIndex % 2 == 1 && Appearance.EvenRow.Options.UseBackColor) appearance.BackColor = Appearance.EvenRow.BackColor;
            if (OptionsView.EnableAppearanceOddRow && e.RowIndex % 2 == 0 && Appearance.OddRow.Options.UseBackColor) appearance.BackColor = Appearance.OddRow.BackColor;
            NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(node, column, appearance));
            Font font = appearance.Font ?? e.CellStyle.Font ?? Font;
            if (appearance.FontStyleDelta != FontStyle.Regular) font = new Font(font, font.Style | appearance.FontStyleDelta);
            e.CellStyle.Font = font;
            if (!appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = appearance.ForeColor;
            if (!appearance.BackColor.IsEmpty) e.CellStyle.BackColor = appearance.BackColor;
            int left = e.ColumnIndex == 0 ? Indent(node) + Glyph + 6 : 0;
            int bottom = ShowsPreview ? Font.Height * Math.Max(1, PreviewLineCount) + 2 : 0;
            e.CellStyle.Padding = new Padding(left, 0, 0, bottom);
            e.CellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
        }

        private int Indent(TreeListNode node) => node.Level * TreeLevelWidth + 2;

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            TreeListNode node = NodeAt(e.RowIndex);
            if (e.ColumnIndex != 0 || node == null || e.Handled) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            if (node.HasChildren)
            {
                Rectangle box = GlyphBounds(e.CellBounds, node);
                e.Graphics.FillRectangle(Brushes.White, box);
                e.Graphics.DrawRectangle(Pens.Gray, box);
                int midY = box.Top + box.Height / 2, midX = box.Left + box.Width / 2;
                e.Graphics.DrawLine(Pens.Black, box.Left + 2, midY, box.Right - 2, midY);
                if (!node.Expanded) e.Graphics.DrawLine(Pens.Black, midX, box.Top + 2, midX, box.Bottom - 2);
            }
            e.Handled = true;
        }

        private Rectangle GlyphBounds(Rectangle cell, TreeListNode node) => new Rectangle(cell.Left + Indent(node), cell.Top + (Font.Height + 9 - Glyph) / 2, Glyph - 1, Glyph - 1);

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            TreeListNode node = NodeAt(e.RowIndex);
            if (!ShowsPreview || node == null) return;
            string preview = Format(MemberValue(node.Record, previewFieldName));
            if (preview.Length == 0) return;
            int top = e.RowBounds.Top + Font.Height + 7;
            Rectangle area = new Rectangle(e.RowBounds.Left + Indent(node) + Glyph + 6, top, e.RowBounds.Width - Indent(node) - Glyph - 8, e.RowBounds.Bottom - top - 1);
            TextRenderer.DrawText(e.Graphics, preview, Font, area, Color.DimGray, TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            TreeListNode node = NodeAt(e.RowIndex);
            if (e.ColumnIndex == 0 && node != null && node.HasChildren && e.Button == MouseButtons.Left)
            {
                Rectangle cell = GetCellDisplayRectangle(0, e.RowIndex, false);
                Rectangle glyph = GlyphBounds(cell, node);
                glyph.Inflate(3, 3);
                if (glyph.Contains(cell.Left + e.X, cell.Top + e.Y))
                {
                    node.Expanded = !node.Expanded;
                    return;
                }
            }
            base.OnCellMouseDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            TreeListNode node = FocusedNode;
            if (node != null && !IsCurrentCellInEditMode && (e.KeyCode == Keys.Right || e.KeyCode == Keys.Add) && node.HasChildren && !node.Expanded) { node.Expanded = true; e.Handled = true; return; }
            if (node != null && !IsCurrentCellInEditMode && (e.KeyCode == Keys.Left || e.KeyCode == Keys.Subtract) && node.Expanded) { node.Expanded = false; e.Handled = true; return; }
            base.OnKeyDown(e);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (CurrentCell != null) lastFocused = NodeAt(CurrentCell.RowIndex);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        // ---- nodes, focus, records ----

        public TreeListNode FocusedNode
        {
            get { EnsureBuilt(); return CurrentCell != null ? NodeAt(CurrentCell.RowIndex) : lastFocused; }
            set { EnsureBuilt(); Focus(value); }
        }

        private void Focus(TreeListNode node)
        {
            lastFocused = node;
            if (node == null) return;
            bool reshow = false;
            for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode)
                if (!p.Expanded) { expandedKeys.Add(KeyOf(p) ?? p); reshow = true; }
            if (reshow) { ShowRows(); return; }
            int index = rows.IndexOf(node);
            if (index < 0 || base.Columns.Count == 0) return;
            CurrentCell = base.Rows[index].Cells[0];
            if (!base.Rows[index].Displayed) FirstDisplayedScrollingRowIndex = index;
        }

        public TreeListMultiSelection Selection
        {
            get
            {
                EnsureBuilt();
                List<TreeListNode> selected = SelectedRows.Cast<DataGridViewRow>().Select(r => NodeAt(r.Index)).Where(n => n != null).OrderBy(n => rows.IndexOf(n)).ToList();
                if (selected.Count == 0 && FocusedNode != null) selected.Add(FocusedNode);
                return new TreeListMultiSelection(selected);
            }
        }

        public object GetFocusedRow() => FocusedNode?.Record;
        public object GetDataRecordByNode(TreeListNode node) => node?.Record;
        public object GetRow(int nodeId) { EnsureBuilt(); return nodeId >= 0 && nodeId < records.Count ? records[nodeId] : null; }

        public void RefreshNode(TreeListNode node)
        {
            int index = rows.IndexOf(node);
            if (index >= 0) InvalidateRow(index);
        }

        /// <summary>A record of the tree focuses its node; any other value goes into the focused cell.</summary>
        public void SetFocusedValue(object value)
        {
            EnsureBuilt();
            // Unlike DevExpress, whose SetFocusedValue only writes the focused cell's value, this
            // stub takes a value that is a record of the tree by reference and only moves the
            // focus to its node.
            TreeListNode node = allNodes.FirstOrDefault(n => ReferenceEquals(n.Record, value));
            if (node != null) { Focus(node); return; }
            if (CurrentCell == null || base.Columns[CurrentCell.ColumnIndex].ReadOnly) return;
            OnCellValuePushed(new DataGridViewCellValueEventArgs(CurrentCell.ColumnIndex, CurrentCell.RowIndex) { Value = value });
            InvalidateCell(CurrentCell);
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            HitTestInfo hit = HitTest(point.X, point.Y);
            TreeListHitInfo info = new TreeListHitInfo { Node = NodeAt(hit.RowIndex), Column = ColumnAt(hit.ColumnIndex) };
            switch (hit.Type)
            {
                // A click on the expand box reports Cell in this stub; DevExpress reports Button
                // for it.
                case DataGridViewHitTestType.Cell: info.HitInfoType = HitInfoType.Cell; break;
                case DataGridViewHitTestType.ColumnHeader: info.HitInfoType = HitInfoType.Column; break;
                case DataGridViewHitTestType.RowHeader: info.HitInfoType = HitInfoType.RowIndicator; break;
                default: info.HitInfoType = HitInfoType.Empty; break;
            }
            return info;
        }

        /// <summary>The node under the mouse of a drag and where a drop would put it: upper quarter before, lower quarter after, else as child.</summary>
        public DXDragEventArgs GetDXDragEventArgs(DragEventArgs e)
        {
            Point client = PointToClient(new Point(e.X, e.Y));
            HitTestInfo hit = HitTest(client.X, client.Y);
            TreeListNode target = NodeAt(hit.RowIndex);
            DragInsertPosition position = DragInsertPosition.None;
            if (target != null)
            {
                Rectangle row = GetRowDisplayRectangle(hit.RowIndex, false);
                int offset = client.Y - row.Top;
                position = offset < row.Height / 4 ? DragInsertPosition.Before : offset > row.Height * 3 / 4 ? DragInsertPosition.After : DragInsertPosition.AsChild;
            }
            return new DXDragEventArgs(e, client.X, client.Y, position, target);
        }

        // ---- layout ----

        /// <summary>Writes the columns' visibility, order and width as XML.</summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            using (FileStream stream = File.Create(xmlFile)) SaveLayoutToStream(stream);
        }

        /// <summary>
        /// This stub writes a TreeListLayout document of its own, while DevExpress writes its
        /// serializer's XML with many more properties, so a layout file DevExpress saved has no
        /// Column elements here and restores nothing.
        /// </summary>
        public void SaveLayoutToStream(Stream stream)
        {
            SyncWidths();
            new XDocument(new XElement("TreeListLayout", Columns.Select(c => new XElement("Column",
                new XAttribute("Name", c.Name ?? ""), new XAttribute("FieldName", c.FieldName ?? ""), new XAttribute("Visible", c.Visible),
                new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width))))).Save(stream);
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            XDocument doc = XDocument.Load(stream);
            foreach (XElement element in doc.Root?.Elements("Column") ?? Enumerable.Empty<XElement>())
            {
                string name = (string)element.Attribute("Name"), field = (string)element.Attribute("FieldName");
                TreeListColumn column = Columns.FirstOrDefault(c => !string.IsNullOrEmpty(name) && c.Name == name) ?? Columns.FirstOrDefault(c => c.FieldName == field);
                if (column == null) continue;
                column.SetLayout((bool?)element.Attribute("Visible") ?? column.Visible, (int?)element.Attribute("VisibleIndex") ?? column.VisibleIndex, (int?)element.Attribute("Width") ?? column.Width);
            }
            ColumnsChanged();
        }

        private void SyncWidths()
        {
            foreach (DataGridViewColumn gridColumn in base.Columns)
                if (gridColumn.Tag is TreeListColumn column) column.SetLayout(column.Visible, column.VisibleIndex, gridColumn.Width);
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (e.Column.Tag is TreeListColumn column) column.SetLayout(column.Visible, column.VisibleIndex, e.Column.Width);
        }

        internal IReadOnlyList<TreeListNode> VisibleNodes => rows;
        internal int RowIndexOf(TreeListNode node) => rows.IndexOf(node);
    }
}

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>One record of the tree list's data source.</summary>
    public class TreeListNode
    {
        internal TreeListNode(TreeList owner, int id, object record) { TreeList = owner; Id = id; Record = record; Nodes = new TreeListNodes(); }

        internal object Record { get; }
        public int Id { get; }
        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; }
        public bool HasChildren => Nodes.Count > 0;
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public bool Expanded { get => TreeList.IsExpanded(this); set => TreeList.SetExpanded(this, value); }

        public string GetDisplayText(string fieldName) => TreeList.DisplayText(this, TreeList.Columns[fieldName] ?? new TreeListColumn { FieldName = fieldName });
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();
        public int Count => nodes.Count;
        public TreeListNode this[int index] => nodes[index];
        internal void Add(TreeListNode node, TreeListNode parent) { node.ParentNode = parent; nodes.Add(node); }
        internal void Remove(TreeListNode node) => nodes.Remove(node);
        internal void Clear() => nodes.Clear();
        internal void Sort(Func<TreeListNode, string> text, bool descending)
        {
            List<TreeListNode> ordered = (descending ? nodes.OrderByDescending(text, StringComparer.CurrentCulture) : nodes.OrderBy(text, StringComparer.CurrentCulture)).ToList();
            nodes.Clear();
            nodes.AddRange(ordered);
        }
        public IEnumerator<TreeListNode> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    /// <summary>A column of a tree list: a member of the records (FieldName) or an unbound value the CustomUnboundColumnData event gives.</summary>
    public class TreeListColumn : Component
    {
        private string fieldName = "", caption;
        private bool visible;
        private int visibleIndex = -1, width = 75;
        internal TreeList Owner;
        internal DataGridViewColumn GridColumn;

        public string Name { get; set; }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get => caption; set { caption = value; if (GridColumn != null) GridColumn.HeaderText = string.IsNullOrEmpty(value) ? fieldName : value; } }
        public string CustomizationCaption { get; set; }
        public bool Visible { get => visible; set { visible = value; if (visible && visibleIndex < 0) visibleIndex = Owner?.Columns.Where(c => c.Visible && c != this).Count() ?? 0; if (!visible) visibleIndex = -1; Changed(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; visible = value >= 0; Changed(); } }
        public int Width { get => width; set { width = value; if (GridColumn != null && value > 0) GridColumn.Width = Math.Max(GridColumn.MinimumWidth, value); } }
        public int VisibleWidth => GridColumn?.Width ?? 0;
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public int RowCount { get; set; } = 1;
        public int RowIndex { get; set; }
        public string ToolTip { get; set; }
        /// <summary>
        /// ColumnEdit is stored but never used in this stub: cells show plain text or a check box
        /// and edit in a text box, while DevExpress displays and edits through the given repository
        /// item.
        /// </summary>
        public RepositoryItem ColumnEdit { get; set; }
        public XtraGrid.ColumnFilterMode FilterMode { get; set; }
        public XtraGrid.ColumnSortMode SortMode { get; set; }
        public SortOrder SortOrder { get; set; }
        /// <summary>
        /// This stub never computes or shows summaries; DevExpress shows them in the footer when
        /// ShowSummaryFooter is on.
        /// </summary>
        public SummaryItemType SummaryFooter { get; set; } = SummaryItemType.None;
        public bool AllNodesSummary { get; set; }
        public Data.UnboundColumnType UnboundType { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeList TreeList => Owner;

        private void Changed() => Owner?.ColumnsChanged();

        internal void SetLayout(bool isVisible, int index, int newWidth)
        {
            visible = isVisible;
            visibleIndex = isVisible ? index : -1;
            width = newWidth;
        }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> columns = new List<TreeListColumn>();
        private readonly TreeList owner;
        internal TreeListColumnCollection(TreeList owner) { this.owner = owner; }

        public int Count => columns.Count;
        public TreeListColumn this[int index] => columns[index];
        public TreeListColumn this[string fieldName] => columns.FirstOrDefault(c => c.FieldName == fieldName) ?? columns.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));

        public void Add(TreeListColumn column) { column.Owner = owner; columns.Add(column); owner.ColumnsChanged(); }
        public void AddRange(TreeListColumn[] newColumns) { foreach (TreeListColumn c in newColumns) { c.Owner = owner; columns.Add(c); } owner.ColumnsChanged(); }

        public IEnumerator<TreeListColumn> GetEnumerator() => columns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A header band over columns; the stand-in shows the columns without band headers.</summary>
    public class TreeListBand : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public int MinWidth { get; set; }
        public int Width { get; set; }
        public TreeListBandCollection Bands { get; } = new TreeListBandCollection();
        public List<TreeListColumn> Columns { get; } = new List<TreeListColumn>();
    }

    public class TreeListBandCollection : List<TreeListBand> { }
}
