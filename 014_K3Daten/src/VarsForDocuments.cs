using System;

namespace K3Daten
{
    /// <summary>
    /// A placeholder that documents can use, with the category it is listed under
    /// (VarListExtended.varListForDocuments).
    /// </summary>
    public class VarsForDocuments
    {
        public string Category { get; set; }
        public string Variable { get; set; }
        public string Description { get; set; }
    }
}
