//=========================================
/// Stand-in for DemuxToy, the native MPEG-2 transport stream parsing core (DemuxToy.dll,
/// newDemuxToy), whose code is not in these sources. Written from its callers: DemuxLibInterface
/// hands it the SI views, and it reports only through Module1's view glue (TreeViewCreateDoc,
/// Doc*, List*, Item*, HistogramViewCreateChart, Chart*) and the progress root.
/// It decodes the packet layer, PAT, CAT, PMT and SDT (actual, and other when cross-carried SI
/// is on) with their CA, ISO 639 language, teletext, subtitling, service and AC-3 descriptors,
/// checks the violation rules below, makes the PCR interval histograms and saves an XML report.
/// NIT, BAT, EIT, DSM-CC, MHEG and the other tables are not decoded: their lists stay empty.
//=========================================
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml.Linq;

internal unsafe class DemuxToyCore
{
	private const String EDITION = "Lite";

	//========================================
	// the DVB database: the standards it follows and the names of what it decodes
	//========================================
	private const String STANDARDS = "ISO/IEC 13818-1:2019, ETSI EN 300 468 V1.17.1";
	private static readonly Dictionary<int, String> tableNames = new Dictionary<int, String> {
		{ 0x00, "PAT" }, { 0x01, "CAT" }, { 0x02, "PMT" }, { 0x42, "SDT actual" }, { 0x46, "SDT other" } };
	private static readonly Dictionary<int, String> streamTypes = new Dictionary<int, String> {
		{ 0x01, "MPEG-1 video" }, { 0x02, "MPEG-2 video" }, { 0x03, "MPEG-1 audio" }, { 0x04, "MPEG-2 audio" },
		{ 0x05, "Private sections" }, { 0x06, "PES private data" }, { 0x0F, "AAC audio (ADTS)" }, { 0x11, "AAC audio (LATM)" },
		{ 0x1B, "H.264 video" }, { 0x24, "HEVC video" }, { 0x81, "AC-3 audio" } };
	private static readonly Dictionary<int, String> descriptorNames = new Dictionary<int, String> {
		{ 0x09, "CA" }, { 0x0A, "ISO 639 language" }, { 0x48, "service" }, { 0x56, "teletext" }, { 0x59, "subtitling" }, { 0x6A, "AC-3" } };

	//========================================
	// the violations database: priority, name and limit (ms) of each rule, after ETSI TR 101 290
	//========================================
	internal enum Rule { TsSyncLoss, SyncByte, Pat, ContinuityCount, Pmt, Pid, Transport, Crc, PcrRepetition, Sdt }
	private static readonly int[] rulePriority = { 1, 1, 1, 1, 1, 1, 2, 2, 2, 3 };
	private static readonly String[] ruleNames = { "TS sync loss", "Sync byte error", "PAT error", "Continuity count error", "PMT error",
		"PID error", "Transport error", "CRC error", "PCR repetition error", "SDT error" };
	private static readonly double[] ruleLimits = { 0, 0, 500, 0, 500, 0, 0, 0, 40, 2000 };

	//========================================
	// the list views, in the order of Form1's views1, and their columns
	//========================================
	public static readonly String[] listNames = { "Violations", "PID", "Section", "Repetition", "PCR", "Program", "Subtitle", "Teletext",
		"CAS", "Metadata", "SSU", "MHEG", "EIT", "GOP", "VBI", "Audio", "GuidePlus", "HbbTV", "DynamicChanges", "Stream", "Multiplexes",
		"TargetRegions", "NetworkChangeMessage", "ActualTS", "OtherTS", "Linkages", "Simulcasts", "EITpf", "EITSchedule", "CRIDsProgramme",
		"CRIDsSeries", "CRIDsRecommendation", "EventLinkages", "Bouquets" };
	private const int LIST_VIOLATIONS = 0, LIST_PID = 1, LIST_SECTION = 2, LIST_REPETITION = 3, LIST_PCR = 4, LIST_PROGRAM = 5,
		LIST_SUBTITLE = 6, LIST_TELETEXT = 7, LIST_CAS = 8, LIST_AUDIO = 15, LIST_STREAM = 19, LIST_ACTUAL_TS = 23, LIST_OTHER_TS = 24;
	private static readonly String[] serviceColumns = { "Stream", "Transport stream id", "Original network id", "Service id", "Service name",
		"Provider", "Service type", "EIT schedule", "EIT p/f", "Running status", "Free CA mode" };
	private static readonly String[] eventColumns = { "Stream", "Service id", "Event id", "Start", "Duration", "Name" };
	private static readonly String[] cridColumns = { "Stream", "Service id", "Event id", "CRID" };
	private static readonly String[][] listColumns = {
		new String[] { "Stream", "Priority", "Violation", "PID", "Packet", "Details" },
		new String[] { "Stream", "PID", "Description", "Packets", "Share (%)", "Bit rate (bit/s)", "CC errors", "Transport errors", "Scrambled" },
		new String[] { "Stream", "PID", "Table", "Table id", "Extension", "Version", "Section", "Last section", "Length", "Count" },
		new String[] { "Stream", "PID", "Table", "Extension", "Count", "Min interval (ms)", "Avg interval (ms)", "Max interval (ms)" },
		new String[] { "Stream", "PID", "PCRs", "Min interval (ms)", "Avg interval (ms)", "Max interval (ms)", "Bit rate (bit/s)" },
		new String[] { "Stream", "Program", "PMT PID", "PCR PID", "Service name", "Provider", "Service type", "Streams", "Scrambled" },
		new String[] { "Stream", "Program", "PID", "Language", "Subtitling type", "Composition page", "Ancillary page" },
		new String[] { "Stream", "Program", "PID", "Language", "Teletext type", "Magazine", "Page" },
		new String[] { "Stream", "Table", "Program", "CA system id", "CA PID" },
		new String[] { "Stream", "Service id", "Record list", "Entries" },
		new String[] { "Stream", "PID", "OUI", "Group", "Version", "Size" },
		new String[] { "Stream", "Program", "PID", "Component tag", "Carousel id" },
		new String[] { "Stream", "PID", "Table", "Service id", "Events" },
		new String[] { "Stream", "PID", "GOP", "Frames", "Closed" },
		new String[] { "Stream", "Program", "PID", "Data service", "Lines" },
		new String[] { "Stream", "Program", "PID", "Codec", "Bit rate (bit/s)", "Sampling rate (Hz)", "Channels", "Language" },
		new String[] { "Stream", "PID", "Service", "Data" },
		new String[] { "Stream", "Program", "Organisation id", "Application id", "URL" },
		new String[] { "Stream", "Packet", "Table", "Change" },
		new String[] { "Stream", "Program", "PID", "Stream type", "Description", "Language", "Packets" },
		new String[] { "Stream", "Network id", "Transport stream id", "Original network id", "Delivery system", "Frequency" },
		new String[] { "Stream", "Country", "Primary region", "Secondary region", "Tertiary region" },
		new String[] { "Stream", "Network id", "Change id", "Start", "Duration", "Change type" },
		serviceColumns, serviceColumns,
		new String[] { "Stream", "Table", "Transport stream id", "Original network id", "Service id", "Linkage type" },
		new String[] { "Stream", "Service id", "Simulcast service id", "Network id" },
		eventColumns, eventColumns, cridColumns, cridColumns, cridColumns,
		new String[] { "Stream", "Service id", "Event id", "Target service id", "Target event id" },
		new String[] { "Stream", "Bouquet id", "Bouquet name", "Services" } };

