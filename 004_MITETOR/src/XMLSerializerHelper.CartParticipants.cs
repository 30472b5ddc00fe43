/*
 * Keeps the participant lists of a cart's booking items in step with the stored cart, and reads
 * participant address and contact data. Each of the six methods that add or remove participants
 * edits the bookings object in memory, passes it to WriteKursCartItems under the order ID, then
 * returns what ReadKursCartItems reads back for that order rather than the object it edited.
 * Participants are matched by Tnid, except in the name-matching overload; a match is replaced at
 * its position and a new participant is appended. The address and contact readers prefer data
 * stored on the cart participant and fall back to the participant record looked up through the
 * session. ProcessReservedItemsOfBasket reads basket rows through one session, checks products
 * through another and writes a reservation cart for each unavailable product.
 */
using K3Daten;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using DevExpress.Xpo;
using System.Security.Policy;
using EasyHttp.Http;
using DevExpress.Xpo.DB;
using System.Data.SqlClient;

namespace MITETOR
{
    public partial class XMLSerializerHelper
    {
        /// <summary>
        /// Adds one participant to every booking item, first setting per item the additional prices
        /// (from the product or membership record) and the extra costs (from the course's main
        /// timeline entry). The same participant object is reused for every item, so the cart is
        /// written and read back after each item rather than once at the end. Example: three items
        /// give three writes and three reads; with no items nothing is written, and the passed
        /// object is returned with only userData's IsProcessedByBooking reset.
        /// </summary>
        public static BookingFormatXML.bookings AddParticipantToAllItem(BookingFormatXML.bookings bookingMaster, BookingFormatXML.bookingsBookinbgItemParticipant userData, string OrderID, DevExpress.Xpo.Session ses)
        {
            // Every add method here clears this flag, so a participant that is added or replaced
            // is always stored as not processed by a booking.
            userData.IsProcessedByBooking = false;
            for (int i = 0; i < bookingMaster.BookingItems.Length; i++)
            {
                // This is a second reference to userData, not a copy, so every property set below
                // also changes the caller's object and any array that already holds it.
                BookingFormatXML.bookingsBookinbgItemParticipant ptiData = userData;
                if (bookingMaster.BookingItems[i].isProductItem == true)
                {
                    // Guid.Parse throws a FormatException if the item's Guid is not a valid GUID
                    // string, before any lookup happens.
                    tblProducts p = dbLookUp.getProductByID(Guid.Parse(bookingMaster.BookingItems[i].Guid), ses);
                    // Null or empty prices are set to null explicitly, so a value set for an
                    // earlier item never carries over to this one through the shared object.
                    if (!string.IsNullOrEmpty(p.AdditionalPricesPerProduct))
                    {
                        ptiData.AdditionalPricesPerProduct = p.AdditionalPricesPerProduct;
                    }
                    else
                    {
                        ptiData.AdditionalPricesPerProduct = null;
                    }
                }
                else if (bookingMaster.BookingItems[i].isTarifItem == true)
                {
                    // Tariff items are looked up by their Guid string as it is, without parsing,
                    // unlike product items.
                    K3Daten.tblMitgliedschaft m = dbLookUp.getMitgliedschaftByRepID(bookingMaster.BookingItems[i].Guid, ses);
                    if (!string.IsNullOrEmpty(m.AdditionalPricesPerProduct))
                    {
                        ptiData.AdditionalPricesPerProduct = m.AdditionalPricesPerProduct;
                    }
                    else
                    {
                        ptiData.AdditionalPricesPerProduct = null;
                    }
                }
                else
                {
                    // Items that are neither product nor tariff get no additional prices, again so
                    // nothing carries over from the previous item.
                    ptiData.AdditionalPricesPerProduct = null;
                }
                // Both branches load extra costs the same way for course items and set null for
                // other items; they differ only when the course's table parses to no rows: here
                // ExtraCostenData stays null or empty, while in the else branch the array the
                // participant already held is kept.
                if (ptiData.ExtraCostenData == null || ptiData.ExtraCostenData.Length == 0)
                {
                    if (bookingMaster.BookingItems[i].isKursItem == true)
                    {
                        tblKursTimelineMainEntry mainTimelineEntry = dbLookUp.getMaintimelineByGuid(bookingMaster.BookingItems[i].Guid, ses);
                        // A missing timeline entry, an empty string and the literal empty document
                        // "<DocumentElement />" all count as no extra costs and clear the data.
                        if (mainTimelineEntry != null && !string.IsNullOrEmpty(mainTimelineEntry.ExtraKostenTabelle) && mainTimelineEntry.ExtraKostenTabelle != "<DocumentElement />")
                        {
                            DocumentElementExtraKosten extraCostTabel = Helpers.getExtrakostenFromSTring(mainTimelineEntry.ExtraKostenTabelle);
                            if (extraCostTabel != null && extraCostTabel.ExtraKostenTabelle.Length > 0)
                            {
                                // The array has one slot per source row and j fills them in order,
                                // so the result has the same length and order as the table.
                                // Example: a table of 2 rows fills extraCosten[0] and
                                // extraCosten[1].
                                BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten[] extraCosten = new BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten[extraCostTabel.ExtraKostenTabelle.Length];
                                int j = 0;
                                foreach (DocumentElementExtraKostenExtraKostenTabelle extCT in extraCostTabel.ExtraKostenTabelle)
                                {
                                    // Each row is copied field by field into a new cart object, so
                                    // the cart holds its own entries rather than the parsed table
                                    // rows.
                                    BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten extData = new BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten();
                                    extData.Beschreibung = extCT.Beschreibung;
                                    extData.KostenJeEinheit = extCT.KostenJeEinheit;
                                    extData.BruttoKosten = extCT.BruttoKosten;
                                    extData.Umsatzsteuer = extCT.Umsatzsteuer;
                                    extData.Gesamtkosten = extCT.Gesamtkosten;
                                    extData.AnzahlEinheiten = extCT.AnzahlEinheiten;
                                    extData.NettoGesamtPreis = extCT.NettoGesamtPreis;
                                    extData.Selected = extCT.Selected;
                                    extData.anzahlMinus1 = extCT.anzahlMinus1;
                                    extraCosten[j] = extData;
                                    j++;
                                }
                                ptiData.ExtraCostenData = extraCosten;
                            }
                        }
                        else
                        {
                            ptiData.ExtraCostenData = null;
                        }
                    }
                    else
                    {
                        ptiData.ExtraCostenData = null;
                    }
                }
                else
                {
                    // Existing extra costs are dropped for non-course items even though the
                    // participant already carried them.
                    if (bookingMaster.BookingItems[i].isKursItem == false)
                    {
                        ptiData.ExtraCostenData = null;
                    }
                    else
                    {
                        // Course items reload the table even when the participant already carries
                        // extra costs, so stored costs are replaced whenever the course has a
                        // non-empty table.
                        tblKursTimelineMainEntry mainTimelineEntry = dbLookUp.getMaintimelineByGuid(bookingMaster.BookingItems[i].Guid, ses);
                        if (mainTimelineEntry != null && !string.IsNullOrEmpty(mainTimelineEntry.ExtraKostenTabelle) && mainTimelineEntry.ExtraKostenTabelle != "<DocumentElement />")
                        {
                            DocumentElementExtraKosten extraCostTabel = Helpers.getExtrakostenFromSTring(mainTimelineEntry.ExtraKostenTabelle);
                            if (extraCostTabel != null && extraCostTabel.ExtraKostenTabelle.Length > 0)
                            {
                                BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten[] extraCosten = new BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten[extraCostTabel.ExtraKostenTabelle.Length];
                                int j = 0;
                                foreach (DocumentElementExtraKostenExtraKostenTabelle extCT in extraCostTabel.ExtraKostenTabelle)
                                {
                                    BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten extData = new BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten();
                                    extData.Beschreibung = extCT.Beschreibung;
                                    extData.KostenJeEinheit = extCT.KostenJeEinheit;
                                    extData.BruttoKosten = extCT.BruttoKosten;
                                    extData.Umsatzsteuer = extCT.Umsatzsteuer;
                                    extData.Gesamtkosten = extCT.Gesamtkosten;
                                    extData.AnzahlEinheiten = extCT.AnzahlEinheiten;
                                    extData.NettoGesamtPreis = extCT.NettoGesamtPreis;
                                    extData.Selected = extCT.Selected;
                                    extData.anzahlMinus1 = extCT.anzahlMinus1;
                                    extraCosten[j] = extData;
                                    j++;
                                }
                                ptiData.ExtraCostenData = extraCosten;
                            }
                        }
                        else
                        {
                            ptiData.ExtraCostenData = null;
                        }
                    }
                }
                // An item with no participant array gets a new single-element array holding the
                // shared participant.
                if (bookingMaster.BookingItems[i].Participants == null)
                {
                    bookingMaster.BookingItems[i].Participants = new BookingFormatXML.bookingsBookinbgItemParticipant[1] { ptiData };
                }
                else
                {
                    // Tnid decides whether the participant is new for this item, by plain string
                    // equality.
                    bool Exists = Array.Exists(bookingMaster.BookingItems[i].Participants, element => element.Tnid == ptiData.Tnid);
                    if (Exists == false)
                    {
                        // New participant: the array grows by one and the participant goes last.
                        // Example: 3 existing participants give a new array of 4 with ptiData at
                        // index 3.
                        int newLength = bookingMaster.BookingItems[i].Participants.Length + 1;
                        BookingFormatXML.bookingsBookinbgItemParticipant[] bookingParticipants = new BookingFormatXML.bookingsBookinbgItemParticipant[newLength];
                        for (int n = 0; n < bookingMaster.BookingItems[i].Participants.Length; n++)
                        {
                            bookingParticipants[n] = bookingMaster.BookingItems[i].Participants[n];
                        }
                        bookingParticipants[bookingMaster.BookingItems[i].Participants.Length] = ptiData;
                        bookingMaster.BookingItems[i].Participants = bookingParticipants;
                    }
                    else
                    {
                        // Existing participant: a new array of the same length is built, with
                        // every entry whose Tnid matches replaced at its own index, so order and
                        // count stay the same.
                        int newLength = bookingMaster.BookingItems[i].Participants.Length;
                        BookingFormatXML.bookingsBookinbgItemParticipant[] bookingParticipants = new BookingFormatXML.bookingsBookinbgItemParticipant[newLength];
                        for (int n = 0; n < bookingMaster.BookingItems[i].Participants.Length; n++)
                        {
                            if (bookingMaster.BookingItems[i].Participants[n].Tnid == ptiData.Tnid)
                            {
                                bookingParticipants[n] = ptiData;
                            }
                            else
                            {
                                bookingParticipants[n] = bookingMaster.BookingItems[i].Participants[n];
                            }
                        }
                        bookingMaster.BookingItems[i].Participants = bookingParticipants;
                    }
                }
                // Writing here, inside the loop, stores this item's prices and extra costs while
                // the shared participant still holds them; the next iteration overwrites those
                // properties.
                XMLSerializerHelper.WriteKursCartItems(bookingMaster, OrderID, ses, false);
                // The loop goes on indexing BookingItems of the reread object, so it expects the
                // read to return the items in the same order and number as were written.
                bookingMaster = XMLSerializerHelper.ReadKursCartItems(OrderID, ses);
                // Only clears the local reference; the next iteration takes userData again.
                ptiData = null;
            }
            // Returns the result of the last read, or the passed object if there were no items.
            return bookingMaster;
        }

