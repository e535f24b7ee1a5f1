using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;

/// <summary>
/// The tree is built through the delegate callbacks. currentNode is where the next node goes. An
/// add with first true descends into the new node, and EndElementMethod climbs back out.
/// </summary>
internal class DemuxToyTreeView : TreeView
{
	// our globals
	public DemuxToyTreeView.AddChildNode myDelegateAddNode; 
	public DemuxToyTreeView.UpdateChildNode myDelegateUpdateNode; 
	public DemuxToyTreeView.ResetTree myDelegateReset; 
	public DemuxToyTreeView.EndElement myDelegateEndElement; 
	public DemuxToyTreeView.SetName myDelegateSetName;
	public DemuxToyTreeView.Expand myDelegateExpand;
	public TreeNode currentNode;
	public TreeNode rootNode;
	public String name;

	public delegate void AddChildNode(String str, int icon, bool first);
	public delegate void EndElement();
	public delegate void Expand();
	public delegate void ResetTree();
	public delegate void SetName(String str);
	public delegate void UpdateChildNode(String str);

	public DemuxToyTreeView()
	{
		TreeNode demuxRootNode = null;
		try
		{
			demuxRootNode = new TreeNode();
			demuxRootNode.Text = "Tables";
			this.Nodes.Add( demuxRootNode );//Add to Nodes collection of main TreeView Control
			rootNode = demuxRootNode;
			rootNode.Expand();
			//add node can only use the current node
			currentNode = demuxRootNode;
						
			myDelegateAddNode = new DemuxToyTreeView.AddChildNode( AddChildMethod );
			myDelegateUpdateNode = new DemuxToyTreeView.UpdateChildNode( UpdateChildMethod );
			myDelegateReset = new DemuxToyTreeView.ResetTree( ResetMethod );
			myDelegateEndElement = new DemuxToyTreeView.EndElement( EndElementMethod );
			myDelegateExpand = new DemuxToyTreeView.Expand( ExpandAllMethod );
			myDelegateSetName = new DemuxToyTreeView.SetName( SetNameMethod );
		}
		catch (System.Exception)
		{	
		    this.Dispose( true );
		    throw;
		}
	
	}

	// called from the Cpp Function
	public void AddChildMethod( String str, int icon, bool first )
	{
		bool notFirst = true;
		TreeNode myChildNode = null;
		myChildNode = new TreeNode();
		myChildNode.Text = str;
			
		//if this is a service information table, use the service name
		if(str == "SI")
		{
			// "SI" is replaced by the name set through SetNameMethod. If none was set, the text is
			// null.
			myChildNode.Text = name;
		}
		    
		// Icon codes map to image indexes. Codes 0, 8, 9, 10, 12 and any unknown code share index
		// 8.
		switch(icon)
		{
			case 0:
				//help or unknown
				myChildNode.ImageIndex = 8;
				myChildNode.SelectedImageIndex = 8;
				break;
			case 1:
				//table
				myChildNode.ImageIndex = 1;
				myChildNode.SelectedImageIndex = 1;
				break;
			case 2:
				//program
				myChildNode.ImageIndex = 5;
				myChildNode.SelectedImageIndex = 5;
				break;
			case 3: 
				//pid
				myChildNode.ImageIndex = 2;
				myChildNode.SelectedImageIndex = 2;
				break;
			case 4:
				//descriptor
				myChildNode.ImageIndex = 3;
				myChildNode.SelectedImageIndex = 3;
				break;
			case 5:
				//service
				myChildNode.ImageIndex = 11;
				myChildNode.SelectedImageIndex = 11;
				break;
			case 6:
				//es
				myChildNode.ImageIndex = 4;
				myChildNode.SelectedImageIndex = 4;
				break;
			case 7:
				//ts
				myChildNode.ImageIndex = 7;
				myChildNode.SelectedImageIndex = 7;
				break;
			case 8: 
				//syntax
			case 9:	
				//crc
			case 10: 
				//info
				myChildNode.ImageIndex = 8;
				myChildNode.SelectedImageIndex = 8;
				break;
			case 11: 
				//warning
				myChildNode.ImageIndex = 6;
				myChildNode.SelectedImageIndex = 6;
				break;
            case 12: 
				myChildNode.ImageIndex = 8;
				myChildNode.SelectedImageIndex = 8;
				break;
            case 13: 
				myChildNode.ImageIndex = 9;
				myChildNode.SelectedImageIndex = 9;
				break;
			case 14:
				//Data Description (Graphics)
				myChildNode.ImageIndex = 10;
				myChildNode.SelectedImageIndex = 10;
				break;
			default:
				myChildNode.ImageIndex = 8;
				myChildNode.SelectedImageIndex = 8;
				break;
		}
            
		currentNode.Nodes.Add( myChildNode );			
			
		// notFirst is always true, so the new node becomes the insertion point only when first is
		// true. Otherwise later adds and updates stay on the parent.
		if( notFirst == first)
		{
			currentNode = myChildNode;	
		}

	}
	
