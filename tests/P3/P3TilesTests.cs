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
    
        [Fact]
        public void EMailListsTheMailsAndMarksOneAsProcessed()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                new tblEMails(uow) { Subject = "Angebot", From = "kunde@example.org", Date = new System.DateTime(2030, 1, 2) };
                new tblEMails(uow) { Subject = "Rechnung", From = "buchhaltung@example.org", Date = new System.DateTime(2030, 1, 3) };
                uow.CommitChanges();
            }

            string output = Run("EMail");

            Assert.Contains("control=k3ProjectMails.frmMain", output);
            int rechnung = output.IndexOf("grid gridEMails: 03.01.2030 | buchhaltung@example.org |  | Rechnung | False");
            int angebot = output.IndexOf("grid gridEMails: 02.01.2030 | kunde@example.org |  | Angebot | True | anna");
            Assert.True(rechnung > 0 && angebot > rechnung, output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                tblEMails angebotMail = new XPQuery<tblEMails>(uow).Single(x => x.Subject == "Angebot");
                Assert.True(angebotMail.IsProcessed);
                Assert.Equal("anna", angebotMail.ProcessedBy);
            }
        }

        /// <summary>Project "Website" (WEB) with two tasks and an issue, and a closed project with a task.</summary>
        private static void Tasks(UnitOfWork uow)
        {
            Projects website = new Projects(uow) { Headline = "Website", ShortCode = "WEB" };
            new ProjectsTask(uow) { Headline = "Logo entwerfen", BaseProject = website, RunningNumber = 1, Type = ProjectBaseTemplate.baseTemplateType.Task, KanbanStatus = "In Arbeit" };
            new ProjectsTask(uow) { Headline = "Texte schreiben", BaseProject = website, RunningNumber = 2, Type = ProjectBaseTemplate.baseTemplateType.Task };
            new ProjectsIssue(uow) { Headline = "Seite lädt langsam", BaseProject = website, RunningNumber = 3, Type = ProjectBaseTemplate.baseTemplateType.Issue, KanbanStatus = "Test" };
            Projects alt = new Projects(uow) { Headline = "Altprojekt", ShortCode = "ALT", ClosedProject = true };
            new ProjectsTask(uow) { Headline = "Archivieren", BaseProject = alt, RunningNumber = 1, Type = ProjectBaseTemplate.baseTemplateType.Task };
        }

        [Fact]
        public void AufgabenlisteListsTheTasksOfOpenProjectsAndStoresThemDone()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                Tasks(uow);
                uow.CommitChanges();
            }

            string output = Run("Aufgabenliste");

            Assert.Contains("control=k3Projects.BaseTemplateGridViewer", output);
            Assert.Contains("grid gridTasks: WEB-1 | Website | Logo entwerfen | Task |", output);
            Assert.Contains("grid gridTasks: WEB-2 | Website | Texte schreiben | Task |", output);
            Assert.Contains("grid gridTasks: WEB-3 | Website | Seite lädt langsam | Issue |", output);
            Assert.DoesNotContain("Archivieren", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Assert.True(new XPQuery<ProjectsTask>(uow).Single(x => x.Headline == "Logo entwerfen").IsResolved);
                Assert.False(new XPQuery<ProjectsTask>(uow).Single(x => x.Headline == "Texte schreiben").IsResolved);
            }
        }

        [Fact]
        public void KanbanShowsTheTasksByStatusAndStoresAMove()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                Tasks(uow);
                uow.CommitChanges();
            }

            string output = Run("Kanban");

            Assert.Contains("control=k3Projects.KanbanBoard", output);
            Assert.Contains("list listOffen: WEB-2 Texte schreiben", output);
            Assert.Contains("list listErledigt: WEB-1 Logo entwerfen", output);
            Assert.Contains("list listTest: WEB-3 Seite lädt langsam", output);
            Assert.DoesNotContain("Archivieren", output);
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal("Erledigt", new XPQuery<ProjectsTask>(uow).Single(x => x.Headline == "Logo entwerfen").KanbanStatus);
        }
    }
}
