/*
 * Provides the on-screen editing aids of a drawing canvas, plus small shared helpers. A
 * ResizeFrame places five ResizeHandle objects around a selected CanvasElement. Dragging a handle
 * moves only the handles; its mouse-up writes the new offset and size back to the element. A
 * ShapeGroup pins two RectangleShape markers on a Balloon's two ends, and dropping a marker on
 * another surface of the same type moves that end there. Both erase by copying
 * DrawingPanel.BackBuffer onto DrawingPanel.ScreenGraphics and repaint by filling rectangles, so
 * the back buffer must hold the picture without these aids.
 */
namespace Lanneria
{

using System;
using System.Windows.Forms;
using System.Drawing;									//Font e Point


/// <summary>
/// Selection frame for a single element: its geometry lives entirely in the handles' Area
/// rectangles, and every property and method derives from them.
/// </summary>
public class ResizeFrame : IDrawableItem
	{
		/// <summary>
		/// Null while nothing is selected; gDraw then paints nothing.
		/// </summary>
		public CanvasElement Target;     		//ELEMENT SELECTED BY FRAME

		/// <summary>
		/// The move handle is 8x8 and the four corner handles are 4x4, as set by the ResizeHandle
		/// constructor.
		/// </summary>
		public ResizeHandle DragHandle; 					//BIG
		public ResizeHandle TopRightHandle;
		public ResizeHandle BottomRightHandle;
		public ResizeHandle BottomLeftHandle;
		public ResizeHandle TopLeftHandle;

		#region CONSTRUCTOR
		/// <summary>
		/// The arguments are not read; every handle stays at 0,0 until Attach places it.
		/// </summary>
		public ResizeFrame (int X, int Y, int W, int H, Page Form)
		{
			// The second argument is the position code that MoveHandle switches on: 0 moves the
			// element, 1 top-right, 2 bottom-right, 3 bottom-left, 4 top-left.
			this.DragHandle = new ResizeHandle (this, 0, Cursors.Cross);
			this.TopRightHandle = new ResizeHandle (this, 1, Cursors.SizeNESW);
			this.BottomRightHandle = new ResizeHandle (this, 2,Cursors.SizeNWSE);
			this.BottomLeftHandle = new ResizeHandle (this, 3,Cursors.SizeNESW);
			this.TopLeftHandle = new ResizeHandle (this, 4,Cursors.SizeNWSE);
		}
		#endregion

		#region ATTACH
		// PUTS THE FRAME AROUND THE ELEMENT (NULL REMOVES IT). HANDLE LAYOUT, FOR THE ELEMENT AT X,Y,W,H:
		// DragHandle (MOVE, 8x8) AT X-8,Y-8; TopLeftHandle AT X-4,Y-4; TopRightHandle AT X+W,Y-4;
		// BottomRightHandle AT X+W,Y+H; BottomLeftHandle AT X-4,Y+H. ResizeHandle.EventHandlerMouseUp
		// READS THEM BACK.
		public void Attach(CanvasElement element)
		{
			// Erasing must use the old handle positions, so it has to happen before the handles
			// are relocated below.
			if (this.Target != null)
			{
				this.gClear(DrawingPanel.ScreenGraphics);
			}

			this.Target = element;
			if (element == null)
			{
				return;
			}

			// Example: an element at 100,50 sized 40x20 puts the handles at 92,42 (move), 96,46
			// (top-left), 140,46 (top-right), 140,70 (bottom-right) and 96,70 (bottom-left).
			Rectangle R = element.gDimension;
			this.DragHandle.SetLocation(R.Left - 8, R.Top - 8);
			this.TopLeftHandle.SetLocation(R.Left - 4, R.Top - 4);
			this.TopRightHandle.SetLocation(R.Right, R.Top - 4);
			this.BottomRightHandle.SetLocation(R.Right, R.Bottom);
			this.BottomLeftHandle.SetLocation(R.Left - 4, R.Bottom);

			// For an element on another page the handles are still positioned but not painted.
			if (element.OwnerPage == Page.CurrentPage)
			{
				this.gDraw(DrawingPanel.ScreenGraphics);
			}
		}
		#endregion

