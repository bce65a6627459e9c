/*
 * Wraps one CANopen PDO of a node: it holds the PdoInfo reported by the owner node's COM object
 * and an ordered list of MappedObjectWrapper entries read from that PDO's mapping.
 * CreatePDOWrapper builds one wrapper per PDO in the owner's PDO list, and each constructor reads
 * the mapping straight away. Edits through p_Enabled, Reset, InsertObject and RemoveObject write
 * the mapping or communication parameters back through the owner's p_ComObj and, for the
 * parameters, re-read the PdoInfo so m_PdoInfo follows the node. ReloadChildren and
 * RefleshChildren fill m_Children with the CanTerminal children of the mapped objects and number
 * them from m_NextTerminalNo.
 */
using System;
using System.Collections;
using norlatia.CoBrickWrappers.Misc;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BradeVel.IODriver.Library;
using norlatia.CoBrickWrappers.ConfigGUI.NodeLevel;
using Ixxat.BrickInterop.CanOpen;
using norlatia.Exceptions;
using norlatia.IOWindowItems;

namespace norlatia.CoBrickWrappers.CoBrickNode
{
    public class PDOWrapper : CoBrickWrapperNode, IObjectMapping
    {
        /// <summary>
        /// ReloadChildren hands out this number and increments it for each terminal.
        /// RefleshChildren starts counting from it and stores the end value back.
        /// </summary>
        public ushort m_NextTerminalNo=0;
        /// <summary>
        /// A position in this list is the object's index inside the PDO.
        /// CanTerminal.p_ObjectIndexInPDO looks objects up by it, and SetObjectsInPDO sends the
        /// objects in this order.
        /// </summary>
        protected List<MappedObjectWrapper> m_MappedObjects = new List<MappedObjectWrapper>();
        protected Ixxat.BrickInterop.CanOpen.PdoInfo m_PdoInfo;

        /// <summary>
        /// Null when the parent is not a NodeWrapper, because of the "as" cast.
        /// </summary>
        protected NodeWrapper m_OwnerNode
        {
            get
            {
                return m_Parent as NodeWrapper;
            }
        }
        public List<MappedObjectWrapper> p_MappedObjects
        {
            get { return m_MappedObjects; }
        }
        #region CoBrickWrapperNode implementation
        public override ushort p_SizeInLGIOInf
        {
            get { return 4; }
        }

        public override LvlInfo p_LvlInfo
        {
            get
            {
                // Slot 0 holds the parent node's ID and slot 1 this PDO's ID (see p_NodeID). The
                // mapped-object count is stored as a byte.
                LvlInfo anInfo = new LvlInfo();
                anInfo[0] = p_Parent.p_NodeID;
                anInfo[1] = p_NodeID;
                anInfo.p_ChildrenCount = (byte)p_MappedObjects.Count;
                return anInfo;
            }
        }
        /// <summary>
        /// Binds each terminal node of the IOD tree to a new CanTerminal under the mapped object at
        /// its p_ObjectIndexInPDO. It checks the index range and that the data types match.
        /// Afterwards RegisterTerminals moves the terminals into m_Children.
        /// </summary>
        public override void ReloadChildren(IOTreeNode pIodTreeNode, ErrorInfoCoBricks pErrorInfos)
        {
            // With no children there is nothing to bind, so the mapped objects and m_Children are
            // left as they are.
            if (pIodTreeNode.Children == null)
            {//This situation should occure on NMT level.
                return;
            }
            
            //Wipeout mapped CAN object
            foreach (MappedObjectWrapper mappedObj in m_MappedObjects)
            {
                mappedObj.Clear();
            }

            foreach (IOTreeNode theTerminalNode in pIodTreeNode.Children)
            {
                IODTerminal theIODTerminal = theTerminalNode.Data as IODTerminal;
                CanTerminal newCanTerminal = new CanTerminal(this, theIODTerminal);
                // Example: with 3 mapped objects, a terminal whose p_ObjectIndexInPDO is 3 has no
                // slot, and MissingMappedObject is thrown.
                if (m_MappedObjects.Count <= newCanTerminal.p_ObjectIndexInPDO)
                {
                    throw new MissingMappedObject(this, newCanTerminal);
                }
                MappedObjectWrapper theMappedObj = m_MappedObjects[newCanTerminal.p_ObjectIndexInPDO];

                if (theMappedObj.p_OBJEDS.dwDataType != theIODTerminal.p_VarTypeInPI)
                {
                    throw new DataTypeMismatch(theMappedObj, newCanTerminal);
                }
                if (theMappedObj.p_Children.Count==0)
                    theMappedObj.p_Presentation = newCanTerminal.p_Presentation;//Assign the very first CanTerminal with binding variable's
                theMappedObj.p_Children.Add(newCanTerminal);//Indespensible addition to gerante the IODTerminal has a mathced CanTerminal
                newCanTerminal.SetParentMappedObject(theMappedObj);

                // m_NextTerminalNo is not reset here, so a second reload keeps numbering upward
                // from where the last one stopped.
                newCanTerminal.p_TerminalNoInNode = m_NextTerminalNo++;
                theIODTerminal.SetConfigToolNode(newCanTerminal, theTerminalNode);
            }

            // Runs only after all terminals are bound, so the empty check in RegisterTerminals
            // sees the final children of each mapped object.
            foreach (MappedObjectWrapper mappedObj in m_MappedObjects)
            {
                RegisterTerminals(mappedObj);
            }
        }

