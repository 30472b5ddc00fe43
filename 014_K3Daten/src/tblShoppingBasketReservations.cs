/*
 * Keeps a reservation variant of the basket record with the same audit and replication cycle:
 * edits to a stored object are buffered as Change entries, written out as Audit and
 * ModificationInfo rows on save or delete, and every save or delete also queues a replication
 * entry. OnSaved reads IsNewObject once, before auditing, and reuses that answer for the
 * replication status. Unlike the basket record, OrderXML here is an ordinary persisted string with
 * a backing field, processKind has only New and AlteredExistingData, and no flag column is
 * indexed.
 */
using System;

namespace K3Daten
{
    using System;
    using DevExpress.Xpo.DB;
    using DevExpress.Data.Filtering;
    using DevExpress.Xpo;
    using DevExpress.Utils;
    using System.Collections.Generic;
    using System.Linq;
    using MITETOR;
    using System.IO;
    using DisplayNameAttribute = System.ComponentModel.DisplayNameAttribute;

    /// <summary>
    /// OrderID is the key, and AfterConstruction fills it for newly created reservations.
    /// </summary>
    public class tblShoppingBasketReservations : XPCustomObject
    {
        /// <summary>
        /// One buffered edit. Plain properties use the two strings, while the byte-valued
        /// properties use OldByte and NewByte, and the unused pair stays null.
        /// </summary>
        struct Change
        {
            // A class that encapsulates a modification container
            public string PropertyName;
            public string PrevValue;
            public string Value;
            public byte[] OldByte;
            public byte[] NewByte;
        }
        /// <summary>
        /// Shared between OnChanged, OnDeleting and UpdateAudit. It grows with each recorded edit
        /// and is emptied once the audit has been written.
        /// </summary>
        List<Change> changes = new List<Change>();
        /// <summary>
        /// Name-based access to any mapped member through ClassInfo; for example,
        /// this["ApprovalDone"] gives the same value as ApprovalDone.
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
        /// Update with an empty list is a no-op, so a save with no recorded edits leaves no audit
        /// row, while Insert and Delete are always audited.
        /// </summary>
        private void UpdateAudit(Action act)
        {
            if (act == Action.Update && changes.Count == 0)
            {
                // no changes  have been registered at this point
                // save will not be called to update the save -> will raise an deadcode warning
                // because of this return without comleteing the method
            }
            else
            {
                Audit audit = new Audit(Session);
                audit.Action = act;
                audit.Date = DateTime.Now;
                // get also the ID of the object
                audit.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
                audit.AuditedTableName = ClassInfo.TableName;
                audit.AuditedRecordID = Session.GetKeyValue(this).ToString();
                // Records both the operating-system user and the application login, with a space
                // between them.
                audit.User = string.Format("{0} {1}", Environment.UserName, login_helper.GetUser);
                audit.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                audit.Save();
                // Writes one ModificationInfo per buffered edit, all pointing to the audit saved
                // just above, which must be saved first so the link has a target.
                foreach (Change change in changes)
                {

                    ModificationInfo info = new ModificationInfo(Session);
                    info.Audit = audit;
                    info.PropertyName = change.PropertyName;
                    info.OldValue = change.PrevValue;
                    info.NewValue = change.Value;

                    info.OldBytes = change.OldByte;
                    info.NewBytes = change.NewByte;
                    info.Save();
                }
                try
                {

                    Type type = Session.GetType();
                    string name = type.Name.ToLower();
                    // Compared in lower case, so any session type whose name contains unitofwork
                    // is committed here together with the new audit rows; any other session type
                    // is left uncommitted by this method.
                    if (name.Contains("unitofwork"))
                    {
                        UnitOfWork ses = (UnitOfWork)Session;
                        ses.CommitChanges();
                    }
                }
                catch
                {

                }
                // Runs after the try block whether or not the commit threw, so a following save
                // starts with an empty list.
                changes.Clear();
            }
        }
        protected override void OnSaved()
        {
            base.OnSaved();
            // Captured once, before UpdateAudit may commit a unit of work, so the commit cannot
            // change which status is chosen. The same answer selects Insert or Update for the
            // audit and neu or bearbeitet for replication.
            bool isNew = Session.IsNewObject(this);
            if (isNew) UpdateAudit(Action.Insert);
            else UpdateAudit(Action.Update);
            //replication
            if (isNew)
            {
                //--------------------------------
                //Neuer Datensatz von der Basis
                //<TargetOfSynch>vonBlz:;nachBLZ
                //--------------------------
                streamHelper.setReplikationsEintraege(
                    replikationsStatus.propClass.tblShoppingBasket,
                    replikationsStatus.repStatus.neu,
                    this.oID.ToString(),
                    null);
                //-----------------------------------------
                //Bestehender Datensatz in einer Client
                //oder Vater
                //----------------------------------------
            }
            else
            {
                // Existing record: queued as bearbeitet under the Guid text, without a session.
                streamHelper.setReplikationsEintraege(
                                            replikationsStatus.propClass.tblShoppingBasket,
                                            replikationsStatus.repStatus.bearbeitet,
                                            this.oID.ToString(),
                                            null);
            }
        }
        /// <summary>
        /// Raises IsRegisterData before the base save so the flag is written in the same save;
        /// nothing here ever lowers it again.
        /// </summary>
        protected override void OnSaving()
        {
            if (OrderNote != null && OrderNote.Contains("Teilnehmerregistrierungsdaten"))
                IsRegisterData = true;
            base.OnSaving();
        }
        /// <summary>
        /// The replication entry is queued before the base call and receives the current Session.
        /// The key is then logged as a Change whose new value is &lt;DELETED&gt;, so the Delete
        /// audit holds at least that one modification row besides any edits still pending.
        /// </summary>
        protected override void OnDeleting()
        {
            //IMMER  beim Clienten Rückmeldung geben! weil der hat ja KEINEN Eintrag mehr
            //und BEI VATER, aber nur falls der Eintrag in Targetoflog existiert dass
            //man von Blz in Blz schon einen  sync hatte.
            streamHelper.setReplikationsEintraege(
                            replikationsStatus.propClass.tblShoppingBasket,
                            replikationsStatus.repStatus.geloescht,
                            this.oID.ToString(),
                            Session);
            base.OnDeleting();
            Change change = new Change();
            change.PropertyName = ClassInfo.KeyProperty.Name;
            change.PrevValue = Session.GetKeyValue(this).ToString();
            change.Value = "<DELETED>";
            changes.Add(change);
            UpdateAudit(Action.Delete);
        }
        static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            return System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }
        /// <summary>
        /// Records nothing for objects not yet stored, because their whole content is covered by
        /// the Insert audit, and ignores OptimisticLock updates.
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            if (Session.IsNewObject(this))
                return;
            if (propertyName.Contains("OptimisticLock"))
                return; //not for this, cause only internal


