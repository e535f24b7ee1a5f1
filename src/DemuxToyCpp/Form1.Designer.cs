using System;
using System.Drawing;
using System.Windows.Forms;

namespace DemuxToyCpp
{
	public partial class Form1
	{
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pictureBoxTitle = new PictureBox();
			this.tabControlMain = new TabControl();
			this.tabPageScanner = new TabPage();
			this.tabPageResults = new TabPage();
			this.tabPageViolations = new TabPage();
			this.tabPageSettings = new TabPage();
			this.tabPageReports = new TabPage();
			this.tabPageAbout = new TabPage();
			this.exitButton = new Button();
			this.activateButton = new Button();
			this.buyNowButton = new Button();
			this.panelScanner = new Panel();
			this.pictureBoxScanner = new PictureBox();
			this.labelScannerTitle = new Label();
			this.labelScannerText = new Label();
			this.panelResults = new Panel();
			this.pictureBoxResults = new PictureBox();
			this.labelResultsTitle = new Label();
			this.labelResultsText = new Label();
			this.panelViolations = new Panel();
			this.pictureBoxViolations = new PictureBox();
			this.labelViolationsTitle = new Label();
			this.labelViolationsText = new Label();
			this.panelSettings = new Panel();
			this.pictureBoxSettings = new PictureBox();
			this.labelSettingsTitle = new Label();
			this.labelSettingsTxt = new Label();
			this.panelUpdate = new Panel();
			this.pictureBoxUpdate = new PictureBox();
			this.labelUpdateTitle = new Label();
			this.labelUpdateText = new Label();
			this.groupBoxSelectTS = new GroupBox();
			this.labelScanTitle = new Label();
			this.pictureBoxFolderIcon = new PictureBox();
			this.textBoxFileFolderName = new TextBox();
			this.openbutton = new Button();
			this.openDemuxToyFile = new OpenFileDialog();
			this.labelScanTypeSelect = new Label();
			this.radioButtonScanType1 = new RadioButton();
			this.labelScanIndivid = new Label();
			this.radioButtonScanType2 = new RadioButton();
			this.labelScanAll = new Label();
			this.scanButton = new Button();
			this.labelScannerWarning = new Label();
			this.groupBoxScanProgress = new GroupBox();
			this.labelCurrentlyScanning = new Label();
			this.labelScanFilename = new Label();
			this.labelScanType = new Label();
			this.labelTransportStreamsScanned = new Label();
			this.labelItemsScanned = new Label();
			this.labelViolations = new Label();
			this.labelScanningViolations = new Label();
			this.scanProgressBar = new ProgressBar();
			this.labelProgressPercentage = new Label();
			this.abortButton = new Button();
			this.doneButton = new Button();
			this.tabControlResult = new TabControl();
			this.tabPageSI = new TabPage();
			this.tabControlSI = new TabControl();
			this.tabPageSITables = new TabPage();
			this.tabPageSection = new TabPage();
			this.tagPageRepetition = new TabPage();
			this.tabPageActualTs = new TabPage();
			this.tabPageOtherTs = new TabPage();
			this.tabPageLinkages = new TabPage();
			this.tabPageSimulcasts = new TabPage();
			this.tabPageDynamicChanges = new TabPage();
			this.tabPagePID = new TabPage();
			this.tabPagePCR = new TabPage();
			this.buttonShowHistogram = new Button();
			this.tabPageProgramComponents = new TabPage();
			this.tabControlProgramActions = new TabControl();
			this.tabPageProgramList = new TabPage();
			this.tabPageStream = new TabPage();
			this.tabPageAudio = new TabPage();
			this.tabPageDVBSubtitle = new TabPage();
			this.tabPageTeletext = new TabPage();
			this.tabPageVBIData = new TabPage();
			this.tabPageECMEMM = new TabPage();
			this.tabPageNetwork = new TabPage();
			this.tabControlNetwork = new TabControl();
			this.tabPageMultiplexes = new TabPage();
			this.tabPageBouquets = new TabPage();
			this.tabPageTargetRegions = new TabPage();
			this.tabPageNetworkChangeMessage = new TabPage();
			this.tabPageDTR = new TabPage();
			this.tabControlDTR = new TabControl();
			this.tabPageEITpf = new TabPage();
			this.tabPageEITSchedule = new TabPage();
			this.tabPageCRIDsProg = new TabPage();
			this.tabPageCRIDsSeries = new TabPage();
			this.tabPageCRIDsRecommend = new TabPage();
			this.tabPageEventLinkages = new TabPage();
			this.tabPageDataBroadcast = new TabPage();
			this.tabControlDataBroadcast = new TabControl();
			this.tabPageSoftwareUpdate = new TabPage();
			this.tabPageBRL = new TabPage();
			this.tabPageMHEG = new TabPage();
			this.tabPageGuidePlus = new TabPage();
			this.tabPageHbbTV = new TabPage();
			this.tabPage1 = new TabPage();
			this.tabPage2 = new TabPage();
			this.tabPage3 = new TabPage();
			this.tabPage4 = new TabPage();
			this.tabControlSettings = new TabControl();
			this.tabPageScannerSettings = new TabPage();
			this.checkBoxSIProfile = new CheckBox();
			this.checkBoxHiddenPids = new CheckBox();
			this.checkBoxRawDescriptors = new CheckBox();
			this.checkBoxCrossCarried = new CheckBox();
			this.checkBoxAnnotateXML = new CheckBox();
			this.labelSaveDestination = new Label();
			this.groupBoxSaveLocation = new GroupBox();
			this.pictureBoxSaveFolder = new PictureBox();
			this.textBoxSaveLocation = new TextBox();
			this.buttonSave = new Button();
			this.labelSaveDestinationWarning = new Label();
			this.folderBrowserDialogSave = new FolderBrowserDialog();
			this.tabPageDVBFilters = new TabPage();
			this.checkBoxBATs = new CheckBox();
			this.checkBoxEITpf = new CheckBox();
			this.checkBoxEITSchedule = new CheckBox();
			this.checkBoxAIT = new CheckBox();
			this.checkBoxRCT = new CheckBox();
			this.tabComponentSettings = new TabPage();
			this.checkBoxScanDVB = new CheckBox();
			this.checkBoxITUTeletext = new CheckBox();
			this.checkBoxVBIData = new CheckBox();
			this.checkBoxSSU = new CheckBox();
			this.checkBoxMHEG5 = new CheckBox();
			this.checkBoxDTR = new CheckBox();
			this.checkBoxBRL = new CheckBox();
			this.checkBoxAudioCodec = new CheckBox();
			this.checkBoxScanVideoCodec = new CheckBox();
			this.checkBoxScanGOP = new CheckBox();
			this.tabControlLogs = new TabControl();
			this.tabPageXml = new TabPage();
			this.listViewXML = new ListView();
			this.columnHeaderItemXml = new ColumnHeader();
			this.buttonOpenLog = new Button();
			this.buttonDeleteLog = new Button();
			this.buttonDeleteAll = new Button();
			this.buttonDeleteFolder = new Button();
			this.pictureBoxAboutIcon = new PictureBox();
			this.labelLicense = new Label();
			this.labelDVBDatabase = new Label();
			this.labelBuildVersion = new Label();
			this.labelViolationsDBSize = new Label();
			this.labelCopyrightNotice = new Label();
			this.labelWarrenty = new Label();
			this.labelWebSite = new Label();
			this.labelSupportEmail = new Label();
			this.treeViewImageList = new ImageList(this.components);
			this.listViewImageList = new ImageList(this.components);
			this.timerLicenceCheck = new System.Windows.Forms.Timer(this.components);
			this.toolTipPCR = new ToolTip(this.components);
			this.SuspendLayout();
			// 
			// pictureBoxTitle
			// 
			this.pictureBoxTitle.Location = new Point(0, 0);
			this.pictureBoxTitle.Size = new Size(800, 40);
			this.pictureBoxTitle.Dock = DockStyle.Top;
			// 
			// tabControlMain
			// 
			this.tabControlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabControlMain.Location = new Point(8, 44);
			this.tabControlMain.Size = new Size(784, 492);
			this.InitializeTabs(this.tabControlMain, new TabPage[] { this.tabPageScanner, this.tabPageResults, this.tabPageViolations, this.tabPageSettings,
				this.tabPageReports, this.tabPageAbout },
				new String[] { "Scanner", "Results", "Violations", "Settings", "Reports", "About" });
			// 
			// exitButton, activateButton, buyNowButton
			// 
			this.exitButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.exitButton.Location = new Point(712, 542);
			this.exitButton.Size = new Size(80, 24);
			this.exitButton.Text = "Exit";
			this.activateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.activateButton.Location = new Point(624, 542);
			this.activateButton.Size = new Size(80, 24);
			this.activateButton.Text = "Activate";
			this.buyNowButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buyNowButton.Location = new Point(536, 542);
			this.buyNowButton.Size = new Size(80, 24);
			this.buyNowButton.Text = "Buy Now";
			this.exitButton.Click += new EventHandler(this.exitButton_Click);
			this.activateButton.Click += new EventHandler(this.activateButton_Click);
			this.buyNowButton.Click += new EventHandler(this.buyNowButton_Click);
			// 
			// the header panels of the tabs
			// 
			this.InitializeHeader(this.tabPageScanner, this.panelScanner, this.pictureBoxScanner, this.labelScannerTitle, "Scanner",
				this.labelScannerText, "Choose a transport stream, or a folder of them, and scan it.");
			this.InitializeHeader(this.tabPageResults, this.panelResults, this.pictureBoxResults, this.labelResultsTitle, "Results",
				this.labelResultsText, "The service information, PIDs, PCRs and components of the last scan.");
			this.InitializeHeader(this.tabPageViolations, this.panelViolations, this.pictureBoxViolations, this.labelViolationsTitle, "Violations",
				this.labelViolationsText, "The violations found by the last scan. Priority 1 violations are red.");
			this.InitializeHeader(this.tabPageSettings, this.panelSettings, this.pictureBoxSettings, this.labelSettingsTitle, "Settings",
				this.labelSettingsTxt, "What the scanner decodes and where it saves its reports.");
			this.InitializeHeader(this.tabPageReports, this.panelUpdate, this.pictureBoxUpdate, this.labelUpdateTitle, "Reports",
				this.labelUpdateText, "The XML reports saved by your scans, newest first.");
			// 
			// groupBoxSelectTS
			// 
			this.groupBoxSelectTS.Location = new Point(8, 64);
			this.groupBoxSelectTS.Size = new Size(756, 76);
			this.groupBoxSelectTS.Text = "Transport stream";
			this.labelScanTitle.AutoSize = true;
			this.labelScanTitle.Location = new Point(12, 20);
			this.labelScanTitle.Text = "File to scan (for a folder scan, any file of the folder):";
			this.pictureBoxFolderIcon.Location = new Point(12, 42);
			this.pictureBoxFolderIcon.Size = new Size(24, 24);
			this.textBoxFileFolderName.Location = new Point(44, 44);
			this.textBoxFileFolderName.Size = new Size(600, 20);
			this.openbutton.Location = new Point(652, 42);
			this.openbutton.Size = new Size(92, 24);
			this.openbutton.Text = "Open...";
			this.openbutton.Click += new EventHandler(this.openbutton_Click);
			this.groupBoxSelectTS.Controls.AddRange(new Control[] { this.labelScanTitle, this.pictureBoxFolderIcon, this.textBoxFileFolderName, this.openbutton });
			// 
			// scan type
			// 
			this.labelScanTypeSelect.AutoSize = true;
			this.labelScanTypeSelect.Location = new Point(8, 148);
			this.labelScanTypeSelect.Text = "Scan type:";
			this.radioButtonScanType1.Checked = true;
			this.radioButtonScanType1.Location = new Point(16, 166);
			this.radioButtonScanType1.Size = new Size(220, 20);
			this.radioButtonScanType1.Text = "Individual transport stream";
			this.labelScanIndivid.AutoSize = true;
			this.labelScanIndivid.Location = new Point(240, 168);
			this.labelScanIndivid.Text = "Scans the chosen file.";
			this.radioButtonScanType2.Location = new Point(16, 188);
			this.radioButtonScanType2.Size = new Size(220, 20);
			this.radioButtonScanType2.Text = "All transport streams in a folder";
			this.labelScanAll.AutoSize = true;
			this.labelScanAll.Location = new Point(240, 190);
			this.labelScanAll.Text = "Scans every transport stream of the chosen file's folder, in name order.";
			this.scanButton.Location = new Point(8, 214);
			this.scanButton.Size = new Size(92, 24);
			this.scanButton.Text = "Scan";
			this.scanButton.Click += new EventHandler(this.scanButton_Click);
			this.labelScannerWarning.AutoSize = true;
			this.labelScannerWarning.Location = new Point(108, 219);
			this.labelScannerWarning.Text = "The other tabs wait until the scan has finished.";
			// 
			// groupBoxScanProgress
			// 
			this.groupBoxScanProgress.Location = new Point(8, 244);
			this.groupBoxScanProgress.Size = new Size(756, 200);
			this.groupBoxScanProgress.Text = "Scan progress";
			this.groupBoxScanProgress.Visible = false;
			this.labelCurrentlyScanning.AutoSize = true;
			this.labelCurrentlyScanning.Location = new Point(12, 22);
			this.labelCurrentlyScanning.Text = "Currently scanning:";
			this.labelScanFilename.Location = new Point(140, 22);
			this.labelScanFilename.Size = new Size(600, 16);
			this.labelScanType.AutoSize = true;
			this.labelScanType.Location = new Point(12, 44);
			this.labelScanType.Text = "Scan type:";
			this.labelTransportStreamsScanned.AutoSize = true;
			this.labelTransportStreamsScanned.Location = new Point(12, 66);
			this.labelTransportStreamsScanned.Text = "Transport streams scanned: 0 out of 0";
			this.labelItemsScanned.AutoSize = true;
			this.labelItemsScanned.Location = new Point(12, 88);
			this.labelItemsScanned.Text = "Items Scanned: 0";
			this.labelViolations.AutoSize = true;
			this.labelViolations.Location = new Point(12, 110);
			this.labelViolations.Text = "Violations: 0";
			this.labelScanningViolations.AutoSize = true;
			this.labelScanningViolations.Location = new Point(140, 110);
			this.labelScanningViolations.Text = "(listed in the Violations tab)";
			this.scanProgressBar.Location = new Point(12, 136);
			this.scanProgressBar.Size = new Size(680, 20);
			this.labelProgressPercentage.AutoSize = true;
			this.labelProgressPercentage.Location = new Point(700, 139);
			this.labelProgressPercentage.Text = "0%";
			this.abortButton.Location = new Point(12, 164);
			this.abortButton.Size = new Size(92, 24);
			this.abortButton.Text = "Abort";
			this.abortButton.Click += new EventHandler(this.abortButton_Click);
			this.doneButton.Enabled = false;
			this.doneButton.Location = new Point(112, 164);
			this.doneButton.Size = new Size(92, 24);
			this.doneButton.Text = "Done";
			this.doneButton.Click += new EventHandler(this.doneButton_Click);
			this.groupBoxScanProgress.Controls.AddRange(new Control[] { this.labelCurrentlyScanning, this.labelScanFilename, this.labelScanType,
				this.labelTransportStreamsScanned, this.labelItemsScanned, this.labelViolations, this.labelScanningViolations,
				this.scanProgressBar, this.labelProgressPercentage, this.abortButton, this.doneButton });
			this.tabPageScanner.Controls.AddRange(new Control[] { this.groupBoxSelectTS, this.labelScanTypeSelect, this.radioButtonScanType1, this.labelScanIndivid,
				this.radioButtonScanType2, this.labelScanAll, this.scanButton, this.labelScannerWarning, this.groupBoxScanProgress });
			// 
			// tabControlResult and its pages
			// 
			this.tabControlResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabControlResult.Location = new Point(4, 60);
			this.tabControlResult.Size = new Size(764, 400);
			this.InitializeTabs(this.tabControlResult, new TabPage[] { this.tabPageSI, this.tabPagePID, this.tabPagePCR, this.tabPageProgramComponents,
				this.tabPageNetwork, this.tabPageDTR, this.tabPageDataBroadcast },
				new String[] { "SI", "PID", "PCR", "Programs", "Network", "DTR", "Data Broadcast" });
			this.InitializeTabs(this.tabControlSI, new TabPage[] { this.tabPageSITables, this.tabPageSection, this.tagPageRepetition, this.tabPageActualTs,
				this.tabPageOtherTs, this.tabPageLinkages, this.tabPageSimulcasts, this.tabPageDynamicChanges },
				new String[] { "Tables", "Sections", "Repetition", "Actual TS", "Other TS", "Linkages", "Simulcasts", "Dynamic Changes" });
			this.InitializeTabs(this.tabControlProgramActions, new TabPage[] { this.tabPageProgramList, this.tabPageStream, this.tabPageAudio,
				this.tabPageDVBSubtitle, this.tabPageTeletext, this.tabPageVBIData, this.tabPageECMEMM },
				new String[] { "Programs", "Streams", "Audio", "DVB Subtitles", "Teletext", "VBI Data", "ECM/EMM" });
			this.InitializeTabs(this.tabControlNetwork, new TabPage[] { this.tabPageMultiplexes, this.tabPageBouquets, this.tabPageTargetRegions,
				this.tabPageNetworkChangeMessage },
				new String[] { "Multiplexes", "Bouquets", "Target Regions", "Network Change" });
			this.InitializeTabs(this.tabControlDTR, new TabPage[] { this.tabPageEITpf, this.tabPageEITSchedule, this.tabPageCRIDsProg,
				this.tabPageCRIDsSeries, this.tabPageCRIDsRecommend, this.tabPageEventLinkages },
				new String[] { "EIT p/f", "EIT Schedule", "Programme CRIDs", "Series CRIDs", "Recommendation CRIDs", "Event Linkages" });
			this.InitializeTabs(this.tabControlDataBroadcast, new TabPage[] { this.tabPageSoftwareUpdate, this.tabPageBRL, this.tabPageMHEG,
				this.tabPageGuidePlus, this.tabPageHbbTV },
				new String[] { "Software Update", "BRL", "MHEG-5", "Guide Plus", "HbbTV" });
			this.tabControlSI.Dock = DockStyle.Fill;
			this.tabControlProgramActions.Dock = DockStyle.Fill;
			this.tabControlNetwork.Dock = DockStyle.Fill;
			this.tabControlDTR.Dock = DockStyle.Fill;
			this.tabControlDataBroadcast.Dock = DockStyle.Fill;
			this.tabPageSI.Controls.Add(this.tabControlSI);
			this.tabPageProgramComponents.Controls.Add(this.tabControlProgramActions);
			this.tabPageNetwork.Controls.Add(this.tabControlNetwork);
			this.tabPageDTR.Controls.Add(this.tabControlDTR);
			this.tabPageDataBroadcast.Controls.Add(this.tabControlDataBroadcast);
			// pages that the designer made and nothing shows
			this.tabPage1.Text = "tabPage1";
			this.tabPage2.Text = "tabPage2";
			this.tabPage3.Text = "tabPage3";
			this.tabPage4.Text = "tabPage4";
			this.buttonShowHistogram.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonShowHistogram.Location = new Point(6, 246);
			this.buttonShowHistogram.Size = new Size(120, 24);
			this.buttonShowHistogram.Text = "Show Histogram";
			this.buttonShowHistogram.Click += new EventHandler(this.listViewPcr_DoubleClick);
			this.tabPagePCR.Controls.Add(this.buttonShowHistogram);
			this.tabPageResults.Controls.Add(this.tabControlResult);
			this.toolTipPCR.SetToolTip(this.buttonShowHistogram, "Shows the PCR interval histogram of the selected PCR.");
			// 
			// tabControlSettings
			// 
			this.tabControlSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabControlSettings.Location = new Point(4, 60);
			this.tabControlSettings.Size = new Size(764, 400);
			this.InitializeTabs(this.tabControlSettings, new TabPage[] { this.tabPageScannerSettings, this.tabPageDVBFilters, this.tabComponentSettings },
				new String[] { "Scanner", "DVB Tables", "Components" });
			this.InitializeCheckBoxes(this.tabPageScannerSettings, new CheckBox[] { this.checkBoxSIProfile, this.checkBoxHiddenPids, this.checkBoxRawDescriptors,
				this.checkBoxCrossCarried, this.checkBoxAnnotateXML },
				new String[] { "SI profile (repetition intervals of the tables)", "Hidden PIDs (PIDs that no table names)", "Raw descriptors (their bytes in hex)",
				"Cross-carried SI (SDT other)", "Annotate XML reports" });
			this.checkBoxAnnotateXML.Enabled = false;
			this.labelSaveDestination.AutoSize = true;
			this.labelSaveDestination.Location = new Point(12, 150);
			this.labelSaveDestination.Text = "Reports are saved in:";
			this.groupBoxSaveLocation.Location = new Point(12, 170);
			this.groupBoxSaveLocation.Size = new Size(730, 56);
			this.groupBoxSaveLocation.Text = "Save location";
			this.pictureBoxSaveFolder.Location = new Point(12, 20);
			this.pictureBoxSaveFolder.Size = new Size(24, 24);
			this.textBoxSaveLocation.Location = new Point(44, 22);
			this.textBoxSaveLocation.ReadOnly = true;
			this.textBoxSaveLocation.Size = new Size(580, 20);
			this.buttonSave.Location = new Point(632, 20);
			this.buttonSave.Size = new Size(88, 24);
			this.buttonSave.Text = "Browse...";
			this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
			this.groupBoxSaveLocation.Controls.AddRange(new Control[] { this.pictureBoxSaveFolder, this.textBoxSaveLocation, this.buttonSave });
			this.labelSaveDestinationWarning.AutoSize = true;
			this.labelSaveDestinationWarning.Location = new Point(12, 232);
			this.labelSaveDestinationWarning.Text = "Each scan writes a folder per transport stream there, and replaces the report of a stream scanned before.";
			this.folderBrowserDialogSave.Description = "Where the scans save their reports";
			this.tabPageScannerSettings.Controls.AddRange(new Control[] { this.labelSaveDestination, this.groupBoxSaveLocation, this.labelSaveDestinationWarning });
			this.InitializeCheckBoxes(this.tabPageDVBFilters, new CheckBox[] { this.checkBoxBATs, this.checkBoxEITpf, this.checkBoxEITSchedule, this.checkBoxAIT,
				this.checkBoxRCT },
				new String[] { "BATs (bouquet association tables)", "EIT present/following", "EIT schedule", "AIT (application information tables)",
				"RCT (related content tables)" });
			this.InitializeCheckBoxes(this.tabComponentSettings, new CheckBox[] { this.checkBoxScanDVB, this.checkBoxITUTeletext, this.checkBoxVBIData,
				this.checkBoxSSU, this.checkBoxMHEG5, this.checkBoxDTR, this.checkBoxBRL, this.checkBoxAudioCodec, this.checkBoxScanVideoCodec, this.checkBoxScanGOP },
				new String[] { "DVB subtitles", "ITU teletext", "VBI data", "SSU (system software update)", "MHEG-5", "DTR (EIT schedule decoding)",
				"BRL (broadcast record lists)", "Audio codec", "Video codec", "GOP structure" });
			this.checkBoxScanVideoCodec.Enabled = false;
			this.checkBoxScanGOP.Enabled = false;
			this.tabPageSettings.Controls.Add(this.tabControlSettings);
			// 
			// tabControlLogs
			// 
			this.tabControlLogs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabControlLogs.Location = new Point(4, 60);
			this.tabControlLogs.Size = new Size(764, 360);
			this.InitializeTabs(this.tabControlLogs, new TabPage[] { this.tabPageXml }, new String[] { "XML Reports" });
			this.columnHeaderItemXml.Text = "Report";
			this.columnHeaderItemXml.Width = 720;
			this.listViewXML.Columns.Add(this.columnHeaderItemXml);
			this.listViewXML.Dock = DockStyle.Fill;
			this.listViewXML.FullRowSelect = true;
			this.listViewXML.MultiSelect = false;
			this.listViewXML.View = View.Details;
			this.tabPageXml.Controls.Add(this.listViewXML);
			this.buttonOpenLog.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonOpenLog.Location = new Point(4, 426);
			this.buttonOpenLog.Size = new Size(92, 24);
			this.buttonOpenLog.Text = "Open";
			this.buttonOpenLog.Click += new EventHandler(this.buttonOpenLog_Click);
			this.buttonDeleteLog.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonDeleteLog.Location = new Point(104, 426);
			this.buttonDeleteLog.Size = new Size(92, 24);
			this.buttonDeleteLog.Text = "Delete";
			this.buttonDeleteLog.Click += new EventHandler(this.buttonDeleteLog_Click);
			this.buttonDeleteAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonDeleteAll.Location = new Point(204, 426);
			this.buttonDeleteAll.Size = new Size(92, 24);
			this.buttonDeleteAll.Text = "Delete All";
			this.buttonDeleteAll.Click += new EventHandler(this.buttonDeleteAll_Click);
			this.buttonDeleteFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonDeleteFolder.Location = new Point(304, 426);
			this.buttonDeleteFolder.Size = new Size(92, 24);
			this.buttonDeleteFolder.Text = "Delete Folder";
			this.buttonDeleteFolder.Click += new EventHandler(this.buttonDeleteFolder_Click);
			this.tabPageReports.Controls.AddRange(new Control[] { this.tabControlLogs, this.buttonOpenLog, this.buttonDeleteLog, this.buttonDeleteAll, this.buttonDeleteFolder });
			// 
			// tabPageAbout
			// 
			this.pictureBoxAboutIcon.Location = new Point(16, 16);
			this.pictureBoxAboutIcon.Size = new Size(48, 48);
			this.InitializeLabels(this.tabPageAbout, new Label[] { this.labelLicense, this.labelDVBDatabase, this.labelBuildVersion, this.labelViolationsDBSize,
				this.labelCopyrightNotice, this.labelWarrenty, this.labelWebSite, this.labelSupportEmail });
			this.labelCopyrightNotice.Text = "DemuxToy Lite, an MPEG-2 transport stream analyser. Copyright (c) DemuxToy.";
			this.labelWarrenty.Text = "This software is provided as is, without warranty of any kind.";
			this.labelWebSite.Text = "www.demuxtoy.com";
			this.labelSupportEmail.Text = "support@demuxtoy.com";
			this.labelLicense.Text = "Licence: DemuxToy Lite, the free edition.";
			this.tabPageAbout.Controls.Add(this.pictureBoxAboutIcon);
			// 
			// image lists, dialogs, timer
			// 
			this.treeViewImageList.ColorDepth = ColorDepth.Depth32Bit;
			this.treeViewImageList.ImageSize = new Size(16, 16);
			this.listViewImageList.ColorDepth = ColorDepth.Depth32Bit;
			this.listViewImageList.ImageSize = new Size(16, 16);
			this.openDemuxToyFile.Title = "Open a transport stream";
			this.timerLicenceCheck.Interval = 60000;
			this.timerLicenceCheck.Tick += new EventHandler(this.timerLicenceCheck_Tick);
			// 
			// Form1
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(800, 574);
			this.Controls.AddRange(new Control[] { this.tabControlMain, this.pictureBoxTitle, this.exitButton, this.activateButton, this.buyNowButton });
			this.MinimumSize = new Size(816, 612);
			this.Name = "Form1";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "DemuxToy Lite";
			this.ResumeLayout(false);
		}

