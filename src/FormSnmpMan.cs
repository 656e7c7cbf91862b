/*
 * Provides a dialog that browses a MIB tree and walks an SNMP agent one reply at a time.
 * PopulateMibTree adds a root node, asks each loaded MIB file to load, and shows the node count in
 * the group title. Selecting a node fills the detail boxes from it and puts its OID path in
 * textBoxObj. Get next resets mIndex and calls LoadResponses, which sends a request for that
 * object id and instance. Each reply is passed to the form thread, appended to the responses box,
 * and used to select the matching node and set the next instance; this repeats until the requested
 * number of replies is reached.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Lanneria
{
  /// <summary>
  /// Summary description for FormSnmpMan.
  /// </summary>
  public partial class FormSnmpMan : FormExplainOkCancel
  {
    /// <summary>
    /// Counts replies in the current Get next run; HandleResponse increments it and sends another
    /// request while it is below the number in textBoxRqsts.
    /// </summary>
    private int mIndex;
    /// <summary>
    /// Replaced on every LoadResponses call; HandleResponse reads the reply and any error from this
    /// latest client.
    /// </summary>
    private SnmpClient mSnmp;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.TextBox textBoxObj;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox textBoxSyntax;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textBoxAccess;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox textBoxObjectInstance;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox textBoxIndexes;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox textBoxInstance;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox textBoxName;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Splitter splitter2;
    public System.Windows.Forms.GroupBox GroupMibTree;
    private System.Windows.Forms.TextBox textBoxDescription;
    private System.Windows.Forms.Button butMibGetNext;
    private System.Windows.Forms.Label labelRqsts;
    private System.Windows.Forms.TextBox textBoxResponses;
    private System.Windows.Forms.Label labelDescription;
    private System.Windows.Forms.TextBox textBoxRqsts;
    public System.Windows.Forms.TreeView MibTree;
    private System.Windows.Forms.Label label7;

    private bool isWriting = false;

    /// <summary>
    /// Holds the object id of the latest reply, from which the next instance is cut.
    /// </summary>
    private string strInstance = "0";

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public FormSnmpMan()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    public void PopulateMibTree()
    {
      MibTree.BeginUpdate();
      // This root is where FindNodeByOid starts and what FindNodeByTextFromRoot returns for an
      // empty name.
      MibTree.Nodes.Add(new MibTreeNode("Mib Tree"));
      for (int i = 0; i < MibFile.Instances.Count; i++)
        ((MibFile) MibFile.Instances[i]).LoadFile();

      MibTree.ExpandAll();
      MibTree.EndUpdate();

      // Selecting the root raises MibTree_AfterSelect, so the detail boxes start out showing it.
      MibTree.SelectedNode = MibTree.Nodes[0];
      GroupMibTree.Text = "Mib Tree : (" + CountObjects().ToString() + " objects)";
    }

    /// <summary>
    /// Counts every node, the root included: one for each top-level node plus all of its
    /// descendants, e.g. a root with two children that each have one child gives 5.
    /// </summary>
    private int CountObjects()
    {
      int count = 0;
      foreach(MibTreeNode tn in MibTree.Nodes)
      {
        count++;
        count = CountChildNodes(tn, count);
      }
      return count;
    }

    /// <summary>
    /// Threads the running total through the recursion: it adds one for each child, recurses into
    /// that child with the new total, and returns the total after the whole subtree.
    /// </summary>
    public int CountChildNodes(MibTreeNode tn, int aCount)
    {
      foreach(object tmp in tn.Nodes) {aCount = CountChildNodes((MibTreeNode)tmp, aCount + 1);}

      return aCount;
    }

    /// <summary>
    /// Walks down from the root one OID component at a time, e.g. "1.3.6" is searched as "1", then
    /// "1.3", then "1.3.6". At each level it takes the child whose OidPath equals the prefix. When
    /// the current node has no children or no child matches, it returns the deepest node matched so
    /// far, so a reply that carries an instance suffix lands on the object node.
    /// </summary>
    public TreeNode FindNodeByOid(string aOid)
    {
      MibTreeNode node = null;
      MibTreeNode tn = (MibTreeNode)MibTree.Nodes[0];

      string aux = "";
      string oid = aOid + ".";

      int point = oid.IndexOf(".");
      while (point != -1)
      {
        // aux collects the consumed components with their dots, and oid keeps the rest; the dot
        // appended above makes the last component end in a dot too.
        aux += oid.Substring(0, point+1);
        oid = oid.Remove(0, point+1);
        point = oid.IndexOf(".");
        string search = aux.Substring(0, aux.Length - 1);

        node = (MibTreeNode)tn.FirstNode;
        // A leaf was reached, so the remaining components are the instance part.
        if (node == null)
          return tn;

        // Matches the child whose OidPath is the prefix built so far.
        while (node != null && node.OidPath != search)
          node = (MibTreeNode)node.NextNode;

        // Mismatched oids. Stop searching
        if (node == null)
          return tn;

        tn = node;
      }

      return node;
    }

    /// <summary>
    /// Searches each top-level tree depth first by display text; returns null when no node matches.
    /// </summary>
    public MibTreeNode FindNodeByTextFromRoot(string aName)
    {
      if (aName == "")
        return (MibTreeNode)MibTree.Nodes[0];
      else
        foreach(MibTreeNode node in MibTree.Nodes)
        {
          MibTreeNode tmp = FindNodeByText(node, aName);
          if (tmp != null) return tmp;
        }
      return null;
    }

    /// <summary>
    /// Checks the node itself before its children, in tree order, so the first match in preorder
    /// wins.
    /// </summary>
    public MibTreeNode FindNodeByText(MibTreeNode aNode, string aName)
    {
      if (aNode.Text == aName)
        return aNode;
      else
        foreach(MibTreeNode node in aNode.Nodes)
        {
          MibTreeNode tmp = FindNodeByText(node, aName);
          if (tmp != null) return tmp;
        }
      return null;
    }

    private void butGetOnClick(object sender, System.EventArgs e)
    {
      try
      {
        // Only a valid number of objects starts a run, and mIndex restarts at zero so the full
        // count is requested.
        if (RatioValidator.IsValidRatio(textBoxRqsts))
        {
          mIndex = 0;
          LoadResponses();
        }
      }
      catch (Exception ex)
      {
        ErrorLogger.LogError(ex);
      }
    }

    /// <summary>
    /// Returns without sending when there is no current annotation or host. Otherwise it targets
    /// port 161 at the host's label text, using the object id and instance boxes and the community
    /// string and SNMP version of the annotation that owns the host. Of the four callbacks, only
    /// HandleResponseOnFormThread does anything here; the other three handlers are empty.
    /// </summary>
    private void LoadResponses()
    {
      Annotation current = Annotation.GetCurrent();
      if (current == null)
        return;

      HostItem host = HostItem.Current;
      if (host == null)
        return;

      mSnmp = new SnmpClient(host.LabelText(), 161, textBoxObj.Text, textBoxInstance.Text, BerEncoder.ContextSpecific1,
        ((Annotation) host.Owner).CommunityString, ((Annotation) host.Owner).SnmpVersion);
      SnmpClient snmp = mSnmp;
      VoidCallback ok = new VoidCallback(OnRequestStarted);
      VoidCallback fail = new VoidCallback(OnRequestCompleted);
      snmp.Fire(ok, fail, new VoidCallback(HandleResponseOnFormThread), new VoidCallback(OnRequestAborted));
    }

    /// <summary>
    /// The reply arrives on a socket thread; HandleResponse updates the controls on the form's
    /// thread.
    /// </summary>
    private void HandleResponseOnFormThread()
    {
      BeginInvoke(new VoidCallback(HandleResponse));
    }

    public void HandleResponse()
    {
      try
      {
        TextUtils.LimitLines(textBoxResponses);

        strInstance = mSnmp.Pdu.ObjectId;

        textBoxResponses.Text = textBoxResponses.Text + mSnmp.Pdu.ObjectId + " : " + mSnmp.Pdu.Value;

        if (mSnmp.GetLastError() != "")
          textBoxResponses.Text = textBoxResponses.Text + " (Error: " + mSnmp.GetLastError() + ")";

        textBoxResponses.Text = textBoxResponses.Text + Constants.CrLf;

        textBoxResponses.Select(textBoxResponses.Text.Length, 1);
        textBoxResponses.ScrollToCaret();

        // Selecting the node raises MibTree_AfterSelect, which rewrites textBoxObj with its
        // OidPath; e.g. a reply "1.3.6.1.2.1.1.1.0" on node "1.3.6.1.2.1.1.1" leaves instance "0"
        // for the next request.
        MibTree.SelectedNode = FindNodeByOid(strInstance);
        MibTreeNode focusedNode = (MibTreeNode)MibTree.SelectedNode;

        // Selecting the node put its OID path in textBoxObj; the part after that path and its dot
        // is the instance for the next request.
        textBoxInstance.Text = strInstance.Substring(focusedNode.OidPath.Length + 1);

        mIndex++;

        // The count box is parsed again on each reply. A parse failure is logged by the catch and
        // ends the run.
        if (mIndex < System.Convert.ToInt16(textBoxRqsts.Text))
          LoadResponses();
      }
      catch (Exception e) { ErrorLogger.LogError(e); }

    }

    /// <summary>
    /// Passed to SnmpClient.Fire in LoadResponses but does nothing.
    /// </summary>
    public void OnRequestStarted()
    { }

    public void OnRequestCompleted()
    { }

    public void OnRequestAborted()
    { }

    private void checkBoxActivateOidOnChecked(Object sender, System.EventArgs e)
    {
      isWriting = true;
    }

    /// <summary>
    /// Checks the count when the box loses focus; the result is not used, and an exception is only
    /// logged.
    /// </summary>
    private void textBoxRqsts_Leave(object sender, System.EventArgs e)
    {
      try
      {
        RatioValidator.IsValidRatio(textBoxRqsts);
      }
      catch (Exception ex)
      {
        ErrorLogger.LogError(ex);
      }
    }

    //------------------------
    // Events on controls
    //------------------------
    public override void buttonOk_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Hands the chosen object id and instance to the monitor form. If this throws, the error
        // is logged and the dialog stays open.
        Program.SnmpMonitorForm.InstanceTextBox.Text = textBoxInstance.Text;
        Program.SnmpMonitorForm.ObjectIdTextBox.Text = textBoxObj.Text;
        base.Close();
      }
      catch (Exception ex)
      {
        ErrorLogger.LogError(ex);
      }
    }

    /// <summary>
    /// Shows the selected object; its OID path is the object id that Get next and OK use.
    /// </summary>
    private void MibTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      MibTreeNode node = (MibTreeNode)e.Node;
      textBoxObj.Text = node.OidPath;
      textBoxName.Text = node.Text;
      textBoxSyntax.Text = node.Syntax;
      textBoxAccess.Text = node.Access;
      textBoxIndexes.Text = node.Indexed;
      // Uses the current instance text, e.g. path "1.3.6.1.2.1.1.1" with instance "0" shows
      // "1.3.6.1.2.1.1.1.0".
      textBoxObjectInstance.Text = node.OidPath + "." + textBoxInstance.Text;
      // Shows only the first definition, or nothing when the node has none.
      textBoxMibDefinition.Text = node.MibDefinitions.Count > 0 ? (string)node.MibDefinitions[0] : "";
      textBoxDescription.Text = node.Description;
    }

    private void textBoxMibDefinition_TextChanged(object sender, System.EventArgs e)
    { }

    /// <summary>
    /// Each GotFocus handler from here on shows a fixed help text for its control.
    /// </summary>
    private void textBoxMibDefinition_GotFocus(object sender, System.EventArgs e)
    {
      ShowExplanation("The Mib definition that defines this object.");
    }

    private void textBoxRqsts_GotFocus(object sender, System.EventArgs e)
    {
      // Shows the help text only while the count is valid, and an error otherwise.
      if (RatioValidator.IsValidRatio(textBoxRqsts)) ShowExplanation("Get the next number of objects.");
      else ShowError("The 'number of objects' field contains an invalid value.");
    }

    private void labelRqsts_GotFocus(object sender, System.EventArgs e)
    {
      ShowExplanation("Number of objects to retrieve. Integer number >0 and <= 100.");
    }

    private void textBoxObj_GotFocus(object sender, System.EventArgs e)
    {
      ShowExplanation("The Id of the selected object.");
    }

    private void textBoxSyntax_GotFocus(object sender, System.EventArgs e)
    {
      ShowExplanation("The syntax of this object.");
    }

    private void textBoxAccess_GotFocus(object sender, System.EventArgs e)
    {
      ShowExplanation("The access attribute of the selected object.");
    }

    private void textBoxIndexes_GotFocus(object sender, System.EventArgs e)
    {
      ShowExplanation("The indexes of the selected object.");
    }

    private void textBoxName_GotFocus(object sender, System.EventArgs e)
    {
      ShowExplanation("The name of the selected object.");
    }

    private void textBoxObjectInstance_GotFocus(object sender, System.EventArgs e)
    {
      ShowExplanation("The instance of the selected object.");
    }

    private void treeViewMibTree_GotFocus(object sender, System.EventArgs e)
    {
      ShowExplanation("The Mib tree containing all loaded Snmp objects.");
    }

    private void textBoxDescription_GotFocus(object sender, System.EventArgs e)
    {
      ShowExplanation("The description of the selected object.");
    }

    private void labelResult_GotFocus(object sender, System.EventArgs e)
    {
      ShowExplanation("The Snmp responses when a object is selected in the Mib tree or when the Get next button is clicked.");
    }
  }
}
