namespace Lanneria
{
	public partial class FormMonitorSmtp
	{
		private System.Windows.Forms.Label labelPort;
		private System.Windows.Forms.TextBox textBoxPort;
		private System.Windows.Forms.Label labelHelo;
		private System.Windows.Forms.TextBox textBoxHelo;
		private System.Windows.Forms.Label labelFrom;
		private System.Windows.Forms.TextBox textBoxFrom;
		private System.Windows.Forms.Label labelRecipients;
		private System.Windows.Forms.TextBox textBoxRecipients;
		private System.Windows.Forms.Label labelSubject;
		private System.Windows.Forms.TextBox textBoxSubject;
		private System.Windows.Forms.Label labelBody;
		private System.Windows.Forms.TextBox textBoxBody;

		/// <summary>
		/// InitializeComponent()
		/// </summary>
		private void InitializeComponent()
		{
			this.labelPort = new System.Windows.Forms.Label();
			this.textBoxPort = new System.Windows.Forms.TextBox();
			this.labelHelo = new System.Windows.Forms.Label();
			this.textBoxHelo = new System.Windows.Forms.TextBox();
			this.labelFrom = new System.Windows.Forms.Label();
			this.textBoxFrom = new System.Windows.Forms.TextBox();
			this.labelRecipients = new System.Windows.Forms.Label();
			this.textBoxRecipients = new System.Windows.Forms.TextBox();
			this.labelSubject = new System.Windows.Forms.Label();
			this.textBoxSubject = new System.Windows.Forms.TextBox();
			this.labelBody = new System.Windows.Forms.Label();
			this.textBoxBody = new System.Windows.Forms.TextBox();
			this.tabPageService.SuspendLayout();
			this.tabPageService.Controls.Add(this.textBoxBody);
			this.tabPageService.Controls.Add(this.labelBody);
			this.tabPageService.Controls.Add(this.textBoxSubject);
			this.tabPageService.Controls.Add(this.labelSubject);
			this.tabPageService.Controls.Add(this.textBoxRecipients);
			this.tabPageService.Controls.Add(this.labelRecipients);
			this.tabPageService.Controls.Add(this.textBoxFrom);
			this.tabPageService.Controls.Add(this.labelFrom);
			this.tabPageService.Controls.Add(this.textBoxHelo);
			this.tabPageService.Controls.Add(this.labelHelo);
			this.tabPageService.Controls.Add(this.textBoxPort);
			this.tabPageService.Controls.Add(this.labelPort);
			this.tabPageService.Controls.SetChildIndex(this.textBoxName, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelPort, 0);
			this.tabPageService.Controls.SetChildIndex(this.textBoxPort, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelHelo, 0);
			this.tabPageService.Controls.SetChildIndex(this.textBoxHelo, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelFrom, 0);
			this.tabPageService.Controls.SetChildIndex(this.textBoxFrom, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelRecipients, 0);
			this.tabPageService.Controls.SetChildIndex(this.textBoxRecipients, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelSubject, 0);
			this.tabPageService.Controls.SetChildIndex(this.textBoxSubject, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelBody, 0);
			this.tabPageService.Controls.SetChildIndex(this.textBoxBody, 0);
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
			this.textBoxPort.Text = "25";
			this.textBoxPort.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.textBoxPort.MouseEnter += new System.EventHandler(this.textBoxPort_MouseEnter);
			this.textBoxPort.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// labelHelo
			// 
			this.labelHelo.Location = new System.Drawing.Point(4, 60);
			this.labelHelo.Name = "labelHelo";
			this.labelHelo.Size = new System.Drawing.Size(80, 16);
			this.labelHelo.TabIndex = 4;
			this.labelHelo.Text = "Helo name :";
			// 
			// textBoxHelo
			// 
			this.textBoxHelo.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxHelo.Location = new System.Drawing.Point(88, 60);
			this.textBoxHelo.Name = "textBoxHelo";
			this.textBoxHelo.Size = new System.Drawing.Size(192, 20);
			this.textBoxHelo.TabIndex = 5;
			this.textBoxHelo.Text = "";
			this.textBoxHelo.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.textBoxHelo.MouseEnter += new System.EventHandler(this.textBoxHelo_MouseEnter);
			this.textBoxHelo.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// labelFrom
			// 
			this.labelFrom.Location = new System.Drawing.Point(4, 84);
			this.labelFrom.Name = "labelFrom";
			this.labelFrom.Size = new System.Drawing.Size(80, 16);
			this.labelFrom.TabIndex = 6;
			this.labelFrom.Text = "From :";
			// 
			// textBoxFrom
			// 
			this.textBoxFrom.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFrom.Location = new System.Drawing.Point(88, 84);
			this.textBoxFrom.Name = "textBoxFrom";
			this.textBoxFrom.Size = new System.Drawing.Size(192, 20);
			this.textBoxFrom.TabIndex = 7;
			this.textBoxFrom.Text = "";
			this.textBoxFrom.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.textBoxFrom.MouseEnter += new System.EventHandler(this.textBoxFrom_MouseEnter);
			this.textBoxFrom.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// labelRecipients
			// 
			this.labelRecipients.Location = new System.Drawing.Point(4, 108);
			this.labelRecipients.Name = "labelRecipients";
			this.labelRecipients.Size = new System.Drawing.Size(80, 16);
			this.labelRecipients.TabIndex = 8;
			this.labelRecipients.Text = "Recipients :";
			// 
			// textBoxRecipients
			// 
			this.textBoxRecipients.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxRecipients.Location = new System.Drawing.Point(88, 108);
			this.textBoxRecipients.Name = "textBoxRecipients";
			this.textBoxRecipients.Size = new System.Drawing.Size(192, 20);
			this.textBoxRecipients.TabIndex = 9;
			this.textBoxRecipients.Text = "";
			this.textBoxRecipients.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.textBoxRecipients.MouseEnter += new System.EventHandler(this.textBoxRecipients_MouseEnter);
			this.textBoxRecipients.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// labelSubject
			// 
			this.labelSubject.Location = new System.Drawing.Point(4, 132);
			this.labelSubject.Name = "labelSubject";
			this.labelSubject.Size = new System.Drawing.Size(80, 16);
			this.labelSubject.TabIndex = 10;
			this.labelSubject.Text = "Subject :";
			// 
			// textBoxSubject
			// 
			this.textBoxSubject.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSubject.Location = new System.Drawing.Point(88, 132);
			this.textBoxSubject.Name = "textBoxSubject";
			this.textBoxSubject.Size = new System.Drawing.Size(192, 20);
			this.textBoxSubject.TabIndex = 11;
			this.textBoxSubject.Text = "Lanneria test";
			this.textBoxSubject.MouseEnter += new System.EventHandler(this.textBoxSubject_MouseEnter);
			this.textBoxSubject.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// labelBody
			// 
			this.labelBody.Location = new System.Drawing.Point(4, 156);
			this.labelBody.Name = "labelBody";
			this.labelBody.Size = new System.Drawing.Size(80, 16);
			this.labelBody.TabIndex = 12;
			this.labelBody.Text = "Contents :";
			// 
			// textBoxBody
			// 
			this.textBoxBody.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxBody.Location = new System.Drawing.Point(88, 156);
			this.textBoxBody.Multiline = true;
			this.textBoxBody.Name = "textBoxBody";
			this.textBoxBody.Size = new System.Drawing.Size(192, 48);
			this.textBoxBody.TabIndex = 13;
			this.textBoxBody.Text = "";
			this.textBoxBody.MouseEnter += new System.EventHandler(this.textBoxBody_MouseEnter);
			this.textBoxBody.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// FormMonitorSmtp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 417);
			this.Name = "FormMonitorSmtp";
			this.Text = "Smtp";
			this.tabPageService.ResumeLayout(false);

		} // InitializeComponent end
	}
}
