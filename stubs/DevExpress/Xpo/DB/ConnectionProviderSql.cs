// Part of the DevExpress XPO stand-in (written from this repo's callers): a data store over an ADO.NET connection that writes SQL for its dialect.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DevExpress.Xpo.Helpers;

namespace DevExpress.Xpo.DB
{
    /// <summary>
    /// Runs the data-store statements as SQL on one connection (values always as parameters), one
    /// transaction per ModifyData call unless an explicit transaction is open. Derived classes give the
    /// dialect: quoting, column types, how a generated key is read back.
    /// </summary>
    public abstract class ConnectionProviderSql : IDataStore, ICommandChannel
    {
        readonly object sync = new object();
        bool explicitTransaction;

        protected ConnectionProviderSql(IDbConnection connection, AutoCreateOption autoCreateOption)
        {
            Connection = connection;
            AutoCreateOption = autoCreateOption;
        }

        public IDbConnection Connection { get; }
        public IDbTransaction Transaction { get; protected set; }
        public AutoCreateOption AutoCreateOption { get; }
        public object SyncRoot => sync;

        /// <summary>Opens the connection when it is not open (a broken one is closed first).</summary>
        public void OpenConnection()
        {
            if (Connection.State == ConnectionState.Open) return;
            if (Connection.State != ConnectionState.Closed) Connection.Close();
            try { Connection.Open(); }
            catch (Exception e) when (AutoCreateOption == AutoCreateOption.DatabaseAndSchema && CreateDatabase(e)) { Connection.Open(); }
        }

        /// <summary>Creates the database named by the connection when opening failed because it is missing.</summary>
        protected virtual bool CreateDatabase(Exception openError) => false;

        public virtual IDbCommand CreateCommand()
        {
            OpenConnection();
            IDbCommand command = Connection.CreateCommand();
            command.Transaction = Transaction;
            return command;
        }

        /// <summary>True when the error means the connection is gone; the command is then tried once more.</summary>
        protected virtual bool IsConnectionBroken(Exception e)
            => Connection.State == ConnectionState.Broken || Connection.State == ConnectionState.Closed;

        T Run<T>(Func<T> action)
        {
            lock (sync)
            {
                try { return action(); }
                catch (Exception e) when (Transaction == null && IsConnectionBroken(e)) { return action(); }
            }
        }

        // ---- dialect ---------------------------------------------------------------------------
        protected abstract string QuoteName(string name);
        protected virtual string ParameterName(int index) => "@p" + index;
        protected abstract string GetSqlType(DBColumn column, DBTable table);
        /// <summary>The column definition of a generated key.</summary>
        protected abstract string GetIdentityColumnDefinition(DBColumn column);
        /// <summary>Reads the key the last insert made (same connection and transaction).</summary>
        protected abstract object ReadIdentity(IDbCommand insertCommand);
        protected virtual IDbCommand CreateSprocCommand(string name, object[] values)
        {
            var cmd = CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = name;
            for (int i = 0; i < values.Length; i++) AddParameter(cmd, ParameterName(i), values[i]);
            return cmd;
        }

        /// <summary>The value as handed to the driver.</summary>
        protected virtual object ToDbValue(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is DateTime d && d == DateTime.MinValue) return DBNull.Value;
            if (value is Enum) return Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            if (value is TimeSpan ts) return ts.TotalSeconds;
            return value;
        }

        /// <summary>The value as handed back to the session.</summary>
        protected virtual object FromDbValue(object value) => value is DBNull ? null : value;

        protected void AddParameter(IDbCommand cmd, string name, object value)
        {
            var p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = ToDbValue(value);
            cmd.Parameters.Add(p);
        }

        /// <summary>Table name → column names (upper case) of the tables that exist.</summary>
        protected virtual Dictionary<string, HashSet<string>> GetExistingColumns(IEnumerable<string> tableNames)
        {
            var result = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (var t in tableNames)
            {
                try
                {
                    using (var cmd = CreateCommand())
                    {
                        cmd.CommandText = "SELECT * FROM " + QuoteName(t) + " WHERE 1=0";
                        using (var r = cmd.ExecuteReader())
                        {
                            var cols = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                            for (int i = 0; i < r.FieldCount; i++) cols.Add(r.GetName(i));
                            result[t] = cols;
                        }
                    }
                }
                catch (Exception) { }
            }
            return result;
        }

