namespace Lanneria
{
	public partial class FormMonitorUrl
	{
		/// <summary>
		/// InitializeComponent()
		/// </summary>
		private void InitializeComponent()
		{
			this.labelPort = new System.Windows.Forms.Label();
			this.textBoxPort = new System.Windows.Forms.TextBox();
			this.labelAddress = new System.Windows.Forms.Label();
			this.textBoxHttpServer = new System.Windows.Forms.TextBox();
			this.labelFilename = new System.Windows.Forms.Label();
			this.textBoxFilename = new System.Windows.Forms.TextBox();
			this.tabPageService.SuspendLayout();
			this.tabPageService.Controls.Add(this.textBoxFilename);
			this.tabPageService.Controls.Add(this.labelFilename);
			this.tabPageService.Controls.Add(this.textBoxHttpServer);
			this.tabPageService.Controls.Add(this.labelAddress);
			this.tabPageService.Controls.Add(this.textBoxPort);
			this.tabPageService.Controls.Add(this.labelPort);
			this.tabPageService.Controls.SetChildIndex(this.textBoxName, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelPort, 0);
			this.tabPageService.Controls.SetChildIndex(this.textBoxPort, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelAddress, 0);
			this.tabPageService.Controls.SetChildIndex(this.textBoxHttpServer, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelFilename, 0);
			this.tabPageService.Controls.SetChildIndex(this.textBoxFilename, 0);
			this.tabPageService.Controls.SetChildIndex(this.buttonTest, 0);
			this.tabPageService.Controls.SetChildIndex(this.richTextBoxOutput, 0);
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// labelPort
			// 
			this.labelPort.Location = new System.Drawing.Point(4, 36);
			this.labelPort.Name = "labelPort";
			this.labelPort.Size = new System.Drawing.Size(80, 16);
			this.labelPort.TabIndex = 2;
			this.labelPort.Text = "Port :";
			// 
			// textBoxPort
			// 
			this.textBoxPort.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxPort.Location = new System.Drawing.Point(88, 36);
			this.textBoxPort.Name = "textBoxPort";
			this.textBoxPort.Size = new System.Drawing.Size(192, 20);
			this.textBoxPort.TabIndex = 3;
			this.textBoxPort.Text = "80";
			this.textBoxPort.TextChanged += new System.EventHandler(this.textBoxPort_TextChanged);
			this.textBoxPort.MouseEnter += new System.EventHandler(this.textBoxPort_MouseEnter);
			this.textBoxPort.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// labelAddress
			// 
			this.labelAddress.Location = new System.Drawing.Point(4, 60);
			this.labelAddress.Name = "labelAddress";
			this.labelAddress.Size = new System.Drawing.Size(80, 16);
			this.labelAddress.TabIndex = 4;
			this.labelAddress.Text = "Http server :";
			// 
			// textBoxHttpServer
			// 
			this.textBoxHttpServer.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxHttpServer.Location = new System.Drawing.Point(88, 60);
			this.textBoxHttpServer.Name = "textBoxHttpServer";
			this.textBoxHttpServer.Size = new System.Drawing.Size(192, 20);
			this.textBoxHttpServer.TabIndex = 5;
			this.textBoxHttpServer.Text = "";
			this.textBoxHttpServer.TextChanged += new System.EventHandler(this.textBoxHttpServer_TextChanged);
			this.textBoxHttpServer.MouseEnter += new System.EventHandler(this.textBoxHttpServer_MouseEnter);
			this.textBoxHttpServer.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// labelFilename
			// 
			this.labelFilename.Location = new System.Drawing.Point(4, 84);
			this.labelFilename.Name = "labelFilename";
			this.labelFilename.Size = new System.Drawing.Size(80, 16);
			this.labelFilename.TabIndex = 6;
			this.labelFilename.Text = "File name :";
			// 
			// textBoxFilename
			// 
			this.textBoxFilename.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFilename.Location = new System.Drawing.Point(88, 84);
			this.textBoxFilename.Name = "textBoxFilename";
			this.textBoxFilename.Size = new System.Drawing.Size(192, 20);
			this.textBoxFilename.TabIndex = 7;
			this.textBoxFilename.Text = "/";
			this.textBoxFilename.TextChanged += new System.EventHandler(this.textBoxFilename_TextChanged);
			this.textBoxFilename.MouseEnter += new System.EventHandler(this.textBoxFilename_MouseEnter);
			this.textBoxFilename.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// FormMonitorUrl
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 417);
			this.Name = "FormMonitorUrl";
			this.Text = "Url";
			this.tabPageService.ResumeLayout(false);

		} // InitializeComponent end
	}
}
