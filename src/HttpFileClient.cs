using System;
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Xml;
namespace Lanneria
{
	public partial class HttpFileClient : NetworkService
	{
		
		/// <summary>
		/// Marks the end of a chunked HTTP body: a zero-length chunk framed by CR LF on both sides.
		/// </summary>
		private static String ChunkTerminator = Constants.CrLf + "0" + Constants.CrLf;
        public static bool IsEnabled = true;
		
		public String FileName;
	    private HttpResponseParser responseParser;

        private bool fired;

        public HttpFileClient(HostItem aNodeInt, ushort aId, String aDescr, int aPort, String aGet): base(aNodeInt, aId, aDescr)
        {
            Port = aPort;
            FileName = aGet;
		}
		
		public HttpFileClient(String aIpAddress, int aPort, String aGet, HostItem aNodeInt) : base(aIpAddress, aPort)
		{
            Port = aPort;
            FileName = aGet;
            Host = aNodeInt;
        }

        /// <summary>
        /// Children are read by position, not by name: id, description, context, port, file name,
        /// in that order. Reordering the saved XML breaks loading.
        /// </summary>
        public static void ReadFromXml(HostItem host, System.Xml.XmlNode node)
        {
            node = node.FirstChild;
            ushort id = Convert.ToUInt16(node.InnerText);
            node = node.NextSibling;
            string descr = node.InnerText;
            // Port 80 and an empty file name are placeholders, overwritten below from the port and
            // file name nodes.
            HttpFileClient client = new HttpFileClient(host, id, descr, 80, "");
            node = node.NextSibling;
            client.context.LoadXml(node);
            node = node.NextSibling;
            client.Port = Convert.ToInt32(node.InnerText);
            node = node.NextSibling;
            client.FileName = node.InnerText;
        }

        public override XmlNode ToXml()
        {
            XmlNode b = base.ToXml();
            b.AppendChild(XmlNodeFactory.CreateElement("port", Port));
            b.AppendChild(XmlNodeFactory.CreateElement("fileName", FileName));
            return b;
        }

        public override void Fire(VoidCallback aCallbackConnect, VoidCallback aCallbackDataSent, VoidCallback aCallbackDataReceived, VoidCallback aCallbackClosed)
        {
            // Cleared before the base call so a reply from an earlier poll is never reported for
            // this one.
            lastReply = "";
            base.Fire(aCallbackConnect, aCallbackDataSent, aCallbackDataReceived, aCallbackClosed);
            fired = true;
            // A fresh socket per poll; BeginConnect reports its outcome through OnConnected.
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.BeginConnect(GetEndPoint(), new AsyncCallback(OnConnected), socket);
            }
            catch (SocketException)
            {
            }
        }

        public void OnConnected(System.IAsyncResult b)
		{
			// A failed connect sends no request and calls no further callback.
			if (socket.Connected)
			{
			    socket.EndConnect(b);
			    ConnectCallback();
			    // Request line and Host header only, ended by a blank line; the Host header is
			    // required for HTTP/1.1.
			    string request = "GET " + FileName + " HTTP/1.1" + Constants.LineFeed + "Host: " + Host.HostName + Constants.ParagraphBreak;
			    byte[] data = Encoding.ASCII.GetBytes(request);
			    socket.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(OnRequestSent), null);
			}
		}
		
		public void OnRequestSent(System.IAsyncResult b)
		{
            socket.EndSend(b);
            // Reads at most 1024 bytes per receive into receiveBuffer.
            socket.BeginReceive(receiveBuffer, 0, 1024, SocketFlags.None, new AsyncCallback(OnDataReceived), null);
        }
	}
}
