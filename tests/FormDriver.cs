using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DemuxToyCpp;

// Drives the program's own Form1 as a user does: its controls, its buttons, its message loop.
internal class FormDriver : IDisposable
{
	/// <summary>
	/// Settings live in the user's Personal folder, so every test here shares one settings file and
	/// may overwrite it.
	/// </summary>
	public static readonly String Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
	public static readonly String SettingsFile = Path.Combine(Home, "DemuxToyLite", "settings.xml");
	public readonly Form1 Form;
	public readonly String Folder = Path.Combine(Path.GetTempPath(), "demuxtoy-" + Guid.NewGuid().ToString("N"));

	// a new Form1, shown; unless the settings are kept, on default settings that save the reports in its own folder
	public FormDriver(bool keepSettings = false)
	{
		Directory.CreateDirectory(Folder);
		if (keepSettings == false)
		{
			DemuxToySettings settings = new DemuxToySettings();
			File.Delete(SettingsFile);
			settings.outputPath = Folder;
			settings.saveSettings(settings);
		}
		// Form1 is made only after the settings are saved, so it starts on them.
		Form = new Form1();
		Form.Show();
		// This lets the messages from Show run before a test touches any control.
		Application.DoEvents();
	}

	public T Field<T>(String name)
	{
		// This reads a private instance field by name. A wrong name makes GetField return null,
		// which then throws a NullReferenceException.
		return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
	}

	public DemuxLibInterface Lib { get { return Field<DemuxLibInterface>("demuxLib"); } }

	public DemuxToyListView List(String name) { return Field<DemuxToyListView>(name); }

	// the rows of a list, each its columns
	public List<String[]> Rows(String list)
	{
		return List(list).Items.Cast<ListViewItem>().Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text).ToArray()).ToList();
	}

	public bool Scanning
	{
		// The field is null before the first scan, and a finished thread counts as not scanning.
		get { Thread thread = Field<Thread>("scanThread"); return thread != null && thread.IsAlive; }
	}

	// Scan as a user starts it, then the message loop until the scan is over
	public void Scan(String path, bool folder = false)
	{
		StartScan(path, folder);
		Pump(() => Scanning == false);
	}

	public void StartScan(String path, bool folder = false)
	{
		Field<TextBox>("textBoxFileFolderName").Text = path;
		Field<RadioButton>(folder ? "radioButtonScanType2" : "radioButtonScanType1").Checked = true;
		Field<Button>("scanButton").PerformClick();
	}

	public static void Pump(Func<bool> done, int seconds = 60)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (done() == false)
		{
			// After `seconds` (60 by default) a hung scan fails the test instead of blocking the
			// run.
			if (clock.Elapsed.TotalSeconds > seconds) throw new TimeoutException();
			Application.DoEvents();
			Thread.Sleep(5);
		}
		// One more pass handles messages still queued when `done` turned true.
		Application.DoEvents();
	}

	// closes the next message box once it shows, and tells its text
	public static Func<String> DismissMessageBox()
	{
		String text = null;
		// A Forms timer ticks on the UI thread, so it also fires inside the modal loop of a
		// message box.
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
		timer.Tick += (sender, e) =>
		{
			// The box is found by its type name and its text read from the private field
			// msgbox_text. The timer stops at the first box, so later boxes stay open.
			Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name.Contains("MessageBox"));
			if (box != null)
			{
				text = (String)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
				timer.Stop();
				box.Close();
			}
		};
		timer.Start();
		// This returns null until a box has shown.
		return () => text;
	}

	// every text of a tree node and those under it
	public static IEnumerable<TreeNode> Nodes(TreeNode node)
	{
		yield return node;
		// Pre-order: a node comes before its children, to any depth.
		foreach (TreeNode child in node.Nodes) foreach (TreeNode below in Nodes(child)) yield return below;
	}

	public void Dispose()
	{
		// Closing a form shown without ShowDialog disposes it, so a form a test already closed is
		// skipped.
		if (Form.IsDisposed == false)
		{
			Form.Close();
			Form.Dispose();
		}
		Directory.Delete(Folder, true);
	}
}
