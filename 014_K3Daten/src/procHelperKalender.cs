/*
 * Builds DataTables of course dates for a calendar view from XPO data. Each table is built from
 * tblNMKurseTeilnehmer rows that are marked as team lead and belong to one participant ID or to
 * any ID in a list. Every match becomes one row that copies the fields of the linked course
 * timeline record, the room and location details, and the participant ID. The two overloads differ
 * only in their filter, while the column schema and the row mapping are written out twice. A
 * change to columns or mapping must be made in both to keep the tables identical. No state is
 * shared between calls, and each call returns a new table.
 */
namespace K3Daten
{
    using DevExpress.Xpo;
    using K3Daten;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web.UI;

    public static class procHelperKalender
    {
        /// <summary>
        /// Single-participant overload. Only rows where the participant is flagged as Teamleiter
        /// for the linked course date are returned.
        /// </summary>
        public static System.Data.DataTable dtMapqryTeilnehmerKalender(Session session, int ID)
        {
            DataTable dt_kurse = new System.Data.DataTable();

            //Spalten vorher berücksichtigen:
            if (!dt_kurse.Columns.Contains("AutoIDKursDates"))
            {
                // Values assigned later must convert to these column types, or DataRow raises an
                // exception when the value is set.
                dt_kurse.Columns.Add("AutoIDKursDates", typeof(int));
                dt_kurse.Columns.Add("isFull", typeof(bool));
                dt_kurse.Columns.Add("KursIDReftblKursPool", typeof(int));
                dt_kurse.Columns.Add("KursOrtID", typeof(int));
                dt_kurse.Columns.Add("KursRaumID", typeof(int));
                dt_kurse.Columns.Add("notContinued", typeof(bool));
                dt_kurse.Columns.Add("StartTime", typeof(DateTime));
                dt_kurse.Columns.Add("EndTime", typeof(DateTime));
                dt_kurse.Columns.Add("Kursname", typeof(string));
                dt_kurse.Columns.Add("Kurskurz", typeof(string));
                dt_kurse.Columns.Add("DisplayedKursName", typeof(string));
                dt_kurse.Columns.Add("SchedulerMemo", typeof(string));
                dt_kurse.Columns.Add("RecurrenceStore", typeof(string));
                dt_kurse.Columns.Add("ReminderStore", typeof(string));
                dt_kurse.Columns.Add("AppType", typeof(int));
                dt_kurse.Columns.Add("Status", typeof(int));
                dt_kurse.Columns.Add("Label", typeof(int));
                dt_kurse.Columns.Add("GuidKursID", typeof(string));
                dt_kurse.Columns.Add("allDay", typeof(bool));
                dt_kurse.Columns.Add("DetaillierteInfos", typeof(string));
                dt_kurse.Columns.Add("Kursnummer", typeof(string));
                dt_kurse.Columns.Add("KursFarbe", typeof(int));
                dt_kurse.Columns.Add("KursGestrichen", typeof(bool));
                // This strike date is copied as is from the timeline record, next to the
                // KursGestrichen flag and StreichungsGrund.
                dt_kurse.Columns.Add("DateKursstreichung", typeof(DateTime));
                dt_kurse.Columns.Add("StreichungsGrund", typeof(string));
                dt_kurse.Columns.Add("Standortname", typeof(string));
                dt_kurse.Columns.Add("Raum", typeof(string));
                dt_kurse.Columns.Add("Location", typeof(string));
                dt_kurse.Columns.Add("RefIDtblTeilnehmer", typeof(int));
            }

            // XPQuery turns the LINQ expression into a query against the session's data store. The
            // query runs when the foreach below enumerates it, not at this line.
            XPQuery<tblNMKurseTeilnehmer> qryTeilnehmer = new XPQuery<tblNMKurseTeilnehmer>(session);
            var data_lstKurseteilnehmer = from x in qryTeilnehmer
                                          where x.RefIDtblTeilnehmer.TNID == ID &&
                                            x.Teamleiter == true
                                          select x;
            // Each match adds exactly one row. Every value is read through the
            // RefIDtblKursTimeline reference chain, so a match needs a linked timeline, course
            // pool, location and room. Otherwise dereferencing the chain throws a
            // NullReferenceException.
            foreach (var item in data_lstKurseteilnehmer)
            {
                var newrow = dt_kurse.NewRow();
                newrow["AutoIDKursDates"] = item.RefIDtblKursTimeline.AutoIDKursDates;
                newrow["isFull"] = item.RefIDtblKursTimeline.isFull;
                // Only the key values of the referenced pool, location and room objects are
                // stored, which keeps the table flat for binding.
                newrow["KursIDReftblKursPool"] = item.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool;
                newrow["KursOrtID"] = item.RefIDtblKursTimeline.KursOrtID.KursStandortID;
                newrow["KursRaumID"] = item.RefIDtblKursTimeline.KursRaumID.IDtblStandortDetails;
                newrow["notContinued"] = item.RefIDtblKursTimeline.notContinued;
                newrow["StartTime"] = item.RefIDtblKursTimeline.StartTime;
                newrow["EndTime"] = item.RefIDtblKursTimeline.EndTime;
                newrow["Kursname"] = item.RefIDtblKursTimeline.Kursname;
                newrow["Kurskurz"] = item.RefIDtblKursTimeline.Kurskurz;
                newrow["DisplayedKursName"] = item.RefIDtblKursTimeline.DisplayedKursName;
                newrow["SchedulerMemo"] = item.RefIDtblKursTimeline.SchedulerMemo;
                newrow["RecurrenceStore"] = item.RefIDtblKursTimeline.RecurrenceStore;
                newrow["ReminderStore"] = item.RefIDtblKursTimeline.ReminderStore;
                newrow["AppType"] = item.RefIDtblKursTimeline.AppType;
                newrow["Status"] = item.RefIDtblKursTimeline.Status;
                newrow["Label"] = item.RefIDtblKursTimeline.Label;
                newrow["GuidKursID"] = item.RefIDtblKursTimeline.GuidKursID;
                newrow["allDay"] = item.RefIDtblKursTimeline.allDay;
                newrow["DetaillierteInfos"] = item.RefIDtblKursTimeline.DetaillierteInfos;
                newrow["Kursnummer"] = item.RefIDtblKursTimeline.Kursnummer;
                newrow["KursFarbe"] = item.RefIDtblKursTimeline.KursFarbe;
                newrow["KursGestrichen"] = item.RefIDtblKursTimeline.KursGestrichen;
                newrow["DateKursstreichung"] = item.RefIDtblKursTimeline.DateKursstreichung;
                newrow["StreichungsGrund"] = item.RefIDtblKursTimeline.StreichungsGrund;
                // Standortname, Raum and Location all come from the room record in KursRaumID, not
                // from the KursOrtID location record.
                newrow["Standortname"] = item.RefIDtblKursTimeline.KursRaumID.KursortDescription;
                newrow["Raum"] = item.RefIDtblKursTimeline.KursRaumID.Raum;
                newrow["Location"] = item.RefIDtblKursTimeline.KursRaumID.DisplayName;
                // The participant key is stored on each row so that rows can be told apart when
                // several participants are merged, as in the list overload.
                newrow["RefIDtblTeilnehmer"] = item.RefIDtblTeilnehmer.TNID;
                dt_kurse.Rows.Add(newrow);
            }
            return dt_kurse;
        }

