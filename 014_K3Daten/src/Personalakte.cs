/*
 * Persistent XPO record for a person's file: contact data, marital status, a picture, links to a
 * participant and a job posting, and two child collections. Setters go through SetPropertyValue,
 * which feeds OnChanged, and for records already stored OnChanged collects each change into a
 * private list. On save or delete, UpdateAudit turns that list into an Audit row plus one
 * ModificationInfo per change, commits when the session is a unit of work, and empties the list.
 * OnSaving and OnDeleting also pass a status and the ID to streamHelper.setReplikationsEintraege.
 */
using DevExpress.Xpo;
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Required = System.ComponentModel.DataAnnotations.RequiredAttribute;

namespace K3Daten
{
    [Serializable]
    public class Personalakte : XPCustomObject
    {
        private Guid iD;
        private string nachname;
        private string vorname;
        private DateTime geburtsdatum;
        private string strasse;
        private string hausnummer;
        private string pLZ;
        private string ort;
        private string telefonnummer;
        private string handy;
        private string eMailAdresse;
        private string geburtsort;
        private string countryCode;
        /// <summary>
        /// Starts as ledig, the zero member of famlienstatus, until Familienstatus is set.
        /// </summary>
        private famlienstatus familienstatus;
        public enum famlienstatus
        {
            [LocalizedEnumDescriptionAttribute("ledig")]
            ledig,
            [LocalizedEnumDescriptionAttribute("verheiratet")]
            verheiratet,
            [LocalizedEnumDescriptionAttribute("geschieden")]
            geschieden,
            [LocalizedEnumDescriptionAttribute("getrennt Lebend")]
            getrenntLebend,
            [LocalizedEnumDescriptionAttribute("verwitwert")]
            verwitwert,
            [LocalizedEnumDescriptionAttribute("nicht Bekannt")]
            nichtBekannt,
        }
        private Image bild;
        private tblTeilnehmer assignedTo;
        
        private Stellenausschreibung zuStellenausschreibung;
        private bool alsBewerbungProcessed;

        /// <summary>
        /// One pending audit entry. Ordinary properties fill PrevValue and Value with their
        /// ToString text, while Bild fills OldByte and NewByte with serialized bytes; OnChanged
        /// fills one pair or the other, never both.
        /// </summary>
        private struct Change
        {
            public string PropertyName;
            public string PrevValue;
            public string Value;
            public byte[] OldByte;
            public byte[] NewByte;
        }
        /// <summary>
        /// Filled by OnChanged and OnDeleting, then read and cleared by UpdateAudit. It lives only
        /// in memory, so collected changes vanish if the object is dropped before a save.
        /// </summary>
        private List<Change> changes = new List<Change>();
        /// <summary>
        /// Writes the audit trail for one save or delete. Example: after Ort and Handy change on a
        /// loaded record, a save creates one Audit with Action.Update and two ModificationInfo rows
        /// linked to it.
        /// </summary>
        private void UpdateAudit( Action act)
        {
            // An update with nothing collected writes nothing and does not touch the session.
            if (act == Action.Update && changes.Count == 0) return;

            Audit a = new Audit(Session);
            a.Action = act;
            a.Date = DateTime.Now;
            // The record is identified once as class name plus key, e.g.
            // K3Daten.Personalakte(<guid>), and again as table name and key string.
            a.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
            a.AuditedTableName = ClassInfo.TableName;
            a.AuditedRecordID = Session.GetKeyValue(this).ToString();
            a.User = string.Format("{0} {1}", Environment.UserName, login_helper.GetUser);
            a.K3Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // The Audit is saved only while changes holds entries, so an Insert call with an empty
            // list builds the object but does not save it.
            if (changes.Count > 0)
                a.Save();

            // Each collected change becomes its own row that points back to the Audit through
            // d.Audit.
            foreach (var e in changes)
            {
                ModificationInfo d = new ModificationInfo(Session);
                d.Audit = a;
                d.PropertyName = e.PropertyName;
                d.OldValue = e.PrevValue;
                d.NewValue = e.Value;
                d.OldBytes = e.OldByte;
                d.NewBytes = e.NewByte;
                d.Save();
            }
            try
            {
                // The commit happens only when the session's runtime type name contains unitofwork
                // in any letter case. Other session types rely on the Save calls above.
                Type typ = Session.GetType();
                if (typ.Name.ToLower().Contains("unitofwork"))
                {
                    var uw = (UnitOfWork)Session;
                    uw.CommitChanges();
                }
            }
            catch 
            { 

            }
            // Cleared after every run so the next save audits only its own changes.
            changes.Clear();
        }

        protected override void OnSaved()
        {
            base.OnSaved();
            // The audit action is chosen by whether the session still regards this object as new.
            if (Session.IsNewObject(this))
                UpdateAudit(Action.Insert);
            else
                UpdateAudit(Action.Update);

        }

