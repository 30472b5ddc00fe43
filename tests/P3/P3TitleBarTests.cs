/*
 * Tests the title-bar commands of the main window, one scenario each. Each test seeds the database
 * and commits it, runs the scenario through Run, and checks the text Run returns. It then reads
 * what the scenario stored through a fresh unit of work. Grid rows appear in the output as "grid
 * name: " followed by cells joined by " | ", so asserts match substrings and compare IndexOf
 * positions where row order matters.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using K3Daten;
using Xunit;

namespace K3.Tests.P3Screens
{
    /// <summary>The buttons of the main window's title bar.</summary>
    public partial class P3ScreensTests
    {
        /// <summary>
        /// Two projects are seeded so the appointment has to land on the chosen one and not simply
        /// on the only project there is.
        /// </summary>
        [Fact]
        public void TerminMakesAnAppointmentOfTheChosenProjectInTheCalendar()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                InternalAppointments(uow);
                new Projects(uow) { Headline = "Website", ShortCode = "WEB" };
                new Projects(uow) { Headline = "Umzug", ShortCode = "UMZ" };
                uow.CommitChanges();
            }

            string output = Run("TerminImProjekt");

            // The output must hold both the question about a general appointment and the new
            // scheduler row, so this path passes that question and still ends in a project
            // appointment.
            Assert.Contains("MessageBox: Möchten Sie einen allgemeinen Termin anlegen?", output);
            Assert.Contains("grid schedulerControl1: 04.03.2030 | 10:00 | 11:30 | Abnahme", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                // Single throws if the scenario stored no appointment or more than one, so this
                // also checks that nothing extra was written.
                ProjectsAppointment appointment = new XPCollection<ProjectsAppointment>(uow).Single();
                Assert.Equal("Abnahme", appointment.Headline);
                Assert.Equal("Website", appointment.BaseProject.Headline);
                // The course reference is compared by its own GuidKursID key against
                // InternalCourses parsed as a Guid.
                Assert.Equal(new Guid(InternalCourses), appointment.GuidKursID.GuidKursID);
                // The stored end time matches the third cell of the scheduler row above, so that
                // row lists start and end before the headline.
                Assert.Equal(new DateTime(2030, 3, 4, 11, 30, 0), appointment.EndTime);
            }
        }
    
        [Fact]
        public void TerminMakesAGeneralAppointmentOfTheInternalProject()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                InternalAppointments(uow);
                // This project's ProjectID is the InternalCourses Guid, which makes it the target
                // of a general appointment. The second project makes a wrong choice fail the
                // headline check below.
                new Projects(uow) { Headline = "Intern", ShortCode = "INT", ProjectID = new Guid(InternalCourses) };
                new Projects(uow) { Headline = "Website", ShortCode = "WEB" };
                uow.CommitChanges();
            }

            string output = Run("TerminAllgemein");

            Assert.Contains("grid schedulerControl1: 01.06.2030 | 09:00 | 17:00 | Betriebsausflug", output);
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal("Intern", new XPCollection<ProjectsAppointment>(uow).Single().BaseProject.Headline);
        }

        /// <summary>
        /// Three notes are seeded: an open one of the user, a done one of the user, and one
        /// assigned to another login. Both of the user's notes must be listed, the third must not
        /// appear anywhere, and the open one is stored as done afterwards.
        /// </summary>
        [Fact]
        public void NotizenShowsTheUsersNotesAndStoresOneDone()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                new tblNotizen(uow) { Headline = "Angebot nachfassen", Notiz = "Preis klären", assignedTo = "anna", notizQuelle = tblNotizen.notizGrund.allgemein, deadLineDate = new DateTime(2030, 1, 10) };
                new tblNotizen(uow) { Headline = "Rückruf", assignedTo = "anna", notizQuelle = tblNotizen.notizGrund.allgemein, deadLineDate = new DateTime(2030, 1, 5), notizErledigt = true, notizErledigtVon = "anna" };
                new tblNotizen(uow) { Headline = "Karls Notiz", assignedTo = "karl", notizQuelle = tblNotizen.notizGrund.allgemein, deadLineDate = new DateTime(2030, 1, 1) };
                uow.CommitChanges();
            }

            string output = Run("Notizen");

            // The open note's row ends in True, which agrees with the stored state checked below
            // rather than the seeded one.
            Assert.Contains("grid gridNotizen: 10.01.2030 | Angebot nachfassen | Preis klären | Allgemeine Notiz |  | True", output);
            Assert.Contains("grid gridNotizen: 05.01.2030 | Rückruf |", output);
            Assert.DoesNotContain("Karls Notiz", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                tblNotizen note = new XPQuery<tblNotizen>(uow).Single(x => x.Headline == "Angebot nachfassen");
                Assert.True(note.notizErledigt);
                Assert.Equal("anna", note.notizErledigtVon);
                // Only the date part of notizErledigtAm is compared, against today, so the time of
                // completion does not matter.
                Assert.Equal(DateTime.Today, note.notizErledigtAm.Date);
            }
        }

        [Fact]
        public void MeineArbeitszeitenShowsTheUsersTimesAndTheirSum()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                Tasks(uow);
                uow.CommitChanges();
                // The task is committed first and then found by its headline, so the time entries
                // below point to a stored task.
                ProjectsTask logo = new XPQuery<ProjectsTask>(uow).Single(x => x.Headline == "Logo entwerfen");
                // The user's two entries last 1.5 and 2 hours, which gives the 3.5 of the sum
                // label. The entry of the other login would add 3 hours (6.5 in all) if it were
                // counted.
                new ProjectsTimeSpendings(uow) { TimeToProjectsBaseTemplates = logo, Creator = "anna", WorkType = "Grafik", StartWork = new DateTime(2030, 1, 2, 8, 0, 0), EndWork = new DateTime(2030, 1, 2, 9, 30, 0) };
                new ProjectsTimeSpendings(uow) { TimeToProjectsBaseTemplates = logo, Creator = "anna", WorkType = "Grafik", StartWork = new DateTime(2030, 1, 3, 8, 0, 0), EndWork = new DateTime(2030, 1, 3, 10, 0, 0) };
                new ProjectsTimeSpendings(uow) { TimeToProjectsBaseTemplates = logo, Creator = "karl", WorkType = "Text", StartWork = new DateTime(2030, 1, 3, 8, 0, 0), EndWork = new DateTime(2030, 1, 3, 11, 0, 0) };
                uow.CommitChanges();
            }

            string output = Run("MeineArbeitszeiten");

            // The later day's row must come before the earlier one, so the grid lists newest
            // first. Checking second > 0 also rules out -1 for a missing row.
            int second = output.IndexOf("grid gridZeiten: 03.01.2030 08:00 | 03.01.2030 10:00 | anna | WEB-1 | Logo entwerfen | Grafik |");
            int first = output.IndexOf("grid gridZeiten: 02.01.2030 08:00 | 02.01.2030 09:30 | anna | WEB-1 | Logo entwerfen | Grafik |");
            Assert.True(second > 0 && first > second, output);
            Assert.DoesNotContain("| karl |", output);
            // The sum is written with a decimal comma, so the expected text depends on the culture
            // the scenario formats with.
            Assert.Contains("label lblSumme: Summe: 3,5 Stunden", output);
        }

        [Fact]
        public void AnrufProtokollListsTheCallsWithTheirPersons()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                tblTeilnehmer karl = new tblTeilnehmer(uow) { Nachname = "Huber", Vorname = "Karl" };
                // Committing first gives the participant a stored TNID, which is the key of the
                // identity dictionary serialized into the call.
                uow.CommitChanges();
                tblAnrufProtokoll call = new tblAnrufProtokoll(uow) { Telefonnummer = "08912345", AnruferSIPName = "Huber", AnruferBekannt = true, AnrufZeitpunkt = new DateTime(2030, 1, 2, 10, 15, 0) };
                call.SerializeAnruferIdentities(new System.Collections.Generic.Dictionary<int, string> { { karl.TNID, karl.DisplayName } });
                new tblAnrufProtokoll(uow) { Telefonnummer = "03099999", AnrufZeitpunkt = new DateTime(2030, 1, 3, 9, 0, 0) };
                uow.CommitChanges();
            }

            string output = Run("AnrufProtokoll");

            // The unknown call has no SIP name, False and an empty persons cell. It is the newer
            // call, so its row must come first.
            int unknown = output.IndexOf("grid gridAnrufe: 03.01.2030 09:00 | 03099999 |  | False | ");
            // The persons cell of the known call shows the participant's DisplayName taken from
            // the serialized identities.
            int known = output.IndexOf("grid gridAnrufe: 02.01.2030 10:15 | 08912345 | Huber | True | Huber, Karl");
            Assert.True(unknown > 0 && known > unknown, output);
        }

        [Fact]
        public void BearbeitungsstatusSeminareListsTheOpenRequestsAndStoresOneDone()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                tblTeilnehmer anna = User(uow);
                tblTeilnehmer karl = new tblTeilnehmer(uow) { Nachname = "Huber", Vorname = "Karl" };
                Projects website = new Projects(uow) { Headline = "Website", ShortCode = "WEB" };
                ProjectsAppointment workshop = new ProjectsAppointment(uow) { Headline = "Workshop", BaseProject = website, StartTime = new DateTime(2030, 2, 3, 9, 0, 0), EndTime = new DateTime(2030, 2, 3, 12, 0, 0) };
                // Two requests for the same workshop are seeded: one awaiting confirmation, and
                // one already closed for the user. Only the open one may be listed, and it must be
                // stored as closed after the scenario.
                new tblKursRequest(uow) { RequestedAppointment = workshop, RefIDtblTeilnehmer = karl, BookingDate = new DateTime(2030, 1, 20), AppointmentToConfirm = true };
                new tblKursRequest(uow) { RequestedAppointment = workshop, RefIDtblTeilnehmer = anna, BookingDate = new DateTime(2030, 1, 21), ClosedCase = true };
                uow.CommitChanges();
            }

            string output = Run("BearbeitungsstatusSeminare");

            // The trailing True and False match the seeded flags and not the closed state stored
            // afterwards, so the list is filled before the request is closed.
            Assert.Contains("grid gridAnfragen: 03.02.2030 09:00 | Workshop | Website | Huber, Karl | 20.01.2030 | True | False", output);
            Assert.DoesNotContain("Berger, Anna", output);
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.True(new XPQuery<tblKursRequest>(uow).Single(x => x.RefIDtblTeilnehmer.Nachname == "Huber").ClosedCase);
        }

        [Fact]
        public void AussehenStoresTheChosenSkinWithTheUser()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                uow.CommitChanges();
            }

            string output = Run("Aussehen");

            // The output line shows the skin that was applied, and the user's tbl_login row must
            // hold the same name.
            Assert.Contains("skin=Office 2019 Colorful", output);
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal("Office 2019 Colorful", new XPQuery<tbl_login>(uow).Single(x => x.Loginname == "anna").SkinName);
        }

        [Fact]
        public void ProjektAuswahlOpensTheProjectInTheScreenOfItsCustomer()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                tblTeilnehmer karl = new tblTeilnehmer(uow) { Nachname = "Huber", Vorname = "Karl" };
                Projects website = new Projects(uow) { Headline = "Website", ShortCode = "WEB" };
                // The project is linked to a participant. The scenario must open the projects
                // screen, and the second assertion expects that participant's name both among the
                // choices and as the shown value.
                website.AttachedTeilnehmerForProjectReference.Add(karl);
                uow.CommitChanges();
            }

            string output = Run("ProjektAuswahl");

            Assert.Contains("document=Projekte control=k3Projects.ProjectsWrapper", output);
            Assert.Contains(": Alle Projekte, Huber, Karl (shown: Huber, Karl)", output);
        }
    }
}
