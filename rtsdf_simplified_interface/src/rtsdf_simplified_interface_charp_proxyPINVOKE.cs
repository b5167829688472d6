/*
 * Declares the flat native entry points through which the managed wrapper types reach objects held
 * inside the native library rtsdf_simplified_interface_charp_proxy. Every method is a static
 * extern bound by DllImport to one export named in its EntryPoint, so the library is loaded on the
 * first call that reaches it, and a missing library or export only shows up then, as
 * DllNotFoundException or EntryPointNotFoundException. Native objects go in as HandleRef and come
 * back as bare IntPtr values or as copied scalars and strings, so lifetime and ownership are
 * settled by the code that calls these methods. Types with overridable behaviour also get
 * SwigExplicit twins and a director_connect export that hands managed delegates to native code for
 * callbacks.
 */
namespace rtsdf_simplified_interface {

internal partial class rtsdf_simplified_interface_charp_proxyPINVOKE {

  /// <summary>
  /// Class-wide SWIGExceptionHelper reference. Because the field is static, one object serves the
  /// whole class rather than one per call, and holding it in a static field keeps that object
  /// reachable for as long as the type stays loaded, so it is not collected between calls. Being
  /// protected, a derived class can read or replace it, which changes it for every user of the
  /// class at once.
  /// </summary>
  protected static SWIGExceptionHelper swigExceptionHelper;

  /// <summary>
  /// Class-wide SWIGStringHelper reference, static and protected like swigExceptionHelper, so a
  /// single instance is shared by the class and any subclass and stays reachable while the type is
  /// loaded. Replacing it affects every caller at once, not only the current one.
  /// </summary>
  protected static SWIGStringHelper swigStringHelper;