        /// <summary>
        /// Adds one participant to every item, matching existing participants by first and last
        /// name instead of Tnid, without setting additional prices or extra costs. The same
        /// userData object is placed in each item's array, and the cart is written and read back
        /// once after all items.
        /// </summary>
        public static BookingFormatXML.bookings AddParticipantToAllItem(BookingFormatXML.bookings bookingMaster, BookingFormatXML.bookingsBookinbgItemParticipant userData, string OrderID, DevExpress.Xpo.Session ses, bool ChekWithName)
        {
            userData.IsProcessedByBooking = false;

            foreach (var item in bookingMaster.BookingItems)
            {
                if (item.Participants == null)
                {
                    item.Participants = new BookingFormatXML.bookingsBookinbgItemParticipant[1] { userData };
                }
                else
                {
                    // Both names must match, and string equality is ordinal and case-sensitive, so
                    // a participant whose name differs only in letter case is appended as a new
                    // one.
                    bool Exists = Array.Exists(item.Participants, element => (element.Vorname == userData.Vorname && element.Nachname == userData.Nachname));
                    if (Exists == false)
                    {
                        int newLength = item.Participants.Length + 1;
                        BookingFormatXML.bookingsBookinbgItemParticipant[] bookingParticipants = new BookingFormatXML.bookingsBookinbgItemParticipant[newLength];
                        for (int n = 0; n < item.Participants.Length; n++)
                        {
                            bookingParticipants[n] = item.Participants[n];
                        }
                        bookingParticipants[item.Participants.Length] = userData;
                        item.Participants = bookingParticipants;
                    }
                    else
                    {
                        int newLength = item.Participants.Length;
                        // Unlike the Tnid-matching methods, matches are replaced directly in the
                        // existing array rather than in a rebuilt one.
                        for (int n = 0; n < item.Participants.Length; n++)
                        {
                            if (item.Participants[n].Vorname == userData.Vorname && item.Participants[n].Nachname == userData.Nachname)
                            {
                                item.Participants[n] = userData;
                            }
                        }
                    }
                }
            }
            // The write happens even when no item changed, for example when BookingItems is empty.
            XMLSerializerHelper.WriteKursCartItems(bookingMaster, OrderID, ses, false);
            bookingMaster = XMLSerializerHelper.ReadKursCartItems(OrderID, ses);
            return bookingMaster;
        }

