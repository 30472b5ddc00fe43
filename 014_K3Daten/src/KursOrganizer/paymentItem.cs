using System;
using System.ComponentModel;

namespace KursOrganizer
{
    /// <summary>
    /// One payment method (cash, invoice, SEPA direct debit, instalments ...) as configured for the
    /// company, a course type or a tariff.
    /// </summary>
    [Serializable]
    public class paymentItem
    {
        public string NameDesZahlverfahrens { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Number of payments; more than one splits the amount over the payment dates of TerminGroup.
        /// </summary>
        public int anzahlZahlungen { get; set; } = 1;

        /// <summary>
        /// The group of payment dates (column "Gruppe" of the Zahlungstermine table of Legacy.xml).
        /// </summary>
        public string TerminGroup { get; set; } = string.Empty;

        /// <summary>
        /// A bank account of the payer is needed.
        /// </summary>
        public bool KontoRequired { get; set; }

        public bool isSEPABased { get; set; }

        /// <summary>
        /// Offered wherever nothing else is configured.
        /// </summary>
        public bool SetAsStandardAndFallbackPayment { get; set; }

        public override string ToString()
        {
            return NameDesZahlverfahrens;
        }
    }

    /// <summary>
    /// A list of payment methods, kept with BinaryFormatter (paymentMethods blobs, central storage).
    /// </summary>
    [Serializable]
    public class PaymentMethodList
    {
        private BindingList<paymentItem> intern;

        public BindingList<paymentItem> ClientConfiguration
        {
            get
            {
                if (intern == null)
                    intern = new BindingList<paymentItem>();
                return intern;
            }
            set { intern = value; }
        }
    }
}
