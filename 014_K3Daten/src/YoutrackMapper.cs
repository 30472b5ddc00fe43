/*
 * Defines XPO persistent classes that store issue data: a YoutrackMapper row per issue with its
 * state, people, counters, timestamps and texts, plus attachment and comment rows linked to it.
 * Each property keeps its value in a private field and writes through SetPropertyValue, which lets
 * XPO track the change. The two named associations tie attachementsOnYoutrack.mapperID and
 * commentsOnYoutrack.mapperID to the attachements and comments collections of YoutrackMapper, so
 * setting mapperID on a child places it in that parent's collection. StateString turns the stored
 * state enum into display text.
 */
using DevExpress.Xpo;

namespace K3Daten
{


    /// <summary>
    /// Persistent issue record; as an XPObject it gets an auto-increment integer Oid as its key, so
    /// the string id property below is plain data and nothing here makes it unique.
    /// </summary>
    public class YoutrackMapper : XPObject
    {
        /// <summary>
        /// The parameterless constructor binds the object to XPO's default session.
        /// </summary>
        public YoutrackMapper()
        {

        }
        /// <summary>
        /// Constructor XPO uses when creating or loading objects in a given session.
        /// </summary>
        public YoutrackMapper(Session session) : base(session)
        { 
        }
        /// <summary>
        /// XPO calls AfterConstruction only for newly created objects, not for ones loaded from
        /// storage, so default values for new rows belong after the base call.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }


        private string _LoggedInUser;
        private string _CustomerSerial;
        private string _Type;
        /// <summary>
        /// Read-only text for the state. Six members get hand-written labels and every other member
        /// falls back to its enum name, so Submitted gives "Submitted" and Teststate2Open gives
        /// "Teststate2Open". Having no setter, it is not stored by XPO and is computed on each
        /// read.
        /// </summary>
        public string StateString
        {
            get
            {
                switch (state)
                {
                    case stateService.InProgress:
                        return "In Progress";
                    case stateService.CantReproduce:
                        return "Can't Reproduce";
                    case stateService.WontFix:
                        return "Won't fix";
                    case stateService.ToDoLater:
                        return "To Do Later";
                    case stateService.ToBeDiscussed:
                        return "To be discussed";
                    case stateService.TestStateOpen:
                        return "Teststate Open";
                    // Covers the twelve members without a case, returning the identifier text
                    // rather than the LocalizedEnumDescription argument.
                    default:
                        return state.ToString();

                }
            }
        }
        private string _StateString;

        /// <summary>
        /// Stored by XPO as the underlying integer, which follows declaration order from Submitted
        /// = 0 to Angebot = 17, so inserting or reordering members changes how existing rows are
        /// read; new members go at the end.
        /// </summary>
        public enum stateService
        {
            [LocalizedEnumDescription("Submitted")]
            Submitted,
            [LocalizedEnumDescription("Open")]
            Open,
            [LocalizedEnumDescription("In Progress")]
            InProgress,
            [LocalizedEnumDescription("To Be Discussed")]
            ToBeDiscussed,
            [LocalizedEnumDescription("Reopended")]
            Reopended,
            [LocalizedEnumDescription("Cant Reproduce")]
            CantReproduce,
            [LocalizedEnumDescription("Duplicate")]
            Duplicate,
            [LocalizedEnumDescription("Fixed")]
            Fixed,
            [LocalizedEnumDescription("WontFix")]
            WontFix,
            [LocalizedEnumDescription("Incomplete")]
            Incomplete,
            [LocalizedEnumDescription("Obsolete")]
            Obsolete,
            [LocalizedEnumDescription("Verified")]
            Verified,
            [LocalizedEnumDescription("New")]
            New,
            [LocalizedEnumDescription("Ready")]
            Ready,
            [LocalizedEnumDescription("To Do Later")]
            ToDoLater,
            [LocalizedEnumDescription("Test State Open")]
            TestStateOpen,
            [LocalizedEnumDescription("Test state 2 Open")]
            Teststate2Open,
            [LocalizedEnumDescription("Angebot")]
            Angebot
        }
        /// <summary>
        /// For a new object the fields keep their defaults until set: state is Submitted (0), the
        /// int counters 0, the DateTime fields DateTime.MinValue and the strings null.
        /// </summary>
        private stateService _State;
        private string _Id;
        private string _ProjectShortName;
        private string _AssigneeName;
        private string _ReporterName;
        private string _UpdaterName;
        private int _CommentsCount;
        private int _NumberInProject;
        private string _Summary;
        private string _Description;
        private System.DateTime _Created;
        private System.DateTime _Updated;
        private int _Votes;
        private System.DateTime _Resolved;
        private string _PermittedGroup;

