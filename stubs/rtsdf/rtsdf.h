// Stand-in for the native trading-system engine behind rtsdf_simplified_interface (the real engine
// and the trading platform behind it can't be had). These are the engine's public classes as the
// C# proxies call them; SWIG (rtsdf.i) generates the C layer, the engine code is in the *.cpp files.
// Every class is a handle: copies share one engine object, so an object keeps what it is given.
#pragma once
#include <map>
#include <memory>
#include <string>
#include <vector>

enum OrderDuration { OD_Unknown = 0, OD_Day = 1, OD_GTC = 2, OD_GTD = 3, OD_FOK = 4, OD_FAK = 5 };
enum OrderHedgeType { OH_Unknown = 0, OH_Arbitrage = 1, OH_Hedge = 2, OH_Speculation = 3 };
enum OrderOpenCloseInstruction { OC_Unknown = 0, OC_Open = 1, OC_Close = 2, OC_ClosePreviousDay = 3 };
enum OrderSizeType { ST_Default = 0, ST_Working = 1, ST_Total = 2 };
enum OrderStatus { OS_New = 0, OS_Working = 1, OS_PendingPlace = 2, OS_PendingPlaceAtSessionStart = 3, OS_PendingReplace = 4,
                   OS_PendingCancel = 5, OS_Failed = 6, OS_Canceled = 7, OS_Filled = 8 };
enum OrderType { OT_Unknown = 0, OT_Market = 1, OT_Limit = 2, OT_Stop = 3, OT_StopLimit = 4 };
enum TimeBarDuration { TB_Annual = -5, TB_SemiAnnual = -4, TB_Quarterly = -3, TB_Monthly = -2, TB_Weekly = -1, TB_Daily = 0 };
enum TradeMatchingType { TM_FIFO = 0, TM_LIFO = 1 };
enum TradeSide { TS_Unknown = 0, TS_Long = 1, TS_Short = -1 };
enum TradingSystemStatus { SS_Stopped = 0, SS_Started = 1, SS_Paused = 2, SS_Starting = 3, SS_Stopping = 4 };
enum TrailPeg { TP_LastTrade = 1, TP_BestBid = 2, TP_BestAsk = 3 };
enum ApiType { API_QUAREVIA = 0, API_WEB = 1 };
enum LogRecordType { LR_Any = 0, LR_Debug = 1, LR_Info = 2, LR_Warn = 3, LR_Error = 4, LR_Critical = 5, LR_NoType = 6 };
enum CVBarVolumeType { CV_TickOnly = 0, CV_ExchangeOrTick = 1 };
enum ContinuationType { CT_Standard = 0, CT_Active = 1, CT_Adjusted = 2, CT_NoContinuation = 3 };
enum ExecutionInstruction { EI_None = 0, EI_Iceberg = 1, EI_AllOrNothing = 2, EI_Funari = 4, EI_MarketIfTouch = 8,
                            EI_QuantityTriggeredStop = 16, EI_Trailing = 32 };
enum ExecutionInstructionEx { EX_CancelIfPriceIsInvalid = 1, EX_ShortSale = 2 };
enum MAType { MA_Centered = 0, MA_Exponential = 1, MA_Simple = 2, MA_Smooth = 3, MA_Weighted = 4 };

struct StudyImpl; struct InstrumentImpl; struct BarImpl; struct OrderImpl; struct TradeImpl; struct SystemImpl;
struct ContextImpl; struct LoggerImpl; struct LogFactoryImpl; struct ConfigImpl; struct RouterState; struct FeedState;
class TradingSystemT; class TradeEntryT; class TradeExitT; class TradeT; class BarT; class LoggerT; class OrderT;
class QFormulaDefinitionT;
typedef std::map<std::string, std::string> StringMap;
typedef std::vector<QFormulaDefinitionT> QFormulaDefinitionVector;

class CsvSettings {
public:
  CsvSettings();
  std::string FileName();
  std::string DirPath();
  std::string FilePath();
  char Separator();
  CsvSettings& FileName(const std::string& name);
  CsvSettings& DirPath(const std::string& path);
  CsvSettings& Separator(const std::string& separator);
  bool IsSet();
#ifndef SWIG
  std::string file, dir, sep = "\t";   // tab: the add-in's stated default separator
  bool named = false;   // FileName was given (not only the default name)
#endif
};

