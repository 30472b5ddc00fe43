/*
 * Handles the web side of bookings on the server. It cancels a person's course booking and updates
 * the contract, the attendance rows, the counters and the replication markers. It turns a parsed
 * bookings object into price/VAT summary lines, and into one approval or decline row per
 * participant. It also finds or creates a person's open shopping basket and adds a course
 * participant to it or removes one. The basket methods share one pattern: read the cart bookings
 * with ReadKursCartItems by the basket's OrderID string, change them, and write them back with
 * WriteKursCartItems under the same ID.
 */
using static MITETOR.BookingFormatXML;
using DevExpress.Xpo;
using MITETOR.classes;
using K3Daten;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;



namespace MITETOR
{
    public partial class XMLSerializerHelper
    {


        /// <summary>
        /// Looks up the contract for the course and person, then runs the status checks before
        /// changing anything. Only the last branch changes data: it saves the contract, deletes the
        /// open attendance rows and adjusts course units before returning Canceled.
        /// </summary>
        static public stornoStatus CancelCourseBooking(string repGuidPerson, string GuidIDCourse, Session sessionToUse)
        {
            // Stays the result when none of the branches below assigns another status.
            stornoStatus retVal = stornoStatus.NotPossibleUnknownReason;

            XPQuery<tblTarifeTeilnehmer> allContracts = new XPQuery<tblTarifeTeilnehmer>(sessionToUse);

            // Matches on string forms of the course reference and on the person's repGuid. If
            // several contracts match, only the first one is used.
            var selectedContract =
                (from c in allContracts
                 where
                 c.GuidIDFromCourse.ToString() == GuidIDCourse &&
                 c.RefToTeilnehmer.repGuid == repGuidPerson
                 select c).FirstOrDefault();


            if (selectedContract != null)
            {
                XPQuery<tblNMKurseTeilnehmer> CourseContentQuery = new XPQuery<tblNMKurseTeilnehmer>(sessionToUse);

                /// Nun besorge den Inhalt der Timeline
                /// und die Einträge der Kurszeiten ermitteln wo Teilnehmer enthalten ist
                /// und Anwesend == false ist

                Guid gd = new Guid(GuidIDCourse);

                // The main timeline entry for the course guid parsed just above supplies the
                // Status that decides whether cancellation is still allowed.
                tblKursTimelineMainEntry kursMainEntry = dbLookUp.getMaintimelineByGuid(gd, sessionToUse);
                List<tblNMKurseTeilnehmer> selectedItems = null;
                // DateTime.Today is midnight of the current day, so sessions later today still
                // count as open. For example, on 10 March a session at 09:00 that day passes
                // StartTime >= 10 March 00:00, while one on 9 March does not.
                DateTime kursTag = DateTime.Today;


                // A course that has begun or is finished is rejected first. A started course whose
                // contract has also expired therefore reports CourseAlreadyStarted, not
                // ContractExpired.
                if (kursMainEntry.Status == buchungsStatus.begonnen || kursMainEntry.Status == buchungsStatus.erledigt)
                {

                    retVal = stornoStatus.CourseAlreadyStarted;
                }
                else if (selectedContract.Expired == true)
                {
                    retVal = stornoStatus.ContractExpired;
                }


                else if (selectedContract != null)
                {

                    // Collects the person's rows for the contract's course that are not marked
                    // attended and lie today or later. Rows without a timeline link are excluded
                    // before StartTime is read, so the StartTime comparison only runs on linked
                    // rows.
                    selectedItems =
                        (from c in CourseContentQuery
                         where
                         c.GuidIDKurs.ToString() == selectedContract.GuidIDFromCourse.GuidKursID.ToString() &&
                         c.RefIDtblTeilnehmer.repGuid == repGuidPerson &&
                         c.Anwesend == false &&
                         c.RefIDtblKursTimeline != null &&
                         c.RefIDtblKursTimeline.StartTime >= kursTag
                         select c).ToList<tblNMKurseTeilnehmer>();


                    if (selectedItems == null)
                        return stornoStatus.Canceled;

                    // A separate list is handed to Delete at the end, distinct from the list
                    // walked for replication markers.
                    List<tblNMKurseTeilnehmer> helperDeleteList = selectedItems.ToList<tblNMKurseTeilnehmer>();



                    if (globaleWerte.Instance().nutzeReplikation == true)
                    {
                        /// Bei Replikation immer setzen der einzelnen Einträge, denn die Timeline wird bei jedem Lehrer ein 
                        /// anderen Wert haben wenn der Teilnehmer an verschiedenen Kursen teilnimmt
                        /// 
                        /// verketten einzelner Items ist logischerweise nicht möglich......

                        foreach (tblNMKurseTeilnehmer c in selectedItems)
                        {
                            // One deleted-marker per attendance row, keyed by the row's repGuid.
                            // These markers are written before the rows are deleted further down.
                            streamHelper.setReplikationsEintraege(
        replikationsStatus.propClass.NMKURSETEILNEHMER,
        replikationsStatus.repStatus.deleted,
        c.repGuid, sessionToUse);
                        }
                    }

                    #region Update Kurs Additiv if exists

                    // Adjusts the course's participant count. Any exception in this block is
                    // caught and dropped, so the contract update and the deletions below still
                    // run.
                    try
                    {
                        if (languageChoise.useMultiLanguageSupport == false)
                        {
                            tblKursDetailsProc kursDetails =
                            dbLookUp.getWebKursByGuid(gd.ToString(), sessionToUse);
                            // Reloading fetches the stored count before it is decremented. For
                            // example, with 12 stored and a stale cached 11, the reload gives 12
                            // and 11 is saved.
                            sessionToUse.Reload(kursDetails);


                            kursDetails.TeilnehmerAnzahl = kursDetails.TeilnehmerAnzahl - 1;
                            kursDetails.Save();
                        }
                        else
                        {
                            // With multi-language support the count update goes through this
                            // lookup helper instead of the direct decrement above.
                            dbLookUp.updateMultiLingualWebKursGuids(gd.ToString(), sessionToUse, false);
                        }


                    }
                    catch { }

                    #endregion
                    selectedContract.ContractQuitReason = "Storno WebAccount";
                    selectedContract.Expired = true;
                    // Appends to the existing note, for example "<old note> Kursbuchung annuliert.
                    // <long date> <short time>".
                    selectedContract.Buchungsvermerk = string.Format("{0} Kursbuchung annuliert. {1} {2}", selectedContract.Buchungsvermerk, DateTime.Today.ToLongDateString(), DateTime.Now.ToShortTimeString());
                    // No dates remain on a cancelled contract.
                    selectedContract.CountDatesLeft = 0;

                    // The history is read from the contract, gets one cancellation entry appended,
                    // and is handed back through setContractHistory before the contract is saved.
                    ContracthistoryList tempList = selectedContract.getContractHistory(selectedContract.ContractHistory);
                    Contracthistory history = new Contracthistory();
                    history.vertragStart = selectedContract.FromDate;
                    history.vertragEnde = selectedContract.ToDate;
                    history.isKuendigung = true;
                    // Combines who quit, the reason and the booking note set above, ending in a
                    // line break.
                    history.letzteKuendigungDurch = string.Format("{0} - {1} - {2}\r\n", selectedContract.QuitByCustomer, selectedContract.ContractQuitReason, selectedContract.Buchungsvermerk);
                    history.letzteWiederaufnahmeDurch = string.Empty;
                    history.verlaengertDurch = string.Empty;


                    tempList.Data.Add(history);
                    selectedContract.setContractHistory(tempList);


                    if (globaleWerte.Instance().nutzeReplikation == true)
                    {
                        // Marks the contract as updated for replication, in addition to the
                        // per-row deleted-markers written earlier.
                        streamHelper.setReplikationsEintraege(
                            replikationsStatus.propClass.TARIFEXTEILNEHMER,
                            replikationsStatus.repStatus.hat_updated, 
                            selectedContract.repGuid, sessionToUse);
                    }

                    // The contract is saved before the attendance rows are deleted in the same
                    // session.
                    selectedContract.Save();


                    // Deletes every collected row; with no matching rows the list is empty.
                    sessionToUse.Delete(helperDeleteList);

                    // Course units are adjusted only when the booking-form counter is enabled. The
                    // second flag chooses between reverting credited billing hours and the plain
                    // cancellation count.
                    if (publicProperties.Instance().PropertiesClass.nutzeCourseUnitCounterOnBookingForm == true)
                    {
                        if (publicProperties.Instance().PropertiesClass.nutzeGutschriftsgewährungAufVerrechnungsstunden == true)
                        {
                            BookingMethods.revertCourseUnitsDuringBookingOrCancelation(selectedContract);
                        }
                        else
                        {
                            BookingMethods.setCourseUnitsDuringCancelation(selectedContract);
                        }
                    }


                    retVal = stornoStatus.Canceled;

                }
            }
            else
                retVal = stornoStatus.NoContractFound;

            // NoContractFound is returned when no contract matched the course and person.
            return retVal;
        }




