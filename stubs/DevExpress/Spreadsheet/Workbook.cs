// Stand-in for DevExpress.Spreadsheet (Workbook reading xlsx worksheets and cell texts through EPPlus), written from this repo's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OfficeOpenXml;

namespace DevExpress.Spreadsheet
{
    public enum DocumentFormat { Undefined, Xlsx }

    public class Workbook : IDisposable
    {
        private ExcelPackage package;

        public WorksheetCollection Worksheets { get; private set; } = new WorksheetCollection(Enumerable.Empty<Worksheet>());

        /// <summary>
        /// The format argument is ignored here and the file is always opened as an xlsx package
        /// through EPPlus, unlike DevExpress, which loads the file in the format it is given.
        /// </summary>
        public bool LoadDocument(string fileName, DocumentFormat format)
        {
            package?.Dispose();
            package = new ExcelPackage(new FileInfo(fileName));
            Worksheets = new WorksheetCollection(package.Workbook.Worksheets.Select(ws => new Worksheet(ws)));
            return true;
        }

        public void Dispose() => package?.Dispose();
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly List<Worksheet> sheets;
        internal WorksheetCollection(IEnumerable<Worksheet> sheets) { this.sheets = sheets.ToList(); }
        public IEnumerator<Worksheet> GetEnumerator() => sheets.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Worksheet
    {
        private readonly ExcelWorksheet sheet;
        internal Worksheet(ExcelWorksheet sheet) { this.sheet = sheet; Cells = new CellRange(sheet); }
        public string Name => sheet.Name;
        public CellRange Cells { get; }
    }

    /// <summary>Cells addressed from zero: Cells[row, column].</summary>
    public class CellRange
    {
        private readonly ExcelWorksheet sheet;
        internal CellRange(ExcelWorksheet sheet) { this.sheet = sheet; }
        public Cell this[int rowIndex, int columnIndex] => new Cell(sheet.Cells[rowIndex + 1, columnIndex + 1]);
    }

    public class Cell
    {
        private readonly ExcelRange range;
        internal Cell(ExcelRange range) { this.range = range; }
        /// <summary>The text as the sheet shows it (number formats applied).</summary>
        public string DisplayText => range.Text ?? string.Empty;
    }
}
