/*
 * Models a free-text comment box on a Page. Construction adds the box to the page's Comments and
 * tries to make it the selection. XML saving and loading store its position, size and contents.
 * Mouse handlers select it, open a context menu on right click and open the editor on double
 * click. A single static selection is shared by every instance, and setting it also attaches
 * Program.Frame and refreshes the properties panel.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;

namespace Lanneria
{
    public class TextElement : CanvasElement, IMouseInteractive , IDrawableItem
    {
        public string Text;
        /// <summary>
        /// Write it through Selected so the frame and properties panel stay in step with it.
        /// </summary>
        static TextElement selected;
     
        public TextElement(Point p, Size s, Page Form) : base(Form, p, s)
        {
            Form.Comments.Add(this);
            // Takes effect only when Program.Mode equals Program.ModeEnabled, as the setter below
            // enforces.
            Selected = this;
            Program.MibLoader.Modified = true;
        }
        public override void Destroy()
        {
            OwnerPage.Comments.Remove(this);
            base.Destroy();
            // Clearing the selection also calls Program.Frame.Attach with null when the mode
            // allows it.
            Selected = null;
        }
        public XmlNode ToXml()
        {
            XmlNode lNode = XmlNodeFactory.CreateElement("comment", "");
            // The four numbers are written in the order LoadFromXml reads them back: left, top,
            // width, height, then contents.
            lNode.AppendChild(XmlNodeFactory.CreateElement("left", gDimension.Left));
            lNode.AppendChild(XmlNodeFactory.CreateElement("top", gDimension.Top));
            lNode.AppendChild(XmlNodeFactory.CreateElement("width", gDimension.Width));
            lNode.AppendChild(XmlNodeFactory.CreateElement("height", gDimension.Height));
            lNode.AppendChild(XmlNodeFactory.CreateElement("contents", Text));
            return lNode;
        }
        public static void LoadFromXml(Page aPage, XmlNode aXmlNode)
        {
            Point lLocation = new Point(0, 0);
            aXmlNode = aXmlNode.FirstChild;
            // Convert.ToInt32 throws a FormatException when the stored text is not a whole number.
            lLocation.X = Convert.ToInt32(aXmlNode.InnerText);
            aXmlNode = aXmlNode.NextSibling;
            lLocation.Y = Convert.ToInt32(aXmlNode.InnerText);
            Size lSize = new Size(0, 0);
            aXmlNode = aXmlNode.NextSibling;
            lSize.Width = Convert.ToInt32(aXmlNode.InnerText);
            aXmlNode = aXmlNode.NextSibling;
            lSize.Height = Convert.ToInt32(aXmlNode.InnerText);
            aXmlNode = aXmlNode.NextSibling;
            string lContents = aXmlNode.InnerText;
            // The constructor registers the element with aPage, so the page keeps it even though
            // nothing is returned. Text is set only after construction.
            TextElement lElement = new TextElement(lLocation, lSize, aPage);
            lElement.Text = lContents;
        }
        public override void EventHandlerMouseDown(MouseContext m)
        {
            // Any button selects the element, but only the right button shows the menu at the
            // click location.
            Selected = this;
            if (m.Button != MouseButtons.Right)
                return;
            Program.MainForm.memoContextMenu.Show(Program.MainForm.drawingPanel, m.ClickLocation);
        }
        public override void EventHandlerMouseMove(MouseContext m)
        {
            // When m.IsHandled is already true, the cursor is left as it is.
            if (m.IsHandled)
                return;
            Program.MainForm.drawingPanel.Cursor = Cursors.Cross;
        }
        public override void EventHandlerMouseDoubleClick(MouseContext m)
        {
            Program.Editor.ShowFor(this);
        }
        static public TextElement Selected
        {
            get { return selected; }
            set
            {
                // The selection changes only while Program.Mode equals Program.ModeEnabled; otherwise the
                // assignment is ignored.
                if (Program.Mode != Program.ModeEnabled)
                    return;
                selected = value;
                Program.Frame.Attach(value);
                Program.MainForm.ShowMemoProperties();
            }
        }
        public override void gDraw(Graphics g)
        {
            SizeF lTextSize = g.MeasureString(Text, Constants.SmallFont);
            // The background is filled first so the text is drawn over ivory. DrawString wraps the
            // text inside gDimension.
            g.FillRectangle(Brushes.Ivory, gDimension);
            g.DrawString(Text, Constants.SmallFont, Brushes.Black, gDimension);
        }
    }
}
