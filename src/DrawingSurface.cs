/*
 * Keeps a list of Decoration children, moves a child between surfaces by updating both lists and
 * its Owner, and on Destroy deletes each child's Link before the base teardown.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
namespace Lanneria
{
	public class DrawingSurface : CanvasElement
	{
		public ArrayList Children = new ArrayList();
		public DrawingSurface(Page Form1, Point p, Size s) : base(Form1, p, s)
		{
		}
		public void MoveInterface(Decoration decoration, DrawingSurface target)
		{
			Children.Remove(decoration);
			target.Children.Add(decoration);
			decoration.Owner = target;
		}
		public virtual Decoration AddInterface(Balloon HandleConnector, int X, int Y, Page Form1)
		{
			return null;
		}
		public override void Destroy()
		{
			// Counting down keeps the indexes valid if a Delete shrinks Children.
			for (int i = Children.Count - 1; i >= 0; i -= 1)
			{
				((Decoration)Children[i]).Link.Delete();
			}
			base.Destroy();
		}
	}
}
