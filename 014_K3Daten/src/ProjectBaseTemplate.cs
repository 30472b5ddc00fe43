/*
 * Defines the persisted base record of project entries, keyed by a Guid that AfterConstruction
 * takes from streamHelper.getGuid when a new object is created. It links an entry to its project,
 * a parent entry and a sprint, and holds two-language headline and description, state flags and
 * the collections of details, dynamic fields, documents, e-mails, workers and time spendings.
 * Several read-only values are computed, not stored: XPO aliases, plain-text forms of the
 * descriptions and comment figures queried from tblNotizen by BaseID. Before each save OnSaving
 * reports the entry as new or edited to streamHelper under the class named by
 * InformationStatesClass, which derived types override.
 */
using System;
using DevExpress.Xpo;
using System.Linq;
using DevExpress.Xpo.Metadata;

namespace K3Daten
{
    /// <summary>
    /// Eintrag eines Projekts in P3 (Aufgabe, Issue, Termin, Notiz, Umfrage ...): gemeinsame Felder aller Projekteinträge.
    /// Die einzelnen Arten (ProjectsTask, ProjectsIssue ...) erben von dieser Klasse.
    /// </summary>
    public class ProjectBaseTemplate : XPCustomObject
    {
        /// <summary>
        /// Entries made with the parameterless constructor belong to Session.DefaultSession, not to
        /// the caller's session.
        /// </summary>
        public ProjectBaseTemplate(Session session) : base(session) { }
        public ProjectBaseTemplate() : base(Session.DefaultSession) { }
        protected ProjectBaseTemplate(Session session, XPClassInfo classInfo) : base(session, classInfo) { }

        /// <summary>
        /// XPO calls this only for objects created in code, not for ones loaded from the database,
        /// so a loaded entry keeps its stored BaseID. Guid.Parse throws if getGuid returns text
        /// that is not a guid.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            BaseID = Guid.Parse(streamHelper.getGuid());
        }

        private Guid fBaseID;
        [Key(true)]
        public Guid BaseID
        {
            get { return fBaseID; }
            set { SetPropertyValue<Guid>(nameof(BaseID), ref fBaseID, value); }
        }

        private baseTemplateType fType;
        public baseTemplateType Type
        {
            get { return fType; }
            set { SetPropertyValue<baseTemplateType>(nameof(Type), ref fType, value); }
        }

        /// <summary>
        /// Nothing in this class assigns it; here its only use is TemplateNumber.
        /// </summary>
        private int fRunningNumber;
        public int RunningNumber
        {
            get { return fRunningNumber; }
            set { SetPropertyValue<int>(nameof(RunningNumber), ref fRunningNumber, value); }
        }

        private Projects fBaseProject;
        /// <summary>
        /// Paired by name with the ProjectItems collection on Projects, so XPO keeps both ends in
        /// step.
        /// </summary>
        [Association("ProjectItems")]
        public Projects BaseProject
        {
            get { return fBaseProject; }
            set { SetPropertyValue<Projects>(nameof(BaseProject), ref fBaseProject, value); }
        }

        private ProjectBaseTemplate fReferenceToParent;
        /// <summary>
        /// Points to another entry as parent; without an Association attribute there is no child
        /// collection, so children are found only by querying this field.
        /// </summary>
        public ProjectBaseTemplate ReferenceToParent
        {
            get { return fReferenceToParent; }
            set { SetPropertyValue<ProjectBaseTemplate>(nameof(ReferenceToParent), ref fReferenceToParent, value); }
        }

        private string fHeadline;
        [Size(800)]
        public string Headline
        {
            get { return fHeadline; }
            set { SetPropertyValue<string>(nameof(Headline), ref fHeadline, value); }
        }

        private string fHeadlineEN;
        [Size(800)]
        public string HeadlineEN
        {
            get { return fHeadlineEN; }
            set { SetPropertyValue<string>(nameof(HeadlineEN), ref fHeadlineEN, value); }
        }

        private string fDescription;
        /// <summary>
        /// The plain-text properties pass this text to an RTF converter; the same holds for
        /// DescriptionEN.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Description
        {
            get { return fDescription; }
            set { SetPropertyValue<string>(nameof(Description), ref fDescription, value); }
        }

        private string fDescriptionEN;
        [Size(SizeAttribute.Unlimited)]
        public string DescriptionEN
        {
            get { return fDescriptionEN; }
            set { SetPropertyValue<string>(nameof(DescriptionEN), ref fDescriptionEN, value); }
        }

        private DateTime fCreationDate;
        /// <summary>
        /// AfterConstruction does not fill this, so a new entry keeps DateTime's default until a
        /// caller sets it.
        /// </summary>
        public DateTime CreationDate
        {
            get { return fCreationDate; }
            set { SetPropertyValue<DateTime>(nameof(CreationDate), ref fCreationDate, value); }
        }

