/*
 * Sends one SNMP request over UDP and reports the reply. Fire builds an SnmpPacket from Version,
 * Community, the object id joined to the instance, and the request type. It encodes the packet and
 * sends it. OnRequestSent then waits for a datagram in receiveBuffer. OnResponseReceived decodes
 * that datagram, sets lastError and lastReply, and raises the data-received and closed callbacks
 * in that order. Version and Community come from the parent's owner when there is a Parent, and
 * from constructor values otherwise. FromXml reads id, description, context, object id, instance
 * and priority from consecutive siblings.
 */
using System;
using System.Net.Sockets;
using System.Xml;

namespace Lanneria
{
	public class SnmpClient : NetworkService
	{
		public System.Net.EndPoint RemoteEndPoint;
		public string ObjectId; 
		public string Instance; // variable name. managed object within host managed object domain
		private int pduRequest;
		private string community;
		/// <summary>
		/// Only the second constructor sets this and community; they are read only when Parent is
		/// null.
		/// </summary>
		private int version;
		public SnmpPacket Pdu;
	
		public SnmpClient (HostItem IntVar, ushort aId, string aObjectId, string aInstance, string aDescr, int aPduRequest):
			base(IntVar, aId, aDescr)
		{
			Instance = aInstance;
			ObjectId = aObjectId;
			pduRequest = aPduRequest;
			Port = 161; // default port for SNMP messages
		}

		public SnmpClient (string aIpAddress, int aPort, string aObjectId, string aInstance, int aPduRequest,string aCommString,int aVersion):
			base(aIpAddress, aPort)
		{  
			Instance = aInstance;
			ObjectId = aObjectId;
			pduRequest = aPduRequest;
			community = aCommString;
			version = aVersion;
			Port = 161; // default port for SNMP messages

		}

		public override void Fire(VoidCallback aCallbackConnect, VoidCallback aCallbackDataSent, VoidCallback aCallbackDataReceived, VoidCallback aCallbackClosed)
		{
			base.Fire (aCallbackConnect, aCallbackDataSent, aCallbackDataReceived, aCallbackClosed);
			

			RemoteEndPoint = GetEndPoint();
			socket= new Socket(AddressFamily.InterNetwork,SocketType.Dgram, ProtocolType.Udp);
			
			// The object id and instance are joined with a dot, so "1.3.6.1.2.1.1.3" and "0" give
			// "1.3.6.1.2.1.1.3.0".
			Pdu = new SnmpPacket(Version, Community, ObjectId + "." + Instance, pduRequest);

			Pdu.Encode();
			try
			{
				// send 'request' type message now to target node
				socket.BeginSendTo(Pdu.GetBuffer(), 0, Pdu.GetPosition(),  SocketFlags.None, GetEndPoint(), new AsyncCallback(OnRequestSent), socket);
			}
			catch(SocketException)
			{
			}
		}

		public void OnRequestSent(IAsyncResult result) // data has been sent
		{  
			
			try // do nothing except wait for data received
			{
				
				socket.EndSend(result);
				// At most 1024 bytes of the reply are read, and RemoteEndPoint is updated to the
				// sender's address.
				socket.BeginReceiveFrom ( receiveBuffer, 0, 1024, SocketFlags.None,ref RemoteEndPoint, new AsyncCallback(OnResponseReceived), socket ) ;
				
				// now successfully sent management information to agent so wait for 
				// the info in response PDU
			}
			catch (Exception)
			{
			}
			
		}

		public void OnResponseReceived(IAsyncResult result) // when receive info
		{
			try
			{
				socket.EndReceiveFrom(result, ref RemoteEndPoint );

				Pdu = new SnmpPacket(receiveBuffer); // new packet from the received data
			
				if (Pdu.ErrorStatus==0)
				{
					lastError =  "";
				} else
				{
					// The error status indexes ErrorNames directly. A status outside that table
					// throws, the empty catch swallows it, and no callback runs.
					lastError =  SnmpPacket.ErrorNames[Pdu.ErrorStatus]; 
				}
				
				lastReply = Pdu.Describe();

				DataReceivedCallback();
				// UDP keeps no connection open, so the close is reported as soon as the reply is
				// handled.
				ClosedCallback();

				
			}
			catch (Exception)
			{
				// can blow up sometimes because of the nature of UDP
			}
		
		}


		public static void FromXml(HostItem b, XmlNode node)
		{
			node = node.FirstChild;
			ushort id = Convert.ToUInt16(node.InnerText);

			node = node.NextSibling ;
			SnmpClient s1 = new SnmpClient(b, id, "", "", node.InnerText, BerEncoder.ContextSpecific0) ;

			node = node.NextSibling ;
			s1.context.LoadXml(node);
			
			node = node.NextSibling ;
			s1.ObjectId = node.InnerText; 
			
			node = node.NextSibling ;
			s1.Instance = node.InnerText;
		
			node = node.NextSibling ;
			s1.priority = Convert.ToInt32(node.InnerText ) ;


		}


		public override XmlNode ToXml()
		{
		
			XmlNode x1 = base.ToXml();
			 
			
			x1.AppendChild(XmlNodeFactory.CreateElement("objectId",ObjectId));
			x1.AppendChild(XmlNodeFactory.CreateElement("instance",Instance));
			x1.AppendChild(XmlNodeFactory.CreateElement( "graphType",priority));
		
			return x1;
		}


		 protected override void OnReplySetResponse(string t)
		 {
			 try
			 {
				 if (lastError ==  "")
				 {
					string s4 = Pdu.Value;
					// A value starting with a dot gets a leading 0, so ".5" becomes "0.5" before
					// its field is read.
					if ( s4.IndexOf(".")==0 ) 
					{
						string s1 = "0" + s4 ;
						s4 = s1;
					}
					// A field that is not a whole number makes Convert throw, which ends in
					// ResponseTime -1.
					s4 = TextUtils.ReadField(s4,1, ".");
					ResponseTime =Convert.ToInt64(s4);

				}  else 
				 {
					 // -1 marks a reply that carried an error.
					 ResponseTime = -1;
				 }
			 }
			 catch(Exception bin)
			 {
				 ResponseTime = -1;
				 ErrorLogger.LogError(bin);
			 }
			 
		 }


		public int Version
		{
			get
			{
				// The parent's owner is cast to Annotation, and the cast throws if the owner is
				// another type.
				return Parent == null ? version : ((Annotation)Parent.Owner).SnmpVersion;
			}
		}

		public string Community
		{
			get
			{
				return Parent == null ? community : ((Annotation)Parent.Owner).CommunityString;
			}
		}

	}
}
