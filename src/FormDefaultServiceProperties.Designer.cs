namespace Lanneria
{
	public partial class FormDefaultServiceProperties
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.MonitorTab = new System.Windows.Forms.TabPage();
			this.checkBoxMonitor = new System.Windows.Forms.CheckBox();
			this.labelInterval = new System.Windows.Forms.Label();
			this.textBoxInterval = new System.Windows.Forms.TextBox();
			this.labelRetries = new System.Windows.Forms.Label();
			this.textBoxRetries = new System.Windows.Forms.TextBox();
			this.tabPageReport = new System.Windows.Forms.TabPage();
			this.checkBoxIncludeInReport = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.MainTabs.SuspendLayout();
			this.MonitorTab.SuspendLayout();
			this.tabPageReport.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainTabs
			// 
			this.MainTabs.Controls.Add(this.MonitorTab);
			this.MainTabs.Controls.Add(this.tabPageReport);
			// 
			// MonitorTab
			// 
			this.MonitorTab.Controls.Add(this.checkBoxMonitor);
			this.MonitorTab.Controls.Add(this.labelInterval);
			this.MonitorTab.Controls.Add(this.textBoxInterval);
			this.MonitorTab.Controls.Add(this.labelRetries);
			this.MonitorTab.Controls.Add(this.textBoxRetries);
			this.MonitorTab.Location = new System.Drawing.Point(4, 22);
			this.MonitorTab.Name = "MonitorTab";
			this.MonitorTab.Size = new System.Drawing.Size(284, 327);
			this.MonitorTab.TabIndex = 2;
			this.MonitorTab.Text = "Monitor";
			// 
			// checkBoxMonitor
			// 
			this.checkBoxMonitor.Location = new System.Drawing.Point(8, 12);
			this.checkBoxMonitor.Name = "checkBoxMonitor";
			this.checkBoxMonitor.Size = new System.Drawing.Size(264, 24);
			this.checkBoxMonitor.TabIndex = 0;
			this.checkBoxMonitor.Text = "Monitor";
			this.checkBoxMonitor.CheckedChanged += new System.EventHandler(this.checkBoxMonitor_CheckedChanged);
			this.checkBoxMonitor.MouseEnter += new System.EventHandler(this.checkBoxMonitor_MouseEnter);
			// 
			// labelInterval
			// 
			this.labelInterval.Location = new System.Drawing.Point(8, 44);
			this.labelInterval.Name = "labelInterval";
			this.labelInterval.Size = new System.Drawing.Size(140, 20);
			this.labelInterval.TabIndex = 1;
			this.labelInterval.Text = "Interval (minutes) :";
			this.labelInterval.MouseEnter += new System.EventHandler(this.labelInterval_MouseEnter);
			// 
			// textBoxInterval
			// 
			this.textBoxInterval.Location = new System.Drawing.Point(152, 44);
			this.textBoxInterval.Name = "textBoxInterval";
			this.textBoxInterval.Size = new System.Drawing.Size(64, 20);
			this.textBoxInterval.TabIndex = 2;
			this.textBoxInterval.Text = "";
			this.textBoxInterval.MouseEnter += new System.EventHandler(this.labelInterval_MouseEnter);
			// 
			// labelRetries
			// 
			this.labelRetries.Location = new System.Drawing.Point(8, 72);
			this.labelRetries.Name = "labelRetries";
			this.labelRetries.Size = new System.Drawing.Size(140, 20);
			this.labelRetries.TabIndex = 3;
			this.labelRetries.Text = "Retries :";
			this.labelRetries.MouseEnter += new System.EventHandler(this.labelRetries_MouseEnter);
			// 
			// textBoxRetries
			// 
			this.textBoxRetries.Location = new System.Drawing.Point(152, 72);
			this.textBoxRetries.Name = "textBoxRetries";
			this.textBoxRetries.Size = new System.Drawing.Size(64, 20);
			this.textBoxRetries.TabIndex = 4;
			this.textBoxRetries.Text = "";
			this.textBoxRetries.MouseEnter += new System.EventHandler(this.labelRetries_MouseEnter);
			// 
			// tabPageReport
			// 
			this.tabPageReport.Controls.Add(this.checkBoxIncludeInReport);
			this.tabPageReport.Controls.Add(this.label5);
			this.tabPageReport.Location = new System.Drawing.Point(4, 22);
			this.tabPageReport.Name = "tabPageReport";
			this.tabPageReport.Size = new System.Drawing.Size(284, 327);
			this.tabPageReport.TabIndex = 3;
			this.tabPageReport.Text = "Report";
			// 
			// checkBoxIncludeInReport
			// 
			this.checkBoxIncludeInReport.Location = new System.Drawing.Point(8, 12);
			this.checkBoxIncludeInReport.Name = "checkBoxIncludeInReport";
			this.checkBoxIncludeInReport.Size = new System.Drawing.Size(264, 24);
			this.checkBoxIncludeInReport.TabIndex = 0;
			this.checkBoxIncludeInReport.Text = "Include in reports";
			this.checkBoxIncludeInReport.CheckedChanged += new System.EventHandler(this.checkBoxIncludeInReport_CheckedChanged);
			this.checkBoxIncludeInReport.MouseEnter += new System.EventHandler(this.checkBoxIncludeInReport_MouseEnter);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 44);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(264, 40);
			this.label5.TabIndex = 1;
			this.label5.Text = "Reports can be created with Reports in the main menu.";
			// 
			// FormDefaultServiceProperties
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 417);
			this.Name = "FormDefaultServiceProperties";
			this.Text = "Default service properties";
			this.MainTabs.ResumeLayout(false);
			this.MonitorTab.ResumeLayout(false);
			this.tabPageReport.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
