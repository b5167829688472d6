/*
 * Exposes trading-system studies and logs as spreadsheet formulas. Each study class keeps a cell
 * reference and its parameters. It resolves that cell to an entry, exit, trade or trading-system
 * data object, and in Create asks rtsdf_simplified_interface_charp_proxy for the matching series,
 * shifted by Offset where one is given. Each ToString builds formula-like text, and several
 * lookups below key on that text. LogUDF fills a one-column matrix from logger records and wakes
 * Excel through a LogSignalStudy. OrdersLog merges the order lines of one or more TradeOrdersLog
 * studies, newest first.
 */
using ExcelDna.Integration;
using rtsdf_simplified_interface;
using System;
using System.Collections.Generic;
using System.Linq;
using static rtsdf_excel_udf.UDF;

namespace rtsdf_excel_udf
{
    public static partial class UDF
    {
        //-------------------------------------------------------------------
        class ClosedNetProfitStudy : NumericStudy
        {
            public TradeSide Side { get; }
            public string Symbol { get; }
            public string Account { get; }

            /// <summary>
            /// Symbol and Account matter only when Ref resolves to a trading system; Create ignores
            /// them for entry and exit references.
            /// </summary>
            public ClosedNetProfitStudy(ExcelReference Ref, string Symbol = null, string Account = null) : base(Ref)
            {
                this.Symbol = Symbol;
                this.Account = Account;
                // Reports 0.0 as the default value; studies here that do not set DefaultValue keep
                // whatever the base class gives.
                DefaultValue = 0.0;
                // The lookup result is dropped here; Create runs the same lookup again and uses
                // its result.
                GetAnyFormulaUDF(Ref);
            }
			
            public override StudyT Create()
            {
                // Dispatches on the runtime type of the referenced data: entry, then exit, then
                // trading system. Any other BaseData kind fails the TradeSystemData cast with an
                // InvalidCastException.
                BaseData udf = GetAnyFormulaUDF(Ref);
                if (udf is EntryData) return rtsdf_simplified_interface_charp_proxy.ClosedNetProfit(((EntryData)udf).RtsdfEntry);
                if (udf is ExitData) return rtsdf_simplified_interface_charp_proxy.ClosedNetProfit(((ExitData)udf).RtsdfExit);
                return rtsdf_simplified_interface_charp_proxy.ClosedNetProfit(((TradeSystemData)udf).RtsdfSystem, Symbol, Account);
            }

            public override string ToString()
            {
                // A null Symbol or Account concatenates as empty text, so ToKey(Ref) with neither
                // gives ClosedNetProfit(<key>,"","").
                return "ClosedNetProfit(" + ToKey(Ref) + ",\"" + Symbol + "\",\"" + Account + "\")";
            }
        }

        class OpenEntryPriceStudy : NumericStudy
        {
            /// <summary>
            /// Passed unchanged to Offset() on the proxy series and printed in ToString, so cells
            /// that differ only in Offset produce different text.
            /// </summary>
            int Offset;

            public OpenEntryPriceStudy(ExcelReference Ref, int Offset) : base(Ref)
            {
                this.Offset = Offset;
                // Requires the referenced cell to resolve through GetEntryUDF, because Create
                // reads RtsdfEntry from the result.
                GetEntryUDF(Ref);
            }

            public override StudyT Create()
            {
                // Builds the open-entry-price series of the referenced entry and then applies
                // Offset to it.
                return rtsdf_simplified_interface_charp_proxy.OpenEntryPrice(GetEntryUDF(Ref).RtsdfEntry).Offset(Offset);
            }

            public override string ToString()
            {
                return string.Format("OpenEntryPrice({0}, {1})", ToKey(Ref), Offset);
            }
        }

        class OpenEntrySizeStudy : NumericStudy
        {
            int Offset;

            public OpenEntrySizeStudy(ExcelReference Ref, int Offset) : base(Ref)
            {
                this.Offset = Offset;
                // Sizes default to 0.0, while OpenEntryPriceStudy leaves DefaultValue as the base
                // class sets it.
                DefaultValue = 0.0;
                GetEntryUDF(Ref);
            }
			
            public override StudyT Create()
            {
                return rtsdf_simplified_interface_charp_proxy.OpenEntrySize(GetEntryUDF(Ref).RtsdfEntry).Offset(Offset);
            }

            public override string ToString()
            {
                return string.Format("OpenEntrySize({0}, {1})", ToKey(Ref), Offset);
            }
        }

        /// <summary>
        /// Derives from DateTimeStudy rather than NumericStudy because the series is a time.
        /// </summary>
        class OpenEntryTimeStudy : DateTimeStudy
        {
            int Offset;

