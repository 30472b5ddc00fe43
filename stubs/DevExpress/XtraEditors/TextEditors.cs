// Stand-in for DevExpress.XtraEditors text editors (TextEdit, ButtonEdit, MemoEdit, SearchControl) over TextBox, written from this repo's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Text editor; EditValue is the value shown, Text its display text.</summary>
    public class TextEdit : TextBox, IRepositoryEditor
    {
        RepositoryItemTextEdit properties;
        object editValue;
        bool settingText;

        public virtual string EditorTypeName => "TextEdit";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemTextEdit Properties
        {
            get
            {
                if (properties == null)
                {
                    var item = Registrator.EditorRegistrationInfo.Default.CreateRepositoryItem(EditorTypeName) as RepositoryItemTextEdit ?? CreateProperties();
                    ((IRepositoryEditor)this).AttachProperties(item);
                }
                return properties;
            }
        }
        protected virtual RepositoryItemTextEdit CreateProperties() => new RepositoryItemTextEdit();
        void IRepositoryEditor.AttachProperties(RepositoryItem item)
        {
            if (properties != null) properties.PropertiesChanged -= OnPropertiesChanged;
            properties = (RepositoryItemTextEdit)item;
            if (properties.OwnerEdit == null) properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesChanged;
            ApplyProperties();
        }
        void OnPropertiesChanged(object sender, EventArgs e) => ApplyProperties();
        protected virtual void ApplyProperties()
        {
            ReadOnly = properties is RepositoryItemButtonEdit b && b.TextEditStyle != TextEditStyles.Standard;
            if (properties.PasswordChar != '\0') PasswordChar = properties.PasswordChar;
            UseSystemPasswordChar = properties.UseSystemPasswordChar;
            if (properties.Appearance.IsFontSet) Font = properties.Appearance.Font;
            if (editValue != null) ShowEditValue();
        }

        [Bindable(true)]
        public virtual object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                ShowEditValue();
                OnEditValueChanged();
            }
        }
        void ShowEditValue()
        {
            settingText = true;
            try { Text = editValue == null ? "" : Properties.GetDisplayText(editValue); }
            finally { settingText = false; }
        }
        public event EventHandler EditValueChanged;
        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties?.RaiseEditValueChanged(this);
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!settingText && !Equals(editValue, Text))
            {
                editValue = Text;
                OnEditValueChanged();
            }
        }

        /// <summary>A key pressed in the editor; with ValidateOnEnterKey, Enter validates the editor.</summary>
        protected virtual void OnEditorKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && Properties.ValidateOnEnterKey)
            {
                var c = new CancelEventArgs();
                OnValidating(c);
                if (!c.Cancel) OnValidated(EventArgs.Empty);
            }
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            OnEditorKeyDown(e);
        }
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            properties?.RaiseValidating(this, e);
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            properties?.RaiseDoubleClick(this);
        }

        SuperToolTip superTip; string toolTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set { superTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public void ResetSuperTip() => SuperTip = null;
        /// <summary>
        /// Stored only, since this stub applies no appearance from a style controller. In
        /// DevExpress the controller supplies the editor's look.
        /// </summary>
        public IStyleController StyleController { get; set; }
        /// <summary>
        /// Stored only; the editor keeps the TextBox's own context menu. DevExpress uses the menu
        /// manager to show the editor's menu.
        /// </summary>
        public IDXMenuManager MenuManager { get; set; }
    }

    /// <summary>Text editor with buttons at its right (WinForms buttons inside the text box).</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 0, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty, Cursor = Cursors.Default };
        public ButtonEdit() { Controls.Add(buttonPanel); }
        public override string EditorTypeName => "ButtonEdit";
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemButtonEdit();
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            buttonPanel.Controls.Clear();
            foreach (var eb in Properties.Buttons)
            {
                if (!eb.Visible) continue;
                var b = new Button { Text = eb.DisplayText, Enabled = eb.Enabled, Width = 20, Height = 16, Margin = Padding.Empty, Padding = Padding.Empty, FlatStyle = FlatStyle.Flat, Font = new Font(Font.FontFamily, 7f) };
                var editorButton = eb;
                b.Click += (s, e) => OnButtonClick(new ButtonPressedEventArgs(editorButton));
                buttonPanel.Controls.Add(b);
            }
            buttonPanel.Width = buttonPanel.Controls.Count * 20;
        }
        /// <summary>
        /// Empty in this stub, so clicking a button raises no ButtonClick or ButtonPressed event.
        /// DevExpress's ButtonEdit raises both. Only SearchControl reacts here, clearing its text
        /// for a Clear button.
        /// </summary>
        protected virtual void OnButtonClick(ButtonPressedEventArgs e) { }
    }
    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; ScrollBars = ScrollBars.Vertical; AcceptsReturn = true; WordWrap = true; }
        public override string EditorTypeName => "MemoEdit";
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemMemoEdit();
    }

    /// <summary>Search box: the typed text filters its client (a grid view, list box or tree).</summary>
    public class SearchControl : ButtonEdit
    {
        public override string EditorTypeName => "SearchControl";
        public new RepositoryItemSearchControl Properties => (RepositoryItemSearchControl)base.Properties;
        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemSearchControl();
        public ISearchControlClient Client { get => Properties.Client; set => Properties.Client = value; }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Client?.ApplyFindFilter(Text);
        }
        protected override void OnButtonClick(ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Clear) Text = "";
        }
    }
}

namespace DevExpress.XtraEditors.Filtering
{
    /// <summary>Editor of one filter value of a filtering context (a text box; the context filters its client).</summary>
    public class FilterUIEditorContainerEdit : TextEdit
    {
        public FilterUIEditorContainerEdit()
        {
            // a binding to a filtering context names the column it filters
            DataBindings.CollectionChanged += (s, e) =>
            {
                if (e.Element is Binding b && b.DataSource is Utils.Filtering.FilteringUIContext context) context.EnsureProperty(b.BindingMemberInfo.BindingMember);
            };
        }
        public override string EditorTypeName => "FilterUIEditorContainerEdit";
        readonly RepositoryItemFilterUIEditorContainerEdit filterProperties = new RepositoryItemFilterUIEditorContainerEdit();
        public new RepositoryItemFilterUIEditorContainerEdit Properties => filterProperties;
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    using DevExpress.Utils.Drawing;

    public interface IHeightAdaptable
    {
        int CalcHeight(GraphicsCache cache, int width);
    }

    public class BaseEditViewInfo : IDisposable
    {
        public BaseEditViewInfo(RepositoryItem item) { Item = item; }
        public RepositoryItem Item { get; }
        /// <summary>Prepares the measuring; the stand-in measures in CalcHeight.</summary>
        public void CalcViewInfo(Graphics g) { }
        public void Dispose() { }
    }

    /// <summary>Measures the text of a memo editor (the editor that owns the item).</summary>
    public class MemoEditViewInfo : BaseEditViewInfo, IHeightAdaptable
    {
        public MemoEditViewInfo(RepositoryItemMemoEdit item) : base(item) { }
        public int CalcHeight(GraphicsCache cache, int width)
        {
            var text = (Item.OwnerEdit as TextEdit)?.EditValue?.ToString() ?? "";
            var font = Item.Appearance.Font;
            var size = TextRenderer.MeasureText(cache.Graphics, text.Length == 0 ? " " : text, font, new Size(Math.Max(width, 1), int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
            return size.Height + 4;
        }
    }
}
