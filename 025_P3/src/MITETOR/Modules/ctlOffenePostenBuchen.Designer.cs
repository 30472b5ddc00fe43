namespace MITETOR.Modules
{
    partial class ctlOffenePostenBuchen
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
            this.btnZahlungBuchen = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlBezahltAm = new DevExpress.XtraEditors.LabelControl();
            this.dateEditBezahltAm = new DevExpress.XtraEditors.DateEdit();
            this.gridControlOffenePosten = new DevExpress.XtraGrid.GridControl();
            this.gridViewOffenePosten = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAutoIDCashTermin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colparticipantName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colinvoiceReceiver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAusfuehrungstermin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCashBetrag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuchungsvermerk1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuchungsvermerk2 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlOffenePosten)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOffenePosten)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.btnZahlungBuchen);
            this.panelControlButtons.Controls.Add(this.dateEditBezahltAm);
            this.panelControlButtons.Controls.Add(this.labelControlBezahltAm);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(900, 36);
            // 
            // btnZahlungBuchen
            // 
            this.btnZahlungBuchen.Location = new System.Drawing.Point(6, 6);
            this.btnZahlungBuchen.Name = "btnZahlungBuchen";
            this.btnZahlungBuchen.Size = new System.Drawing.Size(120, 24);
            this.btnZahlungBuchen.Text = "Zahlung buchen";
            this.btnZahlungBuchen.Click += new System.EventHandler(this.btnZahlungBuchen_Click);
            // 
            // labelControlBezahltAm
            // 
            this.labelControlBezahltAm.Location = new System.Drawing.Point(140, 10);
            this.labelControlBezahltAm.Name = "labelControlBezahltAm";
            this.labelControlBezahltAm.Size = new System.Drawing.Size(70, 16);
            this.labelControlBezahltAm.Text = "bezahlt am";
            // 
            // dateEditBezahltAm
            // 
            this.dateEditBezahltAm.Location = new System.Drawing.Point(214, 7);
            this.dateEditBezahltAm.Name = "dateEditBezahltAm";
            this.dateEditBezahltAm.Size = new System.Drawing.Size(120, 22);
            // 
            // gridControlOffenePosten
            // 
            this.gridControlOffenePosten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlOffenePosten.MainView = this.gridViewOffenePosten;
            this.gridControlOffenePosten.Name = "gridControlOffenePosten";
            // 
            // gridViewOffenePosten
            // 
            this.gridViewOffenePosten.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAutoIDCashTermin,
            this.colparticipantName,
            this.colinvoiceReceiver,
            this.colAusfuehrungstermin,
            this.colCashBetrag,
            this.colBuchungsvermerk1,
            this.colBuchungsvermerk2});
            this.gridViewOffenePosten.GridControl = this.gridControlOffenePosten;
            this.gridViewOffenePosten.Name = "gridViewOffenePosten";
            this.gridViewOffenePosten.OptionsSelection.MultiSelect = true;
            // 
            // colAutoIDCashTermin
            // 
            this.colAutoIDCashTermin.Caption = "Nr.";
            this.colAutoIDCashTermin.FieldName = "AutoIDCashTermin";
            this.colAutoIDCashTermin.OptionsColumn.AllowEdit = false;
            this.colAutoIDCashTermin.Visible = true;
            this.colAutoIDCashTermin.VisibleIndex = 0;
            this.colAutoIDCashTermin.Width = 60;
            // 
            // colparticipantName
            // 
            this.colparticipantName.Caption = "Teilnehmer";
            this.colparticipantName.FieldName = "participantName";
            this.colparticipantName.OptionsColumn.AllowEdit = false;
            this.colparticipantName.Visible = true;
            this.colparticipantName.VisibleIndex = 1;
            this.colparticipantName.Width = 180;
            // 
            // colinvoiceReceiver
            // 
            this.colinvoiceReceiver.Caption = "Rechnungsempfänger";
            this.colinvoiceReceiver.FieldName = "invoiceReceiver";
            this.colinvoiceReceiver.OptionsColumn.AllowEdit = false;
            this.colinvoiceReceiver.Visible = true;
            this.colinvoiceReceiver.VisibleIndex = 2;
            this.colinvoiceReceiver.Width = 180;
            // 
            // colAusfuehrungstermin
            // 
            this.colAusfuehrungstermin.Caption = "fällig am";
            this.colAusfuehrungstermin.FieldName = "Ausfuehrungstermin";
            this.colAusfuehrungstermin.OptionsColumn.AllowEdit = false;
            this.colAusfuehrungstermin.Visible = true;
            this.colAusfuehrungstermin.VisibleIndex = 3;
            this.colAusfuehrungstermin.Width = 90;
            // 
            // colCashBetrag
            // 
            this.colCashBetrag.Caption = "Betrag";
            this.colCashBetrag.FieldName = "CashBetrag";
            this.colCashBetrag.OptionsColumn.AllowEdit = false;
            this.colCashBetrag.Visible = true;
            this.colCashBetrag.VisibleIndex = 4;
            this.colCashBetrag.Width = 90;
            // 
            // colBuchungsvermerk1
            // 
            this.colBuchungsvermerk1.Caption = "Buchungsvermerk";
            this.colBuchungsvermerk1.FieldName = "Buchungsvermerk1";
            this.colBuchungsvermerk1.OptionsColumn.AllowEdit = false;
            this.colBuchungsvermerk1.Visible = true;
            this.colBuchungsvermerk1.VisibleIndex = 5;
            this.colBuchungsvermerk1.Width = 160;
            // 
            // colBuchungsvermerk2
            // 
            this.colBuchungsvermerk2.Caption = "Buchungsvermerk 2";
            this.colBuchungsvermerk2.FieldName = "Buchungsvermerk2";
            this.colBuchungsvermerk2.OptionsColumn.AllowEdit = false;
            this.colBuchungsvermerk2.Visible = true;
            this.colBuchungsvermerk2.VisibleIndex = 6;
            this.colBuchungsvermerk2.Width = 160;
            // 
            // ctlOffenePostenBuchen
            // 
            this.Size = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.gridControlOffenePosten);
            this.Controls.Add(this.panelControlButtons);
            this.Name = "ctlOffenePostenBuchen";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlOffenePosten)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOffenePosten)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraEditors.SimpleButton btnZahlungBuchen;
        private DevExpress.XtraEditors.LabelControl labelControlBezahltAm;
        private DevExpress.XtraEditors.DateEdit dateEditBezahltAm;
        private DevExpress.XtraGrid.GridControl gridControlOffenePosten;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewOffenePosten;
        private DevExpress.XtraGrid.Columns.GridColumn colAutoIDCashTermin;
        private DevExpress.XtraGrid.Columns.GridColumn colparticipantName;
        private DevExpress.XtraGrid.Columns.GridColumn colinvoiceReceiver;
        private DevExpress.XtraGrid.Columns.GridColumn colAusfuehrungstermin;
        private DevExpress.XtraGrid.Columns.GridColumn colCashBetrag;
        private DevExpress.XtraGrid.Columns.GridColumn colBuchungsvermerk1;
        private DevExpress.XtraGrid.Columns.GridColumn colBuchungsvermerk2;
    }
}
