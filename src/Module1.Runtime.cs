//=========================================
/// Module1: the C runtime's start-up state and the helpers of std::vector<histogram_t>
/// that the CRT functions of Module1.cs use. A managed start runs none of them.
//=========================================
internal partial class Module1
{
    // not inside DllMain / a vcclrit call
    internal static uint __native_dllmain_reason = uint.MaxValue;
    /// <summary>
    /// Shares the uint.MaxValue start value with the DllMain reason, so both read as outside a call
    /// until something assigns them.
    /// </summary>
    internal static uint __native_vcclrit_reason = uint.MaxValue;
    internal static __enative_startup_state __native_startup_state;

    // initialised flags: per-process, language support, native, CRT exit pending
    internal static bool perProcessInitialized;
    internal static bool languageSupportInitialized;
    internal static bool nativeInitialized;
    internal static bool crtExitPending;
    // application domains that loaded the module
    internal static int domainCount;

    // process exit list: size, begin, end (encoded)
    internal static uint __exit_list_size;
    /// <summary>
    /// Both ends are stored encoded and go through _decode_pointer before use; entries run from
    /// begin up to, but not including, end.
    /// </summary>
    internal static unsafe delegate*<void>* __onexitbegin;
    internal static unsafe delegate*<void>* __onexitend;

    // facets registered for destruction at exit
    internal static unsafe std._Fac_node* _Fac_head;

    // the module has no per-process data and no native initialisers
    internal static bool HasPerProcess() { return false; }
    internal static bool HasNative() { return false; }

    internal static void InitializePerProcess() { perProcessInitialized = true; }

