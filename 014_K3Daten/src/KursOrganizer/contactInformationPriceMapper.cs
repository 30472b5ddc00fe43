using System;

namespace KursOrganizer
{
    /// <summary>
    /// Chooses a price by a contact detail of the person: whoever has the contact method with this
    /// value (compared in lower case) is offered the price whose description contains selectedPriceName.
    /// </summary>
    [Serializable]
    public class contactInformationPriceMapper
    {
        public string ContactMethod { get; set; }
        public string contactValue { get; set; }
        public string selectedPriceName { get; set; }
    }
}
