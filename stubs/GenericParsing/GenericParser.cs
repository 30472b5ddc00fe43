// Stand-in for GenericParsing's GenericParser (not served by any registry): reads delimited text files row by row.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GenericParsing
{
    public class GenericParser : IDisposable
    {
        private TextReader _reader;
        private List<string> _columns = new List<string>();
        private bool _headerSkipped;
        private int _rowsRead;

        public char ColumnDelimiter { get; set; } = ',';
        public bool FirstRowHasHeader { get; set; }
        public char? TextQualifier { get; set; } = '"';
        public int MaxRows { get; set; }
        public int MaxBufferSize { get; set; } = 4096;

        public void SetDataSource(string path, Encoding encoding)
        {
            Close();
            _reader = new StreamReader(path, encoding);
            _headerSkipped = false;
            _rowsRead = 0;
        }

        public void SetDataSource(TextReader reader)
        {
            Close();
            _reader = reader;
            _headerSkipped = false;
            _rowsRead = 0;
        }

        /// <summary>
        /// Moves to the next data row; false at the end of the data or after MaxRows rows.
        /// </summary>
        public bool Read()
        {
            if (_reader == null)
                throw new InvalidOperationException("No data source set.");
            if (FirstRowHasHeader && !_headerSkipped)
            {
                _headerSkipped = true;
                if (ReadRow() == null)
                    return false;
            }
            if (MaxRows > 0 && _rowsRead >= MaxRows)
                return false;
            List<string> row = ReadRow();
            if (row == null)
                return false;
            _columns = row;
            _rowsRead++;
            return true;
        }

        /// <summary>
        /// The text of a column of the current row; empty for a column the row lacks.
        /// </summary>
        public string this[int column] => column >= 0 && column < _columns.Count ? _columns[column] : string.Empty;

        public int ColumnCount => _columns.Count;

        private List<string> ReadRow()
        {
            string line = _reader.ReadLine();
            if (line == null)
                return null;

            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            while (true)
            {
                for (int i = 0; i < line.Length; i++)
                {
                    char c = line[i];
                    if (TextQualifier.HasValue && c == TextQualifier.Value)
                    {
                        if (quoted && i + 1 < line.Length && line[i + 1] == c)
                        {
                            field.Append(c);
                            i++;
                        }
                        else
                            quoted = !quoted;
                    }
                    else if (c == ColumnDelimiter && !quoted)
                    {
                        fields.Add(field.ToString());
                        field.Clear();
                    }
                    else
                        field.Append(c);
                }
                if (!quoted)
                    break;
                string next = _reader.ReadLine();
                if (next == null)
                    break;
                field.Append(Environment.NewLine);
                line = next;
            }
            fields.Add(field.ToString());
            return fields;
        }

        public void Close()
        {
            _reader?.Dispose();
            _reader = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
