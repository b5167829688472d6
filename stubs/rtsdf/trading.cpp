// Stand-in for the engine's trading part and for the order routing of the platform behind it:
// settings, accounts, orders, the router (orders worked and filled against the trades played),
// entries/exits, trading systems and the order, fill, position and profit studies.
#include "engine.h"
#include <algorithm>
#include <cctype>
#include <cstdio>
#include <ctime>
#include <fstream>
#include <sstream>

#define LOCK std::lock_guard<std::recursive_mutex> lock_(EngineLock())
typedef std::shared_ptr<OrderImpl> OrderP;
typedef std::shared_ptr<TradeImpl> TradeP;
typedef std::shared_ptr<SystemImpl> SystemP;
typedef std::shared_ptr<StudyImpl> StudyP;

static std::string Upper(std::string s) { for (auto& c : s) c = (char)toupper((unsigned char)c); return s; }
static double Last(const StudyP& s, double dflt = NAN) { return s ? s->AtLag(0) : dflt; }
static bool Working(const OrderImpl& o) { return o.status == OS_Working; }
static int SideSign(TradeSide s) { return s == TS_Short ? -1 : 1; }

// "2024-01-02 10:15:02.250" (UTC) for logs and CSV files
static std::string TimeText(long long ms) {
  time_t sec = (time_t)(ms >= 0 ? ms / 1000 : (ms - 999) / 1000);
  struct tm tmv; gmtime_r(&sec, &tmv);
  char buf[64];
  snprintf(buf, sizeof buf, "%04d-%02d-%02d %02d:%02d:%02d.%03d", tmv.tm_year + 1900, tmv.tm_mon + 1, tmv.tm_mday,
           tmv.tm_hour, tmv.tm_min, tmv.tm_sec, (int)(((ms % 1000) + 1000) % 1000));
  return buf;
}
static std::string Num(double v) {
  if (std::isnan(v)) return "";
  std::ostringstream o; o.precision(10); o << v; return o.str();
}

// ---------------------------------------------------------------------------------------------
// Durations and hedge types from text
static long long DateMs(int y, int m, int d) {
  struct tm tmv = {}; tmv.tm_year = y - 1900; tmv.tm_mon = m - 1; tmv.tm_mday = d;
  return (long long)timegm(&tmv) * 1000;
}
static OrderDuration ParseDuration(const std::string& text, long long& gtd) {
  std::string t = Upper(Trim(text));
  if (t == "DAY") return OD_Day;
  if (t == "GTC") return OD_GTC;
  if (t == "FOK") return OD_FOK;
  if (t == "FAK") return OD_FAK;
  if (t.compare(0, 3, "GTD") == 0) {
    std::string d = Trim(t.substr(3));
    int y, m, dd;
    if (d.empty()) { gtd = 0; return OD_GTD; }
    if (sscanf(d.c_str(), "%d-%d-%d", &y, &m, &dd) == 3 || (sscanf(d.c_str(), "%d/%d/%d", &m, &dd, &y) == 3)) {
      gtd = DateMs(y, m, dd); return OD_GTD;
    }
  }
  throw std::invalid_argument("Invalid duration \"" + text + "\": should be Day, GTC, GTD YYYY-MM-DD, GTD MM/DD/YYYY, FOK or FAK.");
}

// ---------------------------------------------------------------------------------------------
// CsvSettings
CsvSettings::CsvSettings() {}
std::string CsvSettings::FileName() { return file; }
std::string CsvSettings::DirPath() { return dir; }
std::string CsvSettings::FilePath() {
  if (dir.empty()) return file;
  char last = dir.back();
  return dir + (last == '/' || last == '\\' ? "" : "/") + file;
}
char CsvSettings::Separator() { return sep.empty() ? '\t' : sep[0]; }
CsvSettings& CsvSettings::FileName(const std::string& name) { file = name; named = !name.empty(); return *this; }
CsvSettings& CsvSettings::DirPath(const std::string& path) { dir = path; return *this; }
CsvSettings& CsvSettings::Separator(const std::string& separator) {
  std::string s = Upper(Trim(separator));
  if (s == "TAB" || s == "\\T" || separator == "\t") sep = "\t";
  else if (s == "COMMA") sep = ",";
  else if (s == "SEMICOLON") sep = ";";
  else if (s == "PIPE") sep = "|";
  else if (s == "SPACE" || separator == " ") sep = " ";
  else if (s.empty()) sep = "\t";
  else if (s == "," || s == ";" || s == "|") sep = s;
  else throw std::invalid_argument("Unknown CSV separator \"" + separator + "\": shall be \"tab\", \",\", \";\" or \"|\".");
  return *this;
}
// A file is written when its folder is set or a file name was given explicitly (the default names
// that TradingSystemSettings gives alone do not turn it on).
bool CsvSettings::IsSet() { return !file.empty() && (named || !dir.empty()); }

// ---------------------------------------------------------------------------------------------
// TradingSystemSettings
TradingSystemSettings::TradingSystemSettings(const std::string& tsys_name) : TradingSystemSettings() { p->Name = tsys_name; }
TradingSystemSettings::TradingSystemSettings() { p->SaveFillsToCSV.file = "fills.csv"; p->SaveTradesToCSV.file = "trades.csv"; }
std::string TradingSystemSettings::GetName() { return p->Name; }
TradingSystemSettings& TradingSystemSettings::SetName(const std::string& name) { p->Name = name; return *this; }
TradingSystemSettings& TradingSystemSettings::SetDefaultAccount(const std::string& account) { p->DefaultAccount = account; return *this; }
TradingSystemSettings& TradingSystemSettings::SetDefaultInstrument(const std::string& symbol) { p->DefaultInstrument = symbol; return *this; }
TradingSystemSettings& TradingSystemSettings::SetDefaultDuration(const std::string& duration) {
  long long gtd = p->DefaultGTD; p->DefaultDuration = ParseDuration(duration, gtd); p->DefaultGTD = gtd; return *this;
}
TradingSystemSettings& TradingSystemSettings::SetTradeMatching(TradeMatchingType matching) { p->TradeMatching = matching; return *this; }
TradingSystemSettings& TradingSystemSettings::SetIsReversalSystem(bool on) { p->IsReversalSystem = on; return *this; }
TradingSystemSettings& TradingSystemSettings::SetCancellAllOnStop(bool on) { p->CancellAllOnStop = on; return *this; }
TradingSystemSettings& TradingSystemSettings::SetLiquidateOnStop(bool on) { p->LiquidateOnStop = on; return *this; }
TradingSystemSettings& TradingSystemSettings::SetMaxPyramid(int n) { p->MaxPyramid = n; return *this; }
TradingSystemSettings& TradingSystemSettings::SetMaxPosition(int n) { p->MaxPosition = n; return *this; }
TradingSystemSettings& TradingSystemSettings::SetDefaultAggrExecPattern(const std::string& pattern) { p->DefaultAggrExecPattern = pattern; return *this; }
TradingSystemSettings& TradingSystemSettings::SetDefaultSpreadExecPattern(const std::string& pattern) { p->DefaultSpreadExecPattern = pattern; return *this; }
TradingSystemSettings& TradingSystemSettings::SetDefaultMiFIDAlgoID(const std::string& id) { p->DefaultMiFIDAlgoID = id; return *this; }
TradingSystemSettings& TradingSystemSettings::SetDefaultHedgeType(const std::string& type) {
  std::string t = Upper(Trim(type));
  if (t == "A" || t == "ARBITRAGE") p->DefaultHedgeType = OH_Arbitrage;
  else if (t == "H" || t == "HEDGE") p->DefaultHedgeType = OH_Hedge;
  else if (t == "S" || t == "SPECULATION") p->DefaultHedgeType = OH_Speculation;
  else throw std::invalid_argument("Invalid hedge type \"" + type + "\": should be Arbitrage, Hedge or Speculation (A, H or S).");
  return *this;
}
TradingSystemSettings& TradingSystemSettings::SetDefaultLocateID(const std::string& id) { p->DefaultLocateID = id; return *this; }

