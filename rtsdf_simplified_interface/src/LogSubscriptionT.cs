/*
 * Wraps a native log subscription so that managed code can receive log records. The public
 * constructor creates the native object from a logger's handle. It then registers a callback only
 * when a subclass overrides OnRecord, and native code invokes that override through
 * SwigDirectorOnRecord. OnRecord itself forwards to the native implementation, and Dispose
 * releases the native object at most once, and only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace rtsdf_simplified_interface {
public class LogSubscriptionT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  internal LogSubscriptionT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LogSubscriptionT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~LogSubscriptionT() {
    Dispose();
  }

  /// <summary>
  /// Clearing swigCMemOwn before the native delete and zeroing the handle make a second Dispose a
  /// no-op. A wrapper that does not own its pointer only drops the handle.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        rtsdf_simplified_interface_charp_proxyPINVOKE.delete_LogSubscriptionT(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public LogSubscriptionT(LoggerT arg0) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_LogSubscriptionT(LoggerT.getCPtr(arg0)), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  public virtual void OnRecord(long timestamp, LogRecordType arg1, string message) {
    // When a subclass overrides OnRecord, the native base implementation is called explicitly.
    // Plain virtual dispatch on a connected object would route back into the override and repeat.
    // The record type crosses the boundary as its int value.
    if (SwigDerivedClassHasMethod("OnRecord", swigMethodTypes0)) rtsdf_simplified_interface_charp_proxyPINVOKE.LogSubscriptionT_OnRecordSwigExplicitLogSubscriptionT(swigCPtr, timestamp, (int)arg1, message); else rtsdf_simplified_interface_charp_proxyPINVOKE.LogSubscriptionT_OnRecord(swigCPtr, timestamp, (int)arg1, message);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public delegate void SwigDelegateLogSubscriptionT_0(long timestamp, int arg1, string message);

  private SwigDelegateLogSubscriptionT_0 swigDelegate0;

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnRecord", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateLogSubscriptionT_0(SwigDirectorOnRecord);
    rtsdf_simplified_interface_charp_proxyPINVOKE.LogSubscriptionT_director_connect(swigCPtr, swigDelegate0);
  }

  /// <summary>
  /// An override is detected when the exact-signature lookup on the runtime type returns a method
  /// declared below LogSubscriptionT. On the base class itself, IsSubclassOf is false.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    MethodInfo methodInfo = this.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(LogSubscriptionT));
    return hasDerivedMethod;
  }

  private void SwigDirectorOnRecord(long timestamp, int arg1, string message) {
    OnRecord(timestamp, (LogRecordType)arg1, message);
  }

  private static Type[] swigMethodTypes0 = new Type[] { typeof(long), typeof(LogRecordType), typeof(string) };
}

}
