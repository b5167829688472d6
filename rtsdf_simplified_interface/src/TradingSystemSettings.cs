/*
 * Wraps a native trading-system settings object in a managed class. Each property, getter and Set
 * method forwards to a matching function in rtsdf_simplified_interface_charp_proxyPINVOKE, passing
 * swigCPtr as the native object. It then checks SWIGPendingException, so an error raised during
 * the native call is rethrown as a managed exception. The public constructors create the native
 * object and own it, and Dispose or the finalizer later release it through
 * delete_TradingSystemSettings. Set methods and the CsvSettings getters hand back non-owning
 * wrappers, so in this class only a wrapper built by a public constructor frees native memory.
 */
namespace rtsdf_simplified_interface {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Disposal can be repeated: once the handle is cleared, a later Dispose call only suppresses
/// finalization again.
/// </summary>
public class TradingSystemSettings : global::System.IDisposable {
  /// <summary>
  /// Holds the native object address. The HandleRef ties it to this wrapper, so the wrapper is not
  /// collected while a native call that received it is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object. Dispose clears it before the
  /// delete, so this wrapper never frees the same object twice.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// The public constructors call this with ownership true and the Set methods with false. Several
  /// wrappers may therefore hold one native pointer, but in this class only the constructor-made
  /// wrapper deletes it.
  /// </summary>
  internal TradingSystemSettings(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null argument becomes a zero handle instead of throwing, so null reaches the native function
  /// as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(TradingSystemSettings obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Covers wrappers that are never disposed. It runs on the finalizer thread and goes through the
  /// same locked Dispose path.
  /// </summary>
  ~TradingSystemSettings() {
    Dispose();
  }

  /// <summary>
  /// Under a lock on this, Dispose frees the native object only if the handle is non-zero and
  /// owned. In either case it then replaces the handle with zero, so no later call through this
  /// wrapper reaches the old address. A non-owning wrapper, such as one returned by a Set method,
  /// just forgets its pointer. SuppressFinalize runs even when there was nothing to free, so a
  /// second Dispose is harmless.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is dropped before the native delete, so a repeated call cannot attempt the
          // delete a second time.
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_TradingSystemSettings(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Every accessor follows one pattern: call the native getter or setter with swigCPtr, then check
  /// the pending-exception slot and rethrow. A native-side failure therefore surfaces here rather
  /// than on some later, unrelated call.
  /// </summary>
  public string DefaultAccount {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultAccount_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // The value is read first and returned only if no exception is pending; otherwise ret is
      // discarded by the throw.
      string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultAccount_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string DefaultInstrument {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultInstrument_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultInstrument_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Enums cross the native boundary as int. The setter casts value to int and the getter casts
  /// back without a range check, so an int outside OrderDuration's members still becomes an
  /// OrderDuration value.
  /// </summary>
  public OrderDuration DefaultDuration {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultDuration_set(swigCPtr, (int)value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultDuration_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return (OrderDuration)ret;
    } 
  }

  /// <summary>
  /// Passed through unchanged as a 64-bit value in both directions.
  /// </summary>
  public long DefaultGTD {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultGTD_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      long ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultGTD_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same int round trip as DefaultDuration, here for TradeMatchingType.
  /// </summary>
  public TradeMatchingType TradeMatching {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_TradeMatching_set(swigCPtr, (int)value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_TradeMatching_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return (TradeMatchingType)ret;
    } 
  }

  /// <summary>
  /// Bools go to and come from the native accessors directly, with no conversion in this wrapper.
  /// </summary>
  public bool IsReversalSystem {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_IsReversalSystem_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_IsReversalSystem_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool CancellAllOnStop {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_CancellAllOnStop_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_CancellAllOnStop_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool LiquidateOnStop {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_LiquidateOnStop_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_LiquidateOnStop_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Passed straight to native code. This wrapper does no validation of its own, so zero or
  /// negative values are not rejected here.
  /// </summary>
  public int MaxPyramid {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_MaxPyramid_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_MaxPyramid_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int MaxPosition {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_MaxPosition_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_MaxPosition_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The setter passes the handle from CsvSettings.getCPtr, so assigning null sends a zero pointer
  /// instead of throwing.
  /// </summary>
  public CsvSettings SaveFillsToCSV {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SaveFillsToCSV_set(swigCPtr, CsvSettings.getCPtr(value));
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // A zero pointer from the native getter comes back as null. Any other pointer is wrapped
      // with ownership false, so disposing the returned CsvSettings frees nothing, and each read
      // yields a new wrapper object.
      IntPtr cPtr = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SaveFillsToCSV_get(swigCPtr);
      CsvSettings ret = (cPtr == IntPtr.Zero) ? null : new CsvSettings(cPtr, false);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The setter handles null the same way as SaveFillsToCSV.
  /// </summary>
  public CsvSettings SaveTradesToCSV {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SaveTradesToCSV_set(swigCPtr, CsvSettings.getCPtr(value));
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Same null mapping and non-owning wrapper as SaveFillsToCSV.
      IntPtr cPtr = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SaveTradesToCSV_get(swigCPtr);
      CsvSettings ret = (cPtr == IntPtr.Zero) ? null : new CsvSettings(cPtr, false);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string DefaultAggrExecPattern {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultAggrExecPattern_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultAggrExecPattern_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string DefaultSpreadExecPattern {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultSpreadExecPattern_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultSpreadExecPattern_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string DefaultMiFIDAlgoID {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultMiFIDAlgoID_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultMiFIDAlgoID_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same int round trip as DefaultDuration, here for OrderHedgeType.
  /// </summary>
  public OrderHedgeType DefaultHedgeType {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultHedgeType_set(swigCPtr, (int)value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultHedgeType_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return (OrderHedgeType)ret;
    } 
  }

  public string DefaultLocateID {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultLocateID_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_DefaultLocateID_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Creates a named native settings object and takes ownership of it through the internal
  /// constructor. The pending-exception check runs only after that constructor has stored the
  /// pointer. If the check throws, the finalizer of the partly built wrapper still calls Dispose on
  /// whatever pointer was returned.
  /// </summary>
  public TradingSystemSettings(string tsys_name) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_TradingSystemSettings__SWIG_0(tsys_name), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This variant calls a different native constructor and also owns the result.
  /// </summary>
  public TradingSystemSettings() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_TradingSystemSettings__SWIG_1(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reads the name through a native method of its own; the Name property below uses a separate
  /// native getter and setter pair.
  /// </summary>
  public string GetName() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_GetName(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// For chaining, the native call returns a pointer that is wrapped with ownership false. Each
  /// call therefore yields a new TradingSystemSettings object rather than this, and disposing that
  /// object never deletes native settings. Whether the returned pointer equals swigCPtr is decided
  /// natively; the wrapper treats it as borrowed.
  /// </summary>
  public TradingSystemSettings SetName(string arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetName(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradingSystemSettings SetDefaultAccount(string arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetDefaultAccount(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradingSystemSettings SetDefaultInstrument(string arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetDefaultInstrument(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike the DefaultDuration property, which takes an OrderDuration, this method takes a string
  /// and hands it to the native side unchanged.
  /// </summary>
  public TradingSystemSettings SetDefaultDuration(string arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetDefaultDuration(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The enum argument is cast to int, as in the TradeMatching property setter.
  /// </summary>
  public TradingSystemSettings SetTradeMatching(TradeMatchingType arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetTradeMatching(swigCPtr, (int)arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradingSystemSettings SetIsReversalSystem(bool arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetIsReversalSystem(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradingSystemSettings SetCancellAllOnStop(bool arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetCancellAllOnStop(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradingSystemSettings SetLiquidateOnStop(bool arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetLiquidateOnStop(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a borrowed wrapper, as SetName does; the int goes to native code unchecked.
  /// </summary>
  public TradingSystemSettings SetMaxPyramid(int arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetMaxPyramid(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradingSystemSettings SetMaxPosition(int arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetMaxPosition(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradingSystemSettings SetDefaultAggrExecPattern(string arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetDefaultAggrExecPattern(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradingSystemSettings SetDefaultSpreadExecPattern(string arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetDefaultSpreadExecPattern(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradingSystemSettings SetDefaultMiFIDAlgoID(string arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetDefaultMiFIDAlgoID(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes a string, whereas the DefaultHedgeType property takes an OrderHedgeType.
  /// </summary>
  public TradingSystemSettings SetDefaultHedgeType(string arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetDefaultHedgeType(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradingSystemSettings SetDefaultLocateID(string arg0) {
    TradingSystemSettings ret = new TradingSystemSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_SetDefaultLocateID(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Name has its own native accessor pair, separate from GetName and SetName; the native side
  /// decides how the two relate.
  /// </summary>
  public string Name {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_Name_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingSystemSettings_Name_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
