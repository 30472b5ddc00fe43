// Stand-in for Galvira.Sepa (outside SEPA library, served by no registry): SepaBIC, a bank identifier code of ISO 9362 form.
using System;
using System.Text.RegularExpressions;

namespace Galvira.Sepa
{
    public struct SepaBIC
    {
        private readonly string m_sBIC;

        /// <summary>Takes a BIC of 8 or 11 characters (bank, country, location, branch) or null for
        /// none; refuses any other text.</summary>
        public SepaBIC(string sBIC)
        {
            if (sBIC != null && !Regex.IsMatch(sBIC, "^[A-Z]{6}[A-Z0-9]{2}([A-Z0-9]{3})?$"))
            {
                throw new ArgumentException(String.Format("\"{0}\" is no BIC: four letters of the bank, two of the country, two letters or digits of the place and three of the branch, if any.", sBIC));
            }
            m_sBIC = sBIC;
        }

        internal bool IsEmpty
        {
            get { return m_sBIC == null; }
        }

        public override string ToString()
        {
            return m_sBIC ?? String.Empty;
        }
    }
}
