// Stand-in for DevExpress.XtraRichEdit (non-visual document server converting RTF, HTML, MHT, DOC, DOCX and plain text), written from this repo's callers.
using System;
using System.IO;
using System.Text;
using DevExpress.XtraRichEdit.Internal;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, Mht, OpenXml, Doc }

    /// <summary>Holds one document as paragraphs of formatted runs and gives it out as RTF, HTML or text.</summary>
    public class RichEditDocumentServer : IDisposable
    {
        internal TextDocument Model = new TextDocument();
        private API.Native.Document _document;

        public API.Native.Document Document => _document ?? (_document = new API.Native.Document(this));

        public string Text { get => TextFormat.Write(Model); set => Model = TextFormat.Read(value); }
        public string RtfText { get => RtfFormat.Write(Model); set => Model = RtfFormat.Read(value); }
        public string HtmlText { get => HtmlFormat.Write(Model); set => Model = HtmlFormat.Read(value); }

        public bool CreateNewDocument(bool raiseInvalidOperation = false)
        {
            Model = new TextDocument();
            return true;
        }

        public bool LoadDocument(Stream stream) => LoadDocument(stream, DocumentFormat.Undefined);

        public bool LoadDocument(Stream stream, DocumentFormat format)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            byte[] data = ms.ToArray();
            if (format == DocumentFormat.Undefined)
                format = DocumentFormats.Detect(data);
            switch (format)
            {
                case DocumentFormat.Rtf: Model = RtfFormat.Read(DocumentFormats.DecodeText(data)); break;
                case DocumentFormat.Html: Model = HtmlFormat.Read(DocumentFormats.DecodeText(data)); break;
                case DocumentFormat.Mht: Model = HtmlFormat.Read(MhtFormat.ExtractHtml(DocumentFormats.DecodeText(data))); break;
                case DocumentFormat.OpenXml: Model = DocxFormat.Read(data); break;
                case DocumentFormat.Doc:
                    Model = DocumentFormats.Detect(data) == DocumentFormat.Rtf ? RtfFormat.Read(DocumentFormats.DecodeText(data)) : DocFormat.Read(data);
                    break;
                default: Model = TextFormat.Read(DocumentFormats.DecodeText(data)); break;
            }
            return true;
        }

        /// <summary>
        /// Dispose has an empty body in this stub, while in DevExpress disposing the server
        /// releases its document model.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>Turns text of a given format into a document model.</summary>
    public class StringEditValueToDocumentModelConverter
    {
        private readonly DocumentFormat format;
        public StringEditValueToDocumentModelConverter(DocumentFormat format, Encoding encoding) { this.format = format; }

        public void ConvertToDocumentModel(Model.DocumentModel model, object value)
        {
            string text = value as string ?? (value is byte[] b ? DocumentFormats.DecodeText(b) : Convert.ToString(value));
            switch (format)
            {
                case DocumentFormat.Rtf: model.Content = RtfFormat.Read(text); break;
                case DocumentFormat.Html: model.Content = HtmlFormat.Read(text); break;
                case DocumentFormat.Mht: model.Content = HtmlFormat.Read(MhtFormat.ExtractHtml(text)); break;
                default: model.Content = TextFormat.Read(text); break;
            }
        }
    }

    /// <summary>Writes a document model as text of a given format.</summary>
    public class DocumentModelToStringConverter
    {
        private readonly DocumentFormat format;
        public DocumentModelToStringConverter(DocumentFormat format, Encoding encoding) { this.format = format; }

        public object ConvertToEditValue(Model.DocumentModel model)
        {
            switch (format)
            {
                case DocumentFormat.Rtf: return RtfFormat.Write(model.Content);
                case DocumentFormat.Html: return HtmlFormat.Write(model.Content);
                default: return TextFormat.Write(model.Content);
            }
        }
    }

    /// <summary>A rich text box that holds its text as RTF; RtfText and HtmlText read and write its text in those formats.</summary>
    public class RichEditControl : System.Windows.Forms.RichTextBox
    {
        /// <summary>
        /// The getter builds RTF from the box's plain Text, so any formatting shown in the box is
        /// dropped. The setter keeps only the plain text of the given RTF. In DevExpress,
        /// RichEditControl is its own control rather than a RichTextBox, and its RtfText carries
        /// the document's formatting both ways.
        /// </summary>
        public string RtfText
        {
            get { using (var server = new RichEditDocumentServer()) { server.Text = Text; return server.RtfText; } }
            set { using (var server = new RichEditDocumentServer()) { server.RtfText = value ?? ""; Text = server.Text; } }
        }
        /// <summary>
        /// HTML is likewise built from, and reduced to, the box's plain text in this stub.
        /// </summary>
        public string HtmlText
        {
            get { using (var server = new RichEditDocumentServer()) { server.Text = Text; return server.HtmlText; } }
            set { using (var server = new RichEditDocumentServer()) { server.HtmlText = value ?? ""; Text = server.Text; } }
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>The document of a server: its content as plain text or RTF.</summary>
    public class Document
    {
        private readonly RichEditDocumentServer server;
        internal Document(RichEditDocumentServer server) { this.server = server; }

        public string Text { get => server.Text; set => server.Text = value; }
        public string RtfText { get => server.RtfText; set => server.RtfText = value; }
    }
}

namespace DevExpress.XtraRichEdit.Model
{
    public class DocumentModel
    {
        internal TextDocument Content = new TextDocument();
        public DocumentModel(DocumentFormatsDependencies dependencies) { }
    }
}
