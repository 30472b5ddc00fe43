/*
 * Persisted storage entry for templates, configurations and other files, kept as two delayed
 * binary columns plus RTF text and descriptive fields. Rows are found through the indexed DocName,
 * docExt and repGuid columns and can be tied to a user, a version number, a language and a
 * document type. Unlike centralGeneratedDocuments it has no save or delete hooks, so it writes no
 * replication entries and leaves repGuid to its callers.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Zentrale Ablage für Vorlagen, Konfigurationen und andere Dokumente, gefunden über DocName oder docExt.
    /// </summary>
    public class centralStorageEngine : XPCustomObject
    {
        public centralStorageEngine(Session session) : base(session) { }
        public centralStorageEngine() : base(Session.DefaultSession) { }

        private int fcentralStorageID;
        [Key(true)]
        public int centralStorageID
        {
            get { return fcentralStorageID; }
            set { SetPropertyValue<int>(nameof(centralStorageID), ref fcentralStorageID, value); }
        }

        private string frepGuid;
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get { return frepGuid; }
            set { SetPropertyValue<string>(nameof(repGuid), ref frepGuid, value); }
        }

        /// <summary>
        /// doc and docBytes are separate delayed blobs; each one loads on its own first read, so
        /// touching one does not fetch the other.
        /// </summary>
        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] doc
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(doc)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(doc), value); }
        }

        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] docBytes
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(docBytes)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(docBytes), value); }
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
        /// <summary>
        /// Indexed here, unlike DocName in centralGeneratedDocuments, which speeds up queries that
        /// filter on the name.
        /// </summary>
        [Size(250)]
        [Indexed]
        public string DocName
        {
            get { return fDocName; }
            set { SetPropertyValue<string>(nameof(DocName), ref fDocName, value); }
        }

        /// <summary>
        /// Reuses centralGeneratedDocuments.documentType and is stored as its integer value, so
        /// reordering that enum also changes the meaning of rows here.
        /// </summary>
        private centralGeneratedDocuments.documentType fDocumentType;
        public centralGeneratedDocuments.documentType DocumentType
        {
            get { return fDocumentType; }
            set { SetPropertyValue<centralGeneratedDocuments.documentType>(nameof(DocumentType), ref fDocumentType, value); }
        }

        /// <summary>
        /// VersionsID and UserID default to 0 for new rows; no relation is declared, so they are
        /// plain numbers that callers must keep valid.
        /// </summary>
        private int fVersionsID;
        public int VersionsID
        {
            get { return fVersionsID; }
            set { SetPropertyValue<int>(nameof(VersionsID), ref fVersionsID, value); }
        }

        private int fUserID;
        public int UserID
        {
            get { return fUserID; }
            set { SetPropertyValue<int>(nameof(UserID), ref fUserID, value); }
        }

        private bool fisStartAnsicht;
        public bool isStartAnsicht
        {
            get { return fisStartAnsicht; }
            set { SetPropertyValue<bool>(nameof(isStartAnsicht), ref fisStartAnsicht, value); }
        }

        /// <summary>
        /// Stored as the integer of languageChoise.languages; a new row gets that enum's zero
        /// value.
        /// </summary>
        private languageChoise.languages fAssignedLanguage;
        public languageChoise.languages AssignedLanguage
        {
            get { return fAssignedLanguage; }
            set { SetPropertyValue<languageChoise.languages>(nameof(AssignedLanguage), ref fAssignedLanguage, value); }
        }

        private bool fuseScriptDocsFromCourseDefinitionAsMailAttachement;
        public bool useScriptDocsFromCourseDefinitionAsMailAttachement
        {
            get { return fuseScriptDocsFromCourseDefinitionAsMailAttachement; }
            set { SetPropertyValue<bool>(nameof(useScriptDocsFromCourseDefinitionAsMailAttachement), ref fuseScriptDocsFromCourseDefinitionAsMailAttachement, value); }
        }
    }
}
