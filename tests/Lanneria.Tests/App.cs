using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanneria;
using Xunit;

namespace Lanneria.Tests
{
	/// <summary>
	/// Starts Lanneria once for the whole run the way Main does, on its own UI thread, from the
	/// layout copy that tests/run.sh lays out around bin/. The licence dialog is closed as a user
	/// would close it.
	/// </summary>
	public class App : IDisposable
	{
		static Thread uiThread;

		/// <summary>What the start left, before any test changes the shared program: per page its
		/// title, segment captions, node interface labels and memo count.</summary>
		public static string[] StartPages;
		public static bool MonitoringAtStart;
		public static string TitleAtStart;

		static readonly ManualResetEvent started = new ManualResetEvent(false);

		public App()
		{
			lock (started)
			{
				if (uiThread != null) return;
				// A user starts it from the root folder, where readme.txt is.
				Directory.SetCurrentDirectory(Path.GetDirectoryName(Application.StartupPath));
				uiThread = new Thread(() =>
				{
					WhenShown<FormLicense>(f => f.Close());
					Program.Initialize();
					StartPages = Page.Pages.Cast<Page>().Select(p => p.Title
						+ "|" + string.Join(",", p.Segments.Cast<Segment>().Select(g => g.View.Text))
						+ "|" + string.Join(",", p.Nodes.Cast<Annotation>().SelectMany(a => a.Children.Cast<HostItem>()).Select(h => h.LabelText()))
						+ "|" + p.Comments.Count).ToArray();
					MonitoringAtStart = Program.Mode == Program.ModeEnabled && MonitorTimers.MinuteTimer.Enabled;
					TitleAtStart = Program.MainForm.Text;
					started.Set();
					Application.Run(Program.MainForm);
				});
				uiThread.SetApartmentState(ApartmentState.STA);
				uiThread.IsBackground = true;
				uiThread.Start();
			}
			Assert.True(started.WaitOne(120000), "Lanneria did not start");
		}

		/// <summary>
		/// At the end of the run the program is left without unsaved changes, so that its exit
		/// does not wait at the save prompt.
		/// </summary>
		public void Dispose() => Ui(() =>
		{
			Program.MibLoader.Modified = false;
			Program.ConfigStore.SetVersionText(Program.AppVersion);
		});

		/// <summary>Runs code on the UI thread and returns its result.</summary>
		public T Ui<T>(Func<T> code)
		{
			T result = default(T);
			Exception error = null;
			Program.MainForm.Invoke((MethodInvoker)delegate
			{
				try { result = code(); } catch (Exception ex) { error = ex; }
			});
			if (error != null) throw new Exception("on the UI thread: " + error.Message, error);
			return result;
		}

		public void Ui(Action code) => Ui<object>(() => { code(); return null; });

		/// <summary>
		/// Once a form of type T shows (a modal dialog opened by what runs next on the UI thread),
		/// hands it to the user's action, as a user would fill it in and close it.
		/// </summary>
		public static void WhenShown<T>(Action<T> user) where T : Form
		{
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is T && form.Visible)
					{
						timer.Dispose();
						user((T)form);
						return;
					}
				}
			};
			timer.Start();
		}

		/// <summary>
		/// Clicks a menu item as the user does: the item of the first text in the menu, then in
		/// its submenu the next (access keys left out). Call these on the UI thread.
		/// </summary>
		public static void Click(Menu menu, params string[] texts)
		{
			foreach (string text in texts)
				menu = menu.MenuItems.Cast<MenuItem>().Single(i => i.Text.Replace("&", "") == text);
			((MenuItem)menu).PerformClick();
		}

		/// <summary>The main menu's item, e.g. Menu("File", "New").</summary>
		public static void Menu(params string[] texts) => Click(Program.MainForm.Menu, texts);

		/// <summary>The page menu's item (the drawing panel's context menu).</summary>
		public static void PageMenu(string item) => Click(Program.MainForm.pageContextMenu, item);

		/// <summary>The item of the interface's Add service menu.</summary>
		public static void ServiceMenu(string item) =>
			Click((Menu)typeof(MainForm).GetField("addServiceContextMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program.MainForm), item);

		/// <summary>Raises a control's event as the user's action does, through its protected On... method.</summary>
		public static void Raise(Control control, string method, EventArgs e) =>
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

		/// <summary>Once a file dialog shows, types the file name and presses its Save or Open button.</summary>
		public static void WhenFileDialog(string fileName)
		{
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms)
				{
					if (!form.Visible || form.GetType().Name != "DialogForm") continue;
					timer.Dispose();
					object dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
					((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = fileName;
					((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
					return;
				}
			};
			timer.Start();
		}

		/// <summary>Waits, letting the UI thread run, until the condition holds on it.</summary>
		public bool WaitFor(Func<bool> condition, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (DateTime.Now < end)
			{
				if (Ui(condition)) return true;
				Thread.Sleep(200);
			}
			return false;
		}
	}

	[CollectionDefinition("App")]
	public class AppCollection : ICollectionFixture<App> { }
}
