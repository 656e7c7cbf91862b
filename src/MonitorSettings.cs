/*
 * Holds a monitor's enabled flag and interval, read from or written to XML.
 */
using System;
using System.Xml;
namespace Lanneria
{
	public class MonitorSettings
	{
		public bool Enabled;
		public int Interval;
		public MonitorSettings()
		{
		}
		/// <summary>
		/// Expects the enabled value first, as an integer where 0 gives false and any other number
		/// gives true, then the interval as the next sibling.
		/// </summary>
		public void ReadSettings(XmlNode xn)
		{
			xn = xn.FirstChild;
			Enabled = Convert.ToBoolean(Convert.ToInt32(xn.InnerText));
			xn = xn.NextSibling;
			Interval = Convert.ToInt32(xn.InnerText);
		}
		public void ResetDefaults()
		{
			Enabled = true;
			Interval = 1;
		}
		public XmlNode CreateMonitorNode()
		{
			XmlNode xp = XmlNodeFactory.CreateElement("monitor", "");
			xp.AppendChild(XmlNodeFactory.CreateElement("enabled", Enabled));
			xp.AppendChild(XmlNodeFactory.CreateElement(StringDecoder.Decode("４؆ഐᐄᬇ⇹", 1198325412), Interval));
			return xp;
		}
	}
}
