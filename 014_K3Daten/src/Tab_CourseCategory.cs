/*
 * Defines two XPO persistent classes for grouping courses: tblCourseBookingGroups, which holds a
 * description, an order, an expiry flag and a semicolon-separated list of Guids, and
 * tblCourseCategory, which holds a category's texts, icons, video and search-engine fields. Both
 * classes give a record a repGuid when it is first saved without one, and they write a replication
 * entry (new, edited or deleted) through streamHelper whenever a record is saved or deleted.
 * tblCourseCategory also collects property changes in OnChanged and turns them into Audit and
 * ModificationInfo records in OnSaved and OnDeleting. When multi-language support is on, several
 * of its text properties are read from the per-language data in languagesInformation and fall back
 * to their own fields.
 */
using System.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using KursOrganizer;

namespace K3Daten
{
    /// <summary>
    /// Persistent group of courses whose members are kept as Guids in one text column; getGroupList
    /// and createGuidString convert between that text and a List&lt;Guid&gt;.
    /// </summary>
    public class tblCourseBookingGroups : XPCustomObject
    {


        private string _RepGuid;

        private bool _Expired;

        private int _Order;

        private string _GroupGuidCollection;
        private string _GroupDescription;
        private int _GroupID;



        /// <summary>
        /// Reads or writes any mapped member by its persistent name through the XPO class metadata,
        /// so callers can address properties with strings.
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
        /// Before XPO writes the row, a missing repGuid is filled first, because the replication
        /// entry is keyed by it. Whether the entry is marked new or edited depends on
        /// Session.IsNewObject at this point.
        /// </summary>
        protected override void OnSaving()
        {
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCourseBookingGroups, replikationsStatus.repStatus.neu, repGuid);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCourseBookingGroups, replikationsStatus.repStatus.bearbeitet, repGuid);
            }
            base.OnSaving();
        }




        protected override void OnDeleting()
        {
            // Marks the record as deleted for replication before the base delete runs; unlike the
            // save path, this overload is also given the Session.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCourseBookingGroups, replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();
        }


        [Key(true)]
        public int GroupID
        {
            get { return _GroupID; }
            set
            {
                SetPropertyValue<int>("GroupID", ref _GroupID, value);
            }
        }

        [Size(300), DisplayName("Gruppenbeschreibung")]
        public string GroupDescription
        {
            get { return _GroupDescription; }
            set { SetPropertyValue<string>("GroupDescription", ref _GroupDescription, value); }
        }




        /// <summary>
        /// Stores Guids in the text form written by createGuidString, each followed by a semicolon.
        /// </summary>
        [Size(SizeAttribute.Unlimited), DisplayName("Kursgruppen")]
        public string groupGuidCollection
        {
            get
            {
                return _GroupGuidCollection;
            }
            set
            {
                SetPropertyValue<string>("groupGuidCollection", ref _GroupGuidCollection, value);
            }
        }

        /// <summary>
        /// Parses groupGuidCollection back into Guids. The first entry that is not a valid Guid
        /// throws inside the try, the empty catch ends the loop, and the list keeps only the Guids
        /// parsed before it. Example: "a;b;" splits into "a", "b" and "", so the trailing empty
        /// entry throws and the result is the Guids a and b. A null collection makes Split throw,
        /// which gives an empty list.
        /// </summary>
        public List<Guid> getGroupList()
        {

            var seperators = new char[] { ';' };
            List<Guid> groups = new List<Guid>();
            try
            {
                foreach (string kgStr in groupGuidCollection.Split(seperators))
                {
                    Guid tmpGuid = new Guid(kgStr);
                    groups.Add(tmpGuid);
                }
            }
            catch
            {

            }
            return groups;
        }

        /// <summary>
        /// Rebuilds the text column from the list, appending a semicolon after each Guid; two Guids
        /// g1 and g2 give "g1;g2;", and an empty list gives an empty string.
        /// </summary>
        public void createGuidString(List<Guid> input)
        {
            string tempString = string.Empty;
            foreach (Guid item in input)
            {
                tempString = string.Format("{0}{1};", tempString, item);
            }
            this.groupGuidCollection = tempString;
        }


        [DisplayName("Reihenfolge")]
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

        [DisplayName("Ist abgelaufen")]
        public bool expired
        {
            get
            {
                return _Expired;
            }
            set
            {
                SetPropertyValue("expired", ref _Expired, value);
            }
        }







        /// <summary>
        /// Replication key of the record; indexed so lookups by this Guid text do not scan the
        /// table. OnSaving fills it when it is null or empty.
        /// </summary>
        [DisplayName("Guid"), Indexed()]
        public string repGuid
        {
            get { return _RepGuid; }
            set { SetPropertyValue<string>("repGuid", ref _RepGuid, value); }
        }




        public tblCourseBookingGroups(Session session) : base(session) { }
        /// <summary>
        /// Binds the object to Session.DefaultSession; the other constructors take the session
        /// explicitly.
        /// </summary>
        public tblCourseBookingGroups() : base(Session.DefaultSession) { }
        protected tblCourseBookingGroups(Session session, XPClassInfo classInfo) : base(session, classInfo) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();

        }



    }





    /// <summary>
    /// Persistent course category. Several text properties are language-aware, and every save or
    /// delete after the object is first stored produces audit and replication records.
    /// </summary>
    public class tblCourseCategory : XPCustomObject
    {



        #region Member

        #region Klasse für Audit

        /// <summary>
        /// One recorded property change. Text values go in PrevValue and Value; for
        /// languagesInformation the serialized old and new contents go in OldByte and NewByte
        /// instead, and the strings stay null.
        /// </summary>
        struct Change
        {
            public string PropertyName;
            public string PrevValue;
            public string Value;
            public byte[] OldByte;
            public byte[] NewByte;
        }

        #endregion

        /// <summary>
        /// Changes collected by OnChanged since the last audit; UpdateAudit writes them out and
        /// then clears the list.
        /// </summary>
        private List<Change> changes = new List<Change>();

        private bool _ImWebAktiv;




        /// <summary>
        /// Starts as an empty string, which BeschreibungCapitalized relies on because it calls
        /// ToLower on the description directly.
        /// </summary>
        private string _Beschreibung = string.Empty;



        private int _AutoID;

        private string _AdditionalInformation;

        private string _BeschreibungsTextFormatiert = string.Empty;

        /// <summary>
        /// Backing field of KursGruppenIcon.
        /// </summary>
        private Image fKursIcon;

        private Image _KursGruppenIconForHeader;


        private int _Order;





        private string _RepGuid;














        private string _Keywords;
        private string _MetaDescription;







        private string _VideoHeadline;

        private string _VideoDescription;

        private string _VideoLink;

        private string _HeaderImageLink;

        /// <summary>
        /// Backing field of languagesInformation, holding a BinaryFormatter-serialized
        /// basisGruppenLanguages.
        /// </summary>
        private byte[] _languages;


        #endregion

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

        #region updateAudit

        /// <summary>
        /// Writes one Audit row for the given action and one ModificationInfo row per collected
        /// change, all linked to that Audit. Nothing is written while XPO is loading the object,
        /// and an Update with no collected changes writes nothing. AuditedRecord combines the class
        /// name with the key, for example "K3Daten.tblCourseCategory(12)" for key 12.
        /// </summary>
        private void UpdateAudit(Action act)
        {

            if (IsLoading) return;


            if ((act == Action.Update) && (changes.Count == 0))
            {
                return;
            }
            // create a new audit record
            Audit audit = new Audit(Session);
            audit.Action = act;
            audit.Date = DateTime.Now;

            audit.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
            audit.AuditedTableName = ClassInfo.TableName;
            audit.AuditedRecordID = Session.GetKeyValue(this).ToString();
            // Records both the operating-system account name and the name supplied by
            // login_helper.GetUser, separated by a space.
            audit.User = string.Format("{0} {1}", System.Environment.UserName, login_helper.GetUser);
            audit.K3Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The Audit is saved before the ModificationInfo rows so that each of them can refer
            // to it.
            audit.Save();
            // iterate over each change and create a modification struture
            foreach (Change ch in changes)
            {
                ModificationInfo mod = new ModificationInfo(Session);
                mod.Audit = audit;
                mod.PropertyName = ch.PropertyName;
                mod.OldValue = ch.PrevValue;
                mod.NewValue = ch.Value;
                mod.OldBytes = ch.OldByte;
                mod.NewBytes = ch.NewByte;

                mod.Save();
            }

            try
            {
                // The audit rows are committed only when the session's runtime type name contains
                // "unitofwork" (checked case-insensitively). Any exception from the commit is
                // swallowed, and the collected changes are still cleared afterwards.
                Type tTyp = Session.GetType();
                if (tTyp.Name.ToLower().Contains("unitofwork"))
                {
                    UnitOfWork TmpUOW = (UnitOfWork)Session;
                    TmpUOW.CommitChanges();
                }
            }
            catch
            {

            }
            // clear the list of changes
            changes.Clear();

        }

        /// <summary>
        /// Runs after the base save has finished and audits it as an Insert or an Update, depending
        /// on what Session.IsNewObject reports at this point.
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
        /// Same replication bookkeeping as in tblCourseBookingGroups, using the course-category
        /// class tag and passing the Session. The repGuid is assigned first because the entry is
        /// keyed by it.
        /// </summary>
        protected override void OnSaving()
        {

            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursCategory, replikationsStatus.repStatus.neu, repGuid, Session);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursCategory, replikationsStatus.repStatus.bearbeitet, repGuid, Session);
            }
            base.OnSaving();
        }



        /// <summary>
        /// Records the deletion for replication, then audits it. Because the action is Delete
        /// rather than Update, an Audit is written even when no other changes were collected.
        /// </summary>
        protected override void OnDeleting()
        {
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursCategory, replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();


            // called when an object is about to be deleted
            Change deleteChange = new Change();
            // The delete entry names the key property and stores the old key value as text, with
            // the marker "<DELETED>" as the new value.
            deleteChange.PropertyName = ClassInfo.KeyProperty.Name;
            deleteChange.PrevValue = Session.GetKeyValue(this).ToString();
            deleteChange.Value = "<DELETED>";
            changes.Add(deleteChange);
            UpdateAudit(Action.Delete);
        }

        /// <summary>
        /// Compares the arrays element by element through the structural equality comparer, so two
        /// arrays with the same contents are equal even when they are separate instances.
        /// </summary>
        static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            return StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }

        /// <summary>
        /// Collects one Change for each property change on an object that has already been stored.
        /// Changes on new objects are not tracked, so an Insert audit carries no ModificationInfo
        /// rows. Changes to OptimisticLock members are ignored.
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);

            // test if record is new . skip change tracking if it is.

            if (Session.IsNewObject(this))
                return;

            if (propertyName.Contains("OptimisticLock"))
                return;

            // The language blob is compared by its serialized bytes. A change from null (the first
            // assignment) and a change to identical contents are not recorded. Any other change
            // stores the serialized old and new values in the byte fields.
            if (propertyName.Contains("languagesInformation"))
            {
                if (oldValue == null)
                    return;
                if (ByteArrayCompare(ObjectToByteArray(oldValue), ObjectToByteArray(newValue)))
                    return;

                // record modification
                Change modChange = new Change();
                modChange.PropertyName = propertyName;
                modChange.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
                modChange.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
                changes.Add(modChange);
            }
            else
            {
                // record modification
                Change modChange = new Change();
                modChange.PropertyName = propertyName;
                // All other properties are stored as their ToString text, with the marker "<NULL>"
                // standing for a null value.
                modChange.PrevValue = (oldValue == null) ? "<NULL>" : oldValue.ToString();
                modChange.Value = (newValue == null) ? "<NULL>" : newValue.ToString();
                changes.Add(modChange);
            }
        }

        /// <summary>
        /// Serializes any object with BinaryFormatter and returns the resulting bytes, or returns
        /// null for a null input. The object's type must be serializable by BinaryFormatter,
        /// otherwise Serialize throws.
        /// </summary>
        byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;

            var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            using (var ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        #endregion



        /// <summary>
        /// Language-aware text: the getter uses the same lookup and fallback as Beschreibung, and
        /// the setter follows the same write rules.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Zusatzinfos")]
        public string additionalInformation
        {
            get
            {

                if (languageChoise.useMultiLanguageSupport)
                {
                    var v = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (v == null || string.IsNullOrEmpty(v.additionalInformation))
                        return _AdditionalInformation;
                    else
                        return v.additionalInformation;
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
                    if (languageChoise.useMultiLanguageSupport == true && IsSaving == true)
                    {
                        var v = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (v == null || string.IsNullOrEmpty(v.additionalInformation))
                            SetPropertyValue<string>("additionalInformation", ref _AdditionalInformation, value);
                    }
                }


            }


        }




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
        /// Title-cases the translated description and then lowers a few German joining words.
        /// Example: "YOGA UND PILATES AM MORGEN" becomes "yoga und pilates am morgen", then "Yoga
        /// Und Pilates Am Morgen", and finally "Yoga und Pilates am Morgen". "Und" is replaced
        /// anywhere in the string, while "Am" and "Oder" are replaced only between spaces.
        /// </summary>
        [NonPersistent(), DisplayName("Beschreibung Anfangsbuchstaben groß")]
        public string BeschreibungCapitalized
        {
            get
            {
                string strTmp = string.Empty;


                strTmp = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(Beschreibung.ToLower()).Replace("Und", "und");
                strTmp = strTmp.Replace(" Am ", " am ");
                strTmp = strTmp.Replace(" Oder ", " oder ");




                return strTmp;
            }
        }


        /// <summary>
        /// Uses the stored field directly, so no translation is applied; a null or empty field
        /// gives an empty string.
        /// </summary>
        [NonPersistent(), DisplayName("Beschreibung in Großbuchstaben")]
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
        /// When multi-language support is on, the getter returns the entry of getLanguages.data
        /// whose language text matches the language chosen for editing, and falls back to the field
        /// when there is no entry or its value is empty. The setter writes the field when
        /// multi-language support is off or loadOriginalValues is set. Otherwise it writes only
        /// while the object is saving and only if that language's value is missing or empty;
        /// outside those cases the assignment has no effect.
        /// </summary>
        [DisplayName("Beschreibung")]
        public string Beschreibung
        {
            get
            {

                if (languageChoise.useMultiLanguageSupport)
                {
                    var v = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (v == null || string.IsNullOrEmpty(v.Beschreibung))
                        return _Beschreibung;
                    else
                        return v.Beschreibung;
                }
                else
                    return _Beschreibung;
            }

            set
            {
                if (languageChoise.useMultiLanguageSupport == false || languageChoise.loadOriginalValues == true)

                    SetPropertyValue("Beschreibung", ref _Beschreibung, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport == true && IsSaving == true)
                    {
                        var v = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (v == null || string.IsNullOrEmpty(v.Beschreibung))
                            SetPropertyValue<string>("Beschreibung", ref _Beschreibung, value);
                    }
                }
            }
        }




        /// <summary>
        /// Builds the link to the category detail page from the translated description (kgb) and
        /// repGuid (KCatrepGuid). The forIIS routing setting adds a leading slash, which makes the
        /// path root-relative; any other setting gives a page-relative path.
        /// </summary>
        public string urlHref
        {
            get
            {

                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.routingSettings == KursOrganizer.CProperties.routingMethods.forIIS)
                    return string.Format("/kurscategorydetails.aspx?kgb={0}&KCatrepGuid={1}", Beschreibung, this.repGuid);
                else
                    return string.Format("kurscategorydetails.aspx?kgb={0}&KCatrepGuid={1}", Beschreibung, this.repGuid);
            }
        }





        /// <summary>
        /// Language-aware like Beschreibung, with the same fallback to the field and the same write
        /// rules.
        /// </summary>
        [DisplayName("Beschreibungstext formatiert")]
        [Size(SizeAttribute.Unlimited)]
        public string BeschreibungsTextFormatiert
        {
            get
            {

                if (languageChoise.useMultiLanguageSupport)
                {
                    var v = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (v == null || string.IsNullOrEmpty(v.BeschreibungsTextFormatiert))
                        return _BeschreibungsTextFormatiert;
                    else
                        return v.BeschreibungsTextFormatiert;
                }
                else
                    return _BeschreibungsTextFormatiert;
            }
            set
            {
                if (languageChoise.useMultiLanguageSupport == false || languageChoise.loadOriginalValues == true)
                    SetPropertyValue<string>("BeschreibungsTextFormatiert", ref _BeschreibungsTextFormatiert, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport == true && IsSaving == true)
                    {
                        var v = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (v == null || string.IsNullOrEmpty(v.BeschreibungsTextFormatiert))
                            SetPropertyValue<string>("BeschreibungsTextFormatiert", ref _BeschreibungsTextFormatiert, value);
                    }
                }
            }
        }



        #region Icon
        /// <summary>
        /// Stored through ImageValueConverter so that XPO can persist the Image value.
        /// </summary>
        [ValueConverter(typeof(ImageValueConverter))]
        [DisplayName("Kursgruppen-Icon")]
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
        /// Computed on every read from the current icon; it is null when no icon is set. The Png
        /// variant below calls streamHelper.imageToPngByteArray instead.
        /// </summary>
        [NonPersistent()]
        [DisplayName("Kursgruppen-Icon als ByteArray")]
        public Byte[] KursGruppenIconByte
        {
            get
            {
                if (KursGruppenIcon != null)
                    return streamHelper.imageToByteArray(KursGruppenIcon);
                else
                    return null;
            }
        }

        [NonPersistent()]
        [DisplayName("Kursgruppen-Icon als Png")]
        public Byte[] KursGruppenIconBytePng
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
        /// Second image, stored in the same way as KursGruppenIcon and exposed in the same byte and
        /// PNG forms below.
        /// </summary>
        [ValueConverter(typeof(ImageValueConverter))]
        [DisplayName("Kursgruppen Header Icon als Image")]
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

        [NonPersistent()]
        [DisplayName("Kursgruppen Header Icon als ByteArray")]
        public Byte[] KursGruppenIconForHeaderByte
        {
            get
            {
                if (KursGruppenIconForHeader != null)
                    return streamHelper.imageToByteArray(KursGruppenIconForHeader);
                else
                    return null;
            }
        }


        [NonPersistent()]
        [DisplayName("Kursgruppen Header Icon als Png")]
        public Byte[] KursGruppenIconForHeaderBytePng
        {
            get
            {
                if (KursGruppenIconForHeader != null)
                    return streamHelper.imageToPngByteArray(KursGruppenIconForHeader);
                else
                    return null;
            }
        }



        #endregion


        [DisplayName("Reihenfolge")]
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



        [DisplayName("Guid"), Indexed()]
        public string repGuid
        {
            get { return _RepGuid; }
            set { SetPropertyValue<string>("repGuid", ref _RepGuid, value); }
        }




        /// <summary>
        /// Language-aware like Beschreibung, with the same fallback and write rules.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Schlagworte")]
        public string Keywords
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    var v = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (v == null || string.IsNullOrEmpty(v.Keywords))
                        return _Keywords;
                    else
                        return v.Keywords;
                }
                else
                    return _Keywords;
            }
            set
            {
                if (languageChoise.useMultiLanguageSupport == false || languageChoise.loadOriginalValues == true)
                    SetPropertyValue("Keywords", ref _Keywords, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport == true && IsSaving == true)
                    {
                        var v = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (v == null || string.IsNullOrEmpty(v.Keywords))
                            SetPropertyValue<string>("Keywords", ref _Keywords, value);
                    }
                }
            }
        }





        /// <summary>
        /// Language-aware like Beschreibung, with the same fallback and write rules.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Meta Description")]
        public string MetaDescription
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    var v = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (v == null || string.IsNullOrEmpty(v.MetaDescription))
                        return _MetaDescription;
                    else
                        return v.MetaDescription;
                }
                else
                    return _MetaDescription;
            }
            set
            {
                if (languageChoise.useMultiLanguageSupport == false || languageChoise.loadOriginalValues == true)
                    SetPropertyValue("MetaDescription", ref _MetaDescription, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport == true && IsSaving == true)
                    {
                        var v = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (v == null || string.IsNullOrEmpty(v.MetaDescription))
                            SetPropertyValue<string>("MetaDescription", ref _MetaDescription, value);
                    }
                }
            }
        }




        [DisplayName("Ist aktiv im Web")]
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

        /// <summary>
        /// Language-aware like Beschreibung. The other video and header fields below are plain and
        /// are not translated.
        /// </summary>
        [Size(500)]
        public string videoHeadline
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    var v = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (v == null || string.IsNullOrEmpty(v.videoHeadline))
                        return _VideoHeadline;
                    else
                        return v.videoHeadline;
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
                    if (languageChoise.useMultiLanguageSupport == true && IsSaving == true)
                    {
                        var v = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (v == null || string.IsNullOrEmpty(v.videoHeadline))
                            SetPropertyValue<string>("videoHeadline", ref _VideoHeadline, value);
                    }
                }
            }
        }


        [Size(500)]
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

        [Size(500)]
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

        [Size(500)]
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
        /// Serialized language data; getLanguages deserializes it, and setINITLanguage writes it.
        /// </summary>
        [DisplayName("Sprachinformationen")]
        public byte[] languagesInformation
        {
            get { return _languages; }
            set { SetPropertyValue<byte[]>("languagesInformation", ref _languages, value); }


        }




        /// <summary>
        /// Cache filled on the first read of getLanguages. Later changes to languagesInformation,
        /// including those made by setINITLanguage, are not seen until this field is set back to
        /// null.
        /// </summary>
        public basisGruppenLanguages languages = null;

        /// <summary>
        /// Returns the cached instance when there is one. Otherwise it deserializes
        /// languagesInformation with BinaryFormatter, or, when the blob is null, creates an empty
        /// basisGruppenLanguages; the result is cached in either case. All language-aware getters
        /// and setters go through this property.
        /// </summary>
        [DisplayName("Hole Spracheninformationen")]
        public basisGruppenLanguages getLanguages
        {
            get
            {
                if (languages != null)
                    return languages;
                else
                {
                    if (languages == null && languagesInformation != null)
                    {
                        System.IO.MemoryStream memOut = new System.IO.MemoryStream(languagesInformation) { Position = 0 };


                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        languages = (basisGruppenLanguages)bf.Deserialize(memOut);


                        memOut.Close();
                    }
                    else
                    {
                        basisGruppenLanguages tmpBasisGruppenLanguages = new basisGruppenLanguages();
                        languages = tmpBasisGruppenLanguages;
                    }

                    return languages;
                }





            }
        }

        /// <summary>
        /// Serializes the given language data with BinaryFormatter and stores it in
        /// languagesInformation, which OnChanged then audits by comparing bytes. Exceptions are
        /// swallowed, and the previous blob stays in place.
        /// </summary>
        public void setINITLanguage(basisGruppenLanguages val)
        {
            try
            {
                System.IO.MemoryStream memOut = new System.IO.MemoryStream();

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(memOut, val);


                Byte[] myBytes = memOut.GetBuffer();

                memOut.Close();

                this.languagesInformation = myBytes;
            }
            catch
            {

            }

        }






        /// <summary>
        /// Backing field for a JSON form of the language data, which is kept separately from the
        /// binary blob.
        /// </summary>
        string languagesInformationJsonText;
        [Size(SizeAttribute.Unlimited)]
        public string LanguagesInformationJsonText { get => languagesInformationJsonText; set => SetPropertyValue("LanguagesInformationJsonText", ref languagesInformationJsonText, value); }

        /// <summary>
        /// Writes the language data as indented JSON; on failure the text is set to null and the
        /// exception message is written to the console.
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
        /// Deserializes the JSON each time it is read, so every read returns a new instance. Empty
        /// text or a failed parse gives an empty basisGruppenLanguages.
        /// </summary>
        public basisGruppenLanguages GetLanguagesInformationJsonText
        {
            get
            {

                if (string.IsNullOrEmpty(LanguagesInformationJsonText) == false)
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

        /// <summary>
        /// Benutzer, der als Veranstalter eingetragen ist
        /// </summary>
        tblTeilnehmer _VeranstalterAdresse;
        /// <summary>
        /// Reference to a tblTeilnehmer row; the persistent alias below reads its TNID.
        /// </summary>
        [DisplayName("Adresse des Veranstalters")]
        public tblTeilnehmer VeranstalterAdresse
        {
            get { return _VeranstalterAdresse; }
            set { SetPropertyValue<tblTeilnehmer>("VeranstalterAdresse", ref _VeranstalterAdresse, value); }
        }

        /// <summary>
        /// TNID des zugehörigen Benutzers
        /// </summary>
        [PersistentAlias("Iif (IsNullOrEmpty([VeranstalterAdresse]), 0, [VeranstalterAdresse].[TNID])")]
        public int VeranstalterTNID
        {
            get
            {
                // XPO evaluates the alias expression: 0 when no organizer address is set,
                // otherwise the TNID of the linked address.
                return (int)EvaluateAlias("VeranstalterTNID");
            }
        }









        public tblCourseCategory(Session session) : base(session) { }
        /// <summary>
        /// Binds the object to Session.DefaultSession, the same as the parameterless constructor of
        /// tblCourseBookingGroups.
        /// </summary>
        public tblCourseCategory() : base(Session.DefaultSession) { }
        protected tblCourseCategory(Session session, XPClassInfo classInfo) : base(session, classInfo) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();

        }
    }
}
