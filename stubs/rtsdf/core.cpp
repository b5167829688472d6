// Stand-in for the native engine's core (see rtsdf.h): studies, Pulse, instruments, bars, sessions,
// continuation, and the market data of the trading platform behind the engine (trades replayed from a file).
#include "engine.h"
#include <atomic>
#include <chrono>
#include <thread>
#include <algorithm>
#include <climits>
#include <cstdlib>
#include <ctime>
#include <fstream>
#include <sstream>

typedef std::lock_guard<std::recursive_mutex> Lock;
// Process-wide tables are never destroyed: C# finalizers may still run at process exit.
template <class T> static T& Global() { static T* t = new T(); return *t; }

double Rtsdf2OleTime(long long time) { return time / 86400000.0 + 25569.0; }

// ---------------------------------------------------------------- studies

std::shared_ptr<StudyImpl> NewStudy(const std::string& name) {
  auto s = std::make_shared<StudyImpl>();
  s->name = name;
  return s;
}

std::shared_ptr<StudyImpl> Derived(const std::string& name, std::vector<std::shared_ptr<StudyImpl>> in,
                                   std::function<double(StudyImpl&, size_t)> calc, int lookback) {
  auto s = NewStudy(name);
  s->in = std::move(in);
  s->calc = std::move(calc);
  int back = 0;
  for (size_t k = 0; k < s->in.size(); ++k) {
    back = std::max(back, s->in[k]->lookback);
    if (s->drv < 0 && !s->in[k]->constant) s->drv = (int)k;
  }
  s->lookback = lookback + back;
  if (s->drv < 0) {  // constant inputs only
    s->defval = s->NoPointValue();
    s->constant = true;
    s->calc = nullptr;
  }
  return s;
}

void StudyImpl::Sync() {
  if (!calc) return;
  for (auto& s : in) s->Sync();
  StudyImpl& d = *in[drv];
  size_t n = d.t.size();
  if (n == 0) { t.clear(); v.clear(); computed = 0; defval = NoPointValue(); return; }
  size_t from = computed > (size_t)lead + 1 ? computed - 1 - lead : 0;
  t.resize(n); v.resize(n);
  for (size_t i = from; i < n; ++i) t[i] = d.t[i];
  for (size_t i = from; i < n; ++i) v[i] = calc(*this, i);
  computed = n;
}

// With no point of its own (no input point yet), a derived study has the value of its calculation on its inputs'
// values: a comparison with a position of 0 (no fill yet) is 0.
double StudyImpl::NoPointValue() {
  t = {0}; v = {0};
  double x = calc(*this, 0);
  t.clear(); v.clear();
  return x;
}

double StudyImpl::Input(size_t k, size_t i, int back) {
  StudyImpl& s = *in[k];
  // the driver, or an input on the same clock (same points, same times: a bar's studies, studies of one driver):
  // read by index, so that points with equal times stay apart
  if ((int)k == drv || (!s.constant && s.t.size() == t.size() && s.t[i] == t[i])) {
    long long j = s.Pos((long long)i, back);
    return j >= 0 && j < (long long)s.v.size() ? s.v[j] : s.defval;
  }
  return s.AsOf(i + 1 < t.size() ? t[i + 1] - 1 : LLONG_MAX, back);
}

double StudyImpl::AsOf(long long time, int back) {
  if (constant) return defval;
  long long j = Pos((std::upper_bound(t.begin(), t.end(), time) - t.begin()) - 1, back);
  return j >= 0 && j < (long long)v.size() ? v[j] : defval;
}

double StudyImpl::AtLag(int lag) {
  Sync();
  long long j = Pos((long long)v.size() - 1, lag);
  return j >= 0 && j < (long long)v.size() ? v[j] : defval;
}

// Offset(n), as the add-in describes offsets: 1 = the first point, 2 = the second, ... 0 = the last, -1 = the one
// before; without an offset, the point `back` points before `last`.
long long StudyImpl::Pos(long long last, int back) const { return offset > 0 ? offset - 1 : last - back + offset; }

long long StudyImpl::TimeAtLag(int lag) {
  Sync();
  long long j = (long long)t.size() - 1 - lag;
  return j >= 0 && j < (long long)t.size() ? t[j] : 0;
}

void StudyImpl::Push(long long time, double value) { t.push_back(time); v.push_back(value); computed = v.size(); }
void StudyImpl::Revise(double value) { if (v.empty()) Push(EngineNow(), value); else v.back() = value; }

static std::string Num(double x) { std::ostringstream o; o << x; return o.str(); }
static StudyImpl& S(StudyT* s) { return *Req(s, "study").p; }

