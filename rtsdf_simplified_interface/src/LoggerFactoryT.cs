/*
 * Configures and runs a native logger. Settings cover a log file prefix and path, limits on log
 * age and file size, and an application name and version, while Initialize and Terminate start and
 * stop the logger. Every call passes the native pointer and rethrows any exception the native side
 * leaves pending. The class has no getters, so settings cannot be read back through it. The
 * wrapper from the public constructor owns the native logger, which is freed on Dispose or by the
 * finalizer.
 */
namespace rtsdf_simplified_interface {

public class LoggerFactoryT : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native logger.
  /// </summary>
  protected bool swigCMemOwn;

  internal LoggerFactoryT(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(LoggerFactoryT obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~LoggerFactoryT() {
    Dispose();
  }

  /// <summary>
  /// Can be repeated, because ownership is cleared before the delete and the handle is zeroed after
  /// it.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_LoggerFactoryT(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a new native logger and owns it; no configuration is applied here.
  /// </summary>
  public LoggerFactoryT() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_LoggerFactoryT(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Initialize and Terminate take no arguments and return nothing, so a failure shows up only as a
  /// rethrown native exception.
  /// </summary>
  public void Initialize() { rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerFactoryT_Initialize(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); } 

  public void Terminate() { rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerFactoryT_Terminate(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); } 

  public void LogFilePrefix(string prefix) { rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerFactoryT_LogFilePrefix(swigCPtr, prefix); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); } 

  public void LogFilePath(string path) { rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerFactoryT_LogFilePath(swigCPtr, path); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); } 

  /// <summary>
  /// Takes a uint, so a negative day count cannot be passed; what zero means is decided in native
  /// code.
  /// </summary>
  public void MaxDaysToKeepLogs(uint arg0) { rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerFactoryT_MaxDaysToKeepLogs(swigCPtr, arg0); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); } 

  /// <summary>
  /// Also a uint; its unit is set by the native side.
  /// </summary>
  public void MaxLogFileSize(uint arg0) { rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerFactoryT_MaxLogFileSize(swigCPtr, arg0); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); } 

  /// <summary>
  /// AppName and AppVersion pass their strings to the native logger unchanged.
  /// </summary>
  public void AppName(string app_name) { rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerFactoryT_AppName(swigCPtr, app_name); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); } 

  public void AppVersion(string app_version) { rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerFactoryT_AppVersion(swigCPtr, app_version); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); } 

}

}
