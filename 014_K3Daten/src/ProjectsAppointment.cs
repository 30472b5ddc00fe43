/*
 * Extends the project entry with appointment data: start and end time, links to a course entry and
 * a course type, text fields for course name, short name, displayed name and number, a full flag
 * and the course requests tied to it. It adds no save logic of its own; the inherited OnSaving
 * reports it under the class its InformationStatesClass override returns.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Termin eines Projekts; als Kalendertermin hängt er am internen Kurs (GuidKursID, Zuordnung ProjectDates).
    /// </summary>
    public class ProjectsAppointment : ProjectBaseTemplate
    {
        public ProjectsAppointment(Session session) : base(session) { }
        public ProjectsAppointment() : base(Session.DefaultSession) { }

        private tblKursTimelineMainEntry fGuidKursID;
        /// <summary>
        /// Paired by name with ProjectDates on the course entry, so XPO lists the appointment there
        /// too; KursIDReftblKursPool below has no such pairing.
        /// </summary>
        [Association("ProjectDates")]
        public tblKursTimelineMainEntry GuidKursID
        {
            get { return fGuidKursID; }
            set { SetPropertyValue<tblKursTimelineMainEntry>(nameof(GuidKursID), ref fGuidKursID, value); }
        }

        private tblKursPool fKursIDReftblKursPool;
        public tblKursPool KursIDReftblKursPool
        {
            get { return fKursIDReftblKursPool; }
            set { SetPropertyValue<tblKursPool>(nameof(KursIDReftblKursPool), ref fKursIDReftblKursPool, value); }
        }

        private DateTime fStartTime;
        /// <summary>
        /// Indexed so lookups and range filters by start time can use a database index.
        /// </summary>
        [Indexed]
        public DateTime StartTime
        {
            get { return fStartTime; }
            set { SetPropertyValue<DateTime>(nameof(StartTime), ref fStartTime, value); }
        }

        private DateTime fEndTime;
        public DateTime EndTime
        {
            get { return fEndTime; }
            set { SetPropertyValue<DateTime>(nameof(EndTime), ref fEndTime, value); }
        }

        private string fKursname;
        [Size(255)]
        public string Kursname
        {
            get { return fKursname; }
            set { SetPropertyValue<string>(nameof(Kursname), ref fKursname, value); }
        }

        private string fKurskurz;
        [Size(255)]
        public string Kurskurz
        {
            get { return fKurskurz; }
            set { SetPropertyValue<string>(nameof(Kurskurz), ref fKurskurz, value); }
        }

        private string fDisplayedKursName;
        [Size(500)]
        public string DisplayedKursName
        {
            get { return fDisplayedKursName; }
            set { SetPropertyValue<string>(nameof(DisplayedKursName), ref fDisplayedKursName, value); }
        }

        private string fKursnummer;
        [Size(100)]
        public string Kursnummer
        {
            get { return fKursnummer; }
            set { SetPropertyValue<string>(nameof(Kursnummer), ref fKursnummer, value); }
        }

        /// <summary>
        /// A stored flag; nothing in this class derives it from KursRequestAppointments.
        /// </summary>
        private bool fisFull;
        public bool isFull
        {
            get { return fisFull; }
            set { SetPropertyValue<bool>(nameof(isFull), ref fisFull, value); }
        }

        [Association("KursRequestAppointments")]
        public XPCollection<tblKursRequest> KursRequestAppointments
        {
            get { return GetCollection<tblKursRequest>(nameof(KursRequestAppointments)); }
        }


        /// <summary>
        /// Makes the inherited OnSaving report appointments as ProjectsAppoinment instead of
        /// ProjectsBaseTemplate.
        /// </summary>
        protected override ProjectInformationStates.propClass InformationStatesClass
        {
            get { return ProjectInformationStates.propClass.ProjectsAppoinment; }
        }
    }
}
