/*
 * Bundles one person, the role they were chosen for, the email address to use and the mailing
 * receivers leading to them. The constructor validates this input, and the hash code uses only the
 * person's TNID and the role.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace K3Daten.Data.ContactAddressSelection
{
	public class ComplexMailingRelations
	{
		private readonly int _hashCode;

		public ComplexMailingRelations(tblTeilnehmer participantToMailTo, TeilnehmerArt participantKind, string emailAddress, IEnumerable<mailingReceiversWithCourseData> mailingReceivers)
		{
			if (emailAddress == null) throw new ArgumentNullException(nameof(emailAddress));

			// Null, empty and null-containing receiver lists all throw ArgumentNullException.
			if ((mailingReceivers?.Any() != true) || mailingReceivers.Any(m => m == null)) throw new ArgumentNullException(nameof(mailingReceivers));

			if (participantToMailTo == null) throw new ArgumentNullException(nameof(participantToMailTo));

			ParticipantToMailTo = participantToMailTo;
			ParticipantToMailTo = participantToMailTo;
			ParticipantKind = participantKind;
			MailingReceivers = mailingReceivers;
			EmailAddress = emailAddress ?? String.Empty;
			// For TNID 10 and a kind whose value is 2: 10 * 397 = 3970, and 3970 ^ 2 = 3968; large
			// TNIDs wrap around in unchecked arithmetic.
			_hashCode = (participantToMailTo.TNID * 397) ^ (int) participantKind;
		}

		/// <summary>
		/// A single receiver is wrapped in a one-element array, so a null receiver fails the same
		/// null-entry check.
		/// </summary>
		public ComplexMailingRelations(tblTeilnehmer participantToMailTo, TeilnehmerArt participantKind, string emailAddress, mailingReceiversWithCourseData mailingReceiver) : this(participantToMailTo, participantKind, emailAddress, new[]
		                                                                                                                                                                                                                   {
			                                                                                                                                                                                                                   mailingReceiver
		                                                                                                                                                                                                                   })
		{
		}

		public tblTeilnehmer ParticipantToMailTo { get; }

		public TeilnehmerArt ParticipantKind { get; }

		public IEnumerable<mailingReceiversWithCourseData> MailingReceivers { get; }

		public string EmailAddress { get; }

		public override int GetHashCode()
		{
			return _hashCode;
		}
	}
}
