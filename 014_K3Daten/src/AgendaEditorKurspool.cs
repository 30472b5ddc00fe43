/*
 * Persists one agenda entry of a course pool (tblKursPool) per lesson number, with start and end
 * times, a pause flag, assigned person identifiers and three rich texts whose per-language
 * variants live in a serialized AgendaLanguages object. Content, Prerequisits and Overview read
 * those variants through getLanguages, which decodes languagesInformation once and caches the
 * result in the languages field. SetINITLanguage writes those bytes, and LanguagesJsonText with
 * its two helpers keeps a JSON form of the same kind of data. Saving and deleting each record a
 * replication entry keyed by ID, as new, edited or deleted.
 */
namespace K3Daten {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using DevExpress.Xpo;
    using DevExpress.Data.Filtering;
    using DevExpress.Xpo.Metadata;
    using Newtonsoft.Json;


    public class AgendaEditorKurspool : XPCustomObject {
        /// <summary>
        /// Reads or writes any persistent member by its name through the XPO class metadata, so
        /// callers can address properties with strings instead of typed accessors.
        /// </summary>
        public object this[string propertyName] {
            get {
                return ClassInfo.GetMember(propertyName).GetValue(this);
            }
            set {
                ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }
        /// <summary>
        /// Session.IsNewObject decides whether the replication entry is written as new or as
        /// edited; no session is passed here, unlike the delete path, and base.OnSaved runs only
        /// after the entry is written.
        /// </summary>
        protected override void OnSaved() {
            if (Session.IsNewObject(this)) {
                streamHelper.setReplikationsEintraege(
                    replikationsStatus.propClass.AgendaEditorKurspool,
                    replikationsStatus.repStatus.neu,
                    ID.ToString(), null
                    );
            } else {
                streamHelper.setReplikationsEintraege(
                replikationsStatus.propClass.AgendaEditorKurspool,
                replikationsStatus.repStatus.bearbeitet,
                ID.ToString(), null
                );
            }
            base.OnSaved();
        }
        /// <summary>
        /// Records the deletion while the object still exists and passes this object's session
        /// along, which the save path does not do.
        /// </summary>
        protected override void OnDeleting() {
            streamHelper.setReplikationsEintraege(
                replikationsStatus.propClass.AgendaEditorKurspool,
                replikationsStatus.repStatus.geloescht,
                ID.ToString(), this.Session
                );
        }
        Guid iD;
        /// <summary>
        /// Key(true) lets XPO generate the Guid key, so new entries need no ID set by hand.
        /// </summary>
        [Key(true)]
        public Guid ID {
            get { return iD; }
            set { SetPropertyValue("ID", ref iD, value); }
        }
        tblKursPool poolReference;
        /// <summary>
        /// Many-to-one end of the AgendaEditorKurspoolReferences association; XPO pairs it with the
        /// collection of the same association name on the pool side.
        /// </summary>
        [Association("AgendaEditorKurspoolReferences")]
        public tblKursPool PoolReference {
            get { return poolReference; }
            set { SetPropertyValue("PoolReference", ref poolReference, value); }
        }
        int lessonNumber;
        public int LessonNumber {
            get { return lessonNumber; }
            set { SetPropertyValue("LessonNumber", ref lessonNumber, value); }
        }
        string content;
        [Size(SizeAttribute.Unlimited)]
        public string Content {
            // With multi-language support on, uses the first language entry whose enum name
            // matches ChoosenLanguageForEditingKursPool and falls back to the base field when that
            // entry is missing or its text is empty; for example, with english chosen and an
            // english entry holding "", the base text is returned.
            get {
                if(languageChoise.useMultiLanguageSupport)
                {
                    agendaLanguageItems item=getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                       
                    if (item == null || (string.IsNullOrEmpty(item.Content))) return  content;
                    else return item.Content;
                }
                else return  content;


            }
            set
            {
                // When multi-language support is off, or while loadOriginalValues is set, every
                // assignment goes to the base field; otherwise an assignment made while the object
                // is not saving is ignored.
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue<string>("Content", ref  content, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport&&IsSaving)
                    {
                        agendaLanguageItems item = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();

                        // The base field takes the value given to the setter only when the language
                        // entry is missing or its text is empty, so a translation is never copied
                        // over the base text.
                        if (item == null || (string.IsNullOrEmpty(item.Content)))
                            SetPropertyValue<string>("Content", ref content, value);
                    }
                }
            }
        }
        string prerequisits;
        [Size(SizeAttribute.Unlimited)]
        public string Prerequisits {
            get
            {
                // Same lookup and fallback as Content, applied to the Prerequisits text of the
                // chosen language entry.
                if (languageChoise.useMultiLanguageSupport)
                {
                    agendaLanguageItems item = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (item == null || (string.IsNullOrEmpty(item.Prerequisits))) return prerequisits;
                    else return item.Prerequisits;
                }
                else
                    return prerequisits;
            }
            set
            {
                // Same write rule as the Content setter: base field when multi-language is off or
                // original values are loading, otherwise only while saving and only when the
                // chosen language has no Prerequisits text.
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue<string>("Prerequisits", ref prerequisits, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        agendaLanguageItems item = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();

                        if (item == null || (string.IsNullOrEmpty(item.Prerequisits)))
                            SetPropertyValue<string>("Prerequisits", ref prerequisits, value);
                    }
                }
            }
        }
        string overview;
        [Size(SizeAttribute.Unlimited)]
        public string Overview {
            get
            {
                // Same lookup and fallback as Content, applied to the Overview text of the chosen
                // language entry.
                if (languageChoise.useMultiLanguageSupport)
                {
                    agendaLanguageItems item = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();

                    if (item == null || (string.IsNullOrEmpty(item.Overview))) return overview;
                    else return item.Overview;
                }
                else
                    return overview;
            }
            set
            {
                // Same write rule as the Content setter, applied to the Overview text.
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue<string>("Overview", ref overview, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        agendaLanguageItems item = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();

                        if (item == null || (string.IsNullOrEmpty(item.Overview)))
                            SetPropertyValue<string>("Overview", ref overview, value);
                    }
                }
            }
        }
        byte[] _languages;
        /// <summary>
        /// Raw serialized AgendaLanguages bytes as persisted; getLanguages decodes them.
        /// </summary>
        public byte[] languagesInformation
        {
            get
            {
                return _languages;
            }
            set
            {
                SetPropertyValue<byte[]>("languages", ref _languages, value);
            }
        }

        /// <summary>
        /// Returns the cached languages object when set; otherwise decodes languagesInformation
        /// with BinaryFormatter under AgendaLanguagesBinder, or creates an empty AgendaLanguages
        /// when there are no bytes. The result stays cached, so later changes to
        /// languagesInformation, including through SetINITLanguage, are not seen until languages is
        /// set back to null. Undecodable bytes make Deserialize throw, and that exception reaches
        /// callers such as the Content getter.
        /// </summary>
        public AgendaLanguages getLanguages//da noch nicht existent
        {
            get
            {
                if (languages != null)   //nach erstmaligem zugriff so bereits instanziert
                    return languages;
                else
                {
                    if (languages == null && languagesInformation != null)  //nicht existent.. muss erstmalig angelegt werden
                    {


                        MemoryStream ms = new MemoryStream(languagesInformation);
                        ms.Position = 0;
                        BinaryFormatter bf = new BinaryFormatter();
                        bf.Binder = new AgendaLanguagesBinder();

                        languages = (AgendaLanguages)bf.Deserialize(ms);

                        ms.Close();
                    }
                    else
                    {
                        AgendaLanguages lang = new AgendaLanguages();

                        languages = lang;
                    }


                    return languages;
                }

            }

        }
        /// <summary>
        /// Public cache behind getLanguages; null means the bytes have not been decoded yet.
        /// </summary>
        public AgendaLanguages languages = null;

        /// <summary>
        /// Restricts the types BinaryFormatter may create while decoding languagesInformation to
        /// the five listed in allowedTypes.
        /// </summary>
        sealed class AgendaLanguagesBinder : SerializationBinder
        {
            static readonly Type[] allowedTypes =
            {
                typeof(AgendaLanguages),
                typeof(List<agendaLanguageItems>),
                typeof(agendaLanguageItems),
                typeof(agendaLanguageItems[]),
                typeof(languageChoise.languages)
            };

            /// <summary>
            /// Resolves the name without throwing, then rejects both names that resolve to nothing
            /// and types outside the list with a SerializationException, which aborts the whole
            /// Deserialize call.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !allowedTypes.Contains(type))
                    throw new SerializationException("Unerwarteter Typ: " + typeName);
                return type;
            }
        }

        /// <summary>
        /// Serializes val into languagesInformation; a null argument leaves the stored bytes
        /// unchanged, and any exception is swallowed so the previous bytes stay. The cached
        /// languages object is not replaced here.
        /// </summary>
        public void SetINITLanguage(AgendaLanguages val)
        {
            try
            {
                if (val != null)
                {


                    MemoryStream ms = new MemoryStream();
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(ms, val);
                    byte[] data = ms.GetBuffer();
                    ms.Close();

                    languagesInformation = data;

                }
            }
            catch
            {


            }


        }


        string languagesJsonText;


        [Size(SizeAttribute.Unlimited)]
        public string LanguagesJsonText
        {
            get
            {
                return languagesJsonText;
            }
            set
            {
                SetPropertyValue<string>("LanguagesJsonText", ref this.languagesJsonText, value);
            }
        }

        /// <summary>
        /// Stores the given object as indented JSON; if serialization throws, the text becomes null
        /// and only the message is written to the console.
        /// </summary>
        public void SetLanguagesJsonText(AgendaLanguages agenda)
        {
            try
            {
                LanguagesJsonText = JsonConvert.SerializeObject(agenda, Formatting.Indented);
            }
            catch (Exception e)
            {
                LanguagesJsonText = null;
                Console.WriteLine(e.Message);

            }
        }


        /// <summary>
        /// Decodes LanguagesJsonText into a new AgendaLanguages on every read; null, empty or
        /// unparsable text yields a fresh empty object. Changes to the returned object are kept
        /// only once it is passed back to SetLanguagesJsonText.
        /// </summary>
        public AgendaLanguages GetLanguagesJsonText
        {
            get
            {
                if (String.IsNullOrEmpty(LanguagesJsonText) == false)
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<AgendaLanguages>(LanguagesJsonText);

                    }
                    catch (Exception e)
                    {

                        Console.WriteLine(e.Message);
                    }
                }
                return new AgendaLanguages();
            }


        }

        DateTime startTime;

        public DateTime StartTimeAgenda
        {
            get { return startTime; }
            set
            {
                SetPropertyValue("StartTime", ref startTime, value);

            }
        }


        DateTime endTimeAgenda;

        public DateTime EndTimeAgenda
        {
            get { return endTimeAgenda; }
            set
            {
                SetPropertyValue("EndTimeAgenda", ref endTimeAgenda, value);
            }
        }

        bool isPauseTime;

        public bool IsPauseTime
        {
            get { return isPauseTime; }
            set
            {
                SetPropertyValue("IsPauseTime", ref isPauseTime, value);
            }
        }
        string assignedPersonsRepGuids;

        [Size(SizeAttribute.Unlimited)]
        public string AssignedPersonsRepGuids
        {
            get
            {
                return assignedPersonsRepGuids;
            }
            set
            {
                SetPropertyValue("AssignedPersonsRepGuids", ref assignedPersonsRepGuids, value);
            }
        }
        /// <summary>
        /// Converts Content from RTF to plain text, so it follows the same language lookup and
        /// fallback as Content.
        /// </summary>
        public string pureTextContent
        {
            get { return HTMLHelper.ConvertRtfToPlainTxt(Content); }
        }
        public AgendaEditorKurspool(Session session) : base(session) { }
        /// <summary>
        /// The parameterless constructor binds the object to Session.DefaultSession.
        /// </summary>
        public AgendaEditorKurspool() : base(Session.DefaultSession) { }
        protected AgendaEditorKurspool(Session session, XPClassInfo classInfo) : base(session, classInfo) { }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
}
