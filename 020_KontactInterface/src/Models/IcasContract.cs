/*
 * Maps one contract record from snake_case JSON onto typed properties through Newtonsoft
 * JsonProperty attributes, and declares the enums its coded fields use. Dates that may be absent,
 * such as the termination dates, are nullable, while markers such as draft and cancelled are
 * carried as bytes. The properties reference the nested enums. The top-level category, flag and
 * pay-type enums repeat the same wire strings with capitalised member names. EnumMember strings
 * only matter where enums are written as strings, for example with StringEnumConverter; otherwise
 * Newtonsoft writes the numeric member value.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace KontactInterface.Models
{
    public class IcasContract
    {
        [JsonProperty("contract_id")]
        public long ContractId { get; set; }

        [JsonProperty("center_id")]
        public long CenterId { get; set; }

        [JsonProperty("pupil_id")]
        public long PupilId { get; set; }

        [JsonProperty("debitor_id")]
        public long DebitorId { get; set; }

        [JsonProperty("bank_account_id")]
        public long BankAccountId { get; set; }

        [JsonProperty("default_pay_type")]
        public IcasDefaultPayType DefaultPayType { get; set; }

        /// <summary>
        /// A byte, so the due day must fit in 0–255.
        /// </summary>
        [JsonProperty("default_due_day")]
        public byte DefaultDueDay { get; set; }

        /// <summary>
        /// A non-nullable DateTime: an absent key leaves default(DateTime), and a JSON null cannot
        /// be stored here.
        /// </summary>
        [JsonProperty("signed_on")]
        public DateTime SignedOn { get; set; }

        [JsonProperty("starts_on")]
        public DateTime StartsOn { get; set; }

        [JsonProperty("school_starts_on")]
        public DateTime SchoolStartsOn { get; set; }

        [JsonProperty("initial_contract_duration")]
        public byte InitialContractDuration { get; set; }

        [JsonProperty("initial_product_short_code")]
        public string InitialProductShortCode { get; set; }

        /// <summary>
        /// Nullable, so null means the termination date has not been set.
        /// </summary>
        [JsonProperty("termination_not_before")]
        public DateTime? TerminationNotBefore { get; set; }

        [JsonProperty("termination_effective_on")]
        public DateTime? TerminationEffectiveOn { get; set; }

        [JsonProperty("termination_received_on")]
        public DateTime? TerminationReceivedOn { get; set; }

        [JsonProperty("termination_cause")]
        public string TerminationCause { get; set; }

        [JsonProperty("real_contract_duration")]
        public byte RealContractDuration { get; set; }

        [JsonProperty("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// Uses the nested enums, not IcasContractCategory or IcasPayType below; the nested category
        /// enum lacks EnumMember values, so its string output is the member name.
        /// </summary>
        [JsonProperty("category")]
        public IcasDefaultcategory ContractCategory { get; set; }

        /// <summary>
        /// Nullable, so an absent or null value stays null. The enum has no [Flags] attribute, so
        /// it holds a single member rather than a combined set.
        /// </summary>
        [JsonProperty("flags")]
        public IcasDefaultflags? Flags { get; set; }

        /// <summary>
        /// These markers are bytes rather than bools, so whatever number is sent in 0–255 is kept
        /// as is.
        /// </summary>
        [JsonProperty("draft")]
        public byte Draft { get; set; }

        [JsonProperty("document_present")]
        public byte DocumentPresent { get; set; }

        [JsonProperty("takeover")]
        public byte Takeover { get; set; }

        [JsonProperty("ignore_new")]
        public byte IgnoreNew { get; set; }

        [JsonProperty("cancelled")]
        public byte Cancelled { get; set; }

        [JsonProperty("final_invoice")]
        public byte FinalInvoice { get; set; }

        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("modified_at")]
        public DateTime ModifiedAt { get; set; }

        /// <summary>
        /// The EnumMember strings match those of the top-level IcasPayType, so either enum reads
        /// the same wire values when converted as strings.
        /// </summary>
        public enum IcasDefaultPayType
        {
            [EnumMember(Value = "cash")]
            cash,
            [EnumMember(Value = "credit_transfer")]
            creditTransfer,
            [EnumMember(Value = "direct_debit")]
            directDebit
        }
        public enum IcasDefaultcategory
        {
            term,
            quota
        }

        /// <summary>
        /// Member names equal the wire strings, so string conversion works here without EnumMember
        /// attributes.
        /// </summary>
        public enum IcasDefaultflags
        {
            noStatistics,
            vacation50,
            draft,
            inactive
        }

    }

    /// <summary>
    /// Carries the same values as the nested category enum. EnumMember is needed because the
    /// capitalised names differ from the lowercase wire strings.
    /// </summary>
    public enum IcasContractCategory
    {
        [EnumMember(Value = "term")]
        Term,

        [EnumMember(Value = "quota")]
        Quota
    }

    /// <summary>
    /// Carries the same wire strings as the nested IcasDefaultflags, with capitalised member names.
    /// </summary>
    public enum IcasContractFlags
    {
        [EnumMember(Value = "noStatistics")]
        NoStatistics,

        [EnumMember(Value = "vacation50")]
        Vacation50,

        [EnumMember(Value = "draft")]
        Draft,

        [EnumMember(Value = "inactive")]
        Inactive
    }


    public enum IcasPayType
    {
        [EnumMember(Value = "cash")]
        Cash,

        [EnumMember(Value = "credit_transfer")]
        CreditTransfer,

        [EnumMember(Value = "direct_debit")]
        DirectDebit
    }

}
