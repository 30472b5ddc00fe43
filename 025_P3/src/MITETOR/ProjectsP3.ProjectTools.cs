/*
 * Event handlers for the projects container. They check user rights, open or re-activate feature
 * tabs in the shared tabbed view, and reload project data. The offer, billing, documents and Gantt
 * tabs all follow one pattern: scan the tabbedView1 documents for a control whose Tag string
 * matches, activate it if found, and otherwise build the control, tag it and add it. The row
 * selected in lookUpProjekte is the shared state that most handlers read. Several dialogs end with
 * RefreshNavigation or loadProjects so the tree and the lookup show saved changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using IronOcr;
using K3Daten;
using MITETOR;
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;
using MITETOR.Booking;
using static MITETOR.Booking.frmBookingTarifSpecs;
using k3Projects;
using P3.Booking;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using MITETOR.classes;
using DevExpress.Pdf;
using DevExpress.Xpo.DB;
using P3;
using DevExpress.XtraBars.Docking2010.Views;
using MITETOR.UI.DataControls;
using DevExpress.XtraGrid.Columns;

namespace MITETOR
{
    /// <summary>
    /// Projects container
    /// </summary>
    public partial class ProjectsP3 : DevExpress.XtraEditors.XtraUserControl, IObserver
    {

        /// <summary>
        /// Opens the offer management and creates a tariff for the selected customer first if needed
        /// </summary>
        /// <param name="sender">The control that invoked the event.</param>
        /// <param name="e">Event parameters.</param>
        private void lblCreateOffer_Click(object sender, EventArgs e)
        {
            // Without the offers right the handler only shows a message. No wait form has been
            // opened yet, so nothing needs closing on this path.
            if (!Benutzerrechte.Instance().UserPropertiesFile.ProjectsAngebote)
            {
                XtraMessageBox.Show(this, TranslationStrings.TLS_KeineZugriffsrechteaufModul);
            }
            else
            {
                bool TarifCreated = false;
                // The visibility check prevents a second ShowWaitForm call while one is already
                // up. Every later return in this branch closes the form again.
                if (!splashScreenManager1.IsSplashFormVisible) splashScreenManager1.ShowWaitForm();

                // Reloads the customer's tariff collection so the Count checks below reflect the
                // current stored tariffs rather than what was loaded earlier.
                selectedCustomer.TarifeTeilnehmer.Reload();

                // Resolves the project object from the lookup's key value. With no project picked,
                // the wait form is closed and nothing else happens.
                Projects proj = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
                if (proj == null)
                {
                    if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                    return;
                }

                //Create Tarif if no Tarif was created
                if (selectedCustomer.TarifeTeilnehmer.Count == 0)
                {

                    // A customer without tariffs must get one before offers are handled, so the
                    // tariff dialog opens first. If it is cancelled, the handler returns before
                    // any tab opens. The same property assignments repeat in the offer branch
                    // below, so a change here has to be made in both places.
                    frmBookingTarifSpecs.Instance().mehrfachBuchung = false;
                    frmBookingTarifSpecs.Instance().boolNutzeExterneBestellerID = false;
                    frmBookingTarifSpecs.Instance().boolNutzeExternesKonto = false;
                    frmBookingTarifSpecs.Instance().BestellerID = null;
                    frmBookingTarifSpecs.Instance().externesKonto = null;
                    frmBookingTarifSpecs.Instance().selectedProject = proj;
                    frmBookingTarifSpecs.Instance().TariflistenFilter = MITETOR.Booking.frmBookingTarifSpecs.FilterTarifListe.alle;
                    frmBookingTarifSpecs.Instance().loadForm(selectedCustomer);
                    if (frmBookingTarifSpecs.Instance().ShowDialog(this) == DialogResult.OK)
                    {
                        // The tariff just created is stored in globaleWerte.tarifForOrders, where
                        // code outside this handler can read it.
                        globaleWerte.Instance().tarifForOrders = frmBookingTarifSpecs.Instance().LastCreatedTarif;
                        // When the tariff carries a project, that reference is replaced by the
                        // same project loaded through the tariff's own session before saving. XPO
                        // expects references between persistent objects to belong to one session,
                        // and proj may come from a different one.
                        if (globaleWerte.Instance().tarifForOrders.AttachedProject != null)
                        {
                            globaleWerte.Instance().tarifForOrders.AttachedProject =
                                globaleWerte.Instance().tarifForOrders.Session.GetObjectByKey<Projects>(proj.ProjectID);
                            globaleWerte.Instance().tarifForOrders.Save();
                        }
                        // Marks that a tariff was made in this call, so the yes/no question below
                        // is skipped.
                        TarifCreated = true;
                    }
                    else
                    {
                        // Cancelling this first tariff dialog aborts the whole action. The wait
                        // form is closed and the project handed to the dialog is cleared before
                        // returning.
                        XtraMessageBox.Show(this, TLS_Datensatzerstellen);
                        if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                        frmBookingTarifSpecs.Instance().selectedProject = null;
                        return;
                    }                    
                }
                // The wait form is closed here so the question below appears without it on top.
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                //Ask for new Offer creation
                if (TarifCreated == false && selectedCustomer.TarifeTeilnehmer.Count > 0)
                {
                    // Only customers that already had tariffs are asked. For example, Count 2 with
                    // TarifCreated false asks the question. Count 0 never asks, because the first
                    // branch either set TarifCreated or returned. Answering No goes straight to
                    // opening the offer tab.
                    if (XtraMessageBox.Show(this, TLS_Angeboterstellen, TranslationStrings.TLS_MessageBoxTitleQ, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        frmBookingTarifSpecs.Instance().mehrfachBuchung = false;
                        frmBookingTarifSpecs.Instance().boolNutzeExterneBestellerID = false;
                        frmBookingTarifSpecs.Instance().boolNutzeExternesKonto = false;
                        frmBookingTarifSpecs.Instance().BestellerID = null;
                        frmBookingTarifSpecs.Instance().selectedProject = proj;
                        frmBookingTarifSpecs.Instance().externesKonto = null;
                        frmBookingTarifSpecs.Instance().TariflistenFilter = MITETOR.Booking.frmBookingTarifSpecs.FilterTarifListe.alle;
                        frmBookingTarifSpecs.Instance().loadForm(selectedCustomer);
                        if (frmBookingTarifSpecs.Instance().ShowDialog(this) == DialogResult.OK)
                        {
                            // Unlike the first branch, a cancelled dialog here does not stop the
                            // handler, and the offer tab still opens afterwards.
                            globaleWerte.Instance().tarifForOrders = frmBookingTarifSpecs.Instance().LastCreatedTarif;
                            if (globaleWerte.Instance().tarifForOrders.AttachedProject != null)
                            {
                                globaleWerte.Instance().tarifForOrders.AttachedProject =
                                    globaleWerte.Instance().tarifForOrders.Session.GetObjectByKey<Projects>(proj.ProjectID);
                                globaleWerte.Instance().tarifForOrders.Save();
                            }
                        }
 
                        // The wait form is shown again while the offer tab is built. It is closed
                        // either when an existing tab is activated or after the new one is added.
                        if (!splashScreenManager1.IsSplashFormVisible) splashScreenManager1.ShowWaitForm();
                        // Clears the project handed to the dialog once this branch is finished.
                        frmBookingTarifSpecs.Instance().selectedProject = null;
                    }
                }

                //Open new Offer management if not already done
                foreach (BaseDocument form in documentManagerDetailsWrapper1.tabbedView1.Documents)
                {
                    // Tabs are found by the Tag string given when they were created. Every
                    // document in this view therefore needs a non-null Tag, or ToString throws
                    // here.
                    if (form.Control.Tag.ToString() == "OfferManagement")
                    {
                        documentManagerDetailsWrapper1.tabbedView1.ActivateDocument(form.Control);
                        if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                        return;
                    }
                }

                // The offer control receives the loaded project list, the base template list and
                // the customer. The lookup's project is only checked above, not passed in.
                productOrder po = new productOrder(projectList, InternalBaseTemplateList, selectedCustomer);
                po.Text = LocalizeExtension.TranslateSingleText("ANGEBOTSVERWALTUNG");
                po.Tag = "OfferManagement";
                documentManagerDetailsWrapper1.tabbedView1.AddDocument(po);
                documentManagerDetailsWrapper1.tabbedView1.ActivateDocument(po);
                documentManagerDetailsWrapper1.tabbedView1.DocumentClosing += TabbedView1_DocumentClosing;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }

        }

        /// <summary>
        /// Fires the click event of the factura panel by passing it to an event handler
        /// </summary>
        /// <param name="sender">The control that invoked the event.</param>
        /// <param name="e">Event parameters.</param>
        private void labelControlFactura_Click(object sender, EventArgs e)
        {
            LocalizeExtension.DBconnectionEstablished = true;
            string test = LocalizeExtension.TranslateSingleText("ich bin eine deutsche Test Zeichenfolge");
            
            // Requires the billing right. The billing tab is built from projectList and the
            // customer rather than from the lookup selection, so it opens even with no project
            // picked.
            if (!Benutzerrechte.Instance().UserPropertiesFile.ProjectsFaktura)
            {
                XtraMessageBox.Show(this, TranslationStrings.TLS_KeineZugriffsrechteaufModul);
            }
            else
            {
                foreach (BaseDocument form in documentManagerDetailsWrapper1.tabbedView1.Documents)
                {
                    if (form.Control.Tag.ToString() == "Faktura")
                    {
                        documentManagerDetailsWrapper1.tabbedView1.ActivateDocument(form.Control);
                        if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                        return;
                    }
                }

                ProjectsFactura pf = new ProjectsFactura(projectList, selectedCustomer);
                pf.Text = LocalizeExtension.TranslateSingleText("Abrechnung");
                pf.Tag = "Faktura";
                documentManagerDetailsWrapper1.tabbedView1.AddDocument(pf);
                documentManagerDetailsWrapper1.tabbedView1.ActivateDocument(pf);
                documentManagerDetailsWrapper1.tabbedView1.DocumentClosing += TabbedView1_DocumentClosing;
            }
        }

        /// <summary>
        /// Fires the click event of the documents management by passing it to an event handler
        /// </summary>
        /// <param name="sender">The control that invoked the event.</param>
        /// <param name="e">Event parameters.</param>
        private void lblLoadDocs_Click(object sender, EventArgs e)
        {
            if (!Benutzerrechte.Instance().UserPropertiesFile.ProjectsFaktura)
            {
                XtraMessageBox.Show(this, TranslationStrings.TLS_KeineZugriffsrechteaufModul);
            }
            else
            {
                foreach (BaseDocument form in documentManagerDetailsWrapper1.tabbedView1.Documents)
                {
                    if (form.Control.Tag.ToString() == "Documents")
                    {
                        documentManagerDetailsWrapper1.tabbedView1.ActivateDocument(form.Control);
                        if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                        return;
                    }
                }

                // Unlike billing, the documents tab needs a project. With none selected, the click
                // does nothing after the existing-tab check.
                Projects currentProject = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
                if (currentProject == null) return;

                // The viewer is bound to the project selected when it is created. Later clicks
                // only re-activate this tab, even if another project has been selected in the
                // meantime.
                FileViewer fv = new FileViewer(currentProject);
                fv.Text = LocalizeExtension.TranslateSingleText("Projekt Dokumente");
                fv.Tag = "Documents";
               
                documentManagerDetailsWrapper1.tabbedView1.AddDocument(fv);
                documentManagerDetailsWrapper1.tabbedView1.ActivateDocument(fv);
                documentManagerDetailsWrapper1.tabbedView1.DocumentClosing += TabbedView1_DocumentClosing;
            }
        }
        
        /// <summary>
        /// Custom drawing of the elements in the navigation tree
        /// Subwindow with information and text
        /// </summary>
        /// <param name="sender">The control that invoked the event.</param>
        /// <param name="e">Event parameters.</param>
        private void NavigationTree_CalcNodeHeight(object sender, DevExpress.XtraTreeList.CalcNodeHeightEventArgs e)
        {
            // Each node's height is measured by placing its Headline text in a temporary MemoEdit
            // view info that uses the tree's row font. The view info then reports the wrapped
            // height at the column width, so long headlines get multi-line rows.
            TreeList tree = sender as TreeList;
            // Acts as a floor: if the measured height comes out below 2, the node still gets a
            // height of 2.
            int height = 2;
            // The using blocks dispose the editor, graphics and cache objects, because this runs
            // for every node that is measured.
            using (MemoEdit memo = new MemoEdit())
            {
                using (MemoEditViewInfo mvi = memo.Properties.CreateViewInfo() as MemoEditViewInfo)
                {
                    memo.EditValue = e.Node.GetDisplayText("Headline");
                    memo.Properties.Appearance.Font = tree.Appearance.Row.Font;
                    using (Graphics g = tree.CreateGraphics())
                    {
                        using (GraphicsCache cache = new GraphicsCache(g))
                        {
                            mvi.CalcViewInfo(g);
                            // Wrapping is measured one pixel under the Headline column's visible
                            // width. For example, a 200 px column is measured at 199 px, and a
                            // result of 48 gives a 48 px node.
                            int h = ((IHeightAdaptable)mvi).CalcHeight(cache, tree.Columns["Headline"].VisibleWidth - 1);
                            height = Math.Max(h, height);
                        }
                    }
                }
            }
            e.NodeHeight = height;
        }


        /// <summary>
        /// Fires the click event if new Gantt Chart shall be loaded, by passing it to an event handler
        /// </summary>
        /// <param name="sender">The control that invoked the event.</param>
        /// <param name="e">Event parameters.</param>
        private void labelControl1_Click(object sender, EventArgs e)
        {
            // The Gantt tab is reused whatever project is now selected, the same as the documents
            // tab. No user right is checked before opening it.
            foreach (BaseDocument form in documentManagerDetailsWrapper1.tabbedView1.Documents)
            {
                if (form.Control.Tag.ToString() == "Gantt")
                {
                    documentManagerDetailsWrapper1.tabbedView1.ActivateDocument(form.Control);
                    if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                    return;
                }
            }

            Projects currentProject = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (currentProject == null) return;

            // The chart is built from the project's ID alone.
            GanttChart gc = new GanttChart(currentProject.ProjectID);
            gc.Text = "Gantt";
            gc.Tag = "Gantt";
            documentManagerDetailsWrapper1.tabbedView1.AddDocument(gc);
            documentManagerDetailsWrapper1.tabbedView1.ActivateDocument(gc);
            documentManagerDetailsWrapper1.tabbedView1.DocumentClosing += TabbedView1_DocumentClosing;
        }

        /// <summary>
        /// Handles the right mouse button for the context menu
        /// </summary>
        /// <param name="sender">The control that invoked the event.</param>
        /// <param name="e">Event parameters.</param>
        private void NavigationTree_MouseClick(object sender, MouseEventArgs e)
        {
            // Only right clicks open the context menu, which appears at the click point in tree
            // coordinates.
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStripNavigationTree.Show(NavigationTree, e.X, e.Y);
            }
        }

        /// <summary>
        /// Creates a course from the appointments of the selected project
        /// </summary>
        /// <param name="sender">The control that invoked the event.</param>
        /// <param name="e">Event parameters.</param>
        private void kursAusTerminenErstellenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Works on DataHelper.SelectedProject rather than the lookup, although the refresh
            // afterwards uses the lookup's project.
            if (DataHelper.SelectedProject == null) return;
            // Filters the project items down to appointments. The query is deferred, so Count()
            // and the foreach below each enumerate ProjectItems again.
            IEnumerable<ProjectBaseTemplate> Appointments = DataHelper.SelectedProject.ProjectItems.Where(x => x.Type == ProjectBaseTemplate.baseTemplateType.ProjectsAppointment);
            if (Appointments.Count() == 0)
            {
                XtraMessageBox.Show(this, TLS_KeineTermineVorhanden);
                return;
            }

            List<ProjectsAppointment> newAppointments = new List<ProjectsAppointment>();
            foreach (ProjectBaseTemplate appt in Appointments)
            {
                // Each item is fetched as a ProjectsAppointment by its BaseID in the default
                // session. It is then reloaded from the store so the course dialog works with
                // current values.
                ProjectsAppointment apt = XpoDefault.Session.GetObjectByKey<ProjectsAppointment>(appt.BaseID);
                apt.Session.Reload(apt);
                newAppointments.Add(apt);
            }


            using (ProjectToCourseTransistion frm = new ProjectToCourseTransistion(newAppointments))
            {
                // The navigation is rebuilt only when the course dialog returns OK.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    RefreshNavigation((Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue), false);
                }
            }
        }

        /// <summary>
        /// Opens the course leader selection for the focused appointment
        /// </summary>
        /// <param name="sender">The control that invoked the event.</param>
        /// <param name="e">Event parameters.</param>
        private void kursleiterWählenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The action needs both a selected project and a focused row in the tree.
            Projects currentProject = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (currentProject == null) return;
            K3Daten.ProjectBaseTemplate BaseTemplate = (K3Daten.ProjectBaseTemplate)NavigationTree.GetFocusedRow();
            if (BaseTemplate == null) return;

            // Only appointment rows have a course leader action. Summary field, property and
            // request rows, and any other type, end with no effect.
            switch (BaseTemplate.Type)
            {
                case ProjectBaseTemplate.baseTemplateType.ProjectsAppointment:
                    K3Daten.ProjectsAppointment appointment = (ProjectsAppointment)NavigationTree.GetFocusedRow();
                    if (appointment == null) return;

                    // The appointment and its base row are reloaded through the appointment's
                    // session before the dialog opens. The dialog receives the base row's
                    // BaseProject.
                    Session ses = appointment.Session;
                    ses.Reload(appointment);
                    ses.Reload(BaseTemplate);

                    using (CourseLeaderConnector form = new CourseLeaderConnector(BaseTemplate.BaseProject))
                    {
                        if (form.ShowDialog() == DialogResult.OK)
                        {

                        }

                    }

                    break;
                case ProjectBaseTemplate.baseTemplateType.ProjectsSummaryField:
                case ProjectBaseTemplate.baseTemplateType.ProjectsProperty:
                case ProjectBaseTemplate.baseTemplateType.ProjectsRequest:
                    //noItems
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Show extended preview of the extended custom fields
        /// </summary>
        /// <param name="sender">The control that invoked the event.</param>
        /// <param name="e">Event parameters.</param>
        private void previewSwitchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click flips the tree's preview area between shown and hidden.
            NavigationTree.OptionsView.ShowPreview = !NavigationTree.OptionsView.ShowPreview;
        }

        /// <summary>
        /// Handles the management of the projects
        /// </summary>
        /// <param name="sender">The control that invoked the event.</param>
        /// <param name="e">Event parameters.</param>
        private void lcgProjects_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e)
        {
            // Dispatches on the button's Tag string, so every custom button needs a non-null Tag.
            // An unknown tag does nothing.
            switch (e.Button.Properties.Tag.ToString())
            {
                case "NewProject":
                    AddNewProject();
                    break;
                case "EditProject":
                    Projects currentProject = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
                    if (currentProject == null) return;
                    // The last argument is false here, while the user change handler below opens
                    // the same form with true. The project list is reloaded whatever the dialog
                    // returns.
                    using (CreateAndEditProject frm = new CreateAndEditProject(currentProject, string.Empty, string.Empty, false))
                    {
                        frm.ShowDialog(this);
                        loadProjects();
                    }
                    break;

                case "RefreshProject":
                    // After the reload, the lookup's change handler is called directly with a null
                    // sender and null args, so that handler has to accept nulls.
                    loadProjects();
                    lookUpProjekte_EditValueChanged(null, null);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Opens a dialog allowing the user to modify the dynamic fields for the logic
        /// </summary>
        /// <param name="sender">The control that invoked the event.</param>
        /// <param name="e">Event parameters.</param>
        private void lblChangeDetails_Click(object sender, EventArgs e)
        {
            Projects currentProject = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (currentProject == null) return;

            using (CustomFieldsProjectsMaster frm = new CustomFieldsProjectsMaster())
            {
                // BaseTemplate and BaseTemplateGuid must be set before LoadData, which runs before
                // ShowDialog. The navigation is refreshed after the dialog closes, whatever its
                // result.
                frm.BaseTemplate = currentProject;
                frm.BaseTemplateGuid = currentProject.ProjectID;                
                frm.LoadData();
                frm.ShowDialog(this);
                RefreshNavigation(currentProject, false);
            }
        }

        /// <summary>
        /// Opens a dialog allows project manager to change the lector of a project
        /// </summary>
        /// <param name="sender">The control that invoked the event.</param>
        /// <param name="e">Event parameters.</param>
        private void lblModifyUser_Click(object sender, EventArgs e)
        {
            Projects currentProject = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (currentProject == null) return;

            // After the dialog, xpCollectionProjects is reloaded and the lookup is bound back to
            // it. UpdateObserver, by contrast, binds the lookup to AuthProvider.AllowedProjects.
            using (CreateAndEditProject frm = new CreateAndEditProject(currentProject, string.Empty, string.Empty,true))
            {
                frm.ShowDialog(this);
                xpCollectionProjects.Reload();
                lookUpProjekte.Properties.DataSource = xpCollectionProjects;
            }
            RefreshNavigation(currentProject, false);
        }


        private void offeneKursanfragenToolStripMenuItem_Click(object sender, EventArgs e)
        {
          
        }


        /// <inheritdoc cref="IObserver.UpdateObserver"/>
        public void UpdateObserver(K3Daten.ISubject subject)
        {
            // Moves the project collection to the session held by AuthProvider, enables loading
            // and loads it.
            xpCollectionProjects.Session = AuthProvider.UsedSession;
            xpCollectionProjects.LoadingEnabled = true;
            xpCollectionProjects.Load();

            // BeginUpdate and EndUpdate batch the lookup changes. The data source is cleared first
            // so that it is assigned fresh rather than kept.
            lookUpProjekte.Properties.BeginUpdate();
            lookUpProjekte.Properties.ValueMember = "ProjectID";
            lookUpProjekte.Properties.DisplayMember = "Headline";
            
            lookUpProjekte.Properties.DataSource = null;

            // The checklist shows every allowed project, while the lookup only shows those whose
            // ClosedProject is false. For example, five allowed projects with two closed give five
            // list entries and three lookup rows.
            chkProjectsList.DataSource = AuthProvider.AllowedProjects; 
            lookUpProjekte.Properties.DataSource = AuthProvider.AllowedProjects.Where(x => !x.ClosedProject);
            
            lookUpProjekte.Properties.EndUpdate();
            lookUpProjekte.Update();
        }

        private void updateErweiterteDatenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies each field definition in the project's master list onto every project item
            // that lacks a field with the same Description. With no project selected, nothing
            // happens.
            Projects pro = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (pro == null) return;

            XPCollection<tblDynamicFieldsForProjectsMaster> ddm = pro.ProjectsDynamicFieldsMaster;

            foreach (ProjectBaseTemplate pbt in pro.ProjectItems)
            {
                foreach (tblDynamicFieldsForProjectsMaster item in ddm)
                {
                    tblDynamicFieldsForProjectsMaster NewField = item;
                    // Fields are matched on Description only. An existing field is left unchanged
                    // even if the master's other properties differ. For example, master fields A,
                    // B and C with an item holding only A give that item new fields B and C.
                    tblDynamicFieldsForProjects field = pbt.ProjectsDynamicFields.Where(x => x.Description == item.Description).FirstOrDefault();
                    if (field == null)
                    {
                        // The new field copies the master's descriptions, list items, flags, value
                        // type and terms. It is created in the project's session, linked to the
                        // item through ProjectsReference and saved straight away.
                        field = new tblDynamicFieldsForProjects(pro.Session)
                        {
                            Description = NewField.Description,
                            DescriptionEN = NewField.DescriptionEN,
                            DescriptionFR = NewField.DescriptionFR,
                            DescriptionIT = NewField.DescriptionIT,
                            isMutliSelectable = NewField.isMutliSelectable,
                            isRequired = NewField.isRequired,
                            listItems = NewField.listItems,
                            listItemsEN = NewField.listItemsEN,
                            listItemsFR = NewField.listItemsFR,
                            listItemsIT = NewField.listItemsIT,
                            valueType = NewField.valueType,
                            ProjectsReference = pbt,
                            WorkInProgressTerm = NewField.WorkInProgressTerm,
                            ResolvedTerm = NewField.ResolvedTerm
                        };
                        field.Save();
                    }

                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is released only on explicit disposal, after
            // which the base class releases the control itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
