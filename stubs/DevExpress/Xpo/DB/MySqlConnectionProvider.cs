// Part of the DevExpress XPO stand-in (written from this repo's callers): the MySQL/MariaDB dialect over a MySql.Data connection.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;

namespace DevExpress.Xpo.DB
{
    public class MySqlConnectionProvider : ConnectionProviderSql
    {
        public const string XpoProviderTypeString = "MySql";

        public MySqlConnectionProvider(IDbConnection connection, AutoCreateOption autoCreateOption) : base(connection, autoCreateOption) { }

        /// <summary>"XpoProvider=MySql;..." for XpoDefault.GetConnectionProvider; callers append options after the last ';'.</summary>
        public static string GetConnectionString(string server, string userId, string password, string database)
            => string.Format("XpoProvider={0};server={1};user id={2};password={3};database={4};persist security info=true;CharSet=utf8;",
                XpoProviderTypeString, server, userId, password, database);

        protected override string QuoteName(string name) => "`" + name.Replace("`", "``") + "`";

        protected override bool CreateDatabase(Exception openError)
        {
            bool unknownDatabase = false;
            for (var e = openError; e != null; e = e.InnerException) unknownDatabase |= e is MySqlException m && m.Number == 1049;
            if (!unknownDatabase) return false;
            var b = new MySqlConnectionStringBuilder(Connection.ConnectionString);
            string db = b.Database;
            b.Database = "";
            using (var c = new MySqlConnection(b.ConnectionString))
            {
                c.Open();
                using (var cmd = c.CreateCommand())
                {
                    cmd.CommandText = "CREATE DATABASE IF NOT EXISTS " + QuoteName(db);
                    cmd.ExecuteNonQuery();
                }
            }
            return true;
        }

        protected override string GetSqlType(DBColumn column, DBTable table)
        {
            switch (column.ColumnType)
            {
                case DBColumnType.Boolean: return "TINYINT(1)";
                case DBColumnType.Byte: return "TINYINT UNSIGNED";
                case DBColumnType.SByte: return "TINYINT";
                case DBColumnType.Char: return "CHAR(1)";
                case DBColumnType.Decimal: return "DECIMAL(28,8)";
                case DBColumnType.Double: return "DOUBLE";
                case DBColumnType.Single: return "FLOAT";
                case DBColumnType.Int32: return "INT";
                case DBColumnType.UInt32: return "INT UNSIGNED";
                case DBColumnType.Int16: return "SMALLINT";
                case DBColumnType.UInt16: return "SMALLINT UNSIGNED";
                case DBColumnType.Int64: return "BIGINT";
                case DBColumnType.UInt64: return "BIGINT UNSIGNED";
                case DBColumnType.DateTime: return "DATETIME(6)";
                case DBColumnType.Guid: return "CHAR(36)";
                case DBColumnType.TimeSpan: return "DOUBLE";
                case DBColumnType.ByteArray: return "LONGBLOB";
                case DBColumnType.String:
                    if (column.Size > 0 && column.Size <= 255 && (column.IsKey || table.Indexes.Contains(column.Name) || !IsWide(table, column)))
                        return "VARCHAR(" + column.Size + ")";
                    return column.Size > 0 && column.Size <= 16383 ? "TEXT" : "LONGTEXT";
                default: return "LONGTEXT";
            }
        }

        /// <summary>A row may hold 65535 bytes of VARCHAR (4 bytes a character); past that the widest
        /// strings become TEXT.</summary>
        static bool IsWide(DBTable table, DBColumn column)
        {
            var strings = table.Columns.Where(c => c.ColumnType == DBColumnType.String && c.Size > 0 && c.Size <= 255)
                .OrderBy(c => c.IsKey || table.Indexes.Contains(c.Name) ? 0 : 1).ThenBy(c => c.Size).ToList();
            int bytes = 0;
            foreach (var c in strings)
            {
                bytes += c.Size * 4 + 2;
                if (c == column) return bytes > 48000;
            }
            return false;
        }

        protected override string GetIdentityColumnDefinition(DBColumn column)
            => (column.ColumnType == DBColumnType.Int64 ? "BIGINT" : "INT") + " NOT NULL AUTO_INCREMENT";

        protected override object ReadIdentity(IDbCommand insertCommand)
            => insertCommand is MySqlCommand m ? (object)Convert.ToInt32(m.LastInsertedId) : null;

        protected override IDbCommand CreateSprocCommand(string name, object[] values)
        {
            var cmd = CreateCommand();
            cmd.CommandText = "CALL " + QuoteName(name) + "(" + string.Join(", ", values.Select((v, i) => ParameterName(i))) + ")";
            for (int i = 0; i < values.Length; i++) AddParameter(cmd, ParameterName(i), values[i]);
            return cmd;
        }

        protected override object ToDbValue(object value) => value is Guid g ? g.ToString() : base.ToDbValue(value);

        protected override object FromDbValue(object value)
        {
            if (value is MySql.Data.Types.MySqlDateTime md) return md.IsValidDateTime ? (object)md.GetDateTime() : null;
            return base.FromDbValue(value);
        }

        protected override Dictionary<string, HashSet<string>> GetExistingColumns(IEnumerable<string> tableNames)
        {
            var result = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            using (var cmd = CreateCommand())
            {
                var names = tableNames.Distinct().Select((t, i) => { AddParameter(cmd, ParameterName(i), t); return ParameterName(i); }).ToList();
                cmd.CommandText = "SELECT TABLE_NAME, COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME IN (" + string.Join(", ", names) + ")";
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        string t = r.GetString(0);
                        if (!result.TryGetValue(t, out var cols)) result[t] = cols = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        cols.Add(r.GetString(1));
                    }
            }
            return result;
        }
    }
}
