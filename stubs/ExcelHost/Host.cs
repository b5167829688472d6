// Stands in for Excel with Excel-DNA loading an add-in (README.md, "The add-in in the Excel host stand-in"):
//   mono ExcelHost.exe <add-in assembly> <sheet script>
// It registers the add-in's [ExcelFunction] methods, RTD servers, ribbons and IExcelAddIn classes,
// opens one workbook named after the script, runs the script's lines, recalculating after each
// entry as Excel's automatic mode does (the entered formula, the formulas that read the entered
// cells, then their dependents; every formula only when the add-in asks for a full calculation),
// and closes as Excel does. A script with an `open` line
// opens the book there instead: the entries above it are the book as saved, not calculated.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using ExcelDna.Integration;
using ExcelDna.Integration.CustomUI;
using ExcelDna.Integration.Extensibility;
using ExcelDna.Integration.Rtd;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    /// <summary>A formula entered over a cell or (as an array formula) a range.</summary>
    sealed class Formula
    {
        public long Order;                      // entry order
        public Excel.Worksheet Sheet;
        public int RowFirst, ColumnFirst, RowLast, ColumnLast;
        public string Text;
        public Node Root;
        public List<RefNode> Refs = new List<RefNode>();
        public HashSet<TopicEntry> Topics = new HashSet<TopicEntry>();   // the RTD topics its last calculation called
    }

    sealed class TopicEntry
    {
        public string Key;
        public ExcelRtdServer Server;
        public ExcelRtdServer.Topic Topic;
    }

    sealed class RibbonControl : IRibbonControl
    {
        public string Id { get; set; }
    }

    sealed class Host : IExcelHost
    {
        private readonly Excel.Application _app = new Excel.Application();
        private Excel.Workbook _book;
        private readonly Thread _mainThread = Thread.CurrentThread;

        private readonly Dictionary<string, MethodInfo> _functions = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Type> _rtdTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, ExcelRtdServer> _rtdServers = new Dictionary<string, ExcelRtdServer>(StringComparer.OrdinalIgnoreCase);
        private readonly List<IExcelAddIn> _addIns = new List<IExcelAddIn>();
        private readonly List<ExcelRibbon> _ribbons = new List<ExcelRibbon>();
        private readonly Dictionary<string, (ExcelRibbon Ribbon, string Method)> _ribbonActions = new Dictionary<string, (ExcelRibbon, string)>();

        private readonly List<Formula> _formulas = new List<Formula>();
        private long _lastOrder;
        private Formula _calculating;
        private HashSet<TopicEntry> _calculatingTopics;

        private readonly Dictionary<string, TopicEntry> _topics = new Dictionary<string, TopicEntry>();
        private int _lastTopicId;

        // Work that other threads (and the add-in) hand to the main thread.
        private readonly object _pendingLock = new object();
        private readonly HashSet<ExcelRtdServer.Topic> _updatedTopics = new HashSet<ExcelRtdServer.Topic>();
        private readonly HashSet<(Excel.Worksheet, int, int)> _writtenCells = new HashSet<(Excel.Worksheet, int, int)>();
        private bool _fullRequested;
        private readonly ConcurrentQueue<ExcelAction> _macros = new ConcurrentQueue<ExcelAction>();
        private bool _inCycle;
        private bool _opened;
        private Formula _entered;

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: mono ExcelHost.exe <add-in assembly> <sheet script>");
                return 2;
            }
            var host = new Host();
            int result = host.Run(Path.GetFullPath(args[0]), args[1]);
            Console.Out.Flush();
            // The add-in may leave threads running (timers, watchers); Excel's process just ends.
            Environment.Exit(result);
            return result;
        }

        [DllImport("__Internal")]
        private static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string targetDll, string targetFunc);

        /// <summary>Points user32.dll's GetWindowRect (the ribbon centres its dialog over Excel's window) at libuser32.so beside this program.</summary>
        private static void MapUser32()
        {
            string library = Path.Combine(Path.GetDirectoryName(typeof(Host).Assembly.Location), "libuser32.so");
            if (Type.GetType("Mono.Runtime") == null || !File.Exists(library)) return;
            Guard("mapping user32.dll", () => mono_dllmap_insert(IntPtr.Zero, "user32.dll", "GetWindowRect", library, "GetWindowRect"));
        }

        /// <summary>
        /// Excel-DNA runs the add-in with its own folder as the application base, so the assemblies
        /// beside it (e.g. System.Resources.Extensions, which reads its forms' resources) load from there.
        /// </summary>
        private static void ResolveBeside(string addInPath)
        {
            string folder = Path.GetDirectoryName(addInPath);
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string path = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
        }

        private int Run(string addInPath, string scriptPath)
        {
            MapUser32();
            ResolveBeside(addInPath);
            HostLink.Host = this;
            ExcelDnaUtil.Application = _app;
            ExcelDnaUtil.XllPath = Path.ChangeExtension(addInPath, ".xll");
            _app.FullRebuild = () => RequestFullRecalculation();
            _app.CellWritten = (sheet, row, column) => { lock (_pendingLock) _writtenCells.Add((sheet, row, column)); };

            string[] lines = File.ReadAllLines(scriptPath);
            LoadAddIn(Assembly.LoadFrom(addInPath));

            _book = _app.AddWorkbook(Path.GetFileNameWithoutExtension(scriptPath) + ".xlsx");
            _book.Window.Hwnd = 1;
            if (!lines.Any(l => l.Trim().Equals("open", StringComparison.OrdinalIgnoreCase))) Open();

            int result = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                try
                {
                    RunLine(line);
                }
                catch (FormatException e)
                {
                    Console.Error.WriteLine("ExcelHost: {0}:{1}: {2}", scriptPath, i + 1, e.Message);
                    result = 2;
                    break;
                }
            }

            Close();
            return result;
        }

        // ---------------------------------------------------------------- loading the add-in

        private void LoadAddIn(Assembly assembly)
        {
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e)
            {
                foreach (var le in e.LoaderExceptions.Where(x => x != null).Take(5))
                    Console.Error.WriteLine("ExcelHost: type load failed: " + le.Message);
                types = e.Types.Where(t => t != null).ToArray();
            }

            foreach (var type in types.Where(t => t.IsVisible))
                foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                    if (method.GetCustomAttribute<ExcelFunctionAttribute>() != null)
                    {
                        // A function is always registered under its method's own name here, unlike
                        // Excel-DNA, which uses the Name set in the ExcelFunction attribute when
                        // there is one.
                        if (_functions.ContainsKey(method.Name))
                            Console.Error.WriteLine("ExcelHost: function {0} is registered twice; the first one stays.", method.Name);
                        else
                            _functions.Add(method.Name, method);
                    }

            foreach (var type in types.Where(t => t.IsClass && !t.IsAbstract))
            {
                if (typeof(ExcelRtdServer).IsAssignableFrom(type))
                    _rtdTypes[type.FullName] = type;
                else if (typeof(IExcelAddIn).IsAssignableFrom(type))
                    Guard("creating " + type.FullName, () => _addIns.Add((IExcelAddIn)Activator.CreateInstance(type, true)));
            }

            foreach (var addIn in _addIns)
                Guard(addIn.GetType().FullName + ".AutoOpen", addIn.AutoOpen);

            foreach (var type in types.Where(t => t.IsClass && !t.IsAbstract && typeof(ExcelRibbon).IsAssignableFrom(t)))
                Guard("loading ribbon " + type.FullName, () =>
                {
                    var ribbon = (ExcelRibbon)Activator.CreateInstance(type, true);
                    _ribbons.Add(ribbon);
                    string xml = ribbon.GetCustomUI("Microsoft.Excel.Workbook");
                    if (string.IsNullOrEmpty(xml)) return;
                    // Only onAction is wired, keyed by the control's id; unlike Excel, nothing
                    // here ever calls a ribbon's onLoad, getLabel, getEnabled or other callbacks.
                    foreach (var element in XDocument.Parse(xml).Descendants())
                    {
                        string id = (string)element.Attribute("id"), action = (string)element.Attribute("onAction");
                        if (id != null && action != null) _ribbonActions[id] = (ribbon, action);
                    }
                });
        }

        // ---------------------------------------------------------------- the script

        private static readonly Regex EntryLine = new Regex(
            @"^(?<target>(?:(?:'[^']+'|[^!\s:'""]+)!)?\$?[A-Za-z]{1,3}\$?\d+(?::\$?[A-Za-z]{1,3}\$?\d+)?)\s*:\s*(?<content>.*)$");

        private void RunLine(string line)
        {
            var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            switch (words[0].ToLowerInvariant())
            {
                case "wait":
                    if (words.Length != 2 || !double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
                        throw new FormatException("wait needs a number of seconds: " + line);
                    Wait(seconds);
                    return;
                case "click":
                    if (words.Length != 2) throw new FormatException("click needs a control id: " + line);
                    Click(words[1]);
                    return;
                case "print":
                    Print();
                    return;
                case "open":
                    Open();
                    return;
            }

            var match = EntryLine.Match(line);
            if (!match.Success) throw new FormatException("not a comment, entry, wait, click, print or open: " + line);
            var target = FormulaParser.ParseReference(match.Groups["target"].Value);
            var sheet = target.Sheet == null ? FirstSheet() : SheetOrNew(target.Sheet);
            string content = match.Groups["content"].Value.Trim();
            var formula = Enter(sheet, target, content);
            if (!_opened) return;
            // Excel calculates the entered formula and the formulas that read the entered cells, then their dependents.
            _entered = formula;
            lock (_pendingLock) ForEachCell(target.RowFirst, target.ColumnFirst, target.RowLast, target.ColumnLast, (r, c) => _writtenCells.Add((sheet, r, c)));
            Cycle();
        }

        /// <summary>Excel opening the book: WorkbookOpen, then only what asks for a calculation (a saved book's formulas are not calculated).</summary>
        private void Open()
        {
            _opened = true;
            Guard("WorkbookOpen", () => _app.RaiseWorkbookOpen(_book));
            Cycle();
        }

        private Excel.Worksheet FirstSheet() => _book.Sheets.Cast<Excel.Worksheet>().First();

        private Excel.Worksheet SheetOrNew(string name)
        {
            var sheet = _book.Sheets.Find(name);
            if (sheet != null) return sheet;
            var active = _book.ActiveSheet;
            sheet = _book.Sheets.Add(After: _book.Sheets.Cast<Excel.Worksheet>().Last());
            sheet.Name = name;
            ((Excel.Worksheet)active).Activate();
            return sheet;
        }

        /// <summary>Puts a formula or a value into the target cell or range, replacing what overlaps it; returns the new formula.</summary>
        private Formula Enter(Excel.Worksheet sheet, RefNode target, string content)
        {
            // An entry that covers only part of an array formula removes the whole formula and
            // clears all its cells, unlike Excel, which refuses to change part of an array.
            foreach (var old in _formulas.Where(f => f.Sheet == sheet &&
                f.RowFirst <= target.RowLast && target.RowFirst <= f.RowLast &&
                f.ColumnFirst <= target.ColumnLast && target.ColumnFirst <= f.ColumnLast).ToList())
            {
                _formulas.Remove(old);
                ForEachCell(old.RowFirst, old.ColumnFirst, old.RowLast, old.ColumnLast, (r, c) =>
                {
                    sheet.SetValue(r, c, null);
                    lock (_app.Sync) sheet.Formulas.Remove((r, c));
                });
            }

            if (content.StartsWith("="))
            {
                var formula = new Formula
                {
                    Order = ++_lastOrder, Sheet = sheet, Text = content, Root = FormulaParser.Parse(content.Substring(1)),
                    RowFirst = target.RowFirst, ColumnFirst = target.ColumnFirst, RowLast = target.RowLast, ColumnLast = target.ColumnLast,
                };
                CollectRefs(formula.Root, formula.Refs);
                _formulas.Add(formula);
                bool array = target.RowFirst != target.RowLast || target.ColumnFirst != target.ColumnLast;
                ForEachCell(target.RowFirst, target.ColumnFirst, target.RowLast, target.ColumnLast, (r, c) =>
                {
                    lock (_app.Sync) sheet.Formulas[(r, c)] = array ? "{" + content + "}" : content;
                });
                return formula;
            }

            object value = null;
            if (content.Length == 0) value = null;
            else if (content.StartsWith("\"") && content.EndsWith("\"") && content.Length >= 2)
                value = content.Substring(1, content.Length - 2).Replace("\"\"", "\"");
            else if (string.Equals(content, "TRUE", StringComparison.OrdinalIgnoreCase)) value = true;
            else if (string.Equals(content, "FALSE", StringComparison.OrdinalIgnoreCase)) value = false;
            else if (double.TryParse(content, NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) value = number;
            else value = content;
            ForEachCell(target.RowFirst, target.ColumnFirst, target.RowLast, target.ColumnLast, (r, c) => sheet.SetValue(r, c, value));
            return null;
        }

        private static void CollectRefs(Node node, List<RefNode> refs)
        {
            switch (node)
            {
                case RefNode r: refs.Add(r); break;
                case NegateNode n: CollectRefs(n.Operand, refs); break;
                case CallNode c: foreach (var a in c.Args) CollectRefs(a, refs); break;
            }
        }

        private static void ForEachCell(int r1, int c1, int r2, int c2, Action<int, int> action)
        {
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                    action(r, c);
        }

        /// <summary>Lets queued macros, RTD updates and window events run for the given time.</summary>
        private void Wait(double seconds)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            do
            {
                PumpWindows();
                Cycle();
                Thread.Sleep(20);
            } while (DateTime.UtcNow < end);
            PumpWindows();
            Cycle();
        }

        private static void PumpWindows()
        {
            // WinForms starts only when the add-in opens a window.
            if (System.Windows.Forms.Application.OpenForms.Count > 0)
                System.Windows.Forms.Application.DoEvents();
        }

        private void Click(string id)
        {
            if (!_ribbonActions.TryGetValue(id, out var action))
                throw new FormatException("no ribbon control with id " + id + " has an onAction.");
            var method = action.Ribbon.GetType().GetMethod(action.Method, BindingFlags.Public | BindingFlags.Instance, null, new[] { typeof(IRibbonControl) }, null);
            if (method == null)
            {
                Console.Error.WriteLine("ExcelHost: click {0}: the ribbon has no method {1}(IRibbonControl).", id, action.Method);
                return;
            }
            Guard("click " + id, () => method.Invoke(action.Ribbon, new object[] { new RibbonControl { Id = id } }));
            PumpWindows();
            Cycle();
        }

        private void Print()
        {
            foreach (Excel.Worksheet sheet in _book.Sheets)
                foreach (var cell in sheet.CellsInOrder())
                {
                    object value = sheet.GetValue(cell.Row, cell.Column);
                    if (value != null)
                        Console.WriteLine("{0}!{1} = {2}", sheet.Name, Excel.A1.Name(cell.Row, cell.Column), Excel.Application.Text(value));
                }
            Console.Out.Flush();
        }

        /// <summary>Excel's end: the book closes (its RTD topics disconnect), then the add-ins unload.</summary>
        private void Close()
        {
            foreach (var formula in _formulas) formula.Topics.Clear();
            _formulas.Clear();
            DisconnectUnusedTopics();
            foreach (var ribbon in _ribbons)
                Guard(ribbon.GetType().FullName + ".OnDisconnection", () =>
                {
                    Array custom = new object[0];
                    ribbon.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
                });
            foreach (var addIn in _addIns)
                Guard(addIn.GetType().FullName + ".AutoClose", addIn.AutoClose);
        }

        // ---------------------------------------------------------------- calculation

        private void RequestFullRecalculation()
        {
            lock (_pendingLock) _fullRequested = true;
            if (Thread.CurrentThread == _mainThread) Cycle();
        }

        /// <summary>
        /// One round of Excel's automatic mode: recalculate (every formula when a full rebuild is
        /// requested, else the entered formula and those showing updated RTD topics or reading
        /// entered or written cells, and their dependents), then run
        /// queued macros, then raise AfterCalculate; repeat while a full rebuild is requested or
        /// macros wrote cells.
        /// </summary>
        private void Cycle()
        {
            if (_inCycle) return;
            _inCycle = true;
            try
            {
                for (int round = 0; round < 100; round++)
                {
                    var dirty = TakeDirty();
                    if (dirty == null && _macros.IsEmpty) break;
                    if (dirty != null)
                    {
                        Recalculate(dirty);
                        DisconnectUnusedTopics();
                    }
                    RunMacros();
                    if (dirty != null) Guard("AfterCalculate", _app.RaiseAfterCalculate);
                    bool more;
                    lock (_pendingLock) more = _fullRequested || _writtenCells.Count > 0;
                    if (!more && _macros.IsEmpty) break;
                }
            }
            finally
            {
                _inCycle = false;
            }
        }

        /// <summary>The formulas to recalculate, or null when nothing asks for a calculation.</summary>
        private List<Formula> TakeDirty()
        {
            List<ExcelRtdServer.Topic> topics;
            List<(Excel.Worksheet Sheet, int Row, int Column)> cells;
            bool full;
            lock (_pendingLock)
            {
                full = _fullRequested;
                topics = _updatedTopics.ToList();
                cells = _writtenCells.ToList();
                _fullRequested = false;
                _updatedTopics.Clear();
                _writtenCells.Clear();
            }
            var entered = _entered;
            _entered = null;
            if (full) return _formulas.ToList();
            if (topics.Count == 0 && cells.Count == 0) return null;
            // Volatile functions get no extra calculation here. Unless a full calculation is
            // requested, only the entered formula, formulas showing updated topics and formulas
            // reading written cells are chosen. Excel, by contrast, recalculates every formula
            // that calls a function marked IsVolatile on each recalculation.
            return _formulas.Where(f => f == entered || f.Topics.Any(t => topics.Contains(t.Topic)) ||
                cells.Any(c => Reads(f, c.Sheet, c.Row, c.Column))).ToList();
        }

        private bool Reads(Formula formula, Excel.Worksheet sheet, int row, int column) =>
            formula.Refs.Any(r => ResolveSheet(formula, r) == sheet &&
                r.RowFirst <= row && row <= r.RowLast && r.ColumnFirst <= column && column <= r.ColumnLast);

        private Excel.Worksheet ResolveSheet(Formula formula, RefNode reference) =>
            reference.Sheet == null ? formula.Sheet : formula.Sheet.Workbook.Sheets.Find(reference.Sheet);

        /// <summary>Calculates the formulas in entry order; a formula that reads a cell that changed is calculated (again) after it.</summary>
        private void Recalculate(List<Formula> start)
        {
            var queue = new SortedDictionary<long, Formula>();
            foreach (var f in start) queue[f.Order] = f;
            int limit = 100 * (_formulas.Count + 1);
            while (queue.Count > 0 && limit-- > 0)
            {
                var formula = queue.First().Value;
                queue.Remove(formula.Order);
                if (!_formulas.Contains(formula)) continue;
                foreach (var cell in Calculate(formula))
                    foreach (var dependent in _formulas.Where(f => f != formula && Reads(f, formula.Sheet, cell.Row, cell.Column)))
                        queue[dependent.Order] = dependent;
            }
        }

        /// <summary>Evaluates one formula into its cell or range; returns the cells whose value changed.</summary>
        private List<(int Row, int Column)> Calculate(Formula formula)
        {
            object result;
            var outer = (_calculating, _calculatingTopics);
            _calculating = formula;
            _calculatingTopics = new HashSet<TopicEntry>();
            try
            {
                result = Evaluate(formula.Root, formula);
                if (result is ExcelReference reference) result = GetValue(reference);
            }
            catch (FormulaError e)
            {
                result = e.Error;
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Console.Error.WriteLine("ExcelHost: {0}!{1} {2}: {3}: {4}", formula.Sheet.Name,
                    Excel.A1.Name(formula.RowFirst, formula.ColumnFirst), formula.Text, e.GetType().Name, e.Message);
                result = ExcelError.ExcelErrorValue;
            }
            finally
            {
                formula.Topics = _calculatingTopics;
                (_calculating, _calculatingTopics) = outer;
            }

            // A scalar fills the range; an array fills it from its top left, a single row or
            // column repeats, and cells beyond the array show #N/A.
            var changed = new List<(int, int)>();
            var array = result as object[,];
            ForEachCell(formula.RowFirst, formula.ColumnFirst, formula.RowLast, formula.ColumnLast, (r, c) =>
            {
                object value = result;
                if (array != null)
                {
                    int i = array.GetLength(0) == 1 ? 0 : r - formula.RowFirst, j = array.GetLength(1) == 1 ? 0 : c - formula.ColumnFirst;
                    value = i < array.GetLength(0) && j < array.GetLength(1) ? array[i, j] : ExcelError.ExcelErrorNA;
                }
                if (formula.Sheet.SetValue(r, c, Values.ToCell(value))) changed.Add((r, c));
            });
            return changed;
        }

        private object Evaluate(Node node, Formula formula)
        {
            switch (node)
            {
                case ValueNode v: return v.Value;
                case EmptyNode _: return ExcelMissing.Value;
                case NegateNode n: return -Values.ToNumber(Scalar(Evaluate(n.Operand, formula)));
                case RefNode r:
                    var sheet = ResolveSheet(formula, r);
                    if (sheet == null) throw new FormulaError(ExcelError.ExcelErrorRef, "no sheet " + r.Sheet);
                    return new ExcelReference(r.RowFirst, r.RowLast, r.ColumnFirst, r.ColumnLast, (IntPtr)sheet.Id);
                case CallNode call: return Invoke(call, formula);
            }
            throw new InvalidOperationException();
        }

        private object Scalar(object value)
        {
            if (value is ExcelReference reference) value = GetValue(reference);
            if (value is object[,]) throw new FormulaError(ExcelError.ExcelErrorValue, "a range where a single value is expected");
            return value;
        }

        /// <summary>Calls a registered function with its arguments as Excel-DNA passes them.</summary>
        private object Invoke(CallNode call, Formula formula)
        {
            if (!_functions.TryGetValue(call.Name, out var method))
                throw new FormulaError(ExcelError.ExcelErrorName, "unknown function " + call.Name);
            var parameters = method.GetParameters();
            // Too many arguments give #VALUE! when the formula is calculated here, unlike Excel,
            // which refuses to enter a formula that passes a registered function more arguments
            // than it takes.
            if (call.Args.Count > parameters.Length)
                throw new FormulaError(ExcelError.ExcelErrorValue, call.Name + " takes " + parameters.Length + " arguments");

            var args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                var p = parameters[i];
                object value = i < call.Args.Count ? Evaluate(call.Args[i], formula) : ExcelMissing.Value;
                if (p.ParameterType == typeof(object))
                {
                    bool allowReference = p.GetCustomAttribute<ExcelArgumentAttribute>()?.AllowReference == true;
                    if (value is ExcelReference reference && !allowReference) value = GetValue(reference);
                    args[i] = value;
                }
                else
                {
                    if (value is ExcelReference reference) value = GetValue(reference);
                    args[i] = Values.ToParameter(value, p.ParameterType);
                }
            }
            try
            {
                return Values.Normalize(method.Invoke(null, args));
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                Console.Error.WriteLine("ExcelHost: {0}!{1}: {2} threw {3}: {4}", formula.Sheet.Name,
                    Excel.A1.Name(formula.RowFirst, formula.ColumnFirst), call.Name, e.InnerException.GetType().Name, e.InnerException.Message);
                return ExcelError.ExcelErrorValue;
            }
        }

        private void RunMacros()
        {
            int count = _macros.Count;
            for (int i = 0; i < count && _macros.TryDequeue(out var macro); i++)
                Guard("queued macro", () => macro());
        }

        private static void Guard(string what, Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Console.Error.WriteLine("ExcelHost: {0} failed: {1}", what, e);
            }
        }

        // ---------------------------------------------------------------- RTD

        private object Rtd(string progId, string server, string[] topicInfo)
        {
            if (!_rtdTypes.TryGetValue(progId, out var type)) return ExcelError.ExcelErrorNA;
            string key = progId + "\u0001" + server + "\u0001" + string.Join("\u0001", topicInfo);
            if (!_topics.TryGetValue(key, out var entry))
            {
                if (!_rtdServers.TryGetValue(progId, out var instance))
                    _rtdServers[progId] = instance = (ExcelRtdServer)Activator.CreateInstance(type, true);
                var topic = instance.HostConnect(++_lastTopicId, topicInfo.ToList());
                entry = new TopicEntry { Key = key, Server = instance, Topic = topic };
                _topics[key] = entry;
            }
            _calculatingTopics?.Add(entry);
            return entry.Topic.Value;
        }

        /// <summary>Excel disconnects a topic once no cell's formula calls it any more.</summary>
        private void DisconnectUnusedTopics()
        {
            var used = new HashSet<TopicEntry>(_formulas.SelectMany(f => f.Topics));
            foreach (var entry in _topics.Values.Where(t => !used.Contains(t)).ToList())
            {
                _topics.Remove(entry.Key);
                Guard("DisconnectData(" + entry.Topic.TopicId + ")", () => entry.Server.HostDisconnect(entry.Topic));
            }
        }

        // ---------------------------------------------------------------- IExcelHost

        ExcelReference IExcelHost.Caller =>
            _calculating == null ? null : new ExcelReference(_calculating.RowFirst, _calculating.RowLast,
                _calculating.ColumnFirst, _calculating.ColumnLast, (IntPtr)_calculating.Sheet.Id);

        private Excel.Worksheet FindSheet(IntPtr id)
        {
            foreach (Excel.Workbook book in _app.Workbooks)
            {
                var sheet = book.Sheets.Find((int)id);
                if (sheet != null) return sheet;
            }
            return null;
        }

        string IExcelHost.SheetName(ExcelReference reference)
        {
            var sheet = FindSheet(reference.SheetId);
            return sheet == null ? null : "[" + sheet.Workbook.Name + "]" + sheet.Name;
        }

        public object GetValue(ExcelReference reference)
        {
            var sheet = FindSheet(reference.SheetId);
            if (sheet == null) return ExcelError.ExcelErrorRef;
            if (reference.RowFirst == reference.RowLast && reference.ColumnFirst == reference.ColumnLast)
                return sheet.GetValue(reference.RowFirst, reference.ColumnFirst) ?? ExcelEmpty.Value;
            var values = new object[reference.RowLast - reference.RowFirst + 1, reference.ColumnLast - reference.ColumnFirst + 1];
            ForEachCell(reference.RowFirst, reference.ColumnFirst, reference.RowLast, reference.ColumnLast, (r, c) =>
                values[r - reference.RowFirst, c - reference.ColumnFirst] = sheet.GetValue(r, c) ?? ExcelEmpty.Value);
            return values;
        }

        object IExcelHost.Rtd(string progId, string server, string[] topics) => Rtd(progId, server, topics);

        void IExcelHost.QueueAsMacro(ExcelAction action) => _macros.Enqueue(action);

        void IExcelHost.TopicUpdated(ExcelRtdServer.Topic topic)
        {
            // The next Cycle takes the topic at once, with no throttle interval (during a wait, a
            // Cycle runs about every 20 ms). Excel instead gathers RTD update notices and fetches
            // the new values at its throttle interval, two seconds by default.
            lock (_pendingLock) _updatedTopics.Add(topic);
        }
    }
}
