/*
 * Checks how the program starts: the title, start pages and monitoring state that the shared App
 * fixture recorded at start, a separately launched copy that fails part-way through starting, and
 * where logged errors and control hints appear. Every test but the second works in the one running
 * program through app.Ui.
 */
using System;
using System.Diagnostics;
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
		public void AStartThatFailsPartWayEndsInsteadOfRunningAHalfBuiltWindow()
		{
			// The program laid out without Responses/, where opening the start model writes the
			// day file's header.
			string root = Path.Combine(Path.GetTempPath(), "lanneria-noresponses-" + Guid.NewGuid().ToString("N"));
			// The parent of the running bin folder is the program root that holds Bitmaps/ and
			// bin/.
			string from = Path.GetDirectoryName(Application.StartupPath);
			Directory.CreateDirectory(Path.Combine(root, "Bitmaps"));
			foreach (string file in Directory.GetFiles(Path.Combine(from, "Bitmaps")))
				File.Copy(file, Path.Combine(root, "Bitmaps", Path.GetFileName(file)));
			Directory.CreateDirectory(Path.Combine(root, "bin"));
			foreach (string file in new[] { "Lanneria.exe", "Lanneria.exe.config" })
				File.Copy(Path.Combine(from, "bin", file), Path.Combine(root, "bin", file));
			// Only Bitmaps/ and the two bin files are copied, so the copy started here in root has
			// no Responses/ folder.
			var start = new ProcessStartInfo("mono", "bin/Lanneria.exe") { WorkingDirectory = root, UseShellExecute = false, RedirectStandardError = true };
			using (Process process = Process.Start(start))
			{
				// A copy still running after 60 seconds is killed before the asserts, so no stray
				// window outlives the test.
				bool ended = process.WaitForExit(60000);
				if (!ended) process.Kill();
				Assert.True(ended, "the failed start went on to run its window");
				Assert.NotEqual(0, process.ExitCode);
			}
			// The failed copy writes its bug file in its own bin folder, which is why the path is
			// built from root.
			Assert.Contains("DirectoryNotFoundException", File.ReadAllText(Path.Combine(root, "bin", "Lanneria.bug")));
			Directory.Delete(root, true);
		}

		[Fact]
		public void ErrorsGoToTheLogBoxAndTheBugFileAndHintsToTheStatusBar()
		{
			app.Ui(() => ErrorLogger.LogError("test error 4711"));
			Assert.Contains("test error 4711", app.Ui(() => Program.MainForm.errorsTextBox.Text));
			Assert.Contains("test error 4711", File.ReadAllText("bin/Lanneria.bug"));

			TextBox box = app.Ui(() => (TextBox)typeof(MainForm).GetField("segmentNameTextBox", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(Program.MainForm));
			// The control's OnMouseEnter is called directly, as a mouse pointer entering it would,
			// so the hint is set without moving the mouse.
			app.Ui(() => App.Raise(box, "OnMouseEnter", EventArgs.Empty));
			Assert.Equal("Name of this segment.", app.Ui(() => Program.MainForm.statusPanel.Text));
		}
	}
}
