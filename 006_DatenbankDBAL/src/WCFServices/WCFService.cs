using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace Datenbank.WCFServices
{
    /// <summary>
    /// The database type "WCF": the profile names the address of a k3WcfTerminal service (019), whose data
    /// store the sessions use through EndPointHelper.GetDataStore.
    /// </summary>
    public class WCFService : Datenbank.DBAL.CDBAL
    {
        private string uri;
        private IDataLayer dataLayer;

        public WCFService(string _uri, string _database, string _UserName, string _pwd)
        {
            uri = _uri;
        }

        public override string TypeOf()
        {
            return "WCF";
        }

        public override SimpleDataLayer dbSessionDL()
        {
            return new SimpleDataLayer(EndPointHelper.GetDataStore(uri));
        }

        public override SimpleDataLayer dbSessionDL(bool ohneSchemaUpdate)
        {
            WCFDataStore store = (WCFDataStore)EndPointHelper.GetDataStore(uri);
            if (ohneSchemaUpdate)
                store.AutoCreateOption = AutoCreateOption.None;
            return new SimpleDataLayer(store);
        }

        /// <summary>One data layer for the sessions and units of work of this connection.</summary>
        public override IDataLayer DataLayer
        {
            get { return dataLayer ?? (dataLayer = new ThreadSafeDataLayer(EndPointHelper.GetDataStore(uri))); }
        }

        public override Session GetNewSession()
        {
            return new Session(DataLayer);
        }

        public override UnitOfWork GetNewUnitOfWork()
        {
            return new UnitOfWork(DataLayer);
        }
    }
}
