using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// Base of the edit dialogs: an explanation line over OK and Cancel at the bottom.
	/// A subclass fills its controls in ShowFields, checks them in ValidateFields and, in its
	/// buttonOk_Click override, calls base.buttonOk_Click only when its checks pass.
	/// </summary>
	public partial class FormExplainOkCancel : Form
	{
		/// <summary>
		/// The edited object; null means the defaults.
		/// </summary>
		public object EditedObject;
		public int FormMode;
		public const int ModeAdd = 0;
		public const int ModeChange = 1;

		public FormExplainOkCancel()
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
		/// Fills the controls from EditedObject.
		/// </summary>
		public virtual void ShowFields()
		{
		}

		public virtual bool ValidateFields()
		{
			return true;
		}

		/// <summary>
		/// Closes the dialog with OK.
		/// </summary>
		public virtual void buttonOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		public DialogResult Edit(object item)
		{
			EditedObject = item;
			FormMode = ModeChange;
			ShowFields();
			return ShowDialog();
		}

		public DialogResult Open()
		{
			EditedObject = null;
			FormMode = ModeAdd;
			ShowFields();
			return ShowDialog();
		}

		public DialogResult Open(object item)
		{
			return Edit(item);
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