class TradingSystemSettings {
public:
  TradingSystemSettings(const std::string& tsys_name);
  TradingSystemSettings();
  std::string GetName();
  TradingSystemSettings& SetName(const std::string& name);
  TradingSystemSettings& SetDefaultAccount(const std::string& account);
  TradingSystemSettings& SetDefaultInstrument(const std::string& symbol);
  TradingSystemSettings& SetDefaultDuration(const std::string& duration);
  TradingSystemSettings& SetTradeMatching(TradeMatchingType matching);
  TradingSystemSettings& SetIsReversalSystem(bool on);
  TradingSystemSettings& SetCancellAllOnStop(bool on);
  TradingSystemSettings& SetLiquidateOnStop(bool on);
  TradingSystemSettings& SetMaxPyramid(int n);
  TradingSystemSettings& SetMaxPosition(int n);
  TradingSystemSettings& SetDefaultAggrExecPattern(const std::string& pattern);
  TradingSystemSettings& SetDefaultSpreadExecPattern(const std::string& pattern);
  TradingSystemSettings& SetDefaultMiFIDAlgoID(const std::string& id);
  TradingSystemSettings& SetDefaultHedgeType(const std::string& type);
  TradingSystemSettings& SetDefaultLocateID(const std::string& id);
#ifndef SWIG
  // The values live in one shared object, so a system sees later changes of the settings it was made with.
  struct Data {
    std::string DefaultAccount;
    std::string DefaultInstrument;
    OrderDuration DefaultDuration = OD_Day;
    long long DefaultGTD = 0;
    TradeMatchingType TradeMatching = TM_FIFO;
    bool IsReversalSystem = false;
    bool CancellAllOnStop = true;
    bool LiquidateOnStop = false;
    int MaxPyramid = -1;   // negative: no limit
    int MaxPosition = -1;
    CsvSettings SaveFillsToCSV;
    CsvSettings SaveTradesToCSV;
    std::string DefaultAggrExecPattern;
    std::string DefaultSpreadExecPattern;
    std::string DefaultMiFIDAlgoID;
    OrderHedgeType DefaultHedgeType = OH_Unknown;
    std::string DefaultLocateID;
    std::string Name;
  };
  std::shared_ptr<Data> p = std::make_shared<Data>();
#endif
};

class StudyT {
public:
  StudyT();
  bool IsManualStudy();
  StudyT& Name(const std::string& name);
  std::string Name();
  double Value();
  StudyT& Value(double value);
  double ValueByLag(int lag);
  double ValueByOffset(int offset);
  StudyT& DefaultValue(double value);
  long long Time();
  long long TimeByLag(int lag);
  TradingSystemT TSys();
  StudyT& TSys(TradingSystemT* tsys);
  StudyT(StudyT* other);
  StudyT OpPlus(StudyT* other);
  StudyT OpMinus(StudyT* other);
  StudyT OpMul(StudyT* other);
  StudyT OpDiv(StudyT* other);
  StudyT OpEq(StudyT* other);
  StudyT OpNe(StudyT* other);
  StudyT OpLt(StudyT* other);
  StudyT OpLe(StudyT* other);
  StudyT OpGt(StudyT* other);
  StudyT OpGe(StudyT* other);
  StudyT IsTrue();
  StudyT IsFalse();
  StudyT OpAnd(StudyT* other);
  StudyT OpOr(StudyT* other);
  StudyT GoingUp();
  StudyT GoingDown();
  StudyT TurnsUp();
  StudyT TurnsDown();
  StudyT XAbove(StudyT* other);
  StudyT XBelow(StudyT* other);
  int Lookback();
  StudyT OpIdx(int offset);
  StudyT Lag(int lag);
  StudyT& Offset(int offset);
#ifndef SWIG
  std::shared_ptr<StudyImpl> p;
  explicit StudyT(std::shared_ptr<StudyImpl> impl) : p(std::move(impl)) {}
#endif
};

class StudySubscriptionT {
public:
  StudySubscriptionT(StudyT* study);
  virtual ~StudySubscriptionT();
  StudyT& Study();
  virtual void OnNewValue();
  virtual void OnChangeValue(int lag);
  const StudyT SStudy;
};

class InstrumentT {
public:
  InstrumentT();
  InstrumentT(const std::string& symbol);
  std::string get__Symbol();
  std::string get__FullSymbol();
  std::string get__ShortSymbol();
  double get__TickSize();
  double get__TickValue();
  std::string get__Currency();
  double Price2Money(double price);
  double Money2Price(double money);
  int Price2Ticks(double price);
  double Ticks2Price(int ticks);
  double Ticks2Money(int ticks);
  int Money2Ticks(double money);
  bool IsSpread();
  std::string get__NativeSymbol();
  std::string get__ExecutionPattern();
  void set__ExecutionPattern(const std::string& exec_pattern);
  bool IsAggr();
#ifndef SWIG
  std::shared_ptr<InstrumentImpl> p;
#endif
};

