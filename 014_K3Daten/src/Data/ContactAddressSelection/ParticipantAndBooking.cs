/*
 * Pairs a required participant with an optional booking. Equality and the hash depend only on the
 * participant's TNID and the booking's id, so two instances that wrap the same records count as
 * one entry in sets and dictionaries.
 */
using System;

namespace K3Daten.Data.ContactAddressSelection
{

	/// <summary>
	/// Eine Kombination von Teilnehmer und Kurs-Buchung zur Exportierung und Anzeige im Marketing-Tool.
	/// </summary>
	public class ParticipantAndBooking:IEquatable<ParticipantAndBooking>
	{
		public readonly tblTeilnehmer Participant;
		public readonly tblTarifeTeilnehmer Booking;
		/// <summary>
		/// Computed once in the constructor, so TNID and the booking id must not change while the
		/// instance is used as a key.
		/// </summary>
		private readonly int _hashCode;

		public ParticipantAndBooking(tblTeilnehmer participant, tblTarifeTeilnehmer booking)
		{
			Participant = participant ?? throw new ArgumentNullException(nameof(participant));
			Booking= booking;
			// Example: TNID 5 with no booking gives 5*397 ^ 0 = 1985; adding booking id 7 gives
			// 1985 ^ 7 = 1990.
			_hashCode = (Participant.TNID*397)^ (Booking?.AutoIDNMTeilnehmerTarife??0);
		}

		public override string ToString()
		{
			return $"{Participant.DisplayName} ({Participant.TNID}) / {(Booking?.GuidIDFromCourse!=null?$"{Booking.GuidIDFromCourse.Kursname} ({Booking.AutoIDNMTeilnehmerTarife})":"{{Keine Kurs-Buchung}}}")}";
		}

		public bool Equals(ParticipantAndBooking other)
		{
			if (other == null)
				return false; //yes, possible, Equals(null) can be triggered
			if (ReferenceEquals(this, other))
				return true;
			// Two null bookings compare equal. A null booking against a non-null one does not.
			return Participant.TNID== other.Participant.TNID && Booking?.AutoIDNMTeilnehmerTarife==other.Booking?.AutoIDNMTeilnehmerTarife;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;//see above
			if (ReferenceEquals(this, obj))
				return true;
			if (obj.GetType() != this.GetType())
				return false;
			return Equals((ParticipantAndBooking)obj);
		}

		public override int GetHashCode()
		{
			return _hashCode;
		}

		public static bool operator ==(ParticipantAndBooking left, ParticipantAndBooking right)
		{
			// The static object.Equals handles null operands first, then calls the overridden
			// Equals.
			return Equals(left, right);
		}

		public static bool operator !=(ParticipantAndBooking left, ParticipantAndBooking right)
		{
			return !Equals(left, right);
		}
	}
}