StudyT::StudyT() : p(NewStudy("Study")) { p->manual = true; }
StudyT::StudyT(StudyT* other) : p(Req(other, "study").p) {}
bool StudyT::IsManualStudy() { return p->manual; }
StudyT& StudyT::Name(const std::string& name) { p->name = name; return *this; }
std::string StudyT::Name() { return p->name; }
double StudyT::Value() { Lock g(EngineLock()); return p->AtLag(0); }
StudyT& StudyT::Value(double value) {
  Lock g(EngineLock());
  if (!p->manual) throw std::logic_error("study '" + p->name + "' is not a manual study: its value can't be set");
  p->Push(EngineNow(), value);
  Pulse();
  return *this;
}
double StudyT::ValueByLag(int lag) { Lock g(EngineLock()); return p->AtLag(lag); }
// The value at offset (1 = first ... 0 = last, -1 = the one before), as if the study had Offset(offset) instead of its own.
double StudyT::ValueByOffset(int offset) { Lock g(EngineLock()); int o = p->offset; p->offset = offset; double x = p->AtLag(0); p->offset = o; return x; }
StudyT& StudyT::DefaultValue(double value) { p->defval = value; return *this; }
long long StudyT::Time() { Lock g(EngineLock()); return p->TimeAtLag(0); }
long long StudyT::TimeByLag(int lag) { Lock g(EngineLock()); return p->TimeAtLag(lag); }
TradingSystemT StudyT::TSys() {
  auto t = p->tsys.lock();
  if (!t) throw std::logic_error("study '" + p->name + "' is not linked to a trading system");
  return TradingSystemT(t);
}
StudyT& StudyT::TSys(TradingSystemT* tsys) { p->tsys = tsys ? tsys->p : nullptr; return *this; }
int StudyT::Lookback() { return p->lookback; }
StudyT& StudyT::Offset(int offset) { p->offset = offset; p->offset_set = true; return *this; }

typedef std::shared_ptr<StudyImpl> SP;
static StudyT Unary(const SP& a, const std::string& name, std::function<double(StudyImpl&, size_t)> f, int lookback = 0) {
  return StudyT(Derived(name + "(" + a->name + ")", {a}, std::move(f), lookback));
}
static StudyT Binary(const SP& a, StudyT* b, const std::string& op, double (*f)(double, double)) {
  SP bp = Req(b, "study").p;
  return StudyT(Derived("(" + a->name + op + bp->name + ")", {a, bp}, [f](StudyImpl& s, size_t i) { return f(s.Input(0, i), s.Input(1, i)); }));
}
static double B(bool x) { return x ? 1 : 0; }

StudyT StudyT::OpPlus(StudyT* o) { return Binary(p, o, "+", [](double a, double b) { return a + b; }); }
StudyT StudyT::OpMinus(StudyT* o) { return Binary(p, o, "-", [](double a, double b) { return a - b; }); }
StudyT StudyT::OpMul(StudyT* o) { return Binary(p, o, "*", [](double a, double b) { return a * b; }); }
StudyT StudyT::OpDiv(StudyT* o) { return Binary(p, o, "/", [](double a, double b) { return a / b; }); }
StudyT StudyT::OpEq(StudyT* o) { return Binary(p, o, "==", [](double a, double b) { return B(a == b); }); }
StudyT StudyT::OpNe(StudyT* o) { return Binary(p, o, "!=", [](double a, double b) { return B(a != b); }); }
StudyT StudyT::OpLt(StudyT* o) { return Binary(p, o, "<", [](double a, double b) { return B(a < b); }); }
StudyT StudyT::OpLe(StudyT* o) { return Binary(p, o, "<=", [](double a, double b) { return B(a <= b); }); }
StudyT StudyT::OpGt(StudyT* o) { return Binary(p, o, ">", [](double a, double b) { return B(a > b); }); }
StudyT StudyT::OpGe(StudyT* o) { return Binary(p, o, ">=", [](double a, double b) { return B(a >= b); }); }
StudyT StudyT::OpAnd(StudyT* o) { return Binary(p, o, "&&", [](double a, double b) { return B(a != 0 && b != 0); }); }
StudyT StudyT::OpOr(StudyT* o) { return Binary(p, o, "||", [](double a, double b) { return B(a != 0 || b != 0); }); }
StudyT StudyT::IsTrue() { return Unary(p, "IsTrue", [](StudyImpl& s, size_t i) { return B(s.Input(0, i) != 0); }); }
StudyT StudyT::IsFalse() { return Unary(p, "IsFalse", [](StudyImpl& s, size_t i) { return B(s.Input(0, i) == 0); }); }
StudyT Not(StudyT* study) { return Unary(Req(study, "study").p, "Not", [](StudyImpl& s, size_t i) { return B(s.Input(0, i) == 0); }); }

