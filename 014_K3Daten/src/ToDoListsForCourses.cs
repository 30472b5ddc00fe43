/*
 * Holds one to-do item attached to a course timeline entry and keeps an audit trail of its edits.
 * The item carries descriptions in four languages, a typed value (text, list or rating) and day
 * offsets that set when it appears relative to the course start or end. OnChanged collects each
 * property edit of an already stored object into the changes list. OnSaved and OnDeleting then
 * pass that list to UpdateAudit. UpdateAudit writes one Audit row with one ModificationInfo row
 * per change, commits when the session is a UnitOfWork, and clears the list, so edits collect only
 * between saves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Xpo;
using System.Linq;
namespace K3Daten {
	public class ToDoListsForCourses : XPCustomObject {


		tblKursTimelineMainEntry courseReference;
		bool closedCase;
		[Association("ToDoListForCourse")]
		public tblKursTimelineMainEntry CourseReference {
			get { return courseReference; }
			set { SetPropertyValue<tblKursTimelineMainEntry>("CourseReference", ref courseReference, value); }
		}
		public bool ClosedCase {
			get { return closedCase; }
			set {
				base.SetPropertyValue("ClosedCase", ref closedCase, value);
			}
		}

		decimal fullFillmentInPercentage;
		public decimal FullFillmentInPercentage {
			get { return fullFillmentInPercentage; }
			set
			{
				base.SetPropertyValue("FullFillmentInPercentage", ref fullFillmentInPercentage, value);
			}
		}


		[PersistentAlias("AddDays([CourseReference].[StartTime], -1 * [ToDoListDaysBeforeCourseStart])")]
		public DateTime CalculatedDateForShowingOnToDoList {
			get {
				return (DateTime)EvaluateAlias("CalculatedDateForShowingOnToDoList");
			}
		}

		[PersistentAlias("AddDays([CourseReference].[EndTime], -1 * [ToDoListDaysBeforeCourseEnds])")]
		public DateTime CalculatedDateForShowingOnToDoListOnCourseEnds {
			get {
				return (DateTime)EvaluateAlias("CalculatedDateForShowingOnToDoListOnCourseEnds");
			}
		}



		DateTime fixedScheduledDate;
		public DateTime FixedScheduledDate {
			get { return fixedScheduledDate; }
			set {
				base.SetPropertyValue("FixedScheduledDate", ref fixedScheduledDate, value);
			}
		}




		/// <summary>
		/// Chooses which of the two calculated dates or FixedScheduledDate applies; the explicit
		/// values 0 to 2 are what get stored.
		/// </summary>
		public enum stateDateToShow {
			[LocalizedEnumDescription("Is Before Course Start")]
			IsBeforeCourseStart = 0,
			[LocalizedEnumDescription("Is After Course End")]
			IsAfterCourseEnd = 1,
			[LocalizedEnumDescription("Is Fixed Date")]
			IsFixedDate = 2
		}

		stateDateToShow usedOutPut = stateDateToShow.IsBeforeCourseStart;
		public stateDateToShow UsedOutPut {
			get { return usedOutPut; }
			set { SetPropertyValue<stateDateToShow>("UsedOutPut", ref usedOutPut, value); }
		}






		string doneBy;
		[Size(400)]
		public string DoneBy {
			get { return doneBy; }
			set {
				base.SetPropertyValue("DoneBy", ref doneBy, value);
			}
		}

		string description;
		[Size(500)]
		public string Description {
			get { return description; }
			set {
				base.SetPropertyValue("Description", ref description, value);
			}
		}
		string descriptionEN;
		[Size(500)]
		public string DescriptionEN {
			get { return descriptionEN; }
			set {
				base.SetPropertyValue("DescriptionEN", ref descriptionEN, value);
			}
		}

		string descriptionIT;
		[Size(500)]
		public string DescriptionIT {
			get { return descriptionIT; }
			set {
				base.SetPropertyValue("DescriptionIT", ref descriptionIT, value);
			}
		}


		string descriptionFR;
		[Size(500)]
		public string DescriptionFR {
			get { return descriptionFR; }
			set {
				base.SetPropertyValue("DescriptionFR", ref descriptionFR, value);
			}
		}


		CustomDataExtensions.datatypes _valueType = CustomDataExtensions.datatypes.text;
		public CustomDataExtensions.datatypes valueType {
			get { return _valueType; }
			set { SetPropertyValue<CustomDataExtensions.datatypes>("valueType", ref _valueType, value); }
		}






		string _value;
		[Size(SizeAttribute.Unlimited)]
		public string Value {
			get => _value;
			set => SetPropertyValue(nameof(Value), ref _value, value);
		}


		bool _isRequired = false;
		public bool isRequired {
			get => this._isRequired;
			set => base.SetPropertyValue(nameof(isRequired), ref this._isRequired, value);
		}

		bool _isMutliSelectable = false;
		public bool isMutliSelectable {
			get => this._isMutliSelectable;
			set => base.SetPropertyValue(nameof(isMutliSelectable), ref this._isMutliSelectable, value);
		}



		private string _listItems = string.Empty;
		[Size(800)]
		public string listItems {
			get => _listItems;
			set => base.SetPropertyValue(nameof(listItems), ref _listItems, value);
		}

		private string _listItemsEN = string.Empty;
		[Size(800)]
		public string listItemsEN {
			get => _listItemsEN;
			set => base.SetPropertyValue(nameof(listItemsEN), ref _listItemsEN, value);
		}

		private string _listItemsFR = string.Empty;
		[Size(800)]
		public string listItemsFR {
			get => _listItemsFR;
			set => base.SetPropertyValue(nameof(listItemsFR), ref _listItemsFR, value);
		}

		private string _listItemsIT = string.Empty;
		[Size(800)]
		public string listItemsIT {
			get => _listItemsIT;
			set => base.SetPropertyValue(nameof(listItemsIT), ref _listItemsIT, value);
		}


		/// <summary>
		/// Yields null unless valueType is list; otherwise it splits listItems through
		/// Helpers.convertToList into a new list.
		/// </summary>
		public List<string> getListValues {
			get {
				List<string> liste = null;
				if (valueType == CustomDataExtensions.datatypes.list) {
					liste = new List<string>();
					liste.AddRange(Helpers.convertToList(listItems));
				}
				return liste;
			}
		}

		/// <summary>
		/// Null both for non-list types and for an empty Value, so callers must tell no selection
		/// from a non-list item by checking valueType.
		/// </summary>
		public List<string> getSelectedListValues {
			get {
				List<string> liste = null;
				if (valueType == CustomDataExtensions.datatypes.list) {
					if (string.IsNullOrEmpty(Value) == false) {
						liste = new List<string>();
						liste.AddRange(Helpers.convertToList(Value));
					}
				}
				return liste;
			}
		}

		/// <summary>
		/// For rating items, listItems holds the maximum as an integer and Value the given score,
		/// so Value "3" with listItems "5" yields 0.6. If either fails to parse, or the type is not
		/// rating, the result is null. A parsed maximum of 0 makes the decimal division throw
		/// DivideByZeroException.
		/// </summary>
		public decimal? getWeightedValue {
			get {
				decimal? ret = null;
				if (valueType == CustomDataExtensions.datatypes.rating) {
					int myValue = 0;
					int myMax = 0;
					bool convertedToINTValue = Int32.TryParse(Value, out myValue);
					bool convertedMaxValueToInt = Int32.TryParse(listItems, out myMax);
					if (convertedToINTValue && convertedMaxValueToInt) {
						ret = (Convert.ToDecimal(myValue) / Convert.ToDecimal(myMax));
					}
				}
				return ret;
			}
		}




		int iD;
		/// <summary>
		/// Key(true) lets XPO generate the integer key when the object is first saved.
		/// </summary>
		[Key(true)]
		public int ID {
			get {
				return iD;
			}
			set {
				SetPropertyValue<int>(nameof(ID), ref iD, value);
			}
		}
		//field used at replication
		string _repGuid;
		[Size(100)]
		public string repGuid {
			get => _repGuid;
			set => base.SetPropertyValue(nameof(repGuid), ref _repGuid, value);
		}





		int toDoListDaysBeforeCourseStart = 0;
		public int ToDoListDaysBeforeCourseStart {
			get { return toDoListDaysBeforeCourseStart; }
			set {
				SetPropertyValue(nameof(ToDoListDaysBeforeCourseStart), ref toDoListDaysBeforeCourseStart, value);
			}
		}

		int toDoListDaysBeforeCourseEnds = 0;
		public int ToDoListDaysBeforeCourseEnds {
			get { return toDoListDaysBeforeCourseEnds; }
			set {
				SetPropertyValue(nameof(ToDoListDaysBeforeCourseEnds), ref toDoListDaysBeforeCourseEnds, value);
			}
		}

		string attachedGroups;
		[Size(800)] public string AttachedGroups {
			get { return attachedGroups; }
			set {
				SetPropertyValue(nameof(AttachedGroups), ref attachedGroups, value);

			}
		}

		string attachedUsers;
		[Size(800)] public string AttachedUsers {
			get { return attachedUsers; }
			set {
				SetPropertyValue(nameof(AttachedUsers), ref attachedUsers, value);

			}
		}

		CustomDataExtensionsWithWorkflow.methodCallsOnSave _WorkflowGeneratorOnSaveForToDoList  = CustomDataExtensionsWithWorkflow.methodCallsOnSave.none;
		public CustomDataExtensionsWithWorkflow.methodCallsOnSave WorkflowGeneratorOnSaveForToDoList {
			get {
				return _WorkflowGeneratorOnSaveForToDoList;
			}
			set {
				SetPropertyValue<CustomDataExtensionsWithWorkflow.methodCallsOnSave>(nameof(WorkflowGeneratorOnSaveForToDoList), ref _WorkflowGeneratorOnSaveForToDoList, value);
			}
		}







		public ToDoListsForCourses(Session session)
			: base(session) {
		}
		/// <summary>
		/// Without a session argument the object binds to Session.DefaultSession.
		/// </summary>
		public ToDoListsForCourses()
			: base(Session.DefaultSession) {
		}

		public override void AfterConstruction() {
			base.AfterConstruction();
		}

		/// <summary>
		/// Reads or writes any mapped member by name through XPO class metadata, so writes still go
		/// through XPO's member handling rather than a private field.
		/// </summary>
		public object this[string propertyName] {
			get => this.ClassInfo.GetMember(propertyName).GetValue(this);
			set => this.ClassInfo.GetMember(propertyName).SetValue(this, value);
		}

		private struct Change {
			public string PropertyName;
			public string PrevValue;
			public string Value;
			public byte[] OldByte;
			public byte[] NewByte;
		}
		/// <summary>
		/// Filled by OnChanged and OnDeleting and emptied at the end of UpdateAudit.
		/// </summary>
		private List<Change> changes = new List<Change>();

		private void UpdateAudit(Action act) {
			// An update with no collected changes writes nothing. Insert and Delete calls continue
			// past this check.
			if (act == Action.Update && this.changes.Count == 0) return;

			Audit audit = new Audit(this.Session);
			audit.Action = act;
			audit.Date = DateTime.Now;
			audit.AuditedRecord = string.Format("{0}({1})", this.ClassInfo.FullName, this.Session.GetKeyValue(this));
			audit.AuditedTableName = this.ClassInfo.TableName;
			audit.AuditedRecordID = this.Session.GetKeyValue(this).ToString();
			// Combines the operating-system account name with login_helper.GetUser, separated by a
			// space.
			audit.User = string.Format("{0} {1}", Environment.UserName, login_helper.GetUser);
			audit.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

			// The Audit row is persisted only when at least one change was collected; the
			// ModificationInfo rows below point to it.
			if (this.changes.Count > 0)
				audit.Save();

			foreach (Change change in this.changes) {
				ModificationInfo info = new ModificationInfo(this.Session);
				info.Audit = audit;
				info.PropertyName = change.PropertyName;
				info.OldValue = change.PrevValue;
				info.NewValue = change.Value;
				info.OldBytes = change.OldByte;
				info.NewBytes = change.NewByte;
				info.Save();
			}
			// The commit happens only when the session's type name contains "unitofwork", and any
			// exception from it is caught and dropped, so the save that triggered the audit
			// carries on.
			try {
				var bot = audit.Session;
				Type typeY = bot.GetType();
				if (typeY.Name.ToLower().Contains("unitofwork") == true) {
					UnitOfWork theUOW = (UnitOfWork)bot;
					theUOW.CommitChanges();
				}
			} catch {

			}
			// Clearing here keeps changes from one save out of the next audit.
			this.changes.Clear();
		}

		/// <summary>
		/// Chooses Insert or Update from what IsNewObject reports when the save completes.
		/// </summary>
		protected override void OnSaved() {
			base.OnSaved();
			if (this.Session.IsNewObject(this))
				this.UpdateAudit(Action.Insert);
			else
				this.UpdateAudit(Action.Update);
		}

		/// <summary>
		/// Records the key value as the old value with a "&lt;DELETED&gt;" marker and writes the
		/// audit at once, before the row is removed.
		/// </summary>
		protected override void OnDeleting() {
			base.OnDeleting();
			Change change;
			change = new Change();
			change.PropertyName = this.ClassInfo.KeyProperty.Name;
			change.PrevValue = this.Session.GetKeyValue(this).ToString();
			change.Value = "<DELETED>";
			this.changes.Add(change);
			this.UpdateAudit(Action.Delete);
		}

		/// <summary>
		/// StructuralEqualityComparer compares the arrays element by element rather than by
		/// reference.
		/// </summary>
		private static bool ByteArrayCompare(byte[] a1, byte[] a2) {
			return StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
		}

		protected override void OnChanged(string propertyName, object oldValue, object newValue) {
			base.OnChanged(propertyName, oldValue, newValue);
			// Edits to an object not yet stored are not tracked.
			if (this.Session.IsNewObject(this)) return;
			// Skips XPO's optimistic-lock field, which changes on saves without any user edit.
			if (propertyName.Contains("OptimisticLock")) return;

			Change change;
			change = new Change();
			change.PropertyName = propertyName;
			// Null values are stored as the text "<NULL>" so old and new values are always
			// strings.
			change.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
			change.Value = newValue == null ? "<NULL>" : newValue.ToString();
			this.changes.Add(change);
		}
	}
}