            //byteArray
            if (propertyName.Contains("allgemeinesBild") || propertyName.Contains("GebietsInformation"))
            {
                // For the byte-valued properties, a previous null value means the edit is not
                // recorded.
                if (oldValue == null)
                    return;
                byte[] a1 = ObjectToByteArray(oldValue);
                byte[] a2 = ObjectToByteArray(newValue);
                if (propertyName.Contains("allgemeinesBild") || propertyName.Contains("allgemeinesBild"))
                {
                }
                else
                {
                    // For GebietsInformation, an edit whose serialized bytes match at every
                    // position of the old value counts as no change and is dropped.
                    var queryTwo = a1.Where((x, i) => x != a2[i]);
                    int anzahlUnterschied = queryTwo.Count();
                    if (anzahlUnterschied == 0)
                        return;
                }
                Change change = new Change();
                change.PropertyName = propertyName;
                change.OldByte = (oldValue == null) ? null : ObjectToByteArray(oldValue);
                change.NewByte = (newValue == null) ? null : ObjectToByteArray(newValue);
                changes.Add(change);
            }
            else
            {
                Change change = new Change();
                change.PropertyName = propertyName;
                // Plain values are kept through ToString, with null shown as <NULL>; for example,
                // changing OrderNote from empty to "abc" stores "" and "abc".
                change.PrevValue = (oldValue == null) ? "<NULL>" : oldValue.ToString();
                change.Value = (newValue == null) ? "<NULL>" : newValue.ToString();
                changes.Add(change);
            }
        }
        /// <summary>
        /// Turns a value into BinaryFormatter bytes for the byte-valued audit fields, returning
        /// null for null input or when serialization throws.
        /// </summary>
        private byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Position = 0;
                    var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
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
        /// Backing field of the key; its text form identifies the record in replication entries.
        /// </summary>
        Guid oID;
        [DevExpress.Xpo.Key(true)]
        public Guid OrderID
        {
            get { return oID; }
            set
            {
                SetPropertyValue("OrderID", ref oID, value);
            }
        }
        /// <summary>
        /// Set by OnSaving when OrderNote contains the marker text. Unlike the basket record, it
        /// has no index.
        /// </summary>
        private bool isRegisterData = false;
        [DisplayName("Sind Registrierungsdaten")]
        public bool IsRegisterData
        {
            get => isRegisterData;
            set
            {
                SetPropertyValue<bool>("IsRegisterData", ref isRegisterData, value);
            }
        }
        /// <summary>
        /// An unlimited text column loaded with the record, which getOrderClass parses into the
        /// booking structure.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Bestellung XML")]
        public string OrderXML
        {
            get
            {
                return orderXML;
            }
            set
            {
                SetPropertyValue<string>("OrderXML", ref orderXML, value);
            }
        }

        string orderXML = String.Empty;
        string orderNote = string.Empty;
        [DisplayName("Bestellungsnotiz")]
        public string OrderNote
        {
            get { return orderNote; }
            set
            {
                SetPropertyValue<string>("OrderNote", ref orderNote, value);
            }
        }

        string orderLog = string.Empty;
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Bestellung Log")]
        public string OrderLog
        {
            get { return orderLog; }
            set
            {
                SetPropertyValue<string>("OrderLog", ref orderLog, value);
            }
        }
        /// <summary>
        /// Stays at DateTime.MinValue until an order date is assigned.
        /// </summary>
        DateTime dtOrderDate = DateTime.MinValue;
        [DisplayName("Bestelldatum")]
        public DateTime OrderDate
        {
            get { return dtOrderDate; }
            set
            {
                SetPropertyValue<DateTime>("OrderDate", ref dtOrderDate, value);
            }
        }
        string knownUserID = String.Empty;
        [DisplayName("User ID")]
        public string KnownUserID
        {
            get { return knownUserID; }
            set
            {
                SetPropertyValue<string>("KnownUserID", ref knownUserID, value);
            }
        }
        string tempUserID = String.Empty;
        [DisplayName("temporäre User ID")]
        public string TempUserID
        {
            get { return tempUserID; }
            set
            {
                SetPropertyValue<string>("TempUserID", ref tempUserID, value);
            }
        }

        bool isprocessed = false;
        [DisplayName("Wurde verarbeitet")]
        public bool isProcessed
        {
            get { return isprocessed; }
            set
            {
                SetPropertyValue<bool>("isProcessed", ref isprocessed, value);
            }
        }

        bool iscompleted = false;
        [DisplayName("Ist abgeschlossen")]
        public bool isCompleted
        {
            get { return iscompleted; }
            set
            {
                SetPropertyValue<bool>("isCompleted", ref iscompleted, value);
            }
        }

        string approvalTo = string.Empty;
        [DisplayName("Bestätigung an")]
        public string ApprovalTo
        {
            get { return approvalTo; }
            set
            {
                SetPropertyValue<string>("ApprovalTo", ref approvalTo, value);
            }
        }
        private bool isProcessedByBooking = false;

        [DisplayName("Wurde von Buchungsserver verarbeitet")]
        public bool IsProcessedByBooking
        {
            get => isProcessedByBooking; set => SetPropertyValue("IsProcessedByBooking", ref isProcessedByBooking, value);
        }

        private string processedBy = string.Empty;

        [Size(100)]
        [DisplayName("Verarbeitet durch")]
        public string ProcessedBy 
        { 
            get => processedBy; 
            set => SetPropertyValue("ProcessedBy", ref processedBy, value); 
        }

        /// <summary>
        /// New maps to 0 and AlteredExistingData implicitly to 1; there is no Declined value here.
        /// </summary>
        public enum processKind
        {
            [LocalizedEnumDescription("New")]
            New = 0,
            [LocalizedEnumDescription("Altered Existing Data")]
            AlteredExistingData,
        }
        /// <summary>
        /// New reservations start as New.
        /// </summary>
        tblShoppingBasketReservations.processKind kindOfChoosenProcess=processKind.New;
        [DisplayName("Art der Prozessauswahl")]
        public processKind KindOfChoosenProcess { get => kindOfChoosenProcess ; set => SetPropertyValue<processKind>("KindOfChoosenProcess", ref kindOfChoosenProcess, value); }



        string patchedToExistingMemberRepGuid = string.Empty;
        [Size(100)]
        public string PatchedToExistingMemberRepGuid
        { get => patchedToExistingMemberRepGuid; set => SetPropertyValue("PatchedToExistingMemberRepGuid", ref patchedToExistingMemberRepGuid, value); }

        bool approvalDone = false;
        [DisplayName("Bestätigung erteilt")]
        public bool ApprovalDone
        {
            get { return approvalDone; }
            set
            {
                SetPropertyValue<bool>("ApprovalDone", ref approvalDone, value);
            }
        }
        /// <summary>
        /// Deserializes OrderXML into the booking structure on each read, with no cache. True and
        /// False are lowercased first because XmlSerializer rejects capitalised booleans, and every
        /// matching substring is replaced. A null OrderXML or invalid XML makes the getter return
        /// null.
        /// </summary>
        public MITETOR.BookingFormatXML.bookings getOrderClass
        {
            get
            {
                try
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(MITETOR.BookingFormatXML.bookings));

                    string bookingXML2 = OrderXML.Replace("True", "true");
                    bookingXML2 = bookingXML2.Replace("False", "false");
                    StringReader rdr = new StringReader(bookingXML2);

                    return (MITETOR.BookingFormatXML.bookings)serializer.Deserialize(rdr);
                }
                catch
                {
                    return null;
                }
            }
        }

        private bool alreadyLoaded = false;
        [DisplayName("Bereits geladen")]
        public bool AlreadyLoaded
        {
            get => alreadyLoaded; set => SetPropertyValue("AlreadyLoaded", ref alreadyLoaded, value);
        }

        private string alreadyLoadedBy = string.Empty;
        [Size(800)]
        [DisplayName("Bereits geladen von")]
        public string AlreadyLoadedBy
        {
            get => alreadyLoadedBy;
            set => SetPropertyValue("AlreadyLoadedBy", ref alreadyLoadedBy, value);
        }
        /// <summary>
        /// Used when the caller supplies the session or unit of work that will own the object.
        /// </summary>
        public tblShoppingBasketReservations(Session session) : base(session) { }

        /// <summary>
        /// Falls back to the XPO default session.
        /// </summary>
        public tblShoppingBasketReservations() : base(Session.DefaultSession) { }
        /// <summary>
        /// Runs only for newly created objects, so loaded reservations keep their stored key.
        /// Guid.Parse throws if getGuid does not return Guid text.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            OrderID = Guid.Parse(streamHelper.getGuid());
        }
    }
}