class ContinuationT {
public:
  ContinuationT(ContinuationType continuation_type = CT_Active, bool by_month = false, int rollover_days_before_expiration = 0, bool equalize_closes = false);
#ifndef SWIG
  ContinuationType type; bool by_month; int rollover_days; bool equalize;
#endif
};

class SessionT {
public:
  SessionT(const std::string& session_name = "all");
  std::string get__Name();
  StudyT get__CurrentSessionStartTime();
#ifndef SWIG
  std::string name;
#endif
};

class BarT {
public:
  StudyT& get__Id();
  StudyT& get__Timestamp();
  StudyT& get__Open();
  StudyT& get__Close();
  StudyT& get__High();
  StudyT& get__Low();
  void AddInputStudy(StudyT* study, const std::string& alias);
  void AddInputStudy(StudyT* study);
  StudyT Open, High, Low, Close;
  BarT();
  virtual ~BarT();
#ifndef SWIG
  std::shared_ptr<BarImpl> p;
  StudyT Id, Timestamp;
  void Bind(std::shared_ptr<BarImpl> impl);
#endif
};

class TimedBarT : public BarT {
public:
  TimedBarT(int duration_in_minutes, InstrumentT* instrument, ContinuationT* continuation, SessionT* session);
  TimedBarT(TimeBarDuration duration, InstrumentT* instrument, ContinuationT* continuation, SessionT* session);
  int get__Duration();
};

class CVBarT : public BarT {
public:
  CVBarT(unsigned int volume, CVBarVolumeType volume_type, bool flat_ticks, bool aggressive, InstrumentT* instrument, ContinuationT* continuation, SessionT* session);
  unsigned int get__Volume();
  CVBarVolumeType get__VolumeType();
  bool get__IsFlatTicks();
  bool get__IsAggressive();
};

class LoggerFactoryT {
public:
  LoggerFactoryT();
  void Initialize();
  void Terminate();
  void LogFilePrefix(const std::string& prefix);
  void LogFilePath(const std::string& path);
  void MaxDaysToKeepLogs(unsigned int days);
  void MaxLogFileSize(unsigned int size);
  void AppName(const std::string& app_name);
  void AppVersion(const std::string& app_version);
#ifndef SWIG
  std::shared_ptr<LogFactoryImpl> p;
#endif
};

class LoggerT {
public:
  LoggerT();
  virtual ~LoggerT();
  virtual bool IsEnabledFor(LogRecordType type);
  virtual void Format(LogRecordType type, const std::string& format);
  virtual std::string get__FullLogFileName();
#ifndef SWIG
  std::shared_ptr<LoggerImpl> p;
#endif
};

class LogSubscriptionT {
public:
  LogSubscriptionT(LoggerT* logger);
  virtual ~LogSubscriptionT();
  virtual void OnRecord(long long timestamp, LogRecordType type, const std::string& message);
#ifndef SWIG
  std::shared_ptr<LoggerImpl> logger;
#endif
};

class QFormulaDefinitionT {
public:
  QFormulaDefinitionT(const std::string& name = "", const std::string& expression = "", int number = 0, const std::string& execution_pattern = "");
  std::string get__Name();
  std::string get__Expression();
  int get__Number();
  std::string get__ExecutionPattern();
#ifndef SWIG
  std::string name, expression, pattern; int number;
#endif
};

class MarketDataSourceT {
public:
  MarketDataSourceT();
  virtual ~MarketDataSourceT();
  void WaitTimeoutMls(int timeout);
  int WaitTimeoutMls();
  virtual bool IsInitialized();
  virtual void Initialize(LoggerT* logger);
  virtual void Terminate();
  virtual StudyT IsConnected();
  virtual StudyT LineTime();
  virtual StudyT LineTimeLag();
  virtual void Subscribe(InstrumentT* instrument);
  virtual void Subscribe(BarT* bar);
  InstrumentT AddInstrument(const std::string& symbol);
  InstrumentT DefineInstrument(const std::string& FullSymbol, const std::string& ShortSymbol, const std::string& Currency, double TickSize, double TickValue);
  QFormulaDefinitionVector GetSpreadAndQFormulaInstrumentList(bool forceUpdate);
  StringMap EnvironmentInfo();
#ifndef SWIG
  std::shared_ptr<FeedState> p;
#endif
};

