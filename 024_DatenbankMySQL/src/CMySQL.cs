/*
 * Wraps one MySQL server behind the CDBAL base class and gives callers two ways in: raw ADO.NET
 * queries through MySqlConnection and MySqlDataAdapter, and DevExpress XPO sessions. The
 * constructors build the main connection and, in most overloads, a second media connection and an
 * XPO connection string. On first read, the DataLayer property builds one thread-safe XPO data
 * layer from that string, and the session and unit-of-work factories share it. Query methods open
 * the main connection, fill a DataTable through the shared adapter fields and usually close the
 * connection again. Update methods rely on the command builder so that da.Update writes edited or
 * added rows back.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Persistent.BaseImpl.PermissionPolicy;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.Providers;
using MySql.Data.MySqlClient;

namespace Datenbank.MySQL
{
    public class CMySQL : Datenbank.DBAL.CDBAL
    {
        /// <summary>
        /// Placeholders are {0} server, {1} database, {2} user, {3} password, {4} port and {5}
        /// connect timeout. Pooling is on, so closing returns the physical connection to the
        /// driver's pool.
        /// </summary>
        const string ConnectStringFormat = "server={0};database={1};user id={2};password={3};pooling=true;port={4};Connect Timeout={5}";
        /// <summary>
        /// Used only for the media connection: it has no timeout entry and pooling=false, so each
        /// Open creates a new physical connection.
        /// </summary>
        const string ConnectStringFormatMedia = "server={0};database={1};user id={2};password={3};pooling=false;port={4}";
        /// <summary>
        /// Used only by the constructor that takes includessl; compared with ConnectStringFormat it
        /// adds persistsecurityinfo=True and SslMode=none and has no pooling entry.
        /// </summary>
        const string ConnectStringFormatSSL = "server={0};database={1};user id={2};password={3};persistsecurityinfo=True;port={4};Connect Timeout={5};SslMode=none";
        /// <summary>
        /// Static and therefore shared by every instance. Each constructor overwrites it, so
        /// dbSession returns the string of whichever instance was constructed last.
        /// </summary>
        static string ConnectString;
        /// <summary>
        /// Backing field of G_connect, the main connection used by every non-media query.
        /// GetDataLayer replaces it with a new connection object.
        /// </summary>
        MySqlConnection g_connectNew;
        /// <summary>
        /// Set only by the three constructors that take a media database; after the four-argument
        /// constructor it stays null, so the media methods need one of the other overloads.
        /// </summary>
        MySqlConnection g_connectMedia;
        /// <summary>
        /// The adapter and command builder are replaced on every query or update call, so they
        /// always belong to the most recent statement. The builder attaches to the adapter so
        /// da.Update can generate INSERT and UPDATE commands from the SELECT.
        /// </summary>
        MySqlDataAdapter da;
        MySqlCommandBuilder cb;
        /// <summary>
        /// The server, database, user and password are kept only for dbSession; port stays null
        /// after the four-argument constructor.
        /// </summary>
        private string server;
        private string database;
        private string username;
        private string pwd;
        private string port;
        /// <summary>
        /// The 6- and 7-argument constructors set XPOConnectionString and ConStringThreadSave to
        /// the same string; GetDataLayer reads ConStringThreadSave. The other constructors leave
        /// both unset, so DataLayer can only be built after one of those two constructors or after
        /// a caller assigns the string.
        /// </summary>
        public override string XPOConnectionString { get; set; }
        public override string ConStringThreadSave { get; set; }
        public MySqlConnection G_connect { get => g_connectNew; set => g_connectNew = value; }
        /// <summary>
        /// Selects which assemblies supply the XPO schema. It must be set before DataLayer is first
        /// read, because the layer is built once and cached.
        /// </summary>
        public override bool UseInBlazorWithObjectSpaceClasses { get; set; } = false;
        string queryString = string.Empty;

        /// <summary>
        /// Uses the MySQL default port 3306 and a 500-second connect timeout. It creates no media
        /// connection and no XPO string.
        /// </summary>
        public CMySQL(string _server, string _database, string _UserName, string _pwd)
        {
            server = _server;
            database = _database;
            username = _UserName;
            pwd = _pwd;

            // For example, server "db" and database "app" give "server=db;database=app;user
            // id=…;password=…;pooling=true;port=3306;Connect Timeout=500".
            ConnectString = String.Format(ConnectStringFormat, _server, _database, _UserName, _pwd, 3306, 500);
            G_connect = new MySqlConnection(ConnectString);

        }
        /// <summary>
        /// Builds the main and media connections plus the XPO string that GetDataLayer later uses,
        /// then stores that string in both XPO properties.
        /// </summary>
        public CMySQL(string _server, string _database, string _UserName, string _pwd, string _databaseMedia, string _port)
        {
            server = _server;
            database = _database;
            username = _UserName;
            pwd = _pwd;
            port = _port;

            ConnectString = String.Format(ConnectStringFormat, _server, _database, _UserName, _pwd, port, 500);
            G_connect = new MySqlConnection(ConnectString);
            g_connectMedia = new MySqlConnection(String.Format(ConnectStringFormatMedia, _server, _databaseMedia, _UserName, _pwd, port));
            // This XPO-style string is the one GetDataLayer later strips of its
            // "XpoProvider=MySql;" marker before opening an ADO.NET connection with it.
            string conn = MySqlConnectionProvider.GetConnectionString(_server, _UserName, _pwd, _database);

            // With a non-default port such as "3307", the text "port=3307;Connect Timeout=500" is
            // appended directly after the provider's text; with "3306" the XPO string keeps the
            // provider's default port.
            if (port != "3306")
                conn = conn + "port=" + port + ";Connect Timeout=500";
            // When _databaseMedia is anything other than the literal "utf8", every occurrence of
            // "utf8" in the XPO string is replaced by "utf8mb4".
            if (_databaseMedia != "utf8")
                conn = conn.Replace("utf8", "utf8mb4");
            XPOConnectionString = conn;
            ConStringThreadSave = conn;
            dbSession();
        }

        /// <summary>
        /// Like the previous overload, but the main connection uses ConnectStringFormatSSL. A
        /// non-default port appends a 1000-second timeout, and there is no utf8mb4 replacement.
        /// </summary>
        public CMySQL(string _server, string _database, string _UserName, string _pwd, string _databaseMedia, string _port, bool includessl)
        {
            server = _server;
            database = _database;
            username = _UserName;
            pwd = _pwd;
            port = _port;

            ConnectString = String.Format(ConnectStringFormatSSL, _server, _database, _UserName, _pwd, port, 500);
            G_connect = new MySqlConnection(ConnectString);
            g_connectMedia = new MySqlConnection(String.Format(ConnectStringFormatMedia, _server, _databaseMedia, _UserName, _pwd, port));
            string conn = MySqlConnectionProvider.GetConnectionString(_server, _UserName, _pwd, _database);

            if (port != "3306")
                conn = conn + "port=" + port + ";Connect Timeout=1000";
            // When includessl is true, ";SslMode=none" is appended after any port text.
            if (includessl)
                conn = conn + ";SslMode=none";
            XPOConnectionString = conn;
            ConStringThreadSave = conn;
            dbSession();
        }

        /// <summary>
        /// Builds only the two ADO.NET connections and leaves both XPO strings unset, so DataLayer
        /// cannot be built from this instance unless they are assigned.
        /// </summary>
        public CMySQL(string _server, string _database, string _UserName, string _pwd, string _databaseMedia, bool noDL, string _port)
        {
            server = _server;
            database = _database;
            username = _UserName;
            pwd = _pwd;
            port = _port;

            ConnectString = String.Format(ConnectStringFormat, _server, _database, _UserName, _pwd, port, 500);
            G_connect = new MySqlConnection(ConnectString);
            g_connectMedia = new MySqlConnection(String.Format(ConnectStringFormatMedia, _server, _databaseMedia, _UserName, _pwd, port));
            dbSession();
        }

        /// <summary>
        /// Returns the static ConnectString in ADO.NET format, which is the string of the most
        /// recently constructed instance, not necessarily this one.
        /// </summary>
        public override string dbSession()
        {
            string connStr = MySqlConnectionProvider.GetConnectionString(server, username, pwd, database);
            return ConnectString;
        }

        /// <summary>
        /// Static, so the first DataLayer initialization of every instance waits on this same lock.
        /// </summary>
        static readonly object lockObject = new object();

        /// <summary>
        /// Each call builds a new, uncached SimpleDataLayer over the current G_connect.
        /// DatabaseAndSchema lets XPO create the database and any missing tables.
        /// </summary>
        public override SimpleDataLayer dbSessionDL()
        {
            return (new SimpleDataLayer(new MyCustomXPOMySQL(G_connect, AutoCreateOption.DatabaseAndSchema)));
        }
        /// <summary>
        /// Every session shares the single cached DataLayer, so sessions from one instance see the
        /// same dictionary and data store.
        /// </summary>
        public override Session GetNewSession()
        {
            Session sn = new Session(DataLayer);
            Thread t1;

            // The assembly choice matches the one in GetDataLayer: K3DBAL normally, or
            // BusinessObjectsLibrary plus the XAF permission policy assembly when
            // UseInBlazorWithObjectSpaceClasses is true.
            if (!UseInBlazorWithObjectSpaceClasses)
            {
                t1 = new Thread(delegate () { sn.UpdateSchema(Assembly.Load("K3DBAL")); });
            }
            else
            {
                t1 = new Thread(delegate ()
                {
                    sn.UpdateSchema(Assembly.Load("BusinessObjectsLibrary"));
                    sn.UpdateSchema(typeof(PermissionPolicyRoleBase).Assembly);
                });
            }

            Thread t2 = new Thread(delegate () { sn.UpdateSchema(Assembly.Load("TranslationStrings")); });
            // Saves from this session skip XPO's optimistic-lock version checks, and reads ignore
            // lock fields. The strong identity map keeps each loaded object referenced for the
            // session's lifetime, so loading the same key twice returns the same instance.
            sn.LockingOption = LockingOption.None;
            sn.OptimisticLockingReadBehavior = OptimisticLockingReadBehavior.Ignore;
            sn.IdentityMapBehavior = IdentityMapBehavior.Strong;
            return sn;
        }
        /// <summary>
        /// Same configuration as GetNewSession, but the changes are collected in a UnitOfWork and
        /// written only when the caller commits them.
        /// </summary>
        public override UnitOfWork GetNewUnitOfWork()
        {
            UnitOfWork unitOfWork = new UnitOfWork(DataLayer);
            Thread t1;
            if (!UseInBlazorWithObjectSpaceClasses)
            {
                t1 = new Thread(delegate () { unitOfWork.UpdateSchema(Assembly.Load("K3DBAL")); });
            }
            else
            {
                t1 = new Thread(delegate ()
                {
                    unitOfWork.UpdateSchema(Assembly.Load("BusinessObjectsLibrary"));
                    unitOfWork.UpdateSchema(typeof(PermissionPolicyRoleBase).Assembly);
                });
            }
            Thread t2 = new Thread(delegate () { unitOfWork.UpdateSchema(Assembly.Load("TranslationStrings")); });
            unitOfWork.LockingOption = LockingOption.None;
            unitOfWork.OptimisticLockingReadBehavior = OptimisticLockingReadBehavior.Ignore;
            unitOfWork.IdentityMapBehavior = IdentityMapBehavior.Strong;
            return unitOfWork;
        }
        /// <summary>
        /// Keeps XPO's default locking behaviour, unlike the other two factories.
        /// CreateObjectTypeRecords writes XPO's object-type records for the known classes before
        /// the unit of work is returned.
        /// </summary>
        public override ExplicitUnitOfWork GetExplicitNewUnitOfWork()
        {
            ExplicitUnitOfWork unitOfWork = new ExplicitUnitOfWork(DataLayer);

            Thread t1 = new Thread(delegate () { unitOfWork.UpdateSchema(Assembly.Load("K3DBAL")); });
            Thread t2 = new Thread(delegate () { unitOfWork.UpdateSchema(Assembly.Load("TranslationStrings")); });

            unitOfWork.CreateObjectTypeRecords();
            return unitOfWork;
        }

        /// <summary>
        /// Double-checked locking: the first reader builds the layer under lockObject, and volatile
        /// ensures other threads see the fully assigned reference. Once set, the layer is never
        /// rebuilt, so later changes to ConStringThreadSave or UseInBlazorWithObjectSpaceClasses
        /// have no effect.
        /// </summary>
        volatile IDataLayer fDataLayer;
        public override IDataLayer DataLayer
        {
            get
            {
                if (fDataLayer == null)
                {
                    lock (lockObject)
                    {
                        if (fDataLayer == null)
                        {
                            fDataLayer = GetDataLayer();
                        }
                    }
                }
                return fDataLayer;
            }
        }

        /// <summary>
        /// Builds the XPO layer and, as a side effect, replaces G_connect. After the first
        /// DataLayer access, the raw Query methods therefore use a connection created from
        /// ConStringThreadSave instead of the constructor's ConnectString.
        /// </summary>
        public override IDataLayer GetDataLayer()
        {
            XPDictionary dictionary = new ReflectionDictionary();
            // Removes the XPO provider marker so the MySQL client accepts the string; for example
            // "XpoProvider=MySql;server=db;…" becomes "server=db;…".
            string dbConStr = ConStringThreadSave.Replace("XpoProvider=MySql;", "");
            G_connect = new MySqlConnection(dbConStr);
            IDataStore provider = new STASafeDataStore(
                new MyCustomXPOMySQL(G_connect, AutoCreateOption.DatabaseAndSchema));
            // A ThreadSafeDataLayer needs every persistent class registered in the dictionary
            // before it is created, so the schema is read here from K3DBAL or from the ObjectSpace
            // assemblies.
            if (!UseInBlazorWithObjectSpaceClasses)
            {
                //Not ObjectSpace
                dictionary.GetDataStoreSchema(Assembly.Load("K3DBAL"));
            }
            else
            {
                //ObjectSpace
                Assembly analyzedAssembly = Assembly.Load("BusinessObjectsLibrary");
                dictionary.GetDataStoreSchema(analyzedAssembly);
                analyzedAssembly = typeof(PermissionPolicyRoleBase).Assembly;
                dictionary.GetDataStoreSchema(analyzedAssembly);
            }

            // TranslationStrings is registered in both modes.
            dictionary.GetDataStoreSchema(Assembly.Load("TranslationStrings"));
            // Classes outside the loaded assemblies are not in this dictionary, so sessions built
            // on this layer cannot use them.
            return new ThreadSafeDataLayer(dictionary, provider);
        }

        /// <summary>
        /// With ohneSchemaUpdate true, AutoCreateOption.None stops XPO from creating or altering
        /// the database or tables, so a missing table raises an error. With false, the result is
        /// the same as the parameterless dbSessionDL.
        /// </summary>
        public override SimpleDataLayer dbSessionDL(bool ohneSchemaUpdate)
        {
            if (ohneSchemaUpdate)
            {
                return (new SimpleDataLayer(new MyCustomXPOMySQL(G_connect, AutoCreateOption.None)));
            }
            else
            {
                return (new SimpleDataLayer(new MyCustomXPOMySQL(G_connect, AutoCreateOption.DatabaseAndSchema)));
            }

        }
        /// <summary>
        /// Tries to open only while the connection is Closed; any other state returns false without
        /// an attempt. A successful Open returns true.
        /// </summary>
        public override bool OpenSession()
        {
            bool success = false;
            while (G_connect.State == System.Data.ConnectionState.Closed)
            {
                try
                {
                    try
                    {
                        G_connect.Open();
                    }
                    catch (Exception exMessage)
                    {
                        // After a failed Open, the connection is pinged. A message containing
                        // "already" closes the connection and restarts the loop, so Open is tried
                        // again.
                        G_connect.Ping();
                        if (exMessage.Message.Contains("already"))
                        {
                            G_connect.Close();
                            continue;
                        }
                    }
                    // A MySqlException escaping the inner handler, for example from Ping or Close,
                    // makes the result false.
                    success = true;
                }
                catch (MySql.Data.MySqlClient.MySqlException)
                {
                    success = false;
                }
                // Ends the loop after one pass; only the "already" branch above goes around again.
                break;
            }
            return success;

        }

        /// <summary>
        /// Only the Open state counts, so Connecting, Executing or Broken all return false.
        /// </summary>
        public override bool isOpen()
        {
            if (G_connect.State == System.Data.ConnectionState.Open)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Unlike OpenSession, calls Open without checking State first and returns nothing. An
        /// exception whose message contains "already", or "fatal" in any case, closes the
        /// connection and retries, so the loop repeats until Open succeeds or fails with another
        /// message.
        /// </summary>
        private void enforceOpen()
        {
            while (true)
            {
                bool success = false;
                try
                {
                    try
                    {
                        G_connect.Open();
                    }
                    catch (Exception exMessage)
                    {
                        G_connect.Ping();
                        if (exMessage.Message.Contains("already") | exMessage.Message.ToLower().Contains("fatal"))
                        {
                            G_connect.Close();
                            continue;
                        }
                    }
                    success = true;
                }
                catch (MySql.Data.MySqlClient.MySqlException)
                {
                    success = false;
                }
                break;
            }

        }

        /// <summary>
        /// Closes only an Open connection. It returns false when there was nothing to close, or
        /// after showing a MySqlException in a message box.
        /// </summary>
        public override bool CloseSession()
        {
            bool success = false;
            if (G_connect.State == System.Data.ConnectionState.Open)
            {

                try
                {
                    G_connect.Close();
                    success = true;
                }
                catch (MySql.Data.MySqlClient.MySqlException ex)
                {
                    MessageBox.Show(ex.Message);
                    success = false;
                }
            }
            return success;

        }

        /// <summary>
        /// Runs a statement with automatic reconnect and always closes the connection before
        /// returning, so callers get a closed connection back. A MySqlException with another
        /// message is shown in a message box, and the table filled so far, possibly empty, is still
        /// returned. Exceptions of other types leave the method without CloseSession.
        /// </summary>
        public override DataTable Query(string _query, bool write)
        {
            while (true)
            {
                enforceOpen();
                DataTable table = new DataTable();
                try
                {
                    da = new MySqlDataAdapter(_query, G_connect);
                    cb = new MySqlCommandBuilder(da);
                    try
                    {
                        da.Fill(table);
                    }
                    catch
                    {
                        throw;
                    }
                }
                catch (MySql.Data.MySqlClient.MySqlException ex)
                {
                    // For the listed message substrings, the whole attempt is repeated:
                    // OpenSession and then enforceOpen at the top of the loop. There is no retry
                    // count, so the method returns only after a success or a different error.
                    if (ex.Message.Contains("Index") | ex.Message.Contains("fallnummer") | ex.Message.Contains("tblDeletedFAQ") | ex.Message.Contains("Fatal error"))
                    {
                        OpenSession();
                        continue;
                    }
                    else
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                CloseSession();
                return table;
            }


        }
        /// <summary>
        /// Lets the caller keep one connection across several statements: with OpenSession1 and
        /// CloseSession1 false, nothing is opened or closed here. UpdateQuery relies on this to run
        /// its CALL on an already open connection. Only the case-sensitive "Fatal error" message
        /// retries, and it reopens through OpenSession whatever OpenSession1 says.
        /// </summary>
        public override DataTable Query(string _query, bool write, bool OpenSession1, bool CloseSession1)
        {
            while (true)
            {

                if (OpenSession1)
                {
                    OpenSession();
                }
                DataTable table = new DataTable();
                try
                {
                    da = new MySqlDataAdapter(_query, G_connect);
                    cb = new MySqlCommandBuilder(da);
                    da.Fill(table);
                }
                catch (MySql.Data.MySqlClient.MySqlException ex)
                {
                    if (ex.Message.Contains("Fatal error"))
                    {
                        OpenSession();
                        continue;
                    }
                    else
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                if (CloseSession1)
                {
                    CloseSession();
                }
                return table;
            }

        }
        /// <summary>
        /// Variant without retry and without a message box. A failing statement is logged instead,
        /// and the empty table is returned.
        /// </summary>
        public override DataTable QueryDBUpdate(string _query, bool write, bool OpenSession1, bool CloseSession1)
        {

            if (OpenSession1)
            {
                OpenSession();
            }
            DataTable table = new DataTable();
            try
            {
                da = new MySqlDataAdapter(_query, G_connect);
                cb = new MySqlCommandBuilder(da);
                da.Fill(table);
            }
            catch (MySql.Data.MySqlClient.MySqlException ex)
            {
                DataTable errTable = new DataTable();
                errTable.Columns.Add("query", typeof(string));
                errTable.Columns.Add("message", typeof(string));
                errTable.TableName = "errList";
                try
                {
                    // Loads the earlier log entries so the new row is appended to them. If reading
                    // fails, for example because the file does not exist yet, the empty table is
                    // written first to create the file. The xml folder under the startup path must
                    // already exist, or WriteXml throws.
                    errTable.ReadXml(Application.StartupPath + "\\xml\\upErrMD.xml");
                }
                catch
                {
                    errTable.WriteXml(Application.StartupPath + "\\xml\\upErrMD.xml");
                }
                // Column 0 holds the failing SQL text and column 1 the server message.
                DataRow errRow = errTable.NewRow();
                errRow[0] = _query;
                errRow[1] = ex.Message.ToString();
                errTable.Rows.Add(errRow);
                errTable.WriteXml(Application.StartupPath + "\\xml\\upErrMD.xml");
            }
            if (CloseSession1)
            {
                CloseSession();
            }
            return table;
        }

        /// <summary>
        /// Removes every semicolon, including any inside string literals, and then limits the
        /// result to one row. For example "SELECT * FROM t;" becomes "SELECT * FROM t LIMIT 1;". It
        /// runs through the two-argument Query, so the connection is closed afterwards.
        /// </summary>
        public override DataTable CreateQuery(string _query)
        {
            string newQueryString = _query.Replace(";", "");
            _query = newQueryString + " LIMIT 1;";
            return Query(_query, false);

        }
        /// <summary>
        /// "LIMIT 0,1" means offset 0, count 1, which is the same single row. The statement runs on
        /// the media connection through the three-argument Query.
        /// </summary>
        public override DataTable CreateQueryMedia(string _query)
        {
            string newQueryString = _query.Replace(";", "");
            _query = newQueryString + " LIMIT 0,1;";
            return Query(_query, false, true);

        }

        /// <summary>
        /// Sets one column of the first row whose IDAnamnese equals sheetNumber, so targetTable
        /// must have an IDAnamnese column. The table name is inserted directly into the SQL. Any
        /// exception, including no matching row or a null Strvalue, returns false and leaves the
        /// connection open.
        /// </summary>
        public override bool UpdateQuery(string targetTable, int sheetNumber, string targetColumn, string Strvalue, bool Bvalue)
        {
            try
            {

                string qString = "SELECT * FROM {0} WHERE IDAnamnese = {1};";
                DataSet ds = new DataSet();
                OpenSession();
                da = new MySqlDataAdapter(String.Format(qString, targetTable, sheetNumber), G_connect);
                cb = new MySqlCommandBuilder(da);
                da.Fill(ds, targetTable);
                // An empty Strvalue means the bool is meant: Bvalue is stored as 0 or 1 through
                // ToBool(bool). Otherwise the string is stored as it is.
                if (Strvalue.Length == 0)
                {
                    ds.Tables[targetTable].Rows[0][targetColumn] = ToBool(Bvalue);
                }
                else
                {
                    ds.Tables[targetTable].Rows[0][targetColumn] = Strvalue;
                }
                // The UPDATE is generated by the command builder, which needs the SELECT to return
                // a primary key or unique column.
                da.Update(ds, targetTable);
                CloseSession();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Only four table names are handled; any other table does nothing and returns "". No
        /// session is opened here; Fill and Update open and close the connection themselves when it
        /// is closed.
        /// </summary>
        public override string UpdateQuery(string targetTable, DataRow dr, bool _newRow)
        {
            try
            {
                string success = "";
                string qString = "SELECT * FROM {0};";
                DataSet ds = new DataSet();
                da = new MySqlDataAdapter(String.Format(qString, targetTable), G_connect);
                cb = new MySqlCommandBuilder(da);
                if (targetTable == "tblkategorien" | targetTable == "tblnmpatientdiagnosis" | targetTable == "tblexterndata" | targetTable == "tbloptionimage")
                {
                    string keyName = "";
                    // Each handled table is matched by its own key column, compared as strings.
                    switch (targetTable)
                    {
                        case "tblkategorien":
                            keyName = "WoroIDKategorie";
                            break;
                        case "tblnmpatientdiagnosis":
                            keyName = "ReferenceworoIDDiagnosis";
                            break;
                        case "tblexterndata":
                            keyName = "UniqueFAQIDExtern";
                            break;
                        case "tbloptionimage":
                            keyName = "AutoID";
                            break;
                    }
                    // For an existing row, the whole table is loaded and the first row whose key
                    // text equals dr's is updated. Columns are copied by position, so dr must have
                    // the table's column order. DBNull values in dr are skipped, so they never
                    // overwrite stored values.
                    if (!_newRow)
                    {
                        DataTable dt = Query("SELECT * FROM " + targetTable, false);
                        da.Fill(ds, targetTable);
                        foreach (DataRow row in ds.Tables[targetTable].Rows)
                        {
                            if (row[keyName].ToString() == dr[keyName].ToString())
                            {
                                for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
                                {
                                    if (dr[i] != System.DBNull.Value)
                                    {
                                        row[i] = dr[i];
                                    }

                                }
                                break;
                            }
                        }
                    }
                    // For a new row, every column is copied by position, including DBNull values.
                    // da.Update then issues the INSERT.
                    if (_newRow)
                    {
                        da.Fill(ds, targetTable);
                        DataRow ins_tblDatenbezug = ds.Tables[targetTable].NewRow();
                        for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
                        {
                            ins_tblDatenbezug[i] = dr[i];
                        }
                        ds.Tables[targetTable].Rows.Add(ins_tblDatenbezug);
                    }
                    da.Update(ds, targetTable);
                }
                return success;
            }
            catch (Exception ex)
            {
                // Errors on tblkategorien are swallowed silently; for the other tables they are
                // shown in a message box. Both paths return "".
                if (targetTable == "tblkategorien")
                {
                    return "";
                }
                else
                {
                    MessageBox.Show(ex.Message);
                    return "";
                }

            }
        }

        /// <summary>
        /// Inserts dr as a new row and returns an ID looked up through a stored procedure for two
        /// tables; for any other table the result is "". Only one existing row is loaded (LIMIT
        /// 0,1) to obtain the schema, so the appended row sits at index 1. This means the table
        /// must already hold at least one row.
        /// </summary>
        public override string UpdateQuery(string targetTable, DataRow dr, bool Open, bool Close)
        {

            if (Open)
            {
                OpenSession();
            }
            try
            {
                string newID = "";
                string qString = "SELECT * FROM {0} LIMIT 0,1;";
                DataSet ds = new DataSet();
                da = new MySqlDataAdapter(String.Format(qString, targetTable), G_connect);
                cb = new MySqlCommandBuilder(da);
                da.Fill(ds, targetTable);
                DataRow new_DR = ds.Tables[targetTable].NewRow();
                for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
                {
                    new_DR[i] = dr[i];
                }

                ds.Tables[targetTable].Rows.Add(new_DR);
                // The generated INSERT is sent here, before the stored-procedure lookup that reads
                // the new row's values.
                da.Update(ds, targetTable);
                DateTime ddate; DataTable dt1;
                switch (targetTable)
                {
                    case "tblAnamnese":

                        // Columns are used by position. Column 2's date is reduced to its date
                        // part through ToShortDateString and Convert.ToDateTime, then formatted as
                        // yyyy-MM-dd by ToDate. Column 1 is inserted unquoted, while columns 9 and
                        // 17 are escaped and quoted.
                        ddate = Convert.ToDateTime(ds.Tables[targetTable].Rows[1][2]);
                        dt1 = Query("CALL LookupNewDStblAnamnese(" + ds.Tables[targetTable].Rows[1][1]?.ToString() + "," + "'" + ToDate(Convert.ToDateTime(ddate.ToShortDateString())) + "'" + "," + "'" + EscapeSql(ds.Tables[targetTable].Rows[1][9]?.ToString()) + "'" + "," + "'" + EscapeSql(ds.Tables[targetTable].Rows[1][17]?.ToString()) + "'" + ");", false, false, false);
                        // The first column of the first result row becomes the returned ID. An
                        // empty result throws, which leads to the message box and "".
                        newID = dt1.Rows[0][0].ToString();
                        break;
                    case "tblFragenAnamneseDetails":
                        dt1 = Query("CALL LookUptblFragenAnamneseDetails(" + ds.Tables[targetTable].Rows[1][1]?.ToString() + "," + ds.Tables[targetTable].Rows[1][2]?.ToString() + ");", false, false, false);
                        newID = dt1.Rows[0][0].ToString();
                        break;
                }
                // With Close false the connection stays open for the caller. On an exception it is
                // never closed here.
                if (Close)
                {
                    CloseSession();
                }
                return newID;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return "";
            }

        }
        /// <summary>
        /// Builds year-month-day text with zero-padded month and day; month 3 becomes "03". The
        /// year is not padded, so years below 1000 give fewer than four digits.
        /// </summary>
        public override string ToDate(DateTime _date)
        {
            string fulldate = _date.Year.ToString();
            fulldate += "-";
            if (_date.Month < 10)
            {
                fulldate += "0";
            }
            fulldate += _date.Month.ToString();
            fulldate += "-";
            if (_date.Day < 10)
            {
                fulldate += "0";
            }
            fulldate += _date.Day.ToString();

            return fulldate;

        }
        /// <summary>
        /// The date part works as in ToDate. The time comes from ToLongTimeString in the current
        /// culture, so it reads "14:05:07" in a culture with an HH:mm:ss pattern but may read
        /// "2:05:07 PM" in another culture. Fractional seconds are dropped.
        /// </summary>
        public override string ToDateTime(DateTime _date)
        {
            string fulldate = _date.Year.ToString();
            fulldate += "-";
            if (_date.Month < 10)
            {
                fulldate += "0";
            }
            fulldate += _date.Month.ToString();
            fulldate += "-";
            if (_date.Day < 10)
            {
                fulldate += "0";
            }
            fulldate += _date.Day.ToString();
            fulldate = fulldate + " " + DateTime.Parse(_date.ToString()).ToLongTimeString();
            return fulldate;

        }

        /// <summary>
        /// Zero maps to false; any other value, including negatives, maps to true.
        /// </summary>
        public override bool ToBool(int _value)
        {
            bool boolvalue;
            if (_value == 0)
                boolvalue = false;
            else
                boolvalue = true;
            return boolvalue;
        }
        /// <summary>
        /// Stores a bool as 0 or 1; the sheet UpdateQuery uses it for boolean columns.
        /// </summary>
        public override int ToBool(bool _value)
        {
            int intvalue;
            if (_value == false)
                intvalue = 0;
            else
                intvalue = 1;
            return intvalue;
        }

        /// <summary>
        /// Only -1 and 1 count as true, so 2 gives false here although ToBool(int) would give true.
        /// </summary>
        public override bool FromBool(int _value)
        {
            bool result;
            if (_value == -1 | _value == 1)
                result = true;
            else
                result = false;
            return result;
        }

        /// <summary>
        /// Allocates an array of the stream's total Length and fills it with a single Read from the
        /// current position.
        /// </summary>
        public override byte[] SavePicToDB(FileStream filestream)
        {
            byte[] aBinary;
            aBinary = new byte[filestream.Length];
            filestream.Read(aBinary, 0, aBinary.Length);
            return aBinary;

        }

        /// <summary>
        /// Writes the blob to "&lt;current dir&gt;\temp&lt;index&gt;&lt;filetype&gt;", overwriting
        /// any earlier file, then reopens it read-only. filetype should include its dot, so index 2
        /// and ".png" give "temp2.png". The caller owns the returned stream and must dispose of it.
        /// </summary>
        public override FileStream GetPicFromDB(byte[] blob, string filetype, int index)
        {
            FileStream theFile = new FileStream(Directory.GetCurrentDirectory() + "\\temp" + index + filetype, FileMode.Create, FileAccess.Write);
            theFile.Write(blob, 0, blob.Length);
            theFile.Close();
            return new FileStream(Directory.GetCurrentDirectory() + "\\temp" + index + filetype, FileMode.Open, FileAccess.Read);
        }

        public override System.Drawing.Image byteArrayToImage(byte[] byteArrayIn)
        {
            try
            {
                // The MemoryStream stays open because GDI+ needs the source stream for as long as
                // the image lives. Any decoding failure falls back to a.bmp in the application
                // base directory.
                return System.Drawing.Image.FromStream(new MemoryStream(byteArrayIn));
            }
            catch
            {
                return System.Drawing.Image.FromStream(new FileStream(AppDomain.CurrentDomain.BaseDirectory + "\\a.bmp", FileMode.Open, FileAccess.Read));
            }
        }
        /// <summary>
        /// Serializes the whole object graph with BinaryFormatter, so every object reachable from
        /// obj must be marked serializable.
        /// </summary>
        public override byte[] SaveObjToDB(object obj)
        {
            MemoryStream ms = new MemoryStream();
            System.Runtime.Serialization.IFormatter formatter = new BinaryFormatter();
            formatter.Serialize(ms, obj);
            return ms.GetBuffer();
        }

        public override object GetObjFromDB(byte[] bytes)
        {
            MemoryStream ms = new MemoryStream(bytes);
            IFormatter formatter = new BinaryFormatter();
            // Type resolution during deserialization goes through K3Daten.StoredDataBinder.
            formatter.Binder = new K3Daten.StoredDataBinder();
            return formatter.Deserialize(ms);
        }
        /// <summary>
        /// Mediaconnections over dll/ Im falle von fehlende Verbindung false
        /// </summary>
        /// <returns></returns>
        public override bool OpenSessionMedia()
        {
            // Opens only a Closed media connection. An already open connection returns false, not
            // true, and an error is shown in a message box.
            bool success = false;
            if (g_connectMedia.State == System.Data.ConnectionState.Closed)
            {
                try
                {
                    g_connectMedia.Open();
                    success = true;
                }
                catch (MySql.Data.MySqlClient.MySqlException ex)
                {
                    MessageBox.Show(ex.Message);
                    success = false;

                }
            }
            return success;

        }

        /// <summary>
        /// Mirrors CloseSession for the media connection.
        /// </summary>
        public override bool CloseSessionMedia()
        {
            bool success = false;
            if (g_connectMedia.State == System.Data.ConnectionState.Open)
            {

                try
                {
                    g_connectMedia.Close();
                    success = true;
                }
                catch (MySql.Data.MySqlClient.MySqlException ex)
                {
                    MessageBox.Show(ex.Message);
                    success = false;
                }
            }
            return success;

        }
        /// <summary>
        /// Opens the media connection, fills the table and always closes the connection again.
        /// There is no retry; errors are shown and a possibly empty table is returned.
        /// </summary>
        public override DataTable Query(string _query, bool write, bool _dbConnectMedia)
        {
            OpenSessionMedia();
            DataTable table = new DataTable();
            try
            {
                da = new MySqlDataAdapter(_query, g_connectMedia);
                cb = new MySqlCommandBuilder(da);
                da.Fill(table);
            }
            catch (MySql.Data.MySqlClient.MySqlException ex)
            {
                MessageBox.Show(ex.Message);
            }
            CloseSessionMedia();
            return table;
        }

        /// <summary>
        /// Handles only the faqbilder table. For any other name the DataSet stays empty, so
        /// da.Update finds no such table, and the exception path shows a message and returns "".
        /// </summary>
        public override string UpdateQueryMedia(string targetTable, DataRow dr, bool _newRow)
        {
            try
            {
                string success = "";
                string qString = "SELECT * FROM {0};";
                DataSet ds = new DataSet();
                OpenSessionMedia();
                da = new MySqlDataAdapter(String.Format(qString, targetTable), g_connectMedia);
                cb = new MySqlCommandBuilder(da);

                // Matches rows on WoroIDFragenBilder. Unlike the main UpdateQuery, every column is
                // copied, DBNull values included. The three-argument Query call closes the media
                // connection opened above, so Fill and Update reopen and close it themselves.
                if (targetTable == "faqbilder" & _newRow != true)
                {
                    DataTable dt = Query("SELECT * FROM faqbilder", false, true);
                    da.Fill(ds, targetTable);
                    foreach (DataRow row in ds.Tables[targetTable].Rows)
                    {
                        if (row["WoroIDFragenBilder"].ToString() == dr["WoroIDFragenBilder"].ToString())
                        {
                            for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
                            {
                                row[i] = dr[i];
                            }
                            break;
                        }
                    }
                }
                // A new picture row is copied column by column by position and then inserted by
                // da.Update.
                if (targetTable == "faqbilder" & _newRow == true)
                {
                    da.Fill(ds, targetTable);
                    DataRow ins_tblBilder = ds.Tables[targetTable].NewRow();
                    for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
                    {
                        ins_tblBilder[i] = dr[i];
                    }
                    ds.Tables[targetTable].Rows.Add(ins_tblBilder);
                }
                da.Update(ds, targetTable);
                CloseSessionMedia();
                return success;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Maps a name to one stored-procedure CALL, with parameters escaped and single-quoted.
        /// Unknown names do nothing. Each call goes through the two-argument Query, so it gets the
        /// reconnect retries and closes the connection afterwards.
        /// </summary>
        public override void QueryDiagnosisConfig(string queryname, string param1, string param2)
        {
            switch (queryname)
            {
                case "ConfinsRootElement":
                    Query("CALL ConfinsRootElement('" + EscapeSql(param1) + "');", false);
                    break;
                case "ConfUpdateHierarchy":
                    Query("CALL ConfUpdateHierarchy('" + EscapeSql(param1) + "','" + EscapeSql(param2) + "');", false);
                    break;
                case "ConfUpdateHierarchyRoot":
                    Query("CALL ConfUpdateHierarchyRoot('" + EscapeSql(param1) + "');", false);
                    break;
                case "ConfMoveSubtree":
                    Query("CALL ConfMoveSubtree('" + EscapeSql(param1) + "','" + EscapeSql(param2) + "');", false);
                    break;
                case "ConfMoveSubtreeRoot":
                    Query("CALL ConfMoveSubtreeRoot('" + EscapeSql(param1) + "');", false);
                    break;
                case "ConfinsRootHierarchy":
                    Query("CALL ConfinsRootHierarchy('" + EscapeSql(param1) + "','" + EscapeSql(param2) + "');", false);
                    break;
                case "delhierarchie":
                    Query("CALL delhierarchie('" + EscapeSql(param1) + "');", false);
                    break;
                case "ConfInsBegriffe":
                    // param2 is passed as an unquoted number when it parses as a long, and as SQL
                    // NULL otherwise; "42" gives ",42," and "abc" gives ",NULL,". The other
                    // arguments are the quoted text 'NULL', two empty strings, a freshly generated
                    // braced GUID and 'true'.
                    Query("CALL ConfInsBegriffe('" + EscapeSql(param1) + "','NULL','NULL','NULL','NULL'," + (long.TryParse(param2, out long idInt) ? idInt.ToString() : "NULL") + ",'" + String.Empty + "','" + string.Empty + "','{" + Guid.NewGuid().ToString() + "}','true');", false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same dispatch pattern as QueryDiagnosisConfig for the treatment procedures; unknown
        /// names do nothing.
        /// </summary>
        public override void QueryBehandlungConfig(string queryname, string param1, string param2)
        {
            switch (queryname)
            {
                case "ConfInsBehandlungRoot":
                    Query("CALL ConfInsBehandlungRoot('" + EscapeSql(param1) + "');", false);
                    break;
                case "ConfUpdBehandlungHierarchie":
                    Query("CALL ConfUpdBehandlungHierarchie('" + EscapeSql(param1) + "','" + EscapeSql(param2) + "');", true);
                    break;
                case "ConfUpdBehandlungHierarchieRoot":
                    Query("CALL ConfUpdBehandlungHierarchieRoot('" + EscapeSql(param1) + "');", true);
                    break;
                case "ConfMoveBehandlungSubtree":
                    Query("CALL ConfMoveBehandlungSubtree('" + EscapeSql(param1) + "','" + EscapeSql(param2) + "');", false);
                    break;
                case "ConfMoveBehandlungSubtreeRoot":
                    Query("CALL ConfMoveBehandlungSubtreeRoot('" + EscapeSql(param1) + "');", true);
                    break;
                case "ConfInsBehandlungRootHierarchie":
                    Query("CALL ConfInsBehandlungRootHierarchie('" + EscapeSql(param1) + "','" + EscapeSql(param2) + "');", false);
                    break;
                case "ConfDelBehandlungHierarchie":
                    Query("CALL ConfDelBehandlungHierarchie('" + EscapeSql(param1) + "');", true);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Backslash-escapes quotes and other special characters through MySqlHelper.EscapeString,
        /// so a'b becomes a\'b. Null passes through as null, which the concatenations in the
        /// callers turn into an empty quoted value ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Identifies this backend as "MySQL".
        /// </summary>
        public override string TypeOf()
        {
            return "MySQL";
        }
    }
}
