/*
 * Fills in per-language text for tblTarifCategories and tblTarifGruppen records so that each
 * record's language list holds English, French, Italian and German entries. A record with no
 * language data gets a new list of four items, each a copy of the record's own description,
 * formatted text, keywords, meta description, additional information and video headline. A record
 * whose list has fewer than four entries gets the missing languages appended in the same way, and
 * the list is written back through setINITLanguage and Save. Two methods handle one passed-in
 * record, leave the commit to the caller's session and also overwrite a lone German entry with the
 * base fields. The other two loop over every record of a UnitOfWork and commit after each changed
 * record. All four set the static languageChoise.loadOriginalValues flag to true while they run
 * and back to false at the end.
 */
using DevExpress.Xpo;
using System;
using System.Dynamic;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Security.Cryptography;


namespace K3Daten
{
    public partial class Helpers
    {

        /// <summary>
        /// Prepares the language list of a single tblTarifCategories record. It creates the list
        /// when languagesInformation is null and otherwise tops it up when the list holds fewer
        /// than four entries. The record's current base fields are the source for every entry
        /// created, so a new language starts with the same text as the base record.
        /// </summary>
        public static void setInitLanguageSingleTarifCategoryItem(tblTarifCategories p)
        {
            // Raised on the static languageChoise before any field of p is read and lowered at the
            // end; any other code that consults this flag in the meantime sees true.
            languageChoise.loadOriginalValues = true;

            // True here means the record already had language data. The null branch clears it, so
            // the top-up step below is skipped for a list that was just built.
            bool defaultInit = true;
            // A null languagesInformation means the record has no language list at all yet.
            if (p.languagesInformation == null)
            {   // Initialsierung
                defaultInit = false;
                // Fresh container; its data list receives the four items in the fixed order
                // English, French, Italian, German.
                basisGruppenLanguages b = new basisGruppenLanguages();

                // Each item copies the same six fields from p: additionalInformation,
                // Beschreibung, BeschreibungsTextFormatiert, Keywords, MetaDescription and
                // videoHeadline.
                basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                item.language = languageChoise.languages.english;
                item.additionalInformation = p.additionalInformation;
                item.Beschreibung = p.Beschreibung;
                item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                item.Keywords = p.Keywords;
                item.MetaDescription = p.MetaDescription;
                item.videoHeadline = p.videoHeadline;
                b.data.Add(item);

                // French entry, with the same copied text as the English one.
                item = new basisGruppenLanguageItem();
                item.language = languageChoise.languages.francaise;
                item.additionalInformation = p.additionalInformation;
                item.Beschreibung = p.Beschreibung;
                item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                item.Keywords = p.Keywords;
                item.MetaDescription = p.MetaDescription;
                item.videoHeadline = p.videoHeadline;
                b.data.Add(item);

                // Italian entry, identical in content to the two before it.
                item = new basisGruppenLanguageItem();
                item.language = languageChoise.languages.italiano;
                item.additionalInformation = p.additionalInformation;
                item.Beschreibung = p.Beschreibung;
                item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                item.Keywords = p.Keywords;
                item.MetaDescription = p.MetaDescription;
                item.videoHeadline = p.videoHeadline;
                b.data.Add(item);

                // German entry last, so after initialisation the list holds exactly four items.
                item = new basisGruppenLanguageItem();
                item.language = languageChoise.languages.deutsch;
                item.additionalInformation = p.additionalInformation;
                item.Beschreibung = p.Beschreibung;
                item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                item.Keywords = p.Keywords;
                item.MetaDescription = p.MetaDescription;
                item.videoHeadline = p.videoHeadline;
                b.data.Add(item);

                // The new list is handed to setINITLanguage and the record is saved. No
                // CommitChanges is called here, so when the change reaches the database depends on
                // the session p belongs to, as with any XPO Save.
                p.setINITLanguage(b);
                p.Save();
            }
            // Top-up branch, entered only when the record had language data before this call and
            // its list holds fewer than four entries. The test counts entries, not distinct
            // languages: a list with two English and two German entries has Count 4 and is left as
            // it is.
            if (p.getLanguages.data.Count < 4 & defaultInit)
            {
                // act is the list object that receives the missing entries and is finally passed
                // back to setINITLanguage.
                basisGruppenLanguages act = p.getLanguages;

                // Each of the four checks looks up one language through getLanguages and appends a
                // copy of the base fields to act only when no entry of that language is found.
                // Example: a list holding English and German gets French and Italian appended, so
                // act ends with four entries.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                {
                    basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.english;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    act.data.Add(item);
                }
                // French is appended only if no French entry is found.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                {
                    basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.francaise;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    act.data.Add(item);
                }
                // Same rule for Italian.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                {
                    basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.italiano;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    act.data.Add(item);
                }
                // If German is missing entirely, it is appended with the base fields.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                {
                    basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.deutsch;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    act.data.Add(item);
                }
                // When exactly one German entry is found, its six text fields are overwritten with
                // p's current base values, so German follows the base record even if the entry
                // existed before. With two or more German entries, this refresh is skipped.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 1)
                {
                    basisGruppenLanguageItem f = p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                    f.language = languageChoise.languages.deutsch;
                    f.additionalInformation = p.additionalInformation;
                    f.Beschreibung = p.Beschreibung;
                    f.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    f.Keywords = p.Keywords;
                    f.MetaDescription = p.MetaDescription;
                    f.videoHeadline = p.videoHeadline;
                }
                // The adjusted list is written back and the record saved, again without a commit
                // in this method.
                p.setINITLanguage(act);
                p.Save();
            }
            // Cleared again, so the flag is false once the method returns normally.
            languageChoise.loadOriginalValues = false;
        }

        /// <summary>
        /// Same procedure as for tarif categories, applied to a single tblTarifGruppen record. It
        /// shares the flag handling and the four-language order with that method, so a change to
        /// one belongs in both to keep the two tables alike.
        /// </summary>
        public static void setInitLanguageSingleTarifGruppenItem(tblTarifGruppen p)
        {
            // Set before p's base fields are copied and cleared after the last Save.
            languageChoise.loadOriginalValues = true;

            // Starts true; only the initialisation branch turns it false, which keeps the top-up
            // step away from a list created in the same call.
            bool defaultInit = true;
            // No language data yet, so the complete four-language list is built from scratch.
            if (p.languagesInformation == null)
            {   // Initialsierung
                defaultInit = false;
                // New container, filled in the order English, French, Italian, German.
                basisGruppenLanguages b = new basisGruppenLanguages();

                // English first; every item gets copies of p's additionalInformation,
                // Beschreibung, BeschreibungsTextFormatiert, Keywords, MetaDescription and
                // videoHeadline.
                basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                item.language = languageChoise.languages.english;
                item.additionalInformation = p.additionalInformation;
                item.Beschreibung = p.Beschreibung;
                item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                item.Keywords = p.Keywords;
                item.MetaDescription = p.MetaDescription;
                item.videoHeadline = p.videoHeadline;
                b.data.Add(item);

                // French entry with identical copied text.
                item = new basisGruppenLanguageItem();
                item.language = languageChoise.languages.francaise;
                item.additionalInformation = p.additionalInformation;
                item.Beschreibung = p.Beschreibung;
                item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                item.Keywords = p.Keywords;
                item.MetaDescription = p.MetaDescription;
                item.videoHeadline = p.videoHeadline;
                b.data.Add(item);

                // Italian entry with the same six values.
                item = new basisGruppenLanguageItem();
                item.language = languageChoise.languages.italiano;
                item.additionalInformation = p.additionalInformation;
                item.Beschreibung = p.Beschreibung;
                item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                item.Keywords = p.Keywords;
                item.MetaDescription = p.MetaDescription;
                item.videoHeadline = p.videoHeadline;
                b.data.Add(item);

                // German last, completing the four entries.
                item = new basisGruppenLanguageItem();
                item.language = languageChoise.languages.deutsch;
                item.additionalInformation = p.additionalInformation;
                item.Beschreibung = p.Beschreibung;
                item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                item.Keywords = p.Keywords;
                item.MetaDescription = p.MetaDescription;
                item.videoHeadline = p.videoHeadline;
                b.data.Add(item);

                // Written back and saved without a commit; the caller's session decides when the
                // change is persisted.
                p.setINITLanguage(b);
                p.Save();
            }
            // Top-up only for groups that already had a list with fewer than four entries.
            // Example: a list with only a French entry has Count 1; the checks below append
            // English, Italian and German.
            if (p.getLanguages.data.Count < 4 & defaultInit)
            {
                // Items are added to act, which is then passed to setINITLanguage.
                basisGruppenLanguages act = p.getLanguages;

                // English is appended if no English entry exists.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                {
                    basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.english;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    act.data.Add(item);
                }
                // French is appended if missing.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                {
                    basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.francaise;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    act.data.Add(item);
                }
                // Italian is appended if missing.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                {
                    basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.italiano;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    act.data.Add(item);
                }
                // German is appended if missing.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                {
                    basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.deutsch;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    act.data.Add(item);
                }
                // When exactly one German entry is found, its text fields are refreshed from the
                // group's current base values, so that entry mirrors the base record.
                if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 1)
                {
                    basisGruppenLanguageItem f = p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                    f.language = languageChoise.languages.deutsch;
                    f.additionalInformation = p.additionalInformation;
                    f.Beschreibung = p.Beschreibung;
                    f.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    f.Keywords = p.Keywords;
                    f.MetaDescription = p.MetaDescription;
                    f.videoHeadline = p.videoHeadline;
                }
                // The adjusted list is written back and the group saved.
                p.setINITLanguage(act);
                p.Save();
            }
            // Flag cleared after a normal return.
            languageChoise.loadOriginalValues = false;
        }

        /// <summary>
        /// Runs over every tblTarifCategories record reachable through uow and applies the same
        /// create-or-top-up rule as the single-record method. It commits the unit of work after
        /// each record it changes, so records handled before a failure are already written to the
        /// database.
        /// </summary>
        public static void setInitLanguageTarifCategories(UnitOfWork uow)
        {
            // Set once for the whole loop, not per record, and cleared after the last record.
            languageChoise.loadOriginalValues = true;
            // XPQuery enumerates the tblTarifCategories objects through the given UnitOfWork.
            XPQuery<tblTarifCategories> db = new XPQuery<tblTarifCategories>(uow);
            foreach (tblTarifCategories p in db)
            {
                // Here the flag has the reverse meaning of the single-record methods: true marks a
                // record initialised in this iteration, and !defaultInit below keeps that record
                // out of the top-up branch.
                bool defaultInit = false;

                // Record without any language data.
                if (p.languagesInformation == null)
                {   // Initialsierung
                    defaultInit = true;
                    // Built in the order English, French, Italian, German.
                    basisGruppenLanguages b = new basisGruppenLanguages();

                    // English entry, copying the six base text fields of p.
                    basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.english;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    b.data.Add(item);

                    // French entry with the same copied values.
                    item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.francaise;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    b.data.Add(item);

                    // Italian entry with the same copied values.
                    item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.italiano;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    b.data.Add(item);

                    // German entry, making four.
                    item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.deutsch;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    b.data.Add(item);

                    // Saved and committed immediately, so each initialised record is written on
                    // its own rather than in one batch at the end.
                    p.setINITLanguage(b);
                    p.Save();
                    uow.CommitChanges();
                }
                // Top-up for records that already had a list: the list has fewer than four entries
                // and the record was not initialised in this iteration. Duplicates count toward
                // the four.
                if (p.getLanguages.data.Count < 4 && !defaultInit)
                {
                    // act collects the appended entries and is passed back to setINITLanguage.
                    basisGruppenLanguages act = p.getLanguages;

                    // English is added when no English entry is found. Example: a list with
                    // English, French and Italian has Count 3, so only the German check below adds
                    // an item.
                    if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                    {
                        basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                        item.language = languageChoise.languages.english;
                        item.additionalInformation = p.additionalInformation;
                        item.Beschreibung = p.Beschreibung;
                        item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                        item.Keywords = p.Keywords;
                        item.MetaDescription = p.MetaDescription;
                        item.videoHeadline = p.videoHeadline;
                        act.data.Add(item);
                    }
                    // French is added when missing.
                    if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                    {
                        basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                        item.language = languageChoise.languages.francaise;
                        item.additionalInformation = p.additionalInformation;
                        item.Beschreibung = p.Beschreibung;
                        item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                        item.Keywords = p.Keywords;
                        item.MetaDescription = p.MetaDescription;
                        item.videoHeadline = p.videoHeadline;
                        act.data.Add(item);
                    }
                    // Italian is added when missing.
                    if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                    {
                        basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                        item.language = languageChoise.languages.italiano;
                        item.additionalInformation = p.additionalInformation;
                        item.Beschreibung = p.Beschreibung;
                        item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                        item.Keywords = p.Keywords;
                        item.MetaDescription = p.MetaDescription;
                        item.videoHeadline = p.videoHeadline;
                        act.data.Add(item);
                    }
                    // German is added when missing.
                    if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                    {
                        basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                        item.language = languageChoise.languages.deutsch;
                        item.additionalInformation = p.additionalInformation;
                        item.Beschreibung = p.Beschreibung;
                        item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                        item.Keywords = p.Keywords;
                        item.MetaDescription = p.MetaDescription;
                        item.videoHeadline = p.videoHeadline;
                        act.data.Add(item);
                    }
                    if ( p.getLanguages.data.Where(x=> x.language == languageChoise.languages.deutsch).Count()  < 1)
                    {
                        basisGruppenLanguageItem f = p.getLanguages.data.Where(x=> x.language == languageChoise.languages.deutsch).FirstOrDefault();
                        f.language = languageChoise.languages.deutsch;
                        f.additionalInformation = p.additionalInformation;
                        f.Beschreibung = p.Beschreibung;
                        f.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                        f.Keywords = p.Keywords;
                        f.MetaDescription = p.MetaDescription;
                        f.videoHeadline = p.videoHeadline;
                        act.data.Add(f);
                    }
                    // Written back, saved and committed for this record before the loop moves on.
                    p.setINITLanguage(act);
                    p.Save();
                    uow.CommitChanges();
                }
            }
            // Flag cleared once the loop has finished.
            languageChoise.loadOriginalValues = false;
        }

        /// <summary>
        /// Batch counterpart for tblTarifGruppen. Every group in uow gets the same create-or-top-up
        /// treatment as in setInitLanguageTarifCategories, with a commit after each changed group.
        /// </summary>
        public static void setInitLanguageTarifGruppen(UnitOfWork uow)
        {
            
            // Raised for the whole loop and cleared after it.
            languageChoise.loadOriginalValues = true;
            // Query over all tblTarifGruppen objects of the unit of work.
            XPQuery<tblTarifGruppen> db = new XPQuery<tblTarifGruppen>(uow);
            foreach (tblTarifGruppen p in db)
            {
                // True only for a group initialised in this iteration; it keeps that group out of
                // the top-up branch.
                bool defaultInit = false;

                // Group with no language data yet.
                if (p.languagesInformation == null)
                {   // Initialsierung
                    defaultInit = true;
                    // Filled in the order English, French, Italian, German.
                    basisGruppenLanguages b = new basisGruppenLanguages();

                    // English entry with copies of the six base fields.
                    basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.english;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;

                    b.data.Add(item);

                    // French entry with the same values.
                    item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.francaise;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    b.data.Add(item);

                    // Italian entry with the same values.
                    item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.italiano;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    b.data.Add(item);

                    // German entry, the fourth.
                    item = new basisGruppenLanguageItem();
                    item.language = languageChoise.languages.deutsch;
                    item.additionalInformation = p.additionalInformation;
                    item.Beschreibung = p.Beschreibung;
                    item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                    item.Keywords = p.Keywords;
                    item.MetaDescription = p.MetaDescription;
                    item.videoHeadline = p.videoHeadline;
                    b.data.Add(item);

                    // Saved and committed for each group individually.
                    p.setINITLanguage(b);
                    p.Save();
                    uow.CommitChanges();
                }
                // Top-up for groups whose existing list has fewer than four entries. Example: a
                // list with Count 0 gets all four languages appended in the fixed order.
                if (p.getLanguages.data.Count < 4 && !defaultInit)
                {
                    // act receives the appended entries.
                    basisGruppenLanguages act = p.getLanguages;

                    // English is appended when absent.
                    if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                    {
                        basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                        item.language = languageChoise.languages.english;
                        item.additionalInformation = p.additionalInformation;
                        item.Beschreibung = p.Beschreibung;
                        item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                        item.Keywords = p.Keywords;
                        item.MetaDescription = p.MetaDescription;
                        item.videoHeadline = p.videoHeadline;
                        act.data.Add(item);
                    }
                    // French is appended when absent.
                    if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                    {
                        basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                        item.language = languageChoise.languages.francaise;
                        item.additionalInformation = p.additionalInformation;
                        item.Beschreibung = p.Beschreibung;
                        item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                        item.Keywords = p.Keywords;
                        item.MetaDescription = p.MetaDescription;
                        item.videoHeadline = p.videoHeadline;
                        act.data.Add(item);
                    }
                    // Italian is appended when absent.
                    if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                    {
                        basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                        item.language = languageChoise.languages.italiano;
                        item.additionalInformation = p.additionalInformation;
                        item.Beschreibung = p.Beschreibung;
                        item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                        item.Keywords = p.Keywords;
                        item.MetaDescription = p.MetaDescription;
                        item.videoHeadline = p.videoHeadline;
                        act.data.Add(item);
                    }
                    // German is appended when absent.
                    if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                    {
                        basisGruppenLanguageItem item = new basisGruppenLanguageItem();
                        item.language = languageChoise.languages.deutsch;
                        item.additionalInformation = p.additionalInformation;
                        item.Beschreibung = p.Beschreibung;
                        item.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                        item.Keywords = p.Keywords;
                        item.MetaDescription = p.MetaDescription;
                        item.videoHeadline = p.videoHeadline;
                        act.data.Add(item);
                    }
                    if (p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() < 1)
                    {
                        basisGruppenLanguageItem f = p.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                        f.language = languageChoise.languages.deutsch;
                        f.additionalInformation = p.additionalInformation;
                        f.Beschreibung = p.Beschreibung;
                        f.BeschreibungsTextFormatiert = p.BeschreibungsTextFormatiert;
                        f.Keywords = p.Keywords;
                        f.MetaDescription = p.MetaDescription;
                        f.videoHeadline = p.videoHeadline;
                        act.data.Add(f);
                    }
                    // Written back, saved and committed for this group.
                    p.setINITLanguage(act);
                    p.Save();
                    uow.CommitChanges();
                }
            }
            // Flag cleared after the loop.
            languageChoise.loadOriginalValues = false;
        }
    }
}
