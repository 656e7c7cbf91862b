/*
 * Builds the status web pages and the page pictures. MainPageHandler answers HTML and XML requests
 * and ImageResponder answers JPEG requests; both override HttpHeader and Contents of
 * HttpResponseWorker and return ASCII-encoded bytes. MainPageHandler switches on Request to pick
 * one builder. Each builder assembles markup in the inherited AdditionalContent string through
 * AppendContent and returns it, with Mode choosing the view and PageIndex the page. The links it
 * emits combine a request name, a mode and an index, the same strings this class switches on.
 */
using System; 
using System.Net.Sockets; 
using System.Text; 
using System.Xml; 

namespace Lanneria
{
#region class MainPageHandler
	public class MainPageHandler : HttpResponseWorker
	{

		public MainPageHandler(bool CreateSuspended, Socket socket, String Req, 
								String Mode, int IndexOfPageSelected,
								Page PageSelected):

		 base(CreateSuspended,socket ,Req,Mode,IndexOfPageSelected,PageSelected){}

		public override byte[] HttpHeader()
		{

			// The Expires value is a fixed date long past, so clients treat each response as
			// already stale and fetch it again.
			return	Encoding.ASCII.GetBytes("HTTP/1.0 200 OK"+ 
				 Constants.CrLf            +
				"Content-type: text/html"+
				    Constants.CrLf            +
				"Expires: Wed, 15 Nov 1995 06:25:24 GMT"+
				    Constants.CrLf  
				);
		
		}
		
		public override byte[] Contents()
		{
			// A Request matching no case leaves this empty, so the body is zero bytes.
			String xstr="";
			switch (Request)
			{
				case "WindowLeft":			
					xstr=BuildLeftMenu();
					break;

				case "WindowRight":
					xstr=RenderModeView();			    
					break;

				case "WindowTop":
					xstr=BuildStatusPage();
					break;

				case "Home":
					xstr=BuildFrameSet();
					break;

			}
			
			// ASCII encoding turns any non-ASCII character, for example in a page title, into '?'.
			return System.Text.Encoding.ASCII.GetBytes(xstr);
		}


		#region family
		#region Construct string
		#region BuildStatusPage()
		public String BuildStatusPage()
		{
			String linkTarget="";
			String linkText="";
			// Any other Mode leaves both strings empty, as DataMode does.
			switch(Mode)
			{
				case "PictMode":					
					linkTarget=  "HomeTextMode";
					linkText= "switch to Text";						
							break;

				case "TextMode":
							linkTarget=  "HomePictMode"; 
							linkText= "switch to Image"; 						
						   break;

				case "DataMode":
							linkTarget=""; 		
							linkText=""; 							
						   break;
			}
		 
			AdditionalContent = "<html><title> Lanneria </title>";	
			AppendContent("<font FACE=\"verdana, arial, helvetica\">"); 
			// Makes the browser reload the frame every polling period, so the status time stays
			// current.
			AppendContent("<META HTTP-EQUIV=\"refresh\" CONTENT=\""+
				MonitorTimers.GetPeriodSeconds().ToString()+"; \">");

			AppendContent("<B><font SIZE=4 color=\"#008080\">"+
				Program.AppName+
				" "+
				Program.AppVersion+
				"</font></B>");

			AppendContent("");
			AppendContent("<B><font SIZE=2 color=\"#008080\">Status at "+
				DateTime.Now.ToString()+"</B></font>"); 

			AppendContent("");

			// For page 2 in PictMode this gives HomeTextMode2.html with text "switch to Text". In
			// DataMode it gives a bare 2.html with empty link text.
			AppendContent("<A HREF=\""+
				linkTarget +
			    PageIndex.ToString()+".html\" TARGET=\"_top\">"+
				linkText+"</A>");

			AppendContent ("</html>");

			return AdditionalContent;
		}