    internal static unsafe void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        InitializeDefaultAppDomain(languageSupport);
        // Set only after InitializeDefaultAppDomain returns, so a throw there leaves the flag
        // false.
        languageSupportInitialized = true;
    }

    internal static void Uninitialize() { perProcessInitialized = false; languageSupportInitialized = false; }

    internal static unsafe void AllocateLockHandle(object value)
    {
        // A normal GCHandle keeps the object reachable until FreeLockHandle; the handle's IntPtr
        // is kept as a raw pointer in lockHandle.
        lockHandle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(value)).ToPointer();
    }

    internal static unsafe object GetLockObject()
    {
        // A null lockHandle, before allocation or after FreeLockHandle, gives null instead of a
        // handle lookup.
        return lockHandle == null ? null : System.Runtime.InteropServices.GCHandle.FromIntPtr((nint)lockHandle).Target;
    }

    internal static unsafe void FreeLockHandle()
    {
        System.Runtime.InteropServices.GCHandle.FromIntPtr((nint)lockHandle).Free();
        // Clearing the pointer makes later GetLockObject calls return null rather than resolve a
        // freed handle.
        lockHandle = null;
    }

    // run an exit list from its end to its begin
    internal static unsafe void RunExitList(delegate*<void>* begin, delegate*<void>* end)
    {
        // Decodes both ends, then steps end backwards and calls each entry, so functions run in
        // reverse order of registration: entries a, b, c are called c, b, a, and an empty list
        // calls nothing.
        for (begin = (delegate*<void>*)_decode_pointer(begin), end = (delegate*<void>*)_decode_pointer(end); end > begin; )
        {
            (*--end)();
        }
    }

    internal static unsafe void _app_exit_callback() { RunExitList(__onexitbegin_app_domain, __onexitend_app_domain); }

    internal static unsafe void _exit_callback() { RunExitList(__onexitbegin, __onexitend); }

    internal static unsafe int _atexit_m_appdomain(delegate*<void> function)
    {
        delegate*<void>* end = (delegate*<void>*)_decode_pointer(__onexitend_app_domain);
        // Counts the entries already stored; once that reaches __exit_list_size_app_domain nothing
        // is written, so with a size of 32 the 33rd registration returns -1.
        if (end - (delegate*<void>*)_decode_pointer(__onexitbegin_app_domain) >= __exit_list_size_app_domain)
        {
            return -1;
        }
        *end = function;
        // Only the end moves: the slot is written through the decoded pointer, and the advanced
        // end is re-encoded before being stored.
        __onexitend_app_domain = (delegate*<void>*)_encode_pointer(end + 1);
        return 0;
    }

    // ~_Fac_node: drop the facet's reference, delete it when it was the last
    internal static unsafe void DestructFacNode(std._Fac_node* node)
    {
        // The node's facet pointer sits at offset 4; a null result from DestroyFacet means there
        // is nothing to delete.
        std.locale.facet* facet = DestroyFacet((std.locale.facet*)*(int*)((nint)node + 4));
        if (facet != null) { delete(facet); }
    }

    //========================================
    // std::vector<histogram_t>
    //========================================

    // ~_Container_base_aux_alloc: frees the aux container
    internal static unsafe void DestructContainerBaseAuxAlloc(std._Container_base_aux_alloc* vector)
    {
        // The aux container pointer is the vector's first int and its allocator sits at offset 4;
        // exactly one element is released.
        DeallocateAuxContainer((std.allocator<std._Aux_cont>*)((nint)vector + 4), (std._Aux_cont*)*(int*)vector, 1u);
    }

    // _Xlen
    internal static void ThrowVectorTooLong() { throw new System.ArgumentOutOfRangeException("vector<T> too long"); }

    internal static unsafe void UninitializedFill(histogram_t* first, uint count, histogram_t* value, std.allocator<histogram_t>* allocator)
    {
        for (; count > 0u; count--, first++) { ConstructElement(allocator, first, value); }
    }

    internal static unsafe void DestroyElementRange(histogram_t* first, histogram_t* last, std.allocator<histogram_t>* allocator)
    {
        // Passes a pointer category derived from both ends, so DestroyElements can select how to
        // destroy the range first to last.
        DestroyElements(first, last, allocator, GetPointerCategory(&first, &last));
    }

    /// <summary>
    /// Each histogram_t takes 192 bytes, so 3 elements request 576 bytes.
    /// </summary>
    internal static unsafe histogram_t* AllocateHistograms(uint count, int hint) { return (histogram_t*)@new(count * 192u); }

    internal static unsafe std._Aux_cont* AllocateAuxContainers(uint count, int hint) { return (std._Aux_cont*)@new(count * 4u); }

    internal static unsafe histogram_t* UninitializedCopy(histogram_t* first, histogram_t* last, histogram_t* destination, std.allocator<histogram_t>* allocator)
    {
        // Copy-constructs each source element into the next destination slot and returns the end
        // of the filled range: copying 2 elements into d returns d + 2.
        for (; first != last; first++, destination++) { ConstructElement(allocator, destination, first); }
        return destination;
    }

    // copy-constructs a histogram in place
    internal static unsafe void ConstructHistogramCopy(histogram_t* target, histogram_t* source)
    {
        // Both string members, at offsets 4 and 32, are constructed empty first, so
        // AssignHistogram assigns into live strings.
        ConstructString((std.basic_string*)((nint)target + 4));
        ConstructString((std.basic_string*)((nint)target + 32));
        AssignHistogram(target, source);
    }

    internal static unsafe histogram_t* UninitializedMove(histogram_t* first, histogram_t* last, histogram_t* destination, std.allocator<histogram_t>* allocator)
    {
        // A move here is a copy: each element is copy-constructed and the source range stays as it
        // was.
        return UninitializedCopy(first, last, destination, allocator);
    }

    // _Getmycont: the vector that owns the iterator's aux container
    internal static unsafe std._Container_base_aux* GetIteratorContainer(std._Iterator_base_aux* iterator)
    {
        // The iterator's first int is its aux container pointer; zero means no owning container
        // and gives null.
        return *(int*)iterator == 0 ? null : GetAuxContainer((std._Aux_cont*)*(int*)iterator);
    }

    // ~histogram_t
    internal static unsafe void DestructHistogram(histogram_t* histogram)
    {
        // Destroys the two strings in the reverse of their construction order in
        // ConstructHistogramCopy.
        DestroyString((std.basic_string*)((nint)histogram + 32));
        DestroyString((std.basic_string*)((nint)histogram + 4));
    }
}