        protected virtual void RegisterTerminals(MappedObjectWrapper pMappedObj)
        {
            // Every mapped object must have received at least one IOD terminal. Otherwise
            // TooManyNodeInEDS is thrown, part-way through adding to m_Children.
            if (pMappedObj.p_Children.Count == 0)
            {
                throw new TooManyNodeInEDS(pMappedObj);
            }
            m_Children.AddRange(pMappedObj.p_Children);
        }

        public bool CheckDuplicateObjects()
        {
            // The duplicate check is done by the owner node across its PDOs.
            return m_OwnerNode.CheckDuplicateMappedObjects(this);
        }

        public virtual bool IfObjectAlreadyMapped(MappedObjectWrapper pMappedObject)
        {
            // A disabled PDO is treated as mapping nothing, so it never reports a duplicate.
            if (!m_PdoInfo.bIsEnabled)
            {
                return false;
            }
            foreach (MappedObjectWrapper aMappedObject in m_MappedObjects)
            {
                // A match on main index plus sub index counts, but the passed instance itself is
                // excluded so an object is not its own duplicate.
                if (aMappedObject.p_OBJEDS.dwMainIndex == pMappedObject.p_OBJEDS.dwMainIndex
                    && aMappedObject.p_OBJEDS.dwSubIndex == pMappedObject.p_OBJEDS.dwSubIndex
                    && !ReferenceEquals(aMappedObject, pMappedObject))
                { return true; }
            }
            return false;
        }

        #endregion

        #region PDO function implementation
        public NodeWrapper p_OwnerNode
        {
            get { return m_OwnerNode; }
        }
        public Ixxat.BrickInterop.CanOpen.PdoInfo p_PDOInfo
        {
            get { return m_PdoInfo; }
        }

        public virtual bool p_Enabled
        {
            get
            {
                return m_PdoInfo.bIsEnabled;
            }
            set
            {
                // Copies the current parameters with only the enabled flag changed. p_PdoCommPar
                // writes them and refreshes m_PdoInfo.
                Ixxat.BrickInterop.CanOpen.PdoCommPar theNewOne;
                theNewOne.bIsEnabled = value;
                theNewOne.bIsInNotOut = m_PdoInfo.bIsInNotOut;
                theNewOne.wEventTimer = m_PdoInfo.wEventTimer;
                theNewOne.wInhibitTime = m_PdoInfo.wInhibitTime;
                theNewOne.wPDOno = m_PdoInfo.wPDOno;
                theNewOne.wPDOTransmissionType = m_PdoInfo.wPDOTransmissionType;

                p_PdoCommPar = theNewOne;
                // Tests the state read back from the node, not the requested value. When the PDO
                // ends up disabled, every terminal in m_Children loses its IOD node data.
                if (!m_PdoInfo.bIsEnabled)
                {
                    foreach (CanTerminal terminal in m_Children)
                    {
                        terminal.p_IODNodeData = null;
                    }
                }
            }
        }

        public Ixxat.BrickInterop.CanOpen.PdoCommPar p_PdoCommPar
        {
            set
            {
                // Write-only. It sends the parameters to the node and then replaces m_PdoInfo with
                // what the node reports.
                m_OwnerNode.p_ComObj.SetPdo(value);
                m_PdoInfo = GetPdoInfo();
            }
        }

