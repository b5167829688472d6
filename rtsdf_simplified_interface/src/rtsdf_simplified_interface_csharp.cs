/*
 * Wraps native trade, study-subscription and trading-system-context objects in disposable C#
 * classes that forward each call through rtsdf_simplified_interface_charp_proxyPINVOKE. Each
 * wrapper holds a native pointer in swigCPtr and a flag saying whether it owns that object;
 * Dispose or the finalizer deletes the native object only when the flag is set. Getters that
 * return other wrappers mark each one as owning or non-owning. After most native calls, an
 * exception left pending by native code is retrieved and rethrown in C#. StudySubscriptionT also
 * finds subclass overrides by reflection at construction and passes delegates to native code so it
 * can call back into them.
 */
namespace rtsdf_simplified_interface
{

/// <summary>
/// Proxy for a native trade object; every member reads or changes that native object through
/// swigCPtr, so none of them work after Dispose has cleared the pointer.
/// </summary>
public class TradeT : global::System.IDisposable {
  /// <summary>
  /// HandleRef pairs the pointer with this wrapper, so the wrapper stays reachable for the length
  /// of each native call and its finalizer cannot delete the object mid-call.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when disposing this wrapper must delete the native object; false for wrappers over
  /// objects owned elsewhere.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Internal so that only code in this assembly can wrap raw pointers, such as getters that decide
  /// ownership per call.
  /// </summary>
  internal TradeT(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer instead of the
  /// call throwing in C#.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(TradeT obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer runs the same Dispose path, so an owned native object is still freed when the
  /// caller never disposes.
  /// </summary>
  ~TradeT() {
    Dispose();
  }

  /// <summary>
  /// Runs under lock(this) so that a finalizer and an explicit call cannot both delete. A second
  /// call finds a zero handle and only suppresses finalization again.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the native delete, so the delete branch can run at most
          // once for this wrapper.
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_TradeT(swigCPtr);
        }
        // The handle is zeroed even for non-owning wrappers, which only drop their reference and
        // free nothing.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // With the native side already released or never owned, the finalizer has no work left, so
      // it is skipped.
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each accessor follows the same pattern: call the native entry point, rethrow any pending
  /// native exception, then return the value.
  /// </summary>
  public long get__TypeId() {
    long ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_get__TypeId(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string get__Type() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_get__Type(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string get__LogName() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_get__LogName(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Native code returns an int that is cast to TradeSide; C# allows an int with no matching enum
  /// member, so the cast never fails.
  /// </summary>
  public TradeSide get__Side() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_get__Side(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return (TradeSide)ret;
  }

  public bool get__IsLong() {
    bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_get__IsLong(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool get__IsShort() {
    bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_get__IsShort(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned OrderT is created with ownership set, so disposing or finalizing it deletes the
  /// native order it wraps.
  /// </summary>
  public OrderT PrototypeOrder() {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_PrototypeOrder(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a uint count, while TradeOrder takes an int id; callers moving between the two need a
  /// cast.
  /// </summary>
  public uint NumberOfOrders() {
    uint ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_NumberOfOrders(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Like PrototypeOrder, the result owns its native object, and each call produces a new owning
  /// wrapper.
  /// </summary>
  public OrderT TradeOrder(int id) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_TradeOrder(swigCPtr, id), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns nothing; a native failure only surfaces through the pending-exception check.
  /// </summary>
  public void CancelAll() {
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_CancelAll(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The overload with a time passes all three values to its own native entry point.
  /// </summary>
  public void AddFill(int size, double price, long time) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_AddFill__SWIG_0(swigCPtr, size, price, time);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This overload calls a separate native entry point that takes no time, so how the time is
  /// chosen is left to the native side.
  /// </summary>
  public void AddFill(int size, double price) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_AddFill__SWIG_1(swigCPtr, size, price);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The property reads through a native entry point separate from the one get__TypeId uses, with
  /// the same exception handling.
  /// </summary>
  public long TypeId { get {
      long ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_TypeId_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string Type { get {
      string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_Type_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string LogName { get {
      string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_LogName_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same int-to-TradeSide cast as get__Side, through a separate native entry point.
  /// </summary>
  public TradeSide Side { get {
      int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_Side_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return (TradeSide)ret;
    } 
  }

  public bool IsLong { get {
      bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_IsLong_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool IsShort { get {
      bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradeT_IsShort_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

/// <summary>
/// Proxy for a native study subscription that native code can call back into: a subclass overrides
/// OnNewValue or OnChangeValue, and native code reaches those overrides through delegates
/// registered in the constructor.
/// </summary>
public class StudySubscriptionT : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StudySubscriptionT(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(StudySubscriptionT obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~StudySubscriptionT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_StudySubscriptionT(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates an owning native subscription for the given study; StudyT.getCPtr turns a null study
  /// into a null pointer. Callbacks are connected only after the pending-exception check, so a
  /// failed construction throws before any delegate is registered.
  /// </summary>
  public StudySubscriptionT(StudyT arg0) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_StudySubscriptionT(StudyT.getCPtr(arg0)), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    // This must run in the constructor because the overrides are found from the runtime type of
    // the object being built.
    SwigDirectorConnect();
  }

  /// <summary>
  /// The returned StudyT does not own its native object, so disposing it leaves the study alive.
  /// </summary>
  public StudyT Study() {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudySubscriptionT_Study(swigCPtr), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// When a subclass overrides this method, the base call goes to the separate Explicit native
  /// entry point. The plain entry point is used only when no override exists. The override check
  /// uses reflection on every call.
  /// </summary>
  public virtual void OnNewValue() {
    if (SwigDerivedClassHasMethod("OnNewValue", swigMethodTypes0))
      rtsdf_simplified_interface_charp_proxyPINVOKE.StudySubscriptionT_OnNewValueSwigExplicitStudySubscriptionT(swigCPtr);
    else
      rtsdf_simplified_interface_charp_proxyPINVOKE.StudySubscriptionT_OnNewValue(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Chooses between the two native entry points exactly as OnNewValue does, forwarding lag
  /// unchanged.
  /// </summary>
  public virtual void OnChangeValue(int lag) {
    if (SwigDerivedClassHasMethod("OnChangeValue", swigMethodTypes1))
      rtsdf_simplified_interface_charp_proxyPINVOKE.StudySubscriptionT_OnChangeValueSwigExplicitStudySubscriptionT(swigCPtr, lag);
    else
      rtsdf_simplified_interface_charp_proxyPINVOKE.StudySubscriptionT_OnChangeValue(swigCPtr, lag);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Like Study(), this yields a fresh non-owning StudyT on every read.
  /// </summary>
  public StudyT SStudy { get {
      StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudySubscriptionT_SStudy_get(swigCPtr), false);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Builds a delegate only for methods a subclass overrides; a method with no override leaves its
  /// field null, and that null is passed to native code.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnNewValue", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateStudySubscriptionT_0(SwigDirectorOnNewValue);
    if (SwigDerivedClassHasMethod("OnChangeValue", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateStudySubscriptionT_1(SwigDirectorOnChangeValue);
    // This call has no pending-exception check after it, unlike the other native calls here.
    rtsdf_simplified_interface_charp_proxyPINVOKE.StudySubscriptionT_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  /// <summary>
  /// Matches by name and exact parameter types: swigMethodTypes0 selects the parameterless
  /// OnNewValue and swigMethodTypes1 the OnChangeValue(int) overload.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, global::System.Type[] methodTypes) {
    global::System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // GetType() is the runtime subclass, so the lookup finds the most derived declaration with
    // exactly these parameter types; the result is true only when a class below
    // StudySubscriptionT declares the override.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(StudySubscriptionT));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Target of the delegate native code calls; it dispatches virtually, so the subclass override
  /// runs.
  /// </summary>
  private void SwigDirectorOnNewValue() {
    OnNewValue();
  }

  /// <summary>
  /// Passes lag from native code straight to the virtual OnChangeValue.
  /// </summary>
  private void SwigDirectorOnChangeValue(int lag) {
    OnChangeValue(lag);
  }

  /// <summary>
  /// Delegate shapes passed to native code; their signatures must match what director_connect
  /// expects.
  /// </summary>
  public delegate void SwigDelegateStudySubscriptionT_0();
  public delegate void SwigDelegateStudySubscriptionT_1(int lag);

  /// <summary>
  /// Kept in fields so the delegates stay referenced as long as this wrapper does; a delegate that
  /// is collected while native code still holds its callback cannot be called safely.
  /// </summary>
  private SwigDelegateStudySubscriptionT_0 swigDelegate0;
  private SwigDelegateStudySubscriptionT_1 swigDelegate1;

  /// <summary>
  /// Static, so one type array per method is shared by every instance for the reflection lookups.
  /// </summary>
  private static global::System.Type[] swigMethodTypes0 = new global::System.Type[] {  };
  private static global::System.Type[] swigMethodTypes1 = new global::System.Type[] { typeof(int) };
}

/// <summary>
/// Proxy for a native trading-system context that hands out the logger, market data source and
/// order router as non-owning wrappers.
/// </summary>
public class TradingSystemContextT : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal TradingSystemContextT(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(TradingSystemContextT obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~TradingSystemContextT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_TradingSystemContextT(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Passes a long straight to the native constructor; this wrapper owns the object that results.
  /// </summary>
  public TradingSystemContextT(long real_trading_system_context) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_TradingSystemContextT__SWIG_0(real_trading_system_context), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The two ApiType values are passed to native code as ints, and a null LogFactory becomes a null
  /// pointer through getCPtr.
  /// </summary>
  public TradingSystemContextT(LoggerFactoryT LogFactory, ApiType MarketDataSourceType, ApiType OrderRouterType) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_TradingSystemContextT__SWIG_1(LoggerFactoryT.getCPtr(LogFactory), (int)MarketDataSourceType, (int)OrderRouterType), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards to native code; any ordering against Terminate is enforced natively, not by this
  /// wrapper.
  /// </summary>
  public void Initialize() {
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemContextT_Initialize(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Terminate() {
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemContextT_Terminate(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned LoggerT is non-owning, so disposing it does not free the context's logger.
  /// </summary>
  public LoggerT get__Logger() {
    LoggerT ret = new LoggerT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemContextT_get__Logger(swigCPtr), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Non-owning like get__Logger; each call creates a new wrapper object.
  /// </summary>
  public MarketDataSourceT get__MarketDataSource() {
    MarketDataSourceT ret = new MarketDataSourceT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemContextT_get__MarketDataSource(swigCPtr), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Non-owning as well, so the native order router stays with the context.
  /// </summary>
  public OrderRouterT get__OrderRouter() {
    OrderRouterT ret = new OrderRouterT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemContextT_get__OrderRouter(swigCPtr), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Property form that reads through a separate native entry point from get__Logger, also
  /// non-owning.
  /// </summary>
  public LoggerT Logger { get {
      LoggerT ret = new LoggerT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemContextT_Logger_get(swigCPtr), false);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Non-owning wrapper, created fresh on every read.
  /// </summary>
  public MarketDataSourceT MarketDataSource { get {
      MarketDataSourceT ret = new MarketDataSourceT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemContextT_MarketDataSource_get(swigCPtr), false);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Non-owning wrapper, created fresh on every read; disposing it leaves the native router in
  /// place.
  /// </summary>
  public OrderRouterT OrderRouter { get {
      OrderRouterT ret = new OrderRouterT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemContextT_OrderRouter_get(swigCPtr), false);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
