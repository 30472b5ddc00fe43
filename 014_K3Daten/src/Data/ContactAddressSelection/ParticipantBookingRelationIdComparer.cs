using System.Collections.Generic;
using System.Linq;

namespace K3Daten.Data.ContactAddressSelection
{

	/// <summary>
	/// Ermöglicht einen Vergleich von <see cref="IParticipantBookingRelation"/>-Instanzen nach deren tatsächlichen Teilnehmer und/oder Kurs-Buchung-Beziehung(en). Die konkreten Instanzen bleiben dabei außen vor.
	/// </summary>
	public sealed class ParticipantBookingRelationIdComparer: IEqualityComparer<IParticipantBookingRelation>
	{

		/// <summary>
		/// Allgemeiner Zugang zu den spezialisierten Varianten der <see cref="ParticipantBookingRelationIdComparer"/>
		/// </summary>
		public static ParticipantBookingRelationIdComparer GetComparer(BookingIdKinds bookingIdKinds)
		{
			// Returns null for any BookingIdKinds combination not listed in SupportedKindsField.
			return ComparerMapField.ContainsKey(bookingIdKinds)
					   ?
						 ComparerMapField[bookingIdKinds]
					   : null;
		}

		/// <summary>
		/// Vergleich nur nach Teilnehmer-ID
		/// </summary>
		public static ParticipantBookingRelationIdComparer Participant { get; }

		/// <summary>
		/// Vergleich nur nach Besteller-ID
		/// </summary>
		public static ParticipantBookingRelationIdComparer InvoiceRecipient { get; }

		/// <summary>
		/// Vergleich nur nach Referenz-ID
		/// </summary>
		public static ParticipantBookingRelationIdComparer Reference { get; }

		/// <summary>
		/// Vergleich nur nach Kurs-Buchung-ID
		/// </summary>
		public static ParticipantBookingRelationIdComparer Booking { get; }

		/// <summary>
		/// Vergleich nach Teilnehmer- und Besteller-ID
		/// </summary>
		public static ParticipantBookingRelationIdComparer ParticipantAndInvoiceRecipient { get; }

		/// <summary>
		/// Vergleich nach Teilnehmer- und Referenz-ID.
		/// </summary>
		public static ParticipantBookingRelationIdComparer ParticipantAndReference { get; }

		/// <summary>
		/// Vergleich nach Teilnehmer-, Besteller- und Referenz-ID
		/// </summary>
		public static ParticipantBookingRelationIdComparer AllParticipants { get; }

		/// <summary>
		/// Vergleich nach allen <see cref="BookingIdKinds"/>
		/// </summary>
		public static ParticipantBookingRelationIdComparer All { get; }

		#region Dicts

		private static readonly Dictionary<BookingIdKinds, ParticipantBookingRelationIdComparer> ComparerMapField;

		private static readonly BookingIdKinds[] SupportedKindsField;

		#endregion

		static ParticipantBookingRelationIdComparer()
		{
			// Only these kinds get a comparer; adding a kind here also makes it reachable through
			// GetComparer.
			SupportedKindsField = new[]{BookingIdKinds.Teilnehmer, BookingIdKinds.Besteller, BookingIdKinds.Referenz, BookingIdKinds.Booking, BookingIdKinds.TeilnehmerAndBesteller, BookingIdKinds.TeilnehmerAndReferenz, BookingIdKinds.AllParticipants, BookingIdKinds.All };
			//Prio: Vermindert das Risiko dass versehentlich mehr als benötigt in der IdSet geladen wird.
			ComparerMapField = SupportedKindsField.ToDictionary(sbk => sbk, sbk => new ParticipantBookingRelationIdComparer(sbk));
			Participant = GetComparer(BookingIdKinds.Teilnehmer);
			InvoiceRecipient = GetComparer(BookingIdKinds.Besteller);
			Reference = GetComparer(BookingIdKinds.Referenz);
			Booking = GetComparer(BookingIdKinds.Booking);
			ParticipantAndInvoiceRecipient = GetComparer(BookingIdKinds.TeilnehmerAndBesteller);
			ParticipantAndReference = GetComparer(BookingIdKinds.TeilnehmerAndReferenz);
			AllParticipants = GetComparer(BookingIdKinds.AllParticipants);
			All = GetComparer(BookingIdKinds.All);
		}


		private readonly BookingIdKinds _bookingIdKinds;

		private ParticipantBookingRelationIdComparer(BookingIdKinds bookingIdKinds)
		{
			_bookingIdKinds = bookingIdKinds;
		}
		/// <summary>
		/// Equality is decided by the id sets of the chosen kinds, not by the instances; two nulls
		/// are equal.
		/// </summary>
		public bool Equals(IParticipantBookingRelation x, IParticipantBookingRelation y)
		{
			return Equals(x?.GetIdSet(_bookingIdKinds), y?.GetIdSet(_bookingIdKinds));
		}

		/// <summary>
		/// A null relation or a null id set hashes to 0, matching Equals treating nulls as equal.
		/// </summary>
		public int GetHashCode(IParticipantBookingRelation obj)
		{
			return obj?.GetIdSet(_bookingIdKinds)?.GetHashCode() ?? 0;
		}
	}
}
