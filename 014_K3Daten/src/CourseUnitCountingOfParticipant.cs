/*
 * Keeps a list of unit entries, each marked Add, Subtract or initial value, and derives balances
 * by summing entry values per marker: raw course units, units used for a discount, or a
 * percentage-times-value amount. Some balances count only entries whose first course date falls in
 * the current or a given year. Each entry can resolve a linked course record lazily from a stored
 * Guid string through a database lookup and caches it. The entry's name, time, location and date
 * range come from that record unless explicit values are set. GuidIDFromCourse must be set before
 * KursObject is first read, because a resolved course is never reloaded.
 */
using System;
using System.Linq;
using System.ComponentModel;
using DevExpress.Xpo;
using System.ComponentModel.DataAnnotations.Schema;
using System.Security.Principal;
using System.Windows.Forms;
using System.Security.Policy;
using System.Windows;

namespace K3Daten
{
    /// <summary>
    /// Owns the entry list; every balance re-enumerates the list on each read, so nothing is cached
    /// and results follow the list's current content.
    /// </summary>
    [Serializable()]
    public class CourseUnitCounter : IDisposable
    {
        /// <summary>
        /// Stays null until the first read or write of data.
        /// </summary>
        private BindingList<CourseUnitCounterItems> _Data;

        public BindingList<CourseUnitCounterItems> data
        {
            get
            {
                // A fresh list starts with one default entry: Selector Add, zero units, zero
                // discount units and a MinValue date. It adds zero to every total and never
                // matches a year filter.
                if (_Data == null)
                {
                    _Data = new BindingList<CourseUnitCounterItems>();
                    _Data.Add(new CourseUnitCounterItems());
                    return _Data;
                }
                else
                    return _Data;
            }
            // Null is accepted; the next read then builds a new list holding one default entry.
            set
            {
                _Data = value;
            }

        }
        /// <summary>
        /// calculates the total amount process by using the selector and the items
        /// </summary>
        public decimal RestValue
        {
            get
            {
                // Uses raw courseUnits without sign, so Add entries lower the rest and Subtract
                // entries raise it. Example: initial 10, add 2, subtract 3 gives 10 - 2 + 3 = 11.
                decimal totalCountAdd = data.Where(c => c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Add).Sum(x => x.courseUnits);
                decimal totalCountSubtract = data.Where(c => c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Subtract).Sum(x => x.courseUnits);
                decimal totalCount = data.Where(c => c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.initialValue).Sum(x => x.courseUnits);

                return totalCount - totalCountAdd + totalCountSubtract;
            }
        }

        public decimal RestValueVerrechnung
        {
            get
            {
                // Subtract items already come back negative from UsedCourseUnitsForDiscount, so
                // subtracting both sums from the initial value deducts Add items and restores
                // Subtract items. Example: initial 10, add 2, subtract 3 gives 10 - 2 - (-3) = 11.
                decimal totalCountAdd = data.Where(c => c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Add).Sum(x => x.UsedCourseUnitsForDiscount);
                decimal totalCountSubtract = data.Where(c => c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Subtract).Sum(x => x.UsedCourseUnitsForDiscount);
                decimal totalCount = data.Where(c => c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.initialValue).Sum(x => x.UsedCourseUnitsForDiscount);

                return totalCount - totalCountAdd - totalCountSubtract;
            }
        }
        public decimal RestValueVerrechnungThisYear
        {
            get
            {
                // The year test reads firstCourseDate, which may fall back to the course start and
                // trigger a database lookup the first time an entry's KursObject is read. The date
                // test runs before the Selector test, so this can happen for every entry.
                decimal totalCountAdd = data.Where(c => c.firstCourseDate.Year == DateTime.Today.Year && c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Add).Sum(x => x.UsedCourseUnitsForDiscount);
                decimal totalCountSubtract = data.Where(c => c.firstCourseDate.Year == DateTime.Today.Year &&  c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Subtract).Sum(x => x.UsedCourseUnitsForDiscount);
                decimal totalCount = data.Where(c => c.firstCourseDate.Year == DateTime.Today.Year && c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.initialValue).Sum(x => x.UsedCourseUnitsForDiscount);

                return totalCount  - totalCountAdd - totalCountSubtract;
            }
        }
        /// <summary>
        /// Same balance as RestValueVerrechnungThisYear, but compared against the given calendar
        /// year instead of today's.
        /// </summary>
        public decimal RestValueVerrechnungThisYearWithYear(int year)
        {
            decimal totalCountAdd = data.Where(c => c.firstCourseDate.Year == year&& c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Add).Sum(x => x.UsedCourseUnitsForDiscount);
            decimal totalCountSubtract = data.Where(c => c.firstCourseDate.Year == year && c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Subtract).Sum(x => x.UsedCourseUnitsForDiscount);
            decimal totalCount = data.Where(c => c.firstCourseDate.Year == year && c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.initialValue).Sum(x => x.UsedCourseUnitsForDiscount);

            return totalCount - totalCountAdd - totalCountSubtract;
        }

