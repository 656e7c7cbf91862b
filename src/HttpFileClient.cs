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

        /// <summary>
        /// The host item the request is for; its label, the IP address, goes in the Host header.
        /// </summary>
        public HostItem Host;

        /// <summary>
        /// The answer gathered so far by OnDataReceived.
        /// </summary>
        private MemoryStream answer = new MemoryStream();

        public HttpFileClient(HostItem aNodeInt, ushort aId, String aDescr, int aPort, String aGet): base(aNodeInt, aId, aDescr)
        {
            Port = aPort;
            FileName = aGet;
            Host = aNodeInt;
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
            answer.SetLength(0);
            // A fresh socket per poll; BeginConnect reports its outcome through OnConnected.
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.BeginConnect(GetEndPoint(), new AsyncCallback(OnConnected), socket);
            }
            catch (SocketException)
            {
                // No callback runs; the next tick reports the poll as timed out.
                socket.Close();
            }
        }

        public void OnConnected(System.IAsyncResult b)
		{
			// A failed connect sends no request and calls no further callback; its socket is closed.
			if (socket.Connected)
			{
			    socket.EndConnect(b);
			    ConnectCallback();
			    // Request line and Host header only, ended by a blank line; the Host header is
			    // required for HTTP/1.1.
			    string request = "GET " + FileName + " HTTP/1.1" + Constants.LineFeed + "Host: " + Host.LabelText() + Constants.ParagraphBreak;
			    byte[] data = Encoding.ASCII.GetBytes(request);
			    socket.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(OnRequestSent), null);
			}
			else
			    ((Socket)b.AsyncState).Close();
		}
		
		public void OnRequestSent(System.IAsyncResult b)
		{
            socket.EndSend(b);
            // Reads at most 1024 bytes per receive into receiveBuffer.
            socket.BeginReceive(receiveBuffer, 0, ReceiveBufferSize, SocketFlags.None, new AsyncCallback(OnDataReceived), null);
        }

        /// <summary>
        /// Gathers the answer over as many receives as it takes: up to Content-Length bytes after
        /// the header, up to the last (zero-length) chunk, or until the server closes. Only the
        /// whole answer is judged: a status outside 100 to 399 becomes the error, which makes the
        /// service go to Error; otherwise it goes Up.
        /// </summary>
        public void OnDataReceived(System.IAsyncResult b)
        {
            try
            {
                int count = socket.EndReceive(b);
                // Only the poll that was fired reports; a late receive after it ended is dropped.
                if (!fired)
                    return;
                answer.Write(receiveBuffer, 0, count);
                // A count of zero means the server closed the connection, which ends any answer.
                if (count > 0 && !IsAnswerComplete())
                {
                    socket.BeginReceive(receiveBuffer, 0, ReceiveBufferSize, SocketFlags.None, new AsyncCallback(OnDataReceived), null);
                    return;
                }
                fired = false;
                socket.Close();

                byte[] whole = answer.ToArray();
                lastReply = Encoding.ASCII.GetString(whole);
                responseParser = new HttpResponseParser(whole);
                if (responseParser.Body != "")
                    lastError = responseParser.Body;
                DataReceivedCallback();
                ClosedCallback();
            }
            catch (Exception e)
            {
                ErrorLogger.LogError(e);
            }
        }

        /// <summary>
        /// Reads the header once it has arrived in full to see how the body ends; the parser keeps
        /// the Content-Length value in its ContentLength field.
        /// </summary>
        private bool IsAnswerComplete()
        {
            byte[] received = answer.ToArray();
            string text = Encoding.ASCII.GetString(received);
            int headerEnd = text.IndexOf(Constants.ParagraphBreak);
            if (headerEnd < 0)
                return false;
            int bodyStart = headerEnd + Constants.ParagraphBreak.Length;

            HttpResponseParser header = new HttpResponseParser(Encoding.ASCII.GetBytes(text.Substring(0, bodyStart)));
            if (header.BodyMode == HttpResponseParser.ModeContentLength)
                return received.Length - bodyStart >= header.ContentLength;
            // The last chunk "0" follows the CR LF that ends the chunk before it (or the header),
            // and an empty line ends the answer.
            if (header.BodyMode == HttpResponseParser.ModeChunked)
                return text.IndexOf(ChunkTerminator + Constants.CrLf, headerEnd) >= 0;
            return false;
        }
	}
}
