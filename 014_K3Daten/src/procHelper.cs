/*
 * Reads the participants of one course through an XPO session and returns them either as a list of
 * display objects or as a DataTable. Each participant link record is joined to that participant's
 * tariff contract for the same course. Both builders run a distinct projection over link records,
 * filtered by course and timeline dates. They then fetch one contract per entry with a separate
 * query and fill the output, dropping any entry whose processing throws. Overloads without a
 * session use XpoDefault.Session, and those without dates pass DateTime.MinValue and
 * DateTime.MaxValue to cover the whole course.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using DevExpress.Xpo;

namespace K3Daten
{
    public static partial class procHelper
    {
        /// <summary>
        /// Returns one entry per distinct combination of participant and role flags among link
        /// records whose timeline belongs to the course and starts between start and end. A
        /// participant with different flags on different dates therefore appears more than once.
        /// Expired contracts are kept only when the lower bound is open.
        /// </summary>
        public static List<DataRepresentationParticipantslist> dtMapDistinctTeilnehmerDatumBookingMaske(
          Guid guid,
          DateTime start,
          DateTime end,
          Session ses)
        {
            // DateTime.MinValue is below the smallest value SQL Server's datetime type accepts, so
            // an open lower bound is replaced by 1 January 1753 before it reaches the query.
            if (start == DateTime.MinValue)
                start = DateTime.Parse("01.01.1753");
            XPQuery<tblNMKurseTeilnehmer> xpQuery1 = new XPQuery<tblNMKurseTeilnehmer>(ses);
            XPQuery<tblTarifeTeilnehmer> xpQuery2 = new XPQuery<tblTarifeTeilnehmer>(ses);
            // The query is deferred. It runs once for the id list below and again when the loop
            // enumerates it.
            var array1 = xpQuery1.Where(c => c.RefIDtblKursTimeline.GuidKursID.GuidKursID == guid && c.RefIDtblKursTimeline.StartTime >= start && c.RefIDtblKursTimeline.StartTime <= end).Select(c => new {
            c.RefIDtblTeilnehmer,
            c.Teilnehmer,
            c.Teamleiter,
            c.Unentschlossen,
            c.WarteListe,
            c.Assistent,
            c.Nachholer,
            c.NachtraeglicheRechnungslegung
        }).Distinct();
            // The materialized participants feed the Contains filter of the next query.
            List<tblTeilnehmer> ids = (from c in array1 select c.RefIDtblTeilnehmer).ToList<tblTeilnehmer>();
            // For each of these participants, picks the highest link record ID across all
            // timelines of the course, with no date filter. IDNMTable may therefore point to a
            // record outside the requested range. Example: a participant with link records 120 (in
            // range) and 135 (later date) gets 135.
            var array2 = (from c in xpQuery1.Where(c => ids.Contains(c.RefIDtblTeilnehmer) && c.RefIDtblKursTimeline.GuidKursID.GuidKursID == guid).GroupBy(c => c.RefIDtblTeilnehmer.TNID)
                         select new
                         {
                             gu = c.Max(x => x.AutoIDNMKursTeilnehmer),
                             tn = c.Max(x => x.RefIDtblTeilnehmer.TNID)
                         }).ToList();
            IEnumerable<tblTarifeTeilnehmer> first;
            // After the replacement above, start equals the 1753 floor both when the caller passed
            // an open lower bound and when the caller passed that date itself. Only then are
            // expired contracts included.
            if (start == DateTime.MinValue || start == DateTime.Parse("01.01.1753"))
                first = xpQuery2.Where(c => c.GuidIDFromCourse.GuidKursID == guid);
            else
                first = xpQuery2.Where(c => c.GuidIDFromCourse.GuidKursID == guid && !c.Expired);
            List<DataRepresentationParticipantslist> representationParticipantslistList = new List<DataRepresentationParticipantslist>();
            System.Console.WriteLine("List Load before " + DateTime.Now.ToString("hh:mm:ss.fff"));
            using (var dev = array1.GetEnumerator())
            {
                while (dev.MoveNext())
                {
                    var tn = dev.Current;
                    try
                    {
                        System.Console.WriteLine("listload entries: " + DateTime.Now.ToString("hh:mm:ss.fff"));
                        // Runs one query per entry. No ordering is applied, so if the participant
                        // has several contracts in this course, the database decides which one
                        // comes first. The result is null when there is none.
                        tblTarifeTeilnehmer tarifeTeilnehmer = first.Where(c => c.RefToTeilnehmer.TNID == tn.RefIDtblTeilnehmer.TNID).FirstOrDefault();
                        List<DataRepresentationParticipantslist> representationParticipantslistList1 = representationParticipantslistList;
                        DataRepresentationParticipantslist representationParticipantslist = new DataRepresentationParticipantslist();
                        representationParticipantslist.GuidKursID = guid.ToString();
                        representationParticipantslist.Anrede = tn.RefIDtblTeilnehmer.Anrede;
                        representationParticipantslist.Nachname = tn.RefIDtblTeilnehmer.Nachname;
                        representationParticipantslist.Vorname = tn.RefIDtblTeilnehmer.Vorname;
                        representationParticipantslist.Teamleiter = tn.Teamleiter;
                        representationParticipantslist.SortNR = 0;
                        representationParticipantslist.WarteListe = tn.WarteListe;
                        representationParticipantslist.Teilnehmer = tn.Teilnehmer;
                        representationParticipantslist.Assistent = tn.Assistent;
                        representationParticipantslist.Unentschlossen = tn.Unentschlossen;
                        representationParticipantslist.TNID = tn.RefIDtblTeilnehmer.TNID;
                        // The same birthday value is written to both properties.
                        DateTime birthday = tn.RefIDtblTeilnehmer.Birthday;
                        representationParticipantslist.birthday = birthday;
                        representationParticipantslist.Birthday = birthday;
                        representationParticipantslist.globaleWarteliste = false;
                        representationParticipantslist.Nachholer = tn.Nachholer;
                        if (tarifeTeilnehmer != null)
                        {
                            representationParticipantslist.bestanden = tarifeTeilnehmer.passFailTest;
                            representationParticipantslist.CustomerLanguage = tarifeTeilnehmer.CustomerLanguage;
                            representationParticipantslist.Description = tarifeTeilnehmer.RefIDToTarif.Description;
                            representationParticipantslist.Buchungsvermerk = tarifeTeilnehmer.Buchungsvermerk;
                            // The confirmation flag is set when either the document or the
                            // registration has been generated.
                            if (tarifeTeilnehmer.documentGenerated || tarifeTeilnehmer.anmeldungGenerated)
                                representationParticipantslist.BestaetigungBrief = true;
                            else
                                representationParticipantslist.BestaetigungBrief = false;
                            // Team leaders do not receive the contract ID. For them, the property
                            // keeps whatever value the new object starts with.
                            if (!tn.Teamleiter)
                                representationParticipantslist.AutoIDNMTeilnehmerTarife = tarifeTeilnehmer.AutoIDNMTeilnehmerTarife;
                            representationParticipantslist.Kursgruppenbildung = tarifeTeilnehmer.KursGruppenBildung;
                            if (tarifeTeilnehmer.EWVInformation != null)
                            {
                                representationParticipantslist.ticketErzeugt = true;
                            }
                            else representationParticipantslist.ticketErzeugt = false;
                            if (tarifeTeilnehmer.Applicant != null)
                            {
                                representationParticipantslist.ApplicantName = tarifeTeilnehmer.Applicant.DisplayName;
                            }
                            representationParticipantslist.Contract = tarifeTeilnehmer;
                            // When the contract has a VerrechnungsID, that linked contract's
                            // tariff description replaces the one set above.
                            if (tarifeTeilnehmer.VerrechnungsID != null)
                            {
                                representationParticipantslist.Description = tarifeTeilnehmer.VerrechnungsID.RefIDToTarif.Description;
                            }
                        }
                        else
                        {
                            // Without a contract, the text and number fields get empty or zero
                            // values, and the language comes from the participant record instead.
                            representationParticipantslist.Description = string.Empty;
                            representationParticipantslist.Buchungsvermerk = string.Empty;
                            representationParticipantslist.BestaetigungBrief = false;
                            representationParticipantslist.AutoIDNMTeilnehmerTarife = 0;
                            representationParticipantslist.Kursgruppenbildung = 0;
                            representationParticipantslist.ticketErzeugt = false;
                            representationParticipantslist.CustomerLanguage = tn.RefIDtblTeilnehmer.CustomerLanguage;
                        }

                        // Reference is copied only when it is positive. Zero, negative values, a
                        // null participant or an exception while reading all give 0.
                        try
                        {
                            if (tn.RefIDtblTeilnehmer != null)
                            {
                                if (tn.RefIDtblTeilnehmer.Reference > 0) representationParticipantslist.Reference = tn.RefIDtblTeilnehmer.Reference; else
                                    representationParticipantslist.Reference = 0;
                            }
                            else
                            {
                                representationParticipantslist.Reference = 0;
                            }
                        }
                        catch
                        {
                            representationParticipantslist.Reference = 0;
                        }
                        // GroupIndex follows the same rule: only a positive value is copied,
                        // otherwise 0.
                        if (tn.RefIDtblTeilnehmer != null && tn.RefIDtblTeilnehmer.GroupIndex > 0)
                            representationParticipantslist.GroupIndex = tn.RefIDtblTeilnehmer.GroupIndex;
                        else
                        {
                            representationParticipantslist.GroupIndex = 0;
                             }
                        // array2 was built from the same participants, so a match is expected. If
                        // there is none, Max on an empty sequence throws, and the outer catch
                        // drops the entry.
                        int num = array2.Where(c => c.tn == tn.RefIDtblTeilnehmer.TNID).Select(c => c.gu).Max();
                        representationParticipantslist.IDNMTable = num;
                        representationParticipantslist.NachtraeglicheRechnungslegung = tn.NachtraeglicheRechnungslegung;
                        // Adding is the last step, so an exception anywhere above leaves the list
                        // without this entry.
                        representationParticipantslistList1.Add(representationParticipantslist);
                    }
                    catch
                    {
                    }
                }
            }
            return representationParticipantslistList;
        }

        /// <summary>
        /// Covers the whole course with the default session. Expired contracts stay excluded.
        /// </summary>
        public static DataTable dtMapDistinctTeilnehmerOhneTeamleiter(Guid guid) => procHelper.dtMapDistinctTeilnehmerOhneTeamleiterMitDatum(guid, DateTime.MinValue, DateTime.MaxValue, XpoDefault.Session);

        public static DataTable dtMapDistinctTeilnehmerOhneTeamleiter(
          Guid guid,
          Session ses)
        {
            // Same open date range, but on the caller's session.
            return procHelper.dtMapDistinctTeilnehmerOhneTeamleiterMitDatum(guid, DateTime.MinValue, DateTime.MaxValue, ses);
        }

        public static DataTable dtMapDistinctTeilnehmerOhneTeamleiterMitDatum(
          Guid guid,
          DateTime start,
          DateTime end)
        {
            // Uses the caller's range on the default session, without expired contracts.
            return procHelper.dtMapDistinctTeilnehmerOhneTeamleiterMitDatum(guid, start, end, XpoDefault.Session);
        }

        /// <summary>
        /// Builds a flat DataTable instead of display objects. Unlike the list builder, it selects
        /// link records by GuidIDKurs, requires the timeline to lie wholly inside the range, and
        /// keeps only rows flagged Teilnehmer or Nachholer. mitStornos decides whether expired
        /// contracts are used for Description and Buchungsvermerk.
        /// </summary>
        public static DataTable dtMapDistinctTeilnehmerOhneTeamleiterMitDatum(
          Guid guid,
          DateTime start,
          DateTime end,
          Session ses,
          bool mitStornos = false)
        {
            DataTable dataTable = new DataTable();
            // On a freshly created table this check always passes, so every call adds the full
            // column set.
            if (!dataTable.Columns.Contains("GuidKursID"))
            {
                dataTable.Columns.Add("GuidKursID", typeof(string));
                dataTable.Columns.Add("Anrede", typeof(string));
                dataTable.Columns.Add("Nachname", typeof(string));
                dataTable.Columns.Add("GroupIndex", typeof(string));
                dataTable.Columns.Add("Vorname", typeof(string));
                dataTable.Columns.Add("Teamleiter", typeof(bool));
                dataTable.Columns.Add("WarteListe", typeof(bool));
                dataTable.Columns.Add("Teilnehmer", typeof(bool));
                dataTable.Columns.Add("Assistent", typeof(bool));
                dataTable.Columns.Add("Nachholer", typeof(bool));
                dataTable.Columns.Add("Unentschlossen", typeof(bool));
                dataTable.Columns.Add("TNID", typeof(int));
                dataTable.Columns.Add("Description", typeof(string));
                dataTable.Columns.Add("Buchungsvermerk", typeof(string));
                dataTable.Columns.Add("Birthday", typeof(DateTime));
                dataTable.Columns.Add("Reference", typeof(string));
            }
            // Same lower-bound replacement as in the list builder. It keeps DateTime.MinValue out
            // of the SQL datetime range.
            if (start == DateTime.MinValue)
                start = DateTime.Parse("01.01.1753");
            XPQuery<tblNMKurseTeilnehmer> xpQuery1 = new XPQuery<tblNMKurseTeilnehmer>(ses);
            XPQuery<tblTarifeTeilnehmer> xpQuery2 = new XPQuery<tblTarifeTeilnehmer>(ses);
            // A timeline counts only if it starts at or after start and ends at or before end. A
            // session that overlaps a boundary is left out. Example: with end at 18:00, a session
            // ending at 18:30 on that day is excluded.
            var array = xpQuery1.Where(c => c.GuidIDKurs == guid && c.RefIDtblKursTimeline.StartTime >= start && c.RefIDtblKursTimeline.EndTime <= end && (c.Teilnehmer || c.Nachholer)).Select(c => new {
            c.RefIDtblTeilnehmer,
            c.Teilnehmer,
            c.Teamleiter,
            c.Unentschlossen,
            c.WarteListe,
            c.Assistent,
            c.Nachholer
        }).Distinct();
            // Expired (cancelled) tariffs are excluded unless mitStornos is set, even when the whole
            // course is requested.
            IEnumerable<tblTarifeTeilnehmer> first = xpQuery2.Where(c => c.GuidIDFromCourse.GuidKursID == guid && (mitStornos || !c.Expired));
            // Enumerating executes the distinct query. Each resulting entry becomes at most one
            // row.
            using (var dev = array.GetEnumerator())
            {
                while (dev.MoveNext())
                {
                    var tn = dev.Current;
                    try
                    {
                        System.Data.DataRow row = dataTable.NewRow();
                        // Runs one contract query per entry, with the same unordered
                        // FirstOrDefault choice as in the list builder.
                        tblTarifeTeilnehmer tarifeTeilnehmer = first.Where(c => c.RefToTeilnehmer.TNID == tn.RefIDtblTeilnehmer.TNID).FirstOrDefault();
                        row["GuidKursID"] = guid;
                        row["Anrede"] = tn.RefIDtblTeilnehmer.Anrede;
                        row["Nachname"] = tn.RefIDtblTeilnehmer.Nachname;
                        row["Vorname"] = tn.RefIDtblTeilnehmer.Vorname;
                        row["Teamleiter"] = tn.Teamleiter;
                        row["WarteListe"] = tn.WarteListe;
                        row["Nachholer"] = tn.Nachholer;
                        row["Teilnehmer"] = tn.Teilnehmer;
                        row["Assistent"] = tn.Assistent;
                        row["Unentschlossen"] = tn.Unentschlossen;
                        row["TNID"] = tn.RefIDtblTeilnehmer.TNID;
                        row["Birthday"] = tn.RefIDtblTeilnehmer.Birthday;
                        // Without a matching contract, both text columns get empty strings rather
                        // than DBNull.
                        if (tarifeTeilnehmer != null)
                        {
                            row["Description"] = tarifeTeilnehmer.RefIDToTarif.Description;
                            row["Buchungsvermerk"] = tarifeTeilnehmer.Buchungsvermerk;
                        }
                        else
                        {
                            row["Description"] = string.Empty;
                            row["Buchungsvermerk"] = string.Empty;
                        }
                        // Reference and GroupIndex are each read in their own guard, and a failing
                        // read stores 0 instead of dropping the row.
                        try
                        {
                            row["Reference"] = tn.RefIDtblTeilnehmer.Reference;
                        }
                        catch
                        {
                            row["Reference"] = 0;
                        }
                        try
                        {
                            row["GroupIndex"] = tn.RefIDtblTeilnehmer.GroupIndex;
                        }
                        catch
                        {
                            row["GroupIndex"] = 0;
                        }
                        // The row joins the table only after every field is set. If anything above
                        // throws, the row stays detached and the entry is missing from the result.
                        dataTable.Rows.Add(row);
                    }
                    catch
                    {
                    }
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Same as the date-range builder on the default session, but expired contracts are
        /// included.
        /// </summary>
        public static DataTable dtMapDistinctTeilnehmerOhneTeamleiterMitDatumMitStornos(
          Guid guid,
          DateTime start,
          DateTime end)
        {
            return procHelper.dtMapDistinctTeilnehmerOhneTeamleiterMitDatumMitStornos(guid, start, end, XpoDefault.Session);
        }

        public static DataTable dtMapDistinctTeilnehmerOhneTeamleiterMitDatumMitStornos(
          Guid guid,
          DateTime start,
          DateTime end,
          Session ses)
        {
            // Passes true for mitStornos, so expired contracts can supply Description and
            // Buchungsvermerk.
            return procHelper.dtMapDistinctTeilnehmerOhneTeamleiterMitDatum(guid, start, end, ses, true);
        }

        /// <summary>
        /// Number of the participant's running (not expired) contracts of the given tariff.
        /// </summary>
        public static int countgetValideTarifeDesTeilnehmers(int TNID, int AutoIDMitgliedschaft) => procHelper.countgetValideTarifeDesTeilnehmers(TNID, AutoIDMitgliedschaft, XpoDefault.Session);

        /// <summary>
        /// The Count is translated into a single query, and no contract objects are loaded. The
        /// result is 0 when nothing matches.
        /// </summary>
        public static int countgetValideTarifeDesTeilnehmers(int TNID, int AutoIDMitgliedschaft, Session session)
        {
            // Matches on the tariff's AutoIDMitgliedschaft rather than on the contract's own ID.
            // Every unexpired contract of the participant under that tariff is counted.
            return new XPQuery<tblTarifeTeilnehmer>(session).Count(c => c.RefToTeilnehmer.TNID == TNID && c.RefIDToTarif.AutoIDMitgliedschaft == AutoIDMitgliedschaft && !c.Expired);
        }
    }
}
