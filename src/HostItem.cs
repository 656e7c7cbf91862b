/*
 * Models a labelled item on a diagram connection, with interface details and a list of monitored
 * network services. Construction registers each instance in a static list and takes the balloon
 * offset from the currently selected host, and Destroy undoes that registration and tears down the
 * services. BuildXml and LoadXml write and read the same sequence of child elements by position.
 * That sequence ends in a services element, which the nested ServiceList splits into seven groups
 * by service type. UpdateStatus recomputes Status from the services and then passes the update up
 * to the owner.
 */
namespace Lanneria
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Xml;

    public class HostItem : Decoration
    {
        /// <summary>
        /// Balloon graphic that draws the label. Its Text is saved as ipAddress and returned by
        /// LabelText and ToString.
        /// </summary>
        public DiagramElement Graphic;
        /// <summary>
        /// Backing field for Current. SetCurrent writes it directly, without the refresh that the
        /// property setter performs.
        /// </summary>
        private static HostItem current;
        /// <summary>
        /// The constructor adds every new HostItem here, and Destroy removes it again.
        /// </summary>
        public static ArrayList Instances = new ArrayList();
        /// <summary>
        /// The constructor sets this list's Owner to this instance, and the service loaders pass
        /// that owner to each service they create.
        /// </summary>
        public ServiceList Services = new ServiceList();
        /// <summary>
        /// After UpdateStatus this holds the worst status among the services. It is a field so that
        /// UpdateStatus can pass it by ref.
        /// </summary>
        public StatusIndicator Status = StatusIndicator.Unknown;
        private string ethAddress;
        private string interfaceType;
        private string dnsName;
        private string interfaceName;

        /// <summary>
        /// A new item takes the balloon offset of the currently selected host, or (5, -15) when no
        /// host is selected. The initial SetLabel call also sets Program.MibLoader.Modified, and in
        /// enabled mode it draws the label and fills the node name box.
        /// </summary>
        public HostItem(Balloon HandleConnector, int X, int Y, Page Form1, DrawingSurface aRootItem) : base(Form1, HandleConnector, X, Y)
        {
            base.Owner = aRootItem;
            this.Services.Owner = this;
            this.Graphic = new DiagramElement(this);
            this.Graphic.gOffset = new Point(5, -15);
            // Point is a struct, so the current host's offset is copied rather than shared.
            if (Current != null)
            {
                this.Graphic.gOffset = Current.GetGraphic().gOffset;
            }
            this.SetLabel("ip address");
            Instances.Add(this);
        }

        public int ServiceCount()
        {
            return this.Services.Count;
        }

        /// <summary>
        /// Returns the raw entry. An index outside 0 to Count-1 throws ArgumentOutOfRangeException
        /// from ArrayList.
        /// </summary>
        public object GetService(int index)
        {
            return this.Services[index];
        }

        /// <summary>
        /// Reads the elements that BuildXml writes purely by position, so both methods must keep
        /// the same order. It starts at the first child and steps past indexOfConnection, x and y,
        /// which it does not read, so the fourth child is taken as balloonX. A missing sibling
        /// causes a NullReferenceException, and a non-numeric coordinate causes a FormatException
        /// from Convert.ToInt32.
        /// </summary>
        public void LoadXml(XmlNode node)
        {
            node = node.FirstChild;
            node = node.NextSibling;
            node = node.NextSibling;
            node = node.NextSibling;
            int x = Convert.ToInt32(node.InnerText);
            node = node.NextSibling;
            int y = Convert.ToInt32(node.InnerText);
            this.Graphic.gOffset = new Point(x, y);
            node = node.NextSibling;
            this.InterfaceType = node.InnerText;
            node = node.NextSibling;
            this.interfaceName = node.InnerText;
            node = node.NextSibling;
            this.DnsName = node.InnerText;
            node = node.NextSibling;
            // The ipAddress value goes through SetLabel, so loading also trims it, sets the
            // modified flag and redraws the label in enabled mode.
            this.SetLabel(node.InnerText);
            node = node.NextSibling;
            this.ethAddress = node.InnerText;
            node = node.NextSibling;
            // The last sibling is the whole services element, which is handed to
            // ServiceList.LoadServices.
            this.Services.LoadServices(node);
        }

        /// <summary>
        /// In enabled mode the label is cleared from the screen while the graphic still holds the
        /// old text. The new text is then drawn on both the screen and the back buffer.
        /// </summary>
        public void SetLabel(string text)
        {
            if (Program.Mode == Program.ModeEnabled)
            {
                this.Graphic.gClear(DrawingPanel.ScreenGraphics);
                this.Graphic.Text = text.Trim();
                this.Graphic.gDraw(DrawingPanel.ScreenGraphics);
                this.Graphic.gDraw(DrawingPanel.BackGraphics);
            }
            // Assigned again outside the mode check so the text is set in every mode. Input is
            // trimmed, so " node " is stored as "node".
            this.Graphic.Text = text.Trim();
            // Every label change, including the constructor's default and each load, marks the
            // loaded data as modified.
            Program.MibLoader.Modified = true;
            if (Program.Mode == Program.ModeEnabled)
            {
                Program.MainForm.nodeNameTextBox.Text = this.Graphic.Text;
            }
        }

        public void AddService(object service)
        {
            this.Services.Add(service);
        }

        public string DnsName
        {
            get { return this.dnsName; }
            set { this.dnsName = value; }
        }

        public string InterfaceName
        {
            get { return this.interfaceName; }
            set { this.interfaceName = value; }
        }

        public string InterfaceType
        {
            get { return this.interfaceType; }
            set { this.interfaceType = value; }
        }

        public string LabelText()
        {
            return this.Graphic.Text;
        }

        public string EthAddress
        {
            get { return this.ethAddress; }
            set { this.ethAddress = value; }
        }

        /// <summary>
        /// Starts from Unknown and lets each service replace the value when its own status is
        /// worse, so the host ends up with the worst status among its services. With no services it
        /// stays Unknown. The owner then updates its own status from it.
        /// </summary>
        public void UpdateStatus()
        {
            // Resetting to Unknown first means a worse status from an earlier run does not survive
            // after the services improve or are removed.
            this.Status = StatusIndicator.Unknown;
            foreach (NetworkService service in this.Services)
            {
                service.GetStatus().ReplaceIfWorse(ref this.Status);
            }
            ((Annotation) base.Owner).UpdateStatus();
        }

        public StatusIndicator GetStatus()
        {
            return this.Status;
        }

        public DiagramElement GetGraphic()
        {
            return this.Graphic;
        }

        /// <summary>
        /// Writes the fields in the fixed order that LoadXml reads back by position, so adding or
        /// reordering an element needs a matching change there.
        /// </summary>
        public XmlNode BuildXml()
        {
            XmlNode interfaceElement = XmlNodeFactory.CreateElement("interface", "");
            // Stores the position of the link in the page's connection list rather than the link
            // itself, so the value depends on that list's order at save time.
            interfaceElement.AppendChild(
                XmlNodeFactory.CreateElement("indexOfConnection", base.Owner.OwnerPage.Connections.IndexOf(this.Link)));
            // The x and y values are the item's own offset from the base class, while balloonX and
            // balloonY are the offset of the label graphic.
            interfaceElement.AppendChild(XmlNodeFactory.CreateElement("x", this.gOffset.X));
            interfaceElement.AppendChild(XmlNodeFactory.CreateElement("y", this.gOffset.Y));
            interfaceElement.AppendChild(XmlNodeFactory.CreateElement("balloonX", this.Graphic.gOffset.X));
            interfaceElement.AppendChild(XmlNodeFactory.CreateElement("balloonY", this.Graphic.gOffset.Y));
            interfaceElement.AppendChild(XmlNodeFactory.CreateElement("intType", this.InterfaceType));
            interfaceElement.AppendChild(XmlNodeFactory.CreateElement("intName", this.interfaceName));
            interfaceElement.AppendChild(XmlNodeFactory.CreateElement("dnsName", this.DnsName));
            // The label text is what gets saved as ipAddress.
            interfaceElement.AppendChild(XmlNodeFactory.CreateElement("ipAddress", this.Graphic.Text));
            interfaceElement.AppendChild(XmlNodeFactory.CreateElement("ethAddress", this.ethAddress));
            interfaceElement.AppendChild(this.Services.BuildServicesXml());
            return interfaceElement;
        }

        public void RemoveService(object service)
        {
            this.Services.Remove(service);
        }

        /// <summary>
        /// Setting this property also refreshes the PingGraph list. SetCurrent changes the same
        /// field without that refresh.
        /// </summary>
        public static HostItem Current
        {
            get
            {
                return current;
            }
            set
            {
                current = value;
                PingGraph.RefreshList();
            }
        }

        /// <summary>
        /// Sets the current host to null through SetCurrent, whatever host it held, so PingGraph is
        /// not refreshed here. Services are torn down before base.Destroy runs, and the properties
        /// panel is refreshed last.
        /// </summary>
        public override void Destroy()
        {
            SetCurrent(null);
            Instances.Remove(this);
            this.Services.ClearServices();
            base.Destroy();
            Program.MainForm.RefreshNodeProperties();
        }

        public static void SetCurrent(HostItem host)
        {
            current = host;
        }

        public override string ToString()
        {
            return this.LabelText();
        }

        /// <summary>
        /// Holds a host's services of mixed types. Saving groups them by type into seven child
        /// elements, and loading reads those groups back by position.
        /// </summary>
        public class ServiceList : ArrayList
        {
            public HostItem Owner;

            /// <summary>
            /// Reads the groups in the order BuildServicesXml writes them: icmp, pop3, smtp, snmp,
            /// tcp, url, dns. Each loader passes the owner to a static factory once per child, and
            /// this method adds nothing to the list itself.
            /// </summary>
            public void LoadServices(XmlNode node)
            {
                node = node.FirstChild;
                this.LoadIcmpXml(this.Owner, node);
                node = node.NextSibling;
                this.LoadPop3Xml(this.Owner, node);
                node = node.NextSibling;
                this.LoadSmtpXml(this.Owner, node);
                node = node.NextSibling;
                this.LoadSnmpXml(this.Owner, node);
                node = node.NextSibling;
                this.LoadTcpXml(this.Owner, node);
                node = node.NextSibling;
                this.LoadUrlXml(this.Owner, node);
                // With a config version below 210 the method stops before the dns group. For
                // example, version 209 reads six groups and version 210 reads all seven.
                if (Program.ConfigStore.GetVersion() < 210)
                {
                    return;
                }
                node = node.NextSibling;
                this.LoadDnsXml(this.Owner, node);
            }

            /// <summary>
            /// Creates one DnsService per child. A null node, as when the dns group is missing,
            /// throws on ChildNodes.
            /// </summary>
            public void LoadDnsXml(HostItem owner, XmlNode node)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    DnsService.LoadFromXml(owner, child);
                }
            }

            public void LoadIcmpXml(HostItem owner, XmlNode node)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    IcmpProbe.FromXml(owner, child);
                }
            }

            public void LoadPop3Xml(HostItem owner, XmlNode node)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    Pop3Client.FromXml(owner, child);
                }
            }

            public void LoadSmtpXml(HostItem owner, XmlNode node)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    SmtpClient.FromXml(owner, child);
                }
            }

            public void LoadSnmpXml(HostItem owner, XmlNode node)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    SnmpClient.FromXml(owner, child);
                }
            }

            public void LoadTcpXml(HostItem owner, XmlNode node)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    HttpConnection.FromXml(owner, child);
                }
            }

            public void LoadUrlXml(HostItem owner, XmlNode node)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    HttpFileClient.ReadFromXml(owner, child);
                }
            }

            /// <summary>
            /// Writes every group element even when it is empty, which keeps the positional layout
            /// that LoadServices expects. A service that matches none of the seven types is left
            /// out of every group.
            /// </summary>
            public XmlNode BuildServicesXml()
            {
                string e = "services";
                XmlNode node = XmlNodeFactory.CreateElement(e, "");
                node.AppendChild(this.BuildIcmpXml());
                node.AppendChild(this.BuildPop3Xml());
                node.AppendChild(this.BuildSmtpXml());
                node.AppendChild(this.BuildSnmpXml());
                node.AppendChild(this.BuildTcpXml());
                node.AppendChild(this.BuildUrlXml());
                node.AppendChild(this.BuildDnsXml());
                return node;
            }

            /// <summary>
            /// Each Build*Xml method scans the whole list for one type and appends each match's
            /// ToXml output, so each group keeps the services in list order.
            /// </summary>
            public XmlNode BuildIcmpXml()
            {
                string e = "icmp";
                XmlNode node = XmlNodeFactory.CreateElement(e, "");
                for (int i = 0; i <= (this.Count - 1); i++)
                {
                    if (this[i] is IcmpProbe)
                    {
                        node.AppendChild(((NetworkService) this[i]).ToXml());
                    }
                }
                return node;
            }

            public XmlNode BuildDnsXml()
            {
                string e = "dns";
                XmlNode node = XmlNodeFactory.CreateElement(e, "");
                for (int i = 0; i <= (this.Count - 1); i++)
                {
                    if (!(this[i] is DnsService))
                    {
                        continue;
                    }
                    node.AppendChild(((NetworkService) this[i]).ToXml());
                }
                return node;
            }

            public XmlNode BuildPop3Xml()
            {
                string e = "pop3";
                XmlNode node = XmlNodeFactory.CreateElement(e, "");
                for (int i = 0; i <= (this.Count - 1); i++)
                {
                    if (!(this[i] is Pop3Client))
                    {
                        continue;
                    }
                    node.AppendChild(((NetworkService) this[i]).ToXml());
                }
                return node;
            }

            public XmlNode BuildSmtpXml()
            {
                string e = "smtp";
                XmlNode node = XmlNodeFactory.CreateElement(e, "");
                for (int i = 0; i <= (this.Count - 1); i++)
                {
                    if (!(this[i] is SmtpClient))
                    {
                        continue;
                    }
                    node.AppendChild(((NetworkService) this[i]).ToXml());
                }
                return node;
            }

            public XmlNode BuildSnmpXml()
            {
                string e = "snmp";
                XmlNode node = XmlNodeFactory.CreateElement(e, "");
                for (int i = 0; i <= (this.Count - 1); i++)
                {
                    if (!(this[i] is SnmpClient))
                    {
                        continue;
                    }
                    node.AppendChild(((NetworkService) this[i]).ToXml());
                }
                return node;
            }

            /// <summary>
            /// The "tcp" group holds HttpConnection services, and LoadTcpXml reads them back the
            /// same way.
            /// </summary>
            public XmlNode BuildTcpXml()
            {
                string e = "tcp";
                XmlNode node = XmlNodeFactory.CreateElement(e, "");
                for (int i = 0; i <= (this.Count - 1); i++)
                {
                    if (!(this[i] is HttpConnection))
                    {
                        continue;
                    }
                    node.AppendChild(((NetworkService) this[i]).ToXml());
                }
                return node;
            }

            public XmlNode BuildUrlXml()
            {
                string e = "url";
                XmlNode node = XmlNodeFactory.CreateElement(e, "");
                for (int i = 0; i <= (this.Count - 1); i++)
                {
                    if (!(this[i] is HttpFileClient))
                    {
                        continue;
                    }
                    node.AppendChild(((NetworkService) this[i]).ToXml());
                }
                return node;
            }

            /// <summary>
            /// Walks from the end so the remaining indexes stay valid if each Remove takes its
            /// service out of this list. The cast throws if an entry is not a NetworkService.
            /// </summary>
            public void ClearServices()
            {
                for (int index = this.Count - 1; index >= 0; index--)
                {
                    NetworkService service = (NetworkService) this[index];
                    service.Remove();
                }
            }
        }
    }
}
