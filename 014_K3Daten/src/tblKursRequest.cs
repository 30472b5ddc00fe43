using DevExpress.Xpo;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace K3Daten
{
    /// <summary>
    /// Booking request stored in the tblNMKurseTeilnehmer hierarchy, tied to a project appointment
    /// instead of a regular course.
    /// </summary>
    public class tblKursRequest : tblNMKurseTeilnehmer
    {
        public tblKursRequest(Session session)
            : base(session)
        {

        }

        public tblKursRequest() : base(Session.DefaultSession)
        {

        }
        protected tblKursRequest(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Every new request starts out referencing the projects source; code reading
            // TypeOfReference relies on this default.
            TypeOfReference = Source.Projects;
        }

        private ProjectsAppointment _RequestedAppointment;

        [DevExpress.Xpo.DisplayName("Referenz zu ProjectsAppointment")]
        [Association("KursRequestAppointments")]
        public ProjectsAppointment RequestedAppointment
        {

            get
            {
                return _RequestedAppointment;
            }
            set
            {
                // The name passed here matches the property name, so change notifications for
                // this property carry "RequestedAppointment".
                SetPropertyValue<ProjectsAppointment>(nameof(RequestedAppointment), ref _RequestedAppointment, value);
            }
        }

        /// <summary>
        /// Falls ein Kurs Request gelöscht wird, muss der zugehörige Appointment als aufgelöst makiert werden. Andernfalls ist er im Cleanup Tool nicht löschbar,
        /// wenn zuvor eine Buchung erfolgt ist.
        /// </summary>
        protected override void OnDeleting()
        {

            // Failures while resolving the appointment are swallowed so that the delete itself
            // still goes ahead.
            try
            {
                // Only an unresolved appointment is written back; one that is already resolved
                // causes no extra save.
                if ((RequestedAppointment != null) && (RequestedAppointment.IsResolved == false))
                {
                    RequestedAppointment.IsResolved = true;
                    RequestedAppointment.Save();
                }
            }
            catch { }
            base.OnDeleting();
        }


    }
}
