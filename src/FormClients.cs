using System;
using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// FormClients GUI to let the user edit the client programs that the node menu runs with the
	/// node's IP address.
	/// </summary>
	public partial class FormClients : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public FormClients()
		{
			InitializeComponent();
			this.RefreshClients();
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
		/// Fills the list box from Program.Clients, in list order.
		/// </summary>
		private void RefreshClients()
		{
			this.listBoxClients.Items.Clear();
			foreach (ClientProgram client in Program.Clients)
				this.listBoxClients.Items.Add(client);
		} // RefreshClients end

		/// <summary>
		///	shows the selected client program in the text boxes
		///	</summary>
		private void listBoxClients_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ClientProgram client = this.listBoxClients.SelectedItem as ClientProgram;
			if ( client == null )
				return;
			this.textBoxDescription.Text = client.Description;
			this.textBoxProgramName.Text = client.ProgramName;
		} // listBoxClients_SelectedIndexChanged end

		/// <summary>
		///	event handler for the Add button
		///	</summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				if ( this.textBoxDescription.Text == "" )
					return;
				// The new client program registers itself in Program.Clients.
				ClientProgram client = new ClientProgram(
					this.textBoxDescription.Text,
					this.textBoxProgramName.Text );
				Program.MibLoader.Modified = true;
				this.RefreshClients();
				this.listBoxClients.SelectedItem = client;
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError(ex);
			}
		} // buttonAdd_Click end

		/// <summary>
		///	event handler for the Change button
		///	</summary>
		private void buttonChange_Click(object sender, System.EventArgs e)
		{
			try
			{
				ClientProgram client = this.listBoxClients.SelectedItem as ClientProgram;
				if ( client == null || this.textBoxDescription.Text == "" )
					return;
				client.Description = this.textBoxDescription.Text;
				client.ProgramName = this.textBoxProgramName.Text;
				Program.MibLoader.Modified = true;
				this.RefreshClients();
				this.listBoxClients.SelectedItem = client;
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError(ex);
			}
		} // buttonChange_Click end

		/// <summary>
		///	event handler for the Delete button
		///	</summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				ClientProgram client = this.listBoxClients.SelectedItem as ClientProgram;
				if ( client == null )
					return;
				client.Deregister();
				Program.MibLoader.Modified = true;
				this.RefreshClients();
				this.textBoxDescription.Text = "";
				this.textBoxProgramName.Text = "";
			}
			catch(Exception ex)
			{
				ErrorLogger.LogError(ex);
			}
		} // buttonDelete_Click end

	} // class end

}
