using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using K3Daten;

namespace MITETOR.Word
{
    /// <summary>
    /// The text editor of the program (one instance, Instance): writes a document for the persons that
    /// globaleWerteTextEditor names (TeilnehmerRecord, or every person of teilnehmerIDListe) and stores it
    /// with "Speichern" as their generated document (centralGeneratedDocuments, RTF); a document written
    /// for an offer becomes an offer document, is attached to the online offer (OfferToConfirm) and marks
    /// the contract's offer as made. For the configuration (loadFormForKonfiguration) it edits the text
    /// templates stored in centralStorageEngine (.rtf, .doc and .docx documents) instead: a template is
    /// chosen in the list beside the text, added or deleted there, and "Speichern" stores its text as RTF.
    /// Shown in a tab of K3WordEditorWrapper or as a window of its own.
    /// </summary>
    public class K3WordEdit : XtraForm
    {
        private static K3WordEdit instance;
        public RichEditControl richEditControl1 = new RichEditControl { Dock = DockStyle.Fill };
        private readonly SimpleButton btnSave = new SimpleButton { Text = "Speichern", Dock = DockStyle.Bottom };
        private bool severalPersons;
        private bool konfiguration;
        private readonly PanelControl panelControlVorlagen = new PanelControl { Name = "panelControlVorlagen", Dock = DockStyle.Top, Height = 36, Visible = false };
        private readonly SimpleButton btnVorlageNeu = new SimpleButton { Name = "btnVorlageNeu", Text = "Neue Vorlage", Left = 6, Top = 6, Width = 120 };
        private readonly SimpleButton btnVorlageLoeschen = new SimpleButton { Name = "btnVorlageLoeschen", Text = "Vorlage löschen", Left = 132, Top = 6, Width = 120 };
        private readonly GridControl gridControlVorlagen = new GridControl { Name = "gridControlVorlagen", Dock = DockStyle.Left, Width = 280, Visible = false };
        private readonly GridView gridViewVorlagen = new GridView { Name = "gridViewVorlagen" };
        private UnitOfWork uowVorlagen;
        private XPCollection<centralStorageEngine> xpCollectionVorlagen;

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
            btnVorlageNeu.Click += btnVorlageNeu_Click;
            btnVorlageLoeschen.Click += btnVorlageLoeschen_Click;
            gridControlVorlagen.MainView = gridViewVorlagen;
            gridViewVorlagen.Columns.Add(new GridColumn { FieldName = "DocName", Caption = "Vorlage", Visible = true, Width = 200 });
            gridViewVorlagen.Columns.Add(new GridColumn { FieldName = "VersionsID", Caption = "Version", Visible = true, Width = 60 });
            gridViewVorlagen.Columns[1].OptionsColumn.AllowEdit = false;
            gridViewVorlagen.FocusedRowChanged += gridViewVorlagen_FocusedRowChanged;
            panelControlVorlagen.Controls.Add(btnVorlageNeu);
            panelControlVorlagen.Controls.Add(btnVorlageLoeschen);
            Controls.Add(richEditControl1);
            Controls.Add(btnSave);
            Controls.Add(gridControlVorlagen);
            Controls.Add(panelControlVorlagen);
        }

        /// <summary>The text templates (centralStorageEngine entries that are text documents), to edit them.</summary>
        public void loadFormForKonfiguration()
        {
            ShowVorlagen(true);
            Text = "Vorlagen";
            uowVorlagen?.Dispose();
            uowVorlagen = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            xpCollectionVorlagen = new XPCollection<centralStorageEngine>(uowVorlagen, new InOperator("docExt", new[] { ".rtf", ".doc", ".docx", "rtf", "doc", "docx" }));
            gridControlVorlagen.DataSource = xpCollectionVorlagen;
            showVorlage();
        }

        private void ShowVorlagen(bool show)
        {
            konfiguration = show;
            panelControlVorlagen.Visible = show;
            gridControlVorlagen.Visible = show;
        }

        private void gridViewVorlagen_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            showVorlage();
        }

        /// <summary>Shows the text of the chosen template (empty for a new one).</summary>
        private void showVorlage()
        {
            centralStorageEngine vorlage = gridViewVorlagen.GetFocusedRow() as centralStorageEngine;
            if (vorlage == null || vorlage.doc == null)
            {
                richEditControl1.Text = string.Empty;
                return;
            }
            using (RichEditDocumentServer server = new RichEditDocumentServer())
            {
                server.LoadDocument(vorlage.GetMemoryStream());
                richEditControl1.RtfText = server.RtfText;
            }
        }

        private void btnVorlageNeu_Click(object sender, EventArgs e)
        {
            centralStorageEngine vorlage = new centralStorageEngine(uowVorlagen) { DocName = "Neue Vorlage.rtf", docExt = ".rtf" };
            xpCollectionVorlagen.Add(vorlage);
            gridViewVorlagen.FocusedRowHandle = gridViewVorlagen.RowCount - 1;
        }

        private void btnVorlageLoeschen_Click(object sender, EventArgs e)
        {
            centralStorageEngine vorlage = gridViewVorlagen.GetFocusedRow() as centralStorageEngine;
            if (vorlage == null)
                return;
            xpCollectionVorlagen.Remove(vorlage);
            vorlage.Delete();
            uowVorlagen.CommitChanges();
        }

        /// <summary>
        /// Stores the text of the chosen template as RTF, in a new version; the editor writes RTF, so a .doc
        /// or .docx template becomes an .rtf document.
        /// </summary>
        private void saveVorlage()
        {
            centralStorageEngine vorlage = gridViewVorlagen.GetFocusedRow() as centralStorageEngine;
            if (vorlage == null)
                return;
            using (MemoryStream text = new MemoryStream(Encoding.UTF8.GetBytes(richEditControl1.RtfText)))
                vorlage.doc = streamHelper.convertToCompressedByte(text);
            vorlage.DocName = Path.ChangeExtension(vorlage.DocName, ".rtf");
            vorlage.docExt = ".rtf";
            vorlage.VersionsID = vorlage.VersionsID + 1;
            uowVorlagen.CommitChanges();
        }

        /// <summary>A new document for the person of the address book (globaleWerteTextEditor.TeilnehmerRecord).</summary>
        public void loadFormForAdressbook()
        {
            ShowVorlagen(false);
            severalPersons = false;
            globaleWerteTextEditor globText = globaleWerteTextEditor.Instance();
            Text = "Texteditor: " + globText.TeilnehmerRecord?.DisplayName;
            richEditControl1.Text = string.Empty;
        }

        /// <summary>A new document for each person of globaleWerteTextEditor.teilnehmerIDListe (as for an offer to them).</summary>
        public void loadFormForKonfigurationZentraleKurslisteMehrereTNs()
        {
            ShowVorlagen(false);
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
            if (konfiguration)
            {
                saveVorlage();
                return;
            }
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
