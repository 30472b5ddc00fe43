/*
 * Gathers every document attached to any item of one project into ProjectDocument pairs and shows
 * them in a read-only grid, newest docDate first. A double-click passes the row's stored bytes
 * through streamHelper.Decompress, writes the result into the user's temporary folder and hands
 * that path to the shell. If the shell cannot open the file, the exception message is shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// The documents of a project: those attached to its items (centralGeneratedDocuments), with the
    /// item they belong to. A double click writes the document to the temporary folder and opens it.
    /// </summary>
    public class FileViewer : XtraUserControl
    {
        private readonly GridControl gridControlDocs = new GridControl();
        private readonly GridView gridViewDocs = new GridView();

        public FileViewer(Projects project)
        {
            gridControlDocs.MainView = gridViewDocs;
            gridControlDocs.Dock = DockStyle.Fill;
            int index = 0;
            // The dotted field names reach into ProjectDocument's Document and Item, so each row
            // shows the document's fields and those of its item.
            foreach (string[] column in new[] { new[] { "Document.DocName", "Dokument" }, new[] { "Document.docDate", "Datum" }, new[] { "Document.Creator", "Erstellt von" }, new[] { "Item.TemplateNumber", "Eintrag" }, new[] { "Item.Headline", "Titel" } })
                gridViewDocs.Columns.Add(new GridColumn { FieldName = column[0], Caption = column[1], VisibleIndex = index++, OptionsColumn = { AllowEdit = false } });
            gridViewDocs.DoubleClick += gridViewDocs_DoubleClick;
            Controls.Add(gridControlDocs);

            List<ProjectDocument> documents = new List<ProjectDocument>();
            // Each item's AttachedDocs are paired with that item, so a document attached to two
            // items appears once per item.
            foreach (ProjectBaseTemplate item in project.ProjectItems)
                documents.AddRange(item.AttachedDocs.Select(d => new ProjectDocument { Document = d, Item = item }));
            gridControlDocs.DataSource = documents.OrderByDescending(d => d.Document.docDate).ToList();
        }

        private void gridViewDocs_DoubleClick(object sender, EventArgs e)
        {
            ProjectDocument selected = gridViewDocs.GetFocusedRow() as ProjectDocument;
            // A double-click without a focused row, or on a document without stored bytes, does
            // nothing.
            if (selected?.Document.doc == null) return;
            // The file is named after DocName, or when that is null after topic plus docExt, for
            // example "Angebot" and ".pdf" giving "Angebot.pdf". A file of the same name in the
            // temporary folder is overwritten.
            string file = Path.Combine(Path.GetTempPath(), selected.Document.DocName ?? (selected.Document.topic + selected.Document.docExt));
            using (MemoryStream compressed = new MemoryStream(selected.Document.doc))
                File.WriteAllBytes(file, streamHelper.Decompress(compressed));
            try
            {
                // Starting a file path opens it with the program associated with its extension.
                System.Diagnostics.Process.Start(file);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message);
            }
        }

        /// <summary>A document with the project item it is attached to.</summary>
        public class ProjectDocument
        {
            public centralGeneratedDocuments Document { get; set; }
            public ProjectBaseTemplate Item { get; set; }
        }
    }
}
