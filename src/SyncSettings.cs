/*
 * Holds the retry count and the monitor, alarm and report settings. LoadXml walks the child nodes
 * in the order the stored config version used. SaveXml always writes the newest layout: retries,
 * monitor, alarm, report.
 */
using System;
using System.Xml;

namespace Lanneria
{
	public class SyncSettings
	{
		public int Retries;

		public Alarm Alarm=new Alarm();

		public MonitorSettings Monitor=new MonitorSettings();
		public ReportSettings Report=new ReportSettings();

		public SyncSettings()
		{
		}

		public void LoadXml(XmlNode node)
		{
		
			node = node.FirstChild;
			
			// Versions below 230 store no retries node, so Retries keeps its current value.
			if (Program.ConfigStore.GetVersion() >= 230)
			{ // retries are stored first
				Retries = Convert.ToInt32(node.InnerText);
				node = node.NextSibling;
			}

			Monitor.ReadSettings(node);

			// Only version 220 splits the alarm into three sibling nodes; every other version uses
			// a single alarm node.
			if (Program.ConfigStore.GetVersion() == 220)
			{
				node = node.NextSibling;
				Alarm.ReadSettings(node, this);
				node = node.NextSibling;
				Alarm.MailSettings.LoadFromXml(node);
				node = node.NextSibling;
				Alarm.ProgramSettings.ReadXml(node);
			} else
			{
				node = node.NextSibling;
				Alarm.ReadState(node);
			}

			node = node.NextSibling;
			Report.ReadXml(node);
		}
		
		public void Reset()
		{
			Retries = 3;
			Monitor.ResetDefaults();
			Alarm.Initialize();
			Report.Reset();
		}

		public XmlNode SaveXml()
		{
			XmlNode x1 = XmlNodeFactory.CreateElement("properties","");
			
			x1.AppendChild(XmlNodeFactory.CreateElement("retries",Retries));

			x1.AppendChild(Monitor.CreateMonitorNode());
			x1.AppendChild(Alarm.SaveAlarm());
			x1.AppendChild(Report.WriteXml());
			return x1;
		}


	}
}
