using System;
using System.Runtime.InteropServices;

internal enum SCAN_TYPE_t
{
	SCAN_TYPE_NONE = 0,
	SCAN_TYPE_FILE = 1,
	SCAN_TYPE_FOLDER = 2
}

//=========================================
/// class DemuxLibInterface
///
/// Function:   joins the GUI's controls to the parsing library: each control gets a root in a
///				view interface, each interface an SI view, and the views go to the library
/// Notes:		the library is the stand-in DemuxToyCore (stubs/DemuxToy.cs) of the native DemuxToy
//=========================================
internal unsafe partial class DemuxLibInterface
{
	private DemuxToyCore demuxToy;
	private SCAN_TYPE_t _scanType;

	private TreeViewInterface* treeInterface;
	private GraphViewInterface* graphInterface;
	private ListViewInterface* listInterfaces;
	private ProgressRoot* progressRoot;
	private SITreeView* treeView;
	private SIViewManagerImpl* viewManager;
	private SIHistogramView* histogramView;
	private SIListView** listViews;
	private int listCount;

	public DemuxLibInterface(DemuxToyTreeView tree, DemuxToyProgress progress, DemuxToyHistogram histogram, DemuxToyListView[] views)
	{
		sbyte* name;

		// The interface block's address is passed as its root, so each root is set up inside the
		// malloc'd interface block and freed before that block in release.
		treeInterface = (TreeViewInterface*)Module1.malloc((uint)sizeof(TreeViewInterface));
		Module1.SetTreeViewRoot(Module1.AllocateTreeViewRoot((TreeViewRoot*)treeInterface), tree);
		graphInterface = (GraphViewInterface*)Module1.malloc((uint)sizeof(GraphViewInterface));
		Module1.SetHistogramRoot(Module1.AllocateHistogramRoot((HistogramRoot*)graphInterface), histogram);
		progressRoot = (ProgressRoot*)Module1.malloc((uint)sizeof(ProgressRoot));
		Module1.SetProgressRoot(Module1.AllocateProgressRoot(progressRoot), progress);

		// listCount sizes both arrays below and bounds the loops in release; an empty views array
		// makes no list views.
		listCount = views.Length;
		listInterfaces = (ListViewInterface*)Module1.malloc((uint)(sizeof(ListViewInterface) * listCount));
		listViews = (SIListView**)Module1.malloc((uint)(sizeof(SIListView*) * listCount));
		for (int i = 0; i < listCount; i++)
		{
			Module1.SetListViewRoot(Module1.AllocateListViewRoot((ListViewRoot*)&listInterfaces[i]), views[i]);
			if (views[i].Parent == null)
			{
				// a list that no tab shows: its own window takes the glue's calls on this thread
				views[i].CreateControl();
			}
			// Names are taken by position, so views must follow the order of
			// DemuxToyCore.listNames and be no longer than it.
			name = StringConvert(DemuxToyCore.listNames[i]);
			listViews[i] = Module1.newFileBasedListView(&listInterfaces[i], name);
			// The converted name lives only for this call and is freed as soon as
			// newFileBasedListView returns.
			Marshal.FreeHGlobal((IntPtr)name);
		}

		treeView = Module1.newSITreeView(treeInterface);
		viewManager = (SIViewManagerImpl*)Module1.malloc((uint)sizeof(SIViewManagerImpl));
		// Zeroed so every field left unset is null; only the tree view is written into it, at byte
		// offset 12.
		Module1.memset(viewManager, 0, (uint)sizeof(SIViewManagerImpl));
		*(nint*)((nint)viewManager + 12) = (nint)treeView;
		name = StringConvert("PCR");
		histogramView = Module1.newSIHistogramView(graphInterface, name);
		Marshal.FreeHGlobal((IntPtr)name);

		// The core is built last, once every view and root it takes exists.
		demuxToy = new DemuxToyCore((SIViewManager*)viewManager, listViews, listCount, histogramView, progressRoot);
	}

	// the library was created and is the free (Lite) edition
	public bool checkFreeVersion()
	{
		return demuxToy != null && demuxToy.isFreeVersion();
	}

	// frees the library, the views and the roots of the controls
	public void release()
	{
		// A second call returns here, so nothing is freed twice; with demuxToy null,
		// checkFreeVersion then returns false.
		if (demuxToy == null)
		{
			return;
		}
		demuxToy = null;
		for (int i = 0; i < listCount; i++)
		{
			Module1.free(listViews[i]);
			Module1.FreeListViewRoot((ListViewRoot*)&listInterfaces[i]);
		}
		Module1.free(listViews);
		Module1.free(listInterfaces);
		Module1.free(histogramView);
		Module1.free(viewManager);
		Module1.free(treeView);
		// Roots are freed before the blocks that hold them.
		Module1.FreeTreeViewRoot((TreeViewRoot*)treeInterface);
		Module1.FreeHistogramRoot((HistogramRoot*)graphInterface);
		Module1.FreeProgressRoot(progressRoot);
		Module1.free(treeInterface);
		Module1.free(graphInterface);
		Module1.free(progressRoot);
	}

	public void setDefaults(String savePath, DemuxToySettings settings)
	{
		sbyte* path = StringConvert(savePath);
		demuxToy.setDefaults(path, settings);
		Marshal.FreeHGlobal((IntPtr)path);
	}

	// add-in 0 saves the XML reports, add-in 1 makes the PCR histograms
	public void setAddInState(bool enabled, int addIn)
	{
		demuxToy.setAddInState(enabled, addIn);
	}

	// scans in the calling thread until the scan ends or is aborted
	public void scan(String path, SCAN_TYPE_t scanType)
	{
		sbyte* nativePath = StringConvert(path);
		// Stored before the scan starts, so it holds the last scan's type even when the scan
		// throws.
		_scanType = scanType;
		try
		{
			demuxToy.scan(nativePath, (int)scanType);
		}
		finally
		{
			// The native path is freed even when the library throws.
			Marshal.FreeHGlobal((IntPtr)nativePath);
		}
	}

	public void abort()
	{
		demuxToy.abort();
	}

	public String getDVBDatabaseVersion()
	{
		return demuxToy.getDVBDatabaseVersion();
	}

	public String getBuildNumber()
	{
		return System.String.Concat("Build: ", typeof(DemuxLibInterface).Assembly.GetName().Version.ToString());
	}

	public String getViolationsDBSize()
	{
		return System.String.Concat("Violations database: ", demuxToy.getViolationsDBSize().ToString(), " rules");
	}
}
