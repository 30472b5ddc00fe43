/*
 * Books a batch of selected persons into courses and creates the records each booking needs: a
 * contract, one attendance record per course date, and the payment records. Each selected entry is
 * first checked against the person's existing contracts and course dates. It is then either booked
 * as a participant, through bookPersonMembership, a payment schedule and cash records, followed by
 * terminierungsProcess, or placed on the waiting list through terminierungsProcess alone. The
 * steps pass data mostly through static fields of BookingMethods and the central temp data store:
 * the session, current course, selected dates, cash number, last contract and payment schedule.
 * Each call therefore relies on earlier calls having set those fields for the same person and
 * course. ZahlungsstromBuchen splits a booking's gross amount, extra costs and discounts across
 * the payment terms.
 */
using Datenbank;
using DevExpress.Xpo;
using MITETOR;
using MITETOR.classes;
using KursOrganizer;
using KursOrganizer.classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;

namespace K3Daten
{
	/// <summary>
	/// All members are static except getStringFromDataTable, and they share state through
	/// BookingMethods. Calls for different bookings must not interleave, or one booking reads
	/// another's course, contract or payment schedule.
	/// </summary>
	public class MassBookingClass
    {
        /// <summary>
        /// Shared by every call of ZahlungsstromBuchen, which resets it at the start of each call.
        /// Within one call, only the first cash term is stamped as paid when cash was received.
        /// </summary>
        static bool barGeldAbgewickelt;

        /// <summary>
        /// calculate the price related to a booking
        /// </summary>
        public static decimal CalculatePrice(tblTarifeTeilnehmer tarif)
        {
            // Fills BookingMethods.priceData for the tariff's course, then narrows a price in
            // three passes. It starts from the normal price, then applies the multiplier
            // selectors, then the contact-method mappings, and each later match overwrites the
            // earlier one. The participant comes from BookingMethods.teil, not from the tariff, so
            // the caller must set that field first.
            BookingMethods.fillPriceModell(tarif.GuidIDFromCourse.KursIDReftblKursPool, tarif.GuidIDFromCourse);

            decimal basePrice = 0m;
            // Requires a price entry whose Description is exactly "Normalpreis". If there is none,
            // FirstOrDefault yields null and reading baseAmountBrutto throws.
            basePrice = BookingMethods.priceData.Where(x => x.Description == "Normalpreis").FirstOrDefault().baseAmountBrutto;

            // now check specials with multiplicators
            if (!string.IsNullOrEmpty(BookingMethods.teil.MultiplikatorBeschreibung))
            {
                // Example: MultiplikatorBeschreibung "Student" and a selector "Student;Senior".
                // The split list matches "Student" and sets the price. The whole-selector check
                // below then fails, because "Student" does not contain "Student;Senior", so the
                // outer loop goes on and a later item can still overwrite the price.
                foreach (priceDetails item in BookingMethods.priceData)
                {
                    if (!string.IsNullOrEmpty(item.optionalPriceSelector) && item.optionalPriceSelector.Contains(";"))
                    {
                        // The inner break below only ends this split-list loop, not the loop over
                        // price items.
                        List<string> lItems = Helpers.convertToList(item.optionalPriceSelector);
                        foreach (string sel in lItems)
                        {
                            if (!string.IsNullOrEmpty(sel) && BookingMethods.teil.MultiplikatorBeschreibung.Contains(sel))
                            {
                                basePrice = item.baseAmountBrutto;
                                break;
                            }
                        }
                    };

                    // A selector without a semicolon that appears inside the multiplier
                    // description sets the price and stops the scan of price items.
                    if (!string.IsNullOrEmpty(item.optionalPriceSelector) && BookingMethods.teil.MultiplikatorBeschreibung.Contains(item.optionalPriceSelector))
                    {
                        basePrice = item.baseAmountBrutto;
                        break;
                    }
                }

            }
            // Applies the configured contact-method mappings only when the participant has at
            // least one contact detail. Mappings are checked in list order, so a later matching
            // mapping replaces the price chosen by an earlier one.
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.ContactMethodsToPriceSelector.Count > 0)
            {
                BindingList<contactInformationPriceMapper> mapper = MITETOR.classes.publicProperties.Instance().PropertiesClass.ContactMethodsToPriceSelector;
                if (BookingMethods.teil.TeilnehmerKontaktDetails.Count > 0)
                {
                    foreach (contactInformationPriceMapper sel in mapper)
                    {
                        // The stored content is lower-cased before it is compared, but
                        // contactValue is not. A mapping therefore matches only if its value is
                        // written in lower case.
                        tblContactDetails foundProperty = BookingMethods.teil.TeilnehmerKontaktDetails.Where(c => c.methodName == sel.ContactMethod && c.itemContent.ToLower() == sel.contactValue).FirstOrDefault();
                        if (foundProperty != null)
                        {
                            foreach (priceDetails item in BookingMethods.priceData)
                            {
                                // Takes the first price entry whose lower-cased description
                                // contains selectedPriceName. The same lower-case rule applies to
                                // the mapping's name.
                                if (!string.IsNullOrEmpty(item.Description) && item.Description.ToLower().Contains(sel.selectedPriceName))
                                {
                                    basePrice = item.baseAmountBrutto;
                                    break;
                                }
                            }

                        }
                    }

                }
            }
            // Returns the normal price when neither the multiplier nor the mapping pass found a
            // match.
            return basePrice;
        }

        /// <summary>
        /// Builds BookingMethods.Teminliste, the payment-date table that ProcessBookingClass passes
        /// on to cash-record creation. It also sets BookingMethods.selectedZahlart to the
        /// configured payment method whose name equals selectedPaymentItem.
        /// </summary>
        static void createZahlungstermine(PaymentMethodList pList, string selectedPaymentItem)
        {
            // Copy holds the rows to scan, and Clone gives an empty table with the same columns to
            // collect the matching rows.
            DataTable dtSourceZahlungsTermine = globaleWerte.Instance().dsLegacy.Tables["Zahlungstermine"].Copy();
            DataTable dtResultZahlungsTermine = globaleWerte.Instance().dsLegacy.Tables["Zahlungstermine"].Clone();

            foreach (paymentItem item in pList.ClientConfiguration)
            {
                if (item.NameDesZahlverfahrens == selectedPaymentItem)
                {
                    // If no configured method matches, selectedZahlart keeps the value from an
                    // earlier booking, and the reads below use that earlier method.
                    BookingMethods.selectedZahlart = item; //3.3-Patch3
                    foreach (DataRow row in dtSourceZahlungsTermine.Rows)
                    {
                        // Keeps only the date rows whose Gruppe column equals the payment method's
                        // TerminGroup, compared as strings.
                        if (item.TerminGroup.ToString() == row["Gruppe"].ToString())
                            dtResultZahlungsTermine.ImportRow(row);
                    }
                }
            }

            // The payment dates start from the month of BookingMethods.main, which the caller sets
            // to the course being booked.
            int startMonth = BookingMethods.main.StartTime.Month;
            int rows = dtResultZahlungsTermine.Rows.Count;
            int perYear = BookingMethods.selectedZahlart.anzahlZahlungen;
            string terminGroup = BookingMethods.selectedZahlart.TerminGroup.ToString();

            // The result is copied before it is stored, so later changes to it do not touch the
            // table tarifHandling returned.
            BookingMethods.Teminliste = tarifHandling.createDate(startMonth, perYear, terminGroup, dtResultZahlungsTermine).Copy();
        }

