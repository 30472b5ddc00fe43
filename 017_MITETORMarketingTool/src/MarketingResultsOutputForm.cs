/*
 * Lets the user pick which bookings and columns to show and export, then builds the rows. The
 * constructor creates a contact-address factory over the bookings and three menu groups keyed by
 * person kind, all sharing one address-fields configuration. The radio group's value decides which
 * groups are built and which are disabled. ShowData collects the active groups' settings and the
 * chosen fields, asks the factory to filter the bookings and build rows, and binds those rows to
 * the grid. Export first calls ShowData and then writes the grid. Stored UI settings are written
 * back into the menus by ApplyConfiguration, which detaches the radio handler while it does so.
 */
using DevExpress.XtraEditors;
using MITETOR.UI.CommonControls;
using System;
using System.Windows.Forms;

namespace MITETOR.MarketingTool
{
    using DevExpress.XtraBars.Navigation;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using DevExpress.XtraSplashScreen;
    using K3Daten;
    using K3Daten.Data.ContactAddressSelection;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Dynamic;
    using System.Linq;

    /// <summary>
    /// Third step of the marketing tool. For the bookings handed over by the preselection it lets the user choose
    /// the persons (participant, invoice recipient, reference), their address and contact kinds and the address
    /// fields, shows the resulting address rows and exports them to Excel. The choices can be stored as named
    /// UI settings; the one marked as start view is applied when the window opens.
    /// </summary>
    public class MarketingResultsOutputForm : XtraForm
    {
        // Localisation
        private static string TLS_Datenwerdenaufbereitet = "Die Adressdaten werden aufbereitet...";
        /// <summary>
        /// ShowData shows this warning after clearing the grid, when CheckHasRecords leaves no
        /// booking for the chosen person kinds.
        /// </summary>
        private static string TLS_KeineDatensaetze = "Für die gewählten Personen, Adress- und Kontaktarten gibt es keine Datensätze!";
        private static string TLS_UISettingSpeichern = "UI-Setting speichern...";

        /// <summary>
        /// Is null only with the parameterless constructor. Otherwise the factory and every menu
        /// group's CreateOrDisableMenu call receive this list.
        /// </summary>
        private readonly IReadOnlyList<IParticipantBookingRelation> _dataSource;
        private readonly string _filterName;
        private readonly IContactAddressFactory _contactAddressFactory;
        /// <summary>
        /// One instance is shared by the three person groups and the form, so the chosen address
        /// fields apply to every person kind.
        /// </summary>
        private readonly AdressFelderMenuConfiguration _adressFelderConfiguration;
        /// <summary>
        /// The only keys are Teilnehmer, Besteller and Referenz. A combined radio value is mapped
        /// onto these keys through Supports.
        /// </summary>
        private readonly Dictionary<TeilnehmerArt, OutputMenuConfigurationGroup> _outputMenuConfigurationGroups;
        private ExportUISelectionHandler _exportUISelectionHandler;
        /// <summary>
        /// Holds the last applied or saved setting, or null before either happens. It sets the bold
        /// menu item and prefills the name dialog.
        /// </summary>
        private ExportUISelectionConfiguration _currentConfiguration;

