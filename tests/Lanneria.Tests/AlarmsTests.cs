using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Lanneria;
using Xunit;

namespace Lanneria.Tests
{
	/// <summary>
	/// Alarms, recipient lists and the test mail, segment discovery.
	/// </summary>
	[Collection("App")]
	public class AlarmsTests
	{
		readonly App app;

		public AlarmsTests(App app) { this.app = app; }

		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static T Get<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Any);
				if (f != null) return (T)f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		[DllImport("libc")] static extern int dup(int fd);
		[DllImport("libc")] static extern int dup2(int fd, int to);

		/// <summary>Runs the code with the standard error of the process, where the beep stand-in rings, going to the file.</summary>
		static void WithStandardErrorTo(string file, Action code)
		{
			using (FileStream log = File.Create(file))
			{
				int saved = dup(2);
				dup2((int)log.SafeFileHandle.DangerousGetHandle(), 2);
				try { code(); }
				finally { dup2(saved, 2); }
			}
		}

		static int FreePort()
		{
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		/// <summary>
		/// Debian's aiosmtpd on 127.0.0.1 with a handler that writes each mail it receives, with
		/// the recipients of its envelope, to mail.txt in dir.
		/// </summary>
		static Process StartSmtpServer(string dir, int port)
		{
			File.WriteAllText(Path.Combine(dir, "record.py"),
				"class Record:\n" +
				"    def __init__(self, path): self.path = path\n" +
				"    @classmethod\n" +
				"    def from_cli(cls, parser, *args): return cls(*args)\n" +
				"    async def handle_DATA(self, server, session, envelope):\n" +
				"        with open(self.path, 'a') as f:\n" +
				"            f.write('RCPT ' + ' '.join(envelope.rcpt_tos) + '\\n' + envelope.content.decode('ascii', 'replace') + '\\n.\\n')\n" +
				"        return '250 OK'\n");
			var start = new ProcessStartInfo("/usr/bin/python3",
				"-m aiosmtpd -n -l 127.0.0.1:" + port + " -c record.Record " + Path.Combine(dir, "mail.txt"))
			{ UseShellExecute = false, WorkingDirectory = dir };
			start.EnvironmentVariables["PYTHONPATH"] = dir;
			Process server = Process.Start(start);
			for (int i = 0; i < 50; i++)
			{
				try { using (var c = new TcpClient("127.0.0.1", port)) return server; }
				catch (SocketException) { Thread.Sleep(100); }
			}
			server.Kill();
			throw new Exception("aiosmtpd did not start");
		}

		static string NewDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "alarms" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Like App.WaitFor, but false instead of waiting for ever when the UI thread hangs.
		/// </summary>
		static bool WaitWithoutHanging(Func<bool> condition, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (DateTime.Now < end)
			{
				IAsyncResult asked = Program.MainForm.BeginInvoke(condition);
				if (!asked.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(seconds))) return false;
				if ((bool)Program.MainForm.EndInvoke(asked)) return true;
				Thread.Sleep(200);
			}
			return false;
		}

		static string ReadOrEmpty(string path) => File.Exists(path) ? File.ReadAllText(path) : "";

		/// <summary>Adds a recipient list through Options, Recipient Lists and its Add button.</summary>
		void AddRecipientList(string name, string recipients)
		{
			app.Ui(() =>
			{
				App.WhenShown<FormMailLists>(lists =>
				{
					App.WhenShown<FormMailAddresses>(f =>
					{
						Get<TextBox>(f, "textBoxName").Text = name;
						Get<TextBox>(f, "textBoxEMailAddresses").Text = recipients;
						Get<Button>(f, "buttonOk").PerformClick();
					});
					Get<Button>(lists, "buttonAdd").PerformClick();
					lists.Close();
				});
				App.Menu("Options", "Recipient Lists...");
			});
		}

