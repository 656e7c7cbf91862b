namespace Lanneria
{
	public partial class FormAlarms
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.MainTabs = new System.Windows.Forms.TabControl();
			this.AlarmsTab = new System.Windows.Forms.TabPage();
			this.BeepSpeakerCheck = new System.Windows.Forms.CheckBox();
			this.RestoreWindowCheck = new System.Windows.Forms.CheckBox();
			this.AlarmsPanelCheck = new System.Windows.Forms.CheckBox();
			this.checkBoxPopup = new System.Windows.Forms.CheckBox();
			this.SendMailCheck = new System.Windows.Forms.CheckBox();
			this.RunProgramCheck = new System.Windows.Forms.CheckBox();
			this.ProgramNameBox = new System.Windows.Forms.TextBox();
			this.tabPageMail = new System.Windows.Forms.TabPage();
			this.labelMailRecipientLists = new System.Windows.Forms.Label();
			this.RecipientListsBox = new System.Windows.Forms.ComboBox();
			this.labelMailFromAddress = new System.Windows.Forms.Label();
			this.MailFromBox = new System.Windows.Forms.TextBox();
			this.labelMailSmtpClient = new System.Windows.Forms.Label();
			this.SmtpClientBox = new System.Windows.Forms.TextBox();
			this.labelMailSubject = new System.Windows.Forms.Label();
			this.MailSubjectBox = new System.Windows.Forms.TextBox();
			this.MailMessageLabel = new System.Windows.Forms.Label();
			this.MailMessageBox = new System.Windows.Forms.TextBox();
			this.labelMailServer = new System.Windows.Forms.Label();
			this.SmtpServerLabel = new System.Windows.Forms.Label();
			this.SmtpServerBox = new System.Windows.Forms.TextBox();
			this.labelMailSmtpServerPort = new System.Windows.Forms.Label();
			this.SmtpPortBox = new System.Windows.Forms.TextBox();
			this.MailTestButton = new System.Windows.Forms.Button();
			this.richTextBoxMailReply = new System.Windows.Forms.RichTextBox();
			this.MainTabs.SuspendLayout();
			this.AlarmsTab.SuspendLayout();
			this.tabPageMail.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainTabs
			// 
			this.MainTabs.Controls.Add(this.AlarmsTab);
			this.MainTabs.Controls.Add(this.tabPageMail);
			this.MainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainTabs.Location = new System.Drawing.Point(0, 0);
			this.MainTabs.Name = "MainTabs";
			this.MainTabs.SelectedIndex = 0;
			this.MainTabs.Size = new System.Drawing.Size(292, 353);
			this.MainTabs.TabIndex = 0;
			// 
			// AlarmsTab
			// 
			this.AlarmsTab.Controls.Add(this.BeepSpeakerCheck);
			this.AlarmsTab.Controls.Add(this.RestoreWindowCheck);
			this.AlarmsTab.Controls.Add(this.AlarmsPanelCheck);
			this.AlarmsTab.Controls.Add(this.checkBoxPopup);
			this.AlarmsTab.Controls.Add(this.SendMailCheck);
			this.AlarmsTab.Controls.Add(this.RunProgramCheck);
			this.AlarmsTab.Controls.Add(this.ProgramNameBox);
			this.AlarmsTab.Location = new System.Drawing.Point(4, 22);
			this.AlarmsTab.Name = "AlarmsTab";
			this.AlarmsTab.Size = new System.Drawing.Size(284, 327);
			this.AlarmsTab.TabIndex = 0;
			this.AlarmsTab.Text = "Alarms";
			// 
			// BeepSpeakerCheck
			// 
			this.BeepSpeakerCheck.Location = new System.Drawing.Point(8, 44);
			this.BeepSpeakerCheck.Name = "BeepSpeakerCheck";
			this.BeepSpeakerCheck.Size = new System.Drawing.Size(264, 24);
			this.BeepSpeakerCheck.TabIndex = 0;
			this.BeepSpeakerCheck.Text = "Beep the speaker";
			this.BeepSpeakerCheck.MouseEnter += new System.EventHandler(this.checkBoxBeepSpeaker_MouseEnter);
			// 
			// RestoreWindowCheck
			// 
			this.RestoreWindowCheck.Location = new System.Drawing.Point(8, 68);
			this.RestoreWindowCheck.Name = "RestoreWindowCheck";
			this.RestoreWindowCheck.Size = new System.Drawing.Size(264, 24);
			this.RestoreWindowCheck.TabIndex = 1;
			this.RestoreWindowCheck.Text = "Restore the main window";
			this.RestoreWindowCheck.MouseEnter += new System.EventHandler(this.checkBoxRestoreWindow_MouseEnter);
			// 
			// AlarmsPanelCheck
			// 
			this.AlarmsPanelCheck.Location = new System.Drawing.Point(8, 92);
			this.AlarmsPanelCheck.Name = "AlarmsPanelCheck";
			this.AlarmsPanelCheck.Size = new System.Drawing.Size(264, 24);
			this.AlarmsPanelCheck.TabIndex = 2;
			this.AlarmsPanelCheck.Text = "Add to the alarms panel";
			this.AlarmsPanelCheck.MouseEnter += new System.EventHandler(this.checkBoxAlarms_MouseEnter);
			// 
			// checkBoxPopup
			// 
			this.checkBoxPopup.Location = new System.Drawing.Point(8, 116);
			this.checkBoxPopup.Name = "checkBoxPopup";
			this.checkBoxPopup.Size = new System.Drawing.Size(264, 24);
			this.checkBoxPopup.TabIndex = 3;
			this.checkBoxPopup.Text = "Popup window";
			this.checkBoxPopup.MouseEnter += new System.EventHandler(this.checkBoxPopup_MouseEnter);
			// 
			// SendMailCheck
			// 
			this.SendMailCheck.Location = new System.Drawing.Point(8, 140);
			this.SendMailCheck.Name = "SendMailCheck";
			this.SendMailCheck.Size = new System.Drawing.Size(264, 24);
			this.SendMailCheck.TabIndex = 4;
			this.SendMailCheck.Text = "Send mail";
			this.SendMailCheck.MouseEnter += new System.EventHandler(this.checkBoxSendMail_MouseEnter);
			// 
			// RunProgramCheck
			// 
			this.RunProgramCheck.Location = new System.Drawing.Point(8, 164);
			this.RunProgramCheck.Name = "RunProgramCheck";
			this.RunProgramCheck.Size = new System.Drawing.Size(264, 24);
			this.RunProgramCheck.TabIndex = 5;
			this.RunProgramCheck.Text = "Run program :";
			this.RunProgramCheck.MouseEnter += new System.EventHandler(this.checkBoxRunProgram_MouseEnter);
			// 
			// ProgramNameBox
			// 
			this.ProgramNameBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ProgramNameBox.Location = new System.Drawing.Point(24, 188);
			this.ProgramNameBox.Name = "ProgramNameBox";
			this.ProgramNameBox.Size = new System.Drawing.Size(252, 20);
			this.ProgramNameBox.TabIndex = 6;
			this.ProgramNameBox.Text = "";
			this.ProgramNameBox.GotFocus += new System.EventHandler(this.textBoxProgramName_GotFocus);
			this.ProgramNameBox.MouseEnter += new System.EventHandler(this.textBoxProgramName_MouseEnter);
			// 
			// tabPageMail
			// 
			this.tabPageMail.Controls.Add(this.labelMailRecipientLists);
			this.tabPageMail.Controls.Add(this.RecipientListsBox);
			this.tabPageMail.Controls.Add(this.labelMailFromAddress);
			this.tabPageMail.Controls.Add(this.MailFromBox);
			this.tabPageMail.Controls.Add(this.labelMailSmtpClient);
			this.tabPageMail.Controls.Add(this.SmtpClientBox);
			this.tabPageMail.Controls.Add(this.labelMailSubject);
			this.tabPageMail.Controls.Add(this.MailSubjectBox);
			this.tabPageMail.Controls.Add(this.MailMessageLabel);
			this.tabPageMail.Controls.Add(this.MailMessageBox);
			this.tabPageMail.Controls.Add(this.labelMailServer);
			this.tabPageMail.Controls.Add(this.SmtpServerLabel);
			this.tabPageMail.Controls.Add(this.SmtpServerBox);
			this.tabPageMail.Controls.Add(this.labelMailSmtpServerPort);
			this.tabPageMail.Controls.Add(this.SmtpPortBox);
			this.tabPageMail.Controls.Add(this.MailTestButton);
			this.tabPageMail.Controls.Add(this.richTextBoxMailReply);
			this.tabPageMail.Location = new System.Drawing.Point(4, 22);
			this.tabPageMail.Name = "tabPageMail";
			this.tabPageMail.Size = new System.Drawing.Size(284, 327);
			this.tabPageMail.TabIndex = 1;
			this.tabPageMail.Text = "Mail";
			// 
			// labelMailRecipientLists
			// 
			this.labelMailRecipientLists.Location = new System.Drawing.Point(4, 8);
			this.labelMailRecipientLists.Name = "labelMailRecipientLists";
			this.labelMailRecipientLists.Size = new System.Drawing.Size(100, 20);
			this.labelMailRecipientLists.TabIndex = 0;
			this.labelMailRecipientLists.Text = "Recipient list :";
			// 
			// RecipientListsBox
			// 
			this.RecipientListsBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.RecipientListsBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RecipientListsBox.Location = new System.Drawing.Point(108, 8);
			this.RecipientListsBox.Name = "RecipientListsBox";
			this.RecipientListsBox.Size = new System.Drawing.Size(172, 21);
			this.RecipientListsBox.TabIndex = 1;
			this.RecipientListsBox.MouseEnter += new System.EventHandler(this.comboBoxMailRecipientLists_MouseEnter);
			// 
			// labelMailFromAddress
			// 
			this.labelMailFromAddress.Location = new System.Drawing.Point(4, 32);
			this.labelMailFromAddress.Name = "labelMailFromAddress";
			this.labelMailFromAddress.Size = new System.Drawing.Size(100, 20);
			this.labelMailFromAddress.TabIndex = 2;
			this.labelMailFromAddress.Text = "From address :";
			// 
			// MailFromBox
			// 
			this.MailFromBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.MailFromBox.Location = new System.Drawing.Point(108, 32);
			this.MailFromBox.Name = "MailFromBox";
			this.MailFromBox.Size = new System.Drawing.Size(172, 20);
			this.MailFromBox.TabIndex = 3;
			this.MailFromBox.Text = "";
			this.MailFromBox.GotFocus += new System.EventHandler(this.textBoxMailFromAddress_GotFocus);
			this.MailFromBox.MouseEnter += new System.EventHandler(this.textBoxMailFromAddress_MouseEnter);
			// 
			// labelMailSmtpClient
			// 
			this.labelMailSmtpClient.Location = new System.Drawing.Point(4, 56);
			this.labelMailSmtpClient.Name = "labelMailSmtpClient";
			this.labelMailSmtpClient.Size = new System.Drawing.Size(100, 20);
			this.labelMailSmtpClient.TabIndex = 4;
			this.labelMailSmtpClient.Text = "Smtp client :";
			// 
			// SmtpClientBox
			// 
			this.SmtpClientBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SmtpClientBox.Location = new System.Drawing.Point(108, 56);
			this.SmtpClientBox.Name = "SmtpClientBox";
			this.SmtpClientBox.Size = new System.Drawing.Size(172, 20);
			this.SmtpClientBox.TabIndex = 5;
			this.SmtpClientBox.Text = "";
			this.SmtpClientBox.GotFocus += new System.EventHandler(this.textBoxMailSmtpClient_GotFocus);
			this.SmtpClientBox.MouseEnter += new System.EventHandler(this.textBoxMailSmtpClient_MouseEnter);
			// 
			// labelMailSubject
			// 
			this.labelMailSubject.Location = new System.Drawing.Point(4, 80);
			this.labelMailSubject.Name = "labelMailSubject";
			this.labelMailSubject.Size = new System.Drawing.Size(100, 20);
			this.labelMailSubject.TabIndex = 6;
			this.labelMailSubject.Text = "Subject :";
			// 
			// MailSubjectBox
			// 
			this.MailSubjectBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.MailSubjectBox.Location = new System.Drawing.Point(108, 80);
			this.MailSubjectBox.Name = "MailSubjectBox";
			this.MailSubjectBox.Size = new System.Drawing.Size(172, 20);
			this.MailSubjectBox.TabIndex = 7;
			this.MailSubjectBox.Text = "";
			this.MailSubjectBox.GotFocus += new System.EventHandler(this.textBoxMailSubject_GotFocus);
			// 
			// MailMessageLabel
			// 
			this.MailMessageLabel.Location = new System.Drawing.Point(4, 104);
			this.MailMessageLabel.Name = "MailMessageLabel";
			this.MailMessageLabel.Size = new System.Drawing.Size(100, 20);
			this.MailMessageLabel.TabIndex = 8;
			this.MailMessageLabel.Text = "Message :";
			// 
			// MailMessageBox
			// 
			this.MailMessageBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.MailMessageBox.Location = new System.Drawing.Point(108, 104);
			this.MailMessageBox.Multiline = true;
			this.MailMessageBox.Name = "MailMessageBox";
			this.MailMessageBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.MailMessageBox.Size = new System.Drawing.Size(172, 60);
			this.MailMessageBox.TabIndex = 9;
			this.MailMessageBox.Text = "";
			this.MailMessageBox.MouseEnter += new System.EventHandler(this.textBoxMailMessage_MouseEnter);
			// 
			// labelMailServer
			// 
			this.labelMailServer.Location = new System.Drawing.Point(4, 172);
			this.labelMailServer.Name = "labelMailServer";
			this.labelMailServer.Size = new System.Drawing.Size(276, 20);
			this.labelMailServer.TabIndex = 10;
			this.labelMailServer.Text = "Mail server";
			// 
			// SmtpServerLabel
			// 
			this.SmtpServerLabel.Location = new System.Drawing.Point(4, 196);
			this.SmtpServerLabel.Name = "SmtpServerLabel";
			this.SmtpServerLabel.Size = new System.Drawing.Size(100, 20);
			this.SmtpServerLabel.TabIndex = 11;
			this.SmtpServerLabel.Text = "Smtp server :";
			this.SmtpServerLabel.MouseEnter += new System.EventHandler(this.labelMailSmtpServerAddress_MouseEnter);
			// 
			// SmtpServerBox
			// 
			this.SmtpServerBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SmtpServerBox.Location = new System.Drawing.Point(108, 196);
			this.SmtpServerBox.Name = "SmtpServerBox";
			this.SmtpServerBox.Size = new System.Drawing.Size(172, 20);
			this.SmtpServerBox.TabIndex = 12;
			this.SmtpServerBox.Text = "";
			this.SmtpServerBox.GotFocus += new System.EventHandler(this.textBoxMailSmtpServerAddress_GotFocus);
			this.SmtpServerBox.MouseEnter += new System.EventHandler(this.labelMailSmtpServerAddress_MouseEnter);
			// 
			// labelMailSmtpServerPort
			// 
			this.labelMailSmtpServerPort.Location = new System.Drawing.Point(4, 220);
			this.labelMailSmtpServerPort.Name = "labelMailSmtpServerPort";
			this.labelMailSmtpServerPort.Size = new System.Drawing.Size(100, 20);
			this.labelMailSmtpServerPort.TabIndex = 13;
			this.labelMailSmtpServerPort.Text = "Smtp port :";
			this.labelMailSmtpServerPort.MouseEnter += new System.EventHandler(this.labelMailSmtpServerPort_MouseEnter);
			// 
			// SmtpPortBox
			// 
			this.SmtpPortBox.Location = new System.Drawing.Point(108, 220);
			this.SmtpPortBox.Name = "SmtpPortBox";
			this.SmtpPortBox.Size = new System.Drawing.Size(64, 20);
			this.SmtpPortBox.TabIndex = 14;
			this.SmtpPortBox.Text = "25";
			this.SmtpPortBox.MouseEnter += new System.EventHandler(this.labelMailSmtpServerPort_MouseEnter);
			// 
			// MailTestButton
			// 
			this.MailTestButton.Location = new System.Drawing.Point(4, 248);
			this.MailTestButton.Name = "MailTestButton";
			this.MailTestButton.Size = new System.Drawing.Size(75, 23);
			this.MailTestButton.TabIndex = 15;
			this.MailTestButton.Text = "Test";
			this.MailTestButton.Click += new System.EventHandler(this.buttonMailTest_Click);
			this.MailTestButton.MouseEnter += new System.EventHandler(this.buttonMailTest_MouseEnter);
			this.MailTestButton.MouseLeave += new System.EventHandler(this.buttonMailTest_MouseLeave);
			// 
			// richTextBoxMailReply
			// 
			this.richTextBoxMailReply.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBoxMailReply.Location = new System.Drawing.Point(4, 276);
			this.richTextBoxMailReply.Name = "richTextBoxMailReply";
			this.richTextBoxMailReply.ReadOnly = true;
			this.richTextBoxMailReply.Size = new System.Drawing.Size(276, 46);
			this.richTextBoxMailReply.TabIndex = 16;
			this.richTextBoxMailReply.Text = "";
			this.richTextBoxMailReply.MouseEnter += new System.EventHandler(this.texBoxMailSmtpReply_MouseEnter);
			// 
			// FormAlarms
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 417);
			this.Controls.Add(this.MainTabs);
			// The tabs fill what the bottom panel leaves free, so they are laid out after it.
			this.Controls.SetChildIndex(this.MainTabs, 0);
			this.Name = "FormAlarms";
			this.Text = "Alarm properties";
			this.MainTabs.ResumeLayout(false);
			this.AlarmsTab.ResumeLayout(false);
			this.tabPageMail.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
