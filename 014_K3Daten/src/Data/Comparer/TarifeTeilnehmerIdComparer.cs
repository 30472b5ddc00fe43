/*
 * Compares, matches and hashes tariff participant rows only by AutoIDNMTeilnehmerTarife, through
 * one shared Instance. A null row counts as id 0.
 */
using System.Collections.Generic;
using K3.Common;

namespace K3Daten.Data.Comparer
{
    public class TarifeTeilnehmerIdComparer : ICombinedComparer<tblTarifeTeilnehmer>
    {
        public static TarifeTeilnehmerIdComparer Instance { get; } = new TarifeTeilnehmerIdComparer();

        private TarifeTeilnehmerIdComparer(){}

        public int Compare(tblTarifeTeilnehmer x, tblTarifeTeilnehmer y)
        { return (x?.AutoIDNMTeilnehmerTarife ?? 0) - (y?.AutoIDNMTeilnehmerTarife ?? 0); }

        public bool Equals(tblTarifeTeilnehmer x, tblTarifeTeilnehmer y)
        { return (x?.AutoIDNMTeilnehmerTarife ?? 0) == (y?.AutoIDNMTeilnehmerTarife ?? 0);}

        /// <summary>
        /// The id itself is the hash, which keeps equal rows in the same bucket.
        /// </summary>
        public int GetHashCode(tblTarifeTeilnehmer obj)
        { return obj?.AutoIDNMTeilnehmerTarife ?? 0; }
    }
}
