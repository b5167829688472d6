// Stands in for the Office interop types Application, Workbooks, Workbook, Sheets, Worksheet,
// Range and Window (Microsoft.Office.Interop.Excel), as the add-in calls them. They are
// plain classes over an in-memory model of books, sheets and cell values; the host program
// (stubs/ExcelHost) creates the Application, opens the book and writes the formula results.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ExcelDna.Integration;

namespace Microsoft.Office.Interop.Excel
{
    public delegate void AppEvents_WorkbookOpenEventHandler(Workbook Wb);
    public delegate void AppEvents_AfterCalculateEventHandler();

    public class Application
    {
        private readonly List<Workbook> _books = new List<Workbook>();
        private int _lastSheetId;

        /// <summary>Guards the cell model: formulas, macros and the add-in's tasks share it.</summary>
        internal readonly object Sync = new object();
        /// <summary>Set by the host: a full recalculation request.</summary>
        internal Action FullRebuild;
        /// <summary>Set by the host: a cell was written outside the calculation (e.g. by a query table).</summary>
        internal Action<Worksheet, int, int> CellWritten;

        internal Application()
        {
            Workbooks = new Workbooks(_books);
        }

        public Workbooks Workbooks { get; }
        public Workbook ActiveWorkbook { get; internal set; }
        public Window ActiveWindow => ActiveWorkbook?.Window;
        public string Version => "16.0";

        public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
        public event AppEvents_AfterCalculateEventHandler AfterCalculate;

        public void CalculateFullRebuild()
        {
            FullRebuild?.Invoke();
        }

        internal Workbook AddWorkbook(string name)
        {
            var book = new Workbook(this, name);
            _books.Add(book);
            ActiveWorkbook = book;
            return book;
        }

        internal void RaiseWorkbookOpen(Workbook book) => WorkbookOpen?.Invoke(book);
        internal void RaiseAfterCalculate() => AfterCalculate?.Invoke();
        internal int NewSheetId() => ++_lastSheetId;

        /// <summary>A cell value as Excel shows it: numbers in invariant culture, errors as #N/A etc.</summary>
        internal static string Text(object value)
        {
            switch (value)
            {
                case null: return "";
                case double d: return d.ToString(CultureInfo.InvariantCulture);
                case bool b: return b ? "TRUE" : "FALSE";
                case ExcelError e: return ErrorText(e);
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        internal static string ErrorText(ExcelError e)
        {
            switch (e)
            {
                case ExcelError.ExcelErrorNull: return "#NULL!";
                case ExcelError.ExcelErrorDiv0: return "#DIV/0!";
                case ExcelError.ExcelErrorValue: return "#VALUE!";
                case ExcelError.ExcelErrorRef: return "#REF!";
                case ExcelError.ExcelErrorName: return "#NAME?";
                case ExcelError.ExcelErrorNum: return "#NUM!";
                default: return "#N/A";
            }
        }
    }

    /// <summary>What the model's collections (Workbooks, Sheets, QueryTables) share: Count, and enumeration of a snapshot.</summary>
    public abstract class Items<T> : IEnumerable
    {
        internal readonly List<T> List;
        internal Items(List<T> list) { List = list; }
        public int Count => List.Count;
        public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
    }

    public class Workbooks : Items<Workbook>
    {
        internal Workbooks(List<Workbook> books) : base(books) { }
    }

    public class Workbook
    {
        internal Workbook(Application application, string name)
        {
            Application = application;
            Name = name;
            Sheets = new Sheets(this);
            Window = new Window();
            ActiveSheet = Sheets.Add();
        }

        public string Name { get; }
        public Application Application { get; }
        public Sheets Sheets { get; }
        public object ActiveSheet { get; internal set; }
        internal Window Window { get; }

        /// <summary>Writes every non-empty cell as a line "Sheet1!A1 [TAB] formula [TAB] value".</summary>
        public void SaveCopyAs(object Filename)
        {
            var lines = new List<string>();
            lock (Application.Sync)
            {
                foreach (Worksheet sheet in Sheets)
                    foreach (var cell in sheet.CellsInOrder())
                    {
                        sheet.Formulas.TryGetValue(cell, out string formula);
                        lines.Add(sheet.Name + "!" + A1.Name(cell.Row, cell.Column) + "\t" + formula + "\t" + Application.Text(sheet.Values[cell]));
                    }
            }
            File.WriteAllLines((string)Filename, lines);
        }
    }

    public class Sheets : Items<Worksheet>
    {
        private readonly Workbook _book;

        internal Sheets(Workbook book) : base(new List<Worksheet>()) { _book = book; }

        /// <summary>Adds a sheet named Sheet1, Sheet2 … before or after the given one (by default before the active one).</summary>
        public Worksheet Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            int n = 1;
            while (Find("Sheet" + n) != null) n++;
            var sheet = new Worksheet(_book, "Sheet" + n);
            int index = List.IndexOf((After ?? Before ?? _book.ActiveSheet) as Worksheet);
            if (index < 0) List.Add(sheet);
            else List.Insert(After != null ? index + 1 : index, sheet);
            _book.ActiveSheet = sheet;
            return sheet;
        }

        /// <summary>The sheet of that name (Excel compares sheet names without case), or null.</summary>
        internal Worksheet Find(string name) =>
            List.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        internal Worksheet Find(int id) => List.FirstOrDefault(s => s.Id == id);
    }

    public class Worksheet
    {
        internal Worksheet(Workbook book, string name)
        {
            Workbook = book;
            Name = name;
            Id = book.Application.NewSheetId();
            Range = new WorksheetRange(this);
            QueryTables = new QueryTables(this);
        }

        public string Name { get; set; }
        public Application Application => Workbook.Application;
        public WorksheetRange Range { get; }
        public QueryTables QueryTables { get; }