        // ---- IDataStore ------------------------------------------------------------------------
        public SelectedData SelectData(params SelectStatement[] selects) => Run(() =>
        {
            var results = new List<SelectStatementResult>();
            foreach (var s in selects)
            {
                var rows = new List<SelectStatementResultRow>();
                var keys = s.KeyValues;
                int chunk = 500;
                for (int start = 0; keys == null && start == 0 || keys != null && start < keys.Length; start += chunk)
                {
                    using (var cmd = CreateCommand())
                    {
                        var sql = new StringBuilder("SELECT ");
                        sql.Append(s.Columns == null || s.Columns.Length == 0 ? "*" : string.Join(", ", s.Columns.Select(QuoteName)));
                        sql.Append(" FROM ").Append(QuoteName(s.TableName));
                        var where = new List<string>();
                        if (s.SkipDeleted) where.Add(QuoteName("GCRecord") + " IS NULL");
                        if (keys != null)
                        {
                            var names = new List<string>();
                            for (int i = start; i < Math.Min(keys.Length, start + chunk); i++)
                            {
                                names.Add(ParameterName(i - start));
                                AddParameter(cmd, ParameterName(i - start), keys[i]);
                            }
                            if (names.Count == 0) break;
                            where.Add(QuoteName(s.KeyColumn) + " IN (" + string.Join(", ", names) + ")");
                        }
                        if (where.Count > 0) sql.Append(" WHERE ").Append(string.Join(" AND ", where));
                        if (s.OrderBy != null) sql.Append(" ORDER BY ").Append(QuoteName(s.OrderBy));
                        cmd.CommandText = sql.ToString();
                        using (var r = cmd.ExecuteReader())
                            while (r.Read()) rows.Add(ReadRow(r));
                    }
                }
                results.Add(new SelectStatementResult(rows.ToArray()));
            }
            return new SelectedData(results.ToArray());
        });

        SelectStatementResultRow ReadRow(IDataReader r)
        {
            var values = new object[r.FieldCount];
            for (int i = 0; i < values.Length; i++)
            {
                object v;
                try { v = r.GetValue(i); }
                catch (Exception) { v = null; }
                values[i] = FromDbValue(v);
            }
            return new SelectStatementResultRow(values);
        }

        public ModificationResult ModifyData(params ModificationStatement[] dmlStatements) => Run(() =>
        {
            var result = new ModificationResult();
            bool own = Transaction == null;
            if (own) { OpenConnection(); Transaction = Connection.BeginTransaction(); }
            try
            {
                foreach (var st in dmlStatements) Execute(st, result);
                if (own) { Transaction.Commit(); Transaction = null; }
            }
            catch
            {
                if (own && Transaction != null) { try { Transaction.Rollback(); } catch (Exception) { } Transaction = null; }
                throw;
            }
            return result;
        });

        object Resolve(object v, ModificationResult result)
            => v is IdentityParameter ip && result.Identities.TryGetValue(ip.Tag, out var id) ? id : v;

        void Execute(ModificationStatement st, ModificationResult result)
        {
            using (var cmd = CreateCommand())
            {
                int n = 0;
                string P(object value) { var name = ParameterName(n++); AddParameter(cmd, name, Resolve(value, result)); return name; }
                var t = QuoteName(st.TableName);
                switch (st)
                {
                    case InsertStatement ins:
                        cmd.CommandText = ins.Columns.Length == 0 ? "INSERT INTO " + t + " DEFAULT VALUES"
                            : "INSERT INTO " + t + " (" + string.Join(", ", ins.Columns.Select(QuoteName)) + ") VALUES ("
                              + string.Join(", ", ins.Values.Select(P)) + ")";
                        break;
                    case UpdateStatement upd:
                        if (upd.Columns.Length == 0) return;
                        var sets = upd.Columns.Select((c, i) => QuoteName(c) + " = " + P(upd.Values[i])).ToList();
                        var sql = "UPDATE " + t + " SET " + string.Join(", ", sets) + " WHERE " + QuoteName(upd.KeyColumn) + " = " + P(upd.KeyValue);
                        if (upd.LockColumn != null)
                            sql += upd.LockValue == null ? " AND " + QuoteName(upd.LockColumn) + " IS NULL" : " AND " + QuoteName(upd.LockColumn) + " = " + P(upd.LockValue);
                        cmd.CommandText = sql;
                        break;
                    case DeleteStatement del:
                        if (del.KeyValues == null || del.KeyValues.Length == 0) return;
                        cmd.CommandText = "DELETE FROM " + t + " WHERE " + QuoteName(del.KeyColumn) + " IN (" + string.Join(", ", del.KeyValues.Select(P)) + ")";
                        break;
                    default: throw new NotSupportedException(st.GetType().Name);
                }
                int affected = cmd.ExecuteNonQuery();
                // A row count that differs from RecordsAffected throws DBConcurrencyException in
                // this stub, unlike XPO, whose SQL providers throw
                // DevExpress.Xpo.DB.Exceptions.LockingException for a failed optimistic lock.
                if (st.RecordsAffected != 0 && affected != st.RecordsAffected)
                    throw new DBConcurrencyException(string.Format("{0}: {1} rows expected, {2} changed (the row was changed or deleted by someone else).", st, st.RecordsAffected, affected));
                if (st is InsertStatement i2 && i2.IdentityColumn != null)
                    result.Identities[i2.IdentityTag] = ReadIdentity(cmd);
            }
        }

