/*
 * Holds one answer to one survey question for statistics: the question text and type, the answer
 * in a field per kind (text, number, yes/no, date, list values), and the customer name, form name
 * and running number it belongs to. Most properties pass straight through to private fields.
 * numberValues hides the number for non-numeric types, stringValues turns RTF input into plain
 * text, and multiListItems is created on first read. The nested datatypes enum defines the
 * question kinds this class tests against.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;

namespace K3Daten
{
    public class surveyDataStatisticsParticipantsExtension
    {

        #region "Properties"
        public string Description
        {
            get
            {
                string aDescription = string.Empty;

                aDescription = _Description;
                return aDescription;

            }
            set { _Description = value;  }
        }

        public datatypes valueType { get => _ValueType; set => _ValueType = value; }

        public string listItemValues { get => _ListItemValues; set => _ListItemValues = value; }

        public bool boolValues { get => _BoolValues; set => _BoolValues = value; }
        public decimal? numberValues
        {
            get
            {
                // Text, list, date and information questions read as null even when a number was
                // stored, so sums or averages over numberValues leave them out. Number, yesNo,
                // rating, none and yesNoWithText return the stored value.
                if (valueType == datatypes.text || valueType == datatypes.list || valueType == datatypes.date || valueType == datatypes.information)
                    return null;
                else
                    return _NumberValues;
            }
            set => _NumberValues = value;
        }

        public string stringValues { get => _StringValues;
            set {

                // A value beginning with "{" is taken as RTF and loaded into a new
                // RichEditDocumentServer, whose Text gives the plain text that is stored instead;
                // e.g. an RTF string holding one bold word stores just that word. Any other value,
                // null included, is stored as given.
                if (value != null && value.StartsWith("{"))
                {
                    DevExpress.XtraRichEdit.RichEditDocumentServer rd = new DevExpress.XtraRichEdit.RichEditDocumentServer();
                    rd.CreateNewDocument();
                    rd.RtfText = value;
                    _StringValues = rd.Text;
                }
                else
                    _StringValues = value;
            
            
            } }
        public DateTime dateTimeValues { get => _DateTimeValues; set => _DateTimeValues = value; }
        public object value { get => _Value; set => _Value = value; }
        public bool isRequired { get => _IsRequired; set => _IsRequired = value; }
        public bool isMutliSelectable { get => _IsMutliSelectable; set => _IsMutliSelectable = value; }
        public string listItems
        {
            get
            {
                string aListItems = string.Empty;

                aListItems = _ListItems;
                return aListItems;

            }
            set
            {
                _ListItems = value;
            }
        }
        public int internalID { get => _InternalID; set => _InternalID = value; }
        public string CustomerName { get => _CustomerName; set => _CustomerName = value; }
        public List<string> multiListItems
        {
            get
            {
                // Created on first read so the getter never returns null and callers can add items
                // directly; setting null makes the next read create a fresh empty list.
                if (_MultiListItems == null)
                    _MultiListItems = new List<string>();

                return _MultiListItems;
            }
            set => _MultiListItems = value;
        }
        /// <summary>
        /// Reads and writes the _Kursname field.
        /// </summary>
        public string Bogenname { get => _Kursname; set => _Kursname = value; }
        public DateTime CreateDate { get => createDate; set => createDate = value; }
        public int RunningID { get => runningID; set => runningID = value; }

        #endregion

        #region "Enum"
        /// <summary>
        /// Declaration order fixes the underlying integers, number as 0 through yesNoWithText as 8,
        /// so reordering the members changes their numeric values.
        /// </summary>
        public enum datatypes
        {
            [LocalizedEnumDescription("number")]
            number,
            [LocalizedEnumDescription("text")]
            text,
            [LocalizedEnumDescription("list")]
            list,
            [LocalizedEnumDescription("yesNo")]
            yesNo,
            [LocalizedEnumDescription("date")]
            date,
            [LocalizedEnumDescription("rating")]
            rating,
            [LocalizedEnumDescription("information")]
            information,
            [LocalizedEnumDescription("none")]
            none,
            [LocalizedEnumDescription("yesNoWithText")]
            yesNoWithText
        }

        #endregion
        #region "Member"
        int runningID;
        DateTime createDate;
        DateTime _DateTimeValues;
        string _ListItemValues;
        bool _BoolValues;
        decimal? _NumberValues;
        string _StringValues;
        private int _InternalID;
        private string _CourseCategory;
        private string _CourseGroupingDetailed;
        private string _KursGruppe;
        private DateTime _EndTime;
        private DateTime _StartTime;
        private string _CourseleaderName;
        private string _CustomerName;
        private List<string> _MultiListItems;
        private string _CustomerRepGuid;
        private string _Kursnummer;
        private string _Kursname;
        private bool _IsMutliSelectable;
        private bool _IsRequired;
        private object _Value;
        private datatypes _ValueType;
        private string _Description;
        private string _DescriptionFR;
        private string _DescriptionIT;
        private string _DescriptionEN;
        /// <summary>
        /// List items start empty rather than null, so listItems returns an empty string until set.
        /// </summary>
        private string _ListItems = string.Empty;
        private string _listItemsFR = string.Empty;
        private string _listItemsIT = string.Empty;
        private string _listItemsEN = string.Empty;
        #endregion

    }
}
