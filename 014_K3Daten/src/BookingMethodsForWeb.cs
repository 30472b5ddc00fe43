/*
 * Books one participant into a course and then brings the course's date and course status up to
 * date. The instance addPersonToCourse loads the current participant list and hands it to the
 * static addPersonToCourse. That method validates the request, prepares the booking form singleton
 * and calls terminierungsProcess, which creates one participant-to-date row per booked date and
 * clears matching waiting-list rows. Afterwards changeKursStatus recomputes each date's status and
 * full flag from the utilisation list. Most of the hand-over happens through static fields on
 * BookingMethods and the globaleWerte singleton, such as echteKursbuchung and
 * setPaymentStatusFromWebBooking. Each is set in one method and read in a later one, so the calls
 * must keep this order. checkPredecessorCourses separately classifies a participant's earlier
 * contracts for the course's predecessor courses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Collections;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;
using KursOrganizer;
using KursOrganizer.eWerkVeltrenNET;
using DevExpress.XtraExport;
using DevExpress.XtraSplashScreen;
using EWV.macX.Interfaces.POS;
using K3Daten;
using MITETOR.classes;
using TimeLine;

namespace K3Daten
{
    /// <summary>
    /// Instance state only feeds the instance addPersonToCourse; the static members work from their
    /// parameters and from shared static fields on BookingMethods, globaleWerte and this class.
    /// </summary>
    public class BookingMethodsForWeb
    {
        private bool skipMultiTest = false;
        /// <summary>
        /// Result of checkPredecessorCourses. NothingDefiened means the course pool lists no
        /// predecessors, and foundNothing means no contract belongs to a predecessor course.
        /// visitedButNoExamFound means such contracts exist but none has passFailTest set, and
        /// FoundPredecessor means at least one has it set.
        /// </summary>
        public enum predecessorCheckState
        {
            FoundPredecessor = 0,
            foundNothing = 1,
            NothingDefiened = 2,
            visitedButNoExamFound = 3
        };
        public static CProperties MainProps;

        public static bool useweb = false;
        
        /// <summary>
        /// Outcome of a booking attempt; nichtErfolgt is returned on every rejected validation,
        /// with ErrMsg filled when the static method produces one.
        /// </summary>
        public enum abschlussDerBuchung
        {
            Succeeded = 0,
            nichtErfolgt = 1
        };
        /// <summary>
        /// Settings object captured when the instance is created; loadDistinctTeilnehmer reads its
        /// sorting and list-content options from it.
        /// </summary>
        private CProperties PropertiesClass = publicProperties.Instance().PropertiesClass;
        private globaleWerte globalWerte = globaleWerte.Instance();
        /// <summary>
        /// Replaced by main.KursTimeLine in addPersonToCourse, so the static booking method always
        /// receives every date of the chosen course.
        /// </summary>
        XPCollection<tblKursTimeline> xpSelectedTimeLine;        
        /// <summary>
        /// Passed on unchanged as the waiting-list id; -1 is its starting value.
        /// </summary>
        private int fIDFromWarteListe = -1;
        /// <summary>
        /// Participant list of the chosen course; it is loaded before the booking and passed into
        /// the static method for the free-place check.
        /// </summary>
        private List<DataRepresentationParticipantslist> dtDistinctTeilnehmer = new List<DataRepresentationParticipantslist>();
        public bool UseWebShop { get; set; }
        /// <summary>
        /// Copied onto the booking form singleton inside the static addPersonToCourse before
        /// loadForm, so callers must set it before booking.
        /// </summary>
        public static bool OnlinePaymentReceived { get; set; }
        /// <summary>
        /// Copied onto the booking form singleton together with OnlinePaymentReceived before the
        /// form is loaded.
        /// </summary>
        public static int BookingID { get; set; }

        private int IDFromWarteListe
        {
            get { return fIDFromWarteListe; }
            set { fIDFromWarteListe = value; }
        }

        private Guid fIDGuidFromWarteListe = Guid.Empty;

        private Guid IDGuidFromWarteListe
        {
            get { return fIDGuidFromWarteListe; }
            set { fIDGuidFromWarteListe = value; }
        }

        /// <summary>
        /// Central cache; loadDistinctTeilnehmer looks up waiting-list participants in its
        /// xpTeilnehmerIntern collection, and entries not found there are skipped.
        /// </summary>
        K3Daten.Data.centralTempDataStore data = K3Daten.Data.centralTempDataStore.Instance();

        /// <summary>
        /// Filled with the participant's tariff history after a successful booking.
        /// </summary>
        List<BookingHistory> dtTarifeTeilnehmer = null;

        /// <summary>
        /// Books teil into main without dialogs. It then clears the later-invoicing flag if a
        /// tariff was preset, recomputes the course status and raises the web shop participant
        /// count when the list grew. If either argument is null it returns without any effect.
        /// </summary>
        public void addPersonToCourse(tblTeilnehmer teil, tblKursTimelineMainEntry main, Session session, IWin32Window window)
        {
            // The BookingMethods instance is bound to the session but is used only inside this
            // method.
            BookingMethods b = new BookingMethods();
            b.usedSession = session;

             DateTime kp = DateTime.Today;
            
            bool d = true;
            if (teil == null)
                return;
            if (main == null)
                return;


            // The predecessor state is evaluated, but every case breaks out, so the result does
            // not stop or alter the booking.
            switch (checkPredecessorCourses(main, teil, session))
            {
                case predecessorCheckState.NothingDefiened:
                    break;
                case predecessorCheckState.FoundPredecessor:
                break;
                case predecessorCheckState.foundNothing:
                break;
                case predecessorCheckState.visitedButNoExamFound:
                break;
            }

          String i = main.ExtraKostenTabelle;
          
          // Read from the global settings on each call, so a change in the settings takes effect
          // on the next booking.
          UseWebShop = globaleWerte.Instance().NutzeWebShop;

          // Whatever collection exists is replaced by the course's own dates on the next line, so
          // the booking always covers the full timeline of main.
          if (xpSelectedTimeLine == null)
              this.xpSelectedTimeLine = new XPCollection<tblKursTimeline>(session);
          this.xpSelectedTimeLine = main.KursTimeLine; 

          // Loaded before the booking so its count can be compared with a second load after it.
          dtDistinctTeilnehmer = loadDistinctTeilnehmer(main.GuidKursID, main.StartTime, main.EndTime,session);
          String ErrMsg = string.Empty;

          // NoDialogs is passed as true and FromWarteListe as true, which makes the static method
          // treat this as a real participant booking and confirm the form automatically. On
          // failure the payment-status flag is reset before returning.
          if (BookingMethodsForWeb.addPersonToCourse(xpSelectedTimeLine, teil, main, PropertiesClass, d, true, IDFromWarteListe, IDGuidFromWarteListe, dtDistinctTeilnehmer, null, window, false, session, out ErrMsg) == abschlussDerBuchung.nichtErfolgt)
          {
              globalWerte.setPaymentStatusFromWebBooking = false;
              return;
          }

            // When a tariff was preset from the booking form, the participant's date rows for this
            // course that are marked for later invoicing are switched back to immediate invoicing.
            // With replication enabled, each change is also recorded as edited.
            if (BookingMethods.tarifToSetFromBookingFormForAvoidCreatingContract != null)
            {
                var l = new DevExpress.Xpo.XPQuery<tblNMKurseTeilnehmer>(session).Where(c => c.RefIDtblKursTimeline.GuidKursID == main && c.RefIDtblTeilnehmer.TNID == teil.TNID && c.NachtraeglicheRechnungslegung == true);
                foreach (var n in l)
                {
                    n.NachtraeglicheRechnungslegung = false;
                    n.Save();
                    if (globaleWerte.Instance().nutzeReplikation == true)
                    {
                        streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.bearbeitet, n.repGuid, session);
                    }
                }
            }
            // Reset on the success path too, so the flag never outlives this call.
            globalWerte.setPaymentStatusFromWebBooking = false;

          Guid ik = main.GuidKursID;
          int v = dtDistinctTeilnehmer.Count;
          // The second load runs the same queries again; both counts include cancelled and
          // waiting-list rows when those options are active, not only booked participants.
          int w = loadDistinctTeilnehmer(main.GuidKursID, main.StartTime, main.EndTime, session).Count;
          // The boolean tells the history mapper whether to use the last price, following the
          // setting that shows the last price in the booking form.
          if (PropertiesClass.TarifBuchungBuchungsmaskeAnzeigeLetzterPreis == CProperties.boolVal.ja)
              dtTarifeTeilnehmer = procHelper.dtMapTarifHistory(teil.TNID, true,session,window);
          else
              dtTarifeTeilnehmer = procHelper.dtMapTarifHistory(teil.TNID, false,session,window);

          // changeKursStatus expects a List, so the timeline collection is copied into one.
          var l2 = new List<tblKursTimeline>(xpSelectedTimeLine);

          // Runs after the booking so the new participant rows are counted in the utilisation used
          // for each date's status.
          changeKursStatus(main, l2, session);

          // v holds the list count taken before the booking and w the count after it, so the
          // web shop count is only raised when the booking added a participant.
          if (UseWebShop && v<w)
          {
              try
              {
                  // echteKursbuchung was set by the static addPersonToCourse; only a booking as
                  // participant raises the web count.
                  if (globalWerte.echteKursbuchung == true)
                  {
                     
                      // In single-language mode the web course record is reloaded to get the
                      // stored count and then incremented by one. In multi-language mode a helper
                      // updates the language variants instead.
                      if (!languageChoise.useMultiLanguageSupport)
                      {
                          tblKursDetailsProc id = dbLookUp.getWebKursByGuid(ik.ToString(), session);
                          session.Reload(id);
                          id.TeilnehmerAnzahl = id.TeilnehmerAnzahl + 1;
                          id.Save();
                      }
                      else
                      {
                          dbLookUp.updateMultiLingualWebKursGuids(ik.ToString(), session, true);
                      }
                  }
              }
              catch { }
          }               
        }

        /// <summary>
        /// Returns NothingDefiened when the course pool lists no predecessors. Otherwise it keeps
        /// the participant's contracts linked to a course, narrows them to those whose course pool
        /// is a listed predecessor, and returns FoundPredecessor as soon as one has passFailTest
        /// set. Example: predecessors A and B, one contract for a course of pool A with
        /// passFailTest false → visitedButNoExamFound.
        /// </summary>
        public static predecessorCheckState checkPredecessorCourses(tblKursTimelineMainEntry mainToCheck, tblTeilnehmer teilToCheck, DevExpress.Xpo.Session session)
        {
            List<string> predecessorList = Helpers.convertToList(mainToCheck.KursIDReftblKursPool.CoursePredecessors);
            if (predecessorList.Count == 0 || string.IsNullOrEmpty(mainToCheck.KursIDReftblKursPool.CoursePredecessors))
                return predecessorCheckState.NothingDefiened;
            // Pool records are matched on repGuid, so the predecessor list must hold repGuid
            // values.
            IQueryable<tblKursPool> coursesList = new XPQuery<tblKursPool>(session).Where(c => predecessorList.Contains(c.repGuid));            
            // Only contracts that reference a course can be compared with the predecessor pools.
            var contractsHavingExams = teilToCheck.TarifeTeilnehmer.Where(x => x.GuidIDFromCourse != null).ToList();
            if (contractsHavingExams.Count == 0)
                return predecessorCheckState.foundNothing;
            // Deferred query: it is evaluated once for Count() and again by the loop below.
            var oldContractsWithExams = contractsHavingExams.Where(c => coursesList.Contains(c.GuidIDFromCourse.KursIDReftblKursPool));
            if (oldContractsWithExams.Count() == 0)
                return predecessorCheckState.foundNothing;
            // This is the fallback when predecessor contracts exist but none passed.
            predecessorCheckState state = predecessorCheckState.visitedButNoExamFound;
            foreach (var item in oldContractsWithExams)
            {
                if (item.passFailTest)
                {
                    return predecessorCheckState.FoundPredecessor;                    
                }
            }              
            return state;
        }

        /// <summary>
        /// Builds the participant list for course guid between start and end. It assigns sort
        /// numbers according to the configured sort mode and stores each participant's first booked
        /// date. Depending on the settings it appends cancelled contracts and open global
        /// waiting-list entries.
        /// </summary>
        private List<DataRepresentationParticipantslist> loadDistinctTeilnehmer(Guid guid, DateTime start, DateTime end, Session session)
        {
            // Moves end to 23:59 of its day so dates on the last day are included; an end of 00:00
            // on the 10th becomes 23:59 on the 10th. start is cut to its date below.
            end = end.AddHours(23).AddMinutes(59);
            List<DataRepresentationParticipantslist> lte = procHelper.dtMapDistinctTeilnehmerDatumBookingMaske(guid, start.Date, end, session);
            // Only one of the three sort modes can match, since the setting holds a single value.
            if (PropertiesClass.TeilnehmerListenSortierung == CProperties.Teilnehmerlistensortierung.FirmenKursgruppe)
            {
                foreach (DataRepresentationParticipantslist dr in lte)
                {
                    dr.SortNR = dr.Kursgruppenbildung;
                }
            }
            // Waiting-list rows sort by their link-table id, all other rows by their contract id.
            if (PropertiesClass.TeilnehmerListenSortierung == CProperties.Teilnehmerlistensortierung.Participantslist_id)
            {
                foreach (DataRepresentationParticipantslist dr in lte)
                {
                    if (dr.WarteListe == true)
                        dr.SortNR = dr.IDNMTable;
                    else
                        dr.SortNR = dr.AutoIDNMTeilnehmerTarife;
                }
            }
            if (PropertiesClass.TeilnehmerListenSortierung == CProperties.Teilnehmerlistensortierung.contractTable_id)
            {
                foreach (DataRepresentationParticipantslist dr in lte)
                {
                    dr.SortNR = dr.AutoIDNMTeilnehmerTarife;
                }
            }

            // For each row, a separate query finds the earliest start time among that
            // participant's date rows for this course, so the query count grows with the list
            // length.
            XPQuery<tblNMKurseTeilnehmer> xpQTeilGetMinDatum = new XPQuery<tblNMKurseTeilnehmer>(session);
            foreach (DataRepresentationParticipantslist dr in lte)
            {
                int tnnid = dr.TNID;
                DateTime min = xpQTeilGetMinDatum.Where(c => c.RefIDtblTeilnehmer.TNID == tnnid && c.GuidIDKurs == guid).Min(x => x.RefIDtblKursTimeline.StartTime);
                dr.ErsterKursTag = min;
            }

            XPQuery<tblTarifeTeilnehmer> xpQTeilVerarbeiteteStornos;
            // Cancelled contracts appear as rows with storno set and Teilnehmer false, so
            // validateFreiePlaetze, which counts only Teilnehmer rows, ignores them.
            if (PropertiesClass.TeilnehmerlistenBuchungsmaskeMitStornosAnzeigen == CProperties.TeilnehmerlistenMitStornosAnzeigen.ja)
            {
                xpQTeilVerarbeiteteStornos = new XPQuery<tblTarifeTeilnehmer>(session);
                var templistLoadQuery = xpQTeilVerarbeiteteStornos.Where(c => c.GuidIDFromCourse.GuidKursID == guid && c.Expired == true);
                foreach (tblTarifeTeilnehmer Visu in templistLoadQuery)
                {
                    DataRepresentationParticipantslist dr = new DataRepresentationParticipantslist()
                    {
                        GuidKursID = Visu.GuidIDFromCourse.GuidKursID.ToString(),
                        Anrede = Visu.RefToTeilnehmer.Anrede,
                        Nachname = Visu.RefToTeilnehmer.Nachname,
                        Vorname = Visu.RefToTeilnehmer.Vorname,
                        Teamleiter = false,
                        SortNR = 999999,
                        WarteListe = false,
                        Teilnehmer = false,
                        Assistent = false,
                        Unentschlossen = false,
                        TNID = Visu.RefToTeilnehmer.TNID,
                        Buchungsvermerk = Visu.Buchungsvermerk,
                        BestaetigungBrief = Visu.anmeldungGenerated,
                        AutoIDNMTeilnehmerTarife = Visu.AutoIDNMTeilnehmerTarife,
                        storno = true,
                        globaleWarteliste = false,
                        Contract = Visu
                    };
                    lte.Add(dr);
                }
            }
            // Open entries (Erledigt false) from the global waiting list that name this exact
            // course are added as waiting-list rows. The sort number is 100000 plus the entry id,
            // so id 42 sorts as 100042.
            if (PropertiesClass.TeilnehmerlistenMitGlobalenWartelistenEintraegenAnzeigen == CProperties.wartelistenOptionAnzeigeGlobaleWarteliste.ja && guid != Guid.Empty)
            {

                XPQuery<tblGlobalWaitingList> xpQWarteli = new XPQuery<tblGlobalWaitingList>(session);
                var auq2 = xpQWarteli.Where(c => c.Erledigt == false && c.GuidSpeziellerKurs == guid);
                foreach (tblGlobalWaitingList i in auq2)
                {
                    tblTeilnehmer tnl = data.xpTeilnehmerIntern.Lookup(i.idTeilnehmer);
                    if (tnl != null)
                    {
                        DataRepresentationParticipantslist dr = new DataRepresentationParticipantslist()
                        {
                            GuidKursID = i.GuidSpeziellerKurs.ToString(),
                            Anrede = tnl.Anrede,
                            Nachname = tnl.Nachname,
                            Vorname = tnl.Vorname,
                            Teamleiter = false,
                            SortNR = 100000 + i.ID,
                            WarteListe = true,
                            Teilnehmer = false,
                            Assistent = false,
                            Unentschlossen = false,
                            TNID = tnl.TNID,
                            Buchungsvermerk = i.Headline + " - " + i.Notiz,
                            BestaetigungBrief = false,
                            AutoIDNMTeilnehmerTarife = 0,
                            globaleWarteliste = true
                        };
                        lte.Add(dr);
                    }
                }
            }

            // In this mode, entries are matched by the course's course type (pool id) instead of
            // the exact course, so their GuidKursID can name a different course. Nothing is added
            // if no main entry is found for the guid.
            if (PropertiesClass.TeilnehmerlistenMitGlobalenWartelistenEintraegenAnzeigen == CProperties.wartelistenOptionAnzeigeGlobaleWarteliste.kursArt && guid != Guid.Empty)
            {
                tblKursTimelineMainEntry main = dbLookUp.getMaintimelineByGuid(guid, session);

                if (main != null)
                {
                    XPQuery<tblGlobalWaitingList> xpQWarteli = new XPQuery<tblGlobalWaitingList>(session);
                    var auq2 = xpQWarteli.Where(c => c.Erledigt == false && c.idKursart == main.KursIDReftblKursPool.IDKursPool);
                    foreach (tblGlobalWaitingList i in auq2)
                    {
                        tblTeilnehmer tnl = data.xpTeilnehmerIntern.Lookup(i.idTeilnehmer);
                        if (tnl != null)
                        {
                            DataRepresentationParticipantslist dr = new DataRepresentationParticipantslist()
                            {
                                GuidKursID = i.GuidSpeziellerKurs.ToString(),
                                Anrede = tnl.Anrede,
                                Nachname = tnl.Nachname,
                                Vorname = tnl.Vorname,
                                Teamleiter = false,
                                SortNR = 100000 + i.ID,
                                WarteListe = true,
                                Teilnehmer = false,
                                Assistent = false,
                                Unentschlossen = false,
                                TNID = tnl.TNID,
                                Buchungsvermerk = i.Headline + " - " + i.Notiz,
                                BestaetigungBrief = false,
                                AutoIDNMTeilnehmerTarife = 0,
                                globaleWarteliste = true
                            };
                            lte.Add(dr);
                        }
                    }
                }
            }

            // Like the previous mode, but the entry's location must also equal the location of the
            // course's room.
            if (PropertiesClass.TeilnehmerlistenMitGlobalenWartelistenEintraegenAnzeigen == CProperties.wartelistenOptionAnzeigeGlobaleWarteliste.kursArtAndLocation && guid != Guid.Empty)
            {
                tblKursTimelineMainEntry main = dbLookUp.getMaintimelineByGuid(guid, session);

                if (main != null)
                {
                    XPQuery<tblGlobalWaitingList> xpQWarteli = new XPQuery<tblGlobalWaitingList>(session);
                    var auq2 = xpQWarteli.Where(c => c.Erledigt == false && c.idKursart == main.KursIDReftblKursPool.IDKursPool && c.idLocation == main.KursRaumID.tblKursstandorte.KursStandortID);
                    foreach (tblGlobalWaitingList i in auq2)
                    {
                        tblTeilnehmer tnl = data.xpTeilnehmerIntern.Lookup(i.idTeilnehmer);
                        if (tnl != null)
                        {
                            DataRepresentationParticipantslist dr = new DataRepresentationParticipantslist()
                            {
                                GuidKursID = i.GuidSpeziellerKurs.ToString(),
                                Anrede = tnl.Anrede,
                                Nachname = tnl.Nachname,
                                Vorname = tnl.Vorname,
                                Teamleiter = false,
                                SortNR = 100000 + i.ID,
                                WarteListe = true,
                                Teilnehmer = false,
                                Assistent = false,
                                Unentschlossen = false,
                                TNID = tnl.TNID,
                                Buchungsvermerk = i.Headline + " - " + i.Notiz,
                                BestaetigungBrief = false,
                                AutoIDNMTeilnehmerTarife = 0,
                                globaleWarteliste = true
                            };
                            lte.Add(dr);
                        }
                    }
                }
            }

            return lte;
        }

        /// <summary>
        /// Validates the request in a fixed order and returns nichtErfolgt at the first failure.
        /// The checks cover a lock keyword, the course, the course status, the timeline, company
        /// entries, late booking rights and duplicates. It then prepares the booking form and
        /// creates the date rows through terminierungsProcess, unless
        /// BookingMethods.keineVertragsverwaltungErstellen is set.
        /// </summary>
        public static abschlussDerBuchung addPersonToCourse(
            XPCollection<tblKursTimeline> xpSelectedTimeLine, 
            tblTeilnehmer teil, tblKursTimelineMainEntry main, 
            CProperties PropertiesClass, 
            bool NoDialogs, bool FromWarteListe, int IDFromWarteListe, 
            Guid IDGuidFromWarteListe, 
            List<DataRepresentationParticipantslist> dtDistinctTeilnehmer, 
            SplashScreenManager splash, IWin32Window window, bool NutzeKursPoolDefinitionFuerBuchung, Session session, out string ErrMsg, bool TeilBuchungAusgewaehlt = false)
        {
            bool skipMultivaid = false;
            DateTime ersterKursTag = DateTime.Today;
            // Cleared first, so a contract left by an earlier booking cannot be mistaken for this
            // one.
            BookingMethods.lastContract = null;
            ErrMsg = "";
            if (teil == null)
                return abschlussDerBuchung.nichtErfolgt;

            // Rejects the booking when the customer's multiplier description list contains the
            // configured lock keyword; nothing is checked when no keyword is configured.
            List<String> multibeschreibung = Helpers.convertToList(teil.MultiplikatorBeschreibung);
            if (multibeschreibung.Count > 0 && !string.IsNullOrEmpty(PropertiesClass.SchluesselwortFuerKundensperrung))
            {
                if (multibeschreibung.Contains(PropertiesClass.SchluesselwortFuerKundensperrung))
                {
                    ErrMsg = "Dieser Kunde hat einen Sperrvermerk, der vor einer weiteren Buchung enfernt oder verarbeitet werden muss. Die Buchung wird abgebrochen";
                    return abschlussDerBuchung.nichtErfolgt;
                }
            }

            if (main == null)
            {
                ErrMsg = "Bitte wählen Sie erst einen Kurs";
                return abschlussDerBuchung.nichtErfolgt;
            }

            // Cancelled and planned courses cannot take bookings.
            if (main.Status == buchungsStatus.gestrichen || main.Status == buchungsStatus.geplant)
            {
                ErrMsg = "Sie können bei geplanten oder gestrichenen Kursen keine Person hinzubuchen";
                return abschlussDerBuchung.nichtErfolgt;
            }
            
            Guid guid = main.GuidKursID;
            
            Guid guidPar = Guid.Empty;
            // The timeline must exist, be non-empty and belong to main. The course of its first
            // date is compared with main, so a timeline left over from another course stops the
            // booking.
            if (xpSelectedTimeLine == null)
            {
                ErrMsg = "Bitte wählen Sie erst einen Kurs";
                return abschlussDerBuchung.nichtErfolgt;
            }
            if (xpSelectedTimeLine.Count > 0)
            {
                tblKursTimeline tkl = xpSelectedTimeLine[0];
                guidPar = tkl.GuidKursID.GuidKursID;
            }
            if (xpSelectedTimeLine.Count == 0)
            {
                ErrMsg = "Es konnten keine Termine an die Buchungsfunktion übergeben werden. Bitte versuchen Sie die Buchung erneut.";
                return abschlussDerBuchung.nichtErfolgt;
            }

            if (guid != guidPar)
            {
                ErrMsg = "Sie haben zwei verschiedene Kurse im Arbeitsspeicher. Bitte bestätigen Sie durch einen Klick auf den richtigen Kurs die Auswahl. Die Buchung wird solange abgebrochen";
                return abschlussDerBuchung.nichtErfolgt;
            }
            bool boolTeil;
            bool boolInteressent;
            bool boolWarteliste;

            // Only a waiting-list booking starts as a participant booking here; NoDialogs can also
            // force it further down.
            if (FromWarteListe == true)            
                boolTeil = true;
            else
                boolTeil = false;

            boolInteressent = false;
            boolWarteliste = false;            

             // Company entries are rejected only when both the salutation and the company flag
             // mark them as such.
             if (teil.Anrede == "Firma" && teil.isFirmenEintrag==true)
             {
                 ErrMsg = "Firmen können derzeit nicht komplett gebucht werden";
                 return BookingMethodsForWeb.abschlussDerBuchung.nichtErfolgt;
             }
             // A course whose last real date lies before today can be booked only when the user's
             // late-booking right is not blocked.
             if (main.getRealLastDate < DateTime.Today && Benutzerrechte.Instance().UserPropertiesFile.NachtraeglichesBuchenVonKursen == UserProperties.RechteInvers.gesperrt)
             {
                 ErrMsg = "Dieser Kurs ist eigentlich beendet - Nur wegen der Nachbereitung der Anwesenheitslisten ist der Kurs noch nicht auf erledigt umgestellt worden\r\nSie können nach Erreichen des letzten Kurstages keinen Teilnehmer mehr buchen";
                 return BookingMethodsForWeb.abschlussDerBuchung.nichtErfolgt;
             }

            if (teil == null | main == null)
            {
                ErrMsg = "Bitte treffen Sie erst eine Auswahl, wen Sie in welchen Kurs buchen möchten";
                return abschlussDerBuchung.nichtErfolgt;
            }


            // Duplicate check for courses without partial booking; it is skipped for waiting-list
            // bookings and when contract management is switched off.
            if (main.KursIDReftblKursPool.PartialBooking == false)
            {
                // In mode alle, any existing booking row for this participant and course rejects
                // the booking.
                if (PropertiesClass.KursBuchungsOptionSpaeteinstiegTermineBelegen == CProperties.kursbuchungTerminBuchungBeiSpaetEinstieg.alle)
                {
                    SelectedData sd = procHelper.getBookingInfos(session, teil.TNID, main.GuidKursID);

                    int we = 0;
                    foreach (SelectStatementResultRow s in sd.ResultSet[0].Rows)
                        we++;
                    if (we > 0 && FromWarteListe == false && BookingMethods.keineVertragsverwaltungErstellen==false)
                    {
                        ErrMsg = "Doppelte Einträge im Kurs sind nicht zulässig";
                        return abschlussDerBuchung.nichtErfolgt;
                    }
                }
                else
                {
                    // In the other mode, only booking rows dated today or later count (column 1 of
                    // the result). A participant whose earlier dates have all passed can therefore
                    // be booked again.
                    SelectedData sd = procHelper.getBookingInfosByDate(session, teil.TNID, main.GuidKursID);
                    int we = 0;
                    foreach (SelectStatementResultRow s in sd.ResultSet[0].Rows)
                    {
                        if (Convert.ToDateTime(s.Values[1].ToString()) >= DateTime.Today)
                            we++;

                        // The check runs inside the loop, so the first future row already rejects
                        // the booking.
                        if (we > 0 && FromWarteListe == false && BookingMethods.keineVertragsverwaltungErstellen==false)
                        {
                            ErrMsg = "Doppelte Einträge im Kurs sind nicht zulässig";
                            return abschlussDerBuchung.nichtErfolgt;
                        }
                    }
                }
            }

            // Besides the free-place check, this call resets BookingMethods.bookOnLaterDates.
            bool Warning = validateFreiePlaetze(main, dtDistinctTeilnehmer, session);

            // Without dialogs, or from the waiting list, the person is always booked as
            // participant and later invoicing is switched off.
            if (NoDialogs == true || FromWarteListe == true)
            {
                boolTeil = true;
                boolInteressent = false;
                boolWarteliste = false;
                BookingMethods.BuchungMitSpätererRechnungslegung = false;
            }
            // The global flag carries the participant decision to the caller, which reads it to
            // decide on the web shop count.
            if (boolTeil == true)
                globaleWerte.Instance().echteKursbuchung = true;
            else
                globaleWerte.Instance().echteKursbuchung = false;                 

            List<String> stringListe = new List<string>();
            stringListe.Add("*****");
            // Starts empty with loading disabled; terminierungsProcess fills it with all course
            // dates when no partial booking is selected.
            XPCollection<tblKursTimeline> xpSelectedTimeLineComplete = new XPCollection<tblKursTimeline>(session);
            xpSelectedTimeLineComplete.LoadingEnabled = false;
          
            // Form preparation runs only for participant bookings.
            if (boolTeil == true && !stringListe.Contains(teil.Vorname) && !skipMultivaid)
            {
                // Starts from the first real date minus the course's own deadline days, or the
                // global deadline days when the course sets 0. Example: first date on the 20th,
                // course value 0, global value 3 → the 17th.
                DateTime showAlwaysModeStart = DateTime.MaxValue;
                if (main.KursIDReftblKursPool.lastBookingDateCalculationHelper == 0)
                {
                    showAlwaysModeStart = main.getRealFirstDate.AddDays((-1) * publicProperties.Instance().PropertiesClass.AnmeldeschlussBerechnungInTagen);
                }
                else
                {
                    showAlwaysModeStart = main.getRealFirstDate.AddDays((-1) * main.KursIDReftblKursPool.lastBookingDateCalculationHelper);
                }
                // For a course already begun in mode ab, the first booked day becomes the first
                // timeline date after today in collection order. Example: today the 10th, dates on
                // the 8th, 12th and 15th → the 12th. If no date follows today it stays today.
                if (main.Status == buchungsStatus.begonnen && skipMultivaid == false)
                {
                    if (PropertiesClass.KursBuchungsOptionSpaeteinstiegTermineBelegen == CProperties.kursbuchungTerminBuchungBeiSpaetEinstieg.ab)
                    {
                        foreach (tblKursTimeline xpCTimeline in xpSelectedTimeLine)
                        {
                            // StartTime is compared with midnight today, so a date later today
                            // also counts as upcoming.
                            if (xpCTimeline.StartTime > DateTime.Today)
                            {
                                ersterKursTag = xpCTimeline.StartTime.Date;
                                break;
                            }
                        }
                    }
                }
                // For courses that will take place or are open for booking, the first booked day
                // is the earliest date of the timeline.
                if (main.Status == buchungsStatus.wirdStattfinden | main.Status == buchungsStatus.ZurBuchungFreigegeben)
                {                    
                    DateTime min = xpSelectedTimeLine.Min(x => x.StartTime).Date;
                    ersterKursTag = min;
                }

                xpSelectedTimeLineComplete.LoadingEnabled = false;
                // With partial booking chosen, the mode and the original number of dates are
                // stored on BookingMethods for the form.
                if (main.KursIDReftblKursPool.PartialBooking == true && TeilBuchungAusgewaehlt==true)
                {
                    SelectedData sd = procHelper.getBookingInfos(session, teil.TNID, main.GuidKursID);
                    int we = 0;
                    foreach (SelectStatementResultRow s in sd.ResultSet[0].Rows)
                        we++;
                    BookingMethods.Teilbuchungsmodus = BookingMethods.kursTeilBuchungsModus.Teilbuchung;
                    BookingMethods.AnzahlKurseinheitenOriginal = xpSelectedTimeLine.Count;
                }

                // These statics and form properties are all set before loadForm.
                BookingMethods.mitBarGeldAbfrage = true;                
                BookingMethods.ersterKursTag = ersterKursTag;
                frmBookingSpecificationsNewPriceModel.Instance().BookingID = BookingID;
                frmBookingSpecificationsNewPriceModel.Instance().OnlinePaymentReceived = OnlinePaymentReceived;

                // A full booking passes the selected dates; a partial booking passes the separate
                // complete collection.
                if (main.KursIDReftblKursPool.PartialBooking == false || TeilBuchungAusgewaehlt==false)
                {
                    BookingMethods.Teilbuchungsmodus = BookingMethods.kursTeilBuchungsModus.keineTeilbuchung;
                    frmBookingSpecificationsNewPriceModel.Instance().loadForm(teil, main, xpSelectedTimeLine, session);
                }
                else
                    frmBookingSpecificationsNewPriceModel.Instance().loadForm(teil, main, xpSelectedTimeLineComplete, session);                
                // Without dialogs, the form's confirm handler is invoked directly on the same
                // session.
                if (NoDialogs)
                {
                    frmBookingSpecificationsNewPriceModel.Instance().simpleButton1_Click(session);
                }
            }
            abschlussDerBuchung ret;
            // With contract management switched off, no date rows are created and the result is
            // Succeeded.
            if (BookingMethods.keineVertragsverwaltungErstellen==false)
                 ret = terminierungsProcess(TeilBuchungAusgewaehlt, xpSelectedTimeLine, NoDialogs, FromWarteListe, IDFromWarteListe, IDGuidFromWarteListe, xpSelectedTimeLineComplete, teil, main, main.GuidKursID, boolTeil, false, boolInteressent, boolWarteliste, ersterKursTag, session, window);
             else
                 ret = abschlussDerBuchung.Succeeded;

            return ret;
        }

        /// <summary>
        /// Works out the minimum and maximum participant numbers, with per-location overrides, and
        /// the current booking count. Web registrations not yet loaded are included when the web
        /// shop is used. The return value is false only in team mode, when the number of distinct
        /// booking remarks exceeds the pool's getMaxTeilnehmer.
        /// </summary>
        private static bool validateFreiePlaetze(tblKursTimelineMainEntry main, List<DataRepresentationParticipantslist> dtDistinctTeilnehmer,Session session)
        {
            int teilBuchungenMax = 0;
            BookingMethods.bookOnLaterDates = false;

            int min = main.KursIDReftblKursPool.TeilnehmerMin;
            if (main.KursIDReftblKursPool.TeilnehmerUnlimited == false)
                teilBuchungenMax = main.KursIDReftblKursPool.TeilnehmerLimit;
            else
                teilBuchungenMax = 1000;
            try{
            // A location override replaces the minimum only if it is above 0 and the maximum only
            // if it is above 1. Example: limit 12 with override 8 gives 8, override 1 keeps 12.
            // Any exception keeps the pool values.
            abweichendeTeilnehmerAnzahlJeLocation abw1 = KursOrganizer.globaleWerteZentral.Instance().AbweichendeMaxTNLocations(main.KursIDReftblKursPool.AbweichendeMaxTeilnehmer);
            TeilnehmerAnzahlJeLocation abw2 = abw1.ClientConfiguration.Where(c => c.locID == main.KursRaumID.IDtblStandortDetails).FirstOrDefault();
            if (abw2 != null)
            {            
                if (abw2.MinAnzahlTeilnehmer > 0)
                    min = abw2.MinAnzahlTeilnehmer;
                if (abw2.anzahlTeilnehmer > 1)
                    teilBuchungenMax = abw2.anzahlTeilnehmer;               
            }
            }
            catch { }            
            int aktBuchungen = dtDistinctTeilnehmer.Where(x => x.Teilnehmer == true).Count();

            // For a course already begun, the count comes from the course's calculated maximum
            // participants from today on instead of the list.
            if (main.Status == buchungsStatus.begonnen)
            {
                main.updateCalculatedFields();
                aktBuchungen = main.maxParticipantsInCourseFromTodayOn;
            }

            //check if we have registraions for our courses
            int countRegistrations = 0;
            // Registrations neither loaded nor processed count as bookings, so free places are not
            // given out twice.
            if (globaleWerte.Instance().NutzeWebShop == true)
            {
                XPQuery<tblAnmeldeformular> xpT_Anmeldeformular_Free = new XPQuery<tblAnmeldeformular>(session);
                var auq = xpT_Anmeldeformular_Free.Where(c => c.GuidKurs == main.GuidKursID.ToString() && c.anmeldungGeladen == false && c.anmeldungVerarbeitet == false);
                countRegistrations = auq.Count();
                aktBuchungen += countRegistrations;
            }

            //Teammodus einbeziehen

            if (main.KursIDReftblKursPool.hasTeammodus == true)
            {
                int teamMin = main.KursIDReftblKursPool.teamMinParticipants;
                int teamMax = main.KursIDReftblKursPool.teamMaxParticipants;
                XPQuery<tblTarifeTeilnehmer> xpT_tblTarifeTeilnehmerN = new XPQuery<tblTarifeTeilnehmer>(main.Session);
                List<tblTarifeTeilnehmer> xpCol_Person = null;
                // For a course that has ended, expired contracts are counted, otherwise active
                // ones. The query uses the course's own session.
                if (main.EndTime < DateTime.Today)
                {
                    xpCol_Person = xpT_tblTarifeTeilnehmerN.Where(c => c.Expired == true && c.GuidIDFromCourse == main).OrderBy(c => c.Buchungsvermerk).ThenBy(c => c.AutoIDNMTeilnehmerTarife).ToList();
                }
                else
                    xpCol_Person = xpT_tblTarifeTeilnehmerN.Where(c => c.Expired == false && c.GuidIDFromCourse == main).OrderBy(c => c.Buchungsvermerk).ThenBy(c => c.AutoIDNMTeilnehmerTarife).ToList();

                // Each distinct booking remark counts as one group. Example: remarks A, A, B, C, C
                // give 3 groups, and with getMaxTeilnehmer at 2 the check returns false.
                IEnumerable<string> xpCol_RemarkForGroups = xpCol_Person.OrderBy(c => c.AutoIDNMTeilnehmerTarife).Select(c => c.Buchungsvermerk).Distinct();

                int AnzahlGruppen = xpCol_RemarkForGroups.Count();
                if (AnzahlGruppen > main.KursIDReftblKursPool.getMaxTeilnehmer)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Creates the participant-to-date rows when BookingMethods._noDates is false. Partial
        /// bookings use the dates in sell, other bookings the selected timeline. In mode alle every
        /// date gets a row, otherwise only dates from ersterKursTag on. It then updates participant
        /// flags, reports to the ticket interface and clears matching waiting-list rows. It returns
        /// Succeeded on every path.
        /// </summary>
        public static abschlussDerBuchung terminierungsProcess(bool TeilBuchungAusgewaehlt, XPCollection<tblKursTimeline> xpSelectedTimeLine, bool NoDialogs, bool FromWarteListe, int IDFromWarteListe, Guid IDGuidFromWarteListe, XPCollection<tblKursTimeline> sell, tblTeilnehmer teil, tblKursTimelineMainEntry main, Guid guid, bool boolTeil, bool nachholer, bool boolInteressent, bool boolWarteliste, DateTime ersterKursTag, Session session, IWin32Window window)
        {
                    CProperties PropertiesClass = publicProperties.Instance().PropertiesClass;
                    if (BookingMethods._noDates == false)
                    {
                        List<tblNMKurseTeilnehmer> lnkt = new List<tblNMKurseTeilnehmer>();

                        List<int> selDates = new List<int>();
                        foreach (tblKursTimeline xpCTimeline in xpSelectedTimeLine)
                        {
                            selDates.Add(xpCTimeline.AutoIDKursDates);
                        }

                        List<int> selDatesPartialBooking = new List<int>();

                        // Without a partial booking, sell receives all dates of the course; with
                        // one, it keeps whatever the caller placed in it.
                        if (TeilBuchungAusgewaehlt == false)
                            sell.AddRange(main.KursTimeLine);

                        foreach (tblKursTimeline xpCTimeline in sell)
                        {
                            selDatesPartialBooking.Add(xpCTimeline.AutoIDKursDates);
                        }
                        
                        
                        XPQuery<tblKursTimeline> xpQ_Kursdates = new XPQuery<tblKursTimeline>(session);

                        // The dates are fetched again by id through session, so the new rows
                        // reference objects of the same session as the rows themselves.
                        var xpSelectedTimeLineKursTimeline = xpQ_Kursdates.Where(c => selDates.Contains(c.AutoIDKursDates));
                        var sellKurstimeline = xpQ_Kursdates.Where(c => selDatesPartialBooking.Contains(c.AutoIDKursDates));

                        // The participant, membership and offset contract are likewise fetched
                        // again through session by id.
                        tblTeilnehmer teilUOW = dbLookUp.getTeilnehmerByID(teil.TNID, session);

                        tblMitgliedschaft tmv = null;
                        if (BookingMethods.BuchungsIDMitgliedschaft != null)
                            tmv = dbLookUp.getMitgliedschaftByID(BookingMethods.BuchungsIDMitgliedschaft.AutoIDMitgliedschaft, session);

                        tblTarifeTeilnehmer tmvz = null;
                        if (BookingMethods.VerrechnungsID != null)
                            tmvz = dbLookUp.getTarifByID(BookingMethods.VerrechnungsID.AutoIDNMTeilnehmerTarife, session);

                        // Partial booking: rows are created for the dates collected in sell.
                        if (main.KursIDReftblKursPool.PartialBooking == true && TeilBuchungAusgewaehlt==true)
                        {
                            foreach (tblKursTimeline xpCTimeline in sellKurstimeline)
                            {


                                // Mode alle books every date, including ones already past.
                                if (PropertiesClass.KursBuchungsOptionSpaeteinstiegTermineBelegen == CProperties.kursbuchungTerminBuchungBeiSpaetEinstieg.alle)
                                {
                                    tblNMKurseTeilnehmer tnte = new tblNMKurseTeilnehmer(session);
                                    tnte.Anwesend = false;
                                    tnte.Assistent = false;
                                    tnte.GuidIDKurs = guid;
                                    tnte.RefIDtblKursTimeline = xpCTimeline;

                                    tnte.VerrechnungsID = tmvz;
                                    // The membership used for billing is attached only to
                                    // participant rows.
                                    if (boolTeil)
                                        tnte.VerrechnungstarifTeilnahme = tmv;
                                    else
                                        tnte.VerrechnungstarifTeilnahme = null;
                                    tnte.RefIDtblTeilnehmer = teilUOW;
                                    tnte.Teamleiter = false;
                                    tnte.Teilnehmer = boolTeil;
                                    tnte.Unentschlossen = boolInteressent;
                                    tnte.WarteListe = boolWarteliste;
                                    tnte.BookingDate = DateTime.Today;
                                    tnte.ClosedCase = false;
                                    tnte.PriceInformation = xpCTimeline.PriceInformation;
                                    tnte.Nachholer = nachholer;
                                    // With replication, each new row gets its own replication guid
                                    // and is logged as new before it is saved.
                                    if (globaleWerte.Instance().nutzeReplikation == true)
                                    {
                                        tnte.repGuid = streamHelper.getGuid();
                                        streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.neu, tnte.repGuid);
                                    }
                                    if (BookingMethods.BuchungMitSpätererRechnungslegung)
                                        tnte.NachtraeglicheRechnungslegung = true;
                                    else
                                        tnte.NachtraeglicheRechnungslegung = false;

                                    tnte.Save();
                                    lnkt.Add(tnte);
                                }
                                else
                                {
                                    // Other modes book only dates on or after the first booked
                                    // day. Example: first day the 12th, dates on the 8th, 12th and
                                    // 15th → rows for the 12th and 15th.
                                    if (ersterKursTag.Date <= xpCTimeline.StartTime.Date)
                                    {
                                        tblNMKurseTeilnehmer tnte = new tblNMKurseTeilnehmer(session);
                                        tnte.Anwesend = false;
                                        tnte.Assistent = false;
                                        tnte.GuidIDKurs = guid;
                                        tnte.RefIDtblKursTimeline = xpCTimeline;

                                        tnte.VerrechnungsID = tmvz;
                                        if (boolTeil)
                                            tnte.VerrechnungstarifTeilnahme = tmv;
                                        else
                                            tnte.VerrechnungstarifTeilnahme = null;
                                        tnte.RefIDtblTeilnehmer = teilUOW;
                                        tnte.Teamleiter = false;
                                        tnte.Teilnehmer = boolTeil;
                                        tnte.Unentschlossen = boolInteressent;
                                        tnte.WarteListe = boolWarteliste;
                                        tnte.BookingDate = DateTime.Today;
                                        tnte.ClosedCase = false;
                                        tnte.PriceInformation = xpCTimeline.PriceInformation;
                                        tnte.Nachholer = nachholer;
                                        if (globaleWerte.Instance().nutzeReplikation == true)
                                        {
                                            tnte.repGuid = streamHelper.getGuid();
                                            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.neu, tnte.repGuid);
                                        }
                                        if (BookingMethods.BuchungMitSpätererRechnungslegung)
                                            tnte.NachtraeglicheRechnungslegung = true;
                                        else
                                            tnte.NachtraeglicheRechnungslegung = false;

                                        tnte.Save();
                                        lnkt.Add(tnte);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Full booking. When the first name equals the single literal entry in
                            // this list, billing references are cleared both on BookingMethods and
                            // locally, so the rows carry no contract or membership.
                            List<String> stringListe = new List<string>();
                            stringListe.Add("****");
                            if (stringListe.Contains(teil.Vorname))
                            {
                                BookingMethods.VerrechnungsID = null;
                                BookingMethods.BuchungsIDMitgliedschaft = null;
                                tmvz = null;
                                tmv = null;
                            }
                            
                            // Same row creation as the partial branch, but over the selected
                            // dates, and Nachholer is left at its default.
                            foreach (tblKursTimeline xpCTimeline in xpSelectedTimeLineKursTimeline)
                            {

                                if (PropertiesClass.KursBuchungsOptionSpaeteinstiegTermineBelegen == CProperties.kursbuchungTerminBuchungBeiSpaetEinstieg.alle)
                                {
                                    tblNMKurseTeilnehmer tnte = new tblNMKurseTeilnehmer(session);
                                    tnte.Anwesend = false;
                                    tnte.Assistent = false;
                                    tnte.GuidIDKurs = guid;
                                    tnte.RefIDtblKursTimeline = xpCTimeline;

                                    tnte.VerrechnungsID = tmvz;
                                    if (boolTeil)
                                        tnte.VerrechnungstarifTeilnahme = tmv;
                                    else
                                        tnte.VerrechnungstarifTeilnahme = null;
                                    tnte.RefIDtblTeilnehmer = teilUOW;
                                    tnte.Teamleiter = false;
                                    tnte.Teilnehmer = boolTeil;
                                    tnte.Unentschlossen = boolInteressent;
                                    tnte.WarteListe = boolWarteliste;
                                    tnte.BookingDate = DateTime.Today;
                                    tnte.ClosedCase = false;
                                    tnte.PriceInformation = xpCTimeline.PriceInformation;
                                    if (globaleWerte.Instance().nutzeReplikation == true)
                                    {
                                        tnte.repGuid = streamHelper.getGuid();
                                        streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.neu, tnte.repGuid);
                                    }
                                    if (BookingMethods.BuchungMitSpätererRechnungslegung)
                                        tnte.NachtraeglicheRechnungslegung = true;
                                    else
                                        tnte.NachtraeglicheRechnungslegung = false;

                                    tnte.Save();
                                    lnkt.Add(tnte);
                                }
                                else
                                {
                                    if (ersterKursTag.Date <= xpCTimeline.StartTime.Date)
                                    {
                                        tblNMKurseTeilnehmer tnte = new tblNMKurseTeilnehmer(session);
                                        tnte.Anwesend = false;
                                        tnte.Assistent = false;
                                        tnte.GuidIDKurs = guid;
                                        tnte.RefIDtblKursTimeline = xpCTimeline;
                                        tnte.VerrechnungsID = tmvz;
                                        if (boolTeil)
                                            tnte.VerrechnungstarifTeilnahme = tmv;
                                        else
                                            tnte.VerrechnungstarifTeilnahme = null;
                                        tnte.RefIDtblTeilnehmer = teilUOW;
                                        tnte.Teamleiter = false;
                                        tnte.Teilnehmer = boolTeil;
                                        tnte.Unentschlossen = boolInteressent;
                                        tnte.WarteListe = boolWarteliste;
                                        tnte.BookingDate = DateTime.Today;
                                        tnte.ClosedCase = false;
                                        tnte.PriceInformation = xpCTimeline.PriceInformation;

                                        CBasePriceCourseUnit coursePrice = xpCTimeline.getPriceInformation(xpCTimeline.PriceInformation);

                                        if (globaleWerte.Instance().nutzeReplikation == true)
                                        {
                                            tnte.repGuid = streamHelper.getGuid();
                                            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.neu, tnte.repGuid);
                                        }
                                        if (BookingMethods.BuchungMitSpätererRechnungslegung)
                                            tnte.NachtraeglicheRechnungslegung = true;
                                        else
                                            tnte.NachtraeglicheRechnungslegung = false;

                                        tnte.Save();
                                        lnkt.Add(tnte);
                                    }
                                }
                            }
                            // Participant is only ever switched on here, never back off, while
                            // Interested is overwritten on every booking.
                            if (teil.Participant == false)
                            {
                                teil.Participant = boolTeil;
                            }
                            teil.Interested = boolInteressent;
                            if (globaleWerte.Instance().nutzeReplikation == true)
                            {
                                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTeilnehmer, replikationsStatus.repStatus.bearbeitet, teil.repGuid);
                            }
                            teil.Save();
                        }

                        // Only participant bookings with the interface enabled go to the ticket
                        // booking. The participant's contract for this course is looked up through
                        // XpoDefault.Session rather than session, and nothing is sent when none is
                        // found.
                        if (PropertiesClass.NutzeEWVSchnittstelle == CProperties.nutzeEWVSchnittstelle.ja)
                            if (boolWarteliste == false && boolInteressent == false)
                            {
                                XPQuery<tblTarifeTeilnehmer> xpt_TarifeTeilnehmer = new XPQuery<tblTarifeTeilnehmer>(XpoDefault.Session);
                                var tariftn = xpt_TarifeTeilnehmer.Where(c => c.RefToTeilnehmer == teil && c.GuidIDFromCourse.GuidKursID == guid).FirstOrDefault();
                                if (tariftn != null)
                                {
                                    TicketBooking.addBuchung(tariftn, true, lnkt, window);
                                }
                            }
                        // For waiting-list bookings, every waiting-list row of this course is
                        // reloaded. Unprocessed rows of this participant are marked processed,
                        // logged as edited for replication, saved and then deleted.
                        if (FromWarteListe == true)
                        {
                            XPQuery<tblNMKurseTeilnehmer> xpQ_tblNMKurseTeilnehmer = new XPQuery<tblNMKurseTeilnehmer>(session);

                            var xpQ_tblNMKurseTeilnehmerLOOP = xpQ_tblNMKurseTeilnehmer.Where(c => c.RefIDtblKursTimeline.GuidKursID.GuidKursID == guid && c.WarteListe == true);
                            bool IDNMTeilnehmerFoundInList = false;
                            foreach (tblNMKurseTeilnehmer tntw in xpQ_tblNMKurseTeilnehmerLOOP)
                            {
                                Helpers.reloadTeilnehmerTermin(tntw);
                                if (tntw.RefIDtblTeilnehmer.TNID == teilUOW.TNID & tntw.WarteListe == true && (tntw.WarteListeProcessed == false))
                                {
                                    tntw.WarteListeProcessed = true;
                                    tntw.WarteListe = false;
                                    if (globaleWerte.Instance().nutzeReplikation == true)
                                    {
                                        streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.bearbeitet, tntw.repGuid, session);
                                    }
                                    tntw.Save();
                                    session.Delete(tntw);
                                    IDNMTeilnehmerFoundInList = true;
                                }
                            }
                            if (IDNMTeilnehmerFoundInList == true)
                            {
                                //wenn nur eine Person aus der Warteliste gebucht wird, dann die variablen auf leer setzen, da sonst alle auf der Warteliste
                                //einfach aufgenommen würden
                                IDFromWarteListe = -1;
                                IDGuidFromWarteListe = Guid.Empty;
                                FromWarteListe = false;
                            }
                        }
                    }


            // Also reached when _noDates is set and no rows were created.
            return abschlussDerBuchung.Succeeded;
        }

        /// <summary>
        /// Recomputes each non-cancelled date's status and full flag from the utilisation list,
        /// then sets the course's full flag and status. It returns false only for a null course. A
        /// begun course, or one that will take place under the inAktiv setting, is left unchanged
        /// and returns true.
        /// </summary>
        public static bool changeKursStatus(tblKursTimelineMainEntry main, List<tblKursTimeline> xpSelectedTimeLine, Session session)
        {
            if (main == null)
                return false;
            if (main.Status == buchungsStatus.begonnen)
                return true;
            if (publicProperties.Instance().PropertiesClass.KursBuchungStatusAenderungBeiWirdStattfinden == CProperties.kursbuchungStatusAenderung.inAktiv)
            {
                if (main.Status == buchungsStatus.wirdStattfinden)
                    return true;
            }

            Guid guid = main.GuidKursID;
            int teilBuchungenMax = 0;

            // Reload reads pool and course from the data store again, so limits and status reflect
            // stored values rather than cached objects.
            session.Reload(main.KursIDReftblKursPool);
            session.Reload(main);
                
            int min = main.KursIDReftblKursPool.TeilnehmerMin;
            if (main.KursIDReftblKursPool.TeilnehmerUnlimited == false)
                teilBuchungenMax = main.KursIDReftblKursPool.TeilnehmerLimit;
            else
                teilBuchungenMax = 1000;

            try
            {
                // Same location override as in validateFreiePlaetze: the minimum changes only if
                // above 0, the maximum only if above 1, and exceptions keep the pool values.
                abweichendeTeilnehmerAnzahlJeLocation abw1 = KursOrganizer.globaleWerteZentral.Instance().AbweichendeMaxTNLocations(main.KursIDReftblKursPool.AbweichendeMaxTeilnehmer);
                TeilnehmerAnzahlJeLocation abw2 = abw1.ClientConfiguration.Where(c => c.locID == main.KursRaumID.IDtblStandortDetails).FirstOrDefault();
                if (abw2 != null)
                {
                    if (abw2.MinAnzahlTeilnehmer > 0)
                        min = abw2.MinAnzahlTeilnehmer;
                    if (abw2.anzahlTeilnehmer > 1)
                        teilBuchungenMax = abw2.anzahlTeilnehmer;
                }
            }
            catch { }
            

            bool isFull = false;

            buchungsStatus pr = buchungsStatus.geplant;

            int back = 0;
            // Utilisation is recalculated first, so the counts per date include the booking just
            // made.
            K3Daten.Data.centralTempDataStore.Instance().reloadAuslastungslist(main.GuidKursID, main, session);
            foreach (tblKursTimeline te in xpSelectedTimeLine)
            {
                session.Reload(te);
                // Cancelled dates keep their state and do not affect the course's status or full
                // flag.
                if (te.Status == buchungsStatus.gestrichen)
                    continue;

                // The original values decide below whether the date needs saving.
                var origStatus = te.Status;
                var origFull = te.isFull;

                XPQuery<tblNMKurseTeilnehmer> xpQ_NMTeilnehmer = new XPQuery<tblNMKurseTeilnehmer>(session);
                int AnzahlTeilnehmer = 0;

                var ausl = K3Daten.Data.centralTempDataStore.Instance().AuslastungsList.Where(c2 => c2.AutoIDKursdates == te.AutoIDKursDates).FirstOrDefault();
                // A date without an entry in the utilisation list counts as having 0 participants.
                if (ausl != null)
                    AnzahlTeilnehmer = ausl.Teilnehmer;

                // back records that at least one date has already begun.
                if (te.Status == buchungsStatus.begonnen)
                    back = 5;

                // Example with minimum 4 and maximum 10: 6 participants raise a lower status to
                // wirdStattfinden, and 3 set ZurBuchungFreigegeben whatever the status was. At 10
                // the date lies within range and is also marked full, since the full test includes
                // equality.
                if (teilBuchungenMax >= AnzahlTeilnehmer && min <= AnzahlTeilnehmer)
                {
                    if (te.Status < buchungsStatus.wirdStattfinden)
                        te.Status = buchungsStatus.wirdStattfinden;
                }
                if (min > AnzahlTeilnehmer)
                {
                    te.Status = buchungsStatus.ZurBuchungFreigegeben;
                }
                if (teilBuchungenMax <= AnzahlTeilnehmer)
                    te.isFull = true;
                else
                    te.isFull = false;
                // pr keeps the highest status among the dates; this relies on the numeric order of
                // buchungsStatus.
                if (te.Status > pr)
                    pr = te.Status;
                if (te.isFull == true)
                    isFull = true;

                //replikation
                if (globaleWerte.Instance().nutzeReplikation == true)
                {
                    streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursTimeline, replikationsStatus.repStatus.bearbeitet, te.repGuid, session);
                }

                // Only changed dates are saved, so a date whose status and full flag already
                // matched is not written back; the replication entry above is still recorded for
                // every non-cancelled date.
                if (origStatus != te.Status || origFull != te.isFull)
                {
                    te.Save();
                }
            }
            // The course counts as full as soon as any single date is full.
            main.isFull = isFull;
            // If any date had begun, the course receives (buchungsStatus)5 from back; otherwise it
            // takes the highest date status. With no non-cancelled dates, that is geplant.
            if (back == 5)
                main.Status = (buchungsStatus)back;
            else
                main.Status = pr;

            //replikation
            if (globaleWerte.Instance().nutzeReplikation == true)
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursTimelineMainEntry, replikationsStatus.repStatus.bearbeitet, main.repGuid, session);
            }

            // The course is saved on every path that reaches this point, even when nothing
            // changed.
            main.Save();

            return true;
            
                   }    }    }