// ---------------------------------------------------------------------------------------------
// TradingAccountT: ids are given in the order accounts are first seen, from 1.
TradingAccountT::TradingAccountT() {}
TradingAccountT::TradingAccountT(const std::string& account) : number(account) {}
int TradingAccountT::Id() {
  LOCK;
  static std::map<std::string, int> ids;
  if (number.empty()) return 0;
  auto it = ids.find(number);
  if (it != ids.end()) return it->second;
  int id = (int)ids.size() + 1;
  ids[number] = id;
  return id;
}
std::string TradingAccountT::Number() { return number; }
std::string TradingAccountT::Name() { return number; }
std::string TradingAccountT::Fcm() { return ""; }
bool TradingAccountT::IsResolved() { return !number.empty(); }

OrderReplacibleT::OrderReplacibleT(int size_, int visible_size, double limit_price, double stop_price)
    : size(size_), visible(visible_size), limit(limit_price), stop(stop_price) {}

// ---------------------------------------------------------------------------------------------
// Engine state of trading
static int g_in_systems = 0, g_in_router = 0, g_depth = 0;
static bool g_dirty = false;
static std::vector<std::shared_ptr<RouterState>> g_routers;   // routers that were given orders
static std::map<std::string, double> g_last_price;            // last trade price per symbol
static std::vector<std::weak_ptr<OrderImpl>> g_order_studies; // orders with studies of their own

std::vector<std::weak_ptr<SystemImpl>>& AllSystems() { static std::vector<std::weak_ptr<SystemImpl>> all; return all; }

static void UpdateStudies();
// After a change that studies show: brings the trading studies up to date and lets the engine pulse
// (deferred while the router or the systems are acting inside a pulse).
static void Changed() {
  UpdateStudies();
  if (g_in_systems || g_in_router) { g_dirty = true; return; }
  Pulse();
}

static std::shared_ptr<RouterState> DefaultRouter() { static auto r = std::make_shared<RouterState>(); return r; }
static SystemP SysOf(const TradeImpl& t) { return t.sys.lock(); }
// The side a rule's orders trade: its Buy/Sell, else its prototype's side, else (an exit) against its entry.
static TradeSide RuleSide(const TradeImpl& t) {
  if (t.side != TS_Unknown) return t.side;
  if (t.proto && t.proto->side != TS_Unknown) return t.proto->side;
  if (auto e = t.entry.lock()) { TradeSide s = RuleSide(*e); return s == TS_Unknown ? s : (TradeSide)-s; }
  return TS_Unknown;
}
static TradeMatchingType Matching(const TradeImpl& t) { auto s = SysOf(t); return s ? s->settings->TradeMatching : TM_FIFO; }

// ---------------------------------------------------------------------------------------------
// Studies: list studies (one point per order, fill, ...) are rebuilt from the state; value studies
// get a new point when their value changes.
typedef std::vector<std::pair<long long, double>> Points;
static void SyncList(StudyImpl& s, const Points& pts) {
  size_t n = s.v.size();
  bool prefix = pts.size() >= n;
  for (size_t i = 0; prefix && i < n; i++) prefix = s.t[i] == pts[i].first;
  if (!prefix) {   // the list got shorter (e.g. working orders): a new series
    s.t.clear(); s.v.clear();
    for (auto& p : pts) { s.t.push_back(p.first); s.v.push_back(p.second); }
    s.computed = s.v.size();
    return;
  }
  for (size_t i = 0; i < n; i++)
    if (!Same(s.v[i], pts[i].second)) { if (i + 1 == n) s.Revise(pts[i].second); else s.v[i] = pts[i].second; }
  for (size_t i = n; i < pts.size(); i++) s.Push(pts[i].first, pts[i].second);
}
static void SetValue(StudyImpl& s, double v) {
  double last = s.v.empty() ? s.defval : s.v.back();
  if (!Same(last, v)) s.Push(EngineNow(), v);
}

// The points of the FillTime, FillSize or FillPrice study of an order's or a trade's fills
static void FillPoints(const std::vector<FillRec>& fills, const std::string& kind, Points& pts) {
  for (auto& f : fills) pts.push_back({f.time, kind == "FillTime" ? (double)f.time : kind == "FillSize" ? (double)f.size : f.price});
}

// Order studies of one order
static double OrderValue(const OrderImpl& o, const std::string& kind, bool& list, Points& pts) {
  list = false;
  if (kind == "FillTime" || kind == "FillSize" || kind == "FillPrice") {
    list = true;
    FillPoints(o.fills, kind, pts);
    return 0;
  }
  if (kind == "ActiveSize") return o.total;
  if (kind == "ActiveLimit") return o.lim;
  if (kind == "ActiveStop") return o.stp;
  if (kind == "WhenPlace") return o.status != OS_New ? 1 : 0;
  if (kind == "WhenCancel") return o.status == OS_Canceled ? 1 : 0;
  return NAN;
}
static void Refresh(StudyImpl& s, bool list, const Points& pts, double v) { if (list) SyncList(s, pts); else SetValue(s, v); }
// Each call makes a study of its own (the caller may give it an Offset), kept up to date while it lives.
static StudyP NewKind(std::multimap<std::string, std::weak_ptr<StudyImpl>>& reg, const std::string& kind, double defval) {
  auto s = NewStudy(kind);
  s->defval = defval;
  reg.insert({kind, s});
  return s;
}
template <class F> static void RefreshAll(std::multimap<std::string, std::weak_ptr<StudyImpl>>& reg, F value) {
  for (auto it = reg.begin(); it != reg.end();) {
    auto s = it->second.lock();
    if (!s) { it = reg.erase(it); continue; }
    bool list = false; Points pts;
    double v = value(it->first, list, pts);
    Refresh(*s, list, pts, v);
    ++it;
  }
}
static StudyP OrderStudy(const OrderP& o, const std::string& kind) {
  LOCK;
  if (o->studies.empty()) g_order_studies.push_back(o);
  auto s = NewKind(o->studies, kind, (kind == "ActiveLimit" || kind == "ActiveStop") ? NAN : 0);
  bool list; Points pts;
  double v = OrderValue(*o, kind, list, pts);
  Refresh(*s, list, pts, v);
  return s;
}

// Per-order values of the order lists of a trade
static double OrderField(const OrderImpl& o, const std::string& f) {
  if (f == "Time") return (double)o.change_time;
  if (f == "PlaceTime") return (double)o.place_time;
  if (f == "LimitPrice") return o.lim;
  if (f == "StopPrice") return o.stp;
  if (f == "Size") return o.total;
  if (f == "WSize") return o.total - o.filled;
  if (f == "FilledSize") return o.filled;
  if (f == "AverageFillPrice") return o.filled ? o.fill_value / o.filled : NAN;
  if (f == "State") return o.status;
  return NAN;
}

// All orders of an entry (with its exits) or of an exit: what positions and limits count
static void TradeOrders(const TradeImpl& t, std::vector<OrderP>& out, bool with_exits) {
  out.insert(out.end(), t.orders.begin(), t.orders.end());
  if (!with_exits) return;
  for (auto& x : t.exits) out.insert(out.end(), x->orders.begin(), x->orders.end());
  if (t.liq) out.insert(out.end(), t.liq->orders.begin(), t.liq->orders.end());
}
static int LotsSize(const TradeImpl& e, const std::string& sym = "", const std::string& acct = "") {
  int n = 0;
  for (auto& l : e.lots) if ((sym.empty() || l.symbol == sym) && (acct.empty() || l.account == acct)) n += l.size;
  return n;
}
static int Position(const TradeImpl& e) { return SideSign(RuleSide(e)) * LotsSize(e); }
static int WorkingSigned(const TradeImpl& e) {
  std::vector<OrderP> os; TradeOrders(e, os, true);
  int n = 0;
  for (auto& o : os) if (Working(*o)) n += SideSign(o->side) * (o->total - o->filled);
  return n;
}
static double AvgPrice(const std::vector<const TradeImpl::Lot*>& lots) {
  double sz = 0, val = 0;
  for (auto l : lots) { sz += l->size; val += l->size * l->price; }
  return sz ? val / sz : NAN;
}

