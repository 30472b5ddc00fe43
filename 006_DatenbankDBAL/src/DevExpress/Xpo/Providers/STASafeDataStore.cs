using DevExpress.Xpo.DB;
using DevExpress.Xpo.Helpers;

namespace DevExpress.Xpo.Providers
{
    /// <summary>
    /// Wraps the engines' data store for a ThreadSafeDataLayer: the store works on one connection, so
    /// the calls of several threads are handed to it one at a time.
    /// </summary>
    public class STASafeDataStore : IDataStore, ICommandChannel
    {
        readonly IDataStore dataStore;
        readonly object sync = new object();

        public STASafeDataStore(IDataStore dataStore)
        {
            this.dataStore = dataStore;
        }

        public AutoCreateOption AutoCreateOption => dataStore.AutoCreateOption;

        public ModificationResult ModifyData(params ModificationStatement[] dmlStatements)
        {
            lock (sync) return dataStore.ModifyData(dmlStatements);
        }

        public SelectedData SelectData(params SelectStatement[] selects)
        {
            lock (sync) return dataStore.SelectData(selects);
        }

        public UpdateSchemaResult UpdateSchema(bool dontCreateIfFirstTableNotExist, params DBTable[] tables)
        {
            lock (sync) return dataStore.UpdateSchema(dontCreateIfFirstTableNotExist, tables);
        }

        public object Do(string command, object args)
        {
            lock (sync) return ((ICommandChannel)dataStore).Do(command, args);
        }
    }
}
