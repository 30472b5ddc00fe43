/*
 * Turns month numbers and weekdays into display names in the language held in
 * languageChoise.ChoosenLanguageDefault, and turns month names back into numbers. The
 * language-dependent methods read that shared setting on every call and switch on deutsch,
 * english, francaise and italiano. Any other value gives an empty dictionary, list or string.
 * Weekday names come from DateTime.DayOfWeek, where 0 is Sunday and 6 is Saturday. For a course,
 * getWochentageKursserie collects the German weekday names of its timeline entries, orders them
 * Monday first and passes them to getLanguageDays for translation, while
 * wochentageEinerTerminserie joins a list of names into one comma-separated string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static K3Daten.Helpers;

namespace K3Daten
{
    /// <summary>
    /// Because the class is static, its methods whose first parameter is marked with this can be
    /// called as extension methods on List&lt;string&gt; and on tblKursTimelineMainEntry.
    /// </summary>
    public static class WeekDayHelpers
    {
        /// <summary>
        /// Builds a new dictionary on each call, keyed 1 to 12 in the same numbering as
        /// DateTime.Month, so January is 1, with values in the chosen language. Callers can change
        /// the returned dictionary without affecting later calls. The spellings here are the same
        /// ones GetMonthsValues tests for, so a name taken from this dictionary maps back to its
        /// own key.
        /// </summary>
        public static Dictionary<int, string> GetMonthsMultiLanguage()
        {
            Dictionary<int, string> dd = new Dictionary<int, string>();

            // The language is read at call time, so changing languageChoise between calls changes
            // which names come back.
            switch (languageChoise.ChoosenLanguageDefault)
            {
                case languageChoise.languages.deutsch:
                    dd.Add(1, "Januar");
                    dd.Add(2, "Februar");
                    dd.Add(3, "März");
                    dd.Add(4, "April");
                    dd.Add(5, "Mai");
                    dd.Add(6, "Juni");
                    dd.Add(7, "Juli");
                    dd.Add(8, "August");
                    dd.Add(9, "September");
                    dd.Add(10, "Oktober");
                    dd.Add(11, "November");
                    dd.Add(12, "Dezember");
                    break;

                case languageChoise.languages.english:
                    dd.Add(1, "January");
                    dd.Add(2, "February");
                    dd.Add(3, "March");
                    dd.Add(4, "April");
                    dd.Add(5, "May");
                    dd.Add(6, "June");
                    dd.Add(7, "July");
                    dd.Add(8, "August");
                    dd.Add(9, "September");
                    dd.Add(10, "October");
                    dd.Add(11, "November");
                    dd.Add(12, "December");
                    break;

                case languageChoise.languages.francaise:
                    dd.Add(1, "janvier");
                    dd.Add(2, "février");
                    dd.Add(3, "mars");
                    dd.Add(4, "avril");
                    dd.Add(5, "mai");
                    dd.Add(6, "juin");
                    dd.Add(7, "juillet");
                    dd.Add(8, "aout");
                    dd.Add(9, "septembre");
                    dd.Add(10, "octobre");
                    dd.Add(11, "novembre");
                    dd.Add(12, "décembre");
                    break;

                case languageChoise.languages.italiano:
                    dd.Add(1, "gennaio");
                    dd.Add(2, "febbraio");
                    dd.Add(3, "marzo");
                    dd.Add(4, "aprile");
                    dd.Add(5, "maggio");
                    dd.Add(6, "giugno");
                    dd.Add(7, "luglio");
                    dd.Add(8, "agosto");
                    dd.Add(9, "settembre");
                    dd.Add(10, "ottobre");
                    dd.Add(11, "novembre");
                    dd.Add(12, "dicembre");
                    break;

                // No months are added for an unknown language, so a caller that indexes the result
                // with dd[1] would get a KeyNotFoundException.
                default:

                    break;
            }

            return dd;
        }
        /// <summary>
        /// Does the reverse of GetMonthsMultiLanguage and turns month names into month numbers.
        /// String == compares ordinally and is case-sensitive, so under German "januar" matches
        /// nothing. Entries that match no name are skipped without error, so the result can be
        /// shorter than the input. The numbers keep the input order and repeat for repeated names.
        /// Example under German: entries "März", "Januar", "März" give 3, 1, 3.
        /// </summary>
        public static List<int> GetMonthsValues(string monthnames)
        {
            // The list stays empty for an unknown language, because the default case never reads
            // monthnames.
            List<int> nrs = new List<int>();

            switch (languageChoise.ChoosenLanguageDefault)
            {
                case languageChoise.languages.deutsch:
                    // convertToList comes from Helpers through the using static directive, and it
                    // is called only inside a known-language case.
                    List<string> fl = convertToList(monthnames);
                    // Each entry is tested against all twelve names, and at most one test
                    // succeeds, because the twelve names within one language are all different.
                    foreach (string item in fl)
                    {
                        if (item == "Januar") nrs.Add(1);
                        if (item == "Februar") nrs.Add(2);
                        if (item == "März") nrs.Add(3);
                        if (item == "April") nrs.Add(4);
                        if (item == "Mai") nrs.Add(5);
                        if (item == "Juni") nrs.Add(6);
                        if (item == "Juli") nrs.Add(7);
                        if (item == "August") nrs.Add(8);
                        if (item == "September") nrs.Add(9);
                        if (item == "Oktober") nrs.Add(10);
                        if (item == "November") nrs.Add(11);
                        if (item == "Dezember") nrs.Add(12);
                    }
                    break;
                case languageChoise.languages.english:
                    // Same conversion as the German case, with English names.
                    List<string> fl1 = convertToList(monthnames);
                    foreach (string item in fl1)
                    {
                        if (item == "January") nrs.Add(1);
                        if (item == "February") nrs.Add(2);
                        if (item == "March") nrs.Add(3);
                        if (item == "April") nrs.Add(4);
                        if (item == "May") nrs.Add(5);
                        if (item == "June") nrs.Add(6);
                        if (item == "July") nrs.Add(7);
                        if (item == "August") nrs.Add(8);
                        if (item == "September") nrs.Add(9);
                        if (item == "October") nrs.Add(10);
                        if (item == "November") nrs.Add(11);
                        if (item == "December") nrs.Add(12);
                    }
                    break;

                case languageChoise.languages.francaise:
                    // The French names must match GetMonthsMultiLanguage exactly, including "aout"
                    // without an accent and "février" and "décembre" with one.
                    List<string> fl2 = convertToList(monthnames);
                    foreach (string item in fl2)
                    {
                        if (item == "janvier") nrs.Add(1);
                        if (item == "février") nrs.Add(2);
                        if (item == "mars") nrs.Add(3);
                        if (item == "avril") nrs.Add(4);
                        if (item == "mai") nrs.Add(5);
                        if (item == "juin") nrs.Add(6);
                        if (item == "juillet") nrs.Add(7);
                        if (item == "aout") nrs.Add(8);
                        if (item == "septembre") nrs.Add(9);
                        if (item == "octobre") nrs.Add(10);
                        if (item == "novembre") nrs.Add(11);
                        if (item == "décembre") nrs.Add(12);
                    }
                    break;

                case languageChoise.languages.italiano:
                    // Same conversion with Italian names, all in lower case as
                    // GetMonthsMultiLanguage returns them.
                    List<string> fl3 = convertToList(monthnames);
                    foreach (string item in fl3)
                    {
                        if (item == "gennaio") nrs.Add(1);
                        if (item == "febbraio") nrs.Add(2);
                        if (item == "marzo") nrs.Add(3);
                        if (item == "aprile") nrs.Add(4);
                        if (item == "maggio") nrs.Add(5);
                        if (item == "giugno") nrs.Add(6);
                        if (item == "luglio") nrs.Add(7);
                        if (item == "agosto") nrs.Add(8);
                        if (item == "settembre") nrs.Add(9);
                        if (item == "ottobre") nrs.Add(10);
                        if (item == "novembre") nrs.Add(11);
                        if (item == "dicembre") nrs.Add(12);
                    }
                    break;


                // Falls through to returning the empty list.
                default:

                    break;
            }

            return nrs;
        }
        /// <summary>
        /// Extension method that appends "s, " after each entry and then drops the last separator.
        /// Example: "Montag", "Freitag" gives "Montags, Freitags, " and then "Montags, Freitags".
        /// The "s" goes onto each entry as given, so entries are expected in their singular form.
        /// An empty list makes Substring get length -2, which throws ArgumentOutOfRangeException. A
        /// null list makes the foreach throw. In both cases the catch returns string.Empty.
        /// </summary>
        public static string wochentageEinerTerminserie(this List<string> list)
        {
            try
            {
                // Starts empty so that the first entry gets no separator in front of it.
                string liste = string.Empty;

                foreach (var item in list)
                    liste = string.Format("{0}{1}s, ", liste, item);

                // Removes the trailing ", " that the last iteration left behind. This step is only
                // reached when at least one entry was appended.
                liste = liste.Substring(0, liste.Length - 2);
                return liste;
            }
            catch
            {
                // Every exception in the block ends here, so callers get an empty string and never
                // an exception.
                return string.Empty;
            }
        }
        /// <summary>
        /// Extension method that returns each weekday on which the course has at least one timeline
        /// entry, once each, Monday first, in the chosen language. Example: entries on a Friday, a
        /// Monday and another Friday give serieTage "Freitag", "Montag". The intersection then
        /// gives "Montag", "Freitag", and under English the result is "Monday", "Friday".
        /// </summary>
        public static List<string> getWochentageKursserie(this tblKursTimelineMainEntry m)
        {
            // Holds the distinct German day names in the order their first timeline entry appears.
            List<string> serieTage = new List<string>();
            // The fixed Monday-to-Sunday order the result is sorted into. The spellings must equal
            // those of DayOfWeekGerman, or Intersect drops the day.
            List<string> wochenTage = new List<string>();
            wochenTage.Add("Montag");
            wochenTage.Add("Dienstag");
            wochenTage.Add("Mittwoch");
            wochenTage.Add("Donnerstag");
            wochenTage.Add("Freitag");
            wochenTage.Add("Samstag");
            wochenTage.Add("Sonntag");


            foreach (tblKursTimeline item in m.KursTimeLine)
            {
                // DayOfWeekGerman gives the German weekday name, independent of the thread
                // culture and of the language chosen in languageChoise.
                string ss = DayOfWeekGerman(item.StartTime);
                // The Contains check keeps each weekday only once, however many entries fall on
                // it.
                if (!serieTage.Contains(ss)) serieTage.Add(ss);
            }
            // Intersect keeps only names that equal one of the German entries above. It returns
            // them in the order of wochenTage, not in appointment order.
            var intersect1 = wochenTage.Intersect(serieTage);

            // For French, Italian or an unknown language, getLanguageDays adds nothing, so the
            // course gets an empty list.
            return getLanguageDays(intersect1.ToList());
        }
        /// <summary>
        /// Expects whole German weekday names such as those DayOfWeekGerman returns, and translates
        /// them one by one into the chosen language while keeping their order.
        /// </summary>
        public static List<string> getLanguageDays(List<string> input)
        {
            string tage = string.Empty;

            List<string> returnValue = new List<string>();

            foreach (var item in input)
            {
                switch (languageChoise.ChoosenLanguageDefault)
                {
                    // Each Replace starts again from item and maps a name to itself, so tage ends
                    // up equal to item, and German input passes through unchanged.
                    case languageChoise.languages.deutsch:
                        tage = item.Replace("Montag", "Montag");
                        tage = item.Replace("Dienstag", "Dienstag");
                        tage = item.Replace("Mittwoch", "Mittwoch");
                        tage = item.Replace("Donnerstag", "Donnerstag");
                        tage = item.Replace("Freitag", "Freitag");
                        tage = item.Replace("Samstag", "Samstag");
                        tage = item.Replace("Sonntag", "Sonntag");
                        returnValue.Add(tage);
                        break;

                    // A whole German weekday name contains only one of the seven names, so exactly
                    // one Replace applies. Example: "Donnerstag" becomes "Thursday".
                    case languageChoise.languages.english:
                        if (item.Contains("Montag")) tage = item.Replace("Montag", "Monday");
                        if (item.Contains("Dienstag")) tage = item.Replace("Dienstag", "Tuesday");
                        if (item.Contains("Mittwoch")) tage = item.Replace("Mittwoch", "Wednesday");
                        if (item.Contains("Donnerstag")) tage = item.Replace("Donnerstag", "Thursday");
                        if (item.Contains("Freitag")) tage = item.Replace("Freitag", "Friday");
                        if (item.Contains("Samstag")) tage = item.Replace("Samstag", "Saturday");
                        if (item.Contains("Sonntag")) tage = item.Replace("Sonntag", "Sunday");
                        returnValue.Add(tage);
                        break;

                    // The French and Italian cases add no entry, so the returned list is empty for
                    // them, just as it is for the default case.
                    case languageChoise.languages.francaise:

                        break;

                    case languageChoise.languages.italiano:

                        break;


                    default:
                        break;
                }
            }

            // Holds one entry per input item for German and English, and no entries for any other
            // language.
            return returnValue;
        }
        /// <summary>
        /// Always returns German full names, whatever languageChoise holds. All seven DayOfWeek
        /// values are covered, so the result is never empty for a valid DateTime.
        /// getWochentageKursserie depends on these exact spellings.
        /// </summary>
        public static string DayOfWeekGerman(DateTime dt)
        {
            int d = (int)dt.DayOfWeek; //d is integer 0=Sunday....6=Saterday
            // Stays empty only if the cast produced a value outside 0 to 6.
            string wochentag = string.Empty;
            switch (d)
            {
                case 1:
                    wochentag = "Montag";
                    break;
                case 2:
                    wochentag = "Dienstag";
                    break;
                case 3:
                    wochentag = "Mittwoch";
                    break;
                case 4:
                    wochentag = "Donnerstag";
                    break;
                case 5:
                    wochentag = "Freitag";
                    break;
                case 6:
                    wochentag = "Samstag";
                    break;
                case 0:
                    wochentag = "Sonntag";
                    break;
            }
            return wochentag;
        }

        /// <summary>
        /// Under German and English it returns two-letter abbreviations, for example "We" for a
        /// Wednesday under English. The French and Italian cases return the same full names as
        /// DayOfWeekMultiLanguage. An unknown language gives an empty string.
        /// </summary>
        public static string DayOfWeekMultiLanguageShort(DateTime dt)
        {
            string returnValue = string.Empty;


            int d = (int)dt.DayOfWeek; //d is integer 0=Sunday....6=Saterday

            // The language is checked once per call, and the inner switch then picks the day.
            switch (languageChoise.ChoosenLanguageDefault)
            {
                case languageChoise.languages.deutsch:
                    switch (d)
                    {
                        case 1:
                            returnValue = "Mo";
                            break;
                        case 2:
                            returnValue = "Di";
                            break;
                        case 3:
                            returnValue = "Mi";
                            break;
                        case 4:
                            returnValue = "Do";
                            break;
                        case 5:
                            returnValue = "Fr";
                            break;
                        case 6:
                            returnValue = "Sa";
                            break;
                        case 0:
                            returnValue = "So";
                            break;
                    }

                    break;
                case languageChoise.languages.english:
                    switch (d)
                    {
                        case 1:
                            returnValue = "Mo";
                            break;
                        case 2:
                            returnValue = "Tu";
                            break;
                        case 3:
                            returnValue = "We";
                            break;
                        case 4:
                            returnValue = "Th";
                            break;
                        case 5:
                            returnValue = "Fr";
                            break;
                        case 6:
                            returnValue = "Sa";
                            break;
                        case 0:
                            returnValue = "Su";
                            break;
                    }

                    break;
                // Note the capitals: Monday to Thursday start with a capital letter, while
                // "vendredi", "samedi" and "dimanche" are in lower case.
                case languageChoise.languages.francaise:
                    switch (d)
                    {
                        case 1:
                            returnValue = "Lundi";
                            break;
                        case 2:
                            returnValue = "Mardi";
                            break;
                        case 3:
                            returnValue = "Mercredi";
                            break;
                        case 4:
                            returnValue = "Jeudi";
                            break;
                        case 5:
                            returnValue = "vendredi";
                            break;
                        case 6:
                            returnValue = "samedi";
                            break;
                        case 0:
                            returnValue = "dimanche";
                            break;
                    }
                    break;
                case languageChoise.languages.italiano:
                    switch (d)
                    {
                        case 1:
                            returnValue = "Lunedi";
                            break;
                        case 2:
                            returnValue = "Martedi";
                            break;
                        case 3:
                            returnValue = "Mercoledi";
                            break;
                        case 4:
                            returnValue = "Giovedi";
                            break;
                        case 5:
                            returnValue = "Venerdi";
                            break;
                        case 6:
                            returnValue = "Sabato";
                            break;
                        case 0:
                            returnValue = "Domenica";
                            break;
                    }
                    break;


                default:

                    break;
            }

            return returnValue;
        }        
        /// <summary>
        /// Returns the full weekday name in the chosen language. Example: a Sunday under Italian
        /// gives d = 0 and therefore "Domenica". Under German it returns the same strings as
        /// DayOfWeekGerman. For an unknown language it returns an empty string.
        /// </summary>
        public static string DayOfWeekMultiLanguage(DateTime dt)
        {
            string returnValue = string.Empty;


            int d = (int)dt.DayOfWeek; //d is integer 0=Sunday....6=Saterday

            // The outer switch picks the language and the inner one picks the day. Each inner
            // switch covers 0 to 6, so every known language gives a non-empty name.
            switch (languageChoise.ChoosenLanguageDefault)
            {
                case languageChoise.languages.deutsch:
                    switch (d)
                    {
                        case 1:
                            returnValue = "Montag";
                            break;
                        case 2:
                            returnValue = "Dienstag";
                            break;
                        case 3:
                            returnValue = "Mittwoch";
                            break;
                        case 4:
                            returnValue = "Donnerstag";
                            break;
                        case 5:
                            returnValue = "Freitag";
                            break;
                        case 6:
                            returnValue = "Samstag";
                            break;
                        case 0:
                            returnValue = "Sonntag";
                            break;
                    }

                    break;
                case languageChoise.languages.english:
                    switch (d)
                    {
                        case 1:
                            returnValue = "Monday";
                            break;
                        case 2:
                            returnValue = "Tuesday";
                            break;
                        case 3:
                            returnValue = "Wednesday";
                            break;
                        case 4:
                            returnValue = "Thursday";
                            break;
                        case 5:
                            returnValue = "Friday";
                            break;
                        case 6:
                            returnValue = "Saturday";
                            break;
                        case 0:
                            returnValue = "Sunday";
                            break;
                    }

                    break;
                case languageChoise.languages.francaise:
                    switch (d)
                    {
                        case 1:
                            returnValue = "Lundi";
                            break;
                        case 2:
                            returnValue = "Mardi";
                            break;
                        case 3:
                            returnValue = "Mercredi";
                            break;
                        case 4:
                            returnValue = "Jeudi";
                            break;
                        case 5:
                            returnValue = "vendredi";
                            break;
                        case 6:
                            returnValue = "samedi";
                            break;
                        case 0:
                            returnValue = "dimanche";
                            break;
                    }
                    break;
                case languageChoise.languages.italiano:
                    switch (d)
                    {
                        case 1:
                            returnValue = "Lunedi";
                            break;
                        case 2:
                            returnValue = "Martedi";
                            break;
                        case 3:
                            returnValue = "Mercoledi";
                            break;
                        case 4:
                            returnValue = "Giovedi";
                            break;
                        case 5:
                            returnValue = "Venerdi";
                            break;
                        case 6:
                            returnValue = "Sabato";
                            break;
                        case 0:
                            returnValue = "Domenica";
                            break;
                    }
                    break;


                default:

                    break;
            }

            return returnValue;
        }
        /// <summary>
        /// Returns the seven plural day forms Monday first, in a new list on each call. Index 0 is
        /// Monday here, while in DayOfWeek 0 is Sunday, so a DayOfWeek value d sits at index (d +
        /// 6) % 7. Example: Sunday, 0, sits at index 6. An unknown language gives an empty list, so
        /// indexing into it would throw.
        /// </summary>
        public static List<string> GetDayOfWeekMultiLanguage()
        {
            List<string> returnValue = new List<string>();

            switch (languageChoise.ChoosenLanguageDefault)
            {
                case languageChoise.languages.deutsch:
                    returnValue.Add("Montags");
                    returnValue.Add("Dienstags");
                    returnValue.Add("Mittwochs");
                    returnValue.Add("Donnerstags");
                    returnValue.Add("Freitags");
                    returnValue.Add("Samstags");
                    returnValue.Add("Sonntags");
                    break;

                case languageChoise.languages.english:
                    returnValue.Add("Mondays");
                    returnValue.Add("Tuesdays");
                    returnValue.Add("Wednesdays");
                    returnValue.Add("Thursdays");
                    returnValue.Add("Fridays");
                    returnValue.Add("Saturdays");
                    returnValue.Add("Sundays");
                    break;

                // The same capitals as in DayOfWeekMultiLanguage, followed by "s".
                case languageChoise.languages.francaise:
                    returnValue.Add("Lundis");
                    returnValue.Add("Mardis");
                    returnValue.Add("Mercredis");
                    returnValue.Add("Jeudis");
                    returnValue.Add("vendredis");
                    returnValue.Add("samedis");
                    returnValue.Add("dimanches");
                    break;

                case languageChoise.languages.italiano:
                    returnValue.Add("Lunedis");
                    returnValue.Add("Martedis");
                    returnValue.Add("Mercoledis");
                    returnValue.Add("Giovedis");
                    returnValue.Add("Venerdis");
                    returnValue.Add("Sabatos");
                    returnValue.Add("Domenicas");
                    break;

                default:
                    break;
            }

            return returnValue;
        }      
        /// <summary>
        /// Returns German two-letter abbreviations whatever languageChoise holds. These are the
        /// same strings as the German case of DayOfWeekMultiLanguageShort. Example: a Thursday
        /// gives d = 4 and therefore "Do".
        /// </summary>
        public static string DayOfWeekGermanShort(DateTime dt)
        {
            int d = (int)dt.DayOfWeek; //d is integer 0=Sunday....6=Saterday
            string wochentag = string.Empty;
            switch (d)
            {
                case 1:
                    wochentag = "Mo";
                    break;
                case 2:
                    wochentag = "Di";
                    break;
                case 3:
                    wochentag = "Mi";
                    break;
                case 4:
                    wochentag = "Do";
                    break;
                case 5:
                    wochentag = "Fr";
                    break;
                case 6:
                    wochentag = "Sa";
                    break;
                case 0:
                    wochentag = "So";
                    break;
            }
            return wochentag;
        }
    }
}
