/*
 * Shows a modal dialog that adds a chosen course leader to a project's workers. The lookup lists
 * people marked CourseLeader, and its value is the person's TNID. On OK, the person is loaded
 * again by that key in the project's session, added only if not already attached, and the project
 * is saved. The dialog then closes with OK; if no choice was made, it stays open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using K3Daten;
using K3Daten.Data;

namespace k3Projects
{
    /// <summary>
    /// Dialog that chooses a course leader (a person marked CourseLeader) for a project; after OK the
    /// leader works on the project (AttachedWorkers).
    /// </summary>
    public class CourseLeaderConnector : XtraForm
    {
        private readonly Projects project;
        private readonly LookUpEdit lookUpCourseLeader = new LookUpEdit();
        private readonly SimpleButton btnOK = new SimpleButton { Text = "OK" };
        private readonly SimpleButton btnCancel = new SimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };

        public CourseLeaderConnector(Projects project)
        {
            this.project = project;
            Text = "Kursleiter wählen";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(400, 90);
            Padding = new Padding(8);

            lookUpCourseLeader.Properties.ValueMember = "TNID";
            lookUpCourseLeader.Properties.DisplayMember = "DisplayName";
            // With ValueMember set to TNID, EditValue holds the chosen person's key, which
            // btnOK_Click uses to load the person.
            lookUpCourseLeader.Properties.DataSource = centralTempDataStore.Instance().xpTeilnehmerIntern.Where(x => x.CourseLeader).ToList();
            lookUpCourseLeader.Dock = DockStyle.Top;
            btnOK.Click += btnOK_Click;
            CancelButton = btnCancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(lookUpCourseLeader);
            Controls.Add(buttons);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Without a chosen leader or a project, OK does nothing and the dialog stays open.
            if (lookUpCourseLeader.EditValue == null || project == null) return;
            // The person is loaded in the project's session so that it can be added to the
            // project's collection.
            tblTeilnehmer leader = project.Session.GetObjectByKey<tblTeilnehmer>(lookUpCourseLeader.EditValue);
            if (leader == null) return;
            // Checks by TNID to avoid a duplicate entry; a leader who is already attached is
            // neither added nor saved, but the dialog still closes with OK.
            if (!project.AttachedWorkers.Any(w => w.TNID == leader.TNID))
            {
                project.AttachedWorkers.Add(leader);
                project.Save();
            }
            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
