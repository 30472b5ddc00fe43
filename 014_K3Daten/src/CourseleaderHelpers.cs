/*
 * Finds the participants flagged Teamleiter on a course's timeline entries and returns their TNIDs
 * or display names. Most families are layered: a bool overload either leaves the window unbounded
 * or narrows it to the calendar day of the course's earliest entry, and then hands off to a range
 * overload that runs an XPQuery over tblNMKurseTeilnehmer. Overloads without a session argument
 * use XpoDefault.Session, while the others pass their session through to both the lookup and the
 * query. The variants differ only in extra filters (AppointmentToConfirm, imWebAktiv) and in the
 * projected field. The last two methods skip courses entirely and match tblTeilnehmer rows by
 * repGuid strings.
 */
using DevExpress.Utils.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB.Helpers;
using Google.Apis.Translate.v2.Data;
using KursOrganizer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Web;

namespace K3Daten
{
    /// <summary>
    /// Stateless, so every method reads only through the session it receives or through
    /// XpoDefault.Session.
    /// </summary>
    public static class CourseleaderHelpers
    {
        /// <summary>
        /// With onlyFirstDate false the window runs from MinValue to MaxValue. With true it covers
        /// the day of the course's earliest StartTime. Example: the earliest entry starts at 14:30,
        /// so the window is 00:00 to 23:59:00 that day, and an entry starting at 23:59:30 falls
        /// outside it.
        /// </summary>
        public static List<int> getCourseleaderIDsOfOneCourse(Guid guid, Boolean onlyFirstDate)
        {
            if (!onlyFirstDate) return getCourseleaderIDsOfOneCourse(guid, DateTime.MinValue, DateTime.MaxValue, DevExpress.Xpo.XpoDefault.Session);
            tblKursTimelineMainEntry tl = dbLookUp.getMaintimelineByGuid(guid);
            // Min throws on an empty KursTimeLine, so first-date mode needs the course to have at
            // least one timeline entry.
            DateTime minTime = tl.KursTimeLine.Min(x => x.StartTime);
            // Date strips the time, so the window starts at midnight rather than at the first
            // entry's start. Later entries on the same day are still included.
            DateTime dtStart = minTime.Date;
            return getCourseleaderIDsOfOneCourse(guid, dtStart, dtStart.AddHours(23).AddMinutes(59), DevExpress.Xpo.XpoDefault.Session);
        }
        /// <summary>
        /// Same logic as the default-session overload, but both the timeline lookup and the query
        /// run on webSes. It is declared as an extension, so it can be called on the Guid itself.
        /// </summary>
        public static List<int> getCourseleaderIDsOfOneCourse(this Guid guid, Boolean onlyFirstDate, DevExpress.Xpo.Session webSes )
        {
            if (!onlyFirstDate) return getCourseleaderIDsOfOneCourse(guid, DateTime.MinValue, DateTime.MaxValue, webSes);
            tblKursTimelineMainEntry tl = dbLookUp.getMaintimelineByGuid(guid, webSes);
            DateTime minTime = tl.KursTimeLine.Min(x => x.StartTime);
            DateTime dtStart = minTime.Date;
            return getCourseleaderIDsOfOneCourse(guid, dtStart, dtStart.AddHours(23).AddMinutes(59), webSes);
        }


        /// <summary>
        /// Core ID query. It returns the TNIDs of participants flagged Teamleiter on any timeline
        /// entry of the course whose StartTime lies in [start, end], with both ends inclusive. The
        /// result is empty when nothing matches.
        /// </summary>
        public static List<int> getCourseleaderIDsOfOneCourse(Guid guid, DateTime start, DateTime end, DevExpress.Xpo.Session ses)
        {
            // The MinValue passed by the unbounded callers is replaced with a fixed early date,
            // parsed with the current culture, before it reaches the query. end is left as
            // MaxValue.
            if (start == DateTime.MinValue) start = DateTime.Parse("01.01.1753");

            List<int> courseleaderIDs = new List<int>();
           // The filter navigates from the link row to the timeline entry to the course id, so one
           // query covers every entry of the course.
           var query = from c in new XPQuery<tblNMKurseTeilnehmer>(ses)
                        where (c.RefIDtblKursTimeline.GuidKursID.GuidKursID == guid &&
                        (c.RefIDtblKursTimeline.StartTime >= start && c.RefIDtblKursTimeline.StartTime <= end) &&
                        c.Teamleiter == true)
                        select new { TNID = c.RefIDtblTeilnehmer.TNID };
            // Distinct works on the projected TNID, so a leader on several entries in the window
            // comes back once. The Contains check repeats that guard in memory and keeps
            // first-seen order.
            foreach (var city in query.Distinct())
            {
                if (!courseleaderIDs.Contains(city.TNID)) courseleaderIDs.Add(city.TNID);
            }

            return courseleaderIDs;
        }


