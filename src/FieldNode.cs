using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace Lanneria
{
	/// <summary>
	/// This entity holds a field value and its child fields.
	/// </summary>
	public class FieldNode : IdentifiedItem, System.IComparable
	{
		public FieldDef Definition;
		public FieldList Fields;
		public string Value;
		public FieldNode Parent;
		public Control Control;
		public bool IsDirty;

		public FieldNode()
		{ 
			Fields = new FieldList();
		}

		/// <summary>
		/// Returns the XML representation of this field and its children.
		/// </summary>
		/// <returns></returns>
		public XmlNode ToXml()
		{
			XmlNode xmlNode;

			if ( Fields.Count == 0 )
			{
				string text;

				if ( Definition.Value is FieldDef )
				{
					// A reference to an instance deleted since then exports as none.
					if ( Value == "" || Program.Model.Links.FindByUniqueId( Convert.ToInt32( Value ) ) == null )
						text = "";
					else
						text = Program.Model.Links.FindByUniqueId( Convert.ToInt32( Value ) ).GetDisplayText();
				}
				else
					text = Value;

				xmlNode = XmlNodeFactory.CreateElement( GetNodeText(), text );
			}
			else
			{
				xmlNode = XmlNodeFactory.CreateElement( GetNodeText(), "" );

				foreach ( FieldNode childFieldNode in Fields )
					xmlNode.AppendChild( childFieldNode.ToXml() );
			}

			return xmlNode;
		}


		/// <summary>
		/// Counts the child fields that use the given definition.
		/// </summary>
		/// <param name="fieldDef"></param>
		/// <returns></returns>
		public int CountDefinitionUses( FieldDef fieldDef )
		{
			int total = 0;
			foreach ( FieldNode childFieldNode in Fields )
			{
				if ( childFieldNode.Definition == fieldDef )
				{
					total++;
				}

			}
			return total;

		}

		/// <summary>
		/// Compares the positions of the definitions' tree nodes when they share a parent.
		/// </summary>
		public int CompareTo(object a)
		{
			FieldNode b = a as FieldNode;
			TreeNode c=this.Definition.Node;
			TreeNode d=b.Definition.Node;
			TreeNode cparent=c.Parent;
			TreeNode dparent=d.Parent;

			if (cparent==dparent)
			{
				return c.Index-d.Index;
			}

			return 0;
		}

		/// <summary>
		/// Finds the field with the given unique id in this subtree.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public FieldNode FindByUniqueId( int id ) 
		{
			if ( Id == id )
				return this;
			else
			{
				foreach ( FieldNode childFieldNode in Fields )
				{
					FieldNode ret =  childFieldNode.FindByUniqueId( id );
					if ( ret != null )
						return ret;
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the XML representation used to store this field.
		/// </summary>
		public XmlNode ToXmlDefinition(){
		
			XmlNode xmlNode = XmlNodeFactory.CreateElement ( "field", "" );

			xmlNode.AppendChild ( 
                XmlNodeFactory.CreateElement ( 
                    "uniqueId", Id ) );

			xmlNode.AppendChild ( 
                XmlNodeFactory.CreateElement( 
                    "idOfFieldDef", Definition.Id));

			xmlNode.AppendChild ( 
                XmlNodeFactory.CreateElement ( "data", Value ) );

			xmlNode.AppendChild ( Fields.ToXmlFields() );

			return xmlNode;	
		}


		/// <summary>
		/// Loads this field and its children from its stored XML.
		/// </summary>
		/// <param name="xmlTree"></param>
		public void LoadFromXml ( XmlNode xmlTree )
		{
			XmlNode fieldNode = xmlTree;

			// read unique id ...
			fieldNode = fieldNode.FirstChild;
			SetId( Convert.ToInt32( fieldNode.InnerText ) );

			fieldNode = fieldNode.NextSibling;
			int idOfFieldDef = Convert.ToInt32(fieldNode.InnerText);

			Definition = Program.Model.FindById(idOfFieldDef);

			// read data text ...
			fieldNode = fieldNode.NextSibling;
			Value = fieldNode.InnerText;

			// load child fields recursively
			fieldNode = fieldNode.NextSibling;
			LoadChildren(fieldNode);
		}

		/// <summary>
		/// Loads child field subtree
		/// </summary>
		/// <param name="xmlTree"></param>
		public void LoadChildren( XmlNode xmlTree )
		{
			if ( xmlTree.HasChildNodes )
				for ( int j = 0; j < xmlTree.ChildNodes.Count;  j++ )
				{
					FieldNode childFieldNode = addField ( false );
					childFieldNode.LoadFromXml ( xmlTree.ChildNodes[j ] );
				}
		}

		/// <summary>
		/// Copies another FieldNode's id, data, definition and child fields
		/// </summary>
		/// <param name="otherFieldNode"></param>
		public void CopyFrom( FieldNode otherFieldNode )
		{
			this.Id = otherFieldNode.Id;

			this.Definition = otherFieldNode.Definition;

			this.Value = otherFieldNode.Value;

			this.Fields = new FieldList();

			foreach ( FieldNode fn in otherFieldNode.Fields )
			{

				FieldNode x = this.addField(false);
				x.CopyFrom( fn );
			}

		}

		/// <summary>
		/// Recursively sorts the child subtree
		/// </summary>
		public void SortRecursive()
		{
			this.Fields.Sort();
			foreach ( FieldNode fn in Fields )
			{
				fn.SortRecursive();
			}
		}

		/// <summary>
		/// Adds a child field; derived node types create the actual node.
		/// </summary>
		public virtual FieldNode addField( bool setId )
		{
			return null;
		}


		/// <summary>
		/// Returns the display text of this field.
		/// </summary>
		/// <returns></returns>
		public string GetDisplayText()
		{
			string displayName;

			displayName = GetDisplayName().Trim();

			if (displayName == "")
				displayName = "no display value available";

			return displayName;
		}

		/// <summary>
		/// Returns the name of this field's definition.
		/// </summary>
		/// <returns></returns>
		public string GetNodeText()
		{
			return Definition.Node.Text;
		}


		/// <summary>
		/// Joins the values of all display fields in this subtree.
		/// </summary>
		/// <returns></returns>
		public string GetDisplayName()
		{
			String ret = "";

			for ( int i =0; i < Fields.Count; i++) 
			{
				FieldNode n = (FieldNode) Fields[i];

				if ( n.Definition.IsDisplayField == true )
					ret += " " + n.Value;
				
				ret += n.GetDisplayName();

			}

			return ret;
		}


		/// <summary>
		/// Follows the definition path down the tree and applies the given change at its end.
		/// </summary>
        public void RebuildTree(ArrayList path
            , FieldDef fieldDef, int depth
            , int offset, int action)
        {
            if (path.Count != depth + offset)
            {
                FieldDef pathFieldDef = (FieldDef)path[depth];
                for (int i = 0; i <= Fields.Count - 1; i++)
                {
                    if (((FieldNode)Fields[i]).Definition == pathFieldDef)
                        ((FieldNode)Fields[i]).RebuildTree(path, fieldDef, depth + 1
                            , offset, action);
                }
                return;
            }

            FieldDef lastFieldDef;

            switch (action)
            {
                case 1:
                    Value = "";
                    break;

                case 2:
                    addField(true).Definition = (FieldDef)path[path.Count - 1];
                    break;

                case 3:
                    lastFieldDef = (FieldDef)path[path.Count - 1];
                    for (int i = Fields.Count - 1; i >= 0; i--)
                    {
                        if (((FieldNode)Fields[i]).Definition == lastFieldDef)
                            RemoveField((FieldNode)Fields[i]);
                    }
                    break;

                case 4:
                    lastFieldDef = (FieldDef)path[path.Count - 1];
                    for (int i = Fields.Count - 1; i >= 0; i--)
                    {
                        FieldNode childFieldNode = (FieldNode)Fields[i];
                        if (childFieldNode.Definition == lastFieldDef)
                            MoveUnder(childFieldNode, Parent);
                    }
                    break;

                case 5:
                    lastFieldDef = (FieldDef)path[path.Count - 1];

                    ArrayList movedFields = new ArrayList();
                    foreach (FieldNode childFieldNode in Fields)
                        if (childFieldNode.Definition == lastFieldDef)
                            movedFields.Add(childFieldNode);

                    ArrayList newParents = new ArrayList();
                    foreach (FieldNode childFieldNode in Fields)
                        if (childFieldNode.Definition == fieldDef)
                            newParents.Add(childFieldNode);

                    // A record without a field of the new parent definition gets one to hold the moved fields.
                    if (newParents.Count == 0 && movedFields.Count != 0)
                    {
                        FieldNode newParent = addField(true);
                        newParent.Definition = fieldDef;
                        newParents.Add(newParent);
                    }

                    int parentIndex = 0;
                    foreach (FieldNode movedFieldNode in movedFields)
                    {
                        MoveUnder(movedFieldNode, (FieldNode)newParents[parentIndex]);
                        parentIndex++;
                        if (parentIndex >= newParents.Count)
                            parentIndex = 0;
                    }
                    break;
            }
        }

		/// <summary>
		/// Moves a child field under a new parent, unless the new parent already holds
		/// the maximum number of fields of that definition.
		/// </summary>
		/// <param name="fieldNode"></param>
		/// <param name="newParent"></param>
		/// <returns></returns>
		public bool MoveUnder ( FieldNode fieldNode, FieldNode newParent) 
		{
			int uses = newParent.CountDefinitionUses( fieldNode.Definition );
			int occurMax = fieldNode.Definition.OccurMax;

			if ( uses < occurMax )
			{
				// remove from old parent
				Fields.Remove ( fieldNode );

				// add fieldNode to new parent's list
				newParent.Fields.Add ( fieldNode );

				fieldNode.Parent = newParent;

				return true;
			}
			else
				return false;

		}

        /// <summary>
        /// Returns a string representation of this field,
        /// i.e. its display text
        /// </summary>
        /// <returns>A string representation of this field</returns>
        public override String ToString()
        {
            return GetDisplayText();
        }

        /// <summary>
        /// Removes all child fields of this field
        /// </summary>
        public void RemoveAllFields()
        {
            for (int i = Fields.Count - 1; i >= 0; i--)
            {
                RemoveField((FieldNode)Fields[i]);
            }
        }

        /// <summary>
        /// Removes the reference to a Fields entry.
        /// </summary>
        /// <param name="childFieldNode"></param>
        public void RemoveField(FieldNode childFieldNode)
        {
            Fields.Remove(childFieldNode);
        }


	}

	/// <summary>
	/// A field node built from the definition tree.
	/// </summary>
	public class FieldTreeNode : FieldNode
	{
		public override FieldNode addField( bool setId )
		{
			FieldNode fieldNode = new FieldTreeNode();
			fieldNode.Parent = this;
			if ( setId )
				fieldNode.AssignNextId();
			Fields.Add( fieldNode );
			return fieldNode;
		}

		/// <summary>
		/// Adds a field for the given definition node and, recursively, for its children.
		/// </summary>
		public FieldTreeNode AddFieldsFromNodes( NamedTreeNode treeNode, bool setId )
		{
			FieldTreeNode fieldNode = (FieldTreeNode) addField( setId );
			fieldNode.Definition = treeNode.ModelReference;

			foreach ( NamedTreeNode childTreeNode in treeNode.Nodes )
				fieldNode.AddFieldsFromNodes( childTreeNode, setId );

			return fieldNode;
		}

		/// <summary>
		/// Adds fields for all child nodes of this field's definition.
		/// </summary>
		public void AddFieldsFromTree()
		{
			foreach ( NamedTreeNode childTreeNode in Definition.Node.Nodes )
				AddFieldsFromNodes( childTreeNode, true );
		}
	}

	/// <summary>
	/// A field node used for linked sub fields.
	/// </summary>
	public class SubFieldNode : FieldNode
	{
		/// <summary>
		/// Adds a field for the given definition node and, recursively, for its children.
		/// </summary>
		public SubFieldNode AddSubFields( NamedTreeNode treeNode, bool setId )
		{
			SubFieldNode fieldNode = (SubFieldNode) addField( setId );
			fieldNode.Definition = treeNode.ModelReference;

			foreach ( NamedTreeNode childTreeNode in treeNode.Nodes )
				fieldNode.AddSubFields( childTreeNode, setId );

			return fieldNode;
		}

		public override FieldNode addField( bool setId )
		{
			FieldNode fieldNode = new SubFieldNode();
			fieldNode.Parent = this;
			if ( setId )
				fieldNode.AssignNextId();
			Fields.Add( fieldNode );
			return fieldNode;
		}
	}
}
