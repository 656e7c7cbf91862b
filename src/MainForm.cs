/*
 * The main window of a network-map editor and monitor. Its menu and context-menu handlers create,
 * delete, print, export and copy pages and the elements drawn on them, and its property panels
 * show and edit the selected page, node, interface, segment, reference or connection. Handlers
 * mostly forward to static selection state on other classes (Page.CurrentPage,
 * Annotation.GetCurrent, HostItem.Current, Segment.SelectedSegment, Balloon.Selection,
 * NetworkService's selected service) and to Program's shared objects, then repaint through
 * DrawingPanel. The property panels share one tab page: each Show method brings its panel to the
 * front, retitles the tab and fills the fields, and the edit handlers write back and set
 * Program.MibLoader.Modified. Nearly every handler wraps its body in try/catch and passes
 * exceptions to ErrorLogger.LogError, so a failed action is logged and the window stays up.
 */
using System;
using System.Xml;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Lanneria
{
	public partial class MainForm : Form
	{
		#region Can change

		#region Member variables

		// Application

		MainMenu mainMenu;
		/// <summary>
		/// Status-bar panel used for hints: ShowHint writes a line of help text here and ClearHint
		/// empties it.
		/// </summary>
		public StatusBarPanel statusPanel;
		MenuItem fileMenuItem;
		MenuItem newMenuItem;
		MenuItem openMenuItem;
		public StatusBar statusBar;
		MenuItem saveMenuItem;
		public ContextMenu nodeContextMenu;
		MenuItem saveAsMenuItem;
		MenuItem exportSeparator;
		MenuItem exportMenuItem;
		public MenuItem nodeMenuItem;
		public ContextMenu pageContextMenu;
		MenuItem printSeparator;
		MenuItem printMenuItem;
		MenuItem copyToClipboardMenuItem;
		MenuItem exitSeparator;
		public ContextMenu segmentContextMenu;
		/// <summary>
		/// Tray icon that stands in for the window while it is minimized. OnResize hides the form
		/// and OnTrayMouseDown brings it back; Dispose releases it explicitly.
		/// </summary>
		public NotifyIcon trayIcon;
		MenuItem exitMenuItem;
		MenuItem optionsMenuItem;
		MenuItem modelPropertiesMenuItem;
		MenuItem defaultServicePropertiesMenuItem;
		MenuItem recipientListsMenuItem;
		MenuItem reportsSeparator;
		MenuItem reportsMenuItem;
		MenuItem clientsMenuItem;
		MenuItem dataModelMenuItem;
		MenuItem licenseSeparator;
		MenuItem licenseMenuItem;
		MenuItem testFormMenuItem;
		MenuItem popupTestMenuItem;
		MenuItem helpMenuItem;
		public ContextMenu referenceContextMenu;
		MenuItem contentsMenuItem;
		MenuItem aboutSeparator;
		MenuItem aboutMenuItem;
		public MenuItem addReferenceMenuItem;
		MenuItem deleteSegmentMenuItem;
		MenuItem deleteReferenceMenuItem;
		MenuItem deleteMemoMenuItem;
		public ContextMenu memoContextMenu;
		MenuItem deleteConnectionMenuItem;
		public ContextMenu connectionContextMenu;
		MenuItem deleteLinkMenuItem;
		MenuItem newPageMenuItem;
		MenuItem addSeparator;
		MenuItem addNodeMenuItem;
		MenuItem addSegmentMenuItem;
		MenuItem addMemoMenuItem;
		MenuItem deletePageSeparator;
		MenuItem deletePageMenuItem;
		PrintDialog printDialog;
		ImageList smallImageList;
		public ImageList largeImageList;
		public Panel leftPanel;
		Splitter leftSplitter;
		public TabControl leftTabs;
		TabPage pagesTab;
		public TreeView nodeTreeView;
		TabPage iconsTab;
		public Panel pagePanel;
		Splitter rightSplitter;
		public TabControl propertyTabs;
		TabPage graphTab;
		Panel graphValuesPanel;
		Label label1;
		Label label2;
		public Label lastValueLabel;
		public Label minimumLabel;
		public Label averageLabel;
		public Label maximumLabel;
		public Label label7;
		TabPage alarmsTab;
		public TextBox alarmsTextBox;
		TabPage errorsTab;
		public TextBox errorsTextBox;

		/// <summary>
		/// Designer container for components that need disposal; Dispose releases it when it is not
		/// null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		MenuItem deleteNodeMenuItem;

		/// <summary>
		/// OnOpen disables this panel through Program.MainForm before a model is opened.
		/// </summary>
		public DrawingPanel drawingPanel;
		MenuItem dataEntryMenuItem;
		/// <summary>
		/// Index into Page.Pages of the next page to print when the whole model is printed. OnPrint
		/// resets it to 0 before each job and OnPrintPage advances it once per printed page.
		/// </summary>
		int printPageIndex = 0;

		private static MouseContext mouseContext = new MouseContext();
		/// <summary>
		/// Last window state other than Minimized, recorded by OnResize and restored by
		/// OnTrayMouseDown. It starts as Normal, so restoring before any resize gives a normal
		/// window.
		/// </summary>
		private FormWindowState lastWindowState = FormWindowState.Normal;

		/// <summary>
		/// Set by ShowSegmentProperties and cleared by ClearDetails. The handlers in this file read
		/// Segment.SelectedSegment instead.
		/// </summary>
		public Segment selectedSegment;
		public ContextMenu endMarkerContextMenu;
		MenuItem debugSeparator;
		public TabPage propertyPage;
		private TabControl graphTabs;
		private TabPage datesTab;
		public ListBox responseDatesListBox;
		private TabPage servicesTab;
		public Panel nodePropertiesPanel;
		public Panel segmentPanel;
		public ListBox graphServicesListBox;
		private Panel graphScrollPanel;
		public Panel pagePropertiesPanel;
		private TextBox gridSizeTextBox;
		private Label gridSizeLabel;
		private CheckBox showGridCheckBox;
		private CheckBox snapToGridCheckBox;
		private Button browseBackgroundButton;
		private TextBox backgroundFileTextBox;
		private CheckBox useBackgroundCheckBox;
		private Panel orientationPanel;
		private RadioButton landscapeRadioButton;
		private RadioButton portraitRadioButton;
		private Label paperSizeLabel;
		private ComboBox paperSizeComboBox;
		private Label pageTitleLabel;
		public TextBox pageTitleTextBox;

		private Label connectionCommentLabel;
		public Panel connectionPanel;
		public TextBox connectionCommentTextBox;

		private Label commentLabel;
		public Panel nodeDetailsPanel;
		private GroupBox interfaceGroupBox;

		public Panel referencePanel;
		private ComboBox referencePageComboBox;
		private Label targetPageLabel;
		public Panel segmentDetailsPanel;
		public Panel segmentPropertiesPanel;
		public Label discoveredCountLabel;
		public Label discoveredNodesLabel;
		private Button clearDiscoveredButton;
		public Button discoverButton;
		private TextBox netMaskTextBox;
		private Label netMaskLabel;
		private TextBox networkAddressTextBox;
		private Label networkAddressLabel;
		public TextBox segmentNameTextBox;
		private Label segmentNameLabel;
		private ColumnHeader addressColumnHeader;
		private ColumnHeader nameColumnHeader;
		private ContextMenu addServiceContextMenu;
		private MenuItem icmpMenuItem;
		private MenuItem tcpMenuItem;
		private MenuItem urlMenuItem;
		private MenuItem smtpMenuItem;
		private MenuItem pop3MenuItem;
		private MenuItem snmpMenuItem;
		private MenuItem dnsMenuItem;
		private Timer discoveryTimer;
		private MenuItem debugMenuItem;
		public TabControl mainTabs;
		public Panel imagesPanel;
		public PictureBox nodePictureBox;
		public PictureBox alarmPictureBox;
		public PictureBox referencePictureBox;
		public TextBox statusTextBox;
		private TabPage logTab;
		private TabPage pageTab;
		private ColumnHeader firstSeenColumnHeader;
		private ColumnHeader lastSeenColumnHeader;
		public ListView discoveredNodesListView;
		private Label nodeNameLabel;
		public TextBox nodeNameTextBox;
		private ComboBox interfacesComboBox;
		private Label interfacesLabel;
		public TextBox nodeCaptionTextBox;
		private Label captionLabel;
		private TextBox communityTextBox;
		private Label communityLabel;
		private TextBox snmpVersionTextBox;
		private Label snmpVersionLabel;
		private TextBox commentTextBox;
		private Button editServiceButton;
		private Button deleteServiceButton;
		private Button addServiceButton;
		private ListBox servicesListBox;
		private Label servicesLabel;
		private TextBox dnsNameTextBox;
		private Label dnsNameLabel;
		private TextBox macAddressTextBox;
		private Label macAddressLabel;
		private TextBox interfaceNameTextBox;
		private Label interfaceNameLabel;
		private ComboBox interfaceTypeComboBox;
		private System.Windows.Forms.GroupBox nodeGroupBox;
		private System.Windows.Forms.Timer timer1;
		private Button segmentAlarmsButton;
		private CheckBox autoDiscoverCheckBox;
		#endregion

		#region Methods

		public MainForm()
		{
			InitializeComponent();
			// Brings the segment properties panel to the front of the stacked property panels, so
			// it is the one visible at start.
			segmentPropertiesPanel.BringToFront();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// Disposing the tray icon removes it from the notification area together with the
				// closing form.
				trayIcon.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion


		#region Event handling

		private void OnOpen(object sender, EventArgs e)
		{
			try
			{
				Program.MainForm.drawingPanel.Enabled = false;
				// The data model is emptied by ClearAll only once a file is chosen, after the save
				// prompt, so that Yes saves it and Cancel keeps it.
			
				Program.ConfigStore.OpenModel();

                // If OpenModel throws, the catch below logs the error, and neither this call nor
                // the page reselection that follows is reached.
                Program.EnableMonitoring();

				// Set again in edit mode, the current page (the loaded first page, the new model's
				// page when the load failed, or the same one when Open was cancelled) is selected in
				// the tree and drawn.
				Page.CurrentPage = Page.CurrentPage;
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnNew(object sender, EventArgs e)
		{
			try
			{
				// PromptSaveChanges returns false when the user cancels. Here that leaves the
				// current model untouched, and in OnClosing it cancels the close.
				if (Program.ConfigStore.PromptSaveChanges())
				{
					// The old model is cleared before the new one is loaded, then monitoring
					// restarts on the new model.
					Program.MibLoader.ClearAll ();

					Program.MibLoader.LoadNewModel();

                    Program.EnableMonitoring();

					// Assumes LoadNewModel has created at least one page. Assigning it to
					// CurrentPage selects it and draws it.
					Page.CurrentPage = (Page) Page.Pages[0];
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnHelp(object sender, EventArgs e)
		{
			try
			{
				// The help file path is built by plain concatenation, so DocumentationPath must
				// end with a directory separator.
				System.Windows.Forms.Help.ShowHelp(this, Program.DocumentationPath + "Lanneria.chm");
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		public void UpdateTitle()
		{
			// Title layout: FullTitle, " | ", the licence status, then " - " and the file name
			// only when the model has a name. A model saved at a path ending in net.xml shows "...
			// | status - net.xml". An unnamed model gets no dash, and GetFileName of an empty
			// string is empty.
			Text = Program.FullTitle + " | " + Registration.GetStatus();
			if (Program.ConfigStore.GetName() != "") Text = Text + " - ";
			Text = Text + System.IO.Path.GetFileName(Program.ConfigStore.GetName());
		}
		
		/// <summary>
		/// Shows the licence state after a key was set: the title carries Registration.GetStatus().
		/// </summary>
		public void CheckLicense()
		{
			UpdateTitle();
		}

		private void OnSplitterMoved(object sender, SplitterEventArgs e)
		{
			try
			{
				// The icon panel depends on the splitter position, so its items are laid out again
				// after every move.
				Program.Icons.LayoutItems();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnAbout(object sender, EventArgs e)
		{
			try
			{
				Program.AboutForm.ShowDialog();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}
		
		private void OnResponseDateSelected(object sender, System.EventArgs e)
		{
			try
			{
				string text = (string) responseDatesListBox.SelectedItem;
				// Each list entry is a date string. Convert.ToDateTime parses it with the current
				// culture, and text it cannot parse throws FormatException, which is logged. The
				// parsed date is added to the graph for the current target.
				PingGraph.AddEntry (PingGraph.GetCurrentTarget(), System.Convert.ToDateTime (text));
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnGraphPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				// Draws the graph grid on the Graphics supplied with this paint event.
				PingGraph.DrawGrid (e.Graphics);
			}
			catch (Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnResize(object sender, System.EventArgs e)
		{
			try
			{
				// Minimizing hides the window, leaving only the tray icon. Any other state is
				// remembered, so Minimized is never stored in lastWindowState.
				if (WindowState == FormWindowState.Minimized) Hide (); else lastWindowState = WindowState;
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnSave(object sender, System.EventArgs e)
		{
			try
			{
				Program.ConfigStore.Save();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnSaveAs(object sender, System.EventArgs e)
		{
			try
			{
				Program.ConfigStore.SaveAs();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnLicense(object sender, System.EventArgs e)
		{
			try
			{
				FormLicense form = new FormLicense();
				// A form shown with ShowDialog is not disposed when it closes, which is why each
				// dialog here is disposed once ShowDialog returns.
				form.ShowDialog();
				form.Dispose();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnExit(object sender, System.EventArgs e)
		{
			try
			{
				// Close raises the Closing event handled by OnClosing, which can still cancel the
				// exit.
				Close();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnMailLists(object sender, System.EventArgs e)
		{
			try
			{
				FormMailLists form = new FormMailLists();
				form.ShowDialog();
				form.Dispose ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnModelProperties(object sender, System.EventArgs e)
		{
			try
			{
				FormModelProperties form = new FormModelProperties ();
				form.ShowDialog();
				form.Dispose();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDefaultServiceProperties(object sender, System.EventArgs e)
		{
			try
			{
				// The form is published on Program while Edit runs and disposed as soon as Edit
				// returns.
				Program.DefaultServicePropertiesForm = new FormDefaultServiceProperties ();
				Program.DefaultServicePropertiesForm.Edit (null);
				Program.DefaultServicePropertiesForm.Dispose ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnGraphPanelPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				// Unlike OnGraphPaint, this handler does not use e.Graphics; it asks PingGraph to
				// redraw the current graph.
				PingGraph.RedrawCurrent ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDeletePage(object sender, System.EventArgs e)
		{
			try
			{
				string text = "Are you sure to delete this entire page ?";
				// Only an explicit Yes deletes; No leaves the page as it is.
				if (MessageBox.Show (text, "Lanneria", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					Page.CurrentPage.Destroy();
					// If the deleted page was the last one, a blank "New Page" is built in its
					// place and the grid is redrawn.
					if (Page.Pages.Count == 0)
					{
						new Page ("New Page", 0, 0);
						DrawingPanel.DrawGrid ();
					}
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDeleteSegment(object sender, System.EventArgs e)
		{
			try
			{
				// Throws when no segment is selected; the exception is caught and logged. DrawGrid
				// then repaints without the destroyed segment.
				Segment.SelectedSegment.Destroy ();
				DrawingPanel.DrawGrid ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDeleteNode(object sender, System.EventArgs e)
		{
			try
			{
				Annotation.GetCurrent().Destroy ();
				// The tree is rebuilt from the current page after the node is removed, then the
				// drawing is repainted.
				Page.CurrentPage.RefreshTree();
				DrawingPanel.DrawGrid ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnNewPage(object sender, System.EventArgs e)
		{
			try
			{
				// Assigning the new page to CurrentPage makes it the page that is selected and
				// drawn.
				Page.CurrentPage = new Page ("New Page", 0, 0);
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnAddNode(object sender, System.EventArgs e)
		{
			try
			{
				// The node is built from the icon selected in the icons panel: its image, file
				// name, size and caption. It is placed at the last mouse location recorded by
				// DrawingPanel.
				IconPictureBox icon = IconLoader.SelectedItem;
				Image image = icon.Image;
				string text = icon.FileName;
				MouseContext mouse = DrawingPanel.CurrentMouse;
				Annotation node;
				node = new Annotation (image, text, mouse.LastLocation, icon.Size, icon.CaptionLabel.Text, Page.CurrentPage, 1, "public");
				// Interfaces are filled from the tree, and then the node is aligned to its
				// neighbours, before it becomes current.
				node.Interfaces.AddFieldsFromTree();
				node.AlignToNeighbors ();
				HostItem host;
				int count = node.Children.Count;
				// The node's first child becomes the current interface. A node with no children is
				// made current with a null host.
				if (count != 0) host = (HostItem) node.Children[0]; else host = null;
				Annotation.SetCurrent (node, host);
				Program.Editor.ShowFor (node);
				// Each add handler draws the new element to both ScreenGraphics and BackGraphics
				// instead of calling DrawGrid for the whole page.
				node.gDraw(DrawingPanel.ScreenGraphics);
				node.gDraw(DrawingPanel.BackGraphics);
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnAddSegment(object sender, System.EventArgs e)
		{
			try
			{
				Segment segment;
				// A new segment starts 400 by 4 pixels at the last mouse location, with the text
				// "segment".
				segment = new Segment (DrawingPanel.CurrentMouse.LastLocation, new System.Drawing.Size(400, 4), Page.CurrentPage, "segment");
				segment.gDraw(DrawingPanel.ScreenGraphics);
				segment.gDraw(DrawingPanel.BackGraphics);
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnAddText(object sender, System.EventArgs e)
		{
			try
			{
				TextElement element;
				// A new text element starts 200 by 60 pixels at the last mouse location.
				element = new TextElement (DrawingPanel.CurrentMouse.LastLocation, new System.Drawing.Size(200, 60), Page.CurrentPage);
				element.gDraw(DrawingPanel.ScreenGraphics);
				element.gDraw(DrawingPanel.BackGraphics);
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDeleteText(object sender, System.EventArgs e)
		{
			try
			{
				TextElement.Selected.Destroy ();
				DrawingPanel.DrawGrid ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnAddReference(object sender, System.EventArgs e)
		{
			try
			{
				ReferenceBalloon reference;
				reference = new ReferenceBalloon (DrawingPanel.CurrentMouse.LastLocation, new System.Drawing.Size(32, 32), Page.CurrentPage);
				// The new reference is made current, so OnDeleteReference and
				// ShowReferenceProperties act on it.
				ReferenceBalloon.Current = reference;
				reference.gDraw(DrawingPanel.ScreenGraphics);
				reference.gDraw(DrawingPanel.BackGraphics);
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDeleteReference(object sender, System.EventArgs e)
		{
			try
			{
				// Uses the current reference; with none, the exception is logged and nothing is
				// redrawn.
				ReferenceBalloon.Current.Destroy ();
				DrawingPanel.DrawGrid ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}
		
		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// When saving or discarding is confirmed, monitoring and the status notifier are
				// stopped before the window goes away. Cancel sets e.Cancel so the form stays
				// open. If an exception is logged here, e.Cancel stays false and the close goes
				// ahead.
				if (Program.ConfigStore.PromptSaveChanges())
				{
					Program.DisableMonitoring ();
					StatusNotifier.Stop();
				}
				else
				{
					e.Cancel = true;
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDeleteLink(object sender, System.EventArgs e)
		{
			try
			{
				Balloon link;
				// The connection acted on comes from Program.Shapes.Connection, whereas
				// OnDeleteConnection uses Balloon.Selection.
				link = Program.Shapes.Connection;
				Decoration firstEnd = link.FirstEnd;

				DrawingSurface first;
				// Both end owners are read into locals before Delete. Afterwards only these locals
				// are used.
				first = firstEnd.Owner;
				DrawingSurface second;
				second = link.SecondEnd.Owner;
				link.Delete ();

				// Only ends that are Annotation nodes have UpdateStatus called. Other surfaces at
				// either end are just repainted by DrawGrid.
				if (first is Annotation) ((Annotation) first).UpdateStatus();
				if (second is Annotation) ((Annotation) second).UpdateStatus();

				DrawingPanel.DrawGrid ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnPrint(object sender, System.EventArgs e)
		{
			try
			{
				// A fresh PrintDocument is built for each print command. OnEndPrint disposes it
				// through printDialog.Document once printing ends.
				PrintDocument document = new PrintDocument ();
				document.PrintPage += new PrintPageEventHandler (OnPrintPage);
				document.EndPrint += new PrintEventHandler (OnEndPrint);
				printDialog.Document = document;
				if (printDialog.ShowDialog () == DialogResult.OK)
				{
					// The page index must be reset before Print, because OnPrintPage reads it on
					// each page it prints.
					printPageIndex = 0;
					document.Print ();
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnEndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			try
			{
				printDialog.Document.Dispose ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			try
			{
				// Only the Selection and AllPages ranges draw anything. Selection prints the
				// current page alone as a single sheet.
				if (printDialog.PrinterSettings.PrintRange == PrintRange.Selection)
				{
					Page.CurrentPage.gDraw(e.Graphics);

					e.HasMorePages = false;
				}

				if (printDialog.PrinterSettings.PrintRange == PrintRange.AllPages)
				{
					ArrayList pages = Page.Pages;

					((Page) pages[printPageIndex]).gDraw(e.Graphics);
					printPageIndex++;

					// One model page per printed sheet. With 3 pages, the calls draw indexes 0, 1
					// and 2; after the third call the index is 3, HasMorePages turns false and the
					// job ends.
					e.HasMorePages = printPageIndex < Page.Pages.Count;
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnReports(object sender, System.EventArgs e)
		{
			try
			{
				// The reports form is published on Program while it is shown, then disposed.
				Program.ReportsForm = new FormReports ();
				Program.ReportsForm.ShowDialog ();
				Program.ReportsForm.Dispose ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnClients(object sender, System.EventArgs e)
		{
			try
			{
				FormClients form = new FormClients ();
				form.ShowDialog();
				form.Dispose ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnCopyToClipboard(object sender, System.EventArgs e)
		{
			try
			{
				// The bitmap has the page's own size (gSize) and a white background, so areas the
				// page leaves unpainted are white rather than transparent.
				Size size = Page.CurrentPage.gSize;
				Bitmap bitmap = new Bitmap (size.Width, size.Height);
				Graphics graphics = Graphics.FromImage (bitmap);
				graphics.Clear(Color.White);

				Page.CurrentPage.gDraw(graphics);

				// The clipboard gets its own copy: under Mono it keeps the image object it is given.
				Clipboard.SetDataObject (new Bitmap (bitmap), true);
				// The graphics and the bitmap are only needed for rendering. The clipboard holds
				// the separate copy, and the true flag keeps that data after the application
				// exits.
				graphics.Dispose ();
				bitmap.Dispose ();
			}
			catch (Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDataModel(object sender, System.EventArgs e)
		{
			try
			{
				FormDataModel form = new FormDataModel();
				form.ShowDialog();
				form.Dispose ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDataEntry(object sender, System.EventArgs e)
		{
			try
			{
				FormDataEntry form = new FormDataEntry ();
				// Edits the current node's caption and interface collection. Without a current
				// node, the exception is logged.
				form.Edit (Annotation.GetCurrent().Caption, Annotation.GetCurrent().Interfaces);
				form.Dispose ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnExport(object sender, System.EventArgs e)
		{
			try
			{
				SaveFileDialog dialog = new SaveFileDialog();
				SaveFileDialog saveDialog = dialog;
				saveDialog.InitialDirectory = Program.ExportPath;
				dialog.Filter = "Export files (*.xml)|*.xml|All files (*.*)|*.*";
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					XmlDocument document = new XmlDocument();
					// XmlNodeFactory is pointed at the new document before SaveAll, so the saving
					// code works against the same document that is written to disk.
					XmlNodeFactory.Document = document;

					// All nodes are saved under a single root element named "lanneria".
					XmlElement element = document.CreateElement("lanneria");
					document.AppendChild(element);
					Annotation.SaveAll (element);

					document.Save(dialog.FileName);
				}
				// The dialog is disposed whether the user confirmed or cancelled.
				dialog.Dispose ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnTrayMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Only the left button restores the window. Show comes first, then the remembered
				// state is applied.
				if (e.Button == MouseButtons.Left)
				{
					Show();
					WindowState = lastWindowState;
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnTreeItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// Starts a move drag carrying the tree node itself; OnTreeDragDrop reads it back as an
			// IconTreeNode.
			DoDragDrop(e.Item, DragDropEffects.Move);
		}

		private void OnTreeDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Every drag over the tree is offered as a move, whatever data it carries.
			e.Effect = DragDropEffects.Move;
		}

		private void OnTreeDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				int x = e.X;
				int y = e.Y;

				Point point = new Point(x, y);
				// Drag coordinates are in screen space, so they are converted to tree client
				// coordinates before looking up the target node.
				TreeNode node = nodeTreeView.GetNodeAt (nodeTreeView.PointToClient(point));

				IconTreeNode dragged = (IconTreeNode) e.Data.GetData(typeof(IconTreeNode));
				// Dropping on empty space or on the dragged node itself changes nothing.
				if (node != null && node != dragged)
				{

					dragged.Remove();
					Page.Pages.Remove(dragged.NodeData);
					// The target's index is read after the dragged node has been removed. The
					// dragged page therefore lands just before the target in both the tree and
					// Page.Pages, keeping the two in the same order. With A,B,C,D: dropping D on B
					// gives A,D,B,C, and dropping A on C gives B,A,C,D.
					int index = node.Index;
					nodeTreeView.Nodes.Insert(index, dragged);
					Page.Pages.Insert(index, dragged.NodeData);
					// Page order is part of the model, so reordering marks it modified.
					Program.MibLoader.Modified = true;
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnTreeAfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				// While the program is in the disabled mode, tree selection does not change the
				// current page.
				if (Program.Mode != Program.ModeDisabled)
					Page.CurrentPage = ((IconTreeNode) Program.MainForm.nodeTreeView.SelectedNode).NodeData;
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnGraphServiceSelected(object sender, System.EventArgs e)
		{
			try
			{
				// The graph's service list and the node's service list both feed the one shared
				// selected service in NetworkService.
				NetworkService.SetSelected((NetworkService) graphServicesListBox.SelectedItem);
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		public void ShowMemoProperties()
		{
			// Memos reuse the segment properties panel, under their own tab title.
			Program.MainForm.segmentPropertiesPanel.BringToFront();
			Program.MainForm.propertyPage.Text = "Memo properties";
		}

		/// <summary>
		/// Empties the property panels when the model is cleared, so no field or list keeps an
		/// item of the old model, and shows the empty panel. The segment text boxes are refilled
		/// when a segment is shown; clearing them here would rename the old selected segment.
		/// </summary>
		public void ClearDetails()
		{
			selectedSegment = null;
			propertyPage.Text = "Properties";
			segmentPropertiesPanel.BringToFront();

			nodeCaptionTextBox.Text = "";
			commentTextBox.Clear();
			communityTextBox.Text = "";
			snmpVersionTextBox.Text = "";
			interfacesComboBox.Items.Clear();
			interfaceTypeComboBox.Text = "";
			interfaceNameTextBox.Text = "";
			dnsNameTextBox.Text = "";
			nodeNameTextBox.Text = "";
			macAddressTextBox.Text = "";
			servicesListBox.Items.Clear();

			discoveredNodesListView.Items.Clear();
			discoveredCountLabel.Text = "";

			connectionCommentTextBox.Text = "";
			pageTitleTextBox.Text = "";
			backgroundFileTextBox.Text = "";

			graphServicesListBox.Items.Clear();
		}

		public void RefreshNodeProperties()
		{
			// The tab title and panel are switched in every mode, but the fields are only refilled
			// in the enabled mode.
			Program.MainForm.propertyPage.Text = "Node properties";
			Program.MainForm.nodeDetailsPanel.BringToFront();
			Annotation node = Annotation.GetCurrent();
			HostItem host = HostItem.Current;
			if (Program.Mode != Program.ModeEnabled) return;

			interfacesComboBox.Items.Clear();

			if (node != null)
			{
				nodeCaptionTextBox.Text = node.Bubble.Text;
				int count = node.Children.Count - 1;
				// Interfaces are added in child order, so a combo box index equals the child
				// index. OnInterfaceSelected relies on this when it maps SelectedIndex back to
				// node.Children.
				for (int i = 0; i <= count; i++) interfacesComboBox.Items.Add(node.Children[i]);
				Program.MainForm.commentTextBox.Text = node.Comment;
				Program.MainForm.communityTextBox.Text = node.CommunityString;
				Program.MainForm.snmpVersionTextBox.Text = node.SnmpVersion.ToString ();
			}
			else
			{
				// With no current node the caption shows a placeholder, and the interface fields
				// are cleared by the host branch below, since no host is expected either.
				nodeCaptionTextBox.Text = "No Node selected";
				commentTextBox.Clear ();
				interfacesComboBox.Items.Clear();
				nodeNameTextBox.Text = "";
			}

			if (host != null)
			{
				interfaceTypeComboBox.Text = host.InterfaceType;
				interfaceNameTextBox.Text = host.InterfaceName;
				dnsNameTextBox.Text = host.DnsName;
				nodeNameTextBox.Text = host.LabelText();
				// The name box background is set back to white each time a host is shown.
				nodeNameTextBox.BackColor = Color.White;
				macAddressTextBox.Text = host.EthAddress;
				RefreshMonitorList();
			}
			else
			{
				interfaceTypeComboBox.Text = "";
				interfaceNameTextBox.Text = "";
				dnsNameTextBox.Text = "";
				nodeNameTextBox.Text = "";
				macAddressTextBox.Text = "";
				servicesListBox.Items.Clear();
			}
			// The interface group and name box can only be edited when there is a current host.
			interfaceGroupBox.Enabled = (host != null);
			nodeNameTextBox.Enabled = (host != null);
		}

		public void RefreshMonitorList()
		{
			HostItem host = HostItem.Current;
			// With no current host the list is left as it is; RefreshNodeProperties clears it
			// itself in that case.
			if (host == null) return;
			servicesListBox.Items.Clear();
			// The list is rebuilt in the host's own service order. A host with no services leaves
			// it empty.
			for (int i = 0; i <= host.ServiceCount() - 1; i++) servicesListBox.Items.Add(host.GetService(i));

			if (NetworkService.GetSelected() == null) return;

			// The shared selected service, if any, is highlighted again after the rebuild.
			servicesListBox.SelectedItem = NetworkService.GetSelected();
		}

		private void OnSnmpVersionChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (Annotation.GetCurrent() == null) return;

				// Only text accepted by ScaleValidator is converted and stored; other text leaves
				// the node's version unchanged.
				if (ScaleValidator.IsValidScale(snmpVersionTextBox))
				{
					Program.MibLoader.Modified = true;
					Annotation.GetCurrent ().SnmpVersion = System.Convert.ToInt32(snmpVersionTextBox.Text);
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnCommunityChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (Annotation.GetCurrent() == null) return;

				Program.MibLoader.Modified = true;
				Annotation.GetCurrent().CommunityString = communityTextBox.Text;
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnNodeCaptionKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (Annotation.GetCurrent() == null) return;

				Program.MibLoader.Modified = true;
				// The caption is written on every key release, so the node follows the text as it
				// is typed.
				Annotation.GetCurrent().Caption = nodeCaptionTextBox.Text;
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnIpAddressKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (Annotation.GetCurrent() == null || HostItem.Current == null) return;

				// The label is changed only for text that IpAddressValidator accepts. This handler
				// does not set Modified itself.
				if (IpAddressValidator.ValidateIpAddressBox(nodeNameTextBox)) HostItem.Current.SetLabel(nodeNameTextBox.Text);
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnInterfaceSelected (object sender, EventArgs e)
		{
			try
			{
				// The inline editor is hidden before the current interface changes.
				InlineEditor.HideEditor ();

				Annotation node = Annotation.GetCurrent();
				// SelectedIndex is -1 when nothing is selected, for example right after the combo
				// box is cleared, and then the current interface stays.
				if (interfacesComboBox.SelectedIndex != -1)
				{
					Annotation.SetCurrent(node, node.Children[interfacesComboBox.SelectedIndex]);
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnInterfaceNameKeyPress(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (HostItem.Current == null) return;

				Program.MibLoader.Modified = true;
				HostItem.Current.InterfaceName = interfaceNameTextBox.Text;
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnMacAddressKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (HostItem.Current == null) return;

				Program.MibLoader.Modified = true;
				HostItem.Current.EthAddress = macAddressTextBox.Text;
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDnsNameKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Key releases that do not change the text, such as arrow keys, neither mark the
				// model nor start a new lookup.
				if (HostItem.Current.DnsName != dnsNameTextBox.Text)
				{
					Program.MibLoader.Modified = true;
					HostItem.Current.DnsName = dnsNameTextBox.Text;
					if (HostItem.Current.DnsName != "")
					{
						// An empty name is stored but not resolved. A non-empty name is resolved
						// asynchronously, with the current host passed as the state for
						// OnHostResolved.
						Dns.BeginResolve (HostItem.Current.DnsName, new AsyncCallback (OnHostResolved), HostItem.Current);
					}
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		public void OnHostResolved(IAsyncResult result)
		{
			try
			{
				// The host comes from the call's state rather than HostItem.Current, so the
				// address goes to the host whose name was typed, even if the selection changed
				// meanwhile.
				HostItem host = (HostItem) result.AsyncState;
				// Runs on a worker thread. A name that cannot be resolved makes EndResolve throw,
				// and the exception is logged without changing the label. Code inside the delegate
				// below runs later on the UI thread, outside this try block.
				IPHostEntry entry = Dns.EndResolve (result);
				// The label is drawn on the panel, so it is set on the UI thread.
				BeginInvoke ((MethodInvoker) delegate { host.SetLabel (entry.AddressList[0].ToString()); });
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnServiceSelected(object sender, System.EventArgs e)
		{
			try
			{
				NetworkService.SetSelected((NetworkService) servicesListBox.SelectedItem);
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}
				
		private void OnAddServiceClick(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the service-type menu just right of the button: a button 75 pixels wide
				// places it at (79, 4) in button coordinates.
				addServiceContextMenu.Show(addServiceButton, new Point (addServiceButton.Width + 4, 4));
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnAddIcmp(object sender, System.EventArgs e)
		{
			try
			{
				// Each add handler follows the same pattern: the monitor form is published on
				// Program, AddNew runs, the form is disposed, and the list is rebuilt so the new
				// service appears.
				Program.IcmpMonitorForm = new FormMonitorIcmp ();
				Program.IcmpMonitorForm.AddNew();
				Program.IcmpMonitorForm.Dispose ();
				RefreshMonitorList ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnAddPop3(object sender, System.EventArgs e)
		{
			try
			{
				Program.Pop3MonitorForm = new FormMonitorPop3 ();
				Program.Pop3MonitorForm.AddNew();
				Program.Pop3MonitorForm.Dispose ();
				RefreshMonitorList ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnAddTcp(object sender, System.EventArgs e)
		{
			try
			{
				// The same TCP form also edits HttpConnection services in OnEditService.
				Program.TcpMonitorForm = new FormMonitorTcp ();
				Program.TcpMonitorForm.AddNew();
				Program.TcpMonitorForm.Dispose ();
				RefreshMonitorList ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnAddUrl(object sender, System.EventArgs e)
		{
			try
			{
				// The URL form also edits HttpFileClient services in OnEditService.
				Program.UrlMonitorForm = new FormMonitorUrl();
				Program.UrlMonitorForm.AddNew();
				Program.UrlMonitorForm.Dispose ();
				RefreshMonitorList ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnAddSmtp(object sender, System.EventArgs e)
		{
			try
			{
				Program.SmtpMonitorForm = new FormMonitorSmtp ();
				Program.SmtpMonitorForm.AddNew();
				Program.SmtpMonitorForm.Dispose ();
				RefreshMonitorList ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnAddSnmp(object sender, System.EventArgs e)
		{
			try
			{
				Program.SnmpMonitorForm = new FormMonitorSnmp ();
				Program.SnmpMonitorForm.AddNew();
				Program.SnmpMonitorForm.Dispose();
				RefreshMonitorList ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnAddDns(object sender, System.EventArgs e)
		{
			try
			{
				Program.DnsMonitorForm = new FormMonitorDns ();
				Program.DnsMonitorForm.AddNew();
				Program.DnsMonitorForm.Dispose ();
				RefreshMonitorList ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnEditService(object sender, System.EventArgs e)
		{
			try
			{
				object service = NetworkService.GetSelected();
				if (service != null)
				{
					object item = service;

					// The form is chosen by the service's runtime type. Each test is a separate
					// if, so a service matching none opens nothing, and one matching several types
					// opens each matching form in turn.
					if (item is IcmpProbe)
					{
						Program.IcmpMonitorForm = new FormMonitorIcmp ();
						Program.IcmpMonitorForm.Edit((IcmpProbe) service);
						Program.IcmpMonitorForm.Dispose ();
					}
					if (service is Pop3Client)
					{
						Program.Pop3MonitorForm = new FormMonitorPop3();
						Program.Pop3MonitorForm.Edit((Pop3Client) service);
						Program.Pop3MonitorForm.Dispose();
					}
					if (service is DnsService)
					{
						Program.DnsMonitorForm = new FormMonitorDns ();
						Program.DnsMonitorForm.Edit ((DnsService) service);
						Program.DnsMonitorForm.Dispose ();
					}
					if (service is HttpConnection)
					{
						Program.TcpMonitorForm = new FormMonitorTcp();
						Program.TcpMonitorForm.Edit((HttpConnection) service);
						Program.TcpMonitorForm.Dispose ();
					}
					if (service is HttpFileClient)
					{
						Program.UrlMonitorForm = new FormMonitorUrl();
						Program.UrlMonitorForm.Edit((HttpFileClient) service);
						Program.UrlMonitorForm.Dispose ();
					}
					if (service is SmtpClient)
					{
						Program.SmtpMonitorForm = new FormMonitorSmtp ();
						Program.SmtpMonitorForm.Edit((SmtpClient) service);
						Program.SmtpMonitorForm.Dispose();
					}
					if (service is SnmpClient)
					{
						Program.SnmpMonitorForm = new FormMonitorSnmp();
						Program.SnmpMonitorForm.Edit((SnmpClient) service);
						Program.SnmpMonitorForm.Dispose ();
					}
				}
				// The list is rebuilt even when no service was selected, so edits made in the form
				// show up.
				RefreshMonitorList();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDeleteService(object sender, System.EventArgs e)
		{
			try
			{
				int selectedIndex = servicesListBox.SelectedIndex;
				if (selectedIndex == -1) return;

				Program.MibLoader.Modified = true;

				NetworkService service = (NetworkService) servicesListBox.SelectedItem;
				// The service leaves the list box first and is then removed from the model with
				// Remove.
				servicesListBox.Items.Remove(service);
				service.Remove();

				// Selection moves to the item that took the deleted one's place, or to the new
				// last item. With four services, deleting index 1 selects the one that moved into
				// 1, and deleting index 3 selects index 2. Deleting the only service gives -1, and
				// nothing is selected.
				int index = System.Math.Min(selectedIndex, servicesListBox.Items.Count - 1);
				if (index >= 0)
				{
					NetworkService.SetSelected((NetworkService) servicesListBox.Items[index]);
				}

				// The host's status is updated, and the drawing repainted, after it loses a
				// service.
				HostItem.Current.UpdateStatus();
				DrawingPanel.DrawGrid ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnCommentKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (Annotation.GetCurrent() != null)
				{
					Program.MibLoader.Modified = true;
					Annotation.GetCurrent().Comment = commentTextBox.Text;
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnPageTitleKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (Page.CurrentPage != null) Page.CurrentPage.Title = pageTitleTextBox.Text;
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnPaperSizeChanged(object sender, System.EventArgs e)
		{
			try
			{	
				Page page = Page.CurrentPage;
				// The combo box index is stored as the page's paper size. ShowPageProperties sets
				// SelectedIndex from the same value, so the combo box order and the stored numbers
				// must match.
				page.PaperSize = paperSizeComboBox.SelectedIndex;
				// The back buffer is rebuilt because paper size, orientation and grid visibility
				// change what is drawn.
				DrawingPanel.ResetBackBuffer();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnOrientationChanged(object sender, System.EventArgs e)
		{
			try
			{
				Page page = Page.CurrentPage;
				// Orientation is stored as 0 for portrait and 1 for landscape, the same encoding
				// ShowPageProperties reads.
				if (portraitRadioButton.Checked) page.Orientation = 0; else page.Orientation = 1;
				DrawingPanel.ResetBackBuffer();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnSnapToGridChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Showing a page's properties sets the box too; only a real change marks the model.
				if (Page.CurrentPage.GridEnabled == snapToGridCheckBox.Checked) return;
				Page.CurrentPage.GridEnabled = snapToGridCheckBox.Checked;
				Program.MibLoader.Modified = true;
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnShowGridChanged(object sender, System.EventArgs e)
		{
			try
			{
				Page.CurrentPage.ShowGrid = showGridCheckBox.Checked;
				DrawingPanel.ResetBackBuffer();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnGridSizeKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// The grid size is stored and the model marked only for text that WidthValidator
				// accepts.
				if (WidthValidator.IsValidWidth(gridSizeTextBox))
				{
					Page page = (Page) Page.CurrentPage;
					page.GridSize = System.Convert.ToInt32(gridSizeTextBox.Text);
					Program.MibLoader.Modified = true;
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnUseBackgroundChanged(object sender, EventArgs e)
		{
			try
			{
				// Applies the path currently in the text box. The checkbox decides whether the
				// background is used.
				Page.CurrentPage.SetBackgroundImage(useBackgroundCheckBox.Checked, backgroundFileTextBox.Text);
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnBrowseBackground(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog dialog = new OpenFileDialog();
				OpenFileDialog openDialog = dialog;
				openDialog.InitialDirectory = Program.BackgroundsDirectory;
				dialog.Filter = "Lanneria background files (*.jpeg;*.jpg)|*.jpeg;*.jpg";
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// The chosen file is applied with the current checkbox state, and it is copied
					// into the text box so that later toggling of the checkbox uses it.
					Page.CurrentPage.SetBackgroundImage(useBackgroundCheckBox.Checked, dialog.FileName);
					backgroundFileTextBox.Text = dialog.FileName;
				}
				dialog.Dispose();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		public void ShowPageProperties(Page selected)
		{
			Program.MainForm.propertyPage.Text = "Page properties";
			pagePropertiesPanel.BringToFront();
			// A null page still shows the panel and title, but the fields keep their previous
			// values.
			if (selected == null) {return;}

			// Every field is read from Page.CurrentPage; the argument is only tested for null.
			Page page = Page.CurrentPage;
			pageTitleTextBox.Text = page.Title;
			paperSizeComboBox.SelectedIndex = page.PaperSize;

			portraitRadioButton.Checked = page.Orientation == 0;
			landscapeRadioButton.Checked = page.Orientation == 1;

			backgroundFileTextBox.Text = page.BackgroundImageFileName;

			useBackgroundCheckBox.Checked = page.UseBackgroundImage;
			snapToGridCheckBox.Checked = page.GridEnabled;

			int gridSize = page.GridSize;
			gridSizeTextBox.Text = gridSize.ToString ();
			showGridCheckBox.Checked = page.GridShow;
		}

		private void OnSegmentNameChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (Segment.SelectedSegment != null)
				{
					// The name lives on the segment's view text, which is what the drawing shows.
					Segment.SelectedSegment.View.Text = segmentNameTextBox.Text;
					Program.MibLoader.Modified = true;
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void UpdateDiscoverButton()
		{
			bool addressValid = IpAddressValidator.ValidateIpAddressBox(networkAddressTextBox);
			bool maskValid = IpAddressValidator.ValidateIpAddressBox(netMaskTextBox);
			// The single & makes both validators always run on their own boxes. The button is
			// enabled only when both addresses are valid.
			discoverButton.Enabled = addressValid & maskValid;
		}

		private void OnNetworkAddressChanged(object sender, System.EventArgs e)
		{
			try
			{
				Segment segment = Segment.SelectedSegment;
				if (segment != null)
				{
					// Invalid text is not stored on the segment, but the Discover button state is
					// still updated below.
					if (IpAddressValidator.ValidateIpAddressBox(networkAddressTextBox)) {segment.NetworkAddress = networkAddressTextBox.Text; Program.MibLoader.Modified = true;}

					UpdateDiscoverButton();
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnNetMaskChanged(object sender, System.EventArgs e)
		{
			try
			{
				Segment segment = Segment.SelectedSegment;

				if (segment != null)
				{
					if (IpAddressValidator.ValidateIpAddressBox(netMaskTextBox))
					{
						segment.NetMask = netMaskTextBox.Text;
						Program.MibLoader.Modified = true;
					}

					UpdateDiscoverButton();
				}
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		public void ShowSegmentProperties(Segment segment)
		{
			Program.MainForm.propertyPage.Text = "Segment properties";
			Program.MainForm.segmentDetailsPanel.BringToFront();

			selectedSegment = segment;
			// With no segment, placeholders are shown, and the discovered list and count are
			// emptied.
			if (segment == null)
			{
				segmentNameTextBox.Text = "No Segment Selected";
				networkAddressTextBox.Text = "";
				netMaskTextBox.Text = "";

				discoveredCountLabel.Text = "";

				discoveredNodesListView.Items.Clear();
			}
			else
			{
				segmentNameTextBox.Text = segment.View.Text;
				networkAddressTextBox.Text = segment.NetworkAddress;
				networkAddressTextBox.BackColor = Color.White;
				netMaskTextBox.Text = segment.NetMask;
				netMaskTextBox.BackColor = Color.White;

				discoveredCountLabel.Text = segment.discoveredNodes.Count.ToString();

				// The view is cleared before the segment's stored ListViewItems are added back. A
				// ListViewItem can belong to only one ListView at a time, so adding one that is
				// still listed would throw.
				discoveredNodesListView.Items.Clear();
				foreach (ListViewItem item in segment.discoveredNodes)
					discoveredNodesListView.Items.Add(item);

				// The button text mirrors the segment's discovery timer: "Stop" while discovery
				// runs and "Discover" otherwise.
				if (segment.discoveryTimer.Enabled) discoverButton.Text = "Stop"; else discoverButton.Text = "Discover";
				StatusBarHelper.ClearPanel(0);

				autoDiscoverCheckBox.Checked = segment.AutoDiscover;
			}

			UpdateDiscoverButton ();
		}

		private void OnClearDiscovered(object sender, System.EventArgs e)
		{
			try
			{
				// Clears the segment's stored list together with the view, so the nodes are gone
				// when the segment is shown again.
				Segment.SelectedSegment.discoveredNodes.Clear();
				discoveredNodesListView.Items.Clear();
				discoveredCountLabel.Text = "0";
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDiscoverClick(object sender, System.EventArgs e)
		{
			try
			{
				Segment segment = Segment.SelectedSegment;
				// One button toggles discovery according to whether the segment's timer is
				// running.
				if (segment.discoveryTimer.Enabled) segment.StopDiscovery();
				else segment.StartDiscovery();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDiscoveredItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			try
			{
				// Discovered nodes can only be dragged while the segment's own page is shown. The
				// copy effect keeps the item in the list.
				if (Page.CurrentPage == Segment.SelectedSegment.OwnerPage)
					DoDragDrop(e.Item, DragDropEffects.Copy);
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnReferencePageChanged(object sender, System.EventArgs e)
		{
			try
			{
				Page page = (Page) referencePageComboBox.SelectedItem;
				// Sets the current reference's target page and repaints.
				ReferenceBalloon.Current.TargetPage = page;
				DrawingPanel.DrawGrid ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		public void ShowReferenceProperties(ReferenceBalloon reference)
		{
			Program.MainForm.propertyPage.Text = "Reference properties";
			referencePanel.BringToFront();
			// Outside the enabled mode, and when there is no reference, only the panel and title
			// change.
			if (Program.Mode != Program.ModeEnabled) return;
			if (reference == null) {return;}

			FillReferencePages();
			// The target is selected after the list is filled, replacing the first-entry default
			// that FillReferencePages sets.
			referencePageComboBox.SelectedItem = ReferenceBalloon.Current.TargetPage;
		}

		private void FillReferencePages()
		{
			referencePageComboBox.Items.Clear();

			foreach (Page page in Page.Pages)
				referencePageComboBox.Items.Add(page);

			// The current page is taken out of the list, so it is never offered as a target.
			referencePageComboBox.Items.Remove(Page.CurrentPage);

			// With only one page the list is empty, and no entry is selected.
			if (referencePageComboBox.Items.Count == 0) {return;}

			referencePageComboBox.SelectedIndex = 0;
		}

		private void OnConnectionCommentKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (Balloon.Selection == null) return;

				Program.MibLoader.Modified = true;
				// The text typed here becomes the selected connection's text.
				Balloon.Selection.Text = connectionCommentTextBox.Text;
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		public void ShowConnectionProperties(Balloon connection)
		{
			Program.MainForm.propertyPage.Text = "Connection properties";
			connectionPanel.BringToFront();
			if ((connection != null))
			{
				// The text is read from Balloon.Selection; the argument is only tested for null.
				connectionCommentTextBox.Text = Balloon.Selection.Text;
			}
			else {connectionCommentTextBox.Text = "No Connection Selected";}
		}

		private void OnTest(object sender, System.EventArgs e)
		{
			// Opened modally with this window as owner.
			Program.TestForm.ShowDialog (this);
		}

		private void OnDeleteConnection(object sender, System.EventArgs e)
		{
			try
			{
				Balloon connection;
				connection = Balloon.Selection;
				// The end owners are read before Delete, as in OnDeleteLink, so both ends can have
				// their status updated afterwards.
				DrawingSurface first = connection.FirstEnd.Owner;
				DrawingSurface second = connection.SecondEnd.Owner;
				connection.Delete();

				if (first is Annotation) ((Annotation) first).UpdateStatus();
				if (second is Annotation) ((Annotation) second).UpdateStatus();

				DrawingPanel.DrawGrid ();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnInterfaceTypeChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (HostItem.Current == null) return;

				Program.MibLoader.Modified = true;
				HostItem.Current.InterfaceType = interfaceTypeComboBox.Text;
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError (ex);
			}
		}

		private void OnDiscoveredColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
		}

		private void OnSegmentAlarms(object sender, System.EventArgs e)
		{
			// The segment's alarm settings are edited through FormAlarmsSegment, used through its
			// FormAlarms type. The form is disposed when Edit returns.
			FormAlarms form = new FormAlarmsSegment ();
			form.Edit(Segment.SelectedSegment.Monitor);
			form.Dispose ();
		}

		private void OnSegmentNameHint(object sender, System.EventArgs e)
		{
			// The hint handlers each put a fixed line of help text into statusPanel through
			// ShowHint; OnHintLeave clears it.
			ShowHint("Name of this segment.");
		}

		private void ShowHint(string text)
		{
			statusPanel.Text = text;
		}

		private void OnDeleteServiceHint(object sender, System.EventArgs e)
		{
			ShowHint("Use this button to delete the selected service.");
		}

		private void OnDiscoveredNodesHint(object sender, System.EventArgs e)
		{
			ShowHint("List of discovered nodes. You may drag a node from the list to the Page view.");
		}

		private void OnClearDiscoveredHint(object sender, System.EventArgs e)
		{
			ShowHint("Clear the list of discovered nodes.");
		}

		private void OnDiscoverHint(object sender, System.EventArgs e)
		{
			ShowHint("Start/Stop discovering the nodes of this segment.");
		}

		private void OnNetMaskHint(object sender, System.EventArgs e)
		{
			ShowHint("Netmask of this segment in dot notation.");
		}

		private void OnNetworkAddressHint(object sender, System.EventArgs e)
		{
			ShowHint("Network address of this segment in dot notation.");
		}

		private void OnEditServiceHint(object sender, System.EventArgs e)
		{
			ShowHint("Use this button to edit the selected service.");
		}

		private void OnServicesHint(object sender, System.EventArgs e)
		{
			ShowHint("List of monitored services.");
		}

		private void OnAddServiceHint(object sender, System.EventArgs e)
		{
			ShowHint("Use this button to add a service to the monitor list.");
		}

		private void OnInterfacesHint(object sender, System.EventArgs e)
		{
			ShowHint("Ip addresses of the interfaces of this node.");
		}

		private void OnNodeNameHint(object sender, System.EventArgs e)
		{
			ShowHint("Name of this node.");
		}

		private void OnCommunityHint(object sender, System.EventArgs e)
		{
			ShowHint("Community string of the Snmp agent running on this node.");
		}

		private void OnSnmpVersionHint(object sender, System.EventArgs e)
		{
			ShowHint("Version of the Snmp agent running on this node.");
		}

		private void OnCommentHint(object sender, System.EventArgs e)
		{
			ShowHint("Comments for this node.");
		}

		private void OnDnsNameHint(object sender, System.EventArgs e)
		{
			ShowHint("DNS name of the interface.");
		}

		private void OnMacAddressHint(object sender, System.EventArgs e)
		{
			ShowHint("Ethernet address of interface.");
		}

		private void OnInterfaceNameHint(object sender, System.EventArgs e)
		{
			ShowHint("Name of the interface, eg eth0 or serial1.");
		}

		private void OnInterfaceTypeHint(object sender, System.EventArgs e)
		{
			ShowHint("Type of interface (Ethernet, serial, ..).");
		}

		private void OnConnectionCommentHint(object sender, System.EventArgs e)
		{
			ShowHint("Id or description of this connection.");
		}

		private void OnGridSizeHint(object sender, System.EventArgs e)
		{
			ShowHint("Size of the grid in pixels (integer number >= 8, <= 400).");
		}

		private void OnPageTitleHint(object sender, System.EventArgs e)
		{
			ShowHint("Caption / Name of this page.");
		}

		private void OnMiscHint1(object sender, System.EventArgs e)
		{
			// An empty hint blanks the status panel, as ClearHint does.
			ShowHint("");
		}

		private void OnMiscHint2(object sender, System.EventArgs e)
		{
			ShowHint("");
		}

		private void OnResponseDatesHint(object sender, System.EventArgs e)
		{
			ShowHint("Dates of available response files.");
		}

		private void OnMiscHint3(object sender, System.EventArgs e)
		{
			ShowHint("");
		}

		private void OnLastValueHint(object sender, System.EventArgs e)
		{
			ShowHint("Value of the last point in the graph.");
		}

		private void OnMinimumHint(object sender, System.EventArgs e)
		{
			ShowHint("Minimum of the values in the graph.");
		}

		private void OnAverageHint(object sender, System.EventArgs e)
		{
			ShowHint("Average of the values in the graph.");
		}

		private void OnMaximumHint(object sender, System.EventArgs e)
		{
			ShowHint("Maximum of the values in the graph.");
		}

		private void OnIconsHint(object sender, System.EventArgs e)
		{
			ShowHint("You may add your own icons in the ...\\Bitmaps folder.");
		}

		private void ClearHint()
		{
			statusPanel.Text = "";
		}

		private void OnHintLeave(object sender, System.EventArgs e)
		{
			ClearHint ();
		}

		private void OnPaperSizeHint(object sender, System.EventArgs e)
		{
			ShowHint("Paper size of this page.");
		}

		private void OnOrientationHint(object sender, System.EventArgs e)
		{
			ShowHint("Orientation of this page.");
		}

		private void OnSnapToGridHint(object sender, System.EventArgs e)
		{
			ShowHint("Snap to grid.");
		}

		private void OnShowGridHint(object sender, System.EventArgs e)
		{
			ShowHint("Show grid.");
		}

		private void OnUseBackgroundHint(object sender, System.EventArgs e)
		{
			ShowHint("Use background image. You may add your background images to the ...\\Background folder.");
		}

		private void OnBackgroundFileHint(object sender, System.EventArgs e)
		{
			ShowHint("Name of the background image file. You may add your background images to the ...\\Background folder. ");
		}

		private void OnBrowseBackgroundHint(object sender, System.EventArgs e)
		{
			ShowHint("Browse for background images. You may add your background images to the ...\\Background folder.");
		}

		private void OnPopupTest(object sender, System.EventArgs e)
		{
			Program.PopupWindowForm.ShowMessage("asdaad");
		}

		private void OnAlarmsHint(object sender, System.EventArgs e)
		{
			ShowHint("Alarm properties, used when new nodes are discovered.");
		}

		public void AppendStatusText(string text)
		{
			// The whole text is reassigned on each call, with two leading spaces and
			// Constants.CrLf after each entry. Appending "Started" to an empty box gives "
			// Started" followed by CrLf.
			statusTextBox.Text = statusTextBox.Text + "  " + text + Constants.CrLf;
		}

		private void OnAutoDiscoverHint(object sender, System.EventArgs e)
		{
			ShowHint("Automatically run node discovery for this segment once per hour.");
		}

		private void OnAutoDiscoverChanged(object sender, System.EventArgs e)
		{
			// Stores the checkbox state on the selected segment. ShowSegmentProperties sets the
			// box from the same property.
			Segment.SelectedSegment.AutoDiscover = autoDiscoverCheckBox.Checked;
		}
		#endregion

		#endregion
	}
}
