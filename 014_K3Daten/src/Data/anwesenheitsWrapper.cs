using System;

namespace K3Daten.Data
{
    /// <summary>
    /// A line of the attendance list: one booking of a person on a course date
    /// (filled by globaleWerteZentral.copyAnwesenheitsTermineWrapper).
    /// </summary>
    public class anwesenheitsWrapper
    {
        public tblNMKurseTeilnehmer Datensatz { get; set; }
        public int TNID { get; set; }
        public string DisplayName { get; set; }
        public DateTime Termin { get; set; }
        public string Kurs { get; set; }
        public string Tarif { get; set; }
        public bool Anwesend { get; set; }
        public int AnzahlAnwesende { get; set; }
        public int MaxTeilnehmer { get; set; }
    }
}
