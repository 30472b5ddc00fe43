/*
 * Compares, matches and hashes timeline entries only by GuidKursID, through one shared Instance. A
 * null entry is treated like a null id.
 */
using System;
using System.Collections.Generic;
using K3.Common;

namespace K3Daten.Data.Comparer
{
    public class CourseIdComparer : ICombinedComparer<tblKursTimelineMainEntry>
    {
        public static CourseIdComparer Instance { get; } = new CourseIdComparer();

        private CourseIdComparer(){}

        /// <summary>
        /// Nullable.Compare ranks a null id before any value, so null entries sort first.
        /// </summary>
        public int Compare(tblKursTimelineMainEntry x, tblKursTimelineMainEntry y)
        { return Nullable.Compare(x?.GuidKursID, y?.GuidKursID); }

        public bool Equals(tblKursTimelineMainEntry x, tblKursTimelineMainEntry y)
        { return Nullable.Equals(x?.GuidKursID, y?.GuidKursID);}

        /// <summary>
        /// A null entry hashes to 0.
        /// </summary>
        public int GetHashCode(tblKursTimelineMainEntry obj)
        { return obj?.GuidKursID.GetHashCode() ?? 0; }
    }
}
