/*
 * Wraps XPO queries over project dynamic fields and course participants into a list plus a single
 * selection for data binding, and defines two persisted XPO classes for saved project view
 * settings and project discussion entries. The async wrappers each hold a UnitOfWork taken from
 * globaleWerte. ReloadAsync swaps in a new one, re-queries the list and looks up the previous
 * selection again by key in the new unit. Delete and update end with a reload, so the list and the
 * selection come from the same unit afterwards. The synchronous wrapper works on a UnitOfWork
 * passed in by the caller and raises no change events.
 */
using System.Linq;
using DevExpress.Xpo;
using System.ComponentModel;
using System.Collections.ObjectModel;


using DevExpress.Data.Filtering;
using Itenso.TimePeriod;
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.Xpo.DB;
using Newtonsoft.Json;
using System;

namespace K3Daten {
	/// <summary>
	/// Lists tblDynamicFieldsForProjects rows that have a ProjectsReference and raises
	/// PropertyChanged for each of its three properties so a bound view refreshes.
	/// </summary>
	public class DynamicFieldsWrapper : INotifyPropertyChanged {
		/// <summary>
		/// The list and the selection belong to this unit; it is replaced on every reload, so
		/// objects fetched earlier stay tied to the discarded unit.
		/// </summary>
		DevExpress.Xpo.UnitOfWork unitOfWork;

		ObservableCollection<tblDynamicFieldsForProjects> _fDynamicFieldsList;
		tblDynamicFieldsForProjects _fSelectedDynamicField;

		bool fIsCustomerSelected;
		public DynamicFieldsWrapper() {
			unitOfWork = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
			// The first load is synchronous and unordered, while ReloadAsync orders by
			// ProjectsReference descending.
			DynamicFieldsList = new XPQuery<tblDynamicFieldsForProjects>(unitOfWork).Where(x=> x.ProjectsReference != null).ToObservableCollection();
		}

		public async Task<bool> ReloadAsync() {
            // Only the ID of the old selection is used later, because the old object belongs to
            // the unit that is about to be replaced.
            var currentItem = SelectedDynamicField;
            unitOfWork = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();

            var xpQuery = new XPQuery<tblDynamicFieldsForProjects>(unitOfWork);
            DynamicFieldsList = await xpQuery.Where(x => x.ProjectsReference != null).OrderByDescending(t => t.ProjectsReference).ToObservableCollectionAsync();

            if (currentItem != null)
            {
                // If the row no longer exists, FirstOrDefaultAsync yields null, which clears both
                // the selection and IsCustomerSelected.
                SelectedDynamicField = await new XPQuery<tblDynamicFieldsForProjects>(unitOfWork).FirstOrDefaultAsync(t => t.ID == currentItem.ID);
            }
            else
            {
                SelectedDynamicField = null;
            }

            return true;
        }

		/// <summary>
		/// Deletes through the current unit, which the selected object must come from; the reload
		/// that follows finds no row with the old ID, so the selection ends up null.
		/// </summary>
		public async Task DeleteSelectedCustomerAsync() {
			if(SelectedDynamicField != null) {
				unitOfWork.Delete(SelectedDynamicField);
				await unitOfWork.CommitChangesAsync();
				await ReloadAsync();
			}
		}

		/// <summary>
		/// Nothing is committed here; the selection is re-fetched by ID, and then ReloadAsync
		/// resolves it again by ID in a fresh unit.
		/// </summary>
		public async Task UpdateSelectedCustomerAsync() {
			if(SelectedDynamicField != null) {
				SelectedDynamicField = unitOfWork.GetObjectByKey<tblDynamicFieldsForProjects>(SelectedDynamicField.ID);
				await ReloadAsync();
			}
		}

		public ObservableCollection<tblDynamicFieldsForProjects> DynamicFieldsList
		{
			get { return _fDynamicFieldsList; }
			set
			{
				_fDynamicFieldsList = value;
				OnPropertyChanged("DynamicFieldsList");
			}
		}

		public tblDynamicFieldsForProjects SelectedDynamicField
		{
			get { return _fSelectedDynamicField; }
			set
			{
				_fSelectedDynamicField = value;
				// IsCustomerSelected raises its own event before SelectedDynamicField does, so
				// handlers of the later event see the updated flag.
				IsCustomerSelected = value != null;
				OnPropertyChanged("SelectedDynamicField");
			}
		}

		public bool IsCustomerSelected
		{
			get { return fIsCustomerSelected; }
			set
			{
				
				fIsCustomerSelected = value;
				
				OnPropertyChanged("IsCustomerSelected");
			}
		}



