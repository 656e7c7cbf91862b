using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// FormPopupWindow GUI creates a window containing holding status notifications.
	/// </summary>
	public partial class FormPopupWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonDone;
		private System.Windows.Forms.RichTextBox richTextBoxAlarm;
		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public FormPopupWindow()
		{
			InitializeComponent();
			// Showing and then hiding at once creates the window up front, and the popup starts
			// hidden.
			this.Show();
			this.Hide();
		}

		/// <summary>
		/// Shows a notification message
		/// </summary>
		public void ShowMessage(string message)
		{
			// The main window is shown, maximized and brought forward before the alarm text is
			// added, so the alert is visible.
			Program.MainForm.Show();
			Program.MainForm.WindowState = FormWindowState.Maximized;
			Program.MainForm.BringToFront();

			// Messages accumulate, separated by paragraph breaks, until Done is pressed.
			this.richTextBoxAlarm.AppendText(message + Constants.ParagraphBreak);
			this.Show();
		} // ShowMessage end

		/// <summary>
		/// Dispose()
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null )
				this.components.Dispose();
			base.Dispose( disposing );
		} // Dispose end

		/// <summary>
		///	event handler for the Done button.
		///	</summary>
		private void buttonDone_Click(object sender, EventArgs e)
		{
			this.Hide();
			// Done hides the popup and drops every collected message, so the next alarm starts
			// with an empty box.
			this.richTextBoxAlarm.Clear();
		} // buttonDone_Click end

		/// <summary>
		/// The one popup made at start is hidden, not closed and disposed, when the user closes its
		/// window, so the next alarm can show it again.
		/// </summary>
		protected override void OnFormClosing( FormClosingEventArgs e )
		{
			if ( e.CloseReason == CloseReason.UserClosing )
			{
				e.Cancel = true;
				this.Hide();
			}
			base.OnFormClosing( e );
		} // OnFormClosing end

	} // class end

}
