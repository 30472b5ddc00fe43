/*
 * Handles the projects control's menus, its navigation tree and its document tabs. It creates
 * tasks, issues and appointments for the project chosen in lookUpProjekte, deletes tree entries
 * only when nothing hangs off them, and saves and restores tree layouts as documents in the
 * database. loadProjectTemplate is the main path: tree clicks and the create dialogs end there. It
 * either activates a tab that already shows the template or builds a new one, and records the
 * opened BaseID in the workspace storage matched by selectedCustomer; TabbedView1_DocumentClosing
 * removes that BaseID again. Shared state sits in static K3Daten.DataHelper values, which the
 * appointment handlers set before calling the scheduler and reset after it, and in the cent
 * collection, which InitializePopupMenu loads before either popup handler reads it.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Nodes;
using MITETOR.UI.DataControls;
using K3Daten;
using k3ProjectMails;
using k3Projects;
using Microsoft.Win32;
using P3.Booking;
using Action = System.Action;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace MITETOR {
    public partial class ProjectsP3 : DevExpress.XtraEditors.XtraUserControl, IObserver {

        #region (Properties)

        /// <summary>
        /// Its repGuid is matched against WorkspaceStorage.OpenCustomers when tabs are opened
        /// without initLoad and when tabs are closed. Both paths read repGuid directly, so this
        /// must be set before either happens.
        /// </summary>
        public K3Daten.tblTeilnehmer selectedCustomer { get; set; }
        #endregion

        #region Private Methods



        #region Event Methods

        #region InternalCalendar Methods



        private void calendar1_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// Creates a calendar appointment whose parent is the focused navigation-tree entry. If the
        /// calendar module is not loaded, only a message is shown.
        /// </summary>
        private void neuerTerminToolStripMenuItem_Click(object sender, System.EventArgs e) {


            if (!k3Projects.ProjectTransferInformations.CalenderModuleIsLoaded) {

                XtraMessageBox.Show(this, TLS_Kalendermodulmanuellladen);


            } else {
                if (K3Daten.DataHelper.SelectedProject == null) {
                    return;
                }

                K3Daten.ProjectBaseTemplate dataRow = (K3Daten.ProjectBaseTemplate)NavigationTree.GetFocusedRow();
                if (dataRow == null) return;
                // These static DataHelper values are set before CreateNewAppointment and reset
                // after it, so they are in effect only for that call; keep this order when
                // changing it.
                K3Daten.DataHelper.SelectedBaseTemplate = dataRow;

                K3Daten.DataHelper.UseSelecteBaseTemplateAsParent = true;

                K3Daten.DataHelper.UseInternalSchedulerData = false;
                K3Daten.DataHelper.SelectedProject = lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue) as Projects;
                k3Projects.ProjectTransferInformations.InternalCalender.schedulerControl1.CreateNewAppointment();


                this.RefreshNavigation(lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue) as Projects);
                // Restores the default scheduler source, and clears the parent template so it does
                // not stay in DataHelper after this appointment.
                K3Daten.DataHelper.UseInternalSchedulerData = true;

                K3Daten.DataHelper.SelectedBaseTemplate = null;
            }

        }

        #endregion



        #region ContextMenu Events

        /// <summary>
        /// Opens the AddTask dialog for the project in lookUpProjekte. On any result other than
        /// Cancel, the new task becomes SelectedBaseTemplate, the tree is rebound to every template
        /// of that project, and the task is opened as a tab.
        /// </summary>
        private void CreateTask_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            //xproject laden
            Projects dataRowProject = lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue) as Projects;
            // With no project chosen in the lookup, the menu item does nothing.
            if (dataRowProject == null) {

                return;
            }

            using (MITETOR.AddTask dlg = new MITETOR.AddTask(null, dataRowProject)) {

                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel) return;

                K3Daten.DataHelper.SelectedBaseTemplate = dlg.InternalTask;


                //Daten zurücksetzen in der KontrolUI
                DevExpress.Xpo.XPQuery<K3Daten.ProjectBaseTemplate> xpQuery = new DevExpress.Xpo.XPQuery<K3Daten.ProjectBaseTemplate>(k3Projects.AuthProvider.UsedSession);
                // The query runs on AuthProvider.UsedSession. ToList turns it into a fixed list
                // that becomes the tree's new DataSource.
                var query = from c in xpQuery
                            where c.BaseProject == dataRowProject
                            select c;

                NavigationTree.DataSource = query.ToList();
                loadProjectTemplate(dlg.InternalTask);

            }
        }
        /// <summary>
        /// Works like CreateTask_ItemClick, but it uses the AddTask overload with the extra false
        /// argument and takes the dialog's InternalIssue instead of InternalTask.
        /// </summary>
        private void createIssue_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            //xproject laden
            Projects dataRowProject = lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue) as Projects;
            if (dataRowProject == null) {

                return;
            }

            using (MITETOR.AddTask dlg = new MITETOR.AddTask(null, false, dataRowProject)) {

                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel) return;


                K3Daten.DataHelper.SelectedBaseTemplate = dlg.InternalIssue;





                //Datenquelle zurücksetzen
                DevExpress.Xpo.XPQuery<K3Daten.ProjectBaseTemplate> xpQuery = new DevExpress.Xpo.XPQuery<K3Daten.ProjectBaseTemplate>(k3Projects.AuthProvider.UsedSession);
                var query = from c in xpQuery
                            where c.BaseProject == dataRowProject
                            select c;

                NavigationTree.DataSource = query.ToList();
                loadProjectTemplate(dlg.InternalIssue);
            }
        }
        /// <summary>
        /// Works like neuerTerminToolStripMenuItem_Click, except that
        /// UseSelecteBaseTemplateAsParent is false and SelectedBaseTemplate is left as it is. The
        /// appointment is therefore not attached to the focused tree entry.
        /// </summary>
        private void createAppointment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {

            if (!k3Projects.ProjectTransferInformations.CalenderModuleIsLoaded) {


                XtraMessageBox.Show(this, TLS_Kalendermodulmanuellladen);


            } else {
                if (K3Daten.DataHelper.SelectedProject == null) {
                    return;
                }

                K3Daten.DataHelper.UseSelecteBaseTemplateAsParent = false;
                K3Daten.DataHelper.UseInternalSchedulerData = false;
                K3Daten.DataHelper.SelectedProject = lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue) as Projects;
                k3Projects.ProjectTransferInformations.InternalCalender.schedulerControl1.CreateNewAppointment();

                this.RefreshNavigation(lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue) as Projects);
                K3Daten.DataHelper.UseInternalSchedulerData = true;
            }
        }

        #endregion

        private void accordionControlElement3_Click(object sender, EventArgs e) {

        }

        private void accordionControlElement2_Click(object sender, EventArgs e) {

        }
        #region Right Click context menu on navigationtree
        /// <summary>
        /// Deletes the focused entry after a Yes confirmation. The delete only happens if the entry
        /// has no e-mails, no documents, no time bookings and no child entries; otherwise
        /// TLS_Loeschennichtmoeglich is shown.
        /// </summary>
        private void löschenToolStripMenuItem_Click(object sender, EventArgs e) {

            K3Daten.ProjectBaseTemplate dataRow = (K3Daten.ProjectBaseTemplate)NavigationTree.GetFocusedRow();
            if (dataRow == null) return;
            if (XtraMessageBox.Show(this, TLS_Eintragloeschen, K3Daten.TranslationStrings.TLS_MessageBoxTitleQ, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                bool CanDelete = true;
                if (dataRow.CountEMails > 0) CanDelete = false;
                if (dataRow.CountDocs > 0) CanDelete = false;
                if (dataRow.TimeToProjectsBaseTemplate.Count > 0) CanDelete = false;

                //Datensätze nachfragen


                DevExpress.Xpo.XPQuery<K3Daten.ProjectBaseTemplate> xpQuery = new DevExpress.Xpo.XPQuery<K3Daten.ProjectBaseTemplate>(k3Projects.AuthProvider.UsedSession);
                // Child entries are found through ReferenceToParent. A single child blocks the
                // delete, even if that child is otherwise empty.
                var query = from c in xpQuery
                            where c.ReferenceToParent == dataRow
                            select c;
                if (query.Count() > 0) CanDelete = false;


                if (CanDelete) {

                    dataRow.Delete();

                    //Daten zurücksetzen in der KontrolUI
                    this.RefreshNavigation(lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue) as Projects);
                } else
                    XtraMessageBox.Show(this, TLS_Loeschennichtmoeglich);
            }
        }





        /// <summary>
        /// Rebuilds the saved-views menu on every click, so views saved since the last click are
        /// listed. The menu opens just below the clicked header button; its bounds are turned into
        /// screen coordinates through layoutControl1.
        /// </summary>
        private void layoutControlGroupNAvTree_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e) {

            InitializePopupMenu();
            Rectangle bounds = K3Daten.HelperClassStreamHelper.GetButtonBounds(e.Button as BaseButton);

            popupMenuAnsichten.ShowPopup(layoutControl1.PointToScreen(new Point(bounds.X, bounds.Bottom)));
        }
        #endregion

        #region Rechter Button Ansicht Activate MDI
        /// <summary>
        /// Saves the tree layout as a database document. The layout is first written to the chosen
        /// file only to get its name and extension; the stored bytes come from
        /// GetBuffer(NavigationTree), and the file is deleted at the end.
        /// </summary>
        private void preview_ItemClickAnsichtSpeichern(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {

            using (System.Windows.Forms.SaveFileDialog sdlg = new System.Windows.Forms.SaveFileDialog()) {
                sdlg.InitialDirectory = System.IO.Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "xml");
                sdlg.Filter = "K :3 GridTemplate (*.ProjectsList)|*.ProjectsList";
                if (sdlg.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel) return;

                //Speichern in der Datenbank nur daten abgelegt.

                this.NavigationTree.SaveLayoutToXml(sdlg.FileName);

                // topic and DocName both get the file name with its extension, for example
                // "Plan.ProjectsList". InitializePopupMenu later strips the extension to get the
                // menu caption.
                centralStorageEngine eng = new centralStorageEngine(k3Projects.AuthProvider.UsedSession);
                System.IO.FileInfo fi = new System.IO.FileInfo(sdlg.FileName);

                eng.topic = fi.Name;
                eng.DocName = fi.Name;
                eng.docExt = fi.Extension;
                eng.doc = K3Daten.HelperClassStreamHelper.GetBuffer(NavigationTree);
                eng.Save();


                // Adding the document to cent lets preview_ItemClick1 find it without reloading.
                // It appears in the menu the next time InitializePopupMenu runs.
                cent.Add(eng);
                fi.Delete();



            }

        }
        #endregion

        /// <summary>
        /// Rebuilds the saved-views popup from the database. Clearing barManager1.Items removes
        /// every item the bar manager holds, not just the popup links, before the save item and one
        /// item per stored view are added again.
        /// </summary>
        private void InitializePopupMenu() {

            popupMenuAnsichten.ItemLinks.Clear();
            barManager1.Items.Clear();

            if (cent == null) cent = new DevExpress.Xpo.XPCollection<centralStorageEngine>(k3Projects.AuthProvider.UsedSession);
            // The filter matches the extension that the save dialog enforces. Only tree layouts
            // are listed, not other stored documents.
            cent.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("docExt like '.ProjectsList'");

            // Reload is used when the collection is already loaded, so each opening of the menu
            // reflects the current database content.
            if (cent.IsLoaded) cent.Reload(); else cent.Load();

            // barDict removes duplicate names. If two stored documents are both named
            // "Plan.ProjectsList", both give the tag "Plan", and only the first gets a menu item.
            barDict.Clear();

            BarButtonItem originalForm = new BarButtonItem();
            originalForm.Name = "Ansicht speichern";
            originalForm.Tag = "Save";
            originalForm.Caption = "Ansicht Speichern".TranslateSingleText();
            originalForm.ItemClick += new ItemClickEventHandler(preview_ItemClickAnsichtSpeichern);
            this.barManager1.Items.Add(originalForm);
            popupMenuAnsichten.ItemLinks.Add(originalForm);


            foreach (centralStorageEngine eng in cent) {
                string tag = string.Empty;


                // Replace removes every occurrence of the extension text. For example,
                // "Plan.ProjectsList" becomes "Plan".
                tag = eng.DocName.Replace(eng.docExt, "");

                BarButtonItem alteAnsicht = new BarButtonItem();
                alteAnsicht.Name = tag;
                alteAnsicht.Tag = tag;
                alteAnsicht.Caption = tag;
                alteAnsicht.ItemClick += new ItemClickEventHandler(preview_ItemClick1);

                if (!barDict.ContainsKey(tag)) {
                    barDict.Add(tag, tag);
                    this.barManager1.Items.Add(alteAnsicht);
                    popupMenuAnsichten.ItemLinks.Add(alteAnsicht);
                }
            }



        }


        /// <summary>
        /// Restores the tree layout from the first document in cent whose DocName contains the
        /// clicked tag. Because Contains is used, tag "Plan" would also match
        /// "Planung.ProjectsList" if that document comes first in cent.
        /// </summary>
        private void preview_ItemClick1(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {



            string tag = e.Item.Tag.ToString();

            foreach (centralStorageEngine eng in cent) {
                if (eng.DocName.Contains(tag)) {

                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream(eng.doc)) {

                        this.NavigationTree.RestoreLayoutFromStream(ms);

                        ms.Close();
                        ms.Dispose();
                        break;
                    }
                }
            }


        }
        #endregion

        /// <summary>
        /// Opens the change history of the focused tree entry in a modal AuditTrailViewer.
        /// </summary>
        private void versionshistorieToolStripMenuItem_Click(object sender, EventArgs e) {

            ProjectBaseTemplate dataRow = (ProjectBaseTemplate)NavigationTree.GetFocusedRow();

            using (AuditTrailViewer auditTrailViewer = new AuditTrailViewer(dataRow)) {

                auditTrailViewer.ShowDialog(this);
            }


        }

        /// <summary>
        /// The value "de" selects German and any other value selects English. The tree is then
        /// refreshed, and each open template tab gets a new caption, such as "42-Kickoff", built
        /// from TemplateNumber and Headline for German or HeadlineEN for English.
        /// </summary>
        private void RadioLanguage_SelectedIndexChanged(object sender, EventArgs e) {
            DevExpress.XtraEditors.RadioGroup RG = (DevExpress.XtraEditors.RadioGroup)sender;

            if (RG.EditValue.ToString() == "de")
                k3Projects.AuthProvider.Language = k3Projects.AuthProvider.supportedLanguages.German;
            else
                k3Projects.AuthProvider.Language = k3Projects.AuthProvider.supportedLanguages.English;

            //ensuring gui renew
            RefreshNavigation(lookUpProjekte.Properties.GetRowByKeyValue(lookUpProjekte.EditValue) as Projects);


            // Only ProjectsMDIChild tabs are updated; other tabs are skipped.
            foreach (BaseDocument item in documentManagerDetailsWrapper1.tabbedView1.Documents) {
                ProjectsMDIChild usc = item.Control as ProjectsMDIChild;
                if (usc == null) continue;
                usc.TriggerChangeLanguage();


                if (k3Projects.AuthProvider.Language == k3Projects.AuthProvider.supportedLanguages.German)
                    item.Caption = usc.InternalTemplate.TemplateNumber + "-" + usc.InternalTemplate.Headline;
                else
                    item.Caption = usc.InternalTemplate.TemplateNumber + "-" + usc.InternalTemplate.HeadlineEN;
            }

        }

        /// <summary>
        /// Opens the sprint definition dialog modally, with no object passed in.
        /// </summary>
        private void BarButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            using (k3Projects.SprintDefinition ed = new k3Projects.SprintDefinition(null)) {
                ed.ShowDialog(this);


            }
        }





        /// <summary>
        /// A click is handled by whichever tab is active. An active offer-management tab receives
        /// the clicked row. An active Gantt tab gets the row, and optionally all its descendants,
        /// added to the chart and is then reloaded. In every other case the row opens as a template
        /// tab.
        /// </summary>
        private void NavigationTree_Click(object sender, EventArgs e) {




            //ProjectBaseTemplate vorhandene Dokumente prüfen, wenn gantt control aufrufen
            ProjectBaseTemplate dataRow = (ProjectBaseTemplate)NavigationTree.GetFocusedRow();
            if (dataRow == null) return;


            BaseDocument activeDoc = documentManagerDetailsWrapper1.tabbedView1.ActiveDocument;
            if (documentManagerDetailsWrapper1.tabbedView1.Documents.Count > 0) {
                foreach (BaseDocument doc in documentManagerDetailsWrapper1.tabbedView1.Documents) {
                    // A tab is only used when it is both the active document and carries the
                    // matching Tag. Inactive Gantt or offer tabs are skipped.
                    if (doc.Control.Tag?.ToString() == "OfferManagement" && doc == activeDoc) {
                        ((P3.Booking.productOrder)doc.Control).NavigationTree_DoubleClick(dataRow);
                        return;
                    }

                    if (doc.Control.Tag?.ToString() == "Gantt" && doc == activeDoc) {

                        // Only Normal templates not yet marked IsInGanttUse are added, so clicking
                        // a row twice does not add it again.
                        if (dataRow.Type == ProjectBaseTemplate.baseTemplateType.Normal && !dataRow.IsInGanttUse) {
                            AddTaskToGantt(dataRow);
                        }

                        var currentNode = NavigationTree.FocusedNode;

                        List<TreeListNode> selectableNodes = new List<TreeListNode>();
                        // selectChildren collects every descendant, not just direct children. For
                        // A with children B (which has child C) and D, the list is B, C, D.
                        selectChildren(currentNode, selectableNodes);
                        IEnumerable<TreeListNode> nodes = currentNode.TreeList.Nodes.Where(p => p.ParentNode == currentNode);
                        if (selectableNodes.Count > 0) {
                            // The user is asked once for the whole subtree. Each descendant then
                            // goes through the same Normal and IsInGanttUse check as the clicked
                            // row.
                            if (XtraMessageBox.Show(this, TLS_AlleTaskshinzufuegen, K3Daten.TranslationStrings.TLS_MessageBoxTitleQ, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                                foreach (TreeListNode item in selectableNodes) {
                                    ProjectBaseTemplate itemsDataRow = (ProjectBaseTemplate)item.TreeList.GetDataRecordByNode(item);

                                    if (itemsDataRow.Type == ProjectBaseTemplate.baseTemplateType.Normal && !itemsDataRow.IsInGanttUse) {
                                        AddTaskToGantt(itemsDataRow);
                                    }
                                }
                            }
                        }


                        ((MITETOR.UI.DataControls.GanttChart)doc.Control).Reload();
                        return;
                    }
                }
            }


            // This line is reached when there are no tabs, or when the active tab is neither an
            // offer-management nor a Gantt tab.
            loadProjectTemplate(dataRow);
        }


        /// <summary>
        /// Walks the subtree depth-first and adds each node before its own children. The parent
        /// passed in is not added.
        /// </summary>
        private void selectChildren(TreeListNode parent, List<TreeListNode> selectedNodes) {
            var nodeEnum = parent.Nodes.GetEnumerator();

            while (nodeEnum.MoveNext()) {

                TreeListNode child = (TreeListNode)nodeEnum.Current;
                selectedNodes.Add(child);
                if (child.HasChildren) selectChildren(child, selectedNodes);
            }
        }


        /// <summary>
        /// Loads the ProjectsTask with the row's BaseID from the row's own session, marks it as
        /// used in the Gantt chart, fills in missing dates, and saves it. DateTime.MinValue counts
        /// as an unset date.
        /// </summary>
        private void AddTaskToGantt(ProjectBaseTemplate dataRow) {

            //Realobj holen
            ProjectsTask task = dataRow.Session.GetObjectByKey<ProjectsTask>(dataRow.BaseID);

            task.IsInGanttUse = true;

            DateTime tempDate2 = DateTime.MinValue;
            // A missing start defaults to today at 01:00.
            if (task.TaskDefiendStartDate == DateTime.MinValue) {

                tempDate2 = DateTime.Today;
                task.TaskDefiendStartDate = tempDate2.AddHours(1);
                task.BaselineStartDate = tempDate2.AddHours(1);
            }
            // A missing finish defaults to tomorrow minus one hour, which is today at 23:00. If
            // both dates were missing, the duration below comes to 22 hours.
            if (task.TaskLatestCompletionDate == DateTime.MinValue) {

                tempDate2 = DateTime.Today;
                tempDate2 = tempDate2.AddDays(1);
                task.TaskLatestCompletionDate = tempDate2.AddHours(-1);
                task.BaselineFinishDate = tempDate2.AddHours(-1);
            }
            // Duration and BaselineDuration both come from the final finish and start dates. Any
            // date that was already set is kept as it is.
            TimeSpan tempSpan = task.TaskLatestCompletionDate - task.TaskDefiendStartDate;
            task.Duration = tempSpan;
            task.BaselineDuration = tempSpan;
            task.Save();

        }




        /// <summary>
        /// PErforming asynchronous 
        /// </summary>
        private async Task loadProjectTemplateAsync(ProjectBaseTemplate dataRow, bool initLoad = false, ProjectsTemplateLoadHelper helper = null) {
            // The tab-building call is marshalled to the UI thread; the increment is skipped when
            // no helper is passed.
            await Task.Run(new Action(() => Invoke(new Action(() => loadProjectTemplate(dataRow, initLoad, helper)))));

            // Invoke waits until the UI thread has finished loadProjectTemplate, so this counter
            // only goes up after the load has completed.
            if (helper != null) helper.OpenIssues++;
        }
        /// <summary>
        /// Opens dataRow as a tab. For non-survey templates, outside an initial load, a tab already
        /// showing the same object is activated instead. Otherwise a ProjectsMDIChild is built,
        /// with the extra true argument when initLoad is false. Surveys always get a new
        /// ucCommonDataExtension. Loads outside initLoad are recorded in workspace storage.
        /// </summary>
        public void loadProjectTemplate(ProjectBaseTemplate dataRow, bool initLoad = false, ProjectsTemplateLoadHelper helper = null) {
            if (dataRow == null) return;


            // The wait form is only shown if it is not already visible. Every branch below closes
            // it before returning or finishing.
            if (!splashScreenManager1.IsSplashFormVisible) {
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormDescription("Task: " + dataRow.TemplateNumber);
            }


            // Reload takes the row's current state from the database before the tab is built from
            // it.
            dataRow.Reload();

            //Templatedokument Form aufmachen
            if (dataRow.Type != ProjectBaseTemplate.baseTemplateType.Survey) {

                if (!initLoad) {
                    foreach (BaseDocument item in documentManagerDetailsWrapper1.tabbedView1.Documents) {
                        // Tag is compared by object reference, so only the same
                        // ProjectBaseTemplate instance counts as already open.
                        if (item.Control.Tag == dataRow) {
                            documentManagerDetailsWrapper1.tabbedView1.ActivateDocument(item.Control);
                            if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();

                            return;
                        }

                    }
                }

                if (initLoad) {
                    ProjectsMDIChild uc = new ProjectsMDIChild(dataRow);
                    uc.Text = dataRow.TemplateNumber + "-" + dataRow.Headline;
                    uc.Tag = dataRow;
                    uc.VisibleChanged += new System.EventHandler(this.Doc_VisibleChanged);
                    uc.Dock = System.Windows.Forms.DockStyle.Fill;
                    documentManagerDetailsWrapper1.tabbedView1.AddDocument(uc);
                    documentManagerDetailsWrapper1.tabbedView1.ActivateDocument(uc);
                    // These handlers are added to the shared tabbedView1 events again each time a
                    // tab is created this way.
                    documentManagerDetailsWrapper1.tabbedView1.DocumentClosing += TabbedView1_DocumentClosing;
                    documentManagerDetailsWrapper1.tabbedView1.DocumentActivated += TabbedView1_DocumentActivated;
                    if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                } else {
                    ProjectsMDIChild uc = new ProjectsMDIChild(dataRow, true);
                    uc.Text = dataRow.TemplateNumber + "-" + dataRow.Headline;
                    uc.Tag = dataRow;
                    uc.VisibleChanged += new System.EventHandler(this.Doc_VisibleChanged);
                    uc.Dock = System.Windows.Forms.DockStyle.Fill;
                    documentManagerDetailsWrapper1.tabbedView1.AddDocument(uc);
                    documentManagerDetailsWrapper1.tabbedView1.ActivateDocument(uc);
                    documentManagerDetailsWrapper1.tabbedView1.DocumentClosing += TabbedView1_DocumentClosing;
                    documentManagerDetailsWrapper1.tabbedView1.DocumentActivated += TabbedView1_DocumentActivated;
                    if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                }
            } else {
                // Survey tabs skip the already-open check and do not subscribe DocumentActivated.
                // LoadExistingData requires dataRow to be a ProjectsSurvey instance.
                ucCommonDataExtension uc = new ucCommonDataExtension();
                uc.ses = dataRow.Session;
                uc.Text = dataRow.TemplateNumber + "-" + dataRow.Headline;
                uc.SelectedBaseTemplate = dataRow;
                uc.SelectedProject = dataRow.BaseProject;
                uc.Tag = dataRow;
                //Add to Docking

                uc.LoadExistingData((ProjectsSurvey)dataRow);
                documentManagerDetailsWrapper1.tabbedView1.AddDocument(uc);
                documentManagerDetailsWrapper1.tabbedView1.ActivateDocument(uc);
                documentManagerDetailsWrapper1.tabbedView1.DocumentClosing += TabbedView1_DocumentClosing;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }


            // Tabs opened with initLoad are not added to the workspace storage.
            if (initLoad) return;
            // Picks the storage entry whose OpenCustomers equals the customer's repGuid. If there
            // is none, a new WorkspaceStorage is used instead.
            P3.WorkspaceStorage storage = P3.StorageHolder.InternalStorageHolder.Storage.Where(x => x.OpenCustomers == selectedCustomer.repGuid).FirstOrDefault();
            if (storage == null) {
                storage = new P3.WorkspaceStorage();
            }

            // Adds the template's BaseID to the open-issues list, then writes the workspaces out
            // through SaveWorkspaces.
            storage.OpenIssues.Add(dataRow.BaseID);
            P3.StorageHolder.SaveWorkspaces();

        }

        /// <summary>
        /// Only ProjectsMDIChild tabs need their layout finished on activation; invoice, survey,
        /// offer, Gantt and documents tabs are excluded by type name or Tag, and any other control
        /// type here would fail the cast.
        /// </summary>
        private void TabbedView1_DocumentActivated(object sender, DevExpress.XtraBars.Docking2010.Views.DocumentEventArgs e) {
            // Type names are compared as full strings. Renaming or moving ProjectsFactura or
            // ucCommonDataExtension changes what this check excludes.
            if (e.Document.Control.GetType().ToString() != "P3.ProjectsFactura" &&
                e.Document.Control.GetType().ToString() != "k3ProjectMails.ucCommonDataExtension" &&
                e.Document.Control.Tag?.ToString() != "OfferManagement" &&
                e.Document.Control.Tag?.ToString() != "Gantt" &&
                e.Document.Control.Tag?.ToString() != "Documents") {
                ProjectsMDIChild uc = (ProjectsMDIChild)e.Document.Control;

                uc.Dock = System.Windows.Forms.DockStyle.Fill;
                uc.MakeAllVisibleAfterInit();
                uc.Update();
                uc.BringToFront();
            }
        }

        private void Doc_VisibleChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Removes the closed template's BaseID from the customer's open-issues list and saves the
        /// workspaces. It then detaches BaseTemplateViewer controls from the two observer lists.
        /// </summary>
        private void TabbedView1_DocumentClosing(object sender, DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventArgs e) {

            P3.WorkspaceStorage storage = P3.StorageHolder.InternalStorageHolder.Storage.Where(x => x.OpenCustomers == selectedCustomer.repGuid).FirstOrDefault();
            // When no storage entry matches the customer, the handler returns here, and the
            // observer cleanup below does not run either.
            if (storage == null) return;

            if (e.Document.Control.Tag?.ToString() == "OfferManagement" ||
                e.Document.Control.Tag?.ToString() == "Faktura" ||
                e.Document.Control.Tag?.ToString() == "Documents" ||
                e.Document.Control.Tag?.ToString() == "Gantt") return;

            // After the tool tabs are excluded, Tag is expected to hold the ProjectBaseTemplate
            // set by loadProjectTemplate. This also applies to survey tabs.
            ProjectBaseTemplate dataRow = (ProjectBaseTemplate)e.Document.Control.Tag;
            if (dataRow == null) return;
            storage.OpenIssues.Remove(dataRow.BaseID);
            P3.StorageHolder.SaveWorkspaces();





            // Only BaseTemplateViewer controls placed directly inside a LayoutControl of the tab
            // are removed from AddTimeObserverList and ProjectsNoteObserverList. After that, the
            // lists no longer hold the closed tab's viewers.
            if (!(e != null && e.Document != null && e.Document.Control != null) || e.Document.Control.Controls.Count == 0) {
            } else {
                foreach (Control item in e.Document.Control.Controls) {
                    if (item is DevExpress.XtraLayout.LayoutControl) {
                        foreach (var bsItem in item.Controls) {
                            if (bsItem is BaseTemplateViewer) {
                                ObserverPatternStore.AddTimeObserverList.Remove(bsItem as IObserver);
                                ObserverPatternStore.ProjectsNoteObserverList.Remove(bsItem as IObserver);

                            }
                        }
                    }
                }
            }


        }









        /// <summary>
        /// Toggling the archived-projects box reloads the project list.
        /// </summary>
        private void chkIncludingArchivedProjects_CheckedChanged(object sender, EventArgs e) {
            loadProjects();
        }









        #endregion


    }
}
