/*
 * Lets an administrator link people to projects from two directions. In the project tab, clicking
 * a project row sets SelectedProject, and the users grid, workers grid and base-data fields then
 * read and write that project. Double-clicking a participant in the embedded customer list
 * attaches that person to the project, as a user or as a worker depending on the active inner tab.
 * In the user tab, double-clicking a known user sets SelectedMember and lists that user's links.
 * Double-clicking a known project then links SelectedMember to it and refreshes that list. All
 * queries, saves and deletes go through AuthProvider.UsedSession.
 */
using DevExpress.XtraEditors;
using MITETOR;
using K3.ParticipantsExtensions;
using K3Daten;
using K3Daten.Data;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Xpo;
using System.Collections.Generic;
using k3Projects;

namespace P3
{
    public partial class ProjectsUserAdmin : XtraForm
    {
        public ProjectsUserAdmin()
        {
            InitializeComponent();
            this.LocalizeNow();
        }

        /// <summary>
        /// Holds the distinct users found in any AttachedMembersToProject link. It is filled once
        /// on load and bound to the known-users grid, so a user linked to three projects appears
        /// once.
        /// </summary>
        private List<tblTeilnehmer> internalTeilnehmer = new List<tblTeilnehmer>();

        private void ProjectsUserAdmin_Load(object sender, EventArgs e)
        {
            // Participant double-clicks in the embedded control run the attach logic in
            // DGVTeilnehmerliste_DoubleClick.
            this.customerListUserControl1.dGVTeilnehmerliste.DoubleClick += DGVTeilnehmerliste_DoubleClick;

            // The designer leaves loading disabled. The session is set first so the project grid
            // loads through the shared session.
            xpCollection1.Session = AuthProvider.UsedSession;
            xpCollection1.LoadingEnabled = true;
            gridControl1.DataSource = xpCollection1;

            var x = new XPQuery<AttachedMembersToProject>(AuthProvider.UsedSession);

            // Walks every user-project link in the session and keeps each LinkUser only the first
            // time it is seen.
            foreach (AttachedMembersToProject item in x)
            {
                if (!this.internalTeilnehmer.Contains(item.LinkUser)) { this.internalTeilnehmer.Add(item.LinkUser); }
            }
            this.gridControlUsersAdminView.DataSource = this.internalTeilnehmer;

            // Replaces the designer-bound participant collection as the lookup's list.
            this.lePaymentReference.Properties.DataSource = centralTempDataStore.Instance().xpTeilnehmerIntern;
        }

        private void DGVTeilnehmerliste_DoubleClick(object sender, EventArgs e)
        {
            // Attaching needs a project chosen in the project grid first.
            if (this.SelectedProject == null) { return; }
            tblTeilnehmer teilnehmer = (tblTeilnehmer)this.customerListUserControl1.gridViewTeilnehmerListe.GetFocusedRow();
            if (teilnehmer == null) { return; }

            // Loads the participant by TNID from the shared session, and every new link below uses
            // that instance.
            var user = AuthProvider.UsedSession.GetObjectByKey<tblTeilnehmer>(teilnehmer.TNID);
            if (user == null) { return; }

            // The inner tab decides the kind of link: the Users tab creates link records, and any
            // other tab, including Basis Infos, adds a worker.
            if (this.tabbedControlGroup2.SelectedTabPage == this.layoutControlGroupUsers)
            {
                this.dgv_Users.BeginUpdate();

                AttachedMembersToProject newAddition = new AttachedMembersToProject(AuthProvider.UsedSession)
                { LinkProjects = this.SelectedProject, LinkUser = user, DisableEdit = false, DisableNew = false };

                newAddition.Save();


                // Adding the saved link to the project's collection and rebinding shows it without
                // reloading.
                this.SelectedProject.AttachedProjects.Add(newAddition);
                this.dgv_Users.DataSource = this.SelectedProject.AttachedProjects;

                this.dgv_Users.EndUpdate();

                // Each project item gets its own detail link for the same user, with DisableEdit
                // and DisableNew both true, while the project-level link above has both false.
                foreach (ProjectBaseTemplate item in this.SelectedProject.ProjectItems)
                {
                    AttachedMembersToProjectDetails details = new AttachedMembersToProjectDetails(this.SelectedProject.Session)
                    {
                        LinkProjects = item,
                        LinkUser = user,
                        DisableEdit = true,
                        DisableNew = true,
                    };
                    details.Save();
                }
            }
            else
            {
                this.dgvAttachedWorkers.BeginUpdate();
                this.SelectedProject.AttachedWorkers.Add(user);
                this.SelectedProject.Save();
                this.dgvAttachedWorkers.DataSource = this.SelectedProject.AttachedWorkers;
                this.dgvAttachedWorkers.EndUpdate();
            }


        }

