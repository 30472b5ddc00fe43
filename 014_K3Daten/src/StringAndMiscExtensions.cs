/*
 * Static extension methods used across the application for string encoding, trimming, HTML tag
 * wrapping, character replacement for SEPA, web and document names, weekday and header
 * localisation, date-range overlap and VAT lookup. Some string helpers pass null or empty input
 * straight back, while others dereference it and throw. The localisation helpers read shared
 * static state in languageChoise, so its dictionary and chosen languages must be set before they
 * are called. vatTranslator and replaceUnSupportedSignsForWeb read global settings from
 * publicProperties. TranslateOriginalTexts calls the Google Translate service and swallows any
 * failure, returning whatever text it holds at that point.
 */
using System;
using System.Linq;
using System.Text;
using DevExpress.XtraScheduler;
using MITETOR.classes;
using KursOrganizer;
using Itenso.TimePeriod;
using Google.Apis.Services;
using Google.Apis.Translate.v2;
using Google.Cloud.Translation.V2;
using System.Collections.Generic;
using System.Data;
using KursOrganizer.classes;

namespace K3Daten
{
    public static class StringAndMiscExtensions
    {
        public static decimal GetVATValue(this decimal val)
        {
            return val;
        }

        public static decimal GetNettoValueFromBrutto(this decimal val)
        {
            return val;
        }

        public static string Base64Encode(this string plainText)
        {
            // The text is encoded as UTF-8 before Base64, so Base64Decode reverses it exactly. A
            // null argument throws inside GetBytes.
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }


