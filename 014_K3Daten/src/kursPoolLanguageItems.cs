/*
 * Per-language texts of a course pool entry: kursPoolLanguages holds a list of
 * kursPoolLanguageItems, and AdditionalPrices.LanguageData holds the same item type. Each item has
 * string properties plus the language it belongs to, and nothing here validates or fills them.
 */
using System;
using System.Collections.Generic;

namespace K3Daten
{
    [Serializable()]
    public class kursPoolLanguages

    {
        private List<kursPoolLanguageItems> _Data;

        /// <summary>
        /// Returns the same list instance on every read after the first; assigning null makes the
        /// next read create a new empty list.
        /// </summary>
        public List<kursPoolLanguageItems> data
        {
            get
            {
                if (_Data == null)
                {
                    _Data = new List<kursPoolLanguageItems>();
                    return _Data;
                }
                else
                    return _Data;
            }

            set
            {
                _Data = value;
            }
        }

    }


    /// <summary>
    /// If items are stored with BinaryFormatter, as AgendaLanguages is, the formatter records
    /// private field names, so renaming fields such as _Inhalt or _Textbaustein1 would stop earlier
    /// stored data from filling them; declaration order does not matter.
    /// </summary>
    [Serializable()]
    public  class kursPoolLanguageItems:IDisposable
    {
        string bemerkungCertificate;
        public string BemerkungCertificate
        {
            get { return bemerkungCertificate; }
            set { bemerkungCertificate = value; }
        }
        private string _MultiSelectableItemsTertiary;
        private string _MultiSelectableItemsQuaternary;

        private string _MultiSelectableItemsPrimary;

        private string _MultiSelectableItemsSecondary;

        private string _UnderTitel;

        private string _ExtraKostenTabelle;

        public string ExtraKostenTabelle
        {
            get { return _ExtraKostenTabelle; }
            set { _ExtraKostenTabelle = value; }
        }

        private string _Zulassungsvoraussetzung;

        private string _DifferentCourseUnits;

        private string _CreditPoints;

        private string _MetaDescription;

        private string _Keywords;

        private string _CourseGroupingDetail;

        private string _CourseCategory;

        private string _Kursgruppe;

        private string _ReportTextBaustein;

        private languageChoise.languages _Language;

        /// <summary>
        /// Marks which language the texts belong to; nothing here stops two items in one list from
        /// having the same language.
        /// </summary>
        public languageChoise.languages language
        {
            get { return _Language; }
            set { _Language = value; }
        }
        private string _Kursbezeichung;

        private string _Inhalt;

        private string _Textbaustein4;

        public string Textbaustein1
        {
            get { return _Textbaustein1; }
            set { _Textbaustein1 = value; }
        }
        public string Textbaustein2
        {
            get { return _Textbaustein2; }
            set { _Textbaustein2 = value; }
        }
        public string Textbaustein3
        {
            get { return _Textbaustein3; }
            set { _Textbaustein3 = value; }
        }
        public string Textbaustein4
        {
            get { return _Textbaustein4; }
            set { _Textbaustein4 = value; }
        }


        private string _Textbaustein3;

        private string _Textbaustein2;

        private string _Textbaustein1;
        /// <summary>
        /// Bemerkung reads and writes the field _Inhalt; no field carries the property's own name.
        /// </summary>
        public string Bemerkung
        {
            get { return _Inhalt; }
            set { _Inhalt = value; }
        }

        public string Kursbezeichung
        {
            get { return _Kursbezeichung; }
            set { _Kursbezeichung = value; }
        }


        public string ReportTextBaustein
        {
            get { return _ReportTextBaustein; }
            set { _ReportTextBaustein = value; }
        }

        public string Kursgruppe
        {
            get { return _Kursgruppe; }
            set { _Kursgruppe = value; }
        }

        public string CourseCategory
        {
            get { return _CourseCategory; }
            set { _CourseCategory = value; }
        }

        public string CourseGroupingDetail
        {
            get { return _CourseGroupingDetail; }
            set { _CourseGroupingDetail = value; }
        }

        public string underTitel
        {
            get { return _UnderTitel; }
            set { _UnderTitel = value; }
        }


        public string Keywords
        {
            get { return _Keywords; }
            set { _Keywords = value; }
        }

        public string MetaDescription
        {
            get { return _MetaDescription; }
            set { _MetaDescription = value; }
        }


        /// <summary>
        /// Credit points are free text here, unlike the decimal in creditPointsPerUnit, so no
        /// numeric check or conversion happens at this level.
        /// </summary>
        public string creditPoints
        {
            get
            {

                return _CreditPoints;
            }
            set
            {
                _CreditPoints = value;
            }
        }

        public string DifferentCourseUnits
        {
            get
            {
                return _DifferentCourseUnits;
            }
            set
            {
                _DifferentCourseUnits = value;
            }
        }

        public string Zulassungsvoraussetzung
        {
            get
            {

                return _Zulassungsvoraussetzung;


            }
            set
            {
                _Zulassungsvoraussetzung = value;
            }
        }

        /// <summary>
        /// Each of the four multi-select values is a single string.
        /// </summary>
        public string multiSelectableItemsPrimary
        {
            get
            {
                return _MultiSelectableItemsPrimary;
            }
            set
            {
                _MultiSelectableItemsPrimary = value;
            }
        }
        public string multiSelectableItemsSecondary
        {
            get
            {
                return _MultiSelectableItemsSecondary;
            }
            set
            {
                _MultiSelectableItemsSecondary = value;
            }
        }

        public string multiSelectableItemsTertiary
        {
            get
            {
                return _MultiSelectableItemsTertiary;
            }
            set
            {
                _MultiSelectableItemsTertiary = value;
            }
        }
        public string multiSelectableItemsQuaternary
        {
            get
            {
                return _MultiSelectableItemsQuaternary;
            }
            set
            {
                _MultiSelectableItemsQuaternary = value;
            }
        }
        public void Dispose()
        {
        }
    }
}
