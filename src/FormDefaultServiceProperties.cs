/*
 * Edits the monitoring settings of a SyncSettings object: monitor switch, interval, retry count
 * and report inclusion. The object is the context of the edited NetworkService, or the
 * program-wide AlarmSettings when no object is being edited. ShowFields copies those values into
 * the controls, and buttonOk_Click writes them back to the same object once ValidateFields passes,
 * then hands over to the base OK handling. Checkbox changes rerun validation, and mouse-enter
 * handlers show help text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lanneria
{
	public partial class FormDefaultServiceProperties : FormAlarms
	{
		public TabPage MonitorTab;
		private TabPage tabPageReport;
		private CheckBox checkBoxMonitor;
		private TextBox textBoxInterval;
		private Label labelInterval;
		private CheckBox checkBoxIncludeInReport;
		private Label labelRetries;
		private TextBox textBoxRetries;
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

			// With no edited object the dialog edits the global defaults, so values saved here
			// change Program.AlarmSettings itself.
			if (EditedObject != null)
			{
				p = ((NetworkService)EditedObject).context;
			}
			else
			{
				p = Program.AlarmSettings;
			}
			checkBoxIncludeInReport.Checked = p.Report.IncludeInReport;
			textBoxInterval.Text = p.Monitor.Interval.ToString();
			textBoxRetries.Text = p.Retries.ToString();
			checkBoxMonitor.Checked = p.Monitor.Enabled;
		}

		public override void buttonOk_Click(object sender, EventArgs e)
		{
			try
			{
				// Validation comes first so the Convert.ToInt32 calls below only see text the
				// validators accepted; on failure the method returns before any setting is
				// touched.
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

				// Values are written one at a time into the shared object; if a later conversion
				// throws, earlier assignments stay applied and the base OK step is skipped.
				p.Monitor.Enabled = checkBoxMonitor.Checked;
				p.Monitor.Interval = Convert.ToInt32(textBoxInterval.Text);
				p.Retries = Convert.ToInt32(textBoxRetries.Text);
				p.Report.IncludeInReport = checkBoxIncludeInReport.Checked;
				base.buttonOk_Click (sender, e);
			}
			catch (Exception eException)
			{
				ErrorLogger.LogError(eException);
			}
		}

		public override bool ValidateFields()
		{
			// All three checks are stored before they are combined, so each validator runs even
			// when an earlier one fails.
			bool b = base.ValidateFields();
			bool c = ProgressValidator.IsValidProgress(textBoxRetries);
			bool d = MinuteValidator.IsValidMinute(textBoxInterval);

			return b && c && d;
		}

		private void checkBoxIncludeInReport_CheckedChanged(object sender, System.EventArgs e)
		{
			ValidateFields();
		}

		private void checkBoxMonitor_CheckedChanged(object sender, EventArgs e)
		{
			ValidateFields();
		}

		private void labelRetries_MouseEnter(object sender, System.EventArgs e)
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

		private void labelInterval_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation (Help.HistoryIntervalsExplain);
		}
	}
}
