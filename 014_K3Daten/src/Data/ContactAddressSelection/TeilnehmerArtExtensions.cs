using System;

using DevExpress.Xpo;

using MITETOR;

namespace K3Daten.Data.ContactAddressSelection
{
	/// <summary>
	/// Hilfsmethoden zum <see cref="TeilnehmerArt"/>-Enum
	/// </summary>
	public static class TeilnehmerArtExtensions
	{
		/// <summary>
		/// Gibt den Anzeigenamen zum <see cref="TeilnehmerArt"/> zurück.
		/// </summary>
		public static string GetDisplayName(this TeilnehmerArt teilnehmerArt)
		{
			// Falls back to the enum name when no DisplayNameAttribute is set on the member.
			return teilnehmerArt.GetEnumMemberAttribute<TeilnehmerArt, DisplayNameAttribute>()?.DisplayName ?? teilnehmerArt.ToString("G");
		}

		/// <summary>
		/// Gibt das Kürzel, ggf. zweistellig, zum <see cref="TeilnehmerArt"/> zurück.
		/// </summary>
		public static string GetAbbreviation(this TeilnehmerArt participantKind, byte length = 1)
		{
			// Any length other than 1 or 2, including 0, gives the three-letter form.
			switch (length)
			{
				// Combined or other values, such as None, throw in every length branch; only
				// single kinds are accepted.
				case 1:
					switch (participantKind)
					{
						case TeilnehmerArt.Referenz:
							return "F";
						case TeilnehmerArt.Besteller:
							return "R";
						case TeilnehmerArt.Teilnehmer:
							return "T";
						default:
							throw new ArgumentOutOfRangeException(nameof(TeilnehmerArt),participantKind,"Nur Teilnehmer, Besteller und Referenz werden unterstützt.");
					}
				case 2:
					switch (participantKind)
					{
						case TeilnehmerArt.Referenz:
							return "RF";
						case TeilnehmerArt.Besteller:
							return "RE";
						case TeilnehmerArt.Teilnehmer:
							return "TN";
						default:
							throw new ArgumentOutOfRangeException(nameof(TeilnehmerArt), participantKind, "Nur Teilnehmer, Besteller und Referenz werden unterstützt.");
					}
				default:
					switch (participantKind)
					{
						case TeilnehmerArt.Referenz:
							return "REF";
						case TeilnehmerArt.Besteller:
							return "REC";
						case TeilnehmerArt.Teilnehmer:
							return "TLN";
						default:
							throw new ArgumentOutOfRangeException(nameof(TeilnehmerArt), participantKind, "Nur Teilnehmer, Besteller und Referenz werden unterstützt.");
					}
			}
		}

		/// <summary>
		/// Prüft, ob im <see cref="TeilnehmerArt"/> die Flagge "Teilnehmer" gesetzt ist.
		/// </summary>
		public static bool SupportsTeilnehmer(this TeilnehmerArt participantKind)
		{
			return participantKind.Supports(TeilnehmerArt.Teilnehmer);
		}

		/// <summary>
		/// Prüft, ob im <see cref="TeilnehmerArt"/> die Flagge "Besteller" gesetzt ist.
		/// </summary>
		public static bool SupportsBesteller(this TeilnehmerArt participantKind)
		{
			return participantKind.Supports(TeilnehmerArt.Besteller);
		}

		/// <summary>
		/// Prüft, ob im <see cref="TeilnehmerArt"/> die Flagge "Referenz" gesetzt ist.
		/// </summary>
		public static bool SupportsReferenz(this TeilnehmerArt participantKind)
		{
			return participantKind.Supports(TeilnehmerArt.Referenz);
		}

		/// <summary>
		/// Prüft, ob im ersten <see cref="TeilnehmerArt"/> das zweite <see cref="TeilnehmerArt"/>-Flag gesetzt ist.
		/// </summary>
		public static bool Supports(this TeilnehmerArt participantKind, TeilnehmerArt participantKindToBeSupported)
		{
			// None is never supported, since its zero value would otherwise match every flag test.
			if (participantKind == TeilnehmerArt.None|| participantKindToBeSupported == TeilnehmerArt.None)
			{
				return false;
			}
			// True only when all bits of the second value are set, so a combined kind needs each
			// of its flags.
			return (participantKindToBeSupported & participantKind) == participantKindToBeSupported;
		}

		/// <summary>
		/// Konvertiert eine <see cref="TeilnehmerArt"/> in das stellvertretende <see cref="BookingIdKinds"/>-Flag.
		/// </summary>
		public static BookingIdKinds ToBookingIdKinds(this TeilnehmerArt participantKind)
		{
			// The single kinds are cast numerically, which requires equal values in both enums;
			// combinations not listed map to None.
			switch (participantKind)
			{
				case TeilnehmerArt.Teilnehmer:
				case TeilnehmerArt.Besteller:
				case TeilnehmerArt.Referenz:
					return (BookingIdKinds) participantKind;
				case TeilnehmerArt.TeilnehmerAndBesteller:
					return BookingIdKinds.TeilnehmerAndBesteller;
				case TeilnehmerArt.TeilnehmerAndReferenz:
					return BookingIdKinds.TeilnehmerAndReferenz;
			}
			return BookingIdKinds.None;
		}
	}
}