            public OpenEntryTimeStudy(ExcelReference Ref, int Offset) : base(Ref)
            {
                this.Offset = Offset;
                GetEntryUDF(Ref);
            }
			
            public override StudyT Create()
            {
                return rtsdf_simplified_interface_charp_proxy.OpenEntryTime(GetEntryUDF(Ref).RtsdfEntry).Offset(Offset);
            }

            public override string ToString()
            {
                return string.Format("OpenEntryTime({0}, {1})", ToKey(Ref), Offset);
            }
        }

        class FillPriceStudy : NumericStudy
        {
            int Offset;

            public FillPriceStudy(ExcelReference Ref, int Offset) : base(Ref)
            {
                this.Offset = Offset;
                // Trade studies resolve through GetTradeUDF and read RtsdfTrade, unlike the
                // entry-only studies above.
                GetTradeUDF(Ref);
            }

            public override StudyT Create()
            {
                // Fill-price series of the resolved trade, shifted by Offset.
                return rtsdf_simplified_interface_charp_proxy.FillPrice(GetTradeUDF(Ref).RtsdfTrade).Offset(Offset);
            }

            public override string ToString()
            {
                return string.Format("FillPrice({0}, {1})", ToKey(Ref), Offset);
            }
        }

        class FillSizeStudy : NumericStudy
        {
            int Offset;

            public FillSizeStudy(ExcelReference Ref, int Offset) : base(Ref)
            {
                this.Offset = Offset;
                GetTradeUDF(Ref);
            }
			
            public override StudyT Create()
            {
                // Fill-size series of the resolved trade, shifted by Offset.
                return rtsdf_simplified_interface_charp_proxy.FillSize(GetTradeUDF(Ref).RtsdfTrade).Offset(Offset);
            }

            public override string ToString()
            {
                return string.Format("FillSize({0}, {1})", ToKey(Ref), Offset);
            }
        }

        class FillTimeStudy : DateTimeStudy
        {
            int Offset;

            public FillTimeStudy(ExcelReference Ref, int Offset) : base(Ref)
            {
                this.Offset = Offset;
                GetTradeUDF(Ref);
            }
			
            public override StudyT Create()
            {
                // Fill-time series of the resolved trade, shifted by Offset.
                return rtsdf_simplified_interface_charp_proxy.FillTime(GetTradeUDF(Ref).RtsdfTrade).Offset(Offset);
            }

            public override string ToString()
            {
                return string.Format("FillTime({0}, {1})", ToKey(Ref), Offset);
            }
        }

        class NumberOfOpenEntriesStudy : NumericStudy
        {
            public NumberOfOpenEntriesStudy(ExcelReference Ref) : base(Ref)
            {
                // A count defaults to 0.0.
                DefaultValue = 0.0;
                GetEntryUDF(Ref);
            }
			
            public override StudyT Create()
            {
                // Takes no Offset; the study is the entry's open-entry count series as the proxy
                // returns it.
                return rtsdf_simplified_interface_charp_proxy.NumberOfOpenEntries(GetEntryUDF(Ref).RtsdfEntry);
            }

            public override string ToString()
            {
                return "NumberOfOpenEntries(" + ToKey(Ref) + ")";
            }
        }

        class OpenPositionStudy : NumericStudy
        {
            public TradeSide Side { get; }
            public string Symbol { get; }
            public string Account { get; }

            public OpenPositionStudy(ExcelReference Ref, string Side = "Total", string Symbol = null, string Account = null) : base(Ref)
            {
                // Null or empty text selects Total. Any other text goes through Enum.Parse, which
                // is case-sensitive and throws ArgumentException for an unknown name, so "Long"
                // parses but "long" fails.
                this.Side = string.IsNullOrEmpty(Side) ? TradeSide.Total : (TradeSide)Enum.Parse(typeof(TradeSide), Side);
                this.Symbol = Symbol;
                this.Account = Account;
                DefaultValue = 0.0;
                // Accepts either an entry or a trading-system formula; Create branches on which
                // one is found.
                GetEntryOrSystemFormulaUDF(Ref);
            }
			
            public override StudyT Create()
            {
                BaseData udf = GetEntryOrSystemFormulaUDF(Ref);
                // For an entry reference, Side, Symbol and Account are ignored and the entry's own
                // open position is returned.
                if (udf is EntryData) return rtsdf_simplified_interface_charp_proxy.OpenPosition(((EntryData)udf).RtsdfEntry);

                TradingSystemT sys = ((TradeSystemData)udf).RtsdfSystem;
                // Short and Long pick their own series; every other Side value, Total included,
                // falls to the total open position.
                switch (Side)
                {
                    case TradeSide.Short: return rtsdf_simplified_interface_charp_proxy.ShortOpenPosition(sys, Symbol, Account);
                    case TradeSide.Long: return rtsdf_simplified_interface_charp_proxy.LongOpenPosition(sys, Symbol, Account);
                    default: return rtsdf_simplified_interface_charp_proxy.TotalOpenPosition(sys, Symbol, Account);
                }
            }

