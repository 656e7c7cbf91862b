/*
 * Renders the current page into a shared off-screen bitmap: a white fill, an optional dot grid,
 * the page's items and a silver border. Each paint copies that bitmap to the panel and then draws
 * the selection frame on top when its target lies on the current page. Mouse events go through one
 * static MouseContext. A press hit-tests the page and records the target, and that target then
 * receives the moves and the release while IsHandled is set; otherwise moves go to whatever lies
 * under the pointer. The constructor must run before ResetBackBuffer, which disposes the buffer it
 * replaces.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;


#endregion

namespace Lanneria
{
	public partial class DrawingPanel:Panel
	{
		/// <summary>
		/// Shared by every handler and by the items they call; GetMouseState overwrites its point
		/// and button on each event, so it only ever holds the latest values.
		/// </summary>
		public static MouseContext CurrentMouse=new MouseContext();
		/// <summary>
		/// Starts as a 10×10 placeholder made in the constructor; BackGraphics draws into it, and
		/// ResetBackBuffer replaces both together.
		/// </summary>
		public static Bitmap BackBuffer;
		public static Graphics BackGraphics;

		// The point and button of a mouse event (during a move, the button held down); the press
		// point itself is kept by OnPanelMouseDown.
		static public MouseContext GetMouseState(EventArgs e)
		{
			// When e carries no mouse data, the point and button of the previous event are
			// returned unchanged.
			MouseEventArgs mouse=e as MouseEventArgs;
			if(mouse!=null)
			{
				CurrentMouse.PressPoint=new Point(mouse.X,mouse.Y);
				CurrentMouse.Button=mouse.Button;
			}
			return CurrentMouse;
		}
		
		/// <summary>
		/// The new bitmap is the content size plus one pixel each way, so content of 800×600 gives
		/// an 801×601 buffer.
		/// </summary>
		public static void ResetBackBuffer()
		{
			BackBuffer.Dispose();
			BackGraphics.Dispose();

			#region Creating new image with bigger scale
		
			Size e = Page.CurrentPage.ComputeContentSize();
			BackBuffer = new Bitmap(e.Width+1,e.Height+1);
			BackGraphics=Graphics.FromImage(BackBuffer);

			#endregion

			// Repaints at once so the new buffer is not shown blank.
			DrawGrid();

		}

		/// <summary>
		/// Grid dots start at GridSize rather than 0 and stop before the page edge; with GridSize
		/// 10 and width 35 the columns are 10, 20 and 30. The border rectangle starts at -1,-1, so
		/// only its right and bottom edges, at gSize.Width-1 and gSize.Height-1, land inside the
		/// bitmap.
		/// </summary>
		public static void DrawGrid()
		{	
			#region draw graphics

			Page Form1=Page.CurrentPage;
			BackGraphics.Clear(Color.White);
			#endregion

			Size size=Form1.gSize;
			if(Form1.GridShow)
				for(int i=Form1.GridSize;i<size.Width;i+=Form1.GridSize)
				{
					for(int j=Form1.GridSize;j<size.Height;j+=Form1.GridSize)					
					{
						BackGraphics.FillRectangle(Brushes.DarkGray,i,j,1,1);
					}

				}
			#region draw Form1
	
			Form1.gDraw(BackGraphics);		
			BackGraphics.DrawRectangle(Pens.Silver,-1,-1,size.Width,size.Height);
			#endregion

			// Refresh repaints synchronously, so OnPanelPaint copies the new buffer to the screen
			// before this returns.
			Program.MainForm.drawingPanel.Refresh();	
		}

		/// <summary>
		/// Needs Program.MainForm and its containerPanel to exist already. With UserPaint and
		/// Opaque set, the background is not erased, and OnPanelPaint covers the area with the
		/// buffer instead.
		/// </summary>
		public DrawingPanel()  
		{

			Program.MainForm.containerPanel.Controls.Add(this);
			{
				Panel Containment=Program.MainForm.containerPanel;
				this.Parent=Containment;
			}
			{   
				{   
				// Keeps BackBuffer and BackGraphics non-null before the first ResetBackBuffer,
				// which disposes them.
				Bitmap s=new Bitmap(10,10);
				BackBuffer = s;
				BackGraphics=Graphics.FromImage(BackBuffer);
				}

			this.BackColor=Color.White;
			this.Location=new Point(0,0);
				this.SetStyle(ControlStyles.ResizeRedraw,true);		
				this.SetStyle(ControlStyles.DoubleBuffer,true);		
				this.SetStyle(ControlStyles.UserPaint,true);
				this.SetStyle(ControlStyles.Opaque,true);
				this.AllowDrop=true;
			
			}
			this.Paint += new PaintEventHandler(OnPanelPaint);
			this.DragEnter += new DragEventHandler(OnPanelDragEnter);				
			this.DragDrop += new DragEventHandler(OnPanelDragDrop);

			MouseMove += new MouseEventHandler(OnPanelMouseMove); //set up the panel to respond to MouseMove event.
			MouseDown += new MouseEventHandler(OnPanelMouseDown);//set up the panel to respond to MouseDown event
			MouseUp+=new MouseEventHandler(OnPanelMouseUp);	
			DoubleClick+=new System.EventHandler(OnPanelDoubleClick);
		}

private void OnPanelDragEnter(object sender,DragEventArgs e)
{
	// Only these two payloads get Copy; any other leaves the effect at None, so no drop is raised
	// for it.
	if (e.Data.GetDataPresent(typeof(ListViewItem)) | e.Data.GetDataPresent(typeof(IconPictureBox)))
		e.Effect= DragDropEffects.Copy;
}
// A palette icon becomes a new node like MainForm.OnAddNode makes one; a discovered node becomes a
// node with the palette's selected icon, captioned with its DNS name (else its address), whose
// interface carries the address and is connected to the segment that discovered it.
private void OnPanelDragDrop(object sender,DragEventArgs e)
{
	try
	{
	Page page=Page.CurrentPage;
	// The drop point arrives in screen coordinates; it is converted to client coordinates and then
	// passed through ClampPoint and SnapToGrid, in that order.
	Point location=this.PointToClient(new Point(e.X,e.Y));
	page.ClampPoint(ref location);
	page.SnapToGrid(ref location);
	// Icon for the list-item case; the palette case replaces it with the dragged icon.
	IconPictureBox icon=IconLoader.SelectedItem;
	Annotation node;
	if(e.Data.GetDataPresent(typeof(IconPictureBox)))
	{
		icon=(IconPictureBox)e.Data.GetData(typeof(IconPictureBox));
		node=new Annotation(icon.Image,icon.FileName,location,icon.Size,icon.CaptionLabel.Text,page,1,"public");
		node.Interfaces.AddFieldsFromTree();
		node.AlignToNeighbors();
		Annotation.SetCurrent(node,node.FirstHost);
		DrawGrid();
		Program.Editor.ShowFor(node);
		// Returning here keeps the palette case out of the list-item code, and only this case
		// opens the editor.
		return;
	}
	if(!e.Data.GetDataPresent(typeof(ListViewItem)))
		return;
	ListViewItem item=(ListViewItem)e.Data.GetData(typeof(ListViewItem));
	// The item needs a second column; without one, the exception is logged by the catch below.
	string dnsName=item.SubItems[1].Text;
	string caption=dnsName;
	if(caption=="")
		caption=item.Text;
	node=new Annotation(icon.Image,icon.FileName,location,icon.Size,caption,page,1,"public");
	node.Interfaces.AddFieldsFromTree();
	// The one Balloon is added to both the node and the selected segment, which links them, so
	// Segment.SelectedSegment must be set first.
	Balloon connection=new Balloon(page);
	HostItem host=(HostItem)node.AddInterface(connection,0,0,page);
	host.SetLabel(item.Text);
	host.DnsName=dnsName;
	Segment.SelectedSegment.AddInterface(connection,0,0,page);
	Annotation.SetCurrent(node,host);
	DrawGrid();
	}
	catch(Exception ex)
	{ ErrorLogger.LogError(ex);}
}
private void OnPanelMouseDown(object sender,MouseEventArgs e)
{
	try
	{
	// Closes any open inline editor before the press is routed.
	InlineEditor.HideEditor();
	// Menus opened by this press add their items here (MainForm.OnAdd*).
	CurrentMouse.ClickLocation=new Point(e.X,e.Y);
	CurrentMouse.LastLocation=CurrentMouse.ClickLocation;
	// HitTest gets the point that GetMouseState has just stored, and the item it returns receives
	// the rest of the drag.
	CurrentMouse.MouseDownTarget=Page.CurrentPage.HitTest(GetMouseState(e));
	// Set before the target's handler, which may clear it again (an end marker's menu does).
	CurrentMouse.IsHandled=true;
	CurrentMouse.MouseDownTarget.EventHandlerMouseDown(GetMouseState(e));
	}
	catch(Exception ex)
	{ ErrorLogger.LogError(ex);}
}
private void OnPanelMouseUp(object sender,MouseEventArgs e)
{
	try
	{
	// The release goes to the press target, not to the item under the pointer, which is stored in
	// MoveTarget. Clearing IsHandled makes later moves hit-test again.
	CurrentMouse.MoveTarget=Page.CurrentPage.HitTest(GetMouseState(e));
	CurrentMouse.IsHandled=false;
	CurrentMouse.MouseDownTarget.EventHandlerMouseUp(GetMouseState(e));	
	}
	catch(Exception ex)
	{ ErrorLogger.LogError(ex);}

}
private void OnPanelMouseMove(object sender,MouseEventArgs e)
{
	try {
		IMouseInteractive target;
		// During a drag the press target keeps receiving moves while MoveTarget follows the
		// pointer; otherwise the item under the pointer gets the move.
		if (CurrentMouse.IsHandled)
		{
			target=CurrentMouse.MouseDownTarget;
			CurrentMouse.MoveTarget=Page.CurrentPage.HitTest(GetMouseState(e));
		}
		else
			target=Page.CurrentPage.HitTest(GetMouseState(e));
		target.EventHandlerMouseMove(GetMouseState(e));
	}
	catch(Exception ex) 	{        	 ErrorLogger.LogError(ex);	}
}

private void OnPanelDoubleClick(object sender,EventArgs e)
{
	try
	{
	// Goes to the target recorded by the latest press.
	CurrentMouse.MouseDownTarget.EventHandlerMouseDoubleClick(GetMouseState(e));
	}
	catch(Exception ex)
	{ ErrorLogger.LogError(ex);}
}

private void OnPanelPaint(object sender,PaintEventArgs e)
{
	Graphics graphics=e.Graphics;		

	// The frame is drawn straight onto the screen over the buffer, so it never becomes part of
	// BackBuffer.
	graphics.DrawImage(BackBuffer,0,0);
	if(Program.Frame.Target==null) return ;
	
	if(Program.Frame.Target.OwnerPage==Page.CurrentPage)
	{
		Program.Frame.gDraw(graphics);		
	}			
}

/// <summary>
/// Each read creates a new Graphics for the panel's window, which the caller must dispose.
/// </summary>
static public Graphics ScreenGraphics
{
	get
	{
		Graphics screenGraphics=Graphics.FromHwnd(Program.MainForm.drawingPanel.Handle);
		return screenGraphics;
	}
}
}
}
