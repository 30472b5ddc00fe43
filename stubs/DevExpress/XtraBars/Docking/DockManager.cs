// Stand-in for DevExpress.XtraBars.Docking (dock panels as plain panels of the form), written from this repo's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility { Visible, Hidden }
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) { container?.Add(this); }

        public ContainerControl Form { get; set; }
        public DockingViewStyle Style { get; set; }
        public List<DockPanel> HiddenPanels { get; } = new List<DockPanel>();
        public List<string> TopZIndexControls { get; } = new List<string>();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CustomHeaderButton
    {
        private SuperToolTip superTip;
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set => superTip = value; }
    }

    /// <summary>A panel docked at a side of the form; a hidden one is not shown, a floating one stays where it is placed.</summary>
    public class DockPanel : Panel
    {
        private DockingStyle dock = DockingStyle.Float;
        private DockVisibility visibility;

        public Guid ID { get; set; }
        public new DockingStyle Dock
        {
            get => dock;
            set
            {
                dock = value;
                base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom : value == DockingStyle.Left ? DockStyle.Left
                    : value == DockingStyle.Right ? DockStyle.Right : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None;
            }
        }
        public DockVisibility Visibility { get => visibility; set { visibility = value; Visible = value != DockVisibility.Hidden; } }
        public bool DockedAsTabbedDocument { get; set; }
        public Point FloatLocation { get; set; }
        public Size OriginalSize { get; set; }
        public int SavedIndex { get; set; }
        public bool SavedMdiDocument { get; set; }
        public string TabText { get; set; }
        public string Header { get; set; }
        public string Footer { get; set; }
        public List<CustomHeaderButton> CustomHeaderButtons { get; } = new List<CustomHeaderButton>();
    }

    /// <summary>The client area of a dock panel.</summary>
    public class ControlContainer : Panel
    {
    }

    /// <summary>Holds the auto-hidden dock panels of a side of the form.</summary>
    public class AutoHideContainer : Panel
    {
    }
}
