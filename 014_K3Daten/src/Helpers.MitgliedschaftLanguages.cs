/*
 * Fills in per-language text entries for tblMitgliedschaft records by copying each record's own
 * descriptive fields into tblMitgliedschaftLanguageItems objects. setInitLanguageMitgliedschaft
 * walks the records through an XPQuery on the caller's UnitOfWork. Where a record has no language
 * data yet, it builds a fresh AdditionalPrices set. Where a record has fewer than four entries, it
 * tops up the set with the languages it lacks. In both cases it writes the set back through
 * setINITLanguage, then Save and CommitChanges. The static flag languageChoise.loadOriginalValues
 * is set to true before the loop and back to false after it, so anything reading that flag sees
 * true while the records are processed.
 */
using DevExpress.Xpo;
using System;
using System.Linq;


namespace K3Daten
{
    /// <summary>
    /// Klasse mit allerlei und haufenweise statische Methoden
    /// </summary>
    public partial class Helpers
    {

        /// <summary>
        /// Runs over the tblMitgliedschaft records visible to uow and commits on uow after each
        /// record it changes, so the caller must pass a UnitOfWork it is prepared to have committed
        /// repeatedly. Records that already hold four or more language entries are read but neither
        /// changed nor saved.
        /// </summary>
        public static void setInitLanguageMitgliedschaft(UnitOfWork uow)
        {
            // The flag stays true for the whole loop and is reset only after the last record, so
            // code that runs while rows are read or saved sees it set. If an exception leaves the
            // loop, the reset at the end is not reached.
            languageChoise.loadOriginalValues = true;
            // The query is not filtered, so enumerating it yields every tblMitgliedschaft object
            // the unit of work can load.
            XPQuery<tblMitgliedschaft> InputQueryTarif = new XPQuery<tblMitgliedschaft>(uow);
            foreach (tblMitgliedschaft row in InputQueryTarif)
            {
                // Records that take the first branch and get a newly built set are marked here, so
                // the top-up branch below skips them in the same pass.
                bool newItems = false;
                // A null additionalPriceInformation is the sign that the record has never had
                // language data. Any non-null value sends the record to the count check below
                // instead.
                if (row.additionalPriceInformation == null)
                {
                    newItems = true;
                    // A new AdditionalPrices container collects the items. It is handed to the
                    // record only once all items are added.
                    AdditionalPrices additionalPrices = new AdditionalPrices();
                    // Each item takes the record's current Description, Bemerkung, report text,
                    // tariff group and category, SEO fields and the four text blocks. Every
                    // language therefore starts out as a copy of the record's own text.
                    tblMitgliedschaftLanguageItems item = new tblMitgliedschaftLanguageItems();
                    item.language = languageChoise.languages.english;
                    item.Description = row.Description;
                    item.Bemerkung = row.Bemerkung;
                    item.ReportTextBaustein = row.ReportTextBaustein;
                    item.TarifGruppe = row.TarifGruppe;
                    item.TarifCategory = row.TarifCategory;
                    item.Keywords = row.Keywords;
                    item.MetaDescription = row.MetaDescription;
                    item.Textbaustein1 = row.TextBaustein1;
                    item.Textbaustein2 = row.TextBaustein2;
                    item.Textbaustein3 = row.TextBaustein3;
                    item.Textbaustein4 = row.TextBaustein4;
                    item.multiSelectableItemsPrimary = row.multiSelectableItemsSecondary;
                    item.multiSelectableItemsSecondary = row.multiSelectableItemsSecondary;
                    item.multiSelectableItemsTertiary = row.multiSelectableItemsTertiary;
                    item.multiSelectableItemsQuaternary = row.multiSelectableItemsQuaternary;
                    // Items go into the list in the order english, francaise, italiano, then the
                    // fourth block.
                    additionalPrices.LanguageDataMitgliedschaften.Add(item);

                    item = new tblMitgliedschaftLanguageItems();
                    item.language = languageChoise.languages.francaise;
                    item.Description = row.Description;
                    item.Bemerkung = row.Bemerkung;
                    item.ReportTextBaustein = row.ReportTextBaustein;
                    item.TarifGruppe = row.TarifGruppe;
                    item.TarifCategory = row.TarifCategory;
                    item.Keywords = row.Keywords;
                    item.MetaDescription = row.MetaDescription;
                    item.Textbaustein1 = row.TextBaustein1;
                    item.Textbaustein2 = row.TextBaustein2;
                    item.Textbaustein3 = row.TextBaustein3;
                    item.Textbaustein4 = row.TextBaustein4;
                    item.multiSelectableItemsPrimary = row.multiSelectableItemsSecondary;
                    item.multiSelectableItemsSecondary = row.multiSelectableItemsSecondary;
                    item.multiSelectableItemsTertiary = row.multiSelectableItemsTertiary;
                    item.multiSelectableItemsQuaternary = row.multiSelectableItemsQuaternary;
                    additionalPrices.LanguageDataMitgliedschaften.Add(item);

                    item = new tblMitgliedschaftLanguageItems();
                    item.language = languageChoise.languages.italiano;
                    item.Description = row.Description;
                    item.Bemerkung = row.Bemerkung;
                    item.ReportTextBaustein = row.ReportTextBaustein;
                    item.TarifGruppe = row.TarifGruppe;
                    item.TarifCategory = row.TarifCategory;
                    item.Keywords = row.Keywords;
                    item.MetaDescription = row.MetaDescription;
                    item.Textbaustein1 = row.TextBaustein1;
                    item.Textbaustein2 = row.TextBaustein2;
                    item.Textbaustein3 = row.TextBaustein3;
                    item.Textbaustein4 = row.TextBaustein4;
                    item.multiSelectableItemsPrimary = row.multiSelectableItemsSecondary;
                    item.multiSelectableItemsSecondary = row.multiSelectableItemsSecondary;
                    item.multiSelectableItemsTertiary = row.multiSelectableItemsTertiary;
                    item.multiSelectableItemsQuaternary = row.multiSelectableItemsQuaternary;
                    additionalPrices.LanguageDataMitgliedschaften.Add(item);

                    // This fourth item is filled from the same record fields as the three before
                    // it, which brings the new set to four entries.
                    item = new tblMitgliedschaftLanguageItems();
                    item.Description = row.Description;
                    item.Bemerkung = row.Bemerkung;
                    item.ReportTextBaustein = row.ReportTextBaustein;
                    item.TarifGruppe = row.TarifGruppe;
                    item.TarifCategory = row.TarifCategory;
                    item.Keywords = row.Keywords;
                    item.MetaDescription = row.MetaDescription;
                    item.Textbaustein1 = row.TextBaustein1;
                    item.Textbaustein2 = row.TextBaustein2;
                    item.Textbaustein3 = row.TextBaustein3;
                    item.Textbaustein4 = row.TextBaustein4;
                    item.multiSelectableItemsPrimary = row.multiSelectableItemsSecondary;
                    item.multiSelectableItemsSecondary = row.multiSelectableItemsSecondary;
                    item.multiSelectableItemsTertiary = row.multiSelectableItemsTertiary;
                    item.multiSelectableItemsQuaternary = row.multiSelectableItemsQuaternary;
                    additionalPrices.LanguageDataMitgliedschaften.Add(item);

                    // setINITLanguage receives the finished container. Save marks the record as
                    // changed, and CommitChanges writes it at once, so records handled before a
                    // later failure stay committed.
                    row.setINITLanguage(additionalPrices);
                    row.Save();
                    uow.CommitChanges();
                }

                // Only records that already had language data and hold fewer than four entries are
                // topped up. For example, a record with english and deutsch entries has a count of
                // 2 and gets the two missing languages. A record with four entries skips this
                // branch entirely, including the deutsch refresh below.
                if ((row.getLanguages.LanguageDataMitgliedschaften.Count < 4) && newItems == false)
                {
                    // New items are added to the container that getLanguages returned here, and
                    // that same container is passed back to setINITLanguage at the end of this
                    // branch.
                    AdditionalPrices additionalPrices = row.getLanguages;

                    // Each of the four checks looks for a language by its enum value and adds a
                    // copy of the record's fields only when none is found, so a language that is
                    // already present is not duplicated.
                    if (row.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                    {
                        tblMitgliedschaftLanguageItems item = new tblMitgliedschaftLanguageItems();
                        item.language = languageChoise.languages.english;
                        item.Description = row.Description;
                        item.Bemerkung = row.Bemerkung;
                        item.ReportTextBaustein = row.ReportTextBaustein;
                        item.TarifGruppe = row.TarifGruppe;
                        item.TarifCategory = row.TarifCategory;
                        item.Keywords = row.Keywords;
                        item.MetaDescription = row.MetaDescription;
                        item.Textbaustein1 = row.TextBaustein1;
                        item.Textbaustein2 = row.TextBaustein2;
                        item.Textbaustein3 = row.TextBaustein3;
                        item.Textbaustein4 = row.TextBaustein4;
                        item.multiSelectableItemsPrimary = row.multiSelectableItemsSecondary;
                        item.multiSelectableItemsSecondary = row.multiSelectableItemsSecondary;
                        item.multiSelectableItemsTertiary = row.multiSelectableItemsTertiary;
                        item.multiSelectableItemsQuaternary = row.multiSelectableItemsQuaternary;
                        additionalPrices.LanguageDataMitgliedschaften.Add(item);
                    }

                    // The french entry is added only when the current list has no francaise item.
                    if (row.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                    {
                        tblMitgliedschaftLanguageItems item = new tblMitgliedschaftLanguageItems();
                        item.language = languageChoise.languages.francaise;
                        item.Description = row.Description;
                        item.Bemerkung = row.Bemerkung;
                        item.ReportTextBaustein = row.ReportTextBaustein;
                        item.TarifGruppe = row.TarifGruppe;
                        item.TarifCategory = row.TarifCategory;
                        item.Keywords = row.Keywords;
                        item.MetaDescription = row.MetaDescription;
                        item.Textbaustein1 = row.TextBaustein1;
                        item.Textbaustein2 = row.TextBaustein2;
                        item.Textbaustein3 = row.TextBaustein3;
                        item.Textbaustein4 = row.TextBaustein4;
                        item.multiSelectableItemsPrimary = row.multiSelectableItemsSecondary;
                        item.multiSelectableItemsSecondary = row.multiSelectableItemsSecondary;
                        item.multiSelectableItemsTertiary = row.multiSelectableItemsTertiary;
                        item.multiSelectableItemsQuaternary = row.multiSelectableItemsQuaternary;
                        additionalPrices.LanguageDataMitgliedschaften.Add(item);
                    }

                    // The italian entry is added only when the current list has no italiano item.
                    if (row.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                    {
                        tblMitgliedschaftLanguageItems item = new tblMitgliedschaftLanguageItems();
                        item.language = languageChoise.languages.italiano;
                        item.Description = row.Description;
                        item.Bemerkung = row.Bemerkung;
                        item.ReportTextBaustein = row.ReportTextBaustein;
                        item.TarifGruppe = row.TarifGruppe;
                        item.TarifCategory = row.TarifCategory;
                        item.Keywords = row.Keywords;
                        item.MetaDescription = row.MetaDescription;
                        item.Textbaustein1 = row.TextBaustein1;
                        item.Textbaustein2 = row.TextBaustein2;
                        item.Textbaustein3 = row.TextBaustein3;
                        item.Textbaustein4 = row.TextBaustein4;
                        item.multiSelectableItemsPrimary = row.multiSelectableItemsSecondary;
                        item.multiSelectableItemsSecondary = row.multiSelectableItemsSecondary;
                        item.multiSelectableItemsTertiary = row.multiSelectableItemsTertiary;
                        item.multiSelectableItemsQuaternary = row.multiSelectableItemsQuaternary;
                        additionalPrices.LanguageDataMitgliedschaften.Add(item);
                    }

                    // The deutsch entry is added only when the current list has no deutsch item.
                    if (row.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                    {
                        tblMitgliedschaftLanguageItems item = new tblMitgliedschaftLanguageItems();
                        item.language = languageChoise.languages.deutsch;
                        item.Description = row.Description;
                        item.Bemerkung = row.Bemerkung;
                        item.ReportTextBaustein = row.ReportTextBaustein;
                        item.TarifGruppe = row.TarifGruppe;
                        item.TarifCategory = row.TarifCategory;
                        item.Keywords = row.Keywords;
                        item.MetaDescription = row.MetaDescription;
                        item.Textbaustein1 = row.TextBaustein1;
                        item.Textbaustein2 = row.TextBaustein2;
                        item.Textbaustein3 = row.TextBaustein3;
                        item.Textbaustein4 = row.TextBaustein4;
                        item.multiSelectableItemsPrimary = row.multiSelectableItemsSecondary;
                        item.multiSelectableItemsSecondary = row.multiSelectableItemsSecondary;
                        item.multiSelectableItemsTertiary = row.multiSelectableItemsTertiary;
                        item.multiSelectableItemsQuaternary = row.multiSelectableItemsQuaternary;
                        additionalPrices.LanguageDataMitgliedschaften.Add(item);
                    }

                    // When exactly one deutsch item is found, its fields are overwritten with the
                    // record's current values, so the German text follows the record itself. With
                    // two or more deutsch items the count is not 1, and none of them is touched.
                    if (row.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == languageChoise.languages.deutsch).Count() == 1)
                    {
                        // The count check just above means FirstOrDefault returns the one matching
                        // item here.
                        tblMitgliedschaftLanguageItems item =
                        row.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                  
                        // The language is set again to deutsch, the value it was matched on, and
                        // the other fields are then replaced one by one from the record.
                        item.language = languageChoise.languages.deutsch;
                        item.Description = row.Description;
                        item.Bemerkung = row.Bemerkung;
                        item.ReportTextBaustein = row.ReportTextBaustein;
                        item.TarifGruppe = row.TarifGruppe;
                        item.TarifCategory = row.TarifCategory;
                        item.Keywords = row.Keywords;
                        item.MetaDescription = row.MetaDescription;
                        item.Textbaustein1 = row.TextBaustein1;
                        item.Textbaustein2 = row.TextBaustein2;
                        item.Textbaustein3 = row.TextBaustein3;
                        item.Textbaustein4 = row.TextBaustein4;
                        item.multiSelectableItemsPrimary = row.multiSelectableItemsSecondary;
                        item.multiSelectableItemsSecondary = row.multiSelectableItemsSecondary;
                        item.multiSelectableItemsTertiary = row.multiSelectableItemsTertiary;
                        item.multiSelectableItemsQuaternary = row.multiSelectableItemsQuaternary;
                    }

                    // The topped-up container is written back and committed per record, the same
                    // way as for newly built sets.
                    row.setINITLanguage(additionalPrices);
                    row.Save();
                    uow.CommitChanges();
                }
            }
            // Reached only after every record has been enumerated, which sets the flag back to
            // false.
            languageChoise.loadOriginalValues = false;
        }
    }

}
