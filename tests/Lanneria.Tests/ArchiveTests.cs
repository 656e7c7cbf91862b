using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Lanneria;
using Xunit;

namespace Lanneria.Tests
{
	/// <summary>
	/// Day files and the Graph tab, reports. The polling runs through MonitorTimers' own
	/// tick handlers, one call per minute, against a TCP service on 127.0.0.1 whose listener (a
	/// python3 process) the test opens and closes; the real timers stay off meanwhile.
	/// </summary>
	[Collection("App")]
	public class ArchiveTests
	{
		readonly App app;
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public ArchiveTests(App app) { this.app = app; }

		[Fact]
		public void PollingWritesTheDayFileAndTheGraphShowsItsMinAvgMaxAndLast()
		{
			using (var run = new Polling(app, 1))
			{
				run.Counter(599);
				run.Ticks(2, true);     // polls at 600 and 601 answer
				run.Ticks(1, false);    // the poll at 602 is refused
				run.Ticks(2, true);     // the poll at 603 answers; the tick at 604 reports it

				// The user opens the Graph tab, picks today in Dates and the service in Services.
				app.Ui(() =>
				{
					TabPage graph = (TabPage)Program.GraphView;
					((TabControl)graph.Parent).SelectedTab = graph;
					HostItem.Current = run.Host;
					ListBox dates = Program.MainForm.responseDatesListBox;
					int today = dates.Items.IndexOf(DateTime.Today.ToShortDateString());
					Assert.True(today >= 0, "today is not in the Dates list");
					if (dates.SelectedIndex == today) dates.SelectedIndex = -1;
					dates.SelectedIndex = today;
				});
				ArrayList pending = (ArrayList)typeof(PingGraph).GetField("entries", Any).GetValue(null);
				Assert.True(app.WaitFor(() => PingGraph.GetCurrentDay() == DateTime.Today && pending.Count == 0, 5), "the graph did not take today");
				app.Ui(() => Program.MainForm.graphServicesListBox.SelectedItem = run.Service);
				Assert.True(app.WaitFor(() => PingGraph.GetCurrentTarget() == run.Service && pending.Count == 0, 5), "the graph did not draw the service");

				// The graph's reader has written the last minute's row before reading the file.
				Assert.Equal(new[] { 600, 601, 602, 603 }, run.Rows(DateTime.Today).Keys.ToArray());
				Assert.Equal("-1\t1", run.Rows(DateTime.Today)[602]);
				long[] up = run.UpValues(DateTime.Today, 600, 601, 603);
				string avg = ((long)Math.Round((double)up.Sum() / up.Length)).ToString();
				string[] expected = { "Last : " + up[2], "Min : " + up.Min(), "Avg : " + avg, "Max : " + up.Max() };
				Assert.Equal(expected, app.Ui(() => new[] { Program.MainForm.lastValueLabel.Text, Program.MainForm.minimumLabel.Text, Program.MainForm.averageLabel.Text, Program.MainForm.maximumLabel.Text }));
				Assert.Equal("Avg: " + avg, app.Ui(() => Program.MainForm.averageLineLabel.Text));
			}
		}

