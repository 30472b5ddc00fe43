/*
 * Maps XML with a Holidays root element holding repeated Holiday elements onto these classes for
 * XmlSerializer. Each Holiday element becomes one HolidaysHoliday whose Date, DisplayName and
 * Location are read from attributes of the same names, and the elements fill the Holiday list in
 * document order. Because XmlElement is placed on the list property, the Holiday elements sit
 * directly under the root with no wrapper element around them.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace K3Daten
{
    // Hinweis: Für den generierten Code ist mindestens .NET Framework 4.5 oder .NET Core/Standard 2.0 erforderlich.
    /// <remarks/>
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class Holidays
    {

        /// <summary>
        /// Backs the Holiday property and stays null until it is assigned or filled during
        /// deserialization, so readers of Holiday should allow for null.
        /// </summary>
        private System.Collections.Generic.List<HolidaysHoliday> holidayField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Holiday")]
        public System.Collections.Generic.List<HolidaysHoliday> Holiday
        {
            get
            {
                return this.holidayField;
            }
            set
            {
                this.holidayField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class HolidaysHoliday
    {

        /// <summary>
        /// XmlAttribute on a DateTime makes XmlSerializer read and write the value as an
        /// xs:dateTime string; an unparsable value makes Deserialize throw, and a missing attribute
        /// leaves DateTime.MinValue.
        /// </summary>
        private System.DateTime dateField;

        private string displayNameField;

        private string locationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime Date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayName
        {
            get
            {
                return this.displayNameField;
            }
            set
            {
                this.displayNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Location
        {
            get
            {
                return this.locationField;
            }
            set
            {
                this.locationField = value;
            }
        }
    }
}
