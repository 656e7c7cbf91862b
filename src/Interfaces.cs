/*
 * Declares contracts used across the program: mouse event handlers, five read-only message texts,
 * and drawable items that have a size, an offset and bounds, and can draw, clear and hit-test.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Lanneria
{
#region interface IMouseInteractive

	public interface IMouseInteractive
	{

		void EventHandlerMouseDown(MouseContext mouseObject);
		void EventHandlerMouseMove(MouseContext mouseObject); 
		void EventHandlerMouseUp(MouseContext mouseObject);
		void EventHandlerMouseDoubleClick(MouseContext mouseObject); 
	}
#endregion

#region interface IMessageContent
public interface IMessageContent
{

		string notifyMessage
		{
			get;
		}
		string progParams
		{
			get;
		}

		string mailSubject
		{
			get;
		}
		 string mailContents
		{
			get;
		}

		string popupMessage
		{
			get;
		}

}

#endregion

#region interface IDrawableItem

	public interface IDrawableItem
	{

		System.Drawing.Rectangle gDimension
		{
			get;
		}	

		System.Drawing.Size gSize
		{
			get;
			set;
		}	

		System.Drawing.Point gOffset
		{
			get;
			set;
		}	


		void gDraw(Graphics g);
		void gClear(Graphics g);
		Boolean gContains(Point p);

	}
#endregion

#region class StateHolder
public class StateHolder 
{
/// <summary>
/// Static and protected, so one value is shared by every subclass and instance.
/// </summary>
protected static int SharedCounter;
}
#endregion
}
