// Example host: does the trading platform's part for the sample plug-in. It makes the context (the
// engine stand-in's market data and order routing), calls the plug-in's entry point, starts the
// system it returns (which plays the market data) and prints fills, positions and profit.
using System;
using System.Globalization;
using rtsdf_simplified_interface;
using rtsdf_simplified_interface.sample;

namespace rtsdf_simplified_interface.example
{
    static class Program
    {
        /// <summary>
        /// An id the system's entries reject with ArgumentOutOfRangeException is tried as an exit;
        /// an id rejected by both gives null, which is what ends the loop in Main.
        /// </summary>
        static TradeT Find(TradingSystemT system, long id)
        {
            try { return system.Entry(id); } catch (ArgumentOutOfRangeException) { }
            try { return system.Exit(id); } catch (ArgumentOutOfRangeException) { return null; }
        }

        static int Main(string[] args)
        {
            var factory = new LoggerFactoryT();
            // The first argument, when given, is the log folder; without one the logs go to the
            // current directory.
            factory.LogFilePath(args.Length > 0 ? args[0] : ".");
            factory.LogFilePrefix("SampleHost");
            factory.Initialize();
            var context = new TradingSystemContextT(factory, ApiType.QUAREVIA_API, ApiType.QUAREVIA_API);
            context.Initialize();

            IntPtr inner = TradingStrategyPlugin.QUAREVIA_RTSDF_TradingSystem_C(TradingSystemContextT.getCPtr(context).Handle, "Clenow", "");
            // The false marks the wrapper as not owning the native system that the plug-in
            // returned.
            var system = new TradingSystemT(inner, false);
            system.Startup();

            var c = CultureInfo.InvariantCulture;
            // Ids are tried from 1 upward, and the first id that is neither an entry nor an exit
            // stops the listing, so any trade after a gap in the ids is not printed.
            for (long id = 1; Find(system, id) is TradeT trade; id++)
            {
                Console.WriteLine(trade.LogName);
                for (int o = 1; o <= trade.NumberOfOrders(); o++)
                {
                    OrderT order = trade.TradeOrder(o);
                    // Lags run from FillsCount-1 down to 0; with 3 fills the lags read are 2, 1
                    // and 0, so the fill at the largest lag prints first.
                    for (int lag = (int)order.FillsCount() - 1; lag >= 0; lag--)
                        Console.WriteLine(string.Format(c, "  fill {0:yyyy-MM-dd HH:mm:ss} {1} {2} @ {3:0.######}",
                            DateTime.FromOADate(rtsdf_simplified_interface_charp_proxy.Rtsdf2OleTime((long)rtsdf_simplified_interface_charp_proxy.FillTime(order).ValueByLag(lag))),
                            order.Side(), rtsdf_simplified_interface_charp_proxy.FillSize(order).ValueByLag(lag), rtsdf_simplified_interface_charp_proxy.FillPrice(order).ValueByLag(lag)));
                }
                if (trade is TradeEntryT entry)
                    Console.WriteLine(string.Format(c, "  open position {0}", rtsdf_simplified_interface_charp_proxy.OpenPosition(entry).Value()));
            }
            Console.WriteLine(string.Format(c, "closed net profit {0:0.######}", rtsdf_simplified_interface_charp_proxy.ClosedNetProfit(system).Value()));
            // Shutdown comes before Terminate, undoing the setup in reverse order.
            system.Shutdown();
            context.Terminate();
            return 0;
        }
    }
}
