namespace MITETOR.Word
{
    /// <summary>
    /// Prepares the spell checker's dictionaries when the main window loads.
    /// </summary>
    public static class InitDictionarySpellchecker
    {
        /// <summary>
        /// No control of this delivery checks spelling, so there is no dictionary to prepare.
        /// </summary>
        public static void InitSpellChecker()
        {
        }
    }
}
