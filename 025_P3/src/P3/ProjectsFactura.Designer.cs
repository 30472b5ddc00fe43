using System.Collections.Generic;

namespace P3
{
    partial class ProjectsFactura
   {
        private static string TLS_KeineDaten = "Sie haben keine Daten ausgewählt.";
        private static string TLS_Abrechnungerstellen = "Möchten Sie die Abrechnung nun erstellen?";
        private static string TLS_Abrechnungabgebrochen = "Sie haben die Abrechnung abgebrochen!";
        private static string TLS_Rechnungschreiben = "Möchten Sie die Rechnungsdaten schreiben?";
        private static string TLS_DieseRechnungistbereitsabgeschlossen = "Diese Rechnung ist bereits abgeschlossen und kann nicht überarbeitet werden.";
        private static string TLS_Rechnungbereitsuebertragen = "Diese Rechnung wurde bereits an die Buchhaltung übertragen und kann nicht überarbeitet werden.";

        private static string TLS_SpeichernESRCodesFehler = "Das Speichern der ESR Codes hat leider nicht geklappt. Am wahrscheinlichsten ist es, dass die Kundennummer alphanummerisch ist oder ein negativer Cash Betrag erzeugt wurde. Dies ist nicht erlaubt!";



        //for custom Data Columns
        //Liste mit Feldnamen um Zugriff im Delegate rauszufinden
        private readonly List<string> enumFieldsCustomDataExtension = new List<string>();
        Dictionary<string, DevExpress.XtraEditors.Repository.RepositoryItem> repositoriesDict = new Dictionary<string, DevExpress.XtraEditors.Repository.RepositoryItem>();

