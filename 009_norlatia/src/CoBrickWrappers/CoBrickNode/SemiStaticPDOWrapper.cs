/*
 * Wraps one PDO whose mapping entries are fixed, where only the number of active entries, stored
 * in subindex 0 of the mapping object, can change. The constructor derives the mapping object's
 * index and loads every entry, enabling only those below the current count. ChangeMapping moves
 * that count and drops terminals of entries that fall out. RefleshChildren then rebuilds and
 * renumbers terminals for the enabled entries. The count in m_CurrentNumObject and the value
 * written to m_CanObject are kept in step by most methods that change either.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BradeVel.IODriver.Library;
using Ixxat.BrickInterop;
using System.Windows.Forms;
using System.Drawing;
using Ixxat.BrickInterop.CanOpen;
using norlatia.CoBrickWrappers.Misc;
using norlatia.Exceptions;

namespace norlatia.CoBrickWrappers.CoBrickNode
{
    public class SemiStaticPDOWrapper : PDOWrapper
    {

        /// <summary>
        /// Number of leading mapping entries in use; entries with an index below it are enabled.
        /// </summary>
        private int m_CurrentNumObject;
        public int p_CurrentNumObject
        {
            get
            {
                return m_CurrentNumObject;
            }
        }

        /// <summary>
        /// Subindex 0 of the PDO mapping object, whose value is the active entry count.
        /// </summary>
        protected CANObjectWrapper m_CanObject;



        public override void Reset()
        {
            base.Reset();
            // Writes the kept count back to the CAN object after the base reset.
            m_CanObject.p_ObjValue = m_CurrentNumObject.ToString();
        }


        public override LvlInfo p_LvlInfo
        {
            get
            {
                // Index 0 is the parent node ID, index 1 this PDO's ID, and the count is truncated
                // to a byte.
                return new LvlInfo()
                {
                    [0] = p_Parent.p_NodeID,
                    [1] = p_NodeID,
                    p_ChildrenCount = (byte)m_CurrentNumObject
                };
            }
        }


        private void GetStaticObjects()
        {
            // Saves the current count, then sets the object's value to its constraint maximum
            // while the mapping is read, and restores the saved count at the end.
            m_CurrentNumObject = (int)m_CanObject.p_ObjValui;
            byte lNumOfChildren = (byte)m_CanObject.GetConstraint().MaxInSigned64;
            m_CanObject.p_ObjValue = lNumOfChildren.ToString();

            m_MappedObjects.Clear();
            Object lResult = null;
            try
            {
                m_OwnerNode.p_ComObj.GetPdoMapping(m_PdoInfo, out lResult);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // A COM failure while reading the mapping surfaces as a PDO_GetObjectFailure for
                // this PDO.
                throw new PDO_GetObjectFailure(this);
            }
            Array pObjectArray = (Array)lResult;
            int lSize = pObjectArray.GetLength(0);
            for (int i = 0; i < lSize; ++i)
            {
                StaticMappingObjectWrapper lObjectWrapper = new StaticMappingObjectWrapper(new CANObjectWrapper(p_Parent as NodeWrapper, (ObjectIndex)pObjectArray.GetValue(i)), this, i);
                m_MappedObjects.Add(lObjectWrapper);
                // With a count of 3 and 8 returned entries, entries 0 to 2 are enabled and 3 to 7
                // stay disabled.
                if (m_CurrentNumObject > i)
                {
                    lObjectWrapper.p_IsEnabled = true;
                }
            }
            m_CanObject.p_ObjValue = m_CurrentNumObject.ToString();
        }

        public override bool IfObjectAlreadyMapped(MappedObjectWrapper pMapObject)
        {
            // A disabled PDO never reports a conflict.
            if (!m_PdoInfo.bIsEnabled)
                return false;
            foreach (StaticMappingObjectWrapper item in m_MappedObjects)
            {
                // A conflict is another enabled entry here with the same main index and subindex;
                // the reference check skips the queried object itself.
                if (item.p_OBJEDS.dwMainIndex == pMapObject.p_OBJEDS.dwMainIndex
                && item.p_OBJEDS.dwSubIndex == pMapObject.p_OBJEDS.dwSubIndex
                && ((object)pMapObject != (object)item) && item.p_IsEnabled)
                    return true;
            }
            return false;
        }

        protected override void RegisterTerminals(MappedObjectWrapper pMappedObj)
        {
            m_Children.AddRange(pMappedObj.p_Children);
        }

        public CANObjectWrapper p_CanObject
        {
            get
            {
                return m_CanObject;
            }
        }

        public override bool p_Enabled
        {
            get
            {
                return base.p_Enabled;
            }
            set
            {
                // Copies the current communication parameters with only the enabled flag replaced,
                // and applies them through p_PdoCommPar; the checks below read m_PdoInfo after
                // that assignment.
                PdoCommPar lPdoCommParam = new PdoCommPar();
                lPdoCommParam.bIsEnabled = value;
                lPdoCommParam.bIsInNotOut = m_PdoInfo.bIsInNotOut;
                lPdoCommParam.wEventTimer = m_PdoInfo.wEventTimer;
                lPdoCommParam.wInhibitTime = m_PdoInfo.wInhibitTime;
                lPdoCommParam.wPDOno = m_PdoInfo.wPDOno;
                lPdoCommParam.wPDOTransmissionType = m_PdoInfo.wPDOTransmissionType;
                p_PdoCommPar = lPdoCommParam;

                if (!m_PdoInfo.bIsEnabled)
                {
                    // Terminals lose their IO node data before the base setter runs.
                    foreach (CanTerminal lTerm in m_Children)
                    {
                        lTerm.p_IODNodeData = null;
                    }
                }
                base.p_Enabled = value;

                if (!m_PdoInfo.bIsEnabled)
                {
                    foreach (StaticMappingObjectWrapper Mo in m_MappedObjects)
                    {
                        Mo.p_IsEnabled = false;
                    }
                }
                else
                {
                    // Only the first m_CurrentNumObject entries are switched back on; the rest
                    // keep their state.
                    for (int iChildIndex = 0; iChildIndex < m_MappedObjects.Count; iChildIndex++)
                    {
                        StaticMappingObjectWrapper mo = m_MappedObjects[iChildIndex] as StaticMappingObjectWrapper;
                        if (m_CurrentNumObject > iChildIndex)
                        {
                            mo.p_IsEnabled = true;
                        }
                    }                   
                }
            }
        }

        public override void InitTreeNode(TreeNode pTreeNode)
        {
            pTreeNode.Text = p_NodeName;
            // Disabled PDOs are drawn gray; a child entry is also gray when it or the PDO is
            // disabled.
            pTreeNode.ForeColor = (p_PDOInfo.bIsEnabled) ? Color.Black : Color.Gray;
            pTreeNode.Tag = this;
            pTreeNode.Nodes.GetEnumerator();
            foreach (TreeNode treeNodeChild in pTreeNode.Nodes)
            {
                StaticMappingObjectWrapper moWrapper = treeNodeChild.Tag as StaticMappingObjectWrapper;
                if (moWrapper != null)
                {
                    moWrapper.InitTreeNode(treeNodeChild);
                    treeNodeChild.ForeColor = (moWrapper.p_IsEnabled && p_PDOInfo.bIsEnabled ? Color.Black : Color.Gray);
                }
            }
        }

        /// <summary>
        /// Checks the entries that would fall out when the count drops to pNewValue, for example
        /// current 5 and new 2 checks entries 2 to 4; a value at or above the current count checks
        /// nothing and gives false.
        /// </summary>
        public bool CheckIfAssignedVariables(int pNewValue)
        {
            for (int i = pNewValue; (i < m_MappedObjects.Count) && (i < m_CurrentNumObject); ++i)
            {
                if (m_MappedObjects[i].p_IsVarAssigned)
                    return true;
            }
            return false;
        }

        //Returns true if one of object on list is already mapped
        public bool CheckIfAlreadyMappedObjects(int pNewValue)
        {
            // Asks the owning node about each of the first pNewValue entries.
            for(int i = 0; (i<m_MappedObjects.Count) && (i<pNewValue); ++i)
            {
                var obj = m_MappedObjects[i] as StaticMappingObjectWrapper;
                if(m_OwnerNode.IfObjectAlreadyMapped(obj))
                {
                    // On the first conflict the CAN object is set back to the current count before
                    // returning true.
                    m_CanObject.p_ObjValue = m_CurrentNumObject.ToString();
                    return true;
                }
            }
            return false;
        }


        public  void ChangeMapping(int pNewValue)
        {
            // A zero delta returns early and leaves the CAN object and entries untouched.
            int Delta = pNewValue - m_CurrentNumObject;

            if (Delta == 0)
                return;
            m_CanObject.p_ObjValue = pNewValue.ToString();
            for (int i = 0; i < m_MappedObjects.Count; i++)
            {
                StaticMappingObjectWrapper lObjectWrapper = m_MappedObjects[i] as StaticMappingObjectWrapper;
                // For example, going from 4 to 2 keeps entries 0 and 1 enabled and disables
                // entries 2 onward, whose terminals are removed from this node and cleared.
                bool lIsMapped = pNewValue > i;
                lObjectWrapper.p_IsEnabled = lIsMapped;
                if (!lIsMapped)
                {
                    foreach (CoBrickWrapperNode Child in lObjectWrapper.p_Children)
                    {
                        m_Children.Remove(Child);
                    }
                    lObjectWrapper.p_Children.Clear();
                }
            }
            // Terminal numbers are not reassigned here; RefleshChildren does that.
            m_CurrentNumObject = pNewValue;
        }

        public override void RefleshChildren()
        {
            // Numbering starts at m_NextTerminalNo and runs through the enabled entries in order:
            // if it is 10, an entry creating 3 terminals gets 10 to 12, a next entry with 2
            // existing terminals gets 13 and 14, and 15 is stored back.
            UInt16 lTerminalNo = m_NextTerminalNo;
            for (int i = 0; i < m_MappedObjects.Count; ++i)
            {
                StaticMappingObjectWrapper mmo = m_MappedObjects[i] as StaticMappingObjectWrapper;
                if (mmo.p_IsEnabled)
                {
                    // A changed entry drops its terminals so they are created again just below.
                    if (mmo.m_Changed)
                    {
                        foreach (Object Child in mmo.p_Children)
                        {
                            m_Children.Remove(Child);
                        }
                        mmo.p_Children.Clear();
                        mmo.m_Changed = false;
                    }
                    if (mmo.p_Children.Count == 0)
                    {
                        lTerminalNo += mmo.CreateTerminals(lTerminalNo);
                        m_Children.AddRange(mmo.p_Children);
                    }
                    else
                    {
                        foreach (CanTerminal trm in mmo.p_Children)
                        {
                            trm.p_TerminalNoInNode = lTerminalNo++;
                        }
                    }
                }
                else
                {
                    // Disabled entries lose all their terminals, both here and in the entry.
                    foreach (Object Child in mmo.p_Children)
                    {
                        m_Children.Remove(Child);
                    }
                    mmo.p_Children.Clear();
                }
            }
            m_NextTerminalNo = lTerminalNo;
        }

        public override CoBrickWrapperNode Clone(CoBrickWrapperNode pParent)
        {
            SemiStaticPDOWrapper lRes = base.Clone(pParent) as SemiStaticPDOWrapper;
            // The copy gets a cloned CAN object made with the new parent node instead of the
            // original's.
            lRes.m_CanObject = m_CanObject.Clone(pParent as NodeWrapper);
            return lRes;
        }

        public SemiStaticPDOWrapper(NodeWrapper pOwner, PdoInfo pVariant)
            : base(pOwner)
        {
            CANObjectWrapper lCanObject;
            //Calculating CAN Object address
            ushort lTmpObjAdr = (ushort)((pVariant.bIsInNotOut ? 0x1600 : 0x1A00) + pVariant.wPDOno);
            //Create CANObject
            lCanObject = pOwner.GetCANObject(lTmpObjAdr, 0x0);

            // Both fields must be set before GetStaticObjects, which reads them.
            m_PdoInfo = pVariant;
            m_CanObject = lCanObject;
            GetStaticObjects();
        }

        public override void ReloadChildren(IOTreeNode pIodTreeNode, norlatia.CoBrickWrappers.Misc.ErrorInfoCoBricks pErrorInfos)
        {
            base.ReloadChildren(pIodTreeNode, pErrorInfos);

            // After the base reload, entries without terminals get their default presentation.
            foreach (MappedObjectWrapper moWrapper in m_MappedObjects)
            {
                if (moWrapper.p_Children.Count == 0)
                    moWrapper.SetDefaultPresentation();
            }
        }


    }
}
