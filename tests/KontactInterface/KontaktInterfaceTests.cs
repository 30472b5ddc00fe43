/*
 * Tests the contact sync of KontaktInterface against an IcasServer listening on a loopback port,
 * with participants kept in a ScratchDatabase where a test reads or writes them. xUnit makes a new
 * instance for each test, so each test gets its own server from the constructor, and Dispose stops
 * it. Dispose also clears the static token and XpoHelper.session, so the next test starts with no
 * login and no session. Tests that need data already at the service write a JSON file of tables
 * and start a second server that reads it, then stop the server and delete the file in finally.
 * Each sync test logs in through SyncKontaktData first, because the pushes and imports work from
 * the token and lists it leaves in dataHelper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using DevExpress.Xpo;
using K3.Tests.DataModel;
using K3Daten;
using KontactInterface;
using Newtonsoft.Json.Linq;
using StubServers;
using Xunit;

namespace K3.Tests.Kontakt
{
    /// <summary>
    /// The sync of 020 with the ICAS service: its own code against the service's stand-in on a free port of this
    /// machine and, where it reads or writes participants, a database of its own.
    /// </summary>
    [Collection("DataModel")]
    public class KontaktInterfaceTests : IDisposable
    {
        /// <summary>
        /// The account the server accepts. Each StartService call passes it to the server together
        /// with the password below.
        /// </summary>
        const string Email = "sync@test.example";
        /// <summary>
        /// A new random password for each test instance. Only a login that sends this exact value
        /// can get a token from this instance's servers.
        /// </summary>
        readonly string password = Guid.NewGuid().ToString("N");
        /// <summary>
        /// Started without a data file, so it holds no contacts until a test pushes them. The push
        /// tests rely on this when they expect exactly one item.
        /// </summary>
        readonly IcasServer service;
        readonly string baseUrl;

        /// <summary>
        /// The constructor runs once per test, so every test gets a fresh server with empty tables
        /// on its own port.
        /// </summary>
        public KontaktInterfaceTests()
        {
            service = StartService(null);
            baseUrl = "http://127.0.0.1:" + service.Port;
        }

        /// <summary>
        /// Finds a free port and starts a server on it. pageSize sets how many items one page of a
        /// table holds: the default 25 keeps small tables on one page, and 1 forces one item per
        /// page.
        /// </summary>
        IcasServer StartService(string dataFile, int pageSize = 25)
        {
            // Port 0 makes the operating system pick an unused port, which LocalEndpoint then
            // reports.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The listener is stopped so that the server can bind the same port itself.
            listener.Stop();
            // A null dataFile starts the server with empty tables. A file path seeds the tables
            // from that JSON.
            var server = new IcasServer(port, Email, password, dataFile, pageSize);
            server.Start();
            return server;
        }

        /// <summary>
        /// Runs after every test, pass or fail.
        /// </summary>
        public void Dispose()
        {
            service.Stop();
            // access_token is static. Without this reset, a later test would start out logged in.
            dataHelper.access_token = null;
            // The session points at a ScratchDatabase that the test has already disposed, so it
            // must not reach the next test.
            XpoHelper.session = null;
        }

        [Fact]
        public void Login_GivesATokenForTheAccount_AndNoneForAWrongPassword()
        {
            // Cleared first so that the null check below tests this login attempt and not a token
            // left over from before.
            dataHelper.access_token = null;
            // A wrong password must leave no token, and IcasSessionExpired must then report true.
            KontaktInterface.SyncKontaktData(baseUrl, Email, "wrong");
            Assert.Null(dataHelper.access_token);
            Assert.True(KontaktInterface.IcasSessionExpired());

            KontaktInterface.SyncKontaktData(baseUrl, Email, password);
            Assert.False(string.IsNullOrEmpty(dataHelper.access_token));
            Assert.False(KontaktInterface.IcasSessionExpired());
            // A successful login also loads the service's contact list into dataHelper.
            Assert.NotNull(dataHelper.serviceContactList);
        }

        [Fact]
        public void PushingANewParticipant_CreatesItsContactAtTheService_AndPushingAgainUpdatesIt()
        {
            using (var db = new ScratchDatabase())
            {
                // KontaktInterface reads and saves participants through XpoHelper.session, so it
                // must point at the scratch database before the push.
                XpoHelper.session = new Session(db.Connection.dbSessionDL());
                var teil = new tblTeilnehmer(XpoHelper.session) { Vorname = "Anna", Nachname = "Beispiel", Pwd = "pw1" };
                teil.Save();
                // Gives the participant one phone entry and one e-mail entry. The assertions below
                // expect each to turn into exactly one item at the service.
                HelperClassStreamHelper.setNewContactDetails("030 1234567", string.Empty, string.Empty, "anna@example.org", teil, DataTableCollections.dtContactDetails, string.Empty, false);
                // The main address, which the test expects to become the single address item,
                // linked to the new contact.
                HelperClassStreamHelper.setNewAdressDataSingleValue("D", "10115", "1", "Hauptadresse", "Berlin", "Hauptstr.", string.Empty, teil);
                // Logs in first; the push uses the token it leaves.
                KontaktInterface.SyncKontaktData(baseUrl, Email, password);

                // The first push creates the contact at the service and writes the new contact_id
                // back into the participant's ZusatzID as a string.
                KontaktInterface.SyncTeilnehmerToService(teil);

                JObject contact = Assert.Single(service.Items("contact"));
                long contactId = (long)contact["contact_id"];
                Assert.Equal("Beispiel", (string)contact["name"]);
                Assert.Equal(contactId.ToString(), teil.ZusatzID);
                // A second session reads the row from the database itself. This proves that
                // ZusatzID was saved, not only set on the object in memory.
                using (var check = new Session(db.Connection.dbSessionDL()))
                {
                    Assert.Equal(contactId.ToString(), check.GetObjectByKey<tblTeilnehmer>(teil.TNID).ZusatzID);
                }
                // The push also creates a user item whose user_id equals the contact_id.
                Assert.Equal(contactId, (long)Assert.Single(service.Items("user"))["user_id"]);
                Assert.Equal("anna@example.org", (string)Assert.Single(service.Items("email"))["email"]);
                Assert.Equal("030 1234567", (string)Assert.Single(service.Items("phone"))["phone"]);
                JObject address = Assert.Single(service.Items("address"));
                Assert.Equal(contactId, (long)address["contact_id"]);
                Assert.Equal("Berlin", (string)address["city"]);

                teil.Nachname = "Muster";
                teil.Save();
                // Because ZusatzID now holds a contact id, the second push updates that contact
                // and does not create a new one.
                KontaktInterface.SyncTeilnehmerToService(teil);

                contact = Assert.Single(service.Items("contact"));
                Assert.Equal("Muster", (string)contact["name"]);
                // The contact keeps its id, and the single e-mail, phone and address items below
                // show that the second push added no duplicates.
                Assert.Equal(contactId, (long)contact["contact_id"]);
                Assert.Single(service.Items("email"));
                Assert.Single(service.Items("phone"));
                Assert.Single(service.Items("address"));
            }
        }

        [Fact]
        public void ImportingTheServiceContacts_CreatesParticipantsWithAddressAndContactDetails()
        {
            // A temp file of service tables, keyed by entity name. Every item points to its
            // contact through contact_id.
            string dataFile = Path.GetTempFileName();
            File.WriteAllText(dataFile, new JObject
            {
                ["contact"] = new JArray(new JObject { ["contact_id"] = 7001, ["center"] = 5900, ["group"] = "pupil", ["name"] = "Beispiel", ["firstname"] = "Ben", ["birthdate"] = "2012-04-03" }),
                ["address"] = new JArray(new JObject { ["contact_id"] = 7001, ["street"] = "Hauptstr. 1", ["postal_code"] = "10115", ["city"] = "Berlin", ["country_code"] = "DE", ["type"] = "HOME" }),
                ["email"] = new JArray(new JObject { ["contact_id"] = 7001, ["email"] = "ben@example.org", ["type"] = "PRIMARY" }),
                ["phone"] = new JArray(new JObject { ["contact_id"] = 7001, ["phone"] = "030 7654321", ["type"] = "voice" }),
            }.ToString());
            // A second server serves the seeded data. The constructor's server stays empty and is
            // not used here.
            var withContacts = StartService(dataFile);
            try
            {
                using (var db = new ScratchDatabase())
                {
                    XpoHelper.session = new Session(db.Connection.dbSessionDL());
                    // Logs in to the seeded server, whose port differs from baseUrl.
                    KontaktInterface.SyncKontaktData("http://127.0.0.1:" + withContacts.Port, Email, password);
                    KontaktInterface.SyncDBDataToService();

                    // Imports every contact. The one seeded contact must yield exactly one
                    // participant, carrying the address and contact details linked to it.
                    KontaktInterface.ImportAllContactsToDB();

                    using (var check = new Session(db.Connection.dbSessionDL()))
                    {
                        tblTeilnehmer teil = Assert.Single(new XPQuery<tblTeilnehmer>(check).ToList());
                        // ZusatzID holds the service's contact_id as a string, so the participant
                        // can be matched to its contact later.
                        Assert.Equal("7001", teil.ZusatzID);
                        Assert.Equal("Ben", teil.Vorname);
                        Assert.Equal("Beispiel", teil.Nachname);
                        // The birthdate string from the service must arrive as a DateTime.
                        Assert.Equal(new DateTime(2012, 4, 3), teil.Birthday);
                        Assert.Equal("Berlin", teil.getCity);
                        Assert.Equal("Hauptstr. 1", teil.getStreetName);
                        Assert.Equal("ben@example.org", teil.getEMail);
                        Assert.Equal("030 7654321", teil.getPhone);
                    }
                }
            }
            finally
            {
                withContacts.Stop();
                File.Delete(dataFile);
            }
        }

        [Fact]
        public void ImportingAContactWithARelation_LinksItToTheRelatedContact()
        {
            // Two contacts plus one contact_relation of type default_debitor. Contact 7001 points
            // to 7002, and related_contact_id is given as a string.
            string dataFile = Path.GetTempFileName();
            File.WriteAllText(dataFile, new JObject
            {
                ["contact"] = new JArray(new JObject { ["contact_id"] = 7001, ["center"] = 5900, ["group"] = "pupil", ["name"] = "Beispiel", ["firstname"] = "Ben" },
                                         new JObject { ["contact_id"] = 7002, ["center"] = 5900, ["group"] = "debitor", ["name"] = "Beispiel", ["firstname"] = "Berta" }),
                ["contact_relation"] = new JArray(new JObject { ["contact_relation_id"] = 9001, ["contact_id"] = 7001, ["related_contact_id"] = "7002", ["relation"] = "default_debitor" }),
            }.ToString());
            var withContacts = StartService(dataFile);
            try
            {
                using (var db = new ScratchDatabase())
                {
                    XpoHelper.session = new Session(db.Connection.dbSessionDL());
                    KontaktInterface.SyncKontaktData("http://127.0.0.1:" + withContacts.Port, Email, password);
                    KontaktInterface.SyncDBDataToService();

                    KontaktInterface.ImportAllContactsToDB();

                    using (var check = new Session(db.Connection.dbSessionDL()))
                    {
                        List<tblTeilnehmer> teile = new XPQuery<tblTeilnehmer>(check).ToList();
                        // Both contacts are imported as separate participants.
                        Assert.Equal(2, teile.Count);
                        tblTeilnehmer parent = teile.Single(t => t.ZusatzID == "7002");
                        // The relation becomes a link: the participant made from 7001 gets the
                        // TNID of the participant made from 7002 as its Reference.
                        Assert.Equal(parent.TNID, teile.Single(t => t.ZusatzID == "7001").Reference);
                    }
                }
            }
            finally
            {
                withContacts.Stop();
                File.Delete(dataFile);
            }
        }

        [Fact]
        public void SyncingAContract_CreatesItWithItsItemAndBankAccount_AndSyncingAgainUpdatesIt()
        {
            using (var db = new ScratchDatabase())
            {
                XpoHelper.session = new Session(db.Connection.dbSessionDL());
                // Payer is set, and the contract is then expected to name this one contact as both
                // pupil_id and debitor_id.
                var teil = new tblTeilnehmer(XpoHelper.session) { Vorname = "Paul", Nachname = "Zahler", Payer = true };
                teil.Save();
                // The account belongs to the participant; the contract is expected to send it as
                // one bank_account item.
                new tblKonto(XpoHelper.session) { RefTotblTeilnehmerKTO = teil, KontoInhaber = "Paul Zahler", IBANCode = "DE89370400440532013000", BICCode = "COBADEFFXXX" }.Save();
                // MindestLaufzeitInTagen 90 is what determines termination_not_before below.
                var tarif = new tblMitgliedschaft(XpoHelper.session) { InternalShortCode = "NH1", Description = "Nachhilfe", daysUntilExpires = 180, MindestLaufzeitInTagen = 90, BasePrice = 120m };
                tarif.Save();
                var vertrag = new tblTarifeTeilnehmer(XpoHelper.session) { RefToTeilnehmer = teil, RefIDToTarif = tarif, FromDate = new DateTime(2024, 1, 1), ToDate = new DateTime(2024, 6, 30), dateCreate = new DateTime(2023, 12, 15) };
                vertrag.Save();
                KontaktInterface.SyncKontaktData(baseUrl, Email, password);
                // The participant is pushed first so that its ZusatzID holds the contact id the
                // contract refers to.
                KontaktInterface.SyncTeilnehmerToService(teil);
                long contactId = long.Parse(teil.ZusatzID);

                // Creates the contract and returns an object with ContractId. The call also stores
                // that id in the booking's ExternalContractID.
                var created = KontaktInterface.CreateNewContractInService(vertrag);

                JObject contract = Assert.Single(service.Items("contract"));
                Assert.Equal(created.ContractId, (long)contract["contract_id"]);
                Assert.Equal(created.ContractId.ToString(), vertrag.ExternalContractID);
                Assert.Equal(contactId.ToString(), (string)contract["pupil_id"]);
                Assert.Equal(contactId.ToString(), (string)contract["debitor_id"]);
                // FromDate plus the tariff's 90 minimum days: 31 days of January and 29 of
                // February reach March 1 at day 60, and 30 more days land on the asserted day.
                Assert.Equal("2024-03-31", (string)contract["termination_not_before"]);
                JObject bankAccount = Assert.Single(service.Items("bank_account"));
                Assert.Equal("DE89370400440532013000", (string)bankAccount["iban"]);
                // The contract refers to its bank account by the account's id, written as a
                // string.
                Assert.Equal(((long)bankAccount["bank_account_id"]).ToString(), (string)contract["bank_account_id"]);
                JObject item = Assert.Single(service.Items("contract_item"));
                Assert.Equal(created.ContractId.ToString(), (string)item["contract_id"]);
                Assert.Equal("9999-12-31", (string)item["due_on"]);

                tarif.InternalShortCode = "NH2";
                tarif.Save();
                // ExternalContractID is already set, so this second call updates the existing
                // contract and item: still one of each, with the changed short code.
                Assert.NotNull(KontaktInterface.CreateNewContractInService(vertrag));

                Assert.Equal("NH2", (string)Assert.Single(service.Items("contract"))["initial_product_short_code"]);
                item = Assert.Single(service.Items("contract_item"));
                Assert.Equal("NH2", (string)item["product_short_code"]);
                // The item's start and end come from the booking's FromDate and ToDate.
                Assert.Equal("2024-01-01", (string)item["starts_on"]);
                Assert.Equal("2024-06-30", (string)item["ends_on"]);
                Assert.Equal("9999-12-31", (string)item["due_on"]);
            }
        }

        [Fact]
        public void LoadingAServiceTable_LoadsEveryPageOfIt()
        {
            string dataFile = Path.GetTempFileName();
            File.WriteAllText(dataFile, new JObject
            {
                ["contact"] = new JArray(new JObject { ["contact_id"] = 7001, ["name"] = "Eins" }, new JObject { ["contact_id"] = 7002, ["name"] = "Zwei" }),
            }.ToString());
            // With pageSize 1, the two contacts arrive as two separate pages, so the load must
            // follow the pages.
            var paged = StartService(dataFile, pageSize: 1);
            try
            {
                KontaktInterface.SyncKontaktData("http://127.0.0.1:" + paged.Port, Email, password);

                // internal: the console's table dump (Program.LoadAny) calls it after the login
                var pages = (List<JObject>)typeof(KontaktInterface).GetMethod("TryLoadAnyEntity", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "contact" });

                // Every page is one JObject whose contact array holds one item. The pages arrive
                // in the order of the seeded data.
                Assert.Equal(new[] { "Eins", "Zwei" }, pages.Select(p => (string)p["contact"].Single()["name"]));
            }
            finally
            {
                paged.Stop();
                File.Delete(dataFile);
            }
        }

        [Fact]
        public void ImportingCourseGroupsFromAWorkbook_CreatesACoursePoolPerRowLinkedToTheMembership()
        {
            // A unique name in the temp folder, so parallel runs or earlier leftovers cannot
            // clash.
            string workbook = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using (var package = new OfficeOpenXml.ExcelPackage(new FileInfo(workbook)))
            {
                // The sheet name is expected to become each pool's CourseCategory. Row 1 holds the
                // headers; the data starts on row 2.
                var sheet = package.Workbook.Worksheets.Add("Gymnasium");
                sheet.Cells[1, 1].Value = "Gruppe";
                sheet.Cells[1, 2].Value = "Kurs";
                sheet.Cells[2, 1].Value = "12 Klasse 5";
                sheet.Cells[2, 2].Value = "Mathe 5";
                // A row whose group has no leading number. The test expects no pool for it: three
                // rows yield two pools.
                sheet.Cells[3, 1].Value = "Warteliste";
                sheet.Cells[3, 2].Value = "Mathe W";
                sheet.Cells[4, 1].Value = "13 Klasse 6";
                sheet.Cells[4, 2].Value = "Mathe 6";
                package.Save();
            }
            try
            {
                using (var db = new ScratchDatabase())
                {
                    // The import is expected to link every new pool to the membership with this
                    // repGuid. The check below ignores case.
                    new tblMitgliedschaft(XpoDefault.Session) { repGuid = "F7704C1C-483D-49E9-844E-B69A51487B81" }.Save();

                    // Reads the workbook from its path, so it must be saved and closed above.
                    KontaktInterface.ImportIcasKursgruppenFromExcel(workbook);

                    using (var check = new Session(db.Connection.dbSessionDL()))
                    {
                        var pools = new XPQuery<tblKursPool>(check).ToList().OrderBy(k => k.Kursgruppe).ToList();
                        // Kursgruppe is the leading number of the group text, for example "12"
                        // from the group in row 2. The sort keeps the order of the checks fixed.
                        Assert.Equal(new[] { "12", "13" }, pools.Select(k => k.Kursgruppe));
                        Assert.Equal(new[] { "Mathe 5", "Mathe 6" }, pools.Select(k => k.KursShort));
                        Assert.Equal("12 Klasse 5", pools[0].underTitel);
                        Assert.Equal("Gymnasium", pools[0].CourseCategory);
                        var links = new XPQuery<tblNMKurseTarife>(check).ToList();
                        // One link from each imported pool to the membership.
                        Assert.Equal(2, links.Count);
                        Assert.All(links, l => Assert.Equal("f7704c1c-483d-49e9-844e-b69a51487b81", l.RefIDToTarif.repGuid, ignoreCase: true));
                    }
                }
            }
            finally
            {
                // Deletes the workbook whether or not the assertions passed.
                File.Delete(workbook);
            }
        }
    }
}
