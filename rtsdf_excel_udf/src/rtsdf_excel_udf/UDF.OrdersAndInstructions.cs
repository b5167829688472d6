/* \file
Defines XLSTrader user defined functions for trading system model.
*/
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using rtsdf_simplified_interface;
using ExcelDna.Integration;

namespace rtsdf_excel_udf
{
	/// \addtogroup xlstrader_udf
	/// @{
	/// XLSTrader %UDF formulas.
	///
	/// XLSTrader %UDF functions are defined in this module.
	/// Behind the scene, Excel calls trade system based RTD function.
	///
	/// @copydoc udf_catalog
	public static partial class UDF
	{
		/// List of supported execution instructions
		const string ExecInstrList =
			"AllOrNothing(), CancelIfPriceIsInvalid(), Funari(), Iceberg(), MarketIfTouch(), OpenCloseInstruction(), QuantityTriggeredStop(), ShortSale(), Trailing()";

		/// Trade size. A trade is a matched pair of entry + exit fills.
		///\ingroup charts_udf
		///\copydoc udf_TradeSize
		[ExcelFunction(Category = "QUAREVIA Trade System", Description = "Trade size. A trade is a matched pair of entry + exit fills.")]
		public static object TradeSize(
			[ExcelArgument("Reference to Buy(), Sell() or Exit() formula.", AllowReference = true)]
			object Formula,
			[ExcelArgument("Trade offset: 1=first trade, 2=second trade, ... 0=last trade, -1=second to last trade")]
			int Offset
			)
		{
			// The try/catch turns any exception from building or registering the study into an
			// error string in the cell, so a bad argument never escapes to Excel as an exception.
			// The `as` cast yields null when Formula is not an ExcelReference, for example when a
			// plain value is passed instead of a cell reference.
			try
			{
				// The study is handed to RtdServer.TSysUDF, and whatever that returns becomes the
				// cell value. Offset is passed through unchecked, so this method applies no range
				// rule to it.
				return RtdServer.TSysUDF(new TradeSizeStudy(Formula as ExcelReference, Offset));
			}
			catch (Exception x)
			{
				// Failed adds ErrorPrefix to the message, so IsErrorMessage can later recognise
				// this cell's value as a failure.
				return Failed("TradeSize()", x);
			}
		}

		/// Trade time. A trade is a matched pair of entry + exit fills.
		///\ingroup charts_udf
		///\copydoc udf_TradeTime
		[ExcelFunction(Category = "QUAREVIA Trade System", Description = "Trade time. A trade is a matched pair of entry + exit fills.")]
		public static object TradeTime(
			[ExcelArgument("Reference to Buy(), Sell() or Exit() formula.", AllowReference = true)]
			object Formula,
			[ExcelArgument("Trade offset: 1=first trade, 2=second trade, ... 0=last trade, -1=second to last trade")]
			int Offset
			)
		{
			try
			{
				// This is the same path as TradeSize, with only the study type different. Both
				// take the reference first and the offset second.
				return RtdServer.TSysUDF(new TradeTimeStudy(Formula as ExcelReference, Offset));
			}
			catch (Exception x)
			{
				return Failed("TradeTime()", x);
			}
		}

		/// Subscribed logger for updates
		static void SubscribeLogger(LoggerT logger, LogUDF formula)
		{
			// The key is the logger's full log file name, so two LoggerT objects that write to the
			// same file share one LogSubscription.
			var key = logger.LoggerFullLogFileName;
			// The subscription is created lazily by the first formula that subscribes for this
			// file. Later formulas reuse it.
			if(!Loggers.ContainsKey(key)) Loggers.Add(key, new LogSubscription(logger));
			// Each LogUDF is added to the shared subscription, whether it is the first subscriber
			// or a later one.
			Loggers[key].Subscribe(formula);
		}

		/// Unsubscribe logger
		static void UnsubscribeLogger(LoggerT logger, LogUDF formula)
		{
			// The key is the same as in SubscribeLogger. The lookup below has no existence check,
			// so each call must follow a SubscribeLogger for the same file name.
			var key = logger.LoggerFullLogFileName;
			var subscription = Loggers[key];
			// A true result from Unsubscribe is the point where the entry leaves Loggers and is
			// disposed. Removing it first means a later SubscribeLogger for the same file builds a
			// fresh subscription instead of finding the disposed one.
			if(subscription.Unsubscribe(formula)) {
				Loggers.Remove(key);
				subscription.Dispose(); ///< This will unsubscribe logger too!
			}
		}

