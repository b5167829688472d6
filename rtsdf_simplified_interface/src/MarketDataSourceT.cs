/*
 * Wraps a native market data source. It offers virtual methods for the lifecycle, the status
 * studies and the subscriptions, plus plain calls for the timeout, instrument creation, the spread
 * and formula list and environment information. A subclass can override the virtual methods. The
 * public constructor creates the native source, and SwigDirectorConnect registers a delegate for
 * each override, so native code calls back through the SwigDirector wrappers, which turn native
 * pointers into proxies and results back into pointers. Objects returned to managed callers are
 * owned by their wrappers, and Dispose frees this source only when the wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace rtsdf_simplified_interface {
public class MarketDataSourceT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// The flag decides whether Dispose deletes the native source. Code wrapping an object owned
  /// elsewhere passes false, so the native side keeps control of its lifetime.
  /// </summary>
  internal MarketDataSourceT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null source is passed to native code as a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(MarketDataSourceT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MarketDataSourceT() {
    Dispose();
  }

  /// <summary>
  /// Clearing the ownership flag before the delete keeps the native source from being freed twice
  /// if Dispose runs again. The lock serialises concurrent calls.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        rtsdf_simplified_interface_charp_proxyPINVOKE.delete_MarketDataSourceT(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The two WaitTimeoutMls overloads map to two native functions. This one passes the value to
  /// native code, and the parameterless one returns the current value.
  /// </summary>
  public void WaitTimeoutMls(int arg0) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_WaitTimeoutMls__SWIG_0(swigCPtr, arg0);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public int WaitTimeoutMls() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_WaitTimeoutMls__SWIG_1(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool IsInitialized() {
    // As in the other virtual methods here, an overriding subclass reaches the native base
    // implementation explicitly. Native virtual dispatch on a connected source would come back
    // into the override and repeat.
    bool ret = (SwigDerivedClassHasMethod("IsInitialized", swigMethodTypes0) ? rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_IsInitializedSwigExplicitMarketDataSourceT(swigCPtr) : rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_IsInitialized(swigCPtr));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void Initialize(LoggerT arg0) {
    // Only the logger's native handle crosses the boundary, and a null logger arrives as a zero
    // handle.
    if (SwigDerivedClassHasMethod("Initialize", swigMethodTypes1)) rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_InitializeSwigExplicitMarketDataSourceT(swigCPtr, LoggerT.getCPtr(arg0)); else rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_Initialize(swigCPtr, LoggerT.getCPtr(arg0));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void Terminate() {
    if (SwigDerivedClassHasMethod("Terminate", swigMethodTypes2)) rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_TerminateSwigExplicitMarketDataSourceT(swigCPtr); else rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_Terminate(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual StudyT IsConnected() {
    // The native result is wrapped with ownership set to true, so the returned StudyT frees its
    // native study when disposed. LineTime and LineTimeLag wrap their results the same way.
    StudyT ret = new StudyT((SwigDerivedClassHasMethod("IsConnected", swigMethodTypes3) ? rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_IsConnectedSwigExplicitMarketDataSourceT(swigCPtr) : rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_IsConnected(swigCPtr)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual StudyT LineTime() {
    StudyT ret = new StudyT((SwigDerivedClassHasMethod("LineTime", swigMethodTypes4) ? rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_LineTimeSwigExplicitMarketDataSourceT(swigCPtr) : rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_LineTime(swigCPtr)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual StudyT LineTimeLag() {
    StudyT ret = new StudyT((SwigDerivedClassHasMethod("LineTimeLag", swigMethodTypes5) ? rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_LineTimeLagSwigExplicitMarketDataSourceT(swigCPtr) : rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_LineTimeLag(swigCPtr)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void Subscribe(InstrumentT arg0) {
    // The two Subscribe overloads use separate type arrays and separate native entry points.
    // Overriding only the InstrumentT overload therefore leaves the BarT one on the plain native
    // path.
    if (SwigDerivedClassHasMethod("Subscribe", swigMethodTypes6)) rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_SubscribeSwigExplicitMarketDataSourceT__SWIG_0(swigCPtr, InstrumentT.getCPtr(arg0)); else rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_Subscribe__SWIG_0(swigCPtr, InstrumentT.getCPtr(arg0));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void Subscribe(BarT arg0) {
    if (SwigDerivedClassHasMethod("Subscribe", swigMethodTypes7)) rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_SubscribeSwigExplicitMarketDataSourceT__SWIG_1(swigCPtr, BarT.getCPtr(arg0)); else rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_Subscribe__SWIG_1(swigCPtr, BarT.getCPtr(arg0));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public InstrumentT AddInstrument(string symbol) {
    // The returned instrument is owned by its wrapper. Passing it to Subscribe sends only its
    // handle.
    InstrumentT ret = new InstrumentT(rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_AddInstrument(swigCPtr, symbol), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike AddInstrument, which takes only a symbol, this passes the full and short symbols, the
  /// currency and the tick size and value to the native side.
  /// </summary>
  public InstrumentT DefineInstrument(string FullSymbol, string ShortSymbol, string Currency, double TickSize, double TickValue) {
    InstrumentT ret = new InstrumentT(rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_DefineInstrument(swigCPtr, FullSymbol, ShortSymbol, Currency, TickSize, TickValue), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public QFormulaDefinitionVector GetSpreadAndQFormulaInstrumentList(bool forceUpdate) {
    // forceUpdate is passed straight to native code, and the returned vector wrapper owns its
    // native storage.
    QFormulaDefinitionVector ret = new QFormulaDefinitionVector(rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_GetSpreadAndQFormulaInstrumentList(swigCPtr, forceUpdate), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StringMap EnvironmentInfo() {
    // The map comes back as an owning StringMap wrapper.
    StringMap ret = new StringMap(rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_EnvironmentInfo(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The delegate signatures mirror the native callbacks. Objects cross as IntPtr and are wrapped
  /// or unwrapped in the SwigDirector methods, and delegates 3 to 5 return a study pointer.
  /// </summary>
  public delegate bool SwigDelegateMarketDataSourceT_0();
  public delegate void SwigDelegateMarketDataSourceT_1(IntPtr arg0);
  public delegate void SwigDelegateMarketDataSourceT_2();
  public delegate IntPtr SwigDelegateMarketDataSourceT_3();
  public delegate IntPtr SwigDelegateMarketDataSourceT_4();
  public delegate IntPtr SwigDelegateMarketDataSourceT_5();
  public delegate void SwigDelegateMarketDataSourceT_6(IntPtr arg0);
  public delegate void SwigDelegateMarketDataSourceT_7(IntPtr arg0);

  /// <summary>
  /// These fields keep each registered delegate alive for as long as this wrapper lives, because
  /// native code holds only raw function pointers to them. Unregistered ones stay null.
  /// </summary>
  private SwigDelegateMarketDataSourceT_0 swigDelegate0;
  private SwigDelegateMarketDataSourceT_1 swigDelegate1;
  private SwigDelegateMarketDataSourceT_2 swigDelegate2;
  private SwigDelegateMarketDataSourceT_3 swigDelegate3;
  private SwigDelegateMarketDataSourceT_4 swigDelegate4;
  private SwigDelegateMarketDataSourceT_5 swigDelegate5;
  private SwigDelegateMarketDataSourceT_6 swigDelegate6;
  private SwigDelegateMarketDataSourceT_7 swigDelegate7;

  /// <summary>
  /// Subscribe is checked twice with different signatures, which gives two independent callbacks.
  /// All eight delegates, null or not, go to native code positionally in one call.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("IsInitialized", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateMarketDataSourceT_0(SwigDirectorIsInitialized);
    if (SwigDerivedClassHasMethod("Initialize", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateMarketDataSourceT_1(SwigDirectorInitialize);
    if (SwigDerivedClassHasMethod("Terminate", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateMarketDataSourceT_2(SwigDirectorTerminate);
    if (SwigDerivedClassHasMethod("IsConnected", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateMarketDataSourceT_3(SwigDirectorIsConnected);
    if (SwigDerivedClassHasMethod("LineTime", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateMarketDataSourceT_4(SwigDirectorLineTime);
    if (SwigDerivedClassHasMethod("LineTimeLag", swigMethodTypes5))
      swigDelegate5 = new SwigDelegateMarketDataSourceT_5(SwigDirectorLineTimeLag);
    if (SwigDerivedClassHasMethod("Subscribe", swigMethodTypes6))
      swigDelegate6 = new SwigDelegateMarketDataSourceT_6(SwigDirectorSubscribe__SWIG_0);
    if (SwigDerivedClassHasMethod("Subscribe", swigMethodTypes7))
      swigDelegate7 = new SwigDelegateMarketDataSourceT_7(SwigDirectorSubscribe__SWIG_1);
    rtsdf_simplified_interface_charp_proxyPINVOKE.MarketDataSourceT_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7);
  }

  /// <summary>
  /// The lookup uses the exact parameter types, so an override on a subclass yields a method whose
  /// declaring type is below MarketDataSourceT. A method only inherited from this class reports
  /// false.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    MethodInfo methodInfo = this.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(MarketDataSourceT));
    return hasDerivedMethod;
  }

  private bool SwigDirectorIsInitialized() {
    return IsInitialized();
  }

  /// <summary>
  /// The logger comes from native code and is wrapped without ownership. When this temporary
  /// wrapper is finalized, it does not delete a logger the native caller still uses.
  /// </summary>
  private void SwigDirectorInitialize(IntPtr arg0) {
    Initialize(new LoggerT(arg0, false));
  }

  private void SwigDirectorTerminate() {
    Terminate();
  }

  private IntPtr SwigDirectorIsConnected() {
    // The override's StudyT is turned back into its raw native pointer for the native caller, and
    // a null result becomes a zero pointer.
    return StudyT.getCPtr(IsConnected()).Handle;
  }

  private IntPtr SwigDirectorLineTime() {
    return StudyT.getCPtr(LineTime()).Handle;
  }

  private IntPtr SwigDirectorLineTimeLag() {
    return StudyT.getCPtr(LineTimeLag()).Handle;
  }

  private void SwigDirectorSubscribe__SWIG_0(IntPtr arg0) {
    // As with Initialize, native instruments and bars are wrapped without ownership, so the native
    // caller keeps them.
    Subscribe(new InstrumentT(arg0, false));
  }

  private void SwigDirectorSubscribe__SWIG_1(IntPtr arg0) {
    Subscribe(new BarT(arg0, false));
  }

  /// <summary>
  /// Each array must match its overridable method's parameter list exactly. Entries 6 and 7 tell
  /// the two Subscribe overloads apart.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(LoggerT) };
  private static Type[] swigMethodTypes2 = new Type[] {  };
  private static Type[] swigMethodTypes3 = new Type[] {  };
  private static Type[] swigMethodTypes4 = new Type[] {  };
  private static Type[] swigMethodTypes5 = new Type[] {  };
  private static Type[] swigMethodTypes6 = new Type[] { typeof(InstrumentT) };
  private static Type[] swigMethodTypes7 = new Type[] { typeof(BarT) };
  /// <summary>
  /// Creates the native source owned by this wrapper and raises any pending native exception first.
  /// Only then does it connect the callbacks, which need the valid pointer.
  /// </summary>
  public MarketDataSourceT() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_MarketDataSourceT(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

}

}
