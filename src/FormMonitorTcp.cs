/*
 * Lets the user set up a TCP monitor, using an HttpConnection as the monitored object, and adds a
 * port box to the inherited service tab. In change mode, ShowFields loads port and description
 * from the edited connection. OK validates port and name, creates a connection in add mode, writes
 * the fields onto it and then hands over to the base OK handler. Test builds a separate connection
 * to the current host and fires it with the base form's status callbacks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Lanneria
{
	/// <summary>
	/// FormMonitorTcp GUI to let the user configure a Tcp monitor.
	/// </summary>
	public partial class FormMonitorTcp : FormMonitor
	{
	    private System.Windows.Forms.TextBox textBoxPort;
		private System.Windows.Forms.Label labelPort;
		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public FormMonitorTcp()
		{
			InitializeComponent();
			// In change mode, ShowFields overwrites this default name with the connection's
			// description.
			this.textBoxName.Text = "Tcp";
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
		/// InitializeComponent()
		/// </summary>
		private void InitializeComponent()
		{
			this.textBoxPort = new System.Windows.Forms.TextBox();
			this.labelPort = new System.Windows.Forms.Label();
			this.tabPageService.SuspendLayout();
			this.tabPageService.Controls.Add(this.textBoxPort);
			this.tabPageService.Controls.Add(this.labelPort);
			this.tabPageService.Name = "tabPageService";
			this.tabPageService.Size = new System.Drawing.Size(284, 326);
			this.tabPageService.Controls.SetChildIndex(this.textBoxName, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelPort, 0);
			this.tabPageService.Controls.SetChildIndex(this.textBoxPort, 0);
			this.tabPageService.Controls.SetChildIndex(this.buttonTest, 0);
			this.tabPageService.Controls.SetChildIndex(this.richTextBoxOutput, 0);
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			this.textBoxName.Name = "textBoxDescription";
			this.richTextBoxOutput.Name = "richTextBoxReply";
			this.richTextBoxOutput.Size = new System.Drawing.Size(276, 68);
			this.MonitorTab.Name = "tabPageMonitor";
			this.MonitorTab.Size = new System.Drawing.Size(284, 326);
			this.MainTabs.Name = "tabControl1";
			this.AlarmsTab.Name = "tabPageAlarms";
			this.AlarmsTab.Size = new System.Drawing.Size(284, 326);
			this.ProgramNameBox.Name = "textBoxProgramName";
			this.SendMailCheck.Name = "checkBoxSendMail";
			this.RunProgramCheck.Name = "checkBoxRunProgram";
			this.AlarmsPanelCheck.Name = "checkBoxAlarms";
			this.RestoreWindowCheck.Name = "checkBoxRestoreWindow";
			this.BeepSpeakerCheck.Name = "checkBoxBeepSpeaker";
			this.MailMessageBox.Name = "textBoxMailMessage";
			this.MailTestButton.Name = "buttonMailTest";
			this.SmtpPortBox.Name = "textBoxMailSmtpServerPort";
			this.MailMessageLabel.Name = "labelMailMessage";
			this.MailSubjectBox.Name = "textBoxMailSubject";
			this.SmtpClientBox.Name = "textBoxMailSmtpClient";
			this.MailFromBox.Name = "textBoxMailFromAddress";
			this.RecipientListsBox.Name = "comboBoxMailRecipientLists";
			this.SmtpServerBox.Name = "textBoxMailSmtpServerAddress";
			this.SmtpServerLabel.Name = "labelMailSmtpServerAddress";
			this.panelBottom.Name = "panelBottom";
			this.labelExplain.Name = "labelExplain";
			// 
			// textBoxPort
			// 
			this.textBoxPort.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxPort.Location = new System.Drawing.Point(88, 36);
			this.textBoxPort.Name = "textBoxPort";
			this.textBoxPort.Size = new System.Drawing.Size(192, 20);
			this.textBoxPort.TabIndex = 9;
			this.textBoxPort.Text = "80";
			this.textBoxPort.TextChanged += new System.EventHandler(this.textBoxPort_TextChanged);
			this.textBoxPort.MouseEnter += new System.EventHandler(this.textBoxPort_MouseEnter);
			this.textBoxPort.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// labelPort
			// 
			this.labelPort.Location = new System.Drawing.Point(4, 36);
			this.labelPort.Name = "labelPort";
			this.labelPort.Size = new System.Drawing.Size(100, 16);
			this.labelPort.TabIndex = 8;
			this.labelPort.Text = "Port :";
			// 
			// FormMonitorTcp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 417);
			this.Name = "FormMonitorTcp";
			this.Text = "Tcp";
			this.tabPageService.ResumeLayout(false);

		} // InitializeComponent end
	
		/// <summary>
		/// ShowFields() 
		/// </summary>
		public override void ShowFields() 
		{
			// In add mode this method sets no field of its own, so the port keeps its designer
			// default of 80.
			base.ShowFields();
			if ( this.FormMode == FormExplainOkCancel.ModeChange ) 
			{
				// edit existing
				HttpConnection connection = (HttpConnection)this.EditedObject;
				// The port is shown in decimal, the form that Convert.ToInt32 reads back on OK and
				// on Test.
				this.textBoxPort.Text = connection.Port.ToString();
				this.textBoxName.Text = connection.GetDescription();
			}
		} // ShowFields() end
		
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

			// Both validators have already run before the results are combined, so each box is
			// checked even when the other one fails.
			return ( TextBoxPort == true && TextBoxDescription == true );

		} // ValidateFieldsAtServiceTab end
		

		/// <summary>
		///	event handler for the Test button
		///	</summary>
		private void buttonTest_Click(object sender, System.EventArgs e)
		{
			// When CanRunTest fails, nothing is sent and testService keeps its previous value.
			if ( this.CanRunTest() != true )
				return;

			// The test uses its own connection in testService, kept apart from EditedObject, so
			// running a test never changes the saved monitor.
			this.testService = new HttpConnection( 
				HostItem.Current.LabelText(), 
				Convert.ToInt32(this.textBoxPort.Text) );

			// The four callbacks are the base form's handlers for connecting, sending, receiving
			// and finishing.
			this.testService.Fire(
				new VoidCallback( this.ShowConnectedStatus ),
				new VoidCallback( this.AppendSentMessage ),
				new VoidCallback( this.TestServiceCallbackDataReceived ),
				new VoidCallback( this.OnTestFinished )
				);
		} // buttonTest_Click end

		/// <summary>
		///	validation at key up
		///	</summary>
		private void textBoxPort_TextChanged(object sender, System.EventArgs e)
		{
			// Runs on every text change, so the validation result follows each keystroke.
			this.ValidateFields();
		} // textBoxPort_TextChanged end

		/// <summary>
		///	event handler for the OK button.
		///	</summary>
		public override void buttonOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// If validation fails, no connection is created and the base OK handler is never
				// reached.
				if ( this.ValidateFields() != true )
					return;

				// new?
				if ( this.FormMode == FormExplainOkCancel.ModeAdd ) 
				{
					// A new connection gets a fresh id and belongs to HostItem.Current; its port
					// and name are assigned again below, so both modes share one update path.
					this.EditedObject = new HttpConnection( HostItem.Current, 
						NetworkService.NextUniqueId(), 
						Convert.ToInt32( this.textBoxPort.Text),
						this.textBoxName.Text );
				}

				HttpConnection connection = (HttpConnection)this.EditedObject;
				connection.SetDescription( 
					this.textBoxName.Text );
				connection.Port = Convert.ToInt32(this.textBoxPort.Text);
			
				// The base handler runs last, so it sees the connection already carrying the new
				// name and port.
				base.buttonOk_Click( sender, e );
			}
			catch(Exception ex)
			{
				// Any exception from building or updating the monitor is logged and not rethrown.
				ErrorLogger.LogError(ex);
			}
		} // buttonOk_Click end

		/// <summary>
		///	if a valid port number
		///	</summary>
		private void textBoxPort_MouseEnter(object sender, System.EventArgs e)
		{		
			this.ShowExplanation( "A valid port number i.e. a integer >=1 and <= 65535." );
		} // textBoxPort_MouseEnter end

	} // class end
	
}
