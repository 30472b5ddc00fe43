// Stand-in for DevExpress.XtraEditors drop-down editors (ComboBoxEdit, MRUEdit, LookUpEdit, SearchLookUpEdit, GridLookUpEdit, CheckedComboBoxEdit, PopupGalleryEdit) over ComboBox, written from this repo's callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Common part of the drop-down editors: settings object, EditValue, tool tips.</summary>
    public abstract class PopupBaseEdit : ComboBox, IRepositoryEditor
    {
        RepositoryItemButtonEdit properties;
        protected object editValue;
        protected int syncing;

        protected PopupBaseEdit() { FormattingEnabled = true; }
        public virtual string EditorTypeName => "PopupBaseEdit";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemButtonEdit Properties
        {
            get
            {
                if (properties == null)
                    ((IRepositoryEditor)this).AttachProperties(Registrator.EditorRegistrationInfo.Default.CreateRepositoryItem(EditorTypeName) as RepositoryItemButtonEdit ?? CreateProperties());
                return properties;
            }
        }
        protected abstract RepositoryItemButtonEdit CreateProperties();
        void IRepositoryEditor.AttachProperties(RepositoryItem item)
        {
            if (properties != null) properties.PropertiesChanged -= OnPropertiesChanged;
            properties = (RepositoryItemButtonEdit)item;
            if (properties.OwnerEdit == null) properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesChanged;
            ApplyProperties();
        }
        void OnPropertiesChanged(object sender, EventArgs e) => ApplyProperties();
        protected virtual void ApplyProperties()
        {
            if (properties.Appearance.IsFontSet) Font = properties.Appearance.Font;
        }

        [Bindable(true)]
        public virtual object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                syncing++;
                try { ShowEditValue(); } finally { syncing--; }
                OnEditValueChanged();
            }
        }
        /// <summary>Shows <see cref="editValue"/> in the box (selection or text).</summary>
        protected abstract void ShowEditValue();
        /// <summary>The value the user's selection or typing stands for.</summary>
        protected abstract object ReadEditValue();

        public event EventHandler EditValueChanged;
        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties?.RaiseEditValueChanged(this);
        }
        void TakeUserValue()
        {
            if (syncing > 0) return;
            var v = ReadEditValue();
            if (Equals(v, editValue)) return;
            editValue = v;
            OnEditValueChanged();
        }
        protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); TakeUserValue(); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (DropDownStyle == ComboBoxStyle.DropDown) TakeUserValue(); }
        protected override void OnValidating(CancelEventArgs e) { base.OnValidating(e); properties?.RaiseValidating(this, e); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); properties?.RaiseDoubleClick(this); }

        SuperToolTip superTip; string toolTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set { superTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public void ResetSuperTip() => SuperTip = null;
        public IStyleController StyleController { get; set; }
        public IDXMenuManager MenuManager { get; set; }
    }

    /// <summary>Combo box whose items come from Properties.Items; EditValue is the chosen item or the typed text.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        public override string EditorTypeName => "ComboBoxEdit";
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        protected override RepositoryItemButtonEdit CreateProperties() => new RepositoryItemComboBox();
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            syncing++;
            try
            {
                DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                Items.Clear();
                Items.AddRange(Properties.Items.ToArray());
                ShowEditValue();
            }
            finally { syncing--; }
        }
        protected override void ShowEditValue()
        {
            var i = editValue == null ? -1 : Items.IndexOf(editValue);
            if (i < 0 && editValue != null) i = Items.Cast<object>().ToList().FindIndex(o => o?.ToString() == editValue.ToString());
            SelectedIndex = i;
            if (i < 0 && DropDownStyle == ComboBoxStyle.DropDown) Text = editValue?.ToString() ?? "";
        }
        protected override object ReadEditValue() => SelectedIndex >= 0 ? SelectedItem : DropDownStyle == ComboBoxStyle.DropDown ? Text : null;
    }

    /// <summary>Combo box that remembers typed entries in its item list.</summary>
    public class MRUEdit : ComboBoxEdit
    {
        public override string EditorTypeName => "MRUEdit";
        public new RepositoryItemMRUEdit Properties => (RepositoryItemMRUEdit)base.Properties;
        protected override RepositoryItemButtonEdit CreateProperties() => new RepositoryItemMRUEdit();
        /// <summary>
        /// Only text that is not yet in the list is added, at the top, and the list is never
        /// trimmed or reordered here; the real MRUEdit also moves a reused entry to the top and
        /// caps the list at Properties.MaxItemCount.
        /// </summary>
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            var t = Text;
            if (!string.IsNullOrEmpty(t) && !Properties.Items.Contains(t)) Properties.Items.Insert(0, t);
        }
    }

    /// <summary>Skin gallery drop-down: a combo box of names.</summary>
    public class PopupGalleryEdit : ComboBoxEdit
    {
        public override string EditorTypeName => "PopupGalleryEdit";
        public new RepositoryItemPopupGalleryEdit Properties => (RepositoryItemPopupGalleryEdit)base.Properties;
        protected override RepositoryItemButtonEdit CreateProperties() => new RepositoryItemPopupGalleryEdit();
    }

    /// <summary>Look-up: a list of rows (Properties.DataSource) shown by DisplayMember; EditValue is the ValueMember of the chosen row.</summary>
    public abstract class LookUpEditBase : PopupBaseEdit
    {
        IBindingList boundList;
        protected LookUpEditBase() { DropDownStyle = ComboBoxStyle.DropDownList; }
        public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;
        bool itemsStale = true;
        /// <summary>The list is read when the editor is shown or a value is chosen (not while the designer code sets it up).</summary>
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            itemsStale = true;
            if (IsHandleCreated) FillFromDataSource();
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (itemsStale) FillFromDataSource();
        }
        void EnsureItems() { if (itemsStale) FillFromDataSource(); }
        void FillFromDataSource()
        {
            itemsStale = false;
            var rows = Properties.GetRows();
            if (boundList != null) boundList.ListChanged -= OnListChanged;
            boundList = rows as IBindingList;
            if (boundList != null) boundList.ListChanged += OnListChanged;
            FillItems(rows);
        }
        void OnListChanged(object sender, ListChangedEventArgs e) => FillItems(Properties.GetRows());
        void FillItems(IList rows)
        {
            syncing++;
            try
            {
                BeginUpdate();
                Items.Clear();
                foreach (var r in rows) Items.Add(r);
                EndUpdate();
                ShowEditValue();
            }
            finally { syncing--; }
        }
        protected override void OnFormat(ListControlConvertEventArgs e)
        {
            base.OnFormat(e);
            e.Value = RepositoryItemLookUpEditBase.GetMemberValue(e.ListItem, Properties.DisplayMember)?.ToString() ?? "";
        }
        protected override void ShowEditValue()
        {
            if (editValue == null && itemsStale) return;
            EnsureItems();
            SelectedIndex = editValue == null ? -1 : string.IsNullOrEmpty(Properties.ValueMember) ? Items.IndexOf(editValue) : Properties.GetIndexByKeyValue(editValue);
        }
        protected override object ReadEditValue() => SelectedIndex < 0 ? null : Properties.GetKeyValue(Items[SelectedIndex]);
        public int ItemIndex { get { EnsureItems(); return SelectedIndex; } set { EnsureItems(); SelectedIndex = value; } }
        protected override void OnDropDown(EventArgs e) { EnsureItems(); base.OnDropDown(e); }
    }

    public class LookUpEdit : LookUpEditBase
    {
        public override string EditorTypeName => "LookUpEdit";
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
        protected override RepositoryItemButtonEdit CreateProperties() => new RepositoryItemLookUpEdit();
    }

    public abstract class GridLookUpEditBase : LookUpEditBase
    {
        public new RepositoryItemGridLookUpEditBase Properties => (RepositoryItemGridLookUpEditBase)base.Properties;
    }

    /// <summary>
    /// The drop-down here is the same plain list as LookUpEdit, one line of DisplayMember text per
    /// row; the real GridLookUpEdit pops up a grid view with columns.
    /// </summary>
    public class GridLookUpEdit : GridLookUpEditBase
    {
        public override string EditorTypeName => "GridLookUpEdit";
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
        protected override RepositoryItemButtonEdit CreateProperties() => new RepositoryItemGridLookUpEdit();
    }

    /// <summary>
    /// There is no search box in this stub, so the rows are not filtered by typed text; the real
    /// SearchLookUpEdit's popup grid has a find panel.
    /// </summary>
    public class SearchLookUpEdit : GridLookUpEditBase
    {
        public override string EditorTypeName => "SearchLookUpEdit";
        public new RepositoryItemSearchLookUpEdit Properties => (RepositoryItemSearchLookUpEdit)base.Properties;
        protected override RepositoryItemButtonEdit CreateProperties() => new RepositoryItemSearchLookUpEdit();
    }

    /// <summary>Drop-down of checkable rows; the stand-in picks one row, EditValue is its ValueMember.</summary>
    public class CheckedComboBoxEdit : LookUpEditBase
    {
        /// <summary>
        /// Only one row can be chosen here, so EditValue is a single key; in the real
        /// CheckedComboBoxEdit several rows can be checked and EditValue joins their values into
        /// one string with a separator.
        /// </summary>
        public override string EditorTypeName => "CheckedComboBoxEdit";
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
        protected override RepositoryItemButtonEdit CreateProperties() => new RepositoryItemCheckedComboBoxEdit();
    }
}
