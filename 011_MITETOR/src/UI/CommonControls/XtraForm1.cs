/*
 * A test form for a work-hours editor. A spin box pushes its whole-number value as total minutes
 * into a standalone editor. A grid shows string values from a static list, and its one column is
 * edited through the same editor's repository item. The constructor builds the controls, localizes
 * them, and then swaps the grid's data source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using MITETOR.UI.CommonControls;

namespace MITETOR.UI.CommonControls
{
    public class XtraForm1 : DevExpress.XtraEditors.XtraForm
    {
        private K3WorkHoursEdit k3WorkHoursEdit1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.BindingSource dataItemBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colValue1;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private RepositoryItemK3WorkHoursEdit repositoryItemK3WorkHoursEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit spinEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private IContainer components = null;
        public XtraForm1()
        {
            InitializeComponent();
            K3Daten.LocalizeExtension.LocalizeNow(this);
            // Replaces the designer's typed BindingSource with the static list, so the grid shows
            // its two prebuilt rows instead of an empty list.
            gridControl1.DataSource = Data.DataSource;
        }

        private void spinEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Sends the spin value to the standalone editor as a count of minutes.
            k3WorkHoursEdit1.TotalMinutes = (int)spinEdit1.Value;
        }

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
            components = new System.ComponentModel.Container();
            repositoryItemK3WorkHoursEdit1 = new RepositoryItemK3WorkHoursEdit();
            k3WorkHoursEdit1 = new K3WorkHoursEdit();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            dataItemBindingSource = new System.Windows.Forms.BindingSource(components);
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colValue1 = new DevExpress.XtraGrid.Columns.GridColumn();
            behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(components);
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)repositoryItemK3WorkHoursEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)k3WorkHoursEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataItemBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)behaviorManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).BeginInit();
            SuspendLayout();
            // 
            // repositoryItemK3WorkHoursEdit1
            // 
            repositoryItemK3WorkHoursEdit1.Name = "repositoryItemK3WorkHoursEdit1";
            // 
            // k3WorkHoursEdit1
            // 
            k3WorkHoursEdit1.AllowIgnoreCase = true;
            k3WorkHoursEdit1.HoursPerDay = 8;
            k3WorkHoursEdit1.Location = new Point(21, 117);
            k3WorkHoursEdit1.MinutesPerHour = 60;
            k3WorkHoursEdit1.Name = "k3WorkHoursEdit1";
            k3WorkHoursEdit1.ParsePatterns = new string[]
        {
                @"^\s*(?<days>\d+)d\s*(?<hours>\d+)h\s*(?<minutes>\d+)m\s*$",
                @"^\s*(?<days>\d+)d\s*(?<hours>\d+)h\s*$",
                @"^\s*(?<hours>\d+)h\s*(?<minutes>\d+)m\s*$",
                @"^\s*(?<days>\d+)d\s*(?<minutes>\d+)m\s*$",
                @"^\s*(?<days>\d+)d\s*$",
                @"^\s*(?<minutes>\d+)m\s*$",
                @"^\s*(?<hours>\d+)h\s*$",
                @"^\s*(?<minutes>\d+)\s*$"
        };
            k3WorkHoursEdit1.Size = new Size(165, 20);
            k3WorkHoursEdit1.TabIndex = 1;
            k3WorkHoursEdit1.TotalMinutes = 0;
            // 
            // gridControl1
            // 
            gridControl1.DataSource = dataItemBindingSource;
            gridControl1.Location = new Point(21, 191);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(704, 339);
            gridControl1.TabIndex = 2;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // dataItemBindingSource
            // 
            dataItemBindingSource.DataSource = typeof(DataItem);
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colValue1 });
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            // 
            // colValue1
            // 
            colValue1.ColumnEdit = repositoryItemK3WorkHoursEdit1;
            colValue1.FieldName = "Value1";
            colValue1.Name = "colValue1";
            colValue1.Visible = true;
            colValue1.VisibleIndex = 0;
            // 
            // labelControl2
            // 
            labelControl2.Location = new Point(21, 12);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(272, 13);
            labelControl2.TabIndex = 5;
            labelControl2.Text = "Spinedit, value will be written to the WorkHourEdit below";
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(21, 172);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(465, 13);
            labelControl1.TabIndex = 6;
            labelControl1.Text = "Integrated version of the custom editor, enter date/time , e.g. \"10d 70h 65m\", finish with ENTER";
            // 
            // spinEdit1
            // 
            spinEdit1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEdit1.Location = new Point(21, 31);
            spinEdit1.Name = "spinEdit1";
            spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEdit1.Properties.IsFloatValue = false;
            spinEdit1.Properties.Mask.EditMask = "N00";
            spinEdit1.Size = new Size(148, 20);
            spinEdit1.TabIndex = 7;
            spinEdit1.EditValueChanged += spinEdit1_EditValueChanged;
            // 
            // labelControl3
            // 
            labelControl3.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            labelControl3.Appearance.Options.UseFont = true;
            labelControl3.Location = new Point(201, 34);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(27, 13);
            labelControl3.TabIndex = 8;
            labelControl3.Text = "==>";
            // 
            // labelControl4
            // 
            labelControl4.Location = new Point(21, 89);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new Size(467, 13);
            labelControl4.TabIndex = 9;
            labelControl4.Text = "Standalone version of the custom editor, enter date/time , e.g. \"10d 70h 65m\", finish with ENTER";
            // 
            // XtraForm1
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(797, 542);
            Controls.Add(labelControl4);
            Controls.Add(labelControl3);
            Controls.Add(spinEdit1);
            Controls.Add(labelControl1);
            Controls.Add(labelControl2);
            Controls.Add(gridControl1);
            Controls.Add(k3WorkHoursEdit1);
            Name = "XtraForm1";
            Text = "XtraForm1";
            ((System.ComponentModel.ISupportInitialize)repositoryItemK3WorkHoursEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)k3WorkHoursEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataItemBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)behaviorManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    public static class Data
    {
        public static List<DataItem> DataSource { get; } = new List<DataItem>
        {
            new DataItem
            {
                // Each value is built from minutes, using 8 hours per day and 60 minutes per hour
                // to match the standalone editor, and stored as its string form.
                Value1 = K3WorkingTime.FromTotalMinutes(412, 8, 60).ToString(),
            },
            new DataItem
            {
                Value1 = K3WorkingTime.FromTotalMinutes(202, 8, 60).ToString(),
            },
        };
    }

    public class DataItem
    {
        public string Value1 { get; set; }
    }
}
