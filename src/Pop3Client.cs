using System;
using System.Net.Sockets;
using System.Collections;
using System.Xml;
using System.Text;

namespace Lanneria
{
	/// <summary>
	/// Walks a fixed command queue over TCP and sends one command after each server reply.
	/// </summary>
	public class Pop3Client:NetworkService
	{
		public string UserId;
		public string Password;
		private ArrayList commands=new ArrayList();
		
		public Pop3Client (HostItem aNodeInt, ushort aId,  int aPort, string aDescr):
		base(aNodeInt, aId, aDescr)
		{
			Port = aPort;
		}

		public Pop3Client (string aIpAddress, int aPort):
		base(aIpAddress, aPort)
		{ 
			Port = aPort;
		}

		/*  POP3 commands:
			
		Minimal POP3 Commands:

		USER name         valid in the AUTHORIZATION state
		PASS string        valid in the AUTHORIZATION state

		STAT              valid in the TRANSACTION state
		LIST [msg]        valid in the TRANSACTION state
		RETR msg          valid in the TRANSACTION state
		DELE msg          valid in the TRANSACTION state
		NOOP              valid in the TRANSACTION state
		RSET              valid in the TRANSACTION state
		QUIT              valid in the TRANSACTION state
		*/


		public override  void Fire(VoidCallback aCallbackConnect, VoidCallback aCallbackDataSent, VoidCallback aCallbackDataReceived,VoidCallback aCallbackClosed)
		{
			// The queue is rebuilt before every poll, so each poll starts with USER, PASS and QUIT
			// and uses the current UserId and Password.
			BuildCommands();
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
			try
			{
				if (socket.Connected)
				{
				
					socket.EndConnect(b);
				
					ConnectCallback();
		
					// The first receive waits for the server greeting; USER is sent only in answer
					// to it.
					socket.BeginReceive ( receiveBuffer, 0, ReceiveBufferSize, SocketFlags.None, new AsyncCallback(OnReceive), null ) ;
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

		public void OnReceive(IAsyncResult b) // when receive info
		{
					
			try
			{

				int p = socket.EndReceive(b);
							
				lastReply = Encoding.ASCII.GetString(receiveBuffer,0,p);
				// "-ERR" may appear anywhere in the reply. Only the first failure is kept, because
				// lastError must still be empty.
				if (lastReply.IndexOf("-ERR")>=0 && lastError == "") lastError = lastReply;
				DataReceivedCallback();

				// A full session takes four replies: greeting → user, reply → pass, reply → quit,
				// reply → close. An empty queue means the reply to quit has arrived.
				if (commands.Count > 0)
				{
					extraInfo = (string)commands[0];
					DataSentCallback();
					byte[] aIn = System.Text.Encoding.ASCII.GetBytes((string)commands[0] + Constants.CrLf);
					// The command leaves the queue before the send, so the next reply moves on to
					// the following command.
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

		private void BuildCommands()
		{
			commands.Clear();                                         
			commands.Add("user " + UserId);
			commands.Add("pass " + Password);
			commands.Add("quit");
		}

		/// <summary>
		/// Reads id, description, context, port, userId and password in that order, the same order
		/// ToXml writes them after the base nodes. The port 0 passed to the constructor is
		/// replaced.
		/// </summary>
		public static void FromXml(HostItem b, XmlNode node)
		{
			node = node.FirstChild;
	
			ushort id = Convert.ToUInt16 (node.InnerText);
			node = node.NextSibling ;
			
			// description is stored in the Tag next to first child

			string description = node.InnerText ;

			Pop3Client s1 = new Pop3Client(b, id, 0, description) ;
			node = node.NextSibling ;
			s1.context.LoadXml(node);

			// read port number, user id and password

			node = node.NextSibling ;
			s1.Port = Convert.ToInt32(node.InnerText ) ;
			node = node.NextSibling ;
			s1.UserId = node.InnerText ;
			node = node.NextSibling ;
			s1.Password = node.InnerText ;
			
		}

		public override XmlNode ToXml()
		{
			XmlNode x1 = base.ToXml();
		
			x1.AppendChild(XmlNodeFactory.CreateElement("port",Port));
			x1.AppendChild(XmlNodeFactory.CreateElement("userId",UserId));
			x1.AppendChild(XmlNodeFactory.CreateElement("password",Password));
			return x1;
		}
		
	}
}
