/*
 * Holds mail settings and mail messages with named recipient lists, converts them to and from XML,
 * and builds and parses DNS messages in a byte buffer. Recipient lists are read into
 * Program.MibLoader.ObjectTree. MailSettings stores its chosen list only as an index into that
 * collection, so the lists must be loaded before the settings that refer to them, and SaveToXml
 * finds the index again with IndexOf. DnsMessage extends DnsBuffer. Its one Position cursor is
 * shared by the header, question and record objects, which read and write through their Message
 * back-reference, so the sections must be handled in wire order.
 */
namespace Lanneria {

	using System; 
	using System.Text;
	using System.Windows.Forms;
	using System.Xml;
	using System.Collections;

        public class MailSettings : EmailMessage {
                /// <summary>
                /// Refers to an entry of Program.MibLoader.ObjectTree. It is null when the file
                /// stored index -1 or when Init found no lists.
                /// </summary>
                public RecipientList2 SelectedList = new RecipientList2();

                /// <summary>
                /// Reset to 25 by Init and overwritten by LoadFromXml.
                /// </summary>
                public int SmtpPort = 25;

                public MailSettings() {
                }

                /// <summary>
                /// Child elements are read by position, not by name, in the order SaveToXml writes
                /// them: list index, from address, subject, body, greeting, server address, port.
                /// Any exception, such as a missing child, a non-numeric index or an index out of
                /// range, is logged and swallowed. Fields already assigned keep their new values,
                /// and later fields keep their old ones.
                /// </summary>
                public void LoadFromXml(XmlNode node) {
                  try {
                    node = node.FirstChild;

                    int listIndex = Convert.ToInt32(node.InnerText);

		    if (listIndex == -1) {
                      SelectedList = null;

		    } else {
		       // The cast requires the entry at this index to be a RecipientList2, so the
		       // recipient lists must already be in ObjectTree.
		       SelectedList = (RecipientList2) Program.MibLoader.ObjectTree[listIndex];
		    }
                    node = node.NextSibling;

                    Address = node.InnerText;

                    node = node.NextSibling;

                    Subject = node.InnerText;

                    node = node.NextSibling;

                    Body = node.InnerText;

                    node = node.NextSibling;

                    Greeting = node.InnerText;

                    node = node.NextSibling;

                    ServerAddress = node.InnerText;

                    node = node.NextSibling;

                    SmtpPort = Convert.ToInt32(node.InnerText);

		   }

		   catch (Exception e) {

		     ErrorLogger.LogError(e);

		  }

                }

                /// <summary>
                /// The base state is reset first, then the first list is selected and the port is
                /// set back to 25.
                /// </summary>
                public override void Init() {
                  base.Init();

                  // Without any list (a model whose lists were removed) nothing is selected.
                  SelectedList = Program.MibLoader.ObjectTree.Count > 0 ? (RecipientList2) Program.MibLoader.ObjectTree[0] : null;
                  SmtpPort = 25;
                }

                public XmlNode SaveToXml() {

                  XmlNode root = XmlNodeFactory.CreateElement("mail", "");

                  // IndexOf returns -1 for a null SelectedList or one no longer in ObjectTree, and
                  // LoadFromXml turns -1 back into null.
                  root.AppendChild(XmlNodeFactory.CreateElement("indexOfRecipients", Program.MibLoader.ObjectTree.IndexOf(SelectedList)));
                  root.AppendChild(XmlNodeFactory.CreateElement("fromAddress", Address));
                  root.AppendChild(XmlNodeFactory.CreateElement("subject", Subject));
                  root.AppendChild(XmlNodeFactory.CreateElement("contents", Body));
                  // Greeting is stored under the element name smtpClientAddress, and MailMessage
                  // uses the same pairing.
                  root.AppendChild(XmlNodeFactory.CreateElement("smtpClientAddress", Greeting));
                  root.AppendChild(XmlNodeFactory.CreateElement("smtpServerAddress", ServerAddress));
                  root.AppendChild(XmlNodeFactory.CreateElement("smtpServerPort", SmtpPort));

                  return root;
                 }

                 /// <summary>
                 /// Calls the EmailMessage overload for the shared fields, then assigns the list by
                 /// reference, so both settings objects point at the same ObjectTree entry.
                 /// </summary>
                 public void CopyFrom(MailSettings other) {
                   CopyFrom((EmailMessage)other);

                   SelectedList = other.SelectedList;
                   SmtpPort = other.SmtpPort;
                 }
	}

