/*
 * Wraps a native trade entry, keeping the derived pointer here while the TradeT base holds the
 * upcast one. AddExit and Exit return exit wrappers created with ownership true, while Buy, Sell
 * and When return wrappers of the entry created with ownership false. The rule calls pass this
 * class's pointer to the native side and then rethrow any exception the native side left pending.
 */
namespace rtsdf_simplified_interface {

/// <summary>
/// An entry rule of a trading system. Buy, Sell and When return a non-owning wrapper of this
/// same entry, so calls can be chained.
/// </summary>
public class TradeEntryT : TradeT {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// The base is built from the upcast pointer and the same ownership flag, so TradeT members act
  /// on the base part of this native entry.
  /// </summary>
  internal TradeEntryT(global::System.IntPtr cPtr, bool cMemoryOwn) : base(rtsdf_simplified_interface_charp_proxyPINVOKE.TradeEntryT_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static new global::System.Runtime.InteropServices.HandleRef getCPtr(TradeEntryT obj) {
    // Hides TradeT.getCPtr so that code typed as TradeEntryT passes the derived pointer rather
    // than the upcast one.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~TradeEntryT() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        // Clearing the base's swigCMemOwn first leaves base.Dispose nothing to delete.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // The delete goes through the derived type, so the whole native entry is deleted here.
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_TradeEntryT(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public TradeExitT AddExit(string name) {
    // ExitData.RegisterRtsdfSystem calls this with the exit formula's name for an exit tied to an
    // entry, and reads the new exit's TypeId as its Id.
    TradeExitT ret = new TradeExitT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradeEntryT_AddExit(swigCPtr, name), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradeExitT Exit(long id) {
    TradeExitT ret = new TradeExitT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradeEntryT_Exit(swigCPtr, id), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradeEntryT Buy(OrderT order) {
    // OrderData.RegisterRtsdfEntry calls this or Sell by the rule's side and may then call When on
    // the returned wrapper.
    TradeEntryT ret = new TradeEntryT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradeEntryT_Buy(swigCPtr, OrderT.getCPtr(order)), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradeEntryT Sell(OrderT order) {
    TradeEntryT ret = new TradeEntryT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradeEntryT_Sell(swigCPtr, OrderT.getCPtr(order)), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TradeEntryT When(StudyT condition) {
    // OrderData keeps the StudyT it passes here as WhenStudy and later sets its SValue from the
    // When cell in OnWhen.
    TradeEntryT ret = new TradeEntryT(rtsdf_simplified_interface_charp_proxyPINVOKE.TradeEntryT_When(swigCPtr, StudyT.getCPtr(condition)), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Goes to the entry's own native CancelAll, which hides TradeT.CancelAll.
  /// </summary>
  public new void CancelAll() {
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradeEntryT_CancelAll(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void MaxPosition(int max_position) {
    // The ints go to the native side as is; no range check happens in this wrapper.
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradeEntryT_MaxPosition(swigCPtr, max_position);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void MaxPyramid(int max_pyramid) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.TradeEntryT_MaxPyramid(swigCPtr, max_pyramid);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
