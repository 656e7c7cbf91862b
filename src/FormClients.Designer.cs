namespace Lanneria
{
	public partial class FormClients
	{
		private System.Windows.Forms.Label labelClients;
		private System.Windows.Forms.ListBox listBoxClients;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.TextBox textBoxDescription;
		private System.Windows.Forms.Label labelProgramName;
		private System.Windows.Forms.TextBox textBoxProgramName;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonChange;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonClose;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelClients = new System.Windows.Forms.Label();
			this.listBoxClients = new System.Windows.Forms.ListBox();
			this.labelDescription = new System.Windows.Forms.Label();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.labelProgramName = new System.Windows.Forms.Label();
			this.textBoxProgramName = new System.Windows.Forms.TextBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonChange = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelClients
			// 
			this.labelClients.Location = new System.Drawing.Point(8, 8);
			this.labelClients.Name = "labelClients";
			this.labelClients.Size = new System.Drawing.Size(200, 16);
			this.labelClients.TabIndex = 0;
			this.labelClients.Text = "Client programs :";
			// 
			// listBoxClients
			// 
			this.listBoxClients.Location = new System.Drawing.Point(8, 24);
			this.listBoxClients.Name = "listBoxClients";
			this.listBoxClients.Size = new System.Drawing.Size(288, 95);
			this.listBoxClients.TabIndex = 1;
			this.listBoxClients.SelectedIndexChanged += new System.EventHandler(this.listBoxClients_SelectedIndexChanged);
			// 
			// labelDescription
			// 
			this.labelDescription.Location = new System.Drawing.Point(8, 132);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(96, 16);
			this.labelDescription.TabIndex = 2;
			this.labelDescription.Text = "Description :";
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Location = new System.Drawing.Point(104, 128);
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(192, 20);
			this.textBoxDescription.TabIndex = 3;
			this.textBoxDescription.Text = "";
			// 
			// labelProgramName
			// 
			this.labelProgramName.Location = new System.Drawing.Point(8, 160);
			this.labelProgramName.Name = "labelProgramName";
			this.labelProgramName.Size = new System.Drawing.Size(96, 16);
			this.labelProgramName.TabIndex = 4;
			this.labelProgramName.Text = "Program name :";
			// 
			// textBoxProgramName
			// 
			this.textBoxProgramName.Location = new System.Drawing.Point(104, 156);
			this.textBoxProgramName.Name = "textBoxProgramName";
			this.textBoxProgramName.Size = new System.Drawing.Size(192, 20);
			this.textBoxProgramName.TabIndex = 5;
			this.textBoxProgramName.Text = "";
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(304, 24);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(80, 23);
			this.buttonAdd.TabIndex = 6;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonChange
			// 
			this.buttonChange.Location = new System.Drawing.Point(304, 56);
			this.buttonChange.Name = "buttonChange";
			this.buttonChange.Size = new System.Drawing.Size(80, 23);
			this.buttonChange.TabIndex = 7;
			this.buttonChange.Text = "Change";
			this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(304, 88);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(80, 23);
			this.buttonDelete.TabIndex = 8;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(304, 156);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(80, 23);
			this.buttonClose.TabIndex = 9;
			this.buttonClose.Text = "Close";
			// 
			// FormClients
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(392, 188);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonChange);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.textBoxProgramName);
			this.Controls.Add(this.labelProgramName);
			this.Controls.Add(this.textBoxDescription);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.listBoxClients);
			this.Controls.Add(this.labelClients);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormClients";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lanneria | Clients";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
