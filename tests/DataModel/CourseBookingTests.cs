using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using K3Daten;
using Xunit;

namespace K3.Tests.DataModel
{
    [Collection("DataModel")]
    public class CourseBookingTests
    {
        [Fact]
        public void ParticipantBookedOnACourseHasItsDatesAndAContract()
        {
            using (var db = new ScratchDatabase())
            {
                DateTime first = DateTime.Today.AddDays(7).AddHours(18);
                int tnid;
                Guid courseKey;
                using (var uow = db.NewUnitOfWork())
                {
                    var pool = new tblKursPool(uow) { KursBezeichung = "Yoga am Abend", KursShort = "YA", AnzahlEinheiten = 2, TeilnehmerLimit = 12 };
                    var tarif = new tblMitgliedschaft(uow) { Description = "Kurstarif", AsDefinedByCourse = true };
                    var course = new tblKursTimelineMainEntry(uow) { KursIDReftblKursPool = pool, Kursnummer = "K-100", DisplayedKursName = "Yoga am Abend" };
                    new tblKursTimeline(uow) { GuidKursID = course, KursIDReftblKursPool = pool, StartTime = first, EndTime = first.AddMinutes(90) };
                    new tblKursTimeline(uow) { GuidKursID = course, KursIDReftblKursPool = pool, StartTime = first.AddDays(7), EndTime = first.AddDays(7).AddMinutes(90) };
                    var teil = new tblTeilnehmer(uow) { Vorname = "Lena", Nachname = "Vogt" };
                    uow.CommitChanges();
                    tnid = teil.TNID;
                    courseKey = course.GuidKursID;

                    // Booked the way the mass booking books one person: the dates, then the contract.
                    BookingMethods.SessionToUse = uow;
                    var dates = new XPCollection<tblKursTimeline>(uow, CriteriaOperator.Parse("[GuidKursID] = ?", course.GuidKursID));
                    Assert.True(MassBookingClass.terminierungsProcess(dates, true, false, 0, Guid.Empty, new XPCollection<tblKursTimeline>(uow),
                        teil, course, course.GuidKursID, true, false, false, false, first, false, tarif, false, null));
                    BookingMethods.xpSelectedTimeLine = dates;
                    BookingMethods.ersterKursTag = first.Date;
                    MassBookingClass.bookPersonMembership(tarif.AutoIDMitgliedschaft, teil, course, false, null, null, "Test", null);
                    uow.CommitChanges();
                }

                using (var uow = db.NewUnitOfWork())
                {
                    tblTeilnehmer teil = dbLookUp.getTeilnehmerByID(tnid, uow);
                    tblKursTimelineMainEntry course = dbLookUp.getMaintimelineByGuid(courseKey, uow);

                    Assert.Equal(2, teil.KursTermineDesTeilnehmers.Count(t => t.Teilnehmer && t.RefIDtblKursTimeline.GuidKursID == course));
                    Assert.All(course.KursTimeLine, date => Assert.Equal(1, date.countParticipants));
                    Assert.Equal(1, course.maxParticipantsInCourse);

                    tblTarifeTeilnehmer contract = teil.TarifeTeilnehmer.Single();
                    Assert.Same(course, contract.GuidIDFromCourse);
                    Assert.Same(teil, contract.Besteller);
                    Assert.Equal("Kurstarif", contract.tarifDescription);
                    Assert.Equal(first.Date, contract.FromDate);
                    Assert.Equal(first.AddDays(7).Date, contract.ToDate);
                    Assert.Equal(2, contract.CountDatesLeft);
                }
            }
        }
    }
}
