/*
 * Keeps two views for the participant and course screens. loadAdditionalAuslastungslist extends
 * AuslastungsList with course dates whose AutoIDKursDates is above the highest one already loaded.
 * It counts each date's participants and Nachholer, and dates without any are added with a count
 * of zero. hasNotizen collects a participant and the participants linked to it through
 * Reference/TNID, then looks in xpNotizen for notes on those participants or on their Tarife or
 * cash entries. Both methods read collections held by the class, such as AuslastungsList,
 * xpTeilnehmerIntern, xpNotizen, dataTarife and cashWrapperList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;

namespace K3Daten.Data
{
    public partial class centralTempDataStore : IDisposable
    {
        public void loadAdditionalAuslastungslist()
        {
            // Only dates in these three states are loaded; gestrichen is left out of both queries.
            List<buchungsStatus> status = new List<buchungsStatus>();
            status.Add(buchungsStatus.begonnen);
            status.Add(buchungsStatus.wirdStattfinden);
            status.Add(buchungsStatus.ZurBuchungFreigegeben);
            // Both queries and the later GetObjectByKey status lookups go through this one unit of
            // work.
            UnitOfWork helper = new UnitOfWork();
            
            XPQuery<tblNMKurseTeilnehmer> teiln = new XPQuery<tblNMKurseTeilnehmer>(helper);
            // maxx is the highest date ID already held, so only newer dates are fetched: if the
            // list holds 100 to 150, only IDs above 150 are read. An empty list gives 0, which
            // loads everything.
            int maxx=0;
            if (AuslastungsList.Count == 0) maxx = 0;
            else maxx = AuslastungsList.Max(x => x.AutoIDKursdates);

            // Keeps booking rows flagged as participant or Nachholer whose timeline belongs to the
            // same course GUID as the row itself.
            var query = from c in teiln where status.Contains(c.RefIDtblKursTimeline.Status) && (c.Teilnehmer == true || c.Nachholer == true) && c.RefIDtblKursTimeline.AutoIDKursDates > maxx && c.RefIDtblKursTimeline.GuidKursID.GuidKursID == c.GuidIDKurs select c;
            
            // Groups the rows by date ID, and cc12 is the participant count for that date. All
            // rows in a group share one timeline, so each g.Max simply takes that timeline's
            // value.
            var query2 = query.OrderBy(c=>c.RefIDtblKursTimeline.StartTime).GroupBy(c => c.RefIDtblKursTimeline.AutoIDKursDates).Select(g=> new {
                v = g.Key,
                cc12 = g.Count(),
                v2 = g.Max(x => x.RefIDtblKursTimeline.StartTime),
                v3 = g.Max(x => x.RefIDtblKursTimeline.GuidKursID.GuidKursID),
                Stadt = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standort),
                Standort = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standortname),
                Kursname = g.Max(x => x.RefIDtblKursTimeline.DisplayedKursName),
                Kursnummer = g.Max(x => x.RefIDtblKursTimeline.Kursnummer),
                Datum = g.Max(x => x.RefIDtblKursTimeline.StartTime.Date),
                tblTimeline = g.Max(x=>x.RefIDtblKursTimeline.AutoIDKursDates),
                MindestTeilnehmer = g.Max(x => x.RefIDtblKursTimeline.KursIDReftblKursPool.TeilnehmerMin),
                MindestTNOverWrite = g.Max(x => x.RefIDtblKursTimeline.KursIDReftblKursPool.TeilnehmerUnlimited)
            });

            // Stops a change notification for every add or remove; it is turned back on and a
            // single reset is sent at the end.
            AuslastungsList.RaiseListChangedEvents = false;

            // Keys are group keys and so unique. The dictionary marks which dates already got a
            // count, so the second pass skips them. Enumerating query2 again below runs the query
            // a second time.
            var dDict = query2.ToDictionary(x => x.v);

            foreach (var Query in query2)
            {
                    // An entry already in the list is updated in place rather than added twice.
                    auslastungsWrapper wbc = AuslastungsList.Where(pro => pro.AutoIDKursdates == Query.v).FirstOrDefault();
                    if (wbc != null)
                    {
                        tblKursTimeline tblCheckStatus = helper.GetObjectByKey<tblKursTimeline>(Query.tblTimeline);
                        // Re-reads the timeline by key; if it is now gestrichen, its entry is
                        // removed instead of updated.
                        if (tblCheckStatus.Status == buchungsStatus.gestrichen)
                        {
                            AuslastungsList.Remove(wbc);
                        }
                        else
                        {
                            wbc.MindestTeilnehmer = Query.MindestTeilnehmer;
                            wbc.AutoIDKursdates = Convert.ToInt32(Query.v);
                            wbc.Datum = Convert.ToDateTime(Query.v2);
                            wbc.guid = Query.v3;
                            wbc.Teilnehmer = Convert.ToInt32(Query.cc12);
                            wbc.DatumOhneZeit = Convert.ToDateTime(Query.Datum);
                            wbc.KursnameLang = Query.Kursname;
                            wbc.Stadt = Query.Stadt;
                            wbc.Standort = Query.Standort;
                            // Warteliste is not computed here and is always set to 0.
                            wbc.Warteliste = 0;
                        }
                    }
                    else
                    {
                        // New entries are added only when the timeline is not gestrichen.
                        tblKursTimeline tblCheckStatus = helper.GetObjectByKey<tblKursTimeline>(Query.tblTimeline);
                        if (tblCheckStatus.Status != buchungsStatus.gestrichen)
                        {
                            wbc = new auslastungsWrapper();
                            wbc.AutoIDKursdates = Convert.ToInt32(Query.v);
                            wbc.Datum = Convert.ToDateTime(Query.v2);
                            wbc.guid = Query.v3;
                            wbc.Teilnehmer = Convert.ToInt32(Query.cc12);
                            wbc.DatumOhneZeit = Convert.ToDateTime(Query.Datum);
                            wbc.KursnameLang = Query.Kursname;
                            wbc.Stadt = Query.Stadt;
                            wbc.Standort = Query.Standort;
                            wbc.Warteliste = 0;
                            wbc.MindestTeilnehmer = Query.MindestTeilnehmer;
                            AuslastungsList.Add(wbc);
                        }
                    }
            }

            XPQuery<tblKursTimeline> query33 = new XPQuery<tblKursTimeline>(helper);
            // Second pass: every newer timeline in an allowed state, including those without any
            // booking rows.
            var query44 = query33.Where(c => c.AutoIDKursDates > maxx && status.Contains(c.Status) );

            foreach (tblKursTimeline timeline in query44)
            {
                // Only dates missing from the grouped result are added here, with Teilnehmer 0. If
                // date 151 has three participants, it comes from the first loop with 3; date 152
                // with none comes from this loop with 0.
                if (!dDict.ContainsKey(timeline.AutoIDKursDates))
                {
                    auslastungsWrapper wbc = new auslastungsWrapper() {
                        AutoIDKursdates = timeline.AutoIDKursDates,
                        Datum = timeline.StartTime,
                        guid = timeline.GuidKursID.GuidKursID,
                        Teilnehmer = 0,
                        DatumOhneZeit = timeline.StartTime.Date,
                        KursnameLang = timeline.DisplayedKursName,
                        Stadt = timeline.KursRaumID.refTotblKurstandorte.Standort,
                        Standort = timeline.KursRaumID.refTotblKurstandorte.Standortname,
                        Warteliste = 0,
                        MindestTeilnehmer = timeline.KursIDReftblKursPool.TeilnehmerMin
                    };
                    AuslastungsList.Add(wbc);
                }            
            }
           
            AuslastungsList.RaiseListChangedEvents = true;
            // Tells bound controls to reload the whole list once.
            AuslastungsList.ResetBindings();
        }

        /// <summary>
        /// Überprüft, ob Notizen zu einer beliebigen Teilnehmer-ReferenceID existieren
        /// </summary>
        public bool hasNotizen(tblTeilnehmer teil)
        {
            // Any exception gives false, so an error looks the same as having no notes.
            try
            {
                List<tblTeilnehmer> parents = new List<tblTeilnehmer>();
                List<tblTeilnehmer> children = new List<tblTeilnehmer>();
                List<tblTeilnehmer> clubmates = new List<tblTeilnehmer>();

                // Timestamps go to the console to time the check.
                Console.WriteLine("Ncheck 1: " + DateTime.Now.ToString("hh:mm:ss.fff"));

                var tn1 = teil;

                // Participants whose Reference points to this participant's TNID.
                var parent = from c in xpTeilnehmerIntern where c.Reference == tn1.TNID select c;
                parents.AddRange(parent.Select(x => x).Distinct());
                
                // The participant that this participant's Reference points to.
                var child = from c in xpTeilnehmerIntern where c.TNID == tn1.Reference select c;
                children.AddRange(child.Select(x => x).Distinct());

                clubmates.AddRange(children);
                clubmates.AddRange(parents);
                clubmates.Add(teil);

                List<int> ids = new List<int>();
                // Distinct TNIDs of the whole group. For example, TNID 7 with Reference 3, where
                // participant 9 references 7, gives {3, 9, 7}.
                ids.AddRange(clubmates.Select(x => x.TNID).Distinct());

                var query5ID = from c in xpNotizen
                               where c.notizQuelle == tblNotizen.notizGrund.Teilnehmer
                               && ids.Contains(c.datensatzID)
                               select c.ID;
                // tarifList holds the Tarife IDs of the group. cashlist holds cash entries where a
                // group member is either the participant or the Besteller.
                var tarifList = dataTarife.Where(c => ids.Contains(c.RefToTeilnehmer.TNID)).Select(c => c.AutoIDNMTeilnehmerTarife);
                var cashlist = cashWrapperList.Where(c=> ids.Contains(c.TNID) | ids.Contains (c.BestellerTNID)).Select(c=> c.AutoIDCashTermin);
                // Both this query and query7 match notes of source Vertraege by datensatzID, one
                // against Tarife IDs and one against cash-entry IDs.
                var query6ID = from c in xpNotizen
                               where c.notizQuelle == tblNotizen.notizGrund.Vertraege
                               && tarifList.ToList().Contains(c.datensatzID)
                               select c.ID;
                var query7 = from c in xpNotizen
                             where c.notizQuelle == tblNotizen.notizGrund.Vertraege
                             && cashlist.ToList().Contains(c.datensatzID)
                             select c.ID;
                               
                Console.WriteLine("Ncheck 2: " + DateTime.Now.ToString("hh:mm:ss.fff"));

                // The non-short-circuit | runs all three count queries even when the first one
                // already finds a note.
                if (query5ID.Count() > 0 | query6ID.Count() > 0 | query7.Count() > 0)
                {
                    Console.WriteLine("Ncheck 3: " + DateTime.Now.ToString("hh:mm:ss.fff"));
                    return true;
                }
                else
                {
                    Console.WriteLine("Ncheck 3: " + DateTime.Now.ToString("hh:mm:ss.fff"));
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
    }


}
