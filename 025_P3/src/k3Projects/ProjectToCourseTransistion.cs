/*
 * Turns a list of project appointments into one course of the chosen template. The constructor
 * fills a lookup with the active tblKursPool rows, read through the first appointment's session,
 * and lists the appointments by StartTime. On OK one tblKursTimelineMainEntry is saved. Then, for
 * each appointment in start order, a tblKursTimeline is saved that copies its times and the
 * template's names. The appointment, fetched again in the template's session, is linked to the
 * course and template and saved. For example, three appointments give one course with three dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// Dialog that makes a course of a project's appointments: for the chosen course template
    /// (tblKursPool) a course (tblKursTimelineMainEntry) with one course date (tblKursTimeline) per
    /// appointment; the appointments then belong to that course.
    /// </summary>
    public class ProjectToCourseTransistion : XtraForm
    {
        private readonly List<ProjectsAppointment> appointments;
        private readonly LookUpEdit lookUpKursPool = new LookUpEdit();
        private readonly GridControl gridControlAppointments = new GridControl();
        private readonly GridView gridViewAppointments = new GridView();
        private readonly SimpleButton btnOK = new SimpleButton { Text = "Kurs erstellen" };
        private readonly SimpleButton btnCancel = new SimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };

        public ProjectToCourseTransistion(List<ProjectsAppointment> appointments)
        {
            this.appointments = appointments;
            Text = "Kurs aus Terminen erstellen";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(560, 360);

            // With an empty list the templates are read through XpoDefault.Session, but OK then
            // creates nothing.
            Session session = appointments.Count > 0 ? appointments[0].Session : XpoDefault.Session;
            lookUpKursPool.Properties.ValueMember = "IDKursPool";
            lookUpKursPool.Properties.DisplayMember = "KursBezeichung";
            lookUpKursPool.Properties.DataSource = new XPQuery<tblKursPool>(session).Where(x => x.Aktiv).ToList();
            lookUpKursPool.Dock = DockStyle.Top;
            gridControlAppointments.MainView = gridViewAppointments;
            gridControlAppointments.Dock = DockStyle.Fill;
            int index = 0;
            foreach (string[] column in new[] { new[] { "StartTime", "Beginn" }, new[] { "EndTime", "Ende" }, new[] { "Headline", "Termin" } })
                gridViewAppointments.Columns.Add(new GridColumn { FieldName = column[0], Caption = column[1], VisibleIndex = index++, OptionsColumn = { AllowEdit = false } });
            gridControlAppointments.DataSource = appointments.OrderBy(a => a.StartTime).ToList();
            btnOK.Click += btnOK_Click;
            CancelButton = btnCancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(gridControlAppointments);
            Controls.Add(lookUpKursPool);
            Controls.Add(buttons);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // GetRowByKeyValue finds the listed template whose IDKursPool equals the chosen value,
            // or null when nothing is chosen.
            tblKursPool pool = (tblKursPool)lookUpKursPool.Properties.GetRowByKeyValue(lookUpKursPool.EditValue);
            // Without a template or without appointments nothing is created and the dialog stays
            // open.
            if (pool == null || appointments.Count == 0) return;
            // All new objects go into the template's session, which is the session the lookup rows
            // were read through.
            Session session = pool.Session;

            tblKursTimelineMainEntry course = new tblKursTimelineMainEntry(session)
            {
                repGuid = streamHelper.getGuid(),
                KursIDReftblKursPool = pool,
            };
            course.Save();
            foreach (ProjectsAppointment appointment in appointments.OrderBy(a => a.StartTime))
            {
                tblKursTimeline date = new tblKursTimeline(session)
                {
                    repGuid = streamHelper.getGuid(),
                    GuidKursID = course,
                    KursIDReftblKursPool = pool,
                    StartTime = appointment.StartTime,
                    EndTime = appointment.EndTime,
                    Kursname = pool.KursBezeichung,
                    Kurskurz = pool.KursShort,
                };
                date.Save();
                // The appointment is fetched by BaseID in this session, so that it and the course
                // it is linked to belong to one session.
                ProjectsAppointment own = session.GetObjectByKey<ProjectsAppointment>(appointment.BaseID);
                own.GuidKursID = course;
                own.KursIDReftblKursPool = pool;
                own.Save();
            }
            // The course is saved again once all dates and appointments refer to it.
            course.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
