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

        /// <summary>
        /// The 27-digit ESR reference number of an invoice (the short coding line): the run date
        /// (yyMMdd), the customer number (8 digits), the invoice number (6) and the payment
        /// date's ID (6), each cut to its digits and padded with zeros, and the check digit
        /// (modulo 10, recursive).
        /// </summary>
        public static string ESRKurz(DateTime ausfuehrungstermin, string kundennummer, string autoID, string groupForSummary)
        {
            string referenz = ausfuehrungstermin.ToString("yyMMdd") + Fixed(kundennummer, 8) + Fixed(groupForSummary, 6) + Fixed(autoID, 6);
            return referenz + Pruefziffer(referenz);
        }

        /// <summary>
        /// The whole coding line of the slip: the slip type (01 for CHF, 21 for EUR) with the
        /// amount in hundredths (10 digits) and its check digit, "&gt;", the reference number of
        /// ESRKurz, "+ " and the participant number of the account (ESREigeneReferenznummer).
        /// </summary>
        public static string ESRLang(DateTime ausfuehrungstermin, string kundennummer, string autoID, string betrag, Waehrung waehrung, string konto, string groupForSummary)
        {
            decimal amount = Convert.ToDecimal(betrag);
            string betragsteil = (waehrung == Waehrung.CHF ? "01" : "21") + ((long)Math.Round(amount * 100, 0)).ToString().PadLeft(10, '0');
            return betragsteil + Pruefziffer(betragsteil) + ">" + ESRKurz(ausfuehrungstermin, kundennummer, autoID, groupForSummary) + "+ " + ESREigeneReferenznummer(konto, waehrung, true);
        }

        private static string Fixed(string text, int length)
        {
            string digits = Digits(text ?? string.Empty).PadLeft(length, '0');
            return digits.Substring(digits.Length - length);
        }

        private static string Pruefziffer(string digits)
        {
            int[] table = { 0, 9, 4, 6, 8, 2, 7, 1, 3, 5 };
            int carry = 0;
            foreach (char c in digits)
                carry = table[(carry + (c - '0')) % 10];
            return ((10 - carry) % 10).ToString();
        }

        private static string Digits(string text)
        {
            return new string(text.Where(char.IsDigit).ToArray());
        }
    }
}
