/*
 * Shows the license status and serial number and lets the user enter a registration key. The
 * constructor fills the status label and both key boxes from Registration. The Set license button
 * stores the typed key in Registration.UserKey, asks the main form to recheck the license, then
 * refreshes the status label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Lanneria
{
	public class FormLicense : FormExplainClose
	{
		#region VARIABLES
		private GroupBox groupBoxLicense;
		private GroupBox groupBoxKeys;
		private GroupBox groupBoxRegistration;
		private Label labelRegistration;
		private Label labelSerialNumber;
		private TextBox textBoxSerialNumber;
		private Label labelRegistrationKey;
		private TextBox textBoxRegistrationKey;
		private TextBox textBox1;
		private Button buttonRegister;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		#endregion

		public FormLicense()
		{
			InitializeComponent();
			labelRegistration.Text = Registration.GetStatus();
			textBoxSerialNumber.Text = Registration.BaseCode.ToString();
			textBoxRegistrationKey.Text = Registration.UserKey.ToString();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing) if (components != null) components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		/// 
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(FormLicense));
			groupBoxLicense = new GroupBox();
			labelRegistration = new Label();
			groupBoxKeys = new GroupBox();
			buttonRegister = new Button();
			textBoxRegistrationKey = new TextBox();
			labelRegistrationKey = new Label();
			textBoxSerialNumber = new TextBox();
			labelSerialNumber = new Label();
			groupBoxRegistration = new GroupBox();
			textBox1 = new TextBox();
			groupBoxLicense.SuspendLayout();
			groupBoxKeys.SuspendLayout();
			groupBoxRegistration.SuspendLayout();
			SuspendLayout();
			//
			// panelBottom
			//
			panelBottom.Location = new Point(0, 199);
			panelBottom.Name = "panelBottom";
			panelBottom.Size = new Size(594, 64);
			//
			// labelExplain
			//
			labelExplain.Name = "labelExplain";
			labelExplain.Size = new Size(594, 26);
			//
			// groupBoxLicense
			//
			groupBoxLicense.Controls.Add(labelRegistration);
			groupBoxLicense.Location = new Point(0, 0);
			groupBoxLicense.Name = "groupBoxLicense";
			groupBoxLicense.Size = new Size(200, 72);
			groupBoxLicense.TabIndex = 0;
			groupBoxLicense.TabStop = false;
			groupBoxLicense.Text = "License";
			//
			// labelRegistration
			//
			labelRegistration.Location = new Point(8, 16);
			labelRegistration.Name = "labelRegistration";
			labelRegistration.TabIndex = 0;
			//
			// groupBoxKeys
			//
			groupBoxKeys.Controls.Add(buttonRegister);
			groupBoxKeys.Controls.Add(textBoxRegistrationKey);
			groupBoxKeys.Controls.Add(labelRegistrationKey);
			groupBoxKeys.Controls.Add(textBoxSerialNumber);
			groupBoxKeys.Controls.Add(labelSerialNumber);
			groupBoxKeys.Location = new Point(0, 72);
			groupBoxKeys.Name = "groupBoxKeys";
			groupBoxKeys.Size = new Size(200, 120);
			groupBoxKeys.TabIndex = 1;
			groupBoxKeys.TabStop = false;
			groupBoxKeys.Text = "Keys";
			//
			// buttonRegister
			//
			buttonRegister.Location = new Point(112, 88);
			buttonRegister.Name = "buttonRegister";
			buttonRegister.TabIndex = 4;
			buttonRegister.Text = "Set license";
			buttonRegister.Click += new EventHandler(buttonRegister_Click);
			//
			// textBoxRegistrationKey
			//
			textBoxRegistrationKey.Location = new Point(112, 56);
			textBoxRegistrationKey.Name = "textBoxRegistrationKey";
			textBoxRegistrationKey.Size = new Size(72, 20);
			textBoxRegistrationKey.TabIndex = 3;
			textBoxRegistrationKey.Text = "";
			//
			// labelRegistrationKey
			//
			labelRegistrationKey.Location = new Point(8, 56);
			labelRegistrationKey.Name = "labelRegistrationKey";
			labelRegistrationKey.Size = new Size(96, 23);
			labelRegistrationKey.TabIndex = 2;
			labelRegistrationKey.Text = "Registration key :";
			//
			// textBoxSerialNumber
			//
			textBoxSerialNumber.Location = new Point(112, 24);
			textBoxSerialNumber.Name = "textBoxSerialNumber";
			textBoxSerialNumber.ReadOnly = true;
			textBoxSerialNumber.Size = new Size(72, 20);
			textBoxSerialNumber.TabIndex = 1;
			textBoxSerialNumber.Text = "";
			//
			// labelSerialNumber
			//
			labelSerialNumber.Location = new Point(8, 24);
			labelSerialNumber.Name = "labelSerialNumber";
			labelSerialNumber.TabIndex = 0;
			labelSerialNumber.Text = "Serial number :";
			//
			// groupBoxRegistration
			//
			groupBoxRegistration.Controls.Add(textBox1);
			groupBoxRegistration.Location = new Point(202, 0);
			groupBoxRegistration.Name = "groupBoxRegistration";
			groupBoxRegistration.Size = new Size(392, 191);
			groupBoxRegistration.TabIndex = 2;
			groupBoxRegistration.TabStop = false;
			groupBoxRegistration.Text = "Registration";
			//
			// textBox1
			//
			textBox1.BorderStyle = BorderStyle.None;
			textBox1.Location = new Point(3, 16);
			textBox1.Multiline = true;
			textBox1.Name = "textBox1";
			textBox1.ReadOnly = true;
			textBox1.Size = new Size(386, 172);
			textBox1.TabIndex = 0;
			textBox1.Text = "The UNRegistered version is fully functional, except the monitor function, \r\nwhic" +
				"h will stop 120 minutes after you started Lanneria.\r\n\r\nLanneria is shareware, price $88, and you may get your registration key at :" +
				"\r\n\r\nhttps://www.regsoft.net/regsoft/vieworderpage.php3?productid=<PRODUCT_ID> or:\r\nhttp://ww" +
				"w.regsoft.net/purchase_nonsecure.php3?productid=<PRODUCT_ID>\r\n\r\nLanneria can be purchas" +
				"ed via Web, Voice, Fax and Postal Mail. When \r\nordering by phone, you need the " +
				"Lanneria productid : <PRODUCT_ID>. \r\n\r\nFor details, see the links mentioned above.";
			//
			// FormLicense
			//
			AutoScaleBaseSize = new Size(5, 13);
			ClientSize = new Size(594, 263);
			Controls.Add(groupBoxRegistration);
			Controls.Add(groupBoxKeys);
			Controls.Add(groupBoxLicense);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			Name = "FormLicense";
			Text = "Lanneria | License Information";
			Controls.SetChildIndex(panelBottom, 0);
			Controls.SetChildIndex(groupBoxLicense, 0);
			Controls.SetChildIndex(groupBoxKeys, 0);
			Controls.SetChildIndex(groupBoxRegistration, 0);
			groupBoxLicense.ResumeLayout(false);
			groupBoxKeys.ResumeLayout(false);
			groupBoxRegistration.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion

		private void buttonRegister_Click(object sender, System.EventArgs e)
		{
			try
			{
				Registration.UserKey = textBoxRegistrationKey.Text;
				// The check runs after the key is stored so it sees the new key, and the status is
				// read only afterwards so the label reflects that check.
				Program.MainForm.CheckLicense();
				labelRegistration.Text = Registration.GetStatus();
			}
			catch (Exception eException)
			{
				// Errors are logged, not shown, and the label keeps its previous text.
				ErrorLogger.LogError(eException);
			}
		}
	}
}