        /// <summary>
        /// Same day-window logic as the plain ID overload, routed to the Angefragt range query on
        /// XpoDefault.Session.
        /// </summary>
        public static List<int> getCourseleaderIDsOfOneCourseAngefragt(Guid guid, Boolean onlyFirstDate)
        {
            if (!onlyFirstDate) return getCourseleaderIDsOfOneCourseAngefragt(guid, DateTime.MinValue, DateTime.MaxValue, DevExpress.Xpo.XpoDefault.Session);
            tblKursTimelineMainEntry tl = dbLookUp.getMaintimelineByGuid(guid);
            DateTime minTime = tl.KursTimeLine.Min(x => x.StartTime);
            DateTime dtStart = minTime.Date;
            return getCourseleaderIDsOfOneCourseAngefragt(guid, dtStart, dtStart.AddHours(23).AddMinutes(59), DevExpress.Xpo.XpoDefault.Session);
        }
        /// <summary>
        /// Session-taking variant. Unlike the plain ID overload with webSes, this one is not an
        /// extension method.
        /// </summary>
        public static List<int> getCourseleaderIDsOfOneCourseAngefragt(Guid guid, Boolean onlyFirstDate, DevExpress.Xpo.Session webSes)
        {
            if (!onlyFirstDate) return getCourseleaderIDsOfOneCourseAngefragt(guid, DateTime.MinValue, DateTime.MaxValue, webSes);
            tblKursTimelineMainEntry tl = dbLookUp.getMaintimelineByGuid(guid, webSes);
            DateTime minTime = tl.KursTimeLine.Min(x => x.StartTime);
            DateTime dtStart = minTime.Date;
            return getCourseleaderIDsOfOneCourseAngefragt(guid, dtStart, dtStart.AddHours(23).AddMinutes(59), webSes);
        }

        /// <summary>
        /// Same as the plain ID query plus AppointmentToConfirm == true. For the same course and
        /// window, its result is a subset of those IDs.
        /// </summary>
        public static List<int> getCourseleaderIDsOfOneCourseAngefragt(Guid guid, DateTime start, DateTime end, DevExpress.Xpo.Session ses)
        {
            if (start == DateTime.MinValue) start = DateTime.Parse("01.01.1753");

            List<int> courseleaderIDs = new List<int>();
            var query = from c in new XPQuery<tblNMKurseTeilnehmer>(ses)
                        where (c.RefIDtblKursTimeline.GuidKursID.GuidKursID == guid &&
                        (c.RefIDtblKursTimeline.StartTime >= start && c.RefIDtblKursTimeline.StartTime <= end) &&
                        c.Teamleiter == true  &&
                        c.AppointmentToConfirm == true )
                        select new { TNID = c.RefIDtblTeilnehmer.TNID };
            // Same two-stage duplicate removal as the plain ID query.
            foreach (var city in query.Distinct())
            {
                if (!courseleaderIDs.Contains(city.TNID)) courseleaderIDs.Add(city.TNID);
            }

            return courseleaderIDs;
        }

        /// <summary>
        /// Name counterpart of the ID overloads, callable as an extension on Guid. The Guid/bool
        /// overload without a session forwards here.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourse(this Guid guid, Boolean onlyFirstDate, DevExpress.Xpo.Session ses)
        {
            if (!onlyFirstDate) return getCourseleaderNamesOfOneCourse(guid, DateTime.MinValue, DateTime.MaxValue, ses);
            tblKursTimelineMainEntry tl = dbLookUp.getMaintimelineByGuid(guid, ses);
            DateTime minTime = tl.KursTimeLine.Min(x => x.StartTime);
            DateTime dtStart = minTime.Date;
            return getCourseleaderNamesOfOneCourse(guid, dtStart, dtStart.AddHours(23).AddMinutes(59), ses);
        }

        /// <summary>
        /// Resolves to the extension overload with the default session, so both share the same
        /// day-window logic.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourse(Guid guid, Boolean onlyFirstDate)
        {
            return getCourseleaderNamesOfOneCourse(guid, onlyFirstDate, DevExpress.Xpo.XpoDefault.Session);
        }

