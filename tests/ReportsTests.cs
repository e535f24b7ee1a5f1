/*
 * Scans a folder of two generated streams and drives the Reports tab: the listing order, then
 * Delete, Delete Folder and, after a second scan, Delete All, each checked against the files on
 * disk and the list. A separate test sorts FileInfo objects with DemuxToyCompare.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ReportsTests
{
	// the reports of a folder scan in the Reports tab, newest first; Delete, Delete Folder and Delete All
	[Fact]
	public void ReportsAreListedNewestFirstAndDeletedThroughTheButtons()
	{
		using (FormDriver driver = new FormDriver())
		{
			String streams = Path.Combine(driver.Folder, "streams");
			new TestStream().Build().Save(streams, "a.ts");
			new TestStream().Build().Save(streams, "b.ts");
			// FormDriver points the output path at its own folder, and each stream's report is
			// expected in a folder named after the stream.
			String a = Path.Combine(driver.Folder, "a", "a.xml"), b = Path.Combine(driver.Folder, "b", "b.xml");
			ListView reports = driver.Field<ListView>("listViewXML");
			Func<IEnumerable<String>> listed = () => reports.Items.Cast<ListViewItem>().Select(item => item.Text);
			driver.Scan(streams, true);

			driver.Field<TabControl>("tabControlMain").SelectedTab = driver.Field<TabPage>("tabPageReports");
			// b's report is expected first, as the newer one.
			Assert.Equal(new[] { b, a }, listed());
			// A stream with no violations still writes a report, with an empty violations element.
			Assert.Contains("<violations />", File.ReadAllText(a));

			// Item 0 is b's report, so Delete should remove only b.xml and leave a listed.
			reports.Items[0].Selected = true;
			driver.Field<Button>("buttonDeleteLog").PerformClick();
			Assert.False(File.Exists(b));
			Assert.Equal(new[] { a }, listed());

			reports.Items[0].Selected = true;
			// Unlike Delete, this removes the whole folder holding a's report.
			driver.Field<Button>("buttonDeleteFolder").PerformClick();
			Assert.False(Directory.Exists(Path.GetDirectoryName(a)));
			Assert.Empty(listed());

			// Back on the Scanner tab, a second scan writes both reports again for Delete All; the
			// list is read again only after the Reports tab is selected.
			driver.Field<TabControl>("tabControlMain").SelectedTab = driver.Field<TabPage>("tabPageScanner");
			driver.Scan(streams, true);
			driver.Field<TabControl>("tabControlMain").SelectedTab = driver.Field<TabPage>("tabPageReports");
			Assert.Equal(2, listed().Count());
			// Nothing is selected here: Delete All empties the list regardless.
			driver.Field<Button>("buttonDeleteAll").PerformClick();
			Assert.False(File.Exists(a) || File.Exists(b));
			Assert.Empty(listed());
		}
	}

	// DemuxToyCompare puts the newest file first
	[Fact]
	public void CompareSortsNewestFirst()
	{
		String folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		// Names are given in an order that differs from both their write-time order and their
		// alphabetical order, so only sorting by write time passes.
		List<FileInfo> files = new[] { "old", "new", "middle" }.Select(name => new FileInfo(Path.Combine(folder, name))).ToList();
		files.ForEach(file => File.WriteAllText(file.FullName, ""));
		File.SetLastWriteTime(files[0].FullName, new DateTime(2020, 1, 1));
		File.SetLastWriteTime(files[1].FullName, new DateTime(2022, 1, 1));
		File.SetLastWriteTime(files[2].FullName, new DateTime(2021, 1, 1));
		// Fresh FileInfo objects make the sort read the write times just set.
		files = files.Select(file => new FileInfo(file.FullName)).ToList();
		files.Sort(new DemuxToyCompare());
		Assert.Equal(new[] { "new", "middle", "old" }, files.Select(file => file.Name));
		// Comparing a file with itself must give 0.
		Assert.Equal(0, new DemuxToyCompare().Compare(files[0], files[0]));
		Directory.Delete(folder, true);
	}
}
