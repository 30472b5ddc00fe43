using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace P3
{
    /// <summary>
    /// The wait form that the main window's splashScreenManager1 shows while P3 starts.
    /// </summary>
    public class WaitForm1 : XtraForm
    {
        private LabelControl labelCaption;

        public WaitForm1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelCaption = new LabelControl();
            this.SuspendLayout();
            //
            // labelCaption
            //
            this.labelCaption.Dock = DockStyle.Fill;
            this.labelCaption.Text = "Bitte warten...";
            //
            // WaitForm1
            //
            this.ClientSize = new Size(246, 73);
            this.Controls.Add(this.labelCaption);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "WaitForm1";
            this.ResumeLayout(false);
        }
    }
}
