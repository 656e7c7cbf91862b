using System;
using System.Diagnostics;
using System.Drawing;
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
	/// Browse in the SNMP monitor dialog opens the browser with the MIB tree from Mibs/;
	/// Get next walks the agent (Debian snmpd on 127.0.0.1); OK hands the object back.
	/// </summary>
	[Collection("App")]
	public class SnmpTests
	{
		readonly App app;

		public SnmpTests(App app) { this.app = app; }

		[Fact]
		public void BrowseBuildsTheMibTreeFromTheShippedFilesAndShowsTheSelectedObject()
		{
			Browse((monitor, browser) =>
			{
				// The browser opens on the monitor's object id, ifInOctets by default.
				Assert.Equal("1.3.6.1.2.1.2.2.1.10", app.Ui(() => monitor.ObjectIdTextBox.Text));
				Assert.Equal("ifInOctets", app.Ui(() => browser.MibTree.SelectedNode.Text));
				Assert.Equal("1.3.6.1.2.1.2.2.1.10", Box(browser, "textBoxObj"));
				Assert.Equal("ifInOctets", Box(browser, "textBoxName"));
				Assert.Equal("Counter", Box(browser, "textBoxSyntax"));
				Assert.Equal("read-only", Box(browser, "textBoxAccess"));
				Assert.Equal("RFC1213-MIB", Box(browser, "textBoxMibDefinition"));

				MibTreeNode entry = app.Ui(() => (MibTreeNode)browser.FindNodeByOid("1.3.6.1.2.1.2.2.1"));
				Assert.Equal("ifEntry", entry.Text);
				Assert.Equal("ifIndex", entry.Indexed);
				MibTreeNode mac = app.Ui(() => (MibTreeNode)browser.FindNodeByOid("1.3.6.1.2.1.2.2.1.6"));
				Assert.Equal("ifPhysAddress", mac.Text);
				Assert.Equal("PhysAddress", mac.Syntax);
			});
		}

		[Fact]
		public void GetNextWalksTheAgentFromTheSelectedObjectAndListsEachAnswer()
		{
			string dir = Path.Combine(Path.GetTempPath(), "lanneria-snmpd-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// The loopback interface has no hardware address; the agent gives it a six-byte one.
			File.WriteAllText(Path.Combine(dir, "snmpd.conf"),
				"rocommunity public 127.0.0.1\noverride .1.3.6.1.2.1.2.2.1.6.1 octet_str 0x0012abcdef01\n");
			Process agent = StartAgent(dir);
			try
			{
				Browse((monitor, browser) =>
				{
					app.Ui(() =>
					{
						browser.MibTree.SelectedNode = browser.FindNodeByTextFromRoot("ifPhysAddress");
						Field<TextBox>(browser, "textBoxRqsts").Text = "2";
						Field<Button>(browser, "butMibGetNext").PerformClick();
					});
					Assert.True(app.WaitFor(() => Lines(browser).Length == 2, 10), "answers: " + Box(browser, "textBoxResponses"));
					Assert.Equal(new[] { "1.3.6.1.2.1.2.2.1.6.1 : %00%12%AB%CD%EF%01", "1.3.6.1.2.1.2.2.1.7.1 : 1" }, app.Ui(() => Lines(browser)));
					// The walk leaves the last answer's object and instance selected.
					Assert.Equal("ifAdminStatus", app.Ui(() => browser.MibTree.SelectedNode.Text));
					Assert.Equal("1.3.6.1.2.1.2.2.1.7", Box(browser, "textBoxObj"));
					Assert.Equal("1", Box(browser, "textBoxInstance"));
				});
			}
			finally
			{
				agent.Kill();
				agent.WaitForExit(5000);
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void OkHandsTheObjectIdAndInstanceBackToTheMonitorDialog()
		{
			Browse((monitor, browser) =>
			{
				app.Ui(() =>
				{
					browser.MibTree.SelectedNode = browser.FindNodeByTextFromRoot("ifDescr");
					Field<TextBox>(browser, "textBoxInstance").Text = "1";
					Field<Button>(browser, "buttonOk").PerformClick();
				});
				Assert.True(app.WaitFor(() => !browser.Visible, 5));
				Assert.Equal("1.3.6.1.2.1.2.2.1.2", app.Ui(() => monitor.ObjectIdTextBox.Text));
				Assert.Equal("1", app.Ui(() => monitor.InstanceTextBox.Text));
			});
		}

		[Fact]
		public void BrowseReadsAMibFileOfTheUserWholeAndOpensOnTheObjectTypedInTheMonitor()
		{
			// A user's module under Mibs/, with the SMI's long form of an object identifier value,
			// a size clause, a sibling whose number begins with its neighbour's, and a last
			// definition cut short before END.
			string mib = Program.MibsPath.Replace('\\', '/') + "Application.mib";
			File.WriteAllText(mib, @"APPLICATION-MIB DEFINITIONS ::= BEGIN
appMib OBJECT IDENTIFIER ::= { iso org(3) dod(6) internet(1) private(4) enterprises(1) 9999 }
appTotal OBJECT IDENTIFIER ::= { appMib 12 }
AppName ::= OCTET STRING (SIZE (0..64))
appName OBJECT IDENTIFIER ::= { appMib 1 }
appLast OBJECT-TYPE
	SYNTAX INTEGER
	ACCESS read-only
	DESCRIPTION ""The definition ends here.""
END
");
			try
			{
				Browse((monitor, browser) =>
				{
					Assert.Equal("appName", app.Ui(() => browser.MibTree.SelectedNode.Text));
					Assert.Equal("1.3.6.1.4.1.9999.1", Box(browser, "textBoxObj"));
				}, "1.3.6.1.4.1.9999.1");
			}
			finally
			{
				File.Delete(mib);
			}
		}

		/// <summary>
		/// Builds a page with a node whose interface is 127.0.0.1 (as the local network page is
		/// built), selects it, opens Add Snmp from the node properties and clicks Browse in the
		/// dialog, after typing objectId (if given) as its object id. Both dialogs stay open while
		/// the check runs; then they are cancelled.
		/// </summary>
		void Browse(Action<FormMonitorSnmp, FormSnmpMan> check, string objectId = null)
		{
			FormMonitorSnmp monitor = null;
			FormSnmpMan browser = null;
			app.Ui(() =>
			{
				Page page = new Page("Snmp agent", 0, 0);
				Page.CurrentPage = page;
				new Segment(new Point(50, 250), new Size(600, 4), page, "Snmp segment");
				IconPictureBox icon = IconLoader.SelectedItem;
				Annotation node = new Annotation(icon.Image, icon.FileName, new Point(200, 300), new Size(32, 32), "127.0.0.1", page, 1, "public");
				node.AlignToNeighbors();
				Annotation.SetCurrent(node, node.FirstHost);

				App.WhenShown<FormMonitorSnmp>(f =>
				{
					monitor = f;
					if (objectId != null) f.ObjectIdTextBox.Text = objectId;
					App.WhenShown<FormSnmpMan>(b => browser = b);
					Field<Button>(f, "buttonBrowse").PerformClick();
				});
				// The dialog is modal: it is opened after this call returns, so the test thread
				// can work in it.
				Program.MainForm.BeginInvoke((MethodInvoker)(() => App.ServiceMenu("Snmp")));
			});
			try
			{
				Assert.True(app.WaitFor(() => browser != null, 15), "the browser did not open");
				check(monitor, browser);
			}
			finally
			{
				app.Ui(() => { if (browser != null && browser.Visible) browser.Close(); });
				app.WaitFor(() => browser == null || !browser.Visible, 5);
				app.Ui(() => { if (monitor != null && monitor.Visible) monitor.Close(); });
				app.WaitFor(() => monitor == null || !monitor.Visible, 5);
			}
		}

		/// <summary>Debian snmpd on 127.0.0.1:161, community public, with its own config.</summary>
		static Process StartAgent(string dir)
		{
			ProcessStartInfo start = new ProcessStartInfo("/usr/sbin/snmpd",
				"-f -Lf /dev/null -C -c " + Path.Combine(dir, "snmpd.conf") + " udp:127.0.0.1:161");
			start.UseShellExecute = false;
			start.EnvironmentVariables["SNMP_PERSISTENT_DIR"] = dir;
			start.EnvironmentVariables["MIBS"] = "";
			Process agent = Process.Start(start);
			// Ready once UDP 127.0.0.1:161 (0100007F:00A1) is bound.
			for (int i = 0; i < 100 && !File.ReadAllText("/proc/net/udp").Contains("0100007F:00A1"); i++)
				Thread.Sleep(100);
			return agent;
		}

		static T Field<T>(object form, string name)
		{
			for (Type type = form.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (field != null) return (T)field.GetValue(form);
			}
			throw new MissingFieldException(form.GetType().Name, name);
		}

		string Box(Form form, string name) => app.Ui(() => Field<TextBox>(form, name).Text);

		static string[] Lines(FormSnmpMan browser) =>
			Field<TextBox>(browser, "textBoxResponses").Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
	}
}
