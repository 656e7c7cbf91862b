/*
 * Runs one HTTP reply on its own thread, which the constructor starts. SendResponse joins
 * HttpHeader's bytes, a Content-length line with the blank line that ends the header, and
 * Contents, then starts one asynchronous send. OnSendComplete ends the send, shuts the socket down
 * and closes it. The socket leaves HttpServer.ActiveClients as soon as the send starts, or when
 * building the reply fails.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Threading;
namespace Lanneria
{
    public class HttpResponseWorker : ResponseWorker
    {
        public string AdditionalContent;
		public HttpResponseWorker(bool CreateSuspended, Socket socket, string Req, string Mode, int IndexOfPageSelected, Page PageSelected): base(CreateSuspended, socket, Req, Mode, IndexOfPageSelected, PageSelected)
		{
			Worker = new Thread(SendResponse);
			Worker.Start();
		}
		
		public virtual byte[] Contents() => null;

        public void SendResponse()
        {
            try
            {
                // Subclasses must override Contents and HttpHeader; the base versions return null,
                // and the null is caught, logged and the socket closed.
                byte[] content = Contents();
                byte[] header = HttpHeader();
                // HttpHeader's bytes must end with a CR LF but no blank line, since this line
                // closes the header: 120 content bytes give "Content-length: 120" followed by two
                // CR LF pairs.
                byte[] length = Encoding.ASCII.GetBytes("Content-length: " + content.Length.ToString() + Constants.CrLf + Constants.CrLf);
                byte[] response = new byte[content.Length + header.Length + length.Length];
                header.CopyTo(response, 0);
                length.CopyTo(response, header.Length);
                content.CopyTo(response, header.Length + length.Length);
                ClientSocket.BeginSend(response, 0, response.Length, SocketFlags.None, new AsyncCallback(OnSendComplete), null);
                HttpServer.ActiveClients.Remove(ClientSocket);
            }
            catch (Exception ex)
            {
                ErrorLogger.LogError(ex);
                // No reply can be sent: close the socket, so the client does not wait for one.
                HttpServer.ActiveClients.Remove(ClientSocket);
                ClientSocket.Close();
            }
        }
		
		public void OnSendComplete(IAsyncResult b)
		{
			try
			{
                ClientSocket.EndSend(b);
                ClientSocket.Shutdown(SocketShutdown.Both);
                ClientSocket.Close();
            }
			catch (Exception ex)
			{
				ErrorLogger.LogError(ex);
			}
		}
		
		public virtual byte[] HttpHeader() => null;
		
		public void AppendContent(string text) => this.AdditionalContent += text;
    }
}
