/*
 * Wraps a native order router object so that C# code can use it and also subclass it: every call
 * goes through the P/Invoke class and then rethrows any exception the native side left pending.
 * The public constructor creates and owns the native object, then registers callbacks for only
 * those virtual methods a subclass overrides. Native code can then call back into the C#
 * overrides. Each base virtual method checks for an override to decide which native entry point to
 * call. Dispose releases the native object only when this proxy owns it.
 */
namespace rtsdf_simplified_interface {

using System;
using System.Runtime.InteropServices;

public class OrderRouterT : IDisposable {
  /// <summary>
  /// Native object pointer, paired with this proxy; a zero handle means it is disposed or empty.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; when false, the pointer is borrowed.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// Delegates handed to native code are kept in fields so they stay reachable for the proxy's
  /// lifetime; a field stays null when the matching method is not overridden.
  /// </summary>
  private SwigDelegateOrderRouterT_0 swigDelegate0;
  private SwigDelegateOrderRouterT_1 swigDelegate1;
  private SwigDelegateOrderRouterT_2 swigDelegate2;
  private SwigDelegateOrderRouterT_3 swigDelegate3;
  private SwigDelegateOrderRouterT_4 swigDelegate4;
  private SwigDelegateOrderRouterT_5 swigDelegate5;
  private SwigDelegateOrderRouterT_6 swigDelegate6;

  internal OrderRouterT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Passing null yields a zero handle, so native code receives a null pointer rather than a C#
  /// exception.
  /// </summary>
  internal static HandleRef getCPtr(OrderRouterT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~OrderRouterT() {
    Dispose();
  }

  /// <summary>
  /// Ownership is cleared before the delete call and the handle is zeroed, so a second Dispose or
  /// the finalizer never deletes the same native object twice.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_OrderRouterT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The new native object is owned (true), and callbacks are connected only after the pending
  /// exception check, so a failed construction registers nothing.
  /// </summary>
  public OrderRouterT() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_OrderRouterT(), true) {
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      SwigDirectorConnect();
  }

