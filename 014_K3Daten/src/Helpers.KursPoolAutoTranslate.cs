/*
 * Fills the per-language data of every tblKursPool record read through the given UnitOfWork, so
 * that each record ends up with English, French, Italian and German entries. Records with no
 * language data get English, French and Italian entries produced through the Google Translate
 * client or the TranslateOriginalTexts extension, plus a German entry copied from the record's own
 * fields. Records that already have some entries, but fewer than four, get the missing languages
 * as untranslated copies of their fields, and a single German entry is refreshed from those
 * fields. Each changed record is saved and committed on its own before the next one is read, and
 * languageChoise.loadOriginalValues stays true for the whole pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.XtraRichEdit;
using Google.Apis.Services;
using Google.Apis.Translate.v2;
using Google.Cloud.Translation.V2;
using MITETOR.classes;

namespace K3Daten
{
    public partial class Helpers
    {
        /// <summary>
        /// The caller's UnitOfWork both supplies the query and receives the commits. Nothing is
        /// returned, because all results are written into the records. A record that already has
        /// four or more entries falls into neither branch and is left untouched. Example: a record
        /// holding only English and German entries gets French and Italian copies of its own fields
        /// and a refreshed German entry, then is committed. A record whose
        /// additionalPriceInformation is null gets all four entries built, three of them
        /// translated.
        /// </summary>
        public static void setInitLanguageKursPoolAutoTranslate(UnitOfWork uow)
        {
            // The flag is static state shared through languageChoise. It is switched on before any
            // record property is read and switched off only after the loop, so every read of the
            // record fields below happens while it is set. Any other code reading the flag during
            // this run sees true.
            languageChoise.loadOriginalValues = true;

            // The records come from this UnitOfWork, so the CommitChanges calls on uow below
            // persist the Save calls made on them.
            var kursPool = new XPQuery<tblKursPool>(uow);

            // One TranslateService is built per call and reused for every record. The API key is
            // read from the shared properties once here, so a change made to it during the loop
            // does not affect this pass.
            Google.Apis.Translate.v2.TranslateService service = new Google.Apis.Translate.v2.TranslateService(
                new BaseClientService.Initializer()
                {
                    ApiKey = publicProperties.Instance().PropertiesClass.GoogleTranslateAPIKey,
                });

            // The client wraps the service with the default translation model. It is used directly
            // for the HTML Bemerkung translations and for the Italian Kursbezeichung, while every
            // other translated field goes through the TranslateOriginalTexts extension.
            var client = new TranslationClientImpl(service, TranslationModel.ServiceDefault); // Create a translation client

            foreach (var KurssePool in kursPool)
            {
                // Reset for each record. It marks a record that received its full language set in
                // the first branch, so the fill-in branch below is skipped for that record in the
                // same iteration.
                bool hasJustInserted = false;

                // The null test comes first, so short-circuit evaluation keeps getLanguages from
                // being consulted when additionalPriceInformation is null. A record with an empty
                // LanguageData list is rebuilt the same way as one with no data at all.
                if (KurssePool.additionalPriceInformation == null ||
                    KurssePool.getLanguages.LanguageData.Count == 0)
                {
                    // Set before any translation call, but it only matters for the fill-in check
                    // after this branch.
                    hasJustInserted = true;

                    // Collects the four new entries in the order English, French, Italian, German.
                    // The object is handed to setINITLanguage only after all four are added.
                    var AditionalPrices = new AdditionalPrices();

                    {
                        #region English

                        // Each language block has its own braces, so the same local names
                        // (AditionalPricesItem, rich, ImageNodesList, result) can be declared
                        // again in the next block without clashing.
                        var AditionalPricesItem = new kursPoolLanguageItems();
                        // The language tag on the entry must name the same language as the
                        // TranslatDestination and LanguageCodes values used in this block; English
                        // pairs english, en and English.
                        AditionalPricesItem.language = languageChoise.languages.english;
                        AditionalPricesItem.Kursbezeichung =
                            KurssePool.KursBezeichung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination
                                .en);

                        // Bemerkung is held as RTF. Loading it into a RichEditDocumentServer lets
                        // the HtmlText property produce HTML for the translation call, and the
                        // server converts the result back to RTF afterwards.
                        var rich = new RichEditDocumentServer();
                        rich.RtfText = KurssePool.Bemerkung;
                        Dictionary<string, string> ImageNodesList;
                        // Image nodes are taken out of the HTML before it is sent. ImageNodesList
                        // receives what was removed, so that ReplaceFooWithImageNodes can put the
                        // same nodes back into the translated text. The dictionary used for
                        // restoring must be the one filled in this same block.
                        string htmlstring = Helpers.ReplaceAllImageNodes(rich.HtmlText, out ImageNodesList);
                        // TranslateHtml sends the text as HTML so its markup is kept. The call is
                        // not wrapped in any exception handling here, so a failure ends the loop,
                        // with the records processed before it already committed.
                        var result = client.TranslateHtml(htmlstring, LanguageCodes.English);
                        // Translate text
                        rich.HtmlText = Helpers.ReplaceFooWithImageNodes(result.TranslatedText, ImageNodesList);


                        // Reading RtfText after HtmlText was assigned converts the restored,
                        // translated HTML back to RTF. This way the entry stores Bemerkung in the
                        // same format as the record itself.
                        AditionalPricesItem.Bemerkung = rich.RtfText;

                        // The remaining fields are plain texts, each translated separately to the
                        // same destination. None depends on another, so their order here does not
                        // matter.
                        AditionalPricesItem.ReportTextBaustein =
                            KurssePool.ReportTextBaustein.TranslateOriginalTexts(
                                StringAndMiscExtensions.TranslatDestination.en);
                        AditionalPricesItem.Kursgruppe =
                            KurssePool.Kursgruppe.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                        AditionalPricesItem.CourseCategory = KurssePool.CourseCategory.TranslateOriginalTexts(
                            StringAndMiscExtensions.TranslatDestination.en);
                        AditionalPricesItem.CourseGroupingDetail = KurssePool.CourseGroupingDetail
                            .TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                        AditionalPricesItem.Keywords =
                            KurssePool.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                        AditionalPricesItem.MetaDescription = KurssePool.MetaDescription.TranslateOriginalTexts(
                            StringAndMiscExtensions.TranslatDestination.en);
                        AditionalPricesItem.creditPoints =
                            KurssePool.creditPoints.TranslateOriginalTexts(
                                StringAndMiscExtensions.TranslatDestination.en);
                        AditionalPricesItem.DifferentCourseUnits = KurssePool.DifferentCourseUnits
                            .TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                        AditionalPricesItem.Zulassungsvoraussetzung = KurssePool.Zulassungsvoraussetzung
                            .TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);

                        // The record's TextBaustein1 to 4 map onto the entry's Textbaustein1 to 4,
                        // differing only in letter case.
                        AditionalPricesItem.Textbaustein1 =
                            KurssePool.TextBaustein1.TranslateOriginalTexts(StringAndMiscExtensions
                                .TranslatDestination.en);
                        AditionalPricesItem.Textbaustein2 =
                            KurssePool.TextBaustein2.TranslateOriginalTexts(StringAndMiscExtensions
                                .TranslatDestination.en);
                        AditionalPricesItem.Textbaustein3 =
                            KurssePool.TextBaustein3.TranslateOriginalTexts(StringAndMiscExtensions
                                .TranslatDestination.en);
                        AditionalPricesItem.Textbaustein4 =
                            KurssePool.TextBaustein4.TranslateOriginalTexts(StringAndMiscExtensions
                                .TranslatDestination.en);

                        AditionalPricesItem.underTitel =
                            KurssePool.underTitel.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);

                        // The four multiSelectableItems fields are translated like the other plain
                        // texts, one call each.
                        AditionalPricesItem.multiSelectableItemsPrimary = 
                            KurssePool.multiSelectableItemsPrimary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                        AditionalPricesItem.multiSelectableItemsSecondary =
                            KurssePool.multiSelectableItemsSecondary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                        AditionalPricesItem.multiSelectableItemsTertiary =
                            KurssePool.multiSelectableItemsTertiary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                        AditionalPricesItem.multiSelectableItemsQuaternary =
                            KurssePool.multiSelectableItemsQuaternary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);

                        // Added before the French block runs, so English is the first entry in
                        // LanguageData.
                        AditionalPrices.LanguageData.Add(AditionalPricesItem);

                        #endregion
                    }

                    {
                        #region Französisch

                        // Same sequence as the English block, using TranslatDestination.fr and
                        // LanguageCodes.French together with languageChoise.languages.francaise.
                        var AditionalPricesItem = new kursPoolLanguageItems();
                        AditionalPricesItem.language = languageChoise.languages.francaise;
                        AditionalPricesItem.Kursbezeichung =
                            KurssePool.KursBezeichung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination
                                .fr);

                        // A new server is loaded from the record's original RTF instead of reusing
                        // the English result, so each language is translated from the source text
                        // and not from another translation.
                        var rich = new RichEditDocumentServer();
                        rich.RtfText = KurssePool.Bemerkung;
                        Dictionary<string, string> ImageNodesList;
                        string htmlstring = Helpers.ReplaceAllImageNodes(rich.HtmlText, out ImageNodesList);
                        // A separate TranslateHtml call per language, with the same image-node
                        // round trip as in the English block.
                        var result = client.TranslateHtml(htmlstring, LanguageCodes.French);
                        // Translate text
                        rich.HtmlText = Helpers.ReplaceFooWithImageNodes(result.TranslatedText, ImageNodesList);


                        // Stored as RTF, like the English entry.
                        AditionalPricesItem.Bemerkung = rich.RtfText;
                        // Plain fields use TranslatDestination.fr throughout this block.
                        AditionalPricesItem.ReportTextBaustein =
                            KurssePool.ReportTextBaustein.TranslateOriginalTexts(
                                StringAndMiscExtensions.TranslatDestination.fr);
                        AditionalPricesItem.Kursgruppe =
                            KurssePool.Kursgruppe.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                        AditionalPricesItem.CourseCategory = KurssePool.CourseCategory.TranslateOriginalTexts(
                            StringAndMiscExtensions.TranslatDestination.fr);
                        AditionalPricesItem.CourseGroupingDetail = KurssePool.CourseGroupingDetail
                            .TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                        AditionalPricesItem.Keywords =
                            KurssePool.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                        AditionalPricesItem.MetaDescription = KurssePool.MetaDescription.TranslateOriginalTexts(
                            StringAndMiscExtensions.TranslatDestination.fr);
                        AditionalPricesItem.creditPoints =
                            KurssePool.creditPoints.TranslateOriginalTexts(
                                StringAndMiscExtensions.TranslatDestination.fr);
                        AditionalPricesItem.DifferentCourseUnits = KurssePool.DifferentCourseUnits
                            .TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                        AditionalPricesItem.Zulassungsvoraussetzung = KurssePool.Zulassungsvoraussetzung
                            .TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);

                        AditionalPricesItem.Textbaustein1 =
                            KurssePool.TextBaustein1.TranslateOriginalTexts(StringAndMiscExtensions
                                .TranslatDestination.fr);
                        AditionalPricesItem.Textbaustein2 =
                            KurssePool.TextBaustein2.TranslateOriginalTexts(StringAndMiscExtensions
                                .TranslatDestination.fr);
                        AditionalPricesItem.Textbaustein3 =
                            KurssePool.TextBaustein3.TranslateOriginalTexts(StringAndMiscExtensions
                                .TranslatDestination.fr);
                        AditionalPricesItem.Textbaustein4 =
                            KurssePool.TextBaustein4.TranslateOriginalTexts(StringAndMiscExtensions
                                .TranslatDestination.fr);

                        AditionalPricesItem.underTitel =
                            KurssePool.underTitel.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);

                        AditionalPricesItem.multiSelectableItemsPrimary = 
                            KurssePool.multiSelectableItemsPrimary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                        AditionalPricesItem.multiSelectableItemsSecondary =
                            KurssePool.multiSelectableItemsSecondary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                        AditionalPricesItem.multiSelectableItemsTertiary =
                            KurssePool.multiSelectableItemsTertiary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                        AditionalPricesItem.multiSelectableItemsQuaternary =
                            KurssePool.multiSelectableItemsQuaternary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);

                        // Second entry in the list, after English.
                        AditionalPrices.LanguageData.Add(AditionalPricesItem);

                        #endregion
                    }

                    {
                        #region Italienisch

                        // Italian block. Its setup matches the other translated languages except
                        // for the Kursbezeichung call below.
                        var AditionalPricesItem = new kursPoolLanguageItems();
                        AditionalPricesItem.language = languageChoise.languages.italiano;

                        // Unlike English and French, the Italian Kursbezeichung goes straight to
                        // client.TranslateText with LanguageCodes.Italian instead of
                        // TranslateOriginalTexts, and only the TranslatedText of the result is
                        // kept.
                        var result = client.TranslateText(KurssePool.KursBezeichung, LanguageCodes.Italian);
                        AditionalPricesItem.Kursbezeichung = result.TranslatedText;


                        // Bemerkung follows the same RTF to HTML to RTF round trip as in the other
                        // two translated blocks.
                        var rich = new RichEditDocumentServer();
                        rich.RtfText = KurssePool.Bemerkung;
                        Dictionary<string, string> ImageNodesList;
                        string htmlstring = Helpers.ReplaceAllImageNodes(rich.HtmlText, out ImageNodesList);

                        // Named resulti because result is already taken in this block by the
                        // Kursbezeichung translation.
                        var resulti = client.TranslateHtml(htmlstring, LanguageCodes.Italian);
                        // Translate text
                        rich.HtmlText = Helpers.ReplaceFooWithImageNodes(resulti.TranslatedText, ImageNodesList);


                        AditionalPricesItem.Bemerkung = rich.RtfText;
                        // All remaining plain fields use TranslatDestination.it.
                        AditionalPricesItem.ReportTextBaustein =
                            KurssePool.ReportTextBaustein.TranslateOriginalTexts(
                                StringAndMiscExtensions.TranslatDestination.it);
                        AditionalPricesItem.Kursgruppe =
                            KurssePool.Kursgruppe.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                        AditionalPricesItem.CourseCategory = KurssePool.CourseCategory.TranslateOriginalTexts(
                            StringAndMiscExtensions.TranslatDestination.it);
                        AditionalPricesItem.CourseGroupingDetail = KurssePool.CourseGroupingDetail
                            .TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                        AditionalPricesItem.Keywords =
                            KurssePool.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                        AditionalPricesItem.MetaDescription = KurssePool.MetaDescription.TranslateOriginalTexts(
                            StringAndMiscExtensions.TranslatDestination.it);
                        AditionalPricesItem.creditPoints =
                            KurssePool.creditPoints.TranslateOriginalTexts(
                                StringAndMiscExtensions.TranslatDestination.it);
                        AditionalPricesItem.DifferentCourseUnits = KurssePool.DifferentCourseUnits
                            .TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                        AditionalPricesItem.Zulassungsvoraussetzung = KurssePool.Zulassungsvoraussetzung
                            .TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);

                        AditionalPricesItem.Textbaustein1 =
                            KurssePool.TextBaustein1.TranslateOriginalTexts(StringAndMiscExtensions
                                .TranslatDestination.it);
                        AditionalPricesItem.Textbaustein2 =
                            KurssePool.TextBaustein2.TranslateOriginalTexts(StringAndMiscExtensions
                                .TranslatDestination.it);
                        AditionalPricesItem.Textbaustein3 =
                            KurssePool.TextBaustein3.TranslateOriginalTexts(StringAndMiscExtensions
                                .TranslatDestination.it);
                        AditionalPricesItem.Textbaustein4 =
                            KurssePool.TextBaustein4.TranslateOriginalTexts(StringAndMiscExtensions
                                .TranslatDestination.it);

                        AditionalPricesItem.underTitel =
                            KurssePool.underTitel.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);

                        AditionalPricesItem.multiSelectableItemsPrimary = 
                            KurssePool.multiSelectableItemsPrimary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                        AditionalPricesItem.multiSelectableItemsSecondary =
                            KurssePool.multiSelectableItemsSecondary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                        AditionalPricesItem.multiSelectableItemsTertiary =
                            KurssePool.multiSelectableItemsTertiary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                        AditionalPricesItem.multiSelectableItemsQuaternary =
                            KurssePool.multiSelectableItemsQuaternary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);

                        // Third entry in the list; German follows.
                        AditionalPrices.LanguageData.Add(AditionalPricesItem);

                        #endregion
                    }

                    {
                        #region Deutsch

                        // The German entry is not translated. Every field is copied unchanged from
                        // the record, so it holds the record's own texts, including the RTF
                        // Bemerkung as stored.
                        var AditionalPricesItem = new kursPoolLanguageItems();
                        AditionalPricesItem.language = languageChoise.languages.deutsch;
                        AditionalPricesItem.Kursbezeichung = KurssePool.KursBezeichung;
                        AditionalPricesItem.Bemerkung = KurssePool.Bemerkung;
                        AditionalPricesItem.ReportTextBaustein = KurssePool.ReportTextBaustein;
                        AditionalPricesItem.Kursgruppe = KurssePool.Kursgruppe;
                        AditionalPricesItem.CourseCategory = KurssePool.CourseCategory;
                        AditionalPricesItem.CourseGroupingDetail = KurssePool.CourseGroupingDetail;
                        AditionalPricesItem.Keywords = KurssePool.Keywords;
                        AditionalPricesItem.MetaDescription = KurssePool.MetaDescription;
                        AditionalPricesItem.creditPoints = KurssePool.creditPoints;
                        AditionalPricesItem.DifferentCourseUnits = KurssePool.DifferentCourseUnits;
                        AditionalPricesItem.Zulassungsvoraussetzung = KurssePool.Zulassungsvoraussetzung;
                        AditionalPricesItem.Textbaustein1 = KurssePool.TextBaustein1;
                        AditionalPricesItem.Textbaustein2 = KurssePool.TextBaustein2;
                        AditionalPricesItem.Textbaustein3 = KurssePool.TextBaustein3;
                        AditionalPricesItem.Textbaustein4 = KurssePool.TextBaustein4;

                        AditionalPricesItem.underTitel = KurssePool.underTitel;
                        AditionalPricesItem.multiSelectableItemsPrimary = KurssePool.multiSelectableItemsPrimary;
                        AditionalPricesItem.multiSelectableItemsSecondary = KurssePool.multiSelectableItemsSecondary;
                        AditionalPricesItem.multiSelectableItemsTertiary = KurssePool.multiSelectableItemsTertiary;
                        AditionalPricesItem.multiSelectableItemsQuaternary = KurssePool.multiSelectableItemsQuaternary;

                        // With this entry the list holds exactly four items, one per language.
                        AditionalPrices.LanguageData.Add(AditionalPricesItem);

                        #endregion
                    }

                    // The complete set is handed to the record only after all four entries exist.
                    KurssePool.setINITLanguage(AditionalPrices);

                    // In a UnitOfWork, Save marks the record for persisting, and the following
                    // CommitChanges writes it immediately. This gives one commit per record, so a
                    // later failure does not undo earlier records.
                    KurssePool.Save();
                    uow.CommitChanges();
                }

                // Fill-in branch for records that had some language data before this pass but
                // fewer than four entries. hasJustInserted keeps a record rebuilt above out of
                // this branch. Nothing is translated here: missing languages get copies of the
                // record's own fields.
                if (KurssePool.getLanguages.LanguageData.Count < 4 &&
                    hasJustInserted == false) // we only add data if not already data 
                {
                    // Missing entries are added to this set's LanguageData, and the set is then
                    // handed back through setINITLanguage.
                    var AditionalPrices = KurssePool.getLanguages;

                    // Each language is checked on its own, so only absent ones are added. An
                    // existing entry, whether translated or not, is kept as it is. Example:
                    // entries for English and German lead to two additions, French and Italian.
                    if (KurssePool.getLanguages.LanguageData.Where(x => x.language.Equals(languageChoise.languages.english))
                            .Count() ==
                        0)
                    {
                        // The English copy gets the record's fields unchanged, the same values a
                        // German entry would hold.
                        var AditionalPricesItem = new kursPoolLanguageItems();
                        AditionalPricesItem.language = languageChoise.languages.english;
                        AditionalPricesItem.Kursbezeichung = KurssePool.KursBezeichung;
                        AditionalPricesItem.Bemerkung = KurssePool.Bemerkung;
                        AditionalPricesItem.ReportTextBaustein = KurssePool.ReportTextBaustein;
                        AditionalPricesItem.Kursgruppe = KurssePool.Kursgruppe;
                        AditionalPricesItem.CourseCategory = KurssePool.CourseCategory;
                        AditionalPricesItem.CourseGroupingDetail = KurssePool.CourseGroupingDetail;
                        AditionalPricesItem.Keywords = KurssePool.Keywords;
                        AditionalPricesItem.MetaDescription = KurssePool.MetaDescription;
                        AditionalPricesItem.creditPoints = KurssePool.creditPoints;
                        AditionalPricesItem.DifferentCourseUnits = KurssePool.DifferentCourseUnits;
                        AditionalPricesItem.Zulassungsvoraussetzung = KurssePool.Zulassungsvoraussetzung;
                        AditionalPricesItem.Textbaustein1 = KurssePool.TextBaustein1;
                        AditionalPricesItem.Textbaustein2 = KurssePool.TextBaustein2;
                        AditionalPricesItem.Textbaustein3 = KurssePool.TextBaustein3;
                        AditionalPricesItem.Textbaustein4 = KurssePool.TextBaustein4;

                        AditionalPricesItem.underTitel = KurssePool.underTitel;
                        AditionalPricesItem.multiSelectableItemsPrimary = KurssePool.multiSelectableItemsPrimary;
                        AditionalPricesItem.multiSelectableItemsSecondary = KurssePool.multiSelectableItemsSecondary;
                        AditionalPricesItem.multiSelectableItemsTertiary = KurssePool.multiSelectableItemsTertiary;
                        AditionalPricesItem.multiSelectableItemsQuaternary = KurssePool.multiSelectableItemsQuaternary;

                        // The entry is added without any translation, so it shows the record's
                        // original texts until it is edited or rebuilt.
                        AditionalPrices.LanguageData.Add(AditionalPricesItem);
                    }

                    // Same presence test for French. A French entry that already exists is not
                    // compared or updated.
                    if (KurssePool.getLanguages.LanguageData
                            .Where(x => x.language.Equals(languageChoise.languages.francaise)).Count() == 0)
                    {
                        // Field-for-field copy of the record, identical to the English fill-in.
                        var AditionalPricesItem = new kursPoolLanguageItems();
                        AditionalPricesItem.language = languageChoise.languages.francaise;
                        AditionalPricesItem.Kursbezeichung = KurssePool.KursBezeichung;
                        AditionalPricesItem.Bemerkung = KurssePool.Bemerkung;
                        AditionalPricesItem.ReportTextBaustein = KurssePool.ReportTextBaustein;
                        AditionalPricesItem.Kursgruppe = KurssePool.Kursgruppe;
                        AditionalPricesItem.CourseCategory = KurssePool.CourseCategory;
                        AditionalPricesItem.CourseGroupingDetail = KurssePool.CourseGroupingDetail;
                        AditionalPricesItem.Keywords = KurssePool.Keywords;
                        AditionalPricesItem.MetaDescription = KurssePool.MetaDescription;
                        AditionalPricesItem.creditPoints = KurssePool.creditPoints;
                        AditionalPricesItem.DifferentCourseUnits = KurssePool.DifferentCourseUnits;
                        AditionalPricesItem.Zulassungsvoraussetzung = KurssePool.Zulassungsvoraussetzung;
                        AditionalPricesItem.Textbaustein1 = KurssePool.TextBaustein1;
                        AditionalPricesItem.Textbaustein2 = KurssePool.TextBaustein2;
                        AditionalPricesItem.Textbaustein3 = KurssePool.TextBaustein3;
                        AditionalPricesItem.Textbaustein4 = KurssePool.TextBaustein4;
                        AditionalPricesItem.underTitel = KurssePool.underTitel;
                        AditionalPricesItem.multiSelectableItemsPrimary = KurssePool.multiSelectableItemsPrimary;
                        AditionalPricesItem.multiSelectableItemsSecondary = KurssePool.multiSelectableItemsSecondary;
                        AditionalPricesItem.multiSelectableItemsTertiary = KurssePool.multiSelectableItemsTertiary;
                        AditionalPricesItem.multiSelectableItemsQuaternary = KurssePool.multiSelectableItemsQuaternary;

                        AditionalPrices.LanguageData.Add(AditionalPricesItem);
                    }

                    // Same presence test for Italian.
                    if (KurssePool.getLanguages.LanguageData
                            .Where(x => x.language.Equals(languageChoise.languages.italiano)).Count() == 0)
                    {
                        // Field-for-field copy of the record, identical to the other fill-ins.
                        var AditionalPricesItem = new kursPoolLanguageItems();
                        AditionalPricesItem.language = languageChoise.languages.italiano;
                        AditionalPricesItem.Kursbezeichung = KurssePool.KursBezeichung;
                        AditionalPricesItem.Bemerkung = KurssePool.Bemerkung;
                        AditionalPricesItem.ReportTextBaustein = KurssePool.ReportTextBaustein;
                        AditionalPricesItem.Kursgruppe = KurssePool.Kursgruppe;
                        AditionalPricesItem.CourseCategory = KurssePool.CourseCategory;
                        AditionalPricesItem.CourseGroupingDetail = KurssePool.CourseGroupingDetail;
                        AditionalPricesItem.Keywords = KurssePool.Keywords;
                        AditionalPricesItem.MetaDescription = KurssePool.MetaDescription;
                        AditionalPricesItem.creditPoints = KurssePool.creditPoints;
                        AditionalPricesItem.DifferentCourseUnits = KurssePool.DifferentCourseUnits;
                        AditionalPricesItem.Zulassungsvoraussetzung = KurssePool.Zulassungsvoraussetzung;
                        AditionalPricesItem.Textbaustein1 = KurssePool.TextBaustein1;
                        AditionalPricesItem.Textbaustein2 = KurssePool.TextBaustein2;
                        AditionalPricesItem.Textbaustein3 = KurssePool.TextBaustein3;
                        AditionalPricesItem.Textbaustein4 = KurssePool.TextBaustein4;
                        AditionalPricesItem.underTitel = KurssePool.underTitel;
                        AditionalPricesItem.multiSelectableItemsPrimary = KurssePool.multiSelectableItemsPrimary;
                        AditionalPricesItem.multiSelectableItemsSecondary = KurssePool.multiSelectableItemsSecondary;
                        AditionalPricesItem.multiSelectableItemsTertiary = KurssePool.multiSelectableItemsTertiary;
                        AditionalPricesItem.multiSelectableItemsQuaternary = KurssePool.multiSelectableItemsQuaternary;

                        AditionalPrices.LanguageData.Add(AditionalPricesItem);
                    }

                    // Same presence test for German. If this adds the entry, the refresh block
                    // below also matches it and writes the same values again.
                    if (KurssePool.getLanguages.LanguageData
                            .Where(x => x.language.Equals(languageChoise.languages.deutsch)).Count() == 0)
                    {
                        // Copy of the record's fields, like the other fill-ins.
                        var AditionalPricesItem = new kursPoolLanguageItems();
                        AditionalPricesItem.language = languageChoise.languages.deutsch;
                        AditionalPricesItem.Kursbezeichung = KurssePool.KursBezeichung;
                        AditionalPricesItem.Bemerkung = KurssePool.Bemerkung;
                        AditionalPricesItem.ReportTextBaustein = KurssePool.ReportTextBaustein;
                        AditionalPricesItem.Kursgruppe = KurssePool.Kursgruppe;
                        AditionalPricesItem.CourseCategory = KurssePool.CourseCategory;
                        AditionalPricesItem.CourseGroupingDetail = KurssePool.CourseGroupingDetail;
                        AditionalPricesItem.Keywords = KurssePool.Keywords;
                        AditionalPricesItem.MetaDescription = KurssePool.MetaDescription;
                        AditionalPricesItem.creditPoints = KurssePool.creditPoints;
                        AditionalPricesItem.DifferentCourseUnits = KurssePool.DifferentCourseUnits;
                        AditionalPricesItem.Zulassungsvoraussetzung = KurssePool.Zulassungsvoraussetzung;
                        AditionalPricesItem.Textbaustein1 = KurssePool.TextBaustein1;
                        AditionalPricesItem.Textbaustein2 = KurssePool.TextBaustein2;
                        AditionalPricesItem.Textbaustein3 = KurssePool.TextBaustein3;
                        AditionalPricesItem.Textbaustein4 = KurssePool.TextBaustein4;
                        AditionalPricesItem.underTitel = KurssePool.underTitel;
                        AditionalPricesItem.multiSelectableItemsPrimary = KurssePool.multiSelectableItemsPrimary;
                        AditionalPricesItem.multiSelectableItemsSecondary = KurssePool.multiSelectableItemsSecondary;
                        AditionalPricesItem.multiSelectableItemsTertiary = KurssePool.multiSelectableItemsTertiary;
                        AditionalPricesItem.multiSelectableItemsQuaternary = KurssePool.multiSelectableItemsQuaternary;


                        AditionalPrices.LanguageData.Add(AditionalPricesItem);
                    }

                    // Runs whether the German entry existed before this branch or was just added.
                    // With exactly one German entry, that entry is overwritten field by field with
                    // the record's current values. With two or more German entries the count test
                    // fails and none of them is updated.
                    if (KurssePool.getLanguages.LanguageData.Where(x => x.language.Equals(languageChoise.languages.deutsch))
                            .Count() == 1)
                    {
                        // Picked with the same filter as the count check above, so it is the
                        // single German entry counted there.
                        var AditionalPricesItem = KurssePool.getLanguages.LanguageData
                            .Where(x => x.language.Equals(languageChoise.languages.deutsch)).FirstOrDefault();

                        // Assigning the language again leaves it unchanged, because the entry was
                        // selected by this language.
                        AditionalPricesItem.language = languageChoise.languages.deutsch;

                        // Every field is overwritten, including ones that may have been edited in
                        // the German entry earlier, so the entry mirrors the record after this
                        // step.
                        AditionalPricesItem.Kursbezeichung = KurssePool.KursBezeichung;
                        AditionalPricesItem.Bemerkung = KurssePool.Bemerkung;
                        AditionalPricesItem.ReportTextBaustein = KurssePool.ReportTextBaustein;
                        AditionalPricesItem.Kursgruppe = KurssePool.Kursgruppe;
                        AditionalPricesItem.CourseCategory = KurssePool.CourseCategory;
                        AditionalPricesItem.CourseGroupingDetail = KurssePool.CourseGroupingDetail;
                        AditionalPricesItem.Keywords = KurssePool.Keywords;
                        AditionalPricesItem.MetaDescription = KurssePool.MetaDescription;
                        AditionalPricesItem.creditPoints = KurssePool.creditPoints;
                        AditionalPricesItem.DifferentCourseUnits = KurssePool.DifferentCourseUnits;
                        AditionalPricesItem.Zulassungsvoraussetzung = KurssePool.Zulassungsvoraussetzung;
                        AditionalPricesItem.Textbaustein1 = KurssePool.TextBaustein1;
                        AditionalPricesItem.Textbaustein2 = KurssePool.TextBaustein2;
                        AditionalPricesItem.Textbaustein3 = KurssePool.TextBaustein3;
                        AditionalPricesItem.Textbaustein4 = KurssePool.TextBaustein4;
                        AditionalPricesItem.underTitel = KurssePool.underTitel;
                        AditionalPricesItem.multiSelectableItemsPrimary = KurssePool.multiSelectableItemsPrimary;
                        AditionalPricesItem.multiSelectableItemsSecondary = KurssePool.multiSelectableItemsSecondary;
                        AditionalPricesItem.multiSelectableItemsTertiary = KurssePool.multiSelectableItemsTertiary;
                        AditionalPricesItem.multiSelectableItemsQuaternary =
                            KurssePool.multiSelectableItemsQuaternary;
                    }

                    // The set is handed back to the record and committed as in the first branch.
                    // Records that match neither branch are neither saved nor committed.
                    KurssePool.setINITLanguage(AditionalPrices);

                    KurssePool.Save();
                    // One commit per record, here as well.
                    uow.CommitChanges();
                }
            }

            // Reset after the last record, so later reads of the flag see false.
            languageChoise.loadOriginalValues = false;
        }
    }
}
