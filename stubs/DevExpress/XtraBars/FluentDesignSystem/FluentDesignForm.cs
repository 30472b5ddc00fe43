// Stand-in for DevExpress.XtraBars.FluentDesignSystem (a form with a tool-strip title bar and a content container), written from this repo's callers.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.FluentDesignSystem
{
    public class FluentDesignForm : XtraForm
    {
        public FluentDesignFormControl FluentDesignFormControl { get; set; }
        public FluentDesignFormContainer ControlContainer { get; set; }
    }

    /// <summary>The area of a fluent design form below its title bar.</summary>
    public class FluentDesignFormContainer : Panel
    {
    }

    /// <summary>The title bar of a fluent design form: a tool strip showing the title item links, right-aligned ones at the right.</summary>
    public class FluentDesignFormControl : ToolStrip, IDXMenuManager, ISupportInitialize
    {
        private int initLock;

        public FluentDesignFormControl()
        {
            Dock = DockStyle.Top;
            GripStyle = ToolStripGripStyle.Hidden;
            Items = new BarItems(null);
            TitleItemLinks.Changed += (s, e) => Rebuild();
        }

        public FluentDesignForm FluentDesignForm { get; set; }
        public new BarItems Items { get; }
        public BarItemLinkCollection TitleItemLinks { get; } = new BarItemLinkCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public void BeginInit() => initLock++;
        public void EndInit() { if (--initLock <= 0) { initLock = 0; Rebuild(); } }

        private void Rebuild()
        {
            if (initLock > 0) return;
            foreach (ToolStripItem old in base.Items.Cast<ToolStripItem>().ToArray()) old.Dispose();
            base.Items.Clear();
            BarItemLinkCollection.AddViews(TitleItemLinks, base.Items, false);
        }
    }
}
