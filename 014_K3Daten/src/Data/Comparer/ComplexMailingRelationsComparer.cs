/*
 * Orders and matches mail relations by the TNID of the participant to mail to, then by participant
 * kind. Callers reach it only through the shared Instance.
 */
using System.Collections.Generic;
using K3.Common;
using K3Daten.Data.ContactAddressSelection;

namespace K3Daten.Data.Comparer
{
    public class ComplexMailingRelationsComparer : ICombinedComparer<ComplexMailingRelations>
    {
        public static ComplexMailingRelationsComparer Instance { get; } = new ComplexMailingRelationsComparer();

        private ComplexMailingRelationsComparer() { }

        //  is primary on association, then sorts after the kind of participant
        public int Compare(ComplexMailingRelations x, ComplexMailingRelations y)
        {
            // A null relation counts as TNID 0. The sign of the difference sets the order, so TNID
            // 5 against 3 yields 2 and x sorts after y.
            var compareTn = (x?.ParticipantToMailTo.TNID ?? 0) - (y?.ParticipantToMailTo.TNID ?? 0);
            if (compareTn != 0)
                return compareTn;

            // This is reached only when the TNIDs are equal. A null relation counts as
            // TeilnehmerOrFirma, and the two enum values are subtracted.
            return (x?.ParticipantKind ?? TeilnehmerArt.TeilnehmerOrFirma) - (y?.ParticipantKind ?? TeilnehmerArt.TeilnehmerOrFirma);
        }

        // is true pure on association
        public bool Equals(ComplexMailingRelations x, ComplexMailingRelations y)
        {
            var compareTn = (x?.ParticipantToMailTo.TNID ?? 0) - (y?.ParticipantToMailTo.TNID ?? 0);
            if (compareTn != 0)
                return false;

            return (x?.ParticipantKind ?? TeilnehmerArt.TeilnehmerOrFirma) == (y?.ParticipantKind ?? TeilnehmerArt.TeilnehmerOrFirma);
        }

        public int GetHashCode(ComplexMailingRelations obj)
        {
            return obj?.GetHashCode() ?? 0;
        }
    }
}
