/*
 * Persisted document belonging to a participant record, with its content as a delayed binary
 * column plus RTF text, name, extension, date, type and course binding. Saving first makes sure
 * repGuid holds a value and then writes a replication entry for it, marked new on the first save
 * and edited afterwards; deleting writes a deleted entry with the same repGuid. The document can
 * also be linked to further participants, offers and project entries through three association
 * collections.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Dokument eines Teilnehmers (Rechnung, Mahnung, Angebot, privates Dokument ...), gepackt in doc gespeichert.
    /// </summary>
    public class centralGeneratedDocuments : XPCustomObject
    {
        public centralGeneratedDocuments(Session session) : base(session) { }
        public centralGeneratedDocuments() : base(Session.DefaultSession) { }

        protected override void OnSaving()
        {
            // Filled only when empty, so later saves and the delete entry keep the same
            // replication key.
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();

            // IsNewObject is still true while the first commit runs OnSaving, so that save is
            // logged as neu and every later one as bearbeitet.
            if (Session.IsNewObject(this))
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.centralGeneratedDocuments, replikationsStatus.repStatus.neu, repGuid, Session);
            else
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.centralGeneratedDocuments, replikationsStatus.repStatus.bearbeitet, repGuid, Session);
            base.OnSaving();
        }

        protected override void OnDeleting()
        {
            // Logged before base.OnDeleting with the stored repGuid, so the entry carries the same
            // key that was used when the document was saved.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.centralGeneratedDocuments, replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();
        }

        private int fcentralStorageID;
        /// <summary>
        /// Key(true) lets XPO generate the integer key when the row is inserted.
        /// </summary>
        [Key(true)]
        public int centralStorageID
        {
            get { return fcentralStorageID; }
            set { SetPropertyValue<int>(nameof(centralStorageID), ref fcentralStorageID, value); }
        }

        private string frepGuid;
        /// <summary>
        /// 38 characters leave room for a Guid string in braces (36 without); the index serves
        /// lookups by replication key.
        /// </summary>
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get { return frepGuid; }
            set { SetPropertyValue<string>(nameof(repGuid), ref frepGuid, value); }
        }

        /// <summary>
        /// Delayed: the document bytes load only when this getter is first used, so reading lists
        /// of documents does not pull in every file.
        /// </summary>
        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] doc
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(doc)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(doc), value); }
        }

        private string fRtfText;
        [Size(SizeAttribute.Unlimited)]
        public string RtfText
        {
            get { return fRtfText; }
            set { SetPropertyValue<string>(nameof(RtfText), ref fRtfText, value); }
        }

        private string fdocExt;
        [Indexed]
        public string docExt
        {
            get { return fdocExt; }
            set { SetPropertyValue<string>(nameof(docExt), ref fdocExt, value); }
        }

        private string ftopic;
        [Size(SizeAttribute.Unlimited)]
        public string topic
        {
            get { return ftopic; }
            set { SetPropertyValue<string>(nameof(topic), ref ftopic, value); }
        }

        private string fDocName;
        [Size(250)]
        public string DocName
        {
            get { return fDocName; }
            set { SetPropertyValue<string>(nameof(DocName), ref fDocName, value); }
        }

        private DateTime fdocDate;
        [Indexed]
        public DateTime docDate
        {
            get { return fdocDate; }
            set { SetPropertyValue<DateTime>(nameof(docDate), ref fdocDate, value); }
        }

        private DateTime fLastSaving;
        public DateTime LastSaving
        {
            get { return fLastSaving; }
            set { SetPropertyValue<DateTime>(nameof(LastSaving), ref fLastSaving, value); }
        }

        private string fCreator;
        public string Creator
        {
            get { return fCreator; }
            set { SetPropertyValue<string>(nameof(Creator), ref fCreator, value); }
        }

        /// <summary>
        /// XPO stores this as the enum's integer value, so the members of documentType must keep
        /// their order; a new row defaults to privat.
        /// </summary>
        private documentType fDocumentType;
        public documentType DocumentType
        {
            get { return fDocumentType; }
            set { SetPropertyValue<documentType>(nameof(DocumentType), ref fDocumentType, value); }
        }

        private bool fisBoundToCourse;
        public bool isBoundToCourse
        {
            get { return fisBoundToCourse; }
            set { SetPropertyValue<bool>(nameof(isBoundToCourse), ref fisBoundToCourse, value); }
        }

        /// <summary>
        /// isBoundToCourse, boundToCourse and boundToSingleCourseGuid are independent columns;
        /// nothing in this class keeps them consistent.
        /// </summary>
        private string fboundToCourse;
        public string boundToCourse
        {
            get { return fboundToCourse; }
            set { SetPropertyValue<string>(nameof(boundToCourse), ref fboundToCourse, value); }
        }

        private string fboundToSingleCourseGuid;
        [Size(38)]
        public string boundToSingleCourseGuid
        {
            get { return fboundToSingleCourseGuid; }
            set { SetPropertyValue<string>(nameof(boundToSingleCourseGuid), ref fboundToSingleCourseGuid, value); }
        }

        /// <summary>
        /// One end of the TeilnehmerGeneratedDocuments association; the name must match the
        /// attribute on the opposite end in tblTeilnehmer.
        /// </summary>
        private tblTeilnehmer fRefTotblTeilnehmerGD;
        [Association("TeilnehmerGeneratedDocuments")]
        public tblTeilnehmer RefTotblTeilnehmerGD
        {
            get { return fRefTotblTeilnehmerGD; }
            set { SetPropertyValue<tblTeilnehmer>(nameof(RefTotblTeilnehmerGD), ref fRefTotblTeilnehmerGD, value); }
        }

        /// <summary>
        /// Each association name must match its counterpart in tblTeilnehmer, tblOffersToConfirm or
        /// ProjectBaseTemplate; GetCollection loads the items through this object's session.
        /// </summary>
        [Association("CentralAttachedDocument")]
        public XPCollection<tblTeilnehmer> CentralAttachedDocument
        {
            get { return GetCollection<tblTeilnehmer>(nameof(CentralAttachedDocument)); }
        }

        [Association("AttachedOffersDocs")]
        public XPCollection<tblOffersToConfirm> AttachedOfferDocs
        {
            get { return GetCollection<tblOffersToConfirm>(nameof(AttachedOfferDocs)); }
        }

        [Association("AttachedProjectsDocs")]
        public XPCollection<ProjectBaseTemplate> AttachedProjects
        {
            get { return GetCollection<ProjectBaseTemplate>(nameof(AttachedProjects)); }
        }


        /// <summary>
        /// Art des Dokuments.
        /// </summary>
        public enum documentType
        {
            /// <summary>
            /// New members must go at the end to keep existing stored values valid;
            /// centralStorageEngine stores this enum as well.
            /// </summary>
            privat,
            Rechnung,
            RechnungIntern,
            Gutschrift,
            GutschriftIntern,
            Mahnung,
            Offer,
            Marketing_Tool_Export_Configuration
        }
    }
}
