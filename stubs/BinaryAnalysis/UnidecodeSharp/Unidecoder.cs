// Stand-in for UnidecodeSharp (not served by any registry): transliterates text to plain ASCII.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace BinaryAnalysis.UnidecodeSharp
{
    public static class Unidecoder
    {
        private static readonly Dictionary<char, string> Special = new Dictionary<char, string>
        {
            { 'ß', "ss" }, { 'ẞ', "SS" }, { 'Æ', "AE" }, { 'æ', "ae" }, { 'Œ', "OE" }, { 'œ', "oe" },
            { 'Ø', "O" }, { 'ø', "o" }, { 'Đ', "D" }, { 'đ', "d" }, { 'Ł', "L" }, { 'ł', "l" },
            { 'Þ', "Th" }, { 'þ', "th" }, { 'ð', "d" }, { 'ı', "i" },
            { '„', "\"" }, { '“', "\"" }, { '”', "\"" }, { '‚', "'" }, { '‘', "'" }, { '’', "'" },
            { '–', "-" }, { '—', "-" }, { '…', "..." }, { '€', "EUR" }, { '\u00A0', " " }
        };

        /// <summary>
        /// The text in ASCII: accents are dropped (é gives e), ligatures and special letters are
        /// spelled out (ß gives ss), other characters outside ASCII are left out.
        /// </summary>
        public static string Unidecode(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;

            var sb = new StringBuilder(input.Length);
            foreach (char c in input.Normalize(NormalizationForm.FormD))
            {
                if (c < 128)
                {
                    sb.Append(c);
                    continue;
                }
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                    continue;
                string replacement;
                if (Special.TryGetValue(c, out replacement))
                    sb.Append(replacement);
            }
            return sb.ToString();
        }
    }
}
