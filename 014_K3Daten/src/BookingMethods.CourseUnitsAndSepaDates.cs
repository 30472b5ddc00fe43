/*
 * Keeps a participant's course-unit ledger and the SEPA direct-debit scheduling of cash entries in
 * step with bookings. The two course-unit methods read the course's unit count from its course
 * pool, add a Subtract item to the participant's CourseUnitCounter, hand the counter back and save
 * the participant, dropping any exception. The two setSEPADates overloads choose lead days from
 * the COR1 or CORE scheme, class the cash entry as first, recurrent, oneoff or final from the
 * tariff's other open entries and tariff flags, and set calculatedPaymentDay from the execution
 * date. Only the one-argument overload saves the entry and commits its UnitOfWork.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using Datenbank;
using Datenbank.Login;
using MITETOR.classes;
using KursOrganizer;
using static K3Daten.tblCashTermine;

namespace K3Daten
{
    public partial class BookingMethods
    {
        /// <summary>
        /// set the correct value of used Courseunits when course unit is mentonn in custom courses
        /// </summary>
        /// <param name="tarif"></param>
        public static void revertCourseUnitsDuringBookingOrCancelation(tblTarifeTeilnehmer tarif)
        {
            // Every exception, including a null anywhere along the course or participant chain, is
            // dropped by the empty catch, so callers get no sign that no item was written.
            try
            {
                string Unitnumber = tarif.GuidIDFromCourse.KursIDReftblKursPool.DifferentCourseUnits;
                decimal _courseUnits;
                _courseUnits = 0;
                // TryParse leaves _courseUnits at 0 when DifferentCourseUnits is null, empty or
                // not a number, and the > 0 check below then skips writing anything; for example
                // "4" gives 4 and "abc" gives 0.
                decimal.TryParse(Unitnumber, out _courseUnits);
                CourseUnitCounter garb = tarif.RefToTeilnehmer.getCourseUnitCounters();
                // Only items for this course with no RepGuidNMKurseTeilnehmer are counted, so
                // items that have that field set never affect the balance check below.
                var _add = garb.data.Where(c => c.GuidIDFromCourse == tarif.GuidIDFromCourse.GuidKursID.ToString() && string.IsNullOrEmpty(c.RepGuidNMKurseTeilnehmer));
                int _garbadd = _add.Where(x => x.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Add).Count();
                int _garbminus = _add.Where(x => x.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Subtract).Count();
                // When Add and Subtract items for the course are equally many, nothing is written;
                // for example 2 Add and 1 Subtract goes on to append one more Subtract, giving 2
                // and 2, so a second call on the same data returns here.
                if (_garbadd == _garbminus) return;
                if (_courseUnits > 0)
                {
                    decimal _omittedValue = _courseUnits;
                    decimal linkedToDiscount = 0;
                        // Copies UsedCourseUnitsForDiscount from the first booking-created item of
                        // this course whose Selector is 0, so the new item carries the same
                        // discount value; with no match it stays 0. Unlike the cancellation
                        // method, this lookup does not leave out items with
                        // RepGuidNMKurseTeilnehmer set.
                        CourseUnitCounterItems paramLinkedDiscount = garb.data.Where(c => c.CreationSource == CourseUnitCounterItems.creationSource.addedByBooking && c.Selector == 0 && c.GuidIDFromCourse == tarif.GuidIDFromCourse.GuidKursID.ToString()).FirstOrDefault();
                        if (paramLinkedDiscount != null) linkedToDiscount = paramLinkedDiscount.UsedCourseUnitsForDiscount;
                        // percentageOfAttendance is -1 here, whereas the cancellation method
                        // writes 0, so items from the two methods differ in this value.
                        CourseUnitCounterItems newUnit = new CourseUnitCounterItems
                    {
                        UsedCourseUnitsForDiscount = linkedToDiscount,
                            AdditionalDescription = tarif.Buchungsvermerk,
                        originalVAlue = _courseUnits,
                        percentageOfAttendance = -1,
                        courseUnits = _omittedValue,
                        createdBy = frm_login.Instance().User,
                        createdOn = DateTime.Now,
                        Selector = CourseUnitCounterItems.AddOrSubtractChooser.Subtract,
                        CreationSource = CourseUnitCounterItems.creationSource.addedByBooking,
                        GuidIDFromCourse = tarif.GuidIDFromCourse.GuidKursID.ToString(),
                        uniqueCourseItemtifier = string.Format("{0} {1}", tarif.GuidIDFromCourse.Kursnummer, tarif.GuidIDFromCourse.DisplayedKursName)
                    };
                    // The new item lands only in the object returned by getCourseUnitCounters; it
                    // is handed back through setCourseUnitCounters before Save writes the
                    // participant.
                    garb.data.Add(newUnit);
                    tarif.RefToTeilnehmer.setCourseUnitCounters(garb);
                    tarif.RefToTeilnehmer.Save();
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes a Subtract item for the course's full unit count on cancellation, without the
        /// Add/Subtract balance check of revertCourseUnitsDuringBookingOrCancelation, so every call
        /// with a positive unit count appends another item; exceptions are dropped the same way.
        /// </summary>
        public static void setCourseUnitsDuringCancelation(tblTarifeTeilnehmer tarif)
        {
            try
            {
                string Unitnumber = tarif.GuidIDFromCourse.KursIDReftblKursPool.DifferentCourseUnits;
                decimal _courseUnits;
                _courseUnits = 0;
                decimal.TryParse(Unitnumber, out _courseUnits);
                if (_courseUnits > 0)
                {
                    CourseUnitCounter garb = tarif.RefToTeilnehmer.getCourseUnitCounters();
                    decimal linkedToDiscount = 0;
                        // This lookup leaves out items with RepGuidNMKurseTeilnehmer set, the same
                        // filter the revert method uses for its balance count.
                        CourseUnitCounterItems paramLinkedDiscount = garb.data.Where(c => c.CreationSource == CourseUnitCounterItems.creationSource.addedByBooking && string.IsNullOrEmpty(c.RepGuidNMKurseTeilnehmer) && c.Selector == 0 && c.GuidIDFromCourse == tarif.GuidIDFromCourse.GuidKursID.ToString()).FirstOrDefault();
                        if (paramLinkedDiscount != null) linkedToDiscount = paramLinkedDiscount.UsedCourseUnitsForDiscount;
                        CourseUnitCounterItems newUnit = new CourseUnitCounterItems
                    {
                        UsedCourseUnitsForDiscount = linkedToDiscount,
                        AdditionalDescription = tarif.Buchungsvermerk,
                        originalVAlue = _courseUnits,
                        percentageOfAttendance = 0,
                        courseUnits = _courseUnits,
                        createdBy = frm_login.Instance().User,
                        createdOn = DateTime.Now,
                        Selector = CourseUnitCounterItems.AddOrSubtractChooser.Subtract,
                        CreationSource = CourseUnitCounterItems.creationSource.addedByBooking,
                        GuidIDFromCourse = tarif.GuidIDFromCourse.GuidKursID.ToString(),
                        uniqueCourseItemtifier = string.Format("{0} {1}", tarif.GuidIDFromCourse.Kursnummer, tarif.GuidIDFromCourse.DisplayedKursName)
                    };
                    garb.data.Add(newUnit);
                    tarif.RefToTeilnehmer.setCourseUnitCounters(garb);
                    tarif.RefToTeilnehmer.Save();
                }
            }
            catch { }
        }

        /// <summary>
        /// set all Datamembers so that later adjustments will be made easy
        /// </summary>
        /// <param name="cash"></param>
        public static void setSEPADates(tblCashTermine cash)
        {
            // Nothing is recalculated when the execution date lies before SEPADatumUmstellung or
            // the date calculation switch is not _true; the entry is still replicated, saved and
            // committed at the end in every case.
            CProperties prop = publicProperties.Instance().PropertiesClass;
            DateTime invD = cash.Ausfuehrungstermin;
            if (prop.SEPADatumUmstellung <= invD)
            {
                if (prop.SEPADatumLastschriftEinzugErmittlung == CProperties.sepaDatumsBerechnung._true)
                {
                    int firstD = 0;
                    int nonFirstD = 0;
                    // COR1 sets firstD to 1 and leaves nonFirstD at 0; CORE takes both lead times
                    // from the properties. With any other scheme both stay 0, usedSEPACore is not
                    // set, and the payment day becomes AddWorkdays(0) of the execution date.
                    if (prop.SEPAAuswahlStandardVerfahrenBasislastschrift == CProperties.sepaCore.COR1)
                    {
                        firstD = 1;
                        cash.usedSEPACore = sepaCore.COR1;
                    }
                    if (prop.SEPAAuswahlStandardVerfahrenBasislastschrift == CProperties.sepaCore.CORE)
                    {
                        firstD = prop.SEPAVorlaufzeitRECURRENT;
                        nonFirstD = prop.SEPAVorlaufzeitTypFIRST;
                        cash.usedSEPACore = sepaCore.CORE;
                    }
                    tblTarifeTeilnehmer tarifs = cash.ReferenzTeilnehmerTarif;
                    // Reload refreshes the tariff's cash collection before counting, so the check
                    // below does not work on a stale cached list; the current entry is left out by
                    // AutoIDCashTermin.
                    tarifs.gebuchteTarifeDesTeilnehmerCashTermine.Reload();
                    var openCashTermine = tarifs.gebuchteTarifeDesTeilnehmerCashTermine.Where(c => c.entwertet == false && c.IsGutschrift == false && c.AutoIDCashTermin != cash.AutoIDCashTermin);
                    // Any other open, non-credit entry on the same tariff makes this one recurrent
                    // with firstD lead days; with none it is first. With CORE, a RECURRENT lead of
                    // 2 and a FIRST lead of 5, a further entry gets AddWorkdays(2) and a sole
                    // entry AddWorkdays(5); with COR1 both get AddWorkdays(1).
                    if (openCashTermine.Count() > 0)
                    {
                        cash.SEPAStateAbbuchungAbfolge = sepaStateAbbuchung.recurrent;
                        cash.calculatedPaymentDay = cash.Ausfuehrungstermin.AddWorkdays(firstD);
                    }
                    if (openCashTermine.Count() == 0)
                    {
                        cash.SEPAStateAbbuchungAbfolge = sepaStateAbbuchung.first;
                        if (prop.SEPAAuswahlStandardVerfahrenBasislastschrift == CProperties.sepaCore.COR1)
                        {
                            cash.calculatedPaymentDay = cash.Ausfuehrungstermin.AddWorkdays(firstD);
                        }
                        else
                            cash.calculatedPaymentDay = cash.Ausfuehrungstermin.AddWorkdays(nonFirstD);
                    }
                    // Course, cancellation or discount-card tariffs and any tariff without
                    // automatic prolongation become oneoff, overriding first or recurrent; the
                    // non-short-circuit | reads all four flags, and the payment day already set is
                    // kept.
                    if (cash.ReferenzTeilnehmerTarif.RefIDToTarif.AsDefinedByCourse | cash.ReferenzTeilnehmerTarif.RefIDToTarif.isStornoTarif | cash.ReferenzTeilnehmerTarif.RefIDToTarif.RabattkarteGet | (cash.ReferenzTeilnehmerTarif.RefIDToTarif.AutomaticProlongue == false))
                    {
                        cash.SEPAStateAbbuchungAbfolge = sepaStateAbbuchung.oneoff;
                    }

                    // For tariffs not tied to a course, a customer cancellation dated after
                    // DateTime.MinValue and before 30 days from today marks the entry final, which
                    // also overrides oneoff; a cancellation date in the past qualifies too.
                    if (cash.ReferenzTeilnehmerTarif.GuidIDFromCourse == null && !cash.ReferenzTeilnehmerTarif.RefIDToTarif.AsDefinedByCourse) //  keine Kurstarife
                    {
                        if (cash.ReferenzTeilnehmerTarif.QuitByCustomer && (cash.ReferenzTeilnehmerTarif.DateToCancelTheContract > DateTime.MinValue && cash.ReferenzTeilnehmerTarif.DateToCancelTheContract < DateTime.Today.AddDays(30)))
                        {
                            cash.SEPAStateAbbuchungAbfolge = sepaStateAbbuchung.final;
                        }
                    }
                    // Only an entry still marked first is checked against all of the orderer's
                    // other open, non-credit entries across tariffs; if any of them is recurrent,
                    // this one becomes recurrent and gets the firstD payment day instead of the
                    // nonFirstD one. The query runs on XpoDefault.Session, not on the entry's own
                    // session.
                    if (cash.SEPAStateAbbuchungAbfolge == sepaStateAbbuchung.first)
                    {
                        XPQuery<tblCashTermine> allCashBegleichungen = new XPQuery<tblCashTermine>(XpoDefault.Session);
                        var ac = allCashBegleichungen.Where(c => c.Besteller.TNID == cash.Besteller.TNID && c.entwertet == false && c.IsGutschrift == false && c.AutoIDCashTermin != cash.AutoIDCashTermin);
                        if (ac.Count() > 0)
                        {
                            int r = ac.Where(x => x.SEPAStateAbbuchungAbfolge == sepaStateAbbuchung.recurrent).Count();
                            if (r > 0)
                            {
                                cash.SEPAStateAbbuchungAbfolge = sepaStateAbbuchung.recurrent;
                                cash.calculatedPaymentDay = cash.Ausfuehrungstermin.AddWorkdays(firstD);
                            }
                        }
                    }
                }
            }
            // Runs whether or not the SEPA fields were recalculated, recording the entry as edited
            // for replication before it is saved.
            if (globaleWerte.Instance().nutzeReplikation)
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCashTermine, replikationsStatus.repStatus.bearbeitet, cash.repGuid, null);
            }
            cash.Save();
            try
            {
                // The as-cast gives null when the session is not a UnitOfWork. Save has then
                // already written the object, so there is nothing to commit. A commit failure
                // is passed on to the caller.
                UnitOfWork x = (cash.Session as UnitOfWork);
                if (x != null) x.CommitChanges();
            }
            catch
            { throw; }
        }

        /// <summary>
        /// Set all the values of the SEPA cash correctly
        /// </summary>
        /// <param name="cash">cash to process</param>
        /// <param name="cor">CORE or COR1 for the cash</param>
        public static void setSEPADates(tblCashTermine cash, sepaCore cor)
        {
            // Repeats the classification of the one-argument overload with the passed scheme
            // instead of the configured default, but stops after the final check: it does not look
            // at the orderer's other entries, writes no replication entry and neither saves nor
            // commits, so the caller must persist the cash entry.
            CProperties prop = publicProperties.Instance().PropertiesClass;
            DateTime invD = cash.Ausfuehrungstermin;
            if (prop.SEPADatumUmstellung <= invD)
            {
                if (prop.SEPADatumLastschriftEinzugErmittlung == CProperties.sepaDatumsBerechnung._true)
                {
                    int firstD = 0;
                    int nonFirstD = 0;
                    // Passing a value other than COR1 or CORE leaves both lead days at 0 and
                    // usedSEPACore untouched.
                    if (cor == sepaCore.COR1)
                    {
                        firstD = 1;
                        cash.usedSEPACore = sepaCore.COR1;
                    }
                    if (cor == sepaCore.CORE)
                    {
                        firstD = prop.SEPAVorlaufzeitRECURRENT;
                        nonFirstD = prop.SEPAVorlaufzeitTypFIRST;
                        cash.usedSEPACore = sepaCore.CORE;
                    }
                    tblTarifeTeilnehmer tarifs = cash.ReferenzTeilnehmerTarif;
                    tarifs.gebuchteTarifeDesTeilnehmerCashTermine.Reload();
                    var openCashTermine = tarifs.gebuchteTarifeDesTeilnehmerCashTermine.Where(c => c.entwertet == false && c.IsGutschrift == false && c.AutoIDCashTermin != cash.AutoIDCashTermin);
                    if (openCashTermine.Count() > 0)
                    {
                        cash.SEPAStateAbbuchungAbfolge = sepaStateAbbuchung.recurrent;
                        cash.calculatedPaymentDay = cash.Ausfuehrungstermin.AddWorkdays(firstD);
                    }
                    // A sole open entry under COR1 still uses firstD, which is 1; only CORE
                    // switches to the FIRST lead time held in nonFirstD.
                    if (openCashTermine.Count() == 0)
                    {
                        cash.SEPAStateAbbuchungAbfolge = sepaStateAbbuchung.first;
                        if (cor == sepaCore.COR1)
                        {
                            cash.calculatedPaymentDay = cash.Ausfuehrungstermin.AddWorkdays(firstD);
                        }
                        else
                            cash.calculatedPaymentDay = cash.Ausfuehrungstermin.AddWorkdays(nonFirstD);
                    }
                    if (cash.ReferenzTeilnehmerTarif.RefIDToTarif.AsDefinedByCourse | cash.ReferenzTeilnehmerTarif.RefIDToTarif.isStornoTarif | cash.ReferenzTeilnehmerTarif.RefIDToTarif.RabattkarteGet | (cash.ReferenzTeilnehmerTarif.RefIDToTarif.AutomaticProlongue == false))
                    {
                        cash.SEPAStateAbbuchungAbfolge = sepaStateAbbuchung.oneoff;
                    }

                    if (cash.ReferenzTeilnehmerTarif.GuidIDFromCourse == null && !cash.ReferenzTeilnehmerTarif.RefIDToTarif.AsDefinedByCourse) //  keine Kurstarife
                    {
                        if (cash.ReferenzTeilnehmerTarif.QuitByCustomer && (cash.ReferenzTeilnehmerTarif.DateToCancelTheContract > DateTime.MinValue && cash.ReferenzTeilnehmerTarif.DateToCancelTheContract < DateTime.Today.AddDays(30)))
                        {
                            cash.SEPAStateAbbuchungAbfolge = sepaStateAbbuchung.final;
                        }
                    }
                }
            }
        }

    }

}
