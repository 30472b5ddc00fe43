using System;

namespace KursOrganizer.classes
{
    /// <summary>
    /// Gross/net/VAT arithmetic. The VAT is given as a percentage (19 for 19 %); a value of 1 or
    /// less is taken as the rate itself (0.19). Amounts are not rounded here: the callers round
    /// where they show or store them.
    /// </summary>
    public static class BruttoNetto
    {
        /// <summary>
        /// The VAT rate as a fraction (19 and 0.19 both give 0.19).
        /// </summary>
        private static decimal Rate(decimal vat)
        {
            return vat > 1 ? vat / 100 : vat;
        }

        public static decimal getCalculatedBruttoValue(decimal nettoValue, decimal vat, KursOrganizer.CProperties properties)
        {
            return nettoValue * (1 + Rate(vat));
        }

        public static decimal getCalculatedNettoValue(decimal bruttoValue, decimal vat, KursOrganizer.CProperties properties)
        {
            return bruttoValue / (1 + Rate(vat));
        }

        public static decimal getCalculatedUmsatzsteuerValue(decimal nettoValue, decimal vat, KursOrganizer.CProperties properties)
        {
            return nettoValue * Rate(vat);
        }
    }
}
