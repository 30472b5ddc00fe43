using System;

namespace K3Daten
{
    /// <summary>
    /// Data of a later (re)calculation of an invoice, kept with an invoice (tblCashTermine.RestTermineKundenabrechnung).
    /// </summary>
    [Serializable]
    public class CNachberechnungsDaten
    {
    }

    /// <summary>
    /// The billing data of the participants per course date.
    /// </summary>
    [Serializable]
    public class CAbrechnungsdatenJeTermin
    {
    }
}