        /// <summary>
        /// Takes an already loaded timeline entry, so first-date mode reads its KursTimeLine
        /// directly with no lookup. The range query uses only its GuidKursID and always runs on
        /// XpoDefault.Session, whichever session loaded the entry.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourse(tblKursTimelineMainEntry guid, Boolean onlyFirstDate)
        {
            if (!onlyFirstDate) return getCourseleaderNamesOfOneCourse(guid, DateTime.MinValue, DateTime.MaxValue, DevExpress.Xpo.XpoDefault.Session);
            tblKursTimelineMainEntry tl = guid;
            DateTime minTime = tl.KursTimeLine.Min(x => x.StartTime);
            DateTime dtStart = minTime.Date;
            return getCourseleaderNamesOfOneCourse(guid, dtStart, dtStart.AddHours(23).AddMinutes(59), DevExpress.Xpo.XpoDefault.Session);
        }

        /// <summary>
        /// Returns the DisplayName of team leaders who also have imWebAktiv set, and leaders
        /// without that flag are left out. Names are compared as strings, so two participants with
        /// the same DisplayName collapse into one entry.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourse(tblKursTimelineMainEntry guid, DateTime start, DateTime end, DevExpress.Xpo.Session ses)
        {
            if (start == DateTime.MinValue) start = DateTime.Parse("01.01.1753");

            List<String> courseleaderIDs = new List<string>();
            var query = from c in new XPQuery<tblNMKurseTeilnehmer>(ses)
                        where (c.RefIDtblKursTimeline.GuidKursID.GuidKursID == guid.GuidKursID &&
                        (c.RefIDtblKursTimeline.StartTime >= start && c.RefIDtblKursTimeline.StartTime <= end) &&
                        c.RefIDtblTeilnehmer.imWebAktiv == true &&
                        c.Teamleiter == true) 
                        select new { DisplayName = c.RefIDtblTeilnehmer.DisplayName };
            // Distinct applies to the projected name, and the Contains check keeps first-seen
            // order.
            foreach (var city in query.Distinct())
            {
                if (!courseleaderIDs.Contains(city.DisplayName)) courseleaderIDs.Add(city.DisplayName);
            }

            return courseleaderIDs;
        }


        /// <summary>
        /// Same filters as the entry-keyed name query, but the course is matched by the Guid
        /// itself.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourse(Guid guid, DateTime start, DateTime end, DevExpress.Xpo.Session ses)
        {
            if (start == DateTime.MinValue) start = DateTime.Parse("01.01.1753");

            List<String> courseleaderIDs = new List<string>();
            var query = from c in new XPQuery<tblNMKurseTeilnehmer>(ses)
                        where (c.RefIDtblKursTimeline.GuidKursID.GuidKursID == guid &&
                        (c.RefIDtblKursTimeline.StartTime >= start && c.RefIDtblKursTimeline.StartTime <= end) &&
                        c.RefIDtblTeilnehmer.imWebAktiv == true &&
                        c.Teamleiter == true)
                        select new { DisplayName = c.RefIDtblTeilnehmer.DisplayName };
            foreach (var city in query.Distinct())
            {
                if (!courseleaderIDs.Contains(city.DisplayName)) courseleaderIDs.Add(city.DisplayName);
            }

            return courseleaderIDs;
        }


        /// <summary>
        /// WithoutWebAktiv family. It has the same overload layering as the name methods, but its
        /// range queries drop the imWebAktiv condition, so every Teamleiter in the window is
        /// listed.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourseWithoutWebAktiv(Guid guid, Boolean onlyFirstDate)
        {
            return getCourseleaderNamesOfOneCourseWithoutWebAktiv(guid, onlyFirstDate, DevExpress.Xpo.XpoDefault.Session);
        }
        /// <summary>
        /// Looks up the main timeline on ses only in first-date mode. The unbounded mode goes
        /// straight to the range query.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourseWithoutWebAktiv(Guid guid, Boolean onlyFirstDate, DevExpress.Xpo.Session ses)
        {
            if (!onlyFirstDate) return getCourseleaderNamesOfOneCourseWithoutWebAktiv(guid, DateTime.MinValue, DateTime.MaxValue, ses);
            tblKursTimelineMainEntry tl = dbLookUp.getMaintimelineByGuid(guid, ses);
            DateTime minTime = tl.KursTimeLine.Min(x => x.StartTime);
            DateTime dtStart = minTime.Date;
            return getCourseleaderNamesOfOneCourseWithoutWebAktiv(guid, dtStart, dtStart.AddHours(23).AddMinutes(59), ses);
        }

