/*
 * Persistent XPO record for a document attached to a Personalakte. It holds the file bytes, RTF
 * text, an e-mail body, the extension, topic, name, date, creator, an editable flag and a repGuid
 * string. Each document belongs to one Personalakte through the PersonalAkteDokumente association.
 * Its key, centralStorageID, comes from streamHelper.getGuid on creation. OnSaved and OnDeleting
 * pass that key with neu, bearbeitet or geloescht to streamHelper.setReplikationsEintraege.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    public class personalAkteDokumente : XPCustomObject
    {

        #region KeepFromConvert

        /// <summary>
        /// NonPersistent, so Selected lives only in memory, is never written to the database, and
        /// is false again after a reload.
        /// </summary>
        [NonPersistent()]
        public bool Selected { get { return _Selected; } set { _Selected = value; } }

        string _LocationRepGuid;
        int _LocationID;
        bool _IsBoundToLocation;
        bool _UseScriptAsEMailAttachement;
        bool _Selected;
        int _IsAttachedToDocId;
        bool _IsAttachment;

        #endregion


        Guid fID;
        [Key(true)]
        public Guid centralStorageID
        {
            get
            {
                return fID;
            }
            set
            {
                SetPropertyValue("centralStorageID", ref fID, value);
            }
        }

        /// <summary>
        /// Delayed, so the document bytes are fetched only on first read and queries over many
        /// documents skip them.
        /// </summary>
        [DelayedAttribute()]
        public byte[] doc
        {
            get
            {
                return GetDelayedPropertyValue<byte[]>("doc");
            }
            set
            {
                SetDelayedPropertyValue("doc", value);
            }
        }

        private string fRtfText;
        /// <summary>
        /// Unlimited size lets the RTF text exceed any fixed column length; the same holds for
        /// eMailBody and topic.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string RtfText
        {
            get
            {
                return fRtfText;
            }
            set
            {
                SetPropertyValue("RtfText", ref fRtfText, value);
            }
        }

        string feMailBody;
        [Size(SizeAttribute.Unlimited)]
        public string eMailBody
        {
            get
            {
                return feMailBody;
            }
            set
            {
                SetPropertyValue("eMailBody", ref feMailBody, value);
            }
        }

        string fDocExt;
        /// <summary>
        /// Indexed creates a database index on the column, which helps filtering and sorting by
        /// extension.
        /// </summary>
        [Indexed()]
        public string docExt
        {
            get
            {
                return fDocExt;
            }
            set
            {
                SetPropertyValue("docExt", ref fDocExt, value);
            }
        }


        string fTopic;
        [Size(SizeAttribute.Unlimited)]
        public string topic
        {
            get
            {
                return fTopic;
            }
            set
            {
                SetPropertyValue("topic", ref fTopic, value);
            }
        }



        #region Documentname
        string fDocName;
        /// <summary>
        /// Size(250) caps the stored name at 250 characters.
        /// </summary>
        [Size(250)]
        public string DocName
        {
            get
            {
                return fDocName;
            }
            set
            {
                SetPropertyValue("DocName", ref fDocName, value);
            }

        }
        #endregion
        #region docDate
        DateTime fdocDate;
        /// <summary>
        /// Indexed, like docExt, so lookups and sorting by date can use a database index. An unset
        /// date is DateTime.MinValue.
        /// </summary>
        [Indexed()]
        public DateTime docDate
        {
            get
            {
                return fdocDate;
            }
            set
            {
                SetPropertyValue("docDate", ref fdocDate, value);
            }
        }

        #endregion

        #region Creator

        string fcreator;
        public string Creator
        {
            get
            {
                return fcreator;
            }
            set
            {
                SetPropertyValue("Creator", ref fcreator, value);
            }

        }
        #endregion
        #region RefToDocuments
        Personalakte fRefTotblTeilnehmerGD;
        /// <summary>
        /// Child side of the PersonalAkteDokumente association. Setting it adds the document to
        /// that Personalakte's PersonalAkteDokumente collection.
        /// </summary>
        [Association("PersonalAkteDokumente")]
        public Personalakte PersonalAkteDokumente
        {
            get
            {
                return fRefTotblTeilnehmerGD;
            }
            set
            {
                SetPropertyValue("PersonalAkteDokumente", ref fRefTotblTeilnehmerGD, value);
            }
        }

        #endregion
        /// <summary>
        /// Name-based access to any persistent member through XPO metadata, e.g. this["DocName"].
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

        private bool _IsEditable;
        public bool isEditable
        {
            get { return _IsEditable; }
            set { SetPropertyValue("isEditable", ref _IsEditable, value); }
        }


        #region RepGuid
        private string _RepGuid;
        /// <summary>
        /// Size(38) limits the column length, and Indexed adds a database index for lookups by this
        /// value.
        /// </summary>
        [Size(38), Indexed()]
        public string repGuid
        {
            get { return _RepGuid; }
            set { SetPropertyValue("repGuid", ref _RepGuid, value); }
        }
        #endregion


        /// <summary>
        /// The replication entry is written before base.OnSaved, with neu or bearbeitet chosen by
        /// whether the session still counts the object as new.
        /// </summary>
        protected override void OnSaved()
        {
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.personalAkteDokumente, replikationsStatus.repStatus.neu, centralStorageID.ToString(), null);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.personalAkteDokumente, replikationsStatus.repStatus.bearbeitet, centralStorageID.ToString(), null);
            }
            base.OnSaved();
        }
        /// <summary>
        /// Writes a geloescht replication entry keyed by centralStorageID in this object's session.
        /// </summary>
        protected override void OnDeleting()
        {
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.personalAkteDokumente, replikationsStatus.repStatus.geloescht, centralStorageID.ToString(), this.Session);
        }


        public personalAkteDokumente(Session session) : base(session) { }
        public personalAkteDokumente() : base(Session.DefaultSession) { }
        protected personalAkteDokumente(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }

        /// <summary>
        /// Runs only for new objects, so stored keys are kept. Guid.Parse throws a FormatException
        /// if getGuid returns a string that is not a GUID.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            centralStorageID = Guid.Parse(streamHelper.getGuid());
        }

    }


}
