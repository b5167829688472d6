using System;
using System.IO;
using rtsdf_simplified_interface;
using Xunit;
using R = rtsdf_simplified_interface.rtsdf_simplified_interface_charp_proxy;

namespace Tests
{
    public class InterfaceTests
    {
        internal static string RepoRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Directory.Build.props"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        // A trading system as a user writes one: each trade of BRK is a bar; it buys 2 when the close breaks
        // the high of the two bars before, and sells what it holds when the close falls below its 2-bar average.
        // Its short entry never trades: the exit that covers it needs a short position.
        class BreakoutSystem : TradingSystemT
        {
            public readonly TradeEntryT Long, Short;
            public readonly TradeExitT Out, Cover;

            public BreakoutSystem(TradingSystemContextT context) : base(context, new TradingSystemSettings("Breakout"))
            {
                var bars = R.CVBar(1, CVBarVolumeType.TickOnly, context.MarketDataSource.AddInstrument("BRK"));
                AddInput(bars);
                Long = AddEntry("Long");
                var breakUp = bars.Close > R.HiLevel(bars.Close, 2)[1];
                Long.Buy(R.MarketOrder(2)).When(breakUp);
                Out = Long.AddExit("Out");
                Out.Sell(R.MarketOrder().Size(R.OpenPosition(Long))).When(bars.Close < R.MA(bars.Close, 2, MAType.Simple));
                Short = AddEntry("Short");
                Short.Sell(R.MarketOrder(1));
                Cover = Short.AddExit("Cover");
                Cover.Buy(R.MarketOrder(1)).When(breakUp & (R.OpenPosition(Short) < R.Constant(0)));
            }
        }

        [Fact]
        public void TradingSystemEntersAndExitsThroughTheContext()
        {
            // the break at 101 buys 2 at the next trade, 102; 104 falls below (105 + 104) / 2: sold at 103
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "time,symbol,price,volume\n2026-01-05 10:00:00,BRK,100,5\n2026-01-05 10:00:01,BRK,100,5\n" +
                "2026-01-05 10:00:02,BRK,101,5\n2026-01-05 10:00:03,BRK,102,5\n2026-01-05 10:00:04,BRK,105,5\n" +
                "2026-01-05 10:00:05,BRK,104,5\n2026-01-05 10:00:06,BRK,103,5\n");
            Environment.SetEnvironmentVariable("RTSDF_TICKS_FILE", file);
            var context = new TradingSystemContextT(new LoggerFactoryT(), ApiType.QUAREVIA_API, ApiType.QUAREVIA_API);
            context.Initialize();
            var system = new BreakoutSystem(context);
            system.Startup();
            Assert.Equal(new double[] { 1, 2, 102 }, new[] { R.NumberOfOrders(system.Long).Value(), R.FillSize(system.Long).Value(), R.FillPrice(system.Long).Value() });
            Assert.Equal(new double[] { 1, 103 }, new[] { R.NumberOfOrders(system.Out).Value(), R.FillPrice(system.Out).Value() });
            Assert.Equal(new double[] { 0, 2 }, new[] { R.OpenPosition(system.Long).Value(), R.ClosedNetProfit(system).Value() });
            Assert.Equal(0, R.NumberOfOrders(system.Cover).Value());
            system.Shutdown();
        }

        [Fact]
        public void NativeErrorReachesCSharpAsException()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "{ \"present\": 5 }");
            var cfg = new ConfigurationT(file);
            Assert.Equal(5, cfg.GetInt("present"));
            Assert.Equal(7, cfg.GetInt("absent", 7));
            Assert.ThrowsAny<Exception>(() => cfg.GetInt("absent"));
        }
    }
}
