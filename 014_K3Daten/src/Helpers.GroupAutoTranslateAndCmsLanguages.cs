/*
 * Two one-off migrations walk every course-group row and every CMS row in a UnitOfWork and give
 * each one a per-language list with English, French, Italian and German entries. A course group
 * with no language data gets machine-translated English, French and Italian entries from the
 * Google Translate v2 API, plus two German entries copied from the row. Plain fields go through
 * TranslateOriginalTexts, while the formatted RTF description is converted to HTML with DevExpress
 * RichEdit, translated and converted back. CMS rows get four entries that copy the row's own
 * fields untranslated. Rows that already hold a list with fewer than four items are topped up with
 * untranslated copies of the row's fields for each missing language. Both methods set the static
 * languageChoise.loadOriginalValues flag before the loop, clear it afterwards, and commit the unit
 * of work after each changed row.
 */
using DevExpress.Xpo;
using DevExpress.XtraRichEdit;
using Google.Apis.Services;
using Google.Cloud.Translation.V2;
using MITETOR.classes;
using System;
using System.Linq;

namespace K3Daten
{
    public partial class Helpers
    {


        //INIT UMSTELLUNG LANGUAGES
        public static void setInitLanguageBasisGroupsKursGruppenAutoTranslate(UnitOfWork uow)
        {
            // The Translate v2 service is authenticated only with an API key read from the shared
            // properties singleton. One service and one client are built once and reused for every
            // group and every language below.
            var service = new Google.Apis.Translate.v2.TranslateService(new BaseClientService.Initializer
            {
                ApiKey = publicProperties.Instance().PropertiesClass.GoogleTranslateAPIKey
            }
             );


            // TranslationClientImpl wraps the already configured service, so the TranslateHtml
            // calls below use the same API key.
            var client = new TranslationClientImpl(service);

            // The flag is static and is also set by setInitLanguageCMSSystem. It stays set for
            // every field read inside the loop and is cleared at the end of the method.
            languageChoise.loadOriginalValues = true; // fragt originaltexte ab

            // The query covers all tblKursGruppen rows visible to this unit of work. Changes are
            // committed per row inside the loop, so rows finished before an exception stay saved.
            XPQuery<tblKursGruppen> kursGruppen = new XPQuery<tblKursGruppen>(uow);
            foreach ( tblKursGruppen kursGruppe in kursGruppen )
            {
                // done marks a row that the initial branch handled, so the top-up branch below
                // does not run on it in the same pass.
                bool done = false;

                // A row counts as uninitialised when its language data is null or its list is
                // empty. Because of the short-circuiting ||, getLanguages is read only when
                // languagesInformation is not null.
                if ( kursGruppe.languagesInformation == null || kursGruppe.getLanguages.data.Count == 0 )
                {
                    //kurs also noch nicht initialisiert? > deutsch initialisieren 
                    done = true;// update flag

                    // Items are added in the order English, French, Italian, German, German. A
                    // freshly initialised group therefore ends up with five entries, two of them
                    // German.
                    basisGruppenLanguages langStrct = new basisGruppenLanguages();

                    #region Englisch
                    // englisch
                    basisGruppenLanguageItem englishLanguage = new basisGruppenLanguageItem();
                    englishLanguage.language = languageChoise.languages.english;

                    {
                        // Plain text fields go through the TranslateOriginalTexts extension with
                        // the target enum. The row's own source field is not reassigned; only the
                        // returned string is stored in the item.
                        englishLanguage.additionalInformation = kursGruppe.additionalInformation.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                        englishLanguage.Beschreibung = kursGruppe.Beschreibung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                        // hack für langversion rechteckige bilder und html silben getrennt  zum verhindern

                        RichEditDocumentServer mail = new RichEditDocumentServer();
                        // Loading the stored RTF into a RichEditDocumentServer lets the code read
                        // the same content back as HTML through HtmlText. Each language builds its
                        // own server from the row's untouched RTF, so one translation is never fed
                        // into the next.
                        mail.RtfText = kursGruppe.BeschreibungsTextFormatiert;

                        System.Collections.Generic.Dictionary<string, string> dictBildacb;
                        // ReplaceAllImageNodes returns the HTML to send and fills the dictionary
                        // via out. That dictionary must go unchanged to ReplaceFooWithImageNodes
                        // together with the translated text from this same call, which is why each
                        // language block declares its own.
                        string fooLangtextNochmmm = ReplaceAllImageNodes(mail.HtmlText, out dictBildacb);

                        // TranslateHtml gets a null source language, so the service detects the
                        // language itself. The markup is sent along, and only TranslatedText from
                        // the result is used.
                        var translationResult = client.TranslateHtml(fooLangtextNochmmm, "en", null);
                        // Assigning HtmlText replaces the server's document with the translated
                        // HTML. Reading RtfText on the next line converts it back to RTF, the
                        // format the item stores.
                        mail.HtmlText = ReplaceFooWithImageNodes(translationResult.TranslatedText, dictBildacb);
                        englishLanguage.BeschreibungsTextFormatiert = mail.RtfText;

                        englishLanguage.Keywords = kursGruppe.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                        englishLanguage.MetaDescription = kursGruppe.MetaDescription.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                        englishLanguage.videoHeadline = kursGruppe.videoHeadline.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    }
                    // The item is added only after all six fields are filled. The group row itself
                    // is not changed until setINITLanguage below.
                    langStrct.data.Add(englishLanguage);
                    #endregion

                    #region Franzoesich
                    //franzö
                    basisGruppenLanguageItem frLanguage = new basisGruppenLanguageItem();
                    // French follows the same steps as English, with the fr enum target and the
                    // "fr" code for TranslateHtml. The enum value and the string code must name
                    // the same language.
                    frLanguage.language = languageChoise.languages.francaise;

                    {
                        frLanguage.additionalInformation = kursGruppe.additionalInformation.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                        frLanguage.Beschreibung = kursGruppe.Beschreibung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);

                        // hack für langversion rechteckige bilder und html silben getrennt  zum verhindern

                        RichEditDocumentServer mail = new RichEditDocumentServer();
                        mail.RtfText = kursGruppe.BeschreibungsTextFormatiert;

                        System.Collections.Generic.Dictionary<string, string> dictBild;
                        string fooLangtextNochmmm = ReplaceAllImageNodes(mail.HtmlText, out dictBild);

                        var translationResult = client.TranslateHtml(fooLangtextNochmmm, "fr", null);
                        mail.HtmlText = ReplaceFooWithImageNodes(translationResult.TranslatedText, dictBild);
                        frLanguage.BeschreibungsTextFormatiert = mail.RtfText;

                        frLanguage.Keywords = kursGruppe.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                        frLanguage.MetaDescription = kursGruppe.MetaDescription.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                        frLanguage.videoHeadline = kursGruppe.videoHeadline.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    }
                    langStrct.data.Add(frLanguage);
                    #endregion
                    #region Italienisch
                    //Italienisch
                    basisGruppenLanguageItem itLanguage = new basisGruppenLanguageItem();
                    // Italian mirrors the French block, using the it target and the "it" code.
                    itLanguage.language = languageChoise.languages.italiano;

                    {
                        itLanguage.additionalInformation = kursGruppe.additionalInformation.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                        itLanguage.Beschreibung = kursGruppe.Beschreibung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);

                        // hack für langversion rechteckige bilder und html silben getrennt  zum verhindern

                        RichEditDocumentServer mail = new RichEditDocumentServer();
                        mail.RtfText = kursGruppe.BeschreibungsTextFormatiert;

                        System.Collections.Generic.Dictionary<string, string> dictBild;
                        string fooLangtextNochmmm= ReplaceAllImageNodes(mail.HtmlText, out dictBild);

                        var translationResult = client.TranslateHtml(fooLangtextNochmmm, "it", null);
                        mail.HtmlText = ReplaceFooWithImageNodes(translationResult.TranslatedText, dictBild);
                        itLanguage.BeschreibungsTextFormatiert = mail.RtfText;

                        itLanguage.Keywords = kursGruppe.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                        itLanguage.MetaDescription = kursGruppe.MetaDescription.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                        itLanguage.videoHeadline = kursGruppe.videoHeadline.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    }
                    langStrct.data.Add(itLanguage);
                    #endregion

                    #region Deutsch
                    // deutsch
                    basisGruppenLanguageItem deLanguage = new basisGruppenLanguageItem();
                    // German needs no translation, so every field, including the RTF description,
                    // is copied straight from the row.
                    deLanguage.language = languageChoise.languages.deutsch;

                    deLanguage.additionalInformation = kursGruppe.additionalInformation;
                    deLanguage.Beschreibung = kursGruppe.Beschreibung;
                    deLanguage.BeschreibungsTextFormatiert = kursGruppe.BeschreibungsTextFormatiert;
                    deLanguage.Keywords = kursGruppe.Keywords;
                    deLanguage.MetaDescription = kursGruppe.MetaDescription;
                    deLanguage.videoHeadline = kursGruppe.videoHeadline;

                    langStrct.data.Add(deLanguage);
                    #endregion

                    #region ZweiterDEUTSCH
                    //zweiter deutsch aus Kompatibilität
                    basisGruppenLanguageItem deLanguage2 = new basisGruppenLanguageItem();
                    // This item is identical to the first German one. With it the list holds five
                    // entries, which is also why the top-up check below (fewer than four) skips
                    // freshly initialised groups.
                    deLanguage2.language = languageChoise.languages.deutsch;

                    deLanguage2.additionalInformation = kursGruppe.additionalInformation;
                    deLanguage2.Beschreibung = kursGruppe.Beschreibung;
                    deLanguage2.BeschreibungsTextFormatiert = kursGruppe.BeschreibungsTextFormatiert;
                    deLanguage2.Keywords = kursGruppe.Keywords;
                    deLanguage2.MetaDescription = kursGruppe.MetaDescription;
                    deLanguage2.videoHeadline = kursGruppe.videoHeadline;

                    langStrct.data.Add(deLanguage2);
                    #endregion

                    // setINITLanguage receives the list only after every item is built. Save then
                    // marks the row and CommitChanges writes it, one commit per group.
                    kursGruppe.setINITLanguage(langStrct);
                    kursGruppe.Save();
                    uow.CommitChanges();

                }