        private string fCreator;
        [Size(100)]
        public string Creator
        {
            get { return fCreator; }
            set { SetPropertyValue<string>(nameof(Creator), ref fCreator, value); }
        }

        private bool fIsResolved;
        public bool IsResolved
        {
            get { return fIsResolved; }
            set { SetPropertyValue<bool>(nameof(IsResolved), ref fIsResolved, value); }
        }

        private bool fIsWorkInProgress;
        public bool IsWorkInProgress
        {
            get { return fIsWorkInProgress; }
            set { SetPropertyValue<bool>(nameof(IsWorkInProgress), ref fIsWorkInProgress, value); }
        }

        private bool fIsInGanttUse;
        public bool IsInGanttUse
        {
            get { return fIsInGanttUse; }
            set { SetPropertyValue<bool>(nameof(IsInGanttUse), ref fIsInGanttUse, value); }
        }

        private bool fOnlyStaff;
        public bool OnlyStaff
        {
            get { return fOnlyStaff; }
            set { SetPropertyValue<bool>(nameof(OnlyStaff), ref fOnlyStaff, value); }
        }

        private decimal fEstimation;
        public decimal Estimation
        {
            get { return fEstimation; }
            set { SetPropertyValue<decimal>(nameof(Estimation), ref fEstimation, value); }
        }

        private ProjectsSprints fAssignedSprint;
        public ProjectsSprints AssignedSprint
        {
            get { return fAssignedSprint; }
            set { SetPropertyValue<ProjectsSprints>(nameof(AssignedSprint), ref fAssignedSprint, value); }
        }

        private string fAssignedWorkers;
        /// <summary>
        /// Free text with no link to the AttachedWorkersFromDetails collection, so the two can
        /// differ.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string AssignedWorkers
        {
            get { return fAssignedWorkers; }
            set { SetPropertyValue<string>(nameof(AssignedWorkers), ref fAssignedWorkers, value); }
        }

        private string fKanbanStatus;
        [Size(100)]
        public string KanbanStatus
        {
            get { return fKanbanStatus; }
            set { SetPropertyValue<string>(nameof(KanbanStatus), ref fKanbanStatus, value); }
        }

        private int fPersistentCommentCount;
        /// <summary>
        /// Stored counterpart of CommentCounts, as PersistentLastCommentDate is of LastComment;
        /// those query the notes live, while these change only when assigned.
        /// </summary>
        public int PersistentCommentCount
        {
            get { return fPersistentCommentCount; }
            set { SetPropertyValue<int>(nameof(PersistentCommentCount), ref fPersistentCommentCount, value); }
        }

        private DateTime fPersistentLastCommentDate;
        public DateTime PersistentLastCommentDate
        {
            get { return fPersistentLastCommentDate; }
            set { SetPropertyValue<DateTime>(nameof(PersistentLastCommentDate), ref fPersistentLastCommentDate, value); }
        }

        /// <summary>
        /// Aggregated makes the details part of the entry, so XPO deletes them with it;
        /// ProjectsDynamicFields is aggregated too, while documents, e-mails, workers and time
        /// spendings are only linked.
        /// </summary>
        [Association("AttachedProjectsDetails")]
        [Aggregated]
        public XPCollection<AttachedMembersToProjectDetails> AttachedProjectsDetails
        {
            get { return GetCollection<AttachedMembersToProjectDetails>(nameof(AttachedProjectsDetails)); }
        }

        [Association("ProjectsDynamicFields")]
        [Aggregated]
        public XPCollection<tblDynamicFieldsForProjects> ProjectsDynamicFields
        {
            get { return GetCollection<tblDynamicFieldsForProjects>(nameof(ProjectsDynamicFields)); }
        }

        [Association("AttachedProjectsDocs")]
        public XPCollection<centralGeneratedDocuments> AttachedDocs
        {
            get { return GetCollection<centralGeneratedDocuments>(nameof(AttachedDocs)); }
        }

        [Association("AttachedProjectsEMails")]
        public XPCollection<tblEMails> AttachedEMail
        {
            get { return GetCollection<tblEMails>(nameof(AttachedEMail)); }
        }

        [Association("AttachedWorkersToProjectDetail")]
        public XPCollection<tblTeilnehmer> AttachedWorkersFromDetails
        {
            get { return GetCollection<tblTeilnehmer>(nameof(AttachedWorkersFromDetails)); }
        }

        [Association("TimeToProjectsBaseTemplate")]
        public XPCollection<ProjectsTimeSpendings> TimeToProjectsBaseTemplate
        {
            get { return GetCollection<ProjectsTimeSpendings>(nameof(TimeToProjectsBaseTemplate)); }
        }

        /// <summary>
        /// Evaluated by XPO, and usable in database criteria and sorting; for ShortCode WEB and
        /// RunningNumber 12 the value is WEB-12, and a null result gives null.
        /// </summary>
        [PersistentAlias("[BaseProject].[ShortCode] + '-' + [RunningNumber]")]
        public string TemplateNumber
        {
            get
            {
                var value = EvaluateAlias(nameof(TemplateNumber));
                return value == null ? null : value.ToString();
            }
        }