  /// <summary>
  /// Setter overload paired with the getter below; neither is virtual, so subclasses cannot
  /// redirect them.
  /// </summary>
  public void WaitTimeoutMls(int arg0) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_WaitTimeoutMls__SWIG_0(swigCPtr, arg0);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public int WaitTimeoutMls() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_WaitTimeoutMls__SWIG_1(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void MaxTransactionsPerSecond(int arg0) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_MaxTransactionsPerSecond__SWIG_0(swigCPtr, arg0);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public int MaxTransactionsPerSecond() {
    int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_MaxTransactionsPerSecond__SWIG_1(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool IsInitialized() {
    // If a subclass overrides this method, the explicit base entry point is called so native code
    // runs its own implementation instead of dispatching back into the C# override and looping.
    // Otherwise the ordinary virtual native call is used.
    bool ret = (SwigDerivedClassHasMethod("IsInitialized", swigMethodTypes0)) ? rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_IsInitializedSwigExplicitOrderRouterT(swigCPtr) : rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_IsInitialized(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void Initialize(LoggerT arg0) {
    // A null logger reaches native code as a zero pointer through LoggerT.getCPtr.
    if (SwigDerivedClassHasMethod("Initialize", swigMethodTypes1)) rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_InitializeSwigExplicitOrderRouterT(swigCPtr, LoggerT.getCPtr(arg0)); else rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_Initialize(swigCPtr, LoggerT.getCPtr(arg0));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void Terminate() {
    if (SwigDerivedClassHasMethod("Terminate", swigMethodTypes2)) rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_TerminateSwigExplicitOrderRouterT(swigCPtr); else rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_Terminate(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual StudyT IsConnected() {
    // The returned native pointer is wrapped as owned (true), so disposing the StudyT deletes that
    // native object.
    StudyT ret = new StudyT((SwigDerivedClassHasMethod("IsConnected", swigMethodTypes3)) ? rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_IsConnectedSwigExplicitOrderRouterT(swigCPtr) : rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_IsConnected(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void PlaceOrder(OrderT arg0) {
    if (SwigDerivedClassHasMethod("PlaceOrder", swigMethodTypes4)) rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_PlaceOrderSwigExplicitOrderRouterT(swigCPtr, OrderT.getCPtr(arg0)); else rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_PlaceOrder(swigCPtr, OrderT.getCPtr(arg0));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void ReplaceOrder(OrderT arg0, OrderReplacibleT arg1) {
    if (SwigDerivedClassHasMethod("ReplaceOrder", swigMethodTypes5)) rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_ReplaceOrderSwigExplicitOrderRouterT(swigCPtr, OrderT.getCPtr(arg0), OrderReplacibleT.getCPtr(arg1)); else rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_ReplaceOrder(swigCPtr, OrderT.getCPtr(arg0), OrderReplacibleT.getCPtr(arg1));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void CancelOrder(OrderT arg0) {
    if (SwigDerivedClassHasMethod("CancelOrder", swigMethodTypes6)) rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_CancelOrderSwigExplicitOrderRouterT(swigCPtr, OrderT.getCPtr(arg0)); else rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_CancelOrder(swigCPtr, OrderT.getCPtr(arg0));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public StringMap EnvironmentInfo() {
    // The map is wrapped as owned, so the caller's StringMap releases the native copy when
    // disposed.
    StringMap ret = new StringMap(rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_EnvironmentInfo(swigCPtr), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Methods that are not overridden get null delegates, and native code keeps its own behaviour
  /// for those slots. For example, a subclass that overrides only PlaceOrder registers
  /// swigDelegate4 alone.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("IsInitialized", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateOrderRouterT_0(SwigDirectorIsInitialized);
    if (SwigDerivedClassHasMethod("Initialize", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateOrderRouterT_1(SwigDirectorInitialize);
    if (SwigDerivedClassHasMethod("Terminate", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateOrderRouterT_2(SwigDirectorTerminate);
    if (SwigDerivedClassHasMethod("IsConnected", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateOrderRouterT_3(SwigDirectorIsConnected);
    if (SwigDerivedClassHasMethod("PlaceOrder", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateOrderRouterT_4(SwigDirectorPlaceOrder);
    if (SwigDerivedClassHasMethod("ReplaceOrder", swigMethodTypes5))
      swigDelegate5 = new SwigDelegateOrderRouterT_5(SwigDirectorReplaceOrder);
    if (SwigDerivedClassHasMethod("CancelOrder", swigMethodTypes6))
      swigDelegate6 = new SwigDelegateOrderRouterT_6(SwigDirectorCancelOrder);
    rtsdf_simplified_interface_charp_proxyPINVOKE.OrderRouterT_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6);
  }

  /// <summary>
  /// Looks up the method with the exact parameter types on the runtime type. IsSubclassOf is false
  /// for OrderRouterT itself. For MyRouter : OrderRouterT overriding PlaceOrder(OrderT),
  /// DeclaringType is MyRouter, so the result is true. For a non-overridden IsInitialized,
  /// DeclaringType is OrderRouterT, so the result is false.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(OrderRouterT));
    return hasDerivedMethod;
  }

  private bool SwigDirectorIsInitialized() {
    return IsInitialized();
  }

  /// <summary>
  /// Native pointers passed into callbacks are wrapped as non-owning (false), so disposing these
  /// temporary proxies never deletes objects the native caller still holds.
  /// </summary>
  private void SwigDirectorInitialize(IntPtr arg0) {
    Initialize(new LoggerT(arg0, false));
  }

  private void SwigDirectorTerminate() {
    Terminate();
  }

  private IntPtr SwigDirectorIsConnected() {
    // Only the raw handle of the returned StudyT goes back to native code.
    return StudyT.getCPtr(IsConnected()).Handle;
  }

  private void SwigDirectorPlaceOrder(IntPtr arg0) {
    PlaceOrder(new OrderT(arg0, false));
  }

  private void SwigDirectorReplaceOrder(IntPtr arg0, IntPtr arg1) {
    ReplaceOrder(new OrderT(arg0, false), new OrderReplacibleT(arg1, false));
  }

  private void SwigDirectorCancelOrder(IntPtr arg0) {
    CancelOrder(new OrderT(arg0, false));
  }

  /// <summary>
  /// Parameter signatures for the reflection lookup; the number in each name matches the delegate
  /// and director method with the same number.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(LoggerT) };
  private static Type[] swigMethodTypes2 = new Type[] { };
  private static Type[] swigMethodTypes3 = new Type[] { };
  private static Type[] swigMethodTypes4 = new Type[] { typeof(OrderT) };
  private static Type[] swigMethodTypes5 = new Type[] { typeof(OrderT), typeof(OrderReplacibleT) };
  private static Type[] swigMethodTypes6 = new Type[] { typeof(OrderT) };
  /// <summary>
  /// Callback signatures native code invokes; object arguments and results cross as raw IntPtr
  /// values.
  /// </summary>
  public delegate bool SwigDelegateOrderRouterT_0();
  public delegate void SwigDelegateOrderRouterT_1(IntPtr arg0);
  public delegate void SwigDelegateOrderRouterT_2();
  public delegate IntPtr SwigDelegateOrderRouterT_3();
  public delegate void SwigDelegateOrderRouterT_4(IntPtr arg0);
  public delegate void SwigDelegateOrderRouterT_5(IntPtr arg0, IntPtr arg1);
  public delegate void SwigDelegateOrderRouterT_6(IntPtr arg0);
}

}
