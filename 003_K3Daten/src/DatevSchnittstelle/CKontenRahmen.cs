using System;

namespace DatevSchnittstelle
{
    /// <summary>
    /// The account ranges of the DATEV interface (central storage "KontenrahmenDatev").
    /// </summary>
    [Serializable]
    public class CKontenRahmen
    {
        public int DebitorenKontenUntergrenze { get; set; }
        public int DebitorenKontenObergrenze { get; set; }
    }

    /// <summary>
    /// The settings of the DATEV interface (central storage "DatevProperties").
    /// </summary>
    [Serializable]
    public class PropertiesForDatev
    {
    }
}