		/// <summary>
		/// Spans from the move handle to the outer edge of the right and bottom handles, so the
		/// result is the element's size plus 12 each way. With the Attach example: 92,42, width
		/// 140-96+8=52, height 70-46+8=32.
		/// </summary>
		public Rectangle gDimension
		{					//gDIMENSION DON'T NEED DEEP-COPY
			get
            {
				Rectangle R = new Rectangle(this.DragHandle.Area.X, this.DragHandle.Area.Y, this.TopRightHandle.Area.X - this.TopLeftHandle.Area.X + 8, this.BottomRightHandle.Area.Y - this.TopRightHandle.Area.Y + 8);
				return (R);
			}
		}

		#region gSIZE
		/// <summary>
		/// The setter does nothing; the size changes only through the handles.
		/// </summary>
		public Size gSize
		{
			get
            {
				return (this.gDimension.Size);
			}
			set
            {
			}
		}
		#endregion

		#region gOFFSET
		public Point gOffset
		{
			get
            {
				return (this.gDimension.Location);
			}
			set
            {
			}
		}
		#endregion

		#region gDRAW
		/// <summary>
		/// Paints the move handle silver and the four corners teal, at their current Areas.
		/// </summary>
		public void gDraw(Graphics g)
		{
			if (this.Target == null)
            {
				return;
			}

			g.FillRectangle(Brushes.Silver, this.DragHandle.Area);
			g.FillRectangle(Brushes.Teal, this.TopRightHandle.Area);
			g.FillRectangle(Brushes.Teal, this.BottomRightHandle.Area);
			g.FillRectangle(Brushes.Teal, this.BottomLeftHandle.Area);
			g.FillRectangle(Brushes.Teal, this.TopLeftHandle.Area);
		}
		#endregion

		#region gCLEAR
		/// <summary>
		/// Copies the frame's rectangle from the back buffer onto g at the same spot, which wipes
		/// the handles.
		/// </summary>
		public void gClear(Graphics g)
		{
			Rectangle R = gDimension;

			g.DrawImage(DrawingPanel.BackBuffer, this.DragHandle.Area.X, this.DragHandle.Area.Y, R, GraphicsUnit.Pixel);
		}

		#endregion

		/// <summary>
		/// Always false, so the frame as a whole never takes a hit; hits go to the individual
		/// handles.
		/// </summary>
		public bool gContains(Point p)
		{
			return (false);
		}
	}

	public partial class ResizeHandle : IMouseInteractive
	{
		///////////////////////////////////////////////////////////
		int position;

		/// <summary>
		/// Location comes from SetLocation; size is fixed by the constructor.
		/// </summary>
		public Rectangle Area;	// POSITION AND GDIMENSION OF THE HANDLE

		public System.Windows.Forms.Cursor HandleCursor;		// CURRENT CURSOR

		public ResizeFrame Frame;			// RELATED FRAME

		///////////////////////////////////////////////////////////

		#region Constructor
		public ResizeHandle(ResizeFrame frame, int pos, Cursor aCursor)
		{
			Frame = frame;
			HandleCursor = aCursor;
			this.position = pos;
			this.Area.Width = 4;
			this.Area.Height = 4;
			// Only position code 0, the move handle, gets the larger 8x8 area.
			if (pos == 0)
			{
				this.Area.Width = 8;
				this.Area.Height = 8;
			}
		}
		#endregion
	
		#region MouseUp
		/// <summary>
		/// Reads the handles of Program.Frame and undoes the Attach layout. With the Attach
		/// example: left 96+4=100 and top 46+4=50. Width is 140-96+4-8=40 and height is
		/// 70-46+4-8=20.
		/// </summary>
		public void EventHandlerMouseUp(MouseContext m)
		{
			//RESIZE THE ELEMENT
			int L = Program.Frame.TopLeftHandle.Area.Left + 4;
			Frame.Target.gOffset = new Point(L, Program.Frame.TopLeftHandle.Area.Top + 4);

			int W;
				W = Program.Frame.TopRightHandle.Area.Left - Program.Frame.TopLeftHandle.Area.Left + Program.Frame.TopLeftHandle.Area.Height - 8;
			int H; 
				H = (Program.Frame.BottomLeftHandle.Area.Top - Program.Frame.TopLeftHandle.Area.Top + Program.Frame.TopLeftHandle.Area.Width - 8);
			Frame.Target.gSize = new Size(W, H); 

			//REDRAW
			DrawingPanel.DrawGrid();
			// The grid redraw repaints the canvas, so the frame has to be painted again on top of
			// it.
			Program.Frame.gDraw(DrawingPanel.ScreenGraphics);
		}
		#endregion