            public override string ToString()
            {
                // Prints Side by its enum name, for example OpenPosition(<key>,"Long","","") when
                // Symbol and Account are null.
                return string.Format("OpenPosition({0},\"{1}\",\"{2}\",\"{3}\")", ToKey(Ref), Side, Symbol, Account);
            }
        }

        class TradeProfitStudy : NumericStudy
        {
            int Offset;

            public TradeProfitStudy(ExcelReference Ref, int Offset) : base(Ref)
            {
                this.Offset = Offset;
                GetTradeUDF(Ref);
            }

            public override StudyT Create()
            {
                // Trade-profit series of the resolved trade, shifted by Offset.
                return rtsdf_simplified_interface_charp_proxy.TradeProfit(GetTradeUDF(Ref).RtsdfTrade).Offset(Offset);
            }

            public override string ToString()
            {
                return string.Format("TradeProfit({0}, {1})", ToKey(Ref), Offset);
            }
        }

        class TradeSizeStudy : NumericStudy
        {
            int Offset;

            public TradeSizeStudy(ExcelReference Ref, int Offset) : base(Ref)
            {
                this.Offset = Offset;
                GetTradeUDF(Ref);
            }

            public override StudyT Create()
            {
                // Trade-size series of the resolved trade, shifted by Offset.
                return rtsdf_simplified_interface_charp_proxy.TradeSize(GetTradeUDF(Ref).RtsdfTrade).Offset(Offset);
            }

            public override string ToString()
            {
                return string.Format("TradeSize({0}, {1})", ToKey(Ref), Offset);
            }
        }

        class TradeTimeStudy : DateTimeStudy
        {
            int Offset;

            public TradeTimeStudy(ExcelReference Ref, int Offset) : base(Ref)
            {
                this.Offset = Offset;
                GetTradeUDF(Ref);
            }

            public override StudyT Create()
            {
                // Trade-time series of the resolved trade, shifted by Offset.
                return rtsdf_simplified_interface_charp_proxy.TradeTime(GetTradeUDF(Ref).RtsdfTrade).Offset(Offset);
            }

            public override string ToString()
            {
                return string.Format("TradeTime({0}, {1})", ToKey(Ref), Offset);
            }
        }

        //-------------------------------------------------------------------
        class LogSubscription : LogSubscriptionT
        {
            /// <summary>
            /// Keyed by LogUDF.ToString(), so a second formula with identical text replaces the
            /// first entry instead of adding another.
            /// </summary>
            Dictionary<string, LogUDF> subscriptions = new Dictionary<string, LogUDF>();

            public LogSubscription(LoggerT logger) : base(logger) { }

            public void Subscribe(LogUDF formula) { lock (subscriptions) { subscriptions[formula.ToString()] = formula; } }

            /// <summary>
            /// Returns true once the last subscriber has been removed, so the caller can tell that
            /// the subscription is now empty.
            /// </summary>
            public bool Unsubscribe(LogUDF formula) { lock (subscriptions) { subscriptions.Remove(formula.ToString()); return subscriptions.Count == 0; } }

            public override void OnRecord(long timestamp, LogRecordType type, string message)
            {
                // Fans each record out to every subscribed LogUDF while holding the lock, so
                // Subscribe and Unsubscribe on other threads wait until the whole fan-out ends.
                lock (subscriptions) foreach (var i in subscriptions) i.Value.OnRecord(timestamp, type, message);
            }
        }

        /// <summary>
        /// Holds a study built elsewhere and hands back that same object from Create. Its text is
        /// the key given at construction, which LogUDF sets to its own ToString().
        /// </summary>
        class LogSignalStudy : NumericStudy
        {
            /// <summary>
            /// Returned verbatim by ToString.
            /// </summary>
            string key;
            public StudyT Signal;

            public LogSignalStudy(ExcelReference Ref, string key, StudyT signal) : base(Ref)
            {
                this.key = key;
                Signal = signal;
            }
            public override StudyT Create() { return Signal; }
            public override string ToString() { return key; }
        }

