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
	/// Model files: File New, Open, Save, Save As and Exit through the File menu's items. The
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
			page.Title = "Net one";
			page.PaperSize = 2;
			page.Orientation = 1;
			page.GridEnabled = true;
			page.GridSize = 25;
			page.GridShow = true;
			page.SetBackgroundImage(false, "map.png");
			Page floor = new Page("Floor one", 1, 0);
			Page.CurrentPage = page;

			Segment segment = new Segment(new Point(50, 250), new Size(600, 4), page, "Segment one");
			segment.NetworkAddress = "127.0.0.0";
			segment.NetMask = "255.255.255.0";
			segment.AutoDiscover = false;
			segment.AddNodeItem("127.0.0.9", "nine.test", "first one", "last one");
			segment.Monitor.BeepSpeaker = false;
			segment.Monitor.MailSettings.Subject = "new node one";

			IconPictureBox icon = IconLoader.SelectedItem;
			Annotation node = new Annotation(icon.Image, icon.FileName, new Point(200, 320), new Size(32, 32), "Node one", page, 2, "community one");
			node.Comment = "comment one";
			Balloon link = new Balloon(page);
			HostItem host = (HostItem)node.AddInterface(link, 0, 0, page);
			segment.AddInterface(link, 0, 0, page);
			link.Text = "link one";
			host.SetLabel("127.0.0.1");
			host.InterfaceType = "Ethernet";
			host.InterfaceName = "eth one";
			host.DnsName = "localhost";
			host.EthAddress = "00:11:22:33:44:55";

			new IcmpProbe(host, NetworkService.NextUniqueId(), 64, 1, "ping one");
			Pop3Client pop3 = new Pop3Client(host, NetworkService.NextUniqueId(), 1110, "pop3 one");
			pop3.UserId = "user one";
			pop3.Password = "secret one";
			MailMessage mail = new MailMessage();
			mail.Recipients.Text = "to@one.test";
			mail.Address = "from@one.test";
			mail.Subject = "subject one";
			mail.Body = "body one";
			mail.Greeting = "helo.one.test";
			new SmtpClient(host, mail, NetworkService.NextUniqueId(), "smtp one", 2525);
			SnmpClient snmp = new SnmpClient(host, NetworkService.NextUniqueId(), "1.3.6.1.2.1.1.3", "0", "snmp one", BerEncoder.ContextSpecific0);
			snmp.priority = 1;
			new HttpConnection(host, NetworkService.NextUniqueId(), 2222, "tcp one");
			new HttpFileClient(host, NetworkService.NextUniqueId(), "url one", 8080, "/one.html");
			DnsService dns = new DnsService(host, NetworkService.NextUniqueId(), "localhost", "dns one");
			dns.RecursionDesired = true;
			foreach (NetworkService service in host.Services)
			{
				// What the monitor dialogs' OK copies from the default service properties, quiet.
				service.context.Retries = 4;
				service.context.Monitor.Enabled = true;
				service.context.Monitor.Interval = 5;
				service.context.Alarm.Initialize();
				service.context.Alarm.BeepSpeaker = false;
				service.context.Alarm.SendMail = false;
				service.context.Alarm.PopupWindow = false;
				service.context.Alarm.RestoreWindow = false;
				service.context.Report.IncludeInReport = true;
			}

			TextElement memo = new TextElement(new Point(50, 60), new Size(300, 80), page);
			memo.Text = "memo one";
			ReferenceBalloon reference = new ReferenceBalloon(new Point(450, 100), new Size(32, 32), page);
			reference.TargetPage = floor;

			RecipientList2 list = new RecipientList2();
			list.Name = "Ops one";
			list.Recipients.Text = "ops@one.test";
			Program.MibLoader.ObjectTree.Add(list);
			new ClientProgram("Ssh one", "ssh");
			Program.AlarmSettings.Retries = 6;
			Program.AlarmSettings.Monitor.Interval = 7;
			Program.AlarmSettings.Alarm.MailSettings.ServerAddress = "127.0.0.1";
			Program.AlarmSettings.Alarm.MailSettings.SmtpPort = 2526;
			Program.AlarmSettings.Alarm.MailSettings.SelectedList = list;
			Program.AlarmSettings.Alarm.ProgramSettings.ProgramName = "/bin/true";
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
			string fileName = NewModelName("Model");
			string again = NewModelName("ModelAgain");
			try
			{
				NewModel();
				app.Ui(BuildModel);
				SaveAs(fileName);
				Assert.True(File.Exists(fileName));
				Assert.False(app.Ui(() => Program.MibLoader.Modified));

				// Save copies the old file beside itself with its write time, then writes the model.
				app.Ui(() => { ((TextElement)Page.CurrentPage.Comments[0]).Text = "memo one saved"; Program.MibLoader.Modified = true; });
				string backup = fileName.Replace(".mdl", File.GetLastWriteTime(fileName).ToString("_yyyy_MM_dd_HH_mm_ss") + ".mdl");
				app.Ui(() => App.Menu("File", "Save"));
				Assert.True(File.Exists(backup), "no backup " + backup);
				Assert.DoesNotContain("memo one saved", File.ReadAllText(backup));
				Assert.Contains("memo one saved", File.ReadAllText(fileName));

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
					Assert.Equal(new[] { "Net one", "Floor one" }, Page.Pages.Cast<Page>().Select(p => p.Title));
					Page page = (Page)Page.Pages[0];
					// The loaded first page is the current one, selected in the tree and drawn.
					Assert.Same(page, Page.CurrentPage);
					Assert.Equal("Net one", Program.MainForm.nodeTreeView.SelectedNode.Text);
					Assert.Equal(Program.ModeEnabled, Program.Mode);
					Assert.Equal(new object[] { 2, 1, true, 25, true, "map.png" }, new object[] { page.PaperSize, page.Orientation, page.GridEnabled, page.GridSize, page.GridShow, page.BackgroundImageFileName });

					Segment segment = (Segment)page.Segments.Cast<object>().Single();
					Assert.Equal("Segment one 127.0.0.0 255.255.255.0 False", segment.View.Text + " " + segment.NetworkAddress + " " + segment.NetMask + " " + segment.AutoDiscover);
					Assert.Equal("127.0.0.9", ((ListViewItem)segment.discoveredNodes.Cast<object>().Single()).Text);
					Assert.Equal("new node one", segment.Monitor.MailSettings.Subject);

					Annotation node = (Annotation)page.Nodes.Cast<object>().Single();
					Assert.Equal("Node one|2|community one|comment one", node.Caption + "|" + node.SnmpVersion + "|" + node.CommunityString + "|" + node.Comment);
					HostItem host = (HostItem)node.Children.Cast<object>().Single();
					Assert.Equal("127.0.0.1|Ethernet|eth one|localhost|00:11:22:33:44:55", host.LabelText() + "|" + host.InterfaceType + "|" + host.InterfaceName + "|" + host.DnsName + "|" + host.EthAddress);
					Balloon link = (Balloon)page.Connections.Cast<object>().Single();
					Assert.Equal("link one", link.Text);
					Assert.Same(link, host.Link);
					Assert.Same(link, ((Decoration)segment.Children[0]).Link);
					Assert.Equal(new[] { "IcmpProbe ping one", "Pop3Client pop3 one", "SmtpClient smtp one", "SnmpClient snmp one", "HttpConnection tcp one", "HttpFileClient url one", "DnsService dns one" },
						host.Services.Cast<NetworkService>().Select(s => s.GetType().Name + " " + s.GetDescription()));
					Pop3Client pop3 = host.Services.OfType<Pop3Client>().Single();
					Assert.Equal("1110 user one secret one", pop3.Port + " " + pop3.UserId + " " + pop3.Password);
					SmtpClient smtp = host.Services.OfType<SmtpClient>().Single();
					Assert.Equal("2525 to@one.test subject one", smtp.Port + " " + smtp.Message.Recipients.Text + " " + smtp.Message.Subject);
					Assert.Equal("8080 /one.html", host.Services.OfType<HttpFileClient>().Single().Port + " " + host.Services.OfType<HttpFileClient>().Single().FileName);
					Assert.Equal("localhost True", host.Services.OfType<DnsService>().Single().Lookup + " " + host.Services.OfType<DnsService>().Single().RecursionDesired);
					Assert.All(host.Services.Cast<NetworkService>(), s => Assert.Equal(5, s.context.Monitor.Interval));

					Assert.Equal("memo one saved", ((TextElement)page.Comments[0]).Text);
					ReferenceBalloon reference = (ReferenceBalloon)page.References.Cast<object>().Single();
					Assert.Same(Page.Pages[1], reference.TargetPage);

					Assert.Equal(new[] { "DefaultList", "Ops one" }, Program.MibLoader.ObjectTree.Cast<RecipientList2>().Select(l => l.Name));
					Assert.Equal(new[] { "Telnet", "Ssh one" }, Program.Clients.Cast<ClientProgram>().Select(c => c.Description));
					Assert.Equal(6, Program.AlarmSettings.Retries);
					Assert.Equal("127.0.0.1 2526 Ops one", Program.AlarmSettings.Alarm.MailSettings.ServerAddress + " " + Program.AlarmSettings.Alarm.MailSettings.SmtpPort + " " + Program.AlarmSettings.Alarm.MailSettings.SelectedList.Name);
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

		/// <summary>File Open of the named file, answering No should the current model ask to be saved.</summary>
		void Open(string fileName)
		{
			app.Ui(() =>
			{
				Timer prompt = AnswerMessageBox("No", new List<string>());
				Timer dialog = AnswerFileDialog(fileName);
				App.Menu("File", "Open...");
				dialog.Dispose();
				prompt.Dispose();
			});
		}

		[Fact]
		public void AModelThatFailsToLoadIsLoggedAndLeavesANewModelThatOpenAndNewReplace()
		{
			string good = NewModelName("Good");
			string broken = NewModelName("Broken");
			NewModel();
			app.Ui(() => App.PageMenu("New page"));
			SaveAs(good);
			// The header passes the file check; the body is not a model.
			string[] lines = File.ReadAllLines(good);
			int header = Array.FindIndex(lines, l => l.Contains("</fileProperties>")) + 1;
			File.WriteAllLines(broken, lines.Take(header).Concat(new[] { "<junk />", "</lanneria>" }));

			Open(broken);
			app.Ui(() =>
			{
				Assert.Contains("NullReferenceException", Program.MainForm.errorsTextBox.Text);
				Assert.Equal("New Page", ((Page)Page.Pages.Cast<object>().Single()).Title);
				Assert.Same(Page.Pages[0], Page.CurrentPage);
				Assert.EndsWith("ModelWithNoName.mdl", Program.MainForm.Text);
			});

			Open(good);
			Assert.Equal(2, app.Ui(() => Page.Pages.Count));
			Assert.EndsWith(Path.GetFileName(good), app.Ui(() => Program.MainForm.Text));
			NewModel();
			Assert.Equal("New Page", app.Ui(() => ((Page)Page.Pages.Cast<object>().Single()).Title));
		}

		[Fact]
		public void ExitAndNewAskToSaveAModifiedModel()
		{
			string fileName = NewModelName("Prompt");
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
			SaveAs(NewModelName("Blank"));
		}
	}
}
