namespace Lanneria
{
	public partial class FormMonitorDns
	{
		private System.Windows.Forms.Label labelLookup;
		private System.Windows.Forms.TextBox textBoxLookup;
		private System.Windows.Forms.CheckBox checkBoxRecursion;

		/// <summary>
		/// InitializeComponent()
		/// </summary>
		private void InitializeComponent()
		{
			this.labelLookup = new System.Windows.Forms.Label();
			this.textBoxLookup = new System.Windows.Forms.TextBox();
			this.checkBoxRecursion = new System.Windows.Forms.CheckBox();
			this.tabPageService.SuspendLayout();
			this.tabPageService.Controls.Add(this.checkBoxRecursion);
			this.tabPageService.Controls.Add(this.textBoxLookup);
			this.tabPageService.Controls.Add(this.labelLookup);
			this.tabPageService.Controls.SetChildIndex(this.textBoxName, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelLookup, 0);
			this.tabPageService.Controls.SetChildIndex(this.textBoxLookup, 0);
			this.tabPageService.Controls.SetChildIndex(this.checkBoxRecursion, 0);
			this.tabPageService.Controls.SetChildIndex(this.buttonTest, 0);
			this.tabPageService.Controls.SetChildIndex(this.richTextBoxOutput, 0);
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// labelLookup
			// 
			this.labelLookup.Location = new System.Drawing.Point(4, 36);
			this.labelLookup.Name = "labelLookup";
			this.labelLookup.Size = new System.Drawing.Size(80, 16);
			this.labelLookup.TabIndex = 2;
			this.labelLookup.Text = "Look up :";
			// 
			// textBoxLookup
			// 
			this.textBoxLookup.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLookup.Location = new System.Drawing.Point(88, 36);
			this.textBoxLookup.Name = "textBoxLookup";
			this.textBoxLookup.Size = new System.Drawing.Size(192, 20);
			this.textBoxLookup.TabIndex = 3;
			this.textBoxLookup.Text = "localhost";
			this.textBoxLookup.TextChanged += new System.EventHandler(this.textBoxLookup_TextChanged);
			this.textBoxLookup.MouseEnter += new System.EventHandler(this.textBoxLookup_MouseEnter);
			this.textBoxLookup.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// checkBoxRecursion
			// 
			this.checkBoxRecursion.Checked = true;
			this.checkBoxRecursion.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxRecursion.Location = new System.Drawing.Point(88, 60);
			this.checkBoxRecursion.Name = "checkBoxRecursion";
			this.checkBoxRecursion.Size = new System.Drawing.Size(192, 20);
			this.checkBoxRecursion.TabIndex = 4;
			this.checkBoxRecursion.Text = "Recursion desired";
			this.checkBoxRecursion.MouseEnter += new System.EventHandler(this.checkBoxRecursion_MouseEnter);
			this.checkBoxRecursion.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// FormMonitorDns
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 417);
			this.Name = "FormMonitorDns";
			this.Text = "Dns";
			this.tabPageService.ResumeLayout(false);

		} // InitializeComponent end
	}
}
