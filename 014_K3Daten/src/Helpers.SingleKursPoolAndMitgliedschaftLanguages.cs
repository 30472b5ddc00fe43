/*
 * Makes sure a course-pool record and a membership record each carry a language entry for English,
 * French, Italian and German, filling every missing entry with the record's current field values.
 * Each method raises the shared static flag languageChoise.loadOriginalValues for its whole run.
 * When p.additionalPriceInformation is null, it builds a fresh four-entry AdditionalPrices and
 * stores it through setINITLanguage and Save. If the list from getLanguages then holds fewer than
 * four entries, it adds each absent language, refreshes a single German entry from p, and stores
 * and saves again. Courses fill LanguageData with kursPoolLanguageItems; memberships fill
 * LanguageDataMitgliedschaften with tblMitgliedschaftLanguageItems and copy a smaller set of
 * fields.
 */
using System;
using System.Linq;
using K3Daten;

namespace K3Daten
{
    public partial class Helpers
    {
        /// <summary>
        /// Returns nothing and works only by changing p and calling p.Save, up to twice per call:
        /// once after the first-time build and once after the top-up. A record whose
        /// additionalPriceInformation is already set and whose list holds four or more entries is
        /// left as it is; the only effect is that the static flag is raised and lowered again.
        /// </summary>
        public static void setInitLanguageSingleKursPoolItem(tblKursPool p )
        {
            
            // The flag is static and shared by every caller. It stays true for the whole method,
            // so every read of p's properties below, including all the copies into language
            // entries and both saves, happens while it is set.
            languageChoise.loadOriginalValues = true;

            //Sprachen System initialisieren, wenn dieser Wert noch nicht gesetzt ist :/
            if (p.additionalPriceInformation == null)
            {
                // First-time path: a new container gets four entries, one per language, and is
                // handed to p before the first Save. It runs only when additionalPriceInformation
                // is null.
                K3Daten.AdditionalPrices tmpLanguages = new AdditionalPrices();

                // Each language entry starts as a copy of p's base values, so all four languages
                // show the same content until they are edited separately.
                K3Daten.kursPoolLanguageItems ageLIemsAI = new kursPoolLanguageItems();
                ageLIemsAI.language = K3Daten.languageChoise.languages.english;
                ageLIemsAI.Kursbezeichung = p.KursBezeichung;
                ageLIemsAI.Bemerkung= p.Bemerkung;
                ageLIemsAI.ReportTextBaustein= p.ReportTextBaustein;
                ageLIemsAI.Kursgruppe= p.Kursgruppe;
                ageLIemsAI.CourseCategory = p.CourseCategory;
                ageLIemsAI.CourseGroupingDetail = p.CourseGroupingDetail;
                ageLIemsAI.Keywords= p.Keywords;
                ageLIemsAI.MetaDescription= p.MetaDescription;
                // Non-text values such as creditPoints and DifferentCourseUnits are carried into
                // each language entry as well, not only the texts.
                ageLIemsAI.creditPoints = p.creditPoints;
                ageLIemsAI.DifferentCourseUnits = p.DifferentCourseUnits;
                ageLIemsAI.Zulassungsvoraussetzung = p.Zulassungsvoraussetzung;

                // The four text blocks map by number, p.TextBaustein1 to Textbaustein1 and so on.
                // The source and target names differ only in the case of one letter.
                ageLIemsAI.Textbaustein1 = p.TextBaustein1;
                ageLIemsAI.Textbaustein2 = p.TextBaustein2;
                ageLIemsAI.Textbaustein3 = p.TextBaustein3;
                ageLIemsAI.Textbaustein4= p.TextBaustein4;
                ageLIemsAI.underTitel = p.underTitel;
                // For courses, all four multi-select sets map one to one by name. Memberships map
                // them differently further down.
                ageLIemsAI.multiSelectableItemsPrimary = p.multiSelectableItemsPrimary;
                ageLIemsAI.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                ageLIemsAI.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                ageLIemsAI.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                
                // Entries are appended, so a freshly built record lists them in the order English,
                // French, Italian, German.
                tmpLanguages.LanguageData.Add(ageLIemsAI);

                // The French, Italian and German blocks repeat the English one and change only the
                // language tag. A field added to kursPoolLanguageItems has to be copied here, in
                // the four top-up blocks and in the German refresh, or some entries will lack it.
                K3Daten.kursPoolLanguageItems ageLItemsAI_f = new kursPoolLanguageItems();
                ageLItemsAI_f.language = K3Daten.languageChoise.languages.francaise;
                ageLItemsAI_f.Kursbezeichung = p.KursBezeichung;
                ageLItemsAI_f.Bemerkung = p.Bemerkung;
                ageLItemsAI_f.ReportTextBaustein = p.ReportTextBaustein;
                ageLItemsAI_f.Kursgruppe = p.Kursgruppe;
                ageLItemsAI_f.CourseCategory = p.CourseCategory;
                ageLItemsAI_f.CourseGroupingDetail = p.CourseGroupingDetail;
                ageLItemsAI_f.Keywords = p.Keywords;
                ageLItemsAI_f.MetaDescription = p.MetaDescription;
                ageLItemsAI_f.creditPoints = p.creditPoints;
                ageLItemsAI_f.DifferentCourseUnits = p.DifferentCourseUnits;
                ageLItemsAI_f.Zulassungsvoraussetzung = p.Zulassungsvoraussetzung;
                ageLItemsAI_f.Textbaustein1 = p.TextBaustein1;
                ageLItemsAI_f.Textbaustein2 = p.TextBaustein2;
                ageLItemsAI_f.Textbaustein3 = p.TextBaustein3;
                ageLItemsAI_f.Textbaustein4 = p.TextBaustein4;
                ageLItemsAI_f.underTitel = p.underTitel;
                ageLItemsAI_f.multiSelectableItemsPrimary = p.multiSelectableItemsPrimary;
                ageLItemsAI_f.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                ageLItemsAI_f.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                ageLItemsAI_f.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                tmpLanguages.LanguageData.Add(ageLItemsAI_f);

                // Italian entry, with the same field set and sources as English and French.
                K3Daten.kursPoolLanguageItems ageLItemsAI_I = new kursPoolLanguageItems();
                ageLItemsAI_I.language = K3Daten.languageChoise.languages.italiano;
                ageLItemsAI_I.Kursbezeichung = p.KursBezeichung;
                ageLItemsAI_I.Bemerkung = p.Bemerkung;
                ageLItemsAI_I.ReportTextBaustein = p.ReportTextBaustein;
                ageLItemsAI_I.Kursgruppe = p.Kursgruppe;
                ageLItemsAI_I.CourseCategory = p.CourseCategory;
                ageLItemsAI_I.CourseGroupingDetail = p.CourseGroupingDetail;
                ageLItemsAI_I.Keywords = p.Keywords;
                ageLItemsAI_I.MetaDescription = p.MetaDescription;
                ageLItemsAI_I.creditPoints = p.creditPoints;
                ageLItemsAI_I.DifferentCourseUnits = p.DifferentCourseUnits;
                ageLItemsAI_I.Zulassungsvoraussetzung = p.Zulassungsvoraussetzung;
                ageLItemsAI_I.Textbaustein1 = p.TextBaustein1;
                ageLItemsAI_I.Textbaustein2 = p.TextBaustein2;
                ageLItemsAI_I.Textbaustein3 = p.TextBaustein3;
                ageLItemsAI_I.Textbaustein4 = p.TextBaustein4;
                ageLItemsAI_I.underTitel = p.underTitel;
                ageLItemsAI_I.multiSelectableItemsPrimary = p.multiSelectableItemsPrimary;
                ageLItemsAI_I.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                ageLItemsAI_I.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                ageLItemsAI_I.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                tmpLanguages.LanguageData.Add(ageLItemsAI_I);

                // German entry, the last of the four appended on the first-time path.
                K3Daten.kursPoolLanguageItems ageLItemsAI_d = new kursPoolLanguageItems();
                ageLItemsAI_d.language = K3Daten.languageChoise.languages.deutsch;
                ageLItemsAI_d.Kursbezeichung = p.KursBezeichung;
                ageLItemsAI_d.Bemerkung = p.Bemerkung;
                ageLItemsAI_d.ReportTextBaustein = p.ReportTextBaustein;
                ageLItemsAI_d.Kursgruppe = p.Kursgruppe;
                ageLItemsAI_d.CourseCategory = p.CourseCategory;
                ageLItemsAI_d.CourseGroupingDetail = p.CourseGroupingDetail;
                ageLItemsAI_d.Keywords = p.Keywords;
                ageLItemsAI_d.MetaDescription = p.MetaDescription;
                ageLItemsAI_d.creditPoints = p.creditPoints;
                ageLItemsAI_d.DifferentCourseUnits = p.DifferentCourseUnits;
                ageLItemsAI_d.Zulassungsvoraussetzung = p.Zulassungsvoraussetzung;
                ageLItemsAI_d.Textbaustein1 = p.TextBaustein1;
                ageLItemsAI_d.Textbaustein2 = p.TextBaustein2;
                ageLItemsAI_d.Textbaustein3 = p.TextBaustein3;
                ageLItemsAI_d.Textbaustein4 = p.TextBaustein4;
                ageLItemsAI_d.underTitel = p.underTitel;
                ageLItemsAI_d.multiSelectableItemsPrimary = p.multiSelectableItemsPrimary;
                ageLItemsAI_d.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                ageLItemsAI_d.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                ageLItemsAI_d.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                tmpLanguages.LanguageData.Add(ageLItemsAI_d);

                // The new container is stored on p and p is saved here. The completeness check
                // below then runs on whatever getLanguages returns at that point.
                p.setINITLanguage(tmpLanguages);
                p.Save();
            }
            //Prüfen, ob alle 4 Sprachen vollständig sind :/
            if (p.getLanguages.LanguageData.Count < 4)
            {
                // Top-up path: it runs when fewer than four entries are present, whether the list
                // was loaded or just built. New entries go into curAdditionalPrices, while each
                // presence check calls getLanguages again. Example: a list with English and German
                // (count 2) gets French and Italian appended, has its German entry refreshed from
                // p, and is stored and saved. A list of four or more entries skips the whole
                // block, even if one language appears twice and another is missing, and then no
                // German refresh takes place either.
                var curAdditionalPrices = p.getLanguages;
                //Wenn ENGLISH noch nicht existiert ...
                if(p.getLanguages.LanguageData.Where(x=>x.language== K3Daten.languageChoise.languages.english).Count()==0)
                {
                    // English is added only when the Where/Count test finds zero entries with the
                    // English tag. One match or several both skip the add.
                    K3Daten.kursPoolLanguageItems item = new kursPoolLanguageItems();
                    item.language = K3Daten.languageChoise.languages.english;
                    item.Kursbezeichung = p.KursBezeichung;
                    item.Bemerkung = p.Bemerkung;
                    item.ReportTextBaustein = p.ReportTextBaustein;
                    item.Kursgruppe = p.Kursgruppe;
                    item.CourseCategory = p.CourseCategory;
                    item.CourseGroupingDetail = p.CourseGroupingDetail;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.creditPoints = p.creditPoints;
                    item.DifferentCourseUnits = p.DifferentCourseUnits;
                    item.Zulassungsvoraussetzung = p.Zulassungsvoraussetzung;
                    item.Textbaustein1 = p.TextBaustein1;
                    item.Textbaustein2 = p.TextBaustein2;
                    item.Textbaustein3 = p.TextBaustein3;
                    item.Textbaustein4 =p.TextBaustein4;
                    item.underTitel = p.underTitel;
                    item.multiSelectableItemsPrimary = p.multiSelectableItemsPrimary;
                    item.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                    item.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                    item.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                    // Added to curAdditionalPrices, the object that is passed to setINITLanguage
                    // at the end of this block.
                    curAdditionalPrices.LanguageData.Add(item);
                }

                //Wenn François noch nicht existiert ...
                if (p.getLanguages.LanguageData.Where(x => x.language == K3Daten.languageChoise.languages.francaise).Count() == 0)
                {
                    // French entry, built with an object initializer. Its fields and sources are
                    // the same as in the statement-by-statement blocks.
                    K3Daten.kursPoolLanguageItems item = new kursPoolLanguageItems() { language =languageChoise.languages.francaise,
                        Kursbezeichung = p.KursBezeichung,
                        Bemerkung  = p.Bemerkung,
                        ReportTextBaustein = p.ReportTextBaustein,
                        Kursgruppe = p.Kursgruppe,
                        CourseCategory = p.CourseCategory,
                        CourseGroupingDetail = p.CourseGroupingDetail,
                        Keywords = p.Keywords,
                        MetaDescription = p.MetaDescription,
                        creditPoints =p.creditPoints,
                        DifferentCourseUnits = p.DifferentCourseUnits,
                        Zulassungsvoraussetzung=p.Zulassungsvoraussetzung,
                        Textbaustein1 =p.TextBaustein1,
                        Textbaustein2 =p.TextBaustein2,
                        Textbaustein3 =p.TextBaustein3,
                        Textbaustein4 = p.TextBaustein4,
                        underTitel = p.underTitel,
                        multiSelectableItemsPrimary = p.multiSelectableItemsPrimary,
                        multiSelectableItemsSecondary = p.multiSelectableItemsSecondary,
                        multiSelectableItemsTertiary = p.multiSelectableItemsTertiary,
                        multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary                        
                    };
                    // Appended to the same container as the English top-up entry.
                    curAdditionalPrices.LanguageData.Add(item);
                }

                //Wenn italiano noch nicht existiert ...
                if (p.getLanguages.LanguageData.Where(x => x.language == K3Daten.languageChoise.languages.italiano).Count() == 0)
                {

                    // Italian is added under the same zero-match rule as English and French.
                    K3Daten.kursPoolLanguageItems item = new kursPoolLanguageItems();
                    item.language = K3Daten.languageChoise.languages.italiano;
                    item.Kursbezeichung = p.KursBezeichung;
                    item.Bemerkung = p.Bemerkung;
                    item.ReportTextBaustein = p.ReportTextBaustein;
                    item.Kursgruppe = p.Kursgruppe;
                    item.CourseCategory = p.CourseCategory;
                    item.CourseGroupingDetail = p.CourseGroupingDetail;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.creditPoints = p.creditPoints;
                    item.DifferentCourseUnits = p.DifferentCourseUnits;
                    item.Zulassungsvoraussetzung = p.Zulassungsvoraussetzung;
                    item.Textbaustein1 = p.TextBaustein1;
                    item.Textbaustein2 = p.TextBaustein2;
                    item.Textbaustein3 = p.TextBaustein3;
                    item.Textbaustein4 = p.TextBaustein4;
                    item.underTitel = p.underTitel;
                    item.multiSelectableItemsPrimary = p.multiSelectableItemsPrimary;
                    item.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                    item.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                    item.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                    curAdditionalPrices.LanguageData.Add(item);
                }

                // German is handled in two steps: it is added when missing, and then refreshed
                // when exactly one German entry exists.
                if (p.getLanguages.LanguageData.Where(x => x.language == K3Daten.languageChoise.languages.deutsch).Count() == 0)
                {

                    // The field set matches the other top-up entries.
                    K3Daten.kursPoolLanguageItems item = new kursPoolLanguageItems();
                    item.language = K3Daten.languageChoise.languages.deutsch;
                        item.Kursbezeichung = p.KursBezeichung;
                        item.Bemerkung = p.Bemerkung;
                        item.ReportTextBaustein = p.ReportTextBaustein;
                        item.Kursgruppe = p.Kursgruppe;
                        item.CourseCategory = p.CourseCategory;
                        item.CourseGroupingDetail = p.CourseGroupingDetail;
                        item.Keywords = p.Keywords;
                        item.MetaDescription = p.MetaDescription;
                        item.creditPoints = p.creditPoints;
                        item.DifferentCourseUnits = p.DifferentCourseUnits;
                        item.Zulassungsvoraussetzung = p.Zulassungsvoraussetzung;
                        item.Textbaustein1 = p.TextBaustein1;
                        item.Textbaustein2 = p.TextBaustein2;
                        item.Textbaustein3 = p.TextBaustein3;
                        item.Textbaustein4 = p.TextBaustein4;
                        item.underTitel = p.underTitel;
                        item.multiSelectableItemsPrimary = p.multiSelectableItemsPrimary;
                        item.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                        item.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                        item.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                        curAdditionalPrices.LanguageData.Add(item);
                }

                // Refresh step: a single German entry is overwritten with p's current values. With
                // two or more German entries the count is not 1, and none of them is touched.
                // Example: with three entries and a stored German entry holding an older
                // Kursbezeichung, that entry receives p.KursBezeichung here, while the English
                // entry keeps its own text.
                if (p.getLanguages.LanguageData.Where(x => x.language == K3Daten.languageChoise.languages.deutsch).Count() == 1)
                {
                    // A count of exactly 1 means FirstOrDefault finds an entry, so loadedItem is
                    // never null here.
                    var loadedItem = p.getLanguages.LanguageData.Where(x => x.language == K3Daten.languageChoise.languages.deutsch).FirstOrDefault();
                    // The filter already guarantees the German tag, so this assignment leaves the
                    // value as it was.
                    loadedItem.language = K3Daten.languageChoise.languages.deutsch;
                    loadedItem.Kursbezeichung= p.KursBezeichung;
                    loadedItem.Bemerkung= p.Bemerkung;
                    loadedItem.ReportTextBaustein= p.ReportTextBaustein;
                    loadedItem.Kursgruppe= p.Kursgruppe;
                    loadedItem.CourseCategory= p.CourseCategory;
                    loadedItem.CourseGroupingDetail= p.CourseGroupingDetail;
                    loadedItem.Keywords= p.Keywords;
                    loadedItem.MetaDescription= p.MetaDescription;
                    loadedItem.creditPoints= p.creditPoints;
                    loadedItem.DifferentCourseUnits= p.DifferentCourseUnits;
                    loadedItem.Zulassungsvoraussetzung= p.Zulassungsvoraussetzung;
                    loadedItem.Textbaustein1= p.TextBaustein1;
                    loadedItem.Textbaustein2= p.TextBaustein2;
                    loadedItem.Textbaustein3= p.TextBaustein3;
                    loadedItem.Textbaustein4= p.TextBaustein4;
                    // The multi-select sets map one to one, as in the add blocks. Here underTitel
                    // is assigned after them instead of before.
                    loadedItem.multiSelectableItemsPrimary = p.multiSelectableItemsPrimary;
                    loadedItem.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                    loadedItem.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                    loadedItem.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                    loadedItem.underTitel = p.underTitel;
                }

                // The topped-up container is stored and p is saved a second time. On the
                // first-time path this block only runs if getLanguages reports fewer than four
                // entries after the first save.
                p.setINITLanguage(curAdditionalPrices);
                p.Save();
            }


            // The flag is lowered only here, after both possible saves.
            languageChoise.loadOriginalValues = false;
        }


