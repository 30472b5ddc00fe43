using System;

namespace KursOrganizer.Common.DateAndTime
{
    /// <summary>
    /// A fixed time slot.
    /// </summary>
    public class TimeSlot : ITimeSlot
    {
        public TimeSlot(DateTime startTime, DateTime endTime)
        {
            StartTime = startTime;
            EndTime = endTime;
        }

        public DateTime StartTime { get; protected set; }
        public DateTime EndTime { get; protected set; }
        public bool IsValidRange => StartTime <= EndTime;

        /// <summary>
        /// TimeSpan.MinValue for an invalid range.
        /// </summary>
        public TimeSpan Duration => IsValidRange ? EndTime.Subtract(StartTime) : TimeSpan.MinValue;

        public override string ToString() => $"{StartTime:g} - {EndTime:t}";
    }

    /// <summary>
    /// A time slot whose start and end can be changed.
    /// </summary>
    public class TimeSlotEdit : TimeSlot
    {
        public TimeSlotEdit(DateTime startTime, DateTime endTime) : base(startTime, endTime)
        {
        }

        public new DateTime StartTime { get => base.StartTime; set => base.StartTime = value; }
        public new DateTime EndTime { get => base.EndTime; set => base.EndTime = value; }
    }
}
