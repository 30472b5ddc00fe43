/*
 * Persists one tariff category through DevExpress XPO: texts, two images, an ordering number, a
 * web flag, video and header links, and a replication key. Several text properties are localized:
 * the getter prefers the non-empty entry for
 * languageChoise.ChoosenLanguageForEditingMitgliedschaften from the language overlay returned by
 * getLanguages, else the stored column. Setters write the stored column only when multi-language
 * support is off, when loadOriginalValues is set, or during a save when the current language has
 * no override. The overlay lives either as a binary blob in languagesInformation or as JSON text,
 * each with its own read and write members. Saving and deleting record replication entries through
 * streamHelper keyed by repGuid.
 */
using DevExpress.Xpo;
using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace K3Daten
{
    public class tblTarifCategories : XPCustomObject
    {
        // Fields...
        private bool _ImWebAktiv;
        private int _AutoID;

        private string _AdditionalInformation;
        private Image fKursIcon;

        private Image _KursGruppenIconForHeader;
        private int _Order;

        private string _Beschreibung = string.Empty;

        private string _BeschreibungsTextFormatiert = string.Empty;
        private string _RepGuid;
        private string _Keywords;
        private string _MetaDescription;
        private string _VideoHeadline;
        private string _VideoDescription;
        private string _VideoLink;
        private string _HeaderImageLink;
        private byte[] _languages;
        private string languagesInformationJsonText;

        /// <summary>
        /// Reads or writes a member by its name through the XPO class metadata, so callers can
        /// address properties chosen at runtime.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                return base.ClassInfo.GetMember(propertyName).GetValue(this);
            }
            set
            {
                base.ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }
        /// <summary>
        /// Replication bookkeeping runs before base.OnSaving, and it picks the status neu or
        /// bearbeitet depending on whether the session still treats the object as new.
        /// </summary>
        protected override void OnSaving()
        {
            // A guid is created only on the first save that finds none, so every later replication
            // entry for this row carries the same key.
            if (string.IsNullOrEmpty(repGuid)) repGuid = streamHelper.getGuid();
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tarifCategories, replikationsStatus.repStatus.neu, repGuid, null);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tarifCategories, replikationsStatus.repStatus.bearbeitet, repGuid, null);
            }
            base.OnSaving();
        }
        protected override void OnDeleting()
        {
            // The deletion entry is recorded with the current Session, whereas the save entries
            // pass null.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tarifCategories, replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();
        }

        [Size(SizeAttribute.Unlimited)]
        public string additionalInformation
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    // Languages are matched by comparing their ToString forms, and FirstOrDefault
                    // keeps the first match, so a later duplicate entry for the same language is
                    // never read.
                    basisGruppenLanguageItem lang = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                    // A missing entry and an empty override text both fall back to the stored
                    // column, so an untranslated language shows the base text.
                    if (lang == null || string.IsNullOrEmpty(lang.additionalInformation)) return _AdditionalInformation;
                    else return lang.additionalInformation;
                }
                else return _AdditionalInformation;
            }
            set
            {
                // With multi-language support off, or with loadOriginalValues set, the value goes
                // straight to the stored column through SetPropertyValue, which also drives XPO
                // change tracking.
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues) SetPropertyValue("additionalInformation", ref _AdditionalInformation, value);
                else
                {
                    // Otherwise the assignment only lands during a save and only if the chosen
                    // language has no override text. Example: if the override is "Hallo" and "Hi"
                    // is assigned, the column stays unchanged both inside and outside a save.
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem lang = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault(); if (lang == null || string.IsNullOrEmpty(lang.additionalInformation)) SetPropertyValue("additionalInformation", ref _AdditionalInformation, value);
                    }
                }
            }
        }

        /// <summary>
        /// XPO generates this key value itself because of Key(true).
        /// </summary>
        [Key(true)]
        public int autoID
        {
            get { return _AutoID; }
            set { SetPropertyValue("autoID", ref _AutoID, value); }
        }
        [NonPersistent]
        public string BeschreibungCapitalized
        {
            get
            {
                string tempString = string.Empty;
                // Worked example: "KURS AM MORGEN UND ABEND" lowercases and title-cases to "Kurs
                // Am Morgen Und Abend", then the replacements give "Kurs am Morgen und Abend". The
                // lowering step reads the localized Beschreibung.
                tempString = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(Beschreibung.ToLower()).Replace("Und", "und");
                // " Am " and " Oder " are only matched with surrounding spaces, so at the very
                // start or end of the text they keep their capital letter.
                tempString = tempString.Replace(" Am ", " am ");
                tempString = tempString.Replace(" Oder ", " oder ");

                return tempString;
            }
        }

        [NonPersistent]
        public string BeschreibungUpperCase
        {
            get {
                // Reads the stored column directly, not the localized Beschreibung, and returns ""
                // for null or empty text.
                if (!string.IsNullOrEmpty(_Beschreibung))
                    return _Beschreibung.ToUpper();
                else return "";
            }
        }

        public string Beschreibung
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    basisGruppenLanguageItem lang = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                    if (lang == null || string.IsNullOrEmpty(lang.Beschreibung)) return _Beschreibung;
                    else return lang.Beschreibung;
                }
                else return _Beschreibung;
            }
            set
            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues) SetPropertyValue("Beschreibung", ref _Beschreibung, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        // Same rule as in additionalInformation: outside a save, or when an
                        // override exists, a new value is dropped.
                        basisGruppenLanguageItem lang = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault(); if (lang == null || string.IsNullOrEmpty(lang.Beschreibung)) SetPropertyValue<string>("Beschreibung", ref _Beschreibung, value);
                    }
                }
            }
        }

        /// <summary>
        /// Unlimited size lets XPO map this formatted text to a large text column instead of the
        /// default length.
        /// </summary>
        [DevExpress.Xpo.Size(SizeAttribute.Unlimited)]
        public string BeschreibungsTextFormatiert
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    basisGruppenLanguageItem lang = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                    if (lang == null || string.IsNullOrEmpty(lang.BeschreibungsTextFormatiert)) return _BeschreibungsTextFormatiert;
                    else return lang.BeschreibungsTextFormatiert;
                }
                else return _BeschreibungsTextFormatiert;
            }
            set
            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues) SetPropertyValue<string>("BeschreibungsTextFormatiert", ref _BeschreibungsTextFormatiert, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem lang = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault(); if (lang == null || string.IsNullOrEmpty(lang.BeschreibungsTextFormatiert)) SetPropertyValue<string>("BeschreibungsTextFormatiert", ref _BeschreibungsTextFormatiert, value);
                    }
                }
            }
        }
        // Properties...
        [ValueConverter(typeof(DevExpress.Xpo.Metadata.ImageValueConverter))]
        public Image KursGruppenIcon
        {
            // The image is stored through ImageValueConverter, which turns it into bytes for the
            // database column.
            get { return fKursIcon; }
            set { SetPropertyValue<Image>("KursIcon", ref fKursIcon, value); }
        }

        [NonPersistent]
        public byte[] KursGruppenIconByte
        {
            get
            {
                // Converts the image on every read with no caching, so repeated reads repeat the
                // work; with no image the result is null.
                if (KursGruppenIcon != null) return streamHelper.imageToByteArray(KursGruppenIcon);
                else return null;
            }
        }
        [NonPersistent]
        public byte[] KursGruppenIconBytePng
        {
            get
            {
                // Same as KursGruppenIconByte, but uses the PNG conversion from streamHelper.
                if (KursGruppenIcon != null) return streamHelper.imageToPngByteArray(KursGruppenIcon);
                else return null;
            }
        }
        [ValueConverter(typeof(DevExpress.Xpo.Metadata.ImageValueConverter))]
        public Image KursGruppenIconForHeader
        {
            // Second image, kept apart from KursGruppenIcon and stored the same way.
            get { return _KursGruppenIconForHeader; }
            set { SetPropertyValue<Image>("KursGruppenIconForHeader", ref _KursGruppenIconForHeader, value); }
        }
        [NonPersistent]
        public byte[] KursGruppenIconForHeaderByte
        {
            get
            {
                // Null when there is no header image, otherwise a fresh byte array on each read.
                if (KursGruppenIconForHeader != null) return streamHelper.imageToByteArray(KursGruppenIconForHeader);
                else return null;
            }
        }
        [NonPersistent]
        public byte[] KursGruppenIconForHeaderBytePng
        {
            get
            {
                if (KursGruppenIconForHeader != null) return streamHelper.imageToPngByteArray(KursGruppenIconForHeader);
                else return null;
            }
        }

        /// <summary>
        /// Plain persisted number with no logic here; callers supply its meaning.
        /// </summary>
        public int order
        {
            get { return _Order; }
            set { SetPropertyValue("order", ref _Order, value); }
        }
        /// <summary>
        /// Indexed because replication looks rows up by this guid; OnSaving fills it when it is
        /// empty.
        /// </summary>
        [Indexed]
        public string repGuid
        {
            get
            {
                return _RepGuid;
            }
            set
            {
                SetPropertyValue("repGuid", ref _RepGuid, value);
            }
        }

        [DevExpress.Xpo.Size(SizeAttribute.Unlimited)]
        public string Keywords
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    // Same lookup and fallback as in additionalInformation, applied to Keywords.
                    basisGruppenLanguageItem lang = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                    if (lang == null || string.IsNullOrEmpty(lang.Keywords)) return _Keywords;
                    else return lang.Keywords;
                }
                else return _Keywords;
            }
            set
            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues) SetPropertyValue("Keywords", ref _Keywords, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem lang = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault(); if (lang == null || string.IsNullOrEmpty(lang.Keywords)) SetPropertyValue<string>("Keywords", ref _Keywords, value);
                    }
                }
            }
        }

        [DevExpress.Xpo.Size(SizeAttribute.Unlimited)]
        public string MetaDescription
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    // Same lookup and fallback, applied to MetaDescription.
                    basisGruppenLanguageItem lang = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                    if (lang == null || string.IsNullOrEmpty(lang.MetaDescription)) return _MetaDescription;
                    else return lang.MetaDescription;
                }
                else return _MetaDescription;
            }
            set
            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues) SetPropertyValue("MetaDescription", ref _MetaDescription, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem lang = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault(); if (lang == null || string.IsNullOrEmpty(lang.MetaDescription)) SetPropertyValue<string>("MetaDescription", ref _MetaDescription, value);
                    }
                }
            }
        }
        /// <summary>
        /// Plain persisted flag with no logic of its own.
        /// </summary>
        public bool imWebAktiv
        {
            get { return _ImWebAktiv; }
            set { SetPropertyValue("imWebAktiv", ref _ImWebAktiv, value); }
        }

        /// <summary>
        /// Of the video fields only the headline goes through the language overlay; the description
        /// and the link are stored as they are.
        /// </summary>
        [DevExpress.Xpo.Size(500)]
        public string videoHeadline
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    basisGruppenLanguageItem lang = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                    if (lang == null || string.IsNullOrEmpty(lang.videoHeadline)) return _VideoHeadline;
                    else return lang.videoHeadline;
                }
                else return _VideoHeadline;
            }
            set
            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues) SetPropertyValue("videoHeadline", ref _VideoHeadline, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem lang = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault(); if (lang == null || string.IsNullOrEmpty(lang.videoHeadline)) SetPropertyValue<string>("videoHeadline", ref _VideoHeadline, value);
                    }
                }
            }
        }

        /// <summary>
        /// Not localized: the getter always returns the stored column whatever language is chosen.
        /// </summary>
        [DevExpress.Xpo.Size(500)]
        public string videoDescription
        {
            get
            {
                return _VideoDescription;
            }
            set
            {
                SetPropertyValue("videoDescription", ref _VideoDescription, value);
            }
        }

        [DevExpress.Xpo.Size(500)]
        public string videoLink
        {
            get
            {
                return _VideoLink;
            }
            set
            {
                SetPropertyValue("videoLink", ref _VideoLink, value);
            }
        }

        /// <summary>
        /// Plain stored link, limited to 500 characters like the video fields.
        /// </summary>
        [DevExpress.Xpo.Size(500)]
        public string headerImageLink
        {
            get
            {
                return _HeaderImageLink;
            }
            set
            {
                SetPropertyValue("headerImageLink", ref _HeaderImageLink, value);
            }
        }
        /// <summary>
        /// Holds the binary form of the language overlay; getLanguages reads it and setINITLanguage
        /// writes it.
        /// </summary>
        public byte[] languagesInformation
        {
            get { return _languages; }
            set { SetPropertyValue("languages", ref _languages, value); }
        }
        /// <summary>
        /// Cache for getLanguages. Once set, later changes to languagesInformation are not reread
        /// until this field is set back to null.
        /// </summary>
        public basisGruppenLanguages languages = null;

        public basisGruppenLanguages getLanguages
        {
            get
            {
                if (languages != null) return languages;
                else
                {
                    // The blob is read through a BinaryFormatter whose Binder is a
                    // StoredDataBinder built with the basisGruppenLanguages type, and the result
                    // is cached.
                    if (languages == null && languagesInformation != null)
                    {
                        MemoryStream memorydata = new MemoryStream(languagesInformation);
                        memorydata.Position = 0;

                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bf.Binder = new StoredDataBinder(typeof(basisGruppenLanguages));
                        languages = ((basisGruppenLanguages)bf.Deserialize(memorydata));
                        // Closing after the read is enough, since the stream only wraps the
                        // existing byte array.
                        memorydata.Close();
                    }
                    else
                    {
                        // Wenn es keine Daten gab müssen die neu angelegt werden.
                        basisGruppenLanguages lang = new basisGruppenLanguages();
                        // The new empty overlay is cached but not written to languagesInformation,
                        // so it only persists if a caller passes it to setINITLanguage.
                        languages = lang;
                    }
                    return languages;
                }
            }
        }

        /// <summary>
        /// Serializes the given overlay into languagesInformation but leaves the languages cache as
        /// it is, so getLanguages may keep returning the older cached object.
        /// </summary>
        public void setINITLanguage(basisGruppenLanguages val)
        {
            try
            {
                MemoryStream memorydata = new MemoryStream();

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // Any serialization error is swallowed by the empty catch, which leaves
                // languagesInformation unchanged and gives the caller no signal.
                bf.Serialize(memorydata, val);
                byte[] data = memorydata.GetBuffer();
                memorydata.Close();

                languagesInformation = data;
            }
            catch { }
        }

        /// <summary>
        /// JSON form of the language overlay, kept apart from the binary languagesInformation;
        /// nothing in this class syncs the two.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string LanguagesInformationJsonText
        { get => languagesInformationJsonText; set => SetPropertyValue(nameof(LanguagesInformationJsonText), ref languagesInformationJsonText, value); }

        public void SetLanguagesInformationJsonText(basisGruppenLanguages basisGruppenLanguages)
        {
            try
            {
                // Indented formatting makes the stored text readable and multi-line, at the cost
                // of extra space.
                this.LanguagesInformationJsonText = Newtonsoft.Json.JsonConvert.SerializeObject(basisGruppenLanguages, Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception ex)
            {
                // On failure the column is cleared to null and the message goes to the console
                // instead of being thrown.
                this.LanguagesInformationJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        public basisGruppenLanguages GetLanguagesInformationJsonText
        {
            get
            {
                // Empty or null text skips parsing and falls through to a new empty overlay.
                if (!string.IsNullOrEmpty(LanguagesInformationJsonText))
                {
                    try
                    {
                        // Each read parses again and returns a new object, so changes made to the
                        // result are lost unless passed back to SetLanguagesInformationJsonText.
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<basisGruppenLanguages>(LanguagesInformationJsonText);
                    }
                    catch (Exception ex)
                    {
                        // A parse error is only written to the console, and the getter then
                        // returns an empty overlay instead of throwing.
                        Console.WriteLine(ex.Message);
                    }
                }

                return new basisGruppenLanguages();
            }
        }

        // Constructors... 
        public tblTarifCategories(Session session) : base(session) { }
        /// <summary>
        /// Binds the object to XPO's default session instead of one passed in.
        /// </summary>
        public tblTarifCategories() : base(Session.DefaultSession) { }
        /// <summary>
        /// Constructor XPO uses when it builds the object with explicit class metadata.
        /// </summary>
        protected tblTarifCategories(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
        /// <summary>
        /// Runs only for newly created objects, not ones loaded from the database, and adds nothing
        /// beyond the base call.
        /// </summary>
        public override void AfterConstruction() { base.AfterConstruction(); }
    }
}
