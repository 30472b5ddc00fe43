using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using MITETOR;

namespace K3Daten.Data.ContactAddressSelection
{
    /// <summary>
    /// Teilnehmer-Spezifikation
    /// </summary>
    [Serializable]
	public class TeilnehmerExportConfiguration
	{

		/// <summary>
		/// Both lists are copied into read-only collections, so the configuration cannot change
		/// after construction.
		/// </summary>
		public TeilnehmerExportConfiguration(TeilnehmerArt teilnehmerArt, IEnumerable<string> adressArten, IEnumerable<string> kontaktArten)
		{
			this.TeilnehmerArt = teilnehmerArt;
			this.AdressArten = new ReadOnlyCollection<string>(adressArten.EnsureIList(true, false));
			this.KontaktArten = new ReadOnlyCollection<string>(kontaktArten.EnsureIList(true, false));
		}

		/// <summary>
		/// Der gewünschte Teilnehmertyp (Teilnehmer, Besteller, Referenz)
		/// </summary>
		public TeilnehmerArt TeilnehmerArt { get; }

		/// <summary>
		/// Eine <see cref="IReadOnlyCollection{T}"/> der Namen von Adressarten (Namen von Adress/AdressArt-Datensätzen bzw. die Standardnamen im <see cref="AdressKind"/>).
		/// </summary>
		public ReadOnlyCollection<string> AdressArten { get; }

		/// <summary>
		/// Eine <see cref="IReadOnlyCollection{T}"/> der Namen von Kontaktarten (Namen von Kontakt/KontaktArt-Datensätzen bzw. die Standardnamen im <see cref="CommunicationsKind"/>.
		/// </summary>
		public ReadOnlyCollection<string> KontaktArten { get; }

		/// <summary>
		/// True when at least one address kind or contact kind was given.
		/// </summary>
		public bool HasAnyCriteria => this.HasKontaktArten || this.HasAdressArten;

		public bool HasKontaktArten => this.KontaktArten.Count > 0;
		public bool HasAdressArten => this.AdressArten.Count > 0;
	}
}
