using System;
using System.Collections.Generic;

namespace KursOrganizer
{
    /// <summary>
    /// The order in which the contact methods of a person are listed (xml\contactsOrdering.pop).
    /// </summary>
    [Serializable]
    public class ContactsOrderingCollection
    {
        public List<ContactsOrderingItem> Configuration { get; set; } = new List<ContactsOrderingItem>();
    }

    /// <summary>
    /// The place of one contact method (tblContactDetails.methodName).
    /// </summary>
    [Serializable]
    public class ContactsOrderingItem
    {
        public string MethodName { get; set; }
        public int OrderNumber { get; set; }
    }
}
