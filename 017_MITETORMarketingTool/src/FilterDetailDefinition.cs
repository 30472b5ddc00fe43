/*
 * Hosts the editor for one marketing filter: LoadData either wraps an existing
 * MarketingFilterStorage or creates a new MarketingFilter with a new storage, then binds the
 * course, participants and two date sub-designers to that filter's contents. Saving runs SaveData
 * on each sub-designer, copies their contents back into _internalFilter, writes it with name,
 * active flag, type, tab indices and expando states into _internalStorage and calls Save. The
 * header buttons tagged Save, Delete and Execute, and the three click handlers, route to save,
 * delete and execute. Execute saves first and then shows one reused results preselection form.
 * LoadData must run before any save, because the save path reads _internalFilter and
 * _internalStorage without null checks.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.ButtonsPanelControl;
using K3Daten;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace MITETOR.MarketingTool
{
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class FilterDetailDefinition : XtraUserControl
    {
        /// <summary>
        /// Error text that SaveCurrentFilter shows when the name is blank and UseOnK3FilterConfig
        /// is false.
        /// </summary>
        private static string TLS_Filternameleer = "Der Filter-Name darf nicht leer sein!";
        tblMitgliedschaft selectedMitgliedschaft;
        /// <summary>
        /// Membership the filter is created for in MITETOR usage. It is only read when LoadData
        /// creates a new storage.
        /// </summary>
        public tblMitgliedschaft SelectedMitgliedschaft
        {
            get { return selectedMitgliedschaft; }
            set { selectedMitgliedschaft = value; }
        }      

        /// <summary>
        /// When true, SaveCurrentFilter accepts a blank name, always stores type Mitglied and does
        /// not rebuild the parent form's filter menu. Only the five-argument LoadData sets it; the
        /// three-argument overload leaves its previous value, which is false on a new control.
        /// </summary>
        public bool UseOnK3FilterConfig
        {
            get { return useOnK3FilterConfig; }
            set { useOnK3FilterConfig = value; }
        }


        /// <summary>
        /// Created lazily by ExecuteCurrentFilter and reused on later executions;
        /// OnResultFormClosing sets it back to null so the next execute builds a new form.
        /// </summary>
        MarketingResultsPreselectionForm _resultForm;

        /// <summary>
        /// Reference and instance of the standard filter design.
        /// Used by <see cref="MarketingTool"/> for implementing new filters.
        /// </summary>
        MarketingFilter _internalFilter;
        bool useOnK3FilterConfig = false;
        /// <summary>
        /// Interner persistierter Filter, auf Basis _internalFilter erstellt.
        /// </summary>
        public MarketingFilterStorage _internalStorage;

        /// <summary>
        /// Intern zwischengespeicherter Filtertyp, der beim Laden der Daten übergeben wird.
        /// </summary>
        MarketingFilter.FilterOutputType _internalFilterType;
        /// <summary>
        /// Passed to CourseFilterDesigner.BindData and written to UseAllDataFromBasics on save; for
        /// an existing storage the storage's own value replaces the LoadData argument.
        /// </summary>
        bool _AllData = false;


        /// <summary>
        /// EditValue of the type lookup can only be a FilterOutputType from this enum list, which
        /// is what SaveCurrentFilter pattern-matches when storing the type.
        /// </summary>
        public FilterDetailDefinition()
        {
            InitializeComponent();
            this.LocalizeNow();

            _internalFilterType = MarketingFilter.FilterOutputType.LehrgangManagement;

            lookUpEditFiltertyp.Properties.DataSource = Enum.GetValues(typeof(MarketingFilter.FilterOutputType));
        }


        /// <summary>
        /// Laden der Filterdaten und Zuweisung in die Designer-Fläche.
        /// </summary>
        /// <param name="filterOutputType">Filter-Kategorie. (derzeit noch nicht relevant ob lehrgang/mitglied/freifeld.)</param>
        /// <param name="storage">Upzudatende / in Anzeige kommende Storage. Wenn NULL -> Neu anlegen.</param>
        public void LoadData(MarketingFilter.FilterOutputType filterOutputType, MarketingFilterStorage storage, bool AllData, bool K3FilterUsage, tblMitgliedschaft mitgliedschaft)
        {
            // The MITETOR flag must be set before any save, because it decides whether an empty
            // name is allowed and whether the filter type is forced to Mitglied.
            useOnK3FilterConfig = K3FilterUsage;
            SelectedMitgliedschaft = mitgliedschaft;


            _AllData = AllData;
            // With storage null, mitgliedschaft must not be null, because its Description is read.
            // The new storage is prefilled with that description as name, type Mitglied and the
            // membership relation, while txtFilterName keeps its text; if that text stays blank,
            // SaveCurrentFilter keeps the prefilled name.
            if (storage == null)
            {
                _internalFilterType = filterOutputType;
                _internalFilter = new MarketingFilter();

                _internalStorage = new MarketingFilterStorage();
                _internalStorage.FilterName = SelectedMitgliedschaft.Description ;
                _internalStorage.FilterType = MarketingFilter.FilterOutputType.Mitglied;
                _internalStorage.K3MitgliedschaftenRelation = SelectedMitgliedschaft;
                // Delete and Execute stay hidden until the first save, since a new storage has no
                // IdFilter yet.
                EnableButtonsByPersistance(false);
            }
            else
            {
                _internalFilterType = filterOutputType;
                _internalFilter = storage.GetFilterContents();
                _internalStorage = storage;
                // The stored flag wins over the AllData argument, so an existing filter reopens
                // with the setting it was saved with.
                _AllData = storage.UseAllDataFromBasics;

                txtFilterName.Text = storage.FilterName;
                checkEditFilterActive.Checked = storage.Active;
                lookUpEditFiltertyp.EditValue = storage.FilterType;
                EnableButtonsByPersistance(true);
            }

            // This overload binds sub-designers only for these three types; the three-argument
            // overload also lists Excel, Dashboard and both result types.
            switch (_internalFilterType)
            {
                case MarketingFilter.FilterOutputType.LehrgangManagement:
                case MarketingFilter.FilterOutputType.Mitglied:
                case MarketingFilter.FilterOutputType.MemberFreeField:
                    courseFilter1.BindData(_internalFilter.CourseFilterContents, _AllData);
                    participantsFlter1.BindData(_internalFilter.ParticipantsFilterContents);
                    dateFilterConfigBookings.BindData(_internalFilter.BookingDateFilterContents);
                    dateFilterConfigParticipitations.BindData(_internalFilter.ParticipationsDateFilterContents);
                    break;

            }
        }


        /// <summary>
        /// Laden der Filterdaten und Zuweisung in die Designer-Fläche.
        /// </summary>
        /// <param name="filterOutputType">Filter-Kategorie. (derzeit noch nicht relevant ob lehrgang/mitglied/freifeld.)</param>
        /// <param name="storage">Upzudatende / in Anzeige kommende Storage. Wenn NULL -> Neu anlegen.</param>
        public void LoadData(MarketingFilter.FilterOutputType filterOutputType, MarketingFilterStorage storage, bool AllData)
        {
            // Unlike the five-argument overload, a new storage here gets no name, type or
            // membership prefill, and UseOnK3FilterConfig is left unchanged.
            _AllData = AllData;
            if (storage == null)
            {
                _internalFilterType = filterOutputType;
                _internalFilter = new MarketingFilter();

                _internalStorage = new MarketingFilterStorage();
                EnableButtonsByPersistance(false);
            }
            else
            {
                _internalFilterType = filterOutputType;
                _internalFilter = storage.GetFilterContents();
                _internalStorage = storage;
                _AllData = storage.UseAllDataFromBasics;
                txtFilterName.Text = storage.FilterName;
                checkEditFilterActive.Checked = storage.Active;
                lookUpEditFiltertyp.EditValue = storage.FilterType;
                EnableButtonsByPersistance(true);
            }

            // Sub-designers are bound for every filter type.
            switch (_internalFilterType)
            {
                case MarketingFilter.FilterOutputType.LehrgangManagement:
                case MarketingFilter.FilterOutputType.Mitglied:
                case MarketingFilter.FilterOutputType.MemberFreeField:
                case MarketingFilter.FilterOutputType.Excel:
                case MarketingFilter.FilterOutputType.Dashboard:
                case MarketingFilter.FilterOutputType.Adressen_Result:
                case MarketingFilter.FilterOutputType.Teilnehmer_Result:
                    courseFilter1.BindData(_internalFilter.CourseFilterContents, _AllData);
                    participantsFlter1.BindData(_internalFilter.ParticipantsFilterContents);
                    dateFilterConfigBookings.BindData(_internalFilter.BookingDateFilterContents);
                    dateFilterConfigParticipitations.BindData(_internalFilter.ParticipationsDateFilterContents);
                    break;

            }
        }


        /// <summary>
        /// Setzt den zuletz verwendeten Tab im LayoutControl und den verschachtelten Umgebungen.
        /// </summary>
        /// <param name="mainTabIndex">Haupt-Tab. Kurse / Mitglieder / Teilnehmer</param>
        /// <param name="courseTabIndex">Unter-Tab im Kurse-Bereich. Kurs-Filter / Standort-Filter / Tarif-Filter / Produkt-Filter</param>
        /// <param name="participantsTabIndex">Unter-Tab im Mitglieder/Teilnehmer-Bereich.</param>
        /// <param name="dateFiltersTabIndex">Unter-Tab im den Datums-Zeitraum-Filtern. (Begin / Ende)</param>
        public void SelectTabIndices(int mainTabIndex, int courseTabIndex, int participantsTabIndex, int dateFiltersTabIndex)
        {
            // A negative or too large index leaves the current main tab selected; with three main
            // pages, index 3 is ignored.
            if ((mainTabIndex > -1) && (tabbedControlGroupMain.TabPages.Count > mainTabIndex))
            {
                tabbedControlGroupMain.SelectedTabPageIndex = mainTabIndex;
            }
            // Sub-tab indices go to the sub-designers unchecked, so their range handling is inside
            // those controls.
            courseFilter1.SelectTab(courseTabIndex);
            participantsFlter1.SelectTab(participantsTabIndex);
            // The date tab group has two pages, bookings at 0 and participations at 1; any other
            // value, for example -1 or 5, selects bookings.
            switch (dateFiltersTabIndex)
            {
                case 0:
                case 1:
                    tabbedControlGroupDateConfigs.SelectedTabPageIndex = dateFiltersTabIndex;
                    break;
                default:
                    tabbedControlGroupDateConfigs.SelectedTabPageIndex = 0;
                    break;
            }

        }




        /// <summary>
        /// Liefert den Index des aktuell ausgewählten Kurs-Tab.
        /// </summary>
        /// <returns>String Index durch "-", über 4 Arteln, Haupt-Tab, Rest.</returns>
        public string GetSelectedTabIndices()
        {
            // Produces the value stored in ViewIndexes, in the same order SelectTabIndices takes:
            // "1-2-0-1" means main tab 1, course tab 2, participants tab 0, date tab 1.
            return string.Format("{0}-{1}-{2}-{3}",
                tabbedControlGroupMain.SelectedTabPageIndex,
                courseFilter1.SelectedTabIndex,
                participantsFlter1.SelectedTabIndex,
                tabbedControlGroupDateConfigs.SelectedTabPageIndex
            );
        }

        /// <summary>
        /// Aufnklappen der Kurs-ExpandthingDads
        /// </summary>
        public void SetExpandoStates(bool coursesExpanded, bool locationsExpanded, bool tarifsExpanded, bool productsExpanded)
        {
            // Flags go to the course designer in the order courses, locations, tarifs, products.
            courseFilter1.SetExpandoStates(
                coursesExpanded,
                locationsExpanded,
                tarifsExpanded,
                productsExpanded);
        }


        /// <summary>
        /// Returns the course designer's own expando string, which SaveCurrentFilter stores in
        /// ExpandoStates; its format is defined by CourseFilterDesigner.
        /// </summary>
        public string GetExpandoStates()
        {
            return courseFilter1.ExpandoStates;
        }


        /// <summary>
        /// Aktualisierung der Formularbuttons, wenn die aktuelle Ansicht über einen persistenten Filter verfügt.
        /// </summary>
        void EnableButtonsByPersistance(bool isPersisted)
        {
            // Buttons are found by the Tag strings set in InitializeComponent; a button whose tag
            // does not match is skipped without error. The Save button is never toggled here and
            // stays visible.
            IBaseButton b = layoutControlGroup1.CustomHeaderButtons.FirstOrDefault(btn =>
                                                                                    btn is GroupBoxButton &&
                                                                                    ((GroupBoxButton)btn).Tag?.ToString() == "Delete");
            if (b != null)
            {
                b.Properties.Visible = isPersisted;
            }

            IBaseButton bExec = layoutControlGroup1.CustomHeaderButtons.FirstOrDefault(btn =>
                                                                                    btn is GroupBoxButton &&
                                                                                    ((GroupBoxButton)btn).Tag?.ToString() == "Execute");
            if (bExec != null)
            {
                bExec.Properties.Visible = isPersisted;
            }
        }


        /// <summary>
        /// Returns false only when name validation fails; otherwise it persists and returns true,
        /// and ExecuteCurrentFilter relies on that result before showing results.
        /// </summary>
        bool SaveCurrentFilter()
        {
            // With MITETOR usage an empty name is accepted, because the name there defaults to the
            // membership description.
            if (String.IsNullOrWhiteSpace(txtFilterName.Text) &&!UseOnK3FilterConfig) {
                // The parent form owns the message box, and nothing has been written when this
                // returns false.
                XtraMessageBox.Show(this.ParentForm, TLS_Filternameleer, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Filter-Kategorien
            courseFilter1.SaveData();
            participantsFlter1.SaveData();

            // Zeiträume
            dateFilterConfigBookings.SaveData();
            dateFilterConfigParticipitations.SaveData();

            // Zuweisung in die Filter-Contents
            _internalFilter.CourseFilterContents = courseFilter1.CourseFilterContents;
            _internalFilter.ParticipantsFilterContents = participantsFlter1.ParticipantsFilterContents;
            _internalFilter.BookingDateFilterContents = dateFilterConfigBookings.DateFilterContents;
            _internalFilter.ParticipationsDateFilterContents = dateFilterConfigParticipitations.DateFilterContents;

            // Speicherung im Filter-Storage, Name, Aktivitäts-Flag und Typ abfragen
            _internalStorage.SetFilterContents(_internalFilter);
            // A blank name leaves the stored name as it is, for example the membership description
            // prefilled by LoadData.
            if (!String.IsNullOrWhiteSpace(txtFilterName.Text))
                _internalStorage.FilterName = txtFilterName.Text;
            _internalStorage.Active = checkEditFilterActive.Checked;


            // Outside MITETOR usage the selected filter type is stored; an empty lookup falls back
            // to the type passed to LoadData.
            if (!UseOnK3FilterConfig)
                _internalStorage.FilterType = lookUpEditFiltertyp.EditValue is MarketingFilter.FilterOutputType selectedType ? selectedType : _internalFilterType;
            else
                _internalStorage.FilterType = MarketingFilter.FilterOutputType.Mitglied;

            // These view values are the counterparts of SelectTabIndices and SetExpandoStates, so
            // reopening the filter can restore tabs and expanded sections.
            _internalStorage.ViewIndexes = GetSelectedTabIndices();
            _internalStorage.ExpandoStates = GetExpandoStates();
            _internalStorage.UseAllDataFromBasics = _AllData;
            // Tag and Text are set only after Save, so a new record already has its IdFilter when
            // it is copied into Tag.
            _internalStorage.Save();

            // Neuer Record ? (IdFilter noch nicht zugewiesen ! -> Save notwendig)
            // Menü neuladen !
            if (!UseOnK3FilterConfig)
                ((MarketingTool)this.ParentForm).CreateMenuForExistingFilters();

            // Data updaten
            Tag = _internalStorage.IdFilter;
            this.Text = _internalStorage.FilterName;
            // After a successful save the filter counts as persisted, so Delete and Execute become
            // visible.
            EnableButtonsByPersistance(true);

            return true;
        }


        /// <summary>
        /// Löschen des aktuellen Filterstorage-Eintrages.
        /// Entfernen aus der Tab-Verwaltung in <see cref="MarketingTool"/> .
        /// </summary>
        void DeleteCurrentFilter()
        {
            // A storage without an IdFilter has nothing to delete. After deleting, ParentForm is
            // cast directly to MarketingTool to rebuild its menu and remove this control's tab, so
            // the control must sit in that form.
            if (_internalStorage?.IdFilter is null || _internalStorage?.IdFilter == Guid.Empty) return;

            _internalStorage.Delete();
            var parentForm = ((MarketingTool)this.ParentForm);
            parentForm.CreateMenuForExistingFilters();
            parentForm.docManagerMarketingFilters1.RemoveTab(this);
        }


        /// <summary>
        /// Speichert den aktuellen Filter und zeigt ihn im Ergebnis-Vorauswahlfenster an.
        /// </summary>
        void ExecuteCurrentFilter()
        {
            // Execute does nothing for a filter never saved; the button is also hidden in that
            // state.
            if (_internalStorage?.IdFilter is null || _internalStorage?.IdFilter == Guid.Empty)
                return;

            // Without a MarketingTool parent nothing is saved and no result form is shown, because
            // its DataPool is needed.
            if (!(ParentForm is MarketingTool parentForm))
                return;

            // Saving first makes the results use what is currently in the controls; a failed name
            // check stops the execute.
            if (!SaveCurrentFilter())
                return;

            // Only one result form exists per editor; repeated executes reuse it while it is open.
            if (_resultForm == null)
            {
                _resultForm = new MarketingResultsPreselectionForm(parentForm.DataPool);
                _resultForm.FormClosing += OnResultFormClosing;
            }
            // The current filter and name are pushed every time, so a reused form shows the latest
            // settings.
            _resultForm.UpdateFilterData(_internalFilter, _internalStorage.FilterName);
            _resultForm.Show();
        }


        /// <summary>
        /// Event-Setzung des Datensatzes auf NULL erzwingt das entfernen der Events.
        /// </summary>
        void OnResultFormClosing(object sender, FormClosingEventArgs e)
        {
            // The handler unhooks itself and clears DataSource on the closing form; dropping the
            // field lets the next execute create a new form.
            var resultForm = (MarketingResultsPreselectionForm)sender;
            resultForm.FormClosing -= OnResultFormClosing;
            resultForm.DataSource = null;
            _resultForm = null;
        }




        #region Designer Control Events
        /// <summary>
        /// Direktes Löschen des Filters aus der Datenbank.
        /// </summary>
        private void simpleButtonDeleteFilterRecord_Click(object sender, EventArgs e)
        {
            // The three click handlers call the same methods as the header buttons, so both paths
            // save, delete and execute identically.
            DeleteCurrentFilter();
        }

        
        /// <summary>
        /// Speichern aller Optionen innerhalb des Data-Contents des Filter-Designers.
        /// </summary>
        private void simpleButtonSaveFilter_Click(object sender, EventArgs e)
        {
            SaveCurrentFilter();
        }


        /// <summary>
        /// Beschreibung des Filters senden.
        /// </summary>
        private void simpleButtonExecute_Click(object sender, EventArgs e)
        {
            ExecuteCurrentFilter();
        }


        /// <summary>
        /// Dispatch is by the button's Tag string; a null or unknown tag does nothing, and the bool
        /// result of SaveCurrentFilter is ignored here.
        /// </summary>
        private void layoutControlGroup1_CustomButtonClick(object sender, BaseButtonEventArgs e)
        {
            if (e.Button is GroupBoxButton button)
            {
                switch (button.Tag?.ToString())
                {
                    case "Save":
                        {
                            SaveCurrentFilter();
                            break;
                        }

                    case "Delete":
                        {
                            DeleteCurrentFilter();
                            break;
                        }

                    case "Execute":
                        {
                            ExecuteCurrentFilter();
                            break;
                        }
                }
            };
        }
        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Designer container for components; Dispose releases it when the control is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDocsConfig;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupParticipantConfig;
        private DevExpress.XtraEditors.TextEdit txtFilterName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFilterName;
        private ParticipantsFilter participantsFlter1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemParticipantsFlter;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        internal DevExpress.XtraEditors.CheckEdit checkEditFilterActive;
        private DateFilter dateFilterConfigBookings;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDateConfigs;
        private CourseFilterDesigner courseFilter1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCourseFilter;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupDateConfigs;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBookingDateConfig;
        private DateFilter dateFilterConfigParticipitations;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDateFilterBookings;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDateConfigParticipitations;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDateFilterParticipitations;
        public DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        public DevExpress.XtraEditors.LookUpEdit lookUpEditFiltertyp;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: header buttons tagged Save, Delete and Execute, main tabs for
        /// courses, persons and date ranges, and a nested date tab group with bookings at index 0
        /// and participations at index 1, matching SelectTabIndices.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions1 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterDetailDefinition));
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions2 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions3 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lookUpEditFiltertyp = new DevExpress.XtraEditors.LookUpEdit();
            this.dateFilterConfigParticipitations = new DateFilter();
            this.dateFilterConfigBookings = new DateFilter();
            this.checkEditFilterActive = new DevExpress.XtraEditors.CheckEdit();
            this.participantsFlter1 = new ParticipantsFilter();
            this.txtFilterName = new DevExpress.XtraEditors.TextEdit();
            this.courseFilter1 = new CourseFilterDesigner();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroupMain = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupDocsConfig = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemCourseFilter = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupParticipantConfig = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemParticipantsFlter = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupDateConfigs = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroupDateConfigs = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupBookingDateConfig = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemDateFilterBookings = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupDateConfigParticipitations = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemDateFilterParticipitations = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFilterName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFiltertyp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFilterActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDocsConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCourseFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupParticipantConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemParticipantsFlter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDateConfigs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupDateConfigs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBookingDateConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateFilterBookings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDateConfigParticipitations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateFilterParticipitations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFilterName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.lookUpEditFiltertyp);
            this.layoutControl1.Controls.Add(this.dateFilterConfigParticipitations);
            this.layoutControl1.Controls.Add(this.dateFilterConfigBookings);
            this.layoutControl1.Controls.Add(this.checkEditFilterActive);
            this.layoutControl1.Controls.Add(this.participantsFlter1);
            this.layoutControl1.Controls.Add(this.txtFilterName);
            this.layoutControl1.Controls.Add(this.courseFilter1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(787, 609);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // lookUpEditFiltertyp
            // 
            this.lookUpEditFiltertyp.Location = new System.Drawing.Point(74, 72);
            this.lookUpEditFiltertyp.Name = "lookUpEditFiltertyp";
            this.lookUpEditFiltertyp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditFiltertyp.Properties.NullText = "";
            this.lookUpEditFiltertyp.Size = new System.Drawing.Size(684, 20);
            this.lookUpEditFiltertyp.StyleController = this.layoutControl1;
            this.lookUpEditFiltertyp.TabIndex = 13;
            // 
            // dateFilterConfigParticipitations
            // 
            this.dateFilterConfigParticipitations.Location = new System.Drawing.Point(36, 162);
            this.dateFilterConfigParticipitations.Name = "dateFilterConfigParticipitations";
            this.dateFilterConfigParticipitations.Purpose = DateFilter.DateFilterPurpose.Participations;
            this.dateFilterConfigParticipitations.Size = new System.Drawing.Size(698, 411);
            this.dateFilterConfigParticipitations.TabIndex = 12;
            // 
            // dateFilterConfigBookings
            // 
            this.dateFilterConfigBookings.Location = new System.Drawing.Point(36, 162);
            this.dateFilterConfigBookings.Name = "dateFilterConfigBookings";
            this.dateFilterConfigBookings.Purpose = DateFilter.DateFilterPurpose.Bookings;
            this.dateFilterConfigBookings.Size = new System.Drawing.Size(698, 411);
            this.dateFilterConfigBookings.TabIndex = 11;
            // 
            // checkEditFilterActive
            // 
            this.checkEditFilterActive.Location = new System.Drawing.Point(12, 25);
            this.checkEditFilterActive.Name = "checkEditFilterActive";
            this.checkEditFilterActive.Properties.Caption = "Filter Aktiv";
            this.checkEditFilterActive.Size = new System.Drawing.Size(746, 19);
            this.checkEditFilterActive.StyleController = this.layoutControl1;
            this.checkEditFilterActive.TabIndex = 9;
            // 
            // participantsFlter1
            // 
            this.participantsFlter1.Location = new System.Drawing.Point(24, 129);
            this.participantsFlter1.Name = "participantsFlter1";
            this.participantsFlter1.Size = new System.Drawing.Size(722, 456);
            this.participantsFlter1.TabIndex = 7;
            // 
            // txtFilterName
            // 
            this.txtFilterName.Location = new System.Drawing.Point(74, 48);
            this.txtFilterName.Name = "txtFilterName";
            this.txtFilterName.Size = new System.Drawing.Size(684, 20);
            this.txtFilterName.StyleController = this.layoutControl1;
            this.txtFilterName.TabIndex = 5;
            // 
            // courseFilter1
            // 
            this.courseFilter1.Location = new System.Drawing.Point(24, 129);
            this.courseFilter1.Name = "courseFilter1";
            this.courseFilter1.Size = new System.Drawing.Size(722, 456);
            this.courseFilter1.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            buttonImageOptions1.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonImageOptions1.SvgImage")));
            buttonImageOptions1.SvgImageSize = new System.Drawing.Size(16, 16);
            buttonImageOptions2.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonImageOptions2.SvgImage")));
            buttonImageOptions2.SvgImageSize = new System.Drawing.Size(16, 16);
            buttonImageOptions3.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonImageOptions3.SvgImage")));
            buttonImageOptions3.SvgImageSize = new System.Drawing.Size(16, 16);
            this.layoutControlGroup1.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Speichern", false, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Speichern", -1, true, null, true, false, true, "Save", -1),
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("LÖSCHEN", false, buttonImageOptions2, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "LÖSCHEN", -1, true, null, true, false, true, "Delete", -1),
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Ausführen", false, buttonImageOptions3, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Ausführen", -1, true, null, true, false, true, "Execute", -1)});
            this.layoutControlGroup1.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.layoutControlGroup1.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroupMain,
            this.layoutControlItemFilterName,
            this.layoutControlItem4,
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(770, 621);
            this.layoutControlGroup1.Text = " ";
            this.layoutControlGroup1.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(this.layoutControlGroup1_CustomButtonClick);
            // 
            // tabbedControlGroupMain
            // 
            this.tabbedControlGroupMain.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.tabbedControlGroupMain.Location = new System.Drawing.Point(0, 71);
            this.tabbedControlGroupMain.Name = "tabbedControlGroupMain";
            this.tabbedControlGroupMain.SelectedTabPage = this.layoutControlGroupDocsConfig;
            this.tabbedControlGroupMain.Size = new System.Drawing.Size(750, 505);
            this.tabbedControlGroupMain.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupDocsConfig,
            this.layoutControlGroupParticipantConfig,
            this.layoutControlGroupDateConfigs});
            // 
            // layoutControlGroupDocsConfig
            // 
            this.layoutControlGroupDocsConfig.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemCourseFilter});
            this.layoutControlGroupDocsConfig.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDocsConfig.Name = "layoutControlGroupDocsConfig";
            this.layoutControlGroupDocsConfig.Size = new System.Drawing.Size(726, 460);
            this.layoutControlGroupDocsConfig.Text = "Kurse, Standorte ...";
            // 
            // layoutControlItemCourseFilter
            // 
            this.layoutControlItemCourseFilter.Control = this.courseFilter1;
            this.layoutControlItemCourseFilter.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemCourseFilter.Name = "layoutControlItemCourseFilter";
            this.layoutControlItemCourseFilter.Size = new System.Drawing.Size(726, 460);
            this.layoutControlItemCourseFilter.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCourseFilter.TextVisible = false;
            // 
            // layoutControlGroupParticipantConfig
            // 
            this.layoutControlGroupParticipantConfig.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemParticipantsFlter});
            this.layoutControlGroupParticipantConfig.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupParticipantConfig.Name = "layoutControlGroupParticipantConfig";
            this.layoutControlGroupParticipantConfig.Size = new System.Drawing.Size(726, 460);
            this.layoutControlGroupParticipantConfig.Text = "Personen";
            // 
            // layoutControlItemParticipantsFlter
            // 
            this.layoutControlItemParticipantsFlter.Control = this.participantsFlter1;
            this.layoutControlItemParticipantsFlter.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemParticipantsFlter.Name = "layoutControlItemParticipantsFlter";
            this.layoutControlItemParticipantsFlter.Size = new System.Drawing.Size(726, 460);
            this.layoutControlItemParticipantsFlter.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemParticipantsFlter.TextVisible = false;
            // 
            // layoutControlGroupDateConfigs
            // 
            this.layoutControlGroupDateConfigs.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroupDateConfigs});
            this.layoutControlGroupDateConfigs.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDateConfigs.Name = "layoutControlGroupDateConfigs";
            this.layoutControlGroupDateConfigs.Size = new System.Drawing.Size(726, 460);
            this.layoutControlGroupDateConfigs.Text = "Zeiträume";
            // 
            // tabbedControlGroupDateConfigs
            // 
            this.tabbedControlGroupDateConfigs.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupDateConfigs.Name = "tabbedControlGroupDateConfigs";
            this.tabbedControlGroupDateConfigs.SelectedTabPage = this.layoutControlGroupBookingDateConfig;
            this.tabbedControlGroupDateConfigs.Size = new System.Drawing.Size(726, 460);
            this.tabbedControlGroupDateConfigs.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupBookingDateConfig,
            this.layoutControlGroupDateConfigParticipitations});
            // 
            // layoutControlGroupBookingDateConfig
            // 
            this.layoutControlGroupBookingDateConfig.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemDateFilterBookings});
            this.layoutControlGroupBookingDateConfig.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupBookingDateConfig.Name = "layoutControlGroupBookingDateConfig";
            this.layoutControlGroupBookingDateConfig.Size = new System.Drawing.Size(702, 415);
            this.layoutControlGroupBookingDateConfig.Text = "Buchungen";
            // 
            // layoutControlItemDateFilterBookings
            // 
            this.layoutControlItemDateFilterBookings.Control = this.dateFilterConfigBookings;
            this.layoutControlItemDateFilterBookings.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemDateFilterBookings.Name = "layoutControlItemDateFilterBookings";
            this.layoutControlItemDateFilterBookings.Size = new System.Drawing.Size(702, 415);
            this.layoutControlItemDateFilterBookings.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDateFilterBookings.TextVisible = false;
            // 
            // layoutControlGroupDateConfigParticipitations
            // 
            this.layoutControlGroupDateConfigParticipitations.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemDateFilterParticipitations});
            this.layoutControlGroupDateConfigParticipitations.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDateConfigParticipitations.Name = "layoutControlGroupDateConfigParticipitations";
            this.layoutControlGroupDateConfigParticipitations.Size = new System.Drawing.Size(702, 415);
            this.layoutControlGroupDateConfigParticipitations.Text = "Teilnahmen";
            // 
            // layoutControlItemDateFilterParticipitations
            // 
            this.layoutControlItemDateFilterParticipitations.Control = this.dateFilterConfigParticipitations;
            this.layoutControlItemDateFilterParticipitations.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemDateFilterParticipitations.Name = "layoutControlItemDateFilterParticipitations";
            this.layoutControlItemDateFilterParticipitations.Size = new System.Drawing.Size(702, 415);
            this.layoutControlItemDateFilterParticipitations.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDateFilterParticipitations.TextVisible = false;
            // 
            // layoutControlItemFilterName
            // 
            this.layoutControlItemFilterName.Control = this.txtFilterName;
            this.layoutControlItemFilterName.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItemFilterName.Name = "layoutControlItemFilterName";
            this.layoutControlItemFilterName.Size = new System.Drawing.Size(750, 24);
            this.layoutControlItemFilterName.Text = "Filter Name";
            this.layoutControlItemFilterName.TextSize = new System.Drawing.Size(58, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.checkEditFilterActive;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(750, 23);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.lookUpEditFiltertyp;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(750, 24);
            this.layoutControlItem1.Text = "Filter Typ";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(58, 13);
            // 
            // FilterDetailDefinition
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.layoutControl1);
            this.Name = "FilterDetailDefinition";
            this.Size = new System.Drawing.Size(787, 609);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFiltertyp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFilterActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDocsConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCourseFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupParticipantConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemParticipantsFlter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDateConfigs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupDateConfigs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBookingDateConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateFilterBookings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDateConfigParticipitations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDateFilterParticipitations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFilterName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
