/*
 * Persists one e-mail as an XPO object: addresses, subject, dates, flags, processing state, links
 * to projects and participants, and the raw message as a compressed byte array. setOrignalMessage
 * writes a MailBee MailMessage to a temporary XML file under the assembly's documents folder. It
 * reads that file back into a memory stream and stores the compressed bytes in Originalmessage.
 * getOriginalMessage reverses the path: it decompresses, deserializes a MemoryStream with a
 * restricted BinaryFormatter, writes it to a second temporary file and loads a new MailMessage
 * from it. Both methods keep their result in mailMessage, which is a plain field with no change
 * notification.
 */
using System;
using System.ComponentModel;
using DevExpress.Xpo;
using Itenso.TimePeriod;
using DevExpress.XtraScheduler;
using MailBee.Mime;
using System.IO;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace K3Daten
{
    public class tblEMails : XPCustomObject
    {
        private string toDoAssignement;
        bool _IsUnread;
       
        public void ToggleRead()
        {
            
        }

        [DisplayName("Ist ungelesen")]
        public bool IsUnread
        {
            get
            {
                return _IsUnread;
            }
            set
            {
                // SetPropertyValue stores the value and raises XPO's change notification under the
                // name "IsUnread", so the object is marked as modified for the next save.
                SetPropertyValue("IsUnread", ref _IsUnread, value);
            }
        }

        string _BCC;
        /// <summary>
        /// Size sets the column length for the BCC list to 1000 characters, wider than the 500 used
        /// for From and To.
        /// </summary>
        [Size(1000)]
        public string BCC
        {
            get
            {
                return _BCC;
            }
            set 
            {
                SetPropertyValue("BCC", ref _BCC, value);
            }
        }

        string _CC;
        [Size(1000)]
        public string CC
        {
            get
            {
                return _CC;
            }
            set
            {
                SetPropertyValue("CC", ref _CC, value);
            }
        }


        bool _HasAttachments;
        [DisplayName("Besitzt Anhänge")]
        public bool hasAttachments
        {
            get
            {
                return _HasAttachments;
            }
            set
            {
                SetPropertyValue("hasAttachments", ref _HasAttachments, value);
            }
        }
        

        DateTime _Date;
        [DisplayName("Datum")]
        public System.DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                SetPropertyValue("Date", ref _Date, value);
            }
        }

        DateTime _DateReceived;
        [DisplayName("Empfangsdatum")]
        public System.DateTime DateReceived
        {
            get
            {
                return _DateReceived;
            }
            set
            {
                SetPropertyValue("DateReceived", ref _DateReceived, value);
            }
        }


        string _Flags;
        [DisplayName("Flags")]
        public string Flags
        {
            get
            {
                return _Flags;
            }
            set
            {
                SetPropertyValue("Flags", ref _Flags, value);
            }
        }

        string _From;
        [DisplayName("Absender")]
        [Size(500)]
        public string From
        {
            get
            {
                return _From;
            }
            set 
            {
                SetPropertyValue("From", ref _From, value);
            }
        }


        bool _IsValid;
        [DisplayName("Ist valide")]
        public bool isValid
        {
            get
            {
                return _IsValid;
            }
            set 
            {
                SetPropertyValue("isValid", ref _IsValid, value);
            }
        }

        string _MessageID;
        [DisplayName("Nachricht ID")]
        [Size(100)]
        public string MessageID
        {
            get
            {
                return _MessageID;
            }
            set 
            {
                SetPropertyValue("MessageID", ref _MessageID, value);
            }
        }

        int _MessageNumber;
        [DisplayName("Nachrichtennummer")]
        public int MessageNumber
        {
            get
            {
                return _MessageNumber;
            }
            set 
            {
                SetPropertyValue("MessageNumber", ref _MessageNumber, value);
            }
        }

        string _Subject;
        [DisplayName("Thema")]
        [Size(500)]
        public string Subject
        {
            get
            {
                return _Subject;
            }
            set{
                SetPropertyValue("Subject",ref  _Subject, value);
            }
        }

        string _To;
        [DisplayName("Empfänger")]
        [Size(500)]
        public string To
        {
            get
            {
                return _To;
            }
            set 
            {
                SetPropertyValue("To", ref _To, value);
            }
        }


        int _InternID;
        /// <summary>
        /// Key(true) makes internID the primary key and lets XPO generate its value, so callers do
        /// not set it for new records.
        /// </summary>
        [Key(true)]
        public int internID
        {
            get
            {
                return _InternID;
            }
            set 
            {
                SetPropertyValue("internID", ref _InternID, value);
            }
        }

        string _UID;
        [Size(100)]
       
        public string UID
        {
            get
            {
                return _UID;
            }
            set
            {
                SetPropertyValue("UID", ref _UID, value);
            }
        }

        /// <summary>
        /// Held only in memory and not written through SetPropertyValue; it is filled by
        /// setOrignalMessage or getOriginalMessage and is empty on an object freshly loaded from
        /// the database.
        /// </summary>
        MailMessage _MailMessage;

        byte[] _Originalmessage;
        [DisplayName("Original Nachricht als ByteArray")]
        [DelayedAttribute]
        public byte[] Originalmessage
        {
            get
            {
               // Delayed properties go through GetDelayedPropertyValue and SetDelayedPropertyValue
               // and not through a backing field; the field _Originalmessage above is not read by
               // this property.
               return  GetDelayedPropertyValue<byte[]>("Originalmessage");
            }
            set 
            {
                SetDelayedPropertyValue<byte[]>("Originalmessage", value);
            }
        }
        [DisplayName("Nachricht als MailMessage")]
       public MailMessage mailMessage
        {
            get 
            {
                return _MailMessage;
            }
            set 
            {
                _MailMessage = value;
            }
        }
        /// <summary>
        /// Stores email in both forms: compressed bytes in Originalmessage for the database and the
        /// object itself in mailMessage for immediate use.
        /// </summary>
        public void setOrignalMessage(MailMessage email)
        {
            string tempFile = Path.Combine(streamHelper.AssemblyDirectory,  "documents\\msg.xml");
            // Any exception from SaveMessage is swallowed, and Serialize then writes to the same
            // path, so the content read back comes from the serialized form of the message.
            try
            {
                email.SaveMessage(tempFile);
            }
            catch { }
            
             email.Serialize(tempFile);
             MemoryStream ms = new MemoryStream();
             ms = streamHelper.CreateMemoryStream(tempFile);
           

            // The stream built from the file is compressed by streamHelper, and the result goes
            // through the delayed setter so the blob is saved with the object.
            Originalmessage = streamHelper.convertToCompressedByte(ms);


            this.mailMessage = email;
            // The stream is closed only after its bytes have been compressed and stored.
            ms.Close();
        }

       

        /// <summary>
        /// Rebuilds mailMessage from Originalmessage and returns nothing; callers read mailMessage
        /// afterwards. Originalmessage must hold bytes written by setOrignalMessage; if it is null,
        /// constructing the MemoryStream throws.
        /// </summary>
        public void getOriginalMessage()
        {
           
            System.Runtime.Serialization.IFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // The binder limits deserialization to MemoryStream, so a payload whose root is
            // another type fails with a SerializationException rather than creating that type.
            serializer.Binder = new MemoryStreamBinder();
            using (MemoryStream ms = new MemoryStream(Originalmessage))
            {
                ms.Position = 0;


                // The decompressed bytes are read as a BinaryFormatter payload whose root must be
                // a MemoryStream; the cast throws otherwise.
                using (MemoryStream filestream = (MemoryStream)serializer.Deserialize(new MemoryStream(streamHelper.Decompress(ms))))
                {
                    // The deserialized stream is rewound so the whole content is written to the
                    // file, not just what follows its stored position.
                    filestream.Position = 0;
                    string tempFile = Path.Combine(streamHelper.AssemblyDirectory, "documents\\msgOut.xml");
                    // An earlier output file is removed before the new content is written to the
                    // same fixed path.
                    if (File.Exists(tempFile)) File.Delete(tempFile);

                    streamHelper.ConvertMemoryStreamToFileStream_1(filestream, tempFile);

                    MailMessage msg = new MailMessage();
                    // MailBee loads the message from the XML file just written, and the new
                    // instance replaces whatever mailMessage held.
                    msg.Deserialize(tempFile);
                    this.mailMessage = msg;
                    filestream.Close();
                }
                ms.Close();
            }
        }

        /// <summary>
        /// Used only by getOriginalMessage. BindToType accepts exactly the full name of
        /// MemoryStream; any other type name throws, with the name in the message.
        /// </summary>
        private sealed class MemoryStreamBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(MemoryStream).FullName)
                    return typeof(MemoryStream);
                throw new System.Runtime.Serialization.SerializationException("Unerwarteter Typ: " + typeName);
            }
        }

        string _mailAccount;
        [DisplayName("Email Konto")]
        [Size(100)]
        public string mailAccount
        {
            get
            {
                return _mailAccount;
            }
            set
            {
               SetPropertyValue("mailAccount", ref _mailAccount, value);
            }
        }

        string _FullPathName;
        [DisplayName("vollständiger Pfad")]
        [Size(150)]
        public string fullPathName
        {
            get
            {
                return _FullPathName;
            }
            set
            {
                SetPropertyValue("fullPathName", ref _FullPathName, value);
            }
        }

        string _PathName;
        [DisplayName("Pfad")]
        [Size(150)]
        public string pathName
        {
            get
            {
                return _PathName;
            }
            set
            {
                SetPropertyValue("pathName", ref _PathName, value);
            }
        }

        string processedBy;
        [DisplayName("verarbeitet von")]
        [Size(150)]
        public string ProcessedBy
        {
            get => processedBy;
            set => SetPropertyValue(nameof(ProcessedBy), ref processedBy, value);
        }

        bool isProcessed;
        [DisplayName("wurde verarbeitet")]
        public bool IsProcessed
        {
            get => isProcessed;
            set => SetPropertyValue(nameof(IsProcessed), ref isProcessed, value);
        }

        tblTeilnehmer attachedTo;
        [DisplayName("verbunden mit Teilnehmer")]
        public tblTeilnehmer AttachedTo
        {
            get => attachedTo;
            set => SetPropertyValue<tblTeilnehmer>(nameof(AttachedTo), ref attachedTo, value);
        }

        [DisplayName("To Do Zuweisung")]
        [Size(SizeAttribute.Unlimited)]
        public string ToDoAssignement
        {
            get => toDoAssignement;
            set => SetPropertyValue("ToDoAssignement", ref toDoAssignement, value);
        }


        /// <summary>
        /// The association name must match the one used on the ProjectBaseTemplate side; XPO links
        /// the two ends by this string and fills the collection lazily through GetCollection.
        /// </summary>
        [Association("AttachedProjectsEMails")]
        [DisplayName("Referenz zu AttachedProjects")]
        public XPCollection<ProjectBaseTemplate> AttachedProjectEMail
        {
            get { return GetCollection<ProjectBaseTemplate>("AttachedProjectEMail"); }
        }

        /// <summary>
        /// A second many-style link to participants, separate from the single reference in
        /// AttachedTo.
        /// </summary>
        [Association("ToDosEMailAssignedTo")]
        [DisplayName("Referenz zu ToDos Teilnehmer")]
        public XPCollection<tblTeilnehmer> ToDoEMailAssignedTo
        {
            get { return GetCollection<tblTeilnehmer>("ToDoEMailAssignedTo"); }
        }

        /// <summary>
        /// Records what the e-mail was turned into (project, task, note, partly, or nothing); the
        /// LocalizedEnumDescription attributes supply the German display text.
        /// </summary>
        public enum UmgewandeltTyp
        {
            [LocalizedEnumDescription("nicht gewandelt")]
            NichtGewandelt,
            [LocalizedEnumDescription("In Projekt gewandelt")]
            InProjektgewandelt,
            [LocalizedEnumDescription("In Task gewandelt")]
            InTaskGewandelt,
            [LocalizedEnumDescription("teilgewandelt")]
            Teilgewandelt,
            [LocalizedEnumDescription("In Notiz gewandelt")]
            InNotizGewandelt
        }

       tblEMails.UmgewandeltTyp _umwandlung;
        /// <summary>
        /// Defaults to NichtGewandelt, the first enum value, on new objects, because the field
        /// starts at zero.
        /// </summary>
        public tblEMails.UmgewandeltTyp Umwandlung
        {
            get { return _umwandlung; }
            set { SetPropertyValue<tblEMails.UmgewandeltTyp>("Umwandlung", ref _umwandlung, value); }
        }
        public tblEMails(Session session) : base(session) { }
        /// <summary>
        /// Without a session argument the object is bound to Session.DefaultSession, so it is saved
        /// through the default data layer.
        /// </summary>
        public tblEMails() : base(Session.DefaultSession) { }
        /// <summary>
        /// Constructor with class metadata, for XPO to create instances from a given XPClassInfo.
        /// </summary>
        protected tblEMails(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo)
        { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }


    }
}
