/*
 * Keeps the shared state and status logic of every monitored service. Connect runs the poll cycle:
 * a probe still open from the last poll counts as Down, and on poll minutes a new probe starts
 * through the subclass's Fire. The subclass reports back through the stored callbacks, ending in
 * FireCallbackClosed, which sets Up or Error on the main window's thread. SetStatus and ShowStatus
 * turn status changes into redraws and alarms, with the retry count deciding when a failure is
 * reported. Static state holds every registered service, the selected service and the highest
 * unique id, which is saved and restored through XML.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Xml;
namespace Lanneria
{
	/// <summary>
	/// Base class for all net services
	/// </summary>
	public class NetworkService : IMessageContent
	{
		/// <summary>
		/// Holds -2 after a reset, -1 while a probe is pending or after it failed, and otherwise
		/// the reply time in milliseconds plus one.
		/// </summary>
		public long ResponseTime;
		protected const int ReceiveBufferSize = 1024;
			// buffersize for receiving on the socket

		private string ipAddress;
		public int Port;
		/// <summary>
		/// An empty string means success. FireCallbackClosed treats any other text as an error.
		/// </summary>
		protected string lastError;
		// errorstatus, may be set by subclass
		public string lastReply;
		public string extraInfo;

		public DateTime statusChangedAt;
		public ushort UniqueId;
		public int FailureCount;
		/// <summary>
		/// isConnecting marks a probe that was started, and isClosed marks that its reply was
		/// handled. Connect reads both at the next poll to detect a timeout.
		/// </summary>
		protected bool isClosed;
		/// <summary>
		/// Highest id seen so far. NextUniqueId hands out the value after it.
		/// </summary>
		protected static ushort lastUniqueId;
			// last used unique serviceid

		private static NetworkService selected;
		public HostItem Parent;

		private string description;
		public SyncSettings context = new SyncSettings();

		public int priority;
		protected Socket udpSocket;
		protected Socket socket;
		protected bool isConnecting;
		protected DateTime startTime;

		/// <summary>
		/// status is the measured state. previousStatus is the state last shown, which can lag
		/// behind while retries are still counting.
		/// </summary>
		private StatusIndicator status = StatusIndicator.Unknown;
		private StatusIndicator previousStatus = StatusIndicator.Unknown;
		/// <summary>
		/// Fire stores these, and subclasses call them when their async steps finish.
		/// </summary>
		public VoidCallback ConnectCallback, DataSentCallback, DataReceivedCallback, ClosedCallback; // kinda virtual
		protected byte[] receiveBuffer = new byte[ReceiveBufferSize];

		/// <summary>give everything needed for immediate connect</summary>
		public NetworkService(string aIpAddress, int aPort)
		{
			ipAddress = aIpAddress;
			Port = aPort;
			Parent = null;
		}

		/// <summary>give everything needed for background init</summary>
		public NetworkService(HostItem IntVar, ushort aId, string aDescr)
		{
			UniqueId = aId;
			// Keeps generated ids above any loaded id. For example, after loading ids 3 and 7,
			// NextUniqueId returns 8.
			lastUniqueId = Math.Max(lastUniqueId, aId);
			IntVar.AddService(this);  // otherwise events aren't raised
			Instances.Add(this);
			Parent = IntVar;
			description = aDescr;
			FailureCount = 0;
			lastError = "";
			statusChangedAt = DateTime.Now;
		}

		/* used to read unique index number
		 */
		public static void RestoreLastUniqueId(XmlNode node)
		{
			SetLastUniqueId(Convert.ToUInt16(node.FirstChild.InnerText));
		}

		public static NetworkService GetSelected()
		{
			return selected;
		}

		public static void SetSelected(NetworkService value)
		{
			try {
				selected = value;
				if (Program.ActiveView == Program.GraphView)
					if (PingGraph.GetCurrentTarget() != value) PingGraph.AddEntry(value, PingGraph.GetCurrentDay());
			}
			catch (Exception ae) {
				ErrorLogger.LogError(ae);
			}
		}

		public string GetDescription()
		{
			try {
				return description;
			}
			catch (Exception ae) {
				ErrorLogger.LogError(ae);
				return "";
			}
		}

		public void SetDescription(string value)
		{
			description = value;
		}

		public override string ToString()
		{
			return GetDescription();
		}

		/// <summary>
		/// Each call first closes the previous socket and judges the previous probe. A probe that
		/// is still open counts as Down, and a completed one leaves its status alone. A service
		/// that never started a probe goes to Unknown. A new probe starts only when the minute
		/// counter is a multiple of the monitor interval. For example, with interval 5, minute 10
		/// starts a probe and minute 11 only updates the status.
		/// </summary>
		public void Connect()
		{
			if (socket != null) {
				if (socket.Connected) socket.Shutdown(SocketShutdown.Both);
				socket.Close();
				socket = null;
			}

			if (isConnecting) {
				if (!isClosed) {
					ResponseTime = -1;
					// Failures are counted only on poll minutes, so the same timeout is not
					// counted once per minute.
					if (MonitorClock.GetMinuteCounter() % context.Monitor.Interval == 0) FailureCount++;
					SetStatus(StatusIndicator.Down);
				}
			}
			else {
				SetStatus(StatusIndicator.Unknown);
			}
			if (status != StatusIndicator.Unknown) StatusNotifier.Report(this);

			if (MonitorClock.GetMinuteCounter() % context.Monitor.Interval != 0) return;
			isClosed = false;
			isConnecting = false;
			// -2 marks a reset. It stays if the checks below stop the probe, and becomes -1 once a
			// probe is sent.
			ResponseTime = -2;
			lastError = "";

			// start query
			// The non-short-circuit & evaluates the address check even when polling is disabled.
			if (!(context.Monitor.Enabled & IpAddressValidator.IsValidIpAddress(Parent.LabelText()))) return;
			isConnecting = true;
			ResponseTime = -1;
			startTime = DateTime.Now;

			Fire(new VoidCallback(FireCallbackConnect), new VoidCallback(FireCallbackDataSent),
				new VoidCallback(FireCallbackDataReceived), new VoidCallback(FireCallbackClosed));
		}

		/// <summary>
		/// Picks the state to show and whether to raise an alarm from the last shown state and the
		/// new status. A failure after Up is shown only when FailureCount equals Retries exactly.
		/// For example, with Retries 3, the first two failures keep Up and the third shows Down and
		/// alarms. A move between Down and Error, or back to Up from either, alarms at once.
		/// Leaving Unknown never alarms.
		/// </summary>
		private void ShowStatus()
		{
			bool flag = false;
			StatusIndicator pchcol = null;
			bool retriesReached = FailureCount == context.Retries;

			if (previousStatus == StatusIndicator.Up) {
				if (status == StatusIndicator.Up) { flag = false; pchcol = StatusIndicator.Up; }
				else if (status == StatusIndicator.Down) {
					if (retriesReached) { flag = true; pchcol = StatusIndicator.Down; }
					else { flag = false; pchcol = StatusIndicator.Up; }
				}
				else if (status == StatusIndicator.Error) {
					if (retriesReached) { flag = true; pchcol = StatusIndicator.Error; }
					else { flag = false; pchcol = StatusIndicator.Up; }
				}
				else if (status == StatusIndicator.Unknown) { flag = false; pchcol = StatusIndicator.Unknown; }
			}
			else if (previousStatus == StatusIndicator.Down) {
				if (status == StatusIndicator.Up) { flag = true; pchcol = StatusIndicator.Up; }
				else if (status == StatusIndicator.Down) { flag = false; pchcol = StatusIndicator.Down; }
				else if (status == StatusIndicator.Error) { flag = true; pchcol = StatusIndicator.Error; }
				else if (status == StatusIndicator.Unknown) { flag = false; pchcol = StatusIndicator.Unknown; }
			}
			else if (previousStatus == StatusIndicator.Error) {
				if (status == StatusIndicator.Up) { flag = true; pchcol = StatusIndicator.Up; }
				else if (status == StatusIndicator.Down) { flag = true; pchcol = StatusIndicator.Down; }
				else if (status == StatusIndicator.Error) { flag = false; pchcol = StatusIndicator.Error; }
				else if (status == StatusIndicator.Unknown) { flag = false; pchcol = StatusIndicator.Unknown; }
			}
			else if (previousStatus == StatusIndicator.Unknown) {
				if (status == StatusIndicator.Up) { flag = false; pchcol = StatusIndicator.Up; }
				else if (status == StatusIndicator.Down) {
					if (retriesReached) { flag = false; pchcol = StatusIndicator.Down; }
					else { flag = false; pchcol = StatusIndicator.Unknown; }
				}
				else if (status == StatusIndicator.Error) {
					if (retriesReached) { flag = false; pchcol = StatusIndicator.Error; }
					else { flag = false; pchcol = StatusIndicator.Unknown; }
				}
				else if (status == StatusIndicator.Unknown) { flag = false; pchcol = StatusIndicator.Unknown; }
			}

			if (flag) context.Alarm.Notify(this);
			previousStatus = pchcol;
			// Reached only if status matches none of the four states tested above.
			if (previousStatus == null) ErrorLogger.LogError("nil Alarm in Status.Show");
		}

		/// <summary>lookup tables of clients</summary>
		public static ArrayList Instances = new ArrayList();

		/// <summary>
		/// Linear scan that returns the first service with a matching id, or null if none matches.
		/// </summary>
		public static NetworkService FindByUniqueId(int uniqueId)
		{
			for (var ie = Instances.GetEnumerator(); ie.MoveNext();) {
				NetworkService service = (NetworkService)ie.Current;
				if (service.UniqueId == uniqueId) return service;
			}
			return null;
		}

		/// <summary> interface to be implemented by subtype </summary>
		public virtual void Fire(VoidCallback aCallbackConnect, VoidCallback aCallbackDataSent, VoidCallback aCallbackDataReceived, VoidCallback aCallbackClosed)
		{
			ConnectCallback = aCallbackConnect;
			DataSentCallback = aCallbackDataSent;
			DataReceivedCallback = aCallbackDataReceived;
			ClosedCallback = aCallbackClosed;
			lastReply = "";
			lastError = "";
			// lastError is overwritten on error only if we stay erroneous
		}

		/// <summary> interface to be implemented by subtype </summary>
		protected virtual void FireCallbackConnect()
		{
		}

		/// <summary> interface to be implemented by subtype </summary>
		protected virtual void FireCallbackDataSent()
		{
		}

		/// <summary> interface to be implemented by subtype </summary>
		protected virtual void FireCallbackDataReceived()
		{
		}

		/// <summary> interface to be implemented by subtype </summary>
		protected virtual void FireCallbackClosed()
		{
			// The reply arrives on a socket thread; the status is drawn (diagram, tree, icons) on
			// the main window's thread, as GDI+ under Mono cannot draw from two threads at once.
			if (Program.MainForm.InvokeRequired) {
				// Queues this same method on the main window's thread and returns, so the status
				// work below runs once, on that thread.
				Program.MainForm.BeginInvoke(new VoidCallback(FireCallbackClosed));
				return;
			}
			isClosed = true;
			if (lastError == "") {
				// A success resets the failure count. Each error reply raises it, and ShowStatus
				// compares it with Retries.
				FailureCount = 0;
				SetStatus(StatusIndicator.Up);
			}
			else {
				FailureCount++;
				SetStatus(StatusIndicator.Error);
			}   // restart min repetition
			OnReplySetResponse(lastReply);
		}

		/// <summary> address of the service </summary>
		public string GetAddress()
		{
			// Services made with the immediate-connect constructor have no parent, so they use the
			// address given to that constructor.
			if (Parent == null) return ipAddress;
			return Parent.LabelText();
		}

		/// <summary> make EndPoint around aIPAdress and aPort </summary>
		protected IPEndPoint GetEndPoint()
		{
			return new IPEndPoint(IPAddress.Parse(GetAddress()), Port);
		}

		/// <summary> finalize - virtual for overriding </summary>
		protected virtual void OnReplySetResponse(string s)
		{
			// The added 1 keeps a reply time of 0 ms above zero, apart from the -1 and -2 markers.
			ResponseTime = (long)(DateTime.Now - startTime).TotalMilliseconds + 1;
		}

		public static ushort NextUniqueId()
		{
			lastUniqueId++;
			return lastUniqueId;
		}

		/// <summary>
		/// Saves only the highest id. RestoreLastUniqueId reads it back from the first child.
		/// </summary>
		public static XmlNode SaveState()
		{
			XmlNode pNode = XmlNodeFactory.CreateElement("serviceProperties", "");
			pNode.AppendChild(XmlNodeFactory.CreateElement("lastUsedUniqueId", GetLastUniqueId()));
			return pNode;
		}

		public static ushort GetLastUniqueId()
		{
			return lastUniqueId;
		}

		public static void SetLastUniqueId(ushort value)
		{
			lastUniqueId = value;
		}


		public virtual XmlNode ToXml()
		{
			XmlNode xmlNode = XmlNodeFactory.CreateElement("service", "");
			xmlNode.AppendChild(XmlNodeFactory.CreateElement("uniqueId", UniqueId));
			xmlNode.AppendChild(XmlNodeFactory.CreateElement("description", description));
			xmlNode.AppendChild(context.SaveXml());
			return xmlNode;
		}

		public void Remove()
		{
			Parent.RemoveService(this);
			Instances.Remove(this);
			SetSelected(null);
		}

		public string GetLastError()
		{
			return lastError;
		}

		public StatusIndicator GetStatus()
		{
			return status;
		}

		public void SetStatus(StatusIndicator value)
		{
			// Only a real change redraws the parent and grid and moves statusChangedAt. ShowStatus
			// runs on every call, so repeated failures still reach the retry threshold.
			if (status != value) {
				status = value;
				Parent.UpdateStatus();
				DrawingPanel.DrawGrid();
				statusChangedAt = DateTime.Now;
			}
			ShowStatus();
			// Adds one graph entry per call while this service is the graph's target and today's
			// date is shown.
			if (this == PingGraph.GetCurrentTarget() && DateTime.Today == PingGraph.GetCurrentDay()) PingGraph.AddEntry(this, DateTime.Today);
		}

		/// <summary>
		/// The alert texts read previousStatus and status, so they describe the change just passed
		/// to ShowStatus. They cast Parent.Owner to Annotation, so they expect a service that has a
		/// parent.
		/// </summary>
		public string notifyMessage {
			get {
				string result = statusChangedAt.ToString() + Constants.Tab +
					((Annotation)Parent.Owner).Bubble.Text + " (" + Parent.LabelText() + " " + GetDescription() +
					") on network " + Parent.Owner.OwnerPage.Title + Constants.Tab +
					"Status changed from " + previousStatus.Label + " to " + status.Label;
				if (lastError != "")
					result = result + " " + lastError;
				return result;
			}
		}

		public string progParams {
			get {
				// Each field is trimmed and the fields are joined with single spaces, with the old
				// and new state labels last.
				return TextUtils.TrimText(statusChangedAt.ToString()) + ' ' +
					TextUtils.TrimText(GetDescription()) + ' ' +
					TextUtils.TrimText(Parent.LabelText()) + ' ' +
					TextUtils.TrimText(((Annotation)Parent.Owner).Bubble.Text) + ' ' +
					TextUtils.TrimText(Parent.Owner.OwnerPage.Title) + ' ' +
					previousStatus.Label + ' ' + status.Label;
			}
		}

		public string mailSubject {
			get {
				return Program.FullTitle + " : " +
					((Annotation)Parent.Owner).Bubble.Text + " " +
					Parent.Owner.OwnerPage.Title + " " +
					status.Label;
			}
		}

		public string mailContents {
			get {
				string result = statusChangedAt.ToString();
				result = "Time: " + result + Constants.CrLf;
				result = result + "Service: " + GetDescription() + Constants.CrLf;
				result = result + "Interface: " + Parent.LabelText() + Constants.CrLf;
				result = result + "Node: " + ((Annotation)Parent.Owner).Bubble.Text + Constants.CrLf;
				result = result + "Network: " + Parent.Owner.OwnerPage.Title + Constants.CrLf;
				result = result + "Status changed from " + previousStatus.Label + " to " + status.Label + Constants.CrLf;
				if (lastError != "")
					result = result + "Errorcode: " + lastError + Constants.CrLf;

				result = result + "Sender: " + Program.FullTitle + " at " + Program.LocalHostName + "/" + Program.LocalIpAddress;
				return result;
			}
		}

		public string popupMessage {
			get {
				// Uses the same text as the mail body.
				return mailContents;
			}
		}
	}
}
