/*
 * Defines the shapes of contact-related records (addresses, e-mails, phones, relations, centers,
 * pupils, school types) that Newtonsoft.Json maps to and from JSON, plus a static holder for an
 * access token, a base URL and one list per record type. The plain classes use snake_case property
 * names that match JSON field names directly; the school classes map fields explicitly with
 * JsonProperty. SchoolType expands its grade range into SchoolGrade objects. SchoolDegree turns
 * the IcasKnownSchoolDegree enum into a fixed set of shared instances that can be looked up by
 * value, number or display name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace KontactInterface
{
    /// <summary>
    /// Process-wide static state: every reader and writer sees the same token, URL and lists, and
    /// each list stays null until some code assigns it.
    /// </summary>
    public class dataHelper
    {
        public static string access_token { get; set; }
        public static string baseURL { get; set; }
        public static List<K3Daten.tblTeilnehmer> teilData { get; set; }
        public static List<contact> serviceContactList { get; set; }
        public static List<users> serviceUsersList { get; set; }
        public static List<address> serviceAddressList { get; set; }
        public static List<emails> serviceEmailList { get; set; }
        public static List<Telephone> serviceTelephoneList { get; set; }
        public static List<contact_relation> serviceContactRelationList { get; set; }
        public static List<SchoolType> serviceSchoolTypeList { get; set; }
        public static List<Pupil> servicePupilList { get; set; }
        public static List<Models.IcasContract> serviceContractList { get; set; }
        public static List<Models.IcasProduct> serviceProductList { get; set; }
        public static List<Models.IcasProductOption> serviceProductOptionList { get; set; }
        public static List<Models.bank_account> serviceBankAccountList { get; set; }
        public static List<Models.contract_item> serviceContractItemsList { get; set; }

    }

    /// <summary>
    /// Property names are kept in snake_case so Newtonsoft matches them to the JSON fields without
    /// attributes.
    /// </summary>
    public class address
    {
        public long           address_id { get; set; }
        public long           contact_id { get; set; }
        public string         street { get; set; }
        public string         postal_code { get; set; }
        public string         city { get; set; }
        public string         state_code { get; set; }
        public string         country_code { get; set; }
        public string         extended { get; set; }
        public AddressType    type { get; set; }
        /// <summary>
        /// Nullable so that a missing or null coordinate in the JSON does not fail deserialization.
        /// </summary>
        public float?         geo_lat { get; set; }
        public float?         geo_lng { get; set; }
        public DateTime?      created_at { get; set; }
        public DateTime?      modified_at { get; set; }

        public enum AddressType
        {
            HOME,
            WORK,
            POSTAL,
            PARCEL,
            INTL,
        }
    }

    /// <summary>
    /// Unlike the other records, the timestamps here are non-nullable, so Newtonsoft throws if the
    /// JSON carries null for them; an absent field leaves DateTime.MinValue.
    /// </summary>
    public class center
    {
       
        public long           center_id { get; set; }
        public long           hierarchy { get; set; }
        public long           system { get; set; }
        public string         country_code { get; set; }
        public string         state_code { get; set; }
        public string         creditor_identifier { get; set; }
        public decimal        locational_rate { get; set; }
        public string         letter_sender { get; set; }
        public string         letter_info { get; set; }
        public string         letter_footer1 { get; set; }
        public string         letter_footer2 { get; set; }
        public string         letter_footer3 { get; set; }
        public string         letter_footer4 { get; set; }
        public decimal        max_teacher_fee { get; set; }
        public int            region_id { get; set; }
        public int            area_id { get; set; }
        public decimal        bonus_limit { get; set; }
        public short          plus { get; set; }
        public DateTime       created_at { get; set; }
        public DateTime       modified_at { get; set; }

    }

    public class contact
    {
        public long              contact_id { get; set; }
        public long              center { get; set; }
        public char? alpha { get; set; }
        public ContactGroup      group { get; set; }
        public string            name { get; set; }
        public string            firstname { get; set; }
        public string            title { get; set; }
        public DateTime?          birthdate { get; set; }
        public Gender            gender { get; set; }
        public string            company { get; set; }
        public string            salutation { get; set; }
        public string            display_name { get; set; }
        public string            display_subhead { get; set; }
        public int?              draft { get; set; }
        public DateTime?         active_on { get; set; }
        public DateTime?         inactive_on { get; set; }
        public DateTime?         created_at { get; set; }
        public DateTime?         modified_at { get; set; }

        public enum ContactGroup
        {
            debitor,
            creditor,
            tenant,
            center,
            pupil,
            staff,
            teacher,
            public_school,
        }

        public enum Gender
        {
            N,
            M,
            F,
            O,
            U,
        }

    }

    public class emails
    {
        public long      email_id { get; set; }
        public long      contact_id { get; set; }
        public string    email { get; set; }
        public EmailType type { get; set; }
        public int       invalid { get; set; }
        public DateTime? created_at { get; set; }
        public DateTime? modified_at { get; set; }

        public enum EmailType
        {
            PRIMARY,
            OTHER,
        }
    }

    public class Telephone
    {
        public long        phone_id { get; set; }
        public long        contact_id { get; set; }
        public string      phone { get; set; }
        public PhoneType   type { get; set; }
        public string      country_code { get; set; }
        public string      availability { get; set; }
        public DateTime?   created_at { get; set; }
        public DateTime?   modified_at { get; set; }

        public enum PhoneType
        {
            voice,
            cell,
            fax,
            text,
            home,
            work,
        }
    }

    public class contact_relation
    {
        public long              contact_relation_id { get; set; }
        public long              contact_id { get; set; }
        public string            related_contact_id { get; set; }
        public relationType      relation { get; set; }
        public DateTime?         created_at { get; set; }
        public DateTime?         modified_at { get; set; }

        public enum relationType
        {
            sibling,
            default_debitor,
            debitor,
            center,
        }
    }

    /// <summary>
    /// JsonProperty maps JSON names to PascalCase properties; this is needed at least for "short"
    /// and "base", which are C# keywords and cannot be used as plain property names.
    /// </summary>
    public class SchoolType
    {
        [JsonProperty("schooltype_id")] public long SchooltypeId { get; set; }
        [JsonProperty("short")]         public string Short { get; set; }
        [JsonProperty("schooltype")]    public string Name { get; set; }
        [JsonProperty("min_grade")]     public int MinGrade { get; set; }
        [JsonProperty("max_grade")]     public int MaxGrade { get; set; }
        [JsonProperty("grade_offset")]  public int GradeOffset { get; set; }
        [JsonProperty("base")]          public string Base { get; set; }
        [JsonProperty("deprecated")]    public int Deprecated { get; set; }
        [JsonProperty("created_at")]    public DateTime CreatedAt { get; set; }
        [JsonProperty("modified_at")]   public DateTime ModifiedAt { get; set; }

        /// <summary>
        /// String formatting and display of a school type show only its name, which is null if the
        /// JSON had none.
        /// </summary>
        public override string ToString()
            => Name;

        /// <summary>
        /// Builds one SchoolGrade per relative grade from MinGrade to MaxGrade inclusive, all
        /// sharing this type's GradeOffset. For MinGrade 1, MaxGrade 3 and offset 4 it yields
        /// absolute grades 5, 6 and 7. If MinGrade is greater than MaxGrade the list is empty.
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<SchoolGrade> GetAllGrades()
        {
            var result = new System.Collections.Generic.List<SchoolGrade>();
            for (var grade = MinGrade; grade <= MaxGrade; ++grade)
            {
                result.Add(new SchoolGrade(grade, GradeOffset));
            }

            return result;
        }
    }

    public class SchoolGrade
    {
        /// <summary>
        /// Holds a grade relative to its school type together with the offset that converts it to
        /// an absolute grade.
        /// </summary>
        public SchoolGrade(int relativeGrade, int gradeOffset)
        {
            RelativeGrade = relativeGrade;
            GradeOffset = gradeOffset;
        }

        /// <summary>
        /// Absolute grade, computed on each read, e.g. relative 2 with offset 4 gives 6.
        /// </summary>
        public int Grade => RelativeGrade + GradeOffset;

        public int RelativeGrade { get; }

        public int GradeOffset { get; }

        /// <summary>
        /// With a positive offset both numbers are shown, so relative 2 with offset 4 reads "6
        /// (2)". With an offset of zero or below only the absolute grade appears, e.g. relative 3
        /// with offset 0 reads "3".
        /// </summary>
        public string DisplayName => GradeOffset > 0 ? $"{Grade} ({RelativeGrade})" : $"{Grade}";

        public override string ToString()
            => DisplayName;
    }

    /// <summary>
    /// One shared instance exists per IcasKnownSchoolDegree member. The private constructor
    /// prevents any others, so instances can be compared by reference.
    /// </summary>
    public class SchoolDegree
    {
        private static readonly System.Collections.Generic.Dictionary<IcasKnownSchoolDegree, SchoolDegree> ValueToInstanceMap;
        private static readonly System.Collections.Generic.Dictionary<string, SchoolDegree> NameToInstanceMap;
        private static readonly object CreationLock;

        /// <summary>
        /// Runs once, before first use of the type, and fills both lookup maps and Values from the
        /// enum's members. Any exception here, such as a duplicate key, becomes a
        /// TypeInitializationException on every later access to the class.
        /// </summary>
        static SchoolDegree()
        {
            CreationLock = new object();
            lock (CreationLock)
            {
                var allValues = Enum.GetValues(typeof(IcasKnownSchoolDegree)).Cast<IcasKnownSchoolDegree>();
                ValueToInstanceMap = allValues.ToDictionary(v => v, v => new SchoolDegree(v));
                // Keys are the display names, so two enum members with the same display name make
                // ToDictionary throw.
                NameToInstanceMap = ValueToInstanceMap.Values.ToDictionary(sd => sd.DisplayName, sd => sd);
                Values = new System.Collections.ObjectModel.ReadOnlyCollection<SchoolDegree>(ValueToInstanceMap.Values.ToList());
            }
        }

        public static System.Collections.Generic.IReadOnlyList<SchoolDegree> Values { get; }

        /// <summary>
        /// Exact, case-sensitive lookup that returns null for unknown names. A null argument throws
        /// ArgumentNullException from the dictionary.
        /// </summary>
        public static SchoolDegree FromName(string displayName)
            => NameToInstanceMap.TryGetValue(displayName, out var result) ? result : null;

        public static SchoolDegree FromValue(IcasKnownSchoolDegree value)
            => ValueToInstanceMap.TryGetValue(value, out var result) ? result : null;

        /// <summary>
        /// Casting an int to the enum never fails, so values with no matching member reach the
        /// lookup and give null.
        /// </summary>
        public static SchoolDegree FromNumericValue(int value)
            => ValueToInstanceMap.TryGetValue((IcasKnownSchoolDegree)value, out var result) ? result : null;

        private SchoolDegree(IcasKnownSchoolDegree value)
        {
            Value = value;
            DisplayName = MITETOR.Extensions.GetEnumMemberDisplayName(value);
        }

        public IcasKnownSchoolDegree Value { get; }

        /// <summary>
        /// Byte form of the enum value; FromNumericValue accepts it back to return the same
        /// instance.
        /// </summary>
        public byte NumericValue => (byte)Value;

        public string DisplayName { get; }

        public override string ToString()
            => DisplayName;
    }

    /// <summary>
    /// The school flags and the desired degree are single bytes. The timestamps are non-nullable,
    /// so a null in the JSON makes deserialization throw.
    /// </summary>
    public class Pupil
    {
        [JsonProperty("pupil_id")]          public long PupilId { get; set; }
        [JsonProperty("schooltype_short")]  public string SchoolTypeShort { get; set; }
        [JsonProperty("grade")]             public int Grade { get; set; }
        [JsonProperty("school")]            public string School { get; set; }
        [JsonProperty("contact_school")]    public byte ContactSchool { get; set; }
        [JsonProperty("permanent_advice")]  public string PermanentAdvice { get; set; }
        [JsonProperty("desired_degree")]    public byte DesiredDegree { get; set; }
        [JsonProperty("promotion_at_risk")] public byte PromotionAtRisk { get; set; }
        [JsonProperty("no_marks")]          public byte NoMarks { get; set; }
        [JsonProperty("moved_up")]          public byte MovedUpYear { get; set; }
        [JsonProperty("external_reference")]
        public string ExternalReference { get; set; }
        [JsonProperty("archive_reference")]
        public string ArchiveReference { get; set; }
        [JsonProperty("created_at")] public DateTime CreatedAt { get; set; }
        [JsonProperty("modified_at")] public DateTime ModifiedAt { get; set; }
    }
}