        public virtual void Reset()
        {
            // Only a PDO without static mapping has its current object list rewritten to the node.
            // Then the stored communication parameters are re-sent, which also refreshes
            // m_PdoInfo.
            if (!m_PdoInfo.bHasStaticMapping)
            {
                SetObjectsInPDO();
            }
            Ixxat.BrickInterop.CanOpen.PdoCommPar commPara;
            commPara.bIsEnabled = m_PdoInfo.bIsEnabled;
            commPara.bIsInNotOut = m_PdoInfo.bIsInNotOut;
            commPara.wEventTimer = m_PdoInfo.wEventTimer;
            commPara.wInhibitTime = m_PdoInfo.wInhibitTime;
            commPara.wPDOno = m_PdoInfo.wPDOno;
            commPara.wPDOTransmissionType = m_PdoInfo.wPDOTransmissionType;
            
            p_PdoCommPar = commPara;
        }
        public override ushort p_NodeID
        {
            get
            {
                // Example: PDO 2 with bIsInNotOut set gives 0x202, otherwise 0x002. The two
                // directions stay distinct only while wPDOno is below 0x200.
                return (ushort)(m_PdoInfo.wPDOno | (m_PdoInfo.bIsInNotOut ? 0x200 : 0));
            }
        }
        public override string p_NodeName
        {
            get
            {
                // Example: PDO 3 is named "RPDO3" when bIsInNotOut is set and "TPDO3" otherwise.
                string type = m_PdoInfo.bIsInNotOut ? "R" : "T";
                return type + "PDO" + m_PdoInfo.wPDOno.ToString();
            }
        }

        /// <summary>
        /// Is this PDO is Input.
        /// </summary>
        public virtual bool p_IsInNotOut
        {
            get
            {
                return m_PdoInfo.bIsInNotOut;
            }
        }
        #endregion

        #region Factory method
        protected PDOWrapper(NodeWrapper pOwner, Ixxat.BrickInterop.CanOpen.PdoInfo pVariant)
            : base(pOwner)
        {
            // m_PdoInfo must be set before GetObjectsInPDO, because the mapping is requested with
            // it. A COM failure surfaces as PDO_GetObjectFailure.
            m_PdoInfo = pVariant;
            GetObjectsInPDO();
        }

        /// <summary>
        /// Leaves m_PdoInfo at its default and the mapped-object list empty.
        /// </summary>
        protected PDOWrapper(NodeWrapper pOwner)
            : base(pOwner)
        {
        }

        public static PDOWrapper[] CreatePDOWrapper(NodeWrapper pOwner)
        {
            PDOWrapper[] rNode;
            Object thePdos;
            pOwner.p_ComObj.GetPdoList(out thePdos);
            Array theArray = (Array)thePdos;
            // One wrapper is created per element of the first dimension of the returned array.
            int len = theArray.GetLength(0);
            rNode = new PDOWrapper[len];
            for (int i = 0; i < len; i++)
            {
                Ixxat.BrickInterop.CanOpen.PdoInfo info = (Ixxat.BrickInterop.CanOpen.PdoInfo)theArray.GetValue(i);
                //dynamically create static PDO according to variable list.
                CANObjectWrapper aCanObj = pOwner.GetCANObject((ushort)((info.bIsInNotOut ? 0x1600 : 0x1A00) + info.wPDOno), 0);
                // A PDO with static mapping whose mapping object is writable becomes a
                // SemiStaticPDOWrapper. All others, including static PDOs with a read-only mapping
                // object, get a plain PDOWrapper.
                if(info.bHasStaticMapping && !aCanObj.p_IsReadOnly)
                {  //Even user select using static PDO with mapped object list, some of them may not be applied on every node.
                    rNode[i] = new SemiStaticPDOWrapper(pOwner,info);
                }
                else
                    rNode[i] = new PDOWrapper(pOwner, info);
            }
            return rNode;
        }
        #endregion
        #region Interal implementation

        /// <summary>
        /// Set PDO communication parameters on the node and read back the resulting PDO info.
        /// </summary>
        /// <param name="pPDOCommPar"></param>
        /// <returns></returns>
        private Ixxat.BrickInterop.CanOpen.PdoInfo SetPdoCommPar(Ixxat.BrickInterop.CanOpen.PdoCommPar pPDOCommPar)
        {
            // Unlike the p_PdoCommPar setter, this returns the new info without storing it in
            // m_PdoInfo.
            m_OwnerNode.p_ComObj.SetPdo(pPDOCommPar);
            return GetPdoInfo();
        }

