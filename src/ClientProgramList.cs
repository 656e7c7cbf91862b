using System.Collections;
using System.Xml;

namespace Lanneria
{
	/// <summary>
	/// Each child node read here creates a ClientProgram that adds itself to Program.Clients; this list
	/// itself is not filled by loading.
	/// </summary>
	public class ClientProgramList : ArrayList
	{
		public ClientProgramList()
		{
		}
        public void LoadFromXml(XmlNode aXmlNode)
        {
            if (aXmlNode.HasChildNodes)
            {
                for (int i = 0; i < aXmlNode.ChildNodes.Count; i++)
                {
                    ClientProgram lProgram = new ClientProgram();
                    lProgram.LoadFromXml(aXmlNode.ChildNodes[i]);
                }
            }
        }
        public XmlNode ToXml()
        {
            XmlNode t = XmlNodeFactory.CreateElement("clientPrograms", "");
            // Writes one clientProgram element per item, in list order; every item must be a
            // ClientProgram or the cast fails.
            for (int i = 0;i <= Count - 1 ;i++)
            {
                t.AppendChild(((ClientProgram)this[i]).ToXml());
            }
            return t;
        }
    }
}