static double TradeValue(TradeImpl& t, const std::string& kind, bool& list, Points& pts) {
  list = false;
  if (kind == "FillTime" || kind == "FillSize" || kind == "FillPrice") {
    list = true;
    FillPoints(t.fills, kind, pts);
    return 0;
  }
  if (kind == "TradeTime" || kind == "TradeSize" || kind == "TradeProfit") {
    list = true;
    for (auto& m : t.matched) pts.push_back({m.time, kind == "TradeTime" ? (double)m.time : kind == "TradeSize" ? (double)m.size : m.profit});
    return 0;
  }
  if (kind.compare(0, 5, "Order") == 0 && kind != "OrderOpenPosition") {
    list = true;
    for (auto& o : t.orders) pts.push_back({o->place_time, OrderField(*o, kind.substr(5))});
    return 0;
  }
  if (kind.compare(0, 7, "Working") == 0) {
    list = true;
    std::string f = kind == "WorkingSize" ? "WSize" : kind.substr(7);
    for (auto& o : t.orders) if (Working(*o)) pts.push_back({o->place_time, OrderField(*o, f)});
    return 0;
  }
  if (kind.compare(0, 9, "OpenEntry") == 0) {
    list = true;
    std::vector<TradeImpl::Lot> lots = t.lots;
    std::stable_sort(lots.begin(), lots.end(), [](const TradeImpl::Lot& a, const TradeImpl::Lot& b) { return a.time < b.time; });
    for (auto& l : lots) pts.push_back({l.time, kind == "OpenEntryTime" ? (double)l.time : kind == "OpenEntryPrice" ? l.price : (double)l.size});
    return 0;
  }
  if (kind == "NumberOfOrders" || kind == "NewEntryOrder") return (double)t.orders.size();
  if (kind == "NumberOfWorking") { int n = 0; for (auto& o : t.orders) n += Working(*o); return n; }
  if (kind == "NumberOfOpenEntries") return (double)t.lots.size();
  if (kind == "OpenPosition") return Position(t);
  if (kind == "OrderOpenPosition") return Position(t) + WorkingSigned(t);
  if (kind == "AverageEntryPrice") { std::vector<const TradeImpl::Lot*> ls; for (auto& l : t.lots) ls.push_back(&l); return AvgPrice(ls); }
  if (kind == "ClosedNetProfit") { double p = 0; for (auto& m : t.matched) p += m.profit; return p; }
  return NAN;
}
static StudyP TradeStudy(TradeImpl& t, const std::string& kind) {
  LOCK;
  auto s = NewKind(t.studies, kind, kind.find("Price") != std::string::npos ? NAN : 0);
  s->tsys = t.sys;
  bool list; Points pts;
  double v = TradeValue(t, kind, list, pts);
  Refresh(*s, list, pts, v);
  return s;
}

// System-wide studies: kind|side|symbol|account, side: 0 total, 1 long, -1 short
static double SystemValue(SystemImpl& sys, const std::string& key) {
  std::istringstream in(key);
  std::string kind, side, sym, acct;
  std::getline(in, kind, '|'); std::getline(in, side, '|'); std::getline(in, sym, '|'); std::getline(in, acct, '|');
  int sd = std::stoi(side);
  double pos = 0, value = 0, profit = 0;   // value: sum of signed size * price of the open lots
  for (auto& e : sys.entries) {
    if (sd && RuleSide(*e) != (TradeSide)sd) continue;
    pos += SideSign(RuleSide(*e)) * LotsSize(*e, sym, acct);
    for (auto& l : e->lots) if ((sym.empty() || l.symbol == sym) && (acct.empty() || l.account == acct)) value += SideSign(RuleSide(*e)) * l.size * l.price;
    for (auto& m : e->matched) if ((sym.empty() || m.symbol == sym) && (acct.empty() || m.account == acct)) profit += m.profit;
  }
  if (kind == "OpenPosition") return pos;
  // the price at which the net position has its open trade equity: pos * (market - average)
  if (kind == "AverageEntryPrice") return pos ? value / pos : NAN;
  return profit;
}
static StudyP SystemStudy(SystemImpl& sys, const std::string& kind, int side, const std::string& sym, const std::string& acct) {
  LOCK;
  std::string key = kind + "|" + std::to_string(side) + "|" + sym + "|" + acct;
  auto s = NewKind(sys.studies, key, kind == "AverageEntryPrice" ? NAN : 0);
  s->name = kind;
  SetValue(*s, SystemValue(sys, key));
  return s;
}

static void UpdateTrade(TradeImpl& t) {
  RefreshAll(t.studies, [&](const std::string& k, bool& list, Points& pts) { return TradeValue(t, k, list, pts); });
}
static void UpdateStudies() {
  for (auto& w : AllSystems()) {
    auto sys = w.lock();
    if (!sys) continue;
    for (auto& e : sys->entries) { UpdateTrade(*e); for (auto& x : e->exits) UpdateTrade(*x); }
    for (auto& x : sys->exits) UpdateTrade(*x);
    RefreshAll(sys->studies, [&](const std::string& k, bool&, Points&) { return SystemValue(*sys, k); });
  }
  auto& os = g_order_studies;
  std::vector<std::weak_ptr<OrderImpl>> keep;
  std::set<OrderImpl*> done;
  for (auto& w : os) {
    auto o = w.lock();
    if (!o || !done.insert(o.get()).second) continue;
    RefreshAll(o->studies, [&](const std::string& k, bool& list, Points& pts) { return OrderValue(*o, k, list, pts); });
    if (!o->studies.empty()) keep.push_back(o);
  }
  os.swap(keep);
}

// ---------------------------------------------------------------------------------------------
// CSV files of fills and trades
static void CsvLine(CsvSettings& cs, const std::vector<std::string>& header, const std::vector<std::string>& cols) {
  if (!cs.IsSet()) return;
  std::string path = cs.FilePath();
  std::replace(path.begin(), path.end(), '\\', '/');
  bool fresh;
  { std::ifstream in(path, std::ios::binary | std::ios::ate); fresh = !in || in.tellg() <= 0; }
  std::ofstream out(path, std::ios::app);
  if (!out) return;
  char sep = cs.Separator();
  auto line = [&](const std::vector<std::string>& v) {
    for (size_t i = 0; i < v.size(); i++) out << (i ? std::string(1, sep) : "") << v[i];
    out << "\n";
  };
  if (fresh) line(header);
  line(cols);
}
static const char* SideText(TradeSide s) { return s == TS_Long ? "Buy" : s == TS_Short ? "Sell" : "Unknown"; }

// ---------------------------------------------------------------------------------------------
// Fills, positions and trades
static void AddMatch(TradeImpl& entry, TradeImpl* exit, const TradeImpl::Lot& lot, int size, double price, long long time) {
  TradeImpl::Match m{time, size, lot.price, price, (price - lot.price) * size * SideSign(RuleSide(entry)), lot.symbol, lot.account, RuleSide(entry)};
  entry.matched.push_back(m);
  if (exit) exit->matched.push_back(m);
  auto sys = SysOf(entry);
  if (sys)
    CsvLine(sys->settings->SaveTradesToCSV,
            {"Time", "System", "Entry", "Exit", "Symbol", "Account", "Side", "Size", "EntryPrice", "ExitPrice", "Profit"},
            {TimeText(time), sys->settings->Name, entry.name, exit ? exit->name : "", m.symbol, m.account,
             RuleSide(entry) == TS_Short ? "Short" : "Long", std::to_string(size), Num(m.entry_price), Num(price), Num(m.profit)});
}

