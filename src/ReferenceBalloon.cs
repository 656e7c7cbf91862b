/*
 * A page item linking to another page. It shows the alarm icon when that page's status is Error or
 * Down, otherwise the reference icon, with a label giving the target's title. Each balloon adds
 * itself to its page's References and to the static Balloons list, and Destroy removes it from
 * both. Setting Current attaches the selection frame and shows its properties; a double click
 * opens the target page.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Lanneria
{
	public class ReferenceBalloon:DrawingSurface,IDrawableItem
	{
		new public DiagramElement Label;
		public static ArrayList Balloons=new ArrayList();
		private Page targetPage;
		private int viewIndex;
		private static ReferenceBalloon current;		
		public bool IsSelected;
		public StatusIndicator State=StatusIndicator.Unknown;
		public ReferenceBalloon(Point p,Size s,Page Form1):base(Form1,p,s)
		{
			Label=new DiagramElement(this);
			
			// Sits 37 pixels below by default, but a new balloon copies the current balloon's
			// label offset.
			Label.gOffset=new Point(0,37);
			if(Current!=null)
				Label.gOffset=Current.Label.gOffset;
			OwnerPage.References.Add(this);
			Balloons.Add(this);
			Program.MibLoader.Modified=true;
		}

		public override void gDraw(Graphics g)
		{
			Image MDL=null;

			if(targetPage!=null)
			{
				if(targetPage.Status==StatusIndicator.Error | targetPage.Status==StatusIndicator.Down)
					MDL=Program.MainForm.alarmPictureBox.Image;
				else
					MDL=Program.MainForm.referencePictureBox.Image;
			}
			else
			{
					MDL=Program.MainForm.referencePictureBox.Image;		
					// With no target, the label is set to the literal text "null" on each draw.
					this.Label.Text="null";
			}
					Bitmap TranPic=(Bitmap)MDL;
					// Alters the picture box's own image, so its white pixels become transparent
					// there too.
					TranPic.MakeTransparent(Color.White);
					
			g.DrawImage(MDL,gDimension);

			Label.gDraw(g);
			
		}

		/// <summary>
		/// Needs a target page; the tree is refreshed only when the status differs from the one
		/// last seen.
		/// </summary>
		public void RefreshState()
		{
			StatusIndicator c;
			c=State;	
			State=targetPage.Status;
			if(c==State)
				return ;
			this.OwnerPage.RefreshTree();
		}
		public override void EventHandlerMouseDown(MouseContext m)
		{
			Current=this;
			// Opens the menu at the point the panel stored before calling this handler.
			if((m.Button == MouseButtons.Right))
				Program.MainForm.referenceContextMenu.Show(Program.MainForm.drawingPanel,m.ClickLocation);
		}

		public override void EventHandlerMouseMove(MouseContext m)
		{					
			Program.MainForm.drawingPanel.Cursor=Cursors.Cross;
		}

		public override void EventHandlerMouseUp(MouseContext m)
		{
		}

		public override void EventHandlerMouseDoubleClick(MouseContext m)
		{
			// Uses Current, which the press just before the double click set to this balloon.
			if(ReferenceBalloon.Current.TargetPage!=null)			
				Page.CurrentPage=Current.TargetPage;
		}
		/// <summary>
		/// Set only by LoadReference, so it stays 0 on balloons made any other way.
		/// </summary>
		public int GetBalloonIndex()
		{
			 return viewIndex;
		}

		public XmlNode WriteReference()
		{
			XmlNode aox=XmlNodeFactory.CreateElement("reference","");
			aox.AppendChild(XmlNodeFactory.CreateElement("balloonX",Label.gOffset.X));
			aox.AppendChild(XmlNodeFactory.CreateElement("balloonY",Label.gOffset.Y));
			aox.AppendChild(XmlNodeFactory.CreateElement("left",gDimension.Left));
			aox.AppendChild(XmlNodeFactory.CreateElement("top",gDimension.Top));			
			aox.AppendChild(XmlNodeFactory.CreateElement("width",gDimension.Width));			
			aox.AppendChild(XmlNodeFactory.CreateElement("height",gDimension.Height));			
			// IndexOf gives -1 when there is no target or it is not in Page.Pages.
			aox.AppendChild(XmlNodeFactory.CreateElement("indexOfView",Page.Pages.IndexOf(TargetPage)));
			
			return aox;			
		}
		/// <summary>
		/// Reads the children by position, in WriteReference's order. The constructor's copied
		/// label offset is overwritten by the saved one, and only the page index is kept, not the
		/// target itself.
		/// </summary>
		static public void LoadReference(Page b,XmlNode node)
		{
				Point offset=new Point(0,0);
				Point location=new Point(0,0);
				node=node.FirstChild;
				offset.X=Convert.ToInt32(node.InnerText);node=node.NextSibling;
				offset.Y=Convert.ToInt32(node.InnerText);node=node.NextSibling;
				location.X=Convert.ToInt32(node.InnerText);node=node.NextSibling;
				location.Y=Convert.ToInt32(node.InnerText);node=node.NextSibling;
				Size balloonSize=new Size(0,0);
				balloonSize.Width=Convert.ToInt32(node.InnerText);node=node.NextSibling;				
				balloonSize.Height=Convert.ToInt32(node.InnerText);node=node.NextSibling;				
				int viewIndex=Convert.ToInt32(node.InnerText);								
				ReferenceBalloon obal=new ReferenceBalloon(location,balloonSize,b);				
				
				obal.Label.gOffset=offset;
				
				obal.viewIndex=viewIndex;
			
		}
		
		public override void Destroy()
		{
			// Clears Current so it does not point to a destroyed balloon; the properties view is
			// cleared in every case.
			if(Current==this)  
				Current=null;
			Program.MainForm.ShowReferenceProperties(null);
			OwnerPage.References.Remove(this);
			Balloons.Remove(this);
			base.Destroy();
		}

		/// <summary>
		/// Setting null also detaches the frame and clears the properties view.
		/// </summary>
		static public ReferenceBalloon Current
		{
			get
			{
				return current;
			}
			set
			{
				current=value;		
				Program.Frame.Attach(current);
				Program.MainForm.ShowReferenceProperties(current);
			}
		}
		public Page TargetPage
		{
			get
			{
				return targetPage;
			}
			set
			{
				targetPage=value;
				// Keeps the label in step with the target's title.
				if(targetPage!=null)
					Label.Text=targetPage.Title;
				else
				        Label.Text="";
					
				Program.MibLoader.Modified=true;
			}
		}


	}
}
