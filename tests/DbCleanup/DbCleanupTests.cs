/*
 * Runs DbCleanupTool's cleanup steps against a ScratchDatabase that each test instance creates.
 * Each test seeds rows through XPO units of work, calls one step on a fresh PropertiesDbCleanup
 * that logs to a per-test temp file, and reads back surviving IDs and raw row counts through new
 * units of work. xUnit makes one class instance per test, so every test gets its own database and
 * log. Dispose deletes the log and then drops the database. The process test copies the tool into
 * a temp folder, writes a profile there, runs it under mono and polls its log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using DbCleanupTool;
using DevExpress.Xpo;
using K3.Tests.DataModel;
using K3Daten;
using Xunit;

namespace K3.Tests.DbCleanup
{
    /// <summary>
    /// The four cleanup steps of the DbCleanupTool on a database of the test's own, run through the tool's
    /// window (not shown: its database connection is the test's) and, for the restart arguments, through
    /// the program itself started in a folder whose profile names that database.
    /// </summary>
    [Collection("DataModel")]
    public class DbCleanupTests : IDisposable
    {
        /// <summary>
        /// The ScratchDatabase constructor also points XpoDefault and globaleWerte at the new
        /// database, so the tool under test works on it.
        /// </summary>
        readonly ScratchDatabase db = new ScratchDatabase();
        readonly string logPath = Path.Combine(Path.GetTempPath(), "dbcleanup-" + Guid.NewGuid().ToString("N") + ".log");

        public void Dispose()
        {
            File.Delete(logPath);
            db.Dispose();
        }

        /// <summary>
        /// Each call makes a new tool whose log goes to this test's file.
        /// </summary>
        PropertiesDbCleanup NewTool()
        {
            var tool = new PropertiesDbCleanup();
            tool.PropertiesClass.LogPath = logPath;
            return tool;
        }

        /// <summary>
        /// Builds an unsaved document for the participant; the extension comes from the name and
        /// the topic defaults to the name. It is stored on the next CommitChanges.
        /// </summary>
        static centralGeneratedDocuments Doc(UnitOfWork uow, tblTeilnehmer teil, string name, centralGeneratedDocuments.documentType type, string content = "x", string topic = null)
        {
            return new centralGeneratedDocuments(uow)
            {
                RefTotblTeilnehmerGD = teil, DocName = name, docExt = Path.GetExtension(name), topic = topic ?? name,
                DocumentType = type, doc = Encoding.UTF8.GetBytes(content), docDate = DateTime.Today
            };
        }

        /// <summary>
        /// Reads through a new unit of work, so the result shows what the tool committed, not
        /// objects cached in the seeding session. IDs are sorted so they can be compared with
        /// expected arrays listed in creation order.
        /// </summary>
        List<int> RemainingDocuments()
        {
            using (var uow = db.NewUnitOfWork())
                return new XPQuery<centralGeneratedDocuments>(uow).Select(d => d.centralStorageID).OrderBy(id => id).ToList();
        }

        /// <summary>
        /// Counts with plain SQL, so rows that XPO only marks as deleted, which XPQuery leaves out,
        /// are still counted; the tests use it to check that records are really gone.
        /// </summary>
        int RowCount(string table)
        {
            using (var uow = db.NewUnitOfWork())
                return Convert.ToInt32(uow.ExecuteQuery("SELECT COUNT(*) FROM " + table).ResultSet[0].Rows[0].Values[0]);
        }

        [Fact]
        public void CashDocumentsNoInvoiceRefersToAreRemoved()
        {
            centralGeneratedDocuments bound, pdfOfBound, replaced, receipt, dunning, privat;
            using (var uow = db.NewUnitOfWork())
            {
                var teil = new tblTeilnehmer(uow) { Vorname = "Anna", Nachname = "Berger" };
                bound = Doc(uow, teil, "Rechnung_1.docx", centralGeneratedDocuments.documentType.Rechnung);
                pdfOfBound = Doc(uow, teil, "Rechnung_1.pdf", centralGeneratedDocuments.documentType.Rechnung);
                replaced = Doc(uow, teil, "Rechnung_1_alt.docx", centralGeneratedDocuments.documentType.Rechnung);
                receipt = Doc(uow, teil, "Quittung_1.docx", centralGeneratedDocuments.documentType.Gutschrift);
                dunning = Doc(uow, teil, "Mahnung_1.docx", centralGeneratedDocuments.documentType.Mahnung);
                privat = Doc(uow, teil, "Notiz.docx", centralGeneratedDocuments.documentType.privat);
                // This first commit assigns the centralStorageID values that the cash row refers
                // to.
                uow.CommitChanges();
                // This invoice names bound as its document and receipt as its receipt; no other
                // row refers to the documents.
                new tblCashTermine(uow) { docID = bound.centralStorageID, receiptDocID = receipt.centralStorageID }.Save();
                uow.CommitChanges();
            }

            NewTool().CleanUpCashDocuments();

            // Of the six documents only replaced is expected to go; pdfOfBound, dunning and privat
            // stay although no invoice names them.
            Assert.Equal(new[] { bound, pdfOfBound, receipt, dunning, privat }.Select(d => d.centralStorageID), RemainingDocuments());
            Assert.Equal(5, RowCount("centralGeneratedDocuments"));
        }

        [Fact]
        public void RepeatedRegistrationDocumentsOfAParticipantAreRemoved()
        {
            centralGeneratedDocuments first, repeated, otherContent, otherParticipant, notFromBooking;
            using (var uow = db.NewUnitOfWork())
            {
                var anna = new tblTeilnehmer(uow) { Vorname = "Anna", Nachname = "Berger" };
                var ben = new tblTeilnehmer(uow) { Vorname = "Ben", Nachname = "Kurz" };
                first = Doc(uow, anna, "Anmeldung.pdf", centralGeneratedDocuments.documentType.privat, "Formular");
                repeated = Doc(uow, anna, "Anmeldung.pdf", centralGeneratedDocuments.documentType.privat, "Formular");
                otherContent = Doc(uow, anna, "Anmeldung.pdf", centralGeneratedDocuments.documentType.privat, "Formular, ergänzt");
                otherParticipant = Doc(uow, ben, "Anmeldung.pdf", centralGeneratedDocuments.documentType.privat, "Formular");
                notFromBooking = Doc(uow, anna, "Anmeldung.pdf", centralGeneratedDocuments.documentType.privat, "Formular", "Eingescannt");
                uow.CommitChanges();
            }

            NewTool().CleanUpAnmeldungsDocuments();

            // Only repeated, an exact copy of first, is expected to go; each of the others differs
            // from first in content, participant or topic.
            Assert.Equal(new[] { first, otherContent, otherParticipant, notFromBooking }.Select(d => d.centralStorageID), RemainingDocuments());
        }

        [Fact]
        public void DocumentWhosePdfExistsIsRemovedAndItsInvoicePointsAtThePdf()
        {
            centralGeneratedDocuments vertrag, vertragPdf, brief, rechnung, rechnungPdf, vertragOther;
            int invoice;
            using (var uow = db.NewUnitOfWork())
            {
                var anna = new tblTeilnehmer(uow) { Vorname = "Anna", Nachname = "Berger" };
                var ben = new tblTeilnehmer(uow) { Vorname = "Ben", Nachname = "Kurz" };
                vertrag = Doc(uow, anna, "Vertrag.docx", centralGeneratedDocuments.documentType.privat);
                vertragPdf = Doc(uow, anna, "Vertrag.pdf", centralGeneratedDocuments.documentType.privat);
                brief = Doc(uow, anna, "Brief.docx", centralGeneratedDocuments.documentType.privat);
                rechnung = Doc(uow, anna, "Rechnung_7.docx", centralGeneratedDocuments.documentType.Rechnung);
                rechnungPdf = Doc(uow, anna, "Rechnung_7.pdf", centralGeneratedDocuments.documentType.Rechnung);
                vertragOther = Doc(uow, ben, "Vertrag.docx", centralGeneratedDocuments.documentType.privat);
                uow.CommitChanges();
                var cash = new tblCashTermine(uow) { docID = rechnung.centralStorageID };
                cash.Save();
                uow.CommitChanges();
                // The key is read after the commit and used later to reload the invoice in a fresh
                // unit of work.
                invoice = cash.AutoIDCashTermin;
            }

            NewTool().CleanUpDocumentsRemoveDocIfPDFAvailable();

            // vertrag and rechnung have a PDF of the same participant and go. brief has no PDF,
            // and the Vertrag.pdf belongs to anna, not ben, so both stay.
            Assert.Equal(new[] { vertragPdf, brief, rechnungPdf, vertragOther }.Select(d => d.centralStorageID), RemainingDocuments());
            using (var uow = db.NewUnitOfWork())
                Assert.Equal(rechnungPdf.centralStorageID, uow.GetObjectByKey<tblCashTermine>(invoice).docID);
        }

        static Audit NewAudit(UnitOfWork uow, int daysAgo)
        {
            // Each audit gets one ModificationInfo, so the row counts of both tables show whether
            // the children are deleted with their audit.
            var audit = new Audit(uow) { Date = DateTime.Now.AddDays(-daysAgo), AuditedTableName = "tblKonto", AuditedRecordID = "1", Action = K3Daten.Action.Update };
            new ModificationInfo(uow) { Audit = audit, PropertyName = "IBAN", OldValue = "a", NewValue = "b" };
            return audit;
        }

        List<int> RemainingAudits()
        {
            using (var uow = db.NewUnitOfWork())
                return new XPQuery<Audit>(uow).Select(a => a.ID).OrderBy(id => id).ToList();
        }

        [Fact]
        public void AuditsOlderThanTheRetentionAreRemovedWithTheirModifications()
        {
            Audit old, recent;
            using (var uow = db.NewUnitOfWork())
            {
                old = NewAudit(uow, 400);
                recent = NewAudit(uow, 10);
                uow.CommitChanges();
            }

            NewTool().CleanUpAudits();

            Assert.Equal(new[] { recent.ID }, RemainingAudits());
            // A count of 1 in both tables shows that the old audit's modification went with it,
            // not only the audit.
            Assert.Equal(1, RowCount("Audit"));
            Assert.Equal(1, RowCount("ModificationInfo"));
        }

        [Fact]
        public void RestartedStepResumesAtTheSkipMarker()
        {
            Audit before, atMarker, after;
            using (var uow = db.NewUnitOfWork())
            {
                before = NewAudit(uow, 400);
                atMarker = NewAudit(uow, 400);
                after = NewAudit(uow, 400);
                uow.CommitChanges();
            }
            PropertiesDbCleanup tool = NewTool();
            // All three audits are old enough to be removed. With the marker on the middle one,
            // the step starts there, so only before survives.
            tool.PropertiesClass.skipMarker = atMarker.ID;

            tool.CleanUpAudits();

            Assert.Equal(new[] { before.ID }, RemainingAudits());
            // The step resets the marker to 0 once it completes.
            Assert.Equal(0, tool.PropertiesClass.skipMarker);
        }

        /// <summary>
        /// The arguments "2;1;350" start step 2 after one restart at object 350: the program, in a folder whose
        /// profile names the test's database, logs the restart and cleans only from document 350 on.
        /// </summary>
        [Fact]
        public void RestartArgumentsStartTheStepAtTheItem()
        {
            centralGeneratedDocuments belowMarker, belowMarkerPdf, atMarker, atMarkerPdf;
            using (var uow = db.NewUnitOfWork())
            {
                var teil = new tblTeilnehmer(uow) { Vorname = "Anna", Nachname = "Berger" };
                belowMarker = Doc(uow, teil, "A.docx", centralGeneratedDocuments.documentType.privat);
                belowMarkerPdf = Doc(uow, teil, "A.pdf", centralGeneratedDocuments.documentType.privat);
                uow.CommitChanges();
                // Makes the next IDs start at 350 so that the marker in the arguments falls on
                // atMarker; the assertion below checks this.
                uow.ExecuteNonQuery("ALTER TABLE centralGeneratedDocuments AUTO_INCREMENT = 350");
                atMarker = Doc(uow, teil, "B.docx", centralGeneratedDocuments.documentType.privat);
                atMarkerPdf = Doc(uow, teil, "B.pdf", centralGeneratedDocuments.documentType.privat);
                uow.CommitChanges();
            }
            Assert.Equal(350, atMarker.centralStorageID);

            // Only the executable and its config are copied; MONO_PATH points back at the output
            // folder for the other assemblies.
            string binFolder = AppDomain.CurrentDomain.BaseDirectory;
            string appFolder = Path.Combine(Path.GetTempPath(), "dbcleanup-" + Guid.NewGuid().ToString("N"));
            string profile = "dbcleanuptest" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The started process runs with appFolder as its working directory and is expected to
            // read this profile, which names this test's database.
            db.WriteProfile(Path.Combine(appFolder, "xml"), profile);
            foreach (string file in new[] { "DbCleanupTool.exe", "DbCleanupTool.exe.config" })
                File.Copy(Path.Combine(binFolder, file), Path.Combine(appFolder, file));
            // The process writes its own log in its folder, not to logPath.
            string log = Path.Combine(appFolder, "DbCleanupTool.log");

            var start = new ProcessStartInfo("mono", "DbCleanupTool.exe \"2;1;350\"") { WorkingDirectory = appFolder, UseShellExecute = false };
            start.EnvironmentVariables["MONO_PATH"] = binFolder;
            try
            {
                // The loop polls every 100 ms for up to 1200 tries, about 120 s, and stops early
                // once the process exits or the log has the step's completion line.
                using (Process tool = Process.Start(start))
                {
                    // the window stays open after the step; the test ends it once the log says the step is done
                    for (int i = 0; i < 1200 && !tool.HasExited && !(File.Exists(log) && File.ReadAllText(log).Contains("Dokumente mit PDF: fertig")); i++)
                        Thread.Sleep(100);
                    // After a timeout, or when the window is still open, the process is killed;
                    // the assertions then judge the result from the log and the database.
                    if (!tool.HasExited)
                        tool.Kill();
                }
                // A missing log gives placeholder text, so the Contains assertions fail with a
                // readable message instead of a file error.
                string text = File.Exists(log) ? File.ReadAllText(log) : "(no log)";
                Assert.Contains("Neustart Nr.1: CleanUpDocumentsRemoveDocIfPDFAvailable ab Objekt 350", text);
                Assert.Contains("Dokumente mit PDF: fertig, 1 entfernt", text);
                // Only B.docx, at ID 350, is removed; A.docx is below the marker and stays
                // although its PDF exists.
                Assert.Equal(new[] { belowMarker, belowMarkerPdf, atMarkerPdf }.Select(d => d.centralStorageID), RemainingDocuments());
            }
            finally
            {
                // Removes the copied executable, the profile and the log even when an assertion
                // fails; Dispose drops the database.
                Directory.Delete(appFolder, true);
            }
        }
    }
}