        /// <summary>
        /// The membership version follows the same two-stage flow as the course method. Entries are
        /// tblMitgliedschaftLanguageItems kept in LanguageDataMitgliedschaften. The copied fields
        /// include Description, TarifGruppe and TarifCategory in place of the course title, group
        /// and credit fields. underTitel, creditPoints and the other course-only fields are not
        /// copied.
        /// </summary>
        public static void setInitLanguageSingleMitgliedschaftsItem(tblMitgliedschaft p)
        {

            // Same shared static flag as in the course method, raised for the whole run.
            languageChoise.loadOriginalValues = true;

            //Sprachen System initialisieren, wenn dieser Wert noch nicht gesetzt ist :/
            if (p.additionalPriceInformation == null)
            {
                // First-time path for memberships: only LanguageDataMitgliedschaften of the new
                // container is filled. Its LanguageData list is not touched here.
                K3Daten.AdditionalPrices tmpLanguages = new AdditionalPrices();

                // English entry, filled from p's base values like the course entries.
                K3Daten.tblMitgliedschaftLanguageItems ageLIemsAI = new tblMitgliedschaftLanguageItems();
                ageLIemsAI.language = K3Daten.languageChoise.languages.english;
                ageLIemsAI.Description = p.Description;
                ageLIemsAI.Bemerkung = p.Bemerkung;
                ageLIemsAI.ReportTextBaustein = p.ReportTextBaustein;
                ageLIemsAI.TarifGruppe = p.TarifGruppe;
                ageLIemsAI.TarifCategory = p.TarifCategory;
                ageLIemsAI.Keywords = p.Keywords;
                ageLIemsAI.MetaDescription = p.MetaDescription;
                ageLIemsAI.Textbaustein1 = p.TextBaustein1;
                ageLIemsAI.Textbaustein2 = p.TextBaustein2;
                ageLIemsAI.Textbaustein3 = p.TextBaustein3;
                ageLIemsAI.Textbaustein4 = p.TextBaustein4;
                // A membership has no primary property, so the primary value is taken from the
                // secondary one.
                ageLIemsAI.multiSelectableItemsPrimary = p.multiSelectableItemsSecondary;
                // Example: a membership whose secondary set is S ends up with S in both Primary
                // and Secondary of every language entry, while Tertiary and Quaternary map one to
                // one.
                ageLIemsAI.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                ageLIemsAI.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                ageLIemsAI.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;

                // Appended first, giving the order English, French, Italian, German for a freshly
                // built membership.
                tmpLanguages.LanguageDataMitgliedschaften.Add(ageLIemsAI);

                // French entry. A field added to tblMitgliedschaftLanguageItems has to be copied
                // here, in the other first-time blocks, in the four top-up blocks and in the
                // German refresh.
                K3Daten.tblMitgliedschaftLanguageItems ageLItemsAI_f = new tblMitgliedschaftLanguageItems();
                ageLItemsAI_f.language = K3Daten.languageChoise.languages.francaise;
                ageLItemsAI_f.Description = p.Description;
                ageLItemsAI_f.Bemerkung = p.Bemerkung;
                ageLItemsAI_f.ReportTextBaustein = p.ReportTextBaustein;
                ageLItemsAI_f.TarifGruppe = p.TarifGruppe;
                ageLItemsAI_f.TarifCategory = p.TarifCategory;
                ageLItemsAI_f.Keywords = p.Keywords;
                ageLItemsAI_f.MetaDescription = p.MetaDescription;
                ageLItemsAI_f.Textbaustein1 = p.TextBaustein1;
                ageLItemsAI_f.Textbaustein2 = p.TextBaustein2;
                ageLItemsAI_f.Textbaustein3 = p.TextBaustein3;
                ageLItemsAI_f.Textbaustein4 = p.TextBaustein4;
                // The same Secondary-into-Primary mapping appears in every membership block,
                // including the German refresh.
                ageLItemsAI_f.multiSelectableItemsPrimary = p.multiSelectableItemsSecondary;
                ageLItemsAI_f.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                ageLItemsAI_f.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                ageLItemsAI_f.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                tmpLanguages.LanguageDataMitgliedschaften.Add(ageLItemsAI_f);

                // Italian entry, with the same field set and sources as English and French.
                K3Daten.tblMitgliedschaftLanguageItems ageLItemsAI_I = new tblMitgliedschaftLanguageItems();
                ageLItemsAI_I.language = K3Daten.languageChoise.languages.italiano;
                ageLItemsAI_I.Description = p.Description;
                ageLItemsAI_I.Bemerkung = p.Bemerkung;
                ageLItemsAI_I.ReportTextBaustein = p.ReportTextBaustein;
                ageLItemsAI_I.TarifGruppe = p.TarifGruppe;
                ageLItemsAI_I.TarifCategory = p.TarifCategory;
                ageLItemsAI_I.Keywords = p.Keywords;
                ageLItemsAI_I.MetaDescription = p.MetaDescription;
                ageLItemsAI_I.Textbaustein1 = p.TextBaustein1;
                ageLItemsAI_I.Textbaustein2 = p.TextBaustein2;
                ageLItemsAI_I.Textbaustein3 = p.TextBaustein3;
                ageLItemsAI_I.Textbaustein4 = p.TextBaustein4;
                ageLItemsAI_I.multiSelectableItemsPrimary = p.multiSelectableItemsSecondary;
                ageLItemsAI_I.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                ageLItemsAI_I.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                ageLItemsAI_I.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                tmpLanguages.LanguageDataMitgliedschaften.Add(ageLItemsAI_I);

                // German entry, the last of the four appended.
                K3Daten.tblMitgliedschaftLanguageItems ageLItemsAI_d = new tblMitgliedschaftLanguageItems();
                ageLItemsAI_d.language = K3Daten.languageChoise.languages.deutsch;
                ageLItemsAI_d.Description = p.Description;
                ageLItemsAI_d.Bemerkung = p.Bemerkung;
                ageLItemsAI_d.ReportTextBaustein = p.ReportTextBaustein;
                ageLItemsAI_d.TarifGruppe = p.TarifGruppe;
                ageLItemsAI_d.TarifCategory = p.TarifCategory;
                ageLItemsAI_d.Keywords = p.Keywords;
                ageLItemsAI_d.MetaDescription = p.MetaDescription;
                ageLItemsAI_d.Textbaustein1 = p.TextBaustein1;
                ageLItemsAI_d.Textbaustein2 = p.TextBaustein2;
                ageLItemsAI_d.Textbaustein3 = p.TextBaustein3;
                ageLItemsAI_d.Textbaustein4 = p.TextBaustein4;
                ageLItemsAI_d.multiSelectableItemsPrimary = p.multiSelectableItemsSecondary;
                ageLItemsAI_d.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                ageLItemsAI_d.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                ageLItemsAI_d.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                tmpLanguages.LanguageDataMitgliedschaften.Add(ageLItemsAI_d);

                // The new container is stored and p is saved before the completeness check reads
                // getLanguages.
                p.setINITLanguage(tmpLanguages);
                p.Save();
            }
            //Prüfen, ob alle 4 Sprachen vollständig sind :/
            if (p.getLanguages.LanguageDataMitgliedschaften.Count < 4)
            {
                // Top-up path for memberships. Only the count of LanguageDataMitgliedschaften
                // matters here; the course list in the same container plays no part. Example: a
                // list with only English (count 1) gets French, Italian and German appended, the
                // new German entry passes the single-German check and is refreshed from p, and the
                // container is stored and saved.
                var curAdditionalPrices = p.getLanguages;
                //Wenn ENGLISH noch nicht existiert ...
                if (p.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == K3Daten.languageChoise.languages.english).Count() == 0)
                {
                    // English is added only when no entry in the membership list carries the
                    // English tag.
                    K3Daten.tblMitgliedschaftLanguageItems item = new tblMitgliedschaftLanguageItems();
                    item.language = K3Daten.languageChoise.languages.english;
                    item.Description = p.Description;
                    item.Bemerkung = p.Bemerkung;
                    item.ReportTextBaustein = p.ReportTextBaustein;
                    item.TarifGruppe = p.TarifGruppe;
                    item.TarifCategory = p.TarifCategory;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.Textbaustein1 = p.TextBaustein1;
                    item.Textbaustein2 = p.TextBaustein2;
                    item.Textbaustein3 = p.TextBaustein3;
                    item.Textbaustein4 = p.TextBaustein4;
                    item.multiSelectableItemsPrimary = p.multiSelectableItemsSecondary;
                    item.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                    item.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                    item.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                    // Added to curAdditionalPrices, the object stored through setINITLanguage at
                    // the end of this block.
                    curAdditionalPrices.LanguageDataMitgliedschaften.Add(item);
                }

                //Wenn François noch nicht existiert ...
                if (p.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == K3Daten.languageChoise.languages.francaise).Count() == 0)
                {
                    // French entry, built with an object initializer. It uses the same sources as
                    // the statement-by-statement blocks, including Secondary for Primary.
                    var item = new tblMitgliedschaftLanguageItems()
                    {
                        language = languageChoise.languages.francaise,
                        Description = p.Description,
                        Bemerkung = p.Bemerkung,
                        ReportTextBaustein = p.ReportTextBaustein,
                        TarifGruppe = p.TarifGruppe,
                        TarifCategory = p.TarifCategory,
                        Keywords = p.Keywords,
                        MetaDescription = p.MetaDescription,
                        Textbaustein1 = p.TextBaustein1,
                        Textbaustein2 = p.TextBaustein2,
                        Textbaustein3 = p.TextBaustein3,
                        Textbaustein4 = p.TextBaustein4,
                        multiSelectableItemsPrimary = p.multiSelectableItemsSecondary,
                        multiSelectableItemsSecondary = p.multiSelectableItemsSecondary,
                        multiSelectableItemsTertiary = p.multiSelectableItemsTertiary,
                        multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary
                    };
                    // Appended to the same container as the English top-up entry.
                    curAdditionalPrices.LanguageDataMitgliedschaften.Add(item);
                }

