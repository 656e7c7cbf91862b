using System;
using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// FormMonitorSmtp GUI to let the user configure a Smtp monitor: every poll sends the mail
	/// of this tab through the Smtp server of the interface.
	/// </summary>
	public partial class FormMonitorSmtp : FormMonitor
	{
		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public FormMonitorSmtp()
		{
			InitializeComponent();
			this.textBoxName.Text = "Smtp";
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
				SmtpClient client = (SmtpClient)this.EditedObject;
				this.textBoxName.Text = client.GetDescription();
				this.textBoxPort.Text = client.Port.ToString();
				this.textBoxHelo.Text = client.Message.Greeting;
				this.textBoxFrom.Text = client.Message.Address;
				this.textBoxRecipients.Text = client.Message.Recipients.Text;
				this.textBoxSubject.Text = client.Message.Subject;
				this.textBoxBody.Text = client.Message.Body;
			}
		} // ShowFields() end

		/// <summary>
		///	ValidateFieldsAtServiceTab()
		/// 
		/// Service testing validations.
		///	</summary>
		protected override bool ValidateFieldsAtServiceTab() 
		{
			bool TextBoxPort = PortValidator.IsValidPort(
				this.textBoxPort);
			bool TextBoxDescription = NameValidator.ValidateNameBox(
				this.textBoxName);
			bool TextBoxHelo = IdentifierValidator.ValidateIdentifierBox(
				this.textBoxHelo);
			bool TextBoxFrom = EmailValidator.ValidateEmailBox(
				this.textBoxFrom);
			bool TextBoxRecipients = RecipientList.Validate(
				this.textBoxRecipients);
			return ( TextBoxPort == true && TextBoxDescription == true && 
				TextBoxHelo == true && TextBoxFrom == true && TextBoxRecipients == true );
		} // ValidateFieldsAtServiceTab end

		/// <summary>
		/// MessageFromFields()
		/// 
		/// The mail as the fields of the service tab describe it.
		/// </summary>
		private MailMessage MessageFromFields()
		{
			MailMessage message = new MailMessage();
			message.Greeting = this.textBoxHelo.Text;
			message.Address = this.textBoxFrom.Text;
			message.Recipients.Text = this.textBoxRecipients.Text;
			message.Subject = this.textBoxSubject.Text;
			message.Body = this.textBoxBody.Text;
			return message;
		} // MessageFromFields end

		/// <summary>
		///	event handler for the Test button
		///	</summary>
		private void buttonTest_Click(object sender, System.EventArgs e)
		{
			try
			{
				if ( this.CanRunTest() != true )
					return;

				// The test sends the mail of the fields through its own client, so the saved
				// monitor does not change.
				this.testService = new SmtpClient( 
					HostItem.Current.LabelText(), 
					Convert.ToInt32(this.textBoxPort.Text),
					this.MessageFromFields() );

				this.testService.Fire(
					new VoidCallback( this.ShowConnectedStatus ),
					new VoidCallback( this.AppendSentMessage ),
					new VoidCallback( this.TestServiceCallbackDataReceived ),
					new VoidCallback( this.OnTestFinished )
					);
			}
			catch ( Exception ex )
			{
				ErrorLogger.LogError(ex);
			}
		} // buttonTest_Click end

		/// <summary>
		///	event handler for the OK button.
		///	</summary>
		public override void buttonOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Nothing is created or changed unless every field passes.
				if ( this.ValidateFields() != true )
					return;

				MailMessage message = this.MessageFromFields();

				// new?
				if ( this.FormMode == FormExplainOkCancel.ModeAdd ) 
				{
					this.EditedObject = new SmtpClient( HostItem.Current, 
						message,
						NetworkService.NextUniqueId(), 
						this.textBoxName.Text,
						Convert.ToInt32( this.textBoxPort.Text ) );
				}

				SmtpClient client = (SmtpClient)this.EditedObject;
				client.SetDescription( this.textBoxName.Text );
				client.Port = Convert.ToInt32( this.textBoxPort.Text );
				client.Message.CopyFrom( message );

				base.buttonOk_Click( sender, e );
			}
			catch(Exception ex)
			{
				// Errors are logged and not rethrown, so the dialog stays open.
				ErrorLogger.LogError(ex);
			}
		} // buttonOk_Click end

		/// <summary>
		///	validation at key up
		///	</summary>
		private void textBox_TextChanged(object sender, System.EventArgs e)
		{
			this.ValidateFields();
		} // textBox_TextChanged end

		private void textBoxPort_MouseEnter(object sender, System.EventArgs e)
		{
			this.ShowExplanation( "Port number of the Smtp server. Default is 25." );
		} // textBoxPort_MouseEnter end

		private void textBoxHelo_MouseEnter(object sender, System.EventArgs e)
		{
			this.ShowExplanation( "Name sent with HELO, something like nohost.nodomain.nocom." );
		} // textBoxHelo_MouseEnter end

		private void textBoxFrom_MouseEnter(object sender, System.EventArgs e)
		{
			this.ShowExplanation( "The from address, something like nobody@nodomain.nocom." );
		} // textBoxFrom_MouseEnter end

		private void textBoxRecipients_MouseEnter(object sender, System.EventArgs e)
		{
			this.ShowExplanation( RecipientList.GetHelpText() );
		} // textBoxRecipients_MouseEnter end

		private void textBoxSubject_MouseEnter(object sender, System.EventArgs e)
		{
			this.ShowExplanation( "Subject of the mail sent at every poll." );
		} // textBoxSubject_MouseEnter end

		private void textBoxBody_MouseEnter(object sender, System.EventArgs e)
		{
			this.ShowExplanation( "Contents of the mail sent at every poll." );
		} // textBoxBody_MouseEnter end

	} // class end

}
