/*
 * Builds one flat, read-only row describing a contact for the marketing search, from a booking
 * record plus an optional product, order, course and reference participant. The first two
 * constructors chain into the five-argument one. That constructor fills each text column by
 * falling back through its sources in a fixed order with FirstNonBlank, and turns dates at or
 * before MinDate into null. The sixth constructor builds a row with no contract data: it takes all
 * of its values from the reference participant and uses that participant's superior or parent for
 * the other two roles passed to the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.Xpo;

using K3Daten;

namespace K3Daten.Data.ContactAddressSelection
{

    /// <summary>
    /// Stellt einen Kontakt bzgl. des Marketing zur Verfügung
    /// </summary>
    public class MarketingSearchRecord : ContactAddressSelectionRecord
    {
        /// <summary>
        /// Backing fields of the only two settable properties, Expired and QuitReason.
        /// </summary>
        private string quitReason;
        private bool expired;

        /// <summary>
        /// Five placeholders, one for each of the five entries of MainAddressFields.
        /// </summary>
        private const string AddressFormatString = "{0}-{1} {2}, {3} {4}";

        /// <summary>
        /// Product, order, course and reference are all null here, so their columns fall back to
        /// the booking's own data and Bestellmenge becomes 1.
        /// </summary>
        public MarketingSearchRecord(tblTarifeTeilnehmer bookingRecord)
            :this(bookingRecord, null, null, null, null)
        {
        }

        public MarketingSearchRecord(tblTarifeTeilnehmer bookingRecord, tblTeilnehmer referenceParticipant)
            : this(bookingRecord, null, null, null, referenceParticipant)
        {
        }

        /// <summary>
        /// The base call uses null-conditional access so that a null booking reaches the explicit
        /// check below and raises ArgumentNullException, not a NullReferenceException. The base
        /// constructor still runs before these checks.
        /// </summary>
        public MarketingSearchRecord(tblTarifeTeilnehmer bookingRecord, tblProducts product, tblOrders order, tblKursPool kurs, tblTeilnehmer referenceParticipant) 
            : base(true, bookingRecord?.RefToTeilnehmer, bookingRecord?.Besteller, referenceParticipant, bookingRecord)
        {
            if (bookingRecord == null)
            {
                throw new ArgumentNullException(nameof(bookingRecord));
            }
            // The check names bookingRecord because the missing participant is reached through it.
            if (bookingRecord.RefToTeilnehmer == null)
            {
                throw new ArgumentNullException(nameof(bookingRecord));
            }

            this.Expired = bookingRecord.Expired;
            this.QuitReason = bookingRecord.ContractQuitReason;

            // With a single argument, FirstNonBlank only turns a null or whitespace name into "".
            this.ParticipantName = FirstNonBlank(bookingRecord.participantName);

            // Fallback order is participant, then invoice recipient, then reference participant;
            // the first non-blank name wins.
            this.Organisation = FirstNonBlank(this.ParticipantField?.OrganisationName, this.InvoiceRecipientField?.OrganisationName, this.ReferenceParticipantField?.OrganisationName);
            // Unlike FirstNonBlank, ?? falls back only on null, so an empty formatted address from
            // the participant stops the chain.
            this.ParticipantAdresse = this.ParticipantField?.GetPriorityAdressDataFormatted(MainAdressArten, true, AddressFormatString, MainAddressFields) ?? this.InvoiceRecipientField?.GetPriorityAdressDataFormatted(MainAdressArten, true, AddressFormatString, MainAddressFields) ?? this.ReferenceParticipantField?.GetPriorityAdressDataFormatted(MainAdressArten, true, AddressFormatString, MainAddressFields);
            this.Beziehung = FirstNonBlank(this.ParticipantField?.RelationToParent, this.InvoiceRecipientField?.RelationToParent, this.ReferenceParticipantField?.RelationToParent);

            // Angabe von Kurs bzw. wenn möglich von Produkt
            this.ProductOrKursName = FirstNonBlank(product?.ProductName, kurs?.KursBezeichung, bookingRecord.GuidIDFromCourse?.Kursname, bookingRecord.RefIDToTarif?.Description);
            this.ProductOrKursnummer = FirstNonBlank(product?.InternalShortCode, bookingRecord.GuidIDFromCourse?.Kursnummer, bookingRecord.RefIDToTarif?.InternalShortCode);
            // The cutoff is exclusive. DateTime.MinValue, or any date up to and including 31 Dec
            // 1990, becomes null.
            this.StartDatum = bookingRecord.FromDate > MinDate ? (DateTime?)bookingRecord.FromDate : null;
            this.EndDatum = bookingRecord.ToDate > MinDate ? (DateTime?)bookingRecord.ToDate : null;
            this.BuchungsDatum = bookingRecord.dateCreate > MinDate ? (DateTime?)bookingRecord.dateCreate : null;
            this.KursKuerzel = FirstNonBlank(kurs?.KursShort);
            this.KursgruppenDetail = FirstNonBlank(kurs?.CourseGroupingDetail);
            this.KursKategory = FirstNonBlank(product?.CourseCategory, kurs?.CourseCategory, bookingRecord.RefIDToTarif?.TarifCategory);
            this.Kursgruppe = FirstNonBlank(product?.Kursgruppe, kurs?.Kursgruppe, bookingRecord.RefIDToTarif?.TarifGruppe);
            var kursStandort = bookingRecord.GuidIDFromCourse?.KursRaumID?.refTotblKurstandorte;
            // With no location the column is "". Otherwise null parts concatenate as empty, so
            // separators can remain.
            this.KursStandort = kursStandort == null ? "" : kursStandort.Landeskennzeichen + "-" + kursStandort.PLZ + " " + kursStandort.Standort + ", " + kursStandort.Strasse + " " + kursStandort.STHausnummer;
            this.KursRaum = kursStandort?.Standortname;
            this.KursRaumKuerzel = kursStandort?.Standortkuerzel;
            // A missing order counts as quantity 1.
            this.Bestellmenge = order?.Quantity ?? 1m;
            this.BestellPosition = order?.OrderItem;
        }

        /// <summary>
        /// referenceParticipant must not be null, because the base call dereferences it. The
        /// product, course, date and order columns are not assigned here, so they stay null, and
        /// Bestellmenge stays 0.
        /// </summary>
        public MarketingSearchRecord(tblTarifeTeilnehmer bookingRecord, tblProducts product, tblOrders order, tblKursPool kurs, tblTeilnehmer referenceParticipant, bool NoContract)
            : base(false, referenceParticipant, referenceParticipant.GetSuperiorOrParent(), referenceParticipant.GetSuperiorOrParent(), bookingRecord)
        {
            this.Expired = false;
            this.QuitReason = "not Quited";

            this.ParticipantName = FirstNonBlankWithoutContract(referenceParticipant.DisplayName);

            // All three arguments are the same value, so the result is the reference participant's
            // organisation or "".
            this.Organisation = FirstNonBlankWithoutContract(referenceParticipant?.OrganisationName, referenceParticipant?.OrganisationName, referenceParticipant?.OrganisationName);
            this.ParticipantAdresse = referenceParticipant?.GetPriorityAdressDataFormatted(MainAdressArten, true, AddressFormatString, MainAddressFields) ?? referenceParticipant?.GetPriorityAdressDataFormatted(MainAdressArten, true, AddressFormatString, MainAddressFields) ?? referenceParticipant?.GetPriorityAdressDataFormatted(MainAdressArten, true, AddressFormatString, MainAddressFields);
            this.Beziehung = FirstNonBlankWithoutContract(referenceParticipant?.RelationToParent, referenceParticipant?.RelationToParent, referenceParticipant?.RelationToParent);


        }

        public bool Expired
        {
            get { return this.expired; }
            set { this.expired = value; }
        }

        public string QuitReason
        {
            get { return this.quitReason; }
            set { this.quitReason = value; }
        }

        public string ParticipantName { get; }

        public string Organisation { get; }

        public string ParticipantAdresse { get; }

        public string Beziehung { get; }

        public string ProductOrKursName { get; }

        public string ProductOrKursnummer { get; }

        public DateTime? StartDatum { get; }

        public DateTime? EndDatum { get; }

        public DateTime? BuchungsDatum { get; }

        public string KursKuerzel { get; }

        public string Kursgruppe { get; }

        public string KursgruppenDetail { get; }

        public string KursKategory { get; }

        public string KursRaum { get; }

        public string KursRaumKuerzel { get; }

        public string KursStandort { get; }

        public int? BestellPosition { get; }

        public decimal Bestellmenge { get; }



        private static readonly IEnumerable<string> MainAdressArten = new[]
                                                                           {
                                                                               "Hauptadresse", "Büroadresse"
                                                                           }.Select(
                                                                               c => c);

        private static readonly string[] MainAddressFields =
            {
                "Landeskennzeichen", "PLZ", "Ort", "Strasse", "Hausnummer"
            };

        /// <summary>
        /// Exclusive lower bound for StartDatum, EndDatum and BuchungsDatum.
        /// </summary>
        private static readonly DateTime MinDate = new DateTime(1990, 12, 31);

        /// <summary>
        /// Returns the first argument that is neither null nor whitespace, or "" if every argument
        /// is blank or none is given.
        /// </summary>
        internal static string FirstNonBlank(params string[] strings)
        {
            return strings.FirstOrDefault(s => !string.IsNullOrWhiteSpace(s)) ?? "";
        }

        /// <summary>
        /// Behaves exactly like FirstNonBlank.
        /// </summary>
        internal static string FirstNonBlankWithoutContract(params string[] strings)
        {
            return strings.FirstOrDefault(s => !string.IsNullOrWhiteSpace(s)) ?? "";
        }


    }
}