		// a tab's header: its picture, title and what the tab is for
		private void InitializeHeader(TabPage page, Panel panel, PictureBox picture, Label title, String titleText, Label text, String textText)
		{
			panel.Location = new Point(0, 0);
			panel.Size = new Size(776, 56);
			panel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			picture.Location = new Point(8, 8);
			picture.Size = new Size(40, 40);
			title.AutoSize = true;
			title.Font = new Font(this.Font, FontStyle.Bold);
			title.Location = new Point(56, 8);
			title.Text = titleText;
			text.AutoSize = true;
			text.Location = new Point(56, 30);
			text.Text = textText;
			panel.Controls.AddRange(new Control[] { picture, title, text });
			page.Controls.Add(panel);
		}

		private void InitializeTabs(TabControl tabControl, TabPage[] pages, String[] texts)
		{
			for (int i = 0; i < pages.Length; i++)
			{
				pages[i].Size = new Size(tabControl.Width - 8, tabControl.Height - 26);
				pages[i].Text = texts[i];
				pages[i].UseVisualStyleBackColor = true;
			}
			tabControl.Controls.AddRange(pages);
		}

		private void InitializeCheckBoxes(TabPage page, CheckBox[] boxes, String[] texts)
		{
			for (int i = 0; i < boxes.Length; i++)
			{
				boxes[i].AutoSize = true;
				boxes[i].Location = new Point(12 + 370 * (i / 5), 12 + 26 * (i % 5));
				boxes[i].Text = texts[i];
			}
			page.Controls.AddRange(boxes);
		}

		private void InitializeLabels(TabPage page, Label[] labels)
		{
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].AutoSize = true;
				labels[i].Location = new Point(80, 16 + 26 * i);
			}
			page.Controls.AddRange(labels);
		}

		#endregion
	}
}
