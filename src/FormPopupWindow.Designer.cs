namespace Lanneria
{
	public partial class FormPopupWindow
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.richTextBoxAlarm = new System.Windows.Forms.RichTextBox();
			this.buttonDone = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// richTextBoxAlarm
			// 
			this.richTextBoxAlarm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBoxAlarm.Location = new System.Drawing.Point(8, 8);
			this.richTextBoxAlarm.Name = "richTextBoxAlarm";
			this.richTextBoxAlarm.ReadOnly = true;
			this.richTextBoxAlarm.Size = new System.Drawing.Size(376, 184);
			this.richTextBoxAlarm.TabIndex = 1;
			this.richTextBoxAlarm.Text = "";
			// 
			// buttonDone
			// 
			this.buttonDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDone.Location = new System.Drawing.Point(309, 200);
			this.buttonDone.Name = "buttonDone";
			this.buttonDone.Size = new System.Drawing.Size(75, 23);
			this.buttonDone.TabIndex = 0;
			this.buttonDone.Text = "Done";
			this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
			// 
			// FormPopupWindow
			// 
			this.AcceptButton = this.buttonDone;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 231);
			this.ControlBox = false;
			this.Controls.Add(this.buttonDone);
			this.Controls.Add(this.richTextBoxAlarm);
			this.Name = "FormPopupWindow";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Lanneria | Alarm";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
