namespace MITETOR
{
    partial class propertyKO
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnSpeichern = new DevExpress.XtraEditors.SimpleButton();
            this.propertyGridEinstellungen = new System.Windows.Forms.PropertyGrid();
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
            // propertyGridEinstellungen
            // 
            this.propertyGridEinstellungen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridEinstellungen.Name = "propertyGridEinstellungen";
            // 
            // propertyKO
            // 
            this.Controls.Add(this.propertyGridEinstellungen);
            this.Controls.Add(this.panelControlButtons);
            this.Name = "propertyKO";
            this.Size = new System.Drawing.Size(900, 500);
            this.panelControlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraEditors.SimpleButton btnSpeichern;
        private System.Windows.Forms.PropertyGrid propertyGridEinstellungen;
    }
}
