// Stand-in for DevExpress.XtraBars (bar items shown as tool-strip and menu items, popup menus over ContextMenuStrip), written from this repo's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemPaintStyle { Standard, Caption, CaptionGlyph, CaptionInMenu }
    public enum AnimationType { Default, System, None, Slide, Fade, Random }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public SvgImage SvgImage { get; set; }
    }

    /// <summary>A command: shown as a tool-strip or menu item wherever a link to it stands; clicking raises ItemClick.</summary>
    public class BarItem : Component
    {
        private string caption = "", hint;
        private BarItemVisibility visibility;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; Update(); } }
        public string Hint { get => hint; set { hint = value; Update(); } }
        public string Description { get; set; }
        private SuperToolTip superTip;
        /// <summary>
        /// The super tip is kept but never shown: views take their tool-tip text from Hint alone,
        /// whereas DevExpress shows a set SuperTip as the item's tooltip.
        /// </summary>
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set => superTip = value; }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Update(); } }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        /// <summary>
        /// Images and PaintStyle are stored, but UpdateView never reads them, so every view shows
        /// text only, unlike DevExpress, which draws the item's glyph.
        /// </summary>
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public BarManager Manager { get; set; }

        public event ItemClickEventHandler ItemClick;

        public void ResetSuperTip() => SuperTip = null;

        internal void OnClick(BarItemLink link) => ItemClick?.Invoke((object)Manager ?? this, new ItemClickEventArgs(this, link));

        /// <summary>The text shown on the item: the caption, else the hint.</summary>
        internal string DisplayText => !string.IsNullOrEmpty(caption) ? caption : hint ?? Name ?? "";

        internal virtual ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            view.Click += (s, e) => OnClick(link);
            return Register(view);
        }

        internal ToolStripItem Register(ToolStripItem view)
        {
            if (Alignment == BarItemLinkAlignment.Right) view.Alignment = ToolStripItemAlignment.Right;
            Views.Add(view);
            view.Disposed += (s, e) => Views.Remove(view);
            UpdateView(view);
            return view;
        }

        private void Update() { foreach (ToolStripItem view in Views.ToArray()) UpdateView(view); }

        protected virtual void UpdateView(ToolStripItem view)
        {
            view.Text = DisplayText;
            view.ToolTipText = hint ?? "";
            view.Visible = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarButtonGroup : BarItem { }

    /// <summary>A sub-menu: its links open as a drop-down.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo = new LinksInfo(this);
            ItemLinks.Changed += (s, e) => Rebuild();
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public LinksInfo LinksPersistInfo { get; }

        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            Register(view);
            FillDropDown(view);
            return view;
        }

        protected virtual void FillDropDown(ToolStripDropDownItem view)
        {
            foreach (ToolStripItem old in view.DropDownItems.Cast<ToolStripItem>().ToArray()) old.Dispose();
            view.DropDownItems.Clear();
            BarItemLinkCollection.AddViews(ItemLinks, view.DropDownItems, true);
        }

        private void Rebuild() { foreach (ToolStripDropDownItem view in Views.OfType<ToolStripDropDownItem>().ToArray()) FillDropDown(view); }
    }

    /// <summary>Lets the user pick the look of the program: one menu entry per skin, the current one checked; the stand-in draws every skin alike.</summary>
    public class SkinBarSubItem : BarSubItem
    {
        public DefaultBoolean AllowSerializeChildren { get; set; }

        protected override void FillDropDown(ToolStripDropDownItem view)
        {
            base.FillDropDown(view);
            foreach (string skin in LookAndFeel.UserLookAndFeel.SkinNames)
            {
                ToolStripMenuItem entry = new ToolStripMenuItem(skin) { Checked = LookAndFeel.UserLookAndFeel.Default.SkinName == skin };
                entry.Click += (s, e) => LookAndFeel.UserLookAndFeel.Default.SkinName = skin;
                view.DropDownItems.Add(entry);
            }
            view.DropDownOpening += (s, e) =>
            {
                foreach (ToolStripMenuItem entry in view.DropDownItems.OfType<ToolStripMenuItem>())
                    entry.Checked = entry.Text == LookAndFeel.UserLookAndFeel.Default.SkinName;
            };
        }
    }

    /// <summary>Picks a colour palette of the skin; the stand-in keeps one palette.</summary>
    public class SkinPaletteDropDownButtonItem : BarItem
    {
        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            // With no caption or hint the item reads Palette, and a click only raises ItemClick;
            // DevExpress opens a list of the skin's palettes here.
            if (string.IsNullOrEmpty(Caption) && string.IsNullOrEmpty(Hint)) view.Text = "Palette";
        }
    }

    /// <summary>An editor on a bar: shows the repository item's editor; its value is EditValue.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private readonly List<Control> editors = new List<Control>();

        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;
        public bool AutoHideEdit { get; set; } = true;
        public bool CanOpenEdit { get; set; } = true;
        public HorzAlignment CaptionAlignment { get; set; }
        public int CaptionToEditorIndent { get; set; }

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                foreach (Control editor in editors)
                    if (!Equals(EditorValue(editor), value)) SetEditorValue(editor, value);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        // The editors of the stand-in share no base class; each has an EditValue property and an EditValueChanged event.
        private static object EditorValue(Control editor) => editor.GetType().GetProperty("EditValue")?.GetValue(editor, null);
        private static void SetEditorValue(Control editor, object value) => editor.GetType().GetProperty("EditValue")?.SetValue(editor, value, null);

        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            Control editor = Edit?.CreateEditor();
            if (editor == null) return base.CreateView(link, inMenu);
            SetEditorValue(editor, editValue);
            editor.Width = EditWidth;
            editor.GetType().GetEvent("EditValueChanged")?.AddEventHandler(editor, new EventHandler((s, e) => EditValue = EditorValue(editor)));
            editors.Add(editor);
            ToolStripControlHost host = new ToolStripControlHost(editor) { AutoSize = false, Width = EditWidth };
            host.Disposed += (s, e) => editors.Remove(editor);
            Register(host);
            return host;
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            if (view is ToolStripControlHost host)
            {
                // CaptionAlignment and CaptionToEditorIndent are never read, and the caption goes
                // only to the tooltip, whereas DevExpress can draw the caption beside the editor.
                host.Text = "";
                host.ToolTipText = Caption;
            }
        }
    }

    /// <summary>Where a bar item stands: in a popup menu, a sub-menu, a ribbon group or a title bar.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();
        internal event EventHandler Changed;

        public int Count => links.Count;

        public BarItemLink Add(BarItem item) => Add(item, false);

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item, beginGroup);
            links.Add(link);
            Changed?.Invoke(this, EventArgs.Empty);
            return link;
        }

        /// <summary>The further arguments (key tips, editor flags) only style the link.</summary>
        public BarItemLink Add(BarItem item, bool beginGroup, string keyTip, string dropDownKeyTip, bool userDefined, bool visible)
        {
            // The visible flag is dropped, so the link shows even when it is false, whereas
            // DevExpress adds a hidden link.
            return Add(item, beginGroup);
        }

        public void Clear() { links.Clear(); Changed?.Invoke(this, EventArgs.Empty); }

        public IEnumerator<BarItemLink> GetEnumerator() => links.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal static void AddViews(IEnumerable<BarItemLink> links, ToolStripItemCollection target, bool inMenu)
        {
            foreach (BarItemLink link in links)
            {
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(link.Item.CreateView(link, inMenu));
            }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    /// <summary>The designer's list of a sub-item's links; adding one adds the link.</summary>
    public class LinksInfo : List<LinkPersistInfo>
    {
        private readonly BarSubItem owner;
        internal LinksInfo(BarSubItem owner) { this.owner = owner; }
        public new void AddRange(IEnumerable<LinkPersistInfo> infos)
        {
            foreach (LinkPersistInfo info in infos)
            {
                Add(info);
                owner.ItemLinks.Add(info.Item, info.BeginGroup);
            }
        }
    }

    public class BarItems : List<BarItem>
    {
        private readonly BarManager manager;
        internal BarItems(BarManager manager) { this.manager = manager; }
        public new void Add(BarItem item) { if (manager != null && item.Manager == null) item.Manager = manager; base.Add(item); }
        public new void AddRange(IEnumerable<BarItem> items) { foreach (BarItem item in items) Add(item); }
    }

    public class Bar
    {
    }

    public class Bars : List<Bar> { }

    /// <summary>Holds the bar items of a form and its popup menus.</summary>
    public class BarManager : Component, IDXMenuManager, ISupportInitialize
    {
        /// <summary>
        /// Bars, DockControls and Form are only held; no toolbar is ever drawn on the form, unlike
        /// DevExpress, which docks each bar along the form's edges.
        /// </summary>
        public BarManager() { Items = new BarItems(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public Bars Bars { get; } = new Bars();
        public BarItems Items { get; }
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The place along a form's edge where bars dock; empty while the form has no bars.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl() { Size = Size.Empty; TabStop = false; }
        public BarManager Manager { get; set; }
    }

    public class PopupMenuBase : Component, ISupportInitialize
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A context menu built from the links when it opens.</summary>
    public class PopupMenu : PopupMenuBase
    {
        private ContextMenuStrip strip;

        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }
        public PopupMenu(BarManager manager) { Manager = manager; }

        public void ShowPopup(Point screenPoint)
        {
            strip?.Dispose();
            strip = new ContextMenuStrip();
            BarItemLinkCollection.AddViews(ItemLinks, strip.Items, true);
            strip.Show(screenPoint);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) strip?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class BarAndDockingController : Component
    {
        public static BarAndDockingController Default { get; } = new BarAndDockingController();
        public BarManagerProperties PropertiesBar { get; } = new BarManagerProperties();
    }

    public class BarManagerProperties
    {
        /// <summary>
        /// These settings are stored, but nothing reads them; in DevExpress they change link
        /// highlighting, menu animation and submenu shadows.
        /// </summary>
        public bool AllowLinkLighting { get; set; }
        public AnimationType MenuAnimationType { get; set; }
        public bool SubmenuHasShadow { get; set; }
    }
}
