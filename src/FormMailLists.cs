namespace Lanneria
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// MailLists dialog.
	/// </summary>
	public partial class FormMailLists : FormExplainClose
	{
		private System.Windows.Forms.Label labelMailLists;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonEdit;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.TextBox textBoxNodes;
		private System.Windows.Forms.ListBox listBoxMailLists;
		private System.ComponentModel.IContainer components = null;				// required for the Dispose

		/// <summary>
		/// Constructor.
		/// </summary>
		public FormMailLists()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		//*****************************************************************************
		//	Evt_Load()
		//*****************************************************************************
		private void Evt_Load(object Sender, System.EventArgs e)
		{
			RefreshMailLists();
		}

	  //*****************************************************************************
		//	RefreshMailLists()
		//*****************************************************************************
		public void RefreshMailLists()
		{
			listBoxMailLists.Items.Clear();
				
			for (int i = 0; i <= Program.MibLoader.ObjectTree.Count - 1; i++)
			{
				listBoxMailLists.Items.Add(Program.MibLoader.ObjectTree[i]);
			}
			// Selecting index 0 raises SelectedIndexChanged on a non-empty list. With zero mail
			// lists nothing is selected (-1), since the box is empty.
			listBoxMailLists.SelectedIndex = listBoxMailLists.Items.Count > 0 ? 0 : -1;
			// This is called directly so the nodes box is rebuilt even when the selected index was
			// already 0 and no change event fires.
			UpdateNodes(null, null);
		}

		//*****************************************************************************
		//	UpdateNodes()
		//*****************************************************************************
		private void UpdateNodes(object Sender, System.EventArgs e)
		{
			try
			{

				textBoxNodes.Clear();
				// Delete stays off until the scan below has filled the box: DoEvents in the loop
				// would let its click run on a box that is still empty or partial.
				buttonDelete.Enabled = false;

				if (listBoxMailLists.SelectedIndex == -1)
					return;

				object selection = listBoxMailLists.Items[listBoxMailLists.SelectedIndex];
				// The match is by reference, so only the same list object counts as a use, not an
				// equal copy.
				if (Program.AlarmSettings.Alarm.MailSettings.SelectedList == selection)
					textBoxNodes.AppendText("Default Service properties (Main menu, Options)" + Constants.CrLf);
				foreach (Segment segment in Segment.allSegments)
					if (segment.Monitor.MailSettings.SelectedList == selection)
						textBoxNodes.AppendText("Segment " + segment.View.Text + " on page " + segment.OwnerPage.Title + Constants.CrLf);

				for (int j=0; j<NetworkService.Instances.Count; j++)
				{
					// This keeps the dialog responsive while many service instances are scanned.
					// Because it pumps messages, handlers on this form can run in the middle of
					// the loop.
					System.Windows.Forms.Application.DoEvents();
					NetworkService networkServiceTmp = (NetworkService)NetworkService.Instances[j];
					Alarm alarm = networkServiceTmp.context.Alarm;

					if (alarm.MailSettings.SelectedList == selection)
					{
						string temp;
						// The cast with as yields null when the owner is not an Annotation.
						// Reading Caption then throws, and the catch below ends the scan
						// with the box only partly filled.
						temp = "Node " + (networkServiceTmp.Parent.Owner as Annotation).Caption;
						temp = temp + " on page " + networkServiceTmp.Parent.Owner.OwnerPage.Title;
						// Several services can sit on the same node and page. The substring check
						// adds each line only once.
						if (textBoxNodes.Text.IndexOf(temp) < 0)
							textBoxNodes.AppendText(temp + Constants.CrLf);
					}
				}
				buttonDelete.Enabled = true;
			}
			catch (System.Exception exc)
			{
				ErrorLogger.LogError(exc);
			}
		}

	//*****************************************************************************
	//	Evt_AddList()
	//*****************************************************************************
		private void Evt_AddList(object Sender, System.EventArgs e)
		{
			try
			{
				FormMailAddresses formDialog = new FormMailAddresses();
				formDialog.Open();
				formDialog.Dispose();
				// The list box is reloaded from the settings, because the dialog may have added a
				// list. The selection then returns to the first entry.
				this.RefreshMailLists();
			}
			catch (System.Exception exc)
			{
				ErrorLogger.LogError(exc);
			}
		}

		//*****************************************************************************
		//	Evt_EditList()
		//*****************************************************************************
		private void Evt_EditList(object Sender, System.EventArgs e)
		{
			try
			{
				if (listBoxMailLists.SelectedIndex == -1)
					return;

				RecipientList2							mailList	= listBoxMailLists.Items[listBoxMailLists.SelectedIndex] as RecipientList2;

				FormMailAddresses						formDialog = new FormMailAddresses();
				// A null mailList reaches Open if the item is not a RecipientList2.
				formDialog.Open(mailList);
				formDialog.Dispose();
				this.RefreshMailLists();
			}
			catch (System.Exception exc)
			{
				ErrorLogger.LogError(exc);
			}
		}

		//*****************************************************************************
		//	Evt_DeleteList()
		//*****************************************************************************
		private void Evt_DeleteList(object Sender, System.EventArgs e)
		{
			if (textBoxNodes.Text != "")
				return;	// Can't delete. Node using it

			try
			{
				// Deletion is refused whenever the nodes box holds any text, so the box's contents
				// are what decide whether the selected list is in use. It is filled by UpdateNodes
				// for the current selection, which keeps the button off until the box is complete.
				int						i = listBoxMailLists.SelectedIndex;
				if (i != -1)
				{
					// The settings collection and the list box hold the lists in the same order,
					// since RefreshMailLists fills the box by index. Removing the same index from
					// both keeps them aligned.
					Program.MibLoader.ObjectTree.RemoveListAt(listBoxMailLists.SelectedIndex);
					listBoxMailLists.Items.RemoveAt(listBoxMailLists.SelectedIndex);
				}
			}
			catch (System.Exception exc)
			{
				ErrorLogger.LogError(exc);
			}
		}

		//*****************************************************************************
		//	Evt_HelpListBox()
		//*****************************************************************************
		private void Evt_HelpListBox(object Sender, System.EventArgs e)
		{
			ShowExplanation("List of mail lists, used to send alarms to.");
		}

		//*****************************************************************************
		//	Evt_HelpTextBox()
		//*****************************************************************************
		private void Evt_HelpTextBox(object Sender, System.EventArgs e)
		{
			ShowExplanation("List of nodes that use the selected mail list to send alarms to.");
		}

		//*****************************************************************************
		//	Evt_HelpAdd()
		//*****************************************************************************
		private void Evt_HelpAdd(object Sender, System.EventArgs e)
		{
			ShowExplanation("Add a new mail list.");
		}

		//*****************************************************************************
		//	Evt_HelpEdit()
		//*****************************************************************************
		private void Evt_HelpEdit(object Sender, System.EventArgs e)
		{
			ShowExplanation("Edit the selected mail list.");
		}

		//*****************************************************************************
		//	Evt_HelpDelete()
		//*****************************************************************************
		private void Evt_HelpDelete(object Sender, System.EventArgs e)
		{
			if (textBoxNodes.Text != "")
			{
				// The Delete button is greyed while hovered to show it is blocked. Evt_StopHelp
				// restores the normal colour.
				buttonDelete.ForeColor = SystemColors.GrayText;
				ShowError("A mail list in use cannot be deleted.");
			}
			else
				ShowExplanation("Delete the selected mail list.");
		}

		//*****************************************************************************
		//	Evt_StopHelp()
		//*****************************************************************************
		private void Evt_StopHelp(object Sender, System.EventArgs e)
		{
			buttonDelete.ForeColor = SystemColors.ControlText;
			StopHelp();
			// ShowError may recolour the explain line, so its background is reset here when
			// help stops.
			labelExplain.BackColor = SystemColors.Control;
		}
	}
}
