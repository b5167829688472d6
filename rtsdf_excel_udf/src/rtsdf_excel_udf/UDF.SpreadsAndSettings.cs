/*
 * Excel worksheet functions that turn cell arguments into spread and aggregation formula text,
 * build execution-pattern JSON, and store add-in and trading-system settings. ExecPattern_AggrLeg
 * builds the JSON members for one leg, and ExecPattern_Aggr joins up to four of them into a full
 * pattern. That pattern is cached in s_AggrExecPatterns under the formula text and attached to the
 * instrument that MarketDataSource resolves. The setting functions write either to the global
 * AddinSettings or to the Settings of the trade system found through GetTradeSystemUDF, and then
 * return a confirmation string. The status functions return whatever RtdServer.ApiUDF gives for a
 * new study object, and private extension helpers turn an ExcelReference into A1 or
 * sheet-qualified text.
 */
using ExcelDna.Integration;
using rtsdf_simplified_interface;
using System;
using System.Linq;
using static System.FormattableString;

namespace rtsdf_excel_udf
{
    public static partial class UDF
    {
        /// <summary>
        /// Returns JSON object members without outer braces, so ExecPattern_Aggr can splice the
        /// result into a leg object right after its "Number" member. ExecPattern_MTLO and
        /// ExecPattern_MMLO results are wrapped in braces here, so they must also be bare member
        /// lists.
        /// </summary>
        [ExcelFunction(Description = @"Defines an aggregation execution pattern for leg.
This formula is experimental and may work incorrectly.", Category = "CQG Trade System [Experimental]")]
        public static string ExecPattern_AggrLeg(
            [ExcelArgument(Description = "Specification for a Market Taking Leg Order's AggregationLeg, defaults to ExecPattern_MTLO()")] string MarketTakerLegOrderSpec = "",
            [ExcelArgument(Description = "Specification for a Market Making Leg Order's AggregationLeg, defaults to ExecPattern_MMLO()")] string MarketMakerLegOrderSpec = "",
            [ExcelArgument(Description = "Leg work threshold, defaults to 0")] int IgnoredQty = 0)
        {
            // Each worksheet function in this file catches its own exceptions and returns the
            // Failed(...) text, so errors show up in the calling cell instead of reaching Excel.
            try
            {
                // An empty spec is replaced by a generated default. Any non-empty text is embedded
                // verbatim and is not parsed or checked as JSON.
                if (string.IsNullOrEmpty(MarketTakerLegOrderSpec))
                    MarketTakerLegOrderSpec = ExecPattern_MTLO(0.5, 0, "Limit");

                if (string.IsNullOrEmpty(MarketMakerLegOrderSpec))
                    MarketMakerLegOrderSpec = ExecPattern_MMLO(0.5, 0);

                // Negative values are rejected. Zero is the default and leaves the IgnoredQty
                // member out entirely (see below).
                if (IgnoredQty < 0)
                    throw new ApplicationException("IgnoredQty shall be >= 0");

                string spec = $"\"MTLOSpecification\":{{{MarketTakerLegOrderSpec}}}" +
                              $", \"MMLOSpecification\":{{{MarketMakerLegOrderSpec}}}";

                // IgnoredQty is prepended only when it is non-zero. For example, IgnoredQty 3
                // gives "\"IgnoredQty\":3, \"MTLOSpecification\":{...},
                // \"MMLOSpecification\":{...}", while 0 gives just the two specification members.
                if (IgnoredQty != 0)
                    spec = $"\"IgnoredQty\":{IgnoredQty}, {spec}";
                
                return spec;
            }
            catch (Exception ex)
            {
                return Failed(nameof(ExecPattern_AggrLeg) + "()", ex);
            }
        }


        /// <summary>
        /// Checks that the argument names an AGGR instrument, builds a multilevel pattern JSON
        /// around the leg fragments, and caches it. It then assigns the pattern to the resolved
        /// instrument and returns a status text instead of the pattern, unless ShowPattern is set.
        /// </summary>
        [ExcelFunction(Description = @"Defines an aggregation execution pattern.
This formula is experimental and may work incorrectly.", Category = "CQG Trade System [Experimental]")]
        public static string ExecPattern_Aggr(
            [ExcelArgument(Description = "A ref to aggr formula, like AGGR(\"TYA?&ZNE?&LTY?\")", AllowReference = true)] string AggrFormula,
            [ExcelArgument(Description = "AggregationOverfillMode: \"AvoidOverfills\", \"AcceptOverfills\", \"PreserveQueuePosition\", default is \"AvoidOverfills\"")] string AggregationOverfillMode = "",
            [ExcelArgument(Description = "1st leg pattern, use AggrExecutionPatternLeg formula, default is ExecPattern_AggrLeg()")] string Leg1Pattern = "",
            [ExcelArgument(Description = "2nd leg pattern, use AggrExecutionPatternLeg formula, default is ExecPattern_AggrLeg()")] string Leg2Pattern = "",
            [ExcelArgument(Description = "3rd leg pattern, use AggrExecutionPatternLeg formula, default is ExecPattern_AggrLeg()")] string Leg3Pattern = "",
            [ExcelArgument(Description = "4th leg pattern, use AggrExecutionPatternLeg formula, default is ExecPattern_AggrLeg()")] string Leg4Pattern = "",
            [ExcelArgument(Description = "Show pattern string")] bool ShowPattern = false)
        {
            try
            {
                // This is a cheap textual pre-check before resolving anything. It accepts text
                // starting with "AGGR(" or "Q.", or "Q" followed by a digit such as "Q12". "QX1"
                // and lowercase "aggr(" are rejected, because StartsWith here is case-sensitive.
                if ((!AggrFormula.StartsWith("AGGR(")) && (!AggrFormula.StartsWith("Q.")) && 
                    (!(AggrFormula.StartsWith("Q") && AggrFormula.Length >= 2 && AggrFormula[1] >= '0' && AggrFormula[1] <= '9')))
                        throw new ApplicationException("ExecPattern_Aggr can be applied to only AGGR formulas");

                // Text that passes the prefix check can still name something else, such as a Q
                // formula for a plain spread. So the resolved instrument must itself be a spread
                // whose FullSymbol starts with "AGGR".
                var aggrInstr = TSysCxt.MarketDataSource.AddInstrument(AggrFormula);
                if ((!aggrInstr.IsSpread()) || (!aggrInstr.FullSymbol.StartsWith("AGGR")))
                    throw new ApplicationException("ExecPattern_Aggr can be applied to only AGGR formulas");

                if (string.IsNullOrEmpty(AggregationOverfillMode))
                    AggregationOverfillMode = "AvoidOverfills";

                // The comparison is case-insensitive, but the argument keeps its original casing.
                // For example, "acceptoverfills" passes here and is written into the JSON in
                // lowercase.
                switch(AggregationOverfillMode.ToLower())
                {
                    case "avoidoverfills": break;
                    case "acceptoverfills": break;
                    case "preservequeueposition": break;
                    default:
                        throw new ApplicationException("AggregationOverfillMode can be only one of those: AvoidOverfills, AcceptOverfills, PreserveQueuePosition");
                }

                // The default leg is built once and reused for legs 1 and 2. Calling
                // ExecPattern_AggrLeg with empty arguments makes it substitute its own MTLO and
                // MMLO defaults.
                string defaultLegPattern = ExecPattern_AggrLeg("", "", 0);

                // Legs 1 and 2 are always emitted, using the default when empty. Legs 3 and 4 are
                // emitted only when their argument is non-empty.
                if (string.IsNullOrEmpty(Leg1Pattern))
                    Leg1Pattern = defaultLegPattern;

                if (string.IsNullOrEmpty(Leg2Pattern))
                    Leg2Pattern = defaultLegPattern;

                // This stays empty, so the pattern always carries "LegCommonParameters":[].
                string commonParams = "";

                // Each leg is wrapped as an object whose first member is its number. With two
                // default legs, legs becomes {"Number":1, D},{"Number":2,D}, where D is the
                // default fragment.
                string legs = $"{{\"Number\":1, {Leg1Pattern}}}";
                legs += $",{{\"Number\":2,{Leg2Pattern}}}";

                if(!string.IsNullOrEmpty(Leg3Pattern))
                    legs += $",{{\"Number\":3, {Leg3Pattern}}}";

                if (!string.IsNullOrEmpty(Leg4Pattern))
                    legs += $",{{\"Number\":4, {Leg4Pattern}}}";

                // Nesting is ExecutionPatternMultilevel, then an ExecutionPatterns array with
                // exactly one element. That element holds ExecutionPatternAggregation (overfill
                // mode plus legs), SSLegNumber and LegCommonParameters, and a Version of 1.11
                // closes the object. All pieces are concatenated as text, so brace balance depends
                // on the leg strings.
                string patternString = "{\"ExecutionPatternMultilevel\": {\"ExecutionPatterns\": " +
                    $"[{{\"ExecutionPatternAggregation\": {{ \"AggregationOverfillMode\": \"{AggregationOverfillMode}\"," +
                    $"\"Legs\": [{legs}]}}," +
                    "\"SSLegNumber\": \"/\"," +
                    $"\"LegCommonParameters\":[{commonParams}]" +
                    "}]," +
                    "\"Version\": {\"Major\": 1,\"Minor\": 11} } }";

                // The cache key is the exact AggrFormula text, so a later call with the same text
                // replaces the stored pattern. Different spellings of the same instrument get
                // separate entries.
                s_AggrExecPatterns[AggrFormula] = patternString;

                // The cache is written before this assignment, so it already holds the new text if
                // the assignment throws.
                aggrInstr.ExecutionPattern = patternString;

                // The status looks like "AGGR(...).ExecPattern", followed by "=" and the full JSON
                // only when ShowPattern is true.
                string status = AggrFormula + ".ExecPattern";

                if (ShowPattern)
                    status += "=" + patternString;

                return status;
            }
            catch (Exception ex)
            {
                return Failed(nameof(ExecPattern_Aggr) + "()", ex);
            }
        }


        /// <summary>
        /// Only formats the AGGR formula text and does not resolve or validate the legs. For
        /// example, Aggr("TYA?&amp;ZNE?&amp;LTY?") with all defaults returns
        /// "AGGR(TYA?&amp;ZNE?&amp;LTY?,L1,,1:1,0)".
        /// </summary>
        [ExcelFunction(Description = @"Defines an aggregation similar to CQGIC AGGR() formula.
This formula is experimental and may work incorrectly.", Category = "CQG Trade System [Experimental]")]
        public static string Aggr(
            [ExcelArgument(Description = "Aggr formula, like \"TYA?&ZNE?&LTY?\", \"BTC10&CUS10&GVXP10\"")] string Formula,
            [ExcelArgument(Description = "Calculation mode: empty, \"L1\", \"L2\", \"CUR\", defaults to \"L1\"")] string CalcMode = "L1",
            [ExcelArgument(Description = "Tick size: empty or decimal value, defaults to legs tick size")] double TickSize = 0,
            [ExcelArgument(Description = "1st leg ratio, empty defaults to 1")] double Leg1Ratio = 1,
            [ExcelArgument(Description = "2nd leg ratio, empty defaults to 1")] double Leg2Ratio = 1,
            [ExcelArgument(Description = "3rd leg ratio, empty defaults to 0")] double Leg3Ratio = 0,
            [ExcelArgument(Description = "4rd leg ratio, empty defaults to 0")] double Leg4Ratio = 0,
            [ExcelArgument(Description = "Rollover: empty, 1-ON, 0-OFF, defaults to 0")] bool Rollover = false
            )
        {
            try
            {
                // CalcMode is not checked against the listed modes. Only empty text is replaced.
                if (string.IsNullOrEmpty(CalcMode))
                    CalcMode = "L1";

                // Anything within double.Epsilon of zero counts as "no tick size" and later
                // produces an empty tick field between two commas.
                if (Math.Abs(TickSize) < double.Epsilon)
                    TickSize = 0;

                // A zero ratio for leg 1 or leg 2 is read as 1, so the first two legs always get a
                // non-zero ratio.
                if (Math.Abs(Leg1Ratio) < double.Epsilon)
                    Leg1Ratio = 1;

                if (Math.Abs(Leg2Ratio) < double.Epsilon)
                    Leg2Ratio = 1;

                // Invariant formatting keeps '.' as the decimal separator, so 0.25 never becomes
                // "0,25" and clashes with the commas that separate formula fields. Legs 3 and 4
                // are appended with a ':' prefix only when non-zero. For example, Leg3Ratio 2
                // gives "1:1:2".
                string tickSize = Math.Abs(TickSize) < double.Epsilon ? "" : Invariant($"{TickSize}");
                string ratio3 = Math.Abs(Leg3Ratio) < double.Epsilon ? "" : Invariant($":{Leg3Ratio}");
                string ratio4 = Math.Abs(Leg4Ratio) < double.Epsilon ? "" : Invariant($":{Leg4Ratio}");

                // Rollover is written as 1 or 0, and the ratio list sits in the fourth field.
                return Invariant($"AGGR({Formula},{CalcMode},{tickSize},{Leg1Ratio}:{Leg2Ratio}{ratio3}{ratio4},{(Rollover ? 1 : 0)})");
            }
            catch (Exception ex)
            {
                return Failed(nameof(Aggr) + "()", ex);
            }
        }


        /// <summary>
        /// Returns the literal text "#NA", not an Excel error value, when the instrument has no
        /// native symbol.
        /// </summary>
        [ExcelFunction(Description = @"Returns spread native GW symbol, if defined.
This formula is experimental and may work incorrectly.", Category = "CQG Trade System [Experimental]")]
        public static string SpreadNativeSymbol(
            [ExcelArgument(Description = "QFormula or spread symbol", AllowReference = true)] string QFormulaOrSpreadSymbol)
        {
            try
            {
                // The instrument is resolved through AddInstrument on every recalculation, whether
                // the argument is a Q formula or a spread symbol.
                var instrument = TSysCxt.MarketDataSource.AddInstrument(QFormulaOrSpreadSymbol);
                return string.IsNullOrEmpty(instrument.NativeSymbol) ? "#NA" : instrument.NativeSymbol;
            }
            catch (Exception ex)
            {
                return Failed(nameof(SpreadNativeSymbol) + "()", ex);
            }
        }


        /// <summary>
        /// Returns a two-dimensional array for an array formula. Row 0 holds headers, and each
        /// following row holds one definition's name, expression, number and execution pattern.
        /// </summary>
        [ExcelFunction(Description = @"Gets a list of all CQGIC QFormulas. Select a range of cells: 4 columns and as many rows as you want and press Ctrl+Shift+Enter.
This formula is experimental and may work incorrectly.", Category = "CQG Trade System [Experimental]")]
        public static object[,] QFormulaList()
        {
            try
            {
                QFormulaDefinitionVector qlist = TSysCxt.MarketDataSource.GetSpreadAndQFormulaInstrumentList(true);
                // One extra row is allocated for the header. An empty list yields a 1x4 array with
                // only headers, and cells selected beyond the array are filled by Excel, not by
                // this code.
                object[,] res = new object[qlist.Count + 1, 4];

                res[0, 0] = "QFormulaName";
                res[0, 1] = "QFormulaExpression";
                res[0, 2] = "QFormulaNumber";
                res[0, 3] = "QFormulaExecutionPattern";

                for (int i = 0; i < qlist.Count; i++)
                {
                    // Names get the "Q." prefix, matching the form that QFormula and
                    // QFormulaResolve expect, so a listed name can be passed straight back to
                    // them.
                    res[i + 1, 0] = "Q." + qlist[i].Name;
                    res[i + 1, 1] = qlist[i].Expression;
                    res[i + 1, 2] = qlist[i].Number;
                    res[i + 1, 3] = qlist[i].ExecutionPattern;
                }

                return res;
            }
            catch (Exception ex)
            {
                // On failure, the result is a single 1x2 row holding the Failed text and a null,
                // so the message appears in the first cell of the selected range.
                return new object[,] { { Failed(nameof(QFormulaList) + "()", ex), null } };
            }
        }


        [ExcelFunction(Description = @"Resolves existing CQGIC QFormula text by its QNum or name.
This formula is experimental and may work incorrectly.", Category = "CQG Trade System [Experimental]")]
        public static string QFormulaResolve(
            [ExcelArgument(Description = "QFormula symbol with \"Q.\" prefix like \"Q.Q1\" or \"Q.XBT_BTC\". The symbol must exist in CQGIC")] string QFormulaSymbol)
        {
            try 
            {
                // Returns the resolved FullSymbol, which is the expression text, with null mapped
                // to an empty string. QFormula below differs only in reading Symbol instead.
                return TSysCxt.MarketDataSource.AddInstrument(QFormulaSymbol).FullSymbol ?? "";
            }
            catch(Exception ex)
            {
                return Failed(nameof(QFormulaResolve) + "()", ex);
            }
        }


        [ExcelFunction(Description = @"Access to existing CQGIC QFormula symbol.
This formula is experimental and may work incorrectly.", Category = "CQG Trade System [Experimental]")]
        public static string QFormula(
            [ExcelArgument(Description = "QFormula symbol with \"Q.\" prefix like \"Q.Q1\" or \"Q.XBT_BTC\". The symbol must exist in CQGIC")] string QFormulaSymbol)
        {
            try 
            {
                // Same resolution as QFormulaResolve, but returns the short Symbol rather than
                // FullSymbol.
                return  TSysCxt.MarketDataSource.AddInstrument(QFormulaSymbol).Symbol ?? "";
            }
            catch(Exception ex)
            {
                return Failed(nameof(QFormula) + "()", ex);
            }
        }


        /// <summary>
        /// Builds SPREAD formula text without resolving the legs. For example, Spread("42*HOE-CLE")
        /// with defaults returns "SPREAD(42*HOE-CLE,L1,,1:1,BA:BA,0)".
        /// </summary>
        [ExcelFunction(Description = @"Defines spread from outright symbols similar to CQG IC SPREAD() formula.
This formula is experimental and may work incorrectly.", Category = "CQG Trade System [Experimental]")]
        public static string Spread(
            [ExcelArgument(Description = "Spread formula, like \"42*HOE-CLE\", \"EP-ENQ\"")] string Formula,
            [ExcelArgument(Description = "Calculation mode: empty, \"L1\", \"L2\", \"CUR\", defaults to \"L1\"")] string CalcMode = "L1",
            [ExcelArgument(Description = "Tick size: empty or decimal value, defaults to legs tick size")] double TickSize = 0,
            [ExcelArgument(Description = "1st leg ratio, empty defaults to 1")] double Leg1Ratio = 1,
            [ExcelArgument(Description = "2nd leg ratio, empty defaults to 1")] double Leg2Ratio = 1,
            [ExcelArgument(Description = "1st leg BAT filter: empty or \"BA\" for bids/asks, \"B\" for bids, \"T\" for trades, defaults to \"BA\"")] string Leg1BATFilter = "BA",
            [ExcelArgument(Description = "2nd leg BAT filter: empty or \"BA\" for bids/asks, \"B\" for bids, \"T\" for trades, defaults to \"BA\"")] string Leg2BATFilter = "BA",
            [ExcelArgument(Description = "Rollover: empty, 1-ON, 0-OFF, defaults to 0")] bool Rollover = false,
            [ExcelArgument(Description = "Rounding: empty or \"MATH\", \"UP\", \"DOWN\", applies only to non-integer leg ratios, defaults to \"MATH\"")] string Rounding = "MATH")
        {
            try
            {
                if (string.IsNullOrEmpty(CalcMode))
                    CalcMode = "L1";

                if (Math.Abs(TickSize) < double.Epsilon)
                    TickSize = 0;

                if (Math.Abs(Leg1Ratio) < double.Epsilon)
                    Leg1Ratio = 1;

                if (Math.Abs(Leg2Ratio) < double.Epsilon)
                    Leg2Ratio = 1;

                // Empty BAT filters and an empty Rounding fall back to their defaults. Other
                // values are not validated and pass through as written.
                if (string.IsNullOrEmpty(Leg1BATFilter))
                    Leg1BATFilter = "BA";

                if (string.IsNullOrEmpty(Leg2BATFilter))
                    Leg2BATFilter = "BA";

                if (string.IsNullOrEmpty(Rounding))
                    Rounding = "MATH";

                string tickSize = Math.Abs(TickSize) < double.Epsilon ? "" : Invariant($"{TickSize}");
                // The closing parenthesis is left off on purpose, because the branch below decides
                // whether a Rounding field comes before it.
                string res = Invariant($"SPREAD({Formula},{CalcMode},{tickSize},{Leg1Ratio}:{Leg2Ratio},{Leg1BATFilter}:{Leg2BATFilter},{(Rollover ? 1 : 0)}");

                // The Rounding field is added only when a ratio changes after flooring to three
                // decimals. Ratio 1.5 gives floor(1500)/1000 = 1.5 with a difference of 0, so no
                // field is added. Ratio 1.2345 gives 1.234 with a difference of 0.0005, so
                // ",MATH)" is appended.
                if ((Math.Abs(Math.Floor(Leg1Ratio * 1000) / 1000 - Leg1Ratio) > double.Epsilon) || 
                    (Math.Abs(Math.Floor(Leg2Ratio * 1000) / 1000 - Leg2Ratio) > double.Epsilon))
                    res += $",{Rounding})";
                else
                    res += ")";

                return res;
            }
            catch (Exception ex)
            {
                return Failed(nameof(Spread) + "()", ex);
            }
        }


        /// <summary>
        /// Sets the add-in-wide value that replaces #N/A results from other UDFs. Because it writes
        /// to AddinSettings, the change affects every sheet, not just the calling cell.
        /// </summary>
        [ExcelFunction(Description = @"Substitutes #N/A values returned by any UDF with given string.",
            Category = "CQG Trade System")]
        public static object NAPlaceholder(
            [ExcelArgument(Description = @"A string value in quotes that cannot be converted to a valid number, e.g. ""???"", ""..."", or ""Not set"". If not set - restore default #N/A.")] object Placeholder = default(Object)
            )
        {
            try
            {
                // An omitted argument arrives as ExcelMissing and restores the default
                // placeholder.
                if(Placeholder is ExcelMissing)
                {
                    AddinSettings.NAPlaceholder = AddinSettings.DefaultNAPlaceholder;
                }
                else if(Placeholder is string)
                {
                    double number;
                    // double.TryParse uses the current culture, so "1,5" may count as a number in
                    // some locales. A string that parses to NaN is accepted, because NaN would
                    // still break arithmetic.
                    if(double.TryParse((string)Placeholder, out number) && !double.IsNaN(number))
                        throw new ApplicationException($"Placeholder {Placeholder} is a valid number: if used as part of an arithmetic expression it can produce valid results, while NA should make the expression fail. " +
                                                       "Please use another placeholder, e.g. \"...\" or empty string \"\".");

                    // The placeholder is stored as the original object, not a copy of the string.
                    AddinSettings.NAPlaceholder = Placeholder;
                }
                else
                {
                    // Numbers, booleans, errors and empty cells are rejected; only string
                    // placeholders are accepted.
                    throw new ApplicationException("Placeholder should be a string value in quotes.");
                }

                // The stored value is checked, not the argument. The "as is" text appears only
                // when the stored value is exactly the #N/A error; otherwise the placeholder is
                // quoted back.
                return (AddinSettings.NAPlaceholder is ExcelError && (ExcelError)AddinSettings.NAPlaceholder == ExcelError.ExcelErrorNA) ? 
                    "Show $N/A as is" : $"Show #N/A as \"{Placeholder}\"";
            }
            catch (Exception ex)
            {
                return Failed(nameof(NAPlaceholder) + "()", ex);
            }
        }


        /// <summary>
        /// Stores the timeout globally and, when cxt is set, pushes it in milliseconds to both the
        /// market data source and the order router. For example, 15 seconds becomes 15000 ms.
        /// </summary>
        [ExcelFunction(Description = @"Sets a time-out in seconds to wait for order routing API to respond.",
            Category = "CQG Trade System")]
        public static string ApiTimeout(
            [ExcelArgument(Description = @"Time-out in seconds, 10 seconds by default.")] int TimeoutSec
            )
        {
            try
            {
                // Zero and negative values are rejected, so the stored setting always stays
                // positive.
                if (TimeoutSec <= 0)
                    throw new ApplicationException("Time-out should be greater than 0.");

                AddinSettings.ApiTimeoutSec = TimeoutSec;

                // When cxt is null, only the setting is stored, and nothing is pushed to the data
                // source or router here. Seconds above 2147483 do not fit in an int once
                // multiplied by 1000.
                if (cxt != null)
                {
                    int timeoutMls = AddinSettings.ApiTimeoutSec * 1000;
                    cxt.MarketDataSource.WaitTimeoutMls(timeoutMls);
                    cxt.OrderRouter.WaitTimeoutMls(timeoutMls);
                }
                return $"Time-out is {AddinSettings.ApiTimeoutSec} seconds";
            }
            catch (Exception ex)
            {
                return Failed(nameof(ApiTimeout) + "()", ex);
            }
        }


        /// <summary>
        /// Resolves the trade system from the reference and hands all options to its CsvTrades
        /// object. The returned text is whatever CsvTrades.Update reports.
        /// </summary>
        [ExcelFunction(Description = @"Save matched entry + exit trades to csv file.",
            Category = "CQG Trade System")]
        public static string CsvTrades(
            [ExcelArgument(Description = "Trading system.", AllowReference = true)] object System,
            [ExcelArgument(Description = "Non-zero value to turn it on, 0 to turn it off. Off by default.")] bool OnOff,
            [ExcelArgument(Description = "Optional full path to existing folder for csv file (in quotes).")] string DirPath,
            [ExcelArgument(Description = "Optional CSV column separator: \"tab\" or \",\" or \";\" or \"|\". Default is \"tab\".")] string Separator,
            [ExcelArgument(Description = "Either cell reference or sheet name (in quotes) where to import CSV data. If not set, data is not imported.", AllowReference = true)] object ImportDestination)
        {
            try
            {
                // The parameter's own name is passed along with the reference it came from.
                TradeSystemData data = GetTradeSystemUDF(System, nameof(System));
                return data.CsvTrades.Update(OnOff, DirPath, Separator, ImportDestination);
            }
            catch (Exception ex)
            {
                return Failed(nameof(CsvTrades) + "()", ex);
            }
        }


        /// <summary>
        /// Returns the account read back from Settings after assignment, not the argument text.
        /// </summary>
        [ExcelFunction(Description = @"Set default account for a trade system.",
            Category = "CQG Trade System")]
        public static string DefaultAccount(
            [ExcelArgument(Description = "Reference to trading system formula: TradeSystem().", AllowReference = true)] object System,
            [ExcelArgument(Description = "Account name or number.")] string Account
            )
        {
            try
            {
                TradingSystemSettings settings = GetTradeSystemUDF(System, nameof(System)).Settings;
                settings.DefaultAccount = Account;
                return settings.DefaultAccount;
            }
            catch (Exception ex)
            {
                return Failed(nameof(DefaultAccount) + "()", ex);
            }
        }


        /// <summary>
        /// Unlike DefaultAccount, this echoes the argument itself. Parsing happens in
        /// SetDefaultDuration, and any exception it throws becomes the Failed text.
        /// </summary>
        [ExcelFunction(Description = @"Set default order duration for a trade system.",
            Category = "CQG Trade System")]
        public static string DefaultDuration(
            [ExcelArgument(Description = "Reference to trading system formula: TradeSystem().", AllowReference = true)] object System,
            [ExcelArgument(Description = "Duration: \"Day\", \"GTC\", \"GTD YYYY-MM-DD\", \"GTD MM/DD/YYYY\", \"FOK\", \"FAK\".")] string Duration
            )
        {
            try
            {
                TradingSystemSettings settings = GetTradeSystemUDF(System, nameof(System)).Settings;
                settings.SetDefaultDuration(Duration);
                return Duration;
            }
            catch (Exception ex)
            {
                return Failed(nameof(DefaultDuration) + "()", ex);
            }
        }


        /// <summary>
        /// The argument is typed object so that a missing or non-text argument can mean "read
        /// only". In that case, as-string yields null and the current pattern is returned
        /// unchanged.
        /// </summary>
        [ExcelFunction(Description = @"Set default AGGR execution pattern",
                       Category = "CQG Trade System")]
        public static string DefaultAggrExecPattern(
            [ExcelArgument(Description = "Reference to trading system formula: TradeSystem().", AllowReference = true)] object System,
            [ExcelArgument(Description = "Execution pattern, JSON string. Returns current exec patter when missing")] object ExecPatternJSON // to allow passing of null
            )
        {
            try
            {
                TradingSystemSettings settings = GetTradeSystemUDF(System, nameof(System)).Settings;
                string pattern = ExecPatternJSON as string;

                // An empty string is still a string, so passing "" overwrites the stored pattern
                // with empty text.
                if (pattern != null)
                    settings.DefaultAggrExecPattern = pattern;

                return settings.DefaultAggrExecPattern;
            }
            catch (Exception ex)
            {
                return Failed(nameof(DefaultAggrExecPattern) + "()", ex);
            }
        }


        /// <summary>
        /// Works the same way as DefaultAggrExecPattern, but for the spread pattern setting.
        /// </summary>
        [ExcelFunction(Description = @"Set default SPREAD execution pattern",
                       Category = "CQG Trade System")]
        public static string DefaultSpreadExecPattern(
            [ExcelArgument(Description = "Reference to trading system formula: TradeSystem().", AllowReference = true)] object System,
            [ExcelArgument(Description = "Execution pattern, JSON string. Returns current exec pattern when missing")] object ExecPatternJSON // to allow passing of null
            )
        {
            try
            {
                TradingSystemSettings settings = GetTradeSystemUDF(System, nameof(System)).Settings;
                // Numbers, errors and an omitted argument all become null here and leave the
                // setting unchanged.
                string pattern = ExecPatternJSON as string;

                if (pattern != null)
                    settings.DefaultSpreadExecPattern = pattern;

                return settings.DefaultSpreadExecPattern;
            }
            catch (Exception ex)
            {
                return Failed(nameof(DefaultSpreadExecPattern) + "()", ex);
            }
        }


        /// <summary>
        /// The value is stored through SetDefaultMiFIDAlgoID and then read back from
        /// DefaultMiFIDAlgoID for the returned text.
        /// </summary>
        [ExcelFunction(Description = @"Set default trading system MiIFID algoritm ID.
This formula is experimental and may work incorrectly.", Category = "CQG Trade System [Experimental]")]
        public static string DefaultMiFIDAlgoId(
            [ExcelArgument(Description = "Reference to trading system formula: TradeSystem().", AllowReference = true)] object System,
            [ExcelArgument(Description = "MiFID algorithm id (in quotes)")] string MiFIDAlgoId)
        {
            try
            {
                TradingSystemSettings settings = GetTradeSystemUDF(System, nameof(System)).Settings;
                settings.SetDefaultMiFIDAlgoID(MiFIDAlgoId);
                return "MiFID algo id: " + settings.DefaultMiFIDAlgoID;
            }
            catch (Exception ex)
            {
                return Failed(nameof(DefaultMiFIDAlgoId) + "()", ex);
            }
        }


        /// <summary>
        /// Returns the instrument read back from Settings after assignment.
        /// </summary>
        [ExcelFunction(Description = @"Set default instrument for a trade system.",
            Category = "CQG Trade System")]
        public static string DefaultSymbol(
            [ExcelArgument(Description = "Reference to trading system formula: TradeSystem().", AllowReference = true)] object System,
            [ExcelArgument(Description = "CQG symbol, e.g. \"EP\", \"F.EPU17\".")] string Symbol
            )
        {
            try
            {
                TradingSystemSettings settings = GetTradeSystemUDF(System, nameof(System)).Settings;
                settings.DefaultInstrument = Symbol;
                return settings.DefaultInstrument;
            }
            catch (Exception ex)
            {
                return Failed(nameof(DefaultSymbol) + "()", ex);
            }
        }


        /// <summary>
        /// Creates or updates a rule object held on the trade system data. The cell shows that
        /// rule's ToString text.
        /// </summary>
        [ExcelFunction(Description = @"Disable new long & short entries.",
            Category = "CQG Trade System")]
        public static string DisableNewEntries(
            [ExcelArgument(Description = "Reference to trading system formula: TradeSystem().", AllowReference = true)] object System,
            [ExcelArgument(Description = "Disable new long entries.", AllowReference = true)] object DisableLongs,
            [ExcelArgument(Description = "Disable new short entries.", AllowReference = true)] object DisableShorts,
            [ExcelArgument(Description = "Brief name of this rule for logging purposes.")] string RuleName
            )
        {
            try
            {
                TradeSystemData data = GetTradeSystemUDF(System, nameof(System));

                // After the system has started, only the long and short flags of its rule are
                // updated; RuleName is not re-applied and no feature is registered again. Before the
                // start, or while it runs without the rule, each call builds a new rule and
                // registers it as a feature, which the next start applies.
                if (data.IsStarted && data.DisableNewEntries != null)
                {
                    data.DisableNewEntries.Update(DisableLongs, DisableShorts);
                }
                else
                {
                    data.DisableNewEntries = new DisableNewEntriesData(data, DisableLongs, DisableShorts, RuleName);
                    data.AddFeature(data.DisableNewEntries);
                }
                return data.DisableNewEntries.ToString();
            }
            catch (Exception ex)
            {
                return Failed(nameof(DisableNewEntries) + "()", ex);
            }
        }


        /// <summary>
        /// Stores the flag and reports it as "Reversal" or "Not reversal", read back from Settings.
        /// </summary>
        [ExcelFunction(Description = @"Sets trading system reversal mode.",
            Category = "CQG Trade System")]
        public static string IsReversalSystem(
            [ExcelArgument(Description = "Reference to trading system formula: TradeSystem().", AllowReference = true)] object System,
            [ExcelArgument(Description = "If true, each entry reverses any open position of the opposite side, e.g. each buy closes any open short position and opens new long position.")] bool IsReversal
            )
        {
            try
            {
                TradingSystemSettings settings = GetTradeSystemUDF(System, nameof(System)).Settings;
                settings.IsReversalSystem = IsReversal;
                return settings.IsReversalSystem ? "Reversal" : "Not reversal";
            }
            catch (Exception ex)
            {
                return Failed(nameof(IsReversalSystem) + "()", ex);
            }
        }


        /// <summary>
        /// The reference may point at a trade system or at a single entry formula. A value that is
        /// not a cell reference reaches MaxPosData as null. Each call builds a new MaxPosData and
        /// returns the text of whatever Register returns.
        /// </summary>
        [ExcelFunction(Description = @"Skips new entries if entry open position + entry working size + new entry size exceeds given maximum.",
            Category = "CQG Trade System")]
        public static string MaxPosition(
            [ExcelArgument(Description = "Maximum open position. Use negative value to turn off the constraint.")] int MaxPos,
            [ExcelArgument(Description = "Reference to trading system or entry: TradeSystem(), Buy() or Sell().", AllowReference = true)] object Formula)
        {
            try
            {
                MaxPosData data = new MaxPosData(Formula as ExcelReference, MaxPos);
                return data.Register().ToString();
            }
            catch (Exception ex)
            {
                return Failed(nameof(MaxPosition) + "()", ex);
            }
        }
        
        /// <summary>
        /// Follows the same construct-then-Register flow as MaxPosition, with the pyramid count in
        /// place of the position size.
        /// </summary>
        [ExcelFunction(Description = @"Skips new entries if the number of open and working entries exceeds given maximum.",
            Category = "CQG Trade System")]
        public static string MaxPyramid(
            [ExcelArgument(Description = "Maximum pyramid size. Use negative value to turn off the constraint.")] int MaxPyramid,
            [ExcelArgument(Description = "Reference to trading system or entry: TradeSystem(), Buy() or Sell().", AllowReference = true)] object Formula)
        {
            try
            {
                MaxPyramidData data = new MaxPyramidData(Formula as ExcelReference, MaxPyramid);
                return data.Register().ToString();
            }
            catch (Exception ex)
            {
                return Failed(nameof(MaxPyramid) + "()", ex);
            }
        }


        /// <summary>
        /// Creates a new study object on each call and returns RtdServer.ApiUDF's result as object,
        /// so a status value or the Failed text can both reach the cell.
        /// </summary>
        [ExcelFunction(Description = @"Reports market data connection status: 0 - down, 1 - up.",
            Category = "CQG Trade System")]
        public static object IsMarketDataConnected()
        {
            try
            {
                return RtdServer.ApiUDF(new IsMarketDataConnectedStudy());
            }
            catch(Exception ex)
            {
                return Failed(nameof(IsMarketDataConnected) + "()", ex);
            }
        }

        
        /// <summary>
        /// Follows the same pattern as IsMarketDataConnected, with the order router study.
        /// </summary>
        [ExcelFunction(Description = @"Reports order router connection status: 0 - down, 1 - up.",
            Category = "CQG Trade System")]
        public static object IsOrderRouterConnected()
        {
            try
            {
                return RtdServer.ApiUDF(new IsOrderRouterConnectedStudy());
            }
            catch(Exception ex)
            {
                return Failed(nameof(IsOrderRouterConnected) + "()", ex);
            }
        }


        /// <summary>
        /// Limit 0 or negative changes nothing and only reports the current limit. For example,
        /// Limit 20 sets the limit and returns "20", while Limit 0 returns the existing value.
        /// </summary>
        [ExcelFunction(Description = @"Set a limit of the number of order transaction per second. Transactions that exceed this limit are delayed.",
            Category = "CQG Trade System")]
        public static string OrderTransactionPerSecondLimit(
            [ExcelArgument(Description = "The number of order transactions per second, defaults to 10.")] int Limit)
        {
            try
            {
                if(Limit > 0)
                    TSysCxt.OrderRouter.MaxTransactionsPerSecond(Limit);
                
                return TSysCxt.OrderRouter.MaxTransactionsPerSecond().ToString();
            }
            catch(Exception ex)
            {
                return Failed(nameof(OrderTransactionPerSecondLimit) + "()", ex);
            }
        }
        
        /// <summary>
        /// Follows the same study pattern, returning ApiUDF's result for a new LineTimeStudy.
        /// </summary>
        [ExcelFunction(Description = @"Reports CQG line time in Chicago time zone.",
            Category = "CQG Trade System")]
        public static object LineTime()
        {
            try
            {
                return RtdServer.ApiUDF(new LineTimeStudy());
            }
            catch(Exception ex)
            {
                return Failed(nameof(LineTime) + "()", ex);
            }
        }
        
        /// <summary>
        /// Follows the same study pattern with LineTimeLagStudy.
        /// </summary>
        [ExcelFunction(Description = @"Returns an estimate of CQG market data delay in seconds.
This formula is experimental and may work incorrectly.", Category = "CQG Trade System [Experimental]")]    
        public static object LineTimeLag()
        {
            try
            {
                return RtdServer.ApiUDF(new LineTimeLagStudy());
            }
            catch(Exception ex)
            {
                return Failed(nameof(LineTimeLag) + "()", ex);
            }
        }


        /// <summary>
        /// Returns the reference of the calling range. Any xlfCaller result that is not an
        /// ExcelReference, such as when the call does not come from a cell, is turned into an
        /// exception.
        /// </summary>
        private static ExcelReference Caller()
        {
            var key = XlCall.Excel(XlCall.xlfCaller) as ExcelReference;
            if (key == null)
                throw new ApplicationException(@"Unable to detect Excel range where the formula is called.");

            return key;
        }

        /// <summary>
        /// Builds A1 text from the reference's corners, using 1-based row and column numbers
        /// because ExcelReference is 0-based. For example, RowFirst 2 and ColumnFirst 1 become
        /// xlfAddress(3, 2), which gives "$B$3", and a 3x3 block gives "$B$3:$D$5".
        /// </summary>
        private static string ToA1(this ExcelReference key)
        {
            object topLeft;
            XlCall.TryExcel(XlCall.xlfAddress, out topLeft, key.RowFirst + 1, key.ColumnFirst + 1);
            object bottomRight;
            XlCall.TryExcel(XlCall.xlfAddress, out bottomRight, key.RowLast + 1, key.ColumnLast + 1);

            // TryExcel leaves the output null when the call fails, and in that case the
            // reference's own ToString is used.
            if (topLeft == null || bottomRight == null)
                return key.ToString();

            if (key.RowFirst == key.RowLast && key.ColumnFirst == key.ColumnLast)
                return topLeft.ToString();

            return topLeft + ":" + bottomRight;                
        }

        /// <summary>
        /// Tries the sheet-qualified A1 form first, then ToKey, and finally ToString, so it always
        /// returns some text.
        /// </summary>
        private static string ToA1Ex(this ExcelReference key)
        {
            try
            {
                return key.SheetName() + "!" + key.ToA1();
            }
            catch(Exception)
            {
                try
                {
                    return ToKey(key);
                }
                catch(Exception)
                {
                    return key.ToString();
                }
            }
        }

        /// <summary>
        /// xlSheetNm returns the name with the book in brackets, such as "[Book1.xlsx]Sheet1".
        /// Removing everything through "]" leaves "Sheet1".
        /// </summary>
        private static string SheetName(this ExcelReference key, bool withBookName = true)
        {
            string res = (string)XlCall.Excel(XlCall.xlSheetNm, key);

            if(!withBookName)
            {
                // When there is no "]", IndexOf gives -1 and Substring(0) keeps the whole name.
                int pos = res.IndexOf("]");
                res = res.Substring(pos+1);
            }

            return res;
        }
 
    }
}
