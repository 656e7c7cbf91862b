/*
 * Holds what a reply to one HTTP request needs: the client socket, requested target, mode, page
 * index and page; subclasses create and start Worker.
 */
using System.Net.Sockets;
using System.Threading;
namespace Lanneria
{
	public class ResponseWorker
	{
		public Thread Worker;
		
		public Socket ClientSocket;
		public string Request;

        public string Mode;
        public int PageIndex;
        public Page SelectedPage;

		public ResponseWorker(bool CreateSuspended, Socket socket, string Req, string Mode, int IndexOfPageSelected, Page PageSelected)
		{
			ClientSocket = socket;
			Request = Req;
			this.Mode = Mode;
			PageIndex = IndexOfPageSelected;
			SelectedPage = PageSelected;
		}
	}
}
