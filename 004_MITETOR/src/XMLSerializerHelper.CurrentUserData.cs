/*
 * Turns a stored participant record into the booking XML shapes and adds participants or invoice
 * receivers to an order's cart. Two builders copy name, birthday, id and address into a
 * participant or applicant object. They also gather contact entries by walking the configured
 * contact types and picking matching contact details from the record. The order-level methods
 * change the bookings object, store it under the order id with WriteKursCartItems, and return the
 * copy read back by ReadKursCartItems. Callers must keep working with that returned object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using K3Daten;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Xpo;

namespace MITETOR
{
    public partial class XMLSerializerHelper
    {
        /// <summary>
        /// Builds a participant entry from a stored participant and marks it as a known user, with
        /// Tnid taken from the record's repGuid. Contacts follow the order of the configured
        /// contact types, and each type adds at most one entry.
        /// </summary>
        public static BookingFormatXML.bookingsBookinbgItemParticipant GetCurrentUserDataAsParticipant(tblTeilnehmer teil)
        {
            BookingFormatXML.bookingsBookinbgItemParticipant returnValue = new BookingFormatXML.bookingsBookinbgItemParticipant();
            returnValue.Anrede = teil.Anrede;
            // Company records carry only the organisation name, and persons carry only first and
            // last name, so the other fields stay at their defaults.
            if (teil.isFirmenEintrag)
                returnValue.OrganisationName = teil.OrganisationName;
            else
            {
                returnValue.Vorname = teil.Vorname;
                returnValue.Nachname = teil.Nachname;
            }

            // The birthday is written as text from ToShortDateString, so its format follows the
            // current culture's short date pattern.
            returnValue.Geburtsdatum = teil.Birthday.ToShortDateString();
            returnValue.Tnid = teil.repGuid.ToString();
            returnValue.KnownUser = true;

            BookingFormatXML.bookingsBookinbgItemParticipantAddress addr = new BookingFormatXML.bookingsBookinbgItemParticipantAddress();
            // Unlike the applicant builder, the address comes from the record's own get accessors
            // and not from its address list.
            addr.PLZ = teil.getPLZ;
            addr.Wohnort = teil.getCity;
            addr.Landeskennzeichen = teil.getCountryCode;
            addr.Strasse = teil.getStreetName;
            addr.Hausnummer = teil.getHausnummer;
            returnValue.address = addr;

            // Gathered in a list first because the result count is not known until every
            // configured type has been checked.
            List<BookingFormatXML.bookingsBookinbgItemParticipantContact> tl = new List<BookingFormatXML.bookingsBookinbgItemParticipantContact>();

            // Each configured type decides the output type name. The stored detail only supplies
            // content and ID.
            List<BookingKontaktTypes> kontaktArt = GetKontaktArt(BookingFormatHelper.RootPath);

            foreach (BookingKontaktTypes str in kontaktArt)
            { 
                // The configured type is matched against the comparison groups in this order:
                // e-mails, mobile phone, phone, then business phone. The first group that holds
                // the type wins.
                if (globaleWerte.Instance().vergleichsListeEmails.Contains(str.Type))
                {
                    // Takes the first contact detail whose methodName is in the same group,
                    // whatever its exact name. Two configured types from one group therefore both
                    // receive that same first detail, each under its own type name.
                    tblContactDetails cd = teil.TeilnehmerKontaktDetails.Where(c => globaleWerte.Instance().vergleichsListeEmails.Contains(c.methodName)).FirstOrDefault();
                    if (cd != null)
                    {
                        BookingFormatXML.bookingsBookinbgItemParticipantContact bici = new BookingFormatXML.bookingsBookinbgItemParticipantContact();
                        bici.type = str.Type;
                        bici.content = cd.itemContent;
                        bici.ID = cd.repGuid.ToString();
                        tl.Add(bici);
                    }
                }
                else if (globaleWerte.Instance().vergleichsListenMobilTelefon.Contains(str.Type))
                {
                    // Same group lookup as for e-mails, using the mobile phone comparison list.
                    tblContactDetails cd = teil.TeilnehmerKontaktDetails.Where(c => globaleWerte.Instance().vergleichsListenMobilTelefon.Contains(c.methodName)).FirstOrDefault();
                    if (cd != null)
                    {
                        BookingFormatXML.bookingsBookinbgItemParticipantContact bici = new BookingFormatXML.bookingsBookinbgItemParticipantContact();
                        bici.type = str.Type;
                        bici.content = cd.itemContent;
                        bici.ID = cd.repGuid.ToString();
                        tl.Add(bici);
                    }
                }
                else if (globaleWerte.Instance().vergleichsListenTelefon.Contains(str.Type))
                {
                    // Same group lookup, using the plain phone comparison list.
                    tblContactDetails cd = teil.TeilnehmerKontaktDetails.Where(c => globaleWerte.Instance().vergleichsListenTelefon.Contains(c.methodName)).FirstOrDefault();
                    if (cd != null)
                    {
                        BookingFormatXML.bookingsBookinbgItemParticipantContact bici = new BookingFormatXML.bookingsBookinbgItemParticipantContact();
                        bici.type = str.Type;
                        bici.content = cd.itemContent;
                        bici.ID = cd.repGuid.ToString();
                        tl.Add(bici);
                    }
                }
                else if (globaleWerte.Instance().vergleichsListenTelefonBusiness.Contains(str.Type))
                {
                    // Same group lookup, using the business phone comparison list.
                    tblContactDetails cd = teil.TeilnehmerKontaktDetails.Where(c => globaleWerte.Instance().vergleichsListenTelefonBusiness.Contains(c.methodName)).FirstOrDefault();
                    if (cd != null)
                    {
                        BookingFormatXML.bookingsBookinbgItemParticipantContact bici = new BookingFormatXML.bookingsBookinbgItemParticipantContact();
                        bici.type = str.Type;
                        bici.content = cd.itemContent;
                        bici.ID = cd.repGuid.ToString();
                        tl.Add(bici);
                    }
                }
                else
                {
                    // Types outside every group need an exact methodName match. A missing detail
                    // simply adds nothing.
                    tblContactDetails cd = teil.TeilnehmerKontaktDetails.Where(c => c.methodName == str.Type).FirstOrDefault();
                    if (cd != null)
                    {
                        BookingFormatXML.bookingsBookinbgItemParticipantContact bici = new BookingFormatXML.bookingsBookinbgItemParticipantContact();
                        bici.type = str.Type;
                        bici.content = cd.itemContent;
                        bici.ID = cd.repGuid.ToString();
                        tl.Add(bici);
                    }
                }          
            }
             
            // Copies the list into an array of the same length, keeping the order, because
            // ContactCollection is an array. With no matches this yields an empty array, not null.
            int count =tl.Count;
            BookingFormatXML.bookingsBookinbgItemParticipantContact[] basLines = new BookingFormatXML.bookingsBookinbgItemParticipantContact[count];
            for (int i = 0; i < count; i++)
            {
                basLines[i] = tl[i];
            }

            returnValue.ContactCollection = basLines;
            return returnValue;
        }

        /// <summary>
        /// Builds the applicant block of a booking from a stored participant. It also fills the
        /// title, contact person, company addition and customer number, picks one address from the
        /// address list, and adds extra contact kinds after the standard ones.
        /// </summary>
        public static BookingFormatXML.bookingsApplicantData GetCurrentUserDataAsApplicant(tblTeilnehmer teil)
        {
            BookingFormatXML.bookingsApplicantData returnValue = new BookingFormatXML.bookingsApplicantData();
            returnValue.Anrede = teil.Anrede;
            // As in the participant builder, companies get only the organisation name. Persons
            // also get the title in front of the name.
            if (teil.isFirmenEintrag)
                returnValue.OrganisationName = teil.OrganisationName;
            else
            {
                returnValue.Vorname = teil.Vorname;
                returnValue.Nachname = teil.Nachname;
                returnValue.VorgestellterTitel = teil.Titels;
            }
            // A linked company contact person supplies the contact name. Otherwise the
            // participant's own display name is used.
            if (teil.AnsprechpartnerFirma != null)
                returnValue.Ansprechpartner = teil.AnsprechpartnerFirma.DisplayName;
            else
                returnValue.Ansprechpartner = teil.DisplayName;
            returnValue.Zusatz = teil.FirmenzusatzText;
            returnValue.Kundennummer = teil.ZusatzID;
            returnValue.Geburtsdatum = teil.Birthday.ToShortDateString();
            returnValue.Tnid = teil.repGuid.ToString();
            returnValue.KnownUser = true;

            // get the adress of the user, if there is more then one, select the home address first
            if (teil.TeilnehmerAdresse != null && teil.TeilnehmerAdresse.Count > 0)
            {
                // The first address is the default, and it is only replaced when more than one
                // address exists.
                tblAdresse addr = teil.TeilnehmerAdresse[0];
                if (teil.TeilnehmerAdresse.Count > 1)
                {
                    // Picks the first address whose Adressart is exactly "Wohnort". With a single
                    // address this search is skipped, so that address is used whatever its kind.
                    tblAdresse wohnort = teil.TeilnehmerAdresse.Where(t => t.Adressart == "Wohnort").FirstOrDefault();
                    if (wohnort != null)
                        addr = wohnort;
                }

                BookingFormatXML.bookingsApplicantDataAddress adr = new BookingFormatXML.bookingsApplicantDataAddress();
                adr.PLZ = addr.PLZ;
                adr.Wohnort = addr.Ort;
                adr.Landeskennzeichen = addr.Landeskennzeichen;
                adr.Strasse = addr.Strasse;
                adr.Hausnummer = addr.Hausnummer;
                adr.Zusatz = addr.ZusatzInfo;
                returnValue.address = adr;
            }
            else
            {
                // Without any address an empty address object is still attached, so address is
                // never null in the result.
                BookingFormatXML.bookingsApplicantDataAddress adr = new BookingFormatXML.bookingsApplicantDataAddress();
                returnValue.address = adr;
            }

            // all contacts to user
            List<BookingFormatXML.bookingsApplicantDataContact> tl = new List<BookingFormatXML.bookingsApplicantDataContact>();
            #region all contacts
            // This loop checks for an exact methodName match first and only then falls back to the
            // group lists. The group order here is e-mails, phone, business phone, mobile phone.
            List<BookingKontaktTypes> kontaktArt = GetKontaktArt(BookingFormatHelper.RootPath);

            foreach (BookingKontaktTypes str in kontaktArt)
            {
                // An exact match wins, so a detail named like the configured type is used even
                // when that type also belongs to a group.
                tblContactDetails cd = teil.TeilnehmerKontaktDetails.Where(c => c.methodName == str.Type).FirstOrDefault();
                if (cd != null)
                {
                    BookingFormatXML.bookingsApplicantDataContact bici = new BookingFormatXML.bookingsApplicantDataContact();
                    bici.type = str.Type;
                    bici.content = cd.itemContent;
                    bici.ID = cd.repGuid.ToString();
                    tl.Add(bici);
                }
                else if (globaleWerte.Instance().vergleichsListeEmails.Contains(str.Type))
                {
                    // Fallback for an e-mail type without an exact match: uses the first detail
                    // whose methodName is in the e-mail group.
                    tblContactDetails cd2 = teil.TeilnehmerKontaktDetails.Where(c => globaleWerte.Instance().vergleichsListeEmails.Contains(c.methodName)).FirstOrDefault();
                    if (cd2 != null)
                    {
                        BookingFormatXML.bookingsApplicantDataContact bici = new BookingFormatXML.bookingsApplicantDataContact();
                        bici.type = str.Type;
                        bici.content = cd2.itemContent;
                        bici.ID = cd2.repGuid.ToString();
                        tl.Add(bici);
                    }
                }
                else if (globaleWerte.Instance().vergleichsListenTelefon.Contains(str.Type))
                {
                    // Fallback within the phone group, handled the same way as for e-mails.
                    tblContactDetails cd2 = teil.TeilnehmerKontaktDetails.Where(c => globaleWerte.Instance().vergleichsListenTelefon.Contains(c.methodName)).FirstOrDefault();
                    if (cd2 != null)
                    {
                        BookingFormatXML.bookingsApplicantDataContact bici = new BookingFormatXML.bookingsApplicantDataContact();
                        bici.type = str.Type;
                        bici.content = cd2.itemContent;
                        bici.ID = cd2.repGuid.ToString();
                        tl.Add(bici);
                    }
                }
                else if (globaleWerte.Instance().vergleichsListenTelefonBusiness.Contains(str.Type))
                {
                    // Fallback within the business phone group.
                    tblContactDetails cd2 = teil.TeilnehmerKontaktDetails.Where(c => globaleWerte.Instance().vergleichsListenTelefonBusiness.Contains(c.methodName)).FirstOrDefault();
                    if (cd2 != null)
                    {
                        BookingFormatXML.bookingsApplicantDataContact bici = new BookingFormatXML.bookingsApplicantDataContact();
                        bici.type = str.Type;
                        bici.content = cd2.itemContent;
                        bici.ID = cd2.repGuid.ToString();
                        tl.Add(bici);
                    }
                }
                else if (globaleWerte.Instance().vergleichsListenMobilTelefon.Contains(str.Type))
                {
                    // Fallback within the mobile phone group.
                    tblContactDetails cd2 = teil.TeilnehmerKontaktDetails.Where(c => globaleWerte.Instance().vergleichsListenMobilTelefon.Contains(c.methodName)).FirstOrDefault();
                    if (cd2 != null)
                    {
                        BookingFormatXML.bookingsApplicantDataContact bici = new BookingFormatXML.bookingsApplicantDataContact();
                        bici.type = str.Type;
                        bici.content = cd2.itemContent;
                        bici.ID = cd2.repGuid.ToString();
                        tl.Add(bici);
                    }
                }
                else
                {
                    // A configured type with an empty name produces no entry.
                    if (String.IsNullOrEmpty(str.Type))
                        continue;

                    tblContactDetails cd2 = teil.TeilnehmerKontaktDetails.Where(c => c.methodName == str.Type).FirstOrDefault();
                    if (cd2 != null)
                    {
                        BookingFormatXML.bookingsApplicantDataContact bici = new BookingFormatXML.bookingsApplicantDataContact();
                        bici.type = str.Type;
                        bici.content = cd2.itemContent;
                        bici.ID = cd2.repGuid.ToString();
                        tl.Add(bici);
                    }
                }
            }
            // Add all descriptions that are not usual contact informations , the admin could add new contact informations
            List<KontaktInfos> adrLst = GetExtendedKontaktInformations(BookingFormatHelper.RootPath);
            foreach (KontaktInfos adr in adrLst)
            {
                // Entries without a Method are skipped, because Method becomes the output type.
                if (!String.IsNullOrEmpty(adr.Method))
                {
                    // A detail matches when its methodName equals either the entry's Method or its
                    // Name. Only the first match is taken, and it is written under the Method
                    // value.
                    tblContactDetails cd = teil.TeilnehmerKontaktDetails.Where(c => c.methodName == adr.Method || c.methodName == adr.Name).FirstOrDefault();
                    if (cd != null)
                    {
                        BookingFormatXML.bookingsApplicantDataContact bici = new BookingFormatXML.bookingsApplicantDataContact();
                        bici.type = adr.Method;
                        bici.content = cd.itemContent;
                        bici.ID = cd.repGuid.ToString();
                        tl.Add(bici);
                    }
                }
            }
            #endregion

            // Now convert over to array
            int count = tl.Count;
            // Converts the collected list to the array that ContactCollection expects, keeping the
            // order: standard types first, then extended ones.
            BookingFormatXML.bookingsApplicantDataContact[] basLines = new BookingFormatXML.bookingsApplicantDataContact[count];
            for (int i = 0; i < count; i++)
            {
                basLines[i] = tl[i];
            }

            returnValue.ContactCollection = basLines;
            return returnValue;
        }


        /// <summary>
        /// Applies the invoice receiver through the overload that takes the session, then saves the
        /// cart under OrderID. It returns the object read back from storage, not the one passed in.
        /// </summary>
        public static BookingFormatXML.bookings AddInvoiceReceiver(BookingFormatXML.bookings bookingMaster, BookingFormatXML.bookingsBookinbgItemParticipant userData, String OrderID, Session ses)
        {
            bookingMaster = AddInvoiceReceiverOfBookigItems(bookingMaster, userData, ses);
            WriteKursCartItems(bookingMaster, OrderID, ses, false);
            bookingMaster = ReadKursCartItems(OrderID, ses);
            return bookingMaster;
        }
        /// <summary>
        /// Variant that passes the parent flag and ready-made invoice receiver data, then saves the
        /// cart and reloads it the same way.
        /// </summary>
        public static BookingFormatXML.bookings AddInvoiceReceiver(BookingFormatXML.bookings bookingMaster, BookingFormatXML.bookingsBookinbgItemParticipant userData, String OrderID, bool hasParent, BookingFormatXML.bookingsInvoiceReceiverData invRecData, Session ses)
        {
            bookingMaster = AddInvoiceReceiverOfBookigItems(bookingMaster, userData, hasParent, invRecData);
            WriteKursCartItems(bookingMaster, OrderID, ses, false);
            bookingMaster = ReadKursCartItems(OrderID, ses);
            return bookingMaster;
        }
        /// <summary>
        /// Variant that also passes the parent contact flag. Saving and reloading work as in the
        /// other overloads.
        /// </summary>
        public static BookingFormatXML.bookings AddInvoiceReceiver(BookingFormatXML.bookings bookingMaster, BookingFormatXML.bookingsBookinbgItemParticipant userData, String OrderID, bool hasParent, bool hasParentKontakt, BookingFormatXML.bookingsInvoiceReceiverData invRecData, Session ses)
        {
            bookingMaster = AddInvoiceReceiverOfBookigItems(bookingMaster, userData, hasParent, invRecData, hasParentKontakt);
            WriteKursCartItems(bookingMaster, OrderID, ses, false);
            bookingMaster = ReadKursCartItems(OrderID, ses);
            return bookingMaster;
        }
        /// <summary>
        /// Adds one participant to every booking item of the cart. Each item is saved and reloaded
        /// right after the participant is placed in it. Course items whose pool has an age range
        /// skip participants outside that range. Product and tariff items take their per-product
        /// extra prices. The returned object is the last one read back from storage.
        /// </summary>
        public static BookingFormatXML.bookings AddParticipantToAllItem(BookingFormatXML.bookings bookingMaster, BookingFormatXML.bookingsBookinbgItemParticipant userData, String OrderID, Boolean checkWithAge, Session ses)
        {
            // Marks the participant as not yet processed before it is placed anywhere.
            userData.IsProcessedByBooking = false;
            bool dynExtFilled = false;
            // The bound is checked against bookingMaster, which is replaced after each saved item,
            // so later rounds read the reloaded items.
            for (int i=0;i<bookingMaster.BookingItems.Length;i++)
            {
                bool ok = true;
                // ptiData points to the same object as userData, so every field set below also
                // changes userData and carries into later items unless it is set again.
                BookingFormatXML.bookingsBookinbgItemParticipant ptiData = userData;

                // The item kind decides where extra prices come from: product, tariff, or course
                // (the final else).
                if (bookingMaster.BookingItems[i].isProductItem)
                {
                    // The item Guid must parse as a Guid, or Guid.Parse throws. The product found
                    // is used without a null check.
                    tblProducts pr = dbLookUp.getProductByID(Guid.Parse(bookingMaster.BookingItems[i].Guid), ses);
                    if (!String.IsNullOrEmpty(pr.AdditionalPricesPerProduct))
                    {
                        ptiData.AdditionalPricesPerProduct = pr.AdditionalPricesPerProduct;
                    }
                    else
                    {
                        ptiData.AdditionalPricesPerProduct = null;
                    }
                }
                else if (bookingMaster.BookingItems[i].isTarifItem)
                {
                    // Tariff items look up the membership by the item's Guid string and copy its
                    // per-product prices, or clear them.
                    tblMitgliedschaft pr = dbLookUp.getMitgliedschaftByRepID(bookingMaster.BookingItems[i].Guid, ses);
                    if (!String.IsNullOrEmpty(pr.AdditionalPricesPerProduct))
                    {
                        ptiData.AdditionalPricesPerProduct = pr.AdditionalPricesPerProduct;
                    }
                    else
                    {
                        ptiData.AdditionalPricesPerProduct = null;
                    }
                }
                else 
                {
                    // check age
                    tblKursPool pl = dbLookUp.getKursPoolByRepID(bookingMaster.BookingItems[i].GuidKursPool, ses);
                    // The age check runs only when the pool exists and both limits are above zero.
                    // A limit of 0 on either side lets every participant through.
                    if (pl != null && pl.LowerAgeRestriction > 0 && pl.UpperAgeRestriction > 0)
                    {
                        ok = false;
                        // The participant is looked up again by Tnid for the current age. If the
                        // record is not found, ok stays false and the item is skipped.
                        tblTeilnehmer teiX = dbLookUp.getTeilnehmerByRepID(userData.Tnid, ses);
                        if (teiX != null)
                        {
                            String alterX = teiX.AktuellesAlter;
                            // An age of "k.A." cannot be compared, so such participants are
                            // excluded from age-limited pools.
                            if (alterX != "k.A.")
                            {
                                // Any other age text must be numeric, or Convert.ToInt32 throws
                                // and stops the whole loop.
                                int alterAsInt = Convert.ToInt32(alterX);
                                // Both limits are inclusive. With limits 6 and 12, ages 6 and 12
                                // pass and age 13 fails.
                                if (alterAsInt >= pl.LowerAgeRestriction)
                                {
                                    if (alterAsInt <= pl.UpperAgeRestriction)
                                    {
                                        ok = true;
                                    }                                 
                                }
                            }
                        }

                    }

                    // Course items carry no per-product prices. A rejected participant only clears
                    // the local reference, and userData itself is left as it is.
                    if (ok)
                        ptiData.AdditionalPricesPerProduct = null;
                    else ptiData = null;
                }


                // Everything below runs only for items that accept the participant, including the
                // save and reload at the end.
                if (ok)
               {

                    // check extrakosten
                    // if the participant has no extra costs yet, take them from the kurs
                    if (ptiData.ExtraCostenData == null || ptiData.ExtraCostenData.Length == 0)
                    {// then add entries
                        // Only course items take extra costs. Every other kind clears them.
                        if (bookingMaster.BookingItems[i].isKursItem)
                        {
                            tblKursTimelineMainEntry tml = dbLookUp.getMaintimelineByGuid(bookingMaster.BookingItems[i].Guid, ses);
                            // Skips a missing timeline entry, an empty table, and an empty
                            // serialized table ("<DocumentElement />"), clearing the participant's
                            // extra costs in each case.
                            if (tml != null && !String.IsNullOrEmpty(tml.ExtraKostenTabelle) && tml.ExtraKostenTabelle != "<DocumentElement />")
                            {
                                // Parses the stored table text into rows. If parsing gives null or
                                // no rows, the extra costs stay as they were: null or empty here.
                                DocumentElementExtraKosten kostenTml = Helpers.getExtrakostenFromSTring(tml.ExtraKostenTabelle);
                                if (kostenTml != null && kostenTml.ExtraKostenTabelle.Length > 0)
                                {
                                    // One output row per stored row, copied field by field in the
                                    // same order, including the selected flag and anzahlMinus1.
                                    BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten[] bteca = new BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten[kostenTml.ExtraKostenTabelle.Length];
                                    int i2 = 0;
                                    foreach (DocumentElementExtraKostenExtraKostenTabelle dekt in kostenTml.ExtraKostenTabelle)
                                    {
                                        BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten bpc = new BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten();
                                        bpc.Beschreibung = dekt.Beschreibung;
                                        bpc.KostenJeEinheit = dekt.KostenJeEinheit;
                                        bpc.BruttoKosten = dekt.BruttoKosten;
                                        bpc.Umsatzsteuer = dekt.Umsatzsteuer;
                                        bpc.Gesamtkosten = dekt.Gesamtkosten;
                                        bpc.AnzahlEinheiten = dekt.AnzahlEinheiten;
                                        bpc.NettoGesamtPreis = dekt.NettoGesamtPreis;
                                        bpc.Selected = dekt.Selected;
                                        bpc.anzahlMinus1 = dekt.anzahlMinus1;
                                        bteca[i2] = bpc;
                                        i2++;
                                    }
                                    ptiData.ExtraCostenData = bteca;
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
                    {// otherwise delete the entries if it is not a kurs, for a kurs reload them
                        // The participant already has extra costs from an earlier item or an
                        // earlier call. Non-course items drop them.
                        if (!bookingMaster.BookingItems[i].isKursItem)
                        {
                            ptiData.ExtraCostenData = null;
                        }
                        else
                        {
                            // Course items reload the costs from their own timeline entry, so an
                            // earlier item's costs are not kept.
                            tblKursTimelineMainEntry tml = dbLookUp.getMaintimelineByGuid(bookingMaster.BookingItems[i].Guid, ses);
                            if (tml != null && !String.IsNullOrEmpty(tml.ExtraKostenTabelle) && tml.ExtraKostenTabelle != "<DocumentElement />")
                            {
                                DocumentElementExtraKosten kostenTml = Helpers.getExtrakostenFromSTring(tml.ExtraKostenTabelle);
                                // If the stored table parses to nothing, the earlier costs are
                                // kept here, unlike the missing-table case, which clears them.
                                if (kostenTml != null && kostenTml.ExtraKostenTabelle.Length > 0)
                                {
                                    BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten[] bteca = new BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten[kostenTml.ExtraKostenTabelle.Length];
                                    int i2 = 0;
                                    foreach (DocumentElementExtraKostenExtraKostenTabelle dekt in kostenTml.ExtraKostenTabelle)
                                    {
                                        BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten bpc = new BookingFormatXML.bookingsBookinbgItemParticipantExtraCosten();
                                        bpc.Beschreibung = dekt.Beschreibung;
                                        bpc.KostenJeEinheit = dekt.KostenJeEinheit;
                                        bpc.BruttoKosten = dekt.BruttoKosten;
                                        bpc.Umsatzsteuer = dekt.Umsatzsteuer;
                                        bpc.Gesamtkosten = dekt.Gesamtkosten;
                                        bpc.AnzahlEinheiten = dekt.AnzahlEinheiten;
                                        bpc.NettoGesamtPreis = dekt.NettoGesamtPreis;
                                        bpc.Selected = dekt.Selected;
                                        bpc.anzahlMinus1 = dekt.anzahlMinus1;
                                        bteca[i2] = bpc;
                                        i2++;
                                    }
                                    ptiData.ExtraCostenData = bteca;
                                }
                            }
                            else
                            {
                                ptiData.ExtraCostenData = null;
                            }
                        }
                    }


                    // Custom data extensions are built from each item's course pool once they have
                    // been filled here, so a later item does not keep an earlier item's extensions.
                    if (ptiData.DynamicExtensions == null || dynExtFilled)
                    {
                        // Once set, the flag makes every later accepted item rebuild the
                        // extensions. If the participant arrives with extensions already set, they
                        // are kept for all items.
                        dynExtFilled = true;
                        // Pool of the current item, looked up by GuidKursPool as in the age check.
                        tblKursPool pl = dbLookUp.getKursPoolByRepID(bookingMaster.BookingItems[i].GuidKursPool, ses);
                        BookingFormatXML.bookingsBookinbgItemParticipantDynamicExtension[] pDE = null;
                        // A missing pool or missing price information leaves pDE null, which
                        // clears the extensions.
                        if (pl != null && pl.additionalPriceInformation != null)
                        {
                            BindingList<CustomDataExtensions> blCDE = pl.getAdditionalPrices(pl.additionalPriceInformation).CustomDataExtension;
                            if (blCDE != null && blCDE.Count > 0)
                            {
                                pDE = GetParticipantCustomData(blCDE);
                            }
                        }
                        // Always overwrites the extensions on the shared participant object, null
                        // included.
                        ptiData.DynamicExtensions = pDE;
                    }

                    // add the participant to the item or replace the entry with the same id
                    if (bookingMaster.BookingItems[i].Participants == null)
                    {
                        // An item without participants gets a one-element array holding this
                        // participant.
                        bookingMaster.BookingItems[i].Participants = new BookingFormatXML.bookingsBookinbgItemParticipant[] { ptiData };
                    }
                    else
                    {
                        // Participants are matched by Tnid. A new Tnid is appended, and a known
                        // one is replaced in place.
                        bool chk = Array.Exists(bookingMaster.BookingItems[i].Participants, element => element.Tnid == ptiData.Tnid);
                        if (!chk)
                        {
                            // Appends by copying into an array one longer. For 2 existing
                            // participants, base2 has 3 slots and the new one goes into index 2.
                            int n2 = bookingMaster.BookingItems[i].Participants.Length + 1;
                            BookingFormatXML.bookingsBookinbgItemParticipant[] base2 = new BookingFormatXML.bookingsBookinbgItemParticipant[n2];
                            for (int i2 = 0; i2 < bookingMaster.BookingItems[i].Participants.Length; i2++)
                            {
                                base2[i2] = bookingMaster.BookingItems[i].Participants[i2];
                            }
                            base2[bookingMaster.BookingItems[i].Participants.Length] = ptiData;
                            bookingMaster.BookingItems[i].Participants = base2;
                        }
                        else
                        {
                            // Builds an array of the same length. Every entry with the same Tnid
                            // is replaced by ptiData, and all others are copied unchanged.
                            int n2 = bookingMaster.BookingItems[i].Participants.Length;
                            BookingFormatXML.bookingsBookinbgItemParticipant[] base2 = new BookingFormatXML.bookingsBookinbgItemParticipant[n2];
                            for (int i2 = 0; i2 < bookingMaster.BookingItems[i].Participants.Length; i2++)
                            {
                                if (bookingMaster.BookingItems[i].Participants[i2].Tnid == ptiData.Tnid)
                                {
                                    base2[i2] = ptiData;
                                }
                                else
                                {
                                    base2[i2] = bookingMaster.BookingItems[i].Participants[i2];
                                }
                            }
                            bookingMaster.BookingItems[i].Participants = base2;
                        }
                    }
                    // Saves the cart after each accepted item, then reads it back. Later items and
                    // the return value use the reloaded bookings.
                    WriteKursCartItems(bookingMaster, OrderID, ses, false);
                    bookingMaster = ReadKursCartItems(OrderID, ses);
                    // Clears only the local reference. The next round starts again from userData.
                    ptiData = null;
                }
            }
            // Returns the last reloaded cart, or the object passed in unchanged if no item
            // accepted the participant or there were no items.
            return bookingMaster;
        }


    }
}
