/*
 * Creates and completes per-language copies of text fields for participants and agenda items, so
 * that a record gets entries for English, French, Italian and German. The bulk participant routine
 * translates rich-text notes through the Google Translate API. Each RTF note is exported as HTML
 * and its image nodes are swapped out by ReplaceAllImageNodes. The HTML is then translated, and
 * ReplaceFooWithImageNodes restores the images from the returned map. The single-record routines
 * for a participant and for the two agenda editor types copy the source fields into all four
 * entries without translating. Every routine raises the static languageChoise.loadOriginalValues
 * flag on entry and lowers it at the end, and first builds a full set when none is stored, then
 * adds entries for missing languages when fewer than four are present.
 */
using DevExpress.XtraRichEdit;
using Google.Apis.Translate.v2;
using Google.Apis.Services;
using Google.Cloud.Translation.V2;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DevExpress.Xpo;
using MITETOR.classes;
using DevExpress.XtraRichEdit.API.Native;
using System.ComponentModel.Design;

namespace K3Daten
{
    public partial class Helpers
    {
        /// <summary>
        /// Translates the notes and qualifications of every participant that has no stored language
        /// information into English, French and Italian, and keeps German as the source text. It
        /// saves and commits through the given unit of work after each participant.
        /// </summary>
        public static void setInitLanguageParticipantsAutoTranslate(UnitOfWork uow)
        {
            // The API key comes from the shared properties singleton, and every TranslateHtml call
            // below is a request to the translation service made with this key.
            var service = new TranslateService(new BaseClientService.Initializer
            {
                ApiKey = publicProperties.Instance().PropertiesClass.GoogleTranslateAPIKey
            });

            // One client serves all participants and languages in this run. It wraps the service
            // built above so that both share the same key.
            TranslationClientImpl client = new TranslationClientImpl(service);

            // The flag is static and shared, so anything else that reads participant fields during
            // this run sees it set until the reset at the end of the method.
            languageChoise.loadOriginalValues = true;

            // Only participants whose languagesInformation is null are selected. XPQuery runs the
            // query lazily, when the foreach below starts enumerating.
            var allParticipants = new XPQuery<tblTeilnehmer>(uow).Where(x => x.languagesInformation == null);
            foreach (var participants in allParticipants)
            {
                // Set when a full set is built here, so that the fill-in branch below cannot also
                // run for the same participant.
                bool updated = false;

                // A participant with no stored information, or with a stored but empty list, gets
                // a complete freshly translated set of four entries.
                if (participants.languagesInformation == null || participants.getLanguages.data.Count == 0)
                {
                    updated = true;


                    ParticipantsLanguages languageInfo = new ParticipantsLanguages();
                    ParticipantsLanguageItems languageItemEn = new ParticipantsLanguageItems();
                    languageItemEn.language = languageChoise.languages.english;
                    // The RTF note is loaded into a document server so that its HtmlText export
                    // can be sent to the HTML translation endpoint.
                    RichEditDocumentServer rtfNotizSonstiges = new RichEditDocumentServer();
                    rtfNotizSonstiges.RtfText = participants.NotizSonstiges;
                    Dictionary<string, string> d;
                    // Image nodes are replaced before translating so that their content is not
                    // sent to the service. The map returned in d is needed afterwards to put them
                    // back, so each HTML string must be restored with the map from its own call.
                    string html = ReplaceAllImageNodes(rtfNotizSonstiges.HtmlText, out d);
                    // No source language is passed, so the service detects it from the text. The
                    // target here is English.
                    var transResultNotizSonstiges = client.TranslateHtml(html, "en");
                    // The translated HTML has its images restored from d and is stored as the
                    // English note.
                    languageItemEn.NotizSonstiges = ReplaceFooWithImageNodes(transResultNotizSonstiges.TranslatedText, d);
                    // A new document server is used for the second note, so nothing from the first
                    // note's document carries over.
                    rtfNotizSonstiges = new RichEditDocumentServer();
                    rtfNotizSonstiges.RtfText = participants.NotizExtension;                    
                    // A fresh map is started for this note, because reusing the earlier one would
                    // pair its entries with the wrong HTML.
                    d = new Dictionary<string, string>();
                    html = ReplaceAllImageNodes(rtfNotizSonstiges.HtmlText, out d);
                    var transResultNotizExtension = client.TranslateHtml(html, "en");
                    languageItemEn.NotizExtension = ReplaceFooWithImageNodes(transResultNotizExtension.TranslatedText, d);
                    // The plain-text qualification fields go through the string extension with the
                    // English destination rather than through the HTML path used for the notes.
                    languageItemEn.Qualifikationen = participants.Qualifikationen.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    languageItemEn.QualifikationenZusatz = participants.QualifikationenZusatz.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    languageInfo.data.Add(languageItemEn);

                    // The French entry repeats the same RTF-to-HTML, image-swap, translate and
                    // restore steps with target "fr".
                    ParticipantsLanguageItems languageItemfr = new ParticipantsLanguageItems();
                    languageItemfr.language = languageChoise.languages.francaise;
                    rtfNotizSonstiges = new RichEditDocumentServer();
                    rtfNotizSonstiges.RtfText = participants.NotizSonstiges;
                    d = new Dictionary<string, string>();
                    html = ReplaceAllImageNodes(rtfNotizSonstiges.HtmlText, out d);
                    transResultNotizSonstiges = client.TranslateHtml(html, "fr");
                    languageItemfr.NotizSonstiges = ReplaceFooWithImageNodes(transResultNotizSonstiges.TranslatedText, d);
                    rtfNotizSonstiges = new RichEditDocumentServer();
                    rtfNotizSonstiges.RtfText = participants.NotizExtension;
                    d = new Dictionary<string, string>();
                    html = ReplaceAllImageNodes(rtfNotizSonstiges.HtmlText, out d);
                    transResultNotizExtension = client.TranslateHtml(html, "fr");
                    languageItemfr.NotizExtension = ReplaceFooWithImageNodes(transResultNotizExtension.TranslatedText, d);
                    languageItemfr.Qualifikationen = participants.Qualifikationen.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    languageItemfr.QualifikationenZusatz = participants.QualifikationenZusatz.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    languageInfo.data.Add(languageItemfr);

                    // The Italian entry repeats the same steps with target "it". So each
                    // participant costs six TranslateHtml calls in total: two notes for each of
                    // three languages.
                    ParticipantsLanguageItems languageItemIt = new ParticipantsLanguageItems();
                    languageItemIt.language = languageChoise.languages.italiano;
                    rtfNotizSonstiges = new RichEditDocumentServer();
                    rtfNotizSonstiges.RtfText = participants.NotizSonstiges;
                    d = new Dictionary<string, string>();
                    html = ReplaceAllImageNodes(rtfNotizSonstiges.HtmlText, out d);
                    transResultNotizSonstiges = client.TranslateHtml(html, "it");
                    languageItemIt.NotizSonstiges = ReplaceFooWithImageNodes(transResultNotizSonstiges.TranslatedText, d);
                    rtfNotizSonstiges = new RichEditDocumentServer();
                    rtfNotizSonstiges.RtfText = participants.NotizExtension;
                    d = new Dictionary<string, string>();
                    html = ReplaceAllImageNodes(rtfNotizSonstiges.HtmlText, out d);
                    transResultNotizExtension = client.TranslateHtml(html, "it");
                    languageItemIt.NotizExtension = ReplaceFooWithImageNodes(transResultNotizExtension.TranslatedText, d);
                    languageItemIt.Qualifikationen = participants.Qualifikationen.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    languageItemIt.QualifikationenZusatz = participants.QualifikationenZusatz.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    languageInfo.data.Add(languageItemIt);

                    // The German entry copies the source fields unchanged and makes no call to the
                    // service.
                    ParticipantsLanguageItems languageItemDe = new ParticipantsLanguageItems();
                    languageItemDe.language = languageChoise.languages.deutsch;
                    languageItemDe.NotizSonstiges = participants.NotizSonstiges;
                    languageItemDe.NotizExtension = participants.NotizExtension;
                    languageItemDe.Qualifikationen = participants.Qualifikationen;
                    languageItemDe.QualifikationenZusatz = participants.QualifikationenZusatz;
                    languageInfo.data.Add(languageItemDe);
                    // The four-entry set replaces the participant's language information. It is
                    // then saved and committed at once.
                    participants.setINITLanguage(languageInfo);
                    participants.Save();
                    // Committing inside the loop persists each participant as soon as its
                    // translations are done. If a later participant throws, earlier ones stay
                    // stored.
                    uow.CommitChanges();
                }

                // The fill-in path, for participants with a partial list that were not rebuilt
                // above. Missing languages are added with the untranslated source values.
                if (participants.getLanguages.data.Count < 4 && !updated)
                {
                    // The entries are added to the list held in entry, which is written back via
                    // setINITLanguage after all checks.
                    var entry = participants.getLanguages;
                    // English is added only when no entry with that language exists, so an
                    // existing English entry is never overwritten or duplicated.
                    if (participants.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                    {
                        var lang = new ParticipantsLanguageItems();
                        lang.language = languageChoise.languages.english;
                        lang.NotizSonstiges = participants.NotizSonstiges;
                        lang.NotizExtension = participants.NotizExtension;
                        lang.Qualifikationen = participants.Qualifikationen;
                        lang.QualifikationenZusatz = participants.QualifikationenZusatz;
                        entry.data.Add(lang);
                    }
                    // The same check for French. It adds the source text, not a translation.
                    if (participants.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                    {
                        var lang = new ParticipantsLanguageItems();
                        lang.language = languageChoise.languages.francaise;
                        lang.NotizSonstiges = participants.NotizSonstiges;
                        lang.NotizExtension = participants.NotizExtension;
                        lang.Qualifikationen = participants.Qualifikationen;
                        lang.QualifikationenZusatz = participants.QualifikationenZusatz;
                        entry.data.Add(lang);
                    }
                    // The same check for Italian.
                    if (participants.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                    {
                        var lang = new ParticipantsLanguageItems();
                        lang.language = languageChoise.languages.italiano;
                        lang.NotizSonstiges = participants.NotizSonstiges;
                        lang.NotizExtension = participants.NotizExtension;
                        lang.Qualifikationen = participants.Qualifikationen;
                        lang.QualifikationenZusatz = participants.QualifikationenZusatz;
                        entry.data.Add(lang);
                    }
                    // The same check for German. For example, a stored list holding only English
                    // and German, a count of 2, gets French and Italian added here, which brings
                    // it to 4.
                    if (participants.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                    {
                        var lang = new ParticipantsLanguageItems();
                        lang.language = languageChoise.languages.deutsch;
                        lang.NotizSonstiges = participants.NotizSonstiges;
                        lang.NotizExtension = participants.NotizExtension;
                        lang.Qualifikationen = participants.Qualifikationen;
                        lang.QualifikationenZusatz = participants.QualifikationenZusatz;
                        entry.data.Add(lang);
                    }
                    if (participants.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1)
                    {
                        var lang = participants.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                        lang.language = languageChoise.languages.deutsch;
                        lang.NotizSonstiges = participants.NotizSonstiges;
                        lang.NotizExtension = participants.NotizExtension;
                        lang.Qualifikationen = participants.Qualifikationen;
                        lang.QualifikationenZusatz = participants.QualifikationenZusatz;
                        entry.data.Add(lang);
                    }
                    // The completed list is stored back on the participant, then saved and
                    // committed like the fresh-build path.
                    participants.setINITLanguage(entry);
                    participants.Save();
                    uow.CommitChanges();
                }
            }
            // The shared flag is lowered again once all selected participants have been processed.
            languageChoise.loadOriginalValues = false;
        }

        /// <summary>
        /// Makes sure a single participant has entries for all four languages, copying the source
        /// notes and qualifications into each without translating. It saves the participant but
        /// does not commit, so committing is left to the owner of p's session.
        /// </summary>
        public static void setInitLanguageParticipants(tblTeilnehmer p)
        {
            languageChoise.loadOriginalValues = true;
            // With nothing stored yet, all four entries are built from the same source values.
            // English, French and Italian start out identical to German.
            if (p.languagesInformation == null)
            {
                ParticipantsLanguages languageInfo = new ParticipantsLanguages();
                ParticipantsLanguageItems languageItemEn = new ParticipantsLanguageItems();
                languageItemEn.language = languageChoise.languages.english;
                languageItemEn.NotizSonstiges = p.NotizSonstiges;
                languageItemEn.NotizExtension = p.NotizExtension;
                languageItemEn.Qualifikationen = p.Qualifikationen;
                languageItemEn.QualifikationenZusatz = p.QualifikationenZusatz;
                languageInfo.data.Add(languageItemEn);

                ParticipantsLanguageItems languageItemfr = new ParticipantsLanguageItems();
                languageItemfr.language = languageChoise.languages.francaise;
                languageItemfr.NotizSonstiges = p.NotizSonstiges;
                languageItemfr.NotizExtension = p.NotizExtension;
                languageItemfr.Qualifikationen = p.Qualifikationen;
                languageItemfr.QualifikationenZusatz = p.QualifikationenZusatz;
                languageInfo.data.Add(languageItemfr);

                ParticipantsLanguageItems languageItemIt = new ParticipantsLanguageItems();
                languageItemIt.language = languageChoise.languages.italiano;
                languageItemIt.NotizSonstiges = p.NotizSonstiges;
                languageItemIt.NotizExtension = p.NotizExtension;
                languageItemIt.Qualifikationen = p.Qualifikationen;
                languageItemIt.QualifikationenZusatz = p.QualifikationenZusatz;
                languageInfo.data.Add(languageItemIt);

                ParticipantsLanguageItems languageItemDe = new ParticipantsLanguageItems();
                languageItemDe.language = languageChoise.languages.deutsch;
                languageItemDe.NotizSonstiges = p.NotizSonstiges;
                languageItemDe.NotizExtension = p.NotizExtension;
                languageItemDe.Qualifikationen = p.Qualifikationen;
                languageItemDe.QualifikationenZusatz = p.QualifikationenZusatz;
                languageInfo.data.Add(languageItemDe);
                // The new set is stored and the participant is saved. The following count check
                // then reads the language list back through getLanguages.
                p.setINITLanguage(languageInfo);
                p.Save();
            }

            // Handles records whose stored list is incomplete. For example, a list with only
            // French, a count of 1, gets English, Italian and German added, each with the source
            // field values.
            if (p.getLanguages.data.Count < 4)
            {
                var entry = p.getLanguages;

                // Each language is added only if absent, so existing entries, including edited
                // translations, are kept as they are.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                {
                    var lang = new ParticipantsLanguageItems();
                    lang.language = languageChoise.languages.english;
                    lang.NotizSonstiges = p.NotizSonstiges;
                    lang.NotizExtension = p.NotizExtension;
                    lang.Qualifikationen = p.Qualifikationen;
                    lang.QualifikationenZusatz = p.QualifikationenZusatz;
                    entry.data.Add(lang);
                }
                // French is added only if absent, with the source values.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                {
                    var lang = new ParticipantsLanguageItems();
                    lang.language = languageChoise.languages.francaise;
                    lang.NotizSonstiges = p.NotizSonstiges;
                    lang.NotizExtension = p.NotizExtension;
                    lang.Qualifikationen = p.Qualifikationen;
                    lang.QualifikationenZusatz = p.QualifikationenZusatz;
                    entry.data.Add(lang);
                }
                // Italian is added only if absent, with the source values.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                {
                    var lang = new ParticipantsLanguageItems();
                    lang.language = languageChoise.languages.italiano;
                    lang.NotizSonstiges = p.NotizSonstiges;
                    lang.NotizExtension = p.NotizExtension;
                    lang.Qualifikationen = p.Qualifikationen;
                    lang.QualifikationenZusatz = p.QualifikationenZusatz;
                    entry.data.Add(lang);
                }
                // German is added only if absent, with the source values.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                {
                    var lang = new ParticipantsLanguageItems();
                    lang.language = languageChoise.languages.deutsch;
                    lang.NotizSonstiges = p.NotizSonstiges;
                    lang.NotizExtension = p.NotizExtension;
                    lang.Qualifikationen = p.Qualifikationen;
                    lang.QualifikationenZusatz = p.QualifikationenZusatz;
                    entry.data.Add(lang);
                }
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1)
                {
                    var lang = p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                    lang.NotizSonstiges = p.NotizSonstiges;
                    lang.NotizExtension = p.NotizExtension;
                    lang.Qualifikationen = p.Qualifikationen;
                    lang.QualifikationenZusatz = p.QualifikationenZusatz;
                    entry.data.Add(lang);
                }
                // The list in entry, now including any added items, replaces the stored language
                // information before saving.
                p.setINITLanguage(entry);

                p.Save();
            }
            // The shared static flag is lowered on the way out, including when neither branch
            // changed anything.
            languageChoise.loadOriginalValues = false;
        }

