//=========================================
/// Module1: the view glue that Module1.cs lacks - the function slots that the view
/// constructors store, the slot functions that are not there, and the Graph/List/TreeView
/// interfaces that pass what the parsing core reports on to the managed controls.
//=========================================
internal partial class Module1
{
    // SIHistogramChart slots
    internal static unsafe delegate*<SIHistogramChart*, void> chartReleaseSlot = &ChartRelease;
    /// <summary>
    /// Each slot is a static field initialised to the address of its handler, so it holds a
    /// callable pointer once the class is initialised; every handler takes the interface pointer as
    /// its first argument.
    /// </summary>
    internal static unsafe delegate*<SIHistogramChart*, sbyte*, void> chartSetTitleSlot = &ChartSetTitle;
    internal static unsafe delegate*<SIHistogramChart*, sbyte*, void> chartSetLegendSlot = &ChartSetLegend;
    internal static unsafe delegate*<SIHistogramChart*, double, void> chartSetAxisMinimumSlot = &ChartSetAxisMinimum;
    internal static unsafe delegate*<SIHistogramChart*, double, void> chartSetAxisMaximumSlot = &ChartSetAxisMaximum;
    internal static unsafe delegate*<SIHistogramChart*, int, void> chartSetBinsSlot = &ChartSetBins;
    internal static unsafe delegate*<SIHistogramChart*, uint, void> chartSetBinWidthSlot = &ChartSetBinWidth;
    internal static unsafe delegate*<SIHistogramChart*, double, void> chartSetRangeMinimumSlot = &ChartSetRangeMinimum;
    internal static unsafe delegate*<SIHistogramChart*, double, void> chartSetRangeMaximumSlot = &ChartSetRangeMaximum;
    internal static unsafe delegate*<SIHistogramChart*, uint, void> chartSetYMaximumSlot = &ChartSetYMaximum;
    internal static unsafe delegate*<SIHistogramChart*, int, uint, void> chartSetBinFrequencySlot = &ChartSetBinFrequency;
    internal static unsafe delegate*<SIHistogramChart*, void> chartFinishSlot = &ChartFinish;

    // SIListView slots
    internal static unsafe delegate*<SIListView*, sbyte*, int> listAddColumnSlot = &ListAddColumn;
    internal static unsafe delegate*<SIListView*, void> listResetSlot = &ListReset;
    internal static unsafe delegate*<SIListView*, sbyte*, SIListViewItem*> listCreateItemSlot = &ListCreateItem;
    internal static unsafe delegate*<SIListView*, SIListViewItem*, int> listAddItemSlot = &ListAddItem;
    internal static unsafe delegate*<SIListView*, void> listReleaseSlot = &ListRelease;
    internal static unsafe delegate*<SIListView*, SIListViewItem*, int, int> listInsertItemSlot = &ListInsertItem;

    // SIListViewItem slots
    internal static unsafe delegate*<SIListViewItem*, uint, void> itemSetKeySlot = &ItemSetKey;
    internal static unsafe delegate*<SIListViewItem*, void> itemReleaseSlot = &ItemRelease;
    internal static unsafe delegate*<SIListViewItem*, byte, void> itemSetPrioritySlot = &ItemSetPriority;
    internal static unsafe delegate*<SIListViewItem*, int, void> itemSetIconSlot = &ItemSetIcon;
    internal static unsafe delegate*<SIListViewItem*, sbyte*, void> itemAddTextSlot = &ItemAddText;
    internal static unsafe delegate*<SIListViewItem*, int, void> itemAddIntSlot = &ItemAddInt;

    // SIHistogramView slots
    internal static unsafe delegate*<SIHistogramView*, sbyte*, uint, SIHistogramChart*> histogramViewCreateChartSlot = &HistogramViewCreateChart;
    /// <summary>
    /// Returns an int, unlike the void release slots of charts, lists and items.
    /// </summary>
    internal static unsafe delegate*<SIHistogramView*, int> histogramViewReleaseSlot = &HistogramViewRelease;

