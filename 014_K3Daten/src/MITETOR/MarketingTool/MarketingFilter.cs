/*
 * Models the marketing tool's saved filters and persists them. MarketingFilter groups two
 * DateFilterContents, participant criteria and course criteria. MarketingFilterStorage is an XPO
 * row that keeps a whole MarketingFilter as binary-serialized bytes alongside its name, output
 * type and flags. CourseFilterContents wraps each of its lists and generic flags in a dirty
 * tracker, so callers can ask IsDirty and then accept or reject all changes together; its tracker
 * list is rebuilt after deserialization. DataCollections holds static XPO collections of the
 * lookup tables, which LoadData creates.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using K3.Common;
using K3Daten;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace MITETOR.MarketingTool {
    // Serialisierung für Attribute Filter
    [Serializable()]
    public class CourseFilterContents : IDirtyTracker, IDeserializationCallback, IDisposable {
        /// <summary>
        /// This is a plain property without a tracker, so changing it never affects IsDirty,
        /// AcceptChanges or RejectChanges.
        /// </summary>
        public bool UseCourseAssignment {
            get;
            set;
        }
        #region Zugriff auf Kurse
        /// <summary>
        /// Each list property exposes its tracker's Value and has no setter, so its contents can
        /// only be changed through the returned list.
        /// </summary>
        StringListDirtyTracker _courseAssignments;
        public IList<string> CourseAssignments {
            get {
                return _courseAssignments.Value;
            }
        }

        StringListDirtyTracker _courseGroupAssignment;
        public IList<string> CourseGroupAssignment {
            get {
                return _courseGroupAssignment.Value;
            }
        }

        StringListDirtyTracker _courseGroupDetailsAssignment;
        public IList<string> CourseGroupDetailsAssignment {
            get {
                return _courseGroupDetailsAssignment.Value;
            }
        }


        StringListDirtyTracker _courseCategoryAssignment;
        public IList<string> CourseCategoryAssignment {
            get {
                return _courseCategoryAssignment.Value;
            }
        }


        StringListDirtyTracker _courseLocationsAssignment;
        public IList<string> CourseLocationsAssignment {
            get {
                return _courseLocationsAssignment.Value;
            }
        }

        StringListDirtyTracker _tarifAssignments;
        public IList<string> TarifAssignment {
            get {
                return _tarifAssignments.Value;
            }
        }

        StringListDirtyTracker _productsAssignments;
        public IList<string> ProductAssignment {
            get {
                return _productsAssignments.Value;
            }
        }

        /// <summary>
        /// The generic flags are backed by DirtyTracker&lt;bool&gt;, so unlike UseCourseAssignment
        /// they count toward IsDirty.
        /// </summary>
        DirtyTracker<bool> _useAllCourseAssignments;
        public bool UseAllCoursesGenerically {
            get {
                return _useAllCourseAssignments.Value;
            }
            set {
                _useAllCourseAssignments.Value = value;
            }
        }

        DirtyTracker<bool> _useAllTarifGenerically;
        public bool UseAllTarifGenerically {
            get {
                return _useAllTarifGenerically.Value;
            }
            set {
                _useAllTarifGenerically.Value = value;
            }
        }

        DirtyTracker<bool> _useAllProductsGenerically;
        public bool UseAllProductsGenerically {
            get {
                return _useAllProductsGenerically.Value;
            }
            set {
                _useAllProductsGenerically.Value = value;
            }
        }



        /// <summary>
        /// Course criteria count only when UseCourseAssignment is set. In that case any non-empty
        /// course, group, group-detail or category list, or UseAllCoursesGenerically, makes this
        /// true. Example: UseCourseAssignment false with three course IDs gives false. Locations,
        /// tariffs and products are not checked here, and a null list compares as false.
        /// </summary>
        public bool HasCourseFilterCriteria {
            get {
                if (UseCourseAssignment)
                    if (CourseAssignments?.Count > 0 || CourseGroupAssignment?.Count > 0 || CourseGroupDetailsAssignment?.Count > 0 || CourseCategoryAssignment?.Count > 0 || UseAllCoursesGenerically)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Adds the location, product and tariff lists and the tariff and product generic flags,
        /// which count even when UseCourseAssignment is false. Example: UseCourseAssignment false
        /// with one location gives true here, while HasCourseFilterCriteria stays false.
        /// </summary>
        public bool HasAnyFilterCriteria {
            get {
                if (HasCourseFilterCriteria
                        || CourseLocationsAssignment?.Count > 0
                        || ProductAssignment?.Count > 0
                        || TarifAssignment?.Count > 0
                        || UseAllTarifGenerically
                        || UseAllProductsGenerically
                        )
                    return true;
                return false;
            }
        }
        #endregion
        #region dirty tracking stuff

        /// <summary>
        /// This list is excluded from serialization. OnDeserialization rebuilds it from the tracker
        /// fields, so it cannot be relied on before that callback has run.
        /// </summary>
        [NonSerialized()]
        List<IDirtyTracker> _trackers;

        /// <summary>
        /// True as soon as any one of the ten trackers reports changes.
        /// </summary>
        public bool IsDirty {
            get {
                return _trackers.Any(t => t.IsDirty);
            }
        }

        /// <summary>
        /// Commits every tracker in _trackers.
        /// </summary>
        public void AcceptChanges() {
            _trackers.ForEach(t => t.AcceptChanges());
        }

        /// <summary>
        /// Rolls every tracker back. Like AcceptChanges, it leaves UseCourseAssignment untouched.
        /// </summary>
        public void RejectChanges() {
            _trackers.ForEach(t => t.RejectChanges());
        }

        /// <summary>
        /// Reuses the deserialization callback, so a new instance and a deserialized one get their
        /// trackers from the same code.
        /// </summary>
        public CourseFilterContents() {
            ((IDeserializationCallback)this).OnDeserialization(null);
        }

        /// <summary>
        /// Binary deserialization does not call the constructor. This callback therefore creates
        /// any tracker field that is still null, keeps the ones read from the stream, and then
        /// rebuilds _trackers. A new tracker field must be added both here and to the list;
        /// otherwise it is left out of IsDirty, AcceptChanges and RejectChanges.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender) {

            _courseAssignments = AssignIfDefault(_courseAssignments, () => StringListDirtyTracker.CreateCaseSensitiveOrderAware());
            _courseGroupAssignment = AssignIfDefault(_courseGroupAssignment, () => StringListDirtyTracker.CreateCaseSensitiveOrderAware());
            _courseGroupDetailsAssignment = AssignIfDefault(_courseGroupDetailsAssignment, () => StringListDirtyTracker.CreateCaseSensitiveOrderAware());
            _courseCategoryAssignment = AssignIfDefault(_courseCategoryAssignment, () => StringListDirtyTracker.CreateCaseSensitiveOrderAware());
            _courseLocationsAssignment = AssignIfDefault(_courseLocationsAssignment, () => StringListDirtyTracker.CreateCaseSensitiveOrderAware());
            _tarifAssignments = AssignIfDefault(_tarifAssignments, () => StringListDirtyTracker.CreateCaseSensitiveOrderAware());
            _productsAssignments = AssignIfDefault(_productsAssignments, () => StringListDirtyTracker.CreateCaseSensitiveOrderAware());
            _useAllCourseAssignments = AssignIfDefault(_useAllCourseAssignments, () => new DirtyTracker<bool>());
            _useAllTarifGenerically = AssignIfDefault(_useAllTarifGenerically, () => new DirtyTracker<bool>());
            _useAllProductsGenerically = AssignIfDefault(_useAllProductsGenerically, () => new DirtyTracker<bool>());
            _trackers = new List<IDirtyTracker>() {
                _courseAssignments,
                _courseGroupAssignment,
                _courseGroupDetailsAssignment,
                _courseCategoryAssignment,
                _courseLocationsAssignment,
                _tarifAssignments,
                _productsAssignments,
                _useAllCourseAssignments,
                _useAllTarifGenerically,
                _useAllProductsGenerically
            };
        }

        /// <summary>
        /// Returns creator() when field equals checkvalue (null for the reference types used here)
        /// and returns field unchanged otherwise; the creator only runs in the first case. Example:
        /// a null _tarifAssignments gets a new tracker, while a deserialized one is kept.
        /// </summary>
        private static T AssignIfDefault<T>(T field, Func<T> creator, T checkvalue = default(T)) {
            return object.Equals(field, checkvalue) ? creator() : field;
        }

        #endregion

        public void Dispose() {
        }
    }


    /// <summary>
    /// Shared static lookup collections. Every field is null until LoadData runs, and each call
    /// replaces all seven with new collections on XPO's default session.
    /// </summary>
    public static class DataCollections {
        public static XPCollection<tblKursPool> XpKursPool;
        public static XPCollection<tblKursGruppen> XpKursGruppen;
        public static XPCollection<tblCoursGroupingDetailed> XpKursGruppenDetails;
        public static XPCollection<tblCourseCategory> XpCategory;
        public static XPCollection<tblKursstandorte> XpLocations;
        public static XPCollection<tblMitgliedschaft> XpTarifeMitgliedschaften;
        public static XPCollection<tblProducts> XpProducts;

        public static void LoadData() {
            XpKursPool = new XPCollection<tblKursPool>();
            XpKursGruppen = new XPCollection<tblKursGruppen>();
            XpKursGruppenDetails = new XPCollection<tblCoursGroupingDetailed>();
            XpLocations = new XPCollection<tblKursstandorte>();
            XpCategory = new XPCollection<tblCourseCategory>();
            XpTarifeMitgliedschaften = new XPCollection<tblMitgliedschaft>();
            XpProducts = new XPCollection<tblProducts>();
        }
    }

    /// <summary>
    /// Properties fall into a NoBooking group, a Booking group and a BookingRange group, each with
    /// its own Active flag.
    /// </summary>
    [Serializable()]
    public class DateFilterContents : IDisposable {
        public bool NoBookingActive {
            get;
            set;
        }
        public bool NoBookingUseFixedDate {
            get;
            set;
        }
        public DateTime? NoBookingDateValue {
            get;
            set;
        }
        public Int32 NoBookingDays {
            get;
            set;
        }

        public bool BookingActive {
            get;
            set;
        }
        public bool BookingUseFixedDate {
            get;
            set;
        }
        public DateTime? BookingDateValue {
            get;
            set;
        }
        public Int32 BookingDays {
            get;
            set;
        }
        public bool BookingRangeActive {
            get;
            set;
        }
        public DateTime BookingRangeDateValueFrom {
            get;
            set;
        }
        public DateTime BookingRangeDateValueTo {
            get;
            set;
        }

        /// <summary>
        /// Restores every default. The non-nullable range dates can only return to
        /// DateTime.MinValue (new DateTime()), while the nullable single dates become null.
        /// </summary>
        public void Reset() {
            NoBookingActive = false;
            NoBookingUseFixedDate = false;
            NoBookingDateValue = null;
            NoBookingDays = 0;
            BookingActive = false;
            BookingUseFixedDate = false;
            BookingDateValue = null;
            BookingDays = 0;
            BookingRangeActive = false;
            BookingRangeDateValueFrom = new DateTime();
            BookingRangeDateValueTo = new DateTime();
        }

        public void Dispose() {
        }
    }


    /// <summary>
    /// Every section is created by a property initializer, so a newly constructed filter has no
    /// null section.
    /// </summary>
    [Serializable()]
    public class MarketingFilter : IDisposable {
        public DateFilterContents BookingDateFilterContents {
            get;
            set;
        } = new DateFilterContents();

        public DateFilterContents ParticipationsDateFilterContents {
            get;
            set;
        } = new DateFilterContents();

        public ParticipantsFilterContents ParticipantsFilterContents {
            get;
            set;
        } = new ParticipantsFilterContents();

        public CourseFilterContents CourseFilterContents {
            get;
            set;
        } = new CourseFilterContents();

        /// <summary>
        /// The numbers are explicit and the enum is persisted through
        /// MarketingFilterStorage.FilterType, so existing members must keep their numbers.
        /// </summary>
        public enum FilterOutputType {
            [LocalizedEnumDescription("Excel Output")]
            Excel = 0,
            [LocalizedEnumDescription("Dashboard Output")]
            Dashboard = 1,
            [LocalizedEnumDescription("K3 Filter Usage")]
            Mitglied = 2,
            [LocalizedEnumDescription("Lehrgang Management")]
            LehrgangManagement = 3,
            [LocalizedEnumDescription("Member Free Field")]
            MemberFreeField = 4,
            [LocalizedEnumDescription("Adressen Result")]
            Adressen_Result = 5,
            [LocalizedEnumDescription("Teilnehmer Result")]
            Teilnehmer_Result = 6
        }

        public void Dispose() {
        }
    }


    public class MarketingFilterStorage : XPCustomObject {
        private tblMitgliedschaft _K3MitgliedschaftenRelation;

        /// <summary>
        /// Size(100) limits the stored name to 100 characters.
        /// </summary>
        [Size(100)]
        public string FilterName {
            get { return _filterName; }
            set { SetPropertyValue(nameof(FilterName), ref _filterName, value); }
        }

        public MarketingFilter.FilterOutputType FilterType {
            get { return _filterOutputType; }
            set { SetPropertyValue(nameof(FilterType), ref _filterOutputType, value); }
        }

        [Key(true)]
        public Guid IdFilter {
            get { return _idFilter; }
            set { SetPropertyValue(nameof(IdFilter), ref _idFilter, value); }
        }

        public Boolean Active {
            get { return _active; }
            set { SetPropertyValue(nameof(Active), ref _active, value); }
        }

        public string ViewIndexes {
            get { return _viewIndexes; }
            set { SetPropertyValue(nameof(ViewIndexes), ref _viewIndexes, value); }
        }

        public string ExpandoStates {
            get { return this._expandoStates; }
            set { SetPropertyValue(nameof(ExpandoStates), ref _expandoStates, value); }
        }

        /// <summary>
        /// Holds the binary-serialized MarketingFilter written by SetFilterContents; the unlimited
        /// size lets it grow with the filter's lists.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public byte[] FilterBytes {
            get { return _filterBytes; }
            set { SetPropertyValue(nameof(FilterBytes), ref _filterBytes, value); }
        }

        /// <summary>
        /// When bytes exist, they are deserialized anew on every call and replace the cache. Edits
        /// to an object returned earlier are therefore lost unless they are saved with
        /// SetFilterContents first. Without bytes, or when deserialization yields null, the cached
        /// filter or a new empty one is returned and cached.
        /// </summary>
        public MarketingFilter GetFilterContents() {
            if (FilterBytes != null) {
                _filterContents = KursOrganizer.Common.Tools.BinaryDeserializeByteArrayOrDefault<MarketingFilter>(FilterBytes);
            }
            return _filterContents ?? (_filterContents = new MarketingFilter());
        }

        /// <summary>
        /// A null value is stored as an empty filter. The bytes are assigned through the
        /// FilterBytes setter, so the change goes through SetPropertyValue.
        /// </summary>
        public void SetFilterContents(MarketingFilter value) {
            _filterContents = value ?? new MarketingFilter();
            FilterBytes = KursOrganizer.Common.Tools.ToSerializedByteArray(_filterContents, false);
        }

        public bool UseAllDataFromBasics {
            get { return useAllDataFromBasics; }
            set { SetPropertyValue(nameof(UseAllDataFromBasics), ref useAllDataFromBasics, value); }
        }

        public tblMitgliedschaft K3MitgliedschaftenRelation {
            get { return _K3MitgliedschaftenRelation; }
            set { SetPropertyValue(nameof(K3MitgliedschaftenRelation), ref _K3MitgliedschaftenRelation, value); }
        }

        #region private members

        bool useAllDataFromBasics;
        MarketingFilter _filterContents;
        Guid _idFilter;
        MarketingFilter.FilterOutputType _filterOutputType;
        Boolean _active;
        String _filterName;
        Byte[] _filterBytes;
        String _viewIndexes;
        String _expandoStates;

        #endregion

        #region constructor
        /// <summary>
        /// The parameterless constructor binds the object to Session.DefaultSession.
        /// </summary>
        public MarketingFilterStorage(Session session) : base(session) { }
        public MarketingFilterStorage() : base(Session.DefaultSession) {
        } 
        #endregion
    }

    // Serialisierung für Attribute Filter
    [Serializable()]
    public class ParticipantsFilterContents : IDisposable {
        /// <summary>
        /// Each list is created lazily by its getter, so reading never yields null. Assigning null
        /// lasts only until the next read, which puts a new empty list in place.
        /// </summary>
        private List<String> _roles;
        private List<String> _relations;
        private List<String> _additionalInformation;
        private List<String> _newsletter;
        private List<String> _kontaktArten;

        /// <summary>
        /// Numbering starts at 1; no member has the value 0.
        /// </summary>
        public enum RoleAssignment {
            [DisplayName("Teilnehmer")] [LocalizedEnumDescription("Participant")] Participant = 1,
            [DisplayName("Kursleiter")] [LocalizedEnumDescription("Course Leader")] CourseLeader = 2,
            [DisplayName("Assistent")] [LocalizedEnumDescription("Assistent")] Assistent = 3,
            [DisplayName("Interessent")] [LocalizedEnumDescription("Interested")] Interested = 4,
            [DisplayName("Interner Mitarbeiter")] [LocalizedEnumDescription("Interner Mitarbeiter")] InternerMitarbeiter = 5,
            [DisplayName("Krankenkasse")] [LocalizedEnumDescription("Is Krankenkasse")] IsKrankenkasse = 6,
            [DisplayName("Veranstalter")] [LocalizedEnumDescription("Is Veranstalter")] IsVeranstalter = 7,
            [DisplayName("Keine Rolle")] [LocalizedEnumDescription("No Role")] NoRole = 8,
        }

        public List<string> AdditionalInformation {
            get {
                if (_additionalInformation == null) _additionalInformation = new List<String>();
                return _additionalInformation;
            }
            set { _additionalInformation = value; }
        }

        public List<string> Relations {
            get {
                if (_relations == null) _relations = new List<String>();
                return _relations;
            }
            set { _relations = value; }
        }

        public List<string> Roles {
            get {
                if (_roles == null) _roles = new List<String>();
                return _roles;
            }
            set { _roles = value; }
        }

        public List<string> Newsletter {
            get {
                if (_newsletter == null) _newsletter = new List<String>();
                return _newsletter;
            }

            set { _newsletter = value; }
        }

        public List<string> Kontaktarten {
            get {
                if (_kontaktArten == null) _kontaktArten = new List<String>();
                return _kontaktArten;
            }
            set { _kontaktArten = value; }
        }

        /// <summary>
        /// True when any of the five lists has an entry. Reading through the getters creates empty
        /// lists for null fields as a side effect, so the null checks never find null.
        /// </summary>
        public bool HasAnyFilterCriteria {
            get {
                if (Roles?.Count > 0 || AdditionalInformation?.Count > 0 || Relations?.Count > 0 || Newsletter?.Count > 0 || Kontaktarten?.Count > 0)
                    return true;
                return false;
            }
        }

        public void Dispose() {
        }
    }
}
