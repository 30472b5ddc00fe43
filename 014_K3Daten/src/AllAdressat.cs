using System;

namespace K3Daten
{
    /// <summary>
    /// The address export file (AdressExportXML), written with XmlSerializer.
    /// </summary>
    [Serializable]
    public class All
    {
        public AllAdressat[] Adressat { get; set; }
    }

    /// <summary>
    /// One person of the address export.
    /// </summary>
    [Serializable]
    public class AllAdressat
    {
        public int ID { get; set; }
        public string Anrede { get; set; }
        public string Name { get; set; }
        public string Vorname { get; set; }
        public string Geschlecht { get; set; }
        public string EMail { get; set; }
        public string Korrespondenzsprache { get; set; }
    }
}
