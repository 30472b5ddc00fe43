using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace MITETOR.UI.CommonControls
{
    /// <summary>
    /// The wait form that the splash screen managers of the marketing tool and of P3 (as P3.WaitForm1) show
    /// while data is loaded.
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
