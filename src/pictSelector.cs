/*
 * Loads icon bitmaps from Program.BitmapsPath into picture boxes on the main window's page panel
 * and arranges them in a grid. Each IconPictureBox adds itself to the static IconLoader.Items list
 * in its constructor, so creating one is enough to register it. One icon at a time is highlighted
 * as IconLoader.SelectedItem, and dragging an icon hands the box itself to drag-and-drop.
 * XmlNodeFactory builds XML elements from its static Document, which callers must set first.
 */
using System; 
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace Lanneria
{
#region class IconLoader
	public class IconLoader
	{
		
		#region variable
		static public ArrayList Items=new ArrayList();
		static public IconPictureBox SelectedItem;

		#endregion

		#region function

		public void  LoadIcons()
		{

			if (System.IO.Directory.Exists(Program.BitmapsPath)==false)
			{

			MessageBox.Show("Templates directory "+
			Program.BitmapsPath+
			" does not exist. "+
			"All Node Icons have been set to default",
			"Lanneria", 
			MessageBoxButtons.OK,
			MessageBoxIcon.Error); 




			// Registers a single fallback icon from the main window's node picture.
			new IconPictureBox(

			(Bitmap)Program.MainForm.nodePictureBox.Image,
			"Default", 10,10,32,32);

			}
			else
			{
				
			string[] FileNames;
			FileNames=Directory.GetFiles(Program.BitmapsPath);

			foreach (string fileName in FileNames) 
				{	
						try
						{
							new IconPictureBox( 
							new Bitmap(fileName.Replace('\\', Path.DirectorySeparatorChar)),
							Path.GetFileName(fileName),0,0,32,32); 

						Program.MainForm.AppendStatusText(
							"loading icon file "+
							Path.GetFileName(fileName));
						
						}
						catch(System.ArgumentException )
						{
						
							Program.MainForm.AppendStatusText(
							"unable to load icon file"+
							Path.GetFileName(fileName));

						}

				}
			}

			// Covers an empty directory or one where every file failed, so Items[0] below always
			// exists. After the missing-directory branch the list already holds one item, so this
			// branch is skipped.
			if (Items.Count==0)
			{
			MessageBox.Show("Templates directory "+
			Program.BitmapsPath+
			" is empty. "+
			"All Node Icons have been set to default.",
			"Lanneria", 
			MessageBoxButtons.OK,
			MessageBoxIcon.Error); 

			new IconPictureBox(
			(Bitmap)Program.MainForm.nodePictureBox.Image,
			"Default", 10,10,32,32);
			}

			((IconPictureBox)Items[0]).Select();

			LayoutItems();
		}
		public void LayoutItems()
		{
			MainForm PX= 
				Program.MainForm;
	


			int FWidth=PX.pagePanel.Width; 
			// Below 50 pixels of width the icons keep their previous positions.
			if (FWidth<50) return;	

 			int PictWidthValue=10;
			int  PXHeight=60;
			int LeftPixelOffset;


			int itemsOnRow;

			LeftPixelOffset=
					Program.MainForm.pagePanel.Width-  
					PictWidthValue;

			// Columns are 60 pixels apart. For a 250-pixel panel this is (240+18)/60 = 4 per row,
			// so item 5 sits at left 70, top 70; very narrow panels still get one column.
			itemsOnRow=System.Math.Max((LeftPixelOffset+ 18) / 
				60,1) ;



		

			for (int NN=0;NN<=Items.Count-1;NN++)
			{
				IconPictureBox PI=
				(IconPictureBox)
				Items[NN];
				
				PI.Left=PictWidthValue + (NN%itemsOnRow) * 60;
				PI.Top=PictWidthValue + (NN/itemsOnRow) * PXHeight;
				
				
				
				PI.CaptionLabel.Left=PI.Left;
				// The caption sits 36 pixels below the icon's top, just under the 32-pixel image.
				PI.CaptionLabel.Top= PI.Top +36;
			}

		}
		#endregion
	}
#endregion

#region class IconPictureBox
	public class IconPictureBox : PictureBox
	{


	#region variable
	public Label CaptionLabel;
	public  String FileName;
	#endregion

	#region constructor

		public IconPictureBox(

			Bitmap bitmap, String PictFileName,int X,int Y,int Itemwidth,int Itemheight

			)

		{
			 IconLoader.Items.Add(this);

			MouseDown+=new MouseEventHandler(IconMouseDown) ;
			base.Width=Itemwidth;
			base.Height=Itemheight;
			base.Left=X;
			base.Top=Y; 
			base.Image=bitmap;
			base.Parent= 
				Program.MainForm.pagePanel;



			CaptionLabel=new Label();

			CaptionLabel.Parent= 
				Program.MainForm.pagePanel;
			CaptionLabel.AutoSize=true;

			CaptionLabel.Text=(Path.GetFileNameWithoutExtension(PictFileName));

			FileName=PictFileName; 
				
			}
		#endregion 

		private void IconMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
			Select();

			InlineEditor.HideEditor(); 	

			// The box itself is the drag data, offered as a copy.
			DoDragDrop(this,DragDropEffects.Copy); 


			}
			catch (Exception Df)
			{
				ErrorLogger.LogError(Df);
			}
		}

		/// <summary>
		/// Hides Control.Select. It changes only the caption highlight and SelectedItem, leaving
		/// focus alone.
		/// </summary>
		public new void Select()
		{

			// Reselecting the current item keeps its highlight as is.
			if (IconLoader.SelectedItem==this) return; 
			
			
			else
			{	
			if (IconLoader.SelectedItem==null)						
			{
			this.CaptionLabel.BackColor=Color.Navy;
			this.CaptionLabel.ForeColor=Color.White; 
			IconLoader.SelectedItem=this;
			return;
			}

			else
			{	
			// The previous item's caption returns to black on white before this one takes the navy
			// highlight.
			IconLoader.SelectedItem.CaptionLabel.BackColor=Color.White;
			IconLoader.SelectedItem.CaptionLabel.ForeColor=Color.Black;	
			}
			}


			IconLoader.SelectedItem=this;


			
			this.CaptionLabel.BackColor=Color.Navy;
			this.CaptionLabel.ForeColor=Color.White; 


			}


		}
#endregion

#region class IconTreeNode

public class IconTreeNode : TreeNode
	{
			public Page NodeData;
			public IconTreeNode(String aString)	: base(aString)
			{
			// Both the normal and the selected state show image 3 of the tree's image list.
			base.ImageIndex=3; 
			base.SelectedImageIndex=3; 
			}
	}

#endregion

#region class XmlNodeFactory
	public class XmlNodeFactory
	{

		static public System.Xml.XmlDocument Document;
		static public System.Xml.XmlNode CreateElement(string name, string value)
		{

			// Elements are created without a namespace. Document must be assigned first.
			System.Xml.XmlNode xx= Document.CreateNode(
				System.Xml.XmlNodeType.Element,name,string.Empty) ;

			xx.InnerText=value; 
			return xx;
			
		}
		static public System.Xml.XmlNode CreateElement(string name, ushort value)
		{

			return CreateElement(name,  value.ToString());
				
		}
		static public System.Xml.XmlNode CreateElement(string name, int value)
		{
			return CreateElement(name,  value.ToString());
				
		}
		static public System.Xml.XmlNode CreateElement(string name, bool value)
		{

			// Booleans are written as "1" or "0", not "True" or "False".
			if (value==true)
				return CreateElement(name,  "1");
			else
				return CreateElement(name,  "0");

				
		}
	}
#endregion
}
