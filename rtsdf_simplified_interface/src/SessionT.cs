/*
 * Wraps a native trading session that can be built with or without a name and reports its name and
 * its current start time. Calls pass the native pointer and rethrow any pending native exception.
 * The wrapper from either public constructor owns the native session until Dispose or the
 * finalizer frees it.
 */
namespace rtsdf_simplified_interface {

public class SessionT : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SessionT(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(SessionT obj) {
    // A null session becomes a zero pointer, which CVBarT's constructor passes on when it is given
    // no session.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~SessionT() {
    Dispose();
  }

  /// <summary>
  /// Ownership is cleared before the delete and the handle is zeroed after it, so a second call
  /// frees nothing.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_SessionT(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public SessionT(string session_name) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_SessionT__SWIG_0(session_name), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a session with no name supplied; any default comes from native code.
  /// </summary>
  public SessionT() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_SessionT__SWIG_1(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public string get__Name() { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.SessionT_get__Name(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// Each call returns a new StudyT that owns the native object it wraps, so the caller should
  /// dispose it. Repeated calls create separate wrappers.
  /// </summary>
  public StudyT get__CurrentSessionStartTime() { StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.SessionT_get__CurrentSessionStartTime(swigCPtr), true); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// Reads through its own native entry point, separate from the one get__Name uses.
  /// </summary>
  public string Name { get { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.SessionT_Name_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 
}

}

}
