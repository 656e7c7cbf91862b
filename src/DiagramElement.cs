/*
 * A text label drawn at an offset from its parent item and dragged with the left mouse button.
 * Mouse down stores the grab offset and makes the parent the current item of its own kind. Mouse
 * move ignores the first three pixels of travel, then erases the label from the back buffer, moves
 * its offset and redraws it on screen. Mouse up redraws the grid only after a real drag. The
 * bounds are worked out again on every read from the parent's location, the offset and the
 * measured text, so anything that reads them sees the new offset at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanneria
{
    /// <summary>
    /// Text label attached to a drawable item on the drawing panel.
    /// </summary>
    public class DiagramElement : IMouseInteractive, IDrawableItem
    {
        protected Point OffsetPoint;
        protected Size ElementSize;
        public string Text;
        /// <summary>
        /// Static, so all labels share one grab offset; it holds the distance from the press point
        /// to the label's top-left corner and stays valid only while one drag runs.
        /// </summary>
        private static int dragOffsetX;
        private static int dragOffsetY;
        public IDrawableItem Parent;
        /// <summary>
        /// Set when the mouse first leaves the dead zone and cleared only on the next mouse down,
        /// so later moves in the same drag skip the distance check.
        /// </summary>
        private bool moved = false;

        public DiagramElement(IDrawableItem parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// Remembers the grab offset and makes the parent item the current one.
        /// </summary>
        public virtual void EventHandlerMouseDown(MouseContext m)
        {
            Program.MainForm.drawingPanel.Cursor = Cursors.Cross;
            moved = false;
            if (m.Button == MouseButtons.Left)
            {
                // The offset is measured from the label, not the parent. With the parent at
                // (100,50) and OffsetPoint (10,5), the label sits at (110,55); a press at (115,60)
                // gives a grab offset of (5,5).
                dragOffsetX = m.PressPoint.X - gDimension.Left;
                dragOffsetY = m.PressPoint.Y - gDimension.Top;
            }
            if (Parent is ReferenceBalloon)
                ReferenceBalloon.Current = (ReferenceBalloon)Parent;
            if (Parent is Balloon)
                Balloon.Selection = (Balloon)Parent;
            if (Parent is Segment)
                Segment.SelectedSegment = (Segment)Parent;
            // Each test runs on its own, so one parent can update more than one selection; an
            // annotation is made current together with its first host.
            Annotation annotation = Parent as Annotation;
            if (annotation != null)
                Annotation.SetCurrent(annotation, annotation.FirstHost);
            HostItem host = Parent as HostItem;
            if (host == null)
                return;
            // A host item's Owner must be an Annotation, because the cast throws otherwise.
            Annotation.SetCurrent((Annotation)host.Owner, host);
        }

        /// <summary>
        /// True if the mouse has moved more than three pixels from the element's offset.
        /// </summary>
        private bool HasMoved(MouseContext m)
        {
            // Finds the offset the label would take if it followed the mouse. Continuing the
            // example, a mouse at (119,60) gives x = 119-100-5 = 14, which differs from 10 by 4,
            // more than 3, so the drag starts.
            int x = m.PressPoint.X - Parent.gDimension.Left - dragOffsetX;
            int y = m.PressPoint.Y - Parent.gDimension.Top - dragOffsetY;
            return Math.Abs(x - OffsetPoint.X) > 3 | Math.Abs(y - OffsetPoint.Y) > 3;
        }

        /// <summary>
        /// Drags the label with the left button: once the mouse has left the three-pixel dead zone
        /// the label follows it, keeping the grab offset taken on mouse down.
        /// </summary>
        public void EventHandlerMouseMove(MouseContext m)
        {
            Program.MainForm.drawingPanel.Cursor = Cursors.Cross;
            // Only left-button moves that MouseContext flags as IsHandled drag the label.
            if (!m.IsHandled || m.Button != MouseButtons.Left) return;
            if (!moved && !HasMoved(m)) return;
            moved = true;
            // Erasing has to come before the offset changes, because gClear reads gDimension; in
            // the other order the old text would stay on screen.
            gClear(DrawingPanel.ScreenGraphics);
            OffsetPoint.X = m.PressPoint.X - Parent.gDimension.Left - dragOffsetX;
            OffsetPoint.Y = m.PressPoint.Y - Parent.gDimension.Top - dragOffsetY;
            gDraw(DrawingPanel.ScreenGraphics);
            Program.MibLoader.Modified = true;
        }

        public virtual void EventHandlerMouseUp(MouseContext m)
        {
            if (m.Button != MouseButtons.Left) return;
            // A click without a drag leaves the grid as it is.
            if (moved) DrawingPanel.DrawGrid();
        }

        public void EventHandlerMouseDoubleClick(MouseContext m)
        {
            // Reference balloons get no editor on double click.
            if (!(Parent is ReferenceBalloon)) Program.Editor.ShowFor(Parent);
        }

        public string gText
        {
            get { return Text; }
            set { Text = value; }
        }

        public Rectangle gDimension
        {
            get
            {
                // The height stays at 16; the width of 60 is replaced by the measured text width,
                // rounded to the nearest integer.
                Rectangle rect = new Rectangle(0, 0, 60, 16);
                rect.Location = Parent.gDimension.Location;
                rect.Offset(OffsetPoint);
                SizeF size = DrawingPanel.BackGraphics.MeasureString(Text, Constants.SmallFont);
                rect.Width = Convert.ToInt32(size.Width);
                // Passed by reference, so the returned rectangle is the one ClampRectangle leaves
                // behind.
                Page.CurrentPage.ClampRectangle(ref rect);
                return rect;
            }
        }

        public Size gSize
        {
            get { return ElementSize; }
            set { }
        }

        public Point gOffset
        {
            get { return OffsetPoint; }
            set
            {
                OffsetPoint.X = value.X;
                OffsetPoint.Y = value.Y;
            }
        }

        /// <summary>
        /// Draws the text with a brush that depends on the kind of parent.
        /// </summary>
        public virtual void gDraw(Graphics g)
        {
            // The brush is black for segments and balloons, the status brush for annotations and
            // host items, and for a reference balloon the target page's status brush, or black
            // when it has no target page.
            if (Parent is Segment | Parent is Balloon)
                g.DrawString(Text, Constants.SmallFont, Brushes.Black, gDimension.Location);
            if (Parent is Annotation)
                g.DrawString(Text, Constants.SmallFont, ((Annotation)Parent).Status.Brush, gDimension.Location);
            if (Parent is HostItem)
                g.DrawString(Text, Constants.SmallFont, ((HostItem)Parent).Status.Brush, gDimension.Location);
            if (!(Parent is ReferenceBalloon))
                return;
            ReferenceBalloon balloon = (ReferenceBalloon)Parent;
            Brush brush;
            if (balloon.TargetPage == null)
                brush = Brushes.Black;
            else
                brush = balloon.TargetPage.Status.Brush;
            g.DrawString(Text, Constants.SmallFont, brush, gDimension.Location);
        }

        public virtual void gClear(Graphics g)
        {
            // Copies the same rectangle of the back buffer onto g at the same place, which paints
            // back what lay under the label.
            g.DrawImage(DrawingPanel.BackBuffer, gDimension.X, gDimension.Y, gDimension, GraphicsUnit.Pixel);
        }

        public bool gContains(Point p)
        {
            return gDimension.Contains(p);
        }
    } // DiagramElement
} // Lanneria
