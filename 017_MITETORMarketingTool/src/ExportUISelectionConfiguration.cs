using MITETOR.Common;
using K3Daten;
using K3Daten.Data.ContactAddressSelection;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MITETOR.MarketingTool
{
    /// <summary>
    /// Conbines the various user choices in the export UI.
    /// </summary>
    /// <remarks>
    /// Supports persistence in the database using the centralStorageEngine.
    /// </remarks>
    [Serializable()]
    public class ExportUISelectionConfiguration
    {
        /// <summary>
        /// Tag written to docExt on save; only stored rows carrying exactly this extension are read
        /// back as export configurations, so changing it hides every existing saved setting.
        /// </summary>
        public const string CentralStorageDocExt = "MtUiCfg";

        /// <summary>
        /// Null until the first Save; a configuration built from scratch gets its storage row
        /// created lazily there, after which later saves update the same row.
        /// </summary>
        private centralStorageEngine _centralStorageEngine;

        /// <summary>
        /// Load configuration from a central storage entity
        /// </summary>
        /// <param name="centralStorage"></param>
        public ExportUISelectionConfiguration(centralStorageEngine centralStorage)
        {
            // Name and start-view flag come from the row columns, the selections from the
            // serialized blob; a key missing from the blob leaves that property unset, so the
            // lists can stay null for old or partial rows.
            _centralStorageEngine = centralStorage ?? throw new ArgumentNullException(nameof(centralStorage));

            Name = centralStorage.DocName;
            IsStartAnsicht = centralStorage.isStartAnsicht;
            FromSerialization(centralStorage.doc);
        }

        /// <summary>
        /// Create a new configuration from scratch
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isStartAnsicht"></param>
        /// <param name="participantKind"></param>
        /// <param name="teilnehmerExportConfigurations"></param>
        /// <param name="adressFelderConfigurations"></param>
        public ExportUISelectionConfiguration(string name, bool isStartAnsicht, TeilnehmerArt participantKind, IEnumerable<TeilnehmerExportConfiguration> teilnehmerExportConfigurations, IEnumerable<AdressExportConfiguration> adressFelderConfigurations)
        {
            // CentralStorageId reports 0 until Save has created the storage row.
            _centralStorageEngine = null; // new configuration is not stored yet
            // Update calls EnsureList again on the already listed export selections.
            Update(name, isStartAnsicht, participantKind, teilnehmerExportConfigurations.EnsureList(), adressFelderConfigurations);
        }

        public int CentralStorageId => _centralStorageEngine?.centralStorageID ?? 0;

        /// <summary>
        /// Gets or sets whether this configuration should be initially loaded at first user input and can be set to that by default.
        /// </summary>
        public bool IsStartAnsicht { get; set; }

        /// <summary>
        /// Gets current configuration name for rendering.
        /// </summary>
        public string Name { get; private set; }

        public TeilnehmerArt TeilnehmerArt { get; private set; }

        /// <summary>
        /// Gets the list of Teilnehmer export configurations.
        /// </summary>
        public List<TeilnehmerExportConfiguration> TeilnehmerExportConfigurations { get; private set; }

        /// <summary>
        /// Gets a dictionary for known Adress-Arten keying a list of valid db field names.
        /// </summary>
        public Dictionary<string, List<string>> AdressFelderConfigurations { get; private set; }

        /// <summary>
        /// Each key is read independently with TryGet, so an entry that is absent or of another
        /// type is skipped and the rest still load.
        /// </summary>
        private void FromSerialization(byte[] serializedData)
        {
            var gs = new GenericStorage(serializedData);

            if (gs.TryGet(StorageKeys.TeilnehmerArt, out TeilnehmerArt teilnehmerArt))
            {
                TeilnehmerArt = teilnehmerArt;
            }

            if (gs.TryGet(StorageKeys.TeilnehmerExportConfigurations, out List<TeilnehmerExportConfiguration> teilnehmerExportConfigurations))
            {
                TeilnehmerExportConfigurations = teilnehmerExportConfigurations;
            }

            if (gs.TryGet(StorageKeys.AdressFelderConfigurations, out Dictionary<string, List<string>> adressFelderConfigurations))
            {
                AdressFelderConfigurations = adressFelderConfigurations;
            }
        }

        private byte[] ToSerialization()
        {
            // Keys must match those read in FromSerialization; renaming a StorageKeys constant
            // makes previously saved blobs unreadable for that field.
            GenericStorage gs = new GenericStorage
            {
                [StorageKeys.TeilnehmerArt] = TeilnehmerArt,
                [StorageKeys.TeilnehmerExportConfigurations] = TeilnehmerExportConfigurations,
                [StorageKeys.AdressFelderConfigurations] = AdressFelderConfigurations
            };

            return gs.ToByteArray();
        }

        public void Save()
        {
            if (_centralStorageEngine == null)
            {
                // The new row is bound to the default XPO session, the same one the handler
                // queries when reloading.
                _centralStorageEngine = new centralStorageEngine(DevExpress.Xpo.Session.DefaultSession);
            }

            _centralStorageEngine.doc = ToSerialization();
            _centralStorageEngine.DocName = Name;
            _centralStorageEngine.docExt = CentralStorageDocExt;
            _centralStorageEngine.isStartAnsicht = IsStartAnsicht;

            // Full-Value assignments for previous db backward compatibility
            _centralStorageEngine.DocumentType = centralGeneratedDocuments.documentType.Marketing_Tool_Export_Configuration;
            // Unrelated columns of the shared storage row are written every time so the row always
            // carries a complete set of values.
            _centralStorageEngine.topic = null;
            _centralStorageEngine.RtfText = null;
            _centralStorageEngine.UserID = 0;
            _centralStorageEngine.AssignedLanguage = languageChoise.languages.deutsch;
            _centralStorageEngine.useScriptDocsFromCourseDefinitionAsMailAttachement = false;
            // Incremented on every save, so each save of an unchanged configuration still bumps
            // the version.
            _centralStorageEngine.VersionsID++;

            _centralStorageEngine.Save();
        }

        public void Update(string name, bool isStartAnsicht, TeilnehmerArt participantKind, IEnumerable<TeilnehmerExportConfiguration> teilnehmerExportConfigurations, IEnumerable<AdressExportConfiguration> adressFelderConfigurations)
        {
            Name = name;
            IsStartAnsicht = isStartAnsicht;
            TeilnehmerArt = participantKind;
            TeilnehmerExportConfigurations = teilnehmerExportConfigurations.EnsureList();
            // ToDictionary throws on two entries with the same AdressArt; a null input yields an
            // empty map rather than null.
            AdressFelderConfigurations = adressFelderConfigurations?.ToDictionary(acf => acf.AdressArt, acf => acf.AdressDbFieldNames.EnsureList()) ?? new Dictionary<string, List<string>>();
        }

        public static class StorageKeys
        {
            /// <summary>
            /// Values are the property names themselves, for example "TeilnehmerArt", and act as
            /// the persisted blob keys.
            /// </summary>
            public const string TeilnehmerArt = nameof(TeilnehmerArt);
            public const string TeilnehmerExportConfigurations = nameof(TeilnehmerExportConfigurations);
            public const string AdressFelderConfigurations = nameof(AdressFelderConfigurations);

            public static readonly System.Collections.ObjectModel.ReadOnlyCollection<string> RegisteredFields
                = new System.Collections.ObjectModel.ReadOnlyCollection<string>(new List<string>
                    {
                        TeilnehmerArt,
                        TeilnehmerExportConfigurations,
                        AdressFelderConfigurations
                    }
                );
        }
    }
}
