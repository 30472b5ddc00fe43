/*
 * Holds the participant, invoice recipient and reference person of one booking, plus the booking
 * row itself, and answers role-based lookups on them. The id sets for eight role combinations are
 * built once in the constructor from the TNIDs and the booking id, so GetIdSet only picks a
 * prebuilt instance. A missing role stays null: getters return null, id lookups return 0 and the
 * Has checks return false.
 */
using System;
using System.Collections.Generic;
using K3.Common;

namespace K3Daten.Data.ContactAddressSelection
{
	public class ContactAddressSelectionRecord : IParticipantBookingRelation
	{
		#region Construction, Properties & Fields

		protected readonly tblTeilnehmer ParticipantField;
		protected readonly tblTeilnehmer InvoiceRecipientField;
		protected readonly tblTeilnehmer ReferenceParticipantField;
		protected readonly tblTarifeTeilnehmer BookingRecordField;
		private readonly IdSet1 _tnIdSet;
		private readonly IdSet1 _reIdSet;
		private readonly IdSet1 _rfIdSet;
		private readonly IdSet1 _bkIdSet;
		private readonly IdSet2 _tnReIdSet;
		private readonly IdSet2 _tnRfIdSet;
		private readonly IdSet3 _ptsIdSet;
		private readonly IdSet4 _allIdSet;

		/// <summary>
		/// Copies the roles from another relation; a null argument gives a record whose roles and
		/// booking are all null.
		/// </summary>
		public ContactAddressSelectionRecord(IParticipantBookingRelation marketingSearchRecord) : this(false, marketingSearchRecord?.GetParticipant(), marketingSearchRecord?.GetInvoiceRecipient(), marketingSearchRecord?.GetReferenceParticipant(), marketingSearchRecord?.GetBookingRecord())
		{
		}

		public ContactAddressSelectionRecord(tblTeilnehmer participant, tblTeilnehmer invoiceRecipient, tblTeilnehmer referenceParticipant) : this(false, participant, invoiceRecipient, referenceParticipant, null)
		{
		}

		protected ContactAddressSelectionRecord(bool throwOnParticipantNull, tblTeilnehmer participant, tblTeilnehmer invoiceRecipient, tblTeilnehmer referenceParticipant, tblTarifeTeilnehmer bookingRecord)
		{
			// Without throwOnParticipantNull and with no reference person, the participant and the
			// invoice recipient are kept in their roles and the reference person stays null.
			if (!throwOnParticipantNull && referenceParticipant == null)
			{
				if (referenceParticipant == null)
				{
					ParticipantField = participant;
					InvoiceRecipientField = invoiceRecipient;
				}
			}
			else
			{
				if (throwOnParticipantNull && participant == null) throw new ArgumentNullException(nameof(participant));

				ParticipantField = participant;
				InvoiceRecipientField = invoiceRecipient;
				ReferenceParticipantField = referenceParticipant;
			}
			BookingRecordField = bookingRecord;

			// Built from the fields after they are assigned, so a missing role contributes a null
			// id to every set that includes it.
			_tnIdSet = new IdSet1(ParticipantField?.TNID);
			_reIdSet = new IdSet1(InvoiceRecipientField?.TNID);
			_rfIdSet = new IdSet1(ReferenceParticipantField?.TNID);
			_bkIdSet = new IdSet1(BookingRecordField?.AutoIDNMTeilnehmerTarife);
			_tnReIdSet = new IdSet2(ParticipantField?.TNID, InvoiceRecipientField?.TNID);
			_tnRfIdSet = new IdSet2(ParticipantField?.TNID, ReferenceParticipantField?.TNID);
			_ptsIdSet = new IdSet3(ParticipantField?.TNID, InvoiceRecipientField?.TNID, ReferenceParticipantField?.TNID);
			_allIdSet = new IdSet4(ParticipantField?.TNID, InvoiceRecipientField?.TNID, ReferenceParticipantField?.TNID, BookingRecordField?.AutoIDNMTeilnehmerTarife);
		}
		#endregion

		#region Operations

		public tblTeilnehmer GetParticipant()
		{
			return ParticipantField;
		}

		public tblTeilnehmer GetInvoiceRecipient()
		{
			return InvoiceRecipientField;
		}

		public tblTeilnehmer GetReferenceParticipant()
		{
			return ReferenceParticipantField;
		}

