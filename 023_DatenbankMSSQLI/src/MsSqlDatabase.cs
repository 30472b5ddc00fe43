/*
 * Implements the SQL Server variant of the CDBAL database layer, holding two SqlConnections (main
 * catalog and media catalog) plus XPO sessions built on a lazily created ThreadSafeDataLayer. Raw
 * SQL enters through the Query overloads. Text containing CALL is taken apart by hand into a
 * stored procedure name and Variant parameters named Parameter_2, Parameter_3 and so on, and
 * anything else runs as plain text; a write flag picks ExecuteNonQuery over loading a DataTable.
 * The UpdateQuery methods round-trip rows through SqlDataAdapter and SqlCommandBuilder, while the
 * two Config methods chain stored procedures and renumbering passes over the Master/Slave numbers
 * of two hierarchy tables. The last command, adapter and parser scratch strings live in instance
 * fields that each call using them overwrites, and ConnectString is static, so the most recently
 * constructed instance decides what dbSession returns.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Reflection;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Providers;
using DevExpress.Xpo.Metadata;
using Datenbank.DBAL;

namespace Datenbank.MSSQLI
{
    public class CMSSQLI : CDBAL
    {
        #region variables

        #region Q-Connection
        private const string ConnectStringFormat = "Provider=Microsoft.Jet.OLEDB.4.0; Data source={0};";
        /// <summary>
        /// Static, so it is shared by every instance: each constructor call replaces it, and
        /// dbSession returns whatever the latest construction stored.
        /// </summary>
        private static string ConnectString;
        private static string ConnectStringMedia;
        /// <summary>
        /// DBConnection 
        /// </summary>
        public SqlConnection g_connect;
        /// <summary>
        /// Second connection whose catalog is the media database passed to the constructor; it is
        /// used by OpenSessionMedia, CloseSessionMedia, the three-argument Query and
        /// UpdateQueryMedia.
        /// </summary>
        private SqlConnection g_connectMedia;
        /// <summary>
        /// The adapter and its command builder are replaced by each UpdateQuery call, so they only
        /// describe the most recent operation; SqlCommandBuilder derives INSERT and UPDATE
        /// statements from the adapter's SELECT, which therefore has to return the table's key
        /// columns for updates to work.
        /// </summary>
        private SqlDataAdapter da;
        private SqlCommandBuilder cb;
        /// <summary>
        /// Holds the command built by the latest Query call; every Query overload assigns a new one
        /// before executing.
        /// </summary>
        private SqlCommand comm;
        /// <summary>
        /// Server, catalog and credentials kept from the constructor; an empty user name there
        /// selects integrated security instead of a SQL login.
        /// </summary>
        private string server;
        private string database;
        private string username;
        private string pwd;
        private string path1;
        private string port;
        /// <summary>
        /// Scratch strings for the CALL parsers: st1 first collects the procedure name up to '('
        /// and later holds each comma piece, while stst accumulates a quoted argument that was
        /// split at its inner commas until the piece ending in a quote completes it.
        /// </summary>
        private string st1;
        private string stst;
        /// <summary>
        /// query_ receives the rewritten text of CreateQuery and CreateQueryMedia; queryString and
        /// queryString1 hold the SELECT templates of UpdateQuery and UpdateQueryMedia.
        /// </summary>
        private string query_;
        private string queryString;
        private string queryString1;
        #endregion
        #region Q-DB
        /// <summary>
        /// Connection string with the XpoProvider=MSSqlServer prefix, which is how XPO picks its
        /// SQL Server provider; filled by the constructor.
        /// </summary>
        public override string XPOConnectionString { get; set; }
        /// <summary>
        /// Chooses which persistent-class assemblies feed the schema: false uses K3DBAL, true uses
        /// BusinessObjectsLibrary plus the assembly holding the permission policy role base class.
        /// It has to be set before DataLayer is first read, because the data layer is built once
        /// and then cached.
        /// </summary>
        public override bool UseInBlazorWithObjectSpaceClasses { get; set; } = false;
        /// <summary>
        /// Volatile so that the unlocked first check in DataLayer sees a fully published instance
        /// written by another thread.
        /// </summary>
        private volatile IDataLayer fDataLayer;
        #endregion

        #endregion

        #region Construktor

        /// <summary>
        /// Builds both connection strings from one SqlConnectionStringBuilder so they differ only
        /// in InitialCatalog. The connections are created here but not opened. Example: server S,
        /// database D, media database M and user U give a main string with Initial Catalog=D and a
        /// media string with Initial Catalog=M, both logging in as U with the given password.
        /// </summary>
        public CMSSQLI(string _server, string _database, string _UserName, string _pwd, string _databaseMedia, string _port = "1433")
        {
            // variablen aus dbconnection an CDBConnection
            database = _database;
            server = _server;
            username = _UserName;
            pwd = _pwd;
            port = _port;

            // DBConny erzeugen und parameter setzen

            ConnectString = MSSqlConnectionProvider.GetConnectionString(server, username, pwd, database);
            SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder();
            connectionString.DataSource = server;
            connectionString.InitialCatalog = database;
            // IsNullOrEmpty treats null and an empty user name alike, so either one yields
            // Integrated Security=True and the password is not placed in the string.
            if (string.IsNullOrEmpty(username))
            {
                connectionString.IntegratedSecurity = true;
            }
            else
            {
                connectionString.UserID = username;
                connectionString.Password = pwd;
            }
            g_connect = new SqlConnection(connectionString.ConnectionString);
            // Copying the finished string into a new builder keeps server and credentials
            // identical and changes only the catalog.
            SqlConnectionStringBuilder mediaConnectionString = new SqlConnectionStringBuilder(connectionString.ConnectionString);
            mediaConnectionString.InitialCatalog = _databaseMedia;
            g_connectMedia = new SqlConnection(mediaConnectionString.ConnectionString);

            // XPO Verbindung
            XPOConnectionString = "XpoProvider=MSSqlServer;" + connectionString.ConnectionString;
            // ConStringThreadSave, declared in the base class, gets the same text; it is the
            // string GetDataLayer hands to XpoDefault.GetConnectionProvider.
            ConStringThreadSave = "XpoProvider=MSSqlServer;" + connectionString.ConnectionString;
        }

        #endregion

        #region XPO

        // für XafSolution Application und WindowsFormsApplication
        public override SimpleDataLayer dbSessionDL()
        {
            // Each call wraps the shared g_connect in a new MyCustomXPOMSSQLI store with
            // AutoCreateOption.DatabaseAndSchema and returns a new SimpleDataLayer; nothing is
            // cached between calls.
            return new SimpleDataLayer(new MyCustomXPOMSSQLI(g_connect, AutoCreateOption.DatabaseAndSchema));
        }

        public override SimpleDataLayer dbSessionDL(bool ohneSchemaUpdate)
        {
            return new SimpleDataLayer(new MyCustomXPOMSSQLI(g_connect, AutoCreateOption.DatabaseAndSchema));
        }
        /// <summary>
        /// String für XPO-Session
        /// </summary>
        /// <returns>synchronoized Connection String</returns>
        public override string dbSession()
        {
            // Returns the static string set by whichever instance was constructed last.
            return ConnectString;
        }

        /// <summary>
        /// Session für XPO-Objecte erzeugen
        /// </summary>
        /// <returns>Neue XPO-Session</returns>
        public override Session GetNewSession()
        {
            // The session uses the shared DataLayer property, so creating the first session
            // triggers GetDataLayer and its schema loading.
            Session session = new Session(DataLayer);

            Thread th, th1;
            if (!UseInBlazorWithObjectSpaceClasses)
            {
                th = new Thread(delegate () { session.UpdateSchema(Assembly.Load("K3DBAL")); });
            }
            else
            {
                th = new Thread(delegate ()
                {
                    session.UpdateSchema(Assembly.Load("BusinessObjectsLibrary"));
                    session.UpdateSchema(typeof(DevExpress.Persistent.BaseImpl.PermissionPolicy.PermissionPolicyRoleBase).Assembly);
                });
            }

            th1 = new Thread(delegate () { session.UpdateSchema(Assembly.Load("TranslationStrings")); });

            // Both settings switch off XPO's optimistic-locking checks for this session, so saving
            // does not fail when another writer changed the same object in the meantime.
            session.LockingOption = LockingOption.None;
            session.OptimisticLockingReadBehavior = OptimisticLockingReadBehavior.Ignore;

            return session;
        }

        /// <summary>
        /// Session für XPO-Objecte erzeugen
        /// </summary>
        /// <returns>Neue XPO-Session</returns>
        public override UnitOfWork GetNewUnitOfWork()
        {
            // Same setup as GetNewSession, except that a UnitOfWork collects changes until
            // CommitChanges is called.
            UnitOfWork unitOfWork = new UnitOfWork(DataLayer);

            Thread th, th1;
            if (!UseInBlazorWithObjectSpaceClasses)
            {
                th = new Thread(delegate () { unitOfWork.UpdateSchema(Assembly.Load("K3DBAL")); });
            }
            else
            {
                th = new Thread(delegate ()
                {
                    unitOfWork.UpdateSchema(Assembly.Load("BusinessObjectsLibrary"));
                    unitOfWork.UpdateSchema(typeof(DevExpress.Persistent.BaseImpl.PermissionPolicy.PermissionPolicyRoleBase).Assembly);
                });
            }

            th1 = new Thread(delegate () { unitOfWork.UpdateSchema(Assembly.Load("TranslationStrings")); });
            unitOfWork.LockingOption = LockingOption.None;
            unitOfWork.OptimisticLockingReadBehavior = OptimisticLockingReadBehavior.Ignore;

            return unitOfWork;
        }

        public override ExplicitUnitOfWork GetExplicitNewUnitOfWork()
        {
            // An ExplicitUnitOfWork runs its work inside an explicit database transaction that
            // stays open until it is committed or rolled back, so keeping the object alive keeps
            // that transaction alive.
            ExplicitUnitOfWork unitOfWork = new ExplicitUnitOfWork(DataLayer);

            Thread th = new Thread(delegate () { unitOfWork.UpdateSchema(Assembly.Load("K3DBAL")); });
            Thread th1 = new Thread(delegate () { unitOfWork.UpdateSchema(Assembly.Load("TranslationStrings")); });
            unitOfWork.LockingOption = LockingOption.None;
            unitOfWork.OptimisticLockingReadBehavior = OptimisticLockingReadBehavior.Ignore;

            return unitOfWork;
        }

        /// <summary>
        /// Gibt das DataLayer für eine Klasse zurück unabhängig ob die Werkzeug erstellt wird oder in einem BO-Objekt
        /// </summary>
        public override IDataLayer DataLayer
        {
            // Double-checked lazy creation: the outer check avoids taking the lock once the layer
            // exists, and the inner check under lockObject stops two threads that both saw null
            // from building two layers. lockObject is static, so creation is serialized across all
            // instances while the cached layer itself belongs to this instance.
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
        /// Gibt das DataLayer für ein XPObject zurück
        /// </summary>
        /// <returns>DataLayer</returns>
        public override IDataLayer GetDataLayer()
        {
            // ThreadSafeDataLayer needs every persistent class registered before it is created, so
            // the dictionary is filled from the chosen assemblies first; classes from any assembly
            // not loaded here are unknown to the resulting layer.
            ReflectionDictionary mydict = new ReflectionDictionary();

            // AutoCreateOption.DatabaseAndSchema lets the provider create the database and missing
            // schema objects; the provider type comes from the XpoProvider prefix in
            // ConStringThreadSave.
            IDataStore store = new STASafeDataStore(XpoDefault.GetConnectionProvider(ConStringThreadSave, AutoCreateOption.DatabaseAndSchema));

            if (!UseInBlazorWithObjectSpaceClasses)
            {
                mydict.GetDataStoreSchema(Assembly.Load("K3DBAL"));
            }
            else
            {
                mydict.GetDataStoreSchema(Assembly.Load("BusinessObjectsLibrary"));
                mydict.GetDataStoreSchema(typeof(DevExpress.Persistent.BaseImpl.PermissionPolicy.PermissionPolicyRoleBase).Assembly);
            }

            // TranslationStrings is registered in both branches.
            mydict.GetDataStoreSchema(Assembly.Load("TranslationStrings"));

            return new ThreadSafeDataLayer(mydict, store);
        }

        #endregion

        #region Media-Methoden

        private void DBCopy(string _filename, string _dirname)
        {
        }
        #endregion

        #region Statusmethoden DB
        /// <summary>
        /// Verbindung zur Datenbank öffnen
        /// </summary>
        /// <returns>Status</returns>
        public override bool OpenSession()
        {
            bool falg = false;
            // Only a Closed connection is opened. The result is true only when this call opened
            // it; an already open or broken connection, or an Open that throws, all give false, so
            // false does not mean the connection is unusable. Most callers in this class ignore
            // the result.
            if (g_connect.State == System.Data.ConnectionState.Closed)
            {
                try
                {
                    g_connect.Open();
                    falg = true;
                }
                catch (Exception)
                {
                    falg = false;
                }
            }
            return falg;
        }
        /// <summary>
        /// Verbindung zur Datenbank schließen
        /// </summary>
        /// <returns>Status</returns>
        public override bool CloseSession()
        {
            bool falg = false;
            // Mirrors OpenSession: true only when this call closed an Open connection; any other
            // state returns false without action, and exceptions from Close are swallowed.
            if (g_connect.State == System.Data.ConnectionState.Open)
            {
                try
                {
                    g_connect.Close();
                    falg = true;
                }
                catch (Exception)
                {
                    falg = false;
                }
            }
            return falg;
        }

        #endregion

        #region Datenbankmethoden
        /// <summary>
        /// Allgemeine ausführen von bestimmten Befehlen m. verschiedenen Parametern (vor 2009 )
        /// </summary>
        /// <param name="_query"></param>
        /// <param name="write"></param>
        /// <returns></returns>
        public override DataTable Query(string _query, bool write)
        {

            // Works on g_connect and leaves it open afterwards. Every exception, from parsing or
            // from SQL Server, is shown in a WinForms message box and the empty or partly loaded
            // table is returned; nothing is thrown to the caller. Text containing CALL becomes a
            // stored-procedure call, everything else runs as CommandType.Text.
            if (!OpenSession())
                OpenSession();
            /*
             * Die gesamte Query irgendwie in DataTable oder DataSet umwandeln
            */
            string rms;
            // keyval ends up as [CALL, procedure name, argument, argument, ...]; the argument at
            // index i is bound as Parameter_i, so parameter names start at Parameter_2.
            ArrayList keyval = new ArrayList();// werte die in parameter abgelegt werden
            DataTable dt = new DataTable();
            bool flg = false; // für "'und'"
            bool complete = true; // für "gesplittete" queries (not finished) 
            ArrayList querysplittet = new ArrayList(); // Array mit den aufgeteilten werten split(',')
            try
            {
                #region query holen
                // The test is case-sensitive and matches CALL anywhere in the text. Doubled quotes
                // become '|||' first so an empty literal survives splitting as a non-empty piece;
                // once the quotes are stripped below, ||| turns into one space, so an argument
                // written as '' reaches the procedure as a single space.
                if (_query.Contains("CALL"))
                {
                    _query = _query.Replace("''", "'|||'");
                    int count = 0;

                    // Keeps the first two non-empty space-separated words. Example: "CALL
                    // proc('a',5);" yields CALL and proc('a',5);. With fewer than two words
                    // keyval[1] throws and the catch reports it.
                    foreach (string keyword in _query.Split(' '))
                    {
                        if (keyword.Length > 0)
                        {
                            if (count == 2)
                            {
                                break;
                            }
                            keyval.Add(keyword);
                            count += 1;
                        }
                    }
                    // Cuts the second word at its first '(' so keyval[1] becomes the bare
                    // procedure name, e.g. proc('a',5); becomes proc. A name followed by a space
                    // before '(' has no parenthesis in this word and is kept whole.
                    if (keyval[1].ToString().Contains("("))
                    {
                        st1 = string.Empty;
                        for (int i = 0; i < keyval[1].ToString().Length; i++)
                        {
                            if (keyval[1].ToString().Substring(i, 1) == "(")
                            {
                                keyval[1] = st1;
                                break;
                            }
                            else
                            {
                                st1 = st1 + keyval[1].ToString().Substring(i, 1);
                            }
                        }
                    }


                    flg = false;
                    // Drops everything up to and including the first '(' and removes every ");",
                    // leaving only the argument list, e.g. 'a',5. After this loop complete is
                    // false whenever a '(' was found, whatever character followed it; without any
                    // '(' it stays true and no arguments are parsed.
                    for (int i = 0; i < _query.Length; i++)
                    {
                        if (_query.Substring(i, 1) == "(")
                        {
                            if (!flg)
                            {
                                // überprüfen, ob string geöffnet wird
                                if (_query.Substring(i + 1, 1) == "'")
                                {
                                    complete = true;
                                }
                                else
                                {
                                    complete = false;
                                }
                                _query = _query.Remove(0, i + 1);
                                flg = true;
                            }
                            _query = _query.Replace(");", "");
                            complete = false;
                            break;
                        }
                        else
                        {
                            complete = true;
                        }

                    }

                    if (!complete)
                    {
                        // Splits the argument list at every comma and drops empty pieces, so a
                        // literal containing a comma arrives in several pieces that the next loop
                        // glues back together.
                        foreach (var substring in _query.Split(','))
                        {
                            if (substring.Length > 0)
                            {
                                querysplittet.Add(substring);
                            }
                        }
                    }

                    complete = false;
                    // Classifies each piece by its first and last character. A piece quoted at
                    // both ends is one literal and loses its quotes. A piece that only starts with
                    // a quote opens a run in stst; following pieces are appended with their comma
                    // restored, and the piece ending in a quote closes the run and adds it.
                    // Unquoted pieces outside a run are added unchanged. Example: 'x,y' splits
                    // into 'x and y' and is rebuilt as 'x,y'.
                    for (int i = 0; i < querysplittet.Count; i++)
                    {
                        rms = querysplittet[i].ToString();
                        #region überprüfen, ob singlequotationmarks vorhanden sind (ab und an)
                        if (rms.Substring(0, 1) == "'" & rms.Substring(rms.Length - 1, 1) == "'")
                        {
                            rms = rms.Replace("'", "");
                            keyval.Add(rms);

                        }
                        else if (rms.Substring(0, 1) == "'")
                        {
                            complete = true;
                            stst = stst + rms;
                        }
                        else if (rms.Substring(rms.Length - 1, 1) == "'")
                        {
                            complete = false;
                            stst = stst + "," + rms;
                            keyval.Add(stst);
                            stst = string.Empty;
                        }
                        else if (complete)
                        {
                            stst = stst + "," + rms;
                        }
                        else
                        {
                            if (rms.Substring(0, 1) != "'" & rms.Substring(rms.Length - 1, 1) != "'")
                            {
                                keyval.Add(rms);
                            }
                        }
                        #endregion

                    }

                    // From here on the command is a stored procedure named by keyval[1]. Each
                    // argument from index 2 loses any remaining quotes, such as those around a
                    // rebuilt run, gets ||| turned into a space, and is bound as a
                    // SqlDbType.Variant string. Worked result for "CALL proc('a',5);": procedure
                    // proc with Parameter_2 = a and Parameter_3 = 5, the 5 being sent as text.
                    _query = keyval[1].ToString();
                    comm = new SqlCommand(_query, g_connect);
                    comm.CommandType = CommandType.StoredProcedure;
                    if (keyval.Count > 2)
                    {
                        for (int i = 2; i < keyval.Count; i++)
                        {

                            rms = keyval[i].ToString();
                            keyval[i] = rms.Replace("'", "");
                            rms = keyval[i].ToString();
                            keyval[i] = rms.Replace("|||", " ");
                            comm.Parameters.Add("Parameter_" + i, SqlDbType.Variant);
                            comm.Parameters["Parameter_" + i].Value = keyval[i];
                        }
                    }

                }
                else
                {
                    comm = new SqlCommand(_query, g_connect);
                    comm.CommandType = CommandType.Text;
                }
                #endregion

                // write selects ExecuteNonQuery and discards the affected-row count, returning the
                // still empty table; otherwise the reader's rows and columns are loaded into dt.
                if (write)
                {
                    int dr = comm.ExecuteNonQuery();
                }
                else
                {
                    dt.Load(comm.ExecuteReader());
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }

            return dt;
        }


        #region Ergänzungen fr Sub_Methode
        /// <summary>
        /// Copy of the most recent text passed to the four-argument Query; parsing rewrites the
        /// local _query, and the retry path restores the original from here.
        /// </summary>
        private string _QueryRem;
        public string queryRem
        {
            get { return _QueryRem; }
            set { _QueryRem = value; }
        }

        public override bool isOpen()
        {
            // True only for the exact Open state; every other state counts as not open.
            if (g_connect.State == System.Data.ConnectionState.Open)
                return true; else
                return false;
        }

        /// <summary>
        /// Allgemeine ausfhren von bestimmten Befehlen m. verschiedenen Parametern            
        /// </summary>
        /// <param name="_query">zu bearbeitende Query</param>
        /// <param name="write">schreiben? ja/nein</param>
        /// <param name="OpenSession1">Session öffnen? ja/nein</param>
        /// <param name="CloseSession1">Session schließen? ja/nein</param>
        /// <returns>Rückgabe eines Daten bzw. InfoCONTAINER</returns>
        public override DataTable Query(string _query, bool write, bool OpenSession1, bool CloseSession1)
        {
            // Parses like the two-argument Query, with optional open and close around it and one
            // retry. An exception whose message contains "Execute" triggers a single OpenSession
            // and a reparse of the original text from queryRem; any other exception, and a second
            // failure, ends the loop silently. The caller then gets an empty table and cannot tell
            // it from an empty result. The Config methods pass false for both flags so a whole
            // sequence runs on one connection.
            queryRem = _query;
            DataTable dt;

            // Guards the retry so a lasting failure cannot loop forever; it is set before the
            // second attempt and not reset within the call.
            bool reconnected = false;
            while (true) // schleife für reconnection
            {

                if (OpenSession1)
                {
                    OpenSession();
                }

                // myAL => Liste der in einzelen keywords' zerlegten Querys wird zwischengespeichert

                ArrayList myAL = new ArrayList();
                dt = new DataTable();
                bool flg = true; // bei "'und'"
                ArrayList myAL1 = new ArrayList();

                bool complete = false;
                try
                {
                    #region Select Query

                    if (_query.Contains("CALL"))
                    {
                        _query = _query.Replace("''", "'|||'");

                        // for-schleife => zum Trennen von Query nach bestimmte Zeichen
                        int count = 0;
                        foreach (string keyword in _query.Split(' '))
                        {
                            if (keyword.Length > 0)
                            {
                                if (count == 2)
                                {
                                    break;
                                }
                                myAL.Add(keyword);
                                count += 1;

                            }
                        }

                        if (myAL[1].ToString().Contains("("))
                        {
                            st1 = string.Empty;

                            for (int i = 0; i < myAL[1].ToString().Length; i++)
                            {
                                if (myAL[1].ToString().Substring(i, 1) == "(")
                                {
                                    myAL[1] = st1;

                                    break;
                                }
                                else
                                {
                                    st1 = st1 + myAL[1].ToString().Substring(i, 1);
                                }
                            }

                        }

                        // Here complete is set only by this scan: false once a '(' is found and
                        // the text is cut after it, true if there is none, in which case myAL
                        // stays [CALL, name] and the procedure runs without parameters.
                        for (int i = 0; i < _query.Length; i++)
                        {
                            if (_query.Substring(i, 1) == "(")
                            {
                                _query = _query.Remove(0, i + 1);
                                _query = _query.Replace(");", "");

                                complete = false;
                                break;
                            }
                            else
                            {
                                complete = true;
                            }
                        }

                        if (!complete)
                        {
                            #region 1.Trennung nach Zeichen

                            if (!complete)
                            {
                                foreach (var substring in _query.Split(','))
                                {
                                    if (substring.Length > 0)
                                    {
                                        myAL1.Add(substring);
                                    }
                                }
                            }
                            #endregion

                            // flg is the open-run marker for quoted arguments, starting closed;
                            // the branches below follow the same rules as the loop in the
                            // two-argument Query.
                            flg = false;

                            for (int i = 0; i < myAL1.Count; i++)
                            {
                                st1 = myAL1[i].ToString();
                                if (st1.Substring(0, 1) == "'" & st1.Substring(st1.Length - 1, 1) == "'")
                                {
                                    st1 = st1.Replace("'", "");
                                    myAL.Add(st1);

                                }
                                else if (st1.Substring(0, 1) == "'")
                                {
                                    flg = true;
                                    stst = stst + st1;
                                }
                                else if (st1.Substring(st1.Length - 1, 1) == "'")
                                {
                                    flg = false;
                                    stst = stst + "," + st1;
                                    myAL.Add(stst);
                                    stst = string.Empty;
                                }
                                else if (flg)
                                {
                                    stst = stst + "," + st1;
                                }
                                else
                                {
                                    if (st1.Substring(0, 1) != "'" & st1.Substring(st1.Length - 1, 1) != "'")
                                    {
                                        myAL.Add(st1);
                                    }
                                }
                            }
                        }
                        _query = myAL[1].ToString();

                        #region SQL-Command neu erstellen + Parameter
                        // Built anew on each pass of the retry loop, so a retry binds its
                        // parameters to a fresh command.
                        comm = new SqlCommand(_query, g_connect);
                        comm.CommandType = CommandType.StoredProcedure;
                        if (myAL.Count > 2)
                        {
                            for (int i = 2; i < myAL.Count; i++)
                            {
                                st1 = myAL[i].ToString();
                                myAL[i] = st1.Replace("'", "");
                                st1 = myAL[i].ToString();
                                myAL[i] = st1.Replace("|||", " ");
                                comm.Parameters.Add("Parameter_" + i, SqlDbType.Variant);
                                comm.Parameters["Parameter_" + i].Value = myAL[i];
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        comm = new SqlCommand(_query, g_connect);
                        comm.CommandType = CommandType.Text;
                    }

                    #endregion

                    if (write)
                    {
                        int dr = comm.ExecuteNonQuery();
                    }
                    else
                    {
                        dt.Load(comm.ExecuteReader());


                    }
                    // Leaves the loop after success; without it the same statement would execute
                    // again.
                    break;
                }
                catch (Exception e)
                {
                    // A substring test on the message text, so which failures qualify depends on
                    // the provider's wording, such as the message SqlCommand raises when
                    // ExecuteReader or ExecuteNonQuery meets a closed connection.
                    if (e.Message.Contains("Execute") && !reconnected)
                    {
                        reconnected = true;
                        OpenSession();
                        _query = queryRem;
                        continue;

                    }
                    break;
                }
            }
            if (CloseSession1)
            {
                // Reached after success and after any failure, because the loop always ends with
                // break.
                CloseSession();
            }

            return dt;
        }
        /// <summary>
        /// Allgemeine ausfhren von bestimmten Befehlen mit Update ) 
        /// </summary>
        /// <param name="_query"></param>
        /// <param name="write"></param>
        /// <returns>DataTable</returns>
        public override DataTable QueryDBUpdate(string _query, bool write, bool OpenSession1, bool CloseSession1)
        {
            if (OpenSession1)
            {
                OpenSession();
            }

            // myAL => Liste der in einzelen keywords' zerlegten Querys wird zwischengespeichert

            ArrayList myAL = new ArrayList();
            DataTable dt = new DataTable();
            bool flg = true; // bei "'und'"
            ArrayList myAL1 = new ArrayList();

            bool complete = false;
            try
            {
                #region Select Query

                if (_query.Contains("CALL"))
                {
                    _query = _query.Replace("''", "'|||'");

                    // for-schleife => zum Trennen von Query nach bestimmte Zeichen
                    int count = 0;
                    foreach (string keyword in _query.Split(' '))
                    {
                        if (keyword.Length > 0)
                        {
                            if (count == 2)
                            {
                                break;
                            }
                            myAL.Add(keyword);
                            count += 1;

                        }
                    }

                    if (myAL[1].ToString().Contains("("))
                    {
                        st1 = string.Empty;

                        for (int i = 0; i < myAL[1].ToString().Length; i++)
                        {
                            if (myAL[1].ToString().Substring(i, 1) == "(")
                            {
                                myAL[1] = st1;

                                break;
                            }
                            else
                            {
                                st1 = st1 + myAL[1].ToString().Substring(i, 1);
                            }
                        }

                    }

                    for (int i = 0; i < _query.Length; i++)
                    {
                        if (_query.Substring(i, 1) == "(")
                        {
                            _query = _query.Remove(0, i + 1);
                            _query = _query.Replace(");", "");

                            complete = false;
                            break;
                        }
                        else
                        {
                            complete = true;
                        }
                    }

                    if (!complete)
                    {
                        #region 1.Trennung nach Zeichen

                        if (!complete)
                        {
                            foreach (var substring in _query.Split(','))
                            {
                                if (substring.Length > 0)
                                {
                                    myAL1.Add(substring);
                                }
                            }
                        }
                        #endregion

                        flg = false;

                        for (int i = 0; i < myAL1.Count; i++)
                        {
                            st1 = myAL1[i].ToString();
                            if (st1.Substring(0, 1) == "'" & st1.Substring(st1.Length - 1, 1) == "'")
                            {
                                st1 = st1.Replace("'", "");
                                myAL.Add(st1);

                            }
                            else if (st1.Substring(0, 1) == "'")
                            {
                                flg = true;
                                stst = stst + st1;
                            }
                            else if (st1.Substring(st1.Length - 1, 1) == "'")
                            {
                                flg = false;
                                stst = stst + "," + st1;
                                myAL.Add(stst);
                                stst = string.Empty;
                            }
                            else if (flg)
                            {
                                stst = stst + "," + st1;
                            }
                            else
                            {
                                if (st1.Substring(0, 1) != "'" & st1.Substring(st1.Length - 1, 1) != "'")
                                {
                                    myAL.Add(st1);
                                }
                            }
                        }
                    }
                    _query = myAL[1].ToString();

                    #region SQL-Command neu erstellen + Parameter
                    comm = new SqlCommand(_query, g_connect);
                    comm.CommandType = CommandType.StoredProcedure;
                    if (myAL.Count > 2)
                    {
                        for (int i = 2; i < myAL.Count; i++)
                        {
                            st1 = myAL[i].ToString();
                            myAL[i] = st1.Replace("'", "");
                            st1 = myAL[i].ToString();
                            myAL[i] = st1.Replace("|||", " ");
                            comm.Parameters.Add("Parameter_" + i, SqlDbType.Variant);
                            comm.Parameters["Parameter_" + i].Value = myAL[i];
                        }
                    }
                    #endregion
                }
                else
                {
                    comm = new SqlCommand(_query, g_connect);
                    comm.CommandType = CommandType.Text;
                }

                #endregion

                if (write)
                {
                    int dr = comm.ExecuteNonQuery();
                }
                else
                {
                    dt.Load(comm.ExecuteReader());


                }
            }
            catch (Exception e)
            {
                // The error log is read, extended by one row and written back whole. If reading
                // fails, for example because the file does not exist yet, the empty two-column
                // table is written first; the xml folder must already exist, otherwise that write
                // throws out of this catch block.
                DataTable errTable = new DataTable();
                errTable.Columns.Add("query", typeof(string));
                errTable.Columns.Add("message", typeof(string));
                errTable.TableName = "errList";
                try
                {
                    errTable.ReadXml(System.Windows.Forms.Application.StartupPath + "\\xml\\upErrMD.xml");
                }
                catch
                {
                    errTable.WriteXml(System.Windows.Forms.Application.StartupPath + "\\xml\\upErrMD.xml");
                }
                DataRow errRow = errTable.NewRow();
                // For CALL statements this is whatever _query held when the exception occurred,
                // which after parsing may be only the procedure name instead of the full
                // statement.
                errRow[0] = _query;
                errRow[1] = e.Message;
                errTable.Rows.Add(errRow);
                errTable.WriteXml(System.Windows.Forms.Application.StartupPath + "\\xml\\upErrMD.xml");
            }

            if (CloseSession1)
            {
                CloseSession();
            }

            return dt;
        }
        /// <summary>
        /// Inserts TOP 1 after the first word and runs the result as a read through the
        /// two-argument Query. Example: "SELECT Name FROM t" becomes " SELECT TOP 1  Name FROM t",
        /// and the extra spaces do no harm; at most one row comes back. The text has to start with
        /// a single keyword such as SELECT, because a second keyword like DISTINCT would land after
        /// TOP 1.
        /// </summary>
        public override DataTable CreateQuery(string _query)
        {
            ArrayList al = new ArrayList();
            query_ = string.Empty;

            //1. select-keyword
            foreach (string keyword in _query.Split(' '))
            {
                if (keyword.Length > 0)
                {
                    al.Add(keyword);
                }
            }
            //2. index-eintrag
            for (int i = 0; i < al.Count; i++)
            {
                if (i == 1)
                {
                    query_ = query_ + " TOP 1 ";
                }

                query_ = query_ + " " + al[i].ToString();
            }

            return Query(query_, false);
        }
        /// <summary>
        /// Same TOP 1 rewrite as CreateQuery, executed through the three-argument Query, which runs
        /// on the media connection and opens and closes it itself.
        /// </summary>
        public override DataTable CreateQueryMedia(string _query)
        {
            ArrayList al = new ArrayList();
            query_ = string.Empty;

            //1. select-keyword
            foreach (string keyword in _query.Split(' '))
            {
                if (keyword.Length > 0)
                {
                    al.Add(keyword);
                }
            }
            //2. index-eintrag
            for (int i = 0; i < al.Count; i++)
            {
                if (i == 1)
                {
                    query_ = query_ + " TOP 1 ";
                }

                query_ = query_ + " " + al[i].ToString();
            }

            return Query(query_, false, true);
        }
        /// <summary>
        /// Aktualisierung einer speziellen Value in einem Datensatz (von Anamnese-Daten)
        /// </summary>
        /// <param name="targetTable"></param>
        /// <param name="sheetNumber"></param>
        /// <param name="targetColumn"></param>
        /// <returns></returns>
        public override bool UpdateQuery(string targetTable, int sheetNumber, string targetColumn, string Strvalue, bool Bvalue)
        {
            // Loads the rows of targetTable, lower-cased in the SQL, whose IDAnamnese equals
            // sheetNumber, changes targetColumn in the first of them and writes it back through
            // the command builder. Returns false on any exception, including when no row matches
            // and Rows[0] fails.
            try
            {
                //1.
                string qs1 = "SELECT * FROM {0} WHERE IDAnamnese = {1};";

                DataSet ds = new DataSet();

                //2.
                OpenSession();

                //3.
                da = new SqlDataAdapter(string.Format(qs1, targetTable.ToLower(), sheetNumber), g_connect);

                //4.
                cb = new SqlCommandBuilder(da);

                //5.
                da.Fill(ds, targetTable);

                // An empty Strvalue stores ToBool(Bvalue), so Bvalue true writes -1 and false
                // writes 0; any other Strvalue, e.g. "abc", is stored as given whatever Bvalue is.
                if (Strvalue.Length == 0)
                {
                    ds.Tables[targetTable].Rows[0][targetColumn] = ToBool(Bvalue);
                }
                else
                {
                    ds.Tables[targetTable].Rows[0][targetColumn] = Strvalue;
                }

                //7
                da.Update(ds, targetTable);

                //8.
                CloseSession();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Abgetrenntes Update für Datensatz in einer Tabelle ohne Abgleich ob in der anderen bereits vorhanden ist
        /// </summary>
        /// <param name="targetTable">Ziel-Tabelle</param>
        /// <param name="dr">DataRow der Ausgangstabelle</param>
        /// <returns></returns>
        public override string UpdateQuery(string targetTable, DataRow dr, bool _newRow)
        {
            //1.
            try
            {
                #region initialisation
                string str = "";
                int result = 0;
                #endregion
                #region configuration
                // For a new row only the schema is needed, so TOP 1 keeps the fill small; for an
                // update the whole table is loaded because the matching row is searched in memory
                // below.
                if (_newRow)
                {
                    queryString = "SELECT TOP 1 * FROM {0};";
                }
                else
                {
                    queryString = "SELECT * FROM {0};";
                }
                #endregion
                DataRow row;
                DataSet ds = new DataSet();
                // The adapter uses g_connect as it is: Fill and Update open a closed connection
                // for their own duration and close it again, so no OpenSession is needed here.
                da = new SqlDataAdapter(string.Format(queryString, targetTable), g_connect);
                cb = new SqlCommandBuilder(da);

                #region Update or Creation
                //diese Query dient zur Unterscheidung welches feld verwendetwird, zum Abgleich einer vorhandenen werten
                string choice = "";

                // Only these three table names are handled; for any other name nothing is read or
                // written and an empty string comes back. choice names the column used to match dr
                // against the stored rows.
                if (targetTable == "tblnmpatientdiagnosis" || targetTable == "tblkategorien" || targetTable == "tblexterndata")
                {
                    switch (targetTable)
                    {
                        case "tblkategorien":
                            choice = "WoroIDKategorie";
                            break;
                        case "tblnmpatientdiagnosis":
                            choice = "ReferenceworoIDDiagnosis";
                            break;
                        case "tblexterndata":
                            choice = "UniqueFAQIDExtern";
                            break;
                    }


                    if (!_newRow)
                    {

                        //Query, die zuerst verwedent wird, um einen Abgleich der vorhandenen Daten durchzufhren
                        //1.2
                        DataTable current = Query("SELECT * FROM " + targetTable.ToLower(), false);
                        //2
                        da.Fill(ds, targetTable);

                        #region Man bruteforcing loop 
                        //Tabelle erst durchlaufen, um entsprechendes feld in der Quell-Tabelle zu finden und zu updaten
                        // y die fertig bearbeitete datarow
                        foreach (DataRow y in ds.Tables[targetTable].Rows)
                        {
                            // Finds the first stored row whose choice column has the same text as
                            // dr's and copies dr into it by column position, skipping DBNull so
                            // that nulls in dr keep the stored value. dr therefore needs at least
                            // as many columns as the table, in the same order. If no row matches,
                            // nothing changes and Update writes nothing.
                            if (y[choice].ToString() == dr[choice].ToString())
                            {
                                // x werte
                                for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
                                {
                                    if (dr[i] != DBNull.Value)
                                    {
                                        y[i] = dr[i];
                                    }
                                }
                                break;
                            }
                        }
                        #endregion

                    }
                    // For a new row every column is copied by position, DBNull included; a value
                    // that does not convert to the column type throws, and the catch shows it in a
                    // message box.
                    if (_newRow)
                    {
                        //2.
                        da.Fill(ds, targetTable);
                        row = ds.Tables[targetTable].NewRow();
                        for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
                        {
                            row[i] = dr[i];
                        }

                        ds.Tables[targetTable].Rows.Add(row);
                    }
                    //3.
                    da.Update(ds, targetTable);
                }
                #endregion

                return str;
            }
            catch (Exception er)
            {
                System.Windows.Forms.MessageBox.Show(er.Message);
                return "";
            }
        }
        /// <summary>
        /// Aktualisiert eine Quickview-Datarow in Ziel-tabelle
        /// -personenbezogen (ziel-datarow wird anzahl zieltabelle zugeordnet)
        /// </summary>
        /// <param name="targetTable"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        public override string UpdateQuery(string targetTable, DataRow dr, bool Open, bool Close)
        {
            // Always inserts: the TOP 1 fill only supplies the schema, dr is copied by position
            // into a new row, and Update runs the builder's INSERT. SELECT @@IDENTITY then returns
            // the last identity value created on this session. That read needs an open connection,
            // so Open must be true or the connection already open; otherwise ExecuteScalar fails,
            // id stays 0 and "0" is returned. Any other failure returns "".
            try
            {
                //1.

                #region initialisation
                string str = "";
                int result = 0;
                #endregion
                #region configuration
                string queryString = "SELECT TOP 1 * FROM {0};";

                #endregion
                DataRow row;
                DataSet ds = new DataSet();
                if (Open)
                {
                    OpenSession();
                }
                da = new SqlDataAdapter(string.Format(queryString, targetTable), g_connect);
                cb = new SqlCommandBuilder(da);

                #region Update or Creation

                #region Creation
                //2.

                da.Fill(ds, targetTable);
                row = ds.Tables[targetTable].NewRow();
                for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
                {
                    row[i] = dr[i];
                }
                ds.Tables[targetTable].Rows.Add(row);
                da.Update(ds, targetTable);
                SqlCommand sd = new SqlCommand("SELECT @@IDENTITY", g_connect);
                int id = 0;

                try
                {
                    // Convert.ToInt32 throws on a DBNull result, which arrives when no identity
                    // value was created in the session; id then also stays 0.
                    id = Convert.ToInt32(sd.ExecuteScalar());
                }
                catch (Exception)
                {
                }
                str = id.ToString();
                #endregion
                if (Close)
                {
                    CloseSession();
                }

                #endregion

                return str;
            }
            catch (Exception)
            {
                return "";
            }
        }
        public override string ToDate(DateTime _date)
        {
            // Builds day.month.year with a leading zero for day and month below 10 and an unpadded
            // year; day 5 and month 3 give 05.03. followed by the year, independent of the current
            // culture.
            string s = "";

            if (_date.Day < 10)
                s = "0";
            s += _date.Day.ToString() + ".";

            if (_date.Month < 10)
                s += "0";

            s += _date.Month.ToString() + ".";

            s += _date.Year.ToString();
            return s;
        }

        public override string ToDateTime(DateTime _date)
        {
            string s = "";
            if (_date.Day < 10)
                s = "0";
            s += _date.Day.ToString() + ".";

            if (_date.Month < 10)
                s += "0";
            s += _date.Month.ToString() + ".";
            s += _date.Year.ToString();
            // The time part uses the current culture's long time pattern, so its format varies
            // with regional settings, unlike the fixed date part.
            s = s + " " + DateTime.Parse(_date.ToString()).ToLongTimeString();
            return s;
        }

        public override bool ToBool(int _value)
        {
            bool flag;
            // Any non-zero value, negative ones included, is true.
            if (_value == 0) 
                flag = false; 
            else
                flag = true;
            return flag;
        }

        public override int ToBool(bool _value)
        {
            int flag;
            // True maps to -1 rather than 1; FromBool accepts both, so values written by this
            // method read back as true.
            if (_value == false)
                flag = 0;
            else
                flag = -1;
            return (flag);
        }

        public override bool FromBool(int _value)
        {
            bool flag;
            // Only -1 and 1 count as true; another non-zero value such as 2 gives false here,
            // while ToBool(int) gives true for it.
            if (_value == -1 | _value == 1)
                flag = true;
            else
                flag = false;
            return flag;
        }

        #endregion

        #endregion


        #region Media
        /// <summary>
        /// Media (bild, ton) in die DB speichern // convert media to a byteFormat
        /// </summary>
        public override byte[] SavePicToDB(System.IO.FileStream filestream)
        {
            byte[] picInByte;

            // Reads from the stream's current position into an array sized to the stream's full
            // Length, using a single Read call; the stream stays open and remains the caller's.
            picInByte = new byte[filestream.Length];
            filestream.Read(picInByte, 0, picInByte.Length);

            return picInByte;
        }

        public override System.IO.FileStream GetPicFromDB(Byte[] blob, string filetype, int index)
        {
            // Writes the blob to temp<index><filetype> in the current directory, replacing any
            // earlier file of that name, then reopens it for reading. Example: index 3 and ".jpg"
            // give temp3.jpg. The caller owns the returned stream; while it is open, another call
            // with the same index and type cannot recreate the file.
            FileStream fsWrite = new FileStream(System.IO.Directory.GetCurrentDirectory() + "\\" + "temp" + index.ToString() + filetype, FileMode.Create, FileAccess.Write);
            fsWrite.Write(blob, 0, blob.Length);
            fsWrite.Close();

            FileStream fs = new FileStream(System.IO.Directory.GetCurrentDirectory() + "\\" + "temp" + index.ToString() + filetype, FileMode.Open, FileAccess.Read);

            return fs;
        }

        public override System.Drawing.Image byteArrayToImage(byte[] byteArrayIn)
        {
            try
            {
                // The MemoryStream is left open because a GDI+ image created from a stream needs
                // that stream for the image's lifetime. Bytes that are not a readable image yield
                // a.bmp from the application base directory instead; if that file is missing, the
                // exception propagates.
                return System.Drawing.Image.FromStream(new System.IO.MemoryStream(byteArrayIn));
            }
            catch
            {
                FileStream fs = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "\\" + @"a.bmp", FileMode.Open, FileAccess.Read);

                return System.Drawing.Image.FromStream(fs);
            }
        }

        /// <summary>
        /// Datenbankobjekt (serialisierung von x-objekten) in die DB speichern // convert opject to a byteFormat
        /// </summary>
        public override byte[] SaveObjToDB(object obj)
        {
            // obj and every object it references must be marked serializable for BinaryFormatter.
            // GetBuffer returns the stream's internal array, which can be longer than the
            // serialized data, the tail being zero bytes after the end of the graph.
            MemoryStream ms = new MemoryStream();

            System.Runtime.Serialization.IFormatter bf = new BinaryFormatter();

            bf.Serialize(ms, obj);
            return ms.GetBuffer();
        }

        public override object GetObjFromDB(byte[] bytes)
        {
            MemoryStream memstream = new MemoryStream(bytes);
            System.Runtime.Serialization.IFormatter bf = new BinaryFormatter();
            // Type resolution during deserialization goes through K3Daten.StoredDataBinder, which
            // the formatter consults for each type name found in the stream.
            bf.Binder = new K3Daten.StoredDataBinder();

            return bf.Deserialize(memstream);
        }

        #region Mediamethods
        public override bool OpenSessionMedia()
        {
            bool falg = false;
            // Same contract as OpenSession, for the media connection: true only when this call
            // opened it from Closed.
            if (g_connectMedia.State == System.Data.ConnectionState.Closed)
            {
                try
                {
                    g_connectMedia.Open();
                    falg = true;
                }
                catch (Exception)
                {
                    falg = false;
                }
            }
            return falg;
        }

        public override bool CloseSessionMedia()
        {
            bool falg = false;
            // Same contract as CloseSession, for the media connection.
            if (g_connectMedia.State == System.Data.ConnectionState.Open)
            {
                try
                {
                    g_connectMedia.Close();
                    falg = true;
                }
                catch (Exception)
                {
                    falg = false;
                }
            }
            return falg;
        }

        /// <summary>
        /// Allgemeine ausfhren von bestimmten Befehlen m. verschiedenen Parametern (nach 2009) 
        /// </summary>
        /// <param name="_query">zu bearbeitende Query</param>
        /// <param name="write">schreiben? ja/nein</param>
        /// <param name="_dbConnectMedia">ist eine bestimmt Mediadatenbank</param>
        /// <returns></returns>
        public override DataTable Query(string _query, bool write, bool _dbConnectMedia)
        {
            // Always works on the media connection, opening it first and closing it at the end.
            // Every exception is swallowed and the empty or partly filled table is returned. CALL
            // handling starts as in the other overloads but splits the argument list character by
            // character instead of rejoining quoted pieces.
            OpenSessionMedia();

            // myAL => Liste der in einzelen keywords' zerlegten Querys wird zwischengespeichert
            ArrayList myAL = new ArrayList();
            DataTable dt = new DataTable();

            bool flg = false; // bei "'und'"

            try
            {
                #region Select Query
                if (_query.Contains("CALL"))
                {
                    _query = _query.Replace("''", "'|||'");

                    int count = 0;
                    // for-schleife => zum Trennen von Query nach bestimmte Zeichen
                    foreach (string keyword in _query.Split(' '))
                    {
                        if (keyword.Length > 0)
                        {
                            if (count == 2)
                            {
                                break;
                            }
                            myAL.Add(keyword);
                            count += 1;

                        }
                    }

                    if (myAL[1].ToString().Contains("("))
                    {
                        st1 = string.Empty;

                        for (int i = 0; i < myAL[1].ToString().Length; i++)
                        {
                            if (myAL[1].ToString().Substring(i, 1) == "(")
                            {
                                myAL[1] = st1;

                                break;
                            }
                            else
                            {
                                st1 = st1 + myAL[1].ToString().Substring(i, 1);
                            }
                        }

                    }

                    // flg here means no parenthesis was found: false after the first '(' is cut
                    // away, true if there is none, in which case the procedure runs without
                    // parameters.
                    for (int i = 0; i < _query.Length; i++)
                    {
                        if (_query.Substring(i, 1) == "(")
                        {
                            _query = _query.Remove(0, i + 1);
                            _query = _query.Replace(");", "");

                            flg = false;
                            break;
                        }
                        else
                        {
                            flg = true;
                        }

                    }

                    if (!flg)
                    {
                        // Ermittlung der einzelnen Parameter
                        char[] delimit = _query.ToCharArray(0, _query.Length);

                        string tempstring = string.Empty;
                        for (int i = 0; i < Convert.ToInt32(delimit.Length); i++)
                        {
                            if (delimit[i].ToString() == ",")
                            {
                                if (delimit[i].ToString() == "," & delimit[i + 1].ToString() == "'" | delimit[i].ToString() == "," & delimit[i + 1].ToString() != " ")
                                {
                                    i++;
                                    if (delimit[i].ToString() != " ")
                                    { i--; }
                                    myAL.Add(tempstring);
                                    tempstring = string.Empty;
                                }
                                else
                                {
                                    myAL.Add(tempstring);
                                    tempstring = string.Empty;
                                    i++;

                                }

                            }
                            else
                            {
                                tempstring += delimit[i].ToString();

                                if (delimit.Length - 1 == i)
                                {
                                    myAL.Add(tempstring);
                                    tempstring = string.Empty;
                                }
                            }
                        }
                    }
                    // Parameters are bound as in the other overloads: from Parameter_2 on, quotes
                    // removed, ||| turned into a space, Variant type.
                    _query = myAL[1].ToString();
                    comm = new SqlCommand(_query, g_connectMedia);
                    comm.CommandType = CommandType.StoredProcedure;
                    if (myAL.Count > 2)
                    {
                        for (int i = 2; i < myAL.Count; i++)
                        {
                            st1 = myAL[i].ToString();
                            myAL[i] = st1.Replace("'", "");
                            st1 = myAL[i].ToString();
                            myAL[i] = st1.Replace("|||", " ");
                            comm.Parameters.Add("Parameter_" + i, SqlDbType.Variant);
                            comm.Parameters["Parameter_" + i].Value = myAL[i];
                        }
                    }

                }
                else
                {
                    comm = new SqlCommand(_query, g_connectMedia);
                    comm.CommandType = CommandType.Text;
                }

                #endregion

                if (write)
                {
                    int dr = comm.ExecuteNonQuery();
                }
                else
                {
                    dt.Load(comm.ExecuteReader());
                }
            }
            catch (Exception)
            {
            }
            CloseSessionMedia();
            return dt;
        }

        /// <summary>
        /// Aktualisiert eine Quickview-Datarow in Ziel-tabelle
        /// -personenbezogen (ziel-datarow wird anzahl zieltabelle zugeordnet)
        /// </summary>
        /// <param name="targetTable"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        public override string UpdateQueryMedia(string targetTable, DataRow dr, bool _newRow)
        {
            try
            {
                //1.

                #region initialisation
                string str = "";
                int result = 0;
                #endregion
                #region configuration

                // Works on the media connection. A new row is copied from dr by position into the
                // schema-only TOP 1 fill; otherwise the whole table is loaded and overwritten in
                // memory before one Update writes the changes. Returns "" in every case.
                if (!_newRow)
                {
                    queryString1 = "SELECT  * FROM {0};";
                }
                else
                {
                    queryString1 = "SELECT TOP 1 * FROM {0};";
                }
                #endregion
                DataRow row;
                DataSet ds = new DataSet();
                OpenSessionMedia();
                da = new SqlDataAdapter(string.Format(queryString1, targetTable), g_connectMedia);
                cb = new SqlCommandBuilder(da);

                #region Update or Creation

                if (_newRow)
                {
                    #region Creation
                    //2.
                    da.Fill(ds, targetTable);
                    row = ds.Tables[targetTable].NewRow();
                    for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
                    {
                        row[i] = dr[i];
                    }
                    ds.Tables[targetTable].Rows.Add(row);
                    #endregion
                }
                else
                {
                    #region Update
                    da.Fill(ds, targetTable);
                    #region Man bruteforcing loop
                    foreach (System.Data.DataRow bdMS in ds.Tables[targetTable].Rows)
                    {
                        // Matches by the text of WoroIDFragenBilder and overwrites only the first
                        // match, copying every column by position, DBNull included, so unlike
                        // UpdateQuery a null in dr replaces the stored value.
                        if (bdMS["WoroIDFragenBilder"].ToString() == dr["WoroIDFragenBilder"].ToString())
                        {
                            for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
                            {
                                bdMS[i] = dr[i];
                            }
                            break;
                        }
                    }

                    #endregion

                    #endregion
                }
                da.Update(ds, targetTable);



                #endregion
                CloseSessionMedia();
                return str;
            }
            catch (Exception)
            {
                return "";
            }
        }
        #endregion

        /// <summary>
        /// Gibt einen Wert als ganze Zahl für SQL-Text zurück, sonst NULL
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            long number;
            // Lets a caller-supplied id enter SQL text only as a whole number. TryParse allows a
            // sign and surrounding spaces, so " 42" gives 42, while "4x" or a value beyond the
            // long range gives NULL. A comparison such as IDHierarchie = NULL matches no row, so a
            // bad id produces an empty result instead of an SQL error.
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }

        /// <summary>
        /// Queries zur Konfigurationsbaum laden
        /// </summary>
        /// <param name="queryname"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        public override void QueryDiagnosisConfig(string queryname, string param1, string param2)
        {
            // Dispatches on queryname; an unknown name runs nothing but still opens and closes the
            // connection. Each step goes through the four-argument Query with open and close
            // false, so the whole sequence shares the connection opened here. Because that Query
            // swallows its own SQL errors, the catch blocks see only failures in this method's
            // code, mostly Rows[0] on an empty result or a failed Convert.
            OpenSession();
            switch (queryname)
            {
                case "ConfinsRootElement":
                    try
                    {
                        // Picks the root as the lowest IDHierarchie among the rows with the
                        // smallest Master and reads its Slave; MAX(Slave) + 1 over the whole table
                        // becomes the size passed with that Slave to ConfUpdatetblhierarchie. The
                        // new node is then inserted with Master = root Slave and Slave = root
                        // Slave + 1, param1 being the third argument.
                        string qs = "SELECT Min(IDHIERARCHIE) as pTargetNodeID FROM tblhierarchie WHERE Master=(Select Min(Master) From tblhierarchie);";
                        DataTable dt1 = Query(qs, false, false, false);
                        if (dt1.Rows.Count > 0)
                        {
                            // The value goes through ToString, so a NULL from MIN on an empty
                            // table becomes an empty string and Convert.ToInt32 throws.
                            int pTargetNodeID = Convert.ToInt32(dt1.Rows[0]["pTargetNodeID"].ToString());
                            qs = "SELECT Slave FROM tblhierarchie WHERE IDHierarchie = " + pTargetNodeID + ";";

                            dt1 = Query(qs, false, false, false);
                            int pTargetNodeTiefe = Convert.ToInt32(dt1.Rows[0]["Slave"].ToString());

                            qs = "SELECT (MAX(Slave) + 1) as subtree_size FROM tblhierarchie;";
                            dt1 = Query(qs, false, false, false);

                            int pSubtree_Size = Convert.ToInt32(dt1.Rows[0]["subtree_size"].ToString());
                            // Example: root Slave 9 and largest Slave 9 give
                            // ConfUpdatetblhierarchie(9,10) and instblhierarchie(9,10,param1,...).
                            // Both CALLs go through the parser, so the numbers travel as text in
                            // Parameter_2 onward.
                            Query("CALL ConfUpdatetblhierarchie(" + pTargetNodeTiefe + "," + pSubtree_Size + ");", true, false, false);
                            Query("CALL instblhierarchie(" + pTargetNodeTiefe + "," + (pTargetNodeTiefe + 1) + "," + param1 + ",'Null','NULL','00000000000','00000000000');", true, false, false);

                            // Renumbers the root: its new Master is the count of LftRgt rows whose
                            // i is at most the current smallest Master, its new Slave the count up
                            // to the largest Slave, and both go to the row holding the smallest
                            // Master. If LftRgt.i held 1, 2, 5 and 6, a root spanning 1..6 would
                            // become 1..4.
                            dt1 = Query("SELECT COUNT(*) as Master FROM LftRgt WHERE LftRgt.i <= (select min(tblhierarchie.Master) from tblhierarchie);", false, false, false);
                            int Master = Convert.ToInt32(dt1.Rows[0]["Master"]);
                            dt1 = Query("SELECT COUNT(*) as Slave FROM LftRgt WHERE LftRgt.i <= (select max(tblhierarchie.Slave) from tblhierarchie);", false, false, false);
                            int Slave = Convert.ToInt32(dt1.Rows[0]["Slave"]);
                            Query("UPDATE tblhierarchie SET tblhierarchie.Master = " + Master + ", tblhierarchie.SLave = " + Slave + " WHERE Master=(Select Min(Master) from tblhierarchie);", true, false, false);

                        }
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;

                case "ConfUpdateHierarchy":
                    try
                    {
                        // param1 is the node id, forced numeric by ToSqlNumber; the node's Slave
                        // goes with a size of 2 to ConfUpdatetblhierarchie and then, with param2,
                        // to ConfUpdateHierarchieOfNode, followed by a full renumbering. param2 is
                        // placed in the CALL text as written, so a comma inside it would split
                        // into extra parameters. This case discards its exceptions instead of
                        // rethrowing them.
                        string qs = "SELECT Slave FROM tblhierarchie WHERE IDHierarchie = " + ToSqlNumber(param1) + ";";
                        DataTable dt1 = Query(qs, false, false, false);
                        if (dt1.Rows.Count > 0)
                        {
                            int pTargetNodeTiefe = Convert.ToInt32(dt1.Rows[0]["Slave"].ToString());
                            dt1 = Query("CALL ConfUpdatetblhierarchie(" + pTargetNodeTiefe + ",2);", true, false, false);
                            Query("CALL ConfUpdateHierarchieOfNode(" + pTargetNodeTiefe + "," + param2 + ");", true, false, false);

                            UpdateHierarchieMasterSlave();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                case "ConfUpdateHierarchyRoot":
                    try
                    {
                        // Same steps as ConfUpdateHierarchy, but aimed at the root (lowest id
                        // among the rows with the smallest Master) and with param1 as the node
                        // argument.
                        string qs = "SELECT Min(IDHIERARCHIE) as pTargetNodeID FROM tblhierarchie WHERE Master=(Select Min(Master) From tblhierarchie);";
                        DataTable dt1 = Query(qs, false, false, false);
                        int pTargetNodeID = Convert.ToInt32(dt1.Rows[0]["pTargetNodeID"].ToString());
                        qs = "SELECT Slave FROM tblhierarchie WHERE IDHierarchie = " + pTargetNodeID + ";";
                        dt1 = Query(qs, false, false, false);
                        if (dt1.Rows.Count > 0)
                        {
                            int pTargetNodeTiefe = Convert.ToInt32(dt1.Rows[0]["Slave"].ToString());
                            dt1 = Query("CALL ConfUpdatetblhierarchie(" + pTargetNodeTiefe.ToString() + ",2);", true, false, false);
                            Query("CALL ConfUpdateHierarchieOfNode(" + pTargetNodeTiefe + "," + param1 + ");", true, false, false);

                            UpdateHierarchieMasterSlave();
                        }

                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;
                case "ConfMoveSubtree":
                    try
                    {
                        // Moves a subtree through tblworkingtree: the working table is cleared,
                        // filled by insTblWorking with param2 and param1, and deltblhierarchie
                        // runs. The Slave of node param1 becomes the attach point,
                        // ConfUpdatetblhierarchie receives it with the subtree size,
                        // instblHierarchiFromWorkingtbl inserts the working rows there, the
                        // numbering is compacted and the working table cleared again. The size has
                        // to be read after the working table is filled and before it is cleared.
                        Query("CALL deltblWorkingTree();", false, false, false);
                        string qs = "CALL insTblWorking('" + param2 + "','" + param1 + "');";
                        Query(qs, true, false, false);
                        DataTable dt2 = Query("SELECT * FROM tblworkingtree;", false, false, false);

                        qs = "CALL deltblhierarchie()";
                        dt2 = Query(qs, true, false, false);


                        #region Subtree in tblhierarchie passend machen
                        qs = "SELECT Slave FROM tblhierarchie WHERE IDHierarchie = " + ToSqlNumber(param1) + ";";
                        dt2 = Query(qs, false, false, false);
                        // When param1 is not a number, ToSqlNumber turns it into NULL, the SELECT
                        // returns no row, and Rows[0] throws; the catch rethrows that.
                        int Subtree_ID_Hier_Anknpfung = Convert.ToInt32(dt2.Rows[0]["Slave"]);

                        qs = "SELECT (MAX(Slave)+1) AS Slave1 FROM tblworkingtree;";
                        dt2 = Query(qs, false, false, false);
                        int Subtree_Size = Convert.ToInt32(dt2.Rows[0]["Slave1"]);

                        // Subtree_Size is one more than the working table's largest Slave, e.g. a
                        // largest Slave of 5 gives 6, handed with the attach point to
                        // ConfUpdatetblhierarchie before the rows are inserted.
                        Query("CALL ConfUpdatetblhierarchie(" + Subtree_ID_Hier_Anknpfung + "," + Subtree_Size + ");", true, false, false);


                        qs = "CALL instblHierarchiFromWorkingtbl(" + Subtree_ID_Hier_Anknpfung + ");";
                        Query(qs, true, false, false);

                        UpdateHierarchieMasterSlave();
                        #endregion
                        Query("CALL deltblWorkingTree();", false, false, false);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;
                case "ConfMoveSubtreeRoot":
                    try
                    {
                        // Same sequence as ConfMoveSubtree, except that the attach point is the
                        // root found by the smallest-Master query and insTblWorking receives
                        // param1 and the root id.
                        Query("CALL deltblWorkingTree();", false, false, false);
                        string qs = "SELECT Min(IDHIERARCHIE) as pTargetNodeID FROM tblhierarchie WHERE Master=(Select Min(Master) From tblhierarchie);";
                        DataTable dt3 = Query(qs, false, false, false);
                        int iden = Convert.ToInt32(dt3.Rows[0]["pTargetNodeID"].ToString());
                        qs = "CALL insTblWorking('" + param1 + "','" + iden + "');";
                        Query(qs, true, false, false);

                        ////3.1
                        DataTable dt1 = Query("SELECT * FROM tblworkingtree;", false, false, false);
                        //4.
                        qs = "CALL deltblhierarchie()";
                        dt1 = Query(qs, true, false, false);

                        #region Subtree in tblhierarchie passend machen

                        qs = "SELECT Slave FROM tblhierarchie WHERE IDHierarchie = " + iden + ";";
                        dt1 = Query(qs, false, false, false);
                        int Subtree_ID_Hier_Anknpfung = Convert.ToInt32(dt1.Rows[0]["Slave"]);
                        qs = "SELECT (MAX(Slave)+1) AS Slave1 FROM tblworkingtree;";
                        dt1 = Query(qs, false, false, false);
                        int Subtree_Size = Convert.ToInt32(dt1.Rows[0]["Slave1"]);

                        Query("CALL ConfUpdatetblhierarchie(" + Subtree_ID_Hier_Anknpfung + "," + Subtree_Size + ");", true, false, false);

                        qs = "CALL instblHierarchiFromWorkingtbl(" + Subtree_ID_Hier_Anknpfung + ");";
                        Query(qs, true, false, false);
                        UpdateHierarchieMasterSlave();
                        #endregion
                        Query("CALL deltblWorkingTree();", false, false, false);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;

                case "ConfinsRootHierarchy":
                    try
                    {
                        // Reads Master and Slave of node param1; because of the join with
                        // tblbegriffe, a node whose BegriffeID matches no IDBegriffsliste returns
                        // no row and Rows[0] throws.
                        string qs = "SELECT tblhierarchie.Slave as Slave,tblhierarchie.Master as Master FROM " +
                                    " tblhierarchie,tblbegriffe" +
                                    " WHERE tblhierarchie.BegriffeID LIKE tblbegriffe.IDBegriffsliste AND tblhierarchie.IDHIERARCHIE=" +
                                    ToSqlNumber(param1) + ";";

                        DataTable dt1 = Query(qs, false, false, false);
                        int Slave = Convert.ToInt32(dt1.Rows[0]["Slave"]);
                        int Master = Convert.ToInt32(dt1.Rows[0]["Master"]);


                        qs = "UPDATE tblhierarchie SET Slave = Slave + 2 WHERE SLave >=" +
                                                         Slave + ";";
                        dt1 = Query(qs, true, false, false);


                        qs = "UPDATE tblhierarchie SET Master = Master + 2 WHERE Master > " +
                                                         Slave + ";";
                        // The two UPDATEs open a gap of two at the node's old Slave. Example: node
                        // Master 4, Slave 7. Every Slave at or above 7 and every Master above 7
                        // move up by 2, so the node's own Slave becomes 9; the local Slave still
                        // holds 7, and since 7 > 4 the child is inserted with Master 7 and Slave
                        // 8, just inside its parent's new end, with param2 as the third argument.
                        dt1 = Query(qs, true, false, false);

                        //9.
                        Slave = Slave > Master ? Slave : Slave + 1;
                        //10.
                        dt1 = Query("CALL instblhierarchie(" +
                                    Slave + "," + (Slave + 1) + "," + param2 + ",'NULL','NULL','00000000000','00000000000');", true, false, false);
                        UpdateHierarchieMasterSlave();

                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;

                case "delhierarchie":
                    try
                    {
                        // Width is the span the node covers: Master 4 and Slave 7 give 4. After
                        // delhierarchie(4,7), every Slave and Master above 7 drops by 4, so a
                        // following node at 8..11 becomes 4..7 and no gap remains. No renumbering
                        // pass runs for this case.
                        string qs = "SELECT Master, Slave, (Slave - Master + 1) as Width FROM tblhierarchie WHERE idHierarchie = " + ToSqlNumber(param1) + ";";
                        DataTable dt1 = Query(qs, false, false, false);

                        int Master = Convert.ToInt32(dt1.Rows[0]["Master"]);
                        int Slave = Convert.ToInt32(dt1.Rows[0]["Slave"]);
                        int Width = Convert.ToInt32(dt1.Rows[0]["Width"]);


                        dt1 = Query("CALL delhierarchie(" + Master + "," + Slave + ");", true, false, false);

                        qs = "UPDATE tblhierarchie SET Slave  = Slave -  " + Width + " WHERE Slave > " + Slave + ";";
                        dt1 = Query(qs, true, false, false);

                        qs = "UPDATE tblhierarchie SET Master  = Master -  " + Width + " WHERE Master > " + Slave + ";";
                        dt1 = Query(qs, true, false, false);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;

                case "ConfInsBegriffe":
                    try
                    {
                        // Looks up IDICDtbl for IDint = param2 and calls INSPoolFromICD10 with
                        // param1, that id, a new GUID in braces and literal zeros.
                        // DBNull.Value.ToString() is an empty string, so those arguments are
                        // written as '' and, through the empty-literal handling in Query, reach
                        // the procedure as a single space.
                        string qs = "SELECT IDICDtbl from tblicd10hierarchie WHERE IDint = " + ToSqlNumber(param2) + ";";
                        DataTable dt1 = Query(qs, false, false, false);

                        int idICDTBL = Convert.ToInt32(dt1.Rows[0]["IDICDtbl"]);
                        string dummy1 = System.DBNull.Value.ToString();
                        string dummy2 = System.DBNull.Value.ToString();

                        Query("CALL INSPoolFromICD10(" + "'" + param1 + "','" + System.DBNull.Value.ToString() + "'," +
                                                                0 + ","
                                                                + "'" + System.DBNull.Value.ToString() + "',"
                                                                + "'" + System.DBNull.Value.ToString() + "'," + idICDTBL + ","
                                                                + "'" + dummy1 + "','" + dummy2 + "','{" + System.Guid.NewGuid().ToString() + "}',"
                                                                + 0 + ");", true, false, false);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;
            }
            // Runs after every case that did not throw, including unknown names.
            CloseSession();

        }

        private void UpdateHierarchieMasterSlave()
        {
            try
            {
                // Compacts the numbering of tblhierarchie: each row's Master and Slave are
                // replaced by how many LftRgt.i values are at most that number, i.e. their rank.
                // If LftRgt.i held 1, 2, 5 and 6, a row at 5..6 would become 3..4. All new values
                // are computed first and written in a second loop, so every count is taken before
                // any row changes. Each row costs two COUNT queries.
                string qs = "SELECT * FROM tblhierarchie;";
                DataTable dt1 = Query(qs, false, false, false);
                if (dt1.Rows.Count > 0)
                {
                    DataTable neue = new DataTable();
                    neue.Columns.Add("ID");
                    neue.Columns.Add("Master");
                    neue.Columns.Add("Slave");


                    foreach (DataRow item in dt1.Rows)
                    {
                        int idtblbeg = Convert.ToInt32(item["IDHierarchie"]);
                        int Master = Convert.ToInt32(item["Master"]);
                        // Read as "SLave"; a DataTable column lookup falls back to a
                        // case-insensitive match, so it finds the Slave column.
                        int Slave = Convert.ToInt32(item["SLave"]);

                        DataTable masterslaveDT = Query("SELECT COUNT(*) as Master FROM LftRgt WHERE LftRgt.i <= " + Master + ";", false, false, false);
                        int newMaster = Convert.ToInt32(masterslaveDT.Rows[0]["Master"]);
                        masterslaveDT = Query("SELECT COUNT(*) as Slave FROM LftRgt WHERE LftRgt.i <= " + Slave + ";", false, false, false);
                        int newSlave = Convert.ToInt32(masterslaveDT.Rows[0]["Slave"]);

                        if (Master != newMaster || Slave != newSlave)
                        {
                            DataRow dr1 = neue.NewRow();
                            dr1["ID"] = idtblbeg;
                            dr1["Master"] = newMaster;
                            dr1["Slave"] = newSlave;
                            neue.Rows.Add(dr1);
                        }

                    }
                    foreach (DataRow item in neue.Rows)
                    {
                        int NewMaster = Convert.ToInt32(item["Master"]);
                        int NewSlave = Convert.ToInt32(item["Slave"]);
                        int idtblbeg = Convert.ToInt32(item["ID"]);

                        // Rows whose rank already equals their stored values never entered neue,
                        // so only changed rows are updated, one statement each.
                        Query("UPDATE tblhierarchie SET tblhierarchie.Master = " + NewMaster + ", tblhierarchie.SLave = " + NewSlave + " WHERE IDHierarchie=" + idtblbeg + ";", true, false, false);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

        }


        #region Therapie-Querymethoden fr Konfig
        /// <summary>
        /// Queries zur Therapiebegrifffkonfiguration
        /// </summary>
        /// <param name="queryname"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        public override void QueryBehandlungConfig(string queryname, string param1, string param2)
        {
            // Mirror of QueryDiagnosisConfig for tblbehandlunghierarchie, with
            // viewbehandlunglftrgt in place of LftRgt, tblworkingtreebehandlung as the working
            // table and the Behandlung procedures. Differences: instblBehandlunghierarchie takes
            // only Master, Slave and the term argument, and ConfUpdBehandlungHierarchie rethrows
            // its exceptions where the diagnosis counterpart discards them.
            OpenSession();
            switch (queryname)
            {
                case "ConfInsBehandlungRoot":
                    try
                    {
                        string qs = "SELECT Min(IDHIERARCHIE) as pTargetNodeID FROM tblbehandlunghierarchie WHERE Master=(Select Min(Master) From tblbehandlunghierarchie);";
                        DataTable dt1 = Query(qs, false, false, false);
                        if (dt1.Rows.Count > 0)
                        {
                            int pTargetNodeID = Convert.ToInt32(dt1.Rows[0]["pTargetNodeID"].ToString());
                            qs = "SELECT Slave FROM tblbehandlunghierarchie WHERE IDHierarchie = " + pTargetNodeID + ";";

                            dt1 = Query(qs, false, false, false);
                            int pTargetNodeTiefe = Convert.ToInt32(dt1.Rows[0]["Slave"].ToString());

                            qs = "SELECT (MAX(Slave) + 1) as subtree_size FROM tblbehandlunghierarchie;";
                            dt1 = Query(qs, false, false, false);

                            int pSubtree_Size = Convert.ToInt32(dt1.Rows[0]["subtree_size"].ToString());
                            // Example: root Slave 9 and largest Slave 9 give
                            // ConfUpdtblBehandlungHierarchie(9,10) and
                            // instblBehandlunghierarchie(9,10,param1).
                            Query("CALL ConfUpdtblBehandlungHierarchie(" + pTargetNodeTiefe + "," + pSubtree_Size + ");", true, false, false);
                            Query("CALL instblBehandlunghierarchie(" + pTargetNodeTiefe + "," + (pTargetNodeTiefe + 1) + "," + param1 + ");", true, false, false);

                            dt1 = Query("SELECT COUNT(*) as Master FROM viewbehandlunglftrgt WHERE viewbehandlunglftrgt.i <= (select min(tblbehandlunghierarchie.Master) from tblbehandlunghierarchie);", false, false, false);
                            int Master = Convert.ToInt32(dt1.Rows[0]["Master"]);
                            dt1 = Query("SELECT COUNT(*) as Slave FROM viewbehandlunglftrgt WHERE viewbehandlunglftrgt.i <= (select max(tblbehandlunghierarchie.Slave) from tblbehandlunghierarchie);", false, false, false);
                            int Slave = Convert.ToInt32(dt1.Rows[0]["Slave"]);
                            Query("UPDATE tblbehandlunghierarchie SET tblbehandlunghierarchie.Master = " + Master + ", tblbehandlunghierarchie.SLave = " + Slave + " WHERE Master=(Select Min(Master) from tblbehandlunghierarchie);", true, false, false);

                        }
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;
                case "ConfUpdBehandlungHierarchie":
                    try
                    {
                        // param1 is the numeric node id; param2 goes into the CALL text unchanged,
                        // so it has to be a single argument without commas.
                        string qs = "SELECT Slave FROM tblbehandlunghierarchie WHERE IDHierarchie = " + ToSqlNumber(param1) + ";";
                        DataTable dt1 = Query(qs, false, false, false);
                        if (dt1.Rows.Count > 0)
                        {
                            int pTargetNodeTiefe = Convert.ToInt32(dt1.Rows[0]["Slave"].ToString());
                            dt1 = Query("CALL ConfUpdtblBehandlungHierarchie(" + pTargetNodeTiefe + ",2);", true, false, false);
                            Query("CALL ConfUpdateBehandlungHierarchieOfNode(" + pTargetNodeTiefe + "," + param2 + ");", true, false, false);
                            UpdateBehandlungHierarchieMasterSlave();
                        }
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;
                case "ConfUpdBehandlungHierarchieRoot":
                    try
                    {
                        // Aims at the root found by the smallest-Master query and passes param1 as
                        // the node argument.
                        string qs = "SELECT Min(IDHIERARCHIE) as pTargetNodeID FROM tblbehandlunghierarchie WHERE Master=(Select Min(Master) From tblbehandlunghierarchie);";
                        DataTable dt1 = Query(qs, false, false, false);
                        int pTargetNodeID = Convert.ToInt32(dt1.Rows[0]["pTargetNodeID"].ToString());
                        qs = "SELECT Slave FROM tblbehandlunghierarchie WHERE IDHierarchie = " + pTargetNodeID + ";";
                        dt1 = Query(qs, false, false, false);
                        if (dt1.Rows.Count > 0)
                        {
                            int pTargetNodeTiefe = Convert.ToInt32(dt1.Rows[0]["Slave"].ToString());
                            dt1 = Query("CALL ConfUpdtblBehandlungHierarchie(" + pTargetNodeTiefe.ToString() + ",2);", true, false, false);
                            Query("CALL ConfUpdateBehandlungHierarchieOfNode(" + pTargetNodeTiefe + "," + param1 + ");", true, false, false);

                            UpdateBehandlungHierarchieMasterSlave();
                        }

                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;
                case "ConfMoveBehandlungSubtree":
                    try
                    {
                        // Same order as ConfMoveSubtree: fill the working table, call
                        // deltbBehandlunglhierarchie, read the attach point and the working
                        // table's size, make room, insert, renumber, clear.
                        Query("CALL deltblWorkingTreeBehandlung();", false, false, false);
                        string qs = "CALL insTblWorkingBehandlung('" + param2 + "','" + param1 + "');";
                        Query(qs, true, false, false);
                        DataTable dt2 = Query("SELECT * FROM tblworkingtreebehandlung;", false, false, false);

                        qs = "CALL deltbBehandlunglhierarchie()";
                        dt2 = Query(qs, true, false, false);

                        #region Subtree in tblhierarchie passend machen
                        qs = "SELECT Slave FROM tblbehandlunghierarchie WHERE IDHierarchie = " + ToSqlNumber(param1) + ";";
                        dt2 = Query(qs, false, false, false);
                        int Subtree_ID_Hier_Anknpfung = Convert.ToInt32(dt2.Rows[0]["Slave"]);

                        qs = "SELECT (MAX(Slave)+1) AS Slave1 FROM tblworkingtreebehandlung;";
                        dt2 = Query(qs, false, false, false);
                        int Subtree_Size = Convert.ToInt32(dt2.Rows[0]["Slave1"]);

                        Query("CALL ConfUpdtblBehandlungHierarchie(" + Subtree_ID_Hier_Anknpfung + "," + Subtree_Size + ");", true, false, false);


                        qs = "CALL instblBehandlungHierarchiFromWorkingtbl(" + Subtree_ID_Hier_Anknpfung + ");";
                        Query(qs, true, false, false);

                        UpdateBehandlungHierarchieMasterSlave();
                        #endregion
                        Query("CALL deltblWorkingTreeBehandlung();", false, false, false);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;
                case "ConfMoveBehandlungSubtreeRoot":
                    try
                    {
                        // Attaches under the root found by the smallest-Master query, passing
                        // param1 and the root id to insTblWorkingBehandlung.
                        Query("CALL deltblWorkingTreeBehandlung();", false, false, false);
                        string qs = "SELECT Min(IDHIERARCHIE) as pTargetNodeID FROM tblbehandlunghierarchie WHERE Master=(Select Min(Master) From tblbehandlunghierarchie);";
                        DataTable dt3 = Query(qs, false, false, false);
                        int iden = Convert.ToInt32(dt3.Rows[0]["pTargetNodeID"].ToString());
                        qs = "CALL insTblWorkingBehandlung('" + param1 + "','" + iden + "');";
                        Query(qs, true, false, false);

                        ////3.1
                        DataTable dt1 = Query("SELECT * FROM tblworkingtreebehandlung;", false, false, false);
                        //4.
                        qs = "CALL deltbBehandlunglhierarchie()";
                        dt1 = Query(qs, true, false, false);

                        #region Subtree in tblhierarchie passend machen

                        qs = "SELECT Slave FROM tblbehandlunghierarchie WHERE IDHierarchie = " + iden + ";";
                        dt1 = Query(qs, false, false, false);
                        int Subtree_ID_Hier_Anknpfung = Convert.ToInt32(dt1.Rows[0]["Slave"]);
                        qs = "SELECT (MAX(Slave)+1) AS Slave1 FROM tblworkingtreebehandlung;";
                        dt1 = Query(qs, false, false, false);
                        int Subtree_Size = Convert.ToInt32(dt1.Rows[0]["Slave1"]);

                        Query("CALL ConfUpdtblBehandlungHierarchie(" + Subtree_ID_Hier_Anknpfung + "," + Subtree_Size + ");", true, false, false);

                        qs = "CALL instblBehandlungHierarchiFromWorkingtbl(" + Subtree_ID_Hier_Anknpfung + ");";
                        Query(qs, true, false, false);
                        UpdateBehandlungHierarchieMasterSlave();
                        #endregion
                        Query("CALL deltblWorkingTreeBehandlung();", false, false, false);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;

                case "ConfInsBehandlungRootHierarchie":
                    try
                    {
                        // Opens a gap of two at the node's old Slave: with Master 4 and Slave 7
                        // the child is inserted at 7..8 and the node's own Slave becomes 9.
                        string qs = "SELECT tblbehandlunghierarchie.Slave as Slave,tblbehandlunghierarchie.Master as Master FROM " +
                                    " tblbehandlunghierarchie,tblbehandlungbegriffe" +
                                    " WHERE tblbehandlunghierarchie.BegriffeID LIKE tblbehandlungbegriffe.IDBegriffsliste AND tblbehandlunghierarchie.IDHIERARCHIE=" +
                                    ToSqlNumber(param1) + ";";

                        DataTable dt1 = Query(qs, false, false, false);
                        int Slave = Convert.ToInt32(dt1.Rows[0]["Slave"]);
                        int Master = Convert.ToInt32(dt1.Rows[0]["Master"]);


                        qs = "UPDATE tblbehandlunghierarchie SET Slave = Slave + 2 WHERE SLave >=" +
                                                         Slave + ";";
                        dt1 = Query(qs, true, false, false);


                        qs = "UPDATE tblbehandlunghierarchie SET Master = Master + 2 WHERE Master > " +
                                                         Slave + ";";
                        dt1 = Query(qs, true, false, false);

                        //9.
                        Slave = Slave > Master ? Slave : Slave + 1;
                        //10.
                        dt1 = Query("CALL instblBehandlunghierarchie(" +
                                    Slave + "," + (Slave + 1) + "," + param2 + ");", true, false, false);
                        UpdateBehandlungHierarchieMasterSlave();

                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;

                case "ConfDelBehandlungHierarchie":
                    try
                    {
                        // Width = Slave - Master + 1; after delBehandlungHierarchie every Master
                        // and Slave above the removed Slave drops by that width, closing the gap.
                        string qs = "SELECT Master, Slave, (Slave - Master + 1) as Width FROM tblbehandlunghierarchie WHERE idHierarchie = " + ToSqlNumber(param1) + ";";
                        DataTable dt1 = Query(qs, false, false, false);

                        int Master = Convert.ToInt32(dt1.Rows[0]["Master"]);
                        int Slave = Convert.ToInt32(dt1.Rows[0]["Slave"]);
                        int Width = Convert.ToInt32(dt1.Rows[0]["Width"]);

                        dt1 = Query("CALL delBehandlungHierarchie(" + Master + "," + Slave + ");", true, false, false);

                        qs = "UPDATE tblbehandlunghierarchie SET Slave  = Slave -  " + Width + " WHERE Slave > " + Slave + ";";
                        dt1 = Query(qs, true, false, false);

                        qs = "UPDATE tblbehandlunghierarchie SET Master  = Master -  " + Width + " WHERE Master > " + Slave + ";";
                        dt1 = Query(qs, true, false, false);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    break;
            }
            CloseSession();

        }
        private void UpdateBehandlungHierarchieMasterSlave()
        {
            try
            {
                // Same two-phase rank compaction as UpdateHierarchieMasterSlave, counting in
                // viewbehandlunglftrgt and writing to tblbehandlunghierarchie.
                string qs = "SELECT * FROM tblbehandlunghierarchie;";
                DataTable dt1 = Query(qs, false, false, false);
                if (dt1.Rows.Count > 0)
                {
                    DataTable neue = new DataTable();
                    neue.Columns.Add("ID");
                    neue.Columns.Add("Master");
                    neue.Columns.Add("Slave");


                    foreach (DataRow item in dt1.Rows)
                    {
                        int idtblbeg = Convert.ToInt32(item["IDHierarchie"]);
                        int Master = Convert.ToInt32(item["Master"]);
                        int Slave = Convert.ToInt32(item["SLave"]);

                        DataTable masterslaveDT = Query("SELECT COUNT(*) as Master FROM viewbehandlunglftrgt WHERE viewbehandlunglftrgt.i <= " + Master + ";", false, false, false);
                        int newMaster = Convert.ToInt32(masterslaveDT.Rows[0]["Master"]);
                        masterslaveDT = Query("SELECT COUNT(*) as Slave FROM viewbehandlunglftrgt WHERE viewbehandlunglftrgt.i <= " + Slave + ";", false, false, false);
                        int newSlave = Convert.ToInt32(masterslaveDT.Rows[0]["Slave"]);

                        if (Master != newMaster || Slave != newSlave)
                        {
                            DataRow dr1 = neue.NewRow();
                            dr1["ID"] = idtblbeg;
                            dr1["Master"] = newMaster;
                            dr1["Slave"] = newSlave;
                            neue.Rows.Add(dr1);
                        }

                    }
                    foreach (DataRow item in neue.Rows)
                    {
                        int NewMaster = Convert.ToInt32(item["Master"]);
                        int NewSlave = Convert.ToInt32(item["Slave"]);
                        int idtblbeg = Convert.ToInt32(item["ID"]);

                        Query("UPDATE tblbehandlunghierarchie SET tblbehandlunghierarchie.Master = " + NewMaster + ", tblbehandlunghierarchie.SLave = " + NewSlave + " WHERE IDHierarchie=" + idtblbeg + ";", true, false, false);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

        }
        #endregion

        public override string TypeOf()
        {
            // Identifies this backend by the fixed string "MSSQL".
            return "MSSQL";
        }
        #endregion
        /// <summary>
        /// Static, so this one lock guards lazy DataLayer creation for all instances together.
        /// </summary>
        private static readonly object lockObject = new object();


    }
}
