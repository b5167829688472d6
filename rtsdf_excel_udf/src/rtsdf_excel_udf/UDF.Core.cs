/*
 * Backs the trading-system worksheet formulas inside the partial static UDF class: TradeSystemData
 * owns a native TradingSystemT and records the cell references of the trade, order-view and
 * feature formulas attached to it, BaseData supplies the shared attach-to-system logic, and Study
 * subclasses build native studies and turn their lagged values into cell values. Starting a system
 * is driven by the IsStarted setter, whose Start queues a macro that builds the native system,
 * calls RegisterRtsdfSystem on every recorded formula, creates native subscriptions for matching
 * RTD subscriptions and then calls Startup. Stopping runs the other way: the status study notices
 * the Stopped status and queues Cleanup. AddinSettings holds the process-wide NA placeholder that
 * every study conversion returns for missing values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExcelDna.Integration;
using System.IO;
using Microsoft.Office.Interop.Excel;
using System.Net.Http;
using System.Text;
using rtsdf_simplified_interface;
using ExcelDna.Integration.CustomUI;
using Newtonsoft.Json;

// UDF = "User-Defined Function"
namespace rtsdf_excel_udf
{
    // Core
    public static partial class UDF
    {
        partial class TradeOrdersLog : Study
        {
            /// <summary>
            /// One row of the order log, keyed by the order Id from OrderKey; the copy constructor
            /// shares the same Log array instead of duplicating it.
            /// </summary>
            public class Item : OrderKey
            {
                public string[] Log;

                public Item (int Id, OrderT Order, string Trade)
                {
                    Update(Id, Order, Trade);
                }

                public void Update (int Id, OrderT Order, string Trade)
                {
                    this.Id = Id;
                    // The native last-change time is converted to an OLE automation date first,
                    // then to DateTime.
                    Timestamp = DateTime.FromOADate(rtsdf_simplified_interface_charp_proxy.Rtsdf2OleTime(Order.LastChangeTime()));
                    // Update replaces the whole Log rather than appending, so an existing row
                    // always reflects the latest state of the order.
                    Log = OrderLoggers.All(Trade, Order);
                }

                public Item (Item Source)
                {
                    Id = Source.Id;
                    Timestamp = Source.Timestamp;
                    Log = Source.Log;
                }

                public override object Clone () => new Item(this);
            }

            /// <summary>
            /// Picks the order by counting back from the newest one: with 5 orders, Lag 0 gives Id
            /// 5, Lag 2 gives Id 3, and Lag 5 gives Id 0, which returns NA, as does a missing
            /// trade. The order's row in Matrix is inserted, refreshed or removed as a side effect,
            /// and the cell receives the study time at that lag.
            /// </summary>
            public override object Convert (StudyT RtsdfStudy, int Lag = 0)
            {
                var rtsdf_trade = RtsdfTrade;
                if (rtsdf_trade == null)
                    return ExcelError.ExcelErrorNA;
                // The subtraction happens before the cast to int, so a lag larger than the order
                // count gives a zero or negative Id, which the next check rejects.
                int Id = (int)(rtsdf_trade.NumberOfOrders() - Lag);
                if (Id <= 0)
                    return ExcelError.ExcelErrorNA;
                var order = rtsdf_trade.TradeOrder(Id);

                // The lookup and the Add or RemoveAll must happen as one step, so two calls for
                // the same Id cannot both add a row.
                lock (Matrix)
                {
                    // Orders that pass the filter are upserted by Id; an order that stops passing
                    // is removed, so the log holds only matching orders.
                    if (OrderFilter(order))
                    {
                        var item = Matrix.FirstOrDefault(x => x.Id == Id);
                        if (item == null)
                            Matrix.Add(new Item(Id, order, rtsdf_trade.Type));
                        else
                            item.Update(Id, order, rtsdf_trade.Type);
                    }
                    else
                        Matrix.RemoveAll(x => x.Id == Id);

                    // The returned time changes whenever the study advances, which is what makes
                    // the cell recalculate.
                    return RtsdfStudy.TimeByLag(Lag);
                }
                
            }

            /// <summary>
            /// Shows the study name, the caller key and the trade name, for example Name(key,
            /// TradeName).
            /// </summary>
            public override string ToString () => Name + "(" + ToKey(Ref) + ", " + TradeName + ")";
        }


        /// <summary>
        /// Shared settings for the whole add-in, read by the study conversions in this class.
        /// </summary>
        public static class AddinSettings
        {
            public static readonly object DefaultNAPlaceholder = ExcelError.ExcelErrorNA;
            static object na_placeholder = DefaultNAPlaceholder;
            public static object NAPlaceholder {
                get { return na_placeholder; }
                set
                {
                    // Object.Equals compares boxed values, so setting the same placeholder again
                    // does nothing. On a real change the old value is passed along, letting the
                    // RTD server recognise cells that still hold it.
                    if (!object.Equals(value, na_placeholder))
                    {
                        object was = na_placeholder;
                        na_placeholder = value;
                        RtdServer.OnNAPlaceholderChange(was);
                    }
                }
            }

            /// <summary>
            /// The timeout is a plain public field, so it can be changed without any notification.
            /// </summary>
            public static readonly int DefaultApiTimeoutSec = 10;
            public static int ApiTimeoutSec = DefaultApiTimeoutSec;
        }

        /// <summary>
        /// Backs a rule that blocks new long and/or short entries. Each side keeps its converted
        /// value and a study built from the argument's reference, which is null when the argument
        /// is not a reference, and that value.
        /// </summary>
        public class DisableNewEntriesData : BaseData
        {
            StudyT Longs;
            StudyT Shorts;
            double LongsValue;
            double ShortsValue;
            string Name;

            public string FormulaName {get; private set;}

            /// <summary>
            /// SystemUDF is dereferenced right away, so it must be non-null; the caller cell
            /// becomes Ref.
            /// </summary>
            public DisableNewEntriesData (TradeSystemData SystemUDF, object DisableLongs, object DisableShorts, string RuleName)
            {
                FormulaName = SystemUDF.Settings.Name;

                Ref = Caller();
                Name = RuleName;

                var longs_ref = DisableLongs as ExcelReference;
                LongsValue = ConvertWhen(DisableLongs, "DisableLongs");
                Longs = ExcelStudy(longs_ref, LongsValue);

                var shorts_ref = DisableShorts as ExcelReference;
                ShortsValue = ConvertWhen(DisableShorts, "DisableShorts");
                Shorts = ExcelStudy(shorts_ref, ShortsValue);

                // With no rule name given, one is built from the caller cell plus whichever
                // arguments were references, e.g. DisableNewEntries(caller, Longs=ref) when only
                // the longs argument is a reference.
                if (String.IsNullOrEmpty(Name))
                {
                    Name = "DisableNewEntries(" + ToA1Ex(Ref);
                    if (longs_ref != null)
                        Name += ", Longs=" + ToA1(longs_ref);
                    if (shorts_ref != null)
                        Name += ", Shorts=" + ToA1(shorts_ref);
                    Name += ")";
                }

                // Registration comes last, so the object is recorded only once every field is set
                // and both conversions have succeeded.
                RegisterUDF(this);
            }

            /// <summary>
            /// Re-evaluation pushes new values into the existing studies through SValue rather than
            /// replacing them, so a native system already holding these studies keeps the same
            /// objects.
            /// </summary>
            public void Update (object DisableLongs, object DisableShorts)
            {
                LongsValue = ConvertWhen(DisableLongs, "DisableLongs");
                Longs.SValue = LongsValue;

                ShortsValue = ConvertWhen(DisableShorts, "DisableShorts");
                Shorts.SValue = ShortsValue;
            }

            /// <summary>
            /// The studies are bound to the native system with TSys before DisableNewEntries
            /// receives them; a refusal from the base check skips both.
            /// </summary>
            public override bool RegisterRtsdfSystem (TradeSystemData System)
            {
                if (!base.RegisterRtsdfSystem(System))
                    return false;

                Longs.TSys(System.RtsdfSystem);
                Shorts.TSys(System.RtsdfSystem);

                System.RtsdfSystem.DisableNewEntries(Longs, Shorts, Name);

                return true;
            }

            public override string ToString ()
            {
                return String.Format("DisableNew(Longs={0}, Shorts={1}, {2})", LongsValue, ShortsValue, FormulaName);
            }
        }

        /// <summary>
        /// Backs a max-position limit on an entry or a whole system. The constructor accepts only a
        /// reference to an entry or system formula that is already attached to a system, and it
        /// throws otherwise, including when FormulaRef is null.
        /// </summary>
        public class MaxPosData : BaseData
        {
            ExcelReference FormulaRef;
            int MaxPos;

            public string FormulaName {get; private set;}

            public MaxPosData (ExcelReference FormulaRef, int MaxPos)
            {
                Ref = Caller();
                this.MaxPos = MaxPos;
                this.FormulaRef = FormulaRef;
                BaseData u = null;
                if (FormulaRef != null)
                    u = FindUDF(FormulaRef, "Invalid \"Formula\" value.");
                if (u is TradeSystemData && u.SystemUDF != null)
                    FormulaName = ((TradeSystemData)u).Settings.Name;
                else if (u is EntryData && u.SystemUDF != null)
                    FormulaName = ((EntryData)u).Name;
                if (String.IsNullOrEmpty(FormulaName))
                    throw new ApplicationException("\"Formula\" parameter should be an Excel reference to cell with either Buy() or Sell() or TradeSystem() formula.");
            }

            /// <summary>
            /// Keyed by the caller cell: the first evaluation attaches itself as a feature of the
            /// target's system and registers; later evaluations copy their values into the
            /// registered object and return it, so only one object per cell stays in the feature
            /// set.
            /// </summary>
            public MaxPosData Register ()
            {
                var other = FindUDF(Ref) as MaxPosData;
                if (other == null)
                {
                    // The constructor has already shown that this formula is attached to a system,
                    // which is why SystemUDF is used without a check.
                    FindUDF(FormulaRef, "Invalid \"Formula\" value.").SystemUDF.AddFeature(this);
                    RegisterUDF(this);
                    return this;
                }
                other.Update(this);
                return other;
            }

            /// <summary>
            /// Called with no argument, it reapplies the current limit. The null-conditional calls
            /// make it a no-op until the native entry or system exists, so the value takes effect
            /// at startup through RegisterRtsdfSystem.
            /// </summary>
            public void Update (MaxPosData new_data = null)
            {
                if (new_data != null)
                {
                    FormulaRef = new_data.FormulaRef;
                    MaxPos = new_data.MaxPos;
                }
                var u = FindUDF(FormulaRef);
                if (u is EntryData)
                    ((EntryData)u).RtsdfEntry?.MaxPosition(MaxPos);
                else if (u is TradeSystemData)
                    ((TradeSystemData)u).RtsdfSystem?.MaxPosition(MaxPos);
            }

            /// <summary>
            /// Runs while the system starts, after the native objects exist, so the limit is
            /// applied before Startup.
            /// </summary>
            public override bool RegisterRtsdfSystem (TradeSystemData System)
            {
                if (!base.RegisterRtsdfSystem(System))
                    return false;

                Update();

                return true;
            }

            public override string ToString () => String.Format("MaxPosition({0}, {1})", MaxPos, FormulaName);
        }

        /// <summary>
        /// Same pattern as MaxPosData, but for the pyramid limit; its constructor applies the same
        /// checks and throws the same error.
        /// </summary>
        public class MaxPyramidData : BaseData
        {
            ExcelReference FormulaRef;
            int MaxPyramid;

            public string FormulaName {get; private set;}

            public MaxPyramidData (ExcelReference FormulaRef, int MaxPyramid)
            {
                Ref = Caller();
                this.MaxPyramid = MaxPyramid;
                this.FormulaRef = FormulaRef;
                BaseData u = null;
                if (FormulaRef != null)
                    u = FindUDF(FormulaRef, "Invalid \"Formula\" value.");
                if (u is TradeSystemData && u.SystemUDF != null)
                    FormulaName = ((TradeSystemData)u).Settings.Name;
                else if (u is EntryData && u.SystemUDF != null)
                    FormulaName = ((EntryData)u).Name;
                if (String.IsNullOrEmpty(FormulaName))
                    throw new ApplicationException("\"Formula\" parameter should be an Excel reference to cell with either Buy() or Sell() or TradeSystem() formula.");
            }

            public MaxPyramidData Register ()
            {
                var other = FindUDF(Ref) as MaxPyramidData;
                if (other == null)
                {
                    FindUDF(FormulaRef, "Invalid \"Formula\" value.").SystemUDF.AddFeature(this);
                    RegisterUDF(this);
                    return this;
                }
                other.Update(this);
                return other;
            }

            /// <summary>
            /// Without an argument the stored limit is re-sent; nothing happens while the native
            /// entry or system is absent.
            /// </summary>
            public void Update (MaxPyramidData new_data = null)
            {
                if (new_data != null)
                {
                    FormulaRef = new_data.FormulaRef;
                    MaxPyramid = new_data.MaxPyramid;
                }
                var u = FindUDF(FormulaRef);
                if (u is EntryData)
                    ((EntryData)u).RtsdfEntry?.MaxPyramid(MaxPyramid);
                else if (u is TradeSystemData)
                    ((TradeSystemData)u).RtsdfSystem?.MaxPyramid(MaxPyramid);
            }

            /// <summary>
            /// Called during startup through StartUDFs; it applies the pyramid limit once the base
            /// check accepts this system.
            /// </summary>
            public override bool RegisterRtsdfSystem (TradeSystemData System)
            {
                if (!base.RegisterRtsdfSystem(System))
                    return false;

                Update();

                return true;
            }

            public override string ToString () => String.Format("MaxPyramid({0}, {1})", MaxPyramid, FormulaName);

        }

        /// <summary>
        /// Reports whether market data is connected; the cell shows 0 until the native study
        /// supplies a value.
        /// </summary>
        class IsMarketDataConnectedStudy : NumericStudy
        {
            public IsMarketDataConnectedStudy() : base(Caller())
            {
                DefaultValue = 0.0;
            }

            /// <summary>
            /// The study comes from the market data source of TSysCxt, not from a trading system.
            /// </summary>
            public override StudyT Create () => 
                TSysCxt.MarketDataSource.IsConnected();

            public override string ToString() => "IsMarketDataConnectedStudy(" + ToKey(Ref) + ")";
        }

        /// <summary>
        /// Reports whether the order router is connected; the default is 0, and the constructor
        /// also calls CheckAPI before any study is created.
        /// </summary>
        class IsOrderRouterConnectedStudy : NumericStudy
        {
            public IsOrderRouterConnectedStudy() : base(Caller())
            {
                DefaultValue = 0.0;

                CheckAPI();
            }

            public override StudyT Create () => 
                TSysCxt.OrderRouter.IsConnected();

            public override string ToString () => "IsOrderRouterConnectedStudy(" + ToKey(Ref) + ")";
        }

        /// <summary>
        /// Base for every RTD-backed value: Create builds the native study, Convert turns it into a
        /// cell value at a lag, and DefaultValue, ExcelMissing unless a subclass sets one, is what
        /// the cell shows before that.
        /// </summary>
        public abstract class Study
        {
            public ChangeValueSupportType ChangeValueSupport;

            public ExcelReference Ref {get;}

            /// <summary>
            /// Resolves the owning system through the formula in Ref: a trade formula yields its
            /// system, a system formula yields itself, and anything else or a null Ref yields null.
            /// FindUDF can run up to three times per read.
            /// </summary>
            public TradeSystemData SystemUDF => (Ref == null) ?
                null :
                ((FindUDF(Ref) is TradeData) ?
                    ((TradeData) FindUDF(Ref)).SystemUDF :
                    FindUDF(Ref) as TradeSystemData);

            public object DefaultValue {get; protected set; }

            public StudySubscriptionT RtsdfSubscription { get; set; }

            /// <summary>
            /// Whether a study counts as API or TSys depends only on whether a subscription has
            /// been assigned.
            /// </summary>
            public bool IsApiStudy => RtsdfSubscription != null;
            public bool IsTSysStudy => RtsdfSubscription == null;

            public Study (ExcelReference Ref)
            {
                this.Ref = Ref;
                DefaultValue = ExcelMissing.Value;
            }

            public abstract StudyT Create ();

            public abstract object Convert (StudyT RtsdfStudy, int Lag = 0);

            public virtual void Update (Study NewStudy) {}
        }

        public abstract class NumericStudy : Study
        {
            public NumericStudy(ExcelReference Ref) : base(Ref) {}

            public override object Convert(StudyT RtsdfStudy, int Lag = 0)
            {
                object result = RtsdfStudy.ValueByLag(Lag);
                // ValueByLag returns a double, boxed here into result; NaN is shown as the NA
                // placeholder.
                if (Double.IsNaN((double)result))
                    result = AddinSettings.NAPlaceholder;
                // Any non-NaN value is returned as the boxed double.
                return result;
            }
        }

        /// <summary>
        /// Reads the lagged value as a native timestamp and returns a DateTime.
        /// </summary>
        public abstract class DateTimeStudy : Study
        {
            public DateTimeStudy(ExcelReference Ref) : base(Ref) {}

            public override object Convert(StudyT RtsdfStudy, int Lag = 0)
            {
                var rtsdf_date = RtsdfStudy.ValueByLag(Lag);
                if (Double.IsNaN(rtsdf_date))
                    return AddinSettings.NAPlaceholder;
                // The double is truncated to a long timestamp; NaN and zero both mean no time and
                // give the NA placeholder.
                var rtsdf_time = (long)rtsdf_date;
                if (rtsdf_time == 0)
                    return AddinSettings.NAPlaceholder;
                var ole_date = rtsdf_simplified_interface_charp_proxy.Rtsdf2OleTime(rtsdf_time);
                return DateTime.FromOADate(ole_date);
            }
        }

        /// <summary>
        /// Derives from NumericStudy, so the line time reaches the cell as a raw number, not a
        /// DateTime.
        /// </summary>
        class LineTimeStudy : NumericStudy
        {
            public LineTimeStudy() : base(Caller()) {}

            public override StudyT Create () => 
                TSysCxt.MarketDataSource.LineTime();

            public override string ToString () => "LineTimeStudy(" + ToKey(Ref) + ")";
        }

        /// <summary>
        /// Same as LineTimeStudy, but for the line-time lag from the market data source.
        /// </summary>
        class LineTimeLagStudy : NumericStudy
        {
            public LineTimeLagStudy() : base(Caller()) {}

            public override StudyT Create () => 
                TSysCxt.MarketDataSource.LineTimeLag();

            public override string ToString () => "LineTimeLagStudy(" + ToKey(Ref) + ")";
        }

        public class TradeSystemStatusStudy : NumericStudy
        {
            /// <summary>
            /// DefaultValue is Stopped, so the cell shows Stopped until the system starts.
            /// </summary>
            TradeSystemData System;   // just to avoid unnecessary search

            /// <summary>
            /// Keyed to the system's own cell, so this study shares Ref with its TradeSystemData.
            /// </summary>
            public TradeSystemStatusStudy (TradeSystemData system)
                : base(system.Ref)
            {
                System = system;
                DefaultValue = TradingSystemStatus.Stopped;
            }

            /// <summary>
            /// The status study is bound to the native system before being returned, so RtsdfSystem
            /// must already exist here.
            /// </summary>
            public override StudyT Create ()
            {
                System.StatusStudy.TSys(System.RtsdfSystem);
                return System.StatusStudy;
            }

            public override object Convert (StudyT RtsdfStudy, int Lag = 0)
            {
                // Lag 0 with status Stopped means the system has just stopped; the
                // previous bar tells whether it got there through Stopping, and only then is the
                // status message kept as the startup error. A status with no value shows as the
                // NA placeholder.
                var value = base.Convert(RtsdfStudy, Lag);
                // A non-double here is the NA placeholder, which is passed through unchanged.
                if (!(value is double))
                    return value;
                var r_status = (int)(double)value;
                if (r_status == (int)TradingSystemStatus.Stopped && Lag == 0)
                {
                    var r_status_prev = RtsdfStudy.ValueByLag(1);
                    if (!Double.IsNaN(r_status_prev))
                    {
                        // Only a transition from Stopping to Stopped records StatusMessage() as
                        // StartupError; any other earlier value still queues cleanup but leaves
                        // StartupError unchanged.
                        if ((int)r_status_prev == (int)TradingSystemStatus.Stopping)
                        {
                            System.StartupError = System.RtsdfSystem?.StatusMessage();
                            if (!String.IsNullOrEmpty(System.StartupError))
                                System.StartupError = Failed("TradeSystem()", System.StartupError);
                        }
                        // Cleanup runs later as an Excel macro, with its exceptions swallowed; it
                        // is queued whenever the previous value is known, whether or not it was
                        // Stopping.
                        ExcelAsyncUtil.QueueAsMacro(() =>
                        {
                            try { System.Cleanup(); } catch (Exception) {}
                        });
                    }
                }
                // The integer is cast back to the enum, so the cell receives the status name
                // rather than a number.
                return (TradingSystemStatus)r_status;
            }

            public override string ToString () => "TradeSystemStatus(" + UDF.ToKey(Ref) + ")";
        }

        /// <summary>
        /// Holds the settings and native object of one trading system plus references to every
        /// formula attached to it; these are resolved only at start.
        /// </summary>
        public class TradeSystemData : BaseData
        {
            public TradingSystemSettings Settings {get; private set;}
            public TradingSystemT RtsdfSystem {get; private set;}

            public DisableNewEntriesData DisableNewEntries;
            public CsvFileChangeStudy CsvTrades;
            public CsvFileChangeStudy CsvFills;

            /// <summary>
            /// Stays true until a later evaluation calls Update, and Start refuses to run while it
            /// is true.
            /// </summary>
            bool IsFirstCall = true;

            public string StartupError;
            
            /// <summary>
            /// These sets store cell references, not objects, so a formula rebuilt in the same cell
            /// is found again by FindUDF at start.
            /// </summary>
            HashSet<ExcelReference> Trades = new HashSet<ExcelReference>();
            HashSet<ExcelReference> OrderViews = new HashSet<ExcelReference>();
            HashSet<ExcelReference> Features = new HashSet<ExcelReference>();

            /// <summary>
            /// Filled in during Start and emptied, with each entry disposed, in Cleanup.
            /// </summary>
            Dictionary<Study, StudySubscriptionT> Subscriptions= new Dictionary<Study, StudySubscriptionT>();

            public bool IsStarted {
                get {
                    return RtsdfSystem != null && RtsdfSystem.IsStarted;
                }
                // Setting true starts the system only while no startup error is stored. Setting
                // false clears that error and stops it, so resetting Started to 0 is how a failed
                // start is retried.
                set {
                    if (value) {
                        if (String.IsNullOrEmpty(StartupError))
                            Start();
                    }
                    else {
                        StartupError = null;
                        Stop();
                    }
                }
            }
                   
            /// <summary>
            /// A system with no native object, or one whose status is Stopped, counts as stopped.
            /// </summary>
            public bool IsStopped => RtsdfSystem == null || RtsdfSystem.Status() == TradingSystemStatus.Stopped;
            /// <summary>
            /// Calls the native system each time it is read and is null while no system exists.
            /// </summary>
            public StudyT StatusStudy => RtsdfSystem?.StatusStudy();

            /// <summary>
            /// The system registers itself as its own SystemUDF before anything else, and the CSV
            /// file studies are built from the settings as they were at construction.
            /// </summary>
            public TradeSystemData (string Name)
            {
                RegisterSystemUDF(this);
                Settings = new TradingSystemSettings { Name = Name };
                CsvFills = new CsvFileChangeStudy(Settings.SaveFillsToCSV, "fills");
                CsvTrades = new CsvFileChangeStudy(Settings.SaveTradesToCSV, "trades");
            }

            /// <summary>
            /// A re-evaluation only clears IsFirstCall and renames the settings; the other fields
            /// of the new object are not copied.
            /// </summary>
            public void Update (TradeSystemData that)
            {
                IsFirstCall = false;
                Settings.SetName(that.Settings.Name);
            }

            /// <summary>
            /// Each Add method records the reference and points the formula's SystemUDF at this
            /// system; the set ignores duplicates.
            /// </summary>
            public void AddTrade (BaseData udf)
            {
                Trades.Add(udf.Ref);
                udf.RegisterSystemUDF(this);
            }

            public void AddOrderView (BaseData udf)
            {
                OrderViews.Add(udf.Ref);
                udf.RegisterSystemUDF(this);
            }

            public void AddFeature (BaseData udf)
            {
                Features.Add(udf.Ref);
                udf.RegisterSystemUDF(this);
            }

            /// <summary>
            /// Returns null for a study with no subscription, including every study before the
            /// system has started.
            /// </summary>
            public StudySubscriptionT GetStudySubscription (Study study)
            {
                StudySubscriptionT result;
                if (!Subscriptions.TryGetValue(study, out result))
                    return null;
                return result;
            }

            /// <summary>
            /// A stopped system shows its name, or its startup error when one is stored; a running
            /// one shows name, status and any status message, e.g. "Name - Started - message".
            /// </summary>
            public override string ToString ()
            {
                string result = Settings.Name ?? "";
                if (IsStopped)
                {
                    if (!String.IsNullOrEmpty(StartupError))
                        result = StartupError;
                }
                else
                {
                    result += string.Format(" - {0}", RtsdfSystem.Status());
                    var m = RtsdfSystem.StatusMessage();
                    if (!String.IsNullOrEmpty(m))
                        result += " - " + m;
                }
                return result;
            }

            /// <summary>
            /// Refuses to run twice, refuses a just-created system, and refuses while the active
            /// workbook equals openingBook. The native build itself happens later in a queued
            /// macro.
            /// </summary>
            void Start ()
            {
                if (!IsStopped)
                    return;

                if (IsFirstCall)
                    throw new ApplicationException("Attempt to immediately start just created trade system. Please reset 'Started' parameter to 0, make sure all formulas are ready and re-try.");
                
                if (((Microsoft.Office.Interop.Excel.Application)ExcelDnaUtil.Application).ActiveWorkbook == openingBook)
                    throw new ApplicationException("Trade system startup is ignored while workbook is opening. Most likely workbook \"" + openingBook.Name + "\" was saved and closed while system \"" + Settings.Name + "\" was running.");

                Cleanup(); // for previous startups, esp. failed
                // CheckTSysCxt runs here, synchronously, so a failure in it reaches the caller
                // instead of being stored as StartupError.
                CheckTSysCxt();

                // Exceptions inside the macro never reach the caller of Start; they end up in
                // StartupError and the status display.
                ExcelAsyncUtil.QueueAsMacro(() =>
                {
                    try
                    {
                        RtsdfSystem = new TradingSystemT(TSysCxt, Settings);
                        // Trades are registered first because EntryData.RegisterRtsdfSystem sets
                        // the Id that the later features need to find native entries through
                        // RtsdfEntry.
                        StartUDFs(Trades);
                        StartUDFs(Features);
                        StartUDFs(OrderViews);
                        // Every RTD subscription whose SystemUDF is this system gets a native
                        // subscription before Startup, so the cells see the first values.
                        foreach (var u in RtdServer.Subscriptions.Values)
                        {
                            if (u.SystemUDF == this)
                                Subscriptions[u.Study] = u.Create();
                        }
                        // DisplayStatus follows Startup so the status cell is notified right away.
                        RtsdfSystem.Startup();
                        DisplayStatus();
                    }
                    catch (Exception failure)
                    {
                        try
                        {
                            // If RtsdfSystem already has a status message, that message explains
                            // the failure and the exception text is not stored; a system that was
                            // not built has none.
                            if (String.IsNullOrEmpty(RtsdfSystem?.StatusMessage()))
                                StartupError = Failed("TradeSystem()", failure);
                            // After a failure the status cell is refreshed and partial state is
                            // released; errors raised while doing so are ignored.
                            DisplayStatus();
                            Cleanup();
                        }
                        catch (Exception) {}
                    }
                });
            }

            /// <summary>
            /// Only a Started system is shut down; disposing the native object is left to the
            /// status study once Stopped is seen.
            /// </summary>
            void Stop ()
            {
                if (RtsdfSystem != null && RtsdfSystem.Status() == TradingSystemStatus.Started)
                    RtsdfSystem.Shutdown();
            }

            /// <summary>
            /// Subscriptions are disposed before the native system that produced them. Calling this
            /// again does nothing, since both are cleared.
            /// </summary>
            public void Cleanup ()
            {
                if (Subscriptions.Count > 0)
                {
                    foreach (var x in Subscriptions)
                    {
                        x.Value.Dispose();
                    }
                    Subscriptions.Clear();
                }
                if (RtsdfSystem != null)
                {
                    RtsdfSystem.Dispose();
                    RtsdfSystem = null;
                }
            }

            /// <summary>
            /// Drops references whose formula is gone, whose cell holds no text, or whose
            /// registration is refused, so a later start skips them. Removal waits until after the
            /// loop because a HashSet cannot change while it is enumerated.
            /// </summary>
            void StartUDFs (HashSet<ExcelReference> UDFs)
            {
                var failed_to_start = new List<ExcelReference>(UDFs.Count);
                foreach (var x in UDFs)
                {
                    var udf = FindUDF(x, null);
                    if (udf == null || udf.IsEmpty || !udf.RegisterRtsdfSystem(this))
                        failed_to_start.Add(x);
                }
                foreach (var x in failed_to_start)
                    UDFs.Remove(x);
            }

            public void ForEachTrade (Action<BaseData> action)
            {
                foreach (var x in Trades)
                    action(FindUDF(x));
            }

            /// <summary>
            /// With no status subscription, FirstOrDefault returns a default pair whose Value is
            /// null, so nothing is notified.
            /// </summary>
            void DisplayStatus ()
            {
                var rtd = Subscriptions.FirstOrDefault(x => x.Key is TradeSystemStatusStudy).Value as RtsdfSubscription;
                rtd?.UpdateNotify();
            }

            /// <summary>
            /// A study with no native subscription, or one that is not an RtsdfSubscription, is
            /// ignored silently.
            /// </summary>
            public void Subscribe (Study study, RtdSubscriber subscriber)
            {
                StudySubscriptionT rtsdf_subscription;
                Subscriptions.TryGetValue(study, out rtsdf_subscription);
                (rtsdf_subscription as RtsdfSubscription)?.Subscribe(subscriber);
            }
        }

        /// <summary>
        /// Common state for formula objects. The Order, Entry and Exit hooks throw
        /// ApplicationException unless a subclass overrides them.
        /// </summary>
        public class BaseData
        {
            public ExcelReference Ref {get; set;}
            public TradeSystemData SystemUDF {get; private set;}
            public bool IsRunning => SystemUDF != null && SystemUDF.IsStarted;

            public virtual OrderData OrderUDF
            {
                get { ErrorNotSupported("Order"); return null; }
            }

            public virtual BaseData RegisterOrderUDF (OrderData udf)
            {
                ErrorNotSupported("Order");
                return this;
            }

            public virtual EntryData EntryUDF
            {
                get { ErrorNotSupported("Entry"); return null; }
            }

            public virtual BaseData RegisterEntryUDF (EntryData udf)
            {
                ErrorNotSupported("Entry");
                return this;
            }

            public virtual BaseData RegisterExitUDF (ExitData udf)
            {
                ErrorNotSupported("Exit");
                return this;
            }

            public void RegisterSystemUDF (TradeSystemData newUDF)
            {
                SystemUDF = newUDF;
            }

            /// <summary>
            /// Needs a built native system. It accepts this system if already attached, and adopts
            /// it if unattached or attached to a system in the same cell; any other system is
            /// refused, and StartUDFs then drops the formula.
            /// </summary>
            public virtual bool RegisterRtsdfSystem (TradeSystemData System)
            {
                if (System.RtsdfSystem == null)
                    throw new ApplicationException("Trade system formula at " + ToA1(System.Ref) + " is not properly initialized!");
                if (SystemUDF == System)
                    return true;
                if (SystemUDF == null || SystemUDF.Ref == System.Ref)
                {
                    SystemUDF = System;
                    return true;
                }
                return false;
            }

            protected static void ErrorNotSupported (string what)
            {
                throw new ApplicationException("Argument \"" + what + "\" is not supported for this formula!");
            }

            /// <summary>
            /// Only text counts as content: a cell holding 5.0 or an error is still empty, and so
            /// is a null Ref. For a range, one non-empty string anywhere makes it non-empty.
            /// </summary>
            public bool IsEmpty
            {
                get
                {
                    var value = Ref?.GetValue();
                    if (value is object[,])
                    {
                        var cells = value as object[,];
                        for (int i = cells.GetLowerBound(0); i <= cells.GetUpperBound(0); i++)
                            for (int j = cells.GetLowerBound(1); j <= cells.GetUpperBound(1); j++)
                                if (!String.IsNullOrEmpty(cells[i,j] as string))
                                    return false;
                    }
                    if (!String.IsNullOrEmpty(value as string))
                        return false;
                    return true;
                }
            }
        }

        public class EntryData : TradeData
        {
            public EntryData (TradeSide newSide, OrderData newOrder, ExcelReference newWhen, string newName)
                : base(newSide, newOrder, newWhen, newName, "entry")
            {
                // Entries accept only Open or Default (Unknown) orders; the check runs in the
                // constructor, so a wrong order never gets registered.
                var o = newOrder.RtsdfOrder.OpenCloseInstruction();
                switch (o)
                {
                    case OrderOpenCloseInstruction.Open:
                    case OrderOpenCloseInstruction.Default:
                        break;
                    default:
                        throw new ApplicationException(String.Format("Invalid OpenCloseInstruction() for entry order: \"{0}\".", o));
                }
            }

            /// <summary>
            /// Id 0 means the entry is not registered with a native system yet; otherwise the
            /// native entry is looked up on every read.
            /// </summary>
            public TradeEntryT RtsdfEntry => Id == 0 ? null : SystemUDF?.RtsdfSystem?.Entry(Id);
            public override TradeT RtsdfTrade => RtsdfEntry;

            public override EntryData EntryUDF => this;

            /// <summary>
            /// While the system runs, the current object stays in use and only takes the new When,
            /// which is passed on to its order; when stopped, the newly built entry replaces it.
            /// </summary>
            public override BaseData RegisterEntryUDF (EntryData newUDF)
            {
                if (IsRunning)
                {
                    When = newUDF.When;
                    Order.OnWhen(When);
                    return this;
                }
                else
                    return newUDF;
            }

            /// <summary>
            /// An exit is attached through the exit's own RegisterEntryUDF, with this entry as the
            /// argument.
            /// </summary>
            public override BaseData RegisterExitUDF (ExitData newUDF) => newUDF.RegisterEntryUDF(this);

            /// <summary>
            /// Creates the native entry by name, binds the order and When to it, and keeps its
            /// TypeId as Id, which RtsdfEntry and the features rely on.
            /// </summary>
            public override bool RegisterRtsdfSystem (TradeSystemData System)
            {
                if (!base.RegisterRtsdfSystem(System))
                    return false;
                var rtsdf_entry = System.RtsdfSystem.AddEntry(Name);
                Order.RegisterRtsdfEntry(rtsdf_entry, When);
                Id = rtsdf_entry.TypeId;
                return true;
            }

            /// <summary>
            /// For example "Name = order when A1"; the name and when parts are left out when
            /// absent.
            /// </summary>
            public override string ToString()
            {
                return String.Format("{0}{1} {2}", (String.IsNullOrEmpty(Name) ? "" : Name + " = "), Order, (When == null ? "" : "when " + ToA1(When)));
            }
        }

        public partial class ExitData : TradeData
        {
            /// <summary>
            /// Only the entry's cell is kept, so Entry resolves the current formula in that cell on
            /// each read.
            /// </summary>
            public ExcelReference EntryRef {get; private set;}
            public EntryData Entry => (EntryRef == null) ? null : FindUDF(EntryRef) as EntryData;

            /// <summary>
            /// An exit with an entry takes the opposite side; with no entry, side is Unknown and the exit
            /// belongs to the system.
            /// </summary>
            public ExitData (EntryData newEntry, OrderData newExitOrder, ExcelReference newWhen, string newName)
                : base(newEntry == null ? TradeSide.Unknown : (newEntry.Side == TradeSide.Long ? TradeSide.Short : TradeSide.Long), newExitOrder, newWhen, newName, "exit")
            {
                if (newEntry != null)
                    EntryRef = newEntry.Ref;
                // Exits also accept Close orders, unlike entries.
                var o = newExitOrder.RtsdfOrder.OpenCloseInstruction();
                switch (o)
                {
                    case OrderOpenCloseInstruction.Open:
                    case OrderOpenCloseInstruction.Close:
                    case OrderOpenCloseInstruction.Default:
                        break;
                    default:
                        throw new ApplicationException(String.Format("Invalid OpenCloseInstruction() for exit order: \"{0}\".", o));
                }
            }

            /// <summary>
            /// Null until the system is built and Id is set. Exits with no entry belong to the
            /// system; the others are found through their entry's native object.
            /// </summary>
            public TradeExitT RtsdfExit => (SystemUDF?.RtsdfSystem == null || Id == 0) ? null : Entry == null ? SystemUDF.RtsdfSystem.Exit(Id) : Entry.RtsdfEntry?.Exit(Id);
            public override TradeT RtsdfTrade => RtsdfExit;
            public override EntryData EntryUDF => Entry;
        }
    }
} 
