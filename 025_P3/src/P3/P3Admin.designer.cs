namespace P3
{
   partial class P3Admin
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(P3Admin));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.accordionControl1 = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionControlElementProduktAdmin = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementTarifConfig = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementProductConfig = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementVerwaltung = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementFinancials = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementContracts = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementUserConfig = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementProgramSettings = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementGrundlagentexte = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementWorktimesReport = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementWeiteres = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementVorlagen = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementFileMAnager = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), true, true, typeof(System.Windows.Forms.UserControl));
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dockPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Location = new System.Drawing.Point(164, 94);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(727, 394);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(727, 394);
            this.Root.TextVisible = false;
            // 
            // documentManager1
            // 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1});
            // 
            // tabbedView1
            // 
            this.tabbedView1.Style = DevExpress.XtraBars.Docking2010.Views.DockingViewStyle.Classic;
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel1});
            this.dockManager1.Style = DevExpress.XtraBars.Docking2010.Views.DockingViewStyle.Classic;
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
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.dockPanel1.DockedAsTabbedDocument = true;
            this.dockPanel1.FloatLocation = new System.Drawing.Point(1920, 0);
            this.dockPanel1.ID = new System.Guid("c9ad9b79-8a5e-44de-8c8b-51364ca20852");
            this.dockPanel1.Location = new System.Drawing.Point(-32768, -32768);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.OriginalSize = new System.Drawing.Size(200, 200);
            this.dockPanel1.SavedIndex = 0;
            this.dockPanel1.SavedMdiDocument = true;
            this.dockPanel1.Size = new System.Drawing.Size(1018, 446);
            this.dockPanel1.Text = "dockPanel1";
            this.dockPanel1.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(1018, 446);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // accordionControl1
            // 
            this.accordionControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.accordionControl1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementProduktAdmin,
            this.accordionControlElementVerwaltung,
            this.accordionControlElementWeiteres});
            this.accordionControl1.Location = new System.Drawing.Point(0, 0);
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.OptionsHamburgerMenu.DisplayMode = DevExpress.XtraBars.Navigation.AccordionControlDisplayMode.Inline;
            this.accordionControl1.OptionsMinimizing.AllowMinimizeMode = DevExpress.Utils.DefaultBoolean.True;
            this.accordionControl1.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Fluent;
            this.accordionControl1.Size = new System.Drawing.Size(250, 597);
            this.accordionControl1.TabIndex = 1;
            this.accordionControl1.ViewType = DevExpress.XtraBars.Navigation.AccordionControlViewType.HamburgerMenu;
            // 
            // accordionControlElementProduktAdmin
            // 
            this.accordionControlElementProduktAdmin.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementTarifConfig,
            this.accordionControlElementProductConfig});
            this.accordionControlElementProduktAdmin.Expanded = true;
            this.accordionControlElementProduktAdmin.Name = "accordionControlElementProduktAdmin";
            this.accordionControlElementProduktAdmin.Text = "Produkt Admin";
            // 
            // accordionControlElementTarifConfig
            // 
            this.accordionControlElementTarifConfig.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("accordionControlElementTarifConfig.ImageOptions.SvgImage")));
            this.accordionControlElementTarifConfig.Name = "accordionControlElementTarifConfig";
            this.accordionControlElementTarifConfig.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementTarifConfig.Text = "Tarif | Vertragskonfiguration";
            this.accordionControlElementTarifConfig.Click += new System.EventHandler(this.accordionControlElementTarifConfig_Click);
            // 
            // accordionControlElementProductConfig
            // 
            this.accordionControlElementProductConfig.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("accordionControlElementProductConfig.ImageOptions.SvgImage")));
            this.accordionControlElementProductConfig.Name = "accordionControlElementProductConfig";
            this.accordionControlElementProductConfig.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementProductConfig.Text = "Produktkonfiguration";
            this.accordionControlElementProductConfig.Click += new System.EventHandler(this.accordionControlElementProductConfig_Click);
            // 
            // accordionControlElementVerwaltung
            // 
            this.accordionControlElementVerwaltung.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementFinancials,
            this.accordionControlElementContracts,
            this.accordionControlElementUserConfig,
            this.accordionControlElementProgramSettings,
            this.accordionControlElementGrundlagentexte,
            this.accordionControlElementWorktimesReport});
            this.accordionControlElementVerwaltung.Expanded = true;
            this.accordionControlElementVerwaltung.Name = "accordionControlElementVerwaltung";
            this.accordionControlElementVerwaltung.Text = "Verwaltung";
            // 
            // accordionControlElementFinancials
            // 
            this.accordionControlElementFinancials.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("accordionControlElementFinancials.ImageOptions.SvgImage")));
            this.accordionControlElementFinancials.Name = "accordionControlElementFinancials";
            this.accordionControlElementFinancials.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementFinancials.Text = "Finanzen";
            this.accordionControlElementFinancials.Click += new System.EventHandler(this.accordionControlElementFinancials_Click);
            // 
            // accordionControlElementContracts
            // 
            this.accordionControlElementContracts.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("accordionControlElementContracts.ImageOptions.SvgImage")));
            this.accordionControlElementContracts.Name = "accordionControlElementContracts";
            this.accordionControlElementContracts.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementContracts.Text = "Vertragsverwaltung";
            this.accordionControlElementContracts.Click += new System.EventHandler(this.accordionControlElementContracts_Click);
            // 
            // accordionControlElementUserConfig
            // 
            this.accordionControlElementUserConfig.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("accordionControlElementUserConfig.ImageOptions.SvgImage")));
            this.accordionControlElementUserConfig.Name = "accordionControlElementUserConfig";
            this.accordionControlElementUserConfig.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementUserConfig.Text = "Benutzerverwaltung";
            this.accordionControlElementUserConfig.Click += new System.EventHandler(this.accordionControlElementUserConfig_Click);
            // 
            // accordionControlElementProgramSettings
            // 
            this.accordionControlElementProgramSettings.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("accordionControlElementProgramSettings.ImageOptions.SvgImage")));
            this.accordionControlElementProgramSettings.Name = "accordionControlElementProgramSettings";
            this.accordionControlElementProgramSettings.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementProgramSettings.Text = "Programm Einstellungen";
            this.accordionControlElementProgramSettings.Click += new System.EventHandler(this.accordionControlElementProgramSettings_Click);
            // 
            // accordionControlElementGrundlagentexte
            // 
            this.accordionControlElementGrundlagentexte.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("accordionControlElementGrundlagentexte.ImageOptions.SvgImage")));
            this.accordionControlElementGrundlagentexte.Name = "accordionControlElementGrundlagentexte";
            this.accordionControlElementGrundlagentexte.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementGrundlagentexte.Text = "Grundlagentexte (Legacy)";
            this.accordionControlElementGrundlagentexte.Click += new System.EventHandler(this.accordionControlElementGrundlagentexte_Click);
            // 
            // accordionControlElementWorktimesReport
            // 
            this.accordionControlElementWorktimesReport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("accordionControlElementWorktimesReport.ImageOptions.SvgImage")));
            this.accordionControlElementWorktimesReport.Name = "accordionControlElementWorktimesReport";
            this.accordionControlElementWorktimesReport.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementWorktimesReport.Text = "Arbeitszeiten Übersicht";
            this.accordionControlElementWorktimesReport.Click += new System.EventHandler(this.accordionControlElementWorktimesReport_Click);
            //
            // accordionControlElementWeiteres
            // 
            this.accordionControlElementWeiteres.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementVorlagen,
            this.accordionControlElementFileMAnager});
            this.accordionControlElementWeiteres.Expanded = true;
            this.accordionControlElementWeiteres.Name = "accordionControlElementWeiteres";
            this.accordionControlElementWeiteres.Text = "Weiteres";
            // 
            // accordionControlElementVorlagen
            // 
            this.accordionControlElementVorlagen.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("accordionControlElementVorlagen.ImageOptions.SvgImage")));
            this.accordionControlElementVorlagen.Name = "accordionControlElementVorlagen";
            this.accordionControlElementVorlagen.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementVorlagen.Text = "Vorlagen";
            this.accordionControlElementVorlagen.Click += new System.EventHandler(this.accordionControlElementVorlagen_Click);

            // 
            // accordionControlElementFileMAnager
            // 
            this.accordionControlElementFileMAnager.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("accordionControlElementFileMAnager.ImageOptions.SvgImage")));
            this.accordionControlElementFileMAnager.Name = "accordionControlElementFileMAnager";
            this.accordionControlElementFileMAnager.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementFileMAnager.Text = "Datei Manager";
            this.accordionControlElementFileMAnager.Click += new System.EventHandler(this.accordionControlElementFileMAnager_Click);
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = 500;
            // 
            // P3Admin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.accordionControl1);
            this.Controls.Add(this.layoutControl1);
            this.Name = "P3Admin";
            this.Size = new System.Drawing.Size(1018, 597);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dockPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        public DevExpress.XtraBars.Navigation.AccordionControl accordionControl1;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementProduktAdmin;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementTarifConfig;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementProductConfig;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementVerwaltung;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementFinancials;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementContracts;
       private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementUserConfig;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementProgramSettings;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementWeiteres;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementVorlagen;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementFileMAnager;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementGrundlagentexte;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementWorktimesReport;
    }
}
