/*
 * Tests the MySQL engine CMySQL: saving through its units of work, raw queries, media-database
 * queries and the ConfInsBegriffe call. Each test gets its own ScratchDatabase through the field
 * below, and the class's Dispose drops it again. SaveLexicon writes one committed
 * MyLexiconEntriesInDB row as known data. Query is used with true for CREATE statements and with
 * false for SELECTs that return a table.
 */
using System;
using System.Data;
using System.Linq;
using Datenbank.MySQL;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using K3.Tests.DataModel;
using K3Daten;
using XmlFiles;
using Xunit;

namespace K3.Tests.Infra
{
    /// <summary>
    /// The MySQL engine on the MariaDB of the shipped profile, on a database of the test's own, built
    /// the way the programs build it (6-argument constructor from the profile's values).
    /// </summary>
    [Collection("DataModel")]
    public class MySqlEngineTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test has a database of its own.
        /// </summary>
        readonly ScratchDatabase database = new ScratchDatabase();
        CMySQL dbConnect => database.Connection;

        public void Dispose() => database.Dispose();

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
                // Looked up in a new unit of work, so the row has to come from the database.
                var found = uow.FindObject<MyLexiconEntriesInDB>(new BinaryOperator("DocName", "TranslationLexiconEntries"));
                Assert.NotNull(found);
                Assert.Equal("[]", found.RtfText);
                Assert.Equal(1, found.VersionsID);
            }
        }

        [Fact]
        public void QueryReturnsTheRowsOfTheDatabase()
        {
            // Saved B before A, so only ORDER BY puts A in row 0. The "zwei" in row 1 belongs to
            // B.
            SaveLexicon("B", "zwei");
            SaveLexicon("A", "eins");

            DataTable table = dbConnect.Query("SELECT DocName, RtfText FROM MyLexiconEntriesInDB ORDER BY DocName;", false);

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("A", table.Rows[0]["DocName"]);
            Assert.Equal("zwei", table.Rows[1]["RtfText"]);
        }

        [Fact]
        public void AMediaQueryReadsTheMediaDatabaseOfTheProfile()
        {
            SaveLexicon("Bild", "eins");
            SettingsFile settings = new SettingsFileReader().GetSettingsFile(new PersistentSettingFileReader().GetProfileName());
            // Here the profile's database is the main one and the scratch database is the media
            // one. The query with the third argument true can only find the row by reading the
            // media database.
            var withMedia = new CMySQL(settings.GetServerName(), settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(), database.Name, settings.GetDbPort());

            DataTable table = withMedia.Query("SELECT RtfText FROM MyLexiconEntriesInDB;", false, true);

            // Single requires exactly one row in the scratch table.
            Assert.Equal("eins", Assert.Single(table.Rows.Cast<DataRow>())["RtfText"]);
        }

        [Fact]
        public void ConfInsBegriffeHandsTheSecondParameterOnAsANumber()
        {
            dbConnect.Query("CREATE TABLE begriffe (Begriff VARCHAR(50), IDint INT);", true);
            // The procedure takes ten parameters but stores only the first and the sixth, so the
            // test sees just the text and the number passed on.
            dbConnect.Query("CREATE PROCEDURE ConfInsBegriffe(pBegriff VARCHAR(50), a VARCHAR(10), b VARCHAR(10), c VARCHAR(10), d VARCHAR(10), pIDint INT,"
                            + " e VARCHAR(10), f VARCHAR(10), g VARCHAR(40), h VARCHAR(10)) INSERT INTO begriffe VALUES (pBegriff, pIDint);", true);

            // "7" is stored as 7. "NULL" and "7-1" are both stored as NULL, so "7-1" is not worked
            // out to 6. Ordering by Begriff gives A, B, C.
            dbConnect.QueryDiagnosisConfig("ConfInsBegriffe", "A", "7");
            dbConnect.QueryDiagnosisConfig("ConfInsBegriffe", "B", "NULL");
            dbConnect.QueryDiagnosisConfig("ConfInsBegriffe", "C", "7-1");

            DataTable table = dbConnect.Query("SELECT IDint FROM begriffe ORDER BY Begriff;", false);
            Assert.Equal(new object[] { 7, DBNull.Value, DBNull.Value }, table.Rows.Cast<DataRow>().Select(r => r[0]));
        }
    }
}