        /// <summary>
        /// Builds one summary line per booking item that has a participant list. The kind is chosen
        /// by the first true flag, in the order course, product, tariff. Items with null
        /// Participants, or with none of the flags set, add no line.
        /// </summary>
        static public SummaryOfBookeditemsFromXML GetDataFromBooking(bookings bookingMaster)
        {
            SummaryOfBookeditemsFromXML retVal = new SummaryOfBookeditemsFromXML();

            foreach (bookingsBookinbgItem _item in bookingMaster.BookingItems)
            {
                if (_item.isKursItem == true && _item.Participants != null)
                {
                    XMLBookingSummaryPricesAndVAt summaryItem = new XMLBookingSummaryPricesAndVAt();
                    // The booking count is the number of participants on the item; the price below
                    // is not multiplied by it.
                    summaryItem.CountOfBookings = _item.Participants.Count();
                    summaryItem.IDFromBooking = _item.Guid;
                    summaryItem.KindOfProduct = XMLBookingSummaryPricesAndVAt.kindOfProduct.Course;
                    summaryItem.CourseNumber = _item.SeminarNr;
                    summaryItem.ProductTitel = _item.Beschreibung;
                    // Only course lines copy dtExtraKostenData into ItemUmsatzsteuer; product and
                    // tariff lines leave it unset.
                    summaryItem.ItemUmsatzsteuer = _item.dtExtraKostenData;
                    summaryItem.VAT = _item.VAT;
                    summaryItem.GutscheinCode = _item.GutscheinCode;
                    summaryItem.Discount = _item.Discount;
                    // Course lines total extra costs with GetTotalExtraCost, whereas product and
                    // tariff lines use GetTotalAdditionalPricesPerProduct.
                    summaryItem.AdditionalPrice = streamHelper.GetTotalExtraCost(_item.Participants);

                    // The decimal comma is turned into a point and parsed with the invariant
                    // culture, so the server culture does not matter. For example, "49,90" becomes
                    // "49.90" and then 49.90m.
                    string tmpPrice = _item.Preis.Replace(",", ".");
                    decimal tmpValPrice = Convert.ToDecimal(tmpPrice, CultureInfo.InvariantCulture);

                    // BruttoPreis holds the parsed item price as given, not a total over
                    // participants.
                    summaryItem.BruttoPreis = tmpValPrice;
                    summaryItem.Datum = _item.Datum;
                    summaryItem.KursNr = _item.KursNr;

                    retVal.PublicList.Add(summaryItem);
                }

                else if (_item.isProductItem == true && _item.Participants != null)
                {
                    // Product lines fill the same fields as course lines except ItemUmsatzsteuer,
                    // and use the per-product additional-price total.
                    XMLBookingSummaryPricesAndVAt summaryItem = new XMLBookingSummaryPricesAndVAt();
                    summaryItem.CountOfBookings = _item.Participants.Count();
                    summaryItem.IDFromBooking = _item.Guid;
                    summaryItem.KindOfProduct = XMLBookingSummaryPricesAndVAt.kindOfProduct.Product;
                    summaryItem.VAT = _item.VAT;
                    summaryItem.CourseNumber = _item.SeminarNr;
                    summaryItem.ProductTitel = _item.Beschreibung;
                    summaryItem.GutscheinCode = _item.GutscheinCode;
                    summaryItem.Discount = _item.Discount;
                    // Additional prices are summed over this item's participants.
                    summaryItem.AdditionalPrice = streamHelper.GetTotalAdditionalPricesPerProduct(_item.Participants);

                    string tmpPrice = _item.Preis.Replace(",", ".");
                    decimal tmpValPrice = Convert.ToDecimal(tmpPrice, CultureInfo.InvariantCulture);

                    summaryItem.BruttoPreis = tmpValPrice;
                    summaryItem.Datum = _item.Datum;

                    summaryItem.KursNr = _item.KursNr;

                    retVal.PublicList.Add(summaryItem);
                }

                else if (_item.isTarifItem == true && _item.Participants != null)
                {
                    // Tariff lines are built exactly like product lines; only KindOfProduct
                    // differs.
                    XMLBookingSummaryPricesAndVAt summaryItem = new XMLBookingSummaryPricesAndVAt();
                    summaryItem.CountOfBookings = _item.Participants.Count();
                    summaryItem.IDFromBooking = _item.Guid;
                    summaryItem.KindOfProduct = XMLBookingSummaryPricesAndVAt.kindOfProduct.Tarif;
                    summaryItem.VAT = _item.VAT;
                    summaryItem.CourseNumber = _item.SeminarNr;
                    summaryItem.ProductTitel = _item.Beschreibung;
                    summaryItem.GutscheinCode = _item.GutscheinCode;
                    summaryItem.Discount = _item.Discount;
                    summaryItem.AdditionalPrice = streamHelper.GetTotalAdditionalPricesPerProduct(_item.Participants);

                    string tmpPrice = _item.Preis.Replace(",", ".");
                    decimal tmpValPrice = Convert.ToDecimal(tmpPrice, CultureInfo.InvariantCulture);

                    summaryItem.BruttoPreis = tmpValPrice;
                    summaryItem.Datum = _item.Datum;
                    summaryItem.KursNr = _item.KursNr;

                    retVal.PublicList.Add(summaryItem);

                }
            }



            return retVal;
        }

