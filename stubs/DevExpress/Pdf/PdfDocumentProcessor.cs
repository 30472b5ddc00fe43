// Stand-in for DevExpress.Pdf (PdfDocumentProcessor reading the text of a PDF through PdfPig), written from this repo's callers.
using System;
using System.IO;
using System.Linq;
using UglyToad.PdfPig;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace DevExpress.Pdf
{
    public class PdfDocumentProcessor : IDisposable
    {
        private PdfDocument document;

        public void LoadDocument(string path) => LoadDocument(File.ReadAllBytes(path));

        public void LoadDocument(Stream stream)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            LoadDocument(ms.ToArray());
        }

        private void LoadDocument(byte[] data)
        {
            document?.Dispose();
            document = PdfDocument.Open(data);
        }

        /// <summary>The text of all pages, one page after the other.</summary>
        public string Text => GetText();

        public string GetText()
        {
            if (document == null) return string.Empty;
            return string.Join("\r\n", document.GetPages().Select(p => ContentOrderTextExtractor.GetText(p))).Trim();
        }

        public void Dispose()
        {
            document?.Dispose();
            document = null;
        }
    }
}
