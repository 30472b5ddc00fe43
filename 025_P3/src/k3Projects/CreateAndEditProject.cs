/*
 * Shows a dialog that fills its editors either from an existing Projects object or from the given
 * defaults, and on OK writes them back to that object or to a new one. The constructor builds the
 * layout and loads the values. btnOK_Click checks the name, copies every editor into project,
 * replaces the customer link and saves. For a new project it then also saves an
 * AttachedMembersToProject for the logged-in person. The caller reads project after
 * DialogResult.OK; after Cancel a passed project has unchanged fields and a null one stays null.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using K3Daten;
using K3Daten.Data;
using static k3Projects.BaseTemplateViewer;

namespace k3Projects
{
    /// <summary>
    /// Dialog that creates a project or edits one: name (Headline), short code, description, period, the
    /// customer it belongs to (lePaymentReference, a TNID) and the archive flag; in the mode for changing
    /// the responsible user only that user (Creator) can be changed. After OK the project is saved and
    /// stands in <see cref="project"/>.
    /// </summary>
    public class CreateAndEditProject : XtraForm
    {
        private static string TLS_Projektnameeingeben = "Bitte geben Sie einen Projektnamen ein.";

        /// <summary>
        /// Null while a new project is being entered; btnOK_Click creates it, so it is only set
        /// once the dialog ends with OK.
        /// </summary>
        public Projects project;
        public LookUpEdit lePaymentReference = new LookUpEdit();
        private readonly TextEdit txtHeadline = new TextEdit();
        private readonly TextEdit txtShortCode = new TextEdit();
        private readonly MemoEdit memoDescription = new MemoEdit();
        private readonly DateEdit dateStart = new DateEdit();
        private readonly DateEdit dateEnd = new DateEdit();
        private readonly ComboBoxEdit cboResponsible = new ComboBoxEdit();
        private readonly CheckEdit chkClosed = new CheckEdit();
        private readonly SimpleButton btnOK = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();

        /// <param name="existing">the project to edit; null creates a new one</param>
        /// <param name="headline">name given to a new project</param>
        /// <param name="description">description given to a new project</param>
        /// <param name="changeResponsibleUser">only the responsible user can be changed</param>
        public CreateAndEditProject(Projects existing, string headline, string description, bool changeResponsibleUser)
        {
            project = existing;
            // The caller's existing project, null or not, decides the title here and the way the
            // editors are filled below.
            Text = existing == null ? "Neues Projekt" : "Projekt bearbeiten";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(460, 390);

            lePaymentReference.Name = "lePaymentReference";
            lePaymentReference.Properties.ValueMember = "TNID";
            lePaymentReference.Properties.DisplayMember = "DisplayName";
            lePaymentReference.Properties.DataSource = centralTempDataStore.Instance().xpTeilnehmerIntern;
            memoDescription.Height = 90;
            // The choices are the login names of all tbl_login rows read through
            // AuthProvider.UsedSession, with null and empty names dropped.
            cboResponsible.Properties.Items.AddRange(new XPQuery<tbl_login>(AuthProvider.UsedSession).Select(x => x.Loginname).ToList().Where(x => !string.IsNullOrEmpty(x)).Cast<object>().ToArray());
            chkClosed.Text = "Archiviert";
            btnOK.Text = "OK";
            btnCancel.Text = "Abbrechen";
            btnOK.Click += btnOK_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = btnCancel;

            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, "Projektname", txtHeadline);
            AddRow(table, "Kürzel", txtShortCode);
            AddRow(table, "Beschreibung", memoDescription);
            AddRow(table, "Beginn", dateStart);
            AddRow(table, "Ende", dateEnd);
            AddRow(table, "Kunde", lePaymentReference);
            AddRow(table, "Verantwortlich", cboResponsible);
            AddRow(table, "", chkClosed);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(table);
            Controls.Add(buttons);

            if (existing == null)
            {
                txtHeadline.Text = headline;
                memoDescription.Text = description;
                // A new project proposes the currently logged-in user as responsible.
                cboResponsible.EditValue = Datenbank.Login.frm_login.Instance().User;
            }
            else
            {
                txtHeadline.Text = existing.Headline;
                txtShortCode.Text = existing.ShortCode;
                memoDescription.Text = existing.Description;
                // DateTime.MinValue stands for "no date", so such a project leaves the editor
                // empty instead of showing year 1.
                if (existing.OptionalStartDate != DateTime.MinValue) dateStart.EditValue = existing.OptionalStartDate;
                if (existing.OptionalEndDate != DateTime.MinValue) dateEnd.EditValue = existing.OptionalEndDate;
                cboResponsible.EditValue = existing.Creator;
                chkClosed.Checked = existing.ClosedProject;
                // Only the first attached customer is shown, although the project holds a
                // collection of them.
                tblTeilnehmer customer = existing.AttachedTeilnehmerForProjectReference.FirstOrDefault();
                if (customer != null) lePaymentReference.EditValue = customer.TNID;
            }

            // In this mode every editor except cboResponsible is disabled, so OK can in effect
            // change only Creator.
            if (changeResponsibleUser)
            {
                foreach (Control editor in new Control[] { txtHeadline, txtShortCode, memoDescription, dateStart, dateEnd, lePaymentReference, chkClosed })
                    editor.Enabled = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name stops the save and keeps the dialog open without
            // touching project.
            if (string.IsNullOrWhiteSpace(txtHeadline.Text))
            {
                XtraMessageBox.Show(this, TLS_Projektnameeingeben);
                return;
            }

            bool isNew = project == null;
            if (isNew)
            {
                // A new project is created in AuthProvider.UsedSession; an edited one keeps the
                // session it came from, and later lookups use project.Session for that reason.
                project = new Projects(AuthProvider.UsedSession);
                project.CreationDate = DateTime.Now;
            }
            project.Headline = txtHeadline.Text;
            project.ShortCode = txtShortCode.Text;
            project.Description = memoDescription.Text;
            // A cleared editor has no DateTime EditValue and is stored as DateTime.MinValue, the
            // same "no date" value the constructor skips when loading.
            project.OptionalStartDate = dateStart.EditValue is DateTime start ? start : DateTime.MinValue;
            project.OptionalEndDate = dateEnd.EditValue is DateTime end ? end : DateTime.MinValue;
            // A null EditValue stores a null Creator.
            project.Creator = cboResponsible.EditValue?.ToString();
            project.ClosedProject = chkClosed.Checked;

            // The customer reference is replaced by the chosen customer (taken from the project's session).
            tblTeilnehmer customer = lePaymentReference.EditValue == null ? null : project.Session.GetObjectByKey<tblTeilnehmer>(lePaymentReference.EditValue);
            // The links change only when a customer is chosen and is not already attached.
            // Choosing the attached one, or clearing the field, leaves the existing references as
            // they are.
            if (customer != null && !project.AttachedTeilnehmerForProjectReference.Any(t => t.TNID == customer.TNID))
            {
                // ToList takes a copy first, because removing items from the collection while
                // enumerating it directly would fail.
                foreach (tblTeilnehmer old in project.AttachedTeilnehmerForProjectReference.ToList())
                    project.AttachedTeilnehmerForProjectReference.Remove(old);
                project.AttachedTeilnehmerForProjectReference.Add(customer);
            }
            // The project is saved before the member object below refers to it.
            project.Save();

            // The user who creates a project becomes its member, so that it is among the user's projects.
            if (isNew && AuthProvider.LoggedInPerson != null)
            {
                // The member is created in the project's session, and the user is looked up there
                // by the logged-in person's TNID, because XPO does not link objects of different
                // sessions.
                AttachedMembersToProject member = new AttachedMembersToProject(project.Session)
                {
                    LinkProjects = project,
                    LinkUser = project.Session.GetObjectByKey<tblTeilnehmer>(AuthProvider.LoggedInPerson.TNID),
                    DisableEdit = false,
                    DisableNew = false
                };
                member.Save();
            }

            // Setting DialogResult closes the modal dialog; the early return above skips this
            // line, which keeps it open.
            DialogResult = DialogResult.OK;
        }
    }
}