		/// Display given number of last log records from trade system log file.
		///\ingroup UDF_logging
		///\copydoc udf_Log
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Display given number of last log records from trade system log file.\n"+ 
			"Select a vertical array of cells, type in the formula and press Ctrl+Shift+Enter.")]
		public static object XlsTraderLog(
			[ExcelArgument("Diplay only records of this type and higher: \"Debug\", \"Info\", \"Warning\", \"Error\", \"Critical\". By default \"Info\".")]
			string MinType,
			[ExcelArgument("Display only records with given substring.")]
			string Substring,
			[ExcelArgument("If set to 1, records are displayed in reversed order: more recent records first. 0 by default.")]
			bool Reverse
			)
		{
			try
			{
				// The three filter arguments are stored in the LogUDF. Empty cells arrive as empty
				// strings and false, and this method applies no defaults of its own.
				var formula = new LogUDF(MinType, Substring, Reverse);
				// Register() is called before Value(), and the displayed array is read from the
				// object that Register() returns.
				return formula.Register().Value();
			}
			catch (Exception x)
			{
				// The label passed here is "Log()", so a failure reads "Log() failed: ..." rather
				// than carrying the Excel function name.
				return Failed("Log()", x);
			}
		}

		// ********** UDF support methods. ***************************

		static string Failed(string UdfName, Exception error)
		{
			// Only the exception's Message is kept. The exception type, the stack trace and any
			// inner exception reach neither the cell nor the log.
			return Failed(UdfName, error.Message);
		}

		/// <summary>
		/// The text "&lt;UdfName&gt; failed: &lt;Message&gt;" is written to the trade system log at
		/// Debug level, prefixed with "Excel: ", and returned with ErrorPrefix in front. Example:
		/// ("Trailing()", "Trailing offset shall be a positive value!") returns ErrorPrefix +
		/// "Trailing() failed: Trailing offset shall be a positive value!".
		/// </summary>
		static string Failed(string UdfName, string Message)
		{
			var text = UdfName + " failed: " + Message;
			TSysCxt.Logger.Debug("Excel: " + text);
			return ErrorPrefix + text;
		}

		static bool IsErrorMessage(object Cell)
		{
			// Any non-string value, null included, gives false. Only strings that begin with
			// ErrorPrefix, the form Failed produces, count as errors.
			return (Cell is string && ((string)Cell).StartsWith(ErrorPrefix));
		}

		static StudyT SetExcelStudyName(StudyT study, object excelObject)
		{
			// Only a cell reference gives the study a name, taken from the ToA1Ex text. Any other
			// object leaves the study unnamed. The same study is returned either way, so callers
			// can chain the call.
			if(excelObject is ExcelReference)
				study.Name(ToA1Ex((ExcelReference)excelObject));
			return study;
		}

		/// Create formulaless study with a given value
		static StudyT ExcelStudy(object excelObject, double? value = null)
		{
			// A null value selects the parameterless ManualStudy. Otherwise the given number goes
			// to ManualStudy(value). Both results are then named after the cell by
			// SetExcelStudyName.
			return SetExcelStudyName(value.HasValue? 
				rtsdf_simplified_interface_charp_proxy.ManualStudy(value.Value) :
				rtsdf_simplified_interface_charp_proxy.ManualStudy()
			, excelObject);
		}

		/// Create study group
		static StudyT ExcelStudy(object excelObject, StudyT group)
		{
			// The group is wrapped by ManualStudyGroup and then named the same way as a single
			// manual study.
			return SetExcelStudyName(rtsdf_simplified_interface_charp_proxy.ManualStudyGroup(group), excelObject);
		}

		/// Execution pattern for Aggr/Spread formula
		///\ingroup UDF_exec_pattern
		[ExcelFunction(Category = "QUAREVIA Trade System [Experimental]", Description =
			"Defines an aggregation or spread execution pattern as Json string.\n" +
			"Copy it from QUAREVIA IC \"Trade Execution Pattern\" dialog, right click + \"Copy Execution Patterb\".\n" +
			"This formula is experimental and may work incorrectly.")]
		public static string ExecPattern_JsonString(
			[ExcelArgument("A ref to aggr formula, like AGGR(...), SPREAD(...) or QFormula(...)", AllowReference = true)]
			string AggrOrSpreadFormula,
			[ExcelArgument("JSON string copied from CQGIC or empty to show current execution pattern")]
			string JsonPattern = "",
			[ExcelArgument("Show pattern string if JSON string is not empty")]
			bool ShowPattern = false
		)
		{
			try
			{
				// These prefix checks are case-sensitive. "SPREAD(", "AGGR(" and "Q." are accepted
				// as the aggregate or spread form. A null argument throws here and comes back as
				// an error string through the catch.
				bool isAggrOrSpread = AggrOrSpreadFormula.StartsWith("SPREAD(") || AggrOrSpreadFormula.StartsWith("AGGR(") || AggrOrSpreadFormula.StartsWith("Q.");
				// The QFormula form is "Q" followed by a digit, so "Q1..." passes and "QX..." does
				// not. The Length check comes first so that index [1] is never read on a
				// one-character string.
				bool isQFormula = AggrOrSpreadFormula.StartsWith("Q") && AggrOrSpreadFormula.Length >= 2
					&& AggrOrSpreadFormula[1] >= '0' && AggrOrSpreadFormula[1] <= '9';
				// Passing either text check is enough to continue. The text test is only a first
				// filter before the instrument itself is asked.
				if (!isAggrOrSpread && !isQFormula)
					throw new ApplicationException("ExecPattern_JsonString can be applied to only AGGR or SPREAD or QFormula formulas");
				// The formula text is registered as an instrument, and IsSpread then confirms the
				// kind of instrument. A name that passes the prefix tests but is not a spread is
				// still rejected.
				var instrument = TSysCxt.MarketDataSource.AddInstrument(AggrOrSpreadFormula);
				if (!instrument.IsSpread())
					throw new ApplicationException("ExecPattern_JsonString can be applied to only AGGR or SPREAD or QFormula formulas");
				string result;
				// An empty JsonPattern means read mode, which returns the instrument's current
				// pattern. Any other value means write mode.
				if (string.IsNullOrEmpty(JsonPattern))
				{
					result = instrument.ExecutionPattern;
					// The pattern that was read is also stored in s_AggrExecPatterns, keyed by the
					// exact formula text. Read mode and write mode both keep that cache in step.
					s_AggrExecPatterns[AggrOrSpreadFormula] = result;
				}
				else
				{
					// The same JSON string goes into the cache and into the instrument, under the
					// same formula-text key used in read mode.
					s_AggrExecPatterns[AggrOrSpreadFormula] = JsonPattern;
					instrument.ExecutionPattern = JsonPattern;
					// Write mode returns a label instead of the JSON. Example: "AGGR(X)" gives
					// "AGGR(X).ExecPattern", or "AGGR(X).ExecPattern=<json>" when ShowPattern is
					// set.
					result = AggrOrSpreadFormula + ".ExecPattern";
					if (ShowPattern) result += "=" + JsonPattern;
				}
				return result;
			}
			catch (Exception x)
			{
				return Failed("ExecPattern_JSonString()", x);
			}
		}

		/// Execution pattern for Market Maker Leg Order.
		///\ingroup UDF_exec_pattern
		///\copydoc udf_ExecPattern_MMLO
		[ExcelFunction(Category = "QUAREVIA Trade System [Experimental]", Description = 
			"Specification for an AggregationLeg of a Market Making Leg Order's.\n"+
			"This formula is experimental and may work incorrectly.")]
		public static string ExecPattern_MMLO(
			[ExcelArgument("Allocation percent (in range 0...1) for this leg. It must total 100% among all legs, defaults to 0.5")]
			double AllocationPercent = 0.5,
			[ExcelArgument("Visible size for ICEBERG leg. If 0 then no ICEBERG is used. Defaults to 0")]
			int VisibleSize = 0
		)
		{
			try
			{
				// A zero allocation, which is also what an empty cell gives, is replaced by the
				// default 0.5. So 0 can never reach the range check, and the check effectively
				// allows 0 < x <= 1. Only 0 itself lies below Double.Epsilon.
				if (Math.Abs(AllocationPercent) < Double.Epsilon) AllocationPercent = 0.5;
				if (AllocationPercent > 1.0 || AllocationPercent < 0.0)
					throw new ApplicationException("AllocationPercent shall be 0 < x < 1");
				// A negative VisibleSize is rejected. Zero is allowed and leaves out the iceberg
				// field below.
				if (VisibleSize < 0)
					throw new ApplicationException("VisibleSize shall be >= 0");
				// The result is a JSON fragment without braces, meant to be put inside a leg
				// object. The number is written in the invariant culture, as JSON needs, on any
				// locale. Example: 0.3 with VisibleSize 10 gives
				// "AllocationPercent":0.3,"NativeVisibleSize":10.
				string AggregationLegParams = String.Format(CultureInfo.InvariantCulture, "\"AllocationPercent\":{0}", AllocationPercent);
				// The field is appended only for a nonzero size. VisibleSize is known to be
				// positive here, and an int formatted with {0} has no decimal or group separator,
				// so the current culture does not change the text.
				if (VisibleSize != 0) AggregationLegParams += String.Format(",\"NativeVisibleSize\":{0}", VisibleSize);
				return AggregationLegParams;
			}
			catch (Exception x)
			{
				return Failed("ExecPattern_MMLO()", x);
			}
		}

		/// Execution pattern for Market Taking Leg Order.
		///\ingroup UDF_exec_pattern
		///\copydoc udf_ExecPattern_MTLO
		[ExcelFunction(Category = "QUAREVIA Trade System [Experimental]", Description =
			"Specification for an AggregationLeg of a Market Taking Leg Order.\n" + 
			"This formula is experimental and may work incorrectly.")]
		public static string ExecPattern_MTLO(
			[ExcelArgument("Allocation percent (in range 0...1) for this leg. It must total 100% among all legs, defaults to 0.5")]
			double AllocationPercent = 0.5,
			[ExcelArgument("Time period that the GW waits before cancelling an order. 0 means MTLO will not expire by timeout. Defaults to 0.")]
			int Timeout = 0,
			[ExcelArgument("Leg order type: either \"Market\" or \"Limit\", defaults to \"Limit\"")]
			string OrderType = "Limit"
		)
		{
			try
			{
				// This applies the same allocation rule as ExecPattern_MMLO. A zero or empty
				// allocation becomes 0.5, and the check that follows accepts values above 0 up to
				// 1.
				if (Math.Abs(AllocationPercent) < Double.Epsilon) AllocationPercent = 0.5;
				if (AllocationPercent > 1.0 || AllocationPercent < 0.0)
					throw new ApplicationException("AllocationPercent shall be 0 < x < 1");
				// A negative Timeout is rejected, while 0 passes.
				if (Timeout < 0)
					throw new ApplicationException("Timeout shall be 0 < x < 1");
				// An empty or missing OrderType falls back to "Limit" before it is compared.
				if (string.IsNullOrEmpty(OrderType)) OrderType = "Limit";
				// Lower-casing makes the match case-insensitive, so "MARKET", "market" and
				// "Market" are all accepted.
				bool isLimit = (OrderType.ToLower() == "limit");
				bool isMarket = (OrderType.ToLower() == "market");
				if (!isLimit && !isMarket)
					throw new ApplicationException("OrderType shall be either \"Market\" or \"Limit\"");
				// The doubled braces produce a literal {} for the order-type member. Example: 0.5,
				// 30 and "Market" give "AllocationPercent":0.5,"Timeout":30,"MTLOMarket":{}.
				return String.Format(CultureInfo.InvariantCulture, "\"AllocationPercent\":{0},\"Timeout\":{1},\"{2}\":{{}}",
					AllocationPercent, Timeout, isLimit? "MTLOLimit" : "MTLOMarket");
			}
			catch (Exception x)
			{
				return Failed("ExecPattern_MTLO()", x);
			}
		}

		/// Defines tradable instrument.
		///\ingroup UDF_exec_pattern
		///\copydoc udf_Instrument
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Defines tradable instrument - full symbol and optional metadata.\n" + 
			"Use this formula if you don't have market data enablements\n"+
			"and automatic symbol resolution fails.")]
		public static string Instrument(
			[ExcelArgument("Full symbol required to place orders, e.g. \"F.US.EPU18\". Required.")]
			string FullSymbol,
			[ExcelArgument("Short symbol, e.g. \"EP\". Optional.")]
			string ShortSymbol,
			[ExcelArgument("Tick size, e.g. 0.25 for \"EP\". Optional.")]
			double TickSize,
			[ExcelArgument("Tick value, e.g. 12.5 for \"EP\". Optional.")]
			double TickValue,
			[ExcelArgument("Currency, e.g. \"USD\" for \"EP\". Optional.")]
			string Currency
		)
		{
			try
			{
				// DefineInstrument takes Currency before TickSize and TickValue, which is a
				// different order from this function's parameters. Keep that order if the call is
				// edited.
				var instrument = TSysCxt.MarketDataSource.DefineInstrument(FullSymbol, ShortSymbol, Currency, TickSize, TickValue);
				// The instrument's Symbol is returned rather than the FullSymbol input, so other
				// formulas refer to the instrument by whatever DefineInstrument assigned.
				return instrument.Symbol;
			}
			catch (Exception x)
			{
				return Failed("Instrument()", x);
			}
		}

		///Get XLSTrader version.
		///\ingroup charts_logging
		///\copydoc udf_XlsTraderVersion
		[ExcelFunction(Category = "QUAREVIA Trade System", Description = "Returns XLSTrader version")]
		public static string XlsTraderVersion()
		{
			// Unlike the other functions here, this has no try/catch. The proxy's version string
			// is returned as it is.
			return rtsdf_simplified_interface_charp_proxy.RtsdfVersion();
		}

		///Get all orders log.
		///\ingroup UDF_orders_logging
		///\copydoc udf_AllOrdersLog
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Displays textual log of all orders for given entry, exit or trading system.\n" +
			"Select a vertical array of cells, type in the formula and press Ctrl+Shift+Enter.")]
		public static object AllOrdersLog(
			[ExcelArgument("Reference to trading system, entry or exit formula: TradeSystem(), Buy(), Sell() or Exit().", AllowReference = true)]
			object Formula
			)
		{
			try
			{
				// OrdersLog takes the reference, a filter and the Excel function name. The four
				// log functions differ only in the OrderFilters member, this name and the label
				// passed to Value.
				var udf = new OrdersLog(Formula as ExcelReference, OrderFilters.All, "AllOrdersLog");
				// Register() comes first, and Value receives a label that differs for each filter:
				// "orders" here.
				return udf.Register().Value("orders");
			}
			catch (Exception x)
			{
				return Failed("AllOrdersLog()", x);
			}
		}

		///Get cancelled orders log.
		///\ingroup UDF_orders_logging
		///\copydoc udf_CancelledOrdersLog
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Displays textual log of cancelled orders for given entry, exit or trading system.\n" +
			"Select a vertical array of cells, type in the formula and press Ctrl+Shift+Enter.")]
		public static object CancelledOrdersLog(
			[ExcelArgument("Reference to trading system, entry or exit formula: TradeSystem(), Buy(), Sell() or Exit().", AllowReference = true)]
			object Formula
			)
		{
			try
			{
				var udf = new OrdersLog(Formula as ExcelReference, OrderFilters.Cancelled, "CancelledOrdersLog");
				return udf.Register().Value("cancelled orders");
			}
			catch (Exception x)
			{
				return Failed("CancelledOrdersLog()", x);
			}
		}

		///Internal helper
		static string AddExecInstr(string result, string instr)
		{
			// This joins instruction tokens with "+". Null or empty tokens are skipped, including
			// leading ones. Example: null then "A" gives "A", "A" then "" stays "A", and "A" then
			// "B" gives "A+B".
			if (!string.IsNullOrEmpty(result))
			{
				if (!string.IsNullOrEmpty(instr)) result += "+" + instr;
			}
			else result = instr;
			return result;
		}

		///Builds complex execution instruction.
		///\ingroup UDF_execution_instructions
		///\copydoc udf_ExecInstr
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Combine execution instructions: " + ExecInstrList)]
		public static string ExecInstr(
			[ExcelArgument("Instruction 1, any of " + ExecInstrList)]
			string Instr1,
			[ExcelArgument("Instruction 2, any of " + ExecInstrList)]
			string Instr2,
			[ExcelArgument("Instruction 3, any of " + ExecInstrList)]
			string Instr3,
			[ExcelArgument("Instruction 4, any of " + ExecInstrList)]
			string Instr4,
			[ExcelArgument("Instruction 5, any of " + ExecInstrList)]
			string Instr5,
			[ExcelArgument("Instruction 6, any of " + ExecInstrList)]
			string Instr6,
			[ExcelArgument("Instruction 7, any of " + ExecInstrList)]
			string Instr7,
			[ExcelArgument("Instruction 8, any of " + ExecInstrList)]
			string Instr8,
			[ExcelArgument("Instruction 9, any of " + ExecInstrList)]
			string Instr9
			)
		{
			try
			{
				string result = null;
				// The nine arguments are folded in order, so the order of arguments in the cell
				// becomes the order of tokens in the result.
				string[] instrs = { Instr1, Instr2, Instr3, Instr4, Instr5, Instr6, Instr7, Instr8, Instr9 };
				// result starts as null, and each step feeds the previous result back into
				// AddExecInstr together with the next argument.
				foreach(var instr in instrs) result = AddExecInstr(result, instr);
				// If every argument is empty, result stays null, and concatenating null gives
				// "$EI()". Example: AllOrNothing() and Iceberg(10) give
				// "$EI($EI_AON()+$EI_ICE(10))".
				return "$EI(" + result + ")";
			}
			catch (Exception x)
			{
				return Failed("ExecInstr()", x);
			}
		}

		///All or Nothing order.
		///\ingroup UDF_execution_instructions
		///\copydoc udf_AllOrNothing
		[ExcelFunction(Category = "QUAREVIA Trade System", Description = 
			"Execution instruction for All or Nothing.")]
		public static string AllOrNothing()
		{
			try
			{
				// This returns a fixed token that ExecInstr can combine with other instructions,
				// or that can be used alone.
				return "$EI_AON()";
			}
			catch (Exception x)
			{
				return Failed("AllOrNothing()", x);
			}
		}

		///Funari order.
		///\ingroup UDF_execution_instructions
		///\copydoc udf_Funari
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Execution instruction for Funari order.")]
		public static string Funari()
		{
			try
			{
				// This is a fixed token, in the same form as AllOrNothing.
				return "$EI_FUN()";
			}
			catch (Exception x)
			{
				return Failed("Funari()", x);
			}
		}

		///Iceberg order.
		///\ingroup UDF_execution_instructions
		///\copydoc udf_Iceberg
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Execution instruction for Iceberg Limit, Stop or StopLimit order.")]
		public static string Iceberg(
			[ExcelArgument("Iceberg visible size.")]
			int VisibleSize
		)
		{
			try
			{
				// VisibleSize is inserted without any check, unlike ExecPattern_MMLO, which
				// rejects negative sizes. Example: 10 gives "$EI_ICE(10)".
				return string.Format("$EI_ICE({0})", VisibleSize);
			}
			catch (Exception x)
			{
				return Failed("Iceberg()", x);
			}
		}

		/// Execution instruction for MIT
		///\copydoc udf_MarketIfTouch
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Execution instruction for Market If Touch")]
		public static string MarketIfTouch()
		{
			try
			{
				// This is a fixed token with no arguments.
				return "$EI_MIT()";
			}
			catch (Exception x)
			{
				return Failed("MarketIfTouch()", x);
			}
		}

		/// O-C order.
		///\ingroup UDF_execution_instructions
		///\copydoc udf_OpenCloseInstruction
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Open/Close instruction")]
		public static string OpenCloseInstruction(
			[ExcelArgument("\"Open\", \"Close\" or \"ClosePrevDay\".")]
			string Instruction
			)
		{
			try
			{
				// Instruction is inserted verbatim without validation or case change. A null
				// argument gives "$EI_OC()".
				return "$EI_OC(" + Instruction + ")";
			}
			catch (Exception x)
			{
				return Failed("OpenCloseInstruction()", x);
			}
		}

		/// Triggered stop
		///\ingroup UDF_execution_instructions
		///\copydoc udf_QuantityTriggeredStop
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Execution instruction for quantity triggered Stop or StopLimit order.")]
		public static string QuantityTriggeredStop(
			[ExcelArgument("Trigger Quantity for Stop or StopLimit order")]
			int TriggerQuantity
		)
		{
			try
			{
				// TriggerQuantity is inserted as it is, with no range check. Example: 5 gives
				// "$EI_QTS(5)".
				return string.Format("$EI_QTS({0})", TriggerQuantity);
			}
			catch (Exception x)
			{
				return Failed("QuantityTriggeredStop()", x);
			}
		}

		///Trailing Limit, Stop or StopLimit.
		///\ingroup UDF_execution_instructions
		///\copydoc udf_Trailing
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Execution instruction for trailing Limit, Stop or StopLimit order.")]
		public static string Trailing(
			[ExcelArgument("Trailing offset in ticks, e.g. 5 means 5 ticks off the last trade.")]
			double Offset,
			[ExcelArgument("Trailing peg for Limit order, either \"BestBid\",\"BestAsk\" or \"Trade\". Defaults to \"Trade\".")]
			string Peg
		)
		{
			try
			{
				// An empty Peg falls back to "Trade" before it is lower-cased.
				if (String.IsNullOrEmpty(Peg)) Peg = "Trade";
				// Lower-casing makes the match case-insensitive. The lower-case form is also the
				// one written into the token and shown in the error message.
				Peg = Peg.ToLower();
				if (Peg != "bestask" && Peg != "bestbid" && Peg != "trade")
					throw new ApplicationException("Trailing peg can only be \"BestBid\",\"BestAsk\" or \"Trade\", but not \"" + Peg + "\".");
				// Zero and negative offsets are rejected, so the offset must be greater than zero.
				if (Offset <= 0.0)
					throw new ApplicationException("Trailing offset shall be a positive value!");
				// The offset goes in with an invariant-culture decimal, and the two parts are
				// joined by ";". Example: 5 and "Trade" give "$EI_TRAIL(5;trade)".
				return string.Format(CultureInfo.InvariantCulture, "$EI_TRAIL({0};{1})", Offset, Peg);
			}
			catch (Exception x)
			{
				return Failed("Trailing()", x);
			}
		}

		///Get failed orders log.
		///\ingroup UDF_orders_logging
		///\copydoc udf_FailedOrdersLog
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Displays textual log of failed orders for given entry, exit or trading system.\n" +
			"Select a vertical array of cells, type in the formula and press Ctrl+Shift+Enter.")]
		public static object FailedOrdersLog(
			[ExcelArgument("Reference to trading system, entry or exit formula: TradeSystem(), Buy(), Sell() or Exit().", AllowReference = true)]
			object Formula
			)
		{
			try
			{
				// This uses the same OrdersLog path as AllOrdersLog, with OrderFilters.Failed and
				// the label "failed orders".
				var udf = new OrdersLog(Formula as ExcelReference, OrderFilters.Failed, "FailedOrdersLog");
				return udf.Register().Value("failed orders");
			}
			catch (Exception x)
			{
				return Failed("FailedOrdersLog()", x);
			}
		}

		///Get filled orders log.
		///\ingroup UDF_orders_logging
		///\copydoc udf_FilledOrdersLog
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Displays textual log of filled orders for given entry, exit or trading system.\n" +
			"Select a vertical array of cells, type in the formula and press Ctrl+Shift+Enter.")]
		public static object FilledOrdersLog(
			[ExcelArgument("Reference to trading system, entry or exit formula: TradeSystem(), Buy(), Sell() or Exit().", AllowReference = true)]
			object Formula
			)
		{
			try
			{
				// This uses the same OrdersLog path, with OrderFilters.Filled and the label
				// "filled orders".
				var udf = new OrdersLog(Formula as ExcelReference, OrderFilters.Filled, "FilledOrdersLog");
				return udf.Register().Value("filled orders");
			}
			catch (Exception x)
			{
				return Failed("FilledOrdersLog()", x);
			}
		}

		///Number of all orders.
		///\ingroup UDF_orders_study
		///\copydoc udf_NumberOfOrders
		[ExcelFunction(Category = "QUAREVIA Trade System",
			Description = "Total number of orders for a given entry or exit.")]
		public static object NumberOfOrders(
			[ExcelArgument("Reference to Buy(), Sell() or Exit() formula.", AllowReference = true)]
			object Formula
			)
		{
			try
			{
				// The order studies use OrderFilters.Type members, not the OrderFilters values
				// used by OrdersLog. The filter comes first here, and the reference second.
				return RtdServer.TSysUDF(new NumberOfOrdersStudy(OrderFilters.Type.All, Formula as ExcelReference));
			}
			catch (Exception x)
			{
				return Failed("NumberOfOrders()", x);
			}
		}

		///Number of working orders.
		///\ingroup UDF_orders_study
		///\copydoc udf_NumberOfWorking
		[ExcelFunction(Category = "QUAREVIA Trade System",
			Description = "Total number of working orders for a given entry or exit.")]
		public static object NumberOfWorking(
			[ExcelArgument("Reference to Buy(), Sell() or Exit() formula.", AllowReference = true)]
			object Formula
			)
		{
			try
			{
				// This differs from NumberOfOrders only in the Working filter type.
				return RtdServer.TSysUDF(new NumberOfOrdersStudy(OrderFilters.Type.Working, Formula as ExcelReference));
			}
			catch (Exception x)
			{
				return Failed("NumberOfWorking()", x);
			}
		}

		///Order stop price in the list of all orders.
		///\ingroup UDF_orders_study
		///\copydoc udf_OrderStopPrice
		[ExcelFunction(Category = "QUAREVIA Trade System",
			Description = "Order stop price by offset in the list of all orders.")]
		public static object OrderStopPrice(
			[ExcelArgument("Reference to Buy(), Sell() or Exit() formula.", AllowReference = true)]
			object Formula,
			[ExcelArgument("Order offset: 1=first, 2=second, ... 0=last, -1=second to last order.")]
			int Offset
			)
		{
			try
			{
				// The stop price, limit price, size and place-time functions come in pairs. Each
				// "Order" variant passes Type.All and each "Working" variant passes Type.Working,
				// with Offset passed through unchecked.
				return RtdServer.TSysUDF(new OrderStopPriceStudy(OrderFilters.Type.All, Formula as ExcelReference, Offset));
			}
			catch (Exception x)
			{
				return Failed("OrderStopPrice()", x);
			}
		}

		///Order stop price in the list of working orders.
		///\ingroup UDF_orders_study
		///\copydoc udf_WorkingStopPrice
		[ExcelFunction(Category = "QUAREVIA Trade System",
			Description = "Order stop price by offset in the list of working orders.")]
		public static object WorkingStopPrice(
			[ExcelArgument("Reference to Buy(), Sell() or Exit() formula.", AllowReference = true)]
			object Formula,
			[ExcelArgument("Order offset: 1=first, 2=second, ... 0=last, -1=second to last order.")]
			int Offset
			)
		{
			try
			{
				// This is the Working counterpart of OrderStopPrice.
				return RtdServer.TSysUDF(new OrderStopPriceStudy(OrderFilters.Type.Working, Formula as ExcelReference, Offset));
			}
			catch (Exception x)
			{
				return Failed("WorkingStopPrice()", x);
			}
		}

		///Order limit price in the list of all orders.
		///\ingroup UDF_orders_study
		///\copydoc udf_OrderLimitPrice
		[ExcelFunction(Category = "QUAREVIA Trade System",
			Description = "Order limit price by offset in the list of all orders.")]
		public static object OrderLimitPrice(
			[ExcelArgument("Reference to Buy(), Sell() or Exit() formula.", AllowReference = true)]
			object Formula,
			[ExcelArgument("Order offset: 1=first, 2=second, ... 0=last, -1=second to last order.")]
			int Offset
			)
		{
			try
			{
				// This is the limit-price study over all orders, with the same argument order as
				// the stop-price studies.
				return RtdServer.TSysUDF(new OrderLimitPriceStudy(OrderFilters.Type.All, Formula as ExcelReference, Offset));
			}
			catch (Exception x)
			{
				return Failed("OrderLimitPrice()", x);
			}
		}

		///Order limit price in the list of working orders.
		///\ingroup UDF_orders_study
		///\copydoc udf_WorkingLimitPrice
		[ExcelFunction(Category = "QUAREVIA Trade System",
			Description = "Order limit price by offset in the list of working orders.")]
		public static object WorkingLimitPrice(
			[ExcelArgument("Reference to Buy(), Sell() or Exit() formula.", AllowReference = true)]
			object Formula,
			[ExcelArgument("Order offset: 1=first, 2=second, ... 0=last, -1=second to last order.")]
			int Offset
			)
		{
			try
			{
				// This is the Working counterpart of OrderLimitPrice.
				return RtdServer.TSysUDF(new OrderLimitPriceStudy(OrderFilters.Type.Working, Formula as ExcelReference, Offset));
			}
			catch (Exception x)
			{
				return Failed("WorkingLimitPrice()", x);
			}
		}

		///Order size in the list of all orders.
		///\ingroup UDF_orders_study
		///\copydoc udf_OrderSize
		[ExcelFunction(Category = "QUAREVIA Trade System",
			Description = "Order size by offset in the list of all orders.")]
		public static object OrderSize(
			[ExcelArgument("Reference to Buy(), Sell() or Exit() formula.", AllowReference = true)]
			object Formula,
			[ExcelArgument("Order offset: 1=first, 2=second, ... 0=last, -1=second to last order.")]
			int Offset
			)
		{
			try
			{
				// This is the order-size study over all orders.
				return RtdServer.TSysUDF(new OrderSizeStudy(OrderFilters.Type.All, Formula as ExcelReference, Offset));
			}
			catch (Exception x)
			{
				return Failed("OrderSize()", x);
			}
		}

		///Order size in the list of working orders.
		///\ingroup UDF_orders_study
		///\copydoc udf_WorkingSize
		[ExcelFunction(Category = "QUAREVIA Trade System",
			Description = "Order size by offset in the list of working orders.")]
		public static object WorkingSize(
			[ExcelArgument("Reference to Buy(), Sell() or Exit() formula.", AllowReference = true)]
			object Formula,
			[ExcelArgument("Order offset: 1=first, 2=second, ... 0=last, -1=second to last order.")]
			int Offset
			)
		{
			try
			{
				// This is the Working counterpart of OrderSize.
				return RtdServer.TSysUDF(new OrderSizeStudy(OrderFilters.Type.Working, Formula as ExcelReference, Offset));
			}
			catch (Exception x)
			{
				return Failed("WorkingSize()", x);
			}
		}

		///Order place time in the list of all orders.
		///\ingroup UDF_orders_study
		///\copydoc udf_OrderPlaceTime
		[ExcelFunction(Category = "QUAREVIA Trade System",
			Description = "Order place time by offset in the list of all orders.")]
		public static object OrderPlaceTime(
			[ExcelArgument("Reference to Buy(), Sell() or Exit() formula.", AllowReference = true)]
			object Formula,
			[ExcelArgument("Order offset: 1=first, 2=second, ... 0=last, -1=second to last order.")]
			int Offset
			)
		{
			try
			{
				// This is the place-time study over all orders.
				return RtdServer.TSysUDF(new OrderPlaceTimeStudy(OrderFilters.Type.All, Formula as ExcelReference, Offset));
			}
			catch (Exception x)
			{
				return Failed("OrderPlaceTime()", x);
			}
		}

		///Order place time in the list of working orders.
		///\ingroup UDF_orders_study
		///\copydoc udf_WorkingPlaceTime
		[ExcelFunction(Category = "QUAREVIA Trade System",
			Description = "Order place time by offset in the list of working orders.")]
		public static object WorkingPlaceTime(
			[ExcelArgument("Reference to Buy(), Sell() or Exit() formula.", AllowReference = true)]
			object Formula,
			[ExcelArgument("Order offset: 1=first, 2=second, ... 0=last, -1=second to last order.")]
			int Offset
			)
		{
			try
			{
				// This is the Working counterpart of OrderPlaceTime.
				return RtdServer.TSysUDF(new OrderPlaceTimeStudy(OrderFilters.Type.Working, Formula as ExcelReference, Offset));
			}
			catch (Exception x)
			{
				return Failed("WorkingPlaceTime()", x);
			}
		}

		///Get working orders log.
		///\ingroup UDF_orders_logging
		///\copydoc udf_WorkingOrdersLog
		[ExcelFunction(Category = "QUAREVIA Trade System", Description =
			"Displays textual log of working orders for given entry, exit or trading system.\n" +
			"Select a vertical array of cells, type in the formula and press Ctrl+Shift+Enter.")]
		public static object WorkingOrdersLog(
			[ExcelArgument("Reference to trading system, entry or exit formula: TradeSystem(), Buy(), Sell() or Exit().", AllowReference = true)]
			object Formula
			)
		{
			try
			{
				// This uses the same OrdersLog path, with OrderFilters.Working and the label
				// "working orders".
				var udf = new OrdersLog(Formula as ExcelReference, OrderFilters.Working, "WorkingOrdersLog");
				return udf.Register().Value("working orders");
			}
			catch (Exception x)
			{
				return Failed("WorkingOrdersLog()", x);
			}
		}
	}
	/// @}
}