// Closes up to qty of the open lots of the given entries (FIFO or LIFO over their fill times); returns what is left.
static int CloseLots(const std::vector<TradeImpl*>& entries, TradeImpl* exit, int qty, double price, long long time,
                     const std::string& sym, TradeMatchingType matching) {
  while (qty > 0) {
    TradeImpl* best = nullptr; size_t bi = 0;
    for (auto e : entries)
      for (size_t i = 0; i < e->lots.size(); i++) {
        auto& l = e->lots[i];
        if (!sym.empty() && !l.symbol.empty() && l.symbol != sym) continue;
        if (!best) { best = e; bi = i; continue; }
        long long bt = best->lots[bi].time;
        if (matching == TM_FIFO ? l.time < bt : l.time >= bt) { best = e; bi = i; }
      }
    if (!best) break;
    auto& lot = best->lots[bi];
    int m = std::min(qty, lot.size);
    AddMatch(*best, exit, lot, m, price, time);
    lot.size -= m; qty -= m;
    if (lot.size == 0) best->lots.erase(best->lots.begin() + bi);
  }
  return qty;
}

// A fill of a trade (entry or exit): fills list, CSV line, then the lots and matched trades.
static void TradeFill(TradeImpl& t, int qty, double price, long long time, const std::string& sym, const std::string& acct,
                      TradeSide side, const OrderP& order) {
  t.fills.push_back(FillRec{time, qty, price, order});
  auto sys = SysOf(t);
  if (sys)
    CsvLine(sys->settings->SaveFillsToCSV, {"Time", "System", "Trade", "Symbol", "Account", "Side", "Size", "Price"},
            {TimeText(time), sys->settings->Name, t.name, sym, acct, SideText(side), std::to_string(qty), Num(price)});
  if (!t.exit) {
    if (sys && sys->settings->IsReversalSystem) {   // first closes the other side's open position
      std::vector<TradeImpl*> opp;
      for (auto& e : sys->entries) if (RuleSide(*e) == -RuleSide(t) && RuleSide(*e) != TS_Unknown) opp.push_back(e.get());
      qty = CloseLots(opp, nullptr, qty, price, time, sym, sys->settings->TradeMatching);
    }
    if (qty > 0) t.lots.push_back(TradeImpl::Lot{time, price, qty, sym, acct});
    return;
  }
  std::vector<TradeImpl*> entries;
  if (auto e = t.entry.lock()) entries.push_back(e.get());
  else if (sys)   // a system exit closes the entries of the other side
    for (auto& e : sys->entries) if (side == TS_Unknown || RuleSide(*e) == -side) entries.push_back(e.get());
  CloseLots(entries, &t, qty, price, time, sym, Matching(t));
}

static void RemoveWorking(const OrderP& o) {
  for (auto& r : g_routers) r->working.erase(std::remove(r->working.begin(), r->working.end(), o), r->working.end());
}
static void OrderFill(const OrderP& o, int qty, double price, long long time) {
  o->fills.push_back(FillRec{time, qty, price, o});
  o->filled += qty; o->fill_value += qty * price;
  o->change_time = time;
  if (o->filled >= o->total) { o->status = OS_Filled; RemoveWorking(o); }
  if (auto t = o->trade.lock()) {
    TradeFill(*t, qty, price, time, o->instrument ? o->instrument->symbol : o->symbol, o->account, o->side, o);
  }
}
static void SetFinal(const OrderP& o, OrderStatus st) {
  o->status = st; o->change_time = EngineNow(); RemoveWorking(o);
}
static void CancelWorking(const OrderP& o) { if (Working(*o)) SetFinal(o, OS_Canceled); }

// ---------------------------------------------------------------------------------------------
// Router: placing and working orders
static void Refuse(const OrderP& o, const std::string& why) {
  o->status = OS_Failed; o->failure = why; o->place_time = o->change_time = EngineNow();
}
static int SizeNow(const OrderImpl& o) { double v = Last(o.size, 0); return std::isnan(v) ? 0 : (int)std::lround(std::fabs(v)); }

static void Place(const std::shared_ptr<RouterState>& router, const OrderP& o) {
  if (o->status != OS_New) throw std::invalid_argument("Order was already placed.");
  if (!o->instrument && !o->symbol.empty()) o->instrument = FindInstrument(o->symbol, true);
  o->lim = Last(o->limit); o->stp = Last(o->stop);
  o->seen_size = Last(o->size, 0); o->seen_lim = o->lim; o->seen_stp = o->stp;
  if (o->total <= 0) o->total = SizeNow(*o);
  if (!o->instrument) return Refuse(o, "No instrument: the order has none and there is no default instrument.");
  if (o->total <= 0) return Refuse(o, "Invalid order size 0.");
  if (o->side == TS_Unknown) return Refuse(o, "No order side (Buy or Sell).");
  if ((o->type == OT_Limit || o->type == OT_StopLimit) && std::isnan(o->lim)) return Refuse(o, "No limit price.");
  if ((o->type == OT_Stop || o->type == OT_StopLimit) && std::isnan(o->stp)) return Refuse(o, "No stop price.");
  o->symbol = o->instrument->symbol;
  o->status = OS_Working;
  o->place_time = o->change_time = EngineNow();
  if (std::find(g_routers.begin(), g_routers.end(), router) == g_routers.end()) g_routers.push_back(router);
  router->working.push_back(o);
}

// The order's studies changed while it works: new size (as its size type says), limit, stop.
static void Resync(const OrderP& o) {
  double sz = Last(o->size, 0), lim = Last(o->limit), stp = Last(o->stop);
  bool changed = false;
  if (!Same(sz, o->seen_size)) {
    o->seen_size = sz;
    int s = std::isnan(sz) ? 0 : (int)std::lround(std::fabs(sz));
    auto t = o->trade.lock();
    bool working_type = o->size_type == ST_Working || (o->size_type == ST_Default && t && t->exit);
    o->total = working_type ? o->filled + s : std::max(s, o->filled);
    changed = true;
    if (o->total <= o->filled) { SetFinal(o, o->filled > 0 && !working_type ? OS_Filled : OS_Canceled); g_dirty = true; return; }
  }
  if (!Same(lim, o->seen_lim)) { o->seen_lim = lim; if (!std::isnan(lim)) o->lim = lim; changed = true; }
  if (!Same(stp, o->seen_stp)) { o->seen_stp = stp; if (!std::isnan(stp)) o->stp = stp; changed = true; }
  if (changed) { o->change_time = EngineNow(); g_dirty = true; }
}

// A trade played: fills the working orders of that symbol.
void RouterOnTrade(const std::string& symbol, long long time, double price, double volume) {
  LOCK;
  g_last_price[symbol] = price;
  g_in_router++;
  std::vector<OrderP> orders;
  for (auto& r : g_routers)
    for (auto& o : r->working)
      if (o->symbol == symbol || (o->instrument && o->instrument->full == symbol)) orders.push_back(o);
  bool any = false;
  for (auto& o : orders) {
    if (!Working(*o)) continue;
    int buy = o->side == TS_Long;
    bool fill = false;
    switch (o->type) {
      case OT_Limit: fill = buy ? price <= o->lim : price >= o->lim; break;
      case OT_Stop: case OT_StopLimit:
        if (!o->triggered) o->triggered = buy ? price >= o->stp : price <= o->stp;
        fill = o->triggered && (o->type == OT_Stop || (buy ? price <= o->lim : price >= o->lim));
        break;
      default: fill = true;
    }
    int rest = o->total - o->filled;   // a trade fills at most its volume
    if (fill) { OrderFill(o, volume > 0 ? std::min(rest, (int)volume) : rest, price, time); any = true; }
  }
  g_in_router--;
  if (any) { UpdateStudies(); g_dirty = true; }
}

