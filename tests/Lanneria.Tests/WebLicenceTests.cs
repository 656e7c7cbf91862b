using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanneria;
using Xunit;

namespace Lanneria.Tests
{
	/// <summary>
	/// The built-in web server with Model Properties, the licence, and About, Help, the
	/// popup test and the Test form.
	/// </summary>
	[Collection("App")]
	public class WebLicenceTests
	{
		readonly App app;

		public WebLicenceTests(App app) { this.app = app; }

		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Any).GetValue(owner);

		/// <summary>Once a form with this title shows (a MessageBox, too), hands it to the user's action.</summary>
		static void WhenTitled(string title, Action<Form> user)
		{
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == title);
				if (form == null) return;
				timer.Dispose();
				user(form);
			};
			timer.Start();
		}

		static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>Runs a program to its end (killed after the timeout) and returns its exit code and output.</summary>
		static (int code, string output) Run(string program, string arguments, int seconds = 15)
		{
			var info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			using (Process process = Process.Start(info))
			{
				var output = process.StandardOutput.ReadToEndAsync();
				process.StandardError.ReadToEndAsync();
				if (!process.WaitForExit(seconds * 1000)) { process.Kill(); return (-1, ""); }
				return (process.ExitCode, output.Result);
			}
		}

		/// <summary>Options, Model Properties, Http: sets the port and Enabled and presses OK.</summary>
		void SetWebServer(int port, bool enabled)
		{
			app.Ui(() =>
			{
				App.WhenShown<FormModelProperties>(f =>
				{
					Field<TextBox>(f, "textBoxPort").Text = port.ToString();
					Field<CheckBox>(f, "checkBoxEnabled").Checked = enabled;
					Field<Button>(f, "buttonOk").PerformClick();
				});
				App.Menu("Options", "Model Properties...");
			});
		}

		[Fact]
		public void WebServerEnabledInModelPropertiesServesFramesetPageListStatusTableNodeXmlAndJpeg()
		{
			// A page of its own: a segment and a node on it with an ICMP service on 127.0.0.1.
			Page page = null;
			Annotation node = null;
			app.Ui(() =>
			{
				App.PageMenu("New page");
				page = Page.CurrentPage;
				page.Title = "Web Test Page";
				DrawingPanel.CurrentMouse.LastLocation = new Point(50, 200);
				App.PageMenu("Add segment");
				IconLoader.SelectedItem = (IconPictureBox)IconLoader.Items[0];
				DrawingPanel.CurrentMouse.LastLocation = new Point(100, 300);
				App.PageMenu("Add node");
				node = (Annotation)page.Nodes[0];
				((HostItem)node.Children[0]).SetLabel("127.0.0.1");
				App.WhenShown<FormMonitorIcmp>(f => Field<Button>(f, "buttonOk").PerformClick());
				App.ServiceMenu("Icmp");
			});
			int pageIndex = app.Ui(() => Page.Pages.IndexOf(page));
			int nodeIndex = app.Ui(() => Annotation.Instances.IndexOf(node));
			string caption = app.Ui(() => node.Bubble.Text);
			Size size = app.Ui(() => page.gSize);

			int port = FreePort();
			SetWebServer(port, true);
			string url = "http://127.0.0.1:" + port + "/";
			try
			{
				// A browser asks for "/" with a Sec-Fetch-Mode header: the frameset still answers.
				string frameset = Run("curl", "-s -m 5 -H \"Sec-Fetch-Mode: navigate\" " + url).output;
				Assert.Contains("<FRAME SRC=\"WindowLeftPictMode0.html\" NAME=\"WindowLeft\">", frameset);
				string dataDir = Path.Combine(Path.GetTempPath(), "chromium-" + port);
				string dom = Run("chromium", "--headless --no-sandbox --disable-gpu --disable-quic --no-first-run --disable-background-networking --disable-component-update --disable-sync --user-data-dir=" + dataDir + " --dump-dom " + url, 30).output;
				Directory.Delete(dataDir, true);
				Assert.Contains("<frame src=\"WindowRightPictMode0.html\" name=\"WindowRight\">", dom);

				string list = Run("curl", "-s -m 5 " + url + "WindowLeftPictMode0.html").output;
				Assert.Contains("HomePictMode" + pageIndex + ".html\" TARGET=\"_top\"></FONT><FONT Size=1 COLOR=\"#", list);
				Assert.Contains("Web Test Page</A>", list);

				string table = Run("curl", "-s -m 5 " + url + "WindowRightTextMode" + pageIndex + ".html").output;
				Assert.Contains("WindowRightDataMode" + nodeIndex + ".xml", table);
				Assert.Contains(">127.0.0.1</FONT>", table);
				Assert.Contains(">Icmp</FONT>", table);

				string xml = Run("curl", "-s -m 5 " + url + "WindowRightDataMode" + nodeIndex + ".xml").output;
				Assert.StartsWith("<?xml version=\"1.0\"?><node><name>" + caption + "</name>", xml);

				string jpeg = Path.Combine(Path.GetTempPath(), "page-" + port + ".jpeg");
				Assert.Equal(0, Run("curl", "-s -m 10 -o " + jpeg + " " + url + "GetPictPictMode" + pageIndex + ".jpeg").code);
				using (Image image = Image.FromFile(jpeg))
					Assert.Equal(size, image.Size);
				File.Delete(jpeg);

				// The frames of a frameset are asked for at once; each request gets its own answer.
				string[] frames = { "WindowTopTextMode", "WindowLeftTextMode", "WindowRightTextMode" };
				string[] expected = { "switch to Image", "HomeTextMode" + pageIndex + ".html", "<TABLE>" };
				TcpClient[] clients = Enumerable.Range(0, 30).Select(i => new TcpClient("127.0.0.1", port)).ToArray();
				Thread.Sleep(300);
				for (int i = 0; i < clients.Length; i++)
				{
					byte[] request = System.Text.Encoding.ASCII.GetBytes("GET /" + frames[i % 3] + pageIndex + ".html HTTP/1.0\r\n\r\n");
					clients[i].GetStream().Write(request, 0, request.Length);
				}
				for (int i = 0; i < clients.Length; i++)
				{
					clients[i].ReceiveTimeout = 5000;
					using (var reader = new StreamReader(clients[i].GetStream()))
						Assert.Contains(expected[i % 3], reader.ReadToEnd());
					clients[i].Close();
				}

				// A client that closes without a request, or sends a line without "HTTP", gets its
				// connection closed rather than left open.
				foreach (string sent in new[] { "", "hello\r\n\r\n" })
					using (var client = new TcpClient("127.0.0.1", port))
					{
						byte[] data = System.Text.Encoding.ASCII.GetBytes(sent);
						client.GetStream().Write(data, 0, data.Length);
						client.Client.Shutdown(SocketShutdown.Send);
						client.ReceiveTimeout = 5000;
						Assert.Equal(0, client.GetStream().Read(new byte[100], 0, 100));
					}
			}
			finally
			{
				SetWebServer(port, false);
			}
			// Disabled, nothing listens on the port any more.
			Assert.Equal(7, Run("curl", "-s -m 5 " + url).code);
			app.Ui(() => { Page.CurrentPage = page; page.Destroy(); });
		}

		[Fact]
		public void SetLicenseStoresAnyKeyButStaysUnregisteredInDialogAndTitle()
		{
			string status = null;
			app.Ui(() =>
			{
				App.WhenShown<FormLicense>(f =>
				{
					Field<TextBox>(f, "textBoxRegistrationKey").Text = "123456789";
					Field<Button>(f, "buttonRegister").PerformClick();
					status = Field<Label>(f, "labelRegistration").Text;
					f.Close();
				});
				App.Menu("Options", "License Information...");
			});
			Assert.Equal("UNRegistered", status);
			Assert.StartsWith("Lanneria 2.30 | UNRegistered", app.Ui(() => Program.MainForm.Text));

			// Opened again, the dialog shows the stored key, and still no registration.
			string key = null;
			app.Ui(() =>
			{
				App.WhenShown<FormLicense>(f =>
				{
					key = Field<TextBox>(f, "textBoxRegistrationKey").Text;
					status = Field<Label>(f, "labelRegistration").Text;
					f.Close();
				});
				App.Menu("Options", "License Information...");
			});
			Assert.Equal("123456789", key);
			Assert.Equal("UNRegistered", status);
			Assert.False(Registration.IsRegistered());
		}

		[Fact]
		public void UnregisteredMonitoringStopsTwoHoursAfterItsStartWithAMessage()
		{
			DateTime start = MonitorClock.StartTime;
			try
			{
				// The minute timer's handler is called by hand: its tick is a minute away.
				// Just under two hours: the minute tick counts on.
				int before = 0, after = 0;
				app.Ui(() =>
				{
					MonitorClock.StartTime = DateTime.Now.AddMinutes(-119);
					before = MonitorClock.GetMinuteCounter();
					MonitorTimers.OnMinuteTick(null, null);
					after = MonitorClock.GetMinuteCounter();
				});
				Assert.Equal(before + 1, after);
				Assert.True(app.Ui(() => MonitorTimers.MinuteTimer.Enabled));

				// Past two hours: the tick stops the minute timer and says so.
				string message = null;
				app.Ui(() =>
				{
					MonitorClock.StartTime = DateTime.Now.AddMinutes(-121);
					before = MonitorClock.GetMinuteCounter();
					WhenTitled("Lanneria | UNRegistered version", f => { message = Field<string>(f, "msgbox_text"); f.Close(); });
					MonitorTimers.OnMinuteTick(null, null);
					after = MonitorClock.GetMinuteCounter();
				});
				Assert.StartsWith("The monitor function has stopped.", message);
				Assert.False(app.Ui(() => MonitorTimers.MinuteTimer.Enabled));
				Assert.Equal(before, after);
			}
			finally
			{
				app.Ui(() => { MonitorClock.StartTime = start; MonitorTimers.MinuteTimer.Enabled = true; });
			}
		}

		[Fact]
		public void AboutHelpPopupTestAndTestFormOpenAgainAfterClosing()
		{
			// Help, About twice: the one About form shows the title with the version.
			for (int i = 0; i < 2; i++)
			{
				string title = null;
				app.Ui(() =>
				{
					App.WhenShown<FormAbout>(f => { title = Field<Label>(f, "labelTitle").Text; Field<Button>(f, "buttonOk").PerformClick(); });
					App.Menu("Help", "About...");
				});
				Assert.Equal("Lanneria 2.30", title);
			}

			// Help, Contents hands the shipped help file to the help viewer.
			string viewer = Path.Combine(Path.GetTempPath(), "help-viewer.sh");
			string opened = viewer + ".out";
			File.Delete(opened);
			File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" > " + opened + ".tmp; mv " + opened + ".tmp " + opened + "\n");
			Run("chmod", "+x " + viewer);
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
			try
			{
				app.Ui(() => App.Menu("Help", "Contents"));
				Assert.True(SpinWait.SpinUntil(() => File.Exists(opened), 5000));
			}
			finally
			{
				Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
			}
			string chm = File.ReadAllText(opened).Trim();
			File.Delete(opened);
			File.Delete(viewer);
			Assert.EndsWith("/Documentation/Lanneria.chm", chm);
			Assert.Equal("ITSF", new string(File.ReadAllBytes(chm).Take(4).Select(b => (char)b).ToArray()));

			// Debug, Popup test; the user closes the popup window; the next popup shows again.
			FormPopupWindow popup = Program.PopupWindowForm;
			app.Ui(() => App.Menu("Options", "Debug", "Popup test"));
			Assert.True(app.Ui(() => popup.Visible));
			app.Ui(() => popup.Close());
			Assert.False(app.Ui(() => popup.IsDisposed || popup.Visible));
			app.Ui(() => App.Menu("Options", "Debug", "Popup test"));
			Assert.True(app.Ui(() => popup.Visible));
			Assert.Contains("asdaad", app.Ui(() => Field<RichTextBox>(popup, "richTextBoxAlarm").Text));
			app.Ui(() => Field<Button>(popup, "buttonDone").PerformClick());
			Assert.False(app.Ui(() => popup.Visible));
			app.Ui(() => Program.MainForm.WindowState = FormWindowState.Normal);

			// Debug, Test form twice: its button closes it.
			for (int i = 0; i < 2; i++)
			{
				bool shown = false;
				app.Ui(() =>
				{
					App.WhenShown<FormTest>(f => { shown = true; Field<Button>(f, "closeButton").PerformClick(); });
					App.Menu("Options", "Debug", "Test form...");
				});
				Assert.True(shown);
			}
		}
	}
}
