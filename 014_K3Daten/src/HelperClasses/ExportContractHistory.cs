/*
 * Flat record of one contract or booking for export, made of auto-properties with no logic or
 * validation. Strings default to null, the bool flags to false and the DateTime fields to
 * DateTime.MinValue, so an unset date reads as that minimum.
 */
using System;

namespace K3Daten.HelperClasses
{
    public class ExportContractHistory
    {
        public string Vertragsnummer { get; set; }
        public string Description { get; set; }
        public string AdressnummerTN { get; set; }
        public string ParticipantName { get; set; }
        public bool IsStorno { get; set; }
        public string AdressnummerInvoiceReceiver { get; set; }
        public string InvoiceReceiverName { get; set; }
        public string TarifDescription { get; set; }
        public string TarifKind { get; set; }
        public string TarifGruppe { get; set; }
        public string DisplayedKursName { get; set; }
        public string Kursnummer { get; set; }
        public string KursBezeichung { get; set; }
        public string CourseGrouping { get; set; }
        public string CourseCategory { get; set; }
        /// <summary>
        /// FromDate and ToDate are independent values; nothing here checks that FromDate comes
        /// before ToDate.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        /// <summary>
        /// Expired is stored as given and is not derived from ToDate.
        /// </summary>
        public bool Expired { get; set; }
        public string Buchungsvermerk{ get; set; }
        public string BuchungsvermerkHistorisch { get; set; }
        public string Anmeldeart { get; set; }
        public DateTime DateCreated { get; set; }
        public bool QuitByCustomer { get; set; }

        public bool RabattCard { get; set; }
        public bool DocumentGenerated { get; set; }
        public bool AnmeldungGenerated { get; set; }
        public string PaymentMethod { get; set; }
        public string GutscheinCode { get; set; }
        public bool IsFinalAccounted { get; set; }
        public string PreDocumentedVoucherCodes { get; set; }
        public string InternalNote { get; set; }
    }
}
