// RTSDF C# interface

using System;
using rtsdf_simplified_interface;
using System.Runtime.InteropServices;
namespace rtsdf_simplified_interface.sample
{
    /// <summary>
    /// A trend-following system on one instrument. Long and short entries fire on a moving-average
    /// filter combined with a channel breakout. Each side exits on an ATR band below the channel
    /// high or above the channel low.
    /// </summary>
    class ClenowTradingSystem : TradingSystemT
    {
        readonly BarT _bars;
        readonly StudyT _signalBuy;
        readonly StudyT _signalLongCover;
        readonly StudyT _signalSell;
        readonly StudyT _signalShortCover;
        readonly TradeEntryT _long;
        readonly TradeEntryT _short;
        
        /// <summary>
        /// These are tuning values. Nothing in the shown code changes them, so the defaults here
        /// are the values the constructor uses.
        /// </summary>
        internal class Settings
        {
            public string Symbol {get; set;} = "CLE";
            
            public MAType FastMaType {get; set;} = MAType.Simple;
            
            public MAType SlowMaType {get; set;} = MAType.Simple;
            
            public int FastMaPeriod {get; set;} = 50;
            
            public int SlowMaPeriod {get; set;} = 100;
    
            public int ChannelPeriod {get; set;} = 50;
            
            public int AtrPeriod {get; set;} = 100;
    
            /// <summary>
            /// Sets the multiplier on ATR for the exit band. With AtrCount 3.0 and an ATR of 2, a
            /// long exits once close drops below the lagged channel high minus 6.
            /// </summary>
            public double AtrCount {get; set;} = 3.0;
            
            public double TradeRiskInPercent {get; set;} = 0.002;
            
            public int EntrySize {get; set;} = 1;
        };
        /// <summary>
        /// The field initializer runs before the base constructor and the constructor body, so _cfg
        /// is ready when the symbol and periods are read.
        /// </summary>
        readonly Settings _cfg = new Settings();

        public ClenowTradingSystem(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) { }

        public ClenowTradingSystem(TradingSystemContextT context, TradingSystemSettings settings): base(context, settings)           
        {
            InstrumentT instrument = context.MarketDataSource.AddInstrument(_cfg.Symbol);

            _long = AddEntry("ClenowLong");
            _short = AddEntry("ClenowShort");

            // Builds timed bars on the instrument using Active continuation and the "all" session.
            _bars = rtsdf_simplified_interface_charp_proxy.TimedBar(
                1, 
                instrument, 
                rtsdf_simplified_interface_charp_proxy.Continuation(ContinuationType.Active),
                rtsdf_simplified_interface_charp_proxy.Session("all"));

            // Buy combines two series with &: the fast MA at or above the slow MA, and close above
            // the channel high taken at index 1. The combined series is then lagged by one.
            _signalBuy = (rtsdf_simplified_interface_charp_proxy.MA(_bars.Close, _cfg.FastMaPeriod, _cfg.FastMaType) >= rtsdf_simplified_interface_charp_proxy.MA(_bars.Close, _cfg.SlowMaPeriod, _cfg.SlowMaType) & _bars.Close > rtsdf_simplified_interface_charp_proxy.HiLevel(_bars.Close, _cfg.ChannelPeriod)[1]).Lag(1);

            _signalSell = (rtsdf_simplified_interface_charp_proxy.MA(_bars.Close, _cfg.FastMaPeriod, _cfg.FastMaType) <= rtsdf_simplified_interface_charp_proxy.MA(_bars.Close, _cfg.SlowMaPeriod, _cfg.SlowMaType) & _bars.Close < rtsdf_simplified_interface_charp_proxy.LoLevel(_bars.Close, _cfg.ChannelPeriod)[1]).Lag(1);

            // The long exit band is met when close is under HiLevel lagged by one minus AtrCount
            // times ATR. The short exit mirrors it with LoLevel plus the same band.
            _signalLongCover = (_bars.Close < rtsdf_simplified_interface_charp_proxy.HiLevel(_bars.Close, _cfg.ChannelPeriod).Lag(1) - rtsdf_simplified_interface_charp_proxy.Constant(_cfg.AtrCount) * rtsdf_simplified_interface_charp_proxy.ATR(_bars, _cfg.AtrPeriod)).Lag(1);   

            _signalShortCover = (_bars.Close > rtsdf_simplified_interface_charp_proxy.LoLevel(_bars.Close, _cfg.ChannelPeriod).Lag(1) + rtsdf_simplified_interface_charp_proxy.Constant(_cfg.AtrCount) * rtsdf_simplified_interface_charp_proxy.ATR(_bars, _cfg.AtrPeriod)).Lag(1);   
 
            // The bars are registered as the system input, and each of the four signals is
            // attached to the bars as an input study.
            AddInput(_bars);
            _bars.AddInputStudy(_signalBuy);
            _bars.AddInputStudy(_signalSell);
            _bars.AddInputStudy(_signalLongCover);
            _bars.AddInputStudy(_signalShortCover);

            _long.Buy(rtsdf_simplified_interface_charp_proxy.MarketOrder(_cfg.EntrySize)).When(_signalBuy);
            _short.Sell(rtsdf_simplified_interface_charp_proxy.MarketOrder(_cfg.EntrySize)).When(_signalSell);
            
            // Each exit sizes its market order by OpenPosition of its parent entry, so a cover
            // closes that entry's whole open position rather than EntrySize.
            _long.AddExit("LongCover").Sell(rtsdf_simplified_interface_charp_proxy.MarketOrder().Size(rtsdf_simplified_interface_charp_proxy.OpenPosition(
                _long))).When(_signalLongCover);
            _short.AddExit("ShortCover").Buy(rtsdf_simplified_interface_charp_proxy.MarketOrder().Size(rtsdf_simplified_interface_charp_proxy.OpenPosition(
                _short))).When(_signalShortCover);
        }
        
        public override void Initialize()
        {
            base.Initialize();
        }
    }

    public static class TradingStrategyPlugin
    {
        public static IntPtr QUAREVIA_RTSDF_TradingSystem_C(IntPtr context,
            [MarshalAs(UnmanagedType.LPStr)] string tsysName,
            [MarshalAs(UnmanagedType.LPStr)] string cfgFile)
        {
            // Wraps the raw context pointer, creates owning settings named tsysName, builds the
            // system and returns its native object pointer. The LPStr attributes marshal both
            // names as ANSI char pointers.
            ClenowTradingSystem tradingSystem = new ClenowTradingSystem(new TradingSystemContextT(context.ToInt64()), new TradingSystemSettings(tsysName));
            return (IntPtr)tradingSystem.InnerObjectPtr();
        }
    }
}
