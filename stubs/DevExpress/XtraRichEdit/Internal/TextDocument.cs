// Stand-in for DevExpress.XtraRichEdit.Internal (document model of paragraphs and runs; plain text, RTF, HTML and MHT readers and writers), written from this repo's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using HtmlAgilityPack;

namespace DevExpress.XtraRichEdit.Internal
{
    /// <summary>
    /// Reads plain text, RTF, HTML and MHT into a small model of paragraphs whose runs carry only
    /// bold, italic, underline or a picture, and writes that model back out. The DevExpress rich
    /// edit document also keeps fonts, colors, tables, styles and more, and all of that is lost
    /// here. Detect names the format from the first bytes, DecodeText turns bytes into a string,
    /// and MhtFormat only pulls the HTML part out as a string. TextParagraph.Add merges
    /// neighbouring runs of equal format, so run boundaries do not follow the source.
    /// </summary>
    public class DocumentFormatsDependencies
    {
        public static readonly DocumentFormatsDependencies Empty = new DocumentFormatsDependencies();
    }

    internal class TextRun
    {
        public string Text = "";
        public bool Bold, Italic, Underline;
        public byte[] Image;
        public string ImageType; // "png", "jpeg", "emf", "wmf"
        public bool SameFormat(TextRun o) => o.Image == null && Image == null && o.Bold == Bold && o.Italic == Italic && o.Underline == Underline;
    }

    internal class TextParagraph
    {
        public List<TextRun> Runs = new List<TextRun>();
        public string Text => string.Concat(Runs.Select(r => r.Text));

        public void Add(TextRun run)
        {
            if (run.Image == null && run.Text.Length == 0) return;
            TextRun last = Runs.LastOrDefault();
            if (last != null && last.SameFormat(run)) last.Text += run.Text;
            else Runs.Add(run);
        }
    }

    /// <summary>A document: paragraphs of runs, each run plain, bold, italic, underlined or a picture.</summary>
    internal class TextDocument
    {
        public List<TextParagraph> Paragraphs = new List<TextParagraph>();
        public TextParagraph Last { get { if (Paragraphs.Count == 0) Paragraphs.Add(new TextParagraph()); return Paragraphs[Paragraphs.Count - 1]; } }
        public void NewParagraph()
        {
            if (Paragraphs.Count == 0) Paragraphs.Add(new TextParagraph());
            Paragraphs.Add(new TextParagraph());
        }
    }

    internal static class DocumentFormats
    {
        public static DocumentFormat Detect(byte[] data)
        {
            if (data.Length >= 4 && data[0] == 0xD0 && data[1] == 0xCF && data[2] == 0x11 && data[3] == 0xE0) return DocumentFormat.Doc;
            if (data.Length >= 2 && data[0] == (byte)'P' && data[1] == (byte)'K') return DocumentFormat.OpenXml;
            string head = DecodeText(data.Take(2048).ToArray()).TrimStart('\uFEFF', ' ', '\r', '\n', '\t');
            if (head.StartsWith("{\\rtf", StringComparison.Ordinal)) return DocumentFormat.Rtf;
            if (head.StartsWith("MIME-Version", StringComparison.OrdinalIgnoreCase) || head.IndexOf("multipart/related", StringComparison.OrdinalIgnoreCase) >= 0) return DocumentFormat.Mht;
            if (head.StartsWith("<", StringComparison.Ordinal)) return DocumentFormat.Html;
            return DocumentFormat.PlainText;
        }

        /// <summary>UTF-8 (with or without BOM) or UTF-16 by BOM; bytes that are no valid UTF-8 are read as Windows-1252.</summary>
        public static string DecodeText(byte[] data)
        {
            if (data.Length >= 2 && data[0] == 0xFF && data[1] == 0xFE) return Encoding.Unicode.GetString(data, 2, data.Length - 2);
            if (data.Length >= 2 && data[0] == 0xFE && data[1] == 0xFF) return Encoding.BigEndianUnicode.GetString(data, 2, data.Length - 2);
            int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            try { return new UTF8Encoding(false, true).GetString(data, start, data.Length - start); }
            catch (DecoderFallbackException) { return Encoding.GetEncoding(1252).GetString(data); }
        }
    }

    internal static class TextFormat
    {
        public static TextDocument Read(string text)
        {
            TextDocument doc = new TextDocument();
            if (string.IsNullOrEmpty(text)) return doc;
            foreach (string line in text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
                doc.Paragraphs.Add(new TextParagraph { Runs = { new TextRun { Text = line } } });
            return doc;
        }

        public static string Write(TextDocument doc) => string.Join("\r\n", doc.Paragraphs.Select(p => p.Text));
    }

