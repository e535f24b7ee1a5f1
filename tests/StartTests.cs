/*
 * Runs the real entry point and inspects the shown form from inside its own message loop. A
 * Windows Forms timer, started before Main blocks, ticks on that loop every 100 ms until a visible
 * Form1 exists. It then reads the form's private fields by reflection and closes it, so Main
 * returns and the collected texts can be asserted.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DemuxToyCpp;
using Xunit;

public class StartTests
{
	// Module1.Main runs Form1, whose About tab shows what DemuxLibInterface reads
	[Fact]
	public void MainOpensTheFormWithTheAboutLabelsFilled()
	{
		String[] tabs = null, labels = null;
		Timer look = new Timer { Interval = 100 };
		look.Tick += (sender, e) =>
		{
			Form1 form = Application.OpenForms.OfType<Form1>().FirstOrDefault(shown => shown.Visible);
			// Ticks before the form is visible do nothing and keep the timer running.
			if (form == null) return;
			look.Stop();
			Func<String, Control> field = name => (Control)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			tabs = ((TabControl)field("tabControlMain")).TabPages.Cast<TabPage>().Select(page => page.Text).ToArray();
			labels = new[] { "labelDVBDatabase", "labelBuildVersion", "labelViolationsDBSize" }.Select(name => field(name).Text).ToArray();
			form.Close();
		};
		look.Start();

		Assert.Equal(0, Module1.Main(new String[0]));
		Assert.Equal(new[] { "Scanner", "Results", "Violations", "Settings", "Reports", "About" }, tabs);
		Assert.StartsWith("DVB database (Lite): ISO/IEC 13818-1", labels[0]);
		Assert.Equal("Build: " + typeof(Form1).Assembly.GetName().Version, labels[1]);
		Assert.Equal("Violations database: 10 rules", labels[2]);
	}
}
