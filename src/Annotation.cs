/*
 * Represents a node on a diagram page. Each node is an icon with a caption bubble, a set of
 * attached host items that link it through balloons to other nodes or segments, and SNMP settings.
 * The constructor registers the node with its page and with the static Instances list, and Destroy
 * removes it from both. One static current node is tracked through SetCurrent, which also selects
 * the first host and that host's first service. OnMenuClick relies on that selection to pass the
 * first host's label to an external client program. ToXml writes fields in a fixed order that
 * LoadFromXml reads back by position, so the two must change together.
 */
using System;

namespace Lanneria
{
 using System.Drawing;
 using System.Windows.Forms;
 using System;
 using System.Xml;
 public class Annotation : DrawingSurface, IDrawableItem
 {
  /// <summary>
  /// Caption bubble drawn after the icon; its offset is relative to the node and is saved as
  /// balloonX and balloonY.
  /// </summary>
  public DiagramElement Bubble;
  public Image Icon;
  /// <summary>
  /// Node last passed to SetCurrent; read by the constructor and OnMenuClick, and cleared by
  /// Destroy when it is this node.
  /// </summary>
  private static Annotation current;
  public FieldTreeNode Interfaces;
  public string PictureFile;
  public string Comment;
  private string caption;
  public string CommunityString;
  public int SnmpVersion;
  /// <summary>
  /// The bubble starts 37 pixels below the node unless a current node exists, in which case it
  /// copies that node's bubble offset so new nodes match the last selected one. Any exception
  /// during setup is logged rather than thrown, so a partly built node can still result.
  /// </summary>
  public Annotation(Image ItemPict, string PictFileName, Point p, Size s, string ItemName, Page Form1, int varSnmpVersion, string varSnmpCommString) : base(Form1, p, s)
  {
   Status = StatusIndicator.Unknown;
   try
   {
    this.Bubble = new DiagramElement(this);
    this.Bubble.gOffset = new Point(0, 37);
    if (GetCurrent() != null) this.Bubble.gOffset = GetCurrent().Bubble.gOffset;
    this.Interfaces = new FieldTreeNode();
    this.Interfaces.Definition = Program.Model.NodeClasses.ModelReference;
    CommunityString = varSnmpCommString;
    this.SnmpVersion = varSnmpVersion;
    this.Icon = ItemPict;
    this.PictureFile = PictFileName;
    OwnerPage.Nodes.Add(this);
    Instances.Add(this);
    this.Caption = ItemName;
    Program.MibLoader.Modified = true;
   }
   catch (System.Exception ex) { ErrorLogger.LogError(ex); }
  }

  public StatusIndicator Status;
  /// <summary>
  /// An Error or Down status swaps the icon for the main form's alarm picture; white is made
  /// transparent on the drawn image each time, so the image must be a Bitmap.
  /// </summary>
  public override void gDraw(Graphics g)
  {
   Image image = null;
   if (this.Status == StatusIndicator.Error | this.Status == StatusIndicator.Down)
    image = Program.MainForm.alarmPictureBox.Image;
   else
    image = this.Icon;
   ((Bitmap) image).MakeTransparent(Color.White);
   g.DrawImage(image, this.gDimension);
   this.Bubble.gDraw(g);
  }

  /// <summary>
  /// When a drag ends on a different node or segment than it started on, one new balloon is
  /// attached to both to link them; the first AddInterface call takes the balloon's first end and
  /// the second takes its other end.
  /// </summary>
  public override void EventHandlerMouseUp(MouseContext m)
  {
   IMouseInteractive target = m.MoveTarget;
   if (target != m.MouseDownTarget & (m.MoveTarget is Annotation | m.MoveTarget is Segment))
   {
    Balloon balloon = new Balloon(Page.CurrentPage);
    ((DrawingSurface) m.MouseDownTarget).AddInterface(balloon, 0, 0, Page.CurrentPage);
    DrawingSurface surface = (DrawingSurface) m.MoveTarget;
    surface.AddInterface(balloon, 0, 0, Page.CurrentPage);
    DrawingPanel.DrawGrid();
   }
  }

