using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using rtsdf_simplified_interface;
using Xunit;
using R = rtsdf_simplified_interface.rtsdf_simplified_interface_charp_proxy;

namespace Tests
{
    public class EngineTests
    {
        // Milliseconds since 1970 (UTC) of "10:00:01" on 2026-01-05, the day of every trade here.
        static long Ms(string time) =>
            (long)(DateTime.ParseExact("2026-01-05 " + time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) - new DateTime(1970, 1, 1)).TotalMilliseconds;

        // Writes the trades "time,symbol,price,volume" (time of that day) to a ticks file that the next Startup plays.
        static void Ticks(params string[] trades)
        {
            var file = Path.GetTempFileName();
            File.WriteAllLines(file, trades.Select(t => "2026-01-05 " + t));
            Environment.SetEnvironmentVariable("RTSDF_TICKS_FILE", file);
        }

        static TradingSystemContextT NewContext() => new TradingSystemContextT(new LoggerFactoryT(), ApiType.QUAREVIA_API, ApiType.QUAREVIA_API);

        static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void OrdersAreWorkedAndFilledAgainstTrades()
        {
            // each trade is a bar of its own, so bar Id n is trade n; volumes 10, but 3 at trade 3
            Ticks("10:00:00,RT1,100,10", "10:00:01,RT1,101,10", "10:00:02,RT1,99,3", "10:00:03,RT1,103,10", "10:00:04,RT1,102.2,10");
            var context = NewContext();
            var id = R.CVBar(1, CVBarVolumeType.TickOnly, context.MarketDataSource.AddInstrument("RT1")).get__Id();
            StudyT AtTrade(int n) => id.Eq(R.Constant(n));
            var system = new TradingSystemT(context, new TradingSystemSettings("Orders1"));
            var market = system.AddEntry("M").Buy(R.MarketOrder(2).Instrument("RT1")).When(AtTrade(1) | AtTrade(3));
            var limit = system.AddEntry("L").Buy(R.LimitOrder(1, 99.5).Instrument("RT1")).When(AtTrade(1));
            var stop = system.AddEntry("S").Buy(R.StopOrder(1, 102).Instrument("RT1")).When(AtTrade(1));
            var stopLimit = system.AddEntry("SL").Buy(R.StopLimitOrder(1, 102, 102.5).Instrument("RT1")).When(AtTrade(1));
            StudyT workingSize = R.ManualStudy(10), totalSize = R.ManualStudy(10);
            var working = system.AddEntry("W").Buy(R.LimitOrder(0, 99.5).Instrument("RT1").Size(workingSize, OrderSizeType.Working)).When(AtTrade(1));
            var total = system.AddEntry("T").Buy(R.LimitOrder(0, 99.5).Instrument("RT1").Size(totalSize, OrderSizeType.Total)).When(AtTrade(1));
            var refused = system.AddEntry("F").Buy(R.MarketOrder(1)).When(AtTrade(1));
            system.Startup();

            // market orders placed at trades 1 and 3 fill at the next trades: 101 and 103 (Offset(1): the order before the last)
            Assert.Equal(2, R.NumberOfOrders(market).Value());
            Assert.Equal(new double[] { Ms("10:00:02"), Ms("10:00:00") }, new[] { R.OrderPlaceTime(market).Value(), R.OrderPlaceTime(market).Offset(1).Value() });
            Assert.Equal(new double[] { 103, 101 }, new[] { R.OrderAverageFillPrice(market).Value(), R.OrderAverageFillPrice(market).Offset(1).Value() });
            Assert.Equal("2026-01-05 10:00:01.000 Buy 2 Market RT1 DAY Filled Filled=2 Avg=101", market.TradeOrder(1).Log());
            // limit 99.5 fills at trade 3 (99); stop 102 at trade 4 (103); stop 102 limit 102.5 is triggered at
            // trade 4 but 103 is above its limit: it fills at trade 5 (102.2)
            var limitOrder = limit.TradeOrder(1);
            Assert.Equal(OrderStatus.Filled, limitOrder.Status());
            Assert.Equal(new[] { Ms("10:00:00"), Ms("10:00:02") }, new[] { limitOrder.PlaceTime(), limitOrder.LastChangeTime() });
            Assert.Equal(99, R.FillPrice(limit).Value());
            Assert.Equal(103, R.FillPrice(stop).Value());
            Assert.Equal(new double[] { 102.2, Ms("10:00:04") }, new[] { R.FillPrice(stopLimit).Value(), R.FillTime(stopLimit).Value() });

            // W and T work 10 at 99.5; trade 3 (volume 3) fills 3 of each
            Assert.Equal(new double[] { 3, 7, (double)OrderStatus.Working }, new[] { R.OrderFilledSize(working).Value(), R.WorkingSize(working).Value(), R.OrderState(working).Value() });
            workingSize.Value(8);   // working 8: total 3 + 8 = 11
            totalSize.Value(8);     // total 8: working 8 - 3 = 5
            Assert.Equal(new double[] { 11, 8 }, new double[] { working.TradeOrder(1).Size(), R.WorkingSize(working).Value() });
            Assert.Equal(new double[] { 8, 5 }, new double[] { total.TradeOrder(1).Size(), R.WorkingSize(total).Value() });
            context.OrderRouter.ReplaceOrder(total.TradeOrder(1), new OrderReplacibleT(6, 0, 98.5, 0));
            Assert.Equal(new double[] { 6, 98.5, 3, 98.5 }, new[] { total.TradeOrder(1).Size(), total.TradeOrder(1).Limit(), R.WorkingSize(total).Value(), R.WorkingLimitPrice(total).Value() });
            working.CancelAll();
            Assert.Equal(OrderStatus.Canceled, working.TradeOrder(1).Status());
            Assert.EndsWith(" Buy 11 Limit RT1 L=99.5 DAY Canceled Filled=3 Avg=99", working.TradeOrder(1).Log());
            Assert.Equal(new double[] { 0, 1 }, new[] { R.NumberOfWorking(working).Value(), R.NumberOfWorking(total).Value() });

            // no instrument on the order, no default one, no input bars
            Assert.Equal(OrderStatus.Failed, refused.TradeOrder(1).Status());
            Assert.StartsWith("No instrument", refused.TradeOrder(1).Failure());
        }

