/*
 * Holds a program name, which WriteXml stores in a program element with one programName child;
 * Reset empties it.
 */
using System.Windows.Forms;
using System.Xml;

namespace Lanneria
{
	public class ProgramInfo
	{
		public string ProgramName;

		public ProgramInfo()
		{
		}
		public void ReadXml(XmlNode node) 
		{
			// Reads the first child by position, whatever its name.
			node=node.FirstChild;
			ProgramName=node.InnerText;
		}		
		public XmlNode WriteXml() 
		{
			//Code for programName
			XmlNode programNode=XmlNodeFactory.CreateElement("program","");
			programNode.AppendChild(XmlNodeFactory.CreateElement("programName",ProgramName));
			return programNode;
		}
		public void Reset() 
		{
			ProgramName="";
		}


	}
}
