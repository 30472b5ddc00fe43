using System;
using System.ComponentModel;

namespace K3Daten
{
    /// <summary>
    /// The opening times of a room for each week day (tblKursortDetails timetable), kept with BinaryFormatter.
    /// </summary>
    [Serializable]
    public class CWeeklyTimeTableList
    {
        private BindingList<WeekTimeSheet> intern;

        public BindingList<WeekTimeSheet> Data
        {
            get
            {
                if (intern == null)
                    intern = new BindingList<WeekTimeSheet>();
                return intern;
            }
            set { intern = value; }
        }
    }
}
