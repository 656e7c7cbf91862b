using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Lanneria
{
	public class LocalNetworkPage
	{
		public static void Build()
		{
			string newMDLFileName="Your Local Network";
			int x=(0);
			int y=(0);
			
				Page group=new Page(newMDLFileName,x,y);

				Segment segment=new Segment(new Point(50,250),new Size(600,4),group,"Your Local Segment");
				segment.NetworkAddress=Program.LocalIpAddress;
				segment.NetMask="255.255.255.0";
				
				IconPictureBox hub=IconLoader.SelectedItem;

				// Takes the palette's selected icon, so IconLoader.SelectedItem must be non-null.
				Annotation g=new Annotation(hub.Image,hub.FileName,new Point(200,300),new Size(32,32),Program.LocalHostName,group,1,"public");
				g.AlignToNeighbors();
				// Assumes the new node's first child is a HostItem.
				ArrayList list=g.Children;

				((HostItem)list[0]).SetLabel(Program.LocalIpAddress);
				string mdlDescriptionText="This page is automatically created by Dydima. This happens only when the original Sample1.mdl file is opened." + Constants.ParagraphBreak;
					mdlDescriptionText=mdlDescriptionText+"It shows your local segment, your local host and it tries to discover all the nodes on your segment.";
				TextElement memo=new TextElement(new Point(50,60),new Size(600,100),group); 
				memo.Text=mdlDescriptionText;

				// Page and segment are set before discovery, so discovered nodes dropped on the
				// panel join this segment.
				Page.CurrentPage=group;
				Segment.SelectedSegment=segment;
				segment.StartDiscovery();
			}	
		}
	}
