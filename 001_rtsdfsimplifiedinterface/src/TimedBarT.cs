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

  /// <summary>
  /// duration_in_minutes is a count of minutes. Only the native pointers of instrument,
  /// continuation and session are passed.
  /// </summary>
  public TimedBarT(int duration_in_minutes, InstrumentT instrument, ContinuationT continuation, SessionT session) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_TimedBarT__SWIG_0(duration_in_minutes, InstrumentT.getCPtr(instrument), ContinuationT.getCPtr(continuation), SessionT.getCPtr(session)), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// duration is a TimeBarDuration code, sent as its numeric value.
  /// </summary>
  public TimedBarT(TimeBarDuration duration, InstrumentT instrument, ContinuationT continuation, SessionT session) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_TimedBarT__SWIG_1((int)duration, InstrumentT.getCPtr(instrument), ContinuationT.getCPtr(continuation), SessionT.getCPtr(session)), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public int get__Duration() { int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TimedBarT_get__Duration(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  public int Duration { get { int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TimedBarT_Duration_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 
}

}

}
