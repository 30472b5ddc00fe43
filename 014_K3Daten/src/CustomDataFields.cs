/*
 * Serializable value types for course data: four wrappers around a single BindingList,
 * AdditionalPrices, which bundles price lines, extension and survey fields and two per-language
 * lists, and the item classes for unit lengths, credit points and additional prices. Every list
 * getter creates an empty list on first read, and setters accept any value including null, which
 * the next read replaces with a new empty list. additionalPrice derives its gross value from net
 * value and VAT on each read and picks its description by the default language. The Dispose
 * methods are empty, so using blocks around these objects release nothing.
 */
using MITETOR.classes;
using KursOrganizer;
using KursOrganizer.classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace K3Daten
{
    [Serializable()]
    public class CustomDataFields :IDisposable
    {
        System.ComponentModel.BindingList<CustomDataExtensions> _ToDoListExtension;
        /// <summary>
        /// Unlike CustomDataExtension, this list does not renumber its items, so their IDs stay as
        /// callers set them.
        /// </summary>
        public System.ComponentModel.BindingList<CustomDataExtensions> CustomDataFieldsList
        {
            get
            {
                if (_ToDoListExtension == null)
                    _ToDoListExtension = new BindingList<CustomDataExtensions>();
                return _ToDoListExtension;
            }
            set
            {
                _ToDoListExtension = value;
            }
        }
        public void Dispose()
        {
        }
    }

    [Serializable()]
    public class toDoList : IDisposable
    {
        System.ComponentModel.BindingList<CustomDataExtensions> _ToDoListExtension;
        public System.ComponentModel.BindingList<CustomDataExtensions> ToDoList
        {
            get
            {
                if (_ToDoListExtension == null)
                    _ToDoListExtension = new BindingList<CustomDataExtensions>();
                return _ToDoListExtension;
            }
            set
            {
                _ToDoListExtension = value;
            }
        }
        public void Dispose()
        {
        }
    }
    [Serializable()]
    public class CreditPointDetailsList : IDisposable
    {
        System.ComponentModel.BindingList<creditPointsPerUnit> _CreditPointsList;
        public System.ComponentModel.BindingList<creditPointsPerUnit> CreditPointsList
        {
            get
            {
                if (_CreditPointsList == null)
                    _CreditPointsList = new BindingList<creditPointsPerUnit>();
                return _CreditPointsList;
            }
            set
            {
                _CreditPointsList = value;
            }
        }
        public void Dispose()
        {
        }
    }
    [Serializable()]
    public class UnitLengthDetailsList : IDisposable
    {
        System.ComponentModel.BindingList<unitLengthPerUnit> _unitLengthPerUnit;
        public System.ComponentModel.BindingList<unitLengthPerUnit> UnitLengthList
        {
            get
            {
                if (_unitLengthPerUnit == null)
                    _unitLengthPerUnit = new BindingList<unitLengthPerUnit>();
                return _unitLengthPerUnit;
            }
            set
            {
                _unitLengthPerUnit = value;
            }
        }
        public void Dispose()
        {
        }
    }
    /// <summary>
    /// Groups the additionalPrice lines (ClientConfiguration), custom extension and survey fields,
    /// and per-language lists of kursPoolLanguageItems and tblMitgliedschaftLanguageItems.
    /// </summary>
    [Serializable()]
    public class AdditionalPrices
    {
        System.ComponentModel.BindingList<CustomDataExtensions> _CustomDataSurvey;
        System.ComponentModel.BindingList<CustomDataExtensions> _CustomDataExtension;
        private List<kursPoolLanguageItems> _Data;
        private List<tblMitgliedschaftLanguageItems> _DataMitgliedschaften;

        /// <summary>
        /// Returns the same list instance on every read after the first, so items added to it stay
        /// in this object.
        /// </summary>
        public List<kursPoolLanguageItems> LanguageData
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

        public List<tblMitgliedschaftLanguageItems> LanguageDataMitgliedschaften
        {
            get
            {
                if (_DataMitgliedschaften == null)
                {
                    _DataMitgliedschaften = new List<tblMitgliedschaftLanguageItems>();
                    return _DataMitgliedschaften;
                }
                else
                    return _DataMitgliedschaften;
            }

            set
            {
                _DataMitgliedschaften = value;
            }
        }

        System.ComponentModel.BindingList<additionalPrice> intern;
        public System.ComponentModel.BindingList<additionalPrice> ClientConfiguration
        {
            get
            {
                if (intern == null)
                    intern = new BindingList<additionalPrice>();
                return intern;
            }
            set
            {
                intern = value;
            }
        }
        public System.ComponentModel.BindingList<CustomDataExtensions> CustomDataExtension
        {
            get
            {
                if (_CustomDataExtension == null)
                    _CustomDataExtension = new BindingList<CustomDataExtensions>();
                return _CustomDataExtension;
            }
            set
            {
                _CustomDataExtension = value;
            }
        }

        public System.ComponentModel.BindingList<CustomDataExtensions> CustomDataSurvey
        {
            get
            {
                if (_CustomDataSurvey == null)
                    _CustomDataSurvey = new BindingList<CustomDataExtensions>();
                return _CustomDataSurvey;
            }
            set
            {
                _CustomDataSurvey = value;
            }
        }
    }

    /// <summary>
    /// Pairs a unit number with a decimal value held in a field named creditPoints, the same shape
    /// as creditPointsPerUnit.
    /// </summary>
    [Serializable()]
    public class unitLengthPerUnit : IDisposable
    {
        int unitNumber;
        public int UnitNumber
        {
            get { return unitNumber; }
            set { unitNumber = value; }
        }


        decimal creditPoints;
        public decimal CreditPoints
        {
            get { return creditPoints; }
            set { creditPoints = value; }
        }

        public void Dispose()
        {
        }
    }

    [Serializable()]
    public class creditPointsPerUnit : IDisposable
    {
        int unitNumber;
        public int UnitNumber
        {
            get { return unitNumber; }
            set { unitNumber = value; }
        }

        
        decimal creditPoints;
        public decimal CreditPoints
        {
            get { return creditPoints; }
            set { creditPoints = value; }
        }

        public void Dispose()
        {
        }
    }

    [Serializable()]
    public class additionalPrice : IDisposable
    {

        /// <summary>
        /// A new price line is valid over the whole DateTime range until ValidFrom and ValidTo are
        /// narrowed, and its mapping starts as an empty string rather than null.
        /// </summary>
        private DateTime _ValidTo = DateTime.MaxValue;
        private DateTime _ValidFrom = DateTime.MinValue;
        private string _MappingToCharacteristikaExtension = String.Empty;




        string _DescriptionFR;
        string _DescriptionIT;
        string _DescriptionEN;

        private string _Description;
        decimal _VAT;
        decimal _NettoValue;
        int _ID;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }


        [DisplayName("Nettowert")]
        public decimal nettoValue
        {
            get { return _NettoValue; }
            set { _NettoValue = value; }
        }

        [DisplayName("Umsatzsteuer")]
        public decimal VAT
        {
            get { return _VAT; }
            set { _VAT = value; }
        }

        /// <summary>
        /// Computed on every read from nettoValue and VAT with the properties class from
        /// publicProperties; it has no setter or stored field, so changing either input changes it
        /// at once.
        /// </summary>
        [DisplayName("Bruttowert")]
        public decimal BruttoValue
        {
            get
            {

                return KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(nettoValue, VAT, publicProperties.Instance().PropertiesClass);
            }
        }

        /// <summary>
        /// Same calculation, except that VAT first passes through vatTranslator for the given
        /// tblTeilnehmer, so the rate used can differ from the stored VAT.
        /// </summary>
        public decimal BruttoValueExtension(tblTeilnehmer veranstalter)
        {

            return KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(nettoValue, StringAndMiscExtensions.vatTranslator(VAT, veranstalter), publicProperties.Instance().PropertiesClass);
        }

        [DisplayName("Beschreibung")]
        public string Description
        {
            // With multi-language support off, returns the base field. With it on, the default
            // language picks the field: deutsch gives the base field, english, francaise and
            // italiano give DescriptionEN, DescriptionFR and DescriptionIT, and any other value
            // gives an empty string. The setter writes only the base field, so with english as the
            // default, setting "Kurs" and reading back returns DescriptionEN, not "Kurs".
            get
            {

                string result = string.Empty;
                if (!languageChoise.useMultiLanguageSupport)
                    return _Description;
                else
                {


                    switch (languageChoise.ChoosenLanguageDefault)
                    {
                        case languageChoise.languages.deutsch:
                            result = _Description;
                            break;

                        case languageChoise.languages.english:
                            result = DescriptionEN;
                            break;
                        case languageChoise.languages.francaise:
                            result = DescriptionFR;
                            break;
                        case languageChoise.languages.italiano:
                            result = DescriptionIT;
                            break;
                        default:
                            break;
                    }
                    return result;
                }
            }
            set { _Description = value; }
        }

        [DisplayName("Beschreibung englisch")]
        public string DescriptionEN
        {
            get { return _DescriptionEN; }
            set { _DescriptionEN = value; }
        }

        [DisplayName("Beschreibung italienisch")]
        public string DescriptionIT
        {
            get { return _DescriptionIT; }
            set { _DescriptionIT = value; }
        }
        [DisplayName("Beschreibung französisch")]
        public string DescriptionFR
        {
            get { return _DescriptionFR; }
            set { _DescriptionFR = value; }
        }

        [DisplayName("Zuordnen nach Charakteristika")]
        public string MappingToCharacteristikaExtension
        {
            get { return _MappingToCharacteristikaExtension; }
            set { _MappingToCharacteristikaExtension = value; }
        }

        [DisplayName("Valide von")]
        public DateTime ValidFrom
        {
            get { return _ValidFrom; }
            set { _ValidFrom = value; }
        }

        [DisplayName("Valide bis")]
        public DateTime ValidTo
        {
            get { return _ValidTo; }
            set { _ValidTo = value; }
        }

        /// <summary>
        /// Per-line rules object; null unless a caller assigns one.
        /// </summary>
        InvoiceSpecialRules customInvoiceSpecialRules;
        [DisplayName("Benutzerdefinierte Rechnungs-Spezialregeln")]
        public InvoiceSpecialRules CustomInvoiceSpecialRules
        {
            get { return customInvoiceSpecialRules; }
            set { customInvoiceSpecialRules = value; }
        }

        public void Dispose()
        {
        }
    }
}
