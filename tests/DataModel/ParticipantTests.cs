using System.Linq;
using K3Daten;
using Xunit;

namespace K3.Tests.DataModel
{
    [Collection("DataModel")]
    public class ParticipantTests
    {
        [Fact]
        public void ParticipantWithAddressAndContactDetailsIsSavedAndFoundAgain()
        {
            using (var db = new ScratchDatabase())
            {
                int tnid;
                using (var uow = db.NewUnitOfWork())
                {
                    var teil = new tblTeilnehmer(uow) { Vorname = "Anna", Nachname = "Berger" };
                    new tblAdresse(uow) { Strasse = "Lindenweg 4", PLZ = "10115", Ort = "Berlin", RefToTblTeilnehmerAd = teil };
                    new tblContactDetails(uow) { methodName = "eMail", itemContent = "anna.berger@example.org", RefTotblTeilnehmerCD = teil };
                    uow.CommitChanges();
                    tnid = teil.TNID;
                }

                using (var uow = db.NewUnitOfWork())
                {
                    tblTeilnehmer found = dbLookUp.getTeilnehmerByID(tnid, uow);

                    Assert.Equal("Berger, Anna", found.DisplayName);
                    Assert.Equal("Berlin", found.getCity);
                    Assert.Equal("10115", found.getPLZ);
                    tblContactDetails mail = found.TeilnehmerKontaktDetails.Single();
                    Assert.Equal("eMail", mail.methodName);
                    Assert.Equal("anna.berger@example.org", mail.itemContent);
                    Assert.Same(mail, dbLookUp.getContactDetailByRepID(mail.repGuid, uow));
                }
            }
        }
    }
}
