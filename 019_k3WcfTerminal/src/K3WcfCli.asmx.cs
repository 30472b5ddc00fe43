/*
 * Hosts a WCF service that forwards DevExpress XPO data-store calls (select, modify, schema update
 * and commands) to a database chosen from a settings profile, and also exposes an operation that
 * unpacks legacy document payloads. The static constructor runs once. It reads the profile, builds
 * a database-specific connection object in dbConnectInit, and wraps that object's XPO connection
 * provider in a fully caching DataCacheRoot kept in DataStore. Each request goes through
 * GetService, which uses a per-client provider from expliciteDict while the client named by a SOAP
 * header has an explicit transaction open, and the shared cached store otherwise.
 * Begin-transaction commands create that provider; commit and rollback remove and dispose it.
 */
using K3Daten;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Datenbank.DBAL;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Helpers;
using XmlFiles;

namespace k3WcfTerminal
{

    public class k3wcfService : CachedDataStoreService, IDocumentConversionService
    {
        /// <summary>
        /// Maps a client Guid to its own uncached connection provider for the length of one
        /// explicit transaction. It is static, so it is shared by every service instance, and the
        /// transaction commands only touch it under a lock on the dictionary itself.
        /// </summary>
        static Dictionary<Guid, IDataStore> expliciteDict = new Dictionary<Guid, IDataStore>();
         
        /// <summary>
        /// Set only by the MSSQL, MSSQLI and MySQL branches of the static constructor. Its
        /// XPOConnectionString is used both for the cached store and for each per-client
        /// transaction provider.
        /// </summary>
        static CDBAL dbConnectInit;
        /// <summary>
        /// The shared caching store built once in the static constructor and handed to every
        /// instance through the base constructor.
        /// </summary>
        public static ICachedDataStore DataStore;

        private static string connectionString;
        private static string profileName = "";
        private static SettingsFile settings;
        private static PersistentSettingFileReader psfReader;


        static k3wcfService()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;


            // Failures while reading the profile are swallowed. If psfReader stays null, the next
            // block throws, settings stays null, and the switch below fails, so the type cannot
            // initialize.
            try
            {
                psfReader = new PersistentSettingFileReader();


            }

            catch (Exception)
            {

            }

            try
            {
                SettingsFileReader settingsFileReader = new SettingsFileReader();

                settings = settingsFileReader.GetSettingsFile(psfReader.GetProfileName());

                profileName = psfReader.GetProfileName();
            }
            catch (Exception)
            {
            }


            // Only "MSSQL", "MSSQLI" and "MySQL" assign dbConnectInit. For "SQLite", "Access" or
            // any other value it stays null, and building the DataCacheRoot below then fails.
            switch (settings.GetServerType())
            {
                case "SQLite":
                    break;
                case "MSSQL":
                    // Both branches here construct the provider with identical arguments.
                    if (settings.GetDbPort() == "1443")
                    {
                        dbConnectInit = new Datenbank.MSSQL.CMSSQL(
                            settings.GetServerNameAlternative,
                            settings.GetDatabase(),
                            settings.GetDbUser(),
                            settings.GetDbPassword(), settings.GetMediaDatabase(),
                            settings.GetDbPort());
                    }
                    else
                    {
                        dbConnectInit = new Datenbank.MSSQL.CMSSQL(
                            settings.GetServerNameAlternative,
                            settings.GetDatabase(),
                            settings.GetDbUser(),
                            settings.GetDbPassword(), settings.GetMediaDatabase(),
                            settings.GetDbPort());
                    }

                    break;
                case "MSSQLI":
                    if (settings.GetDbPort() == "1443")
                    {
                        dbConnectInit = new Datenbank.MSSQLI.CMSSQLI(
                            settings.GetServerNameAlternative,
                            settings.GetDatabase(),
                            settings.GetDbUser(),
                            settings.GetDbPassword(), settings.GetMediaDatabase(),
                            settings.GetDbPort());
                    }
                    else
                    {
                        dbConnectInit = new Datenbank.MSSQLI.CMSSQLI(
                            settings.GetServerNameAlternative,
                            settings.GetDatabase(),
                            settings.GetDbUser(),
                            settings.GetDbPassword(), settings.GetMediaDatabase(),
                            settings.GetDbPort());
                    }

                    break;

                case "MySQL":
                    try
                    {
                        // A non-empty alternateAdress must parse as an absolute Uri. Its host is
                        // resolved through DNS and the first returned address replaces the server
                        // name. When the address is null or empty, the plain server name is used
                        // instead.
                        if (settings.alternateAdress != null)
                        {
                            if (settings.alternateAdress != string.Empty)
                            {
                                var uri = new Uri(settings.alternateAdress);
                                IPHostEntry ipHostInfo1 = Dns.GetHostEntry(uri.Host);
                                settings.GetServerNameAlternative = ipHostInfo1.AddressList[0].ToString();
                            }
                            else
                            {
                                settings.GetServerNameAlternative = settings.GetServerName();
                            }
                        }
                        else
                        {
                            settings.GetServerNameAlternative = settings.GetServerName();
                        }

                        // Both branches pass the same values, so the port prefix does not change
                        // the provider that is built.
                        if (settings.GetDbPort().StartsWith("33"))
                            dbConnectInit = new Datenbank.MySQL.CMySQL(
                                                                settings.GetServerNameAlternative,
                                                                settings.GetDatabase(),
                                                                settings.GetDbUser(),
                                                                settings.GetDbPassword(), settings.GetMediaDatabase(),
                                                                settings.GetDbPort());
                        else
                            dbConnectInit = new Datenbank.MySQL.CMySQL(
                                                                settings.GetServerNameAlternative,
                                                                settings.GetDatabase(),
                                                                settings.GetDbUser(),
                                                                settings.GetDbPassword(), settings.GetMediaDatabase(),
                                                                settings.GetDbPort());
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    break;
                case "Access":
                    break;

                default:
                    break;

            }

            try
            {
                // DatabaseAndSchema lets XPO create a missing database and tables. Caching All
                // means every table's query results may be served from this cache root.
                var dataCacheRoot = new DataCacheRoot(XpoDefault.GetConnectionProvider(dbConnectInit.XPOConnectionString, AutoCreateOption.DatabaseAndSchema));
                var cacheConfiguration = new DataCacheConfiguration();
                cacheConfiguration.Caching = DataCacheConfigurationCaching.All;
                dataCacheRoot.Configure(cacheConfiguration);
                DataStore = dataCacheRoot;

            }
            catch (Exception)
            {
                throw;
            }



        }