		#endregion 
		#region BuildFrameSet()
		public string BuildFrameSet()
		{

			AdditionalContent = "<html><title> Lanneria </title>";

			AppendContent("<font FACE=\"verdana, arial, helvetica\">");

			// A 60-pixel top row for the status frame and the rest of the height for the lower
			// frames.
			AppendContent("<FRAMESET ROWS=\"60,*\">");

			AppendContent("<FRAME SRC=\"WindowTop"+Mode+PageIndex.ToString()+".html\" NAME=\"WindowTop\">");

			// TextMode adds a third column, the WindowData frame, which the table's annotation
			// links load their XML into.
			if (Mode=="TextMode")
				AppendContent("<FRAMESET COLS=\"200,400,*\">");
			else
				AppendContent("<FRAMESET COLS=\"200,*\">");
			
				// For mode TextMode and page 0 this is WindowLeftTextMode0.html.
				AppendContent("<FRAME SRC=\"WindowLeft"+
					this.Mode+  
					PageIndex.ToString()+
					".html\" NAME=\"WindowLeft\">");

				AppendContent("<FRAME SRC=\"WindowRight"+
					this.Mode+  
					PageIndex.ToString()   +
				    ".html\" NAME=\"WindowRight\">");


				if (Mode=="TextMode" )
				AppendContent("<FRAME  NAME=\"WindowData\">");

				AppendContent("</FRAMESET>");

			AppendContent("</FRAMESET>");


			AppendContent("");
			return AdditionalContent; 
		}
		#endregion
		#region BuildLeftMenu()
		public String BuildLeftMenu()
		{
			AdditionalContent  = "<html><title> Lanneria </title>";
			
			AppendContent("<font FACE=\"verdana, arial, helvetica\">");
			AppendContent("<META HTTP-EQUIV=\"refresh\" CONTENT=\""+
				MonitorTimers.GetPeriodSeconds().ToString()+"; \">"
			    );

			int LL=0;
			// LL counts from 0 alongside the loop, so each link carries the page's position in
			// Page.Pages.
			foreach(Page xx in Page.Pages) 
				{ 
					AppendContent("<FONT Size=1>");
					string xDataMode = this.Mode;
					// Links are never built with DataMode, so choosing a page from the XML view
					// opens its text table.
					if (xDataMode=="DataMode") xDataMode="TextMode";
					AppendContent( "<A HREF=\"Home"+
					xDataMode+
					LL.ToString()+
					".html\" TARGET=\"_top\">");
					AppendContent("</FONT>");

					AppendContent("<FONT Size=1 COLOR=" + xx.Status.ColorHtml);
					AppendContent(" "+
					xx.Title+
					"</A><BR>");
					AppendContent("</FONT>");

					LL++;
				}

			AppendContent("");
			return AdditionalContent;
		}


		#endregion

		#region RenderModeView()
		
			public String RenderModeView()
		{


			switch(Mode)
			{
				case "TextMode":
							return BuildDataTable();
				
				case "PictMode":
							return BuildPictureView();

				case "DataMode":
							return BuildXmlView();	

			}


			// Reached only for a Mode with no case, returning whatever AdditionalContent already
			// holds.
			return AdditionalContent;
		}


		#endregion

		#region BuildPictureView()
		public String BuildPictureView()
			//Picture Mode
			{
				AppendContent(""); 
				AppendContent("<font FACE=\"verdana, arial, helvetica\">"); 
				AppendContent(
					"<META HTTP-EQUIV=\"refresh\" CONTENT=\""+
					MonitorTimers.GetPeriodSeconds().ToString()   + 
					"; \">"
				    ); 

				// The picture is fetched as its own request, which ImageResponder answers.
				AppendContent("<IMG SRC=\"GetPictPictMode"+
				PageIndex.ToString()+
				".jpeg\" >");

				AppendContent("");
				
				return AdditionalContent; 
			}
		#endregion 


		#region BuildXmlView()
		public String BuildXmlView()
		{

			XmlDocument xml = new XmlDocument();

			// XmlNodeFactory.CreateElement makes nodes from this static Document, so it is set
			// before SaveName runs.
			XmlNodeFactory.Document=xml;

			// PageIndex is used here as an index into Annotation.Instances, the list whose
			// positions the table's WindowRightDataMode links carry.
			XmlNode xml1= ((Annotation)Annotation.Instances[PageIndex]).SaveName() ;

			AppendContent("<?xml version=\"1.0\"?>");
			AppendContent(xml1.OuterXml);

			return AdditionalContent; 
		}