		[Fact]
		public void AServiceGoingDownFiresEveryAlarmAction()
		{
			string dir = NewDir();
			string program = Path.Combine(dir, "alarmprog");
			string argsFile = Path.Combine(dir, "args.txt");
			File.WriteAllText(program, "#!/bin/sh\necho \"$@\" > " + argsFile + "\n");
			Process.Start("chmod", "+x " + program).WaitForExit();
			int smtpPort = FreePort();
			Process smtp = StartSmtpServer(dir, smtpPort);
			var tcp = new TcpListener(IPAddress.Loopback, 0);
			tcp.Start();
			int tcpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
			NetworkService service = null;
			try
			{
				string listName = "down" + tcpPort;
				AddRecipientList(listName, "first@one.test;second@two.test;third@three.test");
				RecipientList2 list = app.Ui(() => Program.MibLoader.ObjectTree.Cast<RecipientList2>().Single(l => l.Name == listName));

				// A node placed on a segment of a new page, its interface on 127.0.0.1, and a Tcp
				// service on it.
				app.Ui(() =>
				{
					App.PageMenu("New page");
					App.PageMenu("Add segment");
					App.PageMenu("Add node");
					Program.MainForm.nodeNameTextBox.Text = "127.0.0.1";
					App.Raise(Program.MainForm.nodeNameTextBox, "OnKeyUp", new KeyEventArgs(Keys.D1));
					App.WhenShown<FormMonitorTcp>(f =>
					{
						Get<TextBox>(f, "textBoxName").Text = "alarmtcp";
						Get<TextBox>(f, "textBoxPort").Text = tcpPort.ToString();
						Get<TextBox>(f, "textBoxRetries").Text = "1";
						Get<TextBox>(f, "textBoxInterval").Text = "1";
						Get<CheckBox>(f, "AlarmsPanelCheck").Checked = true;
						Get<CheckBox>(f, "BeepSpeakerCheck").Checked = true;
						Get<CheckBox>(f, "RestoreWindowCheck").Checked = true;
						Get<CheckBox>(f, "RunProgramCheck").Checked = true;
						Get<TextBox>(f, "ProgramNameBox").Text = program;
						Get<CheckBox>(f, "SendMailCheck").Checked = true;
						Get<CheckBox>(f, "checkBoxPopup").Checked = true;
						Get<ComboBox>(f, "RecipientListsBox").SelectedItem = list;
						Get<TextBox>(f, "SmtpServerBox").Text = "127.0.0.1";
						Get<TextBox>(f, "SmtpPortBox").Text = smtpPort.ToString();
						Get<Button>(f, "buttonOk").PerformClick();
					});
					App.ServiceMenu("Tcp");
				});
				service = app.Ui(() => NetworkService.Instances.Cast<NetworkService>().Single(s => s.Parent == HostItem.Current && s.GetDescription() == "alarmtcp"));

				// Delete clicked while the scan for the list's users still runs keeps the list
				// that the service mails.
				app.Ui(() =>
				{
					App.WhenShown<FormMailLists>(lists =>
					{
						var click = new System.Windows.Forms.Timer { Interval = 1 };
						click.Tick += (s, e) => { click.Dispose(); Get<Button>(lists, "buttonDelete").PerformClick(); };
						click.Start();
						Thread.Sleep(50);
						Get<ListBox>(lists, "listBoxMailLists").SelectedItem = list;
						lists.Close();
					});
					App.Menu("Options", "Recipient Lists...");
				});
				Assert.Contains(list, app.Ui(() => Program.MibLoader.ObjectTree.Cast<RecipientList2>().ToList()));

				// Polled while the port listens it is Up; then the listener goes and the next
				// poll gets no answer before the one after it: Down.
				app.Ui(() => service.Connect());
				Assert.True(app.WaitFor(() => service.GetStatus() == StatusIndicator.Up, 5));
				tcp.Stop();
				string beeps = Path.Combine(dir, "beeps.txt");
				WithStandardErrorTo(beeps, () =>
				{
					app.Ui(() => service.Connect());
					Thread.Sleep(300);
					app.Ui(() => service.Connect());
					Assert.Equal(StatusIndicator.Down, app.Ui(() => service.GetStatus()));
					// the program runs after the beep
					Assert.True(app.WaitFor(() => ReadOrEmpty(argsFile) != "", 10), "the program did not run");
				});
				Assert.Contains("Beep 500 Hz 50 ms", File.ReadAllText(beeps));

				Assert.Contains("alarmtcp) on network New Page\tStatus changed from UP to DOWN", app.Ui(() => Program.MainForm.alarmsTextBox.Text));
				Assert.Contains(" alarmtcp 127.0.0.1 ", ReadOrEmpty(argsFile));
				Assert.EndsWith(" New-Page UP DOWN\n", ReadOrEmpty(argsFile));
				string popup = app.Ui(() => Get<RichTextBox>(Program.PopupWindowForm, "richTextBoxAlarm").Text);
				Assert.Contains("Service: alarmtcp", popup);
				Assert.Contains("Status changed from UP to DOWN", popup);
				Assert.True(app.WaitFor(() => ReadOrEmpty(Path.Combine(dir, "mail.txt")).Contains("\n.\n"), 10), "no mail arrived");
				string mail = ReadOrEmpty(Path.Combine(dir, "mail.txt"));
				Assert.StartsWith("RCPT first@one.test second@two.test third@three.test\n", mail);
				Assert.Contains("To: <first@one.test>, <second@two.test>, <third@three.test>", mail);
				Assert.Contains("Service: alarmtcp", mail);
				app.Ui(() => Get<Button>(Program.PopupWindowForm, "buttonDone").PerformClick());

				// Back Up: the change comes from the connect callback on a socket thread. The popup
				// shows the main window too, so here it is off; the window is hidden, as minimizing
				// hides it, and Restore window shows it. Mail is off too, so that no mail is still
				// being sent when the mail server is stopped below.
				app.Ui(() => { service.context.Alarm.PopupWindow = false; service.context.Alarm.SendMail = false; Program.MainForm.Hide(); });
				tcp = new TcpListener(IPAddress.Loopback, tcpPort);
				tcp.Start();
				app.Ui(() => service.Connect());
				Assert.True(WaitWithoutHanging(() => Program.MainForm.alarmsTextBox.Text.Contains("alarmtcp) on network New Page\tStatus changed from DOWN to UP"), 10), "no alarm for the way back Up, or the program hangs");
				Assert.True(app.Ui(() => Program.MainForm.Visible), "the window was not restored");
			}
			finally
			{
				app.Ui(() => Program.MainForm.Show());
				// The service goes, so later polls of the closed port raise no more alarms.
				if (service != null) app.Ui(() => service.Remove());
				tcp.Stop();
				smtp.Kill();
			}
		}

