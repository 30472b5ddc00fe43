/*
 * Runs stored marketing filters outside the filter UI. The constructor wraps the session in a
 * MarketingToolDataPool and builds one FilterQuery that both methods share. Each call reads the
 * current filter contents from the given storage and passes them to that FilterQuery, returning
 * either participant records or only their ids.
 */
using DevExpress.Xpo;
using K3Daten.Data.ContactAddressSelection;
using System.Collections.Generic;

namespace MITETOR.MarketingTool
{
    public class AutomatedQueries
    {
        private readonly FilterQuery _filterQuery;
        private readonly IMarketingQueriesDataPool _dataPool;

        public AutomatedQueries(Session xpoSession)
        {
            // The pool builds its participant id dictionary once, so later queries on this
            // instance reuse it.
            _dataPool = new MarketingToolDataPool(xpoSession);
            // The filters are joined with AND, as in the results window; deleted records never pass them.
            _filterQuery = new FilterQuery(orJoining: false, _dataPool);
        }

        public IList<K3Daten.tblTeilnehmer> GetParticipantsFromFilter(MarketingFilterStorage marketingFilterStorage, TeilnehmerArt supportedParticipantFilter)
        {
            var filterState = marketingFilterStorage.GetFilterContents();
            return _filterQuery.GetParticipantsFromFilter(filterState, supportedParticipantFilter);
        }

        public IList<int> GetParticipantIdsFromFilter(MarketingFilterStorage marketingFilterStorage, TeilnehmerArt supportedParticipantFilter)
        {
            var filterState = marketingFilterStorage.GetFilterContents();
            return _filterQuery.GetParticipantIdsFromFilter(filterState, supportedParticipantFilter);
        }
    }
}