	private const int MAX_RULE_ROWS = 100;
	private static readonly String[] extensions = { ".ts", ".mpg", ".trp", ".m2t", ".m2ts", ".tp" };

	// the views and the progress root of DemuxLibInterface
	private SITreeView* treeView;
	private SIListView** lists;
	private int listCount;
	private SIHistogramView* histogramView;
	private ProgressRoot* progressRoot;
	private SynchronizationContext gui;   // the thread of the controls: progress goes there
	private bool columnsAdded;

	// setDefaults and setAddInState: add-in 0 saves the reports, add-in 1 makes the PCR histograms
	private String savePath = "";
	private bool profileSI, hiddenPIDs, rawDescriptors, crossCarried, scanSubsDVB, scanTeletext, audioCodec;
	private bool[] addIns = new bool[2];

	private volatile bool aborted;
	private int itemCount, violationCount;
	private uint nextKey;

	public DemuxToyCore(SIViewManager* viewManager, SIListView** listViews, int count, SIHistogramView* histogram, ProgressRoot* progress)
	{
		using (Ansi name = new Ansi("SI"))
		{
			treeView = Module1.ViewManagerGetTreeView(viewManager, name.text);
		}
		lists = listViews;
		listCount = count;
		histogramView = histogram;
		progressRoot = progress;
		gui = SynchronizationContext.Current;
	}

	public bool isFreeVersion()
	{
		return EDITION == "Lite";
	}

	public String getDVBDatabaseVersion()
	{
		return System.String.Concat("DVB database (", EDITION, "): ", STANDARDS, "; ", tableNames.Count.ToString(), " tables, ",
			streamTypes.Count.ToString(), " stream types, ", descriptorNames.Count.ToString(), " descriptors");
	}

	public int getViolationsDBSize()
	{
		return ruleNames.Length;
	}

	public void setDefaults(sbyte* path, DemuxToySettings settings)
	{
		savePath = new String(path);
		profileSI = settings.profileSI;
		hiddenPIDs = settings.hiddenPIDs;
		rawDescriptors = settings.rawDescriptors;
		crossCarried = settings.crossCarried;
		scanSubsDVB = settings.scanSubsDVB;
		scanTeletext = settings.scanTeletext;
		audioCodec = settings.audioCodec;
	}

	public void setAddInState(bool enabled, int addIn)
	{
		addIns[addIn] = enabled;
	}

	// stops the scan before its next packet
	public void abort()
	{
		aborted = true;
	}

//========================================
// @param (sbyte*) the transport stream, or for scan type 2 a file of the folder (or the folder)
// @param (int) scan type: 1 the file, 2 every transport stream of the folder in name order
//
// @description   scans in the calling thread; resets the lists first
//=======================================
	public void scan(sbyte* path, int scanType)
	{
		String name = new String(path);
		List<String> files = new List<String>();
		if (scanType == 2)
		{
			String folder = Directory.Exists(name) ? name : Path.GetDirectoryName(Path.GetFullPath(name));
			files.AddRange(Directory.GetFiles(folder).Where(file => extensions.Contains(Path.GetExtension(file).ToLowerInvariant())));
			files.Sort(StringComparer.Ordinal);
		}
		else
		{
			files.Add(name);
		}
		for (int i = 0; i < listCount; i++)
		{
			for (int column = 0; column < listColumns[i].Length && columnsAdded == false; column++)
			{
				using (Ansi text = new Ansi(listColumns[i][column])) Module1.ListAddColumn(lists[i], text.text);
			}
			Module1.ListReset(lists[i]);
		}
		columnsAdded = true;
		itemCount = 0;
		violationCount = 0;
		progress(0, "", 0, files.Count, 0);
		for (int i = 0; i < files.Count && aborted == false; i++)
		{
			scanFile(files[i], i, files.Count);
		}
		aborted = false;
	}

	private void progress(int percent, String file, int index, int total, int saving)
	{
		SendOrPostCallback update = state =>
		{
			using (Ansi text = new Ansi(file))
			{
				Module1.GetProgressRoot(progressRoot).UpdateProgress(percent, text.text, index, total, itemCount, violationCount, saving);
			}
		};
		if (gui == null)
		{
			update(null);
		}
		else
		{
			gui.Send(update, null);
		}
	}

	private void scanFile(String file, int index, int total)
	{
		TransportStream ts = new TransportStream(this, Path.GetFileName(file));
		byte[] data = new byte[188 * 2048];
		int fill = 0, position = 0, lastPercent = -1;
		bool end = false, synced = false;

		using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
		{
			while (aborted == false)
			{
				if (end == false && fill - position < 188 * 3)
				{
					Buffer.BlockCopy(data, position, data, 0, fill - position);
					fill -= position;
					position = 0;
					int read = stream.Read(data, fill, data.Length - fill);
					end = read <= 0;
					fill += Math.Max(read, 0);
					int percent = stream.Length == 0 ? 100 : (int)(stream.Position * 100 / stream.Length);
					if (percent != lastPercent)
					{
						lastPercent = percent;
						progress((index * 100 + percent) / total, ts.name, index + 1, total, 0);
					}
					continue;
				}
				if (fill - position < 188)
				{
					break;
				}
				// hunt for a sync byte with another one packet later
				if (data[position] != 0x47 || (synced == false && fill - position >= 376 && data[position + 188] != 0x47))
				{
					if (synced)
					{
						ts.violation(Rule.SyncByte, -1, "Sync byte 0x" + data[position].ToString("X2") + " instead of 0x47");
						synced = false;
					}
					position++;
					continue;
				}
				synced = true;
				ts.packet(data, position);
				position += 188;
			}
		}
		if (aborted)
		{
			return;
		}
		ts.finish();
		report(ts);
		if (addIns[0])
		{
			progress(((index + 1) * 100) / total, ts.name, index + 1, total, 1);
			ts.save(savePath);
		}
		progress(((index + 1) * 100) / total, ts.name, index + 1, total, 0);
	}

