namespace Lanneria
{
	public partial class FormMonitorIcmp
	{
		private System.Windows.Forms.Label labelDataSize;
		private System.Windows.Forms.TextBox textBoxDataSize;

		/// <summary>
		/// InitializeComponent()
		/// </summary>
		private void InitializeComponent()
		{
			this.labelDataSize = new System.Windows.Forms.Label();
			this.textBoxDataSize = new System.Windows.Forms.TextBox();
			this.tabPageService.SuspendLayout();
			this.tabPageService.Controls.Add(this.textBoxDataSize);
			this.tabPageService.Controls.Add(this.labelDataSize);
			this.tabPageService.Controls.SetChildIndex(this.textBoxName, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelDataSize, 0);
			this.tabPageService.Controls.SetChildIndex(this.textBoxDataSize, 0);
			this.tabPageService.Controls.SetChildIndex(this.buttonTest, 0);
			this.tabPageService.Controls.SetChildIndex(this.richTextBoxOutput, 0);
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// labelDataSize
			// 
			this.labelDataSize.Location = new System.Drawing.Point(4, 36);
			this.labelDataSize.Name = "labelDataSize";
			this.labelDataSize.Size = new System.Drawing.Size(80, 16);
			this.labelDataSize.TabIndex = 2;
			this.labelDataSize.Text = "Data size :";
			// 
			// textBoxDataSize
			// 
			this.textBoxDataSize.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDataSize.Location = new System.Drawing.Point(88, 36);
			this.textBoxDataSize.Name = "textBoxDataSize";
			this.textBoxDataSize.Size = new System.Drawing.Size(192, 20);
			this.textBoxDataSize.TabIndex = 3;
			this.textBoxDataSize.Text = "32";
			this.textBoxDataSize.TextChanged += new System.EventHandler(this.textBoxDataSize_TextChanged);
			this.textBoxDataSize.MouseEnter += new System.EventHandler(this.textBoxDataSize_MouseEnter);
			this.textBoxDataSize.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// FormMonitorIcmp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 417);
			this.Name = "FormMonitorIcmp";
			this.Text = "Icmp";
			this.tabPageService.ResumeLayout(false);

		} // InitializeComponent end
	}
}
