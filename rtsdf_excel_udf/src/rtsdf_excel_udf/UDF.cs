/*
 * Exposes Excel worksheet functions, registered through Excel-DNA ExcelFunction attributes, that
 * set up and read trading systems whose entries, exits and systems live in other cells' formulas.
 * Most functions take an ExcelReference to such a cell. They either look up that cell's shared
 * data through FindUDF or GetTradeSystemUDF, or wrap the reference in a study object that
 * RtdServer.TSysUDF turns into a live cell value. Each ExcelFunction catches its own exceptions
 * and returns Failed(...) instead, so a bad argument shows up as cell text rather than a thrown
 * error. Profit results come back as price differences and are converted to money, price or ticks
 * by Profit2Units, using an instrument resolved from the Symbol argument or from the referenced
 * formula.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ExcelDna.Integration;
using Excel = Microsoft.Office.Interop.Excel;
using rtsdf = rtsdf_simplified_interface;

namespace rtsdf_excel_udf
{
  public static partial class UDF
  {
    /// <summary>
    /// Category strings group these functions in Excel's Insert Function dialog; the plain and
    /// experimental variants keep the two sets apart.
    /// </summary>
    private const string CqgTradeSystemCategory = "CQG Trade System";
    private const string CqgTradeSystemExperimentalCategory = "CQG Trade System [Experimental]";

    private const string ExperimentalUDF = "This formula is experimental and may work incorrectly.";

    public const string MessageBoxErrorCaption = "XLS Trader Error";

    /// <summary>
    /// The base texts stay separate from the "if not set" variants so the optional-argument
    /// descriptions further down can reuse the wording without the default clause.
    /// </summary>
    private const string SymbolBaseDescription = "CQG symbol, e.g. \"EP\", \"F.EPU17\".";
    private const string SymbolDescription = SymbolBaseDescription + " DefaultSymbol() if not set";

    private const string AccountBaseDescription = "Account name or number.";
    private const string AccountDescription = AccountBaseDescription + " DefaultAccount() if not set.";

    private const string ArrayFormulaDescription = "Select a vertical array of cells, type in the formula and press Ctrl+Shift+Enter.";

    private const string EntryRuleDescription = "Entry rules are used to open new position.";
    private const string EntryNameDescription = "Entry name in quotes. Name shall be unique within one trade system.";
    private const string ExitNameDescription = "Exit name in quotes. Name shall be unique within its entry or trade system.";
    private const string ExitRuleDescription = "New exit rule. Exit rules are used to close existing position.";
    private const string SignalDescription = "A numeric value. Signal is triggered every time the value changes from 0 to non-0 or from one non-0 value to another, e.g.: 0->1->2.";
    private const string SystemDescription = "Reference to trading system formula: TradeSystem().";
    private const string AnyFormulaDescription = "Reference to trading system, entry or exit formula: TradeSystem(), Buy(), Sell() or Exit().";
    private const string EntryOrSystemDescription = "Reference to trading system or entry: TradeSystem(), Buy() or Sell().";
    private const string TradeDescription = "Reference to Buy(), Sell() or Exit() formula.";
    private const string EntryDescription = "Reference to entry formula: Buy() or Sell().";
    private const string OrderDescription = "Use Market(), Limit(), Stop() and StopLimit() formulas.";
    private const string DurationDescription = "Duration: \"Day\", \"GTC\", \"GTD YYYY-MM-DD\", \"GTD MM/DD/YYYY\", \"FOK\", \"FAK\".";
    private const string SizeDescription = "Order size. By default entries use total size. Exits - working size. Use WorkingSize() and TotalSize() formulas to override this.";
    private const string BuyOrSellValues = "\"Buy\" or \"Sell\" (\"Long\" or \"Short\").";
    private const string BuyOrSellDescription = BuyOrSellValues + " - optional, shall be set only for system-level exits.";
    private const string ExecInstructions=  "AllOrNothing(), CancelIfPriceIsInvalid(), Funari(), Iceberg(), MarketIfTouch(), OpenCloseInstruction(), QuantityTriggeredStop(), ShortSale(), Trailing()";
    private const string ExecInstrDescription=  "Optional execution instruction formula: ExecInstr(), AllOrNothing(), CancelIfPriceIsInvalid(), Funari(), Iceberg(), MarketIfTouch(), OpenCloseInstruction(), QuantityTriggeredStop(), ShortSale(), Trailing()";
    /// <summary>
    /// Shared help text for every Offset argument on order functions. With five orders, the text
    /// means 1 selects the first, 0 the fifth and -1 the fourth.
    /// </summary>
    private const string OrderOffset = "Order offset: 1=first, 2=second, ... 0=last, -1=second to last order.";
    private const string LimitPriceDescription = "Limit price.";
    private const string StopPriceDescription = "Stop price.";
    private const string OpenEntryDescription = "An entry fill is open until its size is not associated with an exit fill.";
    private const string BOSymbolDescription = "Optional CQG symbol, e.g. \"EP\", \"F.EPU17\". Set only if \"Formula\" is TradeSystem() with multiple instruments.";
    private const string BOAccountDescription = "Optional account name or number. Set only if \"Formula\" is TradeSystem() with multiple accounts.";
    private const string BOSideDescription = "Optional trade side: \"Long\", \"Short\" or \"Total\". Set only if \"Formula\" is TradeSystem(). \"Total\" by default.";
    private const string PLUnitsDescription = "Optional profit or loss units: \"Money\", \"Price\", \"Ticks\". Default is \"Money\".";
    /// <summary>
    /// Same offset convention as OrderOffset, applied to fills. With three fills, 0 means the third
    /// and -1 the second.
    /// </summary>
    private const string FillOffsetDescription = "Fill offset: 1=first fill, 2=second fill, ... 0=last fill, -1=second to last fill.";
    private const string TradeOffsetDescription = "Trade offset: 1=first trade, 2=second trade, ... 0=last trade, -1=second to last trade";
    private const string CsvOnOffDescription = "Non-zero value to turn it on, 0 to turn it off. Off by default.";
    private const string CsvDirPathDescription = "Optional full path to existing folder for csv file (in quotes).";
    private const string CsvSeparatorDescription = "Optional CSV column separator: \"tab\" or \",\" or \";\" or \"|\". Default is \"tab\".";
    private const string ImportDestinationDescription = "Either cell reference or sheet name (in quotes) where to import CSV data. If not set, data is not imported.";
    private const string InvalidImportDestination = "Invalid \"ImportDestination\" parameter: shall be either a cell reference or a sheet name (in quotes).";

    private const string ErrorPrefix = "#ERROR ";

    private const string OpenCloseInstructions = "\"Open\", \"Close\" or \"ClosePrevDay\".";

    // a lookup table to share formula data:
    // find already running trading system, entry or exit by its formula reference
    private static Dictionary<ExcelReference, BaseData> Table = new Dictionary<ExcelReference, BaseData>();
    // COM interop objs may throw an exception when they are disposed via GC.
    // Keep a set of objs that are missing, exclude them from Update().
    // Objs were deleted, e.g., by closing excel file. 
    private static HashSet<ExcelReference> Missing = new HashSet<ExcelReference>();

    private static string cqgicPrivatePath;
    private static string cqgicLogPath;

    /// <summary>
    /// The workbook being opened: set by OnWorkbookOpen, cleared by OnCalculate once its rebuild
    /// passes end; a trade system does not start while it is the active workbook.
    /// </summary>
    private static Excel.Workbook openingBook;

    // due to https://stackoverflow.com/questions/20775392/excel-dna-crash-when-editing-formulas
    // factory and cxt shall not be re-created (correspond to relesed objs)
    private static rtsdf.LoggerFactoryT loggerFactory;
    private static rtsdf.TradingSystemContextT cxt;
    private static rtsdf.ConfigurationT cfg;

    /// <summary>
    /// Resolves the trade system behind the System reference and hands the CSV settings to its
    /// CsvFills helper, whose returned text becomes the cell value. If System is not a trade system
    /// reference, GetTradeSystemUDF throws, and the catch turns that into the Failed text.
    /// </summary>
    [ExcelFunction(Description = "Save fills to csv file.", Category = CqgTradeSystemCategory)]
    public static string CsvFills([ExcelArgument("Trading system.", AllowReference = true)] object System,
      [ExcelArgument(CsvOnOffDescription)] bool OnOff,
      [ExcelArgument(CsvDirPathDescription)] string DirPath,
      [ExcelArgument(CsvSeparatorDescription)] string Separator,
      [ExcelArgument(ImportDestinationDescription, AllowReference = true)] object ImportDestination)
    {
      try
      {
        var TSysUDF = GetTradeSystemUDF(System, "System");
        return TSysUDF.CsvFills.Update(OnOff, DirPath, Separator, ImportDestination);
      }
      catch (Exception e) { return Failed("CsvFills()", e); }
    }

    /// <summary>
    /// Builds a study bound to the referenced cell and offset and lets RtdServer.TSysUDF produce
    /// the cell value. "Formula as ExcelReference" yields null for a non-reference argument, so the
    /// study gets null here instead of this code raising an error.
    /// </summary>
    [ExcelFunction(Description = "Order average fill price by offset in the list of all orders.", Category = CqgTradeSystemCategory)]
    public static object OrderAverageFillPrice([ExcelArgument(TradeDescription, AllowReference = true)] object Formula,
      [ExcelArgument(OrderOffset)] int Offset)
    {
      try
      { return RtdServer.TSysUDF(new OrderAverageFillPriceStudy(Formula as ExcelReference, Offset)); }
      catch (Exception e) { return Failed("OrderAverageFillPrice()", e); }
    }

    [ExcelFunction(Description = "Order status by offset in the list of all orders.", Category = CqgTradeSystemCategory)]
    public static object OrderStatus([ExcelArgument(TradeDescription, AllowReference = true)] object Formula,
      [ExcelArgument(OrderOffset)] int Offset)
    {
      try
      { return RtdServer.TSysUDF(new OrderStatusStudy(Formula as ExcelReference, Offset)); }
      catch (Exception e) { return Failed("OrderStatus()", e); }
    }

    [ExcelFunction(Description = "Order filled size by offset in the list of all orders.", Category = CqgTradeSystemCategory)]
    public static object OrderFilledSize([ExcelArgument(TradeDescription, AllowReference = true)] object Formula,
      [ExcelArgument(OrderOffset)] int Offset)
    {
      try
      { return RtdServer.TSysUDF(new OrderFilledSizeStudy(Formula as ExcelReference, Offset)); }
      catch (Exception e) { return Failed("OrderFilledSize()", e); }
    }

    /// <summary>
    /// Performs no trading call; it only returns a fixed instruction text, which becomes the cell's
    /// value to pass on to order formulas.
    /// </summary>
    [ExcelFunction(
      Description = "Execution instruction to cancel order if its price gets invalid.",
      Category = CqgTradeSystemCategory)]
    public static string CancelIfPriceIsInvalid()
    {
      try
      { return "$EI_XIP()"; }
      catch (Exception e) { return Failed("CancelIfPriceIsInvalid()", e); }
    }

    [ExcelFunction(Description = "Execution instruction for a short sale.", Category = CqgTradeSystemCategory)]
    public static string ShortSale([ExcelArgument("Locate ID in quotes. If not set, DefaultLocateID() is used.")] string LocateID)
    {
      // LocateID is inserted as is, without quotes. For example, "ABC" gives "$EI_SS(ABC)" and an
      // empty argument gives "$EI_SS()".
      try
      { return "$EI_SS(" + LocateID + ")"; }
      catch (Exception e) { return Failed("ShortSale()", e); }
    }

    /// <summary>
    /// Turns a Size argument into an integer plus a size kind. Accepted inputs are a number, a cell
    /// reference to one, or text such as "WorkingSize(5)" or "Total(8)". Returns false with Result
    /// 0 and SizeType Default when the value is missing, empty or an Excel error. Throws
    /// ApplicationException for an error text or anything Convert.ToInt32 rejects.
    /// </summary>
    static bool ValidateSize(object Size, out int Result, out rtsdf.OrderSizeType SizeType, string Name = "Size")
    {
      SizeType = rtsdf.OrderSizeType.Default;
      Result = 0;
      // Dereferencing comes first so that the referenced cell's value, not the reference itself,
      // goes through the error, pattern and empty checks below.
      if (Size is ExcelReference)
        Size = (Size as ExcelReference).GetValue();
      // An error text produced upstream is rethrown unchanged, so the caller's Failed output shows
      // the original message instead of a conversion error.
      if (IsErrorMessage(Size))
        throw new ApplicationException(Size as string);
      if ((Size as string) != null)
      {
        // The pattern is case sensitive and "Size" is optional. "WorkingSize(5)" gives type
        // Working and size "5", while " Total ( 8 )" gives Total and "8 ". Text such as
        // "workingsize(5)" does not match and later fails integer conversion.
        Match m = Regex.Match(Size as string, @"^\s*(?<type>Working|Total)(?:Size)?\s*\(\s*(?<size>[^\)]+)\)\s*$");
        if (m.Success)
        {
          SizeType = (m.Groups["type"].Value == "Working") ?
            rtsdf.OrderSizeType.Working : rtsdf.OrderSizeType.Total;
          Size = m.Groups["size"].Value;
        }
      }
      // This check runs after dereferencing, so an empty referenced cell counts as "not set" and
      // does not raise an error.
      if (Size is ExcelMissing || Size is ExcelEmpty || Size is ExcelError)
        return false;
      try
      { Result = Convert.ToInt32(Size); }
      catch (Exception e)
      {
        throw new ApplicationException("Invalid \"" + Name
          + "\" parameter: should be either an integer value or not set."
          + String.Format(" Failed to convert \"{0}\" to an integer: {1}", Size, e.Message));
      }
      return true;
    }

    /// <summary>
    /// Drops the Working/Total kind and the set/not-set flag. A missing or empty value therefore
    /// returns 0, and callers cannot tell it apart from a real 0.
    /// </summary>
    static int ConvertSize(object Size, string Name)
    {
      int Result;
      rtsdf.OrderSizeType SizeType;
      ValidateSize(Size, out Result, out SizeType, Name);
      return Result;
    }

    /// <summary>
    /// Only validates the size; the returned text "WorkingSize(n)" matches the pattern in
    /// ValidateSize, so this cell can be passed back as a Size argument. The parsed kind is
    /// ignored, so "TotalSize(4)" given here still yields "WorkingSize(4)", and an empty Size
    /// yields "WorkingSize(0)".
    /// </summary>
    [ExcelFunction(Description = "Set order working size. If order works 10, 3 lots are filled and you change working size to 8, then total size is 11.", Category = CqgTradeSystemCategory)]
    public static string SetWorkingSize([ExcelArgument("Order working size", AllowReference = true)]object Size)
    {
      try { int SizeVal; rtsdf.OrderSizeType SizeType; ValidateSize(Size, out SizeVal, out SizeType);
        return String.Format("WorkingSize({0})", SizeVal);
      }
      catch (Exception e) { return Failed("WorkingSize()", e); }
    }

    /// <summary>
    /// Mirror of SetWorkingSize that produces "TotalSize(n)". It has the same round trip through
    /// ValidateSize and the same 0 for an empty Size.
    /// </summary>
    [ExcelFunction(Description = "Set order total size. If order works 10, 3 lots are filled and you change total size to 8, then working size is 5.", Category = CqgTradeSystemCategory)]
    public static string SetTotalSize([ExcelArgument("Order total size", AllowReference = true)]object Size)
    {
      try { int SizeVal; rtsdf.OrderSizeType SizeType; ValidateSize(Size, out SizeVal, out SizeType);
        return String.Format("TotalSize({0})", SizeVal);
      }
      catch (Exception e) { return Failed("TotalSize()", e); }
    }

    /// <summary>
    /// Stores the locate ID on the referenced system's settings, then echoes the value read back
    /// from those settings. The cell therefore shows what the setter actually kept.
    /// </summary>
    [ExcelFunction(Description = "Set default locate ID for all short sales of this trade system.", Category = CqgTradeSystemCategory)]
    public static string DefaultLocateId(
      [ExcelArgument(SystemDescription, AllowReference = true)] object System,
      [ExcelArgument("Default locate ID in quotes.")] string LocateId)
    {
      try
      {
        var TSettings = GetTradeSystemUDF(System, "System").Settings;
        TSettings.SetDefaultLocateID(LocateId);
        return "Locate id: " + TSettings.DefaultLocateID;
      }
      catch(Exception e){ return Failed("DefaultLocateId()", e); }
    }

    /// <summary>
    /// The settings flag is the inverse of Leave. Leave=true sets CancellAllOnStop to false and
    /// displays, for example, "LeaveOrdersOnStop(Sys1)" for a system named Sys1.
    /// </summary>
    [ExcelFunction(Description="Leave (do not cancel) all working orders when trade system is stopped.", Category=CqgTradeSystemCategory)]
    public static string LeaveOrdersWorkingOnStop(
      [ExcelArgument(SystemDescription, AllowReference=true)] object System,
      [ExcelArgument("Logical value: true (non-0) prevents working orders cancellation on trade system stop. False (0) by default.")] bool Leave)
    {
      try
      {
        var TSettings = GetTradeSystemUDF(System, "System").Settings;
        TSettings.CancellAllOnStop = !Leave;
        return (Leave ? "Leave" : "Cancel") + "OrdersOnStop(" + TSettings.Name + ")";
      }
      catch(Exception e){ return Failed("LeaveOrdersWorkingOnStop()", e); }
    }

    /// <summary>
    /// Passes the text to the settings setter and displays the hedge type the settings now report.
    /// Invalid text is expected to throw from the setter and end in the catch.
    /// </summary>
    [ExcelFunction(Description="Set default hedge type for all orders of this trade system.", Category=CqgTradeSystemCategory)]
    public static string DefaultHedgeType(
      [ExcelArgument(SystemDescription, AllowReference=true)] object System,
      [ExcelArgument("Hedge type: \"Arbitrage\", \"Hedge\" or \"Speculation\" (\"A\", \"H\" or \"S\").")] string HedgeType)
    {
      try
      {
        var TSettings = GetTradeSystemUDF(System, "System").Settings;
        TSettings.SetDefaultHedgeType(HedgeType);
        return String.Format("Hedge type is: {0}", TSettings.DefaultHedgeType);
      }
      catch(Exception e){ return Failed("DefaultHedgeType()", e); }
    }

    /// <summary>
    /// Looks up existing data through FindUDF with no reference and no error text. It casts that
    /// data to AddFillData, which is null if the data has another type, and lets the new
    /// AddFillData's Execute decide what to do with it and with the Add signal.
    /// </summary>
    [ExcelFunction(Description = "Add new (not necessarily real) fill to an existing entry or exit.", Category = CqgTradeSystemCategory)]
    public static string AddFill(
      [ExcelArgument(TradeDescription, AllowReference = true)] object Formula,
      [ExcelArgument("Fill size: positive for long, negative for short trades.")] int Size,
      [ExcelArgument("Fill price.")] double Price,
      [ExcelArgument("Add fill signal (true\\false).")] bool Add)
    {
      try
      {
        var UData = FindUDF(null, null);
        var NewFill = new AddFillData(Formula as ExcelReference, Size, Price);
        return NewFill.Execute(UData as AddFillData, Add);
      }
      catch(Exception e){ return Failed("AddFill()", e); }
    }

    /// <summary>
    /// Always throws. Callers use it as a statement, so the code after it in those callers runs
    /// only when the condition was false.
    /// </summary>
    static void RaiseInvalidFormula()
    {
      throw new ApplicationException("\"Formula\" parameter should be an Excel reference to cell with either Buy(), Sell(), Exit() or TradeSystem() formula.");
    }

    /// <summary>
    /// Cancels working orders at whichever level the referenced cell holds: entry, exit or whole
    /// system. Orders are cancelled only when Cancel is true and that object is running or started.
    /// Otherwise it just echoes, for example "CancelAll(Entry1;False)".
    /// </summary>
    [ExcelFunction(Description="Cancel all working orders.", Category=CqgTradeSystemCategory)]
    public static string CancelAll(
      [ExcelArgument(AnyFormulaDescription, AllowReference=true)] object Formula,
      [ExcelArgument("Cancel signal. " + SignalDescription)] bool Cancel)
    {
      try
      {
        // A literal value is rejected here because the entry, exit or system data is found by the
        // cell reference that shares it.
        if ((Formula as ExcelReference) == null)
          RaiseInvalidFormula(); // has to be formula since obj formula data is shared
        var UData = FindUDF(Formula as ExcelReference, "Failed to create CancelAll().");
        // Stays empty only if the type checks below all fail, and in that case RaiseInvalidFormula
        // throws before the return.
        string Name = "";
        if(UData is EntryData)
        {
          var EData = UData as EntryData;
          Name = EData.Name;
          if(Cancel && EData.IsRunning)
            EData.RtsdfEntry.CancelAll();
        }
        else if(UData is ExitData)
        {
          var XData = UData as ExitData;
          Name = XData.Name;
          if(Cancel && XData.IsRunning)
            XData.RtsdfExit.CancelAll();
        }
        else if(UData is TradeSystemData)
        {
          var TData = UData as TradeSystemData;
          Name = TData.Settings.Name;
          if(TData.IsStarted && Cancel)
            TData.RtsdfSystem.CancelAll();
        }
        else RaiseInvalidFormula();
        return String.Format("CancelAll({0};{1})", Name, Cancel);
      }
      catch(Exception e){ return Failed("CancelAll()", e); }
    }

    /// <summary>
    /// Reads the average entry price through a study. Side, Symbol and Account narrow the result
    /// only when Formula is a TradeSystem() with several sides, instruments or accounts.
    /// </summary>
    [ExcelFunction(Description="Average entry price for a particular entry or trading system.", Category=CqgTradeSystemCategory)]
    public static object AverageEntryPrice(
      [ExcelArgument(EntryOrSystemDescription, AllowReference=true)] object Formula,
      [ExcelArgument(BOSideDescription)] string Side,
      [ExcelArgument(BOSymbolDescription)] string Symbol,
      [ExcelArgument(BOAccountDescription)] string Account)
    {
      try
      {
        // A Symbol that is itself an error text is returned unchanged, so the upstream error shows
        // in this cell.
        if (IsErrorMessage(Symbol))
          return Symbol;
        return RtdServer.TSysUDF(new AverageEntryPriceStudy(Formula as ExcelReference, Side, Symbol, Account));
      }
      catch (Exception e) { return Failed("AverageEntryPrice()", e); }
    }

    /// <summary>
    /// Resolves an instrument from a formula's shared data. A trade gives its prototype order's
    /// instrument, and a system gives its default instrument. Each step uses ?., so any missing
    /// object along the way yields null, and Profit2Units then returns 0.
    /// </summary>
    public static rtsdf.InstrumentT Formula2Instrument(object Formula)
    {
      var UData = FindUDF(Formula as ExcelReference, null);
      if(UData is TradeData)
        return (UData as TradeData).RtsdfTrade?.PrototypeOrder()?.Instrument();
      if(UData is TradeSystemData)
        return (UData as TradeSystemData).RtsdfSystem?.DefaultInstrument();
      return null; // Formula - neither trade nor trade system
    }

    /// <summary>
    /// Converts a price-difference profit into the requested units. Units is case insensitive, and
    /// null or empty means money. NaN, zero or a null instrument returns 0 before Units is looked
    /// at, so an invalid Units value is reported only for a nonzero profit with a known instrument.
    /// </summary>
    public static double Profit2Units(double Profit, rtsdf.InstrumentT Instrument, string Units)
    {
      if(double.IsNaN(Profit) || Profit == 0 || Instrument == null)
        return 0;
      switch(String.IsNullOrEmpty(Units) ? "$" : Units.ToLower())
      {
        case "price":
          return Profit;
        case "money":
        case "$":
          return Instrument.Price2Money(Profit);
        case "ticks":
        case "tick":
          return Instrument.Price2Ticks(Profit);
        default:
          throw new ApplicationException("Invalid \"Units\" value: \"" + Units + "\". Should be one of \"Money\", \"Price\", \"Ticks\".");
      }
    }

    /// <summary>
    /// The study's closed profit, in price terms, goes through ConvertPrice and then Profit2Units.
    /// The instrument comes from Symbol via TSysCxt.MarketDataSource.AddInstrument when Symbol is
    /// given, and from the referenced formula otherwise.
    /// </summary>
    [ExcelFunction(Description="Closed net profit for a particular entry, exit, or trading system. Returns profit or loss in money (default), price or tick units.", Category=CqgTradeSystemCategory)]
    public static object ClosedNetProfit(
      [ExcelArgument(AnyFormulaDescription, AllowReference=true)] object Formula,
      [ExcelArgument(BOSymbolDescription)] string Symbol,
      [ExcelArgument(BOAccountDescription)] string Account,
      [ExcelArgument(PLUnitsDescription)] string Units)
    {
      try
      {
        if(IsErrorMessage(Symbol))
          return Symbol;
        return Profit2Units(  
          ConvertPrice(RtdServer.TSysUDF(new ClosedNetProfitStudy(Formula as ExcelReference, Symbol, Account)),
                       "ClosedNetProfit"),
          String.IsNullOrEmpty(Symbol) ? Formula2Instrument(Formula) : TSysCxt.MarketDataSource.AddInstrument(Symbol),
          Units);
      }
      catch(Exception e){ return Failed("ClosedNetProfitStudy()", e); }
    }

    /// <summary>
    /// Returns one open entry fill's price, chosen by Offset. Entry must reference a Buy() or
    /// Sell() cell, and the study does the fill lookup.
    /// </summary>
    [ExcelFunction(Description="Fill price of an open entry order. An entry fill is open until its size is not associated with an exit fill.", Category=CqgTradeSystemCategory)]
    public static object OpenEntryPrice(
      [ExcelArgument(EntryDescription, AllowReference=true)] object Entry,
      [ExcelArgument(FillOffsetDescription)] int Offset)
    {
      try
      {
        return RtdServer.TSysUDF(new OpenEntryPriceStudy(Entry as ExcelReference, Offset));
      }
      catch(Exception e){ return Failed("OpenEntryPrice()", e); }
    }

    /// <summary>
    /// Size counterpart of OpenEntryPrice, using the same Entry reference and the same fill offset
    /// convention.
    /// </summary>
    [ExcelFunction(Description="Fill size of an open entry order. An entry fill is open until its size is not associated with an exit fill.", Category=CqgTradeSystemCategory)]
    public static object OpenEntrySize(
      [ExcelArgument(EntryDescription, AllowReference=true)] object Entry,
      [ExcelArgument(FillOffsetDescription)] int Offset)
    {
      try
      {
        return RtdServer.TSysUDF(new OpenEntrySizeStudy(Entry as ExcelReference, Offset));
      }
      catch(Exception e){ return Failed("OpenEntrySize()", e); }
    }

    /// <summary>
    /// Time counterpart of OpenEntryPrice, using the same Entry reference and offset convention.
    /// </summary>
    [ExcelFunction(Description="Fill time of an open entry order. An entry fill is open until its size is not associated with an exit fill.", Category=CqgTradeSystemCategory)]
    public static object OpenEntryTime(
      [ExcelArgument(EntryDescription, AllowReference=true)] object Entry,
      [ExcelArgument(FillOffsetDescription)] int Offset)
    {
      try
      {
        return RtdServer.TSysUDF(new OpenEntryTimeStudy(Entry as ExcelReference, Offset));
      }
      catch(Exception e){ return Failed("OpenEntryTime()", e); }
    }

    /// <summary>
    /// Unlike the OpenEntry functions, this reads any fill of an entry or an exit, not just fills
    /// that are still open.
    /// </summary>
    [ExcelFunction(Description="Fill price for a particular entry or exit.", Category=CqgTradeSystemCategory)]
    public static object FillPrice(
      [ExcelArgument(TradeDescription, AllowReference=true)] object Formula,
      [ExcelArgument(FillOffsetDescription)] int Offset)
    {
      try
      {
        return RtdServer.TSysUDF(new FillPriceStudy(Formula as ExcelReference, Offset));
      }
      catch(Exception e){ return Failed("FillPrice()", e); }
    }

    [ExcelFunction(Description="Fill size for a particular entry or exit.", Category=CqgTradeSystemCategory)]
    public static object FillSize(
      [ExcelArgument(TradeDescription, AllowReference=true)] object Formula,
      [ExcelArgument(FillOffsetDescription)] int Offset)
    {
      try
      {
        return RtdServer.TSysUDF(new FillSizeStudy(Formula as ExcelReference, Offset));
      }
      catch(Exception e){ return Failed("FillSize()", e); }
    }

    [ExcelFunction(Description="Fill time for a particular entry or exit.", Category=CqgTradeSystemCategory)]
    public static object FillTime(
      [ExcelArgument(TradeDescription, AllowReference=true)] object Formula,
      [ExcelArgument(FillOffsetDescription)] int Offset)
    {
      try
      {
        return RtdServer.TSysUDF(new FillTimeStudy(Formula as ExcelReference, Offset));
      }
      catch(Exception e){ return Failed("FillTime()", e); }
    }

    /// <summary>
    /// Counts open entry fills through a study. This count bounds the positive offsets that are
    /// meaningful in the OpenEntry functions.
    /// </summary>
    [ExcelFunction(Description="Number of open entry fills. An entry fill is open until its size is not associated with an exit fill.", Category=CqgTradeSystemCategory)]
    public static object NumberOfOpenEntries(
      [ExcelArgument(EntryDescription, AllowReference=true)] object Entry)
    {
      try
      {
        return RtdServer.TSysUDF(new NumberOfOpenEntriesStudy(Entry as ExcelReference));
      }
      catch(Exception e){ return Failed("NumberOfOpenEntries()", e); }
    }

    /// <summary>
    /// Position size for an entry or system, narrowed by Side, Symbol and Account as for
    /// AverageEntryPrice. OpenTradeEquity calls it directly.
    /// </summary>
    [ExcelFunction(Description="Open position for a particular entry or trading system.", Category=CqgTradeSystemCategory)]
    public static object OpenPosition(
      [ExcelArgument(EntryOrSystemDescription, AllowReference=true)] object Formula,
      [ExcelArgument(BOSideDescription)] string Side,
      [ExcelArgument(BOSymbolDescription)] string Symbol,
      [ExcelArgument(BOAccountDescription)] string Account)
    {
      try
      {
        if(IsErrorMessage(Symbol))
          return Symbol;
        return RtdServer.TSysUDF(new OpenPositionStudy(Formula as ExcelReference, Side, Symbol, Account));
      }
      catch(Exception e){ return Failed("OpenPosition()", e); }
    }
 
    /// <summary>
    /// Computes equity in process instead of through a study, by calling OpenPosition and
    /// AverageEntryPrice and applying PosSize * (MarketPrice - AvgPrice). For example, a short of 2
    /// at an average of 100.5 with the market at 100.0 gives -2 * -0.5 = 1.0 in price units before
    /// conversion.
    /// </summary>
    [ExcelFunction(Description="Open trade equity for a particular entry or trading system. Returns profit or loss in money (default), price or tick units.", Category=CqgTradeSystemCategory)]
    public static object OpenTradeEquity(
      [ExcelArgument("Reference market price", AllowReference=true)] object MarketPrice,
      [ExcelArgument(EntryOrSystemDescription, AllowReference=true)] object Formula,
      [ExcelArgument(BOSideDescription)] string Side,
      [ExcelArgument(BOSymbolDescription)] string Symbol,
      [ExcelArgument(BOAccountDescription)] string Account,
      [ExcelArgument(PLUnitsDescription)] string Units)
    {
      try
      {
        if(IsErrorMessage(Symbol))
          return Symbol;
        // OpenPosition() may return an error text or value; an error text or a non-numeric text
        // throws here and ends up in the catch below, while an Excel error (#N/A) or an empty
        // value reads as 0.
        int PosSize = ConvertSize(OpenPosition(Formula, Side, Symbol, Account), "OpenPosition()");
        // A flat position returns 0 before any price is read, so a missing or bad MarketPrice is
        // not reported while there is no position.
        if(PosSize==0)
          return 0.0;
        double AvgPrice = ConvertPrice(AverageEntryPrice(Formula, Side, Symbol, Account), "AverageEntryPrice()");
        // No average price means there is nothing to measure against, so the result is 0. A
        // missing market price instead returns #N/A, which keeps the missing input visible.
        if(double.IsNaN(AvgPrice))
          return 0.0;
        double MktPrice = ConvertPrice(MarketPrice, "MarketPrice");
        if(double.IsNaN(MktPrice))
          return ExcelError.ExcelErrorNA;
        return Profit2Units(PosSize * (MktPrice - AvgPrice),
          String.IsNullOrEmpty(Symbol) ? Formula2Instrument(Formula) : TSysCxt.MarketDataSource.AddInstrument(Symbol),
          Units);
      }
      catch(Exception e){ return Failed("OpenTradeEquity()", e); }
    }

    /// <summary>
    /// A trade is one matched entry and exit fill pair picked by Offset. There is no Symbol
    /// argument here, so the instrument always comes from the referenced formula.
    /// </summary>
    [ExcelFunction(Description="Trade profit. A trade is a matched pair of entry + exit fills. Returns profit or loss in money (default), price or tick units.", Category=CqgTradeSystemCategory)]
    public static object TradeProfit(
      [ExcelArgument(TradeDescription, AllowReference=true)] object Formula,
      [ExcelArgument(TradeOffsetDescription)] int Offset,
      [ExcelArgument(PLUnitsDescription)] string Units)
    {
      try
      {
        // If the study result cannot be converted, ConvertPrice throws and the catch returns the
        // Failed text. A zero or NaN profit comes back as 0 whatever Units is.
        return Profit2Units(ConvertPrice(RtdServer.TSysUDF(new TradeProfitStudy(Formula as ExcelReference, Offset)),
                                        "TradeProfit"),
                            Formula2Instrument(Formula),
                            Units);
      }
      catch(Exception e){ return Failed("TradeProfit()", e); }
    }
  }
}
