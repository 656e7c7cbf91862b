/*
 * Adds or edits a named recipient list (RecipientList2) holding e-mail addresses. In change mode
 * ShowFields loads the name and recipient text from the edited object, while in other modes the
 * boxes keep their initial contents. Each text change reruns validation of both boxes. Once both
 * pass, buttonOk_Click creates a list and adds it to the object tree in add mode, copies the
 * fields into the list, and marks the tree modified before the base OK handling.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lanneria
{
	public partial class FormMailAddresses : FormExplainOkCancel
	{
		private Panel panelFields;
		private TextBox textBoxEMailAddresses;
		private Label label1;
		private TextBox textBoxName;
		private Label label2;
		private System.ComponentModel.IContainer components = null;

		public FormMailAddresses()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		public override void ShowFields()
		{
			base.ShowFields();
			if (FormMode != FormExplainOkCancel.ModeChange)
			{
				return;
			}
			// In change mode EditedObject must be a RecipientList2; otherwise the as cast gives
			// null and the property access throws.
			textBoxName.Text = (EditedObject as RecipientList2).Name;
			textBoxEMailAddresses.Text = 
				(EditedObject as RecipientList2).Recipients.Text;
		}

		private void textBoxEMailAddresses_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				ValidateFields();
			}
			catch (Exception eException)
			{
				ErrorLogger.LogError(eException);
			}
		}

		public override bool ValidateFields()
		{
			// Both results are stored before they are combined, so each box is validated on every
			// call.
			bool b1 = IdentifierValidator.ValidateIdentifierBox(textBoxName);
			bool b2 = RecipientList.Validate(textBoxEMailAddresses);
			return b1 && b2;
		}

		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				ValidateFields();
			}
			catch (Exception eException)
			{
				ErrorLogger.LogError(eException);
			}
		}

		public override void buttonOk_Click(object sender, EventArgs e)
		{
			if (!ValidateFields()) return;

			// The new list is added to the object tree before its fields are set; the lines below
			// fill in that same instance.
			if (FormMode == FormExplainOkCancel.ModeAdd) 
			{
				EditedObject = new RecipientList2();
				Program.MibLoader.ObjectTree.Add(EditedObject);
			}

			RecipientList2 n = (RecipientList2) EditedObject;
			n.Name = textBoxName.Text;
			n.Recipients.Text = textBoxEMailAddresses.Text;
			Program.MibLoader.Modified = true;

			base.buttonOk_Click (sender, e);
		}

		private void textBoxName_MouseEnter (object sender, EventArgs e)
		{
			ShowExplanation ("Name of this recipient list.");
		}

		private void textBoxEMailAddress_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation (RecipientList.GetHelpText());
		}
	}
}
