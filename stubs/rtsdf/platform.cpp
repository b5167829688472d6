// Stand-in for the native engine's platform side (see rtsdf.h): engine clock and lock, logging, configuration,
// the trading-system context, the market data source's and order router's state (not the trading itself),
// QFormula definitions, the platform's folders and version.
//
// Settings (environment variables):
//   RTSDF_TICKS_FILE      the trades the market data plays (core.cpp, PlayMarketData)
//   RTSDF_TICKS_PACE_MS   with it, the market data plays a trade every that many milliseconds
//   RTSDF_QFORMULAS_FILE  the QFormula definitions (core.cpp, ReadQFormulas)
//   RTSDF_PLATFORM_DIR    the platform's folder (default $HOME/.rtsdf): GetCQGPaths gives its "private" and "log" folders
#include "engine.h"
#include <nlohmann/json.hpp>
#include <chrono>
#include <cstdlib>
#include <ctime>
#include <filesystem>
#include <fstream>

namespace fs = std::filesystem;
typedef std::lock_guard<std::recursive_mutex> Lock;

// ---------------------------------------------------------------- clock, lock, paths, version

long long WallNow() {
  return std::chrono::duration_cast<std::chrono::milliseconds>(std::chrono::system_clock::now().time_since_epoch()).count();
}
long long& PlayTime() { static long long t = -1; return t; }
long long EngineNow() { long long t = PlayTime(); return t >= 0 ? t : WallNow(); }
std::recursive_mutex& EngineLock() { static auto* m = new std::recursive_mutex(); return *m; }
std::string NativePath(std::string path) { for (auto& c : path) if (c == '\\') c = '/'; return path; }
std::string RtsdfVersion() { return "1.1.5.0"; }

static std::string Env(const char* name) { const char* v = getenv(name); return v ? v : ""; }

StringMap GetCQGPaths() {
  std::string dir = Env("RTSDF_PLATFORM_DIR");
  if (dir.empty()) dir = Env("HOME") + "/.rtsdf";
  fs::path root = NativePath(dir);
  StringMap r{{"private", (root / "private").string()}, {"log", (root / "log").string()}};
  for (auto& kv : r) fs::create_directories(kv.second);
  return r;
}

static StringMap Environment(ApiType api, bool initialized, int timeout) {
  return {{"Engine", "rtsdf stand-in: trades replayed from a file, orders filled against them"},
          {"Version", RtsdfVersion()},
          {"ApiType", api == API_WEB ? "WEB" : "QUAREVIA"},
          {"Initialized", initialized ? "true" : "false"},
          {"WaitTimeoutMls", std::to_string(timeout)},
          {"RTSDF_TICKS_FILE", Env("RTSDF_TICKS_FILE")},
          {"RTSDF_QFORMULAS_FILE", Env("RTSDF_QFORMULAS_FILE")},
          {"RTSDF_PLATFORM_DIR", Env("RTSDF_PLATFORM_DIR")}};
}

// ---------------------------------------------------------------- configuration (a JSON file)

static void Flatten(ConfigImpl& c, const nlohmann::json& j, const std::string& path) {
  if (!path.empty()) { c.values[path] = j.dump(); c.is_string[path] = j.is_string(); }
  if (j.is_object())
    for (auto& kv : j.items()) Flatten(c, kv.value(), path.empty() ? kv.key() : path + "." + kv.key());
}

// A missing file gives no settings (every Get without a default throws); a malformed one throws.
ConfigurationT::ConfigurationT(const std::string& file) : p(std::make_shared<ConfigImpl>()) {
  p->file = NativePath(file);
  std::ifstream in(p->file);
  if (!in) return;
  try {
    Flatten(*p, nlohmann::json::parse(in), "");
  } catch (const nlohmann::json::exception& e) {
    throw std::runtime_error("configuration file " + p->file + ": " + e.what());
  }
}

