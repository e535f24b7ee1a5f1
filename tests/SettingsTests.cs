/*
 * Checks that Form1 keeps its check boxes in settings.xml, and that settings loading as nothing
 * end the start with a message. It also checks that each Settings check box changes what a scan
 * yields. ScanBothWays scans one stream with a box off, then on, in the same form, and compares a
 * projection of the results each time.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DemuxToyCpp;
using Xunit;

public class SettingsTests
{
	// a check box of Form1 is saved in settings.xml, and the next Form1 starts with it
	[Fact]
	public void CheckBoxIsSavedAndTheNextStartLoadsIt()
	{
		using (FormDriver driver = new FormDriver())
		{
			driver.Field<CheckBox>("checkBoxHiddenPids").Checked = true;
			// The file is read while the form is still open, so it has to be written as soon as
			// the box is set.
			Assert.Contains("<hiddenPIDs>true</hiddenPIDs>", File.ReadAllText(FormDriver.SettingsFile));
		}
		// A second form reads the saved file: the box set above comes back checked, and another
		// box stays unchecked.
		using (FormDriver driver = new FormDriver(true))
		{
			Assert.True(driver.Field<CheckBox>("checkBoxHiddenPids").Checked);
			Assert.False(driver.Field<CheckBox>("checkBoxRawDescriptors").Checked);
		}
	}

	// settings that load as none: the start says so and ends, and does not go on without them
	[Fact]
	public void SettingsThatCannotBeLoadedAreToldAndEndTheStart()
	{
		Directory.CreateDirectory(Path.GetDirectoryName(FormDriver.SettingsFile));
		// XmlSerializer reads a root element marked xsi:nil as a null object.
		File.WriteAllText(FormDriver.SettingsFile, "<DemuxToySettings xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:nil=\"true\" />");
		try
		{
			// The message box is modal, so its dismissal is arranged before the constructor runs;
			// message() then returns the text it showed.
			Func<String> message = FormDriver.DismissMessageBox();
			Assert.Throws<NullReferenceException>(() => new Form1());
			Assert.StartsWith("The settings could not be loaded: ", message());
		}
		finally
		{
			// Deleting the file keeps the nil settings away from later tests.
			File.Delete(FormDriver.SettingsFile);
		}
	}

	// the rows of a list, scanned with the check box one way and then the other
	private static void ScanBothWays(String checkBox, Func<FormDriver, object> rows, object unchecked_, object checked_)
	{
		using (FormDriver driver = new FormDriver())
		{
			String path = new TestStream().Build().Save(driver.Folder, "s.ts");
			foreach (bool value in new[] { false, true })
			{
				driver.Field<CheckBox>(checkBox).Checked = value;
				driver.Scan(path);
				// Assert.Equal compares the arrays item by item, and for the raw descriptor test
				// compares null against null.
				Assert.Equal(value ? checked_ : unchecked_, rows(driver));
			}
		}
	}

	[Fact]
	public void HiddenPidsListsThePidsThatNoTableNames()
	{
		// The one packet of PID 0x200, named by no table, gets a row only with the box checked.
		ScanBothWays("checkBoxHiddenPids", driver => driver.Rows("listViewPID").Where(row => row[2] == "Not named by the PSI").Select(row => row[1]).ToArray(),
			new String[0], new[] { "0x0200" });
	}

	[Fact]
	public void RawDescriptorsAddTheirBytes()
	{
		// The expected bytes are the CAT's CA descriptor; unchecked, no raw node exists and
		// FirstOrDefault gives null.
		ScanBothWays("checkBoxRawDescriptors", driver => FormDriver.Nodes(driver.Field<DemuxToyTreeView>("treeViewSIResults").rootNode)
			.Where(node => node.Text.StartsWith("raw: ")).Select(node => node.Text).FirstOrDefault(),
			null, "raw: 0x09,0x04,0x0B,0x00,0xE3,0x01");
	}

	[Fact]
	public void TeletextListsTheTeletextPages()
	{
		// From the PMT teletext descriptor: type 2 and magazine 1 are packed as (2 << 3) | 1, and
		// the page is 0x88.
		ScanBothWays("checkBoxITUTeletext", driver => driver.Rows("listViewTeletext").ToArray(),
			new String[0][], new[] { new[] { "s.ts", "1", "0x0102", "eng", "2", "1", "88" } });
	}

	[Fact]
	public void DvbSubtitlesListsTheSubtitles()
	{
		ScanBothWays("checkBoxScanDVB", driver => driver.Rows("listViewSubtitle").ToArray(),
			new String[0][], new[] { new[] { "s.ts", "1", "0x0103", "fra", "0x10", "1", "2" } });
	}

	[Fact]
	public void AudioCodecListsTheAudioFrames()
	{
		ScanBothWays("checkBoxAudioCodec", driver => driver.Rows("listViewAudio").ToArray(),
			new String[0][], new[] { new[] { "s.ts", "1", "0x0101", "MPEG-1 layer II", "256000", "48000", "2", "deu" } });
	}

	[Fact]
	public void CrossCarriedDecodesSdtOther()
	{
		ScanBothWays("checkBoxCrossCarried", driver => driver.Rows("listViewOtherTs").Select(row => row[3]).ToArray(),
			new String[0], new[] { "5" });
	}

	[Fact]
	public void SiProfileListsTheRepetitionIntervals()
	{
		// PATs at t = 0, 100, ..., 900 give 10 sections, each 100 ms apart.
		ScanBothWays("checkBoxSIProfile", driver => driver.Rows("listViewRep").Where(row => row[2] == "PAT").ToArray(),
			new String[0][], new[] { new[] { "s.ts", "0x0000", "PAT", "1", "10", "100.0", "100.0", "100.0" } });
	}
}
