namespace Lanneria
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class FormAlarms : FormExplainOkCancel
	{
		public System.Windows.Forms.TabControl MainTabs;
		protected System.Windows.Forms.TabPage AlarmsTab;
		protected System.Windows.Forms.TextBox ProgramNameBox;
		protected System.Windows.Forms.CheckBox SendMailCheck;
		protected System.Windows.Forms.CheckBox RunProgramCheck;
		protected System.Windows.Forms.CheckBox AlarmsPanelCheck;
		protected System.Windows.Forms.CheckBox RestoreWindowCheck;
		protected System.Windows.Forms.CheckBox BeepSpeakerCheck;
		private System.Windows.Forms.TabPage tabPageMail;
		protected System.Windows.Forms.TextBox MailMessageBox;
		private System.Windows.Forms.Label labelMailRecipientLists;
		protected System.Windows.Forms.Button MailTestButton;
		protected System.Windows.Forms.TextBox SmtpPortBox;
		private System.Windows.Forms.Label labelMailSmtpServerPort;
		protected System.Windows.Forms.Label MailMessageLabel;
		protected System.Windows.Forms.TextBox MailSubjectBox;
		protected System.Windows.Forms.TextBox SmtpClientBox;
		private System.Windows.Forms.Label labelMailSubject;
		private System.Windows.Forms.Label labelMailSmtpClient;
		protected System.Windows.Forms.TextBox MailFromBox;
		private System.Windows.Forms.Label labelMailFromAddress;
		protected System.Windows.Forms.ComboBox RecipientListsBox;
		private System.Windows.Forms.Label labelMailServer;
		protected System.Windows.Forms.TextBox SmtpServerBox;
		protected System.Windows.Forms.Label SmtpServerLabel;
		private System.Windows.Forms.CheckBox checkBoxPopup;
		private System.Windows.Forms.RichTextBox richTextBoxMailReply;
		protected NetworkService MailTestClient;
		private System.ComponentModel.IContainer components = null;
		public MailSettings MailSettings = new MailSettings();
		/// <summary>
		/// Starts on the first tab so that ShowFields, the OK button and the test button all see
		/// the Alarms page first.
		/// </summary>
		public FormAlarms()
		{
			InitializeComponent();
			MainTabs.SelectedIndex=0;
		}
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}
		/// <summary>
		/// Copies the Mail tab into MailSettings. The list is the combo's selected item, so with
		/// nothing selected (no lists, or the stored one is gone) it is null, as a file's index -1
		/// loads. A port box that isn't an integer makes Convert.ToInt32 throw; buttonOk_Click
		/// logs that throw.
		/// </summary>
		public void SaveMailFields()
		{
			MailSettings.SelectedList=(RecipientList2)RecipientListsBox.SelectedItem;
			MailSettings.Address=MailFromBox.Text;
			MailSettings.Greeting=SmtpClientBox.Text;
			MailSettings.Body=MailMessageBox.Text;
			MailSettings.ServerAddress=SmtpServerBox.Text;
			MailSettings.SmtpPort=Convert.ToInt32(SmtpPortBox.Text);
			MailSettings.Subject=MailSubjectBox.Text;
		}
		public void ShowConnected()
		{
			richTextBoxMailReply.Text = "Connected";
		}
		public void AppendSendResult()
		{
			// Appends the send result on a new line. Calls before ShowConnected add to whatever
			// text was shown before.
			richTextBoxMailReply.Text = richTextBoxMailReply.Text+Constants.CrLf+MailTestClient.extraInfo;
		}
		public void AppendSendError()
		{
			richTextBoxMailReply.Text = richTextBoxMailReply.Text+Constants.CrLf+MailTestClient.lastReply;
		}
		public void Reset()
		{
		}
		/// <summary>
		/// Uses non-short-circuit &amp; so every validator runs and can mark its own box, even
		/// after an earlier one fails.
		/// </summary>
		public override bool ValidateFields()
		{	// Tab page Alarms
			bool valid1=FileExistsValidator.ValidateFileOrEmpty(ProgramNameBox);
			// An empty program name passes, so the Run program option can be left blank.
			return valid1&AreMailFieldsValid();
		}
		public bool AreMailFieldsValid()
		{			
			bool valid1=PortValidator.IsValidPort(SmtpPortBox);
			bool valid2=IpAddressValidator.ValidateIpAddressBox(SmtpServerBox);
			bool valid3=IdentifierValidator.ValidateIdentifierBox(SmtpClientBox);
			bool valid4=EmailValidator.ValidateEmailBox(MailFromBox);
			// The subject box has no check because ShowFields locks it and fills it with fixed
			// text.
			return valid1&valid2&valid3&valid4;
		}
		/// <summary>
		/// Every GotFocus handler below revalidates the whole form, so a box can be marked again
		/// before it has changed.
		/// </summary>
		private void textBoxProgramName_GotFocus(object sender, System.EventArgs e)
		{
			ValidateFields();
		}

		private void textBoxMailFromAddress_GotFocus(object sender, System.EventArgs e)
		{
			ValidateFields();
		}

		private void textBoxMailSmtpServerAddress_GotFocus(object sender, System.EventArgs e)
		{
			ValidateFields();
		}
		private void textBoxMailSmtpClient_GotFocus(object sender, System.EventArgs e)
		{
			ValidateFields();
		}

		private void textBoxMailSubject_GotFocus(object sender, System.EventArgs e)
		{
			ValidateFields();
		}

		/// <summary>
		/// The check order means an Alarm takes precedence over a NetworkService, and null falls
		/// back to the global alarm settings. Any other EditedObject type leaves alarm null. The
		/// throw from that is caught below, and the dialog stays open without saving.
		/// </summary>
		public override void buttonOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// If validation fails, return before anything is written, so the target is never
				// half-updated.
				if (ValidateFields()==false)
				{
					return;
				}
				Alarm alarm = null;
				if (EditedObject==null)
				{
					alarm=Program.AlarmSettings.Alarm;
				}
				if (EditedObject is NetworkService)
				{
					alarm=((NetworkService)EditedObject).context.Alarm;
				}
				if (EditedObject is Alarm)
				{
					alarm=(Alarm)EditedObject;
				}
				alarm.BeepSpeaker=BeepSpeakerCheck.Checked;
				alarm.RestoreWindow=RestoreWindowCheck.Checked;
				alarm.AddToWindow=AlarmsPanelCheck.Checked;
				alarm.SendMail=SendMailCheck.Checked;
				alarm.RunProgram=RunProgramCheck.Checked;
				alarm.PopupWindow=checkBoxPopup.Checked;
				alarm.ProgramSettings.ProgramName=ProgramNameBox.Text;
				// SaveMailFields must run before CopyFrom, or stale MailSettings would be copied.
				// If it throws, the check boxes above are already set on the target.
				SaveMailFields();
				alarm.MailSettings.CopyFrom(MailSettings);
				// Only reached when every step succeeds. Any exception is logged and shown on the
				// explanation line, and the base OK handling is skipped.
				base.buttonOk_Click(sender, e);
			}
			catch (Exception exception)
			{
				ErrorLogger.LogError(exception);
				ShowError(exception.Message);
			}
		}
		/// <summary>
		/// Picks the target the same way buttonOk_Click does, so the dialog shows and saves the
		/// same Alarm.
		/// </summary>
		public override void ShowFields()
		{
			Alarm alarm = null;
			if (EditedObject==null) 
			{
				alarm=Program.AlarmSettings.Alarm;
			}
			if (EditedObject is NetworkService)
			{
				alarm=((NetworkService)EditedObject).context.Alarm;
			}
			if (EditedObject is Alarm)
			{
				alarm=(Alarm)EditedObject;
			}
			BeepSpeakerCheck.Checked=alarm.BeepSpeaker;
			RestoreWindowCheck.Checked=alarm.RestoreWindow;
			AlarmsPanelCheck.Checked=alarm.AddToWindow;
			SendMailCheck.Checked=alarm.SendMail;
			RunProgramCheck.Checked=alarm.RunProgram;
			checkBoxPopup.Checked=alarm.PopupWindow;
			ProgramNameBox.Text=alarm.ProgramSettings.ProgramName;
			// The combo is rebuilt each time from Program.MibLoader.ObjectTree, so SaveMailFields
			// stores one of its lists.
			RecipientListsBox.Items.Clear();
			for (int i=0;i<Program.MibLoader.ObjectTree.Count;i++)
			{
				RecipientListsBox.Items.Add(Program.MibLoader.ObjectTree[i]);
			}
			// If the saved list is no longer in the config, IndexOf gives -1 and nothing is
			// selected; saving then stores no list.
			RecipientListsBox.SelectedIndex = Program.MibLoader.ObjectTree.IndexOf(alarm.MailSettings.SelectedList);
			MailFromBox.Text=alarm.MailSettings.Address;
			SmtpClientBox.Text=alarm.MailSettings.Greeting;
			MailMessageBox.Text=alarm.MailSettings.Body;
			SmtpServerBox.Text=alarm.MailSettings.ServerAddress;
			SmtpPortBox.Text=alarm.MailSettings.SmtpPort.ToString();
			// Whatever subject is stored is replaced with fixed text. Saving then writes this text
			// into MailSettings.Subject.
			MailSubjectBox.Text="will be generated by Lanneria";
			MailSubjectBox.Enabled=false;
		}
		private void labelMailSmtpServerAddress_MouseEnter(object sender, System.EventArgs e)
		{
			labelExplain.Text="Ip address of the Smtp server.";
		}

		private void labelMailSmtpServerPort_MouseEnter(object sender, System.EventArgs e)
		{
			labelExplain.Text="Port number of the Smtp server (default is 25).";
		}
		private void buttonMailTest_MouseEnter(object sender, System.EventArgs e)
		{
			// The test button is greyed and the warning shown only while the pointer is over it.
			// MouseLeave restores both.
			if (AreMailFieldsValid())
			{
				ShowExplanation("Use this button to sent a test mail alarm.");
			}
			else
			{
				MailTestButton.ForeColor=System.Drawing.SystemColors.GrayText;
				labelExplain.Text=" One of the fields at this form contains an invalid value";
				labelExplain.BackColor=System.Drawing.Color.Yellow;
			}
		}
		/// <summary>
		/// Sends a test mail with the fields of the Mail tab; the box below shows the exchange
		/// with the server as the callbacks report it.
		/// </summary>
		private void buttonMailTest_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!AreMailFieldsValid()) return;
				SaveMailFields();
				MailMessage message = new MailMessage();
				message.CopyFrom(MailSettings);
				MailTestClient = new SmtpClient(MailSettings.ServerAddress, MailSettings.SmtpPort, message);
				MailTestClient.Fire(OnDialogThread(ShowConnected), OnDialogThread(AppendSendResult), OnDialogThread(AppendSendError), new VoidCallback(Reset));
			}
			catch (Exception exception)
			{
				ErrorLogger.LogError(exception);
			}
		}
		/// <summary>
		/// The client calls back from socket threads; the reply box is written on the dialog's
		/// thread, and not at all once the dialog is gone.
		/// </summary>
		private VoidCallback OnDialogThread(VoidCallback callback)
		{
			return delegate
			{
				if (IsHandleCreated && !IsDisposed) Invoke(callback);
			};
		}
		private void buttonMailTest_MouseLeave(object sender, System.EventArgs e)
		{
			MailTestButton.ForeColor=System.Drawing.SystemColors.ControlText;
			StopHelp();
			labelExplain.BackColor=System.Drawing.SystemColors.Control;
		}
		private void comboBoxMailRecipientLists_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("The recipient list of this mail alarm. Recipient lists can be maintained with Options | Recipient Lists in the main menu.");
		}

		private void textBoxMailFromAddress_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("The from address, something like nobody@nodomain.nocom.");
		}

		private void textBoxMailSmtpClient_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("The client address, something like nohost.nodomain.nocom.");
		}

		private void textBoxMailMessage_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("The contents of the message, which will be added to the contents that Lanneria will generate.");
		}
		private void checkBoxBeepSpeaker_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Beep the speaker.");
		}

		private void checkBoxRestoreWindow_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Restore the Lanneria main window.");
		}

		private void checkBoxAlarms_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Add an entry to the alarms panel.");
		}

		private void checkBoxRunProgram_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Run the specified program.");
		}

		private void checkBoxSendMail_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Send an email. Enter the details in the Mail tab.");
		}

		private void checkBoxPopup_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Popup a alarms window.");
		}
		private void textBoxProgramName_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Name of the program to run.");
		}

		private void texBoxMailSmtpReply_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Shows the reply of the SMTP server if you hit the test button.");
		}
	}
}
