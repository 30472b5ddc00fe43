// Stand-in for DevExpress.XtraScheduler.VCalendar (extension properties of exported events), written from this repo's callers.
using System;
using System.Collections.Generic;
using DevExpress.XtraScheduler.iCalendar;

namespace DevExpress.XtraScheduler.VCalendar
{
    public class VCalendarParameter
    {
        public VCalendarParameter(string name, string value) { Name = name; Value = value; }
        public string Name { get; }
        public string Value { get; }
    }

    /// <summary>An extra property of an event: name, value and parameters.</summary>
    public class VEventExtension
    {
        public VEventExtension(string name, string value) { Name = name; Value = value; }
        public string Name { get; }
        public string Value { get; }
        public List<VCalendarParameter> Parameters { get; } = new List<VCalendarParameter>();
    }

    public class VCalendarAppointmentExportingEventArgs : EventArgs
    {
        public VCalendarAppointmentExportingEventArgs(Appointment appointment, VEvent vEvent) { Appointment = appointment; VEvent = vEvent; }
        public Appointment Appointment { get; }
        public VEvent VEvent { get; }
    }
}
