/*
 * Runs mass bookings and the booking form against a scratch database and checks what they store:
 * contracts, course dates and payment dates (tblCashTermine) with their numbers, discounts, extra
 * costs per instalment, VAT per rate and lookup fields. Helper methods build what a booking reads.
 * PrepareBooking writes the user, the payment-date table of the shared dsLegacy data set and a
 * serialized payment-method list. CreateCourse builds a two-date course with a course tariff, and
 * CreatePerson makes a person with an account. Each test runs under de-DE, and the thread's
 * culture is restored in Dispose. Tests that change CProperties settings, BookingMethods statics
 * or replication set them back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using DevExpress.Xpo;
using K3Daten;
using K3Daten.Data;
using KursOrganizer;
using Xunit;

namespace K3.Tests.DataModel
{
    /// <summary>
    /// Shares its collection with CourseBookingTests, so the two classes never run side by side
    /// over the same singletons.
    /// </summary>
    [Collection("DataModel")]
    public class MassBookingTests : IDisposable
    {
        /// <summary>
        /// Taken when the instance is made, before the constructor switches the culture. xUnit
        /// makes one instance per test and disposes it afterwards, so each test starts under de-DE
        /// and the thread gets its old culture back.
        /// </summary>
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        /// <summary>
        /// The program runs on German desktops; its price texts take the currency from the
        /// region of the current culture.
        /// </summary>
        public MassBookingTests()
        {
            // Number and currency texts are read and written in German format for the rest of the
            // test.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        }

        public void Dispose()
        {
            // Restores the culture captured before the constructor ran.
            Thread.CurrentThread.CurrentCulture = culture;
        }

        /// <summary>
        /// What the mass booking reads besides the course: the user, the payment methods (stored as
        /// P3 stores them) and the payment-date table of Legacy.xml, here for yearly payments (one
        /// unless told).
        /// </summary>
        static paymentItem PrepareBooking(Session ses, int anzahlZahlungen = 1)
        {
            // The login singleton's user is set to "Test", the same name the tests pass as the
            // booking user.
            Datenbank.Login.frm_login.Instance().User = "Test";
            // The table lives in the shared dsLegacy data set: it is created only if missing, and
            // rows that tests add to it stay there for later tests.
            DataTable termine = globaleWerte.Instance().dsLegacy.Tables["Zahlungstermine"];
            if (termine == null)
            {
                termine = globaleWerte.Instance().dsLegacy.Tables.Add("Zahlungstermine");
                termine.Columns.Add("Termin", typeof(string));
                termine.Columns.Add("Gruppe", typeof(string));
            }

            // One payment method, "Rechnung", whose payments fall on the dates of the "Year"
            // group.
            var rechnung = new paymentItem { NameDesZahlverfahrens = "Rechnung", anzahlZahlungen = anzahlZahlungen, TerminGroup = "Year" };
            var methods = new PaymentMethodList();
            methods.ClientConfiguration.Add(rechnung);
            // The list is stored in the binary form BinaryFormatter writes, under the document
            // name globalPaymentMethods.StorageDocName; LoadTheForm stores the same form on the
            // course pool.
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, methods);
                new centralStorageEngine(ses) { DocName = globalPaymentMethods.StorageDocName, doc = stream.ToArray() }.Save();
            }
            // Returned so the test hands the very same item to ProcessBookingClass.
            return rechnung;
        }

        static tblKursTimelineMainEntry CreateCourse(Session ses, DateTime first, out tblMitgliedschaft tarif)
        {
            // A pool price of 100 at 19 % VAT: a single yearly payment comes to 100 + 19 = 119,
            // the amount the first test expects.
            var pool = new tblKursPool(ses) { KursBezeichung = "Pilates", KursShort = "PI", AnzahlEinheiten = 2, TeilnehmerLimit = 10, GesamtPreis = 100m, UmsatzsteuerWert = 19m };
            pool.Save();
            // A tariff whose terms the course defines; every booking in this class books this
            // tariff beside the course.
            tarif = new tblMitgliedschaft(ses) { Description = "Kurstarif", AsDefinedByCourse = true };
            tarif.Save();
            // The course is approved by the admin.
            var course = new tblKursTimelineMainEntry(ses) { KursIDReftblKursPool = pool, Kursnummer = "PIL-1", DisplayedKursName = "Pilates", ApprovalStatusByAdmin = courseStatus.Kursfreigegeben };
            // Two one-hour dates a week apart, each saved with its course reference.
            new tblKursTimeline(ses) { GuidKursID = course, KursIDReftblKursPool = pool, StartTime = first, EndTime = first.AddHours(1) }.Save();
            new tblKursTimeline(ses) { GuidKursID = course, KursIDReftblKursPool = pool, StartTime = first.AddDays(7), EndTime = first.AddDays(7).AddHours(1) }.Save();
            // Saved after its dates, so the course is stored together with them.
            course.Save();
            return course;
        }

        /// <summary>The course charges two extra costs at 10 net a unit: a script of 4 units and a mat of 2.</summary>
        static void AddTwoExtraCosts(tblKursTimelineMainEntry course)
        {
            // Every row costs 10 net a unit, 11.90 gross (10 plus 19 %); its total is gross times
            // units: 4 × 11.90 = 47.60 and 2 × 11.90 = 23.80.
            string row = "<ExtraKostenTabelle><Beschreibung>{0}</Beschreibung><AnzahlEinheiten>{1}</AnzahlEinheiten><KostenJeEinheit>10</KostenJeEinheit><BruttoKosten>11.90</BruttoKosten>"
                         + "<Gesamtkosten>{2}</Gesamtkosten><Umsatzsteuer>19</Umsatzsteuer><Selected>true</Selected><anzahlMinus1>false</anzahlMinus1></ExtraKostenTabelle>";
            course.ExtraKostenTabelle = "<DocumentElement>" + string.Format(row, "Skript", 4, "47.60") + string.Format(row, "Matte", 2, "23.80") + "</DocumentElement>";
            // Without this flag the course's extra-cost table would not be used when a booking is
            // made.
            course.useExtrakostenTabelleBeiBuchung = true;
            course.Save();
        }

        /// <summary>The stored extra costs with their units, for example "Matte 1, Skript 2".</summary>
        static string Units(string extraKostenTabelle)
        {
            // The entries are sorted as text, so "Matte" comes before "Skript" whatever their
            // stored order, and two tables compare as equal strings.
            return string.Join(", ", Helpers.getExtraKostenTabelleFromString(extraKostenTabelle).Rows.Cast<DataRow>().Select(r => r["Beschreibung"] + " " + r["AnzahlEinheiten"]).OrderBy(t => t));
        }

        static tblTeilnehmer CreatePerson(Session ses, string vorname, string nachname)
        {
            var teil = new tblTeilnehmer(ses) { Vorname = vorname, Nachname = nachname };
            // The first save gives the person a TNID; only then can the group index be set to it
            // and saved again.
            teil.Save();
            // Everyone here pays for themselves, from their own account: their group is their own.
            teil.GroupIndex = teil.TNID;
            teil.Save();
            // Every person made here gets an account with the same holder format and IBAN, so
            // payment methods that need an account are open to them.
            new tblKonto(ses) { RefTotblTeilnehmerKTO = teil, Bank = "Stadtsparkasse", KontoInhaber = vorname + " " + nachname, IBANCode = "DE02120300000000202051" }.Save();
            return teil;
        }

        static SelectedMassBookings Selection(tblTeilnehmer teil, tblKursTimelineMainEntry course)
        {
            // A selected row for the mass booking: the person by replication guid, the course by
            // its guid.
            return new SelectedMassBookings { CourseGuidID = course.GuidKursID, PersonRepGuid = teil.repGuid, Selected = true };
        }

        /// <summary>
        /// The same results are expected whether or not invoicing is deferred.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TwoPersonsAreBookedIntoACourseWithATariffAndGetTheirPaymentDates(bool invoiceProcessingLater)
        {
            using (var db = new ScratchDatabase())
            {
                // Bookings go through the default session; the checks read back through a fresh
                // unit of work of the scratch database.
                Session ses = XpoDefault.Session;
                paymentItem rechnung = PrepareBooking(ses);
                DateTime first = DateTime.Today.AddDays(14).AddHours(9);
                tblKursTimelineMainEntry course = CreateCourse(ses, first, out tblMitgliedschaft tarif);
                // An earlier booking with its invoice: the run's numbers follow the highest on record.
                tblTeilnehmer earlier = CreatePerson(ses, "Jonas", "Frei");
                // GroupIndex 41 and summary number 500 are the highest on record; the asserts
                // below expect 42 and a number above 500 for this run.
                var earlierContract = new tblTarifeTeilnehmer(ses) { RefToTeilnehmer = earlier, RefIDToTarif = tarif, GroupIndex = 41, FromDate = DateTime.Today, ToDate = DateTime.Today };
                earlierContract.Save();
                new tblCashTermine(ses) { ReferenzTeilnehmerTarif = earlierContract, Besteller = earlier, GroupForSummaryInt = 500, CashBetrag = 10m, Ausfuehrungstermin = DateTime.Today }.Save();
                tblTeilnehmer mia = CreatePerson(ses, "Mia", "Roth");
                tblTeilnehmer tom = CreatePerson(ses, "Tom", "Roth");

                // Both persons in one run, so their payment dates share one summary number.
                MassBookingClass.ProcessBookingClass(new List<SelectedMassBookings> { Selection(mia, course), Selection(tom, course) }, "Test", invoiceProcessingLater, ses, rechnung);

                using (var uow = db.NewUnitOfWork())
                {
                    foreach (int tnid in new[] { mia.TNID, tom.TNID })
                    {
                        tblTeilnehmer teil = dbLookUp.getTeilnehmerByID(tnid, uow);
                        tblTarifeTeilnehmer contract = teil.TarifeTeilnehmer.Single();
                        Assert.Equal(course.GuidKursID, contract.GuidIDFromCourse.GuidKursID);
                        Assert.Equal("Kurstarif", contract.RefIDToTarif.Description);
                        Assert.Equal("MassBooking", contract.Anmeldeart);
                        // One above the earlier 41, and the same for both persons of the run.
                        Assert.Equal(42, contract.GroupIndex);
                        Assert.Equal("Rechnung", contract.paymentMethod);
                        Assert.Equal(2, teil.KursTermineDesTeilnehmers.Count(t => t.Teilnehmer && t.GuidIDKurs == course.GuidKursID));

                        tblCashTermine payment = contract.gebuchteTarifeDesTeilnehmerCashTermine.Single();
                        Assert.Equal(tnid, payment.Besteller.TNID);
                        Assert.Equal("Rechnung", payment.Zahlart);
                        // One payment due today of 119: the pool price of 100 plus 19 % VAT.
                        Assert.Equal(DateTime.Today, payment.Ausfuehrungstermin.Date);
                        Assert.Equal(119m, Math.Round(payment.CashBetrag, 2));
                    }
                    // The payment dates of one run are invoiced together, under a number above those on record.
                    int summary = Assert.Single(new XPQuery<tblCashTermine>(uow).Where(c => c.Besteller.TNID != earlier.TNID).Select(c => c.GroupForSummaryInt).ToList().Distinct());
                    Assert.True(summary > 500);
                }
            }
        }

        /// <summary>
        /// Two payments a year with two discounts on the booking (20 and 6.50), each payment date with
        /// a cash number of its own: every date carries half of each discount, whichever rule
        /// spreads the extra costs (here there are none).
        /// </summary>
        [Theory]
        [InlineData(CProperties.teilZahlungsRegelExtrakosten.alles_im_ersten_Monat)]
        [InlineData(CProperties.teilZahlungsRegelExtrakosten.acrosstheboard)]
        public void EachInstalmentCarriesHalfOfEveryDiscount(CProperties.teilZahlungsRegelExtrakosten extraCostRule)
        {
            // The settings object is shared by the whole process: both rules changed below are
            // saved here and put back in finally.
            CProperties settings = MITETOR.classes.publicProperties.Instance().PropertiesClass;
            CProperties.teilzahlungsRegelRechnungsnummerErzeugung rule = settings.RegelZurTeilzahlungsErzeugung;
            CProperties.teilZahlungsRegelExtrakosten spread = settings.RegelZurVerteilungDerExtrakostenBeiTeilzahlung;
            using (var db = new ScratchDatabase())
            {
                Session ses = XpoDefault.Session;
                paymentItem rechnung = PrepareBooking(ses, 2);
                // A second date in the "Year" group, so the two payments of the year each have a
                // date.
                globaleWerte.Instance().dsLegacy.Tables["Zahlungstermine"].Rows.Add("01.07.", "Year");
                tblKursTimelineMainEntry course = CreateCourse(ses, DateTime.Today.AddDays(14).AddHours(9), out tblMitgliedschaft tarif);
                tblTeilnehmer mia = CreatePerson(ses, "Mia", "Roth");
                // The discounts selected for the booking; each becomes a row of the discount-card table.
                foreach (decimal wert in new[] { 20m, 6.5m })
                    BookingMethods.discountData.Add(new rabattItems { Description = "Karte " + wert, discountType = rabattItems.discountCalculationBase.discountIsFixedValue, fixedDiscount = wert, Selected = true });

                // Each payment date gets a cash number of its own.
                settings.RegelZurTeilzahlungsErzeugung = CProperties.teilzahlungsRegelRechnungsnummerErzeugung.neueCashnummerFuerJedenZahlungstermin;
                settings.RegelZurVerteilungDerExtrakostenBeiTeilzahlung = extraCostRule;
                try
                {
                    // Called in try, so the finally block resets the settings and the discount
                    // list even if the booking throws.
                    MassBookingClass.ProcessBookingClass(new List<SelectedMassBookings> { Selection(mia, course) }, "Test", false, ses, rechnung);
                }
                finally
                {
                    settings.RegelZurTeilzahlungsErzeugung = rule;
                    settings.RegelZurVerteilungDerExtrakostenBeiTeilzahlung = spread;
                    // discountData is static; left filled, it would add these discounts to the
                    // next booking.
                    BookingMethods.discountData.Clear();
                }

                using (var uow = db.NewUnitOfWork())
                {
                    List<tblCashTermine> payments = new XPQuery<tblCashTermine>(uow).ToList();
                    Assert.Equal(2, payments.Count);
                    // Half of 20 is 10 and half of 6.50 is 3.25; the amounts are sorted, so the
                    // row order of the stored table does not matter.
                    Assert.All(payments, p => Assert.Equal(new[] { 3.25m, 10m },
                        Helpers.getRabattkartenFromString(p.RabattkartenSpeicher).Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["RabattBetrag"])).OrderBy(b => b)));
                }
            }
        }

        /// <summary>
        /// Two payments a year, each with a cash number of its own, and the extra costs spread
        /// evenly over them: of 4 and of 2 units, every payment date carries 2 and 1.
        /// </summary>
        [Fact]
        public void EachInstalmentCarriesHalfOfTheUnitsOfEveryExtraCost()
        {
            CProperties settings = MITETOR.classes.publicProperties.Instance().PropertiesClass;
            CProperties.teilzahlungsRegelRechnungsnummerErzeugung rule = settings.RegelZurTeilzahlungsErzeugung;
            CProperties.teilZahlungsRegelExtrakosten spread = settings.RegelZurVerteilungDerExtrakostenBeiTeilzahlung;
            using (var db = new ScratchDatabase())
            {
                Session ses = XpoDefault.Session;
                paymentItem rechnung = PrepareBooking(ses, 2);
                globaleWerte.Instance().dsLegacy.Tables["Zahlungstermine"].Rows.Add("01.07.", "Year");
                tblKursTimelineMainEntry course = CreateCourse(ses, DateTime.Today.AddDays(14).AddHours(9), out tblMitgliedschaft tarif);
                AddTwoExtraCosts(course);
                tblTeilnehmer mia = CreatePerson(ses, "Mia", "Roth");

                // Each payment date gets a cash number of its own, as in the discount test above.
                settings.RegelZurTeilzahlungsErzeugung = CProperties.teilzahlungsRegelRechnungsnummerErzeugung.neueCashnummerFuerJedenZahlungstermin;
                // Extra costs are spread evenly over the instalments.
                settings.RegelZurVerteilungDerExtrakostenBeiTeilzahlung = CProperties.teilZahlungsRegelExtrakosten.acrosstheboard;
                try
                {
                    MassBookingClass.ProcessBookingClass(new List<SelectedMassBookings> { Selection(mia, course) }, "Test", false, ses, rechnung);
                }
                finally
                {
                    settings.RegelZurTeilzahlungsErzeugung = rule;
                    settings.RegelZurVerteilungDerExtrakostenBeiTeilzahlung = spread;
                }

                using (var uow = db.NewUnitOfWork())
                {
                    List<tblCashTermine> payments = new XPQuery<tblCashTermine>(uow).ToList();
                    Assert.Equal(2, payments.Count);
                    // The 4 units of the script halve to 2 and the 2 of the mat to 1, on each of
                    // the two payments.
                    Assert.All(payments, p => Assert.Equal("Matte 1, Skript 2", Units(p.ExtraKostenTabelle)));
                }
            }
        }

        /// <summary>
        /// The booking form books the same course with two extra costs (4 and 2 units) on two
        /// payments a year, each with a cash number of its own: all in the first payment, or spread
        /// evenly (every row by its own units). The invoice written afterwards keeps the full units.
        /// </summary>
        [Theory]
        [InlineData(CProperties.teilZahlungsRegelExtrakosten.alles_im_ersten_Monat, "Matte 2, Skript 4", "Matte 0, Skript 0")]
        [InlineData(CProperties.teilZahlungsRegelExtrakosten.acrosstheboard, "Matte 1, Skript 2", "Matte 1, Skript 2")]
        public void TheBookingFormSpreadsTheExtraCostsOverTheInstalmentsAndInvoicesThemInFull(CProperties.teilZahlungsRegelExtrakosten extraCostRule, string first, string second)
        {
            CProperties settings = MITETOR.classes.publicProperties.Instance().PropertiesClass;
            CProperties.teilzahlungsRegelRechnungsnummerErzeugung rule = settings.RegelZurTeilzahlungsErzeugung;
            CProperties.teilZahlungsRegelExtrakosten spread = settings.RegelZurVerteilungDerExtrakostenBeiTeilzahlung;
            using (var db = new ScratchDatabase())
            {
                Session ses = XpoDefault.Session;
                paymentItem rechnung = PrepareBooking(ses, 2);
                globaleWerte.Instance().dsLegacy.Tables["Zahlungstermine"].Rows.Add("01.07.", "Year");
                tblKursTimelineMainEntry course = CreateCourse(ses, DateTime.Today.AddDays(14).AddHours(9), out tblMitgliedschaft tarif);
                AddTwoExtraCosts(course);
                tblTeilnehmer mia = CreatePerson(ses, "Mia", "Roth");

                // Here the numbering rule is inkrementell, unlike the two mass-booking tests
                // above.
                settings.RegelZurTeilzahlungsErzeugung = CProperties.teilzahlungsRegelRechnungsnummerErzeugung.inkrementell;
                settings.RegelZurVerteilungDerExtrakostenBeiTeilzahlung = extraCostRule;
                try
                {
                    // The form is loaded and booked inside try, so the rules are put back even if
                    // the booking throws.
                    BookWithTheForm(LoadTheForm(ses, mia, course, rechnung), ses);
                }
                finally
                {
                    settings.RegelZurTeilzahlungsErzeugung = rule;
                    settings.RegelZurVerteilungDerExtrakostenBeiTeilzahlung = spread;
                }

                using (var uow = db.NewUnitOfWork())
                {
                    // Ordered by instalment number. All in the first payment gives 2 and 4 units
                    // first and 0 and 0 second; spread evenly, each payment gets 1 and 2.
                    Assert.Equal(new[] { first, second }, new XPQuery<tblCashTermine>(uow).OrderBy(c => c.zahlungsNummerTeilzahlung).ToList().Select(c => Units(c.ExtraKostenTabelle)));
                    // The single invoice record keeps the full 2 and 4 units, whichever rule split
                    // the payments.
                    Assert.Equal("Matte 2, Skript 4", Units(new XPQuery<tblRechnungsbetrag>(uow).Single().ExtraKostenTabelle));
                }
            }
        }

        /// <summary>The booking form loaded for the person and the course, whose only payment method is the given one.</summary>
        static frmBookingSpecificationsNewPriceModel LoadTheForm(Session ses, tblTeilnehmer person, tblKursTimelineMainEntry course, paymentItem method)
        {
            var methods = new PaymentMethodList();
            methods.ClientConfiguration.Add(method);
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, methods);
                // The course pool carries a serialized list whose only method is the one passed
                // in, stored in the same binary form PrepareBooking uses.
                course.KursIDReftblKursPool.paymentMethods = stream.ToArray();
            }
            course.KursIDReftblKursPool.Save();
            // The first course day is the day of the earliest date of the course.
            BookingMethods.ersterKursTag = course.KursTimeLine.Min(t => t.StartTime).Date;
            // As the web booking does before it loads the form.
            BookingMethods.BuchungMitSpätererRechnungslegung = false;
            // The form is a singleton: every test gets the same instance, reloaded here for this
            // person and course.
            frmBookingSpecificationsNewPriceModel form = frmBookingSpecificationsNewPriceModel.Instance();
            // Loaded with the course's own dates, in the test's session.
            form.loadForm(person, course, course.KursTimeLine, ses);
            return form;
        }

        /// <summary>The form's booking on the payment method "Rechnung", chosen outside the form.</summary>
        static void BookWithTheForm(frmBookingSpecificationsNewPriceModel form, Session ses)
        {
            try
            {
                // The payment method counts as chosen outside the form; the flag is cleared in
                // finally, while Zahlungsmethode keeps its value afterwards.
                BookingMethods.boolZahlungsmethodeExternDefiniert = true;
                BookingMethods.Zahlungsmethode = "Rechnung";
                // The booking button's handler, called directly with the test's session.
                form.simpleButton1_Click(ses);
            }
            finally
            {
                BookingMethods.boolZahlungsmethodeExternDefiniert = false;
            }
        }

        /// <summary>
        /// Three payments a year, of which the date table of the yearly group gives only two dates:
        /// the booking stops with its cause instead of leaving the third payment unbilled.
        /// </summary>
        [Fact]
        public void AnInstalmentWithoutAPaymentDateStopsTheFormBooking()
        {
            using (var db = new ScratchDatabase())
            {
                Session ses = XpoDefault.Session;
                // Three payments a year for the one "Year" group.
                paymentItem rechnung = PrepareBooking(ses, 3);
                DataTable termine = globaleWerte.Instance().dsLegacy.Tables["Zahlungstermine"];
                termine.Rows.Add("01.07.", "Year");
                termine.Rows.Add("01.10.", "Year");
                tblKursTimelineMainEntry course = CreateCourse(ses, DateTime.Today.AddDays(14).AddHours(9), out tblMitgliedschaft tarif);
                frmBookingSpecificationsNewPriceModel form = LoadTheForm(ses, CreatePerson(ses, "Mia", "Roth"), course, rechnung);

                // The booking must fail with exactly this exception type and not finish without
                // billing the third payment.
                Assert.Throws<IndexOutOfRangeException>(() => BookWithTheForm(form, ses));
            }
        }

        /// <summary>
        /// With replication, the membership that the form books beside the course is announced as new
        /// under the guid that it is saved with.
        /// </summary>
        [Fact]
        public void AMembershipBookedWithTheFormIsReplicatedAsNew()
        {
            using (var db = new ScratchDatabase())
            {
                Session ses = XpoDefault.Session;
                paymentItem rechnung = PrepareBooking(ses);
                tblKursTimelineMainEntry course = CreateCourse(ses, DateTime.Today.AddDays(14).AddHours(9), out tblMitgliedschaft tarif);
                // A membership of 365 days, booked beside the course through the form.
                var membership = new tblMitgliedschaft(ses) { Description = "Mitgliedschaft", PaymentDuration = 365 };
                membership.Save();
                frmBookingSpecificationsNewPriceModel form = LoadTheForm(ses, CreatePerson(ses, "Mia", "Roth"), course, rechnung);
                try
                {
                    // Replication, sharing with the tariff and the chosen membership are all
                    // switched off again in finally, because each of them is shared beyond this
                    // test.
                    globaleWerte.Instance().nutzeReplikation = true;
                    form.boolShareWithTarif = true;
                    BookingMethods.Mit = membership;
                    BookWithTheForm(form, ses);
                }
                finally
                {
                    globaleWerte.Instance().nutzeReplikation = false;
                    form.boolShareWithTarif = false;
                    BookingMethods.Mit = null;
                }

                using (var uow = db.NewUnitOfWork())
                {
                    // The guid that the membership contract was saved with; the replication entry
                    // must carry the same one.
                    string repGuid = new XPQuery<tblTarifeTeilnehmer>(uow).Single(c => c.RefIDToTarif.Description == "Mitgliedschaft").repGuid;
                    // The "new" entry is written by a task of its own.
                    bool announced = false;
                    // Checks up to 50 times, waiting 100 ms after each miss (about 5 seconds in
                    // all), and stops at the first match.
                    for (int i = 0; i < 50 && !announced; i++, Thread.Sleep(100))
                        announced = new XPQuery<replikationsStatus>(uow).Any(r => r.guidToUse == repGuid && r.Status == replikationsStatus.repStatus.neu);
                    Assert.True(announced);
                }
            }
        }

        /// <summary>
        /// A person without a bank account, on a course whose only payment method needs one: the form
        /// still loads, with no payment method chosen.
        /// </summary>
        [Fact]
        public void TheFormLoadsForAPersonWithoutAnAccountWhenEveryMethodNeedsOne()
        {
            using (var db = new ScratchDatabase())
            {
                Session ses = XpoDefault.Session;
                // A direct-debit method that needs an account; it becomes the course's only method
                // in LoadTheForm.
                paymentItem lastschrift = new paymentItem { NameDesZahlverfahrens = "Lastschrift", anzahlZahlungen = 1, TerminGroup = "Year", KontoRequired = true };
                // Still needed for the user, the payment-date table and the stored method list,
                // though its returned "Rechnung" item is not used.
                PrepareBooking(ses);
                tblKursTimelineMainEntry course = CreateCourse(ses, DateTime.Today.AddDays(14).AddHours(9), out tblMitgliedschaft tarif);
                // Made by hand rather than with CreatePerson, so Lea has no account.
                var lea = new tblTeilnehmer(ses) { Vorname = "Lea", Nachname = "Berg" };
                lea.Save();

                LoadTheForm(ses, lea, course, lastschrift);

                // No method fits a person without an account, so none is chosen, and loading does
                // not throw.
                Assert.Null(BookingMethods.selectedZahlart);
            }
        }

        /// <summary>
        /// The course's extra costs keep their VAT as stored, with a point ("7.5"), when it stands
        /// behind the unit and total columns (the reader rewrites only columns 1 to 4 in the
        /// machine's culture): one counted unit, and three with the first one free. The payment's
        /// VAT table has 7.5 % beside the course's 19 %.
        /// </summary>
        [Fact]
        public void ExtraCostsAreTaxedAtTheirOwnVatRate()
        {
            using (var db = new ScratchDatabase())
            {
                Session ses = XpoDefault.Session;
                paymentItem rechnung = PrepareBooking(ses);
                tblKursTimelineMainEntry course = CreateCourse(ses, DateTime.Today.AddDays(14).AddHours(9), out tblMitgliedschaft tarif);
                // Gross per unit 10.75 is 10 plus 7.5 %; VAT is written with a point and placed
                // after the unit and total columns.
                string row = "<ExtraKostenTabelle><Beschreibung>Skript</Beschreibung><AnzahlEinheiten>{0}</AnzahlEinheiten><KostenJeEinheit>10</KostenJeEinheit><BruttoKosten>10.75</BruttoKosten>"
                             + "<Gesamtkosten>{1}</Gesamtkosten><Umsatzsteuer>7.5</Umsatzsteuer><Selected>true</Selected><anzahlMinus1>{2}</anzahlMinus1></ExtraKostenTabelle>";
                // One unit costs 10.75. Three units with the first free cost 2 × 10.75 = 21.50.
                course.ExtraKostenTabelle = "<DocumentElement>" + string.Format(row, 1, "10.75", "false") + string.Format(row, 3, "21.50", "true") + "</DocumentElement>";
                course.useExtrakostenTabelleBeiBuchung = true;
                course.Save();
                tblTeilnehmer mia = CreatePerson(ses, "Mia", "Roth");

                // One yearly payment, so a single payment date carries both VAT rates.
                MassBookingClass.ProcessBookingClass(new List<SelectedMassBookings> { Selection(mia, course) }, "Test", false, ses, rechnung);

                using (var uow = db.NewUnitOfWork())
                {
                    DataTable vat = Helpers.getdtUmsatzsteuerFromString(new XPQuery<tblCashTermine>(uow).Single().UmsatzsteuerDetailBetraege);
                    // Read with the invariant culture because the VAT is stored with a point,
                    // while the test runs under de-DE; sorted, so 7.5 comes before 19.
                    Assert.Equal(new[] { 7.5m, 19m }, vat.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["UST"], CultureInfo.InvariantCulture)).OrderBy(u => u));
                }
            }
        }

        /// <summary>
        /// The lookup fields of a payment date read without a contract or an orderer, and with an
        /// orderer who has a debtor number and an address; price details whose gross cell is empty
        /// keep their stored text when read.
        /// </summary>
        [Fact]
        public void PaymentDatesReadTheirLookupFieldsAndKeepStoredPriceDetails()
        {
            using (var db = new ScratchDatabase())
            {
                Session ses = XpoDefault.Session;
                tblTeilnehmer mia = CreatePerson(ses, "Mia", "Roth");
                // Mia's address supplies the city, postal code and coordinates read back below.
                new tblAdresse(ses) { RefToTblTeilnehmerAd = mia, PLZ = "53111", Ort = "Bonn", geoLatitude = "50.7", geoLongitude = "7.1" }.Save();
                // The debtor number is stored as text and read back as the number 10042.
                new tblDebitorenKreditorenManagement(ses) { RefTotblTeilnehmerDeKr = mia, Debitorennummer1 = "10042" }.Save();
                DataTable preise = Helpers.createPreisDetails(true);
                // The gross cell is left DBNull.
                preise.Rows.Add("Kurs", 100m, DBNull.Value, 19m);
                string stored = Helpers.getStringFromTabelle(preise);
                // A payment with neither contract nor orderer, holding the stored price details.
                new tblCashTermine(ses) { CashBetrag = 10m, Ausfuehrungstermin = DateTime.Today, preisDetailsTarife = stored }.Save();
                // A payment ordered by Mia, with no contract.
                new tblCashTermine(ses) { Besteller = mia, CashBetrag = 10m, Ausfuehrungstermin = DateTime.Today }.Save();

                using (var uow = db.NewUnitOfWork())
                {
                    tblCashTermine bare = new XPQuery<tblCashTermine>(uow).Single(c => c.Besteller == null);
                    // Without a contract or an orderer, each lookup falls back to its default: 0,
                    // DateTime.MinValue, German, and "0" for the postal code.
                    Assert.Equal(0, bare.participantID);
                    Assert.Equal(0, bare.invoiceReceiverID);
                    Assert.Equal(DateTime.MinValue, bare.ContractEnd);
                    Assert.Equal(languageChoise.languages.deutsch, bare.languageFromContract);
                    Assert.Equal(0, bare.CompanyGroupTNID);
                    Assert.Equal(0, bare.DebitorenNummer1);
                    Assert.Equal("0", bare.postalCodeInvoiceReceiver);
                    // The parsed price details come back with no rows, while the stored text stays
                    // exactly as written.
                    Assert.Empty(bare.getPreisDetailsFromString().Rows);
                    Assert.Equal(stored, bare.preisDetailsTarife);

                    tblCashTermine ordered = new XPQuery<tblCashTermine>(uow).Single(c => c.Besteller != null);
                    // 0 even though Mia's group index is her own TNID.
                    Assert.Equal(0, ordered.CompanyGroupTNID);
                    Assert.Equal(10042, ordered.DebitorenNummer1);
                    Assert.Equal("Bonn", ordered.cityInvoiceReceiver);
                    Assert.Equal("53111", ordered.postalCodeInvoiceReceiver);
                    // Longitude 7.1 and latitude 50.7, taken from the address's geo fields.
                    Assert.Equal(new[] { "7.1", "50.7" }, new[] { ordered.Langitude, ordered.Latitude });
                }
            }
        }

        [Fact]
        public void APersonAlreadyHoldingAContractForTheCourseIsNotBookedAgain()
        {
            using (var db = new ScratchDatabase())
            {
                Session ses = XpoDefault.Session;
                paymentItem rechnung = PrepareBooking(ses);
                tblKursTimelineMainEntry course = CreateCourse(ses, DateTime.Today.AddDays(14).AddHours(9), out tblMitgliedschaft tarif);
                tblTeilnehmer mia = CreatePerson(ses, "Mia", "Roth");
                // An existing contract on this very course, with group index 7 and lasting three
                // weeks.
                new tblTarifeTeilnehmer(ses) { RefToTeilnehmer = mia, RefIDToTarif = tarif, GuidIDFromCourse = course, GroupIndex = 7, FromDate = DateTime.Today, ToDate = DateTime.Today.AddDays(21) }.Save();

                MassBookingClass.ProcessBookingClass(new List<SelectedMassBookings> { Selection(mia, course) }, "Test", false, ses, rechnung);

                using (var uow = db.NewUnitOfWork())
                {
                    tblTeilnehmer teil = dbLookUp.getTeilnehmerByID(mia.TNID, uow);
                    // Still the one contract, still with group index 7: no second contract is
                    // made.
                    Assert.Equal(7, teil.TarifeTeilnehmer.Single().GroupIndex);
                    // Neither dates nor payment dates are created for the person.
                    Assert.Empty(teil.KursTermineDesTeilnehmers);
                    Assert.Empty(new XPQuery<tblCashTermine>(uow).ToList());
                }
            }
        }

        [Fact]
        public void QuarterAndTwoMonthPaymentDatesRunFromTheQuarterOfTheCourseStart()
        {
            // The payment-date rows of Legacy.xml, as the mass booking passes them on.
            DataTable termine = new DataTable();
            // Columns named as in PrepareBooking's table; here it is a local table that is not
            // shared.
            termine.Columns.Add("Termin", typeof(string));
            termine.Columns.Add("Gruppe", typeof(string));
            foreach (string termin in new[] { "01.01.", "01.04.", "01.07.", "01.10." })
                termine.Rows.Add(termin, "Quarter");
            int year = DateTime.Today.Year;
            // Column 0 of the table returned by createDate holds each payment date as a DateTime.
            Func<DataTable, List<DateTime>> dates = t => t.Rows.Cast<DataRow>().Select(r => (DateTime)r[0]).ToList();

            // A course starting in January pays in the four quarters of its year.
            Assert.Equal(new[] { 1, 4, 7, 10 }.Select(m => new DateTime(year, m, 1)), dates(tarifHandling.createDate(1, 4, "Quarter", termine)));

            // Eight quarterly payments from May: each one three months after the one before.
            List<DateTime> eight = dates(tarifHandling.createDate(5, 8, "Quarter", termine));
            Assert.Equal(8, eight.Count);
            Assert.Equal(new DateTime(year, 4, 1), eight[0]);
            for (int i = 1; i < eight.Count; i++)
                Assert.Equal(eight[i - 1].AddMonths(3), eight[i]);

            // Two-month periods: from January the six periods of the year, from November the
            // current period first, then the other five of the next year.
            DataTable zweiMonate = termine.Clone();
            foreach (string termin in new[] { "01.01.", "01.03.", "01.05.", "01.07.", "01.09.", "01.11." })
                zweiMonate.Rows.Add(termin, "TwoMonth");
            // Only the first six dates are compared.
            Assert.Equal(new[] { 1, 3, 5, 7, 9, 11 }.Select(m => new DateTime(year, m, 1)), dates(tarifHandling.createDate(1, 6, "TwoMonth", zweiMonate)).Take(6));
            // Months 11 to 21 counted from January: AddMonths(12) gives 1 January of next year, so
            // the dates are November this year, then January, March, May, July and September of
            // next year.
            Assert.Equal(new[] { 11, 13, 15, 17, 19, 21 }.Select(m => new DateTime(year, 1, 1).AddMonths(m - 1)), dates(tarifHandling.createDate(11, 6, "TwoMonth", zweiMonate)).Take(6));
        }

        [Fact]
        public void ACourseDateCancelledAfterTheBookingLeavesTheOccupancyListOnReload()
        {
            using (var db = new ScratchDatabase())
            {
                Session ses = XpoDefault.Session;
                paymentItem rechnung = PrepareBooking(ses);
                tblKursTimelineMainEntry course = CreateCourse(ses, DateTime.Today.AddDays(14).AddHours(9), out tblMitgliedschaft tarif);
                tblKursTimeline date = course.KursTimeLine.OrderBy(t => t.StartTime).First();
                // Only this date is released for booking; the other date keeps its default status.
                date.Status = buchungsStatus.ZurBuchungFreigegeben;
                date.Save();
                tblTeilnehmer mia = CreatePerson(ses, "Mia", "Roth");
                centralTempDataStore store = centralTempDataStore.Instance();

                // The booking reloads the occupancy list: the released date has its participant.
                MassBookingClass.ProcessBookingClass(new List<SelectedMassBookings> { Selection(mia, course) }, "Test", false, ses, rechnung);
                // The booking reloads the shared occupancy list itself; the released date shows
                // Mia as its one participant.
                Assert.Equal(1, store.AuslastungsList.Single(a => a.AutoIDKursdates == date.AutoIDKursDates).Teilnehmer);

                // The same date is cancelled after the booking.
                date.Status = buchungsStatus.gestrichen;
                date.Save();
                // Reloaded by hand for the course; the cancelled date's entry is gone, while Mia's
                // booking stays unchanged.
                store.reloadAuslastungslist(course.GuidKursID, course, ses);
                Assert.DoesNotContain(store.AuslastungsList, a => a.AutoIDKursdates == date.AutoIDKursDates);
            }
        }
    }
}