        class LogUDF : BaseData
        {
            /// <summary>
            /// Row count of the caller's range: row 0 holds the log file name and rows 1 to
            /// capacity-1 hold records.
            /// </summary>
            int capacity;
            int size;  // size of valid log records (without 1st - path, and w/o capacity-1 potentially free records) filled from  1
            /// <summary>
            /// Records whose type orders below this are dropped in OnRecord.
            /// </summary>
            LogRecordType min_type;
            /// <summary>
            /// Only messages containing this text are kept.
            /// </summary>
            string substring;
            /// <summary>
            /// True puts the newest record in row 1; false appends downward and scrolls up when
            /// full.
            /// </summary>
            bool reverse;
            /// <summary>
            /// Shared between the logger thread in OnRecord and Excel reads in Value, so both lock
            /// on it.
            /// </summary>
            Object[,] matrix;
            /// <summary>
            /// Created in Register; OnRecord pushes a new value into its Signal so that Excel
            /// recalculates the formula.
            /// </summary>
            LogSignalStudy rtd_signal;

            public LogUDF(string MinType, string Substring, bool Reverse)
            {
                // Matching is case-insensitive; for example "WARNING" becomes "warning" and
                // selects Warn.
                MinType = MinType.ToLower();
                switch (MinType)
                {
                    case ("d"): case ("dbg"): case ("debug"): min_type = LogRecordType.Debug; break;
                    case ("i"): case ("inf"): case ("info"): case ("information"): min_type = LogRecordType.Info; break;
                    case ("w"): case ("wrn"): case ("warn"): case ("warning"): min_type = LogRecordType.Warn; break;
                    case ("e"): case ("err"): case ("error"): min_type = LogRecordType.Error; break;
                    case ("c"): case ("crt"): case ("critical"): min_type = LogRecordType.Critical; break;
                    default:
                        // Empty text falls back to Info. Any other unmatched text, for example
                        // "verbose", throws an ApplicationException.
                        if (string.IsNullOrEmpty(MinType)) { min_type = LogRecordType.Info; break; }
                        throw new ApplicationException("Unknown log record type: \"" + MinType + "\".");
                }

                substring = Substring;
                reverse = Reverse;
            }

            public LogUDF Register()
            {
                // Takes the range of the calling cell or cells as this log's output range.
                Ref = Caller();

                // Scans every registered range that overlaps the caller. An identical range with
                // identical text is reused. An identical range with different text has its old log
                // unsubscribed, and registration goes on. A single calling cell inside an existing
                // log range returns that log. Any other overlap throws.
                foreach (var i in Table)
                {
                    ExcelReference intersect = Intersect(Ref, i.Key);
                    if (intersect != null)
                    {
                        if ((i.Value is LogUDF) && i.Key.Equals(Ref))
                        {
                            // Reusing the registered instance keeps its accumulated records
                            // instead of starting an empty matrix.
                            if (i.Value.ToString() == ToString()) return (LogUDF)i.Value;
                            ((LogUDF)i.Value).Unregister();
                        }
                        else if ((i.Value is LogUDF) && Ref.RowFirst == Ref.RowLast && Ref.ColumnFirst == Ref.ColumnLast) return (LogUDF)i.Value;
                        else throw new ApplicationException(string.Format("Output range intersects existing formula range: {0} from formula {1}.",
                            ToA1(intersect),
                            i.Value));
                    }
                }

                // The signal uses this log's text as its key, so it matches the text
                // LogSubscription files this log under.
                rtd_signal = new LogSignalStudy(Ref, ToString(), ExcelStudy(Ref));

                // Inclusive row span; for example, rows with RowFirst 0 and RowLast 9 give
                // capacity 10, which is one header row plus nine record rows.
                capacity = Ref.RowLast - Ref.RowFirst + 1;
                // Needs at least one record row besides the header row 0.
                if (capacity < 2) throw new ApplicationException("Please select range with at least 2 rows!");

                size = 0;
                matrix = new Object[capacity, 1];
                matrix[0, 0] = TSysCxt.Logger.LoggerFullLogFileName;  // gives initial value for copyied (pasted) formula from other sheet
                // Record rows start as empty text until records arrive.
                for (int i = 1; i < capacity; i++) matrix[i, 0] = "";

                // Subscribes only after matrix and rtd_signal exist, since OnRecord uses both as
                // soon as records flow.
                SubscribeLogger(TSysCxt.Logger, this);

                // Registration comes last, after every field is ready, so the Table scan in later
                // Register calls sees a complete log.
                RegisterUDF(this);
                return this;
            }

            /// <summary>
            /// Only detaches from the logger; Register's later RegisterUDF call is what puts the
            /// new log in Table.
            /// </summary>
            void Unregister()
            {
                UnsubscribeLogger(TSysCxt.Logger, this);
            }

