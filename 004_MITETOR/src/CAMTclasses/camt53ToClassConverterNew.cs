/*
 * Holds the same statement-entry data as mutable properties over private backing fields, plus the
 * RmtInf text, and is marked serializable so serializers that honour the attribute can write
 * instances out. There is no required call order, and setters only store values.
 * InvoiceNumberExtractedFromReferenz is recomputed from referenz on each read, with stricter
 * checks than a plain substring, and returns the number without leading zeros.
 */
using DevExpress.XtraPrinting;
using K3Daten;
using K3Daten.Data;
using System;

namespace MITETOR.CAMTclasses
{
    /// <summary>
    /// Serializers that rely on this attribute, such as BinaryFormatter, write every instance
    /// field, so each field's type, cashTermineWrapper included, must itself be serializable or
    /// serialization throws.
    /// </summary>
    [Serializable()]
    public class camt53ToClassConverterNew
    {

        string rmtInf;
        /// <summary>
        /// Stored independently of referenz; the invoice number below is never read from this text.
        /// </summary>
        public string RmtInf { get => rmtInf; set => rmtInf = value; }
        public cashTermineWrapper DatensatzCashWrapper { get => _DatensatzCashWrapper; set => _DatensatzCashWrapper = value; }
        public string assignedInvoiceNumber { get => _AssignedInvoiceNumber; set => _AssignedInvoiceNumber = value; }
        public string assignedCustomersName { get => _AssignedCustomersName; set => _AssignedCustomersName = value; }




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
        private decimal amountOnInvoice, amountDifference;
        private bool alreadyPayed;
        private DateTime alreadyPayedOn;
        private string originalCustomerName;
        private DateTime valutaDateGeneral;
        private DateTime bookingDateGeneral;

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

        public string InvoiceNumberExtractedFromReferenz
        {
            get
            {
                

                // Requires at least 13 characters and that IsDigitsOnly accepts referenz, so a
                // 12-character reference that camt53ToClassConverter would slice gives
                // string.Empty here, as does any reference containing a character that check
                // rejects.
                if (!string.IsNullOrEmpty(referenz) && referenz.Length >12 && referenz.IsDigitsOnly())
                {
                    // Takes the characters at indices 7 through 11, then drops leading zeros:
                    // "1234567000420" slices to "00042" and returns "42". A slice of "00000" trims
                    // to string.Empty, so an empty result does not always mean the guard failed.
                    string str = referenz.Substring(7, 5);
                    return str.TrimStart('0');
                }
                else
                    return string.Empty;
            }
        }
        
           public string notificationState { get => _NotificationState; set => _NotificationState = value; }
        public DateTime valutaDate { get => _ValutaDate; set => _ValutaDate = value; }
    }
}