    /// <summary>
    /// Calls the vector's Clear export. A HandleRef pairs a wrapper object with its native pointer:
    /// only the pointer crosses into native code, but the wrapper is kept reachable until the call
    /// returns, so a finalizer cannot delete the native vector while this call is still running.
    /// The same protection holds for every HandleRef parameter in this class, and it ends as soon
    /// as the call returns.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_Clear")]
    public static extern void QFormulaDefinitionVector_Clear(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// The first handle is the vector being extended and the second the element. The element
    /// wrapper is guaranteed alive only for the duration of this call, so whether the vector stores
    /// a copy of the element or keeps a pointer to its native object is fixed by the native export,
    /// and that has to be known before the element wrapper is disposed or finalized.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_Add")]
    public static extern void QFormulaDefinitionVector_Add(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Returns the element count as a 32-bit unsigned value. Converting it to int for .NET
    /// collection members that expect int is exact up to 2147483647: a count of 3 arrives as 3u and
    /// becomes 3, while a value above int.MaxValue would turn negative under an unchecked cast and
    /// throw under a checked one.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_size")]
    public static extern uint QFormulaDefinitionVector_size(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Capacity is read from its own export and never computed here from size; it shares the same
    /// unsigned 32-bit range as the count, so the two can be compared directly without any sign
    /// conversion.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_capacity")]
    public static extern uint QFormulaDefinitionVector_capacity(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Passes the requested capacity as uint, so a negative managed int cannot reach native code
    /// without an explicit cast; with an unchecked cast, -1 would arrive as 4294967295 and ask for
    /// a very large reservation.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_reserve")]
    public static extern void QFormulaDefinitionVector_reserve(global::System.Runtime.InteropServices.HandleRef jarg1, uint jarg2);

    /// <summary>
    /// Overloaded native constructors are told apart by the __SWIG_n suffix, one export per
    /// parameter list; this one takes no arguments. The returned IntPtr is a bare native address
    /// with no ownership attached, so whichever wrapper takes it decides whether
    /// delete_QFormulaDefinitionVector is later called on it, and exactly one owner must do so.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_QFormulaDefinitionVector__SWIG_0")]
    public static extern global::System.IntPtr new_QFormulaDefinitionVector__SWIG_0();

    /// <summary>
    /// Constructor overload that takes an existing vector by handle. The source wrapper is kept
    /// alive only until this call returns, so any sharing between the new vector and the source is
    /// determined natively, not by anything on the managed side.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_QFormulaDefinitionVector__SWIG_1")]
    public static extern global::System.IntPtr new_QFormulaDefinitionVector__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Constructor overload taking a signed 32-bit int. A negative value is passed through
    /// unchanged, so any range check on it happens in native code or in the managed caller, never
    /// in this declaration.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_QFormulaDefinitionVector__SWIG_2")]
    public static extern global::System.IntPtr new_QFormulaDefinitionVector__SWIG_2(int jarg1);

    /// <summary>
    /// getitemcopy and getitem have the same parameter list and both return a bare IntPtr for the
    /// element at the given signed int index. Only the export chosen differs, and the wrapper built
    /// on the result must follow whatever ownership that export hands back, since owning a pointer
    /// that the vector still holds would free it while the vector still refers to it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_getitemcopy")]
    public static extern global::System.IntPtr QFormulaDefinitionVector_getitemcopy(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Second element accessor with exactly the same managed signature as getitemcopy; because the
    /// two cannot be told apart by type, the calling code selects between them purely by which
    /// method it names.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_getitem")]
    public static extern global::System.IntPtr QFormulaDefinitionVector_getitem(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Replaces the element at the signed int index with the element behind the third argument.
    /// Nothing here checks the index, so a negative or too-large index reaches the native export
    /// unchanged and bounds handling happens there.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_setitem")]
    public static extern void QFormulaDefinitionVector_setitem(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, global::System.Runtime.InteropServices.HandleRef jarg3);

    /// <summary>
    /// Both arguments are vector handles, the first being the vector that is extended. Both
    /// wrappers are protected from collection only during the call; passing the same wrapper in
    /// both positions hands native code one pointer twice.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_AddRange")]
    public static extern void QFormulaDefinitionVector_AddRange(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Takes two signed ints after the vector handle and returns a bare IntPtr. Since the result
    /// carries no ownership flag, whether the wrapper around it should later call
    /// delete_QFormulaDefinitionVector depends entirely on what this export returns.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_GetRange")]
    public static extern global::System.IntPtr QFormulaDefinitionVector_GetRange(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, int jarg3);

    /// <summary>
    /// Insert at a signed int position with the element passed by handle; as with
    /// QFormulaDefinitionVector_Add, the element wrapper is only shielded from collection for the
    /// duration of this call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_Insert")]
    public static extern void QFormulaDefinitionVector_Insert(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, global::System.Runtime.InteropServices.HandleRef jarg3);

    /// <summary>
    /// Same shape as Insert, but the third argument is a whole vector handle rather than one
    /// element, so one native call moves any number of items across the boundary instead of one
    /// call per item.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_InsertRange")]
    public static extern void QFormulaDefinitionVector_InsertRange(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, global::System.Runtime.InteropServices.HandleRef jarg3);

    /// <summary>
    /// Removes by signed int position. Nothing on this side validates the index, so out-of-range
    /// handling is whatever the native export does.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_RemoveAt")]
    public static extern void QFormulaDefinitionVector_RemoveAt(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Takes two signed ints after the vector handle. Both are passed unchecked; a second value of
    /// 0 still makes the native call, and negative values reach native code as they are.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_RemoveRange")]
    public static extern void QFormulaDefinitionVector_RemoveRange(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, int jarg3);

    /// <summary>
    /// Takes one handle plus a signed int and returns a bare IntPtr. With an int of 3 the native
    /// side receives 3 unchanged, and a negative int is passed through without any check here; the
    /// returned pointer needs its own wrapper and owner.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_Repeat")]
    public static extern global::System.IntPtr QFormulaDefinitionVector_Repeat(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Reverse has two exports: __SWIG_0 takes only the vector, __SWIG_1 adds two signed ints.
    /// Which one runs is decided solely by which managed method the caller invokes.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_Reverse__SWIG_0")]
    public static extern void QFormulaDefinitionVector_Reverse__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// The two-int form of Reverse; both ints are passed unchecked, so a range reaching outside the
    /// vector is handled by the native export, not here.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_Reverse__SWIG_1")]
    public static extern void QFormulaDefinitionVector_Reverse__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, int jarg3);

    /// <summary>
    /// Takes the target vector, a signed int position and a second vector handle; both vector
    /// wrappers are kept alive only while the call runs.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionVector_SetRange")]
    public static extern void QFormulaDefinitionVector_SetRange(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, global::System.Runtime.InteropServices.HandleRef jarg3);

    /// <summary>
    /// Destroys the native vector behind the handle. Afterwards the pointer no longer refers to a
    /// live object, so the owning wrapper must drop it before any further call; passing the same
    /// pointer here twice, or a pointer the caller does not own, destroys memory a second time.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_QFormulaDefinitionVector")]
    public static extern void delete_QFormulaDefinitionVector(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Parameterless StringMap constructor. It returns a bare native pointer that the caller wraps
    /// and, if that wrapper owns it, later passes to delete_StringMap exactly once.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_StringMap__SWIG_0")]
    public static extern global::System.IntPtr new_StringMap__SWIG_0();

    /// <summary>
    /// Constructor overload taking another map's handle; the source map wrapper is protected only
    /// until this call returns.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_StringMap__SWIG_1")]
    public static extern global::System.IntPtr new_StringMap__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Entry count as uint, the same 32-bit unsigned width as QFormulaDefinitionVector_size, so the
    /// same int-conversion limit of 2147483647 applies.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StringMap_size")]
    public static extern uint StringMap_size(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Returns a C# bool. Without a MarshalAs attribute the default marshaller reads a 4-byte
    /// value, where 0 is false and any other value, such as 1, is true.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StringMap_empty")]
    public static extern bool StringMap_empty(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StringMap_Clear")]
    public static extern void StringMap_Clear(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Key goes in and value comes back as strings. With no CharSet given, the default ANSI
    /// marshalling applies: the system code page on Windows and UTF-8 on Unix-like .NET platforms,
    /// so characters the code page cannot represent may not survive. The returned native text is
    /// copied into a new managed string on every call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StringMap_getitem")]
    public static extern string StringMap_getitem(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Stores the value jarg3 under the key jarg2. Both strings are marshalled into temporary
    /// native buffers that last only for this call, so the native map has to copy the text to keep
    /// it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StringMap_setitem")]
    public static extern void StringMap_setitem(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, string jarg3);

    /// <summary>
    /// Key lookup returning a 4-byte marshalled bool. A null string passed as the key reaches
    /// native code as a null pointer rather than being rejected here.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StringMap_ContainsKey")]
    public static extern bool StringMap_ContainsKey(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Add and setitem take the same (map, key, value) parameter list but are separate exports, so
    /// any difference in how an existing key is treated is defined natively.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StringMap_Add")]
    public static extern void StringMap_Add(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, string jarg3);

    /// <summary>
    /// Returns a marshalled bool from the Remove export, which lets a caller learn the outcome
    /// without a separate ContainsKey call first.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StringMap_Remove")]
    public static extern bool StringMap_Remove(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Starts key enumeration and returns the iterator as a bare IntPtr, not a wrapped object. The
    /// calls go in the order create, then StringMap_get_next_key with the same map and iterator,
    /// then StringMap_destroy_iterator with the same pair; nothing on this side frees the iterator,
    /// so the destroy call is the only release it gets.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StringMap_create_iterator_begin")]
    public static extern global::System.IntPtr StringMap_create_iterator_begin(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Takes both the map handle and the raw iterator pointer and returns one key as a copied
    /// string. Because the iterator is a plain IntPtr, only the map wrapper is protected during the
    /// call; the iterator must not be used after StringMap_destroy_iterator or with a different
    /// map.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StringMap_get_next_key")]
    public static extern string StringMap_get_next_key(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.IntPtr jarg2);

    /// <summary>
    /// Releases the iterator from StringMap_create_iterator_begin. It needs the map handle as well
    /// as the iterator, so the map wrapper must still be alive when enumeration ends and this call
    /// is made.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StringMap_destroy_iterator")]
    public static extern void StringMap_destroy_iterator(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.IntPtr jarg2);

    /// <summary>
    /// Destroys the native map, with the same exactly-once rule as delete_QFormulaDefinitionVector.
    /// An iterator still open should be destroyed first, because StringMap_destroy_iterator needs
    /// this map's handle.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_StringMap")]
    public static extern void delete_StringMap(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// CsvSettings accessors come in pairs: the __SWIG_0 export reads and returns a string, the
    /// __SWIG_1 export writes a string and returns a bare IntPtr. The text read here is copied into
    /// a new managed string, so later writes never change strings already read.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CsvSettings_FileName__SWIG_0")]
    public static extern string CsvSettings_FileName__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// DirPath reader, with the same pairing and ANSI marshalling as the FileName reader.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CsvSettings_DirPath__SWIG_0")]
    public static extern string CsvSettings_DirPath__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// FilePath has only a reader here, with no matching __SWIG_1 writer, so managed code cannot
    /// set it directly through this class.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CsvSettings_FilePath")]
    public static extern string CsvSettings_FilePath(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Returns a C# char. With the default ANSI character set a char is marshalled as a single
    /// byte, so the native separator is read as one byte and widened into a UTF-16 char.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CsvSettings_Separator__SWIG_0")]
    public static extern char CsvSettings_Separator__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// FileName writer: the new text is marshalled into a buffer valid only during the call, and
    /// the export returns a bare IntPtr instead of void, which carries no ownership.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CsvSettings_FileName__SWIG_1")]
    public static extern global::System.IntPtr CsvSettings_FileName__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// DirPath writer, same shape and marshalling as the FileName writer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CsvSettings_DirPath__SWIG_1")]
    public static extern global::System.IntPtr CsvSettings_DirPath__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// The Separator writer takes a string even though the reader returns a single char; how a
    /// string of several characters maps to the stored separator is decided natively.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CsvSettings_Separator__SWIG_1")]
    public static extern global::System.IntPtr CsvSettings_Separator__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// IsSet comes back as a 4-byte marshalled bool.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CsvSettings_IsSet")]
    public static extern bool CsvSettings_IsSet(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Parameterless CsvSettings constructor; the bare pointer it returns is paired with
    /// delete_CsvSettings by whichever wrapper owns it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_CsvSettings")]
    public static extern global::System.IntPtr new_CsvSettings();

    /// <summary>
    /// Destructor for CsvSettings. Pointers from TradingSystemSettings_SaveFillsToCSV_get or
    /// SaveTradesToCSV_get come with no ownership flag, so only a wrapper known to own its object
    /// should pass it here.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_CsvSettings")]
    public static extern void delete_CsvSettings(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TradingSystemSettings exposes each field through a _set and _get export pair. This setter
    /// marshals the account text into a buffer that lives only for the call, so the native field
    /// must keep its own copy of it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultAccount_set")]
    public static extern void TradingSystemSettings_DefaultAccount_set(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Field reader; the returned text is copied into a fresh managed string on every call, so two
    /// reads give two separate string objects.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultAccount_get")]
    public static extern string TradingSystemSettings_DefaultAccount_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Instrument field setter, with the same string handling as DefaultAccount_set.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultInstrument_set")]
    public static extern void TradingSystemSettings_DefaultInstrument_set(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Instrument field reader; like DefaultAccount_get it allocates a new managed string per call,
    /// so code that reads it often can read it once and keep the result.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultInstrument_get")]
    public static extern string TradingSystemSettings_DefaultInstrument_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Duration field setter taking a signed int, whereas TradingSystemSettings_SetDefaultDuration
    /// takes a string; the two exports carry the same setting name with different argument types.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultDuration_set")]
    public static extern void TradingSystemSettings_DefaultDuration_set(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Duration field reader, returning the int form.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultDuration_get")]
    public static extern int TradingSystemSettings_DefaultDuration_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// GTD field setter taking a 64-bit long, the same width as the long in OrderT_Duration__SWIG_0
    /// and the value returned by StudyT_Time.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultGTD_set")]
    public static extern void TradingSystemSettings_DefaultGTD_set(global::System.Runtime.InteropServices.HandleRef jarg1, long jarg2);

    /// <summary>
    /// GTD field reader, returning the full 64-bit value without narrowing.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultGTD_get")]
    public static extern long TradingSystemSettings_DefaultGTD_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TradeMatching setter; the int is passed unchanged, and what each value means is defined
    /// natively.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_TradeMatching_set")]
    public static extern void TradingSystemSettings_TradeMatching_set(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// TradeMatching reader returning the same signed 32-bit form.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_TradeMatching_get")]
    public static extern int TradingSystemSettings_TradeMatching_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Flag setter: a C# true crosses as the 4-byte value 1 and false as 0.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_IsReversalSystem_set")]
    public static extern void TradingSystemSettings_IsReversalSystem_set(global::System.Runtime.InteropServices.HandleRef jarg1, bool jarg2);

    /// <summary>
    /// Flag reader: any nonzero 4-byte result becomes true.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_IsReversalSystem_get")]
    public static extern bool TradingSystemSettings_IsReversalSystem_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Flag setter, marshalled the same way as IsReversalSystem_set.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_CancellAllOnStop_set")]
    public static extern void TradingSystemSettings_CancellAllOnStop_set(global::System.Runtime.InteropServices.HandleRef jarg1, bool jarg2);

    /// <summary>
    /// Flag reader, read as a 4-byte value like IsReversalSystem_get.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_CancellAllOnStop_get")]
    public static extern bool TradingSystemSettings_CancellAllOnStop_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Flag setter with the same 4-byte bool marshalling.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_LiquidateOnStop_set")]
    public static extern void TradingSystemSettings_LiquidateOnStop_set(global::System.Runtime.InteropServices.HandleRef jarg1, bool jarg2);

    /// <summary>
    /// Flag reader with the same 4-byte bool marshalling.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_LiquidateOnStop_get")]
    public static extern bool TradingSystemSettings_LiquidateOnStop_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// MaxPyramid setter taking a signed int; TradeEntryT_MaxPyramid and TradingSystemT_MaxPyramid
    /// take the same int type, so a value read here can be handed to them unchanged.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_MaxPyramid_set")]
    public static extern void TradingSystemSettings_MaxPyramid_set(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// MaxPyramid reader returning the signed int.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_MaxPyramid_get")]
    public static extern int TradingSystemSettings_MaxPyramid_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// MaxPosition setter taking a signed int, the same type as TradeEntryT_MaxPosition and
    /// TradingSystemT_MaxPosition.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_MaxPosition_set")]
    public static extern void TradingSystemSettings_MaxPosition_set(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// MaxPosition reader returning the signed int.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_MaxPosition_get")]
    public static extern int TradingSystemSettings_MaxPosition_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// This setter takes a second handle instead of a value. That object's wrapper is kept alive
    /// only for the call, so if the native settings keep its pointer rather than a copy, the passed
    /// wrapper must outlive the settings object.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SaveFillsToCSV_set")]
    public static extern void TradingSystemSettings_SaveFillsToCSV_set(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Returns a bare IntPtr with no ownership flag; the receiving wrapper's choice to own or
    /// borrow it decides whether delete_CsvSettings will ever run on it, and owning a pointer the
    /// settings still hold would destroy it under them.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SaveFillsToCSV_get")]
    public static extern global::System.IntPtr TradingSystemSettings_SaveFillsToCSV_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Same handle-based setter shape as SaveFillsToCSV_set, with the same lifetime rule for the
    /// wrapper passed in.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SaveTradesToCSV_set")]
    public static extern void TradingSystemSettings_SaveTradesToCSV_set(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Same bare-pointer getter shape as SaveFillsToCSV_get, with the same own-or-borrow decision
    /// on the result.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SaveTradesToCSV_get")]
    public static extern global::System.IntPtr TradingSystemSettings_SaveTradesToCSV_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Aggr exec pattern field setter; the string is marshalled for the call only.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultAggrExecPattern_set")]
    public static extern void TradingSystemSettings_DefaultAggrExecPattern_set(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Aggr exec pattern field reader returning a new managed string each call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultAggrExecPattern_get")]
    public static extern string TradingSystemSettings_DefaultAggrExecPattern_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Spread exec pattern field setter, marshalled the same way.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultSpreadExecPattern_set")]
    public static extern void TradingSystemSettings_DefaultSpreadExecPattern_set(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Spread exec pattern field reader.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultSpreadExecPattern_get")]
    public static extern string TradingSystemSettings_DefaultSpreadExecPattern_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// MiFIDAlgoID field setter taking a string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultMiFIDAlgoID_set")]
    public static extern void TradingSystemSettings_DefaultMiFIDAlgoID_set(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// MiFIDAlgoID field reader returning a copied string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultMiFIDAlgoID_get")]
    public static extern string TradingSystemSettings_DefaultMiFIDAlgoID_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// HedgeType field setter taking a signed int; TradingSystemSettings_SetDefaultHedgeType takes
    /// a string for the same name, so the two setters differ in argument type.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultHedgeType_set")]
    public static extern void TradingSystemSettings_DefaultHedgeType_set(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// HedgeType field reader returning the int form.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultHedgeType_get")]
    public static extern int TradingSystemSettings_DefaultHedgeType_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// LocateID field setter taking a string; OrderT_LocateID reads a string of the same name from
    /// an order.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultLocateID_set")]
    public static extern void TradingSystemSettings_DefaultLocateID_set(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// LocateID field reader returning a copied string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_DefaultLocateID_get")]
    public static extern string TradingSystemSettings_DefaultLocateID_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Constructor taking a string, beside the parameterless __SWIG_1 overload; either returns a
    /// bare pointer that its owning wrapper pairs with delete_TradingSystemSettings.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_TradingSystemSettings__SWIG_0")]
    public static extern global::System.IntPtr new_TradingSystemSettings__SWIG_0(string jarg1);

    /// <summary>
    /// Parameterless constructor overload; the managed caller picks it by passing no arguments.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_TradingSystemSettings__SWIG_1")]
    public static extern global::System.IntPtr new_TradingSystemSettings__SWIG_1();

    /// <summary>
    /// GetName returns a copied string; Name_get further down is a second reader for the same name.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_GetName")]
    public static extern string TradingSystemSettings_GetName(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Each Set* export returns a bare IntPtr rather than void. Because that pointer carries no
    /// ownership, wrapping it as a second owner of an object the caller already owns would make
    /// delete_TradingSystemSettings run twice on it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetName")]
    public static extern global::System.IntPtr TradingSystemSettings_SetName(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Account setter of the Set* family; same string marshalling as DefaultAccount_set, but with a
    /// pointer result.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetDefaultAccount")]
    public static extern global::System.IntPtr TradingSystemSettings_SetDefaultAccount(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Instrument setter of the Set* family, returning a bare pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetDefaultInstrument")]
    public static extern global::System.IntPtr TradingSystemSettings_SetDefaultInstrument(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// SetDefaultDuration takes its value as a string, unlike DefaultDuration_set which takes an
    /// int; turning the text into a duration, and handling text that does not parse, happen
    /// natively.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetDefaultDuration")]
    public static extern global::System.IntPtr TradingSystemSettings_SetDefaultDuration(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// SetTradeMatching takes the same signed int as TradeMatching_set but returns a pointer
    /// instead of void.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetTradeMatching")]
    public static extern global::System.IntPtr TradingSystemSettings_SetTradeMatching(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Bool argument marshalled as a 4-byte value, 1 for true and 0 for false.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetIsReversalSystem")]
    public static extern global::System.IntPtr TradingSystemSettings_SetIsReversalSystem(global::System.Runtime.InteropServices.HandleRef jarg1, bool jarg2);

    /// <summary>
    /// Same bool marshalling as SetIsReversalSystem.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetCancellAllOnStop")]
    public static extern global::System.IntPtr TradingSystemSettings_SetCancellAllOnStop(global::System.Runtime.InteropServices.HandleRef jarg1, bool jarg2);

    /// <summary>
    /// Same bool marshalling as SetIsReversalSystem.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetLiquidateOnStop")]
    public static extern global::System.IntPtr TradingSystemSettings_SetLiquidateOnStop(global::System.Runtime.InteropServices.HandleRef jarg1, bool jarg2);

    /// <summary>
    /// MaxPyramid through the Set* family; same signed int as MaxPyramid_set.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetMaxPyramid")]
    public static extern global::System.IntPtr TradingSystemSettings_SetMaxPyramid(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// MaxPosition through the Set* family; same signed int as MaxPosition_set.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetMaxPosition")]
    public static extern global::System.IntPtr TradingSystemSettings_SetMaxPosition(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// String setter of the Set* family for the aggr exec pattern.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetDefaultAggrExecPattern")]
    public static extern global::System.IntPtr TradingSystemSettings_SetDefaultAggrExecPattern(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// String setter of the Set* family for the spread exec pattern.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetDefaultSpreadExecPattern")]
    public static extern global::System.IntPtr TradingSystemSettings_SetDefaultSpreadExecPattern(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// String setter of the Set* family for the MiFIDAlgoID value.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetDefaultMiFIDAlgoID")]
    public static extern global::System.IntPtr TradingSystemSettings_SetDefaultMiFIDAlgoID(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// SetDefaultHedgeType takes a string while DefaultHedgeType_set takes an int; conversion from
    /// the text is native.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetDefaultHedgeType")]
    public static extern global::System.IntPtr TradingSystemSettings_SetDefaultHedgeType(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// String setter of the Set* family for the locate value.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_SetDefaultLocateID")]
    public static extern global::System.IntPtr TradingSystemSettings_SetDefaultLocateID(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Name_set and Name_get form a field-style pair beside GetName and SetName; the two setters
    /// differ in return type, void here and IntPtr for SetName.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_Name_set")]
    public static extern void TradingSystemSettings_Name_set(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Second name reader, also copying into a fresh managed string per call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemSettings_Name_get")]
    public static extern string TradingSystemSettings_Name_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Destructor for settings created by either constructor overload; call it once per owned
    /// pointer only.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_TradingSystemSettings")]
    public static extern void delete_TradingSystemSettings(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Parameterless StudyT constructor; the other constructor, new_StudyT__SWIG_1, takes a study
    /// handle and appears further down.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_StudyT__SWIG_0")]
    public static extern global::System.IntPtr new_StudyT__SWIG_0();

    /// <summary>
    /// Destructor for studies. Result pointers from the operator exports below are further native
    /// objects, and each needs a wrapper that decides whether it is deleted here.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_StudyT")]
    public static extern void delete_StudyT(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_IsManualStudy")]
    public static extern bool StudyT_IsManualStudy(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Name has a writer, __SWIG_0, taking a string and returning a bare IntPtr, and a reader,
    /// __SWIG_1, returning a copied string; here the overload numbers put the writer first, the
    /// reverse of the CsvSettings pairs.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_Name__SWIG_0")]
    public static extern global::System.IntPtr StudyT_Name__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Name reader; allocates a new managed string on every call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_Name__SWIG_1")]
    public static extern string StudyT_Name__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Value reader returning a double; the writer Value__SWIG_1 returns a bare IntPtr, and
    /// SValue_get further down is a second double reader.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_Value__SWIG_0")]
    public static extern double StudyT_Value__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Value writer taking a double, passed as a 64-bit float unchanged, and returning a pointer
    /// rather than void.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_Value__SWIG_1")]
    public static extern global::System.IntPtr StudyT_Value__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, double jarg2);

    /// <summary>
    /// ValueByLag and ValueByOffset both take a signed int and return a double; they are separate
    /// exports, so how an int selects a value is defined natively for each.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_ValueByLag")]
    public static extern double StudyT_ValueByLag(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Offset-based reader with the same int-in, double-out shape as ValueByLag.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_ValueByOffset")]
    public static extern double StudyT_ValueByOffset(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// DefaultValue takes a double and returns a bare IntPtr rather than void.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_DefaultValue")]
    public static extern global::System.IntPtr StudyT_DefaultValue(global::System.Runtime.InteropServices.HandleRef jarg1, double jarg2);

    /// <summary>
    /// Time returns a 64-bit long; Rtsdf2OleTime takes a long of the same width, so a value read
    /// here can be passed to it without conversion.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_Time")]
    public static extern long StudyT_Time(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TimeByLag takes a signed int and returns the same 64-bit form as Time.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_TimeByLag")]
    public static extern long StudyT_TimeByLag(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// TSys reader returns a bare pointer with no ownership; the writer __SWIG_1 takes a second
    /// handle and also returns a pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_TSys__SWIG_0")]
    public static extern global::System.IntPtr StudyT_TSys__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TSys writer; the handle passed is protected only for the call, so if the study keeps that
    /// pointer, the passed wrapper must outlive the study.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_TSys__SWIG_1")]
    public static extern global::System.IntPtr StudyT_TSys__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Constructor overload that takes another study's handle; that wrapper is protected only until
    /// the call returns.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_StudyT__SWIG_1")]
    public static extern global::System.IntPtr new_StudyT__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Arithmetic operators are exports taking two study handles and returning a bare IntPtr for
    /// the result. An expression such as (a + b) * c takes two calls, StudyT_OpPlus(a, b) and then
    /// StudyT_OpMul(result, c), and the intermediate result needs its own wrapper so its native
    /// object is eventually released.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_OpPlus")]
    public static extern global::System.IntPtr StudyT_OpPlus(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Same two-handle shape as OpPlus; the order of the two handles is part of what the native
    /// export receives.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_OpMinus")]
    public static extern global::System.IntPtr StudyT_OpMinus(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Same two-handle shape as OpPlus.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_OpMul")]
    public static extern global::System.IntPtr StudyT_OpMul(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Same two-handle shape as OpPlus; the handle order is passed through exactly as given.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_OpDiv")]
    public static extern global::System.IntPtr StudyT_OpDiv(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Comparison exports OpEq through OpGe also return a pointer, not a bool, so a comparison
    /// result is a study object to wrap, not a value to test directly.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_OpEq")]
    public static extern global::System.IntPtr StudyT_OpEq(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_OpNe")]
    public static extern global::System.IntPtr StudyT_OpNe(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_OpLt")]
    public static extern global::System.IntPtr StudyT_OpLt(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_OpLe")]
    public static extern global::System.IntPtr StudyT_OpLe(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_OpGt")]
    public static extern global::System.IntPtr StudyT_OpGt(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_OpGe")]
    public static extern global::System.IntPtr StudyT_OpGe(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// IsTrue and IsFalse take one handle and return a pointer, like the comparisons, rather than a
    /// marshalled bool.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_IsTrue")]
    public static extern global::System.IntPtr StudyT_IsTrue(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_IsFalse")]
    public static extern global::System.IntPtr StudyT_IsFalse(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// OpAnd and OpOr combine two study handles into a result pointer, with the same wrapping needs
    /// as the arithmetic operators.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_OpAnd")]
    public static extern global::System.IntPtr StudyT_OpAnd(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_OpOr")]
    public static extern global::System.IntPtr StudyT_OpOr(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// GoingUp, GoingDown, TurnsUp and TurnsDown are unary: one handle in, one bare pointer out,
    /// each pointer needing its own wrapper.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_GoingUp")]
    public static extern global::System.IntPtr StudyT_GoingUp(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_GoingDown")]
    public static extern global::System.IntPtr StudyT_GoingDown(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_TurnsUp")]
    public static extern global::System.IntPtr StudyT_TurnsUp(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_TurnsDown")]
    public static extern global::System.IntPtr StudyT_TurnsDown(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// XAbove and XBelow take two study handles and return a pointer; the two handles reach native
    /// code in the order given.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_XAbove")]
    public static extern global::System.IntPtr StudyT_XAbove(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_XBelow")]
    public static extern global::System.IntPtr StudyT_XBelow(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Lookback returns a plain signed int rather than a pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_Lookback")]
    public static extern int StudyT_Lookback(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// OpIdx, Lag and Offset each take a signed int and return a pointer, unlike ValueByLag and
    /// ValueByOffset, which return a double; these are the forms whose result is itself a study
    /// object.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_OpIdx")]
    public static extern global::System.IntPtr StudyT_OpIdx(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_Lag")]
    public static extern global::System.IntPtr StudyT_Lag(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_Offset")]
    public static extern global::System.IntPtr StudyT_Offset(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// SValue field pair, double in and double out, beside the Value__SWIG_0 and __SWIG_1 exports.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_SValue_set")]
    public static extern void StudyT_SValue_set(global::System.Runtime.InteropServices.HandleRef jarg1, double jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudyT_SValue_get")]
    public static extern double StudyT_SValue_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Subscription constructor taking one handle. That wrapper is protected only for this call, so
    /// if the subscription keeps the pointer, the wrapper passed in must outlive the subscription.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_StudySubscriptionT")]
    public static extern global::System.IntPtr new_StudySubscriptionT(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_StudySubscriptionT")]
    public static extern void delete_StudySubscriptionT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Returns a bare pointer with no ownership; SStudy_get further down returns a pointer the same
    /// way.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudySubscriptionT_Study")]
    public static extern global::System.IntPtr StudySubscriptionT_Study(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// OnNewValue and OnChangeValue each have a plain export and a SwigExplicit twin. Under SWIG
    /// directors the plain export dispatches to any managed override, while the twin runs the
    /// native class's own implementation, so an override that wants the base behaviour must call
    /// the twin or it would call itself again.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudySubscriptionT_OnNewValue")]
    public static extern void StudySubscriptionT_OnNewValue(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Base-implementation twin of OnNewValue, reached from a managed override without re-entering
    /// it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudySubscriptionT_OnNewValueSwigExplicitStudySubscriptionT")]
    public static extern void StudySubscriptionT_OnNewValueSwigExplicitStudySubscriptionT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// OnChangeValue passes a signed int unchanged.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudySubscriptionT_OnChangeValue")]
    public static extern void StudySubscriptionT_OnChangeValue(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Base-implementation twin of OnChangeValue.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudySubscriptionT_OnChangeValueSwigExplicitStudySubscriptionT")]
    public static extern void StudySubscriptionT_OnChangeValueSwigExplicitStudySubscriptionT(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Second reader returning a bare pointer, beside StudySubscriptionT_Study.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudySubscriptionT_SStudy_get")]
    public static extern global::System.IntPtr StudySubscriptionT_SStudy_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Registers two managed callbacks, matching the two methods above that have SwigExplicit
    /// twins. The marshaller keeps a delegate alive only for the call itself, so if native code
    /// calls back later the delegates must stay referenced from managed code for the object's whole
    /// life, or a callback would reach a collected delegate.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StudySubscriptionT_director_connect")]
    public static extern void StudySubscriptionT_director_connect(global::System.Runtime.InteropServices.HandleRef jarg1, StudySubscriptionT.SwigDelegateStudySubscriptionT_0 delegate0, StudySubscriptionT.SwigDelegateStudySubscriptionT_1 delegate1);

    /// <summary>
    /// Parameterless InstrumentT constructor; __SWIG_1 below takes a string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_InstrumentT__SWIG_0")]
    public static extern global::System.IntPtr new_InstrumentT__SWIG_0();

    /// <summary>
    /// String constructor; the text lives only for the call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_InstrumentT__SWIG_1")]
    public static extern global::System.IntPtr new_InstrumentT__SWIG_1(string jarg1);

    /// <summary>
    /// get__ readers and the _get field readers below return the same kinds of values under two
    /// export names; InstrumentT_get__Symbol and InstrumentT_Symbol_get both return a copied
    /// string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_get__Symbol")]
    public static extern string InstrumentT_get__Symbol(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_get__FullSymbol")]
    public static extern string InstrumentT_get__FullSymbol(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_get__ShortSymbol")]
    public static extern string InstrumentT_get__ShortSymbol(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TickSize reader returning a double.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_get__TickSize")]
    public static extern double InstrumentT_get__TickSize(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TickValue reader returning a double.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_get__TickValue")]
    public static extern double InstrumentT_get__TickValue(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Currency reader returning a copied string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_get__Currency")]
    public static extern string InstrumentT_get__Currency(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Price2Money and Money2Price map double to double through the instrument, with no rounding
    /// forced by the types.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_Price2Money")]
    public static extern double InstrumentT_Price2Money(global::System.Runtime.InteropServices.HandleRef jarg1, double jarg2);

    /// <summary>
    /// Inverse-named double conversion; both directions keep full double values across the
    /// boundary.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_Money2Price")]
    public static extern double InstrumentT_Money2Price(global::System.Runtime.InteropServices.HandleRef jarg1, double jarg2);

    /// <summary>
    /// Price2Ticks returns an int, so only whole tick counts come back. A round trip through
    /// Price2Ticks and then Ticks2Price can therefore return the starting price only when that
    /// price is one of the values Ticks2Price can produce.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_Price2Ticks")]
    public static extern int InstrumentT_Price2Ticks(global::System.Runtime.InteropServices.HandleRef jarg1, double jarg2);

    /// <summary>
    /// Ticks2Price takes a signed int, so negative tick counts pass through unchanged.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_Ticks2Price")]
    public static extern double InstrumentT_Ticks2Price(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Ticks2Money takes a signed int and returns a double.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_Ticks2Money")]
    public static extern double InstrumentT_Ticks2Money(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Money2Ticks returns an int like Price2Ticks, so the same whole-number limit applies to its
    /// results.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_Money2Ticks")]
    public static extern int InstrumentT_Money2Ticks(global::System.Runtime.InteropServices.HandleRef jarg1, double jarg2);

    /// <summary>
    /// IsSpread comes back as a 4-byte marshalled bool.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_IsSpread")]
    public static extern bool InstrumentT_IsSpread(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// NativeSymbol reader returning a copied string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_get__NativeSymbol")]
    public static extern string InstrumentT_get__NativeSymbol(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// ExecutionPattern is read and written through get__ and set__ exports and again through the
    /// _get and _set pair further down.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_get__ExecutionPattern")]
    public static extern string InstrumentT_get__ExecutionPattern(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// ExecutionPattern writer; the string lives only for the call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_set__ExecutionPattern")]
    public static extern void InstrumentT_set__ExecutionPattern(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// IsAggr comes back as a 4-byte marshalled bool.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_IsAggr")]
    public static extern bool InstrumentT_IsAggr(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Field-style readers follow, one per field, each copying strings or returning doubles like
    /// the get__ readers above.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_Symbol_get")]
    public static extern string InstrumentT_Symbol_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_FullSymbol_get")]
    public static extern string InstrumentT_FullSymbol_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_ShortSymbol_get")]
    public static extern string InstrumentT_ShortSymbol_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_Currency_get")]
    public static extern string InstrumentT_Currency_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_TickSize_get")]
    public static extern double InstrumentT_TickSize_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_TickValue_get")]
    public static extern double InstrumentT_TickValue_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_NativeSymbol_get")]
    public static extern string InstrumentT_NativeSymbol_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// ExecutionPattern field setter, the second writer for the same name.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_ExecutionPattern_set")]
    public static extern void InstrumentT_ExecutionPattern_set(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_InstrumentT_ExecutionPattern_get")]
    public static extern string InstrumentT_ExecutionPattern_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Destructor for instruments. Pointers from MarketDataSourceT_AddInstrument or
    /// DefineInstrument carry no ownership, so only a wrapper known to own its object should pass
    /// it here.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_InstrumentT")]
    public static extern void delete_InstrumentT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// ContinuationT constructors: the five overloads shed parameters from the end one at a time,
    /// from (int, bool, int, bool) down to none. Any value not passed is chosen natively, and the
    /// free functions Continuation__SWIG_0 to __SWIG_4 have exactly the same parameter lists.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_ContinuationT__SWIG_0")]
    public static extern global::System.IntPtr new_ContinuationT__SWIG_0(int jarg1, bool jarg2, int jarg3, bool jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_ContinuationT__SWIG_1")]
    public static extern global::System.IntPtr new_ContinuationT__SWIG_1(int jarg1, bool jarg2, int jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_ContinuationT__SWIG_2")]
    public static extern global::System.IntPtr new_ContinuationT__SWIG_2(int jarg1, bool jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_ContinuationT__SWIG_3")]
    public static extern global::System.IntPtr new_ContinuationT__SWIG_3(int jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_ContinuationT__SWIG_4")]
    public static extern global::System.IntPtr new_ContinuationT__SWIG_4();

    /// <summary>
    /// Destructor for continuations built by any of the five constructors.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_ContinuationT")]
    public static extern void delete_ContinuationT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// SessionT constructors take a string or nothing, the same parameter lists as Session__SWIG_0
    /// and __SWIG_1 further down.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_SessionT__SWIG_0")]
    public static extern global::System.IntPtr new_SessionT__SWIG_0(string jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_SessionT__SWIG_1")]
    public static extern global::System.IntPtr new_SessionT__SWIG_1();

    /// <summary>
    /// get__Name and Name_get both return the name as a copied string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_SessionT_get__Name")]
    public static extern string SessionT_get__Name(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// CurrentSessionStartTime returns a pointer rather than a time value, unlike StudyT_Time's
    /// 64-bit long.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_SessionT_get__CurrentSessionStartTime")]
    public static extern global::System.IntPtr SessionT_get__CurrentSessionStartTime(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_SessionT_Name_get")]
    public static extern string SessionT_Name_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_SessionT")]
    public static extern void delete_SessionT(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_BarT_get__Id")]
    public static extern global::System.IntPtr BarT_get__Id(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// The BarT get__ readers all return bare pointers rather than numbers, so a bar's fields are
    /// objects to wrap, not values; Open_get, High_get, Low_get and Close_get further down return
    /// pointers too.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_BarT_get__Timestamp")]
    public static extern global::System.IntPtr BarT_get__Timestamp(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_BarT_get__Open")]
    public static extern global::System.IntPtr BarT_get__Open(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_BarT_get__Close")]
    public static extern global::System.IntPtr BarT_get__Close(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_BarT_get__High")]
    public static extern global::System.IntPtr BarT_get__High(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_BarT_get__Low")]
    public static extern global::System.IntPtr BarT_get__Low(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// AddInputStudy has a three-argument export with a string and a two-argument one without; both
    /// keep the study wrapper alive only for the call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_BarT_AddInputStudy__SWIG_0")]
    public static extern void BarT_AddInputStudy__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, string jarg3);

    /// <summary>
    /// Two-argument AddInputStudy form without the string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_BarT_AddInputStudy__SWIG_1")]
    public static extern void BarT_AddInputStudy__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Field-style readers for the bar's price fields, each returning a bare pointer with no
    /// ownership.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_BarT_Open_get")]
    public static extern global::System.IntPtr BarT_Open_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_BarT_High_get")]
    public static extern global::System.IntPtr BarT_High_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_BarT_Low_get")]
    public static extern global::System.IntPtr BarT_Low_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_BarT_Close_get")]
    public static extern global::System.IntPtr BarT_Close_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Parameterless BarT constructor; its pointer is paired with delete_BarT by the owning
    /// wrapper.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_BarT")]
    public static extern global::System.IntPtr new_BarT();

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_BarT")]
    public static extern void delete_BarT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TimedBarT's two constructor exports have identical managed parameter lists, an int then
    /// three handles, so only the export name tells them apart.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_TimedBarT__SWIG_0")]
    public static extern global::System.IntPtr new_TimedBarT__SWIG_0(int jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, global::System.Runtime.InteropServices.HandleRef jarg3, global::System.Runtime.InteropServices.HandleRef jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_TimedBarT__SWIG_1")]
    public static extern global::System.IntPtr new_TimedBarT__SWIG_1(int jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, global::System.Runtime.InteropServices.HandleRef jarg3, global::System.Runtime.InteropServices.HandleRef jarg4);

    /// <summary>
    /// Duration comes back as a signed int, from both this export and TimedBarT_Duration_get.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TimedBarT_get__Duration")]
    public static extern int TimedBarT_get__Duration(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TimedBarT_Duration_get")]
    public static extern int TimedBarT_Duration_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Destructor for timed bars built by either constructor.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_TimedBarT")]
    public static extern void delete_TimedBarT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// CVBarT constructor taking uint, int, two bools and three handles; the free function
    /// CVBar__SWIG_0 has exactly this parameter list.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_CVBarT")]
    public static extern global::System.IntPtr new_CVBarT(uint jarg1, int jarg2, bool jarg3, bool jarg4, global::System.Runtime.InteropServices.HandleRef jarg5, global::System.Runtime.InteropServices.HandleRef jarg6, global::System.Runtime.InteropServices.HandleRef jarg7);

    /// <summary>
    /// Volume comes back as a 32-bit unsigned value.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBarT_get__Volume")]
    public static extern uint CVBarT_get__Volume(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// VolumeType comes back as a signed int.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBarT_get__VolumeType")]
    public static extern int CVBarT_get__VolumeType(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// IsFlatTicks and IsAggressive come back as 4-byte marshalled bools.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBarT_get__IsFlatTicks")]
    public static extern bool CVBarT_get__IsFlatTicks(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBarT_get__IsAggressive")]
    public static extern bool CVBarT_get__IsAggressive(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Field-style duplicates of the get__ readers above, with the same return types.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBarT_Volume_get")]
    public static extern uint CVBarT_Volume_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBarT_VolumeType_get")]
    public static extern int CVBarT_VolumeType_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBarT_IsFlatTicks_get")]
    public static extern bool CVBarT_IsFlatTicks_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBarT_IsAggressive_get")]
    public static extern bool CVBarT_IsAggressive_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Destructor for CV bars.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_CVBarT")]
    public static extern void delete_CVBarT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// LoggerFactoryT constructor. Initialize and Terminate take only the factory handle, so
    /// prefix, path, retention, size, name and version reach the factory solely through their own
    /// setter exports; whether those must come before Initialize is decided natively.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_LoggerFactoryT")]
    public static extern global::System.IntPtr new_LoggerFactoryT();

    /// <summary>
    /// Initialize takes only the factory handle.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerFactoryT_Initialize")]
    public static extern void LoggerFactoryT_Initialize(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Terminate takes only the factory handle, so it carries no settings of its own.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerFactoryT_Terminate")]
    public static extern void LoggerFactoryT_Terminate(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Prefix setter; the string is marshalled for the call only.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerFactoryT_LogFilePrefix")]
    public static extern void LoggerFactoryT_LogFilePrefix(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Path setter with the same string handling.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerFactoryT_LogFilePath")]
    public static extern void LoggerFactoryT_LogFilePath(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// MaxDaysToKeepLogs and MaxLogFileSize take uint, so a negative managed int needs an explicit
    /// cast, and under an unchecked cast -1 arrives as 4294967295.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerFactoryT_MaxDaysToKeepLogs")]
    public static extern void LoggerFactoryT_MaxDaysToKeepLogs(global::System.Runtime.InteropServices.HandleRef jarg1, uint jarg2);

    /// <summary>
    /// Size setter taking uint, with the same conversion limits.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerFactoryT_MaxLogFileSize")]
    public static extern void LoggerFactoryT_MaxLogFileSize(global::System.Runtime.InteropServices.HandleRef jarg1, uint jarg2);

    /// <summary>
    /// AppName setter taking a string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerFactoryT_AppName")]
    public static extern void LoggerFactoryT_AppName(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// AppVersion setter taking a string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerFactoryT_AppVersion")]
    public static extern void LoggerFactoryT_AppVersion(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Destructor for logger factories.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_LoggerFactoryT")]
    public static extern void delete_LoggerFactoryT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Parameterless LoggerT constructor; delete_LoggerT is its destructor.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_LoggerT")]
    public static extern global::System.IntPtr new_LoggerT();

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_LoggerT")]
    public static extern void delete_LoggerT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// IsEnabledFor takes a signed int and returns a 4-byte marshalled bool; with its SwigExplicit
    /// twin it is one of the three overridable calls that director_connect wires up.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerT_IsEnabledFor")]
    public static extern bool LoggerT_IsEnabledFor(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Base-implementation twin of IsEnabledFor.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerT_IsEnabledForSwigExplicitLoggerT")]
    public static extern bool LoggerT_IsEnabledForSwigExplicitLoggerT(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Format takes a signed int and a string; the string is marshalled for the call only, so
    /// native code that keeps a message must copy it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerT_Format")]
    public static extern void LoggerT_Format(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, string jarg3);

    /// <summary>
    /// Base-implementation twin of Format.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerT_FormatSwigExplicitLoggerT")]
    public static extern void LoggerT_FormatSwigExplicitLoggerT(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, string jarg3);

    /// <summary>
    /// Full log file name reader, overridable, with a twin; LoggerFullLogFileName_get below is a
    /// separate field-style reader.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerT_get__FullLogFileName")]
    public static extern string LoggerT_get__FullLogFileName(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Base-implementation twin of get__FullLogFileName.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerT_get__FullLogFileNameSwigExplicitLoggerT")]
    public static extern string LoggerT_get__FullLogFileNameSwigExplicitLoggerT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Field-style reader returning a copied string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerT_LoggerFullLogFileName_get")]
    public static extern string LoggerT_LoggerFullLogFileName_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Registers three managed callbacks, matching the three methods with SwigExplicit twins; the
    /// delegates must stay referenced from managed code for as long as native code may call them.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoggerT_director_connect")]
    public static extern void LoggerT_director_connect(global::System.Runtime.InteropServices.HandleRef jarg1, LoggerT.SwigDelegateLoggerT_0 delegate0, LoggerT.SwigDelegateLoggerT_1 delegate1, LoggerT.SwigDelegateLoggerT_2 delegate2);

    /// <summary>
    /// LogSubscriptionT constructor taking one handle; that wrapper is protected only during the
    /// call, so if the subscription keeps the pointer, the wrapper must outlive it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_LogSubscriptionT")]
    public static extern global::System.IntPtr new_LogSubscriptionT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Destructor for log subscriptions.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_LogSubscriptionT")]
    public static extern void delete_LogSubscriptionT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// OnRecord passes a 64-bit long, a signed int and a string per record; with its twin it is the
    /// only overridable method wired by director_connect below. The long has the same width as
    /// StudyT_Time.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LogSubscriptionT_OnRecord")]
    public static extern void LogSubscriptionT_OnRecord(global::System.Runtime.InteropServices.HandleRef jarg1, long jarg2, int jarg3, string jarg4);

    /// <summary>
    /// Base-implementation twin of OnRecord.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LogSubscriptionT_OnRecordSwigExplicitLogSubscriptionT")]
    public static extern void LogSubscriptionT_OnRecordSwigExplicitLogSubscriptionT(global::System.Runtime.InteropServices.HandleRef jarg1, long jarg2, int jarg3, string jarg4);

    /// <summary>
    /// Registers one managed callback; the delegate must remain referenced from managed code while
    /// native code can still call it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LogSubscriptionT_director_connect")]
    public static extern void LogSubscriptionT_director_connect(global::System.Runtime.InteropServices.HandleRef jarg1, LogSubscriptionT.SwigDelegateLogSubscriptionT_0 delegate0);

    /// <summary>
    /// QFormulaDefinitionT constructors, from (string, string, int, string) down to none, trimming
    /// parameters from the end one at a time.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_QFormulaDefinitionT__SWIG_0")]
    public static extern global::System.IntPtr new_QFormulaDefinitionT__SWIG_0(string jarg1, string jarg2, int jarg3, string jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_QFormulaDefinitionT__SWIG_1")]
    public static extern global::System.IntPtr new_QFormulaDefinitionT__SWIG_1(string jarg1, string jarg2, int jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_QFormulaDefinitionT__SWIG_2")]
    public static extern global::System.IntPtr new_QFormulaDefinitionT__SWIG_2(string jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_QFormulaDefinitionT__SWIG_3")]
    public static extern global::System.IntPtr new_QFormulaDefinitionT__SWIG_3(string jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_QFormulaDefinitionT__SWIG_4")]
    public static extern global::System.IntPtr new_QFormulaDefinitionT__SWIG_4();

    /// <summary>
    /// get__ readers paired with _get field readers below: Name, Expression and ExecutionPattern
    /// return copied strings, Number a signed int.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionT_get__Name")]
    public static extern string QFormulaDefinitionT_get__Name(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionT_get__Expression")]
    public static extern string QFormulaDefinitionT_get__Expression(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionT_get__Number")]
    public static extern int QFormulaDefinitionT_get__Number(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionT_get__ExecutionPattern")]
    public static extern string QFormulaDefinitionT_get__ExecutionPattern(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionT_Name_get")]
    public static extern string QFormulaDefinitionT_Name_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionT_Expression_get")]
    public static extern string QFormulaDefinitionT_Expression_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionT_Number_get")]
    public static extern int QFormulaDefinitionT_Number_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_QFormulaDefinitionT_ExecutionPattern_get")]
    public static extern string QFormulaDefinitionT_ExecutionPattern_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Destructor for formula definitions.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_QFormulaDefinitionT")]
    public static extern void delete_QFormulaDefinitionT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// MarketDataSourceT constructor; delete_MarketDataSourceT is its destructor.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_MarketDataSourceT")]
    public static extern global::System.IntPtr new_MarketDataSourceT();

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_MarketDataSourceT")]
    public static extern void delete_MarketDataSourceT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// WaitTimeoutMls writer taking a signed int; the reader __SWIG_1 returns the same type.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_WaitTimeoutMls__SWIG_0")]
    public static extern void MarketDataSourceT_WaitTimeoutMls__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_WaitTimeoutMls__SWIG_1")]
    public static extern int MarketDataSourceT_WaitTimeoutMls__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// IsInitialized has a plain export and a SwigExplicit twin, both returning a 4-byte marshalled
    /// bool.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_IsInitialized")]
    public static extern bool MarketDataSourceT_IsInitialized(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_IsInitializedSwigExplicitMarketDataSourceT")]
    public static extern bool MarketDataSourceT_IsInitializedSwigExplicitMarketDataSourceT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Initialize takes a second handle besides the source; that wrapper is protected only during
    /// the call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_Initialize")]
    public static extern void MarketDataSourceT_Initialize(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_InitializeSwigExplicitMarketDataSourceT")]
    public static extern void MarketDataSourceT_InitializeSwigExplicitMarketDataSourceT(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Terminate and its twin take only the source handle.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_Terminate")]
    public static extern void MarketDataSourceT_Terminate(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_TerminateSwigExplicitMarketDataSourceT")]
    public static extern void MarketDataSourceT_TerminateSwigExplicitMarketDataSourceT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// IsConnected returns a bare pointer, unlike IsInitialized's marshalled bool, so connection
    /// state comes back as an object to wrap rather than a flag to test.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_IsConnected")]
    public static extern global::System.IntPtr MarketDataSourceT_IsConnected(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_IsConnectedSwigExplicitMarketDataSourceT")]
    public static extern global::System.IntPtr MarketDataSourceT_IsConnectedSwigExplicitMarketDataSourceT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// LineTime and LineTimeLag also return pointers, each with a SwigExplicit twin.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_LineTime")]
    public static extern global::System.IntPtr MarketDataSourceT_LineTime(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_LineTimeSwigExplicitMarketDataSourceT")]
    public static extern global::System.IntPtr MarketDataSourceT_LineTimeSwigExplicitMarketDataSourceT(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_LineTimeLag")]
    public static extern global::System.IntPtr MarketDataSourceT_LineTimeLag(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_LineTimeLagSwigExplicitMarketDataSourceT")]
    public static extern global::System.IntPtr MarketDataSourceT_LineTimeLagSwigExplicitMarketDataSourceT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Subscribe has two overloads with the same managed parameter list, the source plus one
    /// handle, each with its own SwigExplicit twin, so the export chosen decides which native
    /// overload runs.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_Subscribe__SWIG_0")]
    public static extern void MarketDataSourceT_Subscribe__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_SubscribeSwigExplicitMarketDataSourceT__SWIG_0")]
    public static extern void MarketDataSourceT_SubscribeSwigExplicitMarketDataSourceT__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_Subscribe__SWIG_1")]
    public static extern void MarketDataSourceT_Subscribe__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_SubscribeSwigExplicitMarketDataSourceT__SWIG_1")]
    public static extern void MarketDataSourceT_SubscribeSwigExplicitMarketDataSourceT__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// AddInstrument takes a string and returns a bare instrument pointer with no ownership flag.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_AddInstrument")]
    public static extern global::System.IntPtr MarketDataSourceT_AddInstrument(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// DefineInstrument takes three strings and two doubles; the doubles cross as 64-bit floats
    /// unchanged.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_DefineInstrument")]
    public static extern global::System.IntPtr MarketDataSourceT_DefineInstrument(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, string jarg3, string jarg4, double jarg5, double jarg6);

    /// <summary>
    /// Takes a 4-byte marshalled bool and returns a pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_GetSpreadAndQFormulaInstrumentList")]
    public static extern global::System.IntPtr MarketDataSourceT_GetSpreadAndQFormulaInstrumentList(global::System.Runtime.InteropServices.HandleRef jarg1, bool jarg2);

    /// <summary>
    /// EnvironmentInfo returns a pointer; OrderRouterT_EnvironmentInfo has the same shape.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_EnvironmentInfo")]
    public static extern global::System.IntPtr MarketDataSourceT_EnvironmentInfo(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Registers eight callbacks, matching the eight methods with SwigExplicit twins:
    /// IsInitialized, Initialize, Terminate, IsConnected, LineTime, LineTimeLag and both Subscribe
    /// overloads. The delegates must stay referenced from managed code while native code may call
    /// them.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketDataSourceT_director_connect")]
    public static extern void MarketDataSourceT_director_connect(global::System.Runtime.InteropServices.HandleRef jarg1, MarketDataSourceT.SwigDelegateMarketDataSourceT_0 delegate0, MarketDataSourceT.SwigDelegateMarketDataSourceT_1 delegate1, MarketDataSourceT.SwigDelegateMarketDataSourceT_2 delegate2, MarketDataSourceT.SwigDelegateMarketDataSourceT_3 delegate3, MarketDataSourceT.SwigDelegateMarketDataSourceT_4 delegate4, MarketDataSourceT.SwigDelegateMarketDataSourceT_5 delegate5, MarketDataSourceT.SwigDelegateMarketDataSourceT_6 delegate6, MarketDataSourceT.SwigDelegateMarketDataSourceT_7 delegate7);

    /// <summary>
    /// TradingAccountT constructors take nothing or a string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_TradingAccountT__SWIG_0")]
    public static extern global::System.IntPtr new_TradingAccountT__SWIG_0();

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_TradingAccountT__SWIG_1")]
    public static extern global::System.IntPtr new_TradingAccountT__SWIG_1(string jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingAccountT_Id")]
    public static extern int TradingAccountT_Id(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Number comes back as a copied string, not an integer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingAccountT_Number")]
    public static extern string TradingAccountT_Number(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingAccountT_Name")]
    public static extern string TradingAccountT_Name(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Fcm reader returning a copied string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingAccountT_Fcm")]
    public static extern string TradingAccountT_Fcm(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// IsResolved comes back as a 4-byte marshalled bool.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingAccountT_IsResolved")]
    public static extern bool TradingAccountT_IsResolved(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Destructor for trading accounts.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_TradingAccountT")]
    public static extern void delete_TradingAccountT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// OrderReplacibleT constructors, from (int, int, double, double) down to none, trimming from
    /// the end.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_OrderReplacibleT__SWIG_0")]
    public static extern global::System.IntPtr new_OrderReplacibleT__SWIG_0(int jarg1, int jarg2, double jarg3, double jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_OrderReplacibleT__SWIG_1")]
    public static extern global::System.IntPtr new_OrderReplacibleT__SWIG_1(int jarg1, int jarg2, double jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_OrderReplacibleT__SWIG_2")]
    public static extern global::System.IntPtr new_OrderReplacibleT__SWIG_2(int jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_OrderReplacibleT__SWIG_3")]
    public static extern global::System.IntPtr new_OrderReplacibleT__SWIG_3(int jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_OrderReplacibleT__SWIG_4")]
    public static extern global::System.IntPtr new_OrderReplacibleT__SWIG_4();

    /// <summary>
    /// Destructor for replaceable-order objects.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_OrderReplacibleT")]
    public static extern void delete_OrderReplacibleT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Type returns a signed int; OrderT_OType_get further down returns an int as well.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Type")]
    public static extern int OrderT_Type(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Instrument writer takes a string and returns a pointer; the reader __SWIG_1 returns a
    /// pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Instrument__SWIG_0")]
    public static extern global::System.IntPtr OrderT_Instrument__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Instrument__SWIG_1")]
    public static extern global::System.IntPtr OrderT_Instrument__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Account writer and reader, same shapes as Instrument.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Account__SWIG_0")]
    public static extern global::System.IntPtr OrderT_Account__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Account__SWIG_1")]
    public static extern global::System.IntPtr OrderT_Account__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Side writer takes a signed int and returns a pointer; the reader __SWIG_1 returns the int.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Side__SWIG_0")]
    public static extern global::System.IntPtr OrderT_Side__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Side__SWIG_1")]
    public static extern int OrderT_Side__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Status returns a signed int, while IsFinal returns a 4-byte marshalled bool.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Status")]
    public static extern int OrderT_Status(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_IsFinal")]
    public static extern bool OrderT_IsFinal(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Duration has four exports: (int, long), (int), (string) and a reader returning int. A call
    /// with an int and a long goes to __SWIG_0, a call with a string goes to __SWIG_2.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Duration__SWIG_0")]
    public static extern global::System.IntPtr OrderT_Duration__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, long jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Duration__SWIG_1")]
    public static extern global::System.IntPtr OrderT_Duration__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Duration__SWIG_2")]
    public static extern global::System.IntPtr OrderT_Duration__SWIG_2(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// Duration reader returning the signed int form.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Duration__SWIG_3")]
    public static extern int OrderT_Duration__SWIG_3(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Size writers take a handle plus an int, or a handle alone; ActiveSize returns a pointer, and
    /// the reader __SWIG_2 returns the int.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Size__SWIG_0")]
    public static extern global::System.IntPtr OrderT_Size__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, int jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Size__SWIG_1")]
    public static extern global::System.IntPtr OrderT_Size__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_ActiveSize")]
    public static extern global::System.IntPtr OrderT_ActiveSize(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Size__SWIG_2")]
    public static extern int OrderT_Size__SWIG_2(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// VisibleSize writer taking a signed int; the reader returns the same type.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_VisibleSize__SWIG_0")]
    public static extern global::System.IntPtr OrderT_VisibleSize__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_VisibleSize__SWIG_1")]
    public static extern int OrderT_VisibleSize__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// SetExecutionInstruction and ResetExecutionInstruction each take one int,
    /// ResetAllExecutionInstructions takes none, and ExecutionInstructions returns one int; the Ex
    /// exports below repeat this shape as a separate group.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_SetExecutionInstruction")]
    public static extern global::System.IntPtr OrderT_SetExecutionInstruction(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_ResetExecutionInstruction")]
    public static extern global::System.IntPtr OrderT_ResetExecutionInstruction(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_ResetAllExecutionInstructions")]
    public static extern global::System.IntPtr OrderT_ResetAllExecutionInstructions(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_ExecutionInstructions")]
    public static extern int OrderT_ExecutionInstructions(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// OpenCloseInstruction writer taking an int; the reader returns an int.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_OpenCloseInstruction__SWIG_0")]
    public static extern global::System.IntPtr OrderT_OpenCloseInstruction__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_OpenCloseInstruction__SWIG_1")]
    public static extern int OrderT_OpenCloseInstruction__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Ex group: same one-int writer and reset shape as the plain execution-instruction exports.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_SetExecutionInstructionEx")]
    public static extern global::System.IntPtr OrderT_SetExecutionInstructionEx(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_ResetExecutionInstructionEx")]
    public static extern global::System.IntPtr OrderT_ResetExecutionInstructionEx(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_ResetAllExecutionInstructionsEx")]
    public static extern global::System.IntPtr OrderT_ResetAllExecutionInstructionsEx(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_ExecutionInstructionsEx")]
    public static extern int OrderT_ExecutionInstructionsEx(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TrailingOffsetTicks writes a signed int and TrailingOffset reads an int; the writer and
    /// reader carry different names.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_TrailingOffsetTicks")]
    public static extern global::System.IntPtr OrderT_TrailingOffsetTicks(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_TrailingOffset")]
    public static extern int OrderT_TrailingOffset(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TrailingPeg writer and reader, both int-based.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_TrailingPeg__SWIG_0")]
    public static extern global::System.IntPtr OrderT_TrailingPeg__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_TrailingPeg__SWIG_1")]
    public static extern int OrderT_TrailingPeg__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TriggerQuantity writer and reader, both int-based.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_TriggerQuantity__SWIG_0")]
    public static extern global::System.IntPtr OrderT_TriggerQuantity__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_TriggerQuantity__SWIG_1")]
    public static extern int OrderT_TriggerQuantity__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// ShortSale takes a string and returns a pointer; LocateID reads a copied string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_ShortSale")]
    public static extern global::System.IntPtr OrderT_ShortSale(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_LocateID")]
    public static extern string OrderT_LocateID(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// The Limit writer takes a handle while the reader Limit__SWIG_1 returns a plain double, and
    /// ActiveLimit returns a pointer; the Stop exports below follow the same three shapes.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Limit__SWIG_0")]
    public static extern global::System.IntPtr OrderT_Limit__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_ActiveLimit")]
    public static extern global::System.IntPtr OrderT_ActiveLimit(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Limit__SWIG_1")]
    public static extern double OrderT_Limit__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Stop writer taking a handle, mirroring Limit__SWIG_0.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Stop__SWIG_0")]
    public static extern global::System.IntPtr OrderT_Stop__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_ActiveStop")]
    public static extern global::System.IntPtr OrderT_ActiveStop(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Stop__SWIG_1")]
    public static extern double OrderT_Stop__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// WhenPlace and WhenCancel return bare pointers.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_WhenPlace")]
    public static extern global::System.IntPtr OrderT_WhenPlace(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_WhenCancel")]
    public static extern global::System.IntPtr OrderT_WhenCancel(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// PlaceTime and LastChangeTime return 64-bit longs, the same width as StudyT_Time and
    /// Rtsdf2OleTime's argument.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_PlaceTime")]
    public static extern long OrderT_PlaceTime(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_LastChangeTime")]
    public static extern long OrderT_LastChangeTime(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// FillsCount is a 32-bit unsigned value.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_FillsCount")]
    public static extern uint OrderT_FillsCount(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Failure and Log return strings copied afresh on each call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Failure")]
    public static extern string OrderT_Failure(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_Log")]
    public static extern string OrderT_Log(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// O-prefixed field accessors: OType, OSize, OLimit and OStop have readers only, while OSide
    /// and ODur also have setters.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_OType_get")]
    public static extern int OrderT_OType_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// OSide_set takes an int and returns void, unlike Side__SWIG_0, which returns a pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_OSide_set")]
    public static extern void OrderT_OSide_set(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_OSide_get")]
    public static extern int OrderT_OSide_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// ODur_set takes an int and returns void.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_ODur_set")]
    public static extern void OrderT_ODur_set(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_ODur_get")]
    public static extern int OrderT_ODur_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_OSize_get")]
    public static extern int OrderT_OSize_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_OLimit_get")]
    public static extern double OrderT_OLimit_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderT_OStop_get")]
    public static extern double OrderT_OStop_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Parameterless OrderT constructor; the order factories further down return bare pointers that
    /// carry no ownership.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_OrderT")]
    public static extern global::System.IntPtr new_OrderT();

    /// <summary>
    /// Destructor for orders.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_OrderT")]
    public static extern void delete_OrderT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// OrderRouterT constructor; delete_OrderRouterT is its destructor.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_OrderRouterT")]
    public static extern global::System.IntPtr new_OrderRouterT();

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_OrderRouterT")]
    public static extern void delete_OrderRouterT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// WaitTimeoutMls writer and reader, the same int shapes as on MarketDataSourceT.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_WaitTimeoutMls__SWIG_0")]
    public static extern void OrderRouterT_WaitTimeoutMls__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_WaitTimeoutMls__SWIG_1")]
    public static extern int OrderRouterT_WaitTimeoutMls__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// MaxTransactionsPerSecond writer takes a signed int; the reader returns one.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_MaxTransactionsPerSecond__SWIG_0")]
    public static extern void OrderRouterT_MaxTransactionsPerSecond__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_MaxTransactionsPerSecond__SWIG_1")]
    public static extern int OrderRouterT_MaxTransactionsPerSecond__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// IsInitialized with its SwigExplicit twin, as on MarketDataSourceT.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_IsInitialized")]
    public static extern bool OrderRouterT_IsInitialized(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_IsInitializedSwigExplicitOrderRouterT")]
    public static extern bool OrderRouterT_IsInitializedSwigExplicitOrderRouterT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Initialize takes a second handle, protected only during the call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_Initialize")]
    public static extern void OrderRouterT_Initialize(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_InitializeSwigExplicitOrderRouterT")]
    public static extern void OrderRouterT_InitializeSwigExplicitOrderRouterT(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Terminate with its twin, router handle only.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_Terminate")]
    public static extern void OrderRouterT_Terminate(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_TerminateSwigExplicitOrderRouterT")]
    public static extern void OrderRouterT_TerminateSwigExplicitOrderRouterT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// IsConnected returns a pointer, not a bool, like MarketDataSourceT_IsConnected.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_IsConnected")]
    public static extern global::System.IntPtr OrderRouterT_IsConnected(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_IsConnectedSwigExplicitOrderRouterT")]
    public static extern global::System.IntPtr OrderRouterT_IsConnectedSwigExplicitOrderRouterT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// PlaceOrder takes router and order handles. The order wrapper is protected only for this
    /// call, so if the router keeps the order's pointer, the order wrapper must outlive that use.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_PlaceOrder")]
    public static extern void OrderRouterT_PlaceOrder(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_PlaceOrderSwigExplicitOrderRouterT")]
    public static extern void OrderRouterT_PlaceOrderSwigExplicitOrderRouterT(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// ReplaceOrder takes three handles, each protected only during the call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_ReplaceOrder")]
    public static extern void OrderRouterT_ReplaceOrder(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, global::System.Runtime.InteropServices.HandleRef jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_ReplaceOrderSwigExplicitOrderRouterT")]
    public static extern void OrderRouterT_ReplaceOrderSwigExplicitOrderRouterT(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, global::System.Runtime.InteropServices.HandleRef jarg3);

    /// <summary>
    /// CancelOrder takes router and order handles.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_CancelOrder")]
    public static extern void OrderRouterT_CancelOrder(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_CancelOrderSwigExplicitOrderRouterT")]
    public static extern void OrderRouterT_CancelOrderSwigExplicitOrderRouterT(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// EnvironmentInfo returns a pointer, as on MarketDataSourceT.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_EnvironmentInfo")]
    public static extern global::System.IntPtr OrderRouterT_EnvironmentInfo(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Registers seven callbacks, matching the seven methods with SwigExplicit twins:
    /// IsInitialized, Initialize, Terminate, IsConnected, PlaceOrder, ReplaceOrder and CancelOrder;
    /// the delegates must stay referenced while native code may call them.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderRouterT_director_connect")]
    public static extern void OrderRouterT_director_connect(global::System.Runtime.InteropServices.HandleRef jarg1, OrderRouterT.SwigDelegateOrderRouterT_0 delegate0, OrderRouterT.SwigDelegateOrderRouterT_1 delegate1, OrderRouterT.SwigDelegateOrderRouterT_2 delegate2, OrderRouterT.SwigDelegateOrderRouterT_3 delegate3, OrderRouterT.SwigDelegateOrderRouterT_4 delegate4, OrderRouterT.SwigDelegateOrderRouterT_5 delegate5, OrderRouterT.SwigDelegateOrderRouterT_6 delegate6);

    /// <summary>
    /// TradingSystemContextT constructors: one takes a 64-bit long, the other a handle and two
    /// signed ints.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_TradingSystemContextT__SWIG_0")]
    public static extern global::System.IntPtr new_TradingSystemContextT__SWIG_0(long jarg1);

    /// <summary>
    /// Second constructor; the handle is protected only for the call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_TradingSystemContextT__SWIG_1")]
    public static extern global::System.IntPtr new_TradingSystemContextT__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, int jarg3);

    /// <summary>
    /// Initialize and Terminate take only the context handle.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemContextT_Initialize")]
    public static extern void TradingSystemContextT_Initialize(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemContextT_Terminate")]
    public static extern void TradingSystemContextT_Terminate(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Logger, source and router readers, under both get__ and _get names, return bare pointers
    /// without ownership; if the context still holds an object, owning the pointer would let
    /// delete_LoggerT, delete_MarketDataSourceT or delete_OrderRouterT destroy it under the
    /// context.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemContextT_get__Logger")]
    public static extern global::System.IntPtr TradingSystemContextT_get__Logger(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemContextT_get__MarketDataSource")]
    public static extern global::System.IntPtr TradingSystemContextT_get__MarketDataSource(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemContextT_get__OrderRouter")]
    public static extern global::System.IntPtr TradingSystemContextT_get__OrderRouter(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemContextT_Logger_get")]
    public static extern global::System.IntPtr TradingSystemContextT_Logger_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemContextT_MarketDataSource_get")]
    public static extern global::System.IntPtr TradingSystemContextT_MarketDataSource_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemContextT_OrderRouter_get")]
    public static extern global::System.IntPtr TradingSystemContextT_OrderRouter_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Destructor for contexts.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_TradingSystemContextT")]
    public static extern void delete_TradingSystemContextT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TradeT readers: TypeId is a 64-bit long, Type and LogName copied strings, Side an int,
    /// IsLong and IsShort marshalled bools.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_get__TypeId")]
    public static extern long TradeT_get__TypeId(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_get__Type")]
    public static extern string TradeT_get__Type(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_get__LogName")]
    public static extern string TradeT_get__LogName(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_get__Side")]
    public static extern int TradeT_get__Side(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_get__IsLong")]
    public static extern bool TradeT_get__IsLong(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_get__IsShort")]
    public static extern bool TradeT_get__IsShort(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// PrototypeOrder returns a bare pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_PrototypeOrder")]
    public static extern global::System.IntPtr TradeT_PrototypeOrder(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// NumberOfOrders returns uint while TradeOrder takes a signed int, so a loop driven by the
    /// count converts between them; a count of 4 gives int indices from 0 to 3, and counts above
    /// 2147483647 cannot be expressed as an int.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_NumberOfOrders")]
    public static extern uint TradeT_NumberOfOrders(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TradeOrder takes a signed int index and returns a bare pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_TradeOrder")]
    public static extern global::System.IntPtr TradeT_TradeOrder(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// CancelAll takes only the trade handle.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_CancelAll")]
    public static extern void TradeT_CancelAll(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// AddFill takes (int, double, long) or (int, double); the long has the same 64-bit width as
    /// StudyT_Time.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_AddFill__SWIG_0")]
    public static extern void TradeT_AddFill__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, double jarg3, long jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_AddFill__SWIG_1")]
    public static extern void TradeT_AddFill__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, double jarg3);

    /// <summary>
    /// Field-style duplicates of the get__ readers above.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_TypeId_get")]
    public static extern long TradeT_TypeId_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_Type_get")]
    public static extern string TradeT_Type_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_LogName_get")]
    public static extern string TradeT_LogName_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_Side_get")]
    public static extern int TradeT_Side_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_IsLong_get")]
    public static extern bool TradeT_IsLong_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeT_IsShort_get")]
    public static extern bool TradeT_IsShort_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Destructor for trades; TradeExitT and TradeEntryT have SWIGUpcast exports at the end of this
    /// class.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_TradeT")]
    public static extern void delete_TradeT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// get__Entry returns a bare pointer without ownership.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeExitT_get__Entry")]
    public static extern global::System.IntPtr TradeExitT_get__Entry(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Buy, Sell, PrototypeOrder and When each take the exit and one more handle and return a
    /// pointer rather than void.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeExitT_Buy")]
    public static extern global::System.IntPtr TradeExitT_Buy(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeExitT_Sell")]
    public static extern global::System.IntPtr TradeExitT_Sell(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeExitT_PrototypeOrder")]
    public static extern global::System.IntPtr TradeExitT_PrototypeOrder(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeExitT_When")]
    public static extern global::System.IntPtr TradeExitT_When(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// Destructor for exits.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_TradeExitT")]
    public static extern void delete_TradeExitT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// AddExit takes a string and returns a pointer; Exit takes a 64-bit long; NumberOfExits
    /// returns uint.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeEntryT_AddExit")]
    public static extern global::System.IntPtr TradeEntryT_AddExit(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeEntryT_Exit")]
    public static extern global::System.IntPtr TradeEntryT_Exit(global::System.Runtime.InteropServices.HandleRef jarg1, long jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeEntryT_NumberOfExits")]
    public static extern uint TradeEntryT_NumberOfExits(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Buy, Sell, PrototypeOrder and When have the same two-handle, pointer-returning shape as on
    /// TradeExitT.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeEntryT_Buy")]
    public static extern global::System.IntPtr TradeEntryT_Buy(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeEntryT_Sell")]
    public static extern global::System.IntPtr TradeEntryT_Sell(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeEntryT_PrototypeOrder")]
    public static extern global::System.IntPtr TradeEntryT_PrototypeOrder(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeEntryT_When")]
    public static extern global::System.IntPtr TradeEntryT_When(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// CancelAll takes only the entry handle.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeEntryT_CancelAll")]
    public static extern void TradeEntryT_CancelAll(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// MaxPosition and MaxPyramid take a signed int and return void.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeEntryT_MaxPosition")]
    public static extern void TradeEntryT_MaxPosition(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeEntryT_MaxPyramid")]
    public static extern void TradeEntryT_MaxPyramid(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Destructor for entries.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_TradeEntryT")]
    public static extern void delete_TradeEntryT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TradingSystemT constructors take two handles or one; the wrappers are protected only during
    /// the call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_TradingSystemT__SWIG_0")]
    public static extern global::System.IntPtr new_TradingSystemT__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_TradingSystemT__SWIG_1")]
    public static extern global::System.IntPtr new_TradingSystemT__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Destructor for trading systems.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_TradingSystemT")]
    public static extern void delete_TradingSystemT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Initialize and Terminate have SwigExplicit twins; Startup and Shutdown have none, so
    /// director_connect's two delegates cover only Initialize and Terminate.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_Initialize")]
    public static extern void TradingSystemT_Initialize(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_InitializeSwigExplicitTradingSystemT")]
    public static extern void TradingSystemT_InitializeSwigExplicitTradingSystemT(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_Terminate")]
    public static extern void TradingSystemT_Terminate(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_TerminateSwigExplicitTradingSystemT")]
    public static extern void TradingSystemT_TerminateSwigExplicitTradingSystemT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Startup takes only the system handle and has no twin.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_Startup")]
    public static extern void TradingSystemT_Startup(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_Shutdown")]
    public static extern void TradingSystemT_Shutdown(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Status returns an int, StatusMessage a copied string and StatusStudy a bare pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_Status")]
    public static extern int TradingSystemT_Status(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_StatusMessage")]
    public static extern string TradingSystemT_StatusMessage(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_StatusStudy")]
    public static extern global::System.IntPtr TradingSystemT_StatusStudy(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// CancelAll and Liquidate take only the system handle.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_CancelAll")]
    public static extern void TradingSystemT_CancelAll(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_Liquidate")]
    public static extern void TradingSystemT_Liquidate(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// get__IsStarted is a 4-byte marshalled bool; IsStarted_get further down is a second reader.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_get__IsStarted")]
    public static extern bool TradingSystemT_get__IsStarted(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// AddInput takes one handle, protected only during the call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_AddInput")]
    public static extern void TradingSystemT_AddInput(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// AddEntry and AddExit take a string and return bare pointers.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_AddEntry")]
    public static extern global::System.IntPtr TradingSystemT_AddEntry(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_AddExit")]
    public static extern global::System.IntPtr TradingSystemT_AddExit(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    /// <summary>
    /// InnerObjectPtr returns a native address as an unsigned 64-bit integer rather than an IntPtr;
    /// nothing about it keeps the object alive, and turning it back into a pointer needs an
    /// explicit conversion such as new IntPtr((long)value).
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_InnerObjectPtr")]
    public static extern ulong TradingSystemT_InnerObjectPtr(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Entry and Exit take a 64-bit long; NumberOfEntries and NumberOfExits return uint.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_Entry")]
    public static extern global::System.IntPtr TradingSystemT_Entry(global::System.Runtime.InteropServices.HandleRef jarg1, long jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_Exit")]
    public static extern global::System.IntPtr TradingSystemT_Exit(global::System.Runtime.InteropServices.HandleRef jarg1, long jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_NumberOfEntries")]
    public static extern uint TradingSystemT_NumberOfEntries(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_NumberOfExits")]
    public static extern uint TradingSystemT_NumberOfExits(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// DisableNewEntries takes three handles plus a string, or the three handles alone.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_DisableNewEntries__SWIG_0")]
    public static extern void TradingSystemT_DisableNewEntries__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, global::System.Runtime.InteropServices.HandleRef jarg3, string jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_DisableNewEntries__SWIG_1")]
    public static extern void TradingSystemT_DisableNewEntries__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, global::System.Runtime.InteropServices.HandleRef jarg3);

    /// <summary>
    /// MaxPosition and MaxPyramid on the whole system, both int and void.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_MaxPosition")]
    public static extern void TradingSystemT_MaxPosition(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_MaxPyramid")]
    public static extern void TradingSystemT_MaxPyramid(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// DefaultInstrument returns a bare pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_DefaultInstrument")]
    public static extern global::System.IntPtr TradingSystemT_DefaultInstrument(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_IsStarted_get")]
    public static extern bool TradingSystemT_IsStarted_get(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Registers two callbacks, one per SwigExplicit pair; the delegates must stay referenced while
    /// native code may call them.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradingSystemT_director_connect")]
    public static extern void TradingSystemT_director_connect(global::System.Runtime.InteropServices.HandleRef jarg1, TradingSystemT.SwigDelegateTradingSystemT_0 delegate0, TradingSystemT.SwigDelegateTradingSystemT_1 delegate1);

    /// <summary>
    /// ConfigurationT constructor taking a string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_new_ConfigurationT")]
    public static extern global::System.IntPtr new_ConfigurationT(string jarg1);

    /// <summary>
    /// Each Get export has a __SWIG_0 form taking only the key and a __SWIG_1 form adding a third
    /// argument of the result's type; GetInt__SWIG_1(cfg, key, 5) passes 5 as a 32-bit int.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ConfigurationT_GetBool__SWIG_0")]
    public static extern bool ConfigurationT_GetBool__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ConfigurationT_GetBool__SWIG_1")]
    public static extern bool ConfigurationT_GetBool__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, bool jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ConfigurationT_GetInt__SWIG_0")]
    public static extern int ConfigurationT_GetInt__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ConfigurationT_GetInt__SWIG_1")]
    public static extern int ConfigurationT_GetInt__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, int jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ConfigurationT_GetDouble__SWIG_0")]
    public static extern double ConfigurationT_GetDouble__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ConfigurationT_GetDouble__SWIG_1")]
    public static extern double ConfigurationT_GetDouble__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, double jarg3);

    /// <summary>
    /// GetString returns a copied string; the key and the third argument are marshalled only for
    /// the call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ConfigurationT_GetString__SWIG_0")]
    public static extern string ConfigurationT_GetString__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ConfigurationT_GetString__SWIG_1")]
    public static extern string ConfigurationT_GetString__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, string jarg3);

    /// <summary>
    /// Destructor for configurations.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_delete_ConfigurationT")]
    public static extern void delete_ConfigurationT(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Takes one handle and returns a pointer, like OpAnd and OpOr.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_Not")]
    public static extern global::System.IntPtr Not(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Constant takes a double and returns a bare pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_Constant")]
    public static extern global::System.IntPtr Constant(double jarg1);

    /// <summary>
    /// ManualStudy takes a double or nothing and returns a pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ManualStudy__SWIG_0")]
    public static extern global::System.IntPtr ManualStudy__SWIG_0(double jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ManualStudy__SWIG_1")]
    public static extern global::System.IntPtr ManualStudy__SWIG_1();

    /// <summary>
    /// ManualStudyGroup takes one handle and returns a pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ManualStudyGroup")]
    public static extern global::System.IntPtr ManualStudyGroup(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MA__SWIG_0")]
    public static extern global::System.IntPtr MA__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, int jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MA__SWIG_1")]
    public static extern global::System.IntPtr MA__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// HiLevel and LoLevel take (handle, int, bool) or (handle, int).
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_HiLevel__SWIG_0")]
    public static extern global::System.IntPtr HiLevel__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, bool jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_HiLevel__SWIG_1")]
    public static extern global::System.IntPtr HiLevel__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoLevel__SWIG_0")]
    public static extern global::System.IntPtr LoLevel__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, bool jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LoLevel__SWIG_1")]
    public static extern global::System.IntPtr LoLevel__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// ATR takes (handle, int, int) or (handle, int).
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ATR__SWIG_0")]
    public static extern global::System.IntPtr ATR__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2, int jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ATR__SWIG_1")]
    public static extern global::System.IntPtr ATR__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, int jarg2);

    /// <summary>
    /// Free Continuation functions with the same parameter lists as the new_ContinuationT
    /// overloads.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_Continuation__SWIG_0")]
    public static extern global::System.IntPtr Continuation__SWIG_0(int jarg1, bool jarg2, int jarg3, bool jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_Continuation__SWIG_1")]
    public static extern global::System.IntPtr Continuation__SWIG_1(int jarg1, bool jarg2, int jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_Continuation__SWIG_2")]
    public static extern global::System.IntPtr Continuation__SWIG_2(int jarg1, bool jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_Continuation__SWIG_3")]
    public static extern global::System.IntPtr Continuation__SWIG_3(int jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_Continuation__SWIG_4")]
    public static extern global::System.IntPtr Continuation__SWIG_4();

    /// <summary>
    /// Session takes a string or nothing, matching new_SessionT.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_Session__SWIG_0")]
    public static extern global::System.IntPtr Session__SWIG_0(string jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_Session__SWIG_1")]
    public static extern global::System.IntPtr Session__SWIG_1();

    /// <summary>
    /// TimedBar has six exports: __SWIG_0 to __SWIG_2 take an int with three, two and one handle,
    /// and __SWIG_3 to __SWIG_5 repeat those lists exactly, so __SWIG_0 and __SWIG_3 differ only by
    /// export name.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TimedBar__SWIG_0")]
    public static extern global::System.IntPtr TimedBar__SWIG_0(int jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, global::System.Runtime.InteropServices.HandleRef jarg3, global::System.Runtime.InteropServices.HandleRef jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TimedBar__SWIG_1")]
    public static extern global::System.IntPtr TimedBar__SWIG_1(int jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, global::System.Runtime.InteropServices.HandleRef jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TimedBar__SWIG_2")]
    public static extern global::System.IntPtr TimedBar__SWIG_2(int jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TimedBar__SWIG_3")]
    public static extern global::System.IntPtr TimedBar__SWIG_3(int jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, global::System.Runtime.InteropServices.HandleRef jarg3, global::System.Runtime.InteropServices.HandleRef jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TimedBar__SWIG_4")]
    public static extern global::System.IntPtr TimedBar__SWIG_4(int jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, global::System.Runtime.InteropServices.HandleRef jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TimedBar__SWIG_5")]
    public static extern global::System.IntPtr TimedBar__SWIG_5(int jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// CVBar has twelve exports: four leading shapes, (uint, int, bool, bool), (uint, int, bool),
    /// (uint, int) and (uint), each followed by three, two or one handle, giving 4 × 3 = 12;
    /// __SWIG_0 matches new_CVBarT exactly.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBar__SWIG_0")]
    public static extern global::System.IntPtr CVBar__SWIG_0(uint jarg1, int jarg2, bool jarg3, bool jarg4, global::System.Runtime.InteropServices.HandleRef jarg5, global::System.Runtime.InteropServices.HandleRef jarg6, global::System.Runtime.InteropServices.HandleRef jarg7);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBar__SWIG_1")]
    public static extern global::System.IntPtr CVBar__SWIG_1(uint jarg1, int jarg2, bool jarg3, bool jarg4, global::System.Runtime.InteropServices.HandleRef jarg5, global::System.Runtime.InteropServices.HandleRef jarg6);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBar__SWIG_2")]
    public static extern global::System.IntPtr CVBar__SWIG_2(uint jarg1, int jarg2, bool jarg3, bool jarg4, global::System.Runtime.InteropServices.HandleRef jarg5);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBar__SWIG_3")]
    public static extern global::System.IntPtr CVBar__SWIG_3(uint jarg1, int jarg2, bool jarg3, global::System.Runtime.InteropServices.HandleRef jarg4, global::System.Runtime.InteropServices.HandleRef jarg5, global::System.Runtime.InteropServices.HandleRef jarg6);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBar__SWIG_4")]
    public static extern global::System.IntPtr CVBar__SWIG_4(uint jarg1, int jarg2, bool jarg3, global::System.Runtime.InteropServices.HandleRef jarg4, global::System.Runtime.InteropServices.HandleRef jarg5);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBar__SWIG_5")]
    public static extern global::System.IntPtr CVBar__SWIG_5(uint jarg1, int jarg2, bool jarg3, global::System.Runtime.InteropServices.HandleRef jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBar__SWIG_6")]
    public static extern global::System.IntPtr CVBar__SWIG_6(uint jarg1, int jarg2, global::System.Runtime.InteropServices.HandleRef jarg3, global::System.Runtime.InteropServices.HandleRef jarg4, global::System.Runtime.InteropServices.HandleRef jarg5);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBar__SWIG_7")]
    public static extern global::System.IntPtr CVBar__SWIG_7(uint jarg1, int jarg2, global::System.Runtime.InteropServices.HandleRef jarg3, global::System.Runtime.InteropServices.HandleRef jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBar__SWIG_8")]
    public static extern global::System.IntPtr CVBar__SWIG_8(uint jarg1, int jarg2, global::System.Runtime.InteropServices.HandleRef jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBar__SWIG_9")]
    public static extern global::System.IntPtr CVBar__SWIG_9(uint jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, global::System.Runtime.InteropServices.HandleRef jarg3, global::System.Runtime.InteropServices.HandleRef jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBar__SWIG_10")]
    public static extern global::System.IntPtr CVBar__SWIG_10(uint jarg1, global::System.Runtime.InteropServices.HandleRef jarg2, global::System.Runtime.InteropServices.HandleRef jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBar__SWIG_11")]
    public static extern global::System.IntPtr CVBar__SWIG_11(uint jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);

    /// <summary>
    /// MarketOrder takes (int, int), (int) or nothing.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketOrder__SWIG_0")]
    public static extern global::System.IntPtr MarketOrder__SWIG_0(int jarg1, int jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketOrder__SWIG_1")]
    public static extern global::System.IntPtr MarketOrder__SWIG_1(int jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_MarketOrder__SWIG_2")]
    public static extern global::System.IntPtr MarketOrder__SWIG_2();

    /// <summary>
    /// LimitOrder and StopOrder each have five exports, from (int, double, int, int) down to none.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LimitOrder__SWIG_0")]
    public static extern global::System.IntPtr LimitOrder__SWIG_0(int jarg1, double jarg2, int jarg3, int jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LimitOrder__SWIG_1")]
    public static extern global::System.IntPtr LimitOrder__SWIG_1(int jarg1, double jarg2, int jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LimitOrder__SWIG_2")]
    public static extern global::System.IntPtr LimitOrder__SWIG_2(int jarg1, double jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LimitOrder__SWIG_3")]
    public static extern global::System.IntPtr LimitOrder__SWIG_3(int jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LimitOrder__SWIG_4")]
    public static extern global::System.IntPtr LimitOrder__SWIG_4();

    /// <summary>
    /// StopOrder, same five shapes as LimitOrder.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StopOrder__SWIG_0")]
    public static extern global::System.IntPtr StopOrder__SWIG_0(int jarg1, double jarg2, int jarg3, int jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StopOrder__SWIG_1")]
    public static extern global::System.IntPtr StopOrder__SWIG_1(int jarg1, double jarg2, int jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StopOrder__SWIG_2")]
    public static extern global::System.IntPtr StopOrder__SWIG_2(int jarg1, double jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StopOrder__SWIG_3")]
    public static extern global::System.IntPtr StopOrder__SWIG_3(int jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StopOrder__SWIG_4")]
    public static extern global::System.IntPtr StopOrder__SWIG_4();

    /// <summary>
    /// StopLimitOrder adds a second double, giving six exports from (int, double, double, int, int)
    /// down to none.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StopLimitOrder__SWIG_0")]
    public static extern global::System.IntPtr StopLimitOrder__SWIG_0(int jarg1, double jarg2, double jarg3, int jarg4, int jarg5);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StopLimitOrder__SWIG_1")]
    public static extern global::System.IntPtr StopLimitOrder__SWIG_1(int jarg1, double jarg2, double jarg3, int jarg4);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StopLimitOrder__SWIG_2")]
    public static extern global::System.IntPtr StopLimitOrder__SWIG_2(int jarg1, double jarg2, double jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StopLimitOrder__SWIG_3")]
    public static extern global::System.IntPtr StopLimitOrder__SWIG_3(int jarg1, double jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StopLimitOrder__SWIG_4")]
    public static extern global::System.IntPtr StopLimitOrder__SWIG_4(int jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_StopLimitOrder__SWIG_5")]
    public static extern global::System.IntPtr StopLimitOrder__SWIG_5();

    /// <summary>
    /// OpenPosition and OrderOpenPosition take one handle and return a pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OpenPosition")]
    public static extern global::System.IntPtr OpenPosition(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderOpenPosition")]
    public static extern global::System.IntPtr OrderOpenPosition(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TotalOpenPosition takes (handle, string, string), (handle, string) or (handle); the Long,
    /// Short and average-price families below repeat these three shapes.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TotalOpenPosition__SWIG_0")]
    public static extern global::System.IntPtr TotalOpenPosition__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, string jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TotalOpenPosition__SWIG_1")]
    public static extern global::System.IntPtr TotalOpenPosition__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TotalOpenPosition__SWIG_2")]
    public static extern global::System.IntPtr TotalOpenPosition__SWIG_2(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LongOpenPosition__SWIG_0")]
    public static extern global::System.IntPtr LongOpenPosition__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, string jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LongOpenPosition__SWIG_1")]
    public static extern global::System.IntPtr LongOpenPosition__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LongOpenPosition__SWIG_2")]
    public static extern global::System.IntPtr LongOpenPosition__SWIG_2(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ShortOpenPosition__SWIG_0")]
    public static extern global::System.IntPtr ShortOpenPosition__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, string jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ShortOpenPosition__SWIG_1")]
    public static extern global::System.IntPtr ShortOpenPosition__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ShortOpenPosition__SWIG_2")]
    public static extern global::System.IntPtr ShortOpenPosition__SWIG_2(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// AverageEntryPrice has a single one-handle form.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_AverageEntryPrice")]
    public static extern global::System.IntPtr AverageEntryPrice(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TotalAverageEntryPrice__SWIG_0")]
    public static extern global::System.IntPtr TotalAverageEntryPrice__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, string jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TotalAverageEntryPrice__SWIG_1")]
    public static extern global::System.IntPtr TotalAverageEntryPrice__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TotalAverageEntryPrice__SWIG_2")]
    public static extern global::System.IntPtr TotalAverageEntryPrice__SWIG_2(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LongAverageEntryPrice__SWIG_0")]
    public static extern global::System.IntPtr LongAverageEntryPrice__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, string jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LongAverageEntryPrice__SWIG_1")]
    public static extern global::System.IntPtr LongAverageEntryPrice__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_LongAverageEntryPrice__SWIG_2")]
    public static extern global::System.IntPtr LongAverageEntryPrice__SWIG_2(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ShortAverageEntryPrice__SWIG_0")]
    public static extern global::System.IntPtr ShortAverageEntryPrice__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, string jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ShortAverageEntryPrice__SWIG_1")]
    public static extern global::System.IntPtr ShortAverageEntryPrice__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ShortAverageEntryPrice__SWIG_2")]
    public static extern global::System.IntPtr ShortAverageEntryPrice__SWIG_2(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// ClosedNetProfit has five exports: __SWIG_0, __SWIG_1 and __SWIG_4 all take one handle, while
    /// __SWIG_2 and __SWIG_3 add two strings or one.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ClosedNetProfit__SWIG_0")]
    public static extern global::System.IntPtr ClosedNetProfit__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ClosedNetProfit__SWIG_1")]
    public static extern global::System.IntPtr ClosedNetProfit__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ClosedNetProfit__SWIG_2")]
    public static extern global::System.IntPtr ClosedNetProfit__SWIG_2(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2, string jarg3);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ClosedNetProfit__SWIG_3")]
    public static extern global::System.IntPtr ClosedNetProfit__SWIG_3(global::System.Runtime.InteropServices.HandleRef jarg1, string jarg2);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_ClosedNetProfit__SWIG_4")]
    public static extern global::System.IntPtr ClosedNetProfit__SWIG_4(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// NewEntryOrder takes one handle and returns a pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_NewEntryOrder")]
    public static extern global::System.IntPtr NewEntryOrder(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Takes a 64-bit long and returns a double; it accepts the same width that StudyT_Time and
    /// OrderT_PlaceTime return.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_Rtsdf2OleTime")]
    public static extern double Rtsdf2OleTime(long jarg1);

    /// <summary>
    /// OpenEntryTime, OpenEntryPrice, OpenEntrySize and NumberOfOpenEntries all return pointers, so
    /// even the count-named one yields an object, unlike TradeEntryT_NumberOfExits, which returns
    /// uint.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OpenEntryTime")]
    public static extern global::System.IntPtr OpenEntryTime(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OpenEntryPrice")]
    public static extern global::System.IntPtr OpenEntryPrice(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OpenEntrySize")]
    public static extern global::System.IntPtr OpenEntrySize(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_NumberOfOpenEntries")]
    public static extern global::System.IntPtr NumberOfOpenEntries(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// FillTime, FillSize and FillPrice each have __SWIG_0 and __SWIG_1 exports with identical
    /// one-handle signatures.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_FillTime__SWIG_0")]
    public static extern global::System.IntPtr FillTime__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_FillSize__SWIG_0")]
    public static extern global::System.IntPtr FillSize__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_FillPrice__SWIG_0")]
    public static extern global::System.IntPtr FillPrice__SWIG_0(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_FillTime__SWIG_1")]
    public static extern global::System.IntPtr FillTime__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_FillSize__SWIG_1")]
    public static extern global::System.IntPtr FillSize__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_FillPrice__SWIG_1")]
    public static extern global::System.IntPtr FillPrice__SWIG_1(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// TradeTime, TradeSize and TradeProfit take one handle and return a pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeTime")]
    public static extern global::System.IntPtr TradeTime(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeSize")]
    public static extern global::System.IntPtr TradeSize(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeProfit")]
    public static extern global::System.IntPtr TradeProfit(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// The Order* functions take one handle and return a pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderTime")]
    public static extern global::System.IntPtr OrderTime(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderPlaceTime")]
    public static extern global::System.IntPtr OrderPlaceTime(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderLimitPrice")]
    public static extern global::System.IntPtr OrderLimitPrice(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderStopPrice")]
    public static extern global::System.IntPtr OrderStopPrice(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderSize")]
    public static extern global::System.IntPtr OrderSize(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderFilledSize")]
    public static extern global::System.IntPtr OrderFilledSize(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderAverageFillPrice")]
    public static extern global::System.IntPtr OrderAverageFillPrice(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_OrderState")]
    public static extern global::System.IntPtr OrderState(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// This free NumberOfOrders returns a pointer, unlike TradeT_NumberOfOrders, which returns
    /// uint.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_NumberOfOrders")]
    public static extern global::System.IntPtr NumberOfOrders(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// The Working* functions take one handle and return a pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_WorkingPlaceTime")]
    public static extern global::System.IntPtr WorkingPlaceTime(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_WorkingLimitPrice")]
    public static extern global::System.IntPtr WorkingLimitPrice(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_WorkingStopPrice")]
    public static extern global::System.IntPtr WorkingStopPrice(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_WorkingSize")]
    public static extern global::System.IntPtr WorkingSize(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_NumberOfWorking")]
    public static extern global::System.IntPtr NumberOfWorking(global::System.Runtime.InteropServices.HandleRef jarg1);

    /// <summary>
    /// Takes no arguments and returns a copied string.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_RtsdfVersion")]
    public static extern string RtsdfVersion();

    /// <summary>
    /// Takes no arguments and returns a bare pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_GetCQGPaths")]
    public static extern global::System.IntPtr GetCQGPaths();

    /// <summary>
    /// Upcast exports take a raw IntPtr rather than a HandleRef, so nothing keeps a wrapper alive
    /// during the call. The result points at the base part of the same native object, so deleting
    /// through both pointers would destroy it twice.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TimedBarT_SWIGUpcast")]
    public static extern global::System.IntPtr TimedBarT_SWIGUpcast(global::System.IntPtr jarg1);

    /// <summary>
    /// Upcast for CVBarT pointers, same rules as TimedBarT_SWIGUpcast.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_CVBarT_SWIGUpcast")]
    public static extern global::System.IntPtr CVBarT_SWIGUpcast(global::System.IntPtr jarg1);

    /// <summary>
    /// Upcast for TradeExitT pointers, same rules.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeExitT_SWIGUpcast")]
    public static extern global::System.IntPtr TradeExitT_SWIGUpcast(global::System.IntPtr jarg1);

    /// <summary>
    /// Upcast for TradeEntryT pointers, same rules.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("rtsdf_simplified_interface_charp_proxy", EntryPoint="CSharp_rtsdf_simplified_interface_TradeEntryT_SWIGUpcast")]
    public static extern global::System.IntPtr TradeEntryT_SWIGUpcast(global::System.IntPtr jarg1);
}
}
