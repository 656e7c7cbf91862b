/*
 * Represents one drawing page of a model and keeps a static registry of all pages and the current
 * one. Each page owns lists of connections, nodes, segments, comments and references, and a tree
 * node in the main form's tree view. Loading reads a fixed sequence of sibling XML elements, and
 * saving writes the same elements in the same order. Reference balloons are pointed at their
 * target pages only after every page has been loaded. Drawing, hit testing and status rollup walk
 * the per-page lists, and most setters set Program.MibLoader.Modified when a value actually
 * changes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;

namespace Lanneria
{
	public class Page:IMouseInteractive,IDrawableItem
	{
		/// <summary>
		/// Lower bounds applied by ClampPoint and ClampRectangle; the effective top limit is
		/// MinimumY + Padding, which is 90 with these values.
		/// </summary>
		public static int MinimumX=50;
		public static int MinimumY=40;
		public static int DefaultSpacingX=40;
		public static int DefaultSpacingY=50;
		public static int Padding=50;

		public ConnectionList Connections;
		public SegmentList Segments;
		public CommentList Comments;
		public NodeList Nodes;
		public ReferenceList References;
		/// <summary>
		/// Pages in creation and load order. A balloon's target is resolved by its index here, so
		/// the order must survive a save and a load.
		/// </summary>
		public static ArrayList Pages=new ArrayList();
		private IconTreeNode treeNode;
		/// <summary>
		/// EventHandlerMouseDown writes this field directly, which skips the side effects of the
		/// CurrentPage setter.
		/// </summary>
		private static Page currentPage=null;
		private String title;
		public	String	BackgroundImageFileName;
		public	bool UseBackgroundImage=false;
		public StatusIndicator Status=StatusIndicator.Unknown;
		/// <summary>
		/// Indexes paperSizes, so it must be 0 to 4; any other value makes gSize throw
		/// IndexOutOfRangeException.
		/// </summary>
		private int paperSize=0;
		/// <summary>
		/// A value of 1 makes gSize swap width and height; every other value keeps the table's
		/// order.
		/// </summary>
		private int orientation=0;
		public int GridSize=20;
		public bool GridEnabled=false;
		public bool GridShow=false;


		/// <summary>
		/// Width and height in millimetres, indexed by PaperSize; gSize converts them to pixels.
		/// </summary>
		private	Size[] paperSizes=new Size[5]{new Size(210,297), new Size(297,420), new Size(216,279), new Size(216,356), new Size(279,432)};

		/// <summary>
		/// Each list gets a back reference to this page. Title is assigned last because its setter
		/// writes treeNode.Text, so the tree node must exist first. The new page joins Pages and
		/// becomes current through the field, with no tree selection or redraw.
		/// </summary>
		public Page (String Title, int Size, int Orient)
		{
			Nodes			=new NodeList();
			Nodes.ParentForm		=this;
			Comments			=new CommentList();
			Comments.ParentForm	=this;
			Segments=new SegmentList();
			Segments.ParentForm=this;
			Connections=new ConnectionList();
			Connections.ParentForm=this;
			References=new ReferenceList();
			References.ParentForm=this;

			this.PaperSize=Size;
			this.Orientation=Orient;

			IconTreeNode node	=new IconTreeNode(Title);
			Program.MainForm.nodeTreeView.Nodes.Add(node);
			node.NodeData=this;
			this.treeNode=node;
			Pages.Add(this);
			currentPage=this;
			this.Title=Title;
			Program.MibLoader.Modified=true;
		}

		/// <summary>
		/// Needs at least one page, because Pages[0] throws on an empty list.
		/// </summary>
		public static void CloseAll()
		{
			StatusBarHelper.SetPanelText("Closing model, please wait", Cursors.WaitCursor, 0);
			CurrentPage=(Page)Page.Pages[0];

			// Pages are destroyed from the end because Destroy removes each page from Pages.
			for(int f=Page.Pages.Count-1; f >= 0; f--)
			{
				((Page)Page.Pages[f]).Destroy();
				// Processes pending window messages between pages so the UI keeps responding
				// during a long close.
				Application.DoEvents();
			}

			Page.Pages.Clear();
			StatusBarHelper.SetPanelText("", Cursors.Default, 0);
		}

		/// <summary>
		/// Each child element describes one page. Balloon targets are resolved only after the loop,
		/// because a balloon can point at a page that is loaded after its own.
		/// </summary>
		public static void LoadPages(XmlNode pagesNode)
		{
			if(pagesNode.HasChildNodes)
				for(int index=0; index <pagesNode.ChildNodes.Count; index++)
				{
					XmlNodeList children=pagesNode.ChildNodes;
					Page.LoadPage(children[index]);
				}

			for (int f = 0; f < ReferenceBalloon.Balloons.Count; f++)
			{
				ReferenceBalloon balloon=(ReferenceBalloon)ReferenceBalloon.Balloons[f];
				int g = balloon.GetBalloonIndex();
				// -1 means no target, and the balloon keeps whatever TargetPage it already has.
				if(g != -1)
					balloon.TargetPage=(Page)Pages[g];
			}
		}

		/// <summary>
		/// Walks siblings by position, not by element name, so the order must match ToXmlNode.
		/// Convert.ToInt32 throws FormatException on text that is not a number.
		/// </summary>
		public static void LoadPage(XmlNode pageNode)
		{
			pageNode=pageNode.FirstChild;
			string pageTitle=pageNode.InnerText;
			Program.MainForm.AppendStatusText("loading page "+pageTitle);
			pageNode=pageNode.NextSibling;
			int size=Convert.ToInt32(pageNode.InnerText);
			pageNode=pageNode.NextSibling;
			int orient=Convert.ToInt32(pageNode.InnerText);
			Page page=new Page(pageTitle,size,orient);

			// Below 210 these five elements are not read, so the sibling after orientation is
			// taken as the connections element.
			if (Program.ConfigStore.GetVersion() >=210)
			{
				pageNode=pageNode.NextSibling;
				// The flag is read as an integer; any nonzero value becomes true.
				bool useImage=Convert.ToBoolean(Convert.ToInt32(pageNode.InnerText));
				pageNode=pageNode.NextSibling;
				string imageFileName=pageNode.InnerText;
				page.SetBackgroundImage(useImage,imageFileName);
				pageNode=pageNode.NextSibling;
				page.GridEnabled=Convert.ToBoolean(Convert.ToInt32(pageNode.InnerText));
				pageNode=pageNode.NextSibling;
				page.GridSize=Convert.ToInt32(pageNode.InnerText);
				pageNode=pageNode.NextSibling;
				page.GridShow=Convert.ToBoolean(Convert.ToInt32(pageNode.InnerText));
			}

			pageNode=pageNode.NextSibling;
			page.Connections.LoadConnections(pageNode);
			pageNode=pageNode.NextSibling;
			page.Nodes.LoadNodes(pageNode);
			pageNode=pageNode.NextSibling;
			page.Segments.LoadSegments(pageNode);
			pageNode=pageNode.NextSibling;
			page.Comments.LoadComments(pageNode);
			// This step runs in every version, but the references element is read only from 210
			// onward.
			pageNode=pageNode.NextSibling;

			if (Program.ConfigStore.GetVersion() >=210)
			{
				page.References.LoadReferences(pageNode);
			}
		}

		/// <summary>
		/// Moves each coordinate to the next grid multiple strictly above it. With GridSize 20, 45
		/// becomes 60 and 40 also becomes 60. A GridSize of 0 throws DivideByZeroException when the
		/// grid is enabled.
		/// </summary>
		public Point SnapToGrid(ref Point b)
		{

			if(this.GridEnabled)
			{
				b.X=(b.X/GridSize+1)*GridSize;
				b.Y=(b.Y/GridSize+1)*GridSize;
			}
			return b;
		}

		public static Page CurrentPage
		{
			get
			{
				return currentPage;
			}
			set
			{
				currentPage=value;
				// Outside the enabled mode only the field is stored, with no fallback and no UI
				// update.
				if(Program.Mode!=Program.ModeEnabled)
					return;

				if(currentPage==null)
				{
					if(Pages.Count>0)
					{
						// A null value falls back to the first page when one exists. The tree
						// selection is not changed, and page properties are then shown for that
						// page or for null.
						currentPage=(Page)Pages[0];
					}
				}
				else
				{
					Program.MainForm.nodeTreeView.SelectedNode=currentPage.treeNode;
					DrawingPanel.ResetBackBuffer();
					InlineEditor.HideEditor();
				}
				Program.MainForm.ShowPageProperties(currentPage);
			}
		}

		public void EventHandlerMouseDoubleClick(MouseContext m)
		{
		}
		/// <summary>
		/// Takes the furthest right and bottom node edges, the paper size in pixels if larger, plus
		/// 2. With paper 793 wide and a node ending at 900, the width is 902.
		/// </summary>
		public Size ComputeContentSize()
		{
			Size b=new Size(0,0);

			foreach (Annotation e in Nodes)
			{
				b.Width=System.Math.Max(b.Width,e.gDimension.Right);
				b.Height=System.Math.Max(b.Height,e.gDimension.Bottom);
			}

			Size f = gSize;
			b.Width=System.Math.Max(b.Width,f.Width)+2;
			b.Height=System.Math.Max(b.Height,f.Height)+2;

			return b;
		}

		public String Title
		{
			get
			{
				return title;
			}
			set
			{
				Program.MibLoader.Modified=true;
				this.treeNode.Text=value;
				if(Program.Mode==Program.ModeEnabled)
				{
					Program.MainForm.pageTitleTextBox.Text=value;
					// The old title is overdrawn in white to erase it before the field changes;
					// the new title is then drawn in the status brush.
					DrawTitle(DrawingPanel.BackGraphics, Brushes.White);
					this.title=value;
					DrawTitle(DrawingPanel.BackGraphics, Status.Brush);
				}
				this.title=value;
			}
		}

		public void SetBackgroundImage(bool useImage,String fileName)
		{
				// The non-short-circuit | evaluates both tests; a change to either the file name
				// or the flag is stored and marks the model modified.
				if((BackgroundImageFileName != fileName) | !(UseBackgroundImage==useImage))
				{
						this.BackgroundImageFileName=fileName;
						this.UseBackgroundImage=useImage;
						Program.MibLoader.Modified=true;
						if(Program.Mode==Program.ModeEnabled)DrawingPanel.DrawGrid();
				}
		}

		public	static	void CreateNewPage()
		{
			// Paper size 0 and orientation 0. RefreshTree gives the new tree node its status icon.
			Page page=new Page("New Page",0,0);
			page.RefreshTree();
		}

		/// <summary>
		/// Starts from Unknown and folds in, through ReplaceIfWorse, the status of each node and of
		/// each referenced page as that page currently holds it. Balloons anywhere that target this
		/// page are then refreshed, and the icons are updated.
		/// </summary>
		public	void RefreshTree()
		{
			this.Status=StatusIndicator.Unknown;

			for(int f=0; f <= this.Nodes.Count-1; f++)
			{
				((Annotation)this.Nodes[f]).Status.ReplaceIfWorse(ref this.Status);
			}

			for(int index=0; index <=References.Count-1; index++)
			{

				ReferenceBalloon e=(ReferenceBalloon)References[index];
				if(e.TargetPage != null)
					e.TargetPage.Status.ReplaceIfWorse(ref this.Status);
			}

			for(int f=0;f <= (ReferenceBalloon.Balloons.Count - 1) ; f++)
			{
				ReferenceBalloon g=(ReferenceBalloon)ReferenceBalloon.Balloons[f];
				if(g.TargetPage==this)
				{
					g.RefreshState();
				}
			}

			this.treeNode.ImageIndex=this.Status.ImageIndex;
			treeNode.SelectedImageIndex=Status.ImageIndex;
			Program.MibLoader.SetApplicationIcon();
		}

		public void EventHandlerMouseMove(MouseContext m)
		{
			Program.MainForm.drawingPanel.Cursor = Cursors.Default;
		}
		public void EventHandlerMouseUp(MouseContext m)
		{
		}
		public void EventHandlerMouseDown(MouseContext m)
		{
			// A left click sets the field directly, so the tree selection and back buffer stay as
			// they are.
			if (m.Button==MouseButtons.Left) 
			{
				currentPage=this;
				Program.MainForm.ShowPageProperties(Page.CurrentPage);
			}
			if (m.Button==MouseButtons.Right) 
			{
				MainForm h=Program.MainForm;
				// Adding a reference needs another page to point at, so the item is enabled only
				// when there are at least two pages.
				h.addReferenceMenuItem.Enabled = Pages.Count>1;
				ContextMenu menu=Program.MainForm.pageContextMenu;
				MainForm form = Program.MainForm;
				menu.Show(form.drawingPanel, m.ClickLocation);
			}
		}

		/// <summary>
		/// Returns the topmost item under the mouse: frame handles, end markers, labels, memos,
		/// connections, nodes, segments, references, and the page itself when nothing else is hit.
		/// Within each kind the list is walked backwards, because the item drawn last lies on top.
		/// </summary>
		public IMouseInteractive HitTest(MouseContext m)
		{
			Point p=m.PressPoint;

			ResizeFrame frame=Program.Frame;
			// Handles count only while the frame's target belongs to this page.
			if(frame.Target!=null && frame.Target.OwnerPage==this)
			{
				// The small handles are drawn over the big move handle, so they are tested first.
				ResizeHandle[] handles={frame.TopLeftHandle, frame.BottomLeftHandle, frame.BottomRightHandle, frame.TopRightHandle, frame.DragHandle};
				foreach(ResizeHandle handle in handles)
				{
					if(handle.Area.Contains(p))
						return handle;
				}
			}

			// The end markers belong to the selected connection, and only while it is on this page.
			// A dragged marker lies under the mouse: then the item beneath it is the one wanted.
			ShapeGroup shapes=Program.Shapes;
			if(shapes.Connection!=null && Connections.Contains(shapes.Connection) && !(m.IsHandled && m.MouseDownTarget is RectangleShape))
			{
				if(shapes.SecondaryShape.gContains(p))
					return shapes.SecondaryShape;
				if(shapes.PrimaryShape.gContains(p))
					return shapes.PrimaryShape;
			}

			// Labels: interfaces, connections, segments, nodes, references.
			for(int f=HostItem.Instances.Count-1; f>=0; f--)
			{
				HostItem host=(HostItem)HostItem.Instances[f];
				if(host.Host==this && host.Graphic.gContains(p))
					return host.Graphic;
			}
			for(int f=Connections.Count-1; f>=0; f--)
			{
				Balloon text=(Balloon)Connections[f];
				if(text.Label.gContains(p))
					return text.Label;
			}
			for(int f=Segments.Count-1; f>=0; f--)
			{
				Segment segment=(Segment)Segments[f];
				if(segment.View.gContains(p))
					return segment.View;
			}
			for(int f=Nodes.Count-1; f>=0; f--)
			{
				Annotation annotation=(Annotation)Nodes[f];
				if(annotation.Bubble.gContains(p))
					return annotation.Bubble;
			}
			for(int f=References.Count-1; f>=0; f--)
			{
				ReferenceBalloon balloon=(ReferenceBalloon)References[f];
				if(balloon.Label.gContains(p))
					return balloon.Label;
			}

			// Memos are tested before the bodies of connections, nodes, segments and references,
			// so a memo over one of them wins.
			for(int f=Comments.Count-1; f>=0; f--)
			{
				TextElement memo=(TextElement)Comments[f];
				if(memo.gContains(p))
					return memo;
			}

			for(int f=Connections.Count-1; f>=0; f--)
			{
				Balloon text=(Balloon)Connections[f];
				if(text.gContains(p))
					return text;
			}

			for(int f=Nodes.Count-1; f>=0; f--)
			{
				Annotation annotation=(Annotation)Nodes[f];
				if(annotation.gContains(p))
					return annotation;
			}

			for(int f=Segments.Count-1; f>=0; f--)
			{
				Segment segment=(Segment)Segments[f];
				if(segment.gContains(p))
					return segment;
			}

			for(int f=References.Count-1; f>=0; f--)
			{
				ReferenceBalloon balloon=(ReferenceBalloon)References[f];
				if(balloon.gContains(p))
					return balloon;
			}

			// With no hit, the page itself takes the event.
			return this;
		}
		/// <summary>
		/// Balloons on any page that target this page lose their target first. Owned items are
		/// walked from the end, so entries stay reachable if an item's Destroy removes it from its
		/// list.
		/// </summary>
		public void Destroy()
		{
			for (int f=0; f<=ReferenceBalloon.Balloons.Count-1; f++)
			{
				ReferenceBalloon balloon=(ReferenceBalloon)ReferenceBalloon.Balloons[f];
				
				if (balloon.TargetPage == this)
				{
					((ReferenceBalloon)ReferenceBalloon.Balloons[f]).TargetPage=null;
				}
				
			}

			for (int f=this.Nodes.Count-1; f>=0;f--)
			{
				((Annotation)this.Nodes[f]).Destroy();
			}

			for (int f=this.Comments.Count-1; f>=0; f--)
			{
				((TextElement)this.Comments[f]).Destroy();
			}

			for (int f=this.Segments.Count-1; f>=0;f--)
			{
				((Segment)this.Segments[f]).Destroy();
			}

			for (int f=this.References.Count-1; f>=0;f--)
			{
				((ReferenceBalloon)this.References[f]).Destroy();
			}

			Program.MainForm.nodeTreeView.Nodes.Remove(this.treeNode);
			Pages.Remove(this);
			// Through the setter, in the enabled mode, this falls back to the first remaining
			// page.
			Page.CurrentPage=null;

			Annotation.SetCurrent(null, null);
			Segment.SelectedSegment=null;
			Program.MibLoader.Modified=true;
		}

		/// <summary>
		/// Writes one form element per page in Pages order, which is the order LoadPages reads
		/// back, so page indexes used by balloons still match.
		/// </summary>
		public static XmlNode SaveToXml()
		{
			String f="forms";
			XmlNode b=XmlNodeFactory.CreateElement(f,"");
			
			for (int e=0; e<=Page.Pages.Count-1; e++)
			{
				XmlNode s=b;
				Page t=(Page)Page.Pages[e];
				s.AppendChild(t.ToXmlNode());
			}
			return b;
		}

		/// <summary>
		/// The child order must match the sibling walk in LoadPage.
		/// </summary>
		public XmlNode ToXmlNode()
		{
			XmlNode b=XmlNodeFactory.CreateElement("form","");

			b.AppendChild(XmlNodeFactory.CreateElement("header", Title));
			b.AppendChild(XmlNodeFactory.CreateElement("paperSize", PaperSize));
			b.AppendChild(XmlNodeFactory.CreateElement("orientation", Orientation));
			b.AppendChild(XmlNodeFactory.CreateElement("useBackgroundImage", UseBackgroundImage));
			b.AppendChild(XmlNodeFactory.CreateElement("backGroundImageFileName", BackgroundImageFileName));
			b.AppendChild(XmlNodeFactory.CreateElement("gridEnabled", GridEnabled));
			b.AppendChild(XmlNodeFactory.CreateElement("gridSize", GridSize));
			b.AppendChild(XmlNodeFactory.CreateElement("gridShow", GridShow));
			b.AppendChild(Connections.BuildConnectionsXml());
			b.AppendChild(Nodes.BuildNodesXml());
			b.AppendChild(Segments.BuildSegmentsXml());
			b.AppendChild(Comments.BuildCommentsXml());
			b.AppendChild(References.BuildReferencesXml());
			return b;
		}

		public override String ToString()
		{
			return title;

		}

		public void DrawTitle(Graphics b, Brush brush)
		{
				b.DrawString(Title, Constants.TitleFont, brush, 60, 20);
		}

		public int Orientation
		{
			get
			{
				return orientation;
			}
			set
			{
				if(orientation!=value)
				{
					orientation=value;
					Program.MibLoader.Modified=true;
				}
			}
		}

		/// <summary>
		/// Marks the model modified only on a change; direct writes to GridShow, as in LoadPage, do
		/// not.
		/// </summary>
		public bool ShowGrid
		{
			get
			{
				return GridShow;
			}
			set
			{
				if(GridShow!=value)
				{
					GridShow=value;
					Program.MibLoader.Modified=true;
				}
			}
		}

		public int PaperSize
		{
			get
			{
				return paperSize;
			}
			set
			{
				if(paperSize!=value)
				{
					paperSize=value;
					Program.MibLoader.Modified=true;
				}
			}
		}

		/// <summary>
		/// Only lower bounds are applied. For example, (10, 60) becomes (50, 90).
		/// </summary>
		public void ClampPoint(ref Point point)
		{
			point.X  = System.Math.Max(point.X, MinimumX);
			point.Y = System.Math.Max(point.Y, MinimumY + Padding);
		}

		public void ClampRectangle(ref Rectangle rectangle)
		{
			rectangle.X=System.Math.Max(rectangle.X, MinimumX);
			rectangle.Y=System.Math.Max(rectangle.Y, MinimumY+Padding);
		}

		#region IDrawableItem Members

		/// <summary>
		/// Empty bounds, because the page has no rectangle of its own.
		/// </summary>
		public Rectangle gDimension
		{
			get
			{
				return new Rectangle(0,0,0,0);
			}
		}

		/// <summary>
		/// Converts millimetres to pixels as mm × dpi / 25.4, truncated. At 96 dpi, 210 mm gives
		/// 793 and 297 mm gives 1122. Assigning to it has no effect.
		/// </summary>
		public System.Drawing.Size gSize
		{
			get
			{
				System.Drawing.Graphics b=System.Drawing.Graphics.FromHwnd(Program.MainForm.Handle);
				int e=(int)(paperSizes[PaperSize].Width * (b.DpiX/25.4));
				int f=(int)(paperSizes[PaperSize].Height * (b.DpiY/25.4));
				b.Dispose();

				if (Orientation == 1)
				{
					int swap = e;
					e = f;
					f = swap;
				}

				return  new System.Drawing.Size(e, f);

			}
			set
			{
			}
		}

		public System.Drawing.Point gOffset
		{
			get
			{
				return new Point(0,0);
			}
			set
			{
			}
		}

		/// <summary>
		/// Resizes the panel to the content first. The background image is loaded from disk on
		/// every draw and released afterwards. Items drawn later paint over earlier ones:
		/// references, nodes, segments, connections, labels, then comments.
		/// </summary>
		public void gDraw(System.Drawing.Graphics g)
		{ 
			DrawingPanel panel = Program.MainForm.drawingPanel;
			panel.Size = ComputeContentSize();
			if(UseBackgroundImage&&File.Exists(BackgroundImageFileName)) 
			{
			  Bitmap image = new Bitmap(BackgroundImageFileName.Replace('\\', Path.DirectorySeparatorChar));
			  g.DrawImage(image, 0, 0);
			  image.Dispose();
			}
			DrawTitle(g,Status.Brush);

			foreach (ReferenceBalloon balloon in References)
			{
				balloon.gDraw(g);
			}

			foreach(Annotation annotation in Nodes)
			{
				annotation.gDraw(g);
			}

			foreach (Segment segment in Segments)
			{
				segment.gDraw(g);
			}

			foreach (Balloon text in Connections)
			{
				// The connection's layout is updated before it is drawn.
				text.UpdateLayout();
				text.gDraw(g);
			}

			foreach(HostItem s in  HostItem.Instances)
			{
				if(s.Host==this)
				{
					s.Graphic.gDraw(g);
				}
			}

			foreach (TextElement s in this.Comments)
			{
				s.gDraw(g);
			}
		}

		public void gClear(System.Drawing.Graphics g)
		{
		}

		

		/// <summary>
		/// Always false; HitTest returns the page itself when nothing else is hit.
		/// </summary>
		public bool gContains(System.Drawing.Point p)
		{
			return false;
		}
		#endregion
	}
}