        /// <summary>
        /// List overload. The schema and mapping are the same as the single-ID version; only the
        /// filter accepts many participant IDs.
        /// </summary>
        public static System.Data.DataTable dtMapqryTeilnehmerKalender(Session session, List<int> IDs)
        {
            DataTable dt_kurse = new System.Data.DataTable();

            //Spalten vorher berücksichtigen:
            if (!dt_kurse.Columns.Contains("AutoIDKursDates"))
            {
                dt_kurse.Columns.Add("AutoIDKursDates", typeof(int));
                dt_kurse.Columns.Add("isFull", typeof(bool));
                dt_kurse.Columns.Add("KursIDReftblKursPool", typeof(int));
                dt_kurse.Columns.Add("KursOrtID", typeof(int));
                dt_kurse.Columns.Add("KursRaumID", typeof(int));
                dt_kurse.Columns.Add("notContinued", typeof(bool));
                dt_kurse.Columns.Add("StartTime", typeof(DateTime));
                dt_kurse.Columns.Add("EndTime", typeof(DateTime));
                dt_kurse.Columns.Add("Kursname", typeof(string));
                dt_kurse.Columns.Add("Kurskurz", typeof(string));
                dt_kurse.Columns.Add("DisplayedKursName", typeof(string));
                dt_kurse.Columns.Add("SchedulerMemo", typeof(string));
                dt_kurse.Columns.Add("RecurrenceStore", typeof(string));
                dt_kurse.Columns.Add("ReminderStore", typeof(string));
                dt_kurse.Columns.Add("AppType", typeof(int));
                dt_kurse.Columns.Add("Status", typeof(int));
                dt_kurse.Columns.Add("Label", typeof(int));
                dt_kurse.Columns.Add("GuidKursID", typeof(string));
                dt_kurse.Columns.Add("allDay", typeof(bool));
                dt_kurse.Columns.Add("DetaillierteInfos", typeof(string));
                dt_kurse.Columns.Add("Kursnummer", typeof(string));
                dt_kurse.Columns.Add("KursFarbe", typeof(int));
                dt_kurse.Columns.Add("KursGestrichen", typeof(bool));
                dt_kurse.Columns.Add("DateKursstreichung", typeof(DateTime));
                dt_kurse.Columns.Add("StreichungsGrund", typeof(string));
                dt_kurse.Columns.Add("Standortname", typeof(string));
                dt_kurse.Columns.Add("Raum", typeof(string));
                dt_kurse.Columns.Add("Location", typeof(string));
                dt_kurse.Columns.Add("RefIDtblTeilnehmer", typeof(int));
            }

            XPQuery<tblNMKurseTeilnehmer> qryTeilnehmer = new XPQuery<tblNMKurseTeilnehmer>(session);
            var data_lstKurseteilnehmer = from x in qryTeilnehmer
                                          where IDs.Contains(x.RefIDtblTeilnehmer.TNID) &&
                                            x.Teamleiter == true
                                          select x;
            // The rows follow the order in which the query returns matches. No sorting is applied,
            // so rows for different participants may be interleaved.
            foreach (var item in data_lstKurseteilnehmer)
            {
                var newrow = dt_kurse.NewRow();
                newrow["AutoIDKursDates"] = item.RefIDtblKursTimeline.AutoIDKursDates;
                newrow["isFull"] = item.RefIDtblKursTimeline.isFull;
                newrow["KursIDReftblKursPool"] = item.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool;
                newrow["KursOrtID"] = item.RefIDtblKursTimeline.KursOrtID.KursStandortID;
                newrow["KursRaumID"] = item.RefIDtblKursTimeline.KursRaumID.IDtblStandortDetails;
                newrow["notContinued"] = item.RefIDtblKursTimeline.notContinued;
                newrow["StartTime"] = item.RefIDtblKursTimeline.StartTime;
                newrow["EndTime"] = item.RefIDtblKursTimeline.EndTime;
                newrow["Kursname"] = item.RefIDtblKursTimeline.Kursname;
                newrow["Kurskurz"] = item.RefIDtblKursTimeline.Kurskurz;
                newrow["DisplayedKursName"] = item.RefIDtblKursTimeline.DisplayedKursName;
                newrow["SchedulerMemo"] = item.RefIDtblKursTimeline.SchedulerMemo;
                newrow["RecurrenceStore"] = item.RefIDtblKursTimeline.RecurrenceStore;
                newrow["ReminderStore"] = item.RefIDtblKursTimeline.ReminderStore;
                newrow["AppType"] = item.RefIDtblKursTimeline.AppType;
                newrow["Status"] = item.RefIDtblKursTimeline.Status;
                newrow["Label"] = item.RefIDtblKursTimeline.Label;
                newrow["GuidKursID"] = item.RefIDtblKursTimeline.GuidKursID;
                newrow["allDay"] = item.RefIDtblKursTimeline.allDay;
                newrow["DetaillierteInfos"] = item.RefIDtblKursTimeline.DetaillierteInfos;
                newrow["Kursnummer"] = item.RefIDtblKursTimeline.Kursnummer;
                newrow["KursFarbe"] = item.RefIDtblKursTimeline.KursFarbe;
                newrow["KursGestrichen"] = item.RefIDtblKursTimeline.KursGestrichen;
                newrow["DateKursstreichung"] = item.RefIDtblKursTimeline.DateKursstreichung;
                newrow["StreichungsGrund"] = item.RefIDtblKursTimeline.StreichungsGrund;
                newrow["Standortname"] = item.RefIDtblKursTimeline.KursRaumID.KursortDescription;
                newrow["Raum"] = item.RefIDtblKursTimeline.KursRaumID.Raum;
                newrow["Location"] = item.RefIDtblKursTimeline.KursRaumID.DisplayName;
                // The participant key sits next to the course data, so the caller can group or
                // filter the combined table by participant.
                newrow["RefIDtblTeilnehmer"] = item.RefIDtblTeilnehmer.TNID;
                dt_kurse.Rows.Add(newrow);
            }
            // The caller receives a table that always has all the columns, even when no row
            // matched.
            return dt_kurse;
        }

    }
}
