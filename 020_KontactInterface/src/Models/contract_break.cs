/*
 * Holds one dated break for a contract, linked through contract_id, with a numeric category and
 * timestamps.
 */
using System;

namespace KontactInterface.Models
{

    public class contract_break
    {
        public long contract_break_id { get; set; }
        public long contract_id { get; set; }
        public DateTime break_on { get; set; }
        public short category { get; set; }
        public DateTime created_at { get; set; }
        public DateTime modified_at { get; set; }
    }
}
