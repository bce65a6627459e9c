/*
 * Rebuilds a TreeView for one node's PDOs. The root is labelled with the node name and holds Input
 * and Output group nodes; PDOs sit under the groups and each PDO's mapped objects under it. Update
 * clears the view and rebuilds everything from the list passed in. The root's Tag holds the
 * NodeWrapper and the group Tags hold the NODE_INPUT or NODE_OUTPUT strings, so callers can tell
 * tree levels apart by Tag.
 */
using System.Windows.Forms;
using norlatia.CoBrickWrappers.Misc;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
    public class TreeViewUpdate
    {
        public const string NODE_INPUT = "NODE_INPUT";
        public const string NODE_OUTPUT = "NODE_OUTPUT";

        protected TreeView m_View;
        protected NodeWrapper m_Owner;
        protected string m_RootNodeLabel;
        public TreeViewUpdate(TreeView pView, NodeWrapper pOwner)
        {
            m_View = pView;
            m_Owner = pOwner;
            // The label is captured once, so later renames of the node do not appear until a new
            // instance is made.
            m_RootNodeLabel = pOwner.p_NodeName;
        }

        public void Update(System.Collections.ArrayList pPdos)
        {
            m_View.Nodes.Clear();

            TreeNode rootNode = new TreeNode(m_RootNodeLabel);
            TreeNode outputNodeLv1 = new TreeNode(StringTbl.SL_DLG_Output);
            TreeNode inputNodeLv1 = new TreeNode(StringTbl.SL_DLG_Input);
            outputNodeLv1.Tag = NODE_OUTPUT;
            inputNodeLv1.Tag = NODE_INPUT;

            rootNode.Tag = m_Owner;//If any change of this tag
            //code for movedown &moveup button disable will fail.

            outputNodeLv1.Nodes.Clear();
            inputNodeLv1.Nodes.Clear();

            // The foreach casts each element, so anything that is not a PDOWrapper throws
            // InvalidCastException.
            foreach (PDOWrapper aPdo in pPdos)
            {
                TreeNode aPDONodeLv2 = new TreeNode();
                // Mapped-object nodes are created before InitTreeNode, which looks for them to set
                // their labels and colours.
                NodeLv3Update(aPDONodeLv2, aPdo);
                aPdo.InitTreeNode(aPDONodeLv2);
                // PDOs with bIsInNotOut set go under the Output group and all others under Input.
                if (aPdo.p_PDOInfo.bIsInNotOut)
                {
                    outputNodeLv1.Nodes.Add(aPDONodeLv2);
                }
                else
                {
                    inputNodeLv1.Nodes.Add(aPDONodeLv2);
                }
            }
            // Input is added before Output, so it is shown first.
            rootNode.Nodes.Add(inputNodeLv1);
            rootNode.Nodes.Add(outputNodeLv1);
            m_View.Nodes.Add(rootNode); 
           
        }

        private void NodeLv3Update(TreeNode pLv2Node, PDOWrapper pPdo)
        {
            // Cleared so a reused node gets exactly one child per mapped object, in list order.
            pLv2Node.Nodes.Clear();
            TreeNode mapObjLv3;
            foreach (MappedObjectWrapper mappedObj in pPdo.p_MappedObjects)
            {
                mapObjLv3 = new TreeNode();
                mappedObj.InitTreeNode(mapObjLv3);
                pLv2Node.Nodes.Add(mapObjLv3);
            }
        }
    }
}
