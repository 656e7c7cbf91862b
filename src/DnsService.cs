/*
 * Checks a DNS server by sending one UDP query for the name in Lookup and judging the reply by its
 * response code and answer count. Fire builds and sends the query, OnSendCompleted waits for the
 * reply, and OnReceiveCompleted records the outcome and runs the callbacks that the base Fire
 * stored. ToXml and LoadFromXml write and read the same child order.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Xml;

namespace Lanneria
{
	/// <summary>DNS lookup service</summary>
	public class DnsService : NetworkService
	{
		/// <summary>
		/// Name written into the query by Fire.
		/// </summary>
		public string Lookup;
		/// <summary>
		/// Sets the query's recursion flag; it is saved as its own XML element.
		/// </summary>
		public bool RecursionDesired;

		/// <summary>background constructor</summary>
		public DnsService(HostItem IntVar, ushort aId, string aLookup, string aDescr) : base(IntVar, aId, aDescr)
		{
			Port = 53;
			Lookup = aLookup;
		}

		/// <summary>constructor</summary>
		public DnsService(string aIpAddress, int aPort, string aLookup) : base(aIpAddress, aPort)
		{
			Port = 53;
			Lookup =
				aLookup;
		}

		public override XmlNode ToXml()
		{
			XmlNode xmlNode = base.ToXml();
			{
				// These two elements follow the three written by the base ToXml, and LoadFromXml
				// reads them back by that position.
				xmlNode.AppendChild(XmlNodeFactory.CreateElement("lookUp", Lookup));
				xmlNode.AppendChild(XmlNodeFactory.CreateElement("recursionDesired", RecursionDesired));
			}
			return xmlNode;
		}

		/// <summary>
		/// Children are read by position, in the order ToXml writes them: uniqueId, description,
		/// context settings, lookup name, recursion flag. The constructor has already added the
		/// service to the host and to Instances, so if a later read throws, the error is logged and
		/// the service stays registered with whatever fields were already set.
		/// </summary>
		public static void LoadFromXml(HostItem b, XmlNode node)
		{
			try {
				node = node.FirstChild;
				string buff = node.InnerText;
				ushort uniqueId = Convert.ToUInt16(buff);
				node = node.NextSibling;
				string descrToken = node.InnerText;
				DnsService service = new DnsService(
					b,
					uniqueId,
					"aLookup",
					descrToken
					);
				node = node.NextSibling;
				service.context.LoadXml(node);
				node = node.NextSibling;
				service.Lookup = node.InnerText;
				node = node.NextSibling;
				// The flag is stored as an integer, so "0" gives false and any other number gives
				// true.
				service.RecursionDesired = Convert.ToBoolean(Convert.ToInt32(node.InnerText));
			}
			catch (Exception ae) {
				ErrorLogger.LogError(ae);
			}
		}

		public override void Fire(VoidCallback aCallbackConnect, VoidCallback aCallbackDataSent, VoidCallback aCallbackDataReceived, VoidCallback aCallbackClosed)
		{
			base.Fire(aCallbackConnect, aCallbackDataSent, aCallbackDataReceived, aCallbackClosed);
			// Each probe opens a new UDP socket, and the reply is read from this same socket.
			socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

			DnsMessage message = new DnsMessage();
			message.SetRecursionDesired(RecursionDesired);
			message.SetName(Lookup);
			message.WriteMessage();
			try {
				// If sending throws, no callback follows and the service stays connecting. The
				// next Connect on a poll minute then counts the probe as failed and sets Down.
				socket.BeginSendTo(message.GetBuffer(), 0, message.GetPosition(), SocketFlags.None, GetEndPoint(), new AsyncCallback(OnSendCompleted), null);
			}
			catch (SocketException) {
			}
		}


		public void OnSendCompleted(IAsyncResult b)
		{
			try {
				socket.EndSend(b);
				// The reply goes into the shared 1024-byte receiveBuffer. Any exception here is
				// swallowed, which leaves the probe pending like a timeout.
				socket.BeginReceive(receiveBuffer, 0, ReceiveBufferSize, SocketFlags.None, new AsyncCallback(OnReceiveCompleted), null);
			}
			catch (Exception) {
			}
		}

		public void OnReceiveCompleted(IAsyncResult b)
		{
			try {
				socket.EndReceive(b);
				DnsMessage message = new DnsMessage(receiveBuffer);
				// An empty response-code text means success. A successful reply with no answer
				// records is still turned into an error, so FireCallbackClosed sets Error rather
				// than Up.
				lastError = message.GetResponseCodeText();
				if (lastError == "" && message.GetAnswerCount() == 0) lastError = "no answer records";
				lastReply = message.Describe();

				// FireCallbackClosed decides Up or Error from lastError, so lastError must be set
				// before these calls.
				DataReceivedCallback();
				ClosedCallback();
			}
			catch (Exception) {
			}
		}
	}
}