        /// <summary>
        /// Adds or replaces one participant, by Tnid, on the single item whose Guid equals ItemID,
        /// then writes and reads back the cart.
        /// </summary>
        public static BookingFormatXML.bookings AddParticipantToSelectedItem(BookingFormatXML.bookings bookingMaster, BookingFormatXML.bookingsBookinbgItemParticipant userData, string OrderID, string ItemID, DevExpress.Xpo.Session ses)
        {
            userData.IsProcessedByBooking = false;
            // FirstOrDefault gives null when no item has this Guid, and s is used without a check,
            // so ItemID must name an existing item.
            BookingFormatXML.bookingsBookinbgItem s = bookingMaster.BookingItems.Where(p => p.Guid== ItemID).FirstOrDefault();
            if (s.Participants == null)
            {
                s.Participants = new BookingFormatXML.bookingsBookinbgItemParticipant[1] { userData };
            }
            else
            {
                // Same Tnid rule as the other methods: a match is replaced at its index in a
                // rebuilt array of equal length, otherwise the participant is appended.
                bool Exists = Array.Exists(s.Participants, element =>element.Tnid== userData.Tnid);
                if (Exists == false)
                {
                    int newLength = s.Participants.Length + 1;
                    BookingFormatXML.bookingsBookinbgItemParticipant[] bookingParticipants = new BookingFormatXML.bookingsBookinbgItemParticipant[newLength];
                    for (int n = 0; n < s.Participants.Length; n++)
                    {
                        bookingParticipants[n] = s.Participants[n];
                    }
                    bookingParticipants[s.Participants.Length] = userData;
                    s.Participants = bookingParticipants;
                }
                else
                {
                    int newLength = s.Participants.Length;
                    BookingFormatXML.bookingsBookinbgItemParticipant[] bookingParticipants = new BookingFormatXML.bookingsBookinbgItemParticipant[newLength];
                    for (int n = 0; n < s.Participants.Length; n++)
                    {
                        if (s.Participants[n].Tnid == userData.Tnid)
                        {
                            bookingParticipants[n] = userData;
                        }
                        else
                        {
                            bookingParticipants[n] = s.Participants[n];
                        }
                    }
                    s.Participants = bookingParticipants;
                }
            }
            XMLSerializerHelper.WriteKursCartItems(bookingMaster, OrderID, ses, false);
            bookingMaster = XMLSerializerHelper.ReadKursCartItems(OrderID, ses);

            return bookingMaster;
        }