		#endregion
		#region BuildDataTable()
		public String BuildDataTable()
		{
			
			AdditionalContent = "<html><title> Lanneria </title>"; 

				AppendContent("<font FACE=\"verdana, arial, helvetica\">"); 
				AppendContent(
					"<META HTTP-EQUIV=\"refresh\" CONTENT=\""+
					MonitorTimers.GetPeriodSeconds().ToString()+ "; \">"
				    ); 



				Page page=
					(Page)
					 Page.Pages[PageIndex];



				string xColor=page.Status.ColorHtml; 
				AppendContent("<B><FONT Size=2 COLOR="+
				xColor+
					page.Title+
				"</FONT></B>");				



				AppendContent("<TABLE>"); 

				// Each annotation starts a table row of label, host, service and change-time
				// cells.
				foreach(Annotation cc in 
					page.Nodes)
				{				
					xColor=cc.Status.ColorHtml;

					// The number is the annotation's position in Annotation.Instances, not in
					// page.Nodes.
					AppendContent(
						"<TR><TD><A HREF=\"WindowRightDataMode"+
						Annotation.Instances.IndexOf(cc).ToString()+
						".xml\" TARGET=\"WindowData\"><FONT  Size=1 COLOR="+
						xColor+
						cc.Bubble.Text+"</FONT></A></TD>"
					    );

					int hostCount=0;
					String ipAddress;
					foreach(HostItem host in cc.Children)
					{
					hostCount++;
					xColor=host.Status.ColorHtml;
					ipAddress=host.LabelText();
					// A host with a blank label still shows a visible cell.
					if (ipAddress.Trim()=="") ipAddress="ip address";

					// Every host after the first gets an empty cell under the label column, so its
					// address lines up in the host column.
					if (hostCount!=1)
					{
						AppendContent("<TD></TD>"); 
					}
					AppendContent(
						"<TD><FONT Size=1 COLOR="+
						xColor+ipAddress+"</FONT></TD>"
					    ); 

					for(int serviceIndex=0;serviceIndex<=host.ServiceCount()-1;serviceIndex++)
					{
					NetworkService service=(NetworkService)host.GetService(serviceIndex);

					xColor=service.GetStatus().ColorHtml;
					// Every service after the first gets two empty cells under the label and host
					// columns. For one host with two services the cells are label, host, service
					// 1, time, then two blanks, service 2, time.
					if (serviceIndex!=0)
					{
						AppendContent("<TD></TD><TD></TD>");
					}

					AppendContent(
						"<TD><FONT Size=1 COLOR="+
						xColor+
						service.GetDescription()+"</FONT></TD>");

					AppendContent(
						"<TD><FONT Size=1 COLOR="+
						xColor+
						service.statusChangedAt.ToString()+"</FONT></TD></TR>"
						); 
					}
				}
			}
			AppendContent("</TABLE>");
			AppendContent("</html>");

			return AdditionalContent;
		}
		#endregion
		#endregion
		#endregion
	}
#endregion

#region class ImageResponder
	public class ImageResponder : HttpResponseWorker
	{
		public ImageResponder(bool CreateSuspended, Socket socket, String Req, 
								String Mode, int IndexOfPageSelected,
								Page PageSelected):

		 base(CreateSuspended,socket ,Req,Mode,IndexOfPageSelected,PageSelected)
		{}

		public override byte[] HttpHeader()
		{

			return	Encoding.ASCII.GetBytes(

				"HTTP/1.0 200 OK"	 + Constants.CrLf            +
				"Content-type: image/jpeg"+     Constants.CrLf            +
				"Expires: Wed, 15 Nov 1995 06:25:24 GMT"+Constants.CrLf  
				);

		}



		/// <summary>
		/// The call blocks until the UI thread has run DrawPicture and returns its bytes.
		/// </summary>
		public override byte[] Contents()
		{
			// The page is drawn on the UI thread: Page.gDraw sizes the drawing panel and gSize
			// reads the main window, which only the UI thread may touch.
			return (byte[])Program.MainForm.Invoke(new Func<byte[]>(DrawPicture));
		}

		private byte[] DrawPicture()
		{

			int gXsize=SelectedPage.gSize.Width; 
			int length;
			System.Drawing.Bitmap bmp =null;
			System.Drawing.Graphics graph = null;
			System.IO.MemoryStream ms = null;


			// The bitmap takes the page's own drawing size, and the page paints onto a white
			// background.
			bmp = 
				new System.Drawing.Bitmap(gXsize,
				SelectedPage.gSize.Height);

			graph =
				System.Drawing.Graphics.FromImage(bmp);

			graph.Clear(System.Drawing.Color.White);

			SelectedPage.gDraw(graph);

			ms=new System.IO.MemoryStream();

			bmp.Save(ms, 
				System.Drawing.Imaging.ImageFormat.Jpeg);

			// Convert.ToInt32 throws OverflowException if the stream is longer than int.MaxValue
			// bytes.
			length=
				System.Convert.ToInt32(ms.Length);

			// The stream is rewound because Save leaves its position at the end.
			ms.Position=0;

			byte[] x = new Byte[length]; 

			ms.Read(x,0,length);

			graph.Dispose();
			bmp.Dispose();
			ms.Dispose();

			return x;
		}



	}
#endregion
}
