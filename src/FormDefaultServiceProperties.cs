using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lanneria
{
	public partial class FormDefaultServiceProperties : FormAlarms
	{
		public TabPage ServiceTab;
		private TabPage tabPageHistory;
		private CheckBox checkBoxShowHistory;
		private TextBox textBoxMaximumRecordsInHistory;
		private Label labelMaximumRecordsInHistory;
		private CheckBox checkBoxEnabled;
		private Label labelDaysBetweenMessages;
		private TextBox textBoxDaysBetweenMessages;
		private Label label5;

		private System.ComponentModel.IContainer components = null;

		public FormDefaultServiceProperties()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing) 
			{
				if( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}


		public override void ShowFields()
		{
			base.ShowFields();
			SyncSettings p;

			if (EditedObject != null)
			{
				p = ((NetworkService)EditedObject).context;
			}
			else
			{
				p = Program.AlarmSettings;
			}
			checkBoxEnabled.Checked = p.Filters.IncludeInReport;
			textBoxMaximumRecordsInHistory.Text = p.Timeouts.Interval.ToString();
			textBoxDaysBetweenMessages.Text = p.Retries.ToString();
			checkBoxShowHistory.Checked = p.Timeouts.Enabled;
		}

		public override void buttonOk_Click(object sender, EventArgs e)
		{
			try
			{
				if (!ValidateFields()) return;


				SyncSettings p;
				if (EditedObject != null) 
				{
					p = ((NetworkService)EditedObject).context;
				}
				else 
				{
					p = Program.AlarmSettings;
				}

				p.Timeouts.Enabled = checkBoxShowHistory.Checked;
				p.Timeouts.Interval = Convert.ToInt32(textBoxMaximumRecordsInHistory.Text);
				p.Retries = Convert.ToInt32(textBoxDaysBetweenMessages.Text);
				p.Filters.IncludeInReport = checkBoxEnabled.Checked;
				base.buttonOk_Click (sender, e);
			}
			catch (Exception eException)
			{
				ErrorLogger.LogError(eException);
			}
		}

		public override bool ValidateFields()
		{
			bool b = base.ValidateFields();
			bool c = ProgressValidator.IsValidProgress(textBoxDaysBetweenMessages);
			bool d = MinuteValidator.IsValidMinute(textBoxMaximumRecordsInHistory);

			return b && c && d;
		}

		private void checkBoxEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			ValidateFields();
		}

		private void checkBoxShowHistory_CheckedChanged(object sender, EventArgs e)
		{
			ValidateFields();
		}

		private void labelDaysBetweenMessages_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation ("Integer >=0 and <= 100.");
		}

		private void checkBoxMonitor_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation ("Check this box to monitor the interfaces of this node.");
		}

		private void checkBoxIncludeInReport_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation ("Check this box to include this interface in the Reports (Main menu, Reports)");
		}

		private void comboBoxHistory_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation (Help.HistoryIntervalsExplain);
		}
	}
}
