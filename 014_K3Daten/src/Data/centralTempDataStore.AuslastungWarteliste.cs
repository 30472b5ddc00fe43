/*
 * Keeps the in-memory waiting-list rows (AuslastungsListWarteliste) for one course in step with
 * the database. reloadAuslastungslistWarteliste first counts waiting-list bookings per course date
 * with an XPO query. It uses those counts to create, refresh or remove rows. It then walks the
 * dates of the given main entry, adding zero rows for dates that have no waiting-list booking and
 * resetting rows whose bookings are gone. The list is shared state of the partial class and is
 * changed in place. The two-argument loadAuslastungslist forwards to the overload that takes a
 * Session, passing XpoDefault.Session.
 */
using KursOrganizer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DevExpress.Xpo;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraScheduler;
using System.Linq.Expressions;
using DevExpress.Data.Filtering;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace K3Daten.Data
{
    public partial class centralTempDataStore : IDisposable
    {

        /// <summary>
        /// Rebuilds rows for the course identified by guidDesKurses. If mainEntry is null, only
        /// dates that have waiting-list bookings are touched. Teilnehmer is set to 0 on every row
        /// written here, so these rows carry waiting-list counts only.
        /// </summary>
        public void reloadAuslastungslistWarteliste(Guid guidDesKurses, tblKursTimelineMainEntry mainEntry, Session ses)
        {

            // Statuses that count as active dates. erledigt is added only when the main entry
            // itself is finished, so a completed course still shows its dates.
            List<buchungsStatus> status = new List<buchungsStatus>();
            status.Add(buchungsStatus.begonnen);
            status.Add(buchungsStatus.wirdStattfinden);
            status.Add(buchungsStatus.ZurBuchungFreigegeben);

            if (mainEntry != null && mainEntry.Status == buchungsStatus.erledigt)
                status.Add(buchungsStatus.erledigt);

            // Groups waiting-list bookings (WarteListe == true) of this course by course date;
            // dates with no waiting-list booking produce no group here and are only added by the
            // loop over mainEntry further down. Cancelled dates are read too, so that their existing
            // rows can be removed below.
            var pom = new XPQuery<tblNMKurseTeilnehmer>(ses).Where(c => (status.Contains(c.RefIDtblKursTimeline.Status) || c.RefIDtblKursTimeline.Status == buchungsStatus.gestrichen)
                && c.WarteListe == true 
                && c.RefIDtblKursTimeline.GuidKursID.GuidKursID == guidDesKurses)
                .OrderBy(c => c.RefIDtblKursTimeline.StartTime)
                .GroupBy(c => c.RefIDtblKursTimeline.AutoIDKursDates);


            // Produces one entry per date id, keyed by that id. All bookings in a group share the
            // same timeline, so Max just picks that date's common values. cc12 is the waiting-list
            // count: three waiting bookings on date 17 give prom[17].cc12 == 3.
            var prom = pom.Select(g => new
            {
                v = g.Key,
                cc12 = g.Count(),
                v2 = g.Max(x => x.RefIDtblKursTimeline.StartTime),
                v3 = g.Max(x => x.RefIDtblKursTimeline.GuidKursID.GuidKursID),
                Stadt = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standort),
                Standort = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standortname),
                Kursname = g.Max(x => x.RefIDtblKursTimeline.DisplayedKursName),
                Kursnummer = g.Max(x => x.RefIDtblKursTimeline.Kursnummer),
                Datum = g.Max(x => x.RefIDtblKursTimeline.StartTime),
                tblTimeline = g.Max(x => x.RefIDtblKursTimeline.AutoIDKursDates),
                MindestTeilnehmer = g.Max(x => x.RefIDtblKursTimeline.KursIDReftblKursPool.TeilnehmerMin)
            })
                .ToDictionary(x => x.v);
            //Linq abfragen mit konstruktor;
            foreach (var pro in prom)
            {
                // Looks up the existing row for this date by AutoIDKursdates; null means the date
                // is not yet in the list.
                var kurs = AuslastungsListWarteliste.Where(c => c.AutoIDKursdates == pro.Value.tblTimeline).FirstOrDefault();
                if (kurs != null)
                {
                    tblKursTimeline tKurs = ses.GetObjectByKey<tblKursTimeline>(pro.Value.tblTimeline);
                    // A cancelled date is dropped from the overview instead of being refreshed.
                    if (tKurs.Status == buchungsStatus.gestrichen)
                        AuslastungsListWarteliste.Remove(kurs);
                    else
                    {
                        // Overwrites each field from the fresh query result so the row matches the
                        // database after the reload.
                        kurs.AutoIDKursdates = Convert.ToInt32(pro.Value.v);
                        kurs.Datum = Convert.ToDateTime(pro.Value.v2);
                        kurs.guid = pro.Value.v3;
                        kurs.Teilnehmer = 0;
                        kurs.DatumOhneZeit = Convert.ToDateTime(pro.Value.Datum).Date;
                        kurs.KursnameLang = pro.Value.Kursname;
                        kurs.Stadt = pro.Value.Stadt;
                        kurs.Standort = pro.Value.Standort;
                        kurs.Warteliste = Convert.ToInt32(pro.Value.cc12);
                        kurs.MindestTeilnehmer = pro.Value.MindestTeilnehmer;
                    }
                   

                }
                else
                {
                    // A cancelled date that has no row is skipped, so it never enters the list.
                    tblKursTimeline tKurs = ses.GetObjectByKey<tblKursTimeline>(pro.Value.tblTimeline);
                    if (tKurs.Status == buchungsStatus.gestrichen)
                        continue;

                    kurs = new auslastungsWrapper();
                    kurs.AutoIDKursdates = Convert.ToInt32(pro.Value.v);
                    kurs.Datum = Convert.ToDateTime(pro.Value.v2);
                    kurs.guid = pro.Value.v3;
                    kurs.Teilnehmer = 0;
                    kurs.DatumOhneZeit = Convert.ToDateTime(pro.Value.Datum).Date;
                    kurs.KursnameLang = pro.Value.Kursname;
                    kurs.Stadt = pro.Value.Stadt;
                    kurs.Standort = pro.Value.Standort;
                    kurs.Warteliste = Convert.ToInt32(pro.Value.cc12);
                    kurs.MindestTeilnehmer = pro.Value.MindestTeilnehmer;
                     
                    AuslastungsListWarteliste.Add(kurs);
                }
            }

            // Snapshot taken after the additions and removals above. ToDictionary throws if two
            // rows share an AutoIDKursdates.
            var liste = AuslastungsListWarteliste.ToDictionary(c => c.AutoIDKursdates);

            // Walks only the main entry's dates whose status is in the active list, which leaves
            // out gestrichen. A null mainEntry yields nothing.
            IEnumerable<tblKursTimeline> kursTermine = mainEntry == null
                ? Enumerable.Empty<tblKursTimeline>()
                : from c in mainEntry.KursTimeLine where status.Contains(c.Status) select c;

            foreach (var pro in kursTermine)
            {
                // A date with neither waiting-list bookings nor an existing row gets a new row
                // with Warteliste 0, so each active date appears even when its waiting list is
                // empty.
                if (!prom.ContainsKey(pro.AutoIDKursDates) && !liste.ContainsKey(pro.AutoIDKursDates))
                {

                    // Here the location is read from the room's site (KursRaumID), while the
                    // grouped query reads it from KursOrtID.
                    var kurs2 = new auslastungsWrapper()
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

                    AuslastungsListWarteliste.Add(kurs2);
                }
                else
                {
                    // Reached when the date has bookings or already has a row. Rows with bookings
                    // were already refreshed in the first loop.
                    var kurs2 = AuslastungsListWarteliste.Where(c => c.AutoIDKursdates == pro.AutoIDKursDates).FirstOrDefault();

                    if (kurs2 != null)
                    {
                        // A row with no waiting-list bookings keeps its other fields; only
                        // Teilnehmer and Warteliste are reset to 0.
                        if (!prom.ContainsKey(kurs2.AutoIDKursdates))
                        {
                            kurs2.Teilnehmer = 0;
                            kurs2.Warteliste = 0;
                        }

                    }


                }
            }



            // For a finished course, rows in AuslastungsList, rather than
            // AuslastungsListWarteliste, whose guid equals mainEntry.GuidKursID get the pool's
            // maximum participant count.
            if (mainEntry != null && mainEntry.Status == buchungsStatus.erledigt)
            {

                var kurse2 = AuslastungsList.Where(c => c.guid == mainEntry.GuidKursID);
                foreach (auslastungsWrapper kurs2 in kurse2)
                    kurs2.MaxTeilnehmer = mainEntry.KursIDReftblKursPool.getMaxTeilnehmer;

            }



        }



        public void loadAuslastungslist(bool mitBeendet, int days)
        {
            // Uses XpoDefault.Session as the session for the load and passes the other arguments
            // through unchanged.
            loadAuslastungslist(mitBeendet, XpoDefault.Session, days);
        }
    }

}
