using System;

namespace MITETOR.classes
{
    /// <summary>
    /// A user's database profile: which engine, server, database and account P3 connects with. Stored
    /// with BinaryFormatter in tbl_login.DBVerbindung, or filled from the settings profile.
    /// </summary>
    [Serializable]
    public class CBenutzerkonto
    {
        public enum Datenbanken { MySQL, MSSQL2000, MSSQLI, MSAccess, Postgres, SQLite, WCF }

        public Datenbanken DatenbankTyp;
        public string ServerAdresse;
        public string AlternativeServerAdresse;
        public string abweichenderPort;
        public string Datenbankname;
        public string MediaDataBase;
        public string Benutzername;
        public string Passwort;
        public string PfadZurDatenbank;
    }
}