        /// <summary>
        /// Applies the single-item add to each participant in the list in order, then writes and
        /// reads back once. Later list entries win over earlier ones with the same Tnid: starting
        /// from an empty item, a list A, B, A2 where A2 shares A's Tnid leaves A2 then B.
        /// </summary>
        public static BookingFormatXML.bookings AddAllParticipantToSelectedItem(BookingFormatXML.bookings bookingMaster, List<BookingFormatXML.bookingsBookinbgItemParticipant> userDataList, string OrderID, string ItemID, DevExpress.Xpo.Session ses)
        {
            // The item is looked up once before the loop and, as in the single add, must exist.
            BookingFormatXML.bookingsBookinbgItem s = bookingMaster.BookingItems.Where(p => p.Guid == ItemID).FirstOrDefault();
            foreach (var userData in userDataList)
            {
                userData.IsProcessedByBooking = false;

                // After the first participant is added this branch is no longer taken, since
                // Participants is then non-null.
                if (s.Participants == null)
                {
                    s.Participants = new BookingFormatXML.bookingsBookinbgItemParticipant[1] { userData };
                }
                else
                {
                    bool Exists = Array.Exists(s.Participants, element => element.Tnid == userData.Tnid);
                    if (Exists == false)
                    {
                        int newLength = s.Participants.Length + 1;
                        BookingFormatXML.bookingsBookinbgItemParticipant[] bookingParticipants = new BookingFormatXML.bookingsBookinbgItemParticipant[newLength];
                        for (int n = 0; n < s.Participants.Length; n++)
                        {
                            bookingParticipants[n] = s.Participants[n];
                        }
                        bookingParticipants[s.Participants.Length] = userData;
                        s.Participants = bookingParticipants;
                    }
                    else
                    {
                        int newLength = s.Participants.Length;
                        BookingFormatXML.bookingsBookinbgItemParticipant[] bookingParticipants = new BookingFormatXML.bookingsBookinbgItemParticipant[newLength];
                        for (int n = 0; n < s.Participants.Length; n++)
                        {
                            if (s.Participants[n].Tnid == userData.Tnid)
                            {
                                bookingParticipants[n] = userData;
                            }
                            else
                            {
                                bookingParticipants[n] = s.Participants[n];
                            }
                        }
                        s.Participants = bookingParticipants;
                    }
                }
            }
            // An empty list still causes a write and a read of the unchanged cart.
            XMLSerializerHelper.WriteKursCartItems(bookingMaster, OrderID, ses, false);
            bookingMaster = XMLSerializerHelper.ReadKursCartItems(OrderID, ses);

            return bookingMaster;
        }

