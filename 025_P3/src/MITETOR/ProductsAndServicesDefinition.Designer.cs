namespace MITETOR
{
    partial class ProductsAndServicesDefinition
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                uow.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnNeu = new DevExpress.XtraEditors.SimpleButton();
            this.btnLoeschen = new DevExpress.XtraEditors.SimpleButton();
            this.btnSpeichern = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlProducts = new DevExpress.XtraGrid.GridControl();
            this.gridViewProducts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colProductName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInternalShortCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategories = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVAT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailable = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProducts)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.btnSpeichern);
            this.panelControlButtons.Controls.Add(this.btnLoeschen);
            this.panelControlButtons.Controls.Add(this.btnNeu);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(900, 36);
            // 
            // btnNeu
            // 
            this.btnNeu.Location = new System.Drawing.Point(6, 6);
            this.btnNeu.Name = "btnNeu";
            this.btnNeu.Size = new System.Drawing.Size(100, 24);
            this.btnNeu.Text = "Neu";
            this.btnNeu.Click += new System.EventHandler(this.btnNeu_Click);
            // 
            // btnLoeschen
            // 
            this.btnLoeschen.Location = new System.Drawing.Point(112, 6);
            this.btnLoeschen.Name = "btnLoeschen";
            this.btnLoeschen.Size = new System.Drawing.Size(100, 24);
            this.btnLoeschen.Text = "Löschen";
            this.btnLoeschen.Click += new System.EventHandler(this.btnLoeschen_Click);
            // 
            // btnSpeichern
            // 
            this.btnSpeichern.Location = new System.Drawing.Point(218, 6);
            this.btnSpeichern.Name = "btnSpeichern";
            this.btnSpeichern.Size = new System.Drawing.Size(100, 24);
            this.btnSpeichern.Text = "Speichern";
            this.btnSpeichern.Click += new System.EventHandler(this.btnSpeichern_Click);
            // 
            // gridControlProducts
            // 
            this.gridControlProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlProducts.MainView = this.gridViewProducts;
            this.gridControlProducts.Name = "gridControlProducts";
            // 
            // gridViewProducts
            // 
            this.gridViewProducts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colProductName,
            this.colProductDescription,
            this.colInternalShortCode,
            this.colCategories,
            this.colSalesPrice,
            this.colVAT,
            this.colAvailable});
            this.gridViewProducts.GridControl = this.gridControlProducts;
            this.gridViewProducts.Name = "gridViewProducts";
            // 
            // columns
            // 
            this.colProductName.Caption = "Produktname";
            this.colProductName.FieldName = "ProductName";
            this.colProductName.Visible = true;
            this.colProductName.VisibleIndex = 0;
            this.colProductName.Width = 220;
            this.colProductDescription.Caption = "Beschreibung";
            this.colProductDescription.FieldName = "ProductDescription";
            this.colProductDescription.Visible = true;
            this.colProductDescription.VisibleIndex = 1;
            this.colProductDescription.Width = 260;
            this.colInternalShortCode.Caption = "Kürzel";
            this.colInternalShortCode.FieldName = "InternalShortCode";
            this.colInternalShortCode.Visible = true;
            this.colInternalShortCode.VisibleIndex = 2;
            this.colCategories.Caption = "Kategorien";
            this.colCategories.FieldName = "Categories";
            this.colCategories.Visible = true;
            this.colCategories.VisibleIndex = 3;
            this.colCategories.Width = 120;
            this.colSalesPrice.Caption = "Verkaufspreis";
            this.colSalesPrice.FieldName = "SalesPrice";
            this.colSalesPrice.Visible = true;
            this.colSalesPrice.VisibleIndex = 4;
            this.colSalesPrice.Width = 90;
            this.colVAT.Caption = "MwSt %";
            this.colVAT.FieldName = "VAT";
            this.colVAT.Visible = true;
            this.colVAT.VisibleIndex = 5;
            this.colVAT.Width = 60;
            this.colAvailable.Caption = "verfügbar";
            this.colAvailable.FieldName = "Available";
            this.colAvailable.Visible = true;
            this.colAvailable.VisibleIndex = 6;
            this.colAvailable.Width = 60;
            // 
            // ProductsAndServicesDefinition
            // 
            this.Size = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.gridControlProducts);
            this.Controls.Add(this.panelControlButtons);
            this.Name = "ProductsAndServicesDefinition";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProducts)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraEditors.SimpleButton btnNeu;
        private DevExpress.XtraEditors.SimpleButton btnLoeschen;
        private DevExpress.XtraEditors.SimpleButton btnSpeichern;
        private DevExpress.XtraGrid.GridControl gridControlProducts;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewProducts;
        private DevExpress.XtraGrid.Columns.GridColumn colProductName;
        private DevExpress.XtraGrid.Columns.GridColumn colProductDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colInternalShortCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCategories;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colVAT;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailable;
    }
}