                // This top-up branch runs only for rows not initialised in this pass whose list
                // has fewer than four items. Example: a list holding en and de (2 items) gets fr
                // and it appended, reaching 4. A list of 4 items such as en, en, de, de is left as
                // it is, because only the count is checked.
                if ( kursGruppe.getLanguages.data.Count < 4 && done == false )
                {
                    // ergänzt anhand von deutschem text alle vier sprachen wenn nicht vorhanden, aber zumindestens einer bereits codiert ist
                    basisGruppenLanguages langStrct = kursGruppe.getLanguages;
                    // Each missing language gets an untranslated copy of the row's current fields,
                    // and no Translate call happens in this branch. Items already present are not
                    // changed.
                    if ( kursGruppe.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0 )
                    {
                        basisGruppenLanguageItem englishLanguage = new basisGruppenLanguageItem();
                        englishLanguage.language = languageChoise.languages.english;
                        englishLanguage.additionalInformation = kursGruppe.additionalInformation;
                        englishLanguage.Beschreibung = kursGruppe.Beschreibung;
                        englishLanguage.BeschreibungsTextFormatiert = kursGruppe.BeschreibungsTextFormatiert;
                        englishLanguage.Keywords = kursGruppe.Keywords;
                        englishLanguage.MetaDescription = kursGruppe.MetaDescription;
                        englishLanguage.videoHeadline = kursGruppe.videoHeadline;
                        langStrct.data.Add(englishLanguage);
                    }

                    if ( kursGruppe.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0 )
                    {

                        basisGruppenLanguageItem frLanguage = new basisGruppenLanguageItem();
                        frLanguage.language = languageChoise.languages.francaise;
                        frLanguage.additionalInformation = kursGruppe.additionalInformation;
                        frLanguage.Beschreibung = kursGruppe.Beschreibung;
                        frLanguage.BeschreibungsTextFormatiert = kursGruppe.BeschreibungsTextFormatiert;
                        frLanguage.Keywords = kursGruppe.Keywords;
                        frLanguage.MetaDescription = kursGruppe.MetaDescription;
                        frLanguage.videoHeadline = kursGruppe.videoHeadline;
                        langStrct.data.Add(frLanguage);
                    }

                    if ( kursGruppe.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0 )
                    {
                        basisGruppenLanguageItem itLanguage = new basisGruppenLanguageItem();
                        itLanguage.language = languageChoise.languages.italiano;
                        itLanguage.additionalInformation = kursGruppe.additionalInformation;
                        itLanguage.Beschreibung = kursGruppe.Beschreibung;
                        itLanguage.BeschreibungsTextFormatiert = kursGruppe.BeschreibungsTextFormatiert;
                        itLanguage.Keywords = kursGruppe.Keywords;
                        itLanguage.MetaDescription = kursGruppe.MetaDescription;
                        itLanguage.videoHeadline = kursGruppe.videoHeadline;
                        langStrct.data.Add(itLanguage);
                    }

                    // German is added only when no German item exists yet.
                    if ( kursGruppe.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0 )
                    {
                        basisGruppenLanguageItem deLanguage = new basisGruppenLanguageItem();
                        deLanguage.language = languageChoise.languages.deutsch;
                        deLanguage.additionalInformation = kursGruppe.additionalInformation;
                        deLanguage.Beschreibung = kursGruppe.Beschreibung;
                        deLanguage.BeschreibungsTextFormatiert = kursGruppe.BeschreibungsTextFormatiert;
                        deLanguage.Keywords = kursGruppe.Keywords;
                        deLanguage.MetaDescription = kursGruppe.MetaDescription;
                        deLanguage.videoHeadline = kursGruppe.videoHeadline;
                        langStrct.data.Add(deLanguage);
                    }
                    if ( kursGruppe.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1 )
                    {
                        //aus kompatibilitätsgründen doppelte deutsche Sprache
                        var deLanguage = kursGruppe.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                        deLanguage.language = languageChoise.languages.deutsch;
                        deLanguage.additionalInformation = kursGruppe.additionalInformation;
                        deLanguage.Beschreibung = kursGruppe.Beschreibung;
                        deLanguage.BeschreibungsTextFormatiert = kursGruppe.BeschreibungsTextFormatiert;
                        deLanguage.Keywords = kursGruppe.Keywords;
                        deLanguage.MetaDescription = kursGruppe.MetaDescription;
                        deLanguage.videoHeadline = kursGruppe.videoHeadline;
                        langStrct.data.Add(deLanguage);
                    }
                    // The list taken from getLanguages and extended here is passed back through
                    // setINITLanguage and committed, just as in the initial branch.
                    kursGruppe.setINITLanguage(langStrct);
                    kursGruppe.Save();
                    uow.CommitChanges();
                }

            }// umgestellt