	// called from the Cpp Function
	public void UpdateChildMethod( String str )
	{
		TreeNode appendToChildNode;
  
        appendToChildNode = currentNode;
		// Appends to the insertion point, not to the node last added. After an add with first
		// false, that insertion point is the parent.
		appendToChildNode.Text = System.String.Concat( appendToChildNode.Text, str );  
	}

	// called from the Cpp Function
	public void ResetMethod()
	{
		// The "Tables" root itself stays; only its children go.
		rootNode.Nodes.Clear();
		currentNode = rootNode;
	}
	

	// called from the Cpp Function
	public void EndElementMethod()
	{
		// Each call must match an earlier add with first true. Ending at the root leaves
		// currentNode null, and the next add or update then fails.
		currentNode = currentNode.Parent;

	}

	// called from the Cpp Function
	public void SetNameMethod( String str )
	{
		name = str;
	}
			
	// called from the CPP Function
	public void ExpandAllMethod()
	{
		TreeNode myNode = null;
			
		// Expands only the root's first child, and only that node.
		if(rootNode.Nodes.Count != 0)
		{
			myNode = rootNode.Nodes[0];
			myNode.Expand();
		}
	}
		
} // end class

//wrapper for the ListView ontrol to deal with the problems that Mangagement extensions have with delegates

internal partial class DemuxToyListView : ListView
{
	private const int DEFAULT_PIXELS = 100;

	// our globals
	public DemuxToyListView.ResetList myDelegateResetList; 
	public DemuxToyListView.AddColumn myDelegateAddColumn; 
	public DemuxToyListView.AddItem myDelegateAddItem; 

	public delegate void AddColumn(String str);
	public delegate void AddItem(String str, int pri, int icon, int key);
	public delegate void ResetList();

	public DemuxToyListView()
	{
		try
		{
			myDelegateAddItem = new DemuxToyListView.AddItem(AddItemMethod);
			myDelegateAddColumn = new DemuxToyListView.AddColumn(AddColumnMethod); 
			myDelegateResetList = new DemuxToyListView.ResetList(ResetListMethod);
		}
		catch (System.Exception)
		{
		    this.Dispose( true );
		    throw;
		}
	
	}

	// called from the Cpp Function
	public void ResetListMethod()
	{
		try
		{
			if( this.Items.Count != 0 )
			{
				this.Items.Clear();
			}
		}
		catch ( System.Exception )
		{
			//hush
		}
	}

	// called from the Cpp Function
	public void AddColumnMethod( String str )
	{
		try
		{
			// Every column starts DEFAULT_PIXELS wide and left aligned.
			this.Columns.Add( str, DEFAULT_PIXELS, HorizontalAlignment.Left );
			// Counts only columns that were added without an exception. ResetListMethod leaves the
			// columns and this count as they are.
			columnCount++;
		}
		catch ( System.Exception )
		{
		}
		
	}
	
	// called from the Cpp Function
	public void AddItemMethod( String str, int pri, int icon, int key )
	{
		ListViewItem item = null;
		String seperator = null;
		char[] tabSeperator = null;
		String[] textArray = null;
  
		try
		{
			seperator = "\t";
			tabSeperator = seperator.ToCharArray();
			textArray = null;
			// Splits into at most columnCount parts, and the last part keeps any extra tabs. With
			// three columns, "a\tb\tc\td" gives "a", "b" and "c\td". Before any column is added,
			// the item gets no text.
			textArray = str.Split(tabSeperator, columnCount); 
			item = new ListViewItem( textArray);
			// The key becomes the item name, so an item can be found by key through the
			// collection's name lookup.
			item.Name = (key).ToString();
			//set priority of any violation to red
			if(1 == pri)
			{
                item.ForeColor = System.Drawing.Color.Red;
			}
			if( icon == 14 )
			{
				item.ImageIndex = 0;
			}
			this.Items.Add( item );
						
		}
		catch ( System.Exception )
		{
			//hush
		}			
	}

}

//=========================================
/// class DemuxToyProgress
///
/// Function:   This class is so we can update the GUI as the Cpp function executes - it is used as a wrapper
///				class and is executed in a thread by the Cpp function
/// Parameters: 
/// Returns:	void
/// Notes:		
//=========================================
internal class DemuxToyProgress
{
	//GUI Controls (controls we're going to update with the DLL)
	private System.Windows.Forms.ProgressBar scanProgress;
	private System.Windows.Forms.Label scanPercentage;
	private System.Windows.Forms.Label scanFilename;
	private System.Windows.Forms.Label scanCount;
	private System.Windows.Forms.Label itemsScanned;
	private System.Windows.Forms.Label violations;
	private System.Windows.Forms.Label savingTitle;