        /// <summary>
        /// Entry-keyed variant. First-date mode uses the entry's own KursTimeLine, and the query
        /// runs on XpoDefault.Session.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourseWithoutWebAktiv(tblKursTimelineMainEntry guid, Boolean onlyFirstDate)
        {
            if (!onlyFirstDate) return getCourseleaderNamesOfOneCourseWithoutWebAktiv(guid, DateTime.MinValue, DateTime.MaxValue, DevExpress.Xpo.XpoDefault.Session);
            tblKursTimelineMainEntry tl = guid;
            DateTime minTime = tl.KursTimeLine.Min(x => x.StartTime);
            DateTime dtStart = minTime.Date;
            return getCourseleaderNamesOfOneCourseWithoutWebAktiv(guid, dtStart, dtStart.AddHours(23).AddMinutes(59), DevExpress.Xpo.XpoDefault.Session);
        }

        /// <summary>
        /// No imWebAktiv condition, so for the same course and window the result is a superset of
        /// getCourseleaderNamesOfOneCourse.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourseWithoutWebAktiv(tblKursTimelineMainEntry guid, DateTime start, DateTime end, DevExpress.Xpo.Session ses)
        {
            if (start == DateTime.MinValue) start = DateTime.Parse("01.01.1753");

            List<String> courseleaderIDs = new List<string>();
            var query = from c in new XPQuery<tblNMKurseTeilnehmer>(ses)
                        where (c.RefIDtblKursTimeline.GuidKursID.GuidKursID == guid.GuidKursID &&
                        (c.RefIDtblKursTimeline.StartTime >= start && c.RefIDtblKursTimeline.StartTime <= end) &&
                        c.Teamleiter == true)
                        select new { DisplayName = c.RefIDtblTeilnehmer.DisplayName };
            // Identical display names still merge into one entry, as in the filtered name query.
            foreach (var city in query.Distinct())
            {
                if (!courseleaderIDs.Contains(city.DisplayName)) courseleaderIDs.Add(city.DisplayName);
            }

            return courseleaderIDs;
        }


        /// <summary>
        /// Guid-keyed twin of the entry-keyed query above, with the same filters and the same
        /// duplicate handling.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourseWithoutWebAktiv(Guid guid, DateTime start, DateTime end, DevExpress.Xpo.Session ses)
        {
            if (start == DateTime.MinValue) start = DateTime.Parse("01.01.1753");

            List<String> courseleaderIDs = new List<string>();
            var query = from c in new XPQuery<tblNMKurseTeilnehmer>(ses)
                        where (c.RefIDtblKursTimeline.GuidKursID.GuidKursID == guid &&
                        (c.RefIDtblKursTimeline.StartTime >= start && c.RefIDtblKursTimeline.StartTime <= end) &&
                        c.Teamleiter == true)
                        select new { DisplayName = c.RefIDtblTeilnehmer.DisplayName };
            foreach (var city in query.Distinct())
            {
                if (!courseleaderIDs.Contains(city.DisplayName)) courseleaderIDs.Add(city.DisplayName);
            }

            return courseleaderIDs;
        }



        /// <summary>
        /// FullTitels family. Its layering is identical to WithoutWebAktiv, and only the projected
        /// field changes.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourseWithoutWebAktivFullTitels(Guid guid, Boolean onlyFirstDate)
        {
            return getCourseleaderNamesOfOneCourseWithoutWebAktivFullTitels(guid, onlyFirstDate, DevExpress.Xpo.XpoDefault.Session);
        }
        /// <summary>
        /// In first-date mode the timeline lookup runs on ses, so the window comes from the same
        /// session as the query.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourseWithoutWebAktivFullTitels(Guid guid, Boolean onlyFirstDate, DevExpress.Xpo.Session ses)
        {
            if (!onlyFirstDate) return getCourseleaderNamesOfOneCourseWithoutWebAktivFullTitels(guid, DateTime.MinValue, DateTime.MaxValue, ses);
            tblKursTimelineMainEntry tl = dbLookUp.getMaintimelineByGuid(guid, ses);
            DateTime minTime = tl.KursTimeLine.Min(x => x.StartTime);
            DateTime dtStart = minTime.Date;
            return getCourseleaderNamesOfOneCourseWithoutWebAktivFullTitels(guid, dtStart, dtStart.AddHours(23).AddMinutes(59), ses);
        }

        /// <summary>
        /// Entry-keyed variant that uses the entry's KursTimeLine for the window and
        /// XpoDefault.Session for the query.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourseWithoutWebAktivFullTitels(tblKursTimelineMainEntry guid, Boolean onlyFirstDate)
        {
            if (!onlyFirstDate) return getCourseleaderNamesOfOneCourseWithoutWebAktivFullTitels(guid, DateTime.MinValue, DateTime.MaxValue, DevExpress.Xpo.XpoDefault.Session);
            tblKursTimelineMainEntry tl = guid;
            DateTime minTime = tl.KursTimeLine.Min(x => x.StartTime);
            DateTime dtStart = minTime.Date;
            return getCourseleaderNamesOfOneCourseWithoutWebAktivFullTitels(guid, dtStart, dtStart.AddHours(23).AddMinutes(59), DevExpress.Xpo.XpoDefault.Session);
        }


