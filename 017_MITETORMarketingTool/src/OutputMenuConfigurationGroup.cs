/*
 * Builds and tears down one participant kind's part of an accordion menu, where the user picks
 * contact types and address types for an export. CreateOrDisableMenu keeps only the source
 * participations that have a participant of that kind, then either fills the menu from them or
 * hides it. Filling clears the previous state and counts contact methods and address types over
 * the kept records. It then adds one checkbox per entry to the accordion control, plus a child
 * element under the matching sub-group. Address checkbox changes are passed to the address field
 * configuration, and GetCurrentConfiguration later reads the checked entries back as an export
 * configuration.
 */
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using K3Daten;
using K3Daten.Data;
using K3Daten.Data.ContactAddressSelection;
using MITETOR.UI.CommonControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Extensions;

namespace MITETOR.MarketingTool
{
    internal class OutputMenuConfigurationGroup
    {
        public OutputMenuConfigurationGroup(AccordionControlElement parentGroup, AdressFelderMenuConfiguration adressFelderConfiguration, TeilnehmerArt participantKind)
        {
            _participantKind = participantKind;
            _currentTeilnehmerRecords = new List<FocusedContactAddressSelectionRecord>();
            ParentGroup = parentGroup ?? throw new ArgumentNullException(nameof(parentGroup));
            AdressFelderConfiguration = adressFelderConfiguration ?? throw new ArgumentNullException(nameof(adressFelderConfiguration));
            // Sub-groups are found by a case-insensitive substring of their Name. A null Name
            // compares as false, and a missing group throws ArgumentException.
            AdressArtenGroup = parentGroup.GetSubElement(g => g.Name?.IndexOf("adressart", StringComparison.OrdinalIgnoreCase) > -1)
                ?? throw new ArgumentException("Adressart-Kind-Element fehlt in '" + parentGroup.Name + "'", nameof(parentGroup));
            KontaktArtenGroup = parentGroup.GetSubElement(g => g.Name?.IndexOf("Kontaktarten", StringComparison.OrdinalIgnoreCase) > -1)
                ?? throw new ArgumentException("Kontaktarten-Kind-Element fehlt in '" + parentGroup.Name + "'", nameof(parentGroup));
            _root = ParentGroup.AccordionControl;
            _ownElements = new List<Control>();
            // Clear empties these two sub-groups as well as removing the checkboxes listed in
            // _ownElements.
            _1StLevelSubGroups = new[] { AdressArtenGroup, KontaktArtenGroup };
        }

        public AccordionControlElement ParentGroup { get; }

        public AdressFelderMenuConfiguration AdressFelderConfiguration { get; }

        public AccordionControlElement AdressArtenGroup { get; }

        public AccordionControlElement KontaktArtenGroup { get; }

        public bool IsActive { get; private set; }

        public void CreateOrDisableMenu(bool condition, IEnumerable<IParticipantBookingRelation> originalCompleteSource)
        {
            var allTeilnehmerRecords = new List<FocusedContactAddressSelectionRecord>();
            // When condition is false the source is not enumerated and the menu is hidden. When it
            // is true but no participation has a participant of this kind, the menu is hidden as
            // well.
            var createMenu = condition;
            if (createMenu)
            {
                foreach (var ibr in originalCompleteSource)
                {
                    if (ibr.HasParticipantOfKind(_participantKind))
                    {
                        allTeilnehmerRecords.Add(new FocusedContactAddressSelectionRecord(ibr, _participantKind));
                    }
                }
                createMenu = allTeilnehmerRecords.Any();
            }
            if (createMenu)
                CreateMenu(allTeilnehmerRecords);
            else
                DisableMenu();
        }

        public void DisableMenu()
        {
            Clear();
            // The group is collapsed and hidden, and it is marked inactive so that
            // GetCurrentConfiguration returns null.
            ParentGroup.SetTreeExpansionState(false, closeChildrenIfLevelExceeded: false);
            ParentGroup.Visible = false;
            IsActive = false;
        }