    /// <summary>A small RTF reader and writer: paragraphs, line breaks, tabs, bold, italic, underline, Unicode and pictures.</summary>
    internal static class RtfFormat
    {
        /// <summary>
        /// Everything inside a group opened by one of these words is skipped, so font and color
        /// tables, headers, footers, footnotes, comments, embedded objects and bookmarks are
        /// dropped; a DevExpress rich edit document keeps headers, footers, footnotes and comments.
        /// </summary>
        private static readonly HashSet<string> SkippedDestinations = new HashSet<string>
        {
            "fonttbl", "colortbl", "stylesheet", "info", "header", "footer", "headerl", "headerr", "headerf", "footerl", "footerr", "footerf",
            "listtable", "listoverridetable", "rsidtbl", "generator", "xmlnstbl", "themedata", "colorschememapping", "latentstyles",
            "datastore", "fldinst", "pgdsctbl", "filetbl", "revtbl", "object", "nonshppict", "footnote", "annotation", "bkmkstart", "bkmkend",
        };

        private class State
        {
            public bool Bold, Italic, Underline, Skip;
            public int UnicodeSkip = 1;
            public bool Picture;
            public string PictureType;
            public StringBuilder PictureHex;
            public State Clone() => (State)MemberwiseClone();
        }

        public static TextDocument Read(string rtf)
        {
            TextDocument doc = new TextDocument();
            if (string.IsNullOrEmpty(rtf)) return doc;
            if (!rtf.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal)) return TextFormat.Read(rtf);

            Encoding codePage = Encoding.GetEncoding(1252);
            Stack<State> stack = new Stack<State>();
            State st = new State();
            List<byte> pendingBytes = new List<byte>();
            int skipChars = 0;
            bool groupStart = false, starPending = false;

            void FlushBytes()
            {
                if (pendingBytes.Count == 0) return;
                string s = codePage.GetString(pendingBytes.ToArray());
                pendingBytes.Clear();
                Emit(s);
            }
            void Emit(string s)
            {
                if (st.Skip || s.Length == 0) return;
                doc.Last.Add(new TextRun { Text = s, Bold = st.Bold, Italic = st.Italic, Underline = st.Underline });
            }