// The value of a key: a path into nested objects, its parts joined by '.' or '/'. Null when missing.
static nlohmann::json Find(ConfigImpl& c, std::string key) {
  for (auto& ch : key) if (ch == '/') ch = '.';
  auto it = c.values.find(key);
  return it == c.values.end() ? nlohmann::json() : nlohmann::json::parse(it->second);
}
static nlohmann::json Need(ConfigImpl& c, const std::string& key) {
  auto j = Find(c, key);
  if (j.is_null()) throw std::out_of_range("configuration key '" + key + "' not found in " + c.file);
  return j;
}
static std::invalid_argument Bad(const std::string& key, const char* type) {
  return std::invalid_argument("configuration key '" + key + "' is not " + type);
}
static bool ToBool(const nlohmann::json& j, const std::string& key) {
  if (j.is_boolean()) return j.get<bool>();
  if (j.is_number()) return j.get<double>() != 0;
  if (j.is_string()) {
    std::string s = j.get<std::string>();
    for (auto& ch : s) ch = (char)tolower(ch);
    if (s == "true" || s == "yes" || s == "1") return true;
    if (s == "false" || s == "no" || s == "0") return false;
  }
  throw Bad(key, "a boolean");
}
static double ToDouble(const nlohmann::json& j, const std::string& key) {
  if (j.is_number()) return j.get<double>();
  if (j.is_string()) {
    std::string s = j.get<std::string>();
    char* e;
    double d = strtod(s.c_str(), &e);
    if (!s.empty() && *e == 0) return d;
  }
  throw Bad(key, "a number");
}
static int ToInt(const nlohmann::json& j, const std::string& key) {
  double d = ToDouble(j, key);
  if (d != (double)(long long)d) throw Bad(key, "an integer");
  return (int)d;
}
static std::string ToString(const nlohmann::json& j) { return j.is_string() ? j.get<std::string>() : j.dump(); }

bool ConfigurationT::GetBool(const std::string& key) { return ToBool(Need(*p, key), key); }
bool ConfigurationT::GetBool(const std::string& key, bool d) { auto j = Find(*p, key); return j.is_null() ? d : ToBool(j, key); }
int ConfigurationT::GetInt(const std::string& key) { return ToInt(Need(*p, key), key); }
int ConfigurationT::GetInt(const std::string& key, int d) { auto j = Find(*p, key); return j.is_null() ? d : ToInt(j, key); }
double ConfigurationT::GetDouble(const std::string& key) { return ToDouble(Need(*p, key), key); }
double ConfigurationT::GetDouble(const std::string& key, double d) { auto j = Find(*p, key); return j.is_null() ? d : ToDouble(j, key); }
std::string ConfigurationT::GetString(const std::string& key) { return ToString(Need(*p, key)); }
std::string ConfigurationT::GetString(const std::string& key, const std::string& d) { auto j = Find(*p, key); return j.is_null() ? d : ToString(j); }

// ---------------------------------------------------------------- logging

// Times in log file names and records are UTC.
static std::string Stamp(long long ms, const char* fmt) {
  time_t secs = (time_t)(ms / 1000);
  tm c;
  gmtime_r(&secs, &c);
  char b[64];
  strftime(b, sizeof b, fmt, &c);
  return b;
}
static std::recursive_mutex& LogLock() { static auto* m = new std::recursive_mutex(); return *m; }

LoggerFactoryT::LoggerFactoryT() : p(std::make_shared<LogFactoryImpl>()) {}
void LoggerFactoryT::LogFilePrefix(const std::string& prefix) { p->prefix = prefix; }
void LoggerFactoryT::LogFilePath(const std::string& path) { p->path = NativePath(path); }
void LoggerFactoryT::MaxDaysToKeepLogs(unsigned int days) { p->days = days; }
void LoggerFactoryT::MaxLogFileSize(unsigned int size) { p->max_size = size; }
void LoggerFactoryT::AppName(const std::string& app_name) { p->app = app_name; }
void LoggerFactoryT::AppVersion(const std::string& app_version) { p->version = app_version; }
// Makes the log folder and removes this prefix's log files older than the days to keep (0: keeps all).
void LoggerFactoryT::Initialize() {
  Lock g(LogLock());
  fs::create_directories(p->path);
  if (p->days > 0) {
    auto limit = fs::file_time_type::clock::now() - std::chrono::hours(24) * p->days;
    for (auto& e : fs::directory_iterator(p->path)) {
      std::string name = e.path().filename().string();
      if (e.is_regular_file() && name.rfind(p->prefix + "_", 0) == 0 && e.path().extension() == ".log" && e.last_write_time() < limit)
        fs::remove(e.path());
    }
  }
  p->initialized = true;
}
void LoggerFactoryT::Terminate() { p->initialized = false; }

