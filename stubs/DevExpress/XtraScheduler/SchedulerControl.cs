// Stand-in for DevExpress.XtraScheduler.SchedulerControl (the calendar view): a new appointment is asked for through EditAppointmentFormShowing, which the hosting module handles; written from this repo's callers.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    public class AppointmentFormEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public delegate void AppointmentFormEventHandler(object sender, AppointmentFormEventArgs e);

    public class SchedulerControl : Control
    {
        public event AppointmentFormEventHandler EditAppointmentFormShowing;

        /// <summary>Asks for a new appointment: the form that edits it is the handler's.</summary>
        public void CreateNewAppointment()
        {
            EditAppointmentFormShowing?.Invoke(this, new AppointmentFormEventArgs());
        }
    }
}
