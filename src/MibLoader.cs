/*
 * Clears, initialises, saves and reloads the application's whole configuration through many global
 * objects reached from Program. SaveToXml appends one section per subsystem to the root in a fixed
 * order. LoadFromXml finds each section by stepping through siblings in that same order, so the
 * two must change together. LoadNewModel and LoadFromXml both end by clearing the Modified flag.
 */
using System.Windows.Forms;
using System.Xml;

namespace Lanneria
{
	public class MibLoader
	{
		public RecipientListCollection ObjectTree = new RecipientListCollection();

		private bool modified;

		private StatusIndicator worstStatus;

		public MibLoader()
		{
			this.modified = false;
		}

		public void ClearAll()
		{
			Annotation.SetCurrent(null, null);
			Program.DisableMonitoring();
			StatusBarHelper.ClearAllPanels();
			Program.Frame.Attach(null);
			Program.MainForm.ClearDetails();
			Page.CloseAll();
			Program.Clients.Clear();
			this.ObjectTree.ClearLists();
			StatusNotifier.Reset();
			Program.MainForm.nodeTreeView.Nodes.Clear();
			Program.MainForm.discoveredNodesListView.Items.Clear();
			Program.Model.Clear();
			Program.MainForm.errorsTextBox.Clear();
		}

		public void LoadNewModel()
		{
			Page.CreateNewPage();
			Program.ConfigStore.SetDefaultName();
			RecipientListCollection.AddDefaultList();
			Program.AlarmSettings.Reset();
			ClientProgram.AddTelnetProgram();
			NetworkService.SetLastUniqueId(0);
			this.Modified = false;
		}

		public void LoadFromXml(XmlDocument document)
		{
			// document.FirstChild is taken as the root, so it must be the root element; its first
			// child, the application properties written first by SaveToXml, is passed over.
			XmlNode node = document.FirstChild;
			node = node.FirstChild;
			node = node.NextSibling;
			Program.ConfigStore.ReadName(node);
			node = node.NextSibling;
			NetworkService.RestoreLastUniqueId(node);
			node = node.NextSibling;
			Program.WebServer.LoadFromXml(node);
			node = node.NextSibling;
			Program.MibLoader.ObjectTree.LoadRecipientLists(node);
			node = node.NextSibling;
			Program.AlarmSettings.LoadXml(node.FirstChild);
			node = node.NextSibling;
			Program.Clients.LoadFromXml(node);
			node = node.NextSibling;
			// Skips the pages section, which is read last.
			node = node.NextSibling;
			Program.Model.ReferenceClasses.ModelReference.LoadFromXml(node);
			node = node.NextSibling;
			Program.Model.NodeClasses.ModelReference.LoadFromXml(node);
			node = node.NextSibling;
			Program.Model.Links.LoadFromXml(node);
			// Three steps back from the links section lead to the pages, which are loaded only
			// after the classes and links.
			node = node.PreviousSibling;
			node = node.PreviousSibling;
			node = node.PreviousSibling;
			XmlNode pagesNode = node;
			Page.LoadPages(pagesNode);
			// Assumes at least one page was loaded.
			Page.CurrentPage = (Page)Page.Pages[0];
			StatusBarHelper.ClearPanel(0);
			Program.MibLoader.Modified = false;
		}

		public bool Modified
		{
			get
			{
				return this.modified;
			}
			set
			{
				this.modified = value;
			}
		}

		public void SetApplicationIcon()
		{
			// Starts from Unknown and lets each page's status replace the running value by
			// reference; with no pages the icons show Unknown.
			this.worstStatus = StatusIndicator.Unknown;
			foreach (Page page in Page.Pages)
			{
				page.Status.ReplaceIfWorse(ref this.worstStatus);
			}
			Program.MainForm.Icon = this.worstStatus.Icon;
			Program.MainForm.trayIcon.Icon = Program.MainForm.Icon;
		}

		public void SaveToXml(XmlDocument document, XmlElement root)
		{
			root.AppendChild(Program.SaveApplicationProperties());
			root.AppendChild(Program.ConfigStore.CreateFilePropertiesNode());
			root.AppendChild(NetworkService.SaveState());
			root.AppendChild(Program.WebServer.SaveToXml());
			root.AppendChild(Program.MibLoader.ObjectTree.SaveToXml());
			// The alarm settings go inside this element, which is why LoadFromXml opens it through
			// FirstChild.
			XmlNode defaultService = XmlNodeFactory.CreateElement("defaultService", "");
			root.AppendChild(defaultService);
			defaultService.AppendChild(Program.AlarmSettings.SaveXml());
			root.AppendChild(Program.Clients.ToXml());
			root.AppendChild(Page.SaveToXml());
			root.AppendChild(Program.Model.ReferenceClasses.ModelReference.ToXmlNode());
			root.AppendChild(Program.Model.NodeClasses.ModelReference.ToXmlNode());
			root.AppendChild(Program.Model.Links.ToXmlDefinition());
		}
	}
}
