/*
 * Runs a marketing filter query when the form loads and shows the matching records in a grid. An
 * accordion of filter editors lets the user narrow those records further, and an export item opens
 * a MarketingResultsOutputForm with the result. UpdateFilterData has to be called before the form
 * loads, because the Load handler reads the filter it stores. The DataSource setter both stores
 * the query result and rebinds the grid. On export, if the grid has an active filter, only the
 * rows the grid shows are copied into DataSourceFiltered and handed on; otherwise the whole
 * DataSource is.
 */
using DevExpress.XtraEditors;
using MITETOR.UI.CommonControls;
using System;
using System.Windows.Forms;

namespace MITETOR.MarketingTool
{
    using DevExpress.Utils.Filtering;
    using DevExpress.XtraBars.Navigation;
    using DevExpress.XtraEditors.Filtering;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using DevExpress.XtraSplashScreen;
    using K3Daten;
    using K3Daten.Data.ContactAddressSelection;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    public class MarketingResultsPreselectionForm : XtraForm
    {
        // Localisation
        private static string TLS_Datenabfrageausgefuehrt = "Díe Datenabfrage wird ausgeführt...";
        /// <summary>
        /// Shown after loading when the query returned zero records.
        /// </summary>
        private static string TLS_KeineUebereinstimmendenDatensaetze = "Die Filter-Ausführung hat keine übereinstimmenden Datensätze gefunden!\nAm besten Sie überprüfen und modifizieren ggf. Ihre Filter-Kritierien auf der vorherigen Seite.";
        /// <summary>
        /// Shown when export is clicked while DataSource is null or empty.
        /// </summary>
        private static string TLS_KeineDatenvorhanden = "Keine Daten zum Exportieren vorhanden!";

        /// <summary>
        /// Set only by UpdateFilterData and read once in the Load handler as the query criteria. If
        /// UpdateFilterData was not called first, it is still null at that point.
        /// </summary>
        private MarketingFilter _internalFilter;
        /// <summary>
        /// Used in the window title and passed to the output form as its name.
        /// </summary>
        private string _filterName;
        private IList<MarketingSearchRecord> _dataSource;
        /// <summary>
        /// Reset to an empty list on each load. Replaced by a new list of the grid's visible rows
        /// on each export made while a grid filter is active.
        /// </summary>
        private IList<MarketingSearchRecord> _dataSourceFiltered;
        /// <summary>
        /// Stays null when the form is built with the parameterless constructor.
        /// </summary>
        private readonly IMarketingQueriesDataPool _dataPool;

        private GridControl gridControl1;
        private GridView gridView1;
        private SplashScreenManager splashScreenManager1;
        private LayoutControl layoutControl1;
        private LayoutControlGroup Root;
        private LayoutControlItem layoutControlItemDataGrid;
        private BindingSource marketingSearchRecordBindingSource;
        private GridColumn colParticipantName;
        private GridColumn colOrganisation;
        private GridColumn colParticipantAdresse;
        private GridColumn colBeziehung;
        private GridColumn colProductOrKursName;
        private GridColumn colProductOrKursnummer;
        private GridColumn colStartDatum;
        private GridColumn colEndDatum;
        private GridColumn colKursgruppe;
        private GridColumn colKursgruppenDetail;
        private GridColumn colKursKategory;
        private GridColumn colKursRaum;
        private GridColumn colKursRaumKuerzel;
        private GridColumn colKursStandort;
        private GridColumn colBestellPosition;
        private GridColumn colBestellmenge;
        private AccordionControl accordionControl1;
        private LayoutControlItem layoutControlItemAccordionControl;
        private SplitterItem splitterItem1;
        private AccordionControlElement accCeExportData;
        private GridColumn colKursKuerzel;
        /// <summary>
        /// Connects the accordion's filter editors to gridView1. Choosing values in any editor
        /// changes the grid's filter, and that filter is what the export handler checks through
        /// ActiveFilterString.
        /// </summary>
        private FilteringUIContext filteringUIContext1;
        private AccordionContentContainer accordionContentContainer1;
        private FilterUIEditorContainerEdit ParticipantNameFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer2;
        private FilterUIEditorContainerEdit OrganisationFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer3;
        private FilterUIEditorContainerEdit ParticipantAdresseFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer4;
        private FilterUIEditorContainerEdit BeziehungFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer5;
        private FilterUIEditorContainerEdit ProductOrKursNameFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer6;
        private FilterUIEditorContainerEdit ProductOrKursnummerFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer7;
        private FilterUIEditorContainerEdit StartDatumFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer8;
        private FilterUIEditorContainerEdit EndDatumFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainerBuchungsDatum;
        private FilterUIEditorContainerEdit BuchungsDatumFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer9;
        private FilterUIEditorContainerEdit KursgruppeFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer10;
        private FilterUIEditorContainerEdit KursgruppenDetailFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer11;
        private FilterUIEditorContainerEdit KursKategoryFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer12;
        private FilterUIEditorContainerEdit KursRaumFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer13;
        private FilterUIEditorContainerEdit KursRaumKuerzelFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer14;
        private FilterUIEditorContainerEdit KursStandortFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer15;
        private FilterUIEditorContainerEdit BestellPositionFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer16;
        private FilterUIEditorContainerEdit BestellmengeFilterUIEditorContainerEdit;
        private AccordionContentContainer accordionContentContainer17;
        private FilterUIEditorContainerEdit KursKuerzelFilterUIEditorContainerEdit;
        private AccordionControlElement accordionControlElement1;
        private AccordionControlElement accordionControlElement2;
        private AccordionControlElement accordionControlElement3;
        private AccordionControlElement accordionControlElement4;
        private AccordionControlElement accordionControlElement5;
        private AccordionControlElement accordionControlElement6;
        private AccordionControlElement accordionControlElement7;
        private AccordionControlElement accordionControlElement8;
        private AccordionControlElement accordionControlElement9;
        private AccordionControlElement accordionControlElementBuchungsDatum;
        private AccordionControlElement accordionControlElement10;
        private AccordionControlElement accordionControlElement11;
        private AccordionControlElement accordionControlElement12;
        private AccordionControlElement accordionControlElement13;
        private AccordionControlElement accordionControlElement14;
        private AccordionControlElement accordionControlElement15;
        private AccordionControlElement accordionControlElement16;
        private AccordionControlElement accordionControlElement17;
        private AccordionControlElement accordionControlElement18;
        private AccordionControlSeparator accordionControlSeparator1;
        private AccordionControlElement accordionControlElement19;
        private GridColumn colBuchungsDatum;
        private GridColumn colExpired;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GridColumn colQuitReason;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds and localizes the UI only. It attaches no Load handler and sets no data pool, so
        /// no query runs and the grid stays empty.
        /// </summary>
        public MarketingResultsPreselectionForm()
        {
            InitializeComponent();
            this.LocalizeNow();
        }

        public MarketingResultsPreselectionForm(IMarketingQueriesDataPool dataPool)
        {
            InitializeComponent();
            this.LocalizeNow();
            _dataPool = dataPool;
            // The query runs on Load rather than here so that the caller can call UpdateFilterData
            // between construction and showing the form.
            Load += OnFilterResultFormLoad;
        }

        private void OnFilterResultFormLoad(object sender, EventArgs e)
        {
            this.InvokeWithSplashScreen(TLS_Datenabfrageausgefuehrt, () =>
            {
                // Clears the grid before the query runs, so records from an earlier load are not
                // shown while the splash screen is up.
                DataSource = new MarketingSearchRecord[] { };
                FilterQuery filterQuery = new FilterQuery(false, _dataPool);
                DataSource = filterQuery.RunMarketingFilterQuery(_internalFilter);
                // Starts each load with no exported selection.
                DataSourceFiltered = new List<MarketingSearchRecord>();
            });
            // Checked after the splash action returns, so the warning appears once the splash
            // screen is gone.
            if (DataSource.Count == 0)
            {
                this.ShowWarning(TLS_KeineUebereinstimmendenDatensaetze);
            }
        }

        /// <summary>
        /// Setting this property also points gridControl1 at the new list, which replaces the
        /// BindingSource assigned in InitializeComponent.
        /// </summary>
        public IList<MarketingSearchRecord> DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                gridControl1.DataSource = _dataSource;
                // The first column is colParticipantName, the first one added in
                // InitializeComponent. With ShowFooter on, its footer shows a row count, and the
                // summary menu is locked so the user cannot switch that count to another summary
                // type.
                var statisticColumn = gridView1.Columns.First();
                statisticColumn.AllowSummaryMenu = false;
                statisticColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            }
        }

        /// <summary>
        /// Unlike DataSource, this setter only stores the list and does not touch the grid.
        /// </summary>
        public IList<MarketingSearchRecord> DataSourceFiltered
        {
            get { return _dataSourceFiltered; }
            set
            {
                _dataSourceFiltered = value;
            }
        }

        private void accCeExportData_Click(object sender, EventArgs e)
        {
            // The null-conditional makes this true both for a null DataSource (the lifted
            // comparison null > 0 is false) and for a count of 0.
            if (!(DataSource?.Count > 0))
            {
                this.ShowWarning(TLS_KeineDatenvorhanden);
                return;
            }

            this.InvokeWithSplashScreen("Das Datenexport-Modul wird geladen...", () =>
            {
                // An empty filter string means no editor or column filter is active, so the else
                // branch exports every record.
                if (!string.IsNullOrEmpty(gridView1.ActiveFilterString))
                {
                    DataSourceFiltered = new List<MarketingSearchRecord>();
                    // RowCount counts only the rows that pass the filter, and they are taken in
                    // the grid's current sort order. For example, with 120 records and a filter
                    // leaving 15, handles 0 to 14 are copied.
                    for (int rowHandle = 0; rowHandle < gridView1.RowCount; rowHandle++)
                    {
                        DataSourceFiltered.Add((MarketingSearchRecord)gridView1.GetRow(rowHandle));
                    }
                    // EnsureIReadOnlyList turns the list into the IParticipantBookingRelation form
                    // that MarketingResultsOutputForm takes.
                    var dataSource = DataSourceFiltered.EnsureIReadOnlyList<IParticipantBookingRelation>();
                    var marketingResultsOutputForm = new MarketingResultsOutputForm(dataSource, _filterName);
                    // Show opens the output form non-modally, so this form stays usable and
                    // further exports open further windows.
                    marketingResultsOutputForm.Show();
                }
                else
                {
                    // Exports the full query result, including records the user has not scrolled
                    // to.
                    var dataSource = DataSource.EnsureIReadOnlyList<IParticipantBookingRelation>();
                    var marketingResultsOutputForm = new MarketingResultsOutputForm(dataSource, _filterName);
                    marketingResultsOutputForm.Show();
                }
            });
        }

        /// <summary>
        /// Sets the values the next Load uses. Calling it after the form has loaded only changes
        /// the title and the name passed on export; it does not rerun the query.
        /// </summary>
        internal void UpdateFilterData(MarketingFilter internalFilter, string filterName)
        {
            _internalFilter = internalFilter;
            _filterName = filterName;
            // For example, a filter named "Newsletter" gives the product name followed by " -
            // Newsletter: Daten-Feinauswahl".
            Text = Application.ProductName + " - " + _filterName + ": Daten-Feinauswahl";
        }

        /// <summary>
        /// components holds the BindingSource and filteringUIContext1, which were created with it
        /// as their container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each filter editor binds its EditValue to the filteringUIContext1 property of the same
        /// name as a grid column's FieldName. Date columns get date-range editors, BestellPosition
        /// and Bestellmenge get range editors, and the rest get lookup editors. Every column except
        /// BuchungsDatum and KursKuerzel is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            splashScreenManager1 = new SplashScreenManager(this, typeof(WaitForm1), true, true);
            gridControl1 = new GridControl();
            marketingSearchRecordBindingSource = new BindingSource(components);
            gridView1 = new GridView();
            colParticipantName = new GridColumn();
            colOrganisation = new GridColumn();
            colParticipantAdresse = new GridColumn();
            colBeziehung = new GridColumn();
            colProductOrKursName = new GridColumn();
            colProductOrKursnummer = new GridColumn();
            colStartDatum = new GridColumn();
            colEndDatum = new GridColumn();
            colBuchungsDatum = new GridColumn();
            colKursgruppe = new GridColumn();
            colKursgruppenDetail = new GridColumn();
            colKursKategory = new GridColumn();
            colKursRaum = new GridColumn();
            colKursRaumKuerzel = new GridColumn();
            colKursStandort = new GridColumn();
            colBestellPosition = new GridColumn();
            colBestellmenge = new GridColumn();
            colKursKuerzel = new GridColumn();
            colExpired = new GridColumn();
            repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            layoutControl1 = new LayoutControl();
            accordionControl1 = new AccordionControl();
            accordionContentContainer1 = new AccordionContentContainer();
            ParticipantNameFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            filteringUIContext1 = new FilteringUIContext(components);
            accordionContentContainer2 = new AccordionContentContainer();
            OrganisationFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer3 = new AccordionContentContainer();
            ParticipantAdresseFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer4 = new AccordionContentContainer();
            BeziehungFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer5 = new AccordionContentContainer();
            ProductOrKursNameFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer6 = new AccordionContentContainer();
            ProductOrKursnummerFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer7 = new AccordionContentContainer();
            StartDatumFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer8 = new AccordionContentContainer();
            EndDatumFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainerBuchungsDatum = new AccordionContentContainer();
            BuchungsDatumFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer17 = new AccordionContentContainer();
            KursKuerzelFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer9 = new AccordionContentContainer();
            KursgruppeFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer10 = new AccordionContentContainer();
            KursgruppenDetailFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer11 = new AccordionContentContainer();
            KursKategoryFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer12 = new AccordionContentContainer();
            KursRaumFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer13 = new AccordionContentContainer();
            KursRaumKuerzelFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer14 = new AccordionContentContainer();
            KursStandortFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer15 = new AccordionContentContainer();
            BestellPositionFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accordionContentContainer16 = new AccordionContentContainer();
            BestellmengeFilterUIEditorContainerEdit = new FilterUIEditorContainerEdit();
            accCeExportData = new AccordionControlElement();
            accordionControlSeparator1 = new AccordionControlSeparator();
            accordionControlElement19 = new AccordionControlElement();
            accordionControlElement2 = new AccordionControlElement();
            accordionControlElement3 = new AccordionControlElement();
            accordionControlElement4 = new AccordionControlElement();
            accordionControlElement5 = new AccordionControlElement();
            accordionControlElement6 = new AccordionControlElement();
            accordionControlElement7 = new AccordionControlElement();
            accordionControlElement8 = new AccordionControlElement();
            accordionControlElement9 = new AccordionControlElement();
            accordionControlElementBuchungsDatum = new AccordionControlElement();
            accordionControlElement18 = new AccordionControlElement();
            accordionControlElement10 = new AccordionControlElement();
            accordionControlElement11 = new AccordionControlElement();
            accordionControlElement12 = new AccordionControlElement();
            accordionControlElement13 = new AccordionControlElement();
            accordionControlElement14 = new AccordionControlElement();
            accordionControlElement15 = new AccordionControlElement();
            accordionControlElement16 = new AccordionControlElement();
            accordionControlElement17 = new AccordionControlElement();
            accordionControlElement1 = new AccordionControlElement();
            Root = new LayoutControlGroup();
            layoutControlItemDataGrid = new LayoutControlItem();
            splitterItem1 = new SplitterItem();
            layoutControlItemAccordionControl = new LayoutControlItem();
            colQuitReason = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)marketingSearchRecordBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)accordionControl1).BeginInit();
            accordionControl1.SuspendLayout();
            accordionContentContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ParticipantNameFilterUIEditorContainerEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)filteringUIContext1).BeginInit();
            accordionContentContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)OrganisationFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ParticipantAdresseFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)BeziehungFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ProductOrKursNameFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ProductOrKursnummerFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)StartDatumFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)EndDatumFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainerBuchungsDatum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)BuchungsDatumFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)KursKuerzelFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)KursgruppeFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)KursgruppenDetailFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)KursKategoryFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)KursRaumFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)KursRaumKuerzelFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)KursStandortFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)BestellPositionFilterUIEditorContainerEdit.Properties).BeginInit();
            accordionContentContainer16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)BestellmengeFilterUIEditorContainerEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemDataGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAccordionControl).BeginInit();
            SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // gridControl1
            // 
            gridControl1.DataSource = marketingSearchRecordBindingSource;
            gridControl1.Location = new Point(251, 12);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemCheckEdit1 });
            gridControl1.Size = new Size(772, 470);
            gridControl1.TabIndex = 0;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // marketingSearchRecordBindingSource
            // 
            marketingSearchRecordBindingSource.DataSource = typeof(MarketingSearchRecord);
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new GridColumn[] {
                colParticipantName,
                colOrganisation,
                colParticipantAdresse,
                colBeziehung,
                colProductOrKursName,
                colProductOrKursnummer,
                colStartDatum,
                colEndDatum,
                colBuchungsDatum,
                colKursgruppe,
                colKursgruppenDetail,
                colKursKategory,
                colKursRaum,
                colKursRaumKuerzel,
                colKursStandort,
                colBestellPosition,
                colBestellmenge,
                colKursKuerzel,
                colExpired,
                colQuitReason });
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            gridView1.OptionsView.ShowFooter = true;
            gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colParticipantName
            // 
            colParticipantName.Caption = "Teilnehmername";
            colParticipantName.FieldName = "ParticipantName";
            colParticipantName.Name = "colParticipantName";
            colParticipantName.OptionsColumn.ReadOnly = true;
            colParticipantName.Visible = true;
            colParticipantName.VisibleIndex = 0;
            // 
            // colOrganisation
            // 
            colOrganisation.FieldName = "Organisation";
            colOrganisation.Name = "colOrganisation";
            colOrganisation.OptionsColumn.ReadOnly = true;
            colOrganisation.Visible = true;
            colOrganisation.VisibleIndex = 1;
            // 
            // colParticipantAdresse
            // 
            colParticipantAdresse.Caption = "Teilnehmeradresse";
            colParticipantAdresse.FieldName = "ParticipantAdresse";
            colParticipantAdresse.Name = "colParticipantAdresse";
            colParticipantAdresse.OptionsColumn.ReadOnly = true;
            colParticipantAdresse.Visible = true;
            colParticipantAdresse.VisibleIndex = 2;
            // 
            // colBeziehung
            // 
            colBeziehung.FieldName = "Beziehung";
            colBeziehung.Name = "colBeziehung";
            colBeziehung.OptionsColumn.ReadOnly = true;
            colBeziehung.Visible = true;
            colBeziehung.VisibleIndex = 3;
            // 
            // colProductOrKursName
            // 
            colProductOrKursName.Caption = "Produkt- o. Kurs-Name";
            colProductOrKursName.FieldName = "ProductOrKursName";
            colProductOrKursName.Name = "colProductOrKursName";
            colProductOrKursName.OptionsColumn.ReadOnly = true;
            colProductOrKursName.Visible = true;
            colProductOrKursName.VisibleIndex = 4;
            // 
            // colProductOrKursnummer
            // 
            colProductOrKursnummer.Caption = "Produkt- o. Kurs-Nummer";
            colProductOrKursnummer.FieldName = "ProductOrKursnummer";
            colProductOrKursnummer.Name = "colProductOrKursnummer";
            colProductOrKursnummer.OptionsColumn.ReadOnly = true;
            colProductOrKursnummer.Visible = true;
            colProductOrKursnummer.VisibleIndex = 5;
            // 
            // colStartDatum
            // 
            colStartDatum.Caption = "Startdatum";
            colStartDatum.FieldName = "StartDatum";
            colStartDatum.Name = "colStartDatum";
            colStartDatum.OptionsColumn.ReadOnly = true;
            colStartDatum.Visible = true;
            colStartDatum.VisibleIndex = 6;
            // 
            // colEndDatum
            // 
            colEndDatum.Caption = "Enddatum";
            colEndDatum.FieldName = "EndDatum";
            colEndDatum.Name = "colEndDatum";
            colEndDatum.OptionsColumn.ReadOnly = true;
            colEndDatum.Visible = true;
            colEndDatum.VisibleIndex = 7;
            // 
            // colBuchungsDatum
            // 
            colBuchungsDatum.Caption = "Buchungsdatum";
            colBuchungsDatum.FieldName = "BuchungsDatum";
            colBuchungsDatum.Name = "colBuchungsDatum";
            colBuchungsDatum.Visible = true;
            colBuchungsDatum.VisibleIndex = 17;
            // 
            // colKursgruppe
            // 
            colKursgruppe.FieldName = "Kursgruppe";
            colKursgruppe.Name = "colKursgruppe";
            colKursgruppe.OptionsColumn.ReadOnly = true;
            colKursgruppe.Visible = true;
            colKursgruppe.VisibleIndex = 9;
            // 
            // colKursgruppenDetail
            // 
            colKursgruppenDetail.Caption = "Kursgruppen-Detail";
            colKursgruppenDetail.FieldName = "KursgruppenDetail";
            colKursgruppenDetail.Name = "colKursgruppenDetail";
            colKursgruppenDetail.OptionsColumn.ReadOnly = true;
            colKursgruppenDetail.Visible = true;
            colKursgruppenDetail.VisibleIndex = 10;
            // 
            // colKursKategory
            // 
            colKursKategory.Caption = "Kurs-Kategory";
            colKursKategory.FieldName = "KursKategory";
            colKursKategory.Name = "colKursKategory";
            colKursKategory.OptionsColumn.ReadOnly = true;
            colKursKategory.Visible = true;
            colKursKategory.VisibleIndex = 11;
            // 
            // colKursRaum
            // 
            colKursRaum.Caption = "Kursraum";
            colKursRaum.FieldName = "KursRaum";
            colKursRaum.Name = "colKursRaum";
            colKursRaum.OptionsColumn.ReadOnly = true;
            colKursRaum.Visible = true;
            colKursRaum.VisibleIndex = 12;
            // 
            // colKursRaumKuerzel
            // 
            colKursRaumKuerzel.Caption = "Kursraum-Kürzel";
            colKursRaumKuerzel.FieldName = "KursRaumKuerzel";
            colKursRaumKuerzel.Name = "colKursRaumKuerzel";
            colKursRaumKuerzel.OptionsColumn.ReadOnly = true;
            colKursRaumKuerzel.Visible = true;
            colKursRaumKuerzel.VisibleIndex = 13;
            // 
            // colKursStandort
            // 
            colKursStandort.Caption = "Kursstandort";
            colKursStandort.FieldName = "KursStandort";
            colKursStandort.Name = "colKursStandort";
            colKursStandort.OptionsColumn.ReadOnly = true;
            colKursStandort.Visible = true;
            colKursStandort.VisibleIndex = 14;
            // 
            // colBestellPosition
            // 
            colBestellPosition.Caption = "Bestellposition";
            colBestellPosition.FieldName = "BestellPosition";
            colBestellPosition.Name = "colBestellPosition";
            colBestellPosition.OptionsColumn.ReadOnly = true;
            colBestellPosition.Visible = true;
            colBestellPosition.VisibleIndex = 15;
            // 
            // colBestellmenge
            // 
            colBestellmenge.FieldName = "Bestellmenge";
            colBestellmenge.Name = "colBestellmenge";
            colBestellmenge.OptionsColumn.ReadOnly = true;
            colBestellmenge.Visible = true;
            colBestellmenge.VisibleIndex = 16;
            // 
            // colKursKuerzel
            // 
            colKursKuerzel.Caption = "Kurs-Kürzel";
            colKursKuerzel.FieldName = "KursKuerzel";
            colKursKuerzel.Name = "colKursKuerzel";
            colKursKuerzel.Visible = true;
            colKursKuerzel.VisibleIndex = 8;
            // 
            // colExpired
            // 
            colExpired.Caption = "Expired";
            colExpired.ColumnEdit = repositoryItemCheckEdit1;
            colExpired.FieldName = "Expired";
            colExpired.Name = "colExpired";
            colExpired.OptionsColumn.AllowEdit = false;
            colExpired.OptionsColumn.ReadOnly = true;
            colExpired.Visible = true;
            colExpired.VisibleIndex = 18;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(accordionControl1);
            layoutControl1.Controls.Add(gridControl1);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = Root;
            layoutControl1.Size = new Size(1040, 494);
            layoutControl1.TabIndex = 1;
            layoutControl1.Text = "layoutControl1";
            // 
            // accordionControl1
            // 
            accordionControl1.Controls.Add(accordionContentContainer1);
            accordionControl1.Controls.Add(accordionContentContainer2);
            accordionControl1.Controls.Add(accordionContentContainer3);
            accordionControl1.Controls.Add(accordionContentContainer4);
            accordionControl1.Controls.Add(accordionContentContainer5);
            accordionControl1.Controls.Add(accordionContentContainer6);
            accordionControl1.Controls.Add(accordionContentContainer7);
            accordionControl1.Controls.Add(accordionContentContainer8);
            accordionControl1.Controls.Add(accordionContentContainerBuchungsDatum);
            accordionControl1.Controls.Add(accordionContentContainer17);
            accordionControl1.Controls.Add(accordionContentContainer9);
            accordionControl1.Controls.Add(accordionContentContainer10);
            accordionControl1.Controls.Add(accordionContentContainer11);
            accordionControl1.Controls.Add(accordionContentContainer12);
            accordionControl1.Controls.Add(accordionContentContainer13);
            accordionControl1.Controls.Add(accordionContentContainer14);
            accordionControl1.Controls.Add(accordionContentContainer15);
            accordionControl1.Controls.Add(accordionContentContainer16);
            accordionControl1.Elements.AddRange(new AccordionControlElement[] {
                accCeExportData,
                accordionControlSeparator1,
                accordionControlElement19,
                accordionControlElement1 });
            accordionControl1.Location = new Point(12, 12);
            accordionControl1.Name = "accordionControl1";
            accordionControl1.Size = new Size(235, 470);
            accordionControl1.StyleController = layoutControl1;
            accordionControl1.TabIndex = 5;
            accordionControl1.Text = "accordionControl1";
            // 
            // accordionContentContainer1
            // 
            accordionContentContainer1.Controls.Add(ParticipantNameFilterUIEditorContainerEdit);
            accordionContentContainer1.Name = "accordionContentContainer1";
            accordionContentContainer1.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer1.Size = new Size(218, 40);
            accordionContentContainer1.TabIndex = 1;
            // 
            // ParticipantNameFilterUIEditorContainerEdit
            // 
            ParticipantNameFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "ParticipantName", true));
            ParticipantNameFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            ParticipantNameFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            ParticipantNameFilterUIEditorContainerEdit.Location = new Point(25, 4);
            ParticipantNameFilterUIEditorContainerEdit.Name = "ParticipantNameFilterUIEditorContainerEdit";
            ParticipantNameFilterUIEditorContainerEdit.Properties.LookupUIEditorType = LookupUIEditorType.Default;
            ParticipantNameFilterUIEditorContainerEdit.Size = new Size(181, 22);
            ParticipantNameFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // filteringUIContext1
            // 
            filteringUIContext1.Client = gridView1;
            filteringUIContext1.Control = accordionControl1;
            // 
            // accordionContentContainer2
            // 
            accordionContentContainer2.Controls.Add(OrganisationFilterUIEditorContainerEdit);
            accordionContentContainer2.Name = "accordionContentContainer2";
            accordionContentContainer2.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer2.Size = new Size(218, 40);
            accordionContentContainer2.TabIndex = 2;
            // 
            // OrganisationFilterUIEditorContainerEdit
            // 
            OrganisationFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "Organisation", true));
            OrganisationFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            OrganisationFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            OrganisationFilterUIEditorContainerEdit.Location = new Point(25, 4);
            OrganisationFilterUIEditorContainerEdit.Name = "OrganisationFilterUIEditorContainerEdit";
            OrganisationFilterUIEditorContainerEdit.Properties.LookupUIEditorType = LookupUIEditorType.Default;
            OrganisationFilterUIEditorContainerEdit.Size = new Size(181, 22);
            OrganisationFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer3
            // 
            accordionContentContainer3.Controls.Add(ParticipantAdresseFilterUIEditorContainerEdit);
            accordionContentContainer3.Name = "accordionContentContainer3";
            accordionContentContainer3.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer3.Size = new Size(218, 40);
            accordionContentContainer3.TabIndex = 3;
            // 
            // ParticipantAdresseFilterUIEditorContainerEdit
            // 
            ParticipantAdresseFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "ParticipantAdresse", true));
            ParticipantAdresseFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            ParticipantAdresseFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            ParticipantAdresseFilterUIEditorContainerEdit.Location = new Point(25, 4);
            ParticipantAdresseFilterUIEditorContainerEdit.Name = "ParticipantAdresseFilterUIEditorContainerEdit";
            ParticipantAdresseFilterUIEditorContainerEdit.Properties.LookupUIEditorType = LookupUIEditorType.Default;
            ParticipantAdresseFilterUIEditorContainerEdit.Size = new Size(181, 22);
            ParticipantAdresseFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer4
            // 
            accordionContentContainer4.Controls.Add(BeziehungFilterUIEditorContainerEdit);
            accordionContentContainer4.Name = "accordionContentContainer4";
            accordionContentContainer4.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer4.Size = new Size(218, 40);
            accordionContentContainer4.TabIndex = 4;
            // 
            // BeziehungFilterUIEditorContainerEdit
            // 
            BeziehungFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "Beziehung", true));
            BeziehungFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            BeziehungFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            BeziehungFilterUIEditorContainerEdit.Location = new Point(25, 4);
            BeziehungFilterUIEditorContainerEdit.Name = "BeziehungFilterUIEditorContainerEdit";
            BeziehungFilterUIEditorContainerEdit.Properties.LookupUIEditorType = LookupUIEditorType.Default;
            BeziehungFilterUIEditorContainerEdit.Size = new Size(181, 22);
            BeziehungFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer5
            // 
            accordionContentContainer5.Controls.Add(ProductOrKursNameFilterUIEditorContainerEdit);
            accordionContentContainer5.Name = "accordionContentContainer5";
            accordionContentContainer5.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer5.Size = new Size(218, 40);
            accordionContentContainer5.TabIndex = 5;
            // 
            // ProductOrKursNameFilterUIEditorContainerEdit
            // 
            ProductOrKursNameFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "ProductOrKursName", true));
            ProductOrKursNameFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            ProductOrKursNameFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            ProductOrKursNameFilterUIEditorContainerEdit.Location = new Point(25, 4);
            ProductOrKursNameFilterUIEditorContainerEdit.Name = "ProductOrKursNameFilterUIEditorContainerEdit";
            ProductOrKursNameFilterUIEditorContainerEdit.Properties.LookupUIEditorType = LookupUIEditorType.Default;
            ProductOrKursNameFilterUIEditorContainerEdit.Size = new Size(181, 22);
            ProductOrKursNameFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer6
            // 
            accordionContentContainer6.Controls.Add(ProductOrKursnummerFilterUIEditorContainerEdit);
            accordionContentContainer6.Name = "accordionContentContainer6";
            accordionContentContainer6.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer6.Size = new Size(218, 40);
            accordionContentContainer6.TabIndex = 6;
            // 
            // ProductOrKursnummerFilterUIEditorContainerEdit
            // 
            ProductOrKursnummerFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "ProductOrKursnummer", true));
            ProductOrKursnummerFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            ProductOrKursnummerFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            ProductOrKursnummerFilterUIEditorContainerEdit.Location = new Point(25, 4);
            ProductOrKursnummerFilterUIEditorContainerEdit.Name = "ProductOrKursnummerFilterUIEditorContainerEdit";
            ProductOrKursnummerFilterUIEditorContainerEdit.Properties.LookupUIEditorType = LookupUIEditorType.Default;
            ProductOrKursnummerFilterUIEditorContainerEdit.Size = new Size(181, 22);
            ProductOrKursnummerFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer7
            // 
            accordionContentContainer7.Controls.Add(StartDatumFilterUIEditorContainerEdit);
            accordionContentContainer7.Name = "accordionContentContainer7";
            accordionContentContainer7.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer7.Size = new Size(218, 40);
            accordionContentContainer7.TabIndex = 7;
            // 
            // StartDatumFilterUIEditorContainerEdit
            // 
            StartDatumFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "StartDatum", true));
            StartDatumFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            StartDatumFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            StartDatumFilterUIEditorContainerEdit.Location = new Point(25, 4);
            StartDatumFilterUIEditorContainerEdit.Name = "StartDatumFilterUIEditorContainerEdit";
            StartDatumFilterUIEditorContainerEdit.Properties.DateTimeRangeUIEditorType = DateTimeRangeUIEditorType.Default;
            StartDatumFilterUIEditorContainerEdit.Size = new Size(181, 22);
            StartDatumFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer8
            // 
            accordionContentContainer8.Controls.Add(EndDatumFilterUIEditorContainerEdit);
            accordionContentContainer8.Name = "accordionContentContainer8";
            accordionContentContainer8.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer8.Size = new Size(218, 40);
            accordionContentContainer8.TabIndex = 8;
            // 
            // EndDatumFilterUIEditorContainerEdit
            // 
            EndDatumFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "EndDatum", true));
            EndDatumFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            EndDatumFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            EndDatumFilterUIEditorContainerEdit.Location = new Point(25, 4);
            EndDatumFilterUIEditorContainerEdit.Name = "EndDatumFilterUIEditorContainerEdit";
            EndDatumFilterUIEditorContainerEdit.Properties.DateTimeRangeUIEditorType = DateTimeRangeUIEditorType.Default;
            EndDatumFilterUIEditorContainerEdit.Size = new Size(181, 22);
            EndDatumFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainerBuchungsDatum
            // 
            accordionContentContainerBuchungsDatum.Controls.Add(BuchungsDatumFilterUIEditorContainerEdit);
            accordionContentContainerBuchungsDatum.Name = "accordionContentContainerBuchungsDatum";
            accordionContentContainerBuchungsDatum.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainerBuchungsDatum.Size = new Size(218, 40);
            accordionContentContainerBuchungsDatum.TabIndex = 18;
            // 
            // BuchungsDatumFilterUIEditorContainerEdit
            // 
            BuchungsDatumFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "BuchungsDatum", true));
            BuchungsDatumFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            BuchungsDatumFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            BuchungsDatumFilterUIEditorContainerEdit.Location = new Point(25, 4);
            BuchungsDatumFilterUIEditorContainerEdit.Name = "BuchungsDatumFilterUIEditorContainerEdit";
            BuchungsDatumFilterUIEditorContainerEdit.Properties.DateTimeRangeUIEditorType = DateTimeRangeUIEditorType.Default;
            BuchungsDatumFilterUIEditorContainerEdit.Size = new Size(181, 22);
            BuchungsDatumFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer17
            // 
            accordionContentContainer17.Controls.Add(KursKuerzelFilterUIEditorContainerEdit);
            accordionContentContainer17.Name = "accordionContentContainer17";
            accordionContentContainer17.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer17.Size = new Size(218, 40);
            accordionContentContainer17.TabIndex = 17;
            // 
            // KursKuerzelFilterUIEditorContainerEdit
            // 
            KursKuerzelFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "KursKuerzel", true));
            KursKuerzelFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            KursKuerzelFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            KursKuerzelFilterUIEditorContainerEdit.Location = new Point(25, 4);
            KursKuerzelFilterUIEditorContainerEdit.Name = "KursKuerzelFilterUIEditorContainerEdit";
            KursKuerzelFilterUIEditorContainerEdit.Properties.LookupUIEditorType = LookupUIEditorType.Default;
            KursKuerzelFilterUIEditorContainerEdit.Size = new Size(181, 22);
            KursKuerzelFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer9
            // 
            accordionContentContainer9.Controls.Add(KursgruppeFilterUIEditorContainerEdit);
            accordionContentContainer9.Name = "accordionContentContainer9";
            accordionContentContainer9.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer9.Size = new Size(218, 40);
            accordionContentContainer9.TabIndex = 9;
            // 
            // KursgruppeFilterUIEditorContainerEdit
            // 
            KursgruppeFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "Kursgruppe", true));
            KursgruppeFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            KursgruppeFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            KursgruppeFilterUIEditorContainerEdit.Location = new Point(25, 4);
            KursgruppeFilterUIEditorContainerEdit.Name = "KursgruppeFilterUIEditorContainerEdit";
            KursgruppeFilterUIEditorContainerEdit.Properties.LookupUIEditorType = LookupUIEditorType.Default;
            KursgruppeFilterUIEditorContainerEdit.Size = new Size(181, 22);
            KursgruppeFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer10
            // 
            accordionContentContainer10.Controls.Add(KursgruppenDetailFilterUIEditorContainerEdit);
            accordionContentContainer10.Name = "accordionContentContainer10";
            accordionContentContainer10.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer10.Size = new Size(218, 40);
            accordionContentContainer10.TabIndex = 10;
            // 
            // KursgruppenDetailFilterUIEditorContainerEdit
            // 
            KursgruppenDetailFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "KursgruppenDetail", true));
            KursgruppenDetailFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            KursgruppenDetailFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            KursgruppenDetailFilterUIEditorContainerEdit.Location = new Point(25, 4);
            KursgruppenDetailFilterUIEditorContainerEdit.Name = "KursgruppenDetailFilterUIEditorContainerEdit";
            KursgruppenDetailFilterUIEditorContainerEdit.Properties.LookupUIEditorType = LookupUIEditorType.Default;
            KursgruppenDetailFilterUIEditorContainerEdit.Size = new Size(181, 22);
            KursgruppenDetailFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer11
            // 
            accordionContentContainer11.Controls.Add(KursKategoryFilterUIEditorContainerEdit);
            accordionContentContainer11.Name = "accordionContentContainer11";
            accordionContentContainer11.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer11.Size = new Size(218, 40);
            accordionContentContainer11.TabIndex = 11;
            // 
            // KursKategoryFilterUIEditorContainerEdit
            // 
            KursKategoryFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "KursKategory", true));
            KursKategoryFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            KursKategoryFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            KursKategoryFilterUIEditorContainerEdit.Location = new Point(25, 4);
            KursKategoryFilterUIEditorContainerEdit.Name = "KursKategoryFilterUIEditorContainerEdit";
            KursKategoryFilterUIEditorContainerEdit.Properties.LookupUIEditorType = LookupUIEditorType.Default;
            KursKategoryFilterUIEditorContainerEdit.Size = new Size(181, 22);
            KursKategoryFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer12
            // 
            accordionContentContainer12.Controls.Add(KursRaumFilterUIEditorContainerEdit);
            accordionContentContainer12.Name = "accordionContentContainer12";
            accordionContentContainer12.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer12.Size = new Size(218, 40);
            accordionContentContainer12.TabIndex = 12;
            // 
            // KursRaumFilterUIEditorContainerEdit
            // 
            KursRaumFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "KursRaum", true));
            KursRaumFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            KursRaumFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            KursRaumFilterUIEditorContainerEdit.Location = new Point(25, 4);
            KursRaumFilterUIEditorContainerEdit.Name = "KursRaumFilterUIEditorContainerEdit";
            KursRaumFilterUIEditorContainerEdit.Properties.LookupUIEditorType = LookupUIEditorType.Default;
            KursRaumFilterUIEditorContainerEdit.Size = new Size(181, 22);
            KursRaumFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer13
            // 
            accordionContentContainer13.Controls.Add(KursRaumKuerzelFilterUIEditorContainerEdit);
            accordionContentContainer13.Name = "accordionContentContainer13";
            accordionContentContainer13.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer13.Size = new Size(218, 40);
            accordionContentContainer13.TabIndex = 13;
            // 
            // KursRaumKuerzelFilterUIEditorContainerEdit
            // 
            KursRaumKuerzelFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "KursRaumKuerzel", true));
            KursRaumKuerzelFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            KursRaumKuerzelFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            KursRaumKuerzelFilterUIEditorContainerEdit.Location = new Point(25, 4);
            KursRaumKuerzelFilterUIEditorContainerEdit.Name = "KursRaumKuerzelFilterUIEditorContainerEdit";
            KursRaumKuerzelFilterUIEditorContainerEdit.Properties.LookupUIEditorType = LookupUIEditorType.Default;
            KursRaumKuerzelFilterUIEditorContainerEdit.Size = new Size(181, 22);
            KursRaumKuerzelFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer14
            // 
            accordionContentContainer14.Controls.Add(KursStandortFilterUIEditorContainerEdit);
            accordionContentContainer14.Name = "accordionContentContainer14";
            accordionContentContainer14.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer14.Size = new Size(218, 40);
            accordionContentContainer14.TabIndex = 14;
            // 
            // KursStandortFilterUIEditorContainerEdit
            // 
            KursStandortFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "KursStandort", true));
            KursStandortFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            KursStandortFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            KursStandortFilterUIEditorContainerEdit.Location = new Point(25, 4);
            KursStandortFilterUIEditorContainerEdit.Name = "KursStandortFilterUIEditorContainerEdit";
            KursStandortFilterUIEditorContainerEdit.Properties.LookupUIEditorType = LookupUIEditorType.Default;
            KursStandortFilterUIEditorContainerEdit.Size = new Size(181, 22);
            KursStandortFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer15
            // 
            accordionContentContainer15.Controls.Add(BestellPositionFilterUIEditorContainerEdit);
            accordionContentContainer15.Name = "accordionContentContainer15";
            accordionContentContainer15.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer15.Size = new Size(218, 40);
            accordionContentContainer15.TabIndex = 15;
            // 
            // BestellPositionFilterUIEditorContainerEdit
            // 
            BestellPositionFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "BestellPosition", true));
            BestellPositionFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            BestellPositionFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            BestellPositionFilterUIEditorContainerEdit.Location = new Point(25, 4);
            BestellPositionFilterUIEditorContainerEdit.Name = "BestellPositionFilterUIEditorContainerEdit";
            BestellPositionFilterUIEditorContainerEdit.Properties.RangeUIEditorType = RangeUIEditorType.Default;
            BestellPositionFilterUIEditorContainerEdit.Size = new Size(181, 22);
            BestellPositionFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer16
            // 
            accordionContentContainer16.Controls.Add(BestellmengeFilterUIEditorContainerEdit);
            accordionContentContainer16.Name = "accordionContentContainer16";
            accordionContentContainer16.Padding = new System.Windows.Forms.Padding(-1);
            accordionContentContainer16.Size = new Size(218, 40);
            accordionContentContainer16.TabIndex = 16;
            // 
            // BestellmengeFilterUIEditorContainerEdit
            // 
            BestellmengeFilterUIEditorContainerEdit.DataBindings.Add(new Binding("EditValue", filteringUIContext1, "Bestellmenge", true));
            BestellmengeFilterUIEditorContainerEdit.Dock = DockStyle.Fill;
            BestellmengeFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            BestellmengeFilterUIEditorContainerEdit.Location = new Point(25, 4);
            BestellmengeFilterUIEditorContainerEdit.Name = "BestellmengeFilterUIEditorContainerEdit";
            BestellmengeFilterUIEditorContainerEdit.Properties.RangeUIEditorType = RangeUIEditorType.Default;
            BestellmengeFilterUIEditorContainerEdit.Size = new Size(181, 22);
            BestellmengeFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accCeExportData
            // 
            accCeExportData.Name = "accCeExportData";
            accCeExportData.Style = ElementStyle.Item;
            accCeExportData.Text = "Exportieren...";
            accCeExportData.Click += accCeExportData_Click;
            // 
            // accordionControlSeparator1
            // 
            accordionControlSeparator1.Name = "accordionControlSeparator1";
            // 
            // accordionControlElement19
            // 
            accordionControlElement19.Elements.AddRange(new AccordionControlElement[] {
                accordionControlElement2,
                accordionControlElement3,
                accordionControlElement4,
                accordionControlElement5,
                accordionControlElement6,
                accordionControlElement7,
                accordionControlElement8,
                accordionControlElement9,
                accordionControlElementBuchungsDatum,
                accordionControlElement18,
                accordionControlElement10,
                accordionControlElement11,
                accordionControlElement12,
                accordionControlElement13,
                accordionControlElement14,
                accordionControlElement15,
                accordionControlElement16,
                accordionControlElement17 });
            accordionControlElement19.Expanded = true;
            accordionControlElement19.Name = "accordionControlElement19";
            accordionControlElement19.Text = "Fein-Filterung";
            // 
            // accordionControlElement2
            // 
            accordionControlElement2.ContentContainer = accordionContentContainer1;
            accordionControlElement2.Name = "accordionControlElement2";
            accordionControlElement2.Style = ElementStyle.Item;
            accordionControlElement2.Text = "Teilnehmername";
            // 
            // accordionControlElement3
            // 
            accordionControlElement3.ContentContainer = accordionContentContainer2;
            accordionControlElement3.Name = "accordionControlElement3";
            accordionControlElement3.Style = ElementStyle.Item;
            accordionControlElement3.Text = "Organisation";
            // 
            // accordionControlElement4
            // 
            accordionControlElement4.ContentContainer = accordionContentContainer3;
            accordionControlElement4.Name = "accordionControlElement4";
            accordionControlElement4.Style = ElementStyle.Item;
            accordionControlElement4.Text = "Teilnehmeradresse";
            // 
            // accordionControlElement5
            // 
            accordionControlElement5.ContentContainer = accordionContentContainer4;
            accordionControlElement5.Name = "accordionControlElement5";
            accordionControlElement5.Style = ElementStyle.Item;
            accordionControlElement5.Text = "Beziehung";
            // 
            // accordionControlElement6
            // 
            accordionControlElement6.ContentContainer = accordionContentContainer5;
            accordionControlElement6.Name = "accordionControlElement6";
            accordionControlElement6.Style = ElementStyle.Item;
            accordionControlElement6.Text = "Produkt- o. Kurs-Name";
            // 
            // accordionControlElement7
            // 
            accordionControlElement7.ContentContainer = accordionContentContainer6;
            accordionControlElement7.Name = "accordionControlElement7";
            accordionControlElement7.Style = ElementStyle.Item;
            accordionControlElement7.Text = "Produkt- o. Kurs-Nummer";
            // 
            // accordionControlElement8
            // 
            accordionControlElement8.ContentContainer = accordionContentContainer7;
            accordionControlElement8.Name = "accordionControlElement8";
            accordionControlElement8.Style = ElementStyle.Item;
            accordionControlElement8.Text = "Startdatum";
            // 
            // accordionControlElement9
            // 
            accordionControlElement9.ContentContainer = accordionContentContainer8;
            accordionControlElement9.Name = "accordionControlElement9";
            accordionControlElement9.Style = ElementStyle.Item;
            accordionControlElement9.Text = "Enddatum";
            // 
            // accordionControlElementBuchungsDatum
            // 
            accordionControlElementBuchungsDatum.ContentContainer = accordionContentContainerBuchungsDatum;
            accordionControlElementBuchungsDatum.Name = "accordionControlElementBuchungsDatum";
            accordionControlElementBuchungsDatum.Style = ElementStyle.Item;
            accordionControlElementBuchungsDatum.Text = "Buchungsdatum";
            // 
            // accordionControlElement18
            // 
            accordionControlElement18.ContentContainer = accordionContentContainer17;
            accordionControlElement18.Name = "accordionControlElement18";
            accordionControlElement18.Style = ElementStyle.Item;
            accordionControlElement18.Text = "Kurs-Kürzel";
            // 
            // accordionControlElement10
            // 
            accordionControlElement10.ContentContainer = accordionContentContainer9;
            accordionControlElement10.Name = "accordionControlElement10";
            accordionControlElement10.Style = ElementStyle.Item;
            accordionControlElement10.Text = "Kursgruppe";
            // 
            // accordionControlElement11
            // 
            accordionControlElement11.ContentContainer = accordionContentContainer10;
            accordionControlElement11.Name = "accordionControlElement11";
            accordionControlElement11.Style = ElementStyle.Item;
            accordionControlElement11.Text = "Kursgruppen-Detail";
            // 
            // accordionControlElement12
            // 
            accordionControlElement12.ContentContainer = accordionContentContainer11;
            accordionControlElement12.Name = "accordionControlElement12";
            accordionControlElement12.Style = ElementStyle.Item;
            accordionControlElement12.Text = "Kurs Kategory";
            // 
            // accordionControlElement13
            // 
            accordionControlElement13.ContentContainer = accordionContentContainer12;
            accordionControlElement13.Name = "accordionControlElement13";
            accordionControlElement13.Style = ElementStyle.Item;
            accordionControlElement13.Text = "Kursraum";
            // 
            // accordionControlElement14
            // 
            accordionControlElement14.ContentContainer = accordionContentContainer13;
            accordionControlElement14.Name = "accordionControlElement14";
            accordionControlElement14.Style = ElementStyle.Item;
            accordionControlElement14.Text = "Kursraum-Kürzel";
            // 
            // accordionControlElement15
            // 
            accordionControlElement15.ContentContainer = accordionContentContainer14;
            accordionControlElement15.Name = "accordionControlElement15";
            accordionControlElement15.Style = ElementStyle.Item;
            accordionControlElement15.Text = "Kursstandort";
            // 
            // accordionControlElement16
            // 
            accordionControlElement16.ContentContainer = accordionContentContainer15;
            accordionControlElement16.Name = "accordionControlElement16";
            accordionControlElement16.Style = ElementStyle.Item;
            accordionControlElement16.Text = "Bestellposition";
            // 
            // accordionControlElement17
            // 
            accordionControlElement17.ContentContainer = accordionContentContainer16;
            accordionControlElement17.Name = "accordionControlElement17";
            accordionControlElement17.Style = ElementStyle.Item;
            accordionControlElement17.Text = "Bestellmenge";
            // 
            // accordionControlElement1
            // 
            accordionControlElement1.Expanded = true;
            accordionControlElement1.HeaderVisible = false;
            accordionControlElement1.Name = "accordionControlElement1";
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItemDataGrid,
                splitterItem1,
                layoutControlItemAccordionControl });
            Root.Name = "Root";
            Root.Size = new Size(1040, 494);
            Root.TextVisible = false;
            // 
            // layoutControlItemDataGrid
            // 
            layoutControlItemDataGrid.Control = gridControl1;
            layoutControlItemDataGrid.Location = new Point(239, 0);
            layoutControlItemDataGrid.Name = "layoutControlItemDataGrid";
            layoutControlItemDataGrid.Size = new Size(776, 474);
            layoutControlItemDataGrid.TextSize = new Size(0, 0);
            layoutControlItemDataGrid.TextVisible = false;
            // 
            // splitterItem1
            // 
            splitterItem1.AllowHotTrack = true;
            splitterItem1.Location = new Point(1015, 0);
            splitterItem1.Name = "splitterItem1";
            splitterItem1.Size = new Size(5, 474);
            // 
            // layoutControlItemAccordionControl
            // 
            layoutControlItemAccordionControl.Control = accordionControl1;
            layoutControlItemAccordionControl.Location = new Point(0, 0);
            layoutControlItemAccordionControl.Name = "layoutControlItemAccordionControl";
            layoutControlItemAccordionControl.Size = new Size(239, 474);
            layoutControlItemAccordionControl.TextSize = new Size(0, 0);
            layoutControlItemAccordionControl.TextVisible = false;
            // 
            // colQuitReason
            // 
            colQuitReason.Caption = "Kündigungsgrund";
            colQuitReason.FieldName = "QuitReason";
            colQuitReason.Name = "colQuitReason";
            colQuitReason.OptionsColumn.AllowEdit = false;
            colQuitReason.OptionsColumn.ReadOnly = true;
            colQuitReason.Visible = true;
            colQuitReason.VisibleIndex = 19;
            // 
            // MarketingResultsPreselectionForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1040, 494);
            Controls.Add(layoutControl1);
            Name = "MarketingResultsPreselectionForm";
            Text = "Marketing Tool - Datensatz-Feinauswahl";
            WindowState = FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)marketingSearchRecordBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)accordionControl1).EndInit();
            accordionControl1.ResumeLayout(false);
            accordionContentContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ParticipantNameFilterUIEditorContainerEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)filteringUIContext1).EndInit();
            accordionContentContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)OrganisationFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ParticipantAdresseFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)BeziehungFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ProductOrKursNameFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ProductOrKursnummerFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)StartDatumFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)EndDatumFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainerBuchungsDatum.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)BuchungsDatumFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)KursKuerzelFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)KursgruppeFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)KursgruppenDetailFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)KursKategoryFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)KursRaumFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)KursRaumKuerzelFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)KursStandortFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)BestellPositionFilterUIEditorContainerEdit.Properties).EndInit();
            accordionContentContainer16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)BestellmengeFilterUIEditorContainerEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemDataGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAccordionControl).EndInit();
            ResumeLayout(false);
        }
    }
}
