/*
 * Describes a dated availability window that holds weekly recurring time slots, an active flag and
 * a description shown as "description - (start - end)". Assigning the slot list stores a new list
 * built through OrderByWeekDayThenBy from DayOfWeek and StartTime, and a null list becomes empty.
 */
using KursOrganizer.Common.DateAndTime;
using Newtonsoft.Json;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace K3Daten.AvailabilityHandling
{
    public class AvailabilityPeriod
    {
        private List<WeekdayAvailTimeSlot> timeSlotList;

        public DateTime StartDatePeriod { get; set; }
        public DateTime EndDatePeriod { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Compares dates only, ignoring time of day, and needs at least one slot with StartTime
        /// &lt;= EndTime, so an empty slot list gives false.
        /// </summary>
        public bool HasValidTimeSlots => StartDatePeriod.Date <= EndDatePeriod.Date && WeekdayTimeSlots.Any(ts => ts.IsValidRange);
        public List<WeekdayAvailTimeSlot> WeekdayTimeSlots
        {
            get => timeSlotList ??= new List<WeekdayAvailTimeSlot>();
            set => timeSlotList = value?.OrderByWeekDayThenBy(wats => wats.DayOfWeek, wats => wats.StartTime).ToList() ?? new List<WeekdayAvailTimeSlot>();
        }

        public Guid Id { get; set; } = Guid.NewGuid();

        public AvailabilityPeriod()
        {
        }

        public string DisplayText => $"{this.Description} - ({StartDatePeriod:d} - {EndDatePeriod:d})";

        public override string ToString() => DisplayText;
    }
}
