/*
 * xUnit tests against a throwaway ScratchDatabase that each test creates and disposes itself. The
 * first saves a participant with an address and an e-mail contact in one unit of work, then
 * reloads it by ID in a second one. The second builds boss/subordinate relations in which A, B and
 * C form a cycle, and requires the participant listing to finish and return a fixed order. The
 * third checks that a contact-address selection record gives the same participant, invoice
 * recipient and ID set whether it is built from two people or from a booking.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Xpo;
using K3Daten;
using K3Daten.Data.ContactAddressSelection;
using K3Helpers;
using Xunit;

namespace K3.Tests.DataModel
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel with each other.
    /// </summary>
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
                    // The ID is read only after CommitChanges and is the sole value carried into
                    // the second unit of work.
                    tnid = teil.TNID;
                }

                // A separate unit of work means the lookup cannot simply hand back the objects
                // created above.
                using (var uow = db.NewUnitOfWork())
                {
                    tblTeilnehmer found = dbLookUp.getTeilnehmerByID(tnid, uow);

                    Assert.Equal("Berger, Anna", found.DisplayName);
                    Assert.Equal("Berlin", found.getCity);
                    Assert.Equal("10115", found.getPLZ);
                    // Single fails if the save produced no contact detail or more than one.
                    tblContactDetails mail = found.TeilnehmerKontaktDetails.Single();
                    Assert.Equal("eMail", mail.methodName);
                    Assert.Equal("anna.berger@example.org", mail.itemContent);
                    // Same, not Equal: lookup by repGuid must return the very instance already
                    // reached through the participant's collection.
                    Assert.Same(mail, dbLookUp.getContactDetailByRepID(mail.repGuid, uow));
                }
            }
        }

        [Fact]
        public void ParticipantsBelowAMemberAreListedWhenTheirBossesReportInACircle()
        {
            using (var db = new ScratchDatabase())
            using (var uow = db.NewUnitOfWork())
            {
                var segment = new tblTeilnehmer(uow) { Nachname = "Filiale Nord", ZusatzID = "4711" };
                var m = new tblTeilnehmer(uow) { Vorname = "Maria", Nachname = "Meier" };
                var a = new tblTeilnehmer(uow) { Vorname = "Anton", Nachname = "Arndt" };
                var b = new tblTeilnehmer(uow) { Vorname = "Berta", Nachname = "Busch" };
                var c = new tblTeilnehmer(uow) { Vorname = "Carl", Nachname = "Claus" };
                // Committed before the relations are built, because each relation copies the TNID
                // and repGuid values of the people it links.
                uow.CommitChanges();
                // M leads A; A, B and C report to each other in a circle.
                foreach (var (boss, sub) in new[] { (m, a), (a, b), (b, c), (c, a) })
                    new tblTeilnehmerRelations(uow) { RefBossGuid = boss.repGuid, RefBossTNID = boss.TNID, RefSubordinateGuid = sub.repGuid, RefSubordinateTNID = sub.TNID,
                        RefSegmentID = "4711", Art = tblTeilnehmerRelations.RelationCategory.SubordinateToBoss };
                uow.CommitChanges();
                var relations = new XPCollection<tblTeilnehmerRelations>(uow);
                var people = new XPCollection<tblTeilnehmer>(uow);

                // With M in the segment's group, the listing holds only A, B and C.
                m.GroupIndex = segment.TNID; // M belongs to the segment's group
                // Assert.Equal on arrays compares order as well as content.
                Assert.Equal(new[] { a.TNID, b.TNID, c.TNID }, ListedWithinSeconds(m, segment, relations, people));
                m.GroupIndex = 0;
                // With GroupIndex 0, M itself is listed too, after its subordinates.
                Assert.Equal(new[] { a.TNID, b.TNID, c.TNID, m.TNID }, ListedWithinSeconds(m, segment, relations, people));
            }
        }

        [Fact]
        public void BookingPersonsKeepTheirRolesWithoutAReferencePerson()
        {
            using (var db = new ScratchDatabase())
            using (var uow = db.NewUnitOfWork())
            {
                var anna = new tblTeilnehmer(uow) { Vorname = "Anna", Nachname = "Albers" };
                var bert = new tblTeilnehmer(uow) { Vorname = "Bert", Nachname = "Brandt" };
                uow.CommitChanges();
                // Anna is the booked participant and Bert the orderer (Besteller); no reference
                // person is set.
                var booking = new MarketingSearchRecord(new tblTarifeTeilnehmer(uow) { RefToTeilnehmer = anna, Besteller = bert });

                // One record built from the people directly, with a null reference person, and one
                // from the booking must answer identically.
                foreach (var record in new[] { new ContactAddressSelectionRecord(anna, bert, null), new ContactAddressSelectionRecord(booking) })
                {
                    Assert.Same(anna, record.GetParticipant());
                    Assert.Same(bert, record.GetInvoiceRecipient());
                    Assert.Null(record.GetReferenceParticipant());
                    // The ID sets are compared with the Teilnehmer and Besteller flags combined.
                    Assert.Equal(booking.GetIdSet(BookingIdKinds.Teilnehmer | BookingIdKinds.Besteller), record.GetIdSet(BookingIdKinds.Teilnehmer | BookingIdKinds.Besteller));
                }
            }
        }

        /// <summary>
        /// The listing runs on the thread pool, so a walk that loops around the A–B–C cycle fails
        /// the test after 5 seconds instead of hanging it.
        /// </summary>
        static int[] ListedWithinSeconds(tblTeilnehmer member, tblTeilnehmer segment, XPCollection<tblTeilnehmerRelations> relations, XPCollection<tblTeilnehmer> people)
        {
            var listing = Task.Run(() => UserHierarchyHelper.GetParticipantsList(member, segment, relations, people));
            Assert.True(listing.Wait(TimeSpan.FromSeconds(5)), "GetParticipantsList did not finish within 5 seconds");
            // Result is read only after Wait has returned true, and the TNIDs keep the listing's
            // order.
            return listing.Result.Select(t => t.TNID).ToArray();
        }
    }
}
