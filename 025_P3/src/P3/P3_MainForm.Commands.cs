/*
 * Handles the main form's command bar clicks, timed alerts for overdue notes, one-off database
 * upkeep and closing of the form. On each timer tick the current user's open notes whose deadline
 * has passed are added to notificationManager, keyed by record ID, and each new entry is shown
 * through the alertControl that InitNotifications creates. Several handlers open a project in the
 * ProjectsMainNav document in the same order: put the project in the shared
 * ProjectTransferInformations field, call loadDocuments on the ProjectsWrapper, clear the field,
 * then activate the control that was loaded last. When the user closes the form, it asks for
 * confirmation, stamps the logoff time and, for some session types, ends an indexing process.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.FluentDesignSystem;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.ToastNotifications;
using DevExpress.XtraEditors;
using MITETOR;
using Datenbank.Login;
using K3Daten;
using K3Daten.Data;
using Microsoft.Win32;
using System.Collections.Generic;
using DevExpress.Xpo;
using k3Projects;




namespace P3
{
    public partial class P3_MainForm : FluentDesignForm, ISubject, Ip3ProjectConnector
    {
        /// <summary>
        /// Raises a toast entry and an alert for each overdue, unfinished note of the logged-in
        /// user that has no entry yet.
        /// </summary>
        void timerNotizen_Tick(object sender, EventArgs e)
        {
            // The count taken before anything is added marks where this tick's new entries start
            // in the list.
            int firstNew = notificationManager.Notifications.Count;
            try
            {
                XPQuery<tblNotizen> dpNotizen = new XPQuery<tblNotizen>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());


                // Only notes due yesterday or earlier qualify. On the 10th, a note due on the 9th
                // is shown and one due on the 10th waits until the next day.
                var notizenListe = from c in dpNotizen
                                   where c.deadLineDate.Date <= DateTime.Today.AddDays(-1) && c.assignedTo == Datenbank.Login.frm_login.Instance().User && c.notizErledigt == false
                                   select c;

                foreach (tblNotizen notiz in notizenListe)
                {
                    // The static Equals compares the IDs by value, so a boxed ID still matches the
                    // entry made on an earlier tick.
                    if (notificationManager.Notifications.Cast<IToastNotificationProperties>().Any(n => Equals(n.ID, notiz.datensatzID))) continue;

                    ToastNotification noti = new ToastNotification();
                    noti.Header = "To Do";
                    noti.ID = notiz.datensatzID;
                    // The first text line joins the headline and the note's source with " - ". The
                    // note text itself goes into Body2.
                    noti.Body = string.Format("{0} - {1}", notiz.Headline,notiz.notizQuelle);
                    noti.Body2 = notiz.Notiz;
                    // Text04 gives one header line followed by two lines of text, matching Header,
                    // Body and Body2.
                    noti.Template = ToastNotificationTemplate.Text04;
                    notificationManager.Notifications.Add(noti);
                }
            }
            catch
            {
            }
            // This loop runs only over the notifications added on this tick. A note already in
            // the list is not added again, so each overdue note raises its alert once.
            for (int i = firstNew; i < notificationManager.Notifications.Count; i++)
            {
                ShowNotification(i);
            }
        }

        /// <summary>
        /// Creates the alert control that ShowNotification draws on, so this must run before the
        /// first tick shows anything.
        /// </summary>
        private void InitNotifications()
        {
            // HTML text is switched on so the bold and line-break tags built in ShowNotification
            // are rendered. Alerts appear at the top right without a pin button.
            alertControl = new AlertControl
            {
                AllowHtmlText = true,
                FormLocation = AlertFormLocation.TopRight,
                ShowPinButton = false
            };
        }

        /// <summary>
        /// Turns the toast entry at the given index into a desktop alert: the header in bold, then
        /// Body and Body2 split by a break tag.
        /// </summary>
        private void ShowNotification(int index)
        {
            IToastNotificationProperties notType = notificationManager.Notifications[index];
            string text = string.Format("<b>{0}</b>", notType.Header);
            string text1 = string.Format("{0}</br> {1}", notType.Body, notType.Body2);
            // The note's ID travels with the alert in its Tag.
            alertControl.Show(this, new AlertInfo(text, text1,k3Projects.Properties.Resources._32_Alarme) { Tag = notType.ID });



        }

        /// <summary>
        /// Check Database to fix some issues
        /// </summary>
        private void GenerateRunningNumbers()
        {
            // For each project, items that are not notes and still have RunningNumber 0 are
            // numbered 1, 2, 3 in creation order. For example, three such items created on Monday,
            // Tuesday and Wednesday get 1, 2 and 3. The counter restarts at 1 for every project
            // and counts only those unnumbered items.
            DevExpress.Xpo.XPQuery<Projects> dpProjects = new DevExpress.Xpo.XPQuery<Projects>(DevExpress.Xpo.XpoDefault.Session);
            foreach (Projects projItem in dpProjects)
            {
                int iCounter = 1;
                foreach (var projBaseItem in projItem.ProjectItems.Where(x=> x.Type != ProjectBaseTemplate.baseTemplateType.Notiz && x.RunningNumber == 0).OrderBy(x=> x.CreationDate))
                {
                    projBaseItem.RunningNumber = iCounter;
                    iCounter++;
                    projBaseItem.Save();
                }
            }
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the new-task dialog. On OK it saves the task and its dynamic fields, attached
            // project details and documents, then may open the chosen base template.
            using (AddTask atNew = new AddTask(null, null, null))
            {
                if (atNew.ShowDialog(this) == DialogResult.OK)
                {
                    atNew.InternalTask.Save();
                    try
                    {
                        // The task's session is cast to a UnitOfWork so a single commit writes the
                        // task and every related object saved below. A session of another type
                        // throws here and ends up in the catch.
                        DevExpress.Xpo.UnitOfWork dpDataUpdate = (DevExpress.Xpo.UnitOfWork)atNew.InternalTask.Session;
                        foreach (tblDynamicFieldsForProjects iDynProj in atNew.InternalTask.ProjectsDynamicFields)
                        {
                            iDynProj.Save();
                        }

                        foreach (AttachedMembersToProjectDetails AttProj in atNew.InternalTask.AttachedProjectsDetails)
                        {
                            AttProj.Save();
                        }

                        foreach (centralGeneratedDocuments AttachedDocs in atNew.InternalTask.AttachedDocs)
                        {
                            AttachedDocs.Save();
                        }

                        dpDataUpdate.CommitChanges();

                    }
                    catch (Exception ex)
                    {
                        XtraMessageBox.Show(this, ex.Message);
                        // After a failed commit the method stops, so the offer to open the
                        // template is not made.
                        return;
                    }
                    // Guid.Empty means no base template was chosen in the dialog, so there is
                    // nothing to open.
                    if (atNew.SelectedBasetemplateOnNew != Guid.Empty)
                    {
                       
                            

                        if (XtraMessageBox.Show(this, TranslationStrings.TLS_TASK_Direkt_öffnen, TranslationStrings.TLS_MessageBoxTitleQ, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {

                            // The template is looked up in AuthProvider.UsedSession. If it is not
                            // found, the method ends without a message.
                            K3Daten.ProjectBaseTemplate thisTemplate = K3Daten.dbLookUp.getProjectBaseTemplateByID(atNew.SelectedBasetemplateOnNew, AuthProvider.UsedSession);
                            if (thisTemplate == null) return;
                            k3Projects.TemplateWrapper twNew = new k3Projects.TemplateWrapper(thisTemplate);
                            twNew.Show(this);
                        }
                    }
                }
            }
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The result of this dialog is not checked here, so whatever happens is handled inside
            // the dialog.
            using (AddTask atNew = new AddTask(null, true, null, null))
            {
                atNew.ShowDialog(this);
            }
        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Answering No lets the user pick a project and ties the appointment to it. Answering
            // Yes creates it with no project and with the internal scheduler data. If the project
            // picker is cancelled, no appointment is created.
            if (XtraMessageBox.Show(this, TLS_Terminanlegen, TranslationStrings.TLS_MessageBoxTitleQ, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                using (k3Projects.Project_Selektor PS = new k3Projects.Project_Selektor())
                {
                    if (PS.ShowDialog(this) == DialogResult.OK)
                    {
                        // The DataHelper values are set before each CreateNewAppointment call, so
                        // the new appointment starts with this project or with none.
                        DataHelper.SelectedProject = PS.SelectedProject;
                        DataHelper.UseSelecteBaseTemplateAsParent = false;
                        DataHelper.UseInternalSchedulerData = false;

                        ProjectTransferInformations.InternalCalender.schedulerControl1.CreateNewAppointment();
                    }
                }
            }
            else
            {
                DataHelper.SelectedProject = null;
                DataHelper.UseSelecteBaseTemplateAsParent = false;
                DataHelper.UseInternalSchedulerData = true;

                ProjectTransferInformations.InternalCalender.schedulerControl1.CreateNewAppointment();
            }
        }

        private void repositoryItemSearchLookUpEdit1_DoubleClick(object sender, EventArgs e)
        {
            // The sender must be the search lookup editor itself. Any other sender ends the
            // handler.
            DevExpress.XtraEditors.SearchLookUpEdit slueEdit = sender as DevExpress.XtraEditors.SearchLookUpEdit;
            if (slueEdit == null) return;
            DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit thisResIT = slueEdit.Properties;

            // The project row that matches the editor's key is exposed in
            // SelectedProjectFromMainMenu only while the QueryControl handler runs for
            // ProjectsMainNav, then it is cleared.
            SelectedProjectFromMainMenu = (K3Daten.Projects)thisResIT.GetRowByKeyValue(slueEdit.EditValue);
            windowsUIView1_QueryControl(this, new DevExpress.XtraBars.Docking2010.Views.QueryControlEventArgs(this.ProjectsMainNav));
            SelectedProjectFromMainMenu = null;
        }

        private void repositoryItemSearchLookUpEdit1_EditValueChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.SearchLookUpEdit slueEdit = sender as DevExpress.XtraEditors.SearchLookUpEdit;
            if (slueEdit == null) return;
            DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit thisResIT = slueEdit.Properties;

            // The project is handed over through this shared field only while loadDocuments runs,
            // then cleared. A key with no matching row leaves it null, and nothing is loaded.
            ProjectTransferInformations.SelectedProjectFromParticipantsForm = (K3Daten.Projects)thisResIT.GetRowByKeyValue(slueEdit.EditValue);
            if (ProjectTransferInformations.SelectedProjectFromParticipantsForm == null) return;

            // The projects document is activated first, and loading happens between BeginUpdate
            // and EndUpdate so the view redraws once. FirstOrDefault passes the project's first
            // participant link, or null if it has none.
            this.windowsUIView1.ActivateDocument(ProjectsMainNav);
            this.windowsUIView1.BeginUpdate();
            ((ProjectsWrapper)this.ProjectsMainNav.Control).loadDocuments(ProjectTransferInformations.SelectedProjectFromParticipantsForm.AttachedTeilnehmerForProjectReference.FirstOrDefault(), ProjectTransferInformations.SelectedProjectFromParticipantsForm, true);
            this.windowsUIView1.EndUpdate();

            ProjectTransferInformations.SelectedProjectFromParticipantsForm = null;

            // The control that loadDocuments opened last is activated in the inner document
            // manager. LastLoadedControl is then reset so a later load starts with no leftover
            // control.
            if (((ProjectsWrapper)this.ProjectsMainNav.Control).LastLoadedControl != null)
            {
                ((ProjectsWrapper)this.ProjectsMainNav.Control).documentManager1.BeginUpdate();

                ((ProjectsWrapper)this.ProjectsMainNav.Control).documentManager1.View.Controller.View.ActivateDocument(((ProjectsWrapper)this.ProjectsMainNav.Control).LastLoadedControl);

                ((ProjectsWrapper)this.ProjectsMainNav.Control).documentManager1.EndUpdate();

                ((ProjectsWrapper)this.ProjectsMainNav.Control).LastLoadedControl = null;

                var visDoc = ((ProjectsWrapper)this.ProjectsMainNav.Control).documentManager1.View.ActiveDocument;


            }
        }

        private void barButtonItem1_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            // The note overview opens without blocking the form and is owned by it.
            NotizOverview thisNoteOverview = new NotizOverview();
            thisNoteOverview.Show(this);
       }

        private void barButtonItem2_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            // The work-time overview is built for the user who is currently logged in.
            WorkTimesOverviewWrapper thisWorkTimes = new WorkTimesOverviewWrapper(Datenbank.Login.frm_login.Instance().User);
            thisWorkTimes.Show(this);
       }

        private void P3_MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user asks for confirmation and records the logoff. Other
            // close reasons skip all of this.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (XtraMessageBox.Show(this, string.Format(TLS_P3schließen, "p:3"), TranslationStrings.TLS_MessageBoxTitleQ, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                }
                else
                {
                    try
                    {
                        // The login record that matches this session's GUID gets its logoff time
                        // stamped. If no record is found, nothing is written.
                        loginStates thisLogInState = DevExpress.Xpo.XpoDefault.Session.FindObject<loginStates>(new DevExpress.Data.Filtering.BinaryOperator("UserSession", centralTempDataStore.Instance().SessionGuidLoggedInUser));
                        if (thisLogInState != null)
                        {
                            thisLogInState.LogOffTime = DateTime.Now;
                            thisLogInState.Save();
                        }
                    }
                    catch (Exception ex)
                    {
                        XtraMessageBox.Show(this, "Log Off Error");
                    }

                    try
                    {
                        // The first three letters of SESSIONNAME, upper-cased, pick the case:
                        // "Console" gives "CON" and "RDP-Tcp#2" gives "RDP". A missing variable or
                        // one shorter than three characters throws, and the catch shows a message.
                        // Citrix and Remote Desktop sessions leave the indexer running.
                        switch (Environment.GetEnvironmentVariable("SESSIONNAME").ToUpper().Substring(0, 3))
                        {
                            case "ICA":
                                Console.WriteLine("Running from Citrix");
                                break;
                            case "RDP":
                                Console.WriteLine("Running from Terminal Server/Remote Desktop");
                                break;
                            case "CON":
                                Console.WriteLine("Running from PC");
                                KillIndexer();

                                break;
                            default:
                                Console.WriteLine("UnDetermined");
                                KillIndexer();
                                break;
                        }
                    }
                    catch (Exception exx)
                    {
                        XtraMessageBox.Show(this, "Kill Index Error");
                    }
                }
            }
        }

        /// <summary>
        /// Ends the first running process named IndexService, if there is one. Any further
        /// processes with that name are only disposed, not killed.
        /// </summary>
        private void KillIndexer()
        {
            // This call returns an empty array if no processes are running
            var processes = Process.GetProcessesByName("IndexService");
            try
            {
                if (processes.Length > 0)
                {
                    Process p = processes[0];

                    // The HasExited check skips Kill when the process has already ended between
                    // the lookup and this line.
                    if (!p.HasExited)
                    {
                        p.Kill();
                    }
                }
            }
            finally
            {
                // Make sure to dispose AFTER the call to Kill and gives the OS
                // a chance to clean up system resources
                foreach (var p in processes)
                {
                    p.Dispose();
                }
            }
        }

        /// <summary>
        /// Makes two database updates. First it deletes dynamic field rows whose project is marked
        /// deleted. Then, once per database, it copies computed comment values into their stored
        /// fields.
        /// </summary>
        private void CommonP3Updates()
        {
            UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();

            XPQuery<tblDynamicFieldsForProjects> dpDynFelder = new XPQuery<tblDynamicFieldsForProjects>(uow);
            List<tblDynamicFieldsForProjects> dynFielder = new List<tblDynamicFieldsForProjects>();

            foreach (tblDynamicFieldsForProjects dynFeld in dpDynFelder)
            {
                if (dynFeld.ProjectsReference.IsDeleted) dynFielder.Add(dynFeld);
            }
            // All orphaned rows are deleted in one call and committed together. An empty list
            // commits nothing.
            uow.Delete(dynFielder);
            uow.CommitChanges();

            // The marker record "CommentsP3UpdateLastComment" shows the copy has already run. If
            // it exists, the whole block is skipped.
            centralStorageEngine cSE = uow.FindObject<centralStorageEngine>(new BinaryOperator("DocName", "CommentsP3UpdateLastComment"));
            if (cSE == null)
            {
                XPQuery<ProjectBaseTemplate> dpBase = new XPQuery<ProjectBaseTemplate>(uow);
                // Notes and supervisor templates are left out of the copy.
                foreach (ProjectBaseTemplate base1 in dpBase.Where(x => x.Type != ProjectBaseTemplate.baseTemplateType.Notiz && x.Type != ProjectBaseTemplate.baseTemplateType.Supervisor))
                {
                    // Stored values are filled only when they are still unset (a count of 0 or
                    // DateTime.MinValue). Values that are already filled are kept.
                    if (base1.PersistentCommentCount == 0)
                    {
                        base1.PersistentCommentCount = base1.CommentCounts;
                    }

                    if (base1.PersistentLastCommentDate == DateTime.MinValue)
                    {
                        base1.PersistentLastCommentDate = base1.LastComment;
                    }

                    base1.Save();
                }
                // The templates are committed before the marker is created. If that commit fails,
                // no marker is written and the copy runs again next time.
                uow.CommitChanges();
                cSE = new centralStorageEngine(uow);
                cSE.DocName = "CommentsP3UpdateLastComment";
                cSE.VersionsID = 0;
                cSE.Save();
                uow.CommitChanges();
            }

        }

        private void barButtonItemGlobalSearch_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void barButtonItem2_ItemClick_2(object sender, ItemClickEventArgs e)
        {
            // The checker gets this form as its constructor argument and is shown as a modal
            // dialog.
            PendingAppointmentRequestChecker thisWindow = new PendingAppointmentRequestChecker(this);
            if (thisWindow.ShowDialog() == DialogResult.OK)
            {

            }
        }

        /// <summary>
        /// Opens the given project in the projects view by the same steps as the search editor
        /// handler, but without its check for null.
        /// </summary>
        public void OpenProjectsSelectedFromChildForms(Projects projects)
        {
            ProjectTransferInformations.SelectedProjectFromParticipantsForm = projects;
            this.windowsUIView1.ActivateDocument(ProjectsMainNav);
            this.windowsUIView1.BeginUpdate();
            ((ProjectsWrapper)this.ProjectsMainNav.Control).loadDocuments(ProjectTransferInformations.SelectedProjectFromParticipantsForm.AttachedTeilnehmerForProjectReference.FirstOrDefault(), ProjectTransferInformations.SelectedProjectFromParticipantsForm, true);
            this.windowsUIView1.EndUpdate();

            ProjectTransferInformations.SelectedProjectFromParticipantsForm = null;

            if (((ProjectsWrapper)this.ProjectsMainNav.Control).LastLoadedControl != null)
            {
                ((ProjectsWrapper)this.ProjectsMainNav.Control).documentManager1.BeginUpdate();

                ((ProjectsWrapper)this.ProjectsMainNav.Control).documentManager1.View.Controller.View.ActivateDocument(((ProjectsWrapper)this.ProjectsMainNav.Control).LastLoadedControl);

                ((ProjectsWrapper)this.ProjectsMainNav.Control).documentManager1.EndUpdate();

                ((ProjectsWrapper)this.ProjectsMainNav.Control).LastLoadedControl = null;

                var visDoc = ((ProjectsWrapper)this.ProjectsMainNav.Control).documentManager1.View.ActiveDocument;


            }
        }

        /// <summary>
        /// Opens the template's base project and expects the active document afterwards to be a
        /// ProjectsP3. It then focuses the template in that document's navigation tree and loads
        /// it.
        /// </summary>
        public void OpenProject(ProjectBaseTemplate basetemplate)
        {
            OpenProjectsSelectedFromChildForms(basetemplate.BaseProject);
            BaseDocument selDoc = ((ProjectsWrapper)this.ProjectsMainNav.Control).documentManager1.View.ActiveDocument;
            ProjectsP3 pProj = (ProjectsP3)selDoc.Control;
            pProj.NavigationTree.SetFocusedValue(basetemplate);
            pProj.loadProjectTemplate(basetemplate, false, null);
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose and when the container exists.
            // The base class is disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
