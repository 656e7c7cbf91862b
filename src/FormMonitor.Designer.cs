namespace Lanneria
{
	public partial class FormMonitor
	{
		protected System.Windows.Forms.TabPage tabPageService;
		private System.Windows.Forms.Label labelName;
		protected System.Windows.Forms.TextBox textBoxName;
		protected System.Windows.Forms.Button buttonTest;
		protected System.Windows.Forms.RichTextBox richTextBoxOutput;

		/// <summary>
		/// InitializeComponent()
		/// 
		/// The Service tab goes in front of the tabs of the base forms and is the one shown
		/// first.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabPageService = new System.Windows.Forms.TabPage();
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.buttonTest = new System.Windows.Forms.Button();
			this.richTextBoxOutput = new System.Windows.Forms.RichTextBox();
			this.MainTabs.SuspendLayout();
			this.tabPageService.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainTabs
			// 
			this.MainTabs.TabPages.Insert(0, this.tabPageService);
			this.MainTabs.SelectedIndex = 0;
			// 
			// tabPageService
			// 
			this.tabPageService.Controls.Add(this.labelName);
			this.tabPageService.Controls.Add(this.textBoxName);
			this.tabPageService.Controls.Add(this.buttonTest);
			this.tabPageService.Controls.Add(this.richTextBoxOutput);
			this.tabPageService.Location = new System.Drawing.Point(4, 22);
			this.tabPageService.Name = "tabPageService";
			this.tabPageService.Size = new System.Drawing.Size(284, 326);
			this.tabPageService.TabIndex = 0;
			this.tabPageService.Text = "Service";
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(4, 12);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(80, 16);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Name :";
			// 
			// textBoxName
			// 
			this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxName.Location = new System.Drawing.Point(88, 12);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(192, 20);
			this.textBoxName.TabIndex = 1;
			this.textBoxName.Text = "";
			this.textBoxName.MouseEnter += new System.EventHandler(this.textBoxName_MouseEnter);
			this.textBoxName.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// buttonTest
			// 
			this.buttonTest.Location = new System.Drawing.Point(4, 216);
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.Size = new System.Drawing.Size(75, 23);
			this.buttonTest.TabIndex = 20;
			this.buttonTest.Text = "Test";
			this.buttonTest.MouseEnter += new System.EventHandler(this.buttonTest_MouseEnter);
			this.buttonTest.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// richTextBoxOutput
			// 
			this.richTextBoxOutput.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBoxOutput.Location = new System.Drawing.Point(4, 248);
			this.richTextBoxOutput.Name = "richTextBoxOutput";
			this.richTextBoxOutput.ReadOnly = true;
			this.richTextBoxOutput.Size = new System.Drawing.Size(276, 74);
			this.richTextBoxOutput.TabIndex = 21;
			this.richTextBoxOutput.Text = "";
			this.richTextBoxOutput.MouseEnter += new System.EventHandler(this.richTextBoxOutput_MouseEnter);
			this.richTextBoxOutput.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// FormMonitor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 417);
			this.Name = "FormMonitor";
			this.Text = "Service";
			this.tabPageService.ResumeLayout(false);
			this.MainTabs.ResumeLayout(false);
			this.ResumeLayout(false);

		} // InitializeComponent end
	}
}
