/*
 * These tests seed the database through a unit of work, commit it, run a named background job of
 * the main window with Run, and then check either the text it wrote or what it stored.
 * NotizenAlarm must alert only overdue open notes. Beobachter must show another user's additions.
 * Schliessen must ask before closing and record the log-off time.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using K3Daten;
using Xunit;

namespace K3.Tests.P3Screens
{
    /// <summary>The background jobs of the main window.</summary>
    public partial class P3ScreensTests
    {
        [Fact]
        public void OverdueOpenNotesOfTheUserAreAlerted()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                new tblNotizen(uow) { Headline = "Angebot nachfassen", Notiz = "Preis klären", assignedTo = "anna", notizQuelle = tblNotizen.notizGrund.allgemein, deadLineDate = DateTime.Today.AddDays(-2) };
                // Due today is not yet overdue, so the next asserts expect no alert for it.
                new tblNotizen(uow) { Headline = "Heute fällig", assignedTo = "anna", notizQuelle = tblNotizen.notizGrund.allgemein, deadLineDate = DateTime.Today };
                new tblNotizen(uow) { Headline = "Schon erledigt", assignedTo = "anna", notizQuelle = tblNotizen.notizGrund.allgemein, deadLineDate = DateTime.Today.AddDays(-3), notizErledigt = true };
                // Committed before Run, so the notes are stored when the job looks for them.
                uow.CommitChanges();
            }

            string output = Run("NotizenAlarm");

            // Assert.Single requires exactly one output line with this alert, so a repeated alert
            // would fail the test.
            Assert.Single(output.Split('\n'), line => line.StartsWith("alert: To Do: Angebot nachfassen - allgemein /  Preis klären"));
            Assert.DoesNotContain("Heute fällig", output);
            Assert.DoesNotContain("Schon erledigt", output);
        }

        [Fact]
        public void TheChangeObserverShowsWhatAnotherUserAdded()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                new ProjectsAppointment(uow) { Headline = "Planung", GuidKursID = InternalAppointments(uow), StartTime = new DateTime(2030, 5, 2, 9, 0, 0), EndTime = new DateTime(2030, 5, 2, 10, 0, 0) };
                uow.CommitChanges();
            }

            string output = Run("Beobachter");

            Assert.Contains("| Neumann | Nora |", output);
            Assert.Contains("grid schedulerControl1: 06.05.2030 | 09:00 | 10:00 | Teamrunde", output);
        }

        [Fact]
        public void ClosingTheMainWindowWritesTheLogOffTime()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                User(uow);
                uow.CommitChanges();
            }

            string output = Run("Schliessen");

            Assert.Contains("MessageBox: Möchten Sie den p:3 wirklich schliessen?", output);
            // A new unit of work reads the row as stored after Run. Single fails on none or
            // several rows for anna. Only the date is compared, so the time of day does not
            // matter.
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal(DateTime.Today, new XPQuery<loginStates>(uow).Single(x => x.LoginName == "anna").LogOffTime.Date);
        }
    }
}
