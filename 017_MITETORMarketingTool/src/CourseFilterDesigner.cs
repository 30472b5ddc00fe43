/*
 * Lets a user edit a course filter through seven checkable lists (course types, course groups,
 * group details, categories, locations, tariffs, products), filled from static collections
 * imported from DataCollections. BindData must run first: it stores the CourseFilterContents,
 * fills each list, clears all checks, re-checks the stored values and sets the three "use all
 * generically" flags. SaveData reverses that path, emptying each stored list and refilling it with
 * the values of the checked items. While a "use all generically" box is checked, its list and
 * select-all box are disabled. The selected tab and the expander states are exposed so a caller
 * can save and restore the layout.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MITETOR.UI.CommonControls;
using static MITETOR.MarketingTool.DataCollections;

namespace MITETOR.MarketingTool {

    [System.ComponentModel.ToolboxItem(true )]
    [System.ComponentModel.DesignTimeVisible(true)]
    public partial class CourseFilterDesigner : XtraUserControl {
        public CourseFilterDesigner() {
            InitializeComponent();
        }

        /// <summary>
        /// Set only by BindData and dereferenced by SaveData, so BindData must be called before any
        /// save.
        /// </summary>
        public CourseFilterContents CourseFilterContents { get; private set; }

        /// <summary>
        /// Tab order follows the designer: 0 Kursarten, 1 Kursgruppen, 2 Kursgruppen (Details), 3
        /// Kategorien.
        /// </summary>
        public int SelectedTabIndex => tabbedControlGroup1.SelectedTabPageIndex;

        /// <summary>
        /// Four characters, '+' for expanded and '-' for collapsed, in the same order as the
        /// SetExpandoStates parameters. With the designer defaults (courses and products expanded,
        /// locations and tarifs collapsed) this yields "+--+".
        /// </summary>
        public string ExpandoStates =>
            $"{(coursesExpanderLayoutControlGroup.Expanded ? '+' : '-')}" +
            $"{(locationsExpanderLayoutControlGroup.Expanded ? '+' : '-')}" +
            $"{(tarifsExpanderLayoutControlGroup.Expanded ? '+' : '-')}" +
            $"{(productsExpanderLayoutControlGroup.Expanded ? '+' : '-')}";

        /// <summary>
        /// With AllData false, only course-pool entries with Aktiv set are listed. A stored
        /// assignment to an inactive course then finds no item and stays unchecked, and SaveData,
        /// which rebuilds from the list, drops it.
        /// </summary>
        public void BindData(CourseFilterContents courseFilterContents , Boolean AllData) {
            CourseFilterContents = courseFilterContents;
            if (AllData)
                checkedListBoxControlCourses.SetupCheckedListBox(XpKursPool, k => cf(k.KursShort, k.KursBezeichung), p => p.repGuid, true);
            else
                checkedListBoxControlCourses.SetupCheckedListBox(XpKursPool.Where(x => x.Aktiv), k => cf(k.KursShort, k.KursBezeichung), p => p.repGuid, true);

            // Every list except products uses repGuid as its item value; products use ID. Stored
            // values are compared with the string form of these values.
            checkedListBoxControlCourseGroups.SetupCheckedListBox(XpKursGruppen, g => g.Beschreibung, g => g.repGuid, true);
            checkedListBoxControlCourseGroupDetails.SetupCheckedListBox(XpKursGruppenDetails, gd => gd.Beschreibung, gd => gd.repGuid, true);
            checkedListBoxControlCourseCategory.SetupCheckedListBox(XpCategory, c => c.Beschreibung, c => c.repGuid, true);
            checkedListBoxControlProducts.SetupCheckedListBox(XpProducts, p => cf(p.InternalShortCode, p.ProductName), p => p.ID, true);
            checkedListBoxControlLocations.SetupCheckedListBox(XpLocations, lo => lo.Standortname, lo => lo.repGuid, true);
            checkedListBoxControlTarife.SetupCheckedListBox(XpTarifeMitgliedschaften, tm => cf(tm.InternalShortCode,tm.Description), tm => tm.repGuid, true);

            // Setting Checked raises checkEditUseCourseFilters_CheckedChanged, which has an empty
            // body.
            checkEditUseCourseFilters.Checked = CourseFilterContents.UseCourseAssignment;

            var checkedListBoxes = new[] {
                checkedListBoxControlCourses,
                checkedListBoxControlCourseGroups,
                checkedListBoxControlCourseGroupDetails,
                checkedListBoxControlCourseCategory,
                checkedListBoxControlLocations,
                checkedListBoxControlTarife,
                checkedListBoxControlProducts
            };

            // initially set all items Unchecked
            foreach (var chkListBox in checkedListBoxes) {
                // Every item is reset first, so afterwards only the stored values below are
                // checked.
                for (var i = 0; i < chkListBox.ItemCount; i++) {
                    chkListBox.SetItemCheckState(i, CheckState.Unchecked);
                }
            }

            AssignStoredItemCheckStates(CourseFilterContents.CourseAssignments, checkedListBoxControlCourses);
            AssignStoredItemCheckStates(CourseFilterContents.CourseGroupAssignment, checkedListBoxControlCourseGroups);
            AssignStoredItemCheckStates(CourseFilterContents.CourseGroupDetailsAssignment, checkedListBoxControlCourseGroupDetails);
            AssignStoredItemCheckStates(CourseFilterContents.CourseCategoryAssignment, checkedListBoxControlCourseCategory);
            AssignStoredItemCheckStates(CourseFilterContents.CourseLocationsAssignment, checkedListBoxControlLocations);
            AssignStoredItemCheckStates(CourseFilterContents.TarifAssignment, checkedListBoxControlTarife);
            AssignStoredItemCheckStates(CourseFilterContents.ProductAssignment, checkedListBoxControlProducts);

            // Setting these raises useAllGenerically_CheckedChanged, so a stored true also
            // disables the matching list and select-all box during binding.
            checkEditUseAllCoursesGenerically.Checked = CourseFilterContents.UseAllCoursesGenerically;
            checkEditUseAllProductsGenerically.Checked = CourseFilterContents.UseAllProductsGenerically;
            checkEditUseAllTarifsGenerically.Checked =CourseFilterContents.UseAllTarifGenerically;
            CourseFilterContents.AcceptChanges();
        }

        public void SaveData() {
            // StoreUserEditsToData only appends, so without this clear a second save would
            // duplicate every entry.
            ClearAllInternalAssignments();

            CourseFilterContents.UseCourseAssignment = checkEditUseCourseFilters.Checked;

            // Checks are saved even when the matching "use all" flag is set, because disabling a
            // list leaves its check states unchanged.
            StoreUserEditsToData(checkedListBoxControlCourses, CourseFilterContents.CourseAssignments);
            StoreUserEditsToData(checkedListBoxControlCourseGroups, CourseFilterContents.CourseGroupAssignment);
            StoreUserEditsToData(checkedListBoxControlCourseGroupDetails, CourseFilterContents.CourseGroupDetailsAssignment);
            StoreUserEditsToData(checkedListBoxControlCourseCategory, CourseFilterContents.CourseCategoryAssignment);
            StoreUserEditsToData(checkedListBoxControlLocations, CourseFilterContents.CourseLocationsAssignment);
            StoreUserEditsToData(checkedListBoxControlTarife, CourseFilterContents.TarifAssignment);
            StoreUserEditsToData(checkedListBoxControlProducts, CourseFilterContents.ProductAssignment);

            CourseFilterContents.UseAllCoursesGenerically = checkEditUseAllCoursesGenerically.Checked;
            CourseFilterContents.UseAllProductsGenerically = checkEditUseAllProductsGenerically.Checked;
            CourseFilterContents.UseAllTarifGenerically = checkEditUseAllTarifsGenerically.Checked;
        }

        public void SelectTab(int index) {
            // An out-of-range index, such as -1 or 4 with four tabs, is ignored.
            if (index> -1 && tabbedControlGroup1.TabPages.Count > index) {
                tabbedControlGroup1.SelectedTabPageIndex = index;
            }
        }

        public void SetExpandoStates(bool coursesExpanded, bool locationsExpanded, bool tarifsExpanded, bool productsExpanded) {
            coursesExpanderLayoutControlGroup.Expanded = coursesExpanded;
            locationsExpanderLayoutControlGroup.Expanded = locationsExpanded;
            tarifsExpanderLayoutControlGroup.Expanded = tarifsExpanded;
            productsExpanderLayoutControlGroup.Expanded = productsExpanded;
        }

        private void ClearAllInternalAssignments() {
            CourseFilterContents.CourseAssignments.Clear();
            CourseFilterContents.CourseCategoryAssignment.Clear();
            CourseFilterContents.CourseGroupAssignment.Clear();
            CourseFilterContents.CourseGroupDetailsAssignment.Clear();         
            CourseFilterContents.CourseLocationsAssignment.Clear();
            CourseFilterContents.TarifAssignment.Clear();
            CourseFilterContents.ProductAssignment.Clear();
        }

        /// <summary>
        /// Compares each stored value with the string form of every item value and checks each
        /// match. Values without a matching item are skipped. A duplicate value only re-checks the
        /// same item, and an item whose value is null gives a null string.
        /// </summary>
        private static void AssignStoredItemCheckStates(IEnumerable<string> values, CheckedListBoxControl chkListBox) {
            foreach (var item in values) {
                for (var i = 0; i < chkListBox.ItemCount; i++) {
                    var itemValue = chkListBox.GetItemValue(i)?.ToString();
                    if (itemValue == item) {
                        chkListBox.SetItemCheckState(i , CheckState.Checked);
                    }
                } 
            }
        }

        /// <summary>
        /// Only items in the Checked state are appended, in list order. Unchecked and Indeterminate
        /// items are left out.
        /// </summary>
        private static void StoreUserEditsToData(CheckedListBoxControl checkedListBox, IList<string> storageList) {
            for (int i = 0; i < checkedListBox.ItemCount; i++) {
                if (checkedListBox.GetItemCheckState(i) == CheckState.Checked)
                    storageList.Add(checkedListBox.GetItemValue(i).ToString());
            }
        }

        /// <summary>
        /// Shared handler for all seven select-all boxes. Pairs each box with its list and passes
        /// the map and the sender to ControlExtensions.ToogleCheckListBoxSelectAll.
        /// </summary>
        private void selectAllCheckEdit_CheckedChanged(object sender, EventArgs e) {
            var SelectAllCheckListBox =
               new Dictionary<CheckEdit, CheckedListBoxControl> {
                    {checkEditSelectAllCourses , checkedListBoxControlCourses},
                    {checkEditSelectAllCourseGroups, checkedListBoxControlCourseGroups},
                    {checkEditSelectAllCourseGroupDetails, checkedListBoxControlCourseGroupDetails},
                    {checkEditSelectAllCourseCategory ,checkedListBoxControlCourseCategory},
                    {checkEditLocations ,checkedListBoxControlLocations},
                    {checkEditSelectAllTarife, checkedListBoxControlTarife },
                    {checkEditSelectAllProducts, checkedListBoxControlProducts }
                  };
            ControlExtensions.ToogleCheckListBoxSelectAll(sender, SelectAllCheckListBox);
        }

        /// <summary>
        /// Handles only the three "use all generically" boxes and returns for any other sender. A
        /// checked box disables its list and select-all box; an unchecked box enables them again.
        /// </summary>
        private void useAllGenerically_CheckedChanged(object sender, EventArgs e) {
            CheckEdit AssignedSelectAll;
            CheckedListBoxControl AssignedListBoxControl;
            bool BoolValue;
            if (sender == checkEditUseAllCoursesGenerically) {
                AssignedSelectAll = checkEditSelectAllCourses;
                AssignedListBoxControl = checkedListBoxControlCourses;
                BoolValue = checkEditUseAllCoursesGenerically.Checked;
            } else if (sender == checkEditUseAllTarifsGenerically) {
                AssignedSelectAll = checkEditSelectAllTarife;
                AssignedListBoxControl = checkedListBoxControlTarife;
                BoolValue = checkEditUseAllTarifsGenerically.Checked;
            } else if (sender == checkEditUseAllProductsGenerically) {
                AssignedSelectAll = checkEditSelectAllProducts;
                AssignedListBoxControl = checkedListBoxControlProducts;
                BoolValue = checkEditUseAllProductsGenerically.Checked;
            } else {
                return;
            }

            AssignedListBoxControl.Enabled = !BoolValue;
            AssignedSelectAll.Enabled = !BoolValue;
        }

        private void checkEditUseCourseFilters_CheckedChanged(object sender, EventArgs e) {
        }
        /// <summary>
        /// Builds "short - long" and replaces an empty or whitespace part with "[kA]". For example,
        /// cf("YOG", null) gives "YOG - [kA]" and cf(" ", "Pilates") gives "[kA] - Pilates".
        /// </summary>
        internal static String cf(string kuerzel, string lang) { return (string.IsNullOrWhiteSpace(kuerzel) ? "[kA]" : kuerzel) + " - " + (string.IsNullOrWhiteSpace(lang) ? "[kA]" : lang); }
    }
}
