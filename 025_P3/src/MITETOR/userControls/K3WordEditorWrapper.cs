using System.Windows.Forms;
using DevExpress.XtraEditors;
using MITETOR.Word;

namespace MITETOR.userControls
{
    /// <summary>
    /// The text editor (K3WordEdit) as a tab: the shared editor shown inside this control.
    /// </summary>
    public class K3WordEditorWrapper : XtraUserControl
    {
        public K3WordEditorWrapper()
        {
            Text = "Texteditor";
            K3WordEdit editor = K3WordEdit.Instance();
            editor.Hide();
            editor.TopLevel = false;
            editor.FormBorderStyle = FormBorderStyle.None;
            editor.Dock = DockStyle.Fill;
            Controls.Add(editor);
            editor.Visible = true;
        }
    }

    /// <summary>
    /// The text editor as a tab for documents to several persons of a list (an offer to them).
    /// </summary>
    public class K3WordEditorWrapperCentralKursListe : K3WordEditorWrapper
    {
        public K3WordEditorWrapperCentralKursListe()
        {
            Text = "Texteditor (Empfängerliste)";
        }
    }
}