            /// <summary>
            /// Runs on the logger's thread. It filters the record, formats it into one row under
            /// the matrix lock, and then sets the signal to the current UTC tick count, a value
            /// that changes on every call so that the RTD side sees an update.
            /// </summary>
            public void OnRecord(long timestamp, LogRecordType type, string message)
            {
                // Keeps records at or above min_type in LogRecordType's numeric order.
                if (type < min_type) return;
                // An empty substring matches every message.
                if (!message.Contains(substring)) return;

                // The proxy converts the rtsdf timestamp to an OLE Automation date, which
                // FromOADate turns into a DateTime.
                DateTime dt = DateTime.FromOADate(rtsdf_simplified_interface_charp_proxy.Rtsdf2OleTime(timestamp)); // forcing local time
                lock (matrix)
                {
                    matrix[0, 0] = cxt?.Logger?.LoggerFullLogFileName;  // if file name is changed / rolling - need to pass to the sheet for formula explorer
                    // The row that receives the new record: row 1 in reverse mode, otherwise the
                    // row just appended.
                    int row_index = 0;
                    if (reverse)
                    {
                        // In reverse mode, with capacity 4 (three record rows) and size already 3,
                        // size stays 3. The loop moves row 2 to row 3 and row 1 to row 2, dropping
                        // the oldest record, and the new record lands in row 1.
                        row_index = 1;
                        // scroll down
                        if (size < capacity - 1) size++;
                        // Walks from the bottom up so that each row is copied before it is
                        // overwritten.
                        for (int i = size; i > 1; i--) matrix[i, 0] = matrix[i - 1, 0];
                    }
                    else
                    {
                        // is full, need to scroll up
                        if (size == capacity - 1) for (int i = 1; i < size; i++) matrix[i, 0] = matrix[i + 1, 0];
                        // regardless
                        if (size < capacity - 1) size++;
                        // In append mode, with capacity 4 and size 3, rows 2 and 3 first shift to
                        // rows 1 and 2, size stays 3, and the new record is written to row 3. With
                        // size 0 it becomes 1 and the record goes to row 1.
                        row_index = size;
                    }
                    // Each row reads as the time with milliseconds, then the upper-cased type
                    // name, then the message.
                    matrix[row_index, 0] = string.Format("{0:HH:mm:ss.fff} {1} {2}", dt, type.ToString().ToUpper(), message);
                }

                // notifies
                rtd_signal.Signal.Value(System.DateTime.UtcNow.Ticks);
            }

            public Object Value()
            {
                // Ties this formula call to the log's signal, so Excel recalculates when OnRecord
                // changes the signal.
                RtdServer.ApiUDF(rtd_signal);
                lock (matrix) return matrix.Clone();   // matrix must be cloned
            }

            public override string ToString()
            {
                // This text is the key for the Register reuse check and for the LogSubscription
                // dictionary, so every field that defines the log must appear in it.
                return "Log(" + ToKey(Ref) + "," + min_type + "," + substring + "," + reverse + ")";
            }
        }

        //-------------------------------------------------------------------
        class NumberOfOrdersStudy : NumericStudy
        {
            readonly OrderFilters.Type FilterType;

            public NumberOfOrdersStudy(OrderFilters.Type FilterType, ExcelReference Ref)
                : base(Ref)
            {
                this.FilterType = FilterType;
                // The order studies and TradeOrdersLog all set AllowAnyLag; the trade and entry
                // studies above leave the base setting.
                ChangeValueSupport = ChangeValueSupportType.AllowAnyLag;
                DefaultValue = 0.0;
                GetTradeUDF(Ref);
            }

            public override StudyT Create()
            {
                TradeT rtsdf_trade = GetTradeUDF(Ref).RtsdfTrade;
                // Only All and Working are handled. Any other filter passes construction and
                // throws only when Create runs.
                switch (FilterType)
                {
                    case OrderFilters.Type.All:
                        return rtsdf_simplified_interface_charp_proxy.NumberOfOrders(rtsdf_trade);
                    case OrderFilters.Type.Working:
                        return rtsdf_simplified_interface_charp_proxy.NumberOfWorking(rtsdf_trade);
                    default:
                        throw new ApplicationException(string.Format("NumberOfOrdersStudy() unknown order filter: {0}.", FilterType));
                }
            }

            public override string ToString()
            {
                // The filter name comes before the reference key, unlike the Offset studies above.
                return string.Format("NumberOfOrders({0}, {1})", FilterType, ToKey(Ref));
            }
        }

        class OrderStopPriceStudy : NumericStudy
        {
            readonly int Offset;
            readonly OrderFilters.Type FilterType;

