/*
 * Decides which exceptions mean the database connection is broken for an XPO MS SQL provider:
 * ordered message checks close the connection and return true on the first match, and unmatched
 * exceptions fall to the base provider's rule.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace Datenbank.MSSQLI
{
    internal class MyCustomXPOMSSQLI : DevExpress.Xpo.DB.MSSqlConnectionProvider
    {
        /// <summary>
        /// Passes the connection and the auto-create option straight to the base provider.
        /// </summary>
        public MyCustomXPOMSSQLI(IDbConnection connection, DevExpress.Xpo.DB.AutoCreateOption autoCreateOption)
                      : base(connection, autoCreateOption)
        {
            if (connection == null)
            {
            }
        }
        /// <summary>
        /// The checks stop at the first match, so a message with several keywords closes the
        /// connection once.
        /// </summary>
        protected override bool IsConnectionBroken(Exception e)
        {
            if (true)
            {
                // Only this exact SqlException text matches here; reworded or localized text falls
                // through to the substring checks below.
                if (e is SqlException && e.Message == "There is already an open DataReader associated with this Connection which must be closed first.")
                {
                    this.Connection.Close();
                    return true;
                }
                if (e.Message.Contains("Übertragungsverbindung"))
                {
                    Connection.Close();
                    return true;
                }
                if (e is SqlException && e.Message.ToLower().Contains("fatal"))
                {
                    Connection.Close();
                    return true;
                }
                if (e.Message.Contains("Objektinstanz"))
                {
                    Connection.Close();
                    return true;
                }
                // Lower-casing makes any message containing "connection", in any letter case and
                // from any exception type, count as broken.
                if (e.Message.ToLower().Contains("connection"))
                {
                    Connection.Close();
                    return true;
                }
                if (e.Message.ToLower().Contains("verbindung"))
                {
                    Connection.Close();
                    return true;
                }
                // This check is case-sensitive and skips SqlException, so statement errors
                // such as "Invalid object name" are not counted as broken.
                if (!(e is SqlException) && e.Message.Contains("valid"))
                {
                    Connection.Close();
                    return true;
                }
                if (e.Message.ToLower().Contains("schema"))
                {
                    Connection.Close();
                    return true;
                }
                // Reached only when no keyword matched.
                return base.IsConnectionBroken(e);
            }
        }
    }
}