        public UpdateSchemaResult UpdateSchema(bool dontCreateIfFirstTableNotExist, params DBTable[] tables) => Run(() =>
        {
            if (tables.Length == 0) return UpdateSchemaResult.SchemaExists;
            var existing = GetExistingColumns(tables.Select(t => t.Name));
            if (!existing.ContainsKey(tables[0].Name) && dontCreateIfFirstTableNotExist) return UpdateSchemaResult.FirstTableNotExists;
            if (AutoCreateOption == AutoCreateOption.None || AutoCreateOption == AutoCreateOption.SchemaAlreadyExists) return UpdateSchemaResult.SchemaExists;
            foreach (var table in tables)
            {
                if (!existing.TryGetValue(table.Name, out var cols))
                {
                    var defs = table.Columns.Select(c => QuoteName(c.Name) + " " + (c.IsIdentity ? GetIdentityColumnDefinition(c) : GetSqlType(c, table) + (c.IsKey ? " NOT NULL" : " NULL"))).ToList();
                    if (table.PrimaryKey != null) defs.Add("PRIMARY KEY (" + QuoteName(table.PrimaryKey) + ")");
                    ExecuteSql("CREATE TABLE " + QuoteName(table.Name) + " (" + string.Join(", ", defs) + ")");
                    foreach (var ix in table.Indexes.Distinct())
                    {
                        var c = table.GetColumn(ix);
                        if (c == null || c.IsKey || !IsIndexable(c, table)) continue;
                        try { ExecuteSql("CREATE INDEX " + QuoteName("i" + ix + "_" + table.Name) + " ON " + QuoteName(table.Name) + " (" + QuoteName(ix) + ")"); }
                        catch (Exception) { }
                    }
                }
                else
                    foreach (var c in table.Columns.Where(c => !cols.Contains(c.Name)))
                        ExecuteSql("ALTER TABLE " + QuoteName(table.Name) + " ADD " + QuoteName(c.Name) + " " + GetSqlType(c, table) + " NULL");
            }
            return UpdateSchemaResult.SchemaExists;
        });

        protected virtual bool IsIndexable(DBColumn column, DBTable table) => column.ColumnType != DBColumnType.ByteArray
            && (column.ColumnType != DBColumnType.String || column.Size > 0 && column.Size <= 255);

        void ExecuteSql(string sql)
        {
            using (var cmd = CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
        }

        // ---- SQL passed on as written (ICommandChannel) ----------------------------------------
        public object Do(string command, object args)
        {
            var a = args as object[];
            switch (command)
            {
                case CommandChannelHelper.ExecuteQuery:
                    return ExecuteQuery(a != null ? (string)a[0] : (string)args, a?.Length > 1 ? (string[])a[1] : null, a?.Length > 2 ? (object[])a[2] : null);
                case CommandChannelHelper.ExecuteNonQuery:
                    return ExecuteNonQuery(a != null ? (string)a[0] : (string)args, a?.Length > 1 ? (string[])a[1] : null, a?.Length > 2 ? (object[])a[2] : null);
                case CommandChannelHelper.ExecuteStoredProcedure:
                    return ExecuteSproc((string)a[0], (object[])a[1]);
                case CommandChannelHelper.ExplicitBeginTransaction:
                    lock (sync) { OpenConnection(); Transaction = Connection.BeginTransaction(); explicitTransaction = true; }
                    return null;
                case CommandChannelHelper.ExplicitCommitTransaction:
                case CommandChannelHelper.ExplicitRollbackTransaction:
                    lock (sync)
                    {
                        if (!explicitTransaction || Transaction == null) return null;
                        if (command == CommandChannelHelper.ExplicitCommitTransaction) Transaction.Commit(); else Transaction.Rollback();
                        Transaction = null; explicitTransaction = false;
                    }
                    return null;
            }
            throw new NotSupportedException(command);
        }

        SelectedData ExecuteQuery(string sql, string[] names, object[] values) => Run(() =>
        {
            using (var cmd = CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; names != null && i < names.Length; i++) AddParameter(cmd, names[i], values[i]);
                return ReadAll(cmd);
            }
        });

        int ExecuteNonQuery(string sql, string[] names, object[] values) => Run(() =>
        {
            using (var cmd = CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; names != null && i < names.Length; i++) AddParameter(cmd, names[i], values[i]);
                return cmd.ExecuteNonQuery();
            }
        });

        SelectedData ExecuteSproc(string name, object[] values) => Run(() =>
        {
            using (var cmd = CreateSprocCommand(name, values ?? new object[0])) return ReadAll(cmd);
        });

        SelectedData ReadAll(IDbCommand cmd)
        {
            var sets = new List<SelectStatementResult>();
            using (var r = cmd.ExecuteReader())
            {
                do
                {
                    var rows = new List<SelectStatementResultRow>();
                    while (r.Read()) rows.Add(ReadRow(r));
                    sets.Add(new SelectStatementResult(rows.ToArray()));
                } while (r.NextResult());
            }
            return new SelectedData(sets.ToArray());
        }
    }
}