void OrderRouterT::PlaceOrder(OrderT* order) {
  LOCK;
  Place(p ? p : DefaultRouter(), Req(order, "order").p);
  Changed();
}
void OrderRouterT::ReplaceOrder(OrderT* order, OrderReplacibleT* replacement) {
  LOCK;
  auto& o = Req(order, "order").p;
  auto& r = Req(replacement, "replacement");
  if (!Working(*o)) throw std::invalid_argument("Only a working order can be replaced.");
  if (r.size > 0) o->total = std::max(r.size, o->filled);
  if (r.visible > 0) o->visible = r.visible;
  if (r.limit != 0) o->lim = r.limit;
  if (r.stop != 0) o->stp = r.stop;
  o->change_time = EngineNow();
  if (o->total <= o->filled) SetFinal(o, OS_Filled);
  Changed();
}
void OrderRouterT::CancelOrder(OrderT* order) {
  LOCK;
  CancelWorking(Req(order, "order").p);
  Changed();
}

// ---------------------------------------------------------------------------------------------
// OrderImpl and OrderT
std::shared_ptr<OrderImpl> OrderImpl::Copy() const {
  auto c = std::make_shared<OrderImpl>(*this);
  c->status = OS_New; c->place_time = c->change_time = 0;
  c->total = c->filled = 0; c->fill_value = 0; c->fills.clear();
  c->failure.clear(); c->log.clear(); c->trade.reset(); c->triggered = false;
  c->studies.clear();
  return c;
}

static OrderT MakeOrder(OrderType type, int size, OrderDuration duration, int visible) {
  OrderT o;
  o.p->type = type;
  o.p->size = Constant(size).p;
  o.p->duration = duration; o.p->dur_set = duration != OD_Day;
  o.p->visible = visible;
  return o;
}
OrderT MarketOrder(int size, OrderDuration duration) { return MakeOrder(OT_Market, size, duration, 0); }
OrderT LimitOrder(int size, double limit_price, OrderDuration duration, int visible_size) {
  OrderT o = MakeOrder(OT_Limit, size, duration, visible_size);
  o.p->limit = Constant(limit_price).p;
  return o;
}
OrderT StopOrder(int size, double stop_price, OrderDuration duration, int visible_size) {
  OrderT o = MakeOrder(OT_Stop, size, duration, visible_size);
  o.p->stop = Constant(stop_price).p;
  return o;
}
OrderT StopLimitOrder(int size, double stop_price, double limit_price, OrderDuration duration, int visible_size) {
  OrderT o = MakeOrder(OT_StopLimit, size, duration, visible_size);
  o.p->stop = Constant(stop_price).p;
  o.p->limit = Constant(limit_price).p;
  return o;
}

OrderT::OrderT() : p(std::make_shared<OrderImpl>()) {}
OrderType OrderT::Type() { return p->type; }
OrderT& OrderT::Instrument(const std::string& symbol) {
  LOCK;
  p->instrument = FindInstrument(symbol, true);
  p->symbol = p->instrument ? p->instrument->symbol : symbol;
  return *this;
}
InstrumentT* OrderT::Instrument() { p->inst_h.p = p->instrument; return p->instrument ? &p->inst_h : nullptr; }
OrderT& OrderT::Account(const std::string& account) { p->account = account; return *this; }
TradingAccountT* OrderT::Account() { p->acct_h.number = p->account; return &p->acct_h; }
OrderT& OrderT::Side(TradeSide side) { p->side = side; return *this; }
TradeSide OrderT::Side() { return p->side; }
OrderStatus OrderT::Status() { return p->status; }
bool OrderT::IsFinal() { return p->status == OS_Failed || p->status == OS_Canceled || p->status == OS_Filled; }
OrderT& OrderT::Duration(OrderDuration duration, long long GTD) { p->duration = duration; p->gtd = GTD; p->dur_set = true; return *this; }
OrderT& OrderT::Duration(OrderDuration duration) { p->duration = duration; p->dur_set = true; return *this; }
OrderT& OrderT::Duration(const std::string& duration) { p->duration = ParseDuration(duration, p->gtd); p->dur_set = true; return *this; }
OrderDuration OrderT::Duration() { return p->duration; }
OrderT& OrderT::Size(StudyT* size_study, OrderSizeType size_type) { p->size = Req(size_study, "size").p; p->size_type = size_type; return *this; }
OrderT& OrderT::Size(StudyT* size_study) { return Size(size_study, ST_Default); }
StudyT OrderT::ActiveSize() {
  LOCK;
  if (p->status == OS_New) { if (!p->size) p->size = Constant(0).p; return StudyT(p->size); }
  return StudyT(OrderStudy(p, "ActiveSize"));
}
int OrderT::Size() { LOCK; return p->status == OS_New ? SizeNow(*p) : p->total; }
OrderT& OrderT::VisibleSize(int visible_size) { p->visible = visible_size; return *this; }
int OrderT::VisibleSize() { return p->visible; }
OrderT& OrderT::SetExecutionInstruction(ExecutionInstruction instruction) { p->exec |= instruction; return *this; }
OrderT& OrderT::ResetExecutionInstruction(ExecutionInstruction instruction) { p->exec &= ~instruction; return *this; }
OrderT& OrderT::ResetAllExecutionInstructions() { p->exec = 0; return *this; }
int OrderT::ExecutionInstructions() { return p->exec; }
OrderT& OrderT::OpenCloseInstruction(OrderOpenCloseInstruction instruction) { p->openclose = instruction; return *this; }
OrderOpenCloseInstruction OrderT::OpenCloseInstruction() { return p->openclose; }
OrderT& OrderT::SetExecutionInstructionEx(ExecutionInstructionEx instruction) { p->exec_ex |= instruction; return *this; }
OrderT& OrderT::ResetExecutionInstructionEx(ExecutionInstructionEx instruction) { p->exec_ex &= ~instruction; return *this; }
OrderT& OrderT::ResetAllExecutionInstructionsEx() { p->exec_ex = 0; return *this; }
int OrderT::ExecutionInstructionsEx() { return p->exec_ex; }
OrderT& OrderT::TrailingOffsetTicks(int offset) { p->trail_offset = offset; return *this; }
int OrderT::TrailingOffset() { return p->trail_offset; }
OrderT& OrderT::TrailingPeg(TrailPeg peg) { p->peg = peg; return *this; }
TrailPeg OrderT::TrailingPeg() { return p->peg; }
OrderT& OrderT::TriggerQuantity(int qty) { p->trigger_qty = qty; return *this; }
int OrderT::TriggerQuantity() { return p->trigger_qty; }
OrderT& OrderT::ShortSale(const std::string& LocateID) { p->locate = LocateID; p->exec_ex |= EX_ShortSale; return *this; }
std::string OrderT::LocateID() { return p->locate; }
OrderT& OrderT::Limit(StudyT* limit_price_study) { p->limit = Req(limit_price_study, "limit price").p; return *this; }
StudyT OrderT::ActiveLimit() {
  LOCK;
  if (p->status == OS_New) { if (!p->limit) p->limit = Constant(NAN).p; return StudyT(p->limit); }
  return StudyT(OrderStudy(p, "ActiveLimit"));
}
double OrderT::Limit() { LOCK; return p->status == OS_New ? Last(p->limit) : p->lim; }
OrderT& OrderT::Stop(StudyT* stop_price_study) { p->stop = Req(stop_price_study, "stop price").p; return *this; }
StudyT OrderT::ActiveStop() {
  LOCK;
  if (p->status == OS_New) { if (!p->stop) p->stop = Constant(NAN).p; return StudyT(p->stop); }
  return StudyT(OrderStudy(p, "ActiveStop"));
}
double OrderT::Stop() { LOCK; return p->status == OS_New ? Last(p->stop) : p->stp; }
StudyT OrderT::WhenPlace() { return StudyT(OrderStudy(p, "WhenPlace")); }
StudyT OrderT::WhenCancel() { return StudyT(OrderStudy(p, "WhenCancel")); }
long long OrderT::PlaceTime() { return p->place_time; }
long long OrderT::LastChangeTime() { return p->change_time; }
unsigned int OrderT::FillsCount() { return (unsigned)p->fills.size(); }
std::string OrderT::Failure() { return p->failure; }
std::string OrderT::Log() {
  LOCK;
  static const char* types[] = {"Unknown", "Market", "Limit", "Stop", "StopLimit"};
  static const char* states[] = {"New", "Working", "PendingPlace", "PendingPlaceAtSessionStart", "PendingReplace",
                                 "PendingCancel", "Failed", "Canceled", "Filled"};
  static const char* durs[] = {"Unknown", "DAY", "GTC", "GTD", "FOK", "FAK"};
  auto& o = *p;
  std::ostringstream s;
  s << TimeText(o.change_time) << " " << SideText(o.side) << " " << (o.status == OS_New ? SizeNow(o) : o.total) << " "
    << types[o.type] << " " << (o.instrument ? o.instrument->symbol : o.symbol);
  double lim = o.status == OS_New ? Last(o.limit) : o.lim, stp = o.status == OS_New ? Last(o.stop) : o.stp;
  if (o.type == OT_Limit || o.type == OT_StopLimit) s << " L=" << Num(lim);
  if (o.type == OT_Stop || o.type == OT_StopLimit) s << " S=" << Num(stp);
  s << " " << durs[o.duration];
  if (!o.account.empty()) s << " Acct=" << o.account;
  static const char* hedges[] = {"", "Arbitrage", "Hedge", "Speculation"};
  if (o.hedge != OH_Unknown) s << " Hedge=" << hedges[o.hedge];
  if (!o.mifid.empty()) s << " MiFID=" << o.mifid;
  s << " " << states[o.status] << " Filled=" << o.filled;
  if (o.filled) s << " Avg=" << Num(o.fill_value / o.filled);
  if (!o.failure.empty()) s << " Failure: " << o.failure;
  return s.str();
}

