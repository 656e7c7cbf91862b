namespace Lanneria
{
	public partial class FormMailLists
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelMailLists = new System.Windows.Forms.Label();
			this.listBoxMailLists = new System.Windows.Forms.ListBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonEdit = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.textBoxNodes = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			this.panelBottom.Name = "panelBottom";
			this.labelExplain.Name = "labelExplain";
			// 
			// labelMailLists
			// 
			this.labelMailLists.Location = new System.Drawing.Point(8, 8);
			this.labelMailLists.Name = "labelMailLists";
			this.labelMailLists.Size = new System.Drawing.Size(200, 16);
			this.labelMailLists.TabIndex = 0;
			this.labelMailLists.Text = "Mail lists :";
			// 
			// listBoxMailLists
			// 
			this.listBoxMailLists.Location = new System.Drawing.Point(8, 24);
			this.listBoxMailLists.Name = "listBoxMailLists";
			this.listBoxMailLists.Size = new System.Drawing.Size(288, 95);
			this.listBoxMailLists.TabIndex = 1;
			this.listBoxMailLists.SelectedIndexChanged += new System.EventHandler(this.UpdateNodes);
			this.listBoxMailLists.MouseEnter += new System.EventHandler(this.Evt_HelpListBox);
			this.listBoxMailLists.MouseLeave += new System.EventHandler(this.Evt_StopHelp);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(304, 24);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(80, 23);
			this.buttonAdd.TabIndex = 2;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.Click += new System.EventHandler(this.Evt_AddList);
			this.buttonAdd.MouseEnter += new System.EventHandler(this.Evt_HelpAdd);
			this.buttonAdd.MouseLeave += new System.EventHandler(this.Evt_StopHelp);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Location = new System.Drawing.Point(304, 56);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(80, 23);
			this.buttonEdit.TabIndex = 3;
			this.buttonEdit.Text = "Edit";
			this.buttonEdit.Click += new System.EventHandler(this.Evt_EditList);
			this.buttonEdit.MouseEnter += new System.EventHandler(this.Evt_HelpEdit);
			this.buttonEdit.MouseLeave += new System.EventHandler(this.Evt_StopHelp);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(304, 88);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(80, 23);
			this.buttonDelete.TabIndex = 4;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.Click += new System.EventHandler(this.Evt_DeleteList);
			this.buttonDelete.MouseEnter += new System.EventHandler(this.Evt_HelpDelete);
			this.buttonDelete.MouseLeave += new System.EventHandler(this.Evt_StopHelp);
			// 
			// textBoxNodes
			// 
			this.textBoxNodes.Location = new System.Drawing.Point(8, 128);
			this.textBoxNodes.Multiline = true;
			this.textBoxNodes.Name = "textBoxNodes";
			this.textBoxNodes.ReadOnly = true;
			this.textBoxNodes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNodes.Size = new System.Drawing.Size(376, 96);
			this.textBoxNodes.TabIndex = 5;
			this.textBoxNodes.Text = "";
			this.textBoxNodes.MouseEnter += new System.EventHandler(this.Evt_HelpTextBox);
			this.textBoxNodes.MouseLeave += new System.EventHandler(this.Evt_StopHelp);
			// 
			// FormMailLists
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 296);
			this.Controls.Add(this.textBoxNodes);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.listBoxMailLists);
			this.Controls.Add(this.labelMailLists);
			this.Name = "FormMailLists";
			this.Text = "Lanneria | Mail Lists";
			this.Load += new System.EventHandler(this.Evt_Load);
			this.Controls.SetChildIndex(this.panelBottom, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