		public tblTeilnehmer GetParticipantOfKind(TeilnehmerArt participantKind)
		{
			switch (participantKind)
			{
				case TeilnehmerArt.Teilnehmer:
					return ParticipantField;

				case TeilnehmerArt.Besteller:
					return InvoiceRecipientField;

				case TeilnehmerArt.Referenz:
					return ReferenceParticipantField;

				default:
					return null;
			}
		}

		public IEnumerable<tblTeilnehmer> GetParticipants()
		{
			// Yields lazily in the fixed order participant, invoice recipient, reference person,
			// skipping nulls; one person filling two roles is yielded twice.
			if (ParticipantField != null)
				yield return ParticipantField;
			if (InvoiceRecipientField != null)
				yield return InvoiceRecipientField;
			if (ReferenceParticipantField != null)
				yield return ReferenceParticipantField;
		}

		public int GetParticipantIdOfKind(TeilnehmerArt participantKind)
		{
			switch (participantKind)
			{
				case TeilnehmerArt.Teilnehmer:
					// 0 stands for both a missing role and an unhandled kind.
					return ParticipantField?.TNID ?? 0;

				case TeilnehmerArt.Besteller:
					return InvoiceRecipientField?.TNID ?? 0;

				case TeilnehmerArt.Referenz:
					return ReferenceParticipantField?.TNID ?? 0;

				default:
					return 0;
			}
		}

		public bool TryGetParticipantIdOfKind(TeilnehmerArt participantKind, out int participantId)
		{
			participantId = GetParticipantIdOfKind(participantKind);
			// Only a positive id counts as found, so a TNID of 0 or below reads as absent.
			return participantId > 0;
		}

		public IIdSet GetIdSet(BookingIdKinds bookingIdKinds)
		{
			// Only the exact combinations listed are served; others, e.g. Besteller | Referenz,
			// return null.
			switch (bookingIdKinds)
			{
				case BookingIdKinds.Teilnehmer:
					return _tnIdSet;

				case BookingIdKinds.Besteller:
					return _reIdSet;

				case BookingIdKinds.Referenz:
					return _rfIdSet;

				case BookingIdKinds.Booking:
					return _bkIdSet;

				case BookingIdKinds.Teilnehmer | BookingIdKinds.Besteller:
					return _tnReIdSet;

				case BookingIdKinds.Teilnehmer | BookingIdKinds.Referenz:
					return _tnRfIdSet;

				case BookingIdKinds.Teilnehmer | BookingIdKinds.Besteller | BookingIdKinds.Referenz:
					return _ptsIdSet;

				case BookingIdKinds.Teilnehmer | BookingIdKinds.Besteller | BookingIdKinds.Referenz | BookingIdKinds.Booking:
					return _allIdSet;

				default:
					return null;
			}
		}

		public tblTarifeTeilnehmer GetBookingRecord()
		{
			return BookingRecordField;
		}

		public tblKursTimelineMainEntry GetCourse()
		{
			// The course comes through the booking, so it is null when either of them is missing.
			return BookingRecordField?.GuidIDFromCourse;
		}

		public bool HasParticipantOfKind(TeilnehmerArt participantKind, bool allowCompoundKinds)
		{
			switch (participantKind)
			{
				case TeilnehmerArt.Teilnehmer:
					return ParticipantField != null;

				case TeilnehmerArt.Besteller:
					return InvoiceRecipientField != null;

				case TeilnehmerArt.Referenz:
					return ReferenceParticipantField != null;

				// Compound kinds match only when allowCompoundKinds is true, and then either of
				// the two roles being present is enough.
				case TeilnehmerArt.TeilnehmerAndBesteller:
					return allowCompoundKinds && (ParticipantField != null || InvoiceRecipientField != null);

				case TeilnehmerArt.TeilnehmerAndReferenz:
					return allowCompoundKinds && (ParticipantField != null || ReferenceParticipantField != null);

				default:
					return false;
			}
		}

		public bool HasParticipant()
		{
			return ParticipantField != null;
		}

		public bool HasInvoiceRecipient()
		{
			return InvoiceRecipientField != null;
		}

		public bool HasReferenceParticipant()
		{
			return ReferenceParticipantField != null;
		}

		public bool HasBookingRecord()
		{
			return BookingRecordField != null;
		}

		public bool HasCourse()
		{
			return BookingRecordField?.GuidIDFromCourse != null;
		}
		#endregion
	}
}
