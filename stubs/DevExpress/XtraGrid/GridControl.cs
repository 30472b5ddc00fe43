// Stand-in for DevExpress.XtraGrid.GridControl (a DataGridView in virtual mode showing its main view's rows and columns; xlsx export with EPPlus), written from this repo's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using OfficeOpenXml;

namespace DevExpress.XtraGrid
{
    public class GridLevelNodeCollection : Collection<GridLevelNode> { }
    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
    }

    /// <summary>A cell edited through the editor that its column's repository item creates (a registered editor).</summary>
    class RepositoryItemCell : DataGridViewTextBoxCell
    {
        public override Type EditType => typeof(RepositoryItemEditingControl);
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            => ((RepositoryItemEditingControl)DataGridView.EditingControl).Edit(((GridColumn)OwningColumn.Tag).ColumnEdit.CreateEditor(), initialFormattedValue);
    }
    /// <summary>Holds a cell's editor while the cell is edited: Enter reaches the editor first, then ends the edit.</summary>
    class RepositoryItemEditingControl : Panel, IDataGridViewEditingControl
    {
        internal Control Editor { get; private set; }
        internal void Edit(Control editor, object value)
        {
            Controls.Add(Editor = editor);
            editor.Dock = DockStyle.Fill;
            editor.Text = value as string ?? "";
            editor.PreviewKeyDown += (s, e) => e.IsInputKey |= e.KeyCode == Keys.Enter;
            editor.KeyUp += (s, e) => { if (e.KeyCode == Keys.Enter) EditingControlDataGridView?.EndEdit(); };
        }
        public DataGridView EditingControlDataGridView { get; set; }
        public object EditingControlFormattedValue { get => Editor.Text; set => Editor.Text = value as string ?? ""; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor => Cursors.IBeam;
        public bool RepositionEditingControlOnValueChange => false;
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) => Editor.Font = dataGridViewCellStyle.Font;
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey) => keyData == Keys.Left || keyData == Keys.Right;
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) => Editor.Text;
        public void PrepareEditingControlForEdit(bool selectAll) { Editor.Focus(); if (selectAll) (Editor as TextBoxBase)?.SelectAll(); }
        /// <summary>The key that began the edit, which the grid hands to this control, goes into the editor.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e) { if (Editor is TextBoxBase t && !char.IsControl(e.KeyChar)) t.SelectedText = e.KeyChar.ToString(); }
    }

    /// <summary>Grid: shows the rows of DataSource through the columns of MainView.</summary>
    public class GridControl : DataGridView, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        object dataSource;
        BaseView mainView;
        int updateCount, syncing;
        bool rowsStale = true;
        List<GridColumn> shownColumns = new List<GridColumn>();

        public GridControl()
        {
            VirtualMode = true;
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            BackgroundColor = System.Drawing.SystemColors.Window;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            LevelTree = new GridLevelNode();
        }

        /// <summary>
        /// In this stub the level tree's nodes and templates, like ShowOnlyPredefinedDetails, are
        /// kept but never read. No detail views are shown, whereas DevExpress shows master-detail
        /// levels from them.
        /// </summary>
        public GridLevelNode LevelTree { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public bool ShowOnlyPredefinedDetails { get; set; }
        GridControlNavigator embeddedNavigator;
        /// <summary>Shows the navigator strip under the rows.</summary>
        public bool UseEmbeddedNavigator
        {
            get => embeddedNavigator != null;
            set
            {
                if (value && embeddedNavigator == null) Controls.Add(embeddedNavigator = new GridControlNavigator(this));
                else if (!value && embeddedNavigator != null) { Controls.Remove(embeddedNavigator); embeddedNavigator.Dispose(); embeddedNavigator = null; }
            }
        }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                if (value != null && value.GridControl != this) value.GridControl = this;
                if (value != null && !ViewCollection.Contains(value)) ViewCollection.Add(value);
                RefreshDataSource();
            }
        }
        ColumnView View => mainView as ColumnView;

        public new object DataSource
        {
            get => dataSource;
            set
            {
                if (Followed(dataSource) is IBindingList oldList) oldList.ListChanged -= OnListChanged;
                if (dataSource is INotifyCollectionChanged oldNcc) oldNcc.CollectionChanged -= OnCollectionChanged;
                dataSource = value;
                if (Followed(value) is IBindingList list) list.ListChanged += OnListChanged;
                else if (value is INotifyCollectionChanged ncc) ncc.CollectionChanged += OnCollectionChanged;
                RefreshDataSource();
            }
        }
        /// <summary>The list whose changes the grid follows: a list source's list (a DataTable's view), else the source itself.</summary>
        static object Followed(object source) => source is IListSource ls ? ls.GetList() : source;
        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) { if (!IsDisposed) Invalidate(); }
            else RefreshDataSource();
        }
        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => RefreshDataSource();

        public void BeginUpdate() => updateCount++;
        public void EndUpdate() { if (updateCount > 0) updateCount--; RefreshDataSource(); }
        void ISupportInitialize.BeginInit() => BeginUpdate();
        void ISupportInitialize.EndInit() => EndUpdate();

        /// <summary>Reads the data source again and shows it.</summary>
        public void RefreshDataSource()
        {
            rowsStale = true;
            if (updateCount > 0 || View == null || View.IsUpdating) return;
            if (InvokeRequired) { BeginInvoke((Action)RefreshDataSource); return; }
            ShowView();
        }

        /// <summary>Reads the rows of the data source if it changed since they were read (rows load when the grid shows or a row is asked for).</summary>
        internal void EnsureRowsLoaded()
        {
            if (!rowsStale || View == null) return;
            rowsStale = false;
            View.LoadRows(dataSource);
            shownColumns = new List<GridColumn>();
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowView();
        }

        /// <summary>Builds the table columns from the view's visible columns (all members of the rows when the view has none).</summary>
        internal void ShowView()
        {
            if (updateCount > 0 || View == null || View.IsUpdating || IsDisposed || !IsHandleCreated) return;
            var view = View;
            EnsureRowsLoaded();
            if (view.Columns.Count == 0 && dataSource != null) AddColumnsForMembers(view);
            syncing++;
            try
            {
                var wanted = view.VisibleColumns.ToList();
                if (!wanted.SequenceEqual(shownColumns) || Columns.Count != wanted.Count)
                {
                    Columns.Clear();
                    foreach (var c in wanted) Columns.Add(CreateTableColumn(c));
                    shownColumns = wanted;
                }
                else
                    for (int i = 0; i < wanted.Count; i++) { Columns[i].HeaderText = wanted[i].GetCaption(); Columns[i].ReadOnly = !wanted[i].OptionsColumn.AllowEdit || wanted[i].OptionsColumn.ReadOnly; }
                MultiSelect = view is GridView gv && gv.OptionsSelection.MultiSelect;
                ShowRowsCore();
            }
            finally { syncing--; }
        }
        /// <summary>Replaces the view's columns by one column for each member of the rows.</summary>
        internal void PopulateColumns(ColumnView view)
        {
            view.BeginUpdate();
            view.Columns.Clear();
            if (dataSource != null) AddColumnsForMembers(view);
            view.EndUpdate();
        }
        void AddColumnsForMembers(ColumnView view)
        {
            var first = view.GetRow(0);
            IEnumerable<string> names = first is IDictionary<string, object> d ? d.Keys
                : ListBindingHelper.GetListItemProperties(dataSource).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable).Select(p => p.Name);
            if (!names.Any()) return;
            view.BeginUpdate();
            int i = 0;
            foreach (var n in names.ToList()) view.Columns.Add(new GridColumn { FieldName = n, Name = "col" + n, Visible = true, VisibleIndex = i++ });
            view.EndUpdate();
        }
        DataGridViewColumn CreateTableColumn(GridColumn c)
        {
            DataGridViewColumn col;
            if (c.ColumnEdit is RepositoryItemCheckEdit || c.ColumnEdit == null && IsBoolColumn(c))
                col = new DataGridViewCheckBoxColumn { ThreeState = c.ColumnEdit is RepositoryItemCheckEdit ce && ce.AllowGrayed };
            else if (c.ColumnEdit is RepositoryItemComboBox combo && !(c.ColumnEdit is RepositoryItemMRUEdit))
            {
                var cc = new DataGridViewComboBoxColumn { FlatStyle = FlatStyle.Flat, DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing };
                cc.Items.AddRange(combo.Items.Where(o => o != null).ToArray());
                col = cc;
            }
            else if (c.ColumnEdit != null && XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Any(e => e.Name == c.ColumnEdit.EditorTypeName))
                col = new DataGridViewTextBoxColumn { CellTemplate = new RepositoryItemCell() };
            else col = new DataGridViewTextBoxColumn();
            col.Name = c.Name ?? c.FieldName;
            col.HeaderText = c.GetCaption();
            col.Width = c.Width > 0 ? c.Width : 75;
            col.FillWeight = Math.Max(c.Width, 10);
            col.MinimumWidth = Math.Max(Math.Min(col.Width, 60), 5);
            col.ReadOnly = !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.ToolTipText = c.ToolTip ?? "";
            col.Tag = c;
            if (c.AppearanceCell.TextOptions.WordWrap == Utils.WordWrap.Wrap) col.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            return col;
        }

        bool IsBoolColumn(GridColumn c)
        {
            if (c.UnboundType != Data.UnboundColumnType.Bound) return c.UnboundType == Data.UnboundColumnType.Boolean;
            var p = dataSource == null ? null : ListBindingHelper.GetListItemProperties(dataSource).Find(c.FieldName, false);
            if (p != null) return p.PropertyType == typeof(bool) || p.PropertyType == typeof(bool?);
            return View.RowCount > 0 && View.GetRowValue(View.GetRow(0), c) is bool;
        }

        /// <summary>Shows the view's current rows (after filtering or sorting).</summary>
        internal void ShowRows() { syncing++; try { ShowRowsCore(); } finally { syncing--; } }
        void ShowRowsCore()
        {
            var view = View;
            var focused = view.GetFocusedRow();
            RowCount = 0;
            if (ColumnCount > 0) RowCount = view.RowCount;
            foreach (DataGridViewColumn col in Columns)
            {
                var gc = col.Tag as GridColumn;
                col.HeaderCell.SortGlyphDirection = gc == null || gc.SortOrder == Data.ColumnSortOrder.None ? SortOrder.None
                    : gc.SortOrder == Data.ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
            }
            Invalidate();
            var handle = InvalidRowHandle;
            for (int i = 0; i < view.RowCount; i++) if (ReferenceEquals(view.GetRow(i), focused)) { handle = i; break; }
            if (handle == InvalidRowHandle && view.RowCount > 0) handle = 0;
            view.SetFocusedRow(handle);
            ShowFocusedRow();
        }
        internal void ShowFocusedRow()
        {
            var h = View?.FocusedRowHandle ?? InvalidRowHandle;
            if (h < 0 || h >= RowCount || ColumnCount == 0) return;
            syncing++;
            try
            {
                if (CurrentCell == null || CurrentCell.RowIndex != h)
                {
                    var colIndex = CurrentCell?.ColumnIndex ?? FirstDisplayedColumnIndex();
                    if (colIndex >= 0) CurrentCell = Rows[h].Cells[colIndex];
                }
            }
            catch (InvalidOperationException) { }
            finally { syncing--; }
        }
        int FirstDisplayedColumnIndex() { foreach (DataGridViewColumn c in Columns) if (c.Visible) return c.Index; return -1; }

        internal int[] GetSelectedRowHandles()
        {
            var handles = SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Concat(SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)).Distinct().OrderBy(i => i).ToArray();
            if (handles.Length == 0 && View?.FocusedRowHandle >= 0) handles = new[] { View.FocusedRowHandle };
            return handles;
        }
        internal void RefreshRowCells(int rowHandle) { if (rowHandle >= 0 && rowHandle < RowCount) InvalidateRow(rowHandle); }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            var row = View?.GetRow(e.RowIndex);
            if (row == null || !(Columns[e.ColumnIndex].Tag is GridColumn gc)) return;
            var v = View.GetRowValue(row, gc);
            if (Columns[e.ColumnIndex] is DataGridViewComboBoxColumn) { e.Value = v; return; }
            if (Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) { e.Value = v is bool b ? (object)b : v == null ? (object)null : Convert.ToBoolean(v); return; }
            e.Value = gc.ColumnEdit != null ? gc.ColumnEdit.GetDisplayText(v) : v is DateTime d && d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : v;
        }
        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValuePushed(e);
            var row = View?.GetRow(e.RowIndex);
            if (row == null || !(Columns[e.ColumnIndex].Tag is GridColumn gc)) return;
            try { View.SetRowValue(row, gc, e.Value); }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { }
        }
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            // edit the raw value, not the display text
            var row = View?.GetRow(e.RowIndex);
            if (row != null && Columns[e.ColumnIndex] is DataGridViewTextBoxColumn && Columns[e.ColumnIndex].Tag is GridColumn gc && gc.ColumnEdit != null)
                Rows[e.RowIndex].Cells[e.ColumnIndex].Value = View.GetRowValue(row, gc);
        }
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (syncing == 0 && CurrentCell != null) View?.SetFocusedRow(CurrentCell.RowIndex);
        }
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (Columns[e.ColumnIndex].Tag is GridColumn gc) View?.SortBy(gc);
        }
        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (syncing == 0 && e.Column.Tag is GridColumn gc) gc.Width = e.Column.Width;
        }
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if (e.RowIndex >= 0) mainView?.RaiseClick();
        }
        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            if (e.RowIndex >= 0) mainView?.RaiseDoubleClick();
        }

        /// <summary>Writes the visible columns and rows of the main view to an xlsx file.</summary>
        public void ExportToXlsx(string filePath, XtraPrinting.XlsxExportOptionsEx options)
        {
            // The options argument is not read in this stub: every export uses the same sheet
            // layout and fixed date formats. DevExpress applies the export options it is given.
            var view = View;
            var cols = view?.VisibleColumns.ToList() ?? new List<GridColumn>();
            using (var package = new ExcelPackage())
            {
                var sheet = package.Workbook.Worksheets.Add(string.IsNullOrEmpty(view?.ViewCaption) ? "Sheet" : view.ViewCaption);
                for (int c = 0; c < cols.Count; c++)
                {
                    sheet.Cells[1, c + 1].Value = cols[c].GetCaption();
                    sheet.Cells[1, c + 1].Style.Font.Bold = true;
                }
                for (int r = 0; r < (view?.RowCount ?? 0); r++)
                {
                    var row = view.GetRow(r);
                    for (int c = 0; c < cols.Count; c++)
                    {
                        var v = view.GetRowValue(row, cols[c]);
                        var cell = sheet.Cells[r + 2, c + 1];
                        if (v == null || v is DBNull) continue;
                        if (cols[c].ColumnEdit is RepositoryItemLookUpEditBase || cols[c].ColumnEdit is RepositoryItemRadioGroup) cell.Value = cols[c].ColumnEdit.GetDisplayText(v);
                        else if (v is DateTime d) { cell.Value = d; cell.Style.Numberformat.Format = d.TimeOfDay == TimeSpan.Zero ? "dd.MM.yyyy" : "dd.MM.yyyy HH:mm"; }
                        else if (v is string || v is bool || v.GetType().IsPrimitive || v is decimal) cell.Value = v;
                        else cell.Value = v.ToString();
                    }
                }
                for (int c = 0; c < cols.Count; c++)
                {
                    var sum = cols[c].Summary.FirstOrDefault(s => s.SummaryType != Data.SummaryItemType.None);
                    if (sum == null) continue;
                    var values = Enumerable.Range(0, view.RowCount).Select(r => view.GetRowValue(view.GetRow(r), cols.FirstOrDefault(k => k.FieldName == sum.FieldName) ?? cols[c]));
                    sheet.Cells[view.RowCount + 2, c + 1].Value = sum.Calculate(values);
                }
                if (cols.Count > 0 && sheet.Dimension != null) sheet.Cells[sheet.Dimension.Address].AutoFitColumns();
                var dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                package.SaveAs(new FileInfo(filePath));
            }
        }
    }
}
