/*
 * Looks up XPO persistent objects by a single field value, a primary key or a small criteria
 * string, and builds a shared list of how full each course date is. Most methods are thin wrappers
 * around FindObject or GetObjectByKey. They come in overloads that take an int or a string
 * identifier and either no session (which uses XpoDefault.Session), a Session, or a UnitOfWork; C#
 * picks the UnitOfWork overload whenever the caller's variable is typed UnitOfWork.
 * getCourseContract chooses one contract among several by the participant's most recent course
 * date. The updateMultiLingual methods re-read every row that shares a course guid before changing
 * and saving it. loadAuslastungslist rebuilds the static AuslastungsList from participant counts
 * per course date, and the two loadAdditional variants append only course dates whose ID is above
 * the highest one already in that list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Holds only static members, so there is no instance state. The state shared by every caller
    /// in the process is AuslastungsList and the cached name list behind
    /// getNonPersistentMemberNames.
    /// </summary>
    public class dbLookUp
    {

        /// <summary>
        /// Compares ZusatzID exactly with the given text in the passed session. It returns the
        /// first matching participant, or null when none matches; the isSegment argument does not
        /// enter the criteria.
        /// </summary>
        public static tblTeilnehmer getTeilByGuid(string zusatzid, bool isSegment, Session ses)
        {

            return ses.FindObject<tblTeilnehmer>(new BinaryOperator("ZusatzID", zusatzid));
        }

        /// <summary>
        /// Finds the registration form whose AutoID equals autoID in the given session, or returns
        /// null.
        /// </summary>
        public static tblAnmeldeformular getAnmeldeformularByAutoid(int autoID, Session uow)
        {

            return uow.FindObject<tblAnmeldeformular>(new BinaryOperator("AutoID", autoID));

        }

        /// <summary>
        /// Matches the contract row on confirmedContractID by exact text equality; null comes back
        /// when nothing matches.
        /// </summary>
        public static tblVertragsabschluss getTarifByConfirmedContractID(string ContractID, Session uow)
        {
            return uow.FindObject<tblVertragsabschluss>(new BinaryOperator("confirmedContractID", ContractID));

        }


        /// <summary>
        /// Resolves which contract billed through tt belongs to the course the participant attended
        /// last. With exactly one contract referencing tt it returns that contract directly.
        /// Otherwise it collects each contract's course guid, finds the participant's latest start
        /// time per course among those guids, and returns a contract of the course with the newest
        /// date. It returns null when no contract references tt or none of their courses has a
        /// dated participation.
        /// </summary>
        public static tblTarifeTeilnehmer getCourseContract(tblTarifeTeilnehmer tt, UnitOfWork uow)
        {
            // Stays null unless one of the two branches below assigns a contract, so null is the
            // result for every case that finds nothing.
            tblTarifeTeilnehmer ttR = null;

            XPQuery<tblTarifeTeilnehmer> ttQ = new XPQuery<tblTarifeTeilnehmer>(uow);
            // The query is deferred. Count(), the foreach and the final Where each send their own
            // query to the database, so a contract saved by someone else between those calls can
            // change the outcome.
            var q = from c in ttQ
                    where c.VerrechnungsID == tt
                    select c;

            // One match is taken as is. Zero matches and several matches both go to the else
            // branch. With zero, guids stays empty, q3 yields nothing, and the final lookup
            // searches for Guid.Empty.
            if (q.Count() == 1) { ttR = q.FirstOrDefault(); } else


            
                {
                // new Guid() is Guid.Empty, so this is the course guid searched for at the end
                // when no dated participation is found below.
                Guid myKursGuid = new Guid();

                System.Collections.Generic.List<Guid> guids = new List<Guid>();

                foreach (var rf in q)
                {
                    // Reads the course guid through GuidIDFromCourse, so every contract
                    // referencing tt needs that reference set; a null reference throws
                    // NullReferenceException here.
                    guids.Add(rf.GuidIDFromCourse.GuidKursID);
                }

                // für den fall dass keiner exakt passt, muss der letzte NM gesucht werden
                XPQuery<tblNMKurseTeilnehmer> q3xP = new XPQuery<tblNMKurseTeilnehmer>(uow);
                // Keeps only participation rows of tt's participant whose course guid is one of
                // the collected ones, grouped per course guid with the latest start time of that
                // course's dates. Example: contracts for courses A and B, where the participant's
                // rows give A a latest start of day 5 and B day 12; q3 yields (A, day 5) and (B,
                // day 12).
                var q3 = from c in q3xP
                         where guids.Contains(c.GuidIDKurs) && c.RefIDtblTeilnehmer == tt.RefToTeilnehmer
                         group c by c.GuidIDKurs into g
                         select new { guid = g.Key, dat = g.Max(x => x.RefIDtblKursTimeline.StartTime)};

                
                // Starting at DateTime.MinValue makes the first entry win the first comparison,
                // because any real start time is at or after it.
                DateTime latest = DateTime.MinValue;

                foreach (var entry in q3)
                {
                    // The comparison uses <=, so when two courses share the same latest start
                    // time, the one enumerated later replaces the earlier one. Continuing the
                    // example, A sets latest to day 5, then B with day 12 replaces it and
                    // myKursGuid becomes B.
                    if (latest <= entry.dat)
                    {
                        myKursGuid = entry.guid;
                        latest = entry.dat;
                    }
                }



                // for sure !
                var test = q.Where(c => c.GuidIDFromCourse.GuidKursID == myKursGuid).FirstOrDefault();
                // When no contract carries the chosen guid, including the Guid.Empty case, ttR
                // keeps whatever it held, which in this branch is null.
                if (test != null) ttR = test;
            }

            return ttR;
        }


        /// <summary>
        /// Same resolution as the UnitOfWork overload above, step for step, for callers holding a
        /// plain Session. The steps must stay in this order: count, collect guids, find latest
        /// dates, select by guid.
        /// </summary>
        public static tblTarifeTeilnehmer getCourseContract(tblTarifeTeilnehmer tt, Session uow)
        {
            // Null is returned unless exactly one contract exists or a dated course match is found
            // further down.
            tblTarifeTeilnehmer ttR = null;

            XPQuery<tblTarifeTeilnehmer> ttQ = new XPQuery<tblTarifeTeilnehmer>(uow);
            // Deferred query that runs again at Count(), at the foreach and at the final Where.
            var q = from c in ttQ
                    where c.VerrechnungsID == tt
                    select c;

            // A single contract referencing tt is returned without looking at course dates; zero
            // or several fall through to the date-based choice.
            if(q.Count() == 1) { ttR = q.FirstOrDefault(); }else
            {
                // Guid.Empty until a course with a dated participation is found.
                Guid myKursGuid = new Guid();

                System.Collections.Generic.List<Guid> guids = new List<Guid>();

                foreach (var rf in q)
                {
                    // Needs GuidIDFromCourse set on every referencing contract; a null reference
                    // throws here.
                    guids.Add(rf.GuidIDFromCourse.GuidKursID);
                }

                // für den fall dass keiner exakt passt, muss der letzte NM gesucht werden
                XPQuery<tblNMKurseTeilnehmer> q3xP = new XPQuery<tblNMKurseTeilnehmer>(uow);
                // Per course guid, the latest StartTime of the participant's course dates, limited
                // to the participant referenced by tt and to the courses collected above.
                var q3 = from c in q3xP
                         where guids.Contains(c.GuidIDKurs) && c.RefIDtblTeilnehmer == tt.RefToTeilnehmer
                         group c by c.GuidIDKurs into g
                         select new { guid = g.Key, dat=g.Max(x=>x.RefIDtblKursTimeline.StartTime)};
                // MinValue guarantees the first grouped entry is accepted.
                DateTime latest = DateTime.MinValue;

                foreach (var entry in q3)
                {
                    // With equal start times the later entry wins because of <=.
                    if( latest <= entry.dat)
                    {
                        myKursGuid = entry.guid;
                        latest = entry.dat;
                    }
                }



                // for sure !
                var test = q.Where(c=>c.GuidIDFromCourse.GuidKursID == myKursGuid).FirstOrDefault() ;
                // Leaves ttR null when no contract has the selected course guid.
                if (test != null) ttR = test;
            }

            return ttR;
        }

        /// <summary>
        /// Uses the process-wide XpoDefault.Session, so the returned object lives in that session's
        /// cache and is shared with every other caller of the session-less overloads.
        /// </summary>
        public static tblTeilnehmer getTeilnehmerByID(int TNID)
        {

            return XpoDefault.Session.FindObject<tblTeilnehmer>(new BinaryOperator("TNID", TNID));
        }

        /// <summary>
        /// Convert.ToInt32 turns null into 0 and accepts surrounding whitespace (" 42 " gives 42).
        /// It throws FormatException for text such as "abc" and OverflowException for values beyond
        /// Int32, before any query runs.
        /// </summary>
        public static tblTeilnehmer getTeilnehmerByID(string TNID)
        {

            return XpoDefault.Session.FindObject<tblTeilnehmer>(new BinaryOperator("TNID", Convert.ToInt32(TNID)));
        }
        /// <summary>
        /// Exact TNID match in the caller's session; null when the participant does not exist
        /// there.
        /// </summary>
        public static tblTeilnehmer getTeilnehmerByID(int TNID, Session uow)
        {

            return uow.FindObject<tblTeilnehmer>(new BinaryOperator("TNID", TNID));
        }
        /// <summary>
        /// Separate from the Session overload only so that a UnitOfWork variable binds here. The
        /// query is identical.
        /// </summary>
        public static tblTeilnehmer getTeilnehmerByID(int TNID, UnitOfWork uow)
        {
            return uow.FindObject<tblTeilnehmer>(new BinaryOperator("TNID", TNID));
        }
        /// <summary>
        /// Same string-to-int rules as the session-less string overload: null searches TNID 0, and
        /// non-numeric text throws before querying.
        /// </summary>
        public static tblTeilnehmer getTeilnehmerByID(string TNID, UnitOfWork uow)
        {
            return uow.FindObject<tblTeilnehmer>(new BinaryOperator("TNID", Convert.ToInt32(TNID)));
        }
        /// <summary>
        /// Like every repGuid lookup in this class, it compares the stored repGuid text exactly
        /// with the argument and returns the first match or null.
        /// </summary>
        public static tblTeilnehmer getTeilnehmerByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblTeilnehmer>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Matches SNUsername exactly; the parameter name notwithstanding, the value is compared
        /// against that field.
        /// </summary>
        public static tblTeilnehmer getTeilnehmerBySNUsername(string SNid, Session uow)
        {
            return uow.FindObject<tblTeilnehmer>(new BinaryOperator("SNUsername", SNid));
        }

        public static tblCourseBookingGroups getBookingGroupByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblCourseBookingGroups>(new BinaryOperator("repGuid", repGuid));
        }

        public static tblAdresse getAdresseByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblAdresse>(new BinaryOperator("repGuid", repGuid));
        }
        public static tblTeilnehmerRelations getTeilnehmerRelationsByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblTeilnehmerRelations>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// GetObjectByKey loads by primary key, using the session's cache when the object is
        /// already loaded there, and returns null when no row has that key.
        /// </summary>
        public static tblProducts getProductByID(System.Guid ID, Session uow)
        {

            {
                return uow.GetObjectByKey<tblProducts>(ID);
            }
        }

        /// <summary>
        /// Same key lookup for a UnitOfWork, chosen by overload resolution when the caller's
        /// variable has that type.
        /// </summary>
        public static tblProducts getProductByID(System.Guid ID, UnitOfWork uow)
        {

            {
                return uow.GetObjectByKey<tblProducts>(ID);
            }
        }

        /// <summary>
        /// Compares BaseID with a string argument; the next overload passes a Guid to the same
        /// field.
        /// </summary>
        public static ProjectBaseTemplate getProjectBaseTemplateByID(string repGuid, Session uow)
        {
            return uow.FindObject<ProjectBaseTemplate>(new BinaryOperator("BaseID", repGuid));
        }
        /// <summary>
        /// Guid argument for BaseID, so no text formatting of the guid is involved.
        /// </summary>
        public static ProjectBaseTemplate getProjectBaseTemplateByID(System.Guid repGuid, Session uow)
        {
            return uow.FindObject<ProjectBaseTemplate>(new BinaryOperator("BaseID", repGuid));
        }

        /// <summary>
        /// Matches ProjectID against the Guid and returns null when no project has it.
        /// </summary>
        public static Projects getProjectByID(System.Guid repGuid, Session uow)
        {
            return uow.FindObject<Projects>(new BinaryOperator("ProjectID", repGuid));
        }

        /// <summary>
        /// Looks up an appointment by its BaseID text.
        /// </summary>
        public static ProjectsAppointment getProjectAppointmentsByID(string repGuid, Session uow)
        {
            return uow.FindObject<ProjectsAppointment>(new BinaryOperator("BaseID", repGuid));
        }

        public static tblSurveyData getSurveyByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblSurveyData>(new BinaryOperator("repGuid", repGuid));
        }

        public static tblDebitorenKreditorenManagement getKreditorenDebitorenByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblDebitorenKreditorenManagement>(new BinaryOperator("repGuid", repGuid));
        }

        public static tblContactDetails getContactDetailByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblContactDetails>(new BinaryOperator("repGuid", repGuid));
        }

        public static tblKonto getKontoByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblKonto>(new BinaryOperator("repGuid", repGuid));
        }

        public static tblMitgliedschaft getMitgliedschaftByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblMitgliedschaft>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Returns a membership whose tarifDefinition is AbrechnungDurchKursdaten, or null when
        /// none has it. The query sets no ordering, so with several such memberships the one
        /// returned is whichever the database yields first.
        /// </summary>
        public static tblMitgliedschaft getMitgliedschaftDefault()
        {
            tblMitgliedschaft teil = null;
            // Reads through XpoDefault.Session, so the result belongs to the default session
            // rather than to any caller's unit of work.
            XPQuery<tblMitgliedschaft> teilxP = new XPQuery<tblMitgliedschaft>(XpoDefault.Session);
            {
                var teilq = from c in teilxP
                            where c.tarifDefinition == tblMitgliedschaft.tarifArt.AbrechnungDurchKursdaten
                            select c;

                // FirstOrDefault runs the query and yields null on no match.
                teil = teilq.FirstOrDefault();

            }

            return teil;
        }

        /// <summary>
        /// Finds the membership carrying the exact voucher code, using the default session.
        /// </summary>
        public static tblMitgliedschaft getVoucherMitgliedschaft(string voucherCode)
        {
            tblMitgliedschaft teil = null;
            XPQuery<tblMitgliedschaft> teilxP = new XPQuery<tblMitgliedschaft>(XpoDefault.Session);
            {
                var teilq = from c in teilxP
                            where c.VoucherCode == voucherCode
                            select c;

                // Null when no membership has that voucher code.
                teil = teilq.FirstOrDefault();

            }

            return teil;
        }

        /// <summary>
        /// Same voucher lookup in the caller's session, so the result can be used together with
        /// other objects of that session.
        /// </summary>
        public static tblMitgliedschaft getVoucherMitgliedschaft(string voucherCode, Session ses)
        {
            tblMitgliedschaft teil = null;
            XPQuery<tblMitgliedschaft> teilxP = new XPQuery<tblMitgliedschaft>(ses);
            {
                var teilq = from c in teilxP
                            where c.VoucherCode == voucherCode
                            select c;

                teil = teilq.FirstOrDefault();

            }

            return teil;
        }

        /// <summary>
        /// Exact repGuid match for a course pool in a Session.
        /// </summary>
        public static tblKursPool getKursPoolByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblKursPool>(new BinaryOperator("repGuid", repGuid));
        }
        /// <summary>
        /// UnitOfWork twin of the line above, chosen by overload resolution.
        /// </summary>
        public static tblKursPool getKursPoolByRepID(string repGuid, UnitOfWork uow)
        {
            return uow.FindObject<tblKursPool>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// repGuid lookup for the participant-tariff link rows.
        /// </summary>
        public static tblNMKurseTarife getNMKurseTarifeByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblNMKurseTarife>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Searches generated documents by repGuid.
        /// </summary>
        public static centralGeneratedDocuments getCentralGeneratedDocsByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<centralGeneratedDocuments>(new BinaryOperator("repGuid", repGuid));
        }
        /// <summary>
        /// Same lookup in the backup store type, which is queried separately from
        /// centralGeneratedDocuments.
        /// </summary>
        public static centralGeneratedDocumentsBackupStore getCentralGeneratedBackupDocsByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<centralGeneratedDocumentsBackupStore>(new BinaryOperator("repGuid", repGuid));
        }

        public static tblCashTermine getCashTerminByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblCashTermine>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Runs the same query as getKreditorenDebitorenByRepID under another name.
        /// </summary>
        public static tblDebitorenKreditorenManagement getCreditorenDebitorenByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblDebitorenKreditorenManagement>(new BinaryOperator("repGuid", repGuid));
        }

        public static tblKursortDetails gettblKursOrtDetailsByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblKursortDetails>(new BinaryOperator("repGuid", repGuid));
        }

        public static tblKursstandorte gettblKursStandorteByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblKursstandorte>(new BinaryOperator("repGuid", repGuid));
        }
        /// <summary>
        /// Looks up a single course date by its repGuid.
        /// </summary>
        public static tblKursTimeline getTimeLineByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblKursTimeline>(new BinaryOperator("repGuid", repGuid));
        }

        public static tblKursTimelineMainEntry getTimeLineMainEntryByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("repGuid", repGuid));
        }


        public static tblNMKurseTeilnehmer getKurseTeilnehmerByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblNMKurseTeilnehmer>(new BinaryOperator("repGuid", repGuid));
        }

        public static tblRechnungsbetrag getRechnungByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblRechnungsbetrag>(new BinaryOperator("repGuid", repGuid));
        }

        public static tblTarifeTeilnehmer getTarifeTeilnehmerByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblTarifeTeilnehmer>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Looks up the participant, re-reads its stored values from the database with Reload, then
        /// runs the lookup again so that the caller receives data as the database holds it now
        /// rather than what the default session cached.
        /// </summary>
        public static tblTeilnehmer getReloadedTeilnehmerByID(int TNID)
        {

            // The first lookup only locates the object that Reload refreshes.
            tblTeilnehmer teil = XpoDefault.Session.FindObject<tblTeilnehmer>(new BinaryOperator("TNID", TNID));
            XpoDefault.Session.Reload(teil);
            // The second query runs after the reload, so any cached field values have already been
            // replaced by current database values.
            teil = XpoDefault.Session.FindObject<tblTeilnehmer>(new BinaryOperator("TNID", TNID));
            return teil;
        }

        /// <summary>
        /// String variant: the text is converted twice with Convert.ToInt32, so null means TNID 0
        /// and non-numeric text throws before anything is loaded.
        /// </summary>
        public static tblTeilnehmer getReloadedTeilnehmerByID(string TNID)
        {

            tblTeilnehmer teil = XpoDefault.Session.FindObject<tblTeilnehmer>(new BinaryOperator("TNID", Convert.ToInt32(TNID)));
            XpoDefault.Session.Reload(teil);
            teil = XpoDefault.Session.FindObject<tblTeilnehmer>(new BinaryOperator("TNID", Convert.ToInt32(TNID)));
            return teil;
        }
        /// <summary>
        /// Same find, reload, find sequence inside the caller's unit of work.
        /// </summary>
        public static tblTeilnehmer getReloadedTeilnehmerByID(int TNID, UnitOfWork uow)
        {
            tblTeilnehmer teil = uow.FindObject<tblTeilnehmer>(new BinaryOperator("TNID", TNID));
            uow.Reload(teil);
            teil = uow.FindObject<tblTeilnehmer>(new BinaryOperator("TNID", TNID));
            return teil;
        }
        /// <summary>
        /// String form for a UnitOfWork; conversion rules as in the other string overloads.
        /// </summary>
        public static tblTeilnehmer getReloadedTeilnehmerByID(string TNID, UnitOfWork uow)
        {
            tblTeilnehmer teil = uow.FindObject<tblTeilnehmer>(new BinaryOperator("TNID", Convert.ToInt32(TNID)));
            uow.Reload(teil);
            teil = uow.FindObject<tblTeilnehmer>(new BinaryOperator("TNID", Convert.ToInt32(TNID)));
            return teil;
        }
        /// <summary>
        /// Refreshes an already-held participant in place and hands the same reference back. No
        /// lookup is involved, so the argument must already be an object of the given session.
        /// </summary>
        public static tblTeilnehmer getReloadedTeilnehmerByID(tblTeilnehmer TNID, UnitOfWork uow)
        {

            uow.Reload(TNID);
            return TNID;
        }
        /// <summary>
        /// Session variant of the in-place refresh.
        /// </summary>
        public static tblTeilnehmer getReloadedTeilnehmerByID(tblTeilnehmer TNID, Session uow)
        {

            uow.Reload(TNID);
            return TNID;
        }

        /// <summary>
        /// Finds a participant by ZusatzID in the default session.
        /// </summary>
        public static tblTeilnehmer getTeilnehmerByKundenNummer(string ZusatzID)
        {

            return XpoDefault.Session.FindObject<tblTeilnehmer>(new BinaryOperator("ZusatzID", ZusatzID));
        }


        /// <summary>
        /// The ? placeholder is bound to ZusatzID as a query parameter, while the surname is a
        /// fixed literal. Only rows whose Nachname equals that literal exactly qualify, so an
        /// ordinary participant with the same ZusatzID is never returned.
        /// </summary>
        public static tblTeilnehmer getTeilnehmerByKundenNummerForGutschein(string ZusatzID, UnitOfWork uow)
        {

            // Parse builds the criteria once per call from the fixed text and the single
            // parameter.
            CriteriaOperator CritOp = CriteriaOperator.Parse("[ZusatzID] = ? AND [Nachname] = 'Mr. Gutscheincode'", ZusatzID);
            return uow.FindObject<tblTeilnehmer>(CritOp);
        }
        /// <summary>
        /// Session twin with the same two-condition criteria.
        /// </summary>
        public static tblTeilnehmer getTeilnehmerByKundenNummerForGutschein(string ZusatzID, Session uow)
        {

            CriteriaOperator CritOp = CriteriaOperator.Parse("[ZusatzID] = ? AND [Nachname] = 'Mr. Gutscheincode'", ZusatzID);
            return uow.FindObject<tblTeilnehmer>(CritOp);
        }

        /// <summary>
        /// ZusatzID lookup in a UnitOfWork.
        /// </summary>
        public static tblTeilnehmer getTeilnehmerByKundenNummer(string ZusatzID, UnitOfWork uow)
        {

            return uow.FindObject<tblTeilnehmer>(new BinaryOperator("ZusatzID", ZusatzID));
        }

        /// <summary>
        /// ZusatzID lookup in a Session; it runs the same query as getTeilByGuid.
        /// </summary>
        public static tblTeilnehmer getTeilnehmerByKundenNummer(string ZusatzID, Session ses)
        {

            return ses.FindObject<tblTeilnehmer>(new BinaryOperator("ZusatzID", ZusatzID));
        }

        /// <summary>
        /// Membership by AutoIDMitgliedschaft in the default session.
        /// </summary>
        public static tblMitgliedschaft getMitgliedschaftByID(int AutoIDMitgliedschaft)
        {
            return XpoDefault.Session.FindObject<tblMitgliedschaft>(new BinaryOperator("AutoIDMitgliedschaft", AutoIDMitgliedschaft));
        }


        /// <summary>
        /// Text identifier converted with Convert.ToInt32: null means 0, and non-numeric text
        /// throws FormatException.
        /// </summary>
        public static tblMitgliedschaft getMitgliedschaftByID(string AutoIDMitgliedschaft)
        {
            return XpoDefault.Session.FindObject<tblMitgliedschaft>(new BinaryOperator("AutoIDMitgliedschaft", Convert.ToInt32(AutoIDMitgliedschaft)));
        }


        /// <summary>
        /// Int key lookup bound for UnitOfWork variables.
        /// </summary>
        public static tblMitgliedschaft getMitgliedschaftByID(int AutoIDMitgliedschaft, UnitOfWork uow)
        {
            return uow.FindObject<tblMitgliedschaft>(new BinaryOperator("AutoIDMitgliedschaft", AutoIDMitgliedschaft));
        }

        public static tblMitgliedschaft getMitgliedschaftByID(string AutoIDMitgliedschaft, UnitOfWork uow)
        {
            return uow.FindObject<tblMitgliedschaft>(new BinaryOperator("AutoIDMitgliedschaft", Convert.ToInt32(AutoIDMitgliedschaft)));
        }

        /// <summary>
        /// Session variant taking text; conversion happens before the query.
        /// </summary>
        public static tblMitgliedschaft getMitgliedschaftByID(string AutoIDMitgliedschaft, Session uow)
        {
            return uow.FindObject<tblMitgliedschaft>(new BinaryOperator("AutoIDMitgliedschaft", Convert.ToInt32(AutoIDMitgliedschaft)));
        }
        /// <summary>
        /// Passes the int through Convert.ToInt32, which returns it unchanged, so this behaves like
        /// the int UnitOfWork overload.
        /// </summary>
        public static tblMitgliedschaft getMitgliedschaftByID(int AutoIDMitgliedschaft, Session uow)
        {
            return uow.FindObject<tblMitgliedschaft>(new BinaryOperator("AutoIDMitgliedschaft", Convert.ToInt32(AutoIDMitgliedschaft)));
        }


        /// <summary>
        /// Finds the course-detail row by GuidKursID in the default session and refreshes it from
        /// the database before returning.
        /// </summary>
        public static tblKursDetailsProc getKursDetailsProcByGuid(string GuidKursID)
        {

            // download an update is needed !!
            tblKursDetailsProc kurs = XpoDefault.Session.FindObject<tblKursDetailsProc>(new BinaryOperator("GuidKursID", GuidKursID));
            // Reload is skipped when nothing was found, so a missing course simply returns null.
            if (kurs != null) XpoDefault.Session.Reload(kurs);
            return kurs;
        }


        /// <summary>
        /// Same find-then-refresh for a UnitOfWork; values changed in this unit but not yet
        /// committed are overwritten by the reload.
        /// </summary>
        public static tblKursDetailsProc getKursDetailsProcByGuid(string GuidKursID, UnitOfWork uow)
        {

            // download an update is needed !!
            tblKursDetailsProc kurs = uow.FindObject<tblKursDetailsProc>(new BinaryOperator("GuidKursID", GuidKursID));

            if (kurs != null) uow.Reload(kurs);
            return kurs;
        }
        /// <summary>
        /// Session variant of the refreshing lookup.
        /// </summary>
        public static tblKursDetailsProc getKursDetailsProcByGuid(string GuidKursID, Session uow)
        {

            // download an update is needed !!
            tblKursDetailsProc kurs = uow.FindObject<tblKursDetailsProc>(new BinaryOperator("GuidKursID", GuidKursID));

            if (kurs != null) uow.Reload(kurs);
            return kurs;
        }

        /// <summary>
        /// Same refresh behaviour, keyed by repGuid instead of GuidKursID.
        /// </summary>
        public static tblKursDetailsProc getKursDetailsProcByRepGuid(string repGuid, Session uow)
        {

            // download an update is needed !!
            tblKursDetailsProc kurs = uow.FindObject<tblKursDetailsProc>(new BinaryOperator("repGuid", repGuid));

            if (kurs != null) uow.Reload(kurs);
            return kurs;
        }


        /// <summary>
        /// Main timeline entry by its integer AutoIDKursDates in the default session.
        /// </summary>
        public static tblKursTimelineMainEntry getMaintimelineByID(int AutoIDKursDates)
        {
            return XpoDefault.Session.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("AutoIDKursDates", AutoIDKursDates));
        }

        /// <summary>
        /// Text form of the id; null converts to 0 and non-numeric text throws.
        /// </summary>
        public static tblKursTimelineMainEntry getMaintimelineByID(string AutoIDKursDates)
        {
            return XpoDefault.Session.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("AutoIDKursDates", Convert.ToInt32(AutoIDKursDates)));
        }

        /// <summary>
        /// Integer lookup in the caller's Session.
        /// </summary>
        public static tblKursTimelineMainEntry getMaintimelineByID(int AutoIDKursDates, Session uow)
        {
            return uow.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("AutoIDKursDates", AutoIDKursDates));
        }

        public static tblKursTimelineMainEntry getMaintimelineByID(int AutoIDKursDates, UnitOfWork uow)
        {
            return uow.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("AutoIDKursDates", AutoIDKursDates));
        }

        public static tblKursTimelineMainEntry getMaintimelineByID(string AutoIDKursDates, UnitOfWork uow)
        {
            return uow.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("AutoIDKursDates", Convert.ToInt32(AutoIDKursDates)));
        }

        /// <summary>
        /// Passes the text straight to the criteria without parsing it, unlike the Session overload
        /// below that parses first.
        /// </summary>
        public static tblKursTimelineMainEntry getMaintimelineByGuid(string GuidKursID)
        {
            return XpoDefault.Session.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("GuidKursID", GuidKursID));
        }
        /// <summary>
        /// Guid-typed lookup of GuidKursID in the default session.
        /// </summary>
        public static tblKursTimelineMainEntry getMaintimelineByGuid(System.Guid GuidKursID)
        {
            return XpoDefault.Session.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("GuidKursID", GuidKursID));
        }

        public static tblKursTimelineMainEntry getMaintimelineByGuid(System.Guid GuidKursID, UnitOfWork uow)
        {
            return uow.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("GuidKursID", GuidKursID));
        }

        /// <summary>
        /// Parses the text and loads by primary key instead of querying GuidKursID. Guid.Parse
        /// throws FormatException for malformed text and ArgumentNullException for null, so invalid
        /// input never reaches the session.
        /// </summary>
        public static tblKursTimelineMainEntry getMaintimelineByGuid(string GuidKursID, UnitOfWork uow)
        {
            return uow.GetObjectByKey<tblKursTimelineMainEntry>(Guid.Parse(GuidKursID));
        }
        public static tblKursTimelineMainEntry getMaintimelineByGuid(string GuidKursID, Session uow)
        {
            // Guid.Parse runs first, so malformed text throws here rather than yielding null.
            return uow.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("GuidKursID", Guid.Parse(GuidKursID)));

        }

        /// <summary>
        /// Finds a main entry by its Kursnummer text in the default session.
        /// </summary>
        public static tblKursTimelineMainEntry getMaintimelineByKursNummer(string Kursnummer)
        {

            return XpoDefault.Session.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("Kursnummer", Kursnummer));
        }

        /// <summary>
        /// Kursnummer lookup in a UnitOfWork; null when no entry carries that number.
        /// </summary>
        public static tblKursTimelineMainEntry getMaintimelineByKursNummer(string Kursnummer, UnitOfWork uow)
        {

            tblKursTimelineMainEntry kurs = uow.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("Kursnummer", Kursnummer));

            return kurs;
        }

        public static tblKursTimelineMainEntry getMaintimelineByKursNummer(string Kursnummer, Session uow)
        {

            tblKursTimelineMainEntry kurs = uow.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("Kursnummer", Kursnummer));

            return kurs;
        }


        /// <summary>
        /// Single course date (tblKursTimeline) by AutoIDKursDates in the default session.
        /// </summary>
        public static tblKursTimeline getTimelineByID(int AutoIDKursDates)
        {
            return XpoDefault.Session.FindObject<tblKursTimeline>(new BinaryOperator("AutoIDKursDates", AutoIDKursDates));
        }

        /// <summary>
        /// Text variant with Convert.ToInt32 semantics (null becomes 0).
        /// </summary>
        public static tblKursTimeline getTimelineByID(string AutoIDKursDates)
        {
            return XpoDefault.Session.FindObject<tblKursTimeline>(new BinaryOperator("AutoIDKursDates", Convert.ToInt32(AutoIDKursDates)));
        }

        public static tblKursTimeline getTimelineByID(int AutoIDKursDates, UnitOfWork uow)
        {
            return uow.FindObject<tblKursTimeline>(new BinaryOperator("AutoIDKursDates", AutoIDKursDates));
        }

        public static tblKursTimeline getTimelineByID(string AutoIDKursDates, UnitOfWork uow)
        {
            return uow.FindObject<tblKursTimeline>(new BinaryOperator("AutoIDKursDates", Convert.ToInt32(AutoIDKursDates)));
        }

        public static tblKursTimeline getTimelineByID(int AutoIDKursDates, Session uow)
        {
            return uow.FindObject<tblKursTimeline>(new BinaryOperator("AutoIDKursDates", AutoIDKursDates));
        }

        public static tblKursTimeline getTimelineByID(string AutoIDKursDates, Session uow)
        {
            return uow.FindObject<tblKursTimeline>(new BinaryOperator("AutoIDKursDates", Convert.ToInt32(AutoIDKursDates)));
        }

        /// <summary>
        /// Matches GuidIDKurs, which several course dates of one course can share. FindObject
        /// returns one of them with no ordering applied.
        /// </summary>
        public static tblKursTimeline getTimelineByGuidFirstEntry(string guid, Session uow)
        {
            return uow.FindObject<tblKursTimeline>(new BinaryOperator("GuidIDKurs", guid));
        }

        public static tblKursTimeline getTimelineByGuidFirstEntry(string guid, UnitOfWork uow)
        {
            return uow.FindObject<tblKursTimeline>(new BinaryOperator("GuidIDKurs", guid));
        }

        /// <summary>
        /// Default-session form of the same GuidIDKurs lookup.
        /// </summary>
        public static tblKursTimeline getTimelineByGuidFirstEntry(string guid)
        {
            return XpoDefault.Session.FindObject<tblKursTimeline>(new BinaryOperator("GuidIDKurs", guid));
        }

        /// <summary>
        /// Compares the GuidKursID member rather than GuidIDKurs, so this and
        /// getTimelineByGuidFirstEntry filter on different fields.
        /// </summary>
        public static tblKursTimeline getTimelineByGuid(string GuidKursID)
        {
            return XpoDefault.Session.FindObject<tblKursTimeline>(new BinaryOperator("GuidKursID", GuidKursID));
        }


        public static tblKursTimeline getTimelineByGuid(string GuidKursID, UnitOfWork uow)
        {
            return uow.FindObject<tblKursTimeline>(new BinaryOperator("GuidKursID", GuidKursID));
        }


        public static tblKursTimeline getTimelineByGuid(string GuidKursID, Session uow)
        {
            return uow.FindObject<tblKursTimeline>(new BinaryOperator("GuidKursID", GuidKursID));
        }

        /// <summary>
        /// Course date by repGuid.
        /// </summary>
        public static tblKursTimeline getTimelineByRepGuid(string repGuid, Session uow)
        {
            return uow.FindObject<tblKursTimeline>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Returns every contract whose VerrechnungsID references the given contract. The list is
        /// empty, never null, when none does.
        /// </summary>
        public static System.Collections.Generic.List<tblTarifeTeilnehmer> getTarifByVerrechnungsID(tblTarifeTeilnehmer AutoIDNMTeilnehmerTarife)
        {
            System.Collections.Generic.List<tblTarifeTeilnehmer> tarif = new System.Collections.Generic.List<tblTarifeTeilnehmer>();

            // The default session supplies the query, so the listed objects belong to
            // XpoDefault.Session.
            XPQuery<tblTarifeTeilnehmer> kursxP = new XPQuery<tblTarifeTeilnehmer>(XpoDefault.Session);
            {
                // ToList runs the query once and replaces the empty list created above.
                tarif = kursxP.Where(c => c.VerrechnungsID == AutoIDNMTeilnehmerTarife).ToList();
            }

            return tarif;
        }

        /// <summary>
        /// Same listing in the caller's session.
        /// </summary>
        public static System.Collections.Generic.List<tblTarifeTeilnehmer> getTarifByVerrechnungsID(tblTarifeTeilnehmer AutoIDNMTeilnehmerTarife, Session ses)
        {
            System.Collections.Generic.List<tblTarifeTeilnehmer> tarif = new System.Collections.Generic.List<tblTarifeTeilnehmer>();

            XPQuery<tblTarifeTeilnehmer> kursxP = new XPQuery<tblTarifeTeilnehmer>(ses);
            {
                tarif = kursxP.Where(c => c.VerrechnungsID == AutoIDNMTeilnehmerTarife).ToList();
            }

            return tarif;
        }

        /// <summary>
        /// Finds a contract by course guid and participant number from the default session. The
        /// filter text is assembled by concatenation rather than bound parameters.
        /// </summary>
        public static tblTarifeTeilnehmer getTarifByIDAndTNID(System.Guid guid, string TNID)
        {


            // Guid concatenation uses its default hyphenated format, and TNID is converted first,
            // so non-numeric TNID throws before parsing. For TNID "42" the text becomes
            // "GuidIDFromCourse.GuidKursID like '<guid>' AND RefToTeilnehmer.TNID = 42"; without
            // wildcards the like acts as an exact text comparison.
            CriteriaOperator CritOp = CriteriaOperator.Parse("GuidIDFromCourse.GuidKursID like '" + guid + "' AND RefToTeilnehmer.TNID = " + Convert.ToInt32(TNID) + "");



            tblTarifeTeilnehmer teil = XpoDefault.Session.FindObject<tblTarifeTeilnehmer>(CritOp);

            return teil;
        }

        public static tblTarifeTeilnehmer getTarifByID1(int AutoIDNMTeilnehmerTarife)
        {

            // GetLoadedObjectByKey only returns an object already held in the default session's
            // cache and sends no database query, so it yields null for a contract that was never
            // loaded there.
            tblTarifeTeilnehmer teil = XpoDefault.Session.GetLoadedObjectByKey<tblTarifeTeilnehmer>(AutoIDNMTeilnehmerTarife);

            return teil;
        }

        /// <summary>
        /// Queries the database for the contract by AutoIDNMTeilnehmerTarife, unlike getTarifByID1,
        /// which only checks the cache.
        /// </summary>
        public static tblTarifeTeilnehmer getTarifByID(int AutoIDNMTeilnehmerTarife)
        {

            tblTarifeTeilnehmer teil = XpoDefault.Session.FindObject<tblTarifeTeilnehmer>(new BinaryOperator("AutoIDNMTeilnehmerTarife", AutoIDNMTeilnehmerTarife));

            return teil;
        }

        /// <summary>
        /// Text id converted with Convert.ToInt32; null searches id 0.
        /// </summary>
        public static tblTarifeTeilnehmer getTarifByID(string AutoIDNMTeilnehmerTarife)
        {

            tblTarifeTeilnehmer teil = XpoDefault.Session.FindObject<tblTarifeTeilnehmer>(new BinaryOperator("AutoIDNMTeilnehmerTarife", Convert.ToInt32(AutoIDNMTeilnehmerTarife)));

            return teil;
        }

        /// <summary>
        /// Integer lookup for a UnitOfWork.
        /// </summary>
        public static tblTarifeTeilnehmer getTarifByID(int AutoIDNMTeilnehmerTarife, UnitOfWork uow)
        {

            tblTarifeTeilnehmer teil = uow.FindObject<tblTarifeTeilnehmer>(new BinaryOperator("AutoIDNMTeilnehmerTarife", AutoIDNMTeilnehmerTarife));

            return teil;
        }

        /// <summary>
        /// Text lookup for a UnitOfWork; non-numeric text throws FormatException.
        /// </summary>
        public static tblTarifeTeilnehmer getTarifByID(string AutoIDNMTeilnehmerTarife, UnitOfWork uow)
        {

            tblTarifeTeilnehmer teil = uow.FindObject<tblTarifeTeilnehmer>(new BinaryOperator("AutoIDNMTeilnehmerTarife", Convert.ToInt32(AutoIDNMTeilnehmerTarife)));

            return teil;
        }

        /// <summary>
        /// Session variant taking text.
        /// </summary>
        public static tblTarifeTeilnehmer getTarifByID(string AutoIDNMTeilnehmerTarife, Session uow)
        {

            tblTarifeTeilnehmer teil = uow.FindObject<tblTarifeTeilnehmer>(new BinaryOperator("AutoIDNMTeilnehmerTarife", Convert.ToInt32(AutoIDNMTeilnehmerTarife)));

            return teil;
        }

        /// <summary>
        /// Convert.ToInt32 on an int returns the same value, so this equals a plain integer lookup.
        /// </summary>
        public static tblTarifeTeilnehmer getTarifByID(int AutoIDNMTeilnehmerTarife, Session uow)
        {

            tblTarifeTeilnehmer teil = uow.FindObject<tblTarifeTeilnehmer>(new BinaryOperator("AutoIDNMTeilnehmerTarife", Convert.ToInt32(AutoIDNMTeilnehmerTarife)));

            return teil;
        }


        /// <summary>
        /// Course room details by IDtblStandortDetails in the default session.
        /// </summary>
        public static tblKursortDetails getKursOrtDetailsByID(int IDtblStandortDetails)
        {
            return XpoDefault.Session.FindObject<tblKursortDetails>(new BinaryOperator("IDtblStandortDetails", IDtblStandortDetails));
        }

        /// <summary>
        /// Text variant; conversion rules as for the other string ids.
        /// </summary>
        public static tblKursortDetails getKursOrtDetailsByID(string IDtblStandortDetails)
        {
            return XpoDefault.Session.FindObject<tblKursortDetails>(new BinaryOperator("IDtblStandortDetails", Convert.ToInt32(IDtblStandortDetails)));
        }
        /// <summary>
        /// Integer lookup in a UnitOfWork.
        /// </summary>
        public static tblKursortDetails getKursOrtDetailsByID(int IDtblStandortDetails, UnitOfWork uow)
        {
            return uow.FindObject<tblKursortDetails>(new BinaryOperator("IDtblStandortDetails", IDtblStandortDetails));
        }
        public static tblKursortDetails getKursOrtDetailsByID(string IDtblStandortDetails, UnitOfWork uow)
        {
            return uow.FindObject<tblKursortDetails>(new BinaryOperator("IDtblStandortDetails", System.Convert.ToInt32(IDtblStandortDetails)));
        }

        /// <summary>
        /// Integer lookup in a Session.
        /// </summary>
        public static tblKursortDetails getKursOrtDetailsByID(int IDtblStandortDetails, Session ses)
        {
            return ses.FindObject<tblKursortDetails>(new BinaryOperator("IDtblStandortDetails", IDtblStandortDetails));
        }

        /// <summary>
        /// Course pool by IDKursPool in the default session.
        /// </summary>
        public static tblKursPool getKursPoolByID(int IDKursPool)
        {
            tblKursPool kursP = XpoDefault.Session.FindObject<tblKursPool>(new BinaryOperator("IDKursPool", IDKursPool));

            return kursP;
        }

        /// <summary>
        /// Same pool lookup in the caller's session.
        /// </summary>
        public static tblKursPool getKursPoolByID(int IDKursPool, Session ses)
        {
            tblKursPool kursP = ses.FindObject<tblKursPool>(new BinaryOperator("IDKursPool", IDKursPool));

            return kursP;
        }

        /// <summary>
        /// Unlike the other string id overloads, this one first extracts the first digit run from
        /// the text, so input such as "Kurs 42 (alt)" finds pool 42.
        /// </summary>
        public static tblKursPool getKursPoolByID(string IDKursPool)
        {
            IDKursPool = getIDFromLongString(IDKursPool);
            // The extracted digits still go through Convert.ToInt32, so more than ten digits
            // overflow and throw.
            return XpoDefault.Session.FindObject<tblKursPool>(new BinaryOperator("IDKursPool", Convert.ToInt32(IDKursPool)));
        }

        /// <summary>
        /// Return the piece of the string we are working with
        /// </summary>
        /// <param name="old"></param>
        /// <returns></returns>
        private static string getIDFromLongString(string old)
        {

            // Regex.Split on runs of non-digits. For example, "Kurs 42 (alt)" becomes ["", "42",
            // ""], so index 1 holds "42". A string that starts with a digit puts the number at
            // index 0. For "42" the array is just ["42"], and index 0 is returned. Input of the
            // form "Pool7-3" yields "7", never the later digits.
            string[] split = System.Text.RegularExpressions.Regex.Split(old, @"\D+");


            // Text without any digit, such as "abc", splits into two empty strings and returns "",
            // which the caller's Convert.ToInt32 rejects with FormatException. An empty input
            // splits into a single empty element, so split[1] throws IndexOutOfRangeException.
            // Null input makes Regex.Split throw ArgumentNullException.
            return split[0].Length > 0 ? split[0] : split[1];
        }

        /// <summary>
        /// Integer pool lookup for UnitOfWork variables.
        /// </summary>
        public static tblKursPool getKursPoolByID(int IDKursPool, UnitOfWork uow)
        {

            tblKursPool kursP = uow.FindObject<tblKursPool>(new BinaryOperator("IDKursPool", IDKursPool));

            return kursP;
        }

        /// <summary>
        /// Extracts the leading digit run before converting, so "Pool7-3" finds pool 7.
        /// </summary>
        public static tblKursPool getKursPoolByID(string IDKursPool, UnitOfWork uow)
        {
            IDKursPool = getIDFromLongString(IDKursPool);
            tblKursPool kursP = uow.FindObject<tblKursPool>(new BinaryOperator("IDKursPool", Convert.ToInt32(IDKursPool)));

            return kursP;
        }

        /// <summary>
        /// Session form with the same digit extraction.
        /// </summary>
        public static tblKursPool getKursPoolByID(string IDKursPool, Session uow)
        {
            IDKursPool = getIDFromLongString(IDKursPool);
            tblKursPool kursP = uow.FindObject<tblKursPool>(new BinaryOperator("IDKursPool", Convert.ToInt32(IDKursPool)));

            return kursP;
        }


        /// <summary>
        /// Cash entry by AutoIDCashTermin in the default session; null text searches id 0.
        /// </summary>
        public static tblCashTermine getCashTerminByID(string IDCashTermin)
        {
            return XpoDefault.Session.FindObject<tblCashTermine>(new BinaryOperator("AutoIDCashTermin", System.Convert.ToInt32(IDCashTermin)));
        }

        public static tblCashTermine getCashTerminByID(int IDCashTermin)
        {
            return XpoDefault.Session.FindObject<tblCashTermine>(new BinaryOperator("AutoIDCashTermin", IDCashTermin));
        }
        /// <summary>
        /// Text lookup in a UnitOfWork with the same conversion rules.
        /// </summary>
        public static tblCashTermine getCashTerminByID(string IDCashTermin, UnitOfWork uow)
        {
            return uow.FindObject<tblCashTermine>(new BinaryOperator("AutoIDCashTermin", System.Convert.ToInt32(IDCashTermin)));
        }
        public static tblCashTermine getCashTerminByID(int IDCashTermin, UnitOfWork uow)
        {
            return uow.FindObject<tblCashTermine>(new BinaryOperator("AutoIDCashTermin", IDCashTermin));
        }

        /// <summary>
        /// Only this overload guards against null and empty text and returns null for both; the
        /// other text overloads turn null into id 0 and throw on "".
        /// </summary>
        public static tblCashTermine getCashTerminByID(string IDCashTermin, Session uow)
        {
            // The early return keeps Convert.ToInt32 from throwing FormatException on "".
            if (string.IsNullOrEmpty(IDCashTermin)) return null;
            return uow.FindObject<tblCashTermine>(new BinaryOperator("AutoIDCashTermin", System.Convert.ToInt32(IDCashTermin)));
        }

        /// <summary>
        /// Integer lookup in a Session.
        /// </summary>
        public static tblCashTermine getCashTerminByID(int IDCashTermin, Session uow)
        {
            return uow.FindObject<tblCashTermine>(new BinaryOperator("AutoIDCashTermin", IDCashTermin));
        }

        /// <summary>
        /// Course location (tblKursstandorte) by KursStandortID in the default session.
        /// </summary>
        public static tblKursstandorte getKursOrtByID(int KursStandortID)
        {
            tblKursstandorte kursO = XpoDefault.Session.FindObject<tblKursstandorte>(new BinaryOperator("KursStandortID", KursStandortID));

            return kursO;
        }

        /// <summary>
        /// Text variant; null becomes location 0.
        /// </summary>
        public static tblKursstandorte getKursOrtByID(string KursStandortID)
        {
            tblKursstandorte kursO = XpoDefault.Session.FindObject<tblKursstandorte>(new BinaryOperator("KursStandortID", Convert.ToInt32(KursStandortID)));

            return kursO;
        }

        /// <summary>
        /// Integer lookup in the caller's Session.
        /// </summary>
        public static tblKursstandorte getKursOrtByID(int KursStandortID, Session uow)
        {
            tblKursstandorte kursO = uow.FindObject<tblKursstandorte>(new BinaryOperator("KursStandortID", KursStandortID));

            return kursO;
        }
        public static tblKursstandorte getKursOrtByID(int KursStandortID, UnitOfWork uow)
        {
            tblKursstandorte kursO = uow.FindObject<tblKursstandorte>(new BinaryOperator("KursStandortID", KursStandortID));

            return kursO;
        }
        /// <summary>
        /// Text lookup in a UnitOfWork; non-numeric text throws.
        /// </summary>
        public static tblKursstandorte getKursOrtByID(string KursStandortID, UnitOfWork uow)
        {
            tblKursstandorte kursO = uow.FindObject<tblKursstandorte>(new BinaryOperator("KursStandortID", Convert.ToInt32(KursStandortID)));

            return kursO;
        }

        /// <summary>
        /// Despite its name this returns a room-details object (tblKursortDetails), matched by
        /// repGuid, not a tblKursstandorte.
        /// </summary>
        public static tblKursortDetails getKursOrtByRepGuid(string RaumRepGuid, UnitOfWork uow)
        {
            tblKursortDetails raum = uow.FindObject<tblKursortDetails>(new BinaryOperator("repGuid", RaumRepGuid));

            return raum;
        }

        /// <summary>
        /// Default-session form of the room lookup by repGuid.
        /// </summary>
        public static tblKursortDetails getKursOrtByRepGuid(string RaumRepGuid)
        {
            tblKursortDetails raum = XpoDefault.Session.FindObject<tblKursortDetails>(new BinaryOperator("repGuid", RaumRepGuid));

            return raum;
        }




        /// <summary>
        /// Contact-person link for a location by its integer id in the default session.
        /// </summary>
        public static tblNMStandortTeilnehmer getAnsprechpartnerKursOrtByID(int AutoIDNMStandortAnsprechpartner)
        {
            tblNMStandortTeilnehmer asp = XpoDefault.Session.FindObject<tblNMStandortTeilnehmer>(new BinaryOperator("AutoIDNMStandortAnsprechpartner", AutoIDNMStandortAnsprechpartner));

            return asp;
        }

        /// <summary>
        /// Text id with Convert.ToInt32 semantics.
        /// </summary>
        public static tblNMStandortTeilnehmer getAnsprechpartnerKursOrtByID(string AutoIDNMStandortAnsprechpartner)
        {
            tblNMStandortTeilnehmer asp = XpoDefault.Session.FindObject<tblNMStandortTeilnehmer>(new BinaryOperator("AutoIDNMStandortAnsprechpartner", Convert.ToInt32(AutoIDNMStandortAnsprechpartner)));

            return asp;
        }

        /// <summary>
        /// Integer lookup in a UnitOfWork.
        /// </summary>
        public static tblNMStandortTeilnehmer getAnsprechpartnerKursOrtByID(int AutoIDNMStandortAnsprechpartner, UnitOfWork uow)
        {
            tblNMStandortTeilnehmer asp = uow.FindObject<tblNMStandortTeilnehmer>(new BinaryOperator("AutoIDNMStandortAnsprechpartner", AutoIDNMStandortAnsprechpartner));

            return asp;
        }

        /// <summary>
        /// Text lookup in a UnitOfWork.
        /// </summary>
        public static tblNMStandortTeilnehmer getAnsprechpartnerKursOrtByID(string AutoIDNMStandortAnsprechpartner, UnitOfWork uow)
        {
            tblNMStandortTeilnehmer asp = uow.FindObject<tblNMStandortTeilnehmer>(new BinaryOperator("AutoIDNMStandortAnsprechpartner", Convert.ToInt32(AutoIDNMStandortAnsprechpartner)));

            return asp;
        }

        /// <summary>
        /// Invoice amount row by AutoIDRechnungsbetrag in the default session.
        /// </summary>
        public static tblRechnungsbetrag getRechnungsbetragByID(int AutoIDRechnungsbetrag)
        {
            tblRechnungsbetrag teil = XpoDefault.Session.FindObject<tblRechnungsbetrag>(new BinaryOperator("AutoIDRechnungsbetrag", AutoIDRechnungsbetrag));

            return teil;
        }

        /// <summary>
        /// Text id; null searches id 0.
        /// </summary>
        public static tblRechnungsbetrag getRechnungsbetragByID(string AutoIDRechnungsbetrag)
        {
            tblRechnungsbetrag teil = XpoDefault.Session.FindObject<tblRechnungsbetrag>(new BinaryOperator("AutoIDRechnungsbetrag", Convert.ToInt32(AutoIDRechnungsbetrag)));

            return teil;
        }

        /// <summary>
        /// Integer lookup in a UnitOfWork.
        /// </summary>
        public static tblRechnungsbetrag getRechnungsbetragByID(int AutoIDRechnungsbetrag, UnitOfWork uow)
        {
            tblRechnungsbetrag teil = uow.FindObject<tblRechnungsbetrag>(new BinaryOperator("AutoIDRechnungsbetrag", AutoIDRechnungsbetrag));

            return teil;
        }

        /// <summary>
        /// Text lookup in a UnitOfWork.
        /// </summary>
        public static tblRechnungsbetrag getRechnungsbetragByID(string AutoIDRechnungsbetrag, UnitOfWork uow)
        {
            tblRechnungsbetrag teil = uow.FindObject<tblRechnungsbetrag>(new BinaryOperator("AutoIDRechnungsbetrag", Convert.ToInt32(AutoIDRechnungsbetrag)));

            return teil;
        }

        /// <summary>
        /// Matches GroupForSummaryInt, which several cash entries can share. FindObject returns one
        /// of them with no ordering.
        /// </summary>
        public static tblCashTermine getCashNummer(int RENummer, UnitOfWork uow)
        {
            tblCashTermine renr = uow.FindObject<tblCashTermine>(new BinaryOperator("GroupForSummaryInt", RENummer));

            return renr;
        }
        /// <summary>
        /// Text form for a UnitOfWork; the number is converted before querying.
        /// </summary>
        public static tblCashTermine getCashNummer(string RENummer, UnitOfWork uow)
        {
            tblCashTermine renr = uow.FindObject<tblCashTermine>(new BinaryOperator("GroupForSummaryInt", System.Convert.ToInt32(RENummer)));

            return renr;
        }
        /// <summary>
        /// Session variant of the text lookup.
        /// </summary>
        public static tblCashTermine getCashNummer(string RENummer, Session uow)
        {
            tblCashTermine renr = uow.FindObject<tblCashTermine>(new BinaryOperator("GroupForSummaryInt", System.Convert.ToInt32(RENummer)));

            return renr;
        }
        /// <summary>
        /// Default-session integer lookup on GroupForSummaryInt.
        /// </summary>
        public static tblCashTermine getCashNummer(int RENummer)
        {
            tblCashTermine renr = XpoDefault.Session.FindObject<tblCashTermine>(new BinaryOperator("GroupForSummaryInt", RENummer));


            return renr;
        }
        /// <summary>
        /// Default-session text lookup; "" throws FormatException and null searches 0.
        /// </summary>
        public static tblCashTermine getCashNummer(string RENummer)
        {
            return XpoDefault.Session.FindObject<tblCashTermine>(new BinaryOperator("GroupForSummaryInt", System.Convert.ToInt32(RENummer)));
        }

        /// <summary>
        /// The cost-centre text is converted to int first, so CostCentre is compared as a number
        /// and non-numeric text throws.
        /// </summary>
        public static tblKursTimelineMainEntry getCostCenterNummer(string CostCentre, Session uow)
        {
            tblKursTimelineMainEntry CCNnr = uow.FindObject<tblKursTimelineMainEntry>(new BinaryOperator("CostCentre", System.Convert.ToInt32(CostCentre)));

            return CCNnr;
        }

        /// <summary>
        /// Empty text returns null. Null text passes that check and converts to 0, so it searches
        /// creditor number 0.
        /// </summary>
        public static tblDebitorenKreditorenManagement getKreditorenNummer(string KreditorenNr, UnitOfWork uow)
        {
            // Comparing with string.Empty catches only "", not whitespace; "  " still reaches
            // Convert.ToInt32 and throws FormatException.
            if (KreditorenNr == string.Empty) return null;
            tblDebitorenKreditorenManagement KreditorenNrInt = uow.FindObject<tblDebitorenKreditorenManagement>(new BinaryOperator("KreditorennummerInt", System.Convert.ToInt32(KreditorenNr)));

            return KreditorenNrInt;
        }

        /// <summary>
        /// Matches DebitorennummerInt against the integer.
        /// </summary>
        public static tblDebitorenKreditorenManagement getDebitorenNummer(int DebNr, UnitOfWork uow)
        {
            tblDebitorenKreditorenManagement renr = uow.FindObject<tblDebitorenKreditorenManagement>(new BinaryOperator("DebitorennummerInt", DebNr));

            return renr;
        }
        /// <summary>
        /// "" returns null; null converts to 0 and searches debtor 0.
        /// </summary>
        public static tblDebitorenKreditorenManagement getDebitorenNummer(string DebNr, UnitOfWork uow)
        {
            if (DebNr == string.Empty) return null;
            tblDebitorenKreditorenManagement renr = uow.FindObject<tblDebitorenKreditorenManagement>(new BinaryOperator("DebitorennummerInt", System.Convert.ToInt32(DebNr)));

            return renr;
        }
        /// <summary>
        /// Session form with the same empty-text guard.
        /// </summary>
        public static tblDebitorenKreditorenManagement getDebitorenNummer(string DebNr, Session uow)
        {
            if (DebNr == string.Empty) return null;
            tblDebitorenKreditorenManagement renr = uow.FindObject<tblDebitorenKreditorenManagement>(new BinaryOperator("DebitorennummerInt", System.Convert.ToInt32(DebNr)));

            return renr;
        }
        /// <summary>
        /// Default-session integer lookup.
        /// </summary>
        public static tblDebitorenKreditorenManagement getDebitorenNummer(int DebNr)
        {
            tblDebitorenKreditorenManagement renr = XpoDefault.Session.FindObject<tblDebitorenKreditorenManagement>(new BinaryOperator("DebitorennummerInt", DebNr));


            return renr;
        }
        /// <summary>
        /// This default-session text overload has no empty-text guard, so "" throws
        /// FormatException.
        /// </summary>
        public static tblDebitorenKreditorenManagement getDebitorenNummer(string DebNr)
        {
            return XpoDefault.Session.FindObject<tblDebitorenKreditorenManagement>(new BinaryOperator("DebitorennummerInt", System.Convert.ToInt32(DebNr)));
        }


        /// <summary>
        /// Credit-note grouping lookup on GroupForGutschrift.
        /// </summary>
        public static tblCashTermine getCashGutschriftsNummer(int RENummer, UnitOfWork uow)
        {
            tblCashTermine renr = uow.FindObject<tblCashTermine>(new BinaryOperator("GroupForGutschrift", RENummer));

            return renr;
        }
        /// <summary>
        /// Text form for a UnitOfWork.
        /// </summary>
        public static tblCashTermine getCashGutschriftsNummer(string RENummer, UnitOfWork uow)
        {
            tblCashTermine renr = uow.FindObject<tblCashTermine>(new BinaryOperator("GroupForGutschrift", System.Convert.ToInt32(RENummer)));

            return renr;
        }
        /// <summary>
        /// Default-session integer lookup on GroupForGutschrift.
        /// </summary>
        public static tblCashTermine getCashGutschriftsNummer(int RENummer)
        {
            tblCashTermine renr = XpoDefault.Session.FindObject<tblCashTermine>(new BinaryOperator("GroupForGutschrift", RENummer));


            return renr;
        }
        /// <summary>
        /// Default-session text lookup; conversion errors propagate to the caller.
        /// </summary>
        public static tblCashTermine getCashGutschriftsNummer(string RENummer)
        {
            return XpoDefault.Session.FindObject<tblCashTermine>(new BinaryOperator("GroupForGutschrift", System.Convert.ToInt32(RENummer)));
        }

        /// <summary>
        /// Invoice by its running number FortlaufendeRENumb in the default session.
        /// </summary>
        public static tblRechnungsbetrag getRechnungsNummer(int RENummer)
        {
            tblRechnungsbetrag renr = XpoDefault.Session.FindObject<tblRechnungsbetrag>(new BinaryOperator("FortlaufendeRENumb", RENummer));

            return renr;
        }

        /// <summary>
        /// Text number converted first; null searches 0.
        /// </summary>
        public static tblRechnungsbetrag getRechnungsNummer(string RENummer)
        {
            tblRechnungsbetrag renr = XpoDefault.Session.FindObject<tblRechnungsbetrag>(new BinaryOperator("FortlaufendeRENumb", System.Convert.ToInt32(RENummer)));


            return renr;
        }

        /// <summary>
        /// Integer lookup in a UnitOfWork.
        /// </summary>
        public static tblRechnungsbetrag getRechnungsNummer(int RENummer, UnitOfWork uow)
        {
            tblRechnungsbetrag renr = uow.FindObject<tblRechnungsbetrag>(new BinaryOperator("FortlaufendeRENumb", RENummer));

            return renr;
        }

        /// <summary>
        /// Text lookup in a UnitOfWork.
        /// </summary>
        public static tblRechnungsbetrag getRechnungsNummer(string RENummer, UnitOfWork uow)
        {
            tblRechnungsbetrag renr = uow.FindObject<tblRechnungsbetrag>(new BinaryOperator("FortlaufendeRENumb", System.Convert.ToInt32(RENummer)));


            return renr;
        }
        /// <summary>
        /// Credit note by FortlaufendeGutschriftNumber on the invoice amount type.
        /// </summary>
        public static tblRechnungsbetrag getGutschriftsNummer(int GutNummer)
        {
            tblRechnungsbetrag renr = XpoDefault.Session.FindObject<tblRechnungsbetrag>(new BinaryOperator("FortlaufendeGutschriftNumber", GutNummer));

            return renr;
        }

        /// <summary>
        /// Text variant of the credit-note number lookup.
        /// </summary>
        public static tblRechnungsbetrag getGutschriftsNummer(string GutNummer)
        {
            tblRechnungsbetrag renr = XpoDefault.Session.FindObject<tblRechnungsbetrag>(new BinaryOperator("FortlaufendeGutschriftNumber", System.Convert.ToInt32(GutNummer)));


            return renr;
        }

        /// <summary>
        /// Integer lookup in a UnitOfWork.
        /// </summary>
        public static tblRechnungsbetrag getGutschriftsNummer(int GutNummer, UnitOfWork uow)
        {
            tblRechnungsbetrag renr = uow.FindObject<tblRechnungsbetrag>(new BinaryOperator("FortlaufendeGutschriftNumber", GutNummer));

            return renr;
        }

        /// <summary>
        /// Text lookup in a UnitOfWork.
        /// </summary>
        public static tblRechnungsbetrag getGutschriftsNummer(string GutNummer, UnitOfWork uow)
        {
            tblRechnungsbetrag renr = uow.FindObject<tblRechnungsbetrag>(new BinaryOperator("FortlaufendeGutschriftNumber", System.Convert.ToInt32(GutNummer)));


            return renr;
        }
        /// <summary>
        /// Storage item by centralStorageID in the default session.
        /// </summary>
        public static centralStorageEngine getcentralStorageItemByID(int centralStorageID)
        {
            centralStorageEngine centralStorageItem = XpoDefault.Session.FindObject<centralStorageEngine>(new BinaryOperator("centralStorageID", centralStorageID));

            return centralStorageItem;
        }
        /// <summary>
        /// Same lookup in the caller's session.
        /// </summary>
        public static centralStorageEngine getcentralStorageItemByID(int centralStorageID, Session ses)
        {
            centralStorageEngine centralStorageItem = ses.FindObject<centralStorageEngine>(new BinaryOperator("centralStorageID", centralStorageID));

            return centralStorageItem;
        }

        /// <summary>
        /// Text id; null searches 0.
        /// </summary>
        public static centralStorageEngine getcentralStorageItemByID(string centralStorageID)
        {
            centralStorageEngine centralStorageItem = XpoDefault.Session.FindObject<centralStorageEngine>(new BinaryOperator("centralStorageID", System.Convert.ToInt32(centralStorageID)));

            return centralStorageItem;
        }
        /// <summary>
        /// Matches docExt exactly. Several items can share an extension, so the result is one of
        /// them with no ordering.
        /// </summary>
        public static centralStorageEngine getcentralStorageItemBydocExt(string docExt)
        {
            centralStorageEngine centralStorageItem = XpoDefault.Session.FindObject<centralStorageEngine>(new BinaryOperator("docExt", docExt));

            return centralStorageItem;
        }
        /// <summary>
        /// Narrows the docExt match to items flagged isStartAnsicht, returning null when no such
        /// item exists.
        /// </summary>
        public static centralStorageEngine getcentralStorageItemBydocExtAndStandard(string docExt)
        {
            XPQuery<centralStorageEngine> storageEngine = new XPQuery<centralStorageEngine>(XpoDefault.Session);
            var centralStorageItem = from c in storageEngine
                                     where c.docExt == docExt && c.isStartAnsicht == true
                                     select c;

            // FirstOrDefault executes the query; it is not ordered.
            return centralStorageItem.FirstOrDefault();
        }
        /// <summary>
        /// docExt lookup in the caller's session.
        /// </summary>
        public static centralStorageEngine getcentralStorageItemBydocExt(string docExt, Session ses)
        {
            centralStorageEngine centralStorageItem = ses.FindObject<centralStorageEngine>(new BinaryOperator("docExt", docExt));

            return centralStorageItem;
        }
        /// <summary>
        /// Generated document by centralStorageID in the default session; text converted first.
        /// </summary>
        public static centralGeneratedDocuments getDocumentByID(string centralStorageID)
        {
            centralGeneratedDocuments centralStorageItem = XpoDefault.Session.FindObject<centralGeneratedDocuments>(new BinaryOperator("centralStorageID", System.Convert.ToInt32(centralStorageID)));

            return centralStorageItem;
        }

        /// <summary>
        /// Integer lookup in the default session.
        /// </summary>
        public static centralGeneratedDocuments getDocumentByID(int centralStorageID)
        {
            centralGeneratedDocuments centralStorageItem = XpoDefault.Session.FindObject<centralGeneratedDocuments>(new BinaryOperator("centralStorageID", centralStorageID));

            return centralStorageItem;
        }
        /// <summary>
        /// Text lookup in a UnitOfWork.
        /// </summary>
        public static centralGeneratedDocuments getDocumentByID(string centralStorageID, UnitOfWork uow)
        {
            centralGeneratedDocuments centralStorageItem = uow.FindObject<centralGeneratedDocuments>(new BinaryOperator("centralStorageID", System.Convert.ToInt32(centralStorageID)));

            return centralStorageItem;
        }
        /// <summary>
        /// Integer lookup in a UnitOfWork.
        /// </summary>
        public static centralGeneratedDocuments getDocumentByID(int centralStorageID, UnitOfWork uow)
        {
            centralGeneratedDocuments centralStorageItem = uow.FindObject<centralGeneratedDocuments>(new BinaryOperator("centralStorageID", centralStorageID));

            return centralStorageItem;
        }

        /// <summary>
        /// Text lookup in a Session.
        /// </summary>
        public static centralGeneratedDocuments getDocumentByID(string centralStorageID, Session uow)
        {
            centralGeneratedDocuments centralStorageItem = uow.FindObject<centralGeneratedDocuments>(new BinaryOperator("centralStorageID", System.Convert.ToInt32(centralStorageID)));

            return centralStorageItem;
        }
        /// <summary>
        /// Integer lookup in a Session.
        /// </summary>
        public static centralGeneratedDocuments getDocumentByID(int centralStorageID, Session uow)
        {
            centralGeneratedDocuments centralStorageItem = uow.FindObject<centralGeneratedDocuments>(new BinaryOperator("centralStorageID", centralStorageID));

            return centralStorageItem;
        }




        /// <summary>
        /// Login record by exact Loginname in the default session; exceptions propagate.
        /// </summary>
        public static tbl_login getLoginDS(string LoginName)
        {
            return XpoDefault.Session.FindObject<tbl_login>(new BinaryOperator("Loginname", LoginName));
        }


        public static tbl_login getLoginDS(string LoginName, UnitOfWork uow)
        {
            // Any exception from the query, for example a lost database connection, is caught and
            // turned into null, so callers cannot tell a failed query from an unknown login.
            try
            {
                return uow.FindObject<tbl_login>(new BinaryOperator("Loginname", LoginName));
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Session variant with the same catch-all that returns null.
        /// </summary>
        public static tbl_login getLoginDS(string LoginName, Session uow)
        {
            try
            {
                return uow.FindObject<tbl_login>(new BinaryOperator("Loginname", LoginName));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Participation row by AutoIDNMKursTeilnehmer in the default session.
        /// </summary>
        public static tblNMKurseTeilnehmer getNMDateTeilnehmer(int AutoIDNMKursTeilnehmer)
        {
            return XpoDefault.Session.FindObject<tblNMKurseTeilnehmer>(new BinaryOperator("AutoIDNMKursTeilnehmer", AutoIDNMKursTeilnehmer));
        }


        /// <summary>
        /// Text id; null searches 0.
        /// </summary>
        public static tblNMKurseTeilnehmer getNMDateTeilnehmer(string AutoIDNMKursTeilnehmer)
        {
            return XpoDefault.Session.FindObject<tblNMKurseTeilnehmer>(new BinaryOperator("AutoIDNMKursTeilnehmer", Convert.ToInt32(AutoIDNMKursTeilnehmer)));
        }


        /// <summary>
        /// Integer lookup in a Session.
        /// </summary>
        public static tblNMKurseTeilnehmer getNMDateTeilnehmer(int AutoIDNMKursTeilnehmer, Session uow)
        {
            return uow.FindObject<tblNMKurseTeilnehmer>(new BinaryOperator("AutoIDNMKursTeilnehmer", AutoIDNMKursTeilnehmer));
        }

        /// <summary>
        /// Integer lookup in a UnitOfWork.
        /// </summary>
        public static tblNMKurseTeilnehmer getNMDateTeilnehmer(int AutoIDNMKursTeilnehmer, UnitOfWork uow)
        {
            return uow.FindObject<tblNMKurseTeilnehmer>(new BinaryOperator("AutoIDNMKursTeilnehmer", AutoIDNMKursTeilnehmer));
        }

        /// <summary>
        /// Text lookup in a UnitOfWork.
        /// </summary>
        public static tblNMKurseTeilnehmer getNMDateTeilnehmer(string AutoIDNMKursTeilnehmer, UnitOfWork uow)
        {
            return uow.FindObject<tblNMKurseTeilnehmer>(new BinaryOperator("AutoIDNMKursTeilnehmer", Convert.ToInt32(AutoIDNMKursTeilnehmer)));
        }

        /// <summary>
        /// Runs the same query as getDocumentByID(string, Session).
        /// </summary>
        public static centralGeneratedDocuments getCentralGeneratedDocsByID(string docID, Session uow)
        {
            centralGeneratedDocuments centralStorageItem = uow.FindObject<centralGeneratedDocuments>(new BinaryOperator("centralStorageID", System.Convert.ToInt32(docID)));

            return centralStorageItem;
        }
        /// <summary>
        /// Integer form in a Session.
        /// </summary>
        public static centralGeneratedDocuments getCentralGeneratedDocsByID(int docID, Session uow)
        {
            centralGeneratedDocuments centralStorageItem = uow.FindObject<centralGeneratedDocuments>(new BinaryOperator("centralStorageID", docID));

            return centralStorageItem;
        }
        /// <summary>
        /// Default-session text form.
        /// </summary>
        public static centralGeneratedDocuments getCentralGeneratedDocsByID(string docID)
        {
            centralGeneratedDocuments centralStorageItem = XpoDefault.Session.FindObject<centralGeneratedDocuments>(new BinaryOperator("centralStorageID", System.Convert.ToInt32(docID)));

            return centralStorageItem;
        }
        /// <summary>
        /// Default-session integer form.
        /// </summary>
        public static centralGeneratedDocuments getCentralGeneratedDocsByID(int docID)
        {
            centralGeneratedDocuments centralStorageItem = XpoDefault.Session.FindObject<centralGeneratedDocuments>(new BinaryOperator("centralStorageID", docID));

            return centralStorageItem;
        }
        /// <summary>
        /// Für Onlinebuchung
        /// </summary>
        /// <param name="OrderID"></param>
        /// <param name="uow"></param>
        /// <returns></returns>
        public static tblShoppingBasket getShoppingBasketByOrderID(Guid OrderID, Session uow)
        {
            // Loads the basket by its Guid primary key; null when no basket has that order id.
            return uow.GetObjectByKey<tblShoppingBasket>(OrderID);

        }

        // XPView functions

        public static XPView RetriveProperties(XPView view)
        {

            // Returns null when the view has no class set. Otherwise it adds one property for each
            // public, persistent, non-delayed member of that class. Existing properties are kept,
            // so calling it twice adds each member twice.
            if (view.ObjectClassInfo == null)
                return null;

            // Enumerates the class metadata members, which include inherited ones.
            foreach (DevExpress.Xpo.Metadata.XPMemberInfo member in view.ObjectClassInfo.Members)
            {
                // Delayed members are left out so the view does not load their values.
                if (member.IsPersistent
                   &&
                   member.IsPublic
                   &&
                   !member.IsDelayed
      )
                    view.AddProperty(new OperandProperty(member.Name));
            }

            // Returns the same view instance that was passed in, now extended.
            return view;
        }

        /// <summary>
        /// Clears the view's properties and repopulates them. withDelayedMembers is an exact
        /// filter: true selects only delayed members and false only non-delayed ones.
        /// withNonPersistentMembers switches between persistent-only members and all public members
        /// minus the names in getNonPersistentMemberNames.
        /// </summary>
        public static XPView RetriveProperties(XPView view, Boolean withNonPersistentMembers, Boolean withDelayedMembers)
        {

            // Clearing happens before the class check below, so a view without class info comes
            // back as null with its properties already removed.
            if (view.Properties.Count > 0)
                view.Properties.Clear();


            #region vorher

            // Persistent-only path: the same filter as the single-argument overload, except for
            // the delayed-member switch.
            if (!withNonPersistentMembers)
            {
                // No class info means no members can be listed, so null is returned.
                if (view.ObjectClassInfo == null)
                    return null;

                foreach (DevExpress.Xpo.Metadata.XPMemberInfo member in view.ObjectClassInfo.Members)
                {
                    // IsDelayed must equal the flag, so with true the non-delayed persistent
                    // members are excluded.
                    if (member.IsPersistent
                       &&
                       member.IsPublic
                       &&

                       member.IsDelayed == withDelayedMembers
          )
                        view.AddProperty(new OperandProperty(member.Name));
                }
            }
            #endregion

            #region nachher
            else
            {
                // Same null return for a view without class info in the broader path.
                if (view.ObjectClassInfo == null)
                    return null;
                foreach (DevExpress.Xpo.Metadata.XPMemberInfo member in view.ObjectClassInfo.Members)
                {
                    // Persistence is not checked here. Only public members survive, and names are
                    // lower-cased before being compared with the exclusion list, so a member named
                    // "Session" or "IsLoading" is dropped.
                    if (member.IsPublic
                        && (member.IsDelayed == withDelayedMembers)
                        && !getNonPersistentMemberNames.Contains(member.Name.ToLower())
                        )
                    {
                        // Each accepted member becomes a property of the view.
                        view.AddProperty(new OperandProperty(member.Name));
                        // Each added member name is also written to standard output.
                        Console.WriteLine(member.Name);
                    }
                }
            }
            #endregion
            // The view passed in is returned, with its properties replaced.
            return view;
        }



        /// <summary>
        /// Static list initialised once at type load and filled lazily by the property below; it is
        /// shared by every caller in the process.
        /// </summary>
        private static readonly List<string> li = new List<string>();
        // load all non-persistent member names
        private static List<string> getNonPersistentMemberNames
        {

            // On first access the list is empty, so the six names are added to it. Later accesses
            // find it filled and return the same list instance.
            get
            {
                // The list reference is never reassigned, so the emptiness check is what triggers
                // filling.
                if (li == null | li.Count == 0)
                {
                    List<string> names = new List<string>();
                    names.Add("session");
                    names.Add("this");
                    names.Add("isloading");
                    names.Add("isdeleted");
                    names.Add("classinfo");
                    names.Add("loading");
                    // Names are stored lower-case because the caller lower-cases member names
                    // before calling Contains.
                    li.AddRange(names);
                }
                return li;
            }
        }

        /// <summary>
        /// Loads the main timeline entry by its Guid key in the given session.
        /// </summary>
        public static tblKursTimelineMainEntry getMaintimelineByGuid(Guid guid, Session sesToSaveTo)
        {
            return sesToSaveTo.GetObjectByKey<tblKursTimelineMainEntry>(guid);
        }

        /// <summary>
        /// repGuid lookup of a course pool in the default session.
        /// </summary>
        public static tblKursPool getKursPoolByRepID(string repGuidCoursePool)
        {
            return XpoDefault.Session.FindObject<tblKursPool>(new BinaryOperator("repGuid", repGuidCoursePool));
        }

        /// <summary>
        /// repGuid lookup of room details in the default session.
        /// </summary>
        public static tblKursortDetails gettblKursOrtDetailsByRepID(string repGuidLocation)
        {
            return XpoDefault.Session.FindObject<tblKursortDetails>(new BinaryOperator("repGuid", repGuidLocation));
        }

        /// <summary>
        /// repGuid lookup of a participant in the default session.
        /// </summary>
        public static tblTeilnehmer getTeilnehmerByRepID(string repGuidCourseLeader)
        {
            return XpoDefault.Session.FindObject<tblTeilnehmer>(new BinaryOperator("repGuid", repGuidCourseLeader));
        }

        /// <summary>
        /// Web course row by GuidKursID in the default session, refreshed from the database when
        /// found.
        /// </summary>
        public static tblKursDetailsProc getWebKursByGuid(string guid)
        {

            // download an update is needed !!
            tblKursDetailsProc kurs = XpoDefault.Session.FindObject<tblKursDetailsProc>(new BinaryOperator("GuidKursID", guid));
            // Reload runs only for a found row, so null is returned without side effects.
            if (kurs != null)
                XpoDefault.Session.Reload(kurs);
            return kurs;
        }

        /// <summary>
        /// Same refreshing lookup in the caller's session.
        /// </summary>
        public static tblKursDetailsProc getWebKursByGuid(string guid, Session ses)
        {

            // download an update is needed !!
            tblKursDetailsProc kurs = ses.FindObject<tblKursDetailsProc>(new BinaryOperator("GuidKursID", guid));
            if (kurs != null)
                ses.Reload(kurs);
            return kurs;
        }

        /// <summary>
        /// Changes TeilnehmerAnzahl by one, up or down, on every tblKursDetailsProc row that shares
        /// the course guid. With a plain Session, Save writes each row straight away.
        /// </summary>
        public static void updateMultiLingualWebKursGuids(string guid, Session ses, bool addParticipant)
        {
            // Selects every row with this GuidKursID, since more than one row can share it.
            XPQuery<tblKursDetailsProc> kursxP = new XPQuery<tblKursDetailsProc>(ses);
            {
                var test = from c in kursxP
                           where c.GuidKursID == guid
                           select c;

                // Chooses the direction of the change once for all matching rows.
                if (addParticipant)
                {


                    foreach (tblKursDetailsProc proc in test)
                    {

                        // Re-reading the row just before the change makes the increment start from
                        // the value currently stored, not from a cached one.
                        ses.Reload(proc);
                        // Adds one participant to the refreshed count.
                        proc.TeilnehmerAnzahl = proc.TeilnehmerAnzahl + 1;

                        // Persists the incremented count for this row before moving to the next.
                        proc.Save();

                    }
                }
                else
                {
                    foreach (tblKursDetailsProc proc in test)
                    {

                        ses.Reload(proc);
                        // Subtracts one with no lower bound, so a row holding 0 ends at -1.
                        proc.TeilnehmerAnzahl = proc.TeilnehmerAnzahl - 1;
                        proc.Save();

                    }
                }
            }
        }


        /// <summary>
        /// Sets isWebPublished on every row sharing the course guid, re-reading each row first and
        /// saving it through the Session.
        /// </summary>
        public static void updateMultiLingualWebPublished(string guid, Session ses, bool published)
        {
            XPQuery<tblKursDetailsProc> kursxP = new XPQuery<tblKursDetailsProc>(ses);
            {
                var test = from c in kursxP
                           where c.GuidKursID == guid
                           select c;


                // Enumerating the query loads every matching row.
                foreach (tblKursDetailsProc proc in test)
                {

                    // Refresh before the change so that other fields saved with the row carry
                    // current database values.
                    ses.Reload(proc);
                    proc.isWebPublished = published;
                    // Save on a plain Session writes the row immediately.
                    proc.Save();

                }

            }
        }
        /// <summary>
        /// UnitOfWork variant that commits after each row, so every row is written as soon as it
        /// has been changed.
        /// </summary>
        public static void updateMultiLingualWebPublished(string guid, UnitOfWork ses, bool published)
        {
            XPQuery<tblKursDetailsProc> kursxP = new XPQuery<tblKursDetailsProc>(ses);
            {
                var test = from c in kursxP
                           where c.GuidKursID == guid
                           select c;


                foreach (tblKursDetailsProc proc in test)
                {

                    ses.Reload(proc);
                    proc.isWebPublished = published;
                    // With a UnitOfWork, Save only marks the row; the commit on the next line
                    // writes it.
                    proc.Save();
                    // Committing inside the loop writes rows one at a time; a failure on a later
                    // row leaves earlier rows already stored.
                    ses.CommitChanges();
                }

            }
        }

        /// <summary>
        /// Sets UseWaitinglistBooking on each row sharing the course guid, committing after each
        /// change.
        /// </summary>
        public static void updateMultiLingualWaitingListBooking(string guid, UnitOfWork ses, bool waitinglist)
        {
            XPQuery<tblKursDetailsProc> kursxP = new XPQuery<tblKursDetailsProc>(ses);
            {
                var test = from c in kursxP
                           where c.GuidKursID == guid
                           select c;


                foreach (tblKursDetailsProc proc in test)
                {

                    ses.Reload(proc);
                    // The flag is applied to the refreshed row so no stale values are written
                    // back.
                    proc.UseWaitinglistBooking = waitinglist;
                    proc.Save();
                    // Per-row commit, as in the other UnitOfWork update methods.
                    ses.CommitChanges();
                }

            }
        }

        /// <summary>
        /// Sets isNotBookable from the overbooked argument on every row of the course and saves
        /// each through the Session.
        /// </summary>
        public static void updateMultiLingualWebOverbooked(string guid, Session ses, bool overbooked)
        {
            XPQuery<tblKursDetailsProc> kursxP = new XPQuery<tblKursDetailsProc>(ses);
            {
                var test = from c in kursxP
                           where c.GuidKursID == guid
                           select c;


                foreach (tblKursDetailsProc proc in test)
                {

                    ses.Reload(proc);
                    proc.isNotBookable = overbooked;
                    proc.Save();

                }

            }
        }

        /// <summary>
        /// UnitOfWork form: refresh, set isNotBookable, save and commit per row.
        /// </summary>
        public static void updateMultiLingualWebOverbooked(string guid, UnitOfWork ses, bool overbooked)
        {
            XPQuery<tblKursDetailsProc> kursxP = new XPQuery<tblKursDetailsProc>(ses);
            {
                var test = from c in kursxP
                           where c.GuidKursID == guid
                           select c;


                foreach (tblKursDetailsProc proc in test)
                {

                    ses.Reload(proc);
                    proc.isNotBookable = overbooked;
                    proc.Save();
                    // Each row's change is committed before the next row is reloaded.
                    ses.CommitChanges();

                }

            }
        }

        /// <summary>
        /// Despite the parameter name, the value is written to isPromotedCourse on every row of the
        /// course.
        /// </summary>
        public static void updateMultiLingualWebChangePromotionState(string guid, Session ses, bool overbooked)
        {
            XPQuery<tblKursDetailsProc> kursxP = new XPQuery<tblKursDetailsProc>(ses);
            {
                var test = from c in kursxP
                           where c.GuidKursID == guid
                           select c;


                foreach (tblKursDetailsProc proc in test)
                {

                    ses.Reload(proc);
                    proc.isPromotedCourse = overbooked;
                    proc.Save();

                }

            }
        }

        /// <summary>
        /// UnitOfWork form of the promotion change with a commit after each row.
        /// </summary>
        public static void updateMultiLingualWebChangePromotionState(string guid, UnitOfWork ses, bool overbooked)
        {
            XPQuery<tblKursDetailsProc> kursxP = new XPQuery<tblKursDetailsProc>(ses);
            {
                var test = from c in kursxP
                           where c.GuidKursID == guid
                           select c;


                foreach (tblKursDetailsProc proc in test)
                {

                    ses.Reload(proc);
                    proc.isPromotedCourse = overbooked;
                    proc.Save();
                    // Commits the promotion flag for this row.
                    ses.CommitChanges();

                }

            }
        }


        /// <summary>
        /// UnitOfWork variant of getWebKursByGuid. The reload replaces any uncommitted changes to
        /// the row held in this unit.
        /// </summary>
        public static tblKursDetailsProc getWebKursByGuid(string guid, UnitOfWork uow)
        {

            // download an update is needed !!
            tblKursDetailsProc kurs = uow.FindObject<tblKursDetailsProc>(new BinaryOperator("GuidKursID", guid));
            if (kurs != null)
                uow.Reload(kurs);
            return kurs;
        }

        /// <summary>
        /// Narrows the web course lookup to one language. The guid is bound to the ? placeholder,
        /// while the enum value is written into the text as its integer.
        /// </summary>
        public static tblKursDetailsProc getWebKursByGuidAndLanguage(string guid, Session ses, languageChoise.languages lang)
        {
            // Casting the enum gives its numeric value; for a language whose value is 2 the
            // criteria read "[GuidKursID] = ? AND [language] = 2".
            CriteriaOperator CritOp = CriteriaOperator.Parse("[GuidKursID] = ? AND [language] = " + (int)lang, guid);
            // download an update is needed !!
            tblKursDetailsProc kurs = ses.FindObject<tblKursDetailsProc>(CritOp);
            // The found row is refreshed from the database before being returned.
            if (kurs != null)
                ses.Reload(kurs);
            return kurs;
        }

        /// <summary>
        /// UnitOfWork form of the language-specific lookup.
        /// </summary>
        public static tblKursDetailsProc getWebKursByGuidAndLanguage(string guid, UnitOfWork uow, languageChoise.languages lang)
        {

            // Same criteria construction, with the language number inlined into the text.
            CriteriaOperator CritOp = CriteriaOperator.Parse("[GuidKursID] = ? AND [language] = " + (int)lang, guid);
            // download an update is needed !!
            tblKursDetailsProc kurs = uow.FindObject<tblKursDetailsProc>(CritOp);
            if (kurs != null)
                uow.Reload(kurs);
            return kurs;
        }

        /// <summary>
        /// Course group by repGuid.
        /// </summary>
        public static tblKursGruppen getKurseGruppenByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblKursGruppen>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Course category by repGuid.
        /// </summary>
        public static tblCourseCategory getKursCategoryByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblCourseCategory>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Detailed course grouping by repGuid.
        /// </summary>
        public static tblCoursGroupingDetailed getKursGroupDetailsByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblCoursGroupingDetailed>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Tariff category by repGuid.
        /// </summary>
        public static tblTarifCategories getTarifCategoryByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblTarifCategories>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Tariff group by repGuid.
        /// </summary>
        public static tblTarifGruppen getTarifGruppenByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblTarifGruppen>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Runs the same query as getCentralGeneratedDocsByRepID.
        /// </summary>
        public static centralGeneratedDocuments getDocumentsByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<centralGeneratedDocuments>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Login record by repGuid.
        /// </summary>
        public static tbl_login getTbl_LoginByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tbl_login>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Storage engine item by repGuid.
        /// </summary>
        public static centralStorageEngine getcentralStorageEngineByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<centralStorageEngine>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Note by repGuid.
        /// </summary>
        public static tblNotizen gettblNotizenByRepID(string repGuid, Session uow)
        {
            return uow.FindObject<tblNotizen>(new BinaryOperator("repGuid", repGuid));
        }

        /// <summary>
        /// Counts the course dates whose main entry's GuidKursID, in text form, equals guid. The
        /// argument must therefore match that text form exactly, including case and hyphens.
        /// </summary>
        public static int getAnzahlKurseinheiten(string guid, Session ses)
        {
            int cnt = 0;
            XPQuery<tblKursTimeline> kurs = new XPQuery<tblKursTimeline>(ses);

            // The query is typed as IEnumerable, so the Count() below binds to Enumerable.Count
            // and loads every matching course date instead of asking the database for a number.
            IEnumerable<tblKursTimeline> q = from c in kurs
                    where c.GuidKursID.GuidKursID.ToString() == guid
                    select c;

            // Zero when no course date matches.
            cnt = q.Count();

            return cnt;
        }
        /// <summary>
        /// UnitOfWork form of the count, with the same in-memory counting.
        /// </summary>
        public static int getAnzahlKurseinheiten(string guid, UnitOfWork uow)
        {
            int cnt = 0;
            XPQuery<tblKursTimeline> kurs = new XPQuery<tblKursTimeline>(uow);

            // IEnumerable typing makes the count run on loaded objects.
            IEnumerable<tblKursTimeline> q = from c in kurs
                    where c.GuidKursID.GuidKursID.ToString() == guid
                    select c;

            cnt = q.Count();

            return cnt;
        }

        /// <summary>
        /// HomePage
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="uow"></param>
        /// <returns></returns>
        public static tblCMS getCMSById(string ID, Session uow)
        {

            // The ID text is converted first; null searches ID 0 and non-numeric text throws
            // FormatException.
            return uow.FindObject<tblCMS>(new BinaryOperator("ID", System.Convert.ToInt32(ID)));
        }

        /// <summary>
        /// Returns a CMS entry flagged startseite; the ID argument does not enter the criteria.
        /// </summary>
        public static tblCMS getCMSByStartseite(string ID, Session uow)
        {

            // With several entries flagged, FindObject returns one of them with no ordering.
            return uow.FindObject<tblCMS>(new BinaryOperator("startseite", true));
        }


        /// <summary>
        /// Static list shared by every caller in the process. loadAuslastungslist clears and
        /// refills it, the loadAdditional methods append to it, and as a BindingList it notifies
        /// bound controls of each change while RaiseListChangedEvents is true.
        /// </summary>
        public static System.ComponentModel.BindingList<auslastungsWrapper> AuslastungsList = new System.ComponentModel.BindingList<auslastungsWrapper>() ;
        
        /// <summary>
        /// Main auslastungsliste; needs complete updateguids;
        /// 
        /// </summary>
        /// <param name="mitBeendet"></param>
        /// <param name="ses"></param>
        public static void loadAuslastungslist(bool mitBeendet, Session ses)
        {

            // get all course dates
            System.Collections.Generic.List<buchungsStatus> status = new System.Collections.Generic.List<buchungsStatus>();
            // Course dates that have started, will take place or are released for booking are
            // counted.
            status.Add(buchungsStatus.begonnen);
            status.Add(buchungsStatus.wirdStattfinden);
            status.Add(buchungsStatus.ZurBuchungFreigegeben);
            // Finished course dates are added only when mitBeendet is true.
            if (mitBeendet) status.Add(buchungsStatus.erledigt);

            // Participation rows are the source for the counts.
            XPQuery<tblNMKurseTeilnehmer> kursxP = new XPQuery<tblNMKurseTeilnehmer>(ses);

            // Keeps participation rows marked Teilnehmer whose course date has one of the chosen
            // statuses and whose own course guid equals that date's course guid. It then groups
            // them by the date's AutoIDKursDates, so each group is one course date with its
            // participants.
            IQueryable<IGrouping<int, tblNMKurseTeilnehmer>> q3 =
                from c in kursxP
                where status.Contains(c.RefIDtblKursTimeline.Status) &&
                c.Teilnehmer == true && c.RefIDtblKursTimeline.GuidKursID.GuidKursID == c.GuidIDKurs
                orderby c.RefIDtblKursTimeline.StartTime
                group c by c.RefIDtblKursTimeline.AutoIDKursDates into g
                select g;


            // One record per course date. cc12 is the number of participant rows. Because every
            // row in a group references the same course date, each Max simply returns that date's
            // value, for example its start time or location name.
            var kairos =
            
                (from g in q3


                 select new
                 {
                     // The group key is the course date id used to match wrappers and as
                     // dictionary key.
                     v = g.Key,
                     cc12 = g.Count(),
                     v2 = g.Max(x => x.RefIDtblKursTimeline.StartTime),
                     v3 = g.Max(x => x.RefIDtblKursTimeline.GuidKursID),
                     Stadt = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standort),
                     Standort = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standortname),
                     Kursname = g.Max(x => x.RefIDtblKursTimeline.DisplayedKursName),
                     Kursnummer = g.Max(x => x.RefIDtblKursTimeline.Kursnummer),
                     Datum = g.Max(x => x.RefIDtblKursTimeline.StartTime.Date),
                     MindestTeilnehmer = g.Max(x => x.RefIDtblKursTimeline.KursIDReftblKursPool.TeilnehmerMin),
                     MindestTNOverWrite = g.Max(x => x.RefIDtblKursTimeline.KursIDReftblKursPool.TeilnehmerUnlimited)
                 }
                 );

            // The old contents are removed before the queries run, which happens when kairos is
            // first enumerated below.
            AuslastungsList.Clear();

            // include timeline items that have no participant list yet
            var MDic = kairos.ToDictionary( x => x.v);

            // ToDictionary above and this loop each enumerate kairos, so the grouped query runs
            // twice. Keys cannot collide because each group has a distinct id.
            foreach (var pro in kairos)
            {
                auslastungsWrapper wr = new auslastungsWrapper();

                // The conversions only restate the projected types; pro.v is already the integer
                // id.
                wr.AutoIDKursdates = Convert.ToInt32(pro.v);

                wr.Datum = Convert.ToDateTime(pro.v2);
                wr.guid = pro.v3.ToString();
                wr.Teilnehmer = Convert.ToInt32(pro.cc12);
                wr.DatumOhneZeit = Convert.ToDateTime(pro.Datum);
                wr.KursnameLang = pro.Kursname;
                wr.Stadt = pro.Stadt;
                wr.Standort = pro.Standort;
                // Waiting list is always set to 0 here.
                wr.Warteliste = 0;
                wr.MindestTeilnehmer = pro.MindestTeilnehmer;
               

                AuslastungsList.Add(wr);
            }

            // Second pass over course dates with the same statuses, for dates that have no
            // participant rows in the grouped result.
            XPQuery<tblKursTimeline> timelinexp = new XPQuery<tblKursTimeline>(ses);
            {
                // Only the status filter applies here; the Teilnehmer and guid-match conditions of
                // the grouped query do not.
                var tim = from c in timelinexp
                          where status.Contains( c.Status) 
                          select c;


                // Each course date is checked against the dictionary built from the grouped query.
                foreach( var item in tim)
                {
                    // Only dates absent from the grouped result are added, so no course date
                    // appears twice. Example: dates 10, 11, 12, where only 10 and 12 have
                    // participants, produce wrappers 10 and 12 from the loop above and wrapper 11
                    // here with Teilnehmer 0.
                    if(!MDic.ContainsKey(item.AutoIDKursDates))
                    {
                        auslastungsWrapper wr = new auslastungsWrapper();

                        wr.AutoIDKursdates = item.AutoIDKursDates;

                        wr.Datum = item.StartTime; 
                        wr.guid = item.GuidKursID.GuidKursID.ToString() ;
                        wr.Teilnehmer = 0;
                        wr.DatumOhneZeit = item.StartTime.Date;
                        wr.KursnameLang = item.DisplayedKursName;
                        // Location fields here come from the room's location,
                        // KursRaumID.refTotblKurstandorte, whereas the grouped path uses
                        // KursOrtID. Each listed date needs a room with a location and a course
                        // pool, otherwise a NullReferenceException is thrown.
                        wr.Stadt = item.KursRaumID.refTotblKurstandorte.Standort;
                        wr.Standort = item.KursRaumID.refTotblKurstandorte.Standortname;
                        wr.Warteliste = 0;
                        wr.MindestTeilnehmer = item.KursIDReftblKursPool.TeilnehmerMin;


                        // The zero-participant wrapper is appended after all counted ones.
                        AuslastungsList.Add(wr);
                    }
                }
            }
        }


        /// <summary>
        /// appends items with nonmatching guids / course date IDs
        /// </summary>
        public static void loadAdditionalAuslastungslist(Session ses)
        {

            // get all course dates
            System.Collections.Generic.List<buchungsStatus> status = new System.Collections.Generic.List<buchungsStatus>();
            // Finished dates are never included in this incremental load.
            status.Add(buchungsStatus.begonnen);
            status.Add(buchungsStatus.wirdStattfinden);
            status.Add(buchungsStatus.ZurBuchungFreigegeben);

            // Participation rows are the counting source, as in the full load.
            XPQuery<tblNMKurseTeilnehmer> kursxP = new XPQuery<tblNMKurseTeilnehmer>(ses);

            // maxx is the highest course date id already in the list, or 0 when the list is empty.
            // Example: a list holding ids 5, 9 and 12 gives maxx 12, so only course dates 13 and
            // up are queried.
            int maxx = 0;
            if (AuslastungsList.Count == 0)
                maxx = 0;
            else
                maxx = AuslastungsList.Max(x => x.AutoIDKursdates);

            // Same grouping as the full load, limited to course dates with an id above maxx.
            IQueryable<IGrouping<int, tblNMKurseTeilnehmer>> q3 =
                from c in kursxP
                where status.Contains(c.RefIDtblKursTimeline.Status) &&
                c.Teilnehmer == true &&
                c.RefIDtblKursTimeline.AutoIDKursDates > maxx && c.RefIDtblKursTimeline.GuidKursID.GuidKursID == c.GuidIDKurs
                orderby c.RefIDtblKursTimeline.StartTime
                group c by c.RefIDtblKursTimeline.AutoIDKursDates into g
                select g;

            // Per-date record as in the full load, plus tblTimeline, the date's own id, which is
            // used to load the date object below.
            var bwm =

                 from g in q3


                 select new
                 {
                     v = g.Key,
                     cc12 = g.Count(),
                     v2 = g.Max(x => x.RefIDtblKursTimeline.StartTime),
                     v3 = g.Max(x => x.RefIDtblKursTimeline.GuidKursID),
                     Stadt = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standort),
                     Standort = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standortname),
                     Kursname = g.Max(x => x.RefIDtblKursTimeline.DisplayedKursName),
                     Kursnummer = g.Max(x => x.RefIDtblKursTimeline.Kursnummer),
                     Datum = g.Max(x => x.RefIDtblKursTimeline.StartTime.Date),
                     tblTimeline = g.Max(x => x.RefIDtblKursTimeline.AutoIDKursDates),
                     MindestTeilnehmer = g.Max(x => x.RefIDtblKursTimeline.KursIDReftblKursPool.TeilnehmerMin),
                     MindestTNOverWrite = g.Max(x => x.RefIDtblKursTimeline.KursIDReftblKursPool.TeilnehmerUnlimited)
                 };

            // Per-item ListChanged events are switched off while the list is edited. Setting the
            // flag back to true at the end does not itself raise an event.
            AuslastungsList.RaiseListChangedEvents = false;

            // include timeline items that have no participant list yet
            var MDic = bwm.ToDictionary(x => x.v);

            // As in the full load, the grouped query is enumerated once for the dictionary and
            // again here.
            foreach (var pro in bwm)
            {
                // Searches the list for a wrapper with the same course date id.
                auslastungsWrapper wr = AuslastungsList.Where(x => x.AutoIDKursdates == pro.v).FirstOrDefault();
                if (wr != null)
                {
                    // check if it is not deleted
                    tblKursTimeline tim = ses.GetObjectByKey<tblKursTimeline>(pro.tblTimeline);
                    // An existing wrapper whose course date now has status gestrichen is removed;
                    // otherwise its fields are overwritten with the fresh counts and names.
                    if (tim.Status == buchungsStatus.gestrichen)
                        AuslastungsList.Remove(wr);
                    else
                    {
                        // Updates every field of the existing wrapper in place, so bound views
                        // show the new values.
                        wr.MindestTeilnehmer = pro.MindestTeilnehmer;
                        wr.AutoIDKursdates = Convert.ToInt32(pro.v);
                        wr.Datum = Convert.ToDateTime(pro.v2);
                        wr.guid = pro.v3.ToString();
                        wr.Teilnehmer = Convert.ToInt32(pro.cc12);
                        wr.DatumOhneZeit = Convert.ToDateTime(pro.Datum);
                        wr.KursnameLang = pro.Kursname;
                        wr.Stadt = pro.Stadt;
                        wr.Standort = pro.Standort;
                        wr.Warteliste = 0;
                    }
                }
                else
                {
                    // check if it is not deleted
                    tblKursTimeline tim = ses.GetObjectByKey<tblKursTimeline>(pro.tblTimeline);
                    // A new wrapper is added only when the loaded course date is not gestrichen.
                    if(tim.Status != buchungsStatus.gestrichen)
                    {
                        wr = new auslastungsWrapper();
                        wr.AutoIDKursdates = Convert.ToInt32(pro.v);
                        wr.Datum = Convert.ToDateTime(pro.v2);
                        wr.guid = pro.v3.ToString();
                        wr.Teilnehmer = Convert.ToInt32(pro.cc12);
                        wr.DatumOhneZeit = Convert.ToDateTime(pro.Datum);
                        wr.KursnameLang = pro.Kursname;
                        wr.Stadt = pro.Stadt;
                        wr.Standort = pro.Standort;
                        wr.Warteliste = 0;
                        wr.MindestTeilnehmer = pro.MindestTeilnehmer;
                        AuslastungsList.Add(wr);
                    }
                }
            }

            // Adds course dates above maxx with the chosen statuses that had no participant rows.
            XPQuery<tblKursTimeline> timelinexp = new XPQuery<tblKursTimeline>(ses);
            {
                // Limited by both id and status, so dates at or below maxx are never re-added
                // here.
                var tim = from c in timelinexp
                          where c.AutoIDKursDates > maxx && status.Contains(c.Status)
                          select c;


                foreach (var item in tim)
                {
                    // The dictionary keeps dates already handled by the grouped loop from being
                    // added twice.
                    if (!MDic.ContainsKey(item.AutoIDKursDates))
                    {
                        auslastungsWrapper wr = new auslastungsWrapper();

                        wr.AutoIDKursdates = item.AutoIDKursDates;

                        wr.Datum = item.StartTime;
                        wr.guid = item.GuidKursID.GuidKursID.ToString();
                        wr.Teilnehmer = 0;
                        wr.DatumOhneZeit = item.StartTime.Date;
                        wr.KursnameLang = item.DisplayedKursName;
                        wr.Stadt = item.KursRaumID.refTotblKurstandorte.Standort;
                        wr.Standort = item.KursRaumID.refTotblKurstandorte.Standortname;
                        wr.Warteliste = 0;
                        wr.MindestTeilnehmer = item.KursIDReftblKursPool.TeilnehmerMin;


                        AuslastungsList.Add(wr);
                    }
                }
            }

            // Restores change notification for later edits.
            AuslastungsList.RaiseListChangedEvents = true;





            // The method ends here; the updated static list is its only result.
            return;
        }


        /// <summary>
        /// appends items with nonmatching guids / course date IDs
        /// </summary>
        public static BindingList<auslastungsWrapper> loadAdditionalAuslastungslist1(Session ses)
        {

            // get all course dates
            System.Collections.Generic.List<buchungsStatus> status = new System.Collections.Generic.List<buchungsStatus>();
            // Same three statuses as loadAdditionalAuslastungslist, without finished dates.
            status.Add(buchungsStatus.begonnen);
            status.Add(buchungsStatus.wirdStattfinden);
            status.Add(buchungsStatus.ZurBuchungFreigegeben);

            // A separate UnitOfWork over the same data layer is used to load course dates for the
            // status check, so that check reads through its own cache rather than the cache of
            // ses.
            UnitOfWork uow = new UnitOfWork(ses.DataLayer);
            // Grouped counting still runs on ses; only the status check uses the unit of work.
            XPQuery<tblNMKurseTeilnehmer> kursxP = new XPQuery<tblNMKurseTeilnehmer>(ses);

            // Highest id already listed, or 0 for an empty list, as in the method above.
            int maxx = 0;
            if (AuslastungsList.Count == 0)
                maxx = 0;
            else
                maxx = AuslastungsList.Max(x => x.AutoIDKursdates);

            // Grouped participant rows for course dates above maxx, with matching course guids.
            IQueryable<IGrouping<int, tblNMKurseTeilnehmer>> q3 =
                from c in kursxP
                where status.Contains(c.RefIDtblKursTimeline.Status) &&
                c.Teilnehmer == true &&
                c.RefIDtblKursTimeline.AutoIDKursDates > maxx && c.RefIDtblKursTimeline.GuidKursID.GuidKursID == c.GuidIDKurs
                orderby c.RefIDtblKursTimeline.StartTime
                group c by c.RefIDtblKursTimeline.AutoIDKursDates into g
                select g;

            var kairos =
              
                   from g in q3


                   select new
                   {
                       v = g.Key,
                       cc12 = g.Count(),
                       v2 = g.Max(x => x.RefIDtblKursTimeline.StartTime),
                       v3 = g.Max(x => x.RefIDtblKursTimeline.GuidKursID),
                       Stadt = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standort),
                       Standort = g.Max(x => x.RefIDtblKursTimeline.KursOrtID.Standortname),
                       Kursname = g.Max(x => x.RefIDtblKursTimeline.DisplayedKursName),
                       Kursnummer = g.Max(x => x.RefIDtblKursTimeline.Kursnummer),
                       Datum = g.Max(x => x.RefIDtblKursTimeline.StartTime.Date),
                       tblTimeline = g.Max(x => x.RefIDtblKursTimeline.AutoIDKursDates),
                       MindestTeilnehmer = g.Max(x => x.RefIDtblKursTimeline.KursIDReftblKursPool.TeilnehmerMin),
                       MindestTNOverWrite = g.Max(x => x.RefIDtblKursTimeline.KursIDReftblKursPool.TeilnehmerUnlimited)
                   };

            // Per-item notifications are off while wrappers are updated, removed and added.
            AuslastungsList.RaiseListChangedEvents = false;

            // include timeline items that have no participant list yet
            var MDic = kairos.ToDictionary(x => x.v);

            // Same update-or-add logic as loadAdditionalAuslastungslist, with status checks
            // through uow.
            foreach (var pro in kairos)
            {
                auslastungsWrapper wr = AuslastungsList.Where(x => x.AutoIDKursdates == pro.v).FirstOrDefault();
                if (wr != null)
                {
                    // check if it is not deleted
                    tblKursTimeline tim = uow.GetObjectByKey<tblKursTimeline>(pro.tblTimeline);
                    // A gestrichen course date removes its existing wrapper; otherwise the
                    // wrapper's fields are refreshed.
                    if (tim.Status == buchungsStatus.gestrichen)
                        AuslastungsList.Remove(wr);
                    else
                    {
                        wr.MindestTeilnehmer = pro.MindestTeilnehmer;
                        wr.AutoIDKursdates = Convert.ToInt32(pro.v);
                        wr.Datum = Convert.ToDateTime(pro.v2);
                        wr.guid = pro.v3.ToString();
                        wr.Teilnehmer = Convert.ToInt32(pro.cc12);
                        wr.DatumOhneZeit = Convert.ToDateTime(pro.Datum);
                        wr.KursnameLang = pro.Kursname;
                        wr.Stadt = pro.Stadt;
                        wr.Standort = pro.Standort;
                        wr.Warteliste = 0;
                    }
                }
                else
                {
                    // check if it is not deleted
                    tblKursTimeline tim = uow.GetObjectByKey<tblKursTimeline>(pro.tblTimeline);
                    // New wrappers are created only for course dates that are not gestrichen.
                    if (tim.Status != buchungsStatus.gestrichen)
                    {
                        wr = new auslastungsWrapper();
                        wr.AutoIDKursdates = Convert.ToInt32(pro.v);
                        wr.Datum = Convert.ToDateTime(pro.v2);
                        wr.guid = pro.v3.ToString();
                        wr.Teilnehmer = Convert.ToInt32(pro.cc12);
                        wr.DatumOhneZeit = Convert.ToDateTime(pro.Datum);
                        wr.KursnameLang = pro.Kursname;
                        wr.Stadt = pro.Stadt;
                        wr.Standort = pro.Standort;
                        wr.Warteliste = 0;
                        wr.MindestTeilnehmer = pro.MindestTeilnehmer;
                        AuslastungsList.Add(wr);
                    }
                }
            }

            // Appends course dates above maxx that have no participant rows, with Teilnehmer 0.
            XPQuery<tblKursTimeline> timelinexp = new XPQuery<tblKursTimeline>(ses);
            {
                var tim = from c in timelinexp
                          where c.AutoIDKursDates > maxx && status.Contains(c.Status)
                          select c;


                foreach (var item in tim)
                {
                    if (!MDic.ContainsKey(item.AutoIDKursDates))
                    {
                        auslastungsWrapper wr = new auslastungsWrapper();

                        wr.AutoIDKursdates = item.AutoIDKursDates;

                        wr.Datum = item.StartTime;
                        wr.guid = item.GuidKursID.GuidKursID.ToString();
                        wr.Teilnehmer = 0;
                        wr.DatumOhneZeit = item.StartTime.Date;
                        wr.KursnameLang = item.DisplayedKursName;
                        wr.Stadt = item.KursRaumID.refTotblKurstandorte.Standort;
                        wr.Standort = item.KursRaumID.refTotblKurstandorte.Standortname;
                        wr.Warteliste = 0;
                        wr.MindestTeilnehmer = item.KursIDReftblKursPool.TeilnehmerMin;


                        AuslastungsList.Add(wr);
                    }
                }
            }

            // Notifications are switched back on; this raises no event by itself.
            AuslastungsList.RaiseListChangedEvents = true;





            // Returns the static list itself, not a copy, so the caller holds the same instance
            // that later loads will change.
            return AuslastungsList;
        }


    }
}
