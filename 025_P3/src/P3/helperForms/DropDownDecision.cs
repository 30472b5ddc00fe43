using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace P3.helperForms
{
    /// <summary>
    /// Dialog that lets the user pick one of the entries of comboList; the pick stands in selectedValue
    /// after OK (null when the dialog is left otherwise).
    /// </summary>
    public class DropDownDecision : XtraForm
    {
        public List<string> comboList = new List<string>();
        public string selectedValue;
        private readonly ComboBoxEdit cboDecision = new ComboBoxEdit { Dock = DockStyle.Top };
        private readonly SimpleButton btnOK = new SimpleButton { Text = "OK" };

        public DropDownDecision()
        {
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(300, 80);
            Padding = new Padding(8);
            cboDecision.Name = "cboDecision";
            cboDecision.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            btnOK.Click += (s, e) => { selectedValue = cboDecision.EditValue?.ToString(); DialogResult = DialogResult.OK; };
            AcceptButton = btnOK;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnOK);
            Controls.Add(cboDecision);
            Controls.Add(buttons);
        }

        /// <summary>Fills the choice from comboList with the entry at the index preselected.</summary>
        public void loadForm(int selectedIndex)
        {
            cboDecision.Properties.Items.Clear();
            cboDecision.Properties.Items.AddRange(comboList.ToArray());
            if (selectedIndex >= 0 && selectedIndex < comboList.Count)
                cboDecision.EditValue = comboList[selectedIndex];
        }
    }
}
