/*
 * Lists project appointments in a DevExpress scheduler whose storage reads ProjectsAppointment
 * properties through field mappings. LoadCalenderData refills the storage. It runs when the
 * observer store tells this control of changes and after each save; the constructor registers the
 * control but does not load anything. Creating or double-clicking an appointment replaces the
 * scheduler's own edit form with EditAppointment. After the dialog returns OK, the object is saved
 * and the whole list is read again. New appointments are created in the session of the internal
 * course's main entry, so all objects they reference come from that one session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using K3Daten;
using k3Projects;

namespace k3ProjectMails
{
    /// <summary>
    /// The "Kalender" tile of the main window: the project appointments (ProjectsAppointment) of the internal
    /// appointments' course (MainProps.GuidInternalCourses) by date. A new appointment
    /// (schedulerControl1.CreateNewAppointment) belongs to DataHelper.SelectedProject, or with
    /// DataHelper.UseInternalSchedulerData to the internal project; it and a double-clicked appointment are
    /// edited in a small form and saved.
    /// </summary>
    public class Calendar : XtraUserControl, IObserver
    {
        /// <summary>
        /// User-facing texts of the edit dialog and its end-before-start message.
        /// </summary>
        private static string TLS_Termin = "Termin";
        private static string TLS_Betreff = "Betreff";
        private static string TLS_Beginn = "Beginn";
        private static string TLS_Ende = "Ende";
        private static string TLS_Speichern = "Speichern";
        private static string TLS_Abbrechen = "Abbrechen";
        private static string TLS_EndeVorBeginn = "Das Ende des Termins liegt vor seinem Beginn.";

        public SchedulerControl schedulerControl1;
        private SchedulerStorage schedulerStorage1;

        public Calendar()
        {
            InitializeComponent();
            // the main window's change observer tells this screen of new appointments
            ObserverPatternStore.CalendarUserControl = this;
        }

        /// <summary>
        /// The scheduler reads start, end, subject and description from these ProjectsAppointment
        /// properties. The "This" custom field is how the edit handler gets back to the underlying
        /// object. A slot with no ProjectsAppointment behind it is treated as new.
        /// </summary>
        private void InitializeComponent()
        {
            schedulerStorage1 = new SchedulerStorage();
            schedulerStorage1.Appointments.Mappings.Start = "StartTime";
            schedulerStorage1.Appointments.Mappings.End = "EndTime";
            schedulerStorage1.Appointments.Mappings.Subject = "Headline";
            schedulerStorage1.Appointments.Mappings.Description = "DescriptionPlainText";
            schedulerStorage1.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("This", "This"));
            schedulerControl1 = new SchedulerControl { Name = "schedulerControl1", Dock = DockStyle.Fill };
            schedulerControl1.Storage = schedulerStorage1;
            schedulerControl1.EditAppointmentFormShowing += schedulerControl1_EditAppointmentFormShowing;
            Controls.Add(schedulerControl1);
            Name = "Calendar";
            Text = "Kalender";
        }

        /// <summary>
        /// Reads the appointments of the internal appointments' course again (the course is made on first use).
        /// </summary>
        public void LoadCalenderData()
        {
            // A missing GuidInternalCourses is looked up as an empty string. If no main entry is
            // found, the reload is skipped, but the appointments are still refreshed below.
            tblKursTimelineMainEntry main = dbLookUp.getMaintimelineByGuid(MITETOR.classes.publicProperties.Instance().PropertiesClass.GuidInternalCourses ?? string.Empty);
            if (main != null)
                main.ProjectDates.Reload();
            IEnumerable<ProjectsAppointment> appointments = DataHelper.refreshAppointmentsProjects(this);
            // A null result binds an empty list. Appointments flagged IsDeleted are dropped here
            // rather than in the query.
            schedulerStorage1.Appointments.DataSource = appointments == null ? new List<ProjectsAppointment>() : appointments.Where(x => !x.IsDeleted).ToList();
            schedulerControl1.RefreshData();
            // The loaded flag is set only after the storage has been rebound and refreshed.
            ProjectTransferInformations.CalenderModuleIsLoaded = true;
        }

        public void UpdateObserver(ISubject subject)
        {
            LoadCalenderData();
        }

        private void schedulerControl1_EditAppointmentFormShowing(object sender, AppointmentFormEventArgs e)
        {
            // Marking the event handled stops the scheduler from showing its built-in form, even
            // when this handler returns early.
            e.Handled = true;
            ProjectsAppointment appointment = e.Appointment.CustomFields["This"] as ProjectsAppointment;
            bool isNew = appointment == null;
            tblKursTimelineMainEntry main = null;
            if (isNew)
            {
                string guid = MITETOR.classes.publicProperties.Instance().PropertiesClass.GuidInternalCourses;
                main = dbLookUp.getMaintimelineByGuid(guid ?? string.Empty);
                // Without the internal course's main entry, no appointment can be created, so the
                // handler returns without showing a dialog.
                if (main == null) return;
                // The object is created in main.Session, and every object assigned to it below is
                // fetched from that same session, because XPO references must not cross sessions.
                appointment = new ProjectsAppointment(main.Session)
                {
                    Type = ProjectBaseTemplate.baseTemplateType.ProjectsAppointment,
                    StartTime = e.Appointment.Start,
                    EndTime = e.Appointment.End,
                    CreationDate = DateTime.Now,
                    Creator = Datenbank.Login.frm_login.Instance().User,
                };
                // The selected project wins unless the internal scheduler mode is on or nothing is
                // selected. Otherwise the appointment goes to the project whose key is the
                // internal course GUID.
                if (!DataHelper.UseInternalSchedulerData && DataHelper.SelectedProject != null)
                    appointment.BaseProject = main.Session.GetObjectByKey<Projects>(DataHelper.SelectedProject.ProjectID);
                else
                    appointment.BaseProject = main.Session.GetObjectByKey<Projects>(Guid.Parse(guid));
                if (DataHelper.UseSelecteBaseTemplateAsParent && DataHelper.SelectedBaseTemplate != null)
                    appointment.ReferenceToParent = main.Session.GetObjectByKey<ProjectBaseTemplate>(DataHelper.SelectedBaseTemplate.BaseID);
                if (appointment.BaseProject != null)
                    appointment.RunningNumber = appointment.BaseProject.ProjectItems.Select(x => x.RunningNumber).DefaultIfEmpty(0).Max() + 1;
            }

            // On cancel, a new appointment is left unsaved. An existing one is unchanged, because
            // the dialog writes to it only on a valid save.
            if (EditAppointment(appointment) != DialogResult.OK)
                return;
            // The course link is set only for new appointments, and only after the user confirms.
            if (isNew)
                appointment.GuidKursID = main;
            appointment.Save();
            // Reading everything again rebinds the storage so the saved appointment appears with
            // its new values.
            LoadCalenderData();
        }

        /// <summary>
        /// The form of one appointment: subject, start and end; an end before the start is refused.
        /// </summary>
        private DialogResult EditAppointment(ProjectsAppointment appointment)
        {
            // The controls are placed by fixed coordinates. The using block disposes the form once
            // ShowDialog has returned its result.
            using (XtraForm form = new XtraForm { Text = TLS_Termin, Width = 420, Height = 190, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                TextEdit txtHeadline = new TextEdit { Name = "txtHeadline", EditValue = appointment.Headline, Left = 100, Top = 12, Width = 290 };
                DateEdit dateStart = new DateEdit { Name = "dateStart", Left = 100, Top = 44, Width = 180 };
                dateStart.Properties.Mask.EditMask = "dd.MM.yyyy HH:mm";
                dateStart.EditValue = appointment.StartTime;
                DateEdit dateEnd = new DateEdit { Name = "dateEnd", Left = 100, Top = 76, Width = 180 };
                dateEnd.Properties.Mask.EditMask = "dd.MM.yyyy HH:mm";
                dateEnd.EditValue = appointment.EndTime;
                SimpleButton btnSpeichern = new SimpleButton { Name = "btnSpeichern", Text = TLS_Speichern, Left = 210, Top = 112, Width = 85 };
                SimpleButton btnAbbrechen = new SimpleButton { Name = "btnAbbrechen", Text = TLS_Abbrechen, Left = 305, Top = 112, Width = 85, DialogResult = DialogResult.Cancel };
                btnSpeichern.Click += (s, e) =>
                {
                    // An end before the start keeps the dialog open and writes nothing. For
                    // example, start 14:00 and end 13:30 on the same day are refused, while equal
                    // times are accepted.
                    if (dateEnd.DateTime < dateStart.DateTime)
                    {
                        XtraMessageBox.Show(form, TLS_EndeVorBeginn);
                        return;
                    }
                    // Convert.ToString turns an empty editor value into an empty string, so
                    // Headline is never set to null here.
                    appointment.Headline = Convert.ToString(txtHeadline.EditValue);
                    appointment.StartTime = dateStart.DateTime;
                    appointment.EndTime = dateEnd.DateTime;
                    form.DialogResult = DialogResult.OK;
                };
                form.Controls.AddRange(new Control[]
                {
                    new LabelControl { Text = TLS_Betreff, Left = 12, Top = 15 }, txtHeadline,
                    new LabelControl { Text = TLS_Beginn, Left = 12, Top = 47 }, dateStart,
                    new LabelControl { Text = TLS_Ende, Left = 12, Top = 79 }, dateEnd,
                    btnSpeichern, btnAbbrechen,
                });
                // Esc or the cancel button returns Cancel without touching the appointment. The
                // dialog is owned by the form that contains this control.
                form.CancelButton = btnAbbrechen;
                return form.ShowDialog(FindForm());
            }
        }
    }
}
