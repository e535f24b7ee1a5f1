/*
 * Drives the form through whole scans of streams built by TestStream, then checks the results
 * tree, the lists, the violation list and the labels. Each test opens a FormDriver in a using
 * block, writes a stream into its folder, scans it and reads controls by field name. The first
 * test breaks one audio packet to raise a violation. The second scans a folder, and the third
 * aborts a long scan and then scans again on the same form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ScanTests
{
	// a stream of PAT, CAT, PMT, SDT and PCR with one audio packet lost: the tree, the lists and the violation
	[Fact]
	public void ScanOfAStreamFillsTheTreeTheListsAndTheViolations()
	{
		using (FormDriver driver = new FormDriver())
		{
			TestStream stream = new TestStream().Build();
			// Packet 611 is t = 611, an odd millisecond with nothing else due, so it carries PID
			// 0x101; bytes 1 and 2 turn it into PID 0x1FFF with no start flag, leaving a gap in
			// the 0x101 continuity counter.
			stream.Packets[611][1] = 0x1F;   // an audio packet lost: a null packet in its place
			stream.Packets[611][2] = 0xFF;
			driver.Scan(stream.Save(driver.Folder, "one.ts"));

			driver.Field<Button>("doneButton").PerformClick();
			Assert.Equal("Results", driver.Field<TabControl>("tabControlMain").SelectedTab.Text);
			DemuxToyTreeView tree = driver.Field<DemuxToyTreeView>("treeViewSIResults");
			Assert.True(tree.Visible);
			TreeNode doc = tree.rootNode.Nodes.Cast<TreeNode>().Single();
			Assert.Equal("one.ts", doc.Text);
			String[] texts = FormDriver.Nodes(doc).Select(node => node.Text).ToArray();
			Assert.Contains("PAT (version 0, section 0)", texts);
			Assert.Contains("CAT (version 0, section 0)", texts);
			Assert.Contains("PMT program 1 (version 0, section 0)", texts);
			Assert.Contains("program_map_PID: 0x1000", texts);
			Assert.Contains("service_name: Test One", texts);

			// The sorted PIDs are those of the PAT, CAT, SDT, the four streams and the PMT;
			// neither 0x0200 nor 0x1FFF gets a row.
			Assert.Equal(new[] { "0x0000", "0x0001", "0x0011", "0x0100", "0x0101", "0x0102", "0x0103", "0x1000" },
				driver.Rows("listViewPID").Select(row => row[1]));
			// Counting after the change leaves out the lost packet, so the count and its share of
			// the 1000 packets match what the scan sees.
			int audio = stream.Packets.Count(packet => (((packet[1] & 0x1F) << 8) | packet[2]) == 0x101);
			Assert.Equal(new[] { "one.ts", "0x0101", "MPEG-1 audio of program 1", audio.ToString(), (audio * 100.0 / 1000).ToString("0.00") },
				driver.Rows("listViewPID").Single(row => row[1] == "0x0101").Take(5));
			Assert.Equal("1", driver.Rows("listViewPID").Single(row => row[1] == "0x0101")[6]);
			// A PCR every 20 ms gives 50 PCRs and 20.00 ms in each interval column, and 188 bytes
			// a millisecond is 188 x 8 x 1000 = 1504000 bit/s.
			Assert.Equal(new[] { "one.ts", "0x0100", "50", "20.00", "20.00", "20.00", "1504000" }, driver.Rows("listViewPcr").Single());
			// Running status 4 comes from the top three bits of the 0x80 byte in SdtBody, and its
			// clear free_CA_mode bit gives "no".
			Assert.Equal(new[] { "one.ts", "1", "0x1000", "0x0100", "Test One", "DemuxToy", "0x01", "4", "no" }, driver.Rows("listViewProgram").Single());
			Assert.Equal(4, driver.Rows("listViewStream").Count);
			// The SDT other has transport_stream_id 2, original_network_id 0xFF01 = 65281 and
			// service 5.
			Assert.Equal(new[] { "one.ts", "2", "65281", "5", "Other Five", "Other" }, driver.Rows("listViewOtherTs").Single().Take(6));
			// Both the PMT and the CAT carry a 0x09 descriptor, so each adds a row.
			Assert.Equal(new[] { "PMT", "CAT" }, driver.Rows("listViewCas").Select(row => row[1]));

			ListViewItem violation = driver.List("listViewViolations").Items.Cast<ListViewItem>().Single();
			// The next 0x101 packet after the lost one is index 613, whose counter skips a value.
			Assert.Equal(new[] { "one.ts", "1", "Continuity count error", "0x0101", "613" },
				violation.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(5).Select(sub => sub.Text));
			Assert.Equal(System.Drawing.Color.Red, violation.ForeColor);
			Assert.Equal("Transport streams scanned: 1 out of 1", driver.Field<Label>("labelTransportStreamsScanned").Text);
			Assert.Equal("Violations: 1", driver.Field<Label>("labelViolations").Text);
			Assert.True(File.Exists(Path.Combine(driver.Folder, "one", "one.xml")));
		}
	}

	// scan type 2: every transport stream of the folder, in name order
	[Fact]
	public void FolderScanScansEveryStreamOfTheFolderInNameOrder()
	{
		using (FormDriver driver = new FormDriver())
		{
			String streams = Path.Combine(driver.Folder, "streams");
			new TestStream().Build().Save(streams, "b.ts");
			new TestStream { Duration = 500 }.Build().Save(streams, "a.m2ts");
			File.WriteAllText(Path.Combine(streams, "notes.txt"), "not a stream");
			driver.Scan(streams, true);

			// The text file is not counted, and the streams appear in name order rather than in
			// the order they were written.
			Assert.Equal(new[] { "a.m2ts", "b.ts" }, driver.Field<DemuxToyTreeView>("treeViewSIResults").rootNode.Nodes.Cast<TreeNode>().Select(node => node.Text));
			Assert.Equal(new[] { "a.m2ts", "b.ts" }, driver.Rows("listViewPcr").Select(row => row[0]));
			Assert.Equal("Transport streams scanned: 2 out of 2", driver.Field<Label>("labelTransportStreamsScanned").Text);
		}
	}

	// Abort stops the scan; the next scan runs as usual
	[Fact]
	public void AbortStopsTheScanAndTheNextScanRuns()
	{
		using (FormDriver driver = new FormDriver())
		{
			String path = new TestStream { Duration = 20000 }.Build().Save(driver.Folder, "long.ts");
			driver.StartScan(path);
			driver.Field<Button>("abortButton").PerformClick();
			// The cleared results are checked only after messages have been pumped until the form
			// reports the scan stopped.
			FormDriver.Pump(() => driver.Scanning == false);
			Assert.Empty(driver.Field<DemuxToyTreeView>("treeViewSIResults").rootNode.Nodes);
			Assert.Empty(driver.Rows("listViewPID"));
			Assert.True(driver.Field<Button>("scanButton").Enabled);

			// Scanning the same file again must fill the tree and reach 100% after the abort.
			driver.Scan(path);
			Assert.Single(driver.Field<DemuxToyTreeView>("treeViewSIResults").rootNode.Nodes);
			Assert.Equal("100%", driver.Field<Label>("labelProgressPercentage").Text);
		}
	}
}
