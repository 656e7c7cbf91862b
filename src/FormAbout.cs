using System;
using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// FormAbout GUI shows the program title. One instance is made at start and shown again each
	/// time.
	/// </summary>
	public partial class FormAbout : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public FormAbout()
		{
			InitializeComponent();
			this.labelTitle.Text = Program.FullTitle;
		} // Constructor end

		/// <summary>
		/// Dispose()
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null )
				this.components.Dispose();
			base.Dispose( disposing );
		} // Dispose end

	} // class end

}
