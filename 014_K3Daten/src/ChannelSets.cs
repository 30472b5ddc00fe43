/*
 * Persistent channel record whose saves and deletes also produce replication and audit records.
 * OnSaving writes a replication entry before the write. OnChanged collects edits into the changes
 * list once the object is stored. OnSaved or OnDeleting hands that list to UpdateAudit, which
 * writes one Audit with one ModificationInfo per change, commits a unit of work and empties the
 * list. Binary-valued properties are logged as serialized bytes and all others as text.
 */
namespace K3Daten
{
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization.Formatters.Binary;

    public class ChannelSets : XPCustomObject
    {
        private string _repGuid;

        /// <summary>
        /// Only an Update with nothing collected is skipped; Insert and Delete always write an
        /// Audit row, even with an empty list. The record is identified as class name plus key,
        /// e.g. key k gives "&lt;FullName&gt;(k)", and the user field joins the operating-system
        /// user name and login_helper.GetUser with a space.
        /// </summary>
        void UpdateAudit(Action act)
        {
            if (act == Action.Update && changes.Count == 0)
                return;
            var audit = new Audit(Session);
            audit.Action = act;
            audit.Date = DateTime.Now;
            audit.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
            audit.AuditedTableName = ClassInfo.TableName;
            audit.AuditedRecordID = Session.GetKeyValue(this).ToString();
            audit.User = string.Format("{0} {1}", Environment.UserName, login_helper.GetUser);
            audit.K3Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            audit.Save();
            foreach (Change ch in changes)
            {
                ModificationInfo mi = new ModificationInfo(Session);
                mi.Audit = audit;
                mi.PropertyName = ch.PropertyName;
                mi.OldValue = ch.PrevValue;
                mi.NewValue = ch.Value;
                mi.OldBytes = ch.OldByte;
                mi.NewBytes = ch.NewByte;
                mi.Save();
            }
            // The commit runs only when the session's type name contains "unitofwork" in any
            // letter case. Any exception from it is caught and dropped, and the list is cleared
            // either way, so old changes are not carried into the next audit.
            try
            {
                if (Session.GetType().Name.ToLower().Contains("unitofwork"))
                {
                    UnitOfWork unit = (UnitOfWork)this.Session;
                    unit.CommitChanges();
                }
            }
            catch
            {

            }
            changes.Clear();
        }

        /// <summary>
        /// One collected edit: text properties fill PrevValue and Value, while serialized
        /// properties fill OldByte and NewByte.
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
        /// OnChanged appends to this list and UpdateAudit drains it; it lives only in memory for
        /// this instance.
        /// </summary>
        List<Change> changes = new List<Change>();

        protected override void OnSaved()
        {
            base.OnSaved();
            if (Session.IsNewObject(this))
                UpdateAudit(Action.Insert);
            else
                UpdateAudit(Action.Update);
        }

        [Size(100)]
        public string repGuid
        {
            get { return _repGuid; }
            set { SetPropertyValue("_repGuid", ref _repGuid, value); }
        }

        /// <summary>
        /// An empty repGuid is filled first, so the replication entry below always carries a guid;
        /// new objects are flagged neu and stored ones bearbeitet.
        /// </summary>
        protected override void OnSaving()
        {
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.Channels
                    , replikationsStatus.repStatus.neu
                    , repGuid.ToString());
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.Channels
                                    , replikationsStatus.repStatus.bearbeitet
                                    , repGuid.ToString());
            }
            base.OnSaving();
        }

        /// <summary>
        /// The replication entry is written with this session; the key value is then logged as a
        /// change to "&lt;DELETED&gt;", so the Delete audit carries one ModificationInfo.
        /// </summary>
        protected override void OnDeleting()
        {
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.Channels
                    , replikationsStatus.repStatus.geloescht
                    , repGuid, this.Session);
            base.OnDeleting();
            Change c = new Change();
            c.PropertyName = ClassInfo.KeyProperty.Name;
            c.PrevValue = Session.GetKeyValue(this).ToString();
            c.Value = "<DELETED>";

            changes.Add(c);
            UpdateAudit(Action.Delete);
        }


        public ChannelSets(Session session) : base(session) { }
        /// <summary>
        /// Binds to XPO's default session instead of one supplied by the caller.
        /// </summary>
        public ChannelSets() : base(DevExpress.Xpo.Session.DefaultSession) { }
        protected ChannelSets(DevExpress.Xpo.Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
        static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            return System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }
        /// <summary>
        /// Changes on objects not yet stored, and on optimistic-lock fields, are ignored, so an
        /// Insert audit holds no property rows.
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            if (Session.IsNewObject(this))
                return;
            if (propertyName.Contains("OptimisticLock"))
                return;

            // For this property, values are compared by their binary serialization; a null old
            // value or equal byte arrays record nothing.
            if (propertyName.Contains("languagesInformation"))
            {
                if (oldValue == null)
                    return;
                if(ByteArrayCompare(ObjectToByteArray(oldValue), ObjectToByteArray(newValue)))
                    return;
                Change c = new Change();
                c.PropertyName = propertyName;
                c.OldByte = oldValue == null ? null: ObjectToByteArray(oldValue);
                c.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
                changes.Add(c);
            }
            else
            {
                Change c = new Change();
                c.PropertyName = propertyName;
                // Other properties are logged as ToString text, with null written as "<NULL>".
                c.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
                c.Value = newValue == null ? "<NULL>" : newValue.ToString();
                changes.Add(c);
            }
        }

        /// <summary>
        /// Returns null for null input; otherwise returns the BinaryFormatter bytes of the object,
        /// which must be serializable.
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
        /// Reads or writes any persistent member by name through the XPO class metadata.
        /// </summary>
        public object this[string propertyName]
        {
            get { return ClassInfo.GetMember(propertyName).GetValue(this); }
            set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }

        /// <summary>
        /// Key(true) lets XPO generate the Guid key when a new row is saved.
        /// </summary>
        [DevExpress.Xpo.KeyAttribute(true)]
        public Guid ChannelID
        {
            get { return channelID; }
            set { SetPropertyValue("ChannelID", ref channelID, value); }
        }
        string channelDescription;
        /// <summary>
        /// Size -1 maps to a text column of unlimited length.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(-1)]
        public String ChannelDescription
        {
            get { return channelDescription; }
            set { SetPropertyValue("ChannelDescription", ref channelDescription, value); }
        }

        bool channelActive;
        public bool ChannelActive
        {
            get { return channelActive; }
            set { SetPropertyValue("ChannelActive", ref channelActive, value); }
        }
        Guid channelID;
    }
}
