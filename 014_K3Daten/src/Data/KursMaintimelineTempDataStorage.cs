using System;
using System.Collections.Generic;

namespace K3Daten.Data
{
    /// <summary>
    /// Occupancy figures per course (GuidKursID) as worked out when the courses are loaded:
    /// the highest number of participants of a date, the highest of the dates from today on, and
    /// the highest number on the waiting list.
    /// </summary>
    public static class KursMaintimelineTempDataStorage
    {
        public static Dictionary<Guid, int> MaxTeilnehmer { get; } = new Dictionary<Guid, int>();
        public static Dictionary<Guid, int> MaxTeilnehmerAbHeute { get; } = new Dictionary<Guid, int>();
        public static Dictionary<Guid, int> MaxWarteliste { get; } = new Dictionary<Guid, int>();

        public static void AddTimelineDataToDictionarys(Guid guidKursID, int maxTeilnehmer, int maxTeilnehmerAbHeute, int maxWarteliste)
        {
            MaxTeilnehmer[guidKursID] = maxTeilnehmer;
            MaxTeilnehmerAbHeute[guidKursID] = maxTeilnehmerAbHeute;
            MaxWarteliste[guidKursID] = maxWarteliste;
        }
    }
}