class TradingAccountT {
public:
  TradingAccountT();
  TradingAccountT(const std::string& account);
  int Id();
  std::string Number();
  std::string Name();
  std::string Fcm();
  bool IsResolved();
#ifndef SWIG
  std::string number;
#endif
};

class OrderReplacibleT {
public:
  OrderReplacibleT(int size = 0, int visible_size = 0, double limit_price = 0, double stop_price = 0);
#ifndef SWIG
  int size, visible; double limit, stop;
#endif
};

class OrderT {
public:
  OrderType Type();
  OrderT& Instrument(const std::string& symbol);
  InstrumentT* Instrument();
  OrderT& Account(const std::string& account);
  TradingAccountT* Account();
  OrderT& Side(TradeSide side);
  TradeSide Side();
  OrderStatus Status();
  bool IsFinal();
  OrderT& Duration(OrderDuration duration, long long GTD);
  OrderT& Duration(OrderDuration duration);
  OrderT& Duration(const std::string& duration);
  OrderDuration Duration();
  OrderT& Size(StudyT* size_study, OrderSizeType size_type);
  OrderT& Size(StudyT* size_study);
  StudyT ActiveSize();
  int Size();
  OrderT& VisibleSize(int visible_size);
  int VisibleSize();
  OrderT& SetExecutionInstruction(ExecutionInstruction instruction);
  OrderT& ResetExecutionInstruction(ExecutionInstruction instruction);
  OrderT& ResetAllExecutionInstructions();
  int ExecutionInstructions();
  OrderT& OpenCloseInstruction(OrderOpenCloseInstruction instruction);
  OrderOpenCloseInstruction OpenCloseInstruction();
  OrderT& SetExecutionInstructionEx(ExecutionInstructionEx instruction);
  OrderT& ResetExecutionInstructionEx(ExecutionInstructionEx instruction);
  OrderT& ResetAllExecutionInstructionsEx();
  int ExecutionInstructionsEx();
  OrderT& TrailingOffsetTicks(int offset);
  int TrailingOffset();
  OrderT& TrailingPeg(TrailPeg peg);
  TrailPeg TrailingPeg();
  OrderT& TriggerQuantity(int qty);
  int TriggerQuantity();
  OrderT& ShortSale(const std::string& LocateID);
  std::string LocateID();
  OrderT& Limit(StudyT* limit_price_study);
  StudyT ActiveLimit();
  double Limit();
  OrderT& Stop(StudyT* stop_price_study);
  StudyT ActiveStop();
  double Stop();
  StudyT WhenPlace();
  StudyT WhenCancel();
  long long PlaceTime();
  long long LastChangeTime();
  unsigned int FillsCount();
  std::string Failure();
  std::string Log();
  OrderT();
#ifndef SWIG
  std::shared_ptr<OrderImpl> p;
  explicit OrderT(std::shared_ptr<OrderImpl> impl) : p(std::move(impl)) {}
#endif
};

class OrderRouterT {
public:
  OrderRouterT();
  virtual ~OrderRouterT();
  void WaitTimeoutMls(int timeout);
  int WaitTimeoutMls();
  void MaxTransactionsPerSecond(int n);
  int MaxTransactionsPerSecond();
  virtual bool IsInitialized();
  virtual void Initialize(LoggerT* logger);
  virtual void Terminate();
  virtual StudyT IsConnected();
  virtual void PlaceOrder(OrderT* order);
  virtual void ReplaceOrder(OrderT* order, OrderReplacibleT* replacement);
  virtual void CancelOrder(OrderT* order);
  StringMap EnvironmentInfo();
#ifndef SWIG
  std::shared_ptr<RouterState> p;
#endif
};

class TradingSystemContextT {
public:
  TradingSystemContextT(long long real_trading_system_context);
  TradingSystemContextT(LoggerFactoryT* LogFactory, ApiType MarketDataSourceType, ApiType OrderRouterType);
  ~TradingSystemContextT();
  void Initialize();
  void Terminate();
  LoggerT& get__Logger();
  MarketDataSourceT& get__MarketDataSource();
  OrderRouterT& get__OrderRouter();
  LoggerT* const Logger;
  MarketDataSourceT* const MarketDataSource;
  OrderRouterT* const OrderRouter;
#ifndef SWIG
  std::shared_ptr<ContextImpl> p;
  explicit TradingSystemContextT(std::shared_ptr<ContextImpl> impl);
#endif
};