	//========================================
	// the results of one stream through the glue: the SI doc, the lists, the histograms
	//========================================
	private void report(TransportStream ts)
	{
		TreeDoc* doc;
		using (Ansi name = new Ansi(ts.name))
		{
			doc = Module1.TreeViewCreateDoc(treeView, name.text);
		}
		writeDoc(doc, ts.si);
		Module1.DocRelease(doc);

		// at most MAX_RULE_ROWS rows of a rule, then one that counts the others (all are in the report)
		List<String[]> violations = new List<String[]>();
		foreach (IGrouping<String, String[]> rule in ts.violations.GroupBy(row => row[2]))
		{
			violations.AddRange(rule.Take(MAX_RULE_ROWS));
			if (rule.Count() > MAX_RULE_ROWS)
			{
				String[] last = rule.Last();
				violations.Add(new String[] { last[0], last[1], last[2], "-", last[4], (rule.Count() - MAX_RULE_ROWS).ToString() + " more, in the report" });
			}
		}
		foreach (String[] row in violations.OrderBy(row => long.Parse(row[4])))
		{
			addRow(LIST_VIOLATIONS, row, int.Parse(row[1]), 0, 0);
		}
		foreach (String[] row in ts.pidRows(hiddenPIDs)) addRow(LIST_PID, row, 0, row[8] == "yes" ? 14 : 0, 0);
		foreach (String[] row in ts.sectionRows) addRow(LIST_SECTION, row, 0, 0, 0);
		if (profileSI)
		{
			foreach (String[] row in ts.repetitionRows()) addRow(LIST_REPETITION, row, 0, 0, 0);
		}
		foreach (KeyValuePair<int, List<double>> pcr in ts.pcrIntervals)
		{
			uint key = ++nextKey;
			addRow(LIST_PCR, ts.pcrRow(pcr.Key, pcr.Value), 0, 0, key);
			if (addIns[1] && pcr.Value.Count > 0)
			{
				histogram(ts, pcr.Key, pcr.Value, key);
			}
		}
		foreach (String[] row in ts.programRows()) addRow(LIST_PROGRAM, row, 0, row[8] == "yes" ? 14 : 0, 0);
		foreach (String[] row in ts.streamRows()) addRow(LIST_STREAM, row, 0, 0, 0);
		foreach (String[] row in ts.casRows) addRow(LIST_CAS, row, 0, 0, 0);
		foreach (String[] row in ts.serviceRows) addRow(row[0] == "actual" ? LIST_ACTUAL_TS : LIST_OTHER_TS, row.Skip(1).ToArray(), 0, 0, 0);
		if (scanSubsDVB)
		{
			foreach (String[] row in ts.subtitleRows) addRow(LIST_SUBTITLE, row, 0, 0, 0);
		}
		if (scanTeletext)
		{
			foreach (String[] row in ts.teletextRows) addRow(LIST_TELETEXT, row, 0, 0, 0);
		}
		if (audioCodec)
		{
			foreach (String[] row in ts.audioRows()) addRow(LIST_AUDIO, row, 0, 0, 0);
		}
	}

	private void addRow(int list, String[] columns, int priority, int icon, uint key)
	{
		SIListViewItem* item;
		using (Ansi name = new Ansi(columns[0]))
		{
			item = Module1.ListCreateItem(lists[list], name.text);
		}
		foreach (String column in columns)
		{
			using (Ansi text = new Ansi(column.Length == 0 ? "-" : column)) Module1.ItemAddText(item, text.text);
		}
		Module1.ItemSetPriority(item, (byte)priority);
		Module1.ItemSetIcon(item, icon);
		Module1.ItemSetKey(item, key);
		Module1.ListAddItem(lists[list], item);
		Module1.ItemRelease(item);
		Module1.free(item);
	}

	// tags, values and raw data of the SI, depth first
	private void writeDoc(TreeDoc* doc, XElement node)
	{
		using (Ansi name = new Ansi((String)node.Attribute("name")))
		{
			switch (node.Name.LocalName)
			{
				case "tag":
					Module1.DocAddTag(doc, (int)node.Attribute("icon"), 0, name.text);
					foreach (XElement child in node.Elements()) writeDoc(doc, child);
					Module1.DocCloseTag(doc);
					break;
				case "int":
					Module1.DocAddIntValue(doc, name.text, (int)node);
					break;
				case "hex":
					Module1.DocAddHexValue(doc, name.text, (uint)node);
					break;
				case "text":
					byte[] text = Encoding.UTF8.GetBytes(node.Value);
					fixed (byte* bytes = text) Module1.DocAddText(doc, name.text, bytes, (ushort)text.Length);
					break;
				case "data":
					byte[] data = hexBytes(node.Value);
					fixed (byte* bytes = data) Module1.DocAddHexData(doc, name.text, bytes, 0, data.Length);
					break;
			}
		}
	}

