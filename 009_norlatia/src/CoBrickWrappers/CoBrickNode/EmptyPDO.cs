#region namespaces

using BradeVel.IODriver.Library;
using Ixxat.BrickInterop.CanOpen;
using norlatia.CoBrickWrappers.Misc;
using norlatia.CoBrickWrappers.ThreadGuarding;
using norlatia.Exceptions;
using norlatia.IOWindowItems;

#endregion

namespace norlatia.CoBrickWrappers.CoBrickNode
{
    /// <summary>
    /// This class is node does not depend on an EDS, but constructs it own MapObjects and Terminals from
    /// the information of the config tool.
    /// </summary>
    internal class EmptyPDO : PDOWrapper
    {
        #region m_Index

        private ushort m_IOD_ID;
        #endregion m_Index

        /// <summary>
        /// Create PDO dummy object from  configuration data of the config tool.
        /// </summary>
        /// <param name="pOwner">Parent object</param>
        /// <param name="ulID">Identifying number </param>
        public EmptyPDO(NodeWrapper pOwner, int ulID)
            : base(pOwner)
        {
            // The ID is truncated to 16 bits; bit 0x200 marks direction and the low byte is the
            // PDO number.
            m_IOD_ID = (ushort)ulID;
        }

        #region Accessors

        public override ushort p_NodeID
        {
            get
            {
                return m_IOD_ID;
            }
        }

        public override string p_NodeName
        {
            get
            {
                // Only the low byte numbers the PDO, e.g. ID 0x205 gives "RPDO5".
                return (p_IsInNotOut ? "R" : "T") + "PDO" + (m_IOD_ID & 0xFF).ToString();
            }
        }


        public override bool p_IsInNotOut
        {
            get
            {
                return (m_IOD_ID & 0x200) != 0;
            }
        }
        #endregion Accessors

        /// <summary>
        /// Create empty MapObjects from the tree of the config tool. The MapObject child objects (Terminals) are also created.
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
            foreach (IOTreeNode childIt in pIodTreeNode.Children)
            {
                IODTerminal iodTerminal = childIt.Data as IODTerminal;
                EmptyMappedObject currMappedObj;
                // Terminals must arrive ordered by map-object index (p_LvlInfo[2]): an index equal
                // to the count opens a new map object, an index equal to the last one adds to it,
                // and any gap or step back throws.
                if (m_MappedObjects.Count == iodTerminal.p_LvlInfo[2])
                {
                    currMappedObj = new EmptyMappedObject(iodTerminal, this, m_MappedObjects.Count);
                    m_MappedObjects.Add(currMappedObj);
                }
                else if (m_MappedObjects.Count - 1 == iodTerminal.p_LvlInfo[2])
                {
                    currMappedObj = m_MappedObjects[m_MappedObjects.Count - 1] as EmptyMappedObject;
                }
                else  // Sequence is wrong.
                {
                    throw new LogicError(iodTerminal, m_MappedObjects);
                }

                // Create new "Terminal" node.
                CanTerminal terminal = new EmptyTerminal(this, currMappedObj, iodTerminal);
                currMappedObj.p_Children.Add(terminal);
                // Continues the node-wide numbering handed over by EmptyNode through
                // m_NextTerminalNo.
                terminal.p_TerminalNoInNode = m_NextTerminalNo++;

                // Bind the Terminal with the TreeNode provided by the config tool (childIt).
                iodTerminal.SetConfigToolNode(terminal, childIt);

                m_Children.Add(terminal); // from node children to child children
            }
        }

        public void TakeOver(PDOWrapper pPDO)
        {
            m_IODNodeData.InitByConfigToolNode(pPDO);

            // Sorted first so that BinarySearch below can find the map objects.
            pPDO.p_MappedObjects.Sort();
            foreach (EmptyMappedObject mapObject in m_MappedObjects)
            {
                // The order of map objes in an PDO matters:
                int index = pPDO.p_MappedObjects.BinarySearch(mapObject);
                if (index < 0) // Invalid PDO number
                {
                    throw new MissingNodeInRecovery(pPDO, mapObject);
                }

                MappedObjectWrapper moEDS = pPDO.p_MappedObjects[index];
                mapObject.TakeOver(moEDS);

                // Terminals of the real map object become children of the real PDO after the
                // stored data was applied to them.
                pPDO.p_Children.AddRange(moEDS.p_Children);
            }

            // Any non-static real map object left without terminals has no counterpart in the
            // stored configuration.
            foreach (MappedObjectWrapper moEDS in pPDO.p_MappedObjects)
            {
                if ((moEDS.p_Children.Count == 0) && !(moEDS is StaticMappingObjectWrapper))
                {
                    throw new TooManyNodeInRecovery(moEDS);
                }
            }
        }
    }
}