		[Fact]
		public void RecipientListsAddChangeAndOnlyOneThatNoServiceOrSegmentUsesCanBeDeleted()
		{
			string name = "spare" + Environment.TickCount;
			AddRecipientList(name, "a@a.test");
			AddRecipientList("segment" + name, "s@s.test");
			RecipientList2 spare = app.Ui(() => Program.MibLoader.ObjectTree.Cast<RecipientList2>().Single(l => l.Name == name));
			RecipientList2 segmentList = app.Ui(() => Program.MibLoader.ObjectTree.Cast<RecipientList2>().Single(l => l.Name == "segment" + name));
			RecipientList2 used = app.Ui(() => Program.AlarmSettings.Alarm.MailSettings.SelectedList);
			string usedBy = null, usedBySegment = null, segmentLine = null;
			app.Ui(() =>
			{
				// A segment whose alarm mails the second list, set through its Alarms button.
				App.PageMenu("New page");
				App.PageMenu("Add segment");
				segmentLine = "Segment " + Segment.SelectedSegment.View.Text + " on page " + Page.CurrentPage.Title;
				App.WhenShown<FormAlarmsSegment>(f =>
				{
					Get<ComboBox>(f, "RecipientListsBox").SelectedItem = segmentList;
					Get<Button>(f, "buttonOk").PerformClick();
				});
				Get<Button>(Program.MainForm, "segmentAlarmsButton").PerformClick();
			});
			app.Ui(() =>
			{
				App.WhenShown<FormMailLists>(lists =>
				{
					ListBox box = Get<ListBox>(lists, "listBoxMailLists");
					App.WhenShown<FormMailAddresses>(f =>
					{
						Get<TextBox>(f, "textBoxEMailAddresses").Text = "b@b.test;c@c.test";
						Get<Button>(f, "buttonOk").PerformClick();
					});
					box.SelectedItem = spare;
					Get<Button>(lists, "buttonEdit").PerformClick();
					// Edit refreshes the box; the list the defaults use stays after Delete, the
					// spare one goes.
					box.SelectedItem = used;
					usedBy = Get<TextBox>(lists, "textBoxNodes").Text;
					Get<Button>(lists, "buttonDelete").PerformClick();
					box.SelectedItem = segmentList;
					usedBySegment = Get<TextBox>(lists, "textBoxNodes").Text;
					Get<Button>(lists, "buttonDelete").PerformClick();
					box.SelectedItem = spare;
					Get<Button>(lists, "buttonDelete").PerformClick();
					lists.Close();
				});
				App.Menu("Options", "Recipient Lists...");
			});
			Assert.Equal("b@b.test;c@c.test", spare.Recipients.Text);
			Assert.Contains("Default Service properties", usedBy);
			Assert.Equal(segmentLine, usedBySegment.Trim());
			Assert.Contains(used, app.Ui(() => Program.MibLoader.ObjectTree.Cast<RecipientList2>().ToList()));
			Assert.Contains(segmentList, app.Ui(() => Program.MibLoader.ObjectTree.Cast<RecipientList2>().ToList()));
			Assert.DoesNotContain(spare, app.Ui(() => Program.MibLoader.ObjectTree.Cast<RecipientList2>().ToList()));
		}

