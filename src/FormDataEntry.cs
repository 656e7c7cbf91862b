using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// Edits the field values of a node (its FieldTreeNode) or of an instance of a reference class
	/// (a SubFieldNode in Program.Model.Links). The fields are edited on a copy, which is written
	/// back only when OK is pressed.
	/// </summary>
	public partial class FormDataEntry : Form
	{
		// the copy being edited
		private FieldNode editedFields;

		// top of the next row in panelFields
		private int rowTop;

		public FormDataEntry()
		{
			InitializeComponent();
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
		/// Edits the data of a node.
		/// </summary>
		public void Edit(string caption, FieldTreeNode fields)
		{
			FieldTreeNode copy = new FieldTreeNode();
			copy.CopyFrom(fields);
			if (EditFields(caption, copy) == DialogResult.OK)
			{
				fields.CopyFrom(copy);
				Program.MibLoader.Modified = true;
			}
		}

		/// <summary>
		/// Adds a new instance of the given reference class; Cancel takes it away again.
		/// </summary>
		public void AddInstance(string title, NamedTreeNode referenceClass)
		{
			SubFieldNode instance = Program.Model.Links.AddSubFields(referenceClass, true);
			SubFieldNode copy = new SubFieldNode();
			copy.CopyFrom(instance);
			if (EditFields(title, copy) == DialogResult.OK)
			{
				instance.CopyFrom(copy);
				Program.MibLoader.Modified = true;
			}
			else
				Program.Model.Links.RemoveField(instance);
		}

		/// <summary>
		/// Edits an existing instance of a reference class.
		/// </summary>
		public void EditInstance(string title, SubFieldNode instance)
		{
			SubFieldNode copy = new SubFieldNode();
			copy.CopyFrom(instance);
			if (EditFields(title, copy) == DialogResult.OK)
			{
				instance.CopyFrom(copy);
				Program.MibLoader.Modified = true;
			}
		}

		private DialogResult EditFields(string title, FieldNode fields)
		{
			editedFields = fields;
			labelTitle.Text = title;
			return ShowDialog();
		}

		private void FormDataEntry_Load(object sender, EventArgs e)
		{
			try
			{
				BuildRows();
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		/// <summary>
		/// Lays out one row per field, in the order of the definitions.
		/// </summary>
		private void BuildRows()
		{
			panelFields.SuspendLayout();
			while (panelFields.Controls.Count != 0)
				panelFields.Controls[0].Dispose();
			rowTop = 4 + panelFields.AutoScrollPosition.Y;
			AddRows(editedFields, 0);
			panelFields.ResumeLayout();
			if (editedFields.Fields.Count == 0)
				labelExplain.Text = "No data fields are defined. Add them with Options Data Model.";
		}

		private void AddRows(FieldNode parent, int depth)
		{
			foreach (NamedTreeNode definitionNode in parent.Definition.Node.Nodes)
			{
				FieldDef definition = definitionNode.ModelReference;
				int uses = parent.CountDefinitionUses(definition);
				foreach (FieldNode field in parent.Fields)
				{
					if (field.Definition != definition)
						continue;
					AddFieldRow(field, depth, uses > definition.OccurMin);
					if (definitionNode.Nodes.Count != 0)
						AddRows(field, depth + 1);
				}
				if (uses < definition.OccurMax)
				{
					Button buttonAdd = new Button();
					buttonAdd.Location = new Point(8 + depth * 16, rowTop);
					buttonAdd.Size = new Size(160, 22);
					buttonAdd.Text = "Add " + definitionNode.Text;
					buttonAdd.Tag = new object[] { parent, definition };
					buttonAdd.Click += new EventHandler(buttonAdd_Click);
					panelFields.Controls.Add(buttonAdd);
					rowTop += 26;
				}
			}
		}

		private void AddFieldRow(FieldNode field, int depth, bool removable)
		{
			Label label = new Label();
			label.Location = new Point(8 + depth * 16, rowTop + 3);
			label.Size = new Size(160 - depth * 16, 20);
			label.Text = field.GetNodeText() + " :";
			panelFields.Controls.Add(label);

			field.Control = null;
			if (field.Definition.Node.Nodes.Count == 0)
			{
				if (field.Definition.Value is FieldDef)
				{
					ComboBox comboBox = new ComboBox();
					comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
					comboBox.Items.Add("");
					comboBox.SelectedIndex = 0;
					foreach (FieldNode instance in Program.Model.Links.Fields)
					{
						if (instance.Definition != field.Definition.Value)
							continue;
						comboBox.Items.Add(instance);
						if (field.Value == instance.Id.ToString())
							comboBox.SelectedItem = instance;
					}
					field.Control = comboBox;
				}
				else
				{
					TextBox textBox = new TextBox();
					textBox.Text = field.Value;
					textBox.TextChanged += new EventHandler(textBox_TextChanged);
					field.Control = textBox;
				}
				field.Control.Location = new Point(168, rowTop);
				field.Control.Size = new Size(190, 20);
				field.Control.Tag = field;
				panelFields.Controls.Add(field.Control);
			}

			if (removable)
			{
				Button buttonRemove = new Button();
				buttonRemove.Location = new Point(364, rowTop);
				buttonRemove.Size = new Size(60, 22);
				buttonRemove.Text = "Remove";
				buttonRemove.Tag = field;
				buttonRemove.Click += new EventHandler(buttonRemove_Click);
				panelFields.Controls.Add(buttonRemove);
			}
			rowTop += 26;
		}

		/// <summary>
		/// Copies the values of the controls into the fields; a reference holds the unique id of
		/// the chosen instance, or "" for none.
		/// </summary>
		private void StoreValues(FieldNode parent)
		{
			foreach (FieldNode field in parent.Fields)
			{
				if (field.Control is TextBox)
					field.Value = field.Control.Text;
				if (field.Control is ComboBox)
				{
					object selected = ((ComboBox) field.Control).SelectedItem;
					if (selected is FieldNode)
						field.Value = ((FieldNode) selected).Id.ToString();
					else
						field.Value = "";
				}
				StoreValues(field);
			}
		}

		/// <summary>
		/// Checks a value against the type of its definition and colours its box; an empty value
		/// is allowed.
		/// </summary>
		private bool ValidateField(FieldNode field)
		{
			TextBox textBox = (TextBox) field.Control;
			bool valid = true;
			if (field.Definition.Value is IntegerType)
				valid = textBox.Text == "" | IntegerType.Validate(textBox.Text);
			ValidationHighlighter.ShowValidationColor(textBox, valid);
			return valid;
		}

		private bool ValidateFields(FieldNode parent)
		{
			foreach (FieldNode field in parent.Fields)
			{
				if (field.Control is TextBox && !ValidateField(field))
				{
					labelExplain.Text = "The value of " + field.GetNodeText() + " must be " + field.Definition.Value.ToString() + ".";
					field.Control.Focus();
					return false;
				}
				if (!ValidateFields(field))
					return false;
			}
			return true;
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			try
			{
				FieldNode field = (FieldNode) ((TextBox) sender).Tag;
				if (ValidateField(field))
					labelExplain.Text = "";
				else
					labelExplain.Text = "The value of " + field.GetNodeText() + " must be " + field.Definition.Value.ToString() + ".";
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		/// <summary>
		/// Adds one more occurrence of a definition, with its child fields.
		/// </summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			try
			{
				object[] target = (object[]) ((Button) sender).Tag;
				FieldNode parent = (FieldNode) target[0];
				FieldDef definition = (FieldDef) target[1];
				StoreValues(editedFields);
				if (parent is FieldTreeNode)
					((FieldTreeNode) parent).AddFieldsFromNodes(definition.Node, true);
				else
					((SubFieldNode) parent).AddSubFields(definition.Node, true);
				// the rows, this button among them, are rebuilt once its click is over
				BeginInvoke(new MethodInvoker(BuildRows));
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		/// <summary>
		/// Removes one occurrence of a definition, with its child fields.
		/// </summary>
		private void buttonRemove_Click(object sender, EventArgs e)
		{
			try
			{
				FieldNode field = (FieldNode) ((Button) sender).Tag;
				StoreValues(editedFields);
				field.Parent.RemoveField(field);
				BeginInvoke(new MethodInvoker(BuildRows));
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			try
			{
				if (!ValidateFields(editedFields))
					return;
				StoreValues(editedFields);
				DialogResult = DialogResult.OK;
				Close();
			}
			catch(Exception up)
			{
				ErrorLogger.LogError(up);
			}
		}
	}
}
