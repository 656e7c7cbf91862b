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
			this.ServiceTab = new System.Windows.Forms.TabPage();
			this.checkBoxShowHistory = new System.Windows.Forms.CheckBox();
			this.labelMaximumRecordsInHistory = new System.Windows.Forms.Label();
			this.textBoxMaximumRecordsInHistory = new System.Windows.Forms.TextBox();
			this.labelDaysBetweenMessages = new System.Windows.Forms.Label();
			this.textBoxDaysBetweenMessages = new System.Windows.Forms.TextBox();
			this.tabPageHistory = new System.Windows.Forms.TabPage();
			this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.MainTabs.SuspendLayout();
			this.ServiceTab.SuspendLayout();
			this.tabPageHistory.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainTabs
			// 
			this.MainTabs.Controls.Add(this.ServiceTab);
			this.MainTabs.Controls.Add(this.tabPageHistory);
			// 
			// ServiceTab
			// 
			this.ServiceTab.Controls.Add(this.checkBoxShowHistory);
			this.ServiceTab.Controls.Add(this.labelMaximumRecordsInHistory);
			this.ServiceTab.Controls.Add(this.textBoxMaximumRecordsInHistory);
			this.ServiceTab.Controls.Add(this.labelDaysBetweenMessages);
			this.ServiceTab.Controls.Add(this.textBoxDaysBetweenMessages);
			this.ServiceTab.Location = new System.Drawing.Point(4, 22);
			this.ServiceTab.Name = "ServiceTab";
			this.ServiceTab.Size = new System.Drawing.Size(284, 327);
			this.ServiceTab.TabIndex = 2;
			this.ServiceTab.Text = "Monitor";
			// 
			// checkBoxShowHistory
			// 
			this.checkBoxShowHistory.Location = new System.Drawing.Point(8, 12);
			this.checkBoxShowHistory.Name = "checkBoxShowHistory";
			this.checkBoxShowHistory.Size = new System.Drawing.Size(264, 24);
			this.checkBoxShowHistory.TabIndex = 0;
			this.checkBoxShowHistory.Text = "Monitor";
			this.checkBoxShowHistory.CheckedChanged += new System.EventHandler(this.checkBoxShowHistory_CheckedChanged);
			this.checkBoxShowHistory.MouseEnter += new System.EventHandler(this.checkBoxMonitor_MouseEnter);
			// 
			// labelMaximumRecordsInHistory
			// 
			this.labelMaximumRecordsInHistory.Location = new System.Drawing.Point(8, 44);
			this.labelMaximumRecordsInHistory.Name = "labelMaximumRecordsInHistory";
			this.labelMaximumRecordsInHistory.Size = new System.Drawing.Size(140, 20);
			this.labelMaximumRecordsInHistory.TabIndex = 1;
			this.labelMaximumRecordsInHistory.Text = "Interval (minutes) :";
			this.labelMaximumRecordsInHistory.MouseEnter += new System.EventHandler(this.comboBoxHistory_MouseEnter);
			// 
			// textBoxMaximumRecordsInHistory
			// 
			this.textBoxMaximumRecordsInHistory.Location = new System.Drawing.Point(152, 44);
			this.textBoxMaximumRecordsInHistory.Name = "textBoxMaximumRecordsInHistory";
			this.textBoxMaximumRecordsInHistory.Size = new System.Drawing.Size(64, 20);
			this.textBoxMaximumRecordsInHistory.TabIndex = 2;
			this.textBoxMaximumRecordsInHistory.Text = "";
			this.textBoxMaximumRecordsInHistory.MouseEnter += new System.EventHandler(this.comboBoxHistory_MouseEnter);
			// 
			// labelDaysBetweenMessages
			// 
			this.labelDaysBetweenMessages.Location = new System.Drawing.Point(8, 72);
			this.labelDaysBetweenMessages.Name = "labelDaysBetweenMessages";
			this.labelDaysBetweenMessages.Size = new System.Drawing.Size(140, 20);
			this.labelDaysBetweenMessages.TabIndex = 3;
			this.labelDaysBetweenMessages.Text = "Retries :";
			this.labelDaysBetweenMessages.MouseEnter += new System.EventHandler(this.labelDaysBetweenMessages_MouseEnter);
			// 
			// textBoxDaysBetweenMessages
			// 
			this.textBoxDaysBetweenMessages.Location = new System.Drawing.Point(152, 72);
			this.textBoxDaysBetweenMessages.Name = "textBoxDaysBetweenMessages";
			this.textBoxDaysBetweenMessages.Size = new System.Drawing.Size(64, 20);
			this.textBoxDaysBetweenMessages.TabIndex = 4;
			this.textBoxDaysBetweenMessages.Text = "";
			this.textBoxDaysBetweenMessages.MouseEnter += new System.EventHandler(this.labelDaysBetweenMessages_MouseEnter);
			// 
			// tabPageHistory
			// 
			this.tabPageHistory.Controls.Add(this.checkBoxEnabled);
			this.tabPageHistory.Controls.Add(this.label5);
			this.tabPageHistory.Location = new System.Drawing.Point(4, 22);
			this.tabPageHistory.Name = "tabPageHistory";
			this.tabPageHistory.Size = new System.Drawing.Size(284, 327);
			this.tabPageHistory.TabIndex = 3;
			this.tabPageHistory.Text = "Report";
			// 
			// checkBoxEnabled
			// 
			this.checkBoxEnabled.Location = new System.Drawing.Point(8, 12);
			this.checkBoxEnabled.Name = "checkBoxEnabled";
			this.checkBoxEnabled.Size = new System.Drawing.Size(264, 24);
			this.checkBoxEnabled.TabIndex = 0;
			this.checkBoxEnabled.Text = "Include in reports";
			this.checkBoxEnabled.CheckedChanged += new System.EventHandler(this.checkBoxEnabled_CheckedChanged);
			this.checkBoxEnabled.MouseEnter += new System.EventHandler(this.checkBoxIncludeInReport_MouseEnter);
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
			this.ServiceTab.ResumeLayout(false);
			this.tabPageHistory.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
