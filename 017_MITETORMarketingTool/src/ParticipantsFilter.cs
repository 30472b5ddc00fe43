using DevExpress.XtraEditors;
using K3Daten;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MITETOR.UI.CommonControls;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace MITETOR.MarketingTool {

    /// <summary>
    /// Criteria on the persons of a filter: roles, additional characteristics, relations, newsletters and contact
    /// kinds. The roles are those of ParticipantsFilterContents.RoleAssignment (stored by name, the member of
    /// tblTeilnehmer that FilterQuery compares), the other lists are the tables of xml\Legacy.xml.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignTimeVisible(true)]
    public partial class ParticipantsFilter : XtraUserControl {
        public ParticipantsFilter() {
            InitializeComponent();
        }

        /// <summary>
        /// This is null until BindData has run, so SaveData must not be called before BindData.
        /// </summary>
        public ParticipantsFilterContents ParticipantsFilterContents { get; private set; }

        public int SelectedTabIndex => tabbedControlGroup1.SelectedTabPageIndex;

        public void BindData(ParticipantsFilterContents participantsFilterContents) {
            ParticipantsFilterContents = participantsFilterContents;

            checkedListBoxControlRoles.SetupCheckedListBox(
                Enum.GetValues(typeof(ParticipantsFilterContents.RoleAssignment)).Cast<ParticipantsFilterContents.RoleAssignment>(),
                r => r.GetEnumMemberAttribute<ParticipantsFilterContents.RoleAssignment, DisplayNameAttribute>()?.DisplayName ?? r.ToString(),
                r => r.ToString(), false);
            checkedListBoxControlAdditionalInformation.SetupCheckedListBox(LegacyStrings("Berufsgruppen"));
            checkedListBoxControlRelations.SetupCheckedListBox(LegacyStrings("Relation"));
            checkedListBoxControlNewsletter.SetupCheckedListBox(LegacyStrings("Newsletter"));
            checkedListBoxControlKontaktarten.SetupCheckedListBox(LegacyStrings("KontaktArt"));

            AssignStoredItemCheckStates(ParticipantsFilterContents.Roles, checkedListBoxControlRoles);
            AssignStoredItemCheckStates(ParticipantsFilterContents.AdditionalInformation, checkedListBoxControlAdditionalInformation);
            AssignStoredItemCheckStates(ParticipantsFilterContents.Relations, checkedListBoxControlRelations);
            AssignStoredItemCheckStates(ParticipantsFilterContents.Newsletter, checkedListBoxControlNewsletter);
            AssignStoredItemCheckStates(ParticipantsFilterContents.Kontaktarten, checkedListBoxControlKontaktarten);
        }

        /// <summary>
        /// The stored lists are rebuilt from the checked items shown; a stored value that no list shows any more
        /// is dropped.
        /// </summary>
        public void SaveData() {
            checkedListBoxControlRoles.StoreCheckedItems(ParticipantsFilterContents.Roles);
            checkedListBoxControlAdditionalInformation.StoreCheckedItems(ParticipantsFilterContents.AdditionalInformation);
            checkedListBoxControlRelations.StoreCheckedItems(ParticipantsFilterContents.Relations);
            checkedListBoxControlNewsletter.StoreCheckedItems(ParticipantsFilterContents.Newsletter);
            checkedListBoxControlKontaktarten.StoreCheckedItems(ParticipantsFilterContents.Kontaktarten);
        }

        public void SelectTab(int index) {
            // An out-of-range index is ignored, and the current tab stays selected.
            if (index > -1 && tabbedControlGroup1.TabPages.Count > index) {
                tabbedControlGroup1.SelectedTabPageIndex = index;
            }
        }

        /// <summary>
        /// The first column of a table of xml\Legacy.xml; none where the file has no such table.
        /// </summary>
        private static IEnumerable<string> LegacyStrings(string tableName) {
            return globaleWerte.Instance().dsLegacy?.Tables.Contains(tableName) == true
                ? K3DataRetrievalExtensions.ExtractStringsFromGlobalXml(tableName)
                : Enumerable.Empty<string>();
        }

        private static void AssignStoredItemCheckStates(IEnumerable<string> values, CheckedListBoxControl chkListBox) {
            for (var i = 0; i < chkListBox.ItemCount; i++) {
                chkListBox.SetItemCheckState(i, values.Contains(chkListBox.GetItemValue(i)?.ToString()) ? CheckState.Checked : CheckState.Unchecked);
            }
        }
    }
}
