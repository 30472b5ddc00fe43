/*
 * Builds per-language text sets for course timeline main entries, either for every entry not in
 * status erledigt loaded through a UnitOfWork or for one entry the caller passes in. A full set
 * holds four items, for english, francaise, italiano and deutsch, and each item carries
 * DisplayedKursName, ExtraKostenTabelle, Kursname and spezielleWebBemerkung. Entries with no
 * languagesInformation get a complete new set, while entries whose existing set has fewer than
 * four items get the missing languages appended. The AutoTranslate variant fills the english,
 * French and Italian items of a newly built set through TranslateOriginalTexts, whereas every
 * other path copies the entry's own texts unchanged. All three methods set
 * languageChoise.loadOriginalValues to true before reading any entry and set it back to false at
 * their end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using DevExpress.Xpo;

namespace K3Daten
{
    public partial class Helpers
    {

        /// <summary>
        /// Walks every entry not marked erledigt and brings it to a four-language set. Each changed
        /// entry is saved and committed on its own inside the loop, so entries handled earlier stay
        /// stored even if a later one fails. Entries whose set already has four or more items are
        /// neither changed nor saved.
        /// </summary>
        public static void setInitLanguageMainTimeline(UnitOfWork uow)
        {
            // Set before any entry is read and reset only after the loop, so the flag is true for
            // every property read and copy below. It lives on languageChoise, not on this method,
            // so other code reading it sees the same value while this runs.
            languageChoise.loadOriginalValues = true;
            List<tblKursTimelineMainEntry> mainEntrys;
            XPQuery<tblKursTimelineMainEntry> qryMainEntrys = new XPQuery<tblKursTimelineMainEntry>(uow);
            // The query runs through the given unit of work, and ToList materializes the result
            // before the loop starts, so the commits made inside the loop do not alter the list
            // being iterated. Only entries whose Status differs from buchungsStatus.erledigt are
            // processed.
            mainEntrys = qryMainEntrys.Where(m => m.Status != buchungsStatus.erledigt).ToList();
            foreach (tblKursTimelineMainEntry mainEntry in mainEntrys)
            {
                // Marks an entry that received a fresh set in this iteration, so the fill-in
                // branch below does not process it a second time.
                bool initToCheck = false;
                // Only a null languagesInformation counts as missing here. An existing but empty
                // set skips this block and reaches the fill-in branch, which then appends all four
                // languages one by one as plain copies.
                if (mainEntry.languagesInformation == null)
                {
                    initToCheck = true;
                    // Builds four items in the order english, francaise, italiano, deutsch, each a
                    // plain copy of the entry's current display name, extra-cost table, course
                    // name and web remark; no text is translated in this overload.
                    tblKurstimeLineMainEntryLanguages languageOBJ = new tblKurstimeLineMainEntryLanguages();
                    tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                    languageItem.language = languageChoise.languages.english;
                    languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                    languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                    languageItem.Kursname = mainEntry.Kursname;
                    languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;

                    languageOBJ.data.Add(languageItem);

                    languageItem = new tblKurstimeLineMainEntryLanguageItems();
                    languageItem.language = languageChoise.languages.francaise;
                    languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                    languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                    languageItem.Kursname = mainEntry.Kursname;
                    languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;

                    languageOBJ.data.Add(languageItem);


                    languageItem = new tblKurstimeLineMainEntryLanguageItems();
                    languageItem.language = languageChoise.languages.italiano;
                    languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                    languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                    languageItem.Kursname = mainEntry.Kursname;
                    languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;
                    languageOBJ.data.Add(languageItem);

                    languageItem = new tblKurstimeLineMainEntryLanguageItems();
                    languageItem.language = languageChoise.languages.deutsch;
                    languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                    languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                    languageItem.Kursname = mainEntry.Kursname;
                    languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;
                    languageOBJ.data.Add(languageItem);


                    // Hands the assembled set to the entry before Save, so the saved state of the
                    // entry includes the new set.
                    mainEntry.setINITLanguage(languageOBJ);

                    mainEntry.Save();
                    // Committing per entry keeps every successfully initialized entry in the
                    // database even if processing a later entry throws.
                    uow.CommitChanges();

                }

                // Reached only for entries that already had a set. The decision rests on the item
                // count alone: an entry with english and deutsch items (count 2) gets francaise
                // and italiano appended, giving 4, while an entry with four items is skipped even
                // if two of them share a language and a third language is absent.
                if (mainEntry.getLanguages.data.Count < 4 && initToCheck == false)
                {
                    // New items are added to this object, which is then passed back through
                    // setINITLanguage below so the entry holds the extended set.
                    tblKurstimeLineMainEntryLanguages languageOBJ = mainEntry.getLanguages;
                    // Each language is checked separately and added only when no item with that
                    // language exists yet, so existing items and their texts are never overwritten
                    // on this path. A new item copies the entry's current, untranslated texts.
                    if (mainEntry.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                    {
                        tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                        languageItem.language = languageChoise.languages.english;
                        languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                        languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                        languageItem.Kursname = mainEntry.Kursname;
                        languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;
                        languageOBJ.data.Add(languageItem);
                    }
                    if (mainEntry.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                    {
                        tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                        languageItem.language = languageChoise.languages.francaise;
                        languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                        languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                        languageItem.Kursname = mainEntry.Kursname;
                        languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;
                        languageOBJ.data.Add(languageItem);
                    }
                    if (mainEntry.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                    {
                        tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                        languageItem.language = languageChoise.languages.italiano;
                        languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                        languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                        languageItem.Kursname = mainEntry.Kursname;
                        languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;
                        languageOBJ.data.Add(languageItem);
                    }
                    if (mainEntry.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                    {
                        tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                        languageItem.language = languageChoise.languages.deutsch;
                        languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                        languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                        languageItem.Kursname = mainEntry.Kursname;
                        languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;
                        languageOBJ.data.Add(languageItem);
                    }
                    if (mainEntry.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1)
                    {
                        tblKurstimeLineMainEntryLanguageItems languageItem = mainEntry.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                        languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                        languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                        languageItem.Kursname = mainEntry.Kursname;
                        languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;
                        languageOBJ.data.Add(languageItem);
                    }

                    // Written back, saved and committed only for entries that passed the count
                    // check, so entries with complete sets cause no database write.
                    mainEntry.setINITLanguage(languageOBJ);

                    mainEntry.Save();
                    uow.CommitChanges();
                }



            }

            languageChoise.loadOriginalValues = false;
        }
        /// <summary>
        /// Walks the same entries as the batch overload above, but a newly built set gets
        /// machine-translated english, French and Italian texts, while its German item keeps the
        /// entry's original texts. Languages appended to an existing, incomplete set are still
        /// plain copies of the originals, not translations.
        /// </summary>
        public static void setInitLanguageMainTimelineAutoTranslate(UnitOfWork uow)
        {
            languageChoise.loadOriginalValues = true;
            List<tblKursTimelineMainEntry> mainEntrys;
            XPQuery<tblKursTimelineMainEntry> qryMainEntrys = new XPQuery<tblKursTimelineMainEntry>(uow);
            mainEntrys = qryMainEntrys.Where(m => m.Status != buchungsStatus.erledigt).ToList();
            foreach (tblKursTimelineMainEntry mainEntry in mainEntrys)
            {
                bool initToCheck = false;
                // Also treats an existing but empty set as missing, so an entry with zero items is
                // rebuilt with translated texts instead of receiving four untranslated copies from
                // the fill-in branch. The || short-circuits, so getLanguages is read only when
                // languagesInformation is not null.
                if (mainEntry.languagesInformation == null || mainEntry.getLanguages.data.Count == 0)
                {
                    initToCheck = true;
                    tblKurstimeLineMainEntryLanguages languageOBJ = new tblKurstimeLineMainEntryLanguages();
                    tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                    languageItem.language = languageChoise.languages.english;
                    // Each field is passed separately through TranslateOriginalTexts with the en
                    // destination; the French and Italian items below repeat this with fr and it,
                    // giving three translation calls per field.
                    languageItem.DisplayedKursName = mainEntry.DisplayedKursName.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    languageItem.Kursname = mainEntry.Kursname.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);

                    languageOBJ.data.Add(languageItem);

                    languageItem = new tblKurstimeLineMainEntryLanguageItems();
                    languageItem.language = languageChoise.languages.francaise;
                    languageItem.DisplayedKursName = mainEntry.DisplayedKursName.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    languageItem.Kursname = mainEntry.Kursname.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    languageOBJ.data.Add(languageItem);


                    languageItem = new tblKurstimeLineMainEntryLanguageItems();
                    languageItem.language = languageChoise.languages.italiano;
                    languageItem.DisplayedKursName = mainEntry.DisplayedKursName.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    languageItem.Kursname = mainEntry.Kursname.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    languageOBJ.data.Add(languageItem);

                    languageItem = new tblKurstimeLineMainEntryLanguageItems();
                    // The German item is not translated: it copies the entry's fields as they are,
                    // so deutsch holds the very texts the other three items were translated from.
                    languageItem.language = languageChoise.languages.deutsch;
                    languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                    languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                    languageItem.Kursname = mainEntry.Kursname;
                    languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;
                    languageOBJ.data.Add(languageItem);


                    mainEntry.setINITLanguage(languageOBJ);

                    mainEntry.Save();
                    // Each rebuilt entry is committed right away, so translations already produced
                    // are kept even if a later entry fails.
                    uow.CommitChanges();

                }

                // Same fill-in logic as the non-translating overload: only the item count decides,
                // and items appended here are never passed through TranslateOriginalTexts.
                if (mainEntry.getLanguages.data.Count < 4 && initToCheck == false)
                {
                    tblKurstimeLineMainEntryLanguages languageOBJ = mainEntry.getLanguages;
                    // Only absent languages are added; an existing translated item is left
                    // untouched.
                    if (mainEntry.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                    {
                        tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                        languageItem.language = languageChoise.languages.english;
                        languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                        languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                        languageItem.Kursname = mainEntry.Kursname;
                        languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;
                        languageOBJ.data.Add(languageItem);
                    }
                    if (mainEntry.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                    {
                        tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                        languageItem.language = languageChoise.languages.francaise;
                        languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                        languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                        languageItem.Kursname = mainEntry.Kursname;
                        languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;
                        languageOBJ.data.Add(languageItem);
                    }
                    if (mainEntry.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                    {
                        tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                        languageItem.language = languageChoise.languages.italiano;
                        languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                        languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                        languageItem.Kursname = mainEntry.Kursname;
                        languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;
                        languageOBJ.data.Add(languageItem);
                    }
                    if (mainEntry.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                    {
                        tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                        languageItem.language = languageChoise.languages.deutsch;
                        languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                        languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                        languageItem.Kursname = mainEntry.Kursname;
                        languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;
                        languageOBJ.data.Add(languageItem);
                    }
                    if (mainEntry.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1)
                    {
                        tblKurstimeLineMainEntryLanguageItems languageItem = mainEntry.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                        languageItem.DisplayedKursName = mainEntry.DisplayedKursName;
                        languageItem.ExtraKostenTabelle = mainEntry.ExtraKostenTabelle;
                        languageItem.Kursname = mainEntry.Kursname;
                        languageItem.spezielleWebBemerkung = mainEntry.spezielleWebBemerkung;
                        languageOBJ.data.Add(languageItem);
                    }

                    // The extended set is written back, saved and committed per entry, just as for
                    // newly built sets.
                    mainEntry.setINITLanguage(languageOBJ);

                    mainEntry.Save();
                    uow.CommitChanges();
                }



            }

            // Returns the shared flag to false once every entry has been handled.
            languageChoise.loadOriginalValues = false;
        }

        /// <summary>
        /// Single-entry form of the first overload for an entry the caller already holds, with the
        /// same null check, the same four copied items and the same count-based fill-in. It calls
        /// Save but never CommitChanges, so whether the changes reach the database at once depends
        /// on the session p belongs to; with a UnitOfWork the caller has to commit it.
        /// </summary>
        public static void setInitLanguageMainTimeline(tblKursTimelineMainEntry p)
        {
            // Same shared flag as in the batch overloads, raised before any field of p is read.
            languageChoise.loadOriginalValues = true;
            bool initToCheck = false;
            // An existing but empty set is not rebuilt here; it goes to the fill-in branch, which
            // appends all four languages as copies of p's texts.
            if (p.languagesInformation == null)
            {
                initToCheck = true;
                // Four copies of p's own texts, in the order english, francaise, italiano,
                // deutsch, matching the batch overload.
                tblKurstimeLineMainEntryLanguages languageOBJ = new tblKurstimeLineMainEntryLanguages();
                tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                languageItem.language = languageChoise.languages.english;
                languageItem.DisplayedKursName = p.DisplayedKursName;
                languageItem.ExtraKostenTabelle = p.ExtraKostenTabelle;
                languageItem.Kursname = p.Kursname;
                languageItem.spezielleWebBemerkung = p.spezielleWebBemerkung;

                languageOBJ.data.Add(languageItem);

                languageItem = new tblKurstimeLineMainEntryLanguageItems();
                languageItem.language = languageChoise.languages.francaise;
                languageItem.DisplayedKursName = p.DisplayedKursName;
                languageItem.ExtraKostenTabelle = p.ExtraKostenTabelle;
                languageItem.Kursname = p.Kursname;
                languageItem.spezielleWebBemerkung = p.spezielleWebBemerkung;

                languageOBJ.data.Add(languageItem);


                languageItem = new tblKurstimeLineMainEntryLanguageItems();
                languageItem.language = languageChoise.languages.italiano;
                languageItem.DisplayedKursName = p.DisplayedKursName;
                languageItem.ExtraKostenTabelle = p.ExtraKostenTabelle;
                languageItem.Kursname = p.Kursname;
                languageItem.spezielleWebBemerkung = p.spezielleWebBemerkung;
                languageOBJ.data.Add(languageItem);

                languageItem = new tblKurstimeLineMainEntryLanguageItems();
                languageItem.language = languageChoise.languages.deutsch;
                languageItem.DisplayedKursName = p.DisplayedKursName;
                languageItem.ExtraKostenTabelle = p.ExtraKostenTabelle;
                languageItem.Kursname = p.Kursname;
                languageItem.spezielleWebBemerkung = p.spezielleWebBemerkung;
                languageOBJ.data.Add(languageItem);


                // Stores the new set on p before Save, so the save includes it.
                p.setINITLanguage(languageOBJ);

                p.Save();

            }

            // initToCheck keeps an entry initialized just above out of this branch; an entry with
            // four or more items is skipped whatever languages they hold.
            if (p.getLanguages.data.Count < 4 && initToCheck == false)
            {
                tblKurstimeLineMainEntryLanguages languageOBJ = p.getLanguages;
                // Adds an item only for a language with no existing item, leaving existing items
                // and their texts unchanged.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                {
                    tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                    languageItem.language = languageChoise.languages.english;
                    languageItem.DisplayedKursName = p.DisplayedKursName;
                    languageItem.ExtraKostenTabelle = p.ExtraKostenTabelle;
                    languageItem.Kursname = p.Kursname;
                    languageItem.spezielleWebBemerkung = p.spezielleWebBemerkung;
                    languageOBJ.data.Add(languageItem);
                }
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                {
                    tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                    languageItem.language = languageChoise.languages.francaise;
                    languageItem.DisplayedKursName = p.DisplayedKursName;
                    languageItem.ExtraKostenTabelle = p.ExtraKostenTabelle;
                    languageItem.Kursname = p.Kursname;
                    languageItem.spezielleWebBemerkung = p.spezielleWebBemerkung;
                    languageOBJ.data.Add(languageItem);
                }
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                {
                    tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                    languageItem.language = languageChoise.languages.italiano;
                    languageItem.DisplayedKursName = p.DisplayedKursName;
                    languageItem.ExtraKostenTabelle = p.ExtraKostenTabelle;
                    languageItem.Kursname = p.Kursname;
                    languageItem.spezielleWebBemerkung = p.spezielleWebBemerkung;
                    languageOBJ.data.Add(languageItem);
                }
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                {
                    tblKurstimeLineMainEntryLanguageItems languageItem = new tblKurstimeLineMainEntryLanguageItems();
                    languageItem.language = languageChoise.languages.deutsch;
                    languageItem.DisplayedKursName = p.DisplayedKursName;
                    languageItem.ExtraKostenTabelle = p.ExtraKostenTabelle;
                    languageItem.Kursname = p.Kursname;
                    languageItem.spezielleWebBemerkung = p.spezielleWebBemerkung;
                    languageOBJ.data.Add(languageItem);
                }
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1)
                {
                    tblKurstimeLineMainEntryLanguageItems languageItem = p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                    languageItem.DisplayedKursName = p.DisplayedKursName;
                    languageItem.ExtraKostenTabelle = p.ExtraKostenTabelle;
                    languageItem.Kursname = p.Kursname;
                    languageItem.spezielleWebBemerkung = p.spezielleWebBemerkung;
                    languageOBJ.data.Add(languageItem);
                }

                // Writes the extended set back to p; as above, only Save follows and the commit is
                // left to the caller.
                p.setINITLanguage(languageOBJ);

                p.Save();
            }
            // Reset at the end of the single-entry call, as in the batch overloads.
            languageChoise.loadOriginalValues = false;
        }
    }
}