        /// <summary>
        /// Empties the participant list of one item and saves and reloads the cart.
        /// </summary>
        public static BookingFormatXML.bookings RemoveAllParticipantToSelectedItem(BookingFormatXML.bookings bookingMaster, string OrderID, string ItemID, DevExpress.Xpo.Session ses)
        {
            BookingFormatXML.bookingsBookinbgItem s = bookingMaster.BookingItems.Where(p => p.Guid == ItemID).FirstOrDefault();
            // A null list stays null; only an existing list is replaced, and then by an empty
            // array rather than by null.
            if (s.Participants != null)
            {
                int newLength=0;
                BookingFormatXML.bookingsBookinbgItemParticipant[] bookingParticipants = new BookingFormatXML.bookingsBookinbgItemParticipant[newLength];
                s.Participants = bookingParticipants;
            }
            XMLSerializerHelper.WriteKursCartItems(bookingMaster, OrderID, ses, false);
            bookingMaster = XMLSerializerHelper.ReadKursCartItems(OrderID, ses);

            return bookingMaster;
        }

        /// <summary>
        /// Removes the participant with the given Tnid from one item, keeping the others in their
        /// order, then saves and reloads the cart.
        /// </summary>
        public static BookingFormatXML.bookings RemoveParticipantToSelectedItem(BookingFormatXML.bookings bookingMaster, string userID, string OrderID, string ItemID, DevExpress.Xpo.Session ses)
        {
            BookingFormatXML.bookingsBookinbgItem s = bookingMaster.BookingItems.Where(p => p.Guid == ItemID).FirstOrDefault();
            // The Exists check guarantees at least one match, so a length of one less than the
            // current one is never negative. If no participant matches, nothing is removed but the
            // cart is still written and read back.
            if (s.Participants != null && Array.Exists(s.Participants, element => element.Tnid == userID))
            {
                // Example: 4 participants with the second one removed give a 3-slot array holding
                // the first, third and fourth, with cnt ending at 3.
                int newLength = s.Participants.Length - 1;
                int cnt = 0;
                BookingFormatXML.bookingsBookinbgItemParticipant[] bookingParticipants = new BookingFormatXML.bookingsBookinbgItemParticipant[newLength];
                for (int n = 0; n < s.Participants.Length; n++)
                {
                    if (s.Participants[n].Tnid != userID)
                    {
                        bookingParticipants[cnt] = s.Participants[n];
                        cnt++;
                    }
                }
                s.Participants = bookingParticipants;
            }
            XMLSerializerHelper.WriteKursCartItems(bookingMaster, OrderID, ses, false);
            bookingMaster = XMLSerializerHelper.ReadKursCartItems(OrderID, ses);

            return bookingMaster;
        }

