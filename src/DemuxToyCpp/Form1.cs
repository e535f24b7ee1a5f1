/*
 * Builds the main window in code after the designer layout exists. It creates the SI tree view and
 * 34 list views, sets each to stretch with or fill its parent, and adds most of them to tab pages.
 * It then wires the tab, load and closing handlers and builds a progress helper. The list views go
 * into a fixed-order array that, with the tree view, the progress helper and a histogram, is
 * handed to a DemuxLibInterface; the rest of the form talks to the library through that object.
 * The constructor then runs the version check, loads settings to choose an output folder, pushes
 * defaults into the library, creates the tree-node delegates and fills the version labels. A
 * failed version check or settings load releases the library before the constructor throws.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DemuxToyCpp
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Order matters here. Every control built below uses designer-made members such as tab
		/// pages, image lists and progress labels, so it must all follow InitializeComponent.
		/// demuxLib must exist before settings are pushed into it. If the version check or the
		/// settings load fails, the constructor throws and no Form1 instance is returned.
		/// </summary>
		public Form1()
		{
            //
            // Required for Windows Form Designer support
            //
            DemuxToyListView[] views1 = null;

            // Creates the designer controls (tab pages, image lists, labels, file dialog, progress
            // bar) that every statement below reads, so nothing that touches them may move above
            // this call.
            InitializeComponent();

            // With ValidateNames off, the open dialog does not reject names that are not valid
            // Windows file names, so such paths reach the caller as typed.
            openDemuxToyFile.ValidateNames = false;
            // The text before the bar is the label shown in the file-type box; the part after it
            // is the semicolon-separated pattern list that the dialog filters on.
            openDemuxToyFile.Filter = "TS files(*.ts;*.mpg;*.trp;*.m2t;*.m2ts;*.tp) |*.ts;*.mpg; *.trp; *.m2t;*.m2ts; *.tp";
            openDemuxToyFile.ShowHelp = false;
	
			// The SI tree view is made in code rather than by the designer, so its layout is set
			// here and it is added to a tab page further down.
			treeViewSIResults = new DemuxToyTreeView();
   // 
   // treeViewSIResults
   // 
   treeViewSIResults.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
   treeViewSIResults.Name = "treeViewSIResults";
   treeViewSIResults.TabIndex = 12;
   // Node images index into the designer's treeViewImageList, so that list must already exist,
   // which InitializeComponent guarantees.
   treeViewSIResults.ImageList = this.treeViewImageList;
			// Starts hidden; nothing in this constructor makes it visible.
			treeViewSIResults.Visible = false;  
    // Anchor and Dock exclude each other and the one set last wins, so Dock Fill makes the tree
    // fill whichever tab page ends up holding it.
    treeViewSIResults.Dock = System.Windows.Forms.DockStyle.Fill;
   
    // Unlike most views below, the violations list gets a fixed location and size instead of Dock.
    // It is placed at (6, 91), 740 by 301 pixels, and then grows with its page through the
    // four-sided Anchor.
    listViewViolations = new DemuxToyListView();
    // 
    // listViewViolations
    //
    this.listViewViolations.Location = new System.Drawing.Point(6, 91);
    this.listViewViolations.Name = "listViewViolations";
    this.listViewViolations.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewViolations.Size = new System.Drawing.Size(740, 301);
    this.listViewViolations.TabIndex = 12;
    // Details view is needed to show columns; the GridLines and FullRowSelect settings below only
    // have a visible effect in this view.
    this.listViewViolations.View = System.Windows.Forms.View.Details;
    // False selects the current ListView state-image behavior rather than the older compatible
    // one.
    this.listViewViolations.UseCompatibleStateImageBehavior = false;
    // CheckForIllegalCrossThreadCalls is a static Control property, so this one assignment already
    // covers every control in the process, and the repeats after each view below set the same
    // value again. With it false, the debugger-time check that throws when a control is touched
    // from a thread other than its creator is off.
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

    // A click in any column selects the whole row, not just the first cell.
    this.listViewViolations.FullRowSelect = true;
    this.listViewViolations.GridLines = true;

    // The PID list fills its tab page and shows row icons from listViewImageList, the same list
    // the program view uses.
    listViewPID = new DemuxToyListView();
    //
    // listViewPID
    //
    this.listViewPID.Name = "listViewPID";
    this.listViewPID.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewPID.TabIndex = 12;
    this.listViewPID.View = System.Windows.Forms.View.Details;
    this.listViewPID.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewPID.FullRowSelect = true;
    this.listViewPID.SmallImageList = this.listViewImageList;
    this.listViewPID.GridLines = true;
    this.listViewPID.Dock = System.Windows.Forms.DockStyle.Fill;
    // With no sorter, items are not sorted automatically and stay in the order they were added.
    this.listViewPID.ListViewItemSorter = ((System.Collections.IComparer)(null));
    // Visible is set explicitly here; the other views keep the default for a newly created
    // control.
    this.listViewPID.Visible = true;


    // The section and repetition views, and most of those after them, share one recipe: four-sided
    // Anchor, Details view, gridlines, full-row select and Dock Fill. Only the differences are
    // noted below.
    listViewSection = new DemuxToyListView();
    // 
    // listViewSection
    // 
    this.listViewSection.Name = "listViewSection";
    this.listViewSection.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    // TabIndex orders focus only among siblings in one container, so views that each sit alone on
    // their own page can all use 12 without affecting each other.
    this.listViewSection.TabIndex = 12;
    this.listViewSection.View = System.Windows.Forms.View.Details;
    this.listViewSection.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewSection.FullRowSelect = true;
    this.listViewSection.GridLines = true;
    this.listViewSection.Dock = System.Windows.Forms.DockStyle.Fill;

    // listViewRep
    listViewRep = new DemuxToyListView();
    this.listViewRep.Name = "listViewRep";
    this.listViewRep.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewRep.TabIndex = 12;
    this.listViewRep.View = System.Windows.Forms.View.Details;
    this.listViewRep.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewRep.FullRowSelect = true;
    this.listViewRep.GridLines = true;
    this.listViewRep.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewPcr
    // 

    listViewPcr = new DemuxToyListView();
    this.listViewPcr.Name = "listViewPcr";
    this.listViewPcr.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewPcr.TabIndex = 12;
    this.listViewPcr.View = System.Windows.Forms.View.Details;
    this.listViewPcr.Size = new System.Drawing.Size(730, 234);
    this.listViewPcr.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewPcr.FullRowSelect = true;
    // Double-clicks and mouse hovers on this list go to listViewPcr_DoubleClick and
    // listViewPcr_MouseHover on this form.
    this.listViewPcr.DoubleClick += new System.EventHandler(listViewPcr_DoubleClick);
    this.listViewPcr.MouseHover += new System.EventHandler(listViewPcr_MouseHover);
    this.listViewPcr.GridLines = true;

    // 
    // listViewProgram
    // 
    listViewProgram = new DemuxToyListView();
    this.listViewProgram.Name = "listViewProgram";
    this.listViewProgram.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewProgram.TabIndex = 12;
    this.listViewProgram.View = System.Windows.Forms.View.Details;
    this.listViewProgram.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewProgram.FullRowSelect = true;
    this.listViewProgram.GridLines = true;
    this.listViewProgram.Dock = System.Windows.Forms.DockStyle.Fill;
    // Shares listViewImageList with the PID view, so a given image index means the same icon in
    // both lists.
    this.listViewProgram.SmallImageList = this.listViewImageList;

    // 
    // listViewSubtitle
    // 
    listViewSubtitle = new DemuxToyListView();
    this.listViewSubtitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));    
    this.listViewSubtitle.View = System.Windows.Forms.View.Details;
    this.listViewSubtitle.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewSubtitle.FullRowSelect = true;
    this.listViewSubtitle.GridLines = true;
    // AutoResizeColumns fits only the columns present at the time of the call to their current
    // content; columns added later keep whatever width they are given.
    this.listViewSubtitle.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewSubtitle.Dock = System.Windows.Forms.DockStyle.Fill;



    // 
    // listViewAudio
    // 
    listViewAudio = new DemuxToyListView();
    this.listViewAudio.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewAudio.View = System.Windows.Forms.View.Details;
    this.listViewAudio.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewAudio.FullRowSelect = true;
    this.listViewAudio.GridLines = true;
    this.listViewAudio.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewAudio.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewTeletext
    // 
    listViewTeletext  = new DemuxToyListView();
    this.listViewTeletext.Name = "listViewTeletext";
    this.listViewTeletext.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewTeletext.TabIndex = 12;
    this.listViewTeletext.View = System.Windows.Forms.View.Details;
    this.listViewTeletext.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewTeletext.FullRowSelect = true;
    this.listViewTeletext.GridLines = true;
    this.listViewTeletext.Dock = System.Windows.Forms.DockStyle.Fill;

    //
    //listViewCas
    //
    listViewCas = new DemuxToyListView();
    this.listViewCas.Name = "listViewCas";
    this.listViewCas.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewCas.TabIndex = 12;
    this.listViewCas.View = System.Windows.Forms.View.Details;
    this.listViewCas.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewCas.FullRowSelect = true;
    this.listViewCas.GridLines = true;
    this.listViewCas.Dock = System.Windows.Forms.DockStyle.Fill;

    //
    //metaData
    //
    listViewMetadata = new DemuxToyListView();
listViewMetadata.Name = "listViewMetadata";
    this.listViewMetadata.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewMetadata.TabIndex = 12;
    this.listViewMetadata.View = System.Windows.Forms.View.Details;
    this.listViewMetadata.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewMetadata.FullRowSelect = true;
    this.listViewMetadata.GridLines = true;
    this.listViewMetadata.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewSSU
    // 
    listViewSSU = new DemuxToyListView();
    this.listViewSSU.Name = "listViewSSU";
    this.listViewSSU.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewSSU.TabIndex = 12;
    this.listViewSSU.View = System.Windows.Forms.View.Details;
    this.listViewSSU.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewSSU.FullRowSelect = true;
    this.listViewSSU.GridLines = true;
    this.listViewSSU.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewMheg
    // 
    listViewMheg = new DemuxToyListView();
    this.listViewMheg.Name = "listViewMheg";
    this.listViewMheg.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));   
    this.listViewMheg.View = System.Windows.Forms.View.Details;
    this.listViewMheg.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewMheg.FullRowSelect = true;
    this.listViewMheg.GridLines = true;
    this.listViewMheg.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewEit
    // 
    listViewEit = new DemuxToyListView();  
    this.listViewEit.Name = "listViewEit";
    this.listViewEit.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewEit.TabIndex = 12;
    this.listViewEit.View = System.Windows.Forms.View.Details;
    this.listViewEit.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewEit.FullRowSelect = true;
    this.listViewEit.GridLines = true;
    this.listViewEit.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewGop
    // 
    listViewGop = new DemuxToyListView();
    this.listViewGop.Name = "listViewGop";
    this.listViewGop.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewGop.TabIndex = 12;
    this.listViewGop.View = System.Windows.Forms.View.Details;
    this.listViewGop.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewGop.FullRowSelect = true;
    this.listViewGop.GridLines = true;
    this.listViewGop.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewTeletext
    // 
    listViewTeletext = new DemuxToyListView();
    this.listViewTeletext.Name = "listViewTeletext";
    this.listViewTeletext.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewTeletext.TabIndex = 12;
    this.listViewTeletext.View = System.Windows.Forms.View.Details;
    this.listViewTeletext.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewTeletext.FullRowSelect = true;
    this.listViewTeletext.GridLines = true;
    this.listViewTeletext.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewVbi
    // 
    listViewVbi = new DemuxToyListView();
    this.listViewVbi.Name = "listViewVbi";
    this.listViewVbi.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewVbi.TabIndex = 12;
    this.listViewVbi.View = System.Windows.Forms.View.Details;
    this.listViewVbi.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewVbi.FullRowSelect = true;
    this.listViewVbi.GridLines = true;
    this.listViewVbi.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewGuidePlus
    // 
    listViewGuidePlus = new DemuxToyListView();    
    this.listViewGuidePlus.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));    
    this.listViewGuidePlus.View = System.Windows.Forms.View.Details;
    this.listViewGuidePlus.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewGuidePlus.FullRowSelect = true;
    this.listViewGuidePlus.GridLines = true;
    this.listViewGuidePlus.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewGuidePlus.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewHbbTv
    // 
    listViewHbbTv = new DemuxToyListView();
        this.listViewHbbTv.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));    
    this.listViewHbbTv.View = System.Windows.Forms.View.Details;
    this.listViewHbbTv.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewHbbTv.FullRowSelect = true;
    this.listViewHbbTv.GridLines = true;
    this.listViewHbbTv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewHbbTv.Dock = System.Windows.Forms.DockStyle.Fill;   

    // 
    // listViewDynamicChanges
    //   
    listViewDynamicChanges = new DemuxToyListView();
     this.listViewDynamicChanges.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));    
    this.listViewDynamicChanges.View = System.Windows.Forms.View.Details;
    this.listViewDynamicChanges.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewDynamicChanges.FullRowSelect = true;
    this.listViewDynamicChanges.GridLines = true;
    this.listViewDynamicChanges.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewDynamicChanges.Dock = System.Windows.Forms.DockStyle.Fill;
    
    
    // 
    // listViewStreamType
    // 
    listViewStream = new DemuxToyListView();
    this.listViewStream.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewStream.View = System.Windows.Forms.View.Details;
    this.listViewStream.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewStream.FullRowSelect = true;
    this.listViewStream.GridLines = true;
    this.listViewStream.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewStream.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewMultiplexes
    // 
    listViewMultiplexes = new DemuxToyListView();
    this.listViewMultiplexes.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewMultiplexes.View = System.Windows.Forms.View.Details;
    this.listViewMultiplexes.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewMultiplexes.FullRowSelect = true;
    this.listViewMultiplexes.GridLines = true;
    this.listViewMultiplexes.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewMultiplexes.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewTargetRegions
    // 
    listViewTargetRegions = new DemuxToyListView();
    this.listViewTargetRegions.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewTargetRegions.View = System.Windows.Forms.View.Details;
    this.listViewTargetRegions.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewTargetRegions.FullRowSelect = true;
    this.listViewTargetRegions.GridLines = true;
    this.listViewTargetRegions.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewTargetRegions.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewNetworkChangeMessage
    // 
    listViewNetworkChangeMessage= new DemuxToyListView();
    this.listViewNetworkChangeMessage.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewNetworkChangeMessage.View = System.Windows.Forms.View.Details;
    this.listViewNetworkChangeMessage.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewNetworkChangeMessage.FullRowSelect = true;
    this.listViewNetworkChangeMessage.GridLines = true;
    this.listViewNetworkChangeMessage.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewNetworkChangeMessage.Dock = System.Windows.Forms.DockStyle.Fill;
    
         
    // 
    // listViewActualTs
    // 
    listViewActualTs = new DemuxToyListView();
    this.listViewActualTs.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewActualTs.View = System.Windows.Forms.View.Details;
    this.listViewActualTs.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewActualTs.FullRowSelect = true;
    this.listViewActualTs.GridLines = true;
    this.listViewActualTs.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewActualTs.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewOtherTs
    // 
    listViewOtherTs = new DemuxToyListView();
    this.listViewOtherTs.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewOtherTs.View = System.Windows.Forms.View.Details;
    this.listViewOtherTs.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewOtherTs.FullRowSelect = true;
    this.listViewOtherTs.GridLines = true;
    this.listViewOtherTs.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewOtherTs.Dock = System.Windows.Forms.DockStyle.Fill;

    
    // 
    // listViewLinkages
    // 
    listViewLinkages = new DemuxToyListView();
    this.listViewLinkages.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewLinkages.View = System.Windows.Forms.View.Details;
    this.listViewLinkages.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewLinkages.FullRowSelect = true;
    this.listViewLinkages.GridLines = true;
    this.listViewLinkages.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewLinkages.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewSimulcasts
    // 
    listViewSimulcasts = new DemuxToyListView();
    this.listViewSimulcasts.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewSimulcasts.View = System.Windows.Forms.View.Details;
    this.listViewSimulcasts.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewSimulcasts.FullRowSelect = true;
    this.listViewSimulcasts.GridLines = true;
    this.listViewSimulcasts.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewSimulcasts.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewEITpf
    // 
    listViewEITpf = new DemuxToyListView();
    this.listViewEITpf.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewEITpf.View = System.Windows.Forms.View.Details;
    this.listViewEITpf.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewEITpf.FullRowSelect = true;
    this.listViewEITpf.GridLines = true;
    this.listViewEITpf.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewEITpf.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewEITSchedule
    // 
    listViewEITSchedule = new DemuxToyListView();
    this.listViewEITSchedule.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewEITSchedule.View = System.Windows.Forms.View.Details;
    this.listViewEITSchedule.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewEITSchedule.FullRowSelect = true;
    this.listViewEITSchedule.GridLines = true;
    this.listViewEITSchedule.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewEITSchedule.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewCRIDsProg
    // 
    listViewCRIDsProg = new DemuxToyListView();
    this.listViewCRIDsProg.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewCRIDsProg.View = System.Windows.Forms.View.Details;
    this.listViewCRIDsProg.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewCRIDsProg.FullRowSelect = true;
    this.listViewCRIDsProg.GridLines = true;
    this.listViewCRIDsProg.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewCRIDsProg.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewCRIDsSeries
    // 
    listViewCRIDsSeries = new DemuxToyListView();
    this.listViewCRIDsSeries.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewCRIDsSeries.View = System.Windows.Forms.View.Details;
    this.listViewCRIDsSeries.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewCRIDsSeries.FullRowSelect = true;
    this.listViewCRIDsSeries.GridLines = true;
    this.listViewCRIDsSeries.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewCRIDsSeries.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewCRIDsRecommend
    // 
    listViewCRIDsRecommend = new DemuxToyListView();
    this.listViewCRIDsRecommend.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)  
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewCRIDsRecommend.View = System.Windows.Forms.View.Details;
    this.listViewCRIDsRecommend.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewCRIDsRecommend.FullRowSelect = true;
    this.listViewCRIDsRecommend.GridLines = true;
    this.listViewCRIDsRecommend.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewCRIDsRecommend.Dock = System.Windows.Forms.DockStyle.Fill;

    // 
    // listViewEventLinkages
    // 
    listViewEventLinkages = new DemuxToyListView();
    this.listViewEventLinkages.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
    this.listViewEventLinkages.View = System.Windows.Forms.View.Details;
    this.listViewEventLinkages.UseCompatibleStateImageBehavior = false;
    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
    this.listViewEventLinkages.FullRowSelect = true;
    this.listViewEventLinkages.GridLines = true;
    this.listViewEventLinkages.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    this.listViewEventLinkages.Dock = System.Windows.Forms.DockStyle.Fill;
    
    // 
    // listViewBoquet
    // 
   listViewBoquet = new DemuxToyListView();
   this.listViewBoquet.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
	            | AnchorStyles.Left) 
	            | AnchorStyles.Right));
   this.listViewBoquet.View = System.Windows.Forms.View.Details;
   this.listViewBoquet.UseCompatibleStateImageBehavior = false;
   System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
   this.listViewBoquet.FullRowSelect = true;
   this.listViewBoquet.GridLines = true;
   this.listViewBoquet.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
   this.listViewBoquet.Dock = System.Windows.Forms.DockStyle.Fill;


    // Each Add makes the tab page the view's parent. A control has only one parent, so if the same
    // control is added twice, the later call decides where it ends up.
    this.tabPageSI.Controls.Add(this.treeViewSIResults);
    this.tabPagePID.Controls.Add(this.listViewPID);
    this.tabPageSection.Controls.Add(this.listViewSection);
    this.tagPageRepetition.Controls.Add(this.listViewRep);
    this.tabPagePCR.Controls.Add(this.listViewPcr);
    this.tabPageProgramList.Controls.Add(this.listViewProgram);
    this.tabPageDVBSubtitle.Controls.Add(this.listViewSubtitle);
    // Both the tab page and views1[7] get the second teletext instance, because this line runs
    // after that instance replaced the field.
    this.tabPageTeletext.Controls.Add(this.listViewTeletext);
    this.tabPageVBIData.Controls.Add(this.listViewVbi);
    this.tabPageAudio.Controls.Add(this.listViewAudio);
    // Dock is also set on the audio, MHEG, BRL, program-components, GuidePlus and HbbTV tab pages
    // themselves, besides on the views inside them.
    this.tabPageAudio.Dock = DockStyle.Fill; 
    this.tabPageECMEMM.Controls.Add(this.listViewCas);
    // The SSU view goes onto the software-update page.
    this.tabPageSoftwareUpdate.Controls.Add(this.listViewSSU); //SSU
    this.tabPageMHEG.Controls.Add(this.listViewMheg);
    this.tabPageMHEG.Dock = DockStyle.Fill; 
    // The metadata view is placed on tabPageBRL.
    this.tabPageBRL.Controls.Add(this.listViewMetadata);
    this.tabPageBRL.Dock = DockStyle.Fill;  
    this.tabPageProgramComponents.Dock = DockStyle.Fill;  
    this.tabPageGuidePlus.Controls.Add(this.listViewGuidePlus);
    this.tabPageGuidePlus.Dock = DockStyle.Fill;
    this.tabPageHbbTV.Controls.Add(this.listViewHbbTv);
    this.tabPageHbbTV.Dock = DockStyle.Fill;
    // treeViewSIResults was added to tabPageSI above. Adding it here moves it, so after this line
    // it sits on tabPageSITables only.
    this.tabPageSITables.Controls.Add(this.treeViewSIResults);
    this.tabPageDynamicChanges.Controls.Add(this.listViewDynamicChanges);
    this.tabPageActualTs.Controls.Add(this.listViewActualTs);
    this.tabPageOtherTs.Controls.Add(this.listViewOtherTs);
    this.tabPageBouquets.Controls.Add(this.listViewBoquet);
    this.tabPageLinkages.Controls.Add(this.listViewLinkages);
    this.tabPageSimulcasts.Controls.Add(this.listViewSimulcasts);
    this.tabPageStream.Controls.Add(this.listViewStream);
    this.tabPageEITpf.Controls.Add(this.listViewEITpf);
    this.tabPageEITSchedule.Controls.Add(this.listViewEITSchedule);
    this.tabPageCRIDsProg.Controls.Add(this.listViewCRIDsProg);
    this.tabPageCRIDsSeries.Controls.Add(this.listViewCRIDsSeries);
    this.tabPageCRIDsRecommend.Controls.Add(this.listViewCRIDsRecommend);
    this.tabPageEventLinkages.Controls.Add(this.listViewEventLinkages);
    this.tabPageMultiplexes.Controls.Add(this.listViewMultiplexes);
    this.tabPageTargetRegions.Controls.Add(this.listViewTargetRegions);
    this.tabPageNetworkChangeMessage.Controls.Add(this.listViewNetworkChangeMessage);
    
    // The histogram is not added to any control here; it is created so it can be passed into
    // DemuxLibInterface below.
    this.histogramView = new DemuxToyHistogram();
    
   
    // The violations list is added to its page last among the views. It does not depend on the
    // histogram, so this line could sit with the other Add calls.
    this.tabPageViolations.Controls.Add(this.listViewViolations);
    //
    // mainTab control
    //
    this.tabControlMain.Selecting += new TabControlCancelEventHandler(this.tabControlMain_OnSelecting);
    this.tabControlLogs.Selecting += new TabControlCancelEventHandler(this.tabControlLogs_OnSelecting);
    // Form1_Closing runs before the window closes; through FormClosingEventArgs it can cancel the
    // close.
    this.FormClosing += new FormClosingEventHandler(this.Form1_Closing);
    this.Load += new EventHandler(this.Form1_Load);
    
    // The progress helper receives the designer's progress bar and six labels (percentage, file
    // name, streams scanned, items scanned, violations, currently scanning), so it must be built
    // after InitializeComponent.
    this.scanProgress = new DemuxToyProgress(scanProgressBar,
                                                        this.labelProgressPercentage,
                                                        this.labelScanFilename,
                                                        this.labelTransportStreamsScanned,
                                                        this.labelItemsScanned,
                                                        this.labelViolations,
                                                        this.labelCurrentlyScanning);


    // Has 34 slots, filled 0 through 33 below. Each view's index is the position at which
    // DemuxLibInterface receives it. Adding a view therefore means growing this size and
    // appending, and reordering the lines changes which view sits at which index.
    views1 = new DemuxToyListView[34];
    views1[0] = listViewViolations;
    views1[1] = listViewPID;
    views1[2] = listViewSection;
    views1[3] = listViewRep;
    views1[4] = listViewPcr;
    views1[5] = listViewProgram;
    views1[6] = listViewSubtitle;
    views1[7] = listViewTeletext;
    views1[8] = listViewCas;
    views1[9] = listViewMetadata;
    views1[10] = listViewSSU;
    views1[11] = listViewMheg;
    views1[12] = listViewEit;
    views1[13] = listViewGop;
    views1[14] = listViewVbi;
    views1[15] = listViewAudio;
    views1[16] = listViewGuidePlus;
    views1[17] = listViewHbbTv;
    views1[18] = listViewDynamicChanges;
    views1[19] = listViewStream;
    views1[20] = listViewMultiplexes;
    views1[21] = listViewTargetRegions;
    views1[22] = listViewNetworkChangeMessage;
    views1[23] = listViewActualTs;
    views1[24] = listViewOtherTs;
    views1[25] = listViewLinkages;
    views1[26] = listViewSimulcasts;
    views1[27] = listViewEITpf;
    views1[28] = listViewEITSchedule;
    views1[29] = listViewCRIDsProg;
    views1[30] = listViewCRIDsSeries;
    views1[31] = listViewCRIDsRecommend;
    views1[32] = listViewEventLinkages;
    views1[33] = listViewBoquet;
    
    // The library object gets the tree view, progress helper, histogram and all 34 list views.
    // Every later step in this constructor calls into it through demuxLib.
    demuxLib = new DemuxLibInterface(treeViewSIResults,
                                    scanProgress,
                                    histogramView, views1);

    // When checkFreeVersion returns false, the library is released first and then an
    // ArgumentException with an empty message ends construction, so no form is created.
    if (demuxLib.checkFreeVersion() == false)
    {
      demuxLib.release();
      throw new ArgumentException("");
    }
    
  // The settings load and output-folder setup are wrapped so that any exception in them shows a
  // message box, releases demuxLib and rethrows the original exception with its stack trace.
  try
    {
      settings = new DemuxToySettings(); 
      // loadSettings is called on a fresh instance with that same instance as its argument, and
      // its return value replaces settings, so the object used from here on is whatever
      // loadSettings hands back.
      settings = settings.loadSettings(settings);
      
      // A saved outputPath is used only if that folder exists right now. Otherwise the path is
      // built from the user's Personal folder, the directory separator and DemuxToyLite; for a
      // Personal folder D on Windows this gives D\DemuxToyLite. That fallback folder is not
      // created here.
      if(Directory.Exists(settings.outputPath) == true){
        saveFolderPath = settings.outputPath;
      }
      else{
        saveFolderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                         Path.DirectorySeparatorChar +
                         "DemuxToyLite";
      }
      
      // The same path is shown in the text box and passed to the library together with the loaded
      // settings, so both start out with the same folder.
      textBoxSaveLocation.Text = saveFolderPath; 
      demuxLib.setDefaults(saveFolderPath, settings);
      // setAddInState is called with true for indices 0 and 1 after setDefaults and inside the
      // try, so an exception from either call also releases the library.
      demuxLib.setAddInState(true, 0);
      demuxLib.setAddInState(true, 1);
      // defaultAppSettings runs last in the try, after the library has received its defaults.
      defaultAppSettings();
    }
    
    catch(Exception exception)
    {
      // The message puts the exception text between a fixed prefix and a note that the program
      // will close; the rethrow below is what actually stops construction.
      MessageBox.Show(System.String.Concat("The settings could not be loaded: ", exception.Message, " DemuxToy Lite will close."), "DemuxToy Lite");
      // The library is released before the rethrow, because once the constructor throws, no form
      // exists to release it later.
      demuxLib.release();
      throw;
    }
   

    // These delegates wrap the form's add-node, expand-node and clear-node methods. They are
    // created only after the settings step succeeds, so they exist before the form can be shown.
    myDelegateAddNode  = new AddChildNode(AddChildMethod);
    myDelegateExpandNode = new ExpandChildNode(ExpandMethod);  
    myDelegateClearNode = new ClearChildNode(ClearMethod);
    
    // The database version, build number and violations-database size are read from the library
    // last, after setDefaults, and are written straight into their labels.
    labelDVBDatabase.Text = demuxLib.getDVBDatabaseVersion();
    labelBuildVersion.Text = demuxLib.getBuildNumber();
    labelViolationsDBSize.Text = demuxLib.getViolationsDBSize();
            }
    }
}
