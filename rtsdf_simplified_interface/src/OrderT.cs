/*
 * Wraps a native order object behind a managed handle so callers can build and inspect an order
 * through calls into the rtsdf_simplified_interface_charp_proxyPINVOKE class. Every member passes
 * swigCPtr to one native entry point, then checks SWIGPendingException and rethrows any recorded
 * error before returning. Setter overloads return a fresh OrderT that does not own its pointer,
 * which lets calls be chained. The Active*, WhenPlace and WhenCancel members return StudyT
 * wrappers built with the ownership flag set. Only an OrderT created with the public constructor
 * deletes its native object when disposed or finalized.
 */
namespace rtsdf_simplified_interface {
using System;
using System.Runtime.InteropServices;

public class OrderT : IDisposable {
  /// <summary>
  /// Native pointer held in a HandleRef with this wrapper as its owner, so the wrapper stays
  /// reachable while a native call that takes it is still running; Dispose sets it to IntPtr.Zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native order on Dispose; false for wrappers handed back
  /// by the chained setters, whose native object is left alone.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer; cMemoryOwn decides whether Dispose will call delete_OrderT
  /// on it.
  /// </summary>
  internal OrderT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass an order into native calls; a null OrderT becomes a zero handle
  /// rather than causing a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(OrderT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs when the wrapper is collected without an explicit Dispose, so an owned native order is
  /// still deleted.
  /// </summary>
  ~OrderT() {
    Dispose();
  }

