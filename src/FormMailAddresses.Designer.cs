namespace Lanneria
{
	public partial class FormMailAddresses
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelFields = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxEMailAddresses = new System.Windows.Forms.TextBox();
			this.panelFields.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelFields
			// 
			this.panelFields.Controls.Add(this.label2);
			this.panelFields.Controls.Add(this.textBoxName);
			this.panelFields.Controls.Add(this.label1);
			this.panelFields.Controls.Add(this.textBoxEMailAddresses);
			this.panelFields.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFields.Location = new System.Drawing.Point(0, 0);
			this.panelFields.Name = "panelFields";
			this.panelFields.Size = new System.Drawing.Size(392, 177);
			this.panelFields.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "Name :";
			// 
			// textBoxName
			// 
			this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxName.Location = new System.Drawing.Point(112, 12);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(272, 20);
			this.textBoxName.TabIndex = 1;
			this.textBoxName.Text = "";
			this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
			this.textBoxName.MouseEnter += new System.EventHandler(this.textBoxName_MouseEnter);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 20);
			this.label1.TabIndex = 2;
			this.label1.Text = "E-mail addresses :";
			// 
			// textBoxEMailAddresses
			// 
			this.textBoxEMailAddresses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxEMailAddresses.Location = new System.Drawing.Point(112, 40);
			this.textBoxEMailAddresses.Multiline = true;
			this.textBoxEMailAddresses.Name = "textBoxEMailAddresses";
			this.textBoxEMailAddresses.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxEMailAddresses.Size = new System.Drawing.Size(272, 128);
			this.textBoxEMailAddresses.TabIndex = 3;
			this.textBoxEMailAddresses.Text = "";
			this.textBoxEMailAddresses.TextChanged += new System.EventHandler(this.textBoxEMailAddresses_TextChanged);
			this.textBoxEMailAddresses.MouseEnter += new System.EventHandler(this.textBoxEMailAddress_MouseEnter);
			// 
			// FormMailAddresses
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 241);
			this.Controls.Add(this.panelFields);
			// The fields fill what the bottom panel leaves free, so they are laid out after it.
			this.Controls.SetChildIndex(this.panelFields, 0);
			this.Name = "FormMailAddresses";
			this.Text = "Recipient list";
			this.panelFields.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