        /// <summary>
        /// Projects DisplayNameFullTitelsReverse instead of DisplayName, with no imWebAktiv filter.
        /// Duplicates are detected on that projected string.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourseWithoutWebAktivFullTitels(tblKursTimelineMainEntry guid, DateTime start, DateTime end, DevExpress.Xpo.Session ses)
        {
            if (start == DateTime.MinValue) start = DateTime.Parse("01.01.1753");

            List<String> courseleaderIDs = new List<string>();
            var query = from c in new XPQuery<tblNMKurseTeilnehmer>(ses)
                        where (c.RefIDtblKursTimeline.GuidKursID.GuidKursID == guid.GuidKursID &&
                        (c.RefIDtblKursTimeline.StartTime >= start && c.RefIDtblKursTimeline.StartTime <= end) &&
                        c.Teamleiter == true)
                        select new { DisplayNameFullTitelsReverse = c.RefIDtblTeilnehmer.DisplayNameFullTitelsReverse };
            foreach (var city in query.Distinct())
            {
                if (!courseleaderIDs.Contains(city.DisplayNameFullTitelsReverse)) courseleaderIDs.Add(city.DisplayNameFullTitelsReverse);
            }

            return courseleaderIDs;
        }

        /// <summary>
        /// Guid-keyed twin of the entry-keyed FullTitels query.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneCourseWithoutWebAktivFullTitels(Guid guid, DateTime start, DateTime end, DevExpress.Xpo.Session ses)
        {
            if (start == DateTime.MinValue) start = DateTime.Parse("01.01.1753");

            List<String> courseleaderIDs = new List<string>();
            var query = from c in new XPQuery<tblNMKurseTeilnehmer>(ses)
                        where (c.RefIDtblKursTimeline.GuidKursID.GuidKursID == guid &&
                        (c.RefIDtblKursTimeline.StartTime >= start && c.RefIDtblKursTimeline.StartTime <= end) &&
                        c.Teamleiter == true)
                        select new { DisplayNameFullTitelsReverse = c.RefIDtblTeilnehmer.DisplayNameFullTitelsReverse };
            foreach (var city in query.Distinct())
            {
                if (!courseleaderIDs.Contains(city.DisplayNameFullTitelsReverse)) courseleaderIDs.Add(city.DisplayNameFullTitelsReverse);
            }

            return courseleaderIDs;
        }


        /// <summary>
        /// Maps repGuid strings to TNIDs by querying tblTeilnehmer directly, with no course, date
        /// or Teamleiter condition. Strings that match no participant add nothing to the result.
        /// </summary>
        public static List<int> getCourseleaderIDsOfOneWebResource(List<String> guids, DevExpress.Xpo.Session ses)
        {
            List<int> courseleaderIDs = new List<int>();

            var query = from c in new XPQuery<tblTeilnehmer>(ses)
                        where (guids.Contains(c.repGuid))
                        select new
                        {
                            TNID = c.TNID
                        };
            // The query has no Distinct, so the Contains check alone removes repeated TNIDs and
            // keeps first-seen order.
            foreach (var city in query)
            {
                if (!courseleaderIDs.Contains(city.TNID)) courseleaderIDs.Add(city.TNID);
            }

            return courseleaderIDs;
        }


        /// <summary>
        /// Returns the DisplayName of each participant whose repGuid is in guids. Each name ends
        /// with CR LF, so the list can be joined directly into multi-line text.
        /// </summary>
        public static List<String> getCourseleaderNamesOfOneWebResource(List<String> guids, DevExpress.Xpo.Session ses)
        {
            List<String> courseleaderIDs = new List<string>();

            var query = from c in new XPQuery<tblTeilnehmer>(ses)
                        where (guids.Contains(c.repGuid))
                        select new
                        {
                            DisplayName = c.DisplayName
                        };
            foreach (var city in query)
            {
                // The check compares the suffixed form, which matches what was stored, so repeated
                // names are still caught. For example, two rows with the same DisplayName add one
                // entry.
                if (!courseleaderIDs.Contains(city.DisplayName + "\r\n")) courseleaderIDs.Add(city.DisplayName + "\r\n");
            }

            return courseleaderIDs;
        }
    }
}
