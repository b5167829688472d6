/*
 * Each test writes a script of cell entries, waits in seconds and a final print, passes it to
 * ExcelHostRunner.Run and compares the cell texts it returns, keyed as Sheet!Cell. A trade system
 * is usually created with its Started cell at 0 and raised to 1 only once its rules are entered,
 * because a system that is started as it is created is refused. Signals come from changing a
 * rule's When cell, each new value giving one signal. Fills come either from a temporary ticks
 * file named by RTSDF_TICKS_FILE or from AddFill.
 */
using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace Tests
{
    // The add-in's trade system, order, execution instruction, order study, fill, position and profit study and log
    // functions from sheet scripts in the Excel host stand-in, through the add-in's own code and the engine stand-in. Cells hold the values of the
    // script's last `print`. The engine stand-in's instruments have a tick of 0.01 worth 10.
    public class AddinTests
    {
        [Fact]
        public void FormulasShowTheTextsOfTheirObjects()
        {
            var cells = ExcelHostRunner.Run(@"
A1: =TradeSystem(""Demo"", 0)
A2: =Market(""EP"", 2)
A3: =Buy(A2, B3, ""Long1"", A1)
B3: 0
A4: =Buy(A9, B3, ""Long2"", A1)
print");
            Assert.Equal("Demo", cells["Sheet1!A1"]);
            Assert.Equal("Market 2 EP", cells["Sheet1!A2"]);
            Assert.Equal("Long1 = Buy Market 2 EP when $B$3", cells["Sheet1!A3"]);
            // A9 is empty, so Buy fails, and the message gives the absolute address of the missing
            // cell.
            Assert.Equal("#ERROR Buy() failed: Order formula is missing. No Excel formula found at $A$9. Try Ctrl+Alt+F9", cells["Sheet1!A4"]);
        }

        [Fact]
        public void TradeSystemRulesAndSettingsReachTheRunningSystem()
        {
            // C3 drives Long1, C4 drives both Short1 and the system's exit Out, and C6 drives
            // Long2. B1 and H1 start at 0 so that both systems can be started later.
            var cells = ExcelHostRunner.Run(@"
A1: =TradeSystem(""Demo"", B1)
B1: 0
A2: =Market(, 1)
A3: =Buy(A2, C3, ""Long1"", A1)
C3: 0
A4: =Sell(A2, C4, ""Short1"", A1)
C4: 0
A5: =Exit(A1, A7, C4, ""Out"")
A6: =Buy(A2, C6, ""Long2"", A1)
A7: =Market(, 1, , ""Sell"")
C6: 0
B7: =DefaultSymbol(A1, ""EP"")
B8: =DefaultAccount(A1, ""ACC1"")
B9: =DefaultDuration(A1, ""GTC"")
B10: =DisableNewEntries(A1, 0, C10, ""NoShorts"")
C10: 1
B11: =MaxPyramid(1, A6)
B12: =CancelAll(A3, C12)
C12: FALSE
B13: =AddFill(A3, 2, 100, C13)
C13: FALSE
D3: =NumberOfOrders(A3)
D4: =NumberOfOrders(A4)
D5: =NumberOfOrders(A5)
D6: =NumberOfOrders(A6)
E3: =NumberOfWorking(A3)
E4: =OpenPosition(A1)
F1:F3: =AllOrdersLog(A5)
G1: =TradeSystem(""Two"", H1)
H1: 0
B1: 1
H1: 1
wait 1
C3: 1
C4: 1
C6: 1
wait 0.5
C3: 2
C6: 2
wait 0.5
C12: TRUE
C13: TRUE
H1: 0
wait 0.5
I1: =TradeSystem(""Now"", 1)
C3: 3
wait 0.5
print");
            Assert.StartsWith("Demo - Started", cells["Sheet1!A1"]);
            // Two was started and then stopped again when H1 went back to 0, so its cell shows
            // just the name, with no Started suffix.
            Assert.Equal("Two", cells["Sheet1!G1"]);
            // I1 is created with Started already at 1, the case the message refuses.
            Assert.Equal("#ERROR TradeSystem() failed: Attempt to immediately start just created trade system. Please reset 'Started' parameter to 0, make sure all formulas are ready and re-try.", cells["Sheet1!I1"]);
            // The second argument sets Longs and C10 sets Shorts, so 0 and 1 block short entries
            // only.
            Assert.Equal("DisableNew(Longs=0, Shorts=1, Demo)", cells["Sheet1!B10"]);
            Assert.Equal("3", cells["Sheet1!D3"]);   // 0 -> 1 -> 2 -> 3: three orders
            Assert.Equal("0", cells["Sheet1!D4"]);   // shorts disabled
            Assert.Equal("1", cells["Sheet1!D5"]);   // the system's exit
            Assert.Equal("1", cells["Sheet1!D6"]);   // the second skipped by MaxPyramid
            Assert.Equal("1", cells["Sheet1!E3"]);   // two cancelled; the third, placed after, is not
            // This run has no ticks file, so the position of 2 comes only from AddFill's 2 lots on
            // Long1 when C13 turned TRUE.
            Assert.Equal("2", cells["Sheet1!E4"]);
            // Shows the rule and C12's state once C12 is TRUE.
            Assert.Equal("CancelAll(Long1;True)", cells["Sheet1!B12"]);
            Assert.StartsWith("Added at ", cells["Sheet1!B13"]);
            Assert.Contains("Sell 1 Market EP GTC Acct=ACC1 ", cells["Sheet1!F3"]);   // the defaults on the exit's order
        }

        [Fact]
        public void SystemDefaultsAndLimitsReachItsOrders()
        {
            var cells = ExcelHostRunner.Run(@"
A1: =TradeSystem(""Demo"", B1)
B1: 0
A2: =Market(""EP"", 1)
A3: =Buy(A2, C3, ""Long1"", A1)
C3: 0
B5: =DefaultHedgeType(A1, ""H"")
B6: =DefaultMiFIDAlgoId(A1, ""ALGO9"")
B7: =IsReversalSystem(A1, TRUE)
B8: =LeaveOrdersWorkingOnStop(A1, TRUE)
B9: =MaxPosition(1, A3)
D1: =NumberOfOrders(A3)
D2: =NumberOfWorking(A3)
E1:E3: =AllOrdersLog(A1)
B1: 1
wait 1
C3: 1
wait 0.3
C3: 2
wait 0.3
B1: 0
wait 0.5
print");
            // the second signal is skipped: working 1 + new 1 exceeds MaxPosition 1; the order stays working on stop
            Assert.Equal(new[] { "1", "1", "1 orders:" }, new[] { cells["Sheet1!D1"], cells["Sheet1!D2"], cells["Sheet1!E1"] });
            // H is spelled out as Hedge, and both values come from the system defaults because
            // Long1's Market formula sets neither.
            Assert.Contains(" Hedge=Hedge MiFID=ALGO9 Working", cells["Sheet1!E3"]);
            // The TRUE of IsReversalSystem shows as Reversal, and MaxPosition names the rule it
            // limits.
            Assert.Equal(new[] { "Hedge type is: Hedge", "Reversal", "LeaveOrdersOnStop(Demo)", "MaxPosition(1, Long1)" },
                new[] { cells["Sheet1!B5"], cells["Sheet1!B7"], cells["Sheet1!B8"], cells["Sheet1!B9"] });
        }

        [Fact]
        public void OrdersTakeTheirSizesPricesAndCells()
        {
            // C3 is the signal of every rule here, so its change to 1 places Long1's limit,
            // Short1's stop and the orders of both exits at once.
            var cells = ExcelHostRunner.Run(@"
A1: =TradeSystem(""Demo"", B1)
B1: 0
A2: =Limit(""EP"", C2, D2, ""GTC"", , , ""ACC2"")
C2: 2
D2: 99.5
A3: =Buy(A2, C3, ""Long1"", A1)
C3: 0
A4: =Stop(""EP"", SetTotalSize(3), 105)
A5: =Sell(A4, C3, ""Short1"", A1)
A6: =StopLimit(""EP"", SetWorkingSize(1), 98, 97.5, ""FOK"")
A7: =Exit(A3, A6, C3, ""Out1"")
A8: =Market(""EP"", 1, ""GTD 2030-01-02"", ""Sell"", , ""ACC3"")
A9: =Exit(A1, A8, C3, ""Out2"")
D3: =OrderSize(A3, 0)
D4: =OrderLimitPrice(A3, 0)
D5: =OrderStopPrice(A5, 0)
D6: =OrderSize(A5, 0)
D7: =OrderSize(A7, 0)
E1:E3: =AllOrdersLog(A3)
F1:F3: =AllOrdersLog(A9)
B1: 1
wait 1
C3: 1
wait 0.5
C2: 4
wait 0.1
D2: 99.75
wait 0.5
print");
            // (the wait: the log sees an order's change by its change time, and two entries in one millisecond are one change)
            Assert.Equal("Limit 4 EP @ 99.75", cells["Sheet1!A2"]);
            // C2 went from 2 to 4 and D2 from 99.5 to 99.75; the Limit text and the Buy text that
            // embeds it both follow, and D3 and D4 show the order took the new size and price.
            Assert.Equal("Long1 = Buy Limit 4 EP @ 99.75 when $C$3", cells["Sheet1!A3"]);
            Assert.Equal("Stop 3 EP @ 105", cells["Sheet1!A4"]);
            Assert.Equal("StopLimit 1 EP @ 98 / 97.5", cells["Sheet1!A6"]);
            Assert.Equal("Sell Market 1 EP", cells["Sheet1!A8"]);
            // SetTotalSize(3) gives Short1's order 3 lots, SetWorkingSize(1) gives Out1's order 1,
            // and 105 is the Stop's price read back by OrderStopPrice.
            Assert.Equal(new[] { "4", "99.75", "105", "3", "1" }, new[] { cells["Sheet1!D3"], cells["Sheet1!D4"], cells["Sheet1!D5"], cells["Sheet1!D6"], cells["Sheet1!D7"] });
            Assert.EndsWith(" Long1: Working Buy Limit 4 EP @ 99.75", cells["Sheet1!E2"]);
            Assert.Contains(" GTC Acct=ACC2 ", cells["Sheet1!E3"]);   // the order's own log
            // Out2's Market was given Sell, a GTD duration and ACC3, and its order log repeats all
            // three.
            Assert.Contains(" Sell 1 Market EP GTD Acct=ACC3 ", cells["Sheet1!F3"]);
        }

        [Fact]
        public void ExecutionInstructionsGiveTheirTagsAndReachTheOrders()
        {
            var cells = ExcelHostRunner.Run(@"
A1: =AllOrNothing()
A2: =CancelIfPriceIsInvalid()
A3: =Funari()
A4: =Iceberg(5)
A5: =MarketIfTouch()
A6: =OpenCloseInstruction(""Close"")
A7: =QuantityTriggeredStop(2)
A8: =ShortSale(""L1"")
A9: =Trailing(4, ""BestBid"")
A10: =ExecInstr(A1, A2, A3, A5, A8, A9)
B1: =Market(""EP"", 1, , , A10)
B2: =Stop(""EP"", 1, 105, , , ExecInstr(A4, A7))
B3: =Market(""EP"", 1, , , A4)
B4: =Limit(""EP"", 1, 100, , , A7)
B5: =Market(""EP"", 1, , , A6)
B6: =Buy(B5, C6, ""Long1"", B7)
B7: =TradeSystem(""Demo"", 0)
print");
            // The BestBid argument appears lowercased, and the parameters inside a tag are
            // separated by a semicolon.
            Assert.Equal(new[] { "$EI_AON()", "$EI_XIP()", "$EI_FUN()", "$EI_ICE(5)", "$EI_MIT()", "$EI_OC(Close)", "$EI_QTS(2)", "$EI_SS(L1)", "$EI_TRAIL(4;bestbid)" },
                new[] { cells["Sheet1!A1"], cells["Sheet1!A2"], cells["Sheet1!A3"], cells["Sheet1!A4"], cells["Sheet1!A5"], cells["Sheet1!A6"], cells["Sheet1!A7"], cells["Sheet1!A8"], cells["Sheet1!A9"] });
            // ExecInstr joins the tags with + inside $EI(...), keeping the order of its arguments.
            Assert.Equal("$EI($EI_AON()+$EI_XIP()+$EI_FUN()+$EI_MIT()+$EI_SS(L1)+$EI_TRAIL(4;bestbid))", cells["Sheet1!A10"]);
            Assert.Equal("Market 1 EP", cells["Sheet1!B1"]);
            Assert.Equal("Stop 1 EP @ 105", cells["Sheet1!B2"]);
            // Instructions are checked against the order type. Iceberg and QuantityTriggeredStop
            // pass together on the Stop in B2, but Iceberg is refused on a Market and
            // QuantityTriggeredStop on a Limit.
            Assert.Equal("#ERROR Market() failed: Iceberg execution instruction is not applicable to Market orders", cells["Sheet1!B3"]);
            Assert.Equal("#ERROR Limit() failed: Quantity triggered stop execution instruction is only applicable to Stop or StopLimit orders", cells["Sheet1!B4"]);
            // Close passes on the Market in B5 and is refused only when a Buy uses that order as
            // its entry.
            Assert.Equal("#ERROR Buy() failed: Invalid OpenCloseInstruction() for entry order: \"Close\".", cells["Sheet1!B6"]);
        }

        [Fact]
        public void OrderStudiesFollowTheOrders()
        {
            var cells = ExcelHostRunner.Run(@"
A1: =TradeSystem(""Demo"", B1)
B1: 0
A2: =Limit(""EP"", 2, C2)
C2: 99.5
A3: =Buy(A2, C3, ""Long1"", A1)
C3: 0
A4: =StopLimit(""EP"", 1, 98, 97.5)
A5: =Exit(A3, A4, C5, ""Out1"")
C5: 0
A6: =CancelAll(A5, C6)
C6: FALSE
D1: =NumberOfOrders(A3)
D2: =NumberOfWorking(A3)
D3: =OrderStatus(A3, 0)
D4: =OrderSize(A3, 0)
D5: =WorkingSize(A3, 0)
D6: =OrderLimitPrice(A3, 0)
D7: =WorkingLimitPrice(A3, 0)
D8: =OrderPlaceTime(A3, 0)
D9: =WorkingPlaceTime(A3, 0)
D10: =OrderFilledSize(A3, 0)
D11: =OrderAverageFillPrice(A3, 0)
D12: =OrderStopPrice(A5, 0)
D13: =WorkingStopPrice(A5, 0)
D14: =OrderStatus(A5, 0)
D15: =NumberOfWorking(A5)
B1: 1
wait 1
C3: 1
C5: 1
wait 0.5
C2: 99.75
C6: TRUE
wait 0.5
print");
            // Moving C2 from 99.5 to 99.75 while Long1's order is working leaves a single order
            // that carries the new limit, not a second order.
            Assert.Equal(new[] { "1", "1", "Working", "2", "2", "99.75", "99.75" },
                new[] { cells["Sheet1!D1"], cells["Sheet1!D2"], cells["Sheet1!D3"], cells["Sheet1!D4"], cells["Sheet1!D5"], cells["Sheet1!D6"], cells["Sheet1!D7"] });
            // Times come back as OLE Automation date numbers in invariant format, so the check
            // asks only for a value within a day of now.
            double placed = double.Parse(cells["Sheet1!D8"], CultureInfo.InvariantCulture);
            Assert.InRange(placed, DateTime.Now.AddDays(-1).ToOADate(), DateTime.Now.AddDays(1).ToOADate());
            // The price change leaves the working place time equal to the order's place time.
            Assert.Equal(cells["Sheet1!D8"], cells["Sheet1!D9"]);
            // With no fill, the filled size is 0 and the average price is #N/A. C6 cancelled
            // Out1's order, so its stop price 98 is still readable while the working stop price
            // becomes #N/A and the working count 0.
            Assert.Equal(new[] { "0", "#N/A", "98", "#N/A", "Canceled", "0" },
                new[] { cells["Sheet1!D10"], cells["Sheet1!D11"], cells["Sheet1!D12"], cells["Sheet1!D13"], cells["Sheet1!D14"], cells["Sheet1!D15"] });
        }

        [Fact]
        public void OrderStudiesAtAnOffsetShowTheirOwnOrder()
        {
            // EP trades at 101 every 20 ms, at 100 (2 lots, then 1) after 2 seconds: the limit order 1 fills there,
            // order 2 (no limit price) has failed before.
            var ticks = System.IO.Path.GetTempFileName();
            // The expression 2 - i % 2 gives 2 for i = 100 and 1 for i = 101; every other line is
            // 101,5, and each line adds i * 1000 to its first field.
            System.IO.File.WriteAllLines(ticks, Enumerable.Range(0, 200).Select(i => (1767621600000L + i * 1000) + ",EP," + (i == 100 || i == 101 ? "100," + (2 - i % 2) : "101,5")));
            var cells = ExcelHostRunner.Run(@"
A1: =TradeSystem(""Demo"", B1)
B1: 0
A2: =Limit(""EP"", 3, C2)
C2: 100
A3: =Buy(A2, C3, ""Long1"", A1)
C3: 0
D1: =OrderStatus(A3, 0)
D2: =OrderStatus(A3, -1)
D3: =OrderFilledSize(A3, 0)
D4: =OrderFilledSize(A3, -1)
D5: =OrderAverageFillPrice(A3, -1)
B1: 1
wait 0.3
C3: 1
wait 0.2
C2:
C3: 2
wait 2.5
print", new System.Collections.Generic.Dictionary<string, string> { { "RTSDF_TICKS_FILE", ticks }, { "RTSDF_TICKS_PACE_MS", "20" } });
            // Offset 0 reads the newest order and -1 the one before it. The 3-lot limit at 100
            // takes the 2 lots and then the 1, for an average of (2 × 100 + 1 × 100) / 3 = 100;
            // the empty C2 gives the second order no price.
            Assert.Equal(new[] { "Failed", "Filled", "0", "3", "100" },
                new[] { cells["Sheet1!D1"], cells["Sheet1!D2"], cells["Sheet1!D3"], cells["Sheet1!D4"], cells["Sheet1!D5"] });
        }

        [Fact]
        public void FillPositionAndProfitStudiesFollowTheFills()
        {
            // F1 and F2 turn TRUE together, adding both entry fills, and C5 and F3 change in one
            // step, placing the exit's order and its fill together.
            var cells = ExcelHostRunner.Run(@"
A1: =TradeSystem(""Demo"", B1)
B1: 0
B2: =DefaultSymbol(A1, ""EP"")
A2: =Market(""EP"", 2)
A3: =Buy(A2, C3, ""Long1"", A1)
C3: 0
A4: =Market(, 1)
A5: =Exit(A3, A4, C5, ""Out1"")
C5: 0
E1: =AddFill(A3, 1, 100.5, F1)
F1: FALSE
E2: =AddFill(A3, 1, 101.5, F2)
F2: FALSE
E3: =AddFill(A5, -1, 103, F3)
F3: FALSE
D1: =OrderStatus(A3, 0)
D2: =OpenPosition(A3)
D3: =AverageEntryPrice(A3)
D4: =ClosedNetProfit(A3)
D5: =ClosedNetProfit(A3, , , ""Ticks"")
D6: =ClosedNetProfit(A1, , , ""Price"")
D7: =OpenTradeEquity(104, A3)
D8: =NumberOfOpenEntries(A3)
D9: =OpenEntryPrice(A3, 0)
D10: =OpenEntrySize(A3, 0)
D11: =FillPrice(A3, 0)
D12: =FillSize(A5, 0)
D13: =TradeProfit(A5, 0, ""Ticks"")
D14: =TradeSize(A5, 0)
D15: =OpenPosition(A1, ""Long"")
D16: =AverageEntryPrice(A1)
G1: =OpenEntryTime(A3, 0)
G2: =FillTime(A5, 0)
G3: =TradeTime(A5, 0)
G4: =OpenPosition(A3)
B1: 1
wait 1
C3: 1
wait 0.5
F1: TRUE
F2: TRUE
wait 0.5
C5: 1
F3: TRUE
wait 0.5
print");
            // Long1's order stays Working although AddFill added one lot to its 2-lot size twice.
            Assert.Equal("Working", cells["Sheet1!D1"]);
            // Fills 1 @ 100.5 and 1 @ 101.5, then the exit's 1 @ 103 closes the first (FIFO): 2.5 = 250 ticks = 2500
            // (the exit's order trades the system's default symbol).
            Assert.Equal(new[] { "1", "101.5", "2500", "250", "2.5", "2500", "1", "101.5", "1", "101.5", "1", "250", "1", "1", "101.5" },
                new[] { cells["Sheet1!D2"], cells["Sheet1!D3"], cells["Sheet1!D4"], cells["Sheet1!D5"], cells["Sheet1!D6"], cells["Sheet1!D7"], cells["Sheet1!D8"],
                        cells["Sheet1!D9"], cells["Sheet1!D10"], cells["Sheet1!D11"], cells["Sheet1!D12"], cells["Sheet1!D13"], cells["Sheet1!D14"], cells["Sheet1!D15"], cells["Sheet1!D16"] });
            // D7 values the remaining lot at 104: 104 - 101.5 = 2.5 = 250 ticks = 2500. The
            // offset-0 reads D9 and D11 give that newest lot's 101.5.
            Assert.Equal(cells["Sheet1!D2"], cells["Sheet1!G4"]);
            // As with the order studies, times are only checked to lie within a day of now.
            foreach (var time in new[] { "Sheet1!G1", "Sheet1!G2", "Sheet1!G3" })
                Assert.InRange(double.Parse(cells[time], CultureInfo.InvariantCulture), DateTime.Now.AddDays(-1).ToOADate(), DateTime.Now.AddDays(1).ToOADate());
        }

        [Fact]
        public void OrderLogsListTheirOrdersNewestFirst()
        {
            // C6 cancels Long1's first order and goes back to FALSE before C3 changes again, so
            // the second Long1 order keeps working. Short1's Market has no symbol and the system
            // has no DefaultSymbol, so its order fails.
            var cells = ExcelHostRunner.Run(@"
A1: =TradeSystem(""Demo"", B1)
B1: 0
A2: =Market(""EP"", 1)
A3: =Buy(A2, C3, ""Long1"", A1)
C3: 0
A4: =Market(, 1)
A5: =Sell(A4, C5, ""Short1"", A1)
C5: 0
A6: =CancelAll(A3, C6)
C6: FALSE
D1:D12: =AllOrdersLog(A1)
E1:E3: =WorkingOrdersLog(A1)
F1:F3: =CancelledOrdersLog(A3)
G1:G3: =FailedOrdersLog(A5)
H1:H2: =FilledOrdersLog(A1)
I1:I8: =AllOrdersLog(A3)
B1: 1
wait 1
C3: 1
wait 0.3
C6: TRUE
wait 0.3
C6: FALSE
C5: 1
wait 0.3
C3: 2
wait 0.5
print");
            // Each order gives its state row, then its own log rows (indented).
            Func<string, int, string[]> states = (column, rows) => Enumerable.Range(2, rows - 1).Select(r => cells["Sheet1!" + column + r])
                .Where(x => !x.StartsWith(" ") && x != "#N/A").ToArray();
            // Newest first puts the second Long1 order ahead of Short1, and the cancelled first
            // Long1 order comes last; rows past the end of the list hold #N/A, which states drops.
            var all = states("D", 12);
            Assert.Equal("3 orders:", cells["Sheet1!D1"]);
            Assert.Equal(3, all.Length);
            Assert.EndsWith(" Long1: Working Buy Market 1 EP", all[0]);
            Assert.Contains(" Short1: Failed Sell Market 1: No instrument", all[1]);
            Assert.EndsWith(" Long1: Canceled Buy Market 1 EP", all[2]);
            Assert.StartsWith("    ", cells["Sheet1!D3"]);
            // No order was filled, so H1 counts 0 and the spare row H2 is #N/A.
            Assert.Equal(new[] { "1 working orders:", "1 cancelled orders:", "1 failed orders:", "0 filled orders:", "#N/A", "2 orders:" },
                new[] { cells["Sheet1!E1"], cells["Sheet1!F1"], cells["Sheet1!G1"], cells["Sheet1!H1"], cells["Sheet1!H2"], cells["Sheet1!I1"] });
            // Each filtered log repeats the full log's state row: the working order in E2, the
            // cancelled one in F2 and the failed one in G2.
            Assert.Equal(new[] { all[0], all[2], all[1] }, new[] { cells["Sheet1!E2"], cells["Sheet1!F2"], cells["Sheet1!G2"] });
            // A3's own log lists only Long1's two orders, still newest first.
            Assert.Equal(new[] { all[0], all[2] }, states("I", 8));
        }

        [Fact]
        public void OrdersFillAgainstLiveMarketData()
        {
            // EP trades at 4500.25 every 20 ms of the run (RTSDF_TICKS_PACE_MS): the entry's order fills at the next one.
            var ticks = System.IO.Path.GetTempFileName();
            // 500 lines at 20 ms make 10 s of prices, more than the run's 1.5 s of waits, and all
            // are at 4500.25, so any fill is at that price.
            System.IO.File.WriteAllLines(ticks, Enumerable.Range(0, 500).Select(i => (1767621600000L + i * 1000) + ",EP,4500.25,5"));
            var cells = ExcelHostRunner.Run(@"
A1: =TradeSystem(""Live"", B1)
B1: 0
A2: =Market(""EP"", 2)
A3: =Buy(A2, C3, ""Long1"", A1)
C3: 0
D1: =OrderStatus(A3, 1)
D2: =OrderAverageFillPrice(A3, 1)
D3: =OpenPosition(A3)
E1:E3: =FilledOrdersLog(A1)
B1: 1
wait 0.5
C3: 1
wait 1
print", new System.Collections.Generic.Dictionary<string, string> { { "RTSDF_TICKS_FILE", ticks }, { "RTSDF_TICKS_PACE_MS", "20" } });
            // The 2-lot Market order fills in full, giving an open position of 2 and one entry in
            // the filled-orders log.
            Assert.Equal(new[] { "Filled", "4500.25", "2", "1 filled orders:" },
                new[] { cells["Sheet1!D1"], cells["Sheet1!D2"], cells["Sheet1!D3"], cells["Sheet1!E1"] });
            Assert.EndsWith(" Long1: Filled Buy Market 2 EP", cells["Sheet1!E2"]);
        }

        [Fact]
        public void MissingOrWrongReferencesShowTheirErrors()
        {
            var cells = ExcelHostRunner.Run(@"
A1: =TradeSystem(""Demo"", 0)
A2: =Market(""EP"", 2)
A3: =Buy(A2, C3, ""Long1"")
A4: =Sell(A2, C3, ""Short1"", A2)
A5: =Exit(, A2, C3, ""Out"")
A6: =Exit(A2, A2, C3, ""Out"")
A7: =OpenPosition(A2)
A8: =AddFill(A20, 1, 100, TRUE)
A9: =NumberOfOrders(A1)
print");
            // Each cell gets a missing reference or a reference of the wrong kind; the message
            // names the parameter and, where a cell was given, its absolute address.
            Assert.Equal("#ERROR Buy() failed: Missing required parameter \"System\".", cells["Sheet1!A3"]);
            Assert.Equal("#ERROR Sell() failed: Trade system formula is missing at $A$2.", cells["Sheet1!A4"]);
            Assert.Equal("#ERROR Exit() failed: Missing required parameter \"Formula\".", cells["Sheet1!A5"]);
            Assert.Equal("#ERROR Exit() failed: \"Formula\" parameter should be an Excel reference to cell with either Buy() or Sell() or TradeSystem() formula.", cells["Sheet1!A6"]);
            Assert.Equal("#ERROR OpenPosition() failed: Parameter \"Formula\"=$A$2 should be an Excel reference to either TradeSystem(), Buy() or Sell().", cells["Sheet1!A7"]);
            // Only a reference to an empty cell adds the note that no formula was found: A20 is
            // empty, while A2 in A7 and A1 in A9 hold formulas of the wrong kind.
            Assert.Equal("#ERROR AddFill() failed: Parameter \"Formula\"=$A$20 should be an Excel reference to either Buy(), Sell() or Exit() formula. No Excel formula found at $A$20. Try Ctrl+Alt+F9", cells["Sheet1!A8"]);
            Assert.Equal("#ERROR NumberOfOrders() failed: Parameter \"Formula\"=$A$1 should be an Excel reference to either Buy(), Sell() or Exit() formula.", cells["Sheet1!A9"]);
        }

        [Fact]
        public void SizesPricesAndSignalsThatAreNotNumbersShowTheirErrors()
        {
            var cells = ExcelHostRunner.Run(@"
A1: =Market(""EP"", ""abc"")
A2: =Limit(""EP"", 1, B2)
B2: ""x""
A3: =StopLimit(""EP"", 1, 100, ""y"")
A4: =SetTotalSize(""z"")
A5: =TradeSystem(""Demo"", 0)
A6: =Buy(Market(""EP"", ""abc""), B6, ""Long1"", A5)
A7: =Market(""EP"", 1)
A8: =Buy(A7, B8, ""Long2"", A5)
B8: ""w""
print");
            // Only the start of each message is fixed and the rest comes from the failed
            // conversion, hence StartsWith.
            Assert.StartsWith("#ERROR Market() failed: Invalid \"Size\" parameter: should be either an integer value or not set. Failed to convert \"abc\" to an integer: ", cells["Sheet1!A1"]);
            Assert.StartsWith("#ERROR Limit() failed: Invalid \"Price\" parameter: should be either a numeric value or not set. Failed to convert \"x\" to a number: ", cells["Sheet1!A2"]);
            Assert.StartsWith("#ERROR StopLimit() failed: Invalid \"LimitPrice\" parameter: should be either a numeric value or not set. Failed to convert \"y\" to a number: ", cells["Sheet1!A3"]);
            Assert.StartsWith("#ERROR TotalSize() failed: Invalid \"Size\" parameter: should be either an integer value or not set. Failed to convert \"z\" to an integer: ", cells["Sheet1!A4"]);
            Assert.Equal(cells["Sheet1!A1"], cells["Sheet1!A6"]);   // an order formula's error passes on to its rule
            // A text value in the When cell fails with the same wording as a numeric parameter.
            Assert.StartsWith("#ERROR Buy() failed: Invalid \"When\" parameter: should be either a numeric value or not set. Failed to convert \"w\" to a number: ", cells["Sheet1!A8"]);
        }

        [Fact]
        public void AnEmptySystemNameIsRefusedAnEmptyRuleNameIsNot()
        {
            var cells = ExcelHostRunner.Run(@"
A1: =TradeSystem("""", 0)
A2: =TradeSystem(""Demo"", 0)
A3: =Market(""EP"", 1)
A4: =Buy(A3, C4, """", A2)
print");
            Assert.Equal("#ERROR TradeSystem() failed: Please specify trade system name.", cells["Sheet1!A1"]);
            // An empty rule name drops the name and its equals sign from the text, compare Long1 =
            // ... in the first test.
            Assert.Equal("Buy Market 1 EP when $C$4", cells["Sheet1!A4"]);
        }
    }
}