		[Fact]
		public void TheMailTabTestButtonSendsATestMailAndShowsTheReplies()
		{
			string dir = NewDir();
			int port = FreePort();
			Process smtp = StartSmtpServer(dir, port);
			try
			{
				AddRecipientList("test" + port, "x@x.test;y@y.test");
				string replies = null;
				app.Ui(() =>
				{
					App.WhenShown<FormDefaultServiceProperties>(f =>
					{
						Get<TabControl>(f, "MainTabs").SelectedTab = Get<TabPage>(f, "tabPageMail");
						ComboBox lists = Get<ComboBox>(f, "RecipientListsBox");
						lists.SelectedItem = lists.Items.Cast<RecipientList2>().Single(l => l.Name == "test" + port);
						Get<TextBox>(f, "SmtpServerBox").Text = "127.0.0.1";
						Get<TextBox>(f, "SmtpPortBox").Text = port.ToString();
						Get<Button>(f, "MailTestButton").PerformClick();
						// The replies come while the dialog stays open; then Cancel.
						var wait = new System.Windows.Forms.Timer { Interval = 200 };
						int ticks = 0;
						wait.Tick += (s, e) =>
						{
							replies = Get<RichTextBox>(f, "richTextBoxMailReply").Text;
							if (replies.Contains("221") || ++ticks > 50)
							{
								wait.Dispose();
								Get<Button>(f, "buttonCancel").PerformClick();
							}
						};
						wait.Start();
					});
					App.Menu("Options", "Default service properties...");
				});
				Assert.StartsWith("Connected", replies);
				Assert.Contains("RCPT TO:<y@y.test>", replies);
				Assert.Contains("354", replies);
				Assert.Contains("221", replies);
				Assert.True(app.WaitFor(() => ReadOrEmpty(Path.Combine(dir, "mail.txt")).Contains("\n.\n"), 5), "no mail arrived");
				Assert.StartsWith("RCPT x@x.test y@y.test\n", ReadOrEmpty(Path.Combine(dir, "mail.txt")));
			}
			finally
			{
				smtp.Kill();
			}
		}

		/// <summary>File Open of a model in Models/; the current one is left with nothing to save.</summary>
		void OpenModel(string name) => app.Ui(() =>
		{
			Program.MibLoader.Modified = false;
			Program.ConfigStore.SetVersionText(Program.AppVersion);
			App.WhenFileDialog(name);
			App.Menu("File", "Open...");
		});

		/// <summary>
		/// A model without recipient lists whose defaults mail none (index -1): the lists dialog
		/// opens, and the defaults dialog sends its test mail and saves without a list.
		/// </summary>
		[Fact]
		public void AModelWithoutRecipientListsOpensTheListsAndTheDefaultsSendAndSave()
		{
			string dir = NewDir();
			int port = FreePort();
			Process smtp = StartSmtpServer(dir, port);
			string models = Program.ModelsPath.Replace('\\', '/'), name = "nolists" + port + ".mdl";
			File.WriteAllText(models + name, Regex.Replace(File.ReadAllText(models + "Sample1.mdl"), "<recipientLists>.*</recipientLists>", "<recipientLists />", RegexOptions.Singleline)
				.Replace("<indexOfRecipients>0<", "<indexOfRecipients>-1<"));
			try
			{
				bool listsShown = false, saved = false;
				string replies = null;
				OpenModel(name);
				Assert.Equal(0, app.Ui(() => Program.MibLoader.ObjectTree.Count));
				// A segment added there starts its alarm without a list.
				int segments = app.Ui(() => Page.CurrentPage.Segments.Count);
				app.Ui(() => App.PageMenu("Add segment"));
				Assert.Equal(segments + 1, app.Ui(() => Page.CurrentPage.Segments.Count));
				app.Ui(() =>
				{
					App.WhenShown<FormMailLists>(f => { listsShown = true; f.Close(); });
					App.Menu("Options", "Recipient Lists...");
				});
				Assert.True(listsShown, "the recipient lists dialog did not open");
				app.Ui(() =>
				{
					App.WhenShown<FormDefaultServiceProperties>(f =>
					{
						Get<TabControl>(f, "MainTabs").SelectedTab = Get<TabPage>(f, "tabPageMail");
						Get<TextBox>(f, "SmtpPortBox").Text = port.ToString();
						Get<Button>(f, "MailTestButton").PerformClick();
						var wait = new System.Windows.Forms.Timer { Interval = 200 };
						int ticks = 0;
						wait.Tick += (s, e) =>
						{
							replies = Get<RichTextBox>(f, "richTextBoxMailReply").Text;
							if (!replies.Contains("QUIT") && ++ticks <= 50) return;
							wait.Dispose();
							Get<Button>(f, "buttonOk").PerformClick();
							saved = f.DialogResult == DialogResult.OK;
							if (!saved) Get<Button>(f, "buttonCancel").PerformClick();
						};
						wait.Start();
					});
					App.Menu("Options", "Default service properties...");
				});
				Assert.True(saved, "OK did not save the defaults");
				// No list, no recipient: the server refuses the DATA and ends the session itself.
				Assert.StartsWith("Connected", replies);
				Assert.Contains("503", replies);
				Assert.Contains("QUIT", replies);
				Assert.Equal(port, app.Ui(() => Program.AlarmSettings.Alarm.MailSettings.SmtpPort));
			}
			finally
			{
				smtp.Kill();
				File.Delete(models + name);
				// The sample model, with its default list, for the other tests.
				OpenModel("Sample1.mdl");
			}
		}