	// the PCR intervals of a PID in at most 20 bins of whole milliseconds
	private void histogram(TransportStream ts, int pid, List<double> intervals, uint key)
	{
		int minimum = (int)Math.Floor(intervals.Min());
		int width = Math.Max(1, (int)Math.Ceiling(((int)Math.Floor(intervals.Max()) + 1 - minimum) / 20.0));
		int bins = Math.Max(1, (int)Math.Floor(intervals.Max() - minimum) / width + 1);
		uint[] frequency = new uint[bins];
		foreach (double interval in intervals)
		{
			frequency[Math.Min(bins - 1, (int)((interval - minimum) / width))]++;
		}
		SIHistogramChart* chart;
		using (Ansi title = new Ansi(System.String.Concat(ts.name, ": PCR intervals of PID 0x", pid.ToString("X4"))))
		{
			chart = Module1.HistogramViewCreateChart(histogramView, title.text, key);
			Module1.ChartSetTitle(chart, title.text);
		}
		using (Ansi legend = new Ansi("PCR interval (ms)")) Module1.ChartSetLegend(chart, legend.text);
		Module1.ChartSetAxisMinimum(chart, minimum);
		Module1.ChartSetAxisMaximum(chart, minimum + bins * width);
		Module1.ChartSetRangeMinimum(chart, minimum);
		Module1.ChartSetRangeMaximum(chart, minimum + bins * width);
		Module1.ChartSetBinWidth(chart, (uint)width);
		Module1.ChartSetYMaximum(chart, frequency.Max());
		Module1.ChartSetBins(chart, bins);
		for (int bin = 0; bin < bins; bin++)
		{
			Module1.ChartSetBinFrequency(chart, bin, frequency[bin]);
		}
		Module1.ChartFinish(chart);
		Module1.ChartRelease(chart);
		Module1.free(chart);
	}

	private static byte[] hexBytes(String hex)
	{
		byte[] bytes = new byte[hex.Length / 2];
		for (int i = 0; i < bytes.Length; i++) bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
		return bytes;
	}

	// a string in unmanaged memory for the length of a using block
	private struct Ansi : IDisposable
	{
		public readonly sbyte* text;
		public Ansi(String value) { text = (sbyte*)Marshal.StringToHGlobalAnsi(value).ToPointer(); }
		public void Dispose() { Marshal.FreeHGlobal((IntPtr)text); }
	}

	//========================================
	// one transport stream: its packets, sections, SI and violations
	//========================================
	private class TransportStream
	{
		private class Pid
		{
			public long packets, ccErrors, transportErrors, scrambled;
			public int continuity = -1;
			public byte[] section = new byte[4096];
			public int sectionFill;
			public bool audioFound;
		}

		private class Program
		{
			public int number, pmtPid, pcrPid = 0x1FFF;
			public bool hasPmt;
			public List<int> streams = new List<int>();
		}

		private DemuxToyCore core;
		public String name;
		public XElement si;
		private long packetNumber;
		private Dictionary<int, Pid> pids = new Dictionary<int, Pid>();
		private SortedDictionary<int, Program> programs = new SortedDictionary<int, Program>();
		private Dictionary<int, int> pmtPids = new Dictionary<int, int>();   // PID, program
		private Dictionary<int, String> roles = new Dictionary<int, String>();   // PID, what the PSI names it
		private Dictionary<int, int[]> esInfo = new Dictionary<int, int[]>();   // PID, program and stream type
		private Dictionary<int, String> languages = new Dictionary<int, String>();
		private Dictionary<int, String[]> services = new Dictionary<int, String[]>();   // service id of SDT actual: type, provider, name, scrambled
		private Dictionary<int, String> audio = new Dictionary<int, String>();   // PID, codec row
		private HashSet<int> ac3 = new HashSet<int>();   // PIDs with an AC-3 descriptor
		private SortedDictionary<String, XElement> tables = new SortedDictionary<String, XElement>(StringComparer.Ordinal);
		private Dictionary<String, String[]> sections = new Dictionary<String, String[]>();
		private Dictionary<String, List<long>> repetitions = new Dictionary<String, List<long>>();   // "PID table extension"
		public SortedDictionary<int, List<double>> pcrIntervals = new SortedDictionary<int, List<double>>();
		private Dictionary<int, long[]> lastPcr = new Dictionary<int, long[]>();   // PID: value, packet, count
		private int ratePid = -1;
		private long ratePackets, rateTicks;   // between the measured PCRs of the first PCR PID
		public List<String[]> violations = new List<String[]>();
		public List<String[]> sectionRows = new List<String[]>(), casRows = new List<String[]>();
		public List<String[]> serviceRows = new List<String[]>(), subtitleRows = new List<String[]>(), teletextRows = new List<String[]>();

		public TransportStream(DemuxToyCore core, String name)
		{
			this.core = core;
			this.name = name;
			roles[0x00] = "PAT";
			roles[0x01] = "CAT";
			roles[0x11] = "SDT/BAT";
		}

		public void violation(Rule rule, int pid, String details)
		{
			violationAt(rule, pid, packetNumber, details);
		}

		private void violationAt(Rule rule, int pid, long packet, String details)
		{
			violations.Add(new String[] { name, rulePriority[(int)rule].ToString(), ruleNames[(int)rule], pid < 0 ? "-" : "0x" + pid.ToString("X4"),
				packet.ToString(), details });
			core.violationCount++;
		}

		//========================================
		// the packet layer
		//========================================
		public void packet(byte[] data, int offset)
		{
			int pid = ((data[offset + 1] & 0x1F) << 8) | data[offset + 2];
			bool start = (data[offset + 1] & 0x40) != 0;
			int control = (data[offset + 3] >> 4) & 3, counter = data[offset + 3] & 0x0F;
			int payload = offset + 4, end = offset + 188;
			bool discontinuity = false;
			Pid info;
			if (pids.TryGetValue(pid, out info) == false)
			{
				pids[pid] = info = new Pid();
			}
			info.packets++;
			if ((data[offset + 3] & 0xC0) != 0)
			{
				info.scrambled++;
			}
			if ((control & 2) != 0)
			{
				int length = data[offset + 4];
				payload += 1 + length;
				if (length > 0)
				{
					discontinuity = (data[offset + 5] & 0x80) != 0;
					if ((data[offset + 5] & 0x10) != 0 && length >= 7)
					{
						pcr(pid, data, offset + 6, discontinuity);
					}
				}
			}
			if ((data[offset + 1] & 0x80) != 0)
			{
				info.continuity = counter;
				info.transportErrors++;
				violation(Rule.Transport, pid, "transport_error_indicator set");
			}
			else if ((control & 1) != 0 && pid != 0x1FFF)
			{
				if (info.continuity >= 0 && discontinuity == false && counter != info.continuity && counter != ((info.continuity + 1) & 0x0F))
				{
					info.ccErrors++;
					violation(Rule.ContinuityCount, pid, "continuity_counter " + counter + " after " + info.continuity);
				}
				info.continuity = counter;
				if (payload < end && (pid <= 1 || pid == 0x11 || pmtPids.ContainsKey(pid)))
				{
					psi(info, pid, data, payload, end, start);
				}
				else if (payload < end && start && esInfo.ContainsKey(pid) && info.audioFound == false)
				{
					info.audioFound = audioHeader(pid, data, payload, end);
				}
			}
			packetNumber++;
		}

