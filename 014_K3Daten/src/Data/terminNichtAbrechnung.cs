/*
 * Pairs a participant-course record with a count stored in nichtAbgerechnet.
 */
using MITETOR.classes;
using KursOrganizer.classes;

namespace K3Daten.Data
{
    public class terminNichtAbrechnung
    {
        public int nichtAbgerechnet { get; set; }
        public tblNMKurseTeilnehmer Data { get; set; }
    }
}
