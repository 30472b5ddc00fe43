namespace MITETOR
{
    partial class frmUserKonten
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
            this.btnPasswort = new DevExpress.XtraEditors.SimpleButton();
            this.textEditPasswort = new DevExpress.XtraEditors.TextEdit();
            this.propertyGridRechte = new System.Windows.Forms.PropertyGrid();
            this.gridControlBenutzer = new DevExpress.XtraGrid.GridControl();
            this.gridViewBenutzer = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colid_user = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLoginname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colisP3User = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colisUserEditor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colisKursleiter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSkinName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBenutzer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBenutzer)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.btnPasswort);
            this.panelControlButtons.Controls.Add(this.btnSpeichern);
            this.panelControlButtons.Controls.Add(this.btnLoeschen);
            this.panelControlButtons.Controls.Add(this.btnNeu);
            this.panelControlButtons.Controls.Add(this.textEditPasswort);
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
            // btnPasswort
            // 
            this.btnPasswort.Location = new System.Drawing.Point(384, 6);
            this.btnPasswort.Name = "btnPasswort";
            this.btnPasswort.Size = new System.Drawing.Size(120, 24);
            this.btnPasswort.Text = "Passwort setzen";
            this.btnPasswort.Click += new System.EventHandler(this.btnPasswort_Click);
            // 
            // textEditPasswort
            // 
            this.textEditPasswort.Location = new System.Drawing.Point(510, 7);
            this.textEditPasswort.Name = "textEditPasswort";
            this.textEditPasswort.Size = new System.Drawing.Size(160, 22);
            // 
            // propertyGridRechte
            // 
            this.propertyGridRechte.Dock = System.Windows.Forms.DockStyle.Right;
            this.propertyGridRechte.Name = "propertyGridRechte";
            this.propertyGridRechte.Size = new System.Drawing.Size(340, 464);
            this.propertyGridRechte.ToolbarVisible = false;
            // 
            // gridControlBenutzer
            // 
            this.gridControlBenutzer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlBenutzer.MainView = this.gridViewBenutzer;
            this.gridControlBenutzer.Name = "gridControlBenutzer";
            // 
            // gridViewBenutzer
            // 
            this.gridViewBenutzer.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colid_user,
            this.colLoginname,
            this.colisP3User,
            this.colisUserEditor,
            this.colisKursleiter,
            this.colSkinName});
            this.gridViewBenutzer.GridControl = this.gridControlBenutzer;
            this.gridViewBenutzer.Name = "gridViewBenutzer";
            this.gridViewBenutzer.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewBenutzer_FocusedRowChanged);
            // 
            // colid_user
            // 
            this.colid_user.Caption = "ID";
            this.colid_user.FieldName = "id_user";
            this.colid_user.OptionsColumn.AllowEdit = false;
            this.colid_user.Visible = true;
            this.colid_user.VisibleIndex = 0;
            this.colid_user.Width = 50;
            // 
            // colLoginname
            // 
            this.colLoginname.Caption = "Login Name";
            this.colLoginname.FieldName = "Loginname";
            this.colLoginname.Visible = true;
            this.colLoginname.VisibleIndex = 1;
            this.colLoginname.Width = 160;
            // 
            // colisP3User
            // 
            this.colisP3User.Caption = "P3 User";
            this.colisP3User.FieldName = "isP3User";
            this.colisP3User.Visible = true;
            this.colisP3User.VisibleIndex = 2;
            this.colisP3User.Width = 70;
            // 
            // colisUserEditor
            // 
            this.colisUserEditor.Caption = "Admin";
            this.colisUserEditor.FieldName = "isUserEditor";
            this.colisUserEditor.Visible = true;
            this.colisUserEditor.VisibleIndex = 3;
            this.colisUserEditor.Width = 70;
            // 
            // colisKursleiter
            // 
            this.colisKursleiter.Caption = "Kursleiter";
            this.colisKursleiter.FieldName = "isKursleiter";
            this.colisKursleiter.Visible = true;
            this.colisKursleiter.VisibleIndex = 4;
            this.colisKursleiter.Width = 70;
            // 
            // colSkinName
            // 
            this.colSkinName.Caption = "Skin";
            this.colSkinName.FieldName = "SkinName";
            this.colSkinName.OptionsColumn.AllowEdit = false;
            this.colSkinName.Visible = true;
            this.colSkinName.VisibleIndex = 5;
            this.colSkinName.Width = 120;
            // 
            // frmUserKonten
            // 
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.gridControlBenutzer);
            this.Controls.Add(this.propertyGridRechte);
            this.Controls.Add(this.panelControlButtons);
            this.Name = "frmUserKonten";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBenutzer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBenutzer)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraEditors.SimpleButton btnNeu;
        private DevExpress.XtraEditors.SimpleButton btnLoeschen;
        private DevExpress.XtraEditors.SimpleButton btnSpeichern;
        private DevExpress.XtraEditors.SimpleButton btnPasswort;
        private DevExpress.XtraEditors.TextEdit textEditPasswort;
        private System.Windows.Forms.PropertyGrid propertyGridRechte;
        private DevExpress.XtraGrid.GridControl gridControlBenutzer;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewBenutzer;
        private DevExpress.XtraGrid.Columns.GridColumn colid_user;
        private DevExpress.XtraGrid.Columns.GridColumn colLoginname;
        private DevExpress.XtraGrid.Columns.GridColumn colisP3User;
        private DevExpress.XtraGrid.Columns.GridColumn colisUserEditor;
        private DevExpress.XtraGrid.Columns.GridColumn colisKursleiter;
        private DevExpress.XtraGrid.Columns.GridColumn colSkinName;
    }
}
