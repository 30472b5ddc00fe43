/*
 * Checks that FileSelector, opened for one course, lists only the documents bound to that course
 * and writes each one out as a readable file. With the participant list ticked, processing returns
 * the chosen document first and then a generated PDF list. The course, its date, two bookings and
 * two documents are stored in a scratch database beforehand. streamHelper.OverwritePath is static,
 * so the test points it at a temporary folder and always resets it and deletes that folder in
 * finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using K3.Tests.DataModel;
using K3Daten;
using K3FileExchange;
using UglyToad.PdfPig;
using Xunit;

namespace K3.Tests.FileExchange
{
    /// <summary>
    /// The shared "DataModel" collection keeps this test from running alongside the other tests
    /// that use the data model.
    /// </summary>
    [Collection("DataModel")]
    public class FileSelectorTests
    {
        [Fact]
        public void ListsTheCoursesDocumentsAndReturnsTheChosenOnesWithTheParticipantList()
        {
            // The random hex Guid gives each run its own folder, for example k3files_ followed by
            // 32 hex digits.
            string folder = Path.Combine(Path.GetTempPath(), "k3files_" + Guid.NewGuid().ToString("N"));
            // The folder and its documents subfolder exist before the selector runs.
            Directory.CreateDirectory(Path.Combine(folder, "documents"));
            streamHelper.OverwritePath = folder;
            try
            {
                using (var db = new ScratchDatabase())
                {
                    Guid courseKey;
                    using (var uow = db.NewUnitOfWork())
                    {
                        var pool = new tblKursPool(uow) { KursBezeichung = "Töpfern", KursShort = "TÖ" };
                        var course = new tblKursTimelineMainEntry(uow) { KursIDReftblKursPool = pool, Kursnummer = "K-7", DisplayedKursName = "Töpfern" };
                        DateTime start = DateTime.Today.AddDays(3).AddHours(10);
                        var date = new tblKursTimeline(uow) { GuidKursID = course, KursIDReftblKursPool = pool, StartTime = start, EndTime = start.AddHours(2) };
                        var anna = new tblTeilnehmer(uow) { Vorname = "Anna", Nachname = "Müller" };
                        var ben = new tblTeilnehmer(uow) { Vorname = "Ben", Nachname = "Assmann" };
                        // The pool, course, date and both persons are committed before the join
                        // rows and documents that refer to them and to course.GuidKursID.
                        uow.CommitChanges();
                        // Anna is booked as a participant and Ben only as an assistant, which the
                        // PDF checks below tell apart.
                        new tblNMKurseTeilnehmer(uow) { RefIDtblTeilnehmer = anna, RefIDtblKursTimeline = date, GuidIDKurs = course.GuidKursID, Teilnehmer = true };
                        new tblNMKurseTeilnehmer(uow) { RefIDtblTeilnehmer = ben, RefIDtblKursTimeline = date, GuidIDKurs = course.GuidKursID, Assistent = true };
                        new centralGeneratedDocuments(uow) { DocName = "Anfahrt.txt", isBoundToCourse = true, boundToSingleCourseGuid = course.GuidKursID.ToString(),
                            doc = streamHelper.convertToCompressedByte(new MemoryStream(Encoding.UTF8.GetBytes("Anfahrt zum Kurs"))) };
                        // This document is bound to a fresh random Guid, so it belongs to no
                        // stored course and must not be listed.
                        new centralGeneratedDocuments(uow) { DocName = "Fremd.txt", isBoundToCourse = true, boundToSingleCourseGuid = Guid.NewGuid().ToString(),
                            doc = streamHelper.convertToCompressedByte(new MemoryStream(Encoding.UTF8.GetBytes("anderer Kurs"))) };
                        uow.CommitChanges();
                        // The key is copied out so the selector can be built after the unit of
                        // work is disposed.
                        courseKey = course.GuidKursID;
                    }

                    using (var selector = new FileSelector(courseKey))
                    {
                        // Find searches all child controls, and Single fails unless exactly one
                        // control has this name.
                        var documents = (CheckedListBoxControl)selector.Controls.Find("listBoxCourseDocuments", true).Single();
                        // Each item's value is a file path, and reading it back as text proves the
                        // stored compressed bytes were written out readable.
                        string listed = (string)documents.GetItemValue(0);
                        Assert.Equal(1, documents.Items.Count);
                        Assert.Equal("Anfahrt zum Kurs", File.ReadAllText(listed));

                        documents.SetItemChecked(0, true);

                        ((CheckEdit)selector.Controls.Find("chkSendTeilnehmerliste", true).Single()).Checked = true;
                        // The dialog is shown before the click so the processing runs on a visible
                        // form.
                        selector.Show();
                        ((SimpleButton)selector.Controls.Find("btnProcess", true).Single()).PerformClick();

                        Assert.Equal(DialogResult.OK, selector.DialogResult);
                        // Index 0 holds the ticked course document and index 1 the generated
                        // participant list.
                        Assert.Equal(listed, selector.dictPdfDocsKursPoolDefinedDocs[0]);
                        string list = selector.dictPdfDocsKursPoolDefinedDocs[1];
                        using (var pdf = PdfDocument.Open(list))
                        {
                            // The text of all pages is joined so the checks do not depend on which
                            // page a name lands on.
                            string text = string.Concat(pdf.GetPages().Select(p => p.Text));
                            // The heading joins Kursnummer and DisplayedKursName, here "K-7" and
                            // "Töpfern".
                            Assert.Contains("K-7 - Töpfern", text);
                            Assert.Contains("Müller", text);
                            Assert.DoesNotContain("Assmann", text); // assistants only when the settings ask for them
                        }
                    }
                }
            }
            finally
            {
                streamHelper.OverwritePath = string.Empty;
                // The recursive delete removes the extracted documents and the generated PDF along
                // with the folder.
                Directory.Delete(folder, true);
            }
        }
    }
}
