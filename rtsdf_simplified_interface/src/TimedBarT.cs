namespace rtsdf_simplified_interface {

/// <summary>
/// Time-based bar. As in CVBarT, the base BarT holds the upcast pointer while this class keeps the
/// derived one.
/// </summary>
public class TimedBarT : BarT {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  internal TimedBarT(global::System.IntPtr cPtr, bool cMemoryOwn) : base(rtsdf_simplified_interface_charp_proxyPINVOKE.TimedBarT_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static new global::System.Runtime.InteropServices.HandleRef getCPtr(TimedBarT obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~TimedBarT() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        // Clearing the base's swigCMemOwn first leaves base.Dispose nothing to delete.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_TimedBarT(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

}

}
