using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanneria;
using Xunit;

namespace Lanneria.Tests
{
	/// <summary>
	/// J2, model files: File New, Open, Save, Save As and Exit through the File menu's items. The
	/// file dialogs are answered as a user answers them: under Mono an Open or Save As dialog shows
	/// as a CommonDialog+DialogForm, whose "File name:" box gets the name and whose Open/Save button
	/// is pressed; the save prompt shows as a MessageBox+MessageBoxForm, whose button is pressed.
	/// </summary>
	[Collection("App")]
	public class ModelFileTests
	{
		readonly App app;

		public ModelFileTests(App app) { this.app = app; }

		static IEnumerable<Control> AllControls(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandChild in AllControls(child)) yield return grandChild;
			}
		}

		/// <summary>
		/// Like App.WhenShown, for forms whose type is not public (the dialogs Mono shows for a
		/// CommonDialog and a MessageBox). The caller disposes the timer when the code that could
		/// show the form has returned, so an unanswered watch never answers a later form.
		/// </summary>
		static Timer WhenShownNamed(string typeName, Action<Form> user)
		{
			var timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
				if (shown == null) return;
				timer.Stop();
				user(shown);
			};
			timer.Start();
			return timer;
		}

		/// <summary>Types the name into the file dialog's "File name:" box and presses Open or Save.</summary>
		static Timer AnswerFileDialog(string fileName)
		{
			return WhenShownNamed("DialogForm", f =>
			{
				List<Control> controls = AllControls(f).ToList();
				ComboBox nameBox = controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
				nameBox.Text = Path.GetFileName(fileName);
				controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save").PerformClick();
			});
		}

		/// <summary>Notes the text of each message box that shows and presses the named button.</summary>
		static Timer AnswerMessageBox(string button, List<string> seen)
		{
			return WhenShownNamed("MessageBoxForm", f =>
			{
				seen.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
				AllControls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
			});
		}

		/// <summary>File New, answering No should the current model ask to be saved.</summary>
		void NewModel()
		{
			app.Ui(() =>
			{
				Timer prompt = AnswerMessageBox("No", new List<string>());
				App.Menu("File", "New");
				prompt.Dispose();
			});
		}

		void SaveAs(string fileName)
		{
			app.Ui(() =>
			{
				Timer dialog = AnswerFileDialog(fileName);
				App.Menu("File", "Save As...");
				dialog.Dispose();
			});
		}

		static string NewModelName(string stem)
		{
			return Program.ModelsPath.Replace('\\', '/') + stem + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".mdl";
		}

		/// <summary>
		/// One item of each kind, built with the program's own classes as the page menus, the
		/// monitor dialogs, the Options dialogs and the data model editor build them.
		/// </summary>
		static void BuildModel()
		{
			Page page = Page.CurrentPage;
			page.Title = "Net J2";
			page.PaperSize = 2;
			page.Orientation = 1;
			page.GridEnabled = true;
			page.GridSize = 25;
			page.GridShow = true;
			page.SetBackgroundImage(false, "map.png");
			Page floor = new Page("Floor J2", 1, 0);
			Page.CurrentPage = page;

			Segment segment = new Segment(new Point(50, 250), new Size(600, 4), page, "Segment J2");
			segment.NetworkAddress = "127.0.0.0";
			segment.NetMask = "255.255.255.0";
			segment.AutoDiscover = false;
			segment.AddNodeItem("127.0.0.9", "nine.j2", "first J2", "last J2");
			segment.Monitor.BeepSpeaker = false;
			segment.Monitor.ServiceState.Subject = "new node J2";

			IconPictureBox icon = IconLoader.SelectedItem;
			Annotation node = new Annotation(icon.Image, icon.FileName, new Point(200, 320), new Size(32, 32), "Node J2", page, 2, "community J2");
			node.Comment = "comment J2";
			Balloon link = new Balloon(page);
			HostItem host = (HostItem)node.AddInterface(link, 0, 0, page);
			segment.AddInterface(link, 0, 0, page);
			link.Text = "link J2";
			host.SetLabel("127.0.0.1");
			host.InterfaceType = "Ethernet";
			host.InterfaceName = "eth J2";
			host.DnsName = "localhost";
			host.EthAddress = "00:11:22:33:44:55";

			new IcmpProbe(host, NetworkService.NextUniqueId(), 64, 1, "ping J2");
			Pop3Client pop3 = new Pop3Client(host, NetworkService.NextUniqueId(), 1110, "pop3 J2");
			pop3.UserId = "user J2";
			pop3.Password = "secret J2";
			MailMessage mail = new MailMessage();
			mail.Recipients.Text = "to@j2.test";
			mail.Address = "from@j2.test";
			mail.Subject = "subject J2";
			mail.Body = "body J2";
			mail.Greeting = "helo.j2.test";
			new SmtpClient(host, mail, NetworkService.NextUniqueId(), "smtp J2", 2525);
			SnmpClient snmp = new SnmpClient(host, NetworkService.NextUniqueId(), "1.3.6.1.2.1.1.3", "0", "snmp J2", BerEncoder.ContextSpecific0);
			snmp.priority = 1;
			new HttpConnection(host, NetworkService.NextUniqueId(), 2222, "tcp J2");
			new HttpFileClient(host, NetworkService.NextUniqueId(), "url J2", 8080, "/j2.html");
			DnsService dns = new DnsService(host, NetworkService.NextUniqueId(), "localhost", "dns J2");
			dns.RecursionDesired = true;
			foreach (NetworkService service in host.Services)
			{
				// What the monitor dialogs' OK copies from the default service properties, quiet.
				service.context.Retries = 4;
				service.context.Timeouts.Enabled = true;
				service.context.Timeouts.Interval = 5;
				service.context.Targets.Initialize();
				service.context.Targets.BeepSpeaker = false;
				service.context.Targets.SendMail = false;
				service.context.Targets.PopupWindow = false;
				service.context.Targets.RestoreWindow = false;
				service.context.Filters.IncludeInReport = true;
			}

			TextElement memo = new TextElement(new Point(50, 60), new Size(300, 80), page);
			memo.Text = "memo J2";
			ReferenceBalloon reference = new ReferenceBalloon(new Point(450, 100), new Size(32, 32), page);
			reference.TargetPage = floor;

			RecipientList2 list = new RecipientList2();
			list.Name = "Ops J2";
			list.Recipients.Text = "ops@j2.test";
			Program.MibLoader.ObjectTree.Add(list);
			new ClientProgram("Ssh J2", "ssh");
			Program.AlarmSettings.Retries = 6;
			Program.AlarmSettings.Timeouts.Interval = 7;
			Program.AlarmSettings.Targets.ServiceState.ServerAddress = "127.0.0.1";
			Program.AlarmSettings.Targets.ServiceState.SmtpPort = 2526;
			Program.AlarmSettings.Targets.ServiceState.SelectedList = list;
			Program.AlarmSettings.Targets.ProgramSettings.ProgramName = "/bin/true";
			Program.WebServer.PortNumber = 18086;
			Program.WebServer.IsEnabled = true;

			// As the data model editor adds them: AddNode, then a fresh id.
			FieldDef vendor = Program.Model.ReferenceClasses.ModelReference.AddNode();
			vendor.Node.Text = "Vendor";
			vendor.AssignNextId();
			FieldDef vendorName = vendor.AddNode();
			vendorName.Node.Text = "Name";
			vendorName.AssignNextId();
			vendorName.IsDisplayField = true;
			FieldDef room = Program.Model.NodeClasses.ModelReference.AddNode();
			room.Node.Text = "Room";
			room.AssignNextId();
			FieldDef maker = Program.Model.NodeClasses.ModelReference.AddNode();
			maker.Node.Text = "Maker";
			maker.AssignNextId();
			maker.SetValue(vendor);
			SubFieldNode acme = Program.Model.Links.AddSubFields(vendor.Node, true);
			((FieldNode)acme.Fields[0]).Value = "Acme";
			node.Interfaces.AddFieldsFromTree();
			((FieldNode)node.Interfaces.Fields[0]).Value = "R101";
			((FieldNode)node.Interfaces.Fields[1]).Value = acme.Id.ToString();
			// Drawn as a user sees it, which lays out the ends of the connection.
			DrawingPanel.DrawGrid();
		}

		[Fact]
		public void SaveThenOpenGivesBackEveryItemOfTheModel()
		{
			string fileName = NewModelName("J2");
			string again = NewModelName("J2again");
			try
			{
				NewModel();
				app.Ui(BuildModel);
				SaveAs(fileName);
				Assert.True(File.Exists(fileName));
				Assert.False(app.Ui(() => Program.MibLoader.Modified));

				// Save copies the old file beside itself with its write time, then writes the model.
				app.Ui(() => { ((TextElement)Page.CurrentPage.Comments[0]).Text = "memo J2 saved"; Program.MibLoader.Modified = true; });
				string backup = fileName.Replace(".mdl", File.GetLastWriteTime(fileName).ToString("_yyyy_MM_dd_HH_mm_ss") + ".mdl");
				app.Ui(() => App.Menu("File", "Save"));
				Assert.True(File.Exists(backup), "no backup " + backup);
				Assert.DoesNotContain("memo J2 saved", File.ReadAllText(backup));
				Assert.Contains("memo J2 saved", File.ReadAllText(fileName));

				// A saved model does not ask to be saved again. A blank model in between, so that
				// Open has to bring everything back.
				var prompts = new List<string>();
				app.Ui(() =>
				{
					Timer prompt = AnswerMessageBox("Cancel", prompts);
					App.Menu("File", "New");
					prompt.Dispose();
				});
				Assert.Empty(prompts);
				app.Ui(() =>
				{
					Timer prompt = AnswerMessageBox("No", prompts);
					Timer dialog = AnswerFileDialog(fileName);
					App.Menu("File", "Open...");
					dialog.Dispose();
					prompt.Dispose();
				});
				Assert.False(app.Ui(() => Program.MibLoader.Modified));
				Assert.EndsWith(Path.GetFileName(fileName), app.Ui(() => Program.MainForm.Text));

				app.Ui(() =>
				{
					Assert.Equal(new[] { "Net J2", "Floor J2" }, Page.Pages.Cast<Page>().Select(p => p.Title));
					Page page = (Page)Page.Pages[0];
					// The loaded first page is the current one, selected in the tree and drawn.
					Assert.Same(page, Page.CurrentPage);
					Assert.Equal("Net J2", Program.MainForm.nodeTreeView.SelectedNode.Text);
					Assert.Equal(Program.ModeEnabled, Program.Mode);
					Assert.Equal(new object[] { 2, 1, true, 25, true, "map.png" }, new object[] { page.PaperSize, page.Orientation, page.GridEnabled, page.GridSize, page.GridShow, page.BackgroundImageFileName });

					Segment segment = (Segment)page.Segments.Cast<object>().Single();
					Assert.Equal("Segment J2 127.0.0.0 255.255.255.0 False", segment.View.Text + " " + segment.NetworkAddress + " " + segment.NetMask + " " + segment.AutoDiscover);
					Assert.Equal("127.0.0.9", ((ListViewItem)segment.discoveredNodes.Cast<object>().Single()).Text);
					Assert.Equal("new node J2", segment.Monitor.ServiceState.Subject);

					Annotation node = (Annotation)page.Nodes.Cast<object>().Single();
					Assert.Equal("Node J2|2|community J2|comment J2", node.Caption + "|" + node.SnmpVersion + "|" + node.CommunityString + "|" + node.Comment);
					HostItem host = (HostItem)node.Children.Cast<object>().Single();
					Assert.Equal("127.0.0.1|Ethernet|eth J2|localhost|00:11:22:33:44:55", host.LabelText() + "|" + host.InterfaceType + "|" + host.InterfaceName + "|" + host.DnsName + "|" + host.EthAddress);
					Balloon link = (Balloon)page.Connections.Cast<object>().Single();
					Assert.Equal("link J2", link.Text);
					Assert.Same(link, host.Link);
					Assert.Same(link, ((Decoration)segment.Children[0]).Link);
					Assert.Equal(new[] { "IcmpProbe ping J2", "Pop3Client pop3 J2", "SmtpClient smtp J2", "SnmpClient snmp J2", "HttpConnection tcp J2", "HttpFileClient url J2", "DnsService dns J2" },
						host.Services.Cast<NetworkService>().Select(s => s.GetType().Name + " " + s.GetDescription()));
					Pop3Client pop3 = host.Services.OfType<Pop3Client>().Single();
					Assert.Equal("1110 user J2 secret J2", pop3.Port + " " + pop3.UserId + " " + pop3.Password);
					SmtpClient smtp = host.Services.OfType<SmtpClient>().Single();
					Assert.Equal("2525 to@j2.test subject J2", smtp.Port + " " + smtp.Message.Recipients.Text + " " + smtp.Message.Subject);
					Assert.Equal("8080 /j2.html", host.Services.OfType<HttpFileClient>().Single().Port + " " + host.Services.OfType<HttpFileClient>().Single().FileName);
					Assert.Equal("localhost True", host.Services.OfType<DnsService>().Single().Lookup + " " + host.Services.OfType<DnsService>().Single().RecursionDesired);
					Assert.All(host.Services.Cast<NetworkService>(), s => Assert.Equal(5, s.context.Timeouts.Interval));

					Assert.Equal("memo J2 saved", ((TextElement)page.Comments[0]).Text);
					ReferenceBalloon reference = (ReferenceBalloon)page.References.Cast<object>().Single();
					Assert.Same(Page.Pages[1], reference.TargetPage);

					Assert.Equal(new[] { "DefaultList", "Ops J2" }, Program.MibLoader.ObjectTree.Cast<RecipientList2>().Select(l => l.Name));
					Assert.Equal(new[] { "Telnet", "Ssh J2" }, Program.Clients.Cast<ClientProgram>().Select(c => c.Description));
					Assert.Equal(6, Program.AlarmSettings.Retries);
					Assert.Equal("127.0.0.1 2526 Ops J2", Program.AlarmSettings.Targets.ServiceState.ServerAddress + " " + Program.AlarmSettings.Targets.ServiceState.SmtpPort + " " + Program.AlarmSettings.Targets.ServiceState.SelectedList.Name);
					Assert.Equal("18086 True", Program.WebServer.PortNumber + " " + Program.WebServer.IsEnabled);

					NamedTreeNode vendor = (NamedTreeNode)Program.Model.ReferenceClasses.Nodes.Cast<TreeNode>().Single();
					Assert.Equal("Vendor Name", vendor.Text + " " + vendor.Nodes[0].Text);
					Assert.Equal(new[] { "Room", "Maker" }, Program.Model.NodeClasses.Nodes.Cast<TreeNode>().Select(n => n.Text));
					Assert.Same(vendor.ModelReference, ((NamedTreeNode)Program.Model.NodeClasses.Nodes[1]).ModelReference.Value);
					FieldNode acme = (FieldNode)Program.Model.Links.Fields.Cast<object>().Single();
					Assert.Equal("Acme", acme.GetDisplayText());
					Assert.Equal("R101 Acme", ((FieldNode)node.Interfaces.Fields[0]).Value + " " + Program.Model.Links.FindByUniqueId(Convert.ToInt32(((FieldNode)node.Interfaces.Fields[1]).Value)).GetDisplayText());
				});

				// Whatever was read back is written again the same way: nothing was lost.
				SaveAs(again);
				Assert.Equal(File.ReadAllText(fileName), File.ReadAllText(again));
			}
			finally
			{
				app.Ui(() => { Program.WebServer.IsEnabled = false; Program.WebServer.ApplySettings(); });
				// Later tests start from the default service settings of a new model.
				NewModel();
			}
		}

		[Fact]
		public void ExitAndNewAskToSaveAModifiedModel()
		{
			string fileName = NewModelName("J2prompt");
			NewModel();
			SaveAs(fileName);
			app.Ui(() =>
			{
				App.PageMenu("New page");
				FieldDef vendor = Program.Model.ReferenceClasses.ModelReference.AddNode();
				vendor.Node.Text = "Vendor";
				vendor.AssignNextId();
				Program.AlarmSettings.Retries = 9;
			});

			// Open: Cancel at the prompt keeps the model with its data model.
			var prompts = new List<string>();
			app.Ui(() =>
			{
				Timer prompt = AnswerMessageBox("Cancel", prompts);
				App.Menu("File", "Open...");
				prompt.Dispose();
			});
			Assert.Single(prompts);
			Assert.Equal("Vendor", app.Ui(() => Program.Model.ReferenceClasses.Nodes.Cast<TreeNode>().Single().Text));

			// Exit: Cancel keeps the program and the model.
			prompts.Clear();
			app.Ui(() =>
			{
				Timer prompt = AnswerMessageBox("Cancel", prompts);
				App.Menu("File", "Exit");
				prompt.Dispose();
			});
			Assert.Equal("Do you want to save this Lanneria model ?", prompts.Single());
			Assert.True(app.Ui(() => Program.MainForm.Visible && !Program.MainForm.IsDisposed));
			Assert.Equal(2, app.Ui(() => Page.Pages.Count));

			// New: Yes saves the model to its file, then starts the blank model.
			prompts.Clear();
			app.Ui(() =>
			{
				Timer prompt = AnswerMessageBox("Yes", prompts);
				App.Menu("File", "New");
				prompt.Dispose();
			});
			Assert.Single(prompts);
			Assert.Equal(2, File.ReadAllText(fileName).Split(new[] { "<form>" }, StringSplitOptions.None).Length - 1);
			app.Ui(() =>
			{
				Assert.Equal("New Page", ((Page)Page.Pages.Cast<object>().Single()).Title);
				Assert.Same(Page.Pages[0], Page.CurrentPage);
				Assert.Equal("DefaultList", ((RecipientList2)Program.MibLoader.ObjectTree.Cast<object>().Single()).Name);
				Assert.Equal("Telnet", ((ClientProgram)Program.Clients.Cast<object>().Single()).Description);
				Assert.Equal(3, Program.AlarmSettings.Retries);
				Assert.False(Program.MibLoader.Modified);
			});
			// Leaves a saved model behind, one that asks nothing of the next test.
			SaveAs(NewModelName("J2blank"));
		}
	}
}
