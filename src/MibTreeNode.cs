/*
 * A tree node for one MIB object; the detailed constructor hangs itself under the node whose text
 * equals ParentOidStr, searched from the tree root.
 */
using System.Collections;
using System.Windows.Forms;
namespace Lanneria
{
    public class MibTreeNode : TreeNode
    {
        public int VariableClass;

        public string OidPath;

        public string ChildOid;

        public string Syntax;

        public string Description;

        public string Indexed;

        public string Access;

        public ArrayList MibDefinitions = new ArrayList();

        public MibTreeNode(string text) : base(text)
        {
        }

        public MibTreeNode(string ParentOidStr, string ChildOidStr, string ChildOidNum, string Syntax, string Description, string Indexed, string Access, string MibDef, int varClass)
        {
            MibDefinitions = new ArrayList();
            MibTreeNode parent = Program.SnmpManForm.FindNodeByTextFromRoot(ParentOidStr);
            if(parent == null)
			{
                ErrorLogger.LogError("TV_MibTreeAddItem cannot find in MibTree: " + ParentOidStr);
                return;
            }
            // If the parent already has a child with the same ChildOid, the constructor returns
            // with this node left out of the tree, as it also does when no parent is found.
            foreach (MibTreeNode child in parent.Nodes)
			{
                if(child.ChildOid == ChildOidStr)
					return;
            }
            OidPath = parent.OidPath;
            if(ParentOidStr != "")
				OidPath += '.';
            OidPath = OidPath + ChildOidNum;
            ChildOid = ChildOidStr;
            this.Syntax = Syntax;
            this.Description = Description;
            this.Indexed = Indexed;
            VariableClass = varClass;
            this.Access = Access;
            MibDefinitions.Add(MibDef);
            Text = ChildOidStr;
            parent.Nodes.Add(this);
        }
    }
}
