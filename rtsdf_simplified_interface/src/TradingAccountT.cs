/*
 * Wraps a native trading account object behind a HandleRef, with the same ownership and disposal
 * rules as OrderT. The public constructors create and own the native object, while wrappers built
 * from an existing pointer can be non-owning. Each getter reads the native account and rethrows
 * any pending native exception.
 */
namespace rtsdf_simplified_interface {
using System;
using System.Runtime.InteropServices;

public class TradingAccountT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn is false for instances created by OrderT.Account(), so disposing them never deletes
  /// the native account.
  /// </summary>
  internal TradingAccountT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TradingAccountT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TradingAccountT() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native account only when this wrapper owns it, then zeroes the handle so repeat
  /// calls do nothing.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_TradingAccountT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public TradingAccountT() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_TradingAccountT__SWIG_0(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds the native account from a string passed unchanged to native code; the parameterless
  /// constructor creates one with no argument.
  /// </summary>
  public TradingAccountT(string arg0) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_TradingAccountT__SWIG_1(arg0), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Id, Number, Name and Fcm each read a value from the native account on every call; nothing is
  /// cached.
  /// </summary>
  public int Id() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingAccountT_Id(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string Number() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingAccountT_Number(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string Name() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingAccountT_Name(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string Fcm() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingAccountT_Fcm(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returned straight from the native side; this wrapper keeps no resolution state of its own.
  /// </summary>
  public bool IsResolved() {
    bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.TradingAccountT_IsResolved(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