        /// <summary>
        /// Returns the address stored on the cart participant, or else one built from the
        /// participant record in the database; if neither exists, an empty address object is
        /// returned, never null.
        /// </summary>
        public static BookingFormatXML.bookingsBookinbgItemParticipantAddress GetParticipantAddressData(BookingFormatXML.bookingsBookinbgItem bookingItem, string tnid, DevExpress.Xpo.Session ses)
        {
            BookingFormatXML.bookingsBookinbgItemParticipantAddress address = new BookingFormatXML.bookingsBookinbgItemParticipantAddress();
            // Participants must not be null here, since Where is called on it directly.
            BookingFormatXML.bookingsBookinbgItemParticipant participant = bookingItem.Participants.Where(t => t.Tnid == tnid).FirstOrDefault();
            if (participant != null && participant.address != null)
            {
                // The stored address object itself is returned, so changes the caller makes to it
                // also change the cart participant.
                address= participant.address;
            }
            else
            {
                // The database fallback is also used when the participant is in the cart but has
                // no address.
                tblTeilnehmer tn = dbLookUp.getTeilnehmerByRepID(tnid, ses);
                if (tn != null)
                {
                    address.Hausnummer = tn.getHausnumber;
                    address.Landeskennzeichen = tn.getCountryCode;
                    address.PLZ = tn.getPLZ;
                    address.Strasse = tn.getStreetName;
                    address.Wohnort = tn.getCity;
                }
            }
            return address;
        }

        /// <summary>
        /// Builds a map from contact type to value, limited to private phone, business phone,
        /// mobile and e-mail.
        /// </summary>
        public static Dictionary<string, string> GetParticipantContactData(BookingFormatXML.bookingsBookinbgItem bookingItem, string tnid, DevExpress.Xpo.Session ses)
        {
            Dictionary<string, string> ContactCollection = new Dictionary<string, string>();
            BookingFormatXML.bookingsBookinbgItemParticipant participant = bookingItem.Participants.Where(t => t.Tnid == tnid).FirstOrDefault();

            // The cart's contact entries are used whenever there is at least one, even if none has
            // one of the four types; the result is then empty and the database is not consulted.
            if (participant != null && participant.ContactCollection != null && participant.ContactCollection.Length > 0)
            {
                for (int j = 0; j < participant.ContactCollection.Length; j++)
                {
                    // Other types are skipped. Two entries of the same type make Dictionary.Add
                    // throw an ArgumentException.
                    switch (participant.ContactCollection[j].type)
                    {
                        case "Telefon privat":
                            ContactCollection.Add(participant.ContactCollection[j].type, participant.ContactCollection[j].content);
                            break;

                        case "Telefon geschäftlich":
                            ContactCollection.Add(participant.ContactCollection[j].type, participant.ContactCollection[j].content);
                            break;

                        case "Mobil":
                            ContactCollection.Add(participant.ContactCollection[j].type, participant.ContactCollection[j].content);
                            break;

                        case "E-Mail":
                            ContactCollection.Add(participant.ContactCollection[j].type, participant.ContactCollection[j].content);
                            break;
                    }
                }
            }
            else
            {
                // Fallback: all four keys are added from the participant record; if the record is
                // not found the map stays empty.
                tblTeilnehmer tn = dbLookUp.getTeilnehmerByRepID(tnid,ses);
                if (tn != null)
                {
                    ContactCollection.Add("Telefon privat", tn.getPhone);
                    ContactCollection.Add("Telefon geschäftlich", tn.getPhoneBusiness);
                    ContactCollection.Add("Mobil", tn.getMobil);
                    ContactCollection.Add("E-Mail", tn.getEMail);
                }
            }
            return ContactCollection;
        }

