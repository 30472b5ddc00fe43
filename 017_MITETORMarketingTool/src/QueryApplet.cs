/*
 * Chains participant filters over a fixed source, joining each filter's matches into a running
 * result by union in OR mode or by intersection in AND mode. In AND mode each filter runs on the
 * previous result, which AppendFilter also stores as the current query. In OR mode each filter
 * runs on the full source. All steps stay deferred LINQ until Result builds a list, and Reset
 * drops both the query and the result. The DEBUG define keeps the Debug.Print calls of
 * TempItemComparer compiled in this file.
 */
#define DEBUG
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using K3Daten;
using K3Daten.Data.Comparer;
using K3Daten.Data.ContactAddressSelection;
using MITETOR;
using System.Diagnostics;
using MITETOR.UI.CommonControls;
using DevExpress.XtraBars.Navigation;

namespace MITETOR.MarketingTool
{
    internal class QueryApplet
    {
        internal QueryApplet(bool orJoining, IEnumerable<tblTarifeTeilnehmer> originalCompleteSource)
        {
            _orJoining = orJoining;
            OriginalCompleteSource = originalCompleteSource;
        }

        /// <summary>
        /// Each read re-enumerates the whole chain, so every appended predicate runs again. Before
        /// any filter is appended, the list is empty.
        /// </summary>
        public IList<tblTarifeTeilnehmer> Result => _currentResult?.ToList() ?? new List<tblTarifeTeilnehmer>();

        private IEnumerable<tblTarifeTeilnehmer> OriginalCompleteSource { get; }

        public void Reset()
        {
            _currentQuery = null;
            _currentResult = null;
        }

        public void AppendFilter(
            Predicate<tblTarifeTeilnehmer> filter,
            bool useFilteredDataAsSource = false,
            Func<IEnumerable<tblTarifeTeilnehmer>, IEnumerable<tblTarifeTeilnehmer>> additionalProcessing = null)
        {
            IEnumerable<tblTarifeTeilnehmer> source;
            if (useFilteredDataAsSource)
            {
                // Only AND mode assigns _currentQuery, so in OR mode such a call does nothing.
                // After Reset it does nothing in either mode.
                if (_currentQuery == null)
                    return;

                source = _currentQuery;
            }
            else
            {
                source = _orJoining ? OriginalCompleteSource : _currentQuery ?? OriginalCompleteSource;
            }

            var filteredSelection = source.Where(filter.Invoke);
            if (additionalProcessing != null)
                filteredSelection = additionalProcessing(filteredSelection);

            if (_orJoining)
            {
                // Union compares items with TarifeTeilnehmerIdComparer, so items that are
                // duplicates under it appear once.
                _currentResult =
                    _currentResult?.Union(filteredSelection, TarifeTeilnehmerIdComparer.Instance)
                    ?? filteredSelection;
            }
            else
            {
                _currentResult =
                    _currentResult?.Intersect(filteredSelection, TarifeTeilnehmerIdComparer.Instance)
                    ?? filteredSelection;

                _currentQuery = _currentResult;
            }
        }

        public IEnumerable<tblTarifeTeilnehmer> GetCurrentQuery(bool useOriginalAsFallback = false) =>
            _currentQuery
            ?? (useOriginalAsFallback ? OriginalCompleteSource : Enumerable.Empty<tblTarifeTeilnehmer>());

        private readonly bool _orJoining;

        private IEnumerable<tblTarifeTeilnehmer> _currentQuery;

        private IEnumerable<tblTarifeTeilnehmer> _currentResult;
    }

    public class TempItemComparer : IEqualityComparer<TempQueryItem>
    {
        public static TempItemComparer Instance { get; } = new TempItemComparer();

        static int _sames = 0;

        bool IEqualityComparer<TempQueryItem>.Equals(TempQueryItem x, TempQueryItem y)
        {
            // Two items are equal if they are the same reference, or if all four members are the
            // same references, or if all four ids and the course guid match.
            var b = x == y ||
                   x != null && y != null &&
                   (x.TarifTeilnehmer == y.TarifTeilnehmer &&
                    x.Product == y.Product &&
                    x.Order == y.Order &&
                    x.Kurs == y.Kurs ||
                   (x.TarifTeilnehmer?.AutoIDNMTeilnehmerTarife == y?.TarifTeilnehmer?.AutoIDNMTeilnehmerTarife &&
                    x.Product?.ID == y?.Product?.ID &&
                    x.Order?.Id == y?.Order?.Id &&
                    x.Kurs?.IDKursPool == y?.Kurs?.IDKursPool &&
                    x.TarifTeilnehmer?.GuidIDFromCourse?.GuidKursID == y?.TarifTeilnehmer?.GuidIDFromCourse?.GuidKursID));

            if (b)
                Debug.Print(
                    $"identity {_sames += 1:000000}:\nx: t{x?.TarifTeilnehmer?.AutoIDNMTeilnehmerTarife}, p{x?.Product?.ID}, o{x?.Order?.Id}, kp{x?.Kurs?.IDKursPool}, kx{x?.TarifTeilnehmer?.GuidIDFromCourse?.GuidKursID}, q{x?.Order?.Quantity}" +
                    $"\ny: t{y?.TarifTeilnehmer?.AutoIDNMTeilnehmerTarife}, p{y?.Product?.ID}, o{y?.Order?.Id}, kp{y?.Kurs?.IDKursPool}, kx{y?.TarifTeilnehmer?.GuidIDFromCourse?.GuidKursID}, q{y?.Order?.Quantity}");

            return b;
        }

        int IEqualityComparer<TempQueryItem>.GetHashCode(TempQueryItem item)
        {
            // The hash uses four of the five compared ids, with null parts counted as 0. With only
            // AutoIDNMTeilnehmerTarife 1 set, the steps give 397, 157609, then 62570773.
            var hashCode = item?.TarifTeilnehmer?.AutoIDNMTeilnehmerTarife ?? 0;
            hashCode = (hashCode * 397) ^ (item?.Product?.ID.GetHashCode() ?? 0);
            hashCode = (hashCode * 397) ^ (item?.Order?.Id.GetHashCode() ?? 0);
            hashCode = (hashCode * 397) ^ (item?.Kurs?.IDKursPool ?? 0);
            return hashCode;
        }
    }
}
