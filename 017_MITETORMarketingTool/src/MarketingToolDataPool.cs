/*
 * Supplies the marketing query tables from one XPO session. Each table source is an XPQuery
 * wrapped in Lazy, so the query object is created on first access. Only the query is cached, not
 * its rows, so each enumeration of these properties runs against the session again. The
 * participant id dictionary is the exception: it is built once from Teilnehmer and then reused.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using K3Daten;
using System.Linq;

namespace MITETOR.MarketingTool
{
    public class MarketingToolDataPool : IMarketingQueriesDataPool
    {
        private readonly Session _session;
        private readonly Lazy<IEnumerable<tblTarifeTeilnehmer>> _tarifeTeilnehmerSource;
        private readonly Lazy<IEnumerable<tblTeilnehmer>> _teilnehmerSource;
        private readonly Lazy<IEnumerable<tblKursGruppen>> _kursGruppenSource; 
        private readonly Lazy<IEnumerable<tblCoursGroupingDetailed>> _kursGruppenDetailsSource;
        private readonly Lazy<IEnumerable<tblCourseCategory>> _kursKategorienSource;
        private readonly Lazy<IEnumerable<tblOrders>> _ordersSource;
        private readonly Lazy<IEnumerable<tblProducts>> _productsSource;
        private readonly Lazy<IEnumerable<MarketingFilterStorage>> _marketingFilterStorageSource;
        /// <summary>
        /// Maps TNID to participant; ToDictionary throws if two rows share a TNID.
        /// </summary>
        private readonly Lazy<Dictionary<int, tblTeilnehmer>> _teilnehmerIdMappingSource;

        public MarketingToolDataPool(Session session)
        {
            _session = session ?? throw new ArgumentNullException(nameof(session));
            _tarifeTeilnehmerSource = CreateSource<tblTarifeTeilnehmer>();
            _teilnehmerSource = CreateSource<tblTeilnehmer>();
            _kursGruppenSource = CreateSource<tblKursGruppen>();
            _kursGruppenDetailsSource = CreateSource<tblCoursGroupingDetailed>();
            _kursKategorienSource = CreateSource<tblCourseCategory>();
            _ordersSource = CreateSource<tblOrders>();
            _productsSource = CreateSource<tblProducts>();
            _marketingFilterStorageSource = CreateSource<MarketingFilterStorage>();

            // Side-Effect: lazy qeuried dependendy
            // This has to be done in SSD matters as lots of random lookups !
            _teilnehmerIdMappingSource = new Lazy<Dictionary<int, tblTeilnehmer>>(() => Teilnehmer.ToDictionary(t => t.TNID, t => t));
        }

        public IEnumerable<tblTarifeTeilnehmer> TarifeTeilnehmer => _tarifeTeilnehmerSource.Value;

        public IEnumerable<tblTeilnehmer> Teilnehmer => _teilnehmerSource.Value;
        public Dictionary<int, tblTeilnehmer> TeilnehmerIdMapping => _teilnehmerIdMappingSource.Value;

        public IEnumerable<tblKursGruppen> KursGruppen => _kursGruppenSource.Value;
        public IEnumerable<tblCoursGroupingDetailed> KursGruppenDetails => _kursGruppenDetailsSource.Value;

        public IEnumerable<tblCourseCategory> KursKategorien => _kursKategorienSource.Value;

        public IEnumerable<tblOrders> Orders => _ordersSource.Value;
        public IEnumerable<tblProducts> Products => _productsSource.Value;
        /// <summary>
        /// The filter runs on every access and keeps only the Adressen_Result and Teilnehmer_Result
        /// output types.
        /// </summary>
        public IEnumerable<MarketingFilterStorage> MarketingFilterStorage => _marketingFilterStorageSource.Value.Where(x => x.FilterType == MarketingFilter.FilterOutputType.Adressen_Result || x.FilterType == MarketingFilter.FilterOutputType.Teilnehmer_Result);

        private Lazy<IEnumerable<T>> CreateSource<T>()
        {
            // Returns an unevaluated query bound to the pool's session.
            return new Lazy<IEnumerable<T>>(() => from c in new XPQuery<T>(_session) select c);
        }
    }
}