		[Fact]
		public void ReportOverTwoDaysGivesMinMaxAvgAndSharesAndSavesTheWindowText()
		{
			// Interval 2, a start time in the first day and an end time in the last day, so the
			// shares count polls, not minutes, and the start offset holds over two days.
			using (var run = new Polling(app, 2))
			{
				DateTime yesterday = DateTime.Today.AddDays(-1);
				app.Ui(() => { StatusNotifier.Update(); Program.TodayArchive.BuildResponseFileName(yesterday); });
				run.Counter(1137);
				run.Ticks(4, true);     // polls at 1138 and 1140 answer
				run.Ticks(2, false);    // the poll at 1142 is refused
				run.Ticks(2, true);     // the poll at 1144 answers; 1145 reports it
				app.Ui(() => { StatusNotifier.Update(); Program.TodayArchive.BuildResponseFileName(DateTime.Today); });
				run.Counter(599);
				run.Ticks(5, true);     // polls at 600 and 602 answer; 604 writes 602

				Assert.Equal("-1\t1", run.Rows(yesterday)[1142]);
				long[] up = run.UpValues(yesterday, 1140, 1144).Concat(run.UpValues(DateTime.Today, 600)).ToArray();
				Assert.True(run.Rows(DateTime.Today).ContainsKey(602));
				int polls = (1440 + 600 - 1140) / 2 + 1;
				string[] expected = { up.Min().ToString(), up.Max().ToString(), Math.Round((double)up.Sum() / up.Length).ToString(),
					(3.0 / polls * 100).ToString("F2"), (1.0 / polls * 100).ToString("F2"), (100 - (3.0 / polls * 100 + 1.0 / polls * 100)).ToString("F2") };

				string reportText = null, oneDay = null, reports = Program.ReportsPath.Replace('\\', '/');
				Assert.True(Directory.Exists(reports), "Reports/ is not laid out beside bin/");
				string savedTo = Path.Combine(reports, "archive-report.txt");
				File.Delete(savedTo);
				app.Ui(() =>
				{
					WhenReady<FormReports>(f => f.StartDateCombo.Items.Count > 0, f =>
					{
						try
						{
							f.StartDateCombo.SelectedIndex = f.StartDateCombo.Items.IndexOf(yesterday.ToShortDateString());
							f.EndDateCombo.SelectedIndex = f.EndDateCombo.Items.IndexOf(DateTime.Today.ToShortDateString());
							f.StartTimeBox.Text = "19:00";
							f.EndTimeBox.Text = "10:01";
							f.AllServicesRadio.Checked = true;
							f.IncludeHeaderCheck.Checked = true;
							((Button)typeof(FormReports).GetField("buttonCreate", Any).GetValue(f)).PerformClick();
							reportText = f.ReportOutput.Text;
							App.WhenFileDialog(savedTo);
							((Button)typeof(FormReports).GetField("buttonSave", Any).GetValue(f)).PerformClick();
							// One day, from 10:01, off the 2-minute grid, to 10:02: the polls at 600
							// and 602, both up, as the start rounds down over several days.
							f.StartDateCombo.SelectedIndex = f.EndDateCombo.SelectedIndex;
							f.StartTimeBox.Text = "10:01";
							f.EndTimeBox.Text = "10:02";
							((Button)typeof(FormReports).GetField("buttonCreate", Any).GetValue(f)).PerformClick();
							oneDay = f.ReportOutput.Text;
						}
						finally { f.Close(); }
					});
					App.Menu("Options", "Reports...");
				});

				Assert.Contains("Report Start Date : \t" + yesterday.ToShortDateString(), reportText);
				string row = reportText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).Single(l => l.StartsWith("  " + run.Service.GetDescription()));
				Assert.Equal(expected, row.Split('\t').Skip(1).ToArray());
				row = oneDay.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).Single(l => l.StartsWith("  " + run.Service.GetDescription()));
				Assert.Equal(new[] { "100.00", "0.00", "0.00" }, row.Split('\t').Skip(4).ToArray());
				Assert.Equal(reportText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None), File.ReadAllLines(savedTo));
			}
		}

		[Fact]
		public void DayListIsInDateOrderAMissingDayStaysMissingAndTheGraphDrawsTheNewestRequest()
		{
			// Day files made by the program's own writer, oldest first, for days no other test uses.
			var days = Enumerable.Range(20, 12).Select(n => DateTime.Today.AddDays(-n)).Reverse().ToArray();
			var files = new ArrayList();
			using (var run = new Polling(app, 1))
			{
				try
				{
					app.Ui(() =>
					{
						foreach (DateTime day in days)
						{
							var writer = new StatusNotifier();
							files.Add(writer.BuildResponseFileName(day).Replace('\\', '/'));
							writer.WriteHeader();
						}
					});
					DateTime[] listed = app.Ui(() => ResponseArchive.GetResponseFiles()).Select(d => Convert.ToDateTime((string)d)).ToArray();
					Assert.Equal(listed.OrderBy(d => d).ToArray(), listed);
					Assert.Subset(listed.ToHashSet(), days.ToHashSet());

					// The graph asked for a day without a file reads nothing and makes no file.
					string missing = app.Ui(() => new StatusNotifier().BuildResponseFileName(DateTime.Today.AddDays(7))).Replace('\\', '/');
					ArrayList pending = (ArrayList)typeof(PingGraph).GetField("entries", Any).GetValue(null);
					app.Ui(() => PingGraph.AddEntry(run.Service, DateTime.Today.AddDays(7)));
					Assert.True(app.WaitFor(() => pending.Count == 0, 5), "the graph did not take the request");
					Assert.False(File.Exists(missing), "reading a missing day created " + missing);

					// A day file whose last row was cut short, without a tab, fails its redraw; the
					// graph still takes that request, and draws those after it.
					File.AppendAllText((string)files[2], "7" + Environment.NewLine);
					app.Ui(() => PingGraph.AddEntry(run.Service, days[2]));
					Assert.True(app.WaitFor(() => pending.Count == 0, 5), "the graph kept the request of a day file with a short row");

					// Of three quick requests the graph draws the newest.
					NetworkService second = run.Add("archive second"), third = run.Add("archive third");
					app.Ui(() =>
					{
						PingGraph.AddEntry(run.Service, days[0]);
						PingGraph.AddEntry(second, days[1]);
						PingGraph.AddEntry(third, DateTime.Today);
					});
					Assert.True(app.WaitFor(() => pending.Count == 0, 5), "the graph did not take the requests");
					Assert.Same(third, app.Ui(() => PingGraph.GetCurrentTarget()));
					Assert.Equal(DateTime.Today, app.Ui(() => PingGraph.GetCurrentDay()));
				}
				finally
				{
					foreach (string file in files) File.Delete(file);
				}
			}
		}

		/// <summary>
		/// A page with one node whose interface 127.0.0.1 carries a TCP service on a free port,
		/// polled only by the minute ticks the test drives.
		/// </summary>
		class Polling : IDisposable
		{
			readonly App app;
			readonly int port;
			readonly int interval;
			int counterBefore;
			bool minuteTimerBefore;
			Process listener;
			public Page Page;
			Page pageBefore;
			public readonly HostItem Host;
			public readonly NetworkService Service;

			public Polling(App app, int interval)
			{
				this.app = app;
				this.interval = interval;
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				app.Ui(() =>
				{
					counterBefore = MonitorClock.minuteCounter;
					minuteTimerBefore = MonitorTimers.MinuteTimer.Enabled;
					MonitorClock.StopTimers();
				});
				// As the sample page is built: a segment, a node above it joined to it, its
				// interface labelled with the address.
				Host = app.Ui(() =>
				{
					pageBefore = Page.CurrentPage;
					Page = new Page("archive page", 0, 0);
					Page.CurrentPage = Page;
					new Segment(new Point(50, 250), new Size(600, 4), Page, "archive segment");
					IconPictureBox icon = IconLoader.SelectedItem;
					Annotation node = new Annotation(icon.Image, icon.FileName, new Point(200, 300), new Size(32, 32), "archive node", Page, 1, "public");
					node.AlignToNeighbors();
					HostItem host = (HostItem)node.Children[0];
					host.SetLabel("127.0.0.1");
					return host;
				});
				Service = Add("archive tcp " + port);
			}

			/// <summary>A TCP service with an id no day file of this model holds yet.</summary>
			public NetworkService Add(string name)
			{
				return app.Ui(() =>
				{
					ushort id;
					do id = NetworkService.NextUniqueId();
					while (new[] { DateTime.Today, DateTime.Today.AddDays(-1) }.Any(d => RowsOf(d, id).Count > 0));
					var service = new HttpConnection(Host, id, port, name);
					service.context.Monitor.Enabled = true;
					service.context.Monitor.Interval = interval;
					service.context.Report.IncludeInReport = true;
					service.context.Alarm.PopupWindow = false;
					return (NetworkService)service;
				});
			}

			public void Counter(int value) => app.Ui(() => { MonitorClock.minuteCounter = value; });

			/// <summary>
			/// Runs the minute tick and, as if the minute had passed, the poll tick that connects
			/// every service; waits for an answered poll to close. By hand: the real ticks are a
			/// minute apart.
			/// </summary>
			public void Ticks(int count, bool listening)
			{
				Listen(listening);
				FieldInfo lastMinute = typeof(MonitorTimers).GetField("lastMinuteTicks", Any);
				FieldInfo closed = typeof(NetworkService).GetField("isClosed", Any);
				for (int i = 0; i < count; i++)
				{
					bool polls = app.Ui(() =>
					{
						MonitorTimers.OnMinuteTick(null, null);
						lastMinute.SetValue(null, DateTime.Now.Ticks - 600000000L);
						MonitorTimers.OnPollTick(null, null);
						MonitorTimers.PollTimer.Enabled = false;
						return MonitorClock.GetMinuteCounter() % interval == 0;
					});
					if (polls && listening)
						Assert.True(app.WaitFor(() => (bool)closed.GetValue(Service) && Service.ResponseTime > 0, 5), "the poll was not answered");
				}
			}

			void Listen(bool on)
			{
				if (on && listener == null)
				{
					listener = Process.Start(new ProcessStartInfo("python3", "-c \"import socket,time;s=socket.socket();" +
						"s.setsockopt(socket.SOL_SOCKET,socket.SO_REUSEADDR,1);s.bind(('127.0.0.1'," + port + "));" +
						"s.listen(50);print('ready',flush=True);time.sleep(60)\"")
					{ UseShellExecute = false, RedirectStandardOutput = true });
					Assert.Equal("ready", listener.StandardOutput.ReadLine());
				}
				if (!on && listener != null)
				{
					listener.Kill();
					listener.WaitForExit();
					listener = null;
				}
			}

			/// <summary>The rows of the service in the day file: minute -> "value TAB flag".</summary>
			public SortedDictionary<int, string> Rows(DateTime day) => app.Ui(() => RowsOf(day, Service.UniqueId));

			static SortedDictionary<int, string> RowsOf(DateTime day, ushort id)
			{
				var rows = new SortedDictionary<int, string>();
				string file = new StatusNotifier().BuildResponseFileName(day).Replace('\\', '/');
				if (!File.Exists(file)) return rows;
				foreach (string line in File.ReadAllLines(file).Skip(5))
				{
					string[] f = line.Split('\t');
					if (f[0] == id.ToString()) rows[int.Parse(f[1])] = f[2] + "\t" + f[3];
				}
				return rows;
			}

			/// <summary>The values of answered polls at the minutes, each checked to be up.</summary>
			public long[] UpValues(DateTime day, params int[] minutes)
			{
				var rows = Rows(day);
				return minutes.Select(m =>
				{
					string[] f = rows[m].Split('\t');
					Assert.True(long.Parse(f[0]) > 0 && f[1] == "0", "minute " + m + " is not up: " + rows[m]);
					return long.Parse(f[0]);
				}).ToArray();
			}

			public void Dispose()
			{
				Listen(false);
				app.Ui(() =>
				{
					StatusNotifier.Update();
					Page.Destroy();
					Page.CurrentPage = pageBefore;
					MonitorClock.minuteCounter = counterBefore;
					MonitorTimers.MinuteTimer.Enabled = minuteTimerBefore;
				});
			}
		}

		/// <summary>
		/// Once a form of type T shows and is ready, hands it to the user's action; a form that is
		/// not ready within 10 s is closed, so the test fails instead of waiting on it.
		/// </summary>
		static void WhenReady<T>(Func<T, bool> ready, Action<T> user) where T : Form
		{
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			int shown = 0;
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms)
				{
					if (!(form is T) || !form.Visible) continue;
					if (ready((T)form))
					{
						timer.Dispose();
						user((T)form);
					}
					else if (++shown > 50)
					{
						timer.Dispose();
						form.Close();
					}
					return;
				}
			};
			timer.Start();
		}
	}
}
