// Part of the DevExpress XPO stand-in (written from this repo's callers): data layers (a dictionary over a data store) and XpoDefault.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public interface IDataLayer : ICommandChannel, IDisposable
    {
        XPDictionary Dictionary { get; }
        AutoCreateOption AutoCreateOption { get; }
        IDbConnection Connection { get; }
        SelectedData SelectData(params SelectStatement[] selects);
        ModificationResult ModifyData(params ModificationStatement[] dmlStatements);
        UpdateSchemaResult UpdateSchema(bool dontCreateIfFirstTableNotExist, params DBTable[] tables);
    }

    /// <summary>
    /// Hands the session's statements to the data store, one call at a time, and creates the tables
    /// of a class the first time the class is used (as far as the store's AutoCreateOption allows).
    /// </summary>
    public abstract class BaseDataLayer : IDataLayer
    {
        protected readonly object SyncRoot = new object();
        readonly HashSet<XPClassInfo> schemaDone = new HashSet<XPClassInfo>();
        readonly Dictionary<string, int> objectTypeIds = new Dictionary<string, int>();
        readonly Dictionary<int, string> objectTypeNames = new Dictionary<int, string>();

        protected BaseDataLayer(XPDictionary dictionary, IDataStore provider)
        {
            Dictionary = dictionary ?? new ReflectionDictionary();
            ConnectionProvider = provider;
        }

        public XPDictionary Dictionary { get; }
        public IDataStore ConnectionProvider { get; }
        public AutoCreateOption AutoCreateOption => ConnectionProvider.AutoCreateOption;
        public IDbConnection Connection => (ConnectionProvider as ConnectionProviderSql)?.Connection;

        public SelectedData SelectData(params SelectStatement[] selects) { lock (SyncRoot) return ConnectionProvider.SelectData(selects); }
        public ModificationResult ModifyData(params ModificationStatement[] dmlStatements) { lock (SyncRoot) return ConnectionProvider.ModifyData(dmlStatements); }
        public UpdateSchemaResult UpdateSchema(bool dontCreateIfFirstTableNotExist, params DBTable[] tables)
        {
            lock (SyncRoot) return ConnectionProvider.UpdateSchema(dontCreateIfFirstTableNotExist, tables);
        }

        public object Do(string command, object args)
        {
            if (!(ConnectionProvider is ICommandChannel channel)) throw new NotSupportedException("The data store does not run commands: " + command);
            lock (SyncRoot) return channel.Do(command, args);
        }

        /// <summary>Creates or extends the tables the class needs, once per data layer.</summary>
        internal void EnsureSchema(XPClassInfo classInfo)
        {
            lock (SyncRoot)
            {
                if (!classInfo.IsPersistent || schemaDone.Contains(classInfo)) return;
                schemaDone.Add(classInfo);
                if (AutoCreateOption == AutoCreateOption.None || AutoCreateOption == AutoCreateOption.SchemaAlreadyExists) return;
                var tables = Dictionary.GetDataStoreSchema(classInfo.ClassType);
                ConnectionProvider.UpdateSchema(false, tables);
            }
        }

        void LoadObjectTypes()
        {
            var data = ConnectionProvider.SelectData(new SelectStatement("XPObjectType", "OID", "TypeName"));
            foreach (var row in data.ResultSet[0].Rows)
            {
                int id = Convert.ToInt32(row.Values[0]);
                string name = (string)row.Values[1];
                objectTypeIds[name] = id;
                objectTypeNames[id] = name;
            }
        }

        /// <summary>The XPObjectType record of the class (made when missing).</summary>
        internal int GetObjectTypeId(XPClassInfo classInfo)
        {
            lock (SyncRoot)
            {
                if (objectTypeIds.TryGetValue(classInfo.FullName, out int id)) return id;
                ConnectionProvider.UpdateSchema(false, XPDictionary.XPObjectTypeTable);
                LoadObjectTypes();
                if (objectTypeIds.TryGetValue(classInfo.FullName, out id)) return id;
                var res = ConnectionProvider.ModifyData(new InsertStatement
                {
                    TableName = "XPObjectType", Columns = new[] { "TypeName", "AssemblyName" },
                    Values = new object[] { classInfo.FullName, classInfo.ClassType.Assembly.GetName().Name },
                    IdentityColumn = "OID", IdentityTag = 1
                });
                id = Convert.ToInt32(res.Identities[1]);
                objectTypeIds[classInfo.FullName] = id;
                objectTypeNames[id] = classInfo.FullName;
                return id;
            }
        }

        /// <summary>The class an ObjectType value names, or null when unknown.</summary>
        internal XPClassInfo GetClassInfoByObjectType(int id)
        {
            string name;
            lock (SyncRoot)
            {
                if (!objectTypeNames.TryGetValue(id, out name)) { LoadObjectTypes(); objectTypeNames.TryGetValue(id, out name); }
            }
            if (name == null) return null;
            var ci = Dictionary.Classes.FirstOrDefault(c => c.FullName == name);
            if (ci != null) return ci;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = a.GetType(name, false);
                if (t != null) return Dictionary.GetClassInfo(t);
            }
            return null;
        }

        public virtual void Dispose() { (ConnectionProvider as IDisposable)?.Dispose(); }
    }

    public class SimpleDataLayer : BaseDataLayer
    {
        public SimpleDataLayer(IDataStore provider) : this(null, provider) { }
        public SimpleDataLayer(XPDictionary dictionary, IDataStore provider) : base(dictionary ?? XpoDefault.Dictionary, provider) { }

        /// <summary>Kept for the callers; every data layer of the stand-in serializes its calls anyway.</summary>
        public static bool SuppressReentrancyAndThreadSafetyCheck { get; set; }
    }

    /// <summary>A data layer shared by sessions on several threads (calls are serialized).</summary>
    public class ThreadSafeDataLayer : BaseDataLayer
    {
        public ThreadSafeDataLayer(IDataStore provider) : this(null, provider) { }
        public ThreadSafeDataLayer(XPDictionary dictionary, IDataStore provider) : base(dictionary ?? XpoDefault.Dictionary, provider) { }
    }

    public static class XpoDefault
    {
        static Session session;
        static readonly object sync = new object();

        /// <summary>The dictionary of data layers made without one.</summary>
        public static XPDictionary Dictionary { get; set; } = new ReflectionDictionary();

        /// <summary>The data layer of sessions made without one (and of the default session).</summary>
        public static IDataLayer DataLayer { get; set; }

        /// <summary>The default session; made over DataLayer on first use after being set to null.</summary>
        public static Session Session
        {
            get
            {
                if (session == null) lock (sync) if (session == null) session = new Session((IDataLayer)null);
                return session;
            }
            set { session = value; }
        }

        public static bool UseFastAccessors { get; set; } = true;
        public static bool DefaultCaseSensitive { get; set; }
        public static OptimisticLockingReadBehavior OptimisticLockingReadBehavior { get; set; } = OptimisticLockingReadBehavior.Default;

        /// <summary>Makes the connection provider named by "XpoProvider=MySql|MSSqlServer|MSAccess;..." over a new connection.</summary>
        public static IDataStore GetConnectionProvider(string connectionString, AutoCreateOption defaultAutoCreateOption)
        {
            string provider = null;
            var rest = new List<string>();
            foreach (var part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("XpoProvider", StringComparison.OrdinalIgnoreCase)) provider = part.Substring(eq + 1).Trim();
                else if (part.Trim().Length > 0) rest.Add(part);
            }
            string connStr = string.Join(";", rest);
            // Only the MySql, MSSqlServer and MSAccess provider names are mapped here, and any
            // other name (or a string without XpoProvider) ends in the ArgumentException below;
            // XPO itself also has connection providers for other databases, such as Oracle,
            // PostgreSQL and SQLite.
            switch ((provider ?? "").ToLowerInvariant())
            {
                case "mysql":
                    return new MySqlConnectionProvider(new MySql.Data.MySqlClient.MySqlConnection(connStr), defaultAutoCreateOption);
                case "mssqlserver":
                    return new MSSqlConnectionProvider(new System.Data.SqlClient.SqlConnection(connStr), defaultAutoCreateOption);
                case "msaccess":
                    return new AccessConnectionProvider(new System.Data.OleDb.OleDbConnection(connStr), defaultAutoCreateOption);
            }
            throw new ArgumentException("Unknown XpoProvider in the connection string: " + provider);
        }
    }
}
