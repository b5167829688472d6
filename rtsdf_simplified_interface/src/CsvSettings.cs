/*
 * Keeps CSV output settings (file name, directory and separator) in a native object and reads and
 * changes them through native calls. Each getter returns the native value directly. Each setter
 * returns a new CsvSettings wrapper around the pointer the native call hands back, so setter calls
 * can be chained. Only the wrapper built by the public constructor owns its native object; the
 * wrappers returned by setters never delete theirs.
 */
namespace rtsdf_simplified_interface {

public class CsvSettings : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True only when Dispose should delete the native object.
  /// </summary>
  protected bool swigCMemOwn;

  internal CsvSettings(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(CsvSettings obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~CsvSettings() {
    Dispose();
  }

  /// <summary>
  /// Can be called more than once, because the handle is zeroed after the first call and the
  /// finalizer's later call finds nothing to free.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_CsvSettings(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public string FileName() { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.CsvSettings_FileName__SWIG_0(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  public string DirPath() { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.CsvSettings_DirPath__SWIG_0(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// There is no matching setter; the value is read from the native object as it stands.
  /// </summary>
  public string FilePath() { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.CsvSettings_FilePath(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// Returns a single char, while the matching setter takes a string.
  /// </summary>
  public char Separator() { char ret = rtsdf_simplified_interface_charp_proxyPINVOKE.CsvSettings_Separator__SWIG_0(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// The wrapper is built with ownership false, so disposing it leaves the native object alone. It
  /// must not be used after the object it points to has been freed.
  /// </summary>
  public CsvSettings FileName(string arg0) { CsvSettings ret = new CsvSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.CsvSettings_FileName__SWIG_1(swigCPtr, arg0), false); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  public CsvSettings DirPath(string arg0) { CsvSettings ret = new CsvSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.CsvSettings_DirPath__SWIG_1(swigCPtr, arg0), false); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// Takes a string even though Separator() returns a char.
  /// </summary>
  public CsvSettings Separator(string arg0) { CsvSettings ret = new CsvSettings(rtsdf_simplified_interface_charp_proxyPINVOKE.CsvSettings_Separator__SWIG_1(swigCPtr, arg0), false); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  public bool IsSet() { bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.CsvSettings_IsSet(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// Creates a fresh native object and owns it, so it is freed on Dispose or by the finalizer.
  /// </summary>
  public CsvSettings() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_CsvSettings(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
