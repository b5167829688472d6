/*
 * Wraps a native trade exit so managed code can build it by chained calls. The constructor hands
 * an upcast pointer to TradeT and keeps the exit's own handle. Dispose deletes through the exit's
 * own delete entry when this wrapper owns the object, then lets TradeT's Dispose run. Each builder
 * passes both native pointers to its PINVOKE entry and throws any exception that a native callback
 * left pending.
 */
namespace rtsdf_simplified_interface {

/// <summary>
/// An exit rule of a trade entry. Buy, Sell, PrototypeOrder and When return a non-owning wrapper
/// of this same exit, so calls can be chained.
/// </summary>
public class TradeExitT : TradeT {
  /// <summary>
  /// The exit's own native pointer; TradeT keeps the pointer that TradeExitT_SWIGUpcast returned.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  internal TradeExitT(global::System.IntPtr cPtr, bool cMemoryOwn) : base(rtsdf_simplified_interface_charp_proxyPINVOKE.TradeExitT_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null exit becomes a zero handle, so native code receives a null pointer.
  /// </summary>
  internal static new global::System.Runtime.InteropServices.HandleRef getCPtr(TradeExitT obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~TradeExitT() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        // Clearing the base's swigCMemOwn first leaves base.Dispose nothing to delete.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_TradeExitT(swigCPtr);
        }
        // With the handle zeroed, a second Dispose, such as the finalizer's, skips the delete.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public TradeExitT Buy(OrderT order) {
    // With cMemoryOwn false, a chain such as exit.Buy(o).When(s) creates no second owner of the
    // same native exit, so dropping the returned wrappers deletes nothing.
    TradeExitT ret = new TradeExitT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradeExitT_Buy(swigCPtr, OrderT.getCPtr(order)), false);
    // A native error reaches this thread as a pending exception through the callbacks; it is
    // thrown here before ret is returned.
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradeExitT Sell(OrderT order) {
    TradeExitT ret = new TradeExitT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradeExitT_Sell(swigCPtr, OrderT.getCPtr(order)), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradeExitT PrototypeOrder(OrderT order) {
    TradeExitT ret = new TradeExitT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradeExitT_PrototypeOrder(swigCPtr, OrderT.getCPtr(order)), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradeExitT When(StudyT condition) {
    TradeExitT ret = new TradeExitT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradeExitT_When(swigCPtr, StudyT.getCPtr(condition)), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
