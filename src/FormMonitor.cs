using System;
using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// FormMonitor base of the service dialogs: the Service tab (name, Test button, output) in
	/// front of the default service property and alarm tabs. A subclass adds its own fields to
	/// tabPageService, checks them in ValidateFieldsAtServiceTab, hangs its Test button and, in
	/// its buttonOk_Click, creates or updates the service in EditedObject before it calls
	/// base.buttonOk_Click, which writes the other tabs to that service's own settings.
	/// </summary>
	public partial class FormMonitor : FormDefaultServiceProperties
	{
		/// <summary>
		/// The client of the Test button, built from the fields; never the edited service.
		/// </summary>
		protected NetworkService testService;
		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public FormMonitor()
		{
			InitializeComponent();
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
		/// AddNew()
		/// 
		/// Opens the dialog for a new service of the current interface. EditedObject stays null
		/// while the dialog is open, so the tabs show the default service properties; the
		/// subclass creates the service at OK, and the tabs are written to it.
		/// </summary>
		public void AddNew()
		{
			this.Open();
		} // AddNew end

		/// <summary>
		/// Edit()
		/// 
		/// Opens the dialog on an existing service; OK writes every tab to that service.
		/// </summary>
		public void Edit( NetworkService service )
		{
			base.Edit( service );
		} // Edit end

		/// <summary>
		///	ValidateFieldsAtServiceTab()
		/// 
		/// Service tab validations; subclasses add their own fields.
		///	</summary>
		protected virtual bool ValidateFieldsAtServiceTab()
		{
			return NameValidator.ValidateNameBox( this.textBoxName );
		} // ValidateFieldsAtServiceTab end

		/// <summary>
		///	ValidateFields()
		/// 
		/// The service tab and the tabs of the base forms; every check runs so each box is
		/// marked.
		///	</summary>
		public override bool ValidateFields()
		{
			bool serviceTab = this.ValidateFieldsAtServiceTab();
			bool otherTabs = base.ValidateFields();
			return ( serviceTab == true && otherTabs == true );
		} // ValidateFields end

		/// <summary>
		///	CanRunTest()
		/// 
		/// The Test button runs only with valid service tab fields and an interface with a
		/// valid ip address.
		///	</summary>
		protected bool CanRunTest()
		{
			if ( this.ValidateFieldsAtServiceTab() != true )
			{
				this.ShowError( "One of the fields at the service tab contains an invalid value." );
				return false;
			}
			if ( HostItem.Current == null || 
				IpAddressValidator.IsValidIpAddress( HostItem.Current.LabelText() ) != true )
			{
				this.ShowError( "The interface of this service has no valid ip address." );
				return false;
			}
			this.StopHelp();
			return true;
		} // CanRunTest end

		/// <summary>
		///	event handler for the OK button.
		///	
		///	Called by the subclass once it has created (new) or updated the service in
		///	EditedObject. The dialog edits that service from here on: the base forms write their
		///	tabs to its own settings, and a second OK after a failed one does not create it again.
		///	</summary>
		public override void buttonOk_Click(object sender, System.EventArgs e)
		{
			NetworkService service = this.EditedObject as NetworkService;
			if ( this.FormMode == FormExplainOkCancel.ModeAdd && service != null )
				this.FormMode = FormExplainOkCancel.ModeChange;
			Program.MibLoader.Modified = true;

			base.buttonOk_Click( sender, e );
		} // buttonOk_Click end

		/// <summary>
		/// RunOnUiThread()
		/// 
		/// The test callbacks come from socket threads: true when the callback has been passed
		/// to the dialog's thread (or dropped because the dialog is closed), false when the
		/// caller is on the dialog's thread and goes on itself.
		/// </summary>
		protected bool RunOnUiThread( VoidCallback callback )
		{
			if ( this.IsDisposed || !this.IsHandleCreated )
				return true;
			if ( !this.InvokeRequired )
				return false;
			try
			{
				this.Invoke( callback );
			}
			catch ( ObjectDisposedException )
			{
				// closed while the reply was on its way
			}
			catch ( InvalidOperationException )
			{
				// handle destroyed while the reply was on its way
			}
			return true;
		} // RunOnUiThread end

		/// <summary>
		/// ShowConnectedStatus()
		/// test client connected
		/// </summary>
		public void ShowConnectedStatus()
		{
			if ( this.RunOnUiThread( new VoidCallback( this.ShowConnectedStatus ) ) )
				return;
			this.richTextBoxOutput.Text = "connected to " + this.testService.GetAddress() + 
				" port " + this.testService.Port.ToString();
		} // ShowConnectedStatus end

		/// <summary>
		/// AppendSentMessage()
		/// test client sent a message
		/// </summary>
		public void AppendSentMessage()
		{
			if ( this.RunOnUiThread( new VoidCallback( this.AppendSentMessage ) ) )
				return;
			this.richTextBoxOutput.Text =
				this.richTextBoxOutput.Text + 
				Constants.CrLf + // newline
				"sent : " + this.testService.extraInfo;
		} // AppendSentMessage end

		/// <summary>
		/// TestServiceCallbackDataReceived()
		/// user data received while testing a service
		/// </summary>
		public virtual void TestServiceCallbackDataReceived()
		{
			if ( this.RunOnUiThread( new VoidCallback( this.TestServiceCallbackDataReceived ) ) )
				return;
			this.richTextBoxOutput.Text =
				this.richTextBoxOutput.Text + 
				Constants.CrLf + // newline
				"received : " + this.testService.lastReply;
		} // TestServiceCallbackDataReceived end

		/// <summary>
		/// OnTestFinished()
		/// the test exchange is over
		/// </summary>
		public void OnTestFinished()
		{
			if ( this.RunOnUiThread( new VoidCallback( this.OnTestFinished ) ) )
				return;
			string s = "test finished";
			if ( this.testService.GetLastError() != "" )
				s += " (Error: " + this.testService.GetLastError() + ")";
			else
				s += ", ok";
			this.richTextBoxOutput.Text =
				this.richTextBoxOutput.Text + 
				Constants.CrLf + // newline
				s;
		} // OnTestFinished end

		/// <summary>
		///	name of the service
		///	</summary>
		private void textBoxName_MouseEnter(object sender, System.EventArgs e)
		{
			this.ShowExplanation( "Name of this service, shown in the list of services." );
		} // textBoxName_MouseEnter end

		/// <summary>
		///	Test button
		///	</summary>
		private void buttonTest_MouseEnter(object sender, System.EventArgs e)
		{
			this.ShowExplanation( "Test the service with the values of this tab. The exchange is shown below." );
		} // buttonTest_MouseEnter end

		/// <summary>
		///	output of the test
		///	</summary>
		private void richTextBoxOutput_MouseEnter(object sender, System.EventArgs e)
		{
			this.ShowExplanation( "Shows the exchange with the service if you hit the Test button." );
		} // richTextBoxOutput_MouseEnter end

		/// <summary>
		///	clears the explanation line when the pointer leaves a field
		///	</summary>
		protected void textBox_MouseLeave(object sender, System.EventArgs e)
		{
			this.StopHelp();
		} // textBox_MouseLeave end

	} // class end

}
