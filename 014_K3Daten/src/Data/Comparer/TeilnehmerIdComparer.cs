/*
 * Compares, matches and hashes participant rows only by TNID, through one shared Instance.
 */
using K3.Common;

namespace K3Daten.Data.Comparer
{
    public class TeilnehmerIdComparer : ICombinedComparer<tblTeilnehmer>
    {
        public static TeilnehmerIdComparer Instance { get; } = new TeilnehmerIdComparer();

        private TeilnehmerIdComparer(){}

        public int Compare(tblTeilnehmer x, tblTeilnehmer y)
        { return (x?.TNID ?? 0) - (y?.TNID ?? 0); }

        public bool Equals(tblTeilnehmer x, tblTeilnehmer y)
        { return (x?.TNID ?? 0) == (y?.TNID ?? 0);}

        public int GetHashCode(tblTeilnehmer obj)
        { return obj?.TNID ?? 0; }
    }
}