                //Wenn italiano noch nicht existiert ...
                if (p.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == K3Daten.languageChoise.languages.italiano).Count() == 0)
                {

                    // Italian is added under the same zero-match rule.
                    K3Daten.tblMitgliedschaftLanguageItems item = new tblMitgliedschaftLanguageItems();
                    item.language = K3Daten.languageChoise.languages.italiano;
                    item.Description = p.Description;
                    item.Bemerkung = p.Bemerkung;
                    item.ReportTextBaustein = p.ReportTextBaustein;
                    item.TarifGruppe = p.TarifGruppe;
                    item.TarifCategory = p.TarifCategory;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.Textbaustein1 = p.TextBaustein1;
                    item.Textbaustein2 = p.TextBaustein2;
                    item.Textbaustein3 = p.TextBaustein3;
                    item.Textbaustein4 = p.TextBaustein4;
                    item.multiSelectableItemsPrimary = p.multiSelectableItemsSecondary;
                    item.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                    item.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                    item.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                    curAdditionalPrices.LanguageDataMitgliedschaften.Add(item);
                }

                // German is added first when missing and then refreshed below when exactly one
                // German entry exists.
                if (p.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == K3Daten.languageChoise.languages.deutsch).Count() == 0)
                {
                    var item = new tblMitgliedschaftLanguageItems();
                    // The language tag is set before the fields are copied, as in every other
                    // block.
                    item.language = K3Daten.languageChoise.languages.deutsch;

                    item.Description = p.Description;
                    item.Bemerkung = p.Bemerkung;
                    item.ReportTextBaustein = p.ReportTextBaustein;
                    item.TarifGruppe = p.TarifGruppe;
                    item.TarifCategory = p.TarifCategory;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.Textbaustein1 = p.TextBaustein1;
                    item.Textbaustein2 = p.TextBaustein2;
                    item.Textbaustein3 = p.TextBaustein3;
                    item.Textbaustein4 = p.TextBaustein4;
                    item.multiSelectableItemsPrimary = p.multiSelectableItemsSecondary;
                    item.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                    item.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                    item.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                    // Appended to the container that is stored after the refresh step.
                    curAdditionalPrices.LanguageDataMitgliedschaften.Add(item);
                }

                // Refresh step for memberships: a single German entry is overwritten with p's
                // current values. With two or more German entries none is changed, because the
                // count is not 1.
                if (p.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == K3Daten.languageChoise.languages.deutsch).Count() == 1)
                {
                    // A count of exactly 1 means FirstOrDefault returns an entry here, not null.
                    var loadedItem = p.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == K3Daten.languageChoise.languages.deutsch).FirstOrDefault();
                    loadedItem.language = K3Daten.languageChoise.languages.deutsch;
                    loadedItem.Description = p.Description;
                    loadedItem.Bemerkung = p.Bemerkung;
                    loadedItem.ReportTextBaustein = p.ReportTextBaustein;
                    loadedItem.TarifGruppe = p.TarifGruppe;
                    loadedItem.TarifCategory = p.TarifCategory;
                    loadedItem.Keywords = p.Keywords;
                    loadedItem.MetaDescription = p.MetaDescription;
                    loadedItem.Textbaustein1 = p.TextBaustein1;
                    loadedItem.Textbaustein2 = p.TextBaustein2;
                    loadedItem.Textbaustein3 = p.TextBaustein3;
                    loadedItem.Textbaustein4 = p.TextBaustein4;
                    // Primary again takes p's secondary set, matching the add blocks.
                    loadedItem.multiSelectableItemsPrimary = p.multiSelectableItemsSecondary;
                    loadedItem.multiSelectableItemsSecondary = p.multiSelectableItemsSecondary;
                    loadedItem.multiSelectableItemsTertiary = p.multiSelectableItemsTertiary;
                    loadedItem.multiSelectableItemsQuaternary = p.multiSelectableItemsQuaternary;
                }

                // The topped-up membership container is stored and p is saved a second time.
                p.setINITLanguage(curAdditionalPrices);
                p.Save();
            }


            // The shared flag is lowered after both possible saves, as in the course method.
            languageChoise.loadOriginalValues = false;
        }






    }


}
