/*
 * Wraps a native bar object behind a managed handle and forwards each member to a native entry
 * point on rtsdf_simplified_interface_charp_proxyPINVOKE. Each call passes the stored handle, then
 * checks the shared pending-exception slot and rethrows whatever the native side recorded, so
 * native errors surface as managed exceptions right after the call. Study getters return StudyT
 * wrappers created with ownership false, so disposing those wrappers never deletes the native
 * study. Only a bar built by the public constructor owns its native memory, and Dispose or the
 * finalizer releases it once.
 */
using System;
using System.Runtime.InteropServices;

namespace rtsdf_simplified_interface
{
    public class BarT : IDisposable
    {
        /// <summary>
        /// Native pointer kept in a HandleRef so this wrapper stays reachable for the length of
        /// each native call, keeping the finalizer from deleting the object mid-call.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True only when this wrapper must delete the native object. The public constructor passes
        /// true, while the internal one accepts either value.
        /// </summary>
        protected bool swigCMemOwn;
        internal BarT(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// A null bar maps to a zero handle, so native calls receive a null pointer instead of the
        /// wrapper throwing here.
        /// </summary>
        internal static HandleRef getCPtr(BarT obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// Fallback for wrappers that were never disposed; it runs the same release path as
        /// Dispose.
        /// </summary>
        ~BarT()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            // Locking on the instance serializes an explicit Dispose against a second caller.
            lock (this)
            {
                if (swigCPtr.Handle != IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        // The flag is cleared before deletion, so a repeated or concurrent Dispose
                        // cannot delete the same native object twice.
                        swigCMemOwn = false;
                        rtsdf_simplified_interface_charp_proxyPINVOKE.delete_BarT(swigCPtr);
                    }
                    // Zeroing the handle turns later Dispose calls into no-ops. A non-owning
                    // wrapper only drops its pointer here.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // Once released, the finalizer has nothing left to do, so it is skipped.
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// The StudyT borrows native memory (ownership false); the same pattern repeats in every
        /// study getter below.
        /// </summary>
        public StudyT get__Id() {
		StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.BarT_get__Id(swigCPtr), false);
		if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
		return ret;
	}
	
          public StudyT get__Timestamp() {
		StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.BarT_get__Timestamp(swigCPtr), false);
		if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
		return ret;
	}
	
          public StudyT get__Open() {
		StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.BarT_get__Open(swigCPtr), false);
		if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
		return ret;
	}
	
          public StudyT get__Close() {
		StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.BarT_get__Close(swigCPtr), false);
		if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
		return ret;
	}
	
          public StudyT get__High() {
		StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.BarT_get__High(swigCPtr), false);
		if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
		return ret;
	}
	
          public StudyT get__Low() {
		StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.BarT_get__Low(swigCPtr), false);
		if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
		return ret;
	}
	
          /// <summary>
          /// getCPtr turns a null study into a null pointer, so null reaches the native call rather
          /// than failing here.
          /// </summary>
          public void AddInputStudy(StudyT arg0, string alias) {
		rtsdf_simplified_interface_charp_proxyPINVOKE.BarT_AddInputStudy__SWIG_0(swigCPtr, StudyT.getCPtr(arg0), alias);
		if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
	}
	
          /// <summary>
          /// Same as the overload above, but it calls the native variant that takes no alias
          /// argument.
          /// </summary>
          public void AddInputStudy(StudyT arg0) {
		rtsdf_simplified_interface_charp_proxyPINVOKE.BarT_AddInputStudy__SWIG_1(swigCPtr, StudyT.getCPtr(arg0));
		if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
	}
	
          /// <summary>
          /// Property form of Open, backed by a different native accessor than get__Open. High, Low
          /// and Close follow the same shape.
          /// </summary>
          public StudyT Open {
    get {
      StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.BarT_Open_get(swigCPtr), false);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

          
          
          public StudyT High {
    get {
      StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.BarT_High_get(swigCPtr), false);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

          
          
          public StudyT Low {
    get {
      StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.BarT_Low_get(swigCPtr), false);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

          
          
          public StudyT Close {
    get {
      StudyT ret = new StudyT(rtsdf_simplified_interface_charp_proxyPINVOKE.BarT_Close_get(swigCPtr), false);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

          
          
          /// <summary>
          /// Allocates a new native bar and takes ownership (true), so this wrapper is responsible
          /// for deleting it. Any native construction error is rethrown after the handle is stored.
          /// </summary>
          public BarT() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_BarT(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }
	
}
}
