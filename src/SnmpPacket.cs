/*
 * Builds and reads SNMP messages in BER form on top of the DnsBuffer byte buffer. Encode puts an
 * outer sequence tag and length in front of the version, the community string and a PDU built by
 * BerEncoder, copies the result into Buffer and leaves Position at its end. Decode walks a
 * response in a fixed order: the message sequence, version, community, the PDU with request id,
 * error status and error index, two nested sequences, then one object identifier and its value.
 * Every Read helper consumes bytes from the current Position, so each call depends on the ones
 * before it.
 */
using System;
using System.Windows.Forms;

namespace Lanneria
{
    public class SnmpPacket : DnsBuffer
    {
        public byte Version;
        public string Community;
        /// <summary>
        /// Holds the PDU type that Encode passes to BerEncoder.EncodeSequence; Decode never sets
        /// it.
        /// </summary>
        private int requestType;
        public int RequestId;
        public int ErrorStatus;
        public int ErrorIndex;
        public string ObjectId;
        public string Value;
        /// <summary>
        /// Each name sits at the index of the SNMP error-status code it stands for, from 0 for
        /// noError to 5 for genErr.
        /// </summary>
        public static string[] ErrorNames = new string[] { "noError", "tooBig", "noSuchName", "badValue", "readOnly", "genErr" };

        public SnmpPacket(byte[] S)
        {
            Decode(S);
        }

        /// <summary>
        /// Only sets fields; nothing is written to Buffer until Encode runs.
        /// </summary>
        public SnmpPacket(int aVersion, string aCommString, string varObjectId, int aSnmpRequest)
        {
            Version = (byte) aVersion;
            Community = aCommString;
            ObjectId = varObjectId;
            requestType = aSnmpRequest;
        }

        public void Encode()
        {
            // The stored version is shifted down by one on the wire, so Version 1 goes out as
            // integer 0.
            byte[] version = BerEncoder.EncodeInteger(Version - 1);
            byte[] community = BerEncoder.EncodeAsciiString(Community);
            byte[] pdu = BerEncoder.EncodeSequence(requestType, ObjectId);
            // The outer length counts the three encoded parts that follow it, but not the tag byte
            // or this length field itself.
            byte[] length = BerEncoder.EncodeLength(version.Length + community.Length + pdu.Length);
            byte[] message = new byte[1] { BerEncoder.SequenceTag };

            message = TextUtils.Concat(message, length);
            message = TextUtils.Concat(message, version);
            message = TextUtils.Concat(message, community);
            message = TextUtils.Concat(message, pdu);
            // Position is left at the message length, marking where the encoded bytes in Buffer
            // end.
            message.CopyTo(Buffer, 0);
            Position = message.Length;
        }

        public void Decode(byte[] b)
        {
            // Each step below reads a tag byte and, when it matches, consumes that field; on a
            // mismatch the error is logged and the next tag is read from wherever the buffer now
            // stands.
            SetBytes(b);

            int e = GetByte();
            if (e != BerEncoder.SequenceTag)
            {
                ErrorLogger.LogError("ctSequence expected");
            }
            else
            {
                // SkipTag drops only the sequence's length, so the next read lands on the
                // sequence's first element instead of stepping over its contents.
                SkipTag();
            }

            e = GetByte();
            if (e != BerEncoder.IntegerTag)
            {
                ErrorLogger.LogError("version expected");
            }
            else
            {
                Version = (byte)ReadInt64();
            }

            e = GetByte();
            if (e != BerEncoder.OctetStringTag)
            {
                ErrorLogger.LogError("stOctectString expected");
            }
            else
            {
                Community = ReadOctetString();
            }

            e = GetByte();
            if (e != BerEncoder.ContextSpecific2)
            {
                ErrorLogger.LogError("pduGetResponse expected");
            }
            else
            {
                // The PDU type byte was just read and checked, so only its length is left to
                // consume here.
                SkipLength();
            }

            e = GetByte();
            if (e != BerEncoder.IntegerTag) 
            {
                ErrorLogger.LogError("requestId expected");
            }
            else
            {
                RequestId = (int)ReadInt64();
            }

            e = GetByte();
            if (e != BerEncoder.IntegerTag)
            {
                ErrorLogger.LogError("errorStatus expected");
            }
            else
            {
                ErrorStatus = (int)ReadInt64();
            }

            e = GetByte();
            if (e == BerEncoder.IntegerTag) 
            {
                ErrorIndex = (int)ReadInt64();
            }
            else
            {
                ErrorLogger.LogError("errorIndex expected");
            }

            // The variable-binding list and the single binding inside it are entered the same way,
            // by dropping their lengths.
            e = GetByte();
            if (e != BerEncoder.SequenceTag)
            {
                ErrorLogger.LogError("Sequence 2 expected");
            }
            else
            {
                SkipTag();
            }

            e = GetByte();
            if (e != BerEncoder.SequenceTag)
            {
                ErrorLogger.LogError("Sequence 3 expected");
            }
            else
            {
                SkipTag();
            }

            e = GetByte();
            if (e != BerEncoder.ObjectIdentifierTag)
            {
                ErrorLogger.LogError("Object identifier expected");
            }
            else
            {
                ObjectId = ReadObjectIdValue();
            }

            e = GetByte();

            switch (e)
            {
                // A zero tag is decoded as an octet string as well. Values of MIB nodes whose
                // Syntax is PhysAddress are kept as hex escapes, because their bytes are not text.
                case 0:
                case BerEncoder.OctetStringTag:
                    MibTreeNode node = (MibTreeNode) Program.Oids.Find(ObjectId);
                    if (node != null && node.Syntax == "PhysAddress")
                    {
                        Value = ReadRawString();
                    }
                    else
                    {
                        Value = ReadOctetString();
                    }

                    break;

                case BerEncoder.IntegerTag:
                    Value = ReadInt64().ToString();
                    break;

                case BerEncoder.BitStringTag:
                    Value = ReadStringValue();
                    break;

                case BerEncoder.NullTag:
                    Value = "Null";
                    break;

                case BerEncoder.ObjectIdentifierTag:
                    Value = ReadObjectIdValue();
                    break;

                case BerEncoder.IpAddressTag:
                    Value = ReadIpAddress();
                    break;

                // Counter and Gauge values are read as ordinary BER integers and shown in decimal.
                case BerEncoder.CounterTag:
                    Value = ReadIntegerValue();
                    break;

                case BerEncoder.GaugeTag:
                    Value = ReadIntegerText();
                    break;

                case BerEncoder.TimeTicksTag:
                    Value = ReadTimeTicks();
                    break;

                default:
                    ErrorLogger.LogError("Invalid valueType " + e.ToString());
                    break;
            }
        }

