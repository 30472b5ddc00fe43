/*
 * Builds and caches database access through DevExpress XPO. getConTable reads
 * Verbindungsstring.xml from the program folder into a five-column table and sets the MSSQL and
 * WCF flags from marker files. conString then copies that table's first row into the static
 * settings, decrypting them with AES when they look like Base64. GetNewSession caches one Session
 * built from these settings. GetNewUnitOfWork hands out units of work over one lazily built data
 * layer, whose store (WCF service, MySQL or MSSQL) follows the flags. Each builder rereads the
 * settings from disk when it runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Datenbank.DBAL;
using Datenbank.MySQL;
using Datenbank.WCFServices;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using K3Daten;
using System.Linq;
using System.Threading;
using System.Data;
using System.CodeDom.Compiler;
using System.IO;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Runtime.CompilerServices;

namespace KontactInterface
{
    public static class XpoHelper
    {
        /// <summary>
        /// This one instance goes to every GetNewSession caller; setting it to null makes the next
        /// call rebuild it from the settings file.
        /// </summary>
        public static Session session;

        /// <summary>
        /// The first call reads the settings and passes server, database, user, password and port
        /// to CMySQL, with the database name given twice. The result of its dbSessionDL backs the
        /// Session. It ignores useMSSQL and useWCF and is separate from DataLayer, so sessions and
        /// units of work do not share a layer.
        /// </summary>
        public static Session GetNewSession()
        {
            if (session == null)
            {

                conString(getConTable());


                CDBAL dBal;
                if (port.StartsWith("33"))
                {
                    dBal = new CMySQL(ServerName, DB, User, pwd, DB, port, true);
                }
                else
                {
                    dBal = new CMySQL(ServerName, DB, User, pwd, DB, port, true);
                }
                session = new Session(dBal.dbSessionDL());
                return session;
            }
            else
                return session;
        }

        /// <summary>
        /// Each call returns a new UnitOfWork, but all of them share the one layer built on first
        /// use of DataLayer. That first use fixes the store and connection for the rest of the run.
        /// </summary>
        public static UnitOfWork GetNewUnitOfWork()
        {
            return new UnitOfWork(DataLayer);
        }

        /// <summary>
        /// Backing fields for the connection settings; conString fills them and every builder here
        /// reads them.
        /// </summary>
        private static string _Port;
        private static string _DB;
        private static string _Pwd;
        private static string _User;
        private static string _ServerName;
        private static readonly object lockObject = new object();
        /// <summary>
        /// Marked volatile so that a thread seeing a non-null value outside the lock also sees a
        /// fully built layer, which the double-checked lock relies on.
        /// </summary>
        static volatile IDataLayer fDataLayer;
        /// <summary>
        /// getConTable only ever sets this to true, when mssql.txt exists, so deleting the file
        /// does not reset it within a run.
        /// </summary>
        public static bool useMSSQL { get; set; }
        public static bool useWCF { get; set; }
        public static string WCFServiceUri { get; set; }

        /// <summary>
        /// The outer check skips the lock once the layer exists. The inner check stops two threads
        /// that both saw null from each building a layer. If GetDataLayer throws, the field stays
        /// null and the next access tries again.
        /// </summary>
        private static IDataLayer DataLayer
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
        /// Case variants are separate entries because List.Contains compares strings with case.
        /// </summary>
        public static List<string> CompareListEmails = new List<string>(new string[] { "email", "Email", "EMail", "eMail", "e-mail", "E-Mail", "E-mail" });
        public static List<string> CompareListMobilTelefon = new List<string>(new string[] { "Natel", "natel", "Mobil", "mobil", "Handy", "handy" });
        public static List<string> CompareListTelefon = new List<string>(new string[] { "Tel:", "Tel", "tel", "phone", "Phone", "Telefon", "Telefon Privat" });

        /// <summary>
        /// Marker files come first: mssql.txt sets useMSSQL and wcfdatasource.txt sets useWCF.
        /// ReadXml then fills the predeclared columns by name, and it throws if the XML file is
        /// missing.
        /// </summary>
        public static DataTable getConTable()
        {
            string xmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Verbindungsstring.xml");
            string serverConectionMSSQL = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mssql.txt");
            if (File.Exists(serverConectionMSSQL))
                useMSSQL = true;
            string wcfdatasource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wcfdatasource.txt");
            if (File.Exists(wcfdatasource))
            {
                string filewcfdatasource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wcfdatasource.txt");
                string[] lines = File.ReadAllLines(filewcfdatasource);
                useWCF = true;
                // The first line of wcfdatasource.txt is the service URI; an empty file makes
                // lines[0] throw IndexOutOfRangeException.
                WCFServiceUri = lines[0];
            }

            DataTable dtConString = new DataTable();
            dtConString.TableName = "Verbindungsstring";
            // The table is new and has no column of that name, so the five columns are always
            // added before ReadXml.
            if (!dtConString.Columns.Contains("Verbindungsstring"))
            {
                dtConString.Columns.Add("Server", typeof(string));
                dtConString.Columns.Add("User", typeof(string));
                dtConString.Columns.Add("Password", typeof(string));
                dtConString.Columns.Add("Database", typeof(string));
                dtConString.Columns.Add("Port", typeof(string));
            }
            dtConString.ReadXml(xmlPath);
            return dtConString;
        }

        public static string ServerName
        {
            get { return _ServerName; }
            set { _ServerName = value; }
        }

        public static string User
        {
            get { return _User; }
            set { _User = value; }
        }

        public static string pwd
        {
            get { return _Pwd; }
            set { _Pwd = value; }
        }

        public static string DB
        {
            get { return _DB; }
            set { _DB = value; }
        }

        public static string port
        {
            get { return _Port; }
            set { _Port = value; }
        }

        /// <summary>
        /// This is the key DecryptStringAES uses for each encrypted setting, so it must match the
        /// key the XML values were encrypted with.
        /// </summary>
        public static string cryptPWD = "<crypt-password>";

        /// <summary>
        /// Reads row 0 only, by column position 0 to 4 (Server, User, Password, Database, Port, in
        /// getConTable's order); an empty table throws IndexOutOfRangeException. The first column
        /// alone decides whether all five values are decrypted. For example, a server value
        /// "localhost" has 9 characters, not a multiple of 4, so all five are taken as plain text.
        /// </summary>
        public static void conString(DataTable dtConString)
        {
            if (IsBase64(dtConString.Rows[0][0].ToString()))
            {
                ServerName = Crypto.DecryptStringAES(dtConString.Rows[0][0].ToString(), cryptPWD);
                User = Crypto.DecryptStringAES(dtConString.Rows[0][1].ToString(), cryptPWD);
                pwd = Crypto.DecryptStringAES(dtConString.Rows[0][2].ToString(), cryptPWD);
                DB = Crypto.DecryptStringAES(dtConString.Rows[0][3].ToString(), cryptPWD);
                port = Crypto.DecryptStringAES(dtConString.Rows[0][4].ToString(), cryptPWD);
            }
            else
            {
                ServerName = dtConString.Rows[0][0].ToString();
                User = dtConString.Rows[0][1].ToString();
                pwd = dtConString.Rows[0][2].ToString();
                DB = dtConString.Rows[0][3].ToString();
                port = dtConString.Rows[0][4].ToString();
            }
        }

        /// <summary>
        /// The cheap checks run first: null, empty, a length not divisible by 4, or any space, tab,
        /// CR or LF return false without decoding. Otherwise the result is whatever
        /// Convert.FromBase64String accepts. "abcd" gives true, and "abc" fails on length.
        /// </summary>
        public static bool IsBase64(string base64String)
        {
            if (base64String == null || base64String.Length == 0 || base64String.Length % 4 != 0
               || base64String.Contains(" ") || base64String.Contains("\t") || base64String.Contains("\r") || base64String.Contains("\n"))
                return false;
            try
            {
                Convert.FromBase64String(base64String);
                return true;
            }
            catch (Exception)
            {
            }
            return false;

        }
        /// <summary>
        /// Rereads the settings, builds a MySQL connection string that always includes the port,
        /// opens it and reads at most one row from tblCMS. It returns false only on a
        /// MySqlException; other exceptions propagate. It targets MySQL even when useMSSQL or
        /// useWCF is set.
        /// </summary>
        public static Boolean CheckdbConnection()
        {
            string _MySqlConnString = "";

            conString(getConTable());
            _MySqlConnString = "server=" + ServerName + ";user=" + User + ";database=" + DB + ";password=" + pwd + ";port=" + port + ";Connect Timeout=1500";
            MySqlConnection connection = new MySqlConnection(_MySqlConnString);
            String statement = " SELECT * FROM tblCMS;";
            MySqlCommand cmd = new MySqlCommand(statement, connection);

            try
            {
                connection.Open();
                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    break;
                }
            }
            catch (MySqlException mySqlException)
            {
                return false;
            }
            connection.Close();
            return true;
        }


        /// <summary>
        /// Picks the store from the flags getConTable just set. WCF is checked first, then MySQL
        /// unless useMSSQL is set, else MSSQL. Each branch clears XpoDefault.Session before
        /// building.
        /// </summary>
        private static IDataLayer GetDataLayer()
        {
            conString(getConTable());
            if (useWCF)
            {
                XpoDefault.Session = null;
                XPDictionary dictionary = new ReflectionDictionary();
                dictionary.GetDataStoreSchema(new Assembly[] { Assembly.GetExecutingAssembly() });
                CDBAL _dBal = new WCFService(WCFServiceUri, "", "", "");
                // SimpleDataLayer, unlike the ThreadSafeDataLayer of the other branches, is meant
                // for use from one thread at a time.
                return new SimpleDataLayer(EndPointHelper.GetDataStore(WCFServiceUri));
            }
            else if (useMSSQL == false)
            {
                XpoDefault.Session = null;
                string connectionString = MySqlConnectionProvider.GetConnectionString(ServerName, User, pwd, DB);
                // The port, timeout and SSL mode are added only for a port other than 3306; with
                // 3306 the provider's string is used as built.
                if (port != "3306")
                    connectionString += "port=" + port + ";Connect Timeout=500;SSLMode=None";
                XPDictionary dictionary = new ReflectionDictionary();
                // AutoCreateOption.SchemaOnly lets XPO create missing tables and columns for the
                // registered classes in the MySQL database, while the MSSQL branch uses None and
                // leaves the schema alone.
                var store = XpoDefault.GetConnectionProvider(connectionString, AutoCreateOption.SchemaOnly);
                // GetDataStoreSchema takes assemblies, so each line registers every persistent
                // class in the assembly holding the named type, not just that type.
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblTeilnehmer).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblDebitorenKreditorenManagement).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKonto).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblAdresse).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKursGruppen).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblContactDetails).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(K3Daten.tbl_login).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblbank).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblbankSchweiz).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblTarifeTeilnehmer).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblRechnungsbetrag).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblNMStandortTeilnehmer).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblNMKurseTeilnehmer).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblNMKurseTarife).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblMitgliedschaft).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKursTimelineMainEntry).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKursTimeline).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKursstandorte).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKursPool).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKursortDetails).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblCashTermine).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblAnmeldeformular).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblCmsMenus).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblCMS).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblCashTermine).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKontaktformular).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(Audit).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(ModificationInfo).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(Stellenausschreibung).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(Personalakte).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(personalAkteDetails).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(personalAkteDokumente).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblCourseCategory).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblCoursGroupingDetailed).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblPostalCodes).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblOrders).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(AgendaEditorKurspool).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(AgendaEditorKursTimeline).Assembly });

                // ThreadSafeDataLayer lets units of work on several threads share this one cached
                // layer.
                return new ThreadSafeDataLayer(dictionary, store);
            }
            else
            {
                // MSSQL takes no port: the string holds server, user, password and database, and
                // fewer classes are registered than for MySQL.
                string connectionString = MSSqlConnectionProvider.GetConnectionString(ServerName, User, pwd, DB);

                XpoDefault.Session = null;
                XPDictionary dictionary = new ReflectionDictionary();
                var store = XpoDefault.GetConnectionProvider(connectionString, AutoCreateOption.None);
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblTeilnehmer).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblDebitorenKreditorenManagement).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKonto).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblAdresse).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKursGruppen).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblContactDetails).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(K3Daten.tbl_login).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblbank).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblbankSchweiz).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblTarifeTeilnehmer).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblRechnungsbetrag).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblNMStandortTeilnehmer).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblNMKurseTeilnehmer).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblNMKurseTarife).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblMitgliedschaft).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKursTimelineMainEntry).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKursTimeline).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKursstandorte).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKursPool).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblKursortDetails).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblCashTermine).Assembly });
                dictionary.GetDataStoreSchema(new Assembly[] { typeof(tblAnmeldeformular).Assembly });
                return new ThreadSafeDataLayer(dictionary, store);
            }
        }
    }
}