        public class RecipientList2
        {
                public string Name;

                public RecipientList Recipients = new RecipientList();

                public RecipientList2() {
                }

                /// <summary>
                /// Adds the new list to ObjectTree before reading it, so if the second child is
                /// missing the partly filled list stays in the collection. The first child gives
                /// the name and the second gives the recipient text.
                /// </summary>
                public static void ReadRecipientList(XmlNode node) {
                  RecipientList2 r = new RecipientList2();

                  Program.MibLoader.ObjectTree.Add(r);

                  node = node.FirstChild;


                  r.Name = node.InnerText;

                  node = node.NextSibling;

                  r.Recipients.Text = node.InnerText;
                }
                public override string ToString() {
                     return Name + " (" + Recipients.ToString() + ")";
                 }

		public XmlNode SaveToXml() {
		    XmlNode root = XmlNodeFactory.CreateElement("recipientList", "");

		    root.AppendChild(XmlNodeFactory.CreateElement("nameOfList", Name));
		    root.AppendChild(XmlNodeFactory.CreateElement("recipients", Recipients.ToString()));

		    return root;
		}
        }

    public class RecipientListCollection : ArrayList {
	    public RecipientListCollection() {
	    }

	    /// <summary>
	    /// Marks the loaded model as modified so that the removal is noticed.
	    /// </summary>
	    public void RemoveListAt(int index) {
		    RemoveAt(index);
		    Program.MibLoader.Modified = true;
  	    }

	    /// <summary>
	    /// Inserts a placeholder list so that Init has an entry at index 0 to select.
	    /// </summary>
	    public static void AddDefaultList() {
	      RecipientList2 list = new RecipientList2();

	      list.Name = "DefaultList";
	      list.Recipients.Text = "default@default.com";

	      Program.MibLoader.ObjectTree.Add(list);
	    }

            public void ClearLists() {
		    Clear();
	    }

	   /// <summary>
	   /// Each child node becomes one list through ReadRecipientList, which appends to
	   /// Program.MibLoader.ObjectTree rather than to this instance. A node with no children adds
	   /// nothing.
	   /// </summary>
	   public void LoadRecipientLists(XmlNode node) {
		 if (node.HasChildNodes) {
		   for (int i=0; i<node.ChildNodes.Count; i++) {
		 	RecipientList2.ReadRecipientList(node.ChildNodes[i]);
		   }
		 }
	   }

	   /// <summary>
	   /// Each element is cast to RecipientList2, so any other object in the collection throws
	   /// InvalidCastException.
	   /// </summary>
	   public XmlNode SaveToXml() {
	    XmlNode root = XmlNodeFactory.CreateElement("recipientLists", "");

	    for (int i=0; i <= Count-1;i++) {
	    	root.AppendChild(((RecipientList2)this[i]).SaveToXml());
	    }

	    return root;
	  }
    }

    public class MailMessage : EmailMessage {
             public RecipientList Recipients = new RecipientList();
             public MailMessage() {
             }

	    /// <summary>
	    /// Reads six children by position, matching SaveToXml. There is no exception handling, so a
	    /// missing child makes node null and the next InnerText access throws to the caller.
	    /// </summary>
	    public void LoadFromXml(XmlNode node) {
		  node = node.FirstChild;

		  Recipients.Text = node.InnerText;

		  node = node.NextSibling;

		  Address = node.InnerText;

		  node = node.NextSibling;

		  Subject = node.InnerText;

		  node = node.NextSibling;

		  Body = node.InnerText;

		  node = node.NextSibling;

		  Greeting = node.InnerText;

		  node = node.NextSibling;

		  ServerAddress = node.InnerText;
	      }	

	      public void CopyFrom(MailMessage other) {
	   	CopyFrom((EmailMessage)other);
	   	Recipients.CopyFrom(other.Recipients);
	      }

	      /// <summary>
	      /// Takes the recipients from the list currently selected in the settings rather than
	      /// copying a stored address text.
	      /// </summary>
	      public void CopyFrom(MailSettings other) {
	   	CopyFrom((EmailMessage)other);
	   	// A null list (index -1 in the file, or none selected) leaves the message without recipients.
	   	Recipients = other.SelectedList == null ? new RecipientList() : other.SelectedList.Recipients;
	      }

