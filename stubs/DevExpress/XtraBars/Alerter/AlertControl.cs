// Stand-in for DevExpress.XtraBars.Alerter (small alert windows at a corner of the screen that close by themselves), written from this repo's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public enum AlertFormLocation { TopLeft, TopRight, BottomLeft, BottomRight }

    public class AlertInfo
    {
        public AlertInfo(string caption, string text, Image image) { Caption = caption; Text = text; Image = image; }
        public string Caption { get; }
        public string Text { get; }
        public Image Image { get; }
        public object Tag { get; set; }
    }

    /// <summary>Shows each alert in a small window at the chosen screen corner; it closes after seven seconds or on a click.</summary>
    public class AlertControl : Component
    {
        public bool AllowHtmlText { get; set; }
        public AlertFormLocation FormLocation { get; set; } = AlertFormLocation.BottomRight;
        /// <summary>
        /// ShowPinButton is kept but never read, so no pin button appears; DevExpress adds one to
        /// each alert window when it is true.
        /// </summary>
        public bool ShowPinButton { get; set; } = true;
        private const int AutoFormDelay = 7000;

        public void Show(Form owner, AlertInfo info)
        {
            Form alert = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                Size = new Size(320, 120),
                Text = Plain(info.Caption),
                Tag = info.Tag,
            };
            Label text = new Label { Dock = DockStyle.Fill, Text = Plain(info.Text), Padding = new Padding(6) };
            if (info.Image != null) alert.Controls.Add(new PictureBox { Image = info.Image, Dock = DockStyle.Left, Width = info.Image.Width + 8, SizeMode = PictureBoxSizeMode.CenterImage });
            alert.Controls.Add(text);
            text.BringToFront();
            text.Click += (s, e) => alert.Close();
            Rectangle area = Screen.FromControl(owner ?? (Control)alert).WorkingArea;
            bool right = FormLocation == AlertFormLocation.TopRight || FormLocation == AlertFormLocation.BottomRight;
            bool top = FormLocation == AlertFormLocation.TopLeft || FormLocation == AlertFormLocation.TopRight;
            // Each alert is placed at the same corner spot, so alerts shown together overlap,
            // whereas DevExpress stacks them.
            alert.Location = new Point(right ? area.Right - alert.Width - 8 : area.Left + 8, top ? area.Top + 8 : area.Bottom - alert.Height - 8);
            Timer timer = new Timer { Interval = Math.Max(1, AutoFormDelay) };
            timer.Tick += (s, e) => alert.Close();
            alert.FormClosed += (s, e) => timer.Dispose();
            timer.Start();
            alert.Show(owner);
        }

        /// <summary>HTML text loses its tags; line breaks stay.</summary>
        private string Plain(string text)
        {
            if (!AllowHtmlText || string.IsNullOrEmpty(text)) return text ?? "";
            string withBreaks = Regex.Replace(text, @"<\s*/?\s*br\s*/?\s*>", "\n", RegexOptions.IgnoreCase);
            return WebUtility.HtmlDecode(Regex.Replace(withBreaks, "<[^>]*>", ""));
        }
    }
}
