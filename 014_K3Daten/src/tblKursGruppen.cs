/*
 * Stores a course group as an XPO persistent object: its description texts, two icons, an ordering
 * number, a web-visibility flag, video and header links, a color code, an organizer address and
 * its multilingual data. The multilingual data is kept twice, once as a binary-serialized blob and
 * once as JSON text. While an existing object is edited, OnChanged collects property changes into
 * a shared list. OnSaved and OnDeleting then write that list as an Audit record with
 * ModificationInfo children and empty it. OnSaving and OnDeleting also record replication entries
 * keyed by repGuid. Translatable text properties return the entry from getLanguages for the chosen
 * editing language, and fall back to the stored field when that entry is missing or empty.
 */
using DevExpress.Xpo;
using KursOrganizer;
using MITETOR.classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Xpo.Metadata;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;



namespace K3Daten
{
    /// <summary>
    /// Persisted through XPCustomObject, so the primary key is the explicitly declared autoID
    /// rather than an inherited Oid.
    /// </summary>
    public class tblKursGruppen : DevExpress.Xpo.XPCustomObject
    {
        #region Audit

        /// <summary>
        /// Holds one pending audit entry. Ordinary properties fill PrevValue and Value as text,
        /// while languagesInformation fills OldByte and NewByte with serialized bytes instead.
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
        /// Holds the pending changes since the last audit write. OnChanged and OnDeleting add to
        /// it, and only UpdateAudit empties it, so entries from several edits pile up until the
        /// next save or delete.
        /// </summary>
        List<Change> changes = new List<Change>();

        /// <summary>
        /// Writes nothing while the object is loading, or for an Update with no recorded changes,
        /// so saving an unedited object leaves no trace. Insert and Delete always produce an Audit
        /// row, even with an empty list.
        /// </summary>
        void UpdateAudit(Action act)    
        {
            if (IsLoading)
                return;
           
            if (act == Action.Update && changes.Count == 0)
                return;
            


                Audit audit = new Audit(Session);
                audit.Action = act;
                audit.Date = DateTime.Now;
                // The record is identified both as "FullName(key)", for example
                // "K3Daten.tblKursGruppen(42)", and by the bare key string in AuditedRecordID.
                audit.AuditedRecord = String.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
                audit.AuditedTableName = ClassInfo.TableName;
                audit.AuditedRecordID = this.Session.GetKeyValue(this).ToString();
                // Combines the operating-system login name and login_helper.GetUser, separated by
                // a space.
                audit.User = string.Format("{0} {1}", Environment.UserName, login_helper.GetUser);
                audit.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // The Audit row is saved before its children so that each ModificationInfo can
                // reference it.
                audit.Save();
                foreach (Change ch in changes)
                {
                    ModificationInfo info = new ModificationInfo(Session);
                    info.Audit = audit;
                    info.PropertyName = ch.PropertyName;
                    info.OldValue = ch.PrevValue;
                    info.NewValue = ch.Value;
                    info.OldBytes = ch.OldByte;
                    info.NewBytes = ch.NewByte;
                    info.Save();
                }
                // Commits only when the session's type name contains "unitofwork"
                // (case-insensitive). Any exception from the cast or the commit is discarded, and
                // the list is still cleared afterwards.
                try
                {
                    Type t = Session.GetType();
                   
                    if (t.Name.ToLower().Contains("unitofwork"))
                    {
                        UnitOfWork unit = (UnitOfWork)Session;
                    
                        unit.CommitChanges();
                    }
                }
                catch { }
                changes.Clear();
            
        }