        /// <summary>
        /// Works like GetParticipantContactData but also takes the Student and
        /// Lehrklinik-Mitarbeiter entries, in both the cart path and the database path, giving up
        /// to six keys.
        /// </summary>
        public static Dictionary<string, string> GetParticipantContactDataEx(BookingFormatXML.bookingsBookinbgItem bookingItem, string tnid, DevExpress.Xpo.Session ses)
        {
            Dictionary<string, string> ContactCollection = new Dictionary<string, string>();
            BookingFormatXML.bookingsBookinbgItemParticipant participant = bookingItem.Participants.Where(t => t.Tnid == tnid).FirstOrDefault();

            if (participant != null && participant.ContactCollection != null && participant.ContactCollection.Length > 0)
            {
                for (int j = 0; j < participant.ContactCollection.Length; j++)
                {
                    switch (participant.ContactCollection[j].type)
                    {
                        case "Telefon privat":
                            ContactCollection.Add(participant.ContactCollection[j].type, participant.ContactCollection[j].content);
                            break;

                        case "Telefon geschäftlich":
                            ContactCollection.Add(participant.ContactCollection[j].type, participant.ContactCollection[j].content);
                            break;

                        case "Mobil":
                            ContactCollection.Add(participant.ContactCollection[j].type, participant.ContactCollection[j].content);
                            break;

                        case "E-Mail":
                            ContactCollection.Add(participant.ContactCollection[j].type, participant.ContactCollection[j].content);
                            break;

                        case "Student":
                            ContactCollection.Add(participant.ContactCollection[j].type, participant.ContactCollection[j].content);
                            break;

                        case "Lehrklinik-Mitarbeiter":
                            ContactCollection.Add(participant.ContactCollection[j].type, participant.ContactCollection[j].content);
                            break;
                    }
                }
            }
            else
            {
                tblTeilnehmer tn = dbLookUp.getTeilnehmerByRepID(tnid, ses);
                if (tn != null)
                {
                    ContactCollection.Add("Telefon privat", tn.getPhone);
                    ContactCollection.Add("Telefon geschäftlich", tn.getPhoneBusiness);
                    ContactCollection.Add("Mobil", tn.getMobil);
                    ContactCollection.Add("E-Mail", tn.getEMail);
                    // The two extra values are read by their type name through getExtendedContact
                    // rather than through dedicated properties.
                    ContactCollection.Add("Student", tn.getExtendedContact("Student"));
                    ContactCollection.Add("Lehrklinik-Mitarbeiter", tn.getExtendedContact("Lehrklinik-Mitarbeiter"));
                }
            }
            return ContactCollection;
        }

        /// <summary>
        /// Copies each custom data extension into a cart extension entry, one to one and in the
        /// same order; an empty list gives an empty array.
        /// </summary>
        public static BookingFormatXML.bookingsBookinbgItemParticipantDynamicExtension[] GetParticipantCustomData(BindingList<CustomDataExtensions> CustomDataExtension)
        {
            BookingFormatXML.bookingsBookinbgItemParticipantDynamicExtension[] DynamicExtensions = new BookingFormatXML.bookingsBookinbgItemParticipantDynamicExtension[CustomDataExtension.Count];
            for (int i = 0; i < CustomDataExtension.Count; i++)
            {
                CustomDataExtensions customdata = CustomDataExtension[i];
                BookingFormatXML.bookingsBookinbgItemParticipantDynamicExtension dynamicITem = new BookingFormatXML.bookingsBookinbgItemParticipantDynamicExtension();
                dynamicITem.Description = customdata.Description;
                dynamicITem.ID = customdata.ID;
                dynamicITem.isMutliSelectable = customdata.isMutliSelectable;
                dynamicITem.isRequired = customdata.isRequired;
                dynamicITem.listItems = customdata.listItems;
                dynamicITem.orderID = customdata.orderID;
                dynamicITem.value = customdata.value;
                // Casting one enum type to another maps by underlying numeric value, not by name,
                // so the two enums need matching values for matching members.
                dynamicITem.valueType = (BookingFormatXML.bookingsBookinbgItemParticipantDynamicExtension.datatypes)customdata.valueType;
                DynamicExtensions[i] = dynamicITem;
            }
            return DynamicExtensions;
        }