		#region MouseDown
		public void EventHandlerMouseDown(MouseContext m)
		{
			System.Windows.Forms.Cursor.Current = HandleCursor;
		}
		#endregion

		#region MouseMove
		public void EventHandlerMouseMove(MouseContext m)
		{
			//SET CURSOR
			System.Windows.Forms.Cursor.Current = HandleCursor;

			// IsHandled marks a drag in progress; without it only the cursor changes.
			if (m.IsHandled == true)
			{
				// Clearing before MoveHandle erases the old outline; once the handles move, the
				// old area can no longer be computed.
				Frame.gClear(DrawingPanel.ScreenGraphics);
				this.MoveHandle(new Point(m.PressPoint.X, m.PressPoint.Y));		//ACTION TAKE PLACE ON TOUCHMOVE
				this.Frame.gDraw(DrawingPanel.ScreenGraphics);
			}			
		}
		#endregion

		public void EventHandlerMouseDoubleClick(MouseContext m)
        {

        }

		#region MoveHandle
		// THE POINT BECOMES THE CORNER OF THE ELEMENT THAT THIS HANDLE STANDS FOR (THE MOVE HANDLE
		// TAKES THE TOP-LEFT CORNER ALONG WITH THE WHOLE FRAME); ALL HANDLES ARE LAID OUT AGAIN AS IN
		// ResizeFrame.Attach. THE ELEMENT ITSELF CHANGES ONLY ON MOUSEUP.
		public void MoveHandle(Point p)
		{
			// The point is first kept inside the page, then snapped to its grid, so every handle
			// position follows the grid.
			Page page = Frame.Target.OwnerPage;
			page.ClampPoint(ref p);
			page.SnapToGrid(ref p);

			// Recovers the element's edges from the current handles, the inverse of the Attach
			// layout.
			int left = Frame.TopLeftHandle.Area.Left + 4;
			int top = Frame.TopLeftHandle.Area.Top + 4;
			int right = Frame.TopRightHandle.Area.Left;
			int bottom = Frame.BottomLeftHandle.Area.Top;

			switch (this.position)
			{
				// The point becomes the new top-left and the right and bottom edges shift by the
				// same amount. Example: left 100, right 140, point X 120 gives right 160, left
				// 120.
				case 0:		//MOVE: KEEP THE SIZE
					right = p.X + right - left;
					bottom = p.Y + bottom - top;
					left = p.X;
					top = p.Y;
					break;
				case 1:		//TOP-RIGHT CORNER
					right = p.X;
					top = p.Y;
					break;
				case 2:		//BOTTOM-RIGHT CORNER
					right = p.X;
					bottom = p.Y;
					break;
				case 3:		//BOTTOM-LEFT CORNER
					left = p.X;
					bottom = p.Y;
					break;
				case 4:		//TOP-LEFT CORNER
					left = p.X;
					top = p.Y;
					break;
			}

			// Relaid out exactly as in Attach, so the MouseUp arithmetic and gDimension stay
			// consistent with it.
			Frame.DragHandle.SetLocation(left - 8, top - 8);
			Frame.TopLeftHandle.SetLocation(left - 4, top - 4);
			Frame.TopRightHandle.SetLocation(right, top - 4);
			Frame.BottomRightHandle.SetLocation(right, bottom);
			Frame.BottomLeftHandle.SetLocation(left - 4, bottom);

			//THE MOUSEUP THAT FOLLOWS MOVES OR RESIZES THE ELEMENT
			Program.MibLoader.Modified = true;
		}
		#endregion

		/// <summary>
		/// Moves the Area only; nothing is redrawn here.
		/// </summary>
		public void SetLocation(int x, int y)
        {
			this.Area.X = x;
			this.Area.Y = y;
		}

}

