/*
 * Builds and edits the sections of a `bookings` object (invoice receiver, applicant, payment
 * information, common extra data and per-participant attachments) and offers a few lookups that
 * support that work. Most `Add…` methods copy values field by field from a booking participant,
 * from parent data, or from a `tblTeilnehmer` database record. They write the result into
 * `bookingMaster` and return that same instance, so callers can chain them.
 * `AddPaymentInformationOfBooking` is the exception: it returns the booking re-read by
 * `ReadKursCartItems`. The remaining helpers remove basket items, find the order id of an open
 * shopping basket, read salutation rows from the shared `DataTableCollections.dtAnrede` table, and
 * list the participants a user may book for according to their rights.
 */
using static MITETOR.BookingFormatXML;
using K3Daten;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MITETOR
{
    public partial class XMLSerializerHelper
    {
        #region Add Data To Main Bookings

        /// <summary>
        /// Fills `InvoiceReceiverData` from one of two sources. When `hasParent` is true, personal
        /// fields come from `invRecData`; otherwise they come from `participObj`. The address and
        /// the contact list are chosen separately from the personal fields, so the three parts can
        /// mix sources. `invRecData` must be non-null whenever `hasParent` or `hasParentKontakt` is
        /// true, because its members are read unguarded.
        /// </summary>
        public static bookings AddInvoiceReceiverOfBookigItems(bookings bookingMaster, bookingsBookinbgItemParticipant participObj, bool hasParent, bookingsInvoiceReceiverData invRecData, bool hasParentKontakt)
        {
            // A new receiver object is built on every call, so any `InvoiceReceiverData` already
            // on `bookingMaster` is replaced, not merged.
            var bookingInvoiceReceiver = new bookingsInvoiceReceiverData();
            if (hasParent)
            {
                bookingInvoiceReceiver.Anrede = invRecData.Anrede;
                bookingInvoiceReceiver.VorgestellterTitel = invRecData.VorgestellterTitel;
                bookingInvoiceReceiver.Vorname = invRecData.Vorname;
                bookingInvoiceReceiver.Nachname = invRecData.Nachname;
                bookingInvoiceReceiver.OrganisationName = invRecData.OrganisationName;
                bookingInvoiceReceiver.Zusatz = invRecData.Zusatz;
                bookingInvoiceReceiver.Geburtsdatum = invRecData.Geburtsdatum;
                bookingInvoiceReceiver.Tnid = invRecData.Tnid;
                bookingInvoiceReceiver.KnownUser = invRecData.KnownUser;
                bookingInvoiceReceiver.Kundennummer = invRecData.Kundennummer;
                bookingInvoiceReceiver.Beruf = invRecData.Beruf;
                // The parent's address wins when present; when `invRecData.address` is null, the
                // participant's address is used. For example, a parent with a name but no address
                // yields the parent's name with the participant's PLZ and street.
                if (invRecData.address != null)
                {
                    bookingInvoiceReceiver.address = new bookingsInvoiceReceiverDataAddress
                    {
                        PLZ = invRecData.address.PLZ,
                        Wohnort = invRecData.address.Wohnort,
                        Landeskennzeichen = invRecData.address.Landeskennzeichen,
                        Strasse = invRecData.address.Strasse,
                        Hausnummer = invRecData.address.Hausnummer,
                        Zusatz = invRecData.address.Zusatz,
                    };
                }
                else
                {
                    bookingInvoiceReceiver.address = new bookingsInvoiceReceiverDataAddress
                    {
                        PLZ = participObj.address.PLZ,
                        Wohnort = participObj.address.Wohnort,
                        Landeskennzeichen = participObj.address.Landeskennzeichen,
                        Strasse = participObj.address.Strasse,
                        Hausnummer = participObj.address.Hausnummer,
                        Zusatz = participObj.address.Zusatz,
                    };
                }
            }
            else
            {
                // With no parent, every personal field is taken from the participant, including
                // `Tnid` and `KnownUser`.
                bookingInvoiceReceiver.Anrede = participObj.Anrede;
                bookingInvoiceReceiver.VorgestellterTitel = participObj.VorgestellterTitel;
                bookingInvoiceReceiver.Vorname = participObj.Vorname;
                bookingInvoiceReceiver.Nachname = participObj.Nachname;
                bookingInvoiceReceiver.OrganisationName = participObj.OrganisationName;
                bookingInvoiceReceiver.Zusatz = participObj.Zusatz;
                bookingInvoiceReceiver.Geburtsdatum = participObj.Geburtsdatum;
                bookingInvoiceReceiver.Tnid = participObj.Tnid;
                bookingInvoiceReceiver.KnownUser = participObj.KnownUser;
                bookingInvoiceReceiver.Kundennummer = participObj.Kundennummer;
                bookingInvoiceReceiver.Beruf = participObj.Beruf;

                // `participObj.address` is dereferenced without a null check here and in the
                // fallback above, so it must be set whenever this path is taken.
                bookingInvoiceReceiver.address = new bookingsInvoiceReceiverDataAddress
                {
                    PLZ = participObj.address.PLZ,
                    Wohnort = participObj.address.Wohnort,
                    Landeskennzeichen = participObj.address.Landeskennzeichen,
                    Strasse = participObj.address.Strasse,
                    Hausnummer = participObj.address.Hausnummer,
                    Zusatz = participObj.address.Zusatz,
                };
            }
            // The contact source is decided only by `hasParentKontakt`. A true value takes
            // `invRecData.ContactCollection` even when `hasParent` is false. That array is
            // assigned by reference, so the receiver and `invRecData` share the same array
            // instance.
            if (!hasParentKontakt)
            {
                var x = participObj.ContactCollection.Length;
                // Participant contacts are copied into new receiver contact objects of the same
                // length. An empty `ContactCollection` gives an empty array, and a null one throws
                // on `.Length`.
                var listK = new bookingsInvoiceReceiverDataContact[x];
                for (int i = 0; i < x; i++)
                {
                    var y = participObj.ContactCollection[i];
                    listK[i] = new bookingsInvoiceReceiverDataContact { ID = y.ID, type = y.type, content = y.content };
                }

                bookingInvoiceReceiver.ContactCollection = listK;
            }
            else bookingInvoiceReceiver.ContactCollection = invRecData.ContactCollection;


            // The finished receiver is attached to the passed-in booking, and that same instance
            // is returned.
            bookingMaster.InvoiceReceiverData = bookingInvoiceReceiver;


            return bookingMaster;
        }

        /// <summary>
        /// Builds `ApplicantData` purely from the participant. A database lookup is made only when
        /// the participant is marked as a known user, and its sole purpose is to resolve the
        /// `Ansprechpartner` display name.
        /// </summary>
        public static bookings AddApplicantOfBookigItems(bookings bookingMaster, bookingsBookinbgItemParticipant participObj, DevExpress.Xpo.Session session)
        {
            var bookingInvoiceReceiver = new bookingsApplicantData();

            bookingInvoiceReceiver.Anrede = participObj.Anrede;
            bookingInvoiceReceiver.VorgestellterTitel = participObj.VorgestellterTitel;
            bookingInvoiceReceiver.Vorname = participObj.Vorname;
            bookingInvoiceReceiver.Nachname = participObj.Nachname;
            bookingInvoiceReceiver.Geburtsdatum = participObj.Geburtsdatum;
            bookingInvoiceReceiver.Tnid = participObj.Tnid;
            bookingInvoiceReceiver.KnownUser = participObj.KnownUser;
            bookingInvoiceReceiver.OrganisationName = participObj.OrganisationName;
            bookingInvoiceReceiver.Zusatz = participObj.Zusatz;
            bookingInvoiceReceiver.Kundennummer = participObj.Kundennummer;
            bookingInvoiceReceiver.Beruf = participObj.Beruf;
            // The lookup uses `Tnid` as the key for `dbLookUp.getTeilnehmerByRepID`. If the found
            // person has an `AnsprechpartnerFirma`, that contact's `DisplayName` is used;
            // otherwise the person's own `DisplayName` is used. If nobody is found, or `KnownUser`
            // is not true, `Ansprechpartner` stays unset.
            if (participObj.KnownUser == true)
            {
                var findUser = dbLookUp.getTeilnehmerByRepID(participObj.Tnid, session);
                if (findUser != null && findUser.AnsprechpartnerFirma != null)
                    bookingInvoiceReceiver.Ansprechpartner = findUser.AnsprechpartnerFirma.DisplayName;
                else if (findUser != null)
                    bookingInvoiceReceiver.Ansprechpartner = findUser.DisplayName;
            }


            // The address is copied field by field into a new applicant address, so
            // `participObj.address` must not be null.
            var bookingInvoiceReceiverAddress = new bookingsApplicantDataAddress();
            bookingInvoiceReceiverAddress.PLZ = participObj.address.PLZ;
            bookingInvoiceReceiverAddress.Wohnort = participObj.address.Wohnort;
            bookingInvoiceReceiverAddress.Landeskennzeichen = participObj.address.Landeskennzeichen;
            bookingInvoiceReceiverAddress.Strasse = participObj.address.Strasse;
            bookingInvoiceReceiverAddress.Hausnummer = participObj.address.Hausnummer;
            bookingInvoiceReceiverAddress.Zusatz = participObj.address.Zusatz;
            bookingInvoiceReceiver.address = bookingInvoiceReceiverAddress;

            // Each participant contact becomes a new applicant contact with the same ID, type and
            // content, keeping its position in the array. `ContactCollection` must be non-null.
            var x = participObj.ContactCollection.Length;
            var list = new bookingsApplicantDataContact[x];
            for (int i = 0; i < x; i++)
            {
                var y = participObj.ContactCollection[i];
                var contactDetail = new bookingsApplicantDataContact();
                contactDetail.ID = y.ID;
                contactDetail.type = y.type;
                contactDetail.content = y.content;
                list[i] = contactDetail;
            }
            bookingInvoiceReceiver.ContactCollection = list;


            // Any earlier `ApplicantData` on the booking is replaced by this new object.
            bookingMaster.ApplicantData = bookingInvoiceReceiver;

            return bookingMaster;
        }



        /// <summary>
        /// Builds `ApplicantData` from a stored `tblTeilnehmer` record instead of a booking
        /// participant. The applicant is always flagged as a known user. Fields with no counterpart
        /// on the record (`Zusatz`, `Kundennummer`, `Beruf`, address `Zusatz`) are set to empty
        /// strings.
        /// </summary>
        public static bookings AddApplicantOfBookigItems(bookings bookingMaster, K3Daten.tblTeilnehmer participObj)
        {
            var bookingInvoiceReceiver = new bookingsApplicantData();
            bookingInvoiceReceiver.Anrede = participObj.Anrede;
            bookingInvoiceReceiver.VorgestellterTitel = participObj.Titels;
            bookingInvoiceReceiver.Vorname = participObj.Vorname;
            bookingInvoiceReceiver.Nachname = participObj.Nachname;
            // `Birthday.ToString()` uses the default format of the current culture and includes a
            // time part. `GetParticipantList` below uses `ToShortDateString()` instead, so the two
            // paths produce differently shaped date strings.
            bookingInvoiceReceiver.Geburtsdatum = participObj.Birthday.ToString();
            // The record's `repGuid` serves as the applicant `Tnid`, which matches the key that
            // `getTeilnehmerByRepID` uses in the overload above.
            bookingInvoiceReceiver.Tnid = participObj.repGuid;
            bookingInvoiceReceiver.KnownUser = true;
            bookingInvoiceReceiver.OrganisationName = participObj.OrganisationName;
            bookingInvoiceReceiver.Zusatz = String.Empty;
            bookingInvoiceReceiver.Kundennummer = String.Empty;
            bookingInvoiceReceiver.Beruf = String.Empty;

            var bookingInvoiceReceiverAddress = new bookingsApplicantDataAddress();
            bookingInvoiceReceiverAddress.PLZ = participObj.getPLZ;
            bookingInvoiceReceiverAddress.Wohnort = participObj.getCity;
            bookingInvoiceReceiverAddress.Landeskennzeichen = participObj.getCountryCode;
            bookingInvoiceReceiverAddress.Strasse = participObj.getStreetName;
            bookingInvoiceReceiverAddress.Hausnummer = participObj.getHausnummer;
            bookingInvoiceReceiverAddress.Zusatz = String.Empty;
            bookingInvoiceReceiver.address = bookingInvoiceReceiverAddress;

            // The contact list is driven by the contact types returned by `GetKontaktArt`, not by
            // the contacts the person actually has. The result therefore always holds exactly one
            // entry per configured type, in the order returned by `GetKontaktArt`.
            var kontArt = GetKontaktArt(BookingFormatHelper.RootPath);

            var cVal = kontArt.Count;

            var list = new bookingsApplicantDataContact[cVal];
            // `w` advances once per contact type on both branches, so every slot of the array is
            // filled and none is left null.
            int w = 0;
            foreach (var e in kontArt)
            {
                // For each type, the first `TeilnehmerKontaktDetails` entry whose `methodName`
                // equals the type supplies the content; later duplicates of that type are ignored.
                var aB = participObj.TeilnehmerKontaktDetails.Where(c => c.methodName == e.Type).Select(c => c.itemContent).FirstOrDefault();
                // Missing types still get an entry with an empty content. For example, with
                // configured types A and B and a person who only has a B detail "x", the result is
                // [A: "", B: "x"].
                if (aB != null)
                {
                    var pB = new bookingsApplicantDataContact();
                    pB.ID = e.ID.ToString();
                    pB.type = e.Type;
                    pB.content = aB;
                    list[w] = pB;
                }
                else
                {
                    var pB = new bookingsApplicantDataContact();
                    pB.ID = e.ID.ToString();
                    pB.type = e.Type;
                    pB.content = String.Empty;
                    list[w] = pB;
                }
                w++;
            }
            bookingInvoiceReceiver.ContactCollection = list;


            bookingMaster.ApplicantData = bookingInvoiceReceiver;

            return bookingMaster;
        }

        /// <summary>
        /// Same choice of personal fields and address as the invoice-receiver method, but for
        /// `ApplicantData`. This overload has no contact switch, so contacts always come from the
        /// participant even when `hasParent` is true.
        /// </summary>
        public static bookings AddApplicantOfBookigItems(bookings bookingMaster, bookingsBookinbgItemParticipant participObj, bool hasParent, bookingsApplicantData invRecData)
        {
            var bookingInvoiceReceiver = new bookingsApplicantData();
            if (hasParent)
            {
                bookingInvoiceReceiver.Anrede = invRecData.Anrede;
                bookingInvoiceReceiver.VorgestellterTitel = invRecData.VorgestellterTitel;
                bookingInvoiceReceiver.Vorname = invRecData.Vorname;
                bookingInvoiceReceiver.Nachname = invRecData.Nachname;
                bookingInvoiceReceiver.OrganisationName = invRecData.OrganisationName;
                bookingInvoiceReceiver.Zusatz = invRecData.Zusatz;
                bookingInvoiceReceiver.Geburtsdatum = invRecData.Geburtsdatum;
                bookingInvoiceReceiver.Tnid = invRecData.Tnid;
                bookingInvoiceReceiver.KnownUser = invRecData.KnownUser;
                bookingInvoiceReceiver.Kundennummer = invRecData.Kundennummer;
                bookingInvoiceReceiver.Beruf = invRecData.Beruf;

                // Falls back to the participant's address when the parent data carries none, so
                // the applicant always gets an address object.
                if (invRecData.address != null)
                {
                    bookingInvoiceReceiver.address = new bookingsApplicantDataAddress
                    {
                        PLZ = invRecData.address.PLZ,
                        Wohnort = invRecData.address.Wohnort,
                        Landeskennzeichen = invRecData.address.Landeskennzeichen,
                        Strasse = invRecData.address.Strasse,
                        Hausnummer = invRecData.address.Hausnummer,
                        Zusatz = invRecData.address.Zusatz,
                    };
                }
                else
                {
                    bookingInvoiceReceiver.address = new bookingsApplicantDataAddress
                    {
                        PLZ = participObj.address.PLZ,
                        Wohnort = participObj.address.Wohnort,
                        Landeskennzeichen = participObj.address.Landeskennzeichen,
                        Strasse = participObj.address.Strasse,
                        Hausnummer = participObj.address.Hausnummer,
                        Zusatz = participObj.address.Zusatz,
                    };
                }
            }
            else
            {
                bookingInvoiceReceiver.Anrede = participObj.Anrede;
                bookingInvoiceReceiver.VorgestellterTitel = participObj.VorgestellterTitel;
                bookingInvoiceReceiver.Vorname = participObj.Vorname;
                bookingInvoiceReceiver.Nachname = participObj.Nachname;
                bookingInvoiceReceiver.OrganisationName = participObj.OrganisationName;
                bookingInvoiceReceiver.Zusatz = participObj.Zusatz;
                bookingInvoiceReceiver.Geburtsdatum = participObj.Geburtsdatum;
                bookingInvoiceReceiver.Tnid = participObj.Tnid;
                bookingInvoiceReceiver.KnownUser = participObj.KnownUser;
                bookingInvoiceReceiver.Kundennummer = participObj.Kundennummer;
                bookingInvoiceReceiver.Beruf = participObj.Beruf;

                bookingInvoiceReceiver.address = new bookingsApplicantDataAddress
                {
                    PLZ = participObj.address.PLZ,
                    Wohnort = participObj.address.Wohnort,
                    Landeskennzeichen = participObj.address.Landeskennzeichen,
                    Strasse = participObj.address.Strasse,
                    Hausnummer = participObj.address.Hausnummer,
                    Zusatz = participObj.address.Zusatz,
                };
            }

            // The participant's contacts are copied into new applicant contact objects;
            // `invRecData.ContactCollection` is never used by this overload.
            var x = participObj.ContactCollection.Length;
            var list = new bookingsApplicantDataContact[x];
            for (int i = 0; i < x; i++)
            {
                var y = participObj.ContactCollection[i];
                list[i] = new bookingsApplicantDataContact { ID = y.ID, type = y.type, content = y.content };
            }

            bookingInvoiceReceiver.ContactCollection = list;

            bookingMaster.ApplicantData = bookingInvoiceReceiver;

            return bookingMaster;
        }

        /// <summary>
        /// Applicant counterpart of `AddInvoiceReceiverOfBookigItems` with the same three
        /// independent choices: personal fields by `hasParent`, address by whether
        /// `invRecData.address` is null, and contacts by `hasParentKontakt`.
        /// </summary>
        public static bookings AddApplicantOfBookigItems(bookings bookingMaster, bookingsBookinbgItemParticipant participObj, bool hasParent, bookingsApplicantData invRecData, bool hasParentKontakt)
        {
            var bookingInvoiceReceiver = new bookingsApplicantData();
            if (hasParent)
            {
                bookingInvoiceReceiver.Anrede = invRecData.Anrede;
                bookingInvoiceReceiver.VorgestellterTitel = invRecData.VorgestellterTitel;
                bookingInvoiceReceiver.Vorname = invRecData.Vorname;
                bookingInvoiceReceiver.Nachname = invRecData.Nachname;
                bookingInvoiceReceiver.OrganisationName = invRecData.OrganisationName;
                bookingInvoiceReceiver.Zusatz = invRecData.Zusatz;
                bookingInvoiceReceiver.Geburtsdatum = invRecData.Geburtsdatum;
                bookingInvoiceReceiver.Tnid = invRecData.Tnid;
                bookingInvoiceReceiver.KnownUser = invRecData.KnownUser;
                bookingInvoiceReceiver.Kundennummer = invRecData.Kundennummer;
                bookingInvoiceReceiver.Beruf = invRecData.Beruf;
                if (invRecData.address != null)
                {
                    bookingInvoiceReceiver.address = new bookingsApplicantDataAddress
                    {
                        PLZ = invRecData.address.PLZ,
                        Wohnort = invRecData.address.Wohnort,
                        Landeskennzeichen = invRecData.address.Landeskennzeichen,
                        Strasse = invRecData.address.Strasse,
                        Hausnummer = invRecData.address.Hausnummer,
                        Zusatz = invRecData.address.Zusatz,
                    };
                }
                else
                {
                    bookingInvoiceReceiver.address = new bookingsApplicantDataAddress
                    {
                        PLZ = participObj.address.PLZ,
                        Wohnort = participObj.address.Wohnort,
                        Landeskennzeichen = participObj.address.Landeskennzeichen,
                        Strasse = participObj.address.Strasse,
                        Hausnummer = participObj.address.Hausnummer,
                        Zusatz = participObj.address.Zusatz,
                    };
                }
            }
            else
            {
                bookingInvoiceReceiver.Anrede = participObj.Anrede;
                bookingInvoiceReceiver.VorgestellterTitel = participObj.VorgestellterTitel;
                bookingInvoiceReceiver.Vorname = participObj.Vorname;
                bookingInvoiceReceiver.Nachname = participObj.Nachname;
                bookingInvoiceReceiver.OrganisationName = participObj.OrganisationName;
                bookingInvoiceReceiver.Zusatz = participObj.Zusatz;
                bookingInvoiceReceiver.Geburtsdatum = participObj.Geburtsdatum;
                bookingInvoiceReceiver.Tnid = participObj.Tnid;
                bookingInvoiceReceiver.KnownUser = participObj.KnownUser;
                bookingInvoiceReceiver.Kundennummer = participObj.Kundennummer;
                bookingInvoiceReceiver.Beruf = participObj.Beruf;

                bookingInvoiceReceiver.address = new bookingsApplicantDataAddress
                {
                    PLZ = participObj.address.PLZ,
                    Wohnort = participObj.address.Wohnort,
                    Landeskennzeichen = participObj.address.Landeskennzeichen,
                    Strasse = participObj.address.Strasse,
                    Hausnummer = participObj.address.Hausnummer,
                    Zusatz = participObj.address.Zusatz,
                };
            }



            // When `hasParentKontakt` is true, the parent's contact array is shared by reference
            // rather than copied, so later changes to either array are visible through both.
            if (!hasParentKontakt)
            {
                var x = participObj.ContactCollection.Length;
                var list = new bookingsApplicantDataContact[x];
                for (int i = 0; i < x; i++)
                {
                    var y = participObj.ContactCollection[i];
                    list[i] = new bookingsApplicantDataContact { ID = y.ID, type = y.type, content = y.content };
                }

                bookingInvoiceReceiver.ContactCollection = list;
            }
            else bookingInvoiceReceiver.ContactCollection = invRecData.ContactCollection;


            bookingMaster.ApplicantData = bookingInvoiceReceiver;

            return bookingMaster;
        }


        /// <summary>
        /// Attaches payment data, then round-trips the booking through the cart storage. The
        /// returned object is whatever `ReadKursCartItems` yields for `OrderID`, not the
        /// `bookingMaster` that was passed in.
        /// </summary>
        public static bookings AddPaymentInformationOfBooking(bookings bookingMaster, bookingsPaymentInformation paymentData, List<bookingsPaymentInformationVoucher> vouchers, string OrderID, DevExpress.Xpo.Session ses)
        {
            // A null or empty voucher list leaves `paymentData.vouchers` as it was. A non-empty
            // list overwrites it with an array copy, so later changes to the list do not affect
            // the booking.
            if (vouchers != null)
            {
                if (vouchers.Count > 0)
                {
                    var voucherList = new bookingsPaymentInformationVoucher[vouchers.Count];
                    for (int i = 0; i < vouchers.Count; i++)
                    {
                        voucherList[i] = vouchers[i];
                    }
                    paymentData.vouchers = voucherList;
                }
            }

            // `paymentData` is stored by reference and has already been modified in place by the
            // voucher step above.
            bookingMaster.PaymentInformation = paymentData;

            // The write comes first, so the following read sees the booking with the new payment
            // information attached. Both calls are keyed by the same `OrderID` and session.
            WriteKursCartItems(bookingMaster, OrderID, ses, false);
            bookingMaster = ReadKursCartItems(OrderID, ses);


            return bookingMaster;
        }


        /// <summary>
        /// Replaces `CommonExtraData` with a freshly built object. Dynamic extensions and form
        /// fields are taken only from the new lists. Documents are appended to those already on the
        /// booking. A null or empty list leaves that part of the new object unset, so earlier
        /// extensions or form fields on the booking are not carried over.
        /// </summary>
        public static bookings AddCommonExtraDataToBookings(bookings bookingMaster, List<bookingsCommonExtraDataDynamicExtension> dynamicExtensions, List<bookingsCommonExtraDataFromField> fromFields, List<bookingsCommonExtraDataDocument> documents)
        {
            var commonExtraData = new bookingsCommonExtraData();
            if (dynamicExtensions != null)
            {
                if (dynamicExtensions.Count > 0)
                {
                    var dynamicExtensionsList = new bookingsCommonExtraDataDynamicExtension[dynamicExtensions.Count];
                    for (int i = 0; i < dynamicExtensions.Count; i++)
                    {
                        dynamicExtensionsList[i] = dynamicExtensions[i];
                    }

                    commonExtraData.DynamicExtensions = dynamicExtensionsList;
                }
            }

            if (fromFields != null)
            {
                if (fromFields.Count > 0)
                {
                    var fromFieldsList = new bookingsCommonExtraDataFromField[fromFields.Count];
                    for (int i = 0; i < fromFields.Count; i++)
                    {
                        fromFieldsList[i] = fromFields[i];
                    }

                    commonExtraData.FromFields = fromFieldsList;
                }
            }

            // Documents are the only part merged with existing data, and the existing entries keep
            // their positions at the front of the array.
            if (documents != null)
            {
                if (documents.Count > 0)
                {
                    // The new array size is existing plus new documents. For example, 2 stored
                    // documents and 3 new ones give x = 5.
                    int x = 0;
                    if (bookingMaster.CommonExtraData != null && bookingMaster.CommonExtraData.Documents != null && bookingMaster.CommonExtraData.Documents.Length > 0)
                    {
                        x = bookingMaster.CommonExtraData.Documents.Length + documents.Count;
                    }
                    else
                    {
                        x = documents.Count;
                    }
                    var documentsList = new bookingsCommonExtraDataDocument[x];
                    if (bookingMaster.CommonExtraData != null && bookingMaster.CommonExtraData.Documents != null && bookingMaster.CommonExtraData.Documents.Length > 0)
                    {
                        for (int i = 0; i < bookingMaster.CommonExtraData.Documents.Length; i++)
                        {
                            documentsList[i] = bookingMaster.CommonExtraData.Documents[i];
                        }

                        // New documents fill the slots after the existing ones. With 2 existing
                        // and x = 5, indexes 2, 3 and 4 receive `documents[0]`, `documents[1]` and
                        // `documents[2]`.
                        for (int i = bookingMaster.CommonExtraData.Documents.Length; i < x; i++)
                        {
                            documentsList[i] = documents[i - bookingMaster.CommonExtraData.Documents.Length];
                        }
                    }
                    else
                    {
                        for (int i = 0; i < documents.Count; i++)
                        {
                            documentsList[i] = documents[i];
                        }
                    }
                    commonExtraData.Documents = documentsList;
                }
            }


            // This assignment happens even when all three lists are null or empty, which leaves
            // the booking with an empty `CommonExtraData`.
            bookingMaster.CommonExtraData = commonExtraData;

            return bookingMaster;
        }

        /// <summary>
        /// Appends documents to one participant of one booking item, found by item `Guid` and
        /// participant `Tnid`. Both must exist: if either lookup returns null, the next dereference
        /// throws a `NullReferenceException`.
        /// </summary>
        public static bookings AddParticipantAttachmentsToBookings(bookings bookingMaster, List<bookingsCommonExtraDataDocument> documents, string itemID, string participantID)
        {
            var bookingItem = bookingMaster.BookingItems.Where(x => x.Guid == itemID).FirstOrDefault();
            // If several participants share the same `Tnid`, only the first one is updated.
            var participant = bookingItem.Participants.Where(x => x.Tnid == participantID).FirstOrDefault();
            if (documents != null)
            {
                if (documents.Count > 0)
                {
                    // Existing participant documents are kept first and new ones follow. Without
                    // existing documents, the new list alone is copied into a fresh array.
                    if (participant.ParticipantDocuments != null && participant.ParticipantDocuments.Length > 0)
                    {
                        var totalSize = documents.Count + participant.ParticipantDocuments.Length;

                        var docList = new bookingsCommonExtraDataDocument[totalSize];
                        for (int i = 0; i < participant.ParticipantDocuments.Length; i++)
                        {
                            docList[i] = participant.ParticipantDocuments[i];
                        }

                        for (int i = 0; i < documents.Count; i++)
                        {
                            // New documents are placed after the existing ones. For example, with
                            // 1 existing and 2 new documents, they land at indexes 1 and 2.
                            docList[participant.ParticipantDocuments.Length + i] = documents[i];
                        }
                        participant.ParticipantDocuments = docList;
                    }
                    else
                    {
                        var docList = new bookingsCommonExtraDataDocument[documents.Count];
                        for (int i = 0; i < documents.Count; i++)
                        {
                            docList[i] = documents[i];
                        }
                        participant.ParticipantDocuments = docList;
                    }
                }
            }

            return bookingMaster;
        }

        /// <summary>
        /// Returns the documents of the first participant in the item whose `Tnid` matches, or an
        /// empty array when no participant matches or it has no documents, so callers never receive
        /// null.
        /// </summary>
        public static bookingsCommonExtraDataDocument[] GetParticipantAttachmentsData(bookingsBookinbgItem bookingItem, string tnid, DevExpress.Xpo.Session ses)
        {
            var partiAtt = bookingItem.Participants.Where(t => t.Tnid == tnid).FirstOrDefault();
            if (partiAtt != null && partiAtt.ParticipantDocuments != null)
                return partiAtt.ParticipantDocuments;
            else return new bookingsCommonExtraDataDocument[0];
        }


        #endregion

        #region Remove data From Bookings
        /// <summary>
        /// Drops every booking item whose `Guid` equals `itemKey`, including duplicates. With no
        /// match, the items are unchanged but are held in a new array. `BookingItems` must be
        /// non-null.
        /// </summary>
        public static bookings RemoveItemFromBasket(bookings bookingMaster, string itemKey)
        {
            bookingMaster.BookingItems = bookingMaster.BookingItems.Where(x => x.Guid != itemKey).ToArray();
            return bookingMaster;
        }
        #endregion

        #region Get Settined Data
        /// <summary>
        /// Finds the open shopping basket for a user and returns its `OrderID` as text. It returns
        /// an empty string when no basket is found or the basket has no stored `OrderXML`.
        /// </summary>
        public static string GetOderID(string userGuid, bool isTempUser, string userTempID, DevExpress.Xpo.Session session)
        {
            var getQuery = new DevExpress.Xpo.XPQuery<tblShoppingBasket>(session);
            tblShoppingBasket bsk = null;
            // Known users are matched by `KnownUserID` first, and only then by their temporary id.
            // Temporary users are matched by `TempUserID` alone. Every query skips processed
            // baskets and baskets whose `OrderNote` equals the fixed note value in the filter, and
            // each takes the first match.
            if (!isTempUser)
            {
                bsk = getQuery.Where(c => c.KnownUserID == userGuid && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();
                if (bsk == null && !string.IsNullOrEmpty(userTempID)) // For the user who entered the site not knowing before
                    bsk = getQuery.Where(c => c.TempUserID == userTempID && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();
            }
            else bsk = getQuery.Where(c => c.TempUserID == userTempID && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();

            // A basket that exists but has an empty `OrderXML` counts as having no order, so
            // callers get the same empty result as when no basket is found.
            if (bsk != null)
            {
                if (!String.IsNullOrEmpty(bsk.OrderXML))
                {
                    return bsk.OrderID.ToString();
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Collects the first column of every row in the shared salutation table. It returns an
        /// empty list when the table is null.
        /// </summary>
        public static List<String> GetAnredeList()
        {
            var anredevals = new System.Collections.Generic.List<String>();
            if(K3Daten.DataTableCollections.dtAnrede != null)
            foreach (System.Data.DataRow oRow in DataTableCollections.dtAnrede.Rows)
            {
                anredevals.Add(oRow[0].ToString());
            }

            return anredevals;
        }

        /// <summary>
        /// Looks up the salutation row whose first column equals `anredeText` and returns its
        /// second and third columns. The array always has two slots; both stay null when no row
        /// matches or the table is null.
        /// </summary>
        public static String[] GetAnredeDetails(string anredeText)
        {
            var anredeVals = new string[2];
            if (DataTableCollections.dtAnrede != null)
                foreach (DataRow row in DataTableCollections.dtAnrede.Rows)
                {
                    if (row[0].ToString() == anredeText)
                    {
                        // The loop stops at the first matching row, so later rows with the same
                        // text are ignored.
                        anredeVals[0] = row[1].ToString(); anredeVals[1] = row[2].ToString(); break;
                    }
                }
            return anredeVals;
        }


        /// <summary>
        /// Builds the list of people a user may book for, based on the user's rights. The branch
        /// order matters, because the first condition that holds decides which records are loaded.
        /// People without any first or last name are left out.
        /// </summary>
        public static List<bookingsBookinbgItemParticipant> GetParticipantList (tblTeilnehmer teil,  DevExpress.Xpo.Session ses)
        {
            var getenrolUser = new System.Collections.Generic.List<bookingsBookinbgItemParticipant>();
            var getQ = new DevExpress.Xpo.XPQuery<tblTeilnehmer>(ses);
            var rights = teil.getRightsManagement();

            var userVal = new List<tblTeilnehmer>();
            // With group rights and a group index, the result holds all non-mystified members of
            // that group sorted by last name. The group's own index record, whose `repGuid` equals
            // the index, is excluded.
            if (rights.BookingForSelfUsage == false && rights.AddPersons && !String.IsNullOrEmpty(teil.GroupIndexRepGuid))
            {
                userVal = getQ.Where(t => t.GroupIndexRepGuid == teil.GroupIndexRepGuid && t.repGuid != teil.GroupIndexRepGuid && t.IsMystified == false && !String.IsNullOrEmpty(t.GroupIndexRepGuid)).OrderBy(t => t.Nachname).ToList();
            }
            else if (rights.BookingForSelfUsage == true || rights.BookingWithApproval)
            {
                // Self-bookers, and users who book with approval, get only themselves. This branch
                // is reached only when the group branch above did not apply.
                userVal.Add(teil);
            }
            else if (rights.BookingForSelfUsage == false && rights.AddPersons)
            {
                // Users who may add persons but have no group index get the non-mystified people
                // that reference them through `ReferenceRepGuid`. Those people still need a
                // non-empty `GroupIndexRepGuid`, and this result is not sorted.
                userVal = getQ.Where(t => t.ReferenceRepGuid == teil.repGuid && t.IsMystified == false && !String.IsNullOrEmpty(t.GroupIndexRepGuid)).ToList();
            }

            if (userVal.Count > 0)
            {
                foreach (var usr in userVal)
                {
                    // A person is included if at least one of first or last name is present. Each
                    // entry is marked as a known user and keyed by `repGuid`.
                    if (!String.IsNullOrEmpty(usr.Vorname) || !String.IsNullOrEmpty(usr.Nachname))
                    {
                        var accbal = new bookingsBookinbgItemParticipant();
                        accbal.Anrede = usr.Anrede;
                        accbal.Vorname = usr.Vorname;
                        accbal.Nachname = usr.Nachname;
                        accbal.Email = usr.getEMail;
                        accbal.Tnid = usr.repGuid;
                        // The birthday is formatted with `ToShortDateString`, so the date string
                        // follows the current culture's short date pattern.
                        accbal.Geburtsdatum = usr.Birthday.ToShortDateString();
                        accbal.KnownUser = true;

                        getenrolUser.Add(accbal);
                    }
                }
            }

            return getenrolUser;
        }
        #endregion
    }
}