  /// <summary>
  /// Any button makes this node current; only a right click goes on to rebuild and show the menu.
  /// </summary>
  public override void EventHandlerMouseDown(MouseContext m)
  {
   SetCurrent(this, this.FirstHost);
   if (m.Button != MouseButtons.Right) return;
   while (Program.MainForm.nodeMenuItem.MenuItems.Count != 2) Program.MainForm.nodeMenuItem.MenuItems.RemoveAt(0);
   for (int i = 0; i <= Program.Clients.Count - 1; i++)
   {
    MenuItem item = new MenuItem();
    item.Text = ((ClientProgram) Program.Clients[i]).Description;
    item.Click += new System.EventHandler(OnMenuClick);
    Program.MainForm.nodeMenuItem.MenuItems.Add(Program.MainForm.nodeMenuItem.MenuItems.Count - 2, item);
   }

   Program.MainForm.nodeContextMenu.MenuItems.Add(0, new MenuItem("bug?"));
   Program.MainForm.nodeContextMenu.MenuItems.RemoveAt(0);
   Program.MainForm.nodeContextMenu.Show(Program.MainForm.drawingPanel, m.ClickLocation);
  }

  /// <summary>
  /// A null host selects no service; otherwise the host's first service is selected, or none when
  /// it has no services.
  /// </summary>
  public static void SetCurrent(Annotation annotation, object host)
  {
   Program.Frame.Attach(annotation);
   current = annotation;
   HostItem.Current = (HostItem) host;
   if (host == null || ((HostItem) host).ServiceCount() == 0) NetworkService.SetSelected(null); else NetworkService.SetSelected((NetworkService) ((HostItem) host).GetService(0));
   Program.MainForm.RefreshNodeProperties();
  }

  /// <summary>
  /// Runs every client whose description matches the clicked item's text, passing the current
  /// node's first host label as arguments, or an empty string when it has no hosts. A launch
  /// failure is logged for that program only.
  /// </summary>
  public static void OnMenuClick(object sender, System.EventArgs e)
  {
   string arguments = "";
   try
   {
    Annotation annotation = current;
    if (annotation.Children.Count != 0) arguments = ((HostItem) annotation.Children[0]).LabelText();
    foreach (ClientProgram program in Program.Clients)
    {
     if (program.Description == ((MenuItem) sender).Text)
     {
      try { System.Diagnostics.Process.Start(program.ProgramName, arguments); }
      catch (System.Exception) { ErrorLogger.LogError("cannot run " + program.ProgramName); }
     }
    }
   }
   catch (System.Exception ex) { ErrorLogger.LogError(ex); }
  }

  /// <summary>
  /// Reads child elements strictly by position in the order ToXml writes them, without checking
  /// element names. The icon falls back to the main form's default node picture when no loaded icon
  /// has the saved file name; if several match, the last one wins.
  /// </summary>
  public static void LoadFromXml(Page page, System.Xml.XmlNode node)
  {
   node = node.FirstChild;
   int balloonX = Convert.ToInt32(node.InnerText);
   node = node.NextSibling;
   int balloonY = Convert.ToInt32(node.InnerText);
   node = node.NextSibling;
   string itemName = node.InnerText;
   Point location = new Point(0, 0);
   node = node.NextSibling;
   location.X = Convert.ToInt32(node.InnerText);
   node = node.NextSibling;
   location.Y = Convert.ToInt32(node.InnerText);
   Size size = new Size(0, 0);
   node = node.NextSibling;
   size.Width = Convert.ToInt32(node.InnerText);
   node = node.NextSibling;
   size.Height = Convert.ToInt32(node.InnerText);
   node = node.NextSibling;
   string pictureFile = node.InnerText;
   node = node.NextSibling;
   int snmpVersion = Convert.ToInt32(node.InnerText);
   node = node.NextSibling;
   string communityString = node.InnerText;
   Image image = Program.MainForm.nodePictureBox.Image;
   for (int i = 0; i <= IconLoader.Items.Count - 1; i++)
   {
    IconPictureBox icon = (IconPictureBox) IconLoader.Items[i];
    if (icon.FileName == pictureFile) image = icon.Image;
   }

   Annotation annotation = new Annotation(image, pictureFile, location, size, itemName, page, snmpVersion, communityString);
   // Replaces the offset the constructor copied from the current node.
   annotation.Bubble.gOffset = new Point(balloonX, balloonY);
   node = node.NextSibling;
   annotation.Comment = node.InnerText;
   node = node.NextSibling;
   annotation.LoadChildren(node);
   node = node.NextSibling;
   annotation.Interfaces.LoadFromXml(node);
  }

