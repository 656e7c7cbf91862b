/*
 * Saves and loads a page's diagram nodes. BuildNodesXml writes each Annotation's ToXml output
 * under a "nodes" element in list order, and any entry that is not an Annotation makes the cast
 * throw. LoadNodes passes each child to Annotation.LoadFromXml with ParentForm.
 */
namespace Lanneria
{
    using System;
    using System.Collections;
    using System.Xml;

    public class NodeList : ArrayList
    {
        public Page ParentForm;

        public void LoadNodes(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                int i = 0;
                while (i < node.ChildNodes.Count)
                {
                    Annotation.LoadFromXml(this.ParentForm, node.ChildNodes[i]);
                    i++;
                }
            }
        }

        public XmlNode BuildNodesXml()
        {
            string e = "nodes";
            XmlNode node = XmlNodeFactory.CreateElement(e, "");
            for (int i = 0; i <= (Count - 1); i++)
            {
                Annotation annotation = (Annotation) this[i];
                node.AppendChild(annotation.ToXml());
            }
            return node;
        }
    }
}
