using System;
using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// FormMonitorUrl GUI to let the user configure an Http monitor.
	/// </summary>
	public partial class FormMonitorUrl : FormMonitor
	{
	    private System.Windows.Forms.Label labelPort;
	    private System.Windows.Forms.TextBox textBoxPort;
	    private System.Windows.Forms.Label labelAddress;
		private System.Windows.Forms.TextBox textBoxHttpServer;
	    private System.Windows.Forms.Label labelFilename;
		private System.Windows.Forms.TextBox textBoxFilename;
		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public FormMonitorUrl() 
		{
			InitializeComponent();
			this.textBoxName.Text = "Url";
		} // Constructor end

		/// <summary>
		/// Dispose()
		/// </summary>
		protected override void Dispose( bool disposing ) 
		{
			if( disposing && this.components != null )
				this.components.Dispose();
			base.Dispose( disposing );
		} // Dispose end

		/// <summary>
		/// ShowFields() 
		/// </summary>
		public override void ShowFields() 
		{
			base.ShowFields();
			if ( this.FormMode == FormExplainOkCancel.ModeChange ) 
			{
				// edit existing
				this.textBoxPort.Text = ((HttpFileClient)this.EditedObject).Port.ToString();
				this.textBoxName.Text = ((HttpFileClient)this.EditedObject).GetDescription();
				this.textBoxFilename.Text = ((HttpFileClient)this.EditedObject).FileName;
				// In edit mode the server box shows the host of the stored monitor. For a new
				// monitor it shows the currently selected host.
				this.textBoxHttpServer.Text = ((HttpFileClient)this.EditedObject).Host.LabelText();
			}
			else // new?
			{
				this.textBoxHttpServer.Text = HostItem.Current.LabelText();
			}
		} // ShowFields() end
		
		/// <summary>
		///	validation at key up
		///	</summary>
		private void textBoxPort_TextChanged(object sender, System.EventArgs e)
		{
			this.ValidateFields();
		} // textBoxPort_TextChanged end

		/// <summary>
		///	validation at key up
		///	</summary>
		private void textBoxHttpServer_TextChanged(object sender, System.EventArgs e)
		{
			this.ValidateFields();
		} // textBoxHttpServer_TextChanged end

		/// <summary>
		///	validation at key up
		///	</summary>
		private void textBoxFilename_TextChanged(object sender, System.EventArgs e)
		{
			this.ValidateFields();
		} // textBoxFilename_TextChanged end

		/// <summary>
		///	event handler for the Test button
		///	</summary>
		private void buttonTest_Click(object sender, System.EventArgs e)
		{
			try
			{
				// When CanRunTest fails, no client is built and nothing is sent.
				if ( this.CanRunTest() != true )
					return;

				// The test client takes its host from the selected host item, not from the server
				// text box. The port and file name come from the boxes.
				this.testService = new HttpFileClient( 
					HostItem.Current.LabelText(), 
					Convert.ToInt32(this.textBoxPort.Text),
					this.textBoxFilename.Text, 
					HostItem.Current );
		
				// The four callbacks report connect, send, reply and finish in that order to this
				// dialog's output.
				this.testService.Fire(
					new VoidCallback( this.ShowConnectedStatus ),
					new VoidCallback( this.AppendSentMessage ),
					new VoidCallback( this.TestServiceCallbackDataReceived ),
					new VoidCallback( this.OnTestFinished )
					);
			}
			catch ( Exception ex )
			{
				// Any failure, including a port text that Convert.ToInt32 cannot parse, is logged
				// here and the dialog stays open.
				ErrorLogger.LogError(ex);
			}
		} // buttonTest_Click end

		/// <summary>
		///	ValidateFields()
		/// 
		/// Service testing validations.
		///	</summary>
		protected override bool ValidateFieldsAtServiceTab() 
		{
			bool TextBoxPort = PortValidator.IsValidPort(
				this.textBoxPort);
			bool TextBoxDescription = NameValidator.ValidateNameBox(
				this.textBoxName);
			return ( TextBoxPort == true && TextBoxDescription == true );
		} // ValidateFieldsAtServiceTab end

		/// <summary>
		///	event handler for the OK button.
		///	</summary>
		public override void buttonOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Nothing is created or changed unless every service-tab field passes.
				if ( this.ValidateFields() != true )
					return;

				if ( this.FormMode == FormExplainOkCancel.ModeAdd ) 
				{// new
					// This constructor takes the name before the port and file name, an order
					// different from the test client above.
					this.EditedObject = new HttpFileClient( 
						HostItem.Current, 
						NetworkService.NextUniqueId(), 
						this.textBoxName.Text,
						Convert.ToInt32(this.textBoxPort.Text),
						this.textBoxFilename.Text );
				}

				((HttpFileClient)this.EditedObject).SetDescription( 
					this.textBoxName.Text );
				((HttpFileClient)this.EditedObject).Port = Convert.ToInt32(
					this.textBoxPort.Text);
				((HttpFileClient)this.EditedObject).FileName = this.textBoxFilename.Text;

				// The base handler runs only after name, port and file name are copied onto the
				// monitor.
				base.buttonOk_Click( sender, e );
			}
			catch(Exception ex)
			{
				// Errors are logged and not rethrown, so the dialog stays open.
				ErrorLogger.LogError(ex);
			}
		} // buttonOk_Click end

		/// <summary>
		///	if a valid port number
		///	</summary>
		private void textBoxPort_MouseEnter( object myObject, System.EventArgs myEventArgs)
		{		
			this.ShowExplanation( "A valid port number i.e. a integer >=1 and <= 65535." );
		} // textBoxPort_MouseEnter end

		/// <summary>
		///	host name
		///	</summary>
		private void textBoxHttpServer_MouseEnter( object myObject, System.EventArgs myEventArgs)
		{		
			this.ShowExplanation( "Host name of the Http server." );
		} // textBoxHttpServer_MouseEnter end

		/// <summary>
		///	filename
		///	</summary>
		private void textBoxFilename_MouseEnter( object myObject, System.EventArgs myEventArgs)
		{		
			this.ShowExplanation( "Name of the Html page to retrieve." );
		} // textBoxFilename_MouseEnter here

	} // class end
	
}
