// Stands in for the Office interop types QueryTables and QueryTable and the enums
// XlCellInsertionMode, XlTextParsingType and XlTextQualifier (Microsoft.Office.Interop.Excel), as
// the add-in's CSV import (UDF.PricedOrdersAndCsv.cs) calls them. Refresh reads a delimited text file named by a
// "TEXT;path" connection into the sheet's cells.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlCellInsertionMode
    {
        /// <summary>
        /// Only this member is defined here; Excel's enum also has xlOverwriteCells and
        /// xlInsertEntireRows.
        /// </summary>
        xlInsertDeleteCells = 1,
    }

    public enum XlTextParsingType
    {
        /// <summary>
        /// Only xlDelimited is defined here; Excel's enum also has xlFixedWidth.
        /// </summary>
        xlDelimited = 1,
    }

    public enum XlTextQualifier
    {
        /// <summary>
        /// Excel's enum also has xlTextQualifierNone and xlTextQualifierSingleQuote, which this
        /// stub lacks.
        /// </summary>
        xlTextQualifierDoubleQuote = 1,
    }

    public class QueryTables : Items<QueryTable>
    {
        private readonly Worksheet _sheet;

        internal QueryTables(Worksheet sheet) : base(new List<QueryTable>()) { _sheet = sheet; }

        /// <summary>
        /// Sql is ignored and Connection must be a string here, while Excel also takes a recordset
        /// as the connection.
        /// </summary>
        public QueryTable Add(object Connection, Range Destination, object Sql = null)
        {
            if (Destination.Worksheet != _sheet) throw new ArgumentException("The destination is not on this sheet.");
            var table = new QueryTable((string)Connection, Destination);
            List.Add(table);
            return table;
        }
    }

    public class QueryTable
    {
        private readonly string _connection;
        private readonly Range _destination;
        // Cells written by the last refresh, cleared by the next one.
        private readonly List<(int Row, int Column)> _written = new List<(int, int)>();

        internal QueryTable(string connection, Range destination)
        {
            _connection = connection;
            _destination = destination;
        }

        public string Name { get; set; }
        public bool FieldNames { get; set; }
        public bool RowNumbers { get; set; }
        public bool FillAdjacentFormulas { get; set; }
        public bool PreserveFormatting { get; set; }
        public bool RefreshOnFileOpen { get; set; }
        /// <summary>
        /// RefreshStyle, FieldNames, AdjustColumnWidth, TextFilePlatform and TextFileParseType are
        /// stored but never read: Refresh here always splits on delimiters and overwrites cells in
        /// place, where Excel with xlInsertDeleteCells shifts cells to fit the data.
        /// </summary>
        public XlCellInsertionMode RefreshStyle { get; set; }
        public bool SaveData { get; set; }
        public bool AdjustColumnWidth { get; set; }
        public int RefreshPeriod { get; set; }
        public bool TextFilePromptOnRefresh { get; set; }
        public int TextFilePlatform { get; set; }
        public int TextFileStartRow { get; set; } = 1;
        public XlTextParsingType TextFileParseType { get; set; } = XlTextParsingType.xlDelimited;
        public bool TextFileSpaceDelimiter { get; set; }
        public bool TextFileTabDelimiter { get; set; }
        public bool TextFileSemicolonDelimiter { get; set; }
        public bool TextFileCommaDelimiter { get; set; }
        public string TextFileOtherDelimiter { get; set; }
        public bool TextFileConsecutiveDelimiter { get; set; }
        public XlTextQualifier TextFileTextQualifier { get; set; } = XlTextQualifier.xlTextQualifierDoubleQuote;
        public string TextFileDecimalSeparator { get; set; } = ".";
        public bool TextFileTrailingMinusNumbers { get; set; }

        /// <summary>Reads the text file into the cells from the destination's top left cell on.</summary>
        public bool Refresh(object BackgroundQuery = null)
        {
            const string prefix = "TEXT;";
            // Only TEXT; connections refresh in this stub; Excel also refreshes database and web
            // connections.
            if (!_connection.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Only TEXT; connections are supported: " + _connection);
            string[] lines;
            using (var stream = new FileStream(_connection.Substring(prefix.Length), FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var reader = new StreamReader(stream))
                lines = reader.ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            int count = lines.Length;
            if (count > 0 && lines[count - 1] == "") count--; // the final line break

            var sheet = _destination.Worksheet;
            var written = new HashSet<(int, int)>();
            int row = _destination.RowFirst;
            for (int i = Math.Max(TextFileStartRow, 1) - 1; i < count; i++, row++)
            {
                var fields = Split(lines[i]);
                for (int j = 0; j < fields.Count; j++)
                {
                    var value = ToValue(fields[j]);
                    if (value == null) continue;
                    sheet.WriteValue(row, _destination.ColumnFirst + j, value);
                    written.Add((row, _destination.ColumnFirst + j));
                }
            }
            // Cells of the last refresh that the new data does not cover are cleared.
            foreach (var cell in _written.Where(c => !written.Contains(c)))
                sheet.WriteValue(cell.Row, cell.Column, null);
            _written.Clear();
            _written.AddRange(written);
            // Always true, and BackgroundQuery is ignored, so the import runs to the end before
            // returning, while Excel can run it in the background.
            return true;
        }

        private List<string> Split(string line)
        {
            var delimiters = new List<char>();
            if (TextFileSpaceDelimiter) delimiters.Add(' ');
            if (TextFileTabDelimiter) delimiters.Add('\t');
            if (TextFileSemicolonDelimiter) delimiters.Add(';');
            if (TextFileCommaDelimiter) delimiters.Add(',');
            if (!string.IsNullOrEmpty(TextFileOtherDelimiter)) delimiters.Add(TextFileOtherDelimiter[0]);

            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false, lastWasDelimiter = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c != '"') field.Append(c);
                    else if (i + 1 < line.Length && line[i + 1] == '"') field.Append(line[++i]);
                    else quoted = false;
                }
                else if (c == '"' && TextFileTextQualifier == XlTextQualifier.xlTextQualifierDoubleQuote)
                {
                    quoted = true;
                    lastWasDelimiter = false;
                }
                else if (delimiters.Contains(c))
                {
                    if (!(lastWasDelimiter && TextFileConsecutiveDelimiter))
                    {
                        fields.Add(field.ToString());
                        field.Clear();
                    }
                    lastWasDelimiter = true;
                }
                else
                {
                    field.Append(c);
                    lastWasDelimiter = false;
                }
            }
            fields.Add(field.ToString());
            return fields;
        }

        /// <summary>A number where the text is one (decimal separator and trailing minus as set), else the text; null for an empty field.</summary>
        private object ToValue(string text)
        {
            if (text.Length == 0) return null;
            string number = text.Trim();
            bool negate = false;
            if (TextFileTrailingMinusNumbers && number.Length > 1 && number.EndsWith("-"))
            {
                number = number.Substring(0, number.Length - 1);
                negate = true;
            }
            var format = new NumberFormatInfo { NumberDecimalSeparator = string.IsNullOrEmpty(TextFileDecimalSeparator) ? "." : TextFileDecimalSeparator };
            if (double.TryParse(number, NumberStyles.Float, format, out double value))
                return negate ? -value : value;
            return text;
        }
    }
}