        /// <summary>
        /// Splits unavailable products out of an order's basket into reservation carts. Basket rows
        /// are read through sessionQuelle, products and participants are looked up through
        /// sessionZiel, and each unavailable product leads to a write through
        /// WriteKursCartItemsForReservations with the basket row's known user ID.
        /// </summary>
        public static void ProcessReservedItemsOfBasket(string OrderID, DevExpress.Xpo.Session sessionQuelle, DevExpress.Xpo.Session sessionZiel)
        {
            // The query is built here but runs only when the foreach enumerates it; OrderID is
            // converted to a string so it can be compared with the parameter by exact equality.
            XPQuery<K3Daten.tblShoppingBasket> cby = new XPQuery<K3Daten.tblShoppingBasket>(sessionQuelle);
            var ExistingParticipants = from c in cby
                                       where (c.OrderID.ToString() == OrderID)
                                       select c;

            // mailData is declared outside the row loop, so it carries over from one basket row to
            // the next; only the four order-level properties set below are replaced per row.
            BookingFormatXML.bookings mailData = new BookingFormatXML.bookings();
            BookingFormatXML.bookings ModifyHistory = new BookingFormatXML.bookings();

            foreach (tblShoppingBasket basketItem in ExistingParticipants)
            {
                // The parsed cart comes back through the static LoadedBookingFile rather than as a
                // return value, so it is read right after this call.
                BookingFormatHelpers.loadFile(basketItem.OrderXML, true);
                BookingFormatXML.bookings bookings = BookingFormatHelpers.LoadedBookingFile;
                // A basket row whose XML did not parse is logged by loadFile and skipped.
                if (bookings == null)
                    continue;

                // A row without booking items ends the whole method, not just this row, so later
                // basket rows are not processed.
                if (bookings.BookingItems == null)
                {
                    return;
                }
               
                mailData.CommonExtraData = bookings.CommonExtraData;
                mailData.InvoiceReceiverData = bookings.InvoiceReceiverData;
                mailData.OrderNote = bookings.OrderNote;
                mailData.PaymentInformation = bookings.PaymentInformation;

                // ModifyHistory now refers to the same object as mailData, not a copy.
                ModifyHistory = mailData;


                foreach (BookingFormatXML.bookingsBookinbgItem ItemData in bookings.BookingItems)
                {
                    bool isReserved = false;
                    if (ItemData.isProductItem == true)
                    {
                       var p = dbLookUp.getProductByID(Guid.Parse(ItemData.Guid), sessionZiel);
                        // Only products whose Available flag is false get a reservation cart;
                        // available products and non-product items are left as they are.
                        if(p.Available==false)//product is full
                        {
                            //Create new booking structure for each items if product reserved
                            mailData = ModifyHistory;
                            isReserved = true;

                            //make a new booking model for new reservationCart
                            mailData = XMLSerializerHelper.AddBookingItems(mailData, p);

                            // An item with no participant array adds no participants.
                            foreach (BookingFormatXML.bookingsBookinbgItemParticipant PartData in ItemData.Participants ?? new BookingFormatXML.bookingsBookinbgItemParticipant[0])
                            {
                                // Each cart participant is looked up again by Tnid in the target
                                // session; those not found there are left out of the reservation
                                // cart.
                                tblTeilnehmer repInfo = dbLookUp.getTeilnehmerByRepID(PartData.Tnid, sessionZiel);

                                // The participant is added to the item identified by the product's
                                // ID string, the same product just passed to AddBookingItems.
                                if (repInfo != null)
                                    XMLSerializerHelper.AddParticipantsToItem(mailData, p.ID.ToString(), repInfo, true, false);
                            }

                            // The reservation cart is written once per unavailable product, with
                            // an empty order ID and the basket row's KnownUserID; a basket with
                            // two full products therefore causes two writes.
                            if (isReserved)
                                XMLSerializerHelper.WriteKursCartItemsForReservations(mailData, string.Empty, sessionQuelle, basketItem.KnownUserID, false);
                        }
                        
                    }
                }
            }

        }
    }
}