            int i = 0;
            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    FlushBytes();
                    stack.Push(st);
                    st = st.Clone();
                    st.Picture = false; st.PictureHex = null;
                    groupStart = true;
                    i++;
                    continue;
                }
                if (c == '}')
                {
                    FlushBytes();
                    if (st.Picture && !st.Skip && st.PictureHex != null && st.PictureHex.Length > 1)
                    {
                        byte[] img = HexToBytes(st.PictureHex.ToString());
                        doc.Last.Add(new TextRun { Image = img, ImageType = st.PictureType ?? "png" });
                    }
                    st = stack.Count > 0 ? stack.Pop() : new State();
                    groupStart = false;
                    i++;
                    continue;
                }
                if (c == '\\')
                {
                    i++;
                    if (i >= rtf.Length) break;
                    char n = rtf[i];
                    if (n == '*') { starPending = groupStart; i++; continue; }
                    if (n == '\'')
                    {
                        if (i + 2 < rtf.Length && int.TryParse(rtf.Substring(i + 1, 2), NumberStyles.HexNumber, null, out int b))
                        {
                            if (skipChars > 0) skipChars--; else pendingBytes.Add((byte)b);
                        }
                        i += 3;
                        groupStart = false;
                        continue;
                    }
                    if (!char.IsLetter(n))
                    {
                        FlushBytes();
                        switch (n)
                        {
                            case '~': Emit("\u00A0"); break;
                            case '_': Emit("\u2011"); break;
                            case '-': break;
                            case '\r': case '\n': doc.NewParagraph(); break;
                            default: Emit(n.ToString()); break;
                        }
                        i++;
                        groupStart = false;
                        continue;
                    }
                    int ws = i;
                    while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
                    string word = rtf.Substring(ws, i - ws);
                    int ps = i;
                    if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i])))
                    {
                        i++;
                        while (i < rtf.Length && char.IsDigit(rtf[i])) i++;
                    }
                    bool hasParam = i > ps;
                    int param = hasParam ? int.Parse(rtf.Substring(ps, i - ps), CultureInfo.InvariantCulture) : 0;
                    if (i < rtf.Length && rtf[i] == ' ') i++;

                    if (word != "u" && word != "'") FlushBytes();
                    bool wasGroupStart = groupStart, ignorable = starPending;
                    groupStart = starPending = false;
                    // {\*\dest ...} groups are skipped unless they hold the preferred picture (shppict).
                    if ((ignorable && word != "shppict") || (wasGroupStart && SkippedDestinations.Contains(word))) { st.Skip = true; continue; }
                    // Control words not listed here, such as font, size, color and indent
                    // settings, are read and ignored, so that formatting is lost.
                    switch (word)
                    {
                        case "ansicpg": try { codePage = Encoding.GetEncoding(param); } catch { } break;
                        // Paragraph, section and table-row ends all become plain paragraph breaks,
                        // and a cell end below becomes a tab, so tables and sections are
                        // flattened; the DevExpress reader keeps both.
                        case "par": case "sect": case "row": if (!st.Skip) doc.NewParagraph(); break;
                        case "line": Emit("\n"); break;
                        case "tab": case "cell": Emit("\t"); break;
                        case "emdash": Emit("\u2014"); break;
                        case "endash": Emit("\u2013"); break;
                        case "bullet": Emit("\u2022"); break;
                        case "lquote": Emit("\u2018"); break;
                        case "rquote": Emit("\u2019"); break;
                        case "ldblquote": Emit("\u201C"); break;
                        case "rdblquote": Emit("\u201D"); break;
                        case "b": st.Bold = !hasParam || param != 0; break;
                        case "i": st.Italic = !hasParam || param != 0; break;
                        case "ul": st.Underline = !hasParam || param != 0; break;
                        case "ulnone": st.Underline = false; break;
                        case "plain": st.Bold = st.Italic = st.Underline = false; break;
                        case "uc": st.UnicodeSkip = param; break;
                        case "u":
                            FlushBytes();
                            Emit(((char)(param < 0 ? param + 65536 : param)).ToString());
                            skipChars = st.UnicodeSkip;
                            break;
                        case "pict": st.Picture = true; st.PictureHex = new StringBuilder(); break;
                        case "pngblip": st.PictureType = "png"; break;
                        case "jpegblip": st.PictureType = "jpeg"; break;
                        case "emfblip": st.PictureType = "emf"; break;
                        case "wmetafile": st.PictureType = "wmf"; break;
                    }
                    continue;
                }
                if (c == '\r' || c == '\n') { i++; continue; }
                groupStart = false;
                if (st.Picture && st.PictureHex != null)
                {
                    if (Uri.IsHexDigit(c)) st.PictureHex.Append(c);
                    i++;
                    continue;
                }
                if (skipChars > 0) { skipChars--; i++; continue; }
                int start = i;
                while (i < rtf.Length && rtf[i] != '\\' && rtf[i] != '{' && rtf[i] != '}' && rtf[i] != '\r' && rtf[i] != '\n') i++;
                FlushBytes();
                Emit(rtf.Substring(start, i - start));
            }
            FlushBytes();
            // A closing \par makes an empty last paragraph that belongs to no text.
            if (doc.Paragraphs.Count > 1 && doc.Paragraphs[doc.Paragraphs.Count - 1].Runs.Count == 0) doc.Paragraphs.RemoveAt(doc.Paragraphs.Count - 1);
            return doc;
        }

        private static byte[] HexToBytes(string hex)
        {
            byte[] result = new byte[hex.Length / 2];
            for (int k = 0; k < result.Length; k++) result[k] = byte.Parse(hex.Substring(2 * k, 2), NumberStyles.HexNumber);
            return result;
        }

        public static string Write(TextDocument doc)
        {
            StringBuilder sb = new StringBuilder();
            // The header is fixed: every run is written in one font and size, with no color, style
            // or paragraph formatting, whatever the source had, since the model keeps none of
            // them.
            sb.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0\\fnil\\fcharset0 Calibri;}}\\uc1\\pard\\plain\\f0\\fs22 ");
            for (int p = 0; p < doc.Paragraphs.Count; p++)
            {
                if (p > 0) sb.Append("\\par ");
                foreach (TextRun run in doc.Paragraphs[p].Runs)
                {
                    if (run.Image != null)
                    {
                        sb.Append("{\\pict\\").Append(run.ImageType == "jpeg" ? "jpegblip" : run.ImageType == "emf" ? "emfblip" : run.ImageType == "wmf" ? "wmetafile8" : "pngblip").Append(' ');
                        foreach (byte b in run.Image) sb.Append(b.ToString("x2"));
                        sb.Append('}');
                        continue;
                    }
                    bool fmt = run.Bold || run.Italic || run.Underline;
                    if (fmt) sb.Append('{').Append(run.Bold ? "\\b" : "").Append(run.Italic ? "\\i" : "").Append(run.Underline ? "\\ul" : "").Append(' ');
                    foreach (char ch in run.Text)
                    {
                        if (ch == '\\' || ch == '{' || ch == '}') sb.Append('\\').Append(ch);
                        else if (ch == '\t') sb.Append("\\tab ");
                        else if (ch == '\n') sb.Append("\\line ");
                        else if (ch == '\r') { }
                        else if (ch < 128) sb.Append(ch);
                        else sb.Append("\\u").Append(((int)ch > 32767 ? (int)ch - 65536 : (int)ch).ToString(CultureInfo.InvariantCulture)).Append('?');
                    }
                    if (fmt) sb.Append('}');
                }
            }
            sb.Append("\\par}");
            return sb.ToString();
        }
    }

    /// <summary>HTML in and out: block elements make paragraphs, b/strong, i/em and u keep their formatting, images stay as data URIs.</summary>
    internal static class HtmlFormat
    {
        private static readonly HashSet<string> Blocks = new HashSet<string> { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "tr", "table", "ul", "ol", "blockquote", "pre", "section", "article", "header", "footer", "dt", "dd" };

        /// <summary>
        /// Only the b, strong, i, em and u tags set formatting; CSS, fonts, colors and link targets
        /// are ignored, list items lose their bullets and numbers, and table cells become
        /// tab-separated text with one paragraph per row, unlike the DevExpress HTML importer.
        /// </summary>
        public static TextDocument Read(string html)
        {
            TextDocument doc = new TextDocument();
            if (string.IsNullOrEmpty(html)) return doc;
            HtmlDocument h = new HtmlDocument();
            h.LoadHtml(html);
            HtmlNode root = h.DocumentNode.SelectSingleNode("//body") ?? h.DocumentNode;
            bool pendingBreak = false;
            Walk(root, doc, false, false, false, ref pendingBreak, false);
            return doc;
        }

        private static void Walk(HtmlNode node, TextDocument doc, bool b, bool i, bool u, ref bool pendingBreak, bool pre)
        {
            foreach (HtmlNode child in node.ChildNodes)
            {
                if (child.NodeType == HtmlNodeType.Comment) continue;
                if (child.NodeType == HtmlNodeType.Text)
                {
                    string text = HtmlEntity.DeEntitize(child.InnerText);
                    if (!pre) text = System.Text.RegularExpressions.Regex.Replace(text, "[ \t\r\n\f]+", " ");
                    if (text.Trim().Length == 0 && (doc.Last.Runs.Count == 0 || pendingBreak)) continue;
                    if (pendingBreak) { doc.NewParagraph(); pendingBreak = false; text = text.TrimStart(); }
                    else if (doc.Last.Runs.Count == 0) text = text.TrimStart();
                    doc.Last.Add(new TextRun { Text = text, Bold = b, Italic = i, Underline = u });
                    continue;
                }
                string name = child.Name.ToLowerInvariant();
                switch (name)
                {
                    case "script": case "style": case "head": case "title": case "meta": continue;
                    case "br":
                        if (pendingBreak) doc.NewParagraph();
                        pendingBreak = true;
                        continue;
                    case "img":
                        byte[] data = DataUri(child.GetAttributeValue("src", ""), out string type);
                        if (data != null)
                        {
                            if (pendingBreak) { doc.NewParagraph(); pendingBreak = false; }
                            doc.Last.Add(new TextRun { Image = data, ImageType = type });
                        }
                        continue;
                    case "td": case "th":
                        if (child.PreviousSibling != null && child.ParentNode.ChildNodes.Take(child.ParentNode.ChildNodes.IndexOf(child)).Any(s => s.Name == "td" || s.Name == "th"))
                            doc.Last.Add(new TextRun { Text = "\t" });
                        break;
                }
                bool block = Blocks.Contains(name);
                if (block && (doc.Last.Runs.Count > 0 || pendingBreak)) pendingBreak = true;
                Walk(child, doc, b || name == "b" || name == "strong", i || name == "i" || name == "em", u || name == "u", ref pendingBreak, pre || name == "pre");
                if (block && doc.Last.Runs.Count > 0) pendingBreak = true;
            }
        }

        private static byte[] DataUri(string src, out string type)
        {
            type = "png";
            if (!src.StartsWith("data:image/", StringComparison.OrdinalIgnoreCase)) return null;
            int semi = src.IndexOf(';'), comma = src.IndexOf(',');
            if (comma < 0 || semi < 0 || semi > comma) return null;
            type = src.Substring(11, semi - 11).ToLowerInvariant() == "jpeg" || src.Substring(11, semi - 11).ToLowerInvariant() == "jpg" ? "jpeg" : src.Substring(11, semi - 11).ToLowerInvariant();
            try { return Convert.FromBase64String(src.Substring(comma + 1)); } catch (FormatException) { return null; }
        }

        public static string Write(TextDocument doc)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n");
            sb.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\"><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /><title></title>");
            // Every paragraph is written as a plain p element with the same fixed font and zero
            // margins.
            sb.Append("<style type=\"text/css\">p{margin:0;font-family:Calibri;font-size:11pt}</style></head><body>");
            foreach (TextParagraph p in doc.Paragraphs)
            {
                sb.Append("<p>");
                if (p.Runs.Count == 0) sb.Append("&nbsp;");
                foreach (TextRun run in p.Runs)
                {
                    if (run.Image != null)
                    {
                        sb.Append("<img src=\"data:image/").Append(run.ImageType == "jpeg" ? "jpeg" : run.ImageType == "emf" ? "x-emf" : run.ImageType == "wmf" ? "x-wmf" : "png")
                          .Append(";base64,").Append(Convert.ToBase64String(run.Image)).Append("\" />");
                        continue;
                    }
                    string text = WebUtility.HtmlEncode(run.Text).Replace("\n", "<br />").Replace("  ", " &nbsp;");
                    if (run.Bold) text = "<b>" + text + "</b>";
                    if (run.Italic) text = "<i>" + text + "</i>";
                    if (run.Underline) text = "<u>" + text + "</u>";
                    sb.Append(text);
                }
                sb.Append("</p>\r\n");
            }
            sb.Append("</body></html>");
            return sb.ToString();
        }
    }

    /// <summary>Takes the HTML part out of an MHT (MIME) message, decoding quoted-printable or base64.</summary>
    internal static class MhtFormat
    {
        /// <summary>
        /// Only the first HTML part is returned. Pictures in other MIME parts are not resolved, so
        /// HtmlFormat.Read drops img tags that point at them, as it keeps data URIs only; the
        /// DevExpress MHT importer loads those pictures.
        /// </summary>
        public static string ExtractHtml(string mht)
        {
            if (string.IsNullOrEmpty(mht)) return mht;
            string text = mht.Replace("\r\n", "\n");
            string boundary = null;
            var m = System.Text.RegularExpressions.Regex.Match(text, "boundary=\"?([^\";\n]+)\"?", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (m.Success) boundary = m.Groups[1].Value.Trim();
            IEnumerable<string> parts = boundary == null ? new[] { text } : text.Split(new[] { "--" + boundary }, StringSplitOptions.None);
            foreach (string part in parts)
            {
                int split = part.IndexOf("\n\n", StringComparison.Ordinal);
                if (split < 0) continue;
                string headers = part.Substring(0, split), body = part.Substring(split + 2);
                if (boundary != null && headers.IndexOf("text/html", StringComparison.OrdinalIgnoreCase) < 0) continue;
                if (boundary == null && headers.IndexOf("text/html", StringComparison.OrdinalIgnoreCase) < 0 && headers.IndexOf("Content-Type", StringComparison.OrdinalIgnoreCase) >= 0) continue;
                var cs = System.Text.RegularExpressions.Regex.Match(headers, "charset=\"?([^\";\n]+)\"?", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                Encoding enc = Encoding.UTF8;
                if (cs.Success) try { enc = Encoding.GetEncoding(cs.Groups[1].Value.Trim()); } catch { }
                if (headers.IndexOf("quoted-printable", StringComparison.OrdinalIgnoreCase) >= 0) return DecodeQuotedPrintable(body, enc);
                if (headers.IndexOf("base64", StringComparison.OrdinalIgnoreCase) >= 0)
                    try { return enc.GetString(Convert.FromBase64String(body.Replace("\n", "").Trim())); } catch (FormatException) { }
                return body;
            }
            return text.IndexOf("<html", StringComparison.OrdinalIgnoreCase) >= 0 ? text.Substring(text.IndexOf("<html", StringComparison.OrdinalIgnoreCase)) : text;
        }

        private static string DecodeQuotedPrintable(string body, Encoding enc)
        {
            List<byte> bytes = new List<byte>();
            string s = body.Replace("=\n", "");
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '=' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2]))
                {
                    bytes.Add(byte.Parse(s.Substring(i + 1, 2), NumberStyles.HexNumber));
                    i += 2;
                }
                else bytes.AddRange(enc.GetBytes(s[i].ToString()));
            }
            return enc.GetString(bytes.ToArray());
        }
    }
}
