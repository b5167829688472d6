/*
 * Wraps a native continuation settings object made from a ContinuationType and up to three further
 * options. Each of the five constructors calls its own native constructor with one fewer trailing
 * argument than the last. Each takes ownership of the result, so Dispose or the finalizer deletes
 * it exactly once. Apart from the handle and ownership plumbing it offers nothing.
 */
namespace rtsdf_simplified_interface {

using System;
using System.Runtime.InteropServices;

public class ContinuationT : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native object; the public constructors always set it.
  /// </summary>
  protected bool swigCMemOwn;

  internal ContinuationT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this object to native calls; null maps to a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(ContinuationT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ContinuationT() {
    Dispose();
  }

  /// <summary>
  /// Idempotent under the lock: after the first call the handle is zero and nothing is deleted
  /// again.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_ContinuationT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The enum crosses the boundary as its int value, so the C# and native enum values must stay in
  /// step.
  /// </summary>
  public ContinuationT(ContinuationType continuation_type, bool by_month, int rollover_days_before_expiration, bool equalize_closes) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_ContinuationT__SWIG_0((int)continuation_type, by_month, rollover_days_before_expiration, equalize_closes), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Omitted trailing options are not set from C#; the native constructor chosen by this overload
  /// supplies them.
  /// </summary>
  public ContinuationT(ContinuationType continuation_type, bool by_month, int rollover_days_before_expiration) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_ContinuationT__SWIG_1((int)continuation_type, by_month, rollover_days_before_expiration), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public ContinuationT(ContinuationType continuation_type, bool by_month) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_ContinuationT__SWIG_2((int)continuation_type, by_month), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public ContinuationT(ContinuationType continuation_type) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_ContinuationT__SWIG_3((int)continuation_type), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Every option comes from the native default constructor.
  /// </summary>
  public ContinuationT() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_ContinuationT__SWIG_4(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
