using Newtonsoft.Json;

namespace Obravio {
    /// <summary>
    /// Values count up from 0 by position, so reordering changes stored numbers.
    /// </summary>
    public enum MyLanguage {
        _None,
        _DE,
        _GB,
        _FR,
        _IT,
        _Original,
        _Other
    }
}
