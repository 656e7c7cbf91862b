using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Xml;

namespace Lanneria
{
	/// <summary>
	/// Sends ICMP echo requests over one raw socket shared by all probes, and routes each reply by
	/// the identifier field: 1 goes to the probe whose UniqueId is in the sequence field, 2 to the
	/// segment at that index, 3 to the monitor window.
	/// </summary>
	public class IcmpProbe : NetworkService
	{
		const int EchoRequestType = 0x8;
		const int BufferSize = 2048;

		public static bool IsListening;

		public int IcmpDataSize;
		public static byte[] SendBuffer;
		public ushort IcmpId;
		public ushort SequenceNumber;
		public static Socket IcmpSocket;

		public static byte[] ReceiveBuffer;
		public static string[] TypeDescriptions;

		/// <summary>
		/// The sequence number is the service's UniqueId, so a reply can be matched back through
		/// FindByUniqueId.
		/// </summary>
		public IcmpProbe(HostItem IntVar, ushort aId, int theIcmpDataSize, ushort aIcmpId, string aDescr) : base(IntVar, aId, aDescr)
		{
			IcmpDataSize = theIcmpDataSize;
			IcmpId = aIcmpId;
			SequenceNumber = UniqueId;
		}

		public IcmpProbe(string aIpAddress, ushort aIcmpId, ushort aSeqNum) : base(aIpAddress, 0)
		{
			IcmpDataSize = 32;
			IcmpId = aIcmpId;
			SequenceNumber = aSeqNum;
		}

		/// <summary>
		/// Sends one echo request (type 8, code 0, checksum, IcmpId as identifier, SequenceNumber
		/// as sequence, IcmpDataSize filler bytes) to the probe's address on the shared raw socket.
		/// The reply comes back through OnReceiveComplete, which finds the probe by the sequence
		/// number and runs its ClosedCallback.
		/// </summary>
		public override void Fire(VoidCallback aCallbackConnect, VoidCallback aCallbackDataSent, VoidCallback aCallbackDataReceived, VoidCallback aCallbackClosed)
		{
			base.Fire(aCallbackConnect, aCallbackDataSent, aCallbackDataReceived, aCallbackClosed);
			BuildPacket();
			// SendBuffer is shared by all probes, so the send gets its own copy before the next
			// probe builds its packet in it.
			byte[] packet = new byte[8 + IcmpDataSize];
			Array.Copy(SendBuffer, packet, packet.Length);
			try
			{
				// If the send fails here no callback runs; the next tick then reports the poll as
				// timed out.
				IcmpSocket.BeginSendTo(packet, 0, packet.Length, SocketFlags.None, GetEndPoint(), new AsyncCallback(OnSendComplete), null);
			}
			catch (SocketException)
			{
			}
		}

		//The methods are shared, they are the same for all instances of the device

		public static void OnSendComplete(IAsyncResult ar)
		{
			try
			{
				//The sending was complete
				IcmpSocket.EndSendTo(ar);

				//Ready for more Monitoring => start listening again
				lock (ReceiveBuffer)
				{
					if (IsListening)
					{
						// Cleared before BeginReceive, under the lock, so that only the first
						// completed send starts the receive loop; after that OnReceiveComplete keeps
						// it going.
						IsListening = false;
						IcmpSocket.BeginReceive(ReceiveBuffer, 0, BufferSize, SocketFlags.None, OnReceiveComplete, IcmpSocket);
					}
				}				
			}
			catch(SocketException)
			{
			}
			catch(Exception e)
			{
				ErrorLogger.LogError(e);
			}
		}

		public static void OnReceiveComplete(IAsyncResult ar)
		{
			try
			{
				int receivedBytes = IcmpSocket.EndReceive(ar);

				// On a raw ICMP socket the buffer begins with the IPv4 header, so offset 12 is the
				// source address and the ICMP header starts at 20 (this assumes a 20-byte header
				// with no options).
				UInt32 byteIP = System.BitConverter.ToUInt32(ReceiveBuffer, 12);
				string HostIP = "";
				try
				{
					HostIP = new IPAddress(byteIP).ToString();
				}
				catch(Exception ez)
				{
					ErrorLogger.LogError(ez.ToString() + " " + byteIP.ToString());
				}
				byte icmpType = ReceiveBuffer[20];
				// The identifier and sequence are read back with BitConverter in the same byte
				// order BuildPacket wrote them, so no byte swapping is needed.
				UInt16 messageId = System.BitConverter.ToUInt16(ReceiveBuffer, 24);

				if (icmpType == 0)
				{
					UInt16 ID = System.BitConverter.ToUInt16(ReceiveBuffer, 26);
					if (messageId == 1)
					{
						NetworkService m = NetworkService.FindByUniqueId(ID);
						if (m != null)
						{
							// An echo reply counts only when it comes from the address the probe
							// targets, so a stale or stray reply with the same sequence is
							// ignored.
							if (m.GetAddress() == HostIP)
							{
								IcmpProbe i = (IcmpProbe)m;
								
								i.lastReply = "received " + receivedBytes.ToString() + " bytes";
								m.ClosedCallback.Invoke();
							}
						}
					}

					// The discovered list is drawn on the main window's thread, not on this
					// receive thread.
					if (messageId == 2 && ID < Segment.allSegments.Count)
					{
						Segment segment = (Segment) Segment.allSegments[ID];
						string address = HostIP;
						Program.MainForm.BeginInvoke(new VoidCallback(delegate { segment.ResolveNode(address); }));
					}

					if (messageId == 3)
						Program.IcmpMonitorForm.SetReplyText(TypeDescriptions[icmpType] + ", from " + HostIP);
				}
				else if (messageId == 3 & icmpType <= 18)
				{
					Program.IcmpMonitorForm.SetReplyText(TypeDescriptions[icmpType] + ", from " + HostIP);
				}

			}
			catch(Exception e)
			{
				ErrorLogger.LogError(e);
			}
			finally
			{
				//we need to continue listening
				IcmpSocket.BeginReceive(ReceiveBuffer, 0, BufferSize, SocketFlags.None, OnReceiveComplete, IcmpSocket);
			}
			
		}

