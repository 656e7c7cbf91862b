namespace Lanneria
{
	public partial class FormMonitorSnmp
	{
		/// <summary>
		/// InitializeComponent()
		/// </summary>
		private void InitializeComponent()
		{
			this.labelId = new System.Windows.Forms.Label();
			this.ObjectIdTextBox = new System.Windows.Forms.TextBox();
			this.labelInstance = new System.Windows.Forms.Label();
			this.InstanceTextBox = new System.Windows.Forms.TextBox();
			this.groupBoxGraph = new System.Windows.Forms.GroupBox();
			this.radioButtonAbsolute = new System.Windows.Forms.RadioButton();
			this.radioButtonPerSec = new System.Windows.Forms.RadioButton();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.tabPageService.SuspendLayout();
			this.groupBoxGraph.SuspendLayout();
			this.tabPageService.Controls.Add(this.buttonBrowse);
			this.tabPageService.Controls.Add(this.groupBoxGraph);
			this.tabPageService.Controls.Add(this.InstanceTextBox);
			this.tabPageService.Controls.Add(this.labelInstance);
			this.tabPageService.Controls.Add(this.ObjectIdTextBox);
			this.tabPageService.Controls.Add(this.labelId);
			this.tabPageService.Controls.SetChildIndex(this.textBoxName, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelId, 0);
			this.tabPageService.Controls.SetChildIndex(this.ObjectIdTextBox, 0);
			this.tabPageService.Controls.SetChildIndex(this.labelInstance, 0);
			this.tabPageService.Controls.SetChildIndex(this.InstanceTextBox, 0);
			this.tabPageService.Controls.SetChildIndex(this.groupBoxGraph, 0);
			this.tabPageService.Controls.SetChildIndex(this.buttonBrowse, 0);
			this.tabPageService.Controls.SetChildIndex(this.buttonTest, 0);
			this.tabPageService.Controls.SetChildIndex(this.richTextBoxOutput, 0);
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// labelId
			// 
			this.labelId.Location = new System.Drawing.Point(4, 36);
			this.labelId.Name = "labelId";
			this.labelId.Size = new System.Drawing.Size(80, 16);
			this.labelId.TabIndex = 2;
			this.labelId.Text = "Object id :";
			// 
			// ObjectIdTextBox
			// 
			this.ObjectIdTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ObjectIdTextBox.Location = new System.Drawing.Point(88, 36);
			this.ObjectIdTextBox.Name = "textBoxId";
			this.ObjectIdTextBox.Size = new System.Drawing.Size(192, 20);
			this.ObjectIdTextBox.TabIndex = 3;
			this.ObjectIdTextBox.Text = "1.3.6.1.2.1.2.2.1.10";
			this.ObjectIdTextBox.TextChanged += new System.EventHandler(this.textBoxId_TextChanged);
			this.ObjectIdTextBox.MouseEnter += new System.EventHandler(this.textBoxId_MouseEnter);
			this.ObjectIdTextBox.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// labelInstance
			// 
			this.labelInstance.Location = new System.Drawing.Point(4, 60);
			this.labelInstance.Name = "labelInstance";
			this.labelInstance.Size = new System.Drawing.Size(80, 16);
			this.labelInstance.TabIndex = 4;
			this.labelInstance.Text = "Instance :";
			// 
			// InstanceTextBox
			// 
			this.InstanceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.InstanceTextBox.Location = new System.Drawing.Point(88, 60);
			this.InstanceTextBox.Name = "textBoxInstance";
			this.InstanceTextBox.Size = new System.Drawing.Size(192, 20);
			this.InstanceTextBox.TabIndex = 5;
			this.InstanceTextBox.Text = "1";
			this.InstanceTextBox.TextChanged += new System.EventHandler(this.textBoxInstance_TextChanged);
			this.InstanceTextBox.MouseEnter += new System.EventHandler(this.textBoxInstance_MouseEnter);
			this.InstanceTextBox.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// groupBoxGraph
			// 
			this.groupBoxGraph.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxGraph.Controls.Add(this.radioButtonPerSec);
			this.groupBoxGraph.Controls.Add(this.radioButtonAbsolute);
			this.groupBoxGraph.Location = new System.Drawing.Point(4, 88);
			this.groupBoxGraph.Name = "groupBoxGraph";
			this.groupBoxGraph.Size = new System.Drawing.Size(276, 64);
			this.groupBoxGraph.TabIndex = 6;
			this.groupBoxGraph.TabStop = false;
			this.groupBoxGraph.Text = "Graph";
			// 
			// radioButtonAbsolute
			// 
			this.radioButtonAbsolute.Checked = true;
			this.radioButtonAbsolute.Location = new System.Drawing.Point(8, 16);
			this.radioButtonAbsolute.Name = "radioButtonAbsolute";
			this.radioButtonAbsolute.Size = new System.Drawing.Size(120, 20);
			this.radioButtonAbsolute.TabIndex = 0;
			this.radioButtonAbsolute.TabStop = true;
			this.radioButtonAbsolute.Text = "Absolute";
			this.radioButtonAbsolute.MouseEnter += new System.EventHandler(this.radioButtonAbsolute_MouseEnter);
			this.radioButtonAbsolute.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// radioButtonPerSec
			// 
			this.radioButtonPerSec.Location = new System.Drawing.Point(8, 38);
			this.radioButtonPerSec.Name = "radioButtonPerSec";
			this.radioButtonPerSec.Size = new System.Drawing.Size(120, 20);
			this.radioButtonPerSec.TabIndex = 1;
			this.radioButtonPerSec.Text = "Per second";
			this.radioButtonPerSec.MouseEnter += new System.EventHandler(this.radioButtonPerSec_MouseEnter);
			this.radioButtonPerSec.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(4, 160);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.TabIndex = 7;
			this.buttonBrowse.Text = "Browse...";
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			this.buttonBrowse.MouseEnter += new System.EventHandler(this.buttonBrowse_MouseEnter);
			this.buttonBrowse.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			// 
			// FormMonitorSnmp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 417);
			this.Name = "FormMonitorSnmp";
			this.Text = "Snmp";
			this.groupBoxGraph.ResumeLayout(false);
			this.tabPageService.ResumeLayout(false);

		} // InitializeComponent end
	}
}
