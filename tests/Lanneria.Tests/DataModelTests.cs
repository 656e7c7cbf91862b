/*
 * Exercises the data model editor, data entry, export and client programs the way a user drives
 * them, through menu items, dialog buttons and the node menu. Each test builds its own page and
 * node with AddNode. Before it clicks the menu item that opens a dialog, it registers an
 * App.WhenShown handler to answer that dialog. Private controls are reached with Field, and
 * SelectionChangeCommitted is raised by hand in ChooseType because setting SelectedItem from code
 * does not raise it. Each test reads the results back through app.Ui and checks them after the
 * user steps have run.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Lanneria;
using Xunit;

namespace Lanneria.Tests
{
	/// <summary>
	/// The data model (editor, data entry, export) and the client programs, run as a user runs
	/// them: the Options and File menus' items, the dialogs' controls, the node menu opened with
	/// the right mouse button on the drawing panel.
	/// </summary>
	[Collection("App")]
	public class DataModelTests
	{
		readonly App app;

		public DataModelTests(App app) { this.app = app; }

		/// <summary>
		/// Instance members of every visibility, used both for field lookup and for invoking
		/// non-public methods.
		/// </summary>
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// The first 8 of the 32 hex digits of a GUID, so that titles and definition names stay
		/// distinct across the tests that share the program's model.
		/// </summary>
		static string Unique() => Guid.NewGuid().ToString("N").Substring(0, 8);

		static T Field<T>(object owner, string name)
		{
			// GetField never returns a private field declared on a base class, so each type up the
			// chain is searched with DeclaredOnly, most derived first.
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, Any | BindingFlags.DeclaredOnly);
				if (field != null) return (T)field.GetValue(owner);
			}
			// Reached only when no class in the chain declares the name; the message names the
			// runtime type, not the one that declares the field.
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		/// <summary>A new page with a segment and a node on it, made through the page menu's items.</summary>
		static Annotation AddNode(string title)
		{
			// The new page becomes Page.CurrentPage, which is why its title can be set on the next
			// line.
			App.PageMenu("New page");
			Page.CurrentPage.Title = title;
			// Each page menu item that follows works at the last mouse location, so the location
			// is set before each one.
			DrawingPanel.CurrentMouse.LastLocation = new Point(50, 250);
			App.PageMenu("Add segment");
			DrawingPanel.CurrentMouse.LastLocation = new Point(100, 300);
			App.PageMenu("Add node");
			Annotation node = Annotation.GetCurrent();
			node.Caption = title;
			// Closes the caption editor that adding the node leaves open, so later menu items and
			// dialogs are not typed into it.
			InlineEditor.HideEditor();
			return node;
		}

		/// <summary>In the data model editor: adds a definition below the given one and names it.</summary>
		static NamedTreeNode AddDefinition(FormDataModel form, NamedTreeNode parent, string name)
		{
			// The add item works on the selected node, so the parent is selected first, and the
			// added definition is read back from the new selection.
			form.StructureTree.SelectedNode = parent;
			Field<MenuItem>(form, "menuItemAddNode").PerformClick();
			NamedTreeNode added = (NamedTreeNode)form.StructureTree.SelectedNode;
			added.Text = name;
			return added;
		}

		/// <summary>Picks a type in the editor's type box, as the user commits a choice there.</summary>
		static void ChooseType(FormDataModel form, object type)
		{
			ComboBox box = Field<ComboBox>(form, "cbNodeType");
			box.SelectedItem = type;
			// The type is committed only when this event is raised as it would be for a user's
			// choice.
			App.Raise(box, "OnSelectionChangeCommitted", EventArgs.Empty);
		}

		/// <summary>
		/// Compares the text of the definition's tree node, which is how the tests name their
		/// definitions.
		/// </summary>
		static bool HasField(Annotation node, string definition) =>
			node.Interfaces.Fields.Cast<FieldNode>().Any(f => f.Definition.Node.Text == definition);

		[Fact]
		public void DefinitionAddedInTheEditorReachesEveryNodeAndSurvivesSaveAndOpen()
		{
			string title = "dm" + Unique(), name = "count" + Unique();
			// Starts true so that the assertion below fails if the dialog handler never ran.
			bool modifiedBySelecting = true;
			app.Ui(() =>
			{
				AddNode(title);
				DrawingPanel.CurrentMouse.LastLocation = new Point(300, 300);
				App.PageMenu("Add node");
				InlineEditor.HideEditor();
				// Cleared so that the check inside the editor shows whether selecting tree nodes
				// alone sets Modified.
				Program.MibLoader.Modified = false;
				App.WhenShown<FormDataModel>(f =>
				{
					f.StructureTree.SelectedNode = Program.Model.ReferenceClasses;
					f.StructureTree.SelectedNode = Program.Model.NodeClasses;
					modifiedBySelecting = Program.MibLoader.Modified;
					AddDefinition(f, Program.Model.NodeClasses, name);
					ChooseType(f, Program.Types.Cast<object>().Single(t => t is IntegerType));
					Field<Button>(f, "buttonClose").PerformClick();
				});
				// Opens the editor, which the handler registered above answers.
				App.Menu("Options", "Data Model...");
			});
			Assert.False(modifiedBySelecting, "selecting a node in the editor marked the model modified");
			Assert.True(app.Ui(() => Program.MibLoader.Modified));
			// Needs two or more instances, so the check covers both nodes of this page as well as
			// nodes left by other tests.
			Assert.True(app.Ui(() => Annotation.Instances.Count > 1 && Annotation.Instances.Cast<Annotation>().All(n => HasField(n, name))));

			// File Save, then what File Open does once the file is chosen in its dialog.
			string file = app.Ui(() => Program.ModelsPath) + title + ".mdl";
			app.Ui(() =>
			{
				Program.ConfigStore.SetName(file);
				Program.ConfigStore.Save();
				Program.MibLoader.ClearAll();
				Program.ConfigStore.SetName(file);
				Program.ConfigStore.Load();
				// Monitoring is enabled again after the load, as File Open does once a file is
				// chosen.
				Program.EnableMonitoring();
			});
			app.Ui(() =>
			{
				FieldDef definition = Program.Model.NodeClasses.Nodes.Cast<NamedTreeNode>().Single(n => n.Text == name).ModelReference;
				Assert.IsType<IntegerType>(definition.Value);
				Page page = Page.Pages.Cast<Page>().Single(p => p.Title == title);
				Annotation[] nodes = page.Nodes.Cast<Annotation>().ToArray();
				Assert.Equal(2, nodes.Length);
				// Every node must hold the very definition object that was loaded, not a copy with
				// the same name.
				Assert.All(nodes, n => Assert.Same(definition, n.Interfaces.Fields.Cast<FieldNode>().Single(f => f.Definition.Node.Text == name).Definition));
			});
		}

		[Fact]
		public void ValuesEnteredInDataEntryAreExported()
		{
			string u = Unique(), title = "de" + u, room = "room" + u, maker = "maker" + u;
			Annotation node = null;
			app.Ui(() =>
			{
				node = AddNode(title);
				App.WhenShown<FormDataModel>(f =>
				{
					// a reference class whose display field names its instances, with one instance
					NamedTreeNode vendor = AddDefinition(f, Program.Model.ReferenceClasses, "vendor" + u);
					AddDefinition(f, vendor, "name");
					// Marks the name field as the display field, so that instances of the class
					// are shown by their name; Acme is what the maker box lists and what the
					// export writes.
					Field<CheckBox>(f, "chbDisplayField").Checked = true;
					// Registered before bAddRefNode is clicked, because that click opens the data
					// entry form for the new instance, whose only text box is its name.
					App.WhenShown<FormDataEntry>(d =>
					{
						Field<Panel>(d, "panelFields").Controls.OfType<TextBox>().Single().Text = "Acme";
						Field<Button>(d, "buttonOk").PerformClick();
					});
					Field<Button>(f, "bAddRefNode").PerformClick();
					// node classes: a plain field and one that refers to the reference class
					AddDefinition(f, Program.Model.NodeClasses, room);
					AddDefinition(f, Program.Model.NodeClasses, maker);
					// The maker field's type is the reference class itself, so data entry shows it
					// as a combo box of instances.
					ChooseType(f, vendor.ModelReference);
					Field<Button>(f, "buttonClose").PerformClick();
				});
				App.Menu("Options", "Data Model...");

				// Makes this node and its first host current, so that the node menu's Data entry
				// item works on them.
				Annotation.SetCurrent(node, node.FirstHost);
				App.WhenShown<FormDataEntry>(d =>
				{
					// Each row control is tagged with its FieldNode, which is how the room and
					// maker controls are told apart.
					Control[] rows = Field<Panel>(d, "panelFields").Controls.Cast<Control>().ToArray();
					rows.OfType<TextBox>().Single(c => ((FieldNode)c.Tag).Definition.Node.Text == room).Text = "R-101";
					ComboBox instances = rows.OfType<ComboBox>().Single(c => ((FieldNode)c.Tag).Definition.Node.Text == maker);
					instances.SelectedItem = instances.Items.Cast<object>().Single(i => i.ToString() == "Acme");
					Field<Button>(d, "buttonOk").PerformClick();
				});
				App.Click(Program.MainForm.nodeContextMenu, "Node", "Data entry...");

				App.WhenFileDialog(title + ".xml");
				App.Menu("File", "Export...");
			});

			var export = new XmlDocument();
			export.Load(app.Ui(() => Program.ExportPath) + title + ".xml");
			// Definition names become element names under nodeClasses, so room and maker are used
			// as child paths.
			XmlNode data = export.SelectSingleNode("/lanneria/node[name='" + title + "']/nodeClasses");
			Assert.Equal("R-101", data.SelectSingleNode(room).InnerText);
			Assert.Equal("Acme", data.SelectSingleNode(maker).InnerText);
		}

		[Fact]
		public void DemoteMovesTheDataOfANodeThatHoldsNoFieldOfTheNewParent()
		{
			string u = Unique(), title = "dd" + u, parent = "opt" + u, moved = "port" + u;
			Exception error = null;
			Annotation node = null;
			app.Ui(() =>
			{
				node = AddNode(title);
				App.WhenShown<FormDataModel>(f =>
				{
					AddDefinition(f, Program.Model.NodeClasses, parent);
					// A minimum occurrence of 0 makes the first definition optional, which lets
					// data entry remove it from the node.
					Field<TextBox>(f, "tbOccurMin").Text = "0";
					AddDefinition(f, Program.Model.NodeClasses, moved);
					Field<Button>(f, "buttonClose").PerformClick();
				});
				App.Menu("Options", "Data Model...");

				// the node's optional field is removed in Data entry
				Annotation.SetCurrent(node, node.FirstHost);
				App.WhenShown<FormDataEntry>(d =>
				{
					// After Remove, the nested watch answers the next data entry form it finds
					// with OK.
					Field<Panel>(d, "panelFields").Controls.OfType<Button>().Single(b => b.Text == "Remove" && ((FieldNode)b.Tag).Definition.Node.Text == parent).PerformClick();
					App.WhenShown<FormDataEntry>(d2 => Field<Button>(d2, "buttonOk").PerformClick());
				});
				App.Click(Program.MainForm.nodeContextMenu, "Node", "Data entry...");

				App.WhenShown<FormDataModel>(f =>
				{
					f.StructureTree.SelectedNode = Program.Model.NodeClasses.Nodes.Cast<NamedTreeNode>().Single(n => n.Text == moved);
					// Caught inside the handler, so Close still runs and the editor is dismissed;
					// the exception is asserted afterwards.
					try { Field<Button>(f, "bDemote").PerformClick(); }
					catch (Exception ex) { error = ex; }
					Field<Button>(f, "buttonClose").PerformClick();
				});
				App.Menu("Options", "Data Model...");
			});
			Assert.Null(error);
			app.Ui(() =>
			{
				// The demoted field has left the node's top level; it now sits in a newly made
				// parent field that holds exactly one copy of it.
				Assert.False(HasField(node, moved));
				FieldNode holder = node.Interfaces.Fields.Cast<FieldNode>().Single(f => f.Definition.Node.Text == parent);
				Assert.Single(holder.Fields.Cast<FieldNode>(), f => f.Definition.Node.Text == moved);
			});
		}

		[Fact]
		public void ClientProgramAddedInClientsRunsFromTheNodeMenuWithTheNodesAddress()
		{
			string title = "cp" + Unique(), description = "Recorder " + title;
			string program = Path.Combine(Path.GetTempPath(), title + ".sh"), output = program + ".out";
			// The script writes its arguments to the output file, so the file shows what the
			// client program was given.
			File.WriteAllText(program, "#!/bin/sh\necho \"$@\" > " + output + "\n");
			// Needs a Unix shell and chmod; the script will not run without the execute bit.
			Process.Start("chmod", "+x " + program).WaitForExit();

			bool listed = false;
			app.Ui(() =>
			{
				Annotation node = AddNode(title);
				// This address is what the client program should receive as its argument.
				node.FirstHost.SetLabel("127.0.0.1");
				App.WhenShown<FormClients>(f =>
				{
					Field<TextBox>(f, "textBoxDescription").Text = description;
					Field<TextBox>(f, "textBoxProgramName").Text = program;
					Field<Button>(f, "buttonAdd").PerformClick();
					Field<Button>(f, "buttonClose").PerformClick();
				});
				App.Menu("Options", "Clients...");

				// Right mouse button on the node opens the node menu; the user picks the program.
				var timer = new System.Windows.Forms.Timer { Interval = 300 };
				// Runs once, after the right mouse button has opened the node menu; it is disposed
				// on its first tick so it cannot act on a later menu.
				timer.Tick += (s, e) =>
				{
					timer.Dispose();
					MenuItem item = Program.MainForm.nodeMenuItem.MenuItems.Cast<MenuItem>().FirstOrDefault(i => i.Text == description);
					listed = item != null;
					object tracker = Field<object>(Program.MainForm.nodeContextMenu, "tracker");
					// The menu's tracker is deactivated through reflection so the menu closes
					// before the chosen item runs.
					tracker.GetType().GetMethod("Deactivate", Any).Invoke(tracker, null);
					if (listed) item.PerformClick();
				};
				timer.Start();
				Rectangle r = node.gDimension;
				// Pressed at the centre of the node's bounds so that the drawing panel hits the
				// node.
				var press = new MouseEventArgs(MouseButtons.Right, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
				App.Raise(Program.MainForm.drawingPanel, "OnMouseDown", press);
				App.Raise(Program.MainForm.drawingPanel, "OnMouseUp", press);
			});
			Assert.True(app.WaitFor(() => listed, 5), "the node menu does not list the client program");
			// The script runs apart from the test, so its output is polled for until it appears or
			// the limit passes.
			Assert.True(app.WaitFor(() => File.Exists(output) && File.ReadAllText(output).Trim() != "", 10), "the client program did not run");
			Assert.Equal("127.0.0.1", File.ReadAllText(output).Trim());
		}
	}
}
