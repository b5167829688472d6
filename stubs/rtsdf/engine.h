// Stand-in engine internals (see rtsdf.h): the state behind the public handles, shared by the *.cpp files.
#pragma once
#include "rtsdf.h"
#include <climits>
#include <cmath>
#include <functional>
#include <mutex>
#include <set>
#include <stdexcept>

// Engine clock in milliseconds since 1970-01-01 UTC: the time of the trade being played, else the wall clock.
long long EngineNow();
long long WallNow();          // the wall clock, same unit
long long& PlayTime();        // time of the trade being played, -1 when none (set by the market data)
// A path from the C# side: '\\' read as a path separator.
std::string NativePath(std::string path);
// Engine-wide lock: C# may call in from several threads.
std::recursive_mutex& EngineLock();
// The text without surrounding blanks, line breaks and quotes.
std::string Trim(const std::string& s);
// Equal values, or both missing (NaN).
inline bool Same(double a, double b) { return a == b || (std::isnan(a) && std::isnan(b)); }
// Throws std::invalid_argument when a required object is null.
template <class T> T& Req(T* p, const char* what) { if (!p) throw std::invalid_argument(std::string(what) + " is null"); return *p; }

// A study is a series of (time, value) points. A derived study recomputes its points from its inputs
// (Sync); only the last point of a series may still change, so Sync recomputes from the last point on
// (and `lead` points more). Engine-fed series (no calc) are filled with Push/Revise.
struct StudyImpl {
  std::string name;
  double defval = NAN;            // value where the series has no point (NaN: none)
  bool manual = false, constant = false;
  std::vector<long long> t;
  std::vector<double> v;
  std::vector<std::shared_ptr<StudyImpl>> in;              // inputs; in[0] (or the first non-constant) sets the points
  std::function<double(StudyImpl& self, size_t i)> calc;   // value of point i, from inputs (Input) and own earlier points
  int lookback = 0;
  size_t computed = 0;
  std::weak_ptr<SystemImpl> tsys;
  std::set<StudySubscriptionT*> subs;
  std::vector<double> seen;                                // values subscribers were last told of
  int offset = 0;        // Offset(n): reads give the point at that offset (Pos; ValueByOffset ignores it)
  bool offset_set = false;  // Offset(n) was given: the study shows one point
  double shown = NAN;       // with an Offset, the value its subscribers were last told of
  int lead = 0;          // calc of point i reads this many later input points (centered MA)
  int drv = -1;          // index in `in` of the input whose points this study has

  void Sync();
  double NoPointValue();     // a derived study's value while it has no point
  size_t Size() { Sync(); return v.size(); }
  long long Pos(long long last, int back) const;  // index of the point read, Offset applied
  double AtLag(int lag);          // value lag points back from the last (defval when there is none)
  long long TimeAtLag(int lag);
  double AsOf(long long time, int back = 0);  // value of the last point at or before time, back points earlier
  double Input(size_t k, size_t i, int back = 0); // for calc: input k at point i (the driver by index, others as of
                                                   // the end of point i, i.e. before point i+1 starts), back points earlier
  void Push(long long time, double value);    // appends a point (manual and engine-fed series)
  void Revise(double value);                  // changes the last point
};
std::shared_ptr<StudyImpl> NewStudy(const std::string& name);
// A study with no non-constant input is a constant: calc is evaluated once, at point 0, into defval.
std::shared_ptr<StudyImpl> Derived(const std::string& name, std::vector<std::shared_ptr<StudyImpl>> in,
                                   std::function<double(StudyImpl&, size_t)> calc, int lookback = 0);
// After any change (a trade played, a value set, a fill, an order event): brings watched studies up to
// date, calls subscribers back and lets started systems act on their signals.
void Pulse();
void SystemsOnPulse();  // trading.cpp: lets started systems act on their signals (called from Pulse)
// trading.cpp: fills the working orders against a trade played (called before Pulse for that trade).
void RouterOnTrade(const std::string& symbol, long long time, double price, double volume);
// Plays the trades of the file that RTSDF_TICKS_FILE names, in time order, each once (see core.cpp).
void PlayMarketData();
void StopFeed();   // when the market data source terminates: a paced feed stops
std::shared_ptr<StudyImpl> LineTimeStudy();  // the time of the last trade played, as an OLE date
std::shared_ptr<StudyImpl> LineLagStudy();   // seconds between the wall clock and that trade
std::vector<QFormulaDefinitionT> ReadQFormulas();  // the definitions of RTSDF_QFORMULAS_FILE

struct InstrumentImpl {
  std::string symbol, full, shortsym, currency = "USD", native, pattern;
  double tick_size = 0.01, tick_value = 10;
  bool spread = false, aggr = false;
  std::vector<std::string> legs;
};
std::shared_ptr<InstrumentImpl> FindInstrument(const std::string& symbol, bool create);

struct BarImpl {
  std::shared_ptr<InstrumentImpl> instrument;
  bool cv = false;               // constant volume bar, else a time bar
  int minutes = 1;               // time bars: minutes, or a TimeBarDuration (<= 0)
  unsigned volume = 0; CVBarVolumeType vtype = CV_ExchangeOrTick; bool flat = false, aggressive = false;
  std::string session = "all";
  std::shared_ptr<StudyImpl> id, ts, open, high, low, close;
  std::vector<std::pair<std::string, std::shared_ptr<StudyImpl>>> inputs;  // AddInputStudy
  long long bar_start = 0; double bar_volume = 0;
  void OnTrade(long long time, double price, double volume);
};
// Every bar made so far, fed by the market data.
std::vector<std::weak_ptr<BarImpl>>& AllBars();

struct FillRec { long long time; int size; double price; std::weak_ptr<OrderImpl> order; };