        public static string Base64Decode(this string base64EncodedData)
        {
            // Input that is not valid Base64 makes FromBase64String throw a FormatException, which
            // is not caught here.
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// extension method for returning a bool if strng contains only digits
        /// </summary>
        public static bool IsDigitsOnly(this string str)
        {
            // Only ASCII '0' to '9' count as digits, so "12a" and full-width or other Unicode
            // digits give false. An empty string never enters the loop and yields true, and a null
            // string throws when enumerated.
            foreach (char c in str)
            {
                if (c < '0' || c > '9')
                return false;
            }

            return true;
        }

        public static string EncodeLatin1(this string str)
        {
            // Going through a byte conversion drops every character Latin-1 cannot hold. The
            // encoding's default replacement fallback substitutes such characters, for example
            // with '?', so the returned string contains only Latin-1 characters.
            Encoding iso = Encoding.GetEncoding("ISO-8859-1");
            Encoding utf8 = Encoding.UTF8;
            byte[] utfBytes = utf8.GetBytes(str);
            byte[] isoBytes = Encoding.Convert(utf8, iso, utfBytes);
            return iso.GetString(isoBytes);
        }

        /// <summary>
        /// extension method for adding date to value
        /// </summary>
        public static string AddDateTimeString(this string value)
        {
            // The format uses "hh", the 12-hour clock with no AM/PM marker, so 02:05 and 14:05 on
            // the same day give the same twelve-digit suffix. A null value becomes just the
            // timestamp, because += on null concatenates as empty.
            string dtTime = DateTime.Now.ToString("ddMMyyyyhhmm");
            value += dtTime;
            return value;
        }

        /// <summary>
        /// extension method for addingHtml tags to stringvalue
        /// </summary>
        /// <param name="s">String to wrap</param>
        /// <returns>fixed string</returns>
        public static string AdHTMLTag(this string s)
        {
            // Null and empty both return string.Empty rather than a bare pair of tags, so a null
            // input never comes back as null.
            if (!string.IsNullOrEmpty(s))
            {
                string htmlTagStart = Properties.Resources.HTMLTagStart;
                string htmlTagEnd = Properties.Resources.HTMLTagEnd;
                return string.Concat(htmlTagStart, s, htmlTagEnd);

            }

            return string.Empty;
        }

        /// <summary>
        /// extension method for removing html tags from string value
        /// </summary>
        /// <param name="s">String to wrap</param>
        /// <returns>fixed string</returns>
        public static string RemoveHTMLTag(this string s)
        {
            // Uses the same resource strings as AdHTMLTag, so it undoes that wrapping.
            string HtmlTagStart = Properties.Resources.HTMLTagStart;
            string HtmlTagEnd = Properties.Resources.HTMLTagEnd;


            // Replace removes every occurrence of each tag anywhere in the string, not just at the
            // start and end. A null input throws here.
            string tempStart = s.Replace(HtmlTagStart, "");
            string temp = tempStart.Replace(HtmlTagEnd, "");

            return temp;
        }

        /// <summary>
        /// extension method for reversing string
        /// </summary>
        /// <param name="s">String to wrap</param>
        /// <returns>reversed string</returns>
        public static string ReverseString(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            // Reverses UTF-16 code units, so a surrogate pair such as an emoji comes out with its
            // two halves swapped.
            var charArray = s.ToCharArray();
            Array.Reverse(charArray);

            return new string(charArray);
        }


        public static string TrimEndIfNotNull(this string value)
        {
            // TrimEnd with no arguments strips all trailing white space, including tabs and line
            // breaks.
            if (value != null)
                return value.TrimEnd();
            return null;
        }

        /// <summary>
        /// Methode zur Überschreibung der MWSt.
        /// anhand der Ländercodes.
        /// </summary>
        /// <param name="sourceValue"></param>
        /// <returns></returns>
        public static Decimal vatTranslator(this decimal sourceValue, tblTeilnehmer Veranstalter)
        {
            string Landeskennzeichen;
            // Each early return hands back the original rate unchanged, so the caller always gets
            // a usable VAT value even when no override applies.
            if (Veranstalter == null) return sourceValue;

            // Loads a fresh copy of the organiser by its TNID from a new unit of work and reads
            // the country code from that copy rather than from the passed object.
            tblTeilnehmer db_Veranstalter = (tblTeilnehmer)globaleWerte.Instance().dbConnect.GetNewUnitOfWork().GetObjectByKey(typeof(tblTeilnehmer), Veranstalter.TNID);

            Landeskennzeichen = string.Empty;

            // Verändern der MWSt abhängig vom Länderkennzeichen
            if (string.IsNullOrEmpty(db_Veranstalter.getCountryCode)) return sourceValue;

            Landeskennzeichen = db_Veranstalter.getCountryCode;

            // If no override rules are configured, the lookup is skipped and the rate passes
            // through.
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.VATOverWriteRulesForOrganisations.Count == 0) return sourceValue;
            // A rule matches only when both the country code and the original rate are exactly
            // equal; the first match wins. For example, with a rule for "AT" with OriginalVAT 19
            // and OverwriteVAT 20, an "AT" organiser turns 19 into 20, while 7 stays 7.
            VATRulerForOrganisations rule = MITETOR.classes.publicProperties.Instance().PropertiesClass.VATOverWriteRulesForOrganisations.Where(c => c.CountryCodeToListenTo == Landeskennzeichen && c.OriginalVAT == sourceValue).FirstOrDefault();
            if (rule == null) return sourceValue;

            return rule.OverwriteVAT;
        }

        public static string Truncate(this string source, int length)
        {
            // If length is at least the current length, the string is returned as is. A null
            // source throws on .Length, and a negative length reaches Substring, which throws
            // ArgumentOutOfRangeException.
            if (source.Length > length)
            {
                source = source.Substring(0, length);
            }

            return source;
        }