class TradeT {
public:
  long long get__TypeId();
  std::string get__Type();
  std::string get__LogName();
  TradeSide get__Side();
  bool get__IsLong();
  bool get__IsShort();
  OrderT PrototypeOrder();
  unsigned int NumberOfOrders();
  OrderT TradeOrder(int id);
  void CancelAll();
  void AddFill(int size, double price, long long time);
  void AddFill(int size, double price);
  virtual ~TradeT();
#ifndef SWIG
  std::shared_ptr<TradeImpl> p;
  TradeT() {}   // for the generated wrappers' result variables
  explicit TradeT(std::shared_ptr<TradeImpl> impl) : p(std::move(impl)) {}
#endif
};

class TradeExitT : public TradeT {
public:
  TradeEntryT get__Entry();
  TradeExitT& Buy(OrderT* order);
  TradeExitT& Sell(OrderT* order);
  TradeExitT& PrototypeOrder(OrderT* order);
  TradeExitT& When(StudyT* signal);
#ifndef SWIG
  using TradeT::PrototypeOrder;
  using TradeT::TradeT;
#endif
};

class TradeEntryT : public TradeT {
public:
  TradeExitT AddExit(const std::string& name);
  TradeExitT Exit(long long id);
  unsigned int NumberOfExits();
  TradeEntryT& Buy(OrderT* order);
  TradeEntryT& Sell(OrderT* order);
  TradeEntryT& PrototypeOrder(OrderT* order);
  TradeEntryT& When(StudyT* signal);
  void CancelAll();
  void MaxPosition(int n);
  void MaxPyramid(int n);
#ifndef SWIG
  using TradeT::PrototypeOrder;
  using TradeT::TradeT;
#endif
};

class TradingSystemT {
public:
  TradingSystemT(TradingSystemContextT* context, TradingSystemSettings* settings);
  TradingSystemT(TradingSystemContextT* context);
  virtual ~TradingSystemT();
  virtual void Initialize();
  virtual void Terminate();
  void Startup();
  void Shutdown();
  TradingSystemStatus Status();
  std::string StatusMessage();
  StudyT StatusStudy();
  void CancelAll();
  void Liquidate();
  bool get__IsStarted();
  void AddInput(BarT* bar);
  TradeEntryT AddEntry(const std::string& name);
  TradeExitT AddExit(const std::string& name);
  unsigned long long InnerObjectPtr();
  TradeEntryT Entry(long long id);
  TradeExitT Exit(long long id);
  unsigned int NumberOfEntries();
  unsigned int NumberOfExits();
  void DisableNewEntries(StudyT* longs, StudyT* shorts, const std::string& name);
  void DisableNewEntries(StudyT* longs, StudyT* shorts);
  void MaxPosition(int n);
  void MaxPyramid(int n);
  InstrumentT* DefaultInstrument();
#ifndef SWIG
  std::shared_ptr<SystemImpl> p;
  explicit TradingSystemT(std::shared_ptr<SystemImpl> impl) : p(std::move(impl)) {}
  TradingSystemT(const TradingSystemT& other) : p(other.p) {}
#endif
};

class ConfigurationT {
public:
  ConfigurationT(const std::string& file);
  bool GetBool(const std::string& key);
  bool GetBool(const std::string& key, bool default_value);
  int GetInt(const std::string& key);
  int GetInt(const std::string& key, int default_value);
  double GetDouble(const std::string& key);
  double GetDouble(const std::string& key, double default_value);
  std::string GetString(const std::string& key);
  std::string GetString(const std::string& key, const std::string& default_value);
#ifndef SWIG
  std::shared_ptr<ConfigImpl> p;
#endif
};

