/*
 * Drives a project view: choosing a project in lookUpProjekte fills NavigationTree with that
 * project's template items and builds an HTML summary in lblSummary. The add-task and add-issue
 * handlers run the AddTask dialog, save the new item's dependent objects, commit the dialog's unit
 * of work, then requery the tree from AuthProvider.UsedSession and open the new item through
 * loadProjectTemplate. The tree's unbound columns are filled per row according to the item's type,
 * and resolved items are drawn struck out. State is shared through DataHelper (selected project,
 * selected template, scheduler flags) and through centralTempDataStore, which carries the e-mail
 * being dragged. Most handlers first resolve the current Projects row from the lookup's EditValue
 * and do nothing when no row matches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using K3Daten;
using k3Projects;
using k3ProjectMails;
using Data = K3Daten.Data;

namespace MITETOR
{
    public partial class ProjectsP3 : DevExpress.XtraEditors.XtraUserControl, IObserver
    {
        /// <summary>
        /// Runs whenever the lookup selection changes; the chosen project is stored in
        /// DataHelper.SelectedProject and the calendar resources are reloaded from the project's
        /// own session before the tree is rebound.
        /// </summary>
        public void lookUpProjekte_EditValueChanged(object sender, EventArgs e)
        {
            Projects p = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (p == null) return;

            DataHelper.SelectedProject = p;

            DataHelper.ReloadCalenderResources(p.Session);

            // The tree shows every template item of the project except the project header entry,
            // queried in the project's session.
            var xpQuery_ProjectTemplate = new XPQuery<ProjectBaseTemplate>(p.Session);
            
            var objPre = from c in xpQuery_ProjectTemplate
                         where c.BaseProject == p && c.Type != ProjectBaseTemplate.baseTemplateType.projectHeader
                         select c;

            NavigationTree.DataSource = objPre.ToList();

            // Collects the TNID of every internal participant whose GroupIndex equals that of a
            // participant attached to the project; a group with several members adds several IDs.
            var result = new List<int>();

            foreach(tblTeilnehmer t in p.AttachedTeilnehmerForProjectReference)
            {
                var groupTN = from c1 in Data.centralTempDataStore.Instance().xpTeilnehmerIntern
                              where c1.GroupIndex == t.GroupIndex
                              select c1.TNID;
                
                result.AddRange(groupTN.ToList());
                                
            }
            
            int anzahl = 0;
            string htmlStr = "Zugeordnete Personen: <br />";

            // Appends each attached member's reversed display name. The counter breaks the line
            // after every third name: names 1 and 2 are followed by " | ", name 3 by "<br />",
            // name 4 starts the next line.
            foreach (AttachedMembersToProject membersToProject in p.AttachedProjects)
            {
                anzahl++;
                htmlStr = htmlStr + membersToProject.LinkUser.DisplayNameReverse + ((anzahl % 3) == 0 ? "<br />" : " | ");

            }

            htmlStr += "<br />Details:";

            // Each dynamic field of the project's single configuration adds one "description ->
            // value" line to the summary.
            foreach (var f in p.ProjectsDynamicFieldsMasterSingleConfig)
            {
                htmlStr += f.Description + " -> " + f.Value + "<br />";
            }

            lblSummary.Text = htmlStr;
        }
        private void lblAddTask_Click(object sender, EventArgs e)
        {
            // Creates a top-level task: AddTask gets no existing task and no parent, only the
            // project.
            Projects p = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (p == null) return;

            using (AddTask dialog = new AddTask(null, p, null))
            {
                // Only an OK result continues; any other dialog result leaves without saving.
                if (dialog.ShowDialog(this) != DialogResult.OK) { return; }

                DataHelper.SelectedBaseTemplate = (ProjectBaseTemplate)dialog.InternalTask;

                try
                {
                    // The dialog's session is cast to UnitOfWork, so a different session type
                    // throws here and lands in the catch below.
                    UnitOfWork unitOfWork = (UnitOfWork)dialog.InternalTask.Session;

                    // Dynamic fields, member details and generated documents are saved into the
                    // same unit of work first, so that the one CommitChanges call writes them
                    // together with the task.
                    foreach (tblDynamicFieldsForProjects dfp in ((ProjectBaseTemplate)dialog.InternalTask).ProjectsDynamicFields)
                    {
                        dfp.Save();
                    }

                    foreach (AttachedMembersToProjectDetails atp in ((ProjectBaseTemplate)dialog.InternalTask).AttachedProjectsDetails)
                    {
                        atp.Save();
                    }

                    foreach (centralGeneratedDocuments cgd in ((ProjectBaseTemplate)dialog.InternalTask).AttachedDocs)
                    {
                        cgd.Save();
                    }
                    
                    unitOfWork.CommitChanges();

                }
                catch (Exception ex) { XtraMessageBox.Show(this, ex.Message); return; }


                // This requery runs in AuthProvider.UsedSession and, unlike the selection handler,
                // does not filter out the project header item.
                var xpQuery_ProjectTemplate = new XPQuery<ProjectBaseTemplate>(AuthProvider.UsedSession);

                var objPre = from c in xpQuery_ProjectTemplate
                             where c.BaseProject == p
                             select c;

                NavigationTree.DataSource = objPre.ToList();


                // The new task is fetched again by its BaseID in UsedSession so
                // loadProjectTemplate works on an object of that session rather than the dialog's
                // unit of work.
                ProjectsTask pt = AuthProvider.UsedSession.GetObjectByKey<ProjectsTask>(dialog.InternalTask.BaseID);

                

                loadProjectTemplate(pt, false, null);
            }
        }

        private void lblAddIssue_Click(object sender, EventArgs e)
        {
            Projects p = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (p == null) return;

            // The four-argument AddTask constructor with false is used here to create an issue
            // instead of a task.
            using (AddTask dialog = new AddTask(null, false, p, null))
            {
                // Only Cancel aborts here; OK and any other result go on to save the issue.
                if (dialog.ShowDialog(this) == DialogResult.Cancel) { return; }

                DataHelper.SelectedBaseTemplate = (ProjectBaseTemplate)dialog.InternalIssue;

                try
                {
                    UnitOfWork unitOfWork = (UnitOfWork)dialog.InternalIssue.Session;

                    foreach (tblDynamicFieldsForProjects dfp in ((ProjectBaseTemplate)dialog.InternalIssue).ProjectsDynamicFields)
                    {
                        dfp.Save();
                    }

                    foreach (AttachedMembersToProjectDetails atp in ((ProjectBaseTemplate)dialog.InternalIssue).AttachedProjectsDetails)
                    {
                        atp.Save();
                    }

                    foreach (centralGeneratedDocuments cgd in ((ProjectBaseTemplate)dialog.InternalIssue).AttachedDocs)
                    {
                        cgd.Save();
                    }

                    unitOfWork.CommitChanges();

                }
                catch (Exception ex) { XtraMessageBox.Show(this, ex.Message); return; }


                var xpQuery_ProjectTemplate = new XPQuery<ProjectBaseTemplate>(AuthProvider.UsedSession);

                var objPre = from c in xpQuery_ProjectTemplate
                             where c.BaseProject == p
                             select c;

                NavigationTree.DataSource = objPre.ToList();

                // As with tasks, the issue is looked up by BaseID in UsedSession before it is
                // opened.
                ProjectsIssue pi = AuthProvider.UsedSession.GetObjectByKey<ProjectsIssue>(dialog.InternalIssue.BaseID);

                loadProjectTemplate(pi, false, null);
            }
        }

        private void lblAddAppointment_Click(object sender, EventArgs e)
        {
            // Appointments are created through the calendar module's scheduler, so nothing happens
            // until that module has been loaded.
            if (!ProjectTransferInformations.CalenderModuleIsLoaded)
            {
                XtraMessageBox.Show(this, TLS_Kalendermodulmanuellladen);
                return;
            }


            if (DataHelper.SelectedProject == null) return;
            
            // Both DataHelper flags are set before the scheduler opens its new-appointment form,
            // so that form sees a project-level appointment without a template parent.
            DataHelper.UseSelecteBaseTemplateAsParent = false;

            DataHelper.UseInternalSchedulerData = false;

            // SelectedProject is re-read from the lookup, so the appointment attaches to the
            // project currently shown even if DataHelper held another one.
            DataHelper.SelectedProject = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);


            ProjectTransferInformations.InternalCalender.schedulerControl1.CreateNewAppointment();

            RefreshNavigation((Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue), false);

            // UseInternalSchedulerData is set back to true only after the appointment flow and the
            // tree refresh have run.
            DataHelper.UseInternalSchedulerData = true;

        }

        private void barButtonItemBasisDaten_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Projects p = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (p == null) return;

            // The edit dialog's result is not checked; the project collection is always reloaded
            // and rebound afterwards so changed base data appears in the lookup.
            using (CreateAndEditProject c = new CreateAndEditProject(p, string.Empty, string.Empty, false))
            {
                c.ShowDialog(this);

                xpCollectionProjects.Reload();

                lookUpProjekte.Properties.DataSource = xpCollectionProjects;

            }

        }

        private void neuerTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Projects p = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (p == null) return;

            // The focused tree row becomes the parent of the new task, so a row must be focused.
            var smallTask = (ProjectBaseTemplate)NavigationTree.GetFocusedRow();
            if (smallTask == null) return;

            using (AddTask dialog = new AddTask(null, p, smallTask))
            {
                if (dialog.ShowDialog(this) == DialogResult.Cancel) { return; }

                try
                {
                    UnitOfWork unitOfWork = (UnitOfWork)dialog.InternalTask.Session;

                    foreach (tblDynamicFieldsForProjects dfp in ((ProjectBaseTemplate)dialog.InternalTask).ProjectsDynamicFields)
                    {
                        dfp.Save();
                    }

                    foreach (AttachedMembersToProjectDetails atp in ((ProjectBaseTemplate)dialog.InternalTask).AttachedProjectsDetails)
                    {
                        atp.Save();
                    }

                    foreach (centralGeneratedDocuments cgd in ((ProjectBaseTemplate)dialog.InternalTask).AttachedDocs)
                    {
                        cgd.Save();
                    }

                    unitOfWork.CommitChanges();

                }
                catch (Exception ex) { XtraMessageBox.Show(this, ex.Message); return; }
                
                // After the commit, the selected template is taken from UsedSession by the new
                // task's BaseID rather than from the dialog's own object.
                DataHelper.SelectedBaseTemplate = dbLookUp.getProjectBaseTemplateByID(((ProjectBaseTemplate)dialog.InternalTask).BaseID, AuthProvider.UsedSession);
                
                var xpQuery_ProjectTemplate = new XPQuery<ProjectBaseTemplate>(AuthProvider.UsedSession);

                var objPre = from c in xpQuery_ProjectTemplate
                             where c.BaseProject == p && c.Type != ProjectBaseTemplate.baseTemplateType.projectHeader
                             select c;

                NavigationTree.DataSource = objPre.ToList();


                loadProjectTemplate(AuthProvider.UsedSession.GetObjectByKey<ProjectsTask>(dialog.InternalTask.BaseID), false, null);

            }

        }

        /// <summary>
        /// Supplies values for the tree's unbound columns, one cell request at a time; each block
        /// acts only when the column name matches and data is being read.
        /// </summary>
        private void NavigationTree_CustomUnboundColumnData(object sender, TreeListCustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName == "typeEnum" && e.IsGetData)
            {
                ProjectBaseTemplate pb = (ProjectBaseTemplate)e.Row;
                if (pb == null) return;

                // Icon index by type: issue 0, appointment 1, task 2, project header 3, survey 4.
                // Any other type leaves the cell empty.
                switch (pb.Type)
                {
                    case ProjectBaseTemplate.baseTemplateType.issue:
                        e.Value = svgImageCollection2[0];
                        break;

                    case ProjectBaseTemplate.baseTemplateType.task:
                        e.Value = svgImageCollection2[2];
                        break;

                    case ProjectBaseTemplate.baseTemplateType.projectHeader:
                        e.Value = svgImageCollection2[3];
                        break;
                    case ProjectBaseTemplate.baseTemplateType.appointment:
                        e.Value = svgImageCollection2[1];
                        break;
                    case ProjectBaseTemplate.baseTemplateType.survey:
                        e.Value = svgImageCollection2[4];
                        break;
                }
            }

            if (e.Column.FieldName == "EndDate" && e.IsGetData)
            {
                
                // End date only exists for tasks (latest completion date) and appointments (end
                // time); other types leave the cell empty. Each request loads the typed object by
                // BaseID from UsedSession.
                ProjectBaseTemplate pb = (ProjectBaseTemplate)e.Row;

                switch (pb.Type)
                {
                    case ProjectBaseTemplate.baseTemplateType.issue:
                        break;

                    case ProjectBaseTemplate.baseTemplateType.task:
                        ProjectsTask pt = AuthProvider.UsedSession.GetObjectByKey<ProjectsTask>(pb.BaseID);
                        
                        e.Value = pt.TaskLatestCompletionDate;
                        break;

                    case ProjectBaseTemplate.baseTemplateType.projectHeader:
                        break;
                    case ProjectBaseTemplate.baseTemplateType.appointment:
                        ProjectsAppointment pa = AuthProvider.UsedSession.GetObjectByKey<ProjectsAppointment>(pb.BaseID);
                        e.Value = pa.EndTime;
                        break;
                    case ProjectBaseTemplate.baseTemplateType.survey:
                        break;
                }
            }

            if (e.Column.FieldName== "StartDate" && e.IsGetData)
            {
                ProjectBaseTemplate pb = (ProjectBaseTemplate)e.Row;
                if (pb == null) return;

                // Start date comes from the task's defined start date or the appointment's start
                // time; issues and headers stay empty.
                switch (pb.Type)
                {
                    case ProjectBaseTemplate.baseTemplateType.issue:
                        break;

                    case ProjectBaseTemplate.baseTemplateType.task:
                        ProjectsTask pt = AuthProvider.UsedSession.GetObjectByKey<ProjectsTask>(pb.BaseID);
                        e.Value = pt.TaskDefiendStartDate;
                        break;

                    case ProjectBaseTemplate.baseTemplateType.projectHeader:
                        break;
                    case ProjectBaseTemplate.baseTemplateType.appointment:
                        ProjectsAppointment pa = AuthProvider.UsedSession.GetObjectByKey<ProjectsAppointment>(pb.BaseID);
                        e.Value = pa.StartTime;
                        break;

                }
            }

            // The comment counter column shows the item's CommentCounts value.
            if (e.Column.FieldName == "CountAlternativ" && e.IsGetData)
            {
                var entity = (ProjectBaseTemplate)e.Row;
                if (entity == null) return;

                e.Value = entity.CommentCounts;
            }
        }

        /// <summary>
        /// Editing is only wired up for tasks; issues, headers and appointments fall through with
        /// no action.
        /// </summary>
        private void edititierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Projects p = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (p == null) return;

            var selTask = (ProjectBaseTemplate)NavigationTree.GetFocusedRow();
            if (selTask == null) return;

            switch (selTask.Type)
            {
                case ProjectBaseTemplate.baseTemplateType.issue:
                    break;
                case ProjectBaseTemplate.baseTemplateType.projectHeader:
                    break;
                case ProjectBaseTemplate.baseTemplateType.task:
                    // The focused row is cast straight to ProjectsTask, so this branch relies on
                    // task rows being ProjectsTask objects.
                    var selectedTask = (ProjectsTask)NavigationTree.GetFocusedRow();
                    if (selectedTask == null) return;

                    using (AddTask dialog = new AddTask(selectedTask, p, selTask))
                    {
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                        {
                            // After OK both references are reloaded from the task's session and
                            // the focused node is repainted, so the edited values appear without
                            // rebuilding the whole tree.
                            Session currentSession = selectedTask.Session;

                            currentSession.Reload(selectedTask);
                            currentSession.Reload(selTask);

                            NavigationTree.RefreshNode(NavigationTree.FocusedNode);
                        }
                    }
                    break;
                case ProjectBaseTemplate.baseTemplateType.appointment:
                    break;
            }

            
        }

        private void NavigationTree_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag entering the tree is offered as a copy, whatever its data.
            e.Effect = DragDropEffects.Copy;
        }

        private void NavigationTree_DragDrop(object sender, DragEventArgs e)
        {
            // A drop is only handled when centralTempDataStore marks the project form as the drag
            // source; other sources are ignored.
            switch (Data.centralTempDataStore.Instance().SelectedEmailDragDropSource)
            {
                case Data.centralTempDataStore.projectSelectedDragDropForm.projectForm:

                    
                    DXDragEventArgs args = NavigationTree.GetDXDragEventArgs(e);
                    DragInsertPosition position = args.DragInsertPosition;
                    TreeListNode targetNode = args.TargetNode;

                    var info = NavigationTree.CalcHitInfo(new Point(args.X, args.Y));

                    // The e-mail attaches to the focused row, not to the node under the drop
                    // point.
                    var smallTask = (ProjectBaseTemplate)NavigationTree.GetFocusedRow();
                    if (smallTask == null) return;

                    if (Data.centralTempDataStore.Instance().SelectedEMailDragDrop != null)
                    {
                        // The dragged e-mail is fetched by its internID from UsedSession so it
                        // belongs to the same session as the tree items.
                        tblEMails tmpMail = AuthProvider.UsedSession.GetObjectByKey<tblEMails>(Data.centralTempDataStore.Instance().SelectedEMailDragDrop.internID);
                        // An exception from adding the mail is caught and its message held only in
                        // a local, so the save and reload below still run.
                        try
                        {
                            smallTask.AttachedEMail.Add(tmpMail);
                        }
                        catch (Exception ex)
                        {
                            string message = ex.Message;
                        }

                        // Saving and then reloading the item writes the new mail link and
                        // refreshes the item's state from the session.
                        smallTask.Save();
                        smallTask.Reload();

                    }
                    break;
            }
        }

        private void lblAddSurvey_Click(object sender, EventArgs e)
        {
            Projects p = (Projects) lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (p == null) return;

            // The survey editor receives the project's session before LoadData, then loadForm
            // binds it to the project; it opens as a new tab and is activated at once.
            ucCommonDataExtension newEx = new ucCommonDataExtension();
            newEx.Dock = DockStyle.Fill;
            newEx.ses = p.Session;
            newEx.LoadData();

            newEx.loadForm(p);

            documentManagerDetailsWrapper1.tabbedView1.AddDocument(newEx);

            documentManagerDetailsWrapper1.tabbedView1.ActivateDocument(newEx);
        }

        /// <summary>
        /// Resolved items are shown struck out and italic; rows that are not templates or not
        /// resolved keep the default look.
        /// </summary>
        private void NavigationTree_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            ProjectBaseTemplate project = NavigationTree.GetRow(e.Node.Id) as ProjectBaseTemplate;
            if (project == null) return;

            if (!project.IsResolved) return;

            e.Appearance.FontStyleDelta = System.Drawing.FontStyle.Strikeout | System.Drawing.FontStyle.Italic;
        }

        /// <summary>
        /// Switches the lookup to the projects the user is allowed to see; the tree is not reloaded
        /// here.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            lookUpProjekte.Properties.DataSource = AuthProvider.AllowedProjects;
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Switches the lookup to the customer projects.
            lookUpProjekte.Properties.DataSource = AuthProvider.CustomerProjects;
        }

        /// <summary>
        /// Rebuilds the tree for the current project without any dialog, using the same filter as
        /// the selection handler but in UsedSession.
        /// </summary>
        private void aktualisierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Projects p = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (p == null) return;


            DataHelper.SelectedProject = p;

            var xpQuery_ProjectTemplate = new XPQuery<ProjectBaseTemplate>(AuthProvider.UsedSession);

            var objPre = from c in xpQuery_ProjectTemplate
                         where c.BaseProject == p && c.Type != ProjectBaseTemplate.baseTemplateType.projectHeader
                         select c;

            NavigationTree.DataSource = objPre.ToList();
        }

        private void neuesIssueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Projects p = (Projects)lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue);
            if (p == null) return;

            // The focused row becomes the parent of the new issue.
            var smallTask = (ProjectBaseTemplate)NavigationTree.GetFocusedRow();
            if (smallTask == null) return;
            
            using (AddTask dialog = new AddTask(null, false, p, smallTask))
            {
                if (dialog.ShowDialog(this) == DialogResult.Cancel) { return; }

                try
                {
                    UnitOfWork unitOfWork = (UnitOfWork)dialog.InternalIssue.Session;

                    foreach (tblDynamicFieldsForProjects dfp in ((ProjectBaseTemplate)dialog.InternalIssue).ProjectsDynamicFields)
                    {
                        dfp.Save();
                    }

                    foreach (AttachedMembersToProjectDetails atp in ((ProjectBaseTemplate)dialog.InternalIssue).AttachedProjectsDetails)
                    {
                        atp.Save();
                    }

                    foreach (centralGeneratedDocuments cgd in ((ProjectBaseTemplate)dialog.InternalIssue).AttachedDocs)
                    {
                        cgd.Save();
                    }
                    
                    unitOfWork.CommitChanges();

                }
                catch (Exception ex) { XtraMessageBox.Show(this, ex.Message); return; }


                // Unlike the task variant, this path leaves DataHelper.SelectedBaseTemplate
                // unchanged before it reloads the tree and opens the issue.
                var xpQuery_ProjectTemplate = new XPQuery<ProjectBaseTemplate>(AuthProvider.UsedSession);

                var objPre = from c in xpQuery_ProjectTemplate
                             where c.BaseProject == p && c.Type != ProjectBaseTemplate.baseTemplateType.projectHeader
                             select c;

                NavigationTree.DataSource = objPre.ToList();


                loadProjectTemplate(AuthProvider.UsedSession.GetObjectByKey<ProjectsIssue>(dialog.InternalIssue.BaseID), false, null);

            }
        }
    }
}
