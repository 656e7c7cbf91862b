using System;
using System.Collections;
using System.Net;
using System.Text;
using System.Xml;
using System.Net.Sockets;
using System.Windows.Forms;
namespace Lanneria
{
    public class HttpServer
    {
        protected const int BufferSize = 1000;

        public bool IsEnabled;

        public Socket Listener;

        public Socket ClientSocket;

        public string RequestText;

        public int PortNumber = 80;

        private int backlog = 5;
		
		protected byte[] ReceiveBuffer = new byte[BufferSize];
		public static ArrayList ActiveClients = ArrayList.Synchronized(new ArrayList());
		
		public HttpServer()
		{
			
		}
		
		public void ApplySettings()
		{
			if(IsEnabled)
				Start();
			else
				Stop();
		}
		
		/// <summary>
		/// The port comes first and then enabled, stored as 0 or 1. Reading them also starts or
		/// stops the server.
		/// </summary>
		public void LoadFromXml(XmlNode node)
		{
			try
			{
				node = node.FirstChild;
				PortNumber = Convert.ToInt32(node.InnerXml);
				node = node.NextSibling;
				IsEnabled = Convert.ToBoolean(Convert.ToInt32(node.InnerXml));
				ApplySettings();
			}
			catch (Exception ex)
			{
				ErrorLogger.LogError(ex);
			}
		}

		public XmlNode SaveToXml()
		{
			XmlNode b = XmlNodeFactory.CreateElement("httpProperties", "");
			b.AppendChild(XmlNodeFactory.CreateElement("portNumber", PortNumber));
			b.AppendChild(XmlNodeFactory.CreateElement("enabled", IsEnabled));
			return b;
		}
		
		public void Start()
		{
			// Closes any earlier listener first, so calling this again rebinds on the current
			// port.
			Stop();
			Listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				Listener.Bind(new IPEndPoint(IPAddress.Any, PortNumber));
				Listener.Listen(backlog);
				Listener.BeginAccept(new AsyncCallback(OnAccept), Listener);
			}
			catch (Exception)
			{
				string message = "Cannot use port number " + PortNumber.ToString() + " as the HTTP service port. Port is probably in use by another application. You may change the port number in Options | Model Properties | Http.";
				MessageBox.Show(message, "Lanneria", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

        public void OnAccept(System.IAsyncResult b)
        {
            try
            {
                // The listener that took this connection; Start may have put a new one in Listener.
                Socket listener = (Socket)b.AsyncState;
                // Accepting again first keeps the server taking new connections, also when this
                // one fails; a listener closed by Stop refuses it, and accepting ends there.
                listener.BeginAccept(new AsyncCallback(OnAccept), listener);
                Socket client = listener.EndAccept(b);
                ClientSocket = client;
                ActiveClients.Add(client);
                // Each client gets its own buffer, handed to OnReceive with its socket, so
                // overlapping requests (a browser loads the frames at once) keep their own data.
                byte[] buffer = new byte[BufferSize];
                client.BeginReceive(buffer, 0, BufferSize, SocketFlags.None, new AsyncCallback(OnReceive), new object[] { client, buffer });
            }
            catch (Exception)
            {
            }
        }

		public void OnReceive(IAsyncResult b)
		{
            object[] state = (object[])b.AsyncState;
            Socket client = (Socket)state[0];
            try
            {
                int received = client.EndReceive(b);
                string request = Encoding.ASCII.GetString((byte[])state[1], 0, received);
                RequestText = request;
                // Greater than 0 because a request line never starts with "HTTP". Nothing
                // received (the client closed) or no request: no reply comes, so close here.
                if(request.IndexOf("HTTP") > 0)
					ProcessRequest(client, request);
                else
                {
                    ActiveClients.Remove(client);
                    client.Close();
                }
            }
			catch (Exception ex)
			{
				ErrorLogger.LogError(ex);
				ActiveClients.Remove(client);
				client.Close();
			}
		}
		
		public void Stop()
		{
			if(Listener != null)
				Listener.Close();
		}

        /// <summary>
        /// A path like "/HomePictMode2.html" splits into target "Home", mode "PictMode" and page
        /// index 2. Anything else falls back to "HomePictMode0.html".
        /// </summary>
        public void ProcessRequest(Socket b, string request)
        {
            Page page;
            int pageIndex;
            string mode = "";
            int slash = request.IndexOf("/");
            int end = request.IndexOf("HTTP");
            // Only a "Mode" in the requested path counts, not one in the headers after it
            // (a browser's Sec-Fetch-Mode).
            int modePos = request.IndexOf("Mode");
            string fileName = "HomePictMode0.html";
            // Slash at index 4 means the request starts with "GET /".
            if(slash == 4 && end >= 0 && modePos >= 0 && modePos < end)
				fileName = request.Substring(slash + 1, end - slash - 1);
            // Removes four more characters before "Mode", the "Pict", "Text" or "Data" part,
            // leaving the target.
            string target = fileName.Substring(0, fileName.IndexOf("Mode") - 4);
            if(fileName.IndexOf("PictMode") != -1)
				mode = "PictMode";
            if(fileName.IndexOf("TextMode") != -1)
				mode = "TextMode";
            if(fileName.IndexOf("DataMode") != -1)
				mode = "DataMode";
            int numberStart = fileName.IndexOf("Mode") + 4;
            int dot = fileName.IndexOf(".");
            string number = fileName.Substring(numberStart, dot - numberStart);
            if(IntegerType.Validate(number))
				pageIndex = Convert.ToInt32(number);
            else
				pageIndex = 0;
            // An index out of range serves page 0. Page.Pages must hold at least one page.
            if(pageIndex < Page.Pages.Count)
				page = (Page)Page.Pages[pageIndex];
            else
				page = (Page)Page.Pages[0];
            if(target == "Home" || target == "WindowLeft" || target == "WindowRight" || target == "WindowTop")
				new MainPageHandler(false, b, target, mode, pageIndex, page);
            if(!(target == "GetPict"))
				return;
            new ImageResponder(false, b, target, mode, pageIndex, page);
        }
    }
}
