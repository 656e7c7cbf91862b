using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// FormMonitorIcmp GUI to let the user configure an Icmp (ping) monitor.
	/// </summary>
	public partial class FormMonitorIcmp : FormMonitor
	{
		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public FormMonitorIcmp()
		{
			InitializeComponent();
			this.textBoxName.Text = "Icmp";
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
		/// GetLocalIpAddress()
		/// 
		/// The first IPv4 address of this host as Dns resolves its name; the loopback address
		/// when the name has no IPv4 address.
		/// </summary>
		public static string GetLocalIpAddress()
		{
			IPHostEntry entry = Dns.GetHostEntry( Dns.GetHostName() );
			foreach ( IPAddress address in entry.AddressList )
			{
				if ( address.AddressFamily == AddressFamily.InterNetwork )
					return address.ToString();
			}
			return IPAddress.Loopback.ToString();
		} // GetLocalIpAddress end

		/// <summary>
		/// GetLocalHostName()
		/// </summary>
		public static string GetLocalHostName()
		{
			return Dns.GetHostName();
		} // GetLocalHostName end

		/// <summary>
		/// ShowFields() 
		/// </summary>
		public override void ShowFields() 
		{
			base.ShowFields();
			if ( this.FormMode == FormExplainOkCancel.ModeChange ) 
			{
				// edit existing
				IcmpProbe probe = (IcmpProbe)this.EditedObject;
				this.textBoxName.Text = probe.GetDescription();
				this.textBoxDataSize.Text = probe.IcmpDataSize.ToString();
			}
		} // ShowFields() end

		/// <summary>
		///	ValidateFieldsAtServiceTab()
		/// 
		/// Service testing validations. The send buffer holds at most 2000 data bytes.
		///	</summary>
		protected override bool ValidateFieldsAtServiceTab() 
		{
			bool TextBoxDataSize = IntegerRangeType.Validate( 
				this.textBoxDataSize, 0, 2000 );
			bool TextBoxDescription = NameValidator.ValidateNameBox(
				this.textBoxName);
			return ( TextBoxDataSize == true && TextBoxDescription == true );
		} // ValidateFieldsAtServiceTab end

		/// <summary>
		///	event handler for the Test button
		///	
		///	The echo request carries identifier 3, so IcmpProbe hands the reply (or the Icmp error
		///	that comes back instead) to SetReplyText of this dialog.
		///	</summary>
		private void buttonTest_Click(object sender, System.EventArgs e)
		{
			try
			{
				if ( this.CanRunTest() != true )
					return;

				IcmpProbe probe = new IcmpProbe( 
					HostItem.Current.LabelText(), 
					3, 
					0 );
				probe.IcmpDataSize = Convert.ToInt32( this.textBoxDataSize.Text );
				this.testService = probe;
				this.richTextBoxOutput.Text = "echo request to " + probe.GetAddress() + 
					", " + probe.IcmpDataSize.ToString() + " bytes";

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
		/// SetReplyText()
		/// 
		/// An Icmp message for the test, called from the receive thread of IcmpProbe; each one
		/// goes on its own line of the output.
		/// </summary>
		public void SetReplyText( string text )
		{
			if ( this.RunOnUiThread( new VoidCallback( delegate { this.SetReplyText( text ); } ) ) )
				return;
			this.richTextBoxOutput.Text =
				this.richTextBoxOutput.Text + 
				Constants.CrLf + // newline
				"received : " + text;
		} // SetReplyText end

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

				// new?
				if ( this.FormMode == FormExplainOkCancel.ModeAdd ) 
				{
					// Identifier 1: IcmpProbe routes the replies of monitors by UniqueId.
					this.EditedObject = new IcmpProbe( HostItem.Current, 
						NetworkService.NextUniqueId(), 
						Convert.ToInt32( this.textBoxDataSize.Text ),
						1,
						this.textBoxName.Text );
				}

				IcmpProbe probe = (IcmpProbe)this.EditedObject;
				probe.SetDescription( this.textBoxName.Text );
				probe.IcmpDataSize = Convert.ToInt32( this.textBoxDataSize.Text );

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
		private void textBoxDataSize_TextChanged(object sender, System.EventArgs e)
		{
			this.ValidateFields();
		} // textBoxDataSize_TextChanged end

		/// <summary>
		///	data size
		///	</summary>
		private void textBoxDataSize_MouseEnter(object sender, System.EventArgs e)
		{
			this.ShowExplanation( "Number of data bytes in the echo request," + 
				IntegerRangeType.GetRangeMessage( 0, 2000 ) );
		} // textBoxDataSize_MouseEnter end

	} // class end

}
