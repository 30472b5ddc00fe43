namespace Datenbank.MSSQL
{
    /// <summary>
    /// The MS SQL engine under the name the programs choose for the profile type "MSSQL"; it is the
    /// engine of 023 (Datenbank.MSSQLI.CMSSQLI).
    /// </summary>
    public class CMSSQL : Datenbank.MSSQLI.CMSSQLI
    {
        public CMSSQL(string _server, string _database, string _UserName, string _pwd, string _databaseMedia, string _port = "1433")
            : base(_server, _database, _UserName, _pwd, _databaseMedia, _port)
        {
        }
    }
}
