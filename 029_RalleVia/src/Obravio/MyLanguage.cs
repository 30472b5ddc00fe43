/*
 * Lists language choices; NotSet is zero, so it is the default.
 */
using Newtonsoft.Json;

namespace Obravio {
    public enum MyLanguage {
        NotSet,
        German,
        English,
        French,
        Italian,
        _Original,
        _Other,
        /// <summary>
        /// Alias with German's value, so both names compare equal.
        /// </summary>
        Deutsch = German
    }
}
