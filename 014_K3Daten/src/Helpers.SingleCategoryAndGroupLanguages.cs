/*
 * Fills in the per-language text entries of three kinds of course records (tblCourseCategory,
 * tblCoursGroupingDetailed and tblKursGruppen), with one method per kind that follows the same
 * steps. Each method sets the shared static flag languageChoise.loadOriginalValues while it reads
 * the record. If languagesInformation is null, it builds a fresh list of four entries (english,
 * francaise, italiano, deutsch). If the record already has a list with fewer than four entries, it
 * adds only the languages that list lacks. Every new entry copies the same six text fields from
 * the record, so all added languages start with identical text. The result is handed back through
 * setINITLanguage and stored with Save on the record.
 */
using System.Linq;
using DevExpress.Xpo;

namespace K3Daten
{
    public partial class Helpers
    {
        /// <summary>
        /// Bei einem Bruchteil der Kurs Kategorie Items sind die initial Languages nicht gesetzt. Diese Methode sorgt dafür, dass die initial Languages gesetzt werden
        /// </summary>
        /// <param name="p"></param>
        public static void setInitLanguageSingleKursCategoryItem(tblCourseCategory p)
        {
            // The flag is set before any property of p is read, so every field copied below is
            // read while it is true. It is cleared again as the method's last statement.
            languageChoise.loadOriginalValues = true;
            // v records whether the record already had language information. It stays true unless
            // the null branch below builds a new list, and it gates the top-up step so a list
            // built in this call is not processed again.
            bool v = true;
            // With no language information at all there is nothing to merge with, so a complete
            // set of four entries is built from the record's own fields.
            if (p.languagesInformation == null)
            {
                v = false;
                basisGruppenLanguages ni = new basisGruppenLanguages();
                basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                // Each item copies the same six fields: additionalInformation, Beschreibung,
                // BeschreibungsTextFormatiert, Keywords, MetaDescription and videoHeadline. For
                // example, with p.Keywords = "kurs", all four entries end up with Keywords "kurs"
                // until they are edited per language.
                n.language = languageChoise.languages.english;
                n.additionalInformation = p.additionalInformation;
                n.Beschreibung = p.Beschreibung;
                n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                n.Keywords = p.Keywords;
                n.MetaDescription = p.MetaDescription;
                n.videoHeadline = p.videoHeadline;
                ni.data.Add(n);

                // n is reassigned to a new instance for each language. Reusing the previous object
                // would add one shared item several times, and the last language assigned would
                // then apply to all of them.
                n = new basisGruppenLanguageItem();
                n.language = languageChoise.languages.francaise;
                n.additionalInformation = p.additionalInformation;
                n.Beschreibung = p.Beschreibung;
                n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                n.Keywords = p.Keywords;
                n.MetaDescription = p.MetaDescription;
                n.videoHeadline = p.videoHeadline;
                ni.data.Add(n);

                n = new basisGruppenLanguageItem();
                n.language = languageChoise.languages.italiano;
                n.additionalInformation = p.additionalInformation;
                n.Beschreibung = p.Beschreibung;
                n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                n.Keywords = p.Keywords;
                n.MetaDescription = p.MetaDescription;
                n.videoHeadline = p.videoHeadline;
                ni.data.Add(n);

                n = new basisGruppenLanguageItem();
                n.language = languageChoise.languages.deutsch;
                n.additionalInformation = p.additionalInformation;
                n.Beschreibung = p.Beschreibung;
                n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                n.Keywords = p.Keywords;
                n.MetaDescription = p.MetaDescription;
                n.videoHeadline = p.videoHeadline;
                ni.data.Add(n);

                // The new list is passed to the record first and then stored, so Save persists
                // what setINITLanguage has just set.
                p.setINITLanguage(ni);
                p.Save();
            }

            // Top-up path. It runs only for a record that already had language information, and
            // only when that list holds fewer than four entries. A list with four or more entries
            // is left as it is.
            if (p.getLanguages.data.Count < 4 && v)
            {
                // ni holds what getLanguages returns. Missing items are added to ni.data, and ni
                // is handed back to the record after all four checks.
                basisGruppenLanguages ni = p.getLanguages;
                // Each check adds a language only if no entry for it exists yet. Example: a list
                // with only deutsch and english gets francaise and then italiano appended, giving
                // four entries in the order english checks would leave them.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                {
                    basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                    n.language = languageChoise.languages.english;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                    ni.data.Add(n);
                }

                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                {
                    basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                    n.language = languageChoise.languages.francaise;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                    ni.data.Add(n);
                }

                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                {
                    basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                    n.language = languageChoise.languages.italiano;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                    ni.data.Add(n);
                }

                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                {
                    basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                    n.language = languageChoise.languages.deutsch;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                    ni.data.Add(n);
                }

                // Fallback falls zb. vom Import noch im möglichen json Überreste der fehlerhaften Languages vorhanden sind wird der deutsche String dreifach verwendet. -> Fallback wird deutsch 4 Mal verwedet
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1)
                {
                    basisGruppenLanguageItem n = p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                    n.language = languageChoise.languages.deutsch;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                }

