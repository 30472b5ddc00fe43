/*
 * Builds the course-date utilization lists that views display. The first loadAuslastungslist
 * groups participants and make-up attendees per course date with an XPO query, then adds
 * zero-count entries for dates in xpKursTermineIntern that have no such bookings. Its overload
 * reruns it and keeps only the entries of selected courses, while loadAuslastungslistAbHeute fills
 * the separate AuslastungsListAbHeute with bare counts from the default session. Each loader
 * suspends list change events while rebuilding and re-enables them afterwards.
 * reloadAuslastungslist looks up the course's main timeline entry and hands it to another
 * overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using System.Data.SqlClient;
using System.Data;

namespace K3Daten.Data
{
    public partial class centralTempDataStore : IDisposable
    {

        /// <summary>
        /// Rebuilds AuslastungsList from scratch: first one entry per course date with at least one
        /// matching participant row, then entries for the remaining dates in xpKursTermineIntern as
        /// that collection currently stands.
        /// </summary>
        public void loadAuslastungslist(bool mitBeendet,Session ses,int days)
        {
            // Only dates in these states are counted; mitBeendet also admits finished dates.
            var status = new List<buchungsStatus> { buchungsStatus.begonnen, buchungsStatus.wirdStattfinden , buchungsStatus.ZurBuchungFreigegeben  };

            if (mitBeendet) status.Add(buchungsStatus.erledigt);
            // days moves the lower start-time bound back from today's midnight: days = 7 on the
            // 10th admits dates starting on or after the 3rd, and days = 0 admits today onward.
            DateTime dtToday = DateTime.Today.AddDays(-1 * days);
            Console.WriteLine(" Auslastungslist Start: " + DateTime.Now.ToString("hh:mm:ss.fff"));

            // Only rows flagged as participant or make-up count, and only when their course guid
            // equals the guid of the referenced date's course. Grouping by AutoIDKursDates gives
            // one group per course date.
            var groupresult = new XPQuery<tblNMKurseTeilnehmer>(ses).Where(c => status.Contains(c.RefIDtblKursTimeline.Status) && (c.Teilnehmer == true || c.Nachholer == true) && c.RefIDtblKursTimeline.StartTime >= dtToday && c.RefIDtblKursTimeline.GuidKursID.GuidKursID == c.GuidIDKurs).OrderBy(c => c.RefIDtblKursTimeline.StartTime).GroupBy(c => c.RefIDtblKursTimeline.AutoIDKursDates);

            // All rows in a group reference the same date, so Max just picks that date's shared
            // values; cc12 is the number of counted rows for the date.
            var querrr = (from g in groupresult select new
            {
                v = g.Key,
                cc12 = g.Count(),
                v2 = g.Max(x => x.RefIDtblKursTimeline.StartTime),
                v3 = g.Max(x => x.RefIDtblKursTimeline.GuidKursID.GuidKursID) ,
                Stadt =g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standort) ,
                Standort = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standortname),
                Kursname = g.Max(x => x.RefIDtblKursTimeline.DisplayedKursName ),
                Kursnummer = g.Max(x => x.RefIDtblKursTimeline.Kursnummer ),
                Datum = g.Max(x => x.RefIDtblKursTimeline.StartTime),
                MindestTeilnehmer = g.Max(x => x.RefIDtblKursTimeline.KursIDReftblKursPool.TeilnehmerMin )
            }).ToList();

            // Suspending events avoids one change notification per Add during the rebuild.
            AuslastungsList.RaiseListChangedEvents = false;
            AuslastungsList.Clear();

            foreach (var item in querrr)
            {
                 // Warteliste is always set to 0 here.
                 auslastungsWrapper neuer = new auslastungsWrapper
                 {
                 AutoIDKursdates = Convert.ToInt32(item.v), 
                 Datum = Convert.ToDateTime(item.v2) ,
                 guid = item.v3 ,
                 Teilnehmer =  Convert.ToInt32(item.cc12) ,
                 DatumOhneZeit = Convert.ToDateTime(item.Datum).Date ,
                 KursnameLang = item.Kursname ,
                 Stadt = item.Stadt ,
                 Standort=item.Standort ,
                 Warteliste = 0,
                 MindestTeilnehmer =     item.MindestTeilnehmer       };

                 AuslastungsList.Add(neuer);
            }


            // jetzt noch nicht gebuchte Kurse 
                foreach (var pro in xpKursTermineIntern)
                {
                    // A date already counted by the query is skipped, so only dates with no
                    // matching participant rows get a zero-count entry; querrr is scanned once per
                    // date.
                    if (querrr.Where(x=> x.v == pro.AutoIDKursDates ).Count()== 0)
                    {
                        // Dates without a course pool entry are left out, as MindestTeilnehmer is
                        // read from it.
                        if (pro.KursIDReftblKursPool != null)
                        {
                            auslastungsWrapper neuer = new auslastungsWrapper
                            {
                                AutoIDKursdates = pro.AutoIDKursDates,
                                Datum = pro.StartTime ,
                                guid = pro.GuidKursID.GuidKursID,
                                Teilnehmer = 0,
                                DatumOhneZeit = pro.StartTime.Date,
                                KursnameLang = pro.DisplayedKursName,
                                Stadt = pro.KursRaumID.refTotblKurstandorte.Standort,
                                Standort = pro.KursRaumID.refTotblKurstandorte.Standortname,
                                Warteliste = 0,
                                MindestTeilnehmer = pro.KursIDReftblKursPool.TeilnehmerMin
                            };

                            AuslastungsList.Add(neuer);
                        }
                    }
                }

            // Re-enabling alone raises no reset event, so a reset tells bound views to reload.
            AuslastungsList.RaiseListChangedEvents = true;
            AuslastungsList.ResetBindings();

            Console.WriteLine(" Auslastungslist Ende: " + DateTime.Now.ToString("hh:mm:ss.fff"));

        }


        /// <summary>
        /// Wie loadAuslastungslist(mitBeendet, ses, days), behält aber nur die Termine der Kurse aus guidIDItems.
        /// </summary>
        public void loadAuslastungslist(bool mitBeendet, Session ses, int days, List<Guid> guidIDItems)
        {
            // The full list is built first, then entries whose guid is not in guidIDItems are
            // removed. The ToList snapshot is needed because the loop removes items from the list
            // it would otherwise be enumerating.
            loadAuslastungslist(mitBeendet, ses, days);
            AuslastungsList.RaiseListChangedEvents = false;
            foreach (auslastungsWrapper a in AuslastungsList.Where(c => !guidIDItems.Contains(c.guid)).ToList())
                AuslastungsList.Remove(a);
            AuslastungsList.RaiseListChangedEvents = true;
            AuslastungsList.ResetBindings();
        }

        /// <summary>
        /// Zählt die Teilnehmer und Nachholer je Termin der Kurse aus guidIDItems ab days Tagen vor heute
        /// in AuslastungsListAbHeute.
        /// </summary>
        public void loadAuslastungslistAbHeute(bool mitBeendet, int days, List<Guid> guidIDItems)
        {
            // Same status and date rules as loadAuslastungslist, but the course filter is part of
            // the query and XpoDefault.Session is used. No zero-count dates are added, and name,
            // location and minimum fields stay unset.
            var status = new List<buchungsStatus> { buchungsStatus.begonnen, buchungsStatus.wirdStattfinden, buchungsStatus.ZurBuchungFreigegeben };
            if (mitBeendet) status.Add(buchungsStatus.erledigt);
            DateTime dtToday = DateTime.Today.AddDays(-1 * days);

            var querrr = new XPQuery<tblNMKurseTeilnehmer>(XpoDefault.Session).Where(c => status.Contains(c.RefIDtblKursTimeline.Status) && (c.Teilnehmer == true || c.Nachholer == true) && c.RefIDtblKursTimeline.StartTime >= dtToday && c.RefIDtblKursTimeline.GuidKursID.GuidKursID == c.GuidIDKurs && guidIDItems.Contains(c.GuidIDKurs))
                .GroupBy(c => c.RefIDtblKursTimeline.AutoIDKursDates)
                .Select(g => new { v = g.Key, cc12 = g.Count(), v2 = g.Max(x => x.RefIDtblKursTimeline.StartTime), v3 = g.Max(x => x.RefIDtblKursTimeline.GuidKursID.GuidKursID) }).ToList();

            AuslastungsListAbHeute.RaiseListChangedEvents = false;
            AuslastungsListAbHeute.Clear();
            foreach (var item in querrr)
                AuslastungsListAbHeute.Add(new auslastungsWrapper { AutoIDKursdates = item.v, Datum = item.v2, guid = item.v3, Teilnehmer = item.cc12, DatumOhneZeit = item.v2.Date });
            AuslastungsListAbHeute.RaiseListChangedEvents = true;
        }

        public void reloadAuslastungslist(Guid guidDesKurses)
        {
            // Both branches call the same overload; it receives the lookup result, which is null
            // when no main entry exists for the guid.
            tblKursTimelineMainEntry xpMain = dbLookUp.getMaintimelineByGuid(guidDesKurses);

            if (xpMain != null) reloadAuslastungslist(guidDesKurses, xpMain);
            else reloadAuslastungslist(guidDesKurses, null);

        }
    }
}