        /// <summary>
        /// Size(100) limits the column to 100 characters.
        /// </summary>
        [Size(100)]
        public string permittedGroup
        {
            get
            {
                return _PermittedGroup;
            }
            set
            {
                // SetPropertyValue assigns the field and reports the change to XPO so the new
                // value is saved and listeners are notified; the name passed must match the
                // property name, as in every setter of these classes.
                SetPropertyValue("permittedGroup", ref _PermittedGroup, value);
            }
        }

        public System.DateTime resolved
        {
            get
            {
                return _Resolved;
            }
            set
            {
                SetPropertyValue("resolved", ref _Resolved, value);
            }
        }

        public int votes
        {
            get
            {
                return _Votes;
            }
            set
            {
                SetPropertyValue("votes", ref _Votes, value);
            }
        }
        [Size(100)]
        public System.DateTime updated
        {
            get
            {
                return _Updated;
            }
            set
            {
                SetPropertyValue("updated", ref _Updated, value);
            }
        }
        [Size(100)]
        public System.DateTime created
        {
            get
            {
                return _Created;
            }
            set
            {
                SetPropertyValue("created", ref _Created, value);
            }
        }
        /// <summary>
        /// Size(-1) asks for an unlimited-length column, used for the long description and summary
        /// texts.
        /// </summary>
        [Size(-1)]
        public string description
        {
            get
            {
                return _Description;
            }
            set
            {
                SetPropertyValue("description", ref _Description, value);
            }
        }
        [Size(-1)]
        public string summary
        {
            get
            {
                return _Summary;
            }
            set
            {
                SetPropertyValue("summary", ref _Summary, value);
            }
        }
        public int numberInProject
        {
            get
            {
                return _NumberInProject;
            }
            set
            {
                SetPropertyValue("numberInProject", ref _NumberInProject, value);
            }
        }
        public int commentsCount
        {
            get
            {
                return _CommentsCount;
            }
            set
            {
                SetPropertyValue("commentsCount", ref _CommentsCount, value);
            }
        }
        [Size(100)]
        public string updaterName
        {
            get
            {
                return _UpdaterName;
            }
            set
            {
                SetPropertyValue("updaterName", ref _UpdaterName, value);
            }
        }
        [Size(100)]
        public string reporterName
        {
            get
            {
                return _ReporterName;
            }
            set
            {
                SetPropertyValue("reporterName", ref _ReporterName, value);
            }
        }
        [Size(100)]
        public string assigneeName
        {
            get
            {
                return _AssigneeName;
            }
            set
            {
                SetPropertyValue("assigneeName", ref _AssigneeName, value);
            }
        }
        [Size(255)]
        public string projectShortName
        {
            get
            {
                return _ProjectShortName;
            }
            set
            {
                SetPropertyValue("projectShortName", ref _ProjectShortName, value);
            }
        }
        [Size(100)]
        public string id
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
        [Size(100)]
        public stateService state
        {
            get
            {
                return _State;
            }
            set
            {
                SetPropertyValue("state", ref _State, value);
            }
        }
        [Size(100)]
        public string type
        {
            get
            {
                return _Type;
            }
            set
            {
                SetPropertyValue("type", ref _Type, value);
            }
        }
        [Size(100)]
        public string customerSerial
        {
            get
            {
                return _CustomerSerial;
            }
            set
            {
                SetPropertyValue("customerSerial", ref _CustomerSerial, value);
            }
        }
        [Size(100)]
        public string loggedInUser
        {
            get
            {
                return _LoggedInUser;
            }
            set
            {
                SetPropertyValue("loggedInUser", ref _LoggedInUser, value);
            }
        }
        /// <summary>
        /// One side of the "attachements" association: GetCollection must be given the property's
        /// own name, and the name in the Association attribute must equal the one on
        /// attachementsOnYoutrack.mapperID.
        /// </summary>
        [Association("attachements", typeof(attachementsOnYoutrack))]
        public XPCollection<attachementsOnYoutrack> attachements
        {
            get
            {
                return GetCollection<attachementsOnYoutrack>("attachements");
            }
        }
        /// <summary>
        /// Same pattern for comments, paired with commentsOnYoutrack.mapperID through the
        /// "comments" association name.
        /// </summary>
        [Association("comments", typeof(commentsOnYoutrack))]
        public XPCollection<commentsOnYoutrack> comments
        {
            get
            {
                return GetCollection<commentsOnYoutrack>("comments");
            }
        }
    }

