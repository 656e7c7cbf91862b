namespace Lanneria
{
	public partial class FormReports
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelDates = new System.Windows.Forms.Label();
			this.StartDateCombo = new System.Windows.Forms.ComboBox();
			this.EndDateCombo = new System.Windows.Forms.ComboBox();
			this.labelTimes = new System.Windows.Forms.Label();
			this.StartTimeBox = new System.Windows.Forms.TextBox();
			this.EndTimeBox = new System.Windows.Forms.TextBox();
			this.groupBoxServices = new System.Windows.Forms.GroupBox();
			this.AllServicesRadio = new System.Windows.Forms.RadioButton();
			this.ServicesWithReportsRadio = new System.Windows.Forms.RadioButton();
			this.SelectedNodeRadio = new System.Windows.Forms.RadioButton();
			this.DownServicesOnlyCheck = new System.Windows.Forms.CheckBox();
			this.IncludeHeaderCheck = new System.Windows.Forms.CheckBox();
			this.buttonCreate = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.textBoxColumnHeader = new System.Windows.Forms.TextBox();
			this.ReportOutput = new System.Windows.Forms.TextBox();
			this.timerDelay = new System.Windows.Forms.Timer(this.components);
			this.groupBoxServices.SuspendLayout();
			this.SuspendLayout();
			this.panelBottom.Name = "panelBottom";
			this.labelExplain.Name = "labelExplain";
			// 
			// labelDates
			// 
			this.labelDates.Location = new System.Drawing.Point(8, 12);
			this.labelDates.Name = "labelDates";
			this.labelDates.Size = new System.Drawing.Size(56, 16);
			this.labelDates.TabIndex = 0;
			this.labelDates.Text = "Dates :";
			// 
			// StartDateCombo
			// 
			this.StartDateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StartDateCombo.Location = new System.Drawing.Point(72, 8);
			this.StartDateCombo.Name = "StartDateCombo";
			this.StartDateCombo.Size = new System.Drawing.Size(100, 21);
			this.StartDateCombo.TabIndex = 1;
			this.StartDateCombo.SelectedIndexChanged += new System.EventHandler(this.onComboBoxStartDateChanged);
			this.StartDateCombo.MouseEnter += new System.EventHandler(this.onComboBoxStartDateMouseEnter);
			this.StartDateCombo.MouseLeave += new System.EventHandler(this.onDateTimeLeave);
			// 
			// EndDateCombo
			// 
			this.EndDateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.EndDateCombo.Location = new System.Drawing.Point(180, 8);
			this.EndDateCombo.Name = "EndDateCombo";
			this.EndDateCombo.Size = new System.Drawing.Size(100, 21);
			this.EndDateCombo.TabIndex = 2;
			this.EndDateCombo.SelectedIndexChanged += new System.EventHandler(this.onComboBoxEndDateChanged);
			this.EndDateCombo.MouseEnter += new System.EventHandler(this.onComboBoxEndDateMouseEnter);
			this.EndDateCombo.MouseLeave += new System.EventHandler(this.onDateTimeLeave);
			// 
			// labelTimes
			// 
			this.labelTimes.Location = new System.Drawing.Point(8, 40);
			this.labelTimes.Name = "labelTimes";
			this.labelTimes.Size = new System.Drawing.Size(56, 16);
			this.labelTimes.TabIndex = 3;
			this.labelTimes.Text = "Times :";
			// 
			// StartTimeBox
			// 
			this.StartTimeBox.Location = new System.Drawing.Point(72, 36);
			this.StartTimeBox.Name = "StartTimeBox";
			this.StartTimeBox.Size = new System.Drawing.Size(100, 20);
			this.StartTimeBox.TabIndex = 4;
			this.StartTimeBox.Text = "00:00";
			this.StartTimeBox.TextChanged += new System.EventHandler(this.onTextBoxTimeChanged);
			this.StartTimeBox.MouseEnter += new System.EventHandler(this.onTextBoxStartTimeMouseEnter);
			this.StartTimeBox.MouseLeave += new System.EventHandler(this.onDateTimeLeave);
			// 
			// EndTimeBox
			// 
			this.EndTimeBox.Location = new System.Drawing.Point(180, 36);
			this.EndTimeBox.Name = "EndTimeBox";
			this.EndTimeBox.Size = new System.Drawing.Size(100, 20);
			this.EndTimeBox.TabIndex = 5;
			this.EndTimeBox.Text = "23:59";
			this.EndTimeBox.TextChanged += new System.EventHandler(this.onTextBoxTimeChanged);
			this.EndTimeBox.MouseEnter += new System.EventHandler(this.onTextBoxEndTimeMouseEnter);
			this.EndTimeBox.MouseLeave += new System.EventHandler(this.onDateTimeLeave);
			// 
			// groupBoxServices
			// 
			this.groupBoxServices.Controls.Add(this.SelectedNodeRadio);
			this.groupBoxServices.Controls.Add(this.ServicesWithReportsRadio);
			this.groupBoxServices.Controls.Add(this.AllServicesRadio);
			this.groupBoxServices.Location = new System.Drawing.Point(288, 0);
			this.groupBoxServices.Name = "groupBoxServices";
			this.groupBoxServices.Size = new System.Drawing.Size(200, 88);
			this.groupBoxServices.TabIndex = 8;
			this.groupBoxServices.TabStop = false;
			this.groupBoxServices.Text = "Services";
			// 
			// AllServicesRadio
			// 
			this.AllServicesRadio.Checked = true;
			this.AllServicesRadio.Location = new System.Drawing.Point(8, 16);
			this.AllServicesRadio.Name = "AllServicesRadio";
			this.AllServicesRadio.Size = new System.Drawing.Size(184, 20);
			this.AllServicesRadio.TabIndex = 0;
			this.AllServicesRadio.TabStop = true;
			this.AllServicesRadio.Text = "All";
			this.AllServicesRadio.MouseEnter += new System.EventHandler(this.onRadioButtonAllMouseEnter);
			this.AllServicesRadio.MouseLeave += new System.EventHandler(this.onDateTimeLeave);
			// 
			// ServicesWithReportsRadio
			// 
			this.ServicesWithReportsRadio.Location = new System.Drawing.Point(8, 40);
			this.ServicesWithReportsRadio.Name = "ServicesWithReportsRadio";
			this.ServicesWithReportsRadio.Size = new System.Drawing.Size(184, 20);
			this.ServicesWithReportsRadio.TabIndex = 1;
			this.ServicesWithReportsRadio.Text = "Checked for reports";
			this.ServicesWithReportsRadio.MouseEnter += new System.EventHandler(this.onRadioButtonCheckedForReportsMouseEnter);
			this.ServicesWithReportsRadio.MouseLeave += new System.EventHandler(this.onDateTimeLeave);
			// 
			// SelectedNodeRadio
			// 
			this.SelectedNodeRadio.Location = new System.Drawing.Point(8, 64);
			this.SelectedNodeRadio.Name = "SelectedNodeRadio";
			this.SelectedNodeRadio.Size = new System.Drawing.Size(184, 20);
			this.SelectedNodeRadio.TabIndex = 2;
			this.SelectedNodeRadio.Text = "Selected node";
			this.SelectedNodeRadio.MouseEnter += new System.EventHandler(this.onRadioButtonSelectedMouseEnter);
			this.SelectedNodeRadio.MouseLeave += new System.EventHandler(this.onDateTimeLeave);
			// 
			// DownServicesOnlyCheck
			// 
			this.DownServicesOnlyCheck.Location = new System.Drawing.Point(8, 64);
			this.DownServicesOnlyCheck.Name = "DownServicesOnlyCheck";
			this.DownServicesOnlyCheck.Size = new System.Drawing.Size(272, 20);
			this.DownServicesOnlyCheck.TabIndex = 6;
			this.DownServicesOnlyCheck.Text = "Only services which have been down";
			this.DownServicesOnlyCheck.MouseEnter += new System.EventHandler(this.onCheckBoxIncludeDownMouseEnter);
			this.DownServicesOnlyCheck.MouseLeave += new System.EventHandler(this.onDateTimeLeave);
			// 
			// IncludeHeaderCheck
			// 
			this.IncludeHeaderCheck.Checked = true;
			this.IncludeHeaderCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.IncludeHeaderCheck.Location = new System.Drawing.Point(8, 88);
			this.IncludeHeaderCheck.Name = "IncludeHeaderCheck";
			this.IncludeHeaderCheck.Size = new System.Drawing.Size(272, 20);
			this.IncludeHeaderCheck.TabIndex = 7;
			this.IncludeHeaderCheck.Text = "Include header";
			this.IncludeHeaderCheck.MouseEnter += new System.EventHandler(this.onCheckBoxIncludeHeaderMouseEnter);
			this.IncludeHeaderCheck.MouseLeave += new System.EventHandler(this.onDateTimeLeave);
			// 
			// buttonCreate
			// 
			this.buttonCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCreate.Location = new System.Drawing.Point(504, 8);
			this.buttonCreate.Name = "buttonCreate";
			this.buttonCreate.Size = new System.Drawing.Size(80, 23);
			this.buttonCreate.TabIndex = 9;
			this.buttonCreate.Text = "Create";
			this.buttonCreate.Click += new System.EventHandler(this.onButtonCreateClicked);
			this.buttonCreate.MouseEnter += new System.EventHandler(this.onButtonCreateMouseEnter);
			this.buttonCreate.MouseLeave += new System.EventHandler(this.onDateTimeLeave);
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(504, 40);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(80, 23);
			this.buttonSave.TabIndex = 10;
			this.buttonSave.Text = "Save";
			this.buttonSave.Click += new System.EventHandler(this.onbuttonSave);
			this.buttonSave.MouseEnter += new System.EventHandler(this.onButtonSaveMouseEnter);
			this.buttonSave.MouseLeave += new System.EventHandler(this.onDateTimeLeave);
			// 
			// textBoxColumnHeader
			// 
			this.textBoxColumnHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxColumnHeader.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.textBoxColumnHeader.Location = new System.Drawing.Point(0, 116);
			this.textBoxColumnHeader.Multiline = true;
			this.textBoxColumnHeader.Name = "textBoxColumnHeader";
			this.textBoxColumnHeader.ReadOnly = true;
			this.textBoxColumnHeader.Size = new System.Drawing.Size(592, 20);
			this.textBoxColumnHeader.TabIndex = 11;
			this.textBoxColumnHeader.TabStop = false;
			this.textBoxColumnHeader.Text = "";
			this.textBoxColumnHeader.WordWrap = false;
			// 
			// ReportOutput
			// 
			this.ReportOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ReportOutput.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.ReportOutput.Location = new System.Drawing.Point(0, 136);
			this.ReportOutput.Multiline = true;
			this.ReportOutput.Name = "ReportOutput";
			this.ReportOutput.ReadOnly = true;
			this.ReportOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.ReportOutput.Size = new System.Drawing.Size(592, 264);
			this.ReportOutput.TabIndex = 12;
			this.ReportOutput.Text = "";
			this.ReportOutput.WordWrap = false;
			this.ReportOutput.MouseEnter += new System.EventHandler(this.onTextWindowMouseEnter);
			this.ReportOutput.MouseLeave += new System.EventHandler(this.onDateTimeLeave);
			// 
			// timerDelay
			// 
			this.timerDelay.Interval = 250;
			this.timerDelay.Tick += new System.EventHandler(this.onTimer);
			// 
			// FormReports
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 464);
			this.Controls.Add(this.ReportOutput);
			this.Controls.Add(this.textBoxColumnHeader);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonCreate);
			this.Controls.Add(this.IncludeHeaderCheck);
			this.Controls.Add(this.DownServicesOnlyCheck);
			this.Controls.Add(this.groupBoxServices);
			this.Controls.Add(this.EndTimeBox);
			this.Controls.Add(this.StartTimeBox);
			this.Controls.Add(this.labelTimes);
			this.Controls.Add(this.EndDateCombo);
			this.Controls.Add(this.StartDateCombo);
			this.Controls.Add(this.labelDates);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.MaximizeBox = true;
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "FormReports";
			this.Text = "Lanneria | Reports";
			this.Controls.SetChildIndex(this.panelBottom, 0);
			this.Move += new System.EventHandler(this.onMoveOrResize);
			this.Resize += new System.EventHandler(this.onMoveOrResize);
			this.groupBoxServices.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