        private SplashScreenManager splashScreenManager1;
        private LayoutControl layoutControl1;
        private LayoutControlGroup Root;
        private AccordionControl accordionControl1;
        private GridControl gridControl1;
        private GridView gridView1;
        private LayoutControlItem layoutControlItemAccordionControl;
        private LayoutControlItem layoutControlItemDataGrid;
        private SplitterItem splitterItem1;
        private AccordionControlElement accGroupTeilnehmerArt;
        private AccordionContentContainer accordionContentContainerTeilnehmerArt;
        private RadioGroup radioGroupTeilnehmerArt;
        private AccordionControlElement accGroupTeilnehmer;
        private AccordionControlElement accGroupTeilnehmerAdressarten;
        private AccordionControlElement accGroupTeilnehmerKontaktarten;
        private AccordionControlElement accGroupBesteller;
        private AccordionControlElement accGroupBestellerAdressarten;
        private AccordionControlElement accGroupBestellerKontaktarten;
        private AccordionControlElement accGroupReferenz;
        private AccordionControlElement accGroupReferenzAdressarten;
        private AccordionControlElement accGroupReferenzKontaktarten;
        private AccordionControlElement accGroupAdressFelder;
        private AccordionControlElement accGroupUISettings;
        private AccordionControlSeparator accordionControlSeparator1;
        private AccordionControlElement accCeShowData;
        private AccordionControlElement accCeExportData;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This constructor only builds and localises the controls. All readonly fields stay null
        /// and no menus are built.
        /// </summary>
        public MarketingResultsOutputForm()
        {
            InitializeComponent();
            this.LocalizeNow();
        }

        /// <summary>
        /// The bookings to export and the name of the filter they come from (window title and file name).
        /// </summary>
        public MarketingResultsOutputForm(IReadOnlyList<IParticipantBookingRelation> dataSource, string filterName)
        {
            InitializeComponent();
            this.LocalizeNow();

            // A null filterName is allowed. In the title and the default file name it concatenates
            // as empty text.
            _dataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
            _filterName = filterName;
            Text = Application.ProductName + " - " + _filterName + ": Datenexport";
            _contactAddressFactory = new BasicContactAddressFactory(_dataSource);
            _adressFelderConfiguration = new AdressFelderMenuConfiguration(accGroupAdressFelder);
            // Each group gets the same address-fields configuration and its own accordion group,
            // which holds an address-kind subgroup and a contact-kind subgroup.
            _outputMenuConfigurationGroups = new Dictionary<TeilnehmerArt, OutputMenuConfigurationGroup>
            {
                { TeilnehmerArt.Teilnehmer, new OutputMenuConfigurationGroup(accGroupTeilnehmer, _adressFelderConfiguration, TeilnehmerArt.Teilnehmer) },
                { TeilnehmerArt.Besteller, new OutputMenuConfigurationGroup(accGroupBesteller, _adressFelderConfiguration, TeilnehmerArt.Besteller) },
                { TeilnehmerArt.Referenz, new OutputMenuConfigurationGroup(accGroupReferenz, _adressFelderConfiguration, TeilnehmerArt.Referenz) },
            };

            // The value is set before the handler is attached, so the menus are built once, by the
            // explicit call below.
            radioGroupTeilnehmerArt.EditValue = TeilnehmerArt.Teilnehmer;
            CreateMenusForTeilnehmerArt();
            radioGroupTeilnehmerArt.EditValueChanged += OnTeilnehmerArtChanged;

            // The handler must exist before CreateMenuForUISettings, because that method reads
            // AvailableMenuConfigs.
            _exportUISelectionHandler = new ExportUISelectionHandler(this);
            CreateMenuForUISettings();
            // If several settings are marked as start view, the first one in list order is
            // applied.
            var startConfiguration = _exportUISelectionHandler.AvailableMenuConfigs.FirstOrDefault(c => c.IsStartAnsicht);
            if (startConfiguration != null)
            {
                ApplyConfiguration(startConfiguration);
            }
        }

        /// <summary>
        /// The persons whose data is exported: one kind or a participant together with the invoice recipient or
        /// the reference.
        /// </summary>
        public TeilnehmerArt CurrentTeilnehmerArt => radioGroupTeilnehmerArt.EditValue is TeilnehmerArt teilnehmerArt ? teilnehmerArt : TeilnehmerArt.None;

        private void OnTeilnehmerArtChanged(object sender, EventArgs e)
        {
            CreateMenusForTeilnehmerArt();
        }

