using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

//=========================================
/// class DemuxToyHistogram
///
/// Function:   keeps the histogram charts that the parsing library reports through its
///				GraphViewInterface, by key, and exports one for HistogramDialog
/// Parameters: 
/// Returns:	void
/// Notes:		the library sets the chart being built field by field, then completes it under its key
//=========================================
internal class DemuxToyHistogram
{
	private const int MAX_BINS = 20;

	// the chart being built
	public String title = "";
	public String legend = "";
	public double axisMinimum;
	public double axisMaximum;
	public int bins;
	public int binWidth;
	public double rangeMinimum;
	public double rangeMaximum;
	public uint yMaximum;
	private uint[] frequencies = new uint[MAX_BINS];

	// the completed charts
	private Dictionary<uint, DemuxToyHistogram> charts = new Dictionary<uint, DemuxToyHistogram>();

	public void setBinFrequency(int bin, uint frequency)
	{
		if (bin >= 0 && bin < MAX_BINS)
		{
			frequencies[bin] = frequency;
		}
	}

	// keeps the chart built so far under its key and starts the next one
	public void chartComplete(uint key)
	{
		DemuxToyHistogram chart = (DemuxToyHistogram)this.MemberwiseClone();
		// The stored copy drops the dictionary so it does not carry the other charts.
		chart.charts = null;
		lock (charts)
		{
			charts[key] = chart;
		}
		frequencies = new uint[MAX_BINS];
	}

//========================================
// @param (uint) key of the chart
// @param (HistogramExportData*) filled with the chart; its strings are freed by freeHistogramData
//
// @returns	bool - false when no chart has that key
//=======================================
	public unsafe bool getHistogramData(uint key, HistogramExportData* data)
	{
		DemuxToyHistogram chart = null;
		lock (charts)
		{
			if (charts.TryGetValue(key, out chart) == false)
			{
				return false;
			}
		}
		data->binSize = chart.binWidth;
		// The x range is widened to cover both the axis limits and the data range.
		data->minimum = Math.Min(chart.axisMinimum, chart.rangeMinimum);
		data->maximum = Math.Max(chart.axisMaximum, chart.rangeMaximum);
		data->maxValue = chart.yMaximum;
		data->binCount = Math.Min(chart.bins, MAX_BINS);
		// Relies on bin1 to bin20 being consecutive fields of one type. All twenty are copied, and
		// bins not set since the last chartComplete read as zero.
		for (int bin = 0; bin < MAX_BINS; bin++)
		{
			(&data->bin1)[bin] = chart.frequencies[bin];
		}
		// Both strings are unmanaged ANSI copies that the caller holds until freeHistogramData
		// releases them.
		data->xAxisLabel = (sbyte*)Marshal.StringToHGlobalAnsi(chart.legend).ToPointer();
		data->title = (sbyte*)Marshal.StringToHGlobalAnsi(chart.title).ToPointer();
		return true;
	}

	public unsafe void freeHistogramData(HistogramExportData* data)
	{
		Marshal.FreeHGlobal((IntPtr)data->xAxisLabel);
		Marshal.FreeHGlobal((IntPtr)data->title);
		data->xAxisLabel = null;
		data->title = null;
	}
}
