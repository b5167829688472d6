// SWIG interface of the engine stand-in: generates the C layer whose entry points the project's
// C# proxies import (rtsdf_simplified_interface_charp_proxyPINVOKE.cs). Its C# output is not used.
%module(directors="1") rtsdf_simplified_interface_charp_proxy
%include <std_string.i>
%include <std_map.i>
%include <std_vector.i>
%naturalvar;
%{
#include "rtsdf.h"
#include <stdexcept>
// Keeps the value that a generated property getter returns by reference.
template <class T> static const T& swig_keep(const T& v) { static thread_local T kept; kept = v; return kept; }
%}

// A native error reaches C# as an exception through SWIGPendingException.
%exception {
  try { $action }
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
