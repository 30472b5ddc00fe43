// Stand-in for DevExpress.XtraScheduler.SchedulerControl (the appointments of its storage as a list by date; an appointment to create or edit is handed to the program's form), written from this repo's callers.
using System;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    public delegate void AppointmentFormEventHandler(object sender, AppointmentFormEventArgs e);

    public class AppointmentFormEventArgs : EventArgs
    {
        public AppointmentFormEventArgs(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; }
        /// <summary>Set by a handler that showed its own form.</summary>
        public bool Handled { get; set; }
    }

    /// <summary>
    /// Lists the appointments of Storage by start; a double-click on one, or CreateNewAppointment, raises
    /// EditAppointmentFormShowing with that appointment (a new one takes the next full hour for one hour).
    /// </summary>
    public class SchedulerControl : DataGridView
    {
        private SchedulerStorage storage;

        public SchedulerControl()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            BackgroundColor = System.Drawing.SystemColors.Window;
            Columns.Add("Datum", "Datum");
            Columns.Add("Beginn", "Beginn");
            Columns.Add("Ende", "Ende");
            Columns.Add("Betreff", "Betreff");
            Columns.Add("Beschreibung", "Beschreibung");
        }

        public SchedulerStorage Storage { get => storage; set { storage = value; RefreshData(); } }

        public event AppointmentFormEventHandler EditAppointmentFormShowing;

        /// <summary>Reads the appointments of the storage again.</summary>
        public void RefreshData()
        {
            Rows.Clear();
            if (storage == null) return;
            foreach (Appointment appointment in storage.Appointments.Items.OrderBy(a => a.Start))
            {
                int row = Rows.Add(appointment.Start.ToShortDateString(), appointment.Start.ToShortTimeString(), appointment.End.ToShortTimeString(),
                    appointment.Subject, appointment.Description);
                Rows[row].Tag = appointment;
            }
        }

        public void CreateNewAppointment()
        {
            DateTime start = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
            ShowEditAppointmentForm(new Appointment(start, start.AddHours(1)));
        }

        private void ShowEditAppointmentForm(Appointment appointment)
        {
            EditAppointmentFormShowing?.Invoke(this, new AppointmentFormEventArgs(appointment));
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            if (e.RowIndex >= 0 && Rows[e.RowIndex].Tag is Appointment appointment) ShowEditAppointmentForm(appointment);
        }
    }
}