        public static bool ValidString(this string inComing)
        {
            bool result = false;

            // A null argument throws a NullReferenceException on Trim, which the empty catch
            // absorbs, so null, empty and whitespace-only strings all give false.
            try
            {
                if (inComing.Trim().Length > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch
            {
                // ignored
            }

            return result;
        }

        /// <summary>
        /// schneidet den letzten Char ab. Ist für Xtragrid notwendig, damit ein Zeilenumbruch für die Zelle genutzt 
        /// werden kann.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string TrimLastCharacter(this String str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            else
            {
                // TrimEnd removes every trailing copy of the last character, not just one, so
                // "abcc" becomes "ab". TrimLastCharacterOnly removes exactly one.
                return str.TrimEnd(str[str.Length - 1]);
            }
        }

        public static string TrimLastCharacterOnly(this String str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            else
            {
                // Remove(Length - 1) drops exactly one character, so "abcc" becomes "abc" and "x"
                // becomes "".
                return str.Remove(str.Length - 1);
            }
        }

        public static string TrimLastTwoCharacter(this String str)
        {
            // Strings of length two or less are returned untouched, so "ab" stays "ab" instead of
            // becoming empty. From three characters on, the last two are cut, so "abc" becomes
            // "a".
            if (string.IsNullOrEmpty(str) || str.Length < 3)
            {
                return str;
            }
            else
            {
                return str.Substring(0, str.Length - 2);
            }
        }


        // Uppercase the first character.
        public static string FirstCharToUpper(this string input)
        {
            // Null or empty input throws an ArgumentException instead of being returned.
            if (String.IsNullOrEmpty(input))
                throw new ArgumentException("ARGH!");
            char[] s = input.ToCharArray();
            // Only the first character changes; the rest keeps its case. Casing follows the
            // current culture, so results can differ between locales, for example for 'i' under a
            // Turkish culture.
            s[0] = Char.ToUpper(s[0], System.Globalization.CultureInfo.CurrentCulture);
            return new string(s);
        }

        /// <summary>
        /// Indicates, whether the specific time period intersects this time period.
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="intersectingStartDate"></param>
        /// <param name="intersectingEndDate"></param>
        /// <returns></returns>
        public static bool Intersects(this DateTime startDate, DateTime endDate, DateTime intersectingStartDate, DateTime intersectingEndDate)
        {
            // Both bounds are inclusive, so ranges that only touch at one instant still count as
            // intersecting. For example, 10:00–11:00 and 11:00–12:00 give true. startDate is the
            // extended value and forms the first range with endDate.
            return (intersectingEndDate >= startDate) && (intersectingStartDate <= endDate);
        }

        public static string replaceHtmlCodesWithWindowStandardCode(this string value)
        {
            // Only the exact lowercase forms "<br>" and "<br />" become CR LF; "<br/>" or "<BR>"
            // stay as they are. A null value throws on Contains.
            if(value.Contains("<br>") || value.Contains("<br />"))
            {
                value = value.Replace("<br>", "\r\n");
                value = value.Replace("<br />", "\r\n");
            }

            return value;
        }

        // uses the saved languageDictionary
        // tries to find the german positionen of the saved resources -> as in some cases the system has no access 
        //to info's stored in database while application is started
        public static string setGermanValue(this string value)
        {
            // A missing or empty dictionary leaves the value unchanged. This lets the method run
            // before the dictionary has been loaded.
            if (languageChoise.languageDictionary != null)
            {
                if (languageChoise.languageDictionary.data.Count > 0)
                {
                    // The value is compared exactly and case-sensitively with the English, French
                    // and Italian descriptions. The first matching item supplies the German text,
                    // and a value found in none of them is returned as is.
                    multiLingualDictionaryItem item = languageChoise.languageDictionary.data.Where(c =>
                                                    c.descriptionEN == value ||
                                                    c.descriptionFR == value ||
                                                    c.descriptionIT == value).FirstOrDefault();
                    if (item != null)
                        value = item.descriptionDE;
                }
            }

            return value;
        }

        public static string setMultiLingualValue(this string value)
        {
            // Lookup is by the German description, the reverse of setGermanValue. There is no null
            // check on the dictionary here, so it must already be loaded.
            multiLingualDictionaryItem item = languageChoise.languageDictionary.data.Where(c => c.descriptionDE == value).FirstOrDefault();

            if (item == null)
            {
                return value;
            }

            if (item != null)
            {
                // The target comes from ChoosenLanguageForOutputMedium, while getLanguageDays and
                // getLanguageHeaders use ChoosenLanguageDefault, so the two settings can produce
                // different languages. A language outside the four cases leaves the German text.
                switch (languageChoise.ChoosenLanguageForOutputMedium)
                {
                    case languageChoise.languages.deutsch:
                        value = item.descriptionDE;
                        break;
                    case languageChoise.languages.english:
                        value = item.descriptionEN;
                        break;
                    case languageChoise.languages.francaise:
                        value = item.descriptionFR;
                        break;
                    case languageChoise.languages.italiano:
                        value = item.descriptionIT;
                        break;
                }
            }

            return value;
        }

        public static string getLanguageDays(this string value)
        {
            string value1 = string.Empty;
            value1 = value;

            // Only German and English are handled; for any other default language the input comes
            // back unchanged.
            switch (languageChoise.ChoosenLanguageDefault)
            {

                case languageChoise.languages.deutsch:

                    // The German-to-German replacements leave the text the same; the English block
                    // below is what turns names like "Monday" into "Montag".
                    value1 = value1.Replace("Montag", "Montag");
                    value1 = value1.Replace("Dienstag", "Dienstag");
                    value1 = value1.Replace("Mittwoch", "Mittwoch");
                    value1 = value1.Replace("Donnerstag", "Donnerstag");
                    value1 = value1.Replace("Freitag", "Freitag");
                    value1 = value1.Replace("Samstag", "Samstag");
                    value1 = value1.Replace("Sonntag", "Sonntag");

                    value1 = value1.Replace("Monday", "Montag");
                    value1 = value1.Replace("Tuesday", "Dienstag");
                    value1 = value1.Replace("Wednesday", "Mittwoch");
                    value1 = value1.Replace("Thursday", "Donnerstag");
                    value1 = value1.Replace("Friday", "Freitag");
                    value1 = value1.Replace("Saturday", "Samstag");
                    value1 = value1.Replace("Sunday", "Sonntag");

                    break;

                case languageChoise.languages.english:

                    // No German day name contains another, so the order of these replacements does
                    // not affect the result.
                    if (value1.Contains("Montag")) value1 = value1.Replace("Montag", "Monday");
                    if (value1.Contains("Dienstag")) value1 = value1.Replace("Dienstag", "Tuesday");
                    if (value1.Contains("Mittwoch")) value1 = value1.Replace("Mittwoch", "Wednesday");
                    if (value1.Contains("Donnerstag")) value1 = value1.Replace("Donnerstag", "Thursday");
                    if (value1.Contains("Freitag")) value1 = value1.Replace("Freitag", "Friday");
                    if (value1.Contains("Samstag")) value1 = value1.Replace("Samstag", "Saturday");
                    if (value1.Contains("Sonntag")) value1 = value1.Replace("Sonntag", "Sunday");

                    break;

            }

            return value1;
        }

        public static string getLanguageDaysShort(this string value)
        {
            string value1 = string.Empty;
            value1 = value;
            // Maps English day names to two-letter German abbreviations whatever language is
            // selected, so German input such as "Montag" is not shortened.
            value1 = value1.Replace("Monday", "Mo");
            value1 = value1.Replace("Tuesday", "Di");
            value1 = value1.Replace("Wednesday", "Mi");
            value1 = value1.Replace("Thursday", "Do");
            value1 = value1.Replace("Friday", "Fr");
            value1 = value1.Replace("Saturday", "Sa");
            value1 = value1.Replace("Sunday", "So");


            return value1;
        }

        public static string getLanguageHeaders(this string value)
        {
            string value1 = string.Empty;

            value1 = value;

            // Replacements run in sequence on substrings, so a key inside a longer word is
            // replaced as well. For example, "CityLocation" becomes "StandortKursort" in German.
            switch (languageChoise.ChoosenLanguageDefault)
            {

                case languageChoise.languages.deutsch:

                    value1 = value1.Replace("KursGroupen", "KursGroupen");
                    value1 = value1.Replace("Location", "Kursort");
                    value1 = value1.Replace("Category", "Kursbereich");
                    value1 = value1.Replace("Courseleader", "Kursleiter");
                    value1 = value1.Replace("SearchResult", "Suchergebnis");
                    value1 = value1.Replace("KursPool", "Kurse");
                    value1 = value1.Replace("DetailedGroup", "Detaillierte Gruppe");
                    value1 = value1.Replace("Weekday", "Wochentage");
                    value1 = value1.Replace("TextSearch", "Freitext Suche");
                    value1 = value1.Replace("City", "Standort");

                    break;

                case languageChoise.languages.english:

                    value1 = value1.Replace("KursGroupen", "Course Groups");
                    value1 = value1.Replace("Location", "Location");
                    value1 = value1.Replace("Category", "Course Category");
                    value1 = value1.Replace("Courseleader", "Courseleader");
                    value1 = value1.Replace("KursPool", "Courses");
                    value1 = value1.Replace("SearchResult", "Search Result");
                    value1 = value1.Replace("DetailedGroup", "Detailed Groups");
                    value1 = value1.Replace("Weekday", "Weekdays");
                    value1 = value1.Replace("TextSearch", "Free Text Search");
                    value1 = value1.Replace("City", "City");

                    break;
            }

            return value1;
        }


        public static string replaceAllFromString(this string value, string text)
        {
            System.Text.RegularExpressions.MatchCollection matches;
            // The search text is escaped, so regex metacharacters in it are matched literally.
            // Matching uses the regex engine, but replacing is done by string.Replace.
            matches = System.Text.RegularExpressions.Regex.Matches(value, System.Text.RegularExpressions.Regex.Escape(text));

            for (int i = 0; i < matches.Count; i++)
            {
                // Each occurrence becomes a single space. For example, "a--b" with text "--" gives
                // "a b". A null value or null text throws in Regex.Matches.
                value = value.Replace(text, " ");
            }

            return value;
        }

        public static string Umlaute(this string originalString)
        {
            if (string.IsNullOrEmpty(originalString))
                return originalString;
            else
            {
                // Capitals become mixed-case digraphs, so "Ärger" gives "Aerger"; ß becomes "ss",
                // and é and á lose their accents.
                originalString = originalString.Replace("ä", "ae");
                originalString = originalString.Replace("ö", "oe");
                originalString = originalString.Replace("ü", "ue");
                originalString = originalString.Replace("Ä", "Ae");
                originalString = originalString.Replace("Ö", "Oe");
                originalString = originalString.Replace("Ü", "Ue");
                originalString = originalString.Replace("ß", "ss");
                originalString = originalString.Replace("é", "e");
                originalString = originalString.Replace("á", "a");
                return originalString;
            }
        }

        public static string UmlauteUpper(this string originalString)
        {
            if (string.IsNullOrEmpty(originalString))
                return originalString;
            else
            {
                originalString = originalString.Replace("ä", "ae");
                originalString = originalString.Replace("ö", "oe");
                originalString = originalString.Replace("ü", "ue");
                // Capitals become upper-case digraphs for all-caps text, so "ÄRGER" gives
                // "AERGER". Unlike Umlaute, "á" is not replaced here.
                originalString = originalString.Replace("Ä", "AE");
                originalString = originalString.Replace("Ö", "OE");
                originalString = originalString.Replace("Ü", "UE");
                originalString = originalString.Replace("ß", "SS");
                originalString = originalString.Replace("é", "e");
                return originalString;
            }
        }

        public static string replaceUnSupportedSignsForSEPA(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            // Only double quotes are removed; all other characters pass through.
            text = text.Replace("\"", "");

            return text;
        }

        public static string replaceUnSupportedSigns(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            // Every listed character is deleted, spaces included, so words run together. For
            // example, "Dr. Max (Test)" becomes "DrMaxTest".
            text = text.Replace(".", "");
            text = text.Replace(",", "");
            text = text.Replace(":", "");
            text = text.Replace(" ", "");
            text = text.Replace(";", "");
            text = text.Replace("_", "");
            text = text.Replace("!", "");
            text = text.Replace("§", "");
            text = text.Replace("(", "");
            text = text.Replace(")", "");
            text = text.Replace("?", "");
            text = text.Replace("*", "");
            text = text.Replace("#", "");
            text = text.Replace("<", "");
            text = text.Replace(">", "");
            text = text.Replace("@", "");
            text = text.Replace("€", "");

            return text;
        }

        public static string replaceUnSupportedSignsForWeb(this string text)
        {

            // The configuration flag is checked first, so when it is off the text returns
            // unchanged, null included, before the empty check.
            if (!MITETOR.classes.publicProperties.Instance().PropertiesClass.ReplaceDotsAndOthersFromWebpublish) return text;

            if (string.IsNullOrEmpty(text))
                return text;


            // Punctuation becomes a space rather than being deleted, so word boundaries remain.
            text = text.Replace(".", " ");
            text = text.Replace(",", " ");
            text = text.Replace(":", " ");
            text = text.Replace(";", " ");
            text = text.Replace("?", " ");
            text = text.Replace("*", " ");
            text = text.Replace("#", " ");
            text = text.Replace("<", " ");
            text = text.Replace(">", " ");
            text = text.Replace("@", " ");
            text = text.Replace("€", " ");
            text = text.Replace("[", " ");
            text = text.Replace("]", " ");
            text = text.Replace("%", " ");
            // Slashes and parentheses become '|' instead of a space. For example, "A/B (x)"
            // becomes "A|B |x|".
            text = text.Replace("/", "|");
            text = text.Replace("(", "|");
            text = text.Replace(")", "|");


            return text;
        }

        public static string replaceUnSupportedSignsForDocNames(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;


            // Unlike the web variant, '.' is kept, so a file extension such as ".pdf" survives,
            // and slashes and parentheses become '-'. For example, "Kurs (A/B).pdf" gives "Kurs
            // -A-B-.pdf".
            text = text.Replace(",", " ");
            text = text.Replace(":", " ");
            text = text.Replace(";", " ");
            text = text.Replace("?", " ");
            text = text.Replace("*", " ");
            text = text.Replace("#", " ");
            text = text.Replace("<", " ");
            text = text.Replace(">", " ");
            text = text.Replace("@", " ");
            text = text.Replace("€", " ");
            text = text.Replace("[", " ");
            text = text.Replace("]", " ");
            text = text.Replace("%", " ");
            text = text.Replace("/", "-");
            text = text.Replace("(", "-");
            text = text.Replace(")", "-");


            return text;
        }


        /// <summary>
        /// Gives the target language for TranslateOriginalTexts; de makes no translation call.
        /// </summary>
        public enum TranslatDestination { de = 0, en = 1, fr = 2, it = 3 };

        public static string TranslateOriginalTexts(this string text, TranslatDestination lang)
        {
            // Null and empty both yield string.Empty, so a null input never comes back as null.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            else
            {
                try
                {
                    TranslateService service = new TranslateService(new BaseClientService.Initializer()
                    {
                        ApiKey = "YOUR_GOOGLE_API_KEY",
                    });


                    TranslationClient client = new TranslationClientImpl(service, TranslationModel.ServiceDefault);

                    Detection detection = client.DetectLanguage(text);

                    // Each branch overwrites text with the translated result. For de no branch
                    // runs, and only the capitalisation step below applies, so "haus" becomes
                    // "Haus".
                    if (lang == StringAndMiscExtensions.TranslatDestination.en)
                    {
                        TranslationResult result = client.TranslateText(text, LanguageCodes.English, null);
                        text = result.TranslatedText;
                    }

                    if (lang == StringAndMiscExtensions.TranslatDestination.fr)
                    {
                        TranslationResult result = client.TranslateText(text, LanguageCodes.French, null);

                        text = result.TranslatedText;
                    }

                    if (lang == StringAndMiscExtensions.TranslatDestination.it)
                    {
                        TranslationResult result = client.TranslateText(text, LanguageCodes.Italian, null);

                        text = result.TranslatedText;
                    }

                    // The first character is upper-cased with the current culture and the rest is
                    // kept, so a translation like "house" is returned as "House".
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        try
                        {
                            // first char shall be retained an upPercase
                            text = text.First().ToString().ToUpper() + text.Substring(1);
                        }
                        catch { }
                    }

                }
                catch
                {

                }
                // The outer catch swallows any service or network failure, so callers get either
                // the translated text or the original and never an exception.
                return text;
            }
        }
    }

}
