/*
 * Holds one product option read from JSON. Newtonsoft.Json maps each snake_case key named in a
 * JsonProperty attribute onto its property, so a property can be renamed freely, but changing a
 * key string breaks the mapping for that field.
 */
using Newtonsoft.Json;
using System;

namespace KontactInterface.Models
{
    public class IcasProductOption
    {
        [JsonProperty("product_option_id")]
        public long ProductOptionId { get; set; }
        [JsonProperty("product_id")]
        public long ProductId { get; set; }
        [JsonProperty("short_code")]
        public string ShortCode { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("service_times")]
        public byte ServiceTimes { get; set; }
        [JsonProperty("service_duration")]
        public short ServiceDuration { get; set; }
        /// <summary>
        /// The key is spelled service_rythm and must match the incoming JSON letter for letter,
        /// whatever the property is called.
        /// </summary>
        [JsonProperty("service_rythm")]
        public IcasServiceRhythm ServiceRhythm { get; set; }
        [JsonProperty("price")]
        public decimal Price { get; set; }
        [JsonProperty("price_type")]
        public IcasPriceType PriceType { get; set; }
        [JsonProperty("vat")]
        public IcasVatRange Vat { get; set; }
        [JsonProperty("deprecated")]
        public byte Deprecated { get; set; }
        [JsonProperty("visibility")]
        public IcasProductVisibility Visibility { get; set; }
        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }
        [JsonProperty("modified_at")]
        public DateTime ModifiedAt { get; set; }
    }
}