        public void CreateMenu(List<FocusedContactAddressSelectionRecord> teilnehmers)
        {
            // Clearing first lets the menu be rebuilt repeatedly without duplicate checkboxes or
            // stale records.
            Clear();

            if (teilnehmers != null)
                _currentTeilnehmerRecords.AddRange(teilnehmers);
            // With null or empty input the method returns right after clearing, and visibility and
            // IsActive keep their previous values.
            if (_currentTeilnehmerRecords.Any() == false)
                return;

            // Null details and details without a contact method are skipped. Methods are grouped
            // case-insensitively, most frequent first, with ties ordered by name: Email 3, Fax 1,
            // Telefon 3 gives Email, Telefon, Fax.
            var availableKontaktArten =
                _currentTeilnehmerRecords.SelectMany(t => t.FocusedParticipant.TeilnehmerKontaktDetails)
                    .Where(ka => ka?.HasKontaktMethode() == true)
                    .GroupBy(ka => ka.methodName, StringComparer.OrdinalIgnoreCase)
                    .Select(a => new ItemWithCount(a.Key, a.Count()))
                    .OrderByDescending(a => a.Count)
                    .ThenBy(a => a.Name, StringComparer.OrdinalIgnoreCase)
                    .ToList();
            CreateKontaktArtenMenu(availableKontaktArten, preCheckKontaktArtenByDefault: true);

            // A blank Adressart counts as "Hauptadresse", which always sorts first. The rest
            // follow by count, then by name, so Hauptadresse 2, Rechnung 5, Lieferung 5 gives
            // Hauptadresse, Lieferung, Rechnung.
            var availableAdressArten =
                _currentTeilnehmerRecords.SelectMany(t => t.FocusedParticipant.TeilnehmerAdresse)
                    .Select(adr => string.IsNullOrWhiteSpace(adr.Adressart) ? "Hauptadresse" : adr.Adressart)
                    .GroupBy(s => s, StringComparer.OrdinalIgnoreCase)
                    .Select(a => new ItemWithCount(a.Key, a.Count()))
                    .OrderBy(a => string.Equals(a.Name, "Hauptadresse", StringComparison.OrdinalIgnoreCase) ? 0 : 1)
                    .ThenByDescending(a => a.Count)
                    .ThenBy(a => a.Name, StringComparer.OrdinalIgnoreCase)
                    .ToList();
            CreateAdressArtenMenu(availableAdressArten);

            ParentGroup.Visible = true;
            ParentGroup.SetTreeExpansionState(true, maxRecursionLevel: 2, closeChildrenIfLevelExceeded: true);
            IsActive = true;
        }

        private void Clear()
        {
            _ownElements.ForEach(
                ctrl =>
                {
                    // The handler is detached before the checkbox leaves the control, so removed
                    // checkboxes stop calling the address field configuration. In C#, removing a
                    // handler that is not attached has no effect.
                    if (ctrl is CheckEdit cb)
                        cb.CheckedChanged -= OnAdressArtCheckedChanged;
                    _root.Controls.Remove(ctrl);
                });
            _ownElements.Clear();
            _1StLevelSubGroups.ForEach(sg => sg.Elements.Clear());
            _currentTeilnehmerRecords.Clear();
        }

        private void CreateKontaktArtenMenu(IList<ItemWithCount> availableKontaktArten, bool preCheckKontaktArtenByDefault)
        {
            var subElementIndex = 0;
            KontaktArtenGroup.Elements.Clear();
            foreach (var kontaktArtAndCount in availableKontaktArten)
            {
                // Names combine the selection property name, the participant kind's enum name and
                // a 1-based index. The pre-increment here and the plain index in the element name
                // give each checkbox and its element the same number, starting at 1.
                var selectionCheckbox = _root.CreateCheckEditMember($"checkEdit{nameof(K3Daten.Data.ContactAddressSelection.ContactAddressSelectionUIProperty.KontaktArtSelection)}{_participantKind:G}{++subElementIndex}", preCheckKontaktArtenByDefault);
                // The checkbox is tracked so that Clear can remove it from the accordion control's
                // Controls.
                _ownElements.Add(selectionCheckbox);
                KontaktArtenGroup.CreateChildElement($"accElement{nameof(K3Daten.Data.ContactAddressSelection.ContactAddressSelectionUIProperty.KontaktArtSelection)}{_participantKind:G}{subElementIndex}"
                                                     , kontaktArtAndCount.ToString()
                                                     , kontaktArtAndCount.Name
                                                     , selectionCheckbox);
            }
        }

