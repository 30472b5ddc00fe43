/*
 * Maps one survey record for a course, participant and contract to an XPO table and keeps an audit
 * trail of its changes. OnChanged queues each property change of an already-stored object in a
 * private list. OnSaved and OnDeleting turn that list into Audit and ModificationInfo rows and
 * empty it. OnSaving and OnDeleting also log replication entries keyed by repGuid. The survey
 * content is held either as a BinaryFormatter blob in ClassStorage or as JSON in SurveyData, each
 * with its own get and set pair. The serializable helper classes that follow are containers for
 * contract history, ticket, field-extension and pause data; several expose lists that are created
 * on first read.
 */
using System;
using DevExpress.Xpo;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace K3Daten
{
    /// <summary>
    /// Die Umfrage ist genau zu einem Kurs 
    /// wird also derselbe Teilnehmer 2 mal in einem Kurs gelistet,
    /// so hat er nur 1 Zeit die Umfrage auszufüllen
    /// </summary>
    public class tblSurveyData : DevExpress.Xpo.XPCustomObject
    {

        /// <summary>
        /// Resolves a persistent member by name through XPO class metadata, so the name must match
        /// a mapped member.
        /// </summary>
        public object this[string propertyName]
        {
            get { return ((XPBaseObject)this).ClassInfo.GetMember(propertyName).GetValue(this); }
            set { ((XPBaseObject)this).ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }

        int _SurveyID;
        tblKursTimelineMainEntry _CourseGuid;
        string _ParticipantGuid;
        string _ContractGuid;
        int _ParticipantID;
        int _ContractID;
        bool _hasFilledSurveyData;
        string _RepGuid;

        /// <summary>
        /// Writes one Audit row for act plus one ModificationInfo row per queued change. It commits
        /// when the session is a UnitOfWork and always clears the queue, so each change is recorded
        /// once.
        /// </summary>
        void UpdateAudit(Action act)
        {
            // An update with an empty queue writes nothing, which skips saves that changed no
            // tracked property.
            if (act == Action.Update && changes.Count == 0)
            {
                return;
            }

            var audit = new Audit(Session);
            audit.Action = act;
            audit.Date = DateTime.Now;
            // Produces text such as "K3Daten.tblSurveyData(42)" for a record whose key is 42.
            audit.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
            audit.AuditedTableName = ClassInfo.TableName;
            audit.AuditedRecordID = Session.GetKeyValue(this).ToString();

            // Joins the operating-system user name and login_helper.GetUser with a space.
            audit.User = System.Environment.UserName + " " + login_helper.GetUser;
            audit.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            audit.StackTraceInformation = System.Environment.StackTrace;
            // The Audit row is saved only when changes were queued; otherwise it is built but not
            // saved.
            if (changes.Count > 0)
                audit.Save();
            foreach (var change in changes)
            {
                var mi = new ModificationInfo(Session);
                mi.Audit = audit;
                mi.PropertyName = change.PropertyName;
                mi.OldValue = change.PrevValue;
                mi.NewValue = change.Value;
                mi.OldBytes = change.OldByte;
                mi.NewBytes = change.NewByte;
                mi.Save();


            }
            try
            {

                // The session type is matched by name, case-insensitively, before it is cast. Any
                // exception from the commit is caught and ignored, and clearing the queue still
                // follows.
                var type = Session.GetType();
                if (type.Name.ToLower().Contains("unitofwork"))
                {
                    UnitOfWork uOW = (UnitOfWork)Session;
                    uOW.CommitChanges();

                }
            }
            catch (Exception) { }
            changes.Clear();
        }




        /// <summary>
        /// Runs after the base save, so the audit sees the record's final key.
        /// </summary>
        protected override void OnSaved()
        {
            base.OnSaved();

            if (base.Session.IsNewObject(this))
            {
                UpdateAudit(Action.Insert);
            }
            else
            {

                UpdateAudit(Action.Update);
            }
        }



        protected override void OnSaving() // Muss hier gesetzt werden, damit die guid bereits in der DB ist, wenn gespeichert wird
        {
            // The guid is needed before the replication entry is written; an existing guid is
            // kept.
            if (string.IsNullOrEmpty(repGuid)) repGuid = streamHelper.getGuid();

            if (base.Session.IsNewObject(this))
            {
                // WICHTIG: Neue Objekte müssen unbedingt via tblStandardMDIChildForm.GetNewPersistentObject()
                //              angelegt werden, sonst gerät die Datenbank aufgrund vieler kleiner Commits
                //              irgendwann scheinbar in eine Sackgasse aus der sie nur durch einen
                //              Neustart befreit werden kann.

                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblSurveyData, replikationsStatus.repStatus.neu, this.repGuid, Session); // this muss auch im constructor oder unschönerweise im AfterConstruction angegeben werden
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblSurveyData, replikationsStatus.repStatus.bearbeitet, this.repGuid, Session);
            }
            base.OnSaving();
        }



        protected override void OnDeleting()
        {
            // The replication entry is logged before the base delete runs.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblSurveyData, replikationsStatus.repStatus.geloescht, this.repGuid, Session); // this muss auch im constructor oder unschönerweise im AfterConstruction angegeben werden

            base.OnDeleting();

            // The key value is captured as a change so the deletion audit always has at least one
            // entry and is therefore saved. For key 42 the entry reads SurveyID, "42" to
            // "<DELETED>".
            Change change = new Change();
            change.PropertyName = ClassInfo.KeyProperty.Name;
            change.PrevValue = Session.GetKeyValue(this).ToString();
            change.Value = "<DELETED>";
            changes.Add(change);
            UpdateAudit(Action.Delete);
        }

        /// <summary>
        /// Compares two byte arrays by content, element by element, rather than by reference.
        /// </summary>
        private static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {

            return StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }

        /// <summary>
        /// Pending changes since the last audit; UpdateAudit fills the audit rows from it and then
        /// empties it.
        /// </summary>
        List<Change> changes = new List<Change>();
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);



            // Changes on an object not yet stored are not queued.
            if (Session.IsNewObject(this))
                return;

            // Changes to XPO's optimistic-lock field are not audited.
            if (propertyName.Contains("OptimisticLock"))
                return;

            // These names are matched as substrings, so any property whose name contains one of
            // them is stored in binary form; the values must be serializable by BinaryFormatter or
            // the exception leaves this method.
            if (propertyName.Contains("EWVInformation") ||
                propertyName.Contains("OfferInformation") ||
                propertyName.Contains("ContractHistory") ||
                propertyName.Contains("ExtendedEWVTickets") ||
                propertyName.Contains("ClassStorage") ||
                propertyName.Contains("PauseTimeStorage") ||
                propertyName.Contains("fieldExtensions"))
            {

                Change change = new Change();
                change.PropertyName = propertyName;
                change.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
                change.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
                changes.Add(change);
            }
            else
            {
                // Other values are stored as text. For example, HasFilledSurveyData changing from
                // false to true is queued as "False" to "True", and a null value is queued as
                // "<NULL>".
                Change change = new Change();
                change.PropertyName = propertyName;
                change.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
                change.Value = newValue == null ? "<NULL>" : newValue.ToString();
                changes.Add(change);
            }

        }

        /// <summary>
        /// Returns null for null input. Otherwise ToArray returns exactly the bytes written by
        /// BinaryFormatter.
        /// </summary>
        byte[] ObjectToByteArray(object obj)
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
        /// Key(true) lets XPO generate the survey id on first save.
        /// </summary>
        [DisplayName("Umfrage ID")]
        [DevExpress.Xpo.Key(true)]
        public int SurveyID
        {
            get
            {
                return _SurveyID;
            }

            set
            {
                SetPropertyValue("SurveyID", ref _SurveyID, value);
            }
        }


        [DisplayName("Vertrags ID")]
        public int ContractID
        {
            get
            {
                return _ContractID;
            }

            set
            {
                SetPropertyValue("ContractID", ref _ContractID, value);
            }
        }

        [DisplayName("Teilnehmer ID")]
        public int ParticipantID
        {
            get
            {
                return _ParticipantID;
            }

            set
            {
                SetPropertyValue("ParticipantID", ref _ParticipantID, value);
            }
        }


        [DisplayName("VertragsGuid")]
        public string ContractGuid
        {
            get
            {
                return _ContractGuid;
            }

            set
            {
                SetPropertyValue("ContractGuid", ref _ContractGuid, value);
            }
        }


        [DisplayName("Teilnehmer Guid")]
        public string ParticipantGuid
        {
            get
            {
                return _ParticipantGuid;
            }

            set
            {
                SetPropertyValue("ParticipantGuid", ref _ParticipantGuid, value);
            }
        }

        [DisplayName("Hat Umfrage ausgefüllt")]
        public bool HasFilledSurveyData
        {
            get
            {
                return _hasFilledSurveyData;
            }

            set
            {
                SetPropertyValue("HasFilledSurveyData", ref _hasFilledSurveyData, value);
            }
        }

        /// <summary>
        /// Despite its name, this holds a reference to a tblKursTimelineMainEntry object, not a
        /// guid string.
        /// </summary>
        [DisplayName("Kurs Guid")]
        public tblKursTimelineMainEntry CourseGuid
        {
            get
            {
                return _CourseGuid;
            }

            set
            {
                SetPropertyValue<tblKursTimelineMainEntry>("CourseGuid", ref _CourseGuid, value);
            }
        }
                #region Class storage


        /// <summary>
        /// Unlimited-length blob that is loaded only when first read.
        /// </summary>
        [DevExpress.Xpo.Size(-1)]
        [DevExpress.Xpo.DelayedAttribute()]
        public byte[] ClassStorage
        {
            get
            {
                return GetDelayedPropertyValue<byte[]>("ClassStorage");
            }
            set
            {
                SetDelayedPropertyValue<byte[]>("ClassStorage", value);
            }
        }

        /// <summary>
        /// Reads databaseField when it is given and ClassStorage otherwise, and returns an empty
        /// ClassStorage when both are null. Unlike the common-storage version, it has no fallback
        /// format, so a deserialization failure reaches the caller.
        /// </summary>
        public ClassStorage getClassStorage(byte[] databaseField)
        {
            byte[] handledVal = null;

            if (databaseField == null) handledVal = ClassStorage;
            else handledVal = databaseField;

            ClassStorage valClassstorage = null;
            if (handledVal != null)
            {
                MemoryStream rawStream = new MemoryStream(handledVal);
                rawStream.Position = 0;
                BinaryFormatter bformatter = new BinaryFormatter();

                bformatter.Binder = new StoredDataBinder(typeof(ClassStorage));
                valClassstorage = (ClassStorage)bformatter.Deserialize(rawStream);
                rawStream.Close();
            }
            else valClassstorage = new ClassStorage();

            return valClassstorage;
        }

        /// <summary>
        /// Any serialization exception is caught and leaves ClassStorage unchanged.
        /// </summary>
        public void setClassStorages(ClassStorage val)
        {
            try
            {
                MemoryStream rawStream = new MemoryStream();
                BinaryFormatter bformatter = new BinaryFormatter();
                bformatter.Serialize(rawStream, val);
                byte[] file = rawStream.GetBuffer();
                rawStream.Close();
                ClassStorage = file;

            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// The survey content as JSON; it is delayed, so it is loaded only on first access.
        /// </summary>
        [DevExpress.Xpo.Size(-1)]
        [DevExpress.Xpo.DelayedAttribute()]
        [DisplayName("Umfragedaten")]
        public string SurveyData
        {
            get
            {
                return GetDelayedPropertyValue<string>("SurveyData");
            }
            set
            {
                SetDelayedPropertyValue<string>("SurveyData", value);
            }
        }

        public void setSurveyData(ClassStorage obj)
        {
            // Sorgt dafür, dass keine Managed Resource Error bei Umfragen entstehen.
            try
            {
                // A null argument leaves the stored JSON as it is rather than clearing it.
                if (obj != null)
                {
                    var serialized = JsonConvert.SerializeObject(obj, Formatting.Indented);
                    SurveyData = serialized;
                }
            }
            catch (Exception e) { }

        }

        public ClassStorage getSurveyData()
        {
            // Sorgt dafür, dass keine Managed Resource Error bei Umfragen entstehen.
            try
            {
                // Both a missing and an unparsable JSON value yield a new empty ClassStorage.
                if (!String.IsNullOrEmpty(SurveyData))
                {
                    return JsonConvert.DeserializeObject<ClassStorage>(SurveyData);
                }
                else return new ClassStorage();
            }
            catch (Exception e) { return new ClassStorage(); }
        }

        /// <summary>
        /// Indexed for replication lookups; OnSaving fills it when it is empty.
        /// </summary>
        [Indexed()]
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



        public tblSurveyData(Session session) : base(session) { }
        public tblSurveyData() : base(Session.DefaultSession) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// One queued change: PrevValue and Value are filled for text-form properties, OldByte and
        /// NewByte for binary-form ones.
        /// </summary>
        struct Change
        {
            public string PropertyName;
            public string PrevValue;
            public string Value;
            public byte[] OldByte;
            public byte[] NewByte;
        }


    }
   

    [Serializable]
    public class ContracthistoryList
    {
        /// <summary>
        /// Created on the first read of Data. Assigning null makes the next read create a new empty
        /// list.
        /// </summary>
        BindingList<Contracthistory> intern;
        public BindingList<Contracthistory> Data
        {
            get
            {
                if (intern == null) intern = new BindingList<Contracthistory>();
                return intern;
            }
            set { intern = value; }
        }

    }

    [Serializable]
    public class ewvInformation : IDisposable
    {

        /// <summary>
        /// A public field, so it is serialized along with the properties.
        /// </summary>
        public List<int> userNos = new List<int>() { };

        int _userNo = 0;
        string _systemSign = string.Empty;
        string _uniqueID = string.Empty;
        /// <summary>
        /// A new instance starts as a single ticket with a count of 0.
        /// </summary>
        bool _isEinTicket = true;
        int _anzTickets = 0;
        public int UserNo
        {
            get { return _userNo; }
            set { _userNo = value; }
        }


        public string SystemSign
        {
            get { return _systemSign; }
            set { _systemSign = value; }
        }

        public string UniqueId
        {
            get { return _uniqueID; }
            set { _uniqueID = value; }
        }

        public bool isEinTicket
        {
            get { return _isEinTicket; }
            set { _isEinTicket = value; }
        }

        public int anzTickets { get => _anzTickets; set => _anzTickets = value; }

        /// <summary>
        /// Releases nothing; the class has no resources to free.
        /// </summary>
        public void Dispose()
        {
        }
    }

    [Serializable]
    public class Contracthistory : IDisposable
    {
        DateTime _VertragStart;
        DateTime _VertragEnde;

        [DisplayName("Vertragsstart")]
        public DateTime vertragStart
        {
            get { return _VertragStart; }
            set { _VertragStart = value; }
        }
        [DisplayName("Vertragsende")]
        public DateTime vertragEnde
        {
            get { return _VertragEnde; }
            set { _VertragEnde = value; }
        }

        /// <summary>
        /// Public field lists that are serialized with the object; the class itself does nothing to
        /// link or bound them.
        /// </summary>
        public List<DateTime> gueltigVon = new List<DateTime>() { };
        public List<DateTime> gueltigBis = new List<DateTime>() { };

        int _userNo = 0;
        string _systemSign = string.Empty;
        string _uniqueID = string.Empty;

        [DisplayName("Anzahl Stilllegungen")]
        public int AnzahlStilllegungen
        {
            // AnzahlStilllegungen stores its value in the field _userNo.
            get { return _userNo; }
            set { _userNo = value; }
        }

        [DisplayName("letzte Kündigung durch")]
        public string letzteKuendigungDurch
        {
            // letzteKuendigungDurch stores its value in the field _systemSign, and
            // letzteWiederaufnahmeDurch below stores its value in _uniqueID.
            get { return _systemSign; }
            set { _systemSign = value; }
        }

        [DisplayName("lette Wiederaufnahme durch")]
        public string letzteWiederaufnahmeDurch
        {
            get { return _uniqueID; }
            set { _uniqueID = value; }
        }

        bool _IsKuendigung;
        [DisplayName("Ist Kündigung")]
        public bool isKuendigung
        {
            get { return _IsKuendigung; }
            set { _IsKuendigung = value; }
        }

        string _AngelegtDurch;
        [DisplayName("angelegt durch")]
        public string angelegtDurch
        {
            get { return _AngelegtDurch; }
            set { _AngelegtDurch = value; }
        }

        string _VerlaengertDurch;
        [DisplayName("verlängert durch")]
        public string verlaengertDurch
        {
            get { return _VerlaengertDurch; }
            set { _VerlaengertDurch = value; }
        }

        string _UmbuchungKursVonGuidPlusInGuid;
        [DisplayName("Umbuchungen Guids")]
        public string umbuchungKursVonGuidPlusInGuid
        {
            get { return _UmbuchungKursVonGuidPlusInGuid; }
            set { _UmbuchungKursVonGuidPlusInGuid = value; }
        }

        DateTime _TimeStamp;
        [DisplayName("Zeitstempel")]
        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }



        #region IDisposable Support
        public void Dispose()
        {

        }
        #endregion

    }

    [Serializable]
    public class ExtendedEWVTicketList
    {
        BindingList<extendedEWVTickets> intern;
        public BindingList<extendedEWVTickets> Data
        {
            get
            {
                if (intern == null) intern = new BindingList<extendedEWVTickets>();
                return intern;
            }
            set { intern = value; }
        }
    }

    [Serializable]
    public class extendedEWVTickets : IDisposable
    {
        string _MarkerID;
        /// <summary>
        /// Every read of markerID parses the stored value and appends the parts to splittIDs, so
        /// the list grows with each read while indices 0 to 2 keep the parts from the first read.
        /// </summary>
        public string markerID
        {
            get 
            {
                splittIDs.AddRange(Helpers.convertToList(_MarkerID));
            
                return _MarkerID;
            }
            set 
            { 
                _MarkerID = value;            
            }
        }

        public tblKursTimeline timelineObj
        {
            get 
            {
                // Reading markerID here appends to splittIDs before the list is indexed, so the
                // index exists as long as the parsed value has enough parts.
                if (string.IsNullOrEmpty(markerID)) return null;
                else return dbLookUp.getTimelineByID(splittIDs[0]);
            }
        }

        public tblTeilnehmer tnObj
        {
            get
            {
                if (string.IsNullOrEmpty(markerID)) return null;
                else return dbLookUp.getTeilnehmerByID(splittIDs[1]);
            }
        }

        public tblTarifeTeilnehmer tarifObj
        {
            get
            {
                if (string.IsNullOrEmpty(markerID)) return null;
                else return dbLookUp.getTarifByID (splittIDs[2]);
            }
        }

        public List<string> splittIDs = new List<string>(); //{0} = timelineID, {1} = Teilnehmer ID, {2} = Tarif Teilnehmer ID

        public void Dispose()
        {

        }
    }



    [Serializable]
    public class ClassStorage : IDisposable
    {
        /// <summary>
        /// Both lists in ClassStorage are created empty on first read, so callers never get null
        /// from the getters.
        /// </summary>
        BindingList<CustomDataExtensions> _CustomerSurveyData;
        BindingList<CustomDataExtensions> _CustomDataExtension;
        public BindingList<CustomDataExtensions> CustomDataExtension
        {
            get
            {
                if (_CustomDataExtension == null) _CustomDataExtension = new BindingList<CustomDataExtensions>();
                return _CustomDataExtension;
            }
            set { _CustomDataExtension = value; }
        }

        public BindingList<CustomDataExtensions> CustomerSurveyData
        {

            get
            {
                if (_CustomerSurveyData == null) _CustomerSurveyData = new BindingList<CustomDataExtensions>();
                return _CustomerSurveyData;
            }
            set { _CustomerSurveyData = value; }
        }

        public void Dispose()
        {

        }
    }



    [Serializable]
    public class fieldExtension : IDisposable
    {

        /// <summary>
        /// Created on first read, like the lists above.
        /// </summary>
        BindingList<CustomFieldExtensions> _CustomDataExtension;

        public BindingList<CustomFieldExtensions> CustomDataExtension
        {
            get
            {
                if (_CustomDataExtension == null) _CustomDataExtension = new BindingList<CustomFieldExtensions>();
                return _CustomDataExtension;
            }
            set { _CustomDataExtension = value; }
        }




        public void Dispose()
        {

        }
    }


    [Serializable]
    public class PauseTimeList
    {
        BindingList<PauseTimes> intern;
        public BindingList<PauseTimes> Data
        {
            get
            {
                if (intern == null) intern = new BindingList<PauseTimes>();
                return intern;
            }
            set { intern = value; }
        }

    }

    [Serializable]
    public class PauseTimes
    {

        string _PauseReason;
        DateTime _PauseStart;
        public DateTime PauseStart
        {
            get { return _PauseStart; }
            set { _PauseStart = value; }
        }

        /// <summary>
        /// MaxValue is the default end, so a pause with no end set counts as current.
        /// </summary>
        DateTime _PauseEnd = DateTime.MaxValue;
        public DateTime PauseEnd
        {
            get { return _PauseEnd; }
            set { _PauseEnd = value; }
        }

        public string PauseReason
        {
            get { return _PauseReason; }
            set { _PauseReason = value; }
        }
        public bool isAktuellePause
        {
            get
            {
                // Only the end date is checked, against today's date at midnight: an end of today
                // or later returns true. For example, a pause ending yesterday is not current,
                // while one that has not started yet is.
                if (PauseEnd >= DateTime.Today || PauseEnd == DateTime.MaxValue) return true;
                else return false;
            }
        }
    }

    


}
