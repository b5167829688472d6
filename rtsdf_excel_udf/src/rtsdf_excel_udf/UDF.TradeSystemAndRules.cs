/*
 * Implements the worksheet functions that build a trade system out of cells (TradeSystem, Buy,
 * Sell, Exit and Market), along with the helpers they share. Each function resolves its calling
 * cell and looks it up in the shared Table of formula objects. It then merges the new arguments
 * into any object already stored for that cell and registers it again, so a cell keeps one object
 * across recalculations. Cells that are looked up but not yet registered are collected in Missing,
 * and the workbook-open and calculate handlers use that set to run repeated full rebuilds until
 * the count stops falling. The logger factory, trading context and configuration are created
 * lazily on first use, and Shutdown releases them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using ExcelDna.Integration;
using ExcelDna.Integration.Rtd;
using rtsdf_excel_udf;
using Excel = Microsoft.Office.Interop.Excel;

namespace rtsdf_excel_udf
{
    public static partial class UDF
    {
        /// <summary>
        /// Takes the sheet name from SheetName(key, true), which is expected to start with a
        /// bracketed workbook name, and returns the text between the first character and the first
        /// ']'. For example, "[Book1.xlsx]Sheet1" gives "Book1.xlsx". A name with no ']' throws
        /// instead of returning a wrong book name.
        /// </summary>
        private static string BookName(this ExcelReference key)
        {
            string sheetName = SheetName(key, true);
            int closeBracket = sheetName.IndexOf("]");
            if (closeBracket < 0)
            {
                throw new System.ApplicationException("Invalid sheet name for excel cell " + ToA1Ex(key) + ": workbook name is missing.");
            }
            return sheetName.Substring(1, closeBracket - 1);
        }

        /// <summary>
        /// Combines the sheet id with the A1 text from ToA1, so the same address on two sheets
        /// gives different keys. For example, SheetId 5 and an A1 text of "B3" give "5_B3".
        /// </summary>
        private static string ToKey(this ExcelReference key)
        {
            return string.Format("{0}_{1}", key.SheetId, ToA1(key));
        }

        /// <summary>
        /// True only when the second reference lies wholly inside the first on the same sheet.
        /// Bounds are inclusive, so a range contains itself, and a multi-cell second argument works
        /// because both its first and last rows and columns are checked.
        /// </summary>
        private static bool Contains(this ExcelReference range, ExcelReference cell)
        {
            return range.SheetId == cell.SheetId &&
                range.RowFirst <= cell.RowFirst && cell.RowLast <= range.RowLast &&
                range.ColumnFirst <= cell.ColumnFirst && cell.ColumnLast <= range.ColumnLast
                ;
        }

        /// <summary>
        /// Ranges are disjoint when they are on different sheets or are separated along either
        /// axis. The comparisons are strict, so ranges that share an edge row or column still
        /// overlap. For example, rows 1-3 and rows 3-5 on one sheet are not disjoint.
        /// </summary>
        private static bool Disjoint(this ExcelReference range1, ExcelReference range2)
        {
            return
                range1.SheetId != range2.SheetId ||
                range1.ColumnFirst > range2.ColumnLast ||
                range1.ColumnLast < range2.ColumnFirst ||
                range1.RowFirst > range2.RowLast ||
                range1.RowLast < range2.RowFirst
                ;
        }

        /// <summary>
        /// Returns the overlapping rectangle, or null for different sheets or no overlap. Example:
        /// rows 1-5 and columns 1-2 intersected with rows 3-8 and columns 2-4 give rows 3-5 and
        /// column 2.
        /// </summary>
        private static ExcelReference Intersect(this ExcelReference range1, ExcelReference range2)
        {
            if (range1.SheetId != range2.SheetId) return null;
            int row1 = Math.Max(range1.RowFirst, range2.RowFirst);
            int row2 = Math.Min(range1.RowLast, range2.RowLast);
            int col1 = Math.Max(range1.ColumnFirst, range2.ColumnFirst);
            int col2 = Math.Min(range1.ColumnLast, range2.ColumnLast);
            // The overlap is empty when the larger first index exceeds the smaller last index on
            // either axis. This is the same condition Disjoint tests.
            if (row1 > row2 || col1 > col2) return null;
            return new ExcelReference(row1, row2, col1, col2, range1.SheetId);
        }

        /// <summary>
        /// Stamps newUDF with the calling cell and returns the object already stored for that cell,
        /// or newUDF itself when there is none. Nothing is registered here, so callers merge and
        /// then call RegisterUDF. Because the lookup goes through FindUDF, the first evaluation of
        /// any cell adds it to Missing until RegisterUDF removes it again.
        /// </summary>
        private static BaseData GetUDF(BaseData newUDF)
        {
            newUDF.Ref = Caller();
            BaseData udf = FindUDF(newUDF.Ref);
            if (udf == null)
            {
                udf = newUDF;
            }
            else if (udf.Ref != newUDF.Ref)
            {
                throw new System.ApplicationException(string.Format("Inconsistent Excel range in formula: actual=\"{0}\"; expected=\"{1}\".", udf.Ref, newUDF.Ref));
            }
            return udf;
        }

        /// <summary>
        /// Looks key up in Table, using the calling cell when no key is given. A miss records the
        /// key in Missing, which OnCalculate uses to decide on another rebuild. The method then
        /// returns null, or throws with errorIfNotFound plus the cell address when a message is
        /// supplied. As a result, a reference to a cell that has not been evaluated yet fails until
        /// a later recalculation registers that cell.
        /// </summary>
        static BaseData FindUDF(ExcelReference key = null, string errorIfNotFound = null)
        {
            if (key == null)
            {
                key = Caller();
            }
            BaseData udf = null;
            if (!Table.TryGetValue(key, out udf))
            {
                Missing.Add(key);
                if (!string.IsNullOrEmpty(errorIfNotFound))
                {
                    throw new System.ApplicationException(errorIfNotFound + " No Excel formula found at " + ToA1(key) + ". Try Ctrl+Alt+F9");
                }
            }
            return udf;
        }

        /// <summary>
        /// Stores udf under its Ref, replacing any earlier object for the cell, and removes the
        /// cell from Missing. Only the first registration of a cell is logged. The returned
        /// ToString text is what the calling worksheet function returns. Reading TSysCxt for the
        /// log line builds the trading context on first use, so registration can throw if that
        /// setup fails.
        /// </summary>
        static string RegisterUDF(BaseData udf)
        {
            if (!Table.ContainsKey(udf.Ref))
            {
                TSysCxt.Logger.Debug("Excel: Added formula at " + ToA1Ex(udf.Ref) + "=" + udf.ToString() + ".");
            }
            Table[udf.Ref] = udf;
            Missing.Remove(udf.Ref);
            return udf.ToString();
        }

        /// <summary>
        /// Accepts only a trade or trade-system object. A null Ref skips the lookup and fails with
        /// the same message. An unregistered cell throws from FindUDF with this message and the
        /// cell address.
        /// </summary>
        public static BaseData GetAnyFormulaUDF(ExcelReference Ref)
        {
            string errorMessage = "Parameter \"Formula\"" + (Ref == null ? "" : "=" + ToA1(Ref)) + " should be an Excel reference to either TradeSystem(), Buy(), Sell() or Exit() formula.";
            BaseData udf = (Ref == null) ? null : FindUDF(Ref, errorMessage);
            if ((udf is TradeData) || (udf is TradeSystemData))
            {
                return udf;
            }
            throw new System.ApplicationException(errorMessage);
        }

        /// <summary>
        /// Works like GetAnyFormulaUDF but accepts only entries and trade systems, so exit objects
        /// are rejected.
        /// </summary>
        public static BaseData GetEntryOrSystemFormulaUDF(ExcelReference Ref)
        {
            string errorMessage = "Parameter \"Formula\"" + (Ref == null ? "" : "=" + ToA1(Ref)) + " should be an Excel reference to either TradeSystem(), Buy() or Sell().";
            BaseData udf = (Ref == null) ? null : FindUDF(Ref, errorMessage);
            if ((udf is EntryData) || (udf is TradeSystemData))
            {
                return udf;
            }
            throw new System.ApplicationException(errorMessage);
        }

        /// <summary>
        /// Narrows the lookup to trade objects and returns the result already cast. A null
        /// reference or a cell holding any other kind of formula throws the same message.
        /// </summary>
        public static TradeData GetTradeUDF(ExcelReference Ref)
        {
            string errorMessage = "Parameter \"Formula\"" + (Ref == null ? "" : "=" + ToA1(Ref)) + " should be an Excel reference to either Buy(), Sell() or Exit() formula.";
            BaseData udf = (Ref == null) ? null : FindUDF(Ref, errorMessage);
            if (!(udf is TradeData)) throw new System.ApplicationException(errorMessage);
            return (TradeData)udf;
        }


        /// <summary>
        /// Narrows the lookup to entry objects and returns the result already cast. A null
        /// reference or a non-entry cell throws.
        /// </summary>
        public static EntryData GetEntryUDF(ExcelReference Ref)
        {
            string errorMessage = "Parameter \"Entry\"=" + (Ref == null ? "" : "=" + ToA1(Ref)) + " should be an Excel reference to either Buy() or Sell() formula.";
            BaseData udf = (Ref == null) ? null : FindUDF(Ref, errorMessage);
            if (!(udf is EntryData)) throw new System.ApplicationException(errorMessage);
            return (EntryData)udf;
        }


        /// <summary>
        /// Drops the table and the missing set, then terminates and disposes the context before the
        /// logger factory. The context was built from that factory, so ending it first keeps it
        /// from outliving its logger. An exception stops the remaining steps and is shown in a
        /// message box instead of propagating.
        /// </summary>
        public static void Shutdown()
        {
            try
            {
                Table = null;
                Missing = null;
                if (cxt != null)
                {
                    cxt.Terminate();
                    cxt.Dispose();
                    cxt = null;
                }
                if (cfg != null)
                {
                    cfg.Dispose();
                    cfg = null;
                };
                if (loggerFactory != null)
                {
                    loggerFactory.Terminate();
                    loggerFactory.Dispose();
                    loggerFactory = null;
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(null, string.Format("QUAREVIA XLS Trader Add-In shutdown failed. {0}", e), MessageBoxErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the user's documents folder joined with a fixed subfolder and the optional
        /// Subdir, creating whichever of those two is absent. The documents folder itself is never
        /// created: an empty or missing documents path throws.
        /// </summary>
        private static string GetXLSTraderDir(string Subdir = null)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (string.IsNullOrEmpty(path))
            {
                throw new System.ApplicationException("Failed to get path to \"My Documents\".");
            }
            if (!Directory.Exists(path))
            {
                throw new System.ApplicationException("Directory does not exist: \"" + path + "\".");
            }
            path = Path.Combine(path, "XLSTrader");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            if (!string.IsNullOrEmpty(Subdir))
            {
                path = Path.Combine(path, Subdir);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            return path;
        }

        /// <summary>
        /// Reads the "private" and "log" entries from the path map that the proxy returns. A
        /// missing key leaves that out value null.
        /// </summary>
        private static void getQUAREVIAFolderPaths(out string privatePath, out string logPath)
        {
            var paths = rtsdf_simplified_interface.rtsdf_simplified_interface_charp_proxy.GetQUAREVIAPaths();
            paths.TryGetValue("private", out privatePath);
            paths.TryGetValue("log", out logPath);
        }

        /// <summary>
        /// Throws when the provider supplies either path empty. Once values are cached, each later
        /// call fetches fresh paths and compares them with the cache. It returns false on any
        /// difference and leaves the cache unchanged.
        /// </summary>
        private static bool checkQUAREVIAFolderPaths()
        {
            string privatePath;
            string logPath;
            getQUAREVIAFolderPaths(out privatePath, out logPath);
            if (string.IsNullOrEmpty(privatePath) || string.IsNullOrEmpty(logPath))
            {
                throw new System.ApplicationException("Can't find RTD Provider that is required for XLSTrader. Please close Excel, run CQGIC and register it as default RTD Provider");
            }
            if (string.IsNullOrEmpty(cqgicPrivatePath) || string.IsNullOrEmpty(cqgicLogPath))
            {
                cqgicPrivatePath = privatePath;
                cqgicLogPath = logPath;
                return true;
            }
            return (cqgicPrivatePath == privatePath && cqgicLogPath == logPath);
        }

        /// <summary>
        /// Returns null or empty until checkQUAREVIAFolderPaths has succeeded once.
        /// </summary>
        public static string GetLogDir()
        {
            return cqgicLogPath;
        }

        /// <summary>
        /// Returns an empty string, without throwing, while no private path is cached, so callers
        /// must handle that case. Otherwise it returns a fixed subfolder of the cached path,
        /// created if absent.
        /// </summary>
        private static string GetUserPrivateDir()
        {
            if (string.IsNullOrEmpty(cqgicPrivatePath))
            {
                return string.Empty;
            }
            string path = Path.Combine(cqgicPrivatePath, "XLSTrader");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// Stores the opening book for OnCalculate and starts a full rebuild. Because totalMissing
        /// is set to int.MaxValue, the first OnCalculate sees any Missing count as progress and
        /// rebuilds again.
        /// </summary>
        private static void OnWorkbookOpen(Excel.Workbook book)
        {
            try
            {
                openingBook = book;
                TSysCxt.Logger.Debug(string.Format("Excel: OnWorkbookOpen({0}). Missing UDFs: {1}", book.Name, Missing.Count));
                // force 1st Calculate to be "complete" for opening book
                totalMissing = int.MaxValue;
                // A full rebuild recalculates every formula, so each function cell runs again and
                // either registers itself or is added to Missing.
                book.Application.CalculateFullRebuild();
            }
            catch (System.Exception e)
            {
                MessageBox.Show(null, string.Format("Workbook open failed for \"{0}\". {1}", book.Name, e), MessageBoxErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Repeats full rebuilds while a book is opening, as long as each calculation leaves fewer
        /// missing cells than the one before. When the count stops falling, any remaining misses
        /// are logged and openingBook is cleared, which ends the loop. Example: counts of 10, 3 and
        /// 3 cause two more rebuilds after the opening one, and then the three cells are logged.
        /// </summary>
        private static void OnCalculate()
        {
            if (openingBook != null)
            {
                TSysCxt.Logger.Debug(string.Format("Excel: Calculate complete for opening book {0}. Missing UDFs: {1}.", openingBook.Name, Missing.Count));
                // Strictly fewer misses than last time means the previous rebuild registered more
                // cells, so one more pass may resolve cells that depend on them.
                if (totalMissing > Missing.Count)
                {
                    totalMissing = Missing.Count;
                    openingBook.Application.CalculateFullRebuild();
                    return;
                }
                else if (Missing.Count > 0)
                {
                    // The listing is queued to run in a macro context after calculation finishes.
                    // Any exception inside it is ignored, so logging cannot disturb the workbook.
                    ExcelAsyncUtil.QueueAsMacro(new ExcelAction(() =>
                    {
                        try
                        {
                            TSysCxt.Logger.Debug(string.Format("Excel: Still missing formulas: {0}.", Missing.Count));
                            foreach (var cell in Missing)
                            {
                                TSysCxt.Logger.Debug("\t" + ToA1Ex(cell));
                            }
                        }
                        catch { };
                    }));
                }
                // Clearing the book stops further rebuilds, and later calculations skip this
                // method's work.
                openingBook = null;
            }
        }

        /// <summary>
        /// Worksheet function for a trade-system cell. An empty name throws, and that exception,
        /// like any other including failures in the lazy context setup, is passed to Failed, whose
        /// result becomes the cell's value.
        /// </summary>
        [ExcelFunction(Description = "Create new trade system.",
            Category = "QUAREVIA Trade System")]
        public static string TradeSystem(
            [ExcelArgument("Name of the trade system in quotes.")]
                string Name,
            [ExcelArgument("Start\\Stop the trade system. A numeric value: 0 = stop, non-zero = start.")]
                bool Start)
        {
            try
            {
                if (string.IsNullOrEmpty(Name))
                {
                    throw new System.ApplicationException("Please specify trade system name.");
                }
                return RegisterTradeSystemUDF(Name, Start);
            }
            catch (System.Exception e)
            {
                return Failed("TradeSystem()", e);
            }
        }

        /// <summary>
        /// Requires System to be a cell reference and resolves it to a registered trade system. An
        /// unregistered cell throws from FindUDF. A cell holding another kind of formula casts to
        /// null and throws the second message.
        /// </summary>
        static TradeSystemData GetTradeSystemUDF(Object System, string ParameterName = "System")
        {
            if (System is ExcelMissing)
            {
                throw new ApplicationException("Missing required parameter \"" + ParameterName + "\".");
            }
            if (!(System is ExcelReference))
            {
                throw new ApplicationException("\"" + ParameterName + "\" parameter should be an Excel reference to cell with TradeSystem() formula.");
            }
            ExcelReference key = System as ExcelReference;
            TradeSystemData udf = FindUDF(key, "Trade system formula is missing.") as TradeSystemData;
            if (udf == null)
            {
                throw new ApplicationException("Trade system formula is missing at " + ToA1(key) + ".");
            }
            return udf;
        }

        /// <summary>
        /// Keeps one object per cell by updating the existing system from the new one instead of
        /// replacing it. Anything already linked to that object, such as trades added through
        /// AddTrade, therefore keeps pointing at it.
        /// </summary>
        static string RegisterTradeSystemUDF(string Name, bool Start)
        {
            TradeSystemData newUDF = new TradeSystemData(Name);
            // If the cell previously held a different kind of formula, the cast gives null and the
            // new object takes its place in the table.
            TradeSystemData systemUDF = GetUDF(newUDF) as TradeSystemData;
            if (systemUDF == null)
            {
                systemUDF = newUDF;
            }
            else if (systemUDF != newUDF)
            {
                systemUDF.Update(newUDF);
            }
            RegisterUDF(systemUDF);
            // The status study is handed to the RTD server on every evaluation, not only the
            // first.
            RtdServer.TSysUDF(new TradeSystemStatusStudy(systemUDF));
            // Start is assigned after registration on each evaluation, so the cell's current Start
            // argument decides the state.
            systemUDF.IsStarted = Start;
            return systemUDF.ToString();
        }

        /// <summary>
        /// Builds and configures the logger factory once and reuses it afterwards. The retention
        /// and size settings come from the configuration with defaults of 14 days and 500. The size
        /// is read in megabytes and converted to bytes, so 500 becomes 524288000. On any failure
        /// the field is reset so the next access starts over.
        /// </summary>
        static rtsdf_simplified_interface.LoggerFactoryT LoggerFactory
        {
            get
            {
                if (loggerFactory != null)
                {
                    return loggerFactory;
                }
                try
                {
                    // This call must run before GetLogDir(), because the log path is cached only
                    // by checkQUAREVIAFolderPaths. Its bool result is ignored here, but it throws
                    // when the provider supplies no paths.
                    checkQUAREVIAFolderPaths();

                    loggerFactory = new rtsdf_simplified_interface.LoggerFactoryT();
                    loggerFactory.LogFilePrefix("_XLSTrader");
                    loggerFactory.LogFilePath(GetLogDir());
                    loggerFactory.MaxDaysToKeepLogs((uint)XLSTraderCfg.GetInt("Log/MaxDaysToKeepLogs", 14));
                    loggerFactory.MaxLogFileSize((uint)(XLSTraderCfg.GetInt("Log/MaxLogFileSizeMb", 500) * 1024 * 1024));

                    loggerFactory.Initialize();

                    // The app name records the workbook that is active when the factory is first
                    // built, or a placeholder when no workbook is active.
                    Microsoft.Office.Interop.Excel.Application excelApp = ExcelDnaUtil.Application as Microsoft.Office.Interop.Excel.Application;
                    Excel.Workbook book = excelApp.ActiveWorkbook;
                    loggerFactory.AppName(book != null ? book.Name : "No active workbook");
                    loggerFactory.AppVersion("Excel v" + excelApp.Version);
                }
                catch (System.Exception)
                {
                    loggerFactory = null;
                    throw;
                }
                return loggerFactory;
            }
        }

        /// <summary>
        /// Builds the trading context on first use from the logger factory and the configured
        /// market-data and order-router API types. Building the logger factory can throw before the
        /// context is created, in which case cxt stays null.
        /// </summary>
        internal static rtsdf_simplified_interface.TradingSystemContextT TSysCxt
        {
            get
            {
                if (cxt != null)
                {
                    return cxt;
                }
                // The context is stored before Initialize. If any step throws, it is terminated,
                // released and reset to null so the next access builds a new one.
                cxt = new rtsdf_simplified_interface.TradingSystemContextT(LoggerFactory, marketDataSourceAPIType, orderRouterAPIType);
                try
                {
                    // One timeout, converted from seconds to milliseconds, is applied to both APIs
                    // before Initialize. For example, ApiTimeoutSec 30 gives 30000.
                    int timeoutMls = AddinSettings.ApiTimeoutSec * 1000;
                    cxt.MarketDataSource.WaitTimeoutMls(timeoutMls);
                    cxt.OrderRouter.WaitTimeoutMls(timeoutMls);

                    cxt.Initialize();
                    // The first call to checkQUAREVIAFolderPaths caches the paths, and later calls
                    // report whether the provider now returns different ones. The cached values
                    // are kept, so the log shows the old private path next to the new one.
                    if (!checkQUAREVIAFolderPaths())
                    {
                        string privatePath, logPath;
                        getQUAREVIAFolderPaths(out privatePath, out logPath);
                        cxt.Logger.Critical("CQGIC paths are changed. Old path=\"" + cqgicPrivatePath + "\"; New path=\"" + privatePath + "\"");
                    }
                }
                catch (System.Exception)
                {
                    cxt.Terminate();
                    cxt.Dispose();
                    cxt = null;
                    throw;
                }
                return cxt;
            }
        }

        /// <summary>
        /// Polls until both the market data source and the order router report themselves
        /// initialized, or until the time runs out, sleeping at most one second per step. With a
        /// 3-second setting it sleeps at most three times before checking both sides and throwing
        /// for the first one still not ready. A zero setting gives a zero step and no waiting. The
        /// method reads cxt directly, so the context must already be built, for example through
        /// TSysCxt.
        /// </summary>
        static void CheckTSysCxt()
        {
            int timeout = AddinSettings.ApiTimeoutSec * 1000;
            int step = Math.Min(1000, timeout);
            while (timeout > 0 && (!cxt.MarketDataSource.IsInitialized() || !cxt.OrderRouter.IsInitialized()))
            {
                System.Threading.Thread.Sleep(step);
                timeout -= step;
            }

            if (!cxt.MarketDataSource.IsInitialized())
            {
                throw new System.ApplicationException("Cannot connect to QUAREVIA market data!");
            }
            if (!cxt.OrderRouter.IsInitialized())
            {
                throw new System.ApplicationException("Cannot connect to QUAREVIA order routing!");
            }
        }

        /// <summary>
        /// Reads TSysCxt only to force the lazy logger and context setup, so any setup exception
        /// reaches the caller.
        /// </summary>
        public static void CheckAPI()
        {
            _ = TSysCxt;
        }

        /// <summary>
        /// Opens the JSON configuration file in the folder of the loaded add-in file once, and
        /// returns the same instance afterwards.
        /// </summary>
        public static rtsdf_simplified_interface.ConfigurationT XLSTraderCfg
        {
            get
            {
                if (cfg == null)
                {
                    cfg = new rtsdf_simplified_interface.ConfigurationT(Path.GetDirectoryName(Path.GetFullPath(ExcelDnaUtil.XllPath)) + @"\XLSTrader.json");
                }
                return cfg;
            }
        }

        /// <summary>
        /// Long-entry worksheet function. Buy and Sell differ only in the side they pass to
        /// RegisterEntryUDF, and errors become the cell value through Failed.
        /// </summary>
        [ExcelFunction(Description = "New long entry rule. Entry rules are used to open new position.",
            Category = "QUAREVIA Trade System")]
        public static string Buy(
            [ExcelArgument("Long order. Use Market(), Limit(), Stop() and StopLimit() formulas.", AllowReference = true)]
            object Order,
            [ExcelArgument("Signal to buy. A numeric value. Signal is triggered every time the value changes from 0 to non-0 or from one non-0 value to another, e.g.: 0->1->2.", AllowReference = true)]
            object When,
            [ExcelArgument("Entry name in quotes. Name shall be unique within one trade system." , AllowReference = false)]
            string Name,
            [ExcelArgument("Reference to trading system formula: TradeSystem().", AllowReference = true)]
            object System)
        {
            try
            {
                return RegisterEntryUDF(rtsdf_simplified_interface.TradeSide.Long, Order, When, System, Name);
            }
            catch (Exception e)
            {
                return Failed("Buy()", e);
            }
        }

        [ExcelFunction(Description = "New short entry rule. Entry rules are used to open new position.",
            Category = "QUAREVIA Trade System")]
        public static string Sell(
            [ExcelArgument("Short order. Use Market(), Limit(), Stop() and StopLimit() formulas.", AllowReference = true)]
            object Order,
            [ExcelArgument("Signal to sell. A numeric value. Signal is triggered every time the value changes from 0 to non-0 or from one non-0 value to another, e.g.: 0->1->2.", AllowReference = true)]
            object When,
            [ExcelArgument("Entry name in quotes. Name shall be unique within one trade system.", AllowReference = false)]
            string Name,
            [ExcelArgument("Reference to trading system formula: TradeSystem().", AllowReference = true)]
            object System)
        {
            try
            {
                return RegisterEntryUDF(rtsdf_simplified_interface.TradeSide.Short, Order, When, System, Name);
            }
            catch (Exception e)
            {
                return Failed("Sell()", e);
            }
        }

        /// <summary>
        /// Returns null when no signal is given. For a reference, it returns the reference itself
        /// after ConvertWhen confirms the referenced value is numeric or blank. A literal value
        /// typed in place of a reference throws with its type name.
        /// </summary>
        static ExcelReference GetWhen(object When)
        {
            if (When is ExcelMissing)
            {
                return null;
            }
            else if (When is ExcelReference)
            {
                ConvertWhen(When, "When");
                return (ExcelReference)When;
            }
            else
            {
                throw new System.ApplicationException(string.Format("Invalid type of \"When\" parameter: {0}. Should be a reference to cell with signal condition (numeric value).", When.GetType()));
            }
        }

        /// <summary>
        /// A Buy or Sell cell with no order, no signal and no name returns an empty string. An
        /// order argument that is an error message is returned unchanged as this cell's value.
        /// Otherwise the order cell is resolved to its order object, and a new entry is built and
        /// merged into any entry already at this cell. The entry is then attached to the referenced
        /// trade system and registered.
        /// </summary>
        static string RegisterEntryUDF(rtsdf_simplified_interface.TradeSide Side, object Order, object When, object System, string Name)
        {
            if (Order is ExcelMissing && When is ExcelMissing && string.IsNullOrEmpty(Name))
            {
                return "";
            }
            if (IsErrorMessage(Order))
            {
                return Order as string;
            }

            var orderUDF = FindUDF(Order as ExcelReference, "Order formula is missing.").OrderUDF;
            EntryData newUDF = new EntryData(Side, orderUDF, GetWhen(When), Name);
            var entryUDF = GetUDF(newUDF).RegisterEntryUDF(newUDF);
            // If the trade-system cell is not registered yet, this throws before RegisterUDF runs.
            // The entry cell then stays in Missing, so a later rebuild retries it.
            GetTradeSystemUDF(System, "System").AddTrade(entryUDF);
            return RegisterUDF(entryUDF);
        }

        /// <summary>
        /// A completely blank Exit() returns an empty string before any lookup. All other input
        /// goes through RegisterExitUDF, and errors become the cell value through Failed.
        /// </summary>
        [ExcelFunction(Description = "New exit rule. Exit rules are used to close existing position.",
            Category = "QUAREVIA Trade System")]
        public static string Exit(
            [ExcelArgument("Reference to trading system or entry: TradeSystem(), Buy() or Sell().", AllowReference = true)]
            object Formula,
            [ExcelArgument("Exit order. Use Market(), Limit(), Stop() and StopLimit() formulas.", AllowReference = true)]
            object Order,
            [ExcelArgument("Optional exit signal. A numeric value. Signal is triggered every time the value changes from 0 to non-0 or from one non-0 value to another, e.g.: 0->1->2.", AllowReference = true)]
            object When,
            [ExcelArgument("Exit name in quotes. Name shall be unique within its entry or trade system.", AllowReference = false)]
            string Name)
        {
            if (Formula is ExcelMissing && Order is ExcelMissing && When is ExcelMissing && string.IsNullOrEmpty(Name))
            {
                return "";
            }
            try
            {
                return RegisterExitUDF(Formula, Order, When, Name);
            }
            catch (System.Exception e)
            {
                return Failed("Exit()", e);
            }
        }

        /// <summary>
        /// The Formula cell sets the exit's scope. A trade-system cell gives an exit with no entry,
        /// attached to that system. An entry cell gives an exit tied to the entry and attached to
        /// the entry's own system, which must exist. Any other registered object throws.
        /// </summary>
        static string RegisterExitUDF(object Formula, object Order, object When, string Name)
        {
            if (Formula is ExcelMissing)
            {
                throw new System.ApplicationException("Missing required parameter \"Formula\".");
            }
            if (!(Formula is ExcelReference))
            {
                throw new System.ApplicationException("\"Formula\" parameter should be an Excel reference to cell with either Buy() or Sell() or TradeSystem() formula.");
            }
            // An order argument holding an error message is passed through as the cell's value, as
            // in RegisterEntryUDF.
            if (IsErrorMessage(Order))
            {
                return Order as string;
            }

            var fromUDF = FindUDF(Formula as ExcelReference, "Entry or trading system formula is missing.");
            EntryData entry = null;
            TradeSystemData system = null;
            if (fromUDF is TradeSystemData)
            {
                system = fromUDF as TradeSystemData;
            }
            else if (fromUDF is EntryData)
            {
                entry = fromUDF as EntryData;
                system = entry.SystemUDF;
                if (system == null)
                {
                    throw new System.ApplicationException("\"Formula\" parameter references Entry that is not part of any trading system!");
                }
            }
            else
            {
                throw new System.ApplicationException("\"Formula\" parameter should be an Excel reference to cell with either Buy() or Sell() or TradeSystem() formula.");
            }
            var orderUDF = FindUDF(Order as ExcelReference, "Order formula is missing.").OrderUDF;

            ExitData newUDF = new ExitData(entry, orderUDF, GetWhen(When), Name);
            var exitUDF = GetUDF(newUDF).RegisterExitUDF(newUDF);
            // The exit is attached to the system before RegisterUDF, so a failure here leaves the
            // exit cell in Missing for a later rebuild.
            system.AddTrade(exitUDF);
            return RegisterUDF(exitUDF);
        }

        /// <summary>
        /// Applies one execution-instruction token in its "$EI_..." text form to ord. Tokens
        /// without parameters must match exactly, with case mattering. Tokens with parameters are
        /// recognized by their prefix and closing parenthesis, and their argument is the text
        /// between the two. Empty input does nothing, and anything unrecognized throws.
        /// </summary>
        static void setExecInstrSingle(string ei, rtsdf_simplified_interface.OrderT ord)
        {
            if (string.IsNullOrEmpty(ei))
            {
                return;
            }
            if (ei == "$EI_AON()")
            {
                ord.SetExecutionInstruction(rtsdf_simplified_interface.ExecutionInstruction.AllOrNothing);
            }
            else if (ei == "$EI_FUN()")
            {
                ord.SetExecutionInstruction(rtsdf_simplified_interface.ExecutionInstruction.Funari);
            }
            else if (ei == "$EI_MIT()")
            {
                ord.SetExecutionInstruction(rtsdf_simplified_interface.ExecutionInstruction.MarketIfTouch);
            }
            else if (ei == "$EI_XIP()")
            {
                ord.SetExecutionInstructionEx(rtsdf_simplified_interface.ExecutionInstructionEx.CancelIfPriceIsInvalid);
            }
            else if (ei.StartsWith("$EI_TRAIL(") && ei.EndsWith(")"))
            {
                // The text after the 10-character prefix and before the final ')' is split on ';'.
                // Example: "$EI_TRAIL(5;BestBid)" gives "5" and "BestBid", so the trail is 5 ticks
                // pegged to the best bid.
                var param = ei.Substring(10, ei.Length - 1 - 10).Split(';');
                // Split always returns at least one element, so "$EI_TRAIL()" reaches TryParse
                // with an empty string and throws.
                if (param.Length > 0)
                {
                    int trailOffsetTicks = 0;
                    if (!int.TryParse(param[0], out trailOffsetTicks))
                    {
                        throw new System.ApplicationException("Trail offset must be an integer (the number of ticks to trail), but it is " + param[0] + ".");
                    }
                    ord.TrailingOffsetTicks(trailOffsetTicks);
                }
                if (param.Length > 1)
                {
                    // The peg is optional and applied only when a second field is given. Fields
                    // after the second are ignored, and the LastTrade initial value is always
                    // replaced by the switch or an exception.
                    rtsdf_simplified_interface.TrailPeg trailPeg = rtsdf_simplified_interface.TrailPeg.LastTrade;
                    // The peg name is matched case-insensitively through ToLower.
                    switch (param[1].ToLower())
                    {
                        case ("bestbid"):
                            trailPeg = rtsdf_simplified_interface.TrailPeg.BestBid;
                            break;
                        case ("bestask"):
                            trailPeg = rtsdf_simplified_interface.TrailPeg.BestAsk;
                            break;
                        case ("trade"):
                            trailPeg = rtsdf_simplified_interface.TrailPeg.LastTrade;
                            break;
                        default:
                            throw new System.ApplicationException("Trail peg must be either \"BestBid\", or \"BestAsk\" or \"Trade\", but it is " + param[1]);
                    }
                    ord.TrailingPeg(trailPeg);
                }
            }
            else if ((ei.StartsWith("$EI_ICE(") && ei.EndsWith(")")))
            {
                // Iceberg is refused only for market orders. The argument is the text after the
                // 8-character prefix, so "$EI_ICE(10)" gives a visible size of 10.
                if (ord.Type() == rtsdf_simplified_interface.OrderType.Market)
                {
                    throw new System.ApplicationException("Iceberg execution instruction is not applicable to Market orders");
                }
                int visibleSize = 0;
                if (!int.TryParse(ei.Substring(8, ei.Length - 1 - 8), out visibleSize))
                {
                    throw new System.ApplicationException("Iceberg visible size must be an integer, but it is " + ei.Substring(8, ei.Length - 1 - 8));
                }
                ord.SetExecutionInstruction(rtsdf_simplified_interface.ExecutionInstruction.Iceberg).VisibleSize(visibleSize);
            }
            else if (ei.StartsWith("$EI_QTS(") && ei.EndsWith(")"))
            {
                // This check reads ord.Type(), so the order type must already be fixed when
                // instructions are applied.
                if (ord.Type() != rtsdf_simplified_interface.OrderType.Stop && ord.Type() != rtsdf_simplified_interface.OrderType.StopLimit)
                {
                    throw new System.ApplicationException("Quantity triggered stop execution instruction is only applicable to Stop or StopLimit orders");
                }
                int triggerQuantity = 0;
                if (!int.TryParse(ei.Substring(8, ei.Length - 1 - 8), out triggerQuantity))
                {
                    throw new System.ApplicationException("Trigger quantity must be an integer, but it is " + ei.Substring(8, ei.Length - 1 - 8));
                }
                ord.SetExecutionInstruction(rtsdf_simplified_interface.ExecutionInstruction.QuantityTriggeredStop).TriggerQuantity(triggerQuantity);
            }
            else if (ei.StartsWith("$EI_OC(") && ei.EndsWith(")"))
            {
                string openClose = ei.Substring(7, ei.Length - 1 - 7);
                // Matching is case-insensitive, and three spellings all select the previous-day
                // close.
                switch (openClose.ToLower())
                {
                    case "open":
                        ord.OpenCloseInstruction(rtsdf_simplified_interface.OrderOpenCloseInstruction.Open);
                        break;
                    case "close":
                        ord.OpenCloseInstruction(rtsdf_simplified_interface.OrderOpenCloseInstruction.Close);
                        break;
                    case "closeprev":
                    case "closeprevday":
                    case "closepreviousday":
                        ord.OpenCloseInstruction(rtsdf_simplified_interface.OrderOpenCloseInstruction.ClosePreviousDay);
                        break;
                    default:
                        throw new System.ApplicationException("Invalid Open/Close instruction \"" + openClose + "\". Please use \"Open\", \"Close\" or \"ClosePrevDay\".");
                }
            }
            else if (ei.StartsWith("$EI_SS(") && ei.EndsWith(")"))
            {
                // The short-sale text after the 7-character prefix is passed to the order
                // unchanged.
                string shortSale = ei.Substring(7, ei.Length - 1 - 7);
                ord.ShortSale(shortSale);
            }
            else
            {
                throw new System.ApplicationException("Unknown execution instruction \"" + ei + "\".");
            }
        }

        /// <summary>
        /// Clears both instruction sets first, so the order carries only what this call applies. A
        /// "$EI(...)" wrapper holds several tokens joined by '+', applied in order. For example,
        /// "$EI($EI_AON()+$EI_TRAIL(4))" applies all-or-nothing and then a 4-tick trail. Because of
        /// the split, a token's own argument cannot contain '+'. Any other text is treated as a
        /// single token, so an empty string leaves the order with no instructions.
        /// </summary>
        static void setExecInstrSet(string ei, rtsdf_simplified_interface.OrderT ord)
        {
            ord.ResetAllExecutionInstructions();
            ord.ResetAllExecutionInstructionsEx();
            if (ei.StartsWith("$EI(") && ei.EndsWith(")"))
            {
                var singleEIs = ei.Substring(4, ei.Length - 5).Split('+');
                foreach (var singleEI in singleEIs)
                {
                    setExecInstrSingle(singleEI, ord);
                }
            }
            else
            {
                setExecInstrSingle(ei, ord);
            }
        }

        /// <summary>
        /// Matching is case-insensitive and accepts buy/long and sell/short. An empty string gives
        /// Unknown, and any other text throws.
        /// </summary>
        static rtsdf_simplified_interface.TradeSide ConvertSide(string BuyOrSell)
        {
            if (string.IsNullOrEmpty(BuyOrSell))
            {
                return rtsdf_simplified_interface.TradeSide.Unknown;
            }
            switch (BuyOrSell.ToLower())
            {
                case "buy":
                case "long":
                    return rtsdf_simplified_interface.TradeSide.Long;
                case "sell":
                case "short":
                    return rtsdf_simplified_interface.TradeSide.Short;
                default:
                    throw new System.ApplicationException("Invalid \"BuyOrSell\" parameter: \"" + BuyOrSell + "\". Expected values: \"Buy\" or \"Sell\" (\"Long\" or \"Short\")..");
            }
        }

        static double ConvertWhen(object When, string Name)
        {
            if (When is ExcelReference)
            {
                // A reference is read for its current value. GetWhen uses this only as a numeric
                // check and keeps the reference; other callers use the returned number.
                When = (When as ExcelReference).GetValue();
            }
            if (When is ExcelError || When is ExcelMissing || When is ExcelEmpty)
            {
                return 0;
            }
            try
            {
                return Convert.ToDouble(When);
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException("Invalid \"" + Name + "\" parameter: should be either a numeric value or not set." + string.Format(" Failed to convert \"{0}\" to a number: {1}", When, e.Message));
            }
        }

        /// <summary>
        /// Builds a market order and sets only the arguments that are given, so defaults stay in
        /// place otherwise. It then applies execution instructions and registers the order. A
        /// Symbol holding an error message from another formula is returned unchanged.
        /// </summary>
        [ExcelFunction(Description = "Set up a market order.",
            Category = "QUAREVIA Trade System")]
        public static string Market
            (
            [ExcelArgument("QUAREVIA symbol, e.g. \"EP\", \"F.EPU17\". DefaultSymbol() if not set")]
                string Symbol,
            [ExcelArgument("Order size. By default entries use total size. Exits - working size. Use WorkingSize() and TotalSize() formulas to override this.", AllowReference = true)]
                object Size,
            [ExcelArgument("Duration: \"Day\", \"GTC\", \"GTD YYYY-MM-DD\", \"GTD MM/DD/YYYY\", \"FOK\", \"FAK\".")]
                string Duration,
            [ExcelArgument("\"Buy\" or \"Sell\" (\"Long\" or \"Short\"). - optional, shall be set only for system-level exits.")]
            string BuyOrSell,
            [ExcelArgument("Optional execution instruction formula: ExecInstr(), AllOrNothing(), CancelIfPriceIsInvalid(), Funari(), Iceberg(), MarketIfTouch(), OpenCloseInstruction(), QuantityTriggeredStop(), ShortSale(), Trailing()")]
                string ExecInstr,
            [ExcelArgument("Account name or number. DefaultAccount() if not set.")]
                string Account
            )
        {
            try
            {
                if (IsErrorMessage(Symbol))
                {
                    return Symbol;
                }
                var ord = rtsdf_simplified_interface.rtsdf_simplified_interface_charp_proxy.MarketOrder();
                int fixedSize = 0;
                rtsdf_simplified_interface.OrderSizeType sizeType;
                // When ValidateSize returns false, no size is set on the order. Otherwise the
                // study is built from the raw Size argument together with the fixed size it
                // produced.
                if (ValidateSize(Size, out fixedSize, out sizeType, "Size"))
                {
                    var sizeStudy = ExcelStudy(Size, fixedSize);
                    ord.Size(sizeStudy, sizeType);
                };
                // The side defaults to Unknown and is set only when given. Per the argument
                // description, it is meant only for system-level exits.
                ord.OSide = rtsdf_simplified_interface.TradeSide.Unknown;
                if (!string.IsNullOrEmpty(BuyOrSell))
                {
                    ord.Side(ConvertSide(BuyOrSell));
                }
                if (!string.IsNullOrEmpty(Duration))
                {
                    ord.Duration(Duration);
                }
                if (!string.IsNullOrEmpty(Symbol))
                {
                    ord.Instrument(Symbol);
                }
                if (!string.IsNullOrEmpty(Account))
                {
                    ord.Account(Account);
                }
                // Instructions are applied last because setExecInstrSingle checks the order type
                // for some tokens, and an empty ExecInstr clears every instruction.
                setExecInstrSet(ExecInstr, ord);
                return RegisterOrderUDF(ord);
            }
            catch (System.Exception e)
            {
                return Failed("Market()", e);
            }
        }
    }
}