    // TreeDoc slots
    internal static unsafe delegate*<TreeDoc*, int, uint, sbyte*, byte> docAddTagSlot = &DocAddTag;
    internal static unsafe delegate*<TreeDoc*, sbyte*, byte> docAddCommentSlot = &DocAddComment;
    internal static unsafe delegate*<TreeDoc*, sbyte*, sbyte*, byte> docAddStringValueSlot = &DocAddStringValue;
    internal static unsafe delegate*<TreeDoc*, sbyte*, int, byte> docAddIntValueSlot = &DocAddIntValue;
    internal static unsafe delegate*<TreeDoc*, sbyte*, uint, byte> docAddHexValueSlot = &DocAddHexValue;
    internal static unsafe delegate*<TreeDoc*, sbyte*, byte*, ushort, byte> docAddTextSlot = &DocAddText;
    /// <summary>
    /// The two data slots share one signature: a name, a byte buffer and two ints.
    /// </summary>
    internal static unsafe delegate*<TreeDoc*, sbyte*, byte*, int, int, byte> docAddHexDataSlot = &DocAddHexData;
    internal static unsafe delegate*<TreeDoc*, sbyte*, byte*, int, int, byte> docAddAsciiDataSlot = &DocAddAsciiData;
    internal static unsafe delegate*<TreeDoc*, byte> docCloseTagSlot = &DocCloseTag;
    internal static unsafe delegate*<TreeDoc*, void> docReleaseSlot = &DocRelease;

    // SITreeView slots
    internal static unsafe delegate*<SITreeView*, sbyte*, TreeDoc*> treeViewCreateDocSlot = &TreeViewCreateDoc;
    internal static unsafe delegate*<SITreeView*, int> treeViewReleaseSlot = &TreeViewRelease;

    //========================================
    // @param (SIListViewItem*) the item
    // @param (sbyte*) the text of its next column
    //
    // @description   appends a column to the item's tab separated text
    //=======================================
    internal static unsafe void ItemAddText(SIListViewItem* pThis, sbyte* text)
    {
        // The item's text buffer starts at offset 32 of the item; all reads and appends below work
        // on it in place.
        SIListViewItemImpl* item = (SIListViewItemImpl*)pThis;
        // strncat needs a terminated string, so the separator is a tab followed by a zero byte.
        sbyte* tab = stackalloc sbyte[2] { (sbyte)'\t', 0 };
        if (item != null && text != null)
        {
            uint length = strlen((sbyte*)((nint)item + 32));
            // The first column, with empty text so far, gets no leading tab; once the text holds
            // 511 characters no tab is added either.
            if (length != 0u && length < 511u)
            {
                strncat((sbyte*)((nint)item + 32), tab, 1u);
                // Counts the tab so the limit below stays right.
                length = length + 1u;
            }
            // Appends at most 511 minus the current length characters, keeping the text to 511
            // characters plus its terminator; "PID" becomes "PID\t" (length 4) and then takes up
            // to 507 more characters.
            strncat((sbyte*)((nint)item + 32), text, 511u - length);
        }
    }

    internal static unsafe void ItemAddInt(SIListViewItem* pThis, int value)
    {
        // Formats the value in decimal, so -42 becomes "-42", in a temporary unmanaged ANSI copy.
        System.IntPtr text = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(value.ToString());
        ItemAddText(pThis, (sbyte*)text.ToPointer());
        // Freed right after the call, because ItemAddText copies the characters into the item's
        // buffer.
        System.Runtime.InteropServices.Marshal.FreeHGlobal(text);
    }

