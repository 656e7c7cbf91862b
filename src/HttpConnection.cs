/*
 * Checks that a TCP port accepts connections. Fire opens a stream socket and starts an
 * asynchronous connect to the endpoint from GetEndPoint. OnConnect finishes the connect, reports
 * it, closes at once and reports the close, so no bytes are ever sent. FromXml reads sibling nodes
 * in a fixed order (id, description, context, port), and ToXml appends the port after the base
 * fields.
 */
using System;
using System.Net.Sockets;
using System.Xml;


namespace Lanneria
{
	public class HttpConnection : NetworkService
	{
	
		public HttpConnection (HostItem IntVar, ushort aId, int aPort, string aDescr):
			base(IntVar, aId, aDescr)
		{ 
			Port = aPort;
		}

		public HttpConnection (string aIpAddress, int aPort):
			base(aIpAddress, aPort)
		{ 
			Port = aPort;
		}

		/// <summary>
		/// Releases a socket that Fire left open when the object is collected.
		/// </summary>
		~HttpConnection()
		{
			if (socket!=null)
			{
				if (socket.Connected ) socket.Shutdown(SocketShutdown.Both);
				socket.Close();
			}
		}


		public static void FromXml(HostItem b, XmlNode node)
		{
			node = node.FirstChild;

			ushort id = Convert.ToUInt16 (node.InnerText);
			node = node.NextSibling;
			
			// description is stored in the Tag next to first child

			string description = node.InnerText ;

			// The 80 given here is replaced by the stored port a few lines below.
			HttpConnection s1 = new HttpConnection(b, id, 80, description);
			node = node.NextSibling ;
			s1.context.LoadXml(node);
			// Port
			node = node.NextSibling ;
			s1.Port = Convert.ToInt32(node.InnerText );
			

		}
		
		public override XmlNode ToXml()
		{
		
			XmlNode x1 = base.ToXml();
			
			x1.AppendChild(XmlNodeFactory.CreateElement("port",Port));
			return x1;
		}

		public override void Fire(VoidCallback aCallbackConnect, VoidCallback aCallbackDataSent, VoidCallback aCallbackDataReceived, VoidCallback aCallbackClosed)
		{
			base.Fire (aCallbackConnect, aCallbackDataSent, aCallbackDataReceived, aCallbackClosed);
			socket= new Socket(AddressFamily.InterNetwork,SocketType.Stream, ProtocolType.Tcp	);
			try
			{
				socket.BeginConnect(GetEndPoint(), new AsyncCallback(OnConnect), socket); 
			}
			catch(SocketException)
			{
				// No callback runs; the next tick reports the poll as timed out.
				socket.Close();
			}
		
		}
		
		public void OnConnect(IAsyncResult b)
		{
			try
			{
				// EndConnect runs only after Connected is true; a refused connect goes to the else
				// branch instead.
				if (socket.Connected)
				{
					socket.EndConnect(b);
					ConnectCallback();
					// Closing right after the connect means only reachability is measured.
					socket.Close();
					ClosedCallback();

				}
				else
				{
					// A failed connect runs no callback; the next tick reports the poll as timed out.
					((Socket)b.AsyncState).Close();
				}
			
			}
			catch (Exception e)
			{
				ErrorLogger.LogError(e);
			}
		}

	}
}
