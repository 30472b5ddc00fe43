namespace DbCleanupTool
{
    partial class PropertiesDbCleanup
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
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCashDocuments = new System.Windows.Forms.Button();
            this.btnAnmeldungsDocuments = new System.Windows.Forms.Button();
            this.btnRemoveDocIfPDFAvailable = new System.Windows.Forms.Button();
            this.btnAudits = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Left;
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(340, 460);
            this.propertyGrid1.ToolbarVisible = false;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnCashDocuments);
            this.panelButtons.Controls.Add(this.btnAnmeldungsDocuments);
            this.panelButtons.Controls.Add(this.btnRemoveDocIfPDFAvailable);
            this.panelButtons.Controls.Add(this.btnAudits);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(560, 72);
            // 
            // btnCashDocuments
            // 
            this.btnCashDocuments.Name = "btnCashDocuments";
            this.btnCashDocuments.Size = new System.Drawing.Size(270, 28);
            this.btnCashDocuments.Text = "Kassendokumente bereinigen";
            this.btnCashDocuments.Click += new System.EventHandler(this.btnCashDocuments_Click);
            // 
            // btnAnmeldungsDocuments
            // 
            this.btnAnmeldungsDocuments.Name = "btnAnmeldungsDocuments";
            this.btnAnmeldungsDocuments.Size = new System.Drawing.Size(270, 28);
            this.btnAnmeldungsDocuments.Text = "Anmeldungsdokumente bereinigen";
            this.btnAnmeldungsDocuments.Click += new System.EventHandler(this.btnAnmeldungsDocuments_Click);
            // 
            // btnRemoveDocIfPDFAvailable
            // 
            this.btnRemoveDocIfPDFAvailable.Name = "btnRemoveDocIfPDFAvailable";
            this.btnRemoveDocIfPDFAvailable.Size = new System.Drawing.Size(270, 28);
            this.btnRemoveDocIfPDFAvailable.Text = "Dokumente mit PDF entfernen";
            this.btnRemoveDocIfPDFAvailable.Click += new System.EventHandler(this.btnRemoveDocIfPDFAvailable_Click);
            // 
            // btnAudits
            // 
            this.btnAudits.Name = "btnAudits";
            this.btnAudits.Size = new System.Drawing.Size(270, 28);
            this.btnAudits.Text = "Audits bereinigen";
            this.btnAudits.Click += new System.EventHandler(this.btnAudits_Click);
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.WordWrap = false;
            // 
            // PropertiesDbCleanup
            // 
            this.ClientSize = new System.Drawing.Size(900, 460);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.propertyGrid1);
            this.Name = "PropertiesDbCleanup";
            this.Text = "DbCleanupTool";
            this.Load += new System.EventHandler(this.PropertiesDbCleanup_Load);
            this.Shown += new System.EventHandler(this.PropertiesDbCleanup_Shown);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Button btnCashDocuments;
        private System.Windows.Forms.Button btnAnmeldungsDocuments;
        private System.Windows.Forms.Button btnRemoveDocIfPDFAvailable;
        private System.Windows.Forms.Button btnAudits;
        private System.Windows.Forms.TextBox txtLog;
    }
}
