using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using BradeVel.IODriver.Library;
using Ixxat.BrickInterop.CanOpen;
using norlatia.CoBrickWrappers.Misc;
using norlatia.CoBrickWrappers.ThreadGuarding;
using norlatia.Exceptions;
using norlatia.IOWindowItems;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.CoBrickNode
{
    /// <summary>
    /// Root of the configuration tree: the CANopen project of one driver instance, its master and
    /// its slaves (p_Children, sorted by node ID). The project lives in a temporary folder
    /// &lt;ProjectRoot&gt;\&lt;stamp&gt;.fbr and its DCF in &lt;ProjectRoot&gt;\&lt;stamp&gt;.cdc.
    /// </summary>
    public class ProjectWrapper : CoBrickWrapperNode
    {
        #region Classes
        /// <summary>
        /// State saved by Push: a copy of the project folder, opened, and copies of the slaves.
        /// </summary>
        private class Snapshot
        {
            public GuardedProject m_Project;
            public string m_Name;
            public ArrayList m_Children;
        }
        #endregion

        #region Members
        private const ushort MAX_SLAVE_ID = 63;

        private GuardedPrjServer m_PrjServer;
        private GuardedProject m_Project;
        private MasterNodeWrapper m_Master;
        private ushort m_MasterID = NORLATIAConfig.m_MasterID;
        private string m_TempPath;
        private string m_PrjName;
        private CatalogKeyToNodeId[] m_OriginalKeyToNodeId;
        private Stack<Snapshot> m_Snapshots = new Stack<Snapshot>();
        private int m_SnapshotNo;
        #endregion

        #region Construction
        public ProjectWrapper(IodManager pManager)
            : base(null)
        {
            Directory.CreateDirectory(NORLATIAConfig.p_ProjectRoot);
            m_TempPath = Utility.GetTempFolderName(NORLATIAConfig.p_ProjectRoot);
            m_PrjName = Path.GetFileName(m_TempPath) + "." + Defines.COBRICK_PROJ_EXT;
            m_PrjServer = new GuardedPrjServer();
        }
        #endregion

        #region CoBrickWrapperNode implementation
        public override LvlInfo p_LvlInfo
        {
            get
            {
                LvlInfo levelInfo = new LvlInfo();
                levelInfo.p_ChildrenCount = (byte)m_Children.Count;
                return levelInfo;
            }
        }

        public override ushort p_SizeInLGIOInf
        {
            get { return Defines.LGIOINF_LV0_SIZE; }
        }

        public override string p_NodeName
        {
            get { return StringTbl.NORLATIA_DriverName; }
        }

        public override ushort p_NodeID
        {
            get { return 0; }
        }

        /// <summary>
        /// Binds the host's saved tree to the wrappers UploadDCF built: the root, then per slave its
        /// PDOs and terminals. A slave whose saved tree no longer fits its EDS becomes an EmptyNode
        /// that keeps the saved tree.
        /// </summary>
        public override void ReloadChildren(IOTreeNode pIodTreeNode, ErrorInfoCoBricks pErrorInfos)
        {
            if (pIodTreeNode == null)
                return;
            (pIodTreeNode.Data as IODNodeBase).SetConfigToolNode(this, pIodTreeNode);
            m_Children.Sort();
            foreach (IOTreeNode slaveNode in pIodTreeNode.Children)
            {
                IODNodeBase slaveData = slaveNode.Data as IODNodeBase;
                int index = m_Children.BinarySearch((ushort)slaveData.ID);
                if (index < 0)
                    throw new MissingNodeInEDS(this, slaveData);
                NodeWrapper node = m_Children[index] as NodeWrapper;
                slaveData.SetConfigToolNode(node, slaveNode);
                try
                {
                    node.ReloadChildren(slaveNode, pErrorInfos);
                }
                catch (EDS_ConsystencyException ex)
                {
                    GuardedNode comObj = node.p_ComObj;
                    EmptyNode empty = new EmptyNode(ref comObj, this, node.p_NodeID, ex);
                    m_Children[index] = empty;
                    slaveData.SetConfigToolNode(empty, slaveNode);
                    empty.ReloadChildren(slaveNode, pErrorInfos);
                }
            }
        }
        #endregion

        #region Attributes
        public string p_DCF_Path
        {
            get { return m_TempPath + "." + Defines.COBRICK_CDC_EXT; }
        }

        public GuardedProject p_Project
        {
            get { return m_Project; }
        }

        public MasterNodeWrapper p_Master
        {
            get { return m_Master; }
        }

        public ushort p_MasterID
        {
            get { return m_MasterID; }
            set { m_MasterID = value; }
        }

        public int ChildrenCount
        {
            get { return m_Children.Count; }
        }

        /// <summary>
        /// The entry of Baudrates.m_Baudrates for the project's baud rate (the same instance, so
        /// that a combo box holding those entries selects it).
        /// </summary>
        public Baudrate p_Baudrate
        {
            get { return Baudrates.GetBaudrateOfValue(p_CommPar.wBaudrate); }
            set
            {
                ProjectInfoBaudrate baudrate;
                baudrate.wBaudrate = value.Value;
                p_BaudratePar = baudrate;
            }
        }

        public ProjectInfoCommPar p_CommPar
        {
            get
            {
                object info;
                Prj.GetProjectInfo(ProjectInfoKind.eProjectInfoCommPar, out info);
                return (ProjectInfoCommPar)info;
            }
        }

        public ProjectInfoBaudrate p_BaudratePar
        {
            set { Prj.SetProjectInfo(ProjectInfoKind.eProjectInfoBaudrate, value); }
        }

        public ProjectInfoHeartbeat p_HeartBeatPar
        {
            set { Prj.SetProjectInfo(ProjectInfoKind.eProjectInfoHeartbeat, value); }
        }

        public ProjectInfoSync p_SyncPar
        {
            set { Prj.SetProjectInfo(ProjectInfoKind.eProjectInfoSync, value); }
        }

        /// <summary>
        /// Catalog keys and node IDs of the saved configuration, as the last load read them.
        /// </summary>
        public CatalogKeyToNodeId[] p_OriginalKeyToNodeId
        {
            set { m_OriginalKeyToNodeId = value; }
        }

        /// <summary>
        /// False while a slave is only a stand-in for a device whose EDS is missing or differs.
        /// </summary>
        public bool p_AllSlaveLoaded
        {
            get
            {
                foreach (NodeWrapper node in m_Children)
                {
                    if (node is EmptyNode)
                        return false;
                }
                return true;
            }
        }

        public SYNCPeriod p_SyncPeriod
        {
            get { return new SYNCPeriod(this); }
        }

        /// <summary>
        /// The project, created on first use (a load may come before the host asks for a new one).
        /// </summary>
        private GuardedProject Prj
        {
            get
            {
                if (m_Project == null)
                    CreateProject();
                return m_Project;
            }
        }
        #endregion

        #region Project
        /// <summary>
        /// (Re)creates the project: empty network at the default baud rate, the catalogs bound,
        /// the master added.
        /// </summary>
        public void CreateProject()
        {
            CloseProject();
            if (Directory.Exists(Path.Combine(NORLATIAConfig.p_ProjectRoot, m_PrjName)))
                m_PrjServer.DeleteProject(NORLATIAConfig.p_ProjectRoot, m_PrjName);

            ProjectInfoResources resources = new ProjectInfoResources();
            ProjectInfoCommPar commPar = new ProjectInfoCommPar();
            commPar.wBaudrate = Baudrates.GetDefaultBaud().Value;
            m_PrjServer.CreateProject(NORLATIAConfig.p_ProjectRoot, m_PrjName, resources, commPar, out m_Project);
            BindCatalogs(m_Project);

            GuardedNode master;
            m_Project.AddNode(NORLATIAConfig.p_MasterName, m_MasterID, out master);
            m_Master = new MasterNodeWrapper(ref master, this, m_MasterID);
            m_Master.InitializeObject1F80();
        }

        /// <summary>
        /// The DCF of the network as it is (right after CreateProject: master only).
        /// </summary>
        public void CreateDefaultCDCF()
        {
            Generate();
        }

        /// <summary>
        /// Rebuilds the project and the wrappers from the DCF at p_DCF_Path (written there by
        /// LGIOCFG.ExtractDCF). A slave whose device is not in the catalog, or whose DCF does not
        /// fit its EDS, becomes an EmptyNode.
        /// </summary>
        public ErrorInfoCoBricks UploadDCF(CatalogKeyToNodeId[] pKeys)
        {
            GuardedProject project = Prj;
            ErrorList errors;
            project.Upload(pKeys, p_DCF_Path, UploadRule.eUploadRuleDefault, out errors);
            ErrorInfoCoBricks errorInfos = new ErrorInfoCoBricks(errors);

            DisposeChildren();
            GuardedNode master;
            project.GetNode(m_MasterID, out master);
            m_Master = new MasterNodeWrapper(ref master, this, m_MasterID);
            foreach (CatalogKeyToNodeId key in pKeys)
            {
                ushort id = (ushort)key.dwNodeID;
                if (id == m_MasterID)
                    continue;
                GuardedNode node;
                project.GetNode(id, out node);
                NodeWrapper wrapper;
                try
                {
                    if (!errorInfos.CheckEDS_cDCF_Consistency(id))
                        throw new EDS_ConsystencyException();
                    wrapper = new NodeWrapper(ref node, this, id, true);
                }
                catch (EDS_ConsystencyException ex)
                {
                    wrapper = new EmptyNode(ref node, this, id, ex);
                }
                catch (COMException ex)
                {
                    wrapper = new EmptyNode(ref node, this, id, ex);
                }
                m_Children.Add(wrapper);
            }
            m_Children.Sort();
            return errorInfos;
        }

        /// <summary>
        /// Binds the nodes of the host's I/O tree (as the setup page gets it) to the wrappers.
        /// </summary>
        public void SetIOTreeRoot(IOTreeNode pRoot)
        {
            SyncChildren(pRoot);
        }

        /// <summary>
        /// Binds new host node data at chainOfData[level] to the wrapper at position index under
        /// the wrapper of its parent (level 0: this project).
        /// </summary>
        public void Lookup(int level, IONodeData[] chainOfData, int index)
        {
            IODNodeBase data = chainOfData[level] as IODNodeBase;
            if (level == 0)
            {
                data.InitByConfigToolNode(this);
                return;
            }
            CoBrickWrapperNode parent = (chainOfData[level - 1] as IODNodeBase).p_ConfigToolNode;
            data.InitByConfigToolNode(parent.p_Children[index] as CoBrickWrapperNode);
        }

        /// <summary>
        /// Node data of a level rebuilt from its saved bytes; where the wrapper it was made from
        /// exists (same node, PDO and terminal IDs) the data is attached to it again.
        /// </summary>
        public IODNodeBase LookupFromBytes(byte[] bytes, int level, int index)
        {
            IODNodeBase data;
            switch ((IodManager.eLevel)level)
            {
                case IodManager.eLevel.eLvlProject:
                    data = new IODRoot(index, bytes);
                    break;
                case IodManager.eLevel.eLvlNode:
                    data = new IODSlave(index, bytes);
                    break;
                case IodManager.eLevel.eLvlPDO:
                    data = new IODPDO(index, bytes);
                    break;
                case IodManager.eLevel.eLvlNWV:
                    data = new IODTerminal(index, bytes);
                    break;
                default:
                    return null;
            }
            CoBrickWrapperNode wrapper = this;
            LvlInfo info = data.p_LvlInfo;
            for (int i = 1; i <= level && wrapper != null; i++)
            {
                ushort id = i < 3 ? info[i - 1] : (ushort)data.ID;
                CoBrickWrapperNode found = null;
                foreach (CoBrickWrapperNode child in wrapper.p_Children)
                {
                    if (child.p_NodeID == id)
                        found = child;
                }
                wrapper = found;
            }
            if (wrapper != null)
                data.AttachConfigToolNode(wrapper);
            return data;
        }
        #endregion

        #region Network editing
        /// <summary>
        /// Adds a slave of the catalog device with the lowest free node ID; null when all of
        /// 1..63 are taken.
        /// </summary>
        public NodeWrapper AddNode(string catalogKey)
        {
            m_Children.Sort();
            ushort id = 1;
            while (id <= MAX_SLAVE_ID && m_Children.BinarySearch(id) >= 0)
                id++;
            if (id > MAX_SLAVE_ID)
                return null;

            GuardedNode node;
            m_Project.AddNode(catalogKey, id, out node);
            NodeWrapper wrapper = new NodeWrapper(ref node, this, id, false);
            wrapper.RefreshChildren(true);
            m_Children.Add(wrapper);
            m_Children.Sort();
            return wrapper;
        }

        public void DeleteNode(NodeWrapper pNode)
        {
            m_Master.RestoreObjectsWhenDeletingSlave(pNode.p_NodeID);
            m_Project.DeleteNode(pNode.p_NodeID);
            m_Children.Remove(pNode);
            pNode.Dispose();
        }

        /// <summary>
        /// Moves a slave to another node ID; the project moves the master's entries for it.
        /// </summary>
        public void ChangeID(ushort usOldID, ushort usNewID)
        {
            m_Children.Sort();
            NodeWrapper node = m_Children[m_Children.BinarySearch(usOldID)] as NodeWrapper;
            m_Project.ChangeNodeID(usOldID, usNewID);
            node.SetNodeID(usNewID);
            m_Children.Sort();
        }

        /// <summary>
        /// Saves the state of the project so that Pop can return to it; Confirm drops it. Pushes
        /// nest.
        /// </summary>
        public void Push()
        {
            string folder = Path.Combine(NORLATIAConfig.p_ProjectRoot, m_PrjName);
            if (!Utility.DriveCheck(NORLATIAConfig.p_ProjectRoot, Utility.GetDirectorySize(folder)))
                throw new ApplicationException(StringTbl.GEN_NOT_ENOUGH_SPACE);

            Snapshot snapshot = new Snapshot();
            snapshot.m_Name = Path.GetFileName(m_TempPath) + "." + (++m_SnapshotNo) + "." + Defines.COBRICK_PROJ_EXT;
            m_Project.Save(false);
            m_PrjServer.CloneProject(NORLATIAConfig.p_ProjectRoot, m_PrjName, NORLATIAConfig.p_ProjectRoot, snapshot.m_Name, out snapshot.m_Project);
            snapshot.m_Children = new ArrayList(m_Children.Count);
            foreach (NodeWrapper node in m_Children)
                snapshot.m_Children.Add(node.Clone(this));
            m_Snapshots.Push(snapshot);
        }

        /// <summary>
        /// Returns to the state of the last Push.
        /// </summary>
        public void Pop()
        {
            Snapshot snapshot = m_Snapshots.Pop();
            string current = m_PrjName;
            DisposeChildren();
            CloseProject();
            m_PrjServer.DeleteProject(NORLATIAConfig.p_ProjectRoot, current);

            m_Project = snapshot.m_Project;
            m_PrjName = snapshot.m_Name;
            m_Children = snapshot.m_Children;
            foreach (NodeWrapper node in m_Children)
            {
                GuardedNode comObj;
                m_Project.GetNode(node.p_NodeID, out comObj);
                node.p_ComObj = comObj;
            }
            m_Master.ReloadNodeInstance();
        }

        /// <summary>
        /// Keeps the changes made since the last Push.
        /// </summary>
        public void Confirm()
        {
            Snapshot snapshot = m_Snapshots.Pop();
            m_PrjServer.CloseProject(snapshot.m_Project);
            snapshot.m_Project.Dispose();
            m_PrjServer.DeleteProject(NORLATIAConfig.p_ProjectRoot, snapshot.m_Name);
        }
        #endregion

        #region Calculation
        /// <summary>
        /// Sets the master's heartbeat consumer entries from the slaves: a slave that produces a
        /// heartbeat is watched with one and a half times its producer time, every other slave
        /// (node guarding, or none) gets no entry (UInt32.MaxValue).
        /// </summary>
        public void CalculateErrCtrl()
        {
            DeviceInfoHeartbeat254 masterHB = m_Master.p_HeartBeatInfo;
            for (int i = 0; i < masterHB.adwConsumerTime.Length; i++)
                masterHB.adwConsumerTime[i] = UInt32.MaxValue;
            foreach (NodeWrapper node in m_Children)
            {
                if (node is EmptyNode || !node.p_HasHeartBeat)
                    continue;
                uint producer = node.p_HeartBeatInfo.dwProducerTime;
                if (producer != 0)
                    masterHB.adwConsumerTime[node.p_NodeID - 1] = Math.Min(producer * 3 / 2, UInt16.MaxValue);
            }
            m_Master.p_HeartBeatInfo = masterHB;
        }

        public bool CheckLGIOInfSize()
        {
            return GetTotalSizeInLGIOInf() <= Defines.MAX_LGIOINF_SIZE;
        }

        /// <summary>
        /// Writes the slaves' settings into the master and calculates the network; afterwards the
        /// mapped objects know their place in the process image.
        /// </summary>
        public void CalculatePI()
        {
            foreach (NodeWrapper node in m_Children)
                node.p_NodeSetting.SetDCF(m_Master);
            ErrorList errors;
            m_Project.Calculate(CalculateRule.eCalculateRuleDefault, out errors);
            ErrorInfoCoBricks errorInfos = new ErrorInfoCoBricks(errors);
            if (errorInfos.Count > 0)
                throw new CompileException(errorInfos);
            NotifyNodesAfterCalcPI(this);
        }

        /// <summary>
        /// Writes the master's DCF to p_DCF_Path.
        /// </summary>
        public void Generate()
        {
            ErrorList errors;
            m_Project.Generate(p_DCF_Path, GenerateRule.eGenerateRuleDefault, out errors);
            ErrorInfoCoBricks errorInfos = new ErrorInfoCoBricks(errors);
            if (errorInfos.Count > 0)
                throw new CompileException(errorInfos);
        }
        #endregion

        #region Cleanup
        public void Dispose()
        {
            DisposeChildren();
            while (m_Snapshots.Count > 0)
                Confirm();
            CloseProject();
            try
            {
                if (Directory.Exists(Path.Combine(NORLATIAConfig.p_ProjectRoot, m_PrjName)))
                    m_PrjServer.DeleteProject(NORLATIAConfig.p_ProjectRoot, m_PrjName);
                Utility.SecureDestinationFile(p_DCF_Path);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
            }
            m_PrjServer.Dispose();
        }

        private void DisposeChildren()
        {
            foreach (NodeWrapper node in m_Children)
                node.Dispose();
            m_Children.Clear();
        }

        private void CloseProject()
        {
            if (m_Project == null)
                return;
            m_PrjServer.CloseProject(m_Project);
            m_Project.Dispose();
            m_Project = null;
        }

        private static void BindCatalogs(GuardedProject pProject)
        {
            pProject.SetCatalogBasefolder(CatalogKind.DevCatCore | CatalogKind.DevCatReadOnly, NORLATIAConfig.p_SourceCatalogCore);
            if (Directory.Exists(NORLATIAConfig.p_SourceCatalogUser))
                pProject.SetCatalogBasefolder(CatalogKind.DevCatUser, NORLATIAConfig.p_SourceCatalogUser);
        }
        #endregion
    }
}
