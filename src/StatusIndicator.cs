/*
 * Four shared status values ranked by ImageIndex, from Down (0) to Unknown (3). Each carries the
 * colors, pen, brush and icon used to draw it.
 */
using System.Collections;
using System.Drawing;
namespace Lanneria
{
    public class StatusIndicator
    {
        public int ImageIndex;

        public string Label;

        public Color Color;

        public string ColorHtml;

        public Pen Pen;

        public Brush Brush;

        public Icon Icon;

		public static ArrayList All;
		public static StatusIndicator Down;
		public static StatusIndicator Error;
		public static StatusIndicator Up;
		public static StatusIndicator Unknown;

		static StatusIndicator()
		{
			All = new ArrayList();
			// ColorHtml holds the end of an HTML color attribute, including the closing quote and
			// bracket.
			Down = new StatusIndicator(0, "DOWN", Color.Red, "\"#CC0000\">", Pens.Red, Brushes.Red);
			Error = new StatusIndicator(1, "ERROR", Color.Red, "\"#CC0000\">", Pens.Red, Brushes.Red);
			Up = new StatusIndicator(2, "UP", Color.Green, "\"#008080\">", Pens.Green, Brushes.Green);
			Unknown = new StatusIndicator(3, "UNKNOWN", Color.Black, "\"#000000\">", Pens.Black, Brushes.Black);
		}
		
		public StatusIndicator(int aIndex, string aDescr, Color aColor, string aColorHtml, Pen aPen, Brush aBrush)
		{
			ImageIndex = aIndex;
			Label = aDescr;
			Color = aColor;
			ColorHtml = aColorHtml;
			Pen = aPen;
			Brush = aBrush;
			All.Add(this);
			// Needs MainForm.largeImageList loaded before this class is first used.
			Bitmap bitmap = new Bitmap(Program.MainForm.largeImageList.Images[ImageIndex]);
			Icon = Icon.FromHandle(bitmap.GetHicon());
			bitmap.Dispose();
		}
		
		/// <summary>
		/// A lower index replaces current: with current Up (2), Error.ReplaceIfWorse sets it to
		/// Error (1), while Unknown (3) leaves it as it is.
		/// </summary>
		public void ReplaceIfWorse(ref StatusIndicator current)
		{
			if(ImageIndex < current.ImageIndex)
				current = this;
		}
    }
}