        [Fact]
        public void FillsMakePositionsTradesAndProfits()
        {
            Environment.SetEnvironmentVariable("RTSDF_TICKS_FILE", "");
            var context = NewContext();
            var instrument = context.MarketDataSource.DefineInstrument("F.US.FP2", "FP2", "USD", 0.25, 12.5);
            TradingSystemT system = null;
            TradeEntryT Longs(TradeMatchingType matching, out TradeExitT exit)
            {
                system = new TradingSystemT(context, new TradingSystemSettings("Fills2" + matching).SetTradeMatching(matching));
                var entry = system.AddEntry("L").Buy(R.MarketOrder(1).Instrument("FP2").Account("A2"));
                exit = entry.AddExit("X");
                system.Startup();
                entry.AddFill(2, 100, Ms("10:00:01"));
                entry.AddFill(1, 101, Ms("10:00:02"));
                return entry;
            }

            // LIFO: the exit of 2 closes 1 @ 101 (profit 1), then 1 @ 100 (profit 2); 1 @ 100 stays open
            var lifo = Longs(TradeMatchingType.LIFO, out var lifoExit);
            lifoExit.AddFill(-2, 102, Ms("10:00:03"));
            Assert.Equal(new double[] { 2, 1, 1, 1 }, new[] { R.TradeProfit(lifoExit).Value(), R.TradeProfit(lifoExit).Offset(1).Value(), R.TradeSize(lifoExit).Value(), R.TradeSize(lifoExit).Offset(1).Value() });
            Assert.Equal(new double[] { 3, 100, Ms("10:00:01") }, new[] { R.ClosedNetProfit(lifo).Value(), R.OpenEntryPrice(lifo).Value(), R.OpenEntryTime(lifo).Value() });

            // FIFO: 2 @ 100 and 1 @ 101 open: position 3 at (200 + 101) / 3
            var entry = Longs(TradeMatchingType.FIFO, out var exit);
            Assert.Equal(new double[] { 3, 2 }, new[] { R.OpenPosition(entry).Value(), R.NumberOfOpenEntries(entry).Value() });
            Assert.Equal(301.0 / 3, R.AverageEntryPrice(entry).Value(), 9);
            Assert.Equal(new double[] { 1, 101, 2, 100 }, new[] { R.OpenEntrySize(entry).Value(), R.OpenEntryPrice(entry).Value(), R.OpenEntrySize(entry).Offset(1).Value(), R.OpenEntryPrice(entry).Offset(1).Value() });
            Assert.Equal(new double[] { 101, 100, 2 }, new[] { R.FillPrice(entry).Value(), R.FillPrice(entry).Offset(1).Value(), R.FillSize(entry).Offset(1).Value() });
            // the exit of 2 @ 102 closes the 2 @ 100: one trade, profit (102 - 100) * 2 = 4 (price units)
            exit.AddFill(-2, 102, Ms("10:00:03"));
            Assert.Equal(new double[] { 2, 4, Ms("10:00:03") }, new[] { R.TradeSize(exit).Value(), R.TradeProfit(exit).Value(), R.TradeTime(exit).Value() });
            Assert.Equal(new double[] { 1, 101, 1 }, new[] { R.OpenPosition(entry).Value(), R.AverageEntryPrice(entry).Value(), R.NumberOfOpenEntries(entry).Value() });
            Assert.Equal(new double[] { 4, 4 }, new[] { R.ClosedNetProfit(entry).Value(), R.ClosedNetProfit(exit).Value() });

            // a short entry of the same system, account B2: 3 sold @ 103, 1 bought back @ 101: profit 2, 2 @ 103 open
            var shorts = system.AddEntry("S").Sell(R.MarketOrder(1).Instrument("FP2").Account("B2"));
            var cover = shorts.AddExit("SX");
            shorts.AddFill(-3, 103, Ms("10:00:04"));
            cover.AddFill(1, 101, Ms("10:00:05"));
            Assert.Equal(new double[] { 1, -2, -1 }, new[] { R.LongOpenPosition(system).Value(), R.ShortOpenPosition(system).Value(), R.TotalOpenPosition(system).Value() });
            Assert.Equal(new double[] { 101, 103 }, new[] { R.LongAverageEntryPrice(system).Value(), R.ShortAverageEntryPrice(system).Value() });
            // total: (1 * 101 - 2 * 103) / -1 = 105, so that open trade equity at 102, -1 * (102 - 105) = 3,
            // is the long's 1 * (102 - 101) plus the short's -2 * (102 - 103)
            Assert.Equal(105, R.TotalAverageEntryPrice(system).Value(), 9);
            Assert.Equal(new double[] { 6, 6, 4, 2, 1 }, new[] { R.ClosedNetProfit(system).Value(), R.ClosedNetProfit(system, "FP2").Value(),
                R.ClosedNetProfit(system, "", "A2").Value(), R.ClosedNetProfit(system, "", "B2").Value(), R.TotalOpenPosition(system, "FP2", "A2").Value() });
            // in money and ticks (tick 0.25 worth 12.5): 6 / 0.25 = 24 ticks, 24 * 12.5 = 300
            Assert.Equal(300, instrument.Price2Money(R.ClosedNetProfit(system).Value()), 9);
            Assert.Equal(24, instrument.Price2Ticks(R.ClosedNetProfit(system).Value()));
        }