        /// <summary>
        /// Does for a course-pool agenda item what setInitLanguageParticipants does for a
        /// participant, using the Content, Overview and Prerequisits fields. It saves the item but
        /// does not commit.
        /// </summary>
        public static void setInitLanguageSingleAgendaItemKurspool(AgendaEditorKurspool p)
        {
            // The same shared static flag as in the participant routines is raised while the
            // fields are read.
            languageChoise.loadOriginalValues = true;   
            // With no stored language information, all four entries are created with identical
            // copies of the three source fields.
            if (p.languagesInformation == null)
            {
                AgendaLanguages languageInfo = new AgendaLanguages();
                agendaLanguageItems languageItemEn = new agendaLanguageItems();
                languageItemEn.language = languageChoise.languages.english;
                languageItemEn.Content = p.Content;
                languageItemEn.Overview = p.Overview;
                languageItemEn.Prerequisits = p.Prerequisits;
                languageInfo.data.Add(languageItemEn);

                agendaLanguageItems languageItemfr = new agendaLanguageItems();
                languageItemfr.language = languageChoise.languages.francaise;
                languageItemfr.Content = p.Content;
                languageItemfr.Overview = p.Overview;
                languageItemfr.Prerequisits = p.Prerequisits;
                languageInfo.data.Add(languageItemfr);

                agendaLanguageItems languageItemIt = new agendaLanguageItems();
                languageItemIt.language = languageChoise.languages.italiano;
                languageItemIt.Content = p.Content;
                languageItemIt.Overview = p.Overview;
                languageItemIt.Prerequisits = p.Prerequisits;
                languageInfo.data.Add(languageItemIt);

                agendaLanguageItems languageItemDe = new agendaLanguageItems();
                languageItemDe.language = languageChoise.languages.deutsch;
                languageItemDe.Content = p.Content;
                languageItemDe.Overview = p.Overview;
                languageItemDe.Prerequisits = p.Prerequisits;
                languageInfo.data.Add(languageItemDe);
                // The agenda type's SetINITLanguage stores the new set before the item is saved.
                p.SetINITLanguage(languageInfo);
                p.Save();
            }

            // The fill-in path for partial lists. Each missing language gets the source values,
            // and existing entries are left untouched.
            if (p.getLanguages.data.Count < 4)
            {
                var entry = p.getLanguages;

                // English is added only if no English entry exists.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                {
                    var lang = new agendaLanguageItems();
                    lang.language = languageChoise.languages.english;
                    lang.Content = p.Content;
                    lang.Overview = p.Overview;
                    lang.Prerequisits = p.Prerequisits;
                    entry.data.Add(lang);
                }
                // French is added only if no French entry exists.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                {
                    var lang = new agendaLanguageItems();
                    lang.language = languageChoise.languages.francaise;
                    lang.Content = p.Content;
                    lang.Overview = p.Overview;
                    lang.Prerequisits = p.Prerequisits;
                    entry.data.Add(lang);
                }
                // Italian is added only if no Italian entry exists.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                {
                    var lang = new agendaLanguageItems();
                    lang.language = languageChoise.languages.italiano;
                    lang.Content = p.Content;
                    lang.Overview = p.Overview;
                    lang.Prerequisits = p.Prerequisits;
                    entry.data.Add(lang);
                }
                // German is added only if no German entry exists.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                {
                    var lang = new agendaLanguageItems();
                    lang.language = languageChoise.languages.deutsch;
                    lang.Content = p.Content;
                    lang.Overview = p.Overview;
                    lang.Prerequisits = p.Prerequisits;
                    entry.data.Add(lang);
                }
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1)
                {
                    var lang = p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                    lang.language = languageChoise.languages.deutsch;
                    lang.Content = p.Content;
                    lang.Overview = p.Overview;
                    lang.Prerequisits = p.Prerequisits;
                    entry.data.Add(lang);
                }
                // The completed list is stored back before saving. The count reaches 4 once all
                // four languages are present.
                p.SetINITLanguage(entry);

                p.Save();
            }
            // The flag is reset whether or not either branch ran.
            languageChoise.loadOriginalValues = false;

        }

        /// <summary>
        /// Applies the same create-then-fill-in logic to a timeline agenda item, field for field
        /// like the course-pool routine. It saves but does not commit.
        /// </summary>
        public static void setInitLanguageSingleAgendaItemTimeLine(AgendaEditorKursTimeline p)
        {
            // The shared static flag is raised for the duration of this method.
            languageChoise.loadOriginalValues = true;
            // With nothing stored, four identical entries are built from Content, Overview and
            // Prerequisits.
            if (p.languagesInformation == null)
            {
                AgendaLanguages languageInfo = new AgendaLanguages();
                agendaLanguageItems languageItemEn = new agendaLanguageItems();
                languageItemEn.language = languageChoise.languages.english;
                languageItemEn.Content = p.Content;
                languageItemEn.Overview = p.Overview;
                languageItemEn.Prerequisits = p.Prerequisits;
                languageInfo.data.Add(languageItemEn);

                agendaLanguageItems languageItemfr = new agendaLanguageItems();
                languageItemfr.language = languageChoise.languages.francaise;
                languageItemfr.Content = p.Content;
                languageItemfr.Overview = p.Overview;
                languageItemfr.Prerequisits = p.Prerequisits;
                languageInfo.data.Add(languageItemfr);

                agendaLanguageItems languageItemIt = new agendaLanguageItems();
                languageItemIt.language = languageChoise.languages.italiano;
                languageItemIt.Content = p.Content;
                languageItemIt.Overview = p.Overview;
                languageItemIt.Prerequisits = p.Prerequisits;
                languageInfo.data.Add(languageItemIt);

                agendaLanguageItems languageItemDe = new agendaLanguageItems();
                languageItemDe.language = languageChoise.languages.deutsch;
                languageItemDe.Content = p.Content;
                languageItemDe.Overview = p.Overview;
                languageItemDe.Prerequisits = p.Prerequisits;
                languageInfo.data.Add(languageItemDe);
                // The fresh set is stored and the item is saved before the count check below.
                p.SetINITLanguage(languageInfo);
                p.Save();
            }

            // Only lists with fewer than four entries are completed. A full list is left exactly
            // as stored.
            if (p.getLanguages.data.Count < 4)
            {
                var entry = p.getLanguages;

                // English is added only when missing.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                {
                    var lang = new agendaLanguageItems();
                    lang.language = languageChoise.languages.english;
                    lang.Content = p.Content;
                    lang.Overview = p.Overview;
                    lang.Prerequisits = p.Prerequisits;
                    entry.data.Add(lang);
                }
                // French is added only when missing.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                {
                    var lang = new agendaLanguageItems();
                    lang.language = languageChoise.languages.francaise;
                    lang.Content = p.Content;
                    lang.Overview = p.Overview;
                    lang.Prerequisits = p.Prerequisits;
                    entry.data.Add(lang);
                }
                // Italian is added only when missing.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                {
                    var lang = new agendaLanguageItems();
                    lang.language = languageChoise.languages.italiano;
                    lang.Content = p.Content;
                    lang.Overview = p.Overview;
                    lang.Prerequisits = p.Prerequisits;
                    entry.data.Add(lang);
                }
                // German is added only when missing.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                {
                    var lang = new agendaLanguageItems();
                    lang.language = languageChoise.languages.deutsch;
                    lang.Content = p.Content;
                    lang.Overview = p.Overview;
                    lang.Prerequisits = p.Prerequisits;
                    entry.data.Add(lang);
                }
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1)
                {
                    var lang = p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                    lang.language = languageChoise.languages.deutsch;
                    lang.Content = p.Content;
                    lang.Overview = p.Overview;
                    lang.Prerequisits = p.Prerequisits;
                    entry.data.Add(lang);
                }
                // The completed list is written back through SetINITLanguage before saving.
                p.SetINITLanguage(entry);

                p.Save();
            }
            // The shared flag is lowered so that later reads outside this method are not affected
            // by it.
            languageChoise.loadOriginalValues = false;

        }
    }
}