        /// <summary>
        /// calculates the total amount process by using the selector and the items
        /// </summary>
        public decimal TotalCount
        {
            get
            {
                decimal totalCountAdd = data.Where(c => c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Add).Sum(x => x.courseUnits);
                decimal totalCountSubtract = data.Where(c => c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Subtract).Sum(x => x.courseUnits);

                // Ignores initialValue entries and counts only movements. Example: add 2 and 5,
                // subtract 3 gives 7 - 3 = 4.
                return totalCountAdd - totalCountSubtract;
            }
        }
        /// <summary>
        /// calculates the total amount process by using the selector and the items
        /// </summary>
        public decimal TotalCountInYear
        {
            get
            {
                // Sums calculatedReturnValue, which carries no sign, so Subtract amounts are taken
                // off here explicitly. Only entries whose first course date is in the current
                // calendar year count.
                decimal totalCountAdd = data.Where(c => c.firstCourseDate.Year == DateTime.Today.Year && c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Add).Sum(x => x.calculatedReturnValue);
                decimal totalCountSubtract = data.Where(c => c.firstCourseDate.Year == DateTime.Today.Year && c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Subtract).Sum(x => x.calculatedReturnValue);


                return totalCountAdd - totalCountSubtract;
            }
        }
        /// <summary>
        /// Has no body, so disposing the counter leaves the list and its entries untouched.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// One booking line of the counter. Most members are plain stored values, while the
    /// course-related display members derive from the lazily loaded KursObject.
    /// </summary>
    [Serializable()]
    public class CourseUnitCounterItems : IDisposable
    {
        /// <summary>
        /// specific enum selections, with LocalizedEnumDescription
        /// </summary>
        public enum AddOrSubtractChooser
        {
            /// <summary>
            /// Add is 0, so a new entry's Selector defaults to Add.
            /// </summary>
            [LocalizedEnumDescription("Add")]
            Add = 0,
            [LocalizedEnumDescription("Subtract")]
            Subtract = 1,
            [LocalizedEnumDescription("initial Value")]
            initialValue = 2
        }

        /// <summary>
        /// Only stored on the entry; none of the calculations here reads CreationSource.
        /// </summary>
        public enum creationSource
        {
            [LocalizedEnumDescription("added Manual")]
            addedManual = 0,
            [LocalizedEnumDescription("added By Booking")]
            addedByBooking = 1,
            [LocalizedEnumDescription("added By Contract")]
            addedByContract = 2,
            [LocalizedEnumDescription("added By NM Table Validation")]
            addedByNMTableValidation = 3
        }

        private decimal _CalculatedReturnValue;
        private decimal _PercentageOfAttendance;
        private decimal _OriginalVAlue;
        private string _GuidIDFromCourse;
        private creationSource _CreationSource;
        private DateTime _CreatedOn;
        private string _CreatedBy;
        private string _AdditionalDescription;
        private AddOrSubtractChooser _Selector;
        private decimal _CourseUnits;
        private string _UniqueCourseItemtifier;
        String additionalNote;
        decimal usedCourseUnitsForDiscount;
        /// <summary>
        /// MinValue marks the date as not set, which lets firstCourseDate fall back to the course
        /// start.
        /// </summary>
        DateTime _firstCourseDate= DateTime.MinValue;
        /// <summary>
        /// This notes only for NM Table
        /// </summary>
        public String AdditionalNote
        {
            get
            {
                return additionalNote;
            }

            set
            {
                this.additionalNote = value;
            }
        }

