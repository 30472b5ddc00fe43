/*
 * Builds the main window: a Fluent title bar with command buttons, skin pickers and a project
 * picker, plus a WindowsUI document view where each tile opens one document. Components are
 * created first, then put into BeginInit and SuspendLayout, configured, and released with EndInit
 * and ResumeLayout, so properties set in any order take effect together. The project picker reads
 * its rows from an XPO collection of Projects objects, and the view gets each document's control
 * through its QueryControl event.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using k3Projects;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.Utils;
using System.Drawing;
using P3.Modules;
using K3.ParticipantsExtensions;
using System.ComponentModel;

namespace P3
{
    public partial class P3_MainForm :
        DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm,
        K3Daten.ISubject,
        Ip3ProjectConnector
    {

        /// <summary>
        /// The Load and FormClosing handlers, the QueryControl handler and every item's click
        /// handler are attached only here, so this must run before the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(P3_MainForm));
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemSearchLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit();
            this.xpCollectionProjects = new DevExpress.Xpo.XPCollection();
            this.fluentDesignFormContainer1 = new DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormContainer();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.fluentDesignFormControl1 = new DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl();
            this.skinBarSubItem1 = new DevExpress.XtraBars.SkinBarSubItem();
            this.barButtonItemAdmin = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemTask = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemIssue = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAppointment = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemProjektAdmin = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemProjektSelektion = new DevExpress.XtraBars.BarEditItem();
            this.barButtonItemNotizen = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMeineArbeitszeiten = new DevExpress.XtraBars.BarButtonItem();
            this.skinPaletteDropDownButtonItem1 = new DevExpress.XtraBars.SkinPaletteDropDownButtonItem();
            this.skinPaletteDropDownButtonItem2 = new DevExpress.XtraBars.SkinPaletteDropDownButtonItem();
            this.skinPaletteDropDownButtonItem3 = new DevExpress.XtraBars.SkinPaletteDropDownButtonItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager();
            this.windowsUIView1 = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView();
            this.pageGroupMainNav = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.PageGroup();
            this.ProjectsMainNav = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document();
            this.participantsDocument = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document();
            this.Calender = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document();
            this.eMails = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document();
            this.AllTasksView = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document();
            this.KanbanBoard = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document();
            this.DashboardDoc = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document();
            this.GlobalSearch = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document();
            this.documentP3Admin = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document();
            this.tileContainer1 = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.TileContainer();
            this.ProjectsTile = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile();
            this.ParticipantsTile = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile();
            this.CalenderTile = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile();
            this.document1Tile = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile();
            this.tileAllTasksView = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile();
            this.tileAdmin = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile();
            this.tileKanban = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile();
            this.tileDashBoard = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile();
            this.tileSearch = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), true, true);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager();
            this.notificationManager = new DevExpress.XtraBars.ToastNotifications.ToastNotificationsManager();
            this.timerNotizen = new System.Windows.Forms.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionProjects)).BeginInit();
            this.fluentDesignFormContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fluentDesignFormControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsUIView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageGroupMainNav)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsMainNav)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.participantsDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Calender)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eMails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllTasksView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KanbanBoard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DashboardDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GlobalSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentP3Admin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsTile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParticipantsTile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalenderTile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.document1Tile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileAllTasksView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileAdmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileKanban)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileDashBoard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.notificationManager)).BeginInit();
            this.SuspendLayout();
            //
            // repositoryItemCheckEdit2
            //
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Caption = "AnrufBenachrichtigung";
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            //
            // repositoryItemCheckEdit1
            //
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            //
            // repositoryItemSearchLookUpEdit1
            //
            this.repositoryItemSearchLookUpEdit1.AutoHeight = false;
            this.repositoryItemSearchLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSearchLookUpEdit1.DataSource = this.xpCollectionProjects;
            this.repositoryItemSearchLookUpEdit1.DisplayMember = "Headline";
            this.repositoryItemSearchLookUpEdit1.Name = "repositoryItemSearchLookUpEdit1";
            this.repositoryItemSearchLookUpEdit1.NullText = "[Auswahl treffen]";
            this.repositoryItemSearchLookUpEdit1.PopupFormMinSize = new System.Drawing.Size(500, 300);
            this.repositoryItemSearchLookUpEdit1.PopupWidthMode = DevExpress.XtraEditors.PopupWidthMode.ContentWidth;
            this.repositoryItemSearchLookUpEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemSearchLookUpEdit1_EditValueChanged);
            this.repositoryItemSearchLookUpEdit1.DoubleClick += new System.EventHandler(this.repositoryItemSearchLookUpEdit1_DoubleClick);
            //
            // xpCollectionProjects
            //
            this.xpCollectionProjects.CriteriaString = "[ClosedProject] = False";
            this.xpCollectionProjects.DisplayableProperties = "ShortCode;Headline;FirstCustomerAttached;Description;ProjectItems";
            this.xpCollectionProjects.ObjectType = typeof(K3Daten.Projects);
            //
            // fluentDesignFormContainer1
            //
            this.fluentDesignFormContainer1.Controls.Add(this.layoutControl1);
            this.fluentDesignFormContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fluentDesignFormContainer1.Location = new System.Drawing.Point(0, 31);
            this.fluentDesignFormContainer1.Margin = new System.Windows.Forms.Padding(2);
            this.fluentDesignFormContainer1.Name = "fluentDesignFormContainer1";
            this.fluentDesignFormContainer1.Size = new System.Drawing.Size(1310, 717);
            this.fluentDesignFormContainer1.TabIndex = 0;
            //
            // layoutControl1
            //
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(1310, 717);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "Stammdatenverwaltung";
            //
            // Root
            //
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(1310, 717);
            this.Root.TextVisible = false;
            //
            // fluentDesignFormControl1
            //
            this.fluentDesignFormControl1.FluentDesignForm = this;
            this.fluentDesignFormControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.skinBarSubItem1,
            this.barButtonItemAdmin,
            this.barButtonItemTask,
            this.barButtonItemIssue,
            this.barButtonItemAppointment,
            this.barButtonItemProjektAdmin,
            this.barEditItemProjektSelektion,
            this.barButtonItemNotizen,
            this.barButtonItemMeineArbeitszeiten,
            this.skinPaletteDropDownButtonItem1,
            this.skinPaletteDropDownButtonItem2,
            this.skinPaletteDropDownButtonItem3,
            this.barEditItem1,
            this.barButtonItem1,
            this.barButtonItem2});
            this.fluentDesignFormControl1.Location = new System.Drawing.Point(0, 0);
            this.fluentDesignFormControl1.Margin = new System.Windows.Forms.Padding(2);
            this.fluentDesignFormControl1.Name = "fluentDesignFormControl1";
            this.fluentDesignFormControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSearchLookUpEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2});
            this.fluentDesignFormControl1.Size = new System.Drawing.Size(1310, 31);
            this.fluentDesignFormControl1.TabIndex = 2;
            this.fluentDesignFormControl1.TabStop = false;
            this.fluentDesignFormControl1.TitleItemLinks.Add(this.barButtonItemTask);
            this.fluentDesignFormControl1.TitleItemLinks.Add(this.barButtonItemIssue);
            this.fluentDesignFormControl1.TitleItemLinks.Add(this.barButtonItemAppointment);
            this.fluentDesignFormControl1.TitleItemLinks.Add(this.barButtonItemProjektAdmin);
            this.fluentDesignFormControl1.TitleItemLinks.Add(this.barButtonItemNotizen);
            this.fluentDesignFormControl1.TitleItemLinks.Add(this.skinBarSubItem1);
            this.fluentDesignFormControl1.TitleItemLinks.Add(this.barEditItemProjektSelektion);
            this.fluentDesignFormControl1.TitleItemLinks.Add(this.barButtonItem1);
            this.fluentDesignFormControl1.TitleItemLinks.Add(this.barButtonItemMeineArbeitszeiten);
            this.fluentDesignFormControl1.TitleItemLinks.Add(this.skinPaletteDropDownButtonItem1);
            this.fluentDesignFormControl1.TitleItemLinks.Add(this.barEditItem1, false, "", "", false, false);
            this.fluentDesignFormControl1.TitleItemLinks.Add(this.barButtonItem2);
            //
            // skinBarSubItem1
            //
            this.skinBarSubItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.skinBarSubItem1.AllowSerializeChildren = DevExpress.Utils.DefaultBoolean.False;
            this.skinBarSubItem1.Caption = "Aussehen";
            this.skinBarSubItem1.Id = 0;
            this.skinBarSubItem1.Name = "skinBarSubItem1";
            //
            // barButtonItemAdmin
            //
            this.barButtonItemAdmin.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonItemAdmin.Caption = "Admin";
            this.barButtonItemAdmin.Id = 0;
            this.barButtonItemAdmin.Name = "barButtonItemAdmin";
            this.barButtonItemAdmin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemAdmin_ItemClick);
            //
            // barButtonItemTask
            //
            this.barButtonItemTask.Caption = "Task";
            this.barButtonItemTask.Id = 0;
            this.barButtonItemTask.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemTask.ImageOptions.SvgImage")));
            this.barButtonItemTask.Name = "barButtonItemTask";
            this.barButtonItemTask.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemTask.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            //
            // barButtonItemIssue
            //
            this.barButtonItemIssue.Caption = "Issue";
            this.barButtonItemIssue.Id = 1;
            this.barButtonItemIssue.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemIssue.ImageOptions.SvgImage")));
            this.barButtonItemIssue.Name = "barButtonItemIssue";
            this.barButtonItemIssue.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemIssue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // barButtonItemAppointment
            //
            this.barButtonItemAppointment.Caption = "Termin";
            this.barButtonItemAppointment.Id = 2;
            this.barButtonItemAppointment.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemAppointment.ImageOptions.SvgImage")));
            this.barButtonItemAppointment.Name = "barButtonItemAppointment";
            this.barButtonItemAppointment.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemAppointment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            //
            // barButtonItemProjektAdmin
            //
            this.barButtonItemProjektAdmin.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonItemProjektAdmin.Caption = "Projekt Admin";
            this.barButtonItemProjektAdmin.Id = 3;
            this.barButtonItemProjektAdmin.Name = "barButtonItemProjektAdmin";
            this.barButtonItemProjektAdmin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAdmin_ItemClick);
            //
            // barEditItemProjektSelektion
            //
            this.barEditItemProjektSelektion.Caption = "Projekt Auswahl";
            this.barEditItemProjektSelektion.Edit = this.repositoryItemSearchLookUpEdit1;
            this.barEditItemProjektSelektion.EditWidth = 300;
            this.barEditItemProjektSelektion.Id = 0;
            this.barEditItemProjektSelektion.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barEditItemProjektSelektion.ImageOptions.SvgImage")));
            this.barEditItemProjektSelektion.Name = "barEditItemProjektSelektion";
            this.barEditItemProjektSelektion.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            //
            // barButtonItemNotizen
            //
            this.barButtonItemNotizen.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonItemNotizen.Caption = "Notizen";
            this.barButtonItemNotizen.Id = 0;
            this.barButtonItemNotizen.Name = "barButtonItemNotizen";
            this.barButtonItemNotizen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick_1);
            //
            // barButtonItemMeineArbeitszeiten
            //
            this.barButtonItemMeineArbeitszeiten.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonItemMeineArbeitszeiten.Caption = "Meine Arbeitszeiten";
            this.barButtonItemMeineArbeitszeiten.Id = 0;
            this.barButtonItemMeineArbeitszeiten.Name = "barButtonItemMeineArbeitszeiten";
            this.barButtonItemMeineArbeitszeiten.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick_1);
            //
            // skinPaletteDropDownButtonItem1
            //
            this.skinPaletteDropDownButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.skinPaletteDropDownButtonItem1.Id = 0;
            this.skinPaletteDropDownButtonItem1.Name = "skinPaletteDropDownButtonItem1";
            //
            // skinPaletteDropDownButtonItem2
            //
            this.skinPaletteDropDownButtonItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.skinPaletteDropDownButtonItem2.Id = 1;
            this.skinPaletteDropDownButtonItem2.Name = "skinPaletteDropDownButtonItem2";
            //
            // skinPaletteDropDownButtonItem3
            //
            this.skinPaletteDropDownButtonItem3.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.skinPaletteDropDownButtonItem3.Id = 2;
            this.skinPaletteDropDownButtonItem3.Name = "skinPaletteDropDownButtonItem3";
            //
            // barEditItem1
            //
            this.barEditItem1.AutoHideEdit = false;
            this.barEditItem1.CanOpenEdit = false;
            this.barEditItem1.Caption = "Anruf Info";
            this.barEditItem1.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.barEditItem1.CaptionToEditorIndent = 0;
            this.barEditItem1.Description = "AnrufBenachrichtigung";
            this.barEditItem1.Edit = this.repositoryItemCheckEdit2;
            this.barEditItem1.EditValue = true;
            this.barEditItem1.Id = 0;
            this.barEditItem1.Name = "barEditItem1";
            this.barEditItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.barEditItem1.EditValueChanged += new System.EventHandler(this.barEditItem1_EditValueChanged);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonItem1.Caption = "Anruf Protokoll";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick_2);
            //
            // barButtonItem2
            //
            this.barButtonItem2.Hint = "Bearbeitungsstatus Seminare";
            this.barButtonItem2.Id = 0;
            this.barButtonItem2.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem2.ImageOptions.SvgImage")));
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick_2);
            //
            // documentManager1
            //
            this.documentManager1.ContainerControl = this;
            this.documentManager1.View = this.windowsUIView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.windowsUIView1});
            //
            // windowsUIView1
            //
            this.windowsUIView1.ContentContainers.AddRange(new DevExpress.XtraBars.Docking2010.Views.WindowsUI.IContentContainer[] {
            this.pageGroupMainNav,
            this.tileContainer1});
            this.windowsUIView1.Documents.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseDocument[] {
            this.participantsDocument,
            this.Calender,
            this.eMails,
            this.ProjectsMainNav,
            this.AllTasksView,
            this.KanbanBoard,
            this.documentP3Admin,
            this.DashboardDoc,
            this.GlobalSearch});
            this.windowsUIView1.TileContainerProperties.ItemPadding = new System.Windows.Forms.Padding(8, 8, 4, 8);
            this.windowsUIView1.Tiles.AddRange(new DevExpress.XtraBars.Docking2010.Views.WindowsUI.BaseTile[] {
            this.ParticipantsTile,
            this.CalenderTile,
            this.document1Tile,
            this.ProjectsTile,
            this.tileAllTasksView,
            this.tileKanban,
            this.tileAdmin,
            this.tileDashBoard,
            this.tileSearch});
            this.windowsUIView1.UseSplashScreen = DevExpress.Utils.DefaultBoolean.False;
            this.windowsUIView1.QueryControl += new DevExpress.XtraBars.Docking2010.Views.QueryControlEventHandler(this.windowsUIView1_QueryControl);
            // 
            // pageGroupMainNav
            //
            this.pageGroupMainNav.Items.AddRange(new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document[] {
            this.ProjectsMainNav,
            this.participantsDocument,
            this.Calender,
            this.eMails,
            this.AllTasksView,
            this.KanbanBoard,
            this.DashboardDoc,
            this.GlobalSearch,
            this.documentP3Admin});
            this.pageGroupMainNav.Name = "pageGroupMainNav";
            // 
            // ProjectsMainNav
            //
            this.ProjectsMainNav.Caption = "Projekte";
            this.ProjectsMainNav.ControlName = "ProjectsWrapper";
            this.ProjectsMainNav.ControlTypeName = "P3.ProjectsWrapper";
            // 
            // participantsDocument
            //
            this.participantsDocument.ActionCaption = "Adressbuch";
            this.participantsDocument.Caption = "Adressbuch";
            this.participantsDocument.ControlName = "Participants";
            this.participantsDocument.ControlTypeName = "K3.ParticipantsExtensions.Participants";
            // 
            // Calender
            //
            this.Calender.Caption = "Kalender";
            this.Calender.ControlName = "Calender";
            this.Calender.ControlTypeName = "k3ProjectMails.Calender";
            // 
            // eMails
            //
            this.eMails.Caption = "E-Mail";
            this.eMails.ControlName = "frmMain";
            this.eMails.ControlTypeName = "k3ProjectMails.frmMain";
            // 
            // AllTasksView
            //
            this.AllTasksView.Caption = "Aufgabenliste";
            this.AllTasksView.ControlName = "BaseTemplateGridViewer";
            this.AllTasksView.ControlTypeName = "k3Projects.BaseTemplateGridViewer";
            // 
            // KanbanBoard
            //
            this.KanbanBoard.Caption = "Kanban";
            this.KanbanBoard.ControlName = "KanbanBoard";
            this.KanbanBoard.ControlTypeName = "k3Projects.KanbanBoard";
            // 
            // DashboardDoc
            //
            this.DashboardDoc.Caption = "Dashboard";
            this.DashboardDoc.ControlName = "P3DashboardWidgets";
            this.DashboardDoc.ControlTypeName = "P3.Modules.P3DashboardWidgets";
            // 
            // GlobalSearch
            //
            this.GlobalSearch.Caption = "Suche";
            this.GlobalSearch.ControlName = "P3.SearchResults";
            // 
            // documentP3Admin
            //
            this.documentP3Admin.Caption = "Admin";
            this.documentP3Admin.ControlName = "P3Admin";
            this.documentP3Admin.ControlTypeName = "P3.P3Admin";
            // 
            // tileContainer1
            //
            this.tileContainer1.Items.AddRange(new DevExpress.XtraBars.Docking2010.Views.WindowsUI.BaseTile[] {
            this.ProjectsTile,
            this.ParticipantsTile,
            this.CalenderTile,
            this.document1Tile,
            this.tileAllTasksView,
            this.tileAdmin,
            this.tileKanban,
            this.tileDashBoard,
            this.tileSearch});
            this.tileContainer1.Name = "tileContainer1";
            // 
            // ProjectsTile
            //
            this.ProjectsTile.Document = this.ProjectsMainNav;
            this.ProjectsTile.Name = "ProjectsTile";
            // 
            // ParticipantsTile
            //
            this.ParticipantsTile.Document = this.participantsDocument;
            this.tileContainer1.SetID(this.ParticipantsTile, 1);
            this.ParticipantsTile.Name = "ParticipantsTile";
            // 
            // CalenderTile
            //
            this.CalenderTile.Document = this.Calender;
            this.tileContainer1.SetID(this.CalenderTile, 2);
            this.CalenderTile.Name = "CalenderTile";
            // 
            // document1Tile
            //
            this.document1Tile.Document = this.eMails;
            this.tileContainer1.SetID(this.document1Tile, 3);
            this.document1Tile.Name = "document1Tile";
            // 
            // tileAllTasksView
            //
            this.tileAllTasksView.Document = this.AllTasksView;
            this.tileContainer1.SetID(this.tileAllTasksView, 4);
            this.tileAllTasksView.Name = "tileAllTasksView";
            // 
            // tileAdmin
            //
            this.tileAdmin.Document = this.documentP3Admin;
            this.tileContainer1.SetID(this.tileAdmin, 6);
            this.tileAdmin.Name = "tileAdmin";
            // 
            // tileKanban
            //
            this.tileKanban.Document = this.KanbanBoard;
            this.tileContainer1.SetID(this.tileKanban, 5);
            this.tileKanban.Name = "tileKanban";
            // 
            // tileDashBoard
            //
            this.tileDashBoard.Document = this.DashboardDoc;
            this.tileContainer1.SetID(this.tileDashBoard, 7);
            this.tileDashBoard.Name = "tileDashBoard";
            // 
            // tileSearch
            //
            this.tileSearch.Document = this.GlobalSearch;
            this.tileContainer1.SetID(this.tileSearch, 8);
            this.tileSearch.Name = "tileSearch";
            //
            // splashScreenManager1
            //
            this.splashScreenManager1.ClosingDelay = 500;
            //
            // dockManager1
            //
            this.dockManager1.Form = this;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "DevExpress.XtraBars.TabFormControl",
            "DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl",
            "DevExpress.XtraBars.ToolbarForm.ToolbarFormControl"});
            //
            // notificationManager
            //
            this.notificationManager.ApplicationId = "d7aa35a5-19ce-4162-9977-eb9b3ba06c35";
            this.notificationManager.ApplicationName = "K:3";
            //
            // timerNotizen
            //
            this.timerNotizen.Enabled = true;
            this.timerNotizen.Interval = 300000;
            this.timerNotizen.Tick += new System.EventHandler(this.timerNotizen_Tick);
            //
            // P3_MainForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1310, 748);
            this.ControlContainer = this.fluentDesignFormContainer1;
            this.Controls.Add(this.fluentDesignFormContainer1);
            this.Controls.Add(this.fluentDesignFormControl1);
            this.FluentDesignFormControl = this.fluentDesignFormControl1;
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Glow;
            this.IconOptions.Image = global::P3.Properties.Resources.favicon1;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "P3_MainForm";
            this.Text = "P:3";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.P3_MainForm_FormClosing);
            this.Load += new System.EventHandler(this.P3_MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionProjects)).EndInit();
            this.fluentDesignFormContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fluentDesignFormControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsUIView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageGroupMainNav)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsMainNav)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.participantsDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Calender)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eMails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllTasksView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KanbanBoard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DashboardDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GlobalSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentP3Admin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsTile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParticipantsTile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalenderTile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.document1Tile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileAllTasksView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileAdmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileKanban)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileDashBoard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.notificationManager)).EndInit();
            this.ResumeLayout(false);

        }

        #region Controls

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit repositoryItemSearchLookUpEdit1;
        /// <summary>
        /// Feeds the project picker. Its criteria keeps only rows whose ClosedProject is false, and
        /// DisplayableProperties limits the lookup columns to five fields.
        /// </summary>
        private DevExpress.Xpo.XPCollection xpCollectionProjects;
        private DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormContainer fluentDesignFormContainer1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl fluentDesignFormControl1;
        private DevExpress.XtraBars.SkinBarSubItem skinBarSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAdmin;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTask;
        private DevExpress.XtraBars.BarButtonItem barButtonItemIssue;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAppointment;
        private DevExpress.XtraBars.BarButtonItem barButtonItemProjektAdmin;
        private DevExpress.XtraBars.BarEditItem barEditItemProjektSelektion;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNotizen;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMeineArbeitszeiten;
        private DevExpress.XtraBars.SkinPaletteDropDownButtonItem skinPaletteDropDownButtonItem1;
        private DevExpress.XtraBars.SkinPaletteDropDownButtonItem skinPaletteDropDownButtonItem2;
        private DevExpress.XtraBars.SkinPaletteDropDownButtonItem skinPaletteDropDownButtonItem3;
        /// <summary>
        /// Call-notification toggle in the title bar. It starts checked because EditValue is true,
        /// cannot be opened for editing, and reports changes through EditValueChanged.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView windowsUIView1;
        /// <summary>
        /// Holds all nine documents; the view's Documents collection lists the same nine in a
        /// different order.
        /// </summary>
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.PageGroup pageGroupMainNav;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document ProjectsMainNav;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document participantsDocument;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document Calender;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document eMails;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document AllTasksView;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document KanbanBoard;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document DashboardDoc;
        /// <summary>
        /// Unlike the other documents, this one sets only ControlName and no ControlTypeName, so
        /// its content comes from what the QueryControl handler supplies.
        /// </summary>
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document GlobalSearch;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document documentP3Admin;
        /// <summary>
        /// Every tile except ProjectsTile gets an ID through SetID: Participants 1, Calendar 2,
        /// e-mail 3, task list 4, Kanban 5, Admin 6, Dashboard 7, Search 8.
        /// </summary>
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.TileContainer tileContainer1;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile ProjectsTile;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile ParticipantsTile;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile CalenderTile;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile document1Tile;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile tileAllTasksView;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile tileAdmin;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile tileKanban;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile tileDashBoard;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.Tile tileSearch;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.ToastNotifications.ToastNotificationsManager notificationManager;
        /// <summary>
        /// Enabled at construction with an Interval of 300000 ms, so timerNotizen_Tick runs every
        /// five minutes on the UI thread once the message loop is running.
        /// </summary>
        private System.Windows.Forms.Timer timerNotizen;
        #endregion
    }
}
