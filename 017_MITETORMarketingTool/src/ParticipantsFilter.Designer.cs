namespace MITETOR.MarketingTool {
    partial class ParticipantsFilter {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            checkedListBoxControlRoles = new DevExpress.XtraEditors.CheckedListBoxControl();
            checkedListBoxControlAdditionalInformation = new DevExpress.XtraEditors.CheckedListBoxControl();
            checkedListBoxControlRelations = new DevExpress.XtraEditors.CheckedListBoxControl();
            checkedListBoxControlNewsletter = new DevExpress.XtraEditors.CheckedListBoxControl();
            checkedListBoxControlKontaktarten = new DevExpress.XtraEditors.CheckedListBoxControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            layoutControlGroupRoles = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemRoles = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupAdditionalInformation = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemAdditionalInformation = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupRelations = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemRelations = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupNewsletter = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemNewsletter = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupKontaktarten = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemKontaktarten = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlRoles).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlAdditionalInformation).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlRelations).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlNewsletter).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlKontaktarten).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabbedControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupRoles).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemRoles).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupAdditionalInformation).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAdditionalInformation).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupRelations).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemRelations).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupNewsletter).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemNewsletter).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupKontaktarten).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemKontaktarten).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(checkedListBoxControlRoles);
            layoutControl1.Controls.Add(checkedListBoxControlAdditionalInformation);
            layoutControl1.Controls.Add(checkedListBoxControlRelations);
            layoutControl1.Controls.Add(checkedListBoxControlNewsletter);
            layoutControl1.Controls.Add(checkedListBoxControlKontaktarten);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(722, 456);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // checkedListBoxControlRoles
            // 
            checkedListBoxControlRoles.CheckOnClick = true;
            checkedListBoxControlRoles.Location = new System.Drawing.Point(24, 46);
            checkedListBoxControlRoles.Name = "checkedListBoxControlRoles";
            checkedListBoxControlRoles.Size = new System.Drawing.Size(674, 386);
            checkedListBoxControlRoles.StyleController = layoutControl1;
            checkedListBoxControlRoles.TabIndex = 4;
            // 
            // checkedListBoxControlAdditionalInformation
            // 
            checkedListBoxControlAdditionalInformation.CheckOnClick = true;
            checkedListBoxControlAdditionalInformation.Location = new System.Drawing.Point(24, 46);
            checkedListBoxControlAdditionalInformation.Name = "checkedListBoxControlAdditionalInformation";
            checkedListBoxControlAdditionalInformation.Size = new System.Drawing.Size(674, 386);
            checkedListBoxControlAdditionalInformation.StyleController = layoutControl1;
            checkedListBoxControlAdditionalInformation.TabIndex = 5;
            // 
            // checkedListBoxControlRelations
            // 
            checkedListBoxControlRelations.CheckOnClick = true;
            checkedListBoxControlRelations.Location = new System.Drawing.Point(24, 46);
            checkedListBoxControlRelations.Name = "checkedListBoxControlRelations";
            checkedListBoxControlRelations.Size = new System.Drawing.Size(674, 386);
            checkedListBoxControlRelations.StyleController = layoutControl1;
            checkedListBoxControlRelations.TabIndex = 6;
            // 
            // checkedListBoxControlNewsletter
            // 
            checkedListBoxControlNewsletter.CheckOnClick = true;
            checkedListBoxControlNewsletter.Location = new System.Drawing.Point(24, 46);
            checkedListBoxControlNewsletter.Name = "checkedListBoxControlNewsletter";
            checkedListBoxControlNewsletter.Size = new System.Drawing.Size(674, 386);
            checkedListBoxControlNewsletter.StyleController = layoutControl1;
            checkedListBoxControlNewsletter.TabIndex = 7;
            // 
            // checkedListBoxControlKontaktarten
            // 
            checkedListBoxControlKontaktarten.CheckOnClick = true;
            checkedListBoxControlKontaktarten.Location = new System.Drawing.Point(24, 46);
            checkedListBoxControlKontaktarten.Name = "checkedListBoxControlKontaktarten";
            checkedListBoxControlKontaktarten.Size = new System.Drawing.Size(674, 386);
            checkedListBoxControlKontaktarten.StyleController = layoutControl1;
            checkedListBoxControlKontaktarten.TabIndex = 8;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { tabbedControlGroup1 });
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new System.Drawing.Size(722, 456);
            layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            tabbedControlGroup1.Name = "tabbedControlGroup1";
            tabbedControlGroup1.SelectedTabPage = layoutControlGroupRoles;
            tabbedControlGroup1.Size = new System.Drawing.Size(702, 436);
            tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlGroupRoles, layoutControlGroupAdditionalInformation, layoutControlGroupRelations, layoutControlGroupNewsletter, layoutControlGroupKontaktarten });
            // 
            // layoutControlGroupRoles
            // 
            layoutControlGroupRoles.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItemRoles });
            layoutControlGroupRoles.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupRoles.Name = "layoutControlGroupRoles";
            layoutControlGroupRoles.Size = new System.Drawing.Size(678, 390);
            layoutControlGroupRoles.Text = "Rollen";
            // 
            // layoutControlItemRoles
            // 
            layoutControlItemRoles.Control = checkedListBoxControlRoles;
            layoutControlItemRoles.Location = new System.Drawing.Point(0, 0);
            layoutControlItemRoles.Name = "layoutControlItemRoles";
            layoutControlItemRoles.Size = new System.Drawing.Size(678, 390);
            layoutControlItemRoles.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemRoles.TextVisible = false;
            // 
            // layoutControlGroupAdditionalInformation
            // 
            layoutControlGroupAdditionalInformation.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItemAdditionalInformation });
            layoutControlGroupAdditionalInformation.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupAdditionalInformation.Name = "layoutControlGroupAdditionalInformation";
            layoutControlGroupAdditionalInformation.Size = new System.Drawing.Size(678, 390);
            layoutControlGroupAdditionalInformation.Text = "Zusätzliche Charakteristika";
            // 
            // layoutControlItemAdditionalInformation
            // 
            layoutControlItemAdditionalInformation.Control = checkedListBoxControlAdditionalInformation;
            layoutControlItemAdditionalInformation.Location = new System.Drawing.Point(0, 0);
            layoutControlItemAdditionalInformation.Name = "layoutControlItemAdditionalInformation";
            layoutControlItemAdditionalInformation.Size = new System.Drawing.Size(678, 390);
            layoutControlItemAdditionalInformation.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemAdditionalInformation.TextVisible = false;
            // 
            // layoutControlGroupRelations
            // 
            layoutControlGroupRelations.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItemRelations });
            layoutControlGroupRelations.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupRelations.Name = "layoutControlGroupRelations";
            layoutControlGroupRelations.Size = new System.Drawing.Size(678, 390);
            layoutControlGroupRelations.Text = "Beziehungen";
            // 
            // layoutControlItemRelations
            // 
            layoutControlItemRelations.Control = checkedListBoxControlRelations;
            layoutControlItemRelations.Location = new System.Drawing.Point(0, 0);
            layoutControlItemRelations.Name = "layoutControlItemRelations";
            layoutControlItemRelations.Size = new System.Drawing.Size(678, 390);
            layoutControlItemRelations.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemRelations.TextVisible = false;
            // 
            // layoutControlGroupNewsletter
            // 
            layoutControlGroupNewsletter.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItemNewsletter });
            layoutControlGroupNewsletter.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupNewsletter.Name = "layoutControlGroupNewsletter";
            layoutControlGroupNewsletter.Size = new System.Drawing.Size(678, 390);
            layoutControlGroupNewsletter.Text = "Newsletter";
            // 
            // layoutControlItemNewsletter
            // 
            layoutControlItemNewsletter.Control = checkedListBoxControlNewsletter;
            layoutControlItemNewsletter.Location = new System.Drawing.Point(0, 0);
            layoutControlItemNewsletter.Name = "layoutControlItemNewsletter";
            layoutControlItemNewsletter.Size = new System.Drawing.Size(678, 390);
            layoutControlItemNewsletter.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemNewsletter.TextVisible = false;
            // 
            // layoutControlGroupKontaktarten
            // 
            layoutControlGroupKontaktarten.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItemKontaktarten });
            layoutControlGroupKontaktarten.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupKontaktarten.Name = "layoutControlGroupKontaktarten";
            layoutControlGroupKontaktarten.Size = new System.Drawing.Size(678, 390);
            layoutControlGroupKontaktarten.Text = "Kontaktarten";
            // 
            // layoutControlItemKontaktarten
            // 
            layoutControlItemKontaktarten.Control = checkedListBoxControlKontaktarten;
            layoutControlItemKontaktarten.Location = new System.Drawing.Point(0, 0);
            layoutControlItemKontaktarten.Name = "layoutControlItemKontaktarten";
            layoutControlItemKontaktarten.Size = new System.Drawing.Size(678, 390);
            layoutControlItemKontaktarten.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemKontaktarten.TextVisible = false;
            // 
            // ParticipantsFilter
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(layoutControl1);
            Name = "ParticipantsFilter";
            Size = new System.Drawing.Size(722, 456);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlRoles).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlAdditionalInformation).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlRelations).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlNewsletter).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlKontaktarten).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabbedControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupRoles).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemRoles).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupAdditionalInformation).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAdditionalInformation).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupRelations).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemRelations).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupNewsletter).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemNewsletter).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupKontaktarten).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemKontaktarten).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlRoles;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoles;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRoles;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlAdditionalInformation;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAdditionalInformation;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdditionalInformation;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlRelations;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRelations;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRelations;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlNewsletter;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupNewsletter;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNewsletter;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlKontaktarten;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupKontaktarten;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontaktarten;
    }
}
