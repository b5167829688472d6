/*
 * Builds limit, stop and stop-limit order formulas for worksheet cells, imports a CSV file into a
 * sheet through a query table that refreshes when the file changes, and defines cell studies over
 * a referenced trade, entry or system. The three order functions follow one path: return an
 * error-message symbol unchanged, create the order from the proxy, link the size and price
 * studies, set the prices through ConvertPrice, apply the optional text arguments, then hand the
 * order to RegisterOrderUDF. Any exception in them becomes the text from Failed.
 * CsvFileChangeStudy keeps one file watcher and a map from calling cell to query table. Update
 * queues the import as a macro, and file change events queue refreshes of every registered query.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;

using Microsoft.Office.Interop.Excel;
using ExcelDna.Integration;
using rtsdf_simplified_interface;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;

namespace rtsdf_excel_udf
{
    public static partial class UDF
    {
        #region Utility Methods
        private static double ConvertPrice(object Price, string Name)
        {
            // With AllowReference the price can arrive as a cell reference, so it is read to its
            // value before the checks below.
            if (Price is ExcelReference)
                Price = ((ExcelReference)Price).GetValue();
            // An upstream error message becomes the exception text, so the calling order
            // function's catch reports that message rather than a conversion failure.
            if (IsErrorMessage(Price))
                throw new ApplicationException((string)Price);
            // A worksheet error such as #N/A is not passed on; it counts as an unset price, the
            // same as a missing argument.
            if (Price is ExcelError || Price is ExcelMissing || Price is ExcelEmpty)
                return double.NaN;
            try { return Convert.ToDouble(Price); }
            catch (Exception Exception)
            {
                // The conversion error is wrapped so that the message names the parameter, for
                // example "StopPrice", as well as the value that failed.
                throw new ApplicationException("Invalid \"" + Name + "\" parameter: should be either a numeric value or not set." +
                    string.Format(" Failed to convert \"{0}\" to a number: {1}", Price, Exception.Message));
            }
        }
        #endregion

        #region CQG Trade System
        /// <summary>
        /// Worksheet function that builds a limit order and returns the text RegisterOrderUDF
        /// produces for the calling cell. Failures come back as Failed text instead of an
        /// exception, so the cell shows a message.
        /// </summary>
        [ExcelFunction(
            Description = "Set up a limit order.",
            Category = "CQG Trade System")]
        public static string Limit(
            [ExcelArgument(Description = "CQG symbol, e.g. \"EP\", \"F.EPU17\". DefaultSymbol() if not set")] String Symbol,
            [ExcelArgument(Description = "Order size. By default entries use total size. Exits - working size. Use WorkingSize() and TotalSize() formulas to override this.", AllowReference = true)] object Size,
            [ExcelArgument(Description = "Limit price.", AllowReference = true)] object Price,
            [ExcelArgument(Description = "Duration: \"Day\", \"GTC\", \"GTD YYYY-MM-DD\", \"GTD MM/DD/YYYY\", \"FOK\", \"FAK\".")] String Duration,
            [ExcelArgument(Description = "\"Buy\" or \"Sell\" (\"Long\" or \"Short\"). - optional, shall be set only for system-level exits.")] String BuyOrSell,
            [ExcelArgument(Description = "Optional execution instruction formula: ExecInstr(), AllOrNothing(), CancelIfPriceIsInvalid(), Funari(), Iceberg(), MarketIfTouch(), OpenCloseInstruction(), QuantityTriggeredStop(), ShortSale(), Trailing()")] String ExecInstr,
            [ExcelArgument(Description = "Account name or number. DefaultAccount() if not set.")] String Account)
        {
            try
            {
                // An error message in the symbol is returned unchanged, so an upstream error shows
                // through and no order is built.
                if (IsErrorMessage(Symbol))
                    return Symbol;

                // An array value, such as an array constant, arrives as a 2-D array, which is
                // refused here before any order object is built.
                if (Price is object[,])
                    throw new ApplicationException("Vectorized version is not yet implemented.");

                // Array prices are refused above, before this point, so no proxy order is created
                // for them.
                var RtsdfOrder = rtsdf_simplified_interface_charp_proxy.LimitOrder();

                StudyT LimitPriceStudy;
                int FixedOrderSize; OrderSizeType SizeType;
                // Only a fixed numeric size gets its own size study. In that case the price study
                // is created with the size study passed in, so the size study must exist first.
                if (ValidateSize(Size, out FixedOrderSize, out SizeType, "Size"))
                { //- fixed numeric size
                    var RtsdfOrderSize = ExcelStudy(Size);
                    LimitPriceStudy = ExcelStudy(Price, RtsdfOrderSize);
                    // The size study gets the validated integer only after the price study has
                    // been created from it.
                    RtsdfOrderSize.SValue = FixedOrderSize;
                    RtsdfOrder.Size(RtsdfOrderSize, SizeType);

                }
                else //- size is given by expression of Order.Size(...) type
                    LimitPriceStudy = ExcelStudy(Price);

                RtsdfOrder.OSide = TradeSide.Total; //- for skip reason
                // The price is converted after its study exists. An unset price stores NaN, and an
                // invalid one throws into the catch below.
                LimitPriceStudy.SValue = ConvertPrice(Price, "Price");
                RtsdfOrder.Limit(LimitPriceStudy);

                // Each optional text argument is applied only when it is non-empty. Null or ""
                // leaves that setting untouched here.
                if (!string.IsNullOrEmpty(BuyOrSell))
                    RtsdfOrder.Side(ConvertSide(BuyOrSell));
                if (!string.IsNullOrEmpty(Duration))
                    RtsdfOrder.Duration(Duration);
                if (!string.IsNullOrEmpty(Symbol))
                    RtsdfOrder.Instrument(Symbol);
                if (!string.IsNullOrEmpty(Account))
                    RtsdfOrder.Account(Account);

                // Execution instructions are applied last, after every other order setting.
                setExecInstrSet(ExecInstr, RtsdfOrder);

                // The finished order is wrapped and registered for the calling cell, and the
                // returned text is what the cell shows.
                return RegisterOrderUDF(RtsdfOrder);
            }
            catch (Exception Exception)
            {
                return Failed("Limit()", Exception);
            }
        }

        /// <summary>
        /// Follows Limit step for step, but the price goes to Stop() and there is no up-front check
        /// for array prices.
        /// </summary>
        [ExcelFunction(
            Description = "Set up a stop order.",
            Category = "CQG Trade System")]
        public static string Stop(
              [ExcelArgument(Description = "CQG symbol, e.g. \"EP\", \"F.EPU17\". DefaultSymbol() if not set")] String Symbol
            , [ExcelArgument(Description = "Order size. By default entries use total size. Exits - working size. Use WorkingSize() and TotalSize() formulas to override this.", AllowReference = true)] object Size
            , [ExcelArgument(Description = "Stop price.", AllowReference = true)] object Price
            , [ExcelArgument(Description = "Duration: \"Day\", \"GTC\", \"GTD YYYY-MM-DD\", \"GTD MM/DD/YYYY\", \"FOK\", \"FAK\".")] String Duration
            , [ExcelArgument(Description = "\"Buy\" or \"Sell\" (\"Long\" or \"Short\"). - optional, shall be set only for system-level exits.")] String BuyOrSell
            , [ExcelArgument(Description = "Optional execution instruction formula: ExecInstr(), AllOrNothing(), CancelIfPriceIsInvalid(), Funari(), Iceberg(), MarketIfTouch(), OpenCloseInstruction(), QuantityTriggeredStop(), ShortSale(), Trailing()")] String ExecInstr
            , [ExcelArgument(Description = "Account name or number. DefaultAccount() if not set.")] String Account
            )
        {
            try
            {
                if (IsErrorMessage(Symbol))
                    return Symbol;

                var RtsdfOrder = rtsdf_simplified_interface_charp_proxy.StopOrder();

                StudyT StopPriceStudy;
                int FixedOrderSize; OrderSizeType SizeType;
                // As in Limit, the price study is chained to the size study only when the size is
                // a fixed number.
                if (ValidateSize(Size, out FixedOrderSize, out SizeType, "Size"))
                { //- fixed numeric size
                    var RtsdfOrderSize = ExcelStudy(Size);
                    StopPriceStudy = ExcelStudy(Price, RtsdfOrderSize);
                    RtsdfOrderSize.SValue = FixedOrderSize;
                    RtsdfOrder.Size(RtsdfOrderSize, SizeType);

                }
                else //- size is given by expression of Order.Size(...) type
                    StopPriceStudy = ExcelStudy(Price);

                RtsdfOrder.OSide = TradeSide.Total; //- for skip reason
                StopPriceStudy.SValue = ConvertPrice(Price, "Price");
                RtsdfOrder.Stop(StopPriceStudy);
                if (!string.IsNullOrEmpty(BuyOrSell))
                    RtsdfOrder.Side(ConvertSide(BuyOrSell));
                if (!string.IsNullOrEmpty(Duration))
                    RtsdfOrder.Duration(Duration);
                if (!string.IsNullOrEmpty(Symbol))
                    RtsdfOrder.Instrument(Symbol);
                if (!string.IsNullOrEmpty(Account))
                    RtsdfOrder.Account(Account);

                setExecInstrSet(ExecInstr, RtsdfOrder);

                return RegisterOrderUDF(RtsdfOrder);
            }
            catch (Exception Exception)
            {
                return Failed("Stop()", Exception);
            }
        }

        /// <summary>
        /// Builds an order that carries both a stop price and a limit price, each with its own
        /// study. Otherwise it follows the same path as Limit and Stop.
        /// </summary>
        [ExcelFunction(
            Description = "Set up a stop limit order.",
            Category = "CQG Trade System")]
        public static string StopLimit(
             [ExcelArgument(Description = "CQG symbol, e.g. \"EP\", \"F.EPU17\". DefaultSymbol() if not set")] String Symbol
            , [ExcelArgument(Description = "Order size. By default entries use total size. Exits - working size. Use WorkingSize() and TotalSize() formulas to override this.", AllowReference = true)] object Size
            , [ExcelArgument(Description = "Stop price.", AllowReference = true)] object StopPrice
            , [ExcelArgument(Description = "Limit price.", AllowReference = true)] object LimitPrice
            , [ExcelArgument(Description = "Duration: \"Day\", \"GTC\", \"GTD YYYY-MM-DD\", \"GTD MM/DD/YYYY\", \"FOK\", \"FAK\".")] String Duration
            , [ExcelArgument(Description = "\"Buy\" or \"Sell\" (\"Long\" or \"Short\"). - optional, shall be set only for system-level exits.")] String BuyOrSell
            , [ExcelArgument(Description = "Optional execution instruction formula: ExecInstr(), AllOrNothing(), CancelIfPriceIsInvalid(), Funari(), Iceberg(), MarketIfTouch(), OpenCloseInstruction(), QuantityTriggeredStop(), ShortSale(), Trailing()")] String ExecInstr
            , [ExcelArgument(Description = "Account name or number. DefaultAccount() if not set.")] String Account
            )
        {
            try
            {
                if (IsErrorMessage(Symbol))
                    return Symbol;

                var RtsdfOrder = rtsdf_simplified_interface_charp_proxy.StopLimitOrder();
                StudyT StopPriceStudy, LimitPriceStudy;
                int FixedOrderSize; OrderSizeType SizeType;
                if (ValidateSize(Size, out FixedOrderSize, out SizeType, "Size"))
                { //- fixed numeric size
                    var RtsdfOrderSize = ExcelStudy(Size);
                    StopPriceStudy = ExcelStudy(StopPrice, RtsdfOrderSize);
                    // In both branches the limit study is built from the stop study. The chain is
                    // size, stop, limit when the size is fixed, and stop, limit otherwise.
                    LimitPriceStudy = ExcelStudy(LimitPrice, StopPriceStudy);
                    RtsdfOrderSize.SValue = FixedOrderSize;
                    RtsdfOrder.Size(RtsdfOrderSize, SizeType);

                }
                else //- size is given by expression of Order.Size(...) type
                {
                    StopPriceStudy = ExcelStudy(StopPrice);
                    LimitPriceStudy = ExcelStudy(LimitPrice, StopPriceStudy);
                }
                RtsdfOrder.OSide = TradeSide.Total; //- for skip reason
                // The prices are converted separately, so a bad value is reported as "StopPrice"
                // or "LimitPrice".
                StopPriceStudy.SValue = ConvertPrice(StopPrice, "StopPrice");
                LimitPriceStudy.SValue = ConvertPrice(LimitPrice, "LimitPrice");
                // Stop returns the order, so Limit is applied to the same object in one chain.
                RtsdfOrder.Stop(StopPriceStudy).Limit(LimitPriceStudy);  

                if (!string.IsNullOrEmpty(BuyOrSell))
                    RtsdfOrder.Side(ConvertSide(BuyOrSell));
                if (!string.IsNullOrEmpty(Duration))
                    RtsdfOrder.Duration(Duration);
                if (!string.IsNullOrEmpty(Symbol))
                    RtsdfOrder.Instrument(Symbol);
                if (!string.IsNullOrEmpty(Account))
                    RtsdfOrder.Account(Account);

                setExecInstrSet(ExecInstr, RtsdfOrder);

                return RegisterOrderUDF(RtsdfOrder);
            }
            catch (Exception Exception)
            {
                return Failed("StopLimit()", Exception);
            }
        }

        /// <summary>
        /// One cell keeps one registered formula. The reference comparison tells whether GetUDF
        /// returned this new object, meaning nothing was registered for the cell before, or the
        /// cell's earlier formula, whose RegisterOrderUDF keeps it or lets the new order replace it.
        /// </summary>
        private static string RegisterOrderUDF(OrderT order)
        {
            var NewOrder = new OrderData(order);
            var Existing = GetUDF(NewOrder);
            return RegisterUDF(Existing == NewOrder ? NewOrder : Existing.RegisterOrderUDF(NewOrder));
        }
        #endregion

        #region Logging
        private static Dictionary<string, LogSubscription> Loggers = new Dictionary<string, LogSubscription>();
        #endregion

        #region Aggregate Execution Patterns
        private static Dictionary<string, string> s_AggrExecPatterns = new Dictionary<string, string>();
        #endregion

        #region Misc studies
        /// <summary>
        /// Ties a CSV file, described by the shared Settings object, to query tables on worksheets.
        /// The Type label appears in every returned or shown message. The watcher is created lazily
        /// and dropped when importing stops. Registered queries are all refreshed whenever the file
        /// changes.
        /// </summary>
        public class CsvFileChangeStudy
        {
            /// <summary>
            /// Null while nothing is watched. StartWatchingCsvFile and StopWatchingCsvFile test for
            /// null to create or drop it.
            /// </summary>
            private FileSystemWatcher CsvWatcher;
            private String Type;
            private CsvSettings Settings;
            /// <summary>
            /// Keyed by the calling cell, so each formula cell holds at most one query. A later
            /// import from the same cell replaces that cell's entry.
            /// </summary>
            private ConcurrentDictionary<ExcelReference, QueryTable> Queries;

            public CsvFileChangeStudy(CsvSettings Settings, String Type)
            {
                this.Type = Type;
                this.Settings = Settings;
                this.CsvWatcher = null;
                this.Queries = new ConcurrentDictionary<ExcelReference, QueryTable>();
            }

            /// <summary>
            /// Has three outcomes. Off clears the directory and stops watching. On with a
            /// destination sets the directory (the user's private directory when empty) and the
            /// separator, then queues the import. On without a destination stops watching and only
            /// reports the save path. For example, Update(true, "", ";", "Fills") imports into
            /// sheet Fills at $A$1 of the caller's workbook.
            /// </summary>
            [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
            public String Update(bool OnOff, string DirPath, string Separator, object ImportDestination)
            {
                if (!OnOff)
                {
                    Settings.DirPath("");
                    StopWatchingCsvFile();

                    return "Do not save " + Type;
                }
                if (string.IsNullOrEmpty(DirPath))
                    DirPath = GetUserPrivateDir();
                Settings.DirPath(DirPath);
                if (!string.IsNullOrEmpty(Separator))
                    Settings.Separator(Separator);

                string BookName, SheetName, Address;
                if (Locate(ImportDestination, out BookName, out SheetName, out Address))
                {
                    // The calling cell is captured now because the queued delegate runs later,
                    // outside this formula call, and needs it as the registration key.
                    ExcelReference Context = Caller();
                    // The import is deferred to a macro context because a worksheet function
                    // cannot add sheets or query tables. Errors there go to a message box, since
                    // no cell receives the result.
                    ExcelAsyncUtil.QueueAsMacro(delegate
                    {
                        try
                        {
                            ImportCsv(BookName, SheetName, Address, Context);
                        }
                        catch (Exception Exception)
                        {
                            MessageBox.Show(null, "Failed to import " + Type + " data to [" + BookName + "]" + SheetName + "!" + Address + ": " + Exception.Message
                                , MessageBoxErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    });

                    // This text is built before the queued import runs, so it is returned even if
                    // the import later fails.
                    return "Import " + Type + " to " + SheetName + "!" + Address + " from " + Settings.FilePath();
                }
                else
                {
                    // Watching stops, but queries already in Queries stay registered.
                    StopWatchingCsvFile();

                    return "Save " + Type + " to " + Settings.FilePath(); 
                }
            }
            /// <summary>
            /// Runs as a queued macro. It finds the workbook by name and finds the sheet, adding it
            /// after the active sheet when absent. It reuses or adds the query named after the
            /// file, aligns the separator, registers the query for the calling cell, and then makes
            /// sure the watcher matches the current directory and file name.
            /// </summary>
            void ImportCsv(string BookName, string SheetName, string Address, ExcelReference Context)
            {
                // ensure there is a worksheet to export to
                var WorkBook = (ExcelDnaUtil.Application as Microsoft.Office.Interop.Excel.Application).Workbooks
                    .Cast<Workbook>().FirstOrDefault(x => x.Name == BookName);
                if (WorkBook == null)
                    throw new ApplicationException("Workbook not found: \"" + BookName + "\".");

                var WorkSheet = WorkBook.Sheets.Cast<Worksheet>().FirstOrDefault(x => x.Name == SheetName);
                if (WorkSheet == null)
                {
                    WorkSheet = WorkBook.Sheets.Add(After: WorkBook.ActiveSheet); // creates a new worksheet
                    WorkSheet.Name = SheetName;
                }
                var Where = WorkSheet.Range[Address, System.Type.Missing];

                // The query name is the file name up to its first dot. For example, "orders.csv"
                // gives "orders", while ".csv" gives "" and is rejected below.
                string query_name = Settings.FileName().Split('.')[0];

                if (string.IsNullOrEmpty(query_name))
                    throw new ApplicationException("Invalid " + Type + " CSV file name: " + Settings.FileName() + ".");
                // Queries are matched by name only. An existing query is reused wherever it sits,
                // and the Where range matters only when a new query is added.
                var query = WorkSheet.QueryTables.Cast<QueryTable>().FirstOrDefault(q => q.Name == query_name);
                if (query == null)
                    query = AddQuery(query_name, Where);
                
                //- Separator
                var Separator = string.Format("{0}", Settings.Separator());
                bool FileExists = File.Exists(Settings.FilePath());
                query.RefreshOnFileOpen = FileExists; //- forces refresh on Excel start
                // If the query was set up with "," and the separator is now ";", this throws when
                // the file exists. Otherwise every built-in delimiter flag is cleared, so only the
                // custom separator splits fields.
                if (query.TextFileOtherDelimiter != Separator)
                {
                    if (FileExists)
                        throw new ApplicationException("Changing separator for existing " + Type + " csv file is not supported: " + Settings.FilePath() + " already exists.");

                    query.TextFileSpaceDelimiter = query.TextFileTabDelimiter = query.TextFileSemicolonDelimiter = query.TextFileCommaDelimiter = false;
                    query.TextFileOtherDelimiter = Separator;
                }

                // The query is registered before watching starts, so the first change event
                // already refreshes it.
                RegisterQuery(query, Context);

                // A watcher set for an older directory or file name is disposed here. That lets
                // StartWatchingCsvFile build a new one; otherwise it returns early and keeps the
                // current watcher.
                if (CsvWatcher != null && (CsvWatcher.Path != Settings.DirPath() || CsvWatcher.Filter != Settings.FileName()))
                    StopWatchingCsvFile(); //- will restart watching

                StartWatchingCsvFile();
            }
            /// <summary>
            /// Turns the destination argument into workbook, sheet and address. Null or missing
            /// returns false, meaning no import. A sheet name maps to $A$1 in the caller's
            /// workbook, and a reference gives its own book, sheet and A1 address. Any other value
            /// throws.
            /// </summary>
            bool Locate(object where, out string book, out string sheet, out string address)
            {
                book = sheet = address = null;

                if (where == null || where is ExcelMissing)
                    return false;

                if (IsErrorMessage(where))
                    throw new ApplicationException((string)where);

                else if (where is string)
                {
                    sheet = (string)where;
                    address = "$A$1";
                    book = UDF.BookName(Caller());
                }
                else if (where is ExcelReference)
                {
                    var Destination = (ExcelReference)where;
                    book = BookName(Destination);
                    sheet = SheetName(Destination, false);
                    address = ToA1(Destination);
                }
                else
                    throw new ApplicationException(InvalidImportDestination);

                return true;
            }
            /// <summary>
            /// Adds a delimited text query over the CSV file at the given range. The first row
            /// supplies the field names, cells are inserted or deleted on refresh, and the data is
            /// not saved with the workbook. Fields are split only on the custom separator, quoted
            /// with double quotes, and read with "." as the decimal separator.
            /// </summary>
            QueryTable AddQuery(string name, Microsoft.Office.Interop.Excel.Range where)
            {
                var WorkSheet = where.Worksheet;
                var query = WorkSheet.QueryTables.Add("TEXT;" + Settings.FilePath(), where, System.Reflection.Missing.Value);
                query.Name = name;
                query.FieldNames = true;
                query.RowNumbers = false;
                query.FillAdjacentFormulas = true;
                query.PreserveFormatting = true;
                query.RefreshOnFileOpen = true;
                query.RefreshStyle = XlCellInsertionMode.xlInsertDeleteCells;
                query.SaveData = false;
                query.AdjustColumnWidth = true;
                query.RefreshPeriod = 0;
                query.TextFilePromptOnRefresh = false;
                query.TextFilePlatform = 2;
                query.TextFileStartRow = 1;
                query.TextFileParseType = XlTextParsingType.xlDelimited;
                query.TextFileSpaceDelimiter = query.TextFileTabDelimiter = query.TextFileSemicolonDelimiter = query.TextFileCommaDelimiter = false;
                query.TextFileOtherDelimiter = string.Format("{0}", Settings.Separator());
                query.TextFileConsecutiveDelimiter = false;
                query.TextFileTextQualifier = XlTextQualifier.xlTextQualifierDoubleQuote;
                query.TextFileDecimalSeparator = ".";
                query.TextFileTrailingMinusNumbers = true;

                //Freeze panes
                WorkSheet.Activate();
                Window ActiveWindow = WorkSheet.Application.ActiveWindow;
                ActiveWindow.SplitColumn = 0;
                // SplitRow counts the rows above the split. A destination at A1 freezes row 1, the
                // header, and a destination at A5 freezes rows 1 to 5.
                ActiveWindow.SplitRow = where.Row;
                ActiveWindow.FreezePanes = true;

                // The first refresh happens only when the file already exists. Otherwise the query
                // stays empty until a change event or a later refresh.
                if (File.Exists(Settings.FilePath()))
                    query.Refresh();

                return query;
            }
            /// <summary>
            /// Does nothing while a watcher exists. It watches only the configured file name in
            /// that directory, without subdirectories. The FileSystemWatcher constructor throws
            /// when the directory does not exist, and ImportCsv's caller shows that error in a
            /// message box.
            /// </summary>
            void StartWatchingCsvFile()
            {
                if (CsvWatcher != null)
                    return;

                CsvWatcher = new FileSystemWatcher(Settings.DirPath(), Settings.FileName());
                CsvWatcher.IncludeSubdirectories = false;
                // Size and write changes are watched, so one save can raise several events, and
                // each one triggers a refresh. Access is not watched: a refresh reads the file.
                CsvWatcher.NotifyFilter = NotifyFilters.Size | NotifyFilters.LastWrite;
                CsvWatcher.Changed += new FileSystemEventHandler(OnChanged);
                CsvWatcher.Error += new ErrorEventHandler(OnError);
                CsvWatcher.EnableRaisingEvents = true;
            }
            /// <summary>
            /// Events are disabled before disposal, and the field is set to null so the next
            /// StartWatchingCsvFile creates a new watcher.
            /// </summary>
            void StopWatchingCsvFile()
            {
                if (CsvWatcher == null)
                    return;

                CsvWatcher.EnableRaisingEvents = false;
                CsvWatcher.Dispose();
                CsvWatcher = null;
            }
            public void RegisterQuery(QueryTable query, ExcelReference context)
            {
                // The indexer adds or overwrites, so re-importing from the same cell never adds a
                // duplicate.
                Queries[context] = query;
            }
            private void UnregisterQuery()
            {
                QueryTable query;
                // Removes the entry for the current calling cell. TryRemove does nothing when that
                // cell has none.
                Queries.TryRemove(Caller(), out query);
            }
            /// <summary>
            /// Raised on a watcher thread, so the refreshes are queued as a macro for Excel's main
            /// thread. One try covers the whole loop, so a failed refresh skips the remaining
            /// queries, and the error is only logged.
            /// </summary>
            private void OnChanged(Object source, FileSystemEventArgs e)
            {
                ExcelAsyncUtil.QueueAsMacro(delegate
                {
                    try
                    {
                        foreach (var q in Queries)
                        {
                            var query = q.Value;
                            query.Refresh(); //- refresh study
                        }
                    }
                    catch (Exception Exception)
                    {
                        // Logging is wrapped as well, so no exception escapes the queued macro.
                        try { TSysCxt.Logger.Error("Failed to process change in file \"" + Settings.FilePath() + "\": " + Exception.Message + ".");  }
                        catch (Exception) { }
                    }
                });
            }
            private void OnError(Object sender, ErrorEventArgs e)
            {
                // Watcher errors are only logged, and a failure to log is ignored.
                try { TSysCxt.Logger.Error(string.Format("CsvFileChangeStudy() failed {0}.", e)); }
                catch (Exception) { }
            }
        }
        #endregion

        #region OrderAverageFillPriceStudy
        /// <summary>
        /// A numeric study of the average fill price of the trade referenced by Ref, shifted by
        /// Offset. Create resolves the trade again each time, so it uses whatever trade object is
        /// registered for that cell at that moment.
        /// </summary>
        class OrderAverageFillPriceStudy : NumericStudy
        {
            readonly int Offset;

            public OrderAverageFillPriceStudy(ExcelReference Ref, int Offset):
                base(Ref)
            {
                this.Offset = Offset;

                ChangeValueSupport = ChangeValueSupportType.AllowAnyLag;
                // The result is discarded here; the call only makes the constructor throw when Ref
                // does not hold a trade.
                GetTradeUDF(Ref); //- for the check
            }
            public override StudyT Create() { return rtsdf_simplified_interface_charp_proxy.OrderAverageFillPrice(GetTradeUDF(Ref).RtsdfTrade).Offset(Offset); }
            public override string ToString() { return string.Format("OrderAverageFillPrice({0}, {1})", ToKey(Ref), Offset ); }
        }
        #endregion

        #region OrderStatusStudy
        class OrderStatusStudy : NumericStudy
        {
            readonly int Offset;

            public OrderStatusStudy(ExcelReference Ref, int Offset) :
                base(Ref)
            {
                this.Offset = Offset;

                ChangeValueSupport = ChangeValueSupportType.AllowAnyLag;
                GetTradeUDF(Ref); //- for the check
            }
            public override StudyT Create() { return rtsdf_simplified_interface_charp_proxy.OrderState(GetTradeUDF(Ref).RtsdfTrade).Offset(Offset); }
            /// <summary>
            /// Turns the numeric state into the name of an OrderStatus member, and passes
            /// non-numeric values such as errors through unchanged. Fractions are truncated, so 2.7
            /// maps like 2. A number with no matching member prints as its digits, for example 99
            /// gives "99".
            /// </summary>
            public override object Convert(StudyT RtsdfStudy, int Lag = 0)
            {
                var Value = base.Convert(RtsdfStudy, Lag);
                if (!(Value is double))
                    return Value;
                return ((OrderStatus)(int)(double)Value).ToString();
            }
            public override string ToString() { return string.Format("OrderStatusStudy({0}, {1})", ToKey(Ref), Offset); }
        }
        /// <summary>
        /// The same pattern for filled size. Unlike the two studies above, it sets DefaultValue to
        /// 0.
        /// </summary>
        class OrderFilledSizeStudy : NumericStudy
        {
            readonly int Offset;

            public OrderFilledSizeStudy(ExcelReference Ref, int Offset) :
                base(Ref)
            {
                this.Offset = Offset;

                ChangeValueSupport = ChangeValueSupportType.AllowAnyLag;
                DefaultValue = 0d;
                GetTradeUDF(Ref); //- for the check
            }
            public override StudyT Create() { return rtsdf_simplified_interface_charp_proxy.OrderFilledSize(GetTradeUDF(Ref).RtsdfTrade).Offset(Offset); }
            public override string ToString() { return string.Format("OrderFilledSize({0}, {1})", ToKey(Ref), Offset); }
        }

        #endregion

        #region AddFill
        /// <summary>
        /// A formula that adds a manual fill to the trade referenced by TradeRef. It adds at most
        /// once for each distinct trade, size and price, and the cell's previous instance is passed
        /// to Execute for comparison.
        /// </summary>
        class AddFillData : BaseData
        {
            TradeData Trade;
            int Size;
            double Price;
            DateTime? Added; // set after fill is added
            public AddFillData(ExcelReference TradeRef, int Size, double Price) : base()
            {
                // Ref is the formula's own cell, not the trade's cell. The trade is resolved once
                // here and kept for comparison in Execute.
                this.Ref = Caller();
                this.Size = Size;
                this.Price = Price;
                Trade = GetTradeUDF(TradeRef);
            }
            public string Execute(AddFillData existing, Boolean Add)
            {
                // Trades are compared by reference. Any change of trade, size or price counts as a
                // new fill, and so does the absence of a previous instance.
                var IsNewFill = existing == null || existing.Trade != Trade || existing.Size != Size || existing.Price != Price;
                // When the same arguments are recalculated after a fill was added, IsNewFill is
                // false and Added is set, so nothing is added again and the timestamp is carried
                // over. Changing the price from 100 to 101 adds a new fill. With Add false and new
                // arguments, Added stays null and the cell shows "Pending".
                if (Add && Trade.IsRunning && (IsNewFill || !existing.Added.HasValue))
                { //- DateTime.HasValue below is to prevent re-execution by Recalc()
                    Trade.RtsdfTrade.AddFill(Size, Price);
                    Added = DateTime.Now;
                }
                else if (!IsNewFill)
                    Added = existing.Added;

                return RegisterUDF(this);
            }
            public override string ToString()
            {
                // The message shows the time of adding or "Pending", for example "Added at
                // 14:03:07 fill for T: 2 @ 101.5". When Trade is null it uses the cell address
                // instead.
                string Status = Added.HasValue ? "Added at " + Added.Value.ToString("HH:mm:ss") : "Pending";
                return string.Format("{0} fill for {1}: {2} @ {3}", Status, Trade == null ? ToA1(Ref) : Trade.Name, Size, Price);
            }
        }
        #endregion

        #region AverageEntryPriceStudy
        /// <summary>
        /// Average entry price for the entry or system formula in Ref. For an entry, Side, Symbol
        /// and Account are ignored. For a system they choose the total, long or short average,
        /// filtered by symbol and account.
        /// </summary>
        class AverageEntryPriceStudy : NumericStudy
        {
            public TradeSide Side { get; }
            public string Symbol { get; }
            public string Account { get; }

            public AverageEntryPriceStudy(ExcelReference Ref, string Side = "Total", string Symbol = null, string Account = null) :
                base(Ref)
            {
                // Null or empty means Total. Enum.Parse is case-sensitive here, so "long" throws,
                // while "Long" parses.
                this.Side = string.IsNullOrEmpty(Side) ? TradeSide.Total : (TradeSide)Enum.Parse(typeof(TradeSide), Side);
                this.Symbol = Symbol;
                this.Account = Account;

                // The result is discarded; the call only makes the constructor throw when Ref
                // holds neither an entry nor a system.
                GetEntryOrSystemFormulaUDF(Ref); //- error check
            }

            public override StudyT Create()
            {
                var Entry_or_System = GetEntryOrSystemFormulaUDF(Ref);
                if (  Entry_or_System is EntryData)
                    return rtsdf_simplified_interface_charp_proxy.AverageEntryPrice(((EntryData) Entry_or_System).RtsdfEntry);

                var System = ((TradeSystemData) Entry_or_System).RtsdfSystem;
                switch (Side)
                {
                    case TradeSide.Total:
                        return rtsdf_simplified_interface_charp_proxy.TotalAverageEntryPrice(System, Symbol, Account);
                    case TradeSide.Long:
                        return rtsdf_simplified_interface_charp_proxy.LongAverageEntryPrice(System, Symbol, Account);
                    case TradeSide.Short:
                        return rtsdf_simplified_interface_charp_proxy.ShortAverageEntryPrice(System, Symbol, Account);
                }
                // Any side other than Total, Long or Short falls back to the total average.
                return rtsdf_simplified_interface_charp_proxy.TotalAverageEntryPrice(System, Symbol, Account);
            }

            public override string ToString()
            {
                // Null Symbol or Account appears as an empty quoted string, for example
                // AverageEntryPrice(key,"Long","","").
                return "AverageEntryPrice(" + ToKey(Ref) + ",\"" + Side + "\",\"" + Symbol + "\",\"" + Account + "\")";
            }
        }
        #endregion

        private static int totalMissing = 0;
        private static ApiType marketDataSourceAPIType = ApiType.QUAREVIA_API, orderRouterAPIType = ApiType.QUAREVIA_API;
    }
}