  /// <summary>
  /// Frees the native order at most once: the zero-handle check makes later calls do nothing, and a
  /// non-owning wrapper only drops its pointer.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call, so even if delete_OrderT throws and the
          // handle is not reset, a later Dispose will not call it a second time.
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_OrderT(swigCPtr);
        }
        // Zeroing the handle makes every further Dispose skip the delete branch; after this,
        // member calls pass IntPtr.Zero to the native side.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called on every path, including for non-owning wrappers, so the finalizer does not run
      // Dispose again once it has been called directly.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Reads the order type as an int and casts it; the cast does no range check, so an unknown
  /// native value comes back as an undefined OrderType value.
  /// </summary>
  public OrderType Type() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Type(swigCPtr);
    // A pending exception recorded during the native call is retrieved and thrown here, so the
    // value read above is discarded when the call failed; every member below repeats this check
    // right after its native call.
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return (OrderType)ret;
  }

  /// <summary>
  /// Sets the instrument from a string and returns a non-owning OrderT wrapping whatever pointer
  /// the native call returns, so calls like order.Instrument(s).Side(x) chain; disposing that
  /// result never deletes the native object. Unlike Instrument(), it does not turn a zero pointer
  /// into null.
  /// </summary>
  public OrderT Instrument(string arg0) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Instrument__SWIG_0(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns null when the native call yields a zero pointer; otherwise an InstrumentT whose
  /// Dispose will not delete the native instrument.
  /// </summary>
  public InstrumentT Instrument() {
    IntPtr cPtr = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Instrument__SWIG_1(swigCPtr);
    InstrumentT ret = (cPtr == IntPtr.Zero) ? null : new InstrumentT(cPtr, false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same chaining pattern as Instrument(string), with the account given as a string.
  /// </summary>
  public OrderT Account(string arg0) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Account__SWIG_0(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Mirrors Instrument(): null for a zero pointer, else a non-owning TradingAccountT.
  /// </summary>
  public TradingAccountT Account() {
    IntPtr cPtr = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Account__SWIG_1(swigCPtr);
    TradingAccountT ret = (cPtr == IntPtr.Zero) ? null : new TradingAccountT(cPtr, false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The enum is passed as its int value, with no range check on this side.
  /// </summary>
  public OrderT Side(TradeSide arg0) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Side__SWIG_0(swigCPtr, (int)arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradeSide Side() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Side__SWIG_1(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return (TradeSide)ret;
  }

  /// <summary>
  /// No value is cached; each call reads the native order again.
  /// </summary>
  public OrderStatus Status() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Status(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return (OrderStatus)ret;
  }

  public bool IsFinal() {
    bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_IsFinal(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This form also sends GTD as a 64-bit value alongside the duration; the single-argument
  /// overload below sends only the duration.
  /// </summary>
  public OrderT Duration(OrderDuration arg0, long GTD) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Duration__SWIG_0(swigCPtr, (int)arg0, GTD), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public OrderT Duration(OrderDuration arg0) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Duration__SWIG_1(swigCPtr, (int)arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Duration can also be given as a string, passed to native code unchanged.
  /// </summary>
  public OrderT Duration(string arg0) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Duration__SWIG_2(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns only the duration enum; no member of this class reads back the GTD value.
  /// </summary>
  public OrderDuration Duration() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Duration__SWIG_3(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return (OrderDuration)ret;
  }

  /// <summary>
  /// Size comes from a StudyT rather than a number; StudyT.getCPtr turns a null study into a zero
  /// handle, and size_type is passed as its int value.
  /// </summary>
  public OrderT Size(StudyT size_study, OrderSizeType size_type) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Size__SWIG_0(swigCPtr, StudyT.getCPtr(size_study), (int)size_type), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public OrderT Size(StudyT size_study) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Size__SWIG_1(swigCPtr, StudyT.getCPtr(size_study)), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike the setters, this passes true as the ownership flag when wrapping the returned pointer;
  /// a zero pointer is still wrapped rather than mapped to null.
  /// </summary>
  public StudyT ActiveSize() {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_ActiveSize(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Size() returns the current int size while Size(StudyT) sets it from a study; ActiveSize()
  /// returns a study instead of a number.
  /// </summary>
  public int Size() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Size__SWIG_2(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes a plain int, unlike Size, and returns the usual non-owning chained wrapper.
  /// </summary>
  public OrderT VisibleSize(int visible_size) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_VisibleSize__SWIG_0(swigCPtr, visible_size), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int VisibleSize() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_VisibleSize__SWIG_1(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Set and Reset each pass one ExecutionInstruction as an int; ResetAllExecutionInstructions
  /// takes none; all three chain like the other setters.
  /// </summary>
  public OrderT SetExecutionInstruction(ExecutionInstruction arg0) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_SetExecutionInstruction(swigCPtr, (int)arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public OrderT ResetExecutionInstruction(ExecutionInstruction arg0) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_ResetExecutionInstruction(swigCPtr, (int)arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public OrderT ResetAllExecutionInstructions() {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_ResetAllExecutionInstructions(swigCPtr), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the raw int from native code with no cast to ExecutionInstruction, so callers must
  /// interpret the value themselves.
  /// </summary>
  public int ExecutionInstructions() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_ExecutionInstructions(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public OrderT OpenCloseInstruction(OrderOpenCloseInstruction arg0) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_OpenCloseInstruction__SWIG_0(swigCPtr, (int)arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public OrderOpenCloseInstruction OpenCloseInstruction() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_OpenCloseInstruction__SWIG_1(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return (OrderOpenCloseInstruction)ret;
  }

  /// <summary>
  /// The Ex members repeat the set, reset and read pattern with ExecutionInstructionEx values,
  /// through separate native entry points.
  /// </summary>
  public OrderT SetExecutionInstructionEx(ExecutionInstructionEx arg0) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_SetExecutionInstructionEx(swigCPtr, (int)arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public OrderT ResetExecutionInstructionEx(ExecutionInstructionEx arg0) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_ResetExecutionInstructionEx(swigCPtr, (int)arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public OrderT ResetAllExecutionInstructionsEx() {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_ResetAllExecutionInstructionsEx(swigCPtr), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int ExecutionInstructionsEx() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_ExecutionInstructionsEx(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The setter takes ticks while the getter is named TrailingOffset; both are plain ints passed
  /// straight to and from native code with no conversion here.
  /// </summary>
  public OrderT TrailingOffsetTicks(int offset) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_TrailingOffsetTicks(swigCPtr, offset), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int TrailingOffset() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_TrailingOffset(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public OrderT TrailingPeg(TrailPeg arg0) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_TrailingPeg__SWIG_0(swigCPtr, (int)arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TrailPeg TrailingPeg() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_TrailingPeg__SWIG_1(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return (TrailPeg)ret;
  }

  public OrderT TriggerQuantity(int qty) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_TriggerQuantity__SWIG_0(swigCPtr, qty), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int TriggerQuantity() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_TriggerQuantity__SWIG_1(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// LocateID is the only argument; the string is marshaled to native code and read back through
  /// LocateID().
  /// </summary>
  public OrderT ShortSale(string LocateID) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_ShortSale(swigCPtr, LocateID), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string LocateID() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_LocateID(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Limit, like Stop below, takes a StudyT for the price; the double getter returns a number while
  /// ActiveLimit returns a StudyT built with the ownership flag set.
  /// </summary>
  public OrderT Limit(StudyT limit_price_study) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Limit__SWIG_0(swigCPtr, StudyT.getCPtr(limit_price_study)), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT ActiveLimit() {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_ActiveLimit(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double Limit() {
    double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Limit__SWIG_1(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public OrderT Stop(StudyT stop_price_study) {
    OrderT ret = new OrderT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Stop__SWIG_0(swigCPtr, StudyT.getCPtr(stop_price_study)), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT ActiveStop() {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_ActiveStop(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double Stop() {
    double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Stop__SWIG_1(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// WhenPlace and WhenCancel wrap their pointers with the ownership flag set, as the Active*
  /// members do; each call creates a new wrapper.
  /// </summary>
  public StudyT WhenPlace() {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_WhenPlace(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT WhenCancel() {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_WhenCancel(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both times come back as raw 64-bit values; no unit or epoch conversion is done here.
  /// </summary>
  public long PlaceTime() {
    long ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_PlaceTime(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public long LastChangeTime() {
    long ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_LastChangeTime(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unsigned count straight from native code, so it is never negative.
  /// </summary>
  public uint FillsCount() {
    uint ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_FillsCount(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Failure and Log return marshaled strings; the managed side adds no formatting.
  /// </summary>
  public string Failure() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Failure(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string Log() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_Log(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Property view alongside Type(); read-only here, going through a separate native getter.
  /// </summary>
  public OrderType OType {
    get {
      int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_OType_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return (OrderType)ret;
    } 
  }

  /// <summary>
  /// Assigning sends the enum as an int through OrderT_OSide_set, then checks for a pending native
  /// error as the methods do.
  /// </summary>
  public TradeSide OSide {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_OSide_set(swigCPtr, (int)value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_OSide_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return (TradeSide)ret;
    } 
  }

  /// <summary>
  /// Same get and set pattern as OSide, for the duration.
  /// </summary>
  public OrderDuration ODur {
    set {
      rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_ODur_set(swigCPtr, (int)value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_ODur_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return (OrderDuration)ret;
    } 
  }

  /// <summary>
  /// OSize, OLimit and OStop are read-only properties backed by their own native getters, separate
  /// from Size(), Limit() and Stop().
  /// </summary>
  public int OSize {
    get {
      int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_OSize_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double OLimit {
    get {
      double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_OLimit_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double OStop {
    get {
      double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderT_OStop_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Creates a new native order and owns it, so Dispose or the finalizer deletes it; the
  /// pending-exception check runs after the chained constructor has already wrapped the pointer.
  /// </summary>
  public OrderT() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_OrderT(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
