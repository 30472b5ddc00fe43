using System;

namespace K3Daten
{
    /// <summary>
    /// A person of an in-house offer and the amount charged for it.
    /// </summary>
    [Serializable]
    public class InhouseOfferPerson
    {
        public decimal AmountReturnValue { get; set; }
    }

    /// <summary>
    /// A text block of an in-house offer.
    /// </summary>
    [Serializable]
    public class InhouseOfferDescriptionText
    {
    }

    /// <summary>
    /// A discount of an in-house offer; only selected discounts count.
    /// </summary>
    [Serializable]
    public class DiscountItems
    {
        public bool Selected { get; set; }
        public decimal discountAmount { get; set; }
    }
}
