/*
 * Persists an hourly salary rate per work type, optionally tied to a customer number, as an XPO
 * object that audits its own changes and records replication entries. OnChanged collects each edit
 * of an existing record into the changes list, and OnSaved or OnDeleting passes that list to
 * UpdateAudit, which writes one Audit row plus one ModificationInfo per collected change and then
 * empties the list. OnSaving and OnDeleting also hand the SalaryID to streamHelper with a new,
 * edited or deleted status, so SalaryID must be set before saving or deleting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.IO;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using K3Daten;
using System.Runtime.Serialization.Formatters.Binary;

namespace K3Daten
{
    public class ProjectsSalaryItems : XPCustomObject
    {
        /// <summary>
        /// Pending edits since the last audit; OnChanged and OnDeleting add to it, and only
        /// UpdateAudit reads and clears it.
        /// </summary>
        private List<Change> changes = new List<Change>();

        public ProjectsSalaryItems(Session session) : base(session) { }
        public ProjectsSalaryItems() : base(Session.DefaultSession) { }
        protected ProjectsSalaryItems(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo)
        { }

        #region Audit

        /// <summary>
        /// Builds the audit header for the given action, then saves it only if changes holds at
        /// least one entry, so a save with no recorded edits leaves no audit rows.
        /// </summary>
        private void UpdateAudit(Action act)
        {
            Audit audit = new Audit(Session);
            audit.Action = act;
            audit.Date = DateTime.Now;
            audit.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName,
                Session.GetKeyValue(this));
            audit.AuditedTableName = ClassInfo.TableName;
            audit.AuditedRecordID = Session.GetKeyValue(this).ToString();

            // Combines the operating-system user name with login_helper.GetUser, separated by a
            // space.
            audit.User = string.Format("{0} {1}", Environment.UserName, login_helper.GetUser);
            audit.K3Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The header must be saved before the loop so each ModificationInfo can refer to it.
            if (changes.Count > 0) audit.Save();
            foreach (Change c in changes)
            {
                ModificationInfo mi = new ModificationInfo(Session);
                mi.Audit = audit;
                mi.PropertyName = c.PropertyName;
                mi.OldValue = c.PrevValue;
                mi.NewValue = c.Value;
                mi.OldBytes = c.OldByte;
                mi.NewBytes = c.NewByte;

                mi.Save();
            }
            // Commits only when the session is a UnitOfWork and the action is not a delete, so the
            // audit rows are persisted together with the salary item.
            try
            {
                var t = Session.GetType();
                // The session type is checked by name, lowercased, so only UnitOfWork sessions are
                // committed here; deletes are left for the caller to commit.
                if (act != Action.Delete && t.Name.ToLower().Contains("unitofwork"))
                {
                    UnitOfWork uow = (UnitOfWork)Session;
                    uow.CommitChanges();
                }
            }
            catch
            {

            }
            // Runs after the commit attempt; an exception from the commit is caught above, so the
            // list is still cleared, but a failure in an earlier Save leaves it filled.
            changes.Clear();
        }

        /// <summary>
        /// Picks Insert or Update by whether the session still treats the object as new, then
        /// audits the edits OnChanged collected before the save.
        /// </summary>
        protected override void OnSaved()
        {
            base.OnSaved();
            if (Session.IsNewObject(this)) UpdateAudit(Action.Insert);
            else UpdateAudit(Action.Update);
        }




        /// <summary>
        /// Writes the replication entry before base.OnSaving, choosing the new or edited status by
        /// whether the object is new; SalaryID is passed as a string.
        /// </summary>
        protected override void OnSaving()
        {
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.ProjectsSalaryItem, replikationsStatus.repStatus.neu, SalaryID.ToString());
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.ProjectsSalaryItem, replikationsStatus.repStatus.bearbeitet, SalaryID.ToString());
            }
            base.OnSaving();
        }


        /// <summary>
        /// Unlike OnSaving, this passes the session to the replication helper; it then adds one
        /// entry recording the key value as replaced by &lt;DELETED&gt; and audits straight away as
        /// a Delete.
        /// </summary>
        protected override void OnDeleting()
        {
	    streamHelper.setReplikationsEintraege(replikationsStatus.propClass.ProjectsSalaryItem, replikationsStatus.repStatus.geloescht, SalaryID.ToString(), Session);
            base.OnDeleting();
            Change c = new Change();
            c.PropertyName = ClassInfo.KeyProperty.Name;
            c.PrevValue = Session.GetKeyValue(this).ToString();
            c.Value = "<DELETED>";
            changes.Add(c);
            UpdateAudit(Action.Delete);
        }

        /// <summary>
        /// Fired if any property is changed
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            // Returns before base.OnChanged, so optimistic-lock edits neither reach XPO change
            // handling nor the audit list.
            if (propertyName.Contains("OptimisticLock")) return; //this causes update on every save
            base.OnChanged(propertyName, oldValue, newValue);
            // Edits to an unsaved object are dropped, so an Insert audit carries only the changes
            // made after the first save.
            if (Session.IsNewObject(this)) return; //Do not log inserts

            //For objects with CustomFields not show every added item as change
            if (propertyName.Contains("CustomFields"))
            {
                // A CustomFields property set for the first time from null is not logged.
                if (oldValue == null) return;

                byte[] oldObjectBytes = ObjectToByteArray(oldValue);
                byte[] newObjectBytes = ObjectToByteArray(newValue);

                if (propertyName.Contains("CustomFields") || propertyName.Contains("CustomFields"))
                {
                    // do nothing
                }
                else
                {
                    int differences = oldObjectBytes.Where((x, i) => x != newObjectBytes[i]).Count();

                    if (differences == 0) return; //else there are no changes
                }
                // CustomFields edits are stored as serialized bytes instead of strings; a value
                // that cannot be serialized ends up as null bytes.
                Change c2 = new Change();
                c2.PropertyName = propertyName;
                c2.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
                c2.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
                changes.Add(c2);
            }
            else
            {
                Change c = new Change();
                c.PropertyName = propertyName;
                // Other properties are logged as ToString text, with <NULL> marking a missing old
                // or new value.
                c.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
                c.Value = newValue == null ? "<NULL>" : newValue.ToString();
                changes.Add(c);
            }


        }



        /// <summary>
        /// A value type that carries one property edit: text fields for plain values, byte arrays
        /// for serialized ones.
        /// </summary>
        struct Change
        {
            public string PropertyName;
            public string PrevValue;
            public string Value;
            //For Objects like XtraImage
            public byte[] OldByte;
            public byte[] NewByte;
        }
        #endregion


        /// <summary>
        /// Serializes with BinaryFormatter into a fresh memory stream; null input and any
        /// exception, such as a type not marked serializable, both give null.
        /// </summary>
        private byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                using (MemoryStream memstr = new MemoryStream())
                {
                    memstr.Position = 0;
                    formatter.Serialize(memstr, obj);
                    return memstr.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Zugriff auf Propertie über den PropertyName
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                // Looks the member up by name in the XPO class metadata, so callers can reach a
                // property from a runtime string; the setter goes through SetValue and so follows
                // the same change tracking.
                return ClassInfo.GetMember(propertyName).GetValue(this);
            }
            set
            {
                ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }

        #region Properties
        /// <summary>
        /// Key(true) lets XPO generate this Guid key; it also identifies the record in replication
        /// entries.
        /// </summary>
        [Key(true)]
        public Guid SalaryID
        {
            get { return salaryID; }
            set { SetPropertyValue("SalaryID", ref salaryID, value); }
        }

        /// <summary>
        /// Size(100) limits the database column to 100 characters.
        /// </summary>
        [Size(100)]
        public string WorkTypeItem
        {
            get { return workTypeItem; }
            set { SetPropertyValue("WorkTypeItem", ref workTypeItem, value); }
        }

        public decimal SalaryPerHour
        {
            get { return salaryPerHour; }
            set { SetPropertyValue("SalaryPerHour", ref salaryPerHour, value); }
        }

        public int SpecificCustomer
        {
            get { return specificCustomer; }
            set { SetPropertyValue("SpecificCustomer", ref specificCustomer, value); }
        }


        #endregion


        int specificCustomer;
        decimal salaryPerHour;
        string workTypeItem;
        Guid salaryID;

        /// <summary>
        /// Sets no defaults, so SalaryID is left to XPO key generation.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
