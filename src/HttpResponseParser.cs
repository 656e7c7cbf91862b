/*
 * Reads an HTTP response from raw bytes and records its status code, where the headers end, the
 * declared content length and how the body is framed. Parse does all the work, and the byte-array
 * constructor runs it at once.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Lanneria
{
    public class HttpResponseParser : DnsBuffer
    {
        public static int ModeContentLength = 1;
        public static int ModeChunked = 2;
        public static int ModeUntilClose = 3;
        public static int ModeNone = 4;   
        public static int ModeInvalid = 5; 

        public string Body;
        public int HeaderEnd;       
        public int StatusCode;        
        public int ContentLength;
        public int BodyMode;

        public HttpResponseParser(byte[] S) : this()
        {
            Parse(S);
        }

        public HttpResponseParser()
        {

        }

        public void Parse(byte[] b)
        {
            string e = System.Text.Encoding.ASCII.GetString(b);
            string f = e.ToLower();

            // The search runs in the lowered copy; HeaderEnd stays -1 when the marker is absent.
            HeaderEnd = f.IndexOf(Constants.ParagraphBreak);

            int g = f.IndexOf("content-length");
            int m;

            // Get content length
            if (g >= 0)
            {
                // Lowering ASCII text keeps every index, so g, found in the lowered copy, points
                // at the same header in the original text e.
                f = e.Substring(g);
                f = f.Substring(f.IndexOf(":") + 1);
                f = f.Substring(0, f.IndexOf(Constants.CarriageReturn)).Trim();

                // Convert.ToInt32 throws FormatException when the text between the colon and the
                // carriage return isn't a number.
                ContentLength = System.Convert.ToInt32(f);
                BodyMode = ModeContentLength;
            }

            // Searched in the lowered headers, as f may hold only the content-length value; chunked
            // wins over a content-length header.
            if (e.ToLower().IndexOf("transfer-encoding: chunked") >= 0) BodyMode = ModeChunked;

            m = TextUtils.ReadInt32(e, 2, " ");
            StatusCode = m;

            // Codes 100 to 399 leave Body empty; any other code, such as 404, stores the first
            // response line, up to the line feed, in Body.
            bool ok = m >= 100 & m < 400;
            // Status page
            if (ok)
            {
                Body = "";
            }
            else
            {
                Body = e.Substring(0, e.IndexOf(Constants.LineFeedChar));
            }
        }
    }
}
