// Part of the DevExpress XPO stand-in (written from this repo's callers): commands passed through a data store as they are (SQL, explicit transactions).
namespace DevExpress.Xpo.Helpers
{
    /// <summary>A data store or data layer that runs commands besides select/modify/update schema.</summary>
    public interface ICommandChannel
    {
        object Do(string command, object args);
    }

    /// <summary>The command names (the WCF service 019 compares them as strings).</summary>
    public static class CommandChannelHelper
    {
        const string Prefix = "DevExpress.Xpo.Helpers.CommandChannelHelper.";
        /// <summary>args: sql, or object[] { sql, string[] parameterNames, object[] values }; gives SelectedData.</summary>
        public const string ExecuteQuery = Prefix + "ExecuteQuery";
        /// <summary>args: object[] { sql, string[] parameterNames, object[] values }; gives the rows changed.</summary>
        public const string ExecuteNonQuery = Prefix + "ExecuteNonQuery";
        /// <summary>args: object[] { name, object[] values }; gives SelectedData.</summary>
        public const string ExecuteStoredProcedure = Prefix + "ExecuteStoredProcedure";
        public const string ExplicitBeginTransaction = Prefix + "ExplicitBeginTransaction";
        public const string ExplicitCommitTransaction = Prefix + "ExplicitCommitTransaction";
        public const string ExplicitRollbackTransaction = Prefix + "ExplicitRollbackTransaction";
    }

    public interface ISessionProvider
    {
        Session Session { get; }
    }
}
