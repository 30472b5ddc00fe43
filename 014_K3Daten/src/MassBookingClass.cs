/*
 * Books a list of selected people into courses in bulk, creating a tariff record and one booking
 * row per course date for each person. ProcessBookingClass sets shared static fields on
 * BookingMethods for each entry. It then calls bookPersonMembership, which reads those fields to
 * build and save a tblTarifeTeilnehmer, and then terminierungsProcess, which writes the
 * tblNMKurseTeilnehmer rows in its own UnitOfWork. SelectedMassBookings keeps only a course Guid
 * and a person repGuid and looks up the entities on each read through BookingMethods.SessionToUse,
 * so that session must be set before those properties are read. MassListHolder keeps one
 * process-wide static list of such entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Xpo;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace K3Daten
{
    public class MassBookingClass
    {
        /// <summary>
        /// For each selected entry, creates a tariff record and the date bookings unless the person
        /// already has a non-expired tariff record for that course. Returns at once, booking
        /// nothing, when no membership is defined by course data. The InvoiceProcessingLater
        /// argument only reaches BookingMethods.BuchungMitSpätererRechnungslegung;
        /// bookPersonMembership is always passed true.
        /// </summary>
        public static void ProcessBookingClass(List<SelectedMassBookings> massBookingList, string LoggedInUser, bool InvoiceProcessingLater, Session ses, tblTeilnehmer invoiceReceiver = null, tblTeilnehmer applicant = null)
        {

            // Must come first, because the CourseData and Person getters of SelectedMassBookings
            // and the queries below all run against this session.
            BookingMethods.SessionToUse = ses;

            // Takes the first membership that is either flagged AsDefinedByCourse or uses the
            // course-data billing type, and uses that one membership for every entry in the list.
            tblMitgliedschaft xpMitgliedschaft = (from c in new XPQuery<tblMitgliedschaft>(BookingMethods.SessionToUse)
                                                          where c.AsDefinedByCourse == true || c.tarifDefinition == tblMitgliedschaft.tarifArt.AbrechnungDurchKursdaten
                                                          select c).FirstOrDefault();

            if (xpMitgliedschaft == null) return;

            // Computed once before the loop, so every record created in this run shares one group
            // number. For example, if the highest stored GroupIndex is 41, all new records get 42.
            int MaxMehrfachbuchungCashNummer = (from x in new XPQuery<tblTarifeTeilnehmer>(BookingMethods.SessionToUse)
                                                select x.GroupIndex).Max() + 1;
                                                
            // Reassigned on each pass at the start of the payer step, so one entry's payer never
            // carries over to the next.
            tblTeilnehmer xpClient2 = null;
            // Unselected entries are skipped entirely.
            foreach (SelectedMassBookings extended in massBookingList.Where(x => x.Selected))
            {
                // Person and CourseData each run a database query on every read, so they are read
                // once into locals here.
                tblTeilnehmer processTN = extended.Person;
                tblKursTimelineMainEntry processCourse = extended.CourseData;

                // These statics are reset for every entry so values from the previous entry or an
                // earlier booking do not leak into bookPersonMembership and terminierungsProcess.
                // VerrechnungsID is null here, so terminierungsProcess links no settlement tariff.
                BookingMethods.xpSelectedTimeLine = processCourse.KursTimeLine;
                BookingMethods.ersterKursTag = processCourse.StartTime;
                BookingMethods.BereitsAbgerechnet = false;
                BookingMethods.MehrfachbuchungCashNummer = MaxMehrfachbuchungCashNummer;
                BookingMethods.VerrechnungsID = null;
                BookingMethods.Buchungstext = string.Empty;
                BookingMethods.Buchungsart = "MassBooking";
                BookingMethods.BuchungMitSpätererRechnungslegung = InvoiceProcessingLater;

                xpClient2 = invoiceReceiver;
                // If no explicit invoice receiver is given, the payer is looked up by the person's
                // GroupIndex. Otherwise the invoiceReceiver argument is passed on as the payer.
                if (invoiceReceiver == null) xpClient2 = dbLookUp.getTeilnehmerByID(processTN.GroupIndex, BookingMethods.SessionToUse);

                // This existence check queries XpoDefault.Session rather than the passed session.
                // It keeps a rerun over the same list from creating a second active record for the
                // same person and course.
                tblTarifeTeilnehmer xpTarifTeilnehmer = (from c in new XPQuery<tblTarifeTeilnehmer>(XpoDefault.Session)
                                                         where c.RefToTeilnehmer == processTN && c.GuidIDFromCourse == processCourse && c.Expired == false
                                                         select c).FirstOrDefault();


                if (xpTarifTeilnehmer == null)
                {
                    bookPersonMembership(xpMitgliedschaft.AutoIDMitgliedschaft, processTN, processCourse, true, applicant, xpClient2, LoggedInUser);
                    // The course's own timeline is passed as both the selected dates and the
                    // partial-booking dates. TeilBuchungAusgewaehlt is false, so the non-partial
                    // branch runs whatever the course's PartialBooking flag says. Participant
                    // status and later invoicing are both passed as true. This call runs even when
                    // bookPersonMembership returned early without saving a record.
                    terminierungsProcess(processCourse.KursTimeLine, false, false, 0, Guid.Empty, processCourse.KursTimeLine, processTN, processCourse, processCourse.GuidKursID, true, false, false, false, BookingMethods.ersterKursTag, false, xpMitgliedschaft, true);
                }
            }
        }

        /// <summary>
        /// Builds one tariff record for a person and course, saves it, and leaves it in
        /// BookingMethods.lastContract and ausgewaelterTarifDesTeilnehmers. It reads
        /// xpSelectedTimeLine, ersterKursTag, BereitsAbgerechnet, MehrfachbuchungCashNummer,
        /// VerrechnungsID, Buchungstext, Buchungsart and the discount and extra-cost tables from
        /// BookingMethods, so the caller must set them first.
        /// </summary>
        public static void bookPersonMembership(int tarifID, tblTeilnehmer teil, tblKursTimelineMainEntry GuidKurs, bool InvoiceProcessingLater, tblTeilnehmer applicant, tblTeilnehmer invoiceReceiver, string User)
        {
            DateTime date1 = DateTime.MinValue;
            DateTime date2 = DateTime.MaxValue;

            IEnumerable<tblKursTimeline> queryAllDatesForCourse = from c in new XPQuery<tblKursTimeline>(BookingMethods.SessionToUse)
                                                                  where c.GuidKursID == GuidKurs
                                                                  select c;

                // When only some of the course's dates are selected, the contract spans the
                // selected dates by their date part. For example, with 10 course dates of which 6
                // are selected, it runs from the earliest to the latest of those 6. When the
                // counts match, it runs from ersterKursTag to the last course date.
                if (queryAllDatesForCourse.Count() != BookingMethods.xpSelectedTimeLine.Count())
                {
                    date1 = BookingMethods.xpSelectedTimeLine.Min(x => x.StartTime).Date;
                    date2 = BookingMethods.xpSelectedTimeLine.Max(x => x.StartTime).Date;
                }
                else
                {
                    try
                    {
                        // Unlike the other branch, this start value is not cut to .Date, so any
                        // time of day in ersterKursTag stays in FromDate.
                        date1 = BookingMethods.ersterKursTag;
                        date2 = queryAllDatesForCourse.Max(x => x.StartTime).Date;
                    }
                    catch
                    {
                        // Any exception in this block ends the method before a record is created,
                        // so lastContract keeps its previous value.
                        return;
                    }

                }

            tblTarifeTeilnehmer xpTarifTeilnehmer = new tblTarifeTeilnehmer();

            xpTarifTeilnehmer.FromDate = date1;
            // Counts the units defined on the course pool, not the number of dates actually
            // booked.
            xpTarifTeilnehmer.CountDatesLeft = GuidKurs.KursIDReftblKursPool.AnzahlEinheiten;
            xpTarifTeilnehmer.ToDate = date2;
            xpTarifTeilnehmer.DurchMitgliedschaftAbgerechnet = BookingMethods.BereitsAbgerechnet;
            xpTarifTeilnehmer.RefToTeilnehmer = teil;
            tblMitgliedschaft xpTarif = dbLookUp.getMitgliedschaftByID(tarifID);
            xpTarifTeilnehmer.RefIDToTarif = xpTarif;
            if (applicant != null)
            {
                xpTarifTeilnehmer.Applicant = applicant;
            }
            if (invoiceReceiver != null)
            {
                xpTarifTeilnehmer.Besteller = invoiceReceiver;
            }
            // The orderer falls back to the booked person when no invoice receiver arrives, for
            // example when the caller's payer lookup yielded null.
            if (xpTarifTeilnehmer.Besteller == null) xpTarifTeilnehmer.Besteller = teil;
            // The run-wide group number set by ProcessBookingClass, which ties all records of one
            // mass booking together.
            xpTarifTeilnehmer.GroupIndex = BookingMethods.MehrfachbuchungCashNummer;
            xpTarifTeilnehmer.Expired = false;
            xpTarifTeilnehmer.GuidIDFromCourse = GuidKurs;
            xpTarifTeilnehmer.VerrechnungsID = BookingMethods.VerrechnungsID;
            xpTarifTeilnehmer.Buchungsvermerk = BookingMethods.Buchungstext;
            xpTarifTeilnehmer.Creator = User;
            xpTarifTeilnehmer.dateCreate = DateTime.Today;
            xpTarifTeilnehmer.Anmeldeart = BookingMethods.Buchungsart;
            // ProcessBookingClass does not reset this table, so any value already held in
            // BookingMethods is written into the record.
            if (BookingMethods.dtRabattkartenTabelle != null) xpTarifTeilnehmer.RabattKartentext = streamHelper.getStringFromTabelle(BookingMethods.dtRabattkartenTabelle);
            xpTarifTeilnehmer.verguenstigterPreis = false;
            if (BookingMethods.dtExtraKosten != null && BookingMethods.dtExtraKosten.Rows.Count > 0)
            {
                xpTarifTeilnehmer.ExtraKostenTabelle = streamHelper.getStringFromTabelle(BookingMethods.dtExtraKosten);
                // Every '.' in the serialized table text is replaced by ',', not only those inside
                // numbers.
                xpTarifTeilnehmer.ExtraKostenTabelle = xpTarifTeilnehmer.ExtraKostenTabelle.Replace(".", ",");
            }
            xpTarifTeilnehmer.CustomerLanguage = languageChoise.languages.deutsch;

            // The new history entry takes FromDate and ToDate, so it must be built after those are
            // assigned. The list is written back into the record with setContractHistory.
            ContracthistoryList contracts = xpTarifTeilnehmer.getContractHistory(xpTarifTeilnehmer.ContractHistory);
            Contracthistory contractDetails = null;
            contractDetails = new Contracthistory();
            contractDetails.vertragStart = xpTarifTeilnehmer.FromDate;
            contractDetails.vertragEnde = xpTarifTeilnehmer.ToDate;
            contractDetails.isKuendigung = false;
            contractDetails.letzteKuendigungDurch =string.Empty;
            contractDetails.letzteWiederaufnahmeDurch = string.Empty;
            contractDetails.verlaengertDurch = string.Empty;
            contractDetails.TimeStamp = DateTime.Now;
            // Joins the user name with the current local time formatted by DateTime.ToString, so
            // the text depends on the machine's culture.
            contractDetails.angelegtDurch = User +" "+ DateTime.Now.ToString();
            contracts.Data.Add(contractDetails);

            xpTarifTeilnehmer.setContractHistory(contracts);

            xpTarifTeilnehmer.paymentMethod = "undifiend";
            // Comes from the parameter, which is true on the mass-booking path.
            xpTarifTeilnehmer.isFinalAccounted = InvoiceProcessingLater;
            // A confirmation date is set only when the SEPA mandate date setting asks for the
            // booking date. Otherwise the field keeps its default.
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.SEPAMandatsdatumErzeugung == KursOrganizer.CProperties.sepaMandatsdatumErzeugung.buchungsdatumUndAgbAnlegeDatum)
            {
                xpTarifTeilnehmer.contractAndSepaConfirmedDate = DateTime.Now;
            }

            // With replication on, the record gets a fresh repGuid, and a "new" replication entry
            // for it is registered before the first save.
            if (globaleWerte.Instance().nutzeReplikation)
            {
                xpTarifTeilnehmer.repGuid = streamHelper.getGuid();
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifeTeilnehmer, replikationsStatus.repStatus.neu, xpTarifTeilnehmer.repGuid, null);
            }

            // Saved once here, before the record is handed to the course-unit counter and the SEPA
            // setup. It is saved again at the end, after the additional-price storage is attached.
            xpTarifTeilnehmer.Save();

            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.nutzeCourseUnitCounterOnBookingForm)
            {
                // With later invoicing, payment-stream booking is always off. Otherwise it follows
                // BookingMethods.zahlungsstromBuchen.
                if (BookingMethods.BuchungMitSpätererRechnungslegung) BookingMethods.setCourseUnitsDuringBooking(xpTarifTeilnehmer, false); else BookingMethods.setCourseUnitsDuringBooking(xpTarifTeilnehmer, BookingMethods.zahlungsstromBuchen);
            }

            BookingMethods.ausgewaelterTarifDesTeilnehmers = xpTarifTeilnehmer;

            BookingMethods.setSEPAMandatsnummer(xpTarifTeilnehmer); //daten für lastschriftgrunddaten setzen

            // Only when the course pool has at least one additional price are those entries copied
            // into a new ClassStorage and attached to the record.
            if (GuidKurs.KursIDReftblKursPool.getAdditionalPrices(GuidKurs.KursIDReftblKursPool.additionalPriceInformation).CustomDataExtension.Count > 0)
            {
                BindingList<CustomDataExtensions> KursPreisCUs = GuidKurs.KursIDReftblKursPool.getAdditionalPrices(GuidKurs.KursIDReftblKursPool.additionalPriceInformation).CustomDataExtension;
                ClassStorage Classstore = new ClassStorage(); //bereitet den store der als xml gespeichert werden soll
                foreach (CustomDataExtensions cu in KursPreisCUs) Classstore.CustomDataExtension.Add(cu);
                xpTarifTeilnehmer.setClassStorages(Classstore);
            }

            xpTarifTeilnehmer.Save();

            //habe ich deshalb angelegt weil diese Methode in der Zusammensetzung immer nur für den einen Datensatz gültig ist. Somit spare ich mir ein zuordnen zu einer Liste.
            BookingMethods.lastContract = xpTarifTeilnehmer;
        }

        /// <summary>
        /// Creates one tblNMKurseTeilnehmer per course date inside a new UnitOfWork and commits
        /// them together. With partial booking on and chosen, the dates come from sell after main's
        /// timeline is appended. Otherwise they come from xpSelectedTimeLine. Unless the late-entry
        /// setting says to book all dates, dates before ersterKursTag are skipped. Returns true
        /// whenever it completes.
        /// </summary>
        public static bool terminierungsProcess(XPCollection<tblKursTimeline> xpSelectedTimeLine, bool NoDialogs, bool FromWarteListe, int IDFromWarteListe, Guid IDGuidFromWarteListe, XPCollection<tblKursTimeline> sell, tblTeilnehmer teil, tblKursTimelineMainEntry main, Guid guid, bool boolTeil, bool nachholer, bool boolInteressent, bool boolWarteliste, DateTime ersterKursTag, bool TeilBuchungAusgewaehlt, tblMitgliedschaft MitgliedschaftToUse, bool NachtraeglicheRechnungslegung)
        {
            List<tblNMKurseTeilnehmer> bucht = new List<tblNMKurseTeilnehmer>();

            // Only the IDs are collected, and the dates are fetched again in unitOfWork1. XPO does
            // not allow objects from different sessions to be mixed in one reference.
            List<int> selDates = new List<int>();

            foreach (tblKursTimeline time in xpSelectedTimeLine)
            {
                selDates.Add(time.AutoIDKursDates);
            }


            List<int> selDatesPartialBooking = new List<int>();

            // Any date that ends up in sell twice is harmless, since the IDs are only used in a
            // Contains filter.
            sell.AddRange(main.KursTimeLine);

            foreach (tblKursTimeline time in sell)
            {
                selDatesPartialBooking.Add(time.AutoIDKursDates);
            }

            // A parameterless UnitOfWork uses the default XPO data layer. The Save calls below
            // only queue objects, and nothing reaches the database until CommitChanges.
            UnitOfWork unitOfWork1 = new UnitOfWork();

            // These queries are deferred and only run when the foreach loops below enumerate them.
            var xpQuerySelDates = from c in new XPQuery<tblKursTimeline>(unitOfWork1) where selDates.Contains(c.AutoIDKursDates) select c;
            var xpQuerySelDatesPartialBooking = from c in new XPQuery<tblKursTimeline>(unitOfWork1) where selDatesPartialBooking.Contains(c.AutoIDKursDates) select c;


            // The person, membership and optional settlement tariff are fetched again into
            // unitOfWork1 so the new rows can reference them. MitgliedschaftToUse must not be
            // null.
            tblTeilnehmer xpTN = dbLookUp.getTeilnehmerByID(teil.TNID, unitOfWork1);

            tblMitgliedschaft xpMit = null;
            xpMit = dbLookUp.getMitgliedschaftByID(MitgliedschaftToUse.AutoIDMitgliedschaft, unitOfWork1);

            tblTarifeTeilnehmer xpTarif = null;
            if (BookingMethods.VerrechnungsID != null) xpTarif = dbLookUp.getTarifByID(BookingMethods.VerrechnungsID.AutoIDNMTeilnehmerTarife, unitOfWork1);

            // Both flags must be true for the partial-booking path. The non-short-circuit &
            // evaluates both sides, but with bools the result is the same as &&.
            if (main.KursIDReftblKursPool.PartialBooking & TeilBuchungAusgewaehlt)
            {

                foreach (tblKursTimeline kp in xpQuerySelDatesPartialBooking)
                {

                    if (MITETOR.classes.publicProperties.Instance().PropertiesClass.KursBuchungsOptionSpaeteinstiegTermineBelegen == KursOrganizer.CProperties.kursbuchungTerminBuchungBeiSpaetEinstieg.Buche_alle_beim_Buchungsdatum) //Neue Eigenschaft um bereits erfüllte Termine nicht mehr mit in die Buchung zu nehmen
                    {
                        tblNMKurseTeilnehmer xpTeilTeilNeu = new tblNMKurseTeilnehmer(unitOfWork1);
                        xpTeilTeilNeu.Anwesend = false;
                        xpTeilTeilNeu.Assistent = false;
                        xpTeilTeilNeu.GuidIDKurs = guid;
                        xpTeilTeilNeu.RefIDtblKursTimeline = kp;

                        xpTeilTeilNeu.VerrechnungsID = xpTarif;
                        // The billing membership is linked only when the person is booked as a
                        // participant.
                        if (boolTeil) xpTeilTeilNeu.VerrechnungstarifTeilnahme = xpMit; else xpTeilTeilNeu.VerrechnungstarifTeilnahme = null;

                        xpTeilTeilNeu.RefIDtblTeilnehmer = xpTN;
                        xpTeilTeilNeu.Teamleiter = false;
                        xpTeilTeilNeu.Teilnehmer = boolTeil;
                        xpTeilTeilNeu.Unentschlossen = boolInteressent;
                        xpTeilTeilNeu.WarteListe = boolWarteliste;
                        xpTeilTeilNeu.BookingDate = DateTime.Today;
                        xpTeilTeilNeu.ClosedCase = false;
                        xpTeilTeilNeu.PriceInformation = kp.PriceInformation;
                        xpTeilTeilNeu.Nachholer = nachholer;
                        if (globaleWerte.Instance().nutzeReplikation)
                        {
                            xpTeilTeilNeu.repGuid = streamHelper.getGuid();
                            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.neu, xpTeilTeilNeu.repGuid, null);
                        }
                        // This path takes later invoicing from
                        // BookingMethods.BuchungMitSpätererRechnungslegung. The other three paths
                        // use the NachtraeglicheRechnungslegung parameter.
                        if (BookingMethods.BuchungMitSpätererRechnungslegung) xpTeilTeilNeu.NachtraeglicheRechnungslegung = true; else xpTeilTeilNeu.NachtraeglicheRechnungslegung = false;
                        xpTeilTeilNeu.Save();
                        bucht.Add(xpTeilTeilNeu);
                    }
                    else
                    {
                        // With the late-entry option, only dates on or after the first course day
                        // are booked. For example, with a first day of 10 March, a date on 3 March
                        // is skipped and one on 17 March is booked. The comparison uses
                        // ersterKursTag.Date, so a date on the first day itself is booked even when
                        // the first day carries a time of day.
                        if (ersterKursTag.Date <= kp.StartTime.Date)
                        {
                            tblNMKurseTeilnehmer xpTeilTeilNeu = new tblNMKurseTeilnehmer(unitOfWork1);
                            xpTeilTeilNeu.Anwesend = false;
                            xpTeilTeilNeu.Assistent = false;
                            xpTeilTeilNeu.GuidIDKurs = guid;
                            xpTeilTeilNeu.RefIDtblKursTimeline = kp;

                            xpTeilTeilNeu.VerrechnungsID = xpTarif;
                            if (boolTeil) xpTeilTeilNeu.VerrechnungstarifTeilnahme = xpMit; else xpTeilTeilNeu.VerrechnungstarifTeilnahme = null;

                            xpTeilTeilNeu.RefIDtblTeilnehmer = xpTN;
                            xpTeilTeilNeu.Teamleiter = false;
                            xpTeilTeilNeu.Teilnehmer = boolTeil;
                            xpTeilTeilNeu.Unentschlossen = boolInteressent;
                            xpTeilTeilNeu.WarteListe = boolWarteliste;
                            xpTeilTeilNeu.BookingDate = DateTime.Today;
                            xpTeilTeilNeu.ClosedCase = false;
                            xpTeilTeilNeu.PriceInformation = kp.PriceInformation;
                            xpTeilTeilNeu.Nachholer = nachholer;
                            if (globaleWerte.Instance().nutzeReplikation)
                            {
                                xpTeilTeilNeu.repGuid = streamHelper.getGuid();
                                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.neu, xpTeilTeilNeu.repGuid, null);
                            }
                            xpTeilTeilNeu.NachtraeglicheRechnungslegung = NachtraeglicheRechnungslegung;
                            xpTeilTeilNeu.Save();
                            bucht.Add(xpTeilTeilNeu);
                        }
                    }
                }

                // All rows of this branch are written in one commit, so an exception earlier in
                // the loop leaves none of them stored.
                unitOfWork1.CommitChanges();
            }
            else
            {
                // When the first name is exactly "****", the booking carries no tariff or
                // membership link. The BookingMethods statics VerrechnungsID and
                // BuchungsIDMitgliedschaft are also cleared, and stay null after this method
                // returns.
                List<string> tmpList = new List<string>();
                tmpList.Add("****");
                if (tmpList.Contains(teil.Vorname))
                {
                    BookingMethods.VerrechnungsID = null;
                    BookingMethods.BuchungsIDMitgliedschaft = null;
                    xpTarif = null;
                    xpMit = null;
                }

                foreach (tblKursTimeline kp in xpQuerySelDates)
                {
                    // Same late-entry rule as the partial branch, but over the selected dates
                    // only. Nachholer is not assigned on this path, so it keeps the class default.
                    if (MITETOR.classes.publicProperties.Instance().PropertiesClass.KursBuchungsOptionSpaeteinstiegTermineBelegen == KursOrganizer.CProperties.kursbuchungTerminBuchungBeiSpaetEinstieg.Buche_alle_beim_Buchungsdatum)
                    {
                        tblNMKurseTeilnehmer xpTeilTeilNeu = new tblNMKurseTeilnehmer(unitOfWork1);
                        xpTeilTeilNeu.Anwesend = false;
                        xpTeilTeilNeu.Assistent = false;
                        xpTeilTeilNeu.GuidIDKurs = guid;
                        xpTeilTeilNeu.RefIDtblKursTimeline = kp;
                        xpTeilTeilNeu.VerrechnungsID = xpTarif;
                        if (boolTeil) xpTeilTeilNeu.VerrechnungstarifTeilnahme = xpMit; else xpTeilTeilNeu.VerrechnungstarifTeilnahme = null;

                        xpTeilTeilNeu.RefIDtblTeilnehmer = xpTN;
                        xpTeilTeilNeu.Teamleiter = false;
                        xpTeilTeilNeu.Teilnehmer = boolTeil;
                        xpTeilTeilNeu.Unentschlossen = boolInteressent;
                        xpTeilTeilNeu.WarteListe = boolWarteliste;
                        xpTeilTeilNeu.BookingDate = DateTime.Today;
                        xpTeilTeilNeu.ClosedCase = false;
                        xpTeilTeilNeu.PriceInformation = kp.PriceInformation;
                        if (globaleWerte.Instance().nutzeReplikation)
                        {
                            xpTeilTeilNeu.repGuid = streamHelper.getGuid();
                            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.neu, xpTeilTeilNeu.repGuid, null);
                        }
                        xpTeilTeilNeu.NachtraeglicheRechnungslegung = NachtraeglicheRechnungslegung;
                        xpTeilTeilNeu.Save();
                        bucht.Add(xpTeilTeilNeu);
                    }
                    else
                    {
                        // With the late-entry option, a date is booked only if its calendar day is
                        // on or after the first course day.
                        if (ersterKursTag.Date <= kp.StartTime.Date)
                        {
                            tblNMKurseTeilnehmer xpTeilTeilNeu = new tblNMKurseTeilnehmer(unitOfWork1);
                            xpTeilTeilNeu.Anwesend = false;
                            xpTeilTeilNeu.Assistent = false;
                            xpTeilTeilNeu.GuidIDKurs = guid;
                            xpTeilTeilNeu.RefIDtblKursTimeline = kp;
                            xpTeilTeilNeu.VerrechnungsID = xpTarif;
                            if (boolTeil) xpTeilTeilNeu.VerrechnungstarifTeilnahme = xpMit; else xpTeilTeilNeu.VerrechnungstarifTeilnahme = null;
                            xpTeilTeilNeu.RefIDtblTeilnehmer = xpTN;
                            xpTeilTeilNeu.Teamleiter = false;
                            xpTeilTeilNeu.Teilnehmer = boolTeil;
                            xpTeilTeilNeu.Unentschlossen = boolInteressent;
                            xpTeilTeilNeu.WarteListe = boolWarteliste;
                            xpTeilTeilNeu.BookingDate = DateTime.Today;
                            xpTeilTeilNeu.ClosedCase = false;
                            xpTeilTeilNeu.PriceInformation = kp.PriceInformation;
                            CBasePriceCourseUnit cps = kp.getPriceInformation(kp.PriceInformation);
                            if (globaleWerte.Instance().nutzeReplikation)
                            {
                                xpTeilTeilNeu.repGuid = streamHelper.getGuid();
                                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.neu, xpTeilTeilNeu.repGuid, null);
                            }
                            xpTeilTeilNeu.NachtraeglicheRechnungslegung = NachtraeglicheRechnungslegung;
                            xpTeilTeilNeu.Save();
                            bucht.Add(xpTeilTeilNeu);
                        }
                    }
                }

                // One commit for all rows of this branch.
                unitOfWork1.CommitChanges();
            }

            bool someVar = true;

            return someVar;
        }

        /// <summary>
        /// Serializes the table as XML without a schema into a StringWriter and returns the text.
        /// DataTable.WriteXml needs the table to have a name.
        /// </summary>
        public string getStringFromDataTable(DataTable dtSheet)
        {
            string buffer = string.Empty;

            using (StringWriter writer = new StringWriter())
            {
                dtSheet.WriteXml(writer); //Save Datatable as string in text tableformat to buffer.
                buffer = writer.ToString();
            }

            return buffer;
        }
    }

    /// <summary>
    /// Holds one shared list of mass-booking entries for the whole process. The static field is not
    /// part of any serialized instance, and Dispose does nothing.
    /// </summary>
    [Serializable] 
    public class MassListHolder : IDisposable
    {
        static List<SelectedMassBookings> _MassList;
        /// <summary>
        /// The getter creates an empty list on first read and again after null is assigned, so
        /// reading it never yields null.
        /// </summary>
        public static List<SelectedMassBookings> massList
        {
            get
            {
                if (_MassList == null) _MassList = new List<SelectedMassBookings>();
                return _MassList;
            }
            set
            {
                _MassList = value;
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Stores only identifiers of a course and a person plus selection flags. The entities are
    /// looked up again through BookingMethods.SessionToUse each time they are read.
    /// </summary>
    [Serializable]
    public class SelectedMassBookings : IDisposable
    {
        /// <summary>
        /// new Guid() equals Guid.Empty, so CourseData returns null until a course Guid is
        /// assigned.
        /// </summary>
        private Guid courseGuidID = new Guid();
        public Guid CourseGuidID { get { return courseGuidID; } set { courseGuidID = value; } }

        /// <summary>
        /// Runs a query on every read and returns null when no course has this Guid.
        /// </summary>
        public tblKursTimelineMainEntry CourseData
        {
            get
            {
                if (Guid.Empty == CourseGuidID) return null;
                else
                {
                    tblKursTimelineMainEntry extended = (from c in new XPQuery<tblKursTimelineMainEntry>(BookingMethods.SessionToUse)
                                                         where c.GuidKursID == CourseGuidID
                                                         select c).FirstOrDefault();
                    return extended;
                }
            }
        }

        private string personRepGuid;
        public string PersonRepGuid { get { return personRepGuid; } set { personRepGuid = value; } }

        /// <summary>
        /// Looks the person up by replication Guid on every read. Returns null for a null or empty
        /// Guid, or when no person matches.
        /// </summary>
        public tblTeilnehmer Person
        {
            get
            {
                if (string.IsNullOrEmpty(PersonRepGuid)) return null;
                else
                {
                    tblTeilnehmer extended = (from c in new XPQuery<tblTeilnehmer>(BookingMethods.SessionToUse)
                                              where c.repGuid == PersonRepGuid
                                              select c).FirstOrDefault();
                    return extended;
                }
            }
        }

        private bool selected;
        /// <summary>
        /// ProcessBookingClass books only entries where this is true.
        /// </summary>
        public bool Selected { get { return selected; } set { selected = value; } }

        private bool alreadyBooked;
        public bool AlreadyBooked { get { return alreadyBooked; } set { alreadyBooked = value; } }

        public void Dispose()
        {
        }
    }
}
