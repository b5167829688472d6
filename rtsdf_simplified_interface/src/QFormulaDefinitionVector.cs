/*
 * Gives read-only, indexed access to a native vector of formula definitions. Count asks the native
 * side for the size on every read, and the indexer checks the index against it before fetching the
 * element. Each size or element read is followed by a check that rethrows an exception the native
 * side left pending. Dispose deletes the vector only when this wrapper owns it.
 */
namespace rtsdf_simplified_interface {

/// <summary>
/// A native std::vector of QFormulaDefinitionT. The indexer gives non-owning wrappers of the
/// elements in place.
/// </summary>
public class QFormulaDefinitionVector : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal QFormulaDefinitionVector(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(QFormulaDefinitionVector obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~QFormulaDefinitionVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_QFormulaDefinitionVector(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
  /// </summary>
  public QFormulaDefinitionT this[int index]  {
    get {
      // With 3 elements, indexes 0 to 2 pass; -1 or 3 throw here before any native element access.
      if (index < 0 || index >= this.Count)
        throw new global::System.ArgumentOutOfRangeException("index");
      return getitem(index);
    }
  }

  public int Count {
    get {
      // The native size is unsigned and is cast to int for the indexer and callers.
      return (int)size();
    }
  }

  private uint size() {
    uint ret = rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_size(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private QFormulaDefinitionT getitem(int index) {
    // The element wrapper is made with ownership false, so the definition stays owned by the
    // vector it sits in.
    QFormulaDefinitionT ret = new QFormulaDefinitionT(rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_getitem(swigCPtr, index), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