        [Fact]
        public void SystemAppliesItsSettingsLimitsAndStop()
        {
            // each trade is a bar of its own: bar Id n is trade n
            Ticks("10:00:00,SY3,50,10", "10:00:01,SY3,51,10", "10:00:02,SY3,52,10", "10:00:03,SY3,53,10", "10:00:04,SY3,54,10");
            var file = Environment.GetEnvironmentVariable("RTSDF_TICKS_FILE");
            var context = NewContext();
            var id = R.CVBar(1, CVBarVolumeType.TickOnly, context.MarketDataSource.AddInstrument("SY3")).get__Id();

            // entries that fire at each trade (Id 1, 2, ...), orders without instrument, account and duration
            var settings = new TradingSystemSettings("Sys3").SetDefaultInstrument("SY3").SetDefaultAccount("ACC3").SetDefaultDuration("GTC")
                .SetDefaultHedgeType("Hedge").SetDefaultMiFIDAlgoID("ALG3").SetLiquidateOnStop(true);
            var system = new TradingSystemT(context, settings);
            var position = system.AddEntry("Pos").Buy(R.MarketOrder(1)).When(id);
            position.MaxPosition(2);
            var pyramid = system.AddEntry("Pyr").Buy(R.MarketOrder(3)).When(id);
            pyramid.MaxPyramid(2);
            var none = system.AddEntry("None").Buy(R.MarketOrder(1)).When(id);
            none.MaxPosition(0);
            var disabled = system.AddEntry("Off").Sell(R.MarketOrder(1)).When(id);
            system.DisableNewEntries(R.ManualStudy(0), R.ManualStudy(1));
            var resting = system.AddEntry("Lim").Buy(R.LimitOrder(1, 10)).When(id.Eq(R.Constant(1)));

            // a reversal system on the same trades: long 1 at trade 1, short 1 at trade 3
            var reversal = new TradingSystemT(context, new TradingSystemSettings("Rev3").SetIsReversalSystem(true).SetDefaultInstrument("SY3").SetDefaultLocateID("LOC3"));
            var revLong = reversal.AddEntry("RL").Buy(R.MarketOrder(1)).When(id.Eq(R.Constant(1)));
            var revShort = reversal.AddEntry("RS").Sell(R.MarketOrder(1).ShortSale("")).When(id.Eq(R.Constant(3)));
            Environment.SetEnvironmentVariable("RTSDF_TICKS_FILE", "");
            reversal.Startup();
            Environment.SetEnvironmentVariable("RTSDF_TICKS_FILE", file);
            Assert.Equal(TradingSystemStatus.Stopped, system.Status());
            system.Startup();
            Assert.Equal(new object[] { TradingSystemStatus.Started, "" }, new object[] { system.Status(), system.StatusMessage() });

            // Pos: order at trade 1, filled at 2; order at 2, filled at 3; at 3 position 2 + 1 > 2: skipped from then on
            Assert.Equal(new double[] { 2, 2 }, new[] { R.NumberOfOrders(position).Value(), R.OpenPosition(position).Value() });
            // Pyr: 2 entries open or working at most: 2 orders of 3
            Assert.Equal(new double[] { 2, 6 }, new[] { R.NumberOfOrders(pyramid).Value(), R.OpenPosition(pyramid).Value() });
            // None: a maximum position of 0 (only a negative one is no limit); Off: new shorts are disabled
            Assert.Equal(new uint[] { 0, 0 }, new[] { none.NumberOfOrders(), disabled.NumberOfOrders() });
            var order = position.TradeOrder(1);
            Assert.Equal(new object[] { "SY3", "ACC3", OrderDuration.GTC }, new object[] { order.Instrument().Symbol, order.Account().Number(), order.Duration() });
            Assert.Contains(" Hedge=Hedge MiFID=ALG3 ", order.Log());
            // RL bought 1 @ 51; RS sells 1 + 1 @ 53: closes the long (profit 2) and opens 1 short
            var sell = revShort.TradeOrder(1);
            Assert.Equal(new object[] { 2, "LOC3" }, new object[] { sell.Size(), sell.LocateID() });
            Assert.Equal(new double[] { 0, -1, 2 }, new[] { R.OpenPosition(revLong).Value(), R.OpenPosition(revShort).Value(), R.ClosedNetProfit(revLong).Value() });

            // the stop cancels the limit order and sells the positions at the last price, 54:
            // Pos (54 - 51) + (54 - 52) = 5, Pyr 3 * 3 + 3 * 2 = 15
            Assert.Equal(OrderStatus.Working, resting.TradeOrder(1).Status());
            system.Shutdown();
            Assert.Equal(OrderStatus.Canceled, resting.TradeOrder(1).Status());
            Assert.Equal(new double[] { 0, 20 }, new[] { R.TotalOpenPosition(system).Value(), R.ClosedNetProfit(system).Value() });
            var status = system.StatusStudy();
            Assert.Equal(new[] { TradingSystemStatus.Stopped, TradingSystemStatus.Stopping, TradingSystemStatus.Started, TradingSystemStatus.Starting },
                Enumerable.Range(0, 4).Select(lag => (TradingSystemStatus)status.ValueByLag(lag)).ToArray());
        }

