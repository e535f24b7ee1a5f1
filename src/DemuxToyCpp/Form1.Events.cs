/*
 * Drives the main window. The Scanner tab starts a scan on a background thread, and that thread
 * reaches the controls only through Invoke: first to clear the tree, then to show the results and
 * turn the buttons back on. The settings check boxes and the save folder are copied into settings,
 * saved, and pushed to demuxLib. The Reports tab lists, opens and deletes the XML files found in
 * the save folder's subfolders. Closing must let a running scan finish before demuxLib.release
 * frees the library.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DemuxToyCpp
{
	public partial class Form1
	{
		// the scan in progress
		private Thread scanThread;

		/// <summary>
		/// Components are disposed only on the disposing path, that is from Dispose() and not from
		/// a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeComponents();
			}
			base.Dispose(disposing);
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			// The designer sets the interval to 60000, so the library's edition is checked once a
			// minute while the form is open.
			timerLicenceCheck.Start();
		}

		// aborts a running scan, saves the settings and releases the library
		private void Form1_Closing(object sender, FormClosingEventArgs e)
		{
			// Stopping the timer first keeps a tick from calling checkFreeVersion while the
			// library is being released below.
			timerLicenceCheck.Stop();
			if (scanThread != null && scanThread.IsAlive)
			{
				demuxLib.abort();
				// A Join here could deadlock, because the scan thread's Invoke calls wait for this
				// UI thread. Pumping messages lets those calls run until the thread ends.
				while (scanThread.IsAlive)
				{
					// the scan thread invokes the controls until it ends
					Application.DoEvents();
					Thread.Sleep(10);
				}
			}
			settings.saveSettings(settings);
			// Release comes last, after the scan thread is gone and nothing else calls into the
			// library.
			demuxLib.release();
		}

		private void timerLicenceCheck_Tick(object sender, EventArgs e)
		{
			if (demuxLib.checkFreeVersion() == false)
			{
				// The timer stops before the modal box, so a later tick cannot open a second box
				// or call Close again.
				timerLicenceCheck.Stop();
				MessageBox.Show(this, "The DemuxToy Lite library does not run as the free edition. DemuxToy Lite will close.", "DemuxToy Lite");
				this.Close();
			}
		}

		private void exitButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void activateButton_Click(object sender, EventArgs e)
		{
			openWebSite();
		}

		private void buyNowButton_Click(object sender, EventArgs e)
		{
			openWebSite();
		}

		// a file or a web page in the system's default program: the shell's on Windows, xdg-open's elsewhere
		private static void openWithDefaultProgram(String target)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				// The target is quoted so that a path with spaces reaches xdg-open as one
				// argument.
				Process.Start("xdg-open", System.String.Concat("\"", target, "\""));
			}
			else
			{
				Process.Start(target);
			}
		}

		// the product's web page in the system's browser
		private void openWebSite()
		{
			String address = System.String.Concat("http://", labelWebSite.Text);
			try
			{
				openWithDefaultProgram(address);
			}
			catch (Exception)
			{
				MessageBox.Show(this, System.String.Concat("No web browser could be started. The DemuxToy web page is ", address), "DemuxToy Lite");
			}
		}

		//=========================================
		// Scanner
		//=========================================
		private void openbutton_Click(object sender, EventArgs e)
		{
			if (openDemuxToyFile.ShowDialog(this) == DialogResult.OK)
			{
				// The dialog picks files, so a folder scan keeps the chosen file's directory. For
				// example, C:\ts\a.ts becomes C:\ts.
				textBoxFileFolderName.Text = radioButtonScanType2.Checked ? Path.GetDirectoryName(openDemuxToyFile.FileName) : openDemuxToyFile.FileName;
			}
		}

		private void scanButton_Click(object sender, EventArgs e)
		{
			String path = textBoxFileFolderName.Text;
			SCAN_TYPE_t scanType = radioButtonScanType2.Checked ? SCAN_TYPE_t.SCAN_TYPE_FOLDER : SCAN_TYPE_t.SCAN_TYPE_FILE;
			if (path.Length == 0)
			{
				MessageBox.Show(this, "Choose a transport stream with Open first.", "DemuxToy Lite");
				return;
			}
			// Scan, Open and Done stay disabled until ExpandMethod runs at the end of the scan.
			scanButton.Enabled = false;
			openbutton.Enabled = false;
			doneButton.Enabled = false;
			abortButton.Enabled = true;
			labelCurrentlyScanning.Text = "Currently scanning:";
			labelScanType.Text = scanType == SCAN_TYPE_t.SCAN_TYPE_FOLDER ? "Scan type: all transport streams in a folder" : "Scan type: individual transport stream";
			groupBoxScanProgress.Visible = true;
			// The path and scan type are captured here on the UI thread, so the scan thread never
			// reads the text box or the radio buttons.
			scanThread = new Thread(() => scanTransportStreams(path, scanType));
			// A background thread does not keep the process alive after the form closes.
			scanThread.IsBackground = true;
			scanThread.Start();
		}

		// the scan thread: clears the tree, scans, then shows the results
		private void scanTransportStreams(String path, SCAN_TYPE_t scanType)
		{
			// Invoke blocks, so the tree is cleared before the library begins adding nodes.
			this.Invoke(myDelegateClearNode);
			try
			{
				demuxLib.scan(path, scanType);
			}
			catch (Exception exception)
			{
				// The failure is reported on the UI thread. Execution then falls through to the
				// expand step, so the buttons are re-enabled even after an error.
				this.Invoke(new MethodInvoker(() => MessageBox.Show(this, System.String.Concat("The scan stopped: ", exception.Message), "DemuxToy Lite")));
			}
			this.Invoke(myDelegateExpandNode, new object[] { treeViewSIResults.rootNode });
		}

		private void abortButton_Click(object sender, EventArgs e)
		{
			// abort only asks the scan to stop. The thread ends later and reaches ExpandMethod,
			// which leaves Abort disabled.
			demuxLib.abort();
			abortButton.Enabled = false;
		}

		private void doneButton_Click(object sender, EventArgs e)
		{
			groupBoxScanProgress.Visible = false;
			tabControlMain.SelectedTab = tabPageResults;
		}

		// the other tabs wait until the scan has finished; Reports lists the reports
		private void tabControlMain_OnSelecting(object sender, TabControlCancelEventArgs e)
		{
			// While the scan thread is alive, every tab except Scanner is refused. Reports is
			// re-listed each time it is selected.
			if (scanThread != null && scanThread.IsAlive && e.TabPage != tabPageScanner)
			{
				e.Cancel = true;
			}
			else if (e.TabPage == tabPageReports)
			{
				listReports();
			}
		}

		private void AddChildMethod(TreeNode parent, int image, int postHa, string text, int rePort, int priority)
		{
			// The same image index serves for both the normal and the selected state.
			TreeNode node = new TreeNode(text, image, image);
			if (priority == 1)
			{
				// Priority 1 nodes are drawn red, matching the Violations header text.
				node.ForeColor = Color.Red;
			}
			(parent == null ? treeViewSIResults.Nodes : parent.Nodes).Add(node);
		}

		// before a scan: no results, the tree hidden
		private void ClearMethod()
		{
			treeViewSIResults.ResetMethod();
			// The tree stays hidden while the scan fills it.
			treeViewSIResults.Visible = false;
		}

		// after a scan: the tree shown with its first stream expanded, the scanner ready again
		private void ExpandMethod(TreeNode expandNode)
		{
			expandNode.Expand();
			treeViewSIResults.ExpandAllMethod();
			treeViewSIResults.Visible = true;
			scanButton.Enabled = true;
			openbutton.Enabled = true;
			abortButton.Enabled = false;
			doneButton.Enabled = true;
			// The label depends on the last scan type the library interface reports, not on the
			// radio button's current state.
			labelCurrentlyScanning.Text = demuxLib.getLastScanType() == SCAN_TYPE_t.SCAN_TYPE_FOLDER ? "Folder scanned:" : "Scanned:";
			labelScanFilename.Text = textBoxFileFolderName.Text;
		}

		//=========================================
		// PCR
		//=========================================
		private unsafe void listViewPcr_DoubleClick(object sender, EventArgs e)
		{
			HistogramExportData histogramData;
			uint key = 0;
			if (listViewPcr.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "Select a PCR first.", "DemuxToy Lite");
				return;
			}
			// The PCR key comes from the selected item's Name parsed as a uint. A bad key and a
			// missing histogram both give the same message.
			if (UInt32.TryParse(listViewPcr.SelectedItems[0].Name, out key) == false || histogramView.getHistogramData(key, &histogramData) == false)
			{
				MessageBox.Show(this, "There is no histogram for this PCR.", "DemuxToy Lite");
				return;
			}
			try
			{
				// The dialog gets a pointer to the local histogramData, so it is disposed before
				// the data is freed.
				using (HistogramDialog dialog = new HistogramDialog(&histogramData))
				{
					dialog.ShowDialog(this);
				}
			}
			finally
			{
				// This runs in finally, so the data is freed even if the dialog throws.
				histogramView.freeHistogramData(&histogramData);
			}
		}

		private void listViewPcr_MouseHover(object sender, EventArgs e)
		{
			Point at = listViewPcr.PointToClient(Cursor.Position);
			// The tip appears 16 pixels right of and below the cursor and stays for 3000 ms.
			toolTipPCR.Show("Double-click a PCR to see the histogram of its intervals.", listViewPcr, at.X + 16, at.Y + 16, 3000);
		}

		//=========================================
		// Settings
		//=========================================
		private void defaultAppSettings()
		{
			// The boxes are filled before the handler is attached, so loading the values triggers
			// no save or setDefaults.
			checkBoxSIProfile.Checked = settings.profileSI;
			checkBoxHiddenPids.Checked = settings.hiddenPIDs;
			checkBoxRawDescriptors.Checked = settings.rawDescriptors;
			checkBoxCrossCarried.Checked = settings.crossCarried;
			checkBoxRCT.Checked = settings.tableRCT;
			checkBoxAIT.Checked = settings.tableAIT;
			checkBoxEITSchedule.Checked = settings.tableEITSch;
			checkBoxEITpf.Checked = settings.tableEITpf;
			checkBoxBATs.Checked = settings.tableBAT;
			checkBoxScanDVB.Checked = settings.scanSubsDVB;
			checkBoxITUTeletext.Checked = settings.scanTeletext;
			checkBoxVBIData.Checked = settings.scanVBI;
			checkBoxSSU.Checked = settings.scanSSU;
			checkBoxMHEG5.Checked = settings.scanMHEG5;
			checkBoxDTR.Checked = settings.scanEITSch;
			checkBoxBRL.Checked = settings.broadcastRecordLists;
			checkBoxAudioCodec.Checked = settings.audioCodec;
			foreach (CheckBox box in new CheckBox[] { checkBoxSIProfile, checkBoxHiddenPids, checkBoxRawDescriptors, checkBoxCrossCarried, checkBoxRCT,
				checkBoxAIT, checkBoxEITSchedule, checkBoxEITpf, checkBoxBATs, checkBoxScanDVB, checkBoxITUTeletext, checkBoxVBIData, checkBoxSSU,
				checkBoxMHEG5, checkBoxDTR, checkBoxBRL, checkBoxAudioCodec })
			{
				box.CheckedChanged += new EventHandler(this.checkBoxSettings_CheckedChanged);
			}
		}

		// a check box changed: the settings follow, are saved and go to the library
		private void checkBoxSettings_CheckedChanged(object sender, EventArgs e)
		{
			// Every box is copied on any single change, not only the sender. The settings are then
			// saved and handed to the library with the current save folder.
			settings.profileSI = checkBoxSIProfile.Checked;
			settings.hiddenPIDs = checkBoxHiddenPids.Checked;
			settings.rawDescriptors = checkBoxRawDescriptors.Checked;
			settings.crossCarried = checkBoxCrossCarried.Checked;
			settings.tableRCT = checkBoxRCT.Checked;
			settings.tableAIT = checkBoxAIT.Checked;
			settings.tableEITSch = checkBoxEITSchedule.Checked;
			settings.tableEITpf = checkBoxEITpf.Checked;
			settings.tableBAT = checkBoxBATs.Checked;
			settings.scanSubsDVB = checkBoxScanDVB.Checked;
			settings.scanTeletext = checkBoxITUTeletext.Checked;
			settings.scanVBI = checkBoxVBIData.Checked;
			settings.scanSSU = checkBoxSSU.Checked;
			settings.scanMHEG5 = checkBoxMHEG5.Checked;
			settings.scanEITSch = checkBoxDTR.Checked;
			settings.broadcastRecordLists = checkBoxBRL.Checked;
			settings.audioCodec = checkBoxAudioCodec.Checked;
			settings.saveSettings(settings);
			demuxLib.setDefaults(saveFolderPath, settings);
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			folderBrowserDialogSave.SelectedPath = saveFolderPath;
			// A cancelled dialog leaves the folder, settings and library unchanged.
			if (folderBrowserDialogSave.ShowDialog(this) == DialogResult.OK)
			{
				saveFolderPath = folderBrowserDialogSave.SelectedPath;
				textBoxSaveLocation.Text = saveFolderPath;
				settings.outputPath = saveFolderPath;
				settings.saveSettings(settings);
				demuxLib.setDefaults(saveFolderPath, settings);
			}
		}

		//=========================================
		// Reports
		//=========================================
		private void tabControlLogs_OnSelecting(object sender, TabControlCancelEventArgs e)
		{
			if (e.TabPage == tabPageXml)
			{
				listReports();
			}
		}

		// the reports of the save folder's stream folders, newest first
		private void listReports()
		{
			List<FileInfo> reports = new List<FileInfo>();
			// A missing save folder gives an empty list. Only .xml files directly inside the save
			// folder's immediate subfolders are collected.
			if (Directory.Exists(saveFolderPath))
			{
				foreach (DirectoryInfo folder in new DirectoryInfo(saveFolderPath).GetDirectories())
				{
					reports.AddRange(folder.GetFiles("*.xml"));
				}
			}
			// The order comes from DemuxToyCompare.
			reports.Sort(new DemuxToyCompare());
			listViewXML.Items.Clear();
			foreach (FileInfo report in reports)
			{
				// The full path is both the key and the text. selectedReport and the delete
				// buttons read it back from Name. Index -1 means no image.
				listViewXML.Items.Add(report.FullName, report.FullName, -1);
			}
		}

		// the selected report, or null when none is selected (and says so)
		private String selectedReport()
		{
			if (listViewXML.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "Select a report first.", "DemuxToy Lite");
				return null;
			}
			// MultiSelect is off, so the first selected item is the only one.
			return listViewXML.SelectedItems[0].Name;
		}

		private void buttonOpenLog_Click(object sender, EventArgs e)
		{
			String report = selectedReport();
			if (report == null)
			{
				return;
			}
			try
			{
				openWithDefaultProgram(report);
			}
			catch (Exception)
			{
				MessageBox.Show(this, System.String.Concat("No program could be started to open ", report), "DemuxToy Lite");
			}
		}

		private void buttonDeleteLog_Click(object sender, EventArgs e)
		{
			String report = selectedReport();
			if (report != null)
			{
				File.Delete(report);
				// The list is rebuilt from disk rather than just dropping the item.
				listReports();
			}
		}

		private void buttonDeleteAll_Click(object sender, EventArgs e)
		{
			if (listViewXML.Items.Count == 0)
			{
				MessageBox.Show(this, "There are no reports.", "DemuxToy Lite");
				return;
			}
			foreach (ListViewItem item in listViewXML.Items)
			{
				// Only the files listed at the last refresh are deleted. Their folders remain.
				File.Delete(item.Name);
			}
			listReports();
		}

		private void buttonDeleteFolder_Click(object sender, EventArgs e)
		{
			String report = selectedReport();
			if (report != null)
			{
				// This removes the selected report's whole folder recursively, including any other
				// files in it.
				Directory.Delete(Path.GetDirectoryName(report), true);
				listReports();
			}
		}
	}
}
