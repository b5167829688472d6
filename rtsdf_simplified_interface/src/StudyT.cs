/*
 * Wraps a native study, a series of values with times, and lets C# build expressions over it. Each
 * arithmetic, comparison, logic, trend or crossing call hands both handles to native code and gets
 * back a new native study that the returned wrapper owns, so the caller should dispose it. Setters
 * such as Name(string), Value(double), DefaultValue and TSys(arg), and also Offset, instead return
 * a wrapper that does not own its pointer, so disposing it leaves the native object alive. C#
 * operators forward to the Op methods. Every native call is followed by a check that rethrows any
 * exception left pending.
 */
namespace rtsdf_simplified_interface {

using System;
using System.Runtime.InteropServices;

public class StudyT : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for the length of each native call that receives the
  /// handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native object. Non-owning wrappers only drop their handle.
  /// </summary>
  protected bool swigCMemOwn;

  internal StudyT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null StudyT becomes a zero handle, so a null operand reaches native code instead of failing
  /// with a NullReferenceException here.
  /// </summary>
  internal static HandleRef getCPtr(StudyT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StudyT() {
    Dispose();
  }

  /// <summary>
  /// Serialised by the lock and idempotent: ownership is cleared before delete, and the handle is
  /// zeroed whether or not it was owned.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_StudyT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates and owns a fresh native study.
  /// </summary>
  public StudyT() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_StudyT__SWIG_0(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool IsManualStudy() {
    bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_IsManualStudy(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned wrapper has ownership false. Disposing or finalizing it never deletes anything,
  /// so it cannot free the object this call acted on.
  /// </summary>
  public StudyT Name(string arg0) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_Name__SWIG_0(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string Name() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_Name__SWIG_1(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double Value() {
    double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_Value__SWIG_0(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Like Name(string), this returns a non-owning wrapper, so calls can be chained without creating
  /// objects that need disposing.
  /// </summary>
  public StudyT Value(double arg0) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_Value__SWIG_1(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Lag and offset are plain ints passed straight through; range checks, if any, are native and
  /// surface as the pending exception.
  /// </summary>
  public double ValueByLag(int lag) {
    double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_ValueByLag(swigCPtr, lag);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double ValueByOffset(int offset) {
    double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_ValueByOffset(swigCPtr, offset);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT DefaultValue(double arg0) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_DefaultValue(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Time comes back as a 64-bit integer; its unit and epoch are set natively.
  /// </summary>
  public long Time() {
    long ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_Time(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public long TimeByLag(int lag) {
    long ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_TimeByLag(swigCPtr, lag);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned TradingSystemT is owned, so the caller must dispose it or leave it to the
  /// finalizer to delete.
  /// </summary>
  public TradingSystemT TSys() {
    TradingSystemT ret = new TradingSystemT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_TSys__SWIG_0(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null trading system is sent as a zero handle. The result does not own its pointer.
  /// </summary>
  public StudyT TSys(TradingSystemT arg0) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_TSys__SWIG_1(swigCPtr, TradingSystemT.getCPtr(arg0)), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native copy constructor yields a separate object that this wrapper owns, so disposing the
  /// copy leaves other wrappers untouched.
  /// </summary>
  public StudyT(StudyT other) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_StudyT__SWIG_1(StudyT.getCPtr(other)), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each binary Op method returns a new owned study. For a + b * c, two wrappers are created and
  /// the intermediate b * c must also be disposed or left to the finalizer.
  /// </summary>
  public StudyT OpPlus(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_OpPlus(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT OpMinus(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_OpMinus(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT OpMul(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_OpMul(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT OpDiv(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_OpDiv(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// OpEq and OpNe have no == or != operator, so those operators keep comparing wrapper references.
  /// Use Eq or Ne to get a study back.
  /// </summary>
  public StudyT OpEq(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_OpEq(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT OpNe(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_OpNe(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT OpLt(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_OpLt(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT OpLe(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_OpLe(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT OpGt(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_OpGt(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT OpGe(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_OpGe(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Like the trend and crossing methods below, this takes only this study, or one other, and
  /// returns a new owned study.
  /// </summary>
  public StudyT IsTrue() {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_IsTrue(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT IsFalse() {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_IsFalse(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// &amp; and | map onto OpAnd and OpOr. Without operator true and false, &amp;&amp; and || do not
  /// compile for StudyT.
  /// </summary>
  public StudyT OpAnd(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_OpAnd(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT OpOr(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_OpOr(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT GoingUp() {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_GoingUp(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT GoingDown() {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_GoingDown(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT TurnsUp() {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_TurnsUp(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT TurnsDown() {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_TurnsDown(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT XAbove(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_XAbove(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT XBelow(StudyT other) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_XBelow(swigCPtr, StudyT.getCPtr(other)), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int Lookback() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_Lookback(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Backs the indexer. The result is owned, unlike Offset.
  /// </summary>
  public StudyT OpIdx(int arg0) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_OpIdx(swigCPtr, arg0), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StudyT Lag(int arg0) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_Lag(swigCPtr, arg0), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Ownership false here, while Lag returns an owned wrapper, so the two results must be disposed
  /// differently.
  /// </summary>
  public StudyT Offset(int arg0) {
    StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_Offset(swigCPtr, arg0), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static StudyT operator +(StudyT l, StudyT r) { return l.OpPlus(r); } 

  public static StudyT operator -(StudyT l, StudyT r) { return l.OpMinus(r); } 

  public static StudyT operator *(StudyT l, StudyT r) { return l.OpMul(r); } 

  public static StudyT operator /(StudyT l, StudyT r) { return l.OpDiv(r); } 

  /// <summary>
  /// C# requires &lt; and &gt;, and &lt;= and &gt;=, to be overloaded in pairs. All four return
  /// studies, not bools.
  /// </summary>
  public static StudyT operator <(StudyT l, StudyT r) { return l.OpLt(r); } 

  public static StudyT operator <=(StudyT l, StudyT r) { return l.OpLe(r); } 

  public static StudyT operator >(StudyT l, StudyT r) { return l.OpGt(r); } 

  public static StudyT operator >=(StudyT l, StudyT r) { return l.OpGe(r); } 

  public static StudyT operator &(StudyT l, StudyT r) { return l.OpAnd(r); } 

  public static StudyT operator |(StudyT l, StudyT r) { return l.OpOr(r); } 

  /// <summary>
  /// Static forms of Eq and Ne, for call sites that prefer a two-operand call over an instance
  /// call.
  /// </summary>
  public static StudyT Eq(StudyT l, StudyT r) { return l.OpEq(r); } 

  public static StudyT Ne(StudyT l, StudyT r) { return l.OpNe(r); } 

  public StudyT Eq(StudyT other) { return OpEq(other); }   

  public StudyT Ne(StudyT other) { return OpNe(other); } 

  /// <summary>
  /// Read-only; s[2] builds a new owned study through OpIdx on every access.
  /// </summary>
  public StudyT this[int idx] { get { return OpIdx(idx); } }

  /// <summary>
  /// Both accessors call native code on each use; there is no cached value on the C# side.
  /// </summary>
  public double SValue {
    set {
      // The setter also rethrows a pending native exception, so a rejected value surfaces as an
      // exception at assignment.
      rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_SValue_set(swigCPtr, value);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StudyT_SValue_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
