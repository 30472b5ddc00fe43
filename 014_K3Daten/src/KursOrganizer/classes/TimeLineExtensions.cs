using System;
using System.Linq;
using DevExpress.Xpo;
using K3Daten;

namespace KursOrganizer.classes
{
    public static class TimeLineExtensions
    {
        /// <summary>
        /// Split courses (same SplitGuidID) share their operating data: a person booked on one of
        /// them is booked on the dates of the others as well, on the same contract and in the same
        /// role as on the booked course. Dates the person already has are left as they are.
        /// </summary>
        public static void SynchronizeBookingToSplitCourse(this tblTarifeTeilnehmer tarif)
        {
            tblKursTimelineMainEntry main = tarif?.GuidIDFromCourse;
            if (main == null || main.SplitMarkerForSegmentedCourses == SplitStatusCourse.NoSplitCourse || main.SplitGuidID == Guid.Empty)
                return;

            Session session = tarif.Session;
            tblTeilnehmer person = tarif.RefToTeilnehmer;
            var bookings = new XPQuery<tblNMKurseTeilnehmer>(session).Where(n => n.RefIDtblTeilnehmer == person).ToList();
            tblNMKurseTeilnehmer vorlage = bookings.FirstOrDefault(n => n.GuidIDKurs == main.GuidKursID);
            if (vorlage == null)
                return;

            var splitCourses = new XPQuery<tblKursTimelineMainEntry>(session)
                .Where(c => c.SplitGuidID == main.SplitGuidID && c.GuidKursID != main.GuidKursID)
                .ToList();
            foreach (tblKursTimelineMainEntry course in splitCourses)
            {
                foreach (tblKursTimeline termin in course.KursTimeLine)
                {
                    if (bookings.Any(n => n.RefIDtblKursTimeline == termin))
                        continue;

                    tblNMKurseTeilnehmer neu = new tblNMKurseTeilnehmer(session);
                    neu.RefIDtblTeilnehmer = person;
                    neu.RefIDtblKursTimeline = termin;
                    neu.GuidIDKurs = course.GuidKursID;
                    neu.VerrechnungsID = tarif;
                    neu.VerrechnungstarifTeilnahme = vorlage.VerrechnungstarifTeilnahme;
                    neu.Teilnehmer = vorlage.Teilnehmer;
                    neu.WarteListe = vorlage.WarteListe;
                    neu.Unentschlossen = vorlage.Unentschlossen;
                    neu.Teamleiter = vorlage.Teamleiter;
                    neu.Assistent = vorlage.Assistent;
                    neu.Anwesend = false;
                    neu.Save();
                }
            }
        }
    }
}
