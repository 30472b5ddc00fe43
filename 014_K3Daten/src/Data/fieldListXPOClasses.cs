using System;

namespace K3Daten.Data
{
    /// <summary>
    /// One writable property of a replicated persistent class (centralTempDataStore.fieldsList).
    /// </summary>
    public class fieldListXPOClasses
    {
        public string PropertyName { get; set; }

        /// <summary>
        /// False for a reference to another persistent object.
        /// </summary>
        public bool isPrimitive { get; set; }

        /// <summary>
        /// The class name of the referenced object.
        /// </summary>
        public string ClassNameReference { get; set; }

        public replikationsStatus.propClass ClassName { get; set; }
        public bool isKey { get; set; }
        public bool isGuidKey { get; set; }
    }
}
