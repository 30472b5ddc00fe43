/*
 * Each test seeds the scratch database through a unit of work (the login with its rights, then the
 * records a screen needs), commits, and runs one named scenario of P3Screens.exe through Run. The
 * output is then searched for the lines the driver prints: "document=… control=…" after a tile is
 * clicked, and "grid name: cell | cell", "list name: item" and tab lines from the screen dump.
 * Where the scenario changes data, a fresh unit of work afterwards reads the stored rows back. As
 * a partial of P3ScreensTests, these tests share its database, program folder, User and Run.
 */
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
                // The test login's participant comes from User; a second person is added so the
                // grid must show both rows.
                new tblTeilnehmer(uow) { Nachname = "Huber", Vorname = "Karl", OrganisationName = "" };
                uow.CommitChanges();
            }

            string output = Run("Adressbuch");

            Assert.Contains("control=K3.ParticipantsExtensions.Participants", output);
            // Cells are joined with " | ", so the pipes on both sides require the names to be
            // whole cells that are neither first nor last in the row.
            Assert.Contains("| Berger | Anna |", output);
            Assert.Contains("| Huber | Karl |", output);
        }

        /// <summary>
        /// Fixed id of the course that InternalAppointments makes; both calendar tests attach their
        /// appointments to it.
        /// </summary>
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
                // Kick-off is stored first but falls later than Review, so the order checked below
                // can only come from sorting by date.
                new ProjectsAppointment(uow) { Headline = "Kick-off", BaseProject = website, GuidKursID = main, StartTime = new System.DateTime(2030, 2, 1, 9, 0, 0), EndTime = new System.DateTime(2030, 2, 1, 10, 0, 0) };
                new ProjectsAppointment(uow) { Headline = "Review", BaseProject = website, GuidKursID = main, StartTime = new System.DateTime(2030, 1, 15, 14, 0, 0), EndTime = new System.DateTime(2030, 1, 15, 15, 0, 0) };
                uow.CommitChanges();
            }

            string output = Run("Kalender");

            Assert.Contains("control=k3ProjectMails.Calendar", output);
            int review = output.IndexOf("grid schedulerControl1: 15.01.2030 | 14:00 | 15:00 | Review");
            int kickoff = output.IndexOf("grid schedulerControl1: 01.02.2030 | 09:00 | 10:00 | Kick-off");
            // IndexOf gives -1 for a missing line and the dump comes after the "document=" line,
            // so greater than zero means the line is present; Review must come before Kick-off.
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
            // The newer mail must be listed first; the older one must show as processed by the
            // test user after the scenario.
            Assert.True(rechnung > 0 && angebot > rechnung, output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                // Single also fails if the scenario stored a second mail with this subject.
                tblEMails angebotMail = new XPQuery<tblEMails>(uow).Single(x => x.Subject == "Angebot");
                Assert.True(angebotMail.IsProcessed);
                Assert.Equal("anna", angebotMail.ProcessedBy);
            }
        }

        /// <summary>Project "Website" (WEB) with two tasks and an issue, and a closed project with a task.</summary>
        private static void Tasks(UnitOfWork uow)
        {
            // The items are shown as short code plus running number, so these give WEB-1, WEB-2
            // and WEB-3; the closed project's task must appear on no screen.
            Projects website = new Projects(uow) { Headline = "Website", ShortCode = "WEB" };
            // Descriptions are RTF; the search test expects their plain text.
            new ProjectsTask(uow) { Headline = "Logo entwerfen", BaseProject = website, RunningNumber = 1, Type = ProjectBaseTemplate.baseTemplateType.Task, KanbanStatus = "In Arbeit",
                                    Description = @"{\rtf1\ansi Ein neues Bildzeichen fuer die Startseite}" };
            new ProjectsTask(uow) { Headline = "Texte schreiben", BaseProject = website, RunningNumber = 2, Type = ProjectBaseTemplate.baseTemplateType.Task,
                                    Description = @"{\rtf1\ansi Die Inhalte der Seiten}" };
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
            Assert.Contains("grid gridTasks: WEB-1 | Website | Logo entwerfen | ", output);
            Assert.Contains("grid gridTasks: WEB-2 | Website | Texte schreiben | ", output);
            Assert.Contains("grid gridTasks: WEB-3 | Website | Seite lädt langsam | ", output);
            // The task of the closed project is left out of the list.
            Assert.DoesNotContain("Archivieren", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Assert.True(new XPQuery<ProjectsTask>(uow).Single(x => x.Headline == "Logo entwerfen").IsResolved);
                // The scenario marks only the first task done; the second must stay unresolved.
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
            // The task without a KanbanStatus is expected in the open column.
            Assert.Contains("list listOffen: WEB-2 Texte schreiben", output);
            Assert.Contains("list listErledigt: WEB-1 Logo entwerfen", output);
            Assert.Contains("list listTest: WEB-3 Seite lädt langsam", output);
            Assert.DoesNotContain("Archivieren", output);
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal("Erledigt", new XPQuery<ProjectsTask>(uow).Single(x => x.Headline == "Logo entwerfen").KanbanStatus);
        }
    
        [Fact]
        public void DashboardShowsTheFiguresOfTheOpenProjects()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                Tasks(uow);
                // The commit comes first so that the XPQuery below finds the tasks in the
                // database.
                uow.CommitChanges();
                new XPQuery<ProjectsTask>(uow).Single(x => x.Headline == "Texte schreiben").IsResolved = true;
                ProjectsTask logo = new XPQuery<ProjectsTask>(uow).Single(x => x.Headline == "Logo entwerfen");
                // From 8:00 to 9:30 is 90 minutes, expected below as 1,5 hours with a decimal
                // comma.
                new ProjectsTimeSpendings(uow) { TimeToProjectsBaseTemplates = logo, Creator = "anna", StartWork = new System.DateTime(2030, 1, 2, 8, 0, 0), EndWork = new System.DateTime(2030, 1, 2, 9, 30, 0) };
                uow.CommitChanges();
            }

            string output = Run("Dashboard");

            Assert.Contains("control=P3.Modules.P3DashboardWidgets", output);
            // Website has three items, one of them resolved, and the single time spending of 1,5
            // hours.
            Assert.Contains("grid gridDashboard: Website |  | 2 | 1 | 1,5", output);
            Assert.DoesNotContain("Altprojekt", output);
        }

        [Fact]
        public void SucheFindsTheProjectItemsInTheSearchIndex()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                Tasks(uow);
                uow.CommitChanges();
            }

            string output = Run("Suche");

            Assert.Contains("control=P3.Modules.SearchResults", output);
            // The output is split into lines with the trailing carriage return removed, so
            // Contains compares whole lines; asterisks mark the hits, and the date column holds
            // the default DateTime because Tasks sets no date.
            Assert.Contains("grid gridResults: *Logo* entwerfen | P3 | 01.01.0001 | Ein neues *Bildzeichen* fuer die Startseite", output.Split('\n').Select(line => line.TrimEnd('\r')));
            // The other task matches no search word and must not show.
            Assert.DoesNotContain("Texte schreiben", output);
        }
    
        [Fact]
        public void AdressbuchStoresANewPerson()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                uow.CommitChanges();
            }

            string output = Run("NeuePerson");

            Assert.Contains("| Neumann | Nora |", output);
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal("Nora", new XPQuery<tblTeilnehmer>(uow).Single(x => x.Nachname == "Neumann").Vorname);
        }

        [Fact]
        public void AdressbuchOpensAProjectOfThePersonInItsProjectScreen()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                tblTeilnehmer karl = new tblTeilnehmer(uow) { Nachname = "Huber", Vorname = "Karl" };
                // The person is attached to two projects, so the person's project grid must list
                // both.
                new Projects(uow) { Headline = "Umzug", ShortCode = "UMZ" }.AttachedTeilnehmerForProjectReference.Add(karl);
                new Projects(uow) { Headline = "Website", ShortCode = "WEB" }.AttachedTeilnehmerForProjectReference.Add(karl);
                uow.CommitChanges();
            }

            string output = Run("ProjektDerPerson");

            Assert.Contains("grid gridProjekte: WEB | Website |", output);
            Assert.Contains("grid gridProjekte: UMZ | Umzug |", output);
            Assert.Contains("document=Projekte control=k3Projects.ProjectsWrapper", output);
            // The dump prints the tabs as "tabs name: pages (shown: selected)"; the person's tab
            // must have been added and selected.
            Assert.Contains(": Alle Projekte, Huber, Karl (shown: Huber, Karl)", output);
        }

        [Fact]
        public void KalenderStoresAChangedAppointment()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                // This appointment has no project; the scenario renames it and moves it by two
                // hours, 14:00 to 16:00, so it must end at 17:00.
                new ProjectsAppointment(uow) { Headline = "Review", GuidKursID = InternalAppointments(uow), StartTime = new System.DateTime(2030, 1, 15, 14, 0, 0), EndTime = new System.DateTime(2030, 1, 15, 15, 0, 0) };
                uow.CommitChanges();
            }

            string output = Run("TerminAendern");

            Assert.Contains("grid schedulerControl1: 15.01.2030 | 16:00 | 17:00 | Review mit Kunde", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                // Single also checks that the change was stored on the same appointment rather
                // than as a new one.
                ProjectsAppointment review = new XPCollection<ProjectsAppointment>(uow).Single();
                Assert.Equal("Review mit Kunde", review.Headline);
                Assert.Equal(new System.DateTime(2030, 1, 15, 16, 0, 0), review.StartTime);
            }
        }

        [Fact]
        public void AufgabenlisteOpensATaskInItsProjectScreen()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                Tasks(uow);
                uow.CommitChanges();
            }

            string output = Run("AufgabeOeffnen");

            Assert.Contains("document=Projekte control=k3Projects.ProjectsWrapper", output);
            // Only the output after the project screen was opened is searched, so a WEB-1 in the
            // task list printed before it does not count; the assert above makes sure IndexOf
            // finds the line.
            Assert.Contains("WEB-1", output.Substring(output.IndexOf("document=Projekte")));
        }
    }
}