  /// <summary>
  /// Each child holds an index into the page's Connections list, then x and y offsets, so those
  /// balloons must already be loaded on the page. For example, a child with 3, 10, 20 attaches
  /// connection 3 at offset (10, 20).
  /// </summary>
  public void LoadChildren(System.Xml.XmlNode node)
  {
   if (node.HasChildNodes)
   {
    for (int i = 0; i < node.ChildNodes.Count; i++)
    {
     XmlNode child = node.ChildNodes[i];
     XmlNode field = child.FirstChild;
     Balloon balloon = (Balloon) OwnerPage.Connections[Convert.ToInt32(field.InnerText)];
     field = field.NextSibling;
     int x = Convert.ToInt32(field.InnerText);
     field = field.NextSibling;
     int y = Convert.ToInt32(field.InnerText);
     HostItem host = (HostItem) this.AddInterface(balloon, x, y, OwnerPage);
     host.LoadXml(child);
    }
   }
  }

  /// <summary>
  /// Setting the caption also sets the bubble text, which ToXml saves as balloonCaption and
  /// LoadFromXml passes back in as the item name.
  /// </summary>
  public string Caption
  {
   get => this.caption;
   set
   {
    try
    {
     this.caption = value;
     this.Bubble.Text = value;
    }
    catch (System.Exception ex) { ErrorLogger.LogError(ex); }
   }
  }

  public static Annotation GetCurrent() => current;
  /// <summary>
  /// Creates a host item for the balloon, adds it as a child and places it at the given offset.
  /// </summary>
  public override Decoration AddInterface(Balloon HandleConnector, int X, int Y, Page Form1)
  {
   HostItem host = new HostItem(HandleConnector, X, Y, Form1, this);
   this.Children.Add(host);
   host.gOffset = new Point(X, Y);
   return host;
  }

  /// <summary>
  /// Starts from Unknown and lets each host's status replace it when worse, so the result is the
  /// worst host status, or Unknown when there are no hosts.
  /// </summary>
  public void UpdateStatus()
  {
   this.Status = StatusIndicator.Unknown;
   for (int i = 0; i <= this.Children.Count - 1; i++) ((HostItem) this.Children[i]).GetStatus().ReplaceIfWorse(ref this.Status);
   OwnerPage.RefreshTree();
  }

  /// <summary>
  /// The element order here is the order LoadFromXml depends on.
  /// </summary>
  public System.Xml.XmlNode ToXml()
  {
   XmlNode node = XmlNodeFactory.CreateElement("node", "");
   node.AppendChild(XmlNodeFactory.CreateElement("balloonX", this.Bubble.gOffset.X));
   node.AppendChild(XmlNodeFactory.CreateElement("balloonY", this.Bubble.gOffset.Y));
   node.AppendChild(XmlNodeFactory.CreateElement("balloonCaption", this.Bubble.Text));
   node.AppendChild(XmlNodeFactory.CreateElement("left", this.gDimension.Left));
   node.AppendChild(XmlNodeFactory.CreateElement("top", this.gDimension.Top));
   node.AppendChild(XmlNodeFactory.CreateElement("width", this.gDimension.Width));
   node.AppendChild(XmlNodeFactory.CreateElement("height", this.gDimension.Height));
   node.AppendChild(XmlNodeFactory.CreateElement(StringDecoder.Decode("", 1124652926), this.PictureFile));
   node.AppendChild(XmlNodeFactory.CreateElement("snmpVersion", this.SnmpVersion));
   node.AppendChild(XmlNodeFactory.CreateElement("snmpCommString", this.CommunityString));
   node.AppendChild(XmlNodeFactory.CreateElement("comment", this.Comment));
   node.AppendChild(this.SaveInterfaces());
   node.AppendChild(this.Interfaces.ToXmlDefinition());
   return node;
  }

