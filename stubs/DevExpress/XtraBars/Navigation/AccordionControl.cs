// Stand-in for DevExpress.XtraBars.Navigation (accordion of groups and items drawn as rows; tile bar and navigation pane as plain containers), written from this repo's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Navigation
{
    public enum ElementStyle { Default, Group, Item }
    public enum AccordionControlDisplayMode { Default, Inline }
    public enum AccordionControlViewType { Standard, HamburgerMenu }
    public enum ScrollBarMode { Default, Auto, Touch, Hidden, Fluent }
    public enum HeaderElementType { Image, Text, HeaderControl, ContextButtons }
    public enum HeaderElementAlignment { Default, Left, Right }

    public class HeaderElementInfo
    {
        public HeaderElementInfo(HeaderElementType elementType) : this(elementType, HeaderElementAlignment.Default) { }
        public HeaderElementInfo(HeaderElementType elementType, HeaderElementAlignment alignment) { ElementType = elementType; Alignment = alignment; }
        public HeaderElementType ElementType { get; }
        public HeaderElementAlignment Alignment { get; }
    }

    public class AccordionElementImageOptions
    {
        public Image Image { get; set; }
        public SvgImage SvgImage { get; set; }
    }

    public class AccordionElementAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
    }

    public class AccordionOptionsHamburgerMenu
    {
        public AccordionControlDisplayMode DisplayMode { get; set; }
    }

    public class AccordionOptionsMinimizing
    {
        public DefaultBoolean AllowMinimizeMode { get; set; }
    }

    /// <summary>The child elements of an accordion or of a group; any change lays the accordion out again.</summary>
    public class AccordionControlElementCollection : Collection<AccordionControlElement>
    {
        private readonly AccordionControl control;
        private readonly AccordionControlElement parent;
        internal AccordionControlElementCollection(AccordionControl control, AccordionControlElement parent) { this.control = control; this.parent = parent; }

        public void AddRange(IEnumerable<AccordionControlElement> elements) { foreach (AccordionControlElement e in elements) Add(e); }

        protected override void InsertItem(int index, AccordionControlElement item)
        {
            item.ParentElement = parent;
            item.OwnerControl = control;
            base.InsertItem(index, item);
            Owner?.RequestLayout();
        }

        protected override void RemoveItem(int index)
        {
            this[index].ParentElement = null;
            this[index].OwnerControl = null;
            base.RemoveItem(index);
            Owner?.RequestLayout();
        }

        protected override void ClearItems()
        {
            foreach (AccordionControlElement e in this) { e.ParentElement = null; e.OwnerControl = null; }
            base.ClearItems();
            Owner?.RequestLayout();
        }

        private AccordionControl Owner => control ?? parent?.AccordionControl;
    }

    /// <summary>A group (expands to show its elements) or an item (clickable) of an accordion.</summary>
    public class AccordionControlElement : Component
    {
        private string text = "";
        private bool expanded, visible = true, headerVisible = true;
        private ElementStyle style;
        private Control headerControl;
        private SuperToolTip superTip;
        internal AccordionControl OwnerControl;
        internal AccordionControlElement ParentElement;

        public AccordionControlElement() { Elements = new AccordionControlElementCollection(null, this); }
        public AccordionControlElement(ElementStyle style) : this() { this.style = style; }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        public string Text { get => text; set { text = value ?? ""; Changed(); } }
        public ElementStyle Style { get => style; set { style = value; Changed(); } }
        public bool Expanded { get => expanded; set { expanded = value; Changed(); } }
        public bool Visible { get => visible; set { visible = value; Changed(); } }
        public bool HeaderVisible { get => headerVisible; set { headerVisible = value; Changed(); } }
        public Control HeaderControl { get => headerControl; set { headerControl = value; Changed(); } }
        public AccordionContentContainer ContentContainer { get; set; }
        public AccordionControlElementCollection Elements { get; }
        /// <summary>
        /// HeaderTemplate and ImageOptions are kept but never used for drawing in this stub.
        /// OnPaint always places the header control at the left of the row and the text after it,
        /// puts a group's arrow at the right and draws no image. DevExpress arranges the image,
        /// text, header control and context buttons in the order this template gives, and shows the
        /// element's image.
        /// </summary>
        public List<HeaderElementInfo> HeaderTemplate { get; } = new List<HeaderElementInfo>();
        public AccordionElementImageOptions ImageOptions { get; } = new AccordionElementImageOptions();
        public AccordionElementAppearance Appearance { get; } = new AccordionElementAppearance();
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set => superTip = value; }

        public AccordionControl AccordionControl => OwnerControl ?? ParentElement?.AccordionControl;

        public event EventHandler Click;

        public void ResetSuperTip() => superTip = null;

        internal bool IsGroup => style == ElementStyle.Group || (style == ElementStyle.Default && Elements.Count > 0);

        internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

        private void Changed() => AccordionControl?.RequestLayout();
    }

    /// <summary>A line between elements.</summary>
    public class AccordionControlSeparator : AccordionControlElement
    {
    }

    /// <summary>The panel shown under an element while it is expanded.</summary>
    public class AccordionContentContainer : Panel
    {
    }

    /// <summary>
    /// Elements as rows from top to bottom: a group row toggles its elements, an item row raises Click; an element's header
    /// control sits at the row's right, its content container below it while it is expanded.
    /// </summary>
    public class AccordionControl : Panel, ISupportInitialize
    {
        private const int RowHeight = 26, Indent = 14;
        private readonly Dictionary<AccordionControlElement, Rectangle> rowBounds = new Dictionary<AccordionControlElement, Rectangle>();
        private readonly ToolTip tip = new ToolTip();
        private int initLock;
        private AccordionControlElement hovered;
        private string toolTip;
        private SuperToolTip superTip;

        public AccordionControl()
        {
            Elements = new AccordionControlElementCollection(this, null);
            AutoScroll = true;
            DoubleBuffered = true;
            BackColor = SystemColors.Window;
        }

        public AccordionControlElementCollection Elements { get; }
        /// <summary>
        /// OptionsHamburgerMenu, OptionsMinimizing, ScrollBarMode, ViewType and StyleController are
        /// stored but never read in this stub. The control therefore always lays out plain rows
        /// with the panel's standard scroll bars. In DevExpress, the hamburger-menu view type and
        /// minimizing change the layout, and a style controller sets the appearance.
        /// </summary>
        public AccordionOptionsHamburgerMenu OptionsHamburgerMenu { get; } = new AccordionOptionsHamburgerMenu();
        public AccordionOptionsMinimizing OptionsMinimizing { get; } = new AccordionOptionsMinimizing();
        public ScrollBarMode ScrollBarMode { get; set; }
        public AccordionControlViewType ViewType { get; set; }
        public IStyleController StyleController { get; set; }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set { superTip = value; ToolTipHelper.Apply(this, toolTip, superTip); } }

        public void ResetSuperTip() => SuperTip = null;

        public void BeginInit() => initLock++;
        public void EndInit() { if (--initLock <= 0) { initLock = 0; RequestLayout(); } }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); RequestLayout(); }
        protected override void OnResize(EventArgs eventargs) { base.OnResize(eventargs); RequestLayout(); }

        internal void RequestLayout()
        {
            if (initLock > 0) return;
            rowBounds.Clear();
            HashSet<Control> placed = new HashSet<Control>();
            int y = AutoScrollPosition.Y, width = ClientSize.Width;
            SuspendLayout();
            foreach (AccordionControlElement element in Elements) Place(element, 0, true, ref y, width, placed);
            // Header controls and content containers of elements that are not shown stay hidden.
            foreach (Control child in Controls)
                if (!placed.Contains(child) && IsElementControl(child)) child.Visible = false;
            AutoScrollMinSize = new Size(0, y - AutoScrollPosition.Y);
            ResumeLayout(false);
            Invalidate();
        }

        private bool IsElementControl(Control child) => child is AccordionContentContainer || AllElements(Elements).Any(e => e.HeaderControl == child);

        private static IEnumerable<AccordionControlElement> AllElements(IEnumerable<AccordionControlElement> elements)
        {
            foreach (AccordionControlElement e in elements)
            {
                yield return e;
                foreach (AccordionControlElement c in AllElements(e.Elements)) yield return c;
            }
        }

        private void Place(AccordionControlElement element, int level, bool shown, ref int y, int width, HashSet<Control> placed)
        {
            if (!shown || !element.Visible) return;
            int left = level * Indent;
            if (element.HeaderVisible)
            {
                int height = element is AccordionControlSeparator ? 7 : RowHeight;
                Rectangle row = new Rectangle(0, y, width, height);
                rowBounds[element] = row;
                if (element.HeaderControl != null)
                {
                    Control hc = element.HeaderControl;
                    if (hc.Parent != this) Controls.Add(hc);
                    hc.Location = new Point(left + 4, y + (height - hc.Height) / 2);
                    hc.Visible = true;
                    placed.Add(hc);
                }
                y += height;
            }
            if (element.ContentContainer != null)
            {
                AccordionContentContainer content = element.ContentContainer;
                if (element.Expanded || !element.HeaderVisible)
                {
                    if (content.Parent != this) Controls.Add(content);
                    content.SetBounds(left + 4, y, Math.Max(20, width - left - 8), content.Height);
                    content.Visible = true;
                    placed.Add(content);
                    y += content.Height;
                }
            }
            bool open = element.Expanded || !element.HeaderVisible;
            foreach (AccordionControlElement child in element.Elements) Place(child, element.HeaderVisible ? level + 1 : level, open, ref y, width, placed);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<AccordionControlElement, Rectangle> pair in rowBounds)
            {
                AccordionControlElement element = pair.Key;
                Rectangle row = pair.Value;
                if (element is AccordionControlSeparator) { e.Graphics.DrawLine(SystemPens.ControlDark, 4, row.Top + 3, row.Width - 4, row.Top + 3); continue; }
                if (element == hovered) e.Graphics.FillRectangle(SystemBrushes.ControlLight, row);
                int level = Level(element);
                int left = level * Indent + 4 + (element.HeaderControl != null ? element.HeaderControl.Width + 4 : 0);
                AppearanceObject appearance = element == hovered && element.Appearance.Hovered.IsFontSet ? element.Appearance.Hovered : element.Appearance.Normal;
                Font font = appearance.IsFontSet ? appearance.Font : element.IsGroup ? new Font(Font, FontStyle.Bold) : Font;
                Color color = appearance.ForeColor.IsEmpty ? ForeColor : appearance.ForeColor;
                if (element.IsGroup)
                {
                    TextRenderer.DrawText(e.Graphics, element.Expanded ? "▾" : "▸", Font, new Rectangle(row.Right - 20, row.Top, 16, row.Height), color, TextFormatFlags.VerticalCenter);
                }
                TextRenderer.DrawText(e.Graphics, element.Text, font, new Rectangle(left, row.Top, row.Width - left - 22, row.Height), color, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }

        private static int Level(AccordionControlElement element)
        {
            int level = 0;
            for (AccordionControlElement p = element.ParentElement; p != null; p = p.ParentElement) if (p.HeaderVisible) level++;
            return level;
        }

        private AccordionControlElement ElementAt(Point p) => rowBounds.FirstOrDefault(r => r.Value.Contains(p)).Key;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            AccordionControlElement element = ElementAt(e.Location);
            if (element == hovered) return;
            hovered = element;
            tip.SetToolTip(this, element?.Hint ?? (element != null && element.SuperTip.Items.Count > 0 ? element.SuperTip.ToString() : toolTip ?? ""));
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hovered = null;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            AccordionControlElement element = ElementAt(e.Location);
            if (element == null || element is AccordionControlSeparator) return;
            if (element.IsGroup || element.ContentContainer != null) element.Expanded = !element.Expanded;
            element.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A group of tiles of a tile bar.</summary>
    public class TileBarGroup : TileGroup
    {
        public Control Control { get; internal set; }
    }

    public class TileBar : TileControl
    {
    }

    /// <summary>A page of a navigation pane.</summary>
    public class NavigationPageBase : Panel
    {
    }

    /// <summary>A container of pages.</summary>
    public class NavigationPane : Panel
    {
    }
}
