/*
 * Keeps an in-memory list of export UI configurations loaded from central storage and writes edits
 * back. The constructor loads the list at once. AvailableMenuConfigs is a read-only view over the
 * same list, so refreshes and additions show through it. SaveConfiguration checks the name and
 * then either updates the config matched by nameToOverwrite or appends a new one. When a config
 * newly becomes the start view, it clears that flag on the others, and it then saves every config.
 */
using DevExpress.XtraEditors;
using K3Daten;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using K3Daten.Data.ContactAddressSelection;

namespace MITETOR.MarketingTool
{
    internal class ExportUISelectionHandler
    {
        private readonly XtraForm _parentForm;
        private readonly List<ExportUISelectionConfiguration> _availableMenuConfigs;

        public ExportUISelectionHandler(XtraForm parentForm)
        {
            _parentForm = parentForm;

            _availableMenuConfigs = new List<ExportUISelectionConfiguration>();
            // The wrapper reflects later changes to the list, so this property never needs
            // reassigning.
            AvailableMenuConfigs = new ReadOnlyCollection<ExportUISelectionConfiguration>(_availableMenuConfigs);
            RefreshAvailableMenuConfigs();
        }

        public ReadOnlyCollection<ExportUISelectionConfiguration> AvailableMenuConfigs { get; }

        public ReadOnlyCollection<ExportUISelectionConfiguration> RefreshAvailableMenuConfigs()
        {
            // Cleared first, so an empty query result leaves an empty list.
            _availableMenuConfigs.Clear();

            // ToList runs the query and constructs, and so deserializes, every matching config
            // once.
            var newOnes = FromCentralStorage()?.ToList();

            if (newOnes?.Any() == true)
            {
                _availableMenuConfigs.AddRange(newOnes);
            }

            return AvailableMenuConfigs;
        }

        public void SaveConfiguration(string newName, string nameToOverwrite, bool isStartAnsicht, TeilnehmerArt participantKind, IEnumerable<TeilnehmerExportConfiguration> teilnehmerExportConfigurations, IEnumerable<AdressExportConfiguration> adressFelderConfigurations)
        {
            // 1st: Priority: name to ovewrite onto
            if (string.IsNullOrWhiteSpace(newName))
            {
                // A blank name shows a warning and nothing is changed or saved.
                XtraMessageBox.Show(_parentForm, "Setting-Name darf nicht leer sein.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // Clears IsStartAnsicht on every loaded config except cfg (all of them when cfg is
            // null); the change reaches storage through SaveConfigurations at the end.
            void SetStartAnsichtToOtherConfigsIfThisIsTrue(ExportUISelectionConfiguration cfg = null)
            {
                foreach (var other in _availableMenuConfigs.Where(c => cfg == null || c != cfg))
                {
                    other.IsStartAnsicht = false;
                }
            }

            // Case-insensitive match, so "export" finds "Export"; a blank nameToOverwrite yields
            // -1 and takes the create path.
            int overwriteIndex = string.IsNullOrWhiteSpace(nameToOverwrite) ? -1 : _availableMenuConfigs.FindIndex(cfg => string.Equals(cfg.Name, nameToOverwrite, StringComparison.OrdinalIgnoreCase));
            if (overwriteIndex > -1)
            {
                var configToOverwrite = _availableMenuConfigs[overwriteIndex];

                // overwrite user decision regarding default view setting to false
                if (isStartAnsicht && !configToOverwrite.IsStartAnsicht)
                {
                    // Others are cleared only when this config turns the start view on; if it
                    // already had it, the rest are left as they are.
                    SetStartAnsichtToOtherConfigsIfThisIsTrue(configToOverwrite);
                }

                // update configuration
                configToOverwrite.Update(newName, isStartAnsicht, participantKind, teilnehmerExportConfigurations, adressFelderConfigurations);
            }
            else
            {
                // On the create path, a name already in use, ignoring case, is refused with a
                // warning.
                var foundWithSameName = _availableMenuConfigs.FindIndex(cfg => string.Equals(cfg.Name, newName, StringComparison.OrdinalIgnoreCase));
                if (foundWithSameName > -1)
                {
                    XtraMessageBox.Show(_parentForm, "Vorhandener Setting-Name '" + newName + "' darf nicht überschrieben werden.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // overwrite user decision regarding default view setting to false
                if (isStartAnsicht)
                {
                    SetStartAnsichtToOtherConfigsIfThisIsTrue(); // sets all to false (null parameter)
                }

                // create new configuration
                _availableMenuConfigs.Add(new ExportUISelectionConfiguration(newName, isStartAnsicht, participantKind, teilnehmerExportConfigurations, adressFelderConfigurations));
            }

            // Saves every config, not just the edited one, so cleared start-view flags on the
            // others are persisted too.
            SaveConfigurations();
        }

        public void SaveConfigurations()
        {
            foreach (var c in AvailableMenuConfigs)
            {
                try
                {
                    // A failing save is swallowed so the remaining configs are still written, and
                    // the caller gets no signal of the failure.
                    c.Save();
                }
                catch (Exception)
                {
                    // ignore errors when saving one filter
                }
            }
        }

        private IEnumerable<ExportUISelectionConfiguration> FromCentralStorage()
        {
            // Only entries whose extension is the configuration's CentralStorageDocExt and that
            // have a non-empty document are loaded, ordered by name ignoring case.
            IEnumerable<centralStorageEngine> storageEntries = new DevExpress.Xpo.XPQuery<centralStorageEngine>(DevExpress.Xpo.Session.DefaultSession);

            return storageEntries
                .Where(cse => cse.docExt == ExportUISelectionConfiguration.CentralStorageDocExt
                    && cse.doc != null && cse.doc.Length > 0)
                .OrderBy(cse => cse.DocName, StringComparer.OrdinalIgnoreCase)
                .Select(cse => new ExportUISelectionConfiguration(cse));
        }
    }
}
