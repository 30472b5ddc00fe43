using System;
using System.Data;
using Datenbank.MySQL;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using K3Daten;
using MySql.Data.MySqlClient;
using XmlFiles;
using Xunit;

namespace K3.Tests.Infra
{
    /// <summary>
    /// The MySQL engine on the MariaDB of the shipped profile, on a database of the test's own, built
    /// the way the programs build it (6-argument constructor from the profile's values).
    /// </summary>
    public class MySqlEngineTests : IDisposable
    {
        readonly SettingsFile settings = new SettingsFileReader().GetSettingsFile(new PersistentSettingFileReader().GetProfileName());
        readonly string database = "k3test_" + Guid.NewGuid().ToString("N");
        readonly CMySQL dbConnect;

        public MySqlEngineTests()
        {
            Execute("CREATE DATABASE `" + database + "`");
            dbConnect = new CMySQL(settings.GetServerName(), database, settings.GetDbUser(), settings.GetDbPassword(),
                                   settings.GetMediaDatabase(), settings.GetDbPort());
        }

        public void Dispose()
        {
            Execute("DROP DATABASE IF EXISTS `" + database + "`");
        }

        void Execute(string sql)
        {
            var b = new MySqlConnectionStringBuilder { Server = settings.GetServerName(), Port = uint.Parse(settings.GetDbPort()),
                                                       UserID = settings.GetDbUser(), Password = settings.GetDbPassword() };
            using (var c = new MySqlConnection(b.ConnectionString))
            {
                c.Open();
                using (var cmd = new MySqlCommand(sql, c)) cmd.ExecuteNonQuery();
            }
        }

        void SaveLexicon(string docName, string text)
        {
            using (UnitOfWork uow = dbConnect.GetNewUnitOfWork())
            {
                var entry = new MyLexiconEntriesInDB(uow) { DocName = docName, VersionsID = 1, RtfText = text };
                uow.CommitChanges();
            }
        }

        [Fact]
        public void GetNewUnitOfWorkSavesAPersistentObject()
        {
            SaveLexicon("TranslationLexiconEntries", "[]");

            using (UnitOfWork uow = dbConnect.GetNewUnitOfWork())
            {
                var found = uow.FindObject<MyLexiconEntriesInDB>(new BinaryOperator("DocName", "TranslationLexiconEntries"));
                Assert.NotNull(found);
                Assert.Equal("[]", found.RtfText);
                Assert.Equal(1, found.VersionsID);
            }
        }

        [Fact]
        public void QueryReturnsTheRowsOfTheDatabase()
        {
            SaveLexicon("B", "zwei");
            SaveLexicon("A", "eins");

            DataTable table = dbConnect.Query("SELECT DocName, RtfText FROM MyLexiconEntriesInDB ORDER BY DocName;", false);

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("A", table.Rows[0]["DocName"]);
            Assert.Equal("zwei", table.Rows[1]["RtfText"]);
        }
    }
}
