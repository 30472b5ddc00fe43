/*
 * Holds one persisted course-grouping record: description texts, icons, video and header links, an
 * organizer address, a sort order and a web-visibility flag. When multi-language support is on,
 * most text properties read from a per-language object that is unpacked from a binary byte column
 * and cached. They fall back to the stored column when that language has no entry or an empty
 * value. Saving first ensures a replication GUID and writes a replication entry. After saving, the
 * changes collected by OnChanged are written as an Audit with ModificationInfo rows, and the list
 * is cleared. A JSON copy of the language data is kept in its own column.
 */
using MITETOR.classes;
using KursOrganizer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using Newtonsoft.Json;

namespace K3Daten
{
    public class tblCoursGroupingDetailed : XPCustomObject
    {



        private bool _ImWebAktiv;
        private int _AutoID;
        private string _AdditionalInformation;
        private Image fKursIcon;
        private Image _KursGruppenIconForHeader;
        /// <summary>
        /// Looks up member metadata by name through ClassInfo, so any mapped or non-persistent
        /// member can be read or written with a string key instead of its property.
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
        /// Pending changes gathered by OnChanged and OnDeleting since the last audit. UpdateAudit
        /// turns them into ModificationInfo rows and then empties the list, so each change is
        /// audited once.
        /// </summary>
        List<Change> changes = new List<Change>();
        /// <summary>
        /// One recorded change. Plain properties fill PrevValue and Value as text. The
        /// languagesInformation column fills OldByte and NewByte instead, because its content is a
        /// serialized blob.
        /// </summary>
        struct Change
        {
            public string PropertyName;
            public string PrevValue;
            public string Value;
            public byte[] OldByte;
            public byte[] NewByte;
        }
        /// <summary>
        /// Returns without writing while the object is being loaded, and for an update with nothing
        /// collected. Insert and delete always produce an Audit row, even when the list is empty.
        /// Inserts usually have an empty list, because OnChanged ignores new objects.
        /// </summary>
        void UpdateAudit(Action act)
        {
            if (IsLoading) { return; }
            if (act == Action.Update)
            {
                if (changes.Count == 0)
                {
                    return;
                }
            }

            // The audit row is created in the same session as this record, so it is persisted
            // together with it.
            Audit audit = new Audit(Session);
            audit.Action = act;
            audit.Date = DateTime.Now;
            // Example: with key 42 the record text becomes the class full name followed by "(42)".
            // The same key is also stored alone as a string in AuditedRecordID.
            audit.AuditedRecord = String.Format("{0}({1})", ClassInfo.FullName,
              Session.GetKeyValue(this));
            audit.AuditedTableName = ClassInfo.TableName;
            audit.AuditedRecordID = Session.GetKeyValue(this).ToString();

            // The user text joins the operating-system account name and the application login,
            // separated by a space.
            audit.User = string.Format("{0} {1}", Environment.UserName, login_helper.GetUser);
            audit.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The Audit is saved before its children so that each ModificationInfo can point to
            // it.
            audit.Save();
            foreach (Change change in changes)
            {
                ModificationInfo modificationInfo = new ModificationInfo(Session);
                modificationInfo.Audit = audit;
                modificationInfo.PropertyName = change.PropertyName;
                modificationInfo.OldValue = change.PrevValue;
                modificationInfo.NewValue = change.Value;

                modificationInfo.OldBytes = change.OldByte;
                modificationInfo.NewBytes = change.NewByte;

                modificationInfo.Save();
            }
            // Commits only when the session's type name contains "unitofwork" in any letter case.
            // A commit failure is caught, so the change list below is still cleared.
            try
            {
                Type t = Session.GetType();
                if (t.Name.ToLower().Contains(@"unitofwork"))
                {
                    UnitOfWork uow = (UnitOfWork)this.Session;
                    uow.CommitChanges();
                }
            }
            catch (Exception ex)
            {

            }


            changes.Clear();
        }
        /// <summary>
        /// Runs after the base save. A record the session still reports as new is audited as
        /// Insert; anything else is audited as Update, which is skipped when no changes were
        /// collected.
        /// </summary>
        protected override void OnSaved()
        {
            base.OnSaved();
            if (Session.IsNewObject(this))
                UpdateAudit(Action.Insert);
            else
                UpdateAudit(Action.Update);
        }
        /// <summary>
        /// The GUID must exist before the replication entry is written, because the entry is keyed
        /// by it. For an existing record without a GUID, this assignment goes through OnChanged and
        /// is therefore audited as a change.
        /// </summary>
        protected override void OnSaving()
        {
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();
            if (Session.IsNewObject(this))
            {
                // New records are marked "neu" and existing ones "bearbeitet", both under the
                // course-grouping-detailed class.
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCourseGroupingDetailed, replikationsStatus.repStatus.neu, repGuid,
                    Session);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCourseGroupingDetailed, replikationsStatus.repStatus.bearbeitet, repGuid,
                    Session);
            }
            base.OnSaving();
        }
        /// <summary>
        /// Marks the replication entry as "geloescht", then adds one change holding the key name,
        /// the old key value and the text "&lt;DELETED&gt;". It audits immediately as Delete, so
        /// any still-pending changes are written in the same audit.
        /// </summary>
        protected override void OnDeleting()
        {
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCourseGroupingDetailed, replikationsStatus.repStatus.geloescht, repGuid,
            Session);
            base.OnDeleting();
            Change change = default(Change);
            change.PropertyName = ClassInfo.KeyProperty.Name;
            change.PrevValue = Session.GetKeyValue(this).ToString(); ;
            change.Value = "<DELETED>";
            changes.Add(change);
            UpdateAudit(Action.Delete);
        }
        /// <summary>
        /// Compares element by element through the structural comparer rather than by reference.
        /// Two null arrays count as equal.
        /// </summary>
        static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            return StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }
        /// <summary>
        /// Changes on new objects are not tracked, since their insert is audited as a whole, and
        /// optimistic-lock counter updates are ignored. Both checks match by substring, so any
        /// property whose name contains those words is treated the same way.
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            if (Session.IsNewObject(this))
            {
                return;
            }
            if (propertyName.Contains("OptimisticLock"))
            {
                return;
            }
            // The language blob is audited as bytes. Its first assignment, where the old value is
            // null, is not recorded. An assignment whose serialized bytes equal the old ones is
            // dropped, so re-storing identical content leaves no audit entry.
            if (propertyName.Contains("languagesInformation"))
            {
                if (oldValue == null)
                {
                    return;
                }
                if (ByteArrayCompare(ObjectToByteArray(oldValue), ObjectToByteArray(newValue)))
                {
                    return;
                }

                Change change = default(Change);
                change.PropertyName = propertyName;

                change.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
                change.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
                changes.Add(change);
            }
            else
            {
                // Every other property is stored as text, with null written as "<NULL>". For
                // example, changing order from 3 to 5 records "3" and "5".
                Change change = default(Change);
                change.PropertyName = propertyName;
                change.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
                change.Value = newValue == null ? "<NULL>" : newValue.ToString();
                changes.Add(change);
            }
        }
        /// <summary>
        /// Serializes the object with BinaryFormatter into memory and returns the bytes; a null
        /// input returns null. The object's type must be serializable, otherwise Serialize throws.
        /// </summary>
        private byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;
            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// The "amAnfang" routing setting yields a root-relative link starting with "/"; any other
        /// setting yields a link relative to the current page. The current, possibly translated,
        /// Beschreibung is placed into the DetailedGroup parameter as it is.
        /// </summary>
        [NonPersistent,DisplayName("Titel Index URL")]
        public string UrlForTitelIndex
        {
            get
            {
                if(publicProperties.Instance().PropertiesClass.routingSettings == KursOrganizer.CProperties.routingMethods.amAnfang)
                    return $"/KurslistDetailedView.aspx?lcgadcil=1&CourseCategory=Kurse&kgb=Tanz&DetailedGroup={Beschreibung}";
                else
                    return $"KurslistDetailedView.aspx?lcgadcil=1&CourseCategory=Kurse&kgb=Tanz&DetailedGroup={Beschreibung}";
            }
        }
        [NonPersistent, DisplayName("Description Converter")]
        public string descriptionConverter
        {
            get
            {
                // Upper-cases only the first character of the current Beschreibung through the
                // shared string extension.
                return StringAndMiscExtensions.FirstCharToUpper(Beschreibung);
            }
        }
        /// <summary>
        /// The getter returns the text of the language chosen for editing when multi-language
        /// support is on and that text is non-empty; otherwise it returns the stored column. The
        /// same pattern is repeated for Beschreibung, BeschreibungsTextFormatiert, Keywords,
        /// MetaDescription and videoHeadline.
        /// </summary>
        [Size(-1), DisplayName("Zusatzinformationen")]
        public string additionalInformation
        {
            get
            {

                if (languageChoise.useMultiLanguageSupport)
                {
                    // Languages are matched by comparing their ToString texts, and the first match
                    // wins. getLanguages deserializes the blob only once and then reuses the
                    // cached object.
                    var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (val == null)
                    {
                        return _AdditionalInformation;
                    }
                    if (string.IsNullOrEmpty(val.additionalInformation))
                    {
                        return _AdditionalInformation;
                    }
                    return val.additionalInformation;

                }
                return _AdditionalInformation;

            }
            set
            {


                // The given value is stored directly only when multi-language support is off, or
                // when loadOriginalValues is set, for example while original column values are
                // loaded. Otherwise the given value is not used.
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                {
                    SetPropertyValue("additionalInformation", ref _AdditionalInformation, value);
                }
                else
                {
                    // During a save, a non-empty translation for the chosen language is copied
                    // into the stored column. When there is no entry or the text is empty, the
                    // column keeps its previous value.
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (val == null)
                        {

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(val.additionalInformation))
                            {
                                SetPropertyValue<string>("additionalInformation", ref _AdditionalInformation, val.additionalInformation);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Integer primary key generated by the persistence layer, because Key is given true.
        /// </summary>
        [Key(true)]
        public int autoID
        {
            get { return _AutoID; }
            set { SetPropertyValue("autoID", ref _AutoID, value); }
        }

        /// <summary>
        /// Example: "tanzen und singen am abend" becomes "Tanzen Und Singen Am Abend" with
        /// ToTitleCase under the current culture. The replacements then give "Tanzen und Singen am
        /// Abend". Replacing "Und" applies to any occurrence, while "Am" and "Oder" are lowered
        /// only when surrounded by spaces.
        /// </summary>
        [NonPersistent,DisplayName("Beschreibung mit Anfangsbuchstaben groß")]
        public string BeschreibungCapitalized
        {
            get
            {
                string returnValue = string.Empty;

                returnValue =
                    System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(Beschreibung.ToLower()).Replace("Und", "und");
                returnValue = returnValue.Replace(" Am ", " am ");
                returnValue = returnValue.Replace(" Oder ", " oder ");

                return returnValue;

            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so the formatting properties have text to
        /// work on before any value is loaded.
        /// </summary>
        private string _Beschreibung = string.Empty;
        [DisplayName("Beschreibung")]
        public string Beschreibung
        {
            get {

                if (languageChoise.useMultiLanguageSupport)
                {
                    var val =
                        getLanguages
                            .data
                            .Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool
                                            .ToString()).FirstOrDefault();
                    if (val == null)
                    {
                        return _Beschreibung;
                    }
                    if (string.IsNullOrEmpty(val.Beschreibung))
                    {
                        return _Beschreibung;
                    }
                    return val.Beschreibung;
                }
                return _Beschreibung; 
            }
            set {

                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                {
                    SetPropertyValue("Beschreibung", ref _Beschreibung, value);
                }
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        var val =
                            getLanguages
                                .data
                                .Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool
                                                .ToString()).FirstOrDefault();
                        if (val == null)
                        {

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(val.Beschreibung))
                            {
                                SetPropertyValue<string>("Beschreibung", ref _Beschreibung, val.Beschreibung);
                            }
                        }
                    }
                }
            
            }
        }
        /// <summary>
        /// Builds the details-page link from the current Beschreibung and the replication GUID. It
        /// uses the same routing rule as UrlForTitelIndex: a leading "/" only for "amAnfang".
        /// </summary>
        public string urlHref
        {
            get {

                if (publicProperties.Instance().PropertiesClass.routingSettings == KursOrganizer.CProperties.routingMethods.amAnfang)
                {
                    return $"/kursgruppendetails.aspx?kgb={Beschreibung}&KGDrepGuid={repGuid}";
                }
                else
                {
                    return $"kursgruppendetails.aspx?kgb={Beschreibung}&KGDrepGuid={repGuid}";
                }

              
            }
        }
        /// <summary>
        /// Unlimited-size column, because Size is -1, read and written through the language-aware
        /// pattern described at additionalInformation.
        /// </summary>
        private string _BeschreibungsTextFormatiert = string.Empty;
        [Size(-1), DisplayName("Beschreibungstext formatiert")]
        public string BeschreibungsTextFormatiert
        {
            get {

                if (languageChoise.useMultiLanguageSupport)
                {
                    var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (val == null)
                    {
                        return _BeschreibungsTextFormatiert;
                    }
                    if (string.IsNullOrEmpty(val.BeschreibungsTextFormatiert))
                    {
                        return _BeschreibungsTextFormatiert;
                    }
                    return val.BeschreibungsTextFormatiert;

                }
                return _BeschreibungsTextFormatiert;

            }
            set {

                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                {
                    SetPropertyValue("BeschreibungsTextFormatiert", ref _BeschreibungsTextFormatiert, value);
                }
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (val == null)
                        {

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(val.BeschreibungsTextFormatiert))
                            {
                                SetPropertyValue<string>("BeschreibungsTextFormatiert", ref _BeschreibungsTextFormatiert, val.BeschreibungsTextFormatiert);
                            }
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// The image is stored through ImageValueConverter. The setter reports the change under the
        /// name "KursIcon", so change notifications and audit entries use that name rather than
        /// KursGruppenIcon.
        /// </summary>
        [ValueConverter(typeof(ImageValueConverter)), DisplayName("Kursgruppen Icon")]
        public Image KursGruppenIcon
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
        /// <summary>
        /// Converted through streamHelper on every read, not cached. Returns null when no icon is
        /// set.
        /// </summary>
        [NonPersistent, DisplayName("Kursgruppen Icon als ByteArray")]
        public byte[] KursGruppenIconByte
        {
            get
            {
                if (KursGruppenIcon != null)
                    return streamHelper.imageToByteArray(KursGruppenIcon);
                return null;
            }
        }
        /// <summary>
        /// Same as KursGruppenIconByte, but encoded as PNG through streamHelper.
        /// </summary>
        [NonPersistent, DisplayName("Kursgruppen Icon als Png")]
        public byte[] KursGruppenIconBytePng
        {
            get
            {
                if (KursGruppenIcon != null)
                    return streamHelper.imageToPngByteArray(KursGruppenIcon);
                return null;
            }
        }

        /// <summary>
        /// Header icon stored through ImageValueConverter. Unlike KursGruppenIcon, its change name
        /// matches the property name.
        /// </summary>
        [ValueConverter(typeof(ImageValueConverter)), DisplayName("Kursgruppen Header Icon")]
        public Image KursGruppenIconForHeader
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
        /// <summary>
        /// Raw bytes of the header icon, built anew on each read. Returns null when no header icon
        /// is set.
        /// </summary>
        [NonPersistent, DisplayName("Kursgruppen Header Icon als ByteArray")]
        public byte[] KursGruppenIconForHeaderByte
        {
            get
            {
                if (KursGruppenIconForHeader != null)
                    return streamHelper.imageToByteArray(KursGruppenIconForHeader);
                return null;
            }
        }
        /// <summary>
        /// PNG bytes of the header icon, built anew on each read. Returns null when no header icon
        /// is set.
        /// </summary>
        [NonPersistent, DisplayName("Kursgruppen Header Icon als Png")]
        public byte[] KursGruppenIconForHeaderBytePng
        {
            get
            {
                if (KursGruppenIconForHeader != null)
                    return streamHelper.imageToPngByteArray(KursGruppenIconForHeader);
                return null;
            }
        }

        /// <summary>
        /// Plain sort value; it is not language-aware.
        /// </summary>
        private int _Order;
        [DisplayName("Order")]
        public int order
        {
            get { return _Order; }
            set { SetPropertyValue("order", ref _Order, value); }
        }
        /// <summary>
        /// Indexed GUID that links this record to its replication entries and appears in urlHref.
        /// It starts empty and is filled in OnSaving when still empty.
        /// </summary>
        private string _RepGuid = string.Empty;
        [Indexed, DisplayName("Guid")]
        public string repGuid
        {
            get { return _RepGuid; }
            set { SetPropertyValue("repGuid", ref _RepGuid, value); }
        }
        private string _Keywords;
        [Size(-1), DisplayName("Schlagworte")]
        public string Keywords
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (val == null)
                    {
                        return _Keywords;
                    }
                    if (string.IsNullOrEmpty(val.Keywords))
                    {
                        return _Keywords;
                    }
                    return val.Keywords;
                }
                return _Keywords;
            }
            set
            {

                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                {
                    SetPropertyValue("Keywords", ref _Keywords, value);
                }
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (val == null)
                        {

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(val.Keywords))
                            {
                                SetPropertyValue<string>("Keywords", ref _Keywords, val.Keywords);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Unlimited-size text, language-aware in the same way as additionalInformation.
        /// </summary>
        private string _MetaDescription;
        [Size(-1)]
        public string MetaDescription
        {
            get
            {
                if(languageChoise.useMultiLanguageSupport)
                {
                    var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (val == null)
                    {
                        return _MetaDescription;
                    }
                    if (string.IsNullOrEmpty(val.MetaDescription))
                    {
                        return _MetaDescription;
                    }
                    return val.MetaDescription;
                }
                return _MetaDescription;
            }
            set
            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                {
                    SetPropertyValue("MetaDescription", ref _MetaDescription, value);
                }
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (val == null)
                        {

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(val.MetaDescription))
                            {
                                SetPropertyValue<string>("MetaDescription", ref _MetaDescription, val.MetaDescription);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plain persisted flag; changes are audited as the texts "True" and "False".
        /// </summary>
        [DisplayName("Ist im Web aktiv")]
        public bool imWebAktiv
        {
            get { return _ImWebAktiv; }
            set { SetPropertyValue("imWebAktiv", ref _ImWebAktiv, value); }
        }

        /// <summary>
        /// Limited to 500 characters and language-aware. The other video and header link fields
        /// below are stored directly, without language handling.
        /// </summary>
        private string _VideoHeadline;
        [Size(500)]
        public string videoHeadline
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    var val =
                        getLanguages
                            .data
                            .Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool
                                            .ToString()).FirstOrDefault();
                    if (val == null)
                    {
                        return _VideoHeadline;
                    }
                    if (string.IsNullOrEmpty(val.videoHeadline))
                    {
                        return _VideoHeadline;
                    }
                    return val.videoHeadline;
                }
                return _VideoHeadline;
            }
            set {


                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                {
                    SetPropertyValue("videoHeadline", ref _VideoHeadline, value);
                }
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (val == null)
                        {

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(val.videoHeadline))
                            {
                                SetPropertyValue<string>("videoHeadline", ref _VideoHeadline, val.videoHeadline);
                            }
                        }
                    }
                }
            }
        }

        private string _VideoDescription;
        [Size(500)]
        public string videoDescription
        {
            get { return _VideoDescription; }
            set { SetPropertyValue("videoDescription", ref _VideoDescription, value); }
        }
        private string _VideoLink;
        [Size(500)]
        public string videoLink
        {
            get { return _VideoLink; }
            set { SetPropertyValue("videoLink", ref _VideoLink, value); }
        }
        private string _HeaderImageLink;
        [Size(500)]
        public string headerImageLink
        {
            get { return _HeaderImageLink; }
            set { SetPropertyValue("headerImageLink", ref _HeaderImageLink, value); }
        }

        /// <summary>
        /// Binary-serialized basisGruppenLanguages, written by setINITLanguage and read by
        /// getLanguages. Changes to it are audited as byte arrays.
        /// </summary>
        private byte[] _languages;
        [DisplayName("Sprachinformationen")]
        public byte[] languagesInformation
        {
            get { return _languages; }
            set { SetPropertyValue<byte[]>("languagesInformation", ref _languages, value); }
        }
        /// <summary>
        /// Cache for the deserialized language data, filled on the first read of getLanguages.
        /// Because the field is public, other code can also replace it directly.
        /// </summary>
        public basisGruppenLanguages languages = null;
        [DisplayName("Hole Spracheninformationen")]
        public basisGruppenLanguages getLanguages 
        {
            // The cached object is returned first. Otherwise the blob is deserialized with
            // BinaryFormatter, or, when there is no blob, an empty basisGruppenLanguages is
            // created. Either result is cached, so later reads do not look at languagesInformation
            // again.
            get {
                if (languages != null) return languages;
                if (languages == null && languagesInformation != null)
                {
                    MemoryStream stream = new MemoryStream(languagesInformation);

                    stream.Position = 0;
                    BinaryFormatter bformatter = new BinaryFormatter();

                    languages = (basisGruppenLanguages)bformatter.Deserialize(stream);
                    stream.Close();
                }
                else
                {
                    languages = new basisGruppenLanguages();
                }

                return languages;

            }
        }

        /// <summary>
        /// Serializes the given language object with BinaryFormatter and assigns the bytes to
        /// languagesInformation, which makes OnChanged audit it as a byte change. The cached
        /// languages object is not updated here.
        /// </summary>
        public void setINITLanguage(basisGruppenLanguages val)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bformatter = new BinaryFormatter();
                bformatter.Serialize(ms, val);
                var bytearray = ms.GetBuffer();
                ms.Close();

                languagesInformation = bytearray;

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// JSON copy of the language data in an unlimited-size column, kept separately from the
        /// binary blob.
        /// </summary>
        private string languagesInformationJsonText;
        [Size(-1)]

        public string LanguagesInformationJsonText
        {
            get => languagesInformationJsonText;
            set => SetPropertyValue(nameof(LanguagesInformationJsonText), ref languagesInformationJsonText, value);
        }

        /// <summary>
        /// Writes indented JSON through Json.NET. If serialization fails, the column is set to null
        /// and the message is written to the console.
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
        /// Parses the JSON on every read and does not cache it. Null or empty text, or a parse
        /// error, yields a new empty basisGruppenLanguages, so callers never receive null.
        /// </summary>
        public basisGruppenLanguages GetLanguagesInformationJsonText
        {
            get
            {
                if (!String.IsNullOrEmpty(LanguagesInformationJsonText))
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
                return new basisGruppenLanguages();
            }
        }


        /// <summary>
        /// Reference to a tblTeilnehmer record used as the organizer address.
        /// </summary>
        private tblTeilnehmer _VeranstalterAdresse;
        [DisplayName("Veranstalter Adresse")]
        public tblTeilnehmer VeranstalterAdresse
        {
            get
            {
                return _VeranstalterAdresse;
            }
            set
            {
                SetPropertyValue<tblTeilnehmer>("VeranstalterAdresse", ref _VeranstalterAdresse, value);
            }
        }

        /// <summary>
        /// The alias gives 0 when no address is set and the address's TNID otherwise, so callers
        /// receive an int instead of a null reference. EvaluateAlias computes it from that
        /// expression, and the result is cast to int.
        /// </summary>
        [PersistentAlias("Iif (IsNullOrEmpty([VeranstalterAdresse]), 0, [VeranstalterAdresse].[TNID])"), DisplayName("Veranstalter TNID")]
        public int VeranstalterTNID
        {
            get
            {
                return (int)(EvaluateAlias("VeranstalterTNID"));
            }
        }

        /// <summary>
        /// The session constructor is the usual one. The parameterless constructor binds to
        /// Session.DefaultSession, and the protected one passes explicit class metadata.
        /// </summary>
        public tblCoursGroupingDetailed(Session session) : base(session) { }
        public tblCoursGroupingDetailed() : base(Session.DefaultSession) { }
        protected tblCoursGroupingDetailed(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
        /// <summary>
        /// No defaults are set beyond the base initialization; field initializers already give
        /// _Beschreibung, _BeschreibungsTextFormatiert and _RepGuid empty strings.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
