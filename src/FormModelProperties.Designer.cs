namespace Lanneria
{
	public partial class FormModelProperties
	{
		private System.Windows.Forms.TabControl tabControlProperties;
		private System.Windows.Forms.TabPage tabPageHttp;
		private System.Windows.Forms.Label labelPort;
		private System.Windows.Forms.TextBox textBoxPort;
		private System.Windows.Forms.CheckBox checkBoxEnabled;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlProperties = new System.Windows.Forms.TabControl();
			this.tabPageHttp = new System.Windows.Forms.TabPage();
			this.labelPort = new System.Windows.Forms.Label();
			this.textBoxPort = new System.Windows.Forms.TextBox();
			this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.tabControlProperties.SuspendLayout();
			this.tabPageHttp.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlProperties
			// 
			this.tabControlProperties.Controls.Add(this.tabPageHttp);
			this.tabControlProperties.Location = new System.Drawing.Point(0, 0);
			this.tabControlProperties.Name = "tabControlProperties";
			this.tabControlProperties.SelectedIndex = 0;
			this.tabControlProperties.Size = new System.Drawing.Size(292, 112);
			this.tabControlProperties.TabIndex = 0;
			// 
			// tabPageHttp
			// 
			this.tabPageHttp.Controls.Add(this.checkBoxEnabled);
			this.tabPageHttp.Controls.Add(this.textBoxPort);
			this.tabPageHttp.Controls.Add(this.labelPort);
			this.tabPageHttp.Location = new System.Drawing.Point(4, 22);
			this.tabPageHttp.Name = "tabPageHttp";
			this.tabPageHttp.Size = new System.Drawing.Size(284, 86);
			this.tabPageHttp.TabIndex = 0;
			this.tabPageHttp.Text = "Http";
			// 
			// labelPort
			// 
			this.labelPort.Location = new System.Drawing.Point(8, 16);
			this.labelPort.Name = "labelPort";
			this.labelPort.Size = new System.Drawing.Size(80, 16);
			this.labelPort.TabIndex = 0;
			this.labelPort.Text = "Port :";
			// 
			// textBoxPort
			// 
			this.textBoxPort.Location = new System.Drawing.Point(88, 12);
			this.textBoxPort.Name = "textBoxPort";
			this.textBoxPort.Size = new System.Drawing.Size(80, 20);
			this.textBoxPort.TabIndex = 1;
			this.textBoxPort.Text = "80";
			this.textBoxPort.TextChanged += new System.EventHandler(this.textBoxPort_TextChanged);
			// 
			// checkBoxEnabled
			// 
			this.checkBoxEnabled.Location = new System.Drawing.Point(8, 44);
			this.checkBoxEnabled.Name = "checkBoxEnabled";
			this.checkBoxEnabled.Size = new System.Drawing.Size(160, 20);
			this.checkBoxEnabled.TabIndex = 2;
			this.checkBoxEnabled.Text = "Enabled";
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(124, 120);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(208, 120);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormModelProperties
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(292, 152);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.tabControlProperties);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormModelProperties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lanneria | Model Properties";
			this.tabControlProperties.ResumeLayout(false);
			this.tabPageHttp.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
