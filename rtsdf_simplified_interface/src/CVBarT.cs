/*
 * Wraps a native bar object built from a volume, a volume type and two flags, and bound to an
 * instrument, a continuation and a session. Each getter passes the native pointer held in
 * swigCPtr, then rethrows any exception the native side left pending, so native errors reach the
 * caller as managed exceptions. Disposal, whether explicit or from the finalizer, frees the native
 * object once and then hands off to BarT's own cleanup.
 */
namespace rtsdf_simplified_interface {

public class CVBarT : BarT {
  /// <summary>
  /// Points at this derived native object. The base class is given the upcast pointer instead, so
  /// the two values may differ.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// The upcast call turns the pointer into its BarT view before the base constructor stores it.
  /// </summary>
  internal CVBarT(global::System.IntPtr cPtr, bool cMemoryOwn) : base(rtsdf_simplified_interface_charp_proxyPINVOKE.CVBarT_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, which the native side receives as a null pointer.
  /// </summary>
  internal static new global::System.Runtime.InteropServices.HandleRef getCPtr(CVBarT obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~CVBarT() {
    Dispose();
  }

  /// <summary>
  /// The lock and the zero check make repeated calls harmless, because only the first call with an
  /// owned pointer deletes it. swigCMemOwn is inherited from BarT, so it is cleared here before
  /// base.Dispose runs.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_CVBarT(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// volume_type crosses to native code as an int. A null instrument, continuation or session is
  /// passed as a zero pointer, and the new wrapper owns the native bar.
  /// </summary>
  public CVBarT(uint volume, CVBarVolumeType volume_type, bool flat_ticks, bool aggressive, InstrumentT instrument, ContinuationT continuation, SessionT session) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_CVBarT(volume, (int)volume_type, flat_ticks, aggressive, InstrumentT.getCPtr(instrument), ContinuationT.getCPtr(continuation), SessionT.getCPtr(session)), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint get__Volume() { uint ret = rtsdf_simplified_interface_charp_proxyPINVOKE.CVBarT_get__Volume(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// The int is cast back without any check, so a value outside the enum's defined members still
  /// comes back as a CVBarVolumeType.
  /// </summary>
  public CVBarVolumeType get__VolumeType() { int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.CVBarT_get__VolumeType(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return (CVBarVolumeType)ret; } 

  public bool get__IsFlatTicks() { bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.CVBarT_get__IsFlatTicks(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  public bool get__IsAggressive() { bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.CVBarT_get__IsAggressive(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// Reads through its own native entry point, separate from the one get__Volume uses.
  /// </summary>
  public uint Volume { get { uint ret = rtsdf_simplified_interface_charp_proxyPINVOKE.CVBarT_Volume_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 
}

  public CVBarVolumeType VolumeType { get { int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.CVBarT_VolumeType_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return (CVBarVolumeType)ret; } 
}

  public bool IsFlatTicks { get { bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.CVBarT_IsFlatTicks_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 
}

  public bool IsAggressive { get { bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.CVBarT_IsAggressive_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 
}

}

}
