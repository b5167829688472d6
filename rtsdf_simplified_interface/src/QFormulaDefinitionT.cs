/*
 * Wraps a native formula-definition object behind a managed handle, and sends creation, reads and
 * deletion through the static P/Invoke class. Each constructor asks native code to build the
 * object, then keeps the returned pointer as owned. After each native call, it rethrows any
 * exception the native side left pending. The get__ methods and the properties both read that same
 * native object through the stored handle, and Dispose or the finalizer frees it only when this
 * wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace rtsdf_simplified_interface {

public class QFormulaDefinitionT : IDisposable {
  /// <summary>
  /// Ties the native pointer to this wrapper so the garbage collector keeps the wrapper alive
  /// during a native call that uses it; holds a zero pointer after disposal.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; a wrapper made with false leaves
  /// deletion to whoever owns the pointer.
  /// </summary>
  protected bool swigCMemOwn;

  internal QFormulaDefinitionT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code is handed a null pointer instead of this
  /// method throwing.
  /// </summary>
  internal static HandleRef getCPtr(QFormulaDefinitionT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Covers callers who never call Dispose; SuppressFinalize in Dispose stops this from running
  /// again afterward.
  /// </summary>
  ~QFormulaDefinitionT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // Clearing ownership before the delete call means a repeated Dispose cannot delete the
          // same native object twice.
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_QFormulaDefinitionT(swigCPtr);
        }
        // The handle is zeroed even for non-owned pointers, so accessors called after Dispose pass
        // a null pointer to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The chained this(...) runs the native constructor first and records ownership as true; only
  /// then does the body check for a native error.
  /// </summary>
  public QFormulaDefinitionT(string name, string expression, int number, string execution_pattern) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_QFormulaDefinitionT__SWIG_0(name, expression, number, execution_pattern), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each shorter overload calls its own native entry point, and any value it omits is left to that
  /// entry point.
  /// </summary>
  public QFormulaDefinitionT(string name, string expression, int number) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_QFormulaDefinitionT__SWIG_1(name, expression, number), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public QFormulaDefinitionT(string name, string expression) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_QFormulaDefinitionT__SWIG_2(name, expression), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public QFormulaDefinitionT(string name) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_QFormulaDefinitionT__SWIG_3(name), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public QFormulaDefinitionT() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_QFormulaDefinitionT__SWIG_4(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reads through swigCPtr on every call, with no caching, so each call is a fresh native read.
  /// </summary>
  public string get__Name() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionT_get__Name(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string get__Expression() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionT_get__Expression(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int get__Number() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionT_get__Number(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string get__ExecutionPattern() {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionT_get__ExecutionPattern(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The properties have getters only, so from this code the fields can be set only through the
  /// constructor arguments.
  /// </summary>
  public string Name { 
    get {
      string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionT_Name_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string Expression { 
    get {
      string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionT_Expression_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int Number { 
    get {
      int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionT_Number_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string ExecutionPattern { 
    get {
      string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionT_ExecutionPattern_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
