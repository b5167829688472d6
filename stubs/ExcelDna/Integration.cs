// Stands in for Excel-DNA's ExcelDna.Integration namespace: the attributes, ExcelReference,
// XlCall, ExcelDnaUtil, ExcelAsyncUtil, the Excel value markers and IExcelAddIn, as the add-in
// calls them. Every call that needs Excel goes to the host program (stubs/ExcelHost)
// through HostLink.
using System;
using ExcelDna.Integration.Rtd;

namespace ExcelDna.Integration
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ExcelFunctionAttribute : Attribute
    {
        public string Description;
        public string Category;
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class ExcelArgumentAttribute : Attribute
    {
        public string Description;
        public bool AllowReference;

        public ExcelArgumentAttribute() { }
        public ExcelArgumentAttribute(string description) { Description = description; }
    }

    /// <summary>Excel's error values, numbered as Excel numbers them.</summary>
    public enum ExcelError
    {
        ExcelErrorNull = 0,
        ExcelErrorDiv0 = 7,
        ExcelErrorValue = 15,
        ExcelErrorRef = 23,
        ExcelErrorName = 29,
        ExcelErrorNum = 36,
        ExcelErrorNA = 42,
    }

    /// <summary>An argument that was left out.</summary>
    public sealed class ExcelMissing
    {
        public static readonly ExcelMissing Value = new ExcelMissing();
        private ExcelMissing() { }
    }

    /// <summary>The value of an empty cell.</summary>
    public sealed class ExcelEmpty
    {
        public static readonly ExcelEmpty Value = new ExcelEmpty();
        private ExcelEmpty() { }
    }

    /// <summary>A rectangle of cells on one sheet; rows and columns count from 0.</summary>
    public class ExcelReference
    {
        public int RowFirst { get; }
        public int RowLast { get; }
        public int ColumnFirst { get; }
        public int ColumnLast { get; }
        public IntPtr SheetId { get; }

        public ExcelReference(int rowFirst, int rowLast, int columnFirst, int columnLast, IntPtr sheetId)
        {
            RowFirst = rowFirst;
            RowLast = rowLast;
            ColumnFirst = columnFirst;
            ColumnLast = columnLast;
            SheetId = sheetId;
        }

        /// <summary>One cell's value (ExcelEmpty for an empty cell) or an object[,] for a range.</summary>
        public object GetValue()
        {
            return HostLink.Host.GetValue(this);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ExcelReference;
            return other != null && RowFirst == other.RowFirst && RowLast == other.RowLast &&
                ColumnFirst == other.ColumnFirst && ColumnLast == other.ColumnLast && SheetId == other.SheetId;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int h = SheetId.GetHashCode();
                h = h * 31 + RowFirst;
                h = h * 31 + RowLast;
                h = h * 31 + ColumnFirst;
                h = h * 31 + ColumnLast;
                return h;
            }
        }

        public static bool operator ==(ExcelReference a, ExcelReference b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a is null || b is null) return false;
            return a.Equals(b);
        }

        public static bool operator !=(ExcelReference a, ExcelReference b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return string.Format("({0},{1},{2},{3},{4})", RowFirst, RowLast, ColumnFirst, ColumnLast, SheetId);
        }
    }

    public static class XlCall
    {
        // Excel's function numbers (XLCALL.H).
        public const int xlfCaller = 89;
        public const int xlfAddress = 219;
        public const int xlSheetNm = 0x4000 | 5;

        public enum XlReturn
        {
            XlReturnSuccess = 0,
            XlReturnFailed = 32,
        }

        public static object Excel(int xlFunction, params object[] parameters)
        {
            object result;
            if (TryExcel(xlFunction, out result, parameters) != XlReturn.XlReturnSuccess)
                throw new InvalidOperationException("XlCall.Excel(" + xlFunction + ") failed.");
            return result;
        }

        public static XlReturn TryExcel(int xlFunction, out object result, params object[] parameters)
        {
            result = ExcelError.ExcelErrorValue;
            switch (xlFunction)
            {
                case xlfCaller:
                    // Outside a cell's calculation (a macro, a ribbon button) the caller is no reference.
                    result = (object)HostLink.Host.Caller ?? ExcelError.ExcelErrorRef;
                    return XlReturn.XlReturnSuccess;
                case xlSheetNm:
                    var reference = parameters.Length == 1 ? parameters[0] as ExcelReference : null;
                    if (reference == null) return XlReturn.XlReturnFailed;
                    result = HostLink.Host.SheetName(reference);
                    return result != null ? XlReturn.XlReturnSuccess : XlReturn.XlReturnFailed;
                case xlfAddress:
                    // ADDRESS(row, column): an absolute A1 address, rows and columns from 1.
                    if (parameters.Length < 2) return XlReturn.XlReturnFailed;
                    int row = Convert.ToInt32(parameters[0]), column = Convert.ToInt32(parameters[1]);
                    if (row < 1 || column < 1) return XlReturn.XlReturnFailed;
                    result = "$" + ColumnName(column) + "$" + row;
                    return XlReturn.XlReturnSuccess;
                default:
                    return XlReturn.XlReturnFailed;
            }
        }

        public static object RTD(string progId, string server, params string[] topics)
        {
            return HostLink.Host.Rtd(progId, server, topics);
        }

        /// <summary>Column letters of a 1-based column number: 1 gives A, 28 gives AB.</summary>
        internal static string ColumnName(int column)
        {
            string name = "";
            for (; column > 0; column = (column - 1) / 26)
                name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }
    }

    public static class ExcelDnaUtil
    {
        /// <summary>The Excel Application object (the host's Microsoft.Office.Interop.Excel.Application).</summary>
        public static object Application { get; internal set; }

        /// <summary>The path of the loaded add-in (.xll).</summary>
        public static string XllPath { get; internal set; }
    }

    public delegate void ExcelAction();

    public static class ExcelAsyncUtil
    {
        /// <summary>Runs the action later on Excel's main thread, when Excel is ready for macros.</summary>
        public static void QueueAsMacro(ExcelAction action)
        {
            HostLink.Host.QueueAsMacro(action);
        }
    }

    /// <summary>A class the add-in loader runs when the add-in opens and closes.</summary>
    public interface IExcelAddIn
    {
        void AutoOpen();
        void AutoClose();
    }

    /// <summary>What the host program supplies to the stand-in.</summary>
    internal interface IExcelHost
    {
        /// <summary>The reference of the cell being calculated, or null.</summary>
        ExcelReference Caller { get; }
        /// <summary>"[Book]Sheet" of the reference's sheet.</summary>
        string SheetName(ExcelReference reference);
        object GetValue(ExcelReference reference);
        object Rtd(string progId, string server, string[] topics);
        void QueueAsMacro(ExcelAction action);
        /// <summary>The topic's value changed or the server asked for a refresh.</summary>
        void TopicUpdated(ExcelRtdServer.Topic topic);
    }

    internal static class HostLink
    {
        internal static IExcelHost Host;
    }
}
