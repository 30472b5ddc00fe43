// Stand-in for Itenso.TimePeriod's TimeRange (not served by any registry): a time range and its relation to another.
using System;

namespace Itenso.TimePeriod
{
    /// <summary>
    /// Where a tested range lies relative to this range.
    /// </summary>
    public enum PeriodRelation
    {
        After,
        StartTouching,
        Overlapping,
        EndTouching,
        Before
    }

    public class TimeRange
    {
        private DateTime _start = DateTime.MinValue;
        private DateTime _end = DateTime.MaxValue;

        public TimeRange()
        {
        }

        public TimeRange(DateTime start, DateTime end) : this(start, end, false)
        {
        }

        public TimeRange(DateTime start, DateTime end, bool isReadOnly)
        {
            if (start <= end)
            {
                _start = start;
                _end = end;
            }
            else
            {
                _start = end;
                _end = start;
            }
            IsReadOnly = isReadOnly;
        }

        public bool IsReadOnly { get; }

        public DateTime Start
        {
            get { return _start; }
            set
            {
                CheckModification();
                _start = value;
            }
        }

        public DateTime End
        {
            get { return _end; }
            set
            {
                CheckModification();
                _end = value;
            }
        }

        /// <summary>
        /// The relation of test to this range (for example Before: test starts after this range ends).
        /// </summary>
        public PeriodRelation GetRelation(TimeRange test)
        {
            if (test == null)
                throw new ArgumentNullException(nameof(test));

            if (test.End < Start)
                return PeriodRelation.After;
            if (test.Start > End)
                return PeriodRelation.Before;
            if (test.Start == Start && test.End == End)
                return PeriodRelation.Overlapping;
            if (test.End == Start)
                return PeriodRelation.StartTouching;
            if (test.Start == End)
                return PeriodRelation.EndTouching;
            return PeriodRelation.Overlapping;
        }

        /// <summary>
        /// True when the two ranges share time; ranges that only touch do not.
        /// </summary>
        public bool OverlapsWith(TimeRange test)
        {
            return GetRelation(test) == PeriodRelation.Overlapping;
        }

        private void CheckModification()
        {
            if (IsReadOnly)
                throw new NotSupportedException("TimeRange is read-only");
        }
    }
}