        class Recorder : StudySubscriptionT
        {
            public readonly List<string> Calls = new List<string>();
            public Recorder(StudyT study) : base(study) { }
            public override void OnNewValue() { Calls.Add("new " + Study().Value()); }
            public override void OnChangeValue(int lag) { Calls.Add("change " + lag + " " + Study().ValueByLag(lag)); }
        }

        [Fact]
        public void StudyChangesReachSubscribers()
        {
            // centered MA of 3: each point averages its neighbours, so a new value also revises the point before
            var m = R.ManualStudy();
            var centered = new Recorder(R.MA(m, 3, MAType.Centered));
            m.Value(1);   // [1]
            m.Value(3);   // [2, 2]
            m.Value(5);   // [2, 3, 4]
            Assert.Equal(new[] { "new 1", "change 1 2", "new 2", "change 1 3", "new 4" }, centered.Calls);

            // a sum takes the points of its first input: a value of the second one revises its last point, 5 + 10
            var n = R.ManualStudy();
            var sum = new Recorder(m + n);
            n.Value(10);
            Assert.Equal(new[] { "change 0 15" }, sum.Calls);

            // engine-fed studies too: a fill changes the open position; a cancel empties the list of working orders
            Environment.SetEnvironmentVariable("RTSDF_TICKS_FILE", "");
            var system = new TradingSystemT(NewContext(), new TradingSystemSettings("Subs4"));
            var signal = R.ManualStudy(0);
            var entry = system.AddEntry("L").Buy(R.LimitOrder(1, 9).Instrument("SB4")).When(signal);
            system.Startup();
            var position = new Recorder(R.OpenPosition(entry));
            var limits = new Recorder(R.WorkingLimitPrice(entry));
            signal.Value(1);
            entry.AddFill(2, 10);
            entry.CancelAll();
            Assert.Equal(new[] { "new 2" }, position.Calls);
            Assert.Equal(new[] { "new 9", "new NaN" }, limits.Calls);
        }

