/*
 * Maintains, under one accordion group, a child group of address-field check items for each
 * address kind, kept alive by the set of participant kinds that currently ask for it.
 * HandleChangedCheckedForTeilnehmerAdressArt is driven by a check edit whose Tag holds the address
 * kind. Checking builds the kind's group once and records the participant kind. Unchecking removes
 * that kind and tears the group down when no kind is left. _adressArtenMap is the shared state,
 * and GetAdressExportConfigurations reads it to return each live kind with the field names checked
 * in its group.
 */
using MITETOR.UI.CommonControls;
using K3Daten.Data.ContactAddressSelection;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MITETOR.MarketingTool
{
    /// <summary>
    /// Connects sales and campaign adress kinds to Teilnehmer art enums
    /// </summary>
    public class AdressFelderMenuConfiguration
    {
        /// <summary>
        /// Holds the check-edit controls created for field entries so they can be dropped when
        /// their address kind goes away; they are found again by control name, which embeds the
        /// address kind and field db name.
        /// </summary>
        private readonly List<System.Windows.Forms.Control> _ownElements;
        /// <summary>
        /// Keyed by address kind, so each kind has at most one context and therefore one child
        /// group.
        /// </summary>
        private readonly Dictionary<string, AdressArtContext> _adressArtenMap;

        public AdressFelderMenuConfiguration(DevExpress.XtraBars.Navigation.AccordionControlElement adressFeldGroup)
        {
            // A null group is rejected up front because every later step creates or removes
            // elements beneath it.
            AdressFeldGroup = adressFeldGroup ?? throw new ArgumentNullException(nameof(adressFeldGroup));
            _ownElements = new List<System.Windows.Forms.Control>();
            _adressArtenMap = new Dictionary<string, AdressArtContext>();
        }

        public DevExpress.XtraBars.Navigation.AccordionControlElement AdressFeldGroup { get; }

        internal void HandleChangedCheckedForTeilnehmerAdressArt(DevExpress.XtraEditors.CheckEdit invokingCheckEdit, TeilnehmerArt participantKind)
        {
            // A Tag that is not a string falls back to the empty key, so all such edits share one
            // entry.
            var adressArt = (invokingCheckEdit.Tag as string) ?? "";

            if (invokingCheckEdit.Checked)
            {
                // create adresse adressfelder child group for current Adressart & implications

                // Prevent double create if necessary by Adress-Kind
                if (!_adressArtenMap.TryGetValue(adressArt, out var adressArtCtx))
                {
                    var name = "accElementAdressArtSelectionMain" + adressArt;
                    // Caption and tag of the new group are both the address kind.
                    var group = AdressFeldGroup.CreateChildElement(name, adressArt, adressArt, elementStyle: DevExpress.XtraBars.Navigation.ElementStyle.Group);
                    // The group is filled with field items before its context is stored.
                    CreateAdressFeldEntriesForAdressArt(group, adressArt);
                    adressArtCtx = new AdressArtContext(adressArt, participantKind, group);
                    _adressArtenMap.Add(adressArt, adressArtCtx);
                    AdressFeldGroup.SetTreeExpansionState(true);
                }
                else
                {
                    // there are already elements for this ADRESS-ART
                    adressArtCtx.UpdateTeilnehmerArt(participantKind, true);
                }
            }
            else
            {
                // Unchecking a kind that never created a group is a no-op.
                if (!_adressArtenMap.TryGetValue(adressArt, out var adressArtCtx))
                {
                    // nothing was added earlier, so we can ignore this event
                    return;
                }

                // Returns how many participant kinds still need this address kind after the
                // removal.
                int currentTeilnehmerArtsCount = adressArtCtx.UpdateTeilnehmerArt(participantKind, false);

                // remove child adress elements for this addressart with all its implications, as there are no remaining TEILNEHMER-ARTs supporting it
                if (currentTeilnehmerArtsCount == 0)
                {
                    adressArtCtx.Group.Elements.Clear();

                    // Matches the names built in CreateAdressFeldEntry
                    // ("checkEditAdressFeldSelection" + kind + field); ToList materializes the
                    // matches so the loop can remove from _ownElements without changing the
                    // sequence it walks.
                    var invalidElements = _ownElements.Where(c => c.Name?.IndexOf("AdressFeldSelection") > -1 && c.Name.IndexOf(adressArt) > -1).ToList();
                    foreach (var invalidElement in invalidElements)
                    {
                        _ownElements.Remove(invalidElement);
                    }

                    AdressFeldGroup.Elements.Remove(adressArtCtx.Group);
                    // Dropping the map entry means a later check rebuilds the group from the
                    // default field states.
                    _adressArtenMap.Remove(adressArt);
                }
            }
        }

        /// <summary>
        /// Adds one check item per entry of AdressFeld.DefaultKnownAddressFields, in that order.
        /// </summary>
        private void CreateAdressFeldEntriesForAdressArt(DevExpress.XtraBars.Navigation.AccordionControlElement adressArtParentGroup, string adressArt)
        {
            foreach (var adressFeld in AdressFeld.DefaultKnownAddressFields)
            {
                CreateAdressFeldEntry(adressArtParentGroup, adressFeld, adressArt);
            }
        }

        private DevExpress.XtraBars.Navigation.AccordionControlElement CreateAdressFeldEntry(DevExpress.XtraBars.Navigation.AccordionControlElement adressArtParentGroup, AdressFeld adressFeld, string adressArt)
        {
            // The check edit starts in the field's IsSelected state.
            var member = adressArtParentGroup.AccordionControl.CreateCheckEditMember("checkEditAdressFeldSelection" + adressArt + adressFeld.DbFieldName, adressFeld.IsSelected);
            _ownElements.Add(member);
            // The element's tag is the field's DbFieldName, which ToExportConfiguration later
            // reads back from the checked items.
            return adressArtParentGroup.CreateChildElement("accElementAdressFeldSelection" + adressArt + adressFeld.DbFieldName, adressFeld.DisplayName, adressFeld.DbFieldName, member, DevExpress.XtraBars.Navigation.ElementStyle.Item);
        }

        public IEnumerable<AdressExportConfiguration> GetAdressExportConfigurations()
        {
            // One configuration per address kind in the map; null results are skipped.
            return _adressArtenMap.Values.SelectNotNull(c => c.ToExportConfiguration(), forceCheckNullAfterSelect: true);
        }

        /// <summary>
        /// Per address kind: the accordion group plus the participant kinds currently using it.
        /// </summary>
        private class AdressArtContext
        {
            private readonly HashSet<TeilnehmerArt> _supportedTeilnehmerArten;
            private readonly string _addressArt;

            public AdressArtContext(string addressArt, TeilnehmerArt participantKind, DevExpress.XtraBars.Navigation.AccordionControlElement group)
            {
                _addressArt = addressArt;
                _supportedTeilnehmerArten = new HashSet<TeilnehmerArt> { participantKind };
                Group = group;
            }

            public DevExpress.XtraBars.Navigation.AccordionControlElement Group { get; }

            /// <summary>
            /// Returns the set size after the change; e.g. created with kind A gives {A}, adding B
            /// gives 2, removing A gives 1, removing B gives 0, which makes the caller remove the
            /// group; removing a kind not in the set leaves the count unchanged.
            /// </summary>
            public int UpdateTeilnehmerArt(TeilnehmerArt participantKindNewFlag, bool add)
            {
                if (add)
                {
                    if (!_supportedTeilnehmerArten.Contains(participantKindNewFlag))
                    {
                        _supportedTeilnehmerArten.Add(participantKindNewFlag);
                    }
                }
                else
                {
                    if (_supportedTeilnehmerArten.Contains(participantKindNewFlag))
                    {
                        _supportedTeilnehmerArten.Remove(participantKindNewFlag);
                    }
                }

                return _supportedTeilnehmerArten.Count;
            }

            public AdressExportConfiguration ToExportConfiguration()
            {
                // The field list is the Tag text of the group's checked sub-elements, skipping
                // null or whitespace tags.
                return new AdressExportConfiguration(_addressArt, Group.GetCheckedSubElements()?.SelectNotNullOrWhiteSpace(ace => ace?.Tag?.ToString()));
            }
        }
    }
}