		//Fills the array that contains the ping itself
		public void BuildPacket()
		{
			//The Icmp packet
			//The Data Field consists of filler to fill IcmpDataSize.
			SendBuffer[0] = EchoRequestType;
			SendBuffer[1] = 0;
			SendBuffer[2] = 0;
			SendBuffer[3] = 0;
			byte[] dataMessageId = BitConverter.GetBytes(IcmpId);
			
			System.Array.Copy(dataMessageId, 0, SendBuffer, 4, 2);
			System.Array.Copy(BitConverter.GetBytes(SequenceNumber), 0, SendBuffer, 6, 2);

				
			// Filler goes from byte 8, so IcmpDataSize may be at most 2000 for the 2008-byte
			// SendBuffer.
			for (int i = 0 ; i < IcmpDataSize; i++)
			{
				SendBuffer[8 + i] = 35;
			}

			//Calculate the check sum

			int ints = 0;
			// Sums 16-bit words over the header and data with the checksum bytes still zero. An
			// odd IcmpDataSize makes the last word take one byte beyond the data, which must be a
			// zero pad and not filler left by a larger earlier packet.
			if (IcmpDataSize % 2 == 1)
				SendBuffer[8 + IcmpDataSize] = 0;
			for(int j = 0 ; j < 8 + IcmpDataSize ; j+= 2)
			{
				ints += Convert.ToInt32(BitConverter.ToUInt16(SendBuffer, j));			
			}
			// Folds the carries back into 16 bits twice; for example 0x2FFFF becomes 0x10001, then
			// 0x10002, and the cast to ushort keeps 0x0002 before the complement.
			ints = (ints >> 16) + (ints & 0xffff);
			ints = ints + (ints >> 16);
			
			byte[] checksum = BitConverter.GetBytes((ushort)~ints);
			Array.Copy(checksum, 0, SendBuffer, 2, 2);
		}

		/// <summary>
		/// Expects the child elements in a fixed order: id, description, context, icmpDataSize.
		/// </summary>
		public static void FromXml(HostItem b, System.Xml.XmlNode n) 
		{
			n = n.FirstChild;
			UInt16 id = Convert.ToUInt16(n.InnerText);

			n = n.NextSibling;
			string d = n.InnerText;

			IcmpProbe c = new IcmpProbe(b, id, 0, 1, d);

			n = n.NextSibling;
			c.context.LoadXml(n); 

			n = n.NextSibling;
			c.IcmpDataSize = System.Convert.ToInt32(n.InnerText);
		}

		public override XmlNode ToXml()
		{
			XmlNode n = base.ToXml();
			n.AppendChild(XmlNodeFactory.CreateElement("icmpDataSize", IcmpDataSize));
			return n;
		}

		static IcmpProbe()
		{
			IsListening = true;
			// 8 header bytes plus up to 2000 data bytes.
			SendBuffer = new byte[2008];

			ReceiveBuffer = new byte[BufferSize];
			TypeDescriptions = new string[19];
			TypeDescriptions[0] = "Icmp echo reply";
			TypeDescriptions[1] = "Icmp type not defined";
			TypeDescriptions[2] = "Icmp type not defined";
			TypeDescriptions[3] = "Icmp Destination unreachable";
			TypeDescriptions[4] = "Icmp source quench";
			TypeDescriptions[5] = "Icmp redirect";
			TypeDescriptions[6] = "Icmp type not defined";
			TypeDescriptions[7] = "Icmp type not defined";
			TypeDescriptions[8] = "Icmp echo request";
			TypeDescriptions[9] = "Icmp router advertisement";
			TypeDescriptions[10] = "Icmp router solicitation";
			TypeDescriptions[11] = "Icmp time exceeded";
			TypeDescriptions[12] = "Icmp parameter problem";
			TypeDescriptions[13] = "Icmp time stamp request";
			TypeDescriptions[14] = "Icmp time stamp reply";
			TypeDescriptions[15] = "Icmp information request";
			TypeDescriptions[16] = "Icmp information reply";
			TypeDescriptions[17] = "Icmp address mask request";
			TypeDescriptions[18] = "Icmp address mask reply";

			IcmpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);
		}
	}
}