                // The topped-up list is written back and stored with the same two calls, in the
                // same order, as in the null branch.
                p.setINITLanguage(ni);
                p.Save();
            }

            // Cleared once the work is done, so reads made after this call no longer run with the
            // flag set.
            languageChoise.loadOriginalValues = false;
        }

        /// <summary>
        /// Bei einem Bruchteil der Kurs Gruppen Detail Items sind die initial Languages nicht gesetzt. Diese Methode sorgt dafür, dass die initial Languages gesetzt werden
        /// </summary>
        /// <param name="p"></param>
        public static void setInitLanguageSingleKursGruppenDetailItem(tblCoursGroupingDetailed p)
        {
            // Same procedure as for course categories, applied to a tblCoursGroupingDetailed
            // record. The flag again surrounds every read of p's fields.
            languageChoise.loadOriginalValues = true;
            bool v = true;
            // A null languagesInformation leads to a full set of four entries, and v is cleared so
            // the top-up step below is skipped for this call.
            if (p.languagesInformation == null)
            {
                v = false;
                basisGruppenLanguages ni = new basisGruppenLanguages();
                basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                // English is added first, then francaise, italiano and deutsch. The order of
                // entries in the list follows these Add calls.
                n.language = languageChoise.languages.english;
                n.additionalInformation = p.additionalInformation;
                n.Beschreibung = p.Beschreibung;
                n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                n.Keywords = p.Keywords;
                n.MetaDescription = p.MetaDescription;
                n.videoHeadline = p.videoHeadline;
                ni.data.Add(n);

                // A fresh item per language, filled with the same six record fields as the english
                // one.
                n = new basisGruppenLanguageItem();
                n.language = languageChoise.languages.francaise;
                n.additionalInformation = p.additionalInformation;
                n.Beschreibung = p.Beschreibung;
                n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                n.Keywords = p.Keywords;
                n.MetaDescription = p.MetaDescription;
                n.videoHeadline = p.videoHeadline;
                ni.data.Add(n);

                n = new basisGruppenLanguageItem();
                n.language = languageChoise.languages.italiano;
                n.additionalInformation = p.additionalInformation;
                n.Beschreibung = p.Beschreibung;
                n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                n.Keywords = p.Keywords;
                n.MetaDescription = p.MetaDescription;
                n.videoHeadline = p.videoHeadline;
                ni.data.Add(n);

                n = new basisGruppenLanguageItem();
                n.language = languageChoise.languages.deutsch;
                n.additionalInformation = p.additionalInformation;
                n.Beschreibung = p.Beschreibung;
                n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                n.Keywords = p.Keywords;
                n.MetaDescription = p.MetaDescription;
                n.videoHeadline = p.videoHeadline;
                ni.data.Add(n);

                // The built list is set on the record before Save, so the stored state includes
                // all four entries.
                p.setINITLanguage(ni);
                p.Save();
            }

            // Reached only when information existed before this call. Example: with three entries
            // (english, francaise and deutsch), only italiano is missing, so exactly one item is
            // added.
            if (p.getLanguages.data.Count < 4 && v)
            {
                basisGruppenLanguages ni = p.getLanguages;
                // Where(...).Count() == 0 is the existence test. A language that already appears,
                // even more than once, counts as present and is not added again.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                {
                    basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                    n.language = languageChoise.languages.english;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                    ni.data.Add(n);
                }

                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                {
                    basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                    n.language = languageChoise.languages.francaise;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                    ni.data.Add(n);
                }

                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                {
                    basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                    n.language = languageChoise.languages.italiano;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                    ni.data.Add(n);
                }

                // The deutsch check runs last, so a newly added deutsch item lands after any
                // english, francaise or italiano items added above.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                {
                    basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                    n.language = languageChoise.languages.deutsch;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                    ni.data.Add(n);
                }

                // Fallback falls zb. vom Import noch im möglichen json Überreste der fehlerhaften Languages vorhanden sind wird der deutsche String dreifach verwendet. -> Fallback wird deutsch 4 Mal verwedet
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1)
                {
                    basisGruppenLanguageItem n = p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                    n.language = languageChoise.languages.deutsch;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                }

                // The updated list is set and stored in the same way as in the null branch.
                p.setINITLanguage(ni);
                p.Save();
            }

            // Cleared at the end, matching the assignment at the start of the method.
            languageChoise.loadOriginalValues = false;
        }

        /// <summary>
        /// Bei einem Bruchteil der Kurs Gruppen Items sind die initial Languages nicht gesetzt. Diese Methode sorgt dafür, dass die initial Languages gesetzt werden
        /// </summary>
        /// <param name="p"></param>
        public static void setInitLanguageSingleKursGruppenItem(tblKursGruppen p)
        {
            // Same procedure for a tblKursGruppen record: set the flag, build or top up the four
            // language entries from the record's own fields, store, then clear the flag.
            languageChoise.loadOriginalValues = true;
            bool v = true;
            // A null languagesInformation means a new list of four identical entries is built, and
            // v is set false so the top-up block is not entered afterwards.
            if (p.languagesInformation == null)
            {
                v = false;
                basisGruppenLanguages ni = new basisGruppenLanguages();
                basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                // The six copied fields are the record's base values, read while
                // loadOriginalValues is true.
                n.language = languageChoise.languages.english;
                n.additionalInformation = p.additionalInformation;
                n.Beschreibung = p.Beschreibung;
                n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                n.Keywords = p.Keywords;
                n.MetaDescription = p.MetaDescription;
                n.videoHeadline = p.videoHeadline;
                ni.data.Add(n);

                // The same field copy for francaise, then for italiano and deutsch below.
                n = new basisGruppenLanguageItem();
                n.language = languageChoise.languages.francaise;
                n.additionalInformation = p.additionalInformation;
                n.Beschreibung = p.Beschreibung;
                n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                n.Keywords = p.Keywords;
                n.MetaDescription = p.MetaDescription;
                n.videoHeadline = p.videoHeadline;
                ni.data.Add(n);

                n = new basisGruppenLanguageItem();
                n.language = languageChoise.languages.italiano;
                n.additionalInformation = p.additionalInformation;
                n.Beschreibung = p.Beschreibung;
                n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                n.Keywords = p.Keywords;
                n.MetaDescription = p.MetaDescription;
                n.videoHeadline = p.videoHeadline;
                ni.data.Add(n);

                n = new basisGruppenLanguageItem();
                n.language = languageChoise.languages.deutsch;
                n.additionalInformation = p.additionalInformation;
                n.Beschreibung = p.Beschreibung;
                n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                n.Keywords = p.Keywords;
                n.MetaDescription = p.MetaDescription;
                n.videoHeadline = p.videoHeadline;
                ni.data.Add(n);

                // Hands the new list to the record and stores it.
                p.setINITLanguage(ni);
                p.Save();
            }

            // Runs only for records that had language information before this call and whose list
            // has fewer than four entries.
            if (p.getLanguages.data.Count < 4 && v)
            {
                basisGruppenLanguages ni = p.getLanguages;
                // Adds english only if the list has no english entry. The three checks that follow
                // do the same for francaise, italiano and deutsch.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                {
                    basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                    n.language = languageChoise.languages.english;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                    ni.data.Add(n);
                }

                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                {
                    basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                    n.language = languageChoise.languages.francaise;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                    ni.data.Add(n);
                }

                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                {
                    basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                    n.language = languageChoise.languages.italiano;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                    ni.data.Add(n);
                }

                // If deutsch was missing, the item added here is the only deutsch entry, so the
                // block below then overwrites it with the same values it already holds.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                {
                    basisGruppenLanguageItem n = new basisGruppenLanguageItem();
                    n.language = languageChoise.languages.deutsch;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                    ni.data.Add(n);
                }

                // Fallback falls zb. vom Import noch im möglichen json Überreste der fehlerhaften Languages vorhanden sind wird der deutsche String dreifach verwendet. -> Fallback wird deutsch 4 Mal verwedet
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 1)
                {
                    // Here the condition is exactly one deutsch entry, so FirstOrDefault returns
                    // that entry. Its six text fields are overwritten with the record's current
                    // base values, replacing any earlier deutsch text. With zero entries, or two
                    // or more deutsch entries, nothing is changed.
                    basisGruppenLanguageItem n = p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                    // The item was selected by its deutsch language, so this assignment leaves the
                    // language unchanged. Only the text fields below take new values.
                    n.language = languageChoise.languages.deutsch;
                    n.additionalInformation = p.additionalInformation;
                    n.Beschreibung = p.Beschreibung;
                    n.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    n.Keywords = p.Keywords;
                    n.MetaDescription = p.MetaDescription;
                    n.videoHeadline = p.videoHeadline;
                }

                // The edited list, including any overwritten deutsch entry, is set on the record
                // and then stored.
                p.setINITLanguage(ni);
                p.Save();
            }
            // The flag is cleared after both possible paths, and also when neither branch ran
            // because the list already had four or more entries.
            languageChoise.loadOriginalValues = false;
        }

    }
}
