#region namespaces

using System.Collections;
using BradeVel.IODriver.Library;
using Ixxat.BrickInterop.CanOpen;
using norlatia.CoBrickWrappers.Misc;
using norlatia.CoBrickWrappers.ThreadGuarding;
using norlatia.Exceptions;
using norlatia.IOWindowItems;
using norlatia.Misc;
using System;

#endregion

namespace norlatia.CoBrickWrappers.CoBrickNode
{
    /// <summary>
    /// Explains why a node is absent: either no EDS or incompatible EDS. 
    /// </summary>
    internal class EmptyNode : NodeWrapper
    {
        #region Member variables

        private Exception m_Exception;

        #endregion Member variables

        /// <summary>
        /// Create a stub for a node defined in the current configuration whose EDS is missing.
        /// </summary>
        /// <param name="node">access the CAN node </param>
        /// <param name="pOwner">Back reference to owner</param>
        /// <param name="ulNodeID">The permanent ID</param>
        public EmptyNode(ref GuardedNode node, ProjectWrapper pOwner, ushort ulNodeID)
            : base(pOwner)
        {
            m_ThisNode = node;
            m_NodeID = ulNodeID;
            object di;
            // The catalog key is read from the general device info, because it is still available
            // when the EDS itself is missing or unusable.
            node.GetDeviceInfo(DeviceInfoKind.DevInfo_General, out di);
            DeviceInfoGeneral devInfo = (DeviceInfoGeneral)di;
            m_EDS_Key = devInfo.bstrDeviceCatalogKey;
            m_NodeSetting = new NodeSettings(this);
            // Settings are initialized against the project's master so that the stub keeps the
            // stored recovery configuration.
            m_NodeSetting.Init(pOwner.p_Master, true);
        }

        /// <summary>
        /// Create a stub for a node defined in the current configuration whose EDS is missing.
        /// </summary>
        /// <param name="node">access the CAN node </param>
        /// <param name="pOwner">Back reference to owner</param>
        /// <param name="ulNodeID">The permanent ID</param>
        /// <param name="exception">The reason why the EDS could not be used</param>
        public EmptyNode(ref GuardedNode node, ProjectWrapper pOwner, ushort ulNodeID, Exception exception)
            : base(pOwner)
        {
            // Stored so that p_NodeNameForAssignedSlaveGrid can tell why the EDS could not be
            // used.
            m_Exception = exception;
            m_ThisNode = node;
            m_NodeID = ulNodeID;
            object di;
            node.GetDeviceInfo(DeviceInfoKind.DevInfo_General, out di);
            DeviceInfoGeneral devInfo = (DeviceInfoGeneral)di;
            m_EDS_Key = devInfo.bstrDeviceCatalogKey;
            m_NodeSetting = new NodeSettings(this);
            m_NodeSetting.Init(pOwner.p_Master, true);
        }
        #region Accessors

        public Exception p_Exception
        {
            set
            {
                m_Exception = value;
            }
        }
        public override string p_NodeNameForAssignedSlaveGrid
        {
            get
            {
                string strFormat = "{0}: {1}";
                // An EDS consistency failure takes precedence over a load error; any other
                // exception, or none, is reported as "not registered".
                if (m_Exception is EDS_ConsystencyException)
                {
                    return string.Format(strFormat, p_NodeName, StringTbl.NET_EDS_INCONSISTENT);
                }
                if (m_Exception is System.Runtime.InteropServices.COMException)
                {
                    return string.Format(strFormat, p_NodeName, StringTbl.NET_EDS_LOADERROR);
                }

                return string.Format(strFormat, p_NodeName, StringTbl.NET_EDS_NOT_REG);
            }
        }

        public override string p_NodeName
        {
            get
            {
                // The name comes from the catalog key, not from the EDS, since no usable EDS is
                // loaded for this node.
                return string.Format(StringTbl.NET_EDS_MISSING, m_EDS_Key);
            }
        }
        #endregion Accessors

        /// <summary>
        /// Create empty PDOs from the tree of the config tool.
        /// The parameter exist only to overwrite the base method
        /// </summary>
        /// <param name="pIodTreeNode">Pair (wrapper + node) is constructed from this node</param>
        /// <param name="pErrorInfos">Unused</param>
        public override void ReloadChildren(IOTreeNode pIodTreeNode, ErrorInfoCoBricks pErrorInfos)
        {
            if (pIodTreeNode.Children == null)
            {
                return; // A slave has nether SDOs nor PDOs: no action.
            }
            // Terminal numbers run on across all PDOs of this node: each PDO starts where the
            // previous one stopped, e.g. PDO A with 3 terminals gives 0..2 and PDO B then starts
            // at 3.
            ushort ulTerminalNoInNode = 0;
            foreach (IOTreeNode childIt in pIodTreeNode.Children)
            {
                IODPDO dpdo = childIt.Data as IODPDO;
                PDOWrapper pdo = new EmptyPDO(this, dpdo.ID);

                dpdo.SetConfigToolNode(pdo, childIt);

                m_Children.Add(pdo);

                // During adding the child node to the branch of the CAN bus structure:
                if (childIt.Children != null && childIt.Children.Length > 0) // Add terminals... 
                {
                    pdo.m_NextTerminalNo = ulTerminalNoInNode;
                    pdo.ReloadChildren(childIt, pErrorInfos);
                    ulTerminalNoInNode = pdo.m_NextTerminalNo;
                }
            }
        }


