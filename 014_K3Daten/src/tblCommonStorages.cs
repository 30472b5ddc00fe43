/*
 * Persists a list of custom data extensions (CustomDataExtensionListWithWorkFlow) as one XPO
 * record. The list can be kept in two independent forms: a BinaryFormatter blob in ClassStorage
 * and a JSON text in JsonClassString. Each form has its own read and write pair, and neither pair
 * touches the other form. The save and delete hooks give the record a repGuid when it has none and
 * log a replication entry marked new, edited or deleted. getClassStorage upgrades blobs of the
 * older CustomDataExtensionList type and writes the upgraded list back to ClassStorage, so the
 * next save stores the new format.
 */
using System;
using DevExpress.Xpo;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Newtonsoft.Json;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace K3Daten
{ 
    /// <summary>
    /// Derives from XPCustomObject, so the id property below, not an inherited Oid, is the record
    /// key.
    /// </summary>
    public class tblCommonStorages : DevExpress.Xpo.XPCustomObject
    {
        /// <summary>
        /// Backing field for JsonClassString; it is set through SetPropertyValue so XPO tracks the
        /// change.
        /// </summary>
        string jsonClassString;
        string _RepGuid;
        bool _IsActive;
        int _Id;
        string _CreatedBy;
        DateTime _DateCreated;
        string _Description;

        protected override void OnSaving() // Muss hier gesetzt werden, damit die guid bereits in der DB ist, wenn gespeichert wird
        {
            // The guid is set first because the replication entries below are keyed by it; an
            // existing guid is never replaced.
            if (string.IsNullOrEmpty(repGuid)) repGuid = streamHelper.getGuid();
             
            // IsNewObject decides whether the replication entry is logged as neu (insert) or
            // bearbeitet (update).
            if (base.Session.IsNewObject(this))
            {
                // WICHTIG: Neue Objekte müssen unbedingt via tblStandardMDIChildForm.GetNewPersistentObject()
                //              angelegt werden, sonst gerät die Datenbank aufgrund vieler kleiner Commits
                //              irgendwann scheinbar in eine Sackgasse aus der sie nur durch einen
                //              Neustart befreit werden kann.

                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCommonStorages, replikationsStatus.repStatus.neu, this.repGuid); // this muss auch im constructor oder unschönerweise im AfterConstruction angegeben werden
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCommonStorages, replikationsStatus.repStatus.bearbeitet, this.repGuid);
            }
            base.OnSaving();
        }


        protected override void OnDeleting() 
        {
            // Unlike the save path, this call also passes the current Session.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCommonStorages, replikationsStatus.repStatus.geloescht, this.repGuid, this.Session); // this muss auch im constructor oder unschönerweise im AfterConstruction angegeben werden

            base.OnDeleting();
        }

        /// <summary>
        /// Size(38) gives room for a guid string; the index supports lookups by guid during
        /// replication.
        /// </summary>
        [Size(38)]
        [Indexed()]
        [DisplayName("Guid")]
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


        /// <summary>
        /// Reads or writes any persistent member by its XPO name through class metadata rather than
        /// a compiled property, so the name must match a mapped member.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                return ((XPBaseObject)this).ClassInfo.GetMember(propertyName).GetValue(this);
            }

            set
            {
                ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }

        [DisplayName("Ist aktiv")]
        public bool isActive
        {
            get
            {
                return _IsActive;
            }

            set
            {
                SetPropertyValue("isActive", ref _IsActive, value);
            }
        }

        [Size(255)]
        [DisplayName("Beschreibung")]
        public string Description
        {
            get
            {
                return _Description;
            }

            set
            {
                SetPropertyValue("Description", ref _Description, value);
            }
        }

        [DisplayName("Erstelldatum")]
        public DateTime DateCreated
        {
            get
            {
                return _DateCreated;
            }

            set
            {
                SetPropertyValue("DateCreated", ref _DateCreated, value);
            }
        }

        [DisplayName("Ersteller")]
        [Size(100)]
        public string createdBy
        {
            get
            {
                return _CreatedBy;
            }

            set
            {
                SetPropertyValue("createdBy", ref _CreatedBy, value);
            }
        }

        /// <summary>
        /// Key(true) makes XPO generate the id when the record is first saved, so a new object
        /// carries 0 until then.
        /// </summary>
        [DevExpress.Xpo.Key(true)]
        public int id
        {
            get
            {
                return _Id;
            }

            set
            {
                SetPropertyValue("id", ref _Id, value);
            }

        }

        /// <summary>
        /// Shared by getClassStorage and setClassStorages; each call assigns a fresh formatter
        /// before use, so no state carries over between calls.
        /// </summary>
        BinaryFormatter bformatter;
        #region Class storage


        /// <summary>
        /// Size(-1) maps to an unlimited-length column, and Delayed defers loading the blob until
        /// the getter is first read.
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
        /// Returns the stored list, taken from databaseField when it is given or from ClassStorage
        /// otherwise. If neither holds bytes, the result is a new empty list, never null.
        /// </summary>
        public CustomDataExtensionListWithWorkFlow getClassStorage(byte[] databaseField)
        {
            byte[] handledVal = null;

            if (databaseField == null) handledVal = ClassStorage;
            else handledVal = databaseField;

            CustomDataExtensionListWithWorkFlow valClassstorage = null;
            if (handledVal != null)
            {
                MemoryStream rawStream = new MemoryStream(handledVal);
                rawStream.Position = 0;
                bformatter = new BinaryFormatter();
                // The binder is built around the workflow list type that the first deserialization
                // attempt expects.
                bformatter.Binder = new StoredDataBinder(typeof(CustomDataExtensionListWithWorkFlow));

                try
                {
                    // The first attempt assumes the blob already holds the workflow list.
                    valClassstorage = (CustomDataExtensionListWithWorkFlow)bformatter.Deserialize(rawStream);
                    rawStream.Close();
                }
                catch
                {
                    // The stream is rewound because the failed attempt has already consumed bytes.
                    // If this second read also fails, its exception reaches the caller.
                    rawStream.Position = 0;
                    var defaultList = (CustomDataExtensionList) bformatter.Deserialize(rawStream);

                    valClassstorage = new CustomDataExtensionListWithWorkFlow();
                    foreach (var item in defaultList.data)
                    {
                        // Each old item is copied field by field, and both workflow generators
                        // start at none because the old format has no such settings.
                        var workfList = new CustomDataExtensionsWithWorkflow()
                        {
                            Description = item.Description,
                            isMutliSelectable = item.isMutliSelectable,
                            isRequired = item.isRequired,
                            listItems = item.listItems,
                            orderID = item.orderID,
                            valueType = item.valueType,
                            WorkflowGeneratorOnSave = CustomDataExtensionsWithWorkflow.methodCallsOnSave.none,
                            WorkflowGeneratorPreFetch = CustomDataExtensionsWithWorkflow.methodCallsPreFetch.none,
                            ID = item.ID
                        };

                        valClassstorage.data.Add(workfList);
                    }
                    // Only ClassStorage on this object changes here; the database sees the upgrade
                    // only when the object is saved.
                    setClassStorages(valClassstorage);
                }


            }
            else valClassstorage = new CustomDataExtensionListWithWorkFlow();

            return valClassstorage;
        }

        /// <summary>
        /// Serializes the list into ClassStorage. Any exception is caught and leaves ClassStorage
        /// unchanged, so callers get no sign of a failure.
        /// </summary>
        public void setClassStorages(CustomDataExtensionListWithWorkFlow val)
        {
            try
            {
                MemoryStream rawStream = new MemoryStream();
                this.bformatter = new BinaryFormatter();
                this.bformatter.Serialize(rawStream, val);
                byte[] file = rawStream.GetBuffer();
                rawStream.Close();
                ClassStorage = file;

            }
            catch
            {
            }
        }

        #endregion

        #region Class string
        /// <summary>
        /// Unlimited-length column holding the indented JSON form of the list.
        /// </summary>
        [DevExpress.Xpo.Size(-1)]
        public string JsonClassString { get => jsonClassString; set => SetPropertyValue(nameof(JsonClassString), ref jsonClassString, value); }


        /// <summary>
        /// On a serialization exception the JSON column is set to null rather than keeping the old
        /// text, and the message goes to the console.
        /// </summary>
        public void SetUnitLengthDetailsListJson(CustomDataExtensionListWithWorkFlow detailsList)
        {
            try
            {
                JsonClassString = JsonConvert.SerializeObject(detailsList, Formatting.Indented);
            }
            catch (Exception e)
            {
                JsonClassString = null;
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Returns a new empty list both when no JSON is stored and when parsing fails, so callers
        /// cannot tell these cases apart from an empty stored list.
        /// </summary>
        public CustomDataExtensionListWithWorkFlow GetUnitLengthDetailsListJson()
        {
            if (!string.IsNullOrEmpty(JsonClassString))
            {
                try
                {
                    return JsonConvert.DeserializeObject<CustomDataExtensionListWithWorkFlow>(JsonClassString);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            return new CustomDataExtensionListWithWorkFlow();
        }
        #endregion

        public tblCommonStorages(Session session) : base(session) { }
        /// <summary>
        /// Binds the object to XPO's default session, for code that has no session of its own.
        /// </summary>
        public tblCommonStorages() : base(Session.DefaultSession) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

    }

}