static bool Up(StudyImpl& s, size_t i) { return i > 0 && s.Input(0, i) > s.Input(0, i - 1); }
static bool Down(StudyImpl& s, size_t i) { return i > 0 && s.Input(0, i) < s.Input(0, i - 1); }
StudyT StudyT::GoingUp() { return Unary(p, "GoingUp", [](StudyImpl& s, size_t i) { return B(Up(s, i)); }, 1); }
StudyT StudyT::GoingDown() { return Unary(p, "GoingDown", [](StudyImpl& s, size_t i) { return B(Down(s, i)); }, 1); }
StudyT StudyT::TurnsUp() { return Unary(p, "TurnsUp", [](StudyImpl& s, size_t i) { return B(Up(s, i) && !(i > 0 && Up(s, i - 1))); }, 2); }
StudyT StudyT::TurnsDown() { return Unary(p, "TurnsDown", [](StudyImpl& s, size_t i) { return B(Down(s, i) && !(i > 0 && Down(s, i - 1))); }, 2); }
StudyT StudyT::XAbove(StudyT* o) {
  SP b = Req(o, "study").p;
  return StudyT(Derived("XAbove(" + p->name + "," + b->name + ")", {p, b}, [](StudyImpl& s, size_t i) {
    return B(i > 0 && s.Input(0, i) > s.Input(1, i) && s.Input(0, i - 1) <= s.Input(1, i - 1)); }, 1));
}
StudyT StudyT::XBelow(StudyT* o) {
  SP b = Req(o, "study").p;
  return StudyT(Derived("XBelow(" + p->name + "," + b->name + ")", {p, b}, [](StudyImpl& s, size_t i) {
    return B(i > 0 && s.Input(0, i) < s.Input(1, i) && s.Input(0, i - 1) >= s.Input(1, i - 1)); }, 1));
}
StudyT StudyT::Lag(int lag) { return Unary(p, "Lag" + std::to_string(lag), [lag](StudyImpl& s, size_t i) { return s.Input(0, i, lag); }, lag); }
StudyT StudyT::OpIdx(int offset) { return Lag(offset); }

StudyT Constant(double value) {
  auto s = NewStudy(Num(value));
  s->constant = true;
  s->defval = value;
  return StudyT(s);
}
StudyT ManualStudy(double value) {
  Lock g(EngineLock());
  StudyT s;
  s.p->name = "Manual";
  s.p->defval = value;
  s.p->Push(EngineNow(), value);
  return s;
}
StudyT ManualStudy() { StudyT s; s.p->name = "Manual"; return s; }
StudyT ManualStudyGroup(StudyT* study) { Req(study, "study"); return ManualStudy(); }

// Moving averages over the input's points (before `period` points exist, over those that exist).
StudyT MA(StudyT* argument, int n, MAType type) {
  SP a = Req(argument, "argument").p;
  if (n < 1) throw std::invalid_argument("MA period must be at least 1");
  auto simple = [n](StudyImpl& s, size_t i) {
    size_t m = std::min<size_t>(n, i + 1); double sum = 0;
    for (size_t j = i + 1 - m; j <= i; ++j) sum += s.Input(0, j);
    return sum / m;
  };
  std::function<double(StudyImpl&, size_t)> f;
  switch (type) {
    case MA_Simple: f = simple; break;
    case MA_Exponential:
      f = [n](StudyImpl& s, size_t i) { double x = s.Input(0, i); return i == 0 ? x : s.v[i - 1] + 2.0 / (n + 1) * (x - s.v[i - 1]); };
      break;
    case MA_Weighted:
      f = [n](StudyImpl& s, size_t i) {
        size_t m = std::min<size_t>(n, i + 1); double sum = 0;
        for (size_t w = 1; w <= m; ++w) sum += w * s.Input(0, i + 1 - m + w - 1);
        return sum / (m * (m + 1) / 2.0);
      };
      break;
    case MA_Smooth:
      f = [n, simple](StudyImpl& s, size_t i) { return i < (size_t)n ? simple(s, i) : (s.v[i - 1] * (n - 1) + s.Input(0, i)) / n; };
      break;
    case MA_Centered:
      f = [n](StudyImpl& s, size_t i) {
        long long later = n / 2, lo = std::max(0LL, (long long)i - (n - 1 - later));
        long long hi = std::min((long long)s.t.size() - 1, (long long)i + later);
        double sum = 0;
        for (long long j = lo; j <= hi; ++j) sum += s.Input(0, j);
        return sum / (hi - lo + 1);
      };
      break;
    default: throw std::invalid_argument("unknown MA type " + std::to_string((int)type));
  }
  auto s = Derived("MA(" + a->name + "," + std::to_string(n) + ")", {a}, f, n - 1);
  if (type == MA_Centered) s->lead = n / 2;
  return StudyT(s);
}

static StudyT Level(StudyT* argument, int period, bool hi) {
  SP a = Req(argument, "argument").p;
  if (period < 1) throw std::invalid_argument("period must be at least 1");
  return StudyT(Derived(std::string(hi ? "HiLevel(" : "LoLevel(") + a->name + "," + std::to_string(period) + ")", {a},
                        [period, hi](StudyImpl& s, size_t i) {
    size_t m = std::min<size_t>(period, i + 1); double r = s.Input(0, i);
    for (size_t j = i + 1 - m; j < i; ++j) r = hi ? std::max(r, s.Input(0, j)) : std::min(r, s.Input(0, j));
    return r;
  }, period - 1));
}
StudyT HiLevel(StudyT* argument, int period, bool) { return Level(argument, period, true); }
StudyT LoLevel(StudyT* argument, int period, bool) { return Level(argument, period, false); }

