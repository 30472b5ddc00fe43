/*
 * Holds one bank-account record tied to a contact, with snake_case property names that match the
 * record's field names directly.
 */
using System;

namespace KontactInterface.Models
{
    
    public class bank_account
    {
        public long bank_account_id { get; set; }

        public long contact_id { get; set; }

        public string account_holder { get; set; }

        public string account_number { get; set; }

        public string bank_sort_code { get; set; }

        public string iban { get; set; }

        public string bic { get; set; }

        public string financial_institution { get; set; }

        /// <summary>
        /// Holds a single flag member, so an unset value is primary, the 0 member.
        /// </summary>
        public flag flags { get; set; }

        public DateTime created_at { get; set; }

        public DateTime modified_at { get; set; }

        public enum flag
        {
            primary,
            invalid
        }

    }
}
