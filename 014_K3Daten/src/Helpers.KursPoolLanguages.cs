/*
 * Walks every tblKursPool record in the given UnitOfWork and fills in per-language entries for
 * english, francaise, italiano and deutsch, each built from the record's own text, category,
 * keyword, credit and multi-select columns. A record with no additionalPriceInformation gets a new
 * AdditionalPrices holding all four entries. A record whose language list holds fewer than four
 * entries gets the missing languages added and a single existing deutsch entry refreshed. Each
 * changed record goes through setINITLanguage, Save and CommitChanges on its own, and the static
 * languageChoise.loadOriginalValues flag stays raised for the whole pass.
 */
using DevExpress.Xpo;
using System;
using System.Data;
using System.Linq;
using System.Text.Json;

namespace K3Daten
{
    public partial class Helpers
    {
        /// <summary>
        /// Takes no filter: every tblKursPool row visible to uow is visited, and rows that already
        /// carry four or more language entries are left untouched. Calling it twice is harmless for
        /// rows completed by the first run, since they then fail both branch conditions.
        /// </summary>
        public static void setInitLanguageKursPool(UnitOfWork uow)
        {
            // The flag is static and shared, so it stays raised while the column values below are
            // read and while setINITLanguage and Save run. It is lowered only by the plain
            // statement after the loop, which runs only when every record has been processed
            // without an exception.
            languageChoise.loadOriginalValues = true;

            // The query enumerates tblKursPool objects through the same UnitOfWork that is
            // committed inside the loop, so each record's changes go into that unit.
            XPQuery<tblKursPool> km = new XPQuery<tblKursPool>(uow);
            foreach (var km2 in km)
            {
                // Marks records handled by the first branch so the second branch does not run for
                // them in the same iteration.
                bool isnewInit = false;
                // A null additionalPriceInformation is the sign that a record has never had
                // language data. Only then is a complete four-entry set built from scratch.
                if (km2.additionalPriceInformation == null)
                {
                    isnewInit = true;

                    // Collects the four language entries before they are handed to the record in
                    // one call.
                    AdditionalPrices specialprice = new AdditionalPrices();

                    //english
                    kursPoolLanguageItems actual = new kursPoolLanguageItems();
                    // Each entry starts as a copy of the record's single-language columns. The
                    // same field list is repeated for each of the four languages below, so a new
                    // column must be added to every block to keep the languages consistent.
                    actual.language = languageChoise.languages.english;
                    actual.Kursbezeichung = km2.KursBezeichung;
                    actual.Bemerkung = km2.Bemerkung;
                    actual.ReportTextBaustein = km2.ReportTextBaustein;
                    actual.Kursgruppe = km2.Kursgruppe;
                    actual.CourseCategory = km2.CourseCategory;
                    actual.CourseGroupingDetail = km2.CourseGroupingDetail;
                    actual.Keywords = km2.Keywords;
                    actual.MetaDescription = km2.MetaDescription;
                    actual.creditPoints = km2.creditPoints;
                    actual.DifferentCourseUnits = km2.DifferentCourseUnits;
                    actual.Zulassungsvoraussetzung = km2.Zulassungsvoraussetzung;
                    actual.Textbaustein1 = km2.TextBaustein1;
                    actual.Textbaustein2 = km2.TextBaustein2;
                    actual.Textbaustein3 = km2.TextBaustein3;
                    actual.Textbaustein4 = km2.TextBaustein4;
                    actual.underTitel = km2.underTitel;

                    // The four multi-select fields are assigned from the record in the same way as
                    // the text fields above.
                    actual.multiSelectableItemsPrimary = km2.multiSelectableItemsPrimary;
                    actual.multiSelectableItemsSecondary = km2.multiSelectableItemsSecondary;
                    actual.multiSelectableItemsTertiary = km2.multiSelectableItemsTertiary;
                    actual.multiSelectableItemsQuaternary = km2.multiSelectableItemsQuaternary;
                    // English is added first. The entries are appended in the order english,
                    // francaise, italiano, deutsch.
                    specialprice.LanguageData.Add(actual);


                    //francaise
                    actual = new kursPoolLanguageItems();
                    // Same column set as the english entry, with only the language value changed.
                    actual.language = languageChoise.languages.francaise;
                    actual.Kursbezeichung = km2.KursBezeichung;
                    actual.Bemerkung = km2.Bemerkung;
                    actual.ReportTextBaustein = km2.ReportTextBaustein;
                    actual.Kursgruppe = km2.Kursgruppe;
                    actual.CourseCategory = km2.CourseCategory;
                    actual.CourseGroupingDetail = km2.CourseGroupingDetail;
                    actual.Keywords = km2.Keywords;
                    actual.MetaDescription = km2.MetaDescription;
                    actual.creditPoints = km2.creditPoints;
                    actual.DifferentCourseUnits = km2.DifferentCourseUnits;
                    actual.Zulassungsvoraussetzung = km2.Zulassungsvoraussetzung;
                    actual.Textbaustein1 = km2.TextBaustein1;
                    actual.Textbaustein2 = km2.TextBaustein2;
                    actual.Textbaustein3 = km2.TextBaustein3;
                    actual.Textbaustein4 = km2.TextBaustein4;
                    actual.underTitel = km2.underTitel;
                    actual.multiSelectableItemsPrimary = km2.multiSelectableItemsPrimary;
                    actual.multiSelectableItemsSecondary = km2.multiSelectableItemsSecondary;
                    actual.multiSelectableItemsTertiary = km2.multiSelectableItemsTertiary;
                    actual.multiSelectableItemsQuaternary = km2.multiSelectableItemsQuaternary;
                    specialprice.LanguageData.Add(actual);


                    //italiano
                    actual = new kursPoolLanguageItems();
                    // Same column set again, tagged italiano.
                    actual.language = languageChoise.languages.italiano;
                    actual.Kursbezeichung = km2.KursBezeichung;
                    actual.Bemerkung = km2.Bemerkung;
                    actual.ReportTextBaustein = km2.ReportTextBaustein;
                    actual.Kursgruppe = km2.Kursgruppe;
                    actual.CourseCategory = km2.CourseCategory;
                    actual.CourseGroupingDetail = km2.CourseGroupingDetail;
                    actual.Keywords = km2.Keywords;
                    actual.MetaDescription = km2.MetaDescription;
                    actual.creditPoints = km2.creditPoints;
                    actual.DifferentCourseUnits = km2.DifferentCourseUnits;
                    actual.Zulassungsvoraussetzung = km2.Zulassungsvoraussetzung;
                    actual.Textbaustein1 = km2.TextBaustein1;
                    actual.Textbaustein2 = km2.TextBaustein2;
                    actual.Textbaustein3 = km2.TextBaustein3;
                    actual.Textbaustein4 = km2.TextBaustein4;
                    actual.underTitel = km2.underTitel;
                    actual.multiSelectableItemsPrimary = km2.multiSelectableItemsPrimary;
                    actual.multiSelectableItemsSecondary = km2.multiSelectableItemsSecondary;
                    actual.multiSelectableItemsTertiary = km2.multiSelectableItemsTertiary;
                    actual.multiSelectableItemsQuaternary = km2.multiSelectableItemsQuaternary;
                    specialprice.LanguageData.Add(actual);

                    //deutsch
                    actual = new kursPoolLanguageItems();
                    // The deutsch entry is added last and receives the same values as the other
                    // three.
                    actual.language = languageChoise.languages.deutsch;
                    actual.Kursbezeichung = km2.KursBezeichung;
                    actual.Bemerkung = km2.Bemerkung;
                    actual.ReportTextBaustein = km2.ReportTextBaustein;
                    actual.Kursgruppe = km2.Kursgruppe;
                    actual.CourseCategory = km2.CourseCategory;
                    actual.CourseGroupingDetail = km2.CourseGroupingDetail;
                    actual.Keywords = km2.Keywords;
                    actual.MetaDescription = km2.MetaDescription;
                    actual.creditPoints = km2.creditPoints;
                    actual.DifferentCourseUnits = km2.DifferentCourseUnits;
                    actual.Zulassungsvoraussetzung = km2.Zulassungsvoraussetzung;
                    actual.Textbaustein1 = km2.TextBaustein1;
                    actual.Textbaustein2 = km2.TextBaustein2;
                    actual.Textbaustein3 = km2.TextBaustein3;
                    actual.Textbaustein4 = km2.TextBaustein4;
                    actual.underTitel = km2.underTitel;
                    actual.multiSelectableItemsPrimary = km2.multiSelectableItemsPrimary;
                    actual.multiSelectableItemsSecondary = km2.multiSelectableItemsSecondary;
                    actual.multiSelectableItemsTertiary = km2.multiSelectableItemsTertiary;
                    actual.multiSelectableItemsQuaternary = km2.multiSelectableItemsQuaternary;
                    specialprice.LanguageData.Add(actual);

                    // The assembled set is handed to the record before saving, so Save persists
                    // the new language data.
                    km2.setINITLanguage(specialprice);

                    // Save is called before CommitChanges so the unit of work includes this
                    // record's change.
                    km2.Save();

                    // Committing per record means a failure on a later record does not undo
                    // records already committed.
                    uow.CommitChanges();
                }
                // The check counts entries, not distinct languages. For example, a list of two
                // english and two deutsch entries has Count 4 and is skipped, even though
                // francaise and italiano are absent. A list with english and deutsch only has
                // Count 2 and enters the branch.
                if (km2.getLanguages.LanguageData.Count < 4 && !isnewInit)
                {
                    // New entries are appended to this object, and it is the object later passed
                    // to setINITLanguage.
                    AdditionalPrices existing = km2.getLanguages;
                    // A language is added only when no entry with that language exists. Any
                    // language that already has one or more entries keeps them unchanged.
                    if (km2.getLanguages.LanguageData.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                    {
                        kursPoolLanguageItems actual = new kursPoolLanguageItems();
                        actual.language = languageChoise.languages.english;
                        actual.Kursbezeichung = km2.KursBezeichung;
                        actual.Bemerkung = km2.Bemerkung;
                        actual.ReportTextBaustein = km2.ReportTextBaustein;
                        actual.Kursgruppe = km2.Kursgruppe;
                        actual.CourseCategory = km2.CourseCategory;
                        actual.CourseGroupingDetail = km2.CourseGroupingDetail;
                        actual.Keywords = km2.Keywords;
                        actual.MetaDescription = km2.MetaDescription;
                        actual.creditPoints = km2.creditPoints;
                        actual.DifferentCourseUnits = km2.DifferentCourseUnits;
                        actual.Zulassungsvoraussetzung = km2.Zulassungsvoraussetzung;
                        actual.Textbaustein1 = km2.TextBaustein1;
                        actual.Textbaustein2 = km2.TextBaustein2;
                        actual.Textbaustein3 = km2.TextBaustein3;
                        actual.Textbaustein4 = km2.TextBaustein4;
                        actual.underTitel = km2.underTitel;
                        actual.multiSelectableItemsPrimary = km2.multiSelectableItemsPrimary;
                        actual.multiSelectableItemsSecondary = km2.multiSelectableItemsSecondary;
                        actual.multiSelectableItemsTertiary = km2.multiSelectableItemsTertiary;
                        actual.multiSelectableItemsQuaternary = km2.multiSelectableItemsQuaternary;
                        existing.LanguageData.Add(actual);
                    }

                    // Same test for francaise. In the english-plus-deutsch example, this adds a
                    // francaise entry built from the record's columns.
                    if (km2.getLanguages.LanguageData.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                    {
                        kursPoolLanguageItems actual = new kursPoolLanguageItems();
                        actual.language = languageChoise.languages.francaise;
                        actual.Kursbezeichung = km2.KursBezeichung;
                        actual.Bemerkung = km2.Bemerkung;
                        actual.ReportTextBaustein = km2.ReportTextBaustein;
                        actual.Kursgruppe = km2.Kursgruppe;
                        actual.CourseCategory = km2.CourseCategory;
                        actual.CourseGroupingDetail = km2.CourseGroupingDetail;
                        actual.Keywords = km2.Keywords;
                        actual.MetaDescription = km2.MetaDescription;
                        actual.creditPoints = km2.creditPoints;
                        actual.DifferentCourseUnits = km2.DifferentCourseUnits;
                        actual.Zulassungsvoraussetzung = km2.Zulassungsvoraussetzung;
                        actual.Textbaustein1 = km2.TextBaustein1;
                        actual.Textbaustein2 = km2.TextBaustein2;
                        actual.Textbaustein3 = km2.TextBaustein3;
                        actual.Textbaustein4 = km2.TextBaustein4;
                        actual.underTitel = km2.underTitel;
                        actual.multiSelectableItemsPrimary = km2.multiSelectableItemsPrimary;
                        actual.multiSelectableItemsSecondary = km2.multiSelectableItemsSecondary;
                        actual.multiSelectableItemsTertiary = km2.multiSelectableItemsTertiary;
                        actual.multiSelectableItemsQuaternary = km2.multiSelectableItemsQuaternary;
                        existing.LanguageData.Add(actual);
                    }
                    // Same test for italiano. That example ends this step with four entries.
                    if (km2.getLanguages.LanguageData.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                    {
                        kursPoolLanguageItems actual = new kursPoolLanguageItems();
                        actual.language = languageChoise.languages.italiano;
                        actual.Kursbezeichung = km2.KursBezeichung;
                        actual.Bemerkung = km2.Bemerkung;
                        actual.ReportTextBaustein = km2.ReportTextBaustein;
                        actual.Kursgruppe = km2.Kursgruppe;
                        actual.CourseCategory = km2.CourseCategory;
                        actual.CourseGroupingDetail = km2.CourseGroupingDetail;
                        actual.Keywords = km2.Keywords;
                        actual.MetaDescription = km2.MetaDescription;
                        actual.creditPoints = km2.creditPoints;
                        actual.DifferentCourseUnits = km2.DifferentCourseUnits;
                        actual.Zulassungsvoraussetzung = km2.Zulassungsvoraussetzung;
                        actual.Textbaustein1 = km2.TextBaustein1;
                        actual.Textbaustein2 = km2.TextBaustein2;
                        actual.Textbaustein3 = km2.TextBaustein3;
                        actual.Textbaustein4 = km2.TextBaustein4;
                        actual.underTitel = km2.underTitel;
                        actual.multiSelectableItemsPrimary = km2.multiSelectableItemsPrimary;
                        actual.multiSelectableItemsSecondary = km2.multiSelectableItemsSecondary;
                        actual.multiSelectableItemsTertiary = km2.multiSelectableItemsTertiary;
                        actual.multiSelectableItemsQuaternary = km2.multiSelectableItemsQuaternary;
                        existing.LanguageData.Add(actual);
                    }
                    // A deutsch entry is added only if none exists. It is then also matched by the
                    // refresh test that follows.
                    if (km2.getLanguages.LanguageData.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                    {
                        kursPoolLanguageItems actual = new kursPoolLanguageItems();
                        actual.language = languageChoise.languages.deutsch;
                        actual.Kursbezeichung = km2.KursBezeichung;
                        actual.Bemerkung = km2.Bemerkung;
                        actual.ReportTextBaustein = km2.ReportTextBaustein;
                        actual.Kursgruppe = km2.Kursgruppe;
                        actual.CourseCategory = km2.CourseCategory;
                        actual.CourseGroupingDetail = km2.CourseGroupingDetail;
                        actual.Keywords = km2.Keywords;
                        actual.MetaDescription = km2.MetaDescription;
                        actual.creditPoints = km2.creditPoints;
                        actual.DifferentCourseUnits = km2.DifferentCourseUnits;
                        actual.Zulassungsvoraussetzung = km2.Zulassungsvoraussetzung;
                        actual.Textbaustein1 = km2.TextBaustein1;
                        actual.Textbaustein2 = km2.TextBaustein2;
                        actual.Textbaustein3 = km2.TextBaustein3;
                        actual.Textbaustein4 = km2.TextBaustein4;
                        actual.underTitel = km2.underTitel;
                        actual.multiSelectableItemsPrimary = km2.multiSelectableItemsPrimary;
                        actual.multiSelectableItemsSecondary = km2.multiSelectableItemsSecondary;
                        actual.multiSelectableItemsTertiary = km2.multiSelectableItemsTertiary;
                        actual.multiSelectableItemsQuaternary = km2.multiSelectableItemsQuaternary;
                        existing.LanguageData.Add(actual);
                    }
                    // Only when exactly one deutsch entry exists is it overwritten with the
                    // record's current column values. With two or more deutsch entries, none is
                    // refreshed. The other languages are never refreshed here, so their existing
                    // texts survive.
                    if (km2.getLanguages.LanguageData.Where(x => x.language == languageChoise.languages.deutsch).Count() == 1)
                    {
                        // The Count test just above guarantees FirstOrDefault finds an entry here,
                        // so the result is not null.
                        kursPoolLanguageItems actual = km2.getLanguages.LanguageData.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                        // Re-assigning the language keeps the entry's tag unchanged. The remaining
                        // lines copy the same column set used when creating entries.
                        actual.language = languageChoise.languages.deutsch;
                        actual.Kursbezeichung = km2.KursBezeichung;
                        actual.Bemerkung = km2.Bemerkung;
                        actual.ReportTextBaustein = km2.ReportTextBaustein;
                        actual.Kursgruppe = km2.Kursgruppe;
                        actual.CourseCategory = km2.CourseCategory;
                        actual.CourseGroupingDetail = km2.CourseGroupingDetail;
                        actual.Keywords = km2.Keywords;
                        actual.MetaDescription = km2.MetaDescription;
                        actual.creditPoints = km2.creditPoints;
                        actual.DifferentCourseUnits = km2.DifferentCourseUnits;
                        actual.Zulassungsvoraussetzung = km2.Zulassungsvoraussetzung;
                        actual.Textbaustein1 = km2.TextBaustein1;
                        actual.Textbaustein2 = km2.TextBaustein2;
                        actual.Textbaustein3 = km2.TextBaustein3;
                        actual.Textbaustein4 = km2.TextBaustein4;
                        actual.underTitel = km2.underTitel;
                        actual.multiSelectableItemsPrimary = km2.multiSelectableItemsPrimary;
                        actual.multiSelectableItemsSecondary = km2.multiSelectableItemsSecondary;
                        actual.multiSelectableItemsTertiary = km2.multiSelectableItemsTertiary;
                        actual.multiSelectableItemsQuaternary = km2.multiSelectableItemsQuaternary;
                    }
                    // Passes the completed list back to the record, whether or not any language
                    // was actually added in this pass.
                    km2.setINITLanguage(existing);
                    // Saving here covers both the appended entries and the refreshed deutsch
                    // entry.
                    km2.Save();

                    // Commits each updated record as soon as it is finished, matching the
                    // new-record branch above.
                    uow.CommitChanges();
                }

            }

            // Lowers the shared flag only after all records are done, so code that reads it
            // afterwards sees it cleared.
            languageChoise.loadOriginalValues = false;
        }

    }
}
