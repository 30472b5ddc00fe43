/*
 * Converts text between RTF, HTML, MHT and plain text with the DevExpress rich-edit document
 * server, then reshapes the HTML with HtmlAgilityPack and string replacement. The parsing
 * ConvertRtfToHtml overloads walk the converted document once and keep open-block state in local
 * flags and accumulators. A shortcode opened in one paragraph and closed in a later one
 * (read-more, accordion, columns) therefore acts on everything between, while buttons, video links
 * and headings are expanded in place. ReplaceAllImageNodes and ReplaceFooWithImageNodes form a
 * pair joined by the dictionary the first fills. The only static state that changes is a Random
 * read under a lock.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI.HtmlControls;
using DevExpress.Xpo;
using DevExpress.XtraRichEdit;
using System.Web;
using System.Web.UI;
using System.Collections;
using DevExpress.XtraRichEdit.Model;
using System.Web.UI.WebControls;
using HtmlAgilityPack;
using System.Linq;

namespace K3Daten
{
    /// <summary>
    /// Every member is static, so the class is used without instances and no state is kept per
    /// object; the converters each build their own document server or HtmlAgilityPack document per
    /// call.
    /// </summary>
    public class HTMLHelper
    {
        #region All CMS_Part
        /// <summary>
        /// Tag names that StripHtml keeps when getReducedHtmlMarkupText reduces converted HTML;
        /// every other tag is removed. Matching is by the tag name followed by a word boundary, so
        /// p keeps &lt;p&gt; and &lt;/p&gt; but not &lt;pre&gt;.
        /// </summary>
        static readonly string[] ingTags = 
            new[] { "p", "ol", "ul", "li", "em", "strong", "br" };
        /// <summary>
        /// One generator shared by all calls and read only through GetRandomNumber, which locks on
        /// it; a single seeded instance avoids creating several generators in quick succession.
        /// </summary>
        private static readonly Random _random = new Random();
        /// <summary>
        /// Swaps every img element for a &lt;foo&gt; placeholder that holds a numeric key, and
        /// returns the rewritten HTML together with a map from key to the original img markup, so
        /// that later string processing leaves the images alone. ReplaceFooWithImageNodes reverses
        /// the swap with the same map. The out dictionary is assigned before parsing and stays
        /// empty when no img exists, in which case the input string comes back unchanged rather
        /// than re-serialised.
        /// </summary>
        public static string ReplaceAllImageNodes(string html, out Dictionary<string, string> imgItems)
        {
            try
            {
                imgItems = new Dictionary<string, string>();
                HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
                document.LoadHtml(html);
                // SelectNodes gives null rather than an empty collection when nothing matches,
                // which is why the method returns early here instead of relying on an empty loop.
                HtmlNodeCollection imagenodeEnum = document.DocumentNode.SelectNodes("//img");
                if (imagenodeEnum == null)
                    return html;
                // Keys are consecutive integers counted up from this base. The first image is
                // stored under 225501, the second under 225502, and so on, so keys within one call
                // never collide and Add cannot fail on a duplicate key.
                int count = 225500;
                foreach (HtmlNode nodeItem in imagenodeEnum)
                {
                    string outerHTML = nodeItem.OuterHtml;
                    count++;
                    imgItems.Add(count.ToString(), outerHTML);
                    // The placeholder carries only the key as its text, which is what
                    // ReplaceFooWithImageNodes trims and looks up. For example, the first image
                    // becomes <foo>225501</foo>.
                    string footag = "<foo>" + count.ToString() + "</foo>";
                    HtmlNode newNode = HtmlAgilityPack.HtmlNode.CreateNode(footag);
                    // Replacing in place keeps the placeholder at the image's position among its
                    // siblings. The loop runs over the collection SelectNodes already built, so
                    // swapping nodes does not change which images are visited.
                    nodeItem.ParentNode.ReplaceChild(newNode, nodeItem);
                }
                // The whole document is serialised again, so besides the swapped images the output
                // reflects HtmlAgilityPack's rendering of the rest of the markup.
                html = document.DocumentNode.OuterHtml;
                return html;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Restores the img markup removed by ReplaceAllImageNodes. The trimmed text of each
        /// &lt;foo&gt; element is looked up in imgItems, and the stored markup is parsed back into
        /// a node at the same place. Every &lt;foo&gt; in the input must have its key in the map,
        /// because the dictionary indexer throws for an unknown key and the catch passes the
        /// exception on. When no &lt;foo&gt; is present the input is returned untouched.
        /// </summary>
        public static string ReplaceFooWithImageNodes(string html, Dictionary<string, string> imgItems)
        {
            try
            {
                HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
                document.LoadHtml(html);
                HtmlNodeCollection imagenodeEnum = document.DocumentNode.SelectNodes("//foo");
                if (imagenodeEnum == null)
                    return html;
                foreach (HtmlNode nodeItem in imagenodeEnum)
                {
                    // Trim lets a key surrounded by whitespace, such as <foo> 225501 </foo>, still
                    // match the stored entry.
                    string innerText = nodeItem.InnerText.Trim();
                    string imgtextInHtml = imgItems[innerText];
                    // CreateNode parses the stored outer HTML back into a single node, so the
                    // image returns with the attributes captured along with it.
                    HtmlNode imgNode = HtmlAgilityPack.HtmlNode.CreateNode(imgtextInHtml);
                    nodeItem.ParentNode.ReplaceChild(imgNode, nodeItem);
                }
                html = document.DocumentNode.OuterHtml;
                return html;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Single-argument RTF to HTML conversion. The string is encoded as UTF-8 bytes, loaded
        /// into a new RichEditDocumentServer as RTF and read back through HtmlText. A null or empty
        /// result becomes a single space, so this overload never returns an empty string. Otherwise
        /// the raw server output is returned, with no shortcode parsing.
        /// </summary>
        public static string ConvertRtfToHtml(String rtf)
        {
            // The document server loads from a byte stream, so the text is encoded first. UTF-8
            // leaves the ASCII characters of RTF control words unchanged.
            byte[] bytes = Encoding.UTF8.GetBytes(rtf);
            MemoryStream stream = new MemoryStream(bytes);
            RichEditDocumentServer server = new RichEditDocumentServer();
            server.LoadDocument(stream, DocumentFormat.Rtf);
            string html = server.HtmlText;
            if (html == null || html == String.Empty)
                return " ";
            else
                return html;
        }

        /// <summary>
        /// Mirror of the single-argument ConvertRtfToHtml. The HTML is loaded with
        /// DocumentFormat.Html and read back through RtfText, and a null or empty result is again
        /// replaced by a single space.
        /// </summary>
        public static string ConvertHtmlToRtf(String html)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(html);
            MemoryStream stream = new MemoryStream(bytes);
            RichEditDocumentServer server = new RichEditDocumentServer();
            server.LoadDocument(stream, DocumentFormat.Html);
            string rtf = server.RtfText;
            if (rtf == null || rtf == String.Empty)
                return " ";
            else
                return rtf;
        }

        /// <summary>
        /// Removes the four table marker tokens from text that will not go through HTML conversion,
        /// so they do not appear literally. Only the exact bracketed forms are matched,
        /// case-sensitively. The value must not be null, because Contains is called on it directly.
        /// </summary>
        public static string RemoveMarkupFromPlainText(string value)
        {
            if (value.Contains("[tableDoNotConvert]"))
                value = value.Replace("[tableDoNotConvert]", "");

            if (value.Contains("[/tableDoNotConvert]"))
                value = value.Replace("[/tableDoNotConvert]", "");

            if (value.Contains("[tableToDiv]"))
                value = value.Replace("[tableToDiv]", "");

            if (value.Contains("[/tableToDiv]"))
                value = value.Replace("[/tableToDiv]", "");

            return value;
        }

        /// <summary>
        /// Main RTF to HTML path with optional shortcode expansion. Null or empty RTF gives an
        /// empty string, and an empty conversion result gives a single space. With parseData false
        /// the converted HTML is returned as it is. Any exception raised inside the try block gives
        /// an empty string. With parseData true, every p element of the converted document is
        /// visited in document order, and bracket markers written by editors are replaced by the
        /// markup the page expects.
        /// </summary>
        public static string ConvertRtfToHtml(String rtf, bool parseData, bool spclRead = false)
        {
            if (string.IsNullOrEmpty(rtf))
                return string.Empty;

            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(rtf);
                MemoryStream stream = new MemoryStream(bytes);

                // The using block disposes the server. The HTML is taken out before disposal, and
                // the parsing afterwards works only on the HtmlAgilityPack copy.
                using (RichEditDocumentServer server = new RichEditDocumentServer())
                {
                    server.LoadDocument(stream, DocumentFormat.Rtf);

                    string html = server.HtmlText;
                    // An empty conversion result gives a single space even when parsing was
                    // requested, so the parser never runs on an empty document.
                    if (html == null || html == String.Empty)
                        return " ";
                    else
                    {
                        if (parseData)
                        {
                            #region CMS Parser
                            // The converted HTML is parsed again so that paragraphs can be walked
                            // and rewritten as nodes. The final result is this document's outer
                            // HTML, not the html string, which the handlers below reuse as scratch
                            // space.
                            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                            doc.LoadHtml(html);

                            // State carried from one paragraph to the next. IsReadMore marks an
                            // open read-more region and IsAccordMore an open accordion element.
                            // FirstTime says the current paragraph comes after the one that opened
                            // that element. IsFirstTime says an accordion element was opened and
                            // has not yet been closed by a separate closing paragraph. Index
                            // numbers accordion elements from 1.
                            bool IsReadMore = false;
                            bool IsAccordMore = false;
                            bool FirstTime = false;
                            bool IsFirstTime = false;
                            int Index = 0;

                            // Each column layout has a flag, set once its opening marker is seen,
                            // and a string that collects the div versions of the paragraphs up to
                            // its closing marker. The pairs are separate variables, so different
                            // layouts can be open at the same time without sharing content.
                            bool IsOneThird = false;
                            string MyOneThirdString = string.Empty;

                            bool IsTwoThird = false;
                            string MyTwoThirdString = string.Empty;

                            bool IsTwoThirdLast = false;
                            string MyTwoThirdLastString = string.Empty;

                            bool IsOneThirdLast = false;
                            string MyOneThirdLastString = string.Empty;

                            bool IsOneFourth = false;
                            string MyOneFourthString = string.Empty;

                            bool IsThreeFourth = false;
                            string MyThreeFourthString = string.Empty;

                            bool IsThreeFourthLast = false;
                            string MyThreeFourthLastString = string.Empty;

                            bool IsOneFourthLast = false;
                            string MyOneFourthLastString = string.Empty;

                            bool IsOneHalf = false;
                            string MyOneHalfString = string.Empty;

                            bool IsOneHalfLast = false;
                            string MyOneHalfLastString = string.Empty;

                            bool IsFullWidth = false;
                            string MyFullWidthString = string.Empty;

                            List<string> htmlTags = new List<string>() { "html", "title", "head", "body" };

                            // TempString holds the clickable header of the current accordion
                            // element and TempBuilder the content gathered for it. Both are
                            // cleared whenever a new element opens.
                            string TempString = string.Empty;
                            string TempBuilder = string.Empty;

                            // Counter behind the ids given to tables that follow a [tableToDiv]
                            // paragraph. The first such table becomes tableToDiv1, the next
                            // tableToDiv2.
                            int tableToDivIndex = 0;

                            // readindex numbers read-more regions from 1 and is shared by the
                            // opening link, the content divs and the closing link. readmoreindex
                            // marks an open region when a column class is chosen. readmoreskip
                            // records whether the paragraph right after the opening one has
                            // already been passed.
                            int readindex = 0;
                            bool readmoreindex = false;
                            bool readmoreskip = false;

                            // Every table first gets the class baseTables. The marker handlers
                            // below overwrite it with dnc or tableinsidemore for tables that
                            // follow those markers, because SetAttributeValue replaces an existing
                            // value.
                            foreach (HtmlNode table in doc.DocumentNode.Descendants("table"))
                            {
                                table.SetAttributeValue("class", "baseTables");
                            }

                            // Only p elements, at any depth, are visited. Copies written back into
                            // a paragraph have every <p and </p> rewritten to div, so a
                            // paragraph's own copy placed inside it is not offered to this
                            // enumeration as a new p.
                            foreach (HtmlNode node in doc.DocumentNode.Descendants("p"))
                            {
                                // A paragraph holding [tableDoNotConvert] gets a line break in
                                // place of the marker. The table directly after it gets the class
                                // dnc instead of baseTables. Only the immediate sibling node is
                                // checked, so the table must follow the paragraph directly.
                                if (node.InnerText.Contains("[tableDoNotConvert]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[tableDoNotConvert]", "<br>");

                                    if (node.NextSibling.Name == "table")
                                    {
                                        node.NextSibling.SetAttributeValue("class", "dnc");
                                    }
                                }

                                // The closing table marker is replaced by a single space rather
                                // than removed, so the paragraph keeps some content.
                                if (node.InnerText.Contains("[/tableDoNotConvert]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[/tableDoNotConvert]", " ");
                                }

                                // Opens a read-more region; the marker runs from [readmore to the
                                // next ], for example
                                // [readmore|cssclass=&quot;x&quot;|text=&quot;Weiter&quot;]. The
                                // paragraph itself becomes the toggle link followed by a MoreDiv
                                // copy of its remaining content. The non-p siblings after it are
                                // then pulled into it.
                                if (node.InnerText.Contains("[readmore"))
                                {
                                    // readindex is raised before it is used, so the first region
                                    // is rdMre1 and all markup of one region shares that number.
                                    readindex += 1;
                                    readmoreindex = true;
                                    IsReadMore = true;

                                    // The marker is located twice. The InnerHtml copy gives the
                                    // exact text to cut out of the markup. The InnerText copy
                                    // gives a version without inline tags, whose pipe-separated
                                    // settings can be split without markup getting in the way.
                                    int IndStart = node.InnerHtml.IndexOf("[readmore");
                                    // Searching for ] from IndStart and adding one makes the
                                    // substring end just after the closing bracket. For example, a
                                    // marker starting at 10 with its ] at 30 gives IndEnd 31 and a
                                    // length of 21.
                                    int IndEnd = node.InnerHtml.IndexOf("]", IndStart);
                                    IndEnd = IndEnd + 1;
                                    int length = IndEnd - IndStart;
                                    string NewExp1 = node.InnerHtml.Substring(IndStart, length);

                                    int IndStart1 = node.InnerText.IndexOf("[readmore");
                                    int IndEnd1 = node.InnerText.IndexOf("]", IndStart1);
                                    IndEnd1 = IndEnd1 + 1;
                                    int length1 = IndEnd1 - IndStart1;
                                    string NewExpToBeSplit = node.InnerText.Substring(IndStart1, length1);

                                    // Brackets become spaces before the split on |. For
                                    // [readmore|cssclass=&quot;x&quot;] the parts are " readmore"
                                    // and "cssclass=&quot;x&quot; " with a trailing space. Parts
                                    // without a recognised key are ignored.
                                    string[] splitby = NewExpToBeSplit.Replace('[', ' ').Replace(']', ' ').Split(new char[] { '|' });

                                    // Without a text setting the link reads "mehr lesen". Without
                                    // a cssclass setting only RMoreLink is applied.
                                    string CssClass = "";
                                    string text = "mehr lesen";

                                    foreach (string element in splitby)
                                    {
                                        if (element.Contains("cssclass="))
                                        {
                                            // For cssclass only the part between the first and
                                            // second = is kept, with the &quot; entities removed.
                                            // cssclass=&quot;red&quot; therefore yields red.
                                            string[] cssclsstr = element.Split(new char[] { '=' });
                                            string cssclsstr2 = cssclsstr[1];
                                            CssClass = cssclsstr2.Replace("&quot;", "");
                                        }

                                        if (element.Contains("text="))
                                        {
                                            // The text value is taken by removing text= instead of
                                            // splitting on =, so a label that itself contains = is
                                            // kept whole. It then passes through an
                                            // HtmlGenericControl, is read back as InnerText, and
                                            // is HTML-encoded when placed in the link.
                                            string texttag = element.Replace("text=", "");
                                            HtmlGenericControl divin = new HtmlGenericControl("DIV");
                                            divin.InnerHtml = texttag.Replace("&quot;", "");
                                            text = divin.InnerText;
                                        }
                                    }

                                    // The paragraph's outer markup, renamed from p to div and with
                                    // the marker cut out, becomes the MoreDiv content. The
                                    // InnerHtml form of the marker is used because that is the
                                    // text that actually appears in OuterHtml. The emptiness guard
                                    // matters because string.Replace throws when the string to
                                    // replace is empty.
                                    string html1 = node.OuterHtml.Replace("<p", "<div");
                                    string html2 = html1.Replace("</p>", "</div>");
                                    string html3;
                                    if (!string.IsNullOrEmpty(NewExp1))
                                        html3 = html2.Replace(NewExp1, "");
                                    else
                                        html3 = html2;

                                    string html4 = html3;

                                    // With readindex 1 and cssclass x, the paragraph becomes a
                                    // link with id rdMre1 and class "RMoreLink x", followed by a
                                    // div with class "MoreDiv rdMre1". The link and its content
                                    // therefore carry the same rdMre number.
                                    string innerhtml = string.Format("<div class=\"MoreDiv rdMre{0}\">{1}</div>", readindex, html4);
                                    string htmlatag = string.Format("<a href=\"javascript:void(0);\" id=\"rdMre{0}\" class=\"RMoreLink {1}\" >{2}</a>", readindex, EncodeAttributeValue(CssClass), HttpUtility.HtmlEncode(text));
                                    node.InnerHtml = htmlatag + innerhtml;

                                    // A table or list right after the opening paragraph is marked
                                    // as belonging to the read-more region. This happens before
                                    // the sibling walk below copies it, so the copy carries the
                                    // new class too.
                                    if (node.NextSibling != null && node.NextSibling.Name == "table")
                                    {
                                        node.NextSibling.SetAttributeValue("class", "tableinsidemore");
                                    }

                                    if (node.NextSibling != null && node.NextSibling.Name == "ul")
                                    {
                                        node.NextSibling.SetAttributeValue("class", "ulinsidemore");
                                    }

                                    // Walks forward over siblings until the next p or the end of
                                    // the parent. Each element sibling gets the class hiddenAttrib
                                    // before its markup is copied, so the copy carries that class.
                                    // The copy is appended to this paragraph inside its own
                                    // MoreDiv. The original is then given display:none and
                                    // emptied. Text nodes between elements are copied and emptied
                                    // but get no attributes.
                                    bool IsTrue = true;
                                    HtmlNode MyNode = node;
                                    while (IsTrue)
                                    {
                                        if (MyNode.NextSibling != null && MyNode.NextSibling.Name != "p")
                                        {
                                            string nexthtml = "";
                                            if (MyNode.NextSibling.Name != "#text")
                                                MyNode.NextSibling.Attributes.Add("class", "hiddenAttrib");

                                            if (spclRead)
                                                nexthtml = MyNode.NextSibling.OuterHtml;
                                            else
                                                nexthtml = MyNode.NextSibling.OuterHtml;

                                            // node.InnerHtml is read back and rewritten on each
                                            // step, so every sibling adds one more MoreDiv after
                                            // those already present.
                                            node.InnerHtml = string.Format("{0}<div class=\"MoreDiv rdMre{1}\">{2}</div>", node.InnerHtml, readindex, nexthtml);
                                            if (MyNode.NextSibling.Name != "#text")
                                                MyNode.NextSibling.Attributes.Add("style", "display:none");
                                            MyNode.NextSibling.InnerHtml = string.Empty;
                                            if (MyNode.NextSibling.Name != "#text")
                                                MyNode.NextSibling.Attributes.Add("class", "hiddenAttrib");

                                            // Advancing from MyNode rather than node lets the walk
                                            // move past siblings already handled. The loop stops
                                            // at the first p because later paragraphs get their
                                            // own iteration.
                                            MyNode = MyNode.NextSibling;
                                        }
                                        else
                                        {
                                            IsTrue = false;
                                        }
                                    }
                                }
                                else if (IsReadMore)
                                {
                                    if (readmoreskip)
                                    {
                                        string htmlOut = node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.InnerHtml = string.Format("<div class=\"MoreDiv rdMre{0}\">{1}</div>", readindex, htmlOut);
                                    }

                                    bool IsTrue = true;
                                    HtmlNode MyNode = node;
                                    while (IsTrue)
                                    {
                                        if (MyNode.NextSibling != null && MyNode.NextSibling.Name != "p")
                                        {
                                            string nexthtml = "";

                                            if (MyNode.NextSibling.Name != "#text")
                                                MyNode.NextSibling.Attributes.Add("class", "hiddenAttrib");

                                            if (spclRead)
                                                nexthtml = MyNode.NextSibling.OuterHtml;
                                            else
                                                nexthtml = MyNode.NextSibling.OuterHtml;

                                            node.InnerHtml = string.Format("{0}<div class=\"MoreDiv rdMre{1}\">{2}</div>", node.InnerHtml, readindex, nexthtml);
                                            if (MyNode.NextSibling.Name != "#text")
                                                MyNode.NextSibling.Attributes.Add("style", "display:none");
                                            if (MyNode.NextSibling.Name != "#text")
                                                MyNode.NextSibling.Attributes.Add("class", "hiddenAttrib");
                                            MyNode = MyNode.NextSibling;
                                        }
                                        else
                                        {
                                            IsTrue = false;
                                        }
                                    }
                                    // Set after the wrap check, so the change only affects the
                                    // next paragraph of the region. The flag is cleared again by
                                    // the closing marker.
                                    readmoreskip = true;
                                }

                                // Closes the region. The flags are cleared so that later
                                // paragraphs stay visible, and the exact [/readmore] text is
                                // replaced by a "weniger lesen" link with the same rdMre number as
                                // the opening link. If the closing paragraph is not the opening
                                // one, it has already gone through the branch above in this same
                                // iteration.
                                if (node.InnerText.Contains("[/readmore"))
                                {
                                    IsReadMore = false;
                                    readmoreskip = false;
                                    readmoreindex = false;
                                    string innerhtml = string.Format("<a href=\"javascript:void(0);\" id=\"rdMre{0}\" class=\"RLessLink\" >{1}</a>", readindex, "weniger lesen");
                                    node.InnerHtml = node.InnerHtml.Replace("[/readmore]", innerhtml);
                                }

                                // The accordion container markers carry no settings and are simply
                                // removed; the accordion markup itself comes from [accelement]
                                // paragraphs.
                                if (node.InnerText.Contains("[accordion]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[accordion]", "");
                                }

                                // Opens an accordion element. Index is raised first, so the first
                                // element is accelm1 and its default header is "Akkordeon 1". The
                                // header div calls OpenAccelement with that accelm class. The
                                // paragraph's own content, if any, goes into a div that carries
                                // the same class.
                                if (node.InnerText.Contains("[accelement"))
                                {
                                    IsAccordMore = true;
                                    IsFirstTime = true;

                                    TempBuilder = string.Empty;
                                    TempString = string.Empty;

                                    Index += 1;

                                    // The marker spans from [accelement to its first ]. Unlike
                                    // read-more, only the InnerHtml form is used, both for cutting
                                    // the marker out and for reading the text setting.
                                    int IndStart = node.InnerHtml.IndexOf("[accelement");
                                    int IndEnd = node.InnerHtml.IndexOf("]", IndStart);
                                    IndEnd = IndEnd + 1;

                                    int length = IndEnd - IndStart;

                                    string NewExp = node.InnerHtml.Substring(IndStart, length);

                                    string[] splitby = NewExp.Replace('[', ' ').Replace(']', ' ').Split(new char[] { '|' });

                                    string text = "Akkordeon " + Index.ToString();

                                    foreach (string element in splitby)
                                    {
                                        if (element.Contains("text="))
                                        {
                                            // As with cssclass, only the text between the first
                                            // and second = is kept, with &quot; removed.
                                            // text=&quot;FAQ&quot; therefore gives the header FAQ.
                                            string[] textstr = element.Split(new char[] { '=' });
                                            string textstr2 = textstr[1];
                                            text = textstr2.Replace("&quot;", "");
                                        }
                                    }

                                    TempString = string.Format("<div class=\"accelmparent\" onclick=\"OpenAccelement(this,'accelm{0}')\" >{1}</div>", Index, text);

                                    // Handles an element that does not close in the same
                                    // paragraph. If anything remains after the marker is removed,
                                    // the header is followed by a div holding the paragraph's own
                                    // markup. If the paragraph held nothing but the marker, the
                                    // marker is simply replaced by the header.
                                    if (!node.InnerText.Contains("[/accelement"))
                                    {
                                        string html1 = node.InnerHtml.Replace(NewExp, "");
                                        // html1 is empty only when the marker was the whole inner
                                        // markup, as in a paragraph containing just
                                        // [accelement|text=&quot;A&quot;].
                                        if (!string.IsNullOrEmpty(html1))
                                        {
                                            // The outer html variable is reused here as scratch.
                                            // Nothing reads the converted HTML string once parsing
                                            // has started, because the result comes from doc.
                                            html = node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>").Replace(NewExp, "");
                                            node.InnerHtml = string.Format("{0}<div class=\"accelement accelm{1}\" >{2}</div>", TempString, Index, html);
                                        }
                                        else
                                            node.InnerHtml = node.InnerHtml.Replace(NewExp, TempString);
                                    }
                                    else
                                    {
                                        // One-paragraph element. Both markers are replaced by
                                        // spaces, the paragraph's markup becomes the whole
                                        // content, and the element is closed at once. Because
                                        // [/accelement] is replaced here, the separate closing
                                        // handler below no longer matches this paragraph's
                                        // InnerText and does not run again for it.
                                        node.InnerHtml = node.InnerHtml.Replace(NewExp, " ");
                                        node.InnerHtml = node.InnerHtml.Replace("[/accelement]", " ");
                                        TempBuilder += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.InnerHtml = string.Format("{0}<div class=\"accelement accelm{1}\" >{2}</div>", TempString, Index, TempBuilder);
                                        IsAccordMore = false;
                                        FirstTime = false;
                                    }
                                }

                                // Runs for paragraphs after the opener while an element is open.
                                // FirstTime is false on the iteration that opens the element, as
                                // long as the previous element was closed, so the opener is not
                                // wrapped twice. Each later paragraph without the closing marker
                                // is wrapped in the element's div, and the paragraph itself gets
                                // display:none.
                                if (IsAccordMore)
                                {
                                    if (FirstTime)
                                    {
                                        if (!node.InnerText.Contains("[/accelement"))
                                        {
                                            html = node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                            node.InnerHtml = string.Format("<div class=\"accelement accelm{0}\" >{1}</div>", Index, html);
                                            node.Attributes.Add("style", "display:none");
                                        }
                                    }

                                    FirstTime = true;
                                }

                                // Closing paragraph of an accordion element. All accordion flags
                                // are cleared and the paragraph's markup becomes the element's
                                // closing content. TempBuilder was emptied when the element opened
                                // and nothing adds to it in between, so for a multi-paragraph
                                // element it holds just this paragraph.
                                if (node.InnerText.Contains("[/accelement"))
                                {
                                    IsAccordMore = false;
                                    FirstTime = false;

                                    IsFirstTime = false;

                                    node.InnerHtml = node.InnerHtml.Replace("[/accelement]", " ");
                                    TempBuilder += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    node.InnerHtml = string.Format("<div class=\"accelement accelm{0}\" >{1}</div>", Index, TempBuilder);
                                }

                                if (node.InnerText.Contains("[/accordion]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[/accordion]", "");
                                }

                                // Expands a [button|…][/button] span inside the paragraph. The
                                // nine characters of [/button] are added to its index so the span
                                // includes the closing tag. For example, [button at 5 and
                                // [/button] at 40 give IndEnd 49 and a 44-character span, which is
                                // replaced in full by the generated div and link.
                                if (node.InnerText.Contains("[button"))
                                {
                                    int IndStart = node.InnerHtml.IndexOf("[button");
                                    int IndEnd = node.InnerHtml.IndexOf("[/button]");
                                    IndEnd = IndEnd + 9;

                                    int length = IndEnd - IndStart;

                                    string NewExp = node.InnerHtml.Substring(IndStart, length);

                                    // After the closing tag is dropped and brackets become spaces,
                                    // the settings are split on |. With
                                    // [button|text=&quot;Go&quot;|self=&quot;false&quot;][/button]
                                    // the parts are " button", "text=&quot;Go&quot;" and
                                    // "self=&quot;false&quot; ".
                                    string TrimNew = NewExp.Replace("[/button]", "");

                                    string[] splitby = TrimNew.Replace('[', ' ').Replace(']', ' ').Split(new char[] { '|' });

                                    string strvariable = "";
                                    string Text = "";
                                    // Defaults: no extra class, an empty label, the same window,
                                    // and an empty link when no link setting is given.
                                    string Target = "_self";
                                    string Link = "";

                                    foreach (string element in splitby)
                                    {
                                        if (element.Contains("cssclass="))
                                        {
                                            string[] cssclsstr = element.Split(new char[] { '=' });
                                            string cssclsstr2 = cssclsstr[1];
                                            strvariable = cssclsstr2.Replace("&quot;", "");
                                        }
                                        if (element.Contains("text="))
                                        {
                                            string[] textstr = element.Split(new char[] { '=' });
                                            string textstr2 = textstr[1];
                                            Text = textstr2.Replace("&quot;", "");
                                        }
                                        // Any self value containing true keeps the link in the
                                        // same window. Any other value, such as false, opens a new
                                        // one. Leaving self out keeps the _self default.
                                        if (element.Contains("self="))
                                        {
                                            string[] textstr = element.Split(new char[] { '=' });
                                            string textstr2 = textstr[1];
                                            string selftarget = textstr2.Replace("&quot;", "");
                                            if (selftarget.Contains("true"))
                                            {
                                                Target = "_self";
                                            }
                                            else
                                            {
                                                Target = "_blank";
                                            }
                                        }
                                        if (element.Contains("link="))
                                        {
                                            string[] textstr = element.Split(new char[] { '=' });
                                            string textstr2 = textstr[1];
                                            Link = textstr2.Replace("&quot;", "");
                                        }
                                    }

                                    // The class passes through EncodeAttributeValue and the link
                                    // through EncodeLinkValue before formatting, and the class is
                                    // written on both the wrapper div and the link. In the example
                                    // above, Text Go and target _blank give a link labelled Go
                                    // that opens in a new window.
                                    string MyStr = string.Format("<div class=\"dvbtnCmsTxt {0}\"><a class=\"btnCmsTxt {0}\" target=\"{1}\"  href=\"{2}\" >{3}</a></div>", EncodeAttributeValue(strvariable), Target, EncodeLinkValue(Link), Text);

                                    node.InnerHtml = node.InnerHtml.Replace(NewExp, MyStr);
                                }


                                // Takes the same settings as [button, but the span ends after the
                                // twelve characters of [/Pdfbutton]. The span found in InnerHtml
                                // is what gets replaced, while the settings are read from the span
                                // found in InnerText, so inline formatting inside the marker does
                                // not end up in the values.
                                if (node.InnerText.Contains("[Pdfbutton"))
                                {
                                    int IndStart = node.InnerHtml.IndexOf("[Pdfbutton");
                                    int IndEnd = node.InnerHtml.IndexOf("[/Pdfbutton]");
                                    IndEnd = IndEnd + 12;

                                    int length = IndEnd - IndStart;

                                    string NewExp = node.InnerHtml.Substring(IndStart, length);

                                    int IndStart1 = node.InnerText.IndexOf("[Pdfbutton");
                                    int IndEnd1 = node.InnerText.IndexOf("[/Pdfbutton]");
                                    IndEnd1 = IndEnd1 + 12;

                                    int length1 = IndEnd1 - IndStart1;

                                    string NewExp1 = node.InnerText.Substring(IndStart1, length1);

                                    string TrimNew = NewExp1.Replace("[/Pdfbutton]", "");

                                    string[] splitby = TrimNew.Replace('[', ' ').Replace(']', ' ').Split(new char[] { '|' });

                                    string strvariable = "";
                                    string Text = "";
                                    string Target = "_self";
                                    string Link = "";

                                    foreach (string element in splitby)
                                    {
                                        if (element.Contains("cssclass="))
                                        {
                                            string[] cssclsstr = element.Split(new char[] { '=' });
                                            string cssclsstr2 = cssclsstr[1];
                                            strvariable = cssclsstr2.Replace("&quot;", "");
                                        }
                                        if (element.Contains("text="))
                                        {
                                            string[] textstr = element.Split(new char[] { '=' });
                                            string textstr2 = textstr[1];
                                            Text = textstr2.Replace("&quot;", "");
                                        }
                                        if (element.Contains("self="))
                                        {
                                            string[] textstr = element.Split(new char[] { '=' });
                                            string textstr2 = textstr[1];
                                            string selftarget = textstr2.Replace("&quot;", "");
                                            if (selftarget.Contains("true"))
                                            {
                                                Target = "_self";
                                            }
                                            else
                                            {
                                                Target = "_blank";
                                            }
                                        }
                                        if (element.Contains("link="))
                                        {
                                            string[] textstr = element.Split(new char[] { '=' });
                                            string textstr2 = textstr[1];
                                            Link = textstr2.Replace("&quot;", "");
                                        }
                                    }

                                    // Unlike the plain button, the wrapper div has the fixed class
                                    // dvPdfbtnCmsTxt, and the configured class goes on the link
                                    // only.
                                    string MyStr = string.Format("<div class=\"dvPdfbtnCmsTxt\"><a class=\"PdfbtnCmsTxt {0}\" target=\"{1}\"  href=\"{2}\" >{3}</a></div>", EncodeAttributeValue(strvariable), Target, EncodeLinkValue(Link), Text);

                                    node.InnerHtml = node.InnerHtml.Replace(NewExp, MyStr);
                                }

                                //one half
                                if (node.InnerText.Contains("[one_half]"))
                                {
                                    // All column layouts follow one pattern, shown here for
                                    // one_half. The opening marker is replaced by a space and the
                                    // flag is set. Each paragraph up to the closing marker is
                                    // copied into the accumulator and replaced by an empty
                                    // cmsHiddenDiv placeholder. The closing paragraph receives the
                                    // whole column.
                                    node.InnerHtml = node.InnerHtml.Replace("[one_half]", " ");
                                    IsOneHalf = true;
                                }

                                // Runs in the same iteration as the opening marker, so the opening
                                // paragraph, with its marker already blanked, is the first one
                                // collected. For three paragraphs [one_half]A, B and C[/one_half],
                                // the first two become placeholders and the third holds a one_half
                                // div with div copies of A, B and C.
                                if (IsOneHalf)
                                {
                                    if (!node.InnerText.Contains("[/one_half]"))
                                    {
                                        MyOneHalfString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                    }
                                }

                                // Closing paragraph for one_half. Its own copy is added last, the
                                // accumulator is wrapped, and the state is reset, so a later
                                // one_half block starts empty. The extra class is MreAct while a
                                // read-more region is open. It becomes AccAct while an accordion
                                // element opened by [accelement] has not been closed by a separate
                                // closing paragraph.
                                if (node.InnerText.Contains("[/one_half]"))
                                {
                                    string cssclass;
                                    if (readmoreindex)
                                        cssclass = "MreAct";
                                    else
                                        cssclass = "";

                                    if (IsFirstTime)
                                        cssclass = "AccAct";

                                    node.InnerHtml = node.InnerHtml.Replace("[/one_half]", " ");
                                    MyOneHalfString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    // The wrapped column replaces the closing paragraph's content,
                                    // so the column appears where the closing marker was, not
                                    // where the opening marker was.
                                    html = string.Format("<div class=\"one_half {0}\" >{1}</div>", cssclass, MyOneHalfString);
                                    node.InnerHtml = html;
                                    IsOneHalf = false;
                                    MyOneHalfString = string.Empty;
                                }


                                //one half last column

                                if (node.InnerText.Contains("[one_half_last]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[one_half_last]", " ");
                                    IsOneHalfLast = true;
                                }

                                // Works like one_half, except that each collected paragraph is
                                // also given display:none and the wrapper gets the extra class
                                // last_column.
                                if (IsOneHalfLast)
                                {
                                    if (!node.InnerText.Contains("[/one_half_last]"))
                                    {
                                        MyOneHalfLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.Attributes.Add("style", "display:none");
                                        node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                    }
                                }

                                if (node.InnerText.Contains("[/one_half_last]"))
                                {
                                    string cssclass;
                                    if (readmoreindex)
                                        cssclass = "MreAct";
                                    else
                                        cssclass = "";

                                    if (IsFirstTime)
                                        cssclass = "AccAct";

                                    node.InnerHtml = node.InnerHtml.Replace("[/one_half_last]", " ");
                                    MyOneHalfLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    html = string.Format("<div class=\"one_half last_column {0}\" >{1}</div>", cssclass, MyOneHalfLastString);
                                    node.InnerHtml = html;
                                    IsOneHalfLast = false;
                                    MyOneHalfLastString = string.Empty;
                                }

                                //one third
                                if (node.InnerText.Contains("[one_third]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[one_third]", " ");
                                    IsOneThird = true;
                                }

                                // one_third follows the one_half pattern, but its wrapper gets no
                                // read-more or accordion class.
                                if (IsOneThird)
                                {
                                    if (!node.InnerText.Contains("[/one_third]"))
                                    {
                                        MyOneThirdString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                    }
                                }

                                if (node.InnerText.Contains("[/one_third]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[/one_third]", " ");
                                    MyOneThirdString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    // The column is written as a single one_third div around all
                                    // collected copies, ending with the closing paragraph's own
                                    // copy.
                                    html = string.Format("<div class=\"one_third\" >{0}</div>", MyOneThirdString);
                                    node.InnerHtml = html;
                                    IsOneThird = false;
                                    MyOneThirdString = string.Empty;
                                }

                                //two third
                                if (node.InnerText.Contains("[two_third]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[two_third]", " ");
                                    IsTwoThird = true;
                                }

                                // two_third collects in the same way; collected paragraphs are
                                // emptied to placeholders but keep their visibility.
                                if (IsTwoThird)
                                {
                                    if (!node.InnerText.Contains("[/two_third]"))
                                    {
                                        MyTwoThirdString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                    }
                                }

                                if (node.InnerText.Contains("[/two_third]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[/two_third]", " ");
                                    MyTwoThirdString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    html = string.Format("<div class=\"two_third\" >{0}</div>", MyTwoThirdString);
                                    node.InnerHtml = html;
                                    IsTwoThird = false;
                                    MyTwoThirdString = string.Empty;
                                }

                                //two third lastcolumn
                                if (node.InnerText.Contains("[two_third_last]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[two_third_last]", " ");
                                    IsTwoThirdLast = true;
                                }

                                // two_third_last collects like two_third, without giving the
                                // placeholder paragraphs display:none, and closes with the extra
                                // last_column class.
                                if (IsTwoThirdLast)
                                {
                                    if (!node.InnerText.Contains("[/two_third_last]"))
                                    {
                                        MyTwoThirdLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                    }
                                }

                                if (node.InnerText.Contains("[/two_third_last]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[/two_third_last]", " ");
                                    MyTwoThirdLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    html = string.Format("<div class=\"two_third last_column\" >{0}</div>", MyTwoThirdLastString);
                                    node.InnerHtml = html;
                                    IsTwoThirdLast = false;
                                    MyTwoThirdLastString = string.Empty;
                                }

                                //one third last column
                                if (node.InnerText.Contains("[one_third_last]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[one_third_last]", " ");
                                    IsOneThirdLast = true;
                                }

                                // one_third_last is one of the last-column variants that also sets
                                // display:none on each collected paragraph, as one_half_last does.
                                if (IsOneThirdLast)
                                {
                                    if (!node.InnerText.Contains("[/one_third_last]"))
                                    {
                                        MyOneThirdLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.Attributes.Add("style", "display:none");
                                        node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                    }
                                }

                                if (node.InnerText.Contains("[/one_third_last]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[/one_third_last]", " ");
                                    MyOneThirdLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    html = string.Format("<div class=\"one_third last_column\" >{0}</div>", MyOneThirdLastString);
                                    node.InnerHtml = html;
                                    IsOneThirdLast = false;
                                    MyOneThirdLastString = string.Empty;
                                }


                                //one fourth
                                if (node.InnerText.Contains("[one_fourth]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[one_fourth]", " ");
                                    IsOneFourth = true;
                                }

                                // one_fourth collects like one_third and writes a plain one_fourth
                                // wrapper at its closing paragraph.
                                if (IsOneFourth)
                                {
                                    if (!node.InnerText.Contains("[/one_fourth]"))
                                    {
                                        MyOneFourthString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                    }
                                }

                                if (node.InnerText.Contains("[/one_fourth]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[/one_fourth]", " ");
                                    MyOneFourthString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    html = string.Format("<div class=\"one_fourth\" >{0}</div>", MyOneFourthString);
                                    node.InnerHtml = html;
                                    IsOneFourth = false;
                                    MyOneFourthString = string.Empty;
                                }

                                //three fourth
                                if (node.InnerText.Contains("[three_fourth]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[three_fourth]", " ");
                                    IsThreeFourth = true;
                                }

                                // three_fourth uses its own flag and accumulator. A three_fourth
                                // and a one_fourth block can therefore be open at once, each
                                // collecting the same paragraphs in its own string.
                                if (IsThreeFourth)
                                {
                                    if (!node.InnerText.Contains("[/three_fourth]"))
                                    {
                                        MyThreeFourthString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                    }
                                }

                                if (node.InnerText.Contains("[/three_fourth]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[/three_fourth]", " ");
                                    MyThreeFourthString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    html = string.Format("<div class=\"three_fourth\" >{0}</div>", MyThreeFourthString);
                                    node.InnerHtml = html;
                                    IsThreeFourth = false;
                                    MyThreeFourthString = string.Empty;
                                }

                                //three fourth last column
                                if (node.InnerText.Contains("[three_fourth_last]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[three_fourth_last]", " ");
                                    IsThreeFourthLast = true;
                                }

                                // three_fourth_last empties collected paragraphs to placeholders
                                // without hiding them, and adds last_column to the wrapper.
                                if (IsThreeFourthLast)
                                {
                                    if (!node.InnerText.Contains("[/three_fourth_last]"))
                                    {
                                        MyThreeFourthLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                    }
                                }

                                if (node.InnerText.Contains("[/three_fourth_last]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[/three_fourth_last]", " ");
                                    MyThreeFourthLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    html = string.Format("<div class=\"three_fourth last_column\" >{0}</div>", MyThreeFourthLastString);
                                    node.InnerHtml = html;
                                    IsThreeFourthLast = false;
                                    MyThreeFourthLastString = string.Empty;
                                }

                                //one fourth last column
                                if (node.InnerText.Contains("[one_fourth_last]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[one_fourth_last]", " ");
                                    IsOneFourthLast = true;
                                }

                                // one_fourth_last hides each collected paragraph with display:none
                                // in addition to emptying it.
                                if (IsOneFourthLast)
                                {
                                    if (!node.InnerText.Contains("[/one_fourth_last]"))
                                    {
                                        MyOneFourthLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.Attributes.Add("style", "display:none");
                                        node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                    }
                                }

                                if (node.InnerText.Contains("[/one_fourth_last]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[/one_fourth_last]", " ");
                                    MyOneFourthLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    html = string.Format("<div class=\"one_fourth last_column\" >{0}</div>", MyOneFourthLastString);
                                    node.InnerHtml = html;
                                    IsOneFourthLast = false;
                                    MyOneFourthLastString = string.Empty;
                                }

                                //Full with
                                if (node.InnerText.Contains("[full_width]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[full_width]", " ");
                                    IsFullWidth = true;
                                }

                                // full_width follows the same collect-and-wrap pattern and
                                // produces a full_width div at the closing paragraph.
                                if (IsFullWidth)
                                {
                                    if (!node.InnerText.Contains("[/full_width]"))
                                    {
                                        MyFullWidthString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                    }
                                }

                                if (node.InnerText.Contains("[/full_width]"))
                                {
                                    node.InnerHtml = node.InnerHtml.Replace("[/full_width]", " ");
                                    MyFullWidthString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    html = string.Format("<div class=\"full_width\" >{0}</div>", MyFullWidthString);
                                    node.InnerHtml = html;
                                    IsFullWidth = false;
                                    MyFullWidthString = string.Empty;
                                }

                                //new tag for table shape
                                if (node.InnerText.Contains("[tableToDiv]"))
                                {
                                    // The marker paragraph is replaced wholesale by an empty
                                    // placeholder, which also drops any other text it held. A
                                    // table directly after it gets a numbered id, for example
                                    // tableToDiv1 for the first and tableToDiv2 for the next, and
                                    // keeps its baseTables class.
                                    node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                    if (node.NextSibling.Name == "table")
                                    {
                                        tableToDivIndex++;
                                        node.NextSibling.Id = "tableToDiv" + tableToDivIndex;
                                    }
                                }

                                if (node.InnerText.Contains("[/tableToDiv]"))
                                {
                                    // The closing marker paragraph is also replaced by a
                                    // placeholder; the table itself is not touched here.
                                    node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                }

                                //VideoLink 
                                if (node.InnerText.Contains("[videolink"))
                                {
                                    // Expands a [videolink|…][/videolink] span; the span ends
                                    // after the twelve characters of [/videolink], so a marker at
                                    // 0 with its closing tag at 60 gives a 72-character span.
                                    // Video and heading markers are handled after the column step.
                                    // A marker in a paragraph that a column collects is therefore
                                    // only expanded when the closing paragraph, which by then
                                    // holds the whole column, is scanned.
                                    int IndStart = node.InnerHtml.IndexOf("[videolink");
                                    int IndEnd = node.InnerHtml.IndexOf("[/videolink]");
                                    IndEnd = IndEnd + 12; //-11+1  [videolink]-12  setting +1 becoz my indexvalue is not reaching "[" this bracket in my intertextvalue 

                                    int length = IndEnd - IndStart;

                                    string NewExp = node.InnerHtml.Substring(IndStart, length);

                                    string TrimNew = NewExp.Replace("[/videolink]", "");

                                    string[] splitby = TrimNew.Replace('[', ' ').Replace(']', ' ').Split(new char[] { '|' });
                                    string linkurl = "";
                                    string linkwidth = "";
                                    string linkheight = "";

                                    foreach (string element in splitby)
                                    {
                                        // Settings here use := as separator, as in
                                        // linkurl:=&quot;…&quot;, and are split with Regex.Split
                                        // on that pair. A single = inside the URL, as in a query
                                        // string, therefore stays part of the value.
                                        if (element.Contains("linkurl:="))
                                        {
                                            string[] cssclsstr = System.Text.RegularExpressions.Regex.Split(element, ":=");
                                            string cssclsstr2 = cssclsstr[1];
                                            linkurl = cssclsstr2.Replace("&quot;", "");
                                        }
                                        if (element.Contains("width:="))
                                        {
                                            string[] textstr = System.Text.RegularExpressions.Regex.Split(element, ":=");
                                            string textstr2 = textstr[1];
                                            linkwidth = textstr2.Replace("&quot;", "");
                                        }
                                        if (element.Contains("height:="))
                                        {
                                            string[] textstr = System.Text.RegularExpressions.Regex.Split(element, ":=");
                                            string textstr2 = textstr[1];
                                            linkheight = textstr2.Replace("&quot;", "");
                                        }
                                    }

                                    // Random.Next never returns a negative number, so the id is
                                    // video followed by digits only, such as video123456.
                                    string randomvdoID = "video" + GetRandomNumber().ToString(); //id consider as a variable of javascript so cant take special char as "-".

                                    // Width and height are attribute-encoded and the URL goes
                                    // through EncodeLinkValue. A missing setting gives an empty
                                    // attribute, and a rejected scheme gives an empty src.
                                    string MyStr = string.Format("<video class=\"dvVdoCmsTxt\" id=\"{0}\" width=\"{1}\" height=\"{2}\" controls> <source src=\"{3}\" type=\"video/youtube\"> </video>", randomvdoID, EncodeAttributeValue(linkwidth), EncodeAttributeValue(linkheight), EncodeLinkValue(linkurl));

                                    node.InnerHtml = node.InnerHtml.Replace(NewExp, MyStr);

                                }

                                //h1
                                if (node.InnerText.Contains("[h1]"))
                                {
                                    // Heading markers [h1] to [h5] become divs with the classes h1
                                    // to h5, not heading elements. The span runs from [hN] to the
                                    // end of the five-character [/hN], so x[h2]Title[/h2]y turns
                                    // into x followed by an h2 div holding Title, then y.
                                    int IndStart = node.InnerHtml.IndexOf("[h1]");
                                    int IndEnd = node.InnerHtml.IndexOf("[/h1]");
                                    IndEnd = IndEnd + 5; //-5+1  h1]-4  setting +1 becoz my indexvalue is not reaching "[" this bracket in my intertextvalue 

                                    int length = IndEnd - IndStart;

                                    string NewExp = node.InnerHtml.Substring(IndStart, length);

                                    string TrimNew = NewExp.Replace("[/h1]", "");

                                    string TrimNewone = TrimNew.Replace("[h1]", "");

                                    string My = string.Format("<div class=\"h1\">{0}</div>", TrimNewone);
                                    node.InnerHtml = node.InnerHtml.Replace(NewExp, My);
                                }

                                //h2
                                if (node.InnerText.Contains("[h2]"))
                                {
                                    // Works the same way as h1 with the class h2. Only the first
                                    // [h2] span found is extracted, but string.Replace then
                                    // replaces every identical copy of that span in the paragraph.
                                    int IndStart = node.InnerHtml.IndexOf("[h2]");
                                    int IndEnd = node.InnerHtml.IndexOf("[/h2]");
                                    IndEnd = IndEnd + 5; //-5+1  h2]-4  setting +1 becoz my indexvalue is not reaching "[" this bracket in my intertextvalue 

                                    int length = IndEnd - IndStart;

                                    string NewExp = node.InnerHtml.Substring(IndStart, length);

                                    string TrimNew = NewExp.Replace("[/h2]", "");

                                    string TrimNewone = TrimNew.Replace("[h2]", "");

                                    string My = string.Format("<div class=\"h2\">{0}</div>", TrimNewone);
                                    node.InnerHtml = node.InnerHtml.Replace(NewExp, My);
                                }

                                //h3
                                if (node.InnerText.Contains("[h3]"))
                                {
                                    // Works the same way for h3; the text between the markers is
                                    // copied into the div unchanged, including any inline markup.
                                    int IndStart = node.InnerHtml.IndexOf("[h3]");
                                    int IndEnd = node.InnerHtml.IndexOf("[/h3]");
                                    IndEnd = IndEnd + 5; //-5+1  h3]-4  setting +1 becoz my indexvalue is not reaching "[" this bracket in my intertextvalue 

                                    int length = IndEnd - IndStart;

                                    string NewExp = node.InnerHtml.Substring(IndStart, length);

                                    string TrimNew = NewExp.Replace("[/h3]", "");

                                    string TrimNewone = TrimNew.Replace("[h3]", "");

                                    string My = string.Format("<div class=\"h3\">{0}</div>", TrimNewone);
                                    node.InnerHtml = node.InnerHtml.Replace(NewExp, My);
                                }

                                //h4
                                if (node.InnerText.Contains("[h4]"))
                                {
                                    // Works the same way for h4; both marker tags are removed from
                                    // the extracted span before it is wrapped.
                                    int IndStart = node.InnerHtml.IndexOf("[h4]");
                                    int IndEnd = node.InnerHtml.IndexOf("[/h4]");
                                    IndEnd = IndEnd + 5; //-5+1  h4]-4  setting +1 becoz my indexvalue is not reaching "[" this bracket in my intertextvalue 

                                    int length = IndEnd - IndStart;

                                    string NewExp = node.InnerHtml.Substring(IndStart, length);

                                    string TrimNew = NewExp.Replace("[/h4]", "");

                                    string TrimNewone = TrimNew.Replace("[h4]", "");

                                    string My = string.Format("<div class=\"h4\">{0}</div>", TrimNewone);
                                    node.InnerHtml = node.InnerHtml.Replace(NewExp, My);
                                }

                                //One h5
                                if (node.InnerText.Contains("[h5]"))
                                {
                                    // Works the same way for h5, the last heading level handled.
                                    int IndStart = node.InnerHtml.IndexOf("[h5]");
                                    int IndEnd = node.InnerHtml.IndexOf("[/h5]");
                                    IndEnd = IndEnd + 5; //-5+1  h5]-4  setting +1 becoz my indexvalue is not reaching "[" this bracket in my intertextvalue 

                                    int length = IndEnd - IndStart;

                                    string NewExp = node.InnerHtml.Substring(IndStart, length);

                                    string TrimNew = NewExp.Replace("[/h5]", "");

                                    string TrimNewone = TrimNew.Replace("[h5]", "");

                                    string My = string.Format("<div class=\"h5\">{0}</div>", TrimNewone);
                                    node.InnerHtml = node.InnerHtml.Replace(NewExp, My);
                                }
                            }

                            // The rewritten document is serialised once, after all paragraphs have
                            // been visited. A column block whose closing marker never appears
                            // leaves its collected paragraphs as placeholders, since its
                            // accumulator is only written out by the closing paragraph.
                            return doc.DocumentNode.OuterHtml;
                            #endregion
                        }
                        else
                        {
                            // With parseData false the converted HTML comes back without any
                            // shortcode handling, so the markers remain in the text.
                            return html;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception inside the try block, for example from a marker whose expected
                // closing text is absent so that Substring fails, turns the whole result into an
                // empty string rather than partly processed HTML.
                return string.Empty;
            }
        }

        /// <summary>
        /// Parsing variant that visits the direct child elements of body instead of every p, so
        /// tables, lists and headings are visited too. Compared with the three-argument overload it
        /// has no try/catch, so exceptions reach the caller. Read-more regions get no sibling walk
        /// and no closing link, and heading markers are not expanded. Empty RTF gives an empty
        /// string and an empty conversion result a single space.
        /// </summary>
        public static string ConvertRtfToHtml(String rtf, bool parseData, bool spclRead, bool alltags)
        {
            if (string.IsNullOrEmpty(rtf))
                return string.Empty;

            byte[] bytes = Encoding.UTF8.GetBytes(rtf);
            MemoryStream stream = new MemoryStream(bytes);

            using (RichEditDocumentServer server = new RichEditDocumentServer())
            {
                server.LoadDocument(stream, DocumentFormat.Rtf);

                string html = server.HtmlText;
                if (html == null || html == String.Empty)
                    return " ";
                else
                {
                    if (parseData)
                    {
                        #region CMS Parser
                        // Uses the same local state as the three-argument overload. html is again
                        // reused as scratch, since the result comes from doc.
                        HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                        doc.LoadHtml(html);

                        bool IsReadMore = false;
                        bool IsAccordMore = false;
                        bool FirstTime = false;
                        bool IsFirstTime = false;
                        int Index = 0;

                        bool IsOneThird = false;
                        string MyOneThirdString = string.Empty;

                        bool IsTwoThird = false;
                        string MyTwoThirdString = string.Empty;

                        bool IsTwoThirdLast = false;
                        string MyTwoThirdLastString = string.Empty;

                        bool IsOneThirdLast = false;
                        string MyOneThirdLastString = string.Empty;

                        bool IsOneFourth = false;
                        string MyOneFourthString = string.Empty;

                        bool IsThreeFourth = false;
                        string MyThreeFourthString = string.Empty;

                        bool IsThreeFourthLast = false;
                        string MyThreeFourthLastString = string.Empty;

                        bool IsOneFourthLast = false;
                        string MyOneFourthLastString = string.Empty;

                        bool IsOneHalf = false;
                        string MyOneHalfString = string.Empty;

                        bool IsOneHalfLast = false;
                        string MyOneHalfLastString = string.Empty;

                        bool IsFullWidth = false;
                        string MyFullWidthString = string.Empty;

                        List<string> htmlTags = new List<string>() { "html", "title", "head", "body" };

                        string TempString = string.Empty;
                        string TempBuilder = string.Empty;

                        int tableToDivIndex = 0;

                        int readindex = 0;
                        bool readmoreindex = false;
                        bool readmoreskip = false;

                        // Tables again start with baseTables; a table that is itself a body child
                        // can later receive another class from the read-more handling.
                        foreach (HtmlNode table in doc.DocumentNode.Descendants("table"))
                        {
                            table.SetAttributeValue("class", "baseTables");
                        }

                        // SelectNodes builds its collection before the loop starts, so rewriting a
                        // child's content never changes which nodes are visited. Only the element
                        // children of body are included, so text nodes between them and elements
                        // nested inside them are not visited on their own.
                        foreach (HtmlNode node in doc.DocumentNode.SelectNodes("//body/*"))
                        {
                            // Same dnc handling as the paragraph-based overload, here applied to
                            // whichever body child holds the marker.
                            if (node.InnerText.Contains("[tableDoNotConvert]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[tableDoNotConvert]", "<br>");

                                if (node.NextSibling.Name == "table")
                                {
                                    node.NextSibling.SetAttributeValue("class", "dnc");
                                }
                            }

                            if (node.InnerText.Contains("[/tableDoNotConvert]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[/tableDoNotConvert]", " ");
                            }

                            // Opening read-more element, with settings and link built as in the
                            // other overload. No sibling walk follows, because every later body
                            // child is visited and wrapped by the block below.
                            if (node.InnerText.Contains("[readmore"))
                            {
                                readindex += 1;
                                readmoreindex = true;
                                IsReadMore = true;

                                int IndStart = node.InnerHtml.IndexOf("[readmore");
                                int IndEnd = node.InnerHtml.IndexOf("]", IndStart);
                                IndEnd = IndEnd + 1;
                                int length = IndEnd - IndStart;
                                string NewExp1 = node.InnerHtml.Substring(IndStart, length);

                                int IndStart1 = node.InnerText.IndexOf("[readmore");
                                int IndEnd1 = node.InnerText.IndexOf("]", IndStart1);
                                IndEnd1 = IndEnd1 + 1;
                                int length1 = IndEnd1 - IndStart1;
                                string NewExpToBeSplit = node.InnerText.Substring(IndStart1, length1);

                                string[] splitby = NewExpToBeSplit.Replace('[', ' ').Replace(']', ' ').Split(new char[] { '|' });

                                string CssClass = "";
                                string text = "mehr lesen";

                                foreach (string element in splitby)
                                {
                                    if (element.Contains("cssclass="))
                                    {
                                        string[] cssclsstr = element.Split(new char[] { '=' });
                                        string cssclsstr2 = cssclsstr[1];
                                        CssClass = cssclsstr2.Replace("&quot;", "");
                                    }

                                    if (element.Contains("text="))
                                    {
                                        string texttag = element.Replace("text=", "");
                                        HtmlGenericControl divin = new HtmlGenericControl("DIV");
                                        divin.InnerHtml = texttag.Replace("&quot;", "");
                                        text = divin.InnerText;
                                    }
                                }

                                // The opening element's own markup, renamed from p to div and with
                                // the marker removed, is placed in the first MoreDiv of the
                                // region.
                                string html1 = node.OuterHtml.Replace("<p", "<div");
                                string html2 = html1.Replace("</p>", "</div>");
                                string html3;
                                if (!string.IsNullOrEmpty(NewExp1))
                                    html3 = html2.Replace(NewExp1, "");
                                else
                                    html3 = html2;
                                string html4 = html3;

                                string innerhtml = string.Format("<div class=\"MoreDiv rdMre{0}\">{1}</div>", readindex, html4);
                                string htmlatag = string.Format("<a href=\"javascript:void(0);\" id=\"rdMre{0}\" class=\"RMoreLink {1}\" >{2}</a>", readindex, EncodeAttributeValue(CssClass), HttpUtility.HtmlEncode(text));
                                node.InnerHtml = htmlatag + innerhtml;
                            }

                            // This is not an else branch, so it also runs for the opening element.
                            // There readmoreskip is still false when no region was left open
                            // before, so nothing is wrapped and the flag turns true. Every later
                            // element, up to and including the closing one, is then wrapped in a
                            // MoreDiv with the region number.
                            if (IsReadMore)
                            {
                                if (readmoreskip)
                                {
                                    html = node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    node.InnerHtml = string.Format("<div class=\"MoreDiv rdMre{0}\">{1}</div>", readindex, html);

                                    // Tables, lists and h3 elements inside a region get a class
                                    // marking them as inside it. The class is set on the element
                                    // itself after its content has been wrapped.
                                    if (node.Name == "table")
                                    {
                                        node.SetAttributeValue("class", "tableinsidemore");
                                    }

                                    if (node.Name == "ul")
                                    {
                                        node.SetAttributeValue("class", "ulinsidemore");
                                    }

                                    if (node.Name == "h3")
                                    {
                                        node.SetAttributeValue("class", "h3insidemore");
                                    }
                                }

                                readmoreskip = true;
                            }

                            // The closing marker is simply removed, since this overload adds no
                            // link to collapse the region. The closing element has already been
                            // wrapped by the block above in this iteration.
                            if (node.InnerText.Contains("[/readmore"))
                            {
                                IsReadMore = false;
                                readmoreskip = false;
                                readmoreindex = false;
                                node.InnerHtml = node.InnerHtml.Replace("[/readmore]", "");
                            }

                            if (node.InnerText.Contains("[accordion]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[accordion]", "");
                            }

                            // Accordion handling matches the other overload, except that any body
                            // child, not only a paragraph, can open, continue or close an element.
                            if (node.InnerText.Contains("[accelement"))
                            {
                                IsAccordMore = true;
                                IsFirstTime = true;

                                TempBuilder = "";
                                TempString = "";

                                Index += 1;

                                int IndStart = node.InnerHtml.IndexOf("[accelement");
                                int IndEnd = node.InnerHtml.IndexOf("]", IndStart);
                                IndEnd = IndEnd + 1;

                                int length = IndEnd - IndStart;

                                string NewExp = node.InnerHtml.Substring(IndStart, length);

                                string[] splitby = NewExp.Replace('[', ' ').Replace(']', ' ').Split(new char[] { '|' });

                                string text = "Akkordeon " + Index.ToString();

                                foreach (string element in splitby)
                                {
                                    if (element.Contains("text="))
                                    {
                                        string[] textstr = element.Split(new char[] { '=' });
                                        string textstr2 = textstr[1];
                                        text = textstr2.Replace("&quot;", "");
                                    }
                                }

                                // The header calls OpenAccelement with the element's accelm class,
                                // the same class the content divs carry, for example accelm2 for
                                // the second element.
                                TempString = string.Format("<div class=\"accelmparent\" onclick=\"OpenAccelement(this,'accelm{0}')\" >{1}</div>", Index, text);

                                if (!node.InnerText.Contains("[/accelement"))
                                {
                                    string html1 = node.InnerHtml.Replace(NewExp, "");
                                    if (!string.IsNullOrEmpty(html1))
                                    {
                                        html = node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>").Replace(NewExp, "");
                                        node.InnerHtml = string.Format("{0}<div class=\"accelement accelm{1}\" >{2}</div>", TempString, Index, html);
                                    }
                                    else
                                        node.InnerHtml = node.InnerHtml.Replace(NewExp, TempString);
                                }
                                else
                                {
                                    node.InnerHtml = node.InnerHtml.Replace(NewExp, " ");
                                    node.InnerHtml = node.InnerHtml.Replace("[/accelement]", " ");
                                    TempBuilder += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    node.InnerHtml = string.Format("{0}<div class=\"accelement accelm{1}\" >{2}</div>", TempString, Index, TempBuilder);
                                    IsAccordMore = false;
                                    FirstTime = false;
                                }
                            }

                            // As in the other overload, the opening element is skipped and each
                            // later element without the closing marker is wrapped and given
                            // display:none. This can include whole tables or lists.
                            if (IsAccordMore)
                            {
                                if (FirstTime)
                                {
                                    if (!node.InnerText.Contains("[/accelement"))
                                    {
                                        html = node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                        node.InnerHtml = string.Format("<div class=\"accelement accelm{0}\" >{1}</div>", Index, html);
                                        node.Attributes.Add("style", "display:none");
                                    }
                                }

                                FirstTime = true;
                            }

                            // Only the closing element itself goes into TempBuilder, which was
                            // emptied at the opening element.
                            if (node.InnerText.Contains("[/accelement"))
                            {
                                IsAccordMore = false;
                                FirstTime = false;
                                IsFirstTime = false;

                                node.InnerHtml = node.InnerHtml.Replace("[/accelement]", " ");
                                TempBuilder += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                node.InnerHtml = string.Format("<div class=\"accelement accelm{0}\" >{1}</div>", Index, TempBuilder);
                            }

                            if (node.InnerText.Contains("[/accordion]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[/accordion]", "");
                            }

                            // Buttons, PDF buttons, columns, tableToDiv and video markers behave
                            // as in the paragraph-based overload, applied here to body children.
                            if (node.InnerText.Contains("[button"))
                            {
                                int IndStart = node.InnerHtml.IndexOf("[button");
                                int IndEnd = node.InnerHtml.IndexOf("[/button]");
                                IndEnd = IndEnd + 9;

                                int length = IndEnd - IndStart;

                                string NewExp = node.InnerHtml.Substring(IndStart, length);

                                string TrimNew = NewExp.Replace("[/button]", "");

                                string[] splitby = TrimNew.Replace('[', ' ').Replace(']', ' ').Split(new char[] { '|' });

                                string strvariable = "";
                                string Text = "";
                                string Target = "_self";
                                string Link = "";

                                foreach (string element in splitby)
                                {
                                    if (element.Contains("cssclass="))
                                    {
                                        string[] cssclsstr = element.Split(new char[] { '=' });
                                        string cssclsstr2 = cssclsstr[1];
                                        strvariable = cssclsstr2.Replace("&quot;", "");
                                    }
                                    if (element.Contains("text="))
                                    {
                                        string[] textstr = element.Split(new char[] { '=' });
                                        string textstr2 = textstr[1];
                                        Text = textstr2.Replace("&quot;", "");
                                    }
                                    if (element.Contains("self="))
                                    {
                                        string[] textstr = element.Split(new char[] { '=' });
                                        string textstr2 = textstr[1];
                                        string selftarget = textstr2.Replace("&quot;", "");
                                        if (selftarget.Contains("true"))
                                        {
                                            Target = "_self";
                                        }
                                        else
                                        {
                                            Target = "_blank";
                                        }
                                    }
                                    if (element.Contains("link="))
                                    {
                                        string[] textstr = element.Split(new char[] { '=' });
                                        string textstr2 = textstr[1];
                                        Link = textstr2.Replace("&quot;", "");
                                    }
                                }

                                string MyStr = string.Format("<div class=\"dvbtnCmsTxt {0}\"><a class=\"btnCmsTxt {0}\" target=\"{1}\"  href=\"{2}\" >{3}</a></div>", EncodeAttributeValue(strvariable), Target, EncodeLinkValue(Link), Text);

                                node.InnerHtml = node.InnerHtml.Replace(NewExp, MyStr);
                            }


                            // PDF button settings are again read from the InnerText span, while
                            // the InnerHtml span is what gets replaced.
                            if (node.InnerText.Contains("[Pdfbutton"))
                            {
                                int IndStart = node.InnerHtml.IndexOf("[Pdfbutton");
                                int IndEnd = node.InnerHtml.IndexOf("[/Pdfbutton]");
                                IndEnd = IndEnd + 12;

                                int length = IndEnd - IndStart;

                                string NewExp = node.InnerHtml.Substring(IndStart, length);

                                int IndStart1 = node.InnerText.IndexOf("[Pdfbutton");
                                int IndEnd1 = node.InnerText.IndexOf("[/Pdfbutton]");
                                IndEnd1 = IndEnd1 + 12;

                                int length1 = IndEnd1 - IndStart1;

                                string NewExp1 = node.InnerText.Substring(IndStart1, length1);

                                string TrimNew = NewExp1.Replace("[/Pdfbutton]", "");

                                string[] splitby = TrimNew.Replace('[', ' ').Replace(']', ' ').Split(new char[] { '|' });

                                string strvariable = "";
                                string Text = "";
                                string Target = "_self";
                                string Link = "";

                                foreach (string element in splitby)
                                {
                                    if (element.Contains("cssclass="))
                                    {
                                        string[] cssclsstr = element.Split(new char[] { '=' });
                                        string cssclsstr2 = cssclsstr[1];
                                        strvariable = cssclsstr2.Replace("&quot;", "");
                                    }
                                    if (element.Contains("text="))
                                    {
                                        string[] textstr = element.Split(new char[] { '=' });
                                        string textstr2 = textstr[1];
                                        Text = textstr2.Replace("&quot;", "");
                                    }
                                    if (element.Contains("self="))
                                    {
                                        string[] textstr = element.Split(new char[] { '=' });
                                        string textstr2 = textstr[1];
                                        string selftarget = textstr2.Replace("&quot;", "");
                                        if (selftarget.Contains("true"))
                                        {
                                            Target = "_self";
                                        }
                                        else
                                        {
                                            Target = "_blank";
                                        }
                                    }
                                    if (element.Contains("link="))
                                    {
                                        string[] textstr = element.Split(new char[] { '=' });
                                        string textstr2 = textstr[1];
                                        Link = textstr2.Replace("&quot;", "");
                                    }
                                }

                                string MyStr = string.Format("<div class=\"dvPdfbtnCmsTxt\"><a class=\"PdfbtnCmsTxt {0}\" target=\"{1}\"  href=\"{2}\" >{3}</a></div>", EncodeAttributeValue(strvariable), Target, EncodeLinkValue(Link), Text);

                                node.InnerHtml = node.InnerHtml.Replace(NewExp, MyStr);
                            }

                            //one half
                            if (node.InnerText.Contains("[one_half]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[one_half]", " ");
                                IsOneHalf = true;
                            }

                            // Because every body child passes through, a column here can collect
                            // tables and lists as well as paragraphs. A collected table is copied
                            // with the classes it already has.
                            if (IsOneHalf)
                            {
                                if (!node.InnerText.Contains("[/one_half]"))
                                {
                                    MyOneHalfString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                }
                            }

                            // The column class follows the same rule: MreAct inside a read-more
                            // region, overridden by AccAct while an accordion element opened by
                            // [accelement] is still marked open.
                            if (node.InnerText.Contains("[/one_half]"))
                            {
                                string cssclass;
                                if (readmoreindex)
                                    cssclass = "MreAct";
                                else
                                    cssclass = "";

                                if (IsFirstTime)
                                    cssclass = "AccAct";

                                node.InnerHtml = node.InnerHtml.Replace("[/one_half]", " ");
                                MyOneHalfString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                html = string.Format("<div class=\"one_half {0}\" >{1}</div>", cssclass, MyOneHalfString);
                                node.InnerHtml = html;
                                IsOneHalf = false;
                                MyOneHalfString = string.Empty;
                            }


                            //one half last column

                            if (node.InnerText.Contains("[one_half_last]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[one_half_last]", " ");
                                IsOneHalfLast = true;
                            }

                            // one_half_last hides each collected element with display:none before
                            // replacing its content with the placeholder.
                            if (IsOneHalfLast)
                            {
                                if (!node.InnerText.Contains("[/one_half_last]"))
                                {
                                    MyOneHalfLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    node.Attributes.Add("style", "display:none");
                                    node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                }
                            }

                            if (node.InnerText.Contains("[/one_half_last]"))
                            {
                                string cssclass;
                                if (readmoreindex)
                                    cssclass = "MreAct";
                                else
                                    cssclass = "";

                                if (IsFirstTime)
                                    cssclass = "AccAct";

                                node.InnerHtml = node.InnerHtml.Replace("[/one_half_last]", " ");
                                MyOneHalfLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                html = string.Format("<div class=\"one_half last_column {0}\" >{1}</div>", cssclass, MyOneHalfLastString);
                                node.InnerHtml = html;
                                IsOneHalfLast = false;
                                MyOneHalfLastString = string.Empty;
                            }

                            //one third
                            if (node.InnerText.Contains("[one_third]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[one_third]", " ");
                                IsOneThird = true;
                            }

                            // The remaining column layouts each repeat the collect, placeholder
                            // and wrap sequence with their own flag and accumulator.
                            if (IsOneThird)
                            {
                                if (!node.InnerText.Contains("[/one_third]"))
                                {
                                    MyOneThirdString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                }
                            }

                            if (node.InnerText.Contains("[/one_third]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[/one_third]", " ");
                                MyOneThirdString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                html = string.Format("<div class=\"one_third\" >{0}</div>", MyOneThirdString);
                                node.InnerHtml = html;
                                IsOneThird = false;
                                MyOneThirdString = string.Empty;
                            }

                            //two third
                            if (node.InnerText.Contains("[two_third]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[two_third]", " ");
                                IsTwoThird = true;
                            }

                            if (IsTwoThird)
                            {
                                if (!node.InnerText.Contains("[/two_third]"))
                                {
                                    MyTwoThirdString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                }
                            }

                            if (node.InnerText.Contains("[/two_third]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[/two_third]", " ");
                                MyTwoThirdString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                html = string.Format("<div class=\"two_third\" >{0}</div>", MyTwoThirdString);
                                node.InnerHtml = html;
                                IsTwoThird = false;
                                MyTwoThirdString = string.Empty;
                            }

                            //two third lastcolumn
                            if (node.InnerText.Contains("[two_third_last]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[two_third_last]", " ");
                                IsTwoThirdLast = true;
                            }

                            if (IsTwoThirdLast)
                            {
                                if (!node.InnerText.Contains("[/two_third_last]"))
                                {
                                    MyTwoThirdLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                }
                            }

                            if (node.InnerText.Contains("[/two_third_last]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[/two_third_last]", " ");
                                MyTwoThirdLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                html = string.Format("<div class=\"two_third last_column\" >{0}</div>", MyTwoThirdLastString);
                                node.InnerHtml = html;
                                IsTwoThirdLast = false;
                                MyTwoThirdLastString = string.Empty;
                            }

                            //one third last column
                            if (node.InnerText.Contains("[one_third_last]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[one_third_last]", " ");
                                IsOneThirdLast = true;
                            }

                            if (IsOneThirdLast)
                            {
                                if (!node.InnerText.Contains("[/one_third_last]"))
                                {
                                    MyOneThirdLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    // As in the paragraph-based overload, the one_third_last,
                                    // one_half_last and one_fourth_last variants hide collected
                                    // elements, while two_third_last and three_fourth_last do not.
                                    node.Attributes.Add("style", "display:none");
                                    node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                }
                            }

                            if (node.InnerText.Contains("[/one_third_last]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[/one_third_last]", " ");
                                MyOneThirdLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                html = string.Format("<div class=\"one_third last_column\" >{0}</div>", MyOneThirdLastString);
                                node.InnerHtml = html;
                                IsOneThirdLast = false;
                                MyOneThirdLastString = string.Empty;
                            }


                            //one fourth
                            if (node.InnerText.Contains("[one_fourth]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[one_fourth]", " ");
                                IsOneFourth = true;
                            }

                            if (IsOneFourth)
                            {
                                if (!node.InnerText.Contains("[/one_fourth]"))
                                {
                                    MyOneFourthString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                }
                            }

                            if (node.InnerText.Contains("[/one_fourth]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[/one_fourth]", " ");
                                MyOneFourthString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                html = string.Format("<div class=\"one_fourth\" >{0}</div>", MyOneFourthString);
                                node.InnerHtml = html;
                                IsOneFourth = false;
                                MyOneFourthString = string.Empty;
                            }

                            //three fourth
                            if (node.InnerText.Contains("[three_fourth]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[three_fourth]", " ");
                                IsThreeFourth = true;
                            }

                            if (IsThreeFourth)
                            {
                                if (!node.InnerText.Contains("[/three_fourth]"))
                                {
                                    MyThreeFourthString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                }
                            }

                            if (node.InnerText.Contains("[/three_fourth]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[/three_fourth]", " ");
                                MyThreeFourthString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                html = string.Format("<div class=\"three_fourth\" >{0}</div>", MyThreeFourthString);
                                node.InnerHtml = html;
                                IsThreeFourth = false;
                                MyThreeFourthString = string.Empty;
                            }

                            //three fourth last column
                            if (node.InnerText.Contains("[three_fourth_last]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[three_fourth_last]", " ");
                                IsThreeFourthLast = true;
                            }

                            if (IsThreeFourthLast)
                            {
                                if (!node.InnerText.Contains("[/three_fourth_last]"))
                                {
                                    MyThreeFourthLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                }
                            }

                            if (node.InnerText.Contains("[/three_fourth_last]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[/three_fourth_last]", " ");
                                MyThreeFourthLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                html = string.Format("<div class=\"three_fourth last_column\" >{0}</div>", MyThreeFourthLastString);
                                node.InnerHtml = html;
                                IsThreeFourthLast = false;
                                MyThreeFourthLastString = string.Empty;
                            }

                            //one fourth last column
                            if (node.InnerText.Contains("[one_fourth_last]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[one_fourth_last]", " ");
                                IsOneFourthLast = true;
                            }

                            if (IsOneFourthLast)
                            {
                                if (!node.InnerText.Contains("[/one_fourth_last]"))
                                {
                                    MyOneFourthLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    node.Attributes.Add("style", "display:none");
                                    node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                }
                            }

                            if (node.InnerText.Contains("[/one_fourth_last]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[/one_fourth_last]", " ");
                                MyOneFourthLastString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                html = string.Format("<div class=\"one_fourth last_column\" >{0}</div>", MyOneFourthLastString);
                                node.InnerHtml = html;
                                IsOneFourthLast = false;
                                MyOneFourthLastString = string.Empty;
                            }

                            //Full with
                            if (node.InnerText.Contains("[full_width]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[full_width]", " ");
                                IsFullWidth = true;
                            }

                            // full_width collects any body children between its markers and writes
                            // them out at the closing element.
                            if (IsFullWidth)
                            {
                                if (!node.InnerText.Contains("[/full_width]"))
                                {
                                    MyFullWidthString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                    node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                }
                            }

                            if (node.InnerText.Contains("[/full_width]"))
                            {
                                node.InnerHtml = node.InnerHtml.Replace("[/full_width]", " ");
                                MyFullWidthString += node.OuterHtml.Replace("<p", "<div").Replace("</p>", "</div>");
                                html = string.Format("<div class=\"full_width\" >{0}</div>", MyFullWidthString);
                                node.InnerHtml = html;
                                IsFullWidth = false;
                                MyFullWidthString = string.Empty;
                            }

                            //new tag for table shape
                            if (node.InnerText.Contains("[tableToDiv]"))
                            {
                                // The marker element is replaced wholesale by a placeholder, and
                                // the id goes to the table only if that table is its immediate
                                // sibling node.
                                node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                                if (node.NextSibling.Name == "table")
                                {
                                    tableToDivIndex++;
                                    node.NextSibling.Id = "tableToDiv" + tableToDivIndex;
                                }
                            }

                            if (node.InnerText.Contains("[/tableToDiv]"))
                            {
                                node.InnerHtml = "<div class=\"cmsHiddenDiv\"> </div>";
                            }

                            //VideoLink 
                            if (node.InnerText.Contains("[videolink"))
                            {
                                // The video span is found and replaced the same way as in the
                                // paragraph-based overload, using the twelve-character closing
                                // tag.
                                int IndStart = node.InnerHtml.IndexOf("[videolink");
                                int IndEnd = node.InnerHtml.IndexOf("[/videolink]");
                                IndEnd = IndEnd + 12; //-11+1  [videolink]-12  setting +1 becoz my indexvalue is not reaching "[" this bracket in my intertextvalue 

                                int length = IndEnd - IndStart;

                                string NewExp = node.InnerHtml.Substring(IndStart, length);

                                string TrimNew = NewExp.Replace("[/videolink]", "");

                                string[] splitby = TrimNew.Replace('[', ' ').Replace(']', ' ').Split(new char[] { '|' });
                                string linkurl = "";
                                string linkwidth = "";
                                string linkheight = "";

                                foreach (string element in splitby)
                                {
                                    // Each setting is checked on every part, so the order of
                                    // linkurl, width and height inside the marker does not matter;
                                    // a later duplicate overwrites an earlier one.
                                    if (element.Contains("linkurl:="))
                                    {
                                        string[] cssclsstr = System.Text.RegularExpressions.Regex.Split(element, ":=");
                                        string cssclsstr2 = cssclsstr[1];
                                        linkurl = cssclsstr2.Replace("&quot;", "");
                                    }
                                    if (element.Contains("width:="))
                                    {
                                        string[] textstr = System.Text.RegularExpressions.Regex.Split(element, ":=");
                                        string textstr2 = textstr[1];
                                        linkwidth = textstr2.Replace("&quot;", "");
                                    }
                                    if (element.Contains("height:="))
                                    {
                                        string[] textstr = System.Text.RegularExpressions.Regex.Split(element, ":=");
                                        string textstr2 = textstr[1];
                                        linkheight = textstr2.Replace("&quot;", "");
                                    }
                                }

                                // The id draws on the same shared generator as the other overload
                                // and is again made of digits only after the word video.
                                string randomvdoID = "video" + GetRandomNumber().ToString(); //id consider as a variable of javascript so cant take special char as "-".

                                string MyStr = string.Format("<video class=\"dvVdoCmsTxt\" id=\"{0}\" width=\"{1}\" height=\"{2}\" controls> <source src=\"{3}\" type=\"video/youtube\"> </video>", randomvdoID, EncodeAttributeValue(linkwidth), EncodeAttributeValue(linkheight), EncodeLinkValue(linkurl));

                                node.InnerHtml = node.InnerHtml.Replace(NewExp, MyStr);

                            }
                        }

                        // Returns the rewritten document. With no try/catch here, an exception
                        // from any marker handler propagates instead of producing an empty string.
                        return doc.DocumentNode.OuterHtml;
                        #endregion
                    }
                    else
                    {
                        return html;
                    }
                }
            }
        }


        /// <summary>
        /// Generates a random number used to build unique element ids.
        /// </summary>
        /// <returns>random number or generated no.</returns>
        public static int GetRandomNumber()
        {
            // Random is not safe for concurrent use, so calls are serialised on the instance
            // itself. Next returns a value from 0 up to Int32.MaxValue minus one.
            lock (_random) //Prevents the access to the same section of code
            {
                return _random.Next();
            }
        }

        /// <summary>
        /// Decodes first and then attribute-encodes, so a value that already contains entities is
        /// not encoded twice. a&amp;amp;b decodes to a&amp;b and comes back as a&amp;amp;b, while a
        /// plain a"b becomes a&amp;quot;b. Null is treated as an empty string.
        /// </summary>
        private static string EncodeAttributeValue(string value)
        {
            return HttpUtility.HtmlAttributeEncode(HttpUtility.HtmlDecode(value ?? string.Empty));
        }

        /// <summary>
        /// Returns an attribute-encoded link, or an empty string when the link names the
        /// javascript, vbscript or data scheme. The scheme is looked for on a decoded copy with
        /// whitespace and control characters removed, so java script:x is still recognised. The
        /// returned value is built from the decoded text without that removal.
        /// </summary>
        private static string EncodeLinkValue(string value)
        {
            string decoded = HttpUtility.HtmlDecode(value ?? string.Empty);
            string compact = new string(decoded.Where(c => !char.IsWhiteSpace(c) && !char.IsControl(c)).ToArray());
            // A colon only counts as the end of a scheme when it is not at position 0 and no /, ?
            // or # comes before it. mailto:x therefore has scheme mailto and passes, /page:1 is
            // not checked because / comes first, and :x is not checked at all.
            int colon = compact.IndexOf(':');
            if (colon > 0 && compact.IndexOfAny(new[] { '/', '?', '#' }, 0, colon) < 0)
            {
                // The scheme is lower-cased before comparison, so JavaScript:x and JAVASCRIPT:x
                // are rejected like javascript:x.
                string scheme = compact.Substring(0, colon).ToLowerInvariant();
                if (scheme == "javascript" || scheme == "vbscript" || scheme == "data")
                    return string.Empty;
            }
            return HttpUtility.HtmlAttributeEncode(decoded);
        }

        /// <summary>
        /// Converts MHT text to HTML through an intermediate DevExpress document model instead of a
        /// RichEditDocumentServer. The MHT string is read into the model and the model is written
        /// out as HTML, both with the system default encoding. If the converter hands back no
        /// string, or an empty one, a single space is returned.
        /// </summary>
        public static string ConvertMhtToHtml(String mht)
        {
            DevExpress.XtraRichEdit.Model.DocumentModel model = new DocumentModel(DevExpress.XtraRichEdit.Internal.DocumentFormatsDependencies.Empty);
            StringEditValueToDocumentModelConverter strToModelConverter = new StringEditValueToDocumentModelConverter(DocumentFormat.Mht, System.Text.Encoding.Default);
            DocumentModelToStringConverter docModelToStrConverter = new DocumentModelToStringConverter(DocumentFormat.Html, System.Text.Encoding.Default);

            strToModelConverter.ConvertToDocumentModel(model, mht);
            string html = docModelToStrConverter.ConvertToEditValue(model) as string;

            if (html == null || html == String.Empty)
                return " ";
            else
                return html;
        }

        /// <summary>
        /// Plain text of an RTF string. Null or empty input gives an empty string, while a document
        /// with no text gives a single space, so the two cases can be told apart.
        /// </summary>
        public static string ConvertRtfToPlainTxt(string rtf)
        {
            if (string.IsNullOrEmpty(rtf))
                return "";
            else
            {
                byte[] bytes = Encoding.UTF8.GetBytes(rtf);
                MemoryStream stream = new MemoryStream(bytes);
                RichEditDocumentServer server = new RichEditDocumentServer();
                server.LoadDocument(stream, DocumentFormat.Rtf);

                string convText = server.Text;
                if (convText == null || convText == String.Empty)
                    return " ";
                else
                    return convText;
            }
        }
        /// <summary>
        /// Same as ConvertRtfToPlainTxt, except that the input is loaded as HTML before its plain
        /// text is read.
        /// </summary>
        public static string ConvertHTMLToPlainTxt(string rtf)
        {
            if (string.IsNullOrEmpty(rtf))
                return "";
            else
            {
                byte[] bytes = Encoding.UTF8.GetBytes(rtf);
                MemoryStream stream = new MemoryStream(bytes);
                RichEditDocumentServer server = new RichEditDocumentServer();
                server.LoadDocument(stream, DocumentFormat.Html);

                string convText = server.Text;
                if (convText == null || convText == String.Empty)
                    return " ";
                else
                    return convText;
            }
        }
        /// <summary>
        /// Returns exactly what ConvertRtfToPlainTxt returns for the same string: the input is
        /// loaded as RTF and its plain text comes back, with the same empty-string and single-space
        /// results.
        /// </summary>
        public static string ConvertPlainTextToRtfText(string text)
        {
            return ConvertRtfToPlainTxt(text);
        }


        /// <summary>
        /// seprater for htmlparser and other similar starts here
        /// </summary>
        public static List<string> ExtractFromString(string text, string startString, string endString)
        {
            // Collects every substring lying between startString and the next endString after it,
            // scanning left to right. The text up to each end marker is discarded before the next
            // search. For example, a<x>1</x><x>2</x> with <x> and </x> yields 1 and then 2. Text
            // with no complete pair yields an empty list.
            List<string> matched = new List<string>();

            int indexStart = 0;
            int indexEnd = 0;
            bool exit = false;
            while (!exit)
            {
                // When the start is at position 0, searching for the end from the beginning is the
                // same as searching from the start. When the start is missing the loop ends
                // regardless of any end marker, so an end found before the start is never paired
                // with it.
                indexStart = text.IndexOf(startString);
                if (indexStart > 0)
                    indexEnd = text.IndexOf(endString, indexStart);
                else
                    indexEnd = text.IndexOf(endString);

                if (indexStart != -1 && indexEnd != -1)
                {
                    // The start marker's length is skipped and the end marker left out. With <x>
                    // at 1 and </x> at 5, the substring begins at 4 and is 1 character long.
                    matched.Add(text.Substring(indexStart + startString.Length,
                       indexEnd - indexStart - startString.Length));

                    // Cutting the text after each end marker makes the next search find the next
                    // pair. After the first pair in the example, only <x>2</x> remains.
                    text = text.Substring(indexEnd + endString.Length);
                }
                else
                    exit = true;
            }

            return matched;
        }
        /// <summary>
        /// htmlParser html
        /// To remove word generated Html file Like span and some classes.
        /// this is the only snippet i found working for me. Everything else left footprint in generated output
        /// use this method before every time export or saveas or copy/past
        /// </summary>
        public static string htmlParser(string textToParse)
        {
            // Cleans HTML whose inline spans use classes defined in a style block. Spans whose
            // class rule mentions bold become strong, other class spans are unwrapped to their
            // text, and the class attributes and class rules are deleted. The attribute text of
            // ul, ol and table opening tags is also removed. Only the first style block that
            // starts with the exact text <style type="text/css" is examined.
            string textToBeReplaced = string.Empty;

            // With no such style block, no span or class handling happens, and only the list and
            // table attribute removal below applies.
            List<string> stylesToParse = ExtractFromString(textToParse, "<style type=\"text/css\"", "</style>");
            List<string> allClasses = new List<string>();
            List<string> allSpanStyles = new List<string>();
           
            List<string> allSpanTags = new List<string>();
            List<string> csStrings = new List<string>();
            List<string> allClassNames = new List<string>();
            List<string> allClassNamesWithBraces = new List<string>();
            List<string> boldClassNamesWithBraces = new List<string>();
            List<string> boldClassNames = new List<string>();
            List<string> allUnwantedTags = new List<string>();
            List<string> allOliTags = new List<string>();
            List<string> allTables = new List<string>();

            if (stylesToParse.Count > 0)
            {
                //Get all classes defined in span style part , delimiter is ".cs"
                csStrings.AddRange(ExtractFromString(stylesToParse[0], ".cs", "}"));
                // Two passes over the style text. Between .cs and } gives each rule's name and
                // body, such as 1{font-weight:bold from .cs1{font-weight:bold}. Between .cs and {
                // gives just the name, 1.
                allClassNamesWithBraces.AddRange(ExtractFromString(stylesToParse[0], ".cs", "{"));

                foreach (string tempString in allClassNamesWithBraces)
                {
                    // From a name such as 1, three lookups are built: the class cs1, the exact
                    // opening tag <span class="cs1"> to unwrap, and the attribute text class="cs1"
                    // to delete afterwards.
                    string classvalue = "cs" + tempString;
                    allClassNames.Add(classvalue);

                    string textToReplace = "<span class=\"";
                    textToReplace = textToReplace + classvalue + "\">";
                    allSpanTags.Add(textToReplace);

                    string span = string.Format("class=\"{0}\"", classvalue);
                    allSpanStyles.Add(span);
                }

                //Get all span classles with style defination
                foreach (string tempString in csStrings)
                {
                    // Rebuilds the full rule text, .cs1{font-weight:bold}, so it can later be cut
                    // out of the style block.
                    string textToReplace = string.Format(".cs{0}}}", tempString);
                    allClasses.Add(textToReplace);
                }
            }

            #region UnwantedTags

            //Remove uls
            allUnwantedTags.AddRange(ExtractFromString(textToParse, "<ul", ">"));

            //Remove ols
            allOliTags.AddRange(ExtractFromString(textToParse, "<ol", ">"));

            //Remove tables
            allTables.AddRange(ExtractFromString(textToParse, "<table", ">"));

            #endregion UnwantedTags

            //Get all classes with Bold defined
            IEnumerable<string> myTituledProducts = allClasses.Where(c => c.Contains("bold"));
            //Get all bold character class names i.e. Title

            boldClassNamesWithBraces.AddRange(myTituledProducts.ToList());

            // For each bold rule the class name is taken back out of the rule text between . and
            // {, so .cs1{font-weight:bold} gives cs1. The search finds the rule itself, since the
            // list searched holds the same bold rules.
            foreach (string add in myTituledProducts)
            {
                string classWithBoldStyle = boldClassNamesWithBraces.FirstOrDefault(stringToCheck => stringToCheck.Contains(add));
                if (classWithBoldStyle != null)
                    boldClassNames.Add(ExtractFromString(classWithBoldStyle, ".", "{").FirstOrDefault());
            }

            // Each known span opening tag is handled as a unit. For a bold class, each span with
            // that tag becomes <strong> around its text; otherwise only its text remains. The
            // inner texts come from ExtractFromString, which stops at the first </span>, and each
            // exact tag, text and close sequence is then replaced throughout the document.
            foreach (string str in allSpanTags)
            {
                bool isBoldClass = false;
                foreach (string boldClassName in boldClassNames)
                {
                    // A class counts as bold when the span tag contains a bold class name as a
                    // substring.
                    if (str.Contains(boldClassName))
                    {
                        isBoldClass = true;
                        break;
                    }
                }

                if (isBoldClass)
                {
                    List<string> tempOut = ExtractFromString(textToParse, str, "</span>");

                    foreach (string strSpan in tempOut)
                    {
                        textToParse = textToParse.Replace(string.Format("{0}{1}</span>", str, strSpan), string.Format("<strong>{0}</strong>", strSpan));
                    }
                }
                else
                {
                    List<string> tempOut = ExtractFromString(textToParse, str, "</span>");

                    foreach (string strSpan in tempOut)
                    {
                        textToParse = textToParse.Replace(string.Format("{0}{1}</span>", str, strSpan), strSpan);
                    }
                }
            }

            // After unwrapping, any class="csN" attribute text still present, on spans not matched
            // above or on other elements, is deleted, leaving those elements without it.
            foreach (string tempclass in allSpanStyles)
            {
                textToParse = textToParse.Replace(tempclass, "");
            }

            // The class rules are then cut out of the style block text, while the style element
            // itself stays in place.
            foreach (string strClass in allClasses)
            {
                textToParse = textToParse.Replace(strClass, "");
            }

            #region UnwantedTags
            // Each text captured between <ul and > is deleted wherever it occurs, so <ul
            // class="x"> becomes <ul>. The same is done below for ol and table.
            foreach (string str in allUnwantedTags)
            {
                textToParse = textToParse.Replace(str, "");
            }

            foreach (string str in allOliTags)
            {
                textToParse = textToParse.Replace(str, "");
            }

            foreach (string str in allTables)
            {
                textToParse = textToParse.Replace(str, "");
            }
            #endregion UnwantedTags

            string finalized = textToParse;

            return finalized;
        }

        /// <summary>
        /// Reduces RTF to a minimal HTML fragment. The RTF is encoded as ISO-8859-1 and converted
        /// to HTML, and the result is re-encoded. It is then stripped of attributes, scripts, style
        /// blocks and every tag except those in ingTags, and finally HTML-decoded.
        /// </summary>
        public static string getReducedHtmlMarkupText(string HtmlString)
        {
            // The RTF is turned into bytes with ISO-8859-1, one byte per character, unlike the
            // UTF-8 used by the other conversions here.
            byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(HtmlString);
            MemoryStream stream = new MemoryStream(bytes);
            RichEditDocumentServer server = new RichEditDocumentServer();
            server.LoadDocument(stream, DocumentFormat.Rtf);
            string html = server.HtmlText;

            //hack alert! for some odd rason, following two lines are required to properly preserve non ISO encoding (like in russian syrillic)
            //would love to hear any (simpler) workaround...
            byte[] initialData = Encoding.UTF8.GetBytes(html);
            // The HTML is turned into UTF-8 bytes and read back as ISO-8859-1, so each non-ASCII
            // character becomes one character per UTF-8 byte. For example, ä, which takes two
            // bytes in UTF-8, comes back as the two characters Ã¤.
            html = Encoding.GetEncoding("ISO-8859-1").GetString(initialData);

            //Removing of Html Markups /////
            string reducedHtml = StripHtml(html, true, true, ingTags);
            //Removing of Html Markups /////

            reducedHtml = System.Web.HttpUtility.HtmlDecode(reducedHtml);

            // HtmlDecode runs after stripping, so entities such as &amp; in the text become plain
            // characters in the returned fragment.
            return reducedHtml;
        }

        /// <summary>
        /// Function to remove excessive tags 
        /// </summary>
        /// <param name="text"></param>
        /// <param name="isRemoveScript">whether <script> tags should also be removed</param>
        /// <param name="isRemoveAttributes">whether attributes should also be removed</param>
        /// <param name="ignorableTags"></param>
        /// <returns></returns>
        static string StripHtml(string text, bool isRemoveScript, bool isRemoveAttributes, params string[] ignorableTags)
        {
            // Null or empty text is returned as it came in, without any processing.
            if (!string.IsNullOrEmpty(text))
            {
                if (isRemoveAttributes)
                {
                    // Attributes are removed first through an HtmlAgilityPack round trip, so the
                    // tag pattern below only sees bare tags such as <p> or <span>.
                    text = RemoveAllAttributesFromEveryNode(text);
                }

                // Encoded angle brackets are turned into real ones before the tag pattern runs.
                // Markup that appeared as escaped text is then removed like real tags, so
                // &lt;b&gt; becomes <b> and then disappears unless b is kept.
                text = text.Replace("&lt;", "<");
                text = text.Replace("&gt;", ">");
                string tags = null;

                // The script pattern allows no < between the opening tag text and </script>, so it
                // removes a script block only when its body contains no < character.
                if (isRemoveScript)  //if not then this regex will also filterout <script> along with rest markdowns, attributes and tags
                {
                    //Replace the script blocks with a blank
                    text = Regex.Replace(text, @"<script[^<]*</script>", string.Empty, RegexOptions.IgnoreCase);
                }

                //Removes style blocks unless style is an ignorable tag
                if (ignorableTags.Contains("style") == false)
                {
                    // Style blocks go the same way unless style is among the kept tags. With
                    // ingTags, which has no style entry, they are always removed.
                    text = Regex.Replace(text, @"<style[^<]*</style>", string.Empty, RegexOptions.IgnoreCase);
                }

                // Builds one negative lookahead pair per kept tag, so the final pattern matches
                // any tag whose name is not a kept name followed by a word boundary. With p and br
                // kept it is <(?!p\b)(?!/p\b)(?!br\b)(?!/br\b)[^<]*>, which removes <span> and
                // <pre> but keeps <p>, </p> and <br/>.
                foreach (string tag in ignorableTags)
                {
                    // b is handled by renaming b tags to strong. Its lookahead is added only when
                    // strong is also kept, and then without a word boundary, so any tag name
                    // beginning with strong survives.
                    if (tag.Equals("b"))
                    {
                        text = text.Replace("<b>", "<strong>");
                        text = text.Replace("</b>", "</strong>");

                        if (ignorableTags.Contains("strong"))
                        {
                            tags = string.Format("{0}(?!strong)(?!/strong)", tags);
                        }
                    }
                    else
                    {
                        tags = string.Format("{0}(?!{1}\\b)(?!/{1}\\b)", tags, tag);
                    }
                }

                // With no kept tags, tags is still null and the pattern becomes <[^<]*>, which
                // removes every tag. Matching ignores case, so <P> is treated like <p>.
                tags = string.Format(@"<{0}[^<]*>", tags);
                text = Regex.Replace(text, tags, "", RegexOptions.IgnoreCase);
                //remove tabs
                text = Regex.Replace(text, @"\t", "");
            }
            return text;
        }
        static string RemoveAllAttributesFromEveryNode(string html)
        {
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(html);

            foreach (var node in document.DocumentNode.SelectNodes("//*"))
                node.Attributes.RemoveAll();

            html = document.DocumentNode.OuterHtml;

            return html;
        }

        /// <summary>
        /// Turns RTF into an HTML fragment for direct embedding. getHtml converts it, and
        /// TruncateContent passes each qualifying span's content through Truncate with a limit of
        /// 1000000. RemoveMeta then drops the document-level wrapper tags and turns body into a
        /// div.
        /// </summary>
        public static string getHTMLForLiteralUse(string rtfText)
        {
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(getHtml(rtfText));
            doc = TruncateContent(doc, 1000000);
            string sHTml = doc.DocumentNode.OuterHtml;
            return sHTml = RemoveMeta(sHTml);
        }

        /// <summary>
        /// Strips document-level markup by exact string matches. It removes the UTF-8 Content-Type
        /// meta tag in both its self-closing and plain forms, the XHTML-namespaced html tag
        /// together with every &lt;/html&gt;, the XHTML 1.0 Transitional doctype, and the title and
        /// head tags. body becomes div. Only tags are removed, so any text between &lt;title&gt;
        /// and &lt;/title&gt; remains.
        /// </summary>
        public static string RemoveMeta(string sHtml)
        {
            if (sHtml.Contains("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />"))
            {
                sHtml = sHtml.Replace("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />", "");
            }

            if (sHtml.Contains("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">"))
            {
                sHtml = sHtml.Replace("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">", "");
            }

            // </html> is removed only when the namespaced opening tag was present, so opening and
            // closing tags go together. A plain <html> and its closing tag are left in place.
            if (sHtml.Contains("<html xmlns=\"http://www.w3.org/1999/xhtml\">"))
            {
                sHtml = sHtml.Replace("<html xmlns=\"http://www.w3.org/1999/xhtml\">", "");
                sHtml = sHtml.Replace("</html>", "");
            }

            if (sHtml.Contains("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">"))
            {
                sHtml = sHtml.Replace("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">", "");
            }

            if (sHtml.Contains("<title>"))
            {
                sHtml = sHtml.Replace("<title>", "");
                sHtml = sHtml.Replace("</title>", "");
            }

            if (sHtml.Contains("<head>"))
            {
                sHtml = sHtml.Replace("<head>", "");
                sHtml = sHtml.Replace("</head>", "");
            }

            // Turning body into div instead of deleting it keeps the whole content wrapped in one
            // element.
            if (sHtml.Contains("<body>"))
            {
                sHtml = sHtml.Replace("<body>", "<div>");
                sHtml = sHtml.Replace("</body>", "</div>");
            }

            return sHtml;
        }

        /// <summary>
        /// For each span whose InnerHtml, passed through ValidString, is non-empty and does not
        /// contain the text img, the span's InnerHtml is replaced by
        /// InnerHtml.Truncate(theTextLength). A length of zero or less leaves the document
        /// untouched. The check is a plain substring test, so a span whose markup contains img
        /// anywhere is skipped. The same document object is returned after the changes.
        /// </summary>
        protected static HtmlAgilityPack.HtmlDocument TruncateContent(HtmlAgilityPack.HtmlDocument theDoc, int theTextLength)
        {
            if (theTextLength > 0)
            {
                foreach (var node in theDoc.DocumentNode.Descendants("span"))
                {
                    if (node.InnerHtml.ValidString().ToString().Length > 0 && !node.InnerHtml.Contains("img"))
                    {
                        node.InnerHtml = node.InnerHtml.Truncate(theTextLength);
                    }
                }
            }

            return theDoc;
        }



        /// <summary>
        ///  Convert the str text from rtf formatte in html formatted
        /// </summary>
        /// <param name="theText"></param>
        /// <returns></returns>
        protected static string getHtml(string theText)
        {
            // Null or empty input gives an empty string. Otherwise the text is UTF-8 encoded,
            // loaded as RTF and the server's HtmlText is returned as it is, with no single-space
            // substitute for an empty result as ConvertRtfToHtml uses. The using block disposes
            // the server after HtmlText has been read.
            if (string.IsNullOrEmpty(theText))
                return string.Empty;

            byte[] bytes = Encoding.UTF8.GetBytes(theText);
            MemoryStream stream = new MemoryStream(bytes);

            using (RichEditDocumentServer server = new RichEditDocumentServer())
            {
                server.LoadDocument(stream, DocumentFormat.Rtf);
                return server.HtmlText;
            }
        }
        #endregion All CMS_Part
    }
}
