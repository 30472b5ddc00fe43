// Stand-in for DevExpress.XtraLayout (layout control: items place their controls by the designer's positions, stretched to the control's size; groups as group boxes, tabbed groups as tab controls), written from this repo's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using LayoutVisibility = DevExpress.XtraLayout.Utils.LayoutVisibility;
using WinPadding = System.Windows.Forms.Padding;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { AutoSize, CustomSize }

    /// <summary>An element of a layout: its place (Location, Size) is in its group's coordinates as the designer set it.</summary>
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        string text = ""; LayoutVisibility visibility; bool textVisible = true;
        public string Name { get; set; }
        public string Text { get => text; set { text = value ?? ""; Relayout(); } }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        /// <summary>
        /// MinSize is stored but never read in this stub, and MaxSize only caps the scaled
        /// rectangle when SizeConstraintsType is Custom; DevExpress applies these size limits when
        /// it sizes items.
        /// </summary>
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        /// <summary>
        /// Padding and Spacing are stored but not applied when this stub places controls, unlike
        /// DevExpress, which takes them off an item's area.
        /// </summary>
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }
        public bool TextVisible { get => textVisible; set { textVisible = value; Relayout(); } }
        public Size TextSize { get; set; }
        public Locations TextLocation { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public bool AllowHotTrack { get; set; }
        public LayoutVisibility Visibility { get => visibility; set { visibility = value; Relayout(); } }
        public LayoutGroup Parent { get; internal set; }
        internal LayoutControl OwnerControl { get; set; }
        public LayoutControl Owner => OwnerControl ?? Parent?.Owner;
        internal bool IsHidden => visibility == LayoutVisibility.Never || visibility == LayoutVisibility.OnlyInCustomization;
        protected void Relayout() => Owner?.Relayout();
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>This item and the items inside it.</summary>
        internal virtual IEnumerable<BaseLayoutItem> Flatten() { yield return this; }
        internal virtual void Hide() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        internal Label label;
        public Control Control { get => control; set { control = value; Relayout(); } }
        /// <summary>
        /// ContentHorzAlignment, ContentVertAlignment and ControlAlignment are stored but ignored
        /// by this stub's placement, which always fills the item's area less a 2-pixel margin on
        /// each side.
        /// </summary>
        public HorzAlignment ContentHorzAlignment { get; set; }
        public VertAlignment ContentVertAlignment { get; set; }
        public ContentAlignment ControlAlignment { get; set; }
        internal override void Hide() { if (control != null) control.Visible = false; if (label != null) label.Visible = false; }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem() { TextVisible = false; }
    }
    /// <summary>
    /// In this stub a splitter is a plain item that is neither placed nor draggable, unlike
    /// DevExpress, where dragging a splitter resizes the neighbouring items.
    /// </summary>
    public class SplitterItem : BaseLayoutItem { }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        readonly BaseLayoutItem owner;
        public LayoutGroupItemCollection(BaseLayoutItem owner) { this.owner = owner; }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            base.InsertItem(index, item);
            item.Parent = owner as LayoutGroup ?? owner.Parent;
            item.OwnerControl = owner.Owner;
            owner.Owner?.Relayout();
        }
    }

    public class CustomHeaderButtonCollection : Collection<IBaseButton>
    {
        public event EventHandler Changed;
        public void AddRange(IBaseButton[] buttons) { foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int index, IBaseButton item)
        {
            base.InsertItem(index, item);
            if (item is BaseButton b) b.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A group of items; with a visible border and text it shows as a group box with its header buttons.</summary>
    public class LayoutGroup : BaseLayoutItem
    {
        bool expanded = true, groupBordersVisible = true;
        /// <summary>
        /// This stub shows a group as a WinForms GroupBox and a tabbed group as a TabControl added
        /// as child controls, whereas DevExpress paints groups and tabs itself.
        /// </summary>
        internal GroupBox box;
        internal FlowLayoutPanel headerButtons;
        public LayoutGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            CustomHeaderButtons = new CustomHeaderButtonCollection();
            CustomHeaderButtons.Changed += (s, e) => Relayout();
        }
        public LayoutGroupItemCollection Items { get; }
        public CustomHeaderButtonCollection CustomHeaderButtons { get; }
        public bool Expanded { get => expanded; set { expanded = value; Relayout(); } }
        public bool ExpandButtonVisible { get; set; }
        public bool GroupBordersVisible { get => groupBordersVisible; set { groupBordersVisible = value; Relayout(); } }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public GroupStyle GroupStyle { get; set; }
        public GroupElementLocation HeaderButtonsLocation { get; set; }
        internal bool ShowsBox => GroupBordersVisible && TextVisible;
        internal override IEnumerable<BaseLayoutItem> Flatten() => new BaseLayoutItem[] { this }.Concat(Items.SelectMany(i => i.Flatten()));
        internal override void Hide()
        {
            if (box != null) box.Visible = false;
            foreach (var i in Items) i.Hide();
        }
        /// <summary>A header button was clicked.</summary>
        public event XtraBars.Docking2010.BaseButtonEventHandler CustomButtonClick;
        internal void RaiseCustomButtonClick(IBaseButton button) => CustomButtonClick?.Invoke(this, new XtraBars.Docking2010.BaseButtonEventArgs(button));
    }

    public class LayoutControlGroup : LayoutGroup { }

    public class TabbedGroupPageCollection : LayoutGroupItemCollection
    {
        public TabbedGroupPageCollection(BaseLayoutItem owner) : base(owner) { }
    }

    /// <summary>Groups shown as the pages of a tab control.</summary>
    public class TabbedGroup : BaseLayoutItem
    {
        internal TabControl tabControl;
        int selectedIndex;
        public TabbedGroup()
        {
            TabPages = new TabbedGroupPageCollection(this);
            CustomHeaderButtons = new CustomHeaderButtonCollection();
        }
        public TabbedGroupPageCollection TabPages { get; }
        public CustomHeaderButtonCollection CustomHeaderButtons { get; }
        public DefaultBoolean HeaderAutoFill { get; set; }
        public int SelectedTabPageIndex
        {
            get => selectedIndex;
            set { selectedIndex = value; if (tabControl != null && value >= 0 && value < tabControl.TabCount) tabControl.SelectedIndex = value; }
        }
        public LayoutGroup SelectedTabPage
        {
            get => selectedIndex >= 0 && selectedIndex < TabPages.Count ? TabPages[selectedIndex] as LayoutGroup : null;
            set { var i = TabPages.IndexOf(value); if (i >= 0) SelectedTabPageIndex = i; }
        }
        internal override IEnumerable<BaseLayoutItem> Flatten() => new BaseLayoutItem[] { this }.Concat(TabPages.SelectMany(i => i.Flatten()));
        internal override void Hide()
        {
            if (tabControl != null) tabControl.Visible = false;
            foreach (var i in TabPages) i.Hide();
        }
        internal void OnTabSelected(int index) { selectedIndex = index; }
    }
    public class TabbedControlGroup : TabbedGroup { }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class HiddenItemsCollection : Collection<BaseLayoutItem>
    {
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
    }

    /// <summary>Places the controls of its items: each item's rectangle is its designer rectangle, stretched when the control is larger
    /// than designed.</summary>
    public class LayoutControl : Panel, IStyleController, ISupportInitialize
    {
        LayoutControlGroup root;
        int updateCount;
        bool arranging;
        public LayoutControl() { AutoScroll = true; }
        public LayoutControlGroup Root
        {
            get => root;
            set { root = value; if (value != null) value.OwnerControl = this; Relayout(); }
        }
        public HiddenItemsCollection HiddenItems { get; } = new HiddenItemsCollection();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        /// <summary>All items of the layout (groups included).</summary>
        public ReadOnlyCollection<BaseLayoutItem> Items => (root?.Flatten() ?? Enumerable.Empty<BaseLayoutItem>()).Concat(HiddenItems).ToList().AsReadOnly();

        public void BeginInit() => updateCount++;
        public void EndInit() { if (updateCount > 0) updateCount--; Relayout(); }
        public void BeginUpdate() => updateCount++;
        public void EndUpdate() { if (updateCount > 0) updateCount--; Relayout(); }

        internal void Relayout() { if (updateCount == 0 && !arranging && root != null && IsHandleCreated) PerformLayout(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Relayout(); }
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (updateCount > 0 || arranging || root == null) return;
            arranging = true;
            try
            {
                foreach (var h in HiddenItems) h.Hide();
                var area = DisplayRectangle;
                ArrangeGroup(root, this, new Rectangle(area.Location, ClientSize), true);
            }
            finally { arranging = false; }
        }

        void ArrangeGroup(LayoutGroup group, Control container, Rectangle rect, bool isRoot)
        {
            if (group.IsHidden) { group.Hide(); return; }
            var client = rect;
            // The root shows as a box only where it has header buttons to show (its title bar).
            if (group.ShowsBox && (!isRoot || group.CustomHeaderButtons.Count > 0))
            {
                if (group.box == null) group.box = new GroupBox();
                var box = group.box;
                if (box.Parent != container) box.Parent = container;
                box.Text = group.Text;
                box.Visible = true;
                box.Bounds = group.Expanded ? rect : new Rectangle(rect.Location, new Size(rect.Width, 22));
                box.SendToBack();
                ShowHeaderButtons(group);
                if (!group.Expanded) { foreach (var i in group.Items) i.Hide(); return; }
                container = box;
                client = box.DisplayRectangle;
            }
            else if (group.box != null) group.box.Visible = false;
            ArrangeChildren(group.Items, container, client);
        }

        void ShowHeaderButtons(LayoutGroup group)
        {
            var buttons = group.CustomHeaderButtons.OfType<BaseButton>().Where(b => b.Visible).ToList();
            if (buttons.Count == 0 && !group.ExpandButtonVisible) { if (group.headerButtons != null) group.headerButtons.Visible = false; return; }
            if (group.headerButtons == null) group.headerButtons = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = WinPadding.Empty, Padding = WinPadding.Empty };
            var panel = group.headerButtons;
            panel.Controls.Clear();
            if (group.ExpandButtonVisible)
            {
                var toggle = new Button { Text = group.Expanded ? "-" : "+", Width = 20, Height = 20, Margin = new WinPadding(1, 0, 1, 0), FlatStyle = FlatStyle.Flat };
                toggle.Click += (s, e) => group.Expanded = !group.Expanded;
                panel.Controls.Add(toggle);
            }
            foreach (var b in buttons)
            {
                var button = b;
                var wb = new Button { Text = b.Caption, AutoSize = true, Height = 20, Margin = new WinPadding(1, 0, 1, 0), Enabled = b.Enabled, FlatStyle = FlatStyle.Flat };
                if (!string.IsNullOrEmpty(b.ToolTip) || b.SuperTip.Items.Count > 0) ToolTipHelper.Apply(wb, b.ToolTip, b.SuperTip);
                wb.Click += (s, e) => group.RaiseCustomButtonClick(button);
                panel.Controls.Add(wb);
            }
            panel.Parent = group.box;
            panel.Visible = true;
            var textWidth = TextRenderer.MeasureText(group.Text ?? "", group.box.Font).Width + 16;
            panel.Location = group.HeaderButtonsLocation == GroupElementLocation.AfterText ? new Point(textWidth, 0) : new Point(Math.Max(textWidth, group.box.Width - panel.Width - 6), 0);
            panel.BringToFront();
            var offset = group.ExpandButtonVisible ? 1 : 0;
            for (int i = 0; i < buttons.Count; i++)
            {
                var wb = panel.Controls[i + offset];
                buttons[i].Bounds = RectangleToClient(wb.RectangleToScreen(wb.ClientRectangle));
            }
        }

        void ArrangeChildren(IList<BaseLayoutItem> items, Control container, Rectangle client)
        {
            var shown = items.Where(i => !i.IsHidden).ToList();
            foreach (var i in items.Where(i => i.IsHidden)) i.Hide();
            if (shown.Count == 0) return;
            // Unlike DevExpress, which computes item sizes from the layout tree and its
            // constraints, this stub scales each designer rectangle by the ratio of client size to
            // the extent of the visible items, never below 1, so a smaller control clips items
            // instead of shrinking them; for example, items spanning 200 wide in a 300-wide client
            // get sx 1.5.
            var designW = Math.Max(1, shown.Max(i => i.Location.X + i.Size.Width));
            var designH = Math.Max(1, shown.Max(i => i.Location.Y + i.Size.Height));
            double sx = Math.Max(1.0, client.Width / (double)designW), sy = Math.Max(1.0, client.Height / (double)designH);
            foreach (var item in shown)
            {
                var r = new Rectangle(client.X + (int)(item.Location.X * sx), client.Y + (int)(item.Location.Y * sy), (int)(item.Size.Width * sx), (int)(item.Size.Height * sy));
                if (item.SizeConstraintsType == SizeConstraintsType.Custom)
                {
                    if (item.MaxSize.Width > 0) r.Width = Math.Min(r.Width, item.MaxSize.Width);
                    if (item.MaxSize.Height > 0) r.Height = Math.Min(r.Height, item.MaxSize.Height);
                }
                switch (item)
                {
                    case LayoutGroup g: ArrangeGroup(g, container, r, false); break;
                    case TabbedGroup t: ArrangeTabbed(t, container, r); break;
                    case LayoutControlItem ci: PlaceItem(ci, container, r); break;
                }
            }
        }

        void ArrangeTabbed(TabbedGroup tg, Control container, Rectangle rect)
        {
            if (tg.tabControl == null)
            {
                tg.tabControl = new TabControl();
                tg.tabControl.SelectedIndexChanged += (s, e) => tg.OnTabSelected(((TabControl)s).SelectedIndex);
            }
            var tc = tg.tabControl;
            if (tc.Parent != container) tc.Parent = container;
            var pages = tg.TabPages.OfType<LayoutGroup>().Where(p => !p.IsHidden).ToList();
            while (tc.TabPages.Count > pages.Count) tc.TabPages.RemoveAt(tc.TabPages.Count - 1);
            while (tc.TabPages.Count < pages.Count) tc.TabPages.Add(new TabPage());
            tc.Bounds = rect;
            tc.Visible = true;
            for (int i = 0; i < pages.Count; i++)
            {
                tc.TabPages[i].Text = pages[i].Text;
                ArrangeChildren(pages[i].Items, tc.TabPages[i], tc.TabPages[i].ClientRectangle);
            }
            var sel = tg.SelectedTabPage == null ? -1 : pages.IndexOf(tg.SelectedTabPage);
            if (sel >= 0 && tc.SelectedIndex != sel) tc.SelectedIndex = sel;
        }

        void PlaceItem(LayoutControlItem item, Control container, Rectangle r)
        {
            var c = item.Control;
            if (c == null) return;
            if (c.Parent != container) c.Parent = container;
            c.Visible = true;
            if (item.TextVisible && !string.IsNullOrEmpty(item.Text))
            {
                if (item.label == null) item.label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
                var label = item.label;
                if (label.Parent != container) label.Parent = container;
                label.Text = item.Text;
                label.Visible = true;
                var measured = TextRenderer.MeasureText(item.Text, label.Font);
                // Only Top is handled apart here; any other TextLocation puts the label left of
                // the control, whereas DevExpress also places text on the right or at the bottom.
                if (item.TextLocation == Locations.Top)
                {
                    var h = Math.Max(item.TextSize.Height, measured.Height) + 2;
                    label.Bounds = new Rectangle(r.X, r.Y, r.Width, h);
                    r = new Rectangle(r.X, r.Y + h, r.Width, Math.Max(r.Height - h, 1));
                }
                else
                {
                    var w = (item.TextSize.Width > 0 ? item.TextSize.Width : measured.Width) + item.TextToControlDistance;
                    label.Bounds = new Rectangle(r.X, r.Y, Math.Min(w, r.Width), Math.Min(Math.Max(c.Height, measured.Height + 4), r.Height));
                    r = new Rectangle(r.X + w, r.Y, Math.Max(r.Width - w, 1), r.Height);
                }
            }
            else if (item.label != null) item.label.Visible = false;
            c.Bounds = Rectangle.Inflate(r, -2, -2);
        }
    }
}
