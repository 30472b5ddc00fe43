using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using K3Daten;

namespace MITETOR.Word
{
    /// <summary>
    /// The text editor of the program (one instance, Instance): writes a document for the persons that
    /// globaleWerteTextEditor names (TeilnehmerRecord, or every person of teilnehmerIDListe) and stores it
    /// with "Speichern" as their generated document (centralGeneratedDocuments, RTF); a document written
    /// for an offer becomes an offer document, is attached to the online offer (OfferToConfirm) and marks
    /// the contract's offer as made. Shown in a tab of K3WordEditorWrapper or as a window of its own.
    /// </summary>
    public class K3WordEdit : XtraForm
    {
        private static K3WordEdit instance;
        public RichEditControl richEditControl1 = new RichEditControl { Dock = DockStyle.Fill };
        private readonly SimpleButton btnSave = new SimpleButton { Text = "Speichern", Dock = DockStyle.Bottom };
        private bool severalPersons;

        public static K3WordEdit Instance()
        {
            if (instance == null || instance.IsDisposed)
                instance = new K3WordEdit();
            return instance;
        }

        private K3WordEdit()
        {
            Text = "Texteditor";
            ClientSize = new System.Drawing.Size(760, 560);
            btnSave.Click += btnSave_Click;
            Controls.Add(richEditControl1);
            Controls.Add(btnSave);
        }

        /// <summary>A new document for the person of the address book (globaleWerteTextEditor.TeilnehmerRecord).</summary>
        public void loadFormForAdressbook()
        {
            severalPersons = false;
            globaleWerteTextEditor globText = globaleWerteTextEditor.Instance();
            Text = "Texteditor: " + globText.TeilnehmerRecord?.DisplayName;
            richEditControl1.Text = string.Empty;
        }

        /// <summary>A new document for each person of globaleWerteTextEditor.teilnehmerIDListe (as for an offer to them).</summary>
        public void loadFormForKonfigurationZentraleKurslisteMehrereTNs()
        {
            severalPersons = true;
            globaleWerteTextEditor globText = globaleWerteTextEditor.Instance();
            Text = "Texteditor: " + globText.teilnehmerIDListe.Count + " Empfänger";
            richEditControl1.Text = string.Empty;
        }

        /// <summary>Brings the editor up: in its tab when a wrapper shows it, else as a window.</summary>
        public new void Show(IWin32Window owner)
        {
            if (!TopLevel)
            {
                Visible = true;
                BringToFront();
                return;
            }
            if (Visible) Activate(); else base.Show(owner);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            globaleWerteTextEditor globText = globaleWerteTextEditor.Instance();
            bool offer = globText.formCaller == globaleWerteTextEditor.FormCaller.SendOffer;
            Session session = XpoDefault.Session;
            var persons = severalPersons
                ? globText.teilnehmerIDListe.Select(id => session.GetObjectByKey<tblTeilnehmer>(id)).Where(t => t != null).ToList()
                : new System.Collections.Generic.List<tblTeilnehmer> { globText.TeilnehmerRecord == null ? null : session.GetObjectByKey<tblTeilnehmer>(globText.TeilnehmerRecord.TNID) };
            tblOffersToConfirm onlineOffer = globText.OfferToConfirm == null ? null : session.GetObjectByKey<tblOffersToConfirm>(globText.OfferToConfirm.Id);
            foreach (tblTeilnehmer person in persons.Where(t => t != null))
            {
                centralGeneratedDocuments document = new centralGeneratedDocuments(session);
                document.topic = offer ? "Angebot" : "Dokument";
                document.docExt = ".rtf";
                document.DocName = document.topic + " " + DateTime.Now.ToString("yyyy-MM-dd HHmmss") + document.docExt;
                document.DocumentType = offer || onlineOffer != null ? centralGeneratedDocuments.documentType.Offer : centralGeneratedDocuments.documentType.privat;
                using (MemoryStream text = new MemoryStream(Encoding.UTF8.GetBytes(richEditControl1.RtfText)))
                    document.doc = streamHelper.convertToCompressedByte(text);
                document.RefTotblTeilnehmerGD = person;
                document.docDate = DateTime.Today;
                document.Creator = Datenbank.Login.frm_login.Instance().User;
                document.Save();
                if (onlineOffer != null)
                {
                    onlineOffer.AttachedDocs.Add(document);
                    onlineOffer.Save();
                }
            }
            if (offer && globText.nutzeTarifRecord && globText.TarifRecord != null)
            {
                tblTarifeTeilnehmer tarif = session.GetObjectByKey<tblTarifeTeilnehmer>(globText.TarifRecord.AutoIDNMTeilnehmerTarife);
                tarif.anmeldungGenerated = true;
                tarif.Save();
            }
        }
    }
}
