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

            Assert.Contains("MessageBox: Möchten Sie einen allgemeinen Termin anlegen?", output);
            Assert.Contains("grid schedulerControl1: 04.03.2030 | 10:00 | 11:30 | Abnahme", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                ProjectsAppointment appointment = new XPCollection<ProjectsAppointment>(uow).Single();
                Assert.Equal("Abnahme", appointment.Headline);
                Assert.Equal("Website", appointment.BaseProject.Headline);
                Assert.Equal(new Guid(InternalCourses), appointment.GuidKursID.GuidKursID);
                Assert.Equal(new DateTime(2030, 3, 4, 11, 30, 0), appointment.EndTime);
            }
        }
    }
}
