/*
 * Rebuilds the course utilisation list for one course. For each scheduled date it counts
 * participant and make-up rows in the database, then updates, adds or removes the matching
 * auslastungsWrapper entries in AuslastungsList. It then adds zero-count entries for the main
 * entry's active dates that have no participants. List-change events are switched off during the
 * batch and one reset is raised at the end, so bound views refresh once. When the main entry is
 * finished (erledigt), finished dates are included and the pool's maximum participant count is
 * copied onto the course's entries.
 */
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace K3Daten.Data
{
    public partial class centralTempDataStore : IDisposable
    {
        /// <summary>
        /// Same as the overload below, run against XpoDefault.Session.
        /// </summary>
        public void reloadAuslastungslist(Guid guidDesKurses, tblKursTimelineMainEntry mainEntry)
        {
            reloadAuslastungslist(guidDesKurses, mainEntry, XpoDefault.Session);
        }

        public void reloadAuslastungslist(Guid guidDesKurses, tblKursTimelineMainEntry mainEntry, Session ses)
        {
            // These are the statuses whose dates count as active. Finished dates join only when
            // the main entry itself is finished, so a course still running leaves its finished
            // dates out.
            List<buchungsStatus> status = new List<buchungsStatus>();
            status.Add(buchungsStatus.begonnen);
            status.Add(buchungsStatus.wirdStattfinden);
            status.Add(buchungsStatus.ZurBuchungFreigegeben);
            if (mainEntry != null && mainEntry.Status == buchungsStatus.erledigt)
                status.Add(buchungsStatus.erledigt);

            XPQuery<tblNMKurseTeilnehmer> kds = new XPQuery<tblNMKurseTeilnehmer>(ses);
            // Only entries flagged as participant or make-up attendee count; each group is one
            // scheduled date, and Max just picks the date's shared values. Cancelled dates are read
            // too, so that their existing rows can be removed below.
            var z = from c in kds
                    where (status.Contains(c.RefIDtblKursTimeline.Status) || c.RefIDtblKursTimeline.Status == buchungsStatus.gestrichen) && (c.Teilnehmer == true || c.Nachholer == true) && c.RefIDtblKursTimeline.GuidKursID.GuidKursID == guidDesKurses
                    orderby c.RefIDtblKursTimeline.StartTime
                    group c by c.RefIDtblKursTimeline.AutoIDKursDates into g
                    select new { AutoIDKursDates = g.Key, Count = g.Count(), StartTime = g.Max(x => x.RefIDtblKursTimeline.StartTime), guid = g.Max(x => x.RefIDtblKursTimeline.GuidKursID.GuidKursID), Stadt = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standort), Standort = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standortname), Kursname = g.Max(x => x.RefIDtblKursTimeline.DisplayedKursName), Kursnummer = g.Max(x=>x.RefIDtblKursTimeline.Kursnummer), Datum = g.Max(x => x.RefIDtblKursTimeline.StartTime), tblTimeline = g.Max(x => x.RefIDtblKursTimeline.AutoIDKursDates), MindestTeilnehmer = g.Max(x => x.RefIDtblKursTimeline.KursIDReftblKursPool.TeilnehmerMin) };


            // Keyed by date ID so the later pass over the main entry's dates can tell which dates
            // have counted participants.
            var dict = z.ToDictionary(x => x.AutoIDKursDates);


            // Suppresses a separate ListChanged notification for each add, remove and edit while
            // the list is rebuilt.
            AuslastungsList.RaiseListChangedEvents = false;


            foreach (var pro in z)
            {

                // Looks up the existing entry for this date, if any, comparing the key as the int
                // stored on the wrapper.
                var akt = AuslastungsList.Where(bnr => bnr.AutoIDKursdates ==
                    Convert.ToInt32(pro.AutoIDKursDates)).FirstOrDefault();

                if (akt != null)
                {
                    // The timeline is loaded from the session to check its current status. A
                    // cancelled date's entry is dropped; otherwise every displayed field is
                    // overwritten with the new aggregate, and the waiting list is reset to 0.
                    tblKursTimeline ti = ses.GetObjectByKey<tblKursTimeline>(pro.tblTimeline);
                    if (ti.Status == buchungsStatus.gestrichen)
                        AuslastungsList.Remove(akt);
                    else
                    {
                        akt.AutoIDKursdates = Convert.ToInt32(pro.AutoIDKursDates);
                        akt.Datum = Convert.ToDateTime(pro.StartTime);
                        akt.guid = pro.guid;
                        // For example, a date with two participant rows and one make-up row gives
                        // Count 3. A row with neither flag is filtered out by the query and never
                        // counted.
                        akt.Teilnehmer = Convert.ToInt32(pro.Count);
                        akt.DatumOhneZeit = Convert.ToDateTime(pro.Datum).Date;
                        akt.KursnameLang = pro.Kursname;
                        akt.Stadt = pro.Stadt;
                        akt.Standort = pro.Standort;
                        akt.Warteliste = 0;
                        akt.MindestTeilnehmer = pro.MindestTeilnehmer;
                    }
                }
                else
                {
                    // A new date gets an entry only if it is not cancelled, so cancelled dates
                    // that were never shown stay absent.
                    tblKursTimeline ti = ses.GetObjectByKey<tblKursTimeline>(pro.tblTimeline);
                    if (ti.Status != buchungsStatus.gestrichen)
                    {
                        akt = new auslastungsWrapper();

                        akt.AutoIDKursdates = Convert.ToInt32(pro.AutoIDKursDates);
                        akt.Datum = Convert.ToDateTime(pro.StartTime);
                        akt.guid = pro.guid;
                        akt.Teilnehmer = Convert.ToInt32(pro.Count);
                        akt.DatumOhneZeit = Convert.ToDateTime(pro.Datum).Date;
                        akt.KursnameLang = pro.Kursname;
                        akt.Stadt = pro.Stadt;
                        akt.Standort = pro.Standort;
                        akt.Warteliste = 0;
                        akt.MindestTeilnehmer = pro.MindestTeilnehmer;

                        AuslastungsList.Add(akt);
                    }
                }
            }


            // Takes a snapshot of the date IDs after the first pass; ToDictionary throws if two
            // entries share a date ID.
            var dictAuslastungWrapper = AuslastungsList.ToDictionary(x => x.AutoIDKursdates);


            // Selects the main entry's own dates with an active status; cancelled dates never pass
            // this filter.
            var kurse = mainEntry.KursTimeLine.Where(c => status.Contains(c.Status));


            foreach (var pro in kurse)
            {
                // A date with no counted participant rows and no entry yet gets a zero entry, so
                // dates without bookings still appear. Here the location is read through the
                // room's site, not the course location used by the query.
                if (!dict.ContainsKey(pro.AutoIDKursDates) && !dictAuslastungWrapper.ContainsKey(pro.AutoIDKursDates))
                {
                    auslastungsWrapper akt = new auslastungsWrapper()
                    {
                        AutoIDKursdates = pro.AutoIDKursDates,
                        Datum = pro.StartTime,
                        guid = pro.GuidKursID.GuidKursID,
                        Teilnehmer = 0,
                        DatumOhneZeit = pro.StartTime.Date,
                        KursnameLang = pro.DisplayedKursName,
                        Stadt = pro.KursRaumID.refTotblKurstandorte.Standort,
                        Standort = pro.KursRaumID.refTotblKurstandorte.Standortname,
                        Warteliste = 0,
                        MindestTeilnehmer = pro.KursIDReftblKursPool.TeilnehmerMin
                    };
                    AuslastungsList.Add(akt);
                }
                else
                {
                    auslastungsWrapper akt = AuslastungsList.Where(c => c.AutoIDKursdates == pro.AutoIDKursDates).FirstOrDefault();
                    if (akt != null)
                    {
                        // An entry that is in the list but absent from the new counts has no
                        // counted participant left, so any count from an earlier reload is cleared
                        // to 0.
                        if (!dict.ContainsKey(akt.AutoIDKursdates))
                        {
                            akt.Teilnehmer = 0;
                        }

                    }
                }
            }

            if (mainEntry != null && mainEntry.Status == buchungsStatus.erledigt)
            {
                // Entries of this course receive the pool's maximum capacity only when the main
                // entry is finished; otherwise entries keep their current MaxTeilnehmer.
                var doppel = AuslastungsList.Where(c => c.guid == mainEntry.GuidKursID);

                foreach (var d in doppel)

                    d.MaxTeilnehmer = mainEntry.KursIDReftblKursPool.getMaxTeilnehmer;
            }
            // Re-enabling alone raises no reset event, so a reset tells bound views to reload.
            AuslastungsList.RaiseListChangedEvents = true;
            AuslastungsList.ResetBindings();
        }
    }
}
