namespace Lanneria
{
  public partial class FormSnmpMan
  {
    private System.Windows.Forms.Label labelMibDefinition;
    private System.Windows.Forms.TextBox textBoxMibDefinition;

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.GroupMibTree = new System.Windows.Forms.GroupBox();
      this.MibTree = new System.Windows.Forms.TreeView();
      this.splitter2 = new System.Windows.Forms.Splitter();
      this.panel1 = new System.Windows.Forms.Panel();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.label4 = new System.Windows.Forms.Label();
      this.textBoxObj = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.textBoxInstance = new System.Windows.Forms.TextBox();
      this.label8 = new System.Windows.Forms.Label();
      this.textBoxName = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.textBoxSyntax = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.textBoxAccess = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.textBoxIndexes = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.textBoxObjectInstance = new System.Windows.Forms.TextBox();
      this.labelMibDefinition = new System.Windows.Forms.Label();
      this.textBoxMibDefinition = new System.Windows.Forms.TextBox();
      this.labelDescription = new System.Windows.Forms.Label();
      this.textBoxDescription = new System.Windows.Forms.TextBox();
      this.butMibGetNext = new System.Windows.Forms.Button();
      this.labelRqsts = new System.Windows.Forms.Label();
      this.textBoxRqsts = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.textBoxResponses = new System.Windows.Forms.TextBox();
      this.GroupMibTree.SuspendLayout();
      this.panel1.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // GroupMibTree
      // 
      this.GroupMibTree.Controls.Add(this.MibTree);
      this.GroupMibTree.Dock = System.Windows.Forms.DockStyle.Left;
      this.GroupMibTree.Location = new System.Drawing.Point(0, 0);
      this.GroupMibTree.Name = "GroupMibTree";
      this.GroupMibTree.Size = new System.Drawing.Size(260, 456);
      this.GroupMibTree.TabIndex = 0;
      this.GroupMibTree.TabStop = false;
      this.GroupMibTree.Text = "Mib Tree";
      // 
      // MibTree
      // 
      this.MibTree.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MibTree.HideSelection = false;
      this.MibTree.Location = new System.Drawing.Point(3, 16);
      this.MibTree.Name = "MibTree";
      this.MibTree.Size = new System.Drawing.Size(254, 437);
      this.MibTree.TabIndex = 0;
      this.MibTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.MibTree_AfterSelect);
      this.MibTree.GotFocus += new System.EventHandler(this.treeViewMibTree_GotFocus);
      // 
      // splitter2
      // 
      this.splitter2.Location = new System.Drawing.Point(260, 0);
      this.splitter2.Name = "splitter2";
      this.splitter2.Size = new System.Drawing.Size(3, 456);
      this.splitter2.TabIndex = 1;
      this.splitter2.TabStop = false;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.groupBox1);
      this.panel1.Controls.Add(this.butMibGetNext);
      this.panel1.Controls.Add(this.labelRqsts);
      this.panel1.Controls.Add(this.textBoxRqsts);
      this.panel1.Controls.Add(this.label7);
      this.panel1.Controls.Add(this.textBoxResponses);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(263, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(377, 456);
      this.panel1.TabIndex = 2;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.textBoxObj);
      this.groupBox1.Controls.Add(this.label6);
      this.groupBox1.Controls.Add(this.textBoxInstance);
      this.groupBox1.Controls.Add(this.label8);
      this.groupBox1.Controls.Add(this.textBoxName);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.textBoxSyntax);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.textBoxAccess);
      this.groupBox1.Controls.Add(this.label5);
      this.groupBox1.Controls.Add(this.textBoxIndexes);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.textBoxObjectInstance);
      this.groupBox1.Controls.Add(this.labelMibDefinition);
      this.groupBox1.Controls.Add(this.textBoxMibDefinition);
      this.groupBox1.Controls.Add(this.labelDescription);
      this.groupBox1.Controls.Add(this.textBoxDescription);
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Location = new System.Drawing.Point(4, 0);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(369, 292);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Selected object";
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(8, 20);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(100, 20);
      this.label4.TabIndex = 0;
      this.label4.Text = "Object id :";
      // 
      // textBoxObj
      // 
      this.textBoxObj.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxObj.Location = new System.Drawing.Point(112, 20);
      this.textBoxObj.Name = "textBoxObj";
      this.textBoxObj.Size = new System.Drawing.Size(249, 20);
      this.textBoxObj.TabIndex = 1;
      this.textBoxObj.Text = "";
      this.textBoxObj.GotFocus += new System.EventHandler(this.textBoxObj_GotFocus);
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(8, 44);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(100, 20);
      this.label6.TabIndex = 2;
      this.label6.Text = "Instance :";
      // 
      // textBoxInstance
      // 
      this.textBoxInstance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxInstance.Location = new System.Drawing.Point(112, 44);
      this.textBoxInstance.Name = "textBoxInstance";
      this.textBoxInstance.Size = new System.Drawing.Size(249, 20);
      this.textBoxInstance.TabIndex = 3;
      this.textBoxInstance.Text = "0";
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(8, 68);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(100, 20);
      this.label8.TabIndex = 4;
      this.label8.Text = "Name :";
      // 
      // textBoxName
      // 
      this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxName.Location = new System.Drawing.Point(112, 68);
      this.textBoxName.Name = "textBoxName";
      this.textBoxName.ReadOnly = true;
      this.textBoxName.Size = new System.Drawing.Size(249, 20);
      this.textBoxName.TabIndex = 5;
      this.textBoxName.Text = "";
      this.textBoxName.GotFocus += new System.EventHandler(this.textBoxName_GotFocus);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 92);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(100, 20);
      this.label1.TabIndex = 6;
      this.label1.Text = "Syntax :";
      // 
      // textBoxSyntax
      // 
      this.textBoxSyntax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxSyntax.Location = new System.Drawing.Point(112, 92);
      this.textBoxSyntax.Name = "textBoxSyntax";
      this.textBoxSyntax.ReadOnly = true;
      this.textBoxSyntax.Size = new System.Drawing.Size(249, 20);
      this.textBoxSyntax.TabIndex = 7;
      this.textBoxSyntax.Text = "";
      this.textBoxSyntax.GotFocus += new System.EventHandler(this.textBoxSyntax_GotFocus);
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(8, 116);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(100, 20);
      this.label2.TabIndex = 8;
      this.label2.Text = "Access :";
      // 
      // textBoxAccess
      // 
      this.textBoxAccess.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxAccess.Location = new System.Drawing.Point(112, 116);
      this.textBoxAccess.Name = "textBoxAccess";
      this.textBoxAccess.ReadOnly = true;
      this.textBoxAccess.Size = new System.Drawing.Size(249, 20);
      this.textBoxAccess.TabIndex = 9;
      this.textBoxAccess.Text = "";
      this.textBoxAccess.GotFocus += new System.EventHandler(this.textBoxAccess_GotFocus);
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(8, 140);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(100, 20);
      this.label5.TabIndex = 10;
      this.label5.Text = "Indexes :";
      // 
      // textBoxIndexes
      // 
      this.textBoxIndexes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxIndexes.Location = new System.Drawing.Point(112, 140);
      this.textBoxIndexes.Name = "textBoxIndexes";
      this.textBoxIndexes.ReadOnly = true;
      this.textBoxIndexes.Size = new System.Drawing.Size(249, 20);
      this.textBoxIndexes.TabIndex = 11;
      this.textBoxIndexes.Text = "";
      this.textBoxIndexes.GotFocus += new System.EventHandler(this.textBoxIndexes_GotFocus);
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(8, 164);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(100, 20);
      this.label3.TabIndex = 12;
      this.label3.Text = "Object instance :";
      // 
      // textBoxObjectInstance
      // 
      this.textBoxObjectInstance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxObjectInstance.Location = new System.Drawing.Point(112, 164);
      this.textBoxObjectInstance.Name = "textBoxObjectInstance";
      this.textBoxObjectInstance.ReadOnly = true;
      this.textBoxObjectInstance.Size = new System.Drawing.Size(249, 20);
      this.textBoxObjectInstance.TabIndex = 13;
      this.textBoxObjectInstance.Text = "";
      this.textBoxObjectInstance.GotFocus += new System.EventHandler(this.textBoxObjectInstance_GotFocus);
      // 
      // labelMibDefinition
      // 
      this.labelMibDefinition.Location = new System.Drawing.Point(8, 188);
      this.labelMibDefinition.Name = "labelMibDefinition";
      this.labelMibDefinition.Size = new System.Drawing.Size(100, 20);
      this.labelMibDefinition.TabIndex = 14;
      this.labelMibDefinition.Text = "Mib definition :";
      // 
      // textBoxMibDefinition
      // 
      this.textBoxMibDefinition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxMibDefinition.Location = new System.Drawing.Point(112, 188);
      this.textBoxMibDefinition.Name = "textBoxMibDefinition";
      this.textBoxMibDefinition.ReadOnly = true;
      this.textBoxMibDefinition.Size = new System.Drawing.Size(249, 20);
      this.textBoxMibDefinition.TabIndex = 15;
      this.textBoxMibDefinition.Text = "";
      this.textBoxMibDefinition.GotFocus += new System.EventHandler(this.textBoxMibDefinition_GotFocus);
      this.textBoxMibDefinition.TextChanged += new System.EventHandler(this.textBoxMibDefinition_TextChanged);
      // 
      // labelDescription
      // 
      this.labelDescription.Location = new System.Drawing.Point(8, 212);
      this.labelDescription.Name = "labelDescription";
      this.labelDescription.Size = new System.Drawing.Size(100, 20);
      this.labelDescription.TabIndex = 16;
      this.labelDescription.Text = "Description :";
      // 
      // textBoxDescription
      // 
      this.textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxDescription.Location = new System.Drawing.Point(112, 212);
      this.textBoxDescription.Multiline = true;
      this.textBoxDescription.Name = "textBoxDescription";
      this.textBoxDescription.ReadOnly = true;
      this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.textBoxDescription.Size = new System.Drawing.Size(249, 72);
      this.textBoxDescription.TabIndex = 17;
      this.textBoxDescription.Text = "";
      this.textBoxDescription.GotFocus += new System.EventHandler(this.textBoxDescription_GotFocus);
      // 
      // butMibGetNext
      // 
      this.butMibGetNext.Location = new System.Drawing.Point(8, 300);
      this.butMibGetNext.Name = "butMibGetNext";
      this.butMibGetNext.Size = new System.Drawing.Size(75, 23);
      this.butMibGetNext.TabIndex = 1;
      this.butMibGetNext.Text = "Get next";
      this.butMibGetNext.Click += new System.EventHandler(this.butGetOnClick);
      // 
      // labelRqsts
      // 
      this.labelRqsts.Location = new System.Drawing.Point(96, 304);
      this.labelRqsts.Name = "labelRqsts";
      this.labelRqsts.Size = new System.Drawing.Size(112, 20);
      this.labelRqsts.TabIndex = 2;
      this.labelRqsts.Text = "Number of objects :";
      this.labelRqsts.MouseEnter += new System.EventHandler(this.labelRqsts_GotFocus);
      // 
      // textBoxRqsts
      // 
      this.textBoxRqsts.Location = new System.Drawing.Point(212, 301);
      this.textBoxRqsts.Name = "textBoxRqsts";
      this.textBoxRqsts.Size = new System.Drawing.Size(48, 20);
      this.textBoxRqsts.TabIndex = 3;
      this.textBoxRqsts.Text = "1";
      this.textBoxRqsts.GotFocus += new System.EventHandler(this.textBoxRqsts_GotFocus);
      this.textBoxRqsts.Leave += new System.EventHandler(this.textBoxRqsts_Leave);
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(8, 332);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(100, 20);
      this.label7.TabIndex = 4;
      this.label7.Text = "Responses :";
      this.label7.MouseEnter += new System.EventHandler(this.labelResult_GotFocus);
      // 
      // textBoxResponses
      // 
      this.textBoxResponses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxResponses.Location = new System.Drawing.Point(8, 352);
      this.textBoxResponses.Multiline = true;
      this.textBoxResponses.Name = "textBoxResponses";
      this.textBoxResponses.ReadOnly = true;
      this.textBoxResponses.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.textBoxResponses.Size = new System.Drawing.Size(365, 100);
      this.textBoxResponses.TabIndex = 5;
      this.textBoxResponses.Text = "";
      this.textBoxResponses.WordWrap = false;
      this.textBoxResponses.GotFocus += new System.EventHandler(this.labelResult_GotFocus);
      // 
      // FormSnmpMan
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(600, 520);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.splitter2);
      this.Controls.Add(this.GroupMibTree);
      // Docking runs from the last child to the first: the bottom panel goes last in the list so
      // it takes the full width, then the tree, the splitter and the details.
      this.Controls.SetChildIndex(this.panelBottom, 3);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
      this.MaximizeBox = true;
      this.Name = "FormSnmpMan";
      this.Text = "Snmp browser";
      this.GroupMibTree.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
