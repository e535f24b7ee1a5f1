/*
 * Scans a generated stream whose PCR intervals cycle through 1 to 20, reads the first PCR row's
 * key back through the form's histogram view into a HistogramDialog, and checks its chart: one
 * point per interval, counts matching intervals recomputed from the same PCR set, then title and
 * axis. The export data is a stack struct passed by pointer, which is why the test is unsafe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DemuxToyCpp;
using Xunit;

public class HistogramTests
{
	// PCR intervals of 1 to 20 ms: the PCR row's key through DemuxToyHistogram into HistogramDialog
	[Fact]
	public unsafe void PcrRowKeyGivesTheHistogramOfItsIntervals()
	{
		using (FormDriver driver = new FormDriver())
		{
			HashSet<int> pcrs = new HashSet<int>();
			// The step is interval % 20 + 1, so the gaps run 1, 2, 3, … 20, 1, 2: t = 5, 6, 8, 11,
			// 15.
			for (int t = 5, interval = 0; t < 1000; t += interval % 20 + 1, interval++) pcrs.Add(t);
			TestStream stream = new TestStream { Pcr = t => pcrs.Contains(t) };
			driver.Scan(stream.Build().Save(driver.Folder, "pcr.ts"));

			ListViewItem row = driver.List("listViewPcr").Items[0];
			HistogramExportData data;
			// row.Name is parsed as the uint key, and the call fills data through its pointer.
			Assert.True(driver.Field<DemuxToyHistogram>("histogramView").getHistogramData(uint.Parse(row.Name), &data));
			using (HistogramDialog dialog = new HistogramDialog(&data))
			{
				Chart chart = (Chart)typeof(HistogramDialog).GetField("chartPCRAccuracy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
				Series series = chart.Series.Single();
				// Each bin's point sits at its interval plus 0.5, so the X values run from 1.5 to
				// 20.5.
				Assert.Equal(Enumerable.Range(1, 20).Select(interval => interval + 0.5), series.Points.Select(point => point.XValue));
				List<int> times = pcrs.OrderBy(t => t).ToList();
				// Skip(1) shifts the index by one, so times[i] is the PCR before t.
				List<int> intervals = times.Skip(1).Select((t, i) => t - times[i]).ToList();
				Assert.Equal(Enumerable.Range(1, 20).Select(interval => (double)intervals.Count(value => value == interval)), series.Points.Select(point => point.YValues[0]));
				Assert.Equal("pcr.ts: PCR intervals of PID 0x0100", chart.Titles.Single().Text);
				Assert.Equal("PCR interval (ms)", chart.ChartAreas[0].AxisX.Title);
				Assert.Equal(1, chart.ChartAreas[0].AxisX.Minimum);
				Assert.Equal(21, chart.ChartAreas[0].AxisX.Maximum);
			}
			// Called after the dialog's using block ends, pairing the getHistogramData call above.
			driver.Field<DemuxToyHistogram>("histogramView").freeHistogramData(&data);
		}
	}
}
