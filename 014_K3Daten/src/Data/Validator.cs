using System;
using System.Net.Mail;

namespace K3Daten.Data
{
    public static class Validator
    {
        /// <summary>
        /// True for a single mail address of the form name@domain.tld.
        /// </summary>
        public static bool EmailIsValid(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
                return false;
            try
            {
                MailAddress address = new MailAddress(email);
                return address.Address == email && address.Host.Contains(".");
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
