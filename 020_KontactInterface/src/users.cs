/*
 * Holds one user account record. Ids and login counters are numbers and blocked is a string. The
 * three login and password-change times are nullable, so a missing time stays null instead of
 * DateTime.MinValue.
 */
using System;

namespace KontactInterface
{
    public class users
    {
        public long user_id { get; set; }
        public int role_id { get; set; }
        public string email { get; set; }
        public string password { get; set; }
        public string user_display_name { get; set; }
        public string recover_email { get; set; }
        public string blocked { get; set; }
        public DateTime? last_successful_login { get; set; }
        public DateTime? last_failed_login { get; set; }
        public DateTime? password_changed_at { get; set; }
        public int count_successful_login { get; set; }
        public int count_failed_login { get; set; }

    }
}
