//=========================================
/// Module1: the view glue that Module1.cs lacks - the function slots that the view
/// constructors store, the slot functions that are not there, and the Graph/List/TreeView
/// interfaces that pass what the parsing core reports on to the managed controls.
//=========================================
internal partial class Module1
{
    // SIHistogramChart slots
    internal static unsafe delegate*<SIHistogramChart*, void> mq = &ChartRelease;
    internal static unsafe delegate*<SIHistogramChart*, sbyte*, void> mp = &ChartSetTitle;
    internal static unsafe delegate*<SIHistogramChart*, sbyte*, void> mo = &ChartSetLegend;
    internal static unsafe delegate*<SIHistogramChart*, double, void> mn = &ChartSetAxisMinimum;
    internal static unsafe delegate*<SIHistogramChart*, double, void> mm = &ChartSetAxisMaximum;
    internal static unsafe delegate*<SIHistogramChart*, int, void> ml = &ChartSetBins;
    internal static unsafe delegate*<SIHistogramChart*, uint, void> mk = &ChartSetBinWidth;
    internal static unsafe delegate*<SIHistogramChart*, double, void> mj = &ChartSetRangeMinimum;
    internal static unsafe delegate*<SIHistogramChart*, double, void> mi = &ChartSetRangeMaximum;
    internal static unsafe delegate*<SIHistogramChart*, uint, void> mh = &ChartSetYMaximum;
    internal static unsafe delegate*<SIHistogramChart*, int, uint, void> mg = &ChartSetBinFrequency;
    internal static unsafe delegate*<SIHistogramChart*, void> mf = &ChartFinish;

    // SIListView slots
    internal static unsafe delegate*<SIListView*, sbyte*, int> ne = &ListAddColumn;
    internal static unsafe delegate*<SIListView*, void> nd = &ListReset;
    internal static unsafe delegate*<SIListView*, sbyte*, SIListViewItem*> nc = &ListCreateItem;
    internal static unsafe delegate*<SIListView*, SIListViewItem*, int> nb = &ListAddItem;
    internal static unsafe delegate*<SIListView*, void> na = &ListRelease;
    internal static unsafe delegate*<SIListView*, SIListViewItem*, int, int> mw = &ListInsertItem;

    // SIListViewItem slots
    internal static unsafe delegate*<SIListViewItem*, uint, void> mz = &ItemSetKey;
    internal static unsafe delegate*<SIListViewItem*, void> my = &ItemRelease;
    internal static unsafe delegate*<SIListViewItem*, byte, void> mx = &ItemSetPriority;
    internal static unsafe delegate*<SIListViewItem*, int, void> mv = &ItemSetIcon;
    internal static unsafe delegate*<SIListViewItem*, sbyte*, void> mu = &ItemAddText;
    internal static unsafe delegate*<SIListViewItem*, int, void> mt = &ItemAddInt;

    // SIHistogramView slots
    internal static unsafe delegate*<SIHistogramView*, sbyte*, uint, SIHistogramChart*> ng = &HistogramViewCreateChart;
    internal static unsafe delegate*<SIHistogramView*, int> nf = &HistogramViewRelease;

    // TreeDoc slots
    internal static unsafe delegate*<TreeDoc*, int, uint, sbyte*, byte> nr = &DocAddTag;
    internal static unsafe delegate*<TreeDoc*, sbyte*, byte> nq = &DocAddComment;
    internal static unsafe delegate*<TreeDoc*, sbyte*, sbyte*, byte> np = &DocAddStringValue;
    internal static unsafe delegate*<TreeDoc*, sbyte*, int, byte> no = &DocAddIntValue;
    internal static unsafe delegate*<TreeDoc*, sbyte*, uint, byte> ni = &DocAddHexValue;
    internal static unsafe delegate*<TreeDoc*, sbyte*, byte*, ushort, byte> nn = &DocAddText;
    internal static unsafe delegate*<TreeDoc*, sbyte*, byte*, int, int, byte> nm = &DocAddHexData;
    internal static unsafe delegate*<TreeDoc*, sbyte*, byte*, int, int, byte> nl = &DocAddAsciiData;
    internal static unsafe delegate*<TreeDoc*, byte> nk = &DocCloseTag;
    internal static unsafe delegate*<TreeDoc*, void> nj = &DocRelease;

    // SITreeView slots
    internal static unsafe delegate*<SITreeView*, sbyte*, TreeDoc*> nt = &TreeViewCreateDoc;
    internal static unsafe delegate*<SITreeView*, int> ns = &TreeViewRelease;

    //========================================
    // @param (SIListViewItem*) the item
    // @param (sbyte*) the text of its next column
    //
    // @description   appends a column to the item's tab separated text
    //=======================================
    internal static unsafe void ItemAddText(SIListViewItem* pThis, sbyte* text)
    {
        SIListViewItemImpl* item = (SIListViewItemImpl*)pThis;
        sbyte* tab = stackalloc sbyte[2] { (sbyte)'\t', 0 };
        if (item != null && text != null)
        {
            uint length = strlen((sbyte*)((nint)item + 32));
            if (length != 0u && length < 511u)
            {
                strncat((sbyte*)((nint)item + 32), tab, 1u);
                length = length + 1u;
            }
            strncat((sbyte*)((nint)item + 32), text, 511u - length);
        }
    }