        /// <summary>
        /// Each instance shares the one static cached store. The forwarded-header check runs once
        /// here, and the data methods below run it again per call.
        /// </summary>
        public k3wcfService() : base(DataStore)
        {
            CheckForwardedHeaders();
        }

        private void CheckForwardedHeaders()
        {
            if (OperationContext.Current != null
                && OperationContext.Current.IncomingMessageProperties.ContainsKey(HttpRequestMessageProperty.Name))
            {
                var httpRequest = (HttpRequestMessageProperty)OperationContext.Current.IncomingMessageProperties[HttpRequestMessageProperty.Name];
                if (httpRequest.Headers["X-Forwarded-Proto"] == "https")
                {
                    OperationContext.Current.IncomingMessageProperties["Via"] = new Uri(OperationContext.Current.IncomingMessageProperties["Via"].ToString().Replace("http:", "https:"));
                }
            }
        }

        /// <summary>
        /// Returns a new DataStoreService on every call. A client with an open explicit transaction
        /// gets its dedicated provider, and everyone else, including Guid.Empty, gets the shared
        /// cached store.
        /// </summary>
        protected IDataStoreWarpService GetService(Guid clientId)
        {
            IDataStore store;
            if (expliciteDict.TryGetValue(clientId, out store))
                return new DataStoreService(store);
            return new DataStoreService(DataStore);
        }
        /// <summary>
        /// Needs a current OperationContext. The client id comes from the "MyHeader" SOAP header in
        /// the "urn:meheader.com" namespace. A missing header yields Guid.Empty, and a value that
        /// is not a Guid makes the Guid constructor throw FormatException.
        /// </summary>
        static Guid GetClientId()
        {
            string userCreds = string.Empty;
            int id = OperationContext.Current.IncomingMessageHeaders.FindHeader("UserCreds", "urn:meheader.com");
            if (id >= 0)
            {
                userCreds = OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(id);
            }
            Guid userCredsGuid = Guid.Empty;
            int test = OperationContext.Current.IncomingMessageHeaders.FindHeader("MyHeader", "urn:meheader.com");
            if (test >= 0)
            {
                userCredsGuid = new Guid(OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(test));
            }

            return userCredsGuid;
        }

        #region ExplicitTransactionSample
        /// <summary>
        /// Explicit transactions cannot go through the shared cache, so a begin command gives the
        /// client its own connection provider. Later calls carrying the same client id are routed
        /// to that provider until commit or rollback.
        /// </summary>
        public override OperationResult<object> Do(string command, object args)
        {
            if (command == "DevExpress.Xpo.Helpers.CommandChannelHelper.ExplicitBeginTransaction")
            {
                lock (expliciteDict)
                {
                    Guid id = GetClientId();
                    // A client without an id gets no dedicated provider, so its begin command runs
                    // against the shared cached store. A repeated begin from the same client
                    // disposes the earlier provider's connection before replacing it.
                    if (id != Guid.Empty)
                    {
                        IDataStore previous;
                        if (expliciteDict.TryGetValue(id, out previous))
                            (previous as ConnectionProviderSql)?.Connection.Dispose();
                        expliciteDict[id] = XpoDefault.GetConnectionProvider(dbConnectInit.XPOConnectionString, AutoCreateOption.DatabaseAndSchema); 
                    }
                    // The lock is held while the command runs, so begin, commit and rollback from
                    // all clients are serialized.
                    return GetService(id).Do(command, args);
                }
            }
            else if (command == "DevExpress.Xpo.Helpers.CommandChannelHelper.ExplicitCommitTransaction" ||
                command == "DevExpress.Xpo.Helpers.CommandChannelHelper.ExplicitRollbackTransaction")
            {
                lock (expliciteDict)
                {
                    Guid id = GetClientId();
                    // The finally block removes and disposes the client's provider even when
                    // commit or rollback throws. Any later call from that client then falls back
                    // to the shared store.
                    try
                    {
                        return GetService(id).Do(command, args);
                    }
                    finally
                    {
                        IDataStore store;
                        if (expliciteDict.TryGetValue(id, out store))
                        {
                            expliciteDict.Remove(id);
                            (store as ConnectionProviderSql)?.Connection.Dispose();
                        }
                    }
                }
            }
            else
            {
                // Every other command, like the data methods below, is routed by client id without
                // taking the lock.
                CheckForwardedHeaders();
                return GetService(GetClientId()).Do(command, args);
            }

        }
        #endregion