StudyT ATR(BarT* bar, int period, MAType type) {
  BarImpl& b = Req(Req(bar, "bar").p.get(), "bar");
  StudyT tr(Derived("TR", {b.high, b.low, b.close}, [](StudyImpl& s, size_t i) {
    double h = s.Input(0, i), l = s.Input(1, i);
    if (i == 0) return h - l;
    double c = s.Input(2, i, 1);
    return std::max(h, c) - std::min(l, c);
  }, 1));
  StudyT r = MA(&tr, period, type);
  r.p->name = "ATR(" + std::to_string(period) + ")";
  return r;
}

// ---------------------------------------------------------------- subscriptions and Pulse

static std::set<StudySubscriptionT*>& Subs() { return Global<std::set<StudySubscriptionT*>>(); }

StudySubscriptionT::StudySubscriptionT(StudyT* study) : SStudy(Req(study, "study")) {
  Lock g(EngineLock());
  StudyImpl& s = *SStudy.p;
  if (s.subs.empty()) { s.Sync(); s.seen = s.v; s.shown = s.AtLag(0); }
  s.subs.insert(this);
  Subs().insert(this);
}
StudySubscriptionT::~StudySubscriptionT() {
  Lock g(EngineLock());
  SStudy.p->subs.erase(this);
  Subs().erase(this);
}
StudyT& StudySubscriptionT::Study() { return const_cast<StudyT&>(SStudy); }
void StudySubscriptionT::OnNewValue() {}
void StudySubscriptionT::OnChangeValue(int) {}


// Tells the study's subscribers what changed since they were last told: a new last point, or fewer points (a list
// study's list got shorter, e.g. working orders) (OnNewValue), changed values of the last 256 points seen (OnChangeValue(lag)).
// A study with an Offset shows one point: only a change of the value it shows is its change (OnChangeValue(0)).
static void Notify(const SP& s) {
  s->Sync();
  size_t n = s->v.size(), old = s->seen.size(), from = std::min(n, old > 256 ? old - 256 : 0);
  std::vector<int> changed;
  double shown = s->AtLag(0);
  if (s->offset_set) { if (!Same(shown, s->shown)) changed.push_back(0); }
  else for (size_t i = from; i < std::min(n, old); ++i)
    if (!Same(s->v[i], s->seen[i])) changed.push_back((int)(n - 1 - i));
  s->shown = shown;
  bool fresh = n != old;
  s->seen.resize(n);
  std::copy(s->v.begin() + from, s->v.end(), s->seen.begin() + from);
  std::vector<StudySubscriptionT*> subs(s->subs.begin(), s->subs.end());
  for (auto* sub : subs) {
    for (int lag : changed) if (s->subs.count(sub)) sub->OnChangeValue(lag);
    if (fresh && s->subs.count(sub)) sub->OnNewValue();
  }
}

void Pulse() {
  Lock g(EngineLock());
  static bool busy = false, again = false;
  if (busy) { again = true; return; }  // a callback changed something: the running Pulse goes round again
  busy = true;
  try {
    for (int round = 0; round < 100; ++round) {  // callbacks may keep changing values: stop after 100 rounds
      again = false;
      std::vector<SP> studies;
      std::set<StudyImpl*> seen;
      for (auto* sub : Subs())
        if (seen.insert(sub->SStudy.p.get()).second) studies.push_back(sub->SStudy.p);
      for (auto& s : studies) Notify(s);
      SystemsOnPulse();
      if (!again) break;
    }
  } catch (...) { busy = false; throw; }
  busy = false;
}

// ---------------------------------------------------------------- instruments

static std::map<std::string, std::shared_ptr<InstrumentImpl>>& Instruments() {
  return Global<std::map<std::string, std::shared_ptr<InstrumentImpl>>>();
}

// QFormula definitions: the file named by RTSDF_QFORMULAS_FILE holds one definition a line,
//   number;name;expression;execution_pattern
// e.g. `1;EPNQ;EP-NQ;` (the pattern may be empty, and is the rest of the line, so it may hold ';').
// Empty lines and lines starting with '#' are skipped. With no such setting there are none.
std::vector<QFormulaDefinitionT> ReadQFormulas() {
  std::vector<QFormulaDefinitionT> r;
  const char* f = getenv("RTSDF_QFORMULAS_FILE");
  if (!f || !*f) return r;
  std::ifstream in(NativePath(f));
  if (!in) throw std::runtime_error(std::string("cannot read the QFormula definitions file ") + f);
  std::string line;
  while (std::getline(in, line)) {
    if (!line.empty() && line.back() == '\r') line.pop_back();
    if (line.empty() || line[0] == '#') continue;
    std::string part[4];
    size_t pos = 0;
    for (int k = 0; k < 3; ++k) {
      size_t e = line.find(';', pos);
      if (e == std::string::npos) throw std::runtime_error("bad QFormula definition line (number;name;expression;pattern): " + line);
      part[k] = line.substr(pos, e - pos);
      pos = e + 1;
    }
    part[3] = line.substr(pos);
    r.emplace_back(part[1], part[2], std::atoi(part[0].c_str()), part[3]);
  }
  return r;
}

static bool IsNumber(const std::string& s) { char* e; std::strtod(s.c_str(), &e); return !s.empty() && *e == 0; }
static bool StartsWith(const std::string& s, const std::string& p) { return s.compare(0, p.size(), p) == 0; }
static bool IsFormula(const std::string& s) {
  return StartsWith(s, "AGGR(") || StartsWith(s, "SPREAD(") || s.find_first_of("&+-*/") != std::string::npos;
}

