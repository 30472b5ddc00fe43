/*
 * Persisted time record attached to one project entry through the TimeToProjectsBaseTemplate
 * association, with start and end, texts, an hourly rate and billing fields. A new object gets its
 * Guid key in AfterConstruction, and every save then writes a project-information-state entry
 * keyed by that Guid, marked as new or edited. Spent time, hours, display string and amount have
 * getters only, so XPO does not store them; they are computed on each read from StartWork, EndWork
 * and SalaryAmountPerHour.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Erfasste Arbeitszeit zu einem Projekteintrag, mit Stundensatz und Abrechnungsstand.
    /// </summary>
    public class ProjectsTimeSpendings : XPCustomObject
    {
        public ProjectsTimeSpendings(Session session) : base(session) { }
        public ProjectsTimeSpendings() : base(Session.DefaultSession) { }

        /// <summary>
        /// AfterConstruction runs only for objects created in code, not for rows loaded from the
        /// database, so the key is assigned once; Guid.Parse throws a FormatException if getGuid
        /// returns text that is not a Guid.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            TimeID = Guid.Parse(streamHelper.getGuid());
        }

        private Guid fTimeID;
        [Key(true)]
        public Guid TimeID
        {
            get { return fTimeID; }
            set { SetPropertyValue<Guid>(nameof(TimeID), ref fTimeID, value); }
        }

        /// <summary>
        /// The association name must match the attribute on the opposite end in
        /// ProjectBaseTemplate, which pairs each time record with one entry.
        /// </summary>
        private ProjectBaseTemplate fTimeToProjectsBaseTemplates;
        [Association("TimeToProjectsBaseTemplate")]
        public ProjectBaseTemplate TimeToProjectsBaseTemplates
        {
            get { return fTimeToProjectsBaseTemplates; }
            set { SetPropertyValue<ProjectBaseTemplate>(nameof(TimeToProjectsBaseTemplates), ref fTimeToProjectsBaseTemplates, value); }
        }

        private DateTime fStartWork;
        public DateTime StartWork
        {
            get { return fStartWork; }
            set { SetPropertyValue<DateTime>(nameof(StartWork), ref fStartWork, value); }
        }

        private DateTime fEndWork;
        public DateTime EndWork
        {
            get { return fEndWork; }
            set { SetPropertyValue<DateTime>(nameof(EndWork), ref fEndWork, value); }
        }

        private string fWorkType;
        [Size(100)]
        public string WorkType
        {
            get { return fWorkType; }
            set { SetPropertyValue<string>(nameof(WorkType), ref fWorkType, value); }
        }

        private string fInternalCategoryJobs;
        [Size(255)]
        public string InternalCategoryJobs
        {
            get { return fInternalCategoryJobs; }
            set { SetPropertyValue<string>(nameof(InternalCategoryJobs), ref fInternalCategoryJobs, value); }
        }

        private string fCreator;
        [Size(100)]
        public string Creator
        {
            get { return fCreator; }
            set { SetPropertyValue<string>(nameof(Creator), ref fCreator, value); }
        }

        private string fNote;
        [Size(SizeAttribute.Unlimited)]
        public string Note
        {
            get { return fNote; }
            set { SetPropertyValue<string>(nameof(Note), ref fNote, value); }
        }

        private string fNoteEN;
        [Size(SizeAttribute.Unlimited)]
        public string NoteEN
        {
            get { return fNoteEN; }
            set { SetPropertyValue<string>(nameof(NoteEN), ref fNoteEN, value); }
        }

        private string fInternalNote;
        [Size(SizeAttribute.Unlimited)]
        public string InternalNote
        {
            get { return fInternalNote; }
            set { SetPropertyValue<string>(nameof(InternalNote), ref fInternalNote, value); }
        }

        private decimal fSalaryAmountPerHour;
        public decimal SalaryAmountPerHour
        {
            get { return fSalaryAmountPerHour; }
            set { SetPropertyValue<decimal>(nameof(SalaryAmountPerHour), ref fSalaryAmountPerHour, value); }
        }

        private bool fProcessedBilling;
        public bool ProcessedBilling
        {
            get { return fProcessedBilling; }
            set { SetPropertyValue<bool>(nameof(ProcessedBilling), ref fProcessedBilling, value); }
        }

        private int fInvoiceNumber;
        public int InvoiceNumber
        {
            get { return fInvoiceNumber; }
            set { SetPropertyValue<int>(nameof(InvoiceNumber), ref fInvoiceNumber, value); }
        }

        /// <summary>
        /// Starts as offen, the enum's first member and value 0, for every new record.
        /// </summary>
        private InvoicingStatus fStatusInvoiceCheckUp;
        public InvoicingStatus StatusInvoiceCheckUp
        {
            get { return fStatusInvoiceCheckUp; }
            set { SetPropertyValue<InvoicingStatus>(nameof(StatusInvoiceCheckUp), ref fStatusInvoiceCheckUp, value); }
        }


        /// <summary>
        /// Gearbeitete Zeit (Ende minus Beginn).
        /// </summary>
        public TimeSpan SpentTime
        {
            // Clamps to zero when EndWork is not after StartWork, e.g. a new entry whose EndWork
            // still holds MinValue, or swapped times, so hours and amount never go negative.
            get { return EndWork > StartWork ? EndWork - StartWork : TimeSpan.Zero; }
        }

        public decimal SpentTimeInHours
        {
            // Example: 08:00 to 10:30 gives 2.5; the double from TotalHours is converted to
            // decimal for the money calculation.
            get { return Convert.ToDecimal(SpentTime.TotalHours); }
        }

        public string SpentTimeString
        {
            // Uses TotalHours rather than Hours, so spans over a day keep all their hours: 26 h 15
            // min prints as 26:15, not 2:15, and minutes are padded to two digits.
            get { return string.Format("{0}:{1:00}", (int)SpentTime.TotalHours, SpentTime.Minutes); }
        }

        public decimal TotalSalaryAmount
        {
            // Example: 2.5 hours at a rate of 40 gives 100; because it is derived on each read, a
            // change to the times or the rate shows at once.
            get { return SpentTimeInHours * SalaryAmountPerHour; }
        }

        protected override void OnSaving()
        {
            // The first save is logged as neu and every later save as bearbeitet, with TimeID as
            // text for the key.
            var status = Session.IsNewObject(this) ? ProjectInformationStates.repStatus.neu : ProjectInformationStates.repStatus.bearbeitet;
            streamHelper.setProjectInformationStates(ProjectInformationStates.propClass.ProjectsTimeSpendings, status, TimeID.ToString(), Session);
            base.OnSaving();
        }

        /// <summary>
        /// Prüfstand der Abrechnung einer Zeiterfassung.
        /// </summary>
        public enum InvoicingStatus
        {
            offen,
            geprueft,
            abgerechnet
        }
    }
}