            public OrderStopPriceStudy(OrderFilters.Type FilterType, ExcelReference Ref, int Offset)
                : base(Ref)
            {
                this.FilterType = FilterType;
                this.Offset = Offset;
                ChangeValueSupport = ChangeValueSupportType.AllowAnyLag;
                GetTradeUDF(Ref);
            }

            public override StudyT Create()
            {
                TradeT rtsdf_trade = GetTradeUDF(Ref).RtsdfTrade;
                switch (FilterType)
                {
                    // All reads stop prices across all orders, while Working reads only working
                    // orders; both are shifted by Offset.
                    case OrderFilters.Type.All:
                        return rtsdf_simplified_interface_charp_proxy.OrderStopPrice(rtsdf_trade).Offset(Offset);
                    case OrderFilters.Type.Working:
                        return rtsdf_simplified_interface_charp_proxy.WorkingStopPrice(rtsdf_trade).Offset(Offset);
                    default:
                        throw new ApplicationException(string.Format("OrderStopPriceStudy() unknown order filter: {0}.", FilterType));
                }
            }

            public override string ToString()
            {
                return string.Format("OrderStopPrice({0}, {1}, {2})", FilterType, ToKey(Ref), Offset);
            }
        }

        class OrderLimitPriceStudy : NumericStudy
        {
            readonly int Offset;
            readonly OrderFilters.Type FilterType;

            public OrderLimitPriceStudy(OrderFilters.Type FilterType, ExcelReference Ref, int Offset)
                : base(Ref)
            {
                this.FilterType = FilterType;
                this.Offset = Offset;
                ChangeValueSupport = ChangeValueSupportType.AllowAnyLag;
                GetTradeUDF(Ref);
            }

            public override StudyT Create()
            {
                TradeT rtsdf_trade = GetTradeUDF(Ref).RtsdfTrade;
                switch (FilterType)
                {
                    // Same All and Working split as the stop-price study, here for limit prices.
                    case OrderFilters.Type.All:
                        return rtsdf_simplified_interface_charp_proxy.OrderLimitPrice(rtsdf_trade).Offset(Offset);
                    case OrderFilters.Type.Working:
                        return rtsdf_simplified_interface_charp_proxy.WorkingLimitPrice(rtsdf_trade).Offset(Offset);
                    default:
                        throw new ApplicationException(string.Format("OrderLimitPriceStudy() unknown order filter: {0}.", FilterType));
                }
            }

            public override string ToString()
            {
                return string.Format("OrderLimitPrice({0}, {1}, {2})", FilterType, ToKey(Ref), Offset);
            }
        }

        class OrderSizeStudy : NumericStudy
        {
            readonly int Offset;
            readonly OrderFilters.Type FilterType;

            public OrderSizeStudy(OrderFilters.Type FilterType, ExcelReference Ref, int Offset)
                : base(Ref)
            {
                this.FilterType = FilterType;
                this.Offset = Offset;
                ChangeValueSupport = ChangeValueSupportType.AllowAnyLag;
                // A size defaults to 0.0, while the price and time order studies keep the base
                // default.
                DefaultValue = 0.0;
                GetTradeUDF(Ref);
            }

            public override StudyT Create()
            {
                TradeT rtsdf_trade = GetTradeUDF(Ref).RtsdfTrade;
                switch (FilterType)
                {
                    // Same All and Working split, here for order sizes.
                    case OrderFilters.Type.All:
                        return rtsdf_simplified_interface_charp_proxy.OrderSize(rtsdf_trade).Offset(Offset);
                    case OrderFilters.Type.Working:
                        return rtsdf_simplified_interface_charp_proxy.WorkingSize(rtsdf_trade).Offset(Offset);
                    default:
                        throw new ApplicationException(string.Format("OrderSizeStudy() unknown order filter: {0}.", FilterType));
                }
            }

            public override string ToString()
            {
                return string.Format("OrderSize({0}, {1}, {2})", FilterType, ToKey(Ref), Offset);
            }
        }

        class OrderPlaceTimeStudy : DateTimeStudy
        {
            readonly int Offset;
            readonly OrderFilters.Type FilterType;

            public OrderPlaceTimeStudy(OrderFilters.Type FilterType, ExcelReference Ref, int Offset)
                : base(Ref)
            {
                this.FilterType = FilterType;
                this.Offset = Offset;
                ChangeValueSupport = ChangeValueSupportType.AllowAnyLag;
                GetTradeUDF(Ref);
            }