// ---------------------------------------------------------------------------------------------
// Entries and exits
static TradeP MakeTrade(const SystemP& sys, const std::string& name, bool exit) {
  auto t = std::make_shared<TradeImpl>();
  t->id = sys->next_id++; t->name = name; t->exit = exit; t->sys = sys;
  t->proto = std::make_shared<OrderImpl>();
  return t;
}

long long TradeT::get__TypeId() { return p->id; }
std::string TradeT::get__Type() { return p->name; }
std::string TradeT::get__LogName() { auto s = SysOf(*p); return (s ? s->settings->Name + ":" : "") + p->name; }
TradeSide TradeT::get__Side() { return RuleSide(*p); }
bool TradeT::get__IsLong() { return RuleSide(*p) == TS_Long; }
bool TradeT::get__IsShort() { return RuleSide(*p) == TS_Short; }
OrderT TradeT::PrototypeOrder() { return OrderT(p->proto); }
unsigned int TradeT::NumberOfOrders() { return (unsigned)p->orders.size(); }
OrderT TradeT::TradeOrder(int id) {
  LOCK;
  if (id < 1 || id > (int)p->orders.size()) throw std::out_of_range("No order " + std::to_string(id) + " in " + p->name + ".");
  return OrderT(p->orders[id - 1]);
}
void TradeT::CancelAll() {
  LOCK;
  for (auto& o : p->orders) CancelWorking(o);
  Changed();
}
void TradeT::AddFill(int size, double price, long long time) {
  LOCK;
  auto sys = SysOf(*p);
  TradeSide side = RuleSide(*p);
  if (side == TS_Unknown) side = size < 0 ? TS_Short : TS_Long;
  if (p->side == TS_Unknown && !p->exit) p->side = side;
  std::string sym = p->proto->instrument ? p->proto->instrument->symbol : p->proto->symbol;
  std::string acct = p->proto->account;
  if (sys && sym.empty()) sym = sys->settings->DefaultInstrument;
  if (sys && acct.empty()) acct = sys->settings->DefaultAccount;
  int qty = std::abs(size);
  if (qty) TradeFill(*p, qty, price, time, sym, acct, side, nullptr);
  Changed();
}
void TradeT::AddFill(int size, double price) { AddFill(size, price, EngineNow()); }
TradeT::~TradeT() {}

static void SetRule(TradeImpl& t, OrderT* order, TradeSide side) {
  t.proto = Req(order, "order").p;
  t.side = side;
}
TradeEntryT TradeExitT::get__Entry() {
  auto e = p->entry.lock();
  if (!e) throw std::invalid_argument("Exit " + p->name + " is a system exit: it has no entry.");
  return TradeEntryT(e);
}
TradeExitT& TradeExitT::Buy(OrderT* order) { LOCK; SetRule(*p, order, TS_Long); return *this; }
TradeExitT& TradeExitT::Sell(OrderT* order) { LOCK; SetRule(*p, order, TS_Short); return *this; }
TradeExitT& TradeExitT::PrototypeOrder(OrderT* order) { LOCK; SetRule(*p, order, TS_Unknown); return *this; }
TradeExitT& TradeExitT::When(StudyT* signal) { LOCK; p->when = Req(signal, "signal").p; return *this; }

TradeExitT TradeEntryT::AddExit(const std::string& name) {
  LOCK;
  auto sys = SysOf(*p);
  if (!sys) throw std::invalid_argument("Entry has no trading system.");
  auto x = MakeTrade(sys, name, true);
  x->entry = p;
  p->exits.push_back(x);
  return TradeExitT(x);
}
TradeExitT TradeEntryT::Exit(long long id) {
  LOCK;
  for (auto& x : p->exits) if (x->id == id) return TradeExitT(x);
  throw std::out_of_range("No exit " + std::to_string(id) + " in entry " + p->name + ".");
}
unsigned int TradeEntryT::NumberOfExits() { return (unsigned)p->exits.size(); }
TradeEntryT& TradeEntryT::Buy(OrderT* order) { LOCK; SetRule(*p, order, TS_Long); return *this; }
TradeEntryT& TradeEntryT::Sell(OrderT* order) { LOCK; SetRule(*p, order, TS_Short); return *this; }
TradeEntryT& TradeEntryT::PrototypeOrder(OrderT* order) { LOCK; SetRule(*p, order, TS_Unknown); return *this; }
TradeEntryT& TradeEntryT::When(StudyT* signal) { LOCK; p->when = Req(signal, "signal").p; return *this; }
void TradeEntryT::CancelAll() {
  LOCK;
  std::vector<OrderP> os; TradeOrders(*p, os, true);
  for (auto& o : os) CancelWorking(o);
  Changed();
}
void TradeEntryT::MaxPosition(int n) { p->max_position = n; }
void TradeEntryT::MaxPyramid(int n) { p->max_pyramid = n; }

// ---------------------------------------------------------------------------------------------
// Placing the orders of entries and exits
static std::shared_ptr<RouterState> RouterOf(const SystemImpl& sys) {
  return sys.cxt && sys.cxt->router.p ? sys.cxt->router.p : DefaultRouter();
}

