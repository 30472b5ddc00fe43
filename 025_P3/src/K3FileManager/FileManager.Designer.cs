namespace K3FileManager
{
    partial class FileManager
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
            this.btnHinzufuegen = new DevExpress.XtraEditors.SimpleButton();
            this.btnExportieren = new DevExpress.XtraEditors.SimpleButton();
            this.btnLoeschen = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlDateien = new DevExpress.XtraGrid.GridControl();
            this.gridViewDateien = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colcentralStorageID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldocExt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltopic = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVersionsID = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDateien)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDateien)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.btnLoeschen);
            this.panelControlButtons.Controls.Add(this.btnExportieren);
            this.panelControlButtons.Controls.Add(this.btnHinzufuegen);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(900, 36);
            // 
            // btnHinzufuegen
            // 
            this.btnHinzufuegen.Location = new System.Drawing.Point(6, 6);
            this.btnHinzufuegen.Name = "btnHinzufuegen";
            this.btnHinzufuegen.Size = new System.Drawing.Size(120, 24);
            this.btnHinzufuegen.Text = "Hinzufügen";
            this.btnHinzufuegen.Click += new System.EventHandler(this.btnHinzufuegen_Click);
            // 
            // btnExportieren
            // 
            this.btnExportieren.Location = new System.Drawing.Point(132, 6);
            this.btnExportieren.Name = "btnExportieren";
            this.btnExportieren.Size = new System.Drawing.Size(120, 24);
            this.btnExportieren.Text = "Exportieren";
            this.btnExportieren.Click += new System.EventHandler(this.btnExportieren_Click);
            // 
            // btnLoeschen
            // 
            this.btnLoeschen.Location = new System.Drawing.Point(258, 6);
            this.btnLoeschen.Name = "btnLoeschen";
            this.btnLoeschen.Size = new System.Drawing.Size(120, 24);
            this.btnLoeschen.Text = "Löschen";
            this.btnLoeschen.Click += new System.EventHandler(this.btnLoeschen_Click);
            // 
            // gridControlDateien
            // 
            this.gridControlDateien.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlDateien.MainView = this.gridViewDateien;
            this.gridControlDateien.Name = "gridControlDateien";
            // 
            // gridViewDateien
            // 
            this.gridViewDateien.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colcentralStorageID,
            this.colDocName,
            this.coldocExt,
            this.coltopic,
            this.colVersionsID});
            this.gridViewDateien.GridControl = this.gridControlDateien;
            this.gridViewDateien.Name = "gridViewDateien";
            // 
            // colcentralStorageID
            // 
            this.colcentralStorageID.Caption = "ID";
            this.colcentralStorageID.FieldName = "centralStorageID";
            this.colcentralStorageID.OptionsColumn.AllowEdit = false;
            this.colcentralStorageID.Visible = true;
            this.colcentralStorageID.VisibleIndex = 0;
            this.colcentralStorageID.Width = 50;
            // 
            // colDocName
            // 
            this.colDocName.Caption = "Name";
            this.colDocName.FieldName = "DocName";
            this.colDocName.OptionsColumn.AllowEdit = false;
            this.colDocName.Visible = true;
            this.colDocName.VisibleIndex = 1;
            this.colDocName.Width = 260;
            // 
            // coldocExt
            // 
            this.coldocExt.Caption = "Typ";
            this.coldocExt.FieldName = "docExt";
            this.coldocExt.OptionsColumn.AllowEdit = false;
            this.coldocExt.Visible = true;
            this.coldocExt.VisibleIndex = 2;
            this.coldocExt.Width = 80;
            // 
            // coltopic
            // 
            this.coltopic.Caption = "Thema";
            this.coltopic.FieldName = "topic";
            this.coltopic.OptionsColumn.AllowEdit = false;
            this.coltopic.Visible = true;
            this.coltopic.VisibleIndex = 3;
            this.coltopic.Width = 200;
            // 
            // colVersionsID
            // 
            this.colVersionsID.Caption = "Version";
            this.colVersionsID.FieldName = "VersionsID";
            this.colVersionsID.OptionsColumn.AllowEdit = false;
            this.colVersionsID.Visible = true;
            this.colVersionsID.VisibleIndex = 4;
            this.colVersionsID.Width = 60;
            // 
            // FileManager
            // 
            this.Size = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.gridControlDateien);
            this.Controls.Add(this.panelControlButtons);
            this.Name = "FileManager";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDateien)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDateien)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraEditors.SimpleButton btnHinzufuegen;
        private DevExpress.XtraEditors.SimpleButton btnExportieren;
        private DevExpress.XtraEditors.SimpleButton btnLoeschen;
        private DevExpress.XtraGrid.GridControl gridControlDateien;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDateien;
        private DevExpress.XtraGrid.Columns.GridColumn colcentralStorageID;
        private DevExpress.XtraGrid.Columns.GridColumn colDocName;
        private DevExpress.XtraGrid.Columns.GridColumn coldocExt;
        private DevExpress.XtraGrid.Columns.GridColumn coltopic;
        private DevExpress.XtraGrid.Columns.GridColumn colVersionsID;
    }
}