        class LogRecorder : LogSubscriptionT
        {
            public readonly List<string> Records = new List<string>();
            public readonly List<long> Times = new List<long>();
            public LogRecorder(LoggerT logger) : base(logger) { }
            public override void OnRecord(long timestamp, LogRecordType type, string message) { Records.Add(type + " " + message); Times.Add(timestamp); }
        }

        [Fact]
        public void LoggerWritesRecordsToFilesAndSubscribers()
        {
            var dir = TempDir();
            foreach (var (name, days) in new[] { ("eng5_20200101.log", 3), ("eng5_20200102.log", 1), ("other_20200101.log", 3) })
            {
                File.WriteAllText(Path.Combine(dir, name), "old\n");
                File.SetLastWriteTimeUtc(Path.Combine(dir, name), DateTime.UtcNow.AddDays(-days));
            }
            var factory = new LoggerFactoryT();
            factory.LogFilePath(dir);
            factory.LogFilePrefix("eng5");
            factory.MaxDaysToKeepLogs(2);
            factory.MaxLogFileSize(200);
            factory.Initialize();   // removes this prefix's files older than 2 days
            Assert.Equal(new[] { "eng5_20200102.log", "other_20200101.log" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f));

            var logger = new TradingSystemContextT(factory, ApiType.QUAREVIA_API, ApiType.QUAREVIA_API).Logger;
            var records = new LogRecorder(logger);
            long before = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            logger.Debug("d{0}", 1);
            logger.Info("i{");   // without arguments a message is not a format
            logger.Warn("w");
            logger.Error("e");
            logger.Critical("c");
            long after = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            var file = Path.Combine(dir, "eng5_" + DateTime.UtcNow.ToString("yyyyMMdd") + ".log");
            Assert.Equal(file, logger.get__FullLogFileName());
            Assert.Equal(new[] { "Debug d1", "Info i{", "Warn w", "Error e", "Critical c" }, records.Records);
            Assert.All(records.Times, t => Assert.InRange(t, before, after));
            // "yyyy-MM-dd HH:mm:ss.fff TYPE text", at the time the subscriber was given
            var stamp = new DateTime(1970, 1, 1).AddMilliseconds(records.Times[0]).ToString("yyyy-MM-dd HH:mm:ss.fff");
            Assert.Equal(stamp + " DEBUG d1", File.ReadLines(file).First());
            Assert.Equal(new[] { "INFO i{", "WARN w", "ERROR e", "CRITICAL c" }, File.ReadLines(file).Skip(1).Select(l => l.Substring(24)));

            // 5 lines of 24 + "DEBUG d1" 8 + 1, 24 + 8, 24 + 7, 24 + 8, 24 + 11: 163 bytes, under 200: one more line
            // goes to that file; then it is over 200 and the next line starts file _1
            logger.Info(new string('x', 70));
            logger.Info("next");
            Assert.Equal(Path.Combine(dir, "eng5_" + DateTime.UtcNow.ToString("yyyyMMdd") + "_1.log"), logger.get__FullLogFileName());
            Assert.Equal(new[] { 6, 1 }, new[] { File.ReadLines(file).Count(), File.ReadLines(logger.get__FullLogFileName()).Count() });
        }

