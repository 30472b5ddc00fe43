// Stand-in for DevExpress.XtraBars.Ribbon (ribbon shown as a menu strip: a menu per page, its groups' items inside), written from this repo's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlColorScheme { Default, Orange, DarkBlue, Red, Magenta }
    public enum RibbonControlStyle { Default, Office2019 }
    public enum ShowPageHeadersMode { Default, Show, Hide }

    public class RibbonPageGroup : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        private SuperToolTip superTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set => superTip = value; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonPage : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
    }

    public class RibbonPageCategory : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    /// <summary>The status bar below a ribbon form: its links as tool-strip items.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar() { ItemLinks.Changed += (s, e) => { Items.Clear(); BarItemLinkCollection.AddViews(ItemLinks, Items, false); }; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    /// <summary>A menu strip with one menu per page; a page's groups follow each other in it, split by separators.</summary>
    public class RibbonControl : MenuStrip, IDXMenuManager, ISupportInitialize
    {
        public RibbonControl() { Dock = DockStyle.Top; }

        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public List<RibbonPageCategory> PageCategories { get; } = new List<RibbonPageCategory>();
        public RibbonStatusBar StatusBar { get; set; }
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public int MaxItemId { get; set; }
        public RibbonControlColorScheme ColorScheme { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        /// <summary>
        /// These Show settings, like ColorScheme and RibbonStyle above, are only kept: no button,
        /// header or colour changes here, while DevExpress applies each of them to the ribbon.
        /// </summary>
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public DefaultBoolean ShowMoreCommandsButton { get; set; }
        public DefaultBoolean ShowPageHeadersInFormCaption { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }

        public void BeginInit() { }
        public void EndInit() => Rebuild();

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        /// <summary>
        /// The menus are built only here, on EndInit and when the handle is created, so pages or
        /// groups added or changed afterwards stay unseen until one of these runs again, whereas
        /// DevExpress's ribbon shows such changes at once.
        /// </summary>
        private void Rebuild()
        {
            foreach (ToolStripItem old in Items.Cast<ToolStripItem>().ToArray()) old.Dispose();
            Items.Clear();
            foreach (RibbonPage page in Pages)
            {
                ToolStripMenuItem menu = new ToolStripMenuItem(page.Text);
                foreach (RibbonPageGroup group in page.Groups)
                {
                    if (menu.DropDownItems.Count > 0) menu.DropDownItems.Add(new ToolStripSeparator());
                    BarItemLinkCollection.AddViews(group.ItemLinks, menu.DropDownItems, true);
                }
                Items.Add(menu);
            }
        }
    }

    public class RibbonPageCollection : List<RibbonPage> { }

    public class RibbonForm : XtraForm
    {
        public RibbonStatusBar StatusBar { get; set; }
    }

    /// <summary>A round menu in the original; here a popup menu of its links.</summary>
    public class RadialMenu : PopupMenu
    {
    }
}