std::string LoggerImpl::File() {
  if (!factory) return "";
  std::string today = Stamp(WallNow(), "%Y%m%d");
  if (today != day) { day = today; roll = 0; }
  for (;;) {
    fs::path f = fs::path(factory->path) / (factory->prefix + "_" + day + (roll ? "_" + std::to_string(roll) : "") + ".log");
    std::error_code ec;
    auto size = fs::file_size(f, ec);
    if (ec || size < factory->max_size) return f.string();
    ++roll;
  }
}

static const char* TypeName(LogRecordType t) {
  static const char* names[] = {"ANY", "DEBUG", "INFO", "WARN", "ERROR", "CRITICAL", "NOTYPE"};
  return t >= LR_Any && t <= LR_NoType ? names[t] : "?";
}

// Appends `yyyy-MM-dd HH:mm:ss.fff <TYPE> text` (engine clock) to the logger's file, then tells its subscribers.
void LoggerImpl::Write(LogRecordType type, const std::string& text) {
  long long now = EngineNow();
  std::vector<LogSubscriptionT*> to;
  {
    Lock g(LogLock());
    std::string f = File();
    if (!f.empty()) {
      fs::create_directories(factory->path);
      char ms[8];
      snprintf(ms, sizeof ms, ".%03d", (int)(((now % 1000) + 1000) % 1000));
      std::ofstream(f, std::ios::app) << Stamp(now, "%Y-%m-%d %H:%M:%S") << ms << " " << TypeName(type) << " " << text << "\n";
    }
    to = subs;
  }
  for (auto* s : to) {
    bool still;
    { Lock g(LogLock()); still = std::find(subs.begin(), subs.end(), s) != subs.end(); }
    if (still) s->OnRecord(now, type, text);
  }
}

// A logger made on its own (not a context's) has no file: its records only reach its subscribers.
LoggerT::LoggerT() : p(std::make_shared<LoggerImpl>()) {}
LoggerT::~LoggerT() {}
bool LoggerT::IsEnabledFor(LogRecordType type) { return type >= LR_Debug; }
void LoggerT::Format(LogRecordType type, const std::string& text) { if (IsEnabledFor(type)) p->Write(type, text); }
std::string LoggerT::get__FullLogFileName() { Lock g(LogLock()); return p->File(); }

LogSubscriptionT::LogSubscriptionT(LoggerT* l) : logger(Req(l, "logger").p) { Lock g(LogLock()); logger->subs.push_back(this); }
LogSubscriptionT::~LogSubscriptionT() {
  Lock g(LogLock());
  logger->subs.erase(std::remove(logger->subs.begin(), logger->subs.end(), this), logger->subs.end());
}
void LogSubscriptionT::OnRecord(long long, LogRecordType, const std::string&) {}

static void Log(const std::shared_ptr<LoggerImpl>& l, LogRecordType type, const std::string& text) { if (l) l->Write(type, text); }

// ---------------------------------------------------------------- QFormula definitions

QFormulaDefinitionT::QFormulaDefinitionT(const std::string& n, const std::string& e, int num, const std::string& pat)
    : name(n), expression(e), pattern(pat), number(num) {}
std::string QFormulaDefinitionT::get__Name() { return name; }
std::string QFormulaDefinitionT::get__Expression() { return expression; }
int QFormulaDefinitionT::get__Number() { return number; }
std::string QFormulaDefinitionT::get__ExecutionPattern() { return pattern; }

// ---------------------------------------------------------------- market data source and order router state

// Initialize and Terminate of the market data source and the order router: the state, a log line, IsConnected.
template <class State> static void Switch(State& s, bool on, const std::string& message) {
  s.initialized = on;
  Log(s.log, LR_Info, message);
  s.connected.p->Push(EngineNow(), on ? 1 : 0);
  Pulse();
}