        private Ixxat.BrickInterop.CanOpen.PdoInfo GetPdoInfo()
        {
            // The request is keyed by PDO number, direction and transmission type taken from
            // m_PdoInfo, so those fields must already be valid.
            Ixxat.BrickInterop.CanOpen.PdoInfo aRequest = new Ixxat.BrickInterop.CanOpen.PdoInfo();
            aRequest.wPDOno = m_PdoInfo.wPDOno;
            aRequest.bIsInNotOut = m_PdoInfo.bIsInNotOut;
            aRequest.wPDOTransmissionType = m_PdoInfo.wPDOTransmissionType;
            // GetPdo takes an object by ref, so the struct is boxed here, filled in by the COM
            // call and unboxed on return.
            Object aTmp = aRequest;
            this.m_OwnerNode.p_ComObj.GetPdo(ref aTmp);
            return (Ixxat.BrickInterop.CanOpen.PdoInfo)aTmp;
        }

        /// <summary>
        /// Get object's defination(from COM port) 
        /// which store in backing memory of PDO byte by byte,
        /// then, delivery these infos to MappedObjectWrapper-Type objects
        /// </summary>
        private void GetObjectsInPDO()
        {
            // Cleared first so a re-read replaces the list instead of appending to it.
            m_MappedObjects.Clear();
            Object objects = null;
            try
            {
                this.m_OwnerNode.p_ComObj.GetPdoMapping(m_PdoInfo, out objects);
            }catch( System.Runtime.InteropServices.COMException )
            {
                //Maybe somehow this PDO is disabled
                throw new PDO_GetObjectFailure(this);
            }
            Array arr = (Array)objects;
            int len = arr.GetLength(0);
            for (int i = 0; i < len; i++)
            {
                // Index i becomes the object's position inside this PDO.
                MappedObjectWrapper theMappedObject = new MappedObjectWrapper(new CANObjectWrapper(this.p_Parent as NodeWrapper,
                                    (Ixxat.BrickInterop.CanOpen.ObjectIndex)arr.GetValue(i)), this, i);
                m_MappedObjects.Add(theMappedObject);
            }

        }
        #endregion
        public void InsertObject(int index, MappedObjectWrapper canObj)
        {
            // The PDO is enabled for the edit. On success it stays enabled; the earlier state is
            // restored only on failure.
            bool editEnabled = p_Enabled;
            p_Enabled = true;
            m_MappedObjects.Insert(index, canObj);
            try
            {
                SetObjectsInPDO();
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Rollback: drop the inserted object, write the previous mapping back, restore the
                // enabled state, then rethrow.
                m_MappedObjects.Remove(canObj);
                SetObjectsInPDO();
                p_Enabled = editEnabled;
                throw ex;
            }
            // The parent link is set only once the node has accepted the new mapping.
            canObj.p_ParentPDO = this;
        }
        public void RemoveObject(MappedObjectWrapper canObj)
        {
            m_MappedObjects.Remove(canObj);
            try
            {
                SetObjectsInPDO();
            }catch(System.Runtime.InteropServices.COMException ex)
            {
                // On a COM failure the object is put back into the list and the exception
                // rethrown; the mapping on the node is not rewritten.
                m_MappedObjects.Add(canObj);
                throw ex;
            }

            // Terminals are removed from m_Children only while the PDO is enabled.
            if (p_Enabled)
            {
                foreach (CoBrickWrapperNode aCanTerminal in canObj.p_Children)
                {
                    m_Children.Remove(aCanTerminal);
                }
            }
        }

        private void SetObjectsInPDO()
        {
            // Sends the COM object index of every mapped object, in list order. An empty list
            // sends an empty mapping.
            Ixxat.BrickInterop.CanOpen.ObjectIndex[] objects = new ObjectIndex[m_MappedObjects.Count];
            for (int i = 0; i < m_MappedObjects.Count; i++)
            {
                MappedObjectWrapper aMappedObj = m_MappedObjects[i];
                objects[i] = aMappedObj.p_CanObj.p_COM_Obj;
            }
            this.m_OwnerNode.p_ComObj.SetPdoMapping(m_PdoInfo, objects);//Refresh PDO
        }


        #region For CofigGUI implementation
        public override string ToString()
        {
            // Example: an owner that prints as "Node1" with transmit PDO 1 gives "Node1 TPDO1".
            return (m_Parent.ToString() + " " + p_NodeName);
        }

