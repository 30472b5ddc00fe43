/*
 * Wraps a booking relation and fixes on one participant kind. The participant of that kind is
 * looked up once in the constructor, so each instance carries both the relation and the resolved
 * person.
 */
using MITETOR.Common;
using K3Daten;
using K3Daten.Data.ContactAddressSelection;
using System;

namespace MITETOR.MarketingTool
{
    /// <summary>
    /// A special <see cref="ContactAddressSelectionRecord"/> which is configured for targeting a special <see cref="TeilnehmerArt"/>
    /// </summary>
    internal class FocusedContactAddressSelectionRecord : ContactAddressSelectionRecord
    {
        public FocusedContactAddressSelectionRecord(IParticipantBookingRelation bookingRelation, TeilnehmerArt focusedParticipantKind) : base(bookingRelation)
        {
            FocusedParticipantKind = focusedParticipantKind;
            InnerItem = bookingRelation ?? throw new ArgumentNullException(nameof(bookingRelation));
            // Throws ArgumentException when the relation has no participant of the requested kind,
            // so FocusedParticipant is never null on a built instance.
            FocusedParticipant = bookingRelation.GetParticipantOfKind(focusedParticipantKind) ?? throw new ArgumentException("Der Buchnungs-Datensatz muss eine Personen-Relation vom Typ '" + focusedParticipantKind.GetDisplayName() + "' unterstützen", nameof(focusedParticipantKind));
        }

        public TeilnehmerArt FocusedParticipantKind { get; }

        public tblTeilnehmer FocusedParticipant { get; }

        public IParticipantBookingRelation InnerItem { get; }
    }
}
