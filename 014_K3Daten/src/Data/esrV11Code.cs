using System;

namespace K3Daten.Data
{
    /// <summary>
    /// stellt die Werte eines ESRV1.1Files bereit
    /// 
    /// </summary>
    public class esrV11Code
    { 
        /// <summary>
        /// vollständiger code endtag. Alle 30 Stellen des ESR Codes (zwecks einfacher Zuordnung)
        /// </summary>
        public string esrCode { get; set; }
        /// <summary>
        /// Bez.-Zahlungen
        /// </summary>
        public string Betrag { get; set; }
        /// <summary>
        /// Feb 12 Feb 13
        /// </summary>
        public string Datum { get; set; }

        /// <summary>
        /// Bez.-Zahlungen/100
        /// </summary>
        public decimal BetragWandlung
        {
            get
            {
                // Convert.ToDecimal reads the text with the current culture. A null Betrag gives
                // 0, and text that is not a number throws.
                decimal rck = Convert.ToDecimal(Betrag);
                // Betrag is held in hundredths, so "12345" becomes 123.45.
                rck /= 100;
                return rck;
            }
        }

        /// <summary>
        /// Datum wird umgewandelt.
        /// </summary>
        public DateTime DatumWandlung
        {
            get
            {
                // Datum is read as YYMMDD, and the year is always put in the 2000s. So "230415" is
                // read as 15.04.2023.
                string str = Datum.Substring(0, 2);
                string mon = Datum.Substring(2, 2);
                string day = Datum.Substring(4, 2);
                // The substrings are taken outside the try. A Datum that is null or shorter than
                // six characters throws instead of returning MinValue.
                try
                {
                    // The date is built as day.month.year and parsed with the current culture. An
                    // impossible date, such as month 13, falls to the catch.
                    return DateTime.Parse(string.Format("{0}.{1}.20{2}",day,mon,str));
                }
                catch 
                {
                    // DateTime.MinValue is returned for a date that cannot be parsed, so callers
                    // must check for it.
                    return DateTime.MinValue;
                }
            }
        }
    }
}