StudyT Not(StudyT* study);
StudyT Constant(double value);
StudyT ManualStudy(double value);
StudyT ManualStudy();
StudyT ManualStudyGroup(StudyT* study);
StudyT MA(StudyT* argument, int period, MAType type = MA_Simple);
StudyT HiLevel(StudyT* argument, int period, bool allow_gaps = false);
StudyT LoLevel(StudyT* argument, int period, bool allow_gaps = false);
StudyT ATR(BarT* bar, int period, MAType type = MA_Simple);
ContinuationT Continuation(ContinuationType continuation_type = CT_Active, bool by_month = false, int rollover_days_before_expiration = 0, bool equalize_closes = false);
SessionT Session(const std::string& session_name);
SessionT Session();
TimedBarT TimedBar(int duration_in_minutes, InstrumentT* instrument, ContinuationT* continuation = 0, SessionT* session = 0);
TimedBarT TimedBar(TimeBarDuration duration, InstrumentT* instrument, ContinuationT* continuation = 0, SessionT* session = 0);
CVBarT CVBar(unsigned int volume, CVBarVolumeType volume_type, bool flat_ticks, bool aggressive, InstrumentT* instrument, ContinuationT* continuation = 0, SessionT* session = 0);
CVBarT CVBar(unsigned int volume, CVBarVolumeType volume_type, bool flat_ticks, InstrumentT* instrument, ContinuationT* continuation = 0, SessionT* session = 0);
CVBarT CVBar(unsigned int volume, CVBarVolumeType volume_type, InstrumentT* instrument, ContinuationT* continuation = 0, SessionT* session = 0);
CVBarT CVBar(unsigned int volume, InstrumentT* instrument, ContinuationT* continuation = 0, SessionT* session = 0);
OrderT MarketOrder(int size = 0, OrderDuration duration = OD_Day);
OrderT LimitOrder(int size = 0, double limit_price = 0, OrderDuration duration = OD_Day, int visible_size = 0);
OrderT StopOrder(int size = 0, double stop_price = 0, OrderDuration duration = OD_Day, int visible_size = 0);
OrderT StopLimitOrder(int size = 0, double stop_price = 0, double limit_price = 0, OrderDuration duration = OD_Day, int visible_size = 0);
StudyT OpenPosition(TradeEntryT* Entry);
StudyT OrderOpenPosition(TradeEntryT* Entry);
StudyT TotalOpenPosition(TradingSystemT* System, const std::string& symbol = "", const std::string& account = "");
StudyT LongOpenPosition(TradingSystemT* System, const std::string& symbol = "", const std::string& account = "");
StudyT ShortOpenPosition(TradingSystemT* System, const std::string& symbol = "", const std::string& account = "");
StudyT AverageEntryPrice(TradeEntryT* Entry);
StudyT TotalAverageEntryPrice(TradingSystemT* System, const std::string& symbol = "", const std::string& account = "");
StudyT LongAverageEntryPrice(TradingSystemT* System, const std::string& symbol = "", const std::string& account = "");
StudyT ShortAverageEntryPrice(TradingSystemT* System, const std::string& symbol = "", const std::string& account = "");
StudyT ClosedNetProfit(TradeEntryT* Entry);
StudyT ClosedNetProfit(TradeExitT* Exit);
StudyT ClosedNetProfit(TradingSystemT* System, const std::string& symbol = "", const std::string& account = "");
StudyT NewEntryOrder(TradeEntryT* Entry);
double Rtsdf2OleTime(long long time);
StudyT OpenEntryTime(TradeEntryT* Entry);
StudyT OpenEntryPrice(TradeEntryT* Entry);
StudyT OpenEntrySize(TradeEntryT* Entry);
StudyT NumberOfOpenEntries(TradeEntryT* Entry);
StudyT FillTime(OrderT* Order);
StudyT FillSize(OrderT* Order);
StudyT FillPrice(OrderT* Order);
StudyT FillTime(TradeT* Trade);
StudyT FillSize(TradeT* Trade);
StudyT FillPrice(TradeT* Trade);
StudyT TradeTime(TradeT* Trade);
StudyT TradeSize(TradeT* Trade);
StudyT TradeProfit(TradeT* Trade);
StudyT OrderTime(TradeT* Trade);
StudyT OrderPlaceTime(TradeT* Trade);
StudyT OrderLimitPrice(TradeT* Trade);
StudyT OrderStopPrice(TradeT* Trade);
StudyT OrderSize(TradeT* Trade);
StudyT OrderFilledSize(TradeT* Trade);
StudyT OrderAverageFillPrice(TradeT* Trade);
StudyT OrderState(TradeT* Trade);
StudyT NumberOfOrders(TradeT* Trade);
StudyT WorkingPlaceTime(TradeT* Trade);
StudyT WorkingLimitPrice(TradeT* Trade);
StudyT WorkingStopPrice(TradeT* Trade);
StudyT WorkingSize(TradeT* Trade);
StudyT NumberOfWorking(TradeT* Trade);
std::string RtsdfVersion();
StringMap GetCQGPaths();
