using System.Data;

namespace Datenbank.Access
{
    /// <summary>
    /// The XPO data store of the Access engine over its OleDb connection (beside MyCustomXPOMySQL and
    /// MyCustomXPOMSSQLI of the other engines).
    /// </summary>
    internal class MyCustomXPOACCESS : DevExpress.Xpo.DB.AccessConnectionProvider
    {
        public MyCustomXPOACCESS(IDbConnection connection, DevExpress.Xpo.DB.AutoCreateOption autoCreateOption)
            : base(connection, autoCreateOption)
        {
        }
    }
}
