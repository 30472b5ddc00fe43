using System.Collections.Generic;

namespace K3Daten
{
    /// <summary>
    /// The contents of one ObravioFiles\&lt;Assembly&gt;_&lt;n&gt;_&lt;Language&gt;.json file: the translated texts of
    /// the documents (forms, user controls, TranslationStrings) of one assembly.
    /// </summary>
    public class MyAssembly
    {
        public List<MyXtraDocument> MyXtraDocuments { get; set; } = new List<MyXtraDocument>();
    }

    /// <summary>One document; its Name ends with "_" and the document's type name.</summary>
    public class MyXtraDocument
    {
        public string Name { get; set; }
        public List<MyUiElement> MyUiElementsList { get; set; } = new List<MyUiElement>();
    }

    /// <summary>The texts of one element of a document, found by the element's Name (or a TLS_ field's name).</summary>
    public class MyUiElement
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string Caption { get; set; }
        public string Hint { get; set; }
        public string ToolTip { get; set; }
        public string NullText { get; set; }
        public string NullValuePrompt { get; set; }
        public string CustomizationFormText { get; set; }
        public string AdvancedModeOptionsLabel { get; set; }
        public string Other { get; set; }
        public string TLS_FieldValue { get; set; }
        public List<string> SuperTipTitlesList { get; set; } = new List<string>();
        public List<string> SuperTipContentsList { get; set; } = new List<string>();
    }
}