	/// <summary>
	/// Holds the caller's controls and updates them in place. It creates none of its own.
	/// </summary>
	public DemuxToyProgress( ProgressBar progress, Label labelPercentage, 
		System.Windows.Forms.Label filename, System.Windows.Forms.Label count, 
		System.Windows.Forms.Label itemsScanned, System.Windows.Forms.Label violations, 
		System.Windows.Forms.Label savingTitle)
	{
		//our control	 
		this.scanPercentage = labelPercentage;
		this.scanProgress = progress;
		this.scanFilename = filename;
		this.scanCount = count;
		this.itemsScanned = itemsScanned;
		this.violations = violations;
		this.savingTitle = savingTitle;
	}
	
//========================================
// @param (int) percentage complete
// @param (sbyte*) file being currently scanned
// @param (int) file being scanned index
// @param (int) total number of files
// @param (int) items scanned
// @param (int) violations found
// @param (int) 1 when saving has started
//
// @returns	void
//
// @description   this is our progress update call back - sets the parameters and updates the GUI
//
//=======================================
	public unsafe void UpdateProgress(int progress, sbyte* filename, int fileCount, int fileTotal, int items, int violationCount, int saving)
	{
        String itemsString;
        String violationsString;
        String filenameString = "";
        String progressString;
        Color black;
        Color red;
		    
		progressString = System.String.Concat( progress.ToString(), "%" );
		filenameString = new String(filename);
        String countString = System.String.Concat("Transport streams scanned: ", fileCount.ToString(), " out of ", fileTotal.ToString());
		itemsString = System.String.Concat( "Items Scanned: ", items.ToString() );
        violationsString = System.String.Concat( "Violations: ", violationCount.ToString() );
			
		// progress must lie within the bar's Minimum and Maximum, or the setter throws and the
		// labels below stay unchanged.
		scanProgress.Value = progress;
		// At 100 the label keeps the last file name.
		if(progress != 100)
		{
			scanFilename.Text = filenameString;
		}
		scanPercentage.Text = progressString;
        scanCount.Text = countString;
		itemsScanned.Text = itemsString;
        violations.Text = violationsString;

        if(violationCount > 0)
		{ 
			red = System.Drawing.Color.Red;
			violations.ForeColor = red;
		}
        else
		{
            black = System.Drawing.Color.Black;
			violations.ForeColor = black;
		}

		//change text when saving starts
		if(saving == 1)
		{
			// Runs after the filename update, so the saving message wins over the file name.
			savingTitle.Text = "Saving Results";
			scanFilename.Text = "Saving Reports and decoded components. Please wait...";
		}
	}
} //end class

//=========================================
/// public class DemuxToySettings
///
/// Function:   class to handle data read/write of the XML settings file 
/// Parameters: NA
/// Returns:	NA
/// Notes:		
//=========================================
public class DemuxToySettings
{
	//PSI/SI & general
	public bool rawDescriptors;
	public bool crossCarried;
	public bool hiddenPIDs;
	public bool profileSI;

	//PSI/SI
	public bool tableBAT;
	public bool tableEITpf;
	public bool tableEITSch;
	public bool tableAIT;
	public bool tableRCT;
	//Data Description Decoding Settings
	public bool scanSubsDVB;
	public bool scanTeletext;
	public bool scanVBI;
	public bool scanSSU;
	public bool scanMHEG5;
	public bool scanEITSch;
	//General Settings
	public bool broadcastRecordLists;
	public bool audioCodec;

	public String outputPath;
	/// <summary>
	/// Private, so XmlSerializer never writes or reads it. loadSettings restores it by hand after
	/// deserializing.
	/// </summary>
	private String settingsPath;

