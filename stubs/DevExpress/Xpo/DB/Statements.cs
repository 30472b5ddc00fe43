// Part of the DevExpress XPO stand-in (written from this repo's callers): the data-store boundary and its serializable statements and results.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DevExpress.Xpo.DB
{
    public enum AutoCreateOption { DatabaseAndSchema, SchemaOnly, None, SchemaAlreadyExists }

    public enum UpdateSchemaResult { SchemaExists, FirstTableNotExists }

    public enum SortingDirection { Ascending, Descending }

    /// <summary>
    /// The only way a session reaches a database: select rows, write rows, create tables. Every
    /// statement and result is a data contract, so a service can carry the same calls.
    /// </summary>
    public interface IDataStore
    {
        AutoCreateOption AutoCreateOption { get; }
        ModificationResult ModifyData(params ModificationStatement[] dmlStatements);
        SelectedData SelectData(params SelectStatement[] selects);
        UpdateSchemaResult UpdateSchema(bool dontCreateIfFirstTableNotExist, params DBTable[] tables);
    }

    [DataContract]
    [KnownType(typeof(SelectStatement)), KnownType(typeof(InsertStatement)), KnownType(typeof(UpdateStatement)), KnownType(typeof(DeleteStatement))]
    [KnownType(typeof(IdentityParameter)), KnownType(typeof(object[])), KnownType(typeof(string[])), KnownType(typeof(Guid)), KnownType(typeof(byte[]))]
    public abstract class BaseStatement
    {
        [DataMember] public string TableName { get; set; }
        public override string ToString() => GetType().Name + " " + TableName;
    }

    /// <summary>Rows of a table: all of them, or those whose key column holds one of KeyValues; without
    /// the rows whose GCRecord is set when SkipDeleted.</summary>
    [DataContract]
    public class SelectStatement : BaseStatement
    {
        public SelectStatement() { }
        public SelectStatement(string tableName, params string[] columns) { TableName = tableName; Columns = columns; }
        [DataMember] public string[] Columns { get; set; }
        [DataMember] public string KeyColumn { get; set; }
        [DataMember] public object[] KeyValues { get; set; }
        [DataMember] public bool SkipDeleted { get; set; }
        [DataMember] public string OrderBy { get; set; }
    }

    [DataContract]
    public abstract class ModificationStatement : BaseStatement
    {
        /// <summary>Rows the statement must touch; 0 = no check. An update with an optimistic lock expects 1.</summary>
        [DataMember] public int RecordsAffected { get; set; }
    }

    /// <summary>A new row. With IdentityColumn the database makes that column's value and reports it
    /// under IdentityTag; later statements refer to it with an IdentityParameter of that tag.</summary>
    [DataContract]
    public class InsertStatement : ModificationStatement
    {
        [DataMember] public string[] Columns { get; set; }
        [DataMember] public object[] Values { get; set; }
        [DataMember] public string IdentityColumn { get; set; }
        [DataMember] public int IdentityTag { get; set; }
    }

    /// <summary>Sets columns of the row with the key; with LockColumn only when that column still holds LockValue.</summary>
    [DataContract]
    public class UpdateStatement : ModificationStatement
    {
        [DataMember] public string[] Columns { get; set; }
        [DataMember] public object[] Values { get; set; }
        [DataMember] public string KeyColumn { get; set; }
        [DataMember] public object KeyValue { get; set; }
        [DataMember] public string LockColumn { get; set; }
        [DataMember] public object LockValue { get; set; }
    }

    [DataContract]
    public class DeleteStatement : ModificationStatement
    {
        [DataMember] public string KeyColumn { get; set; }
        [DataMember] public object[] KeyValues { get; set; }
    }

    /// <summary>Stands for the value an earlier insert of the same call got from the database.</summary>
    [DataContract]
    public sealed class IdentityParameter
    {
        public IdentityParameter() { }
        public IdentityParameter(int tag) { Tag = tag; }
        [DataMember] public int Tag { get; set; }
        public override string ToString() => "identity#" + Tag;
    }

    [DataContract]
    [KnownType(typeof(Guid)), KnownType(typeof(byte[])), KnownType(typeof(object[]))]
    public class ModificationResult
    {
        public ModificationResult() { Identities = new Dictionary<int, object>(); }
        /// <summary>The values the database made, by IdentityTag.</summary>
        [DataMember] public Dictionary<int, object> Identities { get; set; }
    }

    [DataContract]
    public class SelectedData
    {
        public SelectedData() { }
        public SelectedData(params SelectStatementResult[] resultSet) { ResultSet = resultSet; }
        [DataMember] public SelectStatementResult[] ResultSet { get; set; }
    }

    [DataContract]
    public class SelectStatementResult
    {
        public SelectStatementResult() { Rows = new SelectStatementResultRow[0]; }
        public SelectStatementResult(SelectStatementResultRow[] rows) { Rows = rows; }
        [DataMember] public SelectStatementResultRow[] Rows { get; set; }
    }

    [DataContract]
    [KnownType(typeof(Guid)), KnownType(typeof(byte[])), KnownType(typeof(DateTime)), KnownType(typeof(decimal)), KnownType(typeof(TimeSpan))]
    public class SelectStatementResultRow
    {
        public SelectStatementResultRow() { }
        public SelectStatementResultRow(object[] values) { Values = values; }
        [DataMember] public object[] Values { get; set; }
    }

    public enum DBColumnType { Boolean, Byte, SByte, Char, Decimal, Double, Single, Int32, UInt32, Int16, UInt16, Int64, UInt64, String, DateTime, Guid, TimeSpan, ByteArray, Unknown }

    [DataContract]
    public class DBColumn
    {
        public DBColumn() { }
        public DBColumn(string name, bool isKey, DBColumnType type, int size) { Name = name; IsKey = isKey; ColumnType = type; Size = size; }
        [DataMember] public string Name { get; set; }
        [DataMember] public bool IsKey { get; set; }
        [DataMember] public bool IsIdentity { get; set; }
        [DataMember] public DBColumnType ColumnType { get; set; }
        /// <summary>Length of a string column; SizeAttribute.Unlimited (or anything not positive) = unlimited.</summary>
        [DataMember] public int Size { get; set; }

        public static DBColumnType GetColumnType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum) type = Enum.GetUnderlyingType(type);
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return DBColumnType.Boolean;
                case TypeCode.Byte: return DBColumnType.Byte;
                case TypeCode.SByte: return DBColumnType.SByte;
                case TypeCode.Char: return DBColumnType.Char;
                case TypeCode.Decimal: return DBColumnType.Decimal;
                case TypeCode.Double: return DBColumnType.Double;
                case TypeCode.Single: return DBColumnType.Single;
                case TypeCode.Int32: return DBColumnType.Int32;
                case TypeCode.UInt32: return DBColumnType.UInt32;
                case TypeCode.Int16: return DBColumnType.Int16;
                case TypeCode.UInt16: return DBColumnType.UInt16;
                case TypeCode.Int64: return DBColumnType.Int64;
                case TypeCode.UInt64: return DBColumnType.UInt64;
                case TypeCode.String: return DBColumnType.String;
                case TypeCode.DateTime: return DBColumnType.DateTime;
            }
            if (type == typeof(Guid)) return DBColumnType.Guid;
            if (type == typeof(TimeSpan)) return DBColumnType.TimeSpan;
            if (type == typeof(byte[])) return DBColumnType.ByteArray;
            return DBColumnType.Unknown;
        }
    }

    [DataContract]
    public class DBTable
    {
        public DBTable() { Columns = new List<DBColumn>(); Indexes = new List<string>(); }
        public DBTable(string name) : this() { Name = name; }
        [DataMember] public string Name { get; set; }
        [DataMember] public List<DBColumn> Columns { get; set; }
        [DataMember] public string PrimaryKey { get; set; }
        /// <summary>Columns that get an index of their own.</summary>
        [DataMember] public List<string> Indexes { get; set; }
        public DBColumn GetColumn(string name) => Columns.Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        public override string ToString() => Name;
    }
}