        /// <summary>
        /// Builds the address and contact kind menus of the persons the chosen kind covers and hides the others.
        /// </summary>
        private void CreateMenusForTeilnehmerArt()
        {
            var teilnehmerArt = CurrentTeilnehmerArt;
            foreach (var group in _outputMenuConfigurationGroups)
            {
                // Every group is visited, so a group that the new kind no longer covers is
                // disabled instead of keeping its old menu.
                group.Value.CreateOrDisableMenu(teilnehmerArt.Supports(group.Key), _dataSource);
            }
        }

        private IList<TeilnehmerExportConfiguration> GetTeilnehmerExportConfigurations()
        {
            // Drops every group whose GetCurrentConfiguration returns null, so the list can hold
            // fewer than three entries.
            return _outputMenuConfigurationGroups.Values.SelectNotNull(g => g.GetCurrentConfiguration(), forceCheckNullAfterSelect: true).ToList();
        }

        /// <summary>
        /// Shows one row per booking with a person of the chosen kinds, with the chosen contact kinds and address
        /// fields as columns. False (after a warning) when no booking is left.
        /// </summary>
        private bool ShowData()
        {
            var teilnehmerExportConfigurations = GetTeilnehmerExportConfigurations();
            var adressExportConfigurations = _adressFelderConfiguration.GetAdressExportConfigurations().ToList();

            // Filters against the person-kind settings only. The address fields matter later, when
            // the rows are built.
            if (!_contactAddressFactory.CheckHasRecords(teilnehmerExportConfigurations, out IReadOnlyList<IParticipantBookingRelation> filteredRecords))
            {
                gridControl1.DataSource = null;
                gridView1.Columns.Clear();
                this.ShowWarning(TLS_KeineDatensaetze);
                return false;
            }

            // The action passed to InvokeWithSplashScreen fills rows, and rows is read after that
            // call returns.
            IReadOnlyList<ExpandoObject> rows = null;
            this.InvokeWithSplashScreen(TLS_Datenwerdenaufbereitet, () =>
            {
                rows = _contactAddressFactory.CreateExpandoDataSource(filteredRecords, teilnehmerExportConfigurations, adressExportConfigurations);
            });
            // The factory refills the same list on each call, so the grid is unbound first to read it again.
            gridControl1.DataSource = null;
            gridControl1.DataSource = rows;
            // Columns are created from the members of the bound rows, so PrepareDataGridView must
            // run after this to adjust them.
            gridView1.PopulateColumns();
            _contactAddressFactory.PrepareDataGridView(gridView1);
            return true;
        }

        /// <summary>
        /// Writes the rows shown (after showing them for the current choice) to an xlsx file.
        /// </summary>
        private bool ExportToFile(string fileName)
        {
            // Rebuilding the grid first makes the file match the current menu choice even if the
            // user never clicked show. On false nothing is written.
            if (!ShowData())
            {
                return false;
            }
            // The file receives the grid's contents as bound and prepared by ShowData.
            gridControl1.ExportToXlsx(fileName, new DevExpress.XtraPrinting.XlsxExportOptionsEx());
            return true;
        }

        private void accCeShowData_Click(object sender, EventArgs e)
        {
            ShowData();
        }

