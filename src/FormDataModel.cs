/*
 * Edits a data model shown as one tree with two roots, the reference classes and the node classes,
 * both owned by Program.Model and attached to StructureTree only while the form is open. The
 * selected tree node is kept in the static CurrentNode and its definition in Schema; SelectNode
 * keeps the two in step, and RefreshDetails reads them to show, hide and fill the side controls.
 * Each structural edit (promote, demote, add, delete, type change) first rebuilds the data that
 * already uses the definition: node classes through RebuildNodeFields over every Annotation,
 * reference classes through Program.Model.Links.RebuildTree, with a mode number. It then changes
 * the tree and, in most handlers, sets Program.MibLoader.Modified. Most handlers catch exceptions
 * and pass them to ErrorLogger.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Lanneria
{
	public partial class FormDataModel : FormExplainClose
	{
		/// <summary>
		/// Static, so the selection outlives the form; FormDataModel_Load checks that the node
		/// still belongs to this tree before it reuses it.
		/// </summary>
		public static NamedTreeNode CurrentNode;
		/// <summary>
		/// Definition behind CurrentNode, set only through SelectNode; most handlers read it in
		/// place of CurrentNode.ModelReference.
		/// </summary>
		public FieldDef Schema;
		private System.Windows.Forms.ListBox lbAllRefNodes;
		public System.Windows.Forms.ListBox ReferringListBox;
		private System.Windows.Forms.Label lblNodeType;
		private System.Windows.Forms.ComboBox cbNodeType;
		private System.Windows.Forms.CheckBox chbDisplayField;
		private System.Windows.Forms.Button bAddRefNode;
		private System.Windows.Forms.Button bDelRefNode;
		private System.Windows.Forms.Button bEditRefNode;
		private System.Windows.Forms.Label lblOccurMax;
		private System.Windows.Forms.Label lblOccurMin;
		private System.Windows.Forms.TextBox tbOccurMax;
		private System.Windows.Forms.TextBox tbOccurMin;
		private System.Windows.Forms.Label lbTitle;
		public System.Windows.Forms.TreeView StructureTree;
		private System.Windows.Forms.Button bMoveUp;
		private System.Windows.Forms.Button bPromote;
		private System.Windows.Forms.Button bMoveDown;
		private System.Windows.Forms.Button bDemote;
		private System.Windows.Forms.Label lblInstances;
		private System.Windows.Forms.Label lblReferringClasses;
		private System.Windows.Forms.ContextMenu dataModelContextMenu;
		private System.Windows.Forms.MenuItem menuItemAddNode;
		private System.Windows.Forms.MenuItem menuItemDeleteNode;
		private System.Windows.Forms.MenuItem menuItemExpandAll;
		private System.Windows.Forms.MenuItem menuItemSeparator;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The two roots are added here and removed again in FormDataModel_Closing, because a
		/// TreeNode can sit in only one TreeView and the next instance of the form must add them
		/// again.
		/// </summary>
		public FormDataModel()
		{
			InitializeComponent();

			// add reference classes to tree
			StructureTree.Nodes.Add(Program.Model.ReferenceClasses);
			// add node classes to tree
			StructureTree.Nodes.Add(Program.Model.NodeClasses);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Only enabled when a previous sibling exists, so the index is at least 1. Example: a node
		/// at index 2 is removed and put back at index 1. Only the tree order changes here; no
		/// rebuild of fields is run.
		/// </summary>
		private void bMoveUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				NamedTreeNode curNode = CurrentNode;
				int theIndex = curNode.Index;
				TreeNode theParent = curNode.Parent;
				// Index and parent are read first because Remove detaches the node and clears
				// both.
				CurrentNode.Remove();
				theParent.Nodes.Insert(theIndex - 1, curNode);
				SelectNode(curNode);
				updateButtonState();
				Program.MibLoader.Modified = true;
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}
		
		/// <summary>
		/// After Remove the later siblings shift down by one, so inserting at the old index plus
		/// one puts the node after its former next sibling. Example: A, B, C; moving A (index 0)
		/// leaves B, C, and inserting at 1 gives B, A, C.
		/// </summary>
		private void bMoveDown_Click(object sender, System.EventArgs e)
		{
			try
			{
				NamedTreeNode curNode = CurrentNode;
				int theIndex = curNode.Index;
				TreeNode theParent = curNode.Parent;
				CurrentNode.Remove();
				theParent.Nodes.Insert(theIndex + 1, curNode);
				SelectNode(curNode);
				updateButtonState();
				Program.MibLoader.Modified = true;
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		/// <summary>
		/// A null node is ignored and the old selection stays, so a click on empty tree space does
		/// not change CurrentNode.
		/// </summary>
		public void SelectNode(NamedTreeNode n)
		{
			if (n != null)
			{
				CurrentNode = n;
				Schema = CurrentNode.ModelReference;
				// When this changes the selection, StructureTree raises AfterSelect, which runs
				// SelectNode again and then RefreshDetails.
				StructureTree.SelectedNode = n;
			}
		}
		
		private void FormDataModel_Load (object sender, System.EventArgs e)
		{
			// The node selected last time is gone when the model was cleared or opened since then.
			if (CurrentNode == null || CurrentNode.TreeView != StructureTree)
			{
				SelectNode(Program.Model.ReferenceClasses);
			}
			else
			{
				SelectNode(CurrentNode);
			}
			// The combo box items depend on which root the selected node lies under, so they are
			// rebuilt after the selection.
			updateCbReferenceClassesItems();
		}
		
		private void StructureTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				SelectNode((NamedTreeNode)StructureTree.SelectedNode);
				RefreshDetails();
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		///<summary>
		/// This function updates all controls on the form
		///</summary>
		public void RefreshDetails()
		{
			// Relies on Schema and CurrentNode having been set by SelectNode. The occurrence boxes
			// are hidden for both roots and for the reference classes themselves. Example: a field
			// inside a reference class shows them, while the class directly under the reference
			// root does not.
			lbTitle.Text = Schema.GetId().ToString();
			bool isNotReferenceRoot = !(CurrentNode == Program.Model.ReferenceClasses);
			bool isReferenceClass = (CurrentNode.Parent == Program.Model.ReferenceClasses);
			bool isNotNodeRoot = !(CurrentNode == Program.Model.NodeClasses);
			tbOccurMin.Visible = isNotReferenceRoot & !isReferenceClass & isNotNodeRoot;
			tbOccurMax.Visible = tbOccurMin.Visible;
			lblOccurMin.Visible = tbOccurMin.Visible;
			lblOccurMax.Visible = tbOccurMin.Visible;
			tbOccurMin.Text = Schema.OccurMin.ToString();
			tbOccurMax.Text = Schema.OccurMax.ToString();
			// FindRootNode decides the side: the reference-class controls are shown only for nodes
			// in the reference-class branch.
			bool curNodeIsReferenceNode = (CurrentNode.FindRootNode() == Program.Model.ReferenceClasses);
			lblReferringClasses.Visible = curNodeIsReferenceNode;
			lblInstances.Visible = curNodeIsReferenceNode;
			ReferringListBox.Visible = curNodeIsReferenceNode;
			lbAllRefNodes.Visible = curNodeIsReferenceNode;
			bEditRefNode.Visible = curNodeIsReferenceNode;
			bDelRefNode.Visible = curNodeIsReferenceNode;
			bAddRefNode.Visible = curNodeIsReferenceNode;
			if (curNodeIsReferenceNode == true)
			{
				RefreshInstanceList();
				FillReferenceFormElements();
			}
			bool curNodeIsNodeClass = (CurrentNode.FindRootNode() == Program.Model.NodeClasses);
			// The display fields give the instances of a reference class their names, so the flag is
			// offered for the fields of reference classes too.
			chbDisplayField.Visible = (curNodeIsNodeClass | curNodeIsReferenceNode) & (CurrentNode.Nodes.Count == 0) & (Program.Model.GetDepth(CurrentNode) > 1);
			if (chbDisplayField.Visible)
			{
				chbDisplayField.Checked = Schema.IsDisplayField;
			}
			// Only leaves carry a type; a node with children only groups other nodes.
			cbNodeType.Visible = (CurrentNode.Nodes.Count == 0);
			lblNodeType.Visible = cbNodeType.Visible;
			if (cbNodeType.Visible)
				ShowReferenceFormElements();
			updateButtonState();
		}

		/// <summary>
		/// Method updating state of the buttons Move Up, Move Down, Promote and Demote
		/// </summary>
		private void updateButtonState()
		{
			// The two roots never move. Demote needs a previous sibling to become the new parent,
			// and promote needs a grandparent to receive the node.
			if ((CurrentNode == Program.Model.NodeClasses) | (CurrentNode == Program.Model.ReferenceClasses))
			{
				bDemote.Enabled = false;
				bMoveDown.Enabled = false;
				bPromote.Enabled = false;
				bMoveUp.Enabled = false;
			}
			else
			{
				bDemote.Enabled = (CurrentNode.PrevNode != null);
				bMoveDown.Enabled = (CurrentNode.NextNode != null);
				bPromote.Enabled = (CurrentNode.Parent != null) && (CurrentNode.Parent.Parent != null);
				bMoveUp.Enabled = (CurrentNode.PrevNode != null);
			}
		}

		/// <summary>
		/// Climbs to the ancestor at depth 1 and lists every entry of Program.Model.Links.Fields
		/// whose Definition is that ancestor's definition. The list is cleared first, so with a
		/// null definition it stays empty.
		/// </summary>
		public void RefreshInstanceList()
		{
			NamedTreeNode tempNode = CurrentNode;
			while (Program.Model.GetDepth(tempNode) != 1)
			{
				tempNode = (NamedTreeNode)tempNode.Parent;
			}
			lbAllRefNodes.Items.Clear();
			FieldDef refDefinition = tempNode.ModelReference;
			if (refDefinition == null)
				return;
			for (int i = 0; i <= Program.Model.Links.Fields.Count - 1; i++)
			{
				FieldNode field = (FieldNode)Program.Model.Links.Fields[i];
				if (field.Definition == refDefinition)
					lbAllRefNodes.Items.Add(field);
			}
		}

		/// <summary>
		/// Climbs to the same depth-1 ancestor and lists the definitions that
		/// Program.Model.FindNodes returns for it. StructureTree_MouseDown uses the count of this
		/// list to block deleting a class that still has referrers.
		/// </summary>
		private void FillReferenceFormElements()
		{					
			NamedTreeNode tempNode = CurrentNode;
			while (Program.Model.GetDepth(tempNode) != 1)
			{
				tempNode = (NamedTreeNode)tempNode.Parent;
			}
			ArrayList referringNodes = Program.Model.FindNodes(tempNode.ModelReference);
			ReferringListBox.Items.Clear();
			foreach (FieldDef n in referringNodes)
			{
				ReferringListBox.Items.Add(n);
			}
		}
		
		/// <summary>
		/// The items are rebuilt first, because the stored value can only be selected if it is
		/// among them. A value that is neither a TypeBase nor a FieldDef leaves the selection as
		/// restored by updateCbReferenceClassesItems.
		/// </summary>
		private void ShowReferenceFormElements()
		{
			updateCbReferenceClassesItems();
			object currentValue = Schema.GetValue();
			if (currentValue is FieldDef)
				cbNodeType.SelectedItem = Schema.GetValue();
			if (Schema.GetValue() is TypeBase)
				cbNodeType.SelectedItem = Schema.GetValue();
		}

		/// <summary>
		/// method to update the items of the cbNodeType, showing all datatypes and,
		/// for node classes, all current reference classes in two groups seperated
		/// by a text
		/// </summary>
		private void updateCbReferenceClassesItems()
		{
			// The previous selection is saved before the clear and set again at the end. If it no
			// longer exists among the items, it is not selected.
			object curReferenceItem = cbNodeType.SelectedItem;
			cbNodeType.Items.Clear();
			// The separator lines are plain strings; cbNodeType_SelectionChangeCommitted rejects
			// them because they are neither TypeBase nor FieldDef.
			cbNodeType.Items.Add("--------- data types -------------------");
			foreach (object dataType in Program.Types)
				cbNodeType.Items.Add(dataType);
			// Reference types are offered only for nodes under the node-class root; fields of
			// reference classes can pick only data types.
			if (CurrentNode.FindRootNode() == Program.Model.NodeClasses)
			{
				cbNodeType.Items.Add("--------- reference types --------------");
				foreach (NamedTreeNode n in Program.Model.ReferenceClasses.Nodes)
					cbNodeType.Items.Add(n.ModelReference);
			}
			cbNodeType.SelectedItem = curReferenceItem;
		}

		private void promote_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Existing data is rebuilt with mode 4 before the tree node is moved.
				if (CurrentNode.FindRootNode() == Program.Model.NodeClasses)
				{
					RebuildNodeFields(Schema, null, 4);
				}
				if (CurrentNode.FindRootNode() == Program.Model.ReferenceClasses)
				{
					ArrayList parentPath = new ArrayList();
					Schema.FillParentPath(parentPath);
					Program.Model.Links.RebuildTree(parentPath, null, 0, 1, 4);
				}
				NamedTreeNode movedNode = CurrentNode;
				TreeNode nodeTempParent = movedNode.Parent;
				CurrentNode.Remove();
				// The node becomes the last child of its grandparent. Example: Root > A > B;
				// promoting B gives Root > A, B.
				nodeTempParent.Parent.Nodes.Add(movedNode);
				SelectNode(movedNode);
				updateButtonState();
				Program.MibLoader.Modified = true;
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		/// <summary>
		/// The mode picks the rebuild: 1 (type change) uses update flag 0; 2 (add) appends target
		/// to the path; 3 (delete), 4 (promote) and 5 (demote) only set the flag to 1. Any other
		/// mode keeps flag 0 and the unchanged path. Target is the added definition for mode 2 and
		/// the new parent for mode 5.
		/// </summary>
		public void RebuildNodeFields(FieldDef source, FieldDef target, int mode)
		{
			int updateFlag = 0;
			ArrayList parentPath = new ArrayList();
			source.FillParentPath(parentPath);
			switch (mode)
			{
				case 1:
					updateFlag = 0;
					break;
				case 2:
					updateFlag = 1;
					parentPath.Add(target);
					break;
				case 3:
				case 4:
				case 5:
					updateFlag = 1;
					break;
			}
			// Every Annotation instance is rebuilt through its Interfaces, each with the same
			// path, target and mode.
			for (int i = 0; i <= Annotation.Instances.Count - 1; i++)
			{
				Annotation annotation = (Annotation)Annotation.Instances[i];
				annotation.Interfaces.RebuildTree(parentPath, target, 0, updateFlag, mode);
			}
		}

		private void demote_Click(object sender, System.EventArgs e)
		{
			// The previous sibling becomes the new parent, and the node is appended as its last
			// child. The button is only enabled when such a sibling exists.
			NamedTreeNode nodeNewParent = (NamedTreeNode) CurrentNode.PrevNode;
			if (CurrentNode.FindRootNode() == Program.Model.NodeClasses)
				RebuildNodeFields(Schema, nodeNewParent.ModelReference, 5);
			if (CurrentNode.FindRootNode() == Program.Model.ReferenceClasses)
			{
				ArrayList parentPath = new ArrayList();
				Schema.FillParentPath(parentPath);
				Program.Model.Links.RebuildTree(parentPath, nodeNewParent.ModelReference, 0, 1, 5);
			}
			NamedTreeNode movedNode = CurrentNode;
			CurrentNode.Remove();
			nodeNewParent.Nodes.Add(movedNode);
			SelectNode(movedNode);
			updateButtonState();
			Program.MibLoader.Modified = true;
		}

		private void StructureTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Label editing is allowed only when a left click hits the node that was already
				// selected, and never for the two roots, so the first click selects and the second
				// renames.
				NamedTreeNode previousNode = CurrentNode;
				SelectNode((NamedTreeNode) StructureTree.GetNodeAt(e.X, e.Y));
				if (CurrentNode == null)
					return;
				if (e.Button == System.Windows.Forms.MouseButtons.Left)
				{
					StructureTree.LabelEdit = false;
					if (CurrentNode == previousNode)
						StructureTree.LabelEdit = !((CurrentNode == Program.Model.ReferenceClasses) | (CurrentNode == Program.Model.NodeClasses));
				}
				if (e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					// Roots have no parent, so delete is hidden for them. For a reference class,
					// delete is disabled while the referring list filled by RefreshDetails is not
					// empty.
					menuItemDeleteNode.Visible = (CurrentNode.Parent != null);
					bool hasReferrers = (CurrentNode.Parent == Program.Model.ReferenceClasses) & (ReferringListBox.Items.Count != 0);
					menuItemDeleteNode.Enabled = !hasReferrers;
					dataModelContextMenu.Show(this.StructureTree, new System.Drawing.Point(e.X, e.Y));
				}
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}		
		}

		private void menuItemNewNode_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The new definition is added under the current node, labelled "new", given the
				// next id and typed with the first entry of Program.Types.
				FieldDef newDefinition = CurrentNode.ModelReference.AddNode();
				NamedTreeNode newNode = newDefinition.Node;
				newNode.Text = "new";
				newDefinition.AssignNextId();
				newDefinition.SetValue(Program.Types[0]);
				if ((CurrentNode == Program.Model.NodeClasses) | (CurrentNode.FindRootNode() == Program.Model.NodeClasses))
					RebuildNodeFields(CurrentNode.ModelReference, newDefinition, 2);
				if ((CurrentNode.FindRootNode() == Program.Model.ReferenceClasses) & (Program.Model.GetDepth(CurrentNode) >= 1))
				{
					ArrayList parentPath = new ArrayList();
					Schema.FillParentPath(parentPath);
					parentPath.Add(newDefinition);
					Program.Model.Links.RebuildTree(parentPath, null, 0, 1, 2);
				}
				// Selecting the new node and allowing label editing lets the user rename it at
				// once.
				StructureTree.SelectedNode = newDefinition.Node;
				StructureTree.LabelEdit = true;
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}			
		}

		private void menuItemDeleteNode_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (CurrentNode != null)
				{
					// The parent is read first because its definition performs the removal, after
					// the data has been rebuilt with mode 3.
					NamedTreeNode selectedNodeParent = (NamedTreeNode) CurrentNode.Parent;
					if ((CurrentNode == Program.Model.NodeClasses) | (CurrentNode.FindRootNode() == Program.Model.NodeClasses))
					{
						RebuildNodeFields(Schema, null, 3);
					}
					if ((CurrentNode == Program.Model.ReferenceClasses) | (CurrentNode.FindRootNode() == Program.Model.ReferenceClasses))
					{
						ArrayList parentPath = new ArrayList();
						Schema.FillParentPath(parentPath);
						Program.Model.Links.RebuildTree(parentPath, null, 0, 1, 3);
					}
					selectedNodeParent.ModelReference.RemoveNode(CurrentNode);
					updateButtonState();
				}
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}			
		}

		private void menuItemExpandAll_Click(object sender, EventArgs e)
		{
			try
			{
				CurrentNode.ExpandAll();
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		private void tbOccurMin_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// Text that IntegerType.Validate rejects is not stored, so Schema keeps its last
				// valid value.
				if (IntegerType.Validate(tbOccurMin))
				{
					// Showing a definition fills the box too; only a new value modifies the model.
					if (Schema.OccurMin != Convert.ToInt32(tbOccurMin.Text))
						Program.MibLoader.Modified = true;
					Schema.OccurMin = Convert.ToInt32(tbOccurMin.Text);
				}
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		private void tbOccurMax_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (IntegerType.Validate(tbOccurMax))
				{
					// Showing a definition fills the box too; only a new value modifies the model.
					if (Schema.OccurMax != Convert.ToInt32(tbOccurMax.Text))
						Program.MibLoader.Modified = true;
					Schema.OccurMax = Convert.ToInt32(tbOccurMax.Text);
				}
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		private void cbNodeType_DropDown(object sender, System.EventArgs e)
		{
			try
			{
				// Rebuilding on every drop-down shows reference classes that were added while the
				// form was open.
				updateCbReferenceClassesItems();
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		/// <summary>
		/// Stores the type the user picked for the selected leaf and clears the values the fields
		/// of that definition hold (mode 1 of RebuildNodeFields and RebuildTree). Picking one of the
		/// two separator lines puts the current type back.
		/// </summary>
		private void cbNodeType_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			try
			{
				object selected = cbNodeType.SelectedItem;
				if (!(selected is TypeBase) & !(selected is FieldDef))
				{
					cbNodeType.SelectedItem = Schema.GetValue();
					return;
				}
				// Picking the current type again returns here before the rebuild, so the field
				// values are kept.
				if (selected == Schema.GetValue())
					return;
				Schema.SetValue(selected);
				if (CurrentNode.FindRootNode() == Program.Model.NodeClasses)
					RebuildNodeFields(Schema, null, 1);
				if (CurrentNode.FindRootNode() == Program.Model.ReferenceClasses)
				{
					ArrayList parentPath = new ArrayList();
					Schema.FillParentPath(parentPath);
					// Update flag 0 with mode 1, matching what RebuildNodeFields does for a type
					// change on the node-class side.
					Program.Model.Links.RebuildTree(parentPath, null, 0, 0, 1);
				}
				Program.MibLoader.Modified = true;
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		private void chbDisplayField_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// RefreshDetails sets Checked while showing a definition, which raises this event;
				// only a real change marks the model modified.
				if (Schema.IsDisplayField != chbDisplayField.Checked)
					Program.MibLoader.Modified = true;
				Schema.IsDisplayField = chbDisplayField.Checked;
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		private void bAddRefNode_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Instances belong to the class at depth 1, so the walk starts from whatever field
				// is selected.
				NamedTreeNode curNode = CurrentNode;
				while (Program.Model.GetDepth(curNode) != 1)
				{
					curNode = (NamedTreeNode) curNode.Parent;
				}
				FormDataEntry formDataEntry = new FormDataEntry();
				formDataEntry.AddInstance("Reference objects", curNode);
				// The entry form is disposed once AddInstance returns, and the list is rebuilt to
				// show the new instance.
				formDataEntry.Dispose();
				RefreshInstanceList();
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		private void bEditRefNode_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Nothing happens when no instance is selected.
				if (this.lbAllRefNodes.SelectedIndex != -1)
				{
					FormDataEntry formDataEntry = new FormDataEntry();
					formDataEntry.EditInstance("Reference objects", (SubFieldNode) lbAllRefNodes.SelectedItem);
					formDataEntry.Dispose();
					RefreshInstanceList();
				}
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		private void bDelRefNode_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.lbAllRefNodes.SelectedIndex == -1)
					return;
				FieldNode nodeToDelete = (FieldNode) this.lbAllRefNodes.SelectedItem;
				// The instance is removed from Program.Model.Links, and the list is rebuilt from
				// there.
				Program.Model.Links.RemoveField(nodeToDelete);
				Program.MibLoader.Modified = true;
				RefreshInstanceList();
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		private void menuTooltip_clicked(object sender, System.EventArgs e)
		{
		}

		private void FormDataModel_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Removing the roots can change the selection and fire AfterSelect, which would
			// overwrite CurrentNode; the saved node is put back so the next opening can reselect
			// it.
			NamedTreeNode tempNode = CurrentNode;
			StructureTree.Nodes.Remove(Program.Model.NodeClasses);
			StructureTree.Nodes.Remove(Program.Model.ReferenceClasses);
			CurrentNode = tempNode;
		}

		#region show tooltip functions

		/// <summary>
		/// Each explanation handler passes a fixed text to ShowExplanation, which comes from the
		/// base class FormExplainClose.
		/// </summary>
		private void lbl_cardinalityRequired_Click(object sender, System.EventArgs e)
		{
			ShowExplanation("The selected node must occur at least X times within its parent.");
		}

		private void lbl_cardinalityAllowed_Click(object sender, System.EventArgs e)
		{
			ShowExplanation("The selected node may occur at most X times within its parent.");

		}

		private void lbl_nodeType_Click(object sender, System.EventArgs e)
		{
			ShowExplanation("The datatype of the selected node. You may select one of the built-in datatypes or one of the types you created in referenceClasses.");
		}

		private void lbl_referenceClassFrom_Click(object sender, System.EventArgs e)
		{
			ShowExplanation("List of nodeClasses that refer to the selected referenceClass.");
		}

		private void lbl_referenceClassTo_Click(object sender, System.EventArgs e)
		{
			ShowExplanation("List of instances of the selected referenceClass.");
		}

		private void bAddRefNode_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Add a new instance to the selected referenceClass.");
		}

		private void bEditRefNode_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Edit the selected instance of the selected referenceClass.");
		}

		private void bDelRefNode_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Delete the selected instance of the selected referenceClass.");
		}

		private void bMoveUp_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Move up the selected node.");
		}

		private void bMoveDown_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Move down the selected node.");
		}

		private void bPromote_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Promote the selected node.");
		}

		private void bDemote_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Demote the selected node.");
		}

		private void StructureTree_MouseEnter(object sender, System.EventArgs e)
		{
			ShowExplanation("Use the right mouse button to add and delete nodes.");
		}
		#endregion
	}
}