        /// <summary>
        /// Set only by gridView1_Click and null until a project row is clicked; every project-tab
        /// handler that needs it returns early while it is null.
        /// </summary>
        private Projects SelectedProject = null;

        private void gridView1_Click(object sender, EventArgs e)
        {
            this.SelectedProject = (Projects)this.gridView1.GetFocusedRow();
            if (this.SelectedProject == null) { return; }
            this.dgv_Users.BeginUpdate();
            this.dgvAttachedWorkers.BeginUpdate();

            this.dgv_Users.DataSource = this.SelectedProject.AttachedProjects;

            // Workers are reloaded from the database before binding, so the grid does not show a
            // stale cached collection.
            this.SelectedProject.AttachedWorkers.Reload();
            this.dgvAttachedWorkers.DataSource = this.SelectedProject.AttachedWorkers;

            this.dgv_Users.EndUpdate();
            this.dgvAttachedWorkers.EndUpdate();
            this.txtProjectDescription.Text = this.SelectedProject.Description;
            this.txtProjectName.Text = this.SelectedProject.Headline;

            // Shows the TNID of the first reference participant in the lookup; any exception while
            // reading it clears the lookup instead.
            try
            {
                var x = from c in this.SelectedProject.AttachedTeilnehmerForProjectReference select c.TNID;
                this.lePaymentReference.EditValue = x.FirstOrDefault();
            }
            catch (Exception)
            {
                this.lePaymentReference.EditValue = null;
            }
        }

        /// <summary>
        /// Writes only the name and description back to the selected project.
        /// </summary>
        private void btnSaveBaseData_Click(object sender, EventArgs e)
        {
            if (this.SelectedProject == null) { return; }
            this.SelectedProject.Headline = this.txtProjectName.Text;
            this.SelectedProject.Description = this.txtProjectDescription.Text;
            this.SelectedProject.Save();
        }

        private void entferneToolStripMenuItemWorkers_Click(object sender, EventArgs e)
        {
            if (this.SelectedProject == null) { return; }
            tblTeilnehmer worker = (tblTeilnehmer)this.gridAttachedWorkers.GetFocusedRow();
            if (worker == null) { return; }
            this.dgvAttachedWorkers.BeginUpdate();
            this.SelectedProject.AttachedWorkers.Remove(worker);
            this.SelectedProject.Save();
            this.dgvAttachedWorkers.DataSource = this.SelectedProject.AttachedWorkers;
            this.dgvAttachedWorkers.EndUpdate();
        }

        private void entferneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The project comes from the focused link's LinkProjects, not from SelectedProject.
            AttachedMembersToProject focusedATP = (AttachedMembersToProject)this.gridViewUsers.GetFocusedRow();
            if (focusedATP == null) { return; }
            dgv_Users.BeginUpdate();
            // The removed user's detail records of the project items are deleted before the
            // project-level link itself.
            foreach (ProjectBaseTemplate item in focusedATP.LinkProjects.ProjectItems)
            {
                AuthProvider.UsedSession.Delete(item.AttachedProjectsDetails.Where(d => d.LinkUser == focusedATP.LinkUser).ToList());
            }
            AuthProvider.UsedSession.Delete(focusedATP);
            // The grid stays bound to the project's collection and is only refreshed after the
            // deletes.
            this.dgv_Users.RefreshDataSource();
            dgv_Users.EndUpdate();
        }
        /// <summary>
        /// Set by double-clicking the known-users grid; linking a known project needs it.
        /// </summary>
        tblTeilnehmer SelectedMember = null;
        private void gridViewUsersAdminView_DoubleClick(object sender, EventArgs e)
        {
            tblTeilnehmer focusedUser = (tblTeilnehmer)this.gridViewUsersAdminView.GetFocusedRow();
            if (focusedUser == null) { return; }
            this.SelectedMember = focusedUser;
            this.gridControlAttachedProjects.BeginUpdate();
            this.gridControlAttachedProjects.DataSource = null;
            var x = new XPQuery<AttachedMembersToProject>(AuthProvider.UsedSession);
            // Filters the links by the user's TNID key, so the attached-projects grid shows only
            // that user's projects.
            var y = x.Where(c => c.LinkUser.TNID == focusedUser.TNID);
            this.gridControlAttachedProjects.DataSource = y;
            this.gridControlAttachedProjects.EndUpdate();
        }

