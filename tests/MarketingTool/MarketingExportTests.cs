/*
 * Checks the export of a filter's results from start to file, each test on its own scratch
 * database. OpenExport creates and runs a filter in a started window, then calls the results
 * form's export handler and picks up the output form that this opens. MenuCheckBox searches that
 * form's accordion tree for a menu entry's check box, so a test can untick fields before
 * exporting. Export has the form write a temporary workbook, reads the first sheet back as
 * header-to-value rows, and deletes the file. The second test saves the choices as a UI setting
 * and reopens the export to see them applied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using K3.Tests.DataModel;
using K3Daten;
using MITETOR.MarketingTool;
using OfficeOpenXml;
using Xunit;
using static K3.Tests.Marketing.MarketingData;

namespace K3.Tests.Marketing
{
    /// <summary>
    /// The export of a filter's results, on a database of the test's own: the export window opened from the
    /// results, the persons and fields chosen in its menu, the Excel file written; its choices stored as a UI
    /// setting.
    /// </summary>
    [Collection("DataModel")]
    public class MarketingExportTests
    {
        /// <summary>
        /// The export window as the results window's "Exportieren..." opens it for the filter's results (Anna
        /// and Clara, booked in March).
        /// </summary>
        private static MarketingResultsOutputForm OpenExport(MarketingTool window, MarketingData data)
        {
            // Both course keys and the fixed period are used, so the run returns the result set
            // that the summary describes and that the assertions below rely on.
            FilterDetailDefinition filter = NewFilter(window, "März", new[] { data.YogaKey, data.PilatesKey }, PeriodFrom, PeriodTo);
            PressHeaderButton(filter, "Ausführen");
            // The handler is called by reflection with a null sender, standing in for the button's
            // click. It is expected to open the output form.
            Call(Field<MarketingResultsPreselectionForm>(filter, "_resultForm"), "accCeExportData_Click", null, EventArgs.Empty);
            // Last takes the most recently opened output form, in case more than one is in
            // Application.OpenForms.
            return Application.OpenForms.OfType<MarketingResultsOutputForm>().Last();
        }

        /// <summary>
        /// The check box of a menu entry: the group's element with that tag (a contact kind, an address field).
        /// </summary>
        private static CheckEdit MenuCheckBox(MarketingResultsOutputForm export, string group, string tag)
        {
            var element = Field<AccordionControlElement>(export, group);
            // Single throws if the tag is missing, or if it appears on more than one header check
            // box. A renamed tag therefore fails here, not later at the assertions.
            return (CheckEdit)All(element).Single(e => Equals(e.Tag, tag) && e.HeaderControl is CheckEdit).HeaderControl;
        }

        /// <summary>
        /// Walks the tree depth-first and pre-order: each element is followed by its whole subtree,
        /// so entries nested below sub-groups are found too.
        /// </summary>
        private static IEnumerable<AccordionControlElement> All(AccordionControlElement element) =>
            element.Elements.SelectMany(e => new[] { e }.Concat(All(e)));

        /// <summary>
        /// The rows of the exported file, each as its columns' header and value.
        /// </summary>
        private static List<Dictionary<string, string>> Export(MarketingResultsOutputForm export)
        {
            // A new GUID on every call gives each export its own file name in the shared temp
            // folder.
            string file = Path.Combine(Path.GetTempPath(), "marketing-" + Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                // ExportToFile reports success as a bool, and a false result fails the test before
                // the file is opened.
                Assert.True((bool)Call(export, "ExportToFile", file));
                using (var package = new ExcelPackage(new FileInfo(file)))
                {
                    ExcelWorksheet sheet = package.Workbook.Worksheets.First();
                    int columns = sheet.Dimension.End.Column;
                    // Row 1 holds the headers, so data rows run from 2 to the last used row. With
                    // a header and two people, End.Row is 3, and Range(2, 2) yields rows 2 and 3.
                    // ToDictionary throws if two header texts are the same.
                    return Enumerable.Range(2, sheet.Dimension.End.Row - 1)
                        .Select(r => Enumerable.Range(1, columns).ToDictionary(c => sheet.Cells[1, c].Text, c => sheet.Cells[r, c].Text))
                        .ToList();
                }
            }
            finally
            {
                // This runs after the package is disposed and after any failed assertion, so no
                // temporary file is left behind.
                File.Delete(file);
            }
        }

        [Fact]
        public void ExportWritesTheChosenFieldsOfTheParticipants()
        {
            using (var db = new ScratchDatabase())
            {
                MarketingData data = Make(db);
                using (MarketingTool window = StartedWindow())
                using (MarketingResultsOutputForm export = OpenExport(window, data))
                {
                    // Unticking the place field should drop its column, and the header list below
                    // expects it to be absent.
                    MenuCheckBox(export, "accGroupAdressFelder", "Ort").Checked = false;
                    List<Dictionary<string, string>> rows = Export(export);

                    // The expected headers are compared in sequence, so both which columns appear
                    // and their order are fixed.
                    Assert.Equal(new[] { "TN_Anrede", "TN_Name", "TN_Titel", "TN_NachTitel", "TN_BriefAnrede", "TK_E-Mail", "TA_HA_PLZ", "TA_HA_Strasse", "TA_HA_Hausnummer" }, rows[0].Keys);
                    Dictionary<string, string> anna = rows.Single(r => r["TK_E-Mail"] == "anna@example.org");
                    Assert.Contains("Albers", anna["TN_Name"]);
                    Assert.Equal("10115", anna["TA_HA_PLZ"]);
                    Assert.Equal("Ahornweg", anna["TA_HA_Strasse"]);
                    // The addresses are sorted before comparing, so the check does not depend on
                    // the order of rows in the file.
                    Assert.Equal(new[] { "anna@example.org", "clara@example.org" }, rows.Select(r => r["TK_E-Mail"]).OrderBy(m => m));
                }
            }
        }

        [Fact]
        public void StoredUISettingIsListedAndChosenWhenTheExportOpens()
        {
            using (var db = new ScratchDatabase())
            {
                MarketingData data = Make(db);
                using (MarketingTool window = StartedWindow())
                {
                    using (MarketingResultsOutputForm export = OpenExport(window, data))
                    {
                        // Three fields are unticked before saving; the stored setting must bring
                        // back exactly this state on the next open.
                        MenuCheckBox(export, "accGroupTeilnehmer", "E-Mail").Checked = false;
                        MenuCheckBox(export, "accGroupAdressFelder", "Strasse").Checked = false;
                        MenuCheckBox(export, "accGroupAdressFelder", "Hausnummer").Checked = false;
                        // The arguments go through reflection in parameter order, so a change to
                        // the method's signature shows up only when the test runs.
                        Call(export, "SaveUISetting", "Nur Ort", null, true);
                    }

                    // A separate session on the default data layer reads what was committed, not
                    // what the form holds.
                    using (var session = new Session(XpoDefault.DataLayer))
                        Assert.Equal("Nur Ort", new XPQuery<centralStorageEngine>(session).Single(c => c.docExt == ExportUISelectionConfiguration.CentralStorageDocExt).DocName);

                    using (MarketingResultsOutputForm export = OpenExport(window, data))
                    {
                        // The stored setting is listed before the entry that saves a new one.
                        Assert.Equal(new[] { "Nur Ort", "UI-Setting speichern..." }, Field<AccordionControlElement>(export, "accGroupUISettings").Elements.Select(e => e.Text));
                        // Only the reopened form is exported, so these headers show that the
                        // stored choices were applied on opening: mail, street and house number
                        // are gone, and place is back.
                        Assert.Equal(new[] { "TN_Anrede", "TN_Name", "TN_Titel", "TN_NachTitel", "TN_BriefAnrede", "TA_HA_PLZ", "TA_HA_Ort" }, Export(export)[0].Keys);
                    }
                }
            }
        }
    }
}
