//=========================================
/// The native types that Module1 names: the C++ runtime's (namespaces std and
/// CrtImplementationDetails), the gcroots that hold the managed controls, and the view
/// interfaces of the parsing core.
/// Module1 reaches their members by byte offset, so each is only its size here.
//=========================================
namespace std
{
    /// <summary>
    /// Module1 reads fields by adding byte offsets, so each Size must equal the native size. A
    /// wrong Size shifts every offset that lies past an embedded copy.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
    internal struct basic_string { }    // std::basic_string<char>

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
    internal struct exception { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
    internal struct logic_error { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
    internal struct runtime_error { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
    internal struct error_copy { }    // a std error copied for throwing

    /// <summary>
    /// Without a Size this struct is one byte in C#, so it carries no native layout. The same holds
    /// for the other structs here that have no Size.
    /// </summary>
    internal struct locale
    {
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
        internal struct facet { }
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal struct _Fac_node { }    // next node, facet

    internal struct opaque_value { }    // a value with a trivial assignment

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
    internal struct _Container_base_aux { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
    internal struct _Aux_cont { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
    internal struct _Iterator_base_aux { }

    // std::vector<histogram_t>: aux container at 0, allocator at 8, first/last/end at 12/16/20
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
    internal struct vector { }
    /// <summary>
    /// Same 24 bytes as vector. With histogram_t at 192 bytes, first and last 384 bytes apart hold
    /// two histograms.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
    internal struct _Vector_val { }
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal struct _Container_base_aux_alloc { }
    internal struct allocator<T> { }

    // vector iterators: container at 0, element pointer at 4
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal struct _Vector_iterator { }
    /// <summary>
    /// 8 bytes: a 4-byte container pointer, then a 4-byte element pointer.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal struct _Vector_const_iterator { }
    /// <summary>
    /// One 4-byte pointer.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
    internal struct _Ranit { }
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
    internal struct _Iterator_base { }

    internal struct random_access_iterator_tag { }
    internal struct forward_iterator_tag { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Undefined_move_tag { }
    internal struct _Range_checked_iterator_tag { }
    internal struct _Unchanged_checked_iterator_base_type_tag { }
}

namespace CrtImplementationDetails
{
    internal struct Progress
    {
        /// <summary>
        /// The values are 0, 1 and 2 in this order. Inserting or reordering names changes the
        /// stored numbers.
        /// </summary>
        internal enum State { Uninitialized, Started, Completed }
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
    internal struct LanguageSupport { }    // its gcroot of the load error message

    internal class ThisModule { }
}

/// <summary>
/// The order fixes the values 0, 1 and 2, so it must not change.
/// </summary>
internal enum __enative_startup_state { __uninitialized, __initializing, __initialized }

// gcroots: one GCHandle each
internal struct StringRoot { internal int handle; }
/// <summary>
/// The handle is kept as a 4-byte int to match the 4-byte pointer slots used throughout these
/// layouts.
/// </summary>
internal struct ProgressRoot { internal int handle; }
internal struct HistogramRoot { internal int handle; }
internal struct ListViewRoot { internal int handle; }
internal struct TreeViewRoot { internal int handle; }

/// <summary>
/// Two pointer-sized fields, in the order the native structure lays them out.
/// </summary>
internal struct _EXCEPTION_POINTERS { internal System.IntPtr ExceptionRecord; internal System.IntPtr ContextRecord; }
/// <summary>
/// Four 4-byte fields, 16 bytes in all.
/// </summary>
internal struct _s__ThrowInfo { internal uint attributes; internal int pmfnUnwind; internal int pForwardCompat; internal int pCatchableTypeArray; }

// title at 4, axis label at 32, axis min/max at 64/72, bins at 80, bin width at 84,
// range min/max at 88/96, y maximum at 104, frequencies at 108
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 192)]
internal struct histogram_t { }

//=========================================
/// public struct HistogramExportData
///
/// Function:   one PCR histogram as HistogramDialog draws it
/// Notes:		xAxisLabel and title belong to whoever filled it
//=========================================
public unsafe struct HistogramExportData
{
    public int binSize;
    public double minimum;
    public double maximum;
    public uint maxValue;
    public int binCount;
    /// <summary>
    /// There are exactly twenty separate bin fields, so no more than twenty bins can be carried.
    /// Reordering them changes which field a bin number lands in.
    /// </summary>
    public uint bin1, bin2, bin3, bin4, bin5, bin6, bin7, bin8, bin9, bin10;
    public uint bin11, bin12, bin13, bin14, bin15, bin16, bin17, bin18, bin19, bin20;
    /// <summary>
    /// Copying this struct copies only the pointers, never the characters they point to.
    /// </summary>
    public sbyte* xAxisLabel;
    public sbyte* title;
}

// the parsing core's view interfaces and their implementations: 4-byte function slots, then data
internal struct SIHistogramChart { }
/// <summary>
/// These offsets count from the start of the struct, function slots included. Adding a slot moves
/// every data offset after it.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 596)]
internal struct SIHistogramChartImpl { }    // title at 68, key at 580, bins at 584, GraphViewInterface* at 588
internal struct SIListView { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1068)]
internal struct SIListViewImpl { }    // file name at 36, ListViewInterface* at 1060
internal struct SIListViewItem { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 556)]
internal struct SIListViewItemImpl { }    // text at 32, priority at 544, icon at 548, key at 552
internal struct SIHistogramView { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct SIHistogramViewImpl { }    // GraphViewInterface* at 8
internal struct TreeDoc { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1072)]
internal struct TransportStreamDocImpl { }    // text buffer at 40, TreeViewInterface* at 1064
internal struct SITreeView { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 20)]
internal struct SITreeViewImpl { }    // TreeViewInterface* at 12
internal struct SIViewManager { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 20)]
internal struct SIViewManagerImpl { }    // SITreeView* at 12

// the glue's side of the views: each holds the gcroot of its control at offset 0
internal struct GraphViewInterface { internal HistogramRoot root; }
/// <summary>
/// The root must stay the first field, since the control's handle is read at offset 0.
/// </summary>
internal struct ListViewInterface { internal ListViewRoot root; }
internal struct TreeViewInterface { internal TreeViewRoot root; }

// the parsing core (DemuxToy.dll) as the glue sees it
internal struct DemuxToy { }
internal struct DemuxToyScanEventListener { }
