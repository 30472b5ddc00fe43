// Stand-in for DevExpress.XtraGrid columns and summaries (GridColumn, GridColumnCollection, summary items), written from this repo's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid
{
    public enum ColumnFilterMode { Value, DisplayText }
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    /// <summary>A summary (sum, count...) over the rows of a view.</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat;
        }
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        /// <summary>Computes the summary over the given values.</summary>
        public object Calculate(IEnumerable<object> values)
        {
            var list = values.Where(v => v != null && !(v is DBNull)).ToList();
            switch (SummaryType)
            {
                case SummaryItemType.Count: return list.Count;
                case SummaryItemType.Sum: return list.Sum(v => Convert.ToDecimal(v));
                case SummaryItemType.Average: return list.Count == 0 ? (object)null : list.Average(v => Convert.ToDecimal(v));
                case SummaryItemType.Min: return list.Min();
                case SummaryItemType.Max: return list.Max();
                default: return null;
            }
        }
    }
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
    }
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, Columns.GridColumn showInGroupColumnFooter, string displayFormat)
            : base(summaryType, fieldName, displayFormat) { ShowInGroupColumnFooter = showInGroupColumnFooter; }
        public Columns.GridColumn ShowInGroupColumnFooter { get; set; }
    }
    public class GridSummaryItemCollection : Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { foreach (var i in items) Add(i); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    /// <summary>A column of a grid view: shows the row member FieldName (or unbound data from CustomUnboundColumnData).</summary>
    public class GridColumn : Component
    {
        bool visible; int visibleIndex = -1; string caption, fieldName = "";
        internal Views.Base.ColumnView view;
        public string Name { get; set; }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get => caption; set { caption = value; Changed(); } }
        public string GetCaption() => string.IsNullOrEmpty(caption) ? FieldName : caption;
        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value) return;
                visible = value;
                if (value && visibleIndex < 0) visibleIndex = view == null ? 0 : view.Columns.Count(c => c.Visible && c != this);
                if (!value) visibleIndex = -1;
                Changed();
            }
        }
        public int VisibleIndex
        {
            get => visibleIndex;
            set { visibleIndex = value; visible = value >= 0; Changed(); }
        }
        public int Width { get; set; } = 75;
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        RepositoryItem columnEdit;
        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; Changed(); } }
        public UnboundColumnType UnboundType { get; set; }
        /// <summary>
        /// Setting SortOrder here only stores the value and does not re-sort or redraw; rows are
        /// ordered by it the next time the view filters and sorts them (on a reload, a header click
        /// or a filter change). In DevExpress, setting SortOrder sorts the view at once.
        /// </summary>
        public ColumnSortOrder SortOrder { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public GridSummaryItemCollection Summary { get; } = new GridSummaryItemCollection();
        public bool AllowSummaryMenu { get; set; } = true;
        /// <summary>The column's first summary (made on first use).</summary>
        public GridColumnSummaryItem SummaryItem
        {
            get
            {
                var s = Summary.OfType<GridColumnSummaryItem>().FirstOrDefault();
                if (s == null) { s = new GridColumnSummaryItem { FieldName = FieldName }; Summary.Add(s); }
                return s;
            }
        }
        void Changed() => view?.LayoutChanged();
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly Views.Base.ColumnView view;
        public GridColumnCollection(Views.Base.ColumnView view) { this.view = view; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
        protected override void InsertItem(int index, GridColumn item) { item.view = view; base.InsertItem(index, item); view?.LayoutChanged(); }
        protected override void RemoveItem(int index) { this[index].view = null; base.RemoveItem(index); view?.LayoutChanged(); }
        protected override void ClearItems() { foreach (var c in this) c.view = null; base.ClearItems(); view?.LayoutChanged(); }
    }
}