        private void accCeExportData_Click(object sender, EventArgs e)
        {
            using (var saveFileDialog = new SaveFileDialog { Filter = "Excel-Dateien (*.xlsx)|*.xlsx", FileName = _filterName + ".xlsx" })
            {
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The result is ignored here, because ShowData has already warned when there
                    // was nothing to export.
                    ExportToFile(saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// One item per stored UI setting (the current one in bold) and the item that stores the current choice.
        /// </summary>
        private void CreateMenuForUISettings()
        {
            // Runs again after every apply and save, so the list and the bold item follow the
            // stored settings.
            accGroupUISettings.Elements.Clear();
            AccordionControlElement currentElement = null;
            foreach (var configuration in _exportUISelectionHandler.AvailableMenuConfigs)
            {
                // The configuration becomes the element's tag, and OnUISettingElementClick reads
                // it back from there.
                var element = accGroupUISettings.CreateChildElement("accElementUISetting" + configuration.CentralStorageId, configuration.Name, configuration);
                element.Click += OnUISettingElementClick;
                // After a save, _currentConfiguration is re-read from AvailableMenuConfigs, so it
                // is one of the objects listed here.
                if (configuration == _currentConfiguration)
                {
                    currentElement = element;
                }
            }
            var saveElement = accGroupUISettings.CreateChildElement("accElementUISettingSave", TLS_UISettingSpeichern);
            saveElement.Click += OnUISettingSaveClick;
            // currentElement stays null when no setting is current or the current one is no longer
            // listed.
            accGroupUISettings.SetOneChildFontBold(currentElement);
        }

        private void OnUISettingElementClick(object sender, EventArgs e)
        {
            // Elements whose tag is not a configuration are ignored.
            if ((sender as AccordionControlElement)?.Tag is ExportUISelectionConfiguration configuration)
            {
                ApplyConfiguration(configuration);
            }
        }

        /// <summary>
        /// Chooses the stored persons, address and contact kinds and address fields in the menus.
        /// </summary>
        private void ApplyConfiguration(ExportUISelectionConfiguration configuration)
        {
            // Set first so that the rebuild at the end marks this setting as current.
            _currentConfiguration = configuration;

            // Detaching the handler stops the value change from rebuilding the menus. The explicit
            // call below then rebuilds them exactly once, even when the value did not change.
            radioGroupTeilnehmerArt.EditValueChanged -= OnTeilnehmerArtChanged;
            radioGroupTeilnehmerArt.EditValue = configuration.TeilnehmerArt;
            radioGroupTeilnehmerArt.EditValueChanged += OnTeilnehmerArtChanged;
            // Menus must exist before the stored kinds can be checked, because the checks below
            // look for elements that this call creates.
            CreateMenusForTeilnehmerArt();

            // A missing list is treated as empty, so no address or contact kinds are checked.
            foreach (var teilnehmerExportConfiguration in configuration.TeilnehmerExportConfigurations ?? new List<TeilnehmerExportConfiguration>())
            {
                // Stored entries for a person kind that is unknown, or inactive under the stored
                // radio value, are skipped.
                if (_outputMenuConfigurationGroups.TryGetValue(teilnehmerExportConfiguration.TeilnehmerArt, out var group) && group.IsActive)
                {
                    group.AdressArtenGroup.CheckSubElementByStringTags(teilnehmerExportConfiguration.AdressArten, doFlipOthers: true);
                    group.KontaktArtenGroup.CheckSubElementByStringTags(teilnehmerExportConfiguration.KontaktArten, doFlipOthers: true);
                }
            }

            foreach (var adressFelder in configuration.AdressFelderConfigurations ?? new Dictionary<string, List<string>>())
            {
                // Each key names a subgroup of the address fields. A key with no matching subgroup
                // is skipped by the null-conditional call.
                accGroupAdressFelder.GetSubElementByStringTag(adressFelder.Key)?.CheckSubElementByStringTags(adressFelder.Value, doFlipOthers: true);
            }

            CreateMenuForUISettings();
        }

        /// <summary>
        /// Asks for the setting's name (renaming the current one or making a new one) and stores the current choice
        /// under it.
        /// </summary>
        private void OnUISettingSaveClick(object sender, EventArgs e)
        {
            // Prefills the current name and start-view flag and passes all stored names, so the
            // dialog can offer renaming or overwriting.
            using (var nameSelectionForm = new UISettingNameSelectionForm(_currentConfiguration?.Name, _currentConfiguration?.IsStartAnsicht ?? false,
                                                                          _exportUISelectionHandler.AvailableMenuConfigs.Select(c => c.Name).ToList()))
            {
                // Cancelling stores nothing and leaves the current setting unchanged.
                if (nameSelectionForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                SaveUISetting(nameSelectionForm.SettingName, nameSelectionForm.SettingNameToOverwrite, nameSelectionForm.IsDefaultView);
            }
        }

        private void SaveUISetting(string settingName, string settingNameToOverwrite, bool isStartAnsicht)
        {
            // Stores the live radio value and menu state, not the last applied configuration.
            _exportUISelectionHandler.SaveConfiguration(settingName, settingNameToOverwrite, isStartAnsicht, CurrentTeilnehmerArt,
                                                        GetTeilnehmerExportConfigurations(), _adressFelderConfiguration.GetAdressExportConfigurations().ToList());
            // Looks up the saved setting by name, ignoring case. If no setting matches, the
            // previous current setting is kept.
            _currentConfiguration = _exportUISelectionHandler.AvailableMenuConfigs.FirstOrDefault(c => string.Equals(c.Name, settingName, StringComparison.OrdinalIgnoreCase))
                                    ?? _currentConfiguration;
            CreateMenuForUISettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the accordion on the left, a splitter and the grid on the right. The radio
        /// group offers five person kinds and no None. Only the show and export clicks are wired
        /// here; the other handlers are attached at runtime.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            splashScreenManager1 = new SplashScreenManager(this, typeof(WaitForm1), true, true);
            layoutControl1 = new LayoutControl();
            accordionControl1 = new AccordionControl();
            accordionContentContainerTeilnehmerArt = new AccordionContentContainer();
            radioGroupTeilnehmerArt = new RadioGroup();
            accGroupTeilnehmerArt = new AccordionControlElement();
            accGroupTeilnehmer = new AccordionControlElement();
            accGroupTeilnehmerAdressarten = new AccordionControlElement();
            accGroupTeilnehmerKontaktarten = new AccordionControlElement();
            accGroupBesteller = new AccordionControlElement();
            accGroupBestellerAdressarten = new AccordionControlElement();
            accGroupBestellerKontaktarten = new AccordionControlElement();
            accGroupReferenz = new AccordionControlElement();
            accGroupReferenzAdressarten = new AccordionControlElement();
            accGroupReferenzKontaktarten = new AccordionControlElement();
            accGroupAdressFelder = new AccordionControlElement();
            accGroupUISettings = new AccordionControlElement();
            accordionControlSeparator1 = new AccordionControlSeparator();
            accCeShowData = new AccordionControlElement();
            accCeExportData = new AccordionControlElement();
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            Root = new LayoutControlGroup();
            layoutControlItemAccordionControl = new LayoutControlItem();
            layoutControlItemDataGrid = new LayoutControlItem();
            splitterItem1 = new SplitterItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)accordionControl1).BeginInit();
            accordionControl1.SuspendLayout();
            accordionContentContainerTeilnehmerArt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)radioGroupTeilnehmerArt.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAccordionControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemDataGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem1).BeginInit();
            SuspendLayout();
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
            accordionControl1.Controls.Add(accordionContentContainerTeilnehmerArt);
            accordionControl1.Elements.AddRange(new AccordionControlElement[] {
            accGroupTeilnehmerArt,
            accGroupTeilnehmer,
            accGroupBesteller,
            accGroupReferenz,
            accGroupAdressFelder,
            accGroupUISettings,
            accordionControlSeparator1,
            accCeShowData,
            accCeExportData});
            accordionControl1.Location = new Point(12, 12);
            accordionControl1.Name = "accordionControl1";
            accordionControl1.Size = new Size(285, 470);
            accordionControl1.StyleController = layoutControl1;
            accordionControl1.TabIndex = 5;
            accordionControl1.Text = "accordionControl1";
            // 
            // accordionContentContainerTeilnehmerArt
            // 
            accordionContentContainerTeilnehmerArt.Controls.Add(radioGroupTeilnehmerArt);
            accordionContentContainerTeilnehmerArt.Name = "accordionContentContainerTeilnehmerArt";
            accordionContentContainerTeilnehmerArt.Size = new Size(268, 130);
            accordionContentContainerTeilnehmerArt.TabIndex = 1;
            // 
            // radioGroupTeilnehmerArt
            // 
            radioGroupTeilnehmerArt.Dock = DockStyle.Fill;
            radioGroupTeilnehmerArt.Location = new Point(0, 0);
            radioGroupTeilnehmerArt.Name = "radioGroupTeilnehmerArt";
            radioGroupTeilnehmerArt.Properties.Columns = 1;
            radioGroupTeilnehmerArt.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(TeilnehmerArt.Teilnehmer, TeilnehmerArt.Teilnehmer.GetDisplayName()),
            new RadioGroupItem(TeilnehmerArt.Besteller, TeilnehmerArt.Besteller.GetDisplayName()),
            new RadioGroupItem(TeilnehmerArt.Referenz, TeilnehmerArt.Referenz.GetDisplayName()),
            new RadioGroupItem(TeilnehmerArt.TeilnehmerAndBesteller, TeilnehmerArt.TeilnehmerAndBesteller.GetDisplayName()),
            new RadioGroupItem(TeilnehmerArt.TeilnehmerAndReferenz, TeilnehmerArt.TeilnehmerAndReferenz.GetDisplayName())});
            radioGroupTeilnehmerArt.Size = new Size(268, 130);
            radioGroupTeilnehmerArt.TabIndex = 0;
            // 
            // accGroupTeilnehmerArt
            // 
            accGroupTeilnehmerArt.ContentContainer = accordionContentContainerTeilnehmerArt;
            accGroupTeilnehmerArt.Expanded = true;
            accGroupTeilnehmerArt.Name = "accGroupTeilnehmerArt";
            accGroupTeilnehmerArt.Style = ElementStyle.Item;
            accGroupTeilnehmerArt.Text = "Personen";
            // 
            // accGroupTeilnehmer
            // 
            accGroupTeilnehmer.Elements.AddRange(new AccordionControlElement[] {
            accGroupTeilnehmerAdressarten,
            accGroupTeilnehmerKontaktarten});
            accGroupTeilnehmer.Name = "accGroupTeilnehmer";
            accGroupTeilnehmer.Style = ElementStyle.Group;
            accGroupTeilnehmer.Text = "Teilnehmer";
            // 
            // accGroupTeilnehmerAdressarten
            // 
            accGroupTeilnehmerAdressarten.Name = "accGroupTeilnehmerAdressarten";
            accGroupTeilnehmerAdressarten.Style = ElementStyle.Group;
            accGroupTeilnehmerAdressarten.Text = "Adressarten";
            // 
            // accGroupTeilnehmerKontaktarten
            // 
            accGroupTeilnehmerKontaktarten.Name = "accGroupTeilnehmerKontaktarten";
            accGroupTeilnehmerKontaktarten.Style = ElementStyle.Group;
            accGroupTeilnehmerKontaktarten.Text = "Kontaktarten";
            // 
            // accGroupBesteller
            // 
            accGroupBesteller.Elements.AddRange(new AccordionControlElement[] {
            accGroupBestellerAdressarten,
            accGroupBestellerKontaktarten});
            accGroupBesteller.Name = "accGroupBesteller";
            accGroupBesteller.Style = ElementStyle.Group;
            accGroupBesteller.Text = "RE-Empfänger";
            // 
            // accGroupBestellerAdressarten
            // 
            accGroupBestellerAdressarten.Name = "accGroupBestellerAdressarten";
            accGroupBestellerAdressarten.Style = ElementStyle.Group;
            accGroupBestellerAdressarten.Text = "Adressarten";
            // 
            // accGroupBestellerKontaktarten
            // 
            accGroupBestellerKontaktarten.Name = "accGroupBestellerKontaktarten";
            accGroupBestellerKontaktarten.Style = ElementStyle.Group;
            accGroupBestellerKontaktarten.Text = "Kontaktarten";
            // 
            // accGroupReferenz
            // 
            accGroupReferenz.Elements.AddRange(new AccordionControlElement[] {
            accGroupReferenzAdressarten,
            accGroupReferenzKontaktarten});
            accGroupReferenz.Name = "accGroupReferenz";
            accGroupReferenz.Style = ElementStyle.Group;
            accGroupReferenz.Text = "Referenz";
            // 
            // accGroupReferenzAdressarten
            // 
            accGroupReferenzAdressarten.Name = "accGroupReferenzAdressarten";
            accGroupReferenzAdressarten.Style = ElementStyle.Group;
            accGroupReferenzAdressarten.Text = "Adressarten";
            // 
            // accGroupReferenzKontaktarten
            // 
            accGroupReferenzKontaktarten.Name = "accGroupReferenzKontaktarten";
            accGroupReferenzKontaktarten.Style = ElementStyle.Group;
            accGroupReferenzKontaktarten.Text = "Kontaktarten";
            // 
            // accGroupAdressFelder
            // 
            accGroupAdressFelder.Name = "accGroupAdressFelder";
            accGroupAdressFelder.Style = ElementStyle.Group;
            accGroupAdressFelder.Text = "Adressfelder";
            // 
            // accGroupUISettings
            // 
            accGroupUISettings.Name = "accGroupUISettings";
            accGroupUISettings.Style = ElementStyle.Group;
            accGroupUISettings.Text = "UI-Settings";
            // 
            // accordionControlSeparator1
            // 
            accordionControlSeparator1.Name = "accordionControlSeparator1";
            // 
            // accCeShowData
            // 
            accCeShowData.Name = "accCeShowData";
            accCeShowData.Style = ElementStyle.Item;
            accCeShowData.Text = "Daten anzeigen";
            accCeShowData.Click += accCeShowData_Click;
            // 
            // accCeExportData
            // 
            accCeExportData.Name = "accCeExportData";
            accCeExportData.Style = ElementStyle.Item;
            accCeExportData.Text = "Exportieren...";
            accCeExportData.Click += accCeExportData_Click;
            // 
            // gridControl1
            // 
            gridControl1.Location = new Point(306, 12);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(722, 470);
            gridControl1.TabIndex = 0;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[] {
            layoutControlItemAccordionControl,
            splitterItem1,
            layoutControlItemDataGrid});
            Root.Name = "Root";
            Root.Size = new Size(1040, 494);
            Root.TextVisible = false;
            // 
            // layoutControlItemAccordionControl
            // 
            layoutControlItemAccordionControl.Control = accordionControl1;
            layoutControlItemAccordionControl.Location = new Point(0, 0);
            layoutControlItemAccordionControl.Name = "layoutControlItemAccordionControl";
            layoutControlItemAccordionControl.Size = new Size(289, 474);
            layoutControlItemAccordionControl.TextSize = new Size(0, 0);
            layoutControlItemAccordionControl.TextVisible = false;
            // 
            // splitterItem1
            // 
            splitterItem1.AllowHotTrack = true;
            splitterItem1.Location = new Point(289, 0);
            splitterItem1.Name = "splitterItem1";
            splitterItem1.Size = new Size(5, 474);
            // 
            // layoutControlItemDataGrid
            // 
            layoutControlItemDataGrid.Control = gridControl1;
            layoutControlItemDataGrid.Location = new Point(294, 0);
            layoutControlItemDataGrid.Name = "layoutControlItemDataGrid";
            layoutControlItemDataGrid.Size = new Size(726, 474);
            layoutControlItemDataGrid.TextSize = new Size(0, 0);
            layoutControlItemDataGrid.TextVisible = false;
            // 
            // MarketingResultsOutputForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1040, 494);
            Controls.Add(layoutControl1);
            Name = "MarketingResultsOutputForm";
            Text = "Marketing Tool - Datenexport";
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)accordionControl1).EndInit();
            accordionControl1.ResumeLayout(false);
            accordionContentContainerTeilnehmerArt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)radioGroupTeilnehmerArt.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAccordionControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemDataGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem1).EndInit();
            ResumeLayout(false);
        }
    }
}