        public void SkipTag()
        {
            // The returned byte count is discarded; only advancing past the length matters here.
            ReadLongLength();
        }

        public string ReadOctetString()
        {
            string b = GetString(ReadLength());
            return b;
        }

        /// <summary>
        /// Each byte becomes a three-character escape from Uri.HexEscape, so the bytes 00 1A 2B
        /// give "%00%1A%2B".
        /// </summary>
        public string ReadRawString()
        {
            string b = "";
            int e;
            int f;
            int m = ReadLength();
            for (int p = 0; p < m; ++p)
            {
                e = (int)GetByte();
                f = e;
                b = b + System.Uri.HexEscape((char)f);
            }

            return b;
        }

        public void SkipLength()
        {
            int b = ReadLength();
        }

        public string ReadIpAddress()
        {
            int b = ReadLength();

            string e;
            e = "";

            for (int f = 1; f < b; ++f)
            {
                e = e + GetByte().ToString() + ".";
            }

            int m = GetByte();
            e = e + m.ToString();

            return e;
        }

        public string ReadIntegerText()
        {
            long b = ReadInt64();
            string e = b.ToString();
            return e;
        }

        public string ReadStringValue()
        {
            string b = GetString(ReadLength());
            return b;
        }

        public string ReadIntegerValue()
        {
            long b = ReadInt64();
            string e = b.ToString();
            return e;
        }

        public string ReadTimeTicks()
        {
            long b = ReadInt64();
            // TimeTicks count hundredths of a second and a TimeSpan tick is 100 ns, hence the
            // factor 100000: 360000 TimeTicks make one hour.
            TimeSpan e = new TimeSpan(b * 100000);

            string f = TextUtils.DescribeDuration(e);

            return f;
        }

        public string ReadObjectIdValue()
        {
            // The length comes from a single byte, and sub-identifiers are read until Position
            // reaches the start plus that length.
            byte b = (byte)GetByte();
            int e = Position;
            string f;
            f = "";

            while (true)
            {
                if (Position >= e + b) break;

                f = f + ReadSubIdentifier() + ".";
            }

            // Drops the trailing dot left by the loop.
            if (f.Length > 0)
            {
                f = f.Remove(f.Length - 1, 1);
            }
            if (f.StartsWith("43")) 
            {
                f = f.Remove(0, 2);
                f = "1.3" + f;
            }

            return f;
        }

        public string ReadSubIdentifier()
        {
            int value = 0;

            while (true)
            {
                byte octet;
                // Each octet adds seven bits, high group first, and a set top bit means more
                // octets follow: 0x86 0x48 gives 6 × 128 + 72 = 840.
                value = value << 7;
                octet = (byte)GetByte();
                value = value + (octet & 127);

                if (octet < 128) break;
            }

            return value.ToString();
        }

        public long ReadInt64()
        {
            long b = 0;
            int e = ReadLength();
            // The byte count taken from the length field is handed to DnsBuffer's GetInt64.
            b = GetInt64(e);
            return b;
        }

        /// <summary>
        /// In the short form a byte below 128 is the length itself. In the long form its low bits
        /// count the length bytes that follow, high byte first: 0x82 0x01 0x2C gives 300.
        /// </summary>
        public int ReadLength()
        {
            int b;
            byte e = (byte)GetByte();

            // Is Direct Lenth or B128
            if (e < 128)
            {
                b = e;
            }
            else
            {
                b = 0;
                // The loop runs e − 128 times, once per length byte.
                for (int f = 128; f < e; ++f)
                {
                    b = (b << 8) + GetByte();
                }
            }

            return b;
        }

        public int ReadLongLength()
        {
            byte b = (byte) GetByte();
            int f;

            // Is Direct Lenth or B128
            if (b >= 128)
            {
                // Returns how many bytes the length field took: 1 in the short form, or 1 plus the
                // extra count in the long form, so 0x82 reads two more bytes and returns 3. The
                // length value itself is not kept.
                int e = 1 + b - 128;
                
                for (f = 1; f < e; ++f)
                {
                    GetByte();
                }

                f = 1 + b - 128;
            }
            else
            {
                f = 1;
            }

            return f;
        }

        public string Describe()
        {
            // Joins the decoded identifier and value as "objectId: value".
            string b = ObjectId + ": " + Value;
            return b;
        }
    }
}
