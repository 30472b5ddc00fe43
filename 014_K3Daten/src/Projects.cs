/*
 * Persistent XPO record for a project: scalar master data, custom fields held both as a binary
 * blob and as JSON text, an icon image, and associations to participants, workers, template steps
 * and dynamic fields. While a loaded project is edited, OnChanged gathers each property change
 * into the per-instance changes list. OnSaved or OnDeleting then passes that list to UpdateAudit,
 * which writes one Audit row plus one ModificationInfo row per change, commits when the session is
 * a unit of work, and empties the list. OnSaving and OnDeleting also report each save or delete to
 * streamHelper as replication and project-information entries keyed by ProjectID.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace K3Daten
{
    /// <summary>
    /// Stammdaten der Projekte
    /// </summary>
    public class Projects : XPCustomObject
    {
        /// <summary>
        /// Backing fields for the persistent properties below; they are only written through
        /// SetPropertyValue so XPO raises OnChanged.
        /// </summary>
        bool masterTemplate;
        string shortCode;
        bool closedProject;
        DateTime optionalEndDate;
        DateTime optionalStartDate;
        string creator;
        DateTime creationDate;
        string description;
        string headline;
        Guid projectID;
        string customFieldsJsonText;

        /// <summary>
        /// Persists the collected changes as an audit trail. An Update with an empty changes list
        /// writes nothing. An Insert always writes the Audit header, even with no changes. A Delete
        /// always has the one entry added by OnDeleting.
        /// </summary>
        private void UpdateAudit(Action act)
        {
            if (act == Action.Update)
            { if (changes.Count == 0) return; }
            Audit audit = new Audit(Session);
            audit.Action = act;
            audit.Date = DateTime.Now;
            // The record text combines the class's full name with the key, for example the class
            // name followed by "(" + key + ")", so the audited row can be found again by type and
            // ID.
            audit.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
            audit.AuditedTableName = ClassInfo.TableName;
            audit.AuditedRecordID = Session.GetKeyValue(this).ToString();
            // The user is the operating-system account name and login_helper.GetUser, joined by a
            // space.
            audit.User = string.Format("{0} {1}", System.Environment.UserName, login_helper.GetUser);
            audit.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            if (changes.Count > 0 || act == Action.Insert)
                audit.Save();
            // ModificationInfo rows are saved after the Audit row they point to; text changes fill
            // OldValue/NewValue, and byte changes fill OldBytes/NewBytes.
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
            // Only a session whose runtime type name contains "unitofwork" (lowercased) is
            // committed here; any other session is left for the caller to commit. A failed commit
            // is swallowed, so the save or delete itself carries on.
            try
            {
                var Unit = Session.GetType();
                if (Unit.Name.ToLower().Contains("unitofwork"))
                {
                    UnitOfWork uow1 = (UnitOfWork)Session;
                    uow1.CommitChanges();
                }

            }
            catch (Exception)
            { }
            // Clearing afterwards keeps the next save from auditing the same changes twice; it
            // runs even when the commit threw.
            changes.Clear();
        }
        /// <summary>
        /// Writes the audit only after base.OnSaved, so the key and field values in the Audit rows
        /// are the ones just stored.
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
        /// Runs before base.OnSaving. A new project is registered as "neu" and an existing one as
        /// "bearbeitet". When streamHelper.isWebformData is set, the overload with the extra true
        /// flag is used.
        /// </summary>
        protected override void OnSaving()
        {
            if (Session.IsNewObject(this))
            { streamHelper.setReplikationsEintraege(replikationsStatus.propClass.Projects, replikationsStatus.repStatus.neu, ProjectID.ToString(), Session); if (streamHelper.isWebformData) streamHelper.setProjectInformationStates(ProjectInformationStates.propClass.Projects, ProjectInformationStates.repStatus.neu, true, ProjectID.ToString(), Session); else streamHelper.setProjectInformationStates(ProjectInformationStates.propClass.Projects, ProjectInformationStates.repStatus.neu, ProjectID.ToString(), Session); }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.Projects, replikationsStatus.repStatus.bearbeitet, ProjectID.ToString(), Session);
                if (streamHelper.isWebformData) streamHelper.setProjectInformationStates(ProjectInformationStates.propClass.Projects, ProjectInformationStates.repStatus.bearbeitet, true, ProjectID.ToString(), Session); else streamHelper.setProjectInformationStates(ProjectInformationStates.propClass.Projects, ProjectInformationStates.repStatus.bearbeitet, ProjectID.ToString(), Session);
            }
            base.OnSaving();
        }
        /// <summary>
        /// Order matters: the replication entry is marked "geloescht" first, then a synthetic
        /// change is added so UpdateAudit has one entry to store for the Delete. For that entry the
        /// key property name maps the old key value to "&lt;DELETED&gt;".
        /// </summary>
        protected override void OnDeleting()
        {
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.Projects, replikationsStatus.repStatus.geloescht, ProjectID.ToString(), Session);
            base.OnDeleting();
            Change ch = new Change();
            ch.PropertyName = ClassInfo.KeyProperty.Name;
            ch.PrevValue = Session.GetKeyValue(this).ToString();
            ch.Value = "<DELETED>";
            changes.Add(ch);
            UpdateAudit(Action.Delete);
        }
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {            
            // Returning before base.OnChanged also means no change notification is raised for the
            // lock field at all.
            if (propertyName.Contains("OptimisticLock")) return; //#### OptimisticLock soll nicht geprüft werden!
            base.OnChanged(propertyName, oldValue, newValue);
            // Changes to a not-yet-saved object are not tracked; its creation is audited as an
            // Insert instead.
            if (Session.IsNewObject(this)) return;
            // Names are matched as case-sensitive substrings, which is why both "Languages" and
            // "languages" appear. A name containing none of the listed fragments, or containing
            // "PassbildByte", takes the binary branch. The other listed names are recorded as text
            // further down.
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
                // A change where both old and new values are null is ignored in this branch.
                if (oldValue != null || newValue != null)
                {
                    byte[] b_alt = ObjectToByteArray(oldValue);
                    byte[] b_neu = ObjectToByteArray(newValue);
                    if (propertyName.Contains("CustomFields") || propertyName.Contains("CustomFields"))
                    { }
                    else
                    {
                        // Values of unequal length, or either one not serializable, count as one
                        // difference. Otherwise differing byte positions are counted. Example:
                        // setting Headline from "A" to "A" serializes to identical arrays, so
                        // cntDiff is 0 and nothing is recorded.
                        int cntDiff = (b_alt == null || b_neu == null || b_alt.Length != b_neu.Length) ? 1 : b_alt.Where((x, i) => x != b_neu[i]).Count();
                        if (cntDiff == 0)
                            return;
                    }
                    Change ch = new Change();
                    ch.PropertyName = propertyName;
                    // Serializes each value a second time for storage; a value that cannot be
                    // serialized ends up as null bytes.
                    ch.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
                    ch.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
                    changes.Add(ch);
                }
            }
            else
            {
                // Text branch: each value is stored through ToString(), and null is written as
                // "<NULL>".
                Change ch = new Change();
                ch.PropertyName = propertyName;
                ch.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
                ch.Value = newValue == null ? "<NULL>" : newValue.ToString();
                changes.Add(ch);
            }
        }
        /// <summary>
        /// Binary form used to compare and store changed values. The type must be serializable by
        /// BinaryFormatter; any failure returns null instead of throwing.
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
                    bf.Serialize(ms, obj);
                    return ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Reads or writes any mapped member by name through the class metadata, going through the
        /// same setter path as the typed properties.
        /// </summary>
        public object this[string propertyName]
        {
            get { return ClassInfo.GetMember(propertyName).GetValue(this); }
            set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }

        /// <summary>
        /// Pending changes, shared by OnChanged, OnDeleting and UpdateAudit; it lives only in this
        /// instance and is lost if the object is discarded before saving.
        /// </summary>
        List<Change> changes = new List<Change>();
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="session">Datenbanksession</param>
        public Projects(Session session)
            : base(session)
        {
            // no code here 
        }
        /// <summary>
        /// Binds the object to XPO's default session.
        /// </summary>
        public Projects() : base(Session.DefaultSession) { }
        protected Projects(Session session,
        XPClassInfo classInfo) : base(session, classInfo) { }
        
        /// <summary>
        /// XPO runs this for newly created objects, not for loaded ones. Guid.Parse throws a
        /// FormatException if streamHelper.getGuid() returns text that is not a GUID.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            ProjectID = Guid.Parse(streamHelper.getGuid());
        }

        /// <summary>
        /// Id des Project
        /// </summary>
        [Key(true)]
        public Guid ProjectID
        {
            get
            {
                return projectID;
            }
            set
            {
                // SetPropertyValue stores the value and raises OnChanged with the old and new key.
                SetPropertyValue("ProjectID", ref projectID, value);
            }
        }
        /// <summary>
        /// Kürzel des Project
        /// </summary>
        [Size(100)]
        public string ShortCode
        {
            // Size(100) sets the column length for the code.
            get
            {
                return shortCode;
            }
            set
            {
                SetPropertyValue("ShortCode", ref shortCode, value);
            }
        }
        /// <summary>
        /// Bezeichnung des Project
        /// </summary>
        [Size(800)]
        public string Headline
        {
            get
            {
                return headline;
            }
            set
            {
                SetPropertyValue("Headline", ref headline, value);
            }
        }
        /// <summary>
        /// interne Anmerkung / Memofeld
        /// </summary>
        [Size(-1)]
        public string Description
        {
            // Size(-1) maps the text to an unlimited-length column.
            get
            {
                return description;
            }
            set
            {
                SetPropertyValue("Description", ref description, value);
            }
        }
        /// <summary>
        /// Anlegedatum des Projektes
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                return creationDate;
            }
            set
            {
                SetPropertyValue("CreationDate", ref creationDate, value);
            }
        }
        /// <summary>
        /// Anleger des Projektes
        /// </summary>
        [Size(100)]
        public string Creator
        {
            get
            {
                return creator;
            }
            set
            {
                SetPropertyValue("Creator", ref creator, value);
            }
        }

        /// <summary>
        /// optionaler Starttermin (z.B. zum Anlaß für neue Projektplanung zur selben Aufgabe)
        /// </summary>
        public DateTime OptionalStartDate
        {
            get
            {
                return optionalStartDate;
            }
            set
            {
                SetPropertyValue("OptionalStartDate", ref optionalStartDate, value);
            }
        }
        /// <summary>
        /// optionaler Endtermin (z.B. zum Anlaß für neue Projektplanung zur selben Aufgabe)
        /// </summary>
        public DateTime OptionalEndDate
        {
            get
            {
                return optionalEndDate;
            }
            set
            {
                SetPropertyValue("OptionalEndDate", ref optionalEndDate, value);
            }
        }

        #region CustomFields

        /// <summary>
        /// persönliche Zusatzfelder
        /// </summary>
        [Size(-1)]
        public byte[] CustomFields
        {
            // Delayed property: the blob is fetched from the database on first access, not when
            // the project is loaded. The name string must match the property name.
            get
            {
                return GetDelayedPropertyValue<byte[]>("CustomFields");
            }
            set
            {
                SetDelayedPropertyValue<byte[]>("CustomFields", value);
            }
        }

        /// <summary>
        /// Abfrage der benutzerdefinierten Felder der Teilnehmer
        /// </summary>
        public CustomDataFields getCustomFields
        {
            // Deserializes the blob on every access, so callers get a new object each time. An
            // empty blob gives a new empty CustomDataFields. A blob that cannot be read throws,
            // since nothing catches the error here.
            get
            {
                byte[] data = CustomFields;
                if (data != null)
                {
                    MemoryStream stream = new MemoryStream(data);
                    stream.Position = 0;
                    BinaryFormatter bf = new BinaryFormatter();
                    var tmp = (CustomDataFields)bf.Deserialize(stream);
                    stream.Close();
                    return tmp;
                }
                else
                {
                    return new CustomDataFields();
                }
            }
        }

        /// <summary>
        /// Abfrage der benutzerdefinierten Felder der Teilnehmer
        /// </summary>
        public void setCustomFields(CustomDataFields val)
        {
            try
            {
                // A null argument leaves the stored blob unchanged; serialization errors are
                // swallowed and also leave it unchanged.
                if (val != null)
                {
                    MemoryStream stream = new MemoryStream();
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(stream, val);
                    // GetBuffer returns the stream's whole internal buffer, which can be longer
                    // than the bytes written.
                    byte[] dataTmp = stream.GetBuffer();
                    stream.Close();
                    CustomFields = dataTmp;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// JSON-Formatierter Text der Benutzerdefinierten Felder
        /// </summary>
        [Size(-1)]
        public string CustomFieldsJsonText
        {
            get => customFieldsJsonText;
            set
            {
                SetPropertyValue("customFieldsJsonText", ref customFieldsJsonText, value);
            }
        }

        /// <summary>
        /// Stores indented JSON. A null argument is written as the text null, which
        /// GetCustomFieldsJsonText reads back as null rather than an empty set. On error the text
        /// is cleared and the message goes to the console.
        /// </summary>
        public void SetCustomFieldsJsonText(CustomDataFields customDataFields)
        {
            try
            {
                this.CustomFieldsJsonText = Newtonsoft.Json.JsonConvert.SerializeObject(customDataFields, Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception ex)
            {
                CustomFieldsJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Abfrage der benutzerdefinierten Felder der Teilnehmer, als Deserialisiertes Objekt
        /// </summary>
        public CustomDataFields GetCustomFieldsJsonText
        {
            // Empty text, or text that fails to parse, gives a new empty CustomDataFields; parse
            // errors are only written to the console.
            get
            {
                if (!string.IsNullOrEmpty(CustomFieldsJsonText))
                {
                    try
                    {
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<CustomDataFields>(CustomFieldsJsonText);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
                return new CustomDataFields();
            }
        }

        #endregion

        /// <summary>
        /// Zugeordnete Mitarbeiter/Teilnehmer
        /// </summary>
        [Association("AttachedProjects", typeof(AttachedMembersToProject)), ExplicitLoading(1)]
        public XPCollection<AttachedMembersToProject> AttachedProjects
        {
            // ExplicitLoading(1) makes XPO load the associated link objects one level deep
            // together with the project.
            get
            {
                return GetCollection<AttachedMembersToProject>("AttachedProjects");
            }
        }
        
        [Association("AttachedWorkersToProject")]
        public XPCollection<tblTeilnehmer> AttachedWorkers
        {
            get
            {
                return GetCollection<tblTeilnehmer>("AttachedWorkers");
            }
        }
        [Association("AttachedTeilnehmerProject")]
        public XPCollection<tblTeilnehmer> AttachedTeilnehmerForProjectReference
        {
            get
            {
                return GetCollection<tblTeilnehmer>("AttachedTeilnehmerForProjectReference");
            }
        }

        /// <summary>
        /// Evaluated by XPO from the association. It yields the alphabetically smallest DisplayName
        /// among attached participants, or an empty string when there are none. Example: attached
        /// "Meyer" and "Albers" gives "Albers".
        /// </summary>
        [PersistentAlias("Iif([AttachedTeilnehmerForProjectReference].Count() > 0, AttachedTeilnehmerForProjectReference[].Min(DisplayName),'')")]
        public string FirstCustomerAttached
        {
            get
            {
                return ((string)(EvaluateAlias("FirstCustomerAttached")));
            }
        }

        /// <summary>
        /// Same rule as FirstCustomerAttached but over repGuid, so it may belong to a different
        /// participant than the name shown there.
        /// </summary>
        [PersistentAlias("Iif([AttachedTeilnehmerForProjectReference].Count() > 0, AttachedTeilnehmerForProjectReference[].Min(repGuid),'')")]
        public string FirstCustomerAttachedRepGuid
        {
            get
            {
                return ((string)(EvaluateAlias("FirstCustomerAttachedRepGuid")));
            }
        }

        /// <summary>
        /// Plain count of ProjectItems; an empty collection gives 0.
        /// </summary>
        [PersistentAlias("iif([ProjectItems].Count() > 0, [ProjectItems].Count(), 0) ")]
        public int CountProjectTemplateItems
        {
            get
            {
                return ((int)(EvaluateAlias("CountProjectTemplateItems")));
            }
        }

        /// <summary>
        /// Kennzeichnung, ob ein Project beendet wurde
        /// </summary>
        public bool ClosedProject
        {
            get
            {
                return closedProject;
            }
            set
            {
                SetPropertyValue("ClosedProject", ref closedProject, value);
            }
        }

        Image fProjectIcon;
        /// <summary>
        /// ImageValueConverter stores the Image as bytes in the database column and rebuilds it on
        /// load.
        /// </summary>
        [ValueConverter(typeof(DevExpress.Xpo.Metadata.ImageValueConverter))]
        public Image ProjectIcon
        {
            get
            {
                return fProjectIcon;
            }
            set
            {
                SetPropertyValue<Image>(nameof(ProjectIcon), ref fProjectIcon, value);
            }
        }

        /// <summary>
        /// Not stored; converted from ProjectIcon on each access, and null when there is no icon.
        /// </summary>
        [NonPersistent]
        public byte[] ProjectIconByte
        {
            get
            {
                if (ProjectIcon != null)
                    return streamHelper.imageToByteArray(ProjectIcon);
                return null;
            }
        }

        /// <summary>
        /// Like ProjectIconByte, but the bytes come from streamHelper.imageToPngByteArray.
        /// </summary>
        [NonPersistent]
        public byte[] ProjectIconBytePng
        {
            get
            {
                if (ProjectIcon != null)

                    return streamHelper.imageToPngByteArray(ProjectIcon);
                return null;
            }
        }

        string _originalXMLstring = null;
        /// <summary>
        /// The display name is what UI bindings show for this unlimited-length XML text.
        /// </summary>
        [System.ComponentModel.DisplayName("Kursanfrage als XML")]
        [Size(-1)]
        public string originalXMLstring
        {
            get => _originalXMLstring;
            set => SetPropertyValue<string>(nameof(originalXMLstring), ref _originalXMLstring, value);
        }

        /// <summary>
        /// Kennzeichnung ob es sich um ein Masterprojekt handelt (damit wird das Projekt als Vorlage verwendet
        /// </summary>
        public bool MasterTemplate
        {
            // Marks the project as a template whose ProjectItems serve as the steps for new
            // projects.
            get
            {
                return masterTemplate;
            }
            set
            {
                SetPropertyValue("MasterTemplate", ref masterTemplate, value);
            }
        }        
        /// <summary>
        /// Zugeordnete Projektschritte
        /// </summary>
        [Association("ProjectItems", typeof(ProjectBaseTemplate)), ExplicitLoading(1)]
        public XPCollection<ProjectBaseTemplate> ProjectItems
        {
            // Steps of the project; CountProjectTemplateItems counts this collection.
            get
            {
                return GetCollection<ProjectBaseTemplate>("ProjectItems");
            }
        }
        /// <summary>
        /// Dynamischen Felder an dem Project
        /// </summary>
        [Association("ProjectsDynamicFieldsMaster", typeof(tblDynamicFieldsForProjectsMaster))]
        public XPCollection<tblDynamicFieldsForProjectsMaster> ProjectsDynamicFieldsMaster
        {
            get
            {
                return GetCollection<tblDynamicFieldsForProjectsMaster>("ProjectsDynamicFieldsMaster");
            }
        }
        /// <summary>
        /// Dynamischen Felder an dem Project
        /// </summary>
        [Association("ProjectsDynamicFieldsMasterSingleConfig", typeof(tblDynamicFieldsForProjectsMasterSingleConfig))]
        public XPCollection<tblDynamicFieldsForProjectsMasterSingleConfig> ProjectsDynamicFieldsMasterSingleConfig
        {
            get
            {
                return GetCollection<tblDynamicFieldsForProjectsMasterSingleConfig>("ProjectsDynamicFieldsMasterSingleConfig");
            }
        }

        /// <summary>
        /// One pending audit entry. A text change fills PrevValue and Value. A binary change fills
        /// OldByte and NewByte and leaves the texts null. Being a struct, it is copied into the
        /// list when added.
        /// </summary>
        private struct Change
        {
            public string PropertyName;
            public string PrevValue;
            public string Value;
            public byte[] OldByte;
            public byte[] NewByte;
        }

    }
}
