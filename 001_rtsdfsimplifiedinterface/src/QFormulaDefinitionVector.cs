namespace rtsdf_simplified_interface {

/// <summary>
/// A native std::vector of QFormulaDefinitionT. The indexer gives non-owning wrappers of the
/// elements in place; CopyTo and ToArray give owning copies.
/// </summary>
public class QFormulaDefinitionVector : global::System.IDisposable, global::System.Collections.IEnumerable, global::System.Collections.Generic.IEnumerable<QFormulaDefinitionT>
 {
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

  public QFormulaDefinitionVector(global::System.Collections.IEnumerable c) : this() {
    if (c == null)
      throw new global::System.ArgumentNullException("c");
    foreach (QFormulaDefinitionT element in c) {
      this.Add(element);
    }
  }

  public QFormulaDefinitionVector(global::System.Collections.Generic.IEnumerable<QFormulaDefinitionT> c) : this() {
    if (c == null)
      throw new global::System.ArgumentNullException("c");
    foreach (QFormulaDefinitionT element in c) {
      this.Add(element);
    }
  }

  public bool IsFixedSize {
    get {
      return false;
    }
  }

  public bool IsReadOnly {
    get {
      return false;
    }
  }

  /// <summary>
  /// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
  /// </summary>
  public QFormulaDefinitionT this[int index]  {
    get {
      if (index < 0 || index >= this.Count)
        throw new global::System.ArgumentOutOfRangeException("index");
      return getitem(index);
    }
    set {
      if (index < 0 || index >= this.Count)
        throw new global::System.ArgumentOutOfRangeException("index");
      setitem(index, value);
    }
  }

  public int Capacity {
    get {
      return (int)capacity();
    }
    set {
      if (value < 0 || (uint)value < size())
        throw new global::System.ArgumentOutOfRangeException("Capacity");
      reserve((uint)value);
    }
  }

  public int Count {
    get {
      return (int)size();
    }
  }

  public bool IsSynchronized {
    get {
      return false;
    }
  }

  public void CopyTo(QFormulaDefinitionT[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(QFormulaDefinitionT[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  public void CopyTo(int index, QFormulaDefinitionT[] array, int arrayIndex, int count)
  {
    if (array == null)
      throw new global::System.ArgumentNullException("array");
    if (index < 0)
      throw new global::System.ArgumentOutOfRangeException("index", "Value is less than zero");
    if (arrayIndex < 0)
      throw new global::System.ArgumentOutOfRangeException("arrayIndex", "Value is less than zero");
    if (count < 0)
      throw new global::System.ArgumentOutOfRangeException("count", "Value is less than zero");
    if (array.Rank > 1)
      throw new global::System.ArgumentException("Multi dimensional array.", "array");
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new global::System.ArgumentException("Number of elements to copy is too large.");
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  public QFormulaDefinitionT[] ToArray() {
    QFormulaDefinitionT[] array = new QFormulaDefinitionT[this.Count];
    this.CopyTo(array);
    return array;
  }

  global::System.Collections.Generic.IEnumerator<QFormulaDefinitionT> global::System.Collections.Generic.IEnumerable<QFormulaDefinitionT>.GetEnumerator() {
    return new QFormulaDefinitionVectorEnumerator(this);
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return new QFormulaDefinitionVectorEnumerator(this);
  }

  public QFormulaDefinitionVectorEnumerator GetEnumerator() {
    return new QFormulaDefinitionVectorEnumerator(this);
  }

  /// <summary>
  /// A change in the vector's size is reported as a modification; a replaced element is not
  /// detected.
  /// </summary>
  public sealed class QFormulaDefinitionVectorEnumerator : global::System.Collections.IEnumerator
    , global::System.Collections.Generic.IEnumerator<QFormulaDefinitionT>
  {
    private QFormulaDefinitionVector collectionRef;
    private int currentIndex;
    private object currentObject;
    private int currentSize;

    public QFormulaDefinitionVectorEnumerator(QFormulaDefinitionVector collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    public QFormulaDefinitionT Current {
      get {
        if (currentIndex == -1)
          throw new global::System.InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new global::System.InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new global::System.InvalidOperationException("Collection modified.");
        return (QFormulaDefinitionT)currentObject;
      }
    }

    object global::System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    public bool MoveNext() {
      int size = collectionRef.Count;
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay) {
        currentIndex++;
        currentObject = collectionRef[currentIndex];
      } else {
        currentObject = null;
      }
      return moveOkay;
    }

    public void Reset() {
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new global::System.InvalidOperationException("Collection modified.");
      }
    }

    public void Dispose() {
      currentIndex = -1;
      currentObject = null;
    }
  }

  public void Clear() {
    rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_Clear(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Add(QFormulaDefinitionT x) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_Add(swigCPtr, QFormulaDefinitionT.getCPtr(x));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_size(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private uint capacity() {
    uint ret = rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_capacity(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void reserve(uint n) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_reserve(swigCPtr, n);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public QFormulaDefinitionVector() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_QFormulaDefinitionVector__SWIG_0(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public QFormulaDefinitionVector(QFormulaDefinitionVector other) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_QFormulaDefinitionVector__SWIG_1(QFormulaDefinitionVector.getCPtr(other)), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public QFormulaDefinitionVector(int capacity) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_QFormulaDefinitionVector__SWIG_2(capacity), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  private QFormulaDefinitionT getitemcopy(int index) {
    QFormulaDefinitionT ret = new QFormulaDefinitionT(rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_getitemcopy(swigCPtr, index), true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private QFormulaDefinitionT getitem(int index) {
    QFormulaDefinitionT ret = new QFormulaDefinitionT(rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_getitem(swigCPtr, index), false);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, QFormulaDefinitionT val) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_setitem(swigCPtr, index, QFormulaDefinitionT.getCPtr(val));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(QFormulaDefinitionVector values) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_AddRange(swigCPtr, QFormulaDefinitionVector.getCPtr(values));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public QFormulaDefinitionVector GetRange(int index, int count) {
    global::System.IntPtr cPtr = rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_GetRange(swigCPtr, index, count);
    QFormulaDefinitionVector ret = (cPtr == global::System.IntPtr.Zero) ? null : new QFormulaDefinitionVector(cPtr, true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, QFormulaDefinitionT x) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_Insert(swigCPtr, index, QFormulaDefinitionT.getCPtr(x));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, QFormulaDefinitionVector values) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_InsertRange(swigCPtr, index, QFormulaDefinitionVector.getCPtr(values));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_RemoveAt(swigCPtr, index);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_RemoveRange(swigCPtr, index, count);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native call takes the value, not a vector, as its first argument.
  /// </summary>
  public static QFormulaDefinitionVector Repeat(QFormulaDefinitionT value, int count) {
    global::System.IntPtr cPtr = rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_Repeat(QFormulaDefinitionT.getCPtr(value), count);
    QFormulaDefinitionVector ret = (cPtr == global::System.IntPtr.Zero) ? null : new QFormulaDefinitionVector(cPtr, true);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_Reverse__SWIG_0(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Reverse(int index, int count) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_Reverse__SWIG_1(swigCPtr, index, count);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, QFormulaDefinitionVector values) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.QFormulaDefinitionVector_SetRange(swigCPtr, index, QFormulaDefinitionVector.getCPtr(values));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
