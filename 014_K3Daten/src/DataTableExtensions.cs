using System.Globalization;

namespace K3Daten
{
    public static class DataTableExtensions
    {
        #region GetDecimalValueFromString
        /// <summary>
        /// Return a strapped value from string; German formatted strings are allowed.
        /// Value can contain a "." or a "," as decimal seperator- all others are ignored
        /// </summary>
        /// <param name="value">string value that contains a valid number</param>
        /// <returns>The number as decimal value, 0 as fallback</returns>
        public static decimal GetDecimalValueFromString(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return decimal.Zero;

            // Commas become dots, then every dot but the last is dropped. "1.234,56" becomes
            // "1.234.56", then "1234.56". "1.234" stays 1.234, not 1234.
            var output = value.ToString().Replace(",", ".");
            int lastSeparator = output.LastIndexOf('.');
            if (lastSeparator >= 0)
                output = output.Substring(0, lastSeparator).Replace(".", "") + output.Substring(lastSeparator);
            // Only null or empty input yields zero. Text that is not a number makes
            // Convert.ToDecimal throw.
            return System.Convert.ToDecimal(output, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
