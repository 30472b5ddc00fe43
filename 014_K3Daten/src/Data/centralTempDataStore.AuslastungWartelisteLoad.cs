namespace K3Daten.Data {
    using System;
    using System.Linq;
    
    
    public partial class centralTempDataStore : System.IDisposable {
        
        /// <summary>
        /// Same as the overload below, using the XPO default session.
        /// </summary>
        public void loadAuslastungslistWarteliste(bool mitBeendet, int days)
        {
            loadAuslastungslistWarteliste(mitBeendet, DevExpress.Xpo.XpoDefault.Session, days);
        }

        public void loadAuslastungslistWarteliste(bool mitBeendet, DevExpress.Xpo.Session ses, int days)
        {
            System.Collections.Generic.List<buchungsStatus> status = new System.Collections.Generic.List<buchungsStatus>();
            status.Add(buchungsStatus.begonnen);
            status.Add(buchungsStatus.wirdStattfinden);
            status.Add(buchungsStatus.ZurBuchungFreigegeben);
            // Finished dates are included only when mitBeendet is set.
            if (mitBeendet) status.Add(buchungsStatus.erledigt);
            // The start bound is today minus days, e.g. days 7 takes dates from a week ago on. A
            // negative value moves the bound into the future.
            DateTime dtToday = System.DateTime.Today.AddDays(days*-1);
            Console.WriteLine(" Auslastungslist Start: " + System.DateTime.Now.ToString("hh:mm:ss.fff"));
            // Only waitlist entries whose course matches the date's course count. Grouping per
            // date makes cc12 the waitlist size of that date.
            var q = (from c in new DevExpress.Xpo.XPQuery<tblNMKurseTeilnehmer>(ses)
                     where status.Contains(c.RefIDtblKursTimeline.Status) && c.WarteListe == true && c.RefIDtblKursTimeline.StartTime >= dtToday && c.RefIDtblKursTimeline.GuidKursID.GuidKursID == c.GuidIDKurs
                     orderby c.RefIDtblKursTimeline.StartTime
                     group c by c.RefIDtblKursTimeline.AutoIDKursDates into g
                     select new
                     {
                         v = g.Key,
                         cc12 = g.Count(),
                         v2 = g.Max(x => x.RefIDtblKursTimeline.StartTime),
                         v3 = g.Max(x=> x.RefIDtblKursTimeline.GuidKursID.GuidKursID),
                         Stadt = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standort),
                         Standort = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standortname),
                         Kursname = g.Max(x =>x.RefIDtblKursTimeline.DisplayedKursName),
                         Kursnummer = g.Max(x =>x.RefIDtblKursTimeline.Kursnummer),
                         Datum = g.Max(x =>x.RefIDtblKursTimeline.StartTime),
                         MindestTeilnehmer = g.Max(x => x.RefIDtblKursTimeline.KursIDReftblKursPool.TeilnehmerMin)
                     }).ToList();

            // List change events are off while the list is cleared and refilled, and they are
            // switched on again at the end.
            AuslastungsListWarteliste.RaiseListChangedEvents = false;
            AuslastungsListWarteliste.Clear();
            foreach (var p in q) {
                auslastungsWrapper ae = new auslastungsWrapper() {
                    AutoIDKursdates = Convert.ToInt32(p.v),
                    Datum = Convert.ToDateTime(p.v2),
                    guid = p.v3,
                    Warteliste = Convert.ToInt32(p.cc12),
                    DatumOhneZeit = Convert.ToDateTime(p.Datum).Date,
                    KursnameLang = p.Kursname,
                    Stadt = p.Stadt,
                    Standort = p.Standort,
                    
                    MindestTeilnehmer = p.MindestTeilnehmer
                };
                AuslastungsListWarteliste.Add(ae);
            }
            // Dates from xpKursTermineIntern without a waitlist row are added with zero counts,
            // skipping those without a course pool. The status and date filter is not applied to
            // them.
            foreach (tblKursTimeline pro in xpKursTermineIntern) {
                if (q.Where(x => x.v == pro.AutoIDKursDates).Count() == 0) {
                    if (pro.KursIDReftblKursPool != null) {
                        auslastungsWrapper ae = new auslastungsWrapper() {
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
                        AuslastungsListWarteliste.Add(ae);
                    }
                }
            }
            AuslastungsListWarteliste.RaiseListChangedEvents = true;
            Console.WriteLine(" Auslastungslist Ende: " + System.DateTime.Now.ToString("hh:mm:ss.fff"));

        }
    }
}
