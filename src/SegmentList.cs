/*
 * Saves and loads a page's segments. BuildSegmentsXml writes each Segment's SerializeSegment
 * output, in list order, under an element named "segment", singular unlike the other lists.
 * LoadSegments passes each child to Segment.LoadSegment with ParentForm.
 */
namespace Lanneria
{
    using System.Collections;
    using System.Xml;

    public class SegmentList : ArrayList
    {
        public Page ParentForm;

        public void LoadSegments(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    Segment.LoadSegment(this.ParentForm, node.ChildNodes[i]);
                }
            }
        }

        public XmlNode BuildSegmentsXml()
        {
            string e = "segment";
            XmlNode node = XmlNodeFactory.CreateElement(e, "");
            for (int i = 0; i <= (Count - 1); i++)
            {
                XmlNode newChild = node.AppendChild(((Segment) this[i]).SerializeSegment());
            }
            return node;
        }
    }
}
