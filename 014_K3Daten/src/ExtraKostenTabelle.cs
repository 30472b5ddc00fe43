using System;

namespace K3Daten
{
    /// <summary>
    /// An extra cost of an in-house offer; only selected costs count towards the offer.
    /// </summary>
    [Serializable]
    public class ExtraKostenTabelle
    {
        public bool Selected { get; set; }
        public decimal Gesamtkosten { get; set; }
    }
}
