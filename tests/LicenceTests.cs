using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class LicenceTests
{
	// the free-version check refuses a released library: the program says so and closes
	[Fact]
	public void TimerClosesTheProgramWhenTheLibraryDoesNotRunAsTheFreeEdition()
	{
		using (FormDriver driver = new FormDriver())
		{
			Assert.True(driver.Lib.checkFreeVersion());
			// After release the check fails, and the timer acts on it at its next tick.
			driver.Lib.release();
			// The catcher starts before the shortened timer can raise its box.
			Func<String> message = FormDriver.DismissMessageBox();
			// 10 ms makes the check run within Pump's wait.
			driver.Field<Timer>("timerLicenceCheck").Interval = 10;
			FormDriver.Pump(() => driver.Form.Visible == false);
			Assert.Equal("The DemuxToy Lite library does not run as the free edition. DemuxToy Lite will close.", message());
		}
	}

	// closing during a scan aborts it, saves the settings and releases the library
	[Fact]
	public void ClosingDuringAScanAbortsItSavesTheSettingsAndReleasesTheLibrary()
	{
		using (FormDriver driver = new FormDriver())
		{
			String path = new TestStream { Duration = 20000 }.Build().Save(driver.Folder, "long.ts");
			// With the file deleted, the next assertion shows that closing wrote it.
			File.Delete(FormDriver.SettingsFile);
			driver.StartScan(path);
			Assert.True(driver.Scanning);
			driver.Form.Close();
			// There is no Pump here: Close has ended the scan before it returns.
			Assert.False(driver.Scanning);
			Assert.True(File.Exists(FormDriver.SettingsFile));
			Assert.False(driver.Lib.checkFreeVersion());
			Assert.False(Directory.Exists(Path.Combine(driver.Folder, "long")));
		}
	}
}
