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
			Assert.StartsWith("Lanneria 2.30 | UNRegistered", App.TitleAtStart);
			Assert.Contains("Your Local Network|Your Local Segment|127.0.0.1|1", App.StartPages);
			Assert.True(App.MonitoringAtStart);
			Assert.Contains("loading model", app.Ui(() => Program.MainForm.statusTextBox.Text));
		}

		[Fact]
		public void ErrorsGoToTheLogBoxAndTheBugFileAndHintsToTheStatusBar()
		{
			app.Ui(() => ErrorLogger.LogError("test error 4711"));
			Assert.Contains("test error 4711", app.Ui(() => Program.MainForm.textBox1.Text));
			Assert.Contains("test error 4711", File.ReadAllText("bin/Lanneria.bug"));

			TextBox box = app.Ui(() => (TextBox)typeof(MainForm).GetField("segmentNameTextBox", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(Program.MainForm));
			app.Ui(() => App.Raise(box, "OnMouseEnter", EventArgs.Empty));
			Assert.Equal("Name of this segment.", app.Ui(() => Program.MainForm.statusPanel.Text));
		}
	}
}