        public void Activate()
        {
            Workbook.ActiveSheet = this;
            Application.ActiveWorkbook = Workbook;
        }

        internal Workbook Workbook { get; }
        internal int Id { get; }
        /// <summary>Cell values by 0-based (row, column): double, string, bool or ExcelError.</summary>
        internal readonly Dictionary<(int Row, int Column), object> Values = new Dictionary<(int, int), object>();
        /// <summary>Formula text by cell, kept for SaveCopyAs.</summary>
        internal readonly Dictionary<(int Row, int Column), string> Formulas = new Dictionary<(int, int), string>();

        internal object GetValue(int row, int column)
        {
            lock (Application.Sync)
                return Values.TryGetValue((row, column), out object value) ? value : null;
        }

        /// <summary>Sets (or with null clears) a cell's value; returns whether it changed.</summary>
        internal bool SetValue(int row, int column, object value)
        {
            lock (Application.Sync)
            {
                Values.TryGetValue((row, column), out object old);
                if (Equals(old, value)) return false;
                if (value == null) Values.Remove((row, column));
                else Values[(row, column)] = value;
                return true;
            }
        }

        /// <summary>A write from outside the calculation: the host recalculates the cell's dependents.</summary>
        internal void WriteValue(int row, int column, object value)
        {
            if (SetValue(row, column, value)) Application.CellWritten?.Invoke(this, row, column);
        }

        internal List<(int Row, int Column)> CellsInOrder()
        {
            lock (Application.Sync)
                return Values.Keys.OrderBy(k => k.Row).ThenBy(k => k.Column).ToList();
        }
    }

    /// <summary>The indexed property Worksheet.Range[Cell1, Cell2].</summary>
    public class WorksheetRange
    {
        private readonly Worksheet _sheet;
        internal WorksheetRange(Worksheet sheet) { _sheet = sheet; }

        /// <summary>Cell1 is an A1 address or a Range; Cell2, when given, is the opposite corner.</summary>
        public Range this[object Cell1, object Cell2 = null]
        {
            get
            {
                var first = ToRange(Cell1);
                var second = Cell2 == null || Cell2 == Type.Missing ? first : ToRange(Cell2);
                return new Range(_sheet,
                    Math.Min(first.RowFirst, second.RowFirst), Math.Min(first.ColumnFirst, second.ColumnFirst),
                    Math.Max(first.RowLast, second.RowLast), Math.Max(first.ColumnLast, second.ColumnLast));
            }
        }

        private Range ToRange(object cell)
        {
            if (cell is Range range) return range;
            if (cell is string address && A1.TryParseRange(address, out int r1, out int c1, out int r2, out int c2))
                return new Range(_sheet, r1, c1, r2, c2);
            throw new ArgumentException("Invalid range address: " + cell);
        }
    }

    public class Range
    {
        internal Range(Worksheet sheet, int rowFirst, int columnFirst, int rowLast, int columnLast)
        {
            Worksheet = sheet;
            RowFirst = rowFirst;
            ColumnFirst = columnFirst;
            RowLast = rowLast;
            ColumnLast = columnLast;
        }

        public Worksheet Worksheet { get; }
        /// <summary>The first row, counted from 1.</summary>
        public int Row => RowFirst + 1;

        internal int RowFirst { get; }
        internal int ColumnFirst { get; }
        internal int RowLast { get; }
        internal int ColumnLast { get; }
    }

    public class Window
    {
        public int SplitColumn { get; set; }
        public int SplitRow { get; set; }
        public bool FreezePanes { get; set; }
        public int Hwnd { get; internal set; }
    }

    /// <summary>A1 addresses: rows and columns are 0-based here.</summary>
    internal static class A1
    {
        internal static string Name(int row, int column)
        {
            string letters = "";
            for (int c = column + 1; c > 0; c = (c - 1) / 26)
                letters = (char)('A' + (c - 1) % 26) + letters;
            return letters + (row + 1);
        }

        /// <summary>Parses A1 or $A$1 (letters in either case).</summary>
        internal static bool TryParseCell(string text, out int row, out int column)
        {
            row = column = -1;
            int i = 0;
            if (i < text.Length && text[i] == '$') i++;
            int col = 0, letters = 0;
            for (; i < text.Length && char.IsLetter(text[i]) && text[i] < 128; i++, letters++)
                col = col * 26 + (char.ToUpperInvariant(text[i]) - 'A' + 1);
            if (letters == 0 || letters > 3) return false;
            if (i < text.Length && text[i] == '$') i++;
            int digits = 0, r = 0;
            for (; i < text.Length && char.IsDigit(text[i]); i++, digits++)
                r = r * 10 + (text[i] - '0');
            if (digits == 0 || digits > 7 || i != text.Length || r < 1 || col > 16384 || r > 1048576) return false;
            row = r - 1;
            column = col - 1;
            return true;
        }

        /// <summary>Parses A1 or A1:B2; the result is ordered (first ≤ last).</summary>
        internal static bool TryParseRange(string text, out int rowFirst, out int columnFirst, out int rowLast, out int columnLast)
        {
            rowFirst = columnFirst = rowLast = columnLast = -1;
            var parts = text.Trim().Split(':');
            if (parts.Length > 2) return false;
            if (!TryParseCell(parts[0], out int r1, out int c1)) return false;
            int r2 = r1, c2 = c1;
            if (parts.Length == 2 && !TryParseCell(parts[1], out r2, out c2)) return false;
            rowFirst = Math.Min(r1, r2); rowLast = Math.Max(r1, r2);
            columnFirst = Math.Min(c1, c2); columnLast = Math.Max(c1, c2);
            return true;
        }
    }
}
