/*
 * Runs the add-in's sheet functions through ExcelHostRunner and checks both the returned cell
 * texts, keyed as Sheet!Cell, and the files the add-in writes. Each test gets its own empty folder
 * from TempDir and passes it as RTSDF_PLATFORM_DIR, so any CSV or log file found there comes from
 * that test's run. Most tests go through Run, while the instrument test calls ExcelHostRunner.Run
 * itself because it also sets a Q-formula file and a locale.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    // The add-in's instrument, CSV export and connectivity functions and its workbook-open rebuild,
    // each through a sheet script in the Excel host stand-in.
    public class AddinDataTests
    {
        /// <summary>
        /// A random name under the temp path gives a new, empty folder on every call, which is why
        /// the workbook-open test can expect exactly one log file with Single().
        /// </summary>
        static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Joins the lines with \n and sets only RTSDF_PLATFORM_DIR; a test that needs more
        /// environment variables has to call ExcelHostRunner.Run directly.
        /// </summary>
        static Dictionary<string, string> Run(string dir, params string[] lines) =>
            ExcelHostRunner.Run(string.Join("\n", lines), new Dictionary<string, string> { ["RTSDF_PLATFORM_DIR"] = dir });

        [Fact]
        public void InstrumentsSpreadsQFormulasAndExecutionPatterns()
        {
            // Each line has four semicolon-separated fields: QFormulaList shows the second line as
            // Q.XBT, then AGGR(BTC&CUS,L1,,1:1,0), 2 and {"p":2}, and QFormulaResolve turns Q.EPNQ
            // from the first line into EP-NQ.
            string dir = TempDir(), qformulas = Path.Combine(dir, "qformulas.txt");
            File.WriteAllText(qformulas, "1;EPNQ;EP-NQ;\n2;XBT;AGGR(BTC&CUS,L1,,1:1,0);{\"p\":2}\n");
            // RTSDF_QFORMULAS_FILE points the Q-formula functions at the file above, and LANG
            // selects a decimal-comma locale so that A4 and A16 test how numbers are written.
            var cells = ExcelHostRunner.Run(string.Join("\n",
                "A1: =TradeSystem(\"Demo\", 0)",
                "A2: =Instrument(\"F.US.EPU18\", \"EP\", 0.25, 12.5, \"USD\")",
                "A3: =Aggr(\"TYA?&ZNE?\")",
                "A4: =Spread(\"EP-ENQ\", , , 1, 1.2345)",
                "A5: =QFormula(\"Q.EPNQ\")",
                "A6: =QFormulaResolve(\"Q.EPNQ\")",
                "A7: =SpreadNativeSymbol(A5)",
                "A8: =ExecPattern_AggrLeg(ExecPattern_MTLO(0.4, 30, \"Market\"), ExecPattern_MMLO(0.6, 10), 2)",
                "A9: =ExecPattern_Aggr(A3, \"AcceptOverfills\", A8)",
                "A10: =ExecPattern_JsonString(A3)",
                "A11: =DefaultAggrExecPattern(A1, A10)",
                "A12: =ExecPattern_JsonString(A4, \"{\"\"s\"\":1}\")",
                "A13: =DefaultSpreadExecPattern(A1, ExecPattern_JsonString(A4))",
                "A14: =Instrument(\"F.US.ENQU18\")",
                "A15: =QFormula(\"Q1\")",
                "A16: =Aggr(\"A&B\", \"L2\", 0.25, 1.5, 1, 2.5)",
                "C1:F5: =QFormulaList()",
                "print"), new Dictionary<string, string> { ["RTSDF_PLATFORM_DIR"] = dir, ["RTSDF_QFORMULAS_FILE"] = qformulas, ["LANG"] = "de_DE.UTF-8" });

            Assert.Equal("EP", cells["Sheet1!A2"]);
            Assert.Equal("AGGR(TYA?&ZNE?,L1,,1:1,0)", cells["Sheet1!A3"]);
            Assert.Equal("SPREAD(EP-ENQ,L1,,1:1.2345,BA:BA,0,MATH)", cells["Sheet1!A4"]);   // decimal points on a decimal-comma locale
            // Aggr's trailing arguments fill the text in order: L2, then 0.25, then 1.5, 1 and 2.5
            // joined by colons, where A3 shows the defaults L1, an empty field and 1:1.
            Assert.Equal("AGGR(A&B,L2,0.25,1.5:1:2.5,0)", cells["Sheet1!A16"]);
            Assert.Equal("Q.EPNQ", cells["Sheet1!A5"]);
            Assert.Equal("EP-NQ", cells["Sheet1!A6"]);
            Assert.Equal("#NA", cells["Sheet1!A7"]);
            // A9 registers the pattern under A3's text plus .ExecPattern, and A10 then reads it
            // back through A3 itself, which is how AcceptOverfills and A8's leg get into its JSON.
            Assert.Equal("AGGR(TYA?&ZNE?,L1,,1:1,0).ExecPattern", cells["Sheet1!A9"]);
            Assert.Contains("\"AggregationOverfillMode\": \"AcceptOverfills\"", cells["Sheet1!A10"]);
            // Trace of A8: MTLO(0.4, 30, Market) gives AllocationPercent 0.4, Timeout 30 and an
            // empty MTLOMarket, MMLO(0.6, 10) gives 0.6 and NativeVisibleSize 10, and the final 2
            // becomes IgnoredQty.
            Assert.Contains("{\"Number\":1, \"IgnoredQty\":2, \"MTLOSpecification\":{\"AllocationPercent\":0.4,\"Timeout\":30,\"MTLOMarket\":{}}, " +
                "\"MMLOSpecification\":{\"AllocationPercent\":0.6,\"NativeVisibleSize\":10}}", cells["Sheet1!A10"]);
            Assert.Equal(cells["Sheet1!A10"], cells["Sheet1!A11"]);
            Assert.Equal("SPREAD(EP-ENQ,L1,,1:1.2345,BA:BA,0,MATH).ExecPattern", cells["Sheet1!A12"]);
            Assert.Equal("{\"s\":1}", cells["Sheet1!A13"]);
            Assert.Equal("F.US.ENQU18", cells["Sheet1!A14"]);
            Assert.Equal(new[] { "QFormulaName", "Q.EPNQ", "Q.XBT", "#N/A" }, new[] { "C1", "C2", "C3", "C4" }.Select(c => cells["Sheet1!" + c]));
            Assert.Equal(new[] { "AGGR(BTC&CUS,L1,,1:1,0)", "2", "{\"p\":2}" }, new[] { "D3", "E3", "F3" }.Select(c => cells["Sheet1!" + c]));
        }

        [Fact]
        public void FillsAndTradesAreSavedToCsvFilesAndImported()
        {
            string dir = TempDir(), folder = TempDir();
            // B1 is set only after the system and its rules exist. The fills follow a 1-second
            // wait, and the 2-second wait comes before print.
            var cells = Run(dir,
                "A1: =TradeSystem(\"Demo\", B1)",
                "A2: =Instrument(\"EP\", \"EP\", 0.25, 12.5, \"USD\")",
                "A3: =Market(\"EP\", 1)",
                "A4: =Buy(A3, B4, \"Long1\", A1)",
                "A5: =Exit(A4, A3, B5, \"Exit1\")",
                "A6: =CsvFills(A1, 1, \"" + folder + "\", \",\", \"Fills\")",
                "A7: =CsvTrades(A1, 1, , \"|\", C10)",
                "B1: 1",
                "wait 1",
                "A8: =AddFill(A4, 2, 100.5, TRUE)",
                "A9: =AddFill(A5, -1, 101, TRUE)",
                "wait 2",
                "print");

            string fills = Path.Combine(folder, "fills.csv"), trades = Path.Combine(dir, "private", "XLSTrader", "trades.csv");
            Assert.Equal("Import fills to Fills!$A$1 from " + fills, cells["Sheet1!A6"]);
            Assert.Equal("Import trades to Sheet1!$C$10 from " + trades, cells["Sheet1!A7"]);
            Assert.EndsWith(",Demo,Exit1,EP,,Sell,1,101", File.ReadAllLines(fills)[2]);
            // 1 lot in at 100.5 and out at 101, so the last field is 101 - 100.5 = 0.5.
            Assert.EndsWith("|Demo|Long1|Exit1|EP||Long|1|100.5|101|0.5", File.ReadAllLines(trades)[1]);
            Assert.Equal(new[] { "Trade", "Long1", "Exit1" }, new[] { "C1", "C2", "C3" }.Select(c => cells["Fills!" + c]));
            Assert.Equal(new[] { "Size", "2", "1" }, new[] { "G1", "G2", "G3" }.Select(c => cells["Fills!" + c]));
            // The C10 destination puts the header in row 10 and the trade in row 11.
            Assert.Equal(new[] { "Entry", "Long1", "Profit", "0.5" }, new[] { "E10", "E11", "M10", "M11" }.Select(c => cells["Sheet1!" + c]));
        }

        [Fact]
        public void ConnectivitySettingsPlaceholderVersionAndLog()
        {
            string dir = TempDir();
            string[] lines =
            {
                "A1: =IsMarketDataConnected()",
                "A2: =IsOrderRouterConnected()",
                "A3: =LineTime()",
                "A4: =LineTimeLag()",
                "A5: =ApiTimeout(20)",
                "A6: =OrderTransactionPerSecondLimit(5)",
                "A7: =XlsTraderVersion()",
                "C1:C4: =XlsTraderLog(\"Debug\", \"failed\", TRUE)",
                "D1:D2: =XlsTraderLog(\"Info\", \"failed\", FALSE)",
                "B1: =ApiTimeout(0)",
                "B2: =QFormula(\"Q.NOPE\")",
                "A8: =NAPlaceholder(\"...\")",
                "wait 1",
                "print",
            };
            var cells = Run(dir, lines);
            Assert.Equal(new[] { "1", "1", "...", "...", "Time-out is 20 seconds", "5", "1.1.5.0", "Show #N/A as \"...\"" },
                Enumerable.Range(1, 8).Select(i => cells["Sheet1!A" + i]));
            Assert.StartsWith(Path.Combine(dir, "log"), cells["Sheet1!C1"]);
            // C1 holds the log file's path. The QFormula failure from B2 is listed before the
            // ApiTimeout(0) failure from B1, which was entered earlier.
            Assert.Contains("DEBUG Excel: QFormula() failed: unknown QFormula Q.NOPE", cells["Sheet1!C2"]);
            Assert.Contains("DEBUG Excel: ApiTimeout() failed: Time-out should be greater than 0.", cells["Sheet1!C3"]);
            Assert.Equal("", cells["Sheet1!D2"]);

            cells = Run(dir, lines.Concat(new[] { "A8: =NAPlaceholder()", "wait 1", "print" }).ToArray());
            Assert.Equal(new[] { "#N/A", "#N/A", "Show $N/A as is" }, new[] { "A3", "A4", "A8" }.Select(c => cells["Sheet1!" + c]));
        }

        [Fact]
        public void WorkbookOpenRebuildResolvesFormulasBeforeTheirReferencesAndLogsWhatStaysMissing()
        {
            string dir = TempDir();
            var cells = Run(dir,
                "A1: =DefaultSpreadExecPattern(A2, \"P1\")",
                "B1: =CsvFills(A3, 0)",
                "A2: =TradeSystem(\"Demo\", 0)",
                "open",
                "print");

            // A1 gets P1 even though the A2 it refers to was entered after it, while B1 keeps its
            // error because A3 never holds a formula.
            Assert.Equal("P1", cells["Sheet1!A1"]);
            Assert.StartsWith("#ERROR CsvFills() failed: Trade system formula is missing.", cells["Sheet1!B1"]);
            string log = File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "log")).Single());
            Assert.Contains("DEBUG Excel: OnWorkbookOpen(Book.xlsx).", log);
            Assert.Contains("DEBUG Excel: Still missing formulas: 1.\n", log);
            Assert.Contains("DEBUG \t[Book.xlsx]Sheet1!$A$3\n", log);
        }

        [Theory]
        [InlineData("A2: =CsvFills(A1, 1, , \",\", 5)", "#ERROR CsvFills() failed: Invalid \"ImportDestination\" parameter: shall be either a cell reference or a sheet name (in quotes).")]
        [InlineData("A2: =CsvTrades(A1, 1, , \"x\")", "#ERROR CsvTrades() failed: Unknown CSV separator \"x\": shall be \"tab\", \",\", \";\" or \"|\".")]
        public void FormulaErrorsShowInTheirCells(string formula, string error)
        {
            // A1 holds a valid system, so each error comes from the argument under test: 5 is
            // neither a cell nor a quoted sheet name, and x is none of the listed separators.
            var cells = Run(TempDir(), "A1: =TradeSystem(\"Demo\", 0)", formula, "print");
            Assert.Equal(error, cells["Sheet1!A2"]);
        }
    }
}
