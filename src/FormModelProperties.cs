using System;
using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// FormModelProperties GUI to let the user set the properties stored in the model, the Http
	/// port and whether the web server runs.
	/// </summary>
	public partial class FormModelProperties : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public FormModelProperties()
		{
			InitializeComponent();
			this.textBoxPort.Text = Program.WebServer.PortNumber.ToString();
			this.checkBoxEnabled.Checked = Program.WebServer.IsEnabled;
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
		///	validation at key up
		///	</summary>
		private void textBoxPort_TextChanged(object sender, System.EventArgs e)
		{
			PortValidator.IsValidPort(this.textBoxPort);
		} // textBoxPort_TextChanged end

		/// <summary>
		///	event handler for the OK button. An invalid port keeps the dialog open.
		///	</summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				if ( PortValidator.IsValidPort(this.textBoxPort) != true )
					return;

				Program.WebServer.PortNumber = Convert.ToInt32(this.textBoxPort.Text);
				Program.WebServer.IsEnabled = this.checkBoxEnabled.Checked;
				Program.WebServer.ApplySettings();
				Program.MibLoader.Modified = true;

				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError(ex);
			}
		} // buttonOk_Click end

	} // class end

}
