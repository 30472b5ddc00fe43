/*
 * Shows a customer's or the signed-in user's projects and, in a tree, the non-KPI templates of a
 * chosen project, with a summary of its assigned people and dynamic fields. The constructors bind
 * the project sources, and the customer constructor also reopens templates stored in that
 * customer's workspace. loadProjects rebuilds projectList and the check list and shows the first
 * project, and the RefreshNavigation overloads query the templates into InternalBaseTemplateList,
 * which is reused as the tree's DataSource. After creating a new project, AddNewProject reloads
 * and reselects it. Each data-bound constructor registers the control in ObserverPatternStore so
 * it can receive updates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using K3Daten;
using k3Projects;
using Projects = K3Daten.Projects;
using Data = K3Daten.Data;

namespace MITETOR
{
    [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Always)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Bindable(true)]
  
    public partial class ProjectsP3 : DevExpress.XtraEditors.XtraUserControl, K3Daten.IObserver
    {
        private RibbonControl ribbonControl1;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup ribbonPageGroupProjectsView;
        private BarButtonItem barButtonItemAddProject;
        private LayoutControl layoutControl1;
        public TreeList NavigationTree;
        private LayoutControlGroup layoutControlGroup1;
        private XPCollection xpCollectionBaseTemplates;
        private XPCollection xpCollectionProjects;
        private TreeListColumn colThis;
        private TreeListColumn colType;
        private TreeListColumn colHeadline;
        private TreeListColumn colDescription;
        private TreeListColumn colCreationDate;
        private TreeListColumn colCreator;
        private TreeListColumn colOnlyStaff;
        public SearchLookUpEdit lookUpProjekte;
        private GridView searchLookUpEdit1View;
        private BarButtonItem CreateTask;
        private BarButtonItem createIssue;
        private BarButtonItem createAppointment;
        private RibbonPageGroup ribbonPageGroupTasks;
        private LabelControl lblAddTask;
        private LayoutControlItem lcilblAddTask;
        private LabelControl lblAddIssue;
        private LayoutControlItem lcilblAddIssue;
        private LabelControl lblAddAppointment;
        private LayoutControlItem lcilblAddAppointment;
        private RepositoryItemImageEdit repositoryItemImageEdit1;
        private EmptySpaceItem emptySpaceItem1;
        private BarButtonItem barButtonItemBasisDaten;
        private ContextMenuStrip contextMenuStripNavigationTree;
        private ToolStripMenuItem neuerTaskToolStripMenuItem;
        private ToolStripMenuItem neuerTerminToolStripMenuItem;
        private ToolStripMenuItem neuesIssueToolStripMenuItem;
        private RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.Utils.SvgImageCollection svgImageCollection2;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private ToolStripMenuItem edititierenToolStripMenuItem;
        private TreeListColumn treeListColumnDocs;
        private TreeListColumn treeListColumneMails;
        private GridColumn colProjectID;
        private GridColumn colHeadline1;
        private GridColumn colDescription1;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private GridColumn colCreationDate1;
        private GridColumn colCreator1;
        private GridColumn colOptionalStartDate;
        private GridColumn colOptionalEndDate;
        private GridColumn colgetCustomFields;
        private LabelControl lblAddSurvey;
        private LayoutControlItem lcilblAddSurvey;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItemAlleProjekte;
        private BarButtonItem barButtonItemKundenprojekte;
        private ToolStripMenuItem aktualisierenToolStripMenuItem;
        private TreeListColumn treeListColumnStart;
        private RepositoryItemDateEdit repositoryItemDateEdit1;
        private TreeListColumn treeListColumnEnde;
        private RepositoryItemDateEdit repositoryItemDateEdit2;
        private TreeListColumn treeListColumnh;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private ToolStripMenuItem löschenToolStripMenuItem;
        private LayoutControlGroup layoutControlGroupNAvTree;
        private PopupMenu popupMenuAnsichten;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private TreeListColumn treeListColumnFertig;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private TreeListColumn treeListColumninArbeit;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private ToolStripMenuItem versionshistorieToolStripMenuItem;
        private RadioGroup radioLanguage;
        private BarButtonItem barButtonItemSprints;
        private RibbonPageGroup ribbonPageGroup1;
        private LayoutControlGroup layoutControlGroupSprints;
        private LayoutControlGroup layoutControlGroupSurvey;
        /// <summary>
        /// Filled by loadProjects with one item per project, whose value is the Projects object
        /// itself; CheckBosSelectedProjects casts the values back.
        /// </summary>
        private CheckedListBoxControl chkProjectsList;
        private LayoutControlItem lciNavigationTree;
        private LayoutControlItem lcilookUpProjekte;
        private LayoutControlItem lcichkProjectsList;
        private LayoutControlGroup lcgProjects;
        private SplitContainerControl splitContainerControl1;
        private k3Projects.DocumentManagerDetailsWrapper documentManagerDetailsWrapper1;
        private SplashScreenManager splashScreenManager1;
        /// <summary>
        /// Read by loadProjects to decide whether closed projects are listed.
        /// </summary>
        private CheckEdit chkIncludingArchivedProjects;
        private LayoutControlItem lcichkIncludingArchivedProjects;
        private TreeListColumn treeListColumnPNr;
        private ToolStripMenuItem zuAnderemProjektVerschiebenToolStripMenuItem;
        private ToolStripMenuItem zuAnderemProjektKopierenToolStripMenuItem;
        private LabelControl lblCreateOffer;
        private LayoutControlItem lcilblCreateOffer;
        private LabelControl labelControlFactura;
        private LayoutControlItem lcilabelControlFactura;
        private DevExpress.Utils.SvgImageCollection svgImageCollectionFormsIcons;
        private LabelControl lblLoadDocs;
        private LayoutControlItem lcilblLoadDocs;
        private RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private RepositoryItemRichTextEdit repositoryItemRichTextEdit1;
        private LabelControl lblOpenGanttView;
        private LayoutControlItem lcilabelControl1;
        private TreeListColumn treeListColumnLastComment;
        private RepositoryItemDateEdit repositoryItemDateEdit3;
        private TreeListColumn treeListColumnCommentCount;
        private ToolStripMenuItem kursAusTerminenErstellenToolStripMenuItem;
        private RepositoryItemCheckEdit repositoryItemCheckEditOnlyStaff;
        private RepositoryItemMemoEdit repositoryItemMemoEditHeadline;
        private ToolStripMenuItem previewSwitchToolStripMenuItem;
        private SearchControl searchControlNavigation;
        private LayoutControlItem layoutControlItemSerachControl;
        private TreeListBand treeListBand1;
        private TreeListBand treeListBandHeadline;
        private TreeListBand treeListBandDetails;
        private LabelControl lblSummary;
        private TabbedControlGroup tabbedControlGroup1;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItemLangauge;
        private LabelControl lblChangeDetails;
        private LabelControl lblModifyUser;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private EmptySpaceItem emptySpaceItem2;
        private ToolStripMenuItem kursleiterWählenToolStripMenuItem;
        private GridColumn gridColumn1;
        private ToolStripMenuItem updateErweiterteDatenToolStripMenuItem;

#region Properties
        /// <summary>
        /// Backing field for projectList; it is only created on first read.
        /// </summary>
        private List<Projects> _internalProjectsList;

        /// <summary>
        /// The getter never returns null: if the field is null, for example after the setter was
        /// given null, a new empty list is created and kept.
        /// </summary>
        private List<Projects> projectList
        {
            get
            {
                if (_internalProjectsList == null)
                    _internalProjectsList = new List<Projects>();
                return _internalProjectsList;
            }
            set
            {
                _internalProjectsList = value;
            }
        }
        private Color UnreadTextColor = Color.FromArgb(248, 124, 50);

#endregion
        /// <summary>
        /// One list instance that both RefreshNavigation overloads clear, refill and assign to
        /// NavigationTree.DataSource.
        /// </summary>
        private List<ProjectBaseTemplate> InternalBaseTemplateList = new List<ProjectBaseTemplate>();
        private XPCollection<centralStorageEngine> cent = null;
        private Dictionary<string, string> barDict = new Dictionary<string, string>();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// With no argument, C# overload resolution picks this constructor over the one whose bool
        /// parameter has a default, so the data loading below only runs when a bool is passed
        /// explicitly.
        /// </summary>
        public ProjectsP3()
        {
            InitializeComponent();
            this.LocalizeNow();
        }

        /// <summary>
        /// When GlobalizationMode is true, only the controls are built and shown: no session data
        /// is loaded and the control is not registered as an observer.
        /// </summary>
        public ProjectsP3(bool GlobalizationMode = false)
        {
            if (!GlobalizationMode)
            {
                // Takes the internal attendees who are course leaders or internal staff.
                List<tblTeilnehmer> selectedToCoures = Data.centralTempDataStore.Instance().xpTeilnehmerIntern.Where(x => x.CourseLeader == true || x.internerMitarbeiter == true).ToList();
                List<tblTeilnehmer> resources = new List<tblTeilnehmer>();
                foreach (tblTeilnehmer selectedTeilnehmer in selectedToCoures)
                {
                    // Each attendee is fetched again by its TNID key from
                    // AuthProvider.UsedSession, so the resource list holds objects of the session
                    // the rest of the control works with.
                    tblTeilnehmer selectedAttendee = AuthProvider.UsedSession.GetObjectByKey<tblTeilnehmer>(selectedTeilnehmer.TNID);
                    resources.Add(selectedAttendee);
                }
                // Resources are published before InitializeComponent runs.
                DataHelper.CalendarResourcesProjects = resources;
            }


            InitializeComponent();
            searchControlNavigation.Visible = true;
            layoutControlItemSerachControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            if (!GlobalizationMode)
            {
                // The collection gets its session and is loaded before the lookup and the check
                // list are bound.
                xpCollectionProjects.Session = AuthProvider.UsedSession;
                xpCollectionProjects.LoadingEnabled = true;
                xpCollectionProjects.Load();

                lookUpProjekte.Properties.BeginUpdate();

                // Set the DataSource to null and then set it to the list of projects.will force the lookup edit to refresh.
                lookUpProjekte.Properties.DataSource = null;
                // The check list gets every allowed project, closed ones included, while the
                // lookup below gets only projects not marked closed.
                chkProjectsList.DataSource = AuthProvider.AllowedProjects;
                
                // Example: of four allowed projects, one closed, the check list shows four and the
                // lookup offers three.
                lookUpProjekte.Properties.DataSource = AuthProvider.AllowedProjects.Where(x => x.ClosedProject == false);
                lookUpProjekte.Properties.EndUpdate();
                lookUpProjekte.Update();

                // Nodes whose parent key equals Guid.Empty become the tree's root nodes.
                NavigationTree.RootValue = Guid.Empty;

                NavigationTree.AllowDrop = true;
                loadSTandardAnsicht();
                // Registration is the last step, after all sources are bound.
                ObserverPatternStore.ProjectsP3Form = this;
            }
        }

        /// <summary>
        /// Scopes the view to one customer; PreSelectedProject, if given, is selected in the lookup
        /// instead of the first project.
        /// </summary>
        public ProjectsP3(tblTeilnehmer selectedCustomer, Projects PreSelectedProject = null)
        {
            // Reload the customer so OID validation will not fail
            Session tempSession = AuthProvider.UsedSession;
            // The customer is fetched by TNID from AuthProvider.UsedSession, the same session that
            // loads xpCollectionProjects, and stored in selectedCustomer, which loadProjects and
            // AddNewProject read.
            this.selectedCustomer = tempSession.GetObjectByKey<tblTeilnehmer>(selectedCustomer.TNID);
            InitializeComponent();
            this.LocalizeNow();

            // The layout and tabbed view updates opened here are closed in the finally block,
            // which runs even when the workspace lookup returns early or throws.
            layoutControl1.BeginUpdate();
            layoutControl1.SuspendLayout();
            documentManagerDetailsWrapper1.tabbedView1.BeginUpdate();


            searchControlNavigation.Visible = true;
            layoutControlItemSerachControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

            NavigationTree.OptionsView.EnableAppearanceOddRow = true;
            NavigationTree.OptionsView.ShowSummaryFooter = false;

            xpCollectionProjects.Session = tempSession;
            xpCollectionProjects.LoadingEnabled = true;
            xpCollectionProjects.Load();

            lookUpProjekte.Properties.BeginUpdate();
            // The lookup keys on ProjectID, which is why EditValue is set to a ProjectID below.
            lookUpProjekte.Properties.ValueMember = "ProjectID";
            lookUpProjekte.Properties.DisplayMember = "Headline";
            lookUpProjekte.Properties.DataSource = null;

            // The shared SelectedTeilnehmerForProjectCreation is set to this customer only for the
            // CustomerProjectsMitSession call; the previous value is put back right after, so
            // other code sees it unchanged.
            tblTeilnehmer Keepselected = ProjectTransferInformations.SelectedTeilnehmerForProjectCreation;
            ProjectTransferInformations.SelectedTeilnehmerForProjectCreation = AuthProvider.UsedSession.GetObjectByKey<tblTeilnehmer>(selectedCustomer.TNID);
            chkProjectsList.DataSource = AuthProvider.CustomerProjectsMitSession(xpCollectionProjects.Session).Where(x => x.ClosedProject == false);
            ProjectTransferInformations.SelectedTeilnehmerForProjectCreation = Keepselected;



            lookUpProjekte.Properties.EndUpdate();
            lookUpProjekte.Update();

            NavigationTree.RootValue = Guid.Empty;
            // Fills projectList and the check list and shows the first project's templates; the
            // lookup is then bound to that same list.
            loadProjects();
            lookUpProjekte.Properties.BeginUpdate();
            lookUpProjekte.Properties.DataSource = projectList;
            lookUpProjekte.Properties.EndUpdate();
            
            lookUpProjekte.Update();

            // Without a preselected project, the first entry of projectList is selected if there
            // is one; with an empty list, EditValue is left unset.
            if (PreSelectedProject == null)
            {
                if (projectList.Count > 0)
                    lookUpProjekte.EditValue = projectList[0].ProjectID;
            }
            else
                lookUpProjekte.EditValue = PreSelectedProject.ProjectID;

            #region Select and Load last open Project

            try
            {            
                // Finds the stored workspace whose OpenCustomers equals this customer's repGuid;
                // FirstOrDefault yields null when there is none.
                P3.WorkspaceStorage selectedWorkspace = P3.StorageHolder.InternalStorageHolder.Storage.Where(x => x.OpenCustomers == selectedCustomer.repGuid).FirstOrDefault();

                // Returning here still runs the finally block.
                if(selectedWorkspace == null)
                    return;

                // One helper is shared by every template reopened below, with the customer's
                // repGuid as ProjectID.
                ProjectsTemplateLoadHelper LoaderHelper = new ProjectsTemplateLoadHelper
                {
                    ProjectID = selectedCustomer.repGuid,
                    OpenIssues = 1
                };
                // Guids that no longer resolve to a template give null and are skipped.
                foreach (Guid openTemplate in selectedWorkspace.OpenIssues)
                {
                    ProjectBaseTemplate vorlage = AuthProvider.UsedSession.GetObjectByKey<ProjectBaseTemplate>(openTemplate);
                    // Waits 300 ms before each stored Guid, found or not, so five stored entries
                    // add 1.5 seconds to construction.
                    System.Threading.Thread.Sleep(300);
                    if(vorlage != null)
                        loadProjectTemplate(vorlage, true, LoaderHelper);
                }
                
            }
            catch
            {
                
            }
            finally
            {
                // Any exception in the try block is caught, so these steps still end the updates
                // in reverse order of opening and the constructor completes.
                documentManagerDetailsWrapper1.tabbedView1.EndUpdate();

                loadSTandardAnsicht();

                layoutControl1.ResumeLayout();
                layoutControl1.EndUpdate();
                // this line is for the observerpattern, so that this form can get updates
                ObserverPatternStore.ProjectsP3Form = this;
            }
            #endregion
            
        }

        private void loadSTandardAnsicht()
        {
        }

        #region Load Projects

        /// <summary>
        /// Rebuilds projectList from the customer's projects, or from the allowed projects when no
        /// customer is set, with closed ones only when the
        /// archive box is checked, fills the check list with every project checked, and shows the
        /// first project's entries in the tree. If no project is found, the tree keeps its previous
        /// content.
        /// </summary>
        private void loadProjects()
        {
            // Clears the existing list rather than replacing it, so the lookup bound to
            // projectList keeps the same instance.
            projectList.Clear();
            
            bool ClosedStatus = chkIncludingArchivedProjects.Checked;
            IEnumerable<Projects> customerProjects;
            // With a customer, the customer's projects are read in the customer's own session;
            // otherwise the allowed projects are used.
            if (selectedCustomer != null)
                customerProjects = AuthProvider.CustomerProjectsByGivenReference(selectedCustomer, selectedCustomer.Session);
            else
                customerProjects = AuthProvider.AllowedProjects;
            // Example: three customer projects with one closed give three entries when the archive
            // box is checked and two when it is not.
            if (ClosedStatus)
                projectList.AddRange(customerProjects);
            else
            projectList.AddRange(customerProjects.Where(x => x.ClosedProject == false));
            // The DataSource is detached and the items are cleared so that only the items added by
            // hand are shown.
            chkProjectsList.DataSource = null;
            chkProjectsList.Items.Clear();
            // Every project is added checked and enabled, with its Headline as the text.
            foreach (Projects item in projectList)
            {
                chkProjectsList.Items.Add(item, item.Headline, CheckState.Checked,true);
            }

            // With no project, the tree keeps its previous content.
            if (projectList.Count == 0) return;

               
            // The tree shows only the first project, whatever the check state of the items.
            RefreshNavigation(projectList[0], false);
        }

        private void barButtonItemAddProject_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddNewProject();
        }

        /// <summary>
        /// The dialog is disposed by the using block, so newProject.project is read inside it.
        /// </summary>
        public void AddNewProject()
        {
            using (CreateAndEditProject newProject = new CreateAndEditProject(null, string.Empty, string.Empty, false))
            {
                // For a customer view, the dialog's payment reference is preset to the customer's
                // TNID.
                if (selectedCustomer != null)
                {
                    newProject.lePaymentReference.EditValue = selectedCustomer.TNID;
                }
                // On any result other than OK, nothing is reloaded.
                if (newProject.ShowDialog(this) == DialogResult.OK)
                {
                    // Reloads first so that the new project is in projectList before the lookup is
                    // rebound and selected.
                    loadProjects();

                    // Setting the DataSource to null and back forces the lookup to refresh,
                    // because projectList is the same instance as before.
                    lookUpProjekte.Properties.DataSource = null;
                    lookUpProjekte.Properties.DataSource = projectList;
                    // Selects the new project by ProjectID, makes it DataHelper.SelectedProject
                    // and shows its templates, replacing the first project's templates that
                    // loadProjects showed.
                    lookUpProjekte.EditValue = newProject.project.ProjectID;
                    DataHelper.SelectedProject = newProject.project;
                    RefreshNavigation(newProject.project, false);
                    lookUpProjekte.Refresh();
                    lookUpProjekte.Update();
                }
            }
            // Runs after the dialog closes, whether or not a project was created.
            UpdateObserver(null);
        }

        /// <summary>
        /// Returns the projects whose items are checked, in check list order, each only once; with
        /// nothing checked it returns an empty list.
        /// </summary>
        private List<Projects> CheckBosSelectedProjects()
        {
            List<Projects> selectedProjects = new List<Projects>();
            foreach (CheckedListBoxItem item in chkProjectsList.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    Projects project = (Projects)item.Value;
                    // Contains uses the Projects equality, so a project present in two items is
                    // added once.
                    if (!selectedProjects.Contains(project))
                        selectedProjects.Add(project);
                }
            }
            return selectedProjects;
        }

        /// <summary>
        /// The attendee is only tested for null to choose the source; AuthProvider.CustomerProjects
        /// is used as it stands, not filtered by the given attendee.
        /// </summary>
        public void LoadSpecificProjectsForTeilnehmer(tblTeilnehmer teilnehmer)
        {
            if (teilnehmer != null)
                lookUpProjekte.Properties.DataSource = AuthProvider.CustomerProjects;
            else
                lookUpProjekte.Properties.DataSource = AuthProvider.AllowedProjects;
        }

        /// <summary>
        /// Shows the templates of all the given projects at once. Unlike the single-project
        /// overload, it leaves PreviewFieldName and lblSummary unchanged.
        /// </summary>
        public void RefreshNavigation(List<Projects> ProjectsList, bool AllProjects = false)
        {
            // Queries in AuthProvider.UsedSession, so the listed projects must belong to that
            // session for the match to work.
            XPQuery<ProjectBaseTemplate> GRIDBASETEMPLATEBASE = new XPQuery<ProjectBaseTemplate>(AuthProvider.UsedSession);
            // Keeps templates whose BaseProject is in the list and whose Type is not KPI; the
            // query runs only at ToList below.
            var c = from b in GRIDBASETEMPLATEBASE
                    where ProjectsList.Contains(b.BaseProject)
                    &&
                    b.Type != ChildOfProject.KPI
                    select b;

            NavigationTree.BeginUpdate();


            // German shows the Headline and Description properties; any other language shows their
            // EN counterparts.
            if (AuthProvider.Language == AuthProvider.supportedLanguages.German)
            {
                colHeadline.FieldName = "Headline";
                colDescription.FieldName = "Description";
            }
            else
            {
                colHeadline.FieldName = "HeadlineEN";
                colDescription.FieldName = "DescriptionEN";
            }

            // Refilled between BeginUpdate and EndUpdate, so the tree does not redraw against a
            // half-filled list.
            InternalBaseTemplateList.Clear();
            InternalBaseTemplateList.AddRange(c.ToList());

            NavigationTree.DataSource = InternalBaseTemplateList;
            NavigationTree.EndUpdate();
        }

        /// <summary>
        /// Shows one project's non-KPI templates and writes its assigned people and dynamic fields
        /// into lblSummary.
        /// </summary>
        public void RefreshNavigation(Projects SpecialProjectToLLoad, bool AllProjects = false)
        {

            // Queries in the project's own session, so the project compared in the filter comes
            // from the same session as the templates.
            XPQuery<ProjectBaseTemplate> GRIDBASETEMPLATEBASE = new XPQuery<ProjectBaseTemplate>(SpecialProjectToLLoad.Session);
            var c = from b in GRIDBASETEMPLATEBASE
                    where b.BaseProject == SpecialProjectToLLoad
                    &&
                    b.Type != ChildOfProject.KPI
                    select b;


            NavigationTree.BeginUpdate();


            // Besides the columns, the preview row is switched to the plain-text description in
            // the chosen language.
            if (AuthProvider.Language == AuthProvider.supportedLanguages.German)
            {
                colHeadline.FieldName = "Headline";
                colDescription.FieldName = "Description";
                NavigationTree.PreviewFieldName = "DescriptionPlainText";

            }
            else
            {
                colHeadline.FieldName = "HeadlineEN";
                colDescription.FieldName = "DescriptionEN";
                NavigationTree.PreviewFieldName = "DescriptionENPlainText";
            }

            // Clearing and refilling the shared list replaces whatever the other overload showed
            // before.
            InternalBaseTemplateList.Clear();
            InternalBaseTemplateList.AddRange(c.ToList());

            NavigationTree.DataSource = InternalBaseTemplateList;
            NavigationTree.EndUpdate();

            // Counts names so that a break follows every third name and " | " follows the others.
            int i = 0;
            string s = "Zugeordnete Personen: <br />";
            foreach (AttachedMembersToProject item in SpecialProjectToLLoad.AttachedProjects)
            {
                i++;
                // Example: members A, B, C and D give "A | B | C<br />D | ", and the Details part
                // follows after a further break.
                s += item.LinkUser.DisplayNameReverse + (i % 3 == 0 ? "<br />" : " | ");
            }
            s += "<br />Details:";
            // Each dynamic field adds "Description -> Value" followed by a break.
            foreach (tblDynamicFieldsForProjectsMasterSingleConfig item in SpecialProjectToLLoad.ProjectsDynamicFieldsMasterSingleConfig)
            {
                s += $"{item.Description} -> {item.Value}<br />";
            }

            // The label is replaced entirely on each call.
            lblSummary.Text = s;
        }
        #endregion
    }
}
