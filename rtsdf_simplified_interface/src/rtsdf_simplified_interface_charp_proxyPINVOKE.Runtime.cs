/*
 * Carries native errors and strings back into managed code. The outer static constructor creates
 * both helpers, and their static constructors hand the callback delegates to the native library.
 * During a call, native code invokes one of these callbacks, which leaves an exception pending for
 * the current thread. Each proxy then checks Pending after the call returns and throws what
 * Retrieve hands back.
 */
namespace rtsdf_simplified_interface {

/// <summary>
/// The SWIG runtime part of the PINVOKE class: the exception and string callbacks that the native
/// wrapper layer calls, and the pending exception that every proxy call checks after it returns.
/// </summary>
internal partial class rtsdf_simplified_interface_charp_proxyPINVOKE {

  /// <summary>
  /// Each callback target turns one kind of native error into the matching .NET exception type. It
  /// leaves the exception pending for the proxy to throw once the native call has returned.
  /// </summary>
  protected class SWIGExceptionHelper {

    /// <summary>
    /// Plain errors carry only a message; argument errors also carry a parameter name.
    /// </summary>
    public delegate void ExceptionDelegate(string message);
    public delegate void ExceptionArgumentDelegate(string message, string paramName);

    /// <summary>
    /// Held in static fields so the collector keeps them alive while native code holds their
    /// function pointers.
    /// </summary>
    static ExceptionDelegate applicationDelegate = new ExceptionDelegate(SetPendingApplicationException);
    static ExceptionDelegate arithmeticDelegate = new ExceptionDelegate(SetPendingArithmeticException);
    static ExceptionDelegate divideByZeroDelegate = new ExceptionDelegate(SetPendingDivideByZeroException);
    static ExceptionDelegate indexOutOfRangeDelegate = new ExceptionDelegate(SetPendingIndexOutOfRangeException);
    static ExceptionDelegate invalidCastDelegate = new ExceptionDelegate(SetPendingInvalidCastException);
    static ExceptionDelegate invalidOperationDelegate = new ExceptionDelegate(SetPendingInvalidOperationException);
    static ExceptionDelegate ioDelegate = new ExceptionDelegate(SetPendingIOException);
    static ExceptionDelegate nullReferenceDelegate = new ExceptionDelegate(SetPendingNullReferenceException);
    static ExceptionDelegate outOfMemoryDelegate = new ExceptionDelegate(SetPendingOutOfMemoryException);
    static ExceptionDelegate overflowDelegate = new ExceptionDelegate(SetPendingOverflowException);
    static ExceptionDelegate systemDelegate = new ExceptionDelegate(SetPendingSystemException);

    static ExceptionArgumentDelegate argumentDelegate = new ExceptionArgumentDelegate(SetPendingArgumentException);
    static ExceptionArgumentDelegate argumentNullDelegate = new ExceptionArgumentDelegate(SetPendingArgumentNullException);
    static ExceptionArgumentDelegate argumentOutOfRangeDelegate = new ExceptionArgumentDelegate(SetPendingArgumentOutOfRangeException);

    /// <summary>
    /// The eleven delegates are bound by position. Their order here and in the static constructor's
    /// call decides which exception type each native error becomes.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="SWIGRegisterExceptionCallbacks_rtsdf_simplified_interface_charp_proxy")]
    public static extern void SWIGRegisterExceptionCallbacks_rtsdf_simplified_interface_charp_proxy(
                                ExceptionDelegate applicationDelegate,
                                ExceptionDelegate arithmeticDelegate,
                                ExceptionDelegate divideByZeroDelegate,
                                ExceptionDelegate indexOutOfRangeDelegate,
                                ExceptionDelegate invalidCastDelegate,
                                ExceptionDelegate invalidOperationDelegate,
                                ExceptionDelegate ioDelegate,
                                ExceptionDelegate nullReferenceDelegate,
                                ExceptionDelegate outOfMemoryDelegate,
                                ExceptionDelegate overflowDelegate,
                                ExceptionDelegate systemExceptionDelegate);

    /// <summary>
    /// Only EntryPoint has to match the native export; the managed method name differs from it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_rtsdf_simplified_interface_charp_proxy")]
    public static extern void SWIGRegisterExceptionCallbacksArgument_rtsdf_simplified_interface_charp_proxy(
                                ExceptionArgumentDelegate argumentDelegate,
                                ExceptionArgumentDelegate argumentNullDelegate,
                                ExceptionArgumentDelegate argumentOutOfRangeDelegate);

