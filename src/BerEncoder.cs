/*
 * Builds BER-encoded byte arrays for an SNMP-style request. EncodeSequence writes the caller's
 * tag, a length, three one-byte integers (request id 1, error status 0, error index 0) and the
 * binding list from EncodeElements. EncodeElements pairs one object identifier with a NULL value
 * inside two nested SEQUENCE headers. EncodeObjectIdentifier turns the dotted arcs into base-128
 * bytes through EncodeSubIdentifier, and EncodeLength picks short or long length form. No method
 * here calls EncodeAsciiString.
 */
using System;

namespace Lanneria
{
    public class BerEncoder
    {
        public const byte IntegerTag = 0x02;
        public const byte BitStringTag = 0x03;
        public const byte OctetStringTag = 0x04;
        public const byte NullTag = 0x05;
        public const byte ObjectIdentifierTag = 0x06;
        /// <summary>
        /// SNMP application types: IpAddress, Counter, Gauge and TimeTicks.
        /// </summary>
        public const byte IpAddressTag = 0x40;
        public const byte CounterTag = 0x41;
        public const byte GaugeTag = 0x42;
        public const byte TimeTicksTag = 0x43;
        public static byte SequenceTag = 0x30;
        private static byte[] NullValue = new byte[] { 0x05, 0x00 };
        /// <summary>
        /// Context-specific constructed tags, which SNMP uses for the GetRequest, GetNextRequest
        /// and Response PDU types.
        /// </summary>
        public static int ContextSpecific0 = 0xA0;
        public static int ContextSpecific1 = 0xA1;
        public static int ContextSpecific2 = 0xA2;
        /// <summary>
        /// Always writes exactly one content byte, so the result is three bytes: tag 0x02, length 1
        /// and the value's low byte.
        /// </summary>
        public static byte[] EncodeInteger(int aValue)
        {
            byte[] lDeclaration = new byte[3];
            lDeclaration[0] = IntegerTag;
            lDeclaration[1] = 1;
            lDeclaration[2] = (byte)aValue;
            return lDeclaration;
        }
        public static byte[] EncodeAsciiString(string aValue)
        {
            int aLength = aValue.Length;

            byte[] lString = new byte[aLength + 2];
            lString[0] = OctetStringTag;
            lString[1] = (byte)aLength;
            System.Text.Encoding.ASCII.GetBytes(aValue, 0, aLength, lString, 2);
            return lString;
        }
        public static byte[] EncodeSequence(int aTag, string aOid)
        {
            byte[] lRequestId = EncodeInteger(1);
            byte[] lErrorStatus = EncodeInteger(0);
            byte[] lErrorIndex = EncodeInteger(0);
            byte[] lElements = EncodeElements(aOid);

            byte mark = (byte)aTag;
            // Each EncodeInteger result is three bytes, so the declared length is 9 plus the size
            // of the binding list.
            int length = lRequestId.Length + lErrorStatus.Length + lErrorIndex.Length;

            byte[] lSequence = TextUtils.Concat(mark, EncodeLength(length + lElements.Length));
            lSequence = TextUtils.Concat(lSequence, lRequestId);
            lSequence = TextUtils.Concat(lSequence, lErrorStatus);
            lSequence = TextUtils.Concat(lSequence, lErrorIndex);
            lSequence = TextUtils.Concat(lSequence, lElements);
            return lSequence;
        }
        public static byte[] EncodeElements(string aOid)
        {
            byte[] lElement = new byte[0];
            byte[] lOid = EncodeObjectIdentifier(aOid);
            lElement = TextUtils.Concat(lElement, SequenceTag);
            // The inner length is the OID size plus 2 for the NULL value (05 00) appended after
            // it.
            lElement = TextUtils.Concat(lElement, (byte)(lOid.Length + 2));
            lElement = TextUtils.Concat(lElement, lOid);
            lElement = TextUtils.Concat(lElement, NullValue);
            byte[] lHeader = TextUtils.Concat(SequenceTag, EncodeLength(lElement.Length));
            return TextUtils.Concat(lHeader, lElement);
        }
        private static byte[] EncodeObjectIdentifier(string aOid)
        {
            byte[] lValue = new byte[0];
            // The text must begin with "1.3." because those four characters are dropped and the
            // fixed byte 43 (40*1+3) is written for them. For "1.3.6.1.2.1.1.1.0", arcs
            // 6,1,2,1,1,1,0 give seven bytes, so the header is 06 08 2B.
            string lCode = aOid.Trim() + ".";
            if (lCode.Length < 4)
                lCode = "";
            else
                lCode = lCode.Remove(0, 4);
            while (lCode != "")
            {
                int l = lCode.IndexOf(".");
                lValue = TextUtils.Concat(lValue, EncodeSubIdentifier(lCode.Substring(0, l)));
                lCode = lCode.Remove(0, l + 1);
            }
            byte[] lHeader = new byte[3];
            lHeader[0] = ObjectIdentifierTag;
            lHeader[1] = (byte)(lValue.Length + 1);
            lHeader[2] = 43;
            return TextUtils.Concat(lHeader, lValue);
        }
        /// <summary>
        /// Below 128 this gives the one-byte short form; up to 255 it gives 81 nn; up to 65535 it
        /// gives 82 hi lo, so 300 becomes 82 01 2C. Larger values give an empty array.
        /// </summary>
        public static byte[] EncodeLength(int aInt)
        {
            byte[] lValue = new byte[0];
            if (aInt < 128)
            {
                lValue = new byte[] { (byte)aInt };
            }
            if (aInt >= 128 && aInt <= 255)
            {
                lValue = new byte[] { 0x81, (byte)aInt };
            }
            if (aInt > 255 && aInt <= 65535)
            {
                lValue = new byte[] { 0x82, (byte)(aInt >> 8), (byte)(aInt & 0xff) };
            }
            return lValue;
        }

        /// <summary>
        /// Expects a non-negative decimal string. For 300, the loop yields 02 then 2C; continuation
        /// bits make it 82 2C, which is 2*128+44.
        /// </summary>
        private static byte[] EncodeSubIdentifier(string aCode)
        {
            byte[] lFormCode = new byte[0];
            int l0 = Convert.ToInt32(aCode);
            do
            {
                lFormCode = TextUtils.Concat((byte)(l0 & 0xff), lFormCode);
                l0 = l0 >> 7;
            } while (l0 != 0);
            int lLength = lFormCode.Length;
            for (int i = 0; i <= lLength - 2; i++)
            {
                lFormCode[i] = (byte)(lFormCode[i] | 0x80);
            }
            lFormCode[lLength - 1] = (byte)(lFormCode[lLength - 1] & 0x7f);
            return lFormCode;
        }
    }

}