	/// <summary>
	/// Pair of markers tied to one Balloon's two ends; the group itself has no geometry and is
	/// never hit.
	/// </summary>
	public class ShapeGroup : IDrawableItem
    {
		public Balloon Connection;
		public RectangleShape PrimaryShape;
		public RectangleShape SecondaryShape;
		public void SetConnection(Balloon balloon)
		{
			this.Connection = balloon;
			// Erases both markers at their old positions before they are moved onto the new
			// balloon's ends.
			this.gClear(DrawingPanel.ScreenGraphics);
			if (balloon != null)
			{
				PrimaryShape.Part = Connection.FirstEnd;
				SecondaryShape.Part = Connection.SecondEnd;
				// An offset of -4,-4 centres each 8x8 marker on the top-left corner of its end's
				// dimension.
				PrimaryShape.gOffset = Connection.FirstEnd.gDimension.Location + new Size(-4,-4);
				SecondaryShape.gOffset = Connection.SecondEnd.gDimension.Location + new Size(-4,-4);

				this.gDraw(DrawingPanel.ScreenGraphics);
			}
			else 
				this.gClear(DrawingPanel.ScreenGraphics);
		}

		#region Constructor
		public ShapeGroup()
        {
			PrimaryShape = new RectangleShape ();
			SecondaryShape = new RectangleShape ();
		}
		#endregion

		/// <summary>
		/// Always an empty rectangle; only the two shapes carry positions.
		/// </summary>
		public Rectangle gDimension
		{
			get
            {
				Rectangle AT = new Rectangle();
				return (AT);
			}
		}

		#region gSIZE
		public Size gSize
		{
			get
            {
				Size AT = new Size();
				return ((AT));
			}
			set
            {
			}
		}
		#endregion

		#region gOFFSET
		public Point gOffset
		{
			get
            {
				Point AT = new Point();
				return ((AT));
			}
			set
            {
			}
		}
		#endregion

		public void gDraw(Graphics g)
		{
			PrimaryShape.gDraw(g);
			SecondaryShape.gDraw(g);
		}

		public void gClear(Graphics g)
		{
			PrimaryShape.gClear(g);
			SecondaryShape.gClear(g);
		}

		public bool gContains(Point p)
		{
			return (false);
		}	
	}

		/// <summary>
		/// Draggable 8x8 marker bound to one Decoration through Part; dropping it on a matching
		/// surface moves that decoration.
		/// </summary>
		public class RectangleShape : IMouseInteractive , IDrawableItem
        {
			protected Point Origin;
			protected Size Dimensions;
			public Decoration Part;
			
			#region Constructor
			public RectangleShape()
            {
				Dimensions.Width = 8;
				Dimensions.Height = 8;
			}
            #endregion

            public void EventHandlerMouseDoubleClick(MouseContext m)
            {

            }

			/// <summary>
			/// True only when the drop target is a DrawingSurface other than Part's owner and of
			/// the same runtime type.
			/// </summary>
			private bool IsOtherSurface(MouseContext context)
			{
				bool result = false;

				if (context.MoveTarget is DrawingSurface)
				{
					DrawingSurface owner = Part.Owner;
					DrawingSurface target = (DrawingSurface)context.MoveTarget;
					if (owner != target && owner.GetType().Equals(target.GetType()))
						result = true;
				}
				return result;
			}

			/// <summary>
			/// On a valid target the part changes owner and the canvas is redrawn; otherwise the
			/// group is rebuilt from Balloon.Selection, putting the markers back on the ends.
			/// </summary>
			public void EventHandlerMouseUp(MouseContext m)
			{

				if (IsOtherSurface(m))
				{
					this.Part.Owner.MoveInterface(this.Part, (DrawingSurface) m.MoveTarget);
					DrawingPanel.DrawGrid();
					return;
				}
				Program.Shapes.SetConnection(Balloon.Selection);
			}

			#region MouseDown
			public void EventHandlerMouseDown(MouseContext m)
			{				
				Program.MainForm.drawingPanel.Cursor = Cursors.Cross;
				// Clearing IsHandled on the shared mouse context stops later moves from dragging
				// the marker while the context menu is open.
				if (m.Button == MouseButtons.Right)	 //RIGHT BUTTON PRESSED
				{
					DrawingPanel.CurrentMouse.IsHandled=false;
					Program.MainForm.endMarkerContextMenu.Show(Program.MainForm.drawingPanel, m.ClickLocation);
				}
			}
			#endregion

			#region MouseMove
			public void EventHandlerMouseMove(MouseContext m)
			{
				// While dragging, the marker's top-left follows the pointer, and the cursor shows
				// an up arrow over a surface that can take the drop.
				if (m.IsHandled == true)
				{
					gClear(DrawingPanel.ScreenGraphics);
					Origin.X = m.PressPoint.X;
					Origin.Y = m.PressPoint.Y;
					gDraw(DrawingPanel.ScreenGraphics);
					if (IsOtherSurface(m))
					{
						Program.MainForm.drawingPanel.Cursor = Cursors.UpArrow;
						return;
					}					
					Program.MainForm.drawingPanel.Cursor = Cursors.Cross;
				}
				else
				{
					Program.MainForm.drawingPanel.Cursor = Cursors.Cross;
				}
				return;
			}
			#endregion

