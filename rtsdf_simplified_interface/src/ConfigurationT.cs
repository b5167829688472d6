/*
 * Wraps a native configuration object, built from a single string, and reads typed values from it
 * by key. The public constructor creates the native object and takes ownership of it, so Dispose,
 * called directly or by the finalizer, deletes it once and then zeroes the handle. Each getter
 * passes the stored handle and the key to its own native entry point. Before it returns, it
 * rethrows any exception the native call left pending, so errors reach the caller as .NET
 * exceptions rather than as a returned value.
 */
namespace rtsdf_simplified_interface {

using System;
using System.Runtime.InteropServices;

public class ConfigurationT : IDisposable {
  /// <summary>
  /// Pointer to the native object, held in a HandleRef so this wrapper cannot be collected while a
  /// native call that received the handle is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; Dispose clears it before deleting
  /// so the delete cannot run twice.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Only wraps an existing pointer; ownership is decided by the caller through cMemoryOwn.
  /// </summary>
  internal ConfigurationT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, which is what the native call then receives.
  /// </summary>
  internal static HandleRef getCPtr(ConfigurationT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer uses the same path as Dispose, so an undisposed owned object is still deleted
  /// when it is collected.
  /// </summary>
  ~ConfigurationT() {
    Dispose();
  }

  /// <summary>
  /// The lock serialises concurrent Dispose calls. A second call finds a zero handle and only
  /// suppresses finalization again.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_ConfigurationT(swigCPtr);
        }
        // The handle is zeroed even when it is not owned, so the wrapper is unusable after Dispose
        // either way.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The native constructor runs before the body. If it fails, the wrapper already exists and the
  /// pending exception is thrown from the body.
  /// </summary>
  public ConfigurationT(string arg0) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_ConfigurationT(arg0), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetBool(string key) {
    bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.ConfigurationT_GetBool__SWIG_0(swigCPtr, key);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Calls a separate native entry point that also receives default_value. Exceptions are checked
  /// the same way as in the one-argument form.
  /// </summary>
  public bool GetBool(string key, bool default_value) {
    bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.ConfigurationT_GetBool__SWIG_1(swigCPtr, key, default_value);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int GetInt(string key) {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.ConfigurationT_GetInt__SWIG_0(swigCPtr, key);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int GetInt(string key, int default_value) {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.ConfigurationT_GetInt__SWIG_1(swigCPtr, key, default_value);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double GetDouble(string key) {
    double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.ConfigurationT_GetDouble__SWIG_0(swigCPtr, key);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double GetDouble(string key, double default_value) {
    double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.ConfigurationT_GetDouble__SWIG_1(swigCPtr, key, default_value);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string GetString(string key) {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.ConfigurationT_GetString__SWIG_0(swigCPtr, key);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null key or default_value is passed through unchanged, and the native side decides what it
  /// means.
  /// </summary>
  public string GetString(string key, string default_value) {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.ConfigurationT_GetString__SWIG_1(swigCPtr, key, default_value);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
