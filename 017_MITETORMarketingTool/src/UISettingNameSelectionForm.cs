/*
 * A DevExpress dialog that asks for the name under which UI settings are saved and whether that
 * setting is the default. When an existing setting is being edited, it also asks whether to rename
 * that setting or save a copy. The constructor stores the initial name and the known names, sets
 * up the rename checkbox, then fills the inputs. Every edit of the name or the checkbox reruns
 * UpdateInfosControls, which picks an icon and message for the info label and enables or disables
 * OK through ShowInfo. After the dialog closes, the caller reads SettingName, IsDefaultView,
 * SettingNameToOverwrite and CreateNewSetting.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils.Svg;

using MITETOR.MarketingTool.Properties;

using K3Daten;

#endregion

namespace MITETOR.MarketingTool
{
    public class UISettingNameSelectionForm : DevExpress.XtraEditors.XtraForm
    {
        #region Constructors

        /// <summary>
        /// Leaves the fields at their defaults, so _hasInitialSettingName is false and the checkbox
        /// keeps its designer setup. The info label is not refreshed until the name text first
        /// changes.
        /// </summary>
        public UISettingNameSelectionForm()
        {
            this.InitializeComponent();
            this.LocalizeNow();
        }

        public UISettingNameSelectionForm(
            string initialNameOfEditedSetting,
            bool currentIsDefaultSetting,
            IEnumerable<string>? existingNames)
        {
            // Both fields must be set before SettingName is assigned below, because changing the
            // text raises TextChanged, and its handler runs UpdateInfosControls, which reads them.
            this._existingNames = existingNames;
            this._initialNameOfEditedSetting = initialNameOfEditedSetting;

            this.InitializeComponent();
            this.LocalizeNow();

            // A whitespace-only name counts as no initial name, so the dialog then behaves as a
            // plain "save as new".
            this._hasInitialSettingName = !string.IsNullOrWhiteSpace(this._initialNameOfEditedSetting);

            this._checkEditRenameDontCreateCopy.Enabled = this._hasInitialSettingName;
            // With no initial name the checkbox is hidden, disabled and grayed. AllowGrayed must
            // be true before Indeterminate can be set. Indeterminate is neither Checked nor
            // Unchecked, so SettingNameToOverwrite yields null and the rename/copy test in
            // UpdateInfosControls is false.
            if (!this._hasInitialSettingName)
            {
                this._checkEditRenameDontCreateCopy.Properties.AllowGrayed = true;
                this._checkEditRenameDontCreateCopy.CheckState             = CheckState.Indeterminate;
                this._checkEditRenameDontCreateCopy.Enabled                = false;
                this._checkEditRenameDontCreateCopy.Properties.Caption     = "Kopie erzeugen...";
                this._checkEditRenameDontCreateCopy.Visible                = false;
            }
            else
            {
                // With an initial name the box starts Checked, so the default action is to rename.
                // Changing CheckState may already raise CheckedChanged while the text box is still
                // empty; the later calls settle the label.
                this._checkEditRenameDontCreateCopy.Visible             = true;
                this._checkEditRenameDontCreateCopy.Properties.AllowGrayed = false;
                this._checkEditRenameDontCreateCopy.Enabled             = true;
                this._checkEditRenameDontCreateCopy.CheckState          = CheckState.Checked;
                this._checkEditRenameDontCreateCopy.Properties.Caption  = "'" + this._initialNameOfEditedSetting + "' umbenennen, keine Kopie erzeugen...";
            }

            // Assigning the text fires UpdateInfosControls only if the text actually changes. The
            // explicit call below covers the case where it doesn't, such as an empty initial name.
            this.SettingName = initialNameOfEditedSetting;
            this.IsDefaultView = currentIsDefaultSetting;

            this.UpdateInfosControls();
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Reads the text box directly and does not trim it, so surrounding spaces reach the caller
        /// unchanged.
        /// </summary>
        public string? SettingName
        {
            get => this._textEditSettingName.Text;
            set => this._textEditSettingName.Text = value;
        }

        public bool IsDefaultView
        {
            get => this._checkEditIsDefaultView.Checked;
            set => this._checkEditIsDefaultView.Checked = value;
        }

        /// <summary>
        /// For example, editing "A" with the box checked yields "A", and the caller may overwrite
        /// that entry. With the box unchecked, or with no initial name, it yields null.
        /// </summary>
        public string? SettingNameToOverwrite =>
            this._hasInitialSettingName && this._checkEditRenameDontCreateCopy.CheckState == CheckState.Checked ?
                this._initialNameOfEditedSetting :
                null;

        /// <summary>
        /// This is true when there is no initial name, or when the rename box is unchecked.
        /// </summary>
        public bool CreateNewSetting =>
            !this._hasInitialSettingName ||
            this._hasInitialSettingName && this._checkEditRenameDontCreateCopy.CheckState == CheckState.Unchecked;

        #endregion

        #region

        /// <summary>
        /// Chooses the message, icon and OK state from three inputs: the typed name, whether an
        /// initial name exists, and the rename/copy box. OK is disabled only for an empty name, or
        /// for a copy that keeps the original name. Overwriting an existing name is warned about
        /// but still allowed.
        /// </summary>
        private void UpdateInfosControls()
        {
            string settingName                          = this._textEditSettingName.Text;
            // True only in copy mode, meaning an initial name exists and the box is Unchecked. The
            // grayed state used without an initial name gives false.
            bool   renameOperationIsCopyOnlyOperationAn = this._hasInitialSettingName && this._checkEditRenameDontCreateCopy.CheckState == CheckState.Unchecked;

            if (string.IsNullOrWhiteSpace(settingName))
            {
                this.ShowInfo(Resources.crit_warning, "Das Setting muss benannt werden.", false);
            }
            else if (this._hasInitialSettingName)
            {
                // The comparison ignores case, so editing "Standard" and typing "standard" counts
                // as the same name. A copy under that name is refused, while a rename is accepted.
                if (string.Equals(this._initialNameOfEditedSetting, settingName, StringComparison.OrdinalIgnoreCase))
                {
                    if (renameOperationIsCopyOnlyOperationAn)
                    {
                        this.ShowInfo(Resources.crit_warning,
                                "Um Setting '" + this._initialNameOfEditedSetting + "' zu kopieren, muss ein neuer Name eingegeben werden.",
                                false);
                    }
                    else
                    {
                        this.ShowInfo(Resources.info,
                                "Setting '" + this._initialNameOfEditedSetting +
                                "' wird zu '" +
                                settingName +
                                "' umbenannt.\nund die Daten aktualisiert werden.",
                                true);
                    }
                }
                else
                {
                    // If _existingNames is null, the "== true" test fails and the name is treated
                    // as free.
                    if (this._existingNames?.Contains(settingName, StringComparer.OrdinalIgnoreCase) == true)
                    {
                        // A copy onto a taken name shows the critical icon but keeps OK enabled,
                        // so the user can confirm the overwrite.
                        if (renameOperationIsCopyOnlyOperationAn)
                        {
                            this.ShowInfo(Resources.crit_warning,
                                    "Aktuelle Settings werden als '" +
                                    settingName +
                                    "' gespeichert werden.\nDas vorhandene, gleichnamige Setting wird überschrieben werden.",
                                    true);
                        }
                        else
                        {
                            this.ShowInfo(Resources.info,
                                    "Setting '" + this._initialNameOfEditedSetting +
                                    "' wird zu '" +
                                    settingName +
                                    "' umbenannt.\nund die Daten aktualisiert werden.\nDas vorhandene, gleichnamige Setting wird überschrieben werden.",
                                    true);
                        }
                    }
                    else
                    {
                        if (renameOperationIsCopyOnlyOperationAn)
                        {
                            this.ShowInfo(Resources.info,
                                    "Aktuelle Settings werden als '" + settingName + "' gespeichert werden.",
                                    true);
                        }
                        else
                        {
                            // A rename to a free name uses the mild warning icon rather than the
                            // plain info icon.
                            this.ShowInfo(Resources.mild_warning,
                                    "Setting '" + this._initialNameOfEditedSetting +
                                    "' wird zu '" +
                                    settingName +
                                    "' umbenannt.\nund die Daten aktualisiert werden.",
                                    true);
                        }
                    }
                }
            }
            else
            {
                // This is the new-setting path with no initial name; only a clash with an existing
                // name changes the message.
                if (this._existingNames?.Contains(settingName, StringComparer.OrdinalIgnoreCase) == true)
                {
                    this.ShowInfo(Resources.crit_warning,
                            "Aktuelle Settings werden als '" +
                            settingName +
                            "' gespeichert werden.\nDas vorhandene, gleichnamige Setting wird überschrieben werden.",
                            true);
                }
                else
                {
                    this.ShowInfo(Resources.info, "Aktuelle Settings werden als '" + settingName + "' gespeichert werden.", true);
                }
            }
        }

        #endregion

        #region EVENT-HANDLER

        /// <summary>
        /// Each keystroke re-evaluates the label and OK button so they always match the current
        /// name.
        /// </summary>
        private void _textEditSettingName_TextChanged(object sender, EventArgs e)
        {
            this.UpdateInfosControls();
        }

        /// <summary>
        /// Toggling between rename and copy can change whether OK is allowed, as in the same-name
        /// case, so the checks must run again.
        /// </summary>
        private void checkEditRenameDontCreateCopy_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateInfosControls();
        }

        #endregion

        /// <summary>
        ///     Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, Wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container when it exists; the controls on the form
            // go through base.Dispose.
            if (disposing && (this.components != null)) this.components.Dispose();

            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        ///     Erforderliche Methode für die Designerunterstützung.
        ///     Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1                    = new DevExpress.XtraLayout.LayoutControl();
            this._checkEditRenameDontCreateCopy    = new DevExpress.XtraEditors.CheckEdit();
            this._labelOveriteInfo                 = new DevExpress.XtraEditors.LabelControl();
            this._simpleButtonCancel               = new DevExpress.XtraEditors.SimpleButton();
            this._simpleButtonOK                   = new DevExpress.XtraEditors.SimpleButton();
            this._checkEditIsDefaultView           = new DevExpress.XtraEditors.CheckEdit();
            this._textEditSettingName              = new DevExpress.XtraEditors.TextEdit();
            this.Root                              = new DevExpress.XtraLayout.LayoutControlGroup();
            this._lciTextEditSettingName           = new DevExpress.XtraLayout.LayoutControlItem();
            this._lciCheckEditIsDefaultView        = new DevExpress.XtraLayout.LayoutControlItem();
            this._lciSimpleButtonOK                = new DevExpress.XtraLayout.LayoutControlItem();
            this._lciSimpleButtonCancel            = new DevExpress.XtraLayout.LayoutControlItem();
            this._lciLabelOverwriteInfo            = new DevExpress.XtraLayout.LayoutControlItem();
            this._lciCheckEditRenameDontCreateCopy = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkEditRenameDontCreateCopy    .Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkEditIsDefaultView           .Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textEditSettingName              .Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root                              )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lciTextEditSettingName           )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lciCheckEditIsDefaultView        )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lciSimpleButtonOK                )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lciSimpleButtonCancel            )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lciLabelOverwriteInfo            )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lciCheckEditRenameDontCreateCopy)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this._checkEditRenameDontCreateCopy);
            this.layoutControl1.Controls.Add(this._labelOveriteInfo);
            this.layoutControl1.Controls.Add(this._simpleButtonCancel);
            this.layoutControl1.Controls.Add(this._simpleButtonOK);
            this.layoutControl1.Controls.Add(this._checkEditIsDefaultView);
            this.layoutControl1.Controls.Add(this._textEditSettingName);
            this.layoutControl1.Dock        = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location    = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name        = "layoutControl1";
            this.layoutControl1.Root        = this.Root;
            this.layoutControl1.Size        = new System.Drawing.Size(474, 151);
            this.layoutControl1.TabIndex    = 0;
            this.layoutControl1.Text        = "layoutControl1";
            // 
            // _checkEditRenameDontCreateCopy
            // 
            this._checkEditRenameDontCreateCopy.Location = new System.Drawing.Point(11, 84);
            this._checkEditRenameDontCreateCopy.Name     = "_checkEditRenameDontCreateCopy";
            this._checkEditRenameDontCreateCopy.Properties.Caption =  "Erzeuge Kopie";
            this._checkEditRenameDontCreateCopy.Properties.GlyphAlignment =  DevExpress.Utils.HorzAlignment.Far;
            this._checkEditRenameDontCreateCopy.Size = new System.Drawing.Size(452, 20);
            this._checkEditRenameDontCreateCopy.StyleController = this.layoutControl1;
            this._checkEditRenameDontCreateCopy.TabIndex =  11;
            this._checkEditRenameDontCreateCopy.CheckedChanged += new System.EventHandler(this.checkEditRenameDontCreateCopy_CheckedChanged);
            // 
            // _labelOveriteInfo
            // 
            this._labelOveriteInfo.Anchor =  System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._labelOveriteInfo.AutoEllipsis =  true;
            this._labelOveriteInfo.AutoSizeMode =  DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this._labelOveriteInfo.ImageAlignToText =  DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this._labelOveriteInfo.ImageOptions.SvgImage =  global::MITETOR.MarketingTool.Properties.Resources.info;
            this._labelOveriteInfo.ImageOptions.SvgImageSize =  new System.Drawing.Size(18, 18);
            this._labelOveriteInfo.Location = new System.Drawing.Point(11, 58);
            this._labelOveriteInfo.Name     = "_labelOveriteInfo";
            this._labelOveriteInfo.Size     = new System.Drawing.Size(96, 22);
            this._labelOveriteInfo.StyleController = this.layoutControl1;
            this._labelOveriteInfo.TabIndex =  10;
            this._labelOveriteInfo.Text     = "Überschreibt...";
            // 
            // _simpleButtonCancel
            // 
            this._simpleButtonCancel.Anchor =  System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._simpleButtonCancel.AutoWidthInLayoutControl =  true;
            this._simpleButtonCancel.DialogResult              =  DialogResult.Cancel;
            this._simpleButtonCancel.Location = new System.Drawing.Point(235, 108);
            this._simpleButtonCancel.Name     = "_simpleButtonCancel";
            this._simpleButtonCancel.Size     = new System.Drawing.Size(66, 22);
            this._simpleButtonCancel.StyleController = this.layoutControl1;
            this._simpleButtonCancel.TabIndex =  9;
            this._simpleButtonCancel.Text     = "A&bbrechen";
            // 
            // _simpleButtonOK
            // 
            this._simpleButtonOK.Anchor =  System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this._simpleButtonOK.AutoWidthInLayoutControl =  true;
            this._simpleButtonOK.DialogResult              =  DialogResult.OK;
            this._simpleButtonOK.Location = new System.Drawing.Point(201, 108);
            this._simpleButtonOK.Name     = "_simpleButtonOK";
            this._simpleButtonOK.Size     = new System.Drawing.Size(28, 22);
            this._simpleButtonOK.StyleController = this.layoutControl1;
            this._simpleButtonOK.TabIndex =  8;
            this._simpleButtonOK.Text     = "&OK";
            // 
            // _checkEditIsDefaultView
            // 
            this._checkEditIsDefaultView.Location = new System.Drawing.Point(11, 34);
            this._checkEditIsDefaultView.Name     = "_checkEditIsDefaultView";
            this._checkEditIsDefaultView.Properties.Caption =  "Ist Standard-Setting?";
            this._checkEditIsDefaultView.Properties.GlyphAlignment =  DevExpress.Utils.HorzAlignment.Far;
            this._checkEditIsDefaultView.Size = new System.Drawing.Size(452, 20);
            this._checkEditIsDefaultView.StyleController = this.layoutControl1;
            this._checkEditIsDefaultView.TabIndex =  5;
            // 
            // _textEditSettingName
            // 
            this._textEditSettingName.Location = new System.Drawing.Point(118, 10);
            this._textEditSettingName.Name     = "_textEditSettingName";
            this._textEditSettingName.Size = new System.Drawing.Size(345, 20);
            this._textEditSettingName.StyleController = this.layoutControl1;
            this._textEditSettingName.TabIndex =  4;
            this._textEditSettingName.TextChanged += new System.EventHandler(this._textEditSettingName_TextChanged);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders =  DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible          =  false;
            this.Root.GroupStyle =  DevExpress.Utils.GroupStyle.Title;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this._lciTextEditSettingName, this._lciCheckEditIsDefaultView, this._lciSimpleButtonOK, this._lciSimpleButtonCancel, this._lciLabelOverwriteInfo, this._lciCheckEditRenameDontCreateCopy });
            this.Root.Name     = "Root";
            this.Root.Size     = new System.Drawing.Size(474, 151);
            this.Root.TextVisible = false;
            // 
            // _lciTextEditSettingName
            // 
            this._lciTextEditSettingName.Control =  this._textEditSettingName;
            this._lciTextEditSettingName.Location = new System.Drawing.Point(0, 0);
            this._lciTextEditSettingName.Name     = "_lciTextEditSettingName";
            this._lciTextEditSettingName.Size =  new System.Drawing.Size(456, 24);
            this._lciTextEditSettingName.Text = "Name des UI-Settings";
            this._lciTextEditSettingName.TextSize =  new System.Drawing.Size(104, 13);
            // 
            // _lciCheckEditIsDefaultView
            // 
            this._lciCheckEditIsDefaultView.Control =  this._checkEditIsDefaultView;
            this._lciCheckEditIsDefaultView.Location = new System.Drawing.Point(0, 24);
            this._lciCheckEditIsDefaultView.Name     = "_lciCheckEditIsDefaultView";
            this._lciCheckEditIsDefaultView.Size     = new System.Drawing.Size(456, 24);
            this._lciCheckEditIsDefaultView.TextSize = new System.Drawing.Size(0, 0);
            this._lciCheckEditIsDefaultView.TextVisible = false;
            // 
            // _lciSimpleButtonOK
            // 
            this._lciSimpleButtonOK.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._lciSimpleButtonOK.Control =  this._simpleButtonOK;
            this._lciSimpleButtonOK.Location = new System.Drawing.Point(0, 98);
            this._lciSimpleButtonOK.Name     = "_lciSimpleButtonOK";
            this._lciSimpleButtonOK.Size =  new System.Drawing.Size(223, 37);
            this._lciSimpleButtonOK.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._lciSimpleButtonOK.Spacing            =  new DevExpress.XtraLayout.Utils.Padding(0, 1, 0, 0);
            this._lciSimpleButtonOK.TextSize           =  new System.Drawing.Size(0, 0);
            this._lciSimpleButtonOK.TextVisible        =  false;
            // 
            // _lciSimpleButtonCancel
            // 
            this._lciSimpleButtonCancel.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            this._lciSimpleButtonCancel.Control =  this._simpleButtonCancel;
            this._lciSimpleButtonCancel.Location = new System.Drawing.Point(223, 98);
            this._lciSimpleButtonCancel.Name     = "_lciSimpleButtonCancel";
            this._lciSimpleButtonCancel.Size =  new System.Drawing.Size(233, 37);
            this._lciSimpleButtonCancel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._lciSimpleButtonCancel.Spacing             =  new DevExpress.XtraLayout.Utils.Padding(1, 0, 0, 0);
            this._lciSimpleButtonCancel.TextSize            =  new System.Drawing.Size(0, 0);
            this._lciSimpleButtonCancel.TextVisible         =  false;
            // 
            // _lciLabelOverwriteInfo
            // 
            this._lciLabelOverwriteInfo.Control = this._labelOveriteInfo;
            this._lciLabelOverwriteInfo.Location = new System.Drawing.Point(0, 48);
            this._lciLabelOverwriteInfo.Name     = "_lciLabelOverwriteInfo";
            this._lciLabelOverwriteInfo.Size =  new System.Drawing.Size(456, 26);
            this._lciLabelOverwriteInfo.TextSize =  new System.Drawing.Size(0, 0);
            this._lciLabelOverwriteInfo.TextVisible = false;
            // 
            // _lciCheckEditRenameDontCreateCopy
            // 
            this._lciCheckEditRenameDontCreateCopy.Control = this._checkEditRenameDontCreateCopy;
            this._lciCheckEditRenameDontCreateCopy.Location = new System.Drawing.Point(0, 74);
            this._lciCheckEditRenameDontCreateCopy.Name     = "_lciCheckEditRenameDontCreateCopy";
            this._lciCheckEditRenameDontCreateCopy.Size =  new System.Drawing.Size(456, 24);
            this._lciCheckEditRenameDontCreateCopy.TextSize =  new System.Drawing.Size(0, 0);
            this._lciCheckEditRenameDontCreateCopy.TextVisible = false;
            // 
            // UISettingNameSelectionForm
            // 
            this.AutoScaleDimensions =  new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode        =  System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize           =  new System.Drawing.Size(474, 151);
            this.Controls.Add(this.layoutControl1);
            this.Name = "UISettingNameSelectionForm";
            this.Text = "UI-Setting speichern...";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.layoutControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkEditRenameDontCreateCopy    .Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkEditIsDefaultView           .Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textEditSettingName              .Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root                              )).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lciTextEditSettingName           )).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lciCheckEditIsDefaultView        )).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lciSimpleButtonOK                )).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lciSimpleButtonCancel            )).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lciLabelOverwriteInfo            )).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lciCheckEditRenameDontCreateCopy)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// In this class, this is the only place after the designer setup that sets OK's Enabled
        /// state. Because OK carries DialogResult.OK, disabling it keeps the user from confirming
        /// through that button.
        /// </summary>
        private void ShowInfo(SvgImage? svgImage, string caption, bool isOkButtonEnabled)
        {
            this._labelOveriteInfo.ImageOptions.SvgImage = svgImage;
            this._labelOveriteInfo.Text                  = caption;
            this._simpleButtonOK.Enabled                 = isOkButtonEnabled;
        }

        #region .ctor, fields

        /// <summary>
        /// This may be null and is enumerated again by Contains on every update, so its contents
        /// are read live each time.
        /// </summary>
        private readonly IEnumerable<string>? _existingNames;
        private readonly string               _initialNameOfEditedSetting;
        /// <summary>
        /// Computed once in the constructor and never changed. Both CreateNewSetting and
        /// SettingNameToOverwrite depend on it.
        /// </summary>
        private readonly bool                 _hasInitialSettingName;

        private DevExpress.XtraLayout.LayoutControl             layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup        Root;
        private DevExpress.XtraEditors.TextEdit                 _textEditSettingName;
        private DevExpress.XtraLayout.LayoutControlItem         _lciTextEditSettingName;
        private DevExpress.XtraEditors.SimpleButton             _simpleButtonOK;
        private DevExpress.XtraEditors.CheckEdit                _checkEditIsDefaultView;
        private DevExpress.XtraLayout.LayoutControlItem         _lciCheckEditIsDefaultView;
        private DevExpress.XtraLayout.LayoutControlItem         _lciSimpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton             _simpleButtonCancel;
        private DevExpress.XtraLayout.LayoutControlItem         _lciSimpleButtonCancel;
        private DevExpress.XtraEditors.LabelControl             _labelOveriteInfo;
        private DevExpress.XtraLayout.LayoutControlItem         _lciLabelOverwriteInfo;
        private DevExpress.XtraEditors.CheckEdit                _checkEditRenameDontCreateCopy;
        private DevExpress.XtraLayout.LayoutControlItem         _lciCheckEditRenameDontCreateCopy;
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
