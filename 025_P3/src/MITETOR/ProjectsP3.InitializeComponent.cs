/*
 * Builds the project screen: a search lookup over projects, and a tree of template records linked
 * by BaseID to ReferenceToParent.BaseID, beside a details panel.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MITETOR
{
    public partial class ProjectsP3 : DevExpress.XtraEditors.XtraUserControl, K3Daten.IObserver
    {
        /// <summary>
        /// Components are wrapped in BeginInit/SuspendLayout before setup and EndInit/ResumeLayout
        /// after, so their settings apply together; both XPCollections start with loading disabled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectsP3));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions1 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions2 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions3 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions4 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            ribbonControl1 = new RibbonControl();
            barButtonItemAddProject = new DevExpress.XtraBars.BarButtonItem();
            CreateTask = new DevExpress.XtraBars.BarButtonItem();
            createIssue = new DevExpress.XtraBars.BarButtonItem();
            createAppointment = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemBasisDaten = new DevExpress.XtraBars.BarButtonItem();
            barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            barButtonItemAlleProjekte = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemKundenprojekte = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemSprints = new DevExpress.XtraBars.BarButtonItem();
            ribbonPage1 = new RibbonPage();
            ribbonPageGroupProjectsView = new RibbonPageGroup();
            ribbonPageGroupTasks = new RibbonPageGroup();
            ribbonPageGroup1 = new RibbonPageGroup();
            layoutControl1 = new LayoutControl();
            lblChangeDetails = new DevExpress.XtraEditors.LabelControl();
            svgImageCollectionFormsIcons = new DevExpress.Utils.SvgImageCollection(components);
            lblModifyUser = new DevExpress.XtraEditors.LabelControl();
            lblSummary = new DevExpress.XtraEditors.LabelControl();
            searchControlNavigation = new DevExpress.XtraEditors.SearchControl();
            NavigationTree = new TreeList();
            treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            colType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            treeListColumnPNr = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListBandHeadline = new DevExpress.XtraTreeList.Columns.TreeListBand();
            treeListBandDetails = new DevExpress.XtraTreeList.Columns.TreeListBand();
            colHeadline = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colCreationDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumnCommentCount = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumnStart = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            treeListColumnLastComment = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemDateEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            colOnlyStaff = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemCheckEditOnlyStaff = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colThis = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemRichTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            colCreator = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumnDocs = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumneMails = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumnEnde = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            treeListColumnh = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            treeListColumnFertig = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            treeListColumninArbeit = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            contextMenuStripNavigationTree = new System.Windows.Forms.ContextMenuStrip(components);
            edititierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            neuerTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            neuerTerminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            neuesIssueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aktualisierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            löschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            previewSwitchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            versionshistorieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            zuAnderemProjektVerschiebenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            zuAnderemProjektKopierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            kursAusTerminenErstellenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            kursleiterWählenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            updateErweiterteDatenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            xpCollectionBaseTemplates = new DevExpress.Xpo.XPCollection(components);
            repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            repositoryItemMemoEditHeadline = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            lblOpenGanttView = new DevExpress.XtraEditors.LabelControl();
            lblLoadDocs = new DevExpress.XtraEditors.LabelControl();
            labelControlFactura = new DevExpress.XtraEditors.LabelControl();
            lblCreateOffer = new DevExpress.XtraEditors.LabelControl();
            chkIncludingArchivedProjects = new DevExpress.XtraEditors.CheckEdit();
            chkProjectsList = new DevExpress.XtraEditors.CheckedListBoxControl();
            radioLanguage = new DevExpress.XtraEditors.RadioGroup();
            lblAddSurvey = new DevExpress.XtraEditors.LabelControl();
            lblAddAppointment = new DevExpress.XtraEditors.LabelControl();
            lblAddIssue = new DevExpress.XtraEditors.LabelControl();
            lblAddTask = new DevExpress.XtraEditors.LabelControl();
            lookUpProjekte = new DevExpress.XtraEditors.SearchLookUpEdit();
            xpCollectionProjects = new DevExpress.Xpo.XPCollection(components);
            searchLookUpEdit1View = new GridView();
            colProjectID = new GridColumn();
            gridColumn1 = new GridColumn();
            colHeadline1 = new GridColumn();
            colDescription1 = new GridColumn();
            repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            colCreationDate1 = new GridColumn();
            colCreator1 = new GridColumn();
            colOptionalStartDate = new GridColumn();
            colOptionalEndDate = new GridColumn();
            colgetCustomFields = new GridColumn();
            layoutControlGroupSprints = new LayoutControlGroup();
            layoutControlGroup1 = new LayoutControlGroup();
            lcgProjects = new LayoutControlGroup();
            layoutControlGroupNAvTree = new LayoutControlGroup();
            lciNavigationTree = new LayoutControlItem();
            layoutControlItemSerachControl = new LayoutControlItem();
            lcichkProjectsList = new LayoutControlItem();
            lcilblAddTask = new LayoutControlItem();
            lcilblAddIssue = new LayoutControlItem();
            lcilblAddAppointment = new LayoutControlItem();
            lcilblAddSurvey = new LayoutControlItem();
            lcilookUpProjekte = new LayoutControlItem();
            lcilblCreateOffer = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            lcilabelControlFactura = new LayoutControlItem();
            lcilblLoadDocs = new LayoutControlItem();
            lcilabelControl1 = new LayoutControlItem();
            tabbedControlGroup1 = new TabbedControlGroup();
            layoutControlGroup3 = new LayoutControlGroup();
            lcichkIncludingArchivedProjects = new LayoutControlItem();
            layoutControlItem1 = new LayoutControlItem();
            layoutControlItem2 = new LayoutControlItem();
            layoutControlItem3 = new LayoutControlItem();
            emptySpaceItem2 = new EmptySpaceItem();
            layoutControlGroup2 = new LayoutControlGroup();
            layoutControlItemLangauge = new LayoutControlItem();
            svgImageCollection2 = new DevExpress.Utils.SvgImageCollection(components);
            popupMenuAnsichten = new DevExpress.XtraBars.PopupMenu(components);
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            layoutControlGroupSurvey = new LayoutControlGroup();
            splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            documentManagerDetailsWrapper1 = new k3Projects.DocumentManagerDetailsWrapper();
            splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(P3.WaitForm1), true, true, typeof(System.Windows.Forms.UserControl));
            ((ISupportInitialize)(ribbonControl1)).BeginInit();
            ((ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)(svgImageCollectionFormsIcons)).BeginInit();
            ((ISupportInitialize)(searchControlNavigation.Properties)).BeginInit();
            ((ISupportInitialize)(NavigationTree)).BeginInit();
            ((ISupportInitialize)(repositoryItemPictureEdit1)).BeginInit();
            ((ISupportInitialize)(repositoryItemDateEdit1)).BeginInit();
            ((ISupportInitialize)(repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(repositoryItemDateEdit3)).BeginInit();
            ((ISupportInitialize)(repositoryItemDateEdit3.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(repositoryItemCheckEditOnlyStaff)).BeginInit();
            ((ISupportInitialize)(repositoryItemRichTextEdit1)).BeginInit();
            ((ISupportInitialize)(repositoryItemDateEdit2)).BeginInit();
            ((ISupportInitialize)(repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(repositoryItemTextEdit1)).BeginInit();
            ((ISupportInitialize)(repositoryItemCheckEdit2)).BeginInit();
            ((ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            contextMenuStripNavigationTree.SuspendLayout();
            ((ISupportInitialize)(xpCollectionBaseTemplates)).BeginInit();
            ((ISupportInitialize)(repositoryItemImageEdit1)).BeginInit();
            ((ISupportInitialize)(repositoryItemImageComboBox1)).BeginInit();
            ((ISupportInitialize)(repositoryItemMemoEdit2)).BeginInit();
            ((ISupportInitialize)(repositoryItemMemoEditHeadline)).BeginInit();
            ((ISupportInitialize)(chkIncludingArchivedProjects.Properties)).BeginInit();
            ((ISupportInitialize)(chkProjectsList)).BeginInit();
            ((ISupportInitialize)(radioLanguage.Properties)).BeginInit();
            ((ISupportInitialize)(lookUpProjekte.Properties)).BeginInit();
            ((ISupportInitialize)(xpCollectionProjects)).BeginInit();
            ((ISupportInitialize)(searchLookUpEdit1View)).BeginInit();
            ((ISupportInitialize)(repositoryItemMemoEdit1)).BeginInit();
            ((ISupportInitialize)(layoutControlGroupSprints)).BeginInit();
            ((ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(lcgProjects)).BeginInit();
            ((ISupportInitialize)(layoutControlGroupNAvTree)).BeginInit();
            ((ISupportInitialize)(lciNavigationTree)).BeginInit();
            ((ISupportInitialize)(layoutControlItemSerachControl)).BeginInit();
            ((ISupportInitialize)(lcichkProjectsList)).BeginInit();
            ((ISupportInitialize)(lcilblAddTask)).BeginInit();
            ((ISupportInitialize)(lcilblAddIssue)).BeginInit();
            ((ISupportInitialize)(lcilblAddAppointment)).BeginInit();
            ((ISupportInitialize)(lcilblAddSurvey)).BeginInit();
            ((ISupportInitialize)(lcilookUpProjekte)).BeginInit();
            ((ISupportInitialize)(lcilblCreateOffer)).BeginInit();
            ((ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((ISupportInitialize)(lcilabelControlFactura)).BeginInit();
            ((ISupportInitialize)(lcilblLoadDocs)).BeginInit();
            ((ISupportInitialize)(lcilabelControl1)).BeginInit();
            ((ISupportInitialize)(tabbedControlGroup1)).BeginInit();
            ((ISupportInitialize)(layoutControlGroup3)).BeginInit();
            ((ISupportInitialize)(lcichkIncludingArchivedProjects)).BeginInit();
            ((ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((ISupportInitialize)(layoutControlItem3)).BeginInit();
            ((ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((ISupportInitialize)(layoutControlGroup2)).BeginInit();
            ((ISupportInitialize)(layoutControlItemLangauge)).BeginInit();
            ((ISupportInitialize)(svgImageCollection2)).BeginInit();
            ((ISupportInitialize)(popupMenuAnsichten)).BeginInit();
            ((ISupportInitialize)(barManager1)).BeginInit();
            ((ISupportInitialize)(layoutControlGroupSurvey)).BeginInit();
            ((ISupportInitialize)(splitContainerControl1)).BeginInit();
            ((ISupportInitialize)(splitContainerControl1.Panel1)).BeginInit();
            splitContainerControl1.Panel1.SuspendLayout();
            ((ISupportInitialize)(splitContainerControl1.Panel2)).BeginInit();
            splitContainerControl1.Panel2.SuspendLayout();
            splitContainerControl1.SuspendLayout();
            SuspendLayout();
            // 
            // ribbonControl1
            // 
            ribbonControl1.ColorScheme = RibbonControlColorScheme.Magenta;
            ribbonControl1.ExpandCollapseItem.Id = 0;
            ribbonControl1.Location = new System.Drawing.Point(0, 0);
            ribbonControl1.MaxItemId = 10;
            ribbonControl1.Name = "ribbonControl1";
            ribbonControl1.Pages.AddRange(new RibbonPage[] { ribbonPage1 });
            ribbonControl1.RibbonStyle = RibbonControlStyle.Office2019;
            ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowMoreCommandsButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowPageHeadersInFormCaption = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowPageHeadersMode = ShowPageHeadersMode.Hide;
            ribbonControl1.Size = new System.Drawing.Size(1120, 57);
            ribbonControl1.Visible = false;
            // 
            // barButtonItemAddProject
            // 
            barButtonItemAddProject.Caption = "Neues Project";
            barButtonItemAddProject.Id = 1;
            barButtonItemAddProject.Name = "barButtonItemAddProject";
            barButtonItemAddProject.ItemClick += barButtonItemAddProject_ItemClick;
            // 
            // CreateTask
            // 
            CreateTask.Caption = "erzeuge Task";
            CreateTask.Id = 2;
            CreateTask.Name = "CreateTask";
            CreateTask.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            CreateTask.ItemClick += CreateTask_ItemClick;
            // 
            // createIssue
            // 
            createIssue.Caption = "erzeuge Issue";
            createIssue.Id = 3;
            createIssue.Name = "createIssue";
            createIssue.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            createIssue.ItemClick += createIssue_ItemClick;
            // 
            // createAppointment
            // 
            createAppointment.Caption = "erzeuge Termin";
            createAppointment.Id = 4;
            createAppointment.Name = "createAppointment";
            createAppointment.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            createAppointment.ItemClick += createAppointment_ItemClick;
            // 
            // barButtonItemBasisDaten
            // 
            barButtonItemBasisDaten.Caption = "Editieren";
            barButtonItemBasisDaten.Id = 5;
            barButtonItemBasisDaten.Name = "barButtonItemBasisDaten";
            barButtonItemBasisDaten.ItemClick += barButtonItemBasisDaten_ItemClick;
            // 
            // barSubItem1
            // 
            barSubItem1.Caption = "Projekte";
            barSubItem1.Id = 6;
            barSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonItemAlleProjekte), new LinkPersistInfo(barButtonItemKundenprojekte) });
            barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItemAlleProjekte
            // 
            barButtonItemAlleProjekte.Caption = "Alle Projekte";
            barButtonItemAlleProjekte.Id = 7;
            barButtonItemAlleProjekte.Name = "barButtonItemAlleProjekte";
            barButtonItemAlleProjekte.ItemClick += barButtonItem1_ItemClick;
            // 
            // barButtonItemKundenprojekte
            // 
            barButtonItemKundenprojekte.Caption = "Kundenprojekte";
            barButtonItemKundenprojekte.Id = 8;
            barButtonItemKundenprojekte.Name = "barButtonItemKundenprojekte";
            barButtonItemKundenprojekte.ItemClick += barButtonItem2_ItemClick;
            // 
            // barButtonItemSprints
            // 
            barButtonItemSprints.Caption = "Sprints";
            barButtonItemSprints.Hint = "Sprints verwalten";
            barButtonItemSprints.Id = 9;
            barButtonItemSprints.Name = "barButtonItemSprints";
            barButtonItemSprints.ItemClick += BarButtonItem3_ItemClick;
            // 
            // ribbonPage1
            // 
            ribbonPage1.Groups.AddRange(new RibbonPageGroup[] { ribbonPageGroupProjectsView, ribbonPageGroupTasks, ribbonPageGroup1 });
            ribbonPage1.Name = "ribbonPage1";
            ribbonPage1.Text = "Projektverwaltung";
            // 
            // ribbonPageGroupProjectsView
            // 
            ribbonPageGroupProjectsView.ItemLinks.Add(barButtonItemAddProject);
            ribbonPageGroupProjectsView.ItemLinks.Add(barButtonItemBasisDaten);
            ribbonPageGroupProjectsView.ItemLinks.Add(barSubItem1);
            ribbonPageGroupProjectsView.Name = "ribbonPageGroupProjectsView";
            ribbonPageGroupProjectsView.Text = "Projects";
            // 
            // ribbonPageGroupTasks
            // 
            ribbonPageGroupTasks.ItemLinks.Add(CreateTask);
            ribbonPageGroupTasks.ItemLinks.Add(createIssue);
            ribbonPageGroupTasks.ItemLinks.Add(createAppointment);
            ribbonPageGroupTasks.Name = "ribbonPageGroupTasks";
            ribbonPageGroupTasks.Text = "Hinzufügen";
            // 
            // ribbonPageGroup1
            // 
            ribbonPageGroup1.ItemLinks.Add(barButtonItemSprints);
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            ribbonPageGroup1.Text = "ribbonPageGroup1";
            // 
            // layoutControl1
            // 
            layoutControl1.AutoSize = true;
            layoutControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            layoutControl1.Controls.Add(lblChangeDetails);
            layoutControl1.Controls.Add(lblModifyUser);
            layoutControl1.Controls.Add(lblSummary);
            layoutControl1.Controls.Add(searchControlNavigation);
            layoutControl1.Controls.Add(lblOpenGanttView);
            layoutControl1.Controls.Add(lblLoadDocs);
            layoutControl1.Controls.Add(labelControlFactura);
            layoutControl1.Controls.Add(lblCreateOffer);
            layoutControl1.Controls.Add(chkIncludingArchivedProjects);
            layoutControl1.Controls.Add(chkProjectsList);
            layoutControl1.Controls.Add(radioLanguage);
            layoutControl1.Controls.Add(lblAddSurvey);
            layoutControl1.Controls.Add(lblAddAppointment);
            layoutControl1.Controls.Add(lblAddIssue);
            layoutControl1.Controls.Add(lblAddTask);
            layoutControl1.Controls.Add(NavigationTree);
            layoutControl1.Controls.Add(lookUpProjekte);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.HiddenItems.AddRange(new BaseLayoutItem[] { layoutControlGroupSprints });
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(797, 637);
            layoutControl1.TabIndex = 2;
            layoutControl1.Text = "layoutControl1";
            // 
            // lblChangeDetails
            // 
            lblChangeDetails.AllowHtmlString = true;
            lblChangeDetails.Appearance.Options.UseImage = true;
            lblChangeDetails.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblChangeDetails.Cursor = Cursors.Hand;
            lblChangeDetails.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            lblChangeDetails.ImageOptions.Images = svgImageCollectionFormsIcons;
            lblChangeDetails.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("lblChangeDetails.ImageOptions.SvgImage");
            lblChangeDetails.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            lblChangeDetails.Location = new System.Drawing.Point(714, 116);
            lblChangeDetails.Margin = new Padding(0);
            lblChangeDetails.Name = "lblChangeDetails";
            lblChangeDetails.Size = new System.Drawing.Size(27, 20);
            lblChangeDetails.StyleController = layoutControl1;
            lblChangeDetails.TabIndex = 57;
            lblChangeDetails.ToolTip = "Globale Parameter editieren";
            lblChangeDetails.Click += lblChangeDetails_Click;
            // 
            // svgImageCollectionFormsIcons
            // 
            this.svgImageCollectionFormsIcons.ImageSize = new System.Drawing.Size(32, 32);
            this.svgImageCollectionFormsIcons.Add("bo_sale", "image://svgimages/business objects/bo_sale.svg");
            this.svgImageCollectionFormsIcons.Add("renamedatasource", "image://svgimages/dashboards/renamedatasource.svg");
            this.svgImageCollectionFormsIcons.Add("bo_appointment", "image://svgimages/business objects/bo_appointment.svg");
            this.svgImageCollectionFormsIcons.Add("newtask", "image://svgimages/outlook inspired/newtask.svg");
            this.svgImageCollectionFormsIcons.Add("business_eurocircled", "image://svgimages/icon builder/business_eurocircled.svg");
            this.svgImageCollectionFormsIcons.Add("itemtypechecked", "image://svgimages/dashboards/itemtypechecked.svg");
            this.svgImageCollectionFormsIcons.Add("multipledocuments", "image://svgimages/spreadsheet/multipledocuments.svg");
            // 
            // lblModifyUser
            // 
            lblModifyUser.AllowHtmlString = true;
            lblModifyUser.Appearance.Options.UseImage = true;
            lblModifyUser.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblModifyUser.Cursor = Cursors.Hand;
            lblModifyUser.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            lblModifyUser.ImageOptions.Images = svgImageCollectionFormsIcons;
            lblModifyUser.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("lblModifyUser.ImageOptions.SvgImage");
            lblModifyUser.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            lblModifyUser.Location = new System.Drawing.Point(745, 116);
            lblModifyUser.Margin = new Padding(0);
            lblModifyUser.Name = "lblModifyUser";
            lblModifyUser.Size = new System.Drawing.Size(26, 20);
            lblModifyUser.StyleController = layoutControl1;
            toolTipItem1.Text = "Benutzer editieren";
            superToolTip1.Items.Add(toolTipItem1);
            lblModifyUser.SuperTip = superToolTip1;
            lblModifyUser.TabIndex = 56;
            lblModifyUser.ToolTip = "Neuer Task";
            lblModifyUser.Click += lblModifyUser_Click;
            // 
            // lblSummary
            // 
            lblSummary.AllowHtmlString = true;
            lblSummary.Appearance.Options.UseTextOptions = true;
            lblSummary.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            lblSummary.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            lblSummary.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            lblSummary.Location = new System.Drawing.Point(26, 140);
            lblSummary.Name = "lblSummary";
            lblSummary.Size = new System.Drawing.Size(745, 13);
            lblSummary.StyleController = layoutControl1;
            lblSummary.TabIndex = 55;
            lblSummary.Text = "Zusammenfassung";
            // 
            // searchControlNavigation
            // 
            searchControlNavigation.Client = NavigationTree;
            searchControlNavigation.Location = new System.Drawing.Point(67, 248);
            searchControlNavigation.MenuManager = ribbonControl1;
            searchControlNavigation.Name = "searchControlNavigation";
            searchControlNavigation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
            searchControlNavigation.Properties.Client = NavigationTree;
            searchControlNavigation.Size = new System.Drawing.Size(715, 20);
            searchControlNavigation.StyleController = layoutControl1;
            searchControlNavigation.TabIndex = 54;
            // 
            // NavigationTree
            // 
            NavigationTree.Appearance.EvenRow.BackColor = Color.SandyBrown;
            NavigationTree.Appearance.EvenRow.Options.UseBackColor = true;
            NavigationTree.Appearance.Preview.Options.UseTextOptions = true;
            NavigationTree.Appearance.Preview.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            NavigationTree.BandPanelRowHeight = 2;
            NavigationTree.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            treeListBand1,
            treeListBandHeadline});
            NavigationTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            NavigationTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            colThis,
            colType,
            colHeadline,
            colDescription,
            colCreationDate,
            colCreator,
            colOnlyStaff,
            treeListColumnDocs,
            treeListColumneMails,
            treeListColumnStart,
            treeListColumnEnde,
            treeListColumnh,
            treeListColumnFertig,
            treeListColumninArbeit,
            treeListColumnPNr,
            treeListColumnLastComment,
            treeListColumnCommentCount});
            NavigationTree.ContextMenuStrip = contextMenuStripNavigationTree;
            NavigationTree.Cursor = Cursors.Default;
            NavigationTree.CustomizationFormBounds = new System.Drawing.Rectangle(1666, 584, 254, 201);
            NavigationTree.DataSource = xpCollectionBaseTemplates;
            NavigationTree.FooterPanelHeight = 0;
            NavigationTree.KeyFieldName = "BaseID";
            NavigationTree.Location = new System.Drawing.Point(15, 272);
            NavigationTree.Name = "NavigationTree";
            NavigationTree.OptionsBehavior.PopulateServiceColumns = true;
            NavigationTree.OptionsFilter.ExpandNodesOnFiltering = true;
            NavigationTree.OptionsFilter.FilterMode = FilterMode.Extended;
            NavigationTree.OptionsFind.AlwaysVisible = true;
            NavigationTree.OptionsFind.Behavior = FindPanelBehavior.Filter;
            NavigationTree.OptionsFind.FindFilterColumns = "\"Headline;HeadlineEN;Description;DescriptionPlainText;DescriptionENPlainText;DescriptionEN;CreationDate;Creator;LastComment;CommentCounts" +
        ";AssignedSprint;KanbanStatus;AssignedWorkers;RunningNumber\"";
            NavigationTree.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            NavigationTree.OptionsFind.HighlightFindResults = false;
            NavigationTree.OptionsMenu.ShowAddNodeItems = DevExpress.Utils.DefaultBoolean.False;
            NavigationTree.OptionsMenu.ShowExpandCollapseItems = false;
            NavigationTree.OptionsView.AllowBandColumnsMultiRow = true;
            NavigationTree.OptionsView.AutoCalcPreviewLineCount = true;
            NavigationTree.OptionsView.EnableAppearanceEvenRow = true;
            NavigationTree.OptionsView.ShowBandsMode = DevExpress.Utils.DefaultBoolean.False;
            NavigationTree.OptionsView.ShowHierarchyIndentationLines = DevExpress.Utils.DefaultBoolean.False;
            NavigationTree.OptionsView.ShowSummaryFooter = true;
            NavigationTree.OptionsView.ShowTreeLines = DevExpress.Utils.DefaultBoolean.True;
            NavigationTree.OptionsView.ShowVertLines = false;
            NavigationTree.OptionsView.TreeLineStyle = LineStyle.None;
            NavigationTree.ParentFieldName = "ReferenceToParent.BaseID";
            NavigationTree.PreviewFieldName = "DescriptionPlainText";
            NavigationTree.PreviewLineCount = 3;
            NavigationTree.RepositoryItems.AddRange(new RepositoryItem[] {
            repositoryItemImageEdit1,
            repositoryItemImageComboBox1,
            repositoryItemPictureEdit1,
            repositoryItemDateEdit1,
            repositoryItemDateEdit2,
            repositoryItemTextEdit1,
            repositoryItemCheckEdit1,
            repositoryItemCheckEdit2,
            repositoryItemMemoEdit2,
            repositoryItemRichTextEdit1,
            repositoryItemDateEdit3,
            repositoryItemCheckEditOnlyStaff,
            repositoryItemMemoEditHeadline});
            NavigationTree.RootValue = "38";
            NavigationTree.Size = new System.Drawing.Size(767, 350);
            NavigationTree.TabIndex = 4;
            NavigationTree.TreeLevelWidth = 25;
            NavigationTree.UseDirectXPaint = DevExpress.Utils.DefaultBoolean.True;
            NavigationTree.ViewStyle = TreeListViewStyle.TreeView;
            NavigationTree.NodeCellStyle += NavigationTree_NodeCellStyle;
            NavigationTree.CustomUnboundColumnData += NavigationTree_CustomUnboundColumnData;
            NavigationTree.DragDrop += NavigationTree_DragDrop;
            NavigationTree.DragEnter += NavigationTree_DragEnter;
            NavigationTree.DoubleClick += NavigationTree_Click;
            NavigationTree.MouseClick += NavigationTree_MouseClick;
            // 
            // treeListBand1
            // 
            treeListBand1.Caption = "treeListBand1";
            treeListBand1.Columns.Add(colType);
            treeListBand1.Columns.Add(treeListColumnPNr);
            treeListBand1.MinWidth = 40;
            treeListBand1.Name = "treeListBand1";
            treeListBand1.Width = 187;
            // 
            // colType
            // 
            colType.Caption = "Typ";
            colType.ColumnEdit = repositoryItemPictureEdit1;
            colType.FieldName = "typeEnum";
            colType.Name = "colType";
            colType.OptionsColumn.AllowEdit = false;
            colType.OptionsColumn.ReadOnly = true;
            colType.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            colType.Visible = true;
            colType.VisibleIndex = 0;
            colType.Width = 36;
            // 
            // repositoryItemPictureEdit1
            // 
            repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            repositoryItemPictureEdit1.SvgImageSize = new System.Drawing.Size(16, 16);
            // 
            // treeListColumnPNr
            // 
            treeListColumnPNr.Caption = "pNr";
            treeListColumnPNr.FieldName = "TemplateNumber";
            treeListColumnPNr.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            treeListColumnPNr.MinWidth = 50;
            treeListColumnPNr.Name = "treeListColumnPNr";
            treeListColumnPNr.OptionsColumn.AllowEdit = false;
            treeListColumnPNr.OptionsColumn.ReadOnly = true;
            treeListColumnPNr.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            treeListColumnPNr.SortOrder = SortOrder.Ascending;
            treeListColumnPNr.Visible = true;
            treeListColumnPNr.VisibleIndex = 1;
            treeListColumnPNr.Width = 151;
            // 
            // treeListBandHeadline
            // 
            treeListBandHeadline.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] { treeListBandDetails });
            treeListBandHeadline.Caption = "Überschrift";
            treeListBandHeadline.Name = "treeListBandHeadline";
            treeListBandHeadline.Width = 459;
            // 
            // treeListBandDetails
            // 
            treeListBandDetails.Caption = "Details";
            treeListBandDetails.Columns.Add(colHeadline);
            treeListBandDetails.Columns.Add(colCreationDate);
            treeListBandDetails.Columns.Add(treeListColumnCommentCount);
            treeListBandDetails.Columns.Add(treeListColumnStart);
            treeListBandDetails.Columns.Add(treeListColumnLastComment);
            treeListBandDetails.Columns.Add(colOnlyStaff);
            treeListBandDetails.Name = "treeListBandDetails";
            treeListBandDetails.Width = 459;
            // 
            // colHeadline
            // 
            colHeadline.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            colHeadline.AppearanceCell.Options.UseFont = true;
            colHeadline.Caption = "Betreff";
            colHeadline.FieldName = "Headline";
            colHeadline.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            colHeadline.Name = "colHeadline";
            colHeadline.OptionsColumn.AllowEdit = false;
            colHeadline.OptionsColumn.ReadOnly = true;
            colHeadline.RowCount = 2;
            colHeadline.Visible = true;
            colHeadline.VisibleIndex = 2;
            colHeadline.Width = 459;
            // 
            // colCreationDate
            // 
            colCreationDate.FieldName = "CreationDate";
            colCreationDate.Name = "colCreationDate";
            colCreationDate.OptionsColumn.AllowEdit = false;
            colCreationDate.OptionsColumn.ReadOnly = true;
            colCreationDate.RowIndex = 1;
            colCreationDate.Visible = true;
            colCreationDate.VisibleIndex = 3;
            // 
            // treeListColumnCommentCount
            // 
            treeListColumnCommentCount.Caption = "Kommentare";
            treeListColumnCommentCount.FieldName = "PersistentCommentCount";
            treeListColumnCommentCount.Name = "treeListColumnCommentCount";
            treeListColumnCommentCount.OptionsColumn.AllowEdit = false;
            treeListColumnCommentCount.OptionsColumn.ReadOnly = true;
            treeListColumnCommentCount.RowIndex = 1;
            treeListColumnCommentCount.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
            treeListColumnCommentCount.Visible = true;
            treeListColumnCommentCount.VisibleIndex = 4;
            treeListColumnCommentCount.Width = 103;
            // 
            // treeListColumnStart
            // 
            treeListColumnStart.Caption = "Start";
            treeListColumnStart.ColumnEdit = repositoryItemDateEdit1;
            treeListColumnStart.FieldName = "StartDate";
            treeListColumnStart.MaxWidth = 94;
            treeListColumnStart.MinWidth = 94;
            treeListColumnStart.Name = "treeListColumnStart";
            treeListColumnStart.RowIndex = 1;
            treeListColumnStart.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.DateTime;
            treeListColumnStart.Visible = true;
            treeListColumnStart.VisibleIndex = 5;
            treeListColumnStart.Width = 94;
            // 
            // repositoryItemDateEdit1
            // 
            repositoryItemDateEdit1.AutoHeight = false;
            repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // treeListColumnLastComment
            // 
            treeListColumnLastComment.Caption = "Letzte Aktion";
            treeListColumnLastComment.ColumnEdit = repositoryItemDateEdit3;
            treeListColumnLastComment.FieldName = "LastActionDate";
            treeListColumnLastComment.Name = "treeListColumnLastComment";
            treeListColumnLastComment.OptionsColumn.AllowEdit = false;
            treeListColumnLastComment.OptionsColumn.ReadOnly = true;
            treeListColumnLastComment.RowIndex = 1;
            treeListColumnLastComment.Visible = true;
            treeListColumnLastComment.VisibleIndex = 6;
            treeListColumnLastComment.Width = 174;
            // 
            // repositoryItemDateEdit3
            // 
            repositoryItemDateEdit3.AutoHeight = false;
            repositoryItemDateEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemDateEdit3.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemDateEdit3.Name = "repositoryItemDateEdit3";
            // 
            // colOnlyStaff
            // 
            colOnlyStaff.Caption = "Internal Use";
            colOnlyStaff.ColumnEdit = repositoryItemCheckEditOnlyStaff;
            colOnlyStaff.FieldName = "OnlyStaff";
            colOnlyStaff.Name = "colOnlyStaff";
            colOnlyStaff.RowIndex = 1;
            colOnlyStaff.Width = 88;
            // 
            // repositoryItemCheckEditOnlyStaff
            // 
            repositoryItemCheckEditOnlyStaff.AutoHeight = false;
            repositoryItemCheckEditOnlyStaff.Name = "repositoryItemCheckEditOnlyStaff";
            // 
            // colThis
            // 
            colThis.FieldName = "This";
            colThis.Name = "colThis";
            colThis.OptionsColumn.AllowEdit = false;
            colThis.OptionsColumn.ReadOnly = true;
            // 
            // colDescription
            // 
            colDescription.AppearanceCell.ForeColor = Color.Gray;
            colDescription.AppearanceCell.Options.UseForeColor = true;
            colDescription.AppearanceCell.Options.UseTextOptions = true;
            colDescription.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            colDescription.Caption = "Beschreibung";
            colDescription.ColumnEdit = repositoryItemRichTextEdit1;
            colDescription.FieldName = "Description";
            colDescription.Name = "colDescription";
            colDescription.OptionsColumn.AllowEdit = false;
            colDescription.OptionsColumn.ReadOnly = true;
            colDescription.RowIndex = 2;
            colDescription.Width = 558;
            // 
            // repositoryItemRichTextEdit1
            // 
            this.repositoryItemRichTextEdit1.Appearance.Options.UseTextOptions = true;
            this.repositoryItemRichTextEdit1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.repositoryItemRichTextEdit1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.repositoryItemRichTextEdit1.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this.repositoryItemRichTextEdit1.EncodingWebName = "utf-8";
            this.repositoryItemRichTextEdit1.MaxHeight = 300;
            this.repositoryItemRichTextEdit1.Name = "repositoryItemRichTextEdit1";
            this.repositoryItemRichTextEdit1.ShowCaretInReadOnly = false;
            // 
            // colCreator
            // 
            colCreator.FieldName = "Creator";
            colCreator.Name = "colCreator";
            colCreator.OptionsColumn.AllowEdit = false;
            colCreator.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumnDocs
            // 
            treeListColumnDocs.Caption = "Docs";
            treeListColumnDocs.FieldName = "CountDocs";
            treeListColumnDocs.Name = "treeListColumnDocs";
            treeListColumnDocs.OptionsColumn.AllowEdit = false;
            treeListColumnDocs.OptionsColumn.ReadOnly = true;
            treeListColumnDocs.Width = 20;
            // 
            // treeListColumneMails
            // 
            treeListColumneMails.Caption = "eMails";
            treeListColumneMails.FieldName = "CountEMails";
            treeListColumneMails.Name = "treeListColumneMails";
            treeListColumneMails.OptionsColumn.AllowEdit = false;
            treeListColumneMails.OptionsColumn.ReadOnly = true;
            treeListColumneMails.Width = 20;
            // 
            // treeListColumnEnde
            // 
            treeListColumnEnde.Caption = "Ende";
            treeListColumnEnde.ColumnEdit = repositoryItemDateEdit2;
            treeListColumnEnde.FieldName = "EndDate";
            treeListColumnEnde.MaxWidth = 94;
            treeListColumnEnde.MinWidth = 94;
            treeListColumnEnde.Name = "treeListColumnEnde";
            treeListColumnEnde.RowIndex = 3;
            treeListColumnEnde.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.DateTime;
            treeListColumnEnde.Width = 94;
            // 
            // repositoryItemDateEdit2
            // 
            repositoryItemDateEdit2.AutoHeight = false;
            repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
            // 
            // treeListColumnh
            // 
            treeListColumnh.AllNodesSummary = true;
            treeListColumnh.Caption = "h";
            treeListColumnh.ColumnEdit = repositoryItemTextEdit1;
            treeListColumnh.FieldName = "TotalTimeSpent";
            treeListColumnh.Name = "treeListColumnh";
            treeListColumnh.OptionsColumn.AllowEdit = false;
            treeListColumnh.OptionsColumn.ReadOnly = true;
            treeListColumnh.RowIndex = 3;
            treeListColumnh.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.None;
            treeListColumnh.Width = 29;
            // 
            // repositoryItemTextEdit1
            // 
            repositoryItemTextEdit1.AutoHeight = false;
            repositoryItemTextEdit1.DisplayFormat.FormatString = "{0} \"h\"";
            repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // treeListColumnFertig
            // 
            treeListColumnFertig.Caption = "Fertig";
            treeListColumnFertig.ColumnEdit = repositoryItemCheckEdit2;
            treeListColumnFertig.FieldName = "IsResolved";
            treeListColumnFertig.Name = "treeListColumnFertig";
            treeListColumnFertig.OptionsColumn.AllowEdit = false;
            treeListColumnFertig.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit2
            // 
            repositoryItemCheckEdit2.AutoHeight = false;
            repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // treeListColumninArbeit
            // 
            treeListColumninArbeit.Caption = "in Arbeit";
            treeListColumninArbeit.ColumnEdit = repositoryItemCheckEdit1;
            treeListColumninArbeit.FieldName = "IsWorkInProgress";
            treeListColumninArbeit.Name = "treeListColumninArbeit";
            treeListColumninArbeit.OptionsColumn.AllowEdit = false;
            treeListColumninArbeit.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // contextMenuStripNavigationTree
            // 
            contextMenuStripNavigationTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { edititierenToolStripMenuItem, neuerTaskToolStripMenuItem, neuerTerminToolStripMenuItem, neuesIssueToolStripMenuItem, aktualisierenToolStripMenuItem, löschenToolStripMenuItem, previewSwitchToolStripMenuItem, versionshistorieToolStripMenuItem, zuAnderemProjektVerschiebenToolStripMenuItem, zuAnderemProjektKopierenToolStripMenuItem, kursAusTerminenErstellenToolStripMenuItem, kursleiterWählenToolStripMenuItem, updateErweiterteDatenToolStripMenuItem });
            contextMenuStripNavigationTree.Name = "contextMenuStripNavigationTree";
            contextMenuStripNavigationTree.Size = new System.Drawing.Size(243, 290);
            // 
            // edititierenToolStripMenuItem
            // 
            edititierenToolStripMenuItem.Name = "edititierenToolStripMenuItem";
            edititierenToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            edititierenToolStripMenuItem.Text = "Edititieren";
            edititierenToolStripMenuItem.Click += edititierenToolStripMenuItem_Click;
            // 
            // neuerTaskToolStripMenuItem
            // 
            neuerTaskToolStripMenuItem.Name = "neuerTaskToolStripMenuItem";
            neuerTaskToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            neuerTaskToolStripMenuItem.Text = "Neuer Task";
            neuerTaskToolStripMenuItem.Click += neuerTaskToolStripMenuItem_Click;
            // 
            // neuerTerminToolStripMenuItem
            // 
            neuerTerminToolStripMenuItem.Name = "neuerTerminToolStripMenuItem";
            neuerTerminToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            neuerTerminToolStripMenuItem.Text = "Neuer Termin";
            neuerTerminToolStripMenuItem.Click += neuerTerminToolStripMenuItem_Click;
            // 
            // neuesIssueToolStripMenuItem
            // 
            neuesIssueToolStripMenuItem.Name = "neuesIssueToolStripMenuItem";
            neuesIssueToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            neuesIssueToolStripMenuItem.Text = "Neues Issue";
            neuesIssueToolStripMenuItem.Click += neuesIssueToolStripMenuItem_Click;
            // 
            // aktualisierenToolStripMenuItem
            // 
            aktualisierenToolStripMenuItem.Name = "aktualisierenToolStripMenuItem";
            aktualisierenToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            aktualisierenToolStripMenuItem.Text = "Aktualisieren";
            aktualisierenToolStripMenuItem.Click += aktualisierenToolStripMenuItem_Click;
            // 
            // löschenToolStripMenuItem
            // 
            löschenToolStripMenuItem.Name = "löschenToolStripMenuItem";
            löschenToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            löschenToolStripMenuItem.Text = "LÖSCHEN";
            löschenToolStripMenuItem.Click += löschenToolStripMenuItem_Click;
            // 
            // previewSwitchToolStripMenuItem
            // 
            previewSwitchToolStripMenuItem.Name = "previewSwitchToolStripMenuItem";
            previewSwitchToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            previewSwitchToolStripMenuItem.Text = "Preview Switch";
            previewSwitchToolStripMenuItem.Click += previewSwitchToolStripMenuItem_Click;
            // 
            // versionshistorieToolStripMenuItem
            // 
            versionshistorieToolStripMenuItem.Name = "versionshistorieToolStripMenuItem";
            versionshistorieToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            versionshistorieToolStripMenuItem.Text = "Versionshistorie";
            versionshistorieToolStripMenuItem.Click += versionshistorieToolStripMenuItem_Click;
            // 
            // zuAnderemProjektVerschiebenToolStripMenuItem
            // 
            zuAnderemProjektVerschiebenToolStripMenuItem.Name = "zuAnderemProjektVerschiebenToolStripMenuItem";
            zuAnderemProjektVerschiebenToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            zuAnderemProjektVerschiebenToolStripMenuItem.Text = "zu anderem Projekt verschieben";
            zuAnderemProjektVerschiebenToolStripMenuItem.Click += zuAnderemProjektVerschiebenToolStripMenuItem_Click;
            // 
            // zuAnderemProjektKopierenToolStripMenuItem
            // 
            zuAnderemProjektKopierenToolStripMenuItem.Name = "zuAnderemProjektKopierenToolStripMenuItem";
            zuAnderemProjektKopierenToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            zuAnderemProjektKopierenToolStripMenuItem.Text = "zu anderem Projekt kopieren";
            zuAnderemProjektKopierenToolStripMenuItem.Click += zuAnderemProjektKopierenToolStripMenuItem_Click;
            // 
            // kursAusTerminenErstellenToolStripMenuItem
            // 
            kursAusTerminenErstellenToolStripMenuItem.Name = "kursAusTerminenErstellenToolStripMenuItem";
            kursAusTerminenErstellenToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            kursAusTerminenErstellenToolStripMenuItem.Text = "Kurs aus Terminen erstellen";
            kursAusTerminenErstellenToolStripMenuItem.Click += kursAusTerminenErstellenToolStripMenuItem_Click;
            // 
            // kursleiterWählenToolStripMenuItem
            // 
            kursleiterWählenToolStripMenuItem.Name = "kursleiterWählenToolStripMenuItem";
            kursleiterWählenToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            kursleiterWählenToolStripMenuItem.Text = "Kursleiter wählen";
            kursleiterWählenToolStripMenuItem.Click += kursleiterWählenToolStripMenuItem_Click;
            // 
            // updateErweiterteDatenToolStripMenuItem
            // 
            updateErweiterteDatenToolStripMenuItem.Name = "updateErweiterteDatenToolStripMenuItem";
            updateErweiterteDatenToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            updateErweiterteDatenToolStripMenuItem.Text = "Update erweiterte Daten";
            updateErweiterteDatenToolStripMenuItem.Click += updateErweiterteDatenToolStripMenuItem_Click;
            // 
            // xpCollectionBaseTemplates
            // 
            this.xpCollectionBaseTemplates.DisplayableProperties = resources.GetString("xpCollectionBaseTemplates.DisplayableProperties");
            this.xpCollectionBaseTemplates.LoadingEnabled = false;
            this.xpCollectionBaseTemplates.ObjectType = typeof(K3Daten.ProjectBaseTemplate);
            // 
            // repositoryItemImageEdit1
            // 
            repositoryItemImageEdit1.AutoHeight = false;
            repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            // 
            // repositoryItemImageComboBox1
            // 
            repositoryItemImageComboBox1.AutoHeight = false;
            repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // repositoryItemMemoEdit2
            // 
            repositoryItemMemoEdit2.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // repositoryItemMemoEditHeadline
            // 
            repositoryItemMemoEditHeadline.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            repositoryItemMemoEditHeadline.Appearance.Options.UseFont = true;
            repositoryItemMemoEditHeadline.Appearance.Options.UseTextOptions = true;
            repositoryItemMemoEditHeadline.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            repositoryItemMemoEditHeadline.Name = "repositoryItemMemoEditHeadline";
            // 
            // lblOpenGanttView
            // 
            lblOpenGanttView.AllowHtmlString = true;
            lblOpenGanttView.Appearance.Options.UseImage = true;
            lblOpenGanttView.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblOpenGanttView.Cursor = Cursors.Hand;
            lblOpenGanttView.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            lblOpenGanttView.ImageOptions.ImageIndex = 5;
            lblOpenGanttView.ImageOptions.Images = svgImageCollectionFormsIcons;
            lblOpenGanttView.Location = new System.Drawing.Point(594, 182);
            lblOpenGanttView.Margin = new Padding(0);
            lblOpenGanttView.Name = "lblOpenGanttView";
            lblOpenGanttView.Size = new System.Drawing.Size(60, 36);
            lblOpenGanttView.StyleController = layoutControl1;
            lblOpenGanttView.TabIndex = 53;
            lblOpenGanttView.ToolTip = "Gantt Diagramm aufrufen zu diesem Projekt";
            lblOpenGanttView.Click += labelControl1_Click;
            // 
            // lblLoadDocs
            // 
            lblLoadDocs.AllowHtmlString = true;
            lblLoadDocs.Appearance.Options.UseImage = true;
            lblLoadDocs.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblLoadDocs.Cursor = Cursors.Hand;
            lblLoadDocs.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            lblLoadDocs.ImageOptions.ImageIndex = 6;
            lblLoadDocs.ImageOptions.Images = svgImageCollectionFormsIcons;
            lblLoadDocs.Location = new System.Drawing.Point(218, 182);
            lblLoadDocs.Margin = new Padding(0);
            lblLoadDocs.Name = "lblLoadDocs";
            lblLoadDocs.Size = new System.Drawing.Size(61, 36);
            lblLoadDocs.StyleController = layoutControl1;
            lblLoadDocs.TabIndex = 52;
            lblLoadDocs.ToolTip = "Projekt Dokumente";
            lblLoadDocs.Click += lblLoadDocs_Click;
            // 
            // labelControlFactura
            // 
            labelControlFactura.AllowHtmlString = true;
            labelControlFactura.Appearance.Options.UseImage = true;
            labelControlFactura.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControlFactura.Cursor = Cursors.Hand;
            labelControlFactura.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            labelControlFactura.ImageOptions.ImageIndex = 4;
            labelControlFactura.ImageOptions.Images = svgImageCollectionFormsIcons;
            labelControlFactura.Location = new System.Drawing.Point(658, 182);
            labelControlFactura.Margin = new Padding(0);
            labelControlFactura.Name = "labelControlFactura";
            labelControlFactura.Size = new System.Drawing.Size(59, 36);
            labelControlFactura.StyleController = layoutControl1;
            labelControlFactura.TabIndex = 51;
            labelControlFactura.ToolTip = "Projekt Abrechnung | Stundenabrechnung";
            labelControlFactura.Click += labelControlFactura_Click;
            // 
            // lblCreateOffer
            // 
            lblCreateOffer.AllowHtmlString = true;
            lblCreateOffer.Appearance.Options.UseImage = true;
            lblCreateOffer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblCreateOffer.Cursor = Cursors.Hand;
            lblCreateOffer.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            lblCreateOffer.ImageOptions.ImageIndex = 0;
            lblCreateOffer.ImageOptions.Images = svgImageCollectionFormsIcons;
            lblCreateOffer.Location = new System.Drawing.Point(721, 182);
            lblCreateOffer.Margin = new Padding(0);
            lblCreateOffer.Name = "lblCreateOffer";
            lblCreateOffer.Size = new System.Drawing.Size(62, 36);
            lblCreateOffer.StyleController = layoutControl1;
            lblCreateOffer.TabIndex = 50;
            lblCreateOffer.ToolTip = "Angebotserfassung | Angebots -> Rechnungswandlung";
            lblCreateOffer.Click += lblCreateOffer_Click;
            // 
            // chkIncludingArchivedProjects
            // 
            chkIncludingArchivedProjects.Location = new System.Drawing.Point(26, 116);
            chkIncludingArchivedProjects.MenuManager = ribbonControl1;
            chkIncludingArchivedProjects.Name = "chkIncludingArchivedProjects";
            chkIncludingArchivedProjects.Properties.Caption = "inkl. Archiv";
            chkIncludingArchivedProjects.Size = new System.Drawing.Size(369, 20);
            chkIncludingArchivedProjects.StyleController = layoutControl1;
            chkIncludingArchivedProjects.TabIndex = 49;
            chkIncludingArchivedProjects.CheckedChanged += chkIncludingArchivedProjects_CheckedChanged;
            // 
            // chkProjectsList
            // 
            chkProjectsList.Location = new System.Drawing.Point(14, 222);
            chkProjectsList.Name = "chkProjectsList";
            chkProjectsList.SelectionMode = SelectionMode.MultiExtended;
            chkProjectsList.Size = new System.Drawing.Size(769, 0);
            chkProjectsList.SortOrder = SortOrder.Ascending;
            chkProjectsList.StyleController = layoutControl1;
            chkProjectsList.TabIndex = 47;
            // 
            // radioLanguage
            // 
            radioLanguage.EditValue = "de";
            radioLanguage.Location = new System.Drawing.Point(26, 132);
            radioLanguage.MenuManager = ribbonControl1;
            radioLanguage.Name = "radioLanguage";
            radioLanguage.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem("de", "Deutsch", true, "de"), new DevExpress.XtraEditors.Controls.RadioGroupItem("en", "English", true, "en") });
            radioLanguage.Size = new System.Drawing.Size(745, 34);
            radioLanguage.StyleController = layoutControl1;
            radioLanguage.TabIndex = 46;
            radioLanguage.SelectedIndexChanged += RadioLanguage_SelectedIndexChanged;
            // 
            // lblAddSurvey
            // 
            lblAddSurvey.AllowHtmlString = true;
            lblAddSurvey.Appearance.Options.UseImage = true;
            lblAddSurvey.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblAddSurvey.Cursor = Cursors.Hand;
            lblAddSurvey.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            lblAddSurvey.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("lblAddSurvey.ImageOptions.Image");
            lblAddSurvey.ImageOptions.ImageIndex = 5;
            lblAddSurvey.ImageOptions.Images = svgImageCollectionFormsIcons;
            lblAddSurvey.Location = new System.Drawing.Point(167, 182);
            lblAddSurvey.Margin = new Padding(0);
            lblAddSurvey.Name = "lblAddSurvey";
            lblAddSurvey.Size = new System.Drawing.Size(47, 36);
            lblAddSurvey.StyleController = layoutControl1;
            lblAddSurvey.TabIndex = 41;
            lblAddSurvey.ToolTip = "Fragebogen | Datenerfassung anlegen";
            lblAddSurvey.Click += lblAddSurvey_Click;
            // 
            // lblAddAppointment
            // 
            lblAddAppointment.AllowHtmlString = true;
            lblAddAppointment.Appearance.Options.UseImage = true;
            lblAddAppointment.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblAddAppointment.Cursor = Cursors.Hand;
            lblAddAppointment.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            lblAddAppointment.ImageOptions.ImageIndex = 2;
            lblAddAppointment.ImageOptions.Images = svgImageCollectionFormsIcons;
            lblAddAppointment.Location = new System.Drawing.Point(116, 182);
            lblAddAppointment.Margin = new Padding(0);
            lblAddAppointment.Name = "lblAddAppointment";
            lblAddAppointment.Size = new System.Drawing.Size(47, 36);
            lblAddAppointment.StyleController = layoutControl1;
            lblAddAppointment.TabIndex = 38;
            lblAddAppointment.ToolTip = "Erzeugt einen neuen Termin";
            lblAddAppointment.Click += lblAddAppointment_Click;
            // 
            // lblAddIssue
            // 
            lblAddIssue.AllowHtmlString = true;
            lblAddIssue.Appearance.Options.UseImage = true;
            lblAddIssue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblAddIssue.Cursor = Cursors.Hand;
            lblAddIssue.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            lblAddIssue.ImageOptions.ImageIndex = 1;
            lblAddIssue.ImageOptions.Images = svgImageCollectionFormsIcons;
            lblAddIssue.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            lblAddIssue.Location = new System.Drawing.Point(65, 182);
            lblAddIssue.Margin = new Padding(0);
            lblAddIssue.Name = "lblAddIssue";
            lblAddIssue.Size = new System.Drawing.Size(47, 36);
            lblAddIssue.StyleController = layoutControl1;
            lblAddIssue.TabIndex = 37;
            lblAddIssue.ToolTip = "Erzeugt einen neues Issue";
            lblAddIssue.Click += lblAddIssue_Click;
            // 
            // lblAddTask
            // 
            lblAddTask.AllowHtmlString = true;
            lblAddTask.Appearance.Options.UseImage = true;
            lblAddTask.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblAddTask.Cursor = Cursors.Hand;
            lblAddTask.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            lblAddTask.ImageOptions.ImageIndex = 3;
            lblAddTask.ImageOptions.Images = svgImageCollectionFormsIcons;
            lblAddTask.Location = new System.Drawing.Point(14, 182);
            lblAddTask.Margin = new Padding(0);
            lblAddTask.Name = "lblAddTask";
            lblAddTask.Size = new System.Drawing.Size(47, 36);
            lblAddTask.StyleController = layoutControl1;
            lblAddTask.TabIndex = 36;
            lblAddTask.ToolTip = "Neuer Task";
            lblAddTask.Click += lblAddTask_Click;
            // 
            // lookUpProjekte
            // 
            lookUpProjekte.Location = new System.Drawing.Point(13, 50);
            lookUpProjekte.MenuManager = ribbonControl1;
            lookUpProjekte.Name = "lookUpProjekte";
            lookUpProjekte.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            lookUpProjekte.Properties.Appearance.Options.UseFont = true;
            lookUpProjekte.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lookUpProjekte.Properties.DataSource = xpCollectionProjects;
            lookUpProjekte.Properties.DisplayMember = "Headline";
            lookUpProjekte.Properties.KeyMember = "ProjectID";
            lookUpProjekte.Properties.PopupView = searchLookUpEdit1View;
            lookUpProjekte.Properties.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemMemoEdit1 });
            lookUpProjekte.Properties.ValueMember = "ProjectID";
            lookUpProjekte.Size = new System.Drawing.Size(771, 28);
            lookUpProjekte.StyleController = layoutControl1;
            lookUpProjekte.TabIndex = 5;
            lookUpProjekte.EditValueChanged += lookUpProjekte_EditValueChanged;
            // 
            // xpCollectionProjects
            // 
            this.xpCollectionProjects.LoadingEnabled = false;
            this.xpCollectionProjects.ObjectType = typeof(K3Daten.Projects);
            // 
            // searchLookUpEdit1View
            // 
            searchLookUpEdit1View.Columns.AddRange(new GridColumn[] { colProjectID, gridColumn1, colHeadline1, colDescription1, colCreationDate1, colCreator1, colOptionalStartDate, colOptionalEndDate, colgetCustomFields });
            searchLookUpEdit1View.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            searchLookUpEdit1View.Name = "searchLookUpEdit1View";
            searchLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            searchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            searchLookUpEdit1View.RowHeight = 2;
            // 
            // colProjectID
            // 
            colProjectID.FieldName = "ProjectID";
            colProjectID.Name = "colProjectID";
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "Code";
            gridColumn1.FieldName = "ShortCode";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.AllowEdit = false;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            gridColumn1.Width = 120;
            // 
            // colHeadline1
            // 
            colHeadline1.FieldName = "Headline";
            colHeadline1.Name = "colHeadline1";
            colHeadline1.OptionsColumn.AllowEdit = false;
            colHeadline1.Visible = true;
            colHeadline1.VisibleIndex = 1;
            colHeadline1.Width = 120;
            // 
            // colDescription1
            // 
            colDescription1.ColumnEdit = repositoryItemMemoEdit1;
            colDescription1.FieldName = "Description";
            colDescription1.Name = "colDescription1";
            colDescription1.OptionsColumn.AllowEdit = false;
            colDescription1.Visible = true;
            colDescription1.VisibleIndex = 2;
            colDescription1.Width = 115;
            // 
            // repositoryItemMemoEdit1
            // 
            repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            repositoryItemMemoEdit1.UseReadOnlyAppearance = false;
            // 
            // colCreationDate1
            // 
            colCreationDate1.FieldName = "CreationDate";
            colCreationDate1.Name = "colCreationDate1";
            colCreationDate1.OptionsColumn.AllowEdit = false;
            colCreationDate1.Visible = true;
            colCreationDate1.VisibleIndex = 3;
            colCreationDate1.Width = 20;
            // 
            // colCreator1
            // 
            colCreator1.FieldName = "Creator";
            colCreator1.Name = "colCreator1";
            colCreator1.Width = 20;
            // 
            // colOptionalStartDate
            // 
            colOptionalStartDate.FieldName = "OptionalStartDate";
            colOptionalStartDate.Name = "colOptionalStartDate";
            colOptionalStartDate.Width = 20;
            // 
            // colOptionalEndDate
            // 
            colOptionalEndDate.FieldName = "OptionalEndDate";
            colOptionalEndDate.Name = "colOptionalEndDate";
            colOptionalEndDate.Width = 20;
            // 
            // colgetCustomFields
            // 
            colgetCustomFields.FieldName = "getCustomFields";
            colgetCustomFields.Name = "colgetCustomFields";
            colgetCustomFields.Width = 20;
            // 
            // layoutControlGroupSprints
            // 
            layoutControlGroupSprints.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupSprints.Name = "layoutControlGroupSprints";
            layoutControlGroupSprints.Size = new System.Drawing.Size(712, 555);
            layoutControlGroupSprints.Text = "Sprints - Kanban";
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { lcgProjects });
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new System.Drawing.Size(797, 637);
            layoutControlGroup1.TextVisible = false;
            // 
            // lcgProjects
            // 
            buttonImageOptions1.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonImageOptions21.SvgImage");
            buttonImageOptions1.SvgImageSize = new System.Drawing.Size(16, 16);
            buttonImageOptions2.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonImageOptions22.SvgImage");
            buttonImageOptions2.SvgImageSize = new System.Drawing.Size(16, 16);
            buttonImageOptions3.Image = (System.Drawing.Image)resources.GetObject("buttonImageOptions23.Image");
            lcgProjects.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] { new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Neues Projekt", true, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Legen Sie ein neues Projekt an", -1, true, null, true, false, true, "NewProject", -1), new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Editieren", true, buttonImageOptions2, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Editieren Sie das Projekt", -1, true, null, true, false, true, "EditProject", -1), new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Refresh", true, buttonImageOptions3, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Aktualisieren Sie die Projektliste", -1, true, null, true, false, true, "RefreshProject", -1) });
            lcgProjects.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            lcgProjects.Items.AddRange(new BaseLayoutItem[] { layoutControlGroupNAvTree, lcichkProjectsList, lcilblAddTask, lcilblAddIssue, lcilblAddAppointment, lcilblAddSurvey, lcilookUpProjekte, lcilblCreateOffer, emptySpaceItem1, lcilabelControlFactura, lcilblLoadDocs, lcilabelControl1, tabbedControlGroup1 });
            lcgProjects.Location = new System.Drawing.Point(0, 0);
            lcgProjects.Name = "lcgProjects";
            lcgProjects.Size = new System.Drawing.Size(797, 637);
            lcgProjects.Text = "Projekte";
            lcgProjects.CustomButtonClick += lcgProjects_CustomButtonClick;
            // 
            // layoutControlGroupNAvTree
            // 
            buttonImageOptions4.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonImageOptions24.SvgImage");
            buttonImageOptions4.SvgImageSize = new System.Drawing.Size(16, 16);
            layoutControlGroupNAvTree.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] { new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Ansichten", true, buttonImageOptions4, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, "Views", -1) });
            layoutControlGroupNAvTree.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            layoutControlGroupNAvTree.Items.AddRange(new BaseLayoutItem[] { lciNavigationTree, layoutControlItemSerachControl });
            layoutControlGroupNAvTree.Location = new System.Drawing.Point(0, 191);
            layoutControlGroupNAvTree.Name = "layoutControlGroupNAvTree";
            layoutControlGroupNAvTree.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroupNAvTree.Size = new System.Drawing.Size(773, 401);
            layoutControlGroupNAvTree.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
            layoutControlGroupNAvTree.Text = " ";
            layoutControlGroupNAvTree.CustomButtonClick += layoutControlGroupNAvTree_CustomButtonClick;
            // 
            // lciNavigationTree
            // 
            lciNavigationTree.Control = NavigationTree;
            lciNavigationTree.Location = new System.Drawing.Point(0, 24);
            lciNavigationTree.Name = "lciNavigationTree";
            lciNavigationTree.Size = new System.Drawing.Size(771, 354);
            lciNavigationTree.TextSize = new System.Drawing.Size(0, 0);
            lciNavigationTree.TextVisible = false;
            // 
            // layoutControlItemSerachControl
            // 
            layoutControlItemSerachControl.Control = searchControlNavigation;
            layoutControlItemSerachControl.Location = new System.Drawing.Point(0, 0);
            layoutControlItemSerachControl.Name = "layoutControlItemSerachControl";
            layoutControlItemSerachControl.Size = new System.Drawing.Size(771, 24);
            layoutControlItemSerachControl.Text = "Suche";
            layoutControlItemSerachControl.TextSize = new System.Drawing.Size(40, 13);
            // 
            // lcichkProjectsList
            // 
            lcichkProjectsList.Control = chkProjectsList;
            lcichkProjectsList.Location = new System.Drawing.Point(0, 187);
            lcichkProjectsList.Name = "lcichkProjectsList";
            lcichkProjectsList.Size = new System.Drawing.Size(773, 4);
            lcichkProjectsList.TextSize = new System.Drawing.Size(0, 0);
            lcichkProjectsList.TextVisible = false;
            lcichkProjectsList.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcilblAddTask
            // 
            lcilblAddTask.Control = lblAddTask;
            lcilblAddTask.Location = new System.Drawing.Point(0, 147);
            lcilblAddTask.MaxSize = new System.Drawing.Size(51, 40);
            lcilblAddTask.MinSize = new System.Drawing.Size(51, 40);
            lcilblAddTask.Name = "lcilblAddTask";
            lcilblAddTask.Size = new System.Drawing.Size(51, 40);
            lcilblAddTask.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcilblAddTask.TextSize = new System.Drawing.Size(0, 0);
            lcilblAddTask.TextVisible = false;
            // 
            // lcilblAddIssue
            // 
            lcilblAddIssue.Control = lblAddIssue;
            lcilblAddIssue.Location = new System.Drawing.Point(51, 147);
            lcilblAddIssue.MaxSize = new System.Drawing.Size(51, 40);
            lcilblAddIssue.MinSize = new System.Drawing.Size(51, 40);
            lcilblAddIssue.Name = "lcilblAddIssue";
            lcilblAddIssue.Size = new System.Drawing.Size(51, 40);
            lcilblAddIssue.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcilblAddIssue.TextSize = new System.Drawing.Size(0, 0);
            lcilblAddIssue.TextVisible = false;
            // 
            // lcilblAddAppointment
            // 
            lcilblAddAppointment.Control = lblAddAppointment;
            lcilblAddAppointment.Location = new System.Drawing.Point(102, 147);
            lcilblAddAppointment.MaxSize = new System.Drawing.Size(51, 40);
            lcilblAddAppointment.MinSize = new System.Drawing.Size(51, 40);
            lcilblAddAppointment.Name = "lcilblAddAppointment";
            lcilblAddAppointment.Size = new System.Drawing.Size(51, 40);
            lcilblAddAppointment.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcilblAddAppointment.TextSize = new System.Drawing.Size(0, 0);
            lcilblAddAppointment.TextVisible = false;
            // 
            // lcilblAddSurvey
            // 
            lcilblAddSurvey.Control = lblAddSurvey;
            lcilblAddSurvey.Location = new System.Drawing.Point(153, 147);
            lcilblAddSurvey.MaxSize = new System.Drawing.Size(51, 40);
            lcilblAddSurvey.MinSize = new System.Drawing.Size(51, 40);
            lcilblAddSurvey.Name = "lcilblAddSurvey";
            lcilblAddSurvey.Size = new System.Drawing.Size(51, 40);
            lcilblAddSurvey.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcilblAddSurvey.TextSize = new System.Drawing.Size(0, 0);
            lcilblAddSurvey.TextVisible = false;
            // 
            // lcilookUpProjekte
            // 
            lcilookUpProjekte.Control = lookUpProjekte;
            lcilookUpProjekte.Location = new System.Drawing.Point(0, 0);
            lcilookUpProjekte.Name = "lcilookUpProjekte";
            lcilookUpProjekte.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            lcilookUpProjekte.Size = new System.Drawing.Size(773, 46);
            lcilookUpProjekte.Text = "Projekte";
            lcilookUpProjekte.TextLocation = DevExpress.Utils.Locations.Left;
            lcilookUpProjekte.TextSize = new System.Drawing.Size(40, 13);
            // 
            // lcilblCreateOffer
            // 
            lcilblCreateOffer.Control = lblCreateOffer;
            lcilblCreateOffer.Location = new System.Drawing.Point(707, 147);
            lcilblCreateOffer.Name = "lcilblCreateOffer";
            lcilblCreateOffer.Size = new System.Drawing.Size(66, 40);
            lcilblCreateOffer.TextSize = new System.Drawing.Size(0, 0);
            lcilblCreateOffer.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(269, 147);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(311, 40);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcilabelControlFactura
            // 
            lcilabelControlFactura.Control = labelControlFactura;
            lcilabelControlFactura.Location = new System.Drawing.Point(644, 147);
            lcilabelControlFactura.Name = "lcilabelControlFactura";
            lcilabelControlFactura.Size = new System.Drawing.Size(63, 40);
            lcilabelControlFactura.TextSize = new System.Drawing.Size(0, 0);
            lcilabelControlFactura.TextVisible = false;
            // 
            // lcilblLoadDocs
            // 
            lcilblLoadDocs.Control = lblLoadDocs;
            lcilblLoadDocs.Location = new System.Drawing.Point(204, 147);
            lcilblLoadDocs.Name = "lcilblLoadDocs";
            lcilblLoadDocs.Size = new System.Drawing.Size(65, 40);
            lcilblLoadDocs.TextSize = new System.Drawing.Size(0, 0);
            lcilblLoadDocs.TextVisible = false;
            // 
            // lcilabelControl1
            // 
            lcilabelControl1.Control = lblOpenGanttView;
            lcilabelControl1.Location = new System.Drawing.Point(580, 147);
            lcilabelControl1.Name = "lcilabelControl1";
            lcilabelControl1.Size = new System.Drawing.Size(64, 40);
            lcilabelControl1.TextSize = new System.Drawing.Size(0, 0);
            lcilabelControl1.TextVisible = false;
            lcilabelControl1.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // tabbedControlGroup1
            // 
            tabbedControlGroup1.Location = new System.Drawing.Point(0, 46);
            tabbedControlGroup1.Name = "tabbedControlGroup1";
            tabbedControlGroup1.SelectedTabPage = layoutControlGroup3;
            tabbedControlGroup1.Size = new System.Drawing.Size(773, 101);
            tabbedControlGroup1.TabPages.AddRange(new BaseLayoutItem[] { layoutControlGroup3, layoutControlGroup2 });
            // 
            // layoutControlGroup3
            // 
            layoutControlGroup3.Items.AddRange(new BaseLayoutItem[] { lcichkIncludingArchivedProjects, layoutControlItem1, layoutControlItem2, layoutControlItem3, emptySpaceItem2 });
            layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup3.Name = "layoutControlGroup3";
            layoutControlGroup3.Size = new System.Drawing.Size(749, 54);
            layoutControlGroup3.Text = "Zusammenfassung";
            // 
            // lcichkIncludingArchivedProjects
            // 
            lcichkIncludingArchivedProjects.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            lcichkIncludingArchivedProjects.Control = chkIncludingArchivedProjects;
            lcichkIncludingArchivedProjects.Location = new System.Drawing.Point(0, 0);
            lcichkIncludingArchivedProjects.Name = "lcichkIncludingArchivedProjects";
            lcichkIncludingArchivedProjects.Size = new System.Drawing.Size(373, 24);
            lcichkIncludingArchivedProjects.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            lcichkIncludingArchivedProjects.TextSize = new System.Drawing.Size(0, 0);
            lcichkIncludingArchivedProjects.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = lblSummary;
            layoutControlItem1.Location = new System.Drawing.Point(0, 24);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(749, 30);
            layoutControlItem1.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = lblModifyUser;
            layoutControlItem2.Location = new System.Drawing.Point(719, 0);
            layoutControlItem2.MaxSize = new System.Drawing.Size(0, 24);
            layoutControlItem2.MinSize = new System.Drawing.Size(20, 20);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(30, 24);
            layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = lblChangeDetails;
            layoutControlItem3.Location = new System.Drawing.Point(688, 0);
            layoutControlItem3.MaxSize = new System.Drawing.Size(0, 24);
            layoutControlItem3.MinSize = new System.Drawing.Size(20, 20);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(31, 24);
            layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(373, 0);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(315, 24);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] { layoutControlItemLangauge });
            layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Size = new System.Drawing.Size(749, 54);
            layoutControlGroup2.Text = "Sprache";
            // 
            // layoutControlItemLangauge
            // 
            layoutControlItemLangauge.Control = radioLanguage;
            layoutControlItemLangauge.Location = new System.Drawing.Point(0, 0);
            layoutControlItemLangauge.Name = "layoutControlItemLangauge";
            layoutControlItemLangauge.Size = new System.Drawing.Size(749, 54);
            layoutControlItemLangauge.Text = "Sprache";
            layoutControlItemLangauge.TextLocation = DevExpress.Utils.Locations.Left;
            layoutControlItemLangauge.TextSize = new System.Drawing.Size(40, 13);
            // 
            // svgImageCollection2
            // 
            this.svgImageCollection2.Add("edit", "image://devav/actions/edit.svg");
            this.svgImageCollection2.Add("startdate", "image://devav/actions/startdate.svg");
            this.svgImageCollection2.Add("task", "image://devav/actions/task.svg");
            this.svgImageCollection2.Add("viewsetting", "image://devav/actions/viewsetting.svg");
            this.svgImageCollection2.Add("costanalysis", "image://devav/actions/costanalysis.svg");
            // 
            // popupMenuAnsichten
            // 
            popupMenuAnsichten.Manager = barManager1;
            popupMenuAnsichten.Name = "popupMenuAnsichten";
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new System.Drawing.Size(1120, 0);
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 694);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new System.Drawing.Size(1120, 0);
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 694);
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(1120, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 694);
            // 
            // layoutControlGroupSurvey
            // 
            layoutControlGroupSurvey.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupSurvey.Name = "layoutControlGroupSurvey";
            layoutControlGroupSurvey.Size = new System.Drawing.Size(712, 555);
            layoutControlGroupSurvey.Text = "Fragebogen";
            // 
            // splitContainerControl1
            // 
            splitContainerControl1.Dock = DockStyle.Fill;
            splitContainerControl1.Location = new System.Drawing.Point(0, 57);
            splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            splitContainerControl1.Panel1.Controls.Add(layoutControl1);
            splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            splitContainerControl1.Panel2.Controls.Add(documentManagerDetailsWrapper1);
            splitContainerControl1.Panel2.Text = "Panel2";
            splitContainerControl1.Size = new System.Drawing.Size(1120, 637);
            splitContainerControl1.SplitterPosition = 797;
            splitContainerControl1.TabIndex = 8;
            // 
            // documentManagerDetailsWrapper1
            // 
            documentManagerDetailsWrapper1.AutoSize = true;
            documentManagerDetailsWrapper1.Dock = DockStyle.Fill;
            documentManagerDetailsWrapper1.Location = new System.Drawing.Point(0, 0);
            documentManagerDetailsWrapper1.Name = "documentManagerDetailsWrapper1";
            documentManagerDetailsWrapper1.Size = new System.Drawing.Size(313, 637);
            documentManagerDetailsWrapper1.TabIndex = 0;
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // ProjectsP3
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            AutoSize = true;
            Controls.Add(splitContainerControl1);
            Controls.Add(ribbonControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "ProjectsP3";
            Size = new System.Drawing.Size(1120, 694);
            ((ISupportInitialize)(ribbonControl1)).EndInit();
            ((ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(svgImageCollectionFormsIcons)).EndInit();
            ((ISupportInitialize)(searchControlNavigation.Properties)).EndInit();
            ((ISupportInitialize)(NavigationTree)).EndInit();
            ((ISupportInitialize)(repositoryItemPictureEdit1)).EndInit();
            ((ISupportInitialize)(repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(repositoryItemDateEdit1)).EndInit();
            ((ISupportInitialize)(repositoryItemDateEdit3.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(repositoryItemDateEdit3)).EndInit();
            ((ISupportInitialize)(repositoryItemCheckEditOnlyStaff)).EndInit();
            ((ISupportInitialize)(repositoryItemRichTextEdit1)).EndInit();
            ((ISupportInitialize)(repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(repositoryItemDateEdit2)).EndInit();
            ((ISupportInitialize)(repositoryItemTextEdit1)).EndInit();
            ((ISupportInitialize)(repositoryItemCheckEdit2)).EndInit();
            ((ISupportInitialize)(repositoryItemCheckEdit1)).EndInit();
            contextMenuStripNavigationTree.ResumeLayout(false);
            ((ISupportInitialize)(xpCollectionBaseTemplates)).EndInit();
            ((ISupportInitialize)(repositoryItemImageEdit1)).EndInit();
            ((ISupportInitialize)(repositoryItemImageComboBox1)).EndInit();
            ((ISupportInitialize)(repositoryItemMemoEdit2)).EndInit();
            ((ISupportInitialize)(repositoryItemMemoEditHeadline)).EndInit();
            ((ISupportInitialize)(chkIncludingArchivedProjects.Properties)).EndInit();
            ((ISupportInitialize)(chkProjectsList)).EndInit();
            ((ISupportInitialize)(radioLanguage.Properties)).EndInit();
            ((ISupportInitialize)(lookUpProjekte.Properties)).EndInit();
            ((ISupportInitialize)(xpCollectionProjects)).EndInit();
            ((ISupportInitialize)(searchLookUpEdit1View)).EndInit();
            ((ISupportInitialize)(repositoryItemMemoEdit1)).EndInit();
            ((ISupportInitialize)(layoutControlGroupSprints)).EndInit();
            ((ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(lcgProjects)).EndInit();
            ((ISupportInitialize)(layoutControlGroupNAvTree)).EndInit();
            ((ISupportInitialize)(lciNavigationTree)).EndInit();
            ((ISupportInitialize)(layoutControlItemSerachControl)).EndInit();
            ((ISupportInitialize)(lcichkProjectsList)).EndInit();
            ((ISupportInitialize)(lcilblAddTask)).EndInit();
            ((ISupportInitialize)(lcilblAddIssue)).EndInit();
            ((ISupportInitialize)(lcilblAddAppointment)).EndInit();
            ((ISupportInitialize)(lcilblAddSurvey)).EndInit();
            ((ISupportInitialize)(lcilookUpProjekte)).EndInit();
            ((ISupportInitialize)(lcilblCreateOffer)).EndInit();
            ((ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((ISupportInitialize)(lcilabelControlFactura)).EndInit();
            ((ISupportInitialize)(lcilblLoadDocs)).EndInit();
            ((ISupportInitialize)(lcilabelControl1)).EndInit();
            ((ISupportInitialize)(tabbedControlGroup1)).EndInit();
            ((ISupportInitialize)(layoutControlGroup3)).EndInit();
            ((ISupportInitialize)(lcichkIncludingArchivedProjects)).EndInit();
            ((ISupportInitialize)(layoutControlItem1)).EndInit();
            ((ISupportInitialize)(layoutControlItem2)).EndInit();
            ((ISupportInitialize)(layoutControlItem3)).EndInit();
            ((ISupportInitialize)(emptySpaceItem2)).EndInit();
            ((ISupportInitialize)(layoutControlGroup2)).EndInit();
            ((ISupportInitialize)(layoutControlItemLangauge)).EndInit();
            ((ISupportInitialize)(svgImageCollection2)).EndInit();
            ((ISupportInitialize)(popupMenuAnsichten)).EndInit();
            ((ISupportInitialize)(barManager1)).EndInit();
            ((ISupportInitialize)(layoutControlGroupSurvey)).EndInit();
            ((ISupportInitialize)(splitContainerControl1.Panel1)).EndInit();
            splitContainerControl1.Panel1.ResumeLayout(false);
            splitContainerControl1.Panel1.PerformLayout();
            ((ISupportInitialize)(splitContainerControl1.Panel2)).EndInit();
            splitContainerControl1.Panel2.ResumeLayout(false);
            splitContainerControl1.Panel2.PerformLayout();
            ((ISupportInitialize)(splitContainerControl1)).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