        /// <summary>
        /// Assigns the EmptyNodes as copies to the nodes the cloned odValves.
        /// This method will be overwritten in derived classes which to be cloned contain pointers to other EmptyNodes.
        /// This is necessary since the pointers have to be re-connected after cloning all objects. In theory it is not necessary to reload all EmptyNodes 
        /// but here it is better, safer and simplier. Other derived EmptyNodes must not contain connections to other EmptyNodes so this method does not to be overwritten. 
        /// Otherwise the method will throw an exception.
        /// </summary>
        /// <param name="pParent">The owner of the cloned object</param>
        /// <returns>A copy of the object. NOTE: with "this" the object will be unloaded from the LM  </returns>
        public override CoBrickWrapperNode Clone(CoBrickWrapperNode pParent)
        {
            // MemberwiseClone shares references, so settings, node data and the child list are
            // replaced below to keep the clone from sharing them with the original.
            EmptyNode pNewNode = MemberwiseClone() as EmptyNode;
            pNewNode.m_NodeSetting = p_NodeSetting.Clone(pNewNode);
            if (m_IODNodeData != null)
            {
                pNewNode.m_IODNodeData = m_IODNodeData.Clone() as IODNodeBase;
                pNewNode.m_IODNodeData.AttachConfigToolNode(pNewNode);
            }
            // The shallow copy still points to the old parent; without this line the clone would
            // hang under the wrong owner.
            pNewNode.m_Parent = pParent; // Essential
            pNewNode.m_Children = new ArrayList(m_Children.Count);
            foreach (PDOWrapper pdo in m_Children)
            {
                CoBrickWrapperNode pdoClone = pdo.Clone(pNewNode);
                // must also be copied
                pNewNode.m_Children.Add(pdoClone);
            }

            // Re-sorts the cloned children so later binary searches on them stay valid.
            pNewNode.RefreshChildren(true);

            return pNewNode;
        }

        /// <summary>
        /// Normally with lookup, but this node has no map entries, so ignore this.
        /// </summary>
        /// <param name="bRecursive">Resolve with children</param>
        public override void RefreshChildren(bool bRecursive)
        {
            ushort terminalNo = 0;
            foreach (PDOWrapper pdo in m_Children)
            {
                if (bRecursive)
                {
                    pdo.m_NextTerminalNo = terminalNo;
                    pdo.RefleshChildren();
                    terminalNo = pdo.m_NextTerminalNo;
                }
            }
            // Sorting is required because TakeOver locates PDOs with BinarySearch, which depends
            // on sorted order.
            m_Children.Sort();
        }

        /// <summary>
        /// Moves the stored configuration of this stub onto a real node loaded from its EDS. Throws
        /// if a stored PDO is missing or disabled on the real node, or if the enabled PDO counts
        /// differ.
        /// </summary>
        public void TakeOver(NodeWrapper pNode)
        {
            IODSlave dSlave = m_IODNodeData as IODSlave;

            pNode.p_AliasName = dSlave.p_Alias;

            m_IODNodeData.InitByConfigToolNode(pNode);

            foreach (EmptyPDO epdo in m_Children)
            {
                // BinarySearch requires p_AllPDOs to be sorted in the same order as EmptyPDO
                // compares.
                int index = pNode.p_AllPDOs.BinarySearch(epdo);
                if (index < 0) // Invalid PDO number
                {
                    throw new MissingNodeInRecovery(pNode, epdo);
                }

                // The found node in the EDS      
                PDOWrapper pdo = pNode.p_AllPDOs[index] as PDOWrapper;
                if (pdo.p_Enabled)
                {
                    epdo.TakeOver(pdo);
                    pNode.p_Children.Add(pdo);
                }
                else // PDO in configtool p found in PDOs of Node n but switched off.
                {
                    throw new NodeStateDiffersInRecovery(pdo, epdo);
                }
            }

            // Every stored PDO was matched above, so a count mismatch means the real node has
            // extra children that the stored configuration does not know.
            if (m_Children.Count != pNode.p_Children.Count)
            // pErrorInfos are enabled PDOs in the config tool which are not in the PDOs of Node n
            {
                throw new NodeStateDiffersInRecovery(pNode, this);
            }
        }
    }
}