        private void gridViewKnownProjects_DoubleClick(object sender, EventArgs e)
        {
            Projects project = (Projects)this.gridViewKnownProjects.GetFocusedRow();
            if (project == null) { return; }
            // A project can be linked only after a user has been chosen in the known-users grid.
            if (this.SelectedMember == null) { return; }

            AttachedMembersToProject newAddition = new AttachedMembersToProject(AuthProvider.UsedSession)
            { LinkProjects = project, LinkUser = this.SelectedMember, DisableEdit = false, DisableNew = false };
            newAddition.Save();

            // Mirrors the project-tab attach: one detail link per project item, with editing and
            // creating disabled.
            foreach (ProjectBaseTemplate item in project.ProjectItems)
            {
                AttachedMembersToProjectDetails details = new AttachedMembersToProjectDetails(project.Session)
                {
                    LinkProjects = item,
                    LinkUser = this.SelectedMember,
                    DisableEdit = true,
                    DisableNew = true,
                };
                details.Save();
            }

            // Re-runs the known-users handler to rebuild the attached-projects list. That handler
            // reads the focused row of the known-users grid again, not SelectedMember.
            this.gridViewUsersAdminView_DoubleClick(this, EventArgs.Empty);
        }

        private void entfernenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AttachedMembersToProject focusedATP = (AttachedMembersToProject)this.gridViewAttachedProjects.GetFocusedRow();
            if (focusedATP == null) { return; }
            gridControlAttachedProjects.BeginUpdate();
            foreach (ProjectBaseTemplate item in focusedATP.LinkProjects.ProjectItems)
            {
                AuthProvider.UsedSession.Delete(item.AttachedProjectsDetails.ToList());
            }
            AuthProvider.UsedSession.Delete(focusedATP);
            this.gridControlAttachedProjects.RefreshDataSource();
            gridControlAttachedProjects.EndUpdate();
        }

        /// <summary>
        /// Replaces the reference participant of the focused project with the one picked in the
        /// lookup, after the user confirms. The focused project comes from the grid, not from
        /// SelectedProject.
        /// </summary>
        private void btnAttachCustomer_Click(object sender, EventArgs e)
        {
            tblTeilnehmer Existing = null;
            string ExistingReferenceUniqueDisplayedName = string.Empty;

            Projects p = (Projects)this.gridView1.GetFocusedRow();
            if (p == null) { return; }
            // Only the first existing reference entry is treated as the one being replaced. With
            // no entry, its name in the message stays empty.
            if (p.AttachedTeilnehmerForProjectReference.Count > 0)
            {
                Existing = p.AttachedTeilnehmerForProjectReference[0];
                ExistingReferenceUniqueDisplayedName = Existing.DisplayNameFullTitelsReverse;
            }

            // Turns the lookup's TNID value back into its row object. The result is null when
            // nothing is selected, and the method then stops.
            tblTeilnehmer TeilnehmerToCompare = (tblTeilnehmer)this.lePaymentReference.Properties.GetDataSourceRowByKeyValue(this.lePaymentReference.EditValue);
            if (TeilnehmerToCompare == null) { return; }

            if (DevExpress.XtraEditors.XtraMessageBox.Show(this,
                string.Format(TLS_Zuordnungaendern, TeilnehmerToCompare.DisplayNameFullTitelsReverse, ExistingReferenceUniqueDisplayedName),
                K3Daten.TranslationStrings.TLS_MessageBoxTitleQ, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Any exception from removing the old entry is ignored, so the new entry is still
                // added.
                try
                {
                    p.AttachedTeilnehmerForProjectReference.Remove(Existing);
                }
                catch { };
                p.AttachedTeilnehmerForProjectReference.Add(TeilnehmerToCompare);

                p.Save();
            }
        }

        /// <summary>
        /// {0} takes the new participant's name and {1} the previous one's, which is empty when
        /// there was none.
        /// </summary>
        private static string TLS_Zuordnungaendern = "Möchten Sie die Zuordnung zu: {0} von: {1} ändern?";

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            Projects p = (Projects)this.gridView1.GetFocusedRow();

            if (p == null) { return; }

            // Only projects flagged MasterTemplate open the flow configuration dialog; any other
            // project gets a message and nothing else happens.
            if (!p.MasterTemplate)
            {
                XtraMessageBox.Show(this, "Dies ist kein Template!");
                return;
            }

            // The using block disposes the dialog once the modal ShowDialog returns.
            using (TemplateFlowGenerator tFG = new TemplateFlowGenerator(p))
            {
                tFG.ShowDialog(this);
            }
        }
    }
}
