/*
 * Maps an XML import document of seminar records onto objects for
 * System.Xml.Serialization.XmlSerializer. The root element import holds a flat list of seminar
 * elements, and each child element of a seminar fills the public property whose name matches it
 * exactly, letter case included. Reading and writing go only through the public get/set
 * properties, which copy values in and out of private fields with no checks or conversion.
 * Optional numbers and dates come in pairs: a value property plus an XmlIgnore'd bool ending in
 * Specified, which the serializer sets when it reads the element and checks before writing it. All
 * classes are nested in semigatorXML, so the serializer is built for semigatorXML.import, and free
 * text, dates and identifiers are mostly strings that pass through unparsed.
 */
namespace k3ToSemigator {
    
    /// <summary>
    /// Holds only the nested serialization types and has no members of its own, so serializing an
    /// instance of it yields an empty semigatorXML element rather than an import document.
    /// </summary>
    public class semigatorXML
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
        [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
        public class import {
            
            /// <summary>
            /// Backing array for the seminar elements, null on a freshly constructed import until
            /// something assigns it. The property uses XmlElement rather than XmlArray, so each
            /// item is written as its own seminar element directly under import with no wrapping
            /// list element, and array order is element order.
            /// </summary>
            private importSeminar[] seminarField;
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute("seminar")]
            public importSeminar[] seminar {
                get {
                    // Returns the stored array reference itself, so editing an item obtained
                    // through it changes the seminar held by this import.
                    return this.seminarField;
                }
                set {
                    // Keeps the caller's array reference rather than a copy, so later changes to
                    // that array are seen here as well.
                    this.seminarField = value;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
        public class importSeminar {
            
            /// <summary>
            /// Backs stateNew, which the serializer matches case-sensitively, so only an element
            /// spelled stateNew with the capital N fills it.
            /// </summary>
            private string _StateNew;

            /// <summary>
            /// Backs education_voucher. As a plain int with no Specified partner it is always
            /// written, as 0 when never set, and stays 0 when the element is absent on read. An
            /// empty or non-integer element makes deserialization throw instead.
            /// </summary>
            private int _Education_voucher;
            
            /// <summary>
            /// Backs tag_new. Because it is a string, whatever text the element holds is carried
            /// over as is.
            /// </summary>
            private string _Tag_new;

            /// <summary>
            /// The two new time values are strings rather than DateTime, so no time format is
            /// enforced and a value like 09:30 is stored and written back as its element text.
            /// </summary>
            private string _Time_end_new;

            private string _Time_start_new;
            /// <summary>
            /// Backs degree, an int with the same always-written, 0-when-absent and throw-on-empty
            /// behaviour as education_voucher.
            /// </summary>
            private int _Degree;
            /// <summary>
            /// Backs city, filled only from an element named city in lower case.
            /// </summary>
            private string _City;

            /// <summary>
            /// Provider product and event identifiers are held as text, so values with leading
            /// zeros or letters round-trip as they were read.
            /// </summary>
            private string providers_id_productField;
            
            private string providers_id_eventField;
            
            private string titleField;
            
            private string subtitleField;
            
            private string detailsField;
            
            private string objectivesField;
            
            private string target_groupField;
            
            private string tagsField;
            
            /// <summary>
            /// Start and end dates are strings, not DateTime, so any date format the source uses is
            /// accepted and passed on without validation.
            /// </summary>
            private string date_startField;
            
            private string date_endField;
            
            private bool time_startFieldSpecified;
            
            private bool time_endFieldSpecified;
            
            /// <summary>
            /// The base price is a string, so its decimal separator and formatting stay as the
            /// source wrote them, unlike the whole-number ushort prices below.
            /// </summary>
            private string base_priceField;

            private string price_typeField;
            
            /// <summary>
            /// ushort limits this price to whole numbers from 0 to 65535; element text with
            /// decimals, a sign or a larger value makes deserialization throw.
            /// </summary>
            private ushort last_minute_priceField;

            /// <summary>
            /// Presence flag for last_minute_price; the same value-plus-flag pattern repeats for
            /// every field below that has a matching Specified field.
            /// </summary>
            private bool last_minute_priceFieldSpecified;

            /// <summary>
            /// Date-only value. With DataType date the time of day is not written, and a value read
            /// from XML carries a time of midnight.
            /// </summary>
            private System.DateTime last_minute_valid_fromField;

            private bool last_minute_valid_fromFieldSpecified;

            /// <summary>
            /// Early-booking price and the date it is valid until follow the same
            /// value-plus-Specified pattern and ranges as the last-minute pair above.
            /// </summary>
            private ushort fruehbucher_priceField;

            private bool fruehbucher_priceFieldSpecified;

            private System.DateTime fruehbucher_valid_untilField;

            private bool fruehbucher_valid_untilFieldSpecified;

            /// <summary>
            /// A ushort code from 0 to 65535; only the range is enforced here.
            /// </summary>
            private ushort seminars_product_categorieField;

            private bool seminars_product_categorieFieldSpecified;

            /// <summary>
            /// A byte code from 0 to 255, so a larger number in the source fails to read.
            /// </summary>
            private byte seminars_product_propertyField;

            private bool seminars_product_propertyFieldSpecified;

            /// <summary>
            /// Three group price tiers follow, each a ushort price with a byte group size, and each
            /// of the six values has its own Specified flag, so a tier can be written with only its
            /// price or only its size.
            /// </summary>
            private ushort group_priceField;

            private bool group_priceFieldSpecified;

            private byte group_sizeField;

            private bool group_sizeFieldSpecified;

            private ushort group_price_2Field;
            
            private bool group_price_2FieldSpecified;
            
            private byte group_size_2Field;
            
            private bool group_size_2FieldSpecified;
            
            private ushort group_price_3Field;

            private bool group_price_3FieldSpecified;

            private byte group_size_3Field;

            private bool group_size_3FieldSpecified;

            /// <summary>
            /// price_on_request and on_request are bytes without Specified flags, so both are
            /// always written, as 0 when unset, and any value from 0 to 255 is accepted, not only 0
            /// and 1.
            /// </summary>
            private byte price_on_requestField;

            private byte on_requestField;

            private string typeField;

            private string levelField;

            private string dates_noticesField;

            /// <summary>
            /// money_back and free_cancelation behave like price_on_request: always written, 0 by
            /// default, any byte value accepted.
            /// </summary>
            private byte money_backField;

            private byte free_cancelationField;

            /// <summary>
            /// Minimum and maximum attendee counts are independent ints; nothing here checks that
            /// the minimum does not exceed the maximum.
            /// </summary>
            private int attendant_minField;

            private int attendant_maxField;

            private string streetField;

            private string zipcodeField;
            
            /// <summary>
            /// Country id as a byte, so only ids from 0 to 255 can be read.
            /// </summary>
            private byte id_countriesField;
            
            private string location_descriptionField;
            
            private string seminars_typeField;
            
            /// <summary>
            /// Sales tax as a whole-number int, so an element holding a fractional rate such as 7.5
            /// cannot be read into it.
            /// </summary>
            private int sales_taxField;
            
            private string companies_seminars_categoriesField;
            
            private ushort membership_priceField;
            
            private bool membership_priceFieldSpecified;
            
            /// <summary>
            /// Duration is text, so units and wording pass through as written.
            /// </summary>
            private string durationField;
            
            private string stateField;
            
            /// <summary>
            /// Additional cost as a ushort paired with a Specified flag; its tax and text
            /// companions are plain strings.
            /// </summary>
            private ushort additional_cost_priceField;

            private bool additional_cost_priceFieldSpecified;
            
            private string additional_cost_taxField;
            
            private string additional_cost_textField;
            
            /// <summary>
            /// Typed as object, so when a value is present the serializer writes an xsi:type
            /// attribute naming its runtime type, and a null is written as a nil element because
            /// the property is nillable.
            /// </summary>
            private object id_companiesField;
            /***
             * new fields, we have to use same spelling as in XMLs:
             */
            public string tag_new
            {
                get => this._Tag_new;
                // Expression-bodied accessors act like the block-bodied ones below: a direct field
                // write with no validation.
                set => this._Tag_new = value;
            }

            public string time_end_new
            {
                get => this._Time_end_new;
                set => this._Time_end_new = value;
            }

            public string time_start_new
            {
                get => this._Time_start_new;
                set => this._Time_start_new = value;
            }

            public string stateNew
            {
                get => _StateNew;
                set => _StateNew = value;
            }

            public string city
            {
                get => this._City;
                set => this._City = value;
            }


            /// <remarks/>
            public string providers_id_product {
                get {
                    // Returns the identifier text exactly as stored; an absent element leaves it
                    // null and an empty element gives an empty string.
                    return this.providers_id_productField;
                }
                set {
                    this.providers_id_productField = value;
                }
            }
            
            /// <remarks/>
            public string providers_id_event {
                get {
                    return this.providers_id_eventField;
                }
                set {
                    this.providers_id_eventField = value;
                }
            }

            /// <remarks/>
            public int degree
            {
                get => this._Degree;
                set => this._Degree = value;
            }

            public int education_voucher
            {
                get => this._Education_voucher;
                set => this._Education_voucher = value;
            }

            /// <remarks/>
            public string title {
                get {
                    return this.titleField;
                }
                set {
                    this.titleField = value;
                }
            }
            
            /// <remarks/>
            public string subtitle {
                get {
                    return this.subtitleField;
                }
                set {
                    this.subtitleField = value;
                }
            }
            
            /// <remarks/>
            public string details {
                get {
                    return this.detailsField;
                }
                set {
                    this.detailsField = value;
                }
            }
            
            /// <remarks/>
            public string objectives {
                get {
                    return this.objectivesField;
                }
                set {
                    this.objectivesField = value;
                }
            }
            
            /// <remarks/>
            public string target_group {
                get {
                    return this.target_groupField;
                }
                set {
                    this.target_groupField = value;
                }
            }
            
            /// <remarks/>
            public string tags {
                get {
                    return this.tagsField;
                }
                set {
                    this.tagsField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
            public string date_start {
                // A null here is written as a date_start element marked xsi:nil instead of being
                // left out, because of IsNullable=true.
                get {
                    return this.date_startField;
                }
                set {
                    // Reading a nil element sets null, while an empty element without nil sets an
                    // empty string, so callers can tell the two apart.
                    this.date_startField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
            public string date_end {
                get {
                    // Same null and nil handling as date_start.
                    return this.date_endField;
                }
                set {
                    this.date_endField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool time_startSpecified {
                get {
                    return this.time_startFieldSpecified;
                }
                set {
                    this.time_startFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool time_endSpecified {
                get {
                    return this.time_endFieldSpecified;
                }
                set {
                    this.time_endFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
            public string base_price {
                get {
                    // Nillable like date_start, so a price with no value is sent as an explicit
                    // nil element rather than dropped.
                    return this.base_priceField;
                }
                set {
                    this.base_priceField = value;
                }
            }
            
            /// <remarks/>
            public string price_type {
                get {
                    return this.price_typeField;
                }
                set {
                    this.price_typeField = value;
                }
            }

            /// <remarks/>
            public ushort last_minute_price {
                get {
                    return this.last_minute_priceField;
                }
                set {
                    // Setting a price here does not set last_minute_priceSpecified; code that
                    // builds objects must also set that flag to true, or the serializer leaves
                    // this element out of its output.
                    this.last_minute_priceField = value;
                }
            }

            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool last_minute_priceSpecified {
                get {
                    return this.last_minute_priceFieldSpecified;
                }
                set {
                    // The serializer sets this to true when it reads a last_minute_price element,
                    // so false after reading means the element was absent and the price is 0 only
                    // by default.
                    this.last_minute_priceFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime last_minute_valid_from {
                get {
                    return this.last_minute_valid_fromField;
                }
                set {
                    // Unless last_minute_valid_fromSpecified is true this date is not written;
                    // when absent on read it keeps DateTime's default value.
                    this.last_minute_valid_fromField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool last_minute_valid_fromSpecified {
                get {
                    return this.last_minute_valid_fromFieldSpecified;
                }
                set {
                    this.last_minute_valid_fromFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            public ushort fruehbucher_price {
                get {
                    return this.fruehbucher_priceField;
                }
                set {
                    // As with last_minute_price, assigning a value here needs
                    // fruehbucher_priceSpecified set to true before the value is serialized.
                    this.fruehbucher_priceField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool fruehbucher_priceSpecified {
                get {
                    return this.fruehbucher_priceFieldSpecified;
                }
                set {
                    this.fruehbucher_priceFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime fruehbucher_valid_until {
                get {
                    return this.fruehbucher_valid_untilField;
                }
                set {
                    // Written as a date only when fruehbucher_valid_untilSpecified is true; the
                    // time part of an assigned DateTime is dropped on write.
                    this.fruehbucher_valid_untilField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool fruehbucher_valid_untilSpecified {
                get {
                    return this.fruehbucher_valid_untilFieldSpecified;
                }
                set {
                    this.fruehbucher_valid_untilFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            public ushort seminars_product_categorie {
                get {
                    return this.seminars_product_categorieField;
                }
                set {
                    // Needs seminars_product_categorieSpecified set to true to be written, like
                    // the other paired values.
                    this.seminars_product_categorieField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool seminars_product_categorieSpecified {
                get {
                    return this.seminars_product_categorieFieldSpecified;
                }
                set {
                    this.seminars_product_categorieFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            public byte seminars_product_property {
                get {
                    return this.seminars_product_propertyField;
                }
                set {
                    // Byte range 0 to 255 applies; written only with
                    // seminars_product_propertySpecified true.
                    this.seminars_product_propertyField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool seminars_product_propertySpecified {
                get {
                    return this.seminars_product_propertyFieldSpecified;
                }
                set {
                    this.seminars_product_propertyFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            public ushort group_price {
                get {
                    return this.group_priceField;
                }
                set {
                    // Pairs with group_priceSpecified exactly as last_minute_price pairs with its
                    // flag, and the same holds for every group size and for the _2 and _3 tiers.
                    this.group_priceField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool group_priceSpecified {
                get {
                    return this.group_priceFieldSpecified;
                }
                set {
                    this.group_priceFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            public byte group_size {
                get {
                    return this.group_sizeField;
                }
                set {
                    // Group size is a byte, so a tier for a group larger than 255 cannot be
                    // represented.
                    this.group_sizeField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool group_sizeSpecified {
                get {
                    return this.group_sizeFieldSpecified;
                }
                set {
                    this.group_sizeFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            public ushort group_price_2 {
                get {
                    return this.group_price_2Field;
                }
                set {
                    // Second tier price; written only when group_price_2Specified is true,
                    // independently of group_size_2.
                    this.group_price_2Field = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool group_price_2Specified {
                get {
                    return this.group_price_2FieldSpecified;
                }
                set {
                    this.group_price_2FieldSpecified = value;
                }
            }
            
            /// <remarks/>
            public byte group_size_2 {
                get {
                    return this.group_size_2Field;
                }
                set {
                    // Second tier size, a byte from 0 to 255, controlled by group_size_2Specified.
                    this.group_size_2Field = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool group_size_2Specified {
                get {
                    return this.group_size_2FieldSpecified;
                }
                set {
                    this.group_size_2FieldSpecified = value;
                }
            }
            
            /// <remarks/>
            public ushort group_price_3 {
                get {
                    return this.group_price_3Field;
                }
                set {
                    // Third tier price, same rules as the second tier.
                    this.group_price_3Field = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool group_price_3Specified {
                get {
                    return this.group_price_3FieldSpecified;
                }
                set {
                    this.group_price_3FieldSpecified = value;
                }
            }
            
            /// <remarks/>
            public byte group_size_3 {
                get {
                    return this.group_size_3Field;
                }
                set {
                    // Third tier size, same byte range and flag rule as the other sizes.
                    this.group_size_3Field = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool group_size_3Specified {
                get {
                    return this.group_size_3FieldSpecified;
                }
                set {
                    this.group_size_3FieldSpecified = value;
                }
            }
            
            /// <remarks/>
            public byte price_on_request {
                get {
                    return this.price_on_requestField;
                }
                set {
                    // Any byte is stored unchanged; an empty or non-numeric element makes
                    // deserialization throw.
                    this.price_on_requestField = value;
                }
            }
            
            /// <remarks/>
            public byte on_request {
                get {
                    return this.on_requestField;
                }
                set {
                    this.on_requestField = value;
                }
            }
            
            /// <remarks/>
            public string type {
                get {
                    return this.typeField;
                }
                set {
                    this.typeField = value;
                }
            }
            
            /// <remarks/>
            public string level {
                get {
                    return this.levelField;
                }
                set {
                    this.levelField = value;
                }
            }
            
            /// <remarks/>
            public string dates_notices {
                get {
                    return this.dates_noticesField;
                }
                set {
                    this.dates_noticesField = value;
                }
            }
            
            /// <remarks/>
            public byte money_back {
                get {
                    return this.money_backField;
                }
                set {
                    this.money_backField = value;
                }
            }
            
            /// <remarks/>
            public byte free_cancelation {
                get {
                    return this.free_cancelationField;
                }
                set {
                    this.free_cancelationField = value;
                }
            }
            
            /// <remarks/>
            public int attendant_min {
                get {
                    return this.attendant_minField;
                }
                set {
                    // An int with no Specified flag, so 0 is written when unset and read when
                    // absent.
                    this.attendant_minField = value;
                }
            }
            
            /// <remarks/>
            public int attendant_max {
                get {
                    return this.attendant_maxField;
                }
                set {
                    // Stored without comparison to attendant_min.
                    this.attendant_maxField = value;
                }
            }
            
            /// <remarks/>
            public string street {
                get {
                    return this.streetField;
                }
                set {
                    this.streetField = value;
                }
            }
            
            /// <remarks/>
            public string zipcode {
                get {
                    return this.zipcodeField;
                }
                set {
                    this.zipcodeField = value;
                }
            }
            
            /// <remarks/>
            public byte id_countries {
                get {
                    return this.id_countriesField;
                }
                set {
                    // A value above 255 in the source cannot be read into this byte.
                    this.id_countriesField = value;
                }
            }
            
            /// <remarks/>
            public string location_description {
                get {
                    return this.location_descriptionField;
                }
                set {
                    this.location_descriptionField = value;
                }
            }
            
            /// <remarks/>
            public string seminars_type {
                get {
                    return this.seminars_typeField;
                }
                set {
                    this.seminars_typeField = value;
                }
            }
            
            /// <remarks/>
            public int sales_tax {
                get {
                    return this.sales_taxField;
                }
                set {
                    // An absent sales_tax element leaves 0, which the serializer does not
                    // distinguish from an explicit 0.
                    this.sales_taxField = value;
                }
            }
            
            /// <remarks/>
            public string companies_seminars_categories {
                get {
                    return this.companies_seminars_categoriesField;
                }
                set {
                    this.companies_seminars_categoriesField = value;
                }
            }
            
            /// <remarks/>
            public ushort membership_price {
                get {
                    return this.membership_priceField;
                }
                set {
                    // Needs membership_priceSpecified set to true to be written, as with the other
                    // paired prices.
                    this.membership_priceField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool membership_priceSpecified {
                get {
                    return this.membership_priceFieldSpecified;
                }
                set {
                    this.membership_priceFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
            public string duration {
                get {
                    return this.durationField;
                }
                set {
                    // Nillable, so a null duration is written as an xsi:nil element.
                    this.durationField = value;
                }
            }
            

            /// <remarks/>
            public ushort additional_cost_price {
                get {
                    return this.additional_cost_priceField;
                }
                set {
                    // Needs additional_cost_priceSpecified set to true to be written.
                    this.additional_cost_priceField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool additional_cost_priceSpecified {
                get {
                    return this.additional_cost_priceFieldSpecified;
                }
                set {
                    this.additional_cost_priceFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
            public string additional_cost_tax {
                get {
                    return this.additional_cost_taxField;
                }
                set {
                    // Nillable string, so a null tax value is written as a nil element rather than
                    // omitted.
                    this.additional_cost_taxField = value;
                }
            }
            
            /// <remarks/>
            public string additional_cost_text {
                get {
                    return this.additional_cost_textField;
                }
                set {
                    // Plain string without IsNullable, so a null value leaves the element out of
                    // the output.
                    this.additional_cost_textField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
            public object id_companies {
                get {
                    return this.id_companiesField;
                }
                set {
                    // Accepts any object; the value is written under its runtime type, so that
                    // type must itself be serializable by the XmlSerializer.
                    this.id_companiesField = value;
                }
            }

        }

    }

}
