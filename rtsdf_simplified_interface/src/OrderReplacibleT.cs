/*
 * Holds a pointer to a native OrderReplacibleT and whether this wrapper owns it. Dispose, called
 * directly or by the finalizer, deletes the native object only when owned, then zeroes the handle.
 */
namespace rtsdf_simplified_interface {

/// <summary>
/// The values an order replace may change, passed to OrderRouterT.ReplaceOrder.
/// </summary>
public class OrderReplacibleT : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal OrderReplacibleT(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(OrderReplacibleT obj) {
    // A null wrapper becomes a zero handle, so native calls receive a null pointer.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~OrderReplacibleT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_OrderReplacibleT(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // Reached even when the handle was already zero, so the finalizer is skipped after any
      // Dispose.
      global::System.GC.SuppressFinalize(this);
    }
  }

}

}
