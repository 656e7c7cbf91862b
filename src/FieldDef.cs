using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml;

namespace Lanneria
{
	/// <summary>
	/// This entity holds a field definition and its place in the definition tree.
	/// </summary>
	public class FieldDef : IdentifiedItem
	{
		public NamedTreeNode Node;
		public object Value;
		private int occurMin;
		private int occurMax;
		public bool IsDisplayField;

        /// <summary>
        /// This constructor will create a FieldDef of the first type with one occurrence
        /// </summary>
		public FieldDef() 
		{
			SetValue( Program.Types[0] ); 
			occurMin = 1;
			occurMax = 1;
		}

        /// <summary>
        /// Removes all child nodes of this definition.
        /// </summary>
		public void RemoveAllNodes() 
		{
			while ( Node.Nodes.Count != 0 )
				this.RemoveNode( (NamedTreeNode) Node.Nodes[0] );
		}

		public override String ToString() { return GetPathName(); }

		/// <summary>
		/// Inserts the definitions of the nodes above this one at the front of the list.
		/// </summary>
		/// <param name="path"></param>
		public void FillParentPath( ArrayList path )
		{
			NamedTreeNode treeNode = Node;

			while ( treeNode.Parent != null )
			{
				path.Insert( 0, treeNode.ModelReference );
				treeNode = (NamedTreeNode) treeNode.Parent;
			}
		}

		/// <summary>
		/// Returns the dot-separated path name of this definition.
		/// </summary>
		/// <returns></returns>
		public string GetPathName()
		{
			NamedTreeNode treeNode = Node;
			string name = "";

			while ( Program.Model.GetDepth( treeNode ) != 0 )
			{
				if ( name == "" )
					name = treeNode.Text;
				else
					name = treeNode.Text + '.' + name;

				treeNode = (NamedTreeNode) treeNode.Parent;
			}

			return name;
		}

		/// <summary>
		/// Removes a node and its children from the definition tree.
		/// </summary>
		/// <param name="treeNode"></param>
		public void RemoveNode( NamedTreeNode treeNode ) 
		{
			// Delete child nodes ...
			while ( treeNode.Nodes.Count != 0 )
				RemoveNode( (NamedTreeNode) treeNode.Nodes[0] );

			// Remove the node ...
			treeNode.Remove();

			Program.MibLoader.Modified = true;
		}

		/// <summary>
		/// Loads this definition and its child definitions from XML.
		/// </summary>
		/// <param name="xmlNode">XML of a field definition</param>
		public void LoadFromXml ( XmlNode xmlNode )
		{
			xmlNode = xmlNode.FirstChild;
			Node.Text = xmlNode.InnerText;

			xmlNode = xmlNode.NextSibling;
			SetId( Convert.ToInt32( xmlNode.InnerText ) );

			xmlNode = xmlNode.NextSibling;
			int fieldType = Convert.ToInt32( xmlNode.InnerText );

			xmlNode = xmlNode.NextSibling;
			int fieldTypeId = Convert.ToInt32( xmlNode.InnerText );

			if ( fieldType == 0 )
				Value = Program.Types.FindType( fieldTypeId );
			if ( fieldType == 1 )
				Value = Program.Model.FindById( fieldTypeId );

			xmlNode = xmlNode.NextSibling;
			IsDisplayField = Convert.ToBoolean( Convert.ToInt32( xmlNode.InnerText ) );

			xmlNode = xmlNode.NextSibling;
			occurMin = Convert.ToInt32( xmlNode.InnerText );

			xmlNode = xmlNode.NextSibling;
			occurMax = Convert.ToInt32( xmlNode.InnerText );

			// Load subtree
			xmlNode = xmlNode.NextSibling;
			foreach ( XmlNode childNode in xmlNode.ChildNodes )
				AddNode().LoadFromXml( childNode );
		}

		/// <summary>
		/// Adds a new child definition below this one.
		/// </summary>
		/// <returns></returns>
		public FieldDef AddNode()
		{
			NamedTreeNode treeNode = new NamedTreeNode( "new" );
			Node.Nodes.Add( treeNode );

			FieldDef fieldDef = new FieldDef();
			fieldDef.Node = treeNode;
			treeNode.ModelReference = fieldDef;

			Program.MibLoader.Modified = true;

			return fieldDef;
		}

		public object GetValue()
		{
			return Value;
		}

		public void SetValue( object value )
		{
			Value = value;
		}

		public int OccurMin
		{
			get { return occurMin; }
			set { occurMin = value; }
		}

		public int OccurMax
		{
			get { return occurMax; }
			set { occurMax = value; }
		}

		/// <summary>
		/// Returns the XML representation of this definition and its child definitions.
		/// </summary>
		/// <returns></returns>
		public XmlNode ToXmlNode()
		{
			int fieldType = 0;
			int fieldTypeId = 0;

			XmlNode xmlNode = XmlNodeFactory.CreateElement( "fieldDef", "" );

			xmlNode.AppendChild( XmlNodeFactory.CreateElement( "name", Node.Text ) );
			xmlNode.AppendChild( XmlNodeFactory.CreateElement( "uniqueId", Id ) );

			if ( Value is FieldDef )
			{
				fieldType = 1;
				fieldTypeId = ((FieldDef) Value).GetId();
			}
			if ( Value is TypeBase )
			{
				fieldType = 0;
				fieldTypeId = ((TypeBase) Value).getUniqueId();
			}

			xmlNode.AppendChild( XmlNodeFactory.CreateElement( "fieldType", fieldType ) );
			xmlNode.AppendChild( XmlNodeFactory.CreateElement( "fieldTypeId", fieldTypeId ) );
			xmlNode.AppendChild( XmlNodeFactory.CreateElement( "isDisplayField", IsDisplayField ) );
			xmlNode.AppendChild( XmlNodeFactory.CreateElement( "occurMin", occurMin ) );
			xmlNode.AppendChild( XmlNodeFactory.CreateElement( StringDecoder.Decode( "", 1432214357 ), occurMax ) );

			XmlNode fieldDefsNode = XmlNodeFactory.CreateElement( "fieldDefs", "" );
			xmlNode.AppendChild( fieldDefsNode );

			for ( int i = 0; i <= Node.Nodes.Count - 1; i++ )
				fieldDefsNode.AppendChild( ((NamedTreeNode) Node.Nodes[i]).ModelReference.ToXmlNode() );

			return xmlNode;
		}
	}
}
