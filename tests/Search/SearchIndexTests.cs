/*
 * Builds the full-text index in a fresh temporary folder from a scratch database and queries it
 * the way a search does. Each test seeds documents or project items, commits, calls
 * CreateLuceneIndexSync on the folder, and queries with luceneQueryResults using a limit of 10 and
 * bold tags as highlight markers. Documents are stored as compressed bytes, so indexing must
 * unpack them and extract their text first. Dispose drops the scratch database and deletes the
 * index folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Datenbank.MySQL;
using DevExpress.Xpo;
using DevExpress.XtraRichEdit;
using K3.Tests.DataModel;
using K3Daten;
using K3ExtendedSearch;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using XmlFiles;
using Xunit;

namespace K3.Tests.Search
{
    /// <summary>
    /// The full-text index as IndexService's timer builds it (IndexCreator.CreateLuceneIndexSync over every
    /// stored document and project item of the database), searched as luceneQueryResults does.
    /// </summary>
    [Collection("DataModel")]
    public class SearchIndexTests : IDisposable
    {
        /// <summary>
        /// xUnit creates one class instance per test, so each test gets its own scratch database
        /// and indexes only its own rows.
        /// </summary>
        readonly ScratchDatabase db = new ScratchDatabase();
        /// <summary>
        /// The Guid suffix gives every instance its own index folder. Dispose deletes it
        /// recursively only if a run created it.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "k3search-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            db.Dispose();
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        /// <summary>A document stored as the program stores one: the file's bytes, compressed.</summary>
        static centralGeneratedDocuments Document(UnitOfWork uow, string name, string ext, byte[] file)
        {
            var doc = new centralGeneratedDocuments(uow) { DocName = name, docExt = ext, docDate = DateTime.Today };
            using (var ms = new MemoryStream(file))
                doc.doc = streamHelper.convertToCompressedByte(ms);
            return doc;
        }

        /// <summary>
        /// A RichEditDocumentServer turns plain text into RTF, so descriptions and document files
        /// carry real RTF markup around the words.
        /// </summary>
        static string Rtf(string text) => new RichEditDocumentServer { Text = text }.RtfText;

        static byte[] RtfFile(string text) => Encoding.ASCII.GetBytes(Rtf(text));

        /// <summary>A one-page PDF with one text line for each of the lines.</summary>
        static byte[] PdfFile(params string[] lines)
        {
            var builder = new PdfDocumentBuilder();
            PdfPageBuilder page = builder.AddPage(PageSize.A4);
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            // Each line is placed 20 points below the previous one, starting at y 700. Two lines
            // sit at 700 and 680, which is enough room at size 12.
            for (int i = 0; i < lines.Length; i++)
                page.AddText(lines[i], 12, new PdfPoint(50, 700 - 20 * i), font);
            return builder.Build();
        }

        [Fact]
        public void TheIndexFindsADocumentByAWordOfItsTextAndNotTheOthers()
        {
            string letterGuid;
            using (UnitOfWork uow = db.NewUnitOfWork())
            {
                var letter = Document(uow, "Einladung", "doc", RtfFile("Einladung zum Segelkurs am Bodensee"));
                // This document's bytes are only a PDF header with no text, and its words exist
                // only in RtfText.
                var invoice = Document(uow, "Rechnung", "pdf", Encoding.ASCII.GetBytes("%PDF-1.4"));
                invoice.RtfText = "Rechnung für den Kletterkurs";
                // This document's words exist only on a real PDF page, so finding it by a word
                // shows that text is extracted from PDF files.
                Document(uow, "Kursrechnung", "pdf", PdfFile("Rechnung 2024-118", "Schweisskurs Grundstufe"));
                new ProjectBaseTemplate(uow) { Headline = "Bootsbau", Description = Rtf("Neue Segel nähen"), CreationDate = DateTime.Today };
                uow.CommitChanges();
                letterGuid = letter.repGuid;
            }

            IndexCreator.CreateLuceneIndexSync(folder);

            // The letter's hit carries its repGuid as DocID and "Documents" as content type, with
            // the query word wrapped in the given tags.
            var hit = Assert.Single(IndexCreator.luceneQueryResults("Segelkurs", 10, "<b>", "</b>"));
            Assert.Equal(letterGuid, hit.DocID);
            Assert.Equal("Einladung", hit.SearchResultTitel);
            Assert.Contains("<b>Segelkurs</b>", hit.SearchResultText);
            Assert.Equal("Documents", hit.ContentType);
            Assert.Equal("Kursrechnung", Assert.Single(IndexCreator.luceneQueryResults("Schweisskurs", 10, "<b>", "</b>")).SearchResultTitel);

            // "Segel" stands as a word only in the project item's description. The letter's
            // "Segelkurs" is not matched, so terms match whole words and not prefixes.
            var item = Assert.Single(IndexCreator.luceneQueryResults("Segel", 10, "<b>", "</b>"));
            Assert.Equal("P3", item.ContentType);
            Assert.Equal("Bootsbau", item.SearchResultTitel);
            Assert.Equal("Neue Segel nähen", item.SearchResultPlainText.Trim());
            Assert.True(IndexCreator.IndexingDone);
        }

        [Fact]
        public void ADocumentWhoseTextCannotBeReadIsLeftOutAndTheRestIndexed()
        {
            using (UnitOfWork uow = db.NewUnitOfWork())
            {
                // These bytes were never compressed, so reading this document's text fails. The
                // run must skip it and still index the other document.
                var broken = new centralGeneratedDocuments(uow) { DocName = "Zerbrochen", docExt = "docx", docDate = DateTime.Today };
                broken.doc = Encoding.ASCII.GetBytes("kein gepacktes Dokument");
                Document(uow, "Anmeldung", "doc", RtfFile("Anmeldung zum Tanzkurs"));
                uow.CommitChanges();
            }

            IndexCreator.CreateLuceneIndexSync(folder);

            // Even the broken document's name finds nothing, so a document whose text fails is
            // left out entirely, title included.
            Assert.Empty(IndexCreator.luceneQueryResults("Zerbrochen", 10, "<b>", "</b>"));
            Assert.Equal("Anmeldung", Assert.Single(IndexCreator.luceneQueryResults("Tanzkurs", 10, "<b>", "</b>")).SearchResultTitel);
        }

        [Fact]
        public void ARunThatFailsOnTheDatabaseLeavesTheIndexFreeForTheNextRun()
        {
            using (UnitOfWork uow = db.NewUnitOfWork())
            {
                Document(uow, "Anmeldung", "doc", RtfFile("Anmeldung zum Tanzkurs"));
                uow.CommitChanges();
            }

            // A timer run whose database login is refused (a wrong password) fails after the index writer was opened.
            SettingsFile settings = new SettingsFileReader().GetSettingsFile(new PersistentSettingFileReader().GetProfileName());
            // The global connection is replaced with one whose password has a suffix appended, so
            // the run fails at login.
            globaleWerte.Instance().dbConnect = new CMySQL(settings.GetServerName(), db.Name, settings.GetDbUser(),
                settings.GetDbPassword() + "-falsch", settings.GetMediaDatabase(), settings.GetDbPort());
            Assert.ThrowsAny<Exception>(() => IndexCreator.CreateLuceneIndexSync(folder));

            // The scratch database's connection is put back before the second run, because the
            // failing one is held by the global instance.
            globaleWerte.Instance().dbConnect = db.Connection;
            // The second run writes to the same folder, so the failed run must not have left the
            // index writer holding it.
            IndexCreator.CreateLuceneIndexSync(folder);
            Assert.Equal("Anmeldung", Assert.Single(IndexCreator.luceneQueryResults("Tanzkurs", 10, "<b>", "</b>")).SearchResultTitel);
        }
    }
}
