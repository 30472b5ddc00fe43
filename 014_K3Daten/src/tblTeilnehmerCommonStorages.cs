/*
 * Persists, through DevExpress XPO, a record linked to a tblTeilnehmer that holds a
 * CustomDataExtensionListWithWorkFlow in two forms: a binary-serialized blob in ClassStorage and
 * an indented JSON string in ClassStorageJsonText. Each form has its own writer and reader, and
 * the readers return a new empty list when nothing is stored. Saving and deleting report repGuid
 * with a status to streamHelper.setReplikationsEintraege. On save, repGuid is assigned before that
 * call, so the save entry carries a key.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using System.Reflection;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace K3Daten
{
    public class tblTeilnehmerCommonStorages : XPCustomObject
    {
        string _RepGuid;
        K3Daten.tblTeilnehmer fRefTotblTeilnehmer;
        int _Id;
        string _CreatedBy;
        DateTime _DateCreated;
        string _Description;

        /// <summary>
        /// Gives generic by-name access to persistent members through XPO's ClassInfo metadata, for
        /// example this["Description"], so callers need not know the concrete property.
        /// </summary>
        public object this[string propertyName]
        {
            get { return ClassInfo.GetMember(propertyName).GetValue(this); }
            set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }

        protected override void OnSaving()
        {
            /* Replikationsdaten */
            if (string.IsNullOrEmpty(repGuid)) repGuid = streamHelper.getGuid();
            // IsNewObject tells a first insert (neu) from an edit of an already stored row
            // (bearbeitet); the entry is written before base.OnSaving runs.
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTeilnehmerCommonStorages, replikationsStatus.repStatus.neu, this.repGuid, null);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTeilnehmerCommonStorages, replikationsStatus.repStatus.bearbeitet, this.repGuid, null);

            }
            base.OnSaving();
        }

        protected override void OnDeleting()
        {
            // Deletion reports the status geloescht and, unlike the save path, hands the current
            // Session to the replication call.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTeilnehmerCommonStorages, replikationsStatus.repStatus.geloescht, this.repGuid, this.Session);
            base.OnDeleting();
        }

        /// <summary>
        /// Indexed because the record is located by its replication key.
        /// </summary>
        [Size(38), Indexed]
        public string repGuid
        {
            get { return _RepGuid; }
            set { SetPropertyValue("repGuid", ref _RepGuid, value); }
        }
        /// <summary>
        /// XPO pairs this reference with the member that carries the same association name, so
        /// setting it places the record under that participant.
        /// </summary>
        [System.ComponentModel.DisplayName("Referenz zu Teilnehmer")]
        [Association("CommonStorages")]
        public K3Daten.tblTeilnehmer RefTotblTeilnehmer
        {
            get { return fRefTotblTeilnehmer; }
            set { SetPropertyValue<K3Daten.tblTeilnehmer>("RefTotblTeilnehmer", ref fRefTotblTeilnehmer, value); }
        }
        [System.ComponentModel.DisplayName("Beschreibung")]
        [Size(150)]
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

        [System.ComponentModel.DisplayName("Erstelldatum")]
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

        [Size(100)]
        [System.ComponentModel.DisplayName("Ersteller")]
        public String createdBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this.SetPropertyValue("createdBy", ref this._CreatedBy, value);
            }
        }


        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [Key(true)]
        public int id
        {
            get
            {
                return _Id;
            }
            set
            {
                SetPropertyValue("id", ref this._Id, value);
            }
        }


        /// <summary>
        /// Delayed loading means the blob is fetched only when ClassStorage is first read, so
        /// loading records without touching it skips the binary data.
        /// </summary>
        [Size(SizeAttribute.Unlimited), DelayedAttribute]
        public byte[] ClassStorage
        {
            get
            {
                return GetDelayedPropertyValue<byte[]>("ClassStorage");
            }
            set
            {
                SetDelayedPropertyValue("ClassStorage", value);
            }
        }
        /// <summary>
        /// Reads the objects from the given binary field, or from ClassStorage if none is given
        /// </summary>
        /// <param name="databaseField">binary data to read; null uses ClassStorage</param>
        public K3Daten.CustomDataExtensionListWithWorkFlow getClassStorage(byte[] databaseField)
        {
            // A non-null databaseField takes precedence over the stored blob, so bytes obtained
            // elsewhere can be read through the same binder.
            byte[] data = null;
            if (databaseField == null) data = this.ClassStorage;
            else data = databaseField;

            if (data != null)
            {
                System.IO.MemoryStream storageStream =
                new System.IO.MemoryStream(data);
                storageStream.Position = 0;
                bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // Type resolution during deserialization goes through StoredDataBinder, which is
                // constructed with the target list type.
                bformatter.Binder = new StoredDataBinder(typeof(CustomDataExtensionListWithWorkFlow));
                K3Daten.CustomDataExtensionListWithWorkFlow result = (K3Daten.CustomDataExtensionListWithWorkFlow)bformatter.Deserialize(storageStream);
                storageStream.Close();
                return result;
            }
            else
            {
                // With no bytes, as on a freshly created record, an empty list is returned instead
                // of null.
                return new CustomDataExtensionListWithWorkFlow();
            }
        }
        /// <summary>
        /// Reassigned in each call of the binary reader and writer, so no formatter state carries
        /// over between calls.
        /// </summary>
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bformatter;

        public void setClassStorages(K3Daten.CustomDataExtensionListWithWorkFlow val)
        {
            // Any exception during serialization is swallowed and leaves ClassStorage unchanged.
            try
            {
                MemoryStream storageImageStream = new MemoryStream();
                bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bformatter.Serialize(storageImageStream, val);
                byte[] davImg = storageImageStream.GetBuffer();
                storageImageStream.Close();
                // Assigning through the property routes the bytes into SetDelayedPropertyValue, so
                // XPO tracks the change for the next commit.
                ClassStorage = davImg;

            }
            catch
            {
                // error in setting IMage
            }
        }
        #region JsonText
        /// <summary>
        /// Backing field for the JSON form; the unlimited size on the property keeps the indented
        /// text from being cut to a fixed column length.
        /// </summary>
        string classStorageJsonText;
        [Size(SizeAttribute.Unlimited)]
        /// <summary>
        /// menge mit Details im JSON Format
        /// </summary>
        public string ClassStorageJsonText
        {
            get => classStorageJsonText;
            set => SetPropertyValue("ClassStorageJsonText", ref classStorageJsonText, value);
        }

        /// <summary>
        /// Übernahme in JsonFormat
        /// </summary>
        /// <param name="dataExtensionListWithWorkFlow"></param>
        public void SetClassStorageJsonText(CustomDataExtensionListWithWorkFlow dataExtensionListWithWorkFlow)
        {
            try
            {
                // Indented output keeps the stored text readable; if serialization throws, the
                // property is set to null, and the reader then yields an empty list.
                ClassStorageJsonText = Newtonsoft.Json.JsonConvert.SerializeObject(dataExtensionListWithWorkFlow,
                        Newtonsoft.Json.Formatting.Indented);

            }
            catch (Exception ex)
            {
                ClassStorageJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// gibt alle Detaileinträge als CustomDataExtensionListWithWorkFlow zurück
        /// </summary>
        public CustomDataExtensionListWithWorkFlow GetClassStorageJsonText
        {
            get
            {
                // Null or empty text, and text that fails to parse, both end in a new empty list;
                // parse errors are only written to the console.
                if (!string.IsNullOrEmpty(ClassStorageJsonText))
                {
                    try
                    {
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<CustomDataExtensionListWithWorkFlow>(ClassStorageJsonText);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
                return new CustomDataExtensionListWithWorkFlow();
            }
        }
        #endregion

        /// <summary>
        /// The session constructor binds the object to a given session or unit of work; the
        /// parameterless one uses Session.DefaultSession.
        /// </summary>
        public tblTeilnehmerCommonStorages(Session session) : base(session) { }
        public tblTeilnehmerCommonStorages() : base(Session.DefaultSession) { }
        /// <summary>
        /// No defaults are assigned here, so DateCreated keeps the DateTime default and createdBy
        /// stays null until set.
        /// </summary>
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

    
}
