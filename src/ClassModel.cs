/*
 * Holds the class tree as two roots, reference classes and node classes, each backed by a
 * definition, and searches them by id or by value. IdentifiedItem takes its ids from the IdCounter
 * of Program.Model, so every item shares one numbering.
 */
using System.Windows.Forms;
using System.Collections;

namespace Lanneria
{
	public class ClassModel
	{
		public int IdCounter;

		public SubFieldNode Links = new SubFieldNode();

		// references and nodes are separated
		public NamedTreeNode ReferenceClasses = new NamedTreeNode ("referenceClasses");

		public NamedTreeNode NodeClasses = new NamedTreeNode ("nodeClasses");

		// to have it directly accessible from the root node
		public object[] Roots = new object[2];

		public ClassModel()
		{
		}

		public void Initialize()
		{
			// With the counter at -1, the two root definitions below take the next ids. When this
			// model is Program.Model, they get 0 and 1.
			IdCounter = -1;

			// reference	
			NamedTreeNode treeNode = new NamedTreeNode ("referenceClasses");

			FieldDef fieldDef;

			fieldDef = new FieldDef();
			fieldDef.AssignNextId();
			fieldDef.Node = treeNode;
			fieldDef.SetValue (Program.Types[0]);

			treeNode.ModelReference = fieldDef;

			ReferenceClasses = treeNode;

			// node
			treeNode = new NamedTreeNode ("nodeClasses");

			fieldDef = new FieldDef();
			fieldDef.AssignNextId();
			fieldDef.Node = treeNode;
			fieldDef.SetValue (Program.Types[0]);

			treeNode.ModelReference = fieldDef;
		
			NodeClasses = treeNode;

			Roots[0] = ReferenceClasses;
			Roots[1] = NodeClasses;

			// Links is bound to the node-classes root definition, the last one created above.
			Links.Definition = fieldDef;
		}

		public void Clear()
		{
			Links.RemoveAllFields();
			NodeClasses.ModelReference.RemoveAllNodes();
			ReferenceClasses.ModelReference.RemoveAllNodes();
			IdCounter = 1;
		}

		public int GetDepth(NamedTreeNode treeNode)
		{
			int level = 0;
			// Counts ancestors: a root gives 0 and its child gives 1.
			for (TreeNode node = treeNode.Parent; node != null; level++)
				node = node.Parent;
			return level;
		}

		// returns the leaf definitions whose value is the given definition
		public System.Collections.ArrayList FindNodes (FieldDef definition)
		{
			System.Collections.ArrayList elements = new System.Collections.ArrayList();

			if (definition == null)
				return elements;

			NamedTreeNode nodeClass = Program.Model.NodeClasses;

			// The root's own definition is never tested; only its descendants are.
			foreach (NamedTreeNode treeNode in nodeClass.Nodes)
				CollectNodes (treeNode, definition, elements);

			return elements;
		}

		/* O (n) */
		public void CollectNodes (NamedTreeNode node, FieldDef definition, System.Collections.ArrayList vector)
		{
			bool isLeaf = (node.GetNodeCount (false) == 0);

			// Only leaves whose value is the very same object as definition are collected; inner
			// nodes are walked through but not added.
			if (isLeaf && node.ModelReference.Value == definition)
			{
				vector.Add (node.ModelReference);
			}

			foreach (NamedTreeNode child in node.Nodes)
				CollectNodes (child, definition, vector);
		}

		public FieldDef FindById (int id)
		{ 	
			object[] values = Program.Model.Roots;

			// Roots is searched in order, reference classes first, so an id found in both trees
			// resolves to the reference tree.
			for (int i=0;
				i<values.Length; 
				i++)
			{
				NamedTreeNode rootNode = (NamedTreeNode)values[i];

				FieldDef found = FindNodeById (rootNode, id);

				if (found != null)
					return found;
			}

			return null;
		}

		// O (n) 
		// returns first found
		public FieldDef FindNodeById (NamedTreeNode node, int id)
		{
			if (node.ModelReference.Id == id)
				return node.ModelReference;

			foreach (NamedTreeNode child in node.Nodes)
			{
				FieldDef c = FindNodeById (child, id);

				if (c != null)
					return c;
			}

			return null;
		}
	}

	public class IdentifiedItem
	{
		public int Id;

		/// <summary>
		/// SetId only raises the counter. With the counter at 3, SetId(7) lifts it to 7 and the
		/// next AssignNextId gives 8, while SetId(2) leaves it at 3.
		/// </summary>
		public void SetId (int id) { Id = id; if (Program.Model.IdCounter < id) Program.Model.IdCounter = id; }
		public void AssignNextId() { Program.Model.IdCounter++; Id = Program.Model.IdCounter; }
		public int GetId() { return Id; }

		public IdentifiedItem()
		{
		}
	}
}
