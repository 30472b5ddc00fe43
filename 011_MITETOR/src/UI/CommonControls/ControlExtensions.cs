/*
 * Static extension helpers for DevExpress WinForms controls: they convert weekday values, read
 * scheduler custom fields, fill and read checked list boxes, walk and check accordion elements,
 * run work behind a wait form and show message boxes. The accordion helpers rely on the Tag value
 * and on the CheckEdit used as an element's HeaderControl to find and toggle items. The splash
 * helpers find a SplashScreenManager by reflecting over the fields of a Form or UserControl, then
 * show it, run the action and close it in a finally block. The message box helpers switch to the
 * owner's UI thread first, and on request they close the wait form before the dialog opens.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

using MITETOR.MarketingTool;
using K3Daten;

using Action = System.Action;
using DayOfWeek = System.DayOfWeek;
using WeekDays = DevExpress.XtraScheduler.WeekDays;

#endregion

namespace MITETOR.UI.CommonControls
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Maps each System.DayOfWeek to the DevExpress flag for the same day; any value outside
        /// Sunday..Saturday yields WeekDays.None.
        /// </summary>
        public static WeekDays ToDevExpWeekday(this DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case System.DayOfWeek.Sunday: return WeekDays.Sunday;
                case System.DayOfWeek.Monday: return WeekDays.Monday;
                case System.DayOfWeek.Tuesday: return WeekDays.Tuesday;
                case System.DayOfWeek.Wednesday: return WeekDays.Wednesday;
                case System.DayOfWeek.Thursday: return WeekDays.Thursday;
                case System.DayOfWeek.Friday: return WeekDays.Friday;
                case System.DayOfWeek.Saturday: return WeekDays.Saturday;
                default: return WeekDays.None;
            }
        }

        /// <summary>
        /// Reverse of ToDevExpWeekday, but every value that is not a single day (None, or combined
        /// flags such as WeekDays.WorkDays) falls back to Sunday rather than failing.
        /// </summary>
        public static DayOfWeek ToNetWeekday(this WeekDays dayOfWeek)
        {
            switch(dayOfWeek)
            {
                case WeekDays.Sunday: return System.DayOfWeek.Sunday;
                case WeekDays.Monday: return System.DayOfWeek.Monday;
                case WeekDays.Tuesday: return System.DayOfWeek.Tuesday;
                case WeekDays.Wednesday: return System.DayOfWeek.Wednesday;
                case WeekDays.Thursday: return System.DayOfWeek.Thursday;
                case WeekDays.Friday: return System.DayOfWeek.Friday;
                case WeekDays.Saturday: return System.DayOfWeek.Saturday;
                default: return System.DayOfWeek.Sunday;
            }
        }

        /// <summary>
        /// Looks up the first custom field whose Name matches exactly (ordinal, case-sensitive). If
        /// none matches, or the value is null or not of type TValue, it returns defaultIfFailed.
        /// The `is` test does no numeric conversion, so a boxed int read as long returns the
        /// default.
        /// </summary>
        public static TValue GetCustomFieldValue<TValue>( this DevExpress.XtraScheduler.CustomFieldCollection customFields,
            string customFieldName, TValue defaultIfFailed = default(TValue))
        {
            var val = customFields.Cast<DevExpress.XtraScheduler.Native.CustomField>()
                .FirstOrDefault(cf => cf.Name == customFieldName)?.Value;

            return (val is TValue corrGr) ? corrGr : defaultIfFailed;
        }

        /// <summary>
        /// Shorthand that reads from the appointment's CustomFields, with the same lookup and
        /// fallback rules as the collection overload.
        /// </summary>
        public static TValue GetCustomFieldValue<TValue>(this DevExpress.XtraScheduler.Appointment appointment,
            string customFieldName, TValue defaultIfFailed = default(TValue)) =>
            appointment.CustomFields.GetCustomFieldValue<TValue>(customFieldName, defaultIfFailed);

        /// <summary>
        /// Meant for the CheckedChanged event of a "select all" CheckEdit: the sender's current
        /// Checked state is copied to every item of the list box mapped to it. A sender that is not
        /// a CheckEdit, or is not a key in map, is ignored.
        /// </summary>
        public static void ToogleCheckListBoxSelectAll(this object sender, Dictionary<CheckEdit, CheckedListBoxControl> map)
        {
            if (sender is CheckEdit checkEdit)
            {
                var check = checkEdit.Checked;

                if (map.TryGetValue(checkEdit, out var checkedListBoxControl))
                {
                    // Each item is set by index, so this covers all items whatever their current
                    // state.
                    for (int i = 0; i < checkedListBoxControl.ItemCount; i++)
                    {
                        checkedListBoxControl.SetItemChecked(i, check);
                    }
                }
            }
        }

        /// <summary>
        /// Binds plain strings as CheckableListItem objects whose Id and display text are both the
        /// string itself, with every item unchecked at first.
        /// </summary>
        public static void SetupCheckedListBox(this CheckedListBoxControl checkedListBoxControl, IEnumerable<string> dataSource, bool orderByDisplayMember = true)
        {
            var items = dataSource.Select(item => item.CreateCheckableListItem<string, string>(s => s, s => s));

            if (orderByDisplayMember)
            {
                // The sort ignores case with ordinal comparison, so "apple" and "Apple" sort next
                // to each other whatever the culture.
                items = items.OrderBy(chk => chk.DisplayString, StringComparer.OrdinalIgnoreCase);
            }

            // Clears any unbound items before binding, so the control shows only the new data
            // source.
            checkedListBoxControl.Items.Clear();
            checkedListBoxControl.DataSource = items.ToList();
            // nameof yields only the member name, so the ulong type argument does not matter. The
            // same names fit the CheckableListItem<string> or <TId> items that are actually bound.
            checkedListBoxControl.DisplayMember = nameof(CheckableListItem<ulong>.DisplayString);
            checkedListBoxControl.ValueMember = nameof(CheckableListItem<ulong>.Id);
            // Check state is bound to IsChecked on each item; all items start with the false set
            // by CreateCheckableListItem.
            checkedListBoxControl.CheckMember = nameof(CheckableListItem<ulong>.IsChecked);
        }

        /// <summary>
        /// Generic version: valueMemberGetter supplies each item's Id and displayMemberGetter its
        /// text. Sorting, clearing and member binding work as in the string overload.
        /// </summary>
        public static void SetupCheckedListBox<TItem, TId>(this CheckedListBoxControl checkedListBoxControl, IEnumerable<TItem> dataSource,
            Func<TItem, string> displayMemberGetter, Func<TItem, TId> valueMemberGetter, bool orderByDisplayMember = true)
        {
            var items = dataSource.Select(item => item.CreateCheckableListItem(valueMemberGetter, displayMemberGetter));

            if (orderByDisplayMember)
            {
                items = items.OrderBy(chk => chk.DisplayString, StringComparer.OrdinalIgnoreCase);
            }

            checkedListBoxControl.Items.Clear();
            checkedListBoxControl.DataSource = items.ToList();
            checkedListBoxControl.DisplayMember = nameof(CheckableListItem<ulong>.DisplayString);
            checkedListBoxControl.ValueMember = nameof(CheckableListItem<ulong>.Id);
            checkedListBoxControl.CheckMember = nameof(CheckableListItem<ulong>.IsChecked);
        }

        /// <summary>
        /// Copies the values of checked items into storageList, in list order. With
        /// clearStorageBeforeAdding false the values are appended, so repeated calls can add
        /// duplicates.
        /// </summary>
        public static void StoreCheckedItems(this CheckedListBoxControl checkedListBoxControl, ICollection<string> storageList,
            Func<object, string> valueConverter = null, bool clearStorageBeforeAdding = true)
        {
            if (clearStorageBeforeAdding)
            {
                storageList.Clear();
            }

            for (int i = 0; i < checkedListBoxControl.ItemCount; i++)
            {
                if (checkedListBoxControl.GetItemChecked(i))
                {
                    var obj = checkedListBoxControl.GetItemValue(i);
                    // Without a converter the value is stored with ToString, and a null value is
                    // stored as null. Example: items "A" (checked), "B", "C" (checked) give ["A",
                    // "C"].
                    storageList.Add(valueConverter != null ? valueConverter(obj) : obj?.ToString());
                }
            }
        }

        /// <summary>
        /// Calls action once for every item whose CheckState equals the condition exactly, so
        /// Indeterminate items match only when Indeterminate is asked for. useGetItemValue picks
        /// the bound value instead of the item object.
        /// </summary>
        public static void ItemActionOnCheckedState(this CheckedListBoxControl checkedListBoxControl, CheckState checkStateCondition,
            Action<object> action, bool useGetItemValue = false)
        {
            for (int i = 0; i < checkedListBoxControl.ItemCount; i++)
            {
                if (checkedListBoxControl.GetItemCheckState(i) == checkStateCondition)
                    action(useGetItemValue ? checkedListBoxControl.GetItemValue(i) : checkedListBoxControl.GetItem(i));
            }
        }

        /// <summary>
        /// Joins the data of matching items, and each entry, the last included, is followed by the
        /// separator. Example: checked values "X" and "Y" with ";" give "X;Y;", and with no match
        /// the result is an empty string.
        /// </summary>
        public static string AggregateCheckedItemsToString(this CheckedListBoxControl checkedListBoxControl, Func<object, object> getDataFromItem,
            bool useGetItemValue = false, string separator = ";", CheckState checkStateCondition = CheckState.Checked)
        {
            var sb = new StringBuilder();

            for (int i = 0; i < checkedListBoxControl.ItemCount; i++)
            {
                if (checkedListBoxControl.GetItemCheckState(i) == checkStateCondition)
                {
                    var corrGrData = getDataFromItem(useGetItemValue ?
                        checkedListBoxControl.GetItemValue(i) :
                        checkedListBoxControl.GetItem(i)).ToString();

                    // Each extracted text first goes through
                    // LocalizeExtension.TranslateSingleTextBack, so the string holds the text that
                    // function returns, not the displayed text.
                    corrGrData = $"{LocalizeExtension.TranslateSingleTextBack(corrGrData)}{separator}";

                    // The text is appended literally, so braces in an item value are kept as they
                    // are.
                    sb.Append(corrGrData);
                }
            }

            return sb.ToString();
        }

        #region AccordionControlElement extensions

        /// <summary>
        /// Returns only the direct children of Group style, not deeper levels. An element that is
        /// not a group gives an empty list, and additionalFilter further narrows the result.
        /// </summary>
        public static IList<AccordionControlElement> GetSubGroups(this AccordionControlElement parentGroup,
            Predicate<AccordionControlElement> additionalFilter = null)
        {
            if (parentGroup.Style != ElementStyle.Group)
                return new List<AccordionControlElement>();

            var cors = parentGroup.Elements.Where(e => e.Style == ElementStyle.Group);

            if (additionalFilter != null)
                cors = cors.Where(e => additionalFilter(e));


            return cors.ToList();
        }

        /// <summary>
        /// Keeps only the sub-elements whose HeaderControl is a CheckEdit that is checked. Elements
        /// with no header or another header type are dropped.
        /// </summary>
        public static IList<AccordionControlElement> GetCheckedSubElements(this AccordionControlElement parentGroup,
            Predicate<AccordionControlElement> filter = null)
        {
            var cors = parentGroup.GetSubElements(filter);

            return cors.Where(ace => (ace.HeaderControl as CheckEdit)?.Checked == true).ToList();
        }

        /// <summary>
        /// Returns all direct children, items and groups alike, optionally filtered. A non-group
        /// parent gives an empty list and filter may be null.
        /// </summary>
        public static IList<AccordionControlElement> GetSubElements(this AccordionControlElement parentGroup, Predicate<AccordionControlElement> filter)
        {
            if (parentGroup.Style != ElementStyle.Group)
                return new List<AccordionControlElement>();

            var cors = parentGroup.Elements as IEnumerable<AccordionControlElement>;

            if (filter != null)
                cors = cors.Where(c => filter(c));

            return cors.ToList();
        }

        /// <summary>
        /// Collects the header controls of the direct children that are of type THeaderControl, in
        /// element order. Elements with no header or another header type are skipped.
        /// </summary>
        public static IList<THeaderControl> GetSubElementsHeaderControls<THeaderControl>(this AccordionControlElement parentGroup,
            Predicate<AccordionControlElement> filter = null) where THeaderControl : class
        {
            if (parentGroup.Style != ElementStyle.Group)
                return new List<THeaderControl>();

            var cors = parentGroup.Elements as IEnumerable<AccordionControlElement>;

            if (filter != null)
                cors = cors.Where(c => filter(c));

            var result = new List<THeaderControl>();

            foreach (var cor in cors)
            {
                var headerControl = cor?.HeaderControl as THeaderControl;
                if(headerControl != null)
                {
                    result.Add(headerControl);
                }
            }

            return result;
        }

        /// <summary>
        /// Like GetSubElements, but it keeps only children whose HeaderControl is a THeaderControl,
        /// and returns the elements rather than the controls.
        /// </summary>
        public static IList<AccordionControlElement> GetSubElementsOfHeaderControlType<THeaderControl>(this AccordionControlElement parentGroup,
            Predicate<AccordionControlElement> filter = null) where THeaderControl : class
        {
            if (parentGroup.Style != ElementStyle.Group)
                return new List<AccordionControlElement>();

            var cors = parentGroup.Elements as IEnumerable<AccordionControlElement>;

            if (filter != null)
                cors = cors.Where(c => filter(c));

            return cors.Where(se => se?.HeaderControl is THeaderControl).ToList();
        }

        /// <summary>
        /// Unlike the list helpers this does not check for Group style. It returns the first direct
        /// child the filter accepts, or null, and a null filter throws at once.
        /// </summary>
        public static AccordionControlElement GetSubElement(this AccordionControlElement parentGroup, Predicate<AccordionControlElement> filter)
        {
            if (filter == null) throw new ArgumentNullException(nameof(filter));

            return parentGroup.Elements.FirstOrDefault(c => filter(c));
        }

        /// <summary>
        /// Returns null when no child matches or when the matching child's header is not a
        /// CheckEdit.
        /// </summary>
        public static CheckEdit GetSubElementCheckEdit(this AccordionControlElement parentGroup, Predicate<AccordionControlElement> filter) =>
            GetSubElement(parentGroup, filter)?.HeaderControl as CheckEdit;

        /// <summary>
        /// Matches by type and object.Equals on Tag (see TagEquals); only the first match is
        /// returned.
        /// </summary>
        public static AccordionControlElement GetSubElementByTag<TTagValue>(this AccordionControlElement parentGroup, TTagValue tagValueSearched) =>
            GetSubElement(parentGroup, c => c.TagEquals(tagValueSearched));

        /// <summary>
        /// Matches only children whose Tag is a string, compared with the given StringComparison.
        /// </summary>
        public static AccordionControlElement GetSubElementByStringTag(this AccordionControlElement parentGroup, string tagValueSearched,
            StringComparison stringComparison = StringComparison.Ordinal) =>
            GetSubElement(parentGroup, c => c.TagStringEquals(tagValueSearched, stringComparison));

        public static CheckEdit GetSubElementCheckEditByTag<TTagValue>(this AccordionControlElement parentGroup, TTagValue tagValueSearched) =>
            GetSubElementByTag(parentGroup, tagValueSearched)?.HeaderControl as CheckEdit;

        public static CheckEdit GetSubElementCheckEditByStringTag(this AccordionControlElement parentGroup, string tagValueSearched,
            StringComparison stringComparison = StringComparison.Ordinal) =>
            GetSubElementByStringTag(parentGroup, tagValueSearched, stringComparison)?.HeaderControl as CheckEdit;

        /// <summary>
        /// Sets the matching child's CheckEdit and reports true only when Checked reads back equal
        /// to doCheck. A missing child or a missing CheckEdit gives false.
        /// </summary>
        public static bool CheckSubElementByTag<TTagValue>(this AccordionControlElement parentGroup, TTagValue tagValueSearched,
            bool doCheck = true)
        {
            var toCheck = parentGroup.GetSubElementCheckEditByTag(tagValueSearched);

            if (toCheck != null)
            {
                toCheck.Checked = doCheck;
                // Reads the state back instead of returning true, so the result shows whether the
                // control kept the new value.
                return toCheck.Checked == doCheck;
            }

            return false;
        }

        /// <summary>
        /// String-tag version of CheckSubElementByTag, with the same read-back result.
        /// </summary>
        public static bool CheckSubElementByStringTag(this AccordionControlElement parentGroup, string tagValueSearched,
            bool doCheck = true, StringComparison stringComparison = StringComparison.Ordinal)
        {
            var toCheck = parentGroup.GetSubElementCheckEditByStringTag(tagValueSearched, stringComparison);

            if (toCheck != null)
            {
                toCheck.Checked = doCheck;
                return toCheck.Checked == doCheck;
            }

            return false;
        }

        /// <summary>
        /// Returns one bool per searched tag, in input order; see InternalCheckSubElementByTags for
        /// duplicates and doFlipOthers.
        /// </summary>
        public static bool[] CheckSubElementByTags<TTagValue>(this AccordionControlElement parentGroup, IEnumerable<TTagValue> tagValuesSearched,
            bool doCheck = true, bool doFlipOthers = false) =>
            parentGroup.InternalCheckSubElementByTags(tagValuesSearched, (a, t) => a.TagEquals(t), doCheck, doFlipOthers);

        public static bool[] CheckSubElementByStringTags(this AccordionControlElement parentGroup, IEnumerable<string> tagValuesSearched,
            bool doCheck = true, StringComparison stringComparison = StringComparison.Ordinal, bool doFlipOthers = false) =>
            parentGroup.InternalCheckSubElementByTags(tagValuesSearched, (a, t) => a.TagStringEquals(t, stringComparison), doCheck, doFlipOthers);

        /// <summary>
        /// Only children with a CheckEdit header take part. Each searched tag checks at most one
        /// element, and the remaining elements can be set to the opposite state. Example: children
        /// tagged A, B, C and tags [A, B, X] with doCheck true and doFlipOthers true give [true,
        /// true, false], and C is unchecked.
        /// </summary>
        private static bool[] InternalCheckSubElementByTags<T>(this AccordionControlElement parentGroup, IEnumerable<T> tagValuesSearched,
            Func<AccordionControlElement, T, bool> tagEvaluator, bool doCheck = true, bool doFlipOthers = false)
        {
            var subElements = parentGroup.GetSubElementsOfHeaderControlType<CheckEdit>();

            var resSucs = new List<bool>();

            foreach (var tagValueSearched in tagValuesSearched)
            {
                var subElement = subElements.FirstOrDefault(c => tagEvaluator(c, tagValueSearched));

                if (subElement != null)
                {
                    // A matched element is removed from the candidates. A repeated tag therefore
                    // cannot match the same element twice and gets false unless another element
                    // carries it, and the candidates left over are exactly the unmatched ones for
                    // doFlipOthers.
                    subElements.Remove(subElement);
                    var toCheck = subElement.HeaderControl as CheckEdit;
                    toCheck.Checked = doCheck;
                    resSucs.Add(toCheck.Checked == doCheck);
                }
                else
                {
                    // A tag with no remaining match still adds an entry, so the result stays the
                    // same length as the input.
                    resSucs.Add(false);
                }
            }

            if (doFlipOthers)
            {
                // Every element here came from GetSubElementsOfHeaderControlType<CheckEdit>, so
                // the header cast always gives a CheckEdit.
                foreach (var item in subElements)
                {
                    (item.HeaderControl as CheckEdit).Checked = !doCheck;
                }
            }

            return resSucs.ToArray();
        }

        /// <summary>
        /// Font objects cannot be changed in place, so a new Font with the same family and size is
        /// assigned. Only the Bold flag changes: Italic becomes Bold|Italic, and Bold|Underline
        /// with bold false becomes Underline.
        /// </summary>
        public static void SetFontBold(this AppearanceObject appearance, bool bold)
        {
            var font = appearance.Font;
            var newStyle = bold ? font.Style | System.Drawing.FontStyle.Bold : font.Style & ~System.Drawing.FontStyle.Bold;
            appearance.Font = new System.Drawing.Font(font.FontFamily, font.Size, newStyle);
        }

        /// <summary>
        /// Sets bold only on the given child and removes it from every sibling, in both the Normal
        /// and Hovered appearances. Children are matched by reference, so passing null or an
        /// outside element un-bolds them all.
        /// </summary>
        public static void SetOneChildFontBold(this AccordionControlElement parentGroup, AccordionControlElement elementToHighlightBold)
        {
            foreach (var child in GetSubElements(parentGroup, null))
            {
                var shouldBold = child == elementToHighlightBold;

                SetFontBold(child.Appearance.Normal, shouldBold);
                SetFontBold(child.Appearance.Hovered, shouldBold);
            }
        }

        /// <summary>
        /// Creates the element, adds it to the parent's Elements and returns it, so the caller can
        /// keep adding children to it.
        /// </summary>
        public static AccordionControlElement CreateChildElement(this AccordionControlElement parentGroup, string name, string text,
            object tag = null, Control headerControl = null, ElementStyle elementStyle = ElementStyle.Item)
        {
            var core = new AccordionControlElement(elementStyle) { Tag = tag, Text = text, Name = name, HeaderControl = headerControl };

            parentGroup.Elements.Add(core);

            return core;
        }

        public static void RemoveMembers(this AccordionControl accordionControl, Predicate<Control> controlsToRemoveFilter)
        {
            // Builds a list of matches first, because removing from accordionControl.Controls
            // while enumerating it would change the collection during the loop.
            var controls = accordionControl.Controls.OfType<Control>().Where(c => controlsToRemoveFilter(c)).ToList();

            foreach (var control in controls)
            {
                accordionControl.Controls.Remove(control);
            }
        }

        /// <summary>
        /// Creates a caption-less 20x20 CheckEdit and adds it to the accordion's Controls, so it
        /// can later be set as an element's HeaderControl.
        /// </summary>
        public static CheckEdit CreateCheckEditMember(this AccordionControl accordionControl, string name,
            bool isChecked = false, object tag = null, EventHandler checkedChangedHandler = null,
            bool invokeHandlerIfInitiallyChecked = false)
        {
            var chEd = new CheckEdit { Name = name, Checked = isChecked, Tag = tag };
            chEd.Properties.Caption = "";
            chEd.Size = new System.Drawing.Size(20, 20);
            accordionControl.Controls.Add(chEd);

            if (checkedChangedHandler != null)
            {
                // The handler is attached after the initial Checked value was set, so the initial
                // state does not raise CheckedChanged.
                chEd.CheckedChanged += checkedChangedHandler;

                // This fills that gap: when asked and the box starts checked, the handler is
                // called once by hand with the new CheckEdit as sender.
                if (invokeHandlerIfInitiallyChecked & isChecked)
                {
                    checkedChangedHandler(chEd, EventArgs.Empty);
                }
            }

            return chEd;
        }

        /// <summary>
        /// Sets Expanded on a group and its sub-groups. maxRecursionLevel below 1 means no depth
        /// limit, and a non-group element is left as it is.
        /// </summary>
        public static void SetTreeExpansionState(this AccordionControlElement parentGroup, bool expanded,
            int maxRecursionLevel = 0, bool closeChildrenIfLevelExceeded = false) =>
            parentGroup.InternalSetTreeExpansionState(expanded, 0, maxRecursionLevel, closeChildrenIfLevelExceeded);

        /// <summary>
        /// The level is counted after the current group is set. Example with maxRecursionLevel 1
        /// and expanded true: the root moves to level 1 (≤ 1) and recurses, while each direct
        /// subgroup reaches level 2 and stops. So root and direct subgroups end expanded, and
        /// deeper groups keep their state.
        /// </summary>
        private static void InternalSetTreeExpansionState(this AccordionControlElement parentGroup, bool expanded,
            int currentRecursionLevel = 0, int maxRecursionLevel = 0, bool closeChildrenIfLevelExceeded = false)
        {
            if (parentGroup.Style != ElementStyle.Group)
                return;

            parentGroup.Expanded = expanded;
            currentRecursionLevel++;

            if (maxRecursionLevel < 1 || currentRecursionLevel <= maxRecursionLevel)
            {
                var subGroups = parentGroup.GetSubGroups();

                foreach (var group in subGroups)
                {
                    InternalSetTreeExpansionState(group, expanded, currentRecursionLevel, maxRecursionLevel, closeChildrenIfLevelExceeded);
                }
            }
            else if (closeChildrenIfLevelExceeded & expanded)
            {
                parentGroup.Expanded = false;

                var subGroups = parentGroup.GetSubGroups();

                foreach (var group in subGroups)
                {
                    InternalSetTreeExpansionState(group, false, 0, 0, false);
                }
            }
        }
        #endregion
        #region Methods for SplashScreen / WaitScreen

        /// <summary>
        /// Executes an action while showing the splash screen (if one exists); the splash screen is closed
        /// as soon as the action returns.
        /// </summary>
        public static void InvokeWithSplashScreen(this UserControl userControl, Action action) => InvokeWithSplashScreen(userControl, null, action);

        /// <summary>
        /// Uses the SplashScreenManager found in a field of the control. Without one, the action
        /// simply runs with no wait form.
        /// </summary>
        public static void InvokeWithSplashScreen(this UserControl userControl, string waitText, Action action)
        {
            if (userControl.TryGetSplash(out var splashScreenManager))
            {
                splashScreenManager.InvokeWithSplashScreen(waitText, action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Form version of the UserControl overload, with the same lookup and fallback.
        /// </summary>
        public static void InvokeWithSplashScreen(this Form form, string waitText, Action action)
        {
            if (form.TryGetSplash(out var splashScreenManager))
            {
                splashScreenManager.InvokeWithSplashScreen(waitText, action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// A blank waitText shows the wait form with no description change; otherwise the text is
        /// set as its description. A null manager only runs the action.
        /// </summary>
        public static void InvokeWithSplashScreen(this SplashScreenManager splashScreenManager, string waitText, Action action)
        {
            if (string.IsNullOrWhiteSpace(waitText))
            {
                splashScreenManager?.ActivateWhenHidden();
            }
            else
            {
                splashScreenManager?.ActivateWithText(waitText);
            }

            try
            {
                action();
            }
            finally
            {
                splashScreenManager?.CloseWhenShown();
            }
        }

        /// <summary>
        /// Shows the wait form only when it is not already visible. A null manager gives a null
        /// comparison, not false, so nothing happens.
        /// </summary>
        public static void ActivateWhenHidden(this SplashScreenManager splashScreenManager)
        {
            if (splashScreenManager?.IsSplashFormVisible == false)
            {
                splashScreenManager.ShowWaitForm();
            }
        }

        /// <summary>
        /// Unlike the manager overload, this calls ShowWaitForm without first checking
        /// IsSplashFormVisible.
        /// </summary>
        public static void ActivateWhenHidden(this UserControl userControl)
        {
            if (userControl.TryGetSplash(out var splashScreenManager))
            {
                splashScreenManager.ShowWaitForm();
            }
        }

        public static void ActivateWhenHidden(this Form form)
        {
            if (form.TryGetSplash(out var splashScreenManager))
            {
                splashScreenManager.ShowWaitForm();
            }
        }

        /// <summary>
        /// Makes sure the wait form is shown, then sets its description. For a null manager both
        /// calls do nothing.
        /// </summary>
        public static void ActivateWithText(this SplashScreenManager splashScreenManager, string waitText)
        {
            splashScreenManager.ActivateWhenHidden();
            splashScreenManager?.SetWaitFormDescription(waitText);
        }

        public static void ActivateWithText(this UserControl userControl, string waitText)
        {
            if (userControl.TryGetSplash(out var splashScreenManager))
            {
                splashScreenManager.ActivateWithText(waitText);
            }
        }

        public static void ActivateWithText(this Form form, string waitText)
        {
            if (form.TryGetSplash(out var splashScreenManager))
            {
                splashScreenManager.ActivateWithText(waitText);
            }
        }

        /// <summary>
        /// Returns true only when a visible wait form was asked to close, and false for a hidden
        /// form or a null manager.
        /// </summary>
        public static bool CloseWhenShown(this SplashScreenManager splashScreenManager)
        {
            if (splashScreenManager?.IsSplashFormVisible == true)
            {
                splashScreenManager.CloseWaitForm();

                return true;
            }

            return false;
        }

        /// <summary>
        /// False when the control has no SplashScreenManager field or its wait form is not visible.
        /// </summary>
        public static bool CloseWhenShown(this UserControl userControl) =>
            userControl.TryGetSplash(out var splashScreenManager) && splashScreenManager.CloseWhenShown();

        public static bool CloseWhenShown(this Form form) =>
            form.TryGetSplash(out var splashScreenManager) && splashScreenManager.CloseWhenShown();

        /// <summary>
        /// The delay is awaited before closing, and a delay of 0 or less closes at once. The caller
        /// must await the task to know when the close has happened.
        /// </summary>
        public static async Task CloseWhenShownDelayed(this SplashScreenManager splashScreenManager, int milliSecondsDelay = 500)
        {
            // Seems that the WaitForm does not close while bound controls are still in the Binding phase
            if (milliSecondsDelay > 0)
                await Task.Delay(milliSecondsDelay);

            splashScreenManager.CloseWhenShown();
        }

        /// <summary>
        /// Returns a completed task at once when the control has no SplashScreenManager field.
        /// </summary>
        public static async Task CloseWhenShownDelayed(this UserControl userControl, int milliSecondsDelay = 500)
        {
            if (userControl.TryGetSplash(out var splashScreenManager))
            {
                await splashScreenManager.CloseWhenShownDelayed(milliSecondsDelay);
            }
        }

        public static async Task CloseWhenShownDelayed(this Form form, int milliSecondsDelay = 500)
        {
            if (form.TryGetSplash(out var splashScreenManager))
            {
                await splashScreenManager.CloseWhenShownDelayed(milliSecondsDelay);
            }
        }

        /// <summary>
        /// Scans the instance fields of the runtime type, public and non-public, and takes the
        /// first one whose type is SplashScreenManager or derives from it. Private fields declared
        /// only in a base class are not returned by GetFields. If that first field holds null, the
        /// result is false even when another such field is set.
        /// </summary>
        private static bool TryGetSplash(this Control control, out SplashScreenManager splashScreenManager)
        {
            splashScreenManager = control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .FirstOrDefault(f => typeof(SplashScreenManager).IsAssignableFrom(f.FieldType))?
                    .GetValue(control) as SplashScreenManager;

            return splashScreenManager != null;
        }

        #endregion

        #region Other UI extensions

        /// <summary>
        /// Restores all MDI child forms of the parent form of this container control to the normal window state.
        /// </summary>
        public static void NormalizeAllOpenForms(this ContainerControl containerControl)
        {
            // A null container, a missing parent form or an empty MdiChildren array leaves all
            // windows as they are.
            if (containerControl?.ParentForm?.MdiChildren.Length > 0)
            {
                foreach (var childForm in containerControl.ParentForm.MdiChildren)
                {
                    childForm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// True only when Tag is of type T and equal to the value by object.Equals. A boxed int
        /// compared with a long gives false, and a null control gives false.
        /// </summary>
        public static bool TagEquals<T>(this Control control, T tagValueToCompare) =>
            control?.Tag is T controlTag && object.Equals(controlTag, tagValueToCompare);

        public static bool TagEquals<T>(this AccordionControlElement control, T tagValueToCompare) =>
            control?.Tag is T corTag && object.Equals(corTag, tagValueToCompare);

        /// <summary>
        /// Only a string Tag can match. A null tagValueToCompare gives false because the Tag must
        /// be a non-null string.
        /// </summary>
        public static bool TagStringEquals(this AccordionControlElement control, string tagValueToCompare,
            StringComparison stringComparison = StringComparison.Ordinal) =>
            (control?.Tag as string) is string corTag && string.Equals(corTag, tagValueToCompare, stringComparison);

        public static bool TagStringEquals(this Control control, string tagValueToCompare,
            StringComparison stringComparison = StringComparison.Ordinal) =>
            (control?.Tag as string) is string corTag && string.Equals(corTag, tagValueToCompare, stringComparison);

        /// <summary>
        /// The predicate receives the Tag, which is null for a null control. A null predicate gives
        /// false.
        /// </summary>
        public static bool TagMatches(this Control control, Predicate<object> tagComparer) => tagComparer?.Invoke(control?.Tag) ?? false;

        public static bool TagMatches(this AccordionControlElement control, Predicate<object> tagComparer) => tagComparer?.Invoke(control?.Tag) ?? false;

        /// <summary>
        /// Creates the item unchecked; use the overload with initialIsChecked to pre-check it.
        /// </summary>
        public static CheckableListItem<TId> CreateCheckableListItem<TObject, TId>(this TObject item,
            Func<TObject, TId> getId, Func<TObject, string> getDisplayString) =>
            item.CreateCheckableListItem(getId, getDisplayString, false);

        /// <summary>
        /// Both getters are called once on the item to produce the Id and the display text.
        /// </summary>
        public static CheckableListItem<TId> CreateCheckableListItem<TObject, TId>(this TObject item,
            Func<TObject, TId> getId, Func<TObject, string> getDisplayString, bool initialIsChecked) =>
            new CheckableListItem<TId>(getId(item), getDisplayString(item), initialIsChecked);

        /// <summary>
        /// The title is "ProductName - postfix", or uses TLS_MessageBoxTitleH when the postfix is
        /// blank. The buttons and default button can be chosen and a warning icon is shown.
        /// </summary>
        public static DialogResult ShowWarning(this Control owner, string messageText, string titlePostfix = null,
            MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1,
            bool closeSplash = false)
        {
            return owner.ShowWithThreadCheck(() =>
            {
                // Closing happens inside the delegate, so it also runs on the owner's UI thread,
                // before the dialog opens.
                if (closeSplash)
                    owner.TryCloseSplash();

                return XtraMessageBox.Show(owner, messageText, $"{Application.ProductName} - {(string.IsNullOrWhiteSpace(titlePostfix) ?
                        TranslationStrings.TLS_MessageBoxTitleH : titlePostfix)}", buttons, MessageBoxIcon.Warning, defaultButton);
            });
        }

        /// <summary>
        /// Yes/No dialog with a question icon; a blank postfix falls back to TLS_MessageBoxTitleQ.
        /// </summary>
        public static DialogResult ShowYesNoQuestion(this Control owner, string messageText, string titlePostfix = null,
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, bool closeSplash = false)
        {
            return owner.ShowWithThreadCheck(() =>
            {
                if (closeSplash)
                    owner.TryCloseSplash();

                return XtraMessageBox.Show(owner, messageText, $"{Application.ProductName} - {(string.IsNullOrWhiteSpace(titlePostfix) ?
                        TranslationStrings.TLS_MessageBoxTitleQ : titlePostfix)}", MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
            });
        }

        /// <summary>
        /// Yes/No/Cancel version of ShowYesNoQuestion with the same title rule.
        /// </summary>
        public static DialogResult ShowYesNoCancelQuestion(this Control owner, string messageText, string titlePostfix = null,
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, bool closeSplash = false)
        {
            return owner.ShowWithThreadCheck(() =>
            {
                if (closeSplash)
                    owner.TryCloseSplash();

                return XtraMessageBox.Show(owner, messageText, $"{Application.ProductName} - {(string.IsNullOrWhiteSpace(titlePostfix) ?
                        TranslationStrings.TLS_MessageBoxTitleQ : titlePostfix)}", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, defaultButton);
            });
        }

        /// <summary>
        /// OK/Cancel version with the same question title rule.
        /// </summary>
        public static DialogResult ShowOKCancelQuestion(this Control owner, string messageText, string titlePostfix = null,
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, bool closeSplash = false)
        {
            return owner.ShowWithThreadCheck(() =>
            {
                if (closeSplash)
                    owner.TryCloseSplash();

                return XtraMessageBox.Show(owner, messageText, $"{Application.ProductName} - {(string.IsNullOrWhiteSpace(titlePostfix) ?
                        TranslationStrings.TLS_MessageBoxTitleQ : titlePostfix)}", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, defaultButton);
            });
        }

        /// <summary>
        /// Unlike the other dialogs, a blank postfix gives a title with just the product name and
        /// no default text, and the dialog always has OK only.
        /// </summary>
        public static DialogResult ShowInformation(this Control owner, string messageText, string titlePostfix = null, bool closeSplash = false)
        {
            return owner.ShowWithThreadCheck(() =>
            {
                if (closeSplash)
                    owner.TryCloseSplash();

                return XtraMessageBox.Show(owner, messageText, $"{Application.ProductName}" +
                        $"{(string.IsNullOrWhiteSpace(titlePostfix) ? "" : " - " + titlePostfix)}", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
            });
        }

        /// <summary>
        /// Like ShowInformation but with no icon, and a blank postfix falls back to
        /// TLS_MessageBoxTitleH.
        /// </summary>
        public static DialogResult ShowSimpleInformation(this Control owner, string messageText, string titlePostfix = null, bool closeSplash = false)
        {
            return owner.ShowWithThreadCheck(() =>
            {
                if (closeSplash)
                    owner.TryCloseSplash();

                return XtraMessageBox.Show(owner, messageText, $"{Application.ProductName} - {(string.IsNullOrWhiteSpace(titlePostfix) ?
                        TranslationStrings.TLS_MessageBoxTitleH : titlePostfix)}", MessageBoxButtons.OK, MessageBoxIcon.None);
            });
        }

        /// <summary>
        /// Error dialog; a blank postfix falls back to TLS_MessageBoxTitleE, and buttons and
        /// default button can be chosen.
        /// </summary>
        public static DialogResult ShowError(this Control owner, string messageText, string titlePostfix = null,
            MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1,
            bool closeSplash = false)
        {
            return owner.ShowWithThreadCheck(() =>
            {
                if (closeSplash)
                    owner.TryCloseSplash();

                return XtraMessageBox.Show(owner, messageText, $"{Application.ProductName} - {(string.IsNullOrWhiteSpace(titlePostfix) ?
                        TranslationStrings.TLS_MessageBoxTitleE : titlePostfix)}", buttons, MessageBoxIcon.Error, defaultButton);
            });
        }

        /// <summary>
        /// From a worker thread the delegate runs on the owner's UI thread through the blocking
        /// Invoke, and its boxed DialogResult is unboxed. On the UI thread it is called directly.
        /// </summary>
        private static DialogResult ShowWithThreadCheck(this Control owner, Func<DialogResult> showMsgDelegate)
        {
            if (owner.InvokeRequired)
            {
                return (DialogResult)owner.Invoke(showMsgDelegate);
            }
            else
            {
                return showMsgDelegate();
            }
        }

        /// <summary>
        /// Only a Form or a UserControl is checked for a splash field; for any other control type
        /// nothing is closed.
        /// </summary>
        private static void TryCloseSplash(this Control owner)
        {
            if (owner is Form f)
            {
                f.CloseWhenShown();
            }
            else if (owner is UserControl u)
            {
                u.CloseWhenShown();
            }
        }
        #endregion
    }
}
