namespace MITETOR.userControls
{
    partial class DSLegacyWrapper
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnNeu = new DevExpress.XtraEditors.SimpleButton();
            this.btnLoeschen = new DevExpress.XtraEditors.SimpleButton();
            this.btnSpeichern = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditTabelle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gridControlTabelle = new DevExpress.XtraGrid.GridControl();
            this.gridViewTabelle = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTabelle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTabelle)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.btnSpeichern);
            this.panelControlButtons.Controls.Add(this.btnLoeschen);
            this.panelControlButtons.Controls.Add(this.btnNeu);
            this.panelControlButtons.Controls.Add(this.comboBoxEditTabelle);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(900, 36);
            // 
            // btnNeu
            // 
            this.btnNeu.Location = new System.Drawing.Point(6, 6);
            this.btnNeu.Name = "btnNeu";
            this.btnNeu.Size = new System.Drawing.Size(120, 24);
            this.btnNeu.Text = "Neu";
            this.btnNeu.Click += new System.EventHandler(this.btnNeu_Click);
            // 
            // btnLoeschen
            // 
            this.btnLoeschen.Location = new System.Drawing.Point(132, 6);
            this.btnLoeschen.Name = "btnLoeschen";
            this.btnLoeschen.Size = new System.Drawing.Size(120, 24);
            this.btnLoeschen.Text = "Löschen";
            this.btnLoeschen.Click += new System.EventHandler(this.btnLoeschen_Click);
            // 
            // btnSpeichern
            // 
            this.btnSpeichern.Location = new System.Drawing.Point(258, 6);
            this.btnSpeichern.Name = "btnSpeichern";
            this.btnSpeichern.Size = new System.Drawing.Size(120, 24);
            this.btnSpeichern.Text = "Speichern";
            this.btnSpeichern.Click += new System.EventHandler(this.btnSpeichern_Click);
            // 
            // comboBoxEditTabelle
            // 
            this.comboBoxEditTabelle.Location = new System.Drawing.Point(384, 7);
            this.comboBoxEditTabelle.Name = "comboBoxEditTabelle";
            this.comboBoxEditTabelle.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditTabelle.Size = new System.Drawing.Size(220, 22);
            this.comboBoxEditTabelle.EditValueChanged += new System.EventHandler(this.comboBoxEditTabelle_EditValueChanged);
            // 
            // gridControlTabelle
            // 
            this.gridControlTabelle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlTabelle.MainView = this.gridViewTabelle;
            this.gridControlTabelle.Name = "gridControlTabelle";
            // 
            // gridViewTabelle
            // 
            this.gridViewTabelle.GridControl = this.gridControlTabelle;
            this.gridViewTabelle.Name = "gridViewTabelle";
            // 
            // DSLegacyWrapper
            // 
            this.Size = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.gridControlTabelle);
            this.Controls.Add(this.panelControlButtons);
            this.Name = "DSLegacyWrapper";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTabelle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTabelle)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraEditors.SimpleButton btnNeu;
        private DevExpress.XtraEditors.SimpleButton btnLoeschen;
        private DevExpress.XtraEditors.SimpleButton btnSpeichern;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditTabelle;
        private DevExpress.XtraGrid.GridControl gridControlTabelle;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTabelle;
    }
}
