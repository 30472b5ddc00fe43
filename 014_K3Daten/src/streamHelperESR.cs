using System;
using System.Linq;

namespace K3Daten
{
    /// <summary>
    /// Parts of the coding line of Swiss ESR payment slips.
    /// </summary>
    public static class streamHelperESR
    {
        /// <summary>
        /// The ESR participant number (Teilnehmernummer) of an account as the coding line holds it:
        /// "01-12345-6" gives "010123456" (prefix of two digits, number padded to six digits,
        /// check digit), followed by "&gt;" when mitAbschluss is set. The number is the same for
        /// slips in CHF and in EUR.
        /// </summary>
        public static string ESREigeneReferenznummer(string konto, Waehrung waehrung, bool mitAbschluss)
        {
            if (string.IsNullOrWhiteSpace(konto))
                return string.Empty;

            string[] parts = konto.Trim().Split('-');
            string nummer;
            if (parts.Length == 3)
                nummer = Digits(parts[0]).PadLeft(2, '0') + Digits(parts[1]).PadLeft(6, '0') + Digits(parts[2]);
            else
                nummer = Digits(konto).PadLeft(9, '0');

            return mitAbschluss ? nummer + ">" : nummer;
        }

        private static string Digits(string text)
        {
            return new string(text.Where(char.IsDigit).ToArray());
        }
    }
}
