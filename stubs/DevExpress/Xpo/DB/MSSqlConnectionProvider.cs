// Part of the DevExpress XPO stand-in (written from this repo's callers): the SQL Server dialect over a System.Data.SqlClient connection.
using System;
using System.Data;

namespace DevExpress.Xpo.DB
{
    public class MSSqlConnectionProvider : ConnectionProviderSql
    {
        public const string XpoProviderTypeString = "MSSqlServer";

        public MSSqlConnectionProvider(IDbConnection connection, AutoCreateOption autoCreateOption) : base(connection, autoCreateOption) { }

        public static string GetConnectionString(string server, string userId, string password, string database)
            => string.Format("XpoProvider={0};data source={1};user id={2};password={3};initial catalog={4};Persist Security Info=true;",
                XpoProviderTypeString, server, userId, password, database);

        protected override string QuoteName(string name) => "[" + name.Replace("]", "]]") + "]";

        protected override string GetSqlType(DBColumn column, DBTable table)
        {
            switch (column.ColumnType)
            {
                case DBColumnType.Boolean: return "bit";
                case DBColumnType.Byte: return "tinyint";
                case DBColumnType.SByte: return "smallint";
                case DBColumnType.Char: return "nchar(1)";
                case DBColumnType.Decimal: return "money";
                case DBColumnType.Double: return "float";
                case DBColumnType.Single: return "real";
                case DBColumnType.Int32: return "int";
                case DBColumnType.UInt32: return "bigint";
                case DBColumnType.Int16: return "smallint";
                case DBColumnType.UInt16: return "int";
                case DBColumnType.Int64: return "bigint";
                case DBColumnType.UInt64: return "numeric(20,0)";
                case DBColumnType.DateTime: return "datetime";
                case DBColumnType.Guid: return "uniqueidentifier";
                case DBColumnType.TimeSpan: return "float";
                case DBColumnType.ByteArray: return "varbinary(max)";
                case DBColumnType.String: return column.Size > 0 && column.Size <= 4000 ? "nvarchar(" + column.Size + ")" : "nvarchar(max)";
                default: return "nvarchar(max)";
            }
        }

        protected override string GetIdentityColumnDefinition(DBColumn column)
            => (column.ColumnType == DBColumnType.Int64 ? "bigint" : "int") + " IDENTITY(1,1) NOT NULL";

        protected override object ReadIdentity(IDbCommand insertCommand)
        {
            using (var cmd = CreateCommand())
            {
                cmd.CommandText = "SELECT CAST(@@IDENTITY AS int)";
                return cmd.ExecuteScalar();
            }
        }
    }
}
