namespace MITETOR
{
    partial class frmVertagsNavigation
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
            this.btnSpeichern = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlVertraege = new DevExpress.XtraGrid.GridControl();
            this.gridViewVertraege = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAutoIDNMTeilnehmerTarife = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colparticipantName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltarifDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpired = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuitByCustomer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateToCancelTheContract = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVertraege)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVertraege)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.btnSpeichern);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(900, 36);
            // 
            // btnSpeichern
            // 
            this.btnSpeichern.Location = new System.Drawing.Point(6, 6);
            this.btnSpeichern.Name = "btnSpeichern";
            this.btnSpeichern.Size = new System.Drawing.Size(120, 24);
            this.btnSpeichern.Text = "Speichern";
            this.btnSpeichern.Click += new System.EventHandler(this.btnSpeichern_Click);
            // 
            // gridControlVertraege
            // 
            this.gridControlVertraege.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlVertraege.MainView = this.gridViewVertraege;
            this.gridControlVertraege.Name = "gridControlVertraege";
            // 
            // gridViewVertraege
            // 
            this.gridViewVertraege.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAutoIDNMTeilnehmerTarife,
            this.colparticipantName,
            this.coltarifDescription,
            this.colFromDate,
            this.colToDate,
            this.colExpired,
            this.colQuitByCustomer,
            this.colDateToCancelTheContract});
            this.gridViewVertraege.GridControl = this.gridControlVertraege;
            this.gridViewVertraege.Name = "gridViewVertraege";
            // 
            // colAutoIDNMTeilnehmerTarife
            // 
            this.colAutoIDNMTeilnehmerTarife.Caption = "Vertrag";
            this.colAutoIDNMTeilnehmerTarife.FieldName = "AutoIDNMTeilnehmerTarife";
            this.colAutoIDNMTeilnehmerTarife.OptionsColumn.AllowEdit = false;
            this.colAutoIDNMTeilnehmerTarife.Visible = true;
            this.colAutoIDNMTeilnehmerTarife.VisibleIndex = 0;
            this.colAutoIDNMTeilnehmerTarife.Width = 60;
            // 
            // colparticipantName
            // 
            this.colparticipantName.Caption = "Person";
            this.colparticipantName.FieldName = "participantName";
            this.colparticipantName.OptionsColumn.AllowEdit = false;
            this.colparticipantName.Visible = true;
            this.colparticipantName.VisibleIndex = 1;
            this.colparticipantName.Width = 200;
            // 
            // coltarifDescription
            // 
            this.coltarifDescription.Caption = "Tarif";
            this.coltarifDescription.FieldName = "tarifDescription";
            this.coltarifDescription.OptionsColumn.AllowEdit = false;
            this.coltarifDescription.Visible = true;
            this.coltarifDescription.VisibleIndex = 2;
            this.coltarifDescription.Width = 200;
            // 
            // colFromDate
            // 
            this.colFromDate.Caption = "von";
            this.colFromDate.FieldName = "FromDate";
            this.colFromDate.Visible = true;
            this.colFromDate.VisibleIndex = 3;
            this.colFromDate.Width = 90;
            // 
            // colToDate
            // 
            this.colToDate.Caption = "bis";
            this.colToDate.FieldName = "ToDate";
            this.colToDate.Visible = true;
            this.colToDate.VisibleIndex = 4;
            this.colToDate.Width = 90;
            // 
            // colExpired
            // 
            this.colExpired.Caption = "abgelaufen";
            this.colExpired.FieldName = "Expired";
            this.colExpired.Visible = true;
            this.colExpired.VisibleIndex = 5;
            this.colExpired.Width = 70;
            // 
            // colQuitByCustomer
            // 
            this.colQuitByCustomer.Caption = "gekündigt";
            this.colQuitByCustomer.FieldName = "QuitByCustomer";
            this.colQuitByCustomer.Visible = true;
            this.colQuitByCustomer.VisibleIndex = 6;
            this.colQuitByCustomer.Width = 70;
            // 
            // colDateToCancelTheContract
            // 
            this.colDateToCancelTheContract.Caption = "Kündigung zum";
            this.colDateToCancelTheContract.FieldName = "DateToCancelTheContract";
            this.colDateToCancelTheContract.Visible = true;
            this.colDateToCancelTheContract.VisibleIndex = 7;
            this.colDateToCancelTheContract.Width = 90;
            // 
            // frmVertagsNavigation
            // 
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.gridControlVertraege);
            this.Controls.Add(this.panelControlButtons);
            this.Name = "frmVertagsNavigation";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVertraege)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVertraege)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraEditors.SimpleButton btnSpeichern;
        private DevExpress.XtraGrid.GridControl gridControlVertraege;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewVertraege;
        private DevExpress.XtraGrid.Columns.GridColumn colAutoIDNMTeilnehmerTarife;
        private DevExpress.XtraGrid.Columns.GridColumn colparticipantName;
        private DevExpress.XtraGrid.Columns.GridColumn coltarifDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDate;
        private DevExpress.XtraGrid.Columns.GridColumn colToDate;
        private DevExpress.XtraGrid.Columns.GridColumn colExpired;
        private DevExpress.XtraGrid.Columns.GridColumn colQuitByCustomer;
        private DevExpress.XtraGrid.Columns.GridColumn colDateToCancelTheContract;
    }
}
