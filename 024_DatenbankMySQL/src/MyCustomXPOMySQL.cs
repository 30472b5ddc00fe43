/*
 * Customizes the DevExpress XPO MySQL connection provider so that commands are built on an opened
 * connection with the current transaction and a long timeout, and so that many failure messages
 * count as a broken connection. IsConnectionBroken logs every exception to a text file through
 * WriteFile, whose folder comes from AssemblyDirectory. When a message pattern matches, it closes
 * the connection, and the next CreateCommand calls OpenConnection before building a command.
 */
using DevExpress.Xpo.DB;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Datenbank.MySQL
{
    /// <summary>
    /// Adds no state of its own; it relies on the base provider's Connection and Transaction.
    /// </summary>
    public class MyCustomXPOMySQL : MySqlConnectionProvider
    {
        /// <summary>
        /// Hands the connection and the schema auto-create option straight to the base provider.
        /// </summary>
        public MyCustomXPOMySQL(IDbConnection connection, AutoCreateOption autoCreateOption)
            : base(connection, autoCreateOption)
        {
            if (connection == null){ }
            
        }

        public override IDbCommand CreateCommand()
        {
            /// Wir stellen sicher, dass auch bei einem BrokenConnection-Exception die Connection wieder
            /// zusammengebaut wird.
            /// Für diese Operationen kommt es mitunter vor, dass die Connection doch tot ist
            /// und wird dann erneut aufgebaut.

            base.OpenConnection();

            // The connection was opened just before, so the command is created on a live
            // connection even after IsConnectionBroken has closed it.
            IDbCommand command = base.Connection.CreateCommand();
            command.Connection = base.Connection;
            // Taking the provider's current transaction keeps the command inside any transaction
            // the provider has begun.
            command.Transaction = this.Transaction;
            // CommandTimeout is in seconds, so 3000 lets a command run up to 50 minutes before it
            // is aborted.
            command.CommandTimeout = 3000;
            return command;
        }

        #region Logdatei
        public static string AssemblyDirectory
        {
            get
            {
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);

                /// Ich prüfe, ob das Xml-Verzeichnis da ist
                string sPath = Path.Combine(path, "xml");
                // Both branches return a directory; the else branch uses the assembly's Location
                // instead of its code base.
                if (Directory.Exists(sPath))
                    return Path.GetDirectoryName(path);
                else return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        /// <summary>
        /// AppendAllText creates the log file if it is missing, and each call appends the text
        /// followed by CRLF.
        /// </summary>
        static public void WriteFile(string sLines)
        {
            // Write the string to a file.
            string sFilename = Path.Combine(AssemblyDirectory, "MySQLConnectionLog.txt");

            File.AppendAllText(sFilename, sLines + "\r\n");
        }
        #endregion Logdatei

        #region IsConnectionBroken

        /// <summary>
        /// Wir prüfen ob die Verbindung unterbrochen ist.
        /// Falls die Verbindung tot ist, kommen 2 Exeptions.
        /// 1)	MySql.Data.MySqlClient.MySqlException mit dem message  
        ///         {"There is already an open DataReader associated with this Connection which must be closed first."}
        /// 2)	{"Currently in a transaction, cannot start another"}
        /// </summary>
        protected override bool IsConnectionBroken(Exception e)
        {

            // sqlEx is null for any exception that is not a MySqlException, so the checks that
            // test it fire only for MySQL errors, while the other checks match any exception type.
            MySqlException sqlEx = e as MySqlException;

            // Every exception is logged with a timestamp and stack trace before matching, even one
            // that is finally passed to the base check.
            WriteFile(DateTime.Now.ToString() + "  ---  " + e.Message + 
                                                 " ----" + e.StackTrace);

            // Checks run in order, and the first matching message closes the connection and
            // returns true. Most branches also log solved, but several do not.
            if (sqlEx != null
                && e.Message == "There is already an open DataReader associated with this Connection which must be closed first.")
            {
                base.Connection.Close();
                WriteFile("solved");
                return true;
            }
            if (sqlEx != null && e.Message.Contains("The Host was an operation on a socket cannot be reached"))
            {
                base.Connection.Close();
                WriteFile("solved");
                return true;
            }
            if (sqlEx != null && e.Message.Contains("A connection attempt failed because the " +
                                                    "did not respond after a certain period of time" +
                                                    " properly, or the established connection was " +
                                                    "prison error"))
            {
                base.Connection.Close();
                WriteFile("solved");
                return true;
            }
            // Contains is case-sensitive here, as it is for Auth and valid, while the checks that
            // call ToLower ignore case.
            if (e.Message.Contains("Got an error"))
            {
                base.Connection.Close();
                WriteFile("solved");
                return true;
            }
            if (e.Message.Contains("Unable to write data to the transport connection"))
            {
                base.Connection.Close();
                WriteFile("solved");
                return true;
            }
            if (e.Message.Contains("Eine bestehende Verbindung wurde softwaregesteuert"))
            {
                base.Connection.Close();
                WriteFile("solved");
                return true;
            }
            if (e.Message.Contains("OutOfMemory"))
            {
                base.Connection.Close();
                WriteFile("solved");
                return true;
            }
            if (e.Message.Contains("Auth"))
            {
                base.Connection.Close();
                WriteFile("solved");
                return true;
            }
            if (e.Message.Contains("Übertragungsverbindung"))

            {
                base.Connection.Close();
                return true;
            }
         
            if (sqlEx != null && e.Message.ToLower().Contains("fatal"))
            {
                base.Connection.Close();
                WriteFile("solved");
                return true;
            }
            if (e.Message.Contains("Objektinstanz"))
            {
                base.Connection.Close();
                WriteFile("solved");
                return true;
            }
         
            // This broad, case-insensitive match treats any message mentioning connection as a
            // broken connection.
            if (e.Message.ToLower().Contains("connection"))
            {
                base.Connection.Close();
                return true;
            }
          
            if (e.Message.ToLower().Contains("verbindung"))
            {
                base.Connection.Close();
                return true;
            }

            if (e.Message.Contains("valid"))
            {
                base.Connection.Close();
                return true;
            }
            if (e.Message.ToLower().Contains("schema"))
            {
                base.Connection.Close();
                return true;
            }

            if (sqlEx != null && e.Message.Contains("An existing connection was forcibly closed by the remote host"))
            {
                base.Connection.Close();
                return true;
            }


            if (e.Message.ToLower().Contains("timeout"))
            {
                base.Connection.Close();
                return true;
            }

            // A message that matches none of the patterns is left to the base provider's own
            // decision.
            return base.IsConnectionBroken(e);
        }

        #endregion IsConnectionBroken

    }

}
