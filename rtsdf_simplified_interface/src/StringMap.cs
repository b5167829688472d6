/*
 * Wraps a native map of strings for lookup and enumeration. TryGetValue and GetEnumerator both
 * build on private members that call the native map and then rethrow any exception the native side
 * left pending. Enumeration copies every pair into a managed list before returning, so the
 * caller's loop runs on that copy and not on the native map. Dispose deletes the map only when
 * this wrapper owns it.
 */
namespace rtsdf_simplified_interface {

/// <summary>
/// A native std::map of strings. Enumeration takes a snapshot of the pairs through the native
/// iterator.
/// </summary>
public class StringMap : global::System.IDisposable
    , global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, string>>
 {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringMap(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(StringMap obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringMap() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          rtsdf_simplified_interface_charp_proxyPINVOKE.delete_StringMap(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public bool TryGetValue(string key, out string value) {
    // This takes two native calls, ContainsKey first, so getitem is reached only for a key the map
    // holds; a missing key gives null and false.
    if (this.ContainsKey(key)) {
      value = getitem(key);
      return true;
    }
    value = default(string);
    return false;
  }

  public global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<string, string>> GetEnumerator() {
    global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, string>> pairs = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, string>>();
    // The size is read once, and the loop takes exactly that many keys from the native iterator.
    int size = (int)this.size();
    // An empty map returns an empty enumerator without creating a native iterator.
    if (size > 0) {
      global::System.IntPtr iter = create_iterator_begin();
      try {
        for (int i = 0; i < size; i++) {
          string key = get_next_key(iter);
          // Each key is looked up again through getitem to get its value; with 2 pairs that makes
          // 2 get_next_key and 2 getitem calls between creating and destroying one iterator.
          pairs.Add(new global::System.Collections.Generic.KeyValuePair<string, string>(key, getitem(key)));
        }
      } finally {
        // In finally, so the native iterator is released even when reading a key or value throws.
        destroy_iterator(iter);
      }
    }
    return pairs.GetEnumerator();
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    // The non-generic enumeration goes through the same snapshot.
    return GetEnumerator();
  }

  private uint size() {
    uint ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StringMap_size(swigCPtr);
    // A native failure leaves a pending exception that is thrown here instead of returning the
    // value.
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private string getitem(string key) {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StringMap_getitem(swigCPtr, key);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private bool ContainsKey(string key) {
    bool ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StringMap_ContainsKey(swigCPtr, key);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private global::System.IntPtr create_iterator_begin() {
    global::System.IntPtr ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StringMap_create_iterator_begin(swigCPtr);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private string get_next_key(global::System.IntPtr swigiterator) {
    string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.StringMap_get_next_key(swigCPtr, swigiterator);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void destroy_iterator(global::System.IntPtr swigiterator) {
    rtsdf_simplified_interface_charp_proxyPINVOKE.StringMap_destroy_iterator(swigCPtr, swigiterator);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
