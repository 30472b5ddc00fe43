/*
 * A modal editor that loads the given text into a RichEditControl and, on OK, stores its RTF in
 * RTFText before closing with DialogResult.OK; Cancel or Esc leaves RTFText null.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;

namespace MITETOR.helperForms
{
    /// <summary>
    /// Dialog that edits the description of an order line; it reads RTF, HTML or plain text and gives
    /// the text back as RTF (RTFText) after OK.
    /// </summary>
    public class ProductsEditForm : XtraForm
    {
        public string RTFText;
        private readonly RichEditControl richEditControl1 = new RichEditControl { Dock = DockStyle.Fill };
        private readonly SimpleButton btnOK = new SimpleButton { Text = "OK" };
        private readonly SimpleButton btnCancel = new SimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };

        public ProductsEditForm(string text)
        {
            Text = "Beschreibung bearbeiten";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(560, 360);
            // The format is judged by the first character: "{" is read as RTF, "<" as HTML,
            // anything else as plain text; e.g. "<b>Tee</b>" comes back as RTF with bold text.
            if (string.IsNullOrEmpty(text))
                richEditControl1.Text = string.Empty;
            else if (text.StartsWith("{"))
                richEditControl1.RtfText = text;
            else if (text.StartsWith("<"))
                richEditControl1.HtmlText = text;
            else
                richEditControl1.Text = text;
            // btnOK has no DialogResult of its own, so the handler sets the form's after copying
            // the text, which closes the dialog.
            btnOK.Click += (s, e) => { RTFText = richEditControl1.RtfText; DialogResult = DialogResult.OK; };
            CancelButton = btnCancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(richEditControl1);
            Controls.Add(buttons);
        }
    }
}
