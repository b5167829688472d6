// SWIG interface of the engine stand-in: generates the C layer whose entry points the project's
// C# proxies import (rtsdf_simplified_interface_charp_proxyPINVOKE.cs). Its C# output is not used.
%module(directors="1") rtsdf_simplified_interface_charp_proxy
%include <std_string.i>
%include <std_map.i>
%include <std_vector.i>
%naturalvar;
%{
#include "engine.h"
// Keeps the value that a generated property getter returns by reference.
template <class T> static const T& swig_keep(const T& v) { static thread_local T kept; kept = v; return kept; }
%}

// A native error reaches C# as an exception through SWIGPendingException.
%exception {
  // one engine call at a time: a paced market data feed plays its trades on a thread of its own
  try { std::lock_guard<std::recursive_mutex> lock(EngineLock()); $action }
  catch (const std::out_of_range& e) { SWIG_CSharpSetPendingExceptionArgument(SWIG_CSharpArgumentOutOfRangeException, e.what(), ""); return $null; }
  catch (const std::invalid_argument& e) { SWIG_CSharpSetPendingExceptionArgument(SWIG_CSharpArgumentException, e.what(), ""); return $null; }
  catch (const std::exception& e) { SWIG_CSharpSetPendingException(SWIG_CSharpApplicationException, e.what()); return $null; }
}

