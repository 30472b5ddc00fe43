using System;
using System.Collections.Generic;

namespace K3Daten
{
    /// <summary>
    /// The languages the texts are kept in, and the language chosen for each use. While
    /// useMultiLanguageSupport is off, every text reads and writes the German value.
    /// </summary>
    public static class languageChoise
    {
        public enum languages
        {
            deutsch,
            english,
            francaise,
            italiano
        }

        /// <summary>
        /// Texts are kept and shown in several languages.
        /// </summary>
        public static bool useMultiLanguageSupport { get; set; }

        /// <summary>
        /// While set, the multilingual properties read the original (German) values.
        /// </summary>
        public static bool loadOriginalValues { get; set; }

        public static languages ChoosenLanguageDefault { get; set; } = languages.deutsch;
        public static languages ChoosenLanguageForEditingKursPool { get; set; } = languages.deutsch;
        public static languages ChoosenLanguageForEditingMitgliedschaften { get; set; } = languages.deutsch;
        public static languages ChoosenLanguageForEditingLocations { get; set; } = languages.deutsch;
        public static languages ChoosenLanguageForCMSSystem { get; set; } = languages.deutsch;
        public static languages ChoosenLanguageForOutputMedium { get; set; } = languages.deutsch;

        /// <summary>
        /// The saved translations of fixed texts (German text and its translations).
        /// </summary>
        public static multiLingualDictionary languageDictionary { get; set; }
    }

    /// <summary>
    /// A list of fixed texts in the four languages.
    /// </summary>
    [Serializable]
    public class multiLingualDictionary
    {
        public List<multiLingualDictionaryItem> data { get; set; } = new List<multiLingualDictionaryItem>();
    }

    /// <summary>
    /// One fixed text in the four languages.
    /// </summary>
    [Serializable]
    public class multiLingualDictionaryItem
    {
        public string descriptionDE { get; set; }
        public string descriptionEN { get; set; }
        public string descriptionFR { get; set; }
        public string descriptionIT { get; set; }
    }
}
