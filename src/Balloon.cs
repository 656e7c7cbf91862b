/*
 * Draws and edits a straight connection line between two decorated ends, each attached to an owner
 * surface, with a movable text label. Every instance adds itself to its page's connection list and
 * to the static AllBalloons list on construction, and Delete removes it from both. UpdateLayout
 * scans AllBalloons to find other connections between the same two owners. FromXml and ToXml read
 * and write the same three child elements in the same order, so a change to one needs the same
 * change in the other. The static Selection is shared by all instances and passes each change to
 * the main form.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Collections;

namespace Lanneria
{
	// a connection line between two ends, labelled with a text
	public class Balloon : IMouseInteractive, IDrawableItem
	{
		// stores offset and size
		protected Point OffsetValue = new Point (0, 0);
		protected Size SizeValue = new Size (0, 0);

		public Page Page;
		/// <summary>
		/// Single current selection shared across every balloon; assign it through the Selection
		/// property so that the main form is told.
		/// </summary>
		private static Balloon selection;
		public DiagramElement Label;
		/// <summary>
		/// The constructor does not set these. Layout, drawing and hit testing all dereference
		/// their Owner, so both must be assigned before any of them runs.
		/// </summary>
		public Decoration FirstEnd, SecondEnd;

		public Balloon(Page aPage) 
		{
			this.Page = aPage;

			Label = new DiagramElement(this);
			// Default label position relative to the connection, kept unless FromXml overwrites
			// it.
			Label.gOffset = new Point (15, -15);

			Page.Connections.Add (this);
			AllBalloons.Add (this);
		}

		// reading from xml

		public static Balloon FromXml(Page page, XmlNode node)
		{
			try	
			{
				Balloon connector = new Balloon (page);

				// offset
				XmlNode offsetNode = node.FirstChild;
				XmlNode offsetXNode = offsetNode;
				XmlNode offsetYNode = offsetNode.NextSibling;
				// Children are read only by position: X first, then Y, then the label text,
				// matching ToXml. A non-numeric value or a missing node ends up in the catch.
				int offsetXValue = System.Convert.ToInt32 (offsetXNode.InnerText);
				int offsetYValue = System.Convert.ToInt32 (offsetYNode.InnerText);
				connector.Label.gOffset = new Point (offsetXValue, offsetYValue);

				// connectionId
				XmlNode connectorIdNode = offsetYNode.NextSibling;
				connector.Label.Text = connectorIdNode.InnerText;

				return connector;
			}
			catch (Exception exception)
			{
				ErrorLogger.LogError (exception);
				// On any failure the error is logged and callers get null.
				return null;
			}
		}

		// place both ends of the line between the two owners
		public void UpdateLayout()
		{
			Rectangle boxFirst = FirstEnd.Owner.gDimension;
			Rectangle boxSecond = SecondEnd.Owner.gDimension;

			// second is above first: swap
			if (boxFirst.Right > boxSecond.Left && boxFirst.Left < boxSecond.Right && boxSecond.Bottom < boxFirst.Top)
				swapEnds();

			// second is left of first: swap
			if (boxFirst.Bottom > boxSecond.Top && boxFirst.Top < boxSecond.Bottom && boxSecond.Right < boxFirst.Left)
				swapEnds();

			// The two swaps above leave FirstEnd as the upper or left end. The boxes are read
			// again because the swap changed which owner each name refers to.
			boxFirst = FirstEnd.Owner.gDimension;
			boxSecond = SecondEnd.Owner.gDimension;

			// other connections between the same ends keep their places
			if (biddirectionalityCountMinusOne() != 0)
				return;

			// first above second: vertical line in the middle of the overlap
			if (boxFirst.Right > boxSecond.Left && boxFirst.Left < boxSecond.Right && boxFirst.Bottom < boxSecond.Top)
			{
				// Example: first box spans x 0 to 100 and y 0 to 50, second spans x 60 to 160 and
				// y 100 to 150; middleX is (60 + 100) / 2 = 80, so FirstEnd gets (80, 46) and
				// SecondEnd gets (20, 0).
				int middleX = (Math.Max (boxFirst.Left, boxSecond.Left) + Math.Min (boxFirst.Right, boxSecond.Right)) / 2;

				// The 4 pulls the first end up from its owner's bottom edge, while the second end
				// sits on its owner's top edge.
				FirstEnd.gOffset = new Point (middleX - boxFirst.Left, boxFirst.Bottom - boxFirst.Top - 4);
				SecondEnd.gOffset = new Point (middleX - boxSecond.Left, 0);
			}

			// first left of second: horizontal line in the middle of the overlap
			if (boxFirst.Bottom > boxSecond.Top && boxFirst.Top < boxSecond.Bottom && boxFirst.Right < boxSecond.Left)
			{
				// Same as the vertical case with the axes exchanged. If the boxes overlap in both
				// directions or in neither, neither branch runs and the ends keep their old
				// offsets.
				int middleY = (Math.Max (boxFirst.Top, boxSecond.Top) + Math.Min (boxFirst.Bottom, boxSecond.Bottom)) / 2;

				FirstEnd.gOffset = new Point (boxFirst.Right - boxFirst.Left - 4, middleY - boxFirst.Top);
				SecondEnd.gOffset = new Point (0, middleY - boxSecond.Top);
			}
		}

		// swap
		private void swapEnds()
		{
			Decoration tempEnd = FirstEnd;
			FirstEnd = SecondEnd;
			SecondEnd = tempEnd;
		}

		// how many other connections exist where ends are identical
		private int biddirectionalityCountMinusOne()
		{
			// AllBalloons includes this instance, so the final minus one leaves only the others.
			// The match ignores direction, so A to B and B to A both count.
			int count = 0;

			DrawingSurface tempOwnerFirst = FirstEnd.Owner;
			DrawingSurface tempOwnerSecond = SecondEnd.Owner;

			foreach (Balloon connector in AllBalloons)
			{
				DrawingSurface ciOwnerFirst = connector.FirstEnd.Owner;
				DrawingSurface ciOwnerSecond = connector.SecondEnd.Owner;

				if ((tempOwnerFirst == ciOwnerFirst
					&&
					tempOwnerSecond == ciOwnerSecond)
					||
					(tempOwnerSecond == ciOwnerFirst
					&&
					tempOwnerFirst == ciOwnerSecond))
					count++;
			}

			return count-1;
		}

		// returns xmlNode 
		public XmlNode ToXml()
		{
			// Element order here must stay in step with the positional reading in FromXml.
			XmlNode connectorNode = XmlNodeFactory.CreateElement ("connection", "");

			connectorNode.AppendChild (XmlNodeFactory.CreateElement ("balloonX", this.Label.gOffset.X));
			connectorNode.AppendChild (XmlNodeFactory.CreateElement ("balloonY", this.Label.gOffset.Y));

			connectorNode.AppendChild (XmlNodeFactory.CreateElement ("connectionId", this.Label.Text));
			
			return connectorNode;
		}

		// remove yourself from all lists (membership lists)
		public void Delete() 
		{
			// Clearing through the property also notifies the main form, which is then passed
			// null.
			if (Selection == this)
			{
				Selection = null;
			}

			FirstEnd.Destroy();
			SecondEnd.Destroy();

			Page.Connections.Remove (this);

			AllBalloons.Remove (this);
		}

		// property accesors

		public static Balloon Selection
		{
			get 
			{
				return selection;
			}
			set 
			{
				selection = value;
				// Runs on every assignment, including null and reselecting the same balloon.
				Program.MainForm.ShowConnectionProperties (selection);
			}
		}

		public string Text
		{
			get
			{
				return Label.Text;
			}
			set
			{
				// Clearing before the new text is assigned erases what was actually drawn, the old
				// label.
				Label.gClear (DrawingPanel.ScreenGraphics);

				Label.Text = value;

				Label.gDraw (DrawingPanel.ScreenGraphics);
			}
		}

		public void EventHandlerMouseUp (MouseContext m) {}

		public void EventHandlerMouseDoubleClick (MouseContext m) {}
			
		public void EventHandlerMouseMove (MouseContext m) 
		{	
			Program.MainForm.drawingPanel.Cursor = System.Windows.Forms.Cursors.Cross;
		}
		
		public void EventHandlerMouseDown (MouseContext m) 
		{
			// one click selects as well
			Program.Shapes.SetConnection (this);

			Balloon.Selection = this;

			// right button also shows context popup
			if (m.Button == System.Windows.Forms.MouseButtons.Right)
			{
				// The popup opens at the click location on the drawing panel.
				Program.MainForm.connectionContextMenu.Show(Program.MainForm.drawingPanel, m.ClickLocation);
			}
		}
		
		public Rectangle gDimension
		{
			get 
			{
				// A fixed 60 by 16 box anchored at the first end, at its owner's offset plus the
				// end's own offset; the second end does not affect it.
				Rectangle rectangle = new Rectangle (0,0,60,16);

				rectangle.X = FirstEnd.gOffset.X + FirstEnd.Owner.gOffset.X;
				rectangle.Y = FirstEnd.gOffset.Y + FirstEnd.Owner.gOffset.Y;

				return rectangle;
			}
		}

		public Size gSize
		{
			get 
			{
				return SizeValue;
			}
			set 
			{
				SizeValue.Width = value.Width;
				SizeValue.Height = value.Height;
			}
		}

		public Point gOffset
		{
			get 
			{
				return OffsetValue;
			}
			set 
			{
				OffsetValue.X = value.X;
				OffsetValue.Y = value.Y;
			}
		}
		
		public void gDraw (Graphics graphics) 
		{
			// Each endpoint is its owner's top-left corner plus the end's offset, the same points
			// gContains tests against.
			int x0 = FirstEnd.Owner.gDimension.Left + FirstEnd.gOffset.X;
			int y0 = FirstEnd.Owner.gDimension.Top + FirstEnd.gOffset.Y;
		
			int x1, y1;

			x1 = SecondEnd.Owner.gDimension.Left + SecondEnd.gOffset.X;
			y1 = SecondEnd.Owner.gDimension.Top + SecondEnd.gOffset.Y;

			graphics.DrawLine (Pens.Black, x0, y0, x1, y1);
			
			// draw proper text as well
			Label.gDraw (graphics);
		}

		public void gClear (Graphics graphics) 
		{
		}

		public bool gContains (Point location) 
		{ 
			int xM = location.X, yM = location.Y;

			int x0, y0, x1, y1;

			x0 = FirstEnd.Owner.gDimension.Left + FirstEnd.gOffset.X;
			y0 = FirstEnd.Owner.gDimension.Top + FirstEnd.gOffset.Y;

			x1 = SecondEnd.Owner.gDimension.Left + SecondEnd.gOffset.X;
			y1 = SecondEnd.Owner.gDimension.Top + SecondEnd.gOffset.Y;

			// projection of the point onto the line, as a fraction of the segment
			double fraction = (xM - x0) * (x1 - x0) + (yM - y0) * (y1 - y0);
			// fraction is where the point projects onto the line: 0 at the first end, 1 at the
			// second.
			fraction /= (x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0);

			double xP = x0 + fraction * (x1 - x0);
			double yP = y0 + fraction * (y1 - y0);

			double distance = Math.Sqrt ((xP - xM) * (xP - xM) + (yP - yM) * (yP - yM));

			// Example: ends (0,0) and (100,0), point (50,5) gives fraction 0.5 and distance 5, so
			// it is a hit; point (120,0) gives fraction 1.2, so it is a miss.
			return	fraction > 0 && fraction < 1 && distance < 10;
		}

		// static members
		public static ArrayList AllBalloons = new ArrayList();
	}
}
