/*
 * Drives the admin screen's entries through Run, one entry name per test, then checks the printed
 * output and the database. Admin commits the participant record first, so that its TNID can go
 * into the serialized rights of the login the run uses; an optional delegate changes rights before
 * they are serialized. Stored writes files into the central store compressed, at version 1, and
 * Content reads them back, so tests can see version increases and saved bytes. Most tests seed
 * data, run, then open a new unit of work to assert what the entry changed.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using DevExpress.Xpo;
using K3Daten;
using KursOrganizer;
using Xunit;
using static KursOrganizer.UserProperties;

namespace K3.Tests.P3Screens
{
    /// <summary>The entries of the admin screen (tile Admin, P3Admin), each after its rights check.</summary>
    public partial class P3ScreensTests
    {
        /// <summary>The user "anna" (password "geheim") with the admin rights given, as an administrator sets them up.</summary>
        private tblTeilnehmer Admin(UnitOfWork uow, Action<UserProperties> rights = null)
        {
            tblTeilnehmer anna = new tblTeilnehmer(uow) { Nachname = "Berger", Vorname = "Anna", internerMitarbeiter = true };
            // Committed before the rights are built, so the record's TNID is set by the time it is
            // copied into UserIDAdressbuch.
            uow.CommitChanges();
            // Every admin right used by these tests is switched on, so each entry is reachable
            // unless the delegate turns one off.
            UserProperties props = new UserProperties { UserIDAdressbuch = anna.TNID, AdminAllgemein = Rechte.ZugriffAn, Mitgliedschaft = Rechte.ZugriffAn,
                                                        BWLOffenePosten = Rechte.ZugriffAn, BWLVertragsverlaengerung = Rechte.ZugriffAn, AdminBenutzer = Rechte.ZugriffAn,
                                                        AdminEinstellungen = Rechte.ZugriffAn, AdminGrundlagen = Rechte.ZugriffAn, AdminVorlagen = Rechte.ZugriffAn,
                                                        DateiManager = Rechte.ZugriffAn };
            // Runs after the defaults, so the delegate overrides them; a null delegate leaves all
            // rights on.
            rights?.Invoke(props);
            // The login is not committed here; the caller's CommitChanges saves it along with the
            // test's other records.
            new tbl_login(uow) { Loginname = "anna", Passwort = "geheim", PropertiesFile = Serialized(props) };
            return anna;
        }

        private static byte[] Serialized(object value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                return stream.ToArray();
            }
        }

        /// <summary>A file of the program's store (centralStorageEngine) as P3 stores one.</summary>
        private static centralStorageEngine Stored(UnitOfWork uow, string docExt, string docName, byte[] content) =>
            new centralStorageEngine(uow) { docExt = docExt, DocName = docName, VersionsID = 1, doc = streamHelper.convertToCompressedByte(new MemoryStream(content)) };

        /// <summary>
        /// The tests compare this result with plain text, so it yields the stored content
        /// uncompressed.
        /// </summary>
        private static byte[] Content(centralStorageEngine entry) => entry.GetMemoryStream().ToArray();

        [Fact]
        public void TarifeAreListedAddedAndDeleted()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Admin(uow);
                new tblMitgliedschaft(uow) { Description = "Zehnerkarte", BasePrice = 95, aktiv = true };
                new tblMitgliedschaft(uow) { Description = "Alt" };
                uow.CommitChanges();
            }

            string output = Run("AdminTarife");

            Assert.Contains("admin document=Tarif | Contract Definitionen control=MITETOR.frmMitgliedschaft", output);
            Assert.Contains("| Zehnerkarte |", output);
            // The confirmation prompt must appear, because the run deletes a tariff.
            Assert.Contains("MessageBox: Soll der Tarif gelöscht werden?", output);
            // After the run, the inactive tariff "Alt" is gone and a Jahresabo at 480 has been
            // added, while Zehnerkarte stays as seeded. Sorting the strings makes the check
            // independent of row order.
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal(new[] { "Jahresabo 480 True", "Zehnerkarte 95 True" },
                             new XPCollection<tblMitgliedschaft>(uow).Select(t => t.Description + " " + t.BasePrice.ToString("0") + " " + t.aktiv).OrderBy(s => s));
        }

        [Fact]
        public void ProdukteAreListedAndAdded()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Admin(uow);
                new tblProducts(uow) { ProductName = "Workshop", SalesPrice = 300 };
                uow.CommitChanges();
            }

            string output = Run("AdminProdukte");

            Assert.Contains("control=MITETOR.ProductsAndServicesDefinition", output);
            Assert.Contains("grid gridControlProducts: Workshop |", output);
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal(90m, new XPQuery<tblProducts>(uow).Single(p => p.ProductName == "Beratungsstunde").SalesPrice);
        }

        [Fact]
        public void FinanzenBooksThePaymentOfAnOpenItem()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Admin(uow);
                tblMitgliedschaft tarif = new tblMitgliedschaft(uow) { Description = "Kurs" };
                tblTarifeTeilnehmer vertrag = new tblTarifeTeilnehmer(uow) { RefToTeilnehmer = new tblTeilnehmer(uow) { Nachname = "Huber", Vorname = "Karl" }, RefIDToTarif = tarif };
                // Two open items and one already processed one; only the open ones may be listed.
                new tblCashTermine(uow) { ReferenzTeilnehmerTarif = vertrag, CashBetrag = 50, Buchungsvermerk1 = "KDNR Huber", Ausfuehrungstermin = new DateTime(2030, 1, 1) };
                new tblCashTermine(uow) { ReferenzTeilnehmerTarif = vertrag, CashBetrag = 70, Buchungsvermerk1 = "KDNR Huber 2", Ausfuehrungstermin = new DateTime(2030, 2, 1) };
                new tblCashTermine(uow) { ReferenzTeilnehmerTarif = vertrag, CashBetrag = 30, Buchungsvermerk1 = "bezahlt", isProcessedCashTermine = true };
                uow.CommitChanges();
            }

            string output = Run("AdminFinanzen");

            Assert.Contains("control=MITETOR.Modules.ctlOffenePostenBuchen", output);
            Assert.Contains("| KDNR Huber 2 |", output);
            Assert.DoesNotContain("| bezahlt |", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                tblCashTermine booked = new XPQuery<tblCashTermine>(uow).Single(c => c.Buchungsvermerk1 == "KDNR Huber");
                // Only the first item is booked: it is marked processed, documented as paid by
                // hand, and given the payment date the run enters.
                Assert.True(booked.isProcessedCashTermine && booked.paymentManuallyDocumented);
                Assert.Equal(new DateTime(2030, 1, 15), booked.bezahltAm.Date);
                // The second open item must stay open, so the booking touches only the chosen
                // item.
                Assert.False(new XPQuery<tblCashTermine>(uow).Single(c => c.Buchungsvermerk1 == "KDNR Huber 2").isProcessedCashTermine);
            }
            // Counted per output line of the open-items grid, the booked item's row appears
            // exactly once. The closing bar in "| KDNR Huber |" keeps it from matching "KDNR Huber
            // 2".
            Assert.Equal(1, output.Split('\n').Count(l => l.StartsWith("grid gridControlOffenePosten: ") && l.Contains("| KDNR Huber |")));
        }

        [Fact]
        public void VertraegeAreListedAndMarkedExpired()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Admin(uow);
                tblMitgliedschaft tarif = new tblMitgliedschaft(uow) { Description = "Jahresabo" };
                // A single contract with fixed start and end; the grid row asserted below prints
                // both dates in dd.MM.yyyy form.
                new tblTarifeTeilnehmer(uow) { RefToTeilnehmer = new tblTeilnehmer(uow) { Nachname = "Huber", Vorname = "Karl" }, RefIDToTarif = tarif,
                                               FromDate = new DateTime(2029, 1, 1), ToDate = new DateTime(2029, 12, 31) };
                uow.CommitChanges();
            }

            string output = Run("AdminVertraege");

            Assert.Contains("control=MITETOR.frmVertagsNavigation", output);
            Assert.Contains("| Huber, Karl | Jahresabo | 01.01.2029 | 31.12.2029 |", output);
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.True(new XPCollection<tblTarifeTeilnehmer>(uow).Single().Expired);
        }

        [Fact]
        public void BenutzerGetsPasswordAndRights()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Admin(uow);
                // A second login without rights data, which the output lists as having no rights
                // before the run changes them.
                new tbl_login(uow) { Loginname = "karl", Passwort = "alt" };
                uow.CommitChanges();
            }

            string output = Run("AdminBenutzer");

            Assert.Contains("control=MITETOR.frmUserKonten", output);
            Assert.Contains("| anna |", output);
            Assert.Contains("rights of karl: Mitgliedschaft=" + Rechte.keiner, output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                tbl_login karl = new XPQuery<tbl_login>(uow).Single(l => l.Loginname == "karl");
                // The run changes both the password and the rights of this login.
                Assert.Equal("neu123", karl.Passwort);
                // The rights are checked twice, from the BinaryFormatter bytes and through
                // GetUserPropertiesJson, so both forms must carry the new right.
                using (MemoryStream stream = new MemoryStream(karl.PropertiesFile))
                    Assert.Equal(Rechte.ZugriffAn, ((UserProperties)new BinaryFormatter().Deserialize(stream)).Mitgliedschaft);
                Assert.Equal(Rechte.ZugriffAn, karl.GetUserPropertiesJson().Mitgliedschaft);
            }
        }

        [Fact]
        public void BenutzerverwaltungIsRefusedWithoutItsRight()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                // Every right except user administration is on, so only that rights check blocks
                // the entry.
                Admin(uow, rights => rights.AdminBenutzer = Rechte.ZugriffAus);
                uow.CommitChanges();
            }

            string output = Run("AdminBenutzerOhneRecht");

            Assert.Contains("MessageBox: Sie haben keine Zugriffsrechte auf dieses Modul", output);
            // Empty document and control values show that no screen opened after the refusal.
            Assert.Contains("admin document= control=", output);
        }

        [Fact]
        public void EinstellungenAreSavedToProPopAndTheDatabase()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Admin(uow);
                // The program settings are seeded as serialized CProperties at version 1.
                Stored(uow, "prop", "pro.pop", Serialized(new CProperties { NameDesKunden = "Muster GmbH" }));
                uow.CommitChanges();
            }

            string output = Run("AdminEinstellungen");

            Assert.Contains("control=MITETOR.propertyKO", output);
            Assert.Contains("settings NameDesKunden=Muster GmbH", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                centralStorageEngine prop = new XPQuery<centralStorageEngine>(uow).Single(c => c.docExt == "prop");
                // Saving raises the stored version from 1 to 2 and replaces the content with the
                // changed name.
                Assert.Equal(2, prop.VersionsID);
                using (MemoryStream stream = new MemoryStream(Content(prop)))
                    Assert.Equal("Muster AG", ((CProperties)new BinaryFormatter().Deserialize(stream)).NameDesKunden);
            }
            // The same settings must also be written to pro.pop in the program folder's xml
            // subfolder, so file and database agree.
            using (Stream stream = File.OpenRead(Path.Combine(program.Folder, "xml", "pro.pop")))
                Assert.Equal("Muster AG", ((CProperties)new BinaryFormatter().Deserialize(stream)).NameDesKunden);
        }

        [Fact]
        public void GrundlagentexteAreSavedToLegacyXmlAndTheDatabase()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Admin(uow);
                uow.CommitChanges();
            }

            string output = Run("AdminGrundlagentexte");

            Assert.Contains("control=MITETOR.userControls.DSLegacyWrapper", output);
            Assert.Contains("grid gridControlTabelle: Telefon", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                // The stored legacy record and the folder's Legacy.xml must both contain the
                // method entry the run added to the grid.
                centralStorageEngine legacy = new XPQuery<centralStorageEngine>(uow).Single(c => c.docExt == "legacy");
                Assert.Contains("<Methode>Fax</Methode>", Encoding.UTF8.GetString(Content(legacy)));
            }
            Assert.Contains("<Methode>Fax</Methode>", File.ReadAllText(Path.Combine(program.Folder, "xml", "Legacy.xml")));
        }

        [Fact]
        public void ArbeitszeitenShowsTheTimesOfAllUsers()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Admin(uow);
                // One and a half hours plus three hours, from two different users, give the 4,5 in
                // the sum label, written with a decimal comma.
                new ProjectsTimeSpendings(uow) { Creator = "anna", WorkType = "Grafik", StartWork = new DateTime(2030, 1, 2, 8, 0, 0), EndWork = new DateTime(2030, 1, 2, 9, 30, 0) };
                new ProjectsTimeSpendings(uow) { Creator = "karl", WorkType = "Text", StartWork = new DateTime(2030, 1, 3, 8, 0, 0), EndWork = new DateTime(2030, 1, 3, 11, 0, 0) };
                uow.CommitChanges();
            }

            string output = Run("AdminArbeitszeiten");

            Assert.Contains("admin document=Arbeitszeiten Manager control=k3Projects.WorkTimesOverview", output);
            Assert.Contains("| anna |", output);
            Assert.Contains("| karl |", output);
            Assert.Contains("label lblSumme: Summe: 4,5 Stunden", output);
        }

        [Fact]
        public void VorlagenAreEditedAndSaved()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Admin(uow);
                // An RTF file and a plain text file are seeded; only the RTF one is expected among
                // the templates.
                Stored(uow, ".rtf", "Brief.rtf", Encoding.UTF8.GetBytes(@"{\rtf1\ansi Sehr geehrte Damen und Herren\par}"));
                Stored(uow, ".txt", "notiz.txt", Encoding.UTF8.GetBytes("keine Vorlage"));
                uow.CommitChanges();
            }

            string output = Run("AdminVorlagen");

            Assert.Contains("control=MITETOR.userControls.K3WordEditorWrapper", output);
            // The 1 after the name matches the seeded VersionsID.
            Assert.Contains("grid gridControlVorlagen: Brief.rtf | 1", output);
            Assert.DoesNotContain("notiz.txt", output);
            Assert.Contains("template text=Sehr geehrte Damen und Herren", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                centralStorageEngine brief = new XPQuery<centralStorageEngine>(uow).Single(c => c.DocName == "Brief.rtf");
                // Saving the edited template raises its version to 2 and stores the new greeting.
                Assert.Equal(2, brief.VersionsID);
                Assert.Contains("Liebe Kundin, lieber Kunde", Encoding.UTF8.GetString(Content(brief)));
            }
        }

        [Fact]
        public void DateimanagerAddsExportsAndDeletesStoredFiles()
        {
            // The file to add is written into the program folder, and its path reaches the run
            // through the P3_ADMIN_FILE environment variable.
            Directory.CreateDirectory(Path.Combine(program.Folder, "documents"));
            string file = Path.Combine(program.Folder, "documents", "Anfahrt.txt");
            File.WriteAllText(file, "Parkplatz im Hof");
            Environment.SetEnvironmentVariable("P3_ADMIN_FILE", file);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Admin(uow);
                Stored(uow, ".rtf", "Brief.rtf", Encoding.UTF8.GetBytes(@"{\rtf1 Brief}"));
                Stored(uow, ".txt", "alt.txt", Encoding.UTF8.GetBytes("alt"));
                uow.CommitChanges();
            }

            string output = Run("AdminDateimanager");

            Assert.Contains("control=K3FileManager.FileManager", output);
            Assert.Contains("MessageBox: Soll die Datei gelöscht werden?", output);
            // The stored RTF must be exported into the documents folder under an -export suffix,
            // with its content unchanged.
            Assert.Equal(@"{\rtf1 Brief}", File.ReadAllText(Path.Combine(program.Folder, "documents", "Brief-export.rtf")));
            using (UnitOfWork uow = NewUnitOfWork())
            {
                // After the run, Brief.rtf is kept, alt.txt is deleted after the prompt, and the
                // added file is stored with the text written above.
                string[] names = new XPCollection<centralStorageEngine>(uow).Select(c => c.DocName).ToArray();
                Assert.Contains("Brief.rtf", names);
                Assert.DoesNotContain("alt.txt", names);
                Assert.Equal("Parkplatz im Hof", Encoding.UTF8.GetString(Content(new XPQuery<centralStorageEngine>(uow).Single(c => c.DocName == "Anfahrt.txt"))));
            }
        }
    }
}