    //========================================
    // @param (TreeDoc*) the doc
    // @param (sbyte*) the value's name
    // @param (uint) the value, shown in hexadecimal
    //=======================================
    internal static unsafe byte DocAddHexValue(
        TreeDoc* pThis,
        sbyte* name,
        uint value)
    {
        // The doc is the same address as the TreeDoc passed in, read at fixed offsets below.
        TransportStreamDocImpl* doc = (TransportStreamDocImpl*)pThis;
        if (doc == null)
        {
            return 0;
        }
        // Uppercase hexadecimal with no padding after "0x": 255 gives "0xFF" and 0 gives "0x0".
        System.IntPtr text = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(System.String.Concat("0x", value.ToString("X")));
        // The 1024-byte buffer at offset 40 is zeroed and at most 1023 bytes are copied into it,
        // so the last byte stays a terminator even for long text.
        memset((void*)((nint)doc + 40), 0, 1024u);
        strncpy((sbyte*)((nint)doc + 40), (sbyte*)text.ToPointer(), 1023u);
        // The temporary string can go now; the tree view reads the copy held in the doc.
        System.Runtime.InteropServices.Marshal.FreeHGlobal(text);
        // The tree view interface pointer is stored right after the buffer, at offset 1064 (40 +
        // 1024).
        TreeViewAddValue((TreeViewInterface*)*(nint*)((nint)doc + 1064), name, (sbyte*)((nint)doc + 40));
        // Returns 1 once the value is passed on, and 0 above for a null doc.
        return 1;
    }

    //========================================
    // GraphViewInterface: the chart being built, passed on to the DemuxToyHistogram of its root
    //========================================
    internal static unsafe void GraphViewChartComplete(GraphViewInterface* graphView, uint key)
    {
        // Snapshots every field set so far under the key; only the bin frequencies are reset
        // afterwards, so title, legend, axis, range and bin settings carry over to the next chart
        // unless set again.
        GetHistogramRoot((HistogramRoot*)graphView).chartComplete(key);
    }

    internal static unsafe void GraphViewSetTitle(GraphViewInterface* graphView, sbyte* title)
    {
        // Copies the native text into a managed string at once, so the caller may reuse its buffer
        // after return.
        GetHistogramRoot((HistogramRoot*)graphView).title = new System.String(title);
    }

    internal static unsafe void GraphViewSetLegend(GraphViewInterface* graphView, sbyte* legend)
    {
        GetHistogramRoot((HistogramRoot*)graphView).legend = new System.String(legend);
    }

    internal static unsafe void GraphViewSetAxisMinimum(GraphViewInterface* graphView, double min)
    {
        GetHistogramRoot((HistogramRoot*)graphView).axisMinimum = min;
    }

    internal static unsafe void GraphViewSetAxisMaximum(GraphViewInterface* graphView, double max)
    {
        GetHistogramRoot((HistogramRoot*)graphView).axisMaximum = max;
    }

    internal static unsafe void GraphViewSetBins(GraphViewInterface* graphView, int bins)
    {
        // Stored as given; the export later clamps the bin count to 20.
        GetHistogramRoot((HistogramRoot*)graphView).bins = bins;
    }

    internal static unsafe void GraphViewSetBinWidth(GraphViewInterface* graphView, uint width)
    {
        // A width above int.MaxValue wraps to a negative int in the default unchecked context.
        GetHistogramRoot((HistogramRoot*)graphView).binWidth = (int)width;
    }

    internal static unsafe void GraphViewSetRangeMinimum(GraphViewInterface* graphView, double min)
    {
        GetHistogramRoot((HistogramRoot*)graphView).rangeMinimum = min;
    }

    internal static unsafe void GraphViewSetRangeMaximum(GraphViewInterface* graphView, double max)
    {
        GetHistogramRoot((HistogramRoot*)graphView).rangeMaximum = max;
    }

    internal static unsafe void GraphViewSetYMaximum(GraphViewInterface* graphView, uint yMax)
    {
        GetHistogramRoot((HistogramRoot*)graphView).yMaximum = yMax;
    }

    internal static unsafe void GraphViewSetBinFrequency(GraphViewInterface* graphView, int bin, uint frequency)
    {
        // Bins outside 0 to 19 are dropped by setBinFrequency.
        GetHistogramRoot((HistogramRoot*)graphView).setBinFrequency(bin, frequency);
    }

