/*
 * Fills in per-language text sets on persisted membership records (tblMitgliedschaft) and
 * participant records (tblTeilnehmer). A membership record with no language data gets English,
 * French and Italian entries. Its plain text fields are machine-translated, and its rich-text
 * remark goes RTF → HTML → translation → RTF with images held back. It also gets a German entry
 * copied unchanged. Records that already have some entries, but fewer than four, get the missing
 * languages as untranslated copies. Participant entries are always untranslated copies. Both
 * methods set the shared loadOriginalValues flag around the loop and commit the caller's
 * UnitOfWork after each record.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraRichEdit;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Google.Apis.Translate.v2;
using System.Web;
using Google.Cloud.Translation.V2;
using System.Linq;
using static K3Daten.languageChoise;
using System.Drawing.Text;
using System.ComponentModel;

namespace K3Daten
{
    public partial class Helpers
    {
        #region reRunningInitialLanguage
        /// <summary>
        /// If AdditionalPrices is null, or the LanguageModelValues get removed by anybody via DB access/MiscTools/et cetera it is possible to refill the json datafield.
        /// </summary>
        public static void setInitLanguageMitgliedschaftAutoTranslate(UnitOfWork uow)
        {

            // The API key comes from the shared properties singleton. This service, through the
            // client below, is used only for the rich-text Bemerkung field. Every other field is
            // translated through the TranslateOriginalTexts string extension instead.
            var service = new TranslateService(new Google.Apis.Services.BaseClientService.Initializer
            {
                ApiKey = MITETOR.classes.publicProperties.Instance().PropertiesClass.GoogleTranslateAPIKey,
            });
            // Wraps the v2 Translate service so TranslateHtml can be called with a target language
            // code per call. The same client is reused for every record and every language in the
            // loop.
            var client = new TranslationClientImpl(service);

            //load original data
            loadOriginalValues = true;
            // Unfiltered query over every membership record in this UnitOfWork. Which records need
            // work is decided per record inside the loop, and changes are committed while the
            // query is still being enumerated.
            var results = new XPQuery<tblMitgliedschaft>(uow);
            // Each record goes through at most one of two branches. A record without language data
            // gets a full, translated set. A record with a partial set gets its missing languages
            // filled with untranslated copies.
            foreach (var thisResult in results)
            {
                // Marks that the first branch built this record's set in this pass. The completion
                // branch checks it, so a freshly built record is not handled twice in the same
                // iteration.
                bool initialCreation = false;
                //create the new data set...
                if (thisResult.additionalPriceInformation == null || thisResult.getLanguages.LanguageDataMitgliedschaften.Count == 0)
                {
                    // Set before any translation call. If a call throws, the exception leaves the
                    // method and the remaining records are not visited in this run.
                    initialCreation = true;
                    // Container that collects all language entries for this record. It is handed
                    // to setINITLanguage once all four entries have been added.
                    AdditionalPrices thisItem = new AdditionalPrices();

                    //translate to english
                    tblMitgliedschaftLanguageItems newLanguagesModel = new tblMitgliedschaftLanguageItems();
                    // The English entry is tagged with languages.english so later lookups by
                    // language (as in the completion branch) can find it.
                    newLanguagesModel.language = languages.english;
                    // TranslateOriginalTexts takes a TranslatDestination enum value. The Bemerkung
                    // call further down takes a plain language code string instead, so each
                    // language block must keep the two in step (en / "en").
                    newLanguagesModel.Description = thisResult.Description.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    // Bemerkung is stored as RTF. Loading it into a RichEditDocumentServer lets
                    // the code read it back as HTML, which TranslateHtml accepts, and later write
                    // the translated HTML back so RtfText yields RTF again.
                    RichEditDocumentServer thisRESbemerkung = new RichEditDocumentServer();
                    thisRESbemerkung.RtfText = thisResult.Bemerkung;
                    Dictionary<string, string> imgDict = new Dictionary<string, string>();
                    // Image nodes in the HTML are swapped for placeholders, and the originals are
                    // recorded in imgDict under those placeholders. The text sent to the service
                    // therefore carries no image content. The out parameter replaces the
                    // dictionary created on the line above.
                    string thisResult3 = ReplaceAllImageNodes(thisRESbemerkung.HtmlText, out imgDict);
                    // A null sourceLanguage lets the translation service detect the source
                    // language itself. The result's TranslatedText is still HTML with the
                    // placeholders in place.
                    var translatedResult = client.TranslateHtml(thisResult3, sourceLanguage: null, targetLanguage: "en");
                    // Puts the stored image nodes back in place of their placeholders. It then
                    // assigns the HTML to the document server, which converts it into the document
                    // model.
                    thisRESbemerkung.HtmlText = ReplaceFooWithImageNodes(translatedResult.TranslatedText, imgDict);
                    // Reading RtfText after setting HtmlText gives the translated remark in the
                    // same RTF form as the source field. The model stores it in that form.
                    newLanguagesModel.Bemerkung = thisRESbemerkung.RtfText;
                    // The remaining plain-text fields are each translated independently with the
                    // same destination, so one record costs one TranslateHtml call plus one call
                    // per field and language.
                    newLanguagesModel.ReportTextBaustein = thisResult.ReportTextBaustein.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    newLanguagesModel.TarifGruppe = thisResult.TarifGruppe.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    newLanguagesModel.TarifCategory = thisResult.TarifCategory.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    newLanguagesModel.Keywords = thisResult.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    newLanguagesModel.MetaDescription = thisResult.MetaDescription.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    newLanguagesModel.Textbaustein1 = thisResult.TextBaustein1.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    newLanguagesModel.Textbaustein2 = thisResult.TextBaustein2.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    newLanguagesModel.Textbaustein3 = thisResult.TextBaustein3.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    newLanguagesModel.Textbaustein4 = thisResult.TextBaustein4.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    newLanguagesModel.multiSelectableItemsPrimary = thisResult.multiSelectableItemsSecondary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    newLanguagesModel.multiSelectableItemsSecondary = thisResult.multiSelectableItemsSecondary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    newLanguagesModel.multiSelectableItemsTertiary = thisResult.multiSelectableItemsTertiary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    newLanguagesModel.multiSelectableItemsQuaternary = thisResult.multiSelectableItemsQuaternary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    // English is the first of four entries added to this record's container, in
                    // the order English, French, Italian, German.
                    thisItem.LanguageDataMitgliedschaften.Add(newLanguagesModel);

                    //langauge model francaise
                    newLanguagesModel = new tblMitgliedschaftLanguageItems();
                    // The French block repeats the English sequence. It uses
                    // TranslatDestination.fr for the plain fields and the code "fr" for the HTML
                    // remark.
                    newLanguagesModel.language = languages.francaise;
                    newLanguagesModel.Description = thisResult.Description.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    // A new document server and a new image dictionary for each language. Each
                    // translation therefore starts from the original RTF of the record, not from
                    // the previous language's result.
                    thisRESbemerkung = new RichEditDocumentServer();
                    thisRESbemerkung.RtfText = thisResult.Bemerkung;
                    imgDict = new Dictionary<string, string>();
                    string thisResult31 = ReplaceAllImageNodes(thisRESbemerkung.HtmlText, out imgDict);
                    // Same HTML round trip as for English, only with target "fr". The placeholders
                    // recorded in imgDict for this language are the ones restored on the next
                    // line.
                    var translatedResult1 = client.TranslateHtml(thisResult31, sourceLanguage: null, targetLanguage: "fr");
                    thisRESbemerkung.HtmlText = ReplaceFooWithImageNodes(translatedResult1.TranslatedText, imgDict);
                    newLanguagesModel.Bemerkung = thisRESbemerkung.RtfText;
                    newLanguagesModel.ReportTextBaustein = thisResult.ReportTextBaustein.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    newLanguagesModel.TarifGruppe = thisResult.TarifGruppe.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    newLanguagesModel.TarifCategory = thisResult.TarifCategory.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    newLanguagesModel.Keywords = thisResult.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    newLanguagesModel.MetaDescription = thisResult.MetaDescription.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    newLanguagesModel.Textbaustein1 = thisResult.TextBaustein1.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    newLanguagesModel.Textbaustein2 = thisResult.TextBaustein2.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    newLanguagesModel.Textbaustein3 = thisResult.TextBaustein3.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    newLanguagesModel.Textbaustein4 = thisResult.TextBaustein4.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    newLanguagesModel.multiSelectableItemsPrimary = thisResult.multiSelectableItemsSecondary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    newLanguagesModel.multiSelectableItemsSecondary = thisResult.multiSelectableItemsSecondary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    newLanguagesModel.multiSelectableItemsTertiary = thisResult.multiSelectableItemsTertiary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    newLanguagesModel.multiSelectableItemsQuaternary = thisResult.multiSelectableItemsQuaternary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    // After this add, the container holds two entries (English, French).
                    thisItem.LanguageDataMitgliedschaften.Add(newLanguagesModel);

                    //langauge model italiano
                    newLanguagesModel = new tblMitgliedschaftLanguageItems();
                    // The Italian block follows the same pattern, with TranslatDestination.it and
                    // the code "it".
                    newLanguagesModel.language = languages.italiano;
                    newLanguagesModel.Description = thisResult.Description.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    thisRESbemerkung = new RichEditDocumentServer();
                    thisRESbemerkung.RtfText = thisResult.Bemerkung;
                    imgDict = new Dictionary<string, string>();
                    string thisResult33 = ReplaceAllImageNodes(thisRESbemerkung.HtmlText, out imgDict);
                    // Italian remark translation. As with the other languages, the source language
                    // is left to detection.
                    var translatedResult2 = client.TranslateHtml(thisResult33, sourceLanguage: null, targetLanguage: "it");
                    thisRESbemerkung.HtmlText = ReplaceFooWithImageNodes(translatedResult2.TranslatedText, imgDict);
                    newLanguagesModel.Bemerkung = thisRESbemerkung.RtfText;
                    newLanguagesModel.ReportTextBaustein = thisResult.ReportTextBaustein.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    newLanguagesModel.TarifGruppe = thisResult.TarifGruppe.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    newLanguagesModel.TarifCategory = thisResult.TarifCategory.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    newLanguagesModel.Keywords = thisResult.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    newLanguagesModel.MetaDescription = thisResult.MetaDescription.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    newLanguagesModel.Textbaustein1 = thisResult.TextBaustein1.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    newLanguagesModel.Textbaustein2 = thisResult.TextBaustein2.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    newLanguagesModel.Textbaustein3 = thisResult.TextBaustein3.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    newLanguagesModel.Textbaustein4 = thisResult.TextBaustein4.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    newLanguagesModel.multiSelectableItemsPrimary = thisResult.multiSelectableItemsSecondary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    newLanguagesModel.multiSelectableItemsSecondary = thisResult.multiSelectableItemsSecondary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    newLanguagesModel.multiSelectableItemsTertiary = thisResult.multiSelectableItemsTertiary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    newLanguagesModel.multiSelectableItemsQuaternary = thisResult.multiSelectableItemsQuaternary.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    // After this add, the container holds three entries.
                    thisItem.LanguageDataMitgliedschaften.Add(newLanguagesModel);

                    //langauge model deutsch - no translation required
                    newLanguagesModel = new tblMitgliedschaftLanguageItems();
                    // The German entry takes the source fields as they are, with no translation
                    // call. The record's own fields are the text the other languages were
                    // translated from.
                    newLanguagesModel.Description = thisResult.Description;
                    // Bemerkung is copied as raw RTF. It skips the HTML round trip, so images and
                    // formatting stay exactly as stored.
                    newLanguagesModel.Bemerkung = thisResult.Bemerkung;
                    newLanguagesModel.ReportTextBaustein = thisResult.ReportTextBaustein;
                    newLanguagesModel.TarifGruppe = thisResult.TarifGruppe;
                    newLanguagesModel.TarifCategory = thisResult.TarifCategory;
                    newLanguagesModel.Keywords = thisResult.Keywords;
                    newLanguagesModel.MetaDescription = thisResult.MetaDescription;
                    newLanguagesModel.Textbaustein1 = thisResult.TextBaustein1;
                    newLanguagesModel.Textbaustein2 = thisResult.TextBaustein2;
                    newLanguagesModel.Textbaustein3 = thisResult.TextBaustein3;
                    newLanguagesModel.Textbaustein4 = thisResult.TextBaustein4;
                    newLanguagesModel.multiSelectableItemsPrimary = thisResult.multiSelectableItemsSecondary;
                    newLanguagesModel.multiSelectableItemsSecondary = thisResult.multiSelectableItemsSecondary;
                    newLanguagesModel.multiSelectableItemsTertiary = thisResult.multiSelectableItemsTertiary;
                    newLanguagesModel.multiSelectableItemsQuaternary = thisResult.multiSelectableItemsQuaternary;
                    // Fourth entry. A record built by this branch ends with four entries, so the
                    // completion branch's count check of fewer than four does not match it.
                    thisItem.LanguageDataMitgliedschaften.Add(newLanguagesModel);

                    //push prepared data to the object
                    thisResult.setINITLanguage(thisItem);

                    //save everything down to the database
                    thisResult.Save();
                    // Commits after each record rather than once at the end. Records finished
                    // before a failing translation or save stay persisted, and a later run skips
                    // them because they then have language data.
                    uow.CommitChanges();
                }
                //the data is there, but it is probably not complete
                if (thisResult.getLanguages.LanguageDataMitgliedschaften.Count < 4 && initialCreation == false)
                {
                    // Works on the container the record already exposes. Missing entries are
                    // appended to this instance, which is then passed back through setINITLanguage
                    // below.
                    AdditionalPrices thisItem = thisResult.getLanguages;

                    //check if the english values are present - create if really really needed
                    if (thisResult.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == languages.english).Count() == 0)
                    {
                        //Create a control entry
                        tblMitgliedschaftLanguageItems entry = new tblMitgliedschaftLanguageItems();
                        // In this branch the new entry copies the untranslated source fields. For
                        // example, a record holding only German and Italian entries gets English
                        // and French copies of the source text, bringing the count to four, and no
                        // translation service is called.
                        entry.language = languages.english;
                        entry.Description = thisResult.Description;
                        entry.Bemerkung = thisResult.Bemerkung;
                        entry.ReportTextBaustein = thisResult.ReportTextBaustein;
                        entry.TarifGruppe = thisResult.TarifGruppe;
                        entry.TarifCategory = thisResult.TarifCategory;
                        entry.Keywords = thisResult.Keywords;
                        entry.MetaDescription = thisResult.MetaDescription;
                        entry.Textbaustein1 = thisResult.TextBaustein1;
                        entry.Textbaustein2 = thisResult.TextBaustein2;
                        entry.Textbaustein3 = thisResult.TextBaustein3;
                        entry.Textbaustein4 = thisResult.TextBaustein4;
                        entry.multiSelectableItemsPrimary = thisResult.multiSelectableItemsSecondary;
                        entry.multiSelectableItemsSecondary = thisResult.multiSelectableItemsSecondary;
                        entry.multiSelectableItemsTertiary = thisResult.multiSelectableItemsTertiary;
                        entry.multiSelectableItemsQuaternary = thisResult.multiSelectableItemsQuaternary;
                        //Add it to AdditionalPrices Model
                        thisItem.LanguageDataMitgliedschaften.Add(entry);
                    }

                    //check if the francaise values are present - create if really really needed
                    if (thisResult.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == languages.francaise).Count() == 0)
                    {
                        //Create a control entry
                        tblMitgliedschaftLanguageItems entry = new tblMitgliedschaftLanguageItems();
                        // Same check and copy for French. Each language is tested on its own, so
                        // only the absent ones are added and existing entries keep their text.
                        entry.language = languages.francaise;
                        entry.Description = thisResult.Description;
                        entry.Bemerkung = thisResult.Bemerkung;
                        entry.ReportTextBaustein = thisResult.ReportTextBaustein;
                        entry.TarifGruppe = thisResult.TarifGruppe;
                        entry.TarifCategory = thisResult.TarifCategory;
                        entry.Keywords = thisResult.Keywords;
                        entry.MetaDescription = thisResult.MetaDescription;
                        entry.Textbaustein1 = thisResult.TextBaustein1;
                        entry.Textbaustein2 = thisResult.TextBaustein2;
                        entry.Textbaustein3 = thisResult.TextBaustein3;
                        entry.Textbaustein4 = thisResult.TextBaustein4;
                        entry.multiSelectableItemsPrimary = thisResult.multiSelectableItemsSecondary;
                        entry.multiSelectableItemsSecondary = thisResult.multiSelectableItemsSecondary;
                        entry.multiSelectableItemsTertiary = thisResult.multiSelectableItemsTertiary;
                        entry.multiSelectableItemsQuaternary = thisResult.multiSelectableItemsQuaternary;
                        //Add it to AdditionalPrices Model
                        thisItem.LanguageDataMitgliedschaften.Add(entry);
                    }

                    //check if the italiano values are present - create if really really needed
                    if (thisResult.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == languages.italiano).Count() == 0)
                    {
                        //Create a control entry
                        tblMitgliedschaftLanguageItems entry = new tblMitgliedschaftLanguageItems();
                        // Same check and copy for Italian.
                        entry.language = languages.italiano;
                        entry.Description = thisResult.Description;
                        entry.Bemerkung = thisResult.Bemerkung;
                        entry.ReportTextBaustein = thisResult.ReportTextBaustein;
                        entry.TarifGruppe = thisResult.TarifGruppe;
                        entry.TarifCategory = thisResult.TarifCategory;
                        entry.Keywords = thisResult.Keywords;
                        entry.MetaDescription = thisResult.MetaDescription;
                        entry.Textbaustein1 = thisResult.TextBaustein1;
                        entry.Textbaustein2 = thisResult.TextBaustein2;
                        entry.Textbaustein3 = thisResult.TextBaustein3;
                        entry.Textbaustein4 = thisResult.TextBaustein4;
                        entry.multiSelectableItemsPrimary = thisResult.multiSelectableItemsSecondary;
                        entry.multiSelectableItemsSecondary = thisResult.multiSelectableItemsSecondary;
                        entry.multiSelectableItemsTertiary = thisResult.multiSelectableItemsTertiary;
                        entry.multiSelectableItemsQuaternary = thisResult.multiSelectableItemsQuaternary;
                        //Add it to AdditionalPrices Model
                        thisItem.LanguageDataMitgliedschaften.Add(entry);
                    }

                    //check if the deutsch values are present - create if really really needed
                    if (thisResult.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == languages.deutsch).Count() == 0)
                    {
                        //Create a control entry
                        tblMitgliedschaftLanguageItems entry = new tblMitgliedschaftLanguageItems();
                        // Same check and copy for German, tagged languages.deutsch.
                        entry.language = languages.deutsch;
                        entry.Description = thisResult.Description;
                        entry.Bemerkung = thisResult.Bemerkung;
                        entry.ReportTextBaustein = thisResult.ReportTextBaustein;
                        entry.TarifGruppe = thisResult.TarifGruppe;
                        entry.TarifCategory = thisResult.TarifCategory;
                        entry.Keywords = thisResult.Keywords;
                        entry.MetaDescription = thisResult.MetaDescription;
                        entry.Textbaustein1 = thisResult.TextBaustein1;
                        entry.Textbaustein2 = thisResult.TextBaustein2;
                        entry.Textbaustein3 = thisResult.TextBaustein3;
                        entry.Textbaustein4 = thisResult.TextBaustein4;
                        entry.multiSelectableItemsPrimary = thisResult.multiSelectableItemsSecondary;
                        entry.multiSelectableItemsSecondary = thisResult.multiSelectableItemsSecondary;
                        entry.multiSelectableItemsTertiary = thisResult.multiSelectableItemsTertiary;
                        entry.multiSelectableItemsQuaternary = thisResult.multiSelectableItemsQuaternary;
                        //Add it to AdditionalPrices Model
                        thisItem.LanguageDataMitgliedschaften.Add(entry);
                    }

                    //check if the german values are present - should not happen, but hey, anything is possible ;)
                    if (thisResult.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == languages.deutsch).Count() == 1)
                    {
                        // Runs only when exactly one German entry is found. That entry's fields
                        // are overwritten with the record's current source values, so German
                        // follows the source text. With two or more German entries, none of them
                        // is touched.
                        var entry = thisResult.getLanguages.LanguageDataMitgliedschaften.Where(x => x.language == languages.deutsch).FirstOrDefault();
                        entry.language = languages.deutsch;
                        entry.Description = thisResult.Description;
                        entry.Bemerkung = thisResult.Bemerkung;
                        entry.ReportTextBaustein = thisResult.ReportTextBaustein;
                        entry.TarifGruppe = thisResult.TarifGruppe;
                        entry.TarifCategory = thisResult.TarifCategory;
                        entry.Keywords = thisResult.Keywords;
                        entry.MetaDescription = thisResult.MetaDescription;
                        entry.Textbaustein1 = thisResult.TextBaustein1;
                        entry.Textbaustein2 = thisResult.TextBaustein2;
                        entry.Textbaustein3 = thisResult.TextBaustein3;
                        entry.Textbaustein4 = thisResult.TextBaustein4;
                        entry.multiSelectableItemsPrimary = thisResult.multiSelectableItemsSecondary;
                        entry.multiSelectableItemsSecondary = thisResult.multiSelectableItemsSecondary;
                        entry.multiSelectableItemsTertiary = thisResult.multiSelectableItemsTertiary;
                        entry.multiSelectableItemsQuaternary = thisResult.multiSelectableItemsQuaternary;
                    }

                    //push prepared data to the object
                    thisResult.setINITLanguage(thisItem);

                    //save everything down to the database
                    thisResult.Save();
                    // Per-record commit, as in the first branch.
                    uow.CommitChanges();
                }
            }

            // Cleared only after the loop finishes normally. An exception from a translation, save
            // or commit leaves the flag set to true.
            loadOriginalValues = false;
        }
        /// <summary>
        /// Gives participant records without language data four entries (English, French, Italian,
        /// German). All four carry the same untranslated copies of the note and qualification
        /// fields. No translation client is created. It follows the same two-branch shape, flag
        /// handling and per-record commit as the membership method.
        /// </summary>
        public static void setInitLanguageParticipants(UnitOfWork uow)
        {

            //load original data
            loadOriginalValues = true;
            // Unlike the membership query, this one is already restricted to records whose
            // languagesInformation is null. That is the same condition the first branch tests
            // below.
            var results = new XPQuery<tblTeilnehmer>(uow).Where(x => x.languagesInformation == null);
            foreach (var thisResult in results)
            {
                // Same role as in the membership method: keeps a record built in this pass out of
                // the completion branch.
                bool initialCreation = false;
                //create the new data set...
                if (thisResult.languagesInformation == null)
                {
                    // Set before the entries are built, so the completion branch below is skipped
                    // for this record.
                    initialCreation = true;
                    // Collects the four entries in its data list before they are handed to
                    // setINITLanguage.
                    ParticipantsLanguages thisItem = new ParticipantsLanguages();

                    //translate to english
                    ParticipantsLanguageItems newLanguagesModel = new ParticipantsLanguageItems();
                    // Each language entry copies the four fields (NotizSonstiges, NotizExtension,
                    // Qualifikationen, QualifikationenZusatz) unchanged. Only the language tag
                    // differs between entries.
                    newLanguagesModel.language = languages.english;
                    newLanguagesModel.NotizSonstiges = thisResult.NotizSonstiges;
                    newLanguagesModel.NotizExtension = thisResult.NotizExtension;
                    newLanguagesModel.Qualifikationen = thisResult.Qualifikationen;
                    newLanguagesModel.QualifikationenZusatz = thisResult.QualifikationenZusatz;
                    thisItem.data.Add(newLanguagesModel);

                    //langauge model francaise
                    newLanguagesModel = new ParticipantsLanguageItems();
                    // French entry with the same untranslated values.
                    newLanguagesModel.language = languages.francaise;
                    newLanguagesModel.NotizSonstiges = thisResult.NotizSonstiges;
                    newLanguagesModel.NotizExtension = thisResult.NotizExtension;
                    newLanguagesModel.Qualifikationen = thisResult.Qualifikationen;
                    newLanguagesModel.QualifikationenZusatz = thisResult.QualifikationenZusatz;
                    thisItem.data.Add(newLanguagesModel);

                    //langauge model italiano
                    newLanguagesModel = new ParticipantsLanguageItems();
                    // Italian entry with the same untranslated values.
                    newLanguagesModel.language = languages.italiano;
                    newLanguagesModel.NotizSonstiges = thisResult.NotizSonstiges;
                    newLanguagesModel.NotizExtension = thisResult.NotizExtension;
                    newLanguagesModel.Qualifikationen = thisResult.Qualifikationen;
                    newLanguagesModel.QualifikationenZusatz = thisResult.QualifikationenZusatz;
                    thisItem.data.Add(newLanguagesModel);

                    //langauge model deutsch - no translation required
                    newLanguagesModel = new ParticipantsLanguageItems();
                    // Here the German entry is tagged explicitly with languages.deutsch, like the
                    // other three.
                    newLanguagesModel.language = languages.deutsch;
                    newLanguagesModel.NotizSonstiges = thisResult.NotizSonstiges;
                    newLanguagesModel.NotizExtension = thisResult.NotizExtension;
                    newLanguagesModel.Qualifikationen = thisResult.Qualifikationen;
                    newLanguagesModel.QualifikationenZusatz = thisResult.QualifikationenZusatz;
                    // After this add, the list holds four entries in the order English, French,
                    // Italian, German.
                    thisItem.data.Add(newLanguagesModel);

                    //push prepared data to the object
                    thisResult.setINITLanguage(thisItem);

                    //save everything down to the database
                    thisResult.Save();
                    // Commits after each participant. Once saved, the record no longer matches the
                    // null filter the next time this method runs.
                    uow.CommitChanges();
                }
                //the data is there, but it is probably not complete
                if (thisResult.getLanguages.data.Count < 4 && initialCreation == false)
                {
                    // Completion branch for a participant whose list holds fewer than four
                    // entries. Missing languages are appended to this container.
                    ParticipantsLanguages thisItem = thisResult.getLanguages;

                    //check if the english values are present - create if really really needed
                    if (thisResult.getLanguages.data.Where(x => x.language == languages.english).Count() == 0)
                    {
                        //Create a control entry
                        ParticipantsLanguageItems entry = new ParticipantsLanguageItems();
                        // Adds English only if no English entry exists, copying the current source
                        // fields.
                        entry.language = languages.english;
                        entry.NotizSonstiges = thisResult.NotizSonstiges;
                        entry.NotizExtension = thisResult.NotizExtension;
                        entry.Qualifikationen = thisResult.Qualifikationen;
                        entry.QualifikationenZusatz = thisResult.QualifikationenZusatz;
                        //Add it to AdditionalPrices Model
                        thisItem.data.Add(entry);
                    }

                    //check if the francaise values are present - create if really really needed
                    if (thisResult.getLanguages.data.Where(x => x.language == languages.francaise).Count() == 0)
                    {
                        //Create a control entry
                        ParticipantsLanguageItems entry = new ParticipantsLanguageItems();
                        // Adds French only if absent.
                        entry.language = languages.francaise;
                        entry.NotizSonstiges = thisResult.NotizSonstiges;
                        entry.NotizExtension = thisResult.NotizExtension;
                        entry.Qualifikationen = thisResult.Qualifikationen;
                        entry.QualifikationenZusatz = thisResult.QualifikationenZusatz;
                        //Add it to AdditionalPrices Model
                        thisItem.data.Add(entry);
                    }

                    //check if the italiano values are present - create if really really needed
                    if (thisResult.getLanguages.data.Where(x => x.language == languages.italiano).Count() == 0)
                    {
                        //Create a control entry
                        ParticipantsLanguageItems entry = new ParticipantsLanguageItems();
                        // Adds Italian only if absent.
                        entry.language = languages.italiano;
                        entry.NotizSonstiges = thisResult.NotizSonstiges;
                        entry.NotizExtension = thisResult.NotizExtension;
                        entry.Qualifikationen = thisResult.Qualifikationen;
                        entry.QualifikationenZusatz = thisResult.QualifikationenZusatz;
                        //Add it to AdditionalPrices Model
                        thisItem.data.Add(entry);
                    }

                    //check if the deutsch values are present - create if really really needed
                    if (thisResult.getLanguages.data.Where(x => x.language == languages.deutsch).Count() == 0)
                    {
                        //Create a control entry
                        ParticipantsLanguageItems entry = new ParticipantsLanguageItems();
                        // Adds German only if absent. With all four checks, a list holding, for
                        // example, only an English entry grows to four.
                        entry.language = languages.deutsch;
                        entry.NotizSonstiges = thisResult.NotizSonstiges;
                        entry.NotizExtension = thisResult.NotizExtension;
                        entry.Qualifikationen = thisResult.Qualifikationen;
                        entry.QualifikationenZusatz = thisResult.QualifikationenZusatz;
                        //Add it to AdditionalPrices Model
                        thisItem.data.Add(entry);
                    }

                    //check if the deutsch values are present - should not happen, but hey, anything is possible ;)
                    if (thisResult.getLanguages.data.Where(x => x.language == languages.deutsch).Count() < 1)
                    {
                        var entry = thisResult.getLanguages.data.Where(x => x.language == languages.deutsch).FirstOrDefault();
                        entry.language = languages.deutsch;
                        entry.NotizSonstiges = thisResult.NotizSonstiges;
                        entry.NotizExtension = thisResult.NotizExtension;
                        entry.Qualifikationen = thisResult.Qualifikationen;
                        entry.QualifikationenZusatz = thisResult.QualifikationenZusatz;
                        //Add it to AdditionalPrices Model
                        thisItem.data.Add(entry);
                    }

                    //push prepared data to the object
                    thisResult.setINITLanguage(thisItem);

                    //save everything down to the database
                    thisResult.Save();
                    // Per-record commit, as in the first branch.
                    uow.CommitChanges();
                }
            }

            // Cleared only after the loop ends normally. An exception during a save or commit
            // leaves the flag set to true.
            loadOriginalValues = false;
        }
        #endregion
    }
}
