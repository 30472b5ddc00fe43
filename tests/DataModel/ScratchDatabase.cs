using System;
using Datenbank.MySQL;
using DevExpress.Xpo;
using K3Daten;
using MySql.Data.MySqlClient;
using XmlFiles;
using Xunit;

namespace K3.Tests.DataModel
{
    /// <summary>
    /// A database of its own on the MariaDB that the shipped profile names, made for one test and dropped
    /// on Dispose. XPO is connected to it as P3's login does it: through the project's MySQL engine
    /// (CMySQL), whose data layer becomes XpoDefault's, and globaleWerte's dbConnect.
    /// </summary>
    public sealed class ScratchDatabase : IDisposable
    {
        readonly SettingsFile settings;

        public string Name { get; }

        public CMySQL Connection { get; }

        public ScratchDatabase()
        {
            settings = new SettingsFileReader().GetSettingsFile(new PersistentSettingFileReader().GetProfileName());
            Name = "k3test_" + Guid.NewGuid().ToString("N").Substring(0, 16);
            Execute("CREATE DATABASE `" + Name + "` CHARACTER SET utf8mb4");

            Connection = new CMySQL(settings.GetServerName(), Name, settings.GetDbUser(), settings.GetDbPassword(),
                settings.GetMediaDatabase(), settings.GetDbPort());
            XpoDefault.DataLayer = Connection.GetDataLayer();
            XpoDefault.Session = Connection.GetNewSession();
            globaleWerte.Instance().dbConnect = Connection;
        }

        public UnitOfWork NewUnitOfWork() => Connection.GetNewUnitOfWork();

        void Execute(string sql)
        {
            var builder = new MySqlConnectionStringBuilder
            {
                Server = settings.GetServerName(),
                Port = uint.Parse(settings.GetDbPort()),
                UserID = settings.GetDbUser(),
                Password = settings.GetDbPassword(),
            };
            using (var connection = new MySqlConnection(builder.ConnectionString))
            using (var command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            XpoDefault.Session = null;
            XpoDefault.DataLayer = null;
            MySqlConnection.ClearAllPools();
            Execute("DROP DATABASE IF EXISTS `" + Name + "`");
        }
    }

    /// <summary>
    /// The data-model tests share XPO's static defaults, so they run one after another.
    /// </summary>
    [CollectionDefinition("DataModel", DisableParallelization = true)]
    public class DataModelCollection
    {
    }
}