		private void pcr(int pid, byte[] data, int offset, bool discontinuity)
		{
			long value = (((long)data[offset] << 25) | ((long)data[offset + 1] << 17) | ((long)data[offset + 2] << 9) | ((long)data[offset + 3] << 1)
				| (long)(data[offset + 4] >> 7)) * 300 + (((data[offset + 4] & 1) << 8) | data[offset + 5]);
			long[] last;
			if (pcrIntervals.ContainsKey(pid) == false)
			{
				pcrIntervals[pid] = new List<double>();
			}
			if (lastPcr.TryGetValue(pid, out last) && discontinuity == false)
			{
				long ticks = value - last[0];
				if (ticks < 0)
				{
					ticks += 300L << 33;   // the 33 bit base wrapped
				}
				double interval = ticks / 27000.0;
				// more than a second: the PCR jumped (a splice) without its discontinuity_indicator, not measured
				if (interval <= 1000)
				{
					pcrIntervals[pid].Add(interval);
					if (interval > ruleLimits[(int)Rule.PcrRepetition])
					{
						violation(Rule.PcrRepetition, pid, "PCR interval " + interval.ToString("0.0") + " ms");
					}
					if (pid == ratePid)
					{
						rateTicks += ticks;
						ratePackets += packetNumber - last[1];
					}
				}
			}
			if (ratePid < 0)
			{
				ratePid = pid;
			}
			lastPcr[pid] = new long[] { value, packetNumber, last == null ? 1 : last[2] + 1 };
		}

		// the transport stream's bit rate from its first PCR PID; 0 before two PCRs
		private double bitRate()
		{
			return rateTicks == 0 ? 0 : ratePackets * 188 * 8 * 27000000.0 / rateTicks;
		}

		//========================================
		// PSI/SI sections
		//========================================
		private void psi(Pid info, int pid, byte[] data, int offset, int end, bool start)
		{
			if (start)
			{
				int pointer = data[offset++];
				if (info.sectionFill > 0)
				{
					appendSection(info, pid, data, offset, Math.Min(offset + pointer, end));
				}
				info.sectionFill = 0;
				offset += pointer;
				if (offset < end && data[offset] != 0xFF)
				{
					appendSection(info, pid, data, offset, end);
				}
			}
			else if (info.sectionFill > 0)
			{
				appendSection(info, pid, data, offset, end);
			}
		}

		private void appendSection(Pid info, int pid, byte[] data, int offset, int end)
		{
			while (offset < end && (info.sectionFill > 0 || data[offset] != 0xFF))
			{
				int length = info.sectionFill < 3 ? 3 : 3 + (((info.section[1] & 0x0F) << 8) | info.section[2]);
				int count = Math.Min(length - info.sectionFill, end - offset);
				Buffer.BlockCopy(data, offset, info.section, info.sectionFill, count);
				info.sectionFill += count;
				offset += count;
				if (info.sectionFill >= 3 && info.sectionFill == 3 + (((info.section[1] & 0x0F) << 8) | info.section[2]))
				{
					section(pid, info.section, info.sectionFill);
					info.sectionFill = 0;
				}
			}
		}

		private void section(int pid, byte[] section, int length)
		{
			int tableId = section[0];
			if ((section[1] & 0x80) == 0 || length < 12)
			{
				return;
			}
			if (crc32(section, length) != 0)
			{
				violation(Rule.Crc, pid, "CRC_32 of a section of table_id 0x" + tableId.ToString("X2"));
				return;
			}
			core.itemCount++;
			int extension = (section[3] << 8) | section[4], version = (section[5] >> 1) & 0x1F, number = section[6];
			bool known = (pid == 0 && tableId == 0x00) || (pid == 1 && tableId == 0x01) || (tableId == 0x02 && pmtPids.ContainsKey(pid))
				|| (pid == 0x11 && (tableId == 0x42 || (tableId == 0x46 && core.crossCarried)));
			if (known == false)
			{
				return;
			}
			String table = tableNames[tableId];
			String repetition = System.String.Concat(pid.ToString("X4"), " ", tableId.ToString("X2"), " ", extension.ToString("X4"));
			if (number == 0)
			{
				if (repetitions.ContainsKey(repetition) == false)
				{
					repetitions[repetition] = new List<long>();
				}
				repetitions[repetition].Add(packetNumber);
			}
			String key = System.String.Concat(repetition, " ", version.ToString("X2"), " ", number.ToString("X2"));
			String[] row;
			if (sections.TryGetValue(key, out row))
			{
				row[9] = (long.Parse(row[9]) + 1).ToString();
				return;
			}
			row = new String[] { name, "0x" + pid.ToString("X4"), table, "0x" + tableId.ToString("X2"), extension.ToString(), version.ToString(),
				number.ToString(), section[7].ToString(), length.ToString(), "1" };
			sections[key] = row;
			sectionRows.Add(row);

			XElement tag = Tag(System.String.Concat(table, tableId == 0x02 ? " program " + extension : "", " (version ", version.ToString(),
				", section ", number.ToString(), ")"), 1, Int("table_id", tableId), Hex("PID", pid));
			switch (tableId)
			{
				case 0x00: pat(section, length, tag); break;
				case 0x01: descriptors(section, 8, length - 4, tag, -1, -1, "CAT"); break;
				case 0x02: pmt(pid, section, length, tag); break;
				default: sdt(section, length, tag, tableId == 0x42); break;
			}
			tables[key.Substring(5, 2) + key] = tag;
		}

		private void pat(byte[] section, int length, XElement tag)
		{
			tag.Add(Int("transport_stream_id", (section[3] << 8) | section[4]));
			for (int i = 8; i + 4 <= length - 4; i += 4)
			{
				int number = (section[i] << 8) | section[i + 1], pid = ((section[i + 2] & 0x1F) << 8) | section[i + 3];
				tag.Add(Tag("program " + number, 2, Int("program_number", number), Hex(number == 0 ? "network_PID" : "program_map_PID", pid)));
				if (number != 0 && programs.ContainsKey(number) == false)
				{
					programs[number] = new Program { number = number, pmtPid = pid };
					pmtPids[pid] = number;
					roles[pid] = "PMT of program " + number;
				}
			}
		}

