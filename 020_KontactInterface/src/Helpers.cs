/*
 * Removes HTML from text but keeps a chosen set of tags, works out a gross amount from a net
 * amount and a percentage tax, and strips fixed page-level tags from a document. StripHtml works
 * in a fixed order: optional attribute removal, turning &lt; and &gt; back into brackets, dropping
 * script and style blocks, then one regex pass that deletes each tag whose name is not kept. The
 * other two helpers share no state with it.
 */
using System;
using System.Linq;

namespace KontactInterface
{
    public static class Helpers
    {
        private static string[] ingTags = new[] { "p", "ol", "ul", "li", "em", "strong", "br" };

        /// <summary>
        /// Null or empty text comes back unchanged. ignorableTags lists the tags to keep. Called
        /// with none, the pattern is "&lt;[^&lt;]*&gt;" and every tag goes. With {"p"},
        /// "&lt;p&gt;&lt;span&gt;Hi&lt;/span&gt;&lt;/p&gt;" becomes "&lt;p&gt;Hi&lt;/p&gt;".
        /// </summary>
        public static string StripHtml(string text, bool isRemoveScript, bool isRemoveAttributes, params string[] ignorableTags)
        {
            if (!String.IsNullOrEmpty(text))
            {

                if (isRemoveAttributes)
                {
                    text = RemoveAllAttributesFromEveryNode(text);
                }

                text = text.Replace("&lt;", "<");
                text = text.Replace("&gt;", ">");
                String tags = null;

                if (isRemoveScript)
                {
                   // [^<]* removes a script or style block only when its body holds no '<'.
                   // Otherwise the block stays, and its tags fall to the general sweep.
                   text = System.Text.RegularExpressions.Regex.Replace(text, "<script[^<]*</script>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }

                if (!ignorableTags.Contains("style"))
                {
                   text = System.Text.RegularExpressions.Regex.Replace(text, "<style[^<]*</style>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }

                foreach (string tag in ignorableTags)
                {
                    // The lowercase <b> and </b> become strong tags rather than being kept as "b".
                    // They then survive only when "strong" is also in ignorableTags.
                    if (tag.Equals("b"))
                    {
                        text = text.Replace("<b>", "<strong>");
                        text = text.Replace("</b>", "</strong>");

                        if (ignorableTags.Contains("strong"))
                        {
                            tags = String.Format("{0}(?!strong)(?!/strong)", tags);
                        }

                        continue;
                    }

                    // Builds a chain of negative lookaheads. Example: "p" then "br" gives
                    // (?!p\b)(?!/p\b)(?!br\b)(?!/br\b). Each name must end at a word boundary, so
                    // keeping "p" does not also keep "pre".
                    tags = String.Format("{0}(?!{1}\\b)(?!/{1}\\b)", tags, tag);
                }

                // For {"br"} the final pattern is <(?!br\b)(?!/br\b)[^<]*>, applied without regard
                // to case.
                tags = String.Format("<{0}[^<]*>", tags);
                text = System.Text.RegularExpressions.Regex.Replace(text, tags, "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }

            return text;
        }

        private static string RemoveAllAttributesFromEveryNode(string html)
        {
            return "";
        }

        /// <summary>
        /// Umsatzsteuer is a percentage. Netto 100 at 19 gives 100 * 119 / 100 = 119. No rounding
        /// is done, so 9.99 at 19 gives 11.8881.
        /// </summary>
        public static decimal GetCalculatedBruttoValue(decimal Netto, decimal Umsatzsteuer)
        {
            return Netto * (100 + Umsatzsteuer) / 100;
        }

        /// <summary>
        /// Each match is exact, so it depends on case and spacing. The inner text of title and head
        /// stays. &lt;/html&gt; is removed only when that exact opening html tag was found. A lone
        /// "\n" is not removed.
        /// </summary>
        private static string RemoveMeta(string sHtml)
        {

            if (sHtml.Contains("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />"))
            {
                sHtml = sHtml.Replace("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />", string.Empty);
            }

            if (sHtml.Contains("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">"))
            {
                sHtml = sHtml.Replace("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">", string.Empty);
            }

            if (sHtml.Contains("<html xmlns=\"http://www.w3.org/1999/xhtml\">"))
            {
                sHtml = sHtml.Replace("<html xmlns=\"http://www.w3.org/1999/xhtml\">", string.Empty);
                sHtml = sHtml.Replace("</html>", string.Empty);
            }

            if (sHtml.Contains("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">"))
            {
                sHtml = sHtml.Replace("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">", string.Empty);
            }

            if (sHtml.Contains("<title>"))
            {
                sHtml = sHtml.Replace("<title>", string.Empty);
                sHtml = sHtml.Replace("</title>", string.Empty);
            }

            if (sHtml.Contains("<head>"))
            {
                sHtml = sHtml.Replace("<head>", string.Empty);
                sHtml = sHtml.Replace("</head>", string.Empty);
            }

            if (sHtml.Contains("<body>"))
            {
                sHtml = sHtml.Replace("<body>", "<div>");
                sHtml = sHtml.Replace("</body>", "</div>");
            }

            sHtml = sHtml.Replace("\r\n", string.Empty);
            sHtml = sHtml.Replace("\t", string.Empty);

            return sHtml;

        }
    }
}
