using System;

namespace MITETOR
{
    /// <summary>
    /// A contact type that the web booking asks for (booking configuration, table "Kontakt": Method, Required).
    /// </summary>
    public class BookingKontaktTypes
    {
        public int ID { get; set; }
        public string Type { get; set; }
        public string Required { get; set; }
    }

    /// <summary>
    /// An additional address or contact field of the web booking (table "Kontak": Methode, Required, Function, items, Enabled).
    /// </summary>
    public class AdresszuatzInfo
    {
        public string Method { get; set; }
        public string Required { get; set; }
        public string Function { get; set; }
        public string Items { get; set; }
        public string isEnabled { get; set; }
    }

    /// <summary>
    /// An extended contact field of the web booking and the value entered for it.
    /// </summary>
    public class KontaktInfos
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Method { get; set; }
        public string Required { get; set; }
        public string Function { get; set; }
        public string Items { get; set; }
        public string value { get; set; }
    }
}
