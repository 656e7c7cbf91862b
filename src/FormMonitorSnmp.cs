using System;
using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// FormMonitorSnmp GUI to let the user configure a Snmp monitor.
	/// </summary>
	public partial class FormMonitorSnmp : FormMonitor
	{
		private System.Windows.Forms.Label labelId;
		public System.Windows.Forms.TextBox ObjectIdTextBox;
		private System.Windows.Forms.Label labelInstance;
		public System.Windows.Forms.TextBox InstanceTextBox;
		private System.Windows.Forms.GroupBox groupBoxGraph;
		private System.Windows.Forms.RadioButton radioButtonAbsolute;
		private System.Windows.Forms.RadioButton radioButtonPerSec;
		private System.Windows.Forms.Button buttonBrowse;
		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public FormMonitorSnmp() 
		{
			InitializeComponent();
			this.textBoxName.Text = "Snmp";
		} // FormMonitorSnmp end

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
		///	event handler for the Browse button.
		///	Bring up FormSnmpMan, the snmp man/browser.
		///	</summary>
		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A new browser is built on every click and kept in Program.SnmpManForm while it
				// is open; it is disposed as soon as ShowDialog returns.
				Program.SnmpManForm = new FormSnmpMan();
				Program.SnmpManForm.PopulateMibTree();
				// The browser opens with the node found for the object id in
				// Program.SnmpMonitorForm already selected, so it starts at the current choice.
				Program.SnmpManForm.MibTree.SelectedNode = Program.SnmpManForm.FindNodeByOid(Program.SnmpMonitorForm.ObjectIdTextBox.Text);

				// ShowDialog blocks until the browser closes, so the Dispose below runs only after
				// the user is done with it.
				Program.SnmpManForm.ShowDialog();
				Program.SnmpManForm.Dispose();
			}
			catch ( Exception exception )
			{
				// A failure while building or showing the browser is logged and not rethrown, so
				// the monitor dialog stays open.
				ErrorLogger.LogError(exception);
			}
		} // buttonBrowse_Click end

		/// <summary>
		/// ShowFields() 
		/// </summary>
		public override void ShowFields() 
		{
			base.ShowFields();

			if ( this.FormMode == FormExplainOkCancel.ModeChange ) 
			{
				// edit existing
				SnmpClient snmpClient = (SnmpClient)this.EditedObject;
				this.textBoxName.Text = snmpClient.GetDescription();
				this.ObjectIdTextBox.Text = snmpClient.ObjectId;
				this.InstanceTextBox.Text = snmpClient.Instance;
				// priority holds the graph type: 0 is Absolute and 1 is Per second. Any other
				// value leaves both radio buttons unchecked.
				this.radioButtonAbsolute.Checked = snmpClient.priority == 0;
				this.radioButtonPerSec.Checked = snmpClient.priority == 1;
			}
		} // ShowFields() end

		/// <summary>
		///	ValidateFields()
		/// 
		/// Service testing validations.
		///	</summary>
		protected override bool ValidateFieldsAtServiceTab() 
		{
			// The object id is checked with the host-name validator and the instance with the host
			// validator. All three checks must pass for the service tab to be valid.
			bool objectIdValid = HostNameValidator.ValidateHostNameBox(
				this.ObjectIdTextBox);
			bool descriptionValid = NameValidator.ValidateNameBox(
				this.textBoxName);
			bool instanceValid = HostValidator.ValidateHostBox(
				this.InstanceTextBox);
			return ( objectIdValid == true &&
				descriptionValid == true & instanceValid == true );

		} // ValidateFieldsAtServiceTab end

		/// <summary>
		///	event handler for the OK button.
		///	</summary>
		public override void buttonOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				if ( this.ValidateFields() != true )
					return;

				// new?
				if ( this.FormMode == FormExplainOkCancel.ModeAdd ) 
				{
					// In new mode the monitor is created from the typed values first. The lines
					// below then write the same fields for both new and edit mode.
					this.EditedObject = new SnmpClient( HostItem.Current, NetworkService.NextUniqueId(), this.ObjectIdTextBox.Text, this.InstanceTextBox.Text, this.textBoxName.Text, 
						BerEncoder.ContextSpecific0 );
				}

				SnmpClient snmpClient = (SnmpClient)this.EditedObject;
				snmpClient.SetDescription( this.textBoxName.Text );
				snmpClient.ObjectId = this.ObjectIdTextBox.Text;
				snmpClient.Instance = this.InstanceTextBox.Text;
				// A checked Per second button becomes 1 and Absolute becomes 0, the encoding
				// ShowFields reads back.
				snmpClient.priority = Convert.ToInt32(this.radioButtonPerSec.Checked);
			
				// The base handler runs only after the SNMP fields are copied, so it sees the
				// updated monitor.
				base.buttonOk_Click( sender, e );
				// The graph is redrawn after the base handler, once the new graph type is
				// stored on the monitor.
				PingGraph.RedrawCurrent();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError(ex);
			}
		} // buttonOk_Click end

		/// <summary>
		/// TestServiceCallbackDataReceived()
		/// user data received while testing a service
		/// </summary>
		public override void TestServiceCallbackDataReceived() 
		{
			// Called on the socket thread of the test; the text is written on the dialog's thread.
			if ( this.RunOnUiThread( new VoidCallback( this.TestServiceCallbackDataReceived ) ) )
				return;
			// Each reply goes on a new line, so output from repeated tests accumulates in the box.
			this.richTextBoxOutput.Text =
				this.richTextBoxOutput.Text + 
				Constants.CrLf + // newline
				"received : " + this.testService.lastReply;
			// The error part is appended only when the error text is not empty.
			if ( this.testService.GetLastError() != "" )
				this.richTextBoxOutput.Text += " (Error: " +
					this.testService.GetLastError() + ")";
		} // TestServiceCallbackDataReceived end

		/// <summary>
		///	event handler for the Test button
		///	</summary>
		private void buttonTest_Click(object sender, System.EventArgs e)
		{
			try
			{
				if ( this.CanRunTest() != true )
					return;

				// The test client gets the community and version of the node, as the monitor
				// itself does through its host.
				Annotation node = (Annotation)HostItem.Current.Owner;
				this.testService = new SnmpClient( 
					HostItem.Current.LabelText(), 
					161, 
					this.ObjectIdTextBox.Text, 
					this.InstanceTextBox.Text, 
					BerEncoder.ContextSpecific0, 
					node.CommunityString, 
					node.SnmpVersion );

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
		///	Comment for Graph option input field
		///	</summary>
		private void radioButtonAbsolute_MouseEnter( object myObject, System.EventArgs myEventArgs)
		{		
			string s = "Type of graph in Graph panel." + Constants.CrLf;
			s += "Absolute: the value as retrieved from the SNMP object";

			this.ShowExplanation( s );
		} // radioButtonAbsolute_MouseEnter end

		/// <summary>
		///	Comment for Graph option input field
		///	</summary>
		private void radioButtonPerSec_MouseEnter( object myObject, System.EventArgs myEventArgs)
		{		
			string s = "Type of graph in Graph panel." + Constants.CrLf;
			s += "Per second: value per seconds as defined by Syntax";

			this.ShowExplanation( s );
		} // radioButtonPerSec_MouseEnter end

		/// <summary>
		///	validation at key up
		///	</summary>
		private void textBoxId_TextChanged(object sender, System.EventArgs e)
		{
			this.ValidateFields();
		} // textBoxId_TextChanged end

		/// <summary>
		///	validation at key up
		///	</summary>
		private void textBoxInstance_TextChanged(object sender, System.EventArgs e)
		{
			this.ValidateFields();
		} // textBoxInstance_TextChanged end

		/// <summary>
		///	Comment for Object Id input field
		///	</summary>
		private void textBoxId_MouseEnter(object sender, System.EventArgs e)
		{		
			this.ShowExplanation( "Id of the Snmp object to retrieve." );
		} // textBoxId_MouseEnter end

		/// <summary>
		///	Comment for Instance Id input field
		///	</summary>
		private void textBoxInstance_MouseEnter(object sender, System.EventArgs e)
		{		
			this.ShowExplanation( "Instance of the Snmp object to retrieve." );
		} // textBoxInstance_MouseEnter end

		/// <summary>
		///	Comment for Browse button
		///	</summary>
		private void buttonBrowse_MouseEnter(object sender, System.EventArgs e)
		{		
			this.ShowExplanation( "Open the Snmp browser." );
		} // buttonBrowse_MouseEnter end

	} // class end

}
