// Stand-in for s2industries.ZUGFeRD (outside e-invoice library, served by no registry): its code lists, as far as 014 ZUGFeRDDocument uses them.
namespace s2industries.ZUGFeRD
{
    public enum CountryCodes { DE, CH }
    public enum CurrencyCodes { EUR }
    /// <summary>UNTDID 4461 codes (0: none chosen).</summary>
    public enum PaymentMeansTypeCodes { SEPADirectDebit = 59 }
    public enum QuantityCodes { C62 }
    public enum TaxTypes { VAT }
    public enum TaxCategoryCodes { E, G, K, S, Z }
    public enum TaxExemptionReasonCodes { VATEX_EU_9, VATEX_EU_132, VATEX_EU_133 }
    public enum TaxRegistrationSchemeID { VA, FC }
}
