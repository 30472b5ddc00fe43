namespace MITETOR
{
    partial class frmMitgliedschaft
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
            this.gridControlTarife = new DevExpress.XtraGrid.GridControl();
            this.gridViewTarife = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAutoIDMitgliedschaft = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInternalShortCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltarifDefinition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxTarifArt = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colTarifGruppe = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUmsatzsteuerWert = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colaktiv = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTarife)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTarife)).BeginInit();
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
            // gridControlTarife
            // 
            this.gridControlTarife.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlTarife.MainView = this.gridViewTarife;
            this.gridControlTarife.Name = "gridControlTarife";
            this.gridControlTarife.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxTarifArt});
            // 
            // gridViewTarife
            // 
            this.gridViewTarife.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAutoIDMitgliedschaft,
            this.colDescription,
            this.colInternalShortCode,
            this.coltarifDefinition,
            this.colTarifGruppe,
            this.colBasePrice,
            this.colUmsatzsteuerWert,
            this.colPaymentDuration,
            this.colaktiv});
            this.gridViewTarife.GridControl = this.gridControlTarife;
            this.gridViewTarife.Name = "gridViewTarife";
            // 
            // columns
            // 
            this.colAutoIDMitgliedschaft.Caption = "ID";
            this.colAutoIDMitgliedschaft.FieldName = "AutoIDMitgliedschaft";
            this.colAutoIDMitgliedschaft.OptionsColumn.AllowEdit = false;
            this.colAutoIDMitgliedschaft.Visible = true;
            this.colAutoIDMitgliedschaft.VisibleIndex = 0;
            this.colAutoIDMitgliedschaft.Width = 50;
            this.colDescription.Caption = "Bezeichnung";
            this.colDescription.FieldName = "Description";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;
            this.colDescription.Width = 220;
            this.colInternalShortCode.Caption = "Kürzel";
            this.colInternalShortCode.FieldName = "InternalShortCode";
            this.colInternalShortCode.Visible = true;
            this.colInternalShortCode.VisibleIndex = 2;
            this.coltarifDefinition.Caption = "Tarifart";
            this.coltarifDefinition.ColumnEdit = this.repositoryItemComboBoxTarifArt;
            this.coltarifDefinition.FieldName = "tarifDefinition";
            this.coltarifDefinition.Visible = true;
            this.coltarifDefinition.VisibleIndex = 3;
            this.coltarifDefinition.Width = 140;
            this.colTarifGruppe.Caption = "Tarifgruppe";
            this.colTarifGruppe.FieldName = "TarifGruppe";
            this.colTarifGruppe.Visible = true;
            this.colTarifGruppe.VisibleIndex = 4;
            this.colBasePrice.Caption = "Grundpreis";
            this.colBasePrice.FieldName = "BasePrice";
            this.colBasePrice.Visible = true;
            this.colBasePrice.VisibleIndex = 5;
            this.colUmsatzsteuerWert.Caption = "USt %";
            this.colUmsatzsteuerWert.FieldName = "UmsatzsteuerWert";
            this.colUmsatzsteuerWert.Visible = true;
            this.colUmsatzsteuerWert.VisibleIndex = 6;
            this.colPaymentDuration.Caption = "Laufzeit";
            this.colPaymentDuration.FieldName = "PaymentDuration";
            this.colPaymentDuration.Visible = true;
            this.colPaymentDuration.VisibleIndex = 7;
            this.colaktiv.Caption = "aktiv";
            this.colaktiv.FieldName = "aktiv";
            this.colaktiv.Visible = true;
            this.colaktiv.VisibleIndex = 8;
            this.colaktiv.Width = 50;
            // 
            // frmMitgliedschaft
            // 
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.gridControlTarife);
            this.Controls.Add(this.panelControlButtons);
            this.Name = "frmMitgliedschaft";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTarife)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTarife)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraEditors.SimpleButton btnNeu;
        private DevExpress.XtraEditors.SimpleButton btnLoeschen;
        private DevExpress.XtraEditors.SimpleButton btnSpeichern;
        private DevExpress.XtraGrid.GridControl gridControlTarife;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTarife;
        private DevExpress.XtraGrid.Columns.GridColumn colAutoIDMitgliedschaft;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colInternalShortCode;
        private DevExpress.XtraGrid.Columns.GridColumn coltarifDefinition;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxTarifArt;
        private DevExpress.XtraGrid.Columns.GridColumn colTarifGruppe;
        private DevExpress.XtraGrid.Columns.GridColumn colBasePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colUmsatzsteuerWert;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentDuration;
        private DevExpress.XtraGrid.Columns.GridColumn colaktiv;
    }
}