            // Clears the shared flag once every row has been visited.
            languageChoise.loadOriginalValues = false; // deaktiv.


        }



        /// <summary>
        /// Walks every tblCMS row the same way as the course-group migration, but copies the page
        /// fields into each language item without calling any translation service.
        /// </summary>
        public static void setInitLanguageCMSSystem(UnitOfWork uow)
        {
            // Sets the same static flag as the course-group migration for the length of the loop.
            languageChoise.loadOriginalValues = true; // fragt originaltexte ab


            XPQuery<tblCMS> CMS = new XPQuery<tblCMS>(uow);
            foreach ( tblCMS cms in CMS )
            {
                // done keeps a page initialised in this pass out of the top-up branch.
                bool done = false;

                // Unlike course groups, only a null languagesInformation triggers initialisation.
                // A page with an empty list falls through to the top-up branch, which adds all
                // four languages.
                if ( cms.languagesInformation == null )
                {
                    //cms also noch nicht initialisiert > deutsch 
                    done = true;// update flag

                    // The initial list for a page has four items (English, French, Italian,
                    // German) with no second German entry. Since the top-up branch needs fewer
                    // than four, a fresh page is not touched again.
                    CMSLanguages langStrct = new CMSLanguages();

                    // only for other use and for remapinng versions of undecided datat..
                    // preserve orig
                    cms.FormatierterTextEN = cms.FormatierterText;

                        // FormatierterText was copied into FormatierterTextEN just above, so that
                        // copy goes into the first commit below.
                        CMSLanguageItems englishLanguage = new CMSLanguageItems();
                        englishLanguage.language = languageChoise.languages.english;
                        englishLanguage.Ueberschrift = cms.Ueberschrift;
                        englishLanguage.Keywords = cms.Keywords;
                        englishLanguage.MetaDescription = cms.MetaDescription;
                        englishLanguage.Text = cms.Text;
                        englishLanguage.specialFilterParameter = cms.specialFilterParameter;
                        langStrct.data.Add(englishLanguage);
                        // This save and commit persist the page with its FormatierterTextEN copy.
                        // The English item exists only in langStrct until setINITLanguage runs.
                        cms.Save();
                        uow.CommitChanges();

                        // The French, Italian and German items copy the same five fields. After
                        // each one, FormatierterText is copied into the matching
                        // FormatierterTextFR, IT or DE field and the page is saved and committed
                        // again.
                        CMSLanguageItems frLanguage = new CMSLanguageItems();
                        frLanguage.language = languageChoise.languages.francaise;
                        frLanguage.Ueberschrift = cms.Ueberschrift;
                        frLanguage.Keywords = cms.Keywords;
                        frLanguage.MetaDescription = cms.MetaDescription;
                        frLanguage.Text = cms.Text;
                        frLanguage.specialFilterParameter = cms.specialFilterParameter;
                        langStrct.data.Add(frLanguage);

                        // only for other use and for remapinng versions of undecided datat..
                        // preserve orig
                        cms.FormatierterTextFR = cms.FormatierterText;



                        cms.Save();
                        uow.CommitChanges();



                        CMSLanguageItems itLanguage = new CMSLanguageItems();
                        itLanguage.language = languageChoise.languages.italiano;
                        itLanguage.Ueberschrift = cms.Ueberschrift;
                        itLanguage.Keywords = cms.Keywords;
                        itLanguage.MetaDescription = cms.MetaDescription;
                        itLanguage.Text = cms.Text;
                        itLanguage.specialFilterParameter = cms.specialFilterParameter;
                        langStrct.data.Add(itLanguage);
                        // only for other use and for remapinng versions of undecided datat..
                        // preserve orig
                        cms.FormatierterTextIT = cms.FormatierterText;



                        cms.Save();
                        uow.CommitChanges();



                        // German is the last item. Once this block ends, all four FormatierterText
                        // copies hold the same source text.
                        CMSLanguageItems deLanguage = new CMSLanguageItems();
                        deLanguage.language = languageChoise.languages.deutsch;
                        deLanguage.Ueberschrift = cms.Ueberschrift;
                        deLanguage.Keywords = cms.Keywords;
                        deLanguage.MetaDescription = cms.MetaDescription;
                        deLanguage.Text = cms.Text;
                        deLanguage.specialFilterParameter = cms.specialFilterParameter;
                        langStrct.data.Add(deLanguage);
                        // only for other use and for remapinng versions of undecided datat..
                        // preserve orig
                        cms.FormatierterTextDE = cms.FormatierterText;



                        // The list is handed over only here, after all four items are built, and
                        // this final commit stores it with the page.
                        cms.setINITLanguage(langStrct);
                        cms.Save();
                        uow.CommitChanges();



                }// end not inited cms 


                // This is the top-up for pages with an existing list of fewer than four items.
                // Example: a page listing only de gets en, fr and it appended in that order, each
                // a copy of the page fields, reaching four items.
                if ( cms.getLanguages.data.Count < 4 && done == false )
                {
                    // ergänzt anhand von deutschem text alle vier sprachen wenn nicht vorhanden, aber zumindestens einer bereits codiert ist
                    CMSLanguages langStrct = cms.getLanguages;
                    // Each language is checked against the list as read through getLanguages, and
                    // items already present stay as they are.
                    if ( cms.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0 )
                    {
                        CMSLanguageItems englishLanguage = new CMSLanguageItems();
                        englishLanguage.language = languageChoise.languages.english;
                        englishLanguage.Ueberschrift = cms.Ueberschrift;
                        englishLanguage.Keywords = cms.Keywords;
                        englishLanguage.MetaDescription = cms.MetaDescription;
                        englishLanguage.Text = cms.Text;
                        englishLanguage.specialFilterParameter = cms.specialFilterParameter;

                        langStrct.data.Add(englishLanguage);
                    }

                    if ( cms.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0 )
                    {
                        CMSLanguageItems frLanguage = new CMSLanguageItems();
                        frLanguage.language = languageChoise.languages.francaise;
                        frLanguage.Ueberschrift = cms.Ueberschrift;
                        frLanguage.Keywords = cms.Keywords;
                        frLanguage.MetaDescription = cms.MetaDescription;
                        frLanguage.Text = cms.Text;
                        frLanguage.specialFilterParameter = cms.specialFilterParameter;

                        langStrct.data.Add(frLanguage);
                    }

                    if ( cms.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0 )
                    {
                        CMSLanguageItems itLanguage = new CMSLanguageItems();
                        itLanguage.language = languageChoise.languages.italiano;
                        itLanguage.Ueberschrift = cms.Ueberschrift;
                        itLanguage.Keywords = cms.Keywords;
                        itLanguage.MetaDescription = cms.MetaDescription;
                        itLanguage.Text = cms.Text;
                        itLanguage.specialFilterParameter = cms.specialFilterParameter;

                        langStrct.data.Add(itLanguage);
                    }

                    if ( cms.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0 )
                    {
                        CMSLanguageItems deLanguage = new CMSLanguageItems();
                        deLanguage.language = languageChoise.languages.deutsch;
                        deLanguage.Ueberschrift = cms.Ueberschrift;
                        deLanguage.Keywords = cms.Keywords;
                        deLanguage.MetaDescription = cms.MetaDescription;
                        deLanguage.Text = cms.Text;
                        deLanguage.specialFilterParameter = cms.specialFilterParameter;

                        langStrct.data.Add(deLanguage);
                    }
                    if ( cms.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1 )
                    {
                        //aus kompatibilitätsgründen doppelte deutsche Sprache
                        var deLanguage = cms.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                        deLanguage.language = languageChoise.languages.deutsch;
                        deLanguage.Ueberschrift = cms.Ueberschrift;
                        deLanguage.Keywords = cms.Keywords;
                        deLanguage.MetaDescription = cms.MetaDescription;
                        deLanguage.Text = cms.Text;
                        deLanguage.specialFilterParameter = cms.specialFilterParameter;

                        langStrct.data.Add(deLanguage);
                    }
                    // The extended list goes back through setINITLanguage and is committed once
                    // per page.
                    cms.setINITLanguage(langStrct);
                    cms.Save();
                    uow.CommitChanges();
                }

            }
            // Clears the shared flag after the last page.
            languageChoise.loadOriginalValues = false; // deaktiv.


        }


    }
}