struct OrderImpl {
  OrderType type = OT_Market;
  std::string symbol, account, locate;
  std::shared_ptr<InstrumentImpl> instrument;
  TradeSide side = TS_Unknown;
  OrderDuration duration = OD_Day; long long gtd = 0;
  std::shared_ptr<StudyImpl> size, limit, stop;           // order parameters as studies
  OrderSizeType size_type = ST_Default;
  int visible = 0, trail_offset = 0, trigger_qty = 0, exec = 0, exec_ex = 0;
  TrailPeg peg = TP_LastTrade;
  OrderOpenCloseInstruction openclose = OC_Unknown;
  OrderStatus status = OS_New;
  long long place_time = 0, change_time = 0;
  int total = 0, filled = 0; double fill_value = 0;        // total size, filled size and sum of size*price
  std::vector<FillRec> fills;
  std::string failure, log;
  std::weak_ptr<TradeImpl> trade;
  std::shared_ptr<StudyImpl> when_place, when_cancel, st_size, st_limit, st_stop;
  std::shared_ptr<OrderImpl> Copy() const;
  // trading.cpp: handles given out by pointer, defaults, the working values and lazily made studies
  InstrumentT inst_h; TradingAccountT acct_h;
  OrderHedgeType hedge = OH_Unknown; std::string mifid;
  bool dur_set = false, triggered = false, liquidation = false;
  double lim = NAN, stp = NAN, seen_size = NAN, seen_lim = NAN, seen_stp = NAN;
  std::multimap<std::string, std::weak_ptr<StudyImpl>> studies;  // each call gives a study of its own (Offset)
};

struct TradeImpl {                       // an entry or an exit
  long long id = 0;
  bool exit = false;
  std::string name;
  TradeSide side = TS_Unknown;
  std::shared_ptr<OrderImpl> proto;
  std::shared_ptr<StudyImpl> when;
  double when_seen = 0;
  std::vector<std::shared_ptr<OrderImpl>> orders;
  std::vector<FillRec> fills;
  std::weak_ptr<TradeImpl> entry;                        // an exit's entry
  std::vector<std::shared_ptr<TradeImpl>> exits;
  std::weak_ptr<SystemImpl> sys;
  int max_position = INT_MIN, max_pyramid = INT_MIN;   // INT_MIN: the system's; negative: no limit
  // trading.cpp: an entry's open fills (lots), matched entry/exit fill pairs, studies by kind,
  // and the hidden exit that Liquidate uses
  struct Lot { long long time; double price; int size; std::string symbol, account; };
  struct Match { long long time; int size; double entry_price, exit_price, profit; std::string symbol, account; TradeSide side; };
  std::vector<Lot> lots;
  std::vector<Match> matched;
  std::multimap<std::string, std::weak_ptr<StudyImpl>> studies;  // each call gives a study of its own (Offset)
  std::shared_ptr<TradeImpl> liq;
};

struct SystemImpl {
  std::shared_ptr<TradingSystemSettings::Data> settings;  // shared with the settings object the system was made with
  std::shared_ptr<ContextImpl> cxt;
  TradingSystemT* director = nullptr;    // the object C# made (its Initialize/Terminate), while it lives
  std::unique_ptr<TradingSystemT> inner; // the object InnerObjectPtr gives out
  TradingSystemStatus status = SS_Stopped;
  std::string message;
  std::shared_ptr<StudyImpl> status_study;
  std::vector<std::shared_ptr<TradeImpl>> entries, exits;  // exits: the system's own exits
  std::vector<std::shared_ptr<BarImpl>> inputs;
  std::shared_ptr<StudyImpl> disable_long, disable_short;
  long long next_id = 1;
  InstrumentT def_inst;                                      // what DefaultInstrument gives out
  std::multimap<std::string, std::weak_ptr<StudyImpl>> studies; // system-wide position/profit studies by kind|filter
};
std::vector<std::weak_ptr<SystemImpl>>& AllSystems();

struct LogRec { long long time; LogRecordType type; std::string text; };
struct LogFactoryImpl {
  std::string prefix = "rtsdf", path = ".", app = "rtsdf", version;
  unsigned days = 7, max_size = 10 * 1024 * 1024;
  bool initialized = false;
};
struct LoggerImpl {
  std::shared_ptr<LogFactoryImpl> factory;
  std::string file;
  std::vector<LogSubscriptionT*> subs;
  std::string day; int roll = 0;  // the current file: <prefix>_<day>[_<roll>].log
  std::string File();             // the file to write now ("" when the logger has no factory: records are discarded)
  void Write(LogRecordType type, const std::string& text);
};

struct FeedState { int timeout = 30000; bool initialized = false; ApiType api = API_QUAREVIA;
                   StudyT connected{NewStudy("IsConnected")}, line_time{LineTimeStudy()}, line_lag{LineLagStudy()};
                   std::shared_ptr<LoggerImpl> log;
                   std::vector<std::shared_ptr<InstrumentImpl>> instruments; std::vector<std::shared_ptr<BarImpl>> bars; };
struct RouterState { int timeout = 30000, tps = 0; bool initialized = false; ApiType api = API_QUAREVIA;
                     StudyT connected{NewStudy("IsConnected")}; std::shared_ptr<LoggerImpl> log;
                     std::vector<std::shared_ptr<OrderImpl>> working; };

struct ContextImpl {
  std::shared_ptr<LogFactoryImpl> factory;
  ApiType md_type = API_QUAREVIA, or_type = API_QUAREVIA;
  LoggerT logger;
  MarketDataSourceT feed;
  OrderRouterT router;
};

// The settings: each key path ('.'-joined) with its JSON value's text.
struct ConfigImpl { std::string file; std::map<std::string, std::string> values; std::map<std::string, bool> is_string; };
