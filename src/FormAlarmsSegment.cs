/*
 * Adds a new-node heading label to the inherited alarm dialog's Alarms tab and renames inherited
 * controls; all behaviour stays inherited.
 */
namespace Lanneria
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class FormAlarmsSegment : FormAlarms
	{
		private System.Windows.Forms.Label labelAlarm;
		private System.ComponentModel.IContainer components = null;
		public FormAlarmsSegment()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each SetChildIndex(…, 0) brings a control to the front, so labelAlarm ends up behind the
		/// inherited checkboxes.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelAlarm = new System.Windows.Forms.Label();
			this.AlarmsTab.SuspendLayout();
			// 
			// tabControl1
			// 
			this.MainTabs.Name = "tabControl1";
			// 
			// tabPageAlarms
			// 
			this.AlarmsTab.Controls.Add(this.labelAlarm);
			this.AlarmsTab.Name = "tabPageAlarms";
			this.AlarmsTab.Controls.SetChildIndex(this.labelAlarm, 0);
			this.AlarmsTab.Controls.SetChildIndex(this.BeepSpeakerCheck, 0);
			this.AlarmsTab.Controls.SetChildIndex(this.RestoreWindowCheck, 0);
			this.AlarmsTab.Controls.SetChildIndex(this.AlarmsPanelCheck, 0);
			this.AlarmsTab.Controls.SetChildIndex(this.RunProgramCheck, 0);
			this.AlarmsTab.Controls.SetChildIndex(this.SendMailCheck, 0);
			this.AlarmsTab.Controls.SetChildIndex(this.ProgramNameBox, 0);
			// 
			// textBoxProgramName
			// 
			this.ProgramNameBox.Name = "textBoxProgramName";
			// 
			// checkBoxSendMail
			// 
			this.SendMailCheck.Name = "checkBoxSendMail";
			// 
			// checkBoxRunProgram
			// 
			this.RunProgramCheck.Name = "checkBoxRunProgram";
			// 
			// checkBoxAlarms
			// 
			this.AlarmsPanelCheck.Name = "checkBoxAlarms";
			// 
			// checkBoxRestoreWindow
			// 
			this.RestoreWindowCheck.Name = "checkBoxRestoreWindow";
			// 
			// checkBoxBeepSpeaker
			// 
			this.BeepSpeakerCheck.Name = "checkBoxBeepSpeaker";
			// 
			// textBoxMailMessage
			// 
			this.MailMessageBox.Name = "textBoxMailMessage";
			// 
			// buttonMailTest
			// 
			this.MailTestButton.Name = "buttonMailTest";
			// 
			// textBoxMailSmtpServerPort
			// 
			this.SmtpPortBox.Name = "textBoxMailSmtpServerPort";
			// 
			// labelMailMessage
			// 
			this.MailMessageLabel.Name = "labelMailMessage";
			// 
			// textBoxMailSubject
			// 
			this.MailSubjectBox.Name = "textBoxMailSubject";
			// 
			// textBoxMailSmtpClient
			// 
			this.SmtpClientBox.Name = "textBoxMailSmtpClient";
			// 
			// textBoxMailFromAddress
			// 
			this.MailFromBox.Name = "textBoxMailFromAddress";
			// 
			// comboBoxMailRecipientLists
			// 
			this.RecipientListsBox.Name = "comboBoxMailRecipientLists";
			// 
			// textBoxMailSmtpServerAddress
			// 
			this.SmtpServerBox.Name = "textBoxMailSmtpServerAddress";
			// 
			// labelMailSmtpServerAddress
			// 
			this.SmtpServerLabel.Name = "labelMailSmtpServerAddress";
			// 
			// buttonOk
			// 
			this.buttonOk.Name = "buttonOk";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Name = "buttonCancel";
			// 
			// labelExplain
			// 
			this.labelExplain.Name = "labelExplain";
			// 
			// labelAlarm
			// 
			this.labelAlarm.Location = new System.Drawing.Point(4, 16);
			this.labelAlarm.Name = "labelAlarm";
			this.labelAlarm.Size = new System.Drawing.Size(264, 23);
			this.labelAlarm.TabIndex = 9;
			this.labelAlarm.Text = "If a new node is discovered, raise the alarms:";
			// 
			// FormAlarmsSegment
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 409);
			this.Name = "FormAlarmsSegment";
			this.Text = "Alarm properties";
			this.AlarmsTab.ResumeLayout(false);
		}
	}
}
