/*
 * Persists a link between two participant records as an XPO object. The link is stored both as
 * integer IDs and as GUID strings, along with a segment reference, a free-text relation type, an
 * enum category and a manual flag. Every setter goes through SetPropertyValue, which raises
 * OnChanged. For an already-saved object, OnChanged adds each edit to the in-memory changes list.
 * UpdateAudit turns that list into one Audit row plus one ModificationInfo row per entry and then
 * empties it. OnSaving gives a row a replication GUID if it has none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.Xpo;


namespace K3Daten
{
    public class tblTeilnehmerRelations:XPCustomObject
    {

        /// <summary>
        /// One recorded edit: ordinary properties fill PrevValue and Value with text, while the
        /// byte-compared properties fill OldByte and NewByte instead, leaving the other pair unset.
        /// </summary>
        private struct Change
        {
            public String PropertyName;
            public String PrevValue;
            public String Value;
            public Byte[] OldByte;
            public Byte[] NewByte;
        }

        /// <summary>
        /// Edits collected by OnChanged since the last UpdateAudit call; this list lives only in
        /// memory and is not a persistent member.
        /// </summary>
        List<Change> changes = new List<Change>();


        /// <summary>
        /// The numbers are fixed explicitly, so reordering the members keeps BossToCompany at 1 and
        /// SubordinateToBoss at 2.
        /// </summary>
        public enum RelationCategory
        {
            BossToCompany = 1, //Verbindung Vorgesetzter zu Unternehmen
            SubordinateToBoss = 2, //verbindung Mitarbeiter zu Vorgesetzten

        }

        public tblTeilnehmerRelations(Session session) : base(session) { }
        public tblTeilnehmerRelations() : base(Session.DefaultSession) { }

        protected tblTeilnehmerRelations(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
        /// <summary>
        /// Reads or writes any persistent member by its XPO member name through class metadata, so
        /// the string must match a member that ClassInfo knows.
        /// </summary>
        public object this[string propertyName]
        {
            get { return ClassInfo.GetMember(propertyName).GetValue(this); }
            set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }

        int _nmID;
        string _RepGuid;
        int _RefSubordinateTNID;
        int _RefBossTNID;
        string _RefSubordinateGuid;
        string _RefBossGuid;
        string _RefSegmentID;
        String _RelationType;

        /// <summary>
        /// wenn true dann wurde der Datensatz manuell hinzugefügt, um diesen von den auto gespeichereten zu unterscheiden
        /// </summary>
        bool manualAdded;

        [Key(true)]
        public int NMID
        {
            get
            {
                return _nmID;
            }
            set
            {
                SetPropertyValue("ID", ref _nmID, value);
            }
        }


        [Size(38)]
        public String repGuid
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

        [System.ComponentModel.DisplayName("Referen ID des Untergebenem")]
        public int RefSubordinateTNID
        {
            get
            {
                return _RefSubordinateTNID;
            }
            set
            {
                SetPropertyValue("RefMitarbeiterTNID", ref _RefSubordinateTNID, value);
            }
        }

        [System.ComponentModel.DisplayName("Referenz ID zu Vorgesetztem")]
        public int RefBossTNID
        {
            get
            {
                return _RefBossTNID;
            }
            set
            {
                SetPropertyValue("RefVorgesetzterTNID", ref _RefBossTNID, value);
            }
        }

        [System.ComponentModel.DisplayName("Referenz Guid zu Untergebenem")]
        [Indexed, Size(38)]
        public string RefSubordinateGuid
        {
            get { return _RefSubordinateGuid; }
            set
            {
                SetPropertyValue("RefMitarbeiterGuid", ref _RefSubordinateGuid, value);
            }
        }

        [System.ComponentModel.DisplayName("Referenz Guid zu Vorgesetztem")]
        [Indexed, Size(38)]
        public string RefBossGuid
        {
            get { return _RefBossGuid; }
            set
            {
                SetPropertyValue("RefVorgesetzterGuid", ref _RefBossGuid, value);
            }
        }

        [Size(38)]
        [System.ComponentModel.DisplayName("Referenz ID der Einrichtung")]
        public string RefSegmentID
        {
            get
            {
                return _RefSegmentID;
            }
            set
            {
                SetPropertyValue("RefSegmentID", ref _RefSegmentID, value);
            }
        }

        [Size(200)]
        [System.ComponentModel.DisplayName("Beziehungsart")]
        public string RelationType//(SubordinateToBoss, BossToCompany )
        {
            get
            {
                return _RelationType;
            }
            set
            {
                SetPropertyValue("RelationType", ref _RelationType, value);
            }
        }

        public bool ManualAdded { get => manualAdded; set => SetPropertyValue(nameof(ManualAdded), ref manualAdded, value); }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        protected override void OnDeleting()
        {
            base.OnDeleting();
        }

        /// <summary>
        /// An Update with no recorded changes returns without writing anything, while any other
        /// action writes an Audit row even when the list is empty. The Audit is saved before the
        /// loop so each ModificationInfo can reference it.
        /// </summary>
        void UpdateAudit(Action act)
        {
            if ((act == Action.Update) && (changes.Count == 0))
            {
                return;
            }

            Audit audit = new Audit(Session);
            audit.Action = act;
            audit.Date = DateTime.Now;
            // The record label joins the class full name and the session key, e.g. a key of 42
            // yields the full name followed by (42).
            audit.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
            audit.AuditedTableName = ClassInfo.TableName;
            audit.AuditedRecordID = Session.GetKeyValue(this).ToString();
            audit.User = string.Format("{0} {1}", System.Environment.UserName, login_helper.GetUser); //user
            audit.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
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
            // Commits only when the session's runtime type name contains unitofwork in any letter
            // case, so a plain Session is left for its caller to commit. Any exception from the
            // commit is swallowed and the list is still cleared.
            try
            {
                Type t = Session.GetType();
                if (t.Name.ToLower().Contains("unitofwork")) //soll nur für UnitOfWork gelten
                {
                    UnitOfWork uow = (UnitOfWork)Session;
                    uow.CommitChanges();
                }
            }
            catch (Exception)
            {
            }
            // Clearing here means the next call logs only edits made after this audit.
            changes.Clear();
        }


        protected override void OnSaved()
        {
            base.OnSaved();
        }

        /// <summary>
        /// The GUID is assigned before the base save so it is persisted with the row; an existing
        /// GUID is kept unchanged.
        /// </summary>
        protected override void OnSaving()
        {
            if (string.IsNullOrEmpty(repGuid)) repGuid = streamHelper.getGuid();
            base.OnSaving();
        }

        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            // Edits to a not-yet-saved object are not logged, so initial assignments during
            // creation produce no change entries.
            if (base.Session.IsNewObject(this)) return;
            // Skipped so that updates to XPO's optimistic-lock field never appear as edits.
            if (propertyName.Contains("OptimisticLock")) return;
            // Properties whose name contains either marker are compared as serialized bytes. A
            // null old value ends processing, so assigning such a property for the first time is
            // not logged.
            if ((propertyName.Contains("allgemeinesBild")) || (propertyName.Contains("GebietsInformation")))
            {
                if (oldValue == null) return; //keine Referenz

                byte[] dataOld = ObjectToByteArray(oldValue);
                byte[] dataNew = ObjectToByteArray(newValue);

                // Only names without allgemeinesBild are compared: the code counts positions where
                // the old and new byte arrays differ and returns when the count is zero.
                // allgemeinesBild changes are logged without this check.
                if (!propertyName.Contains("allgemeinesBild"))
                {
                    int changedBytes = dataOld.Where((x, i) => x != dataNew[i]).Count();
                    if (changedBytes == 0) return; // alle Bytes gleich geblieben
                }
                changes.Add(new Change { PropertyName = propertyName, OldByte = oldValue == null ? null : ObjectToByteArray(oldValue), NewByte = newValue == null ? null : ObjectToByteArray(newValue) });
            }
            else
            {
                // Other properties are logged as ToString text, with the literal <NULL> standing
                // for a missing value. For example, changing RelationType from null to X records
                // <NULL> and X.
                changes.Add(new Change { PropertyName = propertyName, PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString(), Value = newValue == null ? "<NULL>" : newValue.ToString() });
            }
        }

        /// <summary>
        /// Serializes an object into a byte array with BinaryFormatter; both null input and any
        /// serialization error yield null.
        /// </summary>
        byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;
            try
            {
                BinaryFormatter bf = new BinaryFormatter();

                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Position = 0;
                    bf.Serialize(ms, obj);
                    return ms.ToArray();
                }
            }
            catch
            {
                return null;

            }
        }

        RelationCategory _art;
        public RelationCategory Art
        {
            get => _art;
            set => SetPropertyValue<RelationCategory>(nameof(Art), ref _art, value);
        }
    }
}