        protected override void OnSaving()
        {
            // The replication entry is written before base.OnSaving, with neu for a new object and
            // bearbeitet otherwise, in the same session as the record.
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.Personalakte, replikationsStatus.repStatus.neu, ID.ToString(), this.Session);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.Personalakte, replikationsStatus.repStatus.bearbeitet, ID.ToString(), this.Session);
            }
            base.OnSaving();
        }

        protected override void OnDeleting()
        {
            // A delete runs three steps in order. First a geloescht replication entry, then the
            // base handling, then a change entry whose old value is the key and whose new value is
            // <DELETED>. That entry makes the list non-empty, so UpdateAudit saves the Audit.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.Personalakte, replikationsStatus.repStatus.geloescht, ID.ToString(), this.Session);
            base.OnDeleting();
            changes.Add(new Change() {
                PropertyName = ClassInfo.KeyProperty.Name,
                PrevValue = Session.GetKeyValue(this).ToString(),
                Value = "<DELETED>"
            });
            UpdateAudit(Action.Delete);
        }

        /// <summary>
        /// Compares two arrays by content, element by element, rather than by reference.
        /// </summary>
        private static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            return StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }

        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            // New objects are skipped, so values set before the first save never reach the audit
            // list.
            if (Session.IsNewObject(this))
                return;
            // Properties whose name contains OptimisticLock are left out of the audit.
            if (propertyName.Contains("OptimisticLock"))
                return;

            // Bild is recorded as serialized bytes rather than text, because ToString of an Image
            // yields only its type name.
            if(propertyName.Contains("Bild"))
            {
                // A picture set on a record that had none produces no audit entry.
                if (oldValue == null)
                    return;
                byte[] a = ObjectToByteArray(oldValue);
                byte[] b = ObjectToByteArray(newValue);
                if (propertyName.Contains("Bild") || propertyName.Contains("Bild"))
                {
                    // dann erlauben.
                }
                else
                {
                    int difference = a.Where((x, i) => x != b[i]).Count();
                    if (difference == 0)
                        return;
                }
                // Each side is serialized again here. A null value, or one that ObjectToByteArray
                // cannot serialize, is stored as a null array.
                changes.Add(new Change()
                {
                    PropertyName = propertyName,
                    OldByte = oldValue == null ? null : ObjectToByteArray(oldValue),
                    NewByte = newValue == null ? null : ObjectToByteArray(newValue)
                });
            }
            else
            {
                // Example: changing Ort from A to null records PrevValue A and Value <NULL>. Enums
                // and dates are stored in their ToString form.
                changes.Add(new Change()
                {
                    PropertyName = propertyName,
                    PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString(),
                    Value = newValue == null ? "<NULL>" : newValue.ToString()
                });
            }
        }

        /// <summary>
        /// Serializes any object into a byte array with BinaryFormatter. Null input, or any
        /// exception during serialization such as a type that is not serializable, returns null
        /// instead of throwing.
        /// </summary>
        private byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;

            try
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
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

        /// <summary>
        /// Reads or writes a persistent member by its name through XPO class metadata, so callers
        /// can address properties chosen at run time, e.g. this["Ort"].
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
        [Key(true)]
        public Guid ID
        {
            get { return iD; }
            set { SetPropertyValue("ID", ref iD, value); }
        }
        /// <summary>
        /// Size sets the column length. Required only declares a rule and message for
        /// DataAnnotations validation; the setter itself accepts null or empty values.
        /// </summary>
        [Size(255), Required(ErrorMessage = "Der Nachname ist ein Pflichtfeld")]
        public string Nachname
        {
            get
            {
                return nachname;
            }
            set
            {
                SetPropertyValue("Nachname", ref nachname, value);
            }
        }
        [Size(255), Required(ErrorMessage = "Der Vorname ist ein Pflichtfeld")]
        public string Vorname
        {
            get
            {
                return vorname;
            }
            set
            {
                SetPropertyValue("Vorname", ref vorname, value);
            }
        }
        private string titel;
        [Size(255)]
        public string Titel
        {
            get
            {
                return titel;
            }
            set
            {
                SetPropertyValue("Titel", ref titel, value);
            }
        }
        private string anrede;
        [Size(100), Required(ErrorMessage = "Die Anrede ist ein Pflichtfeld")]
        public string Anrede
        {
            get
            {
                return anrede;
            }
            set
            {
                SetPropertyValue("Anrede", ref anrede, value);
            }
        }
        /// <summary>
        /// An unset value is DateTime.MinValue.
        /// </summary>
        [Required(ErrorMessage = "Das Geburtsdatum ist ein Pflichtfeld")]
        public DateTime Geburtsdatum
        {
            get
            {
                return geburtsdatum;
            }
            set
            {
                SetPropertyValue("Geburtsdatum", ref geburtsdatum, value);
            }
        }
        public string Strasse
        {
            get
            {
                return strasse;
            }
            set
            {
                SetPropertyValue("Strasse", ref strasse, value);
            }
        }
        public string Hausnummer
        {
            get
            {
                return hausnummer;
            }
            set
            {
                SetPropertyValue("Hausnummer", ref hausnummer, value);
            }
        }
        [Required(ErrorMessage = "Die PLZ ist ein Pflichtfeld")]
        public string PLZ
        {
            get
            {
                return pLZ;
            }
            set
            {
                SetPropertyValue("PLZ", ref pLZ, value);
            }
        }
        [Required(ErrorMessage = "Der Wohnort ist ein Pflichtfeld")]
        public string Ort
        {
            get
            {
                return ort;
            }
            set
            {
                SetPropertyValue("Ort", ref ort, value);
            }
        }
        public string Telefonnummer
        {
            get
            {
                return telefonnummer;
            }
            set
            {
                SetPropertyValue("Telefonnummer", ref telefonnummer, value);
            }
        }
        public string Handy
        {
            get
            {
                return handy;
            }
            set
            {
                SetPropertyValue("Handy", ref handy, value);
            }
        }
        public string EMailAdresse
        {
            get
            {
                return eMailAdresse;
            }
            set
            {
                SetPropertyValue("EMailAdresse", ref eMailAdresse, value);
            }
        }
        public string Geburtsort
        {
            get
            {
                return geburtsort;
            }
            set
            {
                SetPropertyValue("Geburtsort", ref geburtsort, value);
            }
        }
        [Size(100)]
        public string CountryCode
        {
            get
            {
                return countryCode;
            }
            set
            {
                SetPropertyValue("CountryCode", ref countryCode, value);
            }
        }
        public famlienstatus Familienstatus
        {
            get
            {
                return familienstatus;
            }
            set
            {
                SetPropertyValue<famlienstatus>("Familienstatus", ref familienstatus, value);
            }
        }
        /// <summary>
        /// Parent side of the PersonalakteDetails association. Detail objects point back through
        /// their own PersonalakteDetails property, and XPO keeps both sides in step.
        /// </summary>
        [Association("PersonalakteDetails", typeof(personalAkteDetails))]
        public XPCollection<personalAkteDetails> PersonalakteDetails
        {
            get
            {
                return GetCollection<personalAkteDetails>("PersonalakteDetails");
            }
        }

        /// <summary>
        /// Parent side of the PersonalAkteDokumente association, paired with the reference of the
        /// same name on personalAkteDokumente.
        /// </summary>
        [Association("PersonalAkteDokumente", typeof(personalAkteDokumente))]
        public XPCollection<personalAkteDokumente> PersonalAkteDokumente
        {
            get
            {
                return GetCollection<personalAkteDokumente>("PersonalAkteDokumente");
            }
        }

        /// <summary>
        /// Stored through ImageValueConverter and loaded only on first read, so loading many
        /// records does not fetch their pictures.
        /// </summary>
        [ValueConverter(typeof(DevExpress.Xpo.Metadata.ImageValueConverter)), DelayedAttribute]
        public Image Bild
        {
            get { return GetDelayedPropertyValue<Image>("Bild"); }
            set { SetDelayedPropertyValue<Image>("Bild", value); }
        }



        public tblTeilnehmer AssignedTo
        {
            get
            {
                return assignedTo;
            }
            set
            {
                SetPropertyValue<tblTeilnehmer>("AssignedTo", ref assignedTo, value);
            }
        }

        /// <summary>
        /// Links an applicant record to a Stellenausschreibung. Stellenausschreibung holds no
        /// collection pointing back to this type.
        /// </summary>
        public Stellenausschreibung ZuStellenausschreibung
        {
            get
            {
                return zuStellenausschreibung;
            }
            set
            {
                SetPropertyValue<Stellenausschreibung>("ZuStellenausschreibung", ref zuStellenausschreibung, value);
            }
        }

        public bool AlsBewerbungProcessed
        {
            get
            {
                return alsBewerbungProcessed;
            }
            set
            {
                SetPropertyValue("AlsBewerbungProcessed", ref alsBewerbungProcessed, value);
            }
        }

        private bool isBewerbung;
        public bool IsBewerbung
        {
            get
            {
                return isBewerbung;
            }
            set
            {
                SetPropertyValue("IsBewerbung", ref isBewerbung, value);
            }
        }

        private bool isAbgelehnt;
        public bool IsAbgelehnt
        {
            get
            {
                return isAbgelehnt;
            }
            set
            {
                SetPropertyValue("IsAbgelehnt", ref isAbgelehnt, value);
            }
        }

        private string note;
        /// <summary>
        /// Unlimited size maps to a column without a length limit.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Note
        {
            get
            {
                return note;
            }
            set
            {
                SetPropertyValue("Note", ref note, value);
            }
        }


        private string userPassword;
        public string UserPassword
        {
            get { return userPassword; }
            set
            {
                SetPropertyValue("UserPassword", ref userPassword, value);
            }
        }

        public Personalakte(Session session)
            : base(session)
        {
        }
        /// <summary>
        /// Binds the object to Session.DefaultSession, so objects made this way are saved through
        /// the shared default session.
        /// </summary>
        public Personalakte()
            : base(Session.DefaultSession)
        {

        }
        protected Personalakte(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo)
            : base(session, classInfo)
        {
        }

        /// <summary>
        /// Runs only when a new object is created in code, not when a stored record is loaded, so
        /// existing IDs are never replaced. Guid.Parse throws a FormatException if
        /// streamHelper.getGuid returns text that is not a GUID.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            ID = Guid.Parse(streamHelper.getGuid());
        }
    }
}
