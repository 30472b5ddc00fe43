/*
 * Stores one lesson of a course timeline as an XPO object: its lesson number, HTML texts, agenda
 * start and end times, a pause flag and a string of assigned person RepGuids. When languageChoise
 * enables multi-language support, the texts Content, Prerequisits and Overview are looked up in
 * per-language items, with the object's own fields as fallback. The language items are kept in two
 * stored forms. One is a BinaryFormatter byte array that getLanguages reads lazily and caches; the
 * other is a JSON text that is parsed again on every read. Saving and deleting the object each
 * record a replication entry through streamHelper, keyed by its ID.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using Newtonsoft.Json;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace K3Daten
{
    /// <summary>
    /// Timeline Bestandteil für neuen Agendaeditor
    /// </summary>
    public class AgendaEditorKursTimeline : XPCustomObject
    {
        #region Variablen

        /// <summary>
        /// Backing field of the primary key; because ID is marked Key(true), XPO generates the Guid
        /// when a new object is first saved.
        /// </summary>
        private Guid iD;

        /// <summary>
        /// Backing field for the reference side of the "AgendaEditorKursTimelineReferences"
        /// association with tblKursTimeline.
        /// </summary>
        private tblKursTimeline timelineReference;
        private int lessonNumber;

        // Multilanguagekey
        private string content;
        /// <summary>
        /// The content, prerequisits and overview fields hold the base text; the getters fall back
        /// to them whenever no non-empty value exists for the chosen language.
        /// </summary>
        private string prerequisits;
        private string overview;

        /// <summary>
        /// Binary serialized AgendaLanguages, written by SetINITLanguage and deserialized by
        /// getLanguages.
        /// </summary>
        private byte[] _languages;
        /// <summary>
        /// JSON form of the language items, kept separately from _languages; the two forms are not
        /// synchronized with each other here.
        /// </summary>
        private string languagesInformationJsonText = null;

        private DateTime startTime;
        private DateTime endTimeAgenda;
        private bool isPauseTime;
        private String assignedPersonsRepGuids;

        #endregion Variablen

        /// <summary>
        /// Indexer
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public object this[string propertyName]
        {
            get
            {
                // Resolves the member by name through the XPO class metadata, so any mapped member
                // can be read or written by its property name string, for example
                // this["LessonNumber"].
                return this.ClassInfo.GetMember(propertyName).GetValue(this);
            }
            set
            {
                this.ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }

        /// <summary>
        /// On save - Repstatus senden
        /// </summary>
        protected override void OnSaved()
        {
            // Chooses status neu when the session reports the object as new and bearbeitet
            // otherwise; both calls pass null as the session, while the deletion entry passes
            // this.Session.
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.AgendaEditorKursTimeline, replikationsStatus.repStatus.neu, this.ID.ToString(), null);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.AgendaEditorKursTimeline, replikationsStatus.repStatus.bearbeitet, this.ID.ToString(), null);
            }

            // The replication entry is written before base.OnSaved runs.
            base.OnSaved();
        }

        /// <summary>
        /// Onl löschen - Status senden
        /// </summary>
        protected override void OnDeleting()
        {
            // Records the geloescht entry while the object and its ID still exist in the current
            // session.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.AgendaEditorKursTimeline, replikationsStatus.repStatus.geloescht, this.ID.ToString(), this.Session);
        }

        #region Properties

        /// <summary>
        /// Id der Tabelle
        /// </summary>
        [Key(true)]
        public Guid ID
        {
            get { return iD; }
            // SetPropertyValue raises the XPO change notification, so the assigned key is written
            // on the next save.
            set { SetPropertyValue("ID", ref iD, value); }
        }

        /// <summary>
        /// Zuweisung der Agenda zur Kursplanung
        /// </summary>
        [Association("AgendaEditorKursTimelineReferences")]
        public tblKursTimeline TimelineReference
        {
            get { return timelineReference; }
            // Assigning through SetPropertyValue lets XPO track the change on this association
            // property.
            set { SetPropertyValue<tblKursTimeline>("TimelineReference", ref timelineReference, value); }
        }

        /// <summary>
        /// Unterrichtsstunde Nummer
        /// </summary>
        [DisplayName("Unterrichtsstunde Nummer")]
        public int LessonNumber
        {
            get { return lessonNumber; }
            set { SetPropertyValue("LessonNumber", ref lessonNumber, value); }
        }

        /// <summary>
        /// Inhalt Unterrichtsstunde html
        /// </summary>
        [DisplayName("Inhalt")]
        [Size(-1)]
        public string Content
        {
            get
            {
                // With support on, the first item in getLanguages.data whose language, compared as
                // a string, equals ChoosenLanguageForEditingKursPool supplies the text. Example:
                // if that item's Content is empty the content field is returned; if it holds
                // "<p>Intro</p>" that string is returned. With no matching item or support off,
                // the field is returned.
                if (languageChoise.useMultiLanguageSupport)
                {
                    if (getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault() is agendaLanguageItems languageItem)
                    {
                        if(string.IsNullOrEmpty(languageItem.Content))
                            return content;
                        return languageItem.Content;
                    }

                    return content;
                }

                return content;
            }
            set
            {
                // The field is written directly when multi-language support is off or
                // loadOriginalValues is set. Otherwise the value is kept only while XPO is saving,
                // and only if the chosen language's item exists with an empty Content. In every
                // other case the assignment has no effect and the field keeps its old value.
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue("Content", ref content, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        if (getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault() is agendaLanguageItems languageItem)
                        {
                            if (string.IsNullOrEmpty(languageItem.Content))
                                SetPropertyValue("Content", ref content, value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Voraussetzungen - html
        /// </summary>
        [DisplayName("Voraussetzungen")]
        [Size(-1)]
        public string Prerequisits
        {
            get
            {
                // Same lookup as Content, using the matching item's Prerequisits and falling back
                // to the prerequisits field when that is empty or no item matches.
                if (languageChoise.useMultiLanguageSupport)
                {
                    if (getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault() is agendaLanguageItems languageItem)
                    {
                        if (string.IsNullOrEmpty(languageItem.Prerequisits))
                            return prerequisits;
                        return languageItem.Prerequisits;
                    }

                    return prerequisits;
                }
                return prerequisits;
            }
            set
            {
                // Same write rule as Content: a direct write only without multi-language support
                // or with loadOriginalValues; otherwise only during saving and when the item's
                // Prerequisits is empty.
                if(!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue("Prerequisits", ref prerequisits, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        if (getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault() is agendaLanguageItems languageItem)
                        {
                            if (string.IsNullOrEmpty(languageItem.Prerequisits))
                                SetPropertyValue("Prerequisits", ref prerequisits, value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Übersicht - html
        /// </summary>
        [Size(-1)]
        [DisplayName("Überblick")]
        public string Overview
        {
            get
            {
                // Same lookup as Content, using the matching item's Overview with the overview
                // field as fallback.
                if (languageChoise.useMultiLanguageSupport)
                {
                    if (getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault() is agendaLanguageItems languageItem)
                    {
                        if (string.IsNullOrEmpty(languageItem.Overview))
                            return overview;
                        return languageItem.Overview;
                    }

                    return overview;
                }

                return overview;
            }
            set
            {
                // Same write rule as Content, checked against the matching item's Overview.
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue("Overview", ref overview, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        if (getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault() is agendaLanguageItems languageItem)
                        {
                            if (string.IsNullOrEmpty(languageItem.Overview))
                                SetPropertyValue("Overview", ref overview, value);
                        }

                    }
                }
            }
        }


        /// <summary>
        /// Details zum Serilaisieren der Sprachen als Bytes
        /// </summary>
        [DisplayName("Sprachinformationen")]
        public byte[] languagesInformation//Alle Informationen der Sprachen im Byte-Array
        {
            set
            {
                // Change notification uses the member name "languages". Assigning new bytes does
                // not clear the cached languages field, so getLanguages keeps returning the
                // earlier object until that field is set to null.
                SetPropertyValue("languages", ref _languages, value); 

            }
            get { return _languages; }
        }

        /// <summary>
        /// Public cache used by getLanguages; setting it to null makes the next access rebuild it
        /// from languagesInformation.
        /// </summary>
        public AgendaLanguages languages = null;

        /// <summary>
        /// Getter für die Sprachinformationen
        /// </summary>
        [DisplayName("Sprachen")]
        public AgendaLanguages getLanguages
        {
            get
            {
                // After the first access this branch is taken, so the byte array is read at most
                // once per cached object.
                if (languages != null) // Wenn die Sprachen schon vorhanden sind, sie einfach zurückgeben
                    return languages;
                else
                {
                    // Without bytes, a new empty AgendaLanguages is created instead; either result
                    // is cached, so this getter does not return null.
                    if (languages == null && languagesInformation != null)//Wenn noch keine Sprachen vorhanden wurden, und die Bytes vorhanden sind, dann wird hier das Informationsobjekt generiert.
                    {
                        MemoryStream memorystream = new MemoryStream(this.languagesInformation);
                        memorystream.Position = 0;
                        BinaryFormatter binaryformatter = new BinaryFormatter();
                        // No exception handling here: if Deserialize throws, the exception reaches
                        // the caller and nothing is cached.
                        languages = (AgendaLanguages)binaryformatter.Deserialize(memorystream);
                        memorystream.Close();
                    }
                    else //Wenn auch keine Bytes vorhanden sind, eine neue AgendaLanguagesItem erstellen
                    {
                        AgendaLanguages val = new AgendaLanguages();
                        languages = val;
                    }

                    return languages;
                }
            }
        }

        /// <summary>
        /// Setter für Sprachinformationen, um diese als Bytes bereitzustellen
        /// </summary>
        /// <param name="val">AgendaLanguageItems</param>
        public void SetINITLanguage(AgendaLanguages val)
        {
            try
            {
                // Serializes val into a new stream and assigns the stream's buffer to
                // languagesInformation; any exception is swallowed and the existing bytes stay
                // unchanged.
                MemoryStream memorystream = new MemoryStream();
                BinaryFormatter binaryformatter = new BinaryFormatter();
                binaryformatter.Serialize(memorystream, val);
                this.languagesInformation = memorystream.GetBuffer();
                memorystream.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlimited-size column holding the indented JSON written by
        /// SetLanguagesInformationJsonText.
        /// </summary>
        [Size(-1)]
        public string LanguagesInformationJsonText
        {
            get => languagesInformationJsonText;
            set => SetPropertyValue(nameof(LanguagesInformationJsonText), ref languagesInformationJsonText, value);
        }

        public void SetLanguagesInformationJsonText(AgendaLanguages agendaLanguages)
        {
            try
            {
                // If serialization fails, the text is set to null and the message goes to the
                // console, so a failed call also clears any earlier JSON.
                LanguagesInformationJsonText = JsonConvert.SerializeObject(agendaLanguages, Formatting.Indented);
            }
            catch (Exception ex)
            {
                LanguagesInformationJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        public AgendaLanguages GetLanguagesInformationJsonText
        {
            get
            {
                // Parses on every access without caching, so each call returns a new object. Null
                // or empty text, or text that fails to parse, yields an empty AgendaLanguages
                // rather than null.
                if (!String.IsNullOrEmpty(LanguagesInformationJsonText))
                    try
                    {
                        return JsonConvert.DeserializeObject<AgendaLanguages>(LanguagesInformationJsonText);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }

                return new AgendaLanguages();
            }
        }

        /// <summary>
        /// Startzeit
        /// </summary>
        [DisplayName("Startzeit Agenda")]
        public DateTime StartTimeAgenda
        {
            // Backs StartTimeAgenda, but change notifications are raised under the name
            // "StartTime".
            get { return startTime; }
            set { SetPropertyValue("StartTime", ref startTime, value); }
        }

        /// <summary>
        /// Endzeit
        /// </summary>
        [DisplayName("Endzeit Agenda")]
        public DateTime EndTimeAgenda
        {
            get { return endTimeAgenda; }
            // Stored independently of StartTimeAgenda; no ordering between the two times is
            // checked here.
            set { SetPropertyValue("EndTimeAgenda", ref endTimeAgenda, value); }
        }

        /// <summary>
        /// IsPauseTime - ist die Stunde eine Pause
        /// </summary>
        [DisplayName("Hat Pausenzeit")]
        public bool IsPauseTime
        {
            get { return isPauseTime; }
            // Plain flag with no effect on the other properties in this class.
            set { SetPropertyValue("IsPauseTime", ref isPauseTime, value); }
        }

        /// <summary>
        /// zugewiesen Personen RepGuids (; getrennt)
        /// </summary>
        [Size(-1)]
        [DisplayName("Zugewiesene Personen Guids")]
        public string AssignedPersonsRepGuids
        {
            get { return assignedPersonsRepGuids; }
            // Kept as one unlimited-size string; nothing here splits or validates the separated
            // RepGuids.
            set { SetPropertyValue("AssignedPersonsRepGuids", ref assignedPersonsRepGuids, value); }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Default-Konstruktor
        /// </summary>
        /// <param name="session"></param>
        public AgendaEditorKursTimeline(Session session) : base(session)
        { }

        /// <summary>
        /// Weiterer Konstruktor
        /// </summary>
        public AgendaEditorKursTimeline() : base(Session.DefaultSession)
        {

        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="session"></param>
        /// <param name="classInfo"></param>
        protected AgendaEditorKursTimeline(Session session, XPClassInfo classInfo) : base(session, classInfo)
        { }

        /// <summary>
        /// Beim Konstruktor
        /// </summary>
        public override void AfterConstruction()
        {
            // No defaults are assigned, so a new object starts with DateTime.MinValue times,
            // LessonNumber 0, IsPauseTime false and null strings.
            base.AfterConstruction();
        }

        #endregion Constructor

        /// <summary>
        /// Reiner Textinhalt des Contents in rtf
        /// </summary>
        /// <returns></returns>
        [DisplayName("Reiner Textinhalt")]
        public string pureTextContent()
        {
            // Reads through the Content getter, so with multi-language support on, the converted
            // text is the chosen language's content when that is non-empty, and the base field
            // otherwise.
            return HTMLHelper.ConvertRtfToPlainTxt(Content);
        }
    }
}
