using System.Collections.Generic;

namespace K3Daten.AvailabilityHandling
{
    /// <summary>
    /// Holds a list of availability periods whose getter and setter never yield null, replacing a
    /// missing list with an empty one.
    /// </summary>
    public class SeriesOfAvailabilityPeriods
    {
        private List<AvailabilityPeriod> availabilityPeriods;

        public List<AvailabilityPeriod> AvailabilityPeriods
        {
            get => availabilityPeriods ??= new List<AvailabilityPeriod>();
            set => availabilityPeriods = value ?? new List<AvailabilityPeriod>();
        }
    }
}
