/*
 * Persists one group record through XPO, holding descriptive texts, two images, web and order
 * settings, video and header links, and a replication guid. The shared settings in languageChoise
 * decide whether the text properties read and write the record's own fields or a translation item
 * picked from getLanguages, which is cached in the public languages field. Translations are kept
 * both as a BinaryFormatter blob in languagesInformation and as JSON text in
 * LanguagesInformationJsonText, each with its own read and write members. Saving and deleting hand
 * a replication entry, keyed by repGuid, to streamHelper before the base XPO handling runs.
 */
namespace K3Daten
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using System.ComponentModel;
    using Newtonsoft.Json;
    using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

    /// <summary>
    /// Derives from XPCustomObject, so the key is the autoID property marked [Key(true)] below, not
    /// one supplied by an XPO base class.
    /// </summary>
    public class tblTarifGruppen : DevExpress.Xpo.XPCustomObject
    {
        /// <summary>
        /// Cache for the decoded translation collection, filled on first access of getLanguages;
        /// while it is non-null, later changes to languagesInformation are not re-read.
        /// </summary>
        public basisGruppenLanguages languages = null;

        /// <summary>
        /// Reads or writes any mapped member by name through XPO class metadata, for callers that
        /// know property names only as strings; the name must match the XPO member name.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                return ClassInfo.GetMember(propertyName).GetValue(this);
            }
            set
            {
                ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }

        /// <summary>
        /// Runs on every commit of this object; repGuid is filled first so the replication entry
        /// written next always carries a guid.
        /// </summary>
        protected override void OnSaving()
        {
            if (string.IsNullOrEmpty(repGuid)) repGuid = streamHelper.getGuid();
            // A record not yet in the database is reported as new ("neu"), any other save as
            // edited ("bearbeitet"); null is passed where OnDeleting passes the Session.
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifGruppen, replikationsStatus.repStatus.neu, repGuid, null);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifGruppen, replikationsStatus.repStatus.bearbeitet, repGuid, null);
            }
            base.OnSaving();
        }
        /// <summary>
        /// Reports the deletion with the current Session before base.OnDeleting, while repGuid is
        /// still readable from this object.
        /// </summary>
        protected override void OnDeleting()
        {
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifGruppen, replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();
        }

        /// <summary>
        /// Starts as an empty string rather than null, so BeschreibungUpperCase and the fallback
        /// paths below see "" on a fresh object.
        /// </summary>
        string _Beschreibung = string.Empty;
        string _AdditionalInformation;
        [Size(SizeAttribute.Unlimited)]
        public String additionalInformation
        {
            get
            {
                // With multi-language support on, the value comes from the translation item for
                // the language chosen for editing, falling back to the stored field when that item
                // is missing or its text is null or empty.
                if (languageChoise.useMultiLanguageSupport)
                {
                    // Languages are compared by their string form, and FirstOrDefault takes the
                    // first match if the collection holds the same language twice.
                    basisGruppenLanguageItem languageItem = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                    if (languageItem == null || string.IsNullOrEmpty(languageItem.additionalInformation)) return _AdditionalInformation;
                    return languageItem.additionalInformation;

                }
                else
                    return _AdditionalInformation;
            }
            set

            {
                // The stored field is written directly when multi-language support is off, or when
                // loadOriginalValues asks for the original values to be loaded, for example while
                // editing the base language.
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues) SetPropertyValue("additionalInformation", ref _AdditionalInformation, value);
                else
                {
                    // Otherwise the assignment is kept only while the object is saving, and only
                    // if the chosen language has no text of its own; every other assignment is
                    // dropped silently.
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem languageItem = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                        // Keeps an existing translation from overwriting the base value during a
                        // save, while a language without a translation still writes through to the
                        // stored field.
                        if (languageItem == null || string.IsNullOrEmpty(languageItem.additionalInformation))
                            SetPropertyValue<string>("additionalInformation", ref _AdditionalInformation, value);
                    }
                }
            }
        }

        int _AutoID;
        /// <summary>
        /// The key is generated automatically by XPO on insert, so callers normally leave autoID
        /// unset on new objects.
        /// </summary>
        [Key(true)]
        public int autoID
        {
            get
            {
                return _AutoID;
            }
            set
            {
                SetPropertyValue("autoID", ref _AutoID, value);
            }
        }


        /// <summary>
        /// Derived from Beschreibung, so it reflects the translated text when multi-language
        /// support is on.
        /// </summary>
        [DisplayName("Beschreibung Anfangsbuchstaben groß")]
        [NonPersistent]
        public String BeschreibungCapitalized
        {
            get
            {
                string retValue = string.Empty;
                // Lowercases first so ToTitleCase capitalizes every word; e.g. "YOGA UND PILATES"
                // becomes "Yoga Und Pilates", then "Yoga und Pilates". The "Und" replacement also
                // hits the letters inside a longer word that title casing capitalized.
                retValue = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(Beschreibung.ToLower()).Replace("Und", "und");
                // The surrounding spaces limit these replacements to inner words, so "Am" or
                // "Oder" at the very start or end stays capitalized.
                retValue = retValue.Replace(" Am ", " am ");
                retValue = retValue.Replace(" Oder ", " oder ");
                return retValue;

            }


        }


        [NonPersistent]
        [DisplayName("Beschreibung in Großbuchstaben")]
        public string BeschreibungUpperCase
        {
            get
            {
                // Uses the stored field directly and ignores translations, unlike
                // BeschreibungCapitalized; null or empty gives "".
                if (!string.IsNullOrEmpty(_Beschreibung))
                    return _Beschreibung.ToUpper();

                return "";
            }

        }

        [DisplayName("Beschreibung")]
        public string Beschreibung
        {
            get
            {
                // Same translation lookup and fallback rule as additionalInformation, applied to
                // the Beschreibung text of the item.
                if (languageChoise.useMultiLanguageSupport)
                {
                    basisGruppenLanguageItem languageItem = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                    if (languageItem == null || string.IsNullOrEmpty(languageItem.Beschreibung)) return _Beschreibung;
                    return languageItem.Beschreibung;

                }
                else
                    return _Beschreibung;
            }
            set

            {
                // Same write rule as additionalInformation: direct write, save-time write when no
                // translation exists, otherwise ignored.
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues) SetPropertyValue("Beschreibung", ref _Beschreibung, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem languageItem = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                        if (languageItem == null || string.IsNullOrEmpty(languageItem.Beschreibung))
                            SetPropertyValue<string>("Beschreibung", ref _Beschreibung, value);
                    }
                }
            }
        }

        string _BeschreibungsTextFormatiert = string.Empty;
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Beschreibungstext RTF formatiert")]
        public String BeschreibungsTextFormatiert
        {
            get
            {
                // Holds RTF text; the translated item's RTF is returned when it is non-empty,
                // otherwise the stored field.
                if (languageChoise.useMultiLanguageSupport)
                {
                    basisGruppenLanguageItem languageItem = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                    if (languageItem == null || string.IsNullOrEmpty(languageItem.BeschreibungsTextFormatiert)) return _BeschreibungsTextFormatiert;
                    return languageItem.BeschreibungsTextFormatiert;

                }
                else
                    return _BeschreibungsTextFormatiert;
            }
            set

            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues) SetPropertyValue<string>("BeschreibungsTextFormatiert", ref _BeschreibungsTextFormatiert, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem languageItem = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                        if (languageItem == null || string.IsNullOrEmpty(languageItem.BeschreibungsTextFormatiert))
                            SetPropertyValue<string>("BeschreibungsTextFormatiert", ref _BeschreibungsTextFormatiert, value);
                    }
                }
            }
        }


        Image fKursIcon;
        /// <summary>
        /// ImageValueConverter turns the Image into a storable value for the database column and
        /// back when the object loads.
        /// </summary>
        [ValueConverter(typeof(ImageValueConverter))]
        [DisplayName("Bild der Kursgruppe")]
        public System.Drawing.Image KursGruppenIcon
        {
            get
            {
                return fKursIcon;
            }

            set
            {
                SetPropertyValue<Image>("KursIcon", ref fKursIcon, value);
            }
        }

        [NonPersistent]
        [DisplayName("Bild der Kursgruppe als bytearray")]
        public byte[] KursGruppenIconByte
        {
            get
            {
                // Builds a new byte array on every read; null when no icon is set.
                if (KursGruppenIcon != null)
                    return streamHelper.imageToByteArray(KursGruppenIcon);

                return null;
            }
        }

        [NonPersistent]
        [DisplayName("Bild der Kursgruppe als PNG")]
        public byte[] KursGruppenIconBytePng
        {
            get
            {
                // Same as KursGruppenIconByte but encoded as PNG by streamHelper.
                if (KursGruppenIcon != null)
                    return streamHelper.imageToPngByteArray(KursGruppenIcon);

                return null;
            }
        }

        Image _KursGruppenIconForHeader;
        [ValueConverter(typeof(ImageValueConverter))]
        [DisplayName("Bild der Kursgruppe als Header")]
        public System.Drawing.Image KursGruppenIconForHeader
        {
            get
            {
                return _KursGruppenIconForHeader;
            }

            set
            {
                SetPropertyValue<Image>("KursGruppenIconForHeader", ref _KursGruppenIconForHeader, value);
            }
        }
        
        [DisplayName("Bild der Kursgruppe als Header bytearray")]


        [NonPersistent]
        public byte[] KursGruppenIconForHeaderByte
        {
            get
            {
                // Converts the header image on each read, so repeated reads repeat the conversion.
                if (KursGruppenIconForHeader != null)
                    return streamHelper.imageToByteArray(KursGruppenIconForHeader);

                return null;
            }
        }


        [NonPersistent]
        [DisplayName("Bild der Kursgruppe als Header PNG")]
        public byte[] KursGruppenIconForHeaderBytePng
        {
            get
            {
                // PNG form of the header image; null when no header image is set.
                if (KursGruppenIconForHeader != null)
                    return streamHelper.imageToPngByteArray(KursGruppenIconForHeader);

                return null;
            }
        }

        int _Order;

        [DisplayName("Bestellung")]
        public int order
        {
            get
            {
                return _Order;
            }

            set
            {
                SetPropertyValue("order", ref _Order, value);
            }
        }

        bool _ImWebAktiv;
        
        [DisplayName("Ist im Web aktiv")]
        public bool imWebAktiv
        {
            get
            {
                return _ImWebAktiv;
            }

            set
            {
                SetPropertyValue("imWebAktiv", ref _ImWebAktiv, value);
            }
        }

        string _RepGuid;

        /// <summary>
        /// Indexed because replication entries refer to records by this guid, and it is filled
        /// automatically in OnSaving when empty.
        /// </summary>
        [Indexed]
        [DisplayName("Guid")]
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


        string _Keywords;

        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Schlagwörter")]
        public string Keywords
        {
            get
            {
                // Keywords follow the same translation lookup, fallback and write rules as
                // additionalInformation.
                if (languageChoise.useMultiLanguageSupport)
                {
                    basisGruppenLanguageItem languageItem = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                    if (languageItem == null || string.IsNullOrEmpty(languageItem.Keywords)) return _Keywords;
                    return languageItem.Keywords;

                }
                else
                    return _Keywords;
            }
            set

            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues) SetPropertyValue("Keywords", ref _Keywords, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem languageItem = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                        if (languageItem == null || string.IsNullOrEmpty(languageItem.Keywords))
                            SetPropertyValue<string>("Keywords", ref _Keywords, value);
                    }
                }
            }
        }

        string _MetaDescription;

        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Metadescription")]
        public string MetaDescription
        {
            get
            {
                // MetaDescription follows the same translation lookup, fallback and write rules as
                // the other translated texts.
                if (languageChoise.useMultiLanguageSupport)
                {
                    basisGruppenLanguageItem languageItem = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                    if (languageItem == null || string.IsNullOrEmpty(languageItem.MetaDescription)) return _MetaDescription;
                    return languageItem.MetaDescription;

                }
                else
                    return _MetaDescription;
            }
            set

            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues) SetPropertyValue("MetaDescription", ref _MetaDescription, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem languageItem = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                        if (languageItem == null || string.IsNullOrEmpty(languageItem.MetaDescription))
                            SetPropertyValue<string>("MetaDescription", ref _MetaDescription, value);
                    }
                }
            }
        }

        string _VideoHeadline;
        /// <summary>
        /// The headline is translated like the texts above, whereas videoDescription, videoLink and
        /// headerImageLink below always use the stored field.
        /// </summary>
        [Size(500)]
        [DisplayName("Videoüberschrift")]
        public string videoHeadline
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    basisGruppenLanguageItem languageItem = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                    if (languageItem == null || string.IsNullOrEmpty(languageItem.videoHeadline)) return _VideoHeadline;
                    return languageItem.videoHeadline;

                }
                else
                    return _VideoHeadline;
            }
            set

            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues) SetPropertyValue("videoHeadline", ref _VideoHeadline, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem languageItem = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingMitgliedschaften.ToString()).FirstOrDefault();
                        if (languageItem == null || string.IsNullOrEmpty(languageItem.videoHeadline))
                            SetPropertyValue<string>("videoHeadline", ref _VideoHeadline, value);
                    }
                }
            }
        }

        string _VideoDescription;
        [Size(500)]
        [DisplayName("Videobeschreibung")]
        public string videoDescription
        {
            // Plain stored value, with no translation lookup.
            get
            {
                return _VideoDescription;
            }

            set
            {
                SetPropertyValue("videoDescription", ref _VideoDescription, value);
            }
        }

        string _VideoLink;
        [Size(500)]
        [DisplayName("Videolink")]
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

        string _HeaderImageLink;
        [Size(500)]
        [DisplayName("Header Image Link")]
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
        /// Raw BinaryFormatter bytes of the translation collection, written by setINITLanguage and
        /// decoded by getLanguages.
        /// </summary>
        byte[] _languages;
        [DisplayName("Sprachinfos")]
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
        /// Returns the cached collection, decodes the stored blob on first use, or creates an empty
        /// collection when no blob exists, so callers never get null from the last branch.
        /// </summary>
        public basisGruppenLanguages getLanguages
        {
            get
            {
                if (languages != null) return languages;
                else
                if (languages == null && languagesInformation != null)
                {
                    // The stream wraps the stored array directly; a blob that does not hold a
                    // basisGruppenLanguages throws here, either from Deserialize or from the cast.
                    MemoryStream stream = new MemoryStream(languagesInformation);
                    stream.Position = 0;
                    BinaryFormatter formatter = new BinaryFormatter();
                    languages = (basisGruppenLanguages)formatter.Deserialize(stream);
                    stream.Close();
                }
                else
                {
                    // Caching the empty collection means items added to it are seen by later reads
                    // of this object.
                    basisGruppenLanguages items = new basisGruppenLanguages();
                    languages = items;
                }
                return languages;
            }
        }


        /// <summary>
        /// Encodes the given collection into languagesInformation; on any exception the stored
        /// bytes stay as they were, and the languages cache is not touched in either case.
        /// </summary>
        public void setINITLanguage(basisGruppenLanguages val)
        {
            try
            {
                MemoryStream stream = new MemoryStream();
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, val);

                byte[] inBytes = stream.GetBuffer();
                stream.Close();
                languagesInformation = inBytes;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// JSON copy of the translations, stored in an unlimited-size column independently of the
        /// binary blob.
        /// </summary>
        string languagesInformationJsonText;
        [Size(SizeAttribute.Unlimited)]
        public string LanguagesInformationJsonText
        {
            get => languagesInformationJsonText;
            set => SetPropertyValue(nameof(LanguagesInformationJsonText), ref languagesInformationJsonText, value);
        }

        /// <summary>
        /// Writes indented JSON of the given collection; a serialization failure stores null and
        /// prints the message to the console.
        /// </summary>
        public void SetLanguagesInformationJsonText(basisGruppenLanguages basisGruppenLanguages)
        {
            try
            {
                LanguagesInformationJsonText = JsonConvert.SerializeObject(basisGruppenLanguages, Formatting.Indented);
            }
            catch (Exception ex)
            {
                LanguagesInformationJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Parses the JSON on every read without caching, so changes made to the returned
        /// collection are not kept unless written back through SetLanguagesInformationJsonText.
        /// </summary>
        public basisGruppenLanguages GetLanguagesInformationJsonText
        {
            get
            {
                if (!string.IsNullOrEmpty(LanguagesInformationJsonText))
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<basisGruppenLanguages>(LanguagesInformationJsonText);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }

                // Reached for null or empty text and after a parse failure, giving an empty
                // collection instead of an exception.
                return new basisGruppenLanguages();
            }
        }
        /// <summary>
        /// Standard XPO constructor binding the object to the given session.
        /// </summary>
        public tblTarifGruppen(Session session) : base(session){}
        
        /// <summary>
        /// Binds to XPO's default session, for code that creates the object without passing a
        /// session.
        /// </summary>
        public tblTarifGruppen() : base(DevExpress.Xpo.Session.DefaultSession) { }
        
        /// <summary>
        /// Used by XPO when metadata for the class is supplied explicitly.
        /// </summary>
        protected tblTarifGruppen(Session session, XPClassInfo classInfo) : base(session, classInfo) { }
        
        /// <summary>
        /// Only calls the base; no defaults are set here beyond the field initializers.
        /// </summary>
        public override void AfterConstruction() { base.AfterConstruction(); }
    }
}
