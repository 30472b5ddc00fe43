namespace MITETOR.MarketingTool
{
    partial class DateFilter
    {
        /// <summary> 
        ///  Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        ///  Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code


        /// <summary>
        /// Initializes the layout of the UI.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            checkEditBookingRangeUseFilter = new DevExpress.XtraEditors.CheckEdit();
            checkEditBookingsUseFilter = new DevExpress.XtraEditors.CheckEdit();
            dateEditNoBooking = new DevExpress.XtraEditors.DateEdit();
            spinEditNoBooking = new DevExpress.XtraEditors.SpinEdit();
            checkEditNoBookingsUseFixedDate = new DevExpress.XtraEditors.CheckEdit();
            dateEditBooking = new DevExpress.XtraEditors.DateEdit();
            spinEditBooking = new DevExpress.XtraEditors.SpinEdit();
            checkEditBookingsUseFixedDate = new DevExpress.XtraEditors.CheckEdit();
            dateEditBookingRangeFrom = new DevExpress.XtraEditors.DateEdit();
            dateEditBookingRangeTo = new DevExpress.XtraEditors.DateEdit();
            checkEditNoBookingsUseFilter = new DevExpress.XtraEditors.CheckEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlGroupNoBooking = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupBooking = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupBookingDateRange = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkEditBookingRangeUseFilter.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditBookingsUseFilter.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditNoBooking.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditNoBooking.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEditNoBooking.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditNoBookingsUseFixedDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBooking.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBooking.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEditBooking.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditBookingsUseFixedDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBookingRangeFrom.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBookingRangeFrom.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBookingRangeTo.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBookingRangeTo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditNoBookingsUseFilter.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupNoBooking).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupBooking).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem10).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupBookingDateRange).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem11).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(checkEditBookingRangeUseFilter);
            layoutControl1.Controls.Add(checkEditBookingsUseFilter);
            layoutControl1.Controls.Add(dateEditNoBooking);
            layoutControl1.Controls.Add(spinEditNoBooking);
            layoutControl1.Controls.Add(checkEditNoBookingsUseFixedDate);
            layoutControl1.Controls.Add(dateEditBooking);
            layoutControl1.Controls.Add(spinEditBooking);
            layoutControl1.Controls.Add(checkEditBookingsUseFixedDate);
            layoutControl1.Controls.Add(dateEditBookingRangeFrom);
            layoutControl1.Controls.Add(dateEditBookingRangeTo);
            layoutControl1.Controls.Add(checkEditNoBookingsUseFilter);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(697, 529);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // checkEditBookingRangeUseFilter
            // 
            checkEditBookingRangeUseFilter.Location = new System.Drawing.Point(24, 327);
            checkEditBookingRangeUseFilter.Name = "checkEditBookingRangeUseFilter";
            checkEditBookingRangeUseFilter.Properties.Caption = "Nutze Buchungs-Zeitraum";
            checkEditBookingRangeUseFilter.Size = new System.Drawing.Size(649, 20);
            checkEditBookingRangeUseFilter.StyleController = layoutControl1;
            checkEditBookingRangeUseFilter.TabIndex = 15;
            checkEditBookingRangeUseFilter.CheckedChanged += OnSelectDateFilterMode;
            // 
            // checkEditBookingsUseFilter
            // 
            checkEditBookingsUseFilter.Location = new System.Drawing.Point(24, 186);
            checkEditBookingsUseFilter.Name = "checkEditBookingsUseFilter";
            checkEditBookingsUseFilter.Properties.Caption = "Nutze Zurückliegende Buchungen";
            checkEditBookingsUseFilter.Size = new System.Drawing.Size(649, 20);
            checkEditBookingsUseFilter.StyleController = layoutControl1;
            checkEditBookingsUseFilter.TabIndex = 14;
            checkEditBookingsUseFilter.CheckedChanged += OnSelectDateFilterMode;
            // 
            // dateEditNoBooking
            // 
            dateEditNoBooking.EditValue = null;
            dateEditNoBooking.Location = new System.Drawing.Point(163, 93);
            dateEditNoBooking.Name = "dateEditNoBooking";
            dateEditNoBooking.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditNoBooking.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditNoBooking.Size = new System.Drawing.Size(510, 20);
            dateEditNoBooking.StyleController = layoutControl1;
            dateEditNoBooking.TabIndex = 9;
            // 
            // spinEditNoBooking
            // 
            spinEditNoBooking.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEditNoBooking.Enabled = false;
            spinEditNoBooking.Location = new System.Drawing.Point(163, 117);
            spinEditNoBooking.Name = "spinEditNoBooking";
            spinEditNoBooking.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEditNoBooking.Properties.IsFloatValue = false;
            spinEditNoBooking.Properties.Mask.EditMask = "N00";
            spinEditNoBooking.Size = new System.Drawing.Size(510, 20);
            spinEditNoBooking.StyleController = layoutControl1;
            spinEditNoBooking.TabIndex = 10;
            // 
            // checkEditNoBookingsUseFixedDate
            // 
            checkEditNoBookingsUseFixedDate.EditValue = true;
            checkEditNoBookingsUseFixedDate.Location = new System.Drawing.Point(24, 69);
            checkEditNoBookingsUseFixedDate.Name = "checkEditNoBookingsUseFixedDate";
            checkEditNoBookingsUseFixedDate.Properties.Caption = "Verwende Fix-Datum";
            checkEditNoBookingsUseFixedDate.Size = new System.Drawing.Size(649, 20);
            checkEditNoBookingsUseFixedDate.StyleController = layoutControl1;
            checkEditNoBookingsUseFixedDate.TabIndex = 11;
            checkEditNoBookingsUseFixedDate.CheckedChanged += checkEditNoBookingsUseFixedDate_CheckedChanged;
            // 
            // dateEditBooking
            // 
            dateEditBooking.EditValue = null;
            dateEditBooking.Location = new System.Drawing.Point(163, 234);
            dateEditBooking.Name = "dateEditBooking";
            dateEditBooking.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditBooking.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditBooking.Size = new System.Drawing.Size(510, 20);
            dateEditBooking.StyleController = layoutControl1;
            dateEditBooking.TabIndex = 9;
            // 
            // spinEditBooking
            // 
            spinEditBooking.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEditBooking.Enabled = false;
            spinEditBooking.Location = new System.Drawing.Point(163, 258);
            spinEditBooking.Name = "spinEditBooking";
            spinEditBooking.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEditBooking.Properties.IsFloatValue = false;
            spinEditBooking.Properties.Mask.EditMask = "N00";
            spinEditBooking.Size = new System.Drawing.Size(510, 20);
            spinEditBooking.StyleController = layoutControl1;
            spinEditBooking.TabIndex = 10;
            // 
            // checkEditBookingsUseFixedDate
            // 
            checkEditBookingsUseFixedDate.EditValue = true;
            checkEditBookingsUseFixedDate.Location = new System.Drawing.Point(24, 210);
            checkEditBookingsUseFixedDate.Name = "checkEditBookingsUseFixedDate";
            checkEditBookingsUseFixedDate.Properties.Caption = "Verwende Fix-Datum";
            checkEditBookingsUseFixedDate.Size = new System.Drawing.Size(649, 20);
            checkEditBookingsUseFixedDate.StyleController = layoutControl1;
            checkEditBookingsUseFixedDate.TabIndex = 11;
            checkEditBookingsUseFixedDate.CheckedChanged += checkEditBookingsUseFixedDate_CheckedChanged;
            // 
            // dateEditBookingRangeFrom
            // 
            dateEditBookingRangeFrom.EditValue = null;
            dateEditBookingRangeFrom.Location = new System.Drawing.Point(163, 351);
            dateEditBookingRangeFrom.Name = "dateEditBookingRangeFrom";
            dateEditBookingRangeFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditBookingRangeFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditBookingRangeFrom.Size = new System.Drawing.Size(510, 20);
            dateEditBookingRangeFrom.StyleController = layoutControl1;
            dateEditBookingRangeFrom.TabIndex = 9;
            // 
            // dateEditBookingRangeTo
            // 
            dateEditBookingRangeTo.EditValue = null;
            dateEditBookingRangeTo.Location = new System.Drawing.Point(163, 375);
            dateEditBookingRangeTo.Name = "dateEditBookingRangeTo";
            dateEditBookingRangeTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditBookingRangeTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditBookingRangeTo.Size = new System.Drawing.Size(510, 20);
            dateEditBookingRangeTo.StyleController = layoutControl1;
            dateEditBookingRangeTo.TabIndex = 12;
            // 
            // checkEditNoBookingsUseFilter
            // 
            checkEditNoBookingsUseFilter.Location = new System.Drawing.Point(24, 45);
            checkEditNoBookingsUseFilter.Name = "checkEditNoBookingsUseFilter";
            checkEditNoBookingsUseFilter.Properties.Caption = "Nutze Keine Buchungen";
            checkEditNoBookingsUseFilter.Size = new System.Drawing.Size(649, 20);
            checkEditNoBookingsUseFilter.StyleController = layoutControl1;
            checkEditNoBookingsUseFilter.TabIndex = 13;
            checkEditNoBookingsUseFilter.CheckedChanged += OnSelectDateFilterMode;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlGroupNoBooking, layoutControlGroupBooking, layoutControlGroupBookingDateRange });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(697, 529);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroupNoBooking
            // 
            layoutControlGroupNoBooking.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            layoutControlGroupNoBooking.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, layoutControlItem9 });
            layoutControlGroupNoBooking.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupNoBooking.Name = "layoutControlGroupNoBooking";
            layoutControlGroupNoBooking.Size = new System.Drawing.Size(677, 141);
            layoutControlGroupNoBooking.Text = "Keine Buchungen";
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = dateEditNoBooking;
            layoutControlItem1.Location = new System.Drawing.Point(0, 48);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(653, 24);
            layoutControlItem1.Text = "Bis Datum";
            layoutControlItem1.TextSize = new System.Drawing.Size(136, 13);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = spinEditNoBooking;
            layoutControlItem2.Location = new System.Drawing.Point(0, 72);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(653, 24);
            layoutControlItem2.Text = "In dieser Anszahl von Tagen";
            layoutControlItem2.TextSize = new System.Drawing.Size(136, 13);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = checkEditNoBookingsUseFixedDate;
            layoutControlItem3.Location = new System.Drawing.Point(0, 24);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(653, 24);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = checkEditNoBookingsUseFilter;
            layoutControlItem9.Location = new System.Drawing.Point(0, 0);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new System.Drawing.Size(653, 24);
            layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem9.TextVisible = false;
            // 
            // layoutControlGroupBooking
            // 
            layoutControlGroupBooking.CustomizationFormText = "Zurückliegende Buchungen";
            layoutControlGroupBooking.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            layoutControlGroupBooking.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem4, layoutControlItem5, layoutControlItem6, layoutControlItem10 });
            layoutControlGroupBooking.Location = new System.Drawing.Point(0, 141);
            layoutControlGroupBooking.Name = "layoutControlGroupBooking";
            layoutControlGroupBooking.Size = new System.Drawing.Size(677, 141);
            layoutControlGroupBooking.Text = "Zurückliegende Buchungen";
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = dateEditBooking;
            layoutControlItem4.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem4.CustomizationFormText = "Bis Datum";
            layoutControlItem4.Location = new System.Drawing.Point(0, 48);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(653, 24);
            layoutControlItem4.Text = "Bis Datum";
            layoutControlItem4.TextSize = new System.Drawing.Size(136, 13);
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = spinEditBooking;
            layoutControlItem5.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem5.CustomizationFormText = "In dieser Anszahl von Tagen";
            layoutControlItem5.Location = new System.Drawing.Point(0, 72);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(653, 24);
            layoutControlItem5.Text = "In dieser Anszahl von Tagen";
            layoutControlItem5.TextSize = new System.Drawing.Size(136, 13);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = checkEditBookingsUseFixedDate;
            layoutControlItem6.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem6.CustomizationFormText = "layoutControlItem3";
            layoutControlItem6.Location = new System.Drawing.Point(0, 24);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(653, 24);
            layoutControlItem6.Text = "layoutControlItem3";
            layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = checkEditBookingsUseFilter;
            layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new System.Drawing.Size(653, 24);
            layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem10.TextVisible = false;
            // 
            // layoutControlGroupBookingDateRange
            // 
            layoutControlGroupBookingDateRange.CustomizationFormText = "Buchungs-Zeitraum";
            layoutControlGroupBookingDateRange.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            layoutControlGroupBookingDateRange.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem7, layoutControlItem8, layoutControlItem11 });
            layoutControlGroupBookingDateRange.Location = new System.Drawing.Point(0, 282);
            layoutControlGroupBookingDateRange.Name = "layoutControlGroupBookingDateRange";
            layoutControlGroupBookingDateRange.Size = new System.Drawing.Size(677, 227);
            layoutControlGroupBookingDateRange.Text = "Buchungs-Zeitraum";
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = dateEditBookingRangeFrom;
            layoutControlItem7.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem7.CustomizationFormText = "Bis Datum";
            layoutControlItem7.Location = new System.Drawing.Point(0, 24);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new System.Drawing.Size(653, 24);
            layoutControlItem7.Text = "Von Datum";
            layoutControlItem7.TextSize = new System.Drawing.Size(136, 13);
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = dateEditBookingRangeTo;
            layoutControlItem8.Location = new System.Drawing.Point(0, 48);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new System.Drawing.Size(653, 134);
            layoutControlItem8.Text = "Bis Datum";
            layoutControlItem8.TextSize = new System.Drawing.Size(136, 13);
            // 
            // layoutControlItem11
            // 
            layoutControlItem11.Control = checkEditBookingRangeUseFilter;
            layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            layoutControlItem11.Name = "layoutControlItem11";
            layoutControlItem11.Size = new System.Drawing.Size(653, 24);
            layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem11.TextVisible = false;
            // 
            // DateFilter
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(layoutControl1);
            Name = "DateFilter";
            Size = new System.Drawing.Size(697, 529);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)checkEditBookingRangeUseFilter.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditBookingsUseFilter.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditNoBooking.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditNoBooking.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEditNoBooking.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditNoBookingsUseFixedDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBooking.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBooking.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEditBooking.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditBookingsUseFixedDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBookingRangeFrom.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBookingRangeFrom.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBookingRangeTo.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBookingRangeTo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditNoBookingsUseFilter.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupNoBooking).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupBooking).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem10).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupBookingDateRange).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem11).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