			public Rectangle gDimension {
				get {
					Rectangle dim = new Rectangle(this.Origin, this.Dimensions);
					return (dim);
				}
			}

			public Size gSize {
				get {
					return (this.Dimensions);
				}
				set {
					this.Dimensions.Width = value.Width;
					this.Dimensions.Height = value.Height;
				}
			}

			public Point gOffset {
				get {
					return (this.Origin);					
				}
				set {
					this.Origin.X = value.X;					
					this.Origin.Y = value.Y;
				}
			}

            #region gDraw
            public void gDraw(Graphics g)
			{
				g.FillRectangle(Brushes.Teal, gDimension);
			}
			#endregion

			#region gClear
			public void gClear(Graphics g)
			{
				// Restores the marker's own rectangle from the back buffer at the same position.
				g.DrawImage(DrawingPanel.BackBuffer, gDimension.X, gDimension.Y, gDimension, GraphicsUnit.Pixel);
			}
			#endregion

			/// <summary>
			/// Hit test over the 8x8 marker area.
			/// </summary>
			public bool gContains(Point p)
			{
				return (gDimension.Contains(p));
			}
		}

		/// <summary>
		/// Shared values set once by the static constructor; the fields are public and writable.
		/// </summary>
		public class Constants
        {
			///////////////////////////////////////////////////////////
			public static string Tab;		//TCONST "\t"
			public static string LineFeed;		//TCONST "\n"
			public static string CarriageReturn;		//TCONST "\r"
			public static string CrLf;		//TCONST CRLF
			public static string ParagraphBreak;		//TCONST DOUBLE CRLF
			public static char Space;		//TCONST " "
			public static char CarriageReturnChar;	//TCONST '\r'
			public static char LineFeedChar;		//TCONST '\n'
			public static char TabChar;	//TCONST '\t'
			public static char DashChar;		//TCONST '-'
			public static char OpenBrace;	//TCONST '{'
			public static char CloseBrace;		//TCONST '}'
			public static int MillisPerDay;		//TCONST 86400000
			public static Color BackColor;	//TCONST Color.White
			public static Color HighlightColor;	//TCONST Color.Yellow
			public static Font SmallFont;	//TCONST New Font("Verdana",8,FontStyle.Regular)
			public static Font SmallBoldFont;	//TCONST New Font("Verdana",8f,FontStyle.Bold)
			public static Font TitleFont;	//TCONST New Font("Verdana", 14, FontStyle.Bold)

			/// <summary>
			/// Runs once, before the first use of any member.
			/// </summary>
			static Constants()
			{
				Tab = "\t";
				LineFeed = "\n";
				CarriageReturn = "\r";
				CrLf = "\r\n";
				string paragraph = "\r\n\r\n";
				ParagraphBreak = paragraph;
				// char.Parse needs a string of exactly one character; each source string here has
				// one.
				Space = char.Parse(" ");
				CarriageReturnChar = char.Parse(CarriageReturn);
				char lineFeedChar = char.Parse(LineFeed);
				LineFeedChar = lineFeedChar;
				char tabChar = char.Parse(Tab);
				TabChar = tabChar;
				string dash = "-";
				char dashChar = char.Parse(dash);
				DashChar = dashChar;
				char openBrace = char.Parse("{");
				OpenBrace = openBrace;
				string closeBrace = "}";
				char closeBraceChar = char.Parse(closeBrace);
				CloseBrace = closeBraceChar;
				// 24*60*60*1000 = 86,400,000, well inside int range.
				MillisPerDay = 24 * 60 * 60 * 1000;
				BackColor = Color.White;
				HighlightColor = Color.Yellow;
				// The same font objects are handed to every user, so callers should not dispose
				// them.
				SmallFont = new Font("Verdana", 8, FontStyle.Regular);
				Font boldFont = new Font("Verdana", 8f, FontStyle.Bold);
				SmallBoldFont = boldFont;
				Font titleFont = new Font("Verdana", 14, FontStyle.Bold);
				TitleFont = titleFont;
			}
		}

