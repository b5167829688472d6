/*
 * Represents a traded instrument held in native memory. It exposes the instrument's symbol forms,
 * tick size, tick value and currency, an editable execution pattern, and conversions between
 * price, money and tick counts. Each method passes swigCPtr to a native function, then checks for
 * a pending native exception and rethrows it before any result is returned. Most values can be
 * read both through get__ methods and through properties, and the two use separate native entry
 * points. The execution pattern is the only value that can be written, either through
 * set__ExecutionPattern or through the ExecutionPattern setter.
 */
namespace rtsdf_simplified_interface {

public class InstrumentT : global::System.IDisposable {
  /// <summary>
  /// Wrapped in HandleRef so that this wrapper stays reachable until each native call that receives
  /// it has returned.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native object. Both public constructors set it to true.
  /// </summary>
  protected bool swigCMemOwn;

  internal InstrumentT(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass an InstrumentT as an argument. A null instrument becomes a zero
  /// pointer, and CVBarT's constructor relies on this.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(InstrumentT obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~InstrumentT() {
    Dispose();
  }

  /// <summary>
  /// Under the lock, the first call deletes an owned object and zeros the handle. Later calls,
  /// including the finalizer's, only suppress finalization. After disposal, every method passes a
  /// zero handle to native code.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_InstrumentT(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Builds a native instrument with no symbol given; any defaults it takes are set in native code.
  /// </summary>
  public InstrumentT() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_InstrumentT__SWIG_0(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The symbol string is marshalled to native code, which builds the new instrument, and this
  /// wrapper owns it.
  /// </summary>
  public InstrumentT(string symbol) : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_InstrumentT__SWIG_1(symbol), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The symbol getters each read a different native value; none of them is derived from another
  /// here.
  /// </summary>
  public string get__Symbol() { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_get__Symbol(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  public string get__FullSymbol() { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_get__FullSymbol(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  public string get__ShortSymbol() { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_get__ShortSymbol(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// Tick size and tick value come straight from the native object with no caching, so each call
  /// crosses into native code.
  /// </summary>
  public double get__TickSize() { double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_get__TickSize(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  public double get__TickValue() { double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_get__TickValue(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  public string get__Currency() { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_get__Currency(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// Price2Money and Money2Price convert between a price amount and a money amount using the native
  /// instrument's data. All of the arithmetic happens in native code.
  /// </summary>
  public double Price2Money(double price) { double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_Price2Money(swigCPtr, price); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  public double Money2Price(double money) { double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_Money2Price(swigCPtr, money); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// Returns an int, so any fractional tick count has already been made whole on the native side.
  /// Converting back with Ticks2Price therefore need not give the original price.
  /// </summary>
  public int Price2Ticks(double price) { int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_Price2Ticks(swigCPtr, price); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  public double Ticks2Price(int ticks) { double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_Ticks2Price(swigCPtr, ticks); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// Ticks2Money and Money2Ticks form the same kind of pair, and Money2Ticks also returns a whole
  /// tick count.
  /// </summary>
  public double Ticks2Money(int ticks) { double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_Ticks2Money(swigCPtr, ticks); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  public int Money2Ticks(double money) { int ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_Money2Ticks(swigCPtr, money); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// The answer comes from the native instrument; nothing is computed in managed code.
  /// </summary>
  public bool IsSpread() { bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_IsSpread(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  public string get__NativeSymbol() { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_get__NativeSymbol(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// Unlike the other values, the execution pattern can be changed after construction.
  /// </summary>
  public string get__ExecutionPattern() { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_get__ExecutionPattern(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// Any exception the native setter leaves pending is rethrown here, so a failed set reaches the
  /// caller.
  /// </summary>
  public void set__ExecutionPattern(string exec_pattern) { rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_set__ExecutionPattern(swigCPtr, exec_pattern); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); } 

  /// <summary>
  /// A separate native query from IsSpread.
  /// </summary>
  public bool IsAggr() { bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_IsAggr(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 

  /// <summary>
  /// The properties below read the same values as the get__ methods, but each uses its own native
  /// entry point.
  /// </summary>
  public string Symbol { get { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_Symbol_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 
}

  public string FullSymbol { get { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_FullSymbol_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 
}

  public string ShortSymbol { get { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_ShortSymbol_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 
}

  public string Currency { get { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_Currency_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 
}

  public double TickSize { get { double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_TickSize_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 
}

  public double TickValue { get { double ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_TickValue_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 
}

  public string NativeSymbol { get { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_NativeSymbol_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 
}

  /// <summary>
  /// The setter and getter mirror set__ExecutionPattern and get__ExecutionPattern, each through its
  /// own native entry point.
  /// </summary>
  public string ExecutionPattern { set { rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_ExecutionPattern_set(swigCPtr, value); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); } 
  get { string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.InstrumentT_ExecutionPattern_get(swigCPtr); if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve(); return ret; } 
}

}

}
