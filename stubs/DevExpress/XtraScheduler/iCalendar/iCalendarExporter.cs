// Stand-in for DevExpress.XtraScheduler.iCalendar (writes appointments as iCalendar text, RFC 5545), written from this repo's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DevExpress.XtraScheduler.VCalendar;

namespace DevExpress.XtraScheduler.iCalendar
{
    public delegate void AppointmentExportingEventHandler(object sender, AppointmentExportingEventArgs e);

    public class AppointmentExportingEventArgs : CancelEventArgs
    {
        public AppointmentExportingEventArgs(Appointment appointment, VEvent vEvent) { Appointment = appointment; VEvent = vEvent; }
        public Appointment Appointment { get; }
        public VEvent VEvent { get; }
    }

    /// <summary>One VEVENT: the appointment's properties and any extension properties added while exporting.</summary>
    public class VEvent
    {
        internal VEvent(Appointment appointment) { Appointment = appointment; }
        internal Appointment Appointment { get; }
        public List<VEventExtension> Extensions { get; } = new List<VEventExtension>();
    }

    public class iCalendarExporter
    {
        private readonly SchedulerStorage storage;
        private readonly IEnumerable<Appointment> appointments;

        public iCalendarExporter(SchedulerStorage storage, AppointmentBaseCollection appointments)
        {
            this.storage = storage;
            this.appointments = appointments;
        }

        public string ProductIdentifier { get; set; } = "-//K3//Scheduler//DE";

        public event AppointmentExportingEventHandler AppointmentExporting;

        /// <summary>Writes one VCALENDAR with a VEVENT per appointment (UTF-8); the stream stays open.</summary>
        public void Export(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            Line(sb, "BEGIN:VCALENDAR");
            Line(sb, "VERSION:2.0");
            Line(sb, "PRODID:" + ProductIdentifier);
            Line(sb, "CALSCALE:GREGORIAN");
            Line(sb, "METHOD:PUBLISH");
            string stamp = DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);
            foreach (Appointment apt in appointments)
            {
                VEvent vEvent = new VEvent(apt);
                AppointmentExportingEventArgs args = new AppointmentExportingEventArgs(apt, vEvent);
                AppointmentExporting?.Invoke(this, args);
                if (args.Cancel) continue;
                // This stub writes only the UID, stamp, start, end, summary, description, location
                // and extensions of each event. Recurrence rules are never written, unlike
                // DevExpress, which exports recurring appointments with their rules.
                Line(sb, "BEGIN:VEVENT");
                Line(sb, "UID:" + Uid(apt));
                Line(sb, "DTSTAMP:" + stamp);
                if (apt.AllDay)
                {
                    Line(sb, "DTSTART;VALUE=DATE:" + apt.Start.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                    Line(sb, "DTEND;VALUE=DATE:" + (apt.End.Date > apt.Start.Date ? apt.End : apt.Start.AddDays(1)).ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                }
                else
                {
                    Line(sb, "DTSTART:" + Utc(apt.Start));
                    Line(sb, "DTEND:" + Utc(apt.End));
                }
                if (!string.IsNullOrEmpty(apt.Subject)) Line(sb, "SUMMARY:" + Escape(apt.Subject));
                if (!string.IsNullOrEmpty(apt.Description)) Line(sb, "DESCRIPTION:" + Escape(apt.Description));
                if (!string.IsNullOrEmpty(apt.Location)) Line(sb, "LOCATION:" + Escape(apt.Location));
                foreach (VEventExtension ext in vEvent.Extensions)
                {
                    StringBuilder prop = new StringBuilder(Name(ext.Name));
                    foreach (VCalendarParameter p in ext.Parameters)
                        prop.Append(';').Append(Name(p.Name)).Append('=').Append(ParamValue(p.Value));
                    Line(sb, prop.Append(':').Append(Escape(ext.Value)).ToString());
                }
                Line(sb, "END:VEVENT");
            }
            Line(sb, "END:VCALENDAR");
            byte[] bytes = new UTF8Encoding(false).GetBytes(sb.ToString());
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        private string Uid(Appointment apt)
        {
            string source = ProductIdentifier + "|" + (apt.Id ?? apt.Start.Ticks + "|" + apt.Subject);
            using (MD5 md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(source))).ToString();
        }

        private static string Utc(DateTime time) =>
            (time.Kind == DateTimeKind.Utc ? time : DateTime.SpecifyKind(time, DateTimeKind.Local).ToUniversalTime()).ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);

        private static string Escape(string text) =>
            (text ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");

        /// <summary>Property and parameter names are letters, digits and dashes, in capitals.</summary>
        private static string Name(string name) => new string((name ?? "X").Where(c => c < 128 && (char.IsLetterOrDigit(c) || c == '-')).ToArray()).ToUpperInvariant();

        private static string ParamValue(string value)
        {
            string v = (value ?? "").Replace("\"", "'").Replace("\r", " ").Replace("\n", " ");
            return v.IndexOfAny(new[] { ';', ':', ',' }) >= 0 || v.Contains(' ') ? "\"" + v + "\"" : v;
        }

        /// <summary>Lines longer than 75 octets are folded: CRLF and a space before each further piece.</summary>
        private static void Line(StringBuilder sb, string line)
        {
            int octets = 0;
            foreach (char c in line)
            {
                int size = Encoding.UTF8.GetByteCount(c.ToString());
                if (char.IsLowSurrogate(c)) size = 0;
                if (octets + size > 75) { sb.Append("\r\n "); octets = 1; }
                sb.Append(c);
                octets += char.IsHighSurrogate(c) ? 4 : size;
            }
            sb.Append("\r\n");
        }
    }
}
