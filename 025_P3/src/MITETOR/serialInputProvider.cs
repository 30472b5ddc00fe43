/*
 * A fixed-size modal prompt with one text box; Enter or OK closes it with DialogResult.OK, Esc or
 * Abbrechen with Cancel, and the caller then reads Serial.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace MITETOR
{
    /// <summary>
    /// Asks for the customer's serial number when xml\sn.sn is missing; OK hands the typed serial on.
    /// </summary>
    public class serialInputProvider : XtraForm
    {
        private LabelControl labelSerial;
        private TextEdit textEditSerial;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public serialInputProvider()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The serial number as typed, without surrounding blanks.
        /// </summary>
        public string Serial
        {
            // A null Text counts as empty, so Serial is never null.
            get { return (textEditSerial.Text ?? string.Empty).Trim(); }
        }

        private void InitializeComponent()
        {
            this.labelSerial = new LabelControl();
            this.textEditSerial = new TextEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            //
            // labelSerial
            //
            this.labelSerial.Location = new Point(12, 15);
            this.labelSerial.Text = "Bitte geben Sie Ihre Seriennummer ein:";
            //
            // textEditSerial
            //
            this.textEditSerial.Location = new Point(12, 38);
            this.textEditSerial.Size = new Size(300, 20);
            //
            // btnOK
            //
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(156, 72);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(237, 72);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Abbrechen";
            //
            // serialInputProvider
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(324, 107);
            this.Controls.Add(this.labelSerial);
            this.Controls.Add(this.textEditSerial);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "serialInputProvider";
            this.Text = "Seriennummer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