		[Fact]
		public void DiscoveryOfALoopbackSegmentListsLocalhostAndRaisesTheSegmentAlarmOnce()
		{
			Segment segment = null;
			string name = "loop" + Environment.TickCount;
			app.Ui(() =>
			{
				App.PageMenu("New page");
				App.PageMenu("Add segment");
				segment = Segment.SelectedSegment;
				Get<TextBox>(Program.MainForm, "segmentNameTextBox").Text = name;
				Get<TextBox>(Program.MainForm, "networkAddressTextBox").Text = "127.0.0.0";
				Get<TextBox>(Program.MainForm, "netMaskTextBox").Text = "255.255.255.248";
				App.WhenShown<FormAlarmsSegment>(f =>
				{
					Get<CheckBox>(f, "AlarmsPanelCheck").Checked = true;
					Get<CheckBox>(f, "checkBoxPopup").Checked = true;
					Get<Button>(f, "buttonOk").PerformClick();
				});
				Get<Button>(Program.MainForm, "segmentAlarmsButton").PerformClick();
			});
			Assert.True(app.Ui(() => segment.Monitor.AddToWindow));

			app.Ui(() => Program.MainForm.discoverButton.PerformClick());
			// Selecting the segment again shows its running discovery.
			app.Ui(() => Segment.SelectedSegment = segment);
			Assert.Equal("Stop", app.Ui(() => Program.MainForm.discoverButton.Text));
			Assert.True(app.WaitFor(() => !segment.discoveryTimer.Enabled, 10));
			Assert.Equal("Discover", app.Ui(() => Program.MainForm.discoverButton.Text));

			ListViewItem[] shown = app.Ui(() => Program.MainForm.discoveredNodesListView.Items.Cast<ListViewItem>().ToArray());
			Assert.Equal(new[] { "127.0.0.1", "127.0.0.2", "127.0.0.3", "127.0.0.4", "127.0.0.5", "127.0.0.6" }, shown.Select(i => i.Text).OrderBy(s => s));
			Assert.True(app.WaitFor(() => shown.First(i => i.Text == "127.0.0.1").SubItems[1].Text == "localhost", 5));
			string panel = app.Ui(() => Program.MainForm.alarmsTextBox.Text);
			Assert.Contains("Discovery session at segment " + name, panel);
			Assert.Contains("127.0.0.6\t", panel);
			Assert.Contains("Discovery session at segment " + name, app.Ui(() => Get<RichTextBox>(Program.PopupWindowForm, "richTextBoxAlarm").Text));
			app.Ui(() => Get<Button>(Program.PopupWindowForm, "buttonDone").PerformClick());

			// File New destroys the segment with the nodes that its sweep notified: no alarm again.
			app.Ui(() =>
			{
				Program.MibLoader.Modified = false;
				App.Menu("File", "New");
			});
			Assert.DoesNotContain("Discovery session at segment " + name, app.Ui(() => Get<RichTextBox>(Program.PopupWindowForm, "richTextBoxAlarm").Text));
		}
	}
}
