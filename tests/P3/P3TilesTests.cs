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
    }
}
