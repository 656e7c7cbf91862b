/*
 * Saves and loads a page's references. BuildReferencesXml wraps each ReferenceBalloon's
 * WriteReference output in a "references" element in list order. LoadReferences hands each child
 * to ReferenceBalloon.LoadReference with ParentForm and adds nothing to the list itself.
 */
namespace Lanneria
{
    using System.Collections;
    using System.Xml;

    public class ReferenceList : ArrayList
    {
        public Page ParentForm;

        public XmlNode BuildReferencesXml()
        {
            string e = "references";
            XmlNode node = XmlNodeFactory.CreateElement(e, "");
            for (int i = 0; i <= (Count - 1); i++)
            {
                XmlNode newChild = node.AppendChild(((ReferenceBalloon) this[i]).WriteReference());
            }
            return node;
        }

        public void LoadReferences(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    ReferenceBalloon.LoadReference(this.ParentForm, node.ChildNodes[i]);
                }
            }
        }
    }
}
