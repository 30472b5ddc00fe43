/*
 * Defines two persistent XPO link records that tie a tblTeilnehmer user to a project and carry
 * DisableNew and DisableEdit flags. AttachedMembersToProject also writes an audit trail. OnChanged
 * and OnDeleting collect Change entries in a shared list. OnSaved or OnDeleting then passes them
 * to UpdateAudit, which stores one Audit row plus a ModificationInfo row per entry, then clears
 * the list. AttachedMembersToProjectDetails has the same shape but links a ProjectBaseTemplate and
 * has no audit hooks.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace K3Daten
{
    /// <summary>
    /// verknüpft Projekte und Benutzer
    /// </summary>
    public class AttachedMembersToProject : XPCustomObject
    {
        Guid iD;
        bool disableNew;
        bool disableEdit;
        tblTeilnehmer ftblTeilnehmer;
        Projects fProjects;

        #region Audit
        /// <summary>
        /// Writes the collected changes as one Audit with child ModificationInfo rows. It depends
        /// on OnChanged or OnDeleting having filled the changes list first.
        /// </summary>
        private void UpdateAudit(Action act)
        {
            // An update with no recorded changes produces no audit at all, so saves that changed
            // nothing leave no trace.
            if (act == Action.Update)
            { if (changes.Count == 0) return; }
            Audit audit = new Audit(Session);
            audit.Action = act;
            audit.Date = DateTime.Now;
            audit.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
            audit.AuditedTableName = ClassInfo.TableName;
            audit.AuditedRecordID = Session.GetKeyValue(this).ToString();
            // The user is the operating-system account name followed by the application login from
            // login_helper, separated by a space.
            audit.User = string.Format("{0} {1}", System.Environment.UserName, login_helper.GetUser);
            audit.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Inserts always get an Audit row, even with an empty list, because OnChanged ignores
            // new objects. Deletes reach this with the one entry added by OnDeleting.
            if (changes.Count > 0 || act == Action.Insert)
                audit.Save();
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
                var Unit = Session.GetType();
                // Commits only when the session's type name contains "unitofwork". Any exception
                // from the commit is caught and discarded, so the list is still cleared
                // afterwards.
                if (Unit.Name.ToLower().Contains("unitofwork"))
                {
                    UnitOfWork uow1 = (UnitOfWork)Session;
                    uow1.CommitChanges();
                }

            }
            catch (Exception)
            { }
            // Clearing prevents the same changes from being written again on the next save.
            changes.Clear();
        }
        protected override void OnSaved()
        {
            base.OnSaved();
            // Chooses Insert while the session still reports the object as new, otherwise Update.
            if (Session.IsNewObject(this))
                UpdateAudit(Action.Insert);
            else
                UpdateAudit(Action.Update);
        }
        protected override void OnSaving()
        {



            base.OnSaving();
        }
        protected override void OnDeleting()
        {

            base.OnDeleting();
            // Records the key value as the old value and the marker "<DELETED>" as the new one.
            // This keeps the list non-empty, so the Audit row is saved.
            Change ch = new Change();
            ch.PropertyName = ClassInfo.KeyProperty.Name;
            ch.PrevValue = Session.GetKeyValue(this).ToString();
            ch.Value = "<DELETED>";
            changes.Add(ch);
            UpdateAudit(Action.Delete);
        }
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            // Changes to the OptimisticLock field are never recorded.
            if (propertyName.Contains("OptimisticLock")) return; //#### OptimisticLock soll nicht geprüft werden!
            base.OnChanged(propertyName, oldValue, newValue);
            // Property changes on unsaved objects are not tracked. Their creation is logged only
            // as an Insert audit.
            if (Session.IsNewObject(this)) return;
            // Names containing none of the listed fragments, plus any name containing
            // PassbildByte, take the byte-comparison path. All other listed names are stored as
            // ToString text. Because the check is by substring, "Passbild" also matches
            // "PassbildByte", and the OR clause sends it back to the byte path.
            if ((!propertyName.Contains("CustomFields")
                && !propertyName.Contains("webSiteConnectionForDifferentOrganisations")
                && !propertyName.Contains("SelectedNaceValues")
                && !propertyName.Contains("CourseUnitCounters")
                && !propertyName.Contains("extendedRelationshipMapping")
                && !propertyName.Contains("PassbildByte")
                && !propertyName.Contains("Passbild")
                && !propertyName.Contains("Languages")
                && !propertyName.Contains("languages")
                && !propertyName.Contains("RestTermineKundenabrechnung")
                && !propertyName.Contains("languages"))
                || propertyName.Contains("PassbildByte"))
            {
                // When both old and new values are null, nothing is recorded.
                if (oldValue != null || newValue != null)
                {
                    byte[] b_alt = ObjectToByteArray(oldValue);
                    byte[] b_neu = ObjectToByteArray(newValue);
                    if (propertyName.Contains("CustomFields") || propertyName.Contains("CustomFields"))
                    { }
                    else
                    {
                        // Values count as different if either serialization is null or the lengths
                        // differ. Otherwise the differing byte positions are counted. For example,
                        // {1,2,3} against {1,9,3} gives 1, while identical arrays give 0 and the
                        // change is dropped.
                        int cntDiff = (b_alt == null || b_neu == null || b_alt.Length != b_neu.Length) ? 1 : b_alt.Where((x, i) => x != b_neu[i]).Count();
                        if (cntDiff == 0)
                            return;
                    }
                    Change ch = new Change();
                    ch.PropertyName = propertyName;
                    // On this path only OldByte and NewByte are filled. PrevValue and Value stay
                    // null in the ModificationInfo.
                    ch.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
                    ch.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
                    changes.Add(ch);
                }
            }
            else
            {
                Change ch = new Change();
                ch.PropertyName = propertyName;
                // Null values are stored as the text "<NULL>" so they can be told apart from empty
                // strings.
                ch.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
                ch.Value = newValue == null ? "<NULL>" : newValue.ToString();
                changes.Add(ch);
            }
        }
        /// <summary>
        /// Serializes a value with BinaryFormatter for comparison and storage. Any serialization
        /// failure returns null, which the caller treats as a difference.
        /// </summary>
        private byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;
            try
            {
                BinaryFormatter bf = new BinaryFormatter();

                using (var ms = new MemoryStream())
                {
                    ms.Position = 0;
                    // Persistent objects are serialized by their session key value, so a reference
                    // change is compared by the key it points to, not by the whole object.
                    bf.Serialize(ms, obj is PersistentBase ? Session.GetKeyValue(obj) : obj);
                    return ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Reads or writes any mapped member by name through the XPO class metadata, so the
        /// assignment goes through the same member accessors.
        /// </summary>
        public object this[string propertyName]
        {
            get { return ClassInfo.GetMember(propertyName).GetValue(this); }
            set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }

        /// <summary>
        /// Pending changes since the last audit. OnChanged and OnDeleting add to it, and
        /// UpdateAudit consumes and clears it.
        /// </summary>
        List<Change> changes = new List<Change>();
        #endregion
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="session">Datenbanksession</param>
        public AttachedMembersToProject(Session session)
            : base(session)
        {
            // no code here 
        }
        /// <summary>
        /// Uses the XPO default session.
        /// </summary>
        public AttachedMembersToProject() : base(Session.DefaultSession) { }
        protected AttachedMembersToProject(Session session,
        XPClassInfo classInfo) : base(session, classInfo) { }

        [Key(true)]
        public Guid ID
        {
            get
            {
                return iD;
            }
            set
            {
                SetPropertyValue("ID", ref iD, value);
            }
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Assigns the key at creation from the string returned by streamHelper.getGuid.
            // Guid.Parse throws a FormatException if that string is not a valid GUID.
            ID = Guid.Parse(streamHelper.getGuid());
        }

        /// <summary>
        /// Verknüpft zu einem Benutzer/Mitarbeiter
        /// </summary>
        [Association("AttachedUsers")]
        public tblTeilnehmer LinkUser
        {
            get
            {
                return ftblTeilnehmer;
            }
            set
            {
                SetPropertyValue<tblTeilnehmer>("LinkUser", ref ftblTeilnehmer, value);
            }
        }
        /// <summary>
        /// Pairs with the "AttachedProjects" association on the Projects side.
        /// </summary>
        [Association("AttachedProjects")]
        public Projects LinkProjects
        {
            get
            {
                return fProjects;
            }
            set
            {
                SetPropertyValue<Projects>("LinkProjects", ref fProjects, value);
            }
        }
        public bool DisableEdit
        {
            get
            {
                return disableEdit;
            }
            set
            {
                SetPropertyValue("DisableEdit", ref disableEdit, value);
            }
        }
        public bool DisableNew
        {
            get
            {
                return disableNew;
            }
            set
            {
                SetPropertyValue("DisableNew", ref disableNew, value);
            }
        }
        /// <summary>
        /// Either PrevValue/Value or OldByte/NewByte is filled, depending on the path taken in
        /// OnChanged. OnDeleting fills the text pair.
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
    /// <summary>
    /// verknüpft Projekte und Benutzer
    /// </summary>
    public class AttachedMembersToProjectDetails : XPCustomObject
    {
        /// <summary>
        /// The fields mirror AttachedMembersToProject, except that the project link is a
        /// ProjectBaseTemplate. Because this class has no change tracking, its saves and deletes
        /// produce no Audit rows.
        /// </summary>
        Guid iD;
        bool disableNew;
        bool disableEdit;
        tblTeilnehmer ftblTeilnehmer;
        ProjectBaseTemplate fProjects;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="session">Datenbanksession</param>
        public AttachedMembersToProjectDetails(Session session)
            : base(session)
        {
            // no code here 
        }
        public AttachedMembersToProjectDetails() : base(Session.DefaultSession) { }
        protected AttachedMembersToProjectDetails(Session session,
        XPClassInfo classInfo) : base(session, classInfo) { }

        [Key(true)]
        public Guid ID
        {
            get
            {
                return iD;
            }
            set
            {
                SetPropertyValue("ID", ref iD, value);
            }
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Same key assignment as AttachedMembersToProject.AfterConstruction, with the same
            // parse requirement.
            ID = Guid.Parse(streamHelper.getGuid());
        }


        public object this[string propertyName]
        {
            get { return ClassInfo.GetMember(propertyName).GetValue(this); }
            set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }

        /// <summary>
        /// Verknüpft zu einem Benutzer/Mitarbeiter
        /// </summary>
        [Association("AttachedUsersDetails")]
        public tblTeilnehmer LinkUser
        {
            get
            {
                return ftblTeilnehmer;
            }
            set
            {
                SetPropertyValue<tblTeilnehmer>("LinkUser", ref ftblTeilnehmer, value);
            }
        }
        [Association("AttachedProjectsDetails")]
        public ProjectBaseTemplate LinkProjects
        {
            get
            {
                return fProjects;
            }
            set
            {
                SetPropertyValue<ProjectBaseTemplate>("LinkProjects", ref fProjects, value);
            }
        }
        public bool DisableEdit
        {
            get
            {
                return disableEdit;
            }
            set
            {
                SetPropertyValue("DisableEdit", ref disableEdit, value);
            }
        }
        public bool DisableNew
        {
            get
            {
                return disableNew;
            }
            set
            {
                SetPropertyValue("DisableNew", ref disableNew, value);
            }
        }
    }
}