        /// <summary>
        /// Child tree nodes must already exist, as TreeViewUpdate creates them first. Only children
        /// tagged with a MappedObjectWrapper are refreshed, and they are greyed like the PDO when
        /// it is disabled.
        /// </summary>
        public virtual void InitTreeNode(TreeNode pTreeNode)
        {
            pTreeNode.Text = p_NodeName;
            pTreeNode.ForeColor = p_PDOInfo.bIsEnabled ? Color.Black : Color.Gray;
            pTreeNode.Tag = this;

            MappedObjectWrapper wrapper;
            foreach (TreeNode aTreeNode in pTreeNode.Nodes)
            {
                wrapper = aTreeNode.Tag as MappedObjectWrapper;
                if (wrapper != null)
                {
                    wrapper.InitTreeNode(aTreeNode);
                    aTreeNode.ForeColor = m_PdoInfo.bIsEnabled ? Color.Black : Color.Gray;
                }
            }
        }
        #endregion

        #region Clone Implementaion
        public override CoBrickWrapperNode Clone(CoBrickWrapperNode pParent)
        {
            // MemberwiseClone shares the list and parent references, so both are replaced below
            // before the clone is used.
            PDOWrapper newOne = this.MemberwiseClone() as PDOWrapper;
            newOne.m_MappedObjects = new List<MappedObjectWrapper>(m_MappedObjects.Count);
            newOne.m_Parent = pParent;//Avoid this.p_Parent which will cause circle
            if (m_IODNodeData != null)
            {
                newOne.m_IODNodeData = m_IODNodeData.Clone() as IODNodeBase;
                // The cloned IOD data is re-attached to the new PDO so it no longer points at this
                // one.
                newOne.m_IODNodeData.AttachConfigToolNode(newOne);//Rebind moved Virtual Terminal to this PDO
                //Ther CANTerminalWrappers' bindings to virtual terminal won't changed. 
            }

            for (int i = 0; i < m_MappedObjects.Count; i++)
            {
                // Each mapped object is cloned with the new PDO as its parent.
                MappedObjectWrapper aMappedObjectWrapper = m_MappedObjects[i].Clone(newOne) as MappedObjectWrapper;
                newOne.m_MappedObjects.Add(aMappedObjectWrapper);
            }
            // A fresh list, so the clone does not share the original's children. It is rebuilt
            // from the cloned mapped objects' terminals.
            newOne.m_Children = new ArrayList();
            foreach (MappedObjectWrapper aMappedObjectWrapper in newOne.m_MappedObjects)
            {
                newOne.m_Children.AddRange(aMappedObjectWrapper.p_Children);
            }
            return newOne;
        }
        #endregion

        #region IModification Implementation
        public override void ProcessCallableAfterCalc()
        {
            // Forwards to each mapped object in list order.
            foreach (MappedObjectWrapper aMappedObjWrapper in m_MappedObjects)
            {
                aMappedObjWrapper.ProcessCallableAfterCalc();
            }
        }
        #endregion


        /// <summary>
        /// Renumbers mapped objects 0..n-1 in list order and drops terminals of objects marked
        /// changed. It creates terminals for objects that have none and renumbers the rest.
        /// Example: m_NextTerminalNo 5, first object keeps 2 terminals (5, 6), second creates 3 (7
        /// to 9), so m_NextTerminalNo becomes 10.
        /// </summary>
        public virtual void RefleshChildren()
        {
            ushort termID = m_NextTerminalNo;
            ushort mappedObjId = 0;
            foreach (MappedObjectWrapper mappedObj in m_MappedObjects)
            {
                mappedObj.ChangeID(mappedObjId++);
                if (mappedObj.m_Changed)
                {
                    foreach (object child in mappedObj.p_Children)
                    {
                        // Old terminals leave m_Children as well as the mapped object, so no stale
                        // terminal stays registered.
                        m_Children.Remove(child);
                    }
                    mappedObj.p_Children.Clear();
                    mappedObj.m_Changed = false;
                }
                //If this mappedObject has no child which renders indicating this PDO is first time 
                //to be enabled or bit-length changed or sign changed.
                //We create terminals for it, other wise, simply change the id of terminals. 
                if (mappedObj.p_Children.Count == 0)
                {
                    // CreateTerminals returns how many terminals it created; adding that keeps the
                    // terminal numbers contiguous across all mapped objects.
                    termID += mappedObj.CreateTerminals(termID);
                    m_Children.AddRange(mappedObj.p_Children);
                }
                else
                {
                    foreach (CanTerminal aTerminal in mappedObj.p_Children)
                    {
                        aTerminal.p_TerminalNoInNode = termID++;
                    }
                }
            }
            m_NextTerminalNo = termID;
        }
        public override ushort GetTotalSizeInLGIOInf()
        {
            // Adds nothing to the base calculation.
            return base.GetTotalSizeInLGIOInf();
        }
    }
}
