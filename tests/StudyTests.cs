using System;
using System.IO;
using rtsdf_simplified_interface;
using Xunit;
using R = rtsdf_simplified_interface.rtsdf_simplified_interface_charp_proxy;

namespace Tests
{
    public class StudyTests
    {
        static StudyT Series(params double[] values)
        {
            var s = R.ManualStudy();
            foreach (var v in values) s.Value(v);
            return s;
        }

        [Fact]
        public void MovingAveragesOfEachType()
        {
            var s = Series(1, 2, 3, 4, 5);
            Assert.Equal(4, R.MA(s, 3, MAType.Simple).Value(), 6);
            Assert.Equal(4.0625, R.MA(s, 3, MAType.Exponential).Value(), 6);   // alpha 0.5 from 1
            Assert.Equal(26.0 / 6, R.MA(s, 3, MAType.Weighted).Value(), 6);     // (3*5 + 2*4 + 1*3) / 6
            Assert.Equal(31.0 / 9, R.MA(s, 3, MAType.Smooth).Value(), 6);       // 2, 8/3, (16/3 + 5) / 3
            Assert.Equal(4, R.MA(s, 3, MAType.Centered).ValueByLag(1), 6);      // (3 + 4 + 5) / 3
        }

        [Fact]
        public void LevelsLagsAndOperators()
        {
            var s = Series(3, 1, 4, 1, 5, 9, 2);
            Assert.Equal(9, R.HiLevel(s, 3).Value());
            Assert.Equal(2, R.LoLevel(s, 3).Value());
            Assert.Equal(1, R.LoLevel(s, 3)[1].Value());
            Assert.Equal(9, s.Lag(1).Value());
            Assert.Equal(5, s[2].Value());
            // offsets as the add-in describes them: 1 = the first point ... 0 = the last, -1 = the one before
            Assert.Equal(new double[] { 3, 2, 9 }, new[] { s.ValueByOffset(1), s.ValueByOffset(0), s.ValueByOffset(-1) });
            var t = R.Constant(2);
            Assert.Equal(new double[] { 0, 1, 1 }, new[] { (s > t).Value(), (s > t).ValueByLag(1), (s >= t).Value() });
            Assert.Equal(new double[] { 0, 1 }, new[] { ((s > t) & (s < R.Constant(5))).ValueByLag(1), ((s > t) | (s < t)).ValueByLag(3) });
        }

        [Fact]
        public void AverageTrueRangeOfTimeBars()
        {
            // bar 1: 10 12 9 (range 3); bar 2: 10 11 (true range 11 - 9 = 2); bar 3: 8 (true range 11 - 8 = 3)
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "2026-01-05 10:00:00,ATRX,10,1\n2026-01-05 10:00:10,ATRX,12,1\n2026-01-05 10:00:20,ATRX,9,1\n" +
                "2026-01-05 10:01:00,ATRX,10,1\n2026-01-05 10:01:30,ATRX,11,1\n2026-01-05 10:02:00,ATRX,8,1\n");
            Environment.SetEnvironmentVariable("RTSDF_TICKS_FILE", file);
            var context = new TradingSystemContextT(new LoggerFactoryT(), ApiType.QUAREVIA_API, ApiType.QUAREVIA_API);
            var bars = R.TimedBar(1, context.MarketDataSource.AddInstrument("ATRX"));
            var atr = R.ATR(bars, 2);
            new TradingSystemT(context, new TradingSystemSettings("ATR")).Startup();
            Assert.Equal(new double[] { 2.5, 2.5, 3 }, new[] { atr.Value(), atr.ValueByLag(1), atr.ValueByLag(2) });
            Assert.Equal(new double[] { 8, 11, 9 }, new[] { bars.Close.Value(), bars.Close.ValueByLag(1), bars.Close.ValueByLag(2) });
        }

        [Fact]
        public void OrderGoesOutWhenSignalTurnsNonZeroOrChangesValue()
        {
            Environment.SetEnvironmentVariable("RTSDF_TICKS_FILE", "");
            var system = new TradingSystemT(new TradingSystemContextT(new LoggerFactoryT(), ApiType.QUAREVIA_API, ApiType.QUAREVIA_API), new TradingSystemSettings("When"));
            var when = R.ManualStudy(0);
            var entry = system.AddEntry("L").Buy(R.MarketOrder(1).Instrument("EP")).When(when);
            system.Startup();
            var placed = new System.Collections.Generic.List<uint>();
            foreach (var v in new double[] { 0, 1, 1, 2, 0, 0, 3 }) { when.Value(v); placed.Add(entry.NumberOfOrders()); }
            Assert.Equal(new uint[] { 0, 1, 1, 2, 2, 2, 3 }, placed);
        }
    }
}
