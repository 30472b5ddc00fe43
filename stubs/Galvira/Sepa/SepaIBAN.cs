// Stand-in for Galvira.Sepa (outside SEPA library, served by no registry): SepaIBAN, an account number checked by ISO 13616 (mod 97).
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Galvira.Sepa
{
    public struct SepaIBAN
    {
        private readonly string m_sIBAN;

        /// <summary>Takes an IBAN in electronic form; refuses a missing one, a wrong form or wrong check digits.</summary>
        public SepaIBAN(string sIBAN)
        {
            if (sIBAN == null)
            {
                throw new ArgumentNullException("sIBAN", "The IBAN is missing.");
            }
            if (!Regex.IsMatch(sIBAN, "^[A-Z]{2}[0-9]{2}[A-Z0-9]{11,30}$"))
            {
                throw new ArgumentException(String.Format("\"{0}\" is no IBAN: two letters, two check digits and 11 to 30 letters or digits.", sIBAN));
            }
            if (Modulo97(sIBAN.Substring(4) + sIBAN.Substring(0, 4)) != 1)
            {
                throw new ArgumentException(String.Format("The check digits of IBAN \"{0}\" are wrong.", sIBAN));
            }
            m_sIBAN = sIBAN;
        }

        /// <summary>Letters count as 10 to 35; the number's remainder is taken digit by digit.</summary>
        private static int Modulo97(string sText)
        {
            int nRemainder = 0;
            foreach (char c in sText)
            {
                string sDigits = Char.IsDigit(c) ? c.ToString() : (c - 'A' + 10).ToString();
                foreach (char d in sDigits)
                {
                    nRemainder = (nRemainder * 10 + (d - '0')) % 97;
                }
            }
            return nRemainder;
        }

        /// <summary>The electronic form of an IBAN as typed or printed ("IBAN DE89 3704 ..."): without
        /// the prefix IBAN and blanks, in capitals. Null stays null.</summary>
        public static string Capture(string sText)
        {
            if (sText == null)
            {
                return null;
            }
            StringBuilder aIBAN = new StringBuilder();
            foreach (char c in sText)
            {
                if (!Char.IsWhiteSpace(c))
                {
                    aIBAN.Append(Char.ToUpperInvariant(c));
                }
            }
            string sIBAN = aIBAN.ToString();
            return sIBAN.StartsWith("IBAN") ? sIBAN.Substring(4) : sIBAN;
        }

        internal bool IsEmpty
        {
            get { return m_sIBAN == null; }
        }

        public override string ToString()
        {
            return m_sIBAN ?? String.Empty;
        }
    }
}
