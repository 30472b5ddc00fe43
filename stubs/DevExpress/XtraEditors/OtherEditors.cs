// Stand-in for DevExpress.XtraEditors value editors (DateEdit, SpinEdit, CalcEdit, CheckEdit, RadioGroup, CheckedListBoxControl, ListBoxControl, ImageEdit, PictureEdit) over WinForms controls, written from this repo's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Date editor; EditValue is a DateTime or null (shown empty).</summary>
    public class DateEdit : DateTimePicker, IRepositoryEditor
    {
        RepositoryItemDateEdit properties;
        object editValue;
        int syncing;
        public DateEdit() { Format = DateTimePickerFormat.Short; ShowEditValue(); }
        public virtual string EditorTypeName => "DateEdit";
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemDateEdit Properties
        {
            get { if (properties == null) ((IRepositoryEditor)this).AttachProperties(new RepositoryItemDateEdit()); return properties; }
        }
        void IRepositoryEditor.AttachProperties(RepositoryItem item)
        {
            properties = (RepositoryItemDateEdit)item;
            if (properties.OwnerEdit == null) properties.OwnerEdit = this;
            properties.PropertiesChanged += (s, e) => ShowEditValue();
            ShowEditValue();
        }
        [Bindable(true)]
        public object EditValue
        {
            get => editValue;
            set
            {
                if (value is DBNull) value = null;
                if (Equals(editValue, value)) return;
                editValue = value;
                ShowEditValue();
                OnEditValueChanged();
            }
        }
        public DateTime DateTime { get => editValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }
        void ShowEditValue()
        {
            syncing++;
            try
            {
                var mask = properties?.Mask.EditMask;
                if (editValue is DateTime d && d >= MinDate && d <= MaxDate)
                {
                    if (!string.IsNullOrEmpty(mask)) { Format = DateTimePickerFormat.Custom; CustomFormat = mask; }
                    else Format = DateTimePickerFormat.Short;
                    Value = d;
                }
                else { Format = DateTimePickerFormat.Custom; CustomFormat = " "; }
            }
            finally { syncing--; }
        }
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (syncing > 0) return;
            editValue = Value;
            ShowEditValue();
            OnEditValueChanged();
        }
        public event EventHandler EditValueChanged;
        protected virtual void OnEditValueChanged() { EditValueChanged?.Invoke(this, EventArgs.Empty); properties?.RaiseEditValueChanged(this); }

        SuperToolTip superTip; string toolTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set { superTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public void ResetSuperTip() => SuperTip = null;
        public IStyleController StyleController { get; set; }
    }

    /// <summary>Number editor over NumericUpDown; EditValue is the decimal value.</summary>
    public class SpinEdit : NumericUpDown, IRepositoryEditor
    {
        RepositoryItemButtonEdit properties;
        int syncing;
        public SpinEdit() { Minimum = decimal.MinValue; Maximum = decimal.MaxValue; DecimalPlaces = 2; }
        public virtual string EditorTypeName => "SpinEdit";
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemSpinEdit Properties
        {
            get { if (properties == null) ((IRepositoryEditor)this).AttachProperties(CreateProperties()); return properties as RepositoryItemSpinEdit; }
        }
        protected RepositoryItemButtonEdit BaseProperties
        {
            get { if (properties == null) ((IRepositoryEditor)this).AttachProperties(CreateProperties()); return properties; }
        }
        protected virtual RepositoryItemButtonEdit CreateProperties() => new RepositoryItemSpinEdit();
        void IRepositoryEditor.AttachProperties(RepositoryItem item)
        {
            properties = (RepositoryItemButtonEdit)item;
            if (properties.OwnerEdit == null) properties.OwnerEdit = this;
            properties.PropertiesChanged += (s, e) => ApplyProperties();
            ApplyProperties();
        }
        void ApplyProperties()
        {
            var mask = properties.Mask.EditMask ?? "";
            int digits = -1;
            if (mask.Length > 1 && "NnFfCc".IndexOf(mask[0]) >= 0 && int.TryParse(mask.Substring(1), out var n)) digits = n;
            if (properties is RepositoryItemSpinEdit s && !s.IsFloatValue) digits = 0;
            if (digits >= 0) DecimalPlaces = digits;
        }
        [Bindable(true)]
        public object EditValue
        {
            get => Value;
            set
            {
                syncing++;
                try { Value = value == null || value is DBNull ? 0m : Convert.ToDecimal(value); }
                finally { syncing--; }
            }
        }
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            OnEditValueChanged();
        }
        public event EventHandler EditValueChanged;
        protected virtual void OnEditValueChanged() { EditValueChanged?.Invoke(this, EventArgs.Empty); properties?.RaiseEditValueChanged(this); }

        public IStyleController StyleController { get; set; }
    }

    /// <summary>Calculator editor: a number box.</summary>
    public class CalcEdit : SpinEdit
    {
        public override string EditorTypeName => "CalcEdit";
        public new RepositoryItemCalcEdit Properties => (RepositoryItemCalcEdit)BaseProperties;
        protected override RepositoryItemButtonEdit CreateProperties() => new RepositoryItemCalcEdit();
    }

    /// <summary>Check box; EditValue is the Checked value (null for an undetermined state).</summary>
    public class CheckEdit : CheckBox, IRepositoryEditor
    {
        RepositoryItemCheckEdit properties;
        public CheckEdit() { AutoSize = false; }
        public virtual string EditorTypeName => "CheckEdit";
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemCheckEdit Properties
        {
            get { if (properties == null) ((IRepositoryEditor)this).AttachProperties(new RepositoryItemCheckEdit()); return properties; }
        }
        void IRepositoryEditor.AttachProperties(RepositoryItem item)
        {
            properties = (RepositoryItemCheckEdit)item;
            if (properties.OwnerEdit == null) properties.OwnerEdit = this;
            properties.PropertiesChanged += (s, e) => ApplyProperties();
            ApplyProperties();
        }
        void ApplyProperties()
        {
            Text = properties.Caption;
            ThreeState = properties.AllowGrayed;
            if (properties.GlyphAlignment == HorzAlignment.Far) { CheckAlign = ContentAlignment.MiddleRight; TextAlign = ContentAlignment.MiddleLeft; }
        }
        public override string Text { get => base.Text; set { base.Text = value; if (properties != null && properties.Caption != value) properties.Caption = value; } }
        [Bindable(true)]
        public object EditValue
        {
            get => CheckState == CheckState.Indeterminate ? null : (object)Checked;
            set
            {
                // Here only null, DBNull, a CheckState or a value Convert.ToBoolean accepts can be
                // set; the real CheckEdit maps EditValue through Properties.ValueChecked,
                // ValueUnchecked and ValueGrayed, so custom values work there but throw or misread
                // here.
                if (value == null || value is DBNull) CheckState = Properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
                else if (value is CheckState cs) CheckState = cs;
                else Checked = Convert.ToBoolean(value);
            }
        }
        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties?.RaiseEditValueChanged(this);
        }
        public event EventHandler EditValueChanged;

        SuperToolTip superTip; string toolTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set { superTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public void ResetSuperTip() => SuperTip = null;
        public IStyleController StyleController { get; set; }
        public IDXMenuManager MenuManager { get; set; }
    }

    /// <summary>A set of radio buttons from Properties.Items; EditValue is the Value of the chosen item.</summary>
    public class RadioGroup : Panel, IRepositoryEditor
    {
        RepositoryItemRadioGroup properties;
        object editValue;
        int selectedIndex = -1;
        int syncing;
        public RadioGroup() { BorderStyle = BorderStyle.FixedSingle; }
        public virtual string EditorTypeName => "RadioGroup";
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemRadioGroup Properties
        {
            get { if (properties == null) ((IRepositoryEditor)this).AttachProperties(new RepositoryItemRadioGroup()); return properties; }
        }
        void IRepositoryEditor.AttachProperties(RepositoryItem item)
        {
            properties = (RepositoryItemRadioGroup)item;
            if (properties.OwnerEdit == null) properties.OwnerEdit = this;
            properties.PropertiesChanged += (s, e) => BuildButtons();
            BuildButtons();
        }
        void BuildButtons()
        {
            syncing++;
            try
            {
                SuspendLayout();
                Controls.Clear();
                var items = properties.Items;
                for (int i = 0; i < items.Count; i++)
                {
                    var index = i;
                    var rb = new RadioButton { Text = items[i].Description, Enabled = items[i].Enabled, Tag = items[i].Tag, Bounds = ButtonBounds(i, items.Count), Anchor = AnchorStyles.Top | AnchorStyles.Left };
                    rb.CheckedChanged += (s, e) => { if (((RadioButton)s).Checked && syncing == 0) SelectedIndex = index; };
                    Controls.Add(rb);
                }
                ResumeLayout();
                selectedIndex = items.ToList().FindIndex(it => Equals(it.Value, editValue));
                ShowSelection();
            }
            finally { syncing--; }
        }
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            for (int i = 0; i < Controls.Count; i++) Controls[i].Bounds = ButtonBounds(i, Controls.Count);
        }
        /// <summary>The place of the index-th of count buttons: Properties.Columns buttons a row (all in one row for 0).</summary>
        Rectangle ButtonBounds(int index, int count)
        {
            int columns = properties != null && properties.Columns > 0 ? properties.Columns : Math.Max(count, 1);
            int rows = Math.Max((count + columns - 1) / columns, 1);
            int w = Math.Max(ClientSize.Width / columns, 20), h = ClientSize.Height / rows;
            return new Rectangle(index % columns * w + 2, index / columns * h, w - 4, h);
        }
        void ShowSelection()
        {
            syncing++;
            try { for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == selectedIndex; }
            finally { syncing--; }
        }
        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                if (selectedIndex == value) return;
                selectedIndex = value;
                ShowSelection();
                var newValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
                if (!Equals(newValue, editValue)) { editValue = newValue; OnEditValueChanged(); }
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        [Bindable(true)]
        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                var i = Properties.Items.ToList().FindIndex(it => Equals(it.Value, value));
                if (i != selectedIndex) { selectedIndex = i; ShowSelection(); SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
                OnEditValueChanged();
            }
        }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler EditValueChanged;
        protected virtual void OnEditValueChanged() { EditValueChanged?.Invoke(this, EventArgs.Empty); properties?.RaiseEditValueChanged(this); }

        SuperToolTip superTip; string toolTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set { superTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public void ResetSuperTip() => SuperTip = null;
        public IStyleController StyleController { get; set; }
        public IDXMenuManager MenuManager { get; set; }
    }

    /// <summary>Items of a <see cref="CheckedListBoxControl"/>: each entry with its check state.</summary>
    public class CheckedListBoxItemCollection : IEnumerable
    {
        readonly CheckedListBoxControl owner;
        internal CheckedListBoxItemCollection(CheckedListBoxControl owner) { this.owner = owner; }
        public int Count => owner.ItemCount;
        public int Add(object value, string description, CheckState checkState, bool enabled) =>
            owner.AddItem(new CheckedListBoxItem(value, description) { CheckState = checkState, Enabled = enabled });
        public void Remove(object item) => owner.RemoveItem(item);
        public void Clear() => owner.ClearItems();
        public IEnumerator GetEnumerator() { for (int i = 0; i < Count; i++) yield return owner.GetCheckedListBoxItem(i); }
    }

    /// <summary>Checked list over CheckedListBox: bound (DataSource, DisplayMember, ValueMember, CheckMember) or with its own items;
    /// filtered by a search control.</summary>
    public class CheckedListBoxControl : CheckedListBox, ISearchControlClient, ISupportInitialize
    {
        readonly List<CheckedListBoxItem> ownItems = new List<CheckedListBoxItem>();
        IList allRows;                       // bound rows (typed list), unfiltered
        readonly HashSet<object> checkedRows = new HashSet<object>();
        string valueMember = "", checkMember = "", filter = "";
        object dataSource;
        SelectionMode selectionMode = SelectionMode.One;
        SortOrder sortOrder = SortOrder.None;
        int syncing;

        public CheckedListBoxControl() { Items = new CheckedListBoxItemCollection(this); }
        public new CheckedListBoxItemCollection Items { get; }
        public int ItemCount => base.Items.Count;
        /// <summary>
        /// MultiSimple and MultiExtended are kept in this property but the underlying list gets
        /// only One or None, so at most one entry can be selected here, unlike the real
        /// CheckedListBoxControl, which supports multiple selection.
        /// </summary>
        public new SelectionMode SelectionMode { get => selectionMode; set { selectionMode = value; base.SelectionMode = value == SelectionMode.None ? SelectionMode.None : SelectionMode.One; } }
        public SortOrder SortOrder { get => sortOrder; set { sortOrder = value; Rebuild(); } }

        public new object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                checkedRows.Clear();
                allRows = value == null ? null : ToTypedList(value);
                Rebuild();
                if (allRows != null && !string.IsNullOrEmpty(checkMember)) ReadCheckMember();
            }
        }
        public new string ValueMember { get => valueMember; set => valueMember = value ?? ""; }
        public new string DisplayMember { get => base.DisplayMember; set { base.DisplayMember = value; Rebuild(); } }
        public string CheckMember
        {
            get => checkMember;
            set { checkMember = value ?? ""; if (allRows != null && checkMember.Length > 0) ReadCheckMember(); }
        }

        static IList ToTypedList(object source)
        {
            if (source is IListSource ls) source = ls.GetList();
            var enumerable = source as IEnumerable ?? new[] { source };
            var itemType = source.GetType().GetInterfaces().Concat(new[] { source.GetType() })
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0] ?? typeof(object);
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
            foreach (var o in enumerable) list.Add(o);
            return list;
        }

        string TextOf(object row) => row is CheckedListBoxItem c ? c.ToString() : GetItemText(row);

        /// <summary>Shows the rows (bound or own) that pass the search filter, sorted, with their check states.</summary>
        void Rebuild()
        {
            syncing++;
            try
            {
                BeginUpdate();
                IEnumerable<object> rows = allRows != null ? allRows.Cast<object>() : ownItems.Cast<object>();
                if (filter.Length > 0) rows = rows.Where(r => TextOf(r).IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0);
                if (sortOrder == SortOrder.Ascending) rows = rows.OrderBy(TextOf, StringComparer.CurrentCultureIgnoreCase);
                else if (sortOrder == SortOrder.Descending) rows = rows.OrderByDescending(TextOf, StringComparer.CurrentCultureIgnoreCase);
                var shown = rows.ToList();
                if (allRows != null)
                {
                    var view = (IList)Activator.CreateInstance(allRows.GetType());
                    foreach (var r in shown) view.Add(r);
                    var displayMember = base.DisplayMember;
                    base.DataSource = null;
                    base.DataSource = view;
                    base.DisplayMember = displayMember;
                    for (int i = 0; i < base.Items.Count; i++) base.SetItemChecked(i, checkedRows.Contains(base.Items[i]));
                }
                else
                {
                    base.DataSource = null;
                    base.Items.Clear();
                    foreach (var item in shown.Cast<CheckedListBoxItem>()) base.Items.Add(item, item.CheckState);
                }
                EndUpdate();
            }
            finally { syncing--; }
        }
        void ReadCheckMember()
        {
            checkedRows.Clear();
            foreach (var r in allRows) if (RepositoryItemLookUpEditBase.GetMemberValue(r, checkMember) is bool b && b) checkedRows.Add(r);
            Rebuild();
        }
        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            if (syncing > 0) return;
            var row = base.Items[ice.Index];
            if (row is CheckedListBoxItem item) item.CheckState = ice.NewValue;
            else if (allRows != null)
            {
                if (ice.NewValue == CheckState.Checked) checkedRows.Add(row); else checkedRows.Remove(row);
                if (checkMember.Length > 0)
                {
                    var prop = TypeDescriptor.GetProperties(row).Find(checkMember, true);
                    if (prop != null && !prop.IsReadOnly) prop.SetValue(row, ice.NewValue == CheckState.Checked);
                }
            }
        }

        internal int AddItem(CheckedListBoxItem item)
        {
            if (allRows != null) DataSource = null;
            ownItems.Add(item);
            Rebuild();
            return base.Items.IndexOf(item);
        }
        internal void RemoveItem(object item)
        {
            var own = item as CheckedListBoxItem ?? ownItems.FirstOrDefault(i => Equals(i.Value, item));
            if (own != null && ownItems.Remove(own)) Rebuild();
        }
        internal void ClearItems()
        {
            ownItems.Clear();
            if (allRows == null) Rebuild();
        }
        internal CheckedListBoxItem GetCheckedListBoxItem(int index)
        {
            var row = base.Items[index];
            if (row is CheckedListBoxItem c) { c.CheckState = GetItemCheckState(index); return c; }
            return new CheckedListBoxItem(GetItemValue(index), GetItemText(row)) { CheckState = GetItemCheckState(index) };
        }

        public object GetItem(int index) => index >= 0 && index < base.Items.Count ? base.Items[index] : null;
        public object GetItemValue(int index)
        {
            var row = GetItem(index);
            if (row is CheckedListBoxItem c) return c.Value;
            return RepositoryItemLookUpEditBase.GetMemberValue(row, valueMember);
        }
        public new void SetItemChecked(int index, bool value) => base.SetItemChecked(index, value);
        public new void SetItemCheckState(int index, CheckState value) => base.SetItemCheckState(index, value);

        /// <summary>Search text of a search control: shows only the entries whose text contains it.</summary>
        public void ApplyFindFilter(string text)
        {
            filter = text ?? "";
            Rebuild();
        }

        /// <summary>
        /// These do nothing in this stub, so every setting made between them takes effect at once
        /// and each DataSource, DisplayMember or SortOrder assignment rebuilds the list
        /// immediately; the real control defers such updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        SuperToolTip superTip; string toolTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set { superTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public void ResetSuperTip() => SuperTip = null;
        public IStyleController StyleController { get; set; }
    }

    public class ListBoxControl : ListBox
    {
        SuperToolTip superTip; string toolTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set { superTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public void ResetSuperTip() => SuperTip = null;
    }

    /// <summary>Picture editor; EditValue is the image.</summary>
    public class PictureEdit : PictureBox, IRepositoryEditor
    {
        RepositoryItemPictureEdit properties;
        public PictureEdit() { SizeMode = PictureBoxSizeMode.Zoom; }
        public RepositoryItemPictureEdit Properties { get { if (properties == null) ((IRepositoryEditor)this).AttachProperties(new RepositoryItemPictureEdit()); return properties; } }
        void IRepositoryEditor.AttachProperties(RepositoryItem item) { properties = (RepositoryItemPictureEdit)item; if (properties.OwnerEdit == null) properties.OwnerEdit = this; }
        [Bindable(true)]
        public object EditValue
        {
            get => Image;
            set { Image = value as Image ?? (value is byte[] b && b.Length > 0 ? Image.FromStream(new System.IO.MemoryStream(b)) : null); EditValueChanged?.Invoke(this, EventArgs.Empty); properties?.RaiseEditValueChanged(this); }
        }
        public event EventHandler EditValueChanged;
    }

    /// <summary>Image editor with a drop-down: the stand-in shows the image only.</summary>
    public class ImageEdit : PictureBox, IRepositoryEditor
    {
        RepositoryItemImageEdit properties;
        /// <summary>
        /// This stub has no EditValue or EditValueChanged, so the image can only be set through
        /// Image; the real ImageEdit, like the other editors, holds its image in EditValue and
        /// raises EditValueChanged.
        /// </summary>
        public ImageEdit() { SizeMode = PictureBoxSizeMode.Zoom; }
        public RepositoryItemImageEdit Properties { get { if (properties == null) ((IRepositoryEditor)this).AttachProperties(new RepositoryItemImageEdit()); return properties; } }
        void IRepositoryEditor.AttachProperties(RepositoryItem item) { properties = (RepositoryItemImageEdit)item; if (properties.OwnerEdit == null) properties.OwnerEdit = this; }
        SuperToolTip superTip; string toolTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set { superTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public void ResetSuperTip() => SuperTip = null;
    }
}