            public override StudyT Create()
            {
                TradeT rtsdf_trade = GetTradeUDF(Ref).RtsdfTrade;
                switch (FilterType)
                {
                    // Same All and Working split, here for placement times; the result is a
                    // DateTimeStudy.
                    case OrderFilters.Type.All:
                        return rtsdf_simplified_interface_charp_proxy.OrderPlaceTime(rtsdf_trade).Offset(Offset);
                    case OrderFilters.Type.Working:
                        return rtsdf_simplified_interface_charp_proxy.WorkingPlaceTime(rtsdf_trade).Offset(Offset);
                    default:
                        throw new ApplicationException(string.Format("OrderPlaceTimeStudy() unknown order filter: {0}.", FilterType));
                }
            }

            public override string ToString()
            {
                return string.Format("OrderPlaceTime({0}, {1}, {2})", FilterType, ToKey(Ref), Offset);
            }
        }

        class OrdersLog : BaseData
        {
            /// <summary>
            /// Data of the referenced formula, resolved once in the constructor; its Ref also
            /// appears in ToString.
            /// </summary>
            BaseData Formula;
            readonly string Name;
            /// <summary>
            /// Row count of the caller's range, used in Value as the minimum height of the result.
            /// </summary>
            int Capacity;
            readonly Func<OrderT, bool> OrderFilter;
            /// <summary>
            /// One shared TradeOrdersLog per trade, kept without duplicates by RegisterTrade.
            /// </summary>
            List<TradeOrdersLog> Trades = new List<TradeOrdersLog>();

            public OrdersLog(ExcelReference Formula, Func<OrderT, bool> OrderFilter, string Name)
            {
                this.OrderFilter = OrderFilter;
                this.Name = Name;
                // The referenced cell is resolved immediately, so Register can branch on the kind
                // of data it holds.
                this.Formula = GetAnyFormulaUDF(Formula);
            }

            public OrdersLog Register()
            {
                // Reuse rules differ from LogUDF. An identical range with different text is
                // skipped rather than unregistered, and a single calling cell returns the log
                // registered at the first range that overlaps it.
                Ref = Caller();

                foreach (var i in Table)
                {
                    if (Intersect(Ref, i.Key) != null)
                    {
                        if (i.Key.Equals(Ref))
                        {
                            if (i.Value.ToString() != ToString()) continue;
                            return (OrdersLog)i.Value;
                        }
                        if (Ref.RowFirst == Ref.RowLast && Ref.ColumnFirst == Ref.ColumnLast)
                            return (OrdersLog)i.Value;
                    }
                }

                // Inclusive row span of the output range; Value pads the result to at least this
                // many rows.
                Capacity = Ref.RowLast - Ref.RowFirst + 1;

                // For a trading system, trades are added later as the system reports them through
                // RegisterRtsdfSystem. Any other formula is added directly, and RegisterTrade
                // ignores kinds other than entry and exit.
                if (Formula is TradeSystemData) ((TradeSystemData)Formula).AddOrderView(this);
                else RegisterTrade(Formula);

                RegisterUDF(this);
                return this;
            }

            public override bool RegisterRtsdfSystem(TradeSystemData System)
            {
                // Stops when the base class refuses the system; otherwise, for a system formula,
                // feeds each of its trades to RegisterTrade.
                if (!base.RegisterRtsdfSystem(System)) return false;
                if (Formula is TradeSystemData) System.ForEachTrade(RegisterTrade);
                return true;
            }

            void RegisterTrade(BaseData udf)
            {
                if (udf is EntryData || udf is ExitData)
                {
                    // Logs of one trade with one filter share the study that the RTD server keeps
                    // under their text, e.g. an entry's log and its system's log; each is taken once.
                    var log = (TradeOrdersLog)RtdServer.Subscriptions[new TradeOrdersLog((TradeData)udf, OrderFilter, Name).ToString()].Study;
                    if (!Trades.Contains(log)) Trades.Add(log);
                }
            }

            /// <summary>
            /// Snapshots every trade's order items, sorts them by timestamp newest first, and
            /// flattens each item's Log lines into one column. OrderByDescending is stable, so
            /// items with equal timestamps keep the order of Trades.
            /// </summary>
            public Object Value(string header)
            {
                List<TradeOrdersLog.Item> matrix = new List<TradeOrdersLog.Item>();
                foreach (TradeOrdersLog log in Trades)
                {
                    // Passes each trade log to RtdServer.TSysUDF before its snapshot is taken.
                    RtdServer.TSysUDF(log);
                    matrix.AddRange(log.Snapshot());
                }

                string[] messages = matrix.OrderByDescending(x => x.Timestamp).SelectMany(x => x.Log).ToArray();
                // Row 0 is always the header; with no messages, one more row carries the
                // placeholder.
                int extra_row = messages.Length == 0 ? 2 : 1;
                // For example, Capacity 5 with three lines gives five rows: a header, three lines
                // and one placeholder. Seven lines give eight rows, more than the range holds.
                Object[,] result = new Object[Math.Max(Capacity, messages.Length + extra_row), 1];

                // The count is the number of order items, not the number of text lines they expand
                // to.
                result[0, 0] = string.Format("{0} {1}:", matrix.Count, header);

                if (messages.Length == 0) result[1, 0] = AddinSettings.NAPlaceholder;
                else for (int i = 1; i <= messages.Length; i++) result[i, 0] = messages[i - 1];

                // Pads the rows between the last message and Capacity with the placeholder; with
                // no messages this also covers row 1 again.
                for (int i = messages.Length + 1; i < Capacity; i++) result[i, 0] = AddinSettings.NAPlaceholder;

                return result;
            }

