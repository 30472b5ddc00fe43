// Part of the DevExpress XPO stand-in (written from this repo's callers): the Access (Jet) dialect over an OleDb connection.
using System;
using System.Data;

namespace DevExpress.Xpo.DB
{
    public class AccessConnectionProvider : ConnectionProviderSql
    {
        public const string XpoProviderTypeString = "MSAccess";

        /// <summary>
        /// CreateDatabase is not overridden here, so a missing database file is never created, even
        /// with DatabaseAndSchema; XPO creates the Access file in that case.
        /// </summary>
        public AccessConnectionProvider(IDbConnection connection, AutoCreateOption autoCreateOption) : base(connection, autoCreateOption) { }

        public static string GetConnectionString(string database)
            => GetConnectionString(database, "Admin", "");

        public static string GetConnectionString(string database, string userId, string password)
            => string.Format("XpoProvider={0};Provider=Microsoft.Jet.OLEDB.4.0;Mode=Share Deny None;data source={1};user id={2};password={3};",
                XpoProviderTypeString, database, userId, password);

        protected override string QuoteName(string name) => "[" + name + "]";

        protected override string GetSqlType(DBColumn column, DBTable table)
        {
            switch (column.ColumnType)
            {
                case DBColumnType.Boolean: return "bit";
                case DBColumnType.Byte: return "byte";
                case DBColumnType.SByte: case DBColumnType.Int16: return "short";
                case DBColumnType.Char: return "char(1)";
                case DBColumnType.Decimal: return "currency";
                case DBColumnType.Double: case DBColumnType.TimeSpan: return "double";
                case DBColumnType.Single: return "single";
                case DBColumnType.Int32: case DBColumnType.UInt16: return "int";
                case DBColumnType.UInt32: case DBColumnType.Int64: case DBColumnType.UInt64: return "decimal(20,0)";
                case DBColumnType.DateTime: return "datetime";
                case DBColumnType.Guid: return "guid";
                case DBColumnType.ByteArray: return "longbinary";
                case DBColumnType.String: return column.Size > 0 && column.Size <= 255 ? "varchar(" + column.Size + ")" : "longtext";
                default: return "longtext";
            }
        }

        protected override string GetIdentityColumnDefinition(DBColumn column) => "counter";

        protected override object ReadIdentity(IDbCommand insertCommand)
        {
            using (var cmd = CreateCommand())
            {
                cmd.CommandText = "SELECT @@IDENTITY";
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }
    }
}
