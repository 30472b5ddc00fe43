/*
 * Builds a scheduler-style DataTable of course dates for a set of participant IDs. It reads
 * participant-to-course links through an XPO query and flattens each link's course date, pool,
 * location and room data into one row. The partial static class also holds shared instances of
 * billing and recalculation data that any caller of the class reads and writes.
 */
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace K3Daten
{
    /// <summary>
    /// Zusatzhelferlein für die Collections/Listen von Tarifen/Teilnehmer und Anmeldungen reservieren
    /// </summary>
    public static partial class procHelper
    {
        /// <summary>
        /// Returns one row per matching tblNMKurseTeilnehmer record, not per course date. If two
        /// listed participants both link to the same date, that date appears twice, told apart only
        /// by RefIDtblTeilnehmer. An empty IDs list yields a table with all columns and no rows.
        /// </summary>
        public static DataTable dtMapqryTeilnehmerKalender(Session session, List<int> IDs)
        {
            DataTable dt = new DataTable();

            // The column names and types set here must match the keys filled per row below, since
            // writing to an unknown column name throws.
            if (dt.Columns.Contains("AutoIDKursDates") == false)
            {
                dt.Columns.Add("AutoIDKursDates", typeof(int));
                dt.Columns.Add("isFull", typeof(bool));
                dt.Columns.Add("KursIDReftblKursPool", typeof(int));
                dt.Columns.Add("KursOrtID", typeof(int));
                dt.Columns.Add("KursRaumID", typeof(int));
                dt.Columns.Add("notContinued", typeof(bool));
                dt.Columns.Add("StartTime", typeof(DateTime));
                dt.Columns.Add("EndTime", typeof(DateTime));
                dt.Columns.Add("Kursname", typeof(string));
                dt.Columns.Add("Kurskurz", typeof(string));
                dt.Columns.Add("DisplayedKursName", typeof(string));
                dt.Columns.Add("SchedulerMemo", typeof(string));
                dt.Columns.Add("RecurrenceStore", typeof(string));
                dt.Columns.Add("ReminderStore", typeof(string));
                dt.Columns.Add("AppType", typeof(int));
                dt.Columns.Add("Status", typeof(int));
                dt.Columns.Add("Label", typeof(int));
                dt.Columns.Add("GuidKursID", typeof(string));        //GUID! als String!?
                dt.Columns.Add("allDay", typeof(bool));
                dt.Columns.Add("DetaillierteInfos", typeof(string));
                dt.Columns.Add("Kursnummer", typeof(string));
                dt.Columns.Add("KursFarbe", typeof(int));
                dt.Columns.Add("KursGestrichen", typeof(bool));
                dt.Columns.Add("DateKursstreichung", typeof(DateTime));
                dt.Columns.Add("StreichungsGrund", typeof(string));
                dt.Columns.Add("Standortname", typeof(string));
                dt.Columns.Add("Raum", typeof(string));
                dt.Columns.Add("Location", typeof(string));
                dt.Columns.Add("RefIDtblTeilnehmer", typeof(int));
            }

            XPQuery<tblNMKurseTeilnehmer> tgl = new XPQuery<tblNMKurseTeilnehmer>(session);
            // Only links flagged as Teamleiter are kept. IDs.Contains acts as a membership filter,
            // so duplicate IDs in the list do not duplicate rows.
            foreach (var item in from c in tgl
                                 where IDs.Contains(c.RefIDtblTeilnehmer.TNID) && c.Teamleiter == true                                 
                                 select c)
            {
                // Each row reads RefIDtblKursTimeline and its pool, location and room references
                // directly. Any of these being null makes the row fill throw and aborts the whole
                // table.
                var dr = dt.NewRow();

                dr["AutoIDKursDates"] = item.RefIDtblKursTimeline.AutoIDKursDates;
                dr["isFull"] = item.RefIDtblKursTimeline.isFull;
                dr["KursIDReftblKursPool"] = item.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool;
                dr["KursOrtID"] = item.RefIDtblKursTimeline.KursOrtID.KursStandortID;
                dr["KursRaumID"] = item.RefIDtblKursTimeline.KursRaumID.IDtblStandortDetails;
                dr["notContinued"] = item.RefIDtblKursTimeline.notContinued;
                dr["StartTime"] = item.RefIDtblKursTimeline.StartTime;
                dr["EndTime"] = item.RefIDtblKursTimeline.EndTime;
                dr["Kursname"] = item.RefIDtblKursTimeline.Kursname;
                dr["Kurskurz"] = item.RefIDtblKursTimeline.Kurskurz;
                dr["DisplayedKursName"] = item.RefIDtblKursTimeline.DisplayedKursName;
                dr["SchedulerMemo"] = item.RefIDtblKursTimeline.SchedulerMemo;
                dr["RecurrenceStore"] = item.RefIDtblKursTimeline.RecurrenceStore;
                dr["ReminderStore"] = item.RefIDtblKursTimeline.ReminderStore;
                dr["AppType"] = item.RefIDtblKursTimeline.AppType;
                dr["Status"] = item.RefIDtblKursTimeline.Status;
                dr["Label"] = item.RefIDtblKursTimeline.Label;
                dr["GuidKursID"] = item.RefIDtblKursTimeline.GuidKursID;
                dr["allDay"] = item.RefIDtblKursTimeline.allDay;
                dr["DetaillierteInfos"] = item.RefIDtblKursTimeline.DetaillierteInfos;
                dr["Kursnummer"] = item.RefIDtblKursTimeline.Kursnummer;
                dr["KursFarbe"] = item.RefIDtblKursTimeline.KursFarbe;
                dr["KursGestrichen"] = item.RefIDtblKursTimeline.KursGestrichen;
                dr["DateKursstreichung"] = item.RefIDtblKursTimeline.DateKursstreichung;
                dr["StreichungsGrund"] = item.RefIDtblKursTimeline.StreichungsGrund;
                // Standortname, Raum and Location all come from the room record (KursRaumID), not
                // from the location record referenced by KursOrtID.
                dr["Standortname"] = item.RefIDtblKursTimeline.KursRaumID.KursortDescription;
                dr["Raum"] = item.RefIDtblKursTimeline.KursRaumID.Raum;
                dr["Location"] = item.RefIDtblKursTimeline.KursRaumID.DisplayName;
                // Records which requested participant produced the row. For example, IDs {5, 9}
                // with both linked as team leader to one date give two rows carrying 5 and 9.
                dr["RefIDtblTeilnehmer"] = item.RefIDtblTeilnehmer.TNID;
                
                dt.Rows.Add(dr);

            }
            return dt;
        }
        /// <summary>
        /// Being static, this instance and those below are shared application-wide for as long as
        /// the class is loaded, so every caller sees the same contents.
        /// </summary>
        public static CNachberechnungsDaten nachberechnungen = new CNachberechnungsDaten();
        /// <summary>
        /// Bei Teilnehmern, welche nachberechnet werden , um Deren Teamleiter zu zahlen bzw zu belasten
        /// </summary>
        public static CNachberechnungsDaten nachberechnungenGebietsleiter = new CNachberechnungsDaten();
        public static CNachberechnungsDaten regulaereAbrechnung = new CNachberechnungsDaten();
        /// <summary>
        /// Single shared container of per-appointment billing data for the participants, alongside
        /// the three recalculation and regular-billing containers above.
        /// </summary>
        public static CAbrechnungsdatenJeTermin alleAbrechnungstermineDerTeilnehmer = new CAbrechnungsdatenJeTermin();
    }
}
