// Stand-in for DevExpress.XtraEditors.ButtonPanel / .ButtonsPanelControl (header buttons of groups and panels), written from this repo's callers.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraEditors.ButtonPanel
{
    /// <summary>The changeable values of a header button.</summary>
    public interface IButtonProperties
    {
        string Caption { get; set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }
        Image Image { get; set; }
        string ToolTip { get; set; }
        object Tag { get; set; }
    }

    public interface IBaseButton
    {
        IButtonProperties Properties { get; }
    }

    /// <summary>A header button; raises no event itself, its owner raises the click.</summary>
    public class BaseButton : IBaseButton, IButtonProperties
    {
        public BaseButton() { }
        public IButtonProperties Properties => this;
        public event EventHandler Changed;
        string caption = ""; bool visible = true; bool enabled = true; bool isChecked;
        public string Caption { get => caption; set { caption = value; OnChanged(); } }
        public bool Visible { get => visible; set { visible = value; OnChanged(); } }
        public bool Enabled { get => enabled; set { enabled = value; OnChanged(); } }
        public bool Checked { get => isChecked; set { isChecked = value; OnChanged(); } }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        SuperToolTip superTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set => superTip = value; }
        /// <summary>Where the owner shows the button, in the owner control's coordinates.</summary>
        public Rectangle Bounds { get; set; }
        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }
}

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    using DevExpress.XtraEditors.ButtonPanel;

    public class ButtonImageOptions
    {
        public Image Image { get; set; }
        public SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
    }

    /// <summary>A button in the header of a layout group.</summary>
    public class GroupBoxButton : BaseButton
    {
        public GroupBoxButton() { }
        public GroupBoxButton(string caption, bool isLeft, ButtonImageOptions imageOptions, XtraBars.Docking2010.ButtonStyle style, string toolTip,
            int width, bool enabled, SuperToolTip superTip, bool useCaption, bool isChecked, bool visible, object tag, int groupIndex)
        {
            Caption = caption; IsLeft = isLeft; ImageOptions = imageOptions ?? new ButtonImageOptions(); Style = style; ToolTip = toolTip; Width = width;
            Enabled = enabled; if (superTip != null) SuperTip = superTip; UseCaption = useCaption; Checked = isChecked; Visible = visible; Tag = tag; GroupIndex = groupIndex;
            // Only the raster picture is copied to Image, and only at construction, so
            // ImageOptions.SvgImage never reaches Image here, whereas DevExpress shows an SVG
            // image set through ImageOptions.
            Image = ImageOptions.Image;
        }
        public bool IsLeft { get; set; }
        public XtraBars.Docking2010.ButtonStyle Style { get; set; }
        public ButtonImageOptions ImageOptions { get; set; } = new ButtonImageOptions();
        public int Width { get; set; } = -1;
        public bool UseCaption { get; set; } = true;
        public int GroupIndex { get; set; } = -1;
    }
}
