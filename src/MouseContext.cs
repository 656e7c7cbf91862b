/*
 * Holds the state of one mouse interaction, shared by the panel and the items it routes events to.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Lanneria
{
	public class MouseContext
	{
		public IMouseInteractive MouseDownTarget;
		public IMouseInteractive MoveTarget;	
		public bool IsActive;
		public System.Drawing.Point PressPoint;
		public System.Drawing.Point LastLocation;
		public System.Drawing.Point ClickLocation;
		public MouseButtons Button;
		public bool IsHandled;
	}
}