		private void pmt(int pid, byte[] section, int length, XElement tag)
		{
			int number = (section[3] << 8) | section[4], infoLength = ((section[10] & 0x0F) << 8) | section[11];
			Program program;
			if (programs.TryGetValue(number, out program) == false)
			{
				return;
			}
			program.hasPmt = true;
			program.pcrPid = ((section[8] & 0x1F) << 8) | section[9];
			if (roles.ContainsKey(program.pcrPid) == false)
			{
				roles[program.pcrPid] = "PCR of program " + number;
			}
			tag.Add(Int("program_number", number), Hex("PCR_PID", program.pcrPid));
			descriptors(section, 12, 12 + infoLength, tag, number, -1, "PMT");
			for (int i = 12 + infoLength; i + 5 <= length - 4; )
			{
				int type = section[i], es = ((section[i + 1] & 0x1F) << 8) | section[i + 2], esLength = ((section[i + 3] & 0x0F) << 8) | section[i + 4];
				String description;
				if (streamTypes.TryGetValue(type, out description) == false)
				{
					description = "stream type 0x" + type.ToString("X2");
				}
				XElement stream = Tag("elementary stream 0x" + es.ToString("X4"), 6, Hex("stream_type", type), Hex("elementary_PID", es),
					new XElement("text", new XAttribute("name", "description"), description));
				descriptors(section, i + 5, Math.Min(i + 5 + esLength, length - 4), stream, number, es, "PMT");
				tag.Add(stream);
				if (esInfo.ContainsKey(es) == false)
				{
					program.streams.Add(es);
					esInfo[es] = new int[] { number, type };
					roles[es] = description + " of program " + number;
				}
				i += 5 + esLength;
			}
		}

		private void sdt(byte[] section, int length, XElement tag, bool actual)
		{
			int tsid = (section[3] << 8) | section[4], onid = (section[8] << 8) | section[9];
			tag.Add(Int("transport_stream_id", tsid), Int("original_network_id", onid));
			for (int i = 11; i + 5 <= length - 4; )
			{
				int sid = (section[i] << 8) | section[i + 1], loop = ((section[i + 3] & 0x0F) << 8) | section[i + 4];
				bool schedule = (section[i + 2] & 2) != 0, following = (section[i + 2] & 1) != 0, freeCA = (section[i + 3] & 0x10) != 0;
				int running = section[i + 3] >> 5;
				XElement service = Tag("service " + sid, 5, Int("service_id", sid), Int("EIT_schedule_flag", schedule ? 1 : 0),
					Int("EIT_present_following_flag", following ? 1 : 0), Int("running_status", running), Int("free_CA_mode", freeCA ? 1 : 0));
				String[] found = descriptors(section, i + 5, Math.Min(i + 5 + loop, length - 4), service, sid, -1, "SDT");
				tag.Add(service);
				if (actual)
				{
					services[sid] = new String[] { "0x" + int.Parse(found[0]).ToString("X2"), found[1], found[2], freeCA ? "yes" : "no" };
				}
				serviceRows.Add(new String[] { actual ? "actual" : "other", name, tsid.ToString(), onid.ToString(), sid.ToString(), found[2], found[1],
					"0x" + int.Parse(found[0]).ToString("X2"), schedule ? "yes" : "no", following ? "yes" : "no", running.ToString(), freeCA ? "scrambled" : "free" });
				i += 5 + loop;
			}
		}

		//========================================
		// descriptors: returns the service descriptor's type, provider and name
		//========================================
		private String[] descriptors(byte[] data, int offset, int end, XElement parent, int program, int es, String table)
		{
			String[] service = { "0", "", "" };
			for (int i = offset; i + 2 <= end && i + 2 + data[i + 1] <= end; i += 2 + data[i + 1])
			{
				int descriptorTag = data[i], length = data[i + 1], body = i + 2;
				String descriptorName;
				if (descriptorNames.TryGetValue(descriptorTag, out descriptorName) == false)
				{
					descriptorName = "descriptor 0x" + descriptorTag.ToString("X2");
				}
				XElement tag = Tag(descriptorName + " descriptor", 4, Hex("descriptor_tag", descriptorTag), Int("descriptor_length", length));
				parent.Add(tag);
				if (descriptorTag == 0x09 && length >= 4)
				{
					int system = (data[body] << 8) | data[body + 1], pid = ((data[body + 2] & 0x1F) << 8) | data[body + 3];
					tag.Add(Hex("CA_system_id", system), Hex("CA_PID", pid));
					roles[pid] = table == "CAT" ? "EMM" : "ECM of program " + program;
					casRows.Add(new String[] { name, table, program < 0 ? "" : program.ToString(), "0x" + system.ToString("X4"), "0x" + pid.ToString("X4") });
				}
				else if (descriptorTag == 0x0A && length >= 4)
				{
					languages[es] = Encoding.ASCII.GetString(data, body, 3);
					tag.Add(new XElement("text", new XAttribute("name", "ISO_639_language_code"), languages[es]), Int("audio_type", data[body + 3]));
				}
				else if (descriptorTag == 0x48 && length >= 3)
				{
					int providerLength = Math.Min(data[body + 1], length - 2);
					int nameLength = Math.Min(data[body + 2 + providerLength], length - 3 - providerLength);
					service = new String[] { data[body].ToString(), dvbText(data, body + 2, providerLength), dvbText(data, body + 3 + providerLength, nameLength) };
					tag.Add(Hex("service_type", data[body]), new XElement("text", new XAttribute("name", "service_provider_name"), service[1]),
						new XElement("text", new XAttribute("name", "service_name"), service[2]));
				}
				else if (descriptorTag == 0x6A)
				{
					ac3.Add(es);
				}
				else if (descriptorTag == 0x56)
				{
					for (int j = body; j + 5 <= body + length; j += 5)
					{
						String language = Encoding.ASCII.GetString(data, j, 3);
						int type = data[j + 3] >> 3, magazine = data[j + 3] & 7;
						tag.Add(Tag("teletext " + language, 4, new XElement("text", new XAttribute("name", "ISO_639_language_code"), language),
							Int("teletext_type", type), Int("teletext_magazine_number", magazine), Hex("teletext_page_number", data[j + 4])));
						teletextRows.Add(new String[] { name, program.ToString(), "0x" + es.ToString("X4"), language, type.ToString(),
							(magazine == 0 ? 8 : magazine).ToString(), data[j + 4].ToString("X2") });
					}
				}
				else if (descriptorTag == 0x59)
				{
					for (int j = body; j + 8 <= body + length; j += 8)
					{
						String language = Encoding.ASCII.GetString(data, j, 3);
						int composition = (data[j + 4] << 8) | data[j + 5], ancillary = (data[j + 6] << 8) | data[j + 7];
						tag.Add(Tag("subtitling " + language, 4, new XElement("text", new XAttribute("name", "ISO_639_language_code"), language),
							Hex("subtitling_type", data[j + 3]), Int("composition_page_id", composition), Int("ancillary_page_id", ancillary)));
						subtitleRows.Add(new String[] { name, program.ToString(), "0x" + es.ToString("X4"), language, "0x" + data[j + 3].ToString("X2"),
							composition.ToString(), ancillary.ToString() });
					}
				}
				if (core.rawDescriptors)
				{
					tag.Add(new XElement("data", new XAttribute("name", "raw"), BitConverter.ToString(data, i, 2 + length).Replace("-", "")));
				}
			}
			return service;
		}