	      public XmlNode SaveToXml() {
		XmlNode root = XmlNodeFactory.CreateElement("mail", "");
		root.AppendChild(XmlNodeFactory.CreateElement("toAddresses", Recipients.Text));
		root.AppendChild(XmlNodeFactory.CreateElement("fromAddress", Address));
		root.AppendChild(XmlNodeFactory.CreateElement("subject", Subject));
		root.AppendChild(XmlNodeFactory.CreateElement("contents", Body));
		root.AppendChild(XmlNodeFactory.CreateElement("smtpClientAddress", Greeting));
		root.AppendChild(XmlNodeFactory.CreateElement("smtpServerAddress", ServerAddress));

  		return root;
	      }
	}

	public class MenuItemWithId : MenuItem {
		/// <summary>
		/// Set by the code that creates the item. Nothing in this class reads it.
		/// </summary>
		public int MenuId;

		public MenuItemWithId(string s) : base(s) {
		}
	}

//
//	DNS QUERY CLASSES
//

	public class DnsBuffer {
	        /// <summary>
	        /// Fixed 1024 bytes. Reads or writes past the end throw instead of growing the buffer.
	        /// </summary>
	        public byte[] Buffer = new byte[1024];
	        public int Position = 0;

		public DnsBuffer() {
		}

		/// <summary>
		/// Every SetBytes overload writes at Position and advances it, except the byte-array
		/// overload, which resets Position to 0.
		/// </summary>
		public virtual void SetBytes(byte value) {
			Buffer.SetValue(value, Position);
			Position += 1;
		}

		/// <summary>
		/// Writes the value big-endian. For example, 258 becomes bytes 0x01 0x02 on a little-endian
		/// host once GetBytes' output is reversed.
		/// </summary>
		public virtual void SetBytes(ushort value) {

		    byte[] S = BitConverter.GetBytes(value);

		    if (BitConverter.IsLittleEndian) {
        		Array.Reverse(S);
    		    }

		    for (int i=0; i < S.Length; i++) {
			    Buffer.SetValue(S[i], Position + i);
		    }

	    	    Position += S.Length;
		}

		/// <summary>
		/// Characters outside ASCII are encoded as '?'. Position advances by count, and each ASCII
		/// character produces one byte.
		/// </summary>
		public virtual void SetBytes(string s, Int32 index, Int32 count) {
		    Encoding eASCII = Encoding.ASCII;

		    eASCII.GetBytes(s, index, count, Buffer, Position);
		    Position += count;
		}

		/// <summary>
		/// Loads received data at offset 0 and rewinds, so parsing starts from the first byte.
		/// Input longer than 1024 bytes throws.
		/// </summary>
		public virtual void SetBytes(byte[] ba) {
			ba.CopyTo(Buffer, 0);
			Position = 0;
		}

		public virtual string GetString(int number) {
		    Encoding eASCII = Encoding.ASCII;
		    string s = eASCII.GetString(Buffer, Position, number);
		    Position += number;
		    return s;
		}

		public byte[] GetBuffer() {
		   return Buffer;
		}

		public int GetPosition() {
		   return Position;
		}

		public virtual int GetByte() {
		    int b = Buffer[Position];

		    Position += 1;

		    return b;
		}

		/// <summary>
		/// Reverses the two wire bytes on little-endian hosts so BitConverter reads big-endian. For
		/// example, bytes 0x01 0x02 give 258.
		/// </summary>
		public virtual UInt16 GetUInt16() {
		    byte[] S = {Buffer[Position], Buffer[(Position + 1)]};

		    if (BitConverter.IsLittleEndian) {
		        Array.Reverse(S);
		    }
		    Position += 2;
		    return (System.BitConverter.ToUInt16(S, 0));
		}

		public virtual UInt32 GetUInt32() {
		    byte[] S = new byte[4];

		    for (int i = 0; i < 4; i++) {
	 		S[i] = Buffer[Position + i];
		    }

		    if (BitConverter.IsLittleEndian) {
		        Array.Reverse(S);
		    }

		    Position += 4;

		    return (System.BitConverter.ToUInt32(S, 0));
		}

		/// <summary>
		/// Builds a big-endian integer from nBytes bytes. For example, bytes 0x01 0x00 0x02 give
		/// 65538.
		/// </summary>
		public virtual Int64 GetInt64(int nBytes) {
		    Int64 b = 0;

		    for (int i = 0; i < nBytes; i++) {
		        b <<= 8;
	 		b += Buffer[Position + i];
		    }

		    Position += nBytes;

		    return b;
		}

	} // DnsBuffer