        /// <summary>
        /// A null alias result becomes 0, otherwise the count is converted to int; CountEMails
        /// works the same way.
        /// </summary>
        [PersistentAlias("[AttachedDocs].Count()")]
        public int CountDocs
        {
            get
            {
                var value = EvaluateAlias(nameof(CountDocs));
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }

        [PersistentAlias("[AttachedEMail].Count()")]
        public int CountEMails
        {
            get
            {
                var value = EvaluateAlias(nameof(CountEMails));
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// The iif returns 0 when there are no time spendings, so an empty set never yields a null
        /// sum; spendings of 1.5 and 2.25 hours give 3.75.
        /// </summary>
        [PersistentAlias("iif([TimeToProjectsBaseTemplate].Count() > 0, TimeToProjectsBaseTemplate[].Sum(SpentTimeInHours), 0)")]
        public decimal TotalTimeSpent
        {
            get
            {
                var value = EvaluateAlias(nameof(TotalTimeSpent));
                return value == null ? default(decimal) : Convert.ToDecimal(value);
            }
        }


        /// <summary>
        /// Converted on every read and never stored, so it cannot be used in database queries.
        /// </summary>
        public string DescriptionPlainText
        {
            get { return HTMLHelper.ConvertRtfToPlainTxt(Description); }
        }

        public string DescriptionENPlainText
        {
            get { return HTMLHelper.ConvertRtfToPlainTxt(DescriptionEN); }
        }

        /// <summary>
        /// Kommentare zum Eintrag: die Notizen (tblNotizen) mit Quelle ProjectTemplates und der BaseID des Eintrags.
        /// </summary>
        IQueryable<tblNotizen> Comments
        {
            get
            {
                // BaseID is turned into a string first because notes keep the record's guid as
                // text in datensatzGuid; the query is rebuilt on every read.
                string guid = BaseID.ToString();
                return new XPQuery<tblNotizen>(Session).Where(x => x.notizQuelle == tblNotizen.notizGrund.ProjectTemplates && x.datensatzGuid == guid);
            }
        }

        public int CommentCounts
        {
            // Runs a count query against the database on every read.
            get { return Comments.Count(); }
        }

        /// <summary>
        /// Zeitpunkt des letzten Kommentars, DateTime.MinValue ohne Kommentar.
        /// </summary>
        public DateTime LastComment
        {
            get { return Comments.Select(x => x.notizZeit).DefaultIfEmpty(DateTime.MinValue).Max(); }
        }

        /// <summary>
        /// Derived types override this so OnSaving reports them under their own class;
        /// ProjectsAppointment does so.
        /// </summary>
        protected virtual ProjectInformationStates.propClass InformationStatesClass
        {
            get { return ProjectInformationStates.propClass.ProjectsBaseTemplate; }
        }

        protected override void OnSaving()
        {
            // Checked before base.OnSaving: IsNewObject is still true for an entry not yet in the
            // database, so its first save reports neu and each later save bearbeitet.
            var status = Session.IsNewObject(this) ? ProjectInformationStates.repStatus.neu : ProjectInformationStates.repStatus.bearbeitet;
            // Web form data goes through the overload with an extra true argument; both calls get
            // the class, status, BaseID as text and the session.
            if (streamHelper.isWebformData)
                streamHelper.setProjectInformationStates(InformationStatesClass, status, true, BaseID.ToString(), Session);
            else
                streamHelper.setProjectInformationStates(InformationStatesClass, status, BaseID.ToString(), Session);
            base.OnSaving();
        }

        /// <summary>
        /// Art des Projekteintrags. Die Schreibweisen, unter denen der Code dieselbe Art liest, sind
        /// derselbe Wert: eine Aufgabe (ProjectsTask) ist Normal, task und Task, ein Termin
        /// (ProjectsAppointment) appointment und ProjectsAppointment, eine Notiz Note und Notiz.
        /// </summary>
        public enum baseTemplateType
        {
            /// <summary>
            /// Aliases share a number, so the column stores one value for them, e.g. 5 for both
            /// Note and Notiz; ToString returns only one name per value, and a switch cannot have
            /// case labels for two aliases of one value.
            /// </summary>
            Normal = 0,
            projectHeader = 1,
            task = Normal,
            issue = 2,
            appointment = 3,
            survey = 4,
            Task = Normal,
            Issue = issue,
            Survey = survey,
            Note = 5,
            Notiz = Note,
            Supervisor = 6,
            Reference = 7,
            ProjectsAppointment = appointment,
            ProjectsSummaryField = 8,
            ProjectsProperty = 9,
            ProjectsRequest = 10,
            KPI = 11
        }
    }
}
