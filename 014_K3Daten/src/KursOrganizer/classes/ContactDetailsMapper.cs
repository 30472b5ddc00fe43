using System;
using System.Collections.Generic;

namespace KursOrganizer.classes
{
    /// <summary>
    /// Which contact detail (tblContactDetails.methodName) serves which function, e.g. the
    /// payment method that a customer has chosen (xml\contactsMapper.pop).
    /// </summary>
    [Serializable]
    public class ContactDetailsMapper
    {
        public List<detailsToFunction> data { get; set; } = new List<detailsToFunction>();
    }

    /// <summary>
    /// One contact method name and the function it serves.
    /// </summary>
    [Serializable]
    public class detailsToFunction
    {
        public enum functionsEnum { none, paymentMethod }

        public string methodName { get; set; }
        public functionsEnum function { get; set; }
    }
}