        public decimal UsedCourseUnitsForDiscount
        {
            get
            {
                // Subtract entries return the stored value negated, e.g. stored 3 reads as -3. Add
                // and initialValue return it unchanged. Zero is returned only for a Selector value
                // outside the three named members.
                if (this.Selector == AddOrSubtractChooser.Add || this.Selector == AddOrSubtractChooser.initialValue)
                    return this.usedCourseUnitsForDiscount;
                else if (this.Selector == AddOrSubtractChooser.Subtract)
                    return decimal.MinusOne * this.usedCourseUnitsForDiscount;
                else
                    return decimal.Zero;
            }

            set
            {
                this.usedCourseUnitsForDiscount = value;
            }
        }

        /// <summary>
        /// this is the reason for the whole class: calculatedReturnvalue is the value that is saved inside a schederung as refund EUR.
        /// </summary>
        public decimal calculatedReturnValue
        {
            get
            {
                // Plain product with no division by 100, so the percentage is applied as the
                // factor stored. Example: 0.5 times 40 gives 20.
                return this.percentageOfAttendance * this.originalVAlue;
            }
        }

        public decimal percentageOfAttendance
        {
            get
            {
                return _PercentageOfAttendance;
            }
            set
            {
                _PercentageOfAttendance = value;
            }
        }
        public decimal originalVAlue
        {
            get
            {
                return _OriginalVAlue;
            }
            set
            {
                _OriginalVAlue = value;
            }
        }
        public DateTime firstCourseDate
        {
            get
            {
                // The course start is returned, not stored, so the fallback holds only while the
                // field is still MinValue. Setting any other date overrides it.
                if (this.KursObject != null && _firstCourseDate == DateTime.MinValue)
                {
                    return KursObject.StartTime;
                }
                else
                    return this._firstCourseDate;
            }
            set
            {
                this._firstCourseDate = value;
            }
        }
        public string GuidIDFromCourse
        {
            get
            {
                return _GuidIDFromCourse;
            }
            set
            {
                _GuidIDFromCourse = value;
            }
        }
        /// <summary>
        /// Excluded from serialization, so after deserialization the course is looked up again from
        /// GuidIDFromCourse.
        /// </summary>
        [NonSerialized()]
        tblKursTimelineMainEntry kursObject;
        public tblKursTimelineMainEntry KursObject
        {
            get
            {
                // A cached course is returned without checking GuidIDFromCourse again. An empty id
                // yields null without touching the database.
                if (kursObject != null)
                    return kursObject;
                else if (String.IsNullOrEmpty(GuidIDFromCourse))
                    return null;
                else
                {
                    // The parse serves only as a format test. On any failure, the wrapper text
                    // around the id is stripped, and GuidIDFromCourse itself is rewritten.
                    // Example: "K3Daten.tblKursTimelineMainEntry(abc)" becomes "abc".
                    try
                    {
                        Guid x = Guid.Parse(GuidIDFromCourse);
                    } catch
                    {
                        GuidIDFromCourse = GuidIDFromCourse.Replace("K3Daten.tblKursTimelineMainEntry(", "");
                        GuidIDFromCourse = GuidIDFromCourse.Replace(")", "");
                    }

                    // Each lookup opens a new session from the shared connection. The lookup runs
                    // even if the stripped id still does not parse.
                    kursObject = dbLookUp.getMaintimelineByGuid(GuidIDFromCourse, globaleWerte.Instance().dbConnect.GetNewSession());
                    // A failed lookup leaves the cache null, so every later read queries the
                    // database again.
                    if (kursObject == null)
                        return null;
                    else
                        return kursObject;
                }
            }
        }
        public string uniqueCourseItemtifier
        {
            get
            {
                return _UniqueCourseItemtifier;
            }
            set
            {
                _UniqueCourseItemtifier = value;
            }
        }
        string kursnameExposed;
        public string KursnameExposed
        {
            get
            {
                // A resolved course's displayed name wins, and the stored value is used only when
                // no course resolves.
                if (this.KursObject != null)
                {
                    return KursObject.DisplayedKursName;
                }
                else
                    return this.kursnameExposed;
            }
            set
            {
                kursnameExposed = value;
            }
        }

