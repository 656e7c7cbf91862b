using System.Windows.Forms;
using System.Collections;

namespace Lanneria
{
	/// <summary>
	/// Collection of FieldNodes.
	/// </summary>
	public class FieldList : ArrayList
	{
		// Constructor uses ArrayList's.

		/// <summary>
		/// Gets XML representation of collection.
		/// </summary>
		/// <returns></returns>
		public System.Xml.XmlNode ToXmlFields()
		{
			System.Xml.XmlNode fields = XmlNodeFactory.CreateElement("fields", "");

			foreach ( FieldNode fieldNode in this )
			{
				fields.AppendChild ( fieldNode.ToXmlDefinition() );   
			}

			return fields;

		}
	}
}
