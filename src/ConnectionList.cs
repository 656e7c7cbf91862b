/*
 * Saves and loads a page's connections. BuildConnectionsXml writes each Balloon's ToXml output
 * under a "connections" element in list order. LoadConnections hands each child to Balloon.FromXml
 * with ParentForm and adds nothing to the list itself.
 */
namespace Lanneria
{
    using System.Collections;
    using System.Xml;

    public class ConnectionList : ArrayList
    {
        public Page ParentForm;

        public void LoadConnections(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    Balloon.FromXml(this.ParentForm, node.ChildNodes[i]);
                }
            }
        }

        public XmlNode BuildConnectionsXml()
        {
            string e = "connections";
            XmlNode node = XmlNodeFactory.CreateElement(e, "");
            for (int i = 0; i <= (Count - 1); i++)
            {
                XmlNode newChild = node.AppendChild(((Balloon) this[i]).ToXml());
            }
            return node;
        }
    }
}
