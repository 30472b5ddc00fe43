using System.Windows.Forms;

namespace P3.Booking
{
    partial class productOrder
    {
        /// <summary>
        /// The offer management of a customer: the contract (tblTarifeTeilnehmer) with its payment method,
        /// invoice receiver and applicant, its order lines with their totals and description, the products
        /// and the project items that can be added as lines, and the documents of the offer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions1 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.searchLookUpEditContracts = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.cboZahlart = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lePaymentReference = new DevExpress.XtraEditors.LookUpEdit();
            this.lblSaveInvoiceReceiver = new DevExpress.XtraEditors.LabelControl();
            this.leApplicant = new DevExpress.XtraEditors.LookUpEdit();
            this.lblSaveApplicant = new DevExpress.XtraEditors.LabelControl();
            this.dGVOrder = new DevExpress.XtraGrid.GridControl();
            this.gridViewOrder = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemSpinEditAnzahl = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemCalcEditRabatt = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.contextMenuStripOrder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.beschreibungBearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preisAnpassenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gewähltenEintragLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.richEditControl1 = new DevExpress.XtraRichEdit.RichEditControl();
            this.lblSaveDescription = new DevExpress.XtraEditors.LabelControl();
            this.dgvProducts = new DevExpress.XtraGrid.GridControl();
            this.gridViewProducts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xpCollectionProducts = new DevExpress.Xpo.XPCollection(this.components);
            this.contextMenuStripProducts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelControlAnscihtSpeichern = new DevExpress.XtraEditors.LabelControl();
            this.NavigationTree = new DevExpress.XtraTreeList.TreeList();
            this.colHeadline = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colEstimation = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.dGVDocs = new DevExpress.XtraGrid.GridControl();
            this.gridDocs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupContract = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupInvoiceDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupProjects = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcisearchLookUpEditContracts = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcicboZahlart = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcilePaymentReference = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcilblSaveInvoiceReceiver = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcileApplicant = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcilblSaveApplicant = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcidGVOrder = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcilabelControl1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcirichEditControl1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcilblSaveDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcidgvProducts = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcilabelControlAnscihtSpeichern = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNavigationTree = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcidGVDocs = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.popupMenuOrders = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuProducts = new DevExpress.XtraBars.PopupMenu(this.components);
            this.splashScreenManager2 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::P3.WaitForm1), true, true, typeof(System.Windows.Forms.UserControl));
            this.colOrderItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescriptionProduct = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVAT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscountInCurrency = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalPriceNetto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalPriceBrutto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRetailPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVATProduct = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocCreator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnlineOffer = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavigationTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVDocs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDocs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.contextMenuStripOrder.SuspendLayout();
            this.contextMenuStripProducts.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.searchLookUpEditContracts);
            this.layoutControl1.Controls.Add(this.cboZahlart);
            this.layoutControl1.Controls.Add(this.lePaymentReference);
            this.layoutControl1.Controls.Add(this.lblSaveInvoiceReceiver);
            this.layoutControl1.Controls.Add(this.leApplicant);
            this.layoutControl1.Controls.Add(this.lblSaveApplicant);
            this.layoutControl1.Controls.Add(this.dGVOrder);
            this.layoutControl1.Controls.Add(this.labelControl1);
            this.layoutControl1.Controls.Add(this.richEditControl1);
            this.layoutControl1.Controls.Add(this.lblSaveDescription);
            this.layoutControl1.Controls.Add(this.dgvProducts);
            this.layoutControl1.Controls.Add(this.labelControlAnscihtSpeichern);
            this.layoutControl1.Controls.Add(this.NavigationTree);
            this.layoutControl1.Controls.Add(this.dGVDocs);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(1100, 760);
            this.layoutControl1.TabIndex = 0;
            // 
            // searchLookUpEditContracts
            // 
            this.searchLookUpEditContracts.Name = "searchLookUpEditContracts";
            this.searchLookUpEditContracts.Properties.ValueMember = "AutoIDNMTeilnehmerTarife";
            this.searchLookUpEditContracts.Properties.DisplayMember = "Description";
            this.searchLookUpEditContracts.EditValueChanged += new System.EventHandler(this.searchLookUpEditContracts_EditValueChanged);
            // 
            // cboZahlart
            // 
            this.cboZahlart.Name = "cboZahlart";
            this.cboZahlart.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lePaymentReference
            // 
            this.lePaymentReference.Name = "lePaymentReference";
            this.lePaymentReference.Properties.ValueMember = "TNID";
            this.lePaymentReference.Properties.DisplayMember = "DisplayName";
            // 
            // lblSaveInvoiceReceiver
            // 
            this.lblSaveInvoiceReceiver.Name = "lblSaveInvoiceReceiver";
            this.lblSaveInvoiceReceiver.Text = "Rechnungsempfänger speichern";
            this.lblSaveInvoiceReceiver.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSaveInvoiceReceiver.Click += new System.EventHandler(this.lblSaveInvoiceReceiver_Click);
            // 
            // leApplicant
            // 
            this.leApplicant.Name = "leApplicant";
            this.leApplicant.Properties.ValueMember = "TNID";
            this.leApplicant.Properties.DisplayMember = "DisplayName";
            // 
            // lblSaveApplicant
            // 
            this.lblSaveApplicant.Name = "lblSaveApplicant";
            this.lblSaveApplicant.Text = "Antragsteller speichern";
            this.lblSaveApplicant.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSaveApplicant.Click += new System.EventHandler(this.lblSaveApplicant_Click);
            // 
            // dGVOrder
            // 
            this.dGVOrder.ContextMenuStrip = this.contextMenuStripOrder;
            this.dGVOrder.MainView = this.gridViewOrder;
            this.dGVOrder.Name = "dGVOrder";
            this.dGVOrder.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemSpinEditAnzahl, this.repositoryItemCalcEditRabatt });
            this.dGVOrder.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewOrder });
            this.dGVOrder.Click += new System.EventHandler(this.dGVOrder_Click);
            // 
            // gridViewOrder
            // 
            this.gridViewOrder.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colOrderItem, this.colDescriptionProduct, this.colQuantity, this.colUnitPrice, this.colVAT, this.colDiscountInCurrency, this.colTotalPriceNetto, this.colTotalPriceBrutto });
            this.gridViewOrder.GridControl = this.dGVOrder;
            this.gridViewOrder.Name = "gridViewOrder";
            this.gridViewOrder.Click += new System.EventHandler(this.gridViewOrder_Click);
            // 
            // colOrderItem
            // 
            this.colOrderItem.Caption = "Pos.";
            this.colOrderItem.FieldName = "OrderItem";
            this.colOrderItem.Name = "colOrderItem";
            this.colOrderItem.OptionsColumn.AllowEdit = false;
            this.colOrderItem.Visible = true;
            this.colOrderItem.VisibleIndex = 0;
            // 
            // colDescriptionProduct
            // 
            this.colDescriptionProduct.Caption = "Produkt";
            this.colDescriptionProduct.FieldName = "DescriptionProduct";
            this.colDescriptionProduct.Name = "colDescriptionProduct";
            this.colDescriptionProduct.Visible = true;
            this.colDescriptionProduct.VisibleIndex = 1;
            // 
            // colQuantity
            // 
            this.colQuantity.Caption = "Anzahl";
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.ColumnEdit = this.repositoryItemSpinEditAnzahl;
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 2;
            // 
            // colUnitPrice
            // 
            this.colUnitPrice.Caption = "Einzelpreis";
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            this.colUnitPrice.OptionsColumn.AllowEdit = false;
            this.colUnitPrice.Visible = true;
            this.colUnitPrice.VisibleIndex = 3;
            // 
            // colVAT
            // 
            this.colVAT.Caption = "USt. %";
            this.colVAT.FieldName = "VAT";
            this.colVAT.Name = "colVAT";
            this.colVAT.OptionsColumn.AllowEdit = false;
            this.colVAT.Visible = true;
            this.colVAT.VisibleIndex = 4;
            // 
            // colDiscountInCurrency
            // 
            this.colDiscountInCurrency.Caption = "Rabatt";
            this.colDiscountInCurrency.FieldName = "DiscountInCurrency";
            this.colDiscountInCurrency.Name = "colDiscountInCurrency";
            this.colDiscountInCurrency.ColumnEdit = this.repositoryItemCalcEditRabatt;
            this.colDiscountInCurrency.Visible = true;
            this.colDiscountInCurrency.VisibleIndex = 5;
            // 
            // colTotalPriceNetto
            // 
            this.colTotalPriceNetto.Caption = "Netto";
            this.colTotalPriceNetto.FieldName = "TotalPriceNetto";
            this.colTotalPriceNetto.Name = "colTotalPriceNetto";
            this.colTotalPriceNetto.OptionsColumn.AllowEdit = false;
            this.colTotalPriceNetto.Visible = true;
            this.colTotalPriceNetto.VisibleIndex = 6;
            // 
            // colTotalPriceBrutto
            // 
            this.colTotalPriceBrutto.Caption = "Brutto";
            this.colTotalPriceBrutto.FieldName = "TotalPriceBrutto";
            this.colTotalPriceBrutto.Name = "colTotalPriceBrutto";
            this.colTotalPriceBrutto.OptionsColumn.AllowEdit = false;
            this.colTotalPriceBrutto.Visible = true;
            this.colTotalPriceBrutto.VisibleIndex = 7;
            // 
            // repositoryItemSpinEditAnzahl
            // 
            this.repositoryItemSpinEditAnzahl.Name = "repositoryItemSpinEditAnzahl";
            this.repositoryItemSpinEditAnzahl.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemSpinEditAnzahl_Validating);
            // 
            // repositoryItemCalcEditRabatt
            // 
            this.repositoryItemCalcEditRabatt.Name = "repositoryItemCalcEditRabatt";
            this.repositoryItemCalcEditRabatt.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemCalcEditRabatt_Validating);
            this.repositoryItemCalcEditRabatt.EditValueChanged += new System.EventHandler(this.repositoryItemCalcEditRabatt_ValueChanged);
            // 
            // contextMenuStripOrder
            // 
            this.contextMenuStripOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.beschreibungBearbeitenToolStripMenuItem, this.preisAnpassenToolStripMenuItem, this.gewähltenEintragLöschenToolStripMenuItem });
            this.contextMenuStripOrder.Name = "contextMenuStripOrder";
            // 
            // beschreibungBearbeitenToolStripMenuItem
            // 
            this.beschreibungBearbeitenToolStripMenuItem.Name = "beschreibungBearbeitenToolStripMenuItem";
            this.beschreibungBearbeitenToolStripMenuItem.Text = "Beschreibung bearbeiten";
            this.beschreibungBearbeitenToolStripMenuItem.Click += new System.EventHandler(this.beschreibungBearbeitenToolStripMenuItem_Click);
            // 
            // preisAnpassenToolStripMenuItem
            // 
            this.preisAnpassenToolStripMenuItem.Name = "preisAnpassenToolStripMenuItem";
            this.preisAnpassenToolStripMenuItem.Text = "Preis anpassen";
            this.preisAnpassenToolStripMenuItem.Click += new System.EventHandler(this.preisAnpassenToolStripMenuItem_Click);
            // 
            // gewähltenEintragLöschenToolStripMenuItem
            // 
            this.gewähltenEintragLöschenToolStripMenuItem.Name = "gewähltenEintragLöschenToolStripMenuItem";
            this.gewähltenEintragLöschenToolStripMenuItem.Text = "Gewählten Eintrag löschen";
            this.gewähltenEintragLöschenToolStripMenuItem.Click += new System.EventHandler(this.gewähltenEintragLöschenToolStripMenuItem_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Summe Brutto: 0, Summe Netto: 0, Summe Rabatt: 0, USt.: 0";
            // 
            // richEditControl1
            // 
            this.richEditControl1.Name = "richEditControl1";
            this.richEditControl1.Click += new System.EventHandler(this.richEditControl1_Click);
            // 
            // lblSaveDescription
            // 
            this.lblSaveDescription.Name = "lblSaveDescription";
            this.lblSaveDescription.Text = "Beschreibung speichern";
            this.lblSaveDescription.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSaveDescription.Click += new System.EventHandler(this.lblSaveDescription_Click);
            // 
            // dgvProducts
            // 
            this.dgvProducts.ContextMenuStrip = this.contextMenuStripProducts;
            this.dgvProducts.DataSource = this.xpCollectionProducts;
            this.dgvProducts.MainView = this.gridViewProducts;
            this.dgvProducts.Name = "dgvProducts";
            this.dgvProducts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewProducts });
            // 
            // gridViewProducts
            // 
            this.gridViewProducts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colProductName, this.colRetailPrice, this.colVATProduct });
            this.gridViewProducts.GridControl = this.dgvProducts;
            this.gridViewProducts.Name = "gridViewProducts";
            this.gridViewProducts.DoubleClick += new System.EventHandler(this.gridViewProducts_DoubleClick);
            // 
            // colProductName
            // 
            this.colProductName.Caption = "Produkt";
            this.colProductName.FieldName = "ProductName";
            this.colProductName.Name = "colProductName";
            this.colProductName.OptionsColumn.AllowEdit = false;
            this.colProductName.Visible = true;
            this.colProductName.VisibleIndex = 0;
            // 
            // colRetailPrice
            // 
            this.colRetailPrice.Caption = "Preis";
            this.colRetailPrice.FieldName = "RetailPrice";
            this.colRetailPrice.Name = "colRetailPrice";
            this.colRetailPrice.OptionsColumn.AllowEdit = false;
            this.colRetailPrice.Visible = true;
            this.colRetailPrice.VisibleIndex = 1;
            // 
            // colVATProduct
            // 
            this.colVATProduct.Caption = "USt. %";
            this.colVATProduct.FieldName = "VAT";
            this.colVATProduct.Name = "colVATProduct";
            this.colVATProduct.OptionsColumn.AllowEdit = false;
            this.colVATProduct.Visible = true;
            this.colVATProduct.VisibleIndex = 2;
            // 
            // xpCollectionProducts
            // 
            this.xpCollectionProducts.ObjectType = typeof(K3Daten.tblProducts);
            // 
            // contextMenuStripProducts
            // 
            this.contextMenuStripProducts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.refreshToolStripMenuItem });
            this.contextMenuStripProducts.Name = "contextMenuStripProducts";
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Text = "Aktualisieren";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // labelControlAnscihtSpeichern
            // 
            this.labelControlAnscihtSpeichern.Name = "labelControlAnscihtSpeichern";
            this.labelControlAnscihtSpeichern.Text = "Ansicht speichern";
            this.labelControlAnscihtSpeichern.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControlAnscihtSpeichern.Click += new System.EventHandler(this.labelControlAnscihtSpeichern_Click);
            // 
            // NavigationTree
            // 
            this.NavigationTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.colHeadline, this.colEstimation });
            this.NavigationTree.KeyFieldName = "BaseID";
            this.NavigationTree.ParentFieldName = "ReferenceToParent.BaseID";
            this.NavigationTree.Name = "NavigationTree";
            // 
            // colHeadline
            // 
            this.colHeadline.Caption = "Projekteintrag";
            this.colHeadline.FieldName = "Headline";
            this.colHeadline.Name = "colHeadline";
            this.colHeadline.Visible = true;
            this.colHeadline.VisibleIndex = 0;
            // 
            // colEstimation
            // 
            this.colEstimation.Caption = "Aufwand (min)";
            this.colEstimation.FieldName = "Estimation";
            this.colEstimation.Name = "colEstimation";
            this.colEstimation.Visible = true;
            this.colEstimation.VisibleIndex = 1;
            // 
            // dGVDocs
            // 
            this.dGVDocs.MainView = this.gridDocs;
            this.dGVDocs.Name = "dGVDocs";
            this.dGVDocs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridDocs });
            // 
            // gridDocs
            // 
            this.gridDocs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colDocName, this.colDocDate, this.colDocCreator, this.colOnlineOffer });
            this.gridDocs.GridControl = this.dGVDocs;
            this.gridDocs.Name = "gridDocs";
            this.gridDocs.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridDocs_CustomUnboundColumnData);
            // 
            // colDocName
            // 
            this.colDocName.Caption = "Dokument";
            this.colDocName.FieldName = "DocName";
            this.colDocName.Name = "colDocName";
            this.colDocName.OptionsColumn.AllowEdit = false;
            this.colDocName.Visible = true;
            this.colDocName.VisibleIndex = 0;
            // 
            // colDocDate
            // 
            this.colDocDate.Caption = "Datum";
            this.colDocDate.FieldName = "docDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            this.colDocDate.Visible = true;
            this.colDocDate.VisibleIndex = 1;
            // 
            // colDocCreator
            // 
            this.colDocCreator.Caption = "Erstellt von";
            this.colDocCreator.FieldName = "Creator";
            this.colDocCreator.Name = "colDocCreator";
            this.colDocCreator.OptionsColumn.AllowEdit = false;
            this.colDocCreator.Visible = true;
            this.colDocCreator.VisibleIndex = 2;
            // 
            // colOnlineOffer
            // 
            this.colOnlineOffer.Caption = "Online-Angebot";
            this.colOnlineOffer.FieldName = "OnlineOffer";
            this.colOnlineOffer.Name = "colOnlineOffer";
            this.colOnlineOffer.OptionsColumn.AllowEdit = false;
            this.colOnlineOffer.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.colOnlineOffer.Visible = true;
            this.colOnlineOffer.VisibleIndex = 3;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlGroupContract, this.layoutControlGroupInvoiceDetails, this.layoutControlGroup3, this.layoutControlGroupProjects, this.layoutControlGroup5 });
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(1100, 760);
            this.Root.TextVisible = false;
            // 
            // layoutControlGroupContract
            // 
            this.layoutControlGroupContract.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.lcisearchLookUpEditContracts, this.lcicboZahlart, this.lcilePaymentReference, this.lcilblSaveInvoiceReceiver, this.lcileApplicant, this.lcilblSaveApplicant });
            this.layoutControlGroupContract.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupContract.Name = "layoutControlGroupContract";
            this.layoutControlGroupContract.Size = new System.Drawing.Size(660, 150);
            this.layoutControlGroupContract.Text = "Vertrag";
            // 
            // lcisearchLookUpEditContracts
            // 
            this.lcisearchLookUpEditContracts.Control = this.searchLookUpEditContracts;
            this.lcisearchLookUpEditContracts.Location = new System.Drawing.Point(0, 0);
            this.lcisearchLookUpEditContracts.Name = "lcisearchLookUpEditContracts";
            this.lcisearchLookUpEditContracts.Size = new System.Drawing.Size(636, 24);
            this.lcisearchLookUpEditContracts.Text = "Vertrag";
            // 
            // lcicboZahlart
            // 
            this.lcicboZahlart.Control = this.cboZahlart;
            this.lcicboZahlart.Location = new System.Drawing.Point(0, 24);
            this.lcicboZahlart.Name = "lcicboZahlart";
            this.lcicboZahlart.Size = new System.Drawing.Size(636, 24);
            this.lcicboZahlart.Text = "Zahlart";
            // 
            // lcilePaymentReference
            // 
            this.lcilePaymentReference.Control = this.lePaymentReference;
            this.lcilePaymentReference.Location = new System.Drawing.Point(0, 48);
            this.lcilePaymentReference.Name = "lcilePaymentReference";
            this.lcilePaymentReference.Size = new System.Drawing.Size(420, 24);
            this.lcilePaymentReference.Text = "Rechnungsempfänger";
            // 
            // lcilblSaveInvoiceReceiver
            // 
            this.lcilblSaveInvoiceReceiver.Control = this.lblSaveInvoiceReceiver;
            this.lcilblSaveInvoiceReceiver.Location = new System.Drawing.Point(420, 48);
            this.lcilblSaveInvoiceReceiver.Name = "lcilblSaveInvoiceReceiver";
            this.lcilblSaveInvoiceReceiver.Size = new System.Drawing.Size(216, 24);
            this.lcilblSaveInvoiceReceiver.TextVisible = false;
            // 
            // lcileApplicant
            // 
            this.lcileApplicant.Control = this.leApplicant;
            this.lcileApplicant.Location = new System.Drawing.Point(0, 72);
            this.lcileApplicant.Name = "lcileApplicant";
            this.lcileApplicant.Size = new System.Drawing.Size(420, 24);
            this.lcileApplicant.Text = "Antragsteller";
            // 
            // lcilblSaveApplicant
            // 
            this.lcilblSaveApplicant.Control = this.lblSaveApplicant;
            this.lcilblSaveApplicant.Location = new System.Drawing.Point(420, 72);
            this.lcilblSaveApplicant.Name = "lcilblSaveApplicant";
            this.lcilblSaveApplicant.Size = new System.Drawing.Size(216, 24);
            this.lcilblSaveApplicant.TextVisible = false;
            // 
            // layoutControlGroupInvoiceDetails
            // 
            this.layoutControlGroupInvoiceDetails.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] { new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Angebot", true, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Das Angebot im Texteditor schreiben", -1, true, null, true, false, true, "Offer", -1), new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Rechnung", true, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Die Rechnung aus den Positionen erstellen", -1, true, null, true, false, true, "Invoice", -1), new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Online-Angebot", true, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Das Angebot online zur Bestätigung stellen", -1, true, null, true, false, true, "OnlineOffer", -1) });
            this.layoutControlGroupInvoiceDetails.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroupInvoiceDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.lcidGVOrder, this.lcilabelControl1, this.lcirichEditControl1, this.lcilblSaveDescription });
            this.layoutControlGroupInvoiceDetails.Location = new System.Drawing.Point(0, 150);
            this.layoutControlGroupInvoiceDetails.Name = "layoutControlGroupInvoiceDetails";
            this.layoutControlGroupInvoiceDetails.Size = new System.Drawing.Size(660, 420);
            this.layoutControlGroupInvoiceDetails.Text = "Positionen";
            this.layoutControlGroupInvoiceDetails.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(this.layoutControlGroupInvoiceDetails_CustomButtonClick);
            // 
            // lcidGVOrder
            // 
            this.lcidGVOrder.Control = this.dGVOrder;
            this.lcidGVOrder.Location = new System.Drawing.Point(0, 0);
            this.lcidGVOrder.Name = "lcidGVOrder";
            this.lcidGVOrder.Size = new System.Drawing.Size(636, 230);
            this.lcidGVOrder.TextVisible = false;
            // 
            // lcilabelControl1
            // 
            this.lcilabelControl1.Control = this.labelControl1;
            this.lcilabelControl1.Location = new System.Drawing.Point(0, 230);
            this.lcilabelControl1.Name = "lcilabelControl1";
            this.lcilabelControl1.Size = new System.Drawing.Size(636, 20);
            this.lcilabelControl1.TextVisible = false;
            // 
            // lcirichEditControl1
            // 
            this.lcirichEditControl1.Control = this.richEditControl1;
            this.lcirichEditControl1.Location = new System.Drawing.Point(0, 250);
            this.lcirichEditControl1.Name = "lcirichEditControl1";
            this.lcirichEditControl1.Size = new System.Drawing.Size(636, 110);
            this.lcirichEditControl1.TextVisible = false;
            // 
            // lcilblSaveDescription
            // 
            this.lcilblSaveDescription.Control = this.lblSaveDescription;
            this.lcilblSaveDescription.Location = new System.Drawing.Point(0, 360);
            this.lcilblSaveDescription.Name = "lcilblSaveDescription";
            this.lcilblSaveDescription.Size = new System.Drawing.Size(636, 20);
            this.lcilblSaveDescription.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] { new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Ansicht laden", true, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Eine gespeicherte Ansicht laden", -1, true, null, true, false, true, "LoadView", -1), new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Ansicht speichern", true, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Die Ansicht der Positionen speichern", -1, true, null, true, false, true, "SaveView", -1) });
            this.layoutControlGroup3.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.lcidgvProducts, this.lcilabelControlAnscihtSpeichern });
            this.layoutControlGroup3.Location = new System.Drawing.Point(660, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(440, 300);
            this.layoutControlGroup3.Text = "Produkte";
            this.layoutControlGroup3.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(this.layoutControlGroup3_CustomButtonClick);
            // 
            // lcidgvProducts
            // 
            this.lcidgvProducts.Control = this.dgvProducts;
            this.lcidgvProducts.Location = new System.Drawing.Point(0, 0);
            this.lcidgvProducts.Name = "lcidgvProducts";
            this.lcidgvProducts.Size = new System.Drawing.Size(416, 236);
            this.lcidgvProducts.TextVisible = false;
            // 
            // lcilabelControlAnscihtSpeichern
            // 
            this.lcilabelControlAnscihtSpeichern.Control = this.labelControlAnscihtSpeichern;
            this.lcilabelControlAnscihtSpeichern.Location = new System.Drawing.Point(0, 236);
            this.lcilabelControlAnscihtSpeichern.Name = "lcilabelControlAnscihtSpeichern";
            this.lcilabelControlAnscihtSpeichern.Size = new System.Drawing.Size(416, 20);
            this.lcilabelControlAnscihtSpeichern.TextVisible = false;
            // 
            // layoutControlGroupProjects
            // 
            this.layoutControlGroupProjects.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.lciNavigationTree });
            this.layoutControlGroupProjects.Location = new System.Drawing.Point(660, 300);
            this.layoutControlGroupProjects.Name = "layoutControlGroupProjects";
            this.layoutControlGroupProjects.Size = new System.Drawing.Size(440, 270);
            this.layoutControlGroupProjects.Text = "Projekteinträge";
            // 
            // lciNavigationTree
            // 
            this.lciNavigationTree.Control = this.NavigationTree;
            this.lciNavigationTree.Location = new System.Drawing.Point(0, 0);
            this.lciNavigationTree.Name = "lciNavigationTree";
            this.lciNavigationTree.Size = new System.Drawing.Size(416, 226);
            this.lciNavigationTree.TextVisible = false;
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] { new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Word Dokument", true, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Ein Dokument im Texteditor schreiben", -1, true, null, true, false, true, "AddWordDocument", -1), new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Datei", true, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Eine Datei als Angebotsdokument hinzufügen", -1, true, null, true, false, true, "AddDocument", -1) });
            this.layoutControlGroup5.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.lcidGVDocs });
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 570);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(1100, 190);
            this.layoutControlGroup5.Text = "Dokumente";
            this.layoutControlGroup5.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(this.layoutControlGroup5_CustomButtonClick);
            // 
            // lcidGVDocs
            // 
            this.lcidGVDocs.Control = this.dGVDocs;
            this.lcidGVDocs.Location = new System.Drawing.Point(0, 0);
            this.lcidGVDocs.Name = "lcidGVDocs";
            this.lcidGVDocs.Size = new System.Drawing.Size(1076, 146);
            this.lcidGVDocs.TextVisible = false;
            // 
            // barManager1
            // 
            this.barManager1.Form = this;
            // 
            // popupMenuOrders
            // 
            this.popupMenuOrders.Manager = this.barManager1;
            this.popupMenuOrders.Name = "popupMenuOrders";
            // 
            // popupMenuProducts
            // 
            this.popupMenuProducts.Manager = this.barManager1;
            this.popupMenuProducts.Name = "popupMenuProducts";
            // 
            // productOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "productOrder";
            this.Size = new System.Drawing.Size(1100, 760);
            this.VisibleChanged += new System.EventHandler(this.productOrder_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavigationTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVDocs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDocs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.contextMenuStripOrder.ResumeLayout(false);
            this.contextMenuStripProducts.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SearchLookUpEdit searchLookUpEditContracts;
        private DevExpress.XtraEditors.ComboBoxEdit cboZahlart;
        private DevExpress.XtraEditors.LookUpEdit lePaymentReference;
        private DevExpress.XtraEditors.LabelControl lblSaveInvoiceReceiver;
        private DevExpress.XtraEditors.LookUpEdit leApplicant;
        private DevExpress.XtraEditors.LabelControl lblSaveApplicant;
        private DevExpress.XtraGrid.GridControl dGVOrder;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewOrder;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditAnzahl;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEditRabatt;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripOrder;
        private System.Windows.Forms.ToolStripMenuItem beschreibungBearbeitenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preisAnpassenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gewähltenEintragLöschenToolStripMenuItem;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraRichEdit.RichEditControl richEditControl1;
        private DevExpress.XtraEditors.LabelControl lblSaveDescription;
        private DevExpress.XtraGrid.GridControl dgvProducts;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewProducts;
        private DevExpress.Xpo.XPCollection xpCollectionProducts;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripProducts;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private DevExpress.XtraEditors.LabelControl labelControlAnscihtSpeichern;
        private DevExpress.XtraTreeList.TreeList NavigationTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colHeadline;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colEstimation;
        private DevExpress.XtraGrid.GridControl dGVDocs;
        private DevExpress.XtraGrid.Views.Grid.GridView gridDocs;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupContract;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupInvoiceDetails;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupProjects;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem lcisearchLookUpEditContracts;
        private DevExpress.XtraLayout.LayoutControlItem lcicboZahlart;
        private DevExpress.XtraLayout.LayoutControlItem lcilePaymentReference;
        private DevExpress.XtraLayout.LayoutControlItem lcilblSaveInvoiceReceiver;
        private DevExpress.XtraLayout.LayoutControlItem lcileApplicant;
        private DevExpress.XtraLayout.LayoutControlItem lcilblSaveApplicant;
        private DevExpress.XtraLayout.LayoutControlItem lcidGVOrder;
        private DevExpress.XtraLayout.LayoutControlItem lcilabelControl1;
        private DevExpress.XtraLayout.LayoutControlItem lcirichEditControl1;
        private DevExpress.XtraLayout.LayoutControlItem lcilblSaveDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcidgvProducts;
        private DevExpress.XtraLayout.LayoutControlItem lcilabelControlAnscihtSpeichern;
        private DevExpress.XtraLayout.LayoutControlItem lciNavigationTree;
        private DevExpress.XtraLayout.LayoutControlItem lcidGVDocs;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.PopupMenu popupMenuOrders;
        private DevExpress.XtraBars.PopupMenu popupMenuProducts;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager2;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderItem;
        private DevExpress.XtraGrid.Columns.GridColumn colDescriptionProduct;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colVAT;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountInCurrency;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalPriceNetto;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalPriceBrutto;
        private DevExpress.XtraGrid.Columns.GridColumn colProductName;
        private DevExpress.XtraGrid.Columns.GridColumn colRetailPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colVATProduct;
        private DevExpress.XtraGrid.Columns.GridColumn colDocName;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocCreator;
        private DevExpress.XtraGrid.Columns.GridColumn colOnlineOffer;
    }
}
