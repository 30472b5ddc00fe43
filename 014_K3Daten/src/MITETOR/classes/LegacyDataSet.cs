using System;
using System.Data;

namespace MITETOR.classes
{
    /// <summary>
    /// The lookup tables of xml\Legacy.xml (Kontaktart, Zahlungstermine ...), read with ReadXml.
    /// </summary>
    [Serializable]
    public class LegacyData : DataSet
    {
        public LegacyData()
        {
            DataSetName = "LegacyData";
        }

        protected LegacyData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