    //========================================
    // ListViewInterface: invokes the delegates of the DemuxToyListView of its root
    //========================================
    internal static unsafe void ListViewAddColumn(ListViewInterface* listView, sbyte* columnName)
    {
        // The root is found from the interface pointer itself, which is cast to ListViewRoot.
        DemuxToyListView view = GetListViewRoot((ListViewRoot*)listView);
        // Invoke calls the view's delegate with the argument array, which must match its parameter
        // list in count, order and type.
        view.Invoke(view.myDelegateAddColumn, new object[] { new System.String(columnName) });
    }

    internal static unsafe void ListViewReset(ListViewInterface* listView)
    {
        DemuxToyListView view = GetListViewRoot((ListViewRoot*)listView);
        // Passes no arguments, so the Invoke overload without an array is used.
        view.Invoke(view.myDelegateResetList);
    }

    internal static unsafe void ListViewAddItem(ListViewInterface* listView, sbyte* text, int priority, int icon, int key)
    {
        DemuxToyListView view = GetListViewRoot((ListViewRoot*)listView);
        // Passed in the order text, priority, icon, key; the three ints are boxed into the array.
        view.Invoke(view.myDelegateAddItem, new object[] { new System.String(text), priority, icon, key });
    }

    //========================================
    // TreeViewInterface: invokes the delegates of the DemuxToyTreeView of its root
    //========================================
    internal static unsafe void TreeViewSetName(TreeViewInterface* treeView, sbyte* name)
    {
        DemuxToyTreeView view = GetTreeViewRoot((TreeViewRoot*)treeView);
        view.Invoke(view.myDelegateSetName, new object[] { new System.String(name) });
    }

    internal static unsafe void TreeViewAddTag(TreeViewInterface* treeView, sbyte* tagName, int iconId, uint key)
    {
        DemuxToyTreeView view = GetTreeViewRoot((TreeViewRoot*)treeView);
        // Adds a node with the caller's icon and true as the last argument; the value leaves below
        // pass false and a fixed icon of 8 instead.
        view.Invoke(view.myDelegateAddNode, new object[] { new System.String(tagName), iconId, true });
    }

    // a value: a leaf "name: value" under the open tag
    internal static unsafe void TreeViewAddValue(TreeViewInterface* treeView, sbyte* name, sbyte* value)
    {
        DemuxToyTreeView view = GetTreeViewRoot((TreeViewRoot*)treeView);
        // Joins both parts into one label, so name "PID" and value "0x11" give "PID: 0x11".
        view.Invoke(view.myDelegateAddNode, new object[] { System.String.Concat(new System.String(name), ": ", new System.String(value)), 8, false });
    }

    internal static unsafe void TreeViewAddIntValue(TreeViewInterface* treeView, sbyte* name, int value)
    {
        DemuxToyTreeView view = GetTreeViewRoot((TreeViewRoot*)treeView);
        // Same leaf as TreeViewAddValue, with the int written in decimal.
        view.Invoke(view.myDelegateAddNode, new object[] { System.String.Concat(new System.String(name), ": ", value.ToString()), 8, false });
    }

    internal static unsafe void TreeViewAddText(TreeViewInterface* treeView, sbyte* tagName, sbyte* text)
    {
        // Text and data entries are shown exactly as a value leaf.
        TreeViewAddValue(treeView, tagName, text);
    }

    internal static unsafe void TreeViewAddData(TreeViewInterface* treeView, sbyte* tagName, sbyte* data)
    {
        TreeViewAddValue(treeView, tagName, data);
    }

    internal static unsafe void TreeViewCloseTag(TreeViewInterface* treeView)
    {
        DemuxToyTreeView view = GetTreeViewRoot((TreeViewRoot*)treeView);
        // Takes no arguments, so the Invoke overload without an array is used here too.
        view.Invoke(view.myDelegateEndElement);
    }
}