// Places a copy of the trade's prototype for size qty (0: the size study's value) on the given side.
static OrderP PlaceFor(SystemImpl& sys, const TradeP& t, TradeSide side, int qty) {
  auto o = t->proto->Copy();
  o->side = side;
  o->total = qty;
  auto& st = *sys.settings;
  if (!o->instrument && o->symbol.empty() && !st.DefaultInstrument.empty()) o->symbol = st.DefaultInstrument;
  // with no default instrument, the system trades the instrument of its input bars (AddInput)
  if (!o->instrument && o->symbol.empty() && !sys.inputs.empty()) o->instrument = sys.inputs[0]->instrument;
  if (o->account.empty()) o->account = st.DefaultAccount;
  if (!o->dur_set) { o->duration = st.DefaultDuration; if (o->duration == OD_GTD && !o->gtd) o->gtd = st.DefaultGTD; }
  if (o->hedge == OH_Unknown) o->hedge = st.DefaultHedgeType;
  if (o->locate.empty() && (o->exec_ex & EX_ShortSale)) o->locate = st.DefaultLocateID;
  if (o->mifid.empty()) o->mifid = st.DefaultMiFIDAlgoID;
  o->trade = t;
  t->orders.push_back(o);
  Place(RouterOf(sys), o);
  return o;
}

static bool Disabled(const StudyP& s) { double v = Last(s, 0); return !std::isnan(v) && v != 0; }

// The When signal of an entry or exit fired: place its order unless a limit says to skip it.
static void Fire(SystemImpl& sys, const TradeP& t) {
  int qty = SizeNow(*t->proto);
  if (qty <= 0) return;
  TradeSide side = RuleSide(*t);
  if (!t->exit) {
    if ((side == TS_Long && Disabled(sys.disable_long)) || (side == TS_Short && Disabled(sys.disable_short))) return;
    int maxpos = t->max_position != INT_MIN ? t->max_position : sys.settings->MaxPosition;
    int maxpyr = t->max_pyramid != INT_MIN ? t->max_pyramid : sys.settings->MaxPyramid;
    int working = 0, nworking = 0;
    for (auto& o : t->orders) if (Working(*o)) { working += o->total - o->filled; nworking++; }
    if (maxpos >= 0 && LotsSize(*t) + working + qty > maxpos) return;
    if (maxpyr >= 0 && (int)t->lots.size() + nworking + 1 > maxpyr) return;
    if (sys.settings->IsReversalSystem)   // the order also closes the other side's open position
      for (auto& e : sys.entries) if (RuleSide(*e) == -side && side != TS_Unknown) qty += LotsSize(*e);
  }
  PlaceFor(sys, t, side, qty);
  g_dirty = true;
}

static void CheckSignal(SystemImpl& sys, const TradeP& t) {
  if (!t->when) return;
  double v = t->when->AtLag(0);
  if (std::isnan(v)) v = 0;
  if (v != 0 && v != t->when_seen) { t->when_seen = v; Fire(sys, t); }
  t->when_seen = v;
}

void SystemsOnPulse() {
  LOCK;
  if (g_in_systems) return;
  g_in_systems++;
  g_dirty = false;
  for (auto& r : g_routers) { auto ws = r->working; for (auto& o : ws) Resync(o); }
  auto all = AllSystems();
  for (auto& w : all) {
    auto sys = w.lock();
    if (!sys || sys->status != SS_Started) continue;
    for (size_t i = 0; i < sys->entries.size(); i++) {
      auto e = sys->entries[i];
      CheckSignal(*sys, e);
      for (size_t j = 0; j < e->exits.size(); j++) CheckSignal(*sys, e->exits[j]);
    }
    for (size_t i = 0; i < sys->exits.size(); i++) CheckSignal(*sys, sys->exits[i]);
  }
  UpdateStudies();
  g_in_systems--;
  // what the systems did changes studies: the running Pulse goes round again
  if (g_dirty && g_depth < 16) { g_dirty = false; g_depth++; Pulse(); g_depth--; }
}

// ---------------------------------------------------------------------------------------------
// TradingSystemT
// The status message tells why a system stopped when it failed, and is empty otherwise (the add-in shows it as the error).
static void SetStatus(SystemImpl& s, TradingSystemStatus st, const std::string& msg) {
  s.status = st; s.message = msg;
  if (!s.status_study) s.status_study = NewStudy("Status");
  s.status_study->Push(EngineNow(), st);
}

TradingSystemT::TradingSystemT(TradingSystemContextT* context, TradingSystemSettings* settings) : p(std::make_shared<SystemImpl>()) {
  LOCK;
  p->cxt = Req(context, "context").p;
  p->settings = settings ? settings->p : std::make_shared<TradingSystemSettings::Data>();
  p->director = this;
  p->inner.reset(new TradingSystemT(p));
  p->status_study = NewStudy("Status");
  AllSystems().push_back(p);
}
TradingSystemT::TradingSystemT(TradingSystemContextT* context) : TradingSystemT(context, nullptr) {}
TradingSystemT::~TradingSystemT() { if (p && p->director == this) p->director = nullptr; }
void TradingSystemT::Initialize() {}
void TradingSystemT::Terminate() {}

void TradingSystemT::Startup() {
  LOCK;
  if (p->status == SS_Started || p->status == SS_Starting) return;
  SetStatus(*p, SS_Starting, "");
  try { if (p->director) p->director->Initialize(); else TradingSystemT::Initialize(); }
  catch (const std::exception& e) { SetStatus(*p, SS_Stopped, std::string("Initialize failed: ") + e.what()); Changed(); throw; }
  std::vector<TradeP> rules;
  for (auto& e : p->entries) { rules.push_back(e); rules.insert(rules.end(), e->exits.begin(), e->exits.end()); }
  rules.insert(rules.end(), p->exits.begin(), p->exits.end());
  InstrumentT* def = DefaultInstrument();
  for (auto& t : rules) {
    // signals fire on changes after the start
    if (t->when) t->when_seen = std::isnan(t->when->AtLag(0)) ? 0 : t->when->AtLag(0);
    // an order without an instrument of its own trades the system's default instrument
    if (def && !t->proto->instrument && t->proto->symbol.empty()) { t->proto->instrument = def->p; t->proto->symbol = def->p->symbol; }
  }
  SetStatus(*p, SS_Started, "");
  Changed();
  PlayMarketData();
}
void TradingSystemT::Shutdown() {
  LOCK;
  if (p->status == SS_Stopped) return;
  SetStatus(*p, SS_Stopping, "");
  if (p->settings->CancellAllOnStop) CancelAll();
  if (p->settings->LiquidateOnStop) {
    Liquidate();
    // no more trades come after the stop: the liquidation fills at the last price of its instrument
    for (auto& e : p->entries)
      if (e->liq)
        for (auto& o : e->liq->orders)
          if (Working(*o) && g_last_price.count(o->symbol)) OrderFill(o, o->total - o->filled, g_last_price[o->symbol], EngineNow());
  }
  try { if (p->director) p->director->Terminate(); else TradingSystemT::Terminate(); }
  catch (const std::exception& e) { SetStatus(*p, SS_Stopped, std::string("Terminate failed: ") + e.what()); Changed(); throw; }
  SetStatus(*p, SS_Stopped, "");
  Changed();
}
TradingSystemStatus TradingSystemT::Status() { return p->status; }
std::string TradingSystemT::StatusMessage() { return p->message; }
StudyT TradingSystemT::StatusStudy() { return StudyT(p->status_study); }
void TradingSystemT::CancelAll() {
  LOCK;
  std::vector<OrderP> os;
  for (auto& e : p->entries) TradeOrders(*e, os, true);
  for (auto& x : p->exits) TradeOrders(*x, os, false);
  for (auto& o : os) CancelWorking(o);
  Changed();
}
// Cancels the working orders and closes each entry's open position by a market order of a hidden exit.
void TradingSystemT::Liquidate() {
  LOCK;
  CancelAll();
  for (auto& e : p->entries) {
    std::map<std::string, int> bysym;
    for (auto& l : e->lots) bysym[l.symbol] += l.size;
    for (auto& kv : bysym) {
      if (!kv.second) continue;
      if (!e->liq) { e->liq = MakeTrade(p, e->name + " Liquidate", true); e->liq->entry = e; }
      e->liq->side = (TradeSide)-SideSign(RuleSide(*e));
      e->liq->proto = MarketOrder(kv.second).p;
      e->liq->proto->symbol = kv.first;
      PlaceFor(*p, e->liq, e->liq->side, kv.second)->liquidation = true;
    }
  }
  Changed();
}
bool TradingSystemT::get__IsStarted() { return p->status == SS_Started; }
void TradingSystemT::AddInput(BarT* bar) { LOCK; p->inputs.push_back(Req(bar, "bar").p); }
TradeEntryT TradingSystemT::AddEntry(const std::string& name) {
  LOCK;
  auto e = MakeTrade(p, name, false);
  p->entries.push_back(e);
  return TradeEntryT(e);
}
TradeExitT TradingSystemT::AddExit(const std::string& name) {
  LOCK;
  auto x = MakeTrade(p, name, true);
  p->exits.push_back(x);
  return TradeExitT(x);
}
unsigned long long TradingSystemT::InnerObjectPtr() { return (unsigned long long)(uintptr_t)p->inner.get(); }
TradeEntryT TradingSystemT::Entry(long long id) {
  LOCK;
  for (auto& e : p->entries) if (e->id == id) return TradeEntryT(e);
  throw std::out_of_range("No entry " + std::to_string(id) + " in system " + p->settings->Name + ".");
}
TradeExitT TradingSystemT::Exit(long long id) {
  LOCK;
  for (auto& x : p->exits) if (x->id == id) return TradeExitT(x);
  for (auto& e : p->entries) for (auto& x : e->exits) if (x->id == id) return TradeExitT(x);
  throw std::out_of_range("No exit " + std::to_string(id) + " in system " + p->settings->Name + ".");
}
unsigned int TradingSystemT::NumberOfEntries() { return (unsigned)p->entries.size(); }
unsigned int TradingSystemT::NumberOfExits() { return (unsigned)p->exits.size(); }
void TradingSystemT::DisableNewEntries(StudyT* longs, StudyT* shorts, const std::string& name) {
  LOCK;
  (void)name;
  p->disable_long = longs ? longs->p : nullptr;
  p->disable_short = shorts ? shorts->p : nullptr;
}
void TradingSystemT::DisableNewEntries(StudyT* longs, StudyT* shorts) { DisableNewEntries(longs, shorts, ""); }
void TradingSystemT::MaxPosition(int n) { p->settings->MaxPosition = n; }
void TradingSystemT::MaxPyramid(int n) { p->settings->MaxPyramid = n; }
InstrumentT* TradingSystemT::DefaultInstrument() {
  LOCK;
  if (p->settings->DefaultInstrument.empty()) return p->inputs.empty() ? nullptr : (p->def_inst.p = p->inputs[0]->instrument, &p->def_inst);
  p->def_inst.p = FindInstrument(p->settings->DefaultInstrument, true);
  return p->def_inst.p ? &p->def_inst : nullptr;
}

