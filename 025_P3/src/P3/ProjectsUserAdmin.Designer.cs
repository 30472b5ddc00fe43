namespace P3
{
    partial class ProjectsUserAdmin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectsUserAdmin));
            this.gridViewLinkedProjects = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlUsersAdminView = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStripBenutzer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.entferneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xpCollectionTeilnehmer = new DevExpress.Xpo.XPCollection(this.components);
            this.gridViewUsersAdminView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnTNID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKDNr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.xpCollection2 = new DevExpress.Xpo.XPCollection(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.btnAttachCustomer = new DevExpress.XtraEditors.SimpleButton();
            this.lePaymentReference = new DevExpress.XtraEditors.LookUpEdit();
            this.gridControlAttachedProjects = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStripAttachedUSers = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.entfernenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridViewAttachedProjects = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnProject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn29 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn30 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn31 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnNew = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlKnownProjects = new DevExpress.XtraGrid.GridControl();
            this.xpCollection1 = new DevExpress.Xpo.XPCollection(this.components);
            this.gridViewKnownProjects = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKunde2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.dgvAttachedWorkers = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStripWorkers = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.entferneToolStripMenuItemWorkers = new System.Windows.Forms.ToolStripMenuItem();
            this.xpCollectionAttachedWorkers = new DevExpress.Xpo.XPCollection(this.components);
            this.gridAttachedWorkers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnMitarbeiter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBild = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.customerListUserControl1 = new MITETOR.ParticipantsExtensions.CustomerListUserControl();
            this.dgv_Users = new DevExpress.XtraGrid.GridControl();
            this.gridViewUsers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnUser2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisableEdit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDisableNew = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colProjectID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKunde = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHeadline = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptionalStartDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colOptionalEndDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colgetCustomFields = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnArchiv = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colShortCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colIsTemplate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.txtProjectName = new DevExpress.XtraEditors.TextEdit();
            this.txtProjectDescription = new DevExpress.XtraEditors.MemoEdit();
            this.btnSaveBaseData = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupProjectView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup2 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupBaseInfos = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcitxtProjectName = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcitxtProjectDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcibtnSaveBaseData = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKunde = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcibtnAttachCustomer = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupUsers = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcidgv_Users = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupWorker = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcidgvAttachedWorkers = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcicustomerListUserControl1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcigridControl1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupUserView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupZugeordneteProjekte = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcigridControlAttachedProjects = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupVorhandeneProjekte = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcigridControlKnownProjects = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupBekannteNutzer = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcigridControlUsersAdminView = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLinkedProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUsersAdminView)).BeginInit();
            this.contextMenuStripBenutzer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionTeilnehmer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUsersAdminView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lePaymentReference.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAttachedProjects)).BeginInit();
            this.contextMenuStripAttachedUSers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAttachedProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlKnownProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewKnownProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit4.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttachedWorkers)).BeginInit();
            this.contextMenuStripWorkers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionAttachedWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAttachedWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Users)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupProjectView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBaseInfos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcitxtProjectName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcitxtProjectDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcibtnSaveBaseData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKunde)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcibtnAttachCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcidgv_Users)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWorker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcidgvAttachedWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcicustomerListUserControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcigridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUserView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZugeordneteProjekte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcigridControlAttachedProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupVorhandeneProjekte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcigridControlKnownProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBekannteNutzer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcigridControlUsersAdminView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridViewLinkedProjects
            // 
            this.gridViewLinkedProjects.GridControl = this.gridControlUsersAdminView;
            this.gridViewLinkedProjects.Name = "gridViewLinkedProjects";
            // 
            // gridControlUsersAdminView
            // 
            this.gridControlUsersAdminView.ContextMenuStrip = this.contextMenuStripBenutzer;
            this.gridControlUsersAdminView.DataSource = this.xpCollectionTeilnehmer;
            this.gridControlUsersAdminView.Location = new System.Drawing.Point(36, 77);
            this.gridControlUsersAdminView.MainView = this.gridViewUsersAdminView;
            this.gridControlUsersAdminView.Name = "gridControlUsersAdminView";
            this.gridControlUsersAdminView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3,
            this.repositoryItemCheckEdit4});
            this.gridControlUsersAdminView.ShowOnlyPredefinedDetails = true;
            this.gridControlUsersAdminView.Size = new System.Drawing.Size(854, 212);
            this.gridControlUsersAdminView.TabIndex = 38;
            this.gridControlUsersAdminView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUsersAdminView,
            this.gridViewLinkedProjects});
            // 
            // contextMenuStripBenutzer
            // 
            this.contextMenuStripBenutzer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.entferneToolStripMenuItem});
            this.contextMenuStripBenutzer.Name = "contextMenuStripBenutzer";
            this.contextMenuStripBenutzer.Size = new System.Drawing.Size(119, 26);
            // 
            // entferneToolStripMenuItem
            // 
            this.entferneToolStripMenuItem.Name = "entferneToolStripMenuItem";
            this.entferneToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.entferneToolStripMenuItem.Text = "Entferne";
            this.entferneToolStripMenuItem.Click += new System.EventHandler(this.entferneToolStripMenuItem_Click);
            // 
            // xpCollectionTeilnehmer
            // 
            this.xpCollectionTeilnehmer.LoadingEnabled = false;
            this.xpCollectionTeilnehmer.ObjectType = typeof(K3Daten.tblTeilnehmer);
            // 
            // gridViewUsersAdminView
            // 
            this.gridViewUsersAdminView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnTNID,
            this.gridColumnUser,
            this.gridColumnKDNr});
            this.gridViewUsersAdminView.GridControl = this.gridControlUsersAdminView;
            this.gridViewUsersAdminView.Name = "gridViewUsersAdminView";
            this.gridViewUsersAdminView.DoubleClick += new System.EventHandler(this.gridViewUsersAdminView_DoubleClick);
            // 
            // gridColumnTNID
            // 
            this.gridColumnTNID.Caption = "TNID";
            this.gridColumnTNID.FieldName = "TNID";
            this.gridColumnTNID.Name = "gridColumnTNID";
            this.gridColumnTNID.OptionsColumn.AllowEdit = false;
            this.gridColumnTNID.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnUser
            // 
            this.gridColumnUser.Caption = "User";
            this.gridColumnUser.FieldName = "DisplayName";
            this.gridColumnUser.Name = "gridColumnUser";
            this.gridColumnUser.OptionsColumn.AllowEdit = false;
            this.gridColumnUser.OptionsColumn.ReadOnly = true;
            this.gridColumnUser.Visible = true;
            this.gridColumnUser.VisibleIndex = 0;
            this.gridColumnUser.Width = 280;
            // 
            // gridColumnKDNr
            // 
            this.gridColumnKDNr.Caption = "KDNr";
            this.gridColumnKDNr.FieldName = "ZusatzID";
            this.gridColumnKDNr.Name = "gridColumnKDNr";
            this.gridColumnKDNr.Visible = true;
            this.gridColumnKDNr.VisibleIndex = 1;
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // repositoryItemCheckEdit4
            // 
            this.repositoryItemCheckEdit4.AutoHeight = false;
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // xpCollection2
            // 
            this.xpCollection2.LoadingEnabled = false;
            this.xpCollection2.ObjectType = typeof(K3Daten.AttachedMembersToProject);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.simpleButton1);
            this.layoutControl1.Controls.Add(this.btnAttachCustomer);
            this.layoutControl1.Controls.Add(this.lePaymentReference);
            this.layoutControl1.Controls.Add(this.gridControlAttachedProjects);
            this.layoutControl1.Controls.Add(this.gridControlKnownProjects);
            this.layoutControl1.Controls.Add(this.gridControlUsersAdminView);
            this.layoutControl1.Controls.Add(this.dgvAttachedWorkers);
            this.layoutControl1.Controls.Add(this.customerListUserControl1);
            this.layoutControl1.Controls.Add(this.dgv_Users);
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Controls.Add(this.txtProjectName);
            this.layoutControl1.Controls.Add(this.txtProjectDescription);
            this.layoutControl1.Controls.Add(this.btnSaveBaseData);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(926, 627);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // btnAttachCustomer
            // 
            this.btnAttachCustomer.Location = new System.Drawing.Point(405, 399);
            this.btnAttachCustomer.Name = "btnAttachCustomer";
            this.btnAttachCustomer.Size = new System.Drawing.Size(60, 22);
            this.btnAttachCustomer.StyleController = this.layoutControl1;
            this.btnAttachCustomer.TabIndex = 41;
            this.btnAttachCustomer.Text = "Zuordnen";
            this.btnAttachCustomer.Click += new System.EventHandler(this.btnAttachCustomer_Click);
            // 
            // lePaymentReference
            // 
            this.lePaymentReference.Location = new System.Drawing.Point(142, 399);
            this.lePaymentReference.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lePaymentReference.Name = "lePaymentReference";
            this.lePaymentReference.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lePaymentReference.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Referenz Eintrag", 140, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TNID", "ID"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ZusatzID", "KDNR")});
            this.lePaymentReference.Properties.DataSource = this.xpCollectionTeilnehmer;
            this.lePaymentReference.Properties.DisplayMember = "DisplayName";
            this.lePaymentReference.Properties.NullText = "--------";
            this.lePaymentReference.Properties.PopupResizeMode = DevExpress.XtraEditors.Controls.ResizeMode.FrameResize;
            this.lePaymentReference.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.lePaymentReference.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lePaymentReference.Properties.ValueMember = "TNID";
            this.lePaymentReference.Size = new System.Drawing.Size(259, 20);
            this.lePaymentReference.StyleController = this.layoutControl1;
            this.lePaymentReference.TabIndex = 37;
            // 
            // gridControlAttachedProjects
            // 
            this.gridControlAttachedProjects.ContextMenuStrip = this.contextMenuStripAttachedUSers;
            this.gridControlAttachedProjects.DataSource = this.xpCollection2;
            this.gridControlAttachedProjects.Location = new System.Drawing.Point(36, 337);
            this.gridControlAttachedProjects.MainView = this.gridViewAttachedProjects;
            this.gridControlAttachedProjects.Name = "gridControlAttachedProjects";
            this.gridControlAttachedProjects.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit7,
            this.repositoryItemCheckEdit8});
            this.gridControlAttachedProjects.ShowOnlyPredefinedDetails = true;
            this.gridControlAttachedProjects.Size = new System.Drawing.Size(456, 254);
            this.gridControlAttachedProjects.TabIndex = 40;
            this.gridControlAttachedProjects.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAttachedProjects,
            this.gridView3});
            // 
            // contextMenuStripAttachedUSers
            // 
            this.contextMenuStripAttachedUSers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.entfernenToolStripMenuItem});
            this.contextMenuStripAttachedUSers.Name = "contextMenuStripAttachedUSers";
            this.contextMenuStripAttachedUSers.Size = new System.Drawing.Size(126, 26);
            // 
            // entfernenToolStripMenuItem
            // 
            this.entfernenToolStripMenuItem.Name = "entfernenToolStripMenuItem";
            this.entfernenToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.entfernenToolStripMenuItem.Text = "Entfernen";
            this.entfernenToolStripMenuItem.Click += new System.EventHandler(this.entfernenToolStripMenuItem_Click);
            // 
            // gridViewAttachedProjects
            // 
            this.gridViewAttachedProjects.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn26,
            this.gridColumnProject,
            this.gridColumn29,
            this.gridColumn30,
            this.gridColumn31,
            this.gridColumnNew});
            this.gridViewAttachedProjects.GridControl = this.gridControlAttachedProjects;
            this.gridViewAttachedProjects.Name = "gridViewAttachedProjects";
            // 
            // gridColumn26
            // 
            this.gridColumn26.FieldName = "ID";
            this.gridColumn26.Name = "gridColumn26";
            this.gridColumn26.OptionsColumn.AllowEdit = false;
            this.gridColumn26.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnProject
            // 
            this.gridColumnProject.Caption = "Project";
            this.gridColumnProject.FieldName = "LinkProjects.Headline";
            this.gridColumnProject.Name = "gridColumnProject";
            this.gridColumnProject.OptionsColumn.AllowEdit = false;
            this.gridColumnProject.OptionsColumn.ReadOnly = true;
            this.gridColumnProject.Visible = true;
            this.gridColumnProject.VisibleIndex = 0;
            this.gridColumnProject.Width = 280;
            // 
            // gridColumn29
            // 
            this.gridColumn29.FieldName = "LinkProjects!";
            this.gridColumn29.Name = "gridColumn29";
            this.gridColumn29.OptionsColumn.AllowEdit = false;
            this.gridColumn29.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn30
            // 
            this.gridColumn30.FieldName = "LinkProjects!Key";
            this.gridColumn30.Name = "gridColumn30";
            this.gridColumn30.OptionsColumn.AllowEdit = false;
            this.gridColumn30.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn31
            // 
            this.gridColumn31.Caption = "Edit";
            this.gridColumn31.ColumnEdit = this.repositoryItemCheckEdit7;
            this.gridColumn31.FieldName = "DisableEdit";
            this.gridColumn31.Name = "gridColumn31";
            this.gridColumn31.Visible = true;
            this.gridColumn31.VisibleIndex = 1;
            this.gridColumn31.Width = 82;
            // 
            // repositoryItemCheckEdit7
            // 
            this.repositoryItemCheckEdit7.AutoHeight = false;
            this.repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
            // 
            // gridColumnNew
            // 
            this.gridColumnNew.Caption = "New";
            this.gridColumnNew.ColumnEdit = this.repositoryItemCheckEdit8;
            this.gridColumnNew.FieldName = "DisableNew";
            this.gridColumnNew.Name = "gridColumnNew";
            this.gridColumnNew.Visible = true;
            this.gridColumnNew.VisibleIndex = 2;
            this.gridColumnNew.Width = 83;
            // 
            // repositoryItemCheckEdit8
            // 
            this.repositoryItemCheckEdit8.AutoHeight = false;
            this.repositoryItemCheckEdit8.Name = "repositoryItemCheckEdit8";
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gridControlAttachedProjects;
            this.gridView3.Name = "gridView3";
            // 
            // gridControlKnownProjects
            // 
            this.gridControlKnownProjects.DataSource = this.xpCollection1;
            this.gridControlKnownProjects.Location = new System.Drawing.Point(520, 337);
            this.gridControlKnownProjects.MainView = this.gridViewKnownProjects;
            this.gridControlKnownProjects.Name = "gridControlKnownProjects";
            this.gridControlKnownProjects.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit6,
            this.repositoryItemDateEdit3,
            this.repositoryItemDateEdit4});
            this.gridControlKnownProjects.ShowOnlyPredefinedDetails = true;
            this.gridControlKnownProjects.Size = new System.Drawing.Size(370, 254);
            this.gridControlKnownProjects.TabIndex = 39;
            this.gridControlKnownProjects.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewKnownProjects});
            // 
            // xpCollection1
            // 
            this.xpCollection1.DisplayableProperties = resources.GetString("xpCollection1.DisplayableProperties");
            this.xpCollection1.LoadingEnabled = false;
            this.xpCollection1.ObjectType = typeof(K3Daten.Projects);
            // 
            // gridViewKnownProjects
            // 
            this.gridViewKnownProjects.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn16,
            this.gridColumnKunde2,
            this.gridColumn18,
            this.gridColumn19,
            this.gridColumn20,
            this.gridColumn21,
            this.gridColumn22,
            this.gridColumn23,
            this.gridColumn24,
            this.gridColumn25});
            this.gridViewKnownProjects.GridControl = this.gridControlKnownProjects;
            this.gridViewKnownProjects.Name = "gridViewKnownProjects";
            this.gridViewKnownProjects.DoubleClick += new System.EventHandler(this.gridViewKnownProjects_DoubleClick);
            // 
            // gridColumn16
            // 
            this.gridColumn16.FieldName = "ProjectID";
            this.gridColumn16.Name = "gridColumn16";
            // 
            // gridColumnKunde2
            // 
            this.gridColumnKunde2.Caption = "Kunde";
            this.gridColumnKunde2.FieldName = "FirstCustomerAttached";
            this.gridColumnKunde2.Name = "gridColumnKunde2";
            this.gridColumnKunde2.OptionsColumn.AllowEdit = false;
            this.gridColumnKunde2.OptionsColumn.ReadOnly = true;
            this.gridColumnKunde2.Visible = true;
            this.gridColumnKunde2.VisibleIndex = 0;
            this.gridColumnKunde2.Width = 179;
            // 
            // gridColumn18
            // 
            this.gridColumn18.FieldName = "Headline";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.OptionsColumn.AllowEdit = false;
            this.gridColumn18.OptionsColumn.ReadOnly = true;
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 1;
            this.gridColumn18.Width = 298;
            // 
            // gridColumn19
            // 
            this.gridColumn19.FieldName = "Description";
            this.gridColumn19.Name = "gridColumn19";
            this.gridColumn19.OptionsColumn.AllowEdit = false;
            this.gridColumn19.OptionsColumn.ReadOnly = true;
            this.gridColumn19.Visible = true;
            this.gridColumn19.VisibleIndex = 2;
            this.gridColumn19.Width = 370;
            // 
            // gridColumn20
            // 
            this.gridColumn20.FieldName = "CreationDate";
            this.gridColumn20.Name = "gridColumn20";
            this.gridColumn20.OptionsColumn.AllowEdit = false;
            this.gridColumn20.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn21
            // 
            this.gridColumn21.FieldName = "Creator";
            this.gridColumn21.Name = "gridColumn21";
            this.gridColumn21.OptionsColumn.AllowEdit = false;
            this.gridColumn21.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn22
            // 
            this.gridColumn22.ColumnEdit = this.repositoryItemDateEdit3;
            this.gridColumn22.FieldName = "OptionalStartDate";
            this.gridColumn22.Name = "gridColumn22";
            this.gridColumn22.Visible = true;
            this.gridColumn22.VisibleIndex = 3;
            this.gridColumn22.Width = 111;
            // 
            // repositoryItemDateEdit3
            // 
            this.repositoryItemDateEdit3.AutoHeight = false;
            this.repositoryItemDateEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit3.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit3.Name = "repositoryItemDateEdit3";
            // 
            // gridColumn23
            // 
            this.gridColumn23.ColumnEdit = this.repositoryItemDateEdit4;
            this.gridColumn23.FieldName = "OptionalEndDate";
            this.gridColumn23.Name = "gridColumn23";
            this.gridColumn23.Visible = true;
            this.gridColumn23.VisibleIndex = 4;
            this.gridColumn23.Width = 66;
            // 
            // repositoryItemDateEdit4
            // 
            this.repositoryItemDateEdit4.AutoHeight = false;
            this.repositoryItemDateEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit4.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit4.Name = "repositoryItemDateEdit4";
            // 
            // gridColumn24
            // 
            this.gridColumn24.FieldName = "getCustomFields";
            this.gridColumn24.Name = "gridColumn24";
            // 
            // gridColumn25
            // 
            this.gridColumn25.Caption = "Archiv";
            this.gridColumn25.ColumnEdit = this.repositoryItemCheckEdit6;
            this.gridColumn25.FieldName = "ClosedProject";
            this.gridColumn25.Name = "gridColumn25";
            this.gridColumn25.Visible = true;
            this.gridColumn25.VisibleIndex = 5;
            this.gridColumn25.Width = 54;
            // 
            // repositoryItemCheckEdit6
            // 
            this.repositoryItemCheckEdit6.AutoHeight = false;
            this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            // 
            // dgvAttachedWorkers
            // 
            this.dgvAttachedWorkers.ContextMenuStrip = this.contextMenuStripWorkers;
            this.dgvAttachedWorkers.DataSource = this.xpCollectionAttachedWorkers;
            this.dgvAttachedWorkers.Location = new System.Drawing.Point(36, 375);
            this.dgvAttachedWorkers.MainView = this.gridAttachedWorkers;
            this.dgvAttachedWorkers.Name = "dgvAttachedWorkers";
            this.dgvAttachedWorkers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit2,
            this.repositoryItemImageEdit1});
            this.dgvAttachedWorkers.ShowOnlyPredefinedDetails = true;
            this.dgvAttachedWorkers.Size = new System.Drawing.Size(429, 216);
            this.dgvAttachedWorkers.TabIndex = 33;
            this.dgvAttachedWorkers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridAttachedWorkers});
            // 
            // contextMenuStripWorkers
            // 
            this.contextMenuStripWorkers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.entferneToolStripMenuItemWorkers});
            this.contextMenuStripWorkers.Name = "contextMenuStripWorkers";
            this.contextMenuStripWorkers.Size = new System.Drawing.Size(119, 26);
            // 
            // entferneToolStripMenuItemWorkers
            // 
            this.entferneToolStripMenuItemWorkers.Name = "entferneToolStripMenuItemWorkers";
            this.entferneToolStripMenuItemWorkers.Size = new System.Drawing.Size(118, 22);
            this.entferneToolStripMenuItemWorkers.Text = "Entferne";
            this.entferneToolStripMenuItemWorkers.Click += new System.EventHandler(this.entferneToolStripMenuItemWorkers_Click);
            // 
            // xpCollectionAttachedWorkers
            // 
            this.xpCollectionAttachedWorkers.DisplayableProperties = resources.GetString("xpCollectionAttachedWorkers.DisplayableProperties");
            this.xpCollectionAttachedWorkers.LoadingEnabled = false;
            this.xpCollectionAttachedWorkers.ObjectType = typeof(K3Daten.Projects);
            // 
            // gridAttachedWorkers
            // 
            this.gridAttachedWorkers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnMitarbeiter,
            this.gridColumnBild});
            this.gridAttachedWorkers.GridControl = this.dgvAttachedWorkers;
            this.gridAttachedWorkers.Name = "gridAttachedWorkers";
            // 
            // gridColumnMitarbeiter
            // 
            this.gridColumnMitarbeiter.Caption = "Mitarbeiter";
            this.gridColumnMitarbeiter.FieldName = "DisplayName";
            this.gridColumnMitarbeiter.Name = "gridColumnMitarbeiter";
            this.gridColumnMitarbeiter.OptionsColumn.AllowEdit = false;
            this.gridColumnMitarbeiter.OptionsColumn.ReadOnly = true;
            this.gridColumnMitarbeiter.Visible = true;
            this.gridColumnMitarbeiter.VisibleIndex = 0;
            // 
            // gridColumnBild
            // 
            this.gridColumnBild.Caption = "Bild";
            this.gridColumnBild.ColumnEdit = this.repositoryItemImageEdit1;
            this.gridColumnBild.FieldName = "AttachedWorkers.Passbild";
            this.gridColumnBild.Name = "gridColumnBild";
            this.gridColumnBild.Visible = true;
            this.gridColumnBild.VisibleIndex = 1;
            // 
            // repositoryItemImageEdit1
            // 
            this.repositoryItemImageEdit1.AutoHeight = false;
            this.repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // customerListUserControl1
            // 
            this.customerListUserControl1.Location = new System.Drawing.Point(483, 344);
            this.customerListUserControl1.Name = "customerListUserControl1";
            this.customerListUserControl1.SelectedTNID = 0;
            this.customerListUserControl1.Size = new System.Drawing.Size(417, 257);
            this.customerListUserControl1.TabIndex = 6;
            // 
            // dgv_Users
            // 
            this.dgv_Users.ContextMenuStrip = this.contextMenuStripBenutzer;
            this.dgv_Users.DataSource = this.xpCollection2;
            this.dgv_Users.Location = new System.Drawing.Point(36, 375);
            this.dgv_Users.MainView = this.gridViewUsers;
            this.dgv_Users.Name = "dgv_Users";
            this.dgv_Users.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2});
            this.dgv_Users.ShowOnlyPredefinedDetails = true;
            this.dgv_Users.Size = new System.Drawing.Size(429, 216);
            this.dgv_Users.TabIndex = 5;
            this.dgv_Users.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUsers});
            // 
            // gridViewUsers
            // 
            this.gridViewUsers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.gridColumn1,
            this.gridColumnUser2,
            this.gridColumn3,
            this.gridColumn4,
            this.colDisableEdit,
            this.colDisableNew});
            this.gridViewUsers.GridControl = this.dgv_Users;
            this.gridViewUsers.Name = "gridViewUsers";
            // 
            // colID
            // 
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            this.colID.OptionsColumn.AllowEdit = false;
            this.colID.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn1
            // 
            this.gridColumn1.FieldName = "LinkUser!";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnUser2
            // 
            this.gridColumnUser2.Caption = "User";
            this.gridColumnUser2.FieldName = "LinkUser.DisplayName";
            this.gridColumnUser2.Name = "gridColumnUser2";
            this.gridColumnUser2.OptionsColumn.AllowEdit = false;
            this.gridColumnUser2.OptionsColumn.ReadOnly = true;
            this.gridColumnUser2.Visible = true;
            this.gridColumnUser2.VisibleIndex = 0;
            this.gridColumnUser2.Width = 280;
            // 
            // gridColumn3
            // 
            this.gridColumn3.FieldName = "LinkProjects!";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn4
            // 
            this.gridColumn4.FieldName = "LinkProjects!Key";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.OptionsColumn.ReadOnly = true;
            // 
            // colDisableEdit
            // 
            this.colDisableEdit.Caption = "Edit";
            this.colDisableEdit.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colDisableEdit.FieldName = "DisableEdit";
            this.colDisableEdit.Name = "colDisableEdit";
            this.colDisableEdit.Visible = true;
            this.colDisableEdit.VisibleIndex = 1;
            this.colDisableEdit.Width = 82;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colDisableNew
            // 
            this.colDisableNew.Caption = "New";
            this.colDisableNew.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colDisableNew.FieldName = "DisableNew";
            this.colDisableNew.Name = "colDisableNew";
            this.colDisableNew.Visible = true;
            this.colDisableNew.VisibleIndex = 2;
            this.colDisableNew.Width = 83;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.xpCollection1;
            this.gridControl1.Location = new System.Drawing.Point(24, 45);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit5,
            this.repositoryItemDateEdit1,
            this.repositoryItemDateEdit2,
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit9});
            this.gridControl1.ShowOnlyPredefinedDetails = true;
            this.gridControl1.Size = new System.Drawing.Size(878, 293);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colProjectID,
            this.gridColumnKunde,
            this.colHeadline,
            this.colDescription,
            this.colCreationDate,
            this.colCreator,
            this.colOptionalStartDate,
            this.colOptionalEndDate,
            this.colgetCustomFields,
            this.gridColumnArchiv,
            this.colShortCode,
            this.colIsTemplate});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.Click += new System.EventHandler(this.gridView1_Click);
            // 
            // colProjectID
            // 
            this.colProjectID.FieldName = "ProjectID";
            this.colProjectID.Name = "colProjectID";
            // 
            // gridColumnKunde
            // 
            this.gridColumnKunde.Caption = "Kunde";
            this.gridColumnKunde.FieldName = "FirstCustomerAttached";
            this.gridColumnKunde.Name = "gridColumnKunde";
            this.gridColumnKunde.OptionsColumn.AllowEdit = false;
            this.gridColumnKunde.OptionsColumn.ReadOnly = true;
            this.gridColumnKunde.Visible = true;
            this.gridColumnKunde.VisibleIndex = 0;
            this.gridColumnKunde.Width = 179;
            // 
            // colHeadline
            // 
            this.colHeadline.FieldName = "Headline";
            this.colHeadline.Name = "colHeadline";
            this.colHeadline.OptionsColumn.AllowEdit = false;
            this.colHeadline.OptionsColumn.ReadOnly = true;
            this.colHeadline.Visible = true;
            this.colHeadline.VisibleIndex = 1;
            this.colHeadline.Width = 298;
            // 
            // colDescription
            // 
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 2;
            this.colDescription.Width = 370;
            // 
            // colCreationDate
            // 
            this.colCreationDate.FieldName = "CreationDate";
            this.colCreationDate.Name = "colCreationDate";
            this.colCreationDate.OptionsColumn.AllowEdit = false;
            this.colCreationDate.OptionsColumn.ReadOnly = true;
            // 
            // colCreator
            // 
            this.colCreator.FieldName = "Creator";
            this.colCreator.Name = "colCreator";
            this.colCreator.OptionsColumn.AllowEdit = false;
            this.colCreator.OptionsColumn.ReadOnly = true;
            // 
            // colOptionalStartDate
            // 
            this.colOptionalStartDate.ColumnEdit = this.repositoryItemDateEdit1;
            this.colOptionalStartDate.FieldName = "OptionalStartDate";
            this.colOptionalStartDate.Name = "colOptionalStartDate";
            this.colOptionalStartDate.Visible = true;
            this.colOptionalStartDate.VisibleIndex = 3;
            this.colOptionalStartDate.Width = 111;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // colOptionalEndDate
            // 
            this.colOptionalEndDate.ColumnEdit = this.repositoryItemDateEdit2;
            this.colOptionalEndDate.FieldName = "OptionalEndDate";
            this.colOptionalEndDate.Name = "colOptionalEndDate";
            this.colOptionalEndDate.Visible = true;
            this.colOptionalEndDate.VisibleIndex = 4;
            this.colOptionalEndDate.Width = 66;
            // 
            // repositoryItemDateEdit2
            // 
            this.repositoryItemDateEdit2.AutoHeight = false;
            this.repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
            // 
            // colgetCustomFields
            // 
            this.colgetCustomFields.FieldName = "getCustomFields";
            this.colgetCustomFields.Name = "colgetCustomFields";
            // 
            // gridColumnArchiv
            // 
            this.gridColumnArchiv.Caption = "Archiv";
            this.gridColumnArchiv.ColumnEdit = this.repositoryItemCheckEdit5;
            this.gridColumnArchiv.FieldName = "ClosedProject";
            this.gridColumnArchiv.Name = "gridColumnArchiv";
            this.gridColumnArchiv.Visible = true;
            this.gridColumnArchiv.VisibleIndex = 5;
            this.gridColumnArchiv.Width = 54;
            // 
            // repositoryItemCheckEdit5
            // 
            this.repositoryItemCheckEdit5.AutoHeight = false;
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            // 
            // colShortCode
            // 
            this.colShortCode.Caption = "Kürzel";
            this.colShortCode.ColumnEdit = this.repositoryItemTextEdit1;
            this.colShortCode.FieldName = "ShortCode";
            this.colShortCode.Name = "colShortCode";
            this.colShortCode.Visible = true;
            this.colShortCode.VisibleIndex = 6;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // colIsTemplate
            // 
            this.colIsTemplate.Caption = "Template";
            this.colIsTemplate.ColumnEdit = this.repositoryItemCheckEdit9;
            this.colIsTemplate.FieldName = "MasterTemplate";
            this.colIsTemplate.Name = "colIsTemplate";
            this.colIsTemplate.Visible = true;
            this.colIsTemplate.VisibleIndex = 7;
            // 
            // repositoryItemCheckEdit9
            // 
            this.repositoryItemCheckEdit9.AutoHeight = false;
            this.repositoryItemCheckEdit9.Name = "repositoryItemCheckEdit9";
            // 
            // txtProjectName
            // 
            this.txtProjectName.Location = new System.Drawing.Point(142, 375);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.Size = new System.Drawing.Size(323, 20);
            this.txtProjectName.StyleController = this.layoutControl1;
            this.txtProjectName.TabIndex = 35;
            // 
            // txtProjectDescription
            // 
            this.txtProjectDescription.Location = new System.Drawing.Point(142, 425);
            this.txtProjectDescription.Name = "txtProjectDescription";
            this.txtProjectDescription.Size = new System.Drawing.Size(323, 104);
            this.txtProjectDescription.StyleController = this.layoutControl1;
            this.txtProjectDescription.TabIndex = 36;
            // 
            // btnSaveBaseData
            // 
            this.btnSaveBaseData.Location = new System.Drawing.Point(36, 559);
            this.btnSaveBaseData.Name = "btnSaveBaseData";
            this.btnSaveBaseData.Size = new System.Drawing.Size(429, 22);
            this.btnSaveBaseData.StyleController = this.layoutControl1;
            this.btnSaveBaseData.TabIndex = 37;
            this.btnSaveBaseData.Text = "Speichern";
            this.btnSaveBaseData.Click += new System.EventHandler(this.btnSaveBaseData_Click);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(926, 627);
            this.Root.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupProjectView;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(906, 607);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupProjectView,
            this.layoutControlGroupUserView});
            // 
            // layoutControlGroupProjectView
            // 
            this.layoutControlGroupProjectView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup2,
            this.lcicustomerListUserControl1,
            this.lcigridControl1});
            this.layoutControlGroupProjectView.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupProjectView.Name = "layoutControlGroupProjectView";
            this.layoutControlGroupProjectView.Size = new System.Drawing.Size(882, 562);
            this.layoutControlGroupProjectView.Text = "Projekt View";
            // 
            // tabbedControlGroup2
            // 
            this.tabbedControlGroup2.Location = new System.Drawing.Point(0, 297);
            this.tabbedControlGroup2.Name = "tabbedControlGroup2";
            this.tabbedControlGroup2.SelectedTabPage = this.layoutControlGroupBaseInfos;
            this.tabbedControlGroup2.Size = new System.Drawing.Size(457, 265);
            this.tabbedControlGroup2.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupUsers,
            this.layoutControlGroupWorker,
            this.layoutControlGroupBaseInfos});
            // 
            // layoutControlGroupBaseInfos
            // 
            this.layoutControlGroupBaseInfos.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcitxtProjectName,
            this.emptySpaceItem1,
            this.lcitxtProjectDescription,
            this.lcibtnSaveBaseData,
            this.layoutControlItemKunde,
            this.lcibtnAttachCustomer,
            this.layoutControlItem1});
            this.layoutControlGroupBaseInfos.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupBaseInfos.Name = "layoutControlGroupBaseInfos";
            this.layoutControlGroupBaseInfos.Size = new System.Drawing.Size(433, 220);
            this.layoutControlGroupBaseInfos.Text = "Basis Infos";
            // 
            // lcitxtProjectName
            // 
            this.lcitxtProjectName.Control = this.txtProjectName;
            this.lcitxtProjectName.Location = new System.Drawing.Point(0, 0);
            this.lcitxtProjectName.Name = "lcitxtProjectName";
            this.lcitxtProjectName.Size = new System.Drawing.Size(433, 24);
            this.lcitxtProjectName.Text = "ProjektName";
            this.lcitxtProjectName.TextSize = new System.Drawing.Size(102, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 210);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(433, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcitxtProjectDescription
            // 
            this.lcitxtProjectDescription.Control = this.txtProjectDescription;
            this.lcitxtProjectDescription.Location = new System.Drawing.Point(0, 50);
            this.lcitxtProjectDescription.Name = "lcitxtProjectDescription";
            this.lcitxtProjectDescription.Size = new System.Drawing.Size(433, 108);
            this.lcitxtProjectDescription.Text = "Beschreibung";
            this.lcitxtProjectDescription.TextSize = new System.Drawing.Size(102, 13);
            // 
            // lcibtnSaveBaseData
            // 
            this.lcibtnSaveBaseData.Control = this.btnSaveBaseData;
            this.lcibtnSaveBaseData.Location = new System.Drawing.Point(0, 184);
            this.lcibtnSaveBaseData.Name = "lcibtnSaveBaseData";
            this.lcibtnSaveBaseData.Size = new System.Drawing.Size(433, 26);
            this.lcibtnSaveBaseData.TextSize = new System.Drawing.Size(0, 0);
            this.lcibtnSaveBaseData.TextVisible = false;
            // 
            // layoutControlItemKunde
            // 
            this.layoutControlItemKunde.Control = this.lePaymentReference;
            this.layoutControlItemKunde.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemKunde.Name = "layoutControlItemKunde";
            this.layoutControlItemKunde.Size = new System.Drawing.Size(369, 26);
            this.layoutControlItemKunde.Text = "Kunden Zuordnung";
            this.layoutControlItemKunde.TextSize = new System.Drawing.Size(102, 13);
            // 
            // lcibtnAttachCustomer
            // 
            this.lcibtnAttachCustomer.Control = this.btnAttachCustomer;
            this.lcibtnAttachCustomer.Location = new System.Drawing.Point(369, 24);
            this.lcibtnAttachCustomer.Name = "lcibtnAttachCustomer";
            this.lcibtnAttachCustomer.Size = new System.Drawing.Size(64, 26);
            this.lcibtnAttachCustomer.TextSize = new System.Drawing.Size(0, 0);
            this.lcibtnAttachCustomer.TextVisible = false;
            // 
            // layoutControlGroupUsers
            // 
            this.layoutControlGroupUsers.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcidgv_Users});
            this.layoutControlGroupUsers.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupUsers.Name = "layoutControlGroupUsers";
            this.layoutControlGroupUsers.Size = new System.Drawing.Size(433, 220);
            this.layoutControlGroupUsers.Text = "Users";
            // 
            // lcidgv_Users
            // 
            this.lcidgv_Users.Control = this.dgv_Users;
            this.lcidgv_Users.Location = new System.Drawing.Point(0, 0);
            this.lcidgv_Users.Name = "lcidgv_Users";
            this.lcidgv_Users.Size = new System.Drawing.Size(433, 220);
            this.lcidgv_Users.TextSize = new System.Drawing.Size(0, 0);
            this.lcidgv_Users.TextVisible = false;
            // 
            // layoutControlGroupWorker
            // 
            this.layoutControlGroupWorker.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcidgvAttachedWorkers});
            this.layoutControlGroupWorker.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupWorker.Name = "layoutControlGroupWorker";
            this.layoutControlGroupWorker.Size = new System.Drawing.Size(433, 220);
            this.layoutControlGroupWorker.Text = "Worker";
            // 
            // lcidgvAttachedWorkers
            // 
            this.lcidgvAttachedWorkers.Control = this.dgvAttachedWorkers;
            this.lcidgvAttachedWorkers.Location = new System.Drawing.Point(0, 0);
            this.lcidgvAttachedWorkers.Name = "lcidgvAttachedWorkers";
            this.lcidgvAttachedWorkers.Size = new System.Drawing.Size(433, 220);
            this.lcidgvAttachedWorkers.TextSize = new System.Drawing.Size(0, 0);
            this.lcidgvAttachedWorkers.TextVisible = false;
            // 
            // lcicustomerListUserControl1
            // 
            this.lcicustomerListUserControl1.Control = this.customerListUserControl1;
            this.lcicustomerListUserControl1.Location = new System.Drawing.Point(457, 297);
            this.lcicustomerListUserControl1.Name = "lcicustomerListUserControl1";
            this.lcicustomerListUserControl1.Size = new System.Drawing.Size(425, 265);
            this.lcicustomerListUserControl1.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.lcicustomerListUserControl1.TextSize = new System.Drawing.Size(0, 0);
            this.lcicustomerListUserControl1.TextVisible = false;
            // 
            // lcigridControl1
            // 
            this.lcigridControl1.Control = this.gridControl1;
            this.lcigridControl1.Location = new System.Drawing.Point(0, 0);
            this.lcigridControl1.Name = "lcigridControl1";
            this.lcigridControl1.Size = new System.Drawing.Size(882, 297);
            this.lcigridControl1.TextSize = new System.Drawing.Size(0, 0);
            this.lcigridControl1.TextVisible = false;
            // 
            // layoutControlGroupUserView
            // 
            this.layoutControlGroupUserView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupZugeordneteProjekte,
            this.layoutControlGroupVorhandeneProjekte,
            this.layoutControlGroupBekannteNutzer});
            this.layoutControlGroupUserView.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupUserView.Name = "layoutControlGroupUserView";
            this.layoutControlGroupUserView.Size = new System.Drawing.Size(882, 562);
            this.layoutControlGroupUserView.Text = "User View";
            // 
            // layoutControlGroupZugeordneteProjekte
            // 
            this.layoutControlGroupZugeordneteProjekte.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcigridControlAttachedProjects});
            this.layoutControlGroupZugeordneteProjekte.Location = new System.Drawing.Point(0, 260);
            this.layoutControlGroupZugeordneteProjekte.Name = "layoutControlGroupZugeordneteProjekte";
            this.layoutControlGroupZugeordneteProjekte.Size = new System.Drawing.Size(484, 302);
            this.layoutControlGroupZugeordneteProjekte.Text = "Zugeordnete Projekte";
            // 
            // lcigridControlAttachedProjects
            // 
            this.lcigridControlAttachedProjects.Control = this.gridControlAttachedProjects;
            this.lcigridControlAttachedProjects.Location = new System.Drawing.Point(0, 0);
            this.lcigridControlAttachedProjects.Name = "lcigridControlAttachedProjects";
            this.lcigridControlAttachedProjects.Size = new System.Drawing.Size(460, 258);
            this.lcigridControlAttachedProjects.TextSize = new System.Drawing.Size(0, 0);
            this.lcigridControlAttachedProjects.TextVisible = false;
            // 
            // layoutControlGroupVorhandeneProjekte
            // 
            this.layoutControlGroupVorhandeneProjekte.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcigridControlKnownProjects});
            this.layoutControlGroupVorhandeneProjekte.Location = new System.Drawing.Point(484, 260);
            this.layoutControlGroupVorhandeneProjekte.Name = "layoutControlGroupVorhandeneProjekte";
            this.layoutControlGroupVorhandeneProjekte.Size = new System.Drawing.Size(398, 302);
            this.layoutControlGroupVorhandeneProjekte.Text = "Vorhandene Projekte";
            // 
            // lcigridControlKnownProjects
            // 
            this.lcigridControlKnownProjects.Control = this.gridControlKnownProjects;
            this.lcigridControlKnownProjects.Location = new System.Drawing.Point(0, 0);
            this.lcigridControlKnownProjects.Name = "lcigridControlKnownProjects";
            this.lcigridControlKnownProjects.Size = new System.Drawing.Size(374, 258);
            this.lcigridControlKnownProjects.TextSize = new System.Drawing.Size(0, 0);
            this.lcigridControlKnownProjects.TextVisible = false;
            // 
            // layoutControlGroupBekannteNutzer
            // 
            this.layoutControlGroupBekannteNutzer.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcigridControlUsersAdminView});
            this.layoutControlGroupBekannteNutzer.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupBekannteNutzer.Name = "layoutControlGroupBekannteNutzer";
            this.layoutControlGroupBekannteNutzer.Size = new System.Drawing.Size(882, 260);
            this.layoutControlGroupBekannteNutzer.Text = "Bekannte Nutzer";
            // 
            // lcigridControlUsersAdminView
            // 
            this.lcigridControlUsersAdminView.Control = this.gridControlUsersAdminView;
            this.lcigridControlUsersAdminView.Location = new System.Drawing.Point(0, 0);
            this.lcigridControlUsersAdminView.Name = "lcigridControlUsersAdminView";
            this.lcigridControlUsersAdminView.Size = new System.Drawing.Size(858, 216);
            this.lcigridControlUsersAdminView.TextSize = new System.Drawing.Size(0, 0);
            this.lcigridControlUsersAdminView.TextVisible = false;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(36, 533);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(429, 22);
            this.simpleButton1.StyleController = this.layoutControl1;
            this.simpleButton1.TabIndex = 42;
            this.simpleButton1.Text = "Template Date Flow Konfiguration";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButton1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 158);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(433, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // ProjectsUserAdmin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(926, 627);
            this.Controls.Add(this.layoutControl1);
            this.Name = "ProjectsUserAdmin";
            this.Load += new System.EventHandler(this.ProjectsUserAdmin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLinkedProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUsersAdminView)).EndInit();
            this.contextMenuStripBenutzer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionTeilnehmer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUsersAdminView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lePaymentReference.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAttachedProjects)).EndInit();
            this.contextMenuStripAttachedUSers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAttachedProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlKnownProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewKnownProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit4.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttachedWorkers)).EndInit();
            this.contextMenuStripWorkers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionAttachedWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAttachedWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Users)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupProjectView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBaseInfos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcitxtProjectName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcitxtProjectDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcibtnSaveBaseData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKunde)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcibtnAttachCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcidgv_Users)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWorker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcidgvAttachedWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcicustomerListUserControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcigridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUserView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZugeordneteProjekte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcigridControlAttachedProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupVorhandeneProjekte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcigridControlKnownProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBekannteNutzer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcigridControlUsersAdminView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.Xpo.XPCollection xpCollection1;
        private DevExpress.XtraGrid.GridControl dgv_Users;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewUsers;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectID;
        private DevExpress.XtraGrid.Columns.GridColumn colHeadline;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colCreationDate;
        private DevExpress.XtraGrid.Columns.GridColumn colCreator;
        private DevExpress.XtraGrid.Columns.GridColumn colOptionalStartDate;
        private DevExpress.XtraGrid.Columns.GridColumn colOptionalEndDate;
        private DevExpress.XtraGrid.Columns.GridColumn colgetCustomFields;
        private DevExpress.Xpo.XPCollection xpCollection2;
        private MITETOR.ParticipantsExtensions.CustomerListUserControl customerListUserControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUser2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn colDisableEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colDisableNew;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.GridControl dgvAttachedWorkers;
        private DevExpress.XtraGrid.Views.Grid.GridView gridAttachedWorkers;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnMitarbeiter;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBild;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.TextEdit txtProjectName;
        private DevExpress.XtraEditors.MemoEdit txtProjectDescription;
        private DevExpress.XtraEditors.SimpleButton btnSaveBaseData;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripWorkers;
        private System.Windows.Forms.ToolStripMenuItem entferneToolStripMenuItemWorkers;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripBenutzer;
        private System.Windows.Forms.ToolStripMenuItem entferneToolStripMenuItem;
        private DevExpress.Xpo.XPCollection xpCollectionAttachedWorkers;
        private DevExpress.XtraGrid.GridControl gridControlUsersAdminView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLinkedProjects;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewUsersAdminView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTNID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUser;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupUserView;
        private DevExpress.XtraLayout.LayoutControlItem lcigridControlUsersAdminView;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupProjectView;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupUsers;
        private DevExpress.XtraLayout.LayoutControlItem lcidgv_Users;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupWorker;
        private DevExpress.XtraLayout.LayoutControlItem lcidgvAttachedWorkers;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBaseInfos;
        private DevExpress.XtraLayout.LayoutControlItem lcitxtProjectName;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcitxtProjectDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcibtnSaveBaseData;
        private DevExpress.XtraLayout.LayoutControlItem lcicustomerListUserControl1;
        private DevExpress.XtraLayout.LayoutControlItem lcigridControl1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKunde;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnArchiv;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraGrid.GridControl gridControlKnownProjects;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewKnownProjects;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKunde2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn19;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn21;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn22;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn23;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn24;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn25;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private DevExpress.XtraLayout.LayoutControlItem lcigridControlKnownProjects;
        private DevExpress.XtraGrid.GridControl gridControlAttachedProjects;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAttachedProjects;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn26;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnProject;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn29;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn30;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn31;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNew;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit8;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupZugeordneteProjekte;
        private DevExpress.XtraLayout.LayoutControlItem lcigridControlAttachedProjects;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupVorhandeneProjekte;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBekannteNutzer;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAttachedUSers;
        private System.Windows.Forms.ToolStripMenuItem entfernenToolStripMenuItem;
        private DevExpress.Xpo.XPCollection xpCollectionTeilnehmer;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKDNr;
        private DevExpress.XtraGrid.Columns.GridColumn colShortCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.SimpleButton btnAttachCustomer;
        private DevExpress.XtraEditors.LookUpEdit lePaymentReference;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKunde;
        private DevExpress.XtraLayout.LayoutControlItem lcibtnAttachCustomer;
        private DevExpress.XtraGrid.Columns.GridColumn colIsTemplate;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