            public override string ToString()
            {
                // Combines Name with both this log's range and the source formula's range.
                return Name + "(" + ToKey(Ref) + ", " + ToKey(Formula.Ref) + ")";
            }
        }

        partial class TradeOrdersLog : Study
        {
            /// <summary>
            /// Part of the text built for this study, which OrdersLog uses to find the shared
            /// instance in RtdServer.Subscriptions.
            /// </summary>
            readonly string Name;
            /// <summary>
            /// Prefers the rtsdf trade's Type, then the data object's Name, and finally
            /// "UnknownTrade" when Trade itself is null.
            /// </summary>
            public string TradeName
            {
                get
                {
                    if (RtsdfTrade == null)
                    {
                        if (Trade == null) return "UnknownTrade";
                        return Trade.Name;
                    }
                    return RtsdfTrade.Type;
                }
            }

            TradeData Trade;
            /// <summary>
            /// Null whenever Trade is neither entry nor exit data, which Create turns into an
            /// exception.
            /// </summary>
            TradeT RtsdfTrade
            {
                get
                {
                    if (Trade is EntryData) return ((EntryData)Trade).RtsdfEntry;
                    if (Trade is ExitData) return ((ExitData)Trade).RtsdfExit;
                    return null;
                }
            }

            readonly Func<OrderT, bool> OrderFilter;
            /// <summary>
            /// Replaced as a whole in Create and read only through Snapshot.
            /// </summary>
            List<Item> Matrix;

            public TradeOrdersLog(TradeData Trade, Func<OrderT, bool> OrderFilter, string Name) : base(Trade.Ref)
            {
                // Only entry and exit data are accepted; other trade data kinds are rejected here
                // before any field is set.
                if (!(Trade is EntryData) && !(Trade is ExitData)) throw new ApplicationException("Invalid \"Trade\" parameter for TradeOrdersLog() formula.");

                this.Name = Name;
                this.Trade = Trade;
                this.OrderFilter = OrderFilter;
                Matrix = new List<Item>();
                ChangeValueSupport = ChangeValueSupportType.AllowAnyLag;

                // Handed to the RTD server only after every field is initialised.
                RtdServer.TSysUDF(this);
            }

            public override StudyT Create()
            {
                // Re-resolves the cell each time, so an edited formula is picked up. A cell that
                // no longer holds trade data makes Trade null, and the check below then throws.
                Trade = FindUDF(Trade.Ref) as TradeData;

                TradeT rtsdf_trade = RtsdfTrade;
                if (rtsdf_trade == null) throw new ApplicationException("Invalid \"Trade\" parameter for TradeOrdersLog().");

                // The whole list is rebuilt aside and swapped in under the lock, so Snapshot never
                // sees a half-filled list.
                lock (Matrix)
                {
                    // List<T>(n) starts with Capacity exactly n, so the loop below visits order
                    // indices 1 through NumberOfOrders.
                    var matrix = new List<Item>((int)(rtsdf_trade.NumberOfOrders()));
                    for (int index = 1; index <= matrix.Capacity; index++)
                    {
                        OrderT order = rtsdf_trade.TradeOrder(index);
                        // Orders rejected by the filter are skipped, but kept items still carry
                        // their original index; with three orders and the second filtered out, the
                        // items hold indices 1 and 3.
                        if (OrderFilter(order)) matrix.Add(new Item(index, order, rtsdf_trade.Type));
                    }
                    Matrix = matrix;
                }

                // The study's own value is the trade's order-time series; the order list itself is
                // read through Snapshot.
                return rtsdf_simplified_interface_charp_proxy.OrderTime(rtsdf_trade);
            }

            public List<Item> Snapshot()
            {
                // Clones every item so callers can keep the copies while a later Create swaps in a
                // new list.
                lock (Matrix) return Matrix.Select(x => (Item)x.Clone()).ToList();
            }
        }
    }
}
