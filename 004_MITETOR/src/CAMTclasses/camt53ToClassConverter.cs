/*
 * Holds the data of one statement entry as plain mutable properties over private backing fields,
 * so callers fill an instance and read it back in any order. No setter validates or derives
 * anything. The only computed value is InvoiceNumberExtractedFromReferenz, which is recalculated
 * from referenz on every read, so changing referenz changes it at once.
 */
using DevExpress.XtraPrinting;
using K3Daten;
using K3Daten.Data;
using System;

namespace MITETOR.CAMTclasses
{
    public class camt53ToClassConverter
    {

        
        private string invoiceNumberExtractedFromReferenz;

        private cashTermineWrapper _DatensatzCashWrapper;
        private string _AssignedInvoiceNumber;
        private string _AssignedCustomersName;
        private string _CreditorIBAN;
        private string _CreditorName;
        private string _Kind;
        private DateTime _ValutaDate;
        private string _NotificationState;
        private string _Referenz;
        private string _GlauebigerID;
        private string _IbanDebtor;
        private string _DebitorName;
        private string _MandatsID;
        private string _EndToEnd;
        private string _State;
        private decimal _Amount;
        /// <summary>
        /// AmountOnInvoice and AmountDifference are stored exactly as given; nothing here computes
        /// the difference from amount, so a caller that changes one value must update the others
        /// itself.
        /// </summary>
        private decimal amountOnInvoice, amountDifference;
        private bool alreadyPayed;
        /// <summary>
        /// Until assigned this holds default(DateTime), and no code here keeps it in step with
        /// AlreadyPayed.
        /// </summary>
        private DateTime alreadyPayedOn;
        private string originalCustomerName;
        private DateTime valutaDateGeneral;
        private DateTime bookingDateGeneral;

        public cashTermineWrapper DatensatzCashWrapper { get => _DatensatzCashWrapper; set => _DatensatzCashWrapper = value; }
        public string assignedInvoiceNumber { get => _AssignedInvoiceNumber; set => _AssignedInvoiceNumber = value; }
        public string assignedCustomersName { get => _AssignedCustomersName; set => _AssignedCustomersName = value; }

        public string kind { get => _Kind; set => _Kind = value; }
        public decimal AmountOnInvoice { get => amountOnInvoice; set => amountOnInvoice = value; }
        public decimal AmountDifference { get => amountDifference; set => amountDifference = value; }
        public bool AlreadyPayed { get => alreadyPayed; set => alreadyPayed = value; }
        public DateTime AlreadyPayedOn { get => alreadyPayedOn; set => alreadyPayedOn = value; }
        public string OriginalCustomerName { get => originalCustomerName; set => originalCustomerName = value; }
        public DateTime ValutaDateGeneral { get => valutaDateGeneral; set => valutaDateGeneral = value; }
        public DateTime BookingDateGeneral { get => bookingDateGeneral; set => bookingDateGeneral = value; }
        public decimal amount { get => _Amount; set => _Amount = value; }
        public string state { get => _State; set => _State = value; }
        public string endToEnd { get => _EndToEnd; set => _EndToEnd = value; }
        public string CreditorIBAN { get => _CreditorIBAN; set => _CreditorIBAN = value; }
        public string CreditorName { get => _CreditorName; set => _CreditorName = value; }
        public string DebitorName { get => _DebitorName; set => _DebitorName = value; }
        public string ibanDebtor { get => _IbanDebtor; set => _IbanDebtor = value; }
        public string referenz
        {
            get => _Referenz; set => _Referenz = value;

        }

        /// <summary>
        /// Reads the five characters at indices 7 through 11 of referenz, which is why at least 12
        /// characters are required; null, empty or shorter input gives string.Empty. Example:
        /// "RF12ABC00421XY" yields "00421", with leading zeros kept and no check that the slice
        /// holds digits.
        /// </summary>
        public string InvoiceNumberExtractedFromReferenz
        {
            get
            {
                if(!string.IsNullOrEmpty(referenz) && referenz.Length >= 12)
                {
                    var str = referenz.Substring(7,5);
                    return str;
                }
                else
                    return string.Empty;
            }
        }
        
           public string notificationState { get => _NotificationState; set => _NotificationState = value; }
        public DateTime valutaDate { get => _ValutaDate; set => _ValutaDate = value; }
    }
}
