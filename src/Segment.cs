/*
 * Models a network segment on a diagram page: a silver rectangle with a caption element that can
 * ICMP-sweep its IPv4 subnet, keep a list of hosts that answered, reverse-resolve their names and
 * raise its Alarm when a session finds new hosts. A shared one-minute SweepTimer starts sessions
 * on auto-discover segments. Each segment's own discoveryTimer then probes one address per tick
 * until the subnet is covered and StopDiscovery ends the session. Replies come back through
 * ResolveNode, which updates or appends entries in discoveredNodes and starts a DNS lookup whose
 * callback fills in the name. Saving writes a fixed sequence of XML children that LoadSegment and
 * its helpers read back by position, so both sides must keep the same order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Net;
using System.Xml;

namespace Lanneria
{
	public partial class Segment : DrawingSurface, IDrawableItem, IMessageContent
	{
		// Structures
		public DiagramElement View;
		/// <summary>
		/// Ticks every 100 ms once StartDiscovery enables it, sending one probe per tick, so a /24
		/// sweep of 254 addresses takes about 25 seconds.
		/// </summary>
		public System.Windows.Forms.Timer discoveryTimer = new System.Windows.Forms.Timer();
		/// <summary>
		/// Each entry is a ListViewItem whose text is the address and whose sub-items 1, 2 and 3
		/// are DNS name, first seen and last seen; serialization, popupMessage and ResolveNode all
		/// rely on these positions.
		/// </summary>
		public System.Collections.ArrayList discoveredNodes = new System.Collections.ArrayList();
		
		// static fields
		public static ArrayList allSegments = new ArrayList();
		public static System.Windows.Forms.Timer SweepTimer;
		private static Segment selectedSegment;
		
		// Fields
		public string NetworkAddress;
		public string NetMask;
		/// <summary>
		/// The inverted mask, one less than the subnet's address count: 255 for 255.255.255.0.
		/// </summary>
		private uint hostCount;
		/// <summary>
		/// Offset from networkBase of the next address to probe. It starts at 1, so the network
		/// address itself is skipped.
		/// </summary>
		private int sweepIndex;
		/// <summary>
		/// Size of discoveredNodes when the current session began; entries from this index on are
		/// the new ones that StopDiscovery and popupMessage report.
		/// </summary>
		private int nodeCountAtStart = 0;
		private int networkBase;
		public bool AutoDiscover = true;
		private IcmpProbe probe;
		/// <summary>
		/// Stays "none" until the first StopDiscovery; popupMessage reports it as the previous
		/// session.
		/// </summary>
		private string lastSessionDate = "none";
		/// <summary>
		/// Notified at the end of a session that found new nodes; its state is saved inside the
		/// Discovery element.
		/// </summary>
		public Alarm Monitor = new Alarm();
		
		static Segment()
		{
			// init static timer for periodical execution of host discovery
			SweepTimer = new Timer();
			SweepTimer.Tick += new System.EventHandler(OnSweepTick);
			SweepTimer.Interval = 60000; // set interval to 1 minute
			SweepTimer.Start();
		}

		public Segment(Point p, Size s, Page Form1, string SegmentName) : base(Form1, p, s)
		{
			Monitor.MailSettings.Init();

			View = new DiagramElement(this);
			View.gOffset = new Point(0,10);
			// A new segment takes the caption offset of the currently selected segment, so this
			// must run before SelectedSegment is reassigned below.
			if (Segment.SelectedSegment != null) View.gOffset = Segment.SelectedSegment.View.gOffset;
			View.Text = SegmentName;
			Segment.allSegments.Add(this);
			Form1.Segments.Add(this);
			discoveryTimer.Tick += new System.EventHandler(OnDiscoveryTimerTick);
			discoveryTimer.Enabled = false;
			discoveryTimer.Interval = 100;
			Segment.SelectedSegment = this;
			Program.MibLoader.Modified = true;
		}

		public XmlNode SerializeInterfaces()
		{
			string s2 = "interfaces";
			XmlNode m = XmlNodeFactory.CreateElement(s2, "");
			foreach (SegmentInterface xNode in this.Children)
			{
				m.AppendChild(xNode.SerializeInterface());
			}
			return m;
		}

		/// <summary>
		/// Children are written as balloonX, balloonY, caption, address, mask, left, top, width,
		/// height, interfaces, Discovery; LoadSegment reads them in exactly this order and ignores
		/// the names.
		/// </summary>
		public XmlNode SerializeSegment()
		{
			string s1 = "segment";
			string s2 = "";
			XmlNode m = XmlNodeFactory.CreateElement(s1, s2);
			m.AppendChild(XmlNodeFactory.CreateElement("balloonX", this.View.gOffset.X));
			m.AppendChild(XmlNodeFactory.CreateElement("balloonY", this.View.gOffset.Y));
			m.AppendChild(XmlNodeFactory.CreateElement("balloonCaption", this.View.Text));
			m.AppendChild(XmlNodeFactory.CreateElement("ipNetAddr", this.NetworkAddress));
			m.AppendChild(XmlNodeFactory.CreateElement("ipNetMask", this.NetMask));
			m.AppendChild(XmlNodeFactory.CreateElement("left", this.gDimension.Left));
			m.AppendChild(XmlNodeFactory.CreateElement("top", this.gDimension.Top));
			m.AppendChild(XmlNodeFactory.CreateElement("width", this.gDimension.Width));
			m.AppendChild(XmlNodeFactory.CreateElement("height", this.gDimension.Height));
			m.AppendChild(this.SerializeInterfaces());
			m.AppendChild(this.SerializeDiscovery());
			return m;
		}

		/// <summary>
		/// Writes autoDiscover, LastSessionDate, the node list and the alarm state, the order in
		/// which LoadDiscoveryState reads them.
		/// </summary>
		public XmlNode SerializeDiscovery()
		{
			string str = "Discovery";
			XmlNode node = XmlNodeFactory.CreateElement(str, "");
            
			node.AppendChild(XmlNodeFactory.CreateElement("autoDiscover", AutoDiscover));
			node.AppendChild(XmlNodeFactory.CreateElement("LastSessionDate", this.lastSessionDate));
			node.AppendChild(this.SerializeNodes());
			node.AppendChild(this.Monitor.SaveAlarm());
			return node;
		}

		/// <summary>
		/// Any mouse press selects this segment; a right press also opens the segment context menu
		/// at the click point.
		/// </summary>
		public override void EventHandlerMouseDown(MouseContext m)
		{
			Segment.SelectedSegment = this;
			if (m.Button == MouseButtons.Right) { Program.MainForm.segmentContextMenu.Show(Program.MainForm.drawingPanel, m.ClickLocation); }
		}

		public override void EventHandlerMouseUp(MouseContext m)
		{
			// A connection is made only when the drag ends on a different Annotation or Segment.
			// Both ends then get an interface at offset (0, 0) that shares one new Balloon.
			if (m.MoveTarget == m.MouseDownTarget || !(m.MoveTarget is Annotation || m.MoveTarget is Segment)) { return; }
			Balloon HandleConnector = new Balloon(Page.CurrentPage);
			((DrawingSurface)m.MouseDownTarget).AddInterface(HandleConnector, 0, 0, Page.CurrentPage);
			((DrawingSurface)m.MoveTarget).AddInterface(HandleConnector, 0, 0, Page.CurrentPage);
			DrawingPanel.DrawGrid();
		}

		/// <summary>
		/// The constructor already registers and selects the new segment; the values saved in the
		/// file then replace its defaults.
		/// </summary>
		public static void LoadSegment(Page page, XmlNode xmlNode)
		{
			xmlNode = xmlNode.FirstChild;
			int balloonX = Convert.ToInt32(xmlNode.InnerText);
			xmlNode = xmlNode.NextSibling;
			int balloonY = Convert.ToInt32(xmlNode.InnerText);
			xmlNode = xmlNode.NextSibling;
			string caption = xmlNode.InnerText;
			xmlNode = xmlNode.NextSibling;
			string networkAddress = xmlNode.InnerText;
			xmlNode = xmlNode.NextSibling;
			string netMask = xmlNode.InnerText;
			System.Drawing.Point point = new System.Drawing.Point(0, 0);
			xmlNode = xmlNode.NextSibling;
			point.X = Convert.ToInt32(xmlNode.InnerText);
			xmlNode = xmlNode.NextSibling;
			point.Y = Convert.ToInt32(xmlNode.InnerText);
			System.Drawing.Size size = new System.Drawing.Size(0, 0);
			xmlNode = xmlNode.NextSibling;
			size.Width = Convert.ToInt32(xmlNode.InnerText);
			xmlNode = xmlNode.NextSibling;
			size.Height = Convert.ToInt32(xmlNode.InnerText);
			Segment segment = new Segment(
				point,
				size,
				page,
				caption);
			segment.NetworkAddress = networkAddress;
			segment.NetMask = netMask;
			// Replaces the caption offset the constructor copied from the previously selected
			// segment.
			segment.View.gOffset = new Point(balloonX, balloonY);
			xmlNode = xmlNode.NextSibling;
			// The page's Connections must already be loaded, because each interface is looked up
			// there by its saved index.
			segment.LoadInterfaces(xmlNode);
			// For files below version 230 no Discovery element is read, and the segment keeps
			// AutoDiscover true and an empty node list.
			if (Program.ConfigStore.GetVersion() >= 230)
			{
				xmlNode = xmlNode.NextSibling;
				segment.LoadDiscoveryState(xmlNode);
			}
		}

		public void LoadDiscoveryState(XmlNode xmlNode)
		{
			xmlNode = xmlNode.FirstChild;
			// Any non-zero number turns auto-discovery on; zero turns it off.
			if (Convert.ToInt32(xmlNode.InnerText) != 0)
			{
				this.AutoDiscover = true;
			}
			else
			{
				this.AutoDiscover = false;
			}
			xmlNode = xmlNode.NextSibling;
			this.lastSessionDate = xmlNode.InnerText;
			xmlNode = xmlNode.NextSibling;
			this.LoadNodes(xmlNode);
			xmlNode = xmlNode.NextSibling;
			this.Monitor.ReadState(xmlNode);
		}

		public XmlNode SerializeNodes()
		{
			XmlNode node = XmlNodeFactory.CreateElement("nodes", "");
			foreach (ListViewItem current in this.discoveredNodes)
			{
				XmlNode xmlNode = node.AppendChild(XmlNodeFactory.CreateElement("node", ""));
				xmlNode.AppendChild(XmlNodeFactory.CreateElement("ipAddress", current.Text));
				xmlNode.AppendChild(XmlNodeFactory.CreateElement("dnsName", current.SubItems[1].Text));
				xmlNode.AppendChild(XmlNodeFactory.CreateElement("firstSeen", current.SubItems[2].Text));
				xmlNode.AppendChild(XmlNodeFactory.CreateElement("lastSeen", current.SubItems[3].Text));
			}
			return node;
		}

		/// <summary>
		/// Each node element is read by position as address, name, first seen, last seen. Entries
		/// go into discoveredNodes only, not into the list view.
		/// </summary>
		public void LoadNodes(XmlNode xmlNode)
		{
			foreach (XmlNode n2 in xmlNode.ChildNodes)
			{
				xmlNode = n2.FirstChild;
				string ipAddress = xmlNode.InnerText;
				xmlNode = xmlNode.NextSibling;
				string dnsName = xmlNode.InnerText;
				xmlNode = xmlNode.NextSibling;
				string firstSeen = xmlNode.InnerText;
				xmlNode = xmlNode.NextSibling;
				string lastSeen = xmlNode.InnerText;
				this.AddNodeItem(ipAddress, dnsName, firstSeen, lastSeen);
			}
		}

		public void LoadInterfaces(XmlNode xmlNode)
		{
			if (xmlNode.HasChildNodes)
			{
				for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
				{
					XmlNode node = xmlNode.ChildNodes[i];
					node = node.FirstChild;
					// The first child is the connection's index in the page's Connections, as
					// SerializeInterface writes it.
					Balloon connection2 = (Balloon)this.OwnerPage.Connections[Convert.ToInt32(node.InnerText)];
					node = node.NextSibling;
					int x_source = Convert.ToInt32(node.InnerText);
					node = node.NextSibling;
					int y_source = Convert.ToInt32(node.InnerText);
					SegmentInterface connector = (SegmentInterface)this.AddInterface(connection2, x_source, y_source, this.OwnerPage);
					connector.LoadInterface(node);
				}
			}
		}

		/// <summary>
		/// Returned as the base Decoration, so LoadInterfaces casts it back to SegmentInterface.
		/// </summary>
		public override Decoration AddInterface(Balloon connection, int X, int Y, Page Form1)
		{
			SegmentInterface xInterface = new SegmentInterface(connection, X, Y, Form1);
			base.Children.Add(xInterface);
			xInterface.gOffset = new Point(X, Y);
			xInterface.Owner = this;
			return xInterface;
		}

		public override void Destroy()
		{
			// Stops the sweep first so the segment's timer does not keep probing after the segment
			// leaves the lists.
			this.StopDiscovery();
			Segment.SelectedSegment = null;
			this.OwnerPage.Segments.Remove(this);
			allSegments.Remove(this);
			base.Destroy();
			Program.MibLoader.Modified = true;
		}

		public static void OnSweepTick(object sender, EventArgs e)
		{
			// Acts only on ticks where MonitorClock.minuteCounter is a multiple of 60, and only
			// for segments with auto-discovery on and a valid address and mask.
			if (MonitorClock.minuteCounter % 60 == 0)
			{
                foreach (Segment current in allSegments)
				{ if (current.AutoDiscover && IpAddressValidator.IsValidIpAddress(current.NetworkAddress) && IpAddressValidator.IsValidIpAddress(current.NetMask)) current.StartDiscovery(); }
			}
		}

		public void StartDiscovery()
		{
			this.nodeCountAtStart = this.discoveredNodes.Count;
			this.networkBase = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(IPAddress.Parse(this.NetworkAddress).GetAddressBytes(), 0)) & IPAddress.NetworkToHostOrder(BitConverter.ToInt32(IPAddress.Parse(this.NetMask).GetAddressBytes(), 0));
            uint netmask = (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(IPAddress.Parse(NetMask).GetAddressBytes(), 0));
            this.hostCount = netmask ^ uint.MaxValue;
            // Above 65535 means a mask shorter than /16, and the session is refused; a /16 gives
            // exactly 65535 and only asks for confirmation.
            if (this.hostCount > 65535u)
			{
				MessageBox.Show("You try to discover nearly all nodes on the Internet, please choose another netmask", "Lanneria", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// A /21 (2047) or a wider range asks for confirmation; a /22 gives 1023 and runs
			// without asking.
			if (this.hostCount > 1023u)
			{
				DialogResult dialogResult = MessageBox.Show("You start discovering a range of " + this.hostCount.ToString() + " nodes, do you want to continue ?", "Lanneria | node discovery", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
				if (dialogResult == DialogResult.No) { return; }
			}
			this.discoveryTimer.Enabled = true;
			this.sweepIndex = 1;
			Program.MainForm.discoverButton.Text = "Stop";
		}

		public void StopDiscovery()
		{
			// Whether a session was running is read before the timer is disabled, because only a
			// running session that added nodes raises the alarm.
			bool running = this.discoveryTimer.Enabled;
			this.discoveryTimer.Enabled = false;
			Program.MainForm.discoverButton.Text = "Discover";
			if (Program.Mode == Program.ModeEnabled)
			{
				StatusBarHelper.ClearPanel(0);
			}
			if (running && this.nodeCountAtStart < this.discoveredNodes.Count)
			{
				this.Monitor.Notify(this);
			}
			// Set after Notify, so the alarm's message still shows the previous session's time. It
			// is set even when no session was running.
			this.lastSessionDate = System.DateTime.Now.ToString();
		}

		public void OnIdle()
		{
		}

		public void OnDiscoveryTimerTick(object sender, EventArgs e)
		{
			try
			{
				// Offsets 1 to hostCount - 1 are probed, one per tick; hostCount itself is the
				// broadcast address.
				if (this.sweepIndex >= this.hostCount)
				{
					this.StopDiscovery();
					return;
				}
				// Adds the offset to the host-order base and converts the sum back: 0xC0A80100 + 5
				// gives 192.168.1.5.
				string address = new IPAddress(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(this.networkBase + this.sweepIndex))).ToString();
				if (Program.Mode == Program.ModeEnabled)
				{
					StatusBarHelper.SetPanelText("discovering " + address, Cursors.Default, 0);
				}
				// Identifier 2 marks a discovery echo; its sequence field carries this segment's
				// index in allSegments, so IcmpProbe hands the reply to this segment's ResolveNode.
				this.probe = new IcmpProbe(address, 2, (ushort)Segment.allSegments.IndexOf(this));
				this.probe.Fire(null, null, null, null);
				this.sweepIndex++;
			}
			catch (Exception ex)
			{
				// A probe that cannot be sent, or an alarm that fails, ends the session without
				// notifying instead of failing again every tick.
				ErrorLogger.LogError(ex);
				this.discoveryTimer.Enabled = false;
				this.StopDiscovery();
			}
		}

		public void OnDnsResolved(IAsyncResult ar)
		{
			try
			{
				// The state is the index of the node in discoveredNodes (see ResolveNode). The list
				// view holds the same item, so it shows the name as well.
				// The name is written on the main window's thread, not on this DNS thread.
				int index = (int)ar.AsyncState;
				IPHostEntry entry = Dns.EndResolve(ar);
				Program.MainForm.BeginInvoke(new VoidCallback(delegate { ((ListViewItem)this.discoveredNodes[index]).SubItems[1].Text = entry.HostName; }));
			}
			catch (System.Net.Sockets.SocketException)
			{
				// An address without a reverse name keeps the empty name.
			}
			catch (Exception ex)
			{
				ErrorLogger.LogError(ex);
			}
		}

		/// <summary>
		/// Searches discoveredNodes for the address one entry at a time. A known node only gets a
		/// new last-seen time; an unknown one is appended and looked up in DNS.
		/// </summary>
		public void ResolveNode(string nodeAddress)
		{
			for (int i = 0; i < this.discoveredNodes.Count; i++)
			{
				if (((ListViewItem)this.discoveredNodes[i]).Text == nodeAddress)
				{
					((ListViewItem)this.discoveredNodes[i]).SubItems[3].Text = System.DateTime.Now.ToString();
					if (this == Segment.SelectedSegment)
					{
						// Row i of the visible list is taken to match entry i of discoveredNodes,
						// which holds while the list shows this segment.
						Program.MainForm.discoveredNodesListView.Items[i].SubItems[3].Text = System.DateTime.Now.ToString();
					}
					return;
				}
			}
			string ipAddress = nodeAddress;
			string name = "";
			string firstSeen = System.DateTime.Now.ToString();
			string lastSeen = System.DateTime.Now.ToString();
			ListViewItem node = this.AddNodeItem(ipAddress, name, firstSeen, lastSeen);
			if (this == Segment.SelectedSegment)
			{
				Program.MainForm.discoveredNodesListView.Items.Add(node);
			}
			Program.MainForm.discoveredCountLabel.Text = this.discoveredNodes.Count.ToString();
			// The state is the new entry's index, which OnDnsResolved uses to find it again.
			Dns.BeginResolve(ipAddress, new AsyncCallback(this.OnDnsResolved), this.discoveredNodes.Count - 1);
		}

		/// <summary>
		/// Adds the four-column entry to discoveredNodes only; the caller decides whether the list
		/// view shows it.
		/// </summary>
		public ListViewItem AddNodeItem(string ipAddress, string name, string firstSeen, string lastSeen)
		{
			ListViewItem listViewItem = new ListViewItem(ipAddress);
			listViewItem.SubItems.Add(name);
			listViewItem.SubItems.Add(firstSeen);
			listViewItem.SubItems.Add(lastSeen);
			this.discoveredNodes.Add(listViewItem);
			return listViewItem;
		}

		public static Segment SelectedSegment
		{
			get
			{
				return Segment.selectedSegment;
			}
			set
			{
				// Outside enabled mode the assignment is ignored, so the selection, the frame and
				// the properties panel all stay as they were.
				if (Program.Mode == Program.ModeEnabled)
				{
					Segment.selectedSegment = value;
					Program.Frame.Attach(Segment.selectedSegment);
					Program.MainForm.ShowSegmentProperties(Segment.selectedSegment);
				}
			}
		}

		public override void gDraw(Graphics g)
		{
			g.FillRectangle(Brushes.Silver, this.gDimension);
			View.gDraw(g);
		}

		public override bool gContains(System.Drawing.Point p)
		{
			// Hits count up to 4 pixels outside the rectangle: one at (10, 10) sized 100 by 50
			// accepts x from 6 to 113 and y from 6 to 63.
			int border = 4;
			Rectangle rectangle = new Rectangle(
				this.gDimension.X - border, 
				this.gDimension.Y - border, 
				this.gDimension.Width + border + border,
				this.gDimension.Height + border + border);
			bool result = rectangle.Contains(p);
			return result;
		}

		/// <summary>
		/// The notification text, the mail body and the popup all share the text built by
		/// popupMessage.
		/// </summary>
		public string notifyMessage
		{
			get
			{
				return this.popupMessage;
			}
		}

		public string progParams
		{
			get
			{
				return "";
			}
		}

		public string mailSubject
		{
			get
			{
				return StringDecoder.Decode("ㇾ㤜䀎䜌䷄唅將挎槻焄砈维藾贂鎦髰ꇥ꣰꿭뛘뷛쓖", 1344745904);
			}
		}

		public string mailContents
		{
			get
			{
				return this.popupMessage;
			}
		}

		public string popupMessage
		{
			get
			{
				string popupMessage;
				popupMessage = "Discovery session at segment " + this.View.Text + ", " + DateTime.Now + Constants.CrLf;
				popupMessage = popupMessage + "Previous discovery session: " + this.lastSessionDate + Constants.ParagraphBreak;
				popupMessage = popupMessage + "Nodes discovered in the last discovery session:" + Constants.ParagraphBreak;
				// Lists only entries appended since StartDiscovery. A name is empty if its DNS
				// lookup has not yet returned.
				for (int i = this.nodeCountAtStart; i < this.discoveredNodes.Count; i++)
				{
					popupMessage = popupMessage + ((ListViewItem)this.discoveredNodes[i]).Text + Constants.Tab + ((ListViewItem)this.discoveredNodes[i]).SubItems[1].Text + Constants.CrLf;
				}
				return popupMessage;
			}
		}
	}
}
