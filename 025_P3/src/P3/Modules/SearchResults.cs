/*
 * Searches the document index for the text typed in, pressing Enter or clicking the button both
 * run Suchen. Suchen sets the index path to the program folder if none is set yet, then asks for
 * at most AnzahlTreffer hits. It turns each hit's stored text into plain text and binds the list
 * to the grid. A double-click opens only hits whose ContentType names the P3 source; it looks the
 * item up by DocID in AuthProvider.UsedSession and hands it to the hosting Ip3ProjectConnector
 * form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using K3Daten;
using K3ExtendedSearch;
using k3Projects;

namespace P3.Modules
{
    /// <summary>
    /// The "Suche" tile of the main window: searches the index of the documents and project items that the
    /// index service builds in the program folder; the words found are marked with *. A double-click opens a
    /// project item in its project screen.
    /// </summary>
    public class SearchResults : XtraUserControl
    {
        private static string TLS_Suchen = "Suchen";
        private static string TLS_SucheNichtMoeglich = "Die Suche ist nicht möglich: ";
        /// <summary>
        /// Upper limit on the number of hits Suchen asks the index for.
        /// </summary>
        private const int AnzahlTreffer = 100;

        private TextEdit txtSuche;
        private SimpleButton btnSuchen;
        private GridControl gridResults;
        private GridView gridViewResults;

        public SearchResults()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtSuche = new TextEdit { Name = "txtSuche", Dock = DockStyle.Fill };
            txtSuche.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Suchen(); };
            btnSuchen = new SimpleButton { Name = "btnSuchen", Text = TLS_Suchen, Dock = DockStyle.Right, Width = 100 };
            btnSuchen.Click += (s, e) => Suchen();
            PanelControl panelSuche = new PanelControl { Dock = DockStyle.Top, Height = 28 };
            panelSuche.Controls.Add(txtSuche);
            panelSuche.Controls.Add(btnSuchen);

            gridResults = new GridControl { Name = "gridResults", Dock = DockStyle.Fill };
            gridViewResults = new GridView { Name = "gridViewResults" };
            gridResults.MainView = gridViewResults;
            foreach (string[] column in new[] { new[] { "SearchResultTitel", "Titel" }, new[] { "ContentType", "Quelle" }, new[] { "CreationDate", "Datum" }, new[] { "SearchResultText", "Text" } })
            {
                GridColumn gridColumn = new GridColumn { FieldName = column[0], Caption = column[1], Name = "col" + column[0], Visible = true };
                gridColumn.OptionsColumn.AllowEdit = false;
                gridViewResults.Columns.Add(gridColumn);
            }
            gridViewResults.DoubleClick += gridViewResults_DoubleClick;

            Controls.Add(gridResults);
            Controls.Add(panelSuche);
            Name = "SearchResults";
            Text = "Suche";
        }

        private void Suchen()
        {
            // the index service keeps its index in the program folder
            if (string.IsNullOrEmpty(IndexCreator.path))
                IndexCreator.path = streamHelper.AssemblyDirectory;
            try
            {
                // Any exception from the query or from the text conversion goes to the catch
                // below. In that case DataSource is not assigned, so the grid keeps the previous
                // results.
                List<LuceneQueryResult> results = IndexCreator.luceneQueryResults(txtSuche.Text, AnzahlTreffer, "*", "*");
                // the marked text is the hit's stored RTF or HTML: the Text column shows it as a reader sees it
                foreach (LuceneQueryResult result in results)
                    using (RichEditDocumentServer server = new RichEditDocumentServer())
                    {
                        // The stored text is turned into UTF-8 bytes, loaded, and replaced in
                        // place by the server's plain Text. A hit whose SearchResultText is null
                        // throws in GetBytes and ends up in the error message.
                        server.LoadDocument(new MemoryStream(Encoding.UTF8.GetBytes(result.SearchResultText)));
                        result.SearchResultText = server.Text;
                    }
                // The grid rows are the LuceneQueryResult objects themselves; the double-click
                // handler relies on this.
                gridResults.DataSource = results;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, TLS_SucheNichtMoeglich + ex.Message);
            }
        }

        private void gridViewResults_DoubleClick(object sender, EventArgs e)
        {
            LuceneQueryResult result = gridViewResults.GetFocusedRow() as LuceneQueryResult;
            Ip3ProjectConnector connector = FindForm() as Ip3ProjectConnector;
            // Hits from other sources than P3 cannot be opened from here. For P3 hits, DocID is
            // parsed as the item's GUID key.
            if (result == null || connector == null || result.ContentType != IndexCreator.DocumentSearchSource.P3.ToString()) return;
            ProjectBaseTemplate item = AuthProvider.UsedSession.GetObjectByKey<ProjectBaseTemplate>(Guid.Parse(result.DocID));
            // If the key matches no item in the session, the double-click does nothing.
            if (item != null)
                connector.OpenProject(item);
        }
    }
}