		public event PropertyChangedEventHandler PropertyChanged;
		void OnPropertyChanged(string propertyName) {
			if(PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// A synchronous variant without change notification; the constructors and Reload use the
	/// UnitOfWork given by the caller.
	/// </summary>
	public class DynamicFieldsWrapperSync {
		DevExpress.Xpo.UnitOfWork unitOfWork;

		XPCollection<tblDynamicFieldsForProjects> _fDynamicFieldsList;
		tblDynamicFieldsForProjects _fSelectedDynamicField;

		bool fIsCustomerSelected;

		public DynamicFieldsWrapperSync(DevExpress.Xpo.UnitOfWork uow) {
			var c = CriteriaOperator.Parse("ProjectsReference is Not null ");
		
			DynamicFieldsList = new XPCollection<tblDynamicFieldsForProjects>(uow, c);
		}

        public DynamicFieldsWrapperSync(UnitOfWork uow, IEnumerable<Guid> PJID)
        {
            var paraValues = new XPCollection<tblDynamicFieldsForProjects>(uow);

			// Keeps only fields whose project's base project ID is in PJID; for example, PJID {A,
			// B} keeps rows whose ProjectsReference.BaseProject.ProjectID is A or B, and rows
			// without a ProjectsReference are excluded by the And below.
			InOperator inOperator = new InOperator("ProjectsReference.BaseProject.ProjectID", PJID);

            var c = CriteriaOperator.Parse("ProjectsReference is Not null ");
            paraValues.Criteria = CriteriaOperator.And(c, inOperator);
            DynamicFieldsList = paraValues;
        }

		/// <summary>
		/// Rebuilds the list with only the non-null ProjectsReference criterion, so a wrapper
		/// created with a PJID filter shows all projects after Reload.
		/// </summary>
		public bool Reload(DevExpress.Xpo.UnitOfWork uow) {
			var currentItem = SelectedDynamicField;

			var c = CriteriaOperator.Parse("ProjectsReference is Not null ");

			DynamicFieldsList = new XPCollection<tblDynamicFieldsForProjects>(uow, c);
			if(currentItem != null) {
				// Finds the previous selection by ID in the given unit; the result is null if that
				// row is gone.
				SelectedDynamicField = new XPQuery<tblDynamicFieldsForProjects>(uow).FirstOrDefault(t => t.ID == currentItem.ID);

			} else {
				SelectedDynamicField = null;
			}
			return true;
		}
	
		public XPCollection<tblDynamicFieldsForProjects> DynamicFieldsList
		{
			get { return _fDynamicFieldsList; }
			set
			{
				_fDynamicFieldsList = value;
			}
		}

		public tblDynamicFieldsForProjects SelectedDynamicField
		{
			get { return _fSelectedDynamicField; }
			set
			{
				_fSelectedDynamicField = value;
				IsCustomerSelected = value != null;
			}
		}

		public bool IsCustomerSelected
		{
			get { return fIsCustomerSelected; }
			set
			{
				fIsCustomerSelected = value;
			}
		}
	}

	/// <summary>
	/// Follows the same pattern as DynamicFieldsWrapper for tblNMKurseTeilnehmer, but loads every
	/// row without a filter or ordering and keys rows by AutoIDNMKursTeilnehmer.
	/// </summary>
	public class CourseDatesForPersonsWrapper : INotifyPropertyChanged {
		DevExpress.Xpo.UnitOfWork unitOfWork;

		ObservableCollection<tblNMKurseTeilnehmer> _fDynamicFieldsList;
		tblNMKurseTeilnehmer _fSelectedDynamicField;

		bool fIsCustomerSelected;
		public CourseDatesForPersonsWrapper() {
			unitOfWork = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
			DynamicFieldsList = new XPQuery<tblNMKurseTeilnehmer>(unitOfWork).ToObservableCollection();
		}

		public async Task<bool> ReloadAsync() {
			var currentItem = SelectedDynamicField;

			unitOfWork = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();

			var xpQuery = new XPQuery<tblNMKurseTeilnehmer>(unitOfWork);
			DynamicFieldsList = await xpQuery.ToObservableCollectionAsync();

			if (currentItem != null) {
				// Re-resolves the selection by AutoIDNMKursTeilnehmer in the new unit; a deleted
				// row yields null.
				SelectedDynamicField = await new XPQuery<tblNMKurseTeilnehmer>(unitOfWork).FirstOrDefaultAsync(t => t.AutoIDNMKursTeilnehmer == currentItem.AutoIDNMKursTeilnehmer);
			} else {
				SelectedDynamicField = null;
			}

			return true;
		}

		public async Task DeleteSelectedCustomerAsync() {
			if(SelectedDynamicField != null) {
				unitOfWork.Delete(SelectedDynamicField);
				await unitOfWork.CommitChangesAsync();
				await ReloadAsync();
			}
		}

		public async Task UpdateSelectedCustomerAsync() {
			if(SelectedDynamicField != null) {
				// Re-fetches by key from the current unit without committing; ReloadAsync then
				// resolves it again in a fresh unit.
				SelectedDynamicField = unitOfWork.GetObjectByKey<tblNMKurseTeilnehmer>(SelectedDynamicField.AutoIDNMKursTeilnehmer);
				await ReloadAsync();
			}
		}

		public ObservableCollection<tblNMKurseTeilnehmer> DynamicFieldsList {
			get { return _fDynamicFieldsList; }
			set {
				_fDynamicFieldsList = value;
				OnPropertyChanged("DynamicFieldsList");
			}
		}

		public tblNMKurseTeilnehmer SelectedDynamicField {
			get { return _fSelectedDynamicField; }
			set {
				_fSelectedDynamicField = value;
				IsCustomerSelected = value != null;
				OnPropertyChanged("SelectedDynamicField");
			}
		}

		public bool IsCustomerSelected {
			get { return fIsCustomerSelected; }
			set {

				fIsCustomerSelected = value;

				OnPropertyChanged("IsCustomerSelected");
			}
		}



		public event PropertyChangedEventHandler PropertyChanged;
		void OnPropertyChanged(string propertyName) {
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}


	/// <summary>
	/// A persisted XPO object holding one set of view settings (language, data filter, view, sort
	/// item) as free strings, together with UserName and UserGuid.
	/// </summary>
	public class ProjectsFilterStatus : XPCustomObject {

		Guid iD;
		/// <summary>
		/// The key is marked as generated, but AfterConstruction also assigns it explicitly.
		/// </summary>
		[Key(true)]
		public Guid ID
		{
			get => iD;
			set => SetPropertyValue(nameof(ID), ref iD, value);
		}



		private string userName;
		public string UserName
		{
			get => userName;
			set => SetPropertyValue<string>(nameof(UserName), ref userName, value);
		}


		private string selectedLanguage;
		public string SelectedLanguage
		{
			get => selectedLanguage;
			set => SetPropertyValue<string>(nameof(SelectedLanguage), ref selectedLanguage, value);
		}


		private string selectedDataFilter;
		public string SelectedDataFilter
		{
			get => selectedDataFilter;
			set => SetPropertyValue<string>(nameof(SelectedDataFilter), ref selectedDataFilter, value);
		}


		private string selectedView;
		public string SelectedView
		{
			get => selectedView;
			set => SetPropertyValue<string>(nameof(SelectedView), ref selectedView, value);
		}


		private string selectedSortingItem;
		public string SelectedSortingItem
		{
			get => selectedSortingItem;
			set => SetPropertyValue<string>(nameof(SelectedSortingItem), ref selectedSortingItem, value);
		}

		private string userGuid;
		public string UserGuid
        {
			get => userGuid;
			set => SetPropertyValue<string>(nameof(UserGuid),ref userGuid,value);
        }
		public override void AfterConstruction()
		{
			base.AfterConstruction();
			// AfterConstruction runs for newly created objects rather than loaded ones; Guid.Parse
			// throws FormatException if getGuid returns text that is not a GUID.
			ID = Guid.Parse(streamHelper.getGuid());
		}

		public ProjectsFilterStatus(Session session) : base(session) { }

		/// <summary>
		/// Objects created through this constructor attach to Session.DefaultSession, not to any
		/// caller's unit of work.
		/// </summary>
		public ProjectsFilterStatus() : base(Session.DefaultSession) { }



	}

	/// <summary>
	/// A persisted discussion entry with its text, creator, creation time and done flag.
	/// </summary>
	public class ProjectsDiscussions : XPCustomObject {

		Guid iD;
		[Key(true)]
		public Guid ID
		{
			get => iD;
			set => SetPropertyValue(nameof(ID), ref iD, value);
		}


		private bool taskDone;
		public bool TaskDone
		{
			get => taskDone;
			set => SetPropertyValue<bool>(nameof(TaskDone), ref taskDone, value);
		}


		private string discussionText;
		/// <summary>
		/// Size(-1) maps the text to an unlimited-length column instead of the default string size.
		/// </summary>
		[DevExpress.Xpo.Size(-1)]
		public string DiscussionText
		{
			get => discussionText;
			set => SetPropertyValue<string>(nameof(DiscussionText), ref discussionText, value);
		}


		private DateTime createdDate;
		public DateTime CreatedDate
		{
			get => createdDate;
			set => SetPropertyValue<DateTime>(nameof(CreatedDate), ref createdDate, value);
		}


		private string creator;
		public string Creator
		{
			get => creator;
			set => SetPropertyValue<string>(nameof(Creator), ref creator, value);
		}


		public override void AfterConstruction()
		{
			base.AfterConstruction();
			// Gives every new entry its ID from streamHelper.getGuid, parsed the same way as in
			// ProjectsFilterStatus.
			ID = Guid.Parse(streamHelper.getGuid());
		}

		public ProjectsDiscussions(Session session) : base(session) { }

		/// <summary>
		/// Like ProjectsFilterStatus, the parameterless constructor binds the object to
		/// Session.DefaultSession.
		/// </summary>
		public ProjectsDiscussions() : base(Session.DefaultSession) { }



	}


}
