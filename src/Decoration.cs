/*
 * A small box placed at an offset from an owning surface that forms one end of a balloon
 * connection. The constructor claims a balloon end and Destroy releases it and detaches the box
 * from its owner's children.
 */
using System;

namespace Lanneria
{
  using System.Drawing;

  public class Decoration : IDrawableItem
  {
   /// <summary>
   /// Position relative to the owner's top-left corner.
   /// </summary>
   protected Point Offset;
   protected Size BoxSize;

   public DrawingSurface Owner;
   public Page Host;
   public Balloon Link;

   public Decoration(Page Form1, Balloon aConnection, int X, int Y)
   {
    this.Host = Form1;
    this.Link = aConnection;
    // The first decoration built on a balloon takes FirstEnd; any later one overwrites SecondEnd.
    if (this.Link.FirstEnd == null) this.Link.FirstEnd = this; else this.Link.SecondEnd = this;
    this.Offset.X = X;
    this.Offset.Y = Y;
    Program.MibLoader.Modified = true;
   }

   public void gDraw(Graphics g) { }
   public void gClear(Graphics g) { }
   /// <summary>
   /// Owner is not set by this constructor and must be assigned before Destroy runs.
   /// </summary>
   public virtual void Destroy()
   {
    this.Owner.Children.Remove(this);
    if (this == this.Link.FirstEnd) this.Link.FirstEnd = null; else this.Link.SecondEnd = null;
    Program.MibLoader.Modified = true;
   }

   /// <summary>
   /// Example: an owner at (50, 40) with offset (0, 37) gives a box starting at (50, 77).
   /// </summary>
   public Rectangle gDimension
   {
    get
    {
     Point location = new Point(this.Owner.gDimension.Location.X, this.Owner.gDimension.Location.Y);
     location.Offset(this.Offset.X, this.Offset.Y);
     return new Rectangle(location, this.BoxSize);
    }
   }

   public Size gSize { get => this.BoxSize; set { this.BoxSize.Width = value.Width; this.BoxSize.Height = value.Height; } }
   public Point gOffset { get => this.Offset; set { this.Offset.X = value.X; this.Offset.Y = value.Y; } }

   public bool gContains(Point p) => this.gDimension.Contains(p);
  }
}