    /// <summary>
    /// Attachment row belonging to one YoutrackMapper through mapperID; its own int id is separate
    /// from the XPObject Oid key.
    /// </summary>
    public class attachementsOnYoutrack : XPObject
    {
        private byte[] _Url;
        private int _Id;
        private string _Name;
        private System.DateTime _Created;
        private YoutrackMapper _mapperID;

        /// <summary>
        /// Being protected, this constructor keeps outside code from creating attachments without a
        /// session; the Session constructor is the one to call.
        /// </summary>
        protected attachementsOnYoutrack()
        {

        }

        public attachementsOnYoutrack(Session session) : base(session)
        { 
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        /// <summary>
        /// Reference side of the "attachements" association; assigning a mapper links this
        /// attachment to that mapper's attachements collection, and null unlinks it.
        /// </summary>
        [Association("attachements")]
        public YoutrackMapper mapperID
        {
            get
            {
                return _mapperID;
            }
            set
            {
                SetPropertyValue("mapperID", ref _mapperID, value);
            }
        }

        public System.DateTime created
        {
            get
            {
                return _Created;
            }
            set
            {
                SetPropertyValue("created", ref _Created, value);
            }
        }
        [Size(100)]
        public string name
        {
            get
            {
                return _Name;
            }
            set
            {
                SetPropertyValue("name", ref _Name, value);
            }
        }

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

        public byte[] url
        {
            get
            {
                return _Url;
            }
            set
            {
                SetPropertyValue("url", ref _Url, value);
            }
        }
    }

    /// <summary>
    /// Comment row linked to one YoutrackMapper through mapperID, holding author, creation time and
    /// unlimited-length text.
    /// </summary>
    public class commentsOnYoutrack : XPObject
    {
        private string _Text;
        private System.DateTime _Created;
        private string _Author;
        private YoutrackMapper _mapperID;

        protected commentsOnYoutrack()
        {

        }
        public commentsOnYoutrack(Session session) : base(session)
        { 
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        /// <summary>
        /// Reference side of the "comments" association; its name must equal the one on
        /// YoutrackMapper.comments.
        /// </summary>
        [Association("comments")]
        public YoutrackMapper mapperID
        {
            get
            {
                return _mapperID;
            }
            set
            {
                SetPropertyValue("mapperID", ref _mapperID, value);
            }
        }

        [Size(100)]
        public string Author
        {
            get
            {
                return _Author;
            }
            set
            {
                SetPropertyValue("Author", ref _Author, value);
            }
        }

        public System.DateTime Created
        {
            get
            {
                return _Created;
            }
            set
            {
                SetPropertyValue("Created", ref _Created, value);
            }
        }
        /// <summary>
        /// Size(-1) lets comment text exceed the 100-character limit used for Author.
        /// </summary>
        [Size(-1)]
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                SetPropertyValue("Text", ref _Text, value);
            }
        }
    }


}
