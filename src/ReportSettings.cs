/*
 * Holds one flag, true after Reset, written as a report element with an includeInReport child.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace Lanneria
{
	public class ReportSettings
	{
		public bool IncludeInReport;

		public ReportSettings()
		{
		}
		
		public void ReadXml(XmlNode node) 
		{
			node=node.FirstChild;
			// The text must be an integer: 0 gives false, any other integer true, and non-numeric
			// text throws.
			this.IncludeInReport=Convert.ToBoolean(Convert.ToInt32(node.InnerText));
		}
		public void Reset() {
			this.IncludeInReport=true;
		}
		public XmlNode WriteXml(){
			XmlNode reportPropertiesNode=XmlNodeFactory.CreateElement("report","");
			reportPropertiesNode.AppendChild(XmlNodeFactory.CreateElement("includeInReport",this.IncludeInReport));

			return reportPropertiesNode;
		}

		
	}
}
