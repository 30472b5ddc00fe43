/*
 * Maps one product record from snake_case JSON through Newtonsoft attributes, and declares the
 * enums for its category, service rhythm, price type, VAT and visibility fields. Durations, counts
 * and yes/no-style markers are held as bytes or shorts. A product is valid from a required date to
 * an optional end date.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace KontactInterface.Models
{
    public class IcasProduct
    {
        [JsonProperty("product_id")]
        public long ProductId { get; set; }

        [JsonProperty("short_code")]
        public string ShortCode { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("category")]
        public IcasProductCategory Category { get; set; }

        [JsonProperty("min_contract_duration")]
        public byte MinContractDuration { get; set; }

        [JsonProperty("cancel_period")]
        public byte CancelPeriod { get; set; }

        [JsonProperty("auto_extension")]
        public byte AutoExtension { get; set; }

        [JsonProperty("service_duration")]
        public short ServiceDuration { get; set; }

        /// <summary>
        /// The JSON key is spelled "service_rythm" and must stay that way to match the incoming
        /// field, even though the property is named ServiceRhythm.
        /// </summary>
        [JsonProperty("service_rythm")]
        public IcasServiceRhythm ServiceRhythm { get; set; }

        [JsonProperty("service_times_min")]
        public short ServiceTimesMin { get; set; }

        [JsonProperty("service_times_max")]
        public short ServiceTimesMax { get; set; }

        [JsonProperty("service_times_delta")]
        public short ServiceTimesDelta { get; set; }

        [JsonProperty("service_times_base")]
        public short ServiceTimesBase { get; set; }

        [JsonProperty("price_type")]
        public IcasPriceType PriceType { get; set; }

        [JsonProperty("vat")]
        public IcasVatRange Vat { get; set; }

        [JsonProperty("valid_from")]
        public DateTime ValidFrom { get; set; }

        /// <summary>
        /// Nullable, so null marks a product with no end date, while ValidFrom is always required.
        /// </summary>
        [JsonProperty("valid_to")]
        public DateTime? ValidTo { get; set; }

        [JsonProperty("visibility")]
        public IcasProductVisibility Visibility { get; set; }

        [JsonProperty("single")]
        public byte Single { get; set; }

        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("modified_at")]
        public DateTime ModifiedAt { get; set; }
    }

    public enum IcasProductCategory
    {
        [EnumMember(Value = "term")]
        Term,

        [EnumMember(Value = "quota")]
        Quota,

        [EnumMember(Value = "other")]
        Other
    }

    public enum IcasServiceRhythm
    {
        [EnumMember(Value = "once")]
        Once,

        [EnumMember(Value = "per_week")]
        PerWeek,

        [EnumMember(Value = "per_month")]
        PerMonth
    }

    /// <summary>
    /// Once has no EnumMember, so under string conversion it is written as its member name "Once",
    /// while the others use lowercase snake_case strings.
    /// </summary>
    public enum IcasPriceType
    {
        Once,

        [EnumMember(Value = "per_month")]
        PerMonth,

        [EnumMember(Value = "per_unit")]
        PerUnit
    }

    /// <summary>
    /// Member names need a leading underscore because identifiers cannot start with a digit. The
    /// numeric values are ordinals, not rates: _19 is 2, so a numeric write gives 2 and only string
    /// conversion yields "19".
    /// </summary>
    public enum IcasVatRange
    {
        [EnumMember(Value = "0")]
        _0,

        [EnumMember(Value = "7")]
        _7,

        [EnumMember(Value = "19")]
        _19,

        [EnumMember(Value = "20")]
        _20
    }
    public enum IcasProductVisibility
    {
        [EnumMember(Value = "blacklist")]
        Blacklist,

        [EnumMember(Value = "whitelist")]
        Whitelist
    }
}