	public class DnsMessage : DnsBuffer {
                private DnsHeader header;
                private DnsQuestion question;
                private DnsResourceRecord answer, authority, additional;

		/// <summary>
		/// Chains to the parameterless constructor first so header, question and records exist
		/// before Parse uses them.
		/// </summary>
		public DnsMessage(byte[] S) : this() {
		    Parse(S);

		}

		public int GetAnswerCount() {
			return header.AnswerCount;
		}

		public string ReadName() {
		    string s = "";
		    int b = GetByte();
		    if (b >= 192) {
		        s = "pointer";
		        GetByte();
		        return s;
		    }

		    // Labels are joined with dots; labels ending in a pointer end there, as a lone pointer does.
		    while (b != 0 && b < 192) {
		        s += (s == "" ? "" : ".") + GetString(b);
		        b = GetByte();
		    }
		    if (b >= 192) {
		        s += ".pointer";
		        GetByte();
		    }

		    return s;
		}

		/// <summary>
		/// Appends at the current Position, so on a fresh message it writes from byte 0. The name
		/// is split into length-prefixed labels. For example, "a.bc" becomes "a.bc.", which writes
		/// 1 'a', then 2 'b' 'c', then the terminating zero byte.
		/// </summary>
		public void WriteMessage() {
			SetBytes(header.Id);
			SetBytes(header.Flags);
			SetBytes(header.QuestionCount);
			SetBytes(header.AnswerCount);
			SetBytes(header.AuthorityCount);
			SetBytes(header.AdditionalCount);

			string s = question.Name + ".";
			int index;

			while  (s != "") {
				index = s.IndexOf(".");
				SetBytes((byte)index);
				SetBytes(s, 0, index);
				s = s.Substring(index + 1);
			}

			SetBytes((byte)0);
			SetBytes(question.QuestionType);
			SetBytes(question.QuestionClass);
		}

		public string GetResponseCodeText()
		{
		    string s = "";

		    if (header.ResponseCode == 1)
		        s = "Format Error";

		    if (header.ResponseCode == 2)
		        s = "Server Failure";

		    if (header.ResponseCode == 3)
		        s = "Name Error";

		    if (header.ResponseCode == 4)
		        s = "Not Implemented";

		    if (header.ResponseCode == 5)
		        s = StringDecoder.Decode("", 94311226);

		    return s;
		}

		/// <summary>
		/// Includes only the header and the single answer record. If the reply had no answers, the
		/// answer's fields are still null or zero.
		/// </summary>
		public string Describe() {
			string u = "Header :" + Constants.CrLf + header.Describe()
				+ Constants.CrLf + "Answer :"
				+ Constants.CrLf + answer.Describe();

		    return u;
		}

		/// <summary>
		/// Only the header, the first question and the first answer are read. A nonzero response
		/// code stops parsing after the header, and authority and additional records are never read
		/// here.
		/// </summary>
		public void Parse(byte[] data) {
			SetBytes(data);

			header.ReadHeader();
			if (header.ResponseCode != 0) return;

			if (header.QuestionCount != 0) question.ReadQuestion();

			if (header.AnswerCount != 0) answer.ReadRecord();
		}

		/// <summary>
		/// Prepares a one-question query with Id 1 and type and class both set to 1. Every part
		/// gets this message as its Message so they all share one buffer cursor.
		/// </summary>
		public DnsMessage() {
				header = new DnsHeader();
				header.Message = this;
				header.Id = 1;
				header.QuestionCount = 1;

				question = new DnsQuestion();
				question.Message = this;
				question.QuestionType = 1;
				question.QuestionClass = 1;
				
				answer = new  DnsResourceRecord();
				answer.Message = this;
				authority = new  DnsResourceRecord();
				authority.Message = this;
				additional = new  DnsResourceRecord();
				additional.Message = this;
		}

		public override string ToString()
		{
		        return header.ToString() + question.ToString();
		}

		public void SetRecursionDesired(bool b) {
			// Flag bit handling is delegated to TextUtils.SetBit on the header's Flags field.
			TextUtils.SetBit(ref header.Flags, 7, b);
		}
		
		public void SetName(string name) {
			question.Name = name;
		}

	} // DnsMessage
	
	public class DnsHeader {
	        public ushort Id, Flags, QuestionCount, AnswerCount, AuthorityCount, AdditionalCount;

		public string Label;
		public Lanneria.DnsMessage Message;

