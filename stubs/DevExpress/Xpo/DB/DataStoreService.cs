// Part of the DevExpress XPO stand-in (written from this repo's callers): a data store served to remote sessions (the calls of IDataStore as service operations).
using System;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using DevExpress.Xpo.Helpers;

namespace DevExpress.Xpo.DB
{
    /// <summary>The answer of a service operation: the result, or the error that happened.</summary>
    [DataContract]
    public class OperationResult<T>
    {
        public OperationResult() { }
        public OperationResult(T result) { Result = result; }
        public OperationResult(Exception error) { ErrorType = error.GetType().FullName; ErrorMessage = error.Message; }
        [DataMember] public T Result { get; set; }
        [DataMember] public string ErrorType { get; set; }
        [DataMember] public string ErrorMessage { get; set; }
    }

    /// <summary>The data-store calls as service operations. WarpSelectData gives the SelectedData serialized by DataContractSerializer.</summary>
    [ServiceContract]
    [ServiceKnownType(typeof(object[])), ServiceKnownType(typeof(string[])), ServiceKnownType(typeof(Guid)), ServiceKnownType(typeof(byte[]))]
    [ServiceKnownType(typeof(SelectedData)), ServiceKnownType(typeof(IdentityParameter)), ServiceKnownType(typeof(DateTime)), ServiceKnownType(typeof(decimal))]
    public interface IDataStoreWarpService
    {
        [OperationContract] OperationResult<object> Do(string command, object args);
        [OperationContract] OperationResult<ModificationResult> ModifyData(ModificationStatement[] dmlStatements);
        [OperationContract] OperationResult<SelectedData> SelectData(SelectStatement[] selects);
        [OperationContract] OperationResult<UpdateSchemaResult> UpdateSchema(bool dontCreateIfFirstTableNotExist, DBTable[] tables);
        [OperationContract] OperationResult<AutoCreateOption> GetAutoCreateOption();
        [OperationContract] OperationResult<byte[]> WarpSelectData(SelectStatement[] selects);
    }

    /// <summary>Serves a data store: every operation is handed to the store, an error comes back in the result.</summary>
    public class DataStoreService : IDataStoreWarpService
    {
        public DataStoreService(IDataStore provider) { Provider = provider; }
        public IDataStore Provider { get; }

        static OperationResult<T> Run<T>(Func<T> call)
        {
            try { return new OperationResult<T>(call()); }
            catch (Exception e) { return new OperationResult<T>(e); }
        }

        public virtual OperationResult<object> Do(string command, object args) => Run(() =>
            Provider is ICommandChannel channel ? channel.Do(command, args) : throw new NotSupportedException(command));
        public virtual OperationResult<ModificationResult> ModifyData(ModificationStatement[] dmlStatements) => Run(() => Provider.ModifyData(dmlStatements));
        public virtual OperationResult<SelectedData> SelectData(SelectStatement[] selects) => Run(() => Provider.SelectData(selects));
        public virtual OperationResult<UpdateSchemaResult> UpdateSchema(bool dontCreateIfFirstTableNotExist, DBTable[] tables)
            => Run(() => Provider.UpdateSchema(dontCreateIfFirstTableNotExist, tables));
        public virtual OperationResult<AutoCreateOption> GetAutoCreateOption() => Run(() => Provider.AutoCreateOption);
        public virtual OperationResult<byte[]> WarpSelectData(SelectStatement[] selects) => Run(() =>
        {
            var data = Provider.SelectData(selects);
            using (var ms = new MemoryStream())
            {
                new DataContractSerializer(typeof(SelectedData)).WriteObject(ms, data);
                return ms.ToArray();
            }
        });
    }

    /// <summary>A data store with a cache in front; the stand-in's cache hands every call on to the store.</summary>
    public interface ICachedDataStore : IDataStore, ICommandChannel
    {
    }

    public enum DataCacheConfigurationCaching { All }

    public class DataCacheConfiguration
    {
        public DataCacheConfigurationCaching Caching { get; set; }
    }

    /// <summary>The cache over a data store; it keeps no rows, so every reader sees the store's current data.</summary>
    public class DataCacheRoot : ICachedDataStore
    {
        public DataCacheRoot(IDataStore nestedDataStore) { Nested = nestedDataStore; }
        public IDataStore Nested { get; }
        public DataCacheConfiguration Configuration { get; private set; } = new DataCacheConfiguration();
        public void Configure(DataCacheConfiguration configuration) => Configuration = configuration;

        public AutoCreateOption AutoCreateOption => Nested.AutoCreateOption;
        public ModificationResult ModifyData(params ModificationStatement[] dmlStatements) => Nested.ModifyData(dmlStatements);
        public SelectedData SelectData(params SelectStatement[] selects) => Nested.SelectData(selects);
        public UpdateSchemaResult UpdateSchema(bool dontCreateIfFirstTableNotExist, params DBTable[] tables) => Nested.UpdateSchema(dontCreateIfFirstTableNotExist, tables);
        public object Do(string command, object args)
            => Nested is ICommandChannel channel ? channel.Do(command, args) : throw new NotSupportedException(command);
    }

    /// <summary>The service of a cached data store (the base of 019's k3wcfService).</summary>
    [ServiceContract]
    public interface ICachedDataStoreService : IDataStoreWarpService
    {
    }

    public class CachedDataStoreService : DataStoreService, ICachedDataStoreService
    {
        public CachedDataStoreService(ICachedDataStore provider) : base(provider) { }
    }
}
