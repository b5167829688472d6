namespace rtsdf_simplified_interface {

/// <summary>
/// The values an order replace may change, passed to OrderRouterT.ReplaceOrder. The native
/// constructor takes (int, int, double, double) with trailing defaults; the meaning of each
/// argument is not known here, so they keep SWIG's positional names.
/// </summary>
public class OrderReplacibleT : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal OrderReplacibleT(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(OrderReplacibleT obj) {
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
      global::System.GC.SuppressFinalize(this);
    }
  }

  public OrderReplacibleT(int arg0, int arg1, double arg2, double arg3) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_OrderReplacibleT__SWIG_0(arg0, arg1, arg2, arg3), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each shorter overload leaves the omitted trailing arguments to their native defaults.
  /// </summary>
  public OrderReplacibleT(int arg0, int arg1, double arg2) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_OrderReplacibleT__SWIG_1(arg0, arg1, arg2), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public OrderReplacibleT(int arg0, int arg1) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_OrderReplacibleT__SWIG_2(arg0, arg1), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public OrderReplacibleT(int arg0) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_OrderReplacibleT__SWIG_3(arg0), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public OrderReplacibleT() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_OrderReplacibleT__SWIG_4(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