// A spread or aggregation formula: "EP-NQ", "42*HOE-CLE", "A&B", "SPREAD(EP-NQ,...)", "AGGR(A&B,...)":
// the legs are the formula's symbols.
static void ParseFormula(const std::string& text, InstrumentImpl& p) {
  std::string f = text;
  bool aggr = StartsWith(f, "AGGR(");
  if (aggr || StartsWith(f, "SPREAD(")) {
    size_t b = f.find('(') + 1, e = f.find_first_of(",)", b);
    f = f.substr(b, e == std::string::npos ? std::string::npos : e - b);
  }
  p.spread = true;
  p.aggr = aggr || f.find('&') != std::string::npos;
  p.native.clear();
  p.legs.clear();
  std::string tok;
  for (size_t i = 0; i <= f.size(); ++i) {
    if (i == f.size() || std::string("&+-*/() ").find(f[i]) != std::string::npos) {
      if (!tok.empty() && !IsNumber(tok)) p.legs.push_back(tok);
      tok.clear();
    } else tok += f[i];
  }
}

std::shared_ptr<InstrumentImpl> FindInstrument(const std::string& symbol, bool create) {
  Lock g(EngineLock());
  auto& m = Instruments();
  auto it = m.find(symbol);
  if (it != m.end()) return it->second;
  if (!create) return nullptr;
  if (symbol.empty()) throw std::invalid_argument("empty instrument symbol");
  auto p = std::make_shared<InstrumentImpl>();
  p->symbol = p->full = p->shortsym = p->native = symbol;
  bool q = StartsWith(symbol, "Q.");
  bool qnum = symbol.size() > 1 && symbol[0] == 'Q' && IsNumber(symbol.substr(1)) && isdigit((unsigned char)symbol[1]);
  if (q || qnum) {  // Q.<name>, Q.Q<number> or Q<number>
    std::string key = q ? symbol.substr(2) : symbol;
    const QFormulaDefinitionT* def = nullptr;
    auto defs = ReadQFormulas();
    for (auto& d : defs) if (d.name == key) def = &d;
    if (!def && key.size() > 1 && key[0] == 'Q' && IsNumber(key.substr(1)))
      for (auto& d : defs) if (d.number == std::atoi(key.c_str() + 1)) def = &d;
    if (!def) throw std::invalid_argument("unknown QFormula " + symbol);
    p->full = def->expression;
    p->pattern = def->pattern;
    ParseFormula(def->expression, *p);
    p->spread = true;
  } else if (IsFormula(symbol)) {
    ParseFormula(symbol, *p);
  }
  m[symbol] = p;
  return p;
}

InstrumentT::InstrumentT() : p(std::make_shared<InstrumentImpl>()) {}
InstrumentT::InstrumentT(const std::string& symbol) : p(FindInstrument(symbol, true)) {}
std::string InstrumentT::get__Symbol() { return p->symbol; }
std::string InstrumentT::get__FullSymbol() { return p->full; }
std::string InstrumentT::get__ShortSymbol() { return p->shortsym; }
double InstrumentT::get__TickSize() { return p->tick_size; }
double InstrumentT::get__TickValue() { return p->tick_value; }
std::string InstrumentT::get__Currency() { return p->currency; }
double InstrumentT::Price2Money(double price) { return price / p->tick_size * p->tick_value; }
double InstrumentT::Money2Price(double money) { return money / p->tick_value * p->tick_size; }
int InstrumentT::Price2Ticks(double price) { return (int)std::lround(price / p->tick_size); }
double InstrumentT::Ticks2Price(int ticks) { return ticks * p->tick_size; }
double InstrumentT::Ticks2Money(int ticks) { return ticks * p->tick_value; }
int InstrumentT::Money2Ticks(double money) { return (int)std::lround(money / p->tick_value); }
bool InstrumentT::IsSpread() { return p->spread; }
bool InstrumentT::IsAggr() { return p->aggr; }
std::string InstrumentT::get__NativeSymbol() { return p->native; }
std::string InstrumentT::get__ExecutionPattern() { return p->pattern; }
void InstrumentT::set__ExecutionPattern(const std::string& exec_pattern) { p->pattern = exec_pattern; }

InstrumentT MarketDataSourceT::AddInstrument(const std::string& symbol) {
  InstrumentT i(symbol);
  Lock g(EngineLock());
  if (std::find(p->instruments.begin(), p->instruments.end(), i.p) == p->instruments.end()) p->instruments.push_back(i.p);
  return i;
}