        public override OperationResult<ModificationResult> ModifyData(ModificationStatement[] dmlStatements)
        {
            CheckForwardedHeaders();
            return GetService(GetClientId()).ModifyData(dmlStatements);
        }

        public override OperationResult<SelectedData> SelectData(SelectStatement[] selects)
        {
            CheckForwardedHeaders();
            return GetService(GetClientId()).SelectData(selects);
        }

        public override OperationResult<UpdateSchemaResult> UpdateSchema(bool dontCreateIfFirstTableNotExist, DBTable[] tables)
        {
            CheckForwardedHeaders();
            return GetService(GetClientId()).UpdateSchema(dontCreateIfFirstTableNotExist, tables);
        }

        public override OperationResult<AutoCreateOption> GetAutoCreateOption()
        {
            CheckForwardedHeaders();
            return GetService(GetClientId()).GetAutoCreateOption();
        }


        public override OperationResult<byte[]> WarpSelectData(SelectStatement[] selects)
        {
            CheckForwardedHeaders();
            return GetService(GetClientId()).WarpSelectData(selects);
        }

        /// <summary>
        /// Returns an empty array for a null payload, a blank extension, or an extension containing
        /// "pdf" in any case (".PDF" lowercases to ".pdf"). It also returns an empty array when
        /// decompression or any later step throws.
        /// </summary>
        public byte[] ConvertLegacyDoc(byte[] compressedDoc, string docExtension)
        {
            if (compressedDoc == null || string.IsNullOrWhiteSpace(docExtension)) return Array.Empty<byte>();
            if (docExtension.ToLower().Contains("pdf")) return Array.Empty<byte>();

            try
            {
                using (var inputStream = new MemoryStream(compressedDoc))
                {
                    var binaryData = streamHelper.Decompress(inputStream);

                    // Cover BinaryFormatter-wrapped payloads while keeping compatibility with raw CDF data.
                    MemoryStream converted;
                    try
                    {
                        var formatter = new BinaryFormatter();
                        // The binder allows only MemoryStream and byte[]. Any other type in the
                        // payload throws SerializationException, which the inner catch turns into
                        // a fallback to the decompressed bytes unchanged.
                        formatter.Binder = new LegacyDocBinder();
                        var obj = formatter.Deserialize(new MemoryStream(binaryData));
                        // A deserialized MemoryStream is returned as is, a byte array is wrapped,
                        // and any other permitted object falls back to the raw decompressed data.
                        if (obj is MemoryStream ms)
                            converted = ms;
                        else if (obj is byte[] arr)
                            converted = new MemoryStream(arr);
                        else
                            converted = new MemoryStream(binaryData);
                    }
                    catch
                    {
                        converted = new MemoryStream(binaryData);
                    }

                    converted.Position = 0;
                    return converted.ToArray();
                }
            }
            catch
            {
                return Array.Empty<byte>();
            }
        }

        /// <summary>
        /// Matches on the full type name alone ("System.IO.MemoryStream" or "System.Byte[]") and
        /// ignores the assembly name.
        /// </summary>
        private sealed class LegacyDocBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(MemoryStream).FullName)
                    return typeof(MemoryStream);
                if (typeName == typeof(byte[]).FullName)
                    return typeof(byte[]);
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }
    }

    /// <summary>
    /// A WCF data contract with two serialized members whose defaults are true and "Hello ".
    /// </summary>
    [DataContract]
    public class CompositeType
    {
        bool boolValue = true;
        string stringValue = "Hello ";

        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }

    /// <summary>
    /// A WCF service contract declaring two operations: one takes an int and returns a string, and
    /// the other echoes a CompositeType.
    /// </summary>
    [ServiceContract]
    public interface k3WcfTerminal
    {

        [OperationContract]
        string GetData(int value);

        [OperationContract]
        CompositeType GetDataUsingDataContract(CompositeType composite);
    }

    /// <summary>
    /// Exposes ConvertLegacyDoc as a WCF operation. k3wcfService implements it alongside its
    /// data-store methods.
    /// </summary>
    [ServiceContract]
    public interface IDocumentConversionService
    {
        [OperationContract]
        byte[] ConvertLegacyDoc(byte[] compressedDoc, string docExtension);
    }
}
