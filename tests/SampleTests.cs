/*
 * Runs the platform's built-in Clenow sample over a recorded tick file and checks the trades that
 * result. A long entry opens and is later closed by an exit, and a short entry stays open. Closed
 * profit equals the long trade's gain alone.
 */
using System;
using System.IO;
using rtsdf_simplified_interface;
using rtsdf_simplified_interface.sample;
using Xunit;
using R = rtsdf_simplified_interface.rtsdf_simplified_interface_charp_proxy;

namespace Tests
{
    public class SampleTests
    {
        // tests/data/clenow_ticks.csv: CLE flat at 100 for 120 minutes, up 0.10 a minute to 108, then down
        // 0.10 a minute; each minute's second trade is 0.02 above its first while prices move.
        [Fact]
        public void SampleEntersLongExitsAndEntersShort()
        {
            Environment.SetEnvironmentVariable("RTSDF_TICKS_FILE", Path.Combine(InterfaceTests.RepoRoot(), "tests/data/clenow_ticks.csv"));
            var context = new TradingSystemContextT(new LoggerFactoryT(), ApiType.QUAREVIA_API, ApiType.QUAREVIA_API);
            context.Initialize();
            // The native factory gets the context's raw handle, and the pointer it returns is
            // wrapped in a TradingSystemT.
            var system = new TradingSystemT(TradingStrategyPlugin.QUAREVIA_RTSDF_TradingSystem_C(TradingSystemContextT.getCPtr(context).Handle, "Clenow", ""), false);
            system.Startup();

            // Entries and exits are looked up by number: entry 1 is the long side, entry 2 the
            // short side, and exit 3 closes the long.
            TradeEntryT longs = system.Entry(1), shorts = system.Entry(2);
            TradeExitT cover = system.Exit(3);
            Assert.Equal("ClenowLong", longs.Type);
            Assert.Equal(100.22, R.FillPrice(longs).Value(), 6);
            Assert.Equal(107.62, R.FillPrice(cover).Value(), 6);
            Assert.Equal(0, R.OpenPosition(longs).Value());
            Assert.Equal(102.92, R.FillPrice(shorts).Value(), 6);
            Assert.Equal(-1, R.OpenPosition(shorts).Value());
            // 107.62 - 100.22 = 7.40; the short is still open, so it adds nothing to closed
            // profit.
            Assert.Equal(107.62 - 100.22, R.ClosedNetProfit(system).Value(), 6);
            system.Shutdown();
        }
    }
}