		// a DVB string: a leading character table byte picks UTF-8 or UCS-2, else Latin-1 without its control codes
		private static String dvbText(byte[] data, int offset, int length)
		{
			if (length <= 0) return "";
			if (data[offset] == 0x15) return Encoding.UTF8.GetString(data, offset + 1, length - 1);
			if (data[offset] == 0x11) return Encoding.BigEndianUnicode.GetString(data, offset + 1, length - 1);
			int skip = data[offset] == 0x10 ? 3 : data[offset] < 0x20 ? 1 : 0;
			StringBuilder text = new StringBuilder();
			for (int i = offset + Math.Min(skip, length); i < offset + length; i++)
			{
				if (data[i] >= 0x20 && (data[i] < 0x80 || data[i] >= 0xA0)) text.Append((char)data[i]);
			}
			return text.ToString();
		}

		//========================================
		// the audio codec from the first frame after a PES header
		//========================================
		private bool audioHeader(int pid, byte[] data, int offset, int end)
		{
			int type = esInfo[pid][1];
			bool isAc3 = type == 0x81 || ac3.Contains(pid);
			if (type != 0x03 && type != 0x04 && type != 0x0F && isAc3 == false)
			{
				return true;
			}
			if (end - offset < 9 || data[offset] != 0 || data[offset + 1] != 0 || data[offset + 2] != 1)
			{
				return false;
			}
			for (int i = offset + 9 + data[offset + 8]; i + 7 <= end; i++)
			{
				if ((type == 0x03 || type == 0x04) && data[i] == 0xFF && (data[i + 1] & 0xE0) == 0xE0 && ((data[i + 1] >> 1) & 3) != 0
					&& (data[i + 2] >> 4) != 15 && ((data[i + 2] >> 2) & 3) != 3)
				{
					int mpeg = (data[i + 1] >> 3) & 3, layer = 4 - ((data[i + 1] >> 1) & 3), index = data[i + 2] >> 4;
					int[][] rates = { new[] { 0, 32, 64, 96, 128, 160, 192, 224, 256, 288, 320, 352, 384, 416, 448 },
						new[] { 0, 32, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 384 },
						new[] { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 },
						new[] { 0, 32, 48, 56, 64, 80, 96, 112, 128, 144, 160, 176, 192, 224, 256 },
						new[] { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 } };
					int rate = mpeg == 3 ? rates[layer - 1][index] : rates[layer == 1 ? 3 : 4][index];
					int sampling = new[] { 44100, 48000, 32000 }[(data[i + 2] >> 2) & 3] >> (mpeg == 3 ? 0 : mpeg == 2 ? 1 : 2);
					return audioRow(pid, System.String.Concat(mpeg == 3 ? "MPEG-1" : mpeg == 2 ? "MPEG-2" : "MPEG-2.5", " layer ", new String('I', layer)),
						rate * 1000, sampling, (data[i + 3] >> 6) == 3 ? 1 : 2);
				}
				if (isAc3 && data[i] == 0x0B && data[i + 1] == 0x77 && (data[i + 4] >> 6) != 3 && (data[i + 4] & 0x3F) < 38)
				{
					int[] rates = { 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 384, 448, 512, 576, 640 };
					return audioRow(pid, "AC-3", rates[(data[i + 4] & 0x3F) >> 1] * 1000, new[] { 48000, 44100, 32000 }[data[i + 4] >> 6],
						new[] { 2, 1, 2, 3, 3, 4, 4, 5 }[data[i + 6] >> 5]);
				}
				if (type == 0x0F && data[i] == 0xFF && (data[i + 1] & 0xF6) == 0xF0 && ((data[i + 2] >> 2) & 0x0F) < 13)
				{
					int[] samplings = { 96000, 88200, 64000, 48000, 44100, 32000, 24000, 22050, 16000, 12000, 11025, 8000, 7350 };
					return audioRow(pid, new[] { "AAC Main", "AAC LC", "AAC SSR", "AAC LTP" }[data[i + 2] >> 6], 0,
						samplings[(data[i + 2] >> 2) & 0x0F], ((data[i + 2] & 1) << 2) | (data[i + 3] >> 6));
				}
			}
			return false;
		}

		private bool audioRow(int pid, String codec, int rate, int sampling, int channels)
		{
			String language;
			languages.TryGetValue(pid, out language);
			audio[pid] = String.Join("\t", new String[] { esInfo[pid][0].ToString(), "0x" + pid.ToString("X4"), codec, rate == 0 ? "" : rate.ToString(),
				sampling.ToString(), channels.ToString(), language ?? "" });
			return true;
		}

		//========================================
		// the end of the stream: the rules over time, then the rows
		//========================================
		public void finish()
		{
			if (packetNumber == 0)
			{
				violation(Rule.TsSyncLoss, -1, "No sync byte found: not a transport stream");
				si = Tag("SI", 7);
				return;
			}
			intervals("0000 00 ", Rule.Pat, 0, "PAT");
			foreach (Program program in programs.Values)
			{
				intervals(System.String.Concat(program.pmtPid.ToString("X4"), " 02 ", program.number.ToString("X4")), Rule.Pmt, program.pmtPid,
					"PMT of program " + program.number);
				foreach (int es in program.streams.Where(es => pids.ContainsKey(es) == false))
				{
					violationAt(Rule.Pid, es, packetNumber, "PID of program " + program.number + " never occurs");
				}
			}
			intervals("0011 42 ", Rule.Sdt, 0x11, "SDT actual");
			si = Tag("SI", 7, Int("bit_rate", (int)bitRate()), Int("packets", (int)packetNumber));
			foreach (XElement table in tables.Values)
			{
				si.Add(table);
			}
		}

