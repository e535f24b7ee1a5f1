internal partial class Module1
{
    /// <summary>
    /// Set to 1 through Interlocked.Exchange in OnDomainUnload, so the unload teardown runs at most
    /// once even if the handler fires more than once; ResetDomainUnloadStarted puts it back to 0.
    /// FixedAddressValueType keeps the field at one address for its whole lifetime, so native code
    /// holding its address keeps seeing the same storage.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int domainUnloadStarted;
    /// <summary>
    /// One of four stage-progress fields. The only writes here are the Reset…StageState methods,
    /// which set it back to Progress.State.Uninitialized.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State firstStageState;
    /// <summary>
    /// Cleared to false by ResetInitializedFlag; no other write to it appears here.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool initializedFlag;
    /// <summary>
    /// Second stage progress value, returned to Uninitialized by ResetSecondStageState.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State secondStageState;
    /// <summary>
    /// Gate for OnDomainUnload: while this is 0 the unload handler does nothing, so no exit
    /// callback or Uninitialize runs for a module that never finished initializing.
    /// ResetModuleInitialized sets it back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int moduleInitialized;
    /// <summary>
    /// Third stage progress value, returned to Uninitialized by ResetThirdStageState.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State thirdStageState;
    /// <summary>
    /// Fourth stage progress value, returned to Uninitialized by ResetFourthStageState.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State fourthStageState;
    /// <summary>
    /// Capacity, in entries, of the per-domain exit table; _initatexit_app_domain sets it to 32
    /// when it allocates the 128-byte table, so each entry takes four bytes.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Encoded start of the per-domain exit table; it holds the result of _encode_pointer, so it
    /// must go through _decode_pointer before it is read as an address.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// Encoded end of the used part of the exit table; it starts equal to the begin pointer, which
    /// is how an empty table is represented.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Raw GCHandle value for the shared lock object, or null when no handle exists; GetLockHandle
    /// turns it back into a GCHandle.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* lockHandle;
    /// <summary>
    /// Counts outstanding users of the lock. AddLockReference resets it to 0 when it creates a new
    /// lock object and then adds one; ReleaseLockReference and EndLockUse subtract one and free the
    /// handle when it reaches 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int lockRefCount;
    /// <summary>
    /// Unlike the DllImport declarations that follow, no library is named here; the body is native
    /// code bound through the Unmanaged implementation flag, and PreserveSig keeps the native
    /// return value as is.
    /// </summary>
    [
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
            | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// C runtime routine that reports a runtime error by code and ends the process, so a call to it
    /// does not come back to the caller.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "_amsg_exit",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void _amsg_exit(int errorCode);

    /// <summary>
    /// C runtime routine that seeds the stack buffer-overrun cookie; it has to run before any code
    /// that checks that cookie.
    /// </summary>
    [
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
            | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void __security_init_cookie();

    /// <summary>
    /// Win32 Sleep: suspends the calling thread for the given number of milliseconds.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "kernel32.dll",
            EntryPoint = "Sleep",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void Sleep(uint milliseconds);

    /// <summary>
    /// Raises the module-load failure with a message and the exception that caused it;
    /// InitializeModule passes the message last stored in the string handle.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcm90.dll",
            EntryPoint = "ThrowModuleLoadException",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void ThrowModuleLoadException(string message, System.Exception innerException);

    /// <summary>
    /// Same entry point as the overload above, used when there is no managed inner exception to
    /// attach, as in InitializeModule's catch-all branch.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcm90.dll",
            EntryPoint = "ThrowModuleLoadException",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void ThrowModuleLoadException(string message);

    /// <summary>
    /// Native routine that reports a module-load failure; it takes no arguments, so any detail has
    /// to be recorded elsewhere before it is called.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcm90.dll",
            EntryPoint = "ReportModuleLoadFailure",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void ReportModuleLoadFailure();

    /// <summary>
    /// Used by CleanupAfterFailure when cleanup after a failed load itself throws: it carries both
    /// the original failure and the failure raised during cleanup.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcm90.dll",
            EntryPoint = "ThrowModuleLoadHandlerException",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void ThrowModuleLoadHandlerException(System.Exception innerException, System.Exception nestedException);

    /// <summary>
    /// RegisterUnloadHandler passes OnDomainUnload here so the teardown runs when the domain
    /// unloads.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcm90.dll",
            EntryPoint = "RegisterModuleUninitializer",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void RegisterModuleUninitializer(System.EventHandler handler);

    /// <summary>
    /// C runtime cleanup that runs registered exit handlers and flushes without ending the process;
    /// RunExitCallbacks calls it only while crtExitPending is set.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "_cexit",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void _cexit();

    /// <summary>
    /// C++ runtime terminate: ends the program immediately instead of unwinding further.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "terminate",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void terminate();

    [
        System.Runtime.InteropServices.DllImport(
            "msvcr90.dll",
            EntryPoint = "_encode_pointer",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void* _encode_pointer(void* pointer);

    /// <summary>
    /// Reverses _encode_pointer, giving back the original address.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcr90.dll",
            EntryPoint = "_decode_pointer",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void* _decode_pointer(void* pointer);

    /// <summary>
    /// Returns the encoded form of a null pointer, for comparing against stored encoded pointers
    /// without decoding them.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcr90.dll",
            EntryPoint = "_encoded_null",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void* _encoded_null();

    /// <summary>
    /// ThisCall passes the facet pointer as the object the native member operates on.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcp90.dll",
            EntryPoint = "DestroyFacet",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe std.locale.facet* DestroyFacet(std.locale.facet* facet);

    /// <summary>
    /// Copy-construction entry point: target receives a copy of source, and the target pointer is
    /// returned for chaining.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcp90.dll",
            EntryPoint = "ConstructString",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe std.basic_string* ConstructString(std.basic_string* target, std.basic_string* source);

    /// <summary>
    /// Destroys the string object in place; the memory that holds the object itself is not released
    /// by this call.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcp90.dll",
            EntryPoint = "DestroyString",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void DestroyString(std.basic_string* target);

    /// <summary>
    /// Returns the string's character buffer; LogicErrorWhat and RuntimeErrorWhat use it to produce
    /// their message text.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcp90.dll",
            EntryPoint = "GetStringData",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe sbyte* GetStringData(std.basic_string* target);

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as a method name; it allocates size bytes from
    /// the native heap, and memory obtained here is released through delete.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "new",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void* @new(uint size);

    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "delete",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void delete(void* pointer);

    /// <summary>
    /// Array form of delete, for blocks allocated as arrays.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "DeleteArray",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void DeleteArray(void* pointer);

    /// <summary>
    /// Bound to the C runtime _lock; _Fac_tidy_m takes lock id 0 around its list walk and always
    /// pairs this with ReleaseNativeLock on the same id.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "_lock",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void AcquireNativeLock(int lockId);

    /// <summary>
    /// Bound to _unlock; it must only be called for a lock id this thread currently holds.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "_unlock",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void ReleaseNativeLock(int lockId);

    /// <summary>
    /// Copy-constructs a native exception object into target from source.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "ConstructException",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe std.exception* ConstructException(
        std.exception* target,
        std.exception* source
    );

    /// <summary>
    /// Destroys a native exception object in place without releasing its storage.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "DestroyException",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void DestroyException(std.exception* target);

    /// <summary>
    /// Ends the process abnormally; _AtModuleExit_m calls it when an exit callback can't be
    /// registered.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "abort",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void abort();

    /// <summary>
    /// Exception filter used while unwinding native frames; it receives the exception pointers and
    /// returns a filter disposition.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "__FrameUnwindFilter",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);

    /// <summary>
    /// StdCall entry that throws a native C++ exception described by throwInfo; the object pointer
    /// must stay valid while the exception propagates.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "_CxxThrowException",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void _CxxThrowException(
        void* exceptionObject,
        _s__ThrowInfo* throwInfo
    );

    /// <summary>
    /// Undoes __CxxRegisterExceptionObject for the storage block; rethrow tells it whether the
    /// exception is being rethrown.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "__CxxUnregisterExceptionObject",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void __CxxUnregisterExceptionObject(
        void* storage,
        int rethrow
    );

    /// <summary>
    /// Returns the number of bytes callers must reserve as storage for
    /// __CxxRegisterExceptionObject.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "__CxxQueryExceptionSize",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// Returns nonzero when the exception in flight is a rethrow of the current one.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "__CxxDetectRethrow",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe int __CxxDetectRethrow(void* exceptionPointers);

    /// <summary>
    /// Records the current native exception in caller-provided storage, whose size comes from
    /// __CxxQueryExceptionSize.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "__CxxRegisterExceptionObject",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe int __CxxRegisterExceptionObject(
        void* exceptionPointers,
        void* storage
    );

    /// <summary>
    /// Decides whether a native exception matches the given type and adjectives and, on a match,
    /// copies it into buffer.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "__CxxExceptionFilter",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe int __CxxExceptionFilter(
        void* exceptionPointers,
        void* type,
        int adjectives,
        void* buffer
    );

    /// <summary>
    /// Copy-constructs an error object into target from source, in the same target-then-source
    /// shape as the string copy.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcp90.dll",
            EntryPoint = "ConstructErrorCopy",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe std.error_copy* ConstructErrorCopy(std.error_copy* target, std.error_copy* source);

    /// <summary>
    /// Returns the message text held by a native exception object.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "GetExceptionMessage",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe sbyte* GetExceptionMessage(std.exception* target);

    /// <summary>
    /// Compares at most count bytes of two C strings; 0 means equal within that span.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "strncmp",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe int strncmp(
        sbyte* first,
        sbyte* second,
        uint count
    );

    /// <summary>
    /// Exported by the program's own native library; the listener comes back as an opaque pointer
    /// that is only passed on from here.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "DemuxToy.dll",
            EntryPoint = "newDemuxToyScanEventListener",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe DemuxToyScanEventListener* newDemuxToyScanEventListener();

    /// <summary>
    /// The view manager given here is the object whose tree view ViewManagerGetTreeView reads from
    /// offset 12.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "DemuxToy.dll",
            EntryPoint = "newDemuxToy",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe DemuxToy* newDemuxToy(SIViewManager* viewManager);

    /// <summary>
    /// Default-construction form of ConstructString; the overloads share one entry point and are
    /// picked by argument types.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcp90.dll",
            EntryPoint = "ConstructString",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe std.basic_string* ConstructString(std.basic_string* target);

    /// <summary>
    /// Assigns a C string to an existing string object; the returned pointer is the target.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcp90.dll",
            EntryPoint = "AssignString",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe std.basic_string* AssignString(std.basic_string* target, sbyte* text);

    /// <summary>
    /// Constructs a string object in place from a C string.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcp90.dll",
            EntryPoint = "ConstructString",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe std.basic_string* ConstructString(std.basic_string* target, sbyte* text);

    /// <summary>
    /// String-to-string assignment; AssignHistogram uses this for the two string members of each
    /// histogram.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcp90.dll",
            EntryPoint = "AssignString",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe std.basic_string* AssignString(std.basic_string* target, std.basic_string* source);

    /// <summary>
    /// Invoked by the iterator checks below whenever a bound or ownership precondition fails.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "_invalid_parameter_noinfo",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern void _invalid_parameter_noinfo();

    /// <summary>
    /// Copies a zero-terminated string, terminator included, into destination.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "strcpy",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe sbyte* strcpy(
        sbyte* destination,
        sbyte* source
    );

    /// <summary>
    /// Default-construction form of ConstructException.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "ConstructException",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe std.exception* ConstructException(std.exception* target);

    /// <summary>
    /// Constructs a native exception that carries the message pointed to by message.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "ConstructException",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe std.exception* ConstructException(
        std.exception* target,
        sbyte** message
    );

    /// <summary>
    /// Fills count bytes with the low byte of value; the object factories below zero their whole
    /// block with it before setting any field.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "memset",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void* memset(void* destination, int value, uint count);

    /// <summary>
    /// Copies at most count bytes; when the source is shorter, the remainder up to count is padded
    /// with zeros.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "strncpy",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe sbyte* strncpy(
        sbyte* destination,
        sbyte* source,
        uint count
    );

    /// <summary>
    /// Allocates raw, uninitialized native memory; each object factory below gets its block here,
    /// and DocRelease returns one through free.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "malloc",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void* malloc(uint size);

    /// <summary>
    /// Appends at most count characters of source to destination and then adds a terminator.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "strncat",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe sbyte* strncat(
        sbyte* destination,
        sbyte* source,
        uint count
    );

    /// <summary>
    /// Returns the length of a zero-terminated string without counting the terminator.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "strlen",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe uint strlen(sbyte* text);

    /// <summary>
    /// Nonzero when the character is printable; IsPrintable turns this into 1 or 0.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "isprint",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern int isprint(int character);

    /// <summary>
    /// Releases a block obtained from malloc.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "free",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe void free(void* pointer);

    /// <summary>
    /// Formats into buffer, writing at most count characters, with arguments given as a raw
    /// argument-list pointer.
    /// </summary>
    [
        System.Runtime.InteropServices.DllImport(
            "msvcrt.dll",
            EntryPoint = "_vsnprintf",
            SetLastError = true,
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl
        ),
        System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
        ),
        System.Security.SuppressUnmanagedCodeSecurity
    ]
    public static extern unsafe int _vsnprintf(
        sbyte* buffer,
        uint count,
        sbyte* format,
        sbyte* arguments
    );

    /// <summary>
    /// MarshalAs U1 makes the bool cross to native callers as a single byte; the same applies to
    /// every bool-returning method below that carries it.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInNativeDllMain()
    {
        int result;
        // uint.MaxValue in __native_dllmain_reason marks that no DllMain call is in progress; any
        // other value, including 0, counts as being inside DllMain.
        if (__native_dllmain_reason == uint.MaxValue)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsProcessAttaching()
    {
        // A reason of 1 is the Win32 process-attach notification.
        return __native_dllmain_reason == 1u;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsProcessDetaching()
    {
        // A reason of 0 is the Win32 process-detach notification.
        return __native_dllmain_reason == 0u;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInVcclritCall()
    {
        int result;
        // Same sentinel test as IsInNativeDllMain, applied to __native_vcclrit_reason.
        if (__native_vcclrit_reason == uint.MaxValue)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Combines the two reason fields: outside DllMain managed code may run; inside DllMain it may
    /// run during a vcclrit call, or otherwise only when the reason is neither attach nor detach.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsSafeForManagedCode()
    {
        int inDllMain;
        if (__native_dllmain_reason == uint.MaxValue)
        {
            inDllMain = 0;
        }
        else
        {
            inDllMain = 1;
        }
        // Outside DllMain nothing further is checked.
        if (inDllMain == 0)
        {
            return true;
        }

        int inVcclrit;
        if (__native_vcclrit_reason == uint.MaxValue)
        {
            inVcclrit = 0;
        }
        else
        {
            inVcclrit = 1;
        }
        // A vcclrit call in progress permits managed code even inside DllMain.
        if (inVcclrit != 0)
        {
            return true;
        }

        int result;
        // Worked cases: reason 2 gives true, while reason 1 (attach) or 0 (detach) gives false
        // when no vcclrit call is active.
        if (__native_dllmain_reason != 1u
            && __native_dllmain_reason != 0u)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }

    /// <summary>
    /// Never reads the cookie and returns 0 in every case; the KeepAlive call is given a boxed
    /// constant.
    /// </summary>
    internal static unsafe int NoOpCallback(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInitializationPending()
    {
        int result;
        // Pending when the per-process part exists but is not yet initialized, or when the native
        // part exists, is uninitialized, and native startup has not begun; a native startup
        // already under way does not count as pending.
        if ((HasPerProcess() && !perProcessInitialized)
            || (HasNative() && !nativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool GetInitializedState()
    {
        // Reports languageSupportInitialized unchanged.
        return languageSupportInitialized;
    }

    internal static void ResetModuleInitialized()
    {
        // Returns the module to the state in which OnDomainUnload skips its teardown.
        moduleInitialized = 0;
    }

    internal static void ResetDomainUnloadStarted()
    {
        domainUnloadStarted = 0;
    }

    internal static void ResetInitializedFlag()
    {
        initializedFlag = false;
    }

    internal static void ResetThirdStageState()
    {
        // Each of these reset methods puts one stage field back to Uninitialized without touching
        // the others.
        thirdStageState = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void ResetSecondStageState()
    {
        secondStageState = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void ResetFourthStageState()
    {
        fourthStageState = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void ResetFirstStageState()
    {
        firstStageState = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        // The message is stored before the work starts, so if this step fails, the text read back
        // through GetStringHandle names this step rather than an earlier one.
        SetStringHandle((StringRoot*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        // Runs after the message is in place; any exception propagates to the caller.
        InitializePerProcess();
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegisterUnloadHandler(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        // The message is set first, for the same reason as in InitializeDefaultAppDomain: a
        // failure here is reported with text naming this step.
        SetStringHandle((StringRoot*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
        // A new delegate wraps OnDomainUnload; the native side holds on to it, so the handler
        // stays reachable until unload.
        RegisterModuleUninitializer(new System.EventHandler(OnDomainUnload));
    }

    internal static void RunAppExitCallback()
    {
        // Thin wrapper so CleanupAfterFailure can run the domain exit callback through a named
        // method.
        _app_exit_callback();
    }

    /// <summary>
    /// The cookie is not read; the int return matches the callback shape NoOpCallback also uses.
    /// </summary>
    internal static unsafe int RunExitCallbacks(void* cookie)
    {
        // Exit callbacks run first, while the state they may depend on is still marked as
        // initialized.
        _exit_callback();
        perProcessInitialized = false;
        // _cexit runs only once: the flag is cleared right after, and the startup state returns to
        // uninitialized so a later load starts native startup again.
        if (crtExitPending)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            crtExitPending = false;
        }
        // Cleared last, after both the managed exit callbacks and any pending C runtime exit have
        // run.
        nativeInitialized = false;
        return 0;
    }

    /// <summary>
    /// PrePrepareMethod and the reliability contract let the method be prepared ahead of time so it
    /// can run during unload, when preparing code may no longer be possible.
    /// </summary>
    [
        System.Runtime.ConstrainedExecution.PrePrepareMethod,
        System.Runtime.ConstrainedExecution.ReliabilityContract(
            System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState,
            System.Runtime.ConstrainedExecution.Cer.Success)
    ]
    internal static void OnDomainUnload(object source, System.EventArgs arguments)
    {
        // Exchange returns the previous value, so only the first caller sees 0 and enters; any
        // later or concurrent call finds 1 and leaves, and nothing runs at all while
        // moduleInitialized is 0.
        if (moduleInitialized != 0
            && System.Threading.Interlocked.Exchange(ref domainUnloadStarted, 1) == 0)
        {
            bool lastReference;
            // domainCount counts domains that loaded the module; the decrement that reaches 0
            // marks the last one. Example: with two domains, the first unload takes it to 1 and
            // skips Uninitialize, and the second takes it to 0 and calls it.
            if (System.Threading.Interlocked.Decrement(ref domainCount) == 0)
            {
                lastReference = true;
            }
            else
            {
                lastReference = false;
            }
            // The domain's exit callback runs in every domain, before the process-wide
            // Uninitialize that only the last domain performs.
            _app_exit_callback();
            if (lastReference)
            {
                Uninitialize();
            }
        }
    }

    /// <summary>
    /// Undoes the domainCount reference taken by InitializeModule after a failed load, using the
    /// same last-reference rule as OnDomainUnload.
    /// </summary>
    [
        System.Runtime.ConstrainedExecution.ReliabilityContract(
            System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState,
            System.Runtime.ConstrainedExecution.Cer.Success),
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe void CleanupAfterFailure(
        CrtImplementationDetails.LanguageSupport* languageSupport,
        System.Exception innerException)
    {
        try
        {
            bool lastReference;
            // Decrements only once per call, so it must be called only when InitializeModule
            // actually incremented the count.
            if (System.Threading.Interlocked.Decrement(ref domainCount) == 0)
            {
                lastReference = true;
            }
            else
            {
                lastReference = false;
            }
            // Exit callbacks run before Uninitialize, in the same order as on a normal unload.
            RunAppExitCallback();
            if (lastReference)
            {
                Uninitialize();
            }
        }
        catch (System.Exception nestedException)
        {
            // A failure during cleanup is reported together with the original load failure, so
            // neither one is lost.
            ThrowModuleLoadHandlerException(innerException, nestedException);
        }
        catch
        {
            // This parameterless catch also takes exceptions that are not System.Exception, so
            // there is no managed nested exception to pass and null is used.
            ThrowModuleLoadHandlerException(innerException, null);
        }
    }

    /// <summary>
    /// Takes a domain reference and initializes language support; on any failure it gives the
    /// reference back and raises a module-load exception carrying the current step message.
    /// </summary>
    [
        System.Runtime.ConstrainedExecution.ReliabilityContract(
            System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState,
            System.Runtime.ConstrainedExecution.Cer.Success),
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe void InitializeModule(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        // Records whether domainCount was incremented, so the catch blocks undo only a reference
        // that was really taken.
        bool referenceTaken = false;
        System.Runtime.CompilerServices.RuntimeHelpers.
            PrepareConstrainedRegions();
        try
        {
            // Default message, used if the failure happens before a later step stores a more
            // specific one.
            SetStringHandle((StringRoot*)languageSupport, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.
                PrepareConstrainedRegions();
            // The empty try with work in finally makes the increment and the flag update run as a
            // unit that an asynchronous thread abort can't split, keeping domainCount and
            // referenceTaken consistent.
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref domainCount);
                referenceTaken = true;
            }
            // The reference is counted before this call, so a failure inside it sees
            // referenceTaken true and cleanup brings the count back.
            InitializeLanguageSupport(languageSupport);
        }
        catch (System.Exception exception)
        {
            // When the failure came before the increment, there is nothing to undo, and cleanup is
            // skipped.
            if (referenceTaken)
            {
                CleanupAfterFailure(languageSupport, exception);
            }
            // The message is read after cleanup, so it is the text left by whichever step stored
            // it last.
            ThrowModuleLoadException(GetStringHandle((StringRoot*)languageSupport), exception);
        }
        catch
        {
            if (referenceTaken)
            {
                CleanupAfterFailure(languageSupport, null);
            }
            // Catch-all branch for exceptions that are not System.Exception; it reports with no
            // inner exception.
            ThrowModuleLoadException(GetStringHandle((StringRoot*)languageSupport), null);
        }
    }

    internal static unsafe CrtImplementationDetails.LanguageSupport* ConstructLanguageSupport(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        // Gives the language-support block its string handle; the handle lives in the block's
        // first four bytes, the only part reached through the StringRoot cast.
        AllocateStringHandle((StringRoot*)languageSupport);
        return languageSupport;
    }

    internal static unsafe void DestroyLanguageSupport(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        // Frees the handle allocated by ConstructLanguageSupport; the block must not be used as a
        // StringRoot afterwards.
        FreeStringHandle((StringRoot*)languageSupport);
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe StringRoot* AllocateStringHandle(StringRoot* root)
    {
        // Alloc(null) creates a normal handle with no target yet; SetStringHandle fills it later.
        // Its value goes into the first four bytes of root as an int, the same 32-bit layout this
        // class uses for every stored pointer.
        System.IntPtr handle =
            (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)root = (int)handle.ToPointer();
        return root;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeStringHandle(StringRoot* root)
    {
        // Rebuilds the GCHandle from the stored int, frees it, and then writes 0 so the slot no
        // longer holds the freed handle's value.
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(int*)root = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe StringRoot* SetStringHandle(StringRoot* root, string text)
    {
        // Replaces the handle's target and leaves the handle itself in place; root must hold a
        // handle from AllocateStringHandle.
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = text;
        return root;
    }

    internal static unsafe string GetStringHandle(StringRoot* root)
    {
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        // A handle whose target is still null gives null; a target that is not a string makes the
        // cast throw InvalidCastException.
        return (string)handle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType GetLockHandle()
    {
        // A null lockHandle means no handle exists; null is then returned instead of a GCHandle.
        if (lockHandle != null)
        {
            nint pointer = new System.IntPtr(lockHandle);
            // The GCHandle is boxed into the ValueType return, which is what lets the method
            // return null in the other case.
            return System.Runtime.InteropServices.GCHandle.
                FromIntPtr(pointer);
        }
        return null;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void SetLockObject(object value)
    {
        // The field is cleared before AllocateLockHandle runs, so the old handle value is not left
        // in it.
        lockHandle = null;
        AllocateLockHandle(value);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsLockCreated()
    {
        int result;
        // The lock counts as created exactly when GetLockObject returns a non-null object.
        if (GetLockObject() == null)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void AddLockReference()
    {
        // The first reference creates a fresh lock object and resets the count, so the count
        // always starts from 0 for a new object; e.g. three calls in a row leave one object and a
        // count of 3.
        if (!IsLockCreated())
        {
            object lockObject = new object();
            lockHandle = null;
            AllocateLockHandle(lockObject);
            lockRefCount = 0;
        }
        lockRefCount = lockRefCount + 1;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLockReference()
    {
        // Decrements without a floor; the call that takes the count to 0 frees the lock handle.
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0)
        {
            FreeLockHandle();
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void EnterLock()
    {
        // Monitor.Enter on the shared lock object; it must be balanced by ExitLock on the same
        // thread, since Monitor.Exit throws SynchronizationLockException for a thread that doesn't
        // own the lock.
        System.Threading.Monitor.Enter(GetLockObject());
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void ExitLock()
    {
        System.Threading.Monitor.Exit(GetLockObject());
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        // Enters only when the lock exists; the result tells the caller whether a matching
        // TryExitLock is owed.
        bool entered = false;
        if (IsLockCreated())
        {
            System.Threading.Monitor.Enter(GetLockObject());
            entered = true;
        }
        return entered;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        // Exits only when the lock exists; a false result means no Monitor.Exit was made.
        bool exited = false;
        if (IsLockCreated())
        {
            System.Threading.Monitor.Exit(GetLockObject());
            exited = true;
        }
        return exited;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        // Adds a reference, creating the lock when needed, and then reports whether the lock now
        // exists.
        AddLockReference();
        return IsLockCreated();
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void EndLockUse()
    {
        // Same decrement-and-free-at-zero rule as ReleaseLockReference.
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0)
        {
            FreeLockHandle();
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool expected = true;
        int result = 0;
        // Only when the lock is available is the exit table set up; otherwise the result stays 0.
        if (InitializeLock() == expected)
        {
            // 128 unmanaged bytes hold 32 four-byte entries, matching the size of 32 set below.
            System.IntPtr table = System.Runtime.InteropServices.Marshal.
                AllocHGlobal(128);
            __onexitbegin = (delegate*<void>*)_encode_pointer(table.ToPointer());
            // An end pointer equal to the begin pointer marks the table as empty; both hold the
            // encoded value.
            __onexitend = __onexitbegin;
            __exit_list_size = 32u;
            // 1 reports success; the other path returns 0 with the table fields left unchanged.
            result = 1;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool expected = true;
        // Same setup as _initatexit_m, but for the per-domain table fields.
        if (InitializeLock() == expected)
        {
            System.IntPtr table = System.Runtime.InteropServices.Marshal.
                AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(table.
                ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        // Returns 1 on both paths, even when the lock was not available and the table was never
        // set up.
        return 1;
    }

    /// <summary>
    /// Assignment of this base copies nothing: the target is returned untouched.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std._Container_base_aux* AssignContainerBase(
        std._Container_base_aux* target,
        std._Container_base_aux* source)
    {
        return target;
    }

    internal static unsafe sbyte* LogicErrorWhat(std.logic_error* error)
    {
        // The message string object starts 12 bytes into the error object; GetStringData returns
        // its character buffer, which stays valid only while the error object lives.
        sbyte* message = GetStringData((std.basic_string*)((nint)error + 12));
        return message;
    }

    internal static unsafe sbyte* RuntimeErrorWhat(std.runtime_error* error)
    {
        // Same layout as LogicErrorWhat: the message string sits at byte offset 12.
        sbyte* message = GetStringData((std.basic_string*)((nint)error + 12));
        return message;
    }

    internal static unsafe void _AtModuleExit_m(delegate*<void> pf)
    {
        // A nonzero result means registration failed; the process is then ended with abort instead
        // of continuing without the exit callback.
        if (_atexit_m_appdomain(pf) != 0)
        {
            abort();
        }
    }

    internal static unsafe std._Fac_node* ConstructFacNode(
        std._Fac_node* node,
        std._Fac_node* _Nextarg,
        std.locale.facet* _Facptrarg)
    {
        *(int*)node = (int)_Nextarg;
        *(int*)((nint)node + 4) = (int)_Facptrarg;
        return node;
    }

    /// <summary>
    /// Deletes every node on the facet list under C runtime lock 0; RegisterFacet schedules this to
    /// run at module exit.
    /// </summary>
    internal static unsafe void _Fac_tidy_m()
    {
        std._Fac_node* current;
        int lockId;
        bool locked = false;
        // Lock id 0 is the only lock this method takes.
        lockId = 0;
        System.Runtime.CompilerServices.RuntimeHelpers.
            PrepareConstrainedRegions();
        try
        {
            System.Runtime.CompilerServices.RuntimeHelpers.
                PrepareConstrainedRegions();
            // The lock is taken inside finally, so taking it and setting locked can't be separated
            // by an asynchronous abort, and the outer finally releases exactly what was taken.
            try
            {
            }
            finally
            {
                AcquireNativeLock(lockId);
                locked = true;
            }
            // The head moves to the next node before the current one is deleted, so the list never
            // points at freed memory; an empty list skips the loop.
            while (_Fac_head != null)
            {
                current = _Fac_head;
                _Fac_head = (std._Fac_node*)*(int*)_Fac_head;
                // Flag 1 makes DeleteFacNode free the node's memory as well as destroy it.
                DeleteFacNode(current, 1u);
            }
        }
        finally
        {
            // Releases only when the acquire really happened.
            if (locked)
            {
                ReleaseNativeLock(lockId);
            }
        }
    }

    internal static unsafe void* DeleteFacNode(std._Fac_node* node, uint flags)
    {
        DestructFacNode(node);
        // Bit 0 of flags selects whether the memory is freed; with flags 0 the node is only
        // destroyed in place. Either way the original pointer comes back.
        if ((flags & 1u) != 0u)
        {
            delete(node);
        }
        return node;
    }

    internal static unsafe void RegisterFacet(std.locale.facet* facet)
    {
        // An empty list means no cleanup is scheduled yet, so the tidy routine is registered
        // before the first node is added; once a tidy empties the list, the next facet registers
        // it again.
        if (_Fac_head == null)
        {
            _AtModuleExit_m(&_Fac_tidy_m);
        }
        // 8 bytes is the node size laid out in ConstructFacNode.
        std._Fac_node* node = (std._Fac_node*)@new(8u);
        bool constructed = false;
        std._Fac_node* result;
        try
        {
            // New nodes are pushed at the front: registering facet A and then B leaves the head at
            // B, whose next pointer is A.
            if (node != null)
            {
                *(int*)node = (int)_Fac_head;
                *(int*)((nint)node + 4) = (int)facet;
                result = node;
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            // If the block above was left by an exception before completion, the allocated node is
            // released here so it does not leak.
            if (!constructed)
            {
                delete(node);
            }
        }
        _Fac_head = result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.opaque_value* AssignOpaque(std.opaque_value* target, std.opaque_value* source)
    {
        // Like AssignContainerBase, assignment copies nothing and returns the target.
        return target;
    }

    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static System.ModuleHandle GetThisModuleHandle()
    {
        // The ThisModule type is used only as an anchor for finding the module that contains this
        // code.
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The argument is not really an address: its bits carry a metadata method token, which is
    /// resolved within this module and turned into a callable entry point.
    /// </summary>
    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        System.IntPtr address;
        System.RuntimeMethodHandle method;
        System.ModuleHandle module = GetThisModuleHandle();
        // Tokens are resolved against this module only, so a token from another module doesn't
        // resolve to the intended method.
        method = module.ResolveMethodHandle((int)methodToken);
        address = method.GetFunctionPointer();
        return (delegate*<void*>)address.ToPointer();
    }

    internal static unsafe HistogramExportData* ConstructHistogramExportData(
        HistogramExportData* data)
    {
        // Returns the pointer unchanged and initializes no fields.
        return data;
    }

    /// <summary>
    /// STAThread is required for Windows Forms, whose controls and dialogs expect a single-threaded
    /// apartment.
    /// </summary>
    [System.STAThread]
    internal static int Main(string[] args)
    {
        int result = 0;
        // Both calls must come before any window is created; SetCompatibleTextRenderingDefault
        // throws InvalidOperationException once the first window exists.
        System.Windows.Forms.Application.EnableVisualStyles();
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        // Run blocks until the main form closes; any exception escaping the message loop is caught
        // and dropped.
        try
        {
            System.Windows.Forms.Application.Run(new DemuxToyCpp.Form1());
        }
        catch (System.Exception)
        {
        }
        // The exit code is 0 whether the form closed normally or an exception was swallowed.
        result = 0;
        return result;
    }

    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe ProgressRoot* AllocateProgressRoot(ProgressRoot* root)
    {
        // Same handle pattern as AllocateStringHandle, here for a DemuxToyProgress target: an
        // empty handle whose value goes into root's first four bytes.
        System.IntPtr handle =
            (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)root = (int)handle.ToPointer();
        return root;
    }

    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe void FreeProgressRoot(ProgressRoot* root)
    {
        // Frees the handle and zeroes the stored value, as FreeStringHandle does.
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(int*)root = 0;
    }

    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe ProgressRoot* SetProgressRoot(ProgressRoot* root, DemuxToyProgress progress)
    {
        // Points the existing handle at the progress object; root must already hold a handle.
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = progress;
        return root;
    }

    internal static unsafe DemuxToyProgress GetProgressRoot(ProgressRoot* root)
    {
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        // Gives null if no target was set; a target of another type makes the cast throw.
        return (DemuxToyProgress)handle.Target;
    }

    internal static unsafe std._Aux_cont* ConstructAuxContainer(
        std._Aux_cont* auxiliary,
        std._Container_base_aux* _Pcont)
    {
        *(int*)auxiliary = (int)_Pcont;
        return auxiliary;
    }

    internal static unsafe std._Container_base_aux* GetAuxContainer(std._Aux_cont* auxiliary)
    {
        // Reads back the pointer stored by ConstructAuxContainer.
        std._Container_base_aux* container = (std._Container_base_aux*)*(int*)auxiliary;
        return container;
    }

    internal static unsafe std._Container_base_aux* ConstructContainerBase(
        std._Container_base_aux* container)
    {
        // The container base keeps no state to set up, so construction just returns the pointer.
        return container;
    }

    internal static unsafe void DestroyContainerBase(std._Container_base_aux* container)
    {
    }

    internal static unsafe std._Iterator_base_aux* ConstructIteratorBase(
        std._Iterator_base_aux* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }

    internal static unsafe void AdoptContainer(
        std._Iterator_base_aux* iterator,
        std._Container_base_aux* _Pcont)
    {
        *(int*)iterator = *(int*)_Pcont;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasSameContainer(
        std._Iterator_base_aux* iterator,
        std._Iterator_base_aux* _Other)
    {
        int same;
        // Two iterators are compatible only when their owner slots hold the same value.
        if (*(int*)iterator == *(int*)_Other)
        {
            same = 1;
        }
        else
        {
            same = 0;
        }
        bool result = same != 0;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasContainer(std._Iterator_base_aux* iterator)
    {
        int present;
        // Any nonzero owner slot counts as having a container.
        if (*(int*)iterator != 0)
        {
            present = 1;
        }
        else
        {
            present = 0;
        }
        bool result = present != 0;
        return result;
    }

    /// <summary>
    /// Placement form: size is not read, no memory is allocated, and _Where comes back as is.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where)
    {
        void* result = _Where;
        return result;
    }

    /// <summary>
    /// Matching placement delete: nothing was allocated, so nothing is freed.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place)
    {
    }

    internal static unsafe std._Vector_iterator* VectorBegin(std.vector* vector, std._Vector_iterator* iterator)
    {
        // Begin pointer at vector offset 12; the iterator is bound to this vector, so later moves
        // are checked against its bounds.
        ConstructVectorIterator(iterator, (histogram_t*)*(int*)((nint)vector + 12), (std._Container_base_aux*)vector);
        std._Vector_iterator* result = iterator;
        return result;
    }

    internal static unsafe std._Vector_iterator* VectorEnd(std.vector* vector, std._Vector_iterator* iterator)
    {
        // Offset 16 holds the one-past-last element pointer; the resulting iterator may be
        // compared with but not dereferenced.
        ConstructVectorIterator(iterator, (histogram_t*)*(int*)((nint)vector + 16), (std._Container_base_aux*)vector);
        std._Vector_iterator* result = iterator;
        return result;
    }

    internal static unsafe histogram_t* DereferenceIterator(std._Vector_iterator* iterator)
    {
        // Goes through the checked dereference, so an iterator at or past the last element
        // triggers _invalid_parameter_noinfo.
        histogram_t* element = GetIteratorTarget(iterator);
        return element;
    }

    internal static unsafe std._Vector_iterator* IncrementIterator(std._Vector_iterator* iterator)
    {
        // Steps by one element through the checked const-iterator increment.
        IncrementConstIterator((std._Vector_const_iterator*)iterator);
        std._Vector_iterator* result = iterator;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(
        std._Vector_const_iterator* iterator,
        std._Vector_const_iterator* _Right)
    {
        int differs;
        // Defined as the negation of ConstIteratorEquals, so the same ownership checks apply.
        if (!ConstIteratorEquals(iterator, _Right))
        {
            differs = 1;
        }
        else
        {
            differs = 0;
        }
        bool result = differs != 0;
        return result;
    }

    internal static unsafe void DestroyVectorBase(std._Vector_val* vector)
    {
        // Only the container-base part is destroyed; elements and storage are released by
        // TidyVector.
        DestructContainerBaseAuxAlloc((std._Container_base_aux_alloc*)vector);
    }

    internal static unsafe uint VectorCapacity(std.vector* vector)
    {
        int capacity;
        // A null begin pointer means no storage, so capacity is 0 without doing the subtraction.
        if (*(int*)((nint)vector + 12) == 0)
        {
            capacity = 0;
        }
        else
        {
            // Capacity is the byte span from begin (offset 12) to end of storage (offset 20),
            // divided by the 192-byte element size; e.g. a span of 960 bytes gives 5.
            capacity = (*(int*)((nint)vector + 20) - *(int*)((nint)vector + 12)) / 192;
        }
        uint result = (uint)capacity;
        return result;
    }

    internal static unsafe uint VectorSize(std.vector* vector)
    {
        // Size is the byte span from begin to last (offset 16), divided by 192; an empty vector
        // has all three pointers 0 and gives 0.
        uint result = (uint)((*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12)) / 192);
        return result;
    }

    /// <summary>
    /// Gives the vector storage for _Capacity elements with none constructed yet, and returns false
    /// for a zero request.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AllocateVector(
        std.vector* vector,
        uint _Capacity)
    {
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
        bool result;
        // A zero capacity allocates nothing and leaves all three pointers 0.
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            // Requests above VectorMaxSize go to ThrowVectorTooLong instead of allocating.
            if (VectorMaxSize(vector) < _Capacity)
            {
                ThrowVectorTooLong();
            }
            else
            {
                *(int*)((nint)vector + 12) = (int)AllocateElements((std.allocator<histogram_t>*)((nint)vector + 8), _Capacity);
                *(int*)((nint)vector + 16) = *(int*)((nint)vector + 12);
                *(int*)((nint)vector + 20) = *(int*)((nint)vector + 12) +
                    (int)_Capacity * 192;
            }
            result = true;
        }
        return result;
    }

    internal static unsafe void TidyVector(std.vector* vector)
    {
        // Elements are destroyed only over [begin, last), the constructed part, but the whole
        // capacity is handed back for deallocation.
        if (*(int*)((nint)vector + 12) != 0)
        {
            DestroyRange(vector, (histogram_t*)*(int*)((nint)vector + 12), (histogram_t*)*(int*)((nint)vector + 16));
            DeallocateElements((std.allocator<histogram_t>*)((nint)vector + 8), (histogram_t*)*(int*)((nint)vector + 12), (uint)((*(int*)((nint)vector + 20) - *(int*)((nint)vector + 12)) / 192));
        }
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
    }

    internal static unsafe histogram_t* FillElements(
        std.vector* vector,
        histogram_t* _Ptr,
        uint _Count,
        histogram_t* _Val)
    {
        // Copy-constructs _Count copies of _Val into raw storage starting at _Ptr.
        UninitializedFill(_Ptr, _Count, _Val, (std.allocator<histogram_t>*)((nint)vector + 8));
        // Returns one past the last filled element: e.g. _Count 3 moves _Ptr forward by 576 bytes.
        histogram_t* end = (histogram_t*)((nint)_Ptr + (int)(_Count * 192u));
        return end;
    }

    internal static unsafe std.allocator<histogram_t>* ConstructAllocator(std.allocator<histogram_t>* allocator)
    {
        // The allocator has no state, so construction, whether default or from another allocator,
        // just returns the pointer.
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.allocator<histogram_t>* ConstructAllocator(
        std.allocator<histogram_t>* allocator,
        std.allocator<histogram_t>* source)
    {
        return allocator;
    }

    internal static unsafe std._Vector_iterator* ConstructVectorIterator(
        std._Vector_iterator* iterator,
        histogram_t* _Ptr,
        std._Container_base_aux* _Pvector)
    {
        // The vector iterator is a const iterator with the same layout, so construction and its
        // bounds check are delegated.
        ConstructConstIterator((std._Vector_const_iterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    internal static unsafe histogram_t* GetIteratorTarget(std._Vector_iterator* iterator)
    {
        // Delegates to the checked const dereference.
        histogram_t* element = ConstIteratorDereference((std._Vector_const_iterator*)iterator);
        return element;
    }

    internal static unsafe std._Vector_const_iterator* IncrementConstIterator(std._Vector_const_iterator* iterator)
    {
        // An iterator with no owner can't be incremented; the invalid-parameter handler is called.
        if (!HasContainer((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        // The current position (offset 4) must be strictly below the container's last pointer
        // (offset 16), so incrementing an end iterator is rejected. Both sides are compared as
        // unsigned.
        if ((uint)(*(int*)((nint)iterator + 4)) >= (uint)(*(int*)((nint)GetIteratorContainer(
                (std._Iterator_base_aux*)iterator) + 16)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + 192;
        std._Vector_const_iterator* result = iterator;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorEquals(
        std._Vector_const_iterator* iterator,
        std._Vector_const_iterator* _Right)
    {
        // Comparison requires an owner and the same owner on both sides; iterators from different
        // vectors are rejected rather than compared.
        if (!HasContainer((std._Iterator_base_aux*)iterator) || !HasSameContainer((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int equal;
        // With ownership confirmed, equality is just equal positions at offset 4.
        if (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4))
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }
        bool result = equal != 0;
        return result;
    }

    internal static unsafe uint VectorMaxSize(std.vector* vector)
    {
        // The limit comes entirely from the allocator stored at vector offset 8.
        uint
            result = AllocatorMaxSize((std.allocator<histogram_t>*)((nint)vector + 8));
        return result;
    }

    internal static unsafe void DestroyRange(
        std.vector* vector,
        histogram_t* _First,
        histogram_t* _Last)
    {
        // Destroys elements in [_First, _Last) using the vector's allocator at offset 8; the
        // storage stays allocated.
        DestroyElementRange(_First, _Last, (std.allocator<histogram_t>*)((nint)vector + 8));
    }

    internal static unsafe void DeallocateElements(
        std.allocator<histogram_t>* allocator,
        histogram_t* _Ptr,
        uint count)
    {
        // count is not read: delete releases the whole block starting at _Ptr, so _Ptr must be the
        // block's start.
        delete(_Ptr);
    }

    internal static unsafe histogram_t* AllocateElements(std.allocator<histogram_t>* allocator, uint _Count)
    {
        // Storage comes from AllocateHistograms; no elements are constructed here.
        histogram_t* elements = AllocateHistograms(_Count, 0);
        return elements;
    }

    internal static unsafe void DeallocateAuxContainer(
        std.allocator<std._Aux_cont>* allocator,
        std._Aux_cont* _Ptr,
        uint count)
    {
        // As with elements, the count is not read and the whole block is released.
        delete(_Ptr);
    }

    internal static unsafe std._Vector_const_iterator* ConstructConstIterator(
        std._Vector_const_iterator* iterator,
        histogram_t* _Ptr,
        std._Container_base_aux* _Pvector)
    {
        // The base chain first zeroes the owner slot, so the iterator starts unowned until
        // AdoptContainer runs.
        ConstructRandomIteratorBase((std._Ranit*)iterator);
        // The vector must be non-null and _Ptr must lie in [begin, last]; the last pointer itself
        // is allowed, so an end iterator can be built.
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > 
            (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)(
            (nint)_Pvector + 16))))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((std._Iterator_base_aux*)iterator, _Pvector);
        *(int*)((nint)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    internal static unsafe histogram_t* ConstIteratorDereference(std._Vector_const_iterator* iterator)
    {
        if (!HasContainer((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        // Dereferencing needs a position strictly below last, so the end iterator is rejected even
        // though it can be constructed.
        if ((uint)(*(int*)((nint)iterator + 4)) >= (uint)(*(int*)((nint)GetIteratorContainer((
            std._Iterator_base_aux*)iterator) + 16)))
        {
            _invalid_parameter_noinfo();
        }
        histogram_t* element = (histogram_t*)*(int*)((nint)iterator + 4);
        return element;
    }

    internal static unsafe int ConstIteratorDifference(
        std._Vector_const_iterator* iterator,
        std._Vector_const_iterator* _Right)
    {
        // Both iterators must belong to the same vector for their distance to be meaningful.
        if (!HasContainer((std._Iterator_base_aux*)iterator) || !HasSameContainer((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        // The byte distance divided by 192 gives elements; e.g. positions 576 bytes apart give 3,
        // and reversing the operands gives -3.
        int difference = (*(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4)) / 192;
        return difference;
    }

    internal static unsafe std._Ranit* ConstructRandomIteratorBase(std._Ranit* iterator)
    {
        // Construction passes down the iterator-base chain to ConstructIteratorBase, which writes
        // the zero owner slot.
        ConstructIteratorCore((std._Iterator_base*)iterator);
        return iterator;
    }

    internal static unsafe std._Iterator_base* ConstructIteratorCore(std._Iterator_base* iterator)
    {
        ConstructIteratorBase((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe uint AllocatorMaxSize(std.allocator<histogram_t>* allocator)
    {
        // count is a positive constant, so the first branch is always taken and the constant
        // itself is returned; the 1 fallback is never reached.
        uint count = 22369621u;
        uint maximum;
        if (0u < count)
        {
            maximum = count;
        }
        else
        {
            maximum = 1u;
        }
        uint result = maximum;
        return result;
    }

    internal static unsafe std._Aux_cont* AllocateAuxContainer(std.allocator<std._Aux_cont>* allocator, uint _Count)
    {
        // Storage comes from AllocateAuxContainers; nothing is constructed.
        std._Aux_cont* auxiliary = AllocateAuxContainers(_Count, 0);
        return auxiliary;
    }

    internal static unsafe std._Vector_iterator* AdvanceIterator(std._Vector_iterator* iterator, int _Off)
    {
        // Moves by _Off elements through the checked const-iterator advance.
        AdvanceConstIterator((std._Vector_const_iterator*)iterator, _Off);
        std._Vector_iterator* result = iterator;
        return result;
    }

    internal static unsafe std._Vector_const_iterator* AdvanceConstIterator(std._Vector_const_iterator* iterator, int _Off)
    {
        // An unowned iterator can't be moved.
        if (!HasContainer((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        // The target position (current + _Off × 192) must stay within [begin, last]; e.g. _Off -2
        // from begin+576 gives begin+192, which is accepted, while moving before begin or past
        // last is rejected.
        if ((uint)(*(int*)((nint)iterator + 4) + _Off * 192) > (uint)(*(int*)(
            (nint)GetIteratorContainer((std._Iterator_base_aux*)iterator) + 16)) || (uint)(*(int*)((nint)iterator + 4) + _Off * 192) < (uint)(*(int*)((nint)GetIteratorContainer((std._Iterator_base_aux*)iterator) + 12)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + _Off * 192;
        std._Vector_const_iterator* result = iterator;
        return result;
    }

    internal static unsafe histogram_t* CopyElementsTo(
        std.vector* vector,
        histogram_t* _First,
        histogram_t* _Last,
        histogram_t* _Ptr)
    {
        // Copy-constructs [_First, _Last) into raw storage at _Ptr and returns one past the last
        // element built.
        histogram_t*
            end = UninitializedCopy(_First, _Last, _Ptr, (std.allocator<histogram_t>*)((nint)vector + 8));
        return end;
    }

    internal static unsafe std.allocator<std._Aux_cont>* ConstructAuxAllocator(
        std.allocator<std._Aux_cont>* allocator,
        std.allocator<histogram_t>* source)
    {
        // Both allocators are stateless, so converting between element types only returns the
        // pointer.
        return allocator;
    }

    internal static unsafe histogram_t* GetUncheckedPointer(histogram_t** _It)
    {
        histogram_t* pointer;
        std._Unchanged_checked_iterator_base_type_tag tag = default;
        // A default tag selects the overload below, which just reads through the pointer.
        pointer = GetUncheckedPointer(_It, tag);
        return pointer;
    }

    internal static unsafe std.random_access_iterator_tag* GetIteratorCategory(
        std.random_access_iterator_tag* category,
        histogram_t** first,
        histogram_t** last)
    {
        // The category object is handed back unchanged; random access is the only category
        // produced here.
        std.random_access_iterator_tag* result = category;
        return result;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag GetPointerCategory(
        histogram_t** first,
        histogram_t** last)
    {
        // The non-scalar tag routes destruction through the per-element loop in DestroyElements.
        std._Nonscalar_ptr_iterator_tag tag = default;
        return tag;
    }

    internal static unsafe void DestroyElements(
        histogram_t* _First,
        histogram_t* _Last,
        std.allocator<histogram_t>* _Al,
        std._Nonscalar_ptr_iterator_tag tag)
    {
        // Walks in 192-byte steps until _First equals _Last, so _Last must be reachable that way;
        // equal arguments destroy nothing.
        for (; (nint)_First != (nint)_Last; _First = (histogram_t*)((nint)_First + 192))
        {
            DestroyElement(_Al, _First);
        }
    }

    internal static unsafe void FillRange(
        histogram_t* _First,
        histogram_t* _Last,
        histogram_t* _Val)
    {
        // Assigns *_Val to every element of [_First, _Last); the elements must already be
        // constructed because this is assignment, not construction.
        for (; (nint)_First != (nint)_Last; _First = (histogram_t*)((nint)_First + 192))
        {
            AssignHistogram(_First, _Val);
        }
    }

    internal static unsafe std._Undefined_move_tag GetMoveCategory(histogram_t** iterator)
    {
        // An undefined move tag makes MoveUninitialized use UninitializedMove.
        std._Undefined_move_tag tag = default;
        return tag;
    }

    internal static unsafe histogram_t* AssignHistogram(histogram_t* target, histogram_t* source)
    {
        *(int*)target = *(int*)source;
        // The two strings at offsets 4 and 32 are assigned through AssignString instead of a byte
        // copy; the numeric fields are copied by value.
        AssignString((std.basic_string*)((nint)target + 4), (std.basic_string*)((nint)source + 4));
        AssignString((std.basic_string*)((nint)target + 32), (std.basic_string*)((nint)source + 32));
        *(double*)((nint)target + 64) = *(double*)((nint)source + 64);
        *(double*)((nint)target + 72) = *(double*)((nint)source + 72);
        *(int*)((nint)target + 80) = *(int*)((nint)source + 80);
        *(int*)((nint)target + 84) = *(int*)((nint)source + 84);
        *(double*)((nint)target + 88) = *(double*)((nint)source + 88);
        *(double*)((nint)target + 96) = *(double*)((nint)source + 96);
        *(int*)((nint)target + 104) = *(int*)((nint)source + 104);
        // The final 20 four-byte fields run from offset 108 through 187; all bytes up to 188 are
        // copied.
        for (uint slot = 0u; slot < 20u; slot++)
        {
            *(int*)((nint)target + 108 + (int)(slot * 4u)) = *(int*)((nint)source + 108 + (int)(slot * 4u));
        }
        return target;
    }

    internal static unsafe void ConstructElement(
        std.allocator<histogram_t>* allocator,
        histogram_t* _Ptr,
        histogram_t* _Val)
    {
        // Copy-constructs a histogram in place at _Ptr; the allocator is not read.
        ConstructHistogramCopy(_Ptr, _Val);
    }

    internal static unsafe void DestroyElement(std.allocator<histogram_t>* allocator, histogram_t* _Ptr)
    {
        // Destroys the element in place; its storage stays allocated.
        DestroyHistogram(_Ptr);
    }

    internal static unsafe histogram_t* GetUncheckedPointer(
        histogram_t** _It,
        std._Unchanged_checked_iterator_base_type_tag tag)
    {
        // Reads through the pointer to give the raw element pointer.
        histogram_t* pointer = *_It;
        return pointer;
    }

    internal static unsafe histogram_t* CopyRange(
        histogram_t* _First,
        histogram_t* _Last,
        histogram_t* _Dest,
        std.forward_iterator_tag category,
        std._Nonscalar_ptr_iterator_tag pointerTag,
        std._Range_checked_iterator_tag checkedTag)
    {
        // Assigns element by element from front to back into already-constructed destinations,
        // then returns the destination end; when ranges overlap, this order is valid only when the
        // destination starts before the source.
        while ((nint)_First != (nint)_Last)
        {
            AssignHistogram(_Dest, _First);
            _Dest = (histogram_t*)((nint)_Dest + 192);
            _First = (histogram_t*)((nint)_First + 192);
        }
        histogram_t* end = _Dest;
        return end;
    }

    internal static unsafe histogram_t* MoveUninitialized(
        histogram_t* _First,
        histogram_t* _Last,
        histogram_t* _Dest,
        std.allocator<histogram_t>* _Al,
        std._Undefined_move_tag moveTag,
        std._Range_checked_iterator_tag checkedTag)
    {
        // Forwards to UninitializedMove; the tags only pick this overload.
        histogram_t*
            end = UninitializedMove(_First, _Last, _Dest, _Al);
        return end;
    }

    internal static unsafe void DestroyHistogram(histogram_t* _Ptr)
    {
        // Flags 0: destroy only, without freeing, because the storage belongs to the vector.
        DeleteHistogram(_Ptr, 0u);
    }

    internal static unsafe void* DeleteHistogram(histogram_t* histogram, uint flags)
    {
        DestructHistogram(histogram);
        // Bit 0 adds freeing the memory after destruction; the pointer is returned either way.
        if ((flags & 1u) != 0u)
        {
            delete(histogram);
        }
        void* result = histogram;
        return result;
    }

    internal static unsafe histogram_t* CopyRangeBackward(
        histogram_t* _First,
        histogram_t* _Last,
        histogram_t* _Dest,
        std.forward_iterator_tag category,
        std._Nonscalar_ptr_iterator_tag pointerTag,
        std._Range_checked_iterator_tag checkedTag)
    {
        // Copies from the back: both ends step back 192 bytes and then assign, so a destination
        // that overlaps after the source is filled before its source elements are overwritten.
        while ((nint)_First != (nint)_Last)
        {
            _Last = (histogram_t*)((nint)_Last - 192);
            _Dest = (histogram_t*)((nint)_Dest - 192);
            AssignHistogram(_Dest, _Last);
        }
        // Returns the new start of the destination range; e.g. two elements with _Dest at X end at
        // X - 384.
        histogram_t* start = _Dest;
        return start;
    }

    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe HistogramRoot* AllocateHistogramRoot(HistogramRoot* root)
    {
        // Same empty-handle pattern as the other roots, with the handle value kept in root's first
        // four bytes.
        System.IntPtr handle =
            (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)root = (int)handle.ToPointer();
        return root;
    }

    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe void FreeHistogramRoot(HistogramRoot* root)
    {
        // Frees the histogram handle and zeroes the stored value.
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(int*)root = 0;
    }

    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe HistogramRoot* SetHistogramRoot(HistogramRoot* root, DemuxToyHistogram histogram)
    {
        // Root must already hold a handle from AllocateHistogramRoot.
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = histogram;
        return root;
    }

    internal static unsafe DemuxToyHistogram GetHistogramRoot(HistogramRoot* root)
    {
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        // A target of another type makes the cast throw; an unset target gives null.
        return (DemuxToyHistogram)handle.Target;
    }

    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe ListViewRoot* AllocateListViewRoot(ListViewRoot* root)
    {
        // List-view root: same handle layout as the others.
        System.IntPtr handle =
            (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)root = (int)handle.ToPointer();
        return root;
    }

    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe void FreeListViewRoot(ListViewRoot* root)
    {
        // Frees the list-view handle and zeroes the stored value.
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(int*)root = 0;
    }

    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe ListViewRoot* SetListViewRoot(ListViewRoot* root, DemuxToyListView listView)
    {
        // Root must already hold a handle from AllocateListViewRoot.
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = listView;
        return root;
    }

    internal static unsafe DemuxToyListView GetListViewRoot(ListViewRoot* root)
    {
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        // Returns the list view, or null if none was set.
        return (DemuxToyListView)handle.Target;
    }

    /// <summary>
    /// Does nothing with its arguments, yet DocAddComment still reports success after calling it.
    /// </summary>
    internal static unsafe void AddTreeComment(TreeViewInterface* treeView, sbyte* comment)
    {
    }

    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe TreeViewRoot* AllocateTreeViewRoot(TreeViewRoot* root)
    {
        // Tree-view root: same handle layout as the others.
        System.IntPtr handle =
            (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)root = (int)handle.ToPointer();
        return root;
    }

    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe void FreeTreeViewRoot(TreeViewRoot* root)
    {
        // Frees the tree-view handle and zeroes the stored value.
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(int*)root = 0;
    }

    [
        System.Diagnostics.DebuggerStepThrough
    ]
    internal static unsafe TreeViewRoot* SetTreeViewRoot(TreeViewRoot* root, DemuxToyTreeView treeView)
    {
        // Root must already hold a handle from AllocateTreeViewRoot.
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = treeView;
        return root;
    }

    internal static unsafe DemuxToyTreeView GetTreeViewRoot(TreeViewRoot* root)
    {
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)pointer;
        // Returns the tree view, or null if none was set.
        return (DemuxToyTreeView)handle.Target;
    }

    /// <summary>
    /// Builds a chart object in a 596-byte native block: its own function table at the front, then
    /// cached settings, the title and key, and the graph view that every setter forwards to.
    /// </summary>
    internal static unsafe SIHistogramChart* newSIHistogramChart(
        sbyte* chartTitle,
        uint uniqueKey,
        GraphViewInterface* graphView)
    {
        SIHistogramChartImpl* chart = null;
        chart = (SIHistogramChartImpl*)malloc(596u);
        // Fields are filled only when both the block and the title are non-null.
        if (chart != null && chartTitle != null)
        {
            // Zeroing first gives every field not set below, such as the cached range and bin
            // values, a starting value of 0.
            memset(chart, 0, 596u);
            *(int*)chart = (int)chartSetBinFrequencySlot;
            *(int*)((nint)chart + 4) = (int)chartSetTitleSlot;
            *(int*)((nint)chart + 8) = (int)chartSetLegendSlot;
            *(int*)((nint)chart + 12) = (int)chartSetAxisMinimumSlot;
            *(int*)((nint)chart + 16) = (int)chartSetAxisMaximumSlot;
            *(int*)((nint)chart + 20) = (int)chartSetBinsSlot;
            *(int*)((nint)chart + 24) = (int)chartSetBinWidthSlot;
            *(int*)((nint)chart + 28) = (int)chartSetRangeMinimumSlot;
            *(int*)((nint)chart + 32) = (int)chartSetRangeMaximumSlot;
            *(int*)((nint)chart + 36) = (int)chartSetYMaximumSlot;
            *(int*)((nint)chart + 40) = (int)chartReleaseSlot;
            *(int*)((nint)chart + 44) = (int)chartFinishSlot;
            *(nint*)((nint)chart + 588) = (nint)graphView;
            // The title buffer spans offsets 68 through 579, 512 bytes, right before the key at
            // 580.
            strncpy((sbyte*)((nint)chart + 68), chartTitle, 512u);
            *(int*)((nint)chart + 580) = (int)uniqueKey;
        }
        SIHistogramChart* result = (SIHistogramChart*)chart;
        return result;
    }

    /// <summary>
    /// Empty body: releasing a chart frees nothing.
    /// </summary>
    internal static unsafe void ChartRelease(SIHistogramChart* pThis)
    {
    }

    internal static unsafe void ChartSetTitle(SIHistogramChart* pThis, sbyte* title)
    {
        SIHistogramChartImpl* chart = (SIHistogramChartImpl*)pThis;
        if (chart != null && title != null)
        {
            // Setters forward to the graph view stored at offset 588; a null chart or null title
            // makes the call do nothing.
            GraphViewSetTitle((GraphViewInterface*)*(nint*)((nint)chart + 588), title);
        }
    }

    internal static unsafe void ChartSetLegend(SIHistogramChart* pThis, sbyte* legend)
    {
        SIHistogramChartImpl* chart = (SIHistogramChartImpl*)pThis;
        if (chart != null && legend != null)
        {
            // Same forwarding pattern; a null legend is ignored.
            GraphViewSetLegend((GraphViewInterface*)*(nint*)((nint)chart + 588), legend);
        }
    }

    internal static unsafe void ChartSetAxisMinimum(SIHistogramChart* pThis, double min)
    {
        SIHistogramChartImpl* chart = (SIHistogramChartImpl*)pThis;
        if (chart != null)
        {
            // Forwards the axis minimum; only a null chart is rejected.
            GraphViewSetAxisMinimum((GraphViewInterface*)*(nint*)((nint)chart + 588), min);
        }
    }

    internal static unsafe void ChartSetAxisMaximum(SIHistogramChart* pThis, double max)
    {
        SIHistogramChartImpl* chart = (SIHistogramChartImpl*)pThis;
        if (chart != null)
        {
            // Forwards the axis maximum to the same graph view.
            GraphViewSetAxisMaximum((GraphViewInterface*)*(nint*)((nint)chart + 588), max);
        }
    }

    internal static unsafe void ChartSetBins(SIHistogramChart* pThis, int bins)
    {
        SIHistogramChartImpl* chart = (SIHistogramChartImpl*)pThis;
        if (chart != null)
        {
            // The bin count is also cached at offset 584, where ChartSetBinFrequency uses it to
            // detect the last bin.
            GraphViewSetBins((GraphViewInterface*)*(nint*)((nint)chart + 588), bins);
            *(int*)((nint)chart + 584) = bins;
        }
    }

    internal static unsafe void ChartSetBinWidth(
        SIHistogramChart* pThis,
        uint width)
    {
        SIHistogramChartImpl* chart = (SIHistogramChartImpl*)pThis;
        if (chart != null)
        {
            *(int*)((nint)chart + 64) = (int)width;
            GraphViewSetBinWidth((GraphViewInterface*)*(nint*)((nint)chart + 588), width);
        }
    }

    internal static unsafe void ChartSetRangeMinimum(SIHistogramChart* pThis, double min)
    {
        SIHistogramChartImpl* chart = (SIHistogramChartImpl*)pThis;
        if (chart != null)
        {
            *(double*)((nint)chart + 48) = min;
            GraphViewSetRangeMinimum((GraphViewInterface*)*(nint*)((nint)chart + 588), min);
        }
    }

    internal static unsafe void ChartSetRangeMaximum(SIHistogramChart* pThis, double max)
    {
        SIHistogramChartImpl* chart = (SIHistogramChartImpl*)pThis;
        if (chart != null)
        {
            *(double*)((nint)chart + 56) = max;
            GraphViewSetRangeMaximum((GraphViewInterface*)*(nint*)((nint)chart + 588), max);
        }
    }

    internal static unsafe void ChartSetYMaximum(
        SIHistogramChart* pThis,
        uint yMax)
    {
        SIHistogramChartImpl* chart = (SIHistogramChartImpl*)pThis;
        if (chart != null)
        {
            // Forwarded only; the y maximum is not cached in the chart.
            GraphViewSetYMaximum((GraphViewInterface*)*(nint*)((nint)chart + 588), yMax);
        }
    }

    internal static unsafe void ChartSetBinFrequency(
        SIHistogramChart* pThis,
        int bin,
        uint frequency)
    {
        SIHistogramChartImpl* chart = (SIHistogramChartImpl*)pThis;
        if (chart != null)
        {
            GraphViewSetBinFrequency((GraphViewInterface*)*(nint*)((nint)chart + 588), bin, frequency);
            // Completion fires when bin is the last index: with 10 bins, setting bin 9 calls
            // GraphViewChartComplete with the key stored at offset 580, and bins 0 to 8 do not.
            if (*(int*)((nint)chart + 584) == bin + 1)
            {
                GraphViewChartComplete((GraphViewInterface*)*(nint*)((nint)chart + 588), (uint)(*(int*)((nint)chart + 580)));
            }
        }
    }

    /// <summary>
    /// Empty body: finishing a chart has no effect.
    /// </summary>
    internal static unsafe void ChartFinish(SIHistogramChart* pThis)
    {
    }

    /// <summary>
    /// Builds a list object in a 1068-byte block: six function slots, the filename, a pointer and
    /// capacity for its text buffer, and the list interface the methods forward to.
    /// </summary>
    internal static unsafe SIListView* newFileBasedListView(
        ListViewInterface* listInterface,
        sbyte* filename)
    {
        SIListViewImpl* list = null;
        list = (SIListViewImpl*)malloc(1068u);
        // Fields are filled only when both the block and the filename are non-null.
        if (list != null && filename != null)
        {
            memset(list, 0, 1068u);
            *(int*)list = (int)listAddColumnSlot;
            *(int*)((nint)list + 4) = (int)listResetSlot;
            *(int*)((nint)list + 8) = (int)listAddItemSlot;
            *(int*)((nint)list + 12) = (int)listCreateItemSlot;
            *(int*)((nint)list + 16) = (int)listInsertItemSlot;
            *(int*)((nint)list + 20) = (int)listReleaseSlot;
            // The filename goes into the 512 bytes at offsets 36 through 547.
            strncpy((sbyte*)((nint)list + 36), filename, 512u);
            *(int*)((nint)list + 28) = (int)((nint)list + 548);
            *(int*)((nint)list + 32) = 512;
            *(nint*)((nint)list + 1060) = (nint)listInterface;
        }
        SIListView* result = (SIListView*)list;
        return result;
    }

    internal static unsafe int ListAddColumn(
        SIListView* pThis,
        sbyte* columnName)
    {
        SIListViewImpl* list = (SIListViewImpl*)pThis;
        if (list != null)
        {
            // The column is forwarded when there is a list, but the method returns -1 either way.
            ListViewAddColumn((ListViewInterface*)*(nint*)((nint)list + 1060), columnName);
        }
        int result = -1;
        return result;
    }

    internal static unsafe void ListReset(SIListView* pThis)
    {
        SIListViewImpl* list = (SIListViewImpl*)pThis;
        if (list != null)
        {
            // Forwards the reset to the list interface; a null list does nothing.
            ListViewReset((ListViewInterface*)*(nint*)((nint)list + 1060));
        }
    }

    internal static unsafe SIListViewItem* ListCreateItem(
        SIListView* pThis,
        sbyte* name)
    {
        SIListViewItem* item;
        SIListViewImpl* list = (SIListViewImpl*)pThis;
        if (list != null)
        {
            // Only a non-null list lets an item be created; otherwise null is returned.
            item = CreateListViewItem(name);
        }
        else
        {
            item = null;
        }
        return item;
    }

    internal static unsafe int ListAddItem(
        SIListView* pThis,
        SIListViewItem* item)
    {
        SIListViewItemImpl* itemImpl;
        SIListViewImpl* list = (SIListViewImpl*)pThis;
        itemImpl = (SIListViewItemImpl*)item;
        int result = 0;
        if (list != null && itemImpl != null)
        {
            // Sends the item's text buffer (offset 32), priority (544), icon (548) and key (552);
            // the result is 0 whether or not anything was sent.
            ListViewAddItem((ListViewInterface*)*(nint*)((nint)list + 1060), (sbyte*)((nint)itemImpl + 32), *(int*)((nint)itemImpl + 544), *(int*)((nint)itemImpl + 548), *(int*)((nint)itemImpl + 552));
        }
        return result;
    }

    /// <summary>
    /// Empty body: releasing a list frees nothing.
    /// </summary>
    internal static unsafe void ListRelease(SIListView* pThis)
    {
    }

    internal static unsafe SIListViewItem* CreateListViewItem(sbyte* name)
    {
        SIListViewItemImpl* item = null;
        // Item layout: six function slots at 0 through 20, a text pointer at 24 and capacity at
        // 28, a 512-byte text buffer at 32 through 543, then priority, icon and key at 544, 548
        // and 552.
        item = (SIListViewItemImpl*)malloc(556u);
        if (item != null)
        {
            memset(item, 0, 556u);
            *(int*)item = (int)itemSetKeySlot;
            *(int*)((nint)item + 4) = (int)itemReleaseSlot;
            *(int*)((nint)item + 20) = (int)itemSetIconSlot;
            *(int*)((nint)item + 12) = (int)itemAddIntSlot;
            *(int*)((nint)item + 8) = (int)itemAddTextSlot;
            *(int*)((nint)item + 16) = (int)itemSetPrioritySlot;
            *(int*)((nint)item + 24) = (int)((nint)item + 32);
            *(int*)((nint)item + 28) = 512;
        }
        SIListViewItem* result = (SIListViewItem*)item;
        return result;
    }

    internal static unsafe void ItemSetKey(
        SIListViewItem* pThis,
        uint key)
    {
        SIListViewItemImpl* item = (SIListViewItemImpl*)pThis;
        if (item != null)
        {
            *(int*)((nint)item + 552) = (int)key;
        }
    }

    internal static unsafe int ListInsertItem(
        SIListView* pThis,
        SIListViewItem* item,
        int index)
    {
        // Inserting at an index does nothing and returns -1.
        int result = -1;
        return result;
    }

    /// <summary>
    /// Empty body: releasing an item frees nothing.
    /// </summary>
    internal static unsafe void ItemRelease(SIListViewItem* pThis)
    {
    }

    internal static unsafe void ItemSetPriority(
        SIListViewItem* pThis,
        byte priority)
    {
        SIListViewItemImpl* item = (SIListViewItemImpl*)pThis;
        if (item != null)
        {
            *(int*)((nint)item + 544) = priority;
        }
    }

    internal static unsafe void ItemSetIcon(
        SIListViewItem* pThis,
        int iconId)
    {
        SIListViewItemImpl* item = (SIListViewItemImpl*)pThis;
        if (item != null)
        {
            *(int*)((nint)item + 548) = iconId;
        }
    }

    internal static unsafe SIHistogramView* newSIHistogramView(
        GraphViewInterface* histogramInterface,
        sbyte* filename)
    {
        SIHistogramViewImpl* view = null;
        // The 16-byte view holds two function slots and, at offset 8, the graph interface that new
        // charts receive; filename is not stored.
        view = (SIHistogramViewImpl*)malloc(16u);
        if (view != null)
        {
            memset(view, 0, 16u);
            *(int*)view = (int)histogramViewCreateChartSlot;
            *(int*)((nint)view + 4) = (int)histogramViewReleaseSlot;
            *(nint*)((nint)view + 8) = (nint)histogramInterface;
        }
        SIHistogramView* result = (SIHistogramView*)view;
        return result;
    }

    internal static unsafe SIHistogramChart* HistogramViewCreateChart(
        SIHistogramView* pThis,
        sbyte* chartTitle,
        uint uniqueKey)
    {
        SIHistogramChart* chart;
        SIHistogramViewImpl* view = (SIHistogramViewImpl*)pThis;
        // A chart is created only with both a view and a title; it shares the view's graph
        // interface.
        if (view != null && chartTitle != null)
        {
            chart = newSIHistogramChart(chartTitle, uniqueKey, (GraphViewInterface*)*(nint*)((nint)view + 8));
        }
        else
        {
            chart = null;
        }
        return chart;
    }

    internal static unsafe int HistogramViewRelease(SIHistogramView* pThis)
    {
        // Returns 0 and frees nothing.
        int result = 0;
        return result;
    }

    /// <summary>
    /// Builds a tree document in a 1072-byte block: ten function slots, a 1024-byte scratch text
    /// buffer, and the tree interface every method forwards to.
    /// </summary>
    internal static unsafe TreeDoc* newTransportStreamDoc(
        sbyte* filename,
        TreeViewInterface* treeViewIf)
    {
        TransportStreamDocImpl* doc = null;
        doc = (TransportStreamDocImpl*)malloc(1072u);
        if (doc != null)
        {
            memset(doc, 0, 1072u);
            *(int*)doc = (int)docAddTagSlot;
            *(int*)((nint)doc + 4) = (int)docAddCommentSlot;
            *(int*)((nint)doc + 8) = (int)docAddStringValueSlot;
            *(int*)((nint)doc + 12) = (int)docAddIntValueSlot;
            *(int*)((nint)doc + 16) = (int)docAddHexValueSlot;
            *(int*)((nint)doc + 20) = (int)docAddTextSlot;
            *(int*)((nint)doc + 24) = (int)docAddHexDataSlot;
            *(int*)((nint)doc + 28) = (int)docAddAsciiDataSlot;
            *(int*)((nint)doc + 32) = (int)docCloseTagSlot;
            *(int*)((nint)doc + 36) = (int)docReleaseSlot;
            *(nint*)((nint)doc + 1064) = (nint)treeViewIf;
            // The tree is named after the file as soon as the document exists.
            TreeViewSetName(treeViewIf, filename);
        }
        TreeDoc* result = (TreeDoc*)doc;
        return result;
    }

    internal static unsafe byte DocAddTag(
        TreeDoc* pThis,
        int iconId,
        uint key,
        sbyte* tagName)
    {
        int status;
        TransportStreamDocImpl* doc = (TransportStreamDocImpl*)pThis;
        // Status starts at -1 and becomes 0 only when the call is forwarded; it is then mapped to
        // the byte result, 1 for success and 0 for a null document.
        status = -1;
        if (doc != null)
        {
            TreeViewAddTag((TreeViewInterface*)*(nint*)((nint)doc + 1064), tagName, iconId, key);
            status = 0;
        }
        byte result;
        if (status == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe byte DocAddComment(
        TreeDoc* pThis,
        sbyte* comment)
    {
        int status;
        TransportStreamDocImpl* doc = (TransportStreamDocImpl*)pThis;
        status = -1;
        if (doc != null)
        {
            // AddTreeComment ignores the comment, so the only way this returns 0 is a null
            // document.
            AddTreeComment((TreeViewInterface*)*(nint*)((nint)doc + 1064), comment);
            status = 0;
        }
        byte result;
        if (status == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe byte DocAddStringValue(
        TreeDoc* pThis,
        sbyte* name,
        sbyte* value)
    {
        int status;
        TransportStreamDocImpl* doc = (TransportStreamDocImpl*)pThis;
        status = -1;
        if (doc != null)
        {
            // Forwards the name/value pair to the tree interface; same status mapping as
            // DocAddTag.
            TreeViewAddValue((TreeViewInterface*)*(nint*)((nint)doc + 1064), name, value);
            status = 0;
        }
        byte result;
        if (status == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe byte DocAddIntValue(
        TreeDoc* pThis,
        sbyte* name,
        int value)
    {
        int status;
        TransportStreamDocImpl* doc = (TransportStreamDocImpl*)pThis;
        status = -1;
        if (doc != null)
        {
            // Forwards the integer value unchanged; same status mapping.
            TreeViewAddIntValue((TreeViewInterface*)*(nint*)((nint)doc + 1064), name, value);
            status = 0;
        }
        byte result;
        if (status == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe byte DocAddText(
        TreeDoc* pThis,
        sbyte* tagName,
        byte* data,
        ushort length)
    {
        TransportStreamDocImpl* doc = (TransportStreamDocImpl*)pThis;
        int status = -1;
        if (doc != null)
        {
            // Copies exactly length bytes into a managed array; a length of 0 yields an empty
            // string and a cleared scratch buffer.
            byte[] bytes = new byte[length];
            for (int index = 0; index < length; index++)
            {
                bytes[index] = *(byte*)((nint)data + index);
            }
            // The bytes are decoded as UTF-8 and then converted to the system ANSI code page in
            // unmanaged memory, so the tree receives ANSI text.
            string text = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            System.IntPtr ansiText =
                System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(text);
            // The scratch buffer is cleared before copying, so the copied text is followed by
            // zeros.
            memset((void*)((nint)doc + 40), 0, 1024u);
            // At most 1023 bytes are copied, leaving the buffer's last byte 0 as a terminator.
            strncpy((sbyte*)((nint)doc + 40), (sbyte*)ansiText.ToPointer(), (uint)System.Math.Min(text.Length, 1023));
            // The ANSI copy is freed here, after its bytes were copied into the scratch buffer and
            // before the tree call, which reads only the scratch buffer.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ansiText);
            TreeViewAddText((TreeViewInterface*)*(nint*)((nint)doc + 1064), tagName, (sbyte*)((nint)doc + 40));
            status = 0;
        }
        byte result;
        if (status == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe byte DocAddHexData(
        TreeDoc* pThis,
        sbyte* tagName,
        byte* data,
        int start,
        int len)
    {
        TransportStreamDocImpl* doc = (TransportStreamDocImpl*)pThis;
        int status = -1;
        if (doc != null)
        {
            // Hex text is formatted into the scratch buffer at offset 40 and then handed to the
            // tree.
            FormatHex(doc, data, start, len);
            TreeViewAddData((TreeViewInterface*)*(nint*)((nint)doc + 1064), tagName, (sbyte*)((nint)doc + 40));
            status = 0;
        }
        byte result;
        if (status == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe byte DocAddAsciiData(
        TreeDoc* pThis,
        sbyte* tagName,
        byte* data,
        int start,
        int len)
    {
        TransportStreamDocImpl* doc = (TransportStreamDocImpl*)pThis;
        int status = -1;
        if (doc != null)
        {
            // Same flow as DocAddHexData, but with the printable-character rendering.
            FormatAscii(doc, data, start, len);
            TreeViewAddData((TreeViewInterface*)*(nint*)((nint)doc + 1064), tagName, (sbyte*)((nint)doc + 40));
            status = 0;
        }
        byte result;
        if (status == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe byte DocCloseTag(TreeDoc* pThis)
    {
        int status;
        TransportStreamDocImpl* doc = (TransportStreamDocImpl*)pThis;
        status = -1;
        if (doc != null)
        {
            // Closes the tag most recently opened through DocAddTag in the tree interface.
            TreeViewCloseTag((TreeViewInterface*)*(nint*)((nint)doc + 1064));
            status = 0;
        }
        byte result;
        if (status == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe void DocRelease(TreeDoc* pThis)
    {
        TransportStreamDocImpl* doc = (TransportStreamDocImpl*)pThis;
        if (doc != null)
        {
            // The whole document block came from malloc, so a single free releases it, scratch
            // buffer included; the tree interface is not released.
            free(doc);
        }
    }

    /// <summary>
    /// Writes data[start..len) into the document's 1024-byte scratch buffer as comma-separated hex
    /// bytes; len is an exclusive end index, not a count.
    /// </summary>
    internal static unsafe void FormatHex(
        TransportStreamDocImpl* theDoc,
        byte* data,
        int start,
        int len)
    {
        int position = 0;
        if (theDoc != null)
        {
            if (data != null)
            {
                // The loop continues only while position + 5 < 1024, leaving room for the up to
                // five characters of one entry plus a terminator at index 1023 at most.
                for (int index = start; index < len && position + 5 < 1024; index++)
                {
                    *(sbyte*)((nint)theDoc + 40 + position) = (sbyte)'0';
                    position = position + 1;
                    *(sbyte*)((nint)theDoc + 40 + position) = (sbyte)'x';
                    position = position + 1;
                    *(sbyte*)((nint)theDoc + 40 + position) = HexDigit((byte)(*(byte*)((nint)data + index) >>
                        4));
                    position = position + 1;
                    *(sbyte*)((nint)theDoc + 40 + position) = HexDigit((byte)(*(byte*)((nint)data + index) & 15));
                    position = position + 1;
                    // No comma follows the entry for the last index.
                    if (index + 1 < len)
                    {
                        *(sbyte*)((nint)theDoc + 40 + position) = (sbyte)',';
                        position = position + 1;
                    }
                }
            }
            *(sbyte*)((nint)theDoc + 40 + position) = 0;
        }
    }

    /// <summary>
    /// Writes data[start..len) as characters, replacing each non-printable byte with '.'; e.g.
    /// {0x41, 0x0A} gives "A.".
    /// </summary>
    internal static unsafe void FormatAscii(
        TransportStreamDocImpl* theDoc,
        byte* data,
        int start,
        int len)
    {
        int position = 0;
        if (theDoc != null)
        {
            if (data != null)
            {
                // Stops at 1023 characters so the terminator always fits inside the 1024-byte
                // buffer.
                for (int index = start; index < len && position < 1023; index++)
                {
                    if (IsPrintable(*(byte*)((nint)data + index)) != 0)
                    {
                        *(sbyte*)((nint)theDoc + 40 + position) = (sbyte)(*(byte*)((nint)data + index));
                    }
                    else
                    {
                        *(sbyte*)((nint)theDoc + 40 + position) = (sbyte)'.';
                    }
                    position = position + 1;
                }
            }
            *(sbyte*)((nint)theDoc + 40 + position) = 0;
        }
    }

    internal static byte IsPrintable(int character)
    {
        byte result;
        // Any positive result from isprint counts as printable.
        if (isprint(character) > 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static sbyte HexDigit(byte hexvalue)
    {
        sbyte digit;
        // 0–9 become '0'–'9' and 10–15 become uppercase 'A'–'F' (11 gives 'B'); any larger value
        // becomes a space. The >= 0 test always holds for a byte.
        if (hexvalue >= 0 && hexvalue <= 9)
        {
            digit = (sbyte)(hexvalue + '0');
        }
        else if (hexvalue >= 10 && hexvalue <= 15)
        {
            digit =
                (sbyte)(hexvalue - 10 + 'A');
        }
        else
        {
            digit = (sbyte)' ';
        }
        return digit;
    }

    internal static unsafe SITreeView* newSITreeView(
        TreeViewInterface* treeInterface)
    {
        SITreeViewImpl* view = null;
        // The 20-byte view holds two function slots and, at offset 12, the tree interface; the
        // remaining bytes stay zero from the memset.
        view = (SITreeViewImpl*)malloc(20u);
        if (view != null)
        {
            memset(view, 0, 20u);
            *(int*)view = (int)treeViewCreateDocSlot;
            *(int*)((nint)view + 4) = (int)treeViewReleaseSlot;
            *(nint*)((nint)view + 12) = (nint)treeInterface;
        }
        SITreeView* result = (SITreeView*)view;
        return result;
    }

    internal static unsafe TreeDoc* TreeViewCreateDoc(
        SITreeView* pThis,
        sbyte* transportStreamName)
    {
        TreeDoc* doc;
        SITreeViewImpl* view = (SITreeViewImpl*)pThis;
        // A document is created only with both a view and a name, and it shares the view's tree
        // interface.
        if (view != null && transportStreamName != null)
        {
            doc = newTransportStreamDoc(transportStreamName, (TreeViewInterface*)*(nint*)((nint)view + 12));
        }
        else
        {
            doc = null;
        }
        return doc;
    }

    internal static unsafe int TreeViewRelease(SITreeView* pThis)
    {
        // Returns 0 and frees nothing.
        int result = 0;
        return result;
    }

    internal static unsafe SITreeView* ViewManagerGetTreeView(SIViewManager* pThis, sbyte* viewName)
    {
        SITreeView* treeView;
        SIViewManagerImpl* manager = (SIViewManagerImpl*)pThis;
        if (manager != null)
        {
            // The tree view stored at offset 12 of the manager is returned whatever viewName
            // holds; a null manager gives null.
            treeView = (SITreeView*)*(nint*)((nint)manager + 12);
        }
        else
        {
            treeView = null;
        }
        return treeView;
    }
}
