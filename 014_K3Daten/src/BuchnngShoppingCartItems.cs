/*
 * Holds one shopping-cart position as plain settable properties: the Kurs fields, participant
 * count, Price, TotalPrice and Guid keys. Nothing here computes or checks them.
 */
using System;


namespace K3Daten
{
    public class BuchnngShoppingCartItems
    {
        public string Guid { get; set; }
        public string PosNr { get; set; }
        public string KursNr { get; set; }
        public int ParticipantsNr { get; set; }
        public decimal Price { get; set; }
        public decimal TotalPrice { get; set; }
        public string KursName { get; set; }
        public string KursDatum { get; set; }
        public string GuidKursPool { get; set; }
    }
}
