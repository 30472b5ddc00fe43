using System.Collections.Generic;

namespace K3Daten
{
    /// <summary>
    /// One German original of the lexicon and its translations, one per language. The lexicon is kept
    /// as a JSON list of these in MyLexiconEntriesInDB.RtfText.
    /// </summary>
    public class MyLexiconEntry
    {
        public string OriginalString { get; set; }
        public List<MyAvailableTranslation> MyAvailableTranslations { get; set; } = new List<MyAvailableTranslation>();
    }

    public class MyAvailableTranslation
    {
        public Obravio.MyLanguage Symbol { get; set; }
        public string Translation { get; set; }
    }
}
