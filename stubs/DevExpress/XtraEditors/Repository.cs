// Stand-in for DevExpress.XtraEditors.Repository (editor settings, shared by an editor and by grid/tree columns), written from this repo's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// Editor settings classes imitate DevExpress repository items, and many of their members only
    /// hold a value. Setters that call OnPropertiesChanged raise PropertiesChanged unless a
    /// BeginUpdate or BeginInit is still open. CreateEditor takes the editor registered for
    /// EditorTypeName, or the item's default kind, and hands it the item. The GetDisplayText
    /// overrides turn a cell value into text.
    /// </summary>
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>An editor whose settings object can be handed to it from outside (a repository item used by a column or bar item).</summary>
    internal interface IRepositoryEditor
    {
        void AttachProperties(Repository.RepositoryItem item);
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Mask;

    /// <summary>Settings of an editor. One item can serve many editors (a grid column's cells, a bar item).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        int updateCount;
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool AutoHeight { get; set; } = true;
        string nullText = "";
        public string NullText { get => nullText; set { nullText = value; OnPropertiesChanged(); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>Name under which the editor of this item is registered (see Registrator).</summary>
        public virtual string EditorTypeName => "";
        /// <summary>The editor that owns this item (null for an item that only columns use).</summary>
        public Control OwnerEdit { get; internal set; }

        public event EventHandler EditValueChanged;
        public event EventHandler DoubleClick;
        public event CancelEventHandler Validating;
        /// <summary>Raised when a setting changes, so that the editors using this item apply it.</summary>
        public event EventHandler PropertiesChanged;

        public void BeginInit() => updateCount++;
        public void EndInit() => EndUpdate();
        public void BeginUpdate() => updateCount++;
        public void EndUpdate() { if (updateCount > 0) updateCount--; OnPropertiesChanged(); }
        protected void OnPropertiesChanged() { if (updateCount == 0) PropertiesChanged?.Invoke(this, EventArgs.Empty); }

        public void RaiseEditValueChanged(object editor) => EditValueChanged?.Invoke(editor, EventArgs.Empty);
        public void RaiseDoubleClick(object editor) => DoubleClick?.Invoke(editor, EventArgs.Empty);
        public void RaiseValidating(object editor, CancelEventArgs e) => Validating?.Invoke(editor, e);

        /// <summary>A new editor that works with this item: the registered one for <see cref="EditorTypeName"/>, else the item's own kind.</summary>
        public Control CreateEditor()
        {
            var editor = Registrator.EditorRegistrationInfo.Default.CreateEditor(EditorTypeName) ?? CreateDefaultEditor();
            (editor as IRepositoryEditor)?.AttachProperties(this);
            return editor;
        }
        protected virtual Control CreateDefaultEditor() => new TextEdit();

        /// <summary>Text shown for a value in a cell that uses this item.</summary>
        public virtual string GetDisplayText(object value) => value == null || value is DBNull ? NullText ?? "" : value.ToString();
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
    }

    public class AdvancedModeOptions
    {
        public string Label { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit() { Mask = new MaskProperties(); }
        public override string EditorTypeName => "TextEdit";
        string nullValuePrompt; char passwordChar; bool useSystemPasswordChar;
        public string NullValuePrompt { get => nullValuePrompt; set { nullValuePrompt = value; OnPropertiesChanged(); } }
        public char PasswordChar { get => passwordChar; set { passwordChar = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get => useSystemPasswordChar; set { useSystemPasswordChar = value; OnPropertiesChanged(); } }
        public bool ValidateOnEnterKey { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public MaskProperties Mask { get; }
        public AdvancedModeOptions AdvancedModeOptions { get; } = new AdvancedModeOptions();
        public override string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return NullText ?? "";
            var format = !string.IsNullOrEmpty(DisplayFormat.FormatString) ? DisplayFormat.FormatString : Mask.UseMaskAsDisplayFormat ? Mask.EditMask : null;
            if (string.IsNullOrEmpty(format)) return value.ToString();
            try { return format.Contains("{") ? string.Format(format, value) : value is IFormattable f ? f.ToString(format, null) : value.ToString(); }
            catch (FormatException) { return value.ToString(); }
        }
        protected override Control CreateDefaultEditor() => new TextEdit();
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons.CollectionChanged += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName => "ButtonEdit";
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        TextEditStyles textEditStyle;
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnPropertiesChanged(); } }
        protected override Control CreateDefaultEditor() => new ButtonEdit();
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName => "MemoEdit";
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public bool UseReadOnlyAppearance { get; set; } = true;
        public ViewInfo.BaseEditViewInfo CreateViewInfo() => new ViewInfo.MemoEditViewInfo(this);
        protected override Control CreateDefaultEditor() => new MemoEdit();
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Items.CollectionChanged += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName => "ComboBoxEdit";
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        protected override Control CreateDefaultEditor() => new ComboBoxEdit();
    }

    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        public override string EditorTypeName => "MRUEdit";
        protected override Control CreateDefaultEditor() => new MRUEdit();
    }

    /// <summary>
    /// No CreateDefaultEditor override here, so this stub creates a ComboBoxEdit and its cells show
    /// the value's own text through the text-edit formatting. DevExpress ImageComboBoxEdit shows
    /// the Description of the item whose Value matches.
    /// </summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public override string EditorTypeName => "ImageComboBoxEdit";
    }

    public class RepositoryItemPopupGalleryEdit : RepositoryItemComboBox
    {
        public override string EditorTypeName => "PopupGalleryEdit";
        protected override Control CreateDefaultEditor() => new PopupGalleryEdit();
    }

    /// <summary>Settings of a look-up editor: the list it picks from (DataSource), the member shown and the member that is the value.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        object dataSource; string displayMember = "", valueMember = "";
        public object DataSource { get => dataSource; set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; OnPropertiesChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; OnPropertiesChanged(); } }
        public PopupWidthMode PopupWidthMode { get; set; }
        public Size PopupFormMinSize { get; set; }

        /// <summary>The rows of <see cref="DataSource"/> as a list (an IListSource is unwrapped).</summary>
        internal IList GetRows()
        {
            var src = dataSource is IListSource ls ? ls.GetList() : dataSource;
            if (src is IList list) return list;
            if (src is IEnumerable e) return e.Cast<object>().ToList();
            return new object[0];
        }
        /// <summary>Reads a member of a row (the row itself for an empty member).</summary>
        internal static object GetMemberValue(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            object current = row;
            foreach (var part in member.Split('.'))
            {
                if (current == null) return null;
                var prop = TypeDescriptor.GetProperties(current).Find(part, true);
                current = prop?.GetValue(current);
            }
            return current;
        }
        internal object GetKeyValue(object row) => GetMemberValue(row, ValueMember);
        public int GetIndexByKeyValue(object keyValue)
        {
            var rows = GetRows();
            for (int i = 0; i < rows.Count; i++) if (Equals(GetKeyValue(rows[i]), keyValue)) return i;
            return -1;
        }
        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            var i = GetIndexByKeyValue(keyValue);
            return i < 0 ? null : GetRows()[i];
        }
        public object GetRowByKeyValue(object keyValue) => GetDataSourceRowByKeyValue(keyValue);
        public object GetDataSourceValue(string fieldName, int rowIndex)
        {
            var rows = GetRows();
            return rowIndex < 0 || rowIndex >= rows.Count ? null : GetMemberValue(rows[rowIndex], fieldName);
        }
        public override string GetDisplayText(object value)
        {
            var row = string.IsNullOrEmpty(ValueMember) ? value : GetDataSourceRowByKeyValue(value);
            if (row == null) return NullText ?? "";
            return GetMemberValue(row, DisplayMember)?.ToString() ?? "";
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public override string EditorTypeName => "LookUpEdit";
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public ResizeMode PopupResizeMode { get; set; }
        public SearchMode SearchMode { get; set; }
        protected override Control CreateDefaultEditor() => new LookUpEdit();
    }

    public class RepositoryItemGridLookUpEditBase : RepositoryItemLookUpEditBase
    {
        XtraGrid.Views.Grid.GridView view;
        public XtraGrid.Views.Grid.GridView PopupView { get => view ?? (view = new XtraGrid.Views.Grid.GridView()); set => view = value; }
        public XtraGrid.Views.Grid.GridView View => PopupView;
        public string KeyMember { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        /// <summary>Fills the popup view with a column per public property of the rows.</summary>
        public void PopulateViewColumns()
        {
            PopupView.Columns.Clear();
            var rows = GetRows();
            var props = rows is ITypedList tl ? tl.GetItemProperties(null) : rows.Count > 0 ? TypeDescriptor.GetProperties(rows[0]) : null;
            if (props == null) return;
            int i = 0;
            foreach (PropertyDescriptor p in props)
                PopupView.Columns.Add(new XtraGrid.Columns.GridColumn { FieldName = p.Name, Caption = p.DisplayName, Visible = true, VisibleIndex = i++ });
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemGridLookUpEditBase
    {
        public override string EditorTypeName => "GridLookUpEdit";
        protected override Control CreateDefaultEditor() => new GridLookUpEdit();
    }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemGridLookUpEditBase
    {
        public override string EditorTypeName => "SearchLookUpEdit";
        protected override Control CreateDefaultEditor() => new SearchLookUpEdit();
    }

    /// <summary>
    /// This stub treats the edit value as one key through the look-up GetDisplayText, so a value
    /// listing several checked keys finds no row and shows NullText. DevExpress CheckedComboBoxEdit
    /// shows the checked items' text joined by its separator.
    /// </summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemLookUpEditBase
    {
        public override string EditorTypeName => "CheckedComboBoxEdit";
        public bool AllowMultiSelect { get; set; }
        public bool IncrementalSearch { get; set; }
        protected override Control CreateDefaultEditor() => new CheckedComboBoxEdit();
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "DateEdit";
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
        public override string GetDisplayText(object value)
        {
            if (value is DateTime d && (string.IsNullOrEmpty(DisplayFormat.FormatString) && !Mask.UseMaskAsDisplayFormat)) return d.ToShortDateString();
            return base.GetDisplayText(value);
        }
        protected override Control CreateDefaultEditor() => new DateEdit();
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "SpinEdit";
        bool isFloatValue = true;
        public bool IsFloatValue { get => isFloatValue; set { isFloatValue = value; OnPropertiesChanged(); } }
        protected override Control CreateDefaultEditor() => new SpinEdit();
    }

    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "CalcEdit";
        protected override Control CreateDefaultEditor() => new CalcEdit();
    }

    public class RepositoryItemImageEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "ImageEdit";
        protected override Control CreateDefaultEditor() => new ImageEdit();
    }

    public class CheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public override string EditorTypeName => "CheckEdit";
        string caption = "Check"; bool allowGrayed;
        public string Caption { get => caption; set { caption = value; OnPropertiesChanged(); } }
        public bool AllowGrayed { get => allowGrayed; set { allowGrayed = value; OnPropertiesChanged(); } }
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
        public HorzAlignment GlyphAlignment { get; set; }
        protected override Control CreateDefaultEditor() => new CheckEdit();
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items.CollectionChanged += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName => "RadioGroup";
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        int columns;
        /// <summary>Buttons per row; 0 puts all buttons in one row.</summary>
        public int Columns { get => columns; set { columns = value; OnPropertiesChanged(); } }
        public override string GetDisplayText(object value) => Items.FirstOrDefault(i => Equals(i.Value, value))?.Description ?? base.GetDisplayText(value);
        protected override Control CreateDefaultEditor() => new RadioGroup();
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public override string EditorTypeName => "PictureEdit";
        public Size SvgImageSize { get; set; }
        protected override Control CreateDefaultEditor() => new PictureEdit();
    }

    /// <summary>Rich text in a cell; the cell shows the document's plain text.</summary>
    public class RepositoryItemRichTextEdit : RepositoryItem
    {
        public override string EditorTypeName => "RichTextEdit";
        public XtraRichEdit.DocumentFormat DocumentFormat { get; set; } = XtraRichEdit.DocumentFormat.Rtf;
        public string EncodingWebName { get; set; }
        public int MaxHeight { get; set; }
        public bool ShowCaretInReadOnly { get; set; } = true;
        public override string GetDisplayText(object value)
        {
            if (!(value is string s) || s.Length == 0) return base.GetDisplayText(value);
            using (var server = new XtraRichEdit.RichEditDocumentServer())
            {
                switch (DocumentFormat)
                {
                    case XtraRichEdit.DocumentFormat.Html: server.HtmlText = s; return server.Text;
                    case XtraRichEdit.DocumentFormat.Rtf: server.RtfText = s; return server.Text;
                    default: return s;
                }
            }
        }
    }

    public class RepositoryItemFilterUIEditorContainerEdit : RepositoryItem
    {
        public override string EditorTypeName => "FilterUIEditorContainerEdit";
        public Utils.Filtering.BooleanUIEditorType BooleanUIEditorType { get; set; }
        public Utils.Filtering.DateTimeRangeUIEditorType DateTimeRangeUIEditorType { get; set; }
        public Utils.Filtering.LookupUIEditorType LookupUIEditorType { get; set; }
        public Utils.Filtering.RangeUIEditorType RangeUIEditorType { get; set; }
        public Enum UserUIEditorType { get; set; }
        protected override Control CreateDefaultEditor() => new Filtering.FilterUIEditorContainerEdit();
    }

    public class RepositoryItemSearchControl : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "SearchControl";
        public ISearchControlClient Client { get; set; }
        protected override Control CreateDefaultEditor() => new SearchControl();
    }

    public class SearchButton : EditorButton
    {
        public SearchButton() : base(ButtonPredefines.Search) { }
    }
    public class ClearButton : EditorButton
    {
        public ClearButton() : base(ButtonPredefines.Clear) { }
    }
}
