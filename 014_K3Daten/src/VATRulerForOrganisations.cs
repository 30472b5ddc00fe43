using System;

namespace K3Daten
{
    /// <summary>
    /// For organisers in the country CountryCodeToListenTo, the VAT rate OriginalVAT is replaced by OverwriteVAT.
    /// </summary>
    [Serializable]
    public class VATRulerForOrganisations
    {
        public string CountryCodeToListenTo { get; set; }
        public decimal OriginalVAT { get; set; }
        public decimal OverwriteVAT { get; set; }
    }
}