        /// <summary>
        /// Chooses Insert or Update by asking the session whether the object is still new at this
        /// point.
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
        /// The GUID must exist before the replication entry is written, because that entry is keyed
        /// by repGuid. For an existing object without a GUID, assigning it here goes through
        /// SetPropertyValue, so OnChanged also queues a "repGuid" change for the audit.
        /// </summary>
        protected override void OnSaving()
        {
            
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();
            
           
            
            // A new object is marked neu; any other object is marked bearbeitet.
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursGruppen, replikationsStatus.repStatus.neu, repGuid, Session);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursGruppen, replikationsStatus.repStatus.bearbeitet, repGuid, Session);
            }
            base.OnSaving();
        }



        /// <summary>
        /// Marks the record geloescht for replication, then queues a pseudo-change of the key
        /// property from its key value to "&lt;DELETED&gt;" and writes a Delete audit. Any changes
        /// still pending from earlier edits are written into the same audit.
        /// </summary>
        protected override void OnDeleting()
        {
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursGruppen, replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();
            Change ch = new Change();
            ch.PropertyName = ClassInfo.KeyProperty.Name;
            ch.PrevValue = this.Session.GetKeyValue(this).ToString();
            ch.Value = "<DELETED>";
            changes.Add(ch);
            UpdateAudit(Action.Delete);
        }

        /// <summary>
        /// Compares the arrays element by element rather than by reference. Two nulls count as
        /// equal, and null against an array counts as unequal.
        /// </summary>
        static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            return StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }
        /// <summary>
        /// Ignores changes during loading, on new objects (their Insert audit carries no property
        /// details) and on properties whose name contains "OptimisticLock". For
        /// languagesInformation, a first assignment from null is not recorded, and neither is an
        /// assignment whose serialized bytes equal the old ones. Other properties are stored as
        /// ToString text, with "&lt;NULL&gt;" for null; for example, order going from 3 to 5 queues
        /// PrevValue "3" and Value "5".
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            if (IsLoading)
                return;
            if (Session.IsNewObject(this))
                return;
            if (propertyName.Contains("OptimisticLock"))
                return;
            if (propertyName.Contains("languagesInformation"))
            {
                if (oldValue == null)
                    return;
                if (ByteArrayCompare(ObjectToByteArray(oldValue), ObjectToByteArray(newValue)))
                    return;
                Change obj = new Change();
                obj.PropertyName = propertyName;
                obj.OldByte = oldValue == null ?
                    null : ObjectToByteArray(oldValue);
                obj.NewByte = newValue == null ?
                    null : ObjectToByteArray(newValue);
                changes.Add(obj);
            }
            else
            {
                Change obj = new Change();
                obj.PropertyName = propertyName;
                obj.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
                obj.Value = newValue == null ? "<NULL>" : newValue.ToString();
                changes.Add(obj);
            }
        }

        /// <summary>
        /// Returns null for null input. Otherwise it serializes the object with BinaryFormatter and
        /// returns exactly the bytes written, through ToArray.
        /// </summary>
        private byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Reads or writes any member by name through the XPO class metadata. Writes go through the
        /// member's SetValue, as if the property were assigned directly.
        /// </summary>
        public object this[string propertyName]
        {
            get { return ClassInfo.GetMember(propertyName).GetValue(this); }
            set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }

        #endregion Audit

        bool _ImWebAktiv;
        public tblKursGruppen(Session session) : base(session) { }
        /// <summary>
        /// Binds the new object to Session.DefaultSession.
        /// </summary>
        public tblKursGruppen() : base(Session.DefaultSession) { }
        protected tblKursGruppen(Session session, XPClassInfo classInfo) : base(session, classInfo) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
        int _AutoID;
        string _AdditionalInformation;
        Image fKursIcon;
        Image _KursGruppenIconForHeader;
        int _Order;
        string _RepGuid;
        string _Keywords;
        string _MetaDescription;
        string _VideoHeadline;
        string _VideoDescription;
        string _VideoLink;

        string _HeaderImageLink;
        byte[] _languages;
        string _Beschreibung = string.Empty;
        string _BeschreibungsTextFormatiert = string.Empty;
        /// <summary>
        /// An unlimited-length column. The getter matches the language item by comparing the
        /// ToString of each item's language with that of
        /// languageChoise.ChoosenLanguageForEditingKursPool, and takes the first match. The setter
        /// writes the stored field whenever multi-language support is off or loadOriginalValues is
        /// true. Otherwise it writes only during a save, and only when the language item has no
        /// value of its own. For example, with multi-language support on, loadOriginalValues false
        /// and no save running, the assignment is dropped.
        /// </summary>
        [Size(-1)]
        public string additionalInformation
        {

            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    basisGruppenLanguageItem itemOfLanguage = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (itemOfLanguage == null || string.IsNullOrEmpty(itemOfLanguage.additionalInformation))
                        return _AdditionalInformation;
                    else
                        return itemOfLanguage.additionalInformation;
                }
                else
                    return _AdditionalInformation;
            }
            set
            {
                if (languageChoise.useMultiLanguageSupport == false || languageChoise.loadOriginalValues == true)
                    SetPropertyValue("additionalInformation", ref _AdditionalInformation, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem itemOfLanguage = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (itemOfLanguage == null || string.IsNullOrEmpty(itemOfLanguage.additionalInformation))
                            SetPropertyValue("additionalInformation", ref _AdditionalInformation, value);
                    }
                }
            }
        }

        /// <summary>
        /// Key(true) lets the database generate the value on insert.
        /// </summary>
        [Key(true)]
        public int autoID
        {
            get { return _AutoID; }
            set { SetPropertyValue("autoID", ref _AutoID, value); }
        }
        /// <summary>
        /// Lowercases the text, title-cases it with the current culture, and then lowercases "Und",
        /// " Am " and " Oder ". For example, "KURSE UND ANGEBOTE AM ABEND" becomes "Kurse Und
        /// Angebote Am Abend" and then "Kurse und Angebote am Abend". "Und" is replaced wherever it
        /// occurs, including inside longer words.
        /// </summary>
        [NonPersistent]
        public string BeschreibungCapitalized
        {
            get
            {
                string sb = string.Empty;
                sb= System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(Beschreibung.ToLower()).Replace("Und", "und");
                sb = sb.Replace(" Am ", " am ");
                sb = sb.Replace(" Oder ", " oder ");
                return sb;
            }
        }

        /// <summary>
        /// Uses the stored _Beschreibung rather than the language-resolved Beschreibung, and
        /// returns "" for null or empty.
        /// </summary>
        [NonPersistent]
        public string BeschreibungUpperCase
        {
            get
            {
                if (!string.IsNullOrEmpty(_Beschreibung))
                    return _Beschreibung.ToUpper();
                else
                    return "";
            }           
        }

        /// <summary>
        /// The getter takes the language lookup when multi-language support is on or
        /// loadOriginalValues is false. This condition differs from the other translatable
        /// properties, so with support off but loadOriginalValues false it still looks up a
        /// language item. The setter follows the same rules as additionalInformation.
        /// </summary>
        [DisplayName("Beschreibung")]

        public string Beschreibung
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues == false)
                {
                    basisGruppenLanguageItem itemOfLanguage = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (itemOfLanguage == null || string.IsNullOrEmpty(itemOfLanguage.Beschreibung))
                        return _Beschreibung;
                    else
                        return itemOfLanguage.Beschreibung;
                }
                else
                    return _Beschreibung;
            }
            set {
                if (languageChoise.useMultiLanguageSupport == false || languageChoise.loadOriginalValues == true)
                    SetPropertyValue("Beschreibung", ref _Beschreibung, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem itemOfLanguage = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (itemOfLanguage == null || string.IsNullOrEmpty(itemOfLanguage.Beschreibung))
                            SetPropertyValue("Beschreibung", ref _Beschreibung, value);

                    }
                    
                }
            }
        }

        /// <summary>
        /// With attribute routing the link is absolute; otherwise it is relative. For example,
        /// Beschreibung "Yoga" with repGuid "abc" gives
        /// "/kursgruppendetails.aspx?kgb=Yoga&amp;KGrepGuid=abc" in the first case. Beschreibung is
        /// the language-resolved text and is inserted unchanged.
        /// </summary>
        [DisplayName("URL HyperReferenz")]
        public string urlHref
        {
            get
            {
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.routingSettings == CProperties.routingMethods.attributesRouting)
                    return string.Format("/kursgruppendetails.aspx?kgb={0}&KGrepGuid={1}", Beschreibung, repGuid);
                else
                    return string.Format("kursgruppendetails.aspx?kgb={0}&KGrepGuid={1}", Beschreibung, repGuid);
            }
        }

        /// <summary>
        /// Uses the same language lookup and setter rules as additionalInformation.
        /// </summary>
        [Size(-1)]
        [DisplayName("Beschreibungsext formatiert")]
        public string BeschreibungsTextFormatiert {
            get 
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    basisGruppenLanguageItem itemOfLanguage = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (itemOfLanguage == null || string.IsNullOrEmpty(itemOfLanguage.BeschreibungsTextFormatiert))
                        return _BeschreibungsTextFormatiert;
                    else
                        return itemOfLanguage.BeschreibungsTextFormatiert;
                }
                else
                    return _BeschreibungsTextFormatiert;
            }
            set {
                if (languageChoise.useMultiLanguageSupport == false || languageChoise.loadOriginalValues == true)
                    SetPropertyValue("BeschreibungsTextFormatiert", ref _BeschreibungsTextFormatiert, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem itemOfLanguage = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (itemOfLanguage == null || string.IsNullOrEmpty(itemOfLanguage.BeschreibungsTextFormatiert))
                            SetPropertyValue("BeschreibungsTextFormatiert", ref _BeschreibungsTextFormatiert, value);
                    }
                }
            }
        }

        /// <summary>
        /// ImageValueConverter converts the image for storage. The setter passes "KursIcon" as the
        /// property name, so change notifications and audit entries use that name.
        /// </summary>
        [ValueConverter(typeof(ImageValueConverter))]
        [DisplayName("Kursgruppen Icon")]
        public Image KursGruppenIcon
        {
            get { return fKursIcon; }
            set { SetPropertyValue<Image>("KursIcon", ref fKursIcon, value); }
        }

        /// <summary>
        /// Converted again on every read through streamHelper, and null when there is no icon.
        /// </summary>
        [NonPersistent]
        [DisplayName("Kursgruppen Icon als ByteArray")]
        public byte[] KursGruppenIconByte
        {
            get
            {
                if (KursGruppenIcon != null)
                    return streamHelper.imageToByteArray(KursGruppenIcon);
                else
                    return null;
            }
        }

        /// <summary>
        /// Same as KursGruppenIconByte, but encoded as PNG.
        /// </summary>
        [NonPersistent]
        [DisplayName("Kursgruppen Icon als Png")]
        public byte[] KursGruppenIconBytePng
        {
            get
            {
                if (KursGruppenIcon != null)
                    return streamHelper.imageToPngByteArray(KursGruppenIcon);
                else
                    return null;
            }
        }

        /// <summary>
        /// Stored through the same converter as KursGruppenIcon; change notifications use the
        /// property's own name.
        /// </summary>
        [ValueConverter(typeof(ImageValueConverter))]
        [DisplayName("Kursgruppen Header Icon")]
        public Image KursGruppenIconForHeader
        {
            get { return _KursGruppenIconForHeader; }
            set { SetPropertyValue<Image>("KursGruppenIconForHeader", ref _KursGruppenIconForHeader, value); }
        }

        /// <summary>
        /// Converted on every read, and null when there is no header icon.
        /// </summary>
        [NonPersistent]
        [DisplayName("Kursgruppen Header Icon als ByteArray")]
        public byte[] KursGruppenIconForHeaderByte
        {
            get
            {
                if (KursGruppenIconForHeader != null)
                    return streamHelper.imageToByteArray(KursGruppenIconForHeader);
                else
                    return null;
            }
        }

        /// <summary>
        /// The PNG form of the header icon, and null when there is none.
        /// </summary>
        [NonPersistent]
        [DisplayName("Kursgruppen Header Icon als Png")]
        public byte[] KursGruppenIconForHeaderBytePng
        {
            get
            {
                if (KursGruppenIconForHeader != null)
                    return streamHelper.imageToPngByteArray(KursGruppenIconForHeader);
                else
                    return null;
            }
        }

        [DisplayName("Order")]
        public int order
        {
            get { return _Order; }
            set { SetPropertyValue("order", ref _Order, value); }
        }

        /// <summary>
        /// Indexed because replication entries and urlHref refer to records by this GUID. OnSaving
        /// fills it on the first save when it is empty.
        /// </summary>
        [Indexed()]
        [DisplayName("Guid")]
        public string repGuid
        {
            get { return _RepGuid; }
            set { SetPropertyValue("repGuid", ref _RepGuid, value); }
        }

        /// <summary>
        /// Uses the same language lookup and setter rules as additionalInformation.
        /// </summary>
        [Size(-1)]
        [DisplayName("Schlagworte")]
        public string Keywords
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    basisGruppenLanguageItem itemOfLanguage = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (itemOfLanguage == null || string.IsNullOrEmpty(itemOfLanguage.Keywords))
                        return _Keywords;
                    else
                        return itemOfLanguage.Keywords;
                }
                else
                    return _Keywords;
            }
            set {
                if (languageChoise.useMultiLanguageSupport == false || languageChoise.loadOriginalValues == true)
                    SetPropertyValue("Keywords", ref _Keywords, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem itemOfLanguage = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (itemOfLanguage == null || string.IsNullOrEmpty(itemOfLanguage.Keywords))
                            SetPropertyValue("Keywords", ref _Keywords, value);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same language lookup and setter rules as additionalInformation.
        /// </summary>
        [Size(-1)]
        [DisplayName("Meta Description")]
        public string MetaDescription
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    basisGruppenLanguageItem itemOfLanguage = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (itemOfLanguage == null || string.IsNullOrEmpty(itemOfLanguage.MetaDescription))
                        return _MetaDescription;
                    else
                        return itemOfLanguage.MetaDescription;
                }
                else
                    return _MetaDescription;
            }

            set {
                if (languageChoise.useMultiLanguageSupport == false || languageChoise.loadOriginalValues == true)
                    SetPropertyValue("MetaDescription", ref _MetaDescription, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem itemOfLanguage = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (itemOfLanguage == null || string.IsNullOrEmpty(itemOfLanguage.MetaDescription))
                            SetPropertyValue("MetaDescription", ref _MetaDescription, value);
                    }
                }
            }
        }

        [DisplayName("Ist im Web aktiv")]
        public bool imWebAktiv
        {
            get { 
                return _ImWebAktiv; 
                
            }
            set { SetPropertyValue("imWebAktiv", ref _ImWebAktiv, value); 
            
            
            }
        }

        /// <summary>
        /// Limited to 500 characters, with the same language lookup and setter rules as
        /// additionalInformation.
        /// </summary>
        [DevExpress.Xpo.Size(500)]
        public string videoHeadline
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    basisGruppenLanguageItem itemOfLanguage = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (itemOfLanguage == null || string.IsNullOrEmpty(itemOfLanguage.videoHeadline))
                        return _VideoHeadline;
                    else
                        return itemOfLanguage.videoHeadline;
                }
                else
                    return _VideoHeadline;

            }
            set
            {
                if (languageChoise.useMultiLanguageSupport == false || languageChoise.loadOriginalValues == true)
                    SetPropertyValue("videoHeadline", ref _VideoHeadline, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        basisGruppenLanguageItem itemOfLanguage = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (itemOfLanguage == null || string.IsNullOrEmpty(itemOfLanguage.videoHeadline))
                            SetPropertyValue("videoHeadline", ref _VideoHeadline, value);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike videoHeadline, this value is not resolved through the language data.
        /// </summary>
        [Size(500)]
        [DisplayName("Video Beschreibung")]
        public string videoDescription
        {
            get { return _VideoDescription; }
            set { SetPropertyValue("videoDescription", ref _VideoDescription, value); }
        }
        [Size(500)]
        [DisplayName("Video Link")]
        public string videoLink
        {
            get { return _VideoLink; }
            set { SetPropertyValue("videoLink", ref _VideoLink, value); }
        }

        [Size(500)]
        [DisplayName("Header Image Link")]
        public string headerImageLink
        {
            get { return _HeaderImageLink; }
            set { SetPropertyValue("headerImageLink", ref _HeaderImageLink, value); }
        }
        /// <summary>
        /// The cache behind getLanguages, filled there and by setINITLanguage. While it is null,
        /// the next read of getLanguages rebuilds it.
        /// </summary>
        public basisGruppenLanguages languages = null;

        /// <summary>
        /// Mehrsprachigkeitsinformationen
        /// </summary>
        [DisplayName("Sprachinformationen")]
        public byte[] languagesInformation
        {
            get
            {
                return _languages;
            }

            set
            {
                SetPropertyValue<byte[]>("languagesInformation", ref _languages, value);
            }

        }





        /// <summary>
        /// hole Mehrsprachigkeitsinformationen zu Gruppen
        /// </summary>
        public basisGruppenLanguages getLanguages
        {
            get
            {

                if (languages != null)
                    return languages;


                if (languages == null && languagesInformation != null)
                {

                    // The stream starts at position 0. Deserialization errors are not caught here
                    // and reach the caller.
                    MemoryStream ms = new MemoryStream(languagesInformation);
                    ms.Position = 0;
                    BinaryFormatter formatter = new BinaryFormatter();
                    languages = (basisGruppenLanguages)formatter.Deserialize(ms);
                    ms.Close();



                }
                else
                {
                    // The empty instance is cached too, so every translatable getter falls back to
                    // its stored field.
                    basisGruppenLanguages propClass = new basisGruppenLanguages();



                    languages = propClass;
                }
                return languages;

            }
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// Serializes val into languagesInformation, which also queues a byte-level audit change
        /// for existing objects, and then caches val. If serialization fails, the exception is
        /// discarded and neither the blob nor the cache changes.
        /// </summary>
        public void setINITLanguage(basisGruppenLanguages val)
        {

            try
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();



                bf.Serialize(ms, val);

                languagesInformation = ms.GetBuffer();
                ms.Close();
                languages = val;
            }
            catch { }

        }




        /// <summary>
        /// A JSON copy of the language data, kept apart from languagesInformation. Writing either
        /// one does not update the other.
        /// </summary>
        [DevExpress.Xpo.Size(-1)]
        public string LanguagesInformationJsonText
        {
            get => languagesInformationJsonText;
            set => SetPropertyValue(nameof(LanguagesInformationJsonText), ref languagesInformationJsonText, value);
        }

        /// <summary>
        /// Stores indented JSON. If serialization fails, it stores null and writes the error
        /// message to the console.
        /// </summary>
        public void SetLanguagesInformationJsonText(basisGruppenLanguages basisGruppenLanguages)
        {
            try
            {
                LanguagesInformationJsonText = Newtonsoft.Json.JsonConvert.SerializeObject(basisGruppenLanguages, Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception ex)
            {
                LanguagesInformationJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Deserializes the JSON on every read without caching, so changes to the returned object
        /// are lost unless they are written back through SetLanguagesInformationJsonText. Empty or
        /// unreadable JSON yields a new empty instance.
        /// </summary>
        public basisGruppenLanguages GetLanguagesInformationJsonText
        {
            get
            {
                if (!string.IsNullOrEmpty(LanguagesInformationJsonText))
                {
                    try
                    {
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<basisGruppenLanguages>(LanguagesInformationJsonText);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
                return new basisGruppenLanguages();
            }
        }



        string languagesInformationJsonText;

        [DisplayName("Farbcode")]
        public int ColorCode
        {
            get => colorCode; 
            set => SetPropertyValue(nameof(ColorCode), ref colorCode, value);
        }
        int colorCode;

        /// <summary>
        /// A reference to a tblTeilnehmer record, which XPO stores as that record's key.
        /// </summary>
        tblTeilnehmer _VeranstalterAdresse;
        [DisplayName("Veranstalter Adresse")]
        public tblTeilnehmer VeranstalterAdresse
        {
            get { return _VeranstalterAdresse; }
            set { SetPropertyValue<tblTeilnehmer>("VeranstalterAdresse", ref _VeranstalterAdresse, value); }
        }
        /// <summary>
        /// XPO evaluates the alias expression, which gives 0 when no organizer address is set and
        /// that address's TNID otherwise. Because the value is an alias, it can also be used in
        /// criteria and sorting.
        /// </summary>
        [PersistentAlias("Iif (IsNullOrEmpty([VeranstalterAdresse]), 0, [VeranstalterAdresse].[TNID])")]
        [DisplayName("Veranstalter TNID")]
        public int VeranstalterTNID
        {
            get { return (int)(EvaluateAlias("VeranstalterTNID")); }
        }
    }
}
