using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// Base of the dialogs that only close: an explanation line over a Close button at the bottom.
	/// </summary>
	public partial class FormExplainClose : Form
	{
		public FormExplainClose()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Closes the dialog.
		/// </summary>
		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		public void ShowExplanation(string text)
		{
			labelExplain.ForeColor = SystemColors.ControlText;
			labelExplain.Text = text;
		}

		public void ShowError(string text)
		{
			labelExplain.ForeColor = Color.Red;
			labelExplain.Text = text;
		}

		public void StopHelp()
		{
			labelExplain.ForeColor = SystemColors.ControlText;
			labelExplain.Text = "";
		}
	}
}