        /// <summary>
        /// Puts each selected person on the waiting list of the chosen course without creating a
        /// contract or cash records. A person is skipped when they already hold an active contract
        /// for the course or already have course dates in it.
        /// </summary>
        public static void ProcessBookingClassSpecialPeriodOfTime(List<SelectedMassBookings> massBookingList, string LoggedInUser, bool InvoiceProcessingLater, Session ses, paymentItem payment, tblTeilnehmer invoiceReceiver = null, tblTeilnehmer applicant = null)
        {
            // Every later query and lookup in this booking run uses this session, through
            // BookingMethods.SessionToUse.
            BookingMethods.SessionToUse = ses;
            XPQuery<tblMitgliedschaft> tarifePossibleToUse = new XPQuery<tblMitgliedschaft>(BookingMethods.SessionToUse);
            // Uses the first membership defined by the course or billed through course data.
            // Without one, the whole batch is left unprocessed.
            tblMitgliedschaft tarifToUse = tarifePossibleToUse.Where(c => c.AsDefinedByCourse || c.tarifDefinition == tblMitgliedschaft.tarifArt.AbrechnungDurchKursdaten).FirstOrDefault();
            if (tarifToUse == null)
                return;

            XPQuery<tblTarifeTeilnehmer> cashNummern = new XPQuery<tblTarifeTeilnehmer>(BookingMethods.SessionToUse);
            // One number for the whole run, one above the highest existing GroupIndex. For
            // example, a highest index of 41 gives 42 for every booking in the batch.
            int cashNumber = cashNummern.Max(x => x.GroupIndex) + 1;
            tblTeilnehmer invoiceReceiverToUse = null;
            List<tblCashTermine> createdCashTermineToApplyForSummary = new List<tblCashTermine>();
            // Only entries flagged Selected are processed. Entries without course data are passed
            // over silently.
            foreach (SelectedMassBookings item in massBookingList.Where(x => x.Selected))
            {
                if (item.CourseData != null)
                {
                    // Counts the person's non-expired contracts for this course and, below, their
                    // course dates in it. Both counts must be zero to continue.
                    int checkParticipant = item.Person.TarifeTeilnehmer.Where(x => x.GuidIDFromCourse != null &&
                    x.GuidIDFromCourse.GuidKursID.ToString() == item.CourseData.GuidKursID.ToString() && x.Expired == false).Count();
                    int checkParticipantCourse = item.Person.KursTermineDesTeilnehmers.Where(x => x.RefIDtblKursTimeline.GuidKursID.GuidKursID.ToString() == item.CourseData.GuidKursID.ToString()).Count();

                    if (checkParticipant == 0 && checkParticipantCourse == 0)
                    {
                        tblTeilnehmer processTN = item.Person;
                        tblKursTimelineMainEntry processCourse = item.CourseData;
                        BookingMethods.xpSelectedTimeLine = processCourse.KursTimeLine;
                        BookingMethods.ersterKursTag = processCourse.StartTime;
                        BookingMethods.BereitsAbgerechnet = false;
                        BookingMethods.MehrfachbuchungCashNummer = cashNumber;
                        BookingMethods.VerrechnungsID = null;
                        BookingMethods.Buchungstext = string.Empty;
                        BookingMethods.Buchungsart = "MassBooking";
                        // The flag is the inverse of the parameter. A course with an attached
                        // customer always forces it to false.
                        BookingMethods.BuchungMitSpätererRechnungslegung = !InvoiceProcessingLater;
                        BookingMethods.Applicant = applicant;
                        // An attached customer on the course overrides the caller's choice for
                        // this entry only; the next entry starts again from the parameter.
                        if (item.CourseData.AttachedCustomer != null)
                            BookingMethods.BuchungMitSpätererRechnungslegung = false;

                        BookingMethods.main = item.CourseData;

                        // Without an explicit invoice receiver, the person is looked up by their
                        // GroupIndex value. The result is reset for every entry, so receivers do
                        // not carry over between people.
                        invoiceReceiverToUse = null;
                        if (invoiceReceiver == null)
                            invoiceReceiverToUse = dbLookUp.getTeilnehmerByID(processTN.GroupIndex, BookingMethods.SessionToUse);
                        else
                            invoiceReceiverToUse = invoiceReceiver;

                        // The course is read again through a new unit of work over the same data
                        // layer, so its end date comes from the database rather than from the
                        // object already in memory.
                        tblKursTimelineMainEntry mainCourse = dbLookUp.getMaintimelineByGuid(item.CourseData.GuidKursID, new UnitOfWork(BookingMethods.SessionToUse.DataLayer));
                        tblTarifeTeilnehmer checkForAlreadyBookedPerson = null;
                        // For a course that has ended, an expired contract counts as already
                        // booked; otherwise only a non-expired contract does. Finding either stops
                        // the booking of this person.
                        if (mainCourse.EndTime < (DateTime.Today))
                        {
                            XPQuery<tblTarifeTeilnehmer> checkParticipantAgainOld = new XPQuery<tblTarifeTeilnehmer>(BookingMethods.SessionToUse);
                            checkForAlreadyBookedPerson = checkParticipantAgainOld.Where(c => c.RefToTeilnehmer == processTN && c.GuidIDFromCourse == processCourse && c.Expired == true).FirstOrDefault();
                        }
                        else
                        {
                            XPQuery<tblTarifeTeilnehmer> checkParticipantAgain = new XPQuery<tblTarifeTeilnehmer>(BookingMethods.SessionToUse);
                            checkForAlreadyBookedPerson = checkParticipantAgain.Where(c => c.RefToTeilnehmer == processTN && c.GuidIDFromCourse == processCourse && c.Expired == false).FirstOrDefault();
                        }
                        // Documents, extensions and dates are created only when no matching
                        // contract was found. The utilization reload further down runs in both
                        // cases.
                        if (checkForAlreadyBookedPerson == null)
                        {
                            if (processTN != null) // person has never book a course -> first and only available tariff shall be applied
                            {
                                // add documents
                                if (massBookingList != null)
                                {
                                    // Walks the whole batch, not just the current entry, so every
                                    // document of every entry is attached to the person being
                                    // processed.
                                    foreach (SelectedMassBookings selectedBooking in massBookingList)
                                    {
                                        if (selectedBooking.Documents != null && selectedBooking.Documents.Count() > 0)
                                        {
                                            foreach (var doc in selectedBooking.Documents)
                                            {
                                                centralGeneratedDocuments newDoc = new centralGeneratedDocuments(BookingMethods.SessionToUse);
                                                // The document text is Base64; it is decoded,
                                                // compressed through streamHelper and stored as a
                                                // private document of the person.
                                                byte[] bytes = Convert.FromBase64String(doc.Base64EncodedDocument.ToString());
                                                using (MemoryStream ms = new MemoryStream(bytes))
                                                {
                                                    newDoc.doc = streamHelper.convertToCompressedByte(ms);
                                                };
                                                // The person is fetched by key through the
                                                // document's own session, so the reference belongs
                                                // to the same session as the new document.
                                                newDoc.RefTotblTeilnehmerGD = newDoc.Session.GetObjectByKey<tblTeilnehmer>(processTN.TNID);
                                                newDoc.DocName = doc.Name;
                                                newDoc.docExt = doc.Extension;
                                                newDoc.DocumentType = centralGeneratedDocuments.documentType.privat;
                                                newDoc.topic = doc.Name;
                                                newDoc.docDate = DateTime.Now;
                                                newDoc.Creator = login_helper.GetUser;
                                                newDoc.Save();
                                            }
                                        }
                                    }
                                }

                                // detect class storage
                                K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Clear();
                                // Copies the entry's custom fields into the central temp store.
                                // terminierungsProcess reads that store and filters it by course
                                // ID and person replication GUID when it builds waiting-list
                                // records. The store is cleared before and after, so fields do not
                                // leak to the next person.
                                foreach (CustomDataExtensionsForParticipants fe in item.CustomDataExtensions)
                                {
                                    CustomDataExtensionsForParticipants ext = new CustomDataExtensionsForParticipants();
                                    ext.KursID = fe.KursID;
                                    ext.TeilnehmerRepGuid = fe.TeilnehmerRepGuid;
                                    ext.ID = fe.ID;
                                    ext.orderID = fe.orderID;
                                    ext.Description = fe.Description;
                                    ext.value = fe.value;
                                    // Converts between the two enum types by numeric value, so
                                    // both must keep the same numbering.
                                    int valueTypeToCast = (int)fe.valueType;
                                    ext.valueType = (CustomDataExtensions.datatypes)valueTypeToCast;
                                    ext.isMutliSelectable = fe.isMutliSelectable;
                                    ext.isRequired = fe.isRequired;
                                    ext.listItems = fe.listItems;
                                    K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Add(ext);
                                }

                                tblKursTimelineMainEntry mainCourseTofill = dbLookUp.getMaintimelineByGuid(item.CourseData.GuidKursID, new UnitOfWork(BookingMethods.SessionToUse.DataLayer));

                                // we have to reload the object because otherwise the data base gets into trouble
                                BookingMethods.SessionToUse.Reload(item.CourseData);
                                mainCourseTofill.updateCalculatedFields();
                                // Arguments: not a participant, not a make-up booking, not a
                                // prospect, but a waiting-list entry, over the full date list
                                // rather than a partial booking, with later invoicing set. No
                                // tariff is attached to the records.
                                terminierungsProcess(processCourse.KursTimeLine, false, false, 0, Guid.Empty, processCourse.KursTimeLine,
                                processTN, processCourse, processCourse.GuidKursID, false, false, false, true, BookingMethods.ersterKursTag, false, tarifToUse, true, applicant);

                                // remove
                                K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Clear();
                            }


                        }

                        // Rebuilds the cached utilization of this course so that later entries in
                        // the batch see the updated numbers.
                        K3Daten.Data.centralTempDataStore.Instance().reloadAuslastungslist(item.CourseGuidID, item.CourseData, BookingMethods.SessionToUse);
                    }
                    else
                    {
                        // Persons who are already booked are not changed; only a line with their
                        // GUID, the course GUID and the AlreadyBooked flag is written to the event
                        // file.
                        HelperClassStreamHelper.writeEventsToFile(DateTime.Now.ToShortTimeString(), "Person:" + item.PersonRepGuid + " Kurs: " + item.CourseGuidID.ToString() + " " + item.AlreadyBooked.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// brute force booking class - all parameters set external
        /// </summary>
        public static void ProcessBookingClass(List<SelectedMassBookings> massBookingList, string LoggedInUser, bool InvoiceProcessingLater, Session ses, paymentItem payment, tblTeilnehmer invoiceReceiver = null, tblTeilnehmer applicant = null)
        {
            // Books each selected person into the chosen course. With room left, they get a
            // contract, payment terms and participant date records; when the course is full, they
            // go on the waiting list. All cash records created in the run are finally grouped
            // under one summary number.
            BookingMethods.SessionToUse = ses;
            XPQuery<tblMitgliedschaft> tarifePossibleToUse = new XPQuery<tblMitgliedschaft>(BookingMethods.SessionToUse);
            tblMitgliedschaft tarifToUse = tarifePossibleToUse.Where(c => c.AsDefinedByCourse || c.tarifDefinition == tblMitgliedschaft.tarifArt.AbrechnungDurchKursdaten).FirstOrDefault();
            if (tarifToUse == null)
                return;

            XPQuery<tblTarifeTeilnehmer> cashNummern = new XPQuery<tblTarifeTeilnehmer>(BookingMethods.SessionToUse);
            int cashNumber = cashNummern.Max(x => x.GroupIndex) + 1;

            tblTeilnehmer invoiceReceiverToUse = null;
            List<tblCashTermine> createdCashTermineToApplyForSummary = new List<tblCashTermine>();
            foreach (SelectedMassBookings item in massBookingList.Where(x => x.Selected))
            {
                if (item.CourseData != null)
                {
                    // Unlike the waiting-list method, only non-expired contracts for this course
                    // are checked here; existing course dates do not block a booking.
                    int checkParticipant = item.Person.TarifeTeilnehmer.Where(x => x.GuidIDFromCourse != null &&
                        x.GuidIDFromCourse.GuidKursID.ToString() == item.CourseData.GuidKursID.ToString() && x.Expired == false).Count();
                    if (checkParticipant == 0)
                    {
                        tblTeilnehmer processTN = item.Person;
                        tblKursTimelineMainEntry processCourse = item.CourseData;
                        BookingMethods.xpSelectedTimeLine = processCourse.KursTimeLine;
                        BookingMethods.ersterKursTag = processCourse.StartTime;
                        BookingMethods.BereitsAbgerechnet = false;
                        BookingMethods.MehrfachbuchungCashNummer = cashNumber;
                        BookingMethods.VerrechnungsID = null;
                        BookingMethods.Buchungstext = string.Empty;
                        BookingMethods.Buchungsart = "MassBooking";
                        // The flag is the inverse of the parameter and is forced to false when the
                        // course has an attached customer. bookPersonMembership and
                        // terminierungsProcess read it through BookingMethods.
                        BookingMethods.BuchungMitSpätererRechnungslegung = !InvoiceProcessingLater;
                        if (item.CourseData.AttachedCustomer != null)
                            BookingMethods.BuchungMitSpätererRechnungslegung = false;

                        BookingMethods.main = item.CourseData;
                        BookingMethods.Applicant = applicant;

                        invoiceReceiverToUse = null;
                        if (invoiceReceiver == null)
                            invoiceReceiverToUse = dbLookUp.getTeilnehmerByID(processTN.GroupIndex, BookingMethods.SessionToUse);
                        else
                            invoiceReceiverToUse = invoiceReceiver;

                        // Same check as in the waiting-list method: an ended course is compared
                        // against expired contracts, a running one against active contracts.
                        tblKursTimelineMainEntry mainCourse = dbLookUp.getMaintimelineByGuid(item.CourseData.GuidKursID, new UnitOfWork(BookingMethods.SessionToUse.DataLayer));
                        tblTarifeTeilnehmer checkForAlreadyBookedPerson = null;
                        if (mainCourse.EndTime < (DateTime.Today))
                        {
                            XPQuery<tblTarifeTeilnehmer> checkParticipantAgainOld = new XPQuery<tblTarifeTeilnehmer>(BookingMethods.SessionToUse);
                            checkForAlreadyBookedPerson = checkParticipantAgainOld.Where(c => c.RefToTeilnehmer == processTN && c.GuidIDFromCourse == processCourse && c.Expired == true).FirstOrDefault();
                        }
                        else
                        {
                            XPQuery<tblTarifeTeilnehmer> checkParticipantAgain = new XPQuery<tblTarifeTeilnehmer>(BookingMethods.SessionToUse);
                            checkForAlreadyBookedPerson = checkParticipantAgain.Where(c => c.RefToTeilnehmer == processTN && c.GuidIDFromCourse == processCourse && c.Expired == false).FirstOrDefault();
                        }
                        if (checkForAlreadyBookedPerson == null)
                        {
                            if (processTN != null) // person has never booked this course -> the only available tariff shall be applied
                            {

                                // add documents
                                if (massBookingList != null)
                                {
                                    // As in the waiting-list method, the documents of all entries
                                    // in the batch are attached to the current person.
                                    foreach (SelectedMassBookings selectedBooking in massBookingList)
                                    {
                                        if (selectedBooking.Documents != null && selectedBooking.Documents.Count() > 0)
                                        {
                                            foreach (var doc in selectedBooking.Documents)
                                            {
                                                centralGeneratedDocuments newDoc = new centralGeneratedDocuments(BookingMethods.SessionToUse);
                                                byte[] bytes = Convert.FromBase64String(doc.Base64EncodedDocument.ToString());
                                                using (MemoryStream ms = new MemoryStream(bytes))
                                                {
                                                    newDoc.doc = streamHelper.convertToCompressedByte(ms);
                                                };
                                                newDoc.RefTotblTeilnehmerGD = newDoc.Session.GetObjectByKey<tblTeilnehmer>(processTN.TNID);
                                                newDoc.DocName = doc.Name;
                                                newDoc.docExt = doc.Extension;
                                                newDoc.DocumentType = centralGeneratedDocuments.documentType.privat;
                                                newDoc.topic = doc.Name;
                                                newDoc.docDate = DateTime.Now;
                                                newDoc.Creator = login_helper.GetUser;
                                                newDoc.Save();
                                            }
                                        }
                                    }
                                }

                                tblKursTimelineMainEntry mainCourseTofill = dbLookUp.getMaintimelineByGuid(item.CourseData.GuidKursID, new UnitOfWork(BookingMethods.SessionToUse.DataLayer));

                                // we have to reload the object because otherwise the data base gets into trouble
                                BookingMethods.SessionToUse.Reload(item.CourseData);
                                mainCourseTofill.updateCalculatedFields();

                                // After updateCalculatedFields, a person is booked as a
                                // participant only while MaxParticipantPersistent is greater than
                                // maxParticipantsInCourse. Otherwise the else branch puts them on
                                // the waiting list.
                                if (mainCourseTofill.MaxParticipantPersistent > mainCourseTofill.maxParticipantsInCourse)
                                {
                                    // Loaded before bookPersonMembership, which stores the
                                    // matching fields in the contract's class storage.
                                    K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Clear();
                                    foreach (CustomDataExtensionsForParticipants fe in item.CustomDataExtensions)
                                    {
                                        CustomDataExtensionsForParticipants ext = new CustomDataExtensionsForParticipants();
                                        ext.KursID = fe.KursID;
                                        ext.TeilnehmerRepGuid = fe.TeilnehmerRepGuid;
                                        ext.ID = fe.ID;
                                        ext.orderID = fe.orderID;
                                        ext.Description = fe.Description;
                                        ext.value = fe.value;
                                        int valueTypeToCast = (int)fe.valueType;
                                        ext.valueType = (CustomDataExtensions.datatypes)valueTypeToCast;
                                        ext.isMutliSelectable = fe.isMutliSelectable;
                                        ext.isRequired = fe.isRequired;
                                        ext.listItems = fe.listItems;
                                        K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Add(ext);
                                    }

                                    // The parameter is inverted when it is passed on. With false,
                                    // the contract is created with isFinalAccounted set and cash
                                    // records are made only for courses the admin has released.
                                    // With true, cash records are made only when the course has no
                                    // attached customer.
                                    if (InvoiceProcessingLater == false)
                                    {
                                        // Must run before the payment steps: it sets
                                        // BookingMethods.lastContract, which
                                        // TarifExtensions.ZahlungsstromBuchen below uses as the
                                        // contract.
                                        bookPersonMembership(tarifToUse.AutoIDMitgliedschaft, processTN, processCourse, true, applicant, invoiceReceiverToUse, LoggedInUser, payment, item.VoucherCode, item.NoteToSet);

                                        if (processCourse.ApprovalStatusByAdmin == courseStatus.Kursfreigegeben)
                                        {
                                            PaymentMethodList clientPL = globalPaymentMethods.Instance(processCourse.Session).PaymentClient;
                                            // Builds Teminliste and selectedZahlart for the chosen
                                            // payment method; a null payment passes a null name,
                                            // which matches no method.
                                            createZahlungstermine(clientPL, payment?.NameDesZahlverfahrens);
                                            BookingMethods.BestellerID = invoiceReceiverToUse;
                                            // The tax table is emptied and then replaced by a
                                            // fresh empty copy of the standard layout before the
                                            // prices are recalculated for this person and course.
                                            BookingMethods.dtUmsatzsteuer.Rows.Clear();
                                            BookingMethods.dtUmsatzsteuer = Helpers.createdtUmsatzsteuer().Clone();
                                            BookingMethods.SetAllDataForPriceCalculations(processTN, processCourse);
                                            // Creates the cash records through TarifExtensions,
                                            // using this person's contract, payment dates and
                                            // selected gross price. The returned record is kept so
                                            // it can be given the shared summary group after the
                                            // loop.
                                            createdCashTermineToApplyForSummary.Add(TarifExtensions.ZahlungsstromBuchen(BookingMethods.lastContract, BookingMethods.Teminliste, processCourse, payment, BookingMethods.getSelectedPriceItem.baseAmountBrutto, Helpers.CashNummernCheck(processCourse.StartTime.Year, processCourse.VeranstalterAdresseID, processCourse.Session)));
                                        }

                                        // Creates participant date records over the full date
                                        // list; the membership is attached because boolTeil is
                                        // true.
                                        terminierungsProcess(processCourse.KursTimeLine, false, false, 0, Guid.Empty, processCourse.KursTimeLine,
                                        processTN, processCourse, processCourse.GuidKursID, true, false, false, false, BookingMethods.ersterKursTag, false, tarifToUse, true, applicant);
                                    }
                                    else
                                    {
                                        // The contract is created with isFinalAccounted false
                                        // here.
                                        bookPersonMembership(tarifToUse.AutoIDMitgliedschaft, processTN, processCourse, false, applicant, invoiceReceiverToUse, LoggedInUser, payment, item.VoucherCode, item.NoteToSet);
                                        // Cash records are skipped for courses with an attached
                                        // customer, matching the forced-off invoicing flag set
                                        // earlier.
                                        if (processCourse.AttachedCustomer == null)
                                        {
                                            PaymentMethodList clientPL = globalPaymentMethods.Instance(processCourse.Session).PaymentClient;
                                            createZahlungstermine(clientPL, payment?.NameDesZahlverfahrens);
                                            BookingMethods.BestellerID = invoiceReceiverToUse;
                                            BookingMethods.dtUmsatzsteuer.Rows.Clear();
                                            BookingMethods.dtUmsatzsteuer = Helpers.createdtUmsatzsteuer().Clone();
                                            BookingMethods.SetAllDataForPriceCalculations(processTN, processCourse);
                                            createdCashTermineToApplyForSummary.Add(TarifExtensions.ZahlungsstromBuchen(BookingMethods.lastContract, BookingMethods.Teminliste, processCourse, payment, BookingMethods.getSelectedPriceItem.baseAmountBrutto, Helpers.CashNummernCheck(processCourse.StartTime.Year, processCourse.VeranstalterAdresseID, processCourse.Session)));
                                        }

                                        // Same date-record call as in the other invoicing branch.
                                        terminierungsProcess(processCourse.KursTimeLine, false, false, 0, Guid.Empty, processCourse.KursTimeLine,
                                        processTN, processCourse, processCourse.GuidKursID, true, false, false, false, BookingMethods.ersterKursTag, false, tarifToUse, true, applicant);
                                    }
                                }
                                else
                                {

                                    // detect class storage
                                    K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Clear();
                                    foreach (CustomDataExtensionsForParticipants fe in item.CustomDataExtensions)
                                    {
                                        CustomDataExtensionsForParticipants ext = new CustomDataExtensionsForParticipants();
                                        ext.KursID = fe.KursID;
                                        ext.TeilnehmerRepGuid = fe.TeilnehmerRepGuid;
                                        ext.ID = fe.ID;
                                        ext.orderID = fe.orderID;
                                        ext.Description = fe.Description;
                                        ext.value = fe.value;
                                        int valueTypeToCast = (int)fe.valueType;
                                        ext.valueType = (CustomDataExtensions.datatypes)valueTypeToCast;
                                        ext.isMutliSelectable = fe.isMutliSelectable;
                                        ext.isRequired = fe.isRequired;
                                        ext.listItems = fe.listItems;
                                        K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Add(ext);
                                    }

                                    // A full course gets waiting-list records with the same
                                    // arguments as in ProcessBookingClassSpecialPeriodOfTime.
                                    terminierungsProcess(processCourse.KursTimeLine, false, false, 0, Guid.Empty, processCourse.KursTimeLine,
                                    processTN, processCourse, processCourse.GuidKursID, false, false, false, true, BookingMethods.ersterKursTag, false, tarifToUse, true, applicant);
                                }

                            }
                        }

                        // Runs for every selected person whose non-expired contract check passed,
                        // whether or not records were created.
                        K3Daten.Data.centralTempDataStore.Instance().reloadAuslastungslist(item.CourseGuidID, item.CourseData, BookingMethods.SessionToUse);
                    }
                    else
                    {
                        HelperClassStreamHelper.writeEventsToFile(DateTime.Now.ToShortTimeString(), "Person:" + item.PersonRepGuid + " Kurs: " + item.CourseGuidID.ToString() + " " + item.AlreadyBooked.ToString());
                    }
                }
            }
            // Gives all cash records created in this run one common GroupForSummaryInt from
            // CashNummernCheck and saves each of them again.
            if (createdCashTermineToApplyForSummary.Count > 0)
            {
                int cashNumbers = Helpers.CashNummernCheck(BookingMethods.SessionToUse);
                foreach (tblCashTermine term in createdCashTermineToApplyForSummary)
                {
                    term.GroupForSummaryInt = cashNumbers;
                    term.Save();
                }
            }
        }
        /// <summary>
        /// Creates and saves the contract for one person and course, then stores it in
        /// BookingMethods.lastContract. It reads xpSelectedTimeLine, ersterKursTag,
        /// MehrfachbuchungCashNummer, VerrechnungsID, Buchungstext and Buchungsart from
        /// BookingMethods, so the caller must set these first.
        /// </summary>
        public static void bookPersonMembership(int tarifID, tblTeilnehmer teil, tblKursTimelineMainEntry GuidKurs, bool InvoiceProcessingLater, tblTeilnehmer applicant, tblTeilnehmer invoiceReceiver, string User, paymentItem item, string voucherCode = "", string NoteToSet = "")
        {
            DateTime TarifStart = DateTime.MinValue;
            DateTime TarifEnde = DateTime.MaxValue;
            XPQuery<tblKursTimeline> timeline = new XPQuery<tblKursTimeline>(BookingMethods.SessionToUse);
            IEnumerable<tblKursTimeline> travel = timeline.Where(c => c.GuidKursID == GuidKurs);
            // Compares the course's stored dates with the selected dates. For example, 6 of 10
            // dates selected gives a contract from the earliest to the latest selected date; when
            // all are selected, it runs from ersterKursTag to the last course date.
            if (travel.Count() != BookingMethods.xpSelectedTimeLine.Count())
            {
                TarifStart = BookingMethods.xpSelectedTimeLine.Min(x => x.StartTime).Date;
                TarifEnde = BookingMethods.xpSelectedTimeLine.Max(x => x.StartTime).Date;
            }
            else
            {
                try
                {
                    TarifStart = BookingMethods.ersterKursTag;
                    TarifEnde = travel.Max(x => x.StartTime).Date;
                }
                catch
                {
                    // If the course has no dates, Max throws and the method returns without
                    // creating a contract, leaving lastContract unchanged.
                    return;
                }

            }

            tblTarifeTeilnehmer TarifTN = new tblTarifeTeilnehmer(BookingMethods.SessionToUse);
            TarifTN.FromDate = TarifStart;
            // The remaining-units counter starts at the unit count of the course's pool entry.
            TarifTN.CountDatesLeft = GuidKurs.KursIDReftblKursPool.AnzahlEinheiten;
            TarifTN.ToDate = TarifEnde;
            TarifTN.DurchMitgliedschaftAbgerechnet = BookingMethods.BereitsAbgerechnet;
            TarifTN.RefToTeilnehmer = teil;
            TarifTN.PreDocumentedVoucherCodes = voucherCode;
            TarifTN.InternalNote = NoteToSet;
            // The membership is looked up by ID in the booking session so the contract references
            // an object of its own session.
            tblMitgliedschaft belongsToTariff = dbLookUp.getMitgliedschaftByID(tarifID, BookingMethods.SessionToUse);
            TarifTN.RefIDToTarif = belongsToTariff;

            if (applicant != null)
            {
                // The applicant is reloaded by key in the contract's session before it is
                // assigned.
                TarifTN.Applicant = TarifTN.Session.GetObjectByKey<tblTeilnehmer>(applicant.TNID);
            }
            if (invoiceReceiver != null)
            {
                TarifTN.Besteller = invoiceReceiver;
            }
            // Without an explicit invoice receiver, the person being booked becomes the orderer.
            if (TarifTN.Besteller == null)
                TarifTN.Besteller = teil;

            // All contracts of one batch share the cash number chosen at its start.
            TarifTN.GroupIndex = BookingMethods.MehrfachbuchungCashNummer;
            TarifTN.Expired = false; //geändert nach BookingMethods.timerBooking()
            TarifTN.GuidIDFromCourse = GuidKurs;
            TarifTN.VerrechnungsID = BookingMethods.VerrechnungsID;
            TarifTN.Buchungsvermerk = BookingMethods.Buchungstext;
            TarifTN.Creator = User;
            TarifTN.dateCreate = DateTime.Today;
            TarifTN.Anmeldeart = BookingMethods.Buchungsart;
            // Extra costs are stored only when the table has rows, and decimal points are then
            // replaced by commas in the stored text.
            if (BookingMethods.dtRabattkartenTabelle != null)
                TarifTN.RabattKartentext = Helpers.getStringFromTabelle(BookingMethods.dtRabattkartenTabelle);

            TarifTN.verguenstigterPreis = false;

            if (BookingMethods.dtExtraKosten != null && BookingMethods.dtExtraKosten.Rows.Count > 0)
            {
                TarifTN.ExtraKostenTabelle = Helpers.getStringFromTabelle(BookingMethods.dtExtraKosten);
                TarifTN.ExtraKostenTabelle = TarifTN.ExtraKostenTabelle.Replace(".", ",");
            }

            TarifTN.CustomerLanguage = languageChoise.languages.deutsch;
            // Reads the existing history, appends one entry with the contract period and the
            // creating user plus a time stamp, and writes it back.
            ContracthistoryList contractHistoryList = TarifTN.getContractHistory(TarifTN.ContractHistory);
            Contracthistory tempHistory = null;
            tempHistory = new Contracthistory();
            tempHistory.vertragStart = TarifTN.FromDate;
            tempHistory.vertragEnde = TarifTN.ToDate;
            tempHistory.isKuendigung = false;
            tempHistory.letzteKuendigungDurch = string.Empty;
            tempHistory.letzteWiederaufnahmeDurch = string.Empty;
            tempHistory.verlaengertDurch = string.Empty;
            tempHistory.TimeStamp = DateTime.Now;
            tempHistory.angelegtDurch = User + " " + DateTime.Now.ToString();
            contractHistoryList.Data.Add(tempHistory);
            TarifTN.setContractHistory(contractHistoryList);

            // Without a named payment method, the literal "undifiend" is stored.
            if (item != null && !string.IsNullOrEmpty(item.NameDesZahlverfahrens))
                TarifTN.paymentMethod = item.NameDesZahlverfahrens;
            else
                TarifTN.paymentMethod = "undifiend";

            // The contract's isFinalAccounted flag takes the parameter value as given.
            TarifTN.isFinalAccounted = InvoiceProcessingLater;

            // When the SEPA mandate date is configured to be the booking day, the current time is
            // stored as the confirmation date.
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.SEPAMandatsdatumErzeugung == CProperties.sepaMandatsdatumErzeugung.buchungstag)
            {
                TarifTN.contractAndSepaConfirmedDate = DateTime.Now; // angenommen es wird überall die SEPA-Erteilung abgefragt
            }
            // With replication on, the contract gets a new GUID and a replication entry is queued
            // for it.
            if (globaleWerte.Instance().nutzeReplikation)
            {
                TarifTN.repGuid = streamHelper.getGuid();
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.metaTariff, replikationsStatus.repStatus.betriebsdaten, TarifTN.repGuid);
            }
            // First save, before course units, SEPA mandate number and class storage are applied
            // to the saved contract.
            TarifTN.Save();
            // With the unit counter on, units are set without cash booking when invoicing is
            // deferred; otherwise BookingMethods.zahlungsstromBuchen decides.
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.nutzeCourseUnitCounterOnBookingForm) // bugfix 4.5.2
            {
                if (BookingMethods.BuchungMitSpätererRechnungslegung)
                    BookingMethods.setCourseUnitsDuringBooking(TarifTN, false);
                else
                    BookingMethods.setCourseUnitsDuringBooking(TarifTN, BookingMethods.zahlungsstromBuchen);
            }
            BookingMethods.ausgewaelterTarifDesTeilnehmers = TarifTN;
            // Kept in BookingMethods so the SEPA step and later steps see this contract.
            BookingMethods.setSEPAMandatsnummer(TarifTN);

            // Uses the custom fields from the temp store that match this course ID and the
            // person's replication GUID. Only when the store is empty does it fall back to the
            // extensions defined in the course pool's additional price information.
            if (K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat != null && K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Count > 0)
            {
                IEnumerable<CustomDataExtensionsForParticipants> filteredEntries = K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Where(c => c.KursID == TarifTN.GuidIDFromCourse.GuidKursID.ToString() && c.TeilnehmerRepGuid == teil.repGuid);
                ClassStorage classData = new ClassStorage();
                foreach (CustomDataExtensionsForParticipants entry in filteredEntries)
                {
                    CustomDataExtensions cd = new CustomDataExtensions()
                    {
                        correctValues = entry.correctValues,
                        Description = entry.Description,
                        DescriptionEN = entry.DescriptionEN,
                        DescriptionFR = entry.DescriptionFR,
                        DescriptionIT = entry.DescriptionIT,
                        isMutliSelectable = entry.isMutliSelectable,
                        isRequired = entry.isRequired,
                        ID = entry.ID,
                        listItems = entry.listItems,
                        listItemsEN = entry.listItemsEN,
                        listItemsFR = entry.listItemsFR,
                        listItemsIT = entry.listItemsIT,
                        value = entry.value,
                        valueType = entry.valueType,
                        orderID = entry.orderID,
                    };
                    classData.CustomDataExtension.Add(cd);
                }
                TarifTN.setClassStorages(classData);
            }
            else
            {
                // sonst wird nochmal auf Kurse zugegriffen
                if (GuidKurs.KursIDReftblKursPool.getAdditionalPrices(GuidKurs.KursIDReftblKursPool.additionalPriceInformation).CustomDataExtension.Count > 0)
                {
                    // The course pool's extensions are added to the storage as they are, not as
                    // copies.
                    BindingList<CustomDataExtensions> cdes = GuidKurs.KursIDReftblKursPool.getAdditionalPrices(GuidKurs.KursIDReftblKursPool.additionalPriceInformation).CustomDataExtension;
                    ClassStorage classData = new ClassStorage();
                    foreach (CustomDataExtensions cde in cdes)
                        classData.CustomDataExtension.Add(cde);

                    TarifTN.setClassStorages(classData);
                }

            }
            // Second save persists the class storage and the remaining changes.
            TarifTN.Save();

            // must be done at the end
            KursOrganizer.classes.TimeLineExtensions.SynchronizeBookingToSplitCourse(TarifTN);

            // 4.5.2.K
            try
            {
                // Any exception here is swallowed and the result is not used, so a failure leaves
                // the contract booked without the automatic product booking.
                bool result = MITETOR.classes.TarifExtensions.CreateProductBookingOnAutomaticProductBookingWithCourse(TarifTN);
            }
            catch { }


            // 4.5.2.V
            try
            {
                // Reads the debtor account range from the accounting configuration and adds a
                // debtor account for the invoice receiver if needed; any exception is swallowed.
                int debitorenUntergrenze = BuchhaltungsschnittstellenPersistentConfiguration.DatevKontenrahmenConfig.DebitorenKontenUntergrenze;
                int debitorenObergrenze = BuchhaltungsschnittstellenPersistentConfiguration.DatevKontenrahmenConfig.DebitorenKontenObergrenze;
                tblTarifeTeilnehmer processResult = MITETOR.classes.TarifExtensions.AddDebitorenKontoToInvoiceReceiverIfNotExists(TarifTN, debitorenObergrenze, debitorenUntergrenze);
            }
            catch { }

            // Set last, so callers read the fully saved contract.
            BookingMethods.lastContract = TarifTN;
        }

        /// <summary>
        /// Writes one course-date record per date for the person in a separate unit of work and
        /// commits it once. Partial booking uses the dates in sell; otherwise it uses the dates in
        /// xpSelectedTimeLine. The boolTeil, boolInteressent and boolWarteliste flags set the
        /// record's role, and only waiting-list records get the custom fields attached. The method
        /// always returns true.
        /// </summary>
        public static bool terminierungsProcess(XPCollection<tblKursTimeline> xpSelectedTimeLine, bool NoDialogs, bool FromWarteListe,
            int IDFromWarteListe, Guid IDGuidFromWarteListe, XPCollection<tblKursTimeline> sell,
            tblTeilnehmer teil, tblKursTimelineMainEntry main, Guid guid, bool boolTeil, bool nachholer,
            bool boolInteressent, bool boolWarteliste, DateTime ersterKursTag, bool TeilBuchungAusgewaehlt, tblMitgliedschaft MitgliedschaftToUse, bool NachtraeglicheRechnungslegung, tblTeilnehmer applicant)
        {
            List<tblNMKurseTeilnehmer> allRelateToCourseTimeline = new List<tblNMKurseTeilnehmer>();
            List<int> selDates = new List<int>();
            // Only the IDs are kept, so the dates can be queried again inside the new unit of work
            // below.
            foreach (tblKursTimeline item in xpSelectedTimeLine)
            {
                selDates.Add(item.AutoIDKursDates);
            }
            List<int> selDatesPartialBooking = new List<int>();
            // The course's own dates are appended to sell before their IDs are collected for the
            // partial-booking query.
            sell.AddRange(main.KursTimeLine);
            foreach (tblKursTimeline item in sell)
            {
                selDatesPartialBooking.Add(item.AutoIDKursDates);
            }


            // Participant, membership and contract are reloaded in this unit of work so the new
            // records reference objects of the same unit of work.
            var unitOfWork = new UnitOfWork(BookingMethods.SessionToUse.DataLayer);
            XPQuery<tblKursTimeline> timeline = new XPQuery<tblKursTimeline>(unitOfWork);
            IQueryable<tblKursTimeline> travel = timeline.Where(c => selDates.Contains(c.AutoIDKursDates));
            IQueryable<tblKursTimeline> partialBooking = timeline.Where(c => selDatesPartialBooking.Contains(c.AutoIDKursDates));

            tblTeilnehmer processedTeilnehmer = dbLookUp.getTeilnehmerByID(teil.TNID, unitOfWork);
            tblMitgliedschaft processedMitgliedschaft = null;

            processedMitgliedschaft = dbLookUp.getMitgliedschaftByID(MitgliedschaftToUse.AutoIDMitgliedschaft, unitOfWork);

            tblTarifeTeilnehmer processedTarif = null;
            // A billing contract is linked only when BookingMethods.VerrechnungsID is set; the
            // batch methods clear it, so their records carry none.
            if (BookingMethods.VerrechnungsID != null)
                processedTarif = dbLookUp.getTarifByID(BookingMethods.VerrechnungsID.AutoIDNMTeilnehmerTarife, unitOfWork);

            // Partial booking needs both the course pool's PartialBooking flag and the caller's
            // choice; the batch methods always pass false, so they reach the else branch.
            if (main.KursIDReftblKursPool.PartialBooking & TeilBuchungAusgewaehlt)
            {
                foreach (tblKursTimeline foundTimeline in partialBooking)
                {
                    // With the "all dates from the start" setting, every date gets a record.
                    // Otherwise only dates on or after ersterKursTag do, so a late start at the
                    // 4th of 10 dates creates 7 records.
                    if (MITETOR.classes.publicProperties.Instance().PropertiesClass.KursBuchungsOptionSpaeteinstiegTermineBelegen == CProperties.kursbuchungTerminBuchungBeiSpaetEinstieg.alleTerminebeiBeginn)
                    {
                        tblNMKurseTeilnehmer tn = new tblNMKurseTeilnehmer(unitOfWork);
                        tn.Anwesend = false;
                        tn.Assistent = false;
                        tn.GuidIDKurs = guid;
                        tn.RefIDtblKursTimeline = foundTimeline;
                        tn.VerrechnungsID = processedTarif;
                        if (boolTeil) tn.VerrechnungstarifTeilnahme = processedMitgliedschaft;
                        else tn.VerrechnungstarifTeilnahme = null;
                        tn.RefIDtblTeilnehmer = processedTeilnehmer;
                        tn.Teamleiter = false;
                        tn.Teilnehmer = boolTeil;
                        tn.Unentschlossen = boolInteressent;
                        tn.WarteListe = boolWarteliste;
                        // Waiting-list records carry the temp-store fields that match this course
                        // and person as class storage.
                        if (boolWarteliste)
                        {
                            if (K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat != null && K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Count > 0)
                            {
                                IEnumerable<CustomDataExtensionsForParticipants> filteredEntries = K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Where(c => c.KursID == main.GuidKursID.ToString() && c.TeilnehmerRepGuid == teil.repGuid);
                                ClassStorage classData = new ClassStorage();
                                foreach (CustomDataExtensionsForParticipants entry in filteredEntries)
                                {
                                    CustomDataExtensions cd = new CustomDataExtensions()
                                    {
                                        correctValues = entry.correctValues,
                                        Description = entry.Description,
                                        DescriptionEN = entry.DescriptionEN,
                                        DescriptionFR = entry.DescriptionFR,
                                        DescriptionIT = entry.DescriptionIT,
                                        isMutliSelectable = entry.isMutliSelectable,
                                        isRequired = entry.isRequired,
                                        ID = entry.ID,
                                        listItems = entry.listItems,
                                        listItemsEN = entry.listItemsEN,
                                        listItemsFR = entry.listItemsFR,
                                        listItemsIT = entry.listItemsIT,
                                        value = entry.value,
                                        valueType = entry.valueType,
                                        orderID = entry.orderID,
                                    };
                                    classData.CustomDataExtension.Add(cd);
                                }
                                tn.SetClassStorageFromJson(classData);
                            }
                        }
                        tn.ApplicantRepGuid = applicant?.repGuid;
                        tn.BookingDate = DateTime.Today;
                        tn.ClosedCase = false;
                        tn.PriceInformation = foundTimeline.PriceInformation;
                        tn.Nachholer = nachholer;
                        if (globaleWerte.Instance().nutzeReplikation)
                        {
                            tn.repGuid = streamHelper.getGuid();
                            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.coursesbyParticipant, replikationsStatus.repStatus.betriebsdaten, tn.repGuid);
                        }
                        // In this branch the late-invoicing flag comes from
                        // BookingMethods.BuchungMitSpätererRechnungslegung; the other three
                        // branches use the NachtraeglicheRechnungslegung parameter.
                        if (BookingMethods.BuchungMitSpätererRechnungslegung)
                            tn.NachtraeglicheRechnungslegung = true;
                        else
                            tn.NachtraeglicheRechnungslegung = false;

                        tn.Save();
                        allRelateToCourseTimeline.Add(tn);
                    }
                    else
                    {
                        if (ersterKursTag.Date <= foundTimeline.StartTime.Date)
                        {
                            tblNMKurseTeilnehmer tn = new tblNMKurseTeilnehmer(unitOfWork);
                            tn.Anwesend = false;
                            tn.Assistent = false;
                            tn.GuidIDKurs = guid;
                            tn.RefIDtblKursTimeline = foundTimeline;
                            tn.VerrechnungsID = processedTarif;
                            if (boolTeil) tn.VerrechnungstarifTeilnahme = processedMitgliedschaft;
                            else tn.VerrechnungstarifTeilnahme = null;
                            tn.RefIDtblTeilnehmer = processedTeilnehmer;
                            tn.Teamleiter = false;
                            tn.Teilnehmer = boolTeil;
                            tn.Unentschlossen = boolInteressent;
                            tn.WarteListe = boolWarteliste;
                            if (boolWarteliste)
                            {
                                if (K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat != null && K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Count > 0)
                                {
                                    IEnumerable<CustomDataExtensionsForParticipants> filteredEntries = K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Where(c => c.KursID == main.GuidKursID.ToString() && c.TeilnehmerRepGuid == teil.repGuid);
                                    ClassStorage classData = new ClassStorage();
                                    foreach (CustomDataExtensionsForParticipants entry in filteredEntries)
                                    {
                                        CustomDataExtensions cd = new CustomDataExtensions()
                                        {
                                            correctValues = entry.correctValues,
                                            Description = entry.Description,
                                            DescriptionEN = entry.DescriptionEN,
                                            DescriptionFR = entry.DescriptionFR,
                                            DescriptionIT = entry.DescriptionIT,
                                            isMutliSelectable = entry.isMutliSelectable,
                                            isRequired = entry.isRequired,
                                            ID = entry.ID,
                                            listItems = entry.listItems,
                                            listItemsEN = entry.listItemsEN,
                                            listItemsFR = entry.listItemsFR,
                                            listItemsIT = entry.listItemsIT,
                                            value = entry.value,
                                            valueType = entry.valueType,
                                            orderID = entry.orderID,
                                        };
                                        classData.CustomDataExtension.Add(cd);
                                    }
                                    tn.SetClassStorageFromJson(classData);
                                }
                            }

                            tn.BookingDate = DateTime.Today;
                            tn.ClosedCase = false;
                            tn.PriceInformation = foundTimeline.PriceInformation;
                            tn.Nachholer = nachholer;
                            if (globaleWerte.Instance().nutzeReplikation)
                            {
                                tn.repGuid = streamHelper.getGuid();
                                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.coursesbyParticipant, replikationsStatus.repStatus.betriebsdaten, tn.repGuid);
                            }
                            tn.NachtraeglicheRechnungslegung = NachtraeglicheRechnungslegung;
                            tn.ApplicantRepGuid = applicant?.repGuid;
                            tn.Save();
                            allRelateToCourseTimeline.Add(tn);
                        }

                    }
                }
                // All records of the partial booking are committed together at the end.
                unitOfWork.CommitChanges();
            }
            else
            {
                // A participant whose first name is in this one-entry list is booked with no
                // contract and no membership, and the matching BookingMethods references are
                // cleared as well.
                List<string> bytePersonen = new List<string>();
                bytePersonen.Add("****");
                if (bytePersonen.Contains(teil.Vorname))
                {
                    BookingMethods.VerrechnungsID = null;
                    BookingMethods.BuchungsIDMitgliedschaft = null;
                    processedTarif = null;
                    processedMitgliedschaft = null;
                }


                // Runs over the dates whose IDs came from xpSelectedTimeLine; the Nachholer flag
                // is not set in this branch.
                foreach (tblKursTimeline foundTimeline in travel)
                {
                    if (MITETOR.classes.publicProperties.Instance().PropertiesClass.KursBuchungsOptionSpaeteinstiegTermineBelegen == CProperties.kursbuchungTerminBuchungBeiSpaetEinstieg.alleTerminebeiBeginn)
                    {
                        tblNMKurseTeilnehmer tn = new tblNMKurseTeilnehmer(unitOfWork);
                        tn.Anwesend = false;
                        tn.Assistent = false;
                        tn.GuidIDKurs = guid;
                        tn.RefIDtblKursTimeline = foundTimeline;
                        tn.VerrechnungsID = processedTarif;
                        if (boolTeil) tn.VerrechnungstarifTeilnahme = processedMitgliedschaft;
                        else tn.VerrechnungstarifTeilnahme = null;
                        tn.RefIDtblTeilnehmer = processedTeilnehmer;
                        tn.Teamleiter = false;
                        tn.Teilnehmer = boolTeil;
                        tn.Unentschlossen = boolInteressent;
                        tn.WarteListe = boolWarteliste;
                        if (boolWarteliste)
                        {
                            if (K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat != null && K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Count > 0)
                            {
                                IEnumerable<CustomDataExtensionsForParticipants> filteredEntries = K3Daten.Data.centralTempDataStore.Instance().dynamicExtensionsFromXmlFormat.Where(c => c.KursID == main.GuidKursID.ToString() && c.TeilnehmerRepGuid == teil.repGuid);
                                ClassStorage classData = new ClassStorage();
                                foreach (CustomDataExtensionsForParticipants entry in filteredEntries)
                                {
                                    CustomDataExtensions cd = new CustomDataExtensions()
                                    {
                                        correctValues = entry.correctValues,
                                        Description = entry.Description,
                                        DescriptionEN = entry.DescriptionEN,
                                        DescriptionFR = entry.DescriptionFR,
                                        DescriptionIT = entry.DescriptionIT,
                                        isMutliSelectable = entry.isMutliSelectable,
                                        isRequired = entry.isRequired,
                                        ID = entry.ID,
                                        listItems = entry.listItems,
                                        listItemsEN = entry.listItemsEN,
                                        listItemsFR = entry.listItemsFR,
                                        listItemsIT = entry.listItemsIT,
                                        value = entry.value,
                                        valueType = entry.valueType,
                                        orderID = entry.orderID,
                                    };
                                    classData.CustomDataExtension.Add(cd);
                                }
                                tn.SetClassStorageFromJson(classData);
                            }
                        }
                        tn.BookingDate = DateTime.Today;
                        tn.ClosedCase = false;
                        tn.PriceInformation = foundTimeline.PriceInformation;
                        if (globaleWerte.Instance().nutzeReplikation)
                        {
                            tn.repGuid = streamHelper.getGuid();
                            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.coursesbyParticipant, replikationsStatus.repStatus.betriebsdaten, tn.repGuid);
                        }
                        tn.NachtraeglicheRechnungslegung = NachtraeglicheRechnungslegung;
                        tn.ApplicantRepGuid = applicant?.repGuid;
                        tn.Save();
                        allRelateToCourseTimeline.Add(tn);
                    }
                    else
                    {
                        // Same rule as above: without the "all dates" setting, dates before the
                        // first course day are skipped.
                        if (ersterKursTag.Date <= foundTimeline.StartTime.Date)
                        {
                            tblNMKurseTeilnehmer tn = new tblNMKurseTeilnehmer(unitOfWork);
                            tn.Anwesend = false;
                            tn.Assistent = false;
                            tn.GuidIDKurs = guid;
                            tn.RefIDtblKursTimeline = foundTimeline;
                            tn.VerrechnungsID = processedTarif;
                            if (boolTeil) tn.VerrechnungstarifTeilnahme = processedMitgliedschaft;
                            else tn.VerrechnungstarifTeilnahme = null;
                            tn.RefIDtblTeilnehmer = processedTeilnehmer;
                            tn.Teamleiter = false;
                            tn.Teilnehmer = boolTeil;
                            tn.Unentschlossen = boolInteressent;
                            tn.WarteListe = boolWarteliste;
                            tn.BookingDate = DateTime.Today;
                            tn.ClosedCase = false;
                            tn.PriceInformation = foundTimeline.PriceInformation;
                            CBasePriceCourseUnit pd = foundTimeline.getPriceInformation(foundTimeline.PriceInformation);
                            if (globaleWerte.Instance().nutzeReplikation)
                            {
                                tn.repGuid = streamHelper.getGuid();
                                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.coursesbyParticipant, replikationsStatus.repStatus.betriebsdaten, tn.repGuid);
                            }
                            tn.NachtraeglicheRechnungslegung = NachtraeglicheRechnungslegung;
                            tn.ApplicantRepGuid = applicant?.repGuid;
                            tn.Save();
                            allRelateToCourseTimeline.Add(tn);
                        }

                    }
                }
                // The records of the full booking are also committed in one go.
                unitOfWork.CommitChanges();
            }

            return true;
        }

        /// <summary>
        /// Creates one cash record per payment term for a contract and returns the first one. It
        /// returns null when the booking is already billed or invoicing is deferred. Amounts,
        /// taxes, discount and extra-cost tables, the orderer and bank data come from the static
        /// fields of BookingMethods.
        /// </summary>
        internal static tblCashTermine ZahlungsstromBuchen(tblTarifeTeilnehmer tarifReferenz, DataTable dtAusfuehrung, tblKursTimelineMainEntry main, paymentItem selectedZahlart, frmBookingSpecificationsNewPriceModel specs)
        {
            if (BookingMethods.BereitsAbgerechnet)
                return null;
            if (BookingMethods.BuchungMitSpätererRechnungslegung)
                return null;

            // 4.6.1
            if (BookingMethods.keineVertragsverwaltungErstellen && tarifReferenz == null)
                tarifReferenz = BookingMethods.tarifToSetFromBookingFormForAvoidCreatingContract;

            #region Zahlungstermine 

            int anzZa;
            DataTable Tabelle = globaleWerte.Instance().dsLegacy.Tables["Zahlungstermine"].Copy();
            DataTable Anzeige = globaleWerte.Instance().dsLegacy.Tables["Zahlungstermine"].Clone();

            int MonatinZahlungstermin = DateTime.Today.Month;
            int Anzahl = Anzeige.Rows.Count;
            // No payment method means one payment; a failed read of the count also falls back to
            // one.
            if (selectedZahlart == null)
                anzZa = 1;
            else
            {
                try
                {
                    anzZa = selectedZahlart.anzahlZahlungen;
                }
                catch
                {
                    anzZa = 1;
                }
            }

            // Resetting here means cash received is recorded only on the first cash term of this
            // call.
            barGeldAbgewickelt = false;
            #endregion
            bool internerBesteller = false;
            // When the contract's first invoice-amount record is not an invoice, every term is
            // marked as a payout.
            if (tarifReferenz.gebuchteTarifeDesTeilnehmerRechnung.Count > 0)
            {
                tblRechnungsbetrag foundRechnungsbetrag = (tblRechnungsbetrag)tarifReferenz.gebuchteTarifeDesTeilnehmerRechnung[0];
                if (foundRechnungsbetrag.Rechnung == false)
                    internerBesteller = true;
            }

            // patch K3.10
            DataTable dtExtraKosten = BookingMethods.dtExtraKosten.Copy();
            // These copies keep the unsplit tables; the splitting below changes
            // BookingMethods.dtRabattkartenTabelle and dtExtraKosten in place.
            DataTable dtRabattkartenTabelle = BookingMethods.dtRabattkartenTabelle.Copy();
            List<DataTable> aExtraKostenTable = new List<DataTable>();
            decimal ExtraKostenbetragProZahlungsTermin = 0;
            List<DataTable> aPerZahlungsterminRabattkartenTabelle = new List<DataTable>();
            // Because | binds tighter than &&, this reads as: more than one payment, and either
            // extra costs or discount cards present.
            if (anzZa > 1 && BookingMethods.dtExtraKosten.Rows.Count > 0 | BookingMethods.dtRabattkartenTabelle.Rows.Count > 0)
            {
                foreach (DataRow row in BookingMethods.dtRabattkartenTabelle.Rows)
                {
                    // Every row's own amount is divided by the number of payments. For example,
                    // 90 and 30 over 3 payments give 30 and 10.
                    string preis = row["RabattBetrag"].ToString();
                    decimal decPreis = Convert.ToDecimal(preis.Replace(",", "."), CultureInfo.InvariantCulture);
                    row["RabattBetrag"] = decPreis / (decimal)anzZa;
                }
                // Each payment term gets its own copy of the already divided discount table.
                for (int f = 0; f < anzZa; f++)
                {
                    aPerZahlungsterminRabattkartenTabelle.Add(BookingMethods.dtRabattkartenTabelle.Copy());
                }

                // Amount rule: the first term keeps the full extra-cost table and later terms get
                // copies with units set to 0. ExtraKostenbetragProZahlungsTermin is subtracted
                // from every term's amount, so 30 over 3 terms removes 10 from each.
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.RegelZurVerteilungDerExtrakostenBeiTeilzahlung == CProperties.teilZahlungsRegelExtrakosten.bruttoBetragUmlageUndAddieren)
                {
                    ExtraKostenbetragProZahlungsTermin = Helpers.getExtraKostenBruttoSumme(BookingMethods.dtExtraKosten) / anzZa;
                    for (int f = 0; f < anzZa; f++)
                    {
                        if (f == 0)
                            aExtraKostenTable.Add(BookingMethods.dtExtraKosten.Copy());
                        else
                        {
                            foreach (DataRow row in BookingMethods.dtExtraKosten.Rows)
                            {
                                row["AnzahlEinheiten"] = 0;
                                Helpers.getCalculatedDataRowExtrakosten(row);
                            }
                            aExtraKostenTable.Add(BookingMethods.dtExtraKosten.Copy());
                        }
                    }
                }
                else if (MITETOR.classes.publicProperties.Instance().PropertiesClass.RegelZurVerteilungDerExtrakostenBeiTeilzahlung == CProperties.teilZahlungsRegelExtrakosten.netANzahlEinheitVorDesGesamtBetrages)
                {
                    // Units rule: every row's own unit count is divided across the payments. For
                    // example, 6 and 3 units over 3 payments give 2 and 1. The same table instance
                    // is added once per payment.
                    ExtraKostenbetragProZahlungsTermin = Helpers.getExtraKostenBruttoSumme(BookingMethods.dtExtraKosten) / anzZa;
                    foreach (DataRow row in BookingMethods.dtExtraKosten.Rows)
                    {
                        string preis = row["AnzahlEinheiten"].ToString();
                        decimal decPreis = Convert.ToDecimal(preis.Replace(",", "."), CultureInfo.InvariantCulture);
                        row["AnzahlEinheiten"] = decPreis / anzZa;
                        Helpers.getCalculatedDataRowExtrakosten(row);
                    }
                    for (int e = 0; e < anzZa; e++)
                    {
                        aExtraKostenTable.Add(BookingMethods.dtExtraKosten);
                    }
                }
            }
            else
            {
                aExtraKostenTable.Add(BookingMethods.dtExtraKosten);
                aPerZahlungsterminRabattkartenTabelle.Add(BookingMethods.dtRabattkartenTabelle.Copy());
            }

            bool fixieren = false;
            tblCashTermine ersterZahlungsStrom = null;
            // When SelectedCashTermineForRedoInvoicing is set, every iteration writes into that
            // one record instead of creating new ones.
            for (int f = 0; f < anzZa; f++)
            {
                 
                tblCashTermine ZahlungsStrom = null;
                if (BookingMethods.SelectedCashTermineForRedoInvoicing != null)
                    ZahlungsStrom = BookingMethods.SelectedCashTermineForRedoInvoicing;
                else
                    ZahlungsStrom = new tblCashTermine();
                if (ersterZahlungsStrom == null) ersterZahlungsStrom = ZahlungsStrom;

                ZahlungsStrom.AnzahlZahlungen = anzZa;
                ZahlungsStrom.zahlungsNummerTeilzahlung = f;
                ZahlungsStrom.CreatorCashTermin = Datenbank.Login.frm_login.Instance().User;
                ZahlungsStrom.Auszahlung = internerBesteller;
                ZahlungsStrom.isProcessedCashTermine = false;
                if (BookingMethods.SelectedCashTermineForRedoInvoicing == null)
                {
                    // With one cash number per term, cash number 500 and 3 terms give 500, 501 and
                    // 502. Otherwise all terms share 500. A redo record keeps its group.
                    if (MITETOR.classes.publicProperties.Instance().PropertiesClass.RegelZurTeilzahlungsErzeugung == CProperties.teilzahlungsRegelRechnungsnummerErzeugung.neueCashnummerFuerJedenZahlungstermin)
                        ZahlungsStrom.GroupForSummaryInt = BookingMethods.MehrfachbuchungCashNummer + f;
                    else
                        ZahlungsStrom.GroupForSummaryInt = BookingMethods.MehrfachbuchungCashNummer;
                }
                ZahlungsStrom.dateCreateCashTermine = DateTime.Now;
                // For a single payment with lead days configured and immediate due off, the date
                // is the contract start minus those days, moved up to today if that is already
                // past; without lead days it is today.
                if (anzZa == 1)
                {
                    int chargeDaysBefore = 0;
                    if (!MITETOR.classes.publicProperties.Instance().PropertiesClass.FaelligkeitSofort && MITETOR.classes.publicProperties.Instance().PropertiesClass.BankeinzugEinmalzahlungTageImVorraus != 0)
                        chargeDaysBefore = Convert.ToInt32(MITETOR.classes.publicProperties.Instance().PropertiesClass.BankeinzugEinmalzahlungTageImVorraus);

                    if (chargeDaysBefore != 0)
                        ZahlungsStrom.Ausfuehrungstermin = validateAusfuehrungstermin(tarifReferenz.FromDate.AddDays(-1 * chargeDaysBefore));
                    else
                        ZahlungsStrom.Ausfuehrungstermin = System.DateTime.Today;
                }
                else
                {
                    try
                    {
                        DateTime setCharge = DateTime.MinValue;
                        int chargeDaysBefore = 0;
                        if (!MITETOR.classes.publicProperties.Instance().PropertiesClass.FaelligkeitSofort && MITETOR.classes.publicProperties.Instance().PropertiesClass.BankeinzugEinmalzahlungTageImVorraus != 0)
                            chargeDaysBefore = Convert.ToInt32(MITETOR.classes.publicProperties.Instance().PropertiesClass.BankeinzugEinmalzahlungTageImVorraus);

                        if (chargeDaysBefore != 0)
                        {
                            if (f == 0)
                                setCharge = validateAusfuehrungstermin(tarifReferenz.FromDate.AddDays(-1 * chargeDaysBefore));
                            else
                                setCharge = validateAusfuehrungstermin(tarifReferenz.FromDate.AddDays(-1 * chargeDaysBefore + (f * 30)));

                            ZahlungsStrom.Ausfuehrungstermin = setCharge;
                        }
                        else
                        {
                            setCharge = DateTime.Today;

                            // Without lead days, term f takes its date from row f of the schedule
                            // table. Any error, such as a missing row or an unparsable date, is
                            // swallowed and leaves the date unset.
                            ZahlungsStrom.Ausfuehrungstermin = Convert.ToDateTime(dtAusfuehrung.Rows[f][0].ToString());

                            if (ZahlungsStrom.Ausfuehrungstermin.Year < setCharge.Year)
                            {
                                // A date from an earlier year has its year text replaced by the
                                // current year in the schedule row before it is parsed again.
                                dtAusfuehrung.Rows[f][0] = dtAusfuehrung.Rows[f][0].ToString().Replace(ZahlungsStrom.Ausfuehrungstermin.Year.ToString(), setCharge.Year.ToString());
                                ZahlungsStrom.Ausfuehrungstermin = Convert.ToDateTime(dtAusfuehrung.Rows[f][0].ToString());
                            }
                        }
                    }
                    catch
                    {

                    }
                }
                // On the first term fixieren is still false, so the term also carries the whole
                // base amount. For example, a total of 130 with base 10 over 3 terms gives 50,
                // then 40 and 40; extra costs per term are subtracted, and negative amounts become
                // 0.
                if (fixieren) ZahlungsStrom.CashBetrag = (BookingMethods.EndBetragBrutto - BookingMethods.PreisSockelBetragBruttoNachAuswahl) / anzZa - ExtraKostenbetragProZahlungsTermin;
                else ZahlungsStrom.CashBetrag = (BookingMethods.EndBetragBrutto - BookingMethods.PreisSockelBetragBruttoNachAuswahl) / anzZa + BookingMethods.PreisSockelBetragBruttoNachAuswahl - ExtraKostenbetragProZahlungsTermin;
                if (ZahlungsStrom.CashBetrag <= 0)
                    ZahlungsStrom.CashBetrag = 0;
                // The discount is spread evenly, so 30 over 3 terms puts 10 on each.
                ZahlungsStrom.Rabatt = BookingMethods.Rabatt / (decimal)anzZa;
                // Bank data comes from the orderer when the orderer differs from the participant.
                // Otherwise it comes from the external account if one is chosen, and from the
                // participant's first account in the last case. Cash payment takes none.
                if (!BookingMethods.Bareinnahme)
                {
                    if (BookingMethods.BestellerID != null && BookingMethods.BestellerID != BookingMethods.teil)
                    {
                        try
                        {
                            BookingMethods.BestellerID.TeilnehmerBank.Load();
                            tblKonto TeilnehmerBank = BookingMethods.BestellerID.TeilnehmerBank[0];
                            ZahlungsStrom.Bank = TeilnehmerBank.Bank;
                            ZahlungsStrom.Blz = TeilnehmerBank.Blz;
                            ZahlungsStrom.Konto = TeilnehmerBank.Konto;
                            ZahlungsStrom.KontoInhaber = TeilnehmerBank.KontoInhaber;
                            ZahlungsStrom.Ort = TeilnehmerBank.Ort;
                            ZahlungsStrom.IBANKunde = TeilnehmerBank.IBANCode;
                            ZahlungsStrom.BICKunde = TeilnehmerBank.BICCode;
                        }
                        catch { }
                        if (MITETOR.classes.publicProperties.Instance().PropertiesClass.SetzenDerKundennummer == CProperties.Kundennummersetzen.Kundennummer)
                            ZahlungsStrom.Buchungsvermerk1 = "KDNR " + BookingMethods.BestellerID.ZusatzID;
                        else
                            ZahlungsStrom.Buchungsvermerk1 = "KDNR " + BookingMethods.BestellerID.TNID.ToString();
                        // The term index starts at 0, so three terms are labelled (0/3), (1/3) and
                        // (2/3).
                        ZahlungsStrom.Buchungsvermerk2 = "BNr " + tarifReferenz.AutoIDNMTeilnehmerTarife.ToString() + " (" + f.ToString() + "/" + anzZa.ToString() + ")";
                        ZahlungsStrom.Barzahlung = false;
                    }
                    else
                    {
                        if (BookingMethods.boolNutzeExternesKonto)
                        {
                            tblKonto TeilnehmerBank = BookingMethods.externesKonto;
                            ZahlungsStrom.Bank = TeilnehmerBank.Bank;
                            ZahlungsStrom.Blz = TeilnehmerBank.Blz;
                            ZahlungsStrom.Konto = TeilnehmerBank.Konto;
                            ZahlungsStrom.KontoInhaber = TeilnehmerBank.KontoInhaber;
                            ZahlungsStrom.Ort = TeilnehmerBank.Ort;
                            ZahlungsStrom.BICKunde = TeilnehmerBank.BICCode;
                            ZahlungsStrom.IBANKunde = TeilnehmerBank.IBANCode;
                            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.SetzenDerKundennummer == CProperties.Kundennummersetzen.Kundennummer)
                                ZahlungsStrom.Buchungsvermerk1 = "KDNR " + BookingMethods.BestellerID.ZusatzID;
                            else
                                ZahlungsStrom.Buchungsvermerk1 = "KDNR " + BookingMethods.BestellerID.TNID.ToString();
                            ZahlungsStrom.Buchungsvermerk2 = "BNr " + tarifReferenz.AutoIDNMTeilnehmerTarife.ToString() + " (" + f.ToString() + "/" + anzZa.ToString() + ")";
                            ZahlungsStrom.Barzahlung = false;
                        }
                        else
                        {
                            tblKonto TeilnehmerBank = tarifReferenz.RefToTeilnehmer.TeilnehmerBank[0];
                            ZahlungsStrom.Bank = TeilnehmerBank.Bank;
                            ZahlungsStrom.Blz = TeilnehmerBank.Blz;
                            ZahlungsStrom.Konto = TeilnehmerBank.Konto;
                            ZahlungsStrom.KontoInhaber = TeilnehmerBank.KontoInhaber;
                            ZahlungsStrom.Ort = TeilnehmerBank.Ort;
                            ZahlungsStrom.IBANKunde = TeilnehmerBank.IBANCode;
                            ZahlungsStrom.BICKunde = TeilnehmerBank.BICCode;
                            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.SetzenDerKundennummer == CProperties.Kundennummersetzen.Kundennummer)
                                ZahlungsStrom.Buchungsvermerk1 = "KDNR " + tarifReferenz.RefToTeilnehmer.ZusatzID;
                            else
                                ZahlungsStrom.Buchungsvermerk1 = "KDNR " + tarifReferenz.RefToTeilnehmer.TNID.ToString();
                            ZahlungsStrom.Buchungsvermerk2 = "BNr " + tarifReferenz.AutoIDNMTeilnehmerTarife.ToString() + " (" + f.ToString() + "/" + anzZa.ToString() + ")";
                            ZahlungsStrom.Barzahlung = false;
                        }
                    }
                }
                else
                {
                    ZahlungsStrom.Barzahlung = true;
                    // Only the first term of this call is marked paid and processed; later terms
                    // stay as open cash payments.
                    if (BookingMethods.BarGeldErhalten & !barGeldAbgewickelt)
                    {
                        barGeldAbgewickelt = true;
                        ZahlungsStrom.bezahltAm = DateTime.Now;
                        ZahlungsStrom.paymentManuallyDocumented = true;
                        ZahlungsStrom.isProcessedCashTermine = true;
                        ZahlungsStrom.processedSpecialESR = true;
                        ZahlungsStrom.ProcessIDCashTermine = "manuell - Kasse";
                    }
                    ZahlungsStrom.Buchungsvermerk1 = "Barzahlung";
                }
                ZahlungsStrom.OriginalNetto = BookingMethods.EndBetragNetto;
                ZahlungsStrom.ReferenzTeilnehmerTarif = tarifReferenz;
                if (ZahlungsStrom.Rabatt != 0)
                    ZahlungsStrom.RabattText = BookingMethods.addRabattText;
                ZahlungsStrom.Mahnstufe = 0;
                ZahlungsStrom.RabattText = BookingMethods.addRabattText;
                // The base amount's net value and description are stored on the first term only.
                if (f == 0)
                {
                    ZahlungsStrom.SockelBetragNetto = KursOrganizer.classes.BruttoNetto.getCalculatedNettoValue(BookingMethods.PreisSockelBetragBruttoNachAuswahl, BookingMethods.UmsatzSteuerSatzSonderBeitrag, MITETOR.classes.publicProperties.Instance().PropertiesClass);
                    ZahlungsStrom.SockelBetragText = BookingMethods.PreisSockelBetragBeschreibung;
                }
                ZahlungsStrom.UmsatzSteuerHauptbetrag = BookingMethods.UmsatzSteuerSatz;
                ZahlungsStrom.UmsatzSteuerSockelBetrag = BookingMethods.UmsatzSteuerSatzSonderBeitrag;
                ZahlungsStrom.UmsatzsteuerWertWaehrung = BookingMethods.EndBetragEnthalteneUST;
                // Both single-number cases and one-number-per-term with one payment store the
                // unsplit table copies. One number per term with several payments stores that
                // term's own tables.
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.RegelZurTeilzahlungsErzeugung == CProperties.teilzahlungsRegelRechnungsnummerErzeugung.alleinAufErsterZahlung && anzZa == 1)
                {
                    ZahlungsStrom.ExtraKostenTabelle = Helpers.getStringFromTabelle(dtExtraKosten);
                    ZahlungsStrom.RabattkartenSpeicher = Helpers.getStringFromTabelle(dtRabattkartenTabelle);
                }
                else if (MITETOR.classes.publicProperties.Instance().PropertiesClass.RegelZurTeilzahlungsErzeugung == CProperties.teilzahlungsRegelRechnungsnummerErzeugung.alleinAufErsterZahlung && anzZa > 1)
                {
                    ZahlungsStrom.ExtraKostenTabelle = Helpers.getStringFromTabelle(dtExtraKosten);
                    ZahlungsStrom.RabattkartenSpeicher = Helpers.getStringFromTabelle(dtRabattkartenTabelle);
                }
                else if (MITETOR.classes.publicProperties.Instance().PropertiesClass.RegelZurTeilzahlungsErzeugung == CProperties.teilzahlungsRegelRechnungsnummerErzeugung.neueCashnummerFuerJedenZahlungstermin && anzZa == 1)
                {
                    ZahlungsStrom.ExtraKostenTabelle = Helpers.getStringFromTabelle(dtExtraKosten);
                    ZahlungsStrom.RabattkartenSpeicher = Helpers.getStringFromTabelle(dtRabattkartenTabelle);
                }
                else if (MITETOR.classes.publicProperties.Instance().PropertiesClass.RegelZurTeilzahlungsErzeugung == CProperties.teilzahlungsRegelRechnungsnummerErzeugung.neueCashnummerFuerJedenZahlungstermin && anzZa > 1)
                {
                    // Falls back to the first table when fewer tables than terms were built, as
                    // happens when no splitting took place.
                    if (f >= aExtraKostenTable.Count)
                    {
                        ZahlungsStrom.ExtraKostenTabelle = Helpers.getStringFromTabelle(aExtraKostenTable[0]);
                        ZahlungsStrom.RabattkartenSpeicher = Helpers.getStringFromTabelle(aPerZahlungsterminRabattkartenTabelle[0]);
                    }
                    else
                    {
                        ZahlungsStrom.ExtraKostenTabelle = Helpers.getStringFromTabelle(aExtraKostenTable[f]);
                        ZahlungsStrom.RabattkartenSpeicher = Helpers.getStringFromTabelle(aPerZahlungsterminRabattkartenTabelle[f]);
                    }
                    
                }
                // Decimal points in the stored extra-cost text are turned into commas.
                if (ZahlungsStrom.ExtraKostenTabelle != null)
                    ZahlungsStrom.ExtraKostenTabelle = ZahlungsStrom.ExtraKostenTabelle.Replace(".", ",");

                // Set after the first term so every later term gets only its share of the amount
                // above the base amount.
                fixieren = true;
                // Checked case by case, the result always equals main.VeranstalterAdresse, null
                // included.
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.BWLErlaubeMehrereFirmenKonten == CProperties.mehrereKonten.ja || main.VeranstalterAdresse != null)
                {
                    if (main.VeranstalterAdresse != null)
                    {
                        tblTeilnehmer oTeilnehmer = main.VeranstalterAdresse;
                        ZahlungsStrom.VeranstalterAdresse = oTeilnehmer;
                    }
                    else
                    {
                        ZahlungsStrom.VeranstalterAdresse = null;
                    }
                }
                else
                {
                    ZahlungsStrom.VeranstalterAdresse = null;
                }
                ZahlungsStrom.UmsatzsteuerDetailBetraege = Helpers.getStringFromTabelle(BookingMethods.dtUmsatzsteuer);
                ZahlungsStrom.IsGutschrift = false;
                ZahlungsStrom.inBuchhaltungUebertragen = false;

                ZahlungsStrom.entwertet = false;
                ZahlungsStrom.forDeletion = false;
                // A contract taken from the booking form supplies the orderer; otherwise
                // BookingMethods.BestellerID is used.
                if (BookingMethods.tarifToSetFromBookingFormForAvoidCreatingContract != null)
                    ZahlungsStrom.Besteller = BookingMethods.tarifToSetFromBookingFormForAvoidCreatingContract.Besteller;
                else
                    ZahlungsStrom.Besteller = BookingMethods.BestellerID;

                // Without a payment method the term is stored with payment type "Bar".
                if (selectedZahlart != null)
                    ZahlungsStrom.Zahlart = selectedZahlart.NameDesZahlverfahrens;
                else
                    ZahlungsStrom.Zahlart = "Bar";

                // Appends each third-party discount card's voucher codes, each followed by a
                // semicolon.
                if (BookingMethods.RabattKartenMitWeiterberechnung.Count > 0)
                {
                    foreach (AbrechnungAnDritteParteiRabattkarte item in BookingMethods.RabattKartenMitWeiterberechnung)
                        ZahlungsStrom.VoucherCodeUsedForThatInvoice += item.Datensatz.PreDocumentedVoucherCodes + ";";
                }
                ZahlungsStrom.Save();

                // With flat-rate taxation on, the price is recalculated on the saved record,
                // divided by the term count when there are two or more terms, and saved again.
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzePauschaleVersteuerungsberechnung == CProperties.pauschalVersteuerung.Ja)
                {
                    if (anzZa >= 2)
                        streamHelperCalculations.calculatePreis(ZahlungsStrom, streamHelperCalculations.teilbuchungsoption.nutzeNettewertDurch, anzZa);
                    else
                        streamHelperCalculations.calculatePreis(ZahlungsStrom, streamHelperCalculations.teilbuchungsoption.nein, 1);

                    ZahlungsStrom.Save();
                }

                // addd in 4.2
                if (globaleWerte.Instance().nutzeReplikation)
                {
                    // Gets a replication GUID after the first save and is saved once more.
                    ZahlungsStrom.repGuid = streamHelper.getGuid();
                    streamHelper.setReplikationsEintraege(replikationsStatus.propClass.cashInformation, replikationsStatus.repStatus.betriebsdaten, ZahlungsStrom.repGuid);
                    ZahlungsStrom.Save();
                }

                BookingMethods.setSEPADates(ZahlungsStrom);
                // The debtor account check runs only when the participant is also the orderer.
                if (ZahlungsStrom.ReferenzTeilnehmerTarif.RefToTeilnehmer.TNID == ZahlungsStrom.Besteller.TNID) // nur Abbuchung bzw. Überweisung nicht bei Sockelzahlungsterminen
                    K3Daten.Data.DebitorenKontenCheck.checkDebitorenKontoAndCreateBasedOnRules(tarifReferenz.RefToTeilnehmer);

            }
            // Returns the first term created, or the redo record, which serves as the booking's
            // reference cash record.
            return ersterZahlungsStrom;
        }
        /// <summary>
        /// validates whether given date is in the past. If it is in the past, the current date is given back.
        /// </summary>
        /// <param name="dt">DateTime datum</param>
        /// <returns>DateTime datum</returns>
        public static DateTime validateAusfuehrungstermin(DateTime dt)
        {
            // Example: a date three days ago returns today; today or any later date comes back
            // unchanged, time of day included.
            if (dt < DateTime.Today)
                return DateTime.Today;
            else
                return dt;
        }
        /// <summary>
        /// rewrites the given datatable to String.
        /// </summary>
        /// <param name="dtSheet">DataTable tabelle</param>
        /// <returns>string eintrag</returns>
        public string getStringFromDataTable(DataTable dtSheet)
        {
            string output;
            using (StringWriter sw = new StringWriter())
            {
                // DataTable.WriteXml needs a TableName on the table; it writes the rows as XML
                // into the string writer.
                dtSheet.WriteXml(sw);
                output = sw.ToString();
            }
            return output;
        }
    }
}