        /// <summary>
        /// Flattens the booking into one approval row per participant of each course, product or
        /// tariff item. Each row carries the given orderID and the item's Guid.
        /// </summary>
        static public List<BookingApprovalData> GetApprovalDataFromBookingItems(bookings bookingMaster, string orderID)
        {

            List<BookingApprovalData> retVal =
                new List<BookingApprovalData>();

            // The ID runs across all items and does not restart per item. For example, an item
            // with two participants gets IDs 1 and 2, and the next item with three gets 3, 4 and
            // 5.
            int counter = 1;

            foreach (bookingsBookinbgItem _item in bookingMaster.BookingItems)
            {
                if (_item.isKursItem == true && _item.Participants != null)
                {
                    foreach (var v in _item.Participants)
                    {
                        BookingApprovalData tmp = new BookingApprovalData();
                        tmp.ID = counter;
                        tmp.ItemID = _item.Guid;
                        tmp.OrderID = orderID;
                        // The display name is first and last name joined by one space; a null part
                        // concatenates as an empty string.
                        tmp.Participant = v.Vorname + " " + v.Nachname;
                        tmp.SeminarDatum = _item.Datum;
                        tmp.SeminarName = _item.Beschreibung;
                        tmp.SeminarNr = _item.SeminarNr;
                        // The price is passed through as the raw string, unlike the parsed decimal
                        // in GetDataFromBooking.
                        tmp.SeminarPrice = _item.Preis;
                        tmp.SeminarType = _item.Kursgruppe;

                        retVal.Add(tmp);
                        counter++;
                    }


                }


                else if (_item.isProductItem == true && _item.Participants != null)
                {
                    foreach (var v in _item.Participants)
                    {
                        BookingApprovalData tmp = new BookingApprovalData();
                        tmp.ID = counter;
                        tmp.ItemID = _item.Guid;
                        tmp.OrderID = orderID;
                        tmp.Participant = v.Vorname + " " + v.Nachname;
                        // Products have no date, so a fixed text replaces the item's Datum.
                        tmp.SeminarDatum = "sofort verfügbar";
                        tmp.SeminarName = _item.Beschreibung;
                        tmp.SeminarNr = _item.SeminarNr;
                        tmp.SeminarPrice = _item.Preis;
                        tmp.SeminarType = _item.Kursgruppe;

                        retVal.Add(tmp);
                        counter++;
                    }
                }

                else if (_item.isTarifItem == true && _item.Participants != null)
                {
                    foreach (var v in _item.Participants)
                    {
                        BookingApprovalData tmp = new BookingApprovalData();
                        tmp.ID = counter;
                        tmp.ItemID = _item.Guid;
                        tmp.OrderID = orderID;
                        tmp.Participant = v.Vorname + " " + v.Nachname;
                        // Tariffs use the same fixed text instead of a date.
                        tmp.SeminarDatum = "sofort verfügbar";
                        tmp.SeminarNr = _item.SeminarNr;
                        tmp.SeminarName = _item.Beschreibung;
                        tmp.SeminarPrice = _item.Preis;
                        tmp.SeminarType = _item.Kursgruppe;

                        retVal.Add(tmp);
                        counter++;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Builds decline rows from a CancelledBookings object with the same mapping as
        /// GetApprovalDataFromBookingItems, so approval and decline rows have the same shape and
        /// numbering.
        /// </summary>
        static public List<BookingApprovalData> GetDeclinedDataFromBookingItems(CancelledBookings bookingMaster, string orderID)
        {


            List<BookingApprovalData> retVal =
                new List<BookingApprovalData>();

            // Numbering starts at 1 and runs across all items, as in the approval rows.
            int counter = 1;

            foreach (bookingsBookinbgItem _item in bookingMaster.BookingItems)
            {
                if (_item.isKursItem == true && _item.Participants != null)
                {
                    foreach (var v in _item.Participants)
                    {
                        BookingApprovalData tmp = new BookingApprovalData();
                        tmp.ID = counter;
                        tmp.ItemID = _item.Guid;
                        tmp.OrderID = orderID;
                        tmp.Participant = v.Vorname + " " + v.Nachname;
                        tmp.SeminarDatum = _item.Datum;
                        tmp.SeminarName = _item.Beschreibung;
                        tmp.SeminarNr = _item.SeminarNr;
                        tmp.SeminarPrice = _item.Preis;
                        tmp.SeminarType = _item.Kursgruppe;

                        retVal.Add(tmp);
                        counter++;
                    }


                }


                else if (_item.isProductItem == true && _item.Participants != null)
                {
                    foreach (var v in _item.Participants)
                    {
                        BookingApprovalData tmp = new BookingApprovalData();
                        tmp.ID = counter;
                        tmp.ItemID = _item.Guid;
                        tmp.OrderID = orderID;
                        tmp.Participant = v.Vorname + " " + v.Nachname;
                        // As with approvals, product rows show the fixed availability text instead
                        // of a date.
                        tmp.SeminarDatum = "sofort verfügbar";
                        tmp.SeminarName = _item.Beschreibung;
                        tmp.SeminarNr = _item.SeminarNr;
                        tmp.SeminarPrice = _item.Preis;
                        tmp.SeminarType = _item.Kursgruppe;

                        retVal.Add(tmp);
                        counter++;
                    }
                }

                else if (_item.isTarifItem == true && _item.Participants != null)
                {
                    foreach (var v in _item.Participants)
                    {
                        BookingApprovalData tmp = new BookingApprovalData();
                        tmp.ID = counter;
                        tmp.ItemID = _item.Guid;
                        tmp.OrderID = orderID;
                        tmp.Participant = v.Vorname + " " + v.Nachname;
                        // Tariff rows likewise get the fixed text.
                        tmp.SeminarDatum = "sofort verfügbar";
                        tmp.SeminarNr = _item.SeminarNr;
                        tmp.SeminarName = _item.Beschreibung;
                        tmp.SeminarPrice = _item.Preis;
                        tmp.SeminarType = _item.Kursgruppe;

                        retVal.Add(tmp);
                        counter++;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the invoice receiver's open basket, creating it if needed. Optionally adds the
        /// course and the participant to the cart bookings stored under the basket's OrderID.
        /// </summary>
        static public tblShoppingBasket CreateKursBasket(tblTeilnehmer InvoiceReciver, Session session, tblKursTimelineMainEntry tblKurs, tblTeilnehmer Participant)
        {

            string selectedOrderID = string.Empty;

            // The query below matches an unprocessed basket of this receiver whose OrderNote is
            // empty or differs from the registration-data marker, and takes the first match only.
            XPQuery<tblShoppingBasket> Query = new XPQuery<tblShoppingBasket>(session);

            tblShoppingBasket selectedBasket = null;


            /// suche vorhandene Baskets

            selectedBasket = (from c in Query
                              where c.KnownUserID == InvoiceReciver.repGuid &&
                              c.isProcessed == false &&
                              (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")
                              select c).FirstOrDefault();

            if (selectedBasket == null)
            {
                // A new basket gets a fresh OrderID and is saved before the cart is read.
                // ReadKursCartItems and WriteKursCartItems are keyed by that ID string.
                selectedBasket = new tblShoppingBasket(session);
                selectedBasket.OrderID = Guid.NewGuid();
                selectedBasket.OrderXML = string.Empty;
                selectedBasket.OrderNote = string.Empty;
                selectedBasket.OrderDate = DateTime.Now;
                selectedBasket.isProcessed = false;
                selectedBasket.isCompleted = false;
                selectedBasket.KnownUserID = InvoiceReciver.repGuid;
                selectedBasket.InvoiceReceiverClearName = InvoiceReciver.DisplayName;

                selectedBasket.Save();

                selectedOrderID = selectedBasket.OrderID.ToString();



                // A fresh basket first gets the invoice receiver written into its cart bookings.
                bookings current = ReadKursCartItems(selectedOrderID, session);
                current = AddInvoiceReceiverOfBookigItems(current, InvoiceReciver);
                WriteKursCartItems(current, selectedOrderID, session, false);
            }
            else
            {
                selectedOrderID = selectedBasket.OrderID.ToString();

                // On an existing basket the receiver's name is filled in only when the name field
                // is empty; an existing name is kept.
                if (string.IsNullOrEmpty(selectedBasket.InvoiceReceiverClearName))
                {
                    selectedBasket.InvoiceReceiverClearName = InvoiceReciver.DisplayName;
                }
            }


            // With no course or no participant the method only ensures the basket exists.
            // Otherwise it reads the cart, modifies it and writes it back.
            if (tblKurs != null && Participant != null)
            {

                bookings current = ReadKursCartItems(selectedOrderID, session);
                current = AddBookingItems(current, tblKurs);
                // The participant is attached to the item whose key is the course's GuidKursID
                // string, matching the item added on the line before.
                current = AddParticipantsToItem(current, tblKurs.GuidKursID.ToString(), Participant, true, false);

                WriteKursCartItems(current, selectedOrderID, session, false);
            }

            return selectedBasket;
        }

        /// <summary>
        /// Finds or creates the receiver's open basket the same way as CreateKursBasket. Then it
        /// removes the participant from the course item and drops the item once its participant
        /// list is empty.
        /// </summary>
        static public tblShoppingBasket RemoveItemFromKursBasket(tblTeilnehmer InvoiceReciver, Session session, tblKursTimelineMainEntry tblKurs, tblTeilnehmer Participant)
        {

            string selectedOrderID = string.Empty;

            // Same selection rule as in CreateKursBasket: first unprocessed basket of the receiver
            // whose OrderNote is empty or not the registration-data marker.
            XPQuery<tblShoppingBasket> Query = new XPQuery<tblShoppingBasket>(session);

            tblShoppingBasket selectedBasket = null;


            /// suche vorhandene Baskets

            selectedBasket = (from c in Query
                              where c.KnownUserID == InvoiceReciver.repGuid &&
                              c.isProcessed == false &&
                              (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")
                              select c).FirstOrDefault();

            if (selectedBasket == null)
            {
                // A basket created here starts with an empty cart, so the removal below finds no
                // participant to remove.
                selectedBasket = new tblShoppingBasket(session);
                selectedBasket.OrderID = Guid.NewGuid();
                selectedBasket.OrderXML = string.Empty;
                selectedBasket.OrderNote = string.Empty;
                selectedBasket.OrderDate = DateTime.Now;
                selectedBasket.isProcessed = false;
                selectedBasket.isCompleted = false;
                selectedBasket.KnownUserID = InvoiceReciver.repGuid;
                selectedBasket.InvoiceReceiverClearName = InvoiceReciver.DisplayName;

                selectedBasket.Save();

                selectedOrderID = selectedBasket.OrderID.ToString();



                // As in CreateKursBasket, a new basket's cart gets the invoice receiver before
                // anything else.
                bookings current = ReadKursCartItems(selectedOrderID, session);
                current = AddInvoiceReceiverOfBookigItems(current, InvoiceReciver);
                WriteKursCartItems(current, selectedOrderID, session, false);
            }
            else
            {
                selectedOrderID = selectedBasket.OrderID.ToString();

                if (string.IsNullOrEmpty(selectedBasket.InvoiceReceiverClearName))
                {
                    selectedBasket.InvoiceReceiverClearName = InvoiceReciver.DisplayName;
                }
            }


            if (tblKurs != null && Participant != null)
            {

                bookings current = ReadKursCartItems(selectedOrderID, session);

                // The participant is removed by repGuid from the item keyed by the course's
                // GuidKursID, within this basket's order.
                current =
                RemoveParticipantToSelectedItem(
                current,
                Participant.repGuid,
                selectedBasket.OrderID.ToString(),
                tblKurs.GuidKursID.ToString(),
                session);

                // Only the item matching the course is checked. A null participant list leaves the
                // item in place; only an empty list removes it.
                foreach (bookingsBookinbgItem item in current.BookingItems)
                {
                    if (item.Guid.ToString() == tblKurs.GuidKursID.ToString())
                    {
                        if (item.Participants != null)
                        {
                            if (item.Participants.Count() == 0)
                            {
                                current = RemoveItemFromBasket(current, tblKurs.GuidKursID.ToString());
                            }
                        }
                    }
                }
                // The modified cart is written back under the same order ID it was read from.
                WriteKursCartItems(current, selectedOrderID, session, false);
            }

            return selectedBasket;
        }

    }
}