MarketDataSourceT::MarketDataSourceT() : p(std::make_shared<FeedState>()) {}
MarketDataSourceT::~MarketDataSourceT() {}
void MarketDataSourceT::WaitTimeoutMls(int timeout) { p->timeout = timeout; }
int MarketDataSourceT::WaitTimeoutMls() { return p->timeout; }
bool MarketDataSourceT::IsInitialized() { return p->initialized; }
void MarketDataSourceT::Initialize(LoggerT* logger) {
  Lock g(EngineLock());
  p->log = logger ? logger->p : nullptr;
  Switch(*p, true, "Market data source initialized (trades from \"" + Env("RTSDF_TICKS_FILE") + "\").");
}
void MarketDataSourceT::Terminate() {
  Lock g(EngineLock());
  if (!p->initialized) return;
  StopFeed();
  Switch(*p, false, "Market data source terminated.");
}
StudyT MarketDataSourceT::IsConnected() { return p->connected; }
StudyT MarketDataSourceT::LineTime() { return p->line_time; }
StudyT MarketDataSourceT::LineTimeLag() { return p->line_lag; }
StringMap MarketDataSourceT::EnvironmentInfo() { return Environment(p->api, p->initialized, p->timeout); }

OrderRouterT::OrderRouterT() : p(std::make_shared<RouterState>()) {}
OrderRouterT::~OrderRouterT() {}
void OrderRouterT::WaitTimeoutMls(int timeout) { p->timeout = timeout; }
int OrderRouterT::WaitTimeoutMls() { return p->timeout; }
void OrderRouterT::MaxTransactionsPerSecond(int n) { p->tps = n; }
int OrderRouterT::MaxTransactionsPerSecond() { return p->tps; }
bool OrderRouterT::IsInitialized() { return p->initialized; }
void OrderRouterT::Initialize(LoggerT* logger) {
  Lock g(EngineLock());
  p->log = logger ? logger->p : nullptr;
  Switch(*p, true, "Order router initialized (orders filled against the trades played).");
}
void OrderRouterT::Terminate() {
  Lock g(EngineLock());
  if (!p->initialized) return;
  Switch(*p, false, "Order router terminated.");
}
StudyT OrderRouterT::IsConnected() { return p->connected; }
StringMap OrderRouterT::EnvironmentInfo() {
  auto r = Environment(p->api, p->initialized, p->timeout);
  r["MaxTransactionsPerSecond"] = std::to_string(p->tps);
  return r;
}

// ---------------------------------------------------------------- context

static std::set<TradingSystemContextT*>& Contexts() { static auto* s = new std::set<TradingSystemContextT*>(); return *s; }

TradingSystemContextT::TradingSystemContextT(std::shared_ptr<ContextImpl> impl)
    : Logger(&impl->logger), MarketDataSource(&impl->feed), OrderRouter(&impl->router), p(impl) {
  Lock g(EngineLock());
  Contexts().insert(this);
}

static std::shared_ptr<ContextImpl> NewContext(LoggerFactoryT* factory, ApiType md, ApiType orders) {
  auto c = std::make_shared<ContextImpl>();
  c->factory = factory ? factory->p : std::make_shared<LogFactoryImpl>();
  c->md_type = md; c->or_type = orders;
  c->logger.p->factory = c->factory;
  c->feed.p->api = md;
  c->router.p->api = orders;
  return c;
}
TradingSystemContextT::TradingSystemContextT(LoggerFactoryT* factory, ApiType md, ApiType orders)
    : TradingSystemContextT(NewContext(factory, md, orders)) {}

// A context made earlier in this process, given by its address: the new one shares it.
static std::shared_ptr<ContextImpl> Existing(long long address) {
  Lock g(EngineLock());
  auto it = Contexts().find(reinterpret_cast<TradingSystemContextT*>(address));
  if (it == Contexts().end()) throw std::invalid_argument("no trading-system context at " + std::to_string(address));
  return (*it)->p;
}
TradingSystemContextT::TradingSystemContextT(long long real_context) : TradingSystemContextT(Existing(real_context)) {}
TradingSystemContextT::~TradingSystemContextT() { Lock g(EngineLock()); Contexts().erase(this); }

void TradingSystemContextT::Initialize() {
  auto& f = *p->factory;
  Log(p->logger.p, LR_Info, f.app + " " + f.version + " with rtsdf stand-in " + RtsdfVersion());
  p->feed.Initialize(&p->logger);
  p->router.Initialize(&p->logger);
}
void TradingSystemContextT::Terminate() {
  p->feed.Terminate();
  p->router.Terminate();
}
LoggerT& TradingSystemContextT::get__Logger() { return p->logger; }
MarketDataSourceT& TradingSystemContextT::get__MarketDataSource() { return p->feed; }
OrderRouterT& TradingSystemContextT::get__OrderRouter() { return p->router; }
