/*
 * Opens, validates, loads and saves model files as XML through Program.MibLoader. OpenFile uses
 * PendingName when HasPendingName is set, checks the file with Valid, and falls back to a new
 * model otherwise. Valid checks the header's application name, version and type before
 * LoadXmlDocument hands the parsed document on. Save backs up any existing file under a
 * timestamped name, then writes the model afresh.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Printing;
namespace Lanneria
{
	public class ModelDocument : ModelFile
	{
		/// <summary>
		/// Set together with PendingName to have OpenFile load that file instead of starting a new
		/// model.
		/// </summary>
		public bool HasPendingName;
		public string PendingName;
		public ModelDocument()
		{
			fileType = "Model";
		}
		public void OpenFile()
		{
			if (HasPendingName)
			{
				SetName(PendingName);
				// An invalid or unreadable file falls back to a new model so the model is
				// never left empty.
				if (!Load()) Program.MibLoader.LoadNewModel();
			}
			else Program.MibLoader.LoadNewModel();
		}
		public override bool Load()
		{
			// Valid shows its own message for a bad file, so callers only need the result.
			bool b = Valid(fileName);
			if (b)
			{
				LoadXmlDocument();
				return true;
			}
			else return b;
		}
		public void LoadXmlDocument()
		{
			XmlDocument document = new XmlDocument();
			document.Load(GetName());
			Program.MainForm.AppendStatusText(Constants.CrLf);
			Program.MainForm.AppendStatusText("loading model " + GetName());
			Program.MibLoader.LoadFromXml(document);
		}
		public void ReadName(XmlNode x)
		{
			fileType = x.FirstChild.InnerText;
		}
		public void SetDefaultName()
		{
			SetName("ModelWithNoName.mdl");
			SetVersionText("");
		}
		/// <summary>
		/// Reads the header as nested nodes: the first node's first grandchild holds the
		/// application name, its next sibling holds the version, and the next sibling of their
		/// parent holds the file type. The version must appear in Program.RecentVersions, and the
		/// type must be Model or OriginalSampleFile.
		/// </summary>
		public override bool Valid(string FileName)
		{
			try
			{
				bool b;
				b = base.Valid(FileName);
				if (!b) return b;
				XmlDocument xd = new XmlDocument();
				xd.Load(FileName);
				XmlNode x = xd.FirstChild;
				XmlNode y = x.FirstChild.FirstChild;
				string z = y.InnerText;
				y = y.NextSibling;
				string version = y.InnerText;
				y = y.ParentNode.NextSibling;
				string type = y.InnerText;
				// The non-short-circuit & and | evaluate every comparison, giving the same result
				// as && and ||.
				b = z == Program.AppName & (type == "Model" | type == "OriginalSampleFile") & Program.RecentVersions.IndexOf(version) != -1;
				if (b)
				{
					SetVersionText(version);
					if (version != Program.AppVersion) ShowVersionWarning(FileName, version);
					return true;
				}
				string w = FileName + " is not a proper " + Program.AppName + " " + fileType + " file or is corrupt.";
				string v = "\nThis version of Lanneria may read model files created by Lanneria versions: ";
				foreach (object T in Program.RecentVersions)
				{
					v = v + T + ' ';
				}
				MessageBox.Show(w + v, "Lanneria", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
				} catch (System.Exception ex5) {
				ErrorLogger.LogError(ex5);
				return false;
			} // end try
		}
		public void ShowVersionWarning(string modelFileName, string version)
		{
			string w = modelFileName + " is a Lanneria version " + version + " model file.";
			w += "\nIf you save this file, it will automatically be converted" + " to a version " + Program.AppVersion + " file.";
			w += "\nThe original file will be overwritten, unless you use the File Save As option.";
			w += "\nBefore saving this file, you may make a copy of the original one.";
			MessageBox.Show(w, "Lanneria", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		public override void SetName(string aName)
		{
			base.SetName(aName);
			Program.MainForm.UpdateTitle();
			// Renaming also rebuilds the response file names for yesterday, today and tomorrow and
			// refreshes the list of response dates.
			string s = Program.ResponseFolder.BuildResponseFileName(DateTime.Today);
			if (!Program.ResponseFolder.FileExists()) Program.ResponseFolder.WriteHeader();
			Program.TodayArchive.BuildResponseFileName(DateTime.Today);
			Program.TomorrowArchive.BuildResponseFileName(DateTime.Today.AddDays(1));
			Program.YesterdayArchive.BuildResponseFileName(DateTime.Today.AddDays(-1));
			object[] ss = ResponseArchive.GetResponseFiles();
			Program.MainForm.responseDatesListBox.Items.Clear();
			Program.MainForm.responseDatesListBox.Items.AddRange(ss);
		}
		public override void Save()
		{
			if (File.Exists(fileName))
			{
				DateTime d = File.GetLastWriteTime(fileName);
				// Keeps the previous file beside it: for example, a.mdl becomes
				// a_yyyy_MM_dd_HH_mm_ss.mdl, stamped with its last write time.
				string[] st = { Path.GetDirectoryName(fileName), "\\", Path.GetFileNameWithoutExtension(fileName), d.ToString("_yyyy_MM_dd_HH_mm_ss"), ".mdl" };
				string sp = String.Concat(st);
				File.Copy(fileName, sp);
			}
			var xd = new XmlDocument(); // new instance 
			// Set before SaveToXml so that factory-built nodes belong to this document.
			XmlNodeFactory.Document = xd; // global 
			// create a new node 
			var xe = xd.CreateElement("lanneria"); // create element 
			var xn = xd.AppendChild(xe); // append node 
			Program.MibLoader.SaveToXml(xd, xn as XmlElement);
			xd.Save(fileName); // save modified file
			Program.MibLoader.Modified = false;
			// The file is now of this version, so the save prompt no longer offers it.
			SetVersionText(Program.AppVersion);
		}
		public XmlNode CreateFilePropertiesNode()
		{
			XmlNode fp = XmlNodeFactory.CreateElement("fileProperties", ""); // write modelproperties
			fp.AppendChild(XmlNodeFactory.CreateElement("fileType", "Model"));
			return fp;
		}
	}
}
