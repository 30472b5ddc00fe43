// Stand-in for DevExpress.XtraTab (tab control over TabControl), written from this repo's callers.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        SuperToolTip superTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set { superTip = value; base.ToolTipText = superTip?.ToString() ?? ""; } }
        public string Tooltip { get => ToolTipText; set => ToolTipText = value; }
    }

    public class XtraTabControl : TabControl
    {
        public XtraTabControl() { ShowToolTips = true; }
        /// <summary>
        /// This stub never draws these buttons; DevExpress shows them in the tab header.
        /// </summary>
        public XtraLayout.CustomHeaderButtonCollection CustomHeaderButtons { get; } = new XtraLayout.CustomHeaderButtonCollection();
    }
}
