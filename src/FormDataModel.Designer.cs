namespace Lanneria
{
	public partial class FormDataModel
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.StructureTree = new System.Windows.Forms.TreeView();
			this.dataModelContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemAddNode = new System.Windows.Forms.MenuItem();
			this.menuItemDeleteNode = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator = new System.Windows.Forms.MenuItem();
			this.menuItemExpandAll = new System.Windows.Forms.MenuItem();
			this.lbTitle = new System.Windows.Forms.Label();
			this.lblOccurMin = new System.Windows.Forms.Label();
			this.tbOccurMin = new System.Windows.Forms.TextBox();
			this.lblOccurMax = new System.Windows.Forms.Label();
			this.tbOccurMax = new System.Windows.Forms.TextBox();
			this.lblNodeType = new System.Windows.Forms.Label();
			this.cbNodeType = new System.Windows.Forms.ComboBox();
			this.chbDisplayField = new System.Windows.Forms.CheckBox();
			this.bMoveUp = new System.Windows.Forms.Button();
			this.bMoveDown = new System.Windows.Forms.Button();
			this.bPromote = new System.Windows.Forms.Button();
			this.bDemote = new System.Windows.Forms.Button();
			this.lblInstances = new System.Windows.Forms.Label();
			this.lbAllRefNodes = new System.Windows.Forms.ListBox();
			this.bAddRefNode = new System.Windows.Forms.Button();
			this.bEditRefNode = new System.Windows.Forms.Button();
			this.bDelRefNode = new System.Windows.Forms.Button();
			this.lblReferringClasses = new System.Windows.Forms.Label();
			this.ReferringListBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// panelBottom
			// 
			this.panelBottom.Location = new System.Drawing.Point(0, 376);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(560, 64);
			// 
			// labelExplain
			// 
			this.labelExplain.Name = "labelExplain";
			this.labelExplain.Size = new System.Drawing.Size(560, 26);
			// 
			// StructureTree
			// 
			this.StructureTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.StructureTree.HideSelection = false;
			this.StructureTree.ImageIndex = -1;
			this.StructureTree.Location = new System.Drawing.Point(8, 8);
			this.StructureTree.Name = "StructureTree";
			this.StructureTree.SelectedImageIndex = -1;
			this.StructureTree.Size = new System.Drawing.Size(256, 360);
			this.StructureTree.TabIndex = 0;
			this.StructureTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StructureTree_MouseDown);
			this.StructureTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.StructureTree_AfterSelect);
			this.StructureTree.MouseEnter += new System.EventHandler(this.StructureTree_MouseEnter);
			// 
			// dataModelContextMenu
			// 
			this.dataModelContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this.menuItemAddNode,
																								 this.menuItemDeleteNode,
																								 this.menuItemSeparator,
																								 this.menuItemExpandAll});
			// 
			// menuItemAddNode
			// 
			this.menuItemAddNode.Index = 0;
			this.menuItemAddNode.Text = "Add";
			this.menuItemAddNode.Click += new System.EventHandler(this.menuItemNewNode_Click);
			// 
			// menuItemDeleteNode
			// 
			this.menuItemDeleteNode.Index = 1;
			this.menuItemDeleteNode.Text = "Delete";
			this.menuItemDeleteNode.Click += new System.EventHandler(this.menuItemDeleteNode_Click);
			// 
			// menuItemSeparator
			// 
			this.menuItemSeparator.Index = 2;
			this.menuItemSeparator.Text = "-";
			// 
			// menuItemExpandAll
			// 
			this.menuItemExpandAll.Index = 3;
			this.menuItemExpandAll.Text = "Expand all";
			this.menuItemExpandAll.Click += new System.EventHandler(this.menuItemExpandAll_Click);
			// 
			// lbTitle
			// 
			this.lbTitle.Location = new System.Drawing.Point(272, 8);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new System.Drawing.Size(280, 16);
			this.lbTitle.TabIndex = 1;
			this.lbTitle.Text = "";
			// 
			// lblOccurMin
			// 
			this.lblOccurMin.Location = new System.Drawing.Point(272, 32);
			this.lblOccurMin.Name = "lblOccurMin";
			this.lblOccurMin.Size = new System.Drawing.Size(136, 20);
			this.lblOccurMin.TabIndex = 2;
			this.lblOccurMin.Text = "Minimum occurrences :";
			this.lblOccurMin.MouseEnter += new System.EventHandler(this.lbl_cardinalityRequired_Click);
			// 
			// tbOccurMin
			// 
			this.tbOccurMin.Location = new System.Drawing.Point(416, 30);
			this.tbOccurMin.Name = "tbOccurMin";
			this.tbOccurMin.Size = new System.Drawing.Size(48, 20);
			this.tbOccurMin.TabIndex = 3;
			this.tbOccurMin.Text = "";
			this.tbOccurMin.TextChanged += new System.EventHandler(this.tbOccurMin_TextChanged);
			this.tbOccurMin.MouseEnter += new System.EventHandler(this.lbl_cardinalityRequired_Click);
			// 
			// lblOccurMax
			// 
			this.lblOccurMax.Location = new System.Drawing.Point(272, 56);
			this.lblOccurMax.Name = "lblOccurMax";
			this.lblOccurMax.Size = new System.Drawing.Size(136, 20);
			this.lblOccurMax.TabIndex = 4;
			this.lblOccurMax.Text = "Maximum occurrences :";
			this.lblOccurMax.MouseEnter += new System.EventHandler(this.lbl_cardinalityAllowed_Click);
			// 
			// tbOccurMax
			// 
			this.tbOccurMax.Location = new System.Drawing.Point(416, 54);
			this.tbOccurMax.Name = "tbOccurMax";
			this.tbOccurMax.Size = new System.Drawing.Size(48, 20);
			this.tbOccurMax.TabIndex = 5;
			this.tbOccurMax.Text = "";
			this.tbOccurMax.TextChanged += new System.EventHandler(this.tbOccurMax_TextChanged);
			this.tbOccurMax.MouseEnter += new System.EventHandler(this.lbl_cardinalityAllowed_Click);
			// 
			// lblNodeType
			// 
			this.lblNodeType.Location = new System.Drawing.Point(272, 82);
			this.lblNodeType.Name = "lblNodeType";
			this.lblNodeType.Size = new System.Drawing.Size(48, 20);
			this.lblNodeType.TabIndex = 6;
			this.lblNodeType.Text = "Type :";
			this.lblNodeType.MouseEnter += new System.EventHandler(this.lbl_nodeType_Click);
			// 
			// cbNodeType
			// 
			this.cbNodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbNodeType.Location = new System.Drawing.Point(320, 80);
			this.cbNodeType.Name = "cbNodeType";
			this.cbNodeType.Size = new System.Drawing.Size(232, 21);
			this.cbNodeType.TabIndex = 7;
			this.cbNodeType.DropDown += new System.EventHandler(this.cbNodeType_DropDown);
			this.cbNodeType.SelectionChangeCommitted += new System.EventHandler(this.cbNodeType_SelectionChangeCommitted);
			this.cbNodeType.MouseEnter += new System.EventHandler(this.lbl_nodeType_Click);
			// 
			// chbDisplayField
			// 
			this.chbDisplayField.Location = new System.Drawing.Point(272, 106);
			this.chbDisplayField.Name = "chbDisplayField";
			this.chbDisplayField.Size = new System.Drawing.Size(280, 20);
			this.chbDisplayField.TabIndex = 8;
			this.chbDisplayField.Text = "Display field";
			this.chbDisplayField.CheckedChanged += new System.EventHandler(this.chbDisplayField_CheckedChanged);
			// 
			// bMoveUp
			// 
			this.bMoveUp.Location = new System.Drawing.Point(272, 132);
			this.bMoveUp.Name = "bMoveUp";
			this.bMoveUp.Size = new System.Drawing.Size(64, 23);
			this.bMoveUp.TabIndex = 9;
			this.bMoveUp.Text = "Move up";
			this.bMoveUp.Click += new System.EventHandler(this.bMoveUp_Click);
			this.bMoveUp.MouseEnter += new System.EventHandler(this.bMoveUp_MouseEnter);
			// 
			// bMoveDown
			// 
			this.bMoveDown.Location = new System.Drawing.Point(342, 132);
			this.bMoveDown.Name = "bMoveDown";
			this.bMoveDown.Size = new System.Drawing.Size(64, 23);
			this.bMoveDown.TabIndex = 10;
			this.bMoveDown.Text = "Move down";
			this.bMoveDown.Click += new System.EventHandler(this.bMoveDown_Click);
			this.bMoveDown.MouseEnter += new System.EventHandler(this.bMoveDown_MouseEnter);
			// 
			// bPromote
			// 
			this.bPromote.Location = new System.Drawing.Point(412, 132);
			this.bPromote.Name = "bPromote";
			this.bPromote.Size = new System.Drawing.Size(64, 23);
			this.bPromote.TabIndex = 11;
			this.bPromote.Text = "Promote";
			this.bPromote.Click += new System.EventHandler(this.promote_Click);
			this.bPromote.MouseEnter += new System.EventHandler(this.bPromote_MouseEnter);
			// 
			// bDemote
			// 
			this.bDemote.Location = new System.Drawing.Point(482, 132);
			this.bDemote.Name = "bDemote";
			this.bDemote.Size = new System.Drawing.Size(64, 23);
			this.bDemote.TabIndex = 12;
			this.bDemote.Text = "Demote";
			this.bDemote.Click += new System.EventHandler(this.demote_Click);
			this.bDemote.MouseEnter += new System.EventHandler(this.bDemote_MouseEnter);
			// 
			// lblInstances
			// 
			this.lblInstances.Location = new System.Drawing.Point(272, 164);
			this.lblInstances.Name = "lblInstances";
			this.lblInstances.Size = new System.Drawing.Size(192, 16);
			this.lblInstances.TabIndex = 13;
			this.lblInstances.Text = "Instances :";
			this.lblInstances.MouseEnter += new System.EventHandler(this.lbl_referenceClassTo_Click);
			// 
			// lbAllRefNodes
			// 
			this.lbAllRefNodes.Location = new System.Drawing.Point(272, 182);
			this.lbAllRefNodes.Name = "lbAllRefNodes";
			this.lbAllRefNodes.Size = new System.Drawing.Size(192, 108);
			this.lbAllRefNodes.TabIndex = 14;
			this.lbAllRefNodes.MouseEnter += new System.EventHandler(this.lbl_referenceClassTo_Click);
			// 
			// bAddRefNode
			// 
			this.bAddRefNode.Location = new System.Drawing.Point(472, 182);
			this.bAddRefNode.Name = "bAddRefNode";
			this.bAddRefNode.Size = new System.Drawing.Size(80, 23);
			this.bAddRefNode.TabIndex = 15;
			this.bAddRefNode.Text = "Add";
			this.bAddRefNode.Click += new System.EventHandler(this.bAddRefNode_Click);
			this.bAddRefNode.MouseEnter += new System.EventHandler(this.bAddRefNode_MouseEnter);
			// 
			// bEditRefNode
			// 
			this.bEditRefNode.Location = new System.Drawing.Point(472, 210);
			this.bEditRefNode.Name = "bEditRefNode";
			this.bEditRefNode.Size = new System.Drawing.Size(80, 23);
			this.bEditRefNode.TabIndex = 16;
			this.bEditRefNode.Text = "Change";
			this.bEditRefNode.Click += new System.EventHandler(this.bEditRefNode_Click);
			this.bEditRefNode.MouseEnter += new System.EventHandler(this.bEditRefNode_MouseEnter);
			// 
			// bDelRefNode
			// 
			this.bDelRefNode.Location = new System.Drawing.Point(472, 238);
			this.bDelRefNode.Name = "bDelRefNode";
			this.bDelRefNode.Size = new System.Drawing.Size(80, 23);
			this.bDelRefNode.TabIndex = 17;
			this.bDelRefNode.Text = "Delete";
			this.bDelRefNode.Click += new System.EventHandler(this.bDelRefNode_Click);
			this.bDelRefNode.MouseEnter += new System.EventHandler(this.bDelRefNode_MouseEnter);
			// 
			// lblReferringClasses
			// 
			this.lblReferringClasses.Location = new System.Drawing.Point(272, 296);
			this.lblReferringClasses.Name = "lblReferringClasses";
			this.lblReferringClasses.Size = new System.Drawing.Size(280, 16);
			this.lblReferringClasses.TabIndex = 18;
			this.lblReferringClasses.Text = "Node classes referring to it :";
			this.lblReferringClasses.MouseEnter += new System.EventHandler(this.lbl_referenceClassFrom_Click);
			// 
			// ReferringListBox
			// 
			this.ReferringListBox.Location = new System.Drawing.Point(272, 314);
			this.ReferringListBox.Name = "ReferringListBox";
			this.ReferringListBox.Size = new System.Drawing.Size(280, 56);
			this.ReferringListBox.TabIndex = 19;
			this.ReferringListBox.MouseEnter += new System.EventHandler(this.lbl_referenceClassFrom_Click);
			// 
			// FormDataModel
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(560, 440);
			this.Controls.Add(this.StructureTree);
			this.Controls.Add(this.lbTitle);
			this.Controls.Add(this.lblOccurMin);
			this.Controls.Add(this.tbOccurMin);
			this.Controls.Add(this.lblOccurMax);
			this.Controls.Add(this.tbOccurMax);
			this.Controls.Add(this.lblNodeType);
			this.Controls.Add(this.cbNodeType);
			this.Controls.Add(this.chbDisplayField);
			this.Controls.Add(this.bMoveUp);
			this.Controls.Add(this.bMoveDown);
			this.Controls.Add(this.bPromote);
			this.Controls.Add(this.bDemote);
			this.Controls.Add(this.lblInstances);
			this.Controls.Add(this.lbAllRefNodes);
			this.Controls.Add(this.bAddRefNode);
			this.Controls.Add(this.bEditRefNode);
			this.Controls.Add(this.bDelRefNode);
			this.Controls.Add(this.lblReferringClasses);
			this.Controls.Add(this.ReferringListBox);
			this.Name = "FormDataModel";
			this.Text = "Lanneria | Data Model";
			this.Load += new System.EventHandler(this.FormDataModel_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormDataModel_Closing);
			this.Controls.SetChildIndex(this.panelBottom, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
