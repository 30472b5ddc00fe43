// Stand-in for DevExpress.XtraEditors (forms, message box, global settings), written from this repo's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum AnimationMode { Default, EnableAll, UserPreferred }
    public enum PopupAnimation { Default, System, None, Fade, Slide }
    public enum ScrollUIMode { Default, Desktop, Touch, Fluent }
    [Flags] public enum SettingsCompatibilityMode { Default = 0, Grid = 1, TreeList = 2 }
    public enum FormBorderEffect { Default, None, Shadow, Glow }
    public enum ImageAlignToText { None, LeftCenter, RightCenter }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
    public enum PopupWidthMode { Default, ContentWidth }
    public enum FindPanelBehavior { Default, Filter, Search }
    public enum ColumnFilterPopupMode { Default, Classic, Excel }

    /// <summary>A control that gives editors their look (the layout control); the stand-in keeps only the link.</summary>
    public interface IStyleController { }

    /// <summary>A control that a <see cref="SearchControl"/> filters by the text typed into it.</summary>
    public interface ISearchControlClient
    {
        void ApplyFindFilter(string text);
    }

    public class FormIconOptions
    {
        public bool ShowIcon { get; set; } = true;
        public Image Image { get; set; }
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(); }
        public FormIconOptions IconOptions { get; }
        public bool AllowMdiBar { get; set; }
        public bool ShowMdiChildCaptionInParentTitle { get; set; }
        public FormBorderEffect FormBorderEffect { get; set; }
        protected override void OnLoad(EventArgs e)
        {
            ShowIcon = IconOptions.ShowIcon;
            // Only a Bitmap becomes the window icon, and only at load; any other Image, or a
            // conversion that throws, leaves the standard Form icon. DevExpress's FormIconOptions
            // also takes an SVG image, which this stub has no place for.
            if (IconOptions.Image is Bitmap b) { try { Icon = Icon.FromHandle(b.GetHicon()); } catch (Exception) { } }
            base.OnLoad(e);
        }
    }

    public class XtraUserControl : UserControl { }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl() { AutoScroll = true; }
    }

    /// <summary>Message box: hands on to the WinForms message box.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }

    /// <summary>Application-wide settings of the controls; they only keep their values.</summary>
    public static class WindowsFormsSettings
    {
        public static DefaultBoolean AllowDefaultSvgImages { get; set; }
        public static bool AllowDpiScale { get; set; } = true;
        public static DefaultBoolean AllowHoverAnimation { get; set; }
        public static AnimationMode AnimationMode { get; set; }
        public static ColumnFilterPopupMode ColumnFilterPopupMode { get; set; }
        public static DefaultBoolean CompactUIMode { get; set; }
        public static SettingsCompatibilityMode DefaultSettingsCompatibilityMode { get; set; }
        public static FindPanelBehavior FindPanelBehavior { get; set; }
        public static DefaultBoolean OptimizeRemoteConnectionPerformance { get; set; }
        public static PopupAnimation PopupAnimation { get; set; }
        public static ScrollUIMode ScrollUIMode { get; set; }
        public static bool DirectXPaint { get; private set; }
        /// <summary>
        /// Only sets the flag; nothing here paints with DirectX, while DevExpress switches its
        /// controls to DirectX rendering.
        /// </summary>
        public static void ForceDirectXPaint() => DirectXPaint = true;
    }

    /// <summary>Save-file dialog: hands on to the WinForms one.</summary>
    public class XtraSaveFileDialog : Component
    {
        readonly SaveFileDialog dialog = new SaveFileDialog();
        public string FileName { get => dialog.FileName; set => dialog.FileName = value; }
        public DialogResult ShowDialog(IWin32Window owner) => dialog.ShowDialog(owner);
        protected override void Dispose(bool disposing) { if (disposing) dialog.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    public static class SimplePopupBaseForm
    {
        public static bool ForceRemotingCompatibilityMode { get; set; }
    }
}
