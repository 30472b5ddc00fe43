using System.Linq;
using DevExpress.Xpo;
using K3Daten;
using Xunit;

namespace K3.Tests.P3Screens
{
    /// <summary>The tiles of the main window.</summary>
    public partial class P3ScreensTests
    {
        [Fact]
        public void AdressbuchListsThePersons()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                new tblTeilnehmer(uow) { Nachname = "Huber", Vorname = "Karl", OrganisationName = "" };
                uow.CommitChanges();
            }

            string output = Run("Adressbuch");

            Assert.Contains("control=K3.ParticipantsExtensions.Participants", output);
            Assert.Contains("| Berger | Anna |", output);
            Assert.Contains("| Huber | Karl |", output);
        }

        private const string InternalCourses = "7b485d9a-b6d8-40f8-a245-9379043e0095";

        /// <summary>The course that holds the calendar's appointments, as the calendar makes it on first use.</summary>
        private static tblKursTimelineMainEntry InternalAppointments(UnitOfWork uow) =>
            new tblKursTimelineMainEntry(uow) { GuidKursID = new System.Guid(InternalCourses), Kursname = "internal Appointments", Kursnummer = "internal001" };

        [Fact]
        public void KalenderShowsTheProjectAppointmentsByDate()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                tblKursTimelineMainEntry main = InternalAppointments(uow);
                Projects website = new Projects(uow) { Headline = "Website", ShortCode = "WEB" };
                new ProjectsAppointment(uow) { Headline = "Kick-off", BaseProject = website, GuidKursID = main, StartTime = new System.DateTime(2030, 2, 1, 9, 0, 0), EndTime = new System.DateTime(2030, 2, 1, 10, 0, 0) };
                new ProjectsAppointment(uow) { Headline = "Review", BaseProject = website, GuidKursID = main, StartTime = new System.DateTime(2030, 1, 15, 14, 0, 0), EndTime = new System.DateTime(2030, 1, 15, 15, 0, 0) };
                uow.CommitChanges();
            }

            string output = Run("Kalender");

            Assert.Contains("control=k3ProjectMails.Calendar", output);
            int review = output.IndexOf("grid schedulerControl1: 15.01.2030 | 14:00 | 15:00 | Review");
            int kickoff = output.IndexOf("grid schedulerControl1: 01.02.2030 | 09:00 | 10:00 | Kick-off");
            Assert.True(review > 0 && kickoff > review, output);
        }
    }
}