        private void CreateAdressArtenMenu(IList<ItemWithCount> availableAdressArten)
        {
            var subElementIndex = 0;
            AdressArtenGroup.Elements.Clear();
            foreach (var adresseanrtAndCount in availableAdressArten)
            {
                // Unlike contact type checkboxes, address type checkboxes are given
                // OnAdressArtCheckedChanged, which Clear detaches again.
                var selectionCheckbox = _root.CreateCheckEditMember(
                    $"checkEdit{nameof(K3Daten.Data.ContactAddressSelection.ContactAddressSelectionUIProperty.AdressArtSelection)}{_participantKind:G}{++subElementIndex}",
                    true, adresseanrtAndCount.Name, OnAdressArtCheckedChanged, true);
                _ownElements.Add(selectionCheckbox);

                var subElementName = $@"accElement{nameof(K3Daten.Data.ContactAddressSelection.ContactAddressSelectionUIProperty.AdressArtSelection)}{_participantKind:G}{subElementIndex}";
                AdressArtenGroup.CreateChildElement(subElementName, adresseanrtAndCount.ToString(), adresseanrtAndCount.Name
                    , selectionCheckbox);
            }
        }

        private void OnAdressArtCheckedChanged(object sender, EventArgs e)
        {
            // A sender that is not a CheckEdit is passed on as null.
            AdressFelderConfiguration.HandleChangedCheckedForTeilnehmerAdressArt(sender as CheckEdit, this._participantKind);
        }

        public TeilnehmerExportConfiguration GetCurrentConfiguration()
        {
            // Inactive means the menu was disabled or never filled, so callers get null rather
            // than an empty selection.
            if (IsActive == false)
            {
                return null;
            }

            // Only elements with Item style are read, and a tag that is not a string becomes a
            // null entry.
            var selectedAdressArten =
                from ace in AdressArtenGroup.GetCheckedSubElements(ace => ace.Style == ElementStyle.Item)
                select ace.Tag as string;

            var selectedKontaktArten =
                from ace in KontaktArtenGroup.GetCheckedSubElements(ace => ace.Style == ElementStyle.Item)
                select ace.Tag as string;

            return new TeilnehmerExportConfiguration(_participantKind, selectedAdressArten, selectedKontaktArten);
        }

        [Obsolete("Dont use the participations list of this instance to populate grids. The internal list of this instance is filtered by contact and address details availability.")]
        public IList<IParticipantBookingRelation> GetMatchingTeilnehmers(out TeilnehmerExportConfiguration exportConfiguration)
        {
            // cfg exists because an out parameter cannot be captured by the lambdas below.
            var cfg = exportConfiguration = GetCurrentConfiguration();
            if (exportConfiguration == null)
            {
                return new List<IParticipantBookingRelation>();
            }

            var participationWithMatchingContactRecords = Enumerable.Empty<IParticipantBookingRelation>();
            var participationWithMatchingAdressRecords = Enumerable.Empty<IParticipantBookingRelation>();

            // An empty selected type list leaves its side empty, so with nothing checked the
            // result is empty.
            if (cfg.KontaktArten.Count > 0)
                participationWithMatchingContactRecords =
                    _currentTeilnehmerRecords.WhereSelect(
                        t => t.FocusedParticipant.TeilnehmerKontaktDetails.Any(
                            cd => cfg.KontaktArten.Any(
                                ka => cd?.HasKontaktMethode(ka) == true))
                        , f => f.InnerItem);

            if (cfg.AdressArten.Count > 0)
                participationWithMatchingAdressRecords =
                    _currentTeilnehmerRecords.WhereSelect(
                        t => t.FocusedParticipant.TeilnehmerAdresse.Any(
                            ta => cfg.AdressArten.Any(
                                aa => aa.IsAdressArtMatch(ta.Adressart)))
                        , f => f.InnerItem);

            // A participation is returned if it matches a checked contact type or a checked
            // address type. The union drops duplicates using an id comparer built from this
            // participant kind's booking id kinds.
            var matchingQuery =
                participationWithMatchingContactRecords
                    .Union(participationWithMatchingAdressRecords, ParticipantBookingRelationIdComparer.GetComparer(_participantKind.ToBookingIdKinds()));

            // ToList enumerates now, while _currentTeilnehmerRecords still holds the records of
            // the last CreateMenu.
            return matchingQuery.ToList();
        }

        /// <summary>
        /// These are the checkboxes this instance added to the accordion control's Controls; Clear
        /// removes them.
        /// </summary>
        private readonly List<Control> _ownElements;
        /// <summary>
        /// Records kept by the last CreateMenu, each focused on a participant of this kind;
        /// GetMatchingTeilnehmers reads them.
        /// </summary>
        private readonly List<FocusedContactAddressSelectionRecord> _currentTeilnehmerRecords;
        private const bool PreCheckKontaktArtenByDefault = true;
        private readonly TeilnehmerArt _participantKind;
        private readonly AccordionControl _root;
        private readonly AccordionControlElement[] _1StLevelSubGroups;
    }
}
