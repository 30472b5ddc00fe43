// Stand-in for DevExpress.XtraGrid views (BaseView, ColumnView, GridView and the other view kinds, shown as a plain table), written from this repo's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A view of a grid control's data.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        int updateCount;
        GridControl gridControl;
        public string Name { get; set; }
        public string ViewCaption { get; set; }
        public GridControl GridControl
        {
            get => gridControl;
            set { gridControl = value; if (value != null && value.MainView == null) value.MainView = this; }
        }
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
        internal void RaiseDoubleClick() => DoubleClick?.Invoke(this, EventArgs.Empty);

        public void BeginInit() => updateCount++;
        public void EndInit() => EndUpdate();
        public void BeginUpdate() => updateCount++;
        public void EndUpdate() { if (updateCount > 0) updateCount--; LayoutChanged(); }
        internal bool IsUpdating => updateCount > 0;
        /// <summary>Shows the view's current columns and rows in its grid control.</summary>
        public virtual void LayoutChanged()
        {
            if (!IsUpdating && gridControl != null && gridControl.MainView == this) gridControl.ShowView();
        }

        public void SaveLayoutToXml(string xmlFile) { using (var s = File.Create(xmlFile)) SaveLayoutToStream(s); }
        /// <summary>
        /// Writes only an element holding the view's Name, whereas DevExpress saves the full view
        /// layout.
        /// </summary>
        public virtual void SaveLayoutToStream(Stream stream) => new XDocument(new XElement("View", new XAttribute("Name", Name ?? ""))).Save(stream);
        /// <summary>
        /// Empty in this stub, so nothing is restored, whereas DevExpress applies the saved layout
        /// to the view.
        /// </summary>
        public virtual void RestoreLayoutFromStream(Stream stream) { }
    }

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, object row, object value, bool isGetData)
        {
            Column = column; Row = row; Value = value; IsGetData = isGetData;
        }
        public GridColumn Column { get; }
        public object Row { get; }
        public object Value { get; set; }
        public bool IsGetData { get; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>A view made of columns over the rows of the data source: filtering, sorting, focus and selection work on those rows.</summary>
    public class ColumnView : BaseView, XtraEditors.ISearchControlClient
    {
        List<object> sourceRows = new List<object>();
        List<object> rows = new List<object>();
        readonly Dictionary<string, string> columnFilters = new Dictionary<string, string>();
        string findText = "";

        public ColumnView() { Columns = new GridColumnCollection(this); }
        public GridColumnCollection Columns { get; }
        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        public IEnumerable<GridColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
        /// <summary>One column for each member of the data source's rows, in place of the columns there were.</summary>
        public void PopulateColumns() => GridControl?.PopulateColumns(this);

        /// <summary>Reads the rows of the data source again, then filters and sorts them.</summary>
        internal void LoadRows(object dataSource)
        {
            if (dataSource is IListSource ls) dataSource = ls.GetList();
            sourceRows = dataSource is IEnumerable e && !(dataSource is string) ? e.Cast<object>().ToList() : new List<object>();
            ApplyFilterAndSort();
        }
        void ApplyFilterAndSort()
        {
            IEnumerable<object> r = sourceRows;
            foreach (var f in columnFilters)
            {
                var col = Columns.ColumnByFieldName(f.Key);
                r = r.Where(row => Contains(GetDisplayText(row, col, f.Key), f.Value)).ToList();
            }
            if (findText.Length > 0)
            {
                var cols = VisibleColumns.ToList();
                r = r.Where(row => cols.Any(c => Contains(GetDisplayText(row, c, c.FieldName), findText))).ToList();
            }
            var sortCol = Columns.FirstOrDefault(c => c.SortOrder != ColumnSortOrder.None);
            if (sortCol != null)
            {
                Func<object, object> key = row => GetRowValue(row, sortCol);
                var cmp = Comparer<object>.Create(CompareValues);
                r = sortCol.SortOrder == ColumnSortOrder.Ascending ? r.OrderBy(key, cmp) : r.OrderByDescending(key, cmp);
            }
            rows = r.ToList();
        }
        static bool Contains(string text, string part) => (text ?? "").IndexOf(part, StringComparison.CurrentCultureIgnoreCase) >= 0;
        static int CompareValues(object a, object b)
        {
            if (a == null || a is DBNull) return b == null || b is DBNull ? 0 : -1;
            if (b == null || b is DBNull) return 1;
            if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }
        string GetDisplayText(object row, GridColumn col, string fieldName)
        {
            var v = col != null ? GetRowValue(row, col) : ReadMember(row, fieldName);
            return col?.ColumnEdit != null ? col.ColumnEdit.GetDisplayText(v) : v?.ToString() ?? "";
        }

        /// <summary>Reads a member path of a row: a property, a dictionary entry (ExpandoObject) or a nested path.</summary>
        internal static object ReadMember(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            object current = row;
            foreach (var part in fieldName.Split('.'))
            {
                if (current == null) return null;
                if (current is IDictionary<string, object> d) { d.TryGetValue(part, out current); continue; }
                var p = TypeDescriptor.GetProperties(current).Find(part, false);
                if (p == null) return null;
                current = p.GetValue(current);
            }
            return current;
        }
        static bool HasMember(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return false;
            if (row is IDictionary<string, object> d) return d.ContainsKey(fieldName.Split('.')[0]);
            return TypeDescriptor.GetProperties(row).Find(fieldName.Split('.')[0], false) != null;
        }
        /// <summary>The value of a cell: the row's member, or for an unbound column what CustomUnboundColumnData gives.</summary>
        internal object GetRowValue(object row, GridColumn column)
        {
            // Unlike DevExpress, which raises CustomUnboundColumnData only for unbound columns,
            // this stub also raises it for a bound column whose FieldName is not a member of the
            // row. The value the handler sets (null when there is no handler) becomes the cell
            // value.
            if (column.UnboundType == UnboundColumnType.Bound && HasMember(row, column.FieldName)) return ReadMember(row, column.FieldName);
            var e = new CustomColumnDataEventArgs(column, row, null, true);
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }
        /// <summary>Writes a cell value back to the row (or hands it to CustomUnboundColumnData for an unbound column).</summary>
        internal void SetRowValue(object row, GridColumn column, object value)
        {
            if (column.UnboundType == UnboundColumnType.Bound && HasMember(row, column.FieldName))
            {
                if (row is IDictionary<string, object> d) { d[column.FieldName] = value; return; }
                var parts = column.FieldName.Split('.');
                var owner = parts.Length == 1 ? row : ReadMember(row, string.Join(".", parts.Take(parts.Length - 1)));
                var p = owner == null ? null : TypeDescriptor.GetProperties(owner).Find(parts.Last(), false);
                if (p == null || p.IsReadOnly) return;
                var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (value != null && !t.IsInstanceOfType(value))
                    value = value is string s && s.Length == 0 && (!p.PropertyType.IsValueType || t != p.PropertyType) ? null
                        : t.IsEnum ? Enum.Parse(t, value.ToString()) : Convert.ChangeType(value, t);
                p.SetValue(owner, value);
                return;
            }
            CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, row, value, false));
        }

        List<object> Rows { get { if (GridControl?.MainView == this) GridControl.EnsureRowsLoaded(); return rows; } }
        public int RowCount => Rows.Count;
        public object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < Rows.Count ? rows[rowHandle] : null;
        public object GetFocusedRow() => GetRow(FocusedRowHandle);

        int focusedRowHandle = GridControl.InvalidRowHandle;
        public int FocusedRowHandle
        {
            get => focusedRowHandle < Rows.Count ? focusedRowHandle : GridControl.InvalidRowHandle;
            set
            {
                if (value == focusedRowHandle) return;
                SetFocusedRow(value);
                GridControl?.ShowFocusedRow();
            }
        }
        internal void SetFocusedRow(int rowHandle)
        {
            if (rowHandle == focusedRowHandle) return;
            int previous = focusedRowHandle;
            focusedRowHandle = rowHandle;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, rowHandle));
        }
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public int[] GetSelectedRows() => GridControl?.GetSelectedRowHandles() ?? (FocusedRowHandle >= 0 ? new[] { FocusedRowHandle } : new int[0]);
        public void RefreshRow(int rowHandle) => GridControl?.RefreshRowCells(rowHandle);

        /// <summary>Filters that are active (column filters and find text), as a criteria-like text; empty for none.</summary>
        public string ActiveFilterString =>
            string.Join(" And ", columnFilters.Select(f => $"Contains([{f.Key}], '{f.Value}')")
                .Concat(findText.Length > 0 ? new[] { $"Contains(*, '{findText}')" } : new string[0]));
        /// <summary>Shows only the rows whose <paramref name="fieldName"/> text contains <paramref name="text"/> (all rows for an empty text).</summary>
        internal void SetColumnFilter(string fieldName, string text)
        {
            if (string.IsNullOrEmpty(text)) columnFilters.Remove(fieldName); else columnFilters[fieldName] = text;
            RefreshRows();
        }
        /// <summary>Search-control text: shows only the rows where a visible column contains it.</summary>
        public void ApplyFindFilter(string text) { findText = text ?? ""; RefreshRows(); }
        void RefreshRows() { ApplyFilterAndSort(); GridControl?.ShowRows(); }
        internal void SortBy(GridColumn column)
        {
            var next = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (var c in Columns) c.SortOrder = ColumnSortOrder.None;
            column.SortOrder = next;
            RefreshRows();
        }

        /// <summary>
        /// Only each column's Name, FieldName, Visible, VisibleIndex, Width and SortOrder are
        /// written. The XML layout is this stub's own and is not the one DevExpress saves or reads.
        /// </summary>
        public override void SaveLayoutToStream(Stream stream) =>
            new XDocument(new XElement("View", new XAttribute("Name", Name ?? ""),
                Columns.Select(c => new XElement("Column", new XAttribute("Name", c.Name ?? ""), new XAttribute("FieldName", c.FieldName),
                    new XAttribute("Visible", c.Visible), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width),
                    new XAttribute("SortOrder", c.SortOrder))))).Save(stream);
        /// <summary>Takes back column visibility, order, width and sort from a saved layout (columns matched by name or field).</summary>
        public override void RestoreLayoutFromStream(Stream stream)
        {
            XDocument doc;
            try { doc = XDocument.Load(stream); } catch (System.Xml.XmlException) { return; }
            BeginUpdate();
            foreach (var x in doc.Root?.Elements("Column") ?? Enumerable.Empty<XElement>())
            {
                var c = Columns.FirstOrDefault(k => !string.IsNullOrEmpty(k.Name) && k.Name == (string)x.Attribute("Name")) ?? Columns.ColumnByFieldName((string)x.Attribute("FieldName"));
                if (c == null) continue;
                c.VisibleIndex = (int?)x.Attribute("VisibleIndex") ?? c.VisibleIndex;
                c.Visible = (bool?)x.Attribute("Visible") ?? c.Visible;
                c.Width = (int?)x.Attribute("Width") ?? c.Width;
                if (Enum.TryParse((string)x.Attribute("SortOrder"), out ColumnSortOrder so)) c.SortOrder = so;
            }
            EndUpdate();
            ApplyFilterAndSort();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum DrawFocusRectStyle { None, RowFocus }
    public enum GridMultiSelectMode { CheckBoxRowSelect }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AlignGroupSummaryInGroupRow { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
    }
    public class GridOptionsClipboard
    {
        public DefaultBoolean AllowCopy { get; set; }
        public DefaultBoolean AllowExcelFormat { get; set; }
        public DefaultBoolean AllowRtfFormat { get; set; }
        public DefaultBoolean CopyCollapsedData { get; set; }
    }
    public class GridOptionsMenu
    {
        public bool ShowGroupSummaryEditorItem { get; set; }
    }
    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
    }
    public class GridOptionsView
    {
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowPreview { get; set; }
        public DefaultBoolean ShowPreviewRowLines { get; set; }
    }

    /// <summary>The table view of a grid control.</summary>
    public class GridView : ColumnView
    {
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridSummaryItemCollection GroupSummary { get; } = new GridSummaryItemCollection();
        public string PreviewFieldName { get; set; }
        public int RowHeight { get; set; } = -1;
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    using DevExpress.XtraGrid.Views.Grid;

    public class GridBandCollection : Collection<GridBand> { }
    /// <summary>A caption over a set of columns.</summary>
    public class GridBand : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public GridBandCollection Children { get; } = new GridBandCollection();
        public bool HasChildren => Children.Count > 0;
        public Collection<BandedGridColumn> Columns { get; } = new Collection<BandedGridColumn>();
    }
    public class BandedGridColumn : GridColumn { }
    public class BandedGridView : GridView
    {
        public GridBandCollection Bands { get; } = new GridBandCollection();
    }
    public class AdvBandedGridView : BandedGridView { }
}

namespace DevExpress.XtraGrid.Views.Card
{
    /// <summary>
    /// Shown by this stub's grid as the same plain table as a GridView, whereas DevExpress draws
    /// cards.
    /// </summary>
    public class CardView : Base.ColumnView { }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutViewField : XtraLayout.LayoutControlItem { }
    public class LayoutViewColumn : GridColumn
    {
        public LayoutViewField LayoutViewField { get; set; } = new LayoutViewField();
    }
    /// <summary>
    /// Shown as a plain table here; Items are kept but not laid out, unlike DevExpress, which
    /// arranges fields into layout cards.
    /// </summary>
    public class LayoutView : Base.ColumnView
    {
        public Collection<XtraLayout.BaseLayoutItem> Items { get; } = new Collection<XtraLayout.BaseLayoutItem>();
    }
}

namespace DevExpress.XtraGrid.Views.Tile
{
    public class TileViewColumn : GridColumn { }
    /// <summary>
    /// Shown as a plain table here, whereas DevExpress draws tiles.
    /// </summary>
    public class TileView : Base.ColumnView { }
}

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    /// <summary>
    /// Shown as a plain table here, whereas DevExpress draws explorer-style items.
    /// </summary>
    public class WinExplorerView : Base.ColumnView { }
}