// Defines (or redefines) an instrument, known by its short symbol (else its full symbol) and its full symbol;
// a tick size or value of 0 (not given) keeps the instrument's.
InstrumentT MarketDataSourceT::DefineInstrument(const std::string& full, const std::string& shortsym, const std::string& currency,
                                                double tick_size, double tick_value) {
  Lock g(EngineLock());
  std::string symbol = shortsym.empty() ? full : shortsym;
  if (symbol.empty()) throw std::invalid_argument("DefineInstrument: no symbol");
  if (tick_size < 0 || tick_value < 0) throw std::invalid_argument("DefineInstrument: tick size and tick value must not be negative");
  auto p = FindInstrument(symbol, false);
  if (!p) p = FindInstrument(full, false);
  if (!p) p = std::make_shared<InstrumentImpl>();
  p->symbol = symbol; p->full = full.empty() ? symbol : full; p->shortsym = symbol; p->native = p->full;
  if (!currency.empty()) p->currency = currency;
  if (tick_size > 0) p->tick_size = tick_size;
  if (tick_value > 0) p->tick_value = tick_value;
  Instruments()[symbol] = p;
  Instruments()[p->full] = p;
  InstrumentT r;
  r.p = p;
  return r;
}

// The QFormula definitions: the names that QFormula resolves (spreads made from formulas are not among them).
QFormulaDefinitionVector MarketDataSourceT::GetSpreadAndQFormulaInstrumentList(bool) {
  Lock g(EngineLock());
  return ReadQFormulas();
}

void MarketDataSourceT::Subscribe(InstrumentT* instrument) {
  Lock g(EngineLock());
  auto i = Req(instrument, "instrument").p;
  if (std::find(p->instruments.begin(), p->instruments.end(), i) == p->instruments.end()) p->instruments.push_back(i);
}
void MarketDataSourceT::Subscribe(BarT* bar) {
  Lock g(EngineLock());
  auto b = Req(bar, "bar").p;
  if (b && std::find(p->bars.begin(), p->bars.end(), b) == p->bars.end()) p->bars.push_back(b);
}

// ---------------------------------------------------------------- continuation, sessions

ContinuationT::ContinuationT(ContinuationType t, bool m, int days, bool eq) : type(t), by_month(m), rollover_days(days), equalize(eq) {}
ContinuationT Continuation(ContinuationType t, bool m, int days, bool eq) { return ContinuationT(t, m, days, eq); }

// Sessions: the stand-in has one trading session a day, 00:00 to 24:00 UTC, whatever the session's
// name ("all" or another): every session takes every trade.
static long long DayStart(long long t) { long long d = 86400000; return t - ((t % d) + d) % d; }
static std::vector<std::weak_ptr<StudyImpl>>& SessionStudies() { return Global<std::vector<std::weak_ptr<StudyImpl>>>(); }
struct Tick { long long time; std::string symbol; double price, volume; };
static std::vector<Tick>& Played() { return Global<std::vector<Tick>>(); }  // the trades played so far

SessionT::SessionT(const std::string& session_name) : name(session_name) {}
std::string SessionT::get__Name() { return name; }
StudyT SessionT::get__CurrentSessionStartTime() {
  Lock g(EngineLock());
  auto s = NewStudy("SessionStart(" + name + ")");
  if (Played().empty()) s->defval = (double)DayStart(EngineNow());
  else s->Push(Played().back().time, (double)DayStart(Played().back().time));
  SessionStudies().push_back(s);
  return StudyT(s);
}
SessionT Session(const std::string& session_name) { return SessionT(session_name); }
SessionT Session() { return SessionT("all"); }

// ---------------------------------------------------------------- bars

std::vector<std::weak_ptr<BarImpl>>& AllBars() { return Global<std::vector<std::weak_ptr<BarImpl>>>(); }

// Start of the time bar (UTC) that holds time t: duration in minutes, or a TimeBarDuration (<= 0).
static long long PeriodStart(long long t, int duration) {
  if (duration > 0) { long long d = duration * 60000LL; return t - ((t % d) + d) % d; }
  long long day = DayStart(t);
  if (duration == TB_Daily) return day;
  long long days = day / 86400000;
  if (duration == TB_Weekly) return (days - ((days + 3) % 7 + 7) % 7) * 86400000;  // weeks start on Monday
  time_t secs = (time_t)(day / 1000);
  tm c;
  gmtime_r(&secs, &c);
  int months = duration == TB_Monthly ? 1 : duration == TB_Quarterly ? 3 : duration == TB_SemiAnnual ? 6 : 12;
  c.tm_mon = c.tm_mon / months * months;
  c.tm_mday = 1; c.tm_hour = c.tm_min = c.tm_sec = 0;
  return (long long)timegm(&c) * 1000;
}

void BarImpl::OnTrade(long long time, double price, double vol) {
  bool fresh;
  long long start;
  if (cv) {
    fresh = close->v.empty() || bar_volume >= volume;
    if (fresh) bar_volume = 0;
    bar_volume += vtype == CV_TickOnly || vol <= 0 ? 1 : vol;
    start = time;
  } else {
    start = PeriodStart(time, minutes);
    fresh = close->v.empty() || start > bar_start;
  }
  if (fresh) {
    bar_start = start;
    id->Push(start, (double)id->v.size() + 1);
    ts->Push(start, (double)start);
    open->Push(start, price); high->Push(start, price); low->Push(start, price); close->Push(start, price);
  } else {
    high->Revise(std::max(high->v.back(), price));
    low->Revise(std::min(low->v.back(), price));
    close->Revise(price);
  }
}

