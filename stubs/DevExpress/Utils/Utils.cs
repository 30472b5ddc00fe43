// Stand-in for DevExpress.Utils (tool tips, appearance, image collections, small helpers), written from this repo's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum GroupElementLocation { Default, AfterText }
    public enum GroupStyle { Default, Light, Title, Card }

    /// <summary>An entry of a <see cref="SuperToolTip"/>.</summary>
    public abstract class BaseToolTipItem
    {
        public string Text { get; set; }
    }
    public class ToolTipItem : BaseToolTipItem
    {
        public int LeftIndent { get; set; }
    }
    public class ToolTipTitleItem : BaseToolTipItem { }

    public class ToolTipItemCollection : Collection<BaseToolTipItem> { }

    /// <summary>A tool tip made of title and content lines; shown as plain text.</summary>
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public override string ToString() => string.Join(Environment.NewLine, Items.Where(i => !string.IsNullOrEmpty(i.Text)).Select(i => i.Text));
    }

    /// <summary>Shows the tool tips (plain or super) of the stand-in controls through one WinForms tool tip.</summary>
    public static class ToolTipHelper
    {
        static System.Windows.Forms.ToolTip tip;
        public static void Apply(System.Windows.Forms.Control control, string toolTip, SuperToolTip superTip)
        {
            if (tip == null) tip = new System.Windows.Forms.ToolTip();
            var text = superTip?.Items.Count > 0 ? superTip.ToString() : toolTip;
            tip.SetToolTip(control, text ?? "");
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }
    public class TextOptions
    {
        public WordWrap WordWrap { get; set; }
        public VertAlignment VAlignment { get; set; }
    }
    /// <summary>Style values of a control or a part of it; they only keep what is set.</summary>
    public class AppearanceObject
    {
        Font font;
        public Font Font { get => font ?? System.Windows.Forms.Control.DefaultFont; set { font = value; Options.UseFont = value != null; } }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public FontStyle FontStyleDelta { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public bool IsFontSet => font != null;
    }

    /// <summary>Display format of an editor value (FormatString for string.Format).</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
    }

    /// <summary>A list of images (blank placeholders where the code names none).</summary>
    public class ImageCollection : Component
    {
        public List<Image> Images { get; } = new List<Image>();
        public void Clear() => Images.Clear();
    }

    /// <summary>Named SVG images; each image is a blank placeholder.</summary>
    public class SvgImageCollection : Component, ISupportInitialize
    {
        readonly List<KeyValuePair<string, Svg.SvgImage>> images = new List<KeyValuePair<string, Svg.SvgImage>>();
        public SvgImageCollection(IContainer container) { container?.Add(this); }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public void Add(string name, string uri) => images.Add(new KeyValuePair<string, Svg.SvgImage>(name, new Svg.SvgImage()));
        public Svg.SvgImage this[int index] => index >= 0 && index < images.Count ? images[index].Value : null;
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Image settings of a control (images are blank placeholders).</summary>
    public class ImageOptions
    {
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Images { get; set; }
        public Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
    }

    public static class Animator
    {
        public static bool AllowFadeAnimation { get; set; } = true;
    }

    public static class FilesHelper
    {
        /// <summary>Looks for <paramref name="fileName"/> (a relative path) in <paramref name="startPath"/>
        /// and in each of its parent folders; returns the full path found, else an empty string.</summary>
        public static string FindingFileName(string startPath, string fileName)
        {
            var rel = fileName.Replace('\\', Path.DirectorySeparatorChar);
            for (var dir = new DirectoryInfo(startPath); dir != null; dir = dir.Parent)
            {
                var candidate = Path.Combine(dir.FullName, rel);
                if (File.Exists(candidate)) return candidate;
            }
            return string.Empty;
        }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>A vector image; the stand-in keeps no drawing and shows nothing.</summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(SvgImageConverter))]
    public class SvgImage
    {
    }

    /// <summary>Reads a form's .resx entry of an SVG image (text or bytes) as a blank placeholder image.</summary>
    public class SvgImageConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) =>
            sourceType == typeof(string) || sourceType == typeof(byte[]) || base.CanConvertFrom(context, sourceType);
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) =>
            value is string || value is byte[] ? new SvgImage() : base.ConvertFrom(context, culture, value);
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>Marks a component (bar manager, ribbon) that gives editors their context menus.</summary>
    public interface IDXMenuManager { }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
        public void Dispose() { }
    }
}

namespace DevExpress.Utils.Behaviors
{
    public class BehaviorManager : Component, ISupportInitialize
    {
        public BehaviorManager(IContainer container) { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
