using K3Daten;
using System.Drawing;
using System.Windows.Forms;

namespace MITETOR.UI.DataControls
{
    partial class GanttChart
    {
        /// <summary>
        ///  Required designer variable.
        ///  Erforderliche Designer-Variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        ///  Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">
        ///  <see langword="true"/> if managed resources should be disposed; otherwise, <see langword="false"/>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        ///  Erforderliche Methode für die Designerunterstützung.
        ///  Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GanttChart));
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            chkDescription = new DevExpress.XtraEditors.CheckEdit();
            ganttControl1 = new DevExpress.XtraGantt.GanttControl();
            treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            colTemplateNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colHeadline = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colAssignedWorkers = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemCheckedComboBoxEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            xpCollectionResources = new DevExpress.Xpo.XPCollection(components);
            colTaskDefiendStartDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            colTaskLatestCompletionDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            colEstimation = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colTotalTimeSpent = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colIsWorkInProgress = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colIsResolved = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colHeadlineEN = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colDescriptionPlainText = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colDescriptionENPlainText = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colDescriptionEN = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colCreationDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colCreator = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colCountDocs = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colCountEMails = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colTotalTimeSpentInMinutes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colSpentTimeString = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colWorkPercentage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colOnlyStaff = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colAssignedSprint = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colKanbanStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colRunningNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colIsInGanttUse = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colProgressForGantt = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colTaskCompletion = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colCompletionDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemDateEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            entfernenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            xpCollection1 = new DevExpress.Xpo.XPCollection(components);
            unitOfWork1 = new DevExpress.Xpo.UnitOfWork(components);
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            xpCollectionTasks = new DevExpress.Xpo.XPCollection(components);
            ganttBarController1 = new DevExpress.XtraGantt.Ribbon.GanttBarController();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkDescription.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ganttControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckedComboBoxEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xpCollectionResources).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit1.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit2.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit3.CalendarTimeProperties).BeginInit();
            contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)xpCollection1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)unitOfWork1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xpCollectionTasks).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ganttBarController1).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(chkDescription);
            layoutControl1.Controls.Add(ganttControl1);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = Root;
            layoutControl1.Size = new Size(875, 418);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // chkDescription
            // 
            chkDescription.EditValue = true;
            chkDescription.Location = new Point(12, 12);
            chkDescription.Name = "chkDescription";
            chkDescription.Properties.Caption = "Beschreibung";
            chkDescription.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgToggle1;
            chkDescription.Size = new Size(851, 22);
            chkDescription.StyleController = layoutControl1;
            chkDescription.TabIndex = 5;
            chkDescription.CheckedChanged += chkDescription_CheckedChanged;
            // 
            // ganttControl1
            // 
            ganttControl1.AllowDrop = true;
            ganttControl1.Appearance.Dependency.BorderColor = Color.Red;
            ganttControl1.Appearance.Dependency.ForeColor = Color.Red;
            ganttControl1.Appearance.Dependency.Options.UseBorderColor = true;
            ganttControl1.Appearance.Dependency.Options.UseForeColor = true;
            ganttControl1.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] { treeListBand1 });
            ganttControl1.ChartMappings.BaselineDurationFieldName = "BaselineDuration";
            ganttControl1.ChartMappings.DurationFieldName = "Duration";
            ganttControl1.ChartMappings.FinishDateFieldName = "TaskLatestCompletionDate";
            ganttControl1.ChartMappings.PredecessorsFieldName = "GetRedecessorIDs";
            ganttControl1.ChartMappings.ProgressFieldName = "ProgressForGantt";
            ganttControl1.ChartMappings.StartDateFieldName = "TaskDefiendStartDate";
            ganttControl1.ChartMappings.TextFieldName = "Headline";
            ganttControl1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { colType, colHeadline, colHeadlineEN, colDescription, colDescriptionPlainText, colDescriptionENPlainText, colDescriptionEN, colCreationDate, colCreator, colCountDocs, colCountEMails, colTemplateNumber, colTotalTimeSpent, colTotalTimeSpentInMinutes, colSpentTimeString, colWorkPercentage, colEstimation, colIsResolved, colIsWorkInProgress, colOnlyStaff, colAssignedSprint, colKanbanStatus, colAssignedWorkers, colRunningNumber, colIsInGanttUse, colProgressForGantt, colTaskCompletion, colCompletionDate, colTaskLatestCompletionDate, colTaskDefiendStartDate, treeListColumn1, treeListColumn2, treeListColumn3, treeListColumn4, treeListColumn5, treeListColumn6 });
            ganttControl1.ContextMenuStrip = contextMenuStrip1;
            ganttControl1.DataSource = xpCollection1;
            ganttControl1.Location = new Point(12, 38);
            ganttControl1.Name = "ganttControl1";
            ganttControl1.OptionsBehavior.AllowRecursiveNodeChecking = true;
            ganttControl1.OptionsBehavior.AllowSplitTasks = DevExpress.Utils.DefaultBoolean.False;
            ganttControl1.OptionsBehavior.EditingMode = DevExpress.XtraTreeList.TreeListEditingMode.EditForm;
            ganttControl1.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.DoubleClick;
            ganttControl1.OptionsBehavior.TaskDateChangeMode = DevExpress.XtraGantt.Options.TaskDateChangeMode.Drag;
            ganttControl1.OptionsCustomization.AllowModifyDependencies = DevExpress.Utils.DefaultBoolean.True;
            ganttControl1.OptionsCustomization.AllowModifyProgress = DevExpress.Utils.DefaultBoolean.True;
            ganttControl1.OptionsCustomization.AllowModifyTasks = DevExpress.Utils.DefaultBoolean.True;
            ganttControl1.OptionsEditForm.EditFormColumnCount = 1;
            ganttControl1.OptionsEditForm.ShowOnDoubleClick = DevExpress.Utils.DefaultBoolean.True;
            ganttControl1.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = true;
            ganttControl1.OptionsFind.AlwaysVisible = true;
            ganttControl1.OptionsMenu.ShowConditionalFormattingItem = true;
            ganttControl1.OptionsMenu.ShowFooterItem = true;
            ganttControl1.OptionsSelection.UseIndicatorForSelection = true;
            ganttControl1.OptionsView.AllowBandColumnsMultiRow = true;
            ganttControl1.OptionsView.AutoCalcPreviewLineCount = true;
            ganttControl1.OptionsView.RootCheckBoxStyle = DevExpress.XtraTreeList.NodeCheckBoxStyle.Check;
            ganttControl1.OptionsView.ShowBandsMode = DevExpress.Utils.DefaultBoolean.False;
            ganttControl1.OptionsView.ShowBaselines = true;
            ganttControl1.OptionsView.ShowCaption = true;
            ganttControl1.OptionsView.ShowHierarchyIndentationLines = DevExpress.Utils.DefaultBoolean.True;
            ganttControl1.OptionsView.ShowIndentAsRowStyle = true;
            ganttControl1.OptionsView.ShowPreview = true;
            ganttControl1.OptionsView.ShowRowFooterSummary = true;
            ganttControl1.OptionsView.ShowSummaryFooter = true;
            ganttControl1.OptionsView.ShowTreeLines = DevExpress.Utils.DefaultBoolean.True;
            ganttControl1.OptionsView.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Solid;
            ganttControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckedComboBoxEdit1, repositoryItemDateEdit1, repositoryItemDateEdit2, repositoryItemDateEdit3, repositoryItemCheckEdit1, repositoryItemCheckEdit2 });
            ganttControl1.Size = new Size(851, 368);
            ganttControl1.SplitTaskMappings.StartDateFieldName = "TaskDefiendStartDate";
            ganttControl1.SplitterPosition = 400;
            ganttControl1.TabIndex = 4;
            ganttControl1.TreeListMappings.KeyFieldName = "BaseID";
            ganttControl1.TreeListMappings.ParentFieldName = "ReferenceToParent.BaseID";
            ganttControl1.TreeListMappings.PreviewFieldName = "DescriptionPlainText";
            ganttControl1.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeView;
            ganttControl1.ZoomMode = DevExpress.XtraGantt.GanttZoomMode.FitToZoomChart;
            ganttControl1.TaskDependencyModificationCompleted += ganttControl1_TaskDependencyModificationCompleted;
            ganttControl1.TaskDependencyModification += ganttControl1_TaskDependencyModification;
            ganttControl1.TaskMoveStarted += ganttControl1_TaskMoveStarted;
            ganttControl1.TaskMoved += ganttControl1_TaskMoved;
            // 
            // treeListBand1
            // 
            treeListBand1.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] { treeListBand2 });
            treeListBand1.Caption = "treeListBand1";
            treeListBand1.Name = "treeListBand1";
            // 
            // treeListBand2
            // 
            treeListBand2.Caption = "treeListBand2";
            treeListBand2.Columns.Add(colTemplateNumber);
            treeListBand2.Columns.Add(colHeadline);
            treeListBand2.Columns.Add(colAssignedWorkers);
            treeListBand2.Columns.Add(colTaskDefiendStartDate);
            treeListBand2.Columns.Add(colTaskLatestCompletionDate);
            treeListBand2.Columns.Add(colEstimation);
            treeListBand2.Columns.Add(colTotalTimeSpent);
            treeListBand2.Columns.Add(colIsWorkInProgress);
            treeListBand2.Columns.Add(colIsResolved);
            treeListBand2.Name = "treeListBand2";
            // 
            // colTemplateNumber
            // 
            colTemplateNumber.AppearanceCell.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            colTemplateNumber.AppearanceCell.Options.UseFont = true;
            colTemplateNumber.Caption = "p-Nr";
            colTemplateNumber.FieldName = "TemplateNumber";
            colTemplateNumber.Name = "colTemplateNumber";
            colTemplateNumber.Visible = true;
            colTemplateNumber.VisibleIndex = 0;
            colTemplateNumber.Width = 38;
            // 
            // colHeadline
            // 
            colHeadline.AppearanceCell.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            colHeadline.AppearanceCell.Options.UseFont = true;
            colHeadline.FieldName = "Headline";
            colHeadline.Name = "colHeadline";
            colHeadline.Visible = true;
            colHeadline.VisibleIndex = 1;
            colHeadline.Width = 262;
            // 
            // colAssignedWorkers
            // 
            colAssignedWorkers.ColumnEdit = repositoryItemCheckedComboBoxEdit1;
            colAssignedWorkers.FieldName = "AssignedWorkers";
            colAssignedWorkers.Name = "colAssignedWorkers";
            colAssignedWorkers.RowIndex = 1;
            colAssignedWorkers.Visible = true;
            colAssignedWorkers.VisibleIndex = 2;
            colAssignedWorkers.Width = 150;
            // 
            // repositoryItemCheckedComboBoxEdit1
            // 
            repositoryItemCheckedComboBoxEdit1.AllowMultiSelect = true;
            repositoryItemCheckedComboBoxEdit1.AutoHeight = false;
            repositoryItemCheckedComboBoxEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemCheckedComboBoxEdit1.DataSource = xpCollectionResources;
            repositoryItemCheckedComboBoxEdit1.DisplayMember = "DisplayName";
            repositoryItemCheckedComboBoxEdit1.IncrementalSearch = true;
            repositoryItemCheckedComboBoxEdit1.Name = "repositoryItemCheckedComboBoxEdit1";
            repositoryItemCheckedComboBoxEdit1.ValueMember = "TNID";
            // 
            // xpCollectionResources
            // 
            xpCollectionResources.CriteriaString = "[internerMitarbeiter] = True";
            xpCollectionResources.ObjectType = typeof(tblTeilnehmer);
            // 
            // colTaskDefiendStartDate
            // 
            colTaskDefiendStartDate.ColumnEdit = repositoryItemDateEdit1;
            colTaskDefiendStartDate.FieldName = "TaskDefiendStartDate";
            colTaskDefiendStartDate.Name = "colTaskDefiendStartDate";
            colTaskDefiendStartDate.RowIndex = 1;
            colTaskDefiendStartDate.Visible = true;
            colTaskDefiendStartDate.VisibleIndex = 3;
            colTaskDefiendStartDate.Width = 25;
            // 
            // repositoryItemDateEdit1
            // 
            repositoryItemDateEdit1.AutoHeight = false;
            repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // colTaskLatestCompletionDate
            // 
            colTaskLatestCompletionDate.ColumnEdit = repositoryItemDateEdit2;
            colTaskLatestCompletionDate.FieldName = "TaskLatestCompletionDate";
            colTaskLatestCompletionDate.Name = "colTaskLatestCompletionDate";
            colTaskLatestCompletionDate.RowIndex = 1;
            colTaskLatestCompletionDate.Visible = true;
            colTaskLatestCompletionDate.VisibleIndex = 4;
            colTaskLatestCompletionDate.Width = 25;
            // 
            // repositoryItemDateEdit2
            // 
            repositoryItemDateEdit2.AutoHeight = false;
            repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
            // 
            // colEstimation
            // 
            colEstimation.FieldName = "Estimation";
            colEstimation.Name = "colEstimation";
            colEstimation.RowIndex = 1;
            colEstimation.Visible = true;
            colEstimation.VisibleIndex = 5;
            colEstimation.Width = 25;
            // 
            // colTotalTimeSpent
            // 
            colTotalTimeSpent.FieldName = "TotalTimeSpent";
            colTotalTimeSpent.Name = "colTotalTimeSpent";
            colTotalTimeSpent.OptionsColumn.AllowEdit = false;
            colTotalTimeSpent.RowIndex = 1;
            colTotalTimeSpent.Visible = true;
            colTotalTimeSpent.VisibleIndex = 6;
            colTotalTimeSpent.Width = 25;
            // 
            // colIsWorkInProgress
            // 
            colIsWorkInProgress.Caption = "P";
            colIsWorkInProgress.ColumnEdit = repositoryItemCheckEdit1;
            colIsWorkInProgress.FieldName = "IsWorkInProgress";
            colIsWorkInProgress.Name = "colIsWorkInProgress";
            colIsWorkInProgress.RowIndex = 1;
            colIsWorkInProgress.Visible = true;
            colIsWorkInProgress.VisibleIndex = 7;
            colIsWorkInProgress.Width = 25;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colIsResolved
            // 
            colIsResolved.Caption = "R";
            colIsResolved.ColumnEdit = repositoryItemCheckEdit2;
            colIsResolved.FieldName = "IsResolved";
            colIsResolved.Name = "colIsResolved";
            colIsResolved.RowIndex = 1;
            colIsResolved.Visible = true;
            colIsResolved.VisibleIndex = 8;
            colIsResolved.Width = 25;
            // 
            // repositoryItemCheckEdit2
            // 
            repositoryItemCheckEdit2.AutoHeight = false;
            repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // colType
            // 
            colType.FieldName = "Type";
            colType.Name = "colType";
            // 
            // colHeadlineEN
            // 
            colHeadlineEN.FieldName = "HeadlineEN";
            colHeadlineEN.Name = "colHeadlineEN";
            // 
            // colDescription
            // 
            colDescription.FieldName = "Description";
            colDescription.Name = "colDescription";
            // 
            // colDescriptionPlainText
            // 
            colDescriptionPlainText.FieldName = "DescriptionPlainText";
            colDescriptionPlainText.Name = "colDescriptionPlainText";
            // 
            // colDescriptionENPlainText
            // 
            colDescriptionENPlainText.FieldName = "DescriptionENPlainText";
            colDescriptionENPlainText.Name = "colDescriptionENPlainText";
            // 
            // colDescriptionEN
            // 
            colDescriptionEN.FieldName = "DescriptionEN";
            colDescriptionEN.Name = "colDescriptionEN";
            // 
            // colCreationDate
            // 
            colCreationDate.FieldName = "CreationDate";
            colCreationDate.Name = "colCreationDate";
            // 
            // colCreator
            // 
            colCreator.FieldName = "Creator";
            colCreator.Name = "colCreator";
            // 
            // colCountDocs
            // 
            colCountDocs.FieldName = "CountDocs";
            colCountDocs.Name = "colCountDocs";
            // 
            // colCountEMails
            // 
            colCountEMails.FieldName = "CountEMails";
            colCountEMails.Name = "colCountEMails";
            // 
            // colTotalTimeSpentInMinutes
            // 
            colTotalTimeSpentInMinutes.FieldName = "TotalTimeSpentInMinutes";
            colTotalTimeSpentInMinutes.Name = "colTotalTimeSpentInMinutes";
            // 
            // colSpentTimeString
            // 
            colSpentTimeString.FieldName = "SpentTimeString";
            colSpentTimeString.Name = "colSpentTimeString";
            colSpentTimeString.Visible = true;
            colSpentTimeString.VisibleIndex = 3;
            // 
            // colWorkPercentage
            // 
            colWorkPercentage.FieldName = "WorkPercentage";
            colWorkPercentage.Name = "colWorkPercentage";
            // 
            // colOnlyStaff
            // 
            colOnlyStaff.FieldName = "OnlyStaff";
            colOnlyStaff.Name = "colOnlyStaff";
            // 
            // colAssignedSprint
            // 
            colAssignedSprint.FieldName = "AssignedSprint";
            colAssignedSprint.Name = "colAssignedSprint";
            // 
            // colKanbanStatus
            // 
            colKanbanStatus.FieldName = "KanbanStatus";
            colKanbanStatus.Name = "colKanbanStatus";
            // 
            // colRunningNumber
            // 
            colRunningNumber.FieldName = "RunningNumber";
            colRunningNumber.Name = "colRunningNumber";
            // 
            // colIsInGanttUse
            // 
            colIsInGanttUse.FieldName = "IsInGanttUse";
            colIsInGanttUse.Name = "colIsInGanttUse";
            // 
            // colProgressForGantt
            // 
            colProgressForGantt.FieldName = "ProgressForGantt";
            colProgressForGantt.Name = "colProgressForGantt";
            // 
            // colTaskCompletion
            // 
            colTaskCompletion.FieldName = "TaskCompletion";
            colTaskCompletion.Name = "colTaskCompletion";
            // 
            // colCompletionDate
            // 
            colCompletionDate.ColumnEdit = repositoryItemDateEdit3;
            colCompletionDate.FieldName = "CompletionDate";
            colCompletionDate.Name = "colCompletionDate";
            colCompletionDate.Visible = true;
            colCompletionDate.VisibleIndex = 6;
            // 
            // repositoryItemDateEdit3
            // 
            repositoryItemDateEdit3.AutoHeight = false;
            repositoryItemDateEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemDateEdit3.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemDateEdit3.Name = "repositoryItemDateEdit3";
            // 
            // treeListColumn1
            // 
            treeListColumn1.Caption = "Vorgaenger";
            treeListColumn1.CustomizationCaption = "Vorgaenger";
            treeListColumn1.FieldName = "PredecessorIDs";
            treeListColumn1.Name = "treeListColumn1";
            treeListColumn1.Visible = true;
            treeListColumn1.VisibleIndex = 7;
            // 
            // treeListColumn2
            // 
            treeListColumn2.Caption = "Duration";
            treeListColumn2.CustomizationCaption = "Duration";
            treeListColumn2.FieldName = "Duration";
            treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn3
            // 
            treeListColumn3.Caption = "Base Duration";
            treeListColumn3.CustomizationCaption = "Base Duration";
            treeListColumn3.FieldName = "BaselineDuration";
            treeListColumn3.Name = "treeListColumn3";
            // 
            // treeListColumn4
            // 
            treeListColumn4.Caption = "Base Start";
            treeListColumn4.CustomizationCaption = "Base Start";
            treeListColumn4.FieldName = "BaselineStartDate";
            treeListColumn4.Name = "treeListColumn4";
            // 
            // treeListColumn5
            // 
            treeListColumn5.Caption = "Base Finish";
            treeListColumn5.CustomizationCaption = "Base Finish";
            treeListColumn5.FieldName = "BaselineFinishDate";
            treeListColumn5.Name = "treeListColumn5";
            // 
            // treeListColumn6
            // 
            treeListColumn6.Caption = "Progress";
            treeListColumn6.CustomizationCaption = "Progress";
            treeListColumn6.FieldName = "ProgressForGantt";
            treeListColumn6.Name = "treeListColumn6";
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { entfernenToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(126, 26);
            // 
            // entfernenToolStripMenuItem
            // 
            entfernenToolStripMenuItem.Name = "entfernenToolStripMenuItem";
            entfernenToolStripMenuItem.Size = new Size(125, 22);
            entfernenToolStripMenuItem.Text = "Entfernen";
            entfernenToolStripMenuItem.Click += entfernenToolStripMenuItem_Click;
            // 
            // xpCollection1
            // 
            xpCollection1.DisplayableProperties = resources.GetString("xpCollection1.DisplayableProperties");
            xpCollection1.ObjectType = typeof(ProjectsTask);
            xpCollection1.Session = unitOfWork1;
            xpCollection1.Sorting.AddRange(new DevExpress.Xpo.SortProperty[] { new DevExpress.Xpo.SortProperty("[TemplateNumber]", DevExpress.Xpo.DB.SortingDirection.Ascending) });
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2 });
            Root.Name = "Root";
            Root.Size = new Size(875, 418);
            Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = ganttControl1;
            layoutControlItem1.Location = new Point(0, 26);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(855, 372);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = chkDescription;
            layoutControlItem2.Location = new Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(855, 26);
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // xpCollectionTasks
            // 
            xpCollectionTasks.ObjectType = typeof(ProjectsTask);
            // 
            // ganttBarController1
            // 
            ganttBarController1.Control = ganttControl1;
            // 
            // GanttChart
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(layoutControl1);
            Name = "GanttChart";
            Size = new Size(875, 418);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chkDescription.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ganttControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckedComboBoxEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)xpCollectionResources).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit1.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit2.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit2).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit2).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit3.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit3).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)xpCollection1).EndInit();
            ((System.ComponentModel.ISupportInitialize)unitOfWork1).EndInit();
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)xpCollectionTasks).EndInit();
            ((System.ComponentModel.ISupportInitialize)ganttBarController1).EndInit();
            ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraGantt.GanttControl ganttControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.Xpo.XPCollection xpCollectionTasks;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colHeadline;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colHeadlineEN;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDescriptionPlainText;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDescriptionENPlainText;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDescriptionEN;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCreationDate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCreator;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCountDocs;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCountEMails;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTemplateNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTotalTimeSpent;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTotalTimeSpentInMinutes;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSpentTimeString;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colWorkPercentage;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colEstimation;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colIsResolved;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colIsWorkInProgress;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colOnlyStaff;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colAssignedSprint;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colKanbanStatus;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colAssignedWorkers;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colRunningNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colIsInGanttUse;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colProgressForGantt;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTaskCompletion;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCompletionDate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTaskLatestCompletionDate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTaskDefiendStartDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEdit1;
        private DevExpress.XtraGantt.Ribbon.GanttBarController ganttBarController1;
        private DevExpress.Xpo.XPCollection xpCollectionResources;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.Xpo.XPCollection xpCollection1;
        private DevExpress.Xpo.UnitOfWork unitOfWork1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem entfernenToolStripMenuItem;
        private DevExpress.XtraEditors.CheckEdit chkDescription;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
    }
}
