/*
 * Builds the participant and invoice-receiver parts of a bookings object by copying person data
 * from tblTeilnehmer records or web form data (webanmeldung) into the generated booking types. The
 * AddParticipantsToItem overloads find the booking item whose Guid equals itemID, build one
 * participant with address and contacts, and append it to that item's Participants array. When
 * isInvoiceReceiver is set, they also pass the finished participant to
 * AddInvoiceReceiverOfBookigItems. The form-data overload either stores a new tblTeilnehmer and
 * routes it through the five-argument overload, or builds the participant directly. Every method
 * changes the passed bookingMaster and returns that same instance, and each invoice-receiver call
 * replaces InvoiceReceiverData, so the last call wins.
 */
using static MITETOR.BookingFormatXML;
using K3Daten;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MITETOR
{
    public partial class XMLSerializerHelper
    {
        /// <summary>
        /// Full variant that also attaches dynamic extensions, vouchers and single dates. Unlike
        /// the five-argument overload, it does not check whether teil is already on the item, so
        /// calling it twice lists the person twice. The lookup takes the first BookingItems entry
        /// whose Guid equals itemID, and the method assumes one exists, since newBookingItem is
        /// dereferenced further down without a check.
        /// </summary>
        public static bookings AddParticipantsToItem(bookings bookingMaster, string itemID, tblTeilnehmer teil, bool KnownUser, bool isInvoiceReceiver, List<bookingsBookinbgItemParticipantDynamicExtension> participantDynamicExtensions
            , List<bookingsBookinbgItemParticipantVoucher> participantVouchers, List<bookingsBookinbgItemParticipantSingleDate> participantSingleDates)
        {
            bookingsBookinbgItemParticipant part = new bookingsBookinbgItemParticipant();
            var newBookingItem = bookingMaster.BookingItems.Where(b => b.Guid == itemID).FirstOrDefault();
            part.ItemID = itemID;
            part.Anrede = teil.Anrede;
            part.Vorname = teil.Vorname;
            part.Nachname = teil.Nachname;
            // ToShortDateString formats by the current culture, so the stored date string depends
            // on the culture settings of the running thread.
            part.Geburtsdatum = teil.Birthday.ToShortDateString();
            // Tnid carries the record's repGuid. The five-argument overload compares this value to
            // detect duplicates, and AddInvoiceReceiverOfBookigItems uses it to reload the record
            // for known users.
            part.Tnid = teil.repGuid;
            part.KnownUser = KnownUser;
            var partAddress = new bookingsBookinbgItemParticipantAddress();
            partAddress.PLZ = teil.getPLZ;
            partAddress.Wohnort = teil.getCity;
            partAddress.Landeskennzeichen = teil.getCountryCode;
            partAddress.Strasse = teil.getStreetName;
            partAddress.Hausnummer = teil.getHausnummer;
            part.address = partAddress;
            var partCont = new List<bookingsBookinbgItemParticipantContact>();
            // Contacts are collected in the order of the types returned by GetKontaktArt. For each
            // type, only the itemContent of the first matching TeilnehmerKontaktDetails entry is
            // used. A type with no match yields null and is skipped, while an empty string would
            // still be added.
            var art = GetKontaktArt(BookingFormatHelper.RootPath);
            foreach (BookingKontaktTypes str in art)
            {
                var contact = teil.TeilnehmerKontaktDetails.Where(c => c.methodName == str.Type).Select(c => c.itemContent).FirstOrDefault();
                if (contact != null)
                {
                    var app = new bookingsBookinbgItemParticipantContact();
                    app.type = str.Type;
                    app.content = contact;
                    partCont.Add(app);
                }
            }
            // The list is copied into an array of the same length and order. With no matches the
            // result is an empty array rather than null, which matters because
            // AddInvoiceReceiverOfBookigItems reads ContactCollection.Length.
            int l = partCont.Count;
            bookingsBookinbgItemParticipantContact[] apc = new bookingsBookinbgItemParticipantContact[l];
            for (int i = 0; i < l; i++)
            {
                apc[i] = partCont[i];
            }
            part.ContactCollection = apc;
            // Each optional list is copied only when it is non-null. A null argument leaves the
            // array property at whatever the new participant object holds, while an empty list
            // yields a zero-length array.
            if (participantDynamicExtensions != null)
            {
                var len = participantDynamicExtensions.Count;
                bookingsBookinbgItemParticipantDynamicExtension[] arDynEx = new bookingsBookinbgItemParticipantDynamicExtension[len];
                for (int i = 0; i < len; i++)
                {
                    arDynEx[i] = participantDynamicExtensions[i];
                }
                part.DynamicExtensions = arDynEx;
            }
            if (participantVouchers != null)
            {
                var len = participantVouchers.Count;
                bookingsBookinbgItemParticipantVoucher[] arVouchers = new bookingsBookinbgItemParticipantVoucher[len];
                for (int i = 0; i < len; i++)
                {
                    arVouchers[i] = participantVouchers[i];
                }
                part.vouchers = arVouchers;
            }
            if(participantSingleDates != null)
            {
                var len = participantSingleDates.Count;
                bookingsBookinbgItemParticipantSingleDate[] arSingleDates = new bookingsBookinbgItemParticipantSingleDate[len];
                for (int i = 0; i < len; i++)
                {
                    arSingleDates[i] = participantSingleDates[i];
                }
                part.singleDates = arSingleDates;
            }

            // Participants is a fixed array, so appending means allocating a copy one element
            // longer. With 2 existing entries, a new array of length 3 takes them at indexes 0 and
            // 1, and part goes to index 2. The existing order is kept.
            if (newBookingItem.Participants == null)
            {
                newBookingItem.Participants = new bookingsBookinbgItemParticipant[] { part };
            }
            else
            {
                int len = newBookingItem.Participants.Length + 1;
                bookingsBookinbgItemParticipant[] appBook = new bookingsBookinbgItemParticipant[len];
                for (int i = 0; i < newBookingItem.Participants.Length; i++)
                {
                    appBook[i] = newBookingItem.Participants[i];
                }
                appBook[newBookingItem.Participants.Length] = part;
                newBookingItem.Participants = appBook;
            }
            // The participant is appended before this call, and the invoice receiver is built from
            // the finished part, including its address and contacts. teil.Session is passed so
            // that a known user is reloaded in the same session.
            if (isInvoiceReceiver) bookingMaster = AddInvoiceReceiverOfBookigItems(bookingMaster, part, teil.Session);

            return bookingMaster;
        }


        /// <summary>
        /// Entry point for participants entered through the web form. A known user is delegated to
        /// the five-argument overload using parentTeil itself, which ignores udata, SaveToTeilData
        /// and the own-address and own-contact flags. For an unknown user, SaveToTeilData decides
        /// between two paths: a new tblTeilnehmer is stored in session first, or the participant
        /// exists only inside the booking.
        /// </summary>
        public static bookings AddParticipantsToItem(bookings bookingMaster, string itemID, tblTeilnehmer parentTeil, bool KnownUser, bool isInvoiceReceiver,
            bool SaveToTeilData, bool hasOwnAddress, bool hasOwnContact, webanmeldung udata, DevExpress.Xpo.Session session)
        {
            if (!KnownUser)
            {
                if (SaveToTeilData)
                {
                    // The new record is linked to parentTeil through Reference and GroupIndex (set
                    // to its TNID) and their repGuid counterparts. It inherits the organisation
                    // name and gets a fresh repGuid, which later becomes the participant's Tnid.
                    tblTeilnehmer teil = new tblTeilnehmer(session);
                    teil.Anrede = udata.Anrede;
                    teil.Vorname = udata.Vorname;
                    teil.Nachname = udata.Nachname;
                    teil.Birthday = udata.Geburtsdatum;
                    teil.OrganisationName = parentTeil.OrganisationName;
                    teil.Reference = parentTeil.TNID;
                    teil.Participant = true;
                    teil.GroupIndex = parentTeil.TNID;
                    teil.GroupIndexRepGuid = parentTeil.repGuid;
                    teil.ReferenceRepGuid = parentTeil.repGuid;
                    teil.Creator = parentTeil.DisplayName;
                    teil.repGuid = Guid.NewGuid().ToString();
                    teil.imWebAktiv = true;
                    teil.Save();
                    // ZusatzID is read from TNID after the first Save, and the second Save writes
                    // that value back to the record.
                    teil.ZusatzID = teil.TNID.ToString();
                    teil.Save();
                    //Daten in den Teilnehmer
                    if (hasOwnAddress)
                        HelperClassStreamHelper.setNewAdressDataSingleValue(udata.Landeskennzeichen, udata.PLZ, udata.Hausnummer, "Hauptadresse", udata.Ort, udata.Strasse, "", teil);
                    else
                        HelperClassStreamHelper.setNewAdressDataSingleValue(parentTeil.getCountryCode, parentTeil.getPLZ, parentTeil.getHausnummer, "Hauptadresse", parentTeil.getCity, parentTeil.getStreetName, "", teil);

                    // Address and contacts are written into the new record from the form data or
                    // from parentTeil's getters, chosen separately by hasOwnAddress and
                    // hasOwnContact. The address call passes the literal "Hauptadresse" as one of
                    // its arguments.
                    if (hasOwnContact)
                        HelperClassStreamHelper.setNewContactDetails(udata.Telefon, udata.Telefon2, udata.Handy, udata.Email, teil, DataTableCollections.dtContactDetails, false);
                    else
                        HelperClassStreamHelper.setNewContactDetails(parentTeil.getPhone, parentTeil.getPhoneBusiness, parentTeil.getMobil, parentTeil.getEMail, teil, DataTableCollections.dtContactDetails, false);
                    // The stored record is then handled as a known user by the five-argument
                    // overload. That overload builds the participant from the record's address
                    // getters and TeilnehmerKontaktDetails, and it skips the item if a participant
                    // with the same repGuid is already listed.
                    return AddParticipantsToItem(bookingMaster, itemID, teil, true, isInvoiceReceiver);
                }
                else
                {
                    // Transient participant: nothing is stored, there is no duplicate check, and
                    // the same itemID lookup as in the full overload is assumed to find an item.
                    bookingsBookinbgItemParticipant part = new bookingsBookinbgItemParticipant();
                    var newBookingItem = bookingMaster.BookingItems.Where(b => b.Guid == itemID).FirstOrDefault();
                    part.ItemID = itemID;
                    part.Anrede = udata.Anrede;
                    part.Vorname = udata.Vorname;
                    part.Nachname = udata.Nachname;
                    part.Geburtsdatum = udata.Geburtsdatum.ToShortDateString();
                    // Without a stored record, the Tnid is a fresh GUID that matches no
                    // tblTeilnehmer. Because KnownUser stays false,
                    // AddInvoiceReceiverOfBookigItems will not try to reload it.
                    part.Tnid = Guid.NewGuid().ToString();
                    part.KnownUser = KnownUser;
                    // The address comes wholly from the form or wholly from parentTeil. Fields
                    // from the two sources are never mixed.
                    if (hasOwnAddress)
                    {
                        var partAddress = new bookingsBookinbgItemParticipantAddress();
                        partAddress.PLZ = udata.PLZ;
                        partAddress.Wohnort = udata.Ort;
                        partAddress.Landeskennzeichen = udata.Landeskennzeichen;
                        partAddress.Strasse = udata.Strasse;
                        partAddress.Hausnummer = udata.Hausnummer;
                        part.address = partAddress;
                    }
                    else
                    {
                        var partAddress = new bookingsBookinbgItemParticipantAddress();
                        partAddress.PLZ = parentTeil.getPLZ;
                        partAddress.Wohnort = parentTeil.getCity;
                        partAddress.Landeskennzeichen = parentTeil.getCountryCode;
                        partAddress.Strasse = parentTeil.getStreetName;
                        partAddress.Hausnummer = parentTeil.getHausnummer;
                        part.address = partAddress;
                    }
                    // Form contacts use four fixed type labels, and a null or empty value is
                    // skipped. For example, a form holding only an email yields a one-element
                    // collection of type "eMail".
                    if (hasOwnContact)
                    {
                        var partCont = new List<bookingsBookinbgItemParticipantContact>();
                        if (!String.IsNullOrEmpty(udata.Telefon))
                        {
                            var app = new bookingsBookinbgItemParticipantContact();
                            app.type = "Telefon Privat";
                            app.content = udata.Telefon;
                            partCont.Add(app);
                        }
                        if (!String.IsNullOrEmpty(udata.Telefon2))
                        {
                            var app = new bookingsBookinbgItemParticipantContact();
                            app.type = "Telefon geschäftlich";
                            app.content = udata.Telefon2;
                            partCont.Add(app);
                        }
                        if (!String.IsNullOrEmpty(udata.Handy))
                        {
                            var app = new bookingsBookinbgItemParticipantContact();
                            app.type = "Mobil";
                            app.content = udata.Handy;
                            partCont.Add(app);
                        }
                        if (!String.IsNullOrEmpty(udata.Email))
                        {
                            var app = new bookingsBookinbgItemParticipantContact();
                            app.type = "eMail";
                            app.content = udata.Email;
                            partCont.Add(app);
                        }
                        int l = partCont.Count;
                        bookingsBookinbgItemParticipantContact[] apc = new bookingsBookinbgItemParticipantContact[l];
                        for (int i = 0; i < l; i++)
                        {
                            apc[i] = partCont[i];
                        }
                        part.ContactCollection = apc;
                    }
                    else
                    {
                        // Otherwise the parent's stored contacts are copied the same way as for a
                        // stored participant: in the configured type order, first match per type,
                        // with null contents skipped.
                        var partCont = new List<bookingsBookinbgItemParticipantContact>();
                        var art = GetKontaktArt(BookingFormatHelper.RootPath);
                        foreach (BookingKontaktTypes str in art)
                        {
                            var contact = parentTeil.TeilnehmerKontaktDetails.Where(c => c.methodName == str.Type).Select(c => c.itemContent).FirstOrDefault();
                            if (contact != null)
                            {
                                var app = new bookingsBookinbgItemParticipantContact();
                                app.type = str.Type;
                                app.content = contact;
                                partCont.Add(app);
                            }
                        }
                        int l = partCont.Count;
                        bookingsBookinbgItemParticipantContact[] apc = new bookingsBookinbgItemParticipantContact[l];
                        for (int i = 0; i < l; i++)
                        {
                            apc[i] = partCont[i];
                        }
                        part.ContactCollection = apc;
                    }
                    // Appended by copying into an array one element longer, as in the full
                    // overload.
                    if(newBookingItem.Participants == null)
                    {
                        newBookingItem.Participants = new bookingsBookinbgItemParticipant[] { part };
                    }
                    else
                    {
                        int len = newBookingItem.Participants.Length + 1;
                        bookingsBookinbgItemParticipant[] appBook = new bookingsBookinbgItemParticipant[len];
                        for (int i = 0; i < newBookingItem.Participants.Length; i++)
                        {
                            appBook[i] = newBookingItem.Participants[i];
                        }
                        appBook[newBookingItem.Participants.Length] = part;
                        newBookingItem.Participants = appBook;
                    }
                    // The session argument is used here because there is no stored record to take
                    // a session from.
                    if (isInvoiceReceiver) bookingMaster = AddInvoiceReceiverOfBookigItems(bookingMaster, part, session);
                    return bookingMaster;
                }
            }
            else
            {
                return AddParticipantsToItem(bookingMaster, itemID, parentTeil, true, isInvoiceReceiver);
            }
        }


        /// <summary>
        /// Adds a stored participant without extensions, vouchers or single dates. If the item
        /// already lists a participant whose Tnid equals teil.repGuid, the booking is returned
        /// unchanged. In that case the invoice receiver is not set, even when isInvoiceReceiver is
        /// true.
        /// </summary>
        public static bookings AddParticipantsToItem(bookings bookingMaster, string itemID, tblTeilnehmer teil, bool KnownUser, bool isInvoiceReceiver)
        {
            var newBookingItem = bookingMaster.BookingItems.Where(b => b.Guid == itemID).FirstOrDefault();
            if (newBookingItem.Participants != null)
            {
                foreach (bookingsBookinbgItemParticipant p in newBookingItem.Participants)
                {
                    if (p.Tnid == teil.repGuid)
                        return bookingMaster;
                }
            }
            bookingsBookinbgItemParticipant part = new bookingsBookinbgItemParticipant();
            // Looks up the same item again. Both lookups take the first entry whose Guid equals
            // itemID, so they return the same object.
            var myrootItem = bookingMaster.BookingItems.Where(b => b.Guid == itemID).FirstOrDefault();
            part.ItemID = itemID;
            part.Anrede = teil.Anrede;
            part.Vorname = teil.Vorname;
            part.Nachname = teil.Nachname;
            part.Geburtsdatum = teil.Birthday.ToShortDateString();
            part.Tnid = teil.repGuid;
            part.KnownUser = KnownUser;
            var partAddress = new bookingsBookinbgItemParticipantAddress();
            partAddress.PLZ = teil.getPLZ;
            partAddress.Wohnort = teil.getCity;
            partAddress.Landeskennzeichen = teil.getCountryCode;
            partAddress.Strasse = teil.getStreetName;
            partAddress.Hausnummer = teil.getHausnummer;
            part.address = partAddress;
            var partCont = new List<bookingsBookinbgItemParticipantContact>();
            // The contact collection is built as in the full overload: configured type order,
            // first match per type, null contents skipped, and an empty array when nothing
            // matches.
            var art = GetKontaktArt(BookingFormatHelper.RootPath);
            foreach (BookingKontaktTypes str in art)
            {
                var contact = teil.TeilnehmerKontaktDetails.Where(c => c.methodName == str.Type).Select(c => c.itemContent).FirstOrDefault();
                if (contact != null)
                {
                    var app = new bookingsBookinbgItemParticipantContact();
                    app.type = str.Type;
                    app.content = contact;
                    partCont.Add(app);
                }
            }
            int l = partCont.Count;
            bookingsBookinbgItemParticipantContact[] apc = new bookingsBookinbgItemParticipantContact[l];
            for (int i = 0; i < l; i++)
            {
                apc[i] = partCont[i];
            }
            part.ContactCollection = apc;
            // Appended by array copy. With no participants yet, the item gets a single-element
            // array.
            if (myrootItem.Participants == null)
            {
                myrootItem.Participants = new bookingsBookinbgItemParticipant[] { part };
            }
            else
            {
                int len = myrootItem.Participants.Length + 1;
                bookingsBookinbgItemParticipant[] appBook = new bookingsBookinbgItemParticipant[len];
                for (int i = 0; i < myrootItem.Participants.Length; i++)
                {
                    appBook[i] = myrootItem.Participants[i];
                }
                appBook[myrootItem.Participants.Length] = part;
                myrootItem.Participants = appBook;
            }
            if (isInvoiceReceiver) bookingMaster = AddInvoiceReceiverOfBookigItems(bookingMaster, part, teil.Session);
            return bookingMaster;
        }

        /// <summary>
        /// Builds the invoice receiver from an already built participant and replaces any previous
        /// InvoiceReceiverData. It requires participObj.address and ContactCollection to be
        /// non-null, and the participant builders in this file set both on every path.
        /// </summary>
        public static bookings AddInvoiceReceiverOfBookigItems(bookings bookingMaster, bookingsBookinbgItemParticipant participObj, DevExpress.Xpo.Session session)
        {
            var app = new bookingsInvoiceReceiverData();
            app.Anrede = participObj.Anrede;
            // Title, organisation, Zusatz, customer number and occupation are copied as they
            // stand. The participant builders in this file do not fill these fields, so they pass
            // on whatever the participant object holds.
            app.VorgestellterTitel = participObj.VorgestellterTitel;
            app.Vorname = participObj.Vorname;
            app.Nachname = participObj.Nachname;
            app.Geburtsdatum = participObj.Geburtsdatum;
            app.Tnid = participObj.Tnid;
            app.KnownUser = participObj.KnownUser;
            app.OrganisationName = participObj.OrganisationName;
            app.Zusatz = participObj.Zusatz;
            app.Kundennummer = participObj.Kundennummer;
            app.Beruf = participObj.Beruf;
            // For a known user, the record is reloaded by Tnid in the given session to find the
            // contact person. That is the company contact's DisplayName when AnsprechpartnerFirma
            // is set, otherwise the person's own DisplayName. If no record is found,
            // Ansprechpartner is left unset.
            if (participObj.KnownUser)
            {
                var teil = K3Daten.dbLookUp.getTeilnehmerByRepID(participObj.Tnid, session);
                if (teil != null && teil.AnsprechpartnerFirma != null)
                {
                    app.Ansprechpartner = teil.AnsprechpartnerFirma.DisplayName;
                }
                else if (teil != null)
                {
                    app.Ansprechpartner = teil.DisplayName;
                }
            }

            var add = new bookingsInvoiceReceiverDataAddress();
            add.PLZ = participObj.address.PLZ;
            add.Wohnort = participObj.address.Wohnort;
            add.Landeskennzeichen = participObj.address.Landeskennzeichen;
            add.Strasse = participObj.address.Strasse;
            add.Hausnummer = participObj.address.Hausnummer;
            add.Zusatz = participObj.address.Zusatz;
            app.address = add;

            // Contacts are copied one to one in the same order, including ID. The builders here do
            // not set a contact ID, so that field carries whatever the participant contact holds.
            int max = participObj.ContactCollection.Length;
            var arContact = new bookingsInvoiceReceiverDataContact[max];
            for (int i = 0; i < max; i++)
            {
                bookingsBookinbgItemParticipantContact cnt = participObj.ContactCollection[i];
                arContact[i] = new bookingsInvoiceReceiverDataContact();
                arContact[i].ID = cnt.ID;
                arContact[i].type = cnt.type;
                arContact[i].content = cnt.content;
            }
            app.ContactCollection = arContact;
            bookingMaster.InvoiceReceiverData = app;
            return bookingMaster;
        }

        /// <summary>
        /// Builds the invoice receiver directly from a stored record and always marks it as a known
        /// user. Fields the record does not supply (Zusatz, Kundennummer, Beruf and the address
        /// Zusatz) are set to empty strings rather than left null.
        /// </summary>
        public static bookings AddInvoiceReceiverOfBookigItems(bookings bookingMaster, tblTeilnehmer participObj)
        {
            var app = new bookingsInvoiceReceiverData();
            app.Anrede = participObj.Anrede;
            app.VorgestellterTitel = participObj.Titels;
            app.Vorname = participObj.Vorname;
            app.Nachname = participObj.Nachname;
            // Birthday.ToString() uses the culture-dependent default date-and-time format, which
            // differs from the ToShortDateString used for participants.
            app.Geburtsdatum = participObj.Birthday.ToString();
            app.Tnid = participObj.repGuid;
            app.KnownUser = true;
            app.OrganisationName = participObj.OrganisationName;
            app.Zusatz = string.Empty;
            app.Kundennummer = string.Empty;
            app.Beruf = string.Empty;
            var add = new bookingsInvoiceReceiverDataAddress();
            add.PLZ = participObj.getPLZ;
            add.Wohnort = participObj.getCity;
            add.Landeskennzeichen = participObj.getCountryCode;
            add.Strasse = participObj.getStreetName;
            add.Hausnummer = participObj.getHausnummer;
            add.Zusatz = string.Empty;
            app.address = add;

            // Unlike the participant-based overload, every configured contact type gets an entry:
            // the array is sized by the type count, and a type without stored data gets empty
            // content. For example, with three configured types and only an email stored, the
            // result has three entries, two of them empty. Each ID comes from the type definition.
            var art = GetKontaktArt(BookingFormatHelper.RootPath);
            int max = art.Count;
            var arr = new bookingsInvoiceReceiverDataContact[max];
            // i advances once per type in both branches, so every slot in arr is filled.
            int i = 0;
            foreach (var a in art)
            {
                var contact = participObj.TeilnehmerKontaktDetails.Where(c => c.methodName == a.Type).Select(c => c.itemContent).FirstOrDefault();
                if (contact != null)
                {
                    var cnt = new bookingsInvoiceReceiverDataContact();
                    cnt.ID = a.ID.ToString();
                    cnt.type = a.Type;
                    cnt.content = contact;
                    arr[i] = cnt;
                }
                else
                {
                    var cnt = new bookingsInvoiceReceiverDataContact();
                    cnt.ID = a.ID.ToString();
                    cnt.type = a.Type;
                    cnt.content = String.Empty;
                    arr[i] = cnt;
                }
                i++;
            }
            app.ContactCollection = arr;
            bookingMaster.InvoiceReceiverData = app;
            return bookingMaster;
        }

        /// <summary>
        /// Variant for bookings that may have a parent. With hasParent, the personal data come from
        /// invRecData, which must then be non-null. The address also comes from invRecData when it
        /// has one, otherwise from the participant. Without a parent, everything comes from
        /// participObj.
        /// </summary>
        public static bookings AddInvoiceReceiverOfBookigItems(bookings bookingMaster, bookingsBookinbgItemParticipant participObj, bool hasParent, 
            bookingsInvoiceReceiverData invRecData)
        {
            var recReceiver = new bookingsInvoiceReceiverData();
            if (hasParent)
            {
                recReceiver.Anrede = invRecData.Anrede;
                recReceiver.VorgestellterTitel = invRecData.VorgestellterTitel;
                recReceiver.Vorname = invRecData.Vorname;
                recReceiver.Nachname = invRecData.Nachname;
                recReceiver.OrganisationName = invRecData.OrganisationName;
                recReceiver.Zusatz = invRecData.Zusatz;
                recReceiver.Geburtsdatum = invRecData.Geburtsdatum;
                recReceiver.Tnid = invRecData.Tnid;
                recReceiver.KnownUser = invRecData.KnownUser;
                recReceiver.Kundennummer = invRecData.Kundennummer;
                recReceiver.Beruf = invRecData.Beruf;
                if (invRecData.address != null)
                {
                    recReceiver.address = new bookingsInvoiceReceiverDataAddress
                    {
                        PLZ = invRecData.address.PLZ,
                        Wohnort = invRecData.address.Wohnort,
                        Landeskennzeichen = invRecData.address.Landeskennzeichen,
                        Strasse = invRecData.address.Strasse,
                        Hausnummer = invRecData.address.Hausnummer,
                        Zusatz = invRecData.address.Zusatz
                    };
                }
                else
                    recReceiver.address = new bookingsInvoiceReceiverDataAddress
                    {
                        PLZ = participObj.address.PLZ,
                        Wohnort = participObj.address.Wohnort,
                        Landeskennzeichen = participObj.address.Landeskennzeichen,
                        Strasse = participObj.address.Strasse,
                        Hausnummer = participObj.address.Hausnummer,
                        Zusatz = participObj.address.Zusatz
                    };
            }
            else
            {
                recReceiver.Anrede = participObj.Anrede;
                recReceiver.VorgestellterTitel = participObj.VorgestellterTitel;
                recReceiver.Vorname = participObj.Vorname;
                recReceiver.Nachname = participObj.Nachname;
                recReceiver.OrganisationName = participObj.OrganisationName;
                recReceiver.Zusatz = participObj.Zusatz;
                recReceiver.Geburtsdatum = participObj.Geburtsdatum;
                recReceiver.Tnid = participObj.Tnid;
                recReceiver.KnownUser = participObj.KnownUser;
                recReceiver.Kundennummer = participObj.Kundennummer;
                recReceiver.Beruf = participObj.Beruf;
                recReceiver.address = new bookingsInvoiceReceiverDataAddress
                {
                    PLZ = participObj.address.PLZ,
                    Wohnort = participObj.address.Wohnort,
                    Landeskennzeichen = participObj.address.Landeskennzeichen,
                    Strasse = participObj.address.Strasse,
                    Hausnummer = participObj.address.Hausnummer,
                    Zusatz = participObj.address.Zusatz
                };
            }
            // Contacts always come from participObj, even when hasParent takes the other data from
            // invRecData. ContactCollection must therefore be non-null in both cases.
            int max = participObj.ContactCollection.Length;
            var arr = new bookingsInvoiceReceiverDataContact[max];
            for (int i = 0; i < max; i++)
            {
                bookingsBookinbgItemParticipantContact cnt = participObj.ContactCollection[i];
                arr[i] = new bookingsInvoiceReceiverDataContact { ID = cnt.ID, type = cnt.type, content = cnt.content };
            }
            recReceiver.ContactCollection = arr;
            // Replaces any earlier invoice receiver on the booking rather than merging with it.
            bookingMaster.InvoiceReceiverData = recReceiver;
            return bookingMaster;
        }
    }
}
