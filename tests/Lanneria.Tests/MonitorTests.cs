using System;
using System.Diagnostics;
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
	/// Each service type added on an interface through the popup menu and its dialog (Test
	/// button, OK), polled by the program's own minute and poll ticks against a local server until
	/// it is Up, then edited to a closed port or a request the server refuses and polled to Down or
	/// Error, then deleted.
	/// </summary>
	[Collection("App")]
	public class MonitorTests
	{
		readonly App app;

		public MonitorTests(App app) { this.app = app; }

		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		static T Get<T>(object target, string name)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, Any | BindingFlags.DeclaredOnly);
				if (field != null) return (T)field.GetValue(target);
			}
			throw new MissingFieldException(target.GetType().Name, name);
		}

		static System.Collections.Generic.IEnumerable<TextBox> Boxes(Control parent) =>
			parent.Controls.Cast<Control>().SelectMany(c => (c is TextBox ? new[] { (TextBox)c } : new TextBox[0]).Concat(Boxes(c)));

		static void SetText(object form, string box, string text) => Get<TextBox>(form, box).Text = text;

		/// <summary>Types the address into the interface's box, as its key up takes it.</summary>
		static void TypeAddress(string address)
		{
			Program.MainForm.nodeNameTextBox.Text = address;
			App.Raise(Program.MainForm.nodeNameTextBox, "OnKeyUp", new KeyEventArgs(Keys.D1));
		}

		/// <summary>
		/// A new node on the current page, connected to a second new node (which gives it its
		/// interface), selected, with its interface at 127.0.0.1.
		/// </summary>
		HostItem NewInterface() => app.Ui(() =>
		{
			// default service properties (other tests may change them): polled every minute,
			// an alarm only after three failures, no program to run
			SyncSettings defaults = Program.AlarmSettings;
			defaults.Monitor.Enabled = true;
			defaults.Monitor.Interval = 1;
			defaults.Retries = 3;
			defaults.Alarm.ProgramSettings.ProgramName = "";
			App.PageMenu("Add node");
			Annotation node = Annotation.GetCurrent();
			App.PageMenu("Add node");
			var drag = new MouseContext { MouseDownTarget = node, MoveTarget = Annotation.GetCurrent(), Button = MouseButtons.Left };
			node.EventHandlerMouseUp(drag);
			node.EventHandlerMouseDown(drag);
			TypeAddress("127.0.0.1");
			return HostItem.Current;
		});

		/// <summary>
		/// Opens the dialog from the service menu (or Edit), fills it, runs Test until the output
		/// shows <paramref name="testShows"/> (none when null), then OK. Returns the Test output.
		/// </summary>
		string Dialog<TForm>(Action open, Action<TForm> fill, string testShows) where TForm : Form
		{
			string output = null, refused = null;
			app.Ui(() =>
			{
				App.WhenShown<TForm>(f =>
				{
					// OK, and Cancel if OK leaves the dialog open, so a failure never hangs the run
					Action close = () =>
					{
						Get<Button>(f, "buttonOk").PerformClick();
						if (!f.Visible)
							return;
						refused = Get<Label>(f, "labelExplain").Text + " " + string.Join(" ", Boxes(f).Where(b => b.BackColor == Constants.HighlightColor).Select(b => b.Name + "=" + b.Text));
						Get<Button>(f, "buttonCancel").PerformClick();
					};
					try { fill(f); }
					catch (Exception ex) { refused = ex.Message; Get<Button>(f, "buttonCancel").PerformClick(); return; }
					if (testShows == null) { close(); return; }
					var box = Get<RichTextBox>(f, "richTextBoxOutput");
					Get<Button>(f, "buttonTest").PerformClick();
					DateTime end = DateTime.Now.AddSeconds(8);
					var wait = new System.Windows.Forms.Timer { Interval = 100 };
					wait.Tick += (s, e) =>
					{
						if (!box.Text.Contains(testShows) && DateTime.Now < end) return;
						wait.Dispose();
						output = box.Text;
						close();
					};
					wait.Start();
				});
				open();
			});
			Assert.True(refused == null, typeof(TForm).Name + " did not take OK: " + refused);
			return output;
		}

		NetworkService Add<TForm>(HostItem host, string menuItem, Action<TForm> fill, string testShows, out string output) where TForm : Form
		{
			int before = app.Ui(() => host.ServiceCount());
			output = Dialog<TForm>(() => App.ServiceMenu(menuItem), fill, testShows);
			Assert.Equal(before + 1, app.Ui(() => host.ServiceCount()));
			NetworkService service = app.Ui(() => (NetworkService)host.GetService(host.ServiceCount() - 1));
			// a new service starts from the default service properties
			Assert.Equal(Program.AlarmSettings.Monitor.Interval, service.context.Monitor.Interval);
			Assert.Equal(Program.AlarmSettings.Retries, service.context.Retries);
			Assert.Contains(service, app.Ui(() => Get<ListBox>(Program.MainForm, "servicesListBox").Items.Cast<object>().ToArray()));
			return service;
		}

		void Edit<TForm>(NetworkService service, Action<TForm> fill) where TForm : Form
		{
			app.Ui(() => Get<ListBox>(Program.MainForm, "servicesListBox").SelectedItem = service);
			Dialog<TForm>(() => Get<Button>(Program.MainForm, "editServiceButton").PerformClick(), fill, null);
		}

		void Delete(HostItem host, NetworkService service)
		{
			app.Ui(() =>
			{
				Get<ListBox>(Program.MainForm, "servicesListBox").SelectedItem = service;
				Get<Button>(Program.MainForm, "deleteServiceButton").PerformClick();
			});
			Assert.Equal(0, app.Ui(() => host.ServiceCount()));
			Assert.DoesNotContain(service, NetworkService.Instances.Cast<object>());
		}

		/// <summary>One minute of the program's monitor: the minute tick, then the poll ticks that
		/// spread the connects over the minute, all at once (by hand: the real ticks are a minute apart).</summary>
		void Poll() => app.Ui(() =>
		{
			MonitorTimers.OnMinuteTick(null, null);
			typeof(MonitorTimers).GetField("lastMinuteTicks", Any).SetValue(null, DateTime.Now.Ticks - 600000000L);
			MonitorTimers.OnPollTick(null, null);
		});

		/// <summary>Polls until the service shows the status (a missed reply counts at the next poll).</summary>
		void PollUntil(NetworkService service, StatusIndicator status)
		{
			for (int i = 0; i < 4 && app.Ui(() => service.GetStatus()) != status; i++)
			{
				Poll();
				app.WaitFor(() => service.GetStatus() == status, 2);
			}
			Assert.Equal(status.Label, app.Ui(() => service.GetStatus()).Label);
		}

		/// <summary>Down is the worst status, so it shows on the interface, node, page, tree and tray.</summary>
		void AssertShownDown(HostItem host)
		{
			app.Ui(() =>
			{
				Annotation node = (Annotation)host.Owner;
				Assert.Same(StatusIndicator.Down, host.GetStatus());
				Assert.Same(StatusIndicator.Down, node.Status);
				Assert.Same(StatusIndicator.Down, node.OwnerPage.Status);
				Assert.Equal(StatusIndicator.Down.ImageIndex, Get<TreeNode>(node.OwnerPage, "treeNode").ImageIndex);
				Assert.Same(StatusIndicator.Down.Icon, Program.MainForm.trayIcon.Icon);
			});
		}

		static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		static Process Start(string file, string arguments, string folder = null)
		{
			var info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			if (folder != null) info.WorkingDirectory = folder;
			Process process = Process.Start(info);
			process.OutputDataReceived += (s, e) => { };
			process.ErrorDataReceived += (s, e) => { };
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
			return process;
		}

		static void WaitForTcp(int port)
		{
			for (int i = 0; i < 50; i++)
			{
				try { using (var c = new TcpClient("127.0.0.1", port)) return; }
				catch (SocketException) { Thread.Sleep(100); }
			}
		}

		static void Stop(Process process)
		{
			try { process.Kill(); process.WaitForExit(2000); } catch (InvalidOperationException) { }
		}

		static string TempFolder()
		{
			// beside bin/, in the test run's own folder
			string folder = Path.Combine(Directory.GetCurrentDirectory(), "monitors", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		[Fact]
		public void IcmpEchoAnswersUpAndAnUnreachableAddressGoesDownAndShowsEverywhere()
		{
			HostItem host = NewInterface();
			string output;
			NetworkService service = Add<FormMonitorIcmp>(host, "Icmp", f => SetText(f, "textBoxDataSize", "31"), "Icmp echo reply", out output);
			Assert.Contains("received : Icmp echo reply, from 127.0.0.1", output);
			Assert.Equal(31, ((IcmpProbe)service).IcmpDataSize);

			PollUntil(service, StatusIndicator.Up);
			Assert.Same(StatusIndicator.Up, app.Ui(() => ((Annotation)host.Owner).Status));

			// a poll result goes to the day file at the next minute tick
			Poll();
			Poll();
			string dayFile = app.Ui(() => Get<string>(Program.TodayArchive, "fileName"));
			Assert.Contains(File.ReadAllLines(dayFile.Replace('\\', '/')), l => l.StartsWith(service.UniqueId + "\t") && l.EndsWith("\t0"));

			// an address without a route: the request is not answered
			app.Ui(() =>
			{
				TypeAddress("192.0.2.1");
			});
			PollUntil(service, StatusIndicator.Down);
			AssertShownDown(host);
			Delete(host, service);
		}

		[Fact]
		public void TcpListenerUpThenClosedPortDown()
		{
			int port = FreePort();
			Process server = Start("/usr/bin/python3", "-m http.server --bind 127.0.0.1 " + port, TempFolder());
			try
			{
				WaitForTcp(port);
				HostItem host = NewInterface();
				string output;
				NetworkService service = Add<FormMonitorTcp>(host, "Tcp", f => SetText(f, "textBoxPort", port.ToString()), "test finished", out output);
				Assert.Contains("connected to 127.0.0.1 port " + port, output);
				Assert.Contains("test finished, ok", output);
				PollUntil(service, StatusIndicator.Up);

				// the service tab and the interval of the service's own settings, not the defaults
				int closed = FreePort();
				int interval = app.Ui(() => Program.AlarmSettings.Monitor.Interval);
				Edit<FormMonitorTcp>(service, f =>
				{
					SetText(f, "textBoxPort", closed.ToString());
					SetText(f, "textBoxInterval", "2");
				});
				Assert.Equal(closed, service.Port);
				Assert.Equal(2, service.context.Monitor.Interval);
				Assert.Equal(interval, app.Ui(() => Program.AlarmSettings.Monitor.Interval));
				PollUntil(service, StatusIndicator.Down);
				AssertShownDown(host);
				Delete(host, service);
			}
			finally { Stop(server); }
		}

		/// <summary>The Tcp monitor's connection (of the Test button, of a poll) is closed once reported.</summary>
		[Fact]
		public void TcpConnectionClosedOnceReported()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				HostItem host = NewInterface();
				string output;
				NetworkService service = Add<FormMonitorTcp>(host, "Tcp", f => SetText(f, "textBoxPort", ((IPEndPoint)listener.LocalEndpoint).Port.ToString()), "test finished", out output);
				Assert.Contains("test finished, ok", output);
				PollUntil(service, StatusIndicator.Up);
				for (int i = 0; i < 2; i++)
					using (TcpClient peer = listener.AcceptTcpClient())
					{
						peer.ReceiveTimeout = 3000;
						Assert.Equal(0, peer.GetStream().Read(new byte[1], 0, 1));
					}
				Delete(host, service);
			}
			finally { listener.Stop(); }
		}

		[Fact]
		public void UrlPageUpThenMissingPageError()
		{
			int port = FreePort();
			string folder = TempFolder();
			// larger than one receive, so the answer must be gathered
			File.WriteAllText(Path.Combine(folder, "status.html"), new string('x', 5000));
			Process server = Start("/usr/bin/python3", "-m http.server --bind 127.0.0.1 " + port, folder);
			try
			{
				WaitForTcp(port);
				HostItem host = NewInterface();
				string output;
				NetworkService service = Add<FormMonitorUrl>(host, "Url", f =>
				{
					SetText(f, "textBoxPort", port.ToString());
					SetText(f, "textBoxFilename", "/status.html");
				}, "test finished", out output);
				Assert.Contains("HTTP/1.0 200 OK", output);
				Assert.Contains("test finished, ok", output);
				PollUntil(service, StatusIndicator.Up);
				Assert.EndsWith(new string('x', 5000), service.lastReply);

				Edit<FormMonitorUrl>(service, f => SetText(f, "textBoxFilename", "/missing.html"));
				PollUntil(service, StatusIndicator.Error);
				Assert.StartsWith("HTTP/1.0 404", service.GetLastError());
				Delete(host, service);
			}
			finally { Stop(server); }
		}

		/// <summary>The reply header with a body length keeps the status code as its status code.</summary>
		[Fact]
		public void HttpHeaderWithContentLengthKeepsStatusCode()
		{
			var header = new HttpResponseParser(System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 404 Not Found\r\nContent-Length: 5\r\n\r\n"));
			Assert.Equal(404, header.StatusCode);
		}

		[Fact]
		public void SmtpMailAcceptedUpThenClosedPortDown()
		{
			int port = FreePort();
			string folder = TempFolder();
			Process server = Start("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + port, folder);
			try
			{
				WaitForTcp(port);
				HostItem host = NewInterface();
				string output;
				NetworkService service = Add<FormMonitorSmtp>(host, "Smtp", f =>
				{
					SetText(f, "textBoxPort", port.ToString());
					SetText(f, "textBoxHelo", "monitor.test");
					SetText(f, "textBoxFrom", "monitor@monitor.test");
					SetText(f, "textBoxRecipients", "admin@monitor.test");
					SetText(f, "textBoxSubject", "poll");
					SetText(f, "textBoxBody", "monitor mail");
				}, "test finished", out output);
				Assert.Contains("sent : RCPT TO:<admin@monitor.test>", output);
				Assert.Contains("received : 250", output);
				Assert.Contains("test finished, ok", output);
				PollUntil(service, StatusIndicator.Up);

				Edit<FormMonitorSmtp>(service, f => SetText(f, "textBoxPort", FreePort().ToString()));
				PollUntil(service, StatusIndicator.Down);
				AssertShownDown(host);
				Delete(host, service);
			}
			finally { Stop(server); }
		}

		/// <summary>A server that answers 421 and closes: the next command's send fails, the program lives on.</summary>
		[Fact]
		public void SmtpServerClosingWith421()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var server = new Thread(() =>
			{
				using (TcpClient peer = listener.AcceptTcpClient())
					peer.GetStream().Write(System.Text.Encoding.ASCII.GetBytes("421 busy\r\n"), 0, 10);
			});
			server.Start();
			try
			{
				HostItem host = NewInterface();
				string output;
				NetworkService service = Add<FormMonitorSmtp>(host, "Smtp", f =>
				{
					SetText(f, "textBoxPort", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
					SetText(f, "textBoxHelo", "monitor.test");
					SetText(f, "textBoxFrom", "monitor@monitor.test");
					SetText(f, "textBoxRecipients", "admin@monitor.test");
				}, "sent : MAIL FROM", out output);
				Assert.Contains("received : 421 busy", output);
				Thread.Sleep(1000);
				Delete(host, service);
			}
			finally { server.Join(); listener.Stop(); }
		}

		[Fact]
		public void Pop3LoginUpThenWrongPasswordError()
		{
			int port = FreePort();
			Process server = Start("pop3-server", port + " monitor secret");
			try
			{
				WaitForTcp(port);
				HostItem host = NewInterface();
				string output;
				NetworkService service = Add<FormMonitorPop3>(host, "Pop3", f =>
				{
					SetText(f, "textBoxPort", port.ToString());
					SetText(f, "textBoxUserId", "monitor");
					SetText(f, "textBoxPassword", "secret");
				}, "test finished", out output);
				Assert.Contains("sent : pass secret", output);
				Assert.Contains("test finished, ok", output);
				PollUntil(service, StatusIndicator.Up);

				Edit<FormMonitorPop3>(service, f => SetText(f, "textBoxPassword", "wrong"));
				Assert.Equal("wrong", ((Pop3Client)service).Password);
				PollUntil(service, StatusIndicator.Error);
				Assert.StartsWith("-ERR", service.GetLastError());
				Delete(host, service);
			}
			finally { Stop(server); }
		}

		/// <summary>Test, pressed again and again against a closed port, leaves no socket open.</summary>
		[Fact]
		public void RefusedPop3TestLeavesNoSocketOpen()
		{
			string closed = FreePort().ToString();
			HostItem host = NewInterface();
			string output;
			int opened = 0;
			Delete(host, Add<FormMonitorPop3>(host, "Pop3", f =>
			{
				SetText(f, "textBoxPort", closed);
				SetText(f, "textBoxUserId", "monitor");
				SetText(f, "textBoxPassword", "secret");
				int before = Directory.GetFiles("/proc/self/fd").Length;
				for (int i = 0; i < 5; i++)
					Get<Button>(f, "buttonTest").PerformClick();
				// the refused connects end on pool threads meanwhile
				Thread.Sleep(1000);
				opened = Directory.GetFiles("/proc/self/fd").Length - before;
			}, null, out output));
			Assert.True(opened <= 1, "sockets left open: " + opened);
		}

		[Fact]
		public void SnmpValueUpThenUnknownObjectError()
		{
			string folder = TempFolder();
			File.WriteAllText(Path.Combine(folder, "snmpd.conf"), "agentaddress udp:127.0.0.1:161\nrocommunity public 127.0.0.1\n");
			var info = new ProcessStartInfo("snmpd", "-f -Lo -C -r -c " + Path.Combine(folder, "snmpd.conf")) { UseShellExecute = false, RedirectStandardOutput = true };
			info.EnvironmentVariables["SNMP_PERSISTENT_DIR"] = folder;
			Process server = Process.Start(info);
			server.BeginOutputReadLine();
			try
			{
				Thread.Sleep(1000);
				HostItem host = NewInterface();
				string output;
				// the dialog's defaults: ifInOctets of interface 1, loopback here
				NetworkService service = Add<FormMonitorSnmp>(host, "Snmp", f => { }, "test finished", out output);
				Assert.Contains("received : 1.3.6.1.2.1.2.2.1.10.1: ", output);
				Assert.Contains("test finished, ok", output);
				PollUntil(service, StatusIndicator.Up);
				// an Snmp service graphs the value, not the time
				Assert.True(app.Ui(() => service.ResponseTime) >= 0, "the value was not recorded");

				Edit<FormMonitorSnmp>(service, f => f.ObjectIdTextBox.Text = "1.3.6.1.2.1.1.99");
				Assert.Equal("1.3.6.1.2.1.1.99", ((SnmpClient)service).ObjectId);
				PollUntil(service, StatusIndicator.Error);
				Assert.Equal("noSuchName", service.GetLastError());
				Delete(host, service);
			}
			finally { Stop(server); }
		}

		[Fact]
		public void DnsAnswerUpThenUnknownNameError()
		{
			Process server = Start("dnsmasq", "-k -C /dev/null --no-resolv --no-hosts --listen-address=127.0.0.1 --bind-interfaces --port=53 --user=root --pid-file --address=/www.monitor.test/127.0.0.9 --local=/monitor.test/");
			try
			{
				Thread.Sleep(1000);
				HostItem host = NewInterface();
				string output;
				NetworkService service = Add<FormMonitorDns>(host, "Dns", f =>
				{
					SetText(f, "textBoxLookup", "www.monitor.test");
					Get<CheckBox>(f, "checkBoxRecursion").Checked = true;
				}, "test finished", out output);
				Assert.Contains("RData : 127.0.0.9.", output);
				Assert.Contains("test finished, ok", output);
				PollUntil(service, StatusIndicator.Up);
				Assert.Contains("Recursion desired : True", service.lastReply);

				Edit<FormMonitorDns>(service, f => SetText(f, "textBoxLookup", "nothing.monitor.test"));
				PollUntil(service, StatusIndicator.Error);
				Assert.Equal("Name Error", service.GetLastError());
				Delete(host, service);
			}
			finally { Stop(server); }
		}
	}
}