	//LIBRARY FOR USEFULL FUNCTIONS

		public class TextUtils
        {
			/// <summary>
			/// Trims the ends, then turns each inner space into a dash: "  a b " gives "a-b".
			/// </summary>
			public static string TrimText(string text) {
				string a = text.Trim();
				a = a.Replace(" ", "-");
				return (a);
			}
		
			public static int ReadInt32(string text, int position, string separator)
			{
				string pedaco = ReadField(text, position, separator);
				return (System.Convert.ToInt32(pedaco));
			}
		
			/// <summary>
			/// Returns the field at a 1-based position. Example: ("a;b;c", 2, ";") becomes
			/// "a;b;c;", drops "a;" to give "b;c;", then cuts at the next ";" to give "b". Position
			/// 0 or 1 returns the first field.
			/// </summary>
			public static string ReadField(string a, int position /* pos pedaco */, string separator)
			{
				// The extra separator lets the last field end at a separator like the others.
				a += separator;
				int ret;
				/* Obtem o pedaco */
				for (int i = 1; i <= position - 1; i++)
                {
					a = a.Remove(0, a.IndexOf(separator) + separator.Length);
				}
				ret = a.IndexOf(separator);
				a = a.Substring(0, ret);
				return (a);
			}
		
			public static long ReadInt64(string text, int position, string separator) {
				string pedaco = ReadField(text, position, separator);
				return (System.Convert.ToInt64(pedaco));
			}
		
			/// <summary>
			/// The field is parsed as a number and any non-zero value means true, so "1" gives true
			/// and "0" gives false.
			/// </summary>
			public static bool ReadBool(string text, int position, string separator) {
				string pedaco = ReadField(text, position, separator);
				return (System.Convert.ToBoolean(System.Convert.ToSingle(pedaco)));
			}
		
			/// <summary>
			/// Uses only the days, hours, minutes and seconds components and skips each one that is
			/// zero. Example: 1 day, 2 hours, 0 minutes, 5 seconds gives "1 day 2 hours 5 seconds".
			/// A zero span gives "".
			/// </summary>
			public static string DescribeDuration( System.TimeSpan a) {
				string result = "";
				int nDays = a.Days;
				int nHours = a.Hours;
				int nMinutes = a.Minutes;
				int nSeconds = a.Seconds;
				if (nDays == 1) {
					result = nDays.ToString() + " day ";
				}
				if (nDays > 1) {
					result = nDays.ToString() + " days ";
				}
				if (nHours == 1) {
					result += nHours.ToString() + " hour ";
				}
				if (nHours > 1) {
					result += nHours.ToString() + " hours ";
				}
				if (nMinutes == 1) {
					result += nMinutes.ToString() + " minute ";
				}
				if (nMinutes > 1) {
					result += nMinutes.ToString() + " minutes ";
				}
				if (nSeconds == 1) {
					result += nSeconds.ToString() + " second";
				}
				if (nSeconds > 1) {
					result += nSeconds.ToString() + " seconds";
				}
				return (result);
			}
		
			public static void SetBit(ref ushort flags, int bit, bool value) {
				// Subtraction binds tighter than shift, so the mask is 1 << (15 - bit). Bit 0 is
				// the highest bit (0x8000); bit 3 gives 0x1000.
				ushort ushortmask = (ushort)(1 << 16 - 1 - bit);
				if (value == true) {
					flags |= ushortmask;
				} else {
					flags &= (ushort)~ushortmask;
				}
			}
		
			/// <summary>
			/// Each Concat overload builds a new array and leaves its inputs unchanged.
			/// </summary>
			public static byte[] Concat(byte[] first, byte[] second) {
				int firstLength = first.Length;
				int secondLength = second.Length;
				byte[] e = new byte[firstLength + secondLength];
				first.CopyTo(e, 0);
				second.CopyTo(e, first.Length);
				return (e);
			}
		
			public static byte[] Concat(byte[] first, byte last) {
				int firstLength = first.Length;
				int extraLength = 1;
				byte[] e = new byte[firstLength + extraLength];
				first.CopyTo(e, 0);
				e[first.Length] = last;
				return (e);
			}
		
			public static byte[] Concat(byte first, byte[] rest) {
				int restLength = rest.Length;
				byte[] e = new byte[restLength + 1];
				e[0] = first;
				rest.CopyTo(e, 1);
				return (e);
			}
		
