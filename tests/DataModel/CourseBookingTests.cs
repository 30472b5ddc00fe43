/*
 * Checks course booking against a scratch database. Booking one participant onto a two-date course
 * gives them both dates and one contract spanning them. The trainer statement rows of
 * copyAbrechnungsWrapper carry the trainer's number and a zero team-leader rate when no rates are
 * passed. A per-participant trainer fee for a date whose participant's person was deleted ends in
 * an exception. The two lottery quotas together take no more than the course's free places. Each
 * test opens its own ScratchDatabase, and tests that change the shared singletons
 * centralTempDataStore or publicProperties reset them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using K3Daten;
using K3Daten.Data;
using KursOrganizer;
using MITETOR.classes;
using Xunit;

namespace K3.Tests.DataModel
{
    /// <summary>
    /// Tests of one xUnit collection never run side by side, and these tests change process-wide
    /// singletons.
    /// </summary>
    [Collection("DataModel")]
    public class CourseBookingTests
    {
        [Fact]
        public void ParticipantBookedOnACourseHasItsDatesAndAContract()
        {
            using (var db = new ScratchDatabase())
            {
                // Seven days ahead at 18:00; the second date below is exactly one week later, at
                // the same time and with the same 90-minute length.
                DateTime first = DateTime.Today.AddDays(7).AddHours(18);
                int tnid;
                Guid courseKey;
                // This unit of work builds and books; the second one below reloads by key, so the
                // asserts check what was committed and not the objects still held in memory.
                using (var uow = db.NewUnitOfWork())
                {
                    var pool = new tblKursPool(uow) { KursBezeichung = "Yoga am Abend", KursShort = "YA", AnzahlEinheiten = 2, TeilnehmerLimit = 12 };
                    var tarif = new tblMitgliedschaft(uow) { Description = "Kurstarif", AsDefinedByCourse = true };
                    var course = new tblKursTimelineMainEntry(uow) { KursIDReftblKursPool = pool, Kursnummer = "K-100", DisplayedKursName = "Yoga am Abend" };
                    new tblKursTimeline(uow) { GuidKursID = course, KursIDReftblKursPool = pool, StartTime = first, EndTime = first.AddMinutes(90) };
                    new tblKursTimeline(uow) { GuidKursID = course, KursIDReftblKursPool = pool, StartTime = first.AddDays(7), EndTime = first.AddDays(7).AddMinutes(90) };
                    var teil = new tblTeilnehmer(uow) { Vorname = "Lena", Nachname = "Vogt" };
                    uow.CommitChanges();
                    // The keys are taken after the commit, and the second unit of work finds the
                    // person and course by them.
                    tnid = teil.TNID;
                    courseKey = course.GuidKursID;

                    // Booked the way the mass booking books one person: the dates, then the contract.
                    BookingMethods.SessionToUse = uow;
                    // Only this course's dates, matched by its guid; the same collection is handed
                    // on to BookingMethods.xpSelectedTimeLine below.
                    var dates = new XPCollection<tblKursTimeline>(uow, CriteriaOperator.Parse("[GuidKursID] = ?", course.GuidKursID));
                    // The many positional flags are passed as the mass booking passes them; the
                    // test stops here if the date booking does not report true.
                    Assert.True(MassBookingClass.terminierungsProcess(dates, true, false, 0, Guid.Empty, new XPCollection<tblKursTimeline>(uow),
                        teil, course, course.GuidKursID, true, false, false, false, first, false, tarif, false, null));
                    // Static BookingMethods state, set before the contract is booked; it is not
                    // reset afterwards, so later tests see these values.
                    BookingMethods.xpSelectedTimeLine = dates;
                    BookingMethods.ersterKursTag = first.Date;
                    MassBookingClass.bookPersonMembership(tarif.AutoIDMitgliedschaft, teil, course, false, null, null, "Test", null);
                    // Without this commit the second unit of work would find neither the dates nor
                    // the contract.
                    uow.CommitChanges();
                }

                using (var uow = db.NewUnitOfWork())
                {
                    tblTeilnehmer teil = dbLookUp.getTeilnehmerByID(tnid, uow);
                    tblKursTimelineMainEntry course = dbLookUp.getMaintimelineByGuid(courseKey, uow);

                    // Counts only entries flagged as participant that point at a date of this
                    // course: one for each of the two dates.
                    Assert.Equal(2, teil.KursTermineDesTeilnehmers.Count(t => t.Teilnehmer && t.RefIDtblKursTimeline.GuidKursID == course));
                    // Every date of the course counts exactly the one booked person.
                    Assert.All(course.KursTimeLine, date => Assert.Equal(1, date.countParticipants));
                    Assert.Equal(1, course.maxParticipantsInCourse);

                    tblTarifeTeilnehmer contract = teil.TarifeTeilnehmer.Single();
                    Assert.Same(course, contract.GuidIDFromCourse);
                    Assert.Same(teil, contract.Besteller);
                    Assert.Equal("Kurstarif", contract.tarifDescription);
                    // The contract runs from the day of the first date to the day of the second:
                    // first.AddDays(7).Date.
                    Assert.Equal(first.Date, contract.FromDate);
                    Assert.Equal(first.AddDays(7).Date, contract.ToDate);
                    // Both dates lie in the future, so neither has been used yet: 2 left.
                    Assert.Equal(2, contract.CountDatesLeft);
                }
            }
        }

        [Fact]
        public void TrainerStatementRowIsMadeWhenTheCoursePoolIsNotAmongTheRates()
        {
            using (var db = new ScratchDatabase())
            using (var uow = db.NewUnitOfWork())
            {
                DateTime start = DateTime.Today.AddDays(7).AddHours(18);
                var pool = new tblKursPool(uow) { KursBezeichung = "Yoga am Abend", KursShort = "YA", AnzahlEinheiten = 1, TeilnehmerLimit = 12 };
                var course = new tblKursTimelineMainEntry(uow) { KursIDReftblKursPool = pool, Kursnummer = "K-100", DisplayedKursName = "Yoga am Abend" };
                var date = new tblKursTimeline(uow) { GuidKursID = course, KursIDReftblKursPool = pool, StartTime = start, EndTime = start.AddMinutes(90) };
                var trainer = new tblTeilnehmer(uow) { Vorname = "Jonas", Nachname = "Keller" };
                // The trainer's entry on the date, flagged Assistent, with the course guid copied
                // onto it.
                var entry = new tblNMKurseTeilnehmer(uow) { RefIDtblTeilnehmer = trainer, RefIDtblKursTimeline = date, GuidIDKurs = course.GuidKursID, Assistent = true };
                uow.CommitChanges();

                // Neither the course pool nor the trainer has rates passed in.
                var pools = new Dictionary<int, tblKursPool>();
                var trainers = new Dictionary<int, tblDebitorenKreditorenManagement>();
                // A process-wide singleton; this test only reads from it and leaves its lists as
                // they are.
                centralTempDataStore store = centralTempDataStore.Instance();
                // The named arguments pick the by-duration and the by-rates statement overloads.
                foreach (abrechnungsWrapper row in new[] {
                    store.copyAbrechnungsWrapper(new abrechnungsWrapper(), entry, pools, trainers, Stundenumrechnung: true),
                    store.copyAbrechnungsWrapper(new abrechnungsWrapper(), entry, pools, trainers, switchBetrag: false, switchIt: false) })
                {
                    // Each of the two rows names the trainer by TNID, even though neither
                    // dictionary has an entry for the pool or the trainer.
                    Assert.Equal(trainer.TNID, row.TNIDTeilnehmer);
                    // With no rates found for the course pool, the team-leader rate stays 0.
                    Assert.Equal(0M, row.StundensatzTeamleiterVonKrusGrundlagen);
                }
            }
        }

        [Fact]
        public void TrainerFeePerParticipantThatCannotBeWorkedOutIsNotGivenAsAFee()
        {
            using (var db = new ScratchDatabase())
            using (var uow = db.NewUnitOfWork())
            {
                DateTime start = DateTime.Today.AddDays(7).AddHours(18);
                var pool = new tblKursPool(uow) { KursBezeichung = "Yoga am Abend", KursShort = "YA", AnzahlEinheiten = 1, TeilnehmerLimit = 12 };
                var course = new tblKursTimelineMainEntry(uow) { KursIDReftblKursPool = pool, Kursnummer = "K-100", DisplayedKursName = "Yoga am Abend", BruttoPreis = 100m };
                var date = new tblKursTimeline(uow) { GuidKursID = course, KursIDReftblKursPool = pool, StartTime = start, EndTime = start.AddMinutes(90) };
                uow.CommitChanges();
                var trainer = new tblTeilnehmer(uow) { Vorname = "Jonas", Nachname = "Keller" };
                var eva = new tblTeilnehmer(uow) { Vorname = "Eva", Nachname = "Lang" };
                var tom = new tblTeilnehmer(uow) { Vorname = "Tom", Nachname = "Berg" };
                var entry = new tblNMKurseTeilnehmer(uow) { RefIDtblTeilnehmer = trainer, RefIDtblKursTimeline = date, GuidIDKurs = course.GuidKursID, Teamleiter = true };
                new tblNMKurseTeilnehmer(uow) { RefIDtblTeilnehmer = eva, RefIDtblKursTimeline = date, GuidIDKurs = course.GuidKursID, Teilnehmer = true };
                new tblNMKurseTeilnehmer(uow) { RefIDtblTeilnehmer = tom, RefIDtblKursTimeline = date, GuidIDKurs = course.GuidKursID, Teilnehmer = true };
                // A rate of 30 per hour, reachable only through the trainers dictionary below,
                // keyed by the trainer's TNID.
                var rates = new tblDebitorenKreditorenManagement(uow) { TeamleaderHonorarJeStunde = 30m };
                uow.CommitChanges();
                // Tom is deleted from the persons; his place on the date stays, without a person.
                tom.Delete();
                // The deletion is committed before the statement is built, so the date has a
                // participant entry with no person behind it.
                uow.CommitChanges();

                var trainers = new Dictionary<int, tblDebitorenKreditorenManagement> { { trainer.TNID, rates } };
                centralTempDataStore store = centralTempDataStore.Instance();
                // An occupancy entry for the date with a minimum of one participant; it is cleared
                // again in finally.
                store.AuslastungsList.Add(new K3Daten.Data.auslastungsWrapper { AutoIDKursdates = date.AutoIDKursDates, MindestTeilnehmer = 1 });
                // A payment of 100 for Eva on this course and none for Tom; the course's gross
                // price is also 100.
                store.cashWrapperList.Add(new cashTermineWrapper { GuidIDKurs = course.GuidKursID.ToString(), TNID = eva.TNID, CashBetrag = 100m });
                // Switches the statement to a fee per participant; because the store is shared,
                // this flag and both lists are reset in finally.
                store.nutzeTrainerHonorarJeTeilnehmer = true;
                try
                {
                    // Both statement overloads that pay per participant.
                    Assert.ThrowsAny<Exception>(() => store.copyAbrechnungsWrapper(new abrechnungsWrapper(), entry, new Dictionary<int, tblKursPool>(), trainers, switchBetrag: false, switchIt: false));
                    // The second overload is called without the named flags, so its defaults
                    // apply.
                    Assert.ThrowsAny<Exception>(() => store.copyAbrechnungsWrapper(new abrechnungsWrapper(), entry, new Dictionary<int, tblKursPool>(), trainers));
                }
                finally
                {
                    store.nutzeTrainerHonorarJeTeilnehmer = false;
                    store.AuslastungsList.Clear();
                    store.cashWrapperList.Clear();
                }
            }
        }

        [Fact]
        public void LotteryQuotasTogetherTakeNoMoreThanTheFreePlaces()
        {
            using (var db = new ScratchDatabase())
            using (var uow = db.NewUnitOfWork())
            {
                DateTime start = DateTime.Today.AddDays(7).AddHours(18);
                var pool = new tblKursPool(uow) { KursBezeichung = "Yoga am Abend", KursShort = "YA", AnzahlEinheiten = 1, TeilnehmerLimit = 12 };
                var course = new tblKursTimelineMainEntry(uow) { KursIDReftblKursPool = pool, Kursnummer = "K-100", DisplayedKursName = "Yoga am Abend",
                    OverrideModeParticipants = true, MaxParticipantPersistent = 5 };
                new tblKursTimeline(uow) { GuidKursID = course, KursIDReftblKursPool = pool, StartTime = start, EndTime = start.AddMinutes(90) };
                uow.CommitChanges();

                // The properties object is replaced as a whole and put back in finally, so other
                // tests keep their settings.
                CProperties previous = publicProperties.Instance().PropertiesClass;
                publicProperties.Instance().PropertiesClass = new CProperties { LotteryPriorDataPercentage = 70, LotterySecondaryDataPercentage = 30 };
                try
                {
                    // 70 % and 30 % of 5 places round to 4 and 2; together they may take only the 5.
                    var lottery = new LotteryBookingMethods();
                    // An empty participant list: none of the 5 places is taken.
                    Assert.True(lottery.SetLotteryData(new List<DataRepresentationParticipantslist>(), course));
                    Assert.Equal(5M, lottery.FreePlacesInCourse);
                    // Rounded, 4 and 2 make 6, one more than the 5 free places; the prior quota
                    // gives up the extra place, leaving 3 beside 2.
                    Assert.Equal(3M, lottery.CountPriorData);
                    Assert.Equal(2M, lottery.CountSecondaryData);
                }
                finally
                {
                    publicProperties.Instance().PropertiesClass = previous;
                }
            }
        }
    }
}