static bool Matches(const InstrumentImpl& i, const std::string& symbol) { return i.symbol == symbol || i.full == symbol; }

// A new bar: made from the trades played so far (its history), then fed by each trade played.
// Bars live as long as the process, so that their studies keep being fed.
static std::shared_ptr<BarImpl> NewBar(InstrumentT* instrument, SessionT* session) {
  auto b = std::make_shared<BarImpl>();
  b->instrument = Req(instrument, "instrument").p;
  if (session && !session->name.empty()) b->session = session->name;
  std::string sym = "(" + b->instrument->symbol + ")";
  b->id = NewStudy("Id" + sym); b->ts = NewStudy("Timestamp" + sym);
  b->open = NewStudy("Open" + sym); b->high = NewStudy("High" + sym); b->low = NewStudy("Low" + sym); b->close = NewStudy("Close" + sym);
  AllBars().push_back(b);
  Global<std::vector<std::shared_ptr<BarImpl>>>().push_back(b);
  return b;
}
static void LoadHistory(BarImpl& b) {
  for (auto& t : Played()) if (Matches(*b.instrument, t.symbol)) b.OnTrade(t.time, t.price, t.volume);
}

BarT::BarT() {}
BarT::~BarT() {}
void BarT::Bind(std::shared_ptr<BarImpl> b) {
  p = b;
  Id = StudyT(b->id); Timestamp = StudyT(b->ts);
  Open = StudyT(b->open); High = StudyT(b->high); Low = StudyT(b->low); Close = StudyT(b->close);
}
StudyT& BarT::get__Id() { return Id; }
StudyT& BarT::get__Timestamp() { return Timestamp; }
StudyT& BarT::get__Open() { return Open; }
StudyT& BarT::get__Close() { return Close; }
StudyT& BarT::get__High() { return High; }
StudyT& BarT::get__Low() { return Low; }
void BarT::AddInputStudy(StudyT* study, const std::string& alias) { Req(p.get(), "bar").inputs.emplace_back(alias, Req(study, "study").p); }
void BarT::AddInputStudy(StudyT* study) { AddInputStudy(study, Req(study, "study").p->name); }

TimedBarT::TimedBarT(int duration, InstrumentT* instrument, ContinuationT*, SessionT* session) {
  Lock g(EngineLock());
  auto b = NewBar(instrument, session);
  b->minutes = duration;
  LoadHistory(*b);
  Bind(b);
}
TimedBarT::TimedBarT(TimeBarDuration duration, InstrumentT* instrument, ContinuationT* c, SessionT* session)
    : TimedBarT((int)duration, instrument, c, session) {}
int TimedBarT::get__Duration() { return p->minutes; }

CVBarT::CVBarT(unsigned int volume, CVBarVolumeType type, bool flat, bool aggressive, InstrumentT* instrument, ContinuationT*, SessionT* session) {
  Lock g(EngineLock());
  auto b = NewBar(instrument, session);
  b->cv = true; b->minutes = 0;
  b->volume = volume; b->vtype = type; b->flat = flat; b->aggressive = aggressive;
  LoadHistory(*b);
  Bind(b);
}
unsigned int CVBarT::get__Volume() { return p->volume; }
CVBarVolumeType CVBarT::get__VolumeType() { return p->vtype; }
bool CVBarT::get__IsFlatTicks() { return p->flat; }
bool CVBarT::get__IsAggressive() { return p->aggressive; }

TimedBarT TimedBar(int d, InstrumentT* i, ContinuationT* c, SessionT* s) { return TimedBarT(d, i, c, s); }
TimedBarT TimedBar(TimeBarDuration d, InstrumentT* i, ContinuationT* c, SessionT* s) { return TimedBarT(d, i, c, s); }
CVBarT CVBar(unsigned int v, CVBarVolumeType t, bool flat, bool aggr, InstrumentT* i, ContinuationT* c, SessionT* s) { return CVBarT(v, t, flat, aggr, i, c, s); }
CVBarT CVBar(unsigned int v, CVBarVolumeType t, bool flat, InstrumentT* i, ContinuationT* c, SessionT* s) { return CVBarT(v, t, flat, false, i, c, s); }
CVBarT CVBar(unsigned int v, CVBarVolumeType t, InstrumentT* i, ContinuationT* c, SessionT* s) { return CVBarT(v, t, false, false, i, c, s); }
CVBarT CVBar(unsigned int v, InstrumentT* i, ContinuationT* c, SessionT* s) { return CVBarT(v, CV_ExchangeOrTick, false, false, i, c, s); }

// ---------------------------------------------------------------- market data

std::shared_ptr<StudyImpl> LineTimeStudy() { static SP* s = new SP(NewStudy("LineTime")); return *s; }
// Recomputed when read: the last point gives the lag as of now (none before the first trade).
std::shared_ptr<StudyImpl> LineLagStudy() {
  static SP* s = new SP(Derived("LineTimeLag", {LineTimeStudy()}, [](StudyImpl& s, size_t i) {
    return std::isnan(s.Input(0, i)) ? NAN : (WallNow() - s.t[i]) / 1000.0; }));
  return *s;
}

