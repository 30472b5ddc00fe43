/*
 * Extracts text from a centralGeneratedDocuments record by switching on its docExt value, which
 * may be given with or without a leading dot. Word files are loaded into a DevExpress
 * RichEditDocumentServer and PDFs into a PdfDocumentProcessor. For PDFs a non-empty RtfText takes
 * precedence, and for images it is the only source. GetTextFromDoc returns HTML for Word input and
 * GetPlainTextFromDoc returns plain text. Both return an empty string for null input or an
 * unmatched extension.
 */
using System;
using System.Linq;
using K3Daten;
using DevExpress.XtraRichEdit;
using DevExpress.Pdf;


using System.Net.Http;
using System.Security;
using System.Linq.Expressions;

namespace ConvertToText
{
    public static class centralDocExtension
    {
        /// <summary>
        /// Word documents are returned as markup through HtmlText, while PDFs and images may return
        /// the stored RtfText as is. Cases are exact, case-sensitive string matches, so values such
        /// as "PDF" or ".Docx" match nothing and yield an empty string.
        /// </summary>
        public static String GetTextFromDoc(this centralGeneratedDocuments value)
        {
            if (value is null)
                return string.Empty;

            // Stays empty when no case matches or when an image has no stored RtfText.
            string text = string.Empty;

            switch (value.docExt)
            {
                //In diesen Fällen habe ich das Dokument noch vorliegen und kann die Inhalte auslesen. Dokumente mit Text wie PDF oder Word Word
                case "doc":
                case ".doc":

                    // The using block disposes the server right after HtmlText is read, so the
                    // text has to be taken inside the block.
                    using (RichEditDocumentServer richServer = new RichEditDocumentServer())
                    {
                        richServer.LoadDocument(value.GetMemoryStream());
                        text = richServer.HtmlText;
                    }
                    break;

                case "docx":
                case ".docx":
                    using (RichEditDocumentServer richServer = new RichEditDocumentServer())
                    {
                        // The .docx branch reads its content from GetMemoryStreamDocX, while .doc
                        // uses GetMemoryStream; that call is the only difference between the two
                        // branches.
                        richServer.LoadDocument(value.GetMemoryStreamDocX());
                        text = richServer.HtmlText;
                    }
                    break;

                case "pdf":
                case ".pdf":
                    // Stored RtfText is preferred, so the PDF is parsed only when no text was
                    // saved; an empty string counts as missing.
                    if (!String.IsNullOrEmpty(value.RtfText))
                    {
                        text = value.RtfText;
                    }
                    else
                    {
                        using (PdfDocumentProcessor pdfServer = new PdfDocumentProcessor())
                        {
                            pdfServer.LoadDocument(value.GetMemoryStream());
                            text = pdfServer.GetText();
                        }
                    }
                    break;

                case "tif":
                case "tiff":
                case ".tif":
                case ".tiff":
                case ".bmp":
                case "bmp":
                case ".png":
                case "png":
                case ".jpg":
                case "jpg":
                case ".jpeg":
                case "jpeg":

                    // Image content is not parsed here, so only previously stored RtfText is
                    // returned.
                    if (!String.IsNullOrEmpty(value.RtfText))
                        text = value.RtfText;

                    break;
            }
            return text;
        }

        // Plain Text extract from Document
        public static String GetPlainTextFromDoc(this centralGeneratedDocuments value)
        {
            // Uses the same dispatch as GetTextFromDoc, but the Word branches read Text instead of
            // HtmlText, which gives unformatted content.
            if (value is null)
                return string.Empty;

            string text = string.Empty;

            switch (value.docExt)
            {
                //In diesen Fällen habe ich das Dokument noch vorliegen und kann die Inhalte auslesen. Dokumente mit Text wie PDF oder Word Word
                case "doc":
                case ".doc":
                    using (RichEditDocumentServer richServer = new RichEditDocumentServer())
                    {
                        richServer.LoadDocument(value.GetMemoryStream());
                        text = richServer.Text;
                    }
                    break;

                case "docx":
                case ".docx":
                    using (RichEditDocumentServer richServer = new RichEditDocumentServer())
                    {
                        richServer.LoadDocument(value.GetMemoryStreamDocX());
                        text = richServer.Text;
                    }
                    break;

                case "pdf":
                case ".pdf":
                    // As in GetTextFromDoc, a non-empty RtfText skips PDF parsing and is returned
                    // unchanged.
                    if (!String.IsNullOrEmpty(value.RtfText))
                    {
                        text = value.RtfText;
                    }
                    else
                    {
                        using (PdfDocumentProcessor pdfServer = new PdfDocumentProcessor())
                        {
                            pdfServer.LoadDocument(value.GetMemoryStream());
                            text = pdfServer.GetText();
                        }
                    }
                    break;

                // Unlike GetTextFromDoc, images never use RtfText here. The tif and tiff cases
                // break with an empty result, and bmp, png and jpg have no case, so they also
                // return empty.
                case "tif":
                case "tiff":
                case ".tif":
                case ".tiff":
                    break;
            }
            return text;
        }
    }


}
