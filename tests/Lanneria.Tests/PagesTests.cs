using System;
using System.Drawing;
using System.Drawing.Imaging;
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
	/// Pages and diagram items as a user makes them: the menus' items, the property panel's
	/// controls and the drawing panel's mouse events, raised as the real events would be.
	/// </summary>
	[Collection("App")]
	public class PagesTests
	{
		readonly App app;

		public PagesTests(App app) { this.app = app; }

		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		static MainForm Form => Program.MainForm;
		static DrawingPanel Panel => Program.MainForm.drawingPanel;

		static T Field<T>(string name) => (T)typeof(MainForm).GetField(name, Any).GetValue(Form);

		static void Mouse(string method, Point p, MouseButtons button = MouseButtons.Left, int clicks = 1)
		{
			App.Raise(Panel, method, new MouseEventArgs(button, clicks, p.X, p.Y, 0));
		}

		/// <summary>A press and release at one point.</summary>
		static void Click(Point p, MouseButtons button = MouseButtons.Left)
		{
			Mouse("OnMouseDown", p, button);
			Mouse("OnMouseUp", p, button);
		}

		/// <summary>Press at one point, move in two steps, release at the other.</summary>
		static void Drag(Point from, Point to)
		{
			Mouse("OnMouseDown", from);
			Mouse("OnMouseMove", new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
			Mouse("OnMouseMove", to);
			Mouse("OnMouseUp", to);
		}

		static void DoubleClick(Point p)
		{
			Click(p);
			Mouse("OnMouseDown", p, MouseButtons.Left, 2);
			App.Raise(Panel, "OnDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, p.X, p.Y, 0));
			Mouse("OnMouseUp", p, MouseButtons.Left, 2);
		}

		static void KeyUp(Control control, Keys key = Keys.A) => App.Raise(control, "OnKeyUp", new KeyEventArgs(key));

		static Point Center(Rectangle r) => new Point(r.X + r.Width / 2, r.Y + r.Height / 2);

		static DrawingSurface[] Ends(Balloon link) => new[] { link.FirstEnd.Owner, link.SecondEnd.Owner };

		/// <summary>The page menu's Add item after a click at the point (the menu adds where it was opened).</summary>
		static void AddAt(string item, int x, int y)
		{
			Click(new Point(x, y));
			App.PageMenu(item);
		}

		static Page NewPage()
		{
			// The user looks at the page: its tab is the one shown.
			Form.mainTabs.SelectedIndex = 1;
			App.PageMenu("New page");
			return Page.CurrentPage;
		}

		/// <summary>Answers the next message box with the button of that text.</summary>
		static void WhenMessageBox(string button)
		{
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form == Form || !form.Visible) continue;
					Button yes = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
					if (yes == null) continue;
					timer.Dispose();
					yes.PerformClick();
					return;
				}
			};
			timer.Start();
		}

		[Fact]
		public void PagesAreAddedRenamedSetUpSwitchedReorderedAndDeleted()
		{
			// As Browse hands it back: a name under Program.BackgroundsDirectory as the program builds it.
			string image = Program.BackgroundsDirectory + "pages-background.jpg";
			using (Bitmap red = new Bitmap(100, 100))
			{
				using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
				red.Save(image.Replace('\\', '/'), ImageFormat.Jpeg);
			}
			app.Ui(() =>
			{
				Page other = Page.CurrentPage;
				int count = Page.Pages.Count;
				Page page = NewPage();
				Assert.Equal(count + 1, Page.Pages.Count);
				Assert.Equal("New Page", page.Title);
				TreeView tree = Form.nodeTreeView;
				Assert.Equal(page, ((IconTreeNode)tree.SelectedNode).NodeData);

				Form.pageTitleTextBox.Text = "Renamed page";
				KeyUp(Form.pageTitleTextBox);
				Assert.Equal("Renamed page", page.Title);
				Assert.Equal("Renamed page", tree.SelectedNode.Text);

				// A3 portrait, then landscape: the panel takes the paper's size.
				Field<ComboBox>("paperSizeComboBox").SelectedIndex = 1;
				Assert.Equal(1, page.PaperSize);
				Size portrait = page.gSize;
				Assert.True(portrait.Height > portrait.Width);
				Field<RadioButton>("landscapeRadioButton").Checked = true;
				Assert.Equal(1, page.Orientation);
				Assert.Equal(new Size(portrait.Height, portrait.Width), page.gSize);
				Assert.Equal(page.ComputeContentSize(), Panel.Size);

				// Grid of 25, shown as dots on the back buffer; snapping takes a moved node to the
				// next grid point.
				TextBox gridSize = Field<TextBox>("gridSizeTextBox");
				gridSize.Text = "25";
				KeyUp(gridSize);
				Field<CheckBox>("showGridCheckBox").Checked = true;
				Assert.Equal(Color.DarkGray.ToArgb(), DrawingPanel.BackBuffer.GetPixel(25, 25).ToArgb());
				Assert.Equal(Color.White.ToArgb(), DrawingPanel.BackBuffer.GetPixel(30, 30).ToArgb());
				Field<CheckBox>("snapToGridCheckBox").Checked = true;
				AddAt("Add node", 300, 300);
				Annotation node = Annotation.GetCurrent();
				Drag(new Point(293, 293), new Point(301, 333));
				Assert.Equal(new Point(325, 350), node.gDimension.Location);

				Field<TextBox>("backgroundFileTextBox").Text = image;
				Field<CheckBox>("useBackgroundCheckBox").Checked = true;
				Assert.True(page.UseBackgroundImage);
				Color pixel = DrawingPanel.BackBuffer.GetPixel(30, 30);
				Assert.True(pixel.R > 200 && pixel.G < 60, "background " + pixel);

				// Switch in the tree, then drag the page onto the first one in the tree.
				tree.SelectedNode = tree.Nodes.Cast<IconTreeNode>().First(n => n.NodeData == other);
				Assert.Equal(other, Page.CurrentPage);
				IconTreeNode pageNode = tree.Nodes.Cast<IconTreeNode>().First(n => n.NodeData == page);
				Point target = tree.PointToScreen(Center(tree.Nodes[0].Bounds));
				App.Raise(tree, "OnDragDrop", new DragEventArgs(new DataObject(pageNode), 0, target.X, target.Y, DragDropEffects.Move, DragDropEffects.Move));
				Assert.Equal(0, Page.Pages.IndexOf(page));
				Assert.Equal(pageNode, tree.Nodes[0]);

				tree.SelectedNode = pageNode;
				Assert.Equal(page, Page.CurrentPage);
				WhenMessageBox("Yes");
				App.PageMenu("Delete page");
				Assert.DoesNotContain(page, Page.Pages.Cast<Page>());
				Assert.DoesNotContain(pageNode, tree.Nodes.Cast<TreeNode>());
				Assert.NotEqual(page, Page.CurrentPage);
			});
		}

		[Fact]
		public void ItemsAreAddedSelectedMovedConnectedRelabelledAndDeleted()
		{
			app.Ui(() =>
			{
				// Two other pages at least, so the reference's target is not the list's first.
				while (Page.Pages.Count < 2) NewPage();
				Page page = NewPage();

				AddAt("Add segment", 100, 150);
				Segment segment = Segment.SelectedSegment;
				Assert.Equal(new Rectangle(100, 150, 400, 4), segment.gDimension);
				// A node under a segment gets an interface connected to it.
				AddAt("Add node", 200, 300);
				Annotation first = Annotation.GetCurrent();
				Assert.Equal(new Point(200, 300), first.gDimension.Location);
				Assert.Contains(segment, Ends(first.FirstHost.Link));
				AddAt("Add node", 400, 300);
				Annotation second = Annotation.GetCurrent();
				AddAt("Add node", 300, 450);
				Annotation third = Annotation.GetCurrent();
				AddAt("Add memo", 100, 600);
				TextElement memo = TextElement.Selected;
				Assert.Equal(new Point(100, 600), memo.gDimension.Location);
				Assert.Equal(Color.Ivory.ToArgb(), DrawingPanel.BackBuffer.GetPixel(110, 610).ToArgb());
				AddAt("Add reference", 400, 600);
				ReferenceBalloon reference = ReferenceBalloon.Current;

				// The reference's target page is chosen in its properties and kept when the
				// reference is selected again; a double-click opens it.
				ComboBox pages = Field<ComboBox>("referencePageComboBox");
				Page target = (Page)pages.Items[pages.Items.Count - 1];
				Assert.NotEqual(target, pages.Items[0]);
				pages.SelectedItem = target;
				App.Raise(pages, "OnSelectionChangeCommitted", EventArgs.Empty);
				Assert.Equal(target, reference.TargetPage);
				Click(new Point(410, 610));
				Assert.Equal("Reference properties", Form.propertyPage.Text);
				Assert.Equal(target, reference.TargetPage);
				Assert.Equal(target, pages.SelectedItem);
				DoubleClick(new Point(410, 610));
				Assert.Equal(target, Page.CurrentPage);
				Page.CurrentPage = page;

				// A drag from one node to another connects them.
				int connections = page.Connections.Count;
				Drag(new Point(210, 310), new Point(410, 310));
				Assert.Equal(connections + 1, page.Connections.Count);
				Balloon link = (Balloon)page.Connections[page.Connections.Count - 1];
				Assert.Equal(first, link.FirstEnd.Owner);
				Assert.Equal(second, link.SecondEnd.Owner);

				// A line down to a lower node: its label, named in the properties, sits 15 right of
				// and 15 above the upper end, where a click finds it once the upper interface's
				// label, drawn over it, is dragged aside.
				AddAt("Add node", 600, 300);
				AddAt("Add node", 600, 450);
				Drag(new Point(610, 310), new Point(610, 460));
				Balloon down = (Balloon)page.Connections[page.Connections.Count - 1];
				Click(new Point(616, 400));
				Assert.Equal(down, Balloon.Selection);
				TextBox name = Field<TextBox>("connectionCommentTextBox");
				name.Text = "uplink";
				KeyUp(name);
				Point end = down.FirstEnd.gDimension.Location;
				Drag(new Point(end.X + 8, end.Y - 8), new Point(end.X + 8, end.Y - 80));
				Click(new Point(150, 620));
				Click(new Point(end.X + 25, end.Y - 8));
				Assert.Equal("Connection properties", Form.propertyPage.Text);
				Assert.Equal(down, Balloon.Selection);
				foreach (Point node in new[] { new Point(610, 310), new Point(610, 460) })
				{
					Click(node);
					App.Click(Form.nodeContextMenu, "Node", "Delete node");
				}
				Assert.DoesNotContain(down, page.Connections.Cast<Balloon>());

				// Each kind shows its properties when clicked.
				Click(new Point(300, 151));
				Assert.Equal(segment, Segment.SelectedSegment);
				Assert.Equal("Segment properties", Form.propertyPage.Text);
				Click(new Point(150, 620));
				Assert.Equal(memo, TextElement.Selected);
				Assert.Equal("Memo properties", Form.propertyPage.Text);
				Click(new Point(310, 460));
				Assert.Equal(third, Annotation.GetCurrent());
				Assert.Equal("Node properties", Form.propertyPage.Text);
				Assert.Equal(third, Program.Frame.Target);

				// The frame's move handle moves the node, its bottom-right corner resizes it.
				Drag(new Point(293, 443), new Point(250, 500));
				Assert.Equal(new Rectangle(250, 500, 32, 32), third.gDimension);
				Drag(new Point(283, 533), new Point(300, 550));
				Assert.Equal(new Rectangle(250, 500, 50, 50), third.gDimension);

				// The connection's end markers carry an end to another node.
				Point middle = new Point(300, link.FirstEnd.gDimension.Y);
				Click(middle);
				Assert.Equal(link, Balloon.Selection);
				Assert.Equal("Connection properties", Form.propertyPage.Text);
				RectangleShape marker = Program.Shapes.SecondaryShape;
				Drag(Center(marker.gDimension), new Point(270, 520));
				Assert.Equal(third, link.SecondEnd.Owner);
				Assert.Contains(link.SecondEnd, third.Children.Cast<object>());

				// A double-click on the node's caption opens the inline editor; Enter relabels.
				DoubleClick(Center(first.Bubble.gDimension));
				Assert.True(Program.Editor.Visible);
				Program.Editor.Text = "Web server";
				KeyUp(Program.Editor, Keys.Enter);
				Assert.Equal("Web server", first.Caption);
				Assert.False(Program.Editor.Visible);

				// Delete from each menu: end marker (its connection), memo, reference, node, segment.
				Click(Center(Program.Shapes.SecondaryShape.gDimension));
				App.Click(Form.endMarkerContextMenu, "Delete link");
				Assert.DoesNotContain(link, page.Connections.Cast<Balloon>());
				Click(new Point(150, 620));
				App.Click(Form.memoContextMenu, "Delete memo");
				Assert.DoesNotContain(memo, page.Comments.Cast<TextElement>());
				Click(new Point(410, 610));
				App.Click(Form.referenceContextMenu, "Delete reference");
				Assert.Empty(page.References);
				Click(new Point(210, 310));
				App.Click(Form.nodeContextMenu, "Node", "Delete node");
				Assert.DoesNotContain(first, page.Nodes.Cast<Annotation>());
				Assert.Equal(2, page.Nodes.Count);
				Click(new Point(300, 151));
				App.Click(Form.segmentContextMenu, "Delete segment");
				Assert.Empty(page.Segments);
				Assert.Empty(page.Connections);
			});
		}

		[Fact]
		public void PaletteIconsAndDiscoveredNodesAreDroppedOnThePage()
		{
			app.Ui(() =>
			{
				Page page = NewPage();
				AddAt("Add segment", 100, 150);
				Segment segment = Segment.SelectedSegment;

				IconPictureBox icon = (IconPictureBox)IconLoader.Items[0];
				Point drop = Panel.PointToScreen(new Point(200, 300));
				App.Raise(Panel, "OnDragDrop", new DragEventArgs(new DataObject(icon), 0, drop.X, drop.Y, DragDropEffects.Copy, DragDropEffects.Copy));
				Annotation dropped = Annotation.GetCurrent();
				Assert.Equal(new Point(200, 300), dropped.gDimension.Location);
				Assert.Equal(icon.FileName, dropped.PictureFile);
				Assert.Contains(segment, Ends(dropped.FirstHost.Link));

				ListViewItem found = new ListViewItem(new[] { "127.0.0.7", "printer.local", "", "" });
				drop = Panel.PointToScreen(new Point(400, 300));
				App.Raise(Panel, "OnDragDrop", new DragEventArgs(new DataObject(found), 0, drop.X, drop.Y, DragDropEffects.Copy, DragDropEffects.Copy));
				Annotation discovered = Annotation.GetCurrent();
				Assert.Equal("printer.local", discovered.Caption);
				Assert.Equal("127.0.0.7", discovered.FirstHost.LabelText());
				Assert.Contains(segment, Ends(discovered.FirstHost.Link));
				Assert.Equal(3, page.Nodes.Count + page.Segments.Count);
			});
		}

		[Fact]
		public void NodePropertiesAndInterfacesAreEditedInThePanel()
		{
			HostItem host = null, first = null;
			Annotation second = null;
			app.Ui(() =>
			{
				NewPage();
				AddAt("Add segment", 100, 150);
				AddAt("Add node", 200, 300);
				Annotation node = Annotation.GetCurrent();
				AddAt("Add node", 400, 300);
				second = Annotation.GetCurrent();
				Drag(new Point(210, 310), new Point(410, 310));
				Click(new Point(210, 310));
				Assert.Equal(node, Annotation.GetCurrent());

				Form.nodeCaptionTextBox.Text = "Router";
				KeyUp(Form.nodeCaptionTextBox);
				Assert.Equal("Router", node.Caption);
				TextBox comment = Field<TextBox>("commentTextBox");
				comment.Text = "second floor";
				KeyUp(comment);
				Assert.Equal("second floor", node.Comment);
				Field<TextBox>("communityTextBox").Text = "private";
				Assert.Equal("private", node.CommunityString);
				Field<TextBox>("snmpVersionTextBox").Text = "2";
				Assert.Equal(2, node.SnmpVersion);

				// The second interface (the connection to the other node) is chosen in the list.
				ComboBox interfaces = Field<ComboBox>("interfacesComboBox");
				Assert.Equal(2, interfaces.Items.Count);
				interfaces.SelectedIndex = 1;
				host = (HostItem)node.Children[1];
				Assert.Equal(host, HostItem.Current);
				Field<ComboBox>("interfaceTypeComboBox").Text = "Ethernet";
				Assert.Equal("Ethernet", host.InterfaceType);
				TextBox name = Field<TextBox>("interfaceNameTextBox");
				name.Text = "eth1";
				KeyUp(name);
				Assert.Equal("eth1", host.InterfaceName);
				TextBox mac = Field<TextBox>("macAddressTextBox");
				mac.Text = "00:11:22:33:44:55";
				KeyUp(mac);
				Assert.Equal("00:11:22:33:44:55", host.EthAddress);
				string firstLabel = ((HostItem)node.Children[0]).LabelText();
				Form.nodeNameTextBox.Text = "127.0.0.5";
				KeyUp(Form.nodeNameTextBox);
				Assert.Equal("127.0.0.5", host.LabelText());
				Assert.Equal(firstLabel, ((HostItem)node.Children[0]).LabelText());

				TextBox dns = Field<TextBox>("dnsNameTextBox");
				dns.Text = "localhost";
				KeyUp(dns);
				Assert.Equal("localhost", host.DnsName);

				// A name typed over an interface's label in the inline editor is resolved too.
				first = (HostItem)node.Children[0];
				DoubleClick(Center(first.Graphic.gDimension));
				Program.Editor.Text = "localhost";
				KeyUp(Program.Editor, Keys.Enter);
			});
			Assert.True(app.WaitFor(() => host.LabelText() == "127.0.0.1", 10), "the DNS name did not set the address");
			Assert.True(app.WaitFor(() => first.LabelText() == "127.0.0.1", 10), "the name in the label did not set the address");
			Assert.Equal("127.0.0.1", app.Ui(() => Form.nodeNameTextBox.Text));

			// The address goes to the interface whose label was edited, though a node without
			// interfaces is chosen before the name resolves.
			HostItem other = null;
			app.Ui(() =>
			{
				AddAt("Add node", 700, 300);
				Annotation bare = Annotation.GetCurrent();
				other = (HostItem)second.Children[0];
				Assert.NotEqual("127.0.0.1", other.LabelText());
				DoubleClick(Center(other.Graphic.gDimension));
				Program.Editor.Text = "localhost";
				KeyUp(Program.Editor, Keys.Enter);
				Click(Center(bare.gDimension));
				Assert.Equal(bare, Annotation.GetCurrent());
				Assert.Null(HostItem.Current);
			});
			Assert.True(app.WaitFor(() => other.LabelText() == "127.0.0.1", 10), "the name did not set the edited interface's address");
		}

		[Fact]
		public void ThePageIsCopiedToTheClipboardAndPrinted()
		{
			Size size = app.Ui(() =>
			{
				NewPage();
				AddAt("Add node", 200, 300);
				App.Menu("File", "Copy page to clipboard");
				return Page.CurrentPage.gSize;
			});
			// Mono's X11 clipboard keeps the image it is given in its own store (and hands images to
			// no other program), so the store is where the copy is seen.
			object store = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms").GetField("Clipboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Image copy = app.Ui(() => (Image)store.GetType().GetMethod("GetImage").Invoke(store, null));
			Assert.NotNull(copy);
			Assert.Equal(size, app.Ui(() => copy.Size));

			// The printer is the stand-in stubs/printer, started before the program as a printer is
			// there before it (CUPS_SERVER names its socket): its PDF queue writes each job as a
			// PDF into the job user's ~/PDF (a file of the same name is written over).
			Assert.True(File.Exists(Environment.GetEnvironmentVariable("CUPS_SERVER") ?? ""), "no printer: start stubs/printer before the tests");
			string output = "/root/PDF";
			DateTime start = DateTime.Now.AddSeconds(-1);
			int pages = app.Ui(() =>
			{
				// The print dialog: its OK button prints all pages on the default printer.
				var timer = new System.Windows.Forms.Timer { Interval = 200 };
				timer.Tick += (s, e) =>
				{
					Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f.AcceptButton != null);
					if (dialog == null) return;
					timer.Dispose();
					((Button)dialog.AcceptButton).PerformClick();
				};
				timer.Start();
				App.Menu("File", "Print...");
				return Page.Pages.Count;
			});
			Assert.Equal(pages, app.Ui(() => Field<int>("printPageIndex")));
			string pdf = null;
			for (int i = 0; i < 100 && pdf == null; i++)
			{
				Thread.Sleep(200);
				if (Directory.Exists(output))
					pdf = Directory.GetFiles(output).FirstOrDefault(f => File.GetLastWriteTime(f) > start && new FileInfo(f).Length > 0);
			}
			Assert.NotNull(pdf);
			Thread.Sleep(500);
			Assert.StartsWith("%PDF", File.ReadAllText(pdf));
		}
	}
}
