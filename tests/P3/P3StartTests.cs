/*
 * Runs P3BehindLicence.exe in a program folder of the test's own and checks its console output,
 * its exit code and the rows it leaves in the scratch database. Each test first seeds the
 * database: either a bare first login inserted by plain SQL once an XPO query has made the table,
 * or participants, stored settings documents and a login with serialized rights through a unit of
 * work. StartP3 then passes the user name and password as arguments, and the test matches the
 * printed name=value lines and counts the loginStates rows of the login.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using K3.Tests.DataModel;
using K3Daten;
using KursOrganizer;
using MySql.Data.MySqlClient;
using XmlFiles;
using Xunit;

namespace K3.Tests.P3Start
{
    /// <summary>
    /// P3's start behind its licence checks (P3BehindLicence.exe, the constructor's steps after the checks)
    /// in a program folder of the test's own whose settings profile names a database of the test's own on
    /// the MariaDB of the shipped profile.
    /// </summary>
    [Collection("DataModel")]
    public class P3StartTests : IDisposable
    {
        /// <summary>
        /// Server, port, database user and password of the shipped profile; InsertFirstUser
        /// connects with them but to the scratch database's name.
        /// </summary>
        private readonly SettingsFile settings = new SettingsFileReader().GetSettingsFile(new PersistentSettingFileReader().GetProfileName());
        /// <summary>
        /// A new scratch database for each test instance; Dispose lets it go before the program
        /// folder.
        /// </summary>
        private readonly ScratchDatabase db = new ScratchDatabase();
        private readonly ProgramFolder program;

        public P3StartTests()
        {
            // The program folder is built over this scratch database, so the program started in it
            // works on the same data the test seeds and reads back.
            program = new ProgramFolder(db, "P3Test", "loc_DE.xml", "settings.xml", "holidays.xml", "Legacy.xml");
        }

        public void Dispose()
        {
            db.Dispose();
            program.Dispose();
        }

        /// <summary>
        /// The first user as the README makes it, after P3's first connect has made the table.
        /// </summary>
        private void InsertFirstUser(string loginname, string passwort)
        {
            // The query's result is thrown away; it is run only so that the tbl_login table exists
            // before the plain SQL insert below, which would fail on a missing table.
            using (Session session = new Session(db.Connection.dbSessionDL()))
                new XPQuery<tbl_login>(session).FirstOrDefault();
            // uint.Parse throws if the profile's port is not a number.
            var builder = new MySqlConnectionStringBuilder { Server = settings.GetServerName(), Port = uint.Parse(settings.GetDbPort()), Database = db.Name,
                                                             UserID = settings.GetDbUser(), Password = settings.GetDbPassword() };
            // Plain SQL instead of XPO sets only Loginname and Passwort, so the login has no
            // PropertiesFile, as a first user made by hand has.
            using (var connection = new MySqlConnection(builder.ConnectionString))
            using (var command = new MySqlCommand("INSERT INTO tbl_login (Loginname, Passwort) VALUES (@loginname, @passwort)", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@loginname", loginname);
                command.Parameters.AddWithValue("@passwort", passwort);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// User and password are joined into the command line with spaces, so neither may contain a
        /// space.
        /// </summary>
        private string StartP3(string user, string password, out int exitCode) => program.Run("P3BehindLicence.exe " + user + " " + password, out exitCode);

        /// <summary>
        /// Binary serialization, the form in which tbl_login.PropertiesFile and the stored settings
        /// document are read back by the program.
        /// </summary>
        private static byte[] Serialized(object value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A fresh unit of work, so the count reflects what the program committed, not anything the
        /// test cached.
        /// </summary>
        private int LoginStates(string loginName)
        {
            using (UnitOfWork uow = db.NewUnitOfWork())
                return new XPCollection<loginStates>(uow, new BinaryOperator("LoginName", loginName)).Count;
        }

        [Fact]
        public void TheUserOfTblLoginIsLetInWithTheRightPassword()
        {
            InsertFirstUser("admin", "geheim");

            string output = StartP3("admin", "geheim", out int exitCode);

            Assert.True(exitCode == 0, output);
            Assert.Contains("globaleWerte.loggedInUser=admin", output);
            Assert.Contains("globaleWerte.dbConnect=CMySQL " + db.Name, output);
            // Exactly one loginStates row is expected for one successful start.
            Assert.Equal(1, LoginStates("admin"));
        }

        [Fact]
        public void AWrongPasswordIsRefusedAndP3Ends()
        {
            InsertFirstUser("admin", "geheim");

            string output = StartP3("admin", "falsch", out int exitCode);

            // A refused login still ends with exit code 0; only the printed message box and the
            // missing loggedInUser line tell it apart.
            Assert.Equal(0, exitCode);
            Assert.Contains("MessageBox: Die von Ihnen genutzten Logindaten sind falsch", output);
            Assert.DoesNotContain("globaleWerte.loggedInUser", output);
            // No loginStates row may be written for a refused login.
            Assert.Equal(0, LoginStates("admin"));
        }

        [Fact]
        public void TheStartUpLoadsFillTheCacheAndTheGlobalValuesFromTheDatabase()
        {
            int tnid;
            using (UnitOfWork uow = db.NewUnitOfWork())
            {
                tblTeilnehmer anna = new tblTeilnehmer(uow) { Nachname = "Berger", Vorname = "Anna" };
                new tblContactDetails(uow) { RefTotblTeilnehmerCD = anna, methodName = "E-Mail", itemContent = "anna.berger@example.org" };
                new tblAdresse(uow) { RefToTblTeilnehmerAd = anna, PLZ = "80331" };
                new tblDebitorenKreditorenManagement(uow) { RefTotblTeilnehmerDeKr = anna, Debitorennummer1 = "D-4711" };
                tblMitgliedschaft tarif = new tblMitgliedschaft(uow);
                // Two contracts with the same tarif, one of them expired; dataTarife=1 below
                // expects only one of them to be loaded.
                tblTarifeTeilnehmer vertrag = new tblTarifeTeilnehmer(uow) { RefToTeilnehmer = anna, RefIDToTarif = tarif, Expired = false };
                new tblTarifeTeilnehmer(uow) { RefToTeilnehmer = anna, RefIDToTarif = tarif, Expired = true };
                new tblCashTermine(uow) { ReferenzTeilnehmerTarif = vertrag };
                // The first commit assigns the participant's TNID, which the rights and the
                // expected lines below need.
                uow.CommitChanges();
                tnid = anna.TNID;

                // The program settings are stored serialized and compressed as a central document;
                // Replikationsmodus keine is expected back as nutzeReplikation=False, and the 21
                // days as rueckblickendeTageTermine=21.
                CProperties props = new CProperties { Replikationsmodus = CProperties.replikationsmodus.keine, KursPlanungRueckblickendeAnzeigeAbgelaufenerTerminInTagen = 21 };
                new centralStorageEngine(uow) { docExt = "prop", DocName = "pro.pop", VersionsID = 1,
                                                doc = streamHelper.convertToCompressedByte(new MemoryStream(Serialized(props))) };
                // Two KontaktArt entries; they are expected back in this order, joined by a comma.
                new centralStorageEngine(uow) { docExt = "legacy", DocName = "Legacy.xml", VersionsID = 1,
                                                doc = streamHelper.convertToCompressedByte(new MemoryStream(Encoding.UTF8.GetBytes(
                                                    "<LegacyData><KontaktArt><Methode>E-Mail</Methode></KontaktArt><KontaktArt><Methode>Telefon Zentrale</Methode></KontaktArt></LegacyData>"))) };
                // UserIDAdressbuch links the login to the participant, expected back as
                // AuthProvider.LoggedInPerson; account, SMTP host and port are expected as
                // "account host:port".
                UserProperties rights = new UserProperties { UserIDAdressbuch = tnid, ProjectsCalender = true, EMailAccount = "anna", EMailSMTP = "127.0.0.1", EMailSMTPPort = 2525 };
                new tbl_login(uow) { Loginname = "anna", Passwort = "geheim", PropertiesFile = Serialized(rights) };
                uow.CommitChanges();
            }

            string output = StartP3("anna", "geheim", out int exitCode);

            // The output is the failure message, so a failed start shows what the program printed.
            Assert.True(exitCode == 0, output);
            Assert.Contains("globaleWerte.MailAccount=anna 127.0.0.1:2525", output);
            Assert.Contains("globaleWerte.nutzeReplikation=False", output);
            Assert.Contains("globaleWerte.rueckblickendeTageTermine=21", output);
            Assert.Contains("globaleWerte.dsLegacy.KontaktArt=E-Mail,Telefon Zentrale", output);
            Assert.Contains("Benutzerrechte.ProjectsCalender=True", output);
            Assert.Contains("AuthProvider.LoggedInPerson=" + tnid, output);
            Assert.Contains("centralTempDataStore.xpTeilnehmerIntern=" + tnid, output);
            Assert.Contains("centralTempDataStore.mailingList=anna.berger@example.org", output);
            Assert.Contains("centralTempDataStore.mailingListPLZ=80331", output);
            Assert.Contains("centralTempDataStore.DebitorenDictionary=D-4711", output);
            Assert.Contains("centralTempDataStore.dataTarife=1", output);
            Assert.Contains("centralTempDataStore.cashWrapperList=1", output);
        }
    }
}
