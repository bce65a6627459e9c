/*
 * Models a CANopen project as a tree of wrapper nodes that stays linked to a parallel tree of IOD
 * data nodes. The abstract base keeps a sorted child list keyed by node ID, and its comparison
 * accepts either another node or a raw UInt16, so that an ID can be looked up directly in the
 * list. NodeWrapper stands for one device node: it reads EDS and guarding information from its
 * GuardedNode, keeps every PDO in m_AllPDOs and shows only the enabled PDOs as children.
 * CanTerminal leaves pack an object number and a terminal number into one 16-bit ID and derive
 * their process-image offsets from the parent mapped object. Reload, sync and clone walk both
 * trees together, and Backup followed by Revert restores the modified object values of a node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ixxat.BrickInterop.CanOpen;
using BradeVel.IODriver.Library;
using norlatia.CoBrickWrappers.Misc;
using norlatia.CoBrickWrappers.ThreadGuarding;
using norlatia.IOWindowItems;
using norlatia.Exceptions;

namespace norlatia.CoBrickWrappers.CoBrickNode
{
    #region CoBrickNode Base Class
    /// <summary>
    /// Base of every wrapper level. IComparable orders nodes by p_NodeID, which ArrayList.Sort and
    /// ArrayList.BinarySearch rely on throughout this file.
    /// </summary>
    public abstract class CoBrickWrapperNode : IComparable
    {
        #region Protected Members
        /// <summary>
        /// Holds the plain node ID for device nodes. CanTerminal packs an object number and a
        /// terminal number into it.
        /// </summary>
        protected UInt16 m_NodeID;

        //CommTools IOD Node Object
        protected IODNodeBase m_IODNodeData = null;

        /// <summary>
        /// Parent in the wrapper tree. NodeWrapper passes its ProjectWrapper here, and
        /// p_UseHeartBeat casts it back to that type.
        /// </summary>
        protected CoBrickWrapperNode m_Parent = null;

        #endregion

        #region Attributes
        
        public abstract LvlInfo p_LvlInfo { get; }
        /// <summary>
        /// Bytes this single level adds to the LGIOInf layout. GetTotalSizeInLGIOInf sums this
        /// value over a whole subtree.
        /// </summary>
        public abstract UInt16 p_SizeInLGIOInf { get; }
        public abstract string p_NodeName { get; }
        public abstract UInt16 p_NodeID { get; }
        
        /// <summary>
        /// Matches this wrapper's children against an IOD tree node. Each level implements its own
        /// matching.
        /// </summary>
        public abstract void ReloadChildren(IOTreeNode pIodTreeNode, ErrorInfoCoBricks pErrorInfos);
        
        public virtual ArrayList p_Children
        {
            get { return m_Children; }
        }
        #endregion

        #region Members
        /// <summary>
        /// Holds CoBrickWrapperNode items. It must be sorted by node ID before any BinarySearch on
        /// it.
        /// </summary>
        protected ArrayList m_Children = new ArrayList();
        #endregion

        #region Construction

        protected CoBrickWrapperNode()
        {
        }

        public CoBrickWrapperNode(CoBrickWrapperNode pParent)
        {
            m_Parent = pParent;
        }

        #endregion

        #region Interface Implementation

        /// <summary>
        /// Returns a plain difference of IDs. For example, this ID 5 against 3 gives 2. Both UInt16
        /// values are promoted to int, so 1 against 65535 gives -65534 and does not wrap. Any
        /// non-null argument that is not a wrapper node must be a boxed UInt16, or the unboxing
        /// cast throws InvalidCastException. ArrayList.BinarySearch uses the default comparer,
        /// which calls each element's CompareTo with the searched value, so a boxed ID can be
        /// passed in directly.
        /// </summary>
        public virtual int CompareTo(Object obj)
        {   //obj can be either an CoBrickWrapperNode object or a UShort object
            //Base class CompareTo only uses node id for comparison
            if (obj == null) return 1;

            UInt16 nodeID;
            if (obj is CoBrickWrapperNode)
            {
                nodeID = (obj as CoBrickWrapperNode).p_NodeID;
            }

            else //obj is of type UInt16
                nodeID = (UInt16)obj;

            return (this.p_NodeID - nodeID);
        }

        #endregion       
    
        #region Attributes
        public IODNodeBase p_IODNodeData
        {
            get
            { return m_IODNodeData; }
            set
            { m_IODNodeData = value; }
        }

        public virtual CoBrickWrapperNode p_Parent
        {
            get { return m_Parent; }
        }

        #endregion

        #region Virtual Methods
        //For performaning preocessing after CoBricks has 
        public virtual void ProcessCallableAfterCalc() { }
        #endregion

        #region Methods
        /// <summary>
        /// Pre-order walk over the subtree: the node itself is notified first, then each child in
        /// list order, recursively.
        /// </summary>
        protected void NotifyNodesAfterCalcPI(CoBrickWrapperNode pRoot)
        {
            pRoot.ProcessCallableAfterCalc();
            for (int i = 0; i < pRoot.p_Children.Count; i++)
                NotifyNodesAfterCalcPI(pRoot.p_Children[i] as CoBrickWrapperNode);
        }

        /// <summary>
        /// Returns false when no IOD data is attached, or when the manager reports the logic-system
        /// bit. Otherwise it returns true if this node or any descendant has a variable assigned.
        /// Each child repeats the same checks during the recursion.
        /// </summary>
        public virtual bool p_IsVarAssigned
        {
            get
            {
                if (m_IODNodeData == null)
                    return false;

                bool bSpecialLogic;
                m_IODNodeData.m_Manager.GetLogicSystemInfoBit(Ixxat.BrickInterop.CanOpen.BitKind.eBitLogicSystemInfoLogicBits, out bSpecialLogic);

                if (bSpecialLogic)
                    return false;

                if (m_IODNodeData.p_IsVarAssigned)
                    return true;

                if (m_Children != null)
                {
                    foreach (CoBrickWrapperNode child in m_Children)
                    {
                        if (child.p_IsVarAssigned)
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Recursive sum over the subtree. For example, a NodeWrapper (24) with two terminals
        /// directly below it (18 each) gives 60. The total is kept in a UInt16, so in the default
        /// unchecked context it wraps past 65535.
        /// </summary>
        public virtual UInt16 GetTotalSizeInLGIOInf()
        {
            UInt16 totalSize = p_SizeInLGIOInf;
            foreach (CoBrickWrapperNode node in m_Children)
            {
                totalSize += node.GetTotalSizeInLGIOInf();
            }
            return totalSize;
        }

        /// <summary>
        /// Deep-copies the child structure, but MemberwiseClone leaves other fields, including
        /// m_IODNodeData, pointing at the same objects as the original. Each cloned child gets the
        /// clone as its parent.
        /// </summary>
        public virtual CoBrickWrapperNode Clone(CoBrickWrapperNode pParent)
        {
            CoBrickWrapperNode clone = this.MemberwiseClone() as CoBrickWrapperNode;
            // Without a fresh list, the clone and the original would share one ArrayList, and
            // adding cloned children would also change the original.
            clone.m_Children = new ArrayList(this.m_Children.Count); //make sure m_Children will create its own storage

            clone.m_Parent = pParent;
            for (int i = 0; i < this.m_Children.Count; i++)
            {
                CoBrickWrapperNode child = this.m_Children[i] as CoBrickWrapperNode;
                child = child.Clone(clone);
                clone.m_Children.Add(child);
            }
            return clone;
        }

        /// <summary>
        /// Recurses down to the CanTerminal leaves and writes 65535 into their IODTerminal VarID.
        /// Terminals whose data is missing, or is not an IODTerminal, are skipped. Non-terminal
        /// levels only pass the call on to their children.
        /// </summary>
        public void EraseVarID(CoBrickWrapperNode pNode)
        {
            if (pNode is CanTerminal)
            {
                IODTerminal term = (pNode.p_IODNodeData as IODTerminal);
                if (term != null)
                    term.VarID = 65535;
            }
            else
            {
                foreach (CoBrickWrapperNode node in pNode.m_Children)
                    this.EraseVarID(node);
            }
        }

        /// <summary>
        /// Links this wrapper and its IOD data in both directions, then recurses into children
        /// matched by ID. Every IOD child ID must exist among the wrapper children. Otherwise
        /// BinarySearch returns a negative index, and the ArrayList indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected void SyncChildren(IOTreeNode pIodTreeNode)
        {
            //Sync  Data Association
            IODNodeBase IODNodeData = (pIodTreeNode.Data as IODNodeBase);
            IODNodeData.p_ConfigToolNode = this;
            p_IODNodeData = IODNodeData;

            //To manually sort the children
            this.m_Children.Sort();

            foreach (IOTreeNode iodChild in pIodTreeNode.Children)
            {
                IODNodeBase childData = (iodChild.Data as IODNodeBase);
                // The ID is boxed as UInt16 so that the elements' CompareTo can unbox it. A boxed
                // int here would fail the cast inside CompareTo.
                CoBrickWrapperNode child = this.m_Children[this.m_Children.BinarySearch((UInt16)childData.ID)] as CoBrickWrapperNode;
                child.SyncChildren(iodChild);
            }
        }

        #endregion
    }
    #endregion

    #region NodeWrapper
    /// <summary>
    /// One device node on the bus, wrapping its GuardedNode. m_AllPDOs holds every PDO, and
    /// m_Children holds only the enabled ones, sorted.
    /// </summary>
    public class NodeWrapper : CoBrickWrapperNode, IObjectMapping
    {
        #region Classes
        /// <summary>
        /// Pairs an object index with its string value, used by Backup and Revert. Entries are
        /// ordered by main index shifted left 8 bits and OR-ed with the subindex, so 0x1016 sub 2
        /// sorts as 0x101602.
        /// </summary>
        private class ObjectValue : IComparable<ObjectValue>
        {
            public ObjectIndex m_Index;
            public string m_Value;

            #region IComparable<ObjectValue> Members

            public int CompareTo(ObjectValue other)
            {
                return ((m_Index.dwMainIndex << 8 | m_Index.dwSubIndex) - (other.m_Index.dwMainIndex << 8 | other.m_Index.dwSubIndex));
            }

            #endregion
        }

        #endregion
        #region Protected Members

        /// <summary>
        /// These three flags start as true in InitInfoObjects and are cleared when the matching
        /// device info cannot be read.
        /// </summary>
        protected bool m_SupportNodeGuard;
        protected bool m_SupportSync;
        protected bool m_SupportHeartbeat;
        protected string m_EDS_Key;
        protected NodeSettings m_NodeSetting; 
        public UInt16 m_TerminalCount = 0;

        #endregion

        #region Members
        protected GuardedNode m_ThisNode;
        protected DeviceInfoEDS m_EDSInfo;
        private string m_AliasName;
        /// <summary>
        /// Filled only by Backup. Revert sorts it, so calling Revert before any Backup throws
        /// NullReferenceException.
        /// </summary>
        private List<ObjectValue> m_ValueList; //Used for ColdReset featuer

        /// <summary>
        /// Complete PDO list, including disabled PDOs. RefreshChildren copies the enabled subset
        /// into m_Children.
        /// </summary>
        private ArrayList m_AllPDOs = new ArrayList();
        #endregion

        #region Attributes
        public string p_EDS_Key
        {
            get { return m_EDS_Key; }
        }

        public NodeSettings p_NodeSetting
        {
            get { return m_NodeSetting; }
        }

        /// <summary>
        /// Level 0 carries this node ID. The children count is cast to Byte, so counts above 255
        /// are truncated.
        /// </summary>
        public override LvlInfo p_LvlInfo
        {
            get
            {
                LvlInfo levelInfo = new LvlInfo();
                levelInfo[0] = p_NodeID;
                levelInfo.p_ChildrenCount = (Byte)m_Children.Count;
                return levelInfo;
            }
        }

        public override UInt16 p_SizeInLGIOInf
        {
            get
            {
                return 24;
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Lets subclasses skip EDS reading, PDO retrieval and settings setup. They must then fill
        /// those members themselves.
        /// </summary>
        protected NodeWrapper(ProjectWrapper pOwner): base(pOwner)
        {            
        }

        /// <summary>
        /// The order matters. InitInfoObjects sets m_EDSInfo and the support flags first, PDOs are
        /// retrieved next, and sync adaptation runs only for nodes that were not uploaded.
        /// NodeSettings is built last, because it receives the fully initialised node.
        /// </summary>
        public NodeWrapper(ref GuardedNode node, ProjectWrapper pOwner, UInt16 ulNodeID, bool bUploaded)
            : base(pOwner)
        {
            this.m_ThisNode = node;
            this.m_NodeID = ulNodeID;

            this.InitInfoObjects();
            this.RetirevePDOs();

            //Adapt default SyncCycle value if setting SyncCycle may result in error
            if (!bUploaded)
                this.AdaptSyncSetting(pOwner);

            //Setting up Node Setting                        
            m_NodeSetting = new NodeSettings(this);
            // p_NodeSetting returns the m_NodeSetting just assigned above.
            p_NodeSetting.Init(pOwner.p_Master, bUploaded);
        }

        public ArrayList p_AllPDOs
        {
            get { return m_AllPDOs; }
        }

        #region ColdReset
        /// <summary>
        /// Disposes the GuardedNode through p_ComObj. A subclass overriding p_ComObj changes which
        /// object is disposed.
        /// </summary>
        public void Dispose()
        {
            p_ComObj.Dispose();
        }

        /// <summary>
        /// Snapshots only the objects the node reports as modified, with their current values,
        /// replacing any earlier snapshot.
        /// </summary>
        public void Backup()
        {
            m_ValueList = new List<ObjectValue>();

            Object tempObj;
            m_ThisNode.GetObjectList(ObjectKind.eObjectKindAll, AttributeKind.eAttributeKindModified, out tempObj);
            Array objects = (Array)tempObj;

            int count = objects.GetLength(0);
            m_ValueList.Capacity = count;
            for (int i = 0; i < count; i++)
            {
                ObjectValue objValue = new ObjectValue();
                objValue.m_Index = (ObjectIndex)objects.GetValue(i);
                m_ThisNode.GetObjectValue(objValue.m_Index, out objValue.m_Value);
                m_ValueList.Add(objValue);
            }
        }

        /// <summary>
        /// Restores the Backup state in three steps. First every PDO is reset, ignoring COM errors.
        /// Then objects that are modified now but were not in the snapshot are reset to default.
        /// Finally every snapshot value is written back. The last two steps skip 0x1400 to 0x1BFF,
        /// the PDO communication and mapping range handled by the PDO resets.
        /// </summary>
        public void Revert()
        {
            foreach (PDOWrapper pdo in m_AllPDOs)
            {
                try
                {
                    pdo.Reset();
                }
                catch (COMException) { }
            }

            Object tempObj;
            m_ThisNode.GetObjectList(ObjectKind.eObjectKindAll, AttributeKind.eAttributeKindModified, out tempObj);
            Array objects = (Array)tempObj;

            // Sorting is needed because the loop below uses BinarySearch, which follows
            // ObjectValue.CompareTo.
            m_ValueList.Sort();

            //Objects changed after backup are reset, PDO communication and mapping objects are left out
            for (int i = 0; i < objects.GetLength(0); i++)
            {
                ObjectValue objValue = new ObjectValue();
                objValue.m_Index = (ObjectIndex)objects.GetValue(i);
                // Example: 0x1800 falls inside the PDO range and is skipped, while 0x1017 is
                // processed.
                if (objValue.m_Index.dwMainIndex < 0x1400 || objValue.m_Index.dwMainIndex > 0x1BFF)
                {
                    // A negative result means the object was modified after the snapshot was
                    // taken, so it is reset.
                    if (m_ValueList.BinarySearch(objValue) < 0)
                    {
                        try
                        {
                            m_ThisNode.ResetObjectValue(objValue.m_Index);
                        }
                        catch (COMException) { }
                    }
                }
            }

            // Writes back every snapshot value, including values that did not change. A failed
            // write is ignored and the loop continues.
            foreach (ObjectValue objValue in m_ValueList)
            {
                if (objValue.m_Index.dwMainIndex < 0x1400 || objValue.m_Index.dwMainIndex > 0x1BFF)
                {
                    try
                    {
                        m_ThisNode.SetObjectValue(objValue.m_Index, objValue.m_Value);
                    }
                    catch (COMException) { }
                }
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the full PDO list from the factory and sorts it. The sort keeps m_AllPDOs in ID
        /// order, and RefreshChildren copies from it in that order.
        /// </summary>
        protected virtual void RetirevePDOs()
        {
            this.m_AllPDOs.Clear();
            this.m_AllPDOs.AddRange(PDOWrapper.CreatePDOWrapper(this));
            this.m_AllPDOs.Sort();
        }

        /// <summary>
        /// If the user's input of PDO Cycle is too small, we need to adapt it to a larger one
        /// </summary>
        private void AdaptSyncSetting(ProjectWrapper pProject)
        {
            // Any failure, including reading p_SyncPeriod when the node gives no sync info, is
            // swallowed and leaves the setting unchanged.
            try
            {
                DeviceInfoSyncCAN sync = this.p_SyncPeriod;
                // The master sync period from the project's communication parameters is the floor
                // used when zeroing fails.
                UInt32 masterSyncCycle = pProject.p_CommPar.dwSyncPeriod;

                //if mother has sync, node is unable to change the value
                if (sync.dwSyncPeriod != 0)
                {
                    //First attemp to set the value to zero
                    try
                    {
                        // A successful write of zero ends the adaptation. A rejected write falls
                        // through to the check below.
                        DeviceInfoSyncCAN zeroSync = sync;
                        zeroSync.dwSyncPeriod = 0;
                        this.p_SyncPeriod = zeroSync;
                        return;
                    }
                    catch (Exception) {}

                    // The value is still the original here, because only a copy of the local
                    // struct was set to 0. This branch only applies when the original is below
                    // the master period.
                    if (sync.dwSyncPeriod < masterSyncCycle)
                    {
                        //Failed to set the value to zero
                        sync.dwSyncPeriod = masterSyncCycle;                        
                        // Example: a node period of 5 under a master period of 10 becomes 10. A
                        // node period of 20 stays unchanged because it already exceeds the master.
                        this.p_SyncPeriod = sync;
                    }
                }
            }
            catch (Exception) { }
        }
        
        /// <summary>
        /// EDS info is read without a guard, so a failure there propagates to the constructor. Each
        /// optional info kind is then probed, and a COMException marks that protocol as
        /// unsupported.
        /// </summary>
        protected virtual void InitInfoObjects()
        {
            Object tempObj;             
            m_ThisNode.GetDeviceInfo(DeviceInfoKind.eDeviceInfoEDS, out tempObj); //We can always retrieve EDS
            this.m_EDSInfo = (DeviceInfoEDS)tempObj;
            this.m_EDS_Key = this.m_EDSInfo.bstrDeviceCatalogKey;

            //Assuming node routte/stack supports to all three standard node management protocols
            this.m_SupportHeartbeat = true;
            this.m_SupportNodeGuard = true;
            this.m_SupportSync = true;

            try
            {
                m_ThisNode.GetDeviceInfo(DeviceInfoKind.eDeviceInfoHeartbeat, out tempObj);
            }
            catch (COMException)
            {
                this.m_SupportHeartbeat = false;
            }

            try
            {
                m_ThisNode.GetDeviceInfo(DeviceInfoKind.eDeviceInfoNodeGuarding, out tempObj);
            }
            catch (COMException)
            {
                this.m_SupportNodeGuard = false;
            }

            try
            {
                m_ThisNode.GetDeviceInfo(DeviceInfoKind.eDeviceInfoSyncCAN, out tempObj);
            }
            catch (COMException)
            {
                this.m_SupportSync = false;
            }

            // The number of heartbeat entries comes from object 0x1016 subindex 0. If that read
            // fails, the count is 0.
            if (this.m_SupportHeartbeat)
            {
                // Heartbeat consumer time Subindex 0
                ObjectIndex cmdIndex = new ObjectIndex();
                cmdIndex.dwMainIndex = 0x1016;
                cmdIndex.dwSubIndex = 0x00;

                string value = "0";
                try
                {
                    this.m_ThisNode.GetObjectValue(cmdIndex, out value);
                }
                catch (COMException)
                {
                    this.m_NumOfHBEntry = 0;
                    return;
                }
                // Parsed as hexadecimal: "3" gives 3 and "1A" gives 26. A non-hex string throws
                // FormatException, which is not caught here.
                this.m_NumOfHBEntry = Convert.ToInt32(value, 16); // Value is returned as a hex string               
            }
        }

        /// <summary>
        /// Builds a wrapper for any index and subindex without checking that the object exists on
        /// the node.
        /// </summary>
        public CANObjectWrapper GetCANObject(ushort mainIndex, byte subIndex)
        {
            ObjectIndex oi = new ObjectIndex();
            oi.dwMainIndex = mainIndex;
            oi.dwSubIndex = subIndex;
            return new CANObjectWrapper(this, oi);
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            return "Node ID: " + this.p_NodeID.ToString();
        }

        /// <summary>
        /// Shows the EDS product name in the tree node and stores this wrapper in its Tag, so it
        /// can be found again from the tree node.
        /// </summary>
        public void InitTreeNode(TreeNode pTreeNode)
        {
            pTreeNode.Text = p_NodeName;

            pTreeNode.Tag = this;
        }

        public override void ProcessCallableAfterCalc()
        {
        }

        /// <summary>
        /// Searches every PDO, including disabled ones, and stops at the first that reports the
        /// object as already mapped.
        /// </summary>
        public bool IfObjectAlreadyMapped(MappedObjectWrapper pMappedObject)
        {
            foreach (PDOWrapper pdo in this.m_AllPDOs)
            {
                if (pdo.IfObjectAlreadyMapped(pMappedObject))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// First collects the mapped objects of all enabled PDOs, returning true as soon as one
        /// repeats. Then it checks pPdo's objects against that collection. Equality follows the
        /// mapped objects' Equals through Hashtable.ContainsValue, which is a linear scan.
        /// </summary>
        public bool CheckDuplicateMappedObjects(PDOWrapper pPdo)
        {
            Hashtable tbl = new Hashtable();
            ArrayList objects = new ArrayList(m_AllPDOs);

            foreach (PDOWrapper pdo in objects)
            {
                if (pdo.p_Enabled)
                {
                    foreach (MappedObjectWrapper obj in pdo.p_MappedObjects)
                    {
                        // In semi-static PDOs only static mapping objects flagged as enabled
                        // count. The cast assumes every such object is a
                        // StaticMappingObjectWrapper.
                        if (!(pdo is SemiStaticPDOWrapper) || ((obj as StaticMappingObjectWrapper)).p_IsEnabled)
                        {
                            if (tbl.ContainsValue(obj))
                                return true;
                            else
                                tbl.Add(obj, obj);
                        }
                    }
                }
            }

            if (pPdo != null)
            {
                for (int i = 0; i < pPdo.p_MappedObjects.Count; i++)
                {
                    if (pPdo is SemiStaticPDOWrapper)
                    {
                        SemiStaticPDOWrapper sspdo = pPdo as SemiStaticPDOWrapper;
                        // For a semi-static PDO only the first p_CurrentNumObject entries are in
                        // use, so the check stops there. For example, with 2 in use, index 2 and
                        // above are ignored.
                        if (sspdo.p_CurrentNumObject <= i)
                            break;
                    }

                    if (tbl.ContainsValue(pPdo.p_MappedObjects[i]))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the children from enabled PDOs without recursion, then pairs each IOD PDO node
        /// with a wrapper by ID. It throws NumChildrenMismatch when the counts differ and
        /// MissingNodeInEDS when an ID has no match.
        /// </summary>
        public override void ReloadChildren(IOTreeNode pIodTreeNode, ErrorInfoCoBricks pErrorInfos)
        {
            // node does not exist in iod
            if (pIodTreeNode.Children == null)
                return;

            //Only retrieve active terminals, since hidden terminals are not shown and thus no need to reload them            
            this.RefreshChildren(false);

            if (m_Children.Count != pIodTreeNode.Children.GetLength(0))
                throw new NumChildrenMismatch(this, pIodTreeNode);

            UInt16 terminalNo = 0;
            foreach (IOTreeNode pdoNode in pIodTreeNode.Children)
            {
                PDOWrapper pdo = null;

                IODNodeBase pdoNodeBase = (pdoNode.Data as IODNodeBase);

                // BinarySearch is valid here because RefreshChildren sorted m_Children just
                // before.
                int index = this.m_Children.BinarySearch((ushort)pdoNode.Data.ID);
                if (index < 0)
                {
                    throw new MissingNodeInEDS(this, pdoNode.Data);
                }

                pdo = m_Children[index] as PDOWrapper;

                pdoNodeBase.SetConfigToolNode(pdo, pdoNode);

                //PDO enabled
                //new logic to support virtual sub device, where might have nodes without children
                if (pdoNode.Children != null && pdoNode.Children.Length != 0)
                {
                    //Explore all the terminals
                    pdo.m_NextTerminalNo = terminalNo;
                    pdo.ReloadChildren(pdoNode, pErrorInfos);
                    terminalNo = pdo.m_NextTerminalNo;
                }
            }
        }

        /// <summary>
        /// Clears the children and re-adds only enabled PDOs. With bRecursive set, each PDO also
        /// rebuilds its terminals, numbered consecutively across PDOs in m_AllPDOs order.
        /// </summary>
        public virtual void RefreshChildren(bool bRecursive)
        {
            this.m_Children.Clear();

            ushort terminalNo = 0;
            foreach (PDOWrapper pdo in this.m_AllPDOs)
            {
                if (pdo.p_Enabled)
                {
                    if (bRecursive)
                    {
                        pdo.m_NextTerminalNo = terminalNo;
                        pdo.RefleshChildren();
                        terminalNo = pdo.m_NextTerminalNo;
                    }

                    this.m_Children.Add(pdo);
                }
            }
            // Re-sorts by ID so later BinarySearch calls work.
            this.m_Children.Sort();
        }

        /// <summary>
        /// Does not call the base Clone. It copies the node settings and IOD data, clones all PDOs
        /// including disabled ones, and then RefreshChildren(true) builds the children and terminal
        /// numbers from the cloned PDOs. Fields not reassigned here, such as m_ThisNode and
        /// m_ValueList, keep the values MemberwiseClone copied.
        /// </summary>
        public override CoBrickWrapperNode Clone(CoBrickWrapperNode pParent)
        {
            NodeWrapper clone = this.MemberwiseClone() as NodeWrapper;

            //Make node setting cloned
            clone.m_NodeSetting = this.p_NodeSetting.Clone(clone);

            if (m_IODNodeData != null)
            {
                clone.m_IODNodeData = m_IODNodeData.Clone() as IODNodeBase;
                // Points the cloned IOD data at the clone rather than at the original wrapper.
                clone.m_IODNodeData.AttachConfigToolNode(clone);
            }
            clone.m_Parent = pParent;
            clone.m_Children = new ArrayList(this.m_Children.Count); //make sure m_Children will create its own storage
            clone.m_AllPDOs = new ArrayList(this.m_AllPDOs.Count);

            foreach (PDOWrapper child in this.m_AllPDOs)
            {
                CoBrickWrapperNode childClone = child.Clone(clone);
                clone.m_AllPDOs.Add(childClone);
            }

            clone.RefreshChildren(true);
            return clone;
        }

        public override ushort GetTotalSizeInLGIOInf()
        {
            return base.GetTotalSizeInLGIOInf();
        }

        #endregion

        #region EMS Service
        /// <summary>
        /// Set only by InitInfoObjects from object 0x1016.
        /// </summary>
        private int m_NumOfHBEntry;
        #endregion

        #region Attributes
        #region GuardingAndSyncInfo
        /// <summary>
        /// Indicate if current node is configured as a HeartbeatProducer. Return false if node does not support Heartbeat.
        /// </summary>
        public bool p_UseHeartBeat
        {
            // Looks up this node's entry in the master's heartbeat table at position NodeID - 1,
            // so node 3 reads element 2. UInt32.MaxValue means the node is not used as a producer.
            // The parent must be a ProjectWrapper, and the node ID must lie between 1 and the
            // table length.
            get
            {
                if (p_HasHeartBeat)
                {
                    ProjectWrapper pw = this.m_Parent as ProjectWrapper;
                    DeviceInfoHeartbeat254 hbProducer = pw.p_Master.p_HeartBeatInfo;
                    UInt32 uHeartbeatConsumerTime = hbProducer.adwConsumerTime[this.m_NodeID - 1];

                    if (uHeartbeatConsumerTime == UInt32.MaxValue) //invalid heartbeat producer time
                        return false;
                    else
                        return true;  
                }

                return false;                
            }
        }

        public bool p_HasHeartBeat
        {
            get
            {
                return m_SupportHeartbeat;
            }
        }

        public bool p_HasNodeGuarding
        {
            get
            {
                return m_SupportNodeGuard;
            }
        }

        public bool p_HasSync
        {
            get
            {
                return m_SupportSync;
            }
        }

        /// <summary>
        /// Reads live from the node on every access. A null result gives a default struct. The
        /// setter writes straight to the node.
        /// </summary>
        public DeviceInfoHeartbeat254 p_HeartBeatInfo
        {
            get
            {
                Object pInfoAsObject;
                m_ThisNode.GetDeviceInfo(DeviceInfoKind.eDeviceInfoHeartbeat, out pInfoAsObject);

                if (pInfoAsObject != null)
                    return (DeviceInfoHeartbeat254)pInfoAsObject;
                else
                    return new DeviceInfoHeartbeat254();
            }
            set
            {
                m_ThisNode.SetDeviceInfo(DeviceInfoKind.eDeviceInfoHeartbeat, value);
            }
        }
        public DeviceInfoNodeGuarding p_NodeGuardInfo
        {
            get
            {
                Object pInfoAsObject;
                m_ThisNode.GetDeviceInfo(DeviceInfoKind.eDeviceInfoNodeGuarding, out pInfoAsObject);

                if (pInfoAsObject != null)
                    return (DeviceInfoNodeGuarding)pInfoAsObject;
                else
                    return new DeviceInfoNodeGuarding();
            }
            set
            {
                m_ThisNode.SetDeviceInfo(DeviceInfoKind.eDeviceInfoNodeGuarding, value);
            }
        }

        /// <summary>
        /// The getter reads general device info live and returns false when none is returned. The
        /// setter rebuilds that info from the EDS catalog key and the new flag.
        /// </summary>
        public bool p_IsMandatory
        {
            get
            {
                Object pInfoAsObject;
                m_ThisNode.GetDeviceInfo(DeviceInfoKind.eDeviceInfoGeneral, out pInfoAsObject);

                if (pInfoAsObject != null)
                    return ((DeviceInfoGeneral)pInfoAsObject).IsMandatoryNotOptional;
                else
                    return false;
            }

            set
            {
                DeviceInfoGeneral info;
                info.bstrDeviceCatalogKey = m_EDSInfo.bstrDeviceCatalogKey;
                info.IsMandatoryNotOptional = value;
                m_ThisNode.SetDeviceInfo(DeviceInfoKind.eDeviceInfoGeneral, info);
            }
        }

        /// <summary>
        /// Unlike the properties above, there is no null check here. Unboxing a null result throws
        /// NullReferenceException, which AdaptSyncSetting catches.
        /// </summary>
        public DeviceInfoSyncCAN p_SyncPeriod
        {
            get
            {
                Object pInfoAsObject;
                m_ThisNode.GetDeviceInfo(DeviceInfoKind.eDeviceInfoSyncCAN, out pInfoAsObject);

                return (DeviceInfoSyncCAN)pInfoAsObject;               
            }
            set
            {
                m_ThisNode.SetDeviceInfo(DeviceInfoKind.eDeviceInfoSyncCAN, value);
            }
        }

        #endregion
        
        public virtual GuardedNode p_ComObj
        {
            get { return m_ThisNode; }
            set { m_ThisNode = value; }
        }
        
        /// <summary>
        /// Comes from the EDS product name, so it depends on InitInfoObjects having run.
        /// </summary>
        public override string p_NodeName
        {
            get { return m_EDSInfo.bstrProductName; }
        }

        public virtual string p_NodeNameForAssignedSlaveGrid
        {
            get
            {
                return p_NodeName;
            }
        }

        public DeviceInfoEDS pEDS
        {
            get { return m_EDSInfo; }
        }

        public override UInt16 p_NodeID
        {
            get
            {
                return m_NodeID;
            }
        }

        //This method is added to provide varaibale linkage between master and slaves, and, with consideration that we are using nodeid a index, 
        //it is being considered as very risky. Out of that, we feel it is required         
        public void SetNodeID(UInt16 usNewID)
        {
            // The ID drives CompareTo, so a parent's sorted lists must be re-sorted before the
            // next BinarySearch after this change.
            m_NodeID = usNewID;
        }

        public int p_NumOfHBEntry
        {
            get { return m_NumOfHBEntry; }            
        }

        public string p_AliasName
        {
            get { return m_AliasName; }
            set { m_AliasName = value; }
        }
        #endregion
    }
    #endregion
    
    /// <summary>
    /// Leaf for one point of a mapped object. The top 4 bits of m_NodeID hold the object number
    /// inside the PDO, and the low 12 bits hold the terminal ID.
    /// </summary>
    public class CanTerminal : CoBrickWrapperNode
    {
        #region Members
        protected ObjectPresentation eObjPresentation;
        /// <summary>
        /// Reported as the children count in p_LvlInfo.
        /// </summary>
        private Byte m_NumPointsInParent;

        private UInt16 m_TerminalNoInNode=0;

        //Mapped Object parent of current terminal        
        protected MappedObjectWrapper m_ParentMappedObj;

        #endregion
        
        #region Attributes
        public UInt16 p_TerminalNoInNode
        {
            get { return m_TerminalNoInNode; }
            set { m_TerminalNoInNode = value; }
        }

        /// <summary>
        /// Four UInt32 fields plus one UInt16 come to 18 bytes.
        /// </summary>
        public override UInt16 p_SizeInLGIOInf
        {
            get
            {
                return (UInt16)(sizeof(UInt32) * 4 + sizeof(UInt16));
            }
        }
        /// <summary>
        /// Level 2 is the mapped object, level 1 its PDO and level 0 the device node. It needs
        /// m_ParentMappedObj to be set, which the IOD-based constructor leaves to
        /// SetParentMappedObject.
        /// </summary>
        public override LvlInfo p_LvlInfo
        {
            get
            {
                LvlInfo levelInfo = new LvlInfo();
                levelInfo[2] = m_ParentMappedObj.p_NodeID;
                levelInfo[1] = m_ParentMappedObj.p_Parent.p_NodeID;
                levelInfo[0] = m_ParentMappedObj.p_Parent.p_Parent.p_NodeID;
                levelInfo.p_ChildrenCount = m_NumPointsInParent;
                return levelInfo;
            }
        }

        public virtual UInt32 p_DataType
        {
            get
            {
                return m_ParentMappedObj.p_OBJEDS.dwDataType;
            }
        }

        /// <summary>
        /// The direction comes from the parent PDO. The parent must be a PDOWrapper, or this throws
        /// NullReferenceException.
        /// </summary>
        public bool bIsInNotOut
        {
            get
            {
                PDOWrapper pdo = this.p_Parent as PDOWrapper;
                return pdo.p_IsInNotOut;
            }
        }

        public ObjectPresentation p_Presentation
        {
            get { return eObjPresentation; }
        }

        public UInt16 p_OffsetOfObjectInBytes
        {
            get
            {
                // The mapped object's byte offset in the process image is truncated to UInt16.
                return (UInt16)(m_ParentMappedObj.p_OBJLayout.dwByteOffsetInPI);
            }
        }

        public UInt16 p_BitOffset
        {
            get
            {
                // Only bit terminals have a bit offset. Other presentations always return 0.
                if (eObjPresentation != ObjectPresentation.eBit)
                    return 0;

                // Example: terminal 13 gives bit 5 of its byte.
                return (UInt16)(this.p_TerminalID % 8);
            }
        }
        /// <summary>
        /// Bit termianl returns Bit MappedObjectOffset * 8 + TerminalID
        /// </summary>
        public UInt16 p_OffsetOfTerminalInBytes
        {
            get
            {
                // Non-bit terminals are spaced by 2^(n-1) bytes, where n is the presentation's
                // numeric value. For example, n = 3 gives 4 bytes, so terminal 2 at object offset
                // 10 lands at 18. Bit terminals take eight per byte, so terminal 13 at offset 10
                // lands at 11.
                if (eObjPresentation != ObjectPresentation.eBit)
                    return (UInt16)(p_OffsetOfObjectInBytes + (1 << ((int)eObjPresentation - 1)) * this.p_TerminalID);
                else
                    return (UInt16)(p_OffsetOfObjectInBytes + this.p_TerminalID / 8);
            }
        }

        #endregion
        
        #region Methods
        /// <summary>
        /// m_NodeID starts at 0. SetTerminalID and p_ObjectIndexInPDO each keep the other's bits,
        /// so together they build the packed ID.
        /// </summary>
        public CanTerminal(ObjectPresentation op, MappedObjectWrapper pParenObject, UInt16 offset, Byte numPoints)
            : base(pParenObject.p_Parent)
        {
            this.m_ParentMappedObj = pParenObject;
            this.eObjPresentation = op;
            this.SetTerminalID(offset);
            this.p_ObjectIndexInPDO = pParenObject.p_NodeID;
            this.m_NumPointsInParent = numPoints;
        }

        /// <summary>
        /// Takes the packed ID directly from the IOD data. m_ParentMappedObj stays unset here until
        /// SetParentMappedObject or a subclass sets it.
        /// </summary>
        public CanTerminal(PDOWrapper pPDO, IODTerminal pNV)
            : base(pPDO)
        {
            this.m_NodeID = (UInt16)pNV.ID;

            this.eObjPresentation = pNV.p_TerminalType;
            this.m_NumPointsInParent = pNV.p_NumPointsInParent;
        }

        public void SetParentMappedObject(MappedObjectWrapper pParentObj)
        {
            this.m_ParentMappedObj = pParentObj;
        }

        public override string p_NodeName
        {
            get
            {
                String strNodeName;
                switch (eObjPresentation)
                {
                    case ObjectPresentation.eULONG:
                        strNodeName = norlatia.Misc.StringTbl.Term_Long;
                        break;
                    case ObjectPresentation.eDWord:
                        strNodeName = norlatia.Misc.StringTbl.Term_DWord;
                        break;
                    case ObjectPresentation.eWord:
                        strNodeName = norlatia.Misc.StringTbl.Term_Word;
                        break;
                    case ObjectPresentation.eByte:
                        strNodeName = norlatia.Misc.StringTbl.Term_Byte;
                        break;
                    case ObjectPresentation.eBit:
                        strNodeName = norlatia.Misc.StringTbl.Term_Bit;
                        break;
                    default:
                        strNodeName = String.Empty;
                        break;
                }

                // The format string receives the terminal ID. An unknown presentation leaves only
                // the parent name followed by a space.
                return m_ParentMappedObj.p_NodeName + " " + String.Format(strNodeName, p_TerminalID);
            }
        }

        public override UInt16 p_NodeID
        {
            get
            {
                return this.m_NodeID;
            }
        }

        //The first four bits indicate the object to which the point belongs within the PDO
        //ECS ODs means having tag of 15, and its obj index in PDO should be 0. So, the obj index in PDO is a range from 0 to 14.
        public UInt16 p_ObjectIndexInPDO
        {
            get
            {
                // Example: a packed ID of 0x3005 gives object number 3.
                return (UInt16)((m_NodeID & 0xF000) >> 12);
            }
            set
            {
                //Clear out old object number
                m_NodeID &= 0x0FFF;

                //Set up new object number
                m_NodeID |= (UInt16)((0x000F & value) << 12);
            }
        }

        private void SetTerminalID(UInt16 pID)
        {
            // Keeps the object number and replaces the low 12 bits. An input of 0x1005 stores
            // terminal 5.
            m_NodeID &= 0xF000;
            m_NodeID |= (UInt16)(0x0FFF & pID);
        }

        public UInt16 p_TerminalID
        {
            get
            {
                return (UInt16)(((m_NodeID) & 0x0FFF));
            }
        }

        public override string ToString()
        {
            // Needs a parent, since the parent's text prefixes the name.
            return this.m_Parent.ToString() + "->" + this.p_NodeName;
        }

        #endregion

        public override void  ReloadChildren(IOTreeNode pIodTreeNode, ErrorInfoCoBricks pErrorInfos)
        {
 	        //nothing to do
            return;
        }

        public CoBrickWrapperNode GetNodeOfID(IOTreeNode pTreeNode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// pParent must be a MappedObjectWrapper. The clone's tree parent becomes that mapped
        /// object's PDO, and any other type leaves a null that throws NullReferenceException when
        /// p_Parent is read.
        /// </summary>
        public override CoBrickWrapperNode Clone(CoBrickWrapperNode pParent)
        {
            CanTerminal clone = this.MemberwiseClone() as CanTerminal;
            clone.m_Children = new ArrayList(this.m_Children.Count); //make sure m_Children will create its own storage
            clone.m_ParentMappedObj = pParent as MappedObjectWrapper;
            clone.m_Parent = clone.m_ParentMappedObj.p_Parent;

            if (m_IODNodeData != null)
            {
                clone.m_IODNodeData = m_IODNodeData.Clone() as IODNodeBase;
                clone.m_IODNodeData.AttachConfigToolNode(clone);
            }
            return clone;
        }
    }
    //EmptyMappedObject
    internal class EmptyTerminal : CanTerminal
    {
        private UInt32 m_DataType;

        /// <summary>
        /// Placeholder terminal under an EmptyMappedObject, taking its data type from the IOD data
        /// rather than from EDS.
        /// </summary>
        public EmptyTerminal(PDOWrapper pPDO, EmptyMappedObject pEmpObj, IODTerminal pNV)
            : base(pPDO, pNV)
        {
            this.m_ParentMappedObj = pEmpObj;
            this.m_DataType = pNV.p_VarTypeInPI;
        }

        /// <summary>
        /// Builds a regular terminal from the same IOD data under a real mapped object, then
        /// re-initialises that IOD data from the new terminal so both sides stay linked.
        /// </summary>
        public CanTerminal CreateCanTerminal(MappedObjectWrapper pParentMappedObject)
        {
            CanTerminal pTerm = new CanTerminal(pParentMappedObject.p_Parent as PDOWrapper, m_IODNodeData as IODTerminal);
            pTerm.SetParentMappedObject(pParentMappedObject);

            //Keeping sync
            m_IODNodeData.InitByConfigToolNode(pTerm);

            return pTerm;
        }

        /// <summary>
        /// Returns the type stored from the IOD data, because the empty parent has no EDS entry to
        /// read it from.
        /// </summary>
        public override UInt32 p_DataType
        {
            get
            {
                return this.m_DataType;
            }
        }

        public override string p_NodeName
        {
            get
            {
                String node;
                switch (eObjPresentation)
                {
                    case ObjectPresentation.eULONG:
                        node = norlatia.Misc.StringTbl.Term_Long;
                        break;
                    case ObjectPresentation.eDWord:
                        node = norlatia.Misc.StringTbl.Term_DWord;
                        break;
                    case ObjectPresentation.eWord:
                        node = norlatia.Misc.StringTbl.Term_Word;
                        break;
                    case ObjectPresentation.eByte:
                        node = norlatia.Misc.StringTbl.Term_Byte;
                        break;
                    case ObjectPresentation.eBit:
                        node = norlatia.Misc.StringTbl.Term_Bit;
                        break;
                    default:
                        node = String.Empty;
                        break;
                }

                // Unlike CanTerminal, this uses the empty-terminal format with the mapped object's
                // ID and the formatted presentation text, not the parent's name.
                return String.Format(norlatia.Misc.StringTbl.Term_Empty, this.m_ParentMappedObj.p_NodeID, String.Format(node, this.p_TerminalID));
            }
        }
    }
}