	// default constructor sets default values
	public DemuxToySettings()
	{
		this.rawDescriptors = false;
		this.crossCarried = true;
		this.hiddenPIDs = false;
		this.profileSI = false;
		//PSI/SI required
		this.tableBAT = true;
		this.tableEITpf = true;
		//PSI/SI optional
		this.tableEITSch = true;
		this.tableAIT = true;
		this.tableRCT = true;		
		//Data Description Decoding Settings
		this.scanSubsDVB = true;
		this.scanTeletext = false;
		this.scanVBI = false;
		this.scanSSU = false;
		this.scanMHEG5 = false;
		this.scanEITSch = true;
		//General Settings
		this.broadcastRecordLists = false;
		this.audioCodec = true;
		// Settings and output share one folder under the user's documents by default, and the
		// folder is created on construction.
		this.settingsPath = System.String.Concat(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), System.IO.Path.DirectorySeparatorChar.ToString(), "DemuxToyLite");
		this.outputPath = System.String.Concat(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), System.IO.Path.DirectorySeparatorChar.ToString(), "DemuxToyLite");
		System.IO.Directory.CreateDirectory(this.settingsPath);

	}	

	//=========================================
	/// public DemuxToySettings loadSettings()
	///
	/// Function:   This function loads an XML to correctly populate settings except for the path to the file
	/// Parameters: 
	///			    DemuxToySettings settings - reference back to the settings we are using.
	/// Returns:	DemuxToySettings settings - 
	/// Notes:		
	//=========================================
	public DemuxToySettings loadSettings(DemuxToySettings settings)
	{
		FileStream fileIn = null;
		XmlSerializer serializerIn = null;
		FileStream anotherFile = null;

		String objFileName = null; 

		try
		{
			serializerIn = new XmlSerializer(settings.GetType());

			if(System.IO.File.Exists(System.String.Concat(this.settingsPath, System.IO.Path.DirectorySeparatorChar.ToString(), "settings.xml")))
			{
				fileIn = System.IO.File.OpenRead(System.String.Concat(this.settingsPath, System.IO.Path.DirectorySeparatorChar.ToString(), "settings.xml"));			
		        objFileName = settings.settingsPath; //path lost on out of scope. save it
				settings = (DemuxToySettings)serializerIn.Deserialize(fileIn);
				settings.settingsPath = objFileName; //restore the path. the path is not in the file that was out of scope
				fileIn.Close();//close it
			}	
			else
			{
			    anotherFile = System.IO.File.OpenWrite(System.String.Concat(this.settingsPath, System.IO.Path.DirectorySeparatorChar.ToString(), "settings.xml"));	
			    serializerIn.Serialize( anotherFile, settings);
			    anotherFile.Close();
			}
		}
		catch ( System.Exception )
		{
			if(fileIn != null)
			{
				fileIn.Close();
			}
		}
		return settings;
	}

	//=========================================
	/// public void saveSettings()
	///
	/// Function:   This function saves the Settings out to an XML file - it writes a new one, then puts it in place of the old one
	/// Parameters: 
	///			    DemuxToySettings settings - reference back to the settings we are using.
	/// Returns:	void
	/// Notes:		
	//=========================================
	public void saveSettings(DemuxToySettings settings)
	{
		FileStream fileIn = null;
		XmlSerializer serializerIn = null;

		try
		{
			serializerIn = new XmlSerializer(settings.GetType());

			// File.Create truncates any .new file left by an earlier failed save.
			fileIn = System.IO.File.Create(System.String.Concat(this.settingsPath, System.IO.Path.DirectorySeparatorChar.ToString(), "settings.xml.new"));			
			serializerIn.Serialize( fileIn, settings);
			fileIn.Close();

			System.IO.File.Delete(System.String.Concat(this.settingsPath, System.IO.Path.DirectorySeparatorChar.ToString(), "settings.xml"));
			System.IO.File.Move(System.String.Concat(this.settingsPath, System.IO.Path.DirectorySeparatorChar.ToString(), "settings.xml.new"), System.String.Concat(this.settingsPath, System.IO.Path.DirectorySeparatorChar.ToString(), "settings.xml"));
		}
		catch ( System.Exception )
		{
			if(fileIn != null)
			{
				fileIn.Close();
			}
		}
	}

} //end class


//=========================================
/// class DemuxLibInterface
///
/// Function:   This class wraps the parsing library for the GUI
/// Parameters: 
/// Returns:	void
/// Notes:		
//=========================================
internal partial class DemuxLibInterface
{
	public SCAN_TYPE_t getLastScanType()
	{
		return _scanType;
	}

	// using pointer to unmanaged storage from Marshal
	private unsafe sbyte* StringConvert( String str )
	{
		sbyte* newString;
		System.IntPtr iPtr = Marshal.StringToHGlobalAnsi(str);
		newString = (sbyte*)iPtr.ToPointer();
	    return newString;
	}

} //end class


/// <summary>
/// Orders newest first by last write time. Files with equal times compare as 0.
/// </summary>
internal class DemuxToyCompare : System.Collections.Generic.IComparer<System.IO.FileInfo>
{
	public DemuxToyCompare()
	{}

	public virtual int Compare(System.IO.FileInfo x, System.IO.FileInfo y)
	{
		System.Int32 returnVal = 0;

		if (x.LastWriteTime == y.LastWriteTime)
		{
			returnVal = 0;
		}
		else if (x.LastWriteTime < y.LastWriteTime)
		{
			//reverse order
			returnVal = 1;
		}
		else
		{
			//reverse order
			returnVal = -1;
		}

		return returnVal;
	}
}


internal class DemuxToySort : System.Collections.Generic.IComparer<System.String>
{
	public DemuxToySort()
	{}

	public virtual int Compare(System.String x, System.String y)
	{
		System.Int32 returnVal = -1;

		return returnVal;
	}
}
