using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
using Lanneria;
using Xunit;

namespace Lanneria.Tests
{
	[Collection("App")]
	public class StartTests
	{
		readonly App app;

		public StartTests(App app) { this.app = app; }

		[Fact]
		public void StartOpensTheSampleModelOnYourLocalNetworkAndMonitors()
		{
			Assert.Equal(Path.GetFullPath("Models/Sample1.mdl"), Path.GetFullPath(app.Ui(() => Program.ConfigStore.GetName()).Replace('\\', '/')));
			Assert.StartsWith("Lanneria 2.30 | UNRegistered", app.Ui(() => Program.MainForm.Text));
			Page page = app.Ui(() => Page.Pages.Cast<Page>().Single(p => p.Title == "Your Local Network"));
			Assert.Single(page.Lines);
			Segment segment = (Segment)page.Lines[0];
			Assert.Equal("Your Local Segment", segment.View.Text);
			Annotation node = (Annotation)page.Blocks.Cast<object>().Single();
			Assert.Equal("127.0.0.1", ((HostItem)node.Children[0]).LabelText());
			Assert.Single(page.Figures);
			Assert.Equal(Program.ModeEnabled, app.Ui(() => Program.Mode));
			Assert.True(app.Ui(() => MonitorTimers.MinuteTimer.Enabled));
			Assert.True(app.WaitFor(() => Program.MainForm.discoveredNodesListView.Items.Count > 0, 60), "discovery found nothing on the loopback segment");
			Assert.Contains("Initializing Lanneria", app.Ui(() => Program.MainForm.statusTextBox.Text));
		}

		[Fact]
		public void ErrorsGoToTheLogBoxAndTheBugFileAndHintsToTheStatusBar()
		{
			app.Ui(() => ErrorLogger.LogError("test error 4711"));
			Assert.Contains("test error 4711", app.Ui(() => Program.MainForm.textBox1.Text));
			Assert.Contains("test error 4711", File.ReadAllText("bin/Lanneria.bug"));

			TextBox box = app.Ui(() => (TextBox)typeof(MainForm).GetField("segmentNameTextBox", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(Program.MainForm));
			MethodInfo raise = typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance);
			app.Ui(() => raise.Invoke(box, new object[] { EventArgs.Empty }));
			Assert.Equal("Name of this segment.", app.Ui(() => Program.MainForm.statusPanel.Text));
		}
	}
}