  public System.Xml.XmlNode SaveInterfaces()
  {
   XmlNode node = XmlNodeFactory.CreateElement("interfaces", "");
   for (int i = 0; i <= this.Children.Count - 1; i++)
   {
    HostItem host = (HostItem) this.Children[i];
    node.AppendChild(host.BuildXml());
   }

   return node;
  }

  /// <summary>
  /// First child host, or null when there are none; SetCurrent uses it to pick the selected
  /// service.
  /// </summary>
  public HostItem FirstHost { get { if (this.Children.Count == 0) return null; else return (HostItem) this.Children[0]; } }
  public override void Destroy()
  {
   // Clears the selection first so the static current node does not point to a removed node.
   if (GetCurrent() == this) SetCurrent(null, null);
   Program.MainForm.RefreshNodeProperties();
   OwnerPage.Nodes.Remove(this);
   Instances.Remove(this);
   base.Destroy();
  }

  /// <summary>
  /// Finds the segment on the current page whose top edge (when the two overlap horizontally) or
  /// left edge (when they overlap vertically) is nearest this node's, within a 10000-pixel limit.
  /// It then links the node to that segment with a new balloon labeled with the caption. For
  /// example, a node with top 100 above a segment with top 130 gives distance 30. Nothing happens
  /// when no segment overlaps.
  /// </summary>
  public void AlignToNeighbors()
  {
   Rectangle bounds = this.gDimension;
   Segment nearest = null;
   int distance = 10000;
   Page page = Page.CurrentPage;
   for (int i = 0; i <= page.Segments.Count - 1; i++)
   {
    Rectangle other = ((Segment) page.Segments[i]).gDimension;
    if (bounds.Left < other.Right & bounds.Right > other.Left) if (System.Math.Abs(other.Top - bounds.Top) < distance)
    {
     distance = System.Math.Abs(other.Top - bounds.Top);
     nearest = (Segment) page.Segments[i];
    }

    if (bounds.Top < other.Bottom & bounds.Bottom > other.Top) if (System.Math.Abs(other.Left - bounds.Left) < distance)
    {
     distance = System.Math.Abs(other.Left - bounds.Left);
     nearest = (Segment) page.Segments[i];
    }
   }

   if (nearest == null) return;
   Balloon balloon = new Balloon(page);
   HostItem host = (HostItem) this.AddInterface(balloon, 0, 0, page);
   host.SetLabel(this.Caption);
   nearest.AddInterface(balloon, 0, 0, page);
   DrawingPanel.DrawGrid();
  }

  /// <summary>
  /// Writes only the name and the interface values, not the layout that ToXml writes; SaveAll calls
  /// this for every registered node.
  /// </summary>
  public System.Xml.XmlNode SaveName()
  {
   XmlNode node = XmlNodeFactory.CreateElement("node", "");
   node.AppendChild(XmlNodeFactory.CreateElement("name", this.Bubble.Text));
   node.AppendChild(this.Interfaces.ToXml());
   return node;
  }

  public static void SaveAll(System.Xml.XmlNode node)
  {
   foreach (Annotation annotation in Annotation.Instances) node.AppendChild(annotation.SaveName());
  }

  /// <summary>
  /// All constructed nodes that have not been destroyed.
  /// </summary>
  public static System.Collections.ArrayList Instances = new System.Collections.ArrayList();
 }
}
