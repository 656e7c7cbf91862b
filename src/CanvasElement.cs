/*
 * Base class for items drawn on a Page's canvas. It keeps a location and a size whose rectangle,
 * gDimension, serves both hit-testing and erasing. Subclasses fill in gDraw and the empty mouse
 * hooks, and Destroy flags Program.MibLoader as modified.
 */
using System;
using System.Drawing;

namespace Lanneria
{
    public class CanvasElement : IMouseInteractive, IDrawableItem
    {
        protected Point OffsetPoint;
        protected Size SizePoint;
        public Page OwnerPage;

        public CanvasElement(Page aPage, Point p, Size  s)
		{
            OwnerPage = aPage;
            gOffset = p;
            gSize = s;
        }
        public virtual void gDraw(Graphics g)
        {
        }
        public virtual void gClear(Graphics g)
        {
            // Paints the back buffer's pixels for the element's rectangle onto the same spot of g,
            // covering the element with the background.
            g.DrawImage(DrawingPanel.BackBuffer,gDimension.X, gDimension.Y, gDimension, GraphicsUnit.Pixel);
        }
        public Rectangle gDimension
        {
            get { return new Rectangle(OffsetPoint, SizePoint); }
        }
        public Size gSize
        {
            get { return SizePoint; }
            // Copies width and height into the existing struct field instead of replacing it.
            set { SizePoint.Width = value.Width; SizePoint.Height = value.Height ; }
            
        }
        public Point gOffset
        {
            get { return OffsetPoint; }
            set { OffsetPoint.X = value.X; OffsetPoint.Y = value.Y; }
        }
        /// <summary>
        /// Rectangle.Contains counts the left and top edges but not the right and bottom ones. At
        /// offset (10,10) with size (20,5), point (29,14) hits and (30,14) does not.
        /// </summary>
        public virtual bool gContains(Point aMouse)
        {
            return gDimension.Contains(aMouse);
        }
        public virtual void EventHandlerMouseMove(MouseContext m)
        {
        }
        public virtual void EventHandlerMouseDown(MouseContext m)
        {
        }
        public virtual void EventHandlerMouseUp(MouseContext m)
        {
        }
        public virtual void EventHandlerMouseDoubleClick(MouseContext m)
        {
        }
        public virtual void Destroy()
        {
            Program.MibLoader.Modified = true;
        }
    }
}
