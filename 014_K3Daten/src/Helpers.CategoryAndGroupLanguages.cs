/*
 * Seeds per-language text sets for English, French, Italian and German on course categories and
 * course groups loaded through a UnitOfWork. Each method walks an XPQuery over one persistent
 * table and builds a basisGruppenLanguages holder of basisGruppenLanguageItem entries from the
 * item's own text fields. It passes the holder to setINITLanguage, saves the item and commits the
 * unit of work right away. Items with no language data get a full set, and items that already hold
 * fewer than four entries get only the languages they lack. The static flag
 * languageChoise.loadOriginalValues is switched on before each loop and off after it, so that
 * state is shared with every other user of languageChoise while a method runs. One variant fills
 * new English, French and Italian entries with machine translations from the Google Translate API,
 * while German and the fill-up path copy the stored text unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using MITETOR.classes;
using Google.Cloud.Translation.V2;
using Google.Apis.Translate.v2;
using Google.Apis.Services;

namespace K3Daten
{
    public partial class Helpers
    {

        #region Set Init Languages

        /// <summary>
        /// Copies the item's current texts unchanged into every language slot, so no translation
        /// happens here. Each item is saved and committed inside the loop, so items handled before
        /// a failure stay written even if a later item throws.
        /// </summary>
        public static void setInitLanguageBasisGroupsKursCategory(UnitOfWork uow)
        {
            // Raised for the whole loop and cleared only at the end, so every item property read
            // below happens while this static flag is true.
            languageChoise.loadOriginalValues = true;
            // The query runs on the UnitOfWork passed in, so the Save and CommitChanges calls
            // below go through the same session that loaded the items.
            var _query = new XPQuery<tblCourseCategory>(uow);
            foreach (tblCourseCategory _item in _query)
            {
                // _status records that the item received a fresh full set in this pass, which
                // keeps the fill-up branch below from touching it again.
                bool _status = false;

                // No stored language data at all, so all four entries are built from scratch. Each
                // entry receives the same six text fields, so right after seeding every language
                // shows the original text.
                if (_item.languagesInformation == null)
                {
                    _status = true;
                    // Entries go in as English, French, Italian, German, which is the order they
                    // end up in data.
                    basisGruppenLanguages _sets = new basisGruppenLanguages();
                    basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                    _tmpSet.language = languageChoise.languages.english;
                    _tmpSet.additionalInformation = _item.additionalInformation;
                    _tmpSet.Beschreibung = _item.Beschreibung;
                    _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                    _tmpSet.Keywords = _item.Keywords;
                    _tmpSet.MetaDescription = _item.MetaDescription;
                    _tmpSet.videoHeadline = _item.videoHeadline;
                    _sets.data.Add(_tmpSet);
                    _tmpSet = new basisGruppenLanguageItem();
                    _tmpSet.language = languageChoise.languages.francaise;
                    _tmpSet.additionalInformation = _item.additionalInformation;
                    _tmpSet.Beschreibung = _item.Beschreibung;
                    _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                    _tmpSet.Keywords = _item.Keywords;
                    _tmpSet.MetaDescription = _item.MetaDescription;
                    _tmpSet.videoHeadline = _item.videoHeadline;
                    _sets.data.Add(_tmpSet);
                    _tmpSet = new basisGruppenLanguageItem();
                    _tmpSet.language = languageChoise.languages.italiano;
                    _tmpSet.additionalInformation = _item.additionalInformation;
                    _tmpSet.Beschreibung = _item.Beschreibung;
                    _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                    _tmpSet.Keywords = _item.Keywords;
                    _tmpSet.MetaDescription = _item.MetaDescription;
                    _tmpSet.videoHeadline = _item.videoHeadline;
                    _sets.data.Add(_tmpSet);
                    _tmpSet = new basisGruppenLanguageItem();
                    _tmpSet.language = languageChoise.languages.deutsch;
                    _tmpSet.additionalInformation = _item.additionalInformation;
                    _tmpSet.Beschreibung = _item.Beschreibung;
                    _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                    _tmpSet.Keywords = _item.Keywords;
                    _tmpSet.MetaDescription = _item.MetaDescription;
                    _tmpSet.videoHeadline = _item.videoHeadline;
                    _sets.data.Add(_tmpSet);
                    // setINITLanguage takes the whole holder. The item is then saved and the unit
                    // of work committed for this item alone rather than once after the loop.
                    _item.setINITLanguage(_sets);
                    _item.Save();
                    uow.CommitChanges();
                }

                // Fill-up branch for items that already carry language data with fewer than four
                // entries. The single & evaluates both sides, so getLanguages is read even when
                // _status is true, and only the !_status test keeps a just-seeded item out.
                // Example: stored entries English and Deutsch give Count 2, so French and Italian
                // are added below and the set ends with four entries. An item holding four entries
                // is skipped, even when one language appears twice and another is absent.
                if (_item.getLanguages.data.Count < 4 & !_status)
                {
                    // _currData is the holder that receives missing entries and is written back
                    // through setINITLanguage, while the presence checks below read getLanguages
                    // again.
                    basisGruppenLanguages _currData = _item.getLanguages;
                    // Adds an English entry only when none is present, so any existing English
                    // texts are kept as they are.
                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                    {
                        basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                        _tmpSet.language = languageChoise.languages.english;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    // French follows the same rule: if absent, it gets an untranslated copy of the
                    // item's texts.
                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                    {
                        basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                        _tmpSet.language = languageChoise.languages.francaise;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    // Italian, same rule: added only when no Italian entry exists yet.
                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                    {
                        basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                        _tmpSet.language = languageChoise.languages.italiano;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    // German, same rule; a German entry that already exists keeps its texts.
                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                    {
                        basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                        _tmpSet.language = languageChoise.languages.deutsch;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1)
                    {
                        var _tmpSet = _item.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                        _tmpSet.language = languageChoise.languages.deutsch;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    // The extended holder replaces the stored language data, and the item is saved
                    // and committed on its own.
                    _item.setINITLanguage(_currData);
                    _item.Save();
                    uow.CommitChanges();
                }
            }
            // Cleared once every item in the query has been processed.
            languageChoise.loadOriginalValues = false;
        }

        /// <summary>
        /// Runs the same two branches as the copying variant, but a brand-new set gets English,
        /// French and Italian texts from translation. For each item that costs five plain-text
        /// calls through TranslateOriginalTexts plus one HTML request per language for the
        /// formatted description. The API key comes from the shared application properties, and the
        /// TranslateService built from it backs the cloud client used for the HTML requests.
        /// </summary>
        public static void setInitLanguageBasisGroupsKursCategoryAutoTranslate(UnitOfWork uow)
        {
            // Translate Service Google Translate
            var apiTranslationClient = new TranslateService(new BaseClientService.Initializer()
            {
                ApiKey = publicProperties.Instance().PropertiesClass.GoogleTranslateAPIKey
            });

            // Create the client.
            var cloudTranslateClient = new Google.Cloud.Translation.V2.TranslationClientImpl(apiTranslationClient);

            // The flag is raised only after both translation clients are built, so a failure while
            // creating them leaves it unchanged.
            languageChoise.loadOriginalValues = true;
            var _query = new XPQuery<tblCourseCategory>(uow);
            foreach (tblCourseCategory _item in _query)
            {
                // As in the copying variant, this marks an item rebuilt in this pass so the
                // fill-up branch skips it.
                bool _status = false;

                // Unlike the copying variant, an item whose stored holder exists but has no
                // entries is rebuilt in full as well. The || keeps getLanguages from being read
                // when languagesInformation is null.
                if (_item.languagesInformation == null || _item.getLanguages.data.Count == 0 )
                {
                    _status = true;
                    basisGruppenLanguages _sets = new basisGruppenLanguages();
                    basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                    _tmpSet.language = languageChoise.languages.english;
                    // Plain text fields go through the TranslateOriginalTexts extension with a
                    // target code, while the formatted description takes the separate HTML path
                    // below.
                    _tmpSet.additionalInformation = _item.additionalInformation.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    _tmpSet.Beschreibung = _item.Beschreibung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    // The formatted description is stored as RTF. Setting RtfText and reading
                    // HtmlText converts it to HTML for TranslateHtml; writing HtmlText back and
                    // reading RtfText turns the translated result into RTF again.
                    DevExpress.XtraRichEdit.RichEditDocumentServer _richEditHelper = new DevExpress.XtraRichEdit.RichEditDocumentServer();
                    _richEditHelper.RtfText = _item.BeschreibungsTextFormatiert;
                    Dictionary<string, string> bilderliste = new Dictionary<string, string>();
                    // ReplaceAllImageNodes returns a changed HTML string and fills bilderliste.
                    // That same dictionary is handed to ReplaceFooWithImageNodes together with the
                    // translated text, so the two calls must stay paired on one bilderliste.
                    var _newString = ReplaceAllImageNodes(_richEditHelper.HtmlText, out bilderliste);
                    // Only the target language is given, so the service detects the source
                    // language itself.
                    var _returnTranslations = cloudTranslateClient.TranslateHtml(_newString, "en");
                    _richEditHelper.HtmlText = ReplaceFooWithImageNodes(_returnTranslations.TranslatedText, bilderliste);
                    _tmpSet.BeschreibungsTextFormatiert = _richEditHelper.RtfText;
                    // Back to plain text: keywords, meta description and video headline are
                    // translated one field at a time.
                    _tmpSet.Keywords = _item.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    _tmpSet.MetaDescription = _item.MetaDescription.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    _tmpSet.videoHeadline = _item.videoHeadline.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    _sets.data.Add(_tmpSet);
                    _tmpSet = new basisGruppenLanguageItem();
                    _tmpSet.language = languageChoise.languages.francaise;
                    _tmpSet.additionalInformation = _item.additionalInformation.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    _tmpSet.Beschreibung = _item.Beschreibung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    // A fresh document server and dictionary for French keep it from reusing the
                    // English conversion or image list. Each language starts again from the stored
                    // RTF, not from the English result.
                    _richEditHelper = new DevExpress.XtraRichEdit.RichEditDocumentServer();
                    _richEditHelper.RtfText = _item.BeschreibungsTextFormatiert;
                    bilderliste = new Dictionary<string, string>();
                    var _newString2 = ReplaceAllImageNodes(_richEditHelper.HtmlText, out bilderliste);
                    // Same HTML round trip, with target code fr.
                    var _returnTranslations2 = cloudTranslateClient.TranslateHtml(_newString2, "fr");
                    _richEditHelper.HtmlText = ReplaceFooWithImageNodes(_returnTranslations2.TranslatedText, bilderliste);
                    _tmpSet.BeschreibungsTextFormatiert = _richEditHelper.RtfText;
                    _tmpSet.Keywords = _item.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    _tmpSet.MetaDescription = _item.MetaDescription.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    _tmpSet.videoHeadline = _item.videoHeadline.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    _sets.data.Add(_tmpSet);
                    _tmpSet = new basisGruppenLanguageItem();
                    _tmpSet.language = languageChoise.languages.italiano;
                    _tmpSet.additionalInformation = _item.additionalInformation.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    _tmpSet.Beschreibung = _item.Beschreibung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    // Italian repeats the round trip from the stored RTF, with target code it.
                    _richEditHelper = new DevExpress.XtraRichEdit.RichEditDocumentServer();
                    _richEditHelper.RtfText = _item.BeschreibungsTextFormatiert;
                    bilderliste = new Dictionary<string, string>();
                    var _newString3 = ReplaceAllImageNodes(_richEditHelper.HtmlText, out bilderliste);
                    var _returnTranslations3 = cloudTranslateClient.TranslateHtml(_newString3, "it");
                    _richEditHelper.HtmlText = ReplaceFooWithImageNodes(_returnTranslations3.TranslatedText, bilderliste);
                    _tmpSet.BeschreibungsTextFormatiert = _richEditHelper.RtfText;
                    _tmpSet.Keywords = _item.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    _tmpSet.MetaDescription = _item.MetaDescription.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    _tmpSet.videoHeadline = _item.videoHeadline.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    _sets.data.Add(_tmpSet);
                    // German keeps the stored texts exactly, without any translation call.
                    _tmpSet = new basisGruppenLanguageItem();
                    _tmpSet.language = languageChoise.languages.deutsch;
                    _tmpSet.additionalInformation = _item.additionalInformation;
                    _tmpSet.Beschreibung = _item.Beschreibung;
                    _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                    _tmpSet.Keywords = _item.Keywords;
                    _tmpSet.MetaDescription = _item.MetaDescription;
                    _tmpSet.videoHeadline = _item.videoHeadline;
                    _sets.data.Add(_tmpSet);
                    _tmpSet = new basisGruppenLanguageItem();
                    _tmpSet.language = languageChoise.languages.deutsch;
                    _tmpSet.additionalInformation = _item.additionalInformation;
                    _tmpSet.Beschreibung = _item.Beschreibung;
                    _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                    _tmpSet.Keywords = _item.Keywords;
                    _tmpSet.MetaDescription = _item.MetaDescription;
                    _tmpSet.videoHeadline = _item.videoHeadline;
                    // The German entry has already been added just above, so this check finds one
                    // and the second German set is not added.
                    if (!_sets.data.Any(x => x.language == languageChoise.languages.deutsch))
                        _sets.data.Add(_tmpSet);
                    // The holder now has four entries, three translated and the German original.
                    // The item is saved and committed per item, so items translated before a
                    // failed service call stay written.
                    _item.setINITLanguage(_sets);
                    _item.Save();
                    uow.CommitChanges();
                }

                // Same fill-up path as in setInitLanguageBasisGroupsKursCategory: missing
                // languages get untranslated copies of the item texts, so only completely new sets
                // receive machine translations.
                if (_item.getLanguages.data.Count < 4 & !_status)
                {
                    // _currData is extended and written back, while each check reads getLanguages
                    // afresh.
                    basisGruppenLanguages _currData = _item.getLanguages;
                    // English is added only when absent, copied from the original texts.
                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                    {
                        basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                        _tmpSet.language = languageChoise.languages.english;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    // French is added only when absent, copied without translation.
                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                    {
                        basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                        _tmpSet.language = languageChoise.languages.francaise;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    // Italian is added only when absent, copied without translation.
                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                    {
                        basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                        _tmpSet.language = languageChoise.languages.italiano;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    // German is added only when absent, from the stored texts.
                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                    {
                        basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                        _tmpSet.language = languageChoise.languages.deutsch;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1)
                    {
                        var _tmpSet = _item.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                        _tmpSet.language = languageChoise.languages.deutsch;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    // Writes the extended holder back, then saves and commits this item.
                    _item.setINITLanguage(_currData);
                    _item.Save();
                    uow.CommitChanges();
                }
            }
            // Cleared after the last item, matching the copying variant.
            languageChoise.loadOriginalValues = false;
        }

        /// <summary>
        /// Same procedure as setInitLanguageBasisGroupsKursCategory, run over tblKursGruppen
        /// records instead of course categories. It copies the same six text fields into the same
        /// holder types, so both tables get language entries in the same order and form.
        /// </summary>
        public static void setInitLanguageBasisGroupsKursGruppen(UnitOfWork uow)
        {
            // Raised for the whole loop over course groups and reset once the loop finishes.
            languageChoise.loadOriginalValues = true;
            // Loads course groups through the caller's unit of work, so the commits below apply to
            // that session.
            var _query = new XPQuery<tblKursGruppen>(uow);
            foreach (tblKursGruppen _item in _query)
            {
                // Set when this group receives a full set, so the fill-up branch leaves it alone.
                bool _status = false;

                // A group with no language data gets all four entries, each holding the original
                // untranslated texts.
                if (_item.languagesInformation == null)
                {
                    _status = true;
                    // New holder filled in the order English, French, Italian, German.
                    basisGruppenLanguages _sets = new basisGruppenLanguages();
                    basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                    _tmpSet.language = languageChoise.languages.english;
                    _tmpSet.additionalInformation = _item.additionalInformation;
                    _tmpSet.Beschreibung = _item.Beschreibung;
                    _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                    _tmpSet.Keywords = _item.Keywords;
                    _tmpSet.MetaDescription = _item.MetaDescription;
                    _tmpSet.videoHeadline = _item.videoHeadline;
                    _sets.data.Add(_tmpSet);
                    _tmpSet = new basisGruppenLanguageItem();
                    _tmpSet.language = languageChoise.languages.francaise;
                    _tmpSet.additionalInformation = _item.additionalInformation;
                    _tmpSet.Beschreibung = _item.Beschreibung;
                    _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                    _tmpSet.Keywords = _item.Keywords;
                    _tmpSet.MetaDescription = _item.MetaDescription;
                    _tmpSet.videoHeadline = _item.videoHeadline;
                    _sets.data.Add(_tmpSet);
                    _tmpSet = new basisGruppenLanguageItem();
                    _tmpSet.language = languageChoise.languages.italiano;
                    _tmpSet.additionalInformation = _item.additionalInformation;
                    _tmpSet.Beschreibung = _item.Beschreibung;
                    _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                    _tmpSet.Keywords = _item.Keywords;
                    _tmpSet.MetaDescription = _item.MetaDescription;
                    _tmpSet.videoHeadline = _item.videoHeadline;
                    _sets.data.Add(_tmpSet);
                    _tmpSet = new basisGruppenLanguageItem();
                    _tmpSet.language = languageChoise.languages.deutsch;
                    _tmpSet.additionalInformation = _item.additionalInformation;
                    _tmpSet.Beschreibung = _item.Beschreibung;
                    _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                    _tmpSet.Keywords = _item.Keywords;
                    _tmpSet.MetaDescription = _item.MetaDescription;
                    _tmpSet.videoHeadline = _item.videoHeadline;
                    _sets.data.Add(_tmpSet);
                    // Stores the full set, then saves and commits this group before moving to the
                    // next.
                    _item.setINITLanguage(_sets);
                    _item.Save();
                    uow.CommitChanges();
                }

                // Groups that already hold four or more entries pass through untouched. Those with
                // fewer get only the languages that cannot be found; for example a group holding
                // only French gets English, Italian and German added.
                if (_item.getLanguages.data.Count < 4 & !_status)
                {
                    // The holder extended below and passed back to setINITLanguage.
                    basisGruppenLanguages _currData = _item.getLanguages;
                    // English is added only when no English entry exists.
                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                    {
                        basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                        _tmpSet.language = languageChoise.languages.english;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    // French is added only when missing, as an untranslated copy.
                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                    {
                        basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                        _tmpSet.language = languageChoise.languages.francaise;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    // Italian is added only when missing, as an untranslated copy.
                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                    {
                        basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                        _tmpSet.language = languageChoise.languages.italiano;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    // German is added only when missing, from the stored texts.
                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                    {
                        basisGruppenLanguageItem _tmpSet = new basisGruppenLanguageItem();
                        _tmpSet.language = languageChoise.languages.deutsch;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    if (_item.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1)
                    {
                        var _tmpSet = _item.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                        _tmpSet.language = languageChoise.languages.deutsch;
                        _tmpSet.additionalInformation = _item.additionalInformation;
                        _tmpSet.Beschreibung = _item.Beschreibung;
                        _tmpSet.BeschreibungsTextFormatiert = _item.BeschreibungsTextFormatiert;
                        _tmpSet.Keywords = _item.Keywords;
                        _tmpSet.MetaDescription = _item.MetaDescription;
                        _tmpSet.videoHeadline = _item.videoHeadline;
                        _currData.data.Add(_tmpSet);
                    }

                    // Writes the completed holder back and commits the group right away.
                    _item.setINITLanguage(_currData);
                    _item.Save();
                    uow.CommitChanges();
                }
            }
            // Reset after all course groups have been handled.
            languageChoise.loadOriginalValues = false;
        }

        #endregion
    }
}
