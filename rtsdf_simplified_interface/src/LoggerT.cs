/*
 * Wraps a native logger whose level check, record formatting and log file name lookup can be
 * overridden from C#. The public constructor creates the native logger. SwigDirectorConnect then
 * registers a callback for each of those three methods that a subclass overrides, so native
 * callers reach the managed code through the SwigDirector wrappers. The Debug to Critical helpers
 * gate on IsEnabledFor and pass the finished text to Format, so an override of either changes what
 * they do. Dispose frees the native logger only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace rtsdf_simplified_interface {
public class LoggerT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  internal LoggerT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass a logger to native code; a null logger becomes a zero handle rather
  /// than throwing.
  /// </summary>
  internal static HandleRef getCPtr(LoggerT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~LoggerT() {
    Dispose();
  }

  /// <summary>
  /// The ownership flag is cleared before the native delete, so repeated calls delete the native
  /// logger at most once. Non-owning wrappers just forget the handle.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        rtsdf_simplified_interface_charp_proxyPINVOKE.delete_LoggerT(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public virtual bool IsEnabledFor(LogRecordType arg0) {
    // When a subclass overrides this, the call goes to the native base version explicitly, because
    // virtual dispatch from here would come back to the override. The level crosses the boundary
    // as its int value.
    bool ret = (SwigDerivedClassHasMethod("IsEnabledFor", swigMethodTypes0) ? rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerT_IsEnabledForSwigExplicitLoggerT(swigCPtr, (int)arg0) : rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerT_IsEnabledFor(swigCPtr, (int)arg0));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void Format(LogRecordType arg0, string format) {
    if (SwigDerivedClassHasMethod("Format", swigMethodTypes1)) rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerT_FormatSwigExplicitLoggerT(swigCPtr, (int)arg0, format); else rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerT_Format(swigCPtr, (int)arg0, format);
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual string get__FullLogFileName() {
    string ret = (SwigDerivedClassHasMethod("get__FullLogFileName", swigMethodTypes2) ? rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerT_get__FullLogFileNameSwigExplicitLoggerT(swigCPtr) : rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerT_get__FullLogFileName(swigCPtr));
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

    public void Debug(string format, params object[] args) {
        // Formatting runs only for enabled levels and only with arguments: a message without them is
        // logged as it is, braces included. A disabled level costs one check.
        if(IsEnabledFor(LogRecordType.Debug)) {
            this.Format(LogRecordType.Debug, args.Length == 0 ? format : string.Format(format, args));
        }
    }

    /// <summary>
    /// Uses the same gate as Debug, at Info level. For example, Info("{0} ms", 12) sends "12 ms",
    /// while Info("{0} ms") sends "{0} ms" unchanged.
    /// </summary>
    public void Info(string format, params object[] args) {
        if(IsEnabledFor(LogRecordType.Info)) {
            this.Format(LogRecordType.Info, args.Length == 0 ? format : string.Format(format, args));
        }
    }

    public void Warn(string format, params object[] args) {
        if(IsEnabledFor(LogRecordType.Warn)) {
            this.Format(LogRecordType.Warn, args.Length == 0 ? format : string.Format(format, args));
        }
    }

    public void Error(string format, params object[] args) {
        if(IsEnabledFor(LogRecordType.Error)) {
            this.Format(LogRecordType.Error, args.Length == 0 ? format : string.Format(format, args));
        }
    }

    public void Critical(string format, params object[] args) {
        if(IsEnabledFor(LogRecordType.Critical)) {
            this.Format(LogRecordType.Critical, args.Length == 0 ? format : string.Format(format, args));
        }
    }

  /// <summary>
  /// Reads the native value with no managed override check, unlike get__FullLogFileName.
  /// </summary>
  public string LoggerFullLogFileName {
    get {
      string ret = rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerT_LoggerFullLogFileName_get(swigCPtr);
      if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public delegate bool SwigDelegateLoggerT_0(int arg0);
  public delegate void SwigDelegateLoggerT_1(int arg0, string format);
  public delegate string SwigDelegateLoggerT_2();

  /// <summary>
  /// These fields keep the registered delegates reachable, because native code holds only function
  /// pointers to them and a collected delegate would leave those pointers dangling. A field stays
  /// null when its method is not overridden.
  /// </summary>
  private SwigDelegateLoggerT_0 swigDelegate0;
  private SwigDelegateLoggerT_1 swigDelegate1;
  private SwigDelegateLoggerT_2 swigDelegate2;

  /// <summary>
  /// Each method is checked on its own, so a subclass may override any subset. Only the overridden
  /// ones get a delegate before all three are handed to native code in one call.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("IsEnabledFor", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateLoggerT_0(SwigDirectorIsEnabledFor);
    if (SwigDerivedClassHasMethod("Format", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateLoggerT_1(SwigDirectorFormat);
    if (SwigDerivedClassHasMethod("get__FullLogFileName", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateLoggerT_2(SwigDirectorget__FullLogFileName);
    rtsdf_simplified_interface_charp_proxyPINVOKE.LoggerT_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  /// <summary>
  /// For example, take a class MyLogger that overrides Format. The lookup with (LogRecordType,
  /// string) returns MyLogger.Format, whose declaring type is a subclass of LoggerT, so the result
  /// is true. On a plain LoggerT the declaring type is LoggerT itself, and the result is false.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    MethodInfo methodInfo = this.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(LoggerT));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Native callers pass the level as an int, which is cast back to the enum before the virtual
  /// call reaches any override.
  /// </summary>
  private bool SwigDirectorIsEnabledFor(int arg0) {
    return IsEnabledFor((LogRecordType)arg0);
  }

  private void SwigDirectorFormat(int arg0, string format) {
    Format((LogRecordType)arg0, format);
  }

  private string SwigDirectorget__FullLogFileName() {
    return get__FullLogFileName();
  }

  /// <summary>
  /// These arrays must match the overridable signatures exactly, since the reflection lookup uses
  /// them to find each override.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(LogRecordType) };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(LogRecordType), typeof(string) };
  private static Type[] swigMethodTypes2 = new Type[] {  };
  /// <summary>
  /// The native logger must exist, and any pending native exception must be raised, before
  /// SwigDirectorConnect runs, because it needs the pointer to register the callbacks.
  /// </summary>
  public LoggerT() : this(rtsdf_simplified_interface_charp_proxyPINVOKE.new_LoggerT(), true) {
    if (rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Pending) throw rtsdf_simplified_interface_charp_proxyPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

}

}