			/// <summary>
			/// Equal dates count as valid. Both boxes get the same colour, white when valid and
			/// yellow when not; a text that is not a date throws.
			/// </summary>
			public static bool HighlightDateRange(System.Windows.Forms.ComboBox fromBox, System.Windows.Forms.ComboBox toBox) {
				bool valid = true;
				System.DateTime e = System.Convert.ToDateTime(toBox.Text);
				if (System.Convert.ToDateTime(fromBox.Text) <= e) {
					valid = true;
					fromBox.BackColor = Constants.BackColor;
					toBox.BackColor = Constants.BackColor;
				} else {
					valid = false;
					fromBox.BackColor = Constants.HighlightColor;
					toBox.BackColor = Constants.HighlightColor;
				}
				return (valid);
			}
		
			public static void LimitLines(System.Windows.Forms.TextBox textBox) {
				int b = 5000; //TCONST int
				int e = 1000; //TCONST int
				// Trimming starts only past 6000 characters and then cuts back to the last 5000,
				// so it does not run on every append.
				if (textBox.Text.Length > b + e) {
					textBox.Text = textBox.Text.Remove(0, (textBox.Text.Length - b));
					// Drops everything through the first CRLF, so the text starts at a whole line
					// after the cut.
					textBox.Text = textBox.Text.Remove(0, textBox.Text.IndexOf(Constants.CrLf) + 2);
					string txt = "All previous lines have been deleted, ";
					txt += "because the maximum number of lines (";
					txt += b.ToString();
					txt += ") has been exceeded.";
					txt += Constants.CrLf;
					textBox.Text = txt + textBox.Text;
				}
			}
	}

	//LIBRARY FOR SERVICE

		public class Registration
        {
			/// <summary>
			/// Registered when the stored base code plus the user key equals the expected sum as
			/// integers; any text that does not parse yields false.
			/// </summary>
			public static bool IsRegistered() {
				try {
					return (System.Convert.ToInt32(baseCode) +
						System.Convert.ToInt32(UserKey) == System.Convert.ToInt32(expectedSum));
				} catch (System.FormatException) {
					return (false);
				}
			}
		
			public static string GetStatus() {
				if (IsRegistered() == true) {
					return StringDecoder.Decode("", 703654660);
				} else {
					return ("UNRegistered");
				}
			}
		
			/// <summary>
			/// Both values are decoded once, when the class is first initialised.
			/// </summary>
			private static string baseCode = StringDecoder.Decode("", 558694837);
			private static string expectedSum = StringDecoder.Decode("", 379130386);
		
			public static string BaseCode {
				get {
					return baseCode;
				}
			}
		
			/// <summary>
			/// Read from the registry on every access, so a key written through the setter is seen
			/// immediately.
			/// </summary>
			public static string UserKey {
				get {
					return RegistrySettings.ReadString(StringDecoder.Decode("", 269299936));
				}
				// Written under the same value name that the getter reads, so a stored key is read
				// back; it still does not register.
				set {
					RegistrySettings.WriteSetting(StringDecoder.Decode("", 269299936), value);
				}
			}

		}

	//LIBRARY FOR MAIL STRUCTURE

	public class EmailMessage
	{
		
		public string Address;			//TO (TCONST DEFAULT)
		public string Body;		//CONTENTS   (TCONST DEFAULT)
		public string Subject;		//SUBJECT   (TCONST DEFAULT)
		public string Greeting;
		public string ServerAddress;			//IP (TCONST DEFAULT)

		#region Constructor
		public EmailMessage(){}
		#endregion

		/// <summary>
		/// Copies all five fields; strings are immutable, so the two messages never affect each
		/// other.
		/// </summary>
		public void CopyFrom(EmailMessage source)
        {
			this.Address = source.Address;
			this.Subject = source.Subject;
			this.Body = source.Body;
			this.Greeting = source.Greeting;
			this.ServerAddress = source.ServerAddress;
		}

		#region Methode (Init) - Initializes default members
		/// <summary>
		/// The constructor leaves every field null; Init, which subclasses may override, fills in
		/// the defaults.
		/// </summary>
		public virtual void Init()
		{
			Address = "default@default.notcom";
			Subject = "no subject";
			Body = "no contents";
			Greeting = StringDecoder.Decode("", 1342557259);
			ServerAddress = "203.0.113.123";
		}
		#endregion			
	}
}
