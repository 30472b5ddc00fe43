/*
 * Two serializable holders for a BindingList of CustomDataExtensions, one for custom data
 * extensions and one for survey fields. Both renumber each item's ID from 1 in list order on every
 * read and every assignment, so IDs always match the items' current positions.
 */
using DevExpress.Xpo;
using System;
using System.ComponentModel;

namespace K3Daten
{
    [Serializable()]
    public class CustomDataExtension
    {

        System.ComponentModel.BindingList<CustomDataExtensions> _CustomDataExtension;
        public System.ComponentModel.BindingList<CustomDataExtensions> CustomDataExtensionList
        {
            get
            {
                // Creates an empty list on first read; the loop then overwrites the IDs, so items
                // holding 7, 2 and 9 come back as 1, 2 and 3.
                if (_CustomDataExtension == null)
                    _CustomDataExtension = new BindingList<CustomDataExtensions>();
                int i = 1;
                foreach (CustomDataExtensions extension in _CustomDataExtension)
                {
                    extension.ID = i;
                    i++;
                }
                return _CustomDataExtension;

            }
            set
            {
                // Assigning null throws a NullReferenceException in this loop before the field
                // changes.
                int i = 1;
                foreach (CustomDataExtensions extension in value)
                {
                    extension.ID = i;
                    i++;
                }

                _CustomDataExtension = value;
            }
        }

    }



    [Serializable()]
    public class CustomSurveyExtensions 
    {

        System.ComponentModel.BindingList<CustomDataExtensions> _CustomDataSurvey;
        public System.ComponentModel.BindingList<CustomDataExtensions> CustomDataSurvey
        {
            get
            {
                // Same lazy creation and renumbering as CustomDataExtensionList, applied to the
                // survey list.
                if (_CustomDataSurvey == null)
                    _CustomDataSurvey = new BindingList<CustomDataExtensions>();

                int i = 1;
                foreach (CustomDataExtensions extension in _CustomDataSurvey)
                {
                    extension.ID = i;
                    i++;
                }

                return _CustomDataSurvey;


            }
            set
            {
                int i = 1;
                foreach (CustomDataExtensions extension in value)
                {
                    extension.ID = i;
                    i++;
                }
                _CustomDataSurvey = value;
            }
        }

    }
}
