using System;
using System.Collections.Generic;

namespace K3Daten
{
    /// <summary>
    /// One custom data field (additional data of a booking, a person or a course): its texts in
    /// four languages, its kind, the choices of a list and the value entered.
    /// </summary>
    [Serializable]
    public class CustomDataExtensions
    {
        /// <summary>
        /// The kind of the field; the order is that of the web booking format (008), whose values are cast to it.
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
            yesNoWithText,
            [LocalizedEnumDescription("radioGroup")]
            radioGroup
        }

        public int ID { get; set; }
        public int orderID { get; set; }
        public string Description { get; set; }
        public string DescriptionEN { get; set; }
        public string DescriptionFR { get; set; }
        public string DescriptionIT { get; set; }
        public datatypes valueType { get; set; } = datatypes.text;
        public object value { get; set; }
        public bool isRequired { get; set; }
        public bool isMutliSelectable { get; set; }

        /// <summary>
        /// The choices of a list field, separated as Helpers.convertToList reads them.
        /// </summary>
        public string listItems { get; set; } = string.Empty;
        public string listItemsEN { get; set; } = string.Empty;
        public string listItemsFR { get; set; } = string.Empty;
        public string listItemsIT { get; set; } = string.Empty;

        /// <summary>
        /// The answers counted as right (surveys).
        /// </summary>
        public string correctValues { get; set; }
    }

    /// <summary>
    /// A custom data field that can start a workflow when its sheet is saved or before it is shown.
    /// </summary>
    [Serializable]
    public class CustomDataExtensionsWithWorkflow : CustomDataExtensions
    {
        public enum methodCallsOnSave { none }
        public enum methodCallsPreFetch { none }

        public methodCallsOnSave WorkflowGeneratorOnSave { get; set; } = methodCallsOnSave.none;
        public methodCallsPreFetch WorkflowGeneratorPreFetch { get; set; } = methodCallsPreFetch.none;
    }

    /// <summary>
    /// A custom data field of a person's sheet, with the names of the person, of the person above
    /// it and of the sheet, for lists over many sheets.
    /// </summary>
    public class CustomDataExtensionsWithWorkflowWithNames : CustomDataExtensionsWithWorkflow
    {
        public string CustomerName { get; set; }
        public string CustomerSuperiorDataName { get; set; }
        public string SheetName { get; set; }
        public string NameOf { get; set; }
        public DateTime DateCreated { get; set; }
    }

    /// <summary>
    /// The fields of a custom data sheet (older form, without workflow).
    /// </summary>
    [Serializable]
    public class CustomDataExtensionList
    {
        public List<CustomDataExtensions> data { get; set; } = new List<CustomDataExtensions>();
    }

    /// <summary>
    /// The fields of a custom data sheet.
    /// </summary>
    [Serializable]
    public class CustomDataExtensionListWithWorkFlow
    {
        public List<CustomDataExtensionsWithWorkflow> data { get; set; } = new List<CustomDataExtensionsWithWorkflow>();
    }

    /// <summary>
    /// Which custom data sheets to list: those of a person and its company, or those with a name.
    /// </summary>
    public class filterCustomDataObject
    {
        public bool FilterByCompanyData { get; set; }
        public int PersonTNID { get; set; }
        public bool FilterBySheetName { get; set; }
        public string SheetName { get; set; }
    }
}
