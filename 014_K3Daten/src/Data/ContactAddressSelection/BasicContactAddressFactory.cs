/*
 * Turns a list of participant–booking relations into rows of ExpandoObject for a grid and export.
 * CheckHasRecords filters the original records by the configured participant kinds and keeps the
 * result. GetCurrentlyFilteredParticipants reads that result and ClearFilterData resets it.
 * CreateExpandoDataSource builds a map from column name to getter out of the participant and
 * address configurations, then runs every getter on each record. It collects the expandos in
 * CreatedSourceField, with the matching XpandoWorkbenchItem at the same index in
 * OriginalFilteredWorkbenchItemsField. Derived classes can turn on a BindingList and a
 * property-change handler through the protected constructor, and can override the empty hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using MITETOR;
using K3Daten.Data.Comparer;

namespace K3Daten.Data.ContactAddressSelection
{
	public class BasicContactAddressFactory : IContactAddressFactory
	{
		#region Construction, Properties & Fields

		/// <summary>
		/// When set, each expando added to the source gets OnXpandoPropertyChanged attached, and
		/// ClearDataCaches detaches it again; only the protected constructor can set it.
		/// </summary>
		private readonly bool _addChangeListener;

		/// <summary>
		/// Chosen once in the constructor and afterwards only cleared and refilled, so every
		/// data-source build hands out this same list object.
		/// </summary>
		protected readonly IList<ExpandoObject> CreatedSourceField;
		protected readonly List<XpandoWorkbenchItem> OriginalFilteredWorkbenchItemsField;
		protected DevExpress.XtraGrid.Views.Grid.GridView LastKnownGridViewField;

		/// <summary>
		/// Null until CheckHasRecords runs and again after ClearFilterData; in that state
		/// GetCurrentlyFilteredParticipants returns null rather than an empty sequence.
		/// </summary>
		List<IParticipantBookingRelation> _filteredRecords;

		/// <summary>
		/// The public route uses a plain List and never attaches the change listener.
		/// </summary>
		public BasicContactAddressFactory(IReadOnlyList<IParticipantBookingRelation> originalContactSelectionRecords) : this(originalContactSelectionRecords, false)
		{
		}

		private BasicContactAddressFactory(IReadOnlyList<IParticipantBookingRelation> originalContactSelectionRecords, bool useBindingList)
		{
			// The BindingList lets rows be edited in place but not added or removed, and raises
			// ListChanged so a bound grid sees each edit.
			CreatedSourceField = useBindingList
			                     ? new BindingList<ExpandoObject>
			                       {
				                       AllowEdit = true,
				                       AllowRemove = false,
				                       AllowNew = false,
				                       RaiseListChangedEvents = true
			                       }
			                     : new List<ExpandoObject>();
			OriginalFilteredWorkbenchItemsField = new List<XpandoWorkbenchItem>();
			OriginalContactSelectionRecords = originalContactSelectionRecords;
		}

		protected BasicContactAddressFactory(IReadOnlyList<IParticipantBookingRelation> originalContactSelectionRecords, bool addChangeListener, bool useBindingList) : this(originalContactSelectionRecords, useBindingList)
		{
			_addChangeListener = addChangeListener;
		}

		public IReadOnlyList<IParticipantBookingRelation> OriginalContactSelectionRecords { get; }
		#endregion

		#region Operations

		public IEnumerable<tblTeilnehmer> GetCurrentlyFilteredParticipants()
		{
			// Flattens the participants of every kept record and drops repeats as judged by
			// TeilnehmerIdComparer.Instance; the query runs lazily when enumerated.
			return _filteredRecords?.SelectMany(fr => fr?.GetParticipants()).Distinct(TeilnehmerIdComparer.Instance);
		}

		/// <summary>
		/// Empty hook for derived classes.
		/// </summary>
		public virtual void AskUserForAdditionalMailingOptionsBeforeQuit()
		{
		}

		public void ClearFilterData()
		{
			_filteredRecords?.Clear();
			_filteredRecords = null;
		}

		public virtual IReadOnlyList<ExpandoObject> CreateExpandoDataSource(IReadOnlyList<IParticipantBookingRelation> filteredRecords, IEnumerable<TeilnehmerExportConfiguration> teilnehmerExportConfigurations, IEnumerable<AdressExportConfiguration> adressExportConfigurations)
		{
			var fieldNamesAndGetters = CreateFieldNamesAndGetters(teilnehmerExportConfigurations, adressExportConfigurations);

			// Each record is wrapped in an XpandoWorkbenchItem through SelectNotNull, and every
			// column getter is then applied to that wrapper.
			return AssignValuesAndCreateXpandoCollection(fieldNamesAndGetters, filteredRecords.SelectNotNull(pbr => new XpandoWorkbenchItem(pbr)));
		}

		public bool CheckHasRecords(IEnumerable<TeilnehmerExportConfiguration> teilnehmerExportConfigurations, out IReadOnlyList<IParticipantBookingRelation> filteredRecords)
		{
			var txCfgs = teilnehmerExportConfigurations.EnsureIList(true);
			// ORs the kinds of all configurations into one flag value, e.g. kinds mapping to
			// Teilnehmer and Besteller give Teilnehmer | Besteller; with no configurations it
			// stays default(BookingIdKinds).
			var filterKind = txCfgs.Aggregate(default(BookingIdKinds), (cur, xcfg) => cur | xcfg.TeilnehmerArt.ToBookingIdKinds());
			var idCompare = ParticipantBookingRelationIdComparer.GetComparer(filterKind);
			// A record stays if it has a participant of any configured kind (compound kinds never
			// match, since allowCompoundKinds is false); duplicates are then removed with the
			// comparer for the combined kinds, and ToList fixes the result as a snapshot.
			_filteredRecords = OriginalContactSelectionRecords.Where(pbr => txCfgs.Any(xc => pbr.HasParticipantOfKind(xc.TeilnehmerArt, false))).Distinct(idCompare).ToList();
			filteredRecords = _filteredRecords.EnsureIReadOnlyList();
			return filteredRecords.Any();
		}

		public virtual void PrepareDataGridView(DevExpress.XtraGrid.Views.Grid.GridView gridView)
		{
			LastKnownGridViewField = gridView;
			// Every grid column is made read-only, whatever the data source allows.
			foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView.Columns)
			{
				column.OptionsColumn.AllowEdit = false;
			}
		}

		public bool HasErrors { get; }
		#endregion

		#region Implementation

		private IReadOnlyList<ExpandoObject> AssignValuesAndCreateXpandoCollection(IDictionary<string, Func<XpandoWorkbenchItem, object>> fieldNamesAndGetters, IEnumerable<XpandoWorkbenchItem> rawDataSource)
		{
			// Clearing first stops rows from piling up over repeated builds and detaches handlers
			// from the previous expandos.
			ClearDataCaches();

			foreach (var workbenchItem in rawDataSource)
			{
				foreach (var fnAndGetter in fieldNamesAndGetters.Keys)
				{
					var getter = fieldNamesAndGetters[fnAndGetter];
					// Each getter is evaluated on the item and its value is stored under the
					// column name.
					var value = getter(workbenchItem);
					workbenchItem.SetXpandoValue(fnAndGetter, value);
				}
				// Added just before its expando, so both caches keep the same index for the same
				// record.
				OriginalFilteredWorkbenchItemsField.Add(workbenchItem);
				var currentExpando = workbenchItem.GetXpando(true);

				if (_addChangeListener)
				{
					// ExpandoObject implements INotifyPropertyChanged explicitly, so the event is
					// reached through an interface-typed variable.
					INotifyPropertyChanged npc = currentExpando;
					npc.PropertyChanged += OnXpandoPropertyChanged;
				}
				CreatedSourceField.Add(currentExpando);
			}
			// The cast holds for both choices, since List<T> and BindingList<T> implement
			// IReadOnlyList<T>; callers get the live list that the next build clears.
			return (IReadOnlyList<ExpandoObject>) CreatedSourceField;
		}

		protected virtual void OnXpandoPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		protected virtual void ClearDataCaches()
		{
			// Handlers are removed before Clear so that discarded expandos no longer point back
			// into this factory.
			if (CreatedSourceField?.Any() == true)
			{
				if (_addChangeListener)
				{
					foreach (INotifyPropertyChanged npc in CreatedSourceField)
					{
						npc.PropertyChanged -= OnXpandoPropertyChanged;
					}
				}
				CreatedSourceField.Clear();
			}
			OriginalFilteredWorkbenchItemsField.Clear();
		}

		protected virtual IDictionary<string, Func<XpandoWorkbenchItem, object>> CreateFieldNamesAndGetters(IEnumerable<TeilnehmerExportConfiguration> teilnehmerConfigs, IEnumerable<AdressExportConfiguration> adressConfigs)
		{
			var tnCfgs = teilnehmerConfigs.EnsureIList(true);
			var adrCfgs = adressConfigs.EnsureIList(true);

			// Ordinal keys make column names case-sensitive, and Dictionary.Add throws on a
			// repeated name, e.g. two configurations with the same TeilnehmerArt.
			var fieldsAndGettersMapping = new Dictionary<string, Func<XpandoWorkbenchItem, object>>(400, StringComparer.Ordinal);

			CreatePersonCoreFieldsAndGetters(fieldsAndGettersMapping, tnCfgs);
			CreateContactKindFieldsAndGetters(fieldsAndGettersMapping, tnCfgs);
			CreateAddressDetailFieldsAndGetters(fieldsAndGettersMapping, adrCfgs, tnCfgs);
			return fieldsAndGettersMapping;
		}

		private void CreateAddressDetailFieldsAndGetters(Dictionary<string, Func<XpandoWorkbenchItem, object>> fieldsAndGettersMapping, IList<AdressExportConfiguration> adrCfgs, IList<TeilnehmerExportConfiguration> tnCfgs)
		{
			var adressArtKuerzelMap = new Dictionary<string, string>
			                          {
				                          {"Hauptadresse", "HA"}, {"Büroadresse", "BA"}
			                          };
			var kuerzelMap = new HashSet<string>(adressArtKuerzelMap.Values);

			// Known kinds map directly; for an unknown kind such as "Privatadresse" it tries "Pr",
			// then "Pri" if "Pr" is taken; a two-letter kind "Xy" yields "Xy1", "Xy2" and so on.
			// Each result is stored in both maps, so a kind keeps its short form and no two kinds
			// share one.
			string kuerzelFrom(string adressArt)
			{
				string retVal;
				if (!adressArtKuerzelMap.TryGetValue(adressArt, out retVal))
				{
					int i = 1;
					int j = 0;

					// nimm den guten alten Trick: verwende die ersten beiden Zeichen und
					// fange beim dritten mit dem Iterieren an; falls die Kuerzel auf diesem
					// Wege ausgehen, ergaenze nach der Kuerzel Strategie weiter
					do
					{
						if (++i < adressArt.Length)
						{
							retVal = adressArt.Substring(0, i);
						}
						else
						{
							retVal = $"{adressArt.Substring(0, 2)}{++j}";
						}
					} while (kuerzelMap.Contains(retVal));

					adressArtKuerzelMap.Add(adressArt, retVal);
					kuerzelMap.Add(retVal);
				}
				return retVal;
			}

			// Configurations are taken in numeric TeilnehmerArt order, and short forms are handed
			// out in that encounter order, so a generated short form depends on the kinds met
			// before it.
			foreach (var cfg in tnCfgs.OrderBy(tcfg => (int) tcfg.TeilnehmerArt))
			{
				var participantKind = cfg.TeilnehmerArt;
				var kurzBezeichnung = participantKind.GetAbbreviation();

				foreach (var adressArt in cfg.AdressArten)
				{
					var adressCfg = adrCfgs.FirstOrDefault(acfg => acfg.AdressArt == adressArt);
					// An address kind with no configuration or no DB field names adds no columns
					// and reserves no short form.
					if ((adressCfg?.AdressDbFieldNames?.Count ?? 0) <= 0)
					{
						continue;
					}

					var artKuerzel = kuerzelFrom(adressArt);

					foreach (var adressDbFieldName in adressCfg.AdressDbFieldNames)
					{
						// For abbreviation X, kind "Hauptadresse" and field Strasse the column is
						// "XA_HA_Strasse".
						fieldsAndGettersMapping.Add($"{kurzBezeichnung}A_{artKuerzel}_{adressDbFieldName}", xwi => xwi.GetAdressFeldValue(participantKind, adressDbFieldName, adressArt));
					}
				}
			}
		}

		protected virtual void CreatePersonCoreFieldsAndGetters(Dictionary<string, Func<XpandoWorkbenchItem, object>> fieldsAndGettersMapping, IList<TeilnehmerExportConfiguration> tnCfgs)
		{
			foreach (var tnCfg in tnCfgs)
			{
				var participantKind = tnCfg.TeilnehmerArt;
				var kurzBezeichnung = participantKind.GetAbbreviation();
				// Kinds other than the three handled below add no columns.
				switch (participantKind)
				{
					case TeilnehmerArt.Teilnehmer:
						// Teilnehmer: alle Felder
						fieldsAndGettersMapping.Add($"{kurzBezeichnung}N_Anrede", xwi => xwi.GetParticipant(participantKind)?.Anrede);
						fieldsAndGettersMapping.Add($"{kurzBezeichnung}N_Name", xwi => xwi.GetParticipant(participantKind)?.DisplayNameFullTitels);
						fieldsAndGettersMapping.Add($"{kurzBezeichnung}N_Titel", xwi => xwi.GetParticipant(participantKind)?.Titels);
						fieldsAndGettersMapping.Add($"{kurzBezeichnung}N_NachTitel", xwi => xwi.GetParticipant(participantKind)?.TitelsBehindTheName);
						fieldsAndGettersMapping.Add($"{kurzBezeichnung}N_BriefAnrede", xwi => xwi.GetParticipant(participantKind)?.BriefAnrede);
						break;

					// Besteller and Referenz share the three columns without the title fields.
					case TeilnehmerArt.Besteller:
					case TeilnehmerArt.Referenz:
						// alle bis auf Titel
						fieldsAndGettersMapping.Add($"{kurzBezeichnung}N_Anrede", xwi => xwi.GetParticipant(participantKind)?.Anrede);
						fieldsAndGettersMapping.Add($"{kurzBezeichnung}N_Name", xwi => xwi.GetParticipant(participantKind)?.DisplayNameFullTitels);
						fieldsAndGettersMapping.Add($"{kurzBezeichnung}N_BriefAnrede", xwi => xwi.GetParticipant(participantKind)?.BriefAnrede);
						break;
				}
			}
		}

		protected virtual void CreateContactKindFieldsAndGetters(Dictionary<string, Func<XpandoWorkbenchItem, object>> fieldsAndGettersMapping, IEnumerable<TeilnehmerExportConfiguration> teilnehmerConfigs)
		{
			// Column names take the form "{abbreviation}K_{kontaktArt}", one per contact kind of
			// each configuration.
			foreach (var cfg in teilnehmerConfigs.OrderBy(tcf => tcf.TeilnehmerArt))
			{
				var participantKind = cfg.TeilnehmerArt;
				var kurzBezeichnung = participantKind.GetAbbreviation();

				foreach (var kontaktArt in cfg.KontaktArten)
				{
					fieldsAndGettersMapping.Add($"{kurzBezeichnung}K_{kontaktArt}", xwi => xwi.GetParticipant(cfg.TeilnehmerArt)?.GetKontaktMethodeValue(kontaktArt));
				}
			}
		}

		public virtual bool TryGetCloseWarning(out string warning)
		{
			// The base version always returns false with a null warning; overrides supply the
			// text.
			var message = (string) null;
			warning = message;
			return message != null;
		}
		#endregion
	}
}
