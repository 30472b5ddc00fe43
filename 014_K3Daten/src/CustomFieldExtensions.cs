/*
 * Holds one user-defined form field: its type, its answer, whether it is required or
 * multi-selectable, and its label and list options in four languages. The Description and
 * listItems getters pick the text through the global languageChoise settings, so getListValues and
 * getWeightedValue, which read listItems, follow the current language too. For a list field
 * listItems holds the options and value the chosen ones. For a rating field listItems holds the
 * maximum and value the answer.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;

namespace K3Daten
{

    
    [Serializable]
    public class CustomFieldExtensions : IDisposable
    {
        #region Private Member

        
        tblPublicEnums.formAndControlUsage _DataExtensionPosition;

        bool _IsMutliSelectable = false;

        /// <summary>
        /// Nur für das zuweisen der benutzereingaben um die gefüllten Felder besser in der Anzeigen-/Druck- und Datatablelogik 
        /// behalten zu können.
        /// </summary>
        bool _IsRequired = false;
        /// <summary>
        /// The untyped answer: getSelectedListValues casts it to string, and getWeightedValue
        /// parses its ToString as an integer.
        /// </summary>
        object _Value;
        tblPublicEnums.datatypes _ValueType;
        string _Description;

        #region Multi Language String Properties

        string _DescriptionFR;

        string _DescriptionIT;
        string _DescriptionEN;

#endregion
#region MultiLanguage Member

        /// <summary>
        /// Unlike the description fields, all list-item fields start as empty strings, so listItems
        /// gives empty rather than null until set.
        /// </summary>
        string _ListItems = string.Empty;
        string _listItemsFR = string.Empty;
        string _listItemsIT = string.Empty;
        string _listItemsEN = string.Empty;

#endregion
#endregion


        int _id;

        public void Dispose()
        {
            
        }

        #region Public Propertys


        public tblPublicEnums.formAndControlUsage dataExtensionPosition
        {
            get => _DataExtensionPosition;
            set => _DataExtensionPosition = value;
        }

        public string fDescription
        {
            get
            {
                // Prefixes the language-resolved Description, e.g. "Age" becomes "fAge"; an empty
                // Description gives just "f".
                return "f" + Description;
            }
        }

        public string Description
        {
            get
            {
                string aDescription = string.Empty;
                // With support on, deutsch reads the base field _Description and the other three
                // languages read their own properties; a language value outside these four returns
                // the empty string. With support off, the base text is used.
                if (languageChoise.useMultiLanguageSupport)
                {
                    switch (languageChoise.ChoosenLanguageDefault)
                    {
                        case languageChoise.languages.deutsch:
                            aDescription = _Description;
                            break;
                        case languageChoise.languages.english:
                            aDescription = DescriptionEN;
                            break;
                        case languageChoise.languages.francaise:
                            aDescription = DescriptionFR;
                            break;
                        case languageChoise.languages.italiano:
                            aDescription = DescriptionIT;
                            break;
                    }
                }
                else
                {
                    aDescription = _Description;
                }

                return aDescription;

            }
            // Only the base text is set here; translations go through DescriptionEN, DescriptionIT
            // and DescriptionFR.
            set { _Description = value; }
        }
        public string DescriptionEN { get => _DescriptionEN; set => _DescriptionEN = value; }
        public string DescriptionIT { get => _DescriptionIT; set => _DescriptionIT = value; }
        public string DescriptionFR { get => _DescriptionFR; set => _DescriptionFR = value; }

        public tblPublicEnums.datatypes valueType { get => _ValueType; set => _ValueType = value; }
        public object value { get => _Value; set => _Value = value; }
        public bool isRequired { get => _IsRequired; set => _IsRequired = value; }
        public bool isMutliSelectable { get => _IsMutliSelectable; set => _IsMutliSelectable = value; }
        public string listItems
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    switch (languageChoise.ChoosenLanguageDefault)
                    {
                        case languageChoise.languages.deutsch:
                            return _ListItems;
                        case languageChoise.languages.english:
                            return listItemsEN;
                        case languageChoise.languages.francaise:
                            return listItemsFR;
                        case languageChoise.languages.italiano:
                            return listItemsIT;
                    }
                }
                // Reached when support is off or the language matches none of the cases, so the
                // base list is the fallback.
                return _ListItems;

            }
            set
            {
                // Writes only the base list, the one deutsch reads; translated lists are set
                // through their own properties.
                _ListItems = value;
            }
        }
        public string listItemsEN { get => _listItemsEN; set => _listItemsEN = value; }
        public string listItemsIT { get => _listItemsIT; set => _listItemsIT = value; }
        public string listItemsFR { get => _listItemsFR; set => _listItemsFR = value; }

        public List<string> getListValues
        {
            get
            {
                List<string> aListValues = null;
                // Gives null, not an empty list, for any non-list field, so callers must check for
                // null.
                if (valueType == tblPublicEnums.datatypes.list)
                {
                    aListValues = new List<string>();
                    aListValues.AddRange(Helpers.convertToList(listItems));
                }

                return aListValues;
            }
        }
        public List<string> getSelectedListValues
        {
            get
            {
                List<string> aListValues = null;
                // Also null when nothing is selected; for list fields value must be a string or
                // null, or the cast throws.
                if (valueType == tblPublicEnums.datatypes.list && !string.IsNullOrEmpty((string)value))
                {
                    aListValues = new List<string>();
                    aListValues.AddRange(Helpers.convertToList((string)value));
                }

                return aListValues;
            }
        }

        public decimal? getWeightedValue
        {
            get
            {
                decimal? aReturnValue;
                aReturnValue = null;

                // Scales a rating answer by the maximum held in listItems: answer "3" with
                // listItems "5" gives 3 / 5 = 0.6. A non-rating type, or either string failing to
                // parse, gives null.
                if (valueType == tblPublicEnums.datatypes.rating)
                {
                    int anIntUserAwnser = 0;
                    int anIntMaxValue = 0;
                    bool converted = false;
                    bool convertedMax = false;
                    // An unanswered field (value null) does not parse and yields null.
                    converted = int.TryParse(value?.ToString(), out anIntUserAwnser);
                    convertedMax = int.TryParse(listItems, out anIntMaxValue);

                    if (converted && convertedMax)
                        aReturnValue = Convert.ToDecimal(anIntUserAwnser) / Convert.ToDecimal(anIntMaxValue);
                }
                return aReturnValue;
            }
        }

        public int ID { get => _id; set => _id = value; }


        #endregion
    }
}
