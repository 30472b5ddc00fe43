using System;

namespace K3Daten.Data
{
    /// <summary>
    /// A note shown for a person, with the reason of the note and whether it belongs to the person
    /// itself or to a person above or below it.
    /// </summary>
    public class NotizCollector
    {
        public enum Abhaengigkeit { selbst, Parent, Child }

        public Abhaengigkeit AbhaengigkeitMarker { get; set; }
        public tblNotizen Datensatz { get; set; }
        public int NotizID { get; set; }
        public string DisplayName { get; set; }
        public string Headline { get; set; }
        public tblNotizen.notizGrund NotizGrund { get; set; }
    }
}
