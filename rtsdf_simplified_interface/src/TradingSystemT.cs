/*
 * Wraps a native trading system that managed code configures and runs. The public constructor
 * creates and owns the native object, then registers delegates so native code can call overrides
 * of Initialize and Terminate. The other methods pass the handle and their arguments to PINVOKE
 * entries and throw any exception that a native callback left pending. Inputs, entries, exits and
 * limits go in through AddInput, AddEntry, AddExit, MaxPosition, MaxPyramid and DisableNewEntries.
 * Startup, Shutdown, Status and StatusMessage drive the run and report on it.
 */
namespace rtsdf_simplified_interface {

/// <summary>
/// A trading system. A subclass that overrides Initialize or Terminate is called back from native
/// code through the delegates wired in SwigDirectorConnect.
/// </summary>
public class TradingSystemT : global::System.IDisposable {
  /// <summary>
  /// Becomes a zero handle after Dispose.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object; it is protected so a subclass can
  /// read and clear it.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer, and cMemoryOwn decides whether Dispose deletes it. No delegates are
  /// connected on this path, only in the public constructor.
  /// </summary>
  internal TradingSystemT(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null system becomes a zero handle, so native code receives a null pointer.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(TradingSystemT obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Because the finalizer reuses Dispose, an owning wrapper that was never disposed still deletes
  /// its native object when it is collected.
  /// </summary>
  ~TradingSystemT() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock makes concurrent Dispose calls run one after the other. Together with clearing
    // swigCMemOwn before the delete, this means the delete runs at most once.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_TradingSystemT(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Only the native pointers of context and settings are passed; both must outlive the system.
  /// </summary>
  public TradingSystemT(TradingSystemContextT context, TradingSystemSettings settings) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_TradingSystemT__SWIG_0(TradingSystemContextT.getCPtr(context), TradingSystemSettings.getCPtr(settings)), true) {
    // A native failure during construction is thrown here, before any delegate is connected.
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    // Connect only after the native object exists, since the connect call needs swigCPtr.
    SwigDirectorConnect();
  }

  /// <summary>
  /// For a plain TradingSystemT, SwigDerivedClassHasMethod is false, so this goes straight to the
  /// native method.
  /// </summary>
  public virtual void Initialize() {
    // An override's base.Initialize() lands here and takes the explicit entry, which runs the
    // native base body instead of dispatching back into the override.
    if (SwigDerivedClassHasMethod("Initialize", swigMethodTypes0))
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_InitializeSwigExplicitTradingSystemT(swigCPtr);
    else
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_Initialize(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void Terminate() {
    // This is the same choice as in Initialize. For a subclass that overrides Terminate, native
    // code calls swigDelegate1 and the override runs. If the override calls base.Terminate(), it
    // comes here and runs the native body through the explicit entry.
    if (SwigDerivedClassHasMethod("Terminate", swigMethodTypes1))
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_TerminateSwigExplicitTradingSystemT(swigCPtr);
    else
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_Terminate(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Startup() {
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_Startup(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Shutdown() {
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_Shutdown(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The integer is cast to the enum without checking that it names a defined value.
  /// </summary>
  public TradingSystemStatus Status() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_Status(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return (TradingSystemStatus)ret;
  }

  public string StatusMessage() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_StatusMessage(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT StatusStudy() {
    // The wrapper is created with ownership true, so the returned StudyT takes charge of the
    // native study it receives.
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_StatusStudy(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void CancelAll() {
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_CancelAll(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only the bar's native pointer is passed; the bar must outlive the system.
  /// </summary>
  public void AddInput(BarT bar) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_AddInput(swigCPtr, BarT.getCPtr(bar));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public TradeEntryT AddEntry(string name) {
    // The name is marshalled as a string, and the returned entry wrapper owns the native object it
    // receives.
    TradeEntryT ret = new TradeEntryT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_AddEntry(swigCPtr, name), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradeExitT AddExit(string name) {
    TradeExitT ret = new TradeExitT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_AddExit(swigCPtr, name), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The address of the native trading system that the host holds.
  /// </summary>
  public ulong InnerObjectPtr() {
    ulong ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_InnerObjectPtr(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradeEntryT Entry(long id) {
    // The id is passed as a 64-bit value, and the wrapper is marked as owning whatever native code
    // returns.
    TradeEntryT ret = new TradeEntryT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_Entry(swigCPtr, id), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradeExitT Exit(long id) {
    TradeExitT ret = new TradeExitT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_Exit(swigCPtr, id), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void DisableNewEntries(StudyT longs, StudyT shorts, string name) {
    // Either study may be null; getCPtr then passes a zero pointer.
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_DisableNewEntries__SWIG_0(swigCPtr, StudyT.getCPtr(longs), StudyT.getCPtr(shorts), name);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void MaxPosition(int max_position) {
    // No range check is made on this side; zero or negative values reach native code as they are.
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_MaxPosition(swigCPtr, max_position);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void MaxPyramid(int max_pyramid) {
    // Like MaxPosition, the value is passed through unchecked.
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_MaxPyramid(swigCPtr, max_pyramid);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public InstrumentT DefaultInstrument() {
    global::System.IntPtr cPtr = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_DefaultInstrument(swigCPtr);
    // A zero pointer becomes null. The wrapper does not own the instrument.
    InstrumentT ret = (cPtr == global::System.IntPtr.Zero) ? null : new InstrumentT(cPtr, false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool IsStarted { get {
      // This is read from native state on every access; nothing is cached here.
      bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_IsStarted_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Only overridden methods get a delegate; the others are passed as null and native code keeps
  /// its own behaviour for them.
  /// </summary>
  private void SwigDirectorConnect() {
    // For a subclass that overrides only Terminate, swigDelegate0 stays null and swigDelegate1 is
    // set, so only Terminate calls come back into managed code.
    if (SwigDerivedClassHasMethod("Initialize", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateTradingSystemT_0(SwigDirectorInitialize);
    if (SwigDerivedClassHasMethod("Terminate", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateTradingSystemT_1(SwigDirectorTerminate);
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemT_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  private bool SwigDerivedClassHasMethod(string methodName, global::System.Type[] methodTypes) {
    // The lookup runs on the runtime type and finds an instance method of that name, public or
    // not, whose parameter types equal methodTypes. An override in a subclass is therefore found
    // in place of the base method.
    global::System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // When no subclass overrides the method, the declaring type is TradingSystemT itself.
    // IsSubclassOf is false for a type compared with itself, so the result is false.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(TradingSystemT));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Native code reaches this through swigDelegate0, and the virtual call lands in the override.
  /// </summary>
  private void SwigDirectorInitialize() {
    Initialize();
  }

  /// <summary>
  /// Native code reaches this through swigDelegate1 in the same way.
  /// </summary>
  private void SwigDirectorTerminate() {
    Terminate();
  }

  public delegate void SwigDelegateTradingSystemT_0();
  public delegate void SwigDelegateTradingSystemT_1();

  /// <summary>
  /// Held in fields so the collector keeps them alive while native code holds their function
  /// pointers.
  /// </summary>
  private SwigDelegateTradingSystemT_0 swigDelegate0;
  private SwigDelegateTradingSystemT_1 swigDelegate1;

  /// <summary>
  /// The empty type arrays make the reflection lookup pick the parameterless Initialize and
  /// Terminate.
  /// </summary>
  private static global::System.Type[] swigMethodTypes0 = new global::System.Type[] {  };
  private static global::System.Type[] swigMethodTypes1 = new global::System.Type[] {  };
}

}
