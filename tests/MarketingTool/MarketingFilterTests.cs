/*
 * Tests the marketing window's filter jobs through the same handlers a user triggers: a filter is
 * created, stored, listed, opened, run and deleted. StoredFilters reads the committed
 * MarketingFilterStorage rows through a fresh session, so checks see the database rather than a
 * unit of work's cache. A run is checked on the results form that the filter keeps in its
 * _resultForm field. One test instead queries AutomatedQueries directly for a stored filter that
 * has no course contents. A MessageBoxCloser collects the texts of message boxes during a run, and
 * the last test asserts their order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using K3.Tests.DataModel;
using K3Daten.Data.ContactAddressSelection;
using MITETOR.MarketingTool;
using Xunit;
using static K3.Tests.Marketing.MarketingData;

namespace K3.Tests.Marketing
{
    /// <summary>
    /// The filter jobs of the marketing window, on a database of the test's own, as a user does them: a new
    /// filter is ticked and saved, then listed, opened, run and deleted.
    /// </summary>
    [Collection("DataModel")]
    public class MarketingFilterTests
    {
        /// <summary>
        /// ToList loads the rows before the session is disposed; a lazily run query would otherwise
        /// hit a disposed session.
        /// </summary>
        private static List<MarketingFilterStorage> StoredFilters()
        {
            using (var session = new Session(XpoDefault.DataLayer))
                return new XPQuery<MarketingFilterStorage>(session).ToList();
        }

        [Fact]
        public void FilterWithCourseAndPeriodIsSavedListedOpenedAndDeleted()
        {
            using (var db = new ScratchDatabase())
            {
                MarketingData data = Make(db);
                // The window is disposed right after the filter is created, so everything below
                // reads committed data, not window state.
                using (MarketingTool window = StartedWindow())
                    NewFilter(window, "Yoga im März", new[] { data.YogaKey }, PeriodFrom, PeriodTo);

                // Single also checks that creating the filter stored exactly one row.
                MarketingFilterStorage stored = StoredFilters().Single();
                Assert.Equal("Yoga im März", stored.FilterName);
                // The contents are read back from the stored record, to show that the course
                // choice and booking period survive storage.
                MarketingFilter contents = stored.GetFilterContents();
                Assert.True(contents.CourseFilterContents.UseCourseAssignment);
                Assert.Equal(new[] { data.YogaKey }, contents.CourseFilterContents.CourseAssignments);
                Assert.True(contents.ParticipationsDateFilterContents.BookingRangeActive);
                Assert.Equal(PeriodFrom, contents.ParticipationsDateFilterContents.BookingRangeDateValueFrom);
                Assert.Equal(PeriodTo, contents.ParticipationsDateFilterContents.BookingRangeDateValueTo);

                // The tool started again lists the filter; a click on it opens it with its criteria ticked.
                using (MarketingTool window = StartedWindow())
                {
                    Assert.Equal(new[] { "Yoga im März" }, ListedFilters(window));
                    // The first listed element is passed as sender by reflection, as a click on
                    // the list would deliver it.
                    Call(window, "OnExistingFilterElementClick", Field<AccordionControlElement>(window, "accElementGroupKnownFilters").Elements[0], EventArgs.Empty);
                    FilterDetailDefinition filter = All<FilterDetailDefinition>(window).Single();
                    Assert.Equal("Yoga im März", Find<TextEdit>(filter, "txtFilterName").Text);
                    var courses = Find<CheckedListBoxControl>(filter, "checkedListBoxControlCourses");
                    // Collects the values of the ticked items; exactly the one course key must be
                    // ticked.
                    Assert.Equal(new[] { data.YogaKey }, Enumerable.Range(0, courses.ItemCount).Where(i => courses.GetItemChecked(i)).Select(i => courses.GetItemValue(i).ToString()));
                    var participations = Find<DateFilter>(filter, "dateFilterConfigParticipitations");
                    Assert.True(Find<CheckEdit>(participations, "checkEditBookingRangeUseFilter").Checked);
                    // Only the end date is compared on screen; the start date is already covered
                    // by the stored-contents check above.
                    Assert.Equal(PeriodTo, Find<DateEdit>(participations, "dateEditBookingRangeTo").DateTime);

                    // Deleting must empty the list, close the open filter and remove the stored
                    // row; the next three assertions check each of these.
                    PressHeaderButton(filter, "LÖSCHEN");
                    Assert.Empty(ListedFilters(window));
                    Assert.Empty(All<FilterDetailDefinition>(window));
                }
                Assert.Empty(StoredFilters());
            }
        }

        [Fact]
        public void OnlyAddressAndParticipantResultFiltersAreListed()
        {
            using (var db = new ScratchDatabase())
            {
                using (UnitOfWork uow = db.NewUnitOfWork())
                {
                    // Four output types are stored, but only the two result types are expected in
                    // the list; the Excel and member types stay out.
                    new MarketingFilterStorage(uow) { FilterName = "Newsletter", FilterType = MarketingFilter.FilterOutputType.Adressen_Result };
                    new MarketingFilterStorage(uow) { FilterName = "ausgeschieden", FilterType = MarketingFilter.FilterOutputType.Excel };
                    new MarketingFilterStorage(uow) { FilterName = "Mitglieder", FilterType = MarketingFilter.FilterOutputType.Mitglied };
                    new MarketingFilterStorage(uow) { FilterName = "aktive", FilterType = MarketingFilter.FilterOutputType.Teilnehmer_Result };
                    uow.CommitChanges();
                }
                using (MarketingTool window = StartedWindow())
                    Assert.Equal(new[] { "aktive", "Newsletter" }, ListedFilters(window));
            }
        }

        [Fact]
        public void RunFindsExactlyTheParticipantsBookedInTheCourseInThePeriod()
        {
            using (var db = new ScratchDatabase())
            {
                MarketingData data = Make(db);
                using (MarketingTool window = StartedWindow())
                {
                    FilterDetailDefinition filter = NewFilter(window, "Yoga im März", new[] { data.YogaKey }, PeriodFrom, PeriodTo);
                    // The run's result is read from the filter's private results form, not from
                    // the screen.
                    PressHeaderButton(filter, "Ausführen");
                    // The results form taken from the filter is disposed at the end of this block.
                    using (var results = Field<MarketingResultsPreselectionForm>(filter, "_resultForm"))
                        Assert.Equal(new[] { "Albers" }, results.DataSource.Select(r => r.GetParticipant().Nachname));
                }
            }
        }

        [Fact]
        public void RoleTickedAmongThePersonsNarrowsTheRun()
        {
            using (var db = new ScratchDatabase())
            {
                MarketingData data = Make(db);
                using (MarketingTool window = StartedWindow())
                {
                    // Both courses are chosen, so any narrowing of the result comes from the role
                    // alone.
                    FilterDetailDefinition filter = NewFilter(window, "Kursleiter im März", new[] { data.YogaKey, data.PilatesKey }, PeriodFrom, PeriodTo);
                    var roles = Find<CheckedListBoxControl>(filter, "checkedListBoxControlRoles");
                    // Single throws unless exactly one item carries the CourseLeader value. The
                    // item is ticked directly on the list control.
                    roles.SetItemChecked(Enumerable.Range(0, roles.ItemCount).Single(i => roles.GetItemValue(i).ToString() == "CourseLeader"), true);
                    PressHeaderButton(filter, "Ausführen");
                    using (var results = Field<MarketingResultsPreselectionForm>(filter, "_resultForm"))
                        Assert.Equal(new[] { "Conrad" }, results.DataSource.Select(r => r.GetParticipant().Nachname));
                }
            }
        }

        [Fact]
        public void StoredFilterWithoutCourseContentsRunsOnItsParticipantRole()
        {
            using (var db = new ScratchDatabase())
            {
                Make(db);
                using (UnitOfWork uow = db.NewUnitOfWork())
                {
                    // Stored as older versions stored it: a role among the persons, no course filter contents.
                    var contents = new MarketingFilter { CourseFilterContents = null };
                    // Add is called on Roles directly, so a new MarketingFilter must already come
                    // with participant contents and a roles list.
                    contents.ParticipantsFilterContents.Roles.Add("CourseLeader");
                    // SetFilterContents is called before the commit, so the contents are saved
                    // together with the new record.
                    new MarketingFilterStorage(uow) { FilterName = "Kursleiter", FilterType = MarketingFilter.FilterOutputType.Teilnehmer_Result }.SetFilterContents(contents);
                    uow.CommitChanges();
                }
                using (var session = new Session(XpoDefault.DataLayer))
                {
                    MarketingFilterStorage stored = new XPQuery<MarketingFilterStorage>(session).Single();
                    // Confirms that the null survived storage, so the query below really runs
                    // without course contents.
                    Assert.Null(stored.GetFilterContents().CourseFilterContents);
                    // The query runs without any window, on the same fresh session, with
                    // TeilnehmerArt.Teilnehmer as the kind.
                    var participants = new AutomatedQueries(session).GetParticipantsFromFilter(stored, TeilnehmerArt.Teilnehmer);
                    // In the data from Make, a single surname holding the role shows the role
                    // filter was applied even though no course filter was.
                    Assert.Equal(new[] { "Conrad" }, participants.Select(p => p.Nachname));
                }
            }
        }

        [Fact]
        public void RunWithoutMatchesWarnsAndExportsNothing()
        {
            using (var db = new ScratchDatabase())
            {
                MarketingData data = Make(db);
                // Each message box's text is appended here in the order the boxes appear.
                var messages = new List<string>();
                using (MarketingTool window = StartedWindow())
                using (var closer = new MessageBoxCloser(messages.Add))
                {
                    // The period is moved three months past the data's period, so no booking falls
                    // inside it.
                    FilterDetailDefinition filter = NewFilter(window, "Pilates im Juni", new[] { data.PilatesKey }, PeriodFrom.AddMonths(3), PeriodTo.AddMonths(3));
                    PressHeaderButton(filter, "Ausführen");
                    using (var results = Field<MarketingResultsPreselectionForm>(filter, "_resultForm"))
                    {
                        Assert.Empty(results.DataSource);
                        // An export is attempted on the empty result; it must warn and open no
                        // output form.
                        Call(results, "accCeExportData_Click", null, EventArgs.Empty);
                        Assert.Empty(Application.OpenForms.OfType<MarketingResultsOutputForm>());
                    }
                }
                // Exactly two boxes are expected: the empty-run warning first, then the
                // nothing-to-export warning.
                Assert.Equal(2, messages.Count);
                // StartsWith lets the run's warning carry further text after its first sentence.
                Assert.StartsWith("Die Filter-Ausführung hat keine übereinstimmenden Datensätze gefunden!", messages[0]);
                Assert.Equal("Keine Daten zum Exportieren vorhanden!", messages[1]);
            }
        }
    }
}
