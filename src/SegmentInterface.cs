/*
 * One end of a Balloon connection, attached to a segment at an offset and saved as the
 * connection's index in the page's Connections plus x and y.
 */
using System;
using System.Xml;

namespace Lanneria
{
	public class SegmentInterface : Decoration
	{
		
		public SegmentInterface(Balloon HandleConnector, int X, int Y, Page Form1) : base(Form1, HandleConnector, X, Y)
		{
		}

		public XmlNode SerializeInterface()
		{
			string s2 = "interface";
			System.Xml.XmlNode n = XmlNodeFactory.CreateElement(s2, "");
			// LoadInterfaces finds the Balloon again by this index.
			n.AppendChild(XmlNodeFactory.CreateElement("indexOfConnection", this.Owner.OwnerPage.Connections.IndexOf(this.Link)));
			n.AppendChild(XmlNodeFactory.CreateElement("x", this.gOffset.X));
			n.AppendChild(XmlNodeFactory.CreateElement("y", this.gOffset.Y));
			return n;
		}

		public void LoadInterface(XmlNode xmlNode)
		{
		}
	}
}
