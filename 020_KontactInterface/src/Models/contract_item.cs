/*
 * Holds one priced line of a contract, linked through contract_id and a product short code. It
 * carries the service amount, price type and VAT as enums whose member names match the snake_case
 * wire strings.
 */
using System;
using System.Linq.Expressions;
using System.Net.NetworkInformation;

namespace KontactInterface.Models
{
    public class contract_item
    {
        public long contract_item_id { get; set; }

        public long contract_id { get; set; }

        public string product_short_code { get; set; }

        public string item { get; set; }

        public DateTime starts_on { get; set; }

        /// <summary>
        /// Nullable, so null means the item runs with no set end date.
        /// </summary>
        public DateTime? ends_on { get; set; }

        public short service_times { get; set; }

        public short service_duration { get; set; }

        public serviceRythm service_rythm { get; set; }

        /// <summary>
        /// Nullable, so null means no value was given, as opposed to 0.
        /// </summary>
        public short? single { get; set; }

        public decimal price { get; set; }

        public priceType price_type { get; set; }

        /// <summary>
        /// Nullable, so an item can carry a price without any percentage.
        /// </summary>
        public decimal? percent { get; set; }

        public vatTypes vat { get; set; }

        public string description { get; set; }

        public DateTime? due_on { get; set; }

        public DateTime created_at { get; set; }

        public DateTime modified_at { get; set; }

        public enum serviceRythm
        {
            once,
            per_week,
            per_month,
        }

        public enum priceType
        {
            once,
            per_month,
            per_unit,
        }

        /// <summary>
        /// The explicit values equal the rates, so (int)vat gives 19 for nineteen. The
        /// ordinal-valued IcasVatRange gives 2 for the same rate.
        /// </summary>
        public enum vatTypes
        {
            zero = 0,
            seven = 7,
            nineteen = 19,
            twenty =20
        }
    }
}
