using System;
using System.Net.Sockets;
using System.Collections;
using System.Xml;

namespace Lanneria
{
	public partial class SmtpClient : NetworkService
	{
		public MailMessage Message ;
		private ArrayList commands=new ArrayList();
	
		/// <summary>
		/// Message is always a new MailMessage filled from aMail and never the caller's instance.
		/// </summary>
		public SmtpClient (HostItem IntVar, MailMessage aMail, ushort aId, string aDescr, int aPort):
			base(IntVar, aId, aDescr)
		{
			Message = new MailMessage();
			Message.CopyFrom(aMail); 
			Port = aPort;
		}

		public SmtpClient (string aIpAddress, int aPort, MailMessage aMail):
			base(aIpAddress, aPort)
		{ 
			Message = new MailMessage();
			Message.CopyFrom(aMail);
			Port = aPort;
		}
		
		/// <summary>
		/// HELO and MAIL FROM come from Message, while recipients, headers and body come from b.
		/// Fire passes Message, so both are the same object.
		/// </summary>
		private void BuildCommands(MailMessage b)
		{
			commands.Clear();
			commands.Add("HELO " + Message.Greeting);
			commands.Add("MAIL FROM:<"+ Message.Address + ">");

			int i;
			string text;
			// add all the RCPT TO; recipients count from 1
			for (i=1; i<=b.Recipients.Count; i++)   
			{
				// Blank recipients get no RCPT TO. Recipients are numbered from 1, up to and
				// including Count.
				if(b.Recipients.GetItem(i).ToString().Trim() != "")
				{
					commands.Add("RCPT TO:<"+ b.Recipients.GetItem(i) + ">");
				}
			}

			commands.Add("DATA");

			// With recipients a@x and b@y, the headers are "SUBJECT:s", "To: <a@x>, <b@y>" and
			// "FROM: <f>", joined by LineFeed, followed by the body.
			text = "SUBJECT:" + Message.Subject;
			if (b.Recipients.Count!=0)
			{
				text = text + Constants.LineFeed + "To: <" + b.Recipients.GetItem(1) + ">";
			}
			for (i=2; i<= b.Recipients.Count; i++)
			{
				if (b.Recipients.GetItem(i).Trim() != "")
					text = text + ", <" + b.Recipients.GetItem(i) + ">" ;
			}
			text = text + Constants.LineFeed + "FROM: <" + b.Address + ">";
			// A body line that starts with a dot gets a second one, so no line ends DATA early.
			text = text + (Constants.ParagraphBreak + b.Body.ToString()).Replace(Constants.LineFeed + ".", Constants.LineFeed + "..") + Constants.CrLf + ".";
			// The whole message is one queue item: the reply to DATA sends it, and the reply after
			// its closing "." triggers QUIT. The CrLf added on send completes that "." line.
			commands.Add(text);
			commands.Add("QUIT");
		}

		public override void Fire(VoidCallback aCallbackConnect, VoidCallback aCallbackDataSent, VoidCallback aCallbackDataReceived,VoidCallback aCallbackClosed)
		{
			// The queue is rebuilt on every poll, because each session empties it.
			BuildCommands(Message);
			base.Fire (aCallbackConnect, aCallbackDataSent, aCallbackDataReceived,aCallbackClosed);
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

			if (socket.Connected)
			{
				socket.EndConnect(b);
				
				ConnectCallback();
		
				socket.BeginReceive ( receiveBuffer, 0, ReceiveBufferSize, SocketFlags.None, new AsyncCallback(OnReceive), null ) ;
			}
			else
			{
				// A failed connect runs no callback; the next tick reports the poll as timed out.
				((Socket)b.AsyncState).Close();
			}
		
		}

		public void OnReceive(IAsyncResult b) // when receive info
		{
			try
			{
				int p = socket.EndReceive(b);

				lastReply = System.Text.Encoding.ASCII.GetString(receiveBuffer,0,p);
				// Reply codes 4xx and 5xx are failures; the first one is kept as the error.
				if ((lastReply.StartsWith("4") || lastReply.StartsWith("5")) && lastError == "") lastError = lastReply;
				DataReceivedCallback();

				// Each reply is answered with the next command; after the reply to QUIT the session
				// is done.
				if (commands.Count > 0)
				{
					extraInfo = (string)commands[0];
					DataSentCallback();
					byte[] aIn = System.Text.Encoding.ASCII.GetBytes((string)commands[0] + Constants.CrLf);
					commands.RemoveAt(0);
					socket.BeginSend ( aIn, 0, aIn.Length, SocketFlags.None, new AsyncCallback(OnSend), null ) ;
				} else
				{
					socket.Close();
					ClosedCallback();
				}
			}
			catch (Exception e)
			{
				ErrorLogger.LogError(e);
			}
		}

		public void OnSend(IAsyncResult b) // data has been sent
		{  // ignore it. wait for data received
			// A server that closed the connection (a 421 reply) makes EndSend throw on this pool
			// thread; it is logged, and the next tick reports the poll as timed out.
			try
			{
				socket.EndSend(b);
				socket.BeginReceive ( receiveBuffer, 0, ReceiveBufferSize, SocketFlags.None, new AsyncCallback(OnReceive), null ) ;
			}
			catch (Exception e)
			{
				ErrorLogger.LogError(e);
			}
		}


		/// <summary>
		/// Reads id, description, context, port and then the mail node, matching ToXml. The port 25
		/// passed to the constructor is replaced.
		/// </summary>
		public static void FromXml(HostItem b, XmlNode node)
		{
			node = node.FirstChild;
			ushort id = Convert.ToUInt16 (node.InnerText);

			node = node.NextSibling ;
			
			// description is stored in the Tag next to first child
			string description = node.InnerText ;
		
			SmtpClient s1 = new SmtpClient(b, new MailMessage(), id, description, 25) ;
			node = node.NextSibling ;
			s1.context.LoadXml(node);
				
			// read port number
			node = node.NextSibling ;
			s1.Port = Convert.ToInt32(node.InnerText );
			
			// now mail is stored in the tag next to this 
			node = node.NextSibling ;
			s1.Message.LoadFromXml(node);
		}


		public override XmlNode ToXml()
		{
			XmlNode x1 = base.ToXml();

			x1.AppendChild(XmlNodeFactory.CreateElement("port",Port));

			x1.AppendChild(Message.SaveToXml());

			return x1;
		}

	}

}