    /// <summary>
    /// Each callback chains an exception that is already pending as the inner exception, so none
    /// is lost.
    /// </summary>
    static void SetPendingApplicationException(string message) {
      SWIGPendingException.Set(new global::System.ApplicationException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingArithmeticException(string message) {
      // For example, an arithmetic error raised while an IOException is still pending sets an
      // ArithmeticException whose InnerException is that IOException. Retrieve lowers the count to
      // zero and Set raises it back, so it stays at one.
      SWIGPendingException.Set(new global::System.ArithmeticException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingDivideByZeroException(string message) {
      SWIGPendingException.Set(new global::System.DivideByZeroException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingIndexOutOfRangeException(string message) {
      SWIGPendingException.Set(new global::System.IndexOutOfRangeException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingInvalidCastException(string message) {
      SWIGPendingException.Set(new global::System.InvalidCastException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingInvalidOperationException(string message) {
      SWIGPendingException.Set(new global::System.InvalidOperationException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingIOException(string message) {
      SWIGPendingException.Set(new global::System.IO.IOException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingNullReferenceException(string message) {
      SWIGPendingException.Set(new global::System.NullReferenceException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingOutOfMemoryException(string message) {
      SWIGPendingException.Set(new global::System.OutOfMemoryException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingOverflowException(string message) {
      SWIGPendingException.Set(new global::System.OverflowException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingSystemException(string message) {
      SWIGPendingException.Set(new global::System.SystemException(message, SWIGPendingException.Retrieve()));
    }

    static void SetPendingArgumentException(string message, string paramName) {
      // ArgumentException can take a parameter name and an inner exception together, so the
      // pending one is chained here as well.
      SWIGPendingException.Set(new global::System.ArgumentException(message, paramName, SWIGPendingException.Retrieve()));
    }
    static void SetPendingArgumentNullException(string message, string paramName) {
      // ArgumentNullException and ArgumentOutOfRangeException take no inner exception with a
      // parameter name, so a pending one is kept only in the message.
      global::System.Exception e = SWIGPendingException.Retrieve();
      // For example, the message "x is null" with a pending "bad state" becomes "x is null Inner
      // Exception: bad state".
      if (e != null) message = message + " Inner Exception: " + e.Message;
      // This constructor takes the parameter name first and the message second, the reverse of
      // ArgumentException above.
      SWIGPendingException.Set(new global::System.ArgumentNullException(paramName, message));
    }
    static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      global::System.Exception e = SWIGPendingException.Retrieve();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      SWIGPendingException.Set(new global::System.ArgumentOutOfRangeException(paramName, message));
    }

    /// <summary>
    /// This runs before the class is first used, which the outer static constructor forces by
    /// creating an instance. It hands all fourteen delegates to native code in two calls.
    /// </summary>
    static SWIGExceptionHelper() {
      SWIGRegisterExceptionCallbacks_rtsdf_simplified_interface_charp_proxy(
                                applicationDelegate,
                                arithmeticDelegate,
                                divideByZeroDelegate,
                                indexOutOfRangeDelegate,
                                invalidCastDelegate,
                                invalidOperationDelegate,
                                ioDelegate,
                                nullReferenceDelegate,
                                outOfMemoryDelegate,
                                overflowDelegate,
                                systemDelegate);

      SWIGRegisterExceptionCallbacksArgument_rtsdf_simplified_interface_charp_proxy(
                                argumentDelegate,
                                argumentNullDelegate,
                                argumentOutOfRangeDelegate);
    }
  }

  /// <summary>
  /// The exception set by a native callback during a call, per thread, until the proxy that made
  /// the call retrieves and throws it.
  /// </summary>
  public class SWIGPendingException {
    /// <summary>
    /// ThreadStatic gives each thread its own slot, so an error raised during one thread's native
    /// call is thrown only on that thread. Threads other than the first also start at null, because
    /// the field's default is null.
    /// </summary>
    [global::System.ThreadStatic]
    private static global::System.Exception pendingException = null;
    /// <summary>
    /// A single counter serves all threads and is changed only under exceptionsLock.
    /// </summary>
    private static int numExceptionsPending = 0;
    /// <summary>
    /// Created in the static constructor; Set and Retrieve lock on it.
    /// </summary>
    private static global::System.Object exceptionsLock = null;

    public static bool Pending {
      get {
        // The shared counter lets every thread skip the thread-static read while no thread has an
        // exception pending.
        bool pending = false;
        if (numExceptionsPending > 0)
          if (pendingException != null)
            pending = true;
        return pending;
      }
    }

    public static void Set(global::System.Exception e) {
      // A second Set on the same thread before Retrieve means the first error was never thrown.
      // Set then throws at once with the new exception as inner, and the old one stays pending.
      if (pendingException != null)
        throw new global::System.ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thus not thrown (" + pendingException.ToString() + ")", e);
      pendingException = e;
      lock(exceptionsLock) {
        // Counts pending exceptions across all threads; Retrieve lowers it again.
        numExceptionsPending++;
      }
    }

    public static global::System.Exception Retrieve() {
      global::System.Exception e = null;
      // Returns null when nothing is pending on this thread, and the callbacks then pass null as
      // the inner exception.
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          // Clearing the slot keeps the same exception from being thrown twice and lets a later
          // Set on this thread succeed.
          pendingException = null;
          lock(exceptionsLock) {
            numExceptionsPending--;
          }
        }
      }
      return e;
    }

    static SWIGPendingException() {
      // Runs before Set or Retrieve first touches the class, so the lock object exists before it
      // is locked.
      exceptionsLock = new global::System.Object();
    }
  }

  /// <summary>
  /// Native code returns strings through this callback, which makes the managed string.
  /// </summary>
  protected class SWIGStringHelper {

    /// <summary>
    /// Native code passes a C string, which the marshaller turns into a managed string.
    /// </summary>
    public delegate string SWIGStringDelegate(string message);
    static SWIGStringDelegate stringDelegate = new SWIGStringDelegate(CreateString);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="SWIGRegisterStringCallback_rtsdf_simplified_interface_charp_proxy")]
    public static extern void SWIGRegisterStringCallback_rtsdf_simplified_interface_charp_proxy(SWIGStringDelegate stringDelegate);

    /// <summary>
    /// Returns the already marshalled string unchanged.
    /// </summary>
    static string CreateString(string cString) {
      return cString;
    }

    /// <summary>
    /// Registration happens once, the first time the class is touched.
    /// </summary>
    static SWIGStringHelper() {
      SWIGRegisterStringCallback_rtsdf_simplified_interface_charp_proxy(stringDelegate);
    }
  }

  /// <summary>
  /// The fields are declared in the other part without an initializer. Creating the helpers here
  /// registers the callbacks before the first native call of this class.
  /// </summary>
  static rtsdf_simplified_interface_charp_proxyPINVOKE() {
    swigExceptionHelper = new SWIGExceptionHelper();
    swigStringHelper = new SWIGStringHelper();
  }
}

}