        [Fact]
        public void FillsAndTradesGoToCsvFilesAndSettingsComeFromJson()
        {
            Environment.SetEnvironmentVariable("RTSDF_TICKS_FILE", "");
            var dir = TempDir();
            var settings = new TradingSystemSettings("Csv6").SetDefaultInstrument("CS6").SetDefaultAccount("A6");
            settings.SaveFillsToCSV.DirPath(dir).Separator(",");
            settings.SaveTradesToCSV.DirPath(dir).Separator(";");
            var system = new TradingSystemT(NewContext(), settings);
            var entry = system.AddEntry("L").Buy(R.MarketOrder(1));
            var exit = entry.AddExit("X");
            system.Startup();
            string fills = Path.Combine(dir, "fills.csv"), trades = Path.Combine(dir, "trades.csv");

            entry.AddFill(2, 100.5, Ms("10:00:00"));
            Assert.Equal(new[] { "Time,System,Trade,Symbol,Account,Side,Size,Price", "2026-01-05 10:00:00.000,Csv6,L,CS6,A6,Buy,2,100.5" }, File.ReadAllLines(fills));
            Assert.False(File.Exists(trades));
            exit.AddFill(-2, 101.25, Ms("10:00:05"));
            Assert.Equal("2026-01-05 10:00:05.000,Csv6,X,CS6,A6,Sell,2,101.25", File.ReadAllLines(fills).Last());
            // profit (101.25 - 100.5) * 2 = 1.5
            Assert.Equal(new[] { "Time;System;Entry;Exit;Symbol;Account;Side;Size;EntryPrice;ExitPrice;Profit",
                "2026-01-05 10:00:05.000;Csv6;L;X;CS6;A6;Long;2;100.5;101.25;1.5" }, File.ReadAllLines(trades));

            var json = Path.Combine(dir, "settings.json");
            File.WriteAllText(json, "{ \"feed\": { \"timeout\": 1500, \"ratio\": 0.25, \"name\": \"demo\", \"on\": true } }");
            var cfg = new ConfigurationT(json);
            Assert.Equal(new object[] { 1500, 0.25, "demo", true },
                new object[] { cfg.GetInt("feed.timeout"), cfg.GetDouble("feed.ratio"), cfg.GetString("feed.name"), cfg.GetBool("feed.on") });
            Assert.Equal(new object[] { 0.5, "none", false, 1500 },
                new object[] { cfg.GetDouble("feed.rate", 0.5), cfg.GetString("feed.host", "none"), cfg.GetBool("feed.off", false), cfg.GetInt("feed.timeout", 9) });
            Assert.Throws<ArgumentOutOfRangeException>(() => cfg.GetString("feed.host"));
        }

