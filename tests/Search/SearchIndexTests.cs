using System;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.Xpo;
using DevExpress.XtraRichEdit;
using K3.Tests.DataModel;
using K3Daten;
using K3ExtendedSearch;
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
        readonly ScratchDatabase db = new ScratchDatabase();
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

        static string Rtf(string text) => new RichEditDocumentServer { Text = text }.RtfText;

        static byte[] RtfFile(string text) => Encoding.ASCII.GetBytes(Rtf(text));

        [Fact]
        public void TheIndexFindsADocumentByAWordOfItsTextAndNotTheOthers()
        {
            string letterGuid;
            using (UnitOfWork uow = db.NewUnitOfWork())
            {
                var letter = Document(uow, "Einladung", "doc", RtfFile("Einladung zum Segelkurs am Bodensee"));
                var invoice = Document(uow, "Rechnung", "pdf", Encoding.ASCII.GetBytes("%PDF-1.4"));
                invoice.RtfText = "Rechnung für den Kletterkurs";
                new ProjectBaseTemplate(uow) { Headline = "Bootsbau", Description = Rtf("Neue Segel nähen"), CreationDate = DateTime.Today };
                uow.CommitChanges();
                letterGuid = letter.repGuid;
            }

            IndexCreator.CreateLuceneIndexSync(folder);

            var hit = Assert.Single(IndexCreator.luceneQueryResults("Segelkurs", 10, "<b>", "</b>"));
            Assert.Equal(letterGuid, hit.DocID);
            Assert.Equal("Einladung", hit.SearchResultTitel);
            Assert.Contains("<b>Segelkurs</b>", hit.SearchResultText);
            Assert.Equal("Documents", hit.ContentType);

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
                var broken = new centralGeneratedDocuments(uow) { DocName = "Zerbrochen", docExt = "docx", docDate = DateTime.Today };
                broken.doc = Encoding.ASCII.GetBytes("kein gepacktes Dokument");
                Document(uow, "Anmeldung", "doc", RtfFile("Anmeldung zum Tanzkurs"));
                uow.CommitChanges();
            }

            IndexCreator.CreateLuceneIndexSync(folder);

            Assert.Empty(IndexCreator.luceneQueryResults("Zerbrochen", 10, "<b>", "</b>"));
            Assert.Equal("Anmeldung", Assert.Single(IndexCreator.luceneQueryResults("Tanzkurs", 10, "<b>", "</b>")).SearchResultTitel);
        }
    }
}
