using System;

namespace K3Daten
{
    /// <summary>
    /// Special invoicing rules kept with the additional prices (AdditionalPrices.CustomInvoiceSpecialRules).
    /// </summary>
    [Serializable]
    public class InvoiceSpecialRules
    {
    }
}
