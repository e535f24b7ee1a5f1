//=========================================
/// Module1: the C runtime's start-up state and the helpers of std::vector<histogram_t>
/// that the CRT functions of Module1.cs use. A managed start runs none of them.
//=========================================
internal partial class Module1
{
    // not inside DllMain / a vcclrit call
    internal static uint __native_dllmain_reason = uint.MaxValue;
    internal static uint __native_vcclrit_reason = uint.MaxValue;
    internal static __enative_startup_state __native_startup_state;

    // initialised flags: per-process, language support, native, CRT exit pending
    internal static bool gb;
    internal static bool gc;
    internal static bool gd;
    internal static bool gm;
    // application domains that loaded the module
    internal static int ge;

    // process exit list: size, begin, end (encoded)
    internal static uint gq;
    internal static unsafe delegate*<void>* gr;
    internal static unsafe delegate*<void>* gs;

    // facets registered for destruction at exit
    internal static unsafe std._Fac_node* iq;

    // the module has no per-process data and no native initialisers
    internal static bool ra() { return false; }
    internal static bool rb() { return false; }

    internal static void re() { gb = true; }

    internal static unsafe void rs(b.LanguageSupport* languageSupport)
    {
        InitializeDefaultAppDomain(languageSupport);
        gc = true;
    }

    internal static void rv() { gb = false; gc = false; }

    internal static unsafe void si(object value)
    {
        lockHandle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(value)).ToPointer();
    }

    internal static unsafe object sj()
    {
        return lockHandle == null ? null : System.Runtime.InteropServices.GCHandle.FromIntPtr((nint)lockHandle).Target;
    }

    internal static unsafe void sk()
    {
        System.Runtime.InteropServices.GCHandle.FromIntPtr((nint)lockHandle).Free();
        lockHandle = null;
    }

    // run an exit list from its end to its begin
    internal static unsafe void RunExitList(delegate*<void>* begin, delegate*<void>* end)
    {
        for (begin = (delegate*<void>*)_decode_pointer(begin), end = (delegate*<void>*)_decode_pointer(end); end > begin; )
        {
            (*--end)();
        }
    }

    internal static unsafe void _app_exit_callback() { RunExitList(__onexitbegin_app_domain, __onexitend_app_domain); }

    internal static unsafe void _exit_callback() { RunExitList(gr, gs); }

    internal static unsafe int _atexit_m_appdomain(delegate*<void> function)
    {
        delegate*<void>* end = (delegate*<void>*)_decode_pointer(__onexitend_app_domain);
        if (end - (delegate*<void>*)_decode_pointer(__onexitbegin_app_domain) >= __exit_list_size_app_domain)
        {
            return -1;
        }
        *end = function;
        __onexitend_app_domain = (delegate*<void>*)_encode_pointer(end + 1);
        return 0;
    }

    // ~_Fac_node: drop the facet's reference, delete it when it was the last
    internal static unsafe void tn(std._Fac_node* node)
    {
        std.locale.facet* facet = DestroyFacet((std.locale.facet*)*(int*)((nint)node + 4));
        if (facet != null) { delete((void*)facet); }
    }

    //========================================
    // std::vector<histogram_t>
    //========================================

    // ~_Container_base_aux_alloc: frees the aux container
    internal static unsafe void vk(std.ea* vector)
    {
        DeallocateAuxContainer((std.eb*)((nint)vector + 4), (std._Aux_cont*)*(int*)vector, 1u);
    }

    // _Xlen
    internal static void vu() { throw new System.ArgumentOutOfRangeException("vector<T> too long"); }

    internal static unsafe void wk(histogram_t* first, uint count, histogram_t* value, std.dw* allocator)
    {
        for (; count > 0u; count--, first++) { ConstructElement(allocator, first, value); }
    }

    internal static unsafe void wl(histogram_t* first, histogram_t* last, std.dw* allocator)
    {
        DestroyElements(first, last, allocator, GetPointerCategory(&first, &last));
    }

    internal static unsafe histogram_t* wq(uint count, int hint) { return (histogram_t*)@new(count * 192u); }

    internal static unsafe std._Aux_cont* wr(uint count, int hint) { return (std._Aux_cont*)@new(count * 4u); }

    internal static unsafe histogram_t* wx(histogram_t* first, histogram_t* last, histogram_t* destination, std.dw* allocator)
    {
        for (; first != last; first++, destination++) { ConstructElement(allocator, destination, first); }
        return destination;
    }

    // copy-constructs a histogram in place
    internal static unsafe void xh(histogram_t* target, histogram_t* source)
    {
        ConstructString((std.ae*)((nint)target + 4));
        ConstructString((std.ae*)((nint)target + 32));
        AssignHistogram(target, source);
    }

    internal static unsafe histogram_t* xk(histogram_t* first, histogram_t* last, histogram_t* destination, std.dw* allocator)
    {
        return wx(first, last, destination, allocator);
    }

    // _Getmycont: the vector that owns the iterator's aux container
    internal static unsafe std._Container_base_aux* ug(std._Iterator_base_aux* iterator)
    {
        return *(int*)iterator == 0 ? null : GetAuxContainer((std._Aux_cont*)*(int*)iterator);
    }

    // ~histogram_t
    internal static unsafe void ur(histogram_t* histogram)
    {
        DestroyString((std.ae*)((nint)histogram + 32));
        DestroyString((std.ae*)((nint)histogram + 4));
    }
}
