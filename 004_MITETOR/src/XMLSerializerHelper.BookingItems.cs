/*
 * Builds a serializable booking document by appending item entries made from course dates,
 * timeline entries, products or course pool records, and by attaching participants to those items.
 * Each item builder fills one bookingsBookinbgItem, sets its three type flags, then replaces
 * BookingItems with a copy one element longer. The pool overload instead replaces the whole array.
 * Participants are attached to the item whose Guid equals the given item ID, so the item must be
 * added first. Participants can also be stored as tblTeilnehmer records in the XPO Session; those
 * paths then hand the saved record to another AddParticipantsToItem overload marked as a known
 * user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using K3Daten;
using System.Security.Cryptography;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using System.Web;
using System.Data;
using System.Xml.Serialization;
using static MITETOR.BookingFormatXML;
using System.Data.SqlClient;

namespace MITETOR
{
    public partial class XMLSerializerHelper
    {

        /// <summary>
        /// Mutates and returns the same bookings instance. The item kind is decided in a fixed
        /// order: the course check wins over the product flag, and anything that is neither falls
        /// into the tariff branch. Unlike the timeline overload, this one makes no duplicate check,
        /// so adding the same row twice yields two entries with the same Guid.
        /// </summary>
        public static bookings AddBookingItems(bookings bookingMaster, K3Daten.tblKursDetailsProc proc)
        {
            // The three flags are computed independently and stored unchanged below, so more than
            // one can be true even though only one branch runs.
            bool CourseItem = proc.IsProductResource;
            bool TariffItem = proc.IsTarifProduct;
            bool KursItem = BookingFormatHelper.isKursItem(proc);
            // The Guid set here is the key that AddParticipantsToItem later matches against an
            // item ID.
            string guid = BookingFormatHelper.GetItemGuid(proc);
            BookingFormatXML.bookingsBookinbgItem newBookindItem = new BookingFormatXML.bookingsBookinbgItem();
            newBookindItem.Guid = guid;
            newBookindItem.SeminarNr = BookingFormatHelper.GetItemSeminarNr(proc);
            newBookindItem.KursNr = proc.Kursnummer;
            newBookindItem.Beschreibung = proc.DisplayedKursName;

            if (KursItem) // ist ein Kurs
            {
                newBookindItem.Datum = proc.Datum;
                newBookindItem.Zeit = proc.Uhrzeiten;
                // With postal code "12345", city "Town" and location name "Hall" this gives "12345
                // Town - Hall". Null parts concatenate as empty text, leaving the separators in
                // place.
                newBookindItem.Ort = proc.adressLocationPostalCode + " " + proc.adressLocationCity + " - " + proc.Standortname;
                newBookindItem.GuidKursPool = proc.GuidKursPool;
            }
            else if (CourseItem) // ist ein Produkt
            {
                // Product items have no schedule, so the date field carries a fixed label and time
                // and place stay empty.
                newBookindItem.Datum = "Online Resource";
                newBookindItem.Zeit = string.Empty;
                newBookindItem.Ort = string.Empty;
            }
            else // ist eine Tarifposition
            {
                // Tariff items use their own fixed label in the date field.
                newBookindItem.Datum = "Mitgliedschaften";
                newBookindItem.Zeit = string.Empty;
                newBookindItem.Ort = string.Empty;
            }
            
            // F2 rounds to two decimals using the current culture, so a price of 12.5 becomes
            // "12.50", or "12,50" under a German culture.
            newBookindItem.Preis = string.Format("{0:F2}", proc.BruttoPreis);
            newBookindItem.VAT = proc.VAT;
            newBookindItem.Kursgruppe = proc.Kursgruppe;
            newBookindItem.KursCategory = proc.courseCategory;
            newBookindItem.Kursleiter = proc.DisplayedName;
            
            newBookindItem.isKursItem = KursItem;
            newBookindItem.isProductItem = CourseItem;
            newBookindItem.isTarifItem = TariffItem;

            // The image URL is resolved through the helper, using the same Session the row belongs
            // to.
            newBookindItem.ImageUrl = BookingFormatHelper.GetImageUrl(proc, proc.Session);

            // AddressLocation is set only when a location name exists; otherwise it keeps the
            // default of a new item.
            if (!string.IsNullOrEmpty( proc.Standortname))
            {
                // Gives "Hall, Room 2, Main St 1, 12345 Town" for those example values; an empty
                // Raum still leaves its comma.
                newBookindItem.AddressLocation =  proc.Standortname+ ", "+proc.Raum + ", " + proc.adressLocationStreet  + ", " + proc.adressLocationPostalCode + " " + proc.adressLocationCity;
            }
            // Füge der Serialisierten Klasse ein Item hinzu
            if (bookingMaster.BookingItems == null)
            {
                // First item: a one-element array is created.
                bookingMaster.BookingItems = new BookingFormatXML.bookingsBookinbgItem[] { newBookindItem };
            }
            else
            {
                // Grows by copying: with 2 existing items a new array of length 3 is filled at
                // indexes 0 and 1, and the new item goes to index 2. Each call copies the whole
                // array.
                int iLength = bookingMaster.BookingItems.Length + 1;
                BookingFormatXML.bookingsBookinbgItem[] temp = new BookingFormatXML.bookingsBookinbgItem[iLength];

                for (int i = 0; i < bookingMaster.BookingItems.Length; i++)
                {
                    temp[i] = bookingMaster.BookingItems[i];
                }
                temp[bookingMaster.BookingItems.Length] = newBookindItem;

                // The property now points to a new array, so any reference to the old array taken
                // earlier does not see the new item.
                bookingMaster.BookingItems = temp;
            }

            return bookingMaster;
        }

        /// <summary>
        /// The timeline entry is always treated as a course. If an item with the same Guid is
        /// already present, the document is returned unchanged, so repeated calls for one entry add
        /// it only once.
        /// </summary>
        public static bookings AddBookingItems(bookings bookingMaster, tblKursTimelineMainEntry proc)
        {
            // The flags are fixed, so only the course branch below can run; the other two branches
            // are kept for symmetry with the first overload.
            bool CourseItem = false;
            bool TariffItem = false;
            bool KursItem = true;
            string guid = proc.GuidKursID.ToString();


            BookingFormatXML.bookingsBookinbgItem newBookindItem;

            // The duplicate check compares only the Guid strings built from GuidKursID.
            if (bookingMaster.BookingItems != null)
            {
                // check ob item schon enthalten ist
                foreach (bookingsBookinbgItem item in bookingMaster.BookingItems)
                {
                    if (item.Guid == guid)
                        return bookingMaster;
                }
            }

            newBookindItem = new BookingFormatXML.bookingsBookinbgItem();
            newBookindItem.Guid = guid;
            newBookindItem.SeminarNr = proc.Kurskurz;
            newBookindItem.KursNr = proc.Kursnummer;
            newBookindItem.Beschreibung = proc.DisplayedKursName;

            if (KursItem) // ist ein Kurs
            {
                // The date is a range of two short dates in the current culture. The start and end
                // dates are always both shown, even when they are the same day.
                newBookindItem.Datum = proc.StartTimePersistent.ToShortDateString() + " - " + proc.EndTimePersistent.ToShortDateString();
                // HH:mm is the 24-hour clock, giving for example "09:00 - 17:30".
                newBookindItem.Zeit = String.Format("{0:HH:mm}", proc.StartTimePersistent) + " - " + String.Format("{0:HH:mm}", proc.EndTimePersistent);
                newBookindItem.Ort = proc.courseCity + " - " + proc.Location;
            }
            else if (CourseItem) // ist ein Produkt
            {
                newBookindItem.Datum = "Online Resource";
                newBookindItem.Zeit = String.Empty;
                newBookindItem.Ort = String.Empty;
            }
            else // ist eine Tarifposition
            {
                newBookindItem.Datum = "Mitgliedschaften";
                newBookindItem.Zeit = String.Empty;
                newBookindItem.Ort = String.Empty;
            }

            newBookindItem.Preis = String.Format("{0:F2}", proc.BruttoPreis);
            // VAT is always 0 for timeline items instead of being read from the entry.
            newBookindItem.VAT = 0;
            // KursIDReftblKursPool is dereferenced here and at the image path, so the entry must
            // have a linked pool record.
            newBookindItem.Kursgruppe = proc.KursIDReftblKursPool.Kursgruppe;
            newBookindItem.KursCategory = proc.KursIDReftblKursPool.CourseCategory;
            newBookindItem.Kursleiter = proc.courseLeaderName;

            newBookindItem.isKursItem = KursItem;
            newBookindItem.isProductItem = CourseItem;
            newBookindItem.isTarifItem = TariffItem;

            // The icon path is built from the pool record's repGuid, not from the timeline entry's
            // own Guid.
            newBookindItem.ImageUrl = "/App_Themes/media/Download/KurspoolIcon_" + proc.KursIDReftblKursPool.repGuid + ".jpg";

            // Füge der Serialisierten Klasse ein Item hinzu
            if (bookingMaster.BookingItems == null)
            {
                bookingMaster.BookingItems = new BookingFormatXML.bookingsBookinbgItem[] { newBookindItem };
            }
            else
            {
                int iLength = bookingMaster.BookingItems.Length + 1;
                BookingFormatXML.bookingsBookinbgItem[] temp = new BookingFormatXML.bookingsBookinbgItem[iLength];

                for (int i = 0; i < bookingMaster.BookingItems.Length; i++)
                {
                    temp[i] = bookingMaster.BookingItems[i];
                }
                temp[bookingMaster.BookingItems.Length] = newBookindItem;

                bookingMaster.BookingItems = temp;
            }

            return bookingMaster;
        }

        /// <summary>
        /// Builds a zero-price course entry from the timeline entry and appends it to BookingItems.
        /// No existing entry is removed and no duplicate check is made. KursNr and Kursleiter are
        /// left unset.
        /// </summary>
        public static bookings RemoveBookingItems(bookings bookingMaster, tblKursTimelineMainEntry proc)
        {
            bool CourseItem = false;
            bool TariffItem = false;
            bool KursItem = true;
            string guid = proc.GuidKursID.ToString();

            BookingFormatXML.bookingsBookinbgItem newBookindItem = new BookingFormatXML.bookingsBookinbgItem();
            newBookindItem.Guid = guid;
            newBookindItem.SeminarNr = proc.Kurskurz;
            newBookindItem.Beschreibung = proc.DisplayedKursName;

            if (KursItem) // ist ein Kurs
            {
                newBookindItem.Datum = proc.StartTimePersistent.ToShortDateString() + " - " + proc.EndTimePersistent.ToShortDateString();
                newBookindItem.Zeit = String.Format("{0:HH:mm}", proc.StartTimePersistent) + " - " + String.Format("{0:HH:mm}", proc.EndTimePersistent);
                newBookindItem.Ort = proc.courseCity + " - " + proc.Location;
            }
            else if (CourseItem) // ist ein Produkt
            {
                newBookindItem.Datum = "Online Resource";
                newBookindItem.Zeit = String.Empty;
                newBookindItem.Ort = String.Empty;
            }
            else // ist eine Tarifposition
            {
                newBookindItem.Datum = "Mitgliedschaften";
                newBookindItem.Zeit = String.Empty;
                newBookindItem.Ort = String.Empty;
            }

            // Formatting the integer 0 with F2 gives "0.00", or "0,00" under a German culture.
            newBookindItem.Preis = String.Format("{0:F2}", 0);
            newBookindItem.VAT = 0;
            newBookindItem.Kursgruppe = proc.KursIDReftblKursPool.Kursgruppe;
            newBookindItem.KursCategory = proc.KursIDReftblKursPool.CourseCategory;
            

            newBookindItem.isKursItem = KursItem;
            newBookindItem.isProductItem = CourseItem;
            newBookindItem.isTarifItem = TariffItem;

            newBookindItem.ImageUrl = "/App_Themes/media/Download/KurspoolIcon_" + proc.KursIDReftblKursPool.repGuid + ".jpg";

            // Füge der Serialisierten Klasse ein Item hinzu
            if (bookingMaster.BookingItems == null)
            {
                bookingMaster.BookingItems = new BookingFormatXML.bookingsBookinbgItem[] { newBookindItem };
            }
            else
            {
                int iLength = bookingMaster.BookingItems.Length + 1;
                BookingFormatXML.bookingsBookinbgItem[] temp = new BookingFormatXML.bookingsBookinbgItem[iLength];

                for (int i = 0; i < bookingMaster.BookingItems.Length; i++)
                {
                    temp[i] = bookingMaster.BookingItems[i];
                }
                temp[bookingMaster.BookingItems.Length] = newBookindItem;

                bookingMaster.BookingItems = temp;
            }

            return bookingMaster;
        }

        /// <summary>
        /// Appends a zero-price course entry for the timeline entry, without a duplicate check. The
        /// fields set match those of RemoveBookingItems, and KursNr and Kursleiter are left unset
        /// as well.
        /// </summary>
        public static bookings AddInhouseBookingItems(bookings bookingMaster, tblKursTimelineMainEntry proc)
        {
            bool CourseItem = false;
            bool TariffItem = false;
            bool KursItem = true;
            string guid = proc.GuidKursID.ToString();

            BookingFormatXML.bookingsBookinbgItem newBookindItem = new BookingFormatXML.bookingsBookinbgItem();
            newBookindItem.Guid = guid;
            newBookindItem.SeminarNr = proc.Kurskurz;
            newBookindItem.Beschreibung = proc.DisplayedKursName;

            if (KursItem) // ist ein Kurs
            {
                newBookindItem.Datum = proc.StartTimePersistent.ToShortDateString() + " - " + proc.EndTimePersistent.ToShortDateString();
                newBookindItem.Zeit = String.Format("{0:HH:mm}", proc.StartTimePersistent) + " - " + String.Format("{0:HH:mm}", proc.EndTimePersistent);
                newBookindItem.Ort = proc.courseCity + " - " + proc.Location;
            }
            else if (CourseItem) // ist ein Produkt
            {
                newBookindItem.Datum = "Online Resource";
                newBookindItem.Zeit = String.Empty;
                newBookindItem.Ort = String.Empty;
            }
            else // ist eine Tarifposition
            {
                newBookindItem.Datum = "Mitgliedschaften";
                newBookindItem.Zeit = String.Empty;
                newBookindItem.Ort = String.Empty;
            }

            // The price is fixed at zero regardless of the entry's BruttoPreis.
            newBookindItem.Preis = String.Format("{0:F2}", 0);
            newBookindItem.VAT = 0;
            newBookindItem.Kursgruppe = proc.KursIDReftblKursPool.Kursgruppe;
            newBookindItem.KursCategory = proc.KursIDReftblKursPool.CourseCategory;


            newBookindItem.isKursItem = KursItem;
            newBookindItem.isProductItem = CourseItem;
            newBookindItem.isTarifItem = TariffItem;

            newBookindItem.ImageUrl = "/App_Themes/media/Download/KurspoolIcon_" + proc.KursIDReftblKursPool.repGuid + ".jpg";

            // Füge der Serialisierten Klasse ein Item hinzu
            if (bookingMaster.BookingItems == null)
            {
                bookingMaster.BookingItems = new BookingFormatXML.bookingsBookinbgItem[] { newBookindItem };
            }
            else
            {
                int iLength = bookingMaster.BookingItems.Length + 1;
                BookingFormatXML.bookingsBookinbgItem[] temp = new BookingFormatXML.bookingsBookinbgItem[iLength];

                for (int i = 0; i < bookingMaster.BookingItems.Length; i++)
                {
                    temp[i] = bookingMaster.BookingItems[i];
                }
                temp[bookingMaster.BookingItems.Length] = newBookindItem;

                bookingMaster.BookingItems = temp;
            }

            return bookingMaster;
        }

        /// <summary>
        /// Always creates a product item keyed by the product ID and appends it. VAT, Kursgruppe,
        /// KursCategory, KursNr and Kursleiter are not set.
        /// </summary>
        public static bookings AddBookingItems(bookings bookingMaster, K3Daten.tblProducts proc)
        {
            bool CourseItem = true;
            bool TariffItem = false;
            bool KursItem = false;
            string guid = proc.ID.ToString();

            // SeminarNr is capped at five characters. "ABCDEFG" becomes "ABCDE", "ABC" stays
            // "ABC", and null stays null.
            string proceedShortCode = string.Empty;
            if(proc.InternalShortCode != null && proc.InternalShortCode.Length > 5)
                proceedShortCode = proc.InternalShortCode.Substring(0,5);
            else
                proceedShortCode = proc.InternalShortCode;

            BookingFormatXML.bookingsBookinbgItem newBookindItem = new BookingFormatXML.bookingsBookinbgItem();
            newBookindItem.Guid = guid;
            newBookindItem.SeminarNr = proceedShortCode;
            newBookindItem.Beschreibung = proc.ProductName;
            // The same fixed label used for product items in the other overloads.
            newBookindItem.Datum = "Online Resource";
            newBookindItem.Zeit = String.Empty;
            newBookindItem.Ort = String.Empty;
            newBookindItem.Preis = String.Format("{0:F2}", proc.BruttoPreis);

            newBookindItem.isKursItem = KursItem;
            newBookindItem.isProductItem = CourseItem;
            newBookindItem.isTarifItem = TariffItem;
            // The icon path is derived from the product ID.
            newBookindItem.ImageUrl = "/App_Themes/media/Download/ProductIcon_" + proc.ID.ToString() + ".jpg";

            // Füge der Serialisierten Klasse ein Item hinzu
            if (bookingMaster.BookingItems == null)
            {
                bookingMaster.BookingItems = new BookingFormatXML.bookingsBookinbgItem[] { newBookindItem };
            }
            else
            {
                int iLength = bookingMaster.BookingItems.Length + 1;
                BookingFormatXML.bookingsBookinbgItem[] temp = new BookingFormatXML.bookingsBookinbgItem[iLength];

                for (int i = 0; i < bookingMaster.BookingItems.Length; i++)
                {
                    temp[i] = bookingMaster.BookingItems[i];
                }
                temp[bookingMaster.BookingItems.Length] = newBookindItem;

                bookingMaster.BookingItems = temp;
            }

            return bookingMaster;
        }

        /// <summary>
        /// Makes an inquiry-style course item from a pool record, with the message attached. The
        /// date, time, location, category and image are empty.
        /// </summary>
        public static bookings AddBookingItems(bookings bookingMaster, K3Daten.tblKursPool proc, string message, bookingsBookinbgItemExtendedDateTypes inquiryDates)
        {
            bool CourseItem = false;
            bool TariffItem = false;
            bool KursItem = true;
            // The pool record's repGuid becomes the item Guid, which participant lookups match on.
            string guid = proc.repGuid;

            BookingFormatXML.bookingsBookinbgItem newBookindItem = new BookingFormatXML.bookingsBookinbgItem();
            newBookindItem.Guid = guid;
            newBookindItem.SeminarNr = proc.KursShort;
            newBookindItem.Beschreibung = proc.KursBezeichung;

            newBookindItem.Datum = string.Empty;
            newBookindItem.Zeit = string.Empty;
            newBookindItem.Ort = string.Empty;

            // The price comes from the pool's total gross price and is formatted to two decimals
            // in the current culture.
            newBookindItem.Preis = String.Format("{0:F2}", proc.GesamtPreisBrutto);
            newBookindItem.VAT = 0;
            newBookindItem.Kursgruppe = proc.Kursgruppe;
            newBookindItem.KursCategory = string.Empty;

            newBookindItem.isKursItem = KursItem;
            newBookindItem.isProductItem = CourseItem;
            newBookindItem.isTarifItem = TariffItem;

            newBookindItem.ImageUrl = string.Empty;
            newBookindItem.Mitteilung = message;

            // When inquiryDates is null the ExtendedInquiryDates field keeps its default.
            if (inquiryDates != null)
            {
                newBookindItem.ExtendedInquiryDates = inquiryDates;
            }

            // Unlike the other builders, this replaces the whole array, so any items added earlier
            // are discarded and the document holds exactly this one item.
            bookingMaster.BookingItems = new BookingFormatXML.bookingsBookinbgItem[] { newBookindItem };

            return bookingMaster;
        }

        /// <summary>
        /// Stores a booking participant as a tblTeilnehmer record grouped under the invoice
        /// receiver. If no record matches the invoice receiver's Tnid, nothing is created and no
        /// error is raised.
        /// </summary>
        public static void SaveParticipantToTeilnehmerTable(bookings bookingMaster, bookingsBookinbgItemParticipant udata, Session session, string relationToParent = "")
        {
            tblTeilnehmer parentTeil = dbLookUp.getTeilnehmerByRepID(bookingMaster.InvoiceReceiverData.Tnid, session);
           

            if (parentTeil != null)
            {
                tblTeilnehmer newTeil = new tblTeilnehmer(session);

                newTeil.Anrede = udata.Anrede;
                newTeil.Vorname = udata.Vorname;
                newTeil.Nachname = udata.Nachname;
                // DateTime.Parse uses the current culture and throws FormatException on text it
                // cannot read; an empty value leaves Birthday unset.
                if (!string.IsNullOrEmpty(udata.Geburtsdatum))
                    newTeil.Birthday = DateTime.Parse(udata.Geburtsdatum);
                newTeil.Participant = true;

                // A GroupIndex of 0 marks the parent as a group root, so its own TNID becomes the
                // group key. Parent TNID 42 with GroupIndex 0 gives Reference 42 and GroupIndex
                // 42. Parent TNID 57 with GroupIndex 42 also gives 42 for both. The repGuid links
                // use the parent's repGuid in both cases.
                if (parentTeil.GroupIndex == 0)
                {
                    newTeil.Reference = parentTeil.TNID;
                    newTeil.GroupIndex = parentTeil.TNID;

                    newTeil.ReferenceRepGuid = parentTeil.repGuid;
                    newTeil.GroupIndexRepGuid = parentTeil.repGuid;

                    newTeil.ParentNameIfSet = parentTeil.DisplayName;
                    newTeil.ParentCityIfSet = parentTeil.getCity;
                    newTeil.ParentZusatzIfSet = parentTeil.FirmenzusatzText;
                }
                else
                {
                    newTeil.Reference = parentTeil.GroupIndex;
                    newTeil.GroupIndex = parentTeil.GroupIndex;

                    newTeil.ReferenceRepGuid = parentTeil.repGuid;
                    newTeil.GroupIndexRepGuid = parentTeil.repGuid;

                    newTeil.ParentNameIfSet = parentTeil.DisplayName;
                    newTeil.ParentCityIfSet = parentTeil.getCity;
                    newTeil.ParentZusatzIfSet = parentTeil.FirmenzusatzText;
                }
                newTeil.AuthMethod = tblTeilnehmer.authenticationType.OnlyParticpantTable;

                // An empty or null relation defaults to "Mitarbeiter".
                if (string.IsNullOrEmpty(relationToParent))
                    newTeil.RelationToParent = "Mitarbeiter";
                else 
                    newTeil.RelationToParent = relationToParent;

                newTeil.Creator = parentTeil.DisplayName;
                newTeil.createDate = DateTime.Now;

                // The record reuses the booking participant's Tnid as its repGuid, so the XML
                // participant and the stored record share one identifier.
                newTeil.repGuid = udata.Tnid.ToString();

                newTeil.imWebAktiv = true;

                // ZusatzID copies TNID, which is read only after the first Save; the second Save
                // then stores ZusatzID.
                newTeil.Save();
                newTeil.ZusatzID = newTeil.TNID.ToString();
                newTeil.Save();

                string eMail = udata.Email;
                // Only the e-mail address is taken from the participant; the phone and mobile
                // slots are passed empty.
                HelperClassStreamHelper.setNewContactDetails(String.Empty, String.Empty, String.Empty, eMail, newTeil, DataTableCollections.dtContactDetails, string.Empty, false);

                // The new record always gets the invoice receiver's address as its main address,
                // not an address of its own.
                HelperClassStreamHelper.setNewAdressDataSingleValue(bookingMaster.InvoiceReceiverData.address.Landeskennzeichen, bookingMaster.InvoiceReceiverData.address.PLZ, bookingMaster.InvoiceReceiverData.address.Hausnummer, "Hauptadresse", bookingMaster.InvoiceReceiverData.address.Wohnort, bookingMaster.InvoiceReceiverData.address.Strasse, String.Empty, newTeil);
            }
        }
        
        
        /// <summary>
        /// Three paths exist. A known user is passed straight to the known-user overload. An
        /// unknown user with SaveToTeilData is first stored as a tblTeilnehmer and then passed on
        /// as known. Otherwise the participant is built only inside the XML document and attached
        /// to the item whose Guid equals itemID.
        /// </summary>
        public static bookings AddParticipantsToItem(bookings bookingMaster, string itemID, tblTeilnehmer parentTeil, bool KnownUser, bool isInvoiceReceiver, bool SaveToTeilData, bool hasOwnAddress, bool hasOwnContact, webanmeldung udata, Session session, List<bookingsBookinbgItemParticipantDynamicExtension> participantDynamicExtensions, List<bookingsBookinbgItemParticipantVoucher> participantVouchers, List<bookingsBookinbgItemParticipantSingleDate> participantSingleDates)
        {

            if (KnownUser == false)
            {

                if (SaveToTeilData)
                {
                    // Teilnehmer-Daten an Teilnehmerdatenbank senden   
                    tblTeilnehmer newTeil = new tblTeilnehmer(session);

                    newTeil.Anrede = udata.Anrede;
                    newTeil.Vorname = udata.Vorname;
                    newTeil.Nachname = udata.Nachname; 
                    // Birthday is copied as a DateTime here, while the XML-only path below turns
                    // it into a short date string.
                    newTeil.Birthday = udata.Geburtsdatum;
                  
                    // The new record is always grouped directly under parentTeil's TNID.
                    // SaveParticipantToTeilnehmerTable instead follows the parent's GroupIndex.
                    newTeil.Reference = parentTeil.TNID;
                    newTeil.Participant = true;
                    newTeil.GroupIndex = parentTeil.TNID;
                    newTeil.GroupIndexRepGuid = parentTeil.repGuid;
                    newTeil.ReferenceRepGuid = parentTeil.repGuid;
                   
                    newTeil.Creator = parentTeil.DisplayName;

                    // A fresh random repGuid is used, so saving the same person twice creates two
                    // distinct records.
                    newTeil.repGuid = Guid.NewGuid().ToString();

                    newTeil.imWebAktiv = true;

                    newTeil.Save();
                    newTeil.ZusatzID = newTeil.TNID.ToString();
                    newTeil.Save();

                    // The address comes either from the form data or from the parent's main
                    // address, and is stored as "Hauptadresse".
                    if (hasOwnAddress)
                        HelperClassStreamHelper.setNewAdressDataSingleValue(udata.Landeskennzeichen, udata.PLZ, udata.Hausnummer, "Hauptadresse", udata.Ort, udata.Strasse, String.Empty, newTeil);
                    else
                        HelperClassStreamHelper.setNewAdressDataSingleValue(parentTeil.getCountryCode, parentTeil.getPLZ, parentTeil.getHausnummer, "Hauptadresse", parentTeil.getCity, parentTeil.getStreetName, String.Empty, newTeil);

                    // Teilnehmer Kontakte
                    if (hasOwnContact)
                        HelperClassStreamHelper.setNewContactDetails(udata.Telefon, udata.Telefon2, udata.Handy, udata.Email, newTeil, DataTableCollections.dtContactDetails, false);
                    else
                        HelperClassStreamHelper.setNewContactDetails(parentTeil.getPhone, parentTeil.getPhoneBusiness, parentTeil.getMobil, parentTeil.getEMail, newTeil, DataTableCollections.dtContactDetails, false);

                    // Continues with the saved record as a known user. The session and
                    // SaveToTeilData are not passed on.
                    return AddParticipantsToItem(bookingMaster, itemID, newTeil, true, isInvoiceReceiver, participantDynamicExtensions, participantVouchers, participantSingleDates);
                }
                else
                {
                    // ohne anlage in Teilnehmerdatenbank
                    bookingsBookinbgItemParticipant newParticipant = new bookingsBookinbgItemParticipant();
                    // itemID must match an existing item's Guid and BookingItems must be non-null.
                    // Otherwise bookingItem is null and accessing Participants below throws.
                    bookingsBookinbgItem bookingItem = bookingMaster.BookingItems.Where(b => b.Guid == itemID).FirstOrDefault();

                    newParticipant.ItemID = itemID;
                    newParticipant.Anrede = udata.Anrede;
                    newParticipant.Vorname = udata.Vorname;
                    newParticipant.Nachname = udata.Nachname;
                    // The birthday becomes a current-culture short date string.
                    newParticipant.Geburtsdatum = udata.Geburtsdatum.ToShortDateString();
                    // Each call gets a new Tnid, so adding the same person again produces a second
                    // participant entry.
                    newParticipant.Tnid = Guid.NewGuid().ToString();
                    newParticipant.KnownUser = KnownUser;

                    if (hasOwnAddress)
                    {
                        bookingsBookinbgItemParticipantAddress newAdress = new bookingsBookinbgItemParticipantAddress();
                        newAdress.PLZ = udata.PLZ;
                        newAdress.Wohnort = udata.Ort;
                        newAdress.Landeskennzeichen = udata.Landeskennzeichen;
                        newAdress.Strasse = udata.Strasse;
                        newAdress.Hausnummer = udata.Hausnummer;

                        newParticipant.address = newAdress;
                    }
                    else
                    {
                        bookingsBookinbgItemParticipantAddress newAdress = new bookingsBookinbgItemParticipantAddress();
                        newAdress.PLZ = parentTeil.getPLZ;
                        newAdress.Wohnort = parentTeil.getCity;
                        newAdress.Landeskennzeichen = parentTeil.getCountryCode;
                        newAdress.Strasse = parentTeil.getStreetName;
                        newAdress.Hausnummer = parentTeil.getHausnummer;

                        newParticipant.address = newAdress;
                    }

                    // Only non-empty values are kept, in the fixed order Telefon, Telefon2, Handy,
                    // Email. If just Handy and Email are filled, the array holds "Mobil" then
                    // "eMail".
                    if (hasOwnContact)
                    {
                        List<bookingsBookinbgItemParticipantContact> ContactCollection = new List<bookingsBookinbgItemParticipantContact>();

                        if (!String.IsNullOrEmpty(udata.Telefon))
                        {
                            bookingsBookinbgItemParticipantContact contactItem = new bookingsBookinbgItemParticipantContact();
                            contactItem.type = "Telefon Privat";
                            contactItem.content = udata.Telefon;
                            ContactCollection.Add(contactItem);
                        }
                        if (!String.IsNullOrEmpty(udata.Telefon2))
                        {
                            bookingsBookinbgItemParticipantContact contactItem = new bookingsBookinbgItemParticipantContact();
                            contactItem.type = "Telefon geschäftlich";
                            contactItem.content = udata.Telefon2;
                            ContactCollection.Add(contactItem);
                        }
                        if (!String.IsNullOrEmpty(udata.Handy))
                        {
                            bookingsBookinbgItemParticipantContact contactItem = new bookingsBookinbgItemParticipantContact();
                            contactItem.type = "Mobil";
                            contactItem.content = udata.Handy;
                            ContactCollection.Add(contactItem);
                        }
                        if (!String.IsNullOrEmpty(udata.Email))
                        {
                            bookingsBookinbgItemParticipantContact contactItem = new bookingsBookinbgItemParticipantContact();
                            contactItem.type = "eMail";
                            contactItem.content = udata.Email;
                            ContactCollection.Add(contactItem);
                        }

                        
                        // If no value is filled, ContactCollection becomes an empty array rather
                        // than null.
                        int iLength = ContactCollection.Count;
                        bookingsBookinbgItemParticipantContact[] temp = new bookingsBookinbgItemParticipantContact[iLength];

                        for (int i = 0; i < iLength; i++)
                        {
                            temp[i] = ContactCollection[i];
                        }
                        newParticipant.ContactCollection = temp;
                    }
                    else
                    {
                        List<bookingsBookinbgItemParticipantContact> ContactCollection = new List<bookingsBookinbgItemParticipantContact>();

                        // The contact types are read from BookingFormatHelper.RootPath. For each
                        // type, the first parent contact detail whose methodName matches is
                        // copied. Types the parent lacks are skipped, and the order follows the
                        // type list.
                        List<BookingKontaktTypes> users = GetKontaktArt(BookingFormatHelper.RootPath);

                        foreach (BookingKontaktTypes str in users)
                        {
                            var foundContact = parentTeil.TeilnehmerKontaktDetails
                                         .Where(c => c.methodName == str.Type)
                                         .Select(c => c.itemContent)
                                         .FirstOrDefault();
                            if (foundContact != null)
                            {
                                bookingsBookinbgItemParticipantContact contactItem = new bookingsBookinbgItemParticipantContact();
                                contactItem.type = str.Type;
                                contactItem.content = foundContact;
                                ContactCollection.Add(contactItem);
                            }
                        }

                        int iLength = ContactCollection.Count;
                        bookingsBookinbgItemParticipantContact[] temp = new bookingsBookinbgItemParticipantContact[iLength];

                        for (int i = 0; i < iLength; i++)
                        {
                            temp[i] = ContactCollection[i];
                        }
                        newParticipant.ContactCollection = temp;
                    }

                    // A null list leaves the array unset, while an empty list yields an empty
                    // array. The same holds for vouchers and single dates below.
                    if (participantDynamicExtensions != null)
                    {
                        int iLength = participantDynamicExtensions.Count;
                        bookingsBookinbgItemParticipantDynamicExtension[] temp = new bookingsBookinbgItemParticipantDynamicExtension[iLength];

                        for (int i = 0; i < iLength; i++)
                        {
                            temp[i] = participantDynamicExtensions[i];
                        }
                        newParticipant.DynamicExtensions = temp;
                    }

                    if (participantVouchers != null)
                    {
                        int iLength = participantVouchers.Count;
                        bookingsBookinbgItemParticipantVoucher[] temp = new bookingsBookinbgItemParticipantVoucher[iLength];

                        for (int i = 0; i < iLength; i++)
                        {
                            temp[i] = participantVouchers[i];
                        }
                        newParticipant.vouchers = temp;
                    }

                    if (participantSingleDates != null)
                    {
                        int iLength = participantSingleDates.Count;
                        bookingsBookinbgItemParticipantSingleDate[] temp = new bookingsBookinbgItemParticipantSingleDate[iLength];

                        for (int i = 0; i < iLength; i++)
                        {
                            temp[i] = participantSingleDates[i];
                        }
                        newParticipant.singleDates = temp;
                    }

                    // The participant is appended to the item by the same grow-and-copy pattern
                    // used for items.
                    if (bookingItem.Participants == null)
                    {
                        bookingItem.Participants = new bookingsBookinbgItemParticipant[] { newParticipant };
                    }
                    else
                    {
                        int iLength = bookingItem.Participants.Length + 1;
                        bookingsBookinbgItemParticipant[] temp = new bookingsBookinbgItemParticipant[iLength];

                        for (int i = 0; i < bookingItem.Participants.Length; i++)
                        {
                            temp[i] = bookingItem.Participants[i];
                        }
                        temp[bookingItem.Participants.Length] = newParticipant;

                        bookingItem.Participants = temp;
                    }

                    // The invoice receiver step may return a different instance, so bookingMaster
                    // is reassigned before it is returned.
                    if(isInvoiceReceiver)
                        bookingMaster = AddInvoiceReceiverOfBookigItems(bookingMaster, newParticipant, session);

                    return bookingMaster;
                }
            }
            else
            {
                // Known users skip record creation. SaveToTeilData, hasOwnAddress, hasOwnContact
                // and udata play no part on this path.
                return AddParticipantsToItem(bookingMaster, itemID, parentTeil, true, isInvoiceReceiver, participantDynamicExtensions, participantVouchers, participantSingleDates);
            }
        }



        /// <summary>
        /// Takes an existing participant object instead of form data. It follows the same three
        /// paths as the overload above but copies no address, contacts, extensions, vouchers or
        /// dates. The participant is never marked as invoice receiver.
        /// </summary>
        public static bookings AddParticipantsToItem(bookings bookingMaster, tblTeilnehmer parentTeil, bool SaveToTeilData, bookingsBookinbgItemParticipant udata, Session session)
        {
            if (udata.KnownUser == false)
            {
                if (SaveToTeilData)
                {
                    // Teilnehmer-Daten an Teilnehmerdatenbank senden
                    tblTeilnehmer newTeil = new tblTeilnehmer(session);

                    newTeil.Anrede = udata.Anrede;
                    newTeil.Vorname = udata.Vorname;
                    newTeil.Nachname = udata.Nachname;
                    // Convert.ToDateTime parses the stored birthday string with the current
                    // culture; a null string gives DateTime.MinValue, and unreadable text throws
                    // FormatException.
                    newTeil.Birthday = Convert.ToDateTime(udata.Geburtsdatum);
                    newTeil.Reference = parentTeil.TNID;
                    newTeil.Participant = true;

                    newTeil.GroupIndex = parentTeil.TNID;
                    newTeil.ReferenceRepGuid = parentTeil.repGuid;
                    newTeil.GroupIndexRepGuid = parentTeil.repGuid;
                    newTeil.Creator = parentTeil.DisplayName;

                    newTeil.repGuid =  Guid.NewGuid().ToString();

                    newTeil.imWebAktiv = true;

                    newTeil.Save();
                    newTeil.ZusatzID = newTeil.TNID.ToString();
                    newTeil.Save();

                    // The item ID comes from udata, and the saved record is passed on as a known
                    // user with no extensions and no invoice receiver.
                    return AddParticipantsToItem( bookingMaster, udata.ItemID, newTeil, true, false, null, null, null);
                }
                else
                {
                    // ohne anlage in Teilnehmerdatenbank
                    bookingsBookinbgItemParticipant newParticipant = new bookingsBookinbgItemParticipant();
                    // udata.ItemID must match an item's Guid; otherwise bookingItem is null and
                    // the Participants access below throws.
                    bookingsBookinbgItem bookingItem = bookingMaster.BookingItems.Where(b => b.Guid == udata.ItemID).FirstOrDefault();

                    newParticipant.ItemID = udata.ItemID;
                    newParticipant.Anrede = udata.Anrede;
                    newParticipant.Vorname = udata.Vorname;
                    newParticipant.Nachname = udata.Nachname;
                    // The birthday string is copied as given, with no parsing.
                    newParticipant.Geburtsdatum = udata.Geburtsdatum;
                    // A fresh Tnid replaces udata's own Tnid, so the added participant does not
                    // keep its previous identifier.
                    newParticipant.Tnid = Guid.NewGuid().ToString();
                    newParticipant.KnownUser = udata.KnownUser;

                    if (bookingItem.Participants == null)
                    {
                        bookingItem.Participants = new bookingsBookinbgItemParticipant[] { newParticipant };
                    }
                    else
                    {
                        int iLength = bookingItem.Participants.Length + 1;
                        bookingsBookinbgItemParticipant[] temp = new bookingsBookinbgItemParticipant[iLength];

                        for (int i = 0; i < bookingItem.Participants.Length; i++)
                        {
                            temp[i] = bookingItem.Participants[i];
                        }
                        temp[bookingItem.Participants.Length] = newParticipant;
 
                        bookingItem.Participants = temp;
                    }
                    return bookingMaster;
                }
            }
            else
            {
                // Known users are passed on with parentTeil and the item ID from udata.
                return AddParticipantsToItem( bookingMaster, udata.ItemID, parentTeil, true, false, null, null, null);
            }
        }
    }
}