		public int ResponseCode;

		public string Describe() {
			string s = "Identifier : " +Id.ToString() + Constants.CrLf
				+ "Query or response : " +GetQueryTypeText() + Constants.CrLf
				+ "Kind of query : " +GetOpcodeText() + Constants.CrLf
				+ "Authoritive Answer : " +IsAuthoritative() + Constants.CrLf
				+ "Truncation : " +IsTruncated() + Constants.CrLf
				+ "Recursion desired : " +IsRecursionDesired() + Constants.CrLf
				+ "Recursion available : " +IsRecursionAvailable() + Constants.CrLf
				+ "Z : reserved for future use" + Constants.CrLf
				+ "Response code : " +Message.GetResponseCodeText() + Constants.CrLf
				+ "Entries in question section : " +QuestionCount.ToString() + Constants.CrLf
				+ "Entries in answer section : " +AnswerCount.ToString() + Constants.CrLf
				+ "Entries in authority section : " +AuthorityCount.ToString() + Constants.CrLf
				+ "Entries in additional section : " +AdditionalCount.ToString() + Constants.CrLf;

		    return s;
		}

	   	public bool IsAuthoritative() {
			// Mask 0x0400 selects the authoritative-answer flag.
			return ((Flags & 1024) == 1024);
		}

	   	public bool IsRecursionAvailable() {
		    	return ((Flags & 128) == 128);
		}
	   	public bool IsTruncated() {
		    return ((Flags & 512) == 512);
		}

	   	public bool IsRecursionDesired() {
		    return ((Flags & 256) == 256);
		}

		public string GetOpcodeText() {
        		// Mask 0x7800 selects the four opcode bits, and shifting right by 11 gives 0 to
        		// 15. Values above 2 are reported as reserved.
        		int b = (Flags & 30720) >> 11;
 		        if (b == 0) return "a standard query (QUERY)";
		        if (b == 1) return "an inverse query (IQUERY)";
		        if (b == 2) return "a server status request (STATUS)";
			return "reserved for future use";
    		}

		public string GetQueryTypeText() {
		    if ((Flags & 0x8000) == 0x8000) return "response";
		    return "query";
		}

	        /// <summary>
	        /// Reads six big-endian 16-bit fields in wire order, 12 bytes in total. The response
	        /// code is taken from the low four bits of Flags.
	        /// </summary>
	        public void ReadHeader() {
			Id = Message.GetUInt16();

			Flags = Message.GetUInt16();
			QuestionCount = Message.GetUInt16();
			AnswerCount = Message.GetUInt16();
			AuthorityCount = Message.GetUInt16();
			AdditionalCount = Message.GetUInt16();
			ResponseCode = Flags & 0x000F;
		}

	}

	public class DnsQuestion {
	        public string Name;
	        public ushort QuestionType, QuestionClass;

		public string Label;
		public DnsMessage Message;

		/// <summary>
		/// Must run right after the header, because it reads at the shared Position.
		/// </summary>
		public void ReadQuestion() {
			Name = Message.ReadName();
			QuestionType = Message.GetUInt16();
			QuestionClass = Message.GetUInt16();
		}
	}

	public class DnsResourceRecord {
	        public string Name;

	        public ushort Type, Class;

	        public uint Ttl;

	        public ushort DataLength;

	        public string Data;

		public DnsMessage Message;

		public string Describe() {
			string s = "Name : " +Name + Constants.CrLf
				+ "Type : " +Type.ToString() + Constants.CrLf
				+ "Class : " +Class.ToString() + Constants.CrLf
				+ "Ttl : " +Ttl.ToString() + " seconds" + Constants.CrLf
				+ "RdLength : " +DataLength.ToString() + Constants.CrLf
				+ "RData : " +Data;
		    return s;
		}

		/// <summary>
		/// The record data is rendered as decimal bytes, each followed by a dot. For example, 4
		/// bytes 10 0 0 1 give "10.0.0.1." with a trailing dot.
		/// </summary>
		public void ReadRecord() {
		    Name = Message.ReadName();
		    Type = Message.GetUInt16();
		    Class = Message.GetUInt16();
		    Ttl = Message.GetUInt32();
		    DataLength = Message.GetUInt16();
		    Data = "";


		    for (int i = 0; i < DataLength; i++) {
	 		Data = Data
	 			+ Message.GetByte().ToString()
	 			+ ".";
		    }

		}
	}
}