		// the table ("PID table_id" and maybe its extension) repeats within its rule's limit; missing is a violation too
		private void intervals(String key, Rule rule, int pid, String table)
		{
			List<long> packets = repetitions.Where(pair => pair.Key.StartsWith(key)).Select(pair => pair.Value).FirstOrDefault();
			if (packets == null)
			{
				violationAt(rule, pid, packetNumber, table + " missing");
				return;
			}
			for (int i = 1; i < packets.Count && bitRate() > 0; i++)
			{
				double interval = milliseconds(packets[i] - packets[i - 1]);
				if (interval > ruleLimits[(int)rule])
				{
					violationAt(rule, pid, packets[i], table + " interval " + interval.ToString("0") + " ms");
				}
			}
		}

		private double milliseconds(long packets)
		{
			return packets * 188 * 8 * 1000.0 / bitRate();
		}

		public IEnumerable<String[]> pidRows(bool hidden)
		{
			foreach (KeyValuePair<int, Pid> pid in pids.OrderBy(pair => pair.Key))
			{
				String role;
				if (roles.TryGetValue(pid.Key, out role) == false && hidden == false)
				{
					continue;
				}
				yield return new String[] { name, "0x" + pid.Key.ToString("X4"), role ?? (pid.Key == 0x1FFF ? "Null packets" : "Not named by the PSI"),
					pid.Value.packets.ToString(), (pid.Value.packets * 100.0 / packetNumber).ToString("0.00"),
					(bitRate() * pid.Value.packets / packetNumber).ToString("0"), pid.Value.ccErrors.ToString(),
					pid.Value.transportErrors.ToString(), pid.Value.scrambled > 0 ? "yes" : "no" };
			}
		}

		public IEnumerable<String[]> repetitionRows()
		{
			foreach (KeyValuePair<String, List<long>> repetition in repetitions.OrderBy(pair => pair.Key, StringComparer.Ordinal))
			{
				String[] key = repetition.Key.Split(' ');
				List<double> times = new List<double>();
				for (int i = 1; i < repetition.Value.Count && bitRate() > 0; i++)
				{
					times.Add(milliseconds(repetition.Value[i] - repetition.Value[i - 1]));
				}
				yield return new String[] { name, "0x" + key[0], tableNames[Convert.ToInt32(key[1], 16)], Convert.ToInt32(key[2], 16).ToString(),
					repetition.Value.Count.ToString(), times.Count == 0 ? "" : times.Min().ToString("0.0"),
					times.Count == 0 ? "" : times.Average().ToString("0.0"), times.Count == 0 ? "" : times.Max().ToString("0.0") };
			}
		}

		public String[] pcrRow(int pid, List<double> intervals)
		{
			bool any = intervals.Count > 0;
			return new String[] { name, "0x" + pid.ToString("X4"), lastPcr[pid][2].ToString(), any ? intervals.Min().ToString("0.00") : "",
				any ? intervals.Average().ToString("0.00") : "", any ? intervals.Max().ToString("0.00") : "", bitRate().ToString("0") };
		}

		public IEnumerable<String[]> programRows()
		{
			foreach (Program program in programs.Values)
			{
				String[] service;
				if (services.TryGetValue(program.number, out service) == false)
				{
					service = new String[] { "", "", "", "no" };
				}
				yield return new String[] { name, program.number.ToString(), "0x" + program.pmtPid.ToString("X4"),
					program.hasPmt ? "0x" + program.pcrPid.ToString("X4") : "", service[2], service[1], service[0], program.streams.Count.ToString(), service[3] };
			}
		}

		public IEnumerable<String[]> streamRows()
		{
			foreach (KeyValuePair<int, int[]> es in esInfo)
			{
				String language;
				Pid info;
				languages.TryGetValue(es.Key, out language);
				pids.TryGetValue(es.Key, out info);
				yield return new String[] { name, es.Value[0].ToString(), "0x" + es.Key.ToString("X4"), "0x" + es.Value[1].ToString("X2"),
					roles[es.Key], language ?? "", info == null ? "0" : info.packets.ToString() };
			}
		}

		public IEnumerable<String[]> audioRows()
		{
			foreach (KeyValuePair<int, String> row in audio.OrderBy(pair => pair.Key))
			{
				yield return (name + "\t" + row.Value).Split('\t');
			}
		}

		//========================================
		// the XML report: the SI and the violations
		//========================================
		public void save(String folder)
		{
			String stream = Path.GetFileNameWithoutExtension(name);
			String directory = Path.Combine(folder, stream);
			Directory.CreateDirectory(directory);
			new XDocument(new XElement("DemuxToyReport", new XAttribute("stream", name), si,
				new XElement("violations", violations.Select(row => new XElement("violation", new XAttribute("priority", row[1]),
					new XAttribute("name", row[2]), new XAttribute("PID", row[3]), new XAttribute("packet", row[4]), row[5])))))
				.Save(Path.Combine(directory, stream + ".xml"));
		}

		private static XElement Tag(String name, int icon, params object[] content)
		{
			return new XElement("tag", new XAttribute("name", name), new XAttribute("icon", icon), content);
		}

		private static XElement Int(String name, int value)
		{
			return new XElement("int", new XAttribute("name", name), value);
		}

		private static XElement Hex(String name, long value)
		{
			return new XElement("hex", new XAttribute("name", name), value);
		}

		// MPEG-2 CRC_32 (polynomial 0x04C11DB7): 0 over a whole section that is intact
		private static uint crc32(byte[] data, int length)
		{
			uint crc = 0xFFFFFFFF;
			for (int i = 0; i < length; i++)
			{
				crc ^= (uint)data[i] << 24;
				for (int bit = 0; bit < 8; bit++)
				{
					crc = (crc & 0x80000000) != 0 ? (crc << 1) ^ 0x04C11DB7 : crc << 1;
				}
			}
			return crc;
		}
	}
}
