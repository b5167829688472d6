// Stands in for Excel's formula engine (part of the Excel host stand-in): parses the formulas
// of a sheet script (nested calls, numbers, "strings", TRUE/FALSE, references A1, $A$1, A1:B2,
// Sheet2!A1, empty arguments, a leading minus) and converts values the way Excel and Excel-DNA
// pass them to worksheet functions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    abstract class Node { }
    sealed class ValueNode : Node { public object Value; }          // number, "string", TRUE/FALSE
    sealed class EmptyNode : Node { }                               // an omitted argument
    sealed class NegateNode : Node { public Node Operand; }
    sealed class CallNode : Node { public string Name; public List<Node> Args = new List<Node>(); }
    sealed class RefNode : Node
    {
        public string Sheet;                                       // null: the formula's own sheet
        public int RowFirst, ColumnFirst, RowLast, ColumnLast;     // 0-based
    }

    /// <summary>An error value that a formula's evaluation ends with.</summary>
    sealed class FormulaError : Exception
    {
        public readonly ExcelError Error;
        public FormulaError(ExcelError error, string message = null) : base(message ?? error.ToString()) { Error = error; }
    }

    sealed class FormulaParser
    {
        private readonly string _text;
        private int _pos;

        private FormulaParser(string text) { _text = text; }

        /// <summary>Parses the text after '='; throws FormatException on a syntax error.</summary>
        public static Node Parse(string text)
        {
            var parser = new FormulaParser(text);
            var node = parser.Expression();
            parser.SkipSpace();
            // Only a leading minus or plus is parsed, so a formula with a binary operator such as
            // =A1+1 or =2*3 stops here with "unexpected text", unlike Excel, which calculates it.
            if (parser._pos != text.Length) throw parser.Error("unexpected text");
            return node;
        }

        /// <summary>Parses [Sheet!]A1 or [Sheet!]A1:B2 as a whole string.</summary>
        public static RefNode ParseReference(string text)
        {
            var parser = new FormulaParser(text);
            var node = parser.Expression() as RefNode;
            if (node == null || parser._pos != text.Length) throw new FormatException("Not a cell or range: " + text);
            return node;
        }

        private FormatException Error(string what) =>
            new FormatException(string.Format("Formula \"{0}\": {1} at position {2}.", _text, what, _pos + 1));

        private char Peek => _pos < _text.Length ? _text[_pos] : '\0';

        private void SkipSpace()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos])) _pos++;
        }

        private Node Expression()
        {
            SkipSpace();
            char c = Peek;
            if (c == '-') { _pos++; return new NegateNode { Operand = Expression() }; }
            if (c == '+') { _pos++; return Expression(); }
            if (c == '"') return new ValueNode { Value = Quoted('"', "string") };
            if (char.IsDigit(c) || c == '.') return new ValueNode { Value = Number() };
            if (c == '\'')
            {
                string sheet = Quoted('\'', "sheet name");
                if (Peek != '!') throw Error("'!' expected");
                _pos++;
                return Reference(sheet, Name());
            }
            string name = Name();
            if (name.Length == 0) throw Error("value expected");
            if (Peek == '(') return Call(name);
            if (Peek == '!') { _pos++; return Reference(name, Name()); }
            if (string.Equals(name, "TRUE", StringComparison.OrdinalIgnoreCase)) return new ValueNode { Value = true };
            if (string.Equals(name, "FALSE", StringComparison.OrdinalIgnoreCase)) return new ValueNode { Value = false };
            return Reference(null, name);
        }

        private string Name()
        {
            int start = _pos;
            while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_' || _text[_pos] == '.' || _text[_pos] == '$')) _pos++;
            return _text.Substring(start, _pos - start);
        }

        private Node Call(string name)
        {
            var call = new CallNode { Name = name };
            _pos++; // '('
            SkipSpace();
            if (Peek == ')') { _pos++; return call; }
            while (true)
            {
                SkipSpace();
                call.Args.Add(Peek == ',' || Peek == ')' ? new EmptyNode() : Expression());
                SkipSpace();
                if (Peek == ',') { _pos++; continue; }
                if (Peek == ')') { _pos++; return call; }
                throw Error("',' or ')' expected");
            }
        }

        private RefNode Reference(string sheet, string first)
        {
            // A name that is not a cell makes the whole entry fail with a FormatException here,
            // unlike Excel, which accepts the formula and shows #NAME? in its cell.
            if (!A1.TryParseCell(first, out int r1, out int c1)) throw Error("unknown name \"" + first + "\"");
            int r2 = r1, c2 = c1;
            if (Peek == ':')
            {
                _pos++;
                string second = Name();
                if (!A1.TryParseCell(second, out r2, out c2)) throw Error("cell expected after ':'");
            }
            return new RefNode
            {
                Sheet = sheet,
                RowFirst = Math.Min(r1, r2), RowLast = Math.Max(r1, r2),
                ColumnFirst = Math.Min(c1, c2), ColumnLast = Math.Max(c1, c2),
            };
        }

        /// <summary>A text in the given quotes, a doubled quote standing for one: "strings" and 'sheet names'.</summary>
        private string Quoted(char quote, string what)
        {
            var sb = new StringBuilder();
            _pos++;
            while (true)
            {
                if (_pos >= _text.Length) throw Error("unterminated " + what);
                char c = _text[_pos++];
                if (c != quote) sb.Append(c);
                else if (Peek == quote) { sb.Append(quote); _pos++; }
                else return sb.ToString();
            }
        }

        private double Number()
        {
            int start = _pos;
            while (char.IsDigit(Peek) || Peek == '.') _pos++;
            if (Peek == 'e' || Peek == 'E')
            {
                _pos++;
                if (Peek == '+' || Peek == '-') _pos++;
                while (char.IsDigit(Peek)) _pos++;
            }
            if (!double.TryParse(_text.Substring(start, _pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                throw Error("invalid number");
            return value;
        }
    }

    static class Values
    {
        /// <summary>
        /// A function's result as Excel keeps it: numbers and dates as double, null as empty,
        /// exceptions as #VALUE!, arrays as object[,]; strings, booleans, errors and references stay.
        /// </summary>
        public static object Normalize(object value)
        {
            switch (value)
            {
                case null: return ExcelEmpty.Value;
                case double _: case string _: case bool _: case ExcelError _:
                case ExcelEmpty _: case ExcelMissing _: case ExcelReference _:
                    return value;
                case DateTime d: return d.ToOADate();
                case Exception _: return ExcelError.ExcelErrorValue;
                case Array a when a.Rank == 2:
                    var result = new object[a.GetLength(0), a.GetLength(1)];
                    for (int i = 0; i < result.GetLength(0); i++)
                        for (int j = 0; j < result.GetLength(1); j++)
                            result[i, j] = Scalar(Normalize(a.GetValue(a.GetLowerBound(0) + i, a.GetLowerBound(1) + j)));
                    return result;
                case Array a when a.Rank == 1:
                    var row = new object[1, a.Length];
                    for (int j = 0; j < a.Length; j++) row[0, j] = Scalar(Normalize(a.GetValue(a.GetLowerBound(0) + j)));
                    return row;
            }
            if (value is IConvertible && !(value is Enum) && !(value is char))
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object Scalar(object value) =>
            value is object[,] || value is ExcelReference ? ExcelError.ExcelErrorValue : value;

        /// <summary>What a cell shows: an empty or missing result shows as 0.</summary>
        public static object ToCell(object value) =>
            value is ExcelEmpty || value is ExcelMissing ? 0.0 : value;

        /// <summary>
        /// Converts a value (ExcelEmpty, double, string, bool, ExcelError) to a typed parameter
        /// as Excel does for a registered function; errors and unconvertible values give #VALUE!.
        /// </summary>
        public static object ToParameter(object value, Type type)
        {
            if (value is object[,]) throw new FormulaError(ExcelError.ExcelErrorValue, "a range where a single value is expected");
            if (value is ExcelError) throw new FormulaError(ExcelError.ExcelErrorValue, "an error value where a " + type.Name + " is expected");
            if (value is ExcelEmpty || value is ExcelMissing)
                return type == typeof(string) ? "" : type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(string))
                return value is bool b ? (b ? "TRUE" : "FALSE") : Convert.ToString(value, CultureInfo.InvariantCulture);
            if (type == typeof(bool))
            {
                if (value is bool) return value;
                if (value is double d) return d != 0;
                if (value is string s && bool.TryParse(s, out bool parsed)) return parsed;
                throw new FormulaError(ExcelError.ExcelErrorValue, "\"" + value + "\" is not TRUE or FALSE");
            }
            double number = ToNumber(value);
            if (type == typeof(double)) return number;
            if (type == typeof(int))
            {
                number = Math.Round(number, MidpointRounding.AwayFromZero);
                if (number < int.MinValue || number > int.MaxValue) throw new FormulaError(ExcelError.ExcelErrorNum);
                return (int)number;
            }
            try { return Convert.ChangeType(number, type, CultureInfo.InvariantCulture); }
            catch (Exception) { throw new FormulaError(ExcelError.ExcelErrorValue, "cannot pass a value as " + type.Name); }
        }

        public static double ToNumber(object value)
        {
            switch (value)
            {
                case double d: return d;
                case bool b: return b ? 1 : 0;
                case ExcelEmpty _: return 0;
                case ExcelError e: throw new FormulaError(e);
                case string s when double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d): return d;
            }
            throw new FormulaError(ExcelError.ExcelErrorValue, "\"" + value + "\" is not a number");
        }
    }
}
