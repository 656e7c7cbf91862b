using System.Net.Sockets;
using System.Threading;
namespace Lanneria
{
	/// <summary>
	/// Holds the client socket and the parsed request for one response thread.
	/// </summary>
	public class ResponseWorker
	{
		public Thread Worker;
		
		public Socket ClientSocket;
		public string Request;

        public string Mode;
        public int FormIndex;
        public Page SelectedForm;

		/// <summary>
		/// CreateSuspended is not used here.
		/// </summary>
		public ResponseWorker(bool CreateSuspended, Socket socket, string Req, string Mode, int IndexOfFormSelected, Page FormSelected)
		{
			ClientSocket = socket;
			Request = Req;
			this.Mode = Mode;
			FormIndex = IndexOfFormSelected;
			SelectedForm = FormSelected;
		}
	}
}
