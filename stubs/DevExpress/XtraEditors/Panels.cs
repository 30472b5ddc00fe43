// Stand-in for DevExpress.XtraEditors labels, buttons and containers (LabelControl, SimpleButton, DropDownButton, PanelControl, GroupControl, SplitContainerControl, TileControl, ControlNavigator), written from this repo's callers.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// WinForms controls stand in for the DevExpress label, buttons, panels, split container, tile
    /// control and navigator, and many of their members only hold a value. In this stub a
    /// LabelControl with AllowHtmlString strips every tag and draws plain text, while DevExpress
    /// LabelControl renders its supported formatting tags.
    /// </summary>
    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode;
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public bool AllowHtmlString { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }
        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                if (value == LabelAutoSizeMode.Vertical) MaximumSize = new Size(Width, 0);
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Appearance.Options.UseFont && Appearance.IsFontSet && Font != Appearance.Font) Font = Appearance.Font;
            if (AllowHtmlString && base.Text.IndexOf('<') >= 0)
            {
                TextRenderer.DrawText(e.Graphics, System.Text.RegularExpressions.Regex.Replace(base.Text, "<[^>]*>", ""), Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
                return;
            }
            base.OnPaint(e);
        }
        public IStyleController StyleController { get; set; }
        SuperToolTip superTip; string toolTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set { superTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public void ResetSuperTip() => SuperTip = null;
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { UseVisualStyleBackColor = true; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public bool AutoWidthInLayoutControl { get; set; }
        public IStyleController StyleController { get; set; }
        SuperToolTip superTip; string toolTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set { superTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public void ResetSuperTip() => SuperTip = null;
    }

    public class DropDownButton : SimpleButton { }

    public class PanelControl : Panel { }

    public class GroupControl : GroupBox { }

    /// <summary>One side of a <see cref="SplitContainerControl"/>.</summary>
    public class SplitGroupPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SplitContainerControl : SplitContainer
    {
        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
        }
        public new SplitGroupPanel Panel1 { get; }
        public new SplitGroupPanel Panel2 { get; }
        int splitterPosition;
        public int SplitterPosition
        {
            get => SplitterDistance;
            set { splitterPosition = value; ApplySplitterPosition(); }
        }
        void ApplySplitterPosition()
        {
            var max = (Orientation == Orientation.Vertical ? Width : Height) - Panel2MinSize - SplitterWidth;
            if (splitterPosition >= Panel1MinSize && splitterPosition <= max) SplitterDistance = splitterPosition;
        }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (splitterPosition > 0) ApplySplitterPosition(); }
    }

    public class TileItemElement { }
    public class TileItem : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public Collection<TileItemElement> Elements { get; } = new Collection<TileItemElement>();
        SuperToolTip superTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set => superTip = value; }
        public void ResetSuperTip() => SuperTip = null;
    }
    public class TileGroup : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public Collection<TileItem> Items { get; } = new Collection<TileItem>();
    }
    /// <summary>
    /// This stub is a plain FlowLayoutPanel that never draws its Groups, unlike DevExpress
    /// TileControl, which displays its tile groups and items.
    /// </summary>
    public class TileControl : FlowLayoutPanel
    {
        public Collection<TileGroup> Groups { get; } = new Collection<TileGroup>();
    }

    /// <summary>
    /// The empty body draws no navigation buttons in this stub, unlike DevExpress ControlNavigator,
    /// which shows them for its navigated control.
    /// </summary>
    public class ControlNavigator : Control
    {
        public string TextStringFormat { get; set; }
        SuperToolTip superTip; string toolTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set { superTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
    }
}
