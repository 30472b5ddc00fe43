/*
 * A modal amount dialog: the caller sets OriginalBetrag (and SkipAmountchecking if needed), calls
 * loadForm, then shows it. OK checks the spin value and only then fills NeuerBetrag and closes
 * with DialogResult.OK, while Cancel or Esc leaves NeuerBetrag unchanged.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace MITETOR.helperForms
{
    /// <summary>
    /// Dialog that asks for a new amount in place of OriginalBetrag; after OK it stands in NeuerBetrag.
    /// Unless SkipAmountchecking is set, the new amount may not exceed the original one.
    /// </summary>
    public class frmBetragseingabe : XtraForm
    {
        private static string TLS_Betragzuhoch = "Der neue Betrag darf den ursprünglichen Betrag nicht übersteigen.";

        public decimal OriginalBetrag;
        public decimal NeuerBetrag;
        public bool SkipAmountchecking;
        private readonly LabelControl lblOriginal = new LabelControl { AutoSize = true, Dock = DockStyle.Top };
        private readonly SpinEdit spinNeuerBetrag = new SpinEdit { Dock = DockStyle.Top };
        private readonly SimpleButton btnOK = new SimpleButton { Text = "OK" };
        private readonly SimpleButton btnCancel = new SimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };

        public frmBetragseingabe()
        {
            Text = "Betrag eingeben";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(320, 110);
            Padding = new Padding(8);
            spinNeuerBetrag.Name = "spinNeuerBetrag";
            // Two decimals within ±100,000,000, so negative amounts can be entered and pass the
            // upper-bound check.
            spinNeuerBetrag.DecimalPlaces = 2;
            spinNeuerBetrag.Maximum = 100000000;
            spinNeuerBetrag.Minimum = -100000000;
            btnOK.Click += btnOK_Click;
            CancelButton = btnCancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(spinNeuerBetrag);
            Controls.Add(lblOriginal);
            Controls.Add(buttons);
        }

        /// <summary>Shows the original amount and offers it as the new one.</summary>
        public void loadForm()
        {
            // N2 follows the current culture, so 1234.5 shows as 1,234.50 or 1.234,50; without
            // this call the original amount is neither shown nor preset.
            lblOriginal.Text = "Bisheriger Betrag: " + OriginalBetrag.ToString("N2");
            spinNeuerBetrag.Value = OriginalBetrag;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            decimal amount = spinNeuerBetrag.Value;
            // E.g. with an original of 50.00, entering 60.00 shows the message and keeps the
            // dialog open, while 50.00 or -10.00 is accepted; with SkipAmountchecking set, 60.00
            // is accepted too.
            if (!SkipAmountchecking && amount > OriginalBetrag)
            {
                XtraMessageBox.Show(this, TLS_Betragzuhoch);
                return;
            }
            NeuerBetrag = amount;
            DialogResult = DialogResult.OK;
        }
    }
}