// ---------------------------------------------------------------------------------------------
// Study functions
static TradeImpl& T(TradeT* t) { auto& r = Req(t, "trade"); if (!r.p) throw std::invalid_argument("trade is null"); return *r.p; }
static SystemImpl& S(TradingSystemT* s) { auto& r = Req(s, "system"); if (!r.p) throw std::invalid_argument("system is null"); return *r.p; }

StudyT OpenPosition(TradeEntryT* Entry) { return StudyT(TradeStudy(T(Entry), "OpenPosition")); }
StudyT OrderOpenPosition(TradeEntryT* Entry) { return StudyT(TradeStudy(T(Entry), "OrderOpenPosition")); }
StudyT TotalOpenPosition(TradingSystemT* System, const std::string& symbol, const std::string& account) { return StudyT(SystemStudy(S(System), "OpenPosition", 0, symbol, account)); }
StudyT LongOpenPosition(TradingSystemT* System, const std::string& symbol, const std::string& account) { return StudyT(SystemStudy(S(System), "OpenPosition", 1, symbol, account)); }
StudyT ShortOpenPosition(TradingSystemT* System, const std::string& symbol, const std::string& account) { return StudyT(SystemStudy(S(System), "OpenPosition", -1, symbol, account)); }
StudyT AverageEntryPrice(TradeEntryT* Entry) { return StudyT(TradeStudy(T(Entry), "AverageEntryPrice")); }
StudyT TotalAverageEntryPrice(TradingSystemT* System, const std::string& symbol, const std::string& account) { return StudyT(SystemStudy(S(System), "AverageEntryPrice", 0, symbol, account)); }
StudyT LongAverageEntryPrice(TradingSystemT* System, const std::string& symbol, const std::string& account) { return StudyT(SystemStudy(S(System), "AverageEntryPrice", 1, symbol, account)); }
StudyT ShortAverageEntryPrice(TradingSystemT* System, const std::string& symbol, const std::string& account) { return StudyT(SystemStudy(S(System), "AverageEntryPrice", -1, symbol, account)); }
StudyT ClosedNetProfit(TradeEntryT* Entry) { return StudyT(TradeStudy(T(Entry), "ClosedNetProfit")); }
StudyT ClosedNetProfit(TradeExitT* Exit) { return StudyT(TradeStudy(T(Exit), "ClosedNetProfit")); }
StudyT ClosedNetProfit(TradingSystemT* System, const std::string& symbol, const std::string& account) { return StudyT(SystemStudy(S(System), "ClosedNetProfit", 0, symbol, account)); }
StudyT NewEntryOrder(TradeEntryT* Entry) { return StudyT(TradeStudy(T(Entry), "NewEntryOrder")); }
StudyT OpenEntryTime(TradeEntryT* Entry) { return StudyT(TradeStudy(T(Entry), "OpenEntryTime")); }
StudyT OpenEntryPrice(TradeEntryT* Entry) { return StudyT(TradeStudy(T(Entry), "OpenEntryPrice")); }
StudyT OpenEntrySize(TradeEntryT* Entry) { return StudyT(TradeStudy(T(Entry), "OpenEntrySize")); }
StudyT NumberOfOpenEntries(TradeEntryT* Entry) { return StudyT(TradeStudy(T(Entry), "NumberOfOpenEntries")); }
StudyT FillTime(OrderT* Order) { return StudyT(OrderStudy(Req(Order, "order").p, "FillTime")); }
StudyT FillSize(OrderT* Order) { return StudyT(OrderStudy(Req(Order, "order").p, "FillSize")); }
StudyT FillPrice(OrderT* Order) { return StudyT(OrderStudy(Req(Order, "order").p, "FillPrice")); }
StudyT FillTime(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "FillTime")); }
StudyT FillSize(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "FillSize")); }
StudyT FillPrice(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "FillPrice")); }
StudyT TradeTime(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "TradeTime")); }
StudyT TradeSize(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "TradeSize")); }
StudyT TradeProfit(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "TradeProfit")); }
StudyT OrderTime(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "OrderTime")); }
StudyT OrderPlaceTime(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "OrderPlaceTime")); }
StudyT OrderLimitPrice(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "OrderLimitPrice")); }
StudyT OrderStopPrice(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "OrderStopPrice")); }
StudyT OrderSize(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "OrderSize")); }
StudyT OrderFilledSize(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "OrderFilledSize")); }
StudyT OrderAverageFillPrice(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "OrderAverageFillPrice")); }
StudyT OrderState(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "OrderState")); }
StudyT NumberOfOrders(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "NumberOfOrders")); }
StudyT WorkingPlaceTime(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "WorkingPlaceTime")); }
StudyT WorkingLimitPrice(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "WorkingLimitPrice")); }
StudyT WorkingStopPrice(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "WorkingStopPrice")); }
StudyT WorkingSize(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "WorkingSize")); }
StudyT NumberOfWorking(TradeT* Trade) { return StudyT(TradeStudy(T(Trade), "NumberOfWorking")); }