        public decimal courseUnits
        {
            get
            {
                return _CourseUnits;
            }
            set
            {
                _CourseUnits = value;
            }
        }
        public string AdditionalDescription
        {
            get
            {
                return _AdditionalDescription;
            }
            set
            {
                _AdditionalDescription = value;
            }
        }
        public string createdBy
        {
            get
            {
                return _CreatedBy;
            }
            set
            {
                _CreatedBy = value;
            }
        }
        public creationSource CreationSource
        {
            get
            {
                return _CreationSource;
            }
            set
            {
                _CreationSource = value;
            }
        }
        public DateTime createdOn
        {
            get
            {
                return _CreatedOn;
            }
            set
            {
                _CreatedOn = value;
            }
        }

        public AddOrSubtractChooser Selector
        {
            get
            {
                return _Selector;
            }
            set
            {
                _Selector = value;
            }
        }
        string timeStampInternal;
        public string TimeStampInternal
        {
            get
            {
                return this.timeStampInternal;
            }
            set
            {
                this.timeStampInternal = value;
            }
        }

        string timeStamp;
        public string TimeStamp
        {
            get
            {
                // Priority is an explicit TimeStampInternal, then the course's duration text, then
                // the stored value.
                if (!String.IsNullOrEmpty(TimeStampInternal))
                    return TimeStampInternal;
                else if (this.KursObject != null)
                {
                    return KursObject.timeDuration;
                }
                else
                    return this.timeStamp;
            }
            // Writes the lowest-priority value. It shows only while TimeStampInternal is empty and
            // no course resolves.
            set
            {
                this.timeStamp = value;
            }
        }

        string locationInternal;
        public string LocationInternal
        {
            get
            {
                return this.locationInternal;
            }
            set
            {
                this.locationInternal = value;
            }
        }

        string location;
        public string Location
        {
            get
            {
                // Uses the same priority as TimeStamp, with LocationInternal first, then the
                // course, then the value set through this property.
                if (!String.IsNullOrEmpty(LocationInternal))
                    return LocationInternal;
                else
                    if (this.KursObject != null)
                {
                    // Joins the course location and the full address of its room's site with one
                    // space.
                    return KursObject.Location + " " + KursObject.KursRaumID.tblKursstandorte.FullAddress;
                }
                else
                    return this.location;
            }
            set
            {
                this.location = value;
            }
        }
        string dateRangeInternal;

        public string DateRangeInternal
        {
            get
            {
                return this.dateRangeInternal;
            }
            set
            {
                this.dateRangeInternal = value;
            }
        }
        string dateRange;
        public string DateRange
        {
            get
            {
                // An explicit DateRangeInternal wins over anything derived from the course.
                if (!String.IsNullOrEmpty(DateRangeInternal))
                    return DateRangeInternal;
                else if (this.KursObject != null)
                {
                    String a = String.Empty;
                    // Courses with more than one unit show "first - last", while a single unit
                    // shows only the first date. Both use the current culture's short date format.
                    if (KursObject.anzEinheiten > 1)
                        a = KursObject.getRealFirstDateWithoutTime.ToShortDateString() + " - " + KursObject.getRealLastDate.ToShortDateString();
                    else
                        a = KursObject.getRealFirstDateWithoutTime.ToShortDateString();

                    return a;
                }
                else
                    return this.dateRange;
            }
            set
            {
                this.dateRange = value;
            }
        }
        string repGuidNMKurseTeilnehmer;
        /// <summary>
        /// Hiort dafür daß das Objekt im Raster zu dem erstellt wird wo es auch hingehört.
        /// </summary>
        public string RepGuidNMKurseTeilnehmer
        {
            get
            {
                return this.repGuidNMKurseTeilnehmer;
            }
            set
            {
                this.repGuidNMKurseTeilnehmer = value;
            }
        }
        bool isForSummarizing;
        /// <summary>
        /// Hier liegt der Trick: diese Items werden in der Zählung NICHT gezählt, stehen aber im LOG!
        /// </summary>
        public bool IsForSummarizing
        {
            get
            {
                return isForSummarizing;
            }
            set
            {
                this.isForSummarizing = value;
            }
        }

        string lastModifiedBy;
        public string LastModifiedBy
        {
            get
            {
                return this.lastModifiedBy;
            }
            set
            {
                this.lastModifiedBy = value;
            }
        }

        DateTime lastModifiedOn;
        public DateTime LastModifiedOn
        {
            get
            {
                return this.lastModifiedOn;
            }
            set
            {
                this.lastModifiedOn = value;
            }
        }

        /// <summary>
        /// Has no body, so disposing an entry does not clear the cached course.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