        //database for all Dynamic User Fields
        private static K3Daten.DynamicFieldsWrapper dynamicFieldsWrapper = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.accordionControl1 = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionContentContainer1 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.TimeIDFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.filteringUIContext1 = new DevExpress.Utils.Filtering.FilteringUIContext(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTimeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStartWork = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEndWork = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpentTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemK3WorkHoursEdit1 = new MITETOR.UI.CommonControls.RepositoryItemK3WorkHoursEdit();
            this.colSpentTimeString = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpentTimeInHours = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProcessedBilling = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colWorkType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxWorkType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colNoteEN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTaskIssueAppointment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpentTimeInHours1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnReNr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnProject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnStundensatz = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.gridColumnTotalSalary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCalcEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.gridColumnpNr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInternalNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEditInternalNote = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colStatusInvoiceCheckUp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxInvoiceCheckupStatus = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colInternalCategoryJobs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMRUEditCategoryJobs = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.xpCollectionTimes = new DevExpress.Xpo.XPCollection(this.components);
            this.accordionContentContainer2 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.StartWorkFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer3 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.EndWorkFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer4 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.SpentTimeFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer5 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.SpentTimeStringFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer6 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.SpentTimeInHoursFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer7 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.ProcessedBillingFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer8 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.WorkTypeFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer9 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.NoteFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer10 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.NoteENFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer11 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.filterUIEditorContainerEdit1 = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer12 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.CreatorFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer13 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.InvoiceNumberFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer14 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.filterUIEditorContainerEdit2 = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionControlElement1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement2 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement3 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement4 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement5 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement6 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement7 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement8 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement9 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement10 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement11 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.TimeToProjectsBaseTemplates = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement12 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.BaseProject = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement15 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement13 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement14 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement16 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.AbrechnungStarten = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement17 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accExportToExcel = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcigridControl1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciaccordionControl1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.filteringUIContext2 = new DevExpress.Utils.Filtering.FilteringUIContext(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).BeginInit();
            this.accordionControl1.SuspendLayout();
            this.accordionContentContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TimeIDFilterUIEditorContainerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filteringUIContext1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemK3WorkHoursEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxWorkType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditInternalNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxInvoiceCheckupStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditCategoryJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionTimes)).BeginInit();
            this.accordionContentContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StartWorkFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EndWorkFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpentTimeFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpentTimeStringFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpentTimeInHoursFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessedBillingFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WorkTypeFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoteFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoteENFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterUIEditorContainerEdit1.Properties)).BeginInit();
            this.accordionContentContainer12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CreatorFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InvoiceNumberFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterUIEditorContainerEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcigridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciaccordionControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filteringUIContext2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.accordionControl1);
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(889, 448);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // accordionControl1
            // 
            this.accordionControl1.Controls.Add(this.accordionContentContainer1);
            this.accordionControl1.Controls.Add(this.accordionContentContainer2);
            this.accordionControl1.Controls.Add(this.accordionContentContainer3);
            this.accordionControl1.Controls.Add(this.accordionContentContainer4);
            this.accordionControl1.Controls.Add(this.accordionContentContainer5);
            this.accordionControl1.Controls.Add(this.accordionContentContainer6);
            this.accordionControl1.Controls.Add(this.accordionContentContainer7);
            this.accordionControl1.Controls.Add(this.accordionContentContainer8);
            this.accordionControl1.Controls.Add(this.accordionContentContainer9);
            this.accordionControl1.Controls.Add(this.accordionContentContainer10);
            this.accordionControl1.Controls.Add(this.accordionContentContainer11);
            this.accordionControl1.Controls.Add(this.accordionContentContainer12);
            this.accordionControl1.Controls.Add(this.accordionContentContainer13);
            this.accordionControl1.Controls.Add(this.accordionContentContainer14);
            this.accordionControl1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement1,
            this.accordionControlElement16,
            this.accordionControlElement17});
            this.accordionControl1.Location = new System.Drawing.Point(12, 12);
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.Size = new System.Drawing.Size(173, 424);
            this.accordionControl1.StyleController = this.layoutControl1;
            this.accordionControl1.TabIndex = 5;
            // 
            // accordionContentContainer1
            // 
            this.accordionContentContainer1.Controls.Add(this.TimeIDFilterUIEditorContainerEdit);
            this.accordionContentContainer1.Name = "accordionContentContainer1";
            this.accordionContentContainer1.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer1.Size = new System.Drawing.Size(156, 40);
            this.accordionContentContainer1.TabIndex = 1;
            // 
            // TimeIDFilterUIEditorContainerEdit
            // 
            this.TimeIDFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "TimeID", true));
            this.TimeIDFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TimeIDFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.TimeIDFilterUIEditorContainerEdit.Location = new System.Drawing.Point(26, 4);
            this.TimeIDFilterUIEditorContainerEdit.Name = "TimeIDFilterUIEditorContainerEdit";
            this.TimeIDFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.NotSpecified;
            this.TimeIDFilterUIEditorContainerEdit.Size = new System.Drawing.Size(118, 22);
            this.TimeIDFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // filteringUIContext1
            // 
            this.filteringUIContext1.Client = this.gridView1;
            this.filteringUIContext1.Control = this.accordionControl1;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTimeID,
            this.colStartWork,
            this.colEndWork,
            this.colSpentTime,
            this.colSpentTimeString,
            this.colSpentTimeInHours,
            this.colProcessedBilling,
            this.colWorkType,
            this.colNote,
            this.colNoteEN,
            this.gridColumnTaskIssueAppointment,
            this.colCreator,
            this.colSpentTimeInHours1,
            this.gridColumnReNr,
            this.gridColumnProject,
            this.gridColumnStundensatz,
            this.gridColumnTotalSalary,
            this.gridColumnpNr,
            this.gridColumn1,
            this.colInternalNote,
            this.colStatusInvoiceCheckUp,
            this.colInternalCategoryJobs});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SpentTimeInHours", null, "")});
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsClipboard.AllowExcelFormat = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsClipboard.AllowRtfFormat = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsClipboard.CopyCollapsedData = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridView1.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsView.AutoCalcPreviewLineCount = true;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowPreview = true;
            this.gridView1.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.PreviewFieldName = "Note";
            this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colTimeID
            // 
            this.colTimeID.FieldName = "TimeID";
            this.colTimeID.Name = "colTimeID";
            this.colTimeID.OptionsColumn.AllowEdit = false;
            // 
            // colStartWork
            // 
            this.colStartWork.FieldName = "StartWork";
            this.colStartWork.Name = "colStartWork";
            this.colStartWork.OptionsColumn.AllowEdit = false;
            this.colStartWork.Visible = true;
            this.colStartWork.VisibleIndex = 3;
            this.colStartWork.Width = 43;
            // 
            // colEndWork
            // 
            this.colEndWork.FieldName = "EndWork";
            this.colEndWork.Name = "colEndWork";
            this.colEndWork.OptionsColumn.AllowEdit = false;
            // 
            // colSpentTime
            // 
            this.colSpentTime.ColumnEdit = this.repositoryItemK3WorkHoursEdit1;
            this.colSpentTime.FieldName = "SpentTime";
            this.colSpentTime.Name = "colSpentTime";
            this.colSpentTime.OptionsColumn.AllowEdit = false;
            this.colSpentTime.Visible = true;
            this.colSpentTime.VisibleIndex = 4;
            this.colSpentTime.Width = 43;
            // 
            // repositoryItemK3WorkHoursEdit1
            // 
            this.repositoryItemK3WorkHoursEdit1.AutoHeight = false;
            this.repositoryItemK3WorkHoursEdit1.Name = "repositoryItemK3WorkHoursEdit1";
            // 
            // colSpentTimeString
            // 
            this.colSpentTimeString.FieldName = "SpentTimeString";
            this.colSpentTimeString.Name = "colSpentTimeString";
            this.colSpentTimeString.OptionsColumn.AllowEdit = false;
            // 
            // colSpentTimeInHours
            // 
            this.colSpentTimeInHours.FieldName = "SpentTimeInHours";
            this.colSpentTimeInHours.Name = "colSpentTimeInHours";
            this.colSpentTimeInHours.OptionsColumn.AllowEdit = false;
            this.colSpentTimeInHours.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SpentTimeInHours", "∑={0:#.##}")});
            // 
            // colProcessedBilling
            // 
            this.colProcessedBilling.Caption = "Abgerechnet";
            this.colProcessedBilling.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colProcessedBilling.FieldName = "ProcessedBilling";
            this.colProcessedBilling.Name = "colProcessedBilling";
            this.colProcessedBilling.OptionsColumn.AllowEdit = false;
            this.colProcessedBilling.Visible = true;
            this.colProcessedBilling.VisibleIndex = 11;
            this.colProcessedBilling.Width = 43;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colWorkType
            // 
            this.colWorkType.ColumnEdit = this.repositoryItemComboBoxWorkType;
            this.colWorkType.FieldName = "WorkType";
            this.colWorkType.Name = "colWorkType";
            this.colWorkType.Visible = true;
            this.colWorkType.VisibleIndex = 5;
            this.colWorkType.Width = 43;
            // 
            // repositoryItemComboBoxWorkType
            // 
            this.repositoryItemComboBoxWorkType.AutoHeight = false;
            this.repositoryItemComboBoxWorkType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxWorkType.Name = "repositoryItemComboBoxWorkType";
            this.repositoryItemComboBoxWorkType.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemComboBoxWorkType_Validating);
            // 
            // colNote
            // 
            this.colNote.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            this.colNote.OptionsColumn.AllowEdit = false;
            this.colNote.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // colNoteEN
            // 
            this.colNoteEN.FieldName = "NoteEN";
            this.colNoteEN.Name = "colNoteEN";
            this.colNoteEN.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnTaskIssueAppointment
            // 
            this.gridColumnTaskIssueAppointment.Caption = "Task | Issue | Appointment";
            this.gridColumnTaskIssueAppointment.FieldName = "TimeToProjectsBaseTemplates.Headline";
            this.gridColumnTaskIssueAppointment.Name = "gridColumnTaskIssueAppointment";
            this.gridColumnTaskIssueAppointment.OptionsColumn.AllowEdit = false;
            this.gridColumnTaskIssueAppointment.Visible = true;
            this.gridColumnTaskIssueAppointment.VisibleIndex = 2;
            this.gridColumnTaskIssueAppointment.Width = 144;
            // 
            // colCreator
            // 
            this.colCreator.FieldName = "Creator";
            this.colCreator.Name = "colCreator";
            this.colCreator.OptionsColumn.AllowEdit = false;
            this.colCreator.Visible = true;
            this.colCreator.VisibleIndex = 6;
            this.colCreator.Width = 43;
            // 
            // colSpentTimeInHours1
            // 
            this.colSpentTimeInHours1.FieldName = "SpentTimeInHours";
            this.colSpentTimeInHours1.Name = "colSpentTimeInHours1";
            this.colSpentTimeInHours1.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnReNr
            // 
            this.gridColumnReNr.Caption = "Re-Nr";
            this.gridColumnReNr.FieldName = "InvoiceNumber";
            this.gridColumnReNr.Name = "gridColumnReNr";
            this.gridColumnReNr.OptionsColumn.AllowEdit = false;
            this.gridColumnReNr.OptionsColumn.ReadOnly = true;
            this.gridColumnReNr.Visible = true;
            this.gridColumnReNr.VisibleIndex = 7;
            this.gridColumnReNr.Width = 43;
            // 
            // gridColumnProject
            // 
            this.gridColumnProject.Caption = "Project";
            this.gridColumnProject.FieldName = "TimeToProjectsBaseTemplates.BaseProject.Headline";
            this.gridColumnProject.Name = "gridColumnProject";
            this.gridColumnProject.OptionsColumn.AllowEdit = false;
            this.gridColumnProject.OptionsColumn.ReadOnly = true;
            this.gridColumnProject.Visible = true;
            this.gridColumnProject.VisibleIndex = 8;
            this.gridColumnProject.Width = 43;
            // 
            // gridColumnStundensatz
            // 
            this.gridColumnStundensatz.Caption = "Stundensatz";
            this.gridColumnStundensatz.ColumnEdit = this.repositoryItemCalcEdit1;
            this.gridColumnStundensatz.FieldName = "SalaryAmountPerHour";
            this.gridColumnStundensatz.Name = "gridColumnStundensatz";
            this.gridColumnStundensatz.Visible = true;
            this.gridColumnStundensatz.VisibleIndex = 9;
            this.gridColumnStundensatz.Width = 43;
            // 
            // repositoryItemCalcEdit1
            // 
            this.repositoryItemCalcEdit1.AutoHeight = false;
            this.repositoryItemCalcEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCalcEdit1.Mask.EditMask = "c2";
            this.repositoryItemCalcEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemCalcEdit1.Name = "repositoryItemCalcEdit1";
            // 
            // gridColumnTotalSalary
            // 
            this.gridColumnTotalSalary.Caption = "Gesamtpreis (Netto)";
            this.gridColumnTotalSalary.ColumnEdit = this.repositoryItemCalcEdit2;
            this.gridColumnTotalSalary.FieldName = "TotalSalaryAmount";
            this.gridColumnTotalSalary.Name = "gridColumnTotalSalary";
            this.gridColumnTotalSalary.OptionsColumn.AllowEdit = false;
            this.gridColumnTotalSalary.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalSalaryAmount", "{0:#.##} €")});
            this.gridColumnTotalSalary.Visible = true;
            this.gridColumnTotalSalary.VisibleIndex = 10;
            this.gridColumnTotalSalary.Width = 49;
            // 
            // repositoryItemCalcEdit2
            // 
            this.repositoryItemCalcEdit2.AutoHeight = false;
            this.repositoryItemCalcEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCalcEdit2.Mask.EditMask = "c2";
            this.repositoryItemCalcEdit2.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemCalcEdit2.Name = "repositoryItemCalcEdit2";
            // 
            // gridColumnpNr
            // 
            this.gridColumnpNr.Caption = "p-Nr";
            this.gridColumnpNr.FieldName = "TimeToProjectsBaseTemplates.TemplateNumber";
            this.gridColumnpNr.Name = "gridColumnpNr";
            this.gridColumnpNr.OptionsColumn.AllowEdit = false;
            this.gridColumnpNr.Visible = true;
            this.gridColumnpNr.VisibleIndex = 1;
            this.gridColumnpNr.Width = 53;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "type";
            this.gridColumn1.FieldName = "TimeToProjectsBaseTemplates.Type";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 12;
            // 
            // colInternalNote
            // 
            this.colInternalNote.AppearanceCell.Options.UseTextOptions = true;
            this.colInternalNote.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colInternalNote.ColumnEdit = this.repositoryItemMemoEditInternalNote;
            this.colInternalNote.FieldName = "InternalNote";
            this.colInternalNote.Name = "colInternalNote";
            this.colInternalNote.Visible = true;
            this.colInternalNote.VisibleIndex = 13;
            // 
            // repositoryItemMemoEditInternalNote
            // 
            this.repositoryItemMemoEditInternalNote.Name = "repositoryItemMemoEditInternalNote";
            // 
            // colStatusInvoiceCheckUp
            // 
            this.colStatusInvoiceCheckUp.ColumnEdit = this.repositoryItemComboBoxInvoiceCheckupStatus;
            this.colStatusInvoiceCheckUp.FieldName = "StatusInvoiceCheckUp";
            this.colStatusInvoiceCheckUp.Name = "colStatusInvoiceCheckUp";
            this.colStatusInvoiceCheckUp.Visible = true;
            this.colStatusInvoiceCheckUp.VisibleIndex = 14;
            // 
            // repositoryItemComboBoxInvoiceCheckupStatus
            // 
            this.repositoryItemComboBoxInvoiceCheckupStatus.AutoHeight = false;
            this.repositoryItemComboBoxInvoiceCheckupStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxInvoiceCheckupStatus.Name = "repositoryItemComboBoxInvoiceCheckupStatus";
            // 
            // colInternalCategoryJobs
            // 
            this.colInternalCategoryJobs.ColumnEdit = this.repositoryItemMRUEditCategoryJobs;
            this.colInternalCategoryJobs.FieldName = "InternalCategoryJobs";
            this.colInternalCategoryJobs.Name = "colInternalCategoryJobs";
            this.colInternalCategoryJobs.Visible = true;
            this.colInternalCategoryJobs.VisibleIndex = 15;
            // 
            // repositoryItemMRUEditCategoryJobs
            // 
            this.repositoryItemMRUEditCategoryJobs.AutoHeight = false;
            this.repositoryItemMRUEditCategoryJobs.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemMRUEditCategoryJobs.Name = "repositoryItemMRUEditCategoryJobs";
            this.repositoryItemMRUEditCategoryJobs.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemMRUEditCategoryJobs_Validating);
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.xpCollectionTimes;
            this.gridControl1.Location = new System.Drawing.Point(196, 12);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemK3WorkHoursEdit1,
            this.repositoryItemMemoEdit1,
            this.repositoryItemCalcEdit1,
            this.repositoryItemCalcEdit2,
            this.repositoryItemComboBoxWorkType,
            this.repositoryItemMemoEditInternalNote,
            this.repositoryItemComboBoxInvoiceCheckupStatus,
            this.repositoryItemMRUEditCategoryJobs});
            this.gridControl1.ShowOnlyPredefinedDetails = true;
            this.gridControl1.Size = new System.Drawing.Size(681, 424);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // xpCollectionTimes
            // 
            this.xpCollectionTimes.ObjectType = typeof(K3Daten.ProjectsTimeSpendings);
            // 
            // accordionContentContainer2
            // 
            this.accordionContentContainer2.Controls.Add(this.StartWorkFilterUIEditorContainerEdit);
            this.accordionContentContainer2.Name = "accordionContentContainer2";
            this.accordionContentContainer2.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer2.Size = new System.Drawing.Size(156, 40);
            this.accordionContentContainer2.TabIndex = 2;
            // 
            // StartWorkFilterUIEditorContainerEdit
            // 
            this.StartWorkFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "StartWork", true));
            this.StartWorkFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StartWorkFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.StartWorkFilterUIEditorContainerEdit.Location = new System.Drawing.Point(26, 4);
            this.StartWorkFilterUIEditorContainerEdit.Name = "StartWorkFilterUIEditorContainerEdit";
            this.StartWorkFilterUIEditorContainerEdit.Properties.DateTimeRangeUIEditorType = DevExpress.Utils.Filtering.DateTimeRangeUIEditorType.NotSpecified;
            this.StartWorkFilterUIEditorContainerEdit.Properties.UserUIEditorType = DevExpress.Utils.Filtering.DateTimeRangeUIEditorType.NotSpecified;
            this.StartWorkFilterUIEditorContainerEdit.Size = new System.Drawing.Size(118, 22);
            this.StartWorkFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer3
            // 
            this.accordionContentContainer3.Controls.Add(this.EndWorkFilterUIEditorContainerEdit);
            this.accordionContentContainer3.Name = "accordionContentContainer3";
            this.accordionContentContainer3.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer3.Size = new System.Drawing.Size(156, 40);
            this.accordionContentContainer3.TabIndex = 3;
            // 
            // EndWorkFilterUIEditorContainerEdit
            // 
            this.EndWorkFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "EndWork", true));
            this.EndWorkFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EndWorkFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.EndWorkFilterUIEditorContainerEdit.Location = new System.Drawing.Point(26, 4);
            this.EndWorkFilterUIEditorContainerEdit.Name = "EndWorkFilterUIEditorContainerEdit";
            this.EndWorkFilterUIEditorContainerEdit.Properties.DateTimeRangeUIEditorType = DevExpress.Utils.Filtering.DateTimeRangeUIEditorType.NotSpecified;
            this.EndWorkFilterUIEditorContainerEdit.Size = new System.Drawing.Size(118, 22);
            this.EndWorkFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer4
            // 
            this.accordionContentContainer4.Controls.Add(this.SpentTimeFilterUIEditorContainerEdit);
            this.accordionContentContainer4.Name = "accordionContentContainer4";
            this.accordionContentContainer4.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer4.Size = new System.Drawing.Size(156, 40);
            this.accordionContentContainer4.TabIndex = 4;
            // 
            // SpentTimeFilterUIEditorContainerEdit
            // 
            this.SpentTimeFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "SpentTime", true));
            this.SpentTimeFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SpentTimeFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.SpentTimeFilterUIEditorContainerEdit.Location = new System.Drawing.Point(26, 4);
            this.SpentTimeFilterUIEditorContainerEdit.Name = "SpentTimeFilterUIEditorContainerEdit";
            this.SpentTimeFilterUIEditorContainerEdit.Properties.RangeUIEditorType = DevExpress.Utils.Filtering.RangeUIEditorType.NotSpecified;
            this.SpentTimeFilterUIEditorContainerEdit.Size = new System.Drawing.Size(118, 22);
            this.SpentTimeFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer5
            // 
            this.accordionContentContainer5.Controls.Add(this.SpentTimeStringFilterUIEditorContainerEdit);
            this.accordionContentContainer5.Name = "accordionContentContainer5";
            this.accordionContentContainer5.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer5.Size = new System.Drawing.Size(156, 40);
            this.accordionContentContainer5.TabIndex = 5;
            // 
            // SpentTimeStringFilterUIEditorContainerEdit
            // 
            this.SpentTimeStringFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "SpentTimeString", true));
            this.SpentTimeStringFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SpentTimeStringFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.SpentTimeStringFilterUIEditorContainerEdit.Location = new System.Drawing.Point(26, 4);
            this.SpentTimeStringFilterUIEditorContainerEdit.Name = "SpentTimeStringFilterUIEditorContainerEdit";
            this.SpentTimeStringFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.NotSpecified;
            this.SpentTimeStringFilterUIEditorContainerEdit.Size = new System.Drawing.Size(118, 22);
            this.SpentTimeStringFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer6
            // 
            this.accordionContentContainer6.Controls.Add(this.SpentTimeInHoursFilterUIEditorContainerEdit);
            this.accordionContentContainer6.Name = "accordionContentContainer6";
            this.accordionContentContainer6.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer6.Size = new System.Drawing.Size(156, 40);
            this.accordionContentContainer6.TabIndex = 6;
            // 
            // SpentTimeInHoursFilterUIEditorContainerEdit
            // 
            this.SpentTimeInHoursFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "SpentTimeInHours", true));
            this.SpentTimeInHoursFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SpentTimeInHoursFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.SpentTimeInHoursFilterUIEditorContainerEdit.Location = new System.Drawing.Point(26, 4);
            this.SpentTimeInHoursFilterUIEditorContainerEdit.Name = "SpentTimeInHoursFilterUIEditorContainerEdit";
            this.SpentTimeInHoursFilterUIEditorContainerEdit.Properties.RangeUIEditorType = DevExpress.Utils.Filtering.RangeUIEditorType.NotSpecified;
            this.SpentTimeInHoursFilterUIEditorContainerEdit.Size = new System.Drawing.Size(118, 22);
            this.SpentTimeInHoursFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer7
            // 
            this.accordionContentContainer7.Controls.Add(this.ProcessedBillingFilterUIEditorContainerEdit);
            this.accordionContentContainer7.Name = "accordionContentContainer7";
            this.accordionContentContainer7.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer7.Size = new System.Drawing.Size(156, 40);
            this.accordionContentContainer7.TabIndex = 7;
            // 
            // ProcessedBillingFilterUIEditorContainerEdit
            // 
            this.ProcessedBillingFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "ProcessedBilling", true));
            this.ProcessedBillingFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProcessedBillingFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.ProcessedBillingFilterUIEditorContainerEdit.Location = new System.Drawing.Point(26, 4);
            this.ProcessedBillingFilterUIEditorContainerEdit.Name = "ProcessedBillingFilterUIEditorContainerEdit";
            this.ProcessedBillingFilterUIEditorContainerEdit.Properties.BooleanUIEditorType = DevExpress.Utils.Filtering.BooleanUIEditorType.NotSpecified;
            this.ProcessedBillingFilterUIEditorContainerEdit.Size = new System.Drawing.Size(118, 22);
            this.ProcessedBillingFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer8
            // 
            this.accordionContentContainer8.Controls.Add(this.WorkTypeFilterUIEditorContainerEdit);
            this.accordionContentContainer8.Name = "accordionContentContainer8";
            this.accordionContentContainer8.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer8.Size = new System.Drawing.Size(156, 40);
            this.accordionContentContainer8.TabIndex = 8;
            // 
            // WorkTypeFilterUIEditorContainerEdit
            // 
            this.WorkTypeFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "WorkType", true));
            this.WorkTypeFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WorkTypeFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.WorkTypeFilterUIEditorContainerEdit.Location = new System.Drawing.Point(26, 4);
            this.WorkTypeFilterUIEditorContainerEdit.Name = "WorkTypeFilterUIEditorContainerEdit";
            this.WorkTypeFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.NotSpecified;
            this.WorkTypeFilterUIEditorContainerEdit.Size = new System.Drawing.Size(118, 22);
            this.WorkTypeFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer9
            // 
            this.accordionContentContainer9.Controls.Add(this.NoteFilterUIEditorContainerEdit);
            this.accordionContentContainer9.Name = "accordionContentContainer9";
            this.accordionContentContainer9.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer9.Size = new System.Drawing.Size(156, 40);
            this.accordionContentContainer9.TabIndex = 9;
            // 
            // NoteFilterUIEditorContainerEdit
            // 
            this.NoteFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "Note", true));
            this.NoteFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NoteFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.NoteFilterUIEditorContainerEdit.Location = new System.Drawing.Point(26, 4);
            this.NoteFilterUIEditorContainerEdit.Name = "NoteFilterUIEditorContainerEdit";
            this.NoteFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.NotSpecified;
            this.NoteFilterUIEditorContainerEdit.Size = new System.Drawing.Size(118, 22);
            this.NoteFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer10
            // 
            this.accordionContentContainer10.Controls.Add(this.NoteENFilterUIEditorContainerEdit);
            this.accordionContentContainer10.Name = "accordionContentContainer10";
            this.accordionContentContainer10.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer10.Size = new System.Drawing.Size(156, 40);
            this.accordionContentContainer10.TabIndex = 10;
            // 
            // NoteENFilterUIEditorContainerEdit
            // 
            this.NoteENFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "NoteEN", true));
            this.NoteENFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NoteENFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.NoteENFilterUIEditorContainerEdit.Location = new System.Drawing.Point(26, 4);
            this.NoteENFilterUIEditorContainerEdit.Name = "NoteENFilterUIEditorContainerEdit";
            this.NoteENFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.NotSpecified;
            this.NoteENFilterUIEditorContainerEdit.Size = new System.Drawing.Size(118, 22);
            this.NoteENFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer11
            // 
            this.accordionContentContainer11.Controls.Add(this.filterUIEditorContainerEdit1);
            this.accordionContentContainer11.Name = "accordionContentContainer11";
            this.accordionContentContainer11.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer11.Size = new System.Drawing.Size(142, 40);
            this.accordionContentContainer11.TabIndex = 11;
            // 
            // filterUIEditorContainerEdit1
            // 
            this.filterUIEditorContainerEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "TimeToProjectsBaseTemplates.Headline", true));
            this.filterUIEditorContainerEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterUIEditorContainerEdit1.EditValue = "filterUIEditorContainerEdit1";
            this.filterUIEditorContainerEdit1.Location = new System.Drawing.Point(26, 4);
            this.filterUIEditorContainerEdit1.Name = "filterUIEditorContainerEdit1";
            this.filterUIEditorContainerEdit1.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.NotSpecified;
            this.filterUIEditorContainerEdit1.Size = new System.Drawing.Size(104, 22);
            this.filterUIEditorContainerEdit1.TabIndex = 0;
            // 
            // accordionContentContainer12
            // 
            this.accordionContentContainer12.Controls.Add(this.CreatorFilterUIEditorContainerEdit);
            this.accordionContentContainer12.Name = "accordionContentContainer12";
            this.accordionContentContainer12.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer12.Size = new System.Drawing.Size(156, 40);
            this.accordionContentContainer12.TabIndex = 12;
            // 
            // CreatorFilterUIEditorContainerEdit
            // 
            this.CreatorFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "Creator", true));
            this.CreatorFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CreatorFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit2";
            this.CreatorFilterUIEditorContainerEdit.Location = new System.Drawing.Point(26, 4);
            this.CreatorFilterUIEditorContainerEdit.Name = "CreatorFilterUIEditorContainerEdit";
            this.CreatorFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.NotSpecified;
            this.CreatorFilterUIEditorContainerEdit.Size = new System.Drawing.Size(118, 22);
            this.CreatorFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer13
            // 
            this.accordionContentContainer13.Controls.Add(this.InvoiceNumberFilterUIEditorContainerEdit);
            this.accordionContentContainer13.Name = "accordionContentContainer13";
            this.accordionContentContainer13.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer13.Size = new System.Drawing.Size(156, 40);
            this.accordionContentContainer13.TabIndex = 13;
            // 
            // InvoiceNumberFilterUIEditorContainerEdit
            // 
            this.InvoiceNumberFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "InvoiceNumber", true));
            this.InvoiceNumberFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InvoiceNumberFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit2";
            this.InvoiceNumberFilterUIEditorContainerEdit.Location = new System.Drawing.Point(26, 4);
            this.InvoiceNumberFilterUIEditorContainerEdit.Name = "InvoiceNumberFilterUIEditorContainerEdit";
            this.InvoiceNumberFilterUIEditorContainerEdit.Properties.RangeUIEditorType = DevExpress.Utils.Filtering.RangeUIEditorType.NotSpecified;
            this.InvoiceNumberFilterUIEditorContainerEdit.Size = new System.Drawing.Size(118, 22);
            this.InvoiceNumberFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer14
            // 
            this.accordionContentContainer14.Controls.Add(this.filterUIEditorContainerEdit2);
            this.accordionContentContainer14.Name = "accordionContentContainer14";
            this.accordionContentContainer14.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer14.Size = new System.Drawing.Size(128, 40);
            this.accordionContentContainer14.TabIndex = 14;
            // 
            // filterUIEditorContainerEdit2
            // 
            this.filterUIEditorContainerEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.filteringUIContext1, "TimeToProjectsBaseTemplates.BaseProject.Headline", true));
            this.filterUIEditorContainerEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterUIEditorContainerEdit2.EditValue = "filterUIEditorContainerEdit2";
            this.filterUIEditorContainerEdit2.Location = new System.Drawing.Point(26, 4);
            this.filterUIEditorContainerEdit2.Name = "filterUIEditorContainerEdit2";
            this.filterUIEditorContainerEdit2.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.NotSpecified;
            this.filterUIEditorContainerEdit2.Size = new System.Drawing.Size(90, 22);
            this.filterUIEditorContainerEdit2.TabIndex = 0;
            // 
            // accordionControlElement1
            // 
            this.accordionControlElement1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement2,
            this.accordionControlElement3,
            this.accordionControlElement4,
            this.accordionControlElement5,
            this.accordionControlElement6,
            this.accordionControlElement7,
            this.accordionControlElement8,
            this.accordionControlElement9,
            this.accordionControlElement10,
            this.accordionControlElement11,
            this.TimeToProjectsBaseTemplates,
            this.accordionControlElement13,
            this.accordionControlElement14});
            this.accordionControlElement1.Expanded = true;
            this.accordionControlElement1.Name = "accordionControlElement1";
            this.accordionControlElement1.Text = "Filter";
            // 
            // accordionControlElement2
            // 
            this.accordionControlElement2.ContentContainer = this.accordionContentContainer1;
            this.accordionControlElement2.Expanded = true;
            this.accordionControlElement2.Name = "accordionControlElement2";
            this.accordionControlElement2.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement2.Text = "Time ID";
            this.accordionControlElement2.Visible = false;
            // 
            // accordionControlElement3
            // 
            this.accordionControlElement3.ContentContainer = this.accordionContentContainer2;
            this.accordionControlElement3.Expanded = true;
            this.accordionControlElement3.Name = "accordionControlElement3";
            this.accordionControlElement3.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement3.Text = "Start Work";
            // 
            // accordionControlElement4
            // 
            this.accordionControlElement4.ContentContainer = this.accordionContentContainer3;
            this.accordionControlElement4.Expanded = true;
            this.accordionControlElement4.Name = "accordionControlElement4";
            this.accordionControlElement4.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement4.Text = "End Work";
            this.accordionControlElement4.Visible = false;
            // 
            // accordionControlElement5
            // 
            this.accordionControlElement5.ContentContainer = this.accordionContentContainer4;
            this.accordionControlElement5.Expanded = true;
            this.accordionControlElement5.Name = "accordionControlElement5";
            this.accordionControlElement5.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement5.Text = "Spent Time";
            // 
            // accordionControlElement6
            // 
            this.accordionControlElement6.ContentContainer = this.accordionContentContainer5;
            this.accordionControlElement6.Expanded = true;
            this.accordionControlElement6.Name = "accordionControlElement6";
            this.accordionControlElement6.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement6.Text = "Spent Time String";
            this.accordionControlElement6.Visible = false;
            // 
            // accordionControlElement7
            // 
            this.accordionControlElement7.ContentContainer = this.accordionContentContainer6;
            this.accordionControlElement7.Expanded = true;
            this.accordionControlElement7.Name = "accordionControlElement7";
            this.accordionControlElement7.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement7.Text = "Spent Time In Hours";
            this.accordionControlElement7.Visible = false;
            // 
            // accordionControlElement8
            // 
            this.accordionControlElement8.ContentContainer = this.accordionContentContainer7;
            this.accordionControlElement8.Expanded = true;
            this.accordionControlElement8.HeaderVisible = false;
            this.accordionControlElement8.Name = "accordionControlElement8";
            this.accordionControlElement8.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement8.Text = "Abgerechnet";
            // 
            // accordionControlElement9
            // 
            this.accordionControlElement9.ContentContainer = this.accordionContentContainer8;
            this.accordionControlElement9.Expanded = true;
            this.accordionControlElement9.Name = "accordionControlElement9";
            this.accordionControlElement9.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement9.Text = "Work Type";
            // 
            // accordionControlElement10
            // 
            this.accordionControlElement10.ContentContainer = this.accordionContentContainer9;
            this.accordionControlElement10.Expanded = true;
            this.accordionControlElement10.Name = "accordionControlElement10";
            this.accordionControlElement10.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement10.Text = "Note";
            this.accordionControlElement10.Visible = false;
            // 
            // accordionControlElement11
            // 
            this.accordionControlElement11.ContentContainer = this.accordionContentContainer10;
            this.accordionControlElement11.Expanded = true;
            this.accordionControlElement11.Name = "accordionControlElement11";
            this.accordionControlElement11.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement11.Text = "Note EN";
            this.accordionControlElement11.Visible = false;
            // 
            // TimeToProjectsBaseTemplates
            // 
            this.TimeToProjectsBaseTemplates.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement12,
            this.BaseProject});
            this.TimeToProjectsBaseTemplates.Expanded = true;
            this.TimeToProjectsBaseTemplates.Name = "TimeToProjectsBaseTemplates";
            this.TimeToProjectsBaseTemplates.Text = "Project Eintrag";
            // 
            // accordionControlElement12
            // 
            this.accordionControlElement12.ContentContainer = this.accordionContentContainer11;
            this.accordionControlElement12.Expanded = true;
            this.accordionControlElement12.Name = "accordionControlElement12";
            this.accordionControlElement12.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement12.Text = "Task | Issue | Appointment";
            // 
            // BaseProject
            // 
            this.BaseProject.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement15});
            this.BaseProject.Expanded = true;
            this.BaseProject.Name = "BaseProject";
            this.BaseProject.Text = "Project";
            // 
            // accordionControlElement15
            // 
            this.accordionControlElement15.ContentContainer = this.accordionContentContainer14;
            this.accordionControlElement15.Expanded = true;
            this.accordionControlElement15.Name = "accordionControlElement15";
            this.accordionControlElement15.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement15.Text = "Project";
            // 
            // accordionControlElement13
            // 
            this.accordionControlElement13.ContentContainer = this.accordionContentContainer12;
            this.accordionControlElement13.Expanded = true;
            this.accordionControlElement13.Name = "accordionControlElement13";
            this.accordionControlElement13.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement13.Text = "Creator";
            // 
            // accordionControlElement14
            // 
            this.accordionControlElement14.ContentContainer = this.accordionContentContainer13;
            this.accordionControlElement14.Expanded = true;
            this.accordionControlElement14.Name = "accordionControlElement14";
            this.accordionControlElement14.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement14.Text = "Re-Nr";
            // 
            // accordionControlElement16
            // 
            this.accordionControlElement16.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.AbrechnungStarten});
            this.accordionControlElement16.Expanded = true;
            this.accordionControlElement16.Name = "accordionControlElement16";
            this.accordionControlElement16.Text = "Abrechnung";
            // 
            // AbrechnungStarten
            // 
            this.AbrechnungStarten.Name = "AbrechnungStarten";
            this.AbrechnungStarten.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.AbrechnungStarten.Text = "Selektierte Elemente abrechnen";
            this.AbrechnungStarten.Click += new System.EventHandler(this.accordionControlElement17_Click);
            // 
            // accordionControlElement17
            // 
            this.accordionControlElement17.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accExportToExcel});
            this.accordionControlElement17.Expanded = true;
            this.accordionControlElement17.Name = "accordionControlElement17";
            this.accordionControlElement17.Text = "Export";
            // 
            // accExportToExcel
            // 
            this.accExportToExcel.Name = "accExportToExcel";
            this.accExportToExcel.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accExportToExcel.Text = "Export Excel";
            this.accExportToExcel.Click += new System.EventHandler(this.accExportToExcel_Click);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcigridControl1,
            this.lciaccordionControl1,
            this.splitterItem1});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(889, 448);
            this.Root.TextVisible = false;
            // 
            // lcigridControl1
            // 
            this.lcigridControl1.Control = this.gridControl1;
            this.lcigridControl1.Location = new System.Drawing.Point(184, 0);
            this.lcigridControl1.Name = "lcigridControl1";
            this.lcigridControl1.Size = new System.Drawing.Size(685, 428);
            this.lcigridControl1.TextSize = new System.Drawing.Size(0, 0);
            this.lcigridControl1.TextVisible = false;
            // 
            // lciaccordionControl1
            // 
            this.lciaccordionControl1.Control = this.accordionControl1;
            this.lciaccordionControl1.Location = new System.Drawing.Point(0, 0);
            this.lciaccordionControl1.Name = "lciaccordionControl1";
            this.lciaccordionControl1.Size = new System.Drawing.Size(177, 428);
            this.lciaccordionControl1.TextSize = new System.Drawing.Size(0, 0);
            this.lciaccordionControl1.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(177, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(7, 428);
            // 
            // ProjectsFactura
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ProjectsFactura";
            this.Size = new System.Drawing.Size(889, 448);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            this.accordionControl1.ResumeLayout(false);
            this.accordionContentContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TimeIDFilterUIEditorContainerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filteringUIContext1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemK3WorkHoursEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxWorkType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditInternalNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxInvoiceCheckupStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditCategoryJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionTimes)).EndInit();
            this.accordionContentContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StartWorkFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EndWorkFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SpentTimeFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SpentTimeStringFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SpentTimeInHoursFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProcessedBillingFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WorkTypeFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NoteFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NoteENFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterUIEditorContainerEdit1.Properties)).EndInit();
            this.accordionContentContainer12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CreatorFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.InvoiceNumberFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterUIEditorContainerEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcigridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciaccordionControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filteringUIContext2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.Xpo.XPCollection xpCollectionTimes;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colTimeID;
        private DevExpress.XtraGrid.Columns.GridColumn colStartWork;
        private DevExpress.XtraGrid.Columns.GridColumn colEndWork;
        private DevExpress.XtraGrid.Columns.GridColumn colSpentTime;
        private MITETOR.UI.CommonControls.RepositoryItemK3WorkHoursEdit repositoryItemK3WorkHoursEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colSpentTimeString;
        private DevExpress.XtraGrid.Columns.GridColumn colSpentTimeInHours;
        private DevExpress.XtraGrid.Columns.GridColumn colProcessedBilling;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkType;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colNoteEN;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaskIssueAppointment;
        private DevExpress.XtraGrid.Columns.GridColumn colCreator;
        private DevExpress.XtraGrid.Columns.GridColumn colSpentTimeInHours1;
        private DevExpress.XtraLayout.LayoutControlItem lcigridControl1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnReNr;
        private DevExpress.XtraBars.Navigation.AccordionControl accordionControl1;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer1;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit TimeIDFilterUIEditorContainerEdit;
        private DevExpress.Utils.Filtering.FilteringUIContext filteringUIContext1;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer2;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit StartWorkFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer3;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit EndWorkFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer4;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit SpentTimeFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer5;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit SpentTimeStringFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer6;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit SpentTimeInHoursFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer7;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit ProcessedBillingFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer8;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit WorkTypeFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer9;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit NoteFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer10;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit NoteENFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer11;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit filterUIEditorContainerEdit1;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer12;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit CreatorFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer13;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit InvoiceNumberFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement1;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement2;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement3;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement4;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement5;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement6;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement7;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement8;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement9;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement10;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement11;
        private DevExpress.XtraBars.Navigation.AccordionControlElement TimeToProjectsBaseTemplates;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement12;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement13;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement14;
        private DevExpress.XtraLayout.LayoutControlItem lciaccordionControl1;
        private DevExpress.Utils.Filtering.FilteringUIContext filteringUIContext2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnProject;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer14;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit filterUIEditorContainerEdit2;
        private DevExpress.XtraBars.Navigation.AccordionControlElement BaseProject;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnStundensatz;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTotalSalary;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement16;
        private DevExpress.XtraBars.Navigation.AccordionControlElement AbrechnungStarten;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnpNr;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxWorkType;
        private DevExpress.XtraGrid.Columns.GridColumn colInternalNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEditInternalNote;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusInvoiceCheckUp;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxInvoiceCheckupStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colInternalCategoryJobs;
        private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEditCategoryJobs;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement17;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accExportToExcel;
    }
   }