        [Fact]
        public void MarketDataAndRoutingStateAndInstruments()
        {
            var context = NewContext();
            MarketDataSourceT feed = context.MarketDataSource;
            OrderRouterT router = context.OrderRouter;
            Assert.False(feed.IsInitialized());
            context.Initialize();
            Assert.Equal(new object[] { true, true, 1.0, 1.0 }, new object[] { feed.IsInitialized(), router.IsInitialized(), feed.IsConnected().Value(), router.IsConnected().Value() });
            feed.WaitTimeoutMls(5000);
            router.MaxTransactionsPerSecond(10);
            Ticks("10:00:00,MD7,20,1", "10:00:05,MD7,21,1");
            var info = feed.EnvironmentInfo();
            Assert.Equal(new[] { R.RtsdfVersion(), "QUAREVIA", "true", "5000", Environment.GetEnvironmentVariable("RTSDF_TICKS_FILE") },
                new[] { info["Version"], info["ApiType"], info["Initialized"], info["WaitTimeoutMls"], info["RTSDF_TICKS_FILE"] });
            Assert.Equal("10", router.EnvironmentInfo()["MaxTransactionsPerSecond"]);
            Assert.Equal(RTSDF.VERSION, R.RtsdfVersion());

            // the line time is the last trade played (an OLE date); the lag, seconds from it to now
            new TradingSystemT(context, new TradingSystemSettings("Md7")).Startup();
            var last = new DateTime(2026, 1, 5, 10, 0, 5);
            Assert.Equal(last.ToOADate(), feed.LineTime().Value(), 6);
            double lagBefore = (DateTime.UtcNow - last).TotalSeconds;
            double lag = feed.LineTimeLag().Value();
            Assert.InRange(lag, lagBefore - 0.01, (DateTime.UtcNow - last).TotalSeconds + 0.01);
            context.Terminate();
            Assert.Equal(new object[] { false, 0.0 }, new object[] { feed.IsInitialized(), feed.IsConnected().Value() });

            // a defined instrument is found by its symbols; 1.5 is 3 ticks of 0.5, worth 3 * 25
            feed.DefineInstrument("F.US.DI7", "DI7", "EUR", 0.5, 25);
            var defined = feed.AddInstrument("F.US.DI7");
            Assert.Equal(new object[] { "DI7", 75.0, 3 }, new object[] { defined.Symbol, defined.Price2Money(1.5), defined.Price2Ticks(1.5) });
            // spreads and aggregations from formulas, QFormulas from the definitions file
            var qfile = Path.GetTempFileName();
            File.WriteAllText(qfile, "# number;name;expression;pattern\n1;SPR7;DI7-2*EP7;pat7\n2;AG7;A7&B7;\n");
            Environment.SetEnvironmentVariable("RTSDF_QFORMULAS_FILE", qfile);
            var spread = feed.AddInstrument("DI7-EP7");
            Assert.Equal(new[] { true, false, true, true }, new[] { spread.IsSpread(), spread.IsAggr(), feed.AddInstrument("AGGR(A7&B7)").IsAggr(), feed.AddInstrument("Q.Q2").IsAggr() });
            var q = feed.AddInstrument("Q.SPR7");
            Assert.Equal(new object[] { true, "DI7-2*EP7", "pat7" }, new object[] { q.IsSpread(), q.FullSymbol, q.get__ExecutionPattern() });
            var list = feed.GetSpreadAndQFormulaInstrumentList(true).ToList();
            Assert.Equal(new[] { "1 SPR7 DI7-2*EP7 pat7", "2 AG7 A7&B7 " }, list.Take(2).Select(d => d.Number + " " + d.Name + " " + d.Expression + " " + d.ExecutionPattern));
            Assert.Contains(list, d => d.Name == "DI7-EP7" && d.Number == 0 && d.Expression == "DI7-EP7");
            Environment.SetEnvironmentVariable("RTSDF_QFORMULAS_FILE", null);

            // the platform's folders, made when missing
            var platform = Path.Combine(TempDir(), "platform");
            Environment.SetEnvironmentVariable("RTSDF_PLATFORM_DIR", platform);
            var paths = R.GetQUAREVIAPaths();
            Environment.SetEnvironmentVariable("RTSDF_PLATFORM_DIR", null);
            Assert.Equal(new[] { Path.Combine(platform, "private"), Path.Combine(platform, "log") }, new[] { paths["private"], paths["log"] });
            Assert.True(Directory.Exists(paths["private"]) && Directory.Exists(paths["log"]));
        }
    }
}
