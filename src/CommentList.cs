/*
 * Saves and loads a page's text comments. BuildCommentsXml wraps each entry's ToXml output in a
 * "comments" element in list order, and an empty list gives an empty element. LoadComments passes
 * each child to TextElement.LoadFromXml with ParentForm, so ParentForm must be set first.
 */
namespace Lanneria
{
    using System;
    using System.Collections;
    using System.Xml;

    public class CommentList : ArrayList
    {
        public Page ParentForm;

        public void LoadComments(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                int i = 0;
                while (i < node.ChildNodes.Count)
                {
                    TextElement.LoadFromXml(this.ParentForm, node.ChildNodes[i]);
                    i++;
                }
            }
        }

        public XmlNode BuildCommentsXml()
        {
            string e = "comments";
            XmlNode node = XmlNodeFactory.CreateElement(e, "");
            for (int i = 0; i <= (Count - 1); i++)
            {
                XmlNode newChild = node.AppendChild(((TextElement) this[i]).ToXml());
            }
            return node;
        }
    }
}
