// Stand-in for DevExpress.XtraNavBar (navigation bar of groups and items, kept as plain values in a panel), written from this repo's callers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// Groups, items and their links are only stored here: the bar is a plain Panel holding two
    /// lists, drawing nothing and raising no events, unlike the DevExpress navigation bar.
    /// </summary>
    public enum NavBarGroupStyle { Default, ControlContainer }

    public class NavBarItem : Component
    {
        private SuperToolTip superTip;
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set => superTip = value; }
        public void ResetSuperTip() => superTip = null;
    }

    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
    }

    /// <summary>The panel of a group in ControlContainer style.</summary>
    public class NavBarGroupControlContainer : Panel
    {
    }

    public class NavBarGroup : Component
    {
        private SuperToolTip superTip;
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Hint { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public List<NavBarItemLink> ItemLinks { get; } = new List<NavBarItemLink>();
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set => superTip = value; }
        public void ResetSuperTip() => superTip = null;
    }

    public class NavBarControl : Panel
    {
        public List<NavBarGroup> Groups { get; } = new List<NavBarGroup>();
        public List<NavBarItem> Items { get; } = new List<NavBarItem>();
    }
}