// Time of a trade: milliseconds since 1970-01-01 UTC, or "yyyy-MM-dd HH:mm:ss[.fff]" (UTC; 'T' allowed
// between date and time). -1 when the text is neither.
static long long ParseTime(const std::string& s) {
  if (IsNumber(s) && s.find_first_not_of("0123456789") == std::string::npos) return std::stoll(s);
  tm c{};
  char sep;
  double sec = 0;
  if (sscanf(s.c_str(), "%d-%d-%d%c%d:%d:%lf", &c.tm_year, &c.tm_mon, &c.tm_mday, &sep, &c.tm_hour, &c.tm_min, &sec) != 7) return -1;
  c.tm_year -= 1900; c.tm_mon -= 1;
  return (long long)timegm(&c) * 1000 + std::llround(sec * 1000);
}

std::string Trim(const std::string& s) {
  size_t b = s.find_first_not_of(" \t\r\n\""), e = s.find_last_not_of(" \t\r\n\"");
  return b == std::string::npos ? "" : s.substr(b, e - b + 1);
}

// One trade of the market data, while EngineNow() gives its time: the bars of its instrument, LineTime/LineTimeLag
// and the session studies are updated, the router fills the working orders (RouterOnTrade), then Pulse.
static void PlayTrade(const Tick& t) {
  Played().push_back(t);
  PlayTime() = t.time;
  try {
    for (auto& w : AllBars())
      if (auto b = w.lock())
        if (Matches(*b->instrument, t.symbol)) b->OnTrade(t.time, t.price, t.volume);
    LineTimeStudy()->Push(t.time, Rtsdf2OleTime(t.time));
    for (auto& w : SessionStudies())
      if (auto s = w.lock())
        if (s->v.empty() || s->v.back() != DayStart(t.time)) s->Push(t.time, (double)DayStart(t.time));
    RouterOnTrade(t.symbol, t.time, t.price, t.volume);
    Pulse();
  } catch (...) { PlayTime() = -1; throw; }
  PlayTime() = -1;
}

static std::atomic<bool>& FeedStopped() { return Global<std::atomic<bool>>(); }
static std::thread& FeedThread() { return Global<std::thread>(); }
// Stops a paced feed and waits for its thread to end (a thread left running would keep the process from ending).
void StopFeed() {
  FeedStopped() = true;
  if (FeedThread().joinable()) FeedThread().join();
}

// Market data: the CSV file named by RTSDF_TICKS_FILE holds one trade a line, `time,symbol,price,volume`
// (a header line allowed; time as ParseTime reads it). Its trades are played in time order, each once per
// process and file (a later call plays only trades not played yet): all at once, or with RTSDF_TICKS_PACE_MS set, one
// every that many milliseconds until the market data source terminates. A trade reaches the bars of the instrument
// whose symbol or full symbol is the trade's symbol (a spread's bars take the trades given under the spread's symbol).
void PlayMarketData() {
  const char* f = getenv("RTSDF_TICKS_FILE");
  if (!f || !*f) return;
  std::vector<Tick> ticks;
  {
    std::ifstream in(NativePath(f));
    if (!in) throw std::runtime_error(std::string("cannot read the ticks file ") + f);
    std::string line;
    for (int n = 1; std::getline(in, line); ++n) {
      if (Trim(line).empty()) continue;
      std::vector<std::string> c;
      std::stringstream ss(line);
      for (std::string x; std::getline(ss, x, ',');) c.push_back(Trim(x));
      long long t = c.size() >= 4 ? ParseTime(c[0]) : -1;
      if (t < 0 || !IsNumber(c[2]) || !IsNumber(c[3])) {
        if (n == 1) continue;  // the header
        throw std::runtime_error(std::string(f) + ":" + std::to_string(n) + ": expected time,symbol,price,volume");
      }
      ticks.push_back({t, c[1], std::stod(c[2]), std::stod(c[3])});
    }
  }
  std::stable_sort(ticks.begin(), ticks.end(), [](const Tick& a, const Tick& b) { return a.time < b.time; });
  size_t& next = Global<std::map<std::string, size_t>>()[f];  // the first trade of this file not played yet
  const char* pace = getenv("RTSDF_TICKS_PACE_MS");
  if (pace && atoi(pace) > 0) {  // live: a trade every `pace` ms on a thread of the feed's own
    StopFeed();
    FeedStopped() = false;
    FeedThread() = std::thread([ticks, &next, ms = atoi(pace)] {
      while (next < ticks.size()) {
        std::this_thread::sleep_for(std::chrono::milliseconds(ms));
        // the lock is only tried, so that StopFeed can wait for this thread while it holds the lock
        while (!EngineLock().try_lock())
          if (FeedStopped()) return; else std::this_thread::sleep_for(std::chrono::milliseconds(1));
        Lock g(EngineLock(), std::adopt_lock);
        if (FeedStopped()) return;
        try { PlayTrade(ticks[next++]); } catch (const std::exception&) {}  // a failing trade is not played
      }
    });
    return;
  }
  while (next < ticks.size()) {
    Lock g(EngineLock());
    PlayTrade(ticks[next++]);
  }
}