    internal static unsafe void ItemAddInt(SIListViewItem* pThis, int value)
    {
        System.IntPtr text = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(value.ToString());
        ItemAddText(pThis, (sbyte*)text.ToPointer());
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
        TransportStreamDocImpl* doc = (TransportStreamDocImpl*)pThis;
        if (doc == null)
        {
            return 0;
        }
        System.IntPtr text = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(System.String.Concat("0x", value.ToString("X")));
        memset((void*)((nint)doc + 40), 0, 1024u);
        strncpy((sbyte*)((nint)doc + 40), (sbyte*)text.ToPointer(), 1023u);
        System.Runtime.InteropServices.Marshal.FreeHGlobal(text);
        yv((TreeViewInterface*)*(nint*)((nint)doc + 1064), name, (sbyte*)((nint)doc + 40));
        return 1;
    }

    //========================================
    // GraphViewInterface: the chart being built, passed on to the DemuxToyHistogram of its root
    //========================================
    internal static unsafe void xq(GraphViewInterface* graphView, uint key)
    {
        GetHistogramRoot((er*)graphView).chartComplete(key);
    }

    internal static unsafe void xr(GraphViewInterface* graphView, sbyte* title)
    {
        GetHistogramRoot((er*)graphView).title = new System.String(title);
    }

    internal static unsafe void xs(GraphViewInterface* graphView, sbyte* legend)
    {
        GetHistogramRoot((er*)graphView).legend = new System.String(legend);
    }

    internal static unsafe void xt(GraphViewInterface* graphView, double min)
    {
        GetHistogramRoot((er*)graphView).axisMinimum = min;
    }

    internal static unsafe void xu(GraphViewInterface* graphView, double max)
    {
        GetHistogramRoot((er*)graphView).axisMaximum = max;
    }

    internal static unsafe void xv(GraphViewInterface* graphView, int bins)
    {
        GetHistogramRoot((er*)graphView).bins = bins;
    }

    internal static unsafe void xw(GraphViewInterface* graphView, uint width)
    {
        GetHistogramRoot((er*)graphView).binWidth = (int)width;
    }

    internal static unsafe void xx(GraphViewInterface* graphView, double min)
    {
        GetHistogramRoot((er*)graphView).rangeMinimum = min;
    }

    internal static unsafe void xy(GraphViewInterface* graphView, double max)
    {
        GetHistogramRoot((er*)graphView).rangeMaximum = max;
    }

    internal static unsafe void xz(GraphViewInterface* graphView, uint yMax)
    {
        GetHistogramRoot((er*)graphView).yMaximum = yMax;
    }

    internal static unsafe void ya(GraphViewInterface* graphView, int bin, uint frequency)
    {
        GetHistogramRoot((er*)graphView).setBinFrequency(bin, frequency);
    }

    //========================================
    // ListViewInterface: invokes the delegates of the DemuxToyListView of its root
    //========================================
    internal static unsafe void yi(ListViewInterface* listView, sbyte* columnName)
    {
        DemuxToyListView view = GetListViewRoot((es*)listView);
        view.Invoke(view.myDelegateAddColumn, new object[] { new System.String(columnName) });
    }

    internal static unsafe void yj(ListViewInterface* listView)
    {
        DemuxToyListView view = GetListViewRoot((es*)listView);
        view.Invoke(view.myDelegateResetList);
    }

    internal static unsafe void yk(ListViewInterface* listView, sbyte* text, int priority, int icon, int key)
    {
        DemuxToyListView view = GetListViewRoot((es*)listView);
        view.Invoke(view.myDelegateAddItem, new object[] { new System.String(text), priority, icon, key });
    }

    //========================================
    // TreeViewInterface: invokes the delegates of the DemuxToyTreeView of its root
    //========================================
    internal static unsafe void ys(TreeViewInterface* treeView, sbyte* name)
    {
        DemuxToyTreeView view = GetTreeViewRoot((eu*)treeView);
        view.Invoke(view.myDelegateSetName, new object[] { new System.String(name) });
    }

    internal static unsafe void yt(TreeViewInterface* treeView, sbyte* tagName, int iconId, uint key)
    {
        DemuxToyTreeView view = GetTreeViewRoot((eu*)treeView);
        view.Invoke(view.myDelegateAddNode, new object[] { new System.String(tagName), iconId, true });
    }

    // a value: a leaf "name: value" under the open tag
    internal static unsafe void yv(TreeViewInterface* treeView, sbyte* name, sbyte* value)
    {
        DemuxToyTreeView view = GetTreeViewRoot((eu*)treeView);
        view.Invoke(view.myDelegateAddNode, new object[] { System.String.Concat(new System.String(name), ": ", new System.String(value)), 8, false });
    }

    internal static unsafe void yw(TreeViewInterface* treeView, sbyte* name, int value)
    {
        DemuxToyTreeView view = GetTreeViewRoot((eu*)treeView);
        view.Invoke(view.myDelegateAddNode, new object[] { System.String.Concat(new System.String(name), ": ", value.ToString()), 8, false });
    }

    internal static unsafe void yy(TreeViewInterface* treeView, sbyte* tagName, sbyte* text)
    {
        yv(treeView, tagName, text);
    }

    internal static unsafe void yz(TreeViewInterface* treeView, sbyte* tagName, sbyte* data)
    {
        yv(treeView, tagName, data);
    }

    internal static unsafe void zb(TreeViewInterface* treeView)
    {
        DemuxToyTreeView view = GetTreeViewRoot((eu*)treeView);
        view.Invoke(view.myDelegateEndElement);
    }
}