// Read-only (and read-write) properties computed by a getter.
%define %ro(Cls, Type, Name, Expr)
%extend Cls { %immutable Name; Type Name; }
%{ static const Type& Cls##_##Name##_get(Cls* self) { return swig_keep<Type>(Expr); } %}
%enddef
%define %rw(Cls, Type, Name, Expr, SetExpr)
%extend Cls { Type Name; }
%{ static const Type& Cls##_##Name##_get(Cls* self) { return swig_keep<Type>(Expr); }
   static void Cls##_##Name##_set(Cls* self, const Type& val) { SetExpr; } %}
%enddef

%feature("director") StudySubscriptionT;
%feature("director") LoggerT;
%feature("director") LogSubscriptionT;
%feature("director") MarketDataSourceT;
%feature("director") OrderRouterT;
%feature("director") TradingSystemT;

%nodefaultctor TradeT;
%nodefaultctor TradeEntryT;
%nodefaultctor TradeExitT;
%immutable BarT::Open;
%immutable BarT::High;
%immutable BarT::Low;
%immutable BarT::Close;

%rw(TradingSystemSettings, std::string, DefaultAccount, self->p->DefaultAccount, self->p->DefaultAccount = val)
%rw(TradingSystemSettings, std::string, DefaultInstrument, self->p->DefaultInstrument, self->p->DefaultInstrument = val)
%rw(TradingSystemSettings, OrderDuration, DefaultDuration, self->p->DefaultDuration, self->p->DefaultDuration = val)
%rw(TradingSystemSettings, long long, DefaultGTD, self->p->DefaultGTD, self->p->DefaultGTD = val)
%rw(TradingSystemSettings, TradeMatchingType, TradeMatching, self->p->TradeMatching, self->p->TradeMatching = val)
%rw(TradingSystemSettings, bool, IsReversalSystem, self->p->IsReversalSystem, self->p->IsReversalSystem = val)
%rw(TradingSystemSettings, bool, CancellAllOnStop, self->p->CancellAllOnStop, self->p->CancellAllOnStop = val)
%rw(TradingSystemSettings, bool, LiquidateOnStop, self->p->LiquidateOnStop, self->p->LiquidateOnStop = val)
%rw(TradingSystemSettings, int, MaxPyramid, self->p->MaxPyramid, self->p->MaxPyramid = val)
%rw(TradingSystemSettings, int, MaxPosition, self->p->MaxPosition, self->p->MaxPosition = val)
%rw(TradingSystemSettings, std::string, DefaultAggrExecPattern, self->p->DefaultAggrExecPattern, self->p->DefaultAggrExecPattern = val)
%rw(TradingSystemSettings, std::string, DefaultSpreadExecPattern, self->p->DefaultSpreadExecPattern, self->p->DefaultSpreadExecPattern = val)
%rw(TradingSystemSettings, std::string, DefaultMiFIDAlgoID, self->p->DefaultMiFIDAlgoID, self->p->DefaultMiFIDAlgoID = val)
%rw(TradingSystemSettings, OrderHedgeType, DefaultHedgeType, self->p->DefaultHedgeType, self->p->DefaultHedgeType = val)
%rw(TradingSystemSettings, std::string, DefaultLocateID, self->p->DefaultLocateID, self->p->DefaultLocateID = val)
%rw(TradingSystemSettings, std::string, Name, self->p->Name, self->p->Name = val)
%extend TradingSystemSettings { CsvSettings SaveFillsToCSV; CsvSettings SaveTradesToCSV; }
%{ static const CsvSettings& TradingSystemSettings_SaveFillsToCSV_get(TradingSystemSettings* self) { return self->p->SaveFillsToCSV; }
   static void TradingSystemSettings_SaveFillsToCSV_set(TradingSystemSettings* self, const CsvSettings& val) { self->p->SaveFillsToCSV = val; }
   static const CsvSettings& TradingSystemSettings_SaveTradesToCSV_get(TradingSystemSettings* self) { return self->p->SaveTradesToCSV; }
   static void TradingSystemSettings_SaveTradesToCSV_set(TradingSystemSettings* self, const CsvSettings& val) { self->p->SaveTradesToCSV = val; } %}
%rw(StudyT, double, SValue, self->Value(), self->Value(val))
%ro(InstrumentT, std::string, Symbol, self->get__Symbol())
%ro(InstrumentT, std::string, FullSymbol, self->get__FullSymbol())
%ro(InstrumentT, std::string, ShortSymbol, self->get__ShortSymbol())
%ro(InstrumentT, std::string, Currency, self->get__Currency())
%ro(InstrumentT, double, TickSize, self->get__TickSize())
%ro(InstrumentT, double, TickValue, self->get__TickValue())
%ro(InstrumentT, std::string, NativeSymbol, self->get__NativeSymbol())
%rw(InstrumentT, std::string, ExecutionPattern, self->get__ExecutionPattern(), self->set__ExecutionPattern(val))
%ro(SessionT, std::string, Name, self->get__Name())
%ro(TimedBarT, int, Duration, self->get__Duration())
%ro(CVBarT, unsigned int, Volume, self->get__Volume())
%ro(CVBarT, CVBarVolumeType, VolumeType, self->get__VolumeType())
%ro(CVBarT, bool, IsFlatTicks, self->get__IsFlatTicks())
%ro(CVBarT, bool, IsAggressive, self->get__IsAggressive())
%ro(LoggerT, std::string, LoggerFullLogFileName, self->get__FullLogFileName())
%ro(QFormulaDefinitionT, std::string, Name, self->get__Name())
%ro(QFormulaDefinitionT, std::string, Expression, self->get__Expression())
%ro(QFormulaDefinitionT, int, Number, self->get__Number())
%ro(QFormulaDefinitionT, std::string, ExecutionPattern, self->get__ExecutionPattern())
%ro(OrderT, OrderType, OType, self->Type())
%rw(OrderT, TradeSide, OSide, self->Side(), self->Side(val))
%rw(OrderT, OrderDuration, ODur, self->Duration(), self->Duration(val))
%ro(OrderT, int, OSize, self->Size())
%ro(OrderT, double, OLimit, self->Limit())
%ro(OrderT, double, OStop, self->Stop())
%ro(TradeT, long long, TypeId, self->get__TypeId())
%ro(TradeT, std::string, Type, self->get__Type())
%ro(TradeT, std::string, LogName, self->get__LogName())
%ro(TradeT, TradeSide, Side, self->get__Side())
%ro(TradeT, bool, IsLong, self->get__IsLong())
%ro(TradeT, bool, IsShort, self->get__IsShort())
%ro(TradingSystemT, bool, IsStarted, self->get__IsStarted())

%include "rtsdf.h"
%template(StringMap) std::map<std::string, std::string>;
%template(QFormulaDefinitionVector) std::vector<QFormulaDefinitionT>;
