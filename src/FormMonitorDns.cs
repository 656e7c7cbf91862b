using System;
using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// FormMonitorDns GUI to let the user configure a Dns monitor: a lookup at the Dns server of
	/// the interface.
	/// </summary>
	public partial class FormMonitorDns : FormMonitor
	{
		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public FormMonitorDns()
		{
			InitializeComponent();
			this.textBoxName.Text = "Dns";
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
				DnsService service = (DnsService)this.EditedObject;
				this.textBoxName.Text = service.GetDescription();
				this.textBoxLookup.Text = service.Lookup;
				this.checkBoxRecursion.Checked = service.RecursionDesired;
			}
		} // ShowFields() end

		/// <summary>
		///	ValidateFieldsAtServiceTab()
		/// 
		/// Service testing validations.
		///	</summary>
		protected override bool ValidateFieldsAtServiceTab() 
		{
			bool TextBoxLookup = IdentifierValidator.ValidateIdentifierBox(
				this.textBoxLookup);
			bool TextBoxDescription = NameValidator.ValidateNameBox(
				this.textBoxName);
			return ( TextBoxLookup == true && TextBoxDescription == true );
		} // ValidateFieldsAtServiceTab end

		/// <summary>
		///	event handler for the Test button
		///	</summary>
		private void buttonTest_Click(object sender, System.EventArgs e)
		{
			try
			{
				if ( this.CanRunTest() != true )
					return;

				// The test asks the Dns server of the interface with its own client, so the
				// saved monitor does not change.
				DnsService service = new DnsService( 
					HostItem.Current.LabelText(), 
					53,
					this.textBoxLookup.Text );
				service.RecursionDesired = this.checkBoxRecursion.Checked;
				this.testService = service;
				this.richTextBoxOutput.Text = "query " + service.Lookup + " at " + service.GetAddress();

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

				// new?
				if ( this.FormMode == FormExplainOkCancel.ModeAdd ) 
				{
					this.EditedObject = new DnsService( HostItem.Current, 
						NetworkService.NextUniqueId(), 
						this.textBoxLookup.Text,
						this.textBoxName.Text );
				}

				DnsService service = (DnsService)this.EditedObject;
				service.SetDescription( this.textBoxName.Text );
				service.Lookup = this.textBoxLookup.Text;
				service.RecursionDesired = this.checkBoxRecursion.Checked;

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
		private void textBoxLookup_TextChanged(object sender, System.EventArgs e)
		{
			this.ValidateFields();
		} // textBoxLookup_TextChanged end

		private void textBoxLookup_MouseEnter(object sender, System.EventArgs e)
		{
			this.ShowExplanation( "Host name to look up at the Dns server, something like nohost.nodomain.nocom." );
		} // textBoxLookup_MouseEnter end

		private void checkBoxRecursion_MouseEnter(object sender, System.EventArgs e)
		{
			this.ShowExplanation( "Ask the Dns server to resolve the name recursively." );
		} // checkBoxRecursion_MouseEnter end

	} // class end

}
