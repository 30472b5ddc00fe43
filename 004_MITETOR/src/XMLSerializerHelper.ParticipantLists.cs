/*
 * Turns participant records into the participant and invoice-receiver objects of the booking
 * format. Two GetParticipantList overloads choose candidate persons from the customer's rights
 * flags, drop anyone already enrolled in the requested item, and map the rest to participant
 * objects. The other list methods merge, deduplicate or filter participant lists that already
 * exist. GetCurrentUserData builds invoice-receiver data for one person, including a chosen
 * address and contact entries matched against configured contact types. The methods share no
 * state; they read only their arguments and global configuration.
 */
using static MITETOR.BookingFormatXML;
using DevExpress.Xpo;
using K3Daten;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MITETOR
{
    public partial class XMLSerializerHelper
    {
        /// <summary>
        /// Branch order decides the candidates. If group booking is allowed and the person has a
        /// group guid, all other group members are used. Otherwise self-usage or approval rights
        /// give the person alone, and plain add-persons rights give the persons whose
        /// ReferenceRepGuid points at this person. Example: BookingForSelfUsage=false,
        /// AddPersons=true, GroupIndexRepGuid empty skips the first branch, misses the second and
        /// reaches the third. When no branch applies, the result is an empty list.
        /// </summary>
        public static List<bookingsBookinbgItemParticipant> GetParticipantList(tblTeilnehmer teil, Session ses, string itemID, List<tblTeilnehmer> dataTeil)
        {
            List<bookingsBookinbgItemParticipant> pList = new List<bookingsBookinbgItemParticipant>();
            XPCollection<tblNMKurseTeilnehmer> teilnehmerKurse = new XPCollection<tblNMKurseTeilnehmer>(ses);
            RightsManagementForCustomers rm = teil.getRightsManagement();
            List<tblTeilnehmer> xpDaten = new List<tblTeilnehmer>();
            if (!rm.BookingForSelfUsage && rm.AddPersons && !String.IsNullOrEmpty(teil.GroupIndexRepGuid))
            {
                // Keeps records in the same group but leaves out the record whose own repGuid
                // equals the group guid. Hidden (mystified) records and records without a group
                // guid are excluded, and the result is ordered by surname.
                xpDaten = dataTeil.Where(t => t.GroupIndexRepGuid == teil.GroupIndexRepGuid && t.repGuid != teil.GroupIndexRepGuid && !t.IsMystified && !String.IsNullOrEmpty(t.GroupIndexRepGuid)).OrderBy(t => t.Nachname).ToList();
            }
            else if (rm.BookingForSelfUsage || rm.BookingWithApproval)
            {
                xpDaten.Add(teil);
            }
            else if (!rm.BookingForSelfUsage && rm.AddPersons)
            {
                xpDaten = dataTeil.Where(t => t.ReferenceRepGuid == teil.repGuid && !t.IsMystified && !String.IsNullOrEmpty(t.GroupIndexRepGuid)).ToList();
            }
            if (xpDaten.Count > 0)
            {
                foreach (var dr in xpDaten)
                {
                    // A person counts as already enrolled when an enrollment row links their TNID
                    // to a course whose guid, as a string, equals itemID. Such persons are not
                    // offered again.
                    tblNMKurseTeilnehmer teilnehmerKurs = teilnehmerKurse.Where(c => c.RefIDtblTeilnehmer.TNID == dr.TNID && c.GuidKursAsGUID != null && c.GuidKursAsGUID.ToString() == itemID).FirstOrDefault();
                    if (teilnehmerKurs == null)
                    {
                        // Records with both first name and surname empty are skipped, so nameless
                        // entries never reach the list.
                        if (!String.IsNullOrEmpty(dr.Vorname) || !String.IsNullOrEmpty(dr.Nachname))
                        {
                            bookingsBookinbgItemParticipant dataObj = new bookingsBookinbgItemParticipant();
                            dataObj.Anrede = dr.Anrede;
                            dataObj.Vorname = dr.Vorname;
                            dataObj.Nachname = dr.Nachname;
                            dataObj.Email = dr.getEMail;
                            dataObj.Tnid = dr.repGuid;
                            // ToShortDateString uses the current culture's short date pattern, so
                            // this string's format depends on the thread culture.
                            dataObj.Geburtsdatum = dr.Birthday.ToShortDateString();
                            // Every entry built here comes from a stored record, so KnownUser is
                            // set to true unconditionally.
                            dataObj.KnownUser = true;
                            dataObj.MultiplikatorBeschreibung = dr.MultiplikatorBeschreibung;
                            dataObj.FirstCustomerContactDetails = dr.getFirstCustomerContactDetails;
                            pList.Add(dataObj);
                        }
                    }
                }
            }
            return pList;
        }
        /// <summary>
        /// Segment-based variant of the overload above. Candidates come from relation rows of the
        /// given segment instead of group or reference guids. The rights branch order and the
        /// enrollment and name filtering match the first overload.
        /// </summary>
        public static List<bookingsBookinbgItemParticipant> GetParticipantList(tblTeilnehmer teil, Session ses, string itemID, string segmentID, List<tblTeilnehmer> dataTeil)
        {
            List<bookingsBookinbgItemParticipant> pList = new List<bookingsBookinbgItemParticipant>();
            // This is a LINQ query against the session, so the Where in the loop below builds a
            // separate query for each candidate.
            XPQuery<tblNMKurseTeilnehmer> teilnehmerKurse = new XPQuery<tblNMKurseTeilnehmer>(ses);
            RightsManagementForCustomers rm = teil.getRightsManagement();
            List<tblTeilnehmer> xpDaten = new List<tblTeilnehmer>();
            // The first branch applies only when the person is their own group head (GroupIndex
            // equals TNID). The third branch runs the same relation query for persons with add
            // rights who are not group head.
            if (!rm.BookingForSelfUsage && rm.AddPersons && teil.GroupIndex == teil.TNID)
            {
                XPCollection<tblTeilnehmerRelations> tblData = new XPCollection<tblTeilnehmerRelations>(ses);
                // Takes relations where the person is either boss or subordinate in this segment,
                // and keeps the subordinate guid of each. When the person is a subordinate, their
                // own guid is therefore among the results.
                List<string> strSegments = tblData.Where(c => (c.RefBossGuid == teil.repGuid || c.RefSubordinateGuid == teil.repGuid) && c.RefSegmentID == segmentID).Select(c => c.RefSubordinateGuid).ToList();
                xpDaten = dataTeil.Where(t => strSegments.Contains(t.repGuid) && !t.IsMystified).OrderBy(t => t.Nachname).ToList();
            }
            else if (rm.BookingForSelfUsage || rm.BookingWithApproval)
            {
                xpDaten.Add(teil);
            }
            else if (!rm.BookingForSelfUsage && rm.AddPersons)
            {
                XPCollection<tblTeilnehmerRelations> tblData = new XPCollection<tblTeilnehmerRelations>(ses);
                List<string> strSegments = tblData.Where(c => (c.RefBossGuid == teil.repGuid || c.RefSubordinateGuid == teil.repGuid) && c.RefSegmentID == segmentID).Select(c => c.RefSubordinateGuid).ToList();
                xpDaten = dataTeil.Where(t => strSegments.Contains(t.repGuid) && !t.IsMystified).OrderBy(t => t.Nachname).ToList();
            }
            if (xpDaten.Count > 0)
            {
                foreach (var dr in xpDaten)
                {
                    tblNMKurseTeilnehmer teilnehmerKurs = teilnehmerKurse.Where(c => c.RefIDtblTeilnehmer.TNID == dr.TNID && c.GuidKursAsGUID != null && c.GuidKursAsGUID.ToString() == itemID).FirstOrDefault();
                    if (teilnehmerKurs == null)
                    {
                        if (!String.IsNullOrEmpty(dr.Vorname) || !String.IsNullOrEmpty(dr.Nachname))
                        {
                            bookingsBookinbgItemParticipant dataObj = new bookingsBookinbgItemParticipant();
                            dataObj.Anrede = dr.Anrede;
                            dataObj.Vorname = dr.Vorname;
                            dataObj.Nachname = dr.Nachname;
                            dataObj.Email = dr.getEMail;
                            dataObj.Tnid = dr.repGuid;
                            dataObj.Geburtsdatum = dr.Birthday.ToShortDateString();
                            dataObj.KnownUser = true;
                            dataObj.MultiplikatorBeschreibung = dr.MultiplikatorBeschreibung;
                            dataObj.FirstCustomerContactDetails = dr.getFirstCustomerContactDetails;
                            pList.Add(dataObj);
                        }
                    }
                }
            }
            return pList;
        }
        /// <summary>
        /// The local list is assigned the caller's pList, so participants are appended to the
        /// passed list itself. The returned reference is that same list.
        /// </summary>
        public static List<bookingsBookinbgItemParticipant> GetParticipantList(List<bookingsBookinbgItemParticipant> pList, bookings bookingObj, string ItemID)
        {
            List<bookingsBookinbgItemParticipant> bookingPartis = new List<bookingsBookinbgItemParticipant>();
            bookingPartis = pList;
            // Takes the participants of the first booking item whose Guid equals ItemID. If no
            // item matches, partis is null and pList comes back unchanged.
            bookingsBookinbgItemParticipant[] partis = bookingObj.BookingItems.Where(p => p.Guid == ItemID).Select(p => p.Participants).FirstOrDefault();
            if (partis != null && partis.Length > 0)
            {
                for (int i = 0; i < partis.Length; i++)
                {
                    bookingsBookinbgItemParticipant p = partis[i];
                    // The check runs against the growing list, so duplicates inside partis are
                    // also dropped. Example: pList [A] and partis [A, B, B] give [A, B].
                    if (!pList.Exists(x => x.Tnid == p.Tnid))
                    {
                        bookingPartis.Add(p);
                    }
                }
            }
            return bookingPartis;
        }
        /// <summary>
        /// Returns a new list of those entries in teilData that have no enrollment in itemID. An
        /// enrollment matches by the person's repGuid as a string and by the course guid reached
        /// through the enrollment's timeline entry. The input list is not modified, and an empty
        /// input gives an empty result.
        /// </summary>
        public static List<bookingsBookinbgItemParticipant> GetBookableParticipantList(List<bookingsBookinbgItemParticipant> teilData, string itemID, List<tblNMKurseTeilnehmer> dataKursTeil)
        {
            List<bookingsBookinbgItemParticipant> xpDaten = new List<bookingsBookinbgItemParticipant>();
            if (teilData.Count > 0)
            {
                foreach (var dr in teilData)
                {
                    tblNMKurseTeilnehmer teilnehmerKurs = dataKursTeil.Where(c => c.RefIDtblTeilnehmer.repGuid.ToString() == dr.Tnid && c.RefIDtblKursTimeline.GuidKursID.GuidKursID.ToString() == itemID).FirstOrDefault();
                    if (teilnehmerKurs == null)
                    {
                        xpDaten.Add(dr);
                    }
                }
            }
            return xpDaten;
        }
        /// <summary>
        /// Copies the participants of the first booking item matching ItemID into a new list,
        /// keeping only the first entry for each Tnid. An unmatched item or a null participant
        /// array gives an empty list.
        /// </summary>
        public static List<bookingsBookinbgItemParticipant> GetParticipantList(bookings bookingObj, string ItemID, bool chkWithName)
        {
            List<bookingsBookinbgItemParticipant> pList = new List<bookingsBookinbgItemParticipant>();
            bookingsBookinbgItemParticipant[] partis = bookingObj.BookingItems.Where(p => p.Guid == ItemID).Select(p => p.Participants).FirstOrDefault();
            if (partis != null && partis.Length > 0)
            {
                for (int i = 0; i < partis.Length; i++)
                {
                    bookingsBookinbgItemParticipant p = partis[i];
                    if (!pList.Exists(x => x.Tnid == p.Tnid))
                    {
                        pList.Add(p);
                    }
                }
            }
            return pList;
        }
        public static BookingFormatXML.bookingsInvoiceReceiverData GetCurrentUserData(tblTeilnehmer teil)
        {
            BookingFormatXML.bookingsInvoiceReceiverData data = new BookingFormatXML.bookingsInvoiceReceiverData();
            data.Anrede = teil.Anrede;
            // Company entries carry only the organisation name, while persons carry first name,
            // surname and title.
            if (teil.isFirmenEintrag)
                data.OrganisationName = teil.OrganisationName;
            else
            {
                data.Vorname = teil.Vorname;
                data.Nachname = teil.Nachname;
                data.VorgestellterTitel = teil.Titels;
            }
            // Prefers the display name of the company contact person and falls back to the entry's
            // own display name.
            if (teil.AnsprechpartnerFirma != null)
                data.Ansprechpartner = teil.AnsprechpartnerFirma.DisplayName;
            else
                data.Ansprechpartner = teil.DisplayName;
            data.Zusatz = teil.FirmenzusatzText;
            data.Kundennummer = teil.ZusatzID;
            data.Geburtsdatum = teil.Birthday.ToShortDateString();
            data.Tnid = teil.repGuid.ToString();
            data.KnownUser = true;
            // With one address it is used as is. With several, the address of type "Wohnort" is
            // taken if present, otherwise the first.
            if (teil.TeilnehmerAdresse != null && teil.TeilnehmerAdresse.Count > 0)
            {
                tblAdresse adressData = teil.TeilnehmerAdresse[0];
                if (teil.TeilnehmerAdresse.Count > 1)
                {
                    tblAdresse adressDataTemp = teil.TeilnehmerAdresse.Where(t => t.Adressart == "Wohnort").FirstOrDefault();
                    if (adressDataTemp != null)
                        adressData = adressDataTemp;
                }
                BookingFormatXML.bookingsInvoiceReceiverDataAddress address = new BookingFormatXML.bookingsInvoiceReceiverDataAddress();
                address.PLZ = adressData.PLZ;
                address.Wohnort = adressData.Ort;
                address.Landeskennzeichen = adressData.Landeskennzeichen;
                address.Strasse = adressData.Strasse;
                address.Hausnummer = adressData.Hausnummer;
                address.Zusatz = adressData.ZusatzInfo;
                data.address = address;
            }
            else
            {
                // With no address an empty address object is still set, so data.address is never
                // null on return.
                BookingFormatXML.bookingsInvoiceReceiverDataAddress address = new BookingFormatXML.bookingsInvoiceReceiverDataAddress();
                data.address = address;
            }
            List<bookingsInvoiceReceiverDataContact> contacts = new List<BookingFormatXML.bookingsInvoiceReceiverDataContact>();
            // For each configured contact type, an exact match on methodName is tried first. If
            // there is none and the type belongs to a category list (email, phone, business phone,
            // mobile), the first detail whose methodName is in that same list is used instead. The
            // contact is still labelled with the configured type. Example: configured type X is in
            // the email list, and the person only has a detail of method Y that is also in that
            // list. The result is a contact of type X with Y's content.
            List<BookingKontaktTypes> availKontakt = GetKontaktArt(BookingFormatHelper.RootPath);
            foreach (BookingKontaktTypes str in availKontakt)
            {
                // Only the first matching detail is taken, so each configured type adds at most
                // one contact in this loop.
                tblContactDetails contactData = teil.TeilnehmerKontaktDetails.Where(c => c.methodName == str.Type).FirstOrDefault();
                if (contactData != null)
                {
                    bookingsInvoiceReceiverDataContact contact = new bookingsInvoiceReceiverDataContact();
                    contact.type = str.Type;
                    contact.content = contactData.itemContent;
                    contact.ID = contactData.repGuid.ToString() ;
                    contacts.Add(contact);
                }
                else if (globaleWerte.Instance().vergleichsListeEmails.Contains(str.Type))
                {
                    tblContactDetails contactData2 = teil.TeilnehmerKontaktDetails.Where(c => globaleWerte.Instance().vergleichsListeEmails.Contains(c.methodName)).FirstOrDefault();
                    if (contactData2 != null)
                    {
                        bookingsInvoiceReceiverDataContact contact = new bookingsInvoiceReceiverDataContact();
                        contact.type = str.Type;
                        contact.content = contactData2.itemContent;
                        contact.ID = contactData2.repGuid.ToString();
                        contacts.Add(contact);
                    }
                }
                else if (globaleWerte.Instance().vergleichsListenTelefon.Contains(str.Type))
                {
                    tblContactDetails contactData2 = teil.TeilnehmerKontaktDetails.Where(c => globaleWerte.Instance().vergleichsListenTelefon.Contains(c.methodName)).FirstOrDefault();
                    if (contactData2 != null)
                    {
                        bookingsInvoiceReceiverDataContact contact = new bookingsInvoiceReceiverDataContact();
                        contact.type = str.Type;
                        contact.content = contactData2.itemContent;
                        contact.ID = contactData2.repGuid.ToString();
                        contacts.Add(contact);
                    }
                }
                else if (globaleWerte.Instance().vergleichsListenTelefonBusiness.Contains(str.Type))
                {
                    tblContactDetails contactData2 = teil.TeilnehmerKontaktDetails.Where(c => globaleWerte.Instance().vergleichsListenTelefonBusiness.Contains(c.methodName)).FirstOrDefault();
                    if (contactData2 != null)
                    {
                        bookingsInvoiceReceiverDataContact contact = new bookingsInvoiceReceiverDataContact();
                        contact.type = str.Type;
                        contact.content = contactData2.itemContent;
                        contact.ID = contactData2.repGuid.ToString();
                        contacts.Add(contact);
                    }
                }
                else if (globaleWerte.Instance().vergleichsListenMobilTelefon.Contains(str.Type))
                {
                    tblContactDetails contactData2 = teil.TeilnehmerKontaktDetails.Where(c => globaleWerte.Instance().vergleichsListenMobilTelefon.Contains(c.methodName)).FirstOrDefault();
                    if (contactData2 != null)
                    {
                        bookingsInvoiceReceiverDataContact contact = new bookingsInvoiceReceiverDataContact();
                        contact.type = str.Type;
                        contact.content = contactData2.itemContent;
                        contact.ID = contactData2.repGuid.ToString();
                        contacts.Add(contact);
                    }
                }
                else if (!String.IsNullOrEmpty(str.Type))
                {
                    tblContactDetails contactData2 = teil.TeilnehmerKontaktDetails.Where(c => c.methodName == str.Type).FirstOrDefault();
                    if (contactData2 != null)
                    {
                        bookingsInvoiceReceiverDataContact contact = new bookingsInvoiceReceiverDataContact();
                        contact.type = str.Type;
                        contact.content = contactData2.itemContent;
                        contact.ID = contactData2.repGuid.ToString();
                        contacts.Add(contact);

                    }
                }
            }
            // Extended entries with an empty Method are skipped. A detail matches on either Method
            // or Name, and the contact type is always set to Method.
            List<KontaktInfos> availKontaktEx = GetExtendedKontaktInformations(BookingFormatHelper.RootPath);
            foreach (KontaktInfos adr in availKontaktEx)
            {
                if (!String.IsNullOrEmpty(adr.Method))
                {
                    tblContactDetails contactData = teil.TeilnehmerKontaktDetails.Where(c => c.methodName == adr.Method || c.methodName == adr.Name).FirstOrDefault();
                    if (contactData != null)
                    {
                        bookingsInvoiceReceiverDataContact contact = new bookingsInvoiceReceiverDataContact();
                        contact.type = adr.Method;
                        contact.content = contactData.itemContent;
                        contact.ID = contactData.repGuid.ToString();
                        contacts.Add(contact);
                    }
                }
            }
            // ContactCollection is an array, so the collected contacts are copied into an array of
            // the same length in list order.
            int cnt = contacts.Count;
            bookingsInvoiceReceiverDataContact[] invDataCont = new bookingsInvoiceReceiverDataContact[cnt];
            for (int i = 0; i < cnt; i++)
            {
                invDataCont[i] = contacts[i];
            }
            data.ContactCollection = invDataCont;
            return data;
        }
    }
}
